// Stand-in for the native side of PxPVTMgd (part 012): the runtime helpers its Module1 held
// (allocation, unwind delete, construction and copies of the native results, tables, records and
// values, the native units hook, a help id). Blocks come from the process heap, zeroed.
using System;
using System.Runtime.InteropServices;

internal static unsafe class Module1
{
    /// <summary>Help topic id of the PVT setup dialog (no help file ships with the suite).</summary>
    internal static int PvtSetupHelpTopicId = 0;

    /// <summary>The units object the engine reports in (kept, the stand-in works in field units).</summary>
    internal static NativeUnits* CurrentUnits;

    internal static void SetNativeUnits(NativeUnits* units)
    {
        CurrentUnits = units;
    }

    internal static void* AllocateNative(ulong size)
    {
        IntPtr p = Marshal.AllocHGlobal((IntPtr)(long)size);
        byte* b = (byte*)p;
        for (ulong i = 0; i < size; i++) b[i] = 0;
        return (void*)p;
    }

    internal static void FreeNative(void* p)
    {
        if (p != null) Marshal.FreeHGlobal((IntPtr)p);
    }

    internal static void CallUnwindDelete(delegate*<void*, void> deleter, void* p)
    {
        deleter(p);
    }

    internal static NativeResults* ConstructResults(NativeResults* r)
    {
        *r = default(NativeResults);
        return r;
    }

    internal static void CopyResults(NativeResults* dst, NativeResults* src)
    {
        *dst = *src;
    }

    internal static void CopyPvtData(NativePvtData* dst, NativePvtData* src)
    {
        *dst = *src;
    }

    /// <summary>Deep copy of a table: records and undersaturated tables are duplicated.</summary>
    internal static void CopyPvtTable(NativePvtTable* dst, NativePvtTable* src)
    {
        BlackOilEngine.FreeTable(dst);
        BlackOilEngine.CopyTable(dst, src);
    }

    internal static void CopyNativeValue(void* dst, void* src)
    {
        Buffer.MemoryCopy(src, dst, 16, 16);
    }

    internal static void DestroyNativeValue(void* value)
    {
    }
}
