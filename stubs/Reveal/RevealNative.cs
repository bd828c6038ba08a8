// Stands in for the native Reveal engine and the C++/CLI start-up code behind Beldevel.Reveal's Module1.
// - The engine calls on the controller's path (create the interface, new document, pause, save script, destroy and free a
//   document) get small managed bodies: a document is a zeroed 13136-byte block (the size CRVDocData states) whose first
//   two ints hold its number and its paused flag; its title is "Untitled<number>", and its script is written as
//   "<title>.rvs" in the temporary folder.
// - Every other missing native is an extern bound to the stand-in library "RevealNative"; nothing on a job's path calls one.
// - The start-up state of the C++/CLI module is inert: Mono never runs the module initialiser.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1
{
    private const string Lib = "RevealNative";

    // ---- engine stand-ins on the controller's path ----
    internal static bool atn;                       // the interface is active
    private static int documentCount;

    internal static Beldevel.Reveal.CRVInterface* InterfaceConstruct()
    {
        var p = (Beldevel.Reveal.CRVInterface*)Marshal.AllocHGlobal(sizeof(Beldevel.Reveal.CRVInterface));
        atn = true;
        return p;
    }

    /// <summary>New document: a zeroed CRVDocData numbered from 1 for the process.</summary>
    internal static CRVDocData* bku(Beldevel.Reveal.CRVInterface* self)
    {
        var doc = (CRVDocData*)Marshal.AllocHGlobal(sizeof(CRVDocData));
        Clear(doc);
        ((int*)doc)[0] = Interlocked.Increment(ref documentCount);
        return doc;
    }

    internal static string DocDataTitle(CRVDocData* doc) => "Untitled" + ((int*)doc)[0];

    internal static void DocDataPause(CRVDocData* doc) => ((int*)doc)[1] = 1;

    /// <summary>Save script: writes the commands that rebuild the document in its present state.</summary>
    internal static void bwi(CRVDocData* doc)
    {
        string title = DocDataTitle(doc);
        File.WriteAllText(Path.Combine(Path.GetTempPath(), title + ".rvs"),
            "NEW\r\nTITLE " + title + "\r\n" + (((int*)doc)[1] != 0 ? "PAUSE\r\n" : ""));
    }

    internal static void DocDataDestruct(CRVDocData* p0) => Clear(p0);

    private static void Clear(CRVDocData* doc)
    {
        for (int i = 0; i < sizeof(CRVDocData); i++) ((byte*)doc)[i] = 0;
    }

    internal static void delete(void* p0, ulong p1) => Marshal.FreeHGlobal((IntPtr)p0);

    // ---- units and message-box state (no units system is loaded) ----
    internal static tPXUnitsDefinition* GpNewUnits;
    internal static int GbSupressMessageBoxes;
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int OldToNewUnitID(int iID);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern sbyte* GetUnitName(int iUnit, int iInputUnit);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern sbyte* GetPaddedUnitNameEx(sbyte* name);

    // ---- other natives the code names ----
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void bbi(int hr);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern ATL.ATLSTRINGRESOURCEIMAGE* bbj(HINSTANCE__* hInstance, HRSRC__* resource, uint id);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void beq(ATL.at* p0);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void bet(std.am* p0, bool p1, ulong p2);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void bew(std.am* p0, std.am* p1);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern AFX_MSGMAP* bhp();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern AFX_MSGMAP* bii();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern HBRUSH__* bij(CPXEdit* p0, CDC* p1, CWnd* p2, uint p3);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void* biw(long p0, long p1);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void bli(ep* p0);

    // ---- C++/CLI module start-up state: inert ----
    internal static bool azu, azw, azz, bac;
    internal static int azx;
    internal static delegate*<void>* bao, bas;
    internal static ulong bap;
    internal static uint __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void _app_exit_callback();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void _exit_callback();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int _atexit_m(delegate*<void> func);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void bct();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern bool bmo();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern bool bmp();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void bms();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void bng(b.LanguageSupport* p0);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void bnj();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void bnv(object value);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern object bnw();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void bnx();
}
