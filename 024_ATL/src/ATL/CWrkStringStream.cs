/*
 * Declares two 8-byte native-layout structs whose copy construction and destruction go to
 * Module1.vgs and Module1.vgr. CWrkStringStream has no routines of its own and reuses those of
 * NativeCopyHandle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public struct NativeCopyHandle
    {
        private long handle;

        public unsafe static void CopyConstruct(NativeCopyHandle* target, NativeCopyHandle* source)
        {
            Module1.vgs(target, source);
        }

        public unsafe static void Destroy(NativeCopyHandle* target)
        {
            Module1.vgr(target);
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CWrkStringStream
{
    private long handle;

    public unsafe static void CopyConstruct(CWrkStringStream* target, CWrkStringStream* source)
    {
        // The pointer casts depend on both structs having the same 8-byte sequential layout
        // holding one long field.
        Module1.vgs((ATL.NativeCopyHandle*)target, (ATL.NativeCopyHandle*)source);
    }

    public unsafe static void Destroy(CWrkStringStream* target)
    {
        Module1.vgr((ATL.NativeCopyHandle*)target);
    }
}
