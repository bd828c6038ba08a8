// Stand-in for the native black-oil PVT engine behind PxPVTMgd (part 012): the native structs the
// wrapper points to, laid out as plain blittable records the managed stand-in fills. Field units:
// psia, degF, scf/STB, STB/MMscf, rb/STB, rb/Mscf, cP.
using System.Runtime.InteropServices;

/// <summary>One row of a PVT table.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct NativePvtData
{
    public double Pressure, Temperature, DewPoint, BubblePoint;
    public double GOR, OilFVF, OilViscosity, GasFVF, GasViscosity, ZFactor, CGR;
}

[StructLayout(LayoutKind.Sequential)]
public struct NativePvtTableRecord
{
    public NativePvtData Data;
}

/// <summary>A table: its records and, for variable-bubble-point tables, the undersaturated
/// tables (one per bubble point).</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct NativePvtTable
{
    public int Count;
    public NativePvtTableRecord* Records;
    public int SubCount;
    public NativePvtTable* Sub;
}

[StructLayout(LayoutKind.Sequential)]
public struct NativePvtSetup
{
    public int Context;
    public double SolGor, CGR, OilAPI, GasGrav, WatSal, PctH2S, PctCO2, PctN2, ResTemp;
    public int BrineModel, DissolvedGasModel;
}

/// <summary>A PVT session: the setup and the saturated, match and variable-bubble-point tables.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct NativeSession
{
    public NativePvtSetup Setup;
    public int TableCount;
    public NativePvtTable* Tables;
    public int MatchCount;
    public NativePvtTable* Match;
    public int VarPbCount;
    public NativePvtTable* VarPb;
}

/// <summary>Results block of the last calculation (6744 bytes as the wrapper allocates it).</summary>
[StructLayout(LayoutKind.Explicit, Size = 6744)]
public struct NativeResults
{
    [FieldOffset(0)] public double BubblePoint;
    [FieldOffset(8)] public double OilFVFAtBubblePoint;
    [FieldOffset(16)] public double GORAtBubblePoint;
    [FieldOffset(24)] public double OilViscosityAtBubblePoint;
    [FieldOffset(32)] public double GasZAtReservoir;
    [FieldOffset(40)] public double GasFVFAtReservoir;
    [FieldOffset(48)] public double ReservoirPressure;
    [FieldOffset(56)] public int Calculated;
}

[StructLayout(LayoutKind.Sequential)] public struct NativeBitmap { private long opaque; }
[StructLayout(LayoutKind.Sequential)] internal struct NativeUnits { private long opaque; }
