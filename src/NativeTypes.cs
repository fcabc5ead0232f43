using System.Runtime.InteropServices;

// C# declarations of the native types that Module1 and the wrappers name. They are opaque: the
// managed code only passes pointers to them, apart from the few fields and sizes it reads directly.

namespace atlas
{
	/// <summary>
	/// Every native geometry starts with this 80-byte header; the bounding box lies at 8 to 40.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 80)]
	public struct Geometry { [FieldOffset(72)] public int GeomID; }
	[StructLayout(LayoutKind.Explicit, Size = 184)]
	public struct Line { [FieldOffset(72)] public int GeomID; }
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	public struct Point { }
	public struct Circle { }
	public struct Polygon { }
	public struct Path { }
	public struct Rect { }
	public struct Shape { }
	public struct Group { }
	public struct NativeArc { }
	public struct Flip { }
	public struct SMFontUtil { }
	public struct IntersectPoint { }
	public struct IntersectResult { }
	public enum FONT_TYPE { }
}

namespace mercury
{
	public struct OutputMessage { }
	public struct ProblemDefinition { }
	public struct Mercury { }
	public struct ReplyChannelInfo { }
	public struct ReplyPolicy { }
}

namespace message
{
	public struct Message { }
	public struct MessageQueue { }
}

namespace std
{
	public struct _Container_base0 { }
	public struct exception { }
	public struct locale { public struct facet { } }
	public struct DataStore { }
	public struct ProblemStore { }
	public struct OutputBuffer { }
	public struct OutputIterator { }
	public struct ProblemParameters { }
	public struct FontObject { }
	public struct NativeBuffer16 { }
	public struct TextElement { }
}

namespace boost.system
{
	public struct error_category { }
}

namespace NFP
{
	public struct NFPFactory { }
}

namespace d.Progress
{
	public struct State { }
}

public struct CNS_Part { }
public struct CNS_Element { }
public struct CNS_LaunchingOrder { }
public struct CNS_Sheet { }
public struct CNS_Nesting { }
public struct CNS_Solution { }
public struct CNS_Computation { }
public enum CNS_ComputationStatus { }
public enum CNS_MultiplicityPreference { }
public struct tm { }
public struct _s__ThrowInfo { }
public struct _EXCEPTION_POINTERS { }
