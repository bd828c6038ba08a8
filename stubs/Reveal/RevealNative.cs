// Stands in for the native Reveal engine and the C++/CLI start-up code behind Beldevel.Reveal's Module1.
// - The engine calls on the controller's path (create the interface, new document, pause, save script, destroy and free a
//   document) get small managed bodies: a document is a zeroed 13136-byte block (the size CRVDocData states) whose first
//   two ints hold its number and its paused flag; its title is "Untitled<number>", and its script is written as
//   "<title>.rvs" in the temporary folder.
// - The units definition (GpNewUnits) is loaded with the interface from the framework's unit database (ResolveObjMgd's
//   units.db: user = field * factor + offset, the first unit of a quantity its field unit). An old unit id is a unit
//   type, which that database keeps as its quantity code, so it maps to itself where the database declares it and to -1
//   elsewhere. A unit index picks a unit of the quantity in database order; -1 is the unit in use, the field unit here
//   (no unit system is chosen). The database holds no limits, so a variable's limits are unbounded.
// - Every other missing native is an extern bound to the stand-in library "RevealNative"; nothing on a job's path calls one.
// - The start-up state of the C++/CLI module is inert: Mono never runs the module initialiser.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1
{
    private const string Lib = "RevealNative";

    // ---- engine stand-ins on the controller's path ----
    internal static bool interfaceActive;
    private static int documentCount;

    internal static Beldevel.Reveal.CRVInterface* InterfaceConstruct()
    {
        var p = (Beldevel.Reveal.CRVInterface*)Marshal.AllocHGlobal(sizeof(Beldevel.Reveal.CRVInterface));
        interfaceActive = true;
        LoadUnits();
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

    // ---- units definition and message-box state ----
    internal static tPXUnitsDefinition* GpNewUnits;
    internal static int GbSupressMessageBoxes;
    private static readonly Dictionary<int, List<double[]>> units = new Dictionary<int, List<double[]>>();   // quantity -> {factor, offset} per unit

    private static void LoadUnits()
    {
        using (var db = new StreamReader(typeof(Beldevel.BRIDEVIK.ResolveObj.PxUnits).Assembly.GetManifestResourceStream("ResolveObjMgd.units.db")))
            for (string line; (line = db.ReadLine()) != null;)
            {
                string[] f = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 4 || f[0] != "unit") continue;
                int code = int.Parse(f[1], CultureInfo.InvariantCulture);
                if (!units.ContainsKey(code)) units[code] = new List<double[]>();
                units[code].Add(new[] { double.Parse(f[3], CultureInfo.InvariantCulture), f.Length > 4 ? double.Parse(f[4], CultureInfo.InvariantCulture) : 0 });
            }
        GpNewUnits = (tPXUnitsDefinition*)Marshal.AllocHGlobal(sizeof(tPXUnitsDefinition));
    }

    internal static int OldToNewUnitID(int iID) => units.ContainsKey(iID) ? iID : -1;

    private static double[] UnitOf(int id, int unit) => units.TryGetValue(id, out var list) && unit < list.Count ? list[Math.Max(unit, 0)] : null;

    internal static int UnitsDefinitionUserToField(tPXUnitsDefinition* self, double value, double* field, int id, int unit, int input, sbyte app)
    {
        double[] u = UnitOf(id, unit);
        if (u != null) *field = (value - u[1]) / u[0];
        return u == null ? 1 : 0;
    }

    internal static int UnitsDefinitionFieldToUser(tPXUnitsDefinition* self, double value, double* user, int id, int unit, int input, sbyte app)
    {
        double[] u = UnitOf(id, unit);
        if (u != null) *user = value * u[0] + u[1];
        return u == null ? 1 : 0;
    }

    internal static int UnitsDefinitionGetVariableMinMax(tPXUnitsDefinition* self, int id, double* min, double* max, sbyte app, int kind)
    {
        *min = double.NegativeInfinity;
        *max = double.PositiveInfinity;
        return 1;
    }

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
    internal static bool defaultDomainInitialized, perProcessInitialized, nativeStartedByModule, nativeInitialized;
    internal static int moduleRefCount;
    internal static delegate*<void>* exitListBegin, exitListEnd;
    internal static ulong exitListCapacity;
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
