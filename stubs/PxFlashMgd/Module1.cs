// Stand-in for the native side of PxFlashMgd (part 011): the C++ runtime helpers its Module1 held
// (operator new/delete, free, bitmap release, copy/destroy of small native records, help ids) and
// the native structs its managed classes point to. Blocks come from the process heap, zeroed.
using System;
using System.Runtime.InteropServices;

// Native result blocks of the three flash result classes (sizes as the code states them).
[StructLayout(LayoutKind.Sequential, Size = 10064)] public struct bkh { private long opaque; }
[StructLayout(LayoutKind.Sequential, Size = 3352)] public struct cxh { private long opaque; }
[StructLayout(LayoutKind.Sequential, Size = 9616)] public struct dks { private long opaque; }
// A native bitmap (the operators' toolbar images).
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct BgrPixel { private int opaque; }
// Native engine handles held by a composition; the managed stand-in engine needs none of them.
[StructLayout(LayoutKind.Sequential)] public struct NativeFlashHandle { private long opaque; }
[StructLayout(LayoutKind.Sequential)] public struct NativeOptions { private long opaque; }
[StructLayout(LayoutKind.Sequential)] public struct NativeFlashState { private long opaque; }

internal static unsafe class Module1
{
    /// <summary>Help topic ids of the dialogs (no help file ships with the suite).</summary>
    internal static int LumpingHelpTopicId = 0;
    internal static int AllocationFormHelpId = 0;
    internal static int BlendingHelpTopicId = 0;

    /// <summary>operator new: a zeroed block of the given size.</summary>
    internal static void* AllocateNative(ulong size)
    {
        IntPtr p = Marshal.AllocHGlobal((IntPtr)(long)size);
        byte* b = (byte*)p;
        for (ulong i = 0; i < size; i++) b[i] = 0;
        return (void*)p;
    }

    /// <summary>sized operator delete.</summary>
    internal static void DeleteNative(void* p, ulong size)
    {
        if (p != null) Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>free.</summary>
    internal static void FreeNative(void* p)
    {
        if (p != null) Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>Releases a native bitmap.</summary>
    internal static void ReleaseNativeBitmap(void* bitmap)
    {
        if (bitmap != null) Marshal.FreeHGlobal((IntPtr)bitmap);
    }

    internal static void DeleteBitmap(BgrPixel* bitmap)
    {
        ReleaseNativeBitmap(bitmap);
    }

    // Copy and destroy of the 8-, 24- and 16-byte native records: plain byte copies, nothing owned.
    internal static void CopyRecord8(NativeRecord8* d, NativeRecord8* s) { *d = *s; }
    internal static void DestroyRecord8(NativeRecord8* r) { }
    internal static void CopyRecord24(NativeRecord24* d, NativeRecord24* s) { Buffer.MemoryCopy(s, d, 24, 24); }
    internal static void DestroyRecord24(NativeRecord24* r) { }
    internal static void CopyRecord16(NativeRecord16* d, NativeRecord16* s) { Buffer.MemoryCopy(s, d, 16, 16); }
    internal static void DestroyRecord16(NativeRecord16* r) { }
}
