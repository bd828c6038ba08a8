// Stand-in for the native unit-system and composition structs that the flash wrapper (011) and
// its users (007, 009) pass between them. The managed stand-in engine keeps the composition in
// the managed object, so these stay opaque.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)] public struct NativeUnits { private long opaque; }
[StructLayout(LayoutKind.Sequential)] public struct NativeComposition { private long opaque; }
