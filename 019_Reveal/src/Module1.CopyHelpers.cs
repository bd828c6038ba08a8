// The native copy and destroy routines that 018's value types (tString, HHNAMEDITEMINFO, ATL.NativeHandle) call under
// the names __cctor/__dstor are the ones this half declares under readable names.
internal unsafe partial class Module1
{
    internal static void __cctor(tString* A_0, tString* A_1) => StringAssign(A_0, A_1);
    internal static void __dstor(tString* A_0) => StringDestruct(A_0);
    internal static void __cctor(HHNAMEDITEMINFO* A_0, HHNAMEDITEMINFO* A_1) => NamedItemInfoAssign(A_0, A_1);
    internal static void __dstor(HHNAMEDITEMINFO* A_0) => NamedItemInfoDestruct(A_0);
    internal static void __cctor(ATL.NativeHandle* A_0, ATL.NativeHandle* A_1) => AtlNativeHandleConstruct(A_0, A_1);
    internal static void __dstor(ATL.NativeHandle* A_0) => AtlNativeHandleDestruct(A_0);
}
