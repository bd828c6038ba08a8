// Stands in for the native data-server types of the workflow engine that 003 holds pointers to (opaque).
using System.Runtime.CompilerServices;

[NativeCppClass] public struct tPXDataServerDDE { }
