/*
 * Holds the inputs and outputs around a native nesting run. Placement is a plain record of a
 * part's ID, angle, position, mirroring and quantity. OutputMessageNET and ProblemDefinitionNET
 * each own one native object pointer. They read from it through Module1 calls or raw int reads,
 * and free it at most once, from Dispose or the finalizer, clearing the pointer so a second call
 * does nothing.
 */
using System;

namespace MercuryManaged
{
	public class Placement
	{
		private int partID;
		private double angle;
		private double x;
		private double y;
		private bool mirrored;
		private int quantity;

		public Placement(int partID, double angle, double x, double y, bool bMirrored, int quantity)
		{
			this.partID = partID;
			this.angle = angle;
			this.x = x;
			this.y = y;
			this.mirrored = bMirrored;
			this.quantity = quantity;
		}

		public int PartID
		{
			get { return partID; }
			set { partID = value; }
		}

		public double Angle
		{
			get { return angle; }
			set { angle = value; }
		}

		public double X
		{
			get { return x; }
			set { x = value; }
		}

		public double Y
		{
			get { return y; }
			set { y = value; }
		}

		public bool Mirrored
		{
			get { return mirrored; }
			set { mirrored = value; }
		}

		public int Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}
	}

	public unsafe partial class OutputMessageNET : IDisposable
	{
		/// <summary>
		/// Byte offsets of int fields in the native output message, read directly by GetNestCount
		/// and MercuryID.
		/// </summary>
		private const int NestCountOffset = 28;
		private const int MercuryIdOffset = 32;

		public bool m_bCNSResult;
		private mercury.OutputMessage* m_pOutputMessage;

		/// <summary>
		/// Takes ownership: Dispose or the finalizer deletes the pointer, so the caller must not
		/// free it as well.
		/// </summary>
		public OutputMessageNET(mercury.OutputMessage* pOutputMessage)
		{
			m_pOutputMessage = pOutputMessage;
		}

		/// <summary>
		/// Leaves the native pointer null, so calls that read the message need the other
		/// constructor.
		/// </summary>
		public OutputMessageNET()
		{
			m_bCNSResult = false;
		}

		~OutputMessageNET()
		{
			Dispose(false);
		}

		public int GetInstanceID()
		{
			return Module1.MessageGetInstanceID((message.Message*)m_pOutputMessage);
		}

		public mercury.OutputMessage* GetMessage()
		{
			return m_pOutputMessage;
		}

		public int GetNestedSheetCount()
		{
			return Module1.OutputMessageGetCount(m_pOutputMessage);
		}

		public int GetNestCount()
		{
			return *(int*)((byte*)m_pOutputMessage + NestCountOffset);
		}

		public double Evaluation
		{
			// Reads the utilization value from the native message.
			get { return Module1.OutputMessageGetUtilization(m_pOutputMessage); }
		}

		public bool IsCNS
		{
			get { return m_bCNSResult; }
			set { m_bCNSResult = value; }
		}

		public int MercuryID
		{
			get { return *(int*)((byte*)m_pOutputMessage + MercuryIdOffset); }
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// The native message is already freed, so the finalizer has nothing left to do.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The message holds nothing managed, so both paths free the native message, once.
		/// </summary>
		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
			if (m_pOutputMessage != null)
			{
				Module1.delete(m_pOutputMessage);
				m_pOutputMessage = null;
			}
		}
	}

	public unsafe partial class ProblemDefinitionNET : IDisposable
	{
		private double shapeSpacing;
		private double sheetSpacing;
		private double nestingAngleInDegrees;
		public double m_SheetSpacing;
		public double m_ShapeSpacing;
		public double m_RequestedPartSpacing;
		public double m_NestingAngleInDegrees;
		private mercury.ProblemDefinition* m_pProblemDefinition;

		/// <summary>
		/// Byte size of the native definition; it has to match the native layout.
		/// </summary>
		private const uint NativeProblemDefinitionSize = 16;

		public ProblemDefinitionNET()
		{
			// Allocates the native block and constructs it in place with 0.0; the returned pointer
			// is what the other calls use.
			mercury.ProblemDefinition* memory = (mercury.ProblemDefinition*)Module1.@new(NativeProblemDefinitionSize);
			m_pProblemDefinition = Module1.ProblemDefinitionConstruct(memory, 0.0);
		}

		~ProblemDefinitionNET()
		{
			Dispose(false);
		}

		public mercury.ProblemDefinition* GetDefinition()
		{
			return m_pProblemDefinition;
		}

		public void SetCustomSort(bool bCustomSort)
		{
			Module1.ProblemSetCustomSort(m_pProblemDefinition, bCustomSort);
		}

		/// <summary>
		/// These setters only store the value in this object; they make no native call.
		/// </summary>
		public double ShapeSpacing
		{
			get { return shapeSpacing; }
			set { shapeSpacing = value; }
		}

		public double SheetSpacing
		{
			get { return sheetSpacing; }
			set { sheetSpacing = value; }
		}

		public double NestingAngleInDegrees
		{
			get { return nestingAngleInDegrees; }
			set { nestingAngleInDegrees = value; }
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// As with the output message, both dispose paths free only native memory.
		/// </summary>
		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
			// The null check and reset make repeated Dispose calls, and a later finalizer run, do
			// nothing.
			if (m_pProblemDefinition != null)
			{
				Module1.delete(m_pProblemDefinition);
				m_pProblemDefinition = null;
			}
		}
	}
}
