/*
 * Declares callback signatures for an error text, a new solution's output message, a stop flagged
 * by error, and an internal one taking a native message pointer.
 */
using System.Runtime.InteropServices;

namespace MercuryManaged
{
	public delegate void CNSErrorHandler( string problem );

	public delegate void NewSolutionDelegate( OutputMessageNET outputMessage );

	public delegate void Stopped( [MarshalAs( UnmanagedType.U1 )] bool bOnError );
}

namespace mercury
{
	internal unsafe delegate void CallbackDelegate( OutputMessage* pMessage );
}
