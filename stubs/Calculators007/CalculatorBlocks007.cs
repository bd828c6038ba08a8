// Stands in for the native data blocks of part 007's calculator engine: plain structs of the sizes the managed code
// frees (aurf(p,160), NativeMethods.Delete(p,456)), read and written field by field by the input/output properties.
// NativeDocument and NativeModel stand in for the engine's well-model document and in-memory model.
using System.Runtime.InteropServices;

/// <summary>Erosion calculation block, 160 bytes: three ints, fifteen input doubles, three results.</summary>
[StructLayout(LayoutKind.Sequential, Size = 160)]
public struct NativeErosionDataBlock
{
    public int TYPE, MAT, DEF;
    public double SDIA, RHOS, SPRD, DIA, LIFE, VSL, VSG, RHOL, RHOG, MUL, MUG, IMPANG, WLDH, RADCUR, DIAMR;
    public double ERTE, LOSS, CLANG;
}

/// <summary>Corrosion calculation block, 160 bytes: two ints, fifteen input doubles, three results.</summary>
[StructLayout(LayoutKind.Sequential, Size = 160)]
public struct CorrosionNativeHandle
{
    public int CALCTYPE, PHMODE;
    public double LIFE, AVAIL, ALLOW, PH, DIAM, VSL, VSG, RHOL, RHOG, MUL, MUG, PRS, TMP, CO2, INHRATE;
    public double UNHRATE, CRSRATE, CRSLVL;
}

/// <summary>Slug-catcher block, 456 bytes: five ints and 23 doubles in, 19 doubles and three flags out.</summary>
[StructLayout(LayoutKind.Sequential, Size = 456)]
public struct NativeState
{
    public int MODE, KMD, RTMD, DIM, GEO;
    public double RHOL, RHOG, KFCT, RT, DIA, LTD, QL, QG, LSFS, GSFB, MNSLE, MNBLE, MNFRQ, SLE1000, BLE1000, FRQ1000,
        MUL, TD, PGQ, PGT, QOUT, NLL, API;
    public double PKTV, PKSRGV, TV, SRGV, HLV, PKTM, CLTM, HLL, UMAXG, UMAXL, ULIQ, UGAS, SCVOL, LSFB, GSFS, SRL, SRG, BRL, BRG;
    public int COFLG, CUFLG, VFLG;
}

/// <summary>The well or pipe the gradient runs over: a vertical string of one internal diameter.</summary>
public struct NativeDocument
{
    public int Loaded;
    public double Depth, Diameter, Roughness, SurfaceTemperature, GeothermalGradient;
    public int Points;
}

/// <summary>The in-memory well model of the online source, with the sections its property grid shows.</summary>
public unsafe struct NativeModel
{
    public NativeDocument Well;
    public NativeWellOptions Options;
    public Tether BlackOil;
    public NativeHandle56 HeatCapacities;
    public NativeHandle49 SurfaceEquipment;
    public NativeHandle51 EnthalpySurfaceEquipment;
    public NativeHandle58 Gauges;
    public NativeHandle46 Geothermal;
    public NativeHandle59 Environment;
    public NativeInsulationData Insulation;
    public fixed sbyte SourceFile[260];
}

/// <summary>The gradient calculator's block: the sixteen inlet conditions and the eight summary results.</summary>
public struct CalculatorHandle
{
    public double Pin, Tin, OilRate, WaterRate, GasRate, H2S, CO2, N2, WatSal, OilAPI, GasGrav, InjGasRate, InjGasGrav, InjH2S, InjCO2, InjN2;
    public double Pout, Tout, Pmax, Cmax, Vmax, DPGrav, DPFric, DPAcc;
}

namespace Beldevel.BRIDEVIK.ResolveObj.TraceLog { internal static class NamespaceHolder { } }

/// <summary>Inlet conditions handed to a gradient run in place of the calculator's own inputs.</summary>
internal struct CalculationInput
{
    public double Pin, Tin, OilRate, WaterRate, GasRate, H2S, CO2, N2, WatSal, OilAPI, GasGrav, InjGasRate, InjGasGrav, InjH2S, InjCO2, InjN2;
}
