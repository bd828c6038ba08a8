// Stand-in for the native PHREEQC engine entry points that WaterChemistryWrapper (part 022) calls
// (phreeqc_clean, phreeqc_malloc, phreeqc_free) and for its native types (phreeqcDLLEntry, eType).
// Memory comes from the process heap and is zeroed, as the callers read the error buffer as a
// null-terminated string straight after allocation.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Beldevel.BRIDEVIK.WaterChemistryWrapper
{
    /// <summary>Kind of a calculated species.</summary>
    public enum eType
    {
        None = 0,
        Aqueous,
        Exchange,
        Surface,
        Gas,
        Solid
    }
}

/// <summary>One engine instance of the pool kept by PhreeqCP (opaque to the wrapper).</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct phreeqcDLLEntry
{
    public int version;
    public int busy;
}

internal static unsafe class Module1
{
    // Blocks handed out by phreeqc_malloc and not yet freed (a second free of a block is ignored).
    static readonly HashSet<IntPtr> live = new HashSet<IntPtr>();

    internal static void* phreeqc_malloc(int size)
    {
        IntPtr p = Marshal.AllocHGlobal(size);
        byte* b = (byte*)p;
        for (int i = 0; i < size; i++) b[i] = 0;
        lock (live) live.Add(p);
        return (void*)p;
    }

    internal static void phreeqc_free(void* p)
    {
        if (p == null) return;
        lock (live) { if (!live.Remove((IntPtr)p)) return; }
        Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>Clears the engine state kept for one engine version. The stand-in engine keeps no
    /// state between runs (no run entry point is called), so there is nothing to clear.</summary>
    internal static void phreeqc_clean(int version)
    {
    }
}
