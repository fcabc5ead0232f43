/*
 * Declares what a symbol provides: an untyped production instruction, an image and a name.
 */
using System.Drawing;

namespace AtlasManaged
{
	public interface ISymbol
	{
		object GetSymbolProductionInstruction();
		Image GetSymbolImage();
		string GetName();
	}
}
