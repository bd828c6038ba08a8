/*
 * Runs the separator-train calculation for PathToSurface and a plain P,T flash for
 * PVTFlashCalcObject. DoCalculate loads a composition or keeps the existing working fluid,
 * validates the process network, and collects paired separator pressures and temperatures. It then
 * passes the feed through FillSurfaceResults, which runs PvtpEngine.SeparatorTrain and writes
 * surface values and stage conditions into one native record; that record also goes into the
 * calculation-variables block. The gas and oil phase compositions go onto the network's export
 * block through CompositionOf, and DoSolve wraps DoCalculate for the solver delegate.
 * FlashCalcObjectResults.Fill turns a single flash into result records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PVTPPlantForms;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The calculating half of PathToSurface: the feed through the separator train to
    /// surface, the surface results and the outlet compositions.</summary>
    public unsafe partial class PathToSurface
    {
        public PathToSurface()
        {
            processNetwork = new Process();
            m_PTSUnits = new PathToSurfaceUnits();
            m_InputCompositions = new List<PxFlashCom>();
            m_ResultsWrapper = new SurfaceResultsWrapper();
            // The native variables block is allocated before the fixed-point object because that
            // object is built on this handle; DestroyGasOilPointers frees it.
            m_pCalcObjVars = (PathToSurfaceCalcVars*)PvtpFluids.Alloc(64UL, new PvtpRecord());
            m_FixedPointData = new PathToSurfaceFixedPointObj((PathToSurfaceHandle*)m_pCalcObjVars);
            // The solver delegate always runs non-silently, and the error delegate ignores its
            // code and returns the current ErrorString.
            m_SolveFunc = () => DoSolve(false);
            m_ErrorStringDelegte = code => ErrorString;
        }

        internal PathToSurfaceUnits agpe { get { return m_PTSUnits; } }
        internal PathToSurfaceUnits units { get { return m_PTSUnits; } }
        internal ResolveCB cb { get { return resolveCallback; } }
        internal IntPtr handle { get { return resolveCallbackHandle; } }

        /// <summary>Separator pressures and temperatures of the train, in order.</summary>
        internal void SeparatorConditions(out List<double> pressures, out List<double> temperatures)
        {
            pressures = new List<double>();
            temperatures = new List<double>();
            foreach (Equipment s in processNetwork.Separators)
            {
                // A separator with an NA pressure or temperature is dropped from both lists
                // together. The lists therefore stay the same length, paired by index, in
                // processNetwork.Separators order.
                if (RslvConstants.IsNA(s.Pressure) || RslvConstants.IsNA(s.Temperature)) continue;
                pressures.Add(s.Pressure);
                temperatures.Add(s.Temperature);
            }
        }

        private PxFlashCom CreateComposition()
        {
            return new PxFlashCom();
        }

        private static void CopyComposition(PxFlashCom from, PxFlashCom to)
        {
            byte[] bytes = new byte[0];
            string err = string.Empty;
            // The copy goes through the composition's state stream, so to receives whatever from's
            // GetFileStream writes.
            from.GetFileStream(ref bytes, ref err);
            to.SetFileStream(bytes, ref err);
        }

        /// <summary>The working fluid from input composition i; 0 = success.</summary>
        private int LoadInputComposition(int index)
        {
            // An index outside the list returns 1 and leaves the working fluid unchanged.
            if (index < 0 || index >= m_InputCompositions.Count) return 1;
            PvtpFluid f = PvtpFluids.FromComposition(m_InputCompositions[index]);
            if (f == null || f.Count == 0) return 1;
            WorkingFluid = f;
            ShowFluid(f);
            return 0;
        }

        /// <summary>Loads a calculation object's working fluid as the feed.</summary>
        public void LoadNativeComposition(void* fluidBlock)
        {
            PvtpFluid f = PvtpFluids.Get(fluidBlock) as PvtpFluid;
            // A block with no PvtpFluid leaves the working fluid unchanged; otherwise a clone of
            // its fluid becomes the working fluid.
            if (f != null) { WorkingFluid = f.Clone(); ShowFluid(f); }
        }

        /// <summary>0, or 1 with ErrorString set when the last step failed.</summary>
        private int CalculationError(bool loading)
        {
            // Any non-empty ErrorString gives 1.
            return string.IsNullOrEmpty(ErrorString) ? 0 : 1;
        }

        private int TransferToNative(Dictionary<string, int> oil, Dictionary<string, int> gas, Dictionary<string, int> lng, Dictionary<string, int> cond, Process process, PathToSurfaceCalcVars* vars)
        {
            return process.Validate(new List<string>()) == 0 ? 0 : 1;
        }

        private void DestroyGasOilPointers()
        {
            // The pointer is nulled after freeing, so a second call does nothing.
            if (m_pCalcObjVars != null) { PvtpFluids.Free(m_pCalcObjVars); m_pCalcObjVars = null; }
        }

        /// <summary>Solves with the loaded feed; 0 = success, -1 on failure.</summary>
        public int DoSolve(bool silent)
        {
            // DoCalculate's 1 becomes -1 here. Passing null means the fluid already loaded is
            // used.
            return DoCalculate(null, silent) == 0 ? 0 : -1;
        }

        /// <summary>
        /// Builds records for a phase composition x, which must have at least f.Count entries.
        /// Unlike ShowFluid, x is not normalised and no average molecular weight is set.
        /// </summary>
        static FlashComposition CompositionOf(PvtpFluid f, double[] x, out FlashComponentProperties props)
        {
            PvtpRecord c, p;
            IntPtr cb = PvtpRecord.NewBlock(out c), pb = PvtpRecord.NewBlock(out p);
            for (int i = 0; i < f.Count; i++)
            {
                c.Set("MoleFraction", i, x[i]);
                p.Set("TCrit", i, f.Tc[i] - 459.67); p.Set("PCrit", i, f.Pc[i]); p.Set("VCrit", i, f.Vc[i]);
                p.Set("Acentric", i, f.Omega[i]); p.Set("MW", i, f.MW[i]); p.Set("SpGrav", i, f.SG[i]);
                p.Set("Vs", i, f.VolShift[i]); p.Set("TBoil", i, f.Tb[i]); p.Set("Parachor", i, f.Parachor[i]);
                p.Set("OmegaA", i, f.OmegaA[i]); p.Set("OmegaB", i, f.OmegaB[i]);
            }
            props = new FlashComponentProperties(pb);
            return new FlashComposition(cb);
        }

        /// <summary>The feed through the separators (P,T) to surface, into record r: the surface
        /// values, each separator stage and HasResults.</summary>
        internal static PvtpSurface FillSurfaceResults(PvtpFluid f, double[] feed, List<double> sp, List<double> st, PvtpRecord r)
        {
            // sp and st must be paired by index, as SeparatorConditions builds them.
            PvtpSurface s = PvtpEngine.SeparatorTrain(f, feed, sp, st);
            double gasMw = 0, oilMw = 0;
            // Each phase's molecular weight is its fraction-weighted sum. For example, GasY =
            // {0.9, 0.1} with MW = {16, 44} gives gasMw = 14.4 + 4.4 = 18.8.
            for (int i = 0; i < f.Count; i++) { gasMw += s.GasY[i] * f.MW[i]; oilMw += s.OilX[i] * f.MW[i]; }
            r.Set("GasToOilRatio", s.GOR);
            r.Set("CondensateToGasRatio", s.CGR);
            r.Set("SurfaceGasGravity", s.GasGravity);
            // Oil gravity is oil density divided by PvtpEngine.WaterDensity.
            r.Set("SurfaceOilGravity", s.OilDensity / PvtpEngine.WaterDensity);
            r.Set("SurfaceAPI", s.OilAPI);
            r.Set("SurfaceGasDensity", s.GasDensity);
            r.Set("SurfaceIdealGasDensity", gasMw / PvtpEngine.ScfPerLbmol);
            r.Set("SurfaceOilDensity", s.OilDensity);
            // With no surface oil (OilMoles of 0), the oil molar volume, viscosity and Z factor
            // are stored as NA instead of dividing by zero.
            r.Set("OilMolarVolume", s.OilMoles > 0 ? s.OilBbl * PvtpEngine.FtPerBbl / s.OilMoles : RslvConstants.LdNA);
            r.Set("GasMolarVolume", PvtpEngine.ScfPerLbmol);
            r.Set("SurfaceOilVolume", s.OilBbl);
            r.Set("SurfaceGasVolume", s.GasScf);
            r.Set("SurfaceOilWeight", s.OilMoles * oilMw);
            r.Set("SurfaceGasWeight", s.GasMoles * gasMw);
            r.Set("MoleFractionInSurfaceOil", s.OilMoles);
            r.Set("MoleFractionInSurfaceGas", s.GasMoles);
            double hv = 0;
            // Components with MW at most 16.1 count 1010, and heavier ones add 50 per unit of MW
            // above 16. With the split above, hv = 0.9·1010 + 0.1·(1010 + 50·28) = 909 + 241 =
            // 1150.
            for (int i = 0; i < f.Count; i++) hv += s.GasY[i] * (f.MW[i] <= 16.1 ? 1010 : 1010 + 50 * (f.MW[i] - 16));
            r.Set("SurfaceGrossHV", hv);
            // The net value is gross times 0.905, so 1150 becomes 1040.75.
            r.Set("SurfaceNetHV", hv * 0.905);
            r.Set("SurfaceGasViscosity", PvtpEngine.GasViscosity(s.GasDensity, gasMw, PvtpEngine.TStd));
            r.Set("SurfaceOilViscosity", s.OilMoles > 0 ? PvtpEngine.OilViscosity(s.OilDensity, PvtpEngine.TStd) : RslvConstants.LdNA);
            r.Set("SurfaceGasZFactor", 1.0);
            r.Set("SurfaceOilZFactor", s.OilMoles > 0 ? PvtpEngine.PStd * (s.OilBbl * PvtpEngine.FtPerBbl / s.OilMoles) / (PvtpEngine.R * (PvtpEngine.TStd + 459.67)) : RslvConstants.LdNA);
            r.Set("SurfaceOilMoleWt", oilMw);
            r.Set("SurfaceGasMoleWt", gasMw);
            // A child record named Separator is written for every stage except the last, indexed
            // from 0.
            for (int k = 0; k < s.StageP.Count - 1; k++)
            {
                PvtpRecord sep = r.ChildRecord("Separator", k);
                sep.Set("UnitPressure", s.StageP[k]);
                sep.Set("UnitTemperature", s.StageT[k]);
            }
            // HasResults is set only after every value has been written.
            r.Set("HasResults", 1);
            return s;
        }

        /// <summary>The feed through the separators to surface; 0 = success.</summary>
        protected int DoCalculate(PxFlashCom composition, bool silent)
        {
            m_silent = silent;
            ErrorString = string.Empty;
            // A composition that fails to load stops the calculation only when no working fluid
            // exists yet; otherwise the earlier fluid is used.
            if (composition != null && LoadComposition(composition) != 0 && WorkingFluid == null)
            {
                ErrorString = "The composition could not be loaded";
                return 1;
            }
            PvtpFluid f = WorkingFluid;
            if (f == null) { ErrorString = PVTPCalcObj.NoCompositionMessage; return 1; }
            List<string> errors = new List<string>();
            // Every validation message is joined with "; " into ErrorString.
            if (processNetwork.Validate(errors) != 0) { ErrorString = string.Join("; ", errors); return 1; }
            List<double> sp, st;
            SeparatorConditions(out sp, out st);
            PvtpRecord r;
            IntPtr block = PvtpRecord.NewBlock(out r);
            PvtpSurface s = FillSurfaceResults(f, f.Z, sp, st, r);
            // The results wrapper wraps the same block that FillSurfaceResults filled.
            m_ResultsWrapper.OilGasResults = new PathToSurfaceResults(block);
            // The calculation's results (its separator stages) are the same record.
            PvtpFluids.Set(m_pCalcObjVars, r);

            // The outlet compositions.
            FlashComponentProperties props;
            // props is assigned again by each CompositionOf call before it is stored, so the gas
            // and oil sides each get their own property object.
            processNetwork.ExportBlock.GasComposition = CompositionOf(f, s.GasY, out props);
            processNetwork.ExportBlock.GasEOSProperties = props;
            processNetwork.ExportBlock.OilComposition = CompositionOf(f, s.OilX, out props);
            processNetwork.ExportBlock.OilEOSProperties = props;
            return 0;
        }

        /// <summary>Writes a LedaFlow-style table of the surface split of the composition over a
        /// pressure range at separator temperature; 0 = success.</summary>
        public static int ExportToLedaFlow(PathToSurface pts, PxFlashCom composition, LEDAExportMode mode, double pctWaterCut, string file)
        {
            // The table uses the given composition, not pts's working fluid. pts only supplies
            // separator conditions and may be null.
            PvtpFluid f = PvtpFluids.FromComposition(composition);
            if (f == null || string.IsNullOrEmpty(file)) return 1;
            List<double> sp = new List<double>(), st = new List<double>();
            if (pts != null) pts.SeparatorConditions(out sp, out st);
            using (StreamWriter w = new StreamWriter(file))
            {
                w.WriteLine("! PVT table, " + (mode == LEDAExportMode.Oil ? "oil" : "gas") + " mode, water cut " + pctWaterCut + " %");
                w.WriteLine("PRESSURE(psia) TEMPERATURE(F) VAPOURFRACTION GASDENSITY OILDENSITY");
                // The temperature is the first separator's, or PvtpEngine.TStd when there is no
                // separator or no pts.
                double t = st.Count > 0 ? st[0] : PvtpEngine.TStd;
                // Pressures run from 100 to 5000 in steps of 100, giving 50 rows.
                for (double p = 100; p <= 5000; p += 100)
                {
                    PvtpFlash r = PvtpEngine.Flash(f, f.Z, p, t);
                    // The density of an absent phase is written as 0.
                    w.WriteLine("{0} {1} {2:G6} {3:G6} {4:G6}", p, t, r.VapourFraction, r.Vapour.Present ? r.Vapour.Density : 0, r.Liquid.Present ? r.Liquid.Density : 0);
                }
            }
            return 0;
        }
    }

    /// <summary>The calculating half of PathToSurfaceFixedPointObj.</summary>
    public unsafe partial class PathToSurfaceFixedPointObj
    {
    }

    /// <summary>The calculating half of PVTFlashCalcObject: a plain P,T flash.</summary>
    public unsafe partial class PVTFlashCalcObject
    {
        public PVTFlashCalcObject()
        {
            // The feed block is freed by ReleaseNativeMemory.
            m_pFeedFluid = (FluidHandle*)PvtpFluids.Alloc(56UL, null);
            m_results = new FlashCalcObjectResults();
            // Pressure and temperature start as NA until they are set.
            m_pressure = RslvConstants.LdNA;
            m_temperature = RslvConstants.LdNA;
        }

        private void ReleaseNativeMemory()
        {
            if (m_pFeedFluid != null) { PvtpFluids.Free(m_pFeedFluid); m_pFeedFluid = null; }
        }

        /// <summary>Flashes the loaded feed at Pressure and Temperature into Results; 0 = success.</summary>
        public virtual int Calculate()
        {
            PvtpFluid f = PvtpFluids.Get(m_pFeedFluid) as PvtpFluid;
            // With no loaded feed or invalid inputs, the method returns 1 and leaves Results
            // unchanged.
            if (f == null || !ValidateInputs()) return 1;
            PvtpFlash r = PvtpEngine.Flash(f, f.Z, Pressure, Temperature);
            m_results.Fill(f, r);
            return 0;
        }
    }

    public partial class FlashCalcObjectResults
    {
        /// <summary>Phase properties of the flash (FlashCalcResults) and the phase compositions.</summary>
        public FlashCalcResults Flash { get; private set; }
        public ResultsComposition VapourComposition { get; private set; }
        public ResultsComposition LiquidComposition { get; private set; }

        internal void Fill(PvtpFluid f, PvtpFlash r)
        {
            PvtpRecord rec, v, l;
            IntPtr b = PvtpRecord.NewBlock(out rec), vb = PvtpRecord.NewBlock(out v), lb = PvtpRecord.NewBlock(out l);
            rec.Set("VapourFraction", r.VapourFraction);
            // Each phase's volume per mole of feed is its fraction times its molar volume. For
            // example, 0.25·400 = 100 and 0.75·2 = 1.5 give a vapour volume fraction of 100/101.5
            // ≈ 0.985 and a dropout of about 1.48 %.
            double vV = r.Vapour.Fraction * r.Vapour.MolarVolume, vL = r.Liquid.Fraction * r.Liquid.MolarVolume;
            rec.Set("VolumeVapourFraction", vV / (vV + vL));
            rec.Set("LiquidDropout", vL / (vV + vL) * 100);
            rec.Set("IFT", r.IFT);
            rec.Set("TotalEnthalpy", r.TotalEnthalpy);
            rec.Set("TotalCp", r.TotalCp);
            for (int ph = 0; ph < 2; ph++)
            {
                PvtpPhase x = r[ph];
                // An absent phase gets no property entries at its index.
                if (!x.Present) continue;
                rec.Set("ZFactor", ph, x.Z); rec.Set("Density", ph, x.Density); rec.Set("Viscosity", ph, x.Viscosity);
                rec.Set("EnthalpyPerMole", ph, x.Enthalpy); rec.Set("EntropyPerMole", ph, x.Entropy);
                // The per-mass values are the per-mole values divided by the phase molecular
                // weight.
                rec.Set("Enthalpy", ph, x.Enthalpy / x.MW); rec.Set("Entropy", ph, x.Entropy / x.MW);
                rec.Set("Cp", ph, x.Cp); rec.Set("Cv", ph, x.Cv); rec.Set("JTCoeff", ph, x.JT);
                rec.Set("SpeedOfSound", ph, x.SpeedOfSound); rec.Set("MolecularWeight", ph, x.MW); rec.Set("MolarVolume", ph, x.MolarVolume);
            }
            // Mole fractions are written for both phases whether or not each phase is present.
            for (int i = 0; i < f.Count; i++) { v.Set("MoleFraction", i, r.Vapour.X[i]); l.Set("MoleFraction", i, r.Liquid.X[i]); }
            v.Set("AverageMolecularWeight", r.Vapour.MW); l.Set("AverageMolecularWeight", r.Liquid.MW);
            Flash = new FlashCalcResults(b);
            VapourComposition = new ResultsComposition(vb);
            LiquidComposition = new ResultsComposition(lb);
        }
    }
}
