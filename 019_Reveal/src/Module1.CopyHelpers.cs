// The native copy and destroy routines that 018's value types (tString, HHNAMEDITEMINFO, ATL.NativeHandle) call under
// the names __cctor/__dstor are the ones this half declares under readable names.
internal unsafe partial class Module1
{
    internal static void __cctor(tString* target, tString* source) => StringAssign(target, source);
    internal static void __dstor(tString* target) => StringDestruct(target);
    internal static void __cctor(HHNAMEDITEMINFO* target, HHNAMEDITEMINFO* source) => NamedItemInfoAssign(target, source);
    internal static void __dstor(HHNAMEDITEMINFO* target) => NamedItemInfoDestruct(target);
    internal static void __cctor(ATL.NativeHandle* target, ATL.NativeHandle* source) => AtlNativeHandleConstruct(target, source);
    internal static void __dstor(ATL.NativeHandle* target) => AtlNativeHandleDestruct(target);
}
