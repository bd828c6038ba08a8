// Stand-in for the native entry points the PVT calculation objects (part 009) call: block
// allocation, fluid construction and destruction, the data-point readers, the salt map and
// solubility calculators and the path-to-surface copy, all over the managed records of
// PvtpFluids/PvtpEngine.
using System;
using System.Collections.Generic;

internal static unsafe partial class NativeMethods
{
    public static void Delete(void* p, ulong size) { PvtpFluids.Free(p); }
    public static void DestroyFluid(FluidHandle* f) { PvtpFluids.Set(f, null); }
    public static void DeleteLngPlantHandle(void* p) { PvtpFluids.Free(p); }
}

internal static unsafe class NativeFunctions
{
    static readonly Dictionary<IntPtr, IntPtr> links = new Dictionary<IntPtr, IntPtr>();
    public static void Link(void* first, void* second) { links[(IntPtr)first] = (IntPtr)second; }
    public static void Detach(void* link) { links.Remove((IntPtr)link); }
}

public unsafe partial struct CPVTExec
{
    static void* instance;
    /// <summary>The process-wide engine instance.</summary>
    public static void* GetInstance()
    {
        if (instance == null) instance = PvtpFluids.Alloc(16, null);
        return instance;
    }
    /// <summary>A new salt calculator block (its record holds the tests and results).</summary>
    public void* GetMDInternal() { return PvtpFluids.Alloc(64, new SaltRecord()); }
}

/// <summary>The record behind a salt calculator: the map and solubility tests and their results per stage.</summary>
public sealed class SaltRecord
{
    public sealed class Section
    {
        public List<double> Pressures = new List<double>(), Temperatures = new List<double>();
        public List<double[]> Results = new List<double[]>();   // per test; null where not calculated
    }
    public Section Map = new Section(), Sol = new Section();
    public double SalinityWt;
    public bool AdjustForWaterVapour;
}

public unsafe partial struct NativeFluidHandle
{
    SaltRecord Rec { get { fixed (NativeFluidHandle* p = &this) return PvtpFluids.Get<SaltRecord>(p); } }
    public void ClearResults() { SaltRecord r = Rec; r.Map.Results.Clear(); r.Sol.Results.Clear(); }
    public void DeleteResult(int i)
    {
        foreach (SaltRecord.Section s in new[] { Rec.Map, Rec.Sol })
            if (i >= 0 && i < s.Results.Count) s.Results.RemoveAt(i);
    }
    public void InsertCalculationStage(int i)
    {
        foreach (SaltRecord.Section s in new[] { Rec.Map, Rec.Sol })
            if (i >= 0 && i <= s.Results.Count) s.Results.Insert(i, null);
    }
}

internal unsafe partial class Module1
{
    public const double RUNDEFINED = -1.0e30;
    public static void* MemAllocate(ulong size) { return PvtpFluids.Alloc(size, null); }
    public static void MemFree(void* p, ulong size) { PvtpFluids.Free(p); }
    /// <summary>Phase envelope calculator: its record holds the ranges and curves.</summary>
    public static doi* ConstructPhaseEnvelopeCalculator(doi* block) { PvtpFluids.Set(block, new PvtpRecord()); return block; }
    public static FluidHandle* ConstructMixture(FluidHandle* block) { PvtpFluids.Set(block, null); return block; }
    public static void DestroyMixture(FluidHandle* f) { PvtpFluids.Set(f, null); }
    public static double DataPointMinimum(dmk* p) { PvtpRecord r = PvtpFluids.Get(p) as PvtpRecord; return r == null ? RUNDEFINED : r.Get("Min"); }
    public static double DataPointMaximum(dmk* p) { PvtpRecord r = PvtpFluids.Get(p) as PvtpRecord; return r == null ? RUNDEFINED : r.Get("Max"); }
    public static double InputRangeMinimum(dmj* p) { PvtpRecord r = PvtpFluids.Get(p) as PvtpRecord; return r == null ? RUNDEFINED : r.Get("Min"); }
    public static double InputRangeMaximum(dmj* p) { PvtpRecord r = PvtpFluids.Get(p) as PvtpRecord; return r == null ? RUNDEFINED : r.Get("Max"); }

    /// <summary>Salt dropout over the map tests: NaCl solubility at each (P,T) against the water's
    /// salinity (the water-vapour adjustment concentrates the brine by the vapour pressure share);
    /// non-zero on success.</summary>
    public static int CalculateSaltMap(NativeFluidHandle* calc, bool silent, FluidHandle* fluid)
    {
        SaltRecord r = PvtpFluids.Get<SaltRecord>(calc);
        SaltRecord.Section m = r.Map;
        m.Results.Clear();
        for (int i = 0; i < m.Pressures.Count; i++)
        {
            double p = m.Pressures[i], t = m.Temperatures[i];
            if (p == PvtpEngine.NA || t == PvtpEngine.NA || p <= 0) { m.Results.Add(null); continue; }
            double sol = PvtpEngine.SaltSolubilityMassPercent(p, t);
            double salinity = r.SalinityWt;
            if (r.AdjustForWaterVapour) salinity /= Math.Max(0.05, 1 - Math.Min(PvtpEngine.WaterVapourPressure(t) / p, 0.95));
            double drop = salinity > sol ? (salinity - sol) / salinity * 100 : 0;
            m.Results.Add(new[] { drop, 100 - drop });
        }
        return 1;
    }

    /// <summary>NaCl solubility at each (P,T) test: ppm, g/L, mass % and mol %; non-zero on success.</summary>
    public static int CalculateSaltSolubility(NativeFluidHandle* calc, bool silent, FluidHandle* fluid)
    {
        SaltRecord.Section m = PvtpFluids.Get<SaltRecord>(calc).Sol;
        m.Results.Clear();
        for (int i = 0; i < m.Pressures.Count; i++)
        {
            double p = m.Pressures[i], t = m.Temperatures[i];
            if (p == PvtpEngine.NA || t == PvtpEngine.NA || p <= 0) { m.Results.Add(null); continue; }
            double w = PvtpEngine.SaltSolubilityMassPercent(p, t);
            double brineDensity = 1000 * (1 + 0.0071 * w);       // kg/m3
            double molPct = (w / 58.44) / (w / 58.44 + (100 - w) / 18.015) * 100;
            m.Results.Add(new[] { w * 1e4, w / 100 * brineDensity, w, molPct });
        }
        return 1;
    }
}

internal unsafe partial class Module1
{
    /// <summary>Takes a surface results block into the path-to-surface calculation; non-zero on success.</summary>
    public static int Copy_SurfaceResults(PathToSurfaceCalcVars* vars, SurfaceResultsBlock* results)
    {
        object r = PvtpFluids.Get(results);
        if (r == null) return 0;
        PvtpFluids.Set(vars, r);
        return 1;
    }
}

/// <summary>The record behind a wax calculator: the amount tests it fills.</summary>
public sealed class WaxRecord
{
    public Beldevel.BRIDEVIK.ResolveObj.PVTP.WaxAmount Amount;
}

public unsafe partial struct NativeWaxCalculator
{
    /// <summary>Wax amount at each (P,T) test of the calculator's amount tests: solid mole and
    /// weight percent, and the flash split of the rest; non-zero on success.</summary>
    public int CalculateWaxAmounts(FluidHandle* fluidBlock, bool silent, long a, long b)
    {
        WaxRecord rec;
        fixed (NativeWaxCalculator* self = &this) rec = PvtpFluids.Get(self) as WaxRecord;
        PvtpFluid f = PvtpFluids.Get(fluidBlock) as PvtpFluid;
        if (rec == null || rec.Amount == null || f == null) return 0;
        var amount = rec.Amount;
        for (int i = 0; i < amount.TestsCount; i++)
        {
            double p = amount.get_Pressures(i), t = amount.get_Temperatures(i);
            var r = new Beldevel.BRIDEVIK.ResolveObj.PVTP.WaxAmountResult();
            if (p != PvtpEngine.NA && t != PvtpEngine.NA && p > 0)
            {
                double wat;
                double solid = PvtpEngine.WaxAmount(f, f.Z, p, t, out wat);
                PvtpFlash fl = PvtpEngine.Flash(f, f.Z, p, t);
                double heavyMw = 0, mw = 0;
                double[] z = f.Normalised(f.Z);
                for (int k = 0; k < f.Count; k++) { mw += z[k] * f.MW[k]; if (f.MW[k] > 275) heavyMw = Math.Max(heavyMw, f.MW[k]); }
                r.SolidsMolePercent = solid * 100;
                r.SolidsWeightPercent = mw > 0 ? solid * heavyMw / mw * 100 : 0;
                r.GasMolePercent = fl.VapourFraction * (1 - solid) * 100;
                r.LiquidMolePercent = (1 - fl.VapourFraction) * (1 - solid) * 100;
                r.NumberOfPhases = (fl.Vapour.Present ? 1 : 0) + (fl.Liquid.Present ? 1 : 0) + (solid > 0 ? 1 : 0);
            }
            amount.AddResult(r);
        }
        return 1;
    }
}

internal static unsafe partial class NativeMethods
{
    /// <summary>The fixed-point path-to-surface calculation: succeeds (non-zero) when the path has surface results.</summary>
    public static int CalculatePathToSurface(PathToSurfaceHandle* pts)
    {
        PvtpRecord r = PvtpFluids.Get(pts) as PvtpRecord;
        return r != null && r.Get("HasResults") == 1 ? 1 : 0;
    }
}
