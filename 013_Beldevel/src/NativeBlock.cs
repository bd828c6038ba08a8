/*
 * An 8-byte native value holding one 64-bit field. Copying and destruction are delegated to
 * Module1.jmb and Module1.jma.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
public struct NativeBlock
{
    private long m_Target;

    public unsafe static void CopyFrom(NativeBlock* target, NativeBlock* source)
    {
        Module1.jmb(target, source);
    }

    public unsafe static void Destroy(NativeBlock* target)
    {
        Module1.jma(target);
    }
}
