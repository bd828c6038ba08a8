/*
 * Declares a 32-byte native-layout struct. Copies go through Module1.oaf, and destruction casts
 * the pointer to reuse the vgr routine that NativeCopyHandle uses.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct CMFCRestoredTabInfo
{
    private long handle;

    public unsafe static void CopyConstruct(CMFCRestoredTabInfo* target, CMFCRestoredTabInfo* source)
    {
        Module1.oaf(target, source);
    }

    public unsafe static void Destroy(CMFCRestoredTabInfo* target)
    {
        Module1.vgr((ATL.NativeCopyHandle*)target);
    }
}
