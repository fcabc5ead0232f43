/*
 * Declares the raw native entry points and fixed-address static fields through which Module1
 * reaches a native geometry, nesting and messaging layer, along with a few Win32 and C runtime
 * routines. Every method is a static extern, most take raw pointers, and each ...Construct
 * function takes the storage to initialize as its first pointer and returns a pointer of that same
 * type, so callers supply native memory and manage its lifetime. DllImport methods are resolved by
 * export name in AtlasNative, KERNEL32 or MSVCR100, while methods marked only with
 * MethodImplOptions.Unmanaged are bound to native code carried in the module itself. The CNS_
 * functions chain by type: CNS_NewLaunchingOrder is the only source of a launching order, a launch
 * call turns it into a CNS_Computation, and only that computation yields a CNS_Solution whose
 * nestings and nested parts are read back by uint index. The static fields at the end keep fixed
 * addresses so native code can hold pointers to them.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Runtime.CompilerServices;

internal unsafe partial class Module1
{

    /// <summary>
    /// Kernel32 routine that reverses EncodePointer and returns the raw address encoded earlier in
    /// this process; a value that never came from EncodePointer decodes to an unrelated address.
    /// The ReliabilityContract declares that it succeeds without corrupting state, which lets it be
    /// called inside a constrained execution region.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern void* DecodePointer(void* Ptr);

    /// <summary>
    /// Returns the encoded form of a null pointer, the same value EncodePointer gives for null. An
    /// encoded slot can therefore be tested for empty by comparing it with this result, without
    /// decoding it first.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern void* _encoded_null();

    /// <summary>
    /// Mixes a process-specific value into p0 so that a stored pointer is not kept as a plain
    /// address; only DecodePointer in the same process recovers it. The SecurityCritical and
    /// SuppressUnmanagedCodeSecurity attributes skip the runtime's per-call permission stack walk.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    public static extern void* EncodePointer(void* Ptr);

    /// <summary>
    /// Returns nothing, so its effect lands in the memory behind the arc pointer. The trailing bool
    /// is marshaled as U1, one byte like a C++ bool; default bool marshaling would pass a four-byte
    /// Win32 BOOL and misalign what the native side reads. With no DllImport, the call binds to
    /// native code inside the module rather than to a library export.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ArcSet(atlas.NativeArc* p0, atlas.Point* p1, atlas.Point* p2, atlas.Point* p3, [MarshalAs(UnmanagedType.R8)] double p4, [MarshalAs(UnmanagedType.U1)] bool p5);

    /// <summary>
    /// Receives the new center only as an address, so the Point must stay fixed in memory for the
    /// whole call: native storage, stackalloc, or a fixed statement over a managed buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ArcSetCenter(atlas.NativeArc* p0, atlas.Point* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ArcSetStartPoint(atlas.NativeArc* p0, atlas.Point* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ArcSetEndPoint(atlas.NativeArc* p0, atlas.Point* p1);

    /// <summary>
    /// Storage-only overload: p0 must already point at memory large enough for the native NativeArc
    /// object, because nothing in this call allocates it. Calling any Arc getter on storage that no
    /// ArcConstruct overload has initialized reads undefined contents.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.NativeArc* ArcConstruct(atlas.NativeArc* p0);

    /// <summary>
    /// Returns a plain double by value. PreserveSig hands back the native return unchanged instead
    /// of treating it as an HRESULT to translate into an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double PointDistance(atlas.Point* p0, atlas.Point* p1);

    /// <summary>
    /// Has no EntryPoint, so the runtime looks up the AtlasNative export named ArcConstruct. The
    /// other two ArcConstruct overloads have no DllImport and bind to module code instead. The five
    /// R8 doubles are passed as 8-byte floating values in declaration order.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.NativeArc* ArcConstruct(atlas.NativeArc* p0, [MarshalAs(UnmanagedType.R8)] double p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3, [MarshalAs(UnmanagedType.R8)] double p4, [MarshalAs(UnmanagedType.R8)] double p5);

    /// <summary>
    /// Only the arc's address crosses the boundary, so the NativeArc must stay alive and unmoved
    /// until the double comes back.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double ArcGetRadius(atlas.NativeArc* p0);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double ArcGetStartAngle(atlas.NativeArc* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double ArcGetEndAngle(atlas.NativeArc* p0);

    /// <summary>
    /// The U1 return reads a single byte from the native result, and any nonzero byte becomes true,
    /// so a C++ bool maps directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ArcIsClockwise(atlas.NativeArc* p0);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double ArcGetSweepAngle(atlas.NativeArc* p0);

    /// <summary>
    /// Returns a pointer into native memory rather than a copy of the center. Copy X and Y out
    /// before any call that might change or free the object behind it.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* ArcGetCenter(atlas.NativeArc* p0);

    /// <summary>
    /// Widest ArcConstruct overload, with eight doubles and a one-byte bool after the storage
    /// pointer. Extern calls match arguments by position, not by name, so swapping two doubles here
    /// compiles and silently passes the wrong values.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.NativeArc* ArcConstruct(atlas.NativeArc* p0, [MarshalAs(UnmanagedType.R8)] double p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3, [MarshalAs(UnmanagedType.R8)] double p4, [MarshalAs(UnmanagedType.R8)] double p5, [MarshalAs(UnmanagedType.R8)] double p6, [MarshalAs(UnmanagedType.R8)] double p7, [MarshalAs(UnmanagedType.U1)] bool p8);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as a method name, and EntryPoint sends the call
    /// to the AtlasNative export named new. The size is a 32-bit unsigned byte count. SetLastError
    /// makes the runtime save the thread's last Win32 error right after the call, readable through
    /// Marshal.GetLastWin32Error.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "new", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* @new(uint p0);

    /// <summary>
    /// Takes a Point pointer in p1 and also returns a Point pointer. Whichever the caller reads,
    /// that memory must remain valid until the coordinates have been copied out.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* ArcGetStartPoint(atlas.NativeArc* p0, atlas.Point* p1);

    /// <summary>
    /// Same shape as ArcGetStartPoint but for a Line, and bound to the AtlasNative export named
    /// LineGetStartPoint.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* LineGetStartPoint(atlas.Line* p0, atlas.Point* p1);

    /// <summary>
    /// Accepts the base Geometry pointer, so it can take any object the caller treats as a
    /// Geometry. Once it returns, that memory must not be used as the object again without a fresh
    /// Construct call.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void GeometryDestruct(atlas.Geometry* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* PointConstruct(atlas.Point* p0);

    /// <summary>
    /// The C++ exception helpers from here through __CxxExceptionFilter all use Cdecl with
    /// SetLastError. Those that take arguments pass them as untyped void* pointers, so the
    /// marshaller checks no layout and a wrong pointer reaches native code unchanged.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// Takes no arguments and returns a size as an int.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("AtlasNative", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxDetectRethrow(void* p0);

    [DllImport("AtlasNative", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Returns an int of the kind an SEH filter expression yields: positive runs the handler, zero
    /// continues the search, and negative resumes execution at the fault.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Returns nothing, so its effect is on the memory behind its pointers. The Flip must have been
    /// set up by FlipConstruct before this call and not yet passed to FlipDestruct.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void FlipApply(atlas.Flip* p0, atlas.Point* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void FlipDestruct(atlas.Flip* p0);

    /// <summary>
    /// p2 has no MarshalAs attribute, which changes nothing: a C# double already crosses as an
    /// 8-byte float, the same as the R8 used on other declarations.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Flip* FlipConstruct(atlas.Flip* p0, atlas.Point* p1, double p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void PointDestruct(atlas.Point* p0);

    /// <summary>
    /// The only PointConstruct overload that is a DllImport, so it resolves to the AtlasNative
    /// export named PointConstruct. The storage-only overload and the point-plus-two-doubles
    /// overload bind to module code.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* PointConstruct(atlas.Point* p0, double p1, double p2);

    [DllImport("AtlasNative", EntryPoint = "ReleaseMemory", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseMemory(void* p0);

    [DllImport("AtlasNative", EntryPoint = "__ExceptionPtrCopy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __ExceptionPtrCopy(void* p0, void* p1);

    [DllImport("AtlasNative", EntryPoint = "delete", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void delete(void* p0);

    /// <summary>
    /// ThisCall makes p0 the object the native member function runs on. On x86 that pointer travels
    /// in the ECX register rather than on the stack, so declaring another convention would hand the
    /// function a wrong object pointer.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "ContainerBaseRelease", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ContainerBaseRelease(std._Container_base0* p0);

    /// <summary>
    /// This overload and the one taking sbyte** both name the export ExceptionConstruct. They
    /// differ only in the managed type of p1, and the runtime passes the raw pointer the same way
    /// in either case.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "ExceptionConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.exception* ExceptionConstruct(std.exception* p0, std.exception* p1);

    /// <summary>
    /// Takes a narrow byte string. A managed string first has to be turned into a byte buffer, for
    /// example with WideCharToMultiByte below, and that buffer must stay fixed for the call.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "ReportError", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ReportError(sbyte* p0);

    /// <summary>
    /// StdCall export taking the thrown object and its throw description. As with a C++ throw,
    /// control does not return normally to the statement after the call.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// The Path, NativeArc and Line overloads of PathAdd are all DllImports without an EntryPoint,
    /// so each resolves to the AtlasNative export named PathAdd, with the second argument passed as
    /// a bare address.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void PathAdd(atlas.Path* p0, atlas.Path* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void PathAdd(atlas.Path* p0, atlas.NativeArc* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void PathAdd(atlas.Path* p0, atlas.Line* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Path* PathConstruct(atlas.Path* p0);

    /// <summary>
    /// Sends the flag as one byte. GroupGetFlag returns it with the same U1 marshaling, so both
    /// halves of the pair agree on a one-byte bool.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void GroupSetFlag(atlas.Group* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool GroupGetFlag(atlas.Group* p0);

    /// <summary>
    /// Unlike GroupSetFlag and GroupGetFlag, this constructor has no DllImport and binds to module
    /// code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Group* GroupConstruct(atlas.Group* p0);

    /// <summary>
    /// The Circle, Polygon and Rect overloads of ShapeAdd are all DllImports without an EntryPoint,
    /// so each looks up the AtlasNative export named ShapeAdd.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ShapeAdd(atlas.Shape* p0, atlas.Circle* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ShapeAdd(atlas.Shape* p0, atlas.Polygon* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ShapeAdd(atlas.Shape* p0, atlas.Rect* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Shape* ShapeConstruct(atlas.Shape* p0);

    /// <summary>
    /// Returns a Polygon pointer built from a Rect. The signature does not say who owns the
    /// returned object or how it is released.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Polygon* RectToPolygon(atlas.Rect* p0);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void RectSetOrigin(atlas.Rect* p0, atlas.Point* p1);

    /// <summary>
    /// The two sizes follow the rect pointer as 8-byte doubles, in the order the native function
    /// declares them.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void RectSetSize(atlas.Rect* p0, [MarshalAs(UnmanagedType.R8)] double p1, [MarshalAs(UnmanagedType.R8)] double p2);

    /// <summary>
    /// Of the three RectConstruct overloads, only this storage-only one is a DllImport. The
    /// point-plus-three-doubles and five-double overloads bind to module code.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Rect* RectConstruct(atlas.Rect* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double RectGetArea(atlas.Rect* p0);

    /// <summary>
    /// Takes the origin by pointer plus three doubles, so the Point must stay fixed in memory
    /// during the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Rect* RectConstruct(atlas.Rect* p0, atlas.Point* p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3, [MarshalAs(UnmanagedType.R8)] double p4);

    /// <summary>
    /// Returns a Point pointer into native memory, as RectGetMaxPoint does. Read the coordinates
    /// before the Rect is changed or destroyed.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* RectGetMinPoint(atlas.Rect* p0);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* RectGetMaxPoint(atlas.Rect* p0);

    /// <summary>
    /// The Path, NativeArc and Line overloads of PolygonAdd are DllImports without an EntryPoint,
    /// so all three resolve to the AtlasNative export named PolygonAdd.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void PolygonAdd(atlas.Polygon* p0, atlas.Path* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void PolygonAdd(atlas.Polygon* p0, atlas.NativeArc* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void PolygonAdd(atlas.Polygon* p0, atlas.Line* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Polygon* PolygonConstruct(atlas.Polygon* p0);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CircleSetRadius(atlas.Circle* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    /// <summary>
    /// Takes the center as two separate doubles rather than a Point pointer, so no memory needs to
    /// stay fixed for this call.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CircleSetCenter(atlas.Circle* p0, [MarshalAs(UnmanagedType.R8)] double p1, [MarshalAs(UnmanagedType.R8)] double p2);

    /// <summary>
    /// The explicit EntryPoint sends this storage-only overload to CircleConstructDefault. That
    /// keeps it apart from the three-double overload below, which resolves to the export named
    /// CircleConstruct.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CircleConstructDefault")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Circle* CircleConstruct(atlas.Circle* p0);

    /// <summary>
    /// Has no EntryPoint, so it binds by method name to CircleConstruct. Its three doubles follow
    /// the storage pointer by position.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Circle* CircleConstruct(atlas.Circle* p0, [MarshalAs(UnmanagedType.R8)] double p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3);

    /// <summary>
    /// One-byte bool return, like the other U1 predicates here, with any nonzero byte read as true.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool CircleIsValid(atlas.Circle* p0);

    /// <summary>
    /// Returns the center as a pointer rather than a value, so copy the coordinates out before the
    /// circle changes.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* CircleGetCenter(atlas.Circle* p0);

    /// <summary>
    /// Accepts any Geometry and returns a Rect pointer. The signature does not fix who owns that
    /// Rect.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Rect* GeometryGetBounds(atlas.Geometry* p0);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double CircleGetRadius(atlas.Circle* p0);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void LineSetAngle(atlas.Line* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void LineSetStartPoint(atlas.Line* p0, atlas.Point* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void LineSetEndPoint(atlas.Line* p0, atlas.Point* p1);

    /// <summary>
    /// Same split as CircleConstruct: this storage-only overload goes to LineConstructDefault. The
    /// four-double overload below resolves to the export named LineConstruct, and the two-point
    /// overload binds to module code.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "LineConstructDefault")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Line* LineConstruct(atlas.Line* p0);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Line* LineConstruct(atlas.Line* p0, [MarshalAs(UnmanagedType.R8)] double p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3, [MarshalAs(UnmanagedType.R8)] double p4);

    /// <summary>
    /// No DllImport, so module code supplies the length, returned unchanged as a double.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double LineGetLength(atlas.Line* p0);

    /// <summary>
    /// Copies p2 bytes from p1 to p0 and returns p0. Unlike memcpy, it gives the right result when
    /// the ranges overlap, for example when moving 8 bytes from offset 0 to offset 4 of the same
    /// buffer. The count is a 32-bit uint, so a copy above 4 GiB cannot be expressed.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// ThisCall destructor for the exception at p0. After it returns, pointers obtained from
    /// ExceptionWhat on that object must not be read again.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "ExceptionDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ExceptionDestruct(std.exception* p0);

    [DllImport("AtlasNative", EntryPoint = "ExceptionConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.exception* ExceptionConstruct(std.exception* p0, sbyte** p1);

    /// <summary>
    /// ThisCall with p0 as the object and p1 as the other container base, both passed as raw
    /// addresses.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "ContainerBaseSwap", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ContainerBaseSwap(std._Container_base0* p0, std._Container_base0* p1);

    /// <summary>
    /// Destroys the facet at p0 in place through ThisCall, and does not itself release the memory
    /// that holds it.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "FacetDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void FacetDestruct(std.locale.facet* p0);

    /// <summary>
    /// Returns an int from three points, while PointCrossProduct returns a double from two.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int PointOrientation(atlas.Point* p0, atlas.Point* p1, atlas.Point* p2);

    /// <summary>
    /// Uses StdCall, like every CNS_ function in this class, so the callee pops its own arguments,
    /// and SetLastError saves the last Win32 error. The text goes as a raw byte pointer, so the
    /// caller builds the byte buffer and keeps it fixed during the call.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_SetPartUserString", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetPartUserString(CNS_Part* p0, sbyte* p1);

    /// <summary>
    /// The priority is a 32-bit unsigned value, so a negative C# int would have to be cast and
    /// would arrive as a large number.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_SetPartPriority", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetPartPriority(CNS_Part* p0, uint p1);

    /// <summary>
    /// Takes two ints and a double after the part handle, in the positional order the native
    /// function declares.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_SetPartAuthorizations", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetPartAuthorizations(CNS_Part* p0, int p1, int p2, double p3);

    [DllImport("AtlasNative", EntryPoint = "CNS_AddPartSpecificAuthorizations", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_AddPartSpecificAuthorizations(CNS_Part* p0, int p1, double p2, double p3);

    /// <summary>
    /// Pairs a uint with a CNS_Element pointer. The elements behind p2 must stay fixed in memory
    /// until the call returns, and CNS_AddExternalBoundaryToPart below has the same shape.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_AddHoleToPart", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_AddHoleToPart(CNS_Part* p0, uint p1, CNS_Element* p2);

    [DllImport("AtlasNative", EntryPoint = "CNS_AddExternalBoundaryToPart", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_AddExternalBoundaryToPart(CNS_Part* p0, uint p1, CNS_Element* p2);

    /// <summary>
    /// Besides CNS_GetNestedPart's out pointer, this is the only way to get a CNS_Part pointer.
    /// Every CNS_SetPart... and CNS_Add...ToPart function here takes such a handle first.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_AddPart", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_Part* CNS_AddPart(CNS_LaunchingOrder* p0, uint p1, uint p2, CNS_Element* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.DataStore* ProblemGetDataStore(mercury.ProblemDefinition* p0);

    /// <summary>
    /// Order-level setting passed as one 8-byte double.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_SetInterpartGap", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetInterpartGap(CNS_LaunchingOrder* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    [DllImport("AtlasNative", EntryPoint = "CNS_SetSheetUserString", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetSheetUserString(CNS_Sheet* p0, sbyte* p1);

    /// <summary>
    /// Writes p0 as text in radix p2 into the buffer at p1, adds a terminating zero, and returns
    /// p1. For example, 255 in radix 16 gives "ff". The buffer must fit the longest result, which
    /// is 33 bytes for radix 2, since a negative value in a radix other than 10 is written as its
    /// unsigned 32-bit pattern.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "_itoa", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* _itoa(int p0, sbyte* p1, int p2);

    /// <summary>
    /// Same uint-plus-element-pointer shape as the part boundary calls, but applied to a sheet.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_AddDefectToSheet", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_AddDefectToSheet(CNS_Sheet* p0, uint p1, CNS_Element* p2);

    [DllImport("AtlasNative", EntryPoint = "CNS_SetDefectGap", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetDefectGap(CNS_Sheet* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    /// <summary>
    /// Mirrors CNS_AddPart's argument shape but returns a CNS_Sheet handle. CNS_AddSheet instead
    /// takes a uint and two doubles.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_AddNonRectangularSheet", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_Sheet* CNS_AddNonRectangularSheet(CNS_LaunchingOrder* p0, uint p1, uint p2, CNS_Element* p3);

    /// <summary>
    /// Three Point pointers and a Point pointer result; all of that memory must stay fixed during
    /// the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* PointDifference(atlas.Point* p0, atlas.Point* p1, atlas.Point* p2);

    [DllImport("AtlasNative", EntryPoint = "CNS_SetSheetPriority", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetSheetPriority(CNS_Sheet* p0, uint p1);

    /// <summary>
    /// Four doubles after the sheet handle, matched to the native parameters by position only.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_SetSheetGaps", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetSheetGaps(CNS_Sheet* p0, [MarshalAs(UnmanagedType.R8)] double p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3, [MarshalAs(UnmanagedType.R8)] double p4);

    /// <summary>
    /// The second source of a CNS_Sheet handle. Each handle it returns is what the CNS_SetSheet...
    /// and CNS_AddDefectToSheet calls take.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_AddSheet", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_Sheet* CNS_AddSheet(CNS_LaunchingOrder* p0, uint p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.ProblemStore* ProblemGetProblemStore(mercury.ProblemDefinition* p0);

    /// <summary>
    /// Mixes int, double and int arguments. Their widths (4, 8 and 4 bytes) must match the native
    /// declaration, or every later argument shifts.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void OutputMessageAddItem(mercury.OutputMessage* p0, int p1, [MarshalAs(UnmanagedType.R8)] double p2, int p3);

    /// <summary>
    /// Ends with a one-byte U1 bool after three doubles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void OutputMessageAddPlacement(mercury.OutputMessage* p0, int p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3, [MarshalAs(UnmanagedType.R8)] double p4, [MarshalAs(UnmanagedType.U1)] bool p5);

    /// <summary>
    /// Returns a raw byte pointer rather than a managed string. atoi below accepts exactly this
    /// type, so a number stored as text can be parsed without a managed copy.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_GetPartUserString", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* CNS_GetPartUserString(CNS_Part* p0);

    /// <summary>
    /// Returns its results through five out pointers: the part in p2, doubles in p3, p4 and p6, and
    /// an int in p5. Each must address writable memory, such as the address of a local, because the
    /// native side stores into them. p1 chooses the part by a uint index, the type
    /// CNS_GetNumberOfNestedParts returns.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_GetNestedPart", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_GetNestedPart(CNS_Nesting* p0, uint p1, CNS_Part** p2, [MarshalAs(UnmanagedType.R8)] double* p3, [MarshalAs(UnmanagedType.R8)] double* p4, int* p5, [MarshalAs(UnmanagedType.R8)] double* p6);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void OutputMessageAddSheet(mercury.OutputMessage* p0, int p1, int p2);

    /// <summary>
    /// Returns a uint count for one nesting.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_GetMultiplicity", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint CNS_GetMultiplicity(CNS_Nesting* p0);

    /// <summary>
    /// Parses a leading decimal integer after optional whitespace and returns 0 when no digits come
    /// first, so "42 units" gives 42 and "abc" gives 0. It does not report overflow, so a 0 result
    /// cannot tell "0" from text with no number.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "atoi", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int atoi(sbyte* p0);

    [DllImport("AtlasNative", EntryPoint = "CNS_GetSheetUserString", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* CNS_GetSheetUserString(CNS_Sheet* p0);

    /// <summary>
    /// Returns the sheet handle for a nesting, the same CNS_Sheet type that CNS_GetSheetUserString
    /// reads.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_GetSheet", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_Sheet* CNS_GetSheet(CNS_Nesting* p0);

    [DllImport("AtlasNative", EntryPoint = "CNS_GetNumberOfNestedParts", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint CNS_GetNumberOfNestedParts(CNS_Nesting* p0);

    /// <summary>
    /// Takes a uint index, matching the uint that CNS_GetNumberOfNestings returns.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_GetNesting", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_Nesting* CNS_GetNesting(CNS_Solution* p0, uint p1);

    [DllImport("AtlasNative", EntryPoint = "CNS_GetNumberOfNestings", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint CNS_GetNumberOfNestings(CNS_Solution* p0);

    /// <summary>
    /// The int after the storage pointer is passed by value at construction.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern mercury.OutputMessage* OutputMessageConstruct(mercury.OutputMessage* p0, int p1);

    /// <summary>
    /// One of two ways to get a CNS_Computation; CNS_LaunchComputation also takes two byte strings.
    /// The returned handle is what the status, cancel and solution calls take.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_LaunchLocalComputation", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_Computation* CNS_LaunchLocalComputation(CNS_LaunchingOrder* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    [DllImport("AtlasNative", EntryPoint = "CNS_UnLockLaunchingOrder", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_UnLockLaunchingOrder(CNS_LaunchingOrder* p0, uint p1);

    /// <summary>
    /// Bound to the AtlasNative export named Sleep with StdCall. Like Win32 Sleep, it suspends the
    /// calling thread for p0 milliseconds, and 0 only gives up the rest of the current time slice.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Returns the CNS_ComputationStatus enum by value, so the enum's underlying type must have the
    /// native return's size or the status read back is wrong. CNS_GetComputationStatus has the same
    /// return.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_CancelComputation", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_ComputationStatus CNS_CancelComputation(CNS_Computation* p0);

    /// <summary>
    /// Takes the computation handle from a launch call, which is the only route to a CNS_Solution.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_GetSolution", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_Solution* CNS_GetSolution(CNS_Computation* p0);

    [DllImport("AtlasNative", EntryPoint = "CNS_GetComputationStatus", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_ComputationStatus CNS_GetComputationStatus(CNS_Computation* p0);

    /// <summary>
    /// Both byte-string arguments must be fixed buffers for the duration of the call, and the
    /// double follows them.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_LaunchComputation", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_Computation* CNS_LaunchComputation(CNS_LaunchingOrder* p0, sbyte* p1, sbyte* p2, [MarshalAs(UnmanagedType.R8)] double p3);

    /// <summary>
    /// Takes a byte string after the order handle.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_GenerateLaunchingOrderProblem", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_GenerateLaunchingOrderProblem(CNS_LaunchingOrder* p0, sbyte* p1);

    [DllImport("AtlasNative", EntryPoint = "CNS_SetOffcutEvaluation", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetOffcutEvaluation(CNS_LaunchingOrder* p0, [MarshalAs(UnmanagedType.R8)] double p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3);

    [DllImport("AtlasNative", EntryPoint = "CNS_SetLocalMaximumThreads", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetLocalMaximumThreads(CNS_LaunchingOrder* p0, uint p1);

    /// <summary>
    /// Passes the CNS_MultiplicityPreference enum by value, so its underlying size must match the
    /// native parameter.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_SetMultiplicityPreference", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_SetMultiplicityPreference(CNS_LaunchingOrder* p0, CNS_MultiplicityPreference p1);

    /// <summary>
    /// The only source of a CNS_LaunchingOrder pointer here. The functions that take such a pointer
    /// take it as their first argument, and CNS_DeleteLaunchingOrder hands it back.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_NewLaunchingOrder", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CNS_LaunchingOrder* CNS_NewLaunchingOrder();

    /// <summary>
    /// After this call the order pointer must not be passed to any other CNS_ function.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "CNS_DeleteLaunchingOrder", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CNS_DeleteLaunchingOrder(CNS_LaunchingOrder* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void FontUtilDestruct(atlas.SMFontUtil* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void FontObjectScale(std.FontObject* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    /// <summary>
    /// Takes the font utility, a FontObject pointer, five doubles, a FONT_TYPE value and a
    /// NativeBuffer16 pointer, and returns a FontObject pointer. The enum goes by value, so its
    /// underlying size must match the native enum.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.FontObject* FontUtilCreateText(atlas.SMFontUtil* p0, std.FontObject* p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3, [MarshalAs(UnmanagedType.R8)] double p4, [MarshalAs(UnmanagedType.R8)] double p5, [MarshalAs(UnmanagedType.R8)] double p6, atlas.FONT_TYPE p7, std.NativeBuffer16* p8);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.SMFontUtil* FontUtilConstruct(atlas.SMFontUtil* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void LineDestruct(atlas.Line* p0);

    /// <summary>
    /// Takes an angle and returns a double, with the arc pointer as context.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double ArcNormalizeAngle(atlas.NativeArc* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double PointAngleTo(atlas.Point* p0, atlas.Point* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double PointCrossProduct(atlas.Point* p0, atlas.Point* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.IntersectPoint* IntersectPointConstruct(atlas.IntersectPoint* p0);

    /// <summary>
    /// Returns a one-byte bool and receives an IntersectResult by pointer. That object must be set
    /// up with IntersectResultConstruct before the call and later passed to
    /// IntersectResultDestruct, like any native object built in caller storage.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool GeometryIntersect(atlas.Geometry* p0, atlas.Geometry* p1, atlas.IntersectResult* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void IntersectResultDestruct(atlas.IntersectResult* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.IntersectResult* IntersectResultConstruct(atlas.IntersectResult* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void FontObjectAppend(std.FontObject* p0, std.TextElement* p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Takes a scale-like double and two FontObject pointers besides the target. Which of them is
    /// read and which is written is fixed by the native code, not by this signature.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void FontObjectTransform(std.FontObject* p0, [MarshalAs(UnmanagedType.R8)] double p1, std.FontObject* p2, std.FontObject* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double LineAngleBetween(atlas.Line* p0, atlas.Line* p1);

    /// <summary>
    /// Takes the factory and two Geometry pointers and returns a Geometry pointer. The factory must
    /// lie between NfpFactoryConstruct and NfpFactoryDestruct.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Geometry* NfpFactoryCreate(NFP.NFPFactory* p0, atlas.Geometry* p1, atlas.Geometry* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void NfpFactoryDestruct(NFP.NFPFactory* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern NFP.NFPFactory* NfpFactoryConstruct(NFP.NFPFactory* p0);

    /// <summary>
    /// Bound to the AtlasNative export of this name with the Win32 argument order: code page,
    /// flags, UTF-16 source and its length in chars, destination and its size in bytes, default
    /// char, and a used-default flag. A source length of -1 means the text ends at its null char,
    /// which is then counted. A destination size of 0 returns the needed byte count instead of
    /// converting, and a result of 0 means failure, with the error code kept by SetLastError.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "WideCharToMultiByte", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// Cdecl release for a byte string, taking the same sbyte* type the string calls here use.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "ReleaseString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseString(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* AllocateMemory(uint p0);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double OutputMessageGetUtilization(mercury.OutputMessage* p0);

    /// <summary>
    /// Returns the current time as 64-bit seconds since the Unix epoch and also stores it through
    /// p0 unless p0 is null. Passing null is enough when only the return value is wanted.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "_time64", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern long _time64(long* p0);

    /// <summary>
    /// Breaks the time at p0 into local-time fields of a tm structure and returns a pointer to
    /// storage the C runtime reuses on later calls, so copy the fields before calling again. It
    /// returns null for a negative time.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "_localtime64", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern tm* _localtime64(long* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void MercuryDestruct(mercury.Mercury* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void MercuryStop(mercury.Mercury* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void MercuryWait(mercury.Mercury* p0, int p1);

    /// <summary>
    /// Takes the service, the problem, reply channel information and a reply policy, all by
    /// pointer. Each must be a constructed native object that stays valid for the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void MercurySubmit(mercury.Mercury* p0, mercury.ProblemDefinition* p1, mercury.ReplyChannelInfo* p2, mercury.ReplyPolicy* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ReplyPolicyDestruct(mercury.ReplyPolicy* p0);

    /// <summary>
    /// The int, int and one-byte bool are stored at construction; ReplyPolicyDestruct releases the
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern mercury.ReplyPolicy* ReplyPolicyConstruct(mercury.ReplyPolicy* p0, int p1, int p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Takes an int at construction. MercuryStop, MercuryWait and MercuryDestruct all take the same
    /// pointer afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern mercury.Mercury* MercuryConstruct(mercury.Mercury* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void MessageQueueDestruct(message.MessageQueue* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern message.MessageQueue* MessageQueueConstruct(message.MessageQueue* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ReplyChannelInfoDestruct(mercury.ReplyChannelInfo* p0);

    /// <summary>
    /// ThisCall on the exception object. As with std::exception::what, the returned text belongs to
    /// the exception and is only valid until ExceptionDestruct runs on it.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "ExceptionWhat", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* ExceptionWhat(std.exception* p0);

    /// <summary>
    /// Returns a pointer to Boost.System's system error category; GetGenericCategory below returns
    /// the generic one. Neither is constructed or destroyed by the calls here.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "GetSystemCategory", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern boost.system.error_category* GetSystemCategory();

    [DllImport("AtlasNative", EntryPoint = "GetGenericCategory", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern boost.system.error_category* GetGenericCategory();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.OutputBuffer* OutputMessageGetBuffer(mercury.OutputMessage* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.OutputIterator* OutputMessageGetIterator(mercury.OutputMessage* p0);

    /// <summary>
    /// Returns an int count for the output message.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int OutputMessageGetCount(mercury.OutputMessage* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int MessageGetType(message.Message* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ProblemSetAllowRotation(mercury.ProblemDefinition* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ProblemSetPartGap(mercury.ProblemDefinition* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ProblemSetSheetGap(mercury.ProblemDefinition* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ProblemSetAllowMirror(mercury.ProblemDefinition* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// The sheet goes as a base Geometry pointer between two ints, followed by a double, a one-byte
    /// bool and a final int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ProblemAddSheet(mercury.ProblemDefinition* p0, int p1, atlas.Geometry* p2, int p3, [MarshalAs(UnmanagedType.R8)] double p4, [MarshalAs(UnmanagedType.U1)] bool p5, int p6);

    /// <summary>
    /// With eleven arguments after the problem pointer, this is the longest signature in the class,
    /// and the marshaller checks none of their positions. Arguments of the same width, such as p7,
    /// p10 and p11, can be swapped without any error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ProblemAddPart(mercury.ProblemDefinition* p0, int p1, atlas.Geometry* p2, int p3, std.ProblemParameters* p4, [MarshalAs(UnmanagedType.U1)] bool p5, int p6, [MarshalAs(UnmanagedType.R8)] double p7, [MarshalAs(UnmanagedType.U1)] bool p8, int p9, [MarshalAs(UnmanagedType.R8)] double p10, [MarshalAs(UnmanagedType.R8)] double p11);

    /// <summary>
    /// DllImport constructor for the problem definition; the double is given at construction. The
    /// ProblemSet... and ProblemAdd... calls take the resulting pointer first.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern mercury.ProblemDefinition* ProblemDefinitionConstruct(mercury.ProblemDefinition* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    /// <summary>
    /// Five doubles after the storage pointer, bound to module code like the point-based
    /// RectConstruct.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Rect* RectConstruct(atlas.Rect* p0, [MarshalAs(UnmanagedType.R8)] double p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3, [MarshalAs(UnmanagedType.R8)] double p4, [MarshalAs(UnmanagedType.R8)] double p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Line* LineConstruct(atlas.Line* p0, atlas.Point* p1, atlas.Point* p2);

    /// <summary>
    /// Takes a source Point plus two doubles, and has no DllImport unlike the two-double overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* PointConstruct(atlas.Point* p0, atlas.Point* p1, [MarshalAs(UnmanagedType.R8)] double p2, [MarshalAs(UnmanagedType.R8)] double p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* _getFiberPtrId();

    /// <summary>
    /// C runtime routine that reports the runtime error numbered p0 and ends the process; it does
    /// not return.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "_amsg_exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _amsg_exit(int p0);

    /// <summary>
    /// Sets up the value that the compiler's buffer-overrun checks compare against. It has to run
    /// before any function that relies on those checks returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Runs the C runtime's termination cleanup, such as registered exit handlers and stream
    /// flushing, and then returns to the caller without ending the process.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Takes the SEH exception record pair and returns an int filter result.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Calls the current C++ terminate handler, which by default aborts the process; it does not
    /// return.
    /// </summary>
    [DllImport("AtlasNative", EntryPoint = "terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// FixedAddressValueType gives this static, and each static declared below it, one address that
    /// stays the same for the app domain's lifetime, so native code may keep a pointer to it. Like
    /// all statics, it starts at zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int PendingExitCount;

    /// <summary>
    /// The first of four separate d.Progress.State fields (Initial, Current, Saved, Final). They
    /// share no storage, and each keeps its own fixed address.
    /// </summary>
    [FixedAddressValueType]
    internal static d.Progress.State InitialProgress;

    /// <summary>
    /// Starts false, since static fields are zero-initialized until code assigns them.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsInitialized;

    [FixedAddressValueType]
    internal static d.Progress.State CurrentProgress;

    [FixedAddressValueType]
    internal static int RetryCount;

    [FixedAddressValueType]
    internal static d.Progress.State SavedProgress;

    [FixedAddressValueType]
    internal static d.Progress.State FinalProgress;

    /// <summary>
    /// Unsigned size starting at 0. It sits next to the two pointer fields below, which hold the
    /// same element type.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Points at slots holding parameterless unmanaged function pointers, and starts null like the
    /// end pointer below.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate* <void>* __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate* <void>* __onexitend_app_domain;

    /// <summary>
    /// Untyped pointer that starts null. _getFiberPtrId returns the same void* type.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* FiberPointer;

    [FixedAddressValueType]
    internal static int FiberCount;

    /// <summary>
    /// DllImport predicate with a one-byte return, unlike CircleIsValid, which binds to module
    /// code.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool CircleIsClockwise(atlas.Circle* p0);

    /// <summary>
    /// Returns the line's angle as a double, the value type that LineSetAngle accepts.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double LineGetAngle(atlas.Line* p0);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void LineOffsetAlongOwnInfinite(atlas.Line* p0, [MarshalAs(UnmanagedType.R8)] double p1);

    /// <summary>
    /// Mirrors LineGetStartPoint: a Point pointer in p1 and a Point pointer returned.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Point* LineGetEndPoint(atlas.Line* p0, atlas.Point* p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int PolygonGetCount(atlas.Polygon* p0);

    /// <summary>
    /// Picks a member by int index, the same type PolygonGetCount returns, and returns the base
    /// Geometry pointer. What an index outside 0 to count minus 1 does is left to the native side,
    /// so check the index before calling.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern atlas.Geometry* PolygonGetMember(atlas.Polygon* p0, int p1);

    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int MessageGetInstanceID(message.Message* p0);

    /// <summary>
    /// Sends a one-byte bool, like ProblemSetAllowRotation and ProblemSetAllowMirror.
    /// </summary>
    [DllImport("AtlasNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ProblemSetCustomSort(mercury.ProblemDefinition* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
}
