/*
 * Computes phase envelope curves, one for each entry of vapourMoleFractions, over a temperature
 * range built from the inputs. Each curve's points and special points go into a native record
 * block, which a PhaseEnvelopeResults wraps, and the curve's error text is appended to curveErrors
 * alongside it. DoCalculate resets the results, builds the range, asks PvtpEngine for each curve
 * and then reports the last non-empty error. InterpolatePSAT reads the stored points back by
 * finding a vapour fraction's position in vapourMoleFractions, so results must follow that list's
 * order. PhaseEnvelopeInputs holds the scan settings and their defaults, and PhaseEnvelopeResults
 * reads each value by name from the record behind its pointer.
 */
using System;
using System.Collections.Generic;
using PVTPPlantForms;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The calculating half of PhaseEnvelope: one curve per vapour fraction.</summary>
    public unsafe partial class PhaseEnvelope
    {
        /// <summary>
        /// Each curve's error text, appended in step with results, where an empty string means that
        /// curve succeeded; InitializeCalculator and ClearCurves empty it.
        /// </summary>
        private readonly List<string> curveErrors = new List<string>();

        internal bool isEditable { get { return _editable; } }

        /// <summary>Sets up the calculator.</summary>
        private void InitializeCalculator()
        {
            curveErrors.Clear();
        }

        /// <summary>Frees the curves and the calculator.</summary>
        private void ReleaseCalculator()
        {
            ClearCurves();
            if (inputs != null) inputs.Dispose();
            // Setting calculator to null after the free makes a repeated call skip the free.
            if (calculator != null) { Module1.MemFree(calculator, 12296uL); calculator = null; }
        }

        /// <summary>Clears the curves.</summary>
        private void ClearCurves()
        {
            // Each wrapper is disposed but not removed from results, and the error texts are
            // emptied at the same time.
            if (results != null) foreach (PhaseEnvelopeResults r in results) r.Dispose();
            curveErrors.Clear();
        }

        public string get_ErrorString(int i)
        {
            // An index out of range gives an empty string instead of throwing, the same value as a
            // curve with no error.
            return i >= 0 && i < curveErrors.Count ? curveErrors[i] : string.Empty;
        }

        internal override PvtpFluid WorkingFluid
        {
            // The fluid is stored and looked up under the inputs' calculation-fluid handle; the
            // as-cast makes the getter return null when nothing of type PvtpFluid is stored there.
            get { return PvtpFluids.Get(inputs.CalcFluid()) as PvtpFluid; }
            set { PvtpFluids.Set(inputs.CalcFluid(), value); }
        }

        /// <summary>The curve of each vapour fraction over the temperature range; 0 = success.</summary>
        public int DoCalculate(PxFlashCom composition)
        {
            ErrorString = string.Empty;
            // A null composition skips loading, and the calculation then uses whatever fluid
            // WorkingFluid already holds.
            if (composition != null && LoadComposition(composition) != 0) { ErrorString = "The composition could not be loaded"; return 1; }
            PvtpFluid f = WorkingFluid;
            if (f == null) { ErrorString = PVTPCalcObj.NoCompositionMessage; return 1; }
            ShowFluid(f);
            ClearResults();
            // Worked example with the defaults tMin = -150, step = 25 and reservoir 200: tMax =
            // max(200, -125) + 400 = 600, and points = min(200, 750 / 25 + 1) = 31. An NA
            // reservoir temperature gives tMax = 800 and 39 points. A step that is not positive or
            // is NA falls back to 25, and max(…, tMin + step) keeps tMax above tMin even when the
            // reservoir temperature is below the minimum.
            double tMin = RslvConstants.IsNA(inputs.MinimumTemperature) ? -150 : inputs.MinimumTemperature;
            double step = inputs.IntegrationStep > 0 && RslvConstants.IsNotNA(inputs.IntegrationStep) ? inputs.IntegrationStep : 25;
            double tMax = RslvConstants.IsNA(inputs.ReservoirTemperature) ? 800 : Math.Max(inputs.ReservoirTemperature, tMin + step) + 400;
            // The count is capped at 200, so a small step over a wide range does not give one
            // point per step; for example, step 1 over 750 degrees would give 751 points, which
            // the cap cuts to 200.
            int points = Math.Min(200, (int)((tMax - tMin) / step) + 1);
            foreach (double beta in vapourMoleFractions)
            {
                // Each curve uses the fluid's overall composition f.Z at a fixed vapour fraction
                // beta. A block and an error entry are added even when env.Error is set, so a
                // failed curve still takes its slot.
                PvtpEngine.Envelope env = PvtpEngine.PhaseEnvelope(f, f.Z, beta, tMin, tMax, points);
                PvtpRecord rec;
                IntPtr block = PvtpRecord.NewBlock(out rec);
                rec.SetArray("Pressures", env.Pressures);
                rec.SetArray("Temperatures", env.Temperatures);
                rec.Set("CriticalTemperature", env.CritT); rec.Set("CriticalPressure", env.CritP);
                rec.Set("CricondenbarTemperature", env.CricondenbarT); rec.Set("CricondenbarPressure", env.CricondenbarP);
                rec.Set("CricondenthermTemperature", env.CricondenthermT); rec.Set("CricondenthermPressure", env.CricondenthermP);
                results.Add(new PhaseEnvelopeResults(block));
                curveErrors.Add(env.Error);
            }
            // hasResults is true when any curve was stored. The method returns 1 when no curve was
            // stored or any curve reported an error, and in that case ErrorString holds the last
            // non-empty error.
            hasResults = results.Count > 0;
            foreach (string e in curveErrors) if (e.Length > 0) ErrorString = e;
            return hasResults && ErrorString.Length == 0 ? 0 : 1;
        }

        /// <summary>Saturation pressure at temperature on the curve of the vapour fraction, by linear
        /// interpolation between the stored points; 3.4e38 where the curve does not reach it.</summary>
        protected double InterpolatePSAT(double temperature, double vapourFraction, bool returnLower)
        {
            // Fractions are matched within 1e-9, and the matching index is used directly on
            // results, which relies on DoCalculate adding the curves in the order of
            // vapourMoleFractions.
            int c = vapourMoleFractions.FindIndex(v => Math.Abs(v - vapourFraction) < 1e-9);
            if (c < 0 || c >= results.Count) return 3.4e38;
            double[] t = results[c].TemperaturesArray, p = results[c].PressuresArray;
            var found = new List<double>();
            for (int i = 0; i + 1 < t.Length; i++)
            {
                // A segment is used only when the temperature lies between its two ends (the
                // product of the offsets is not positive) and the ends differ. A curve that bends
                // back can therefore cross the temperature more than once. For example, points t =
                // 100 and 120 with p = 50 and 70 give p = 60 at t = 110.
                if ((t[i] - temperature) * (t[i + 1] - temperature) > 0 || t[i + 1] == t[i]) continue;
                found.Add(p[i] + (p[i + 1] - p[i]) * (temperature - t[i]) / (t[i + 1] - t[i]));
            }
            if (found.Count == 0) return 3.4e38;
            // After sorting, returnLower picks the lowest crossing pressure and false picks the
            // highest.
            found.Sort();
            return returnLower ? found[0] : found[found.Count - 1];
        }

    }

    /// <summary>The data half of PhaseEnvelopeInputs: the scan settings and its own fluid block.</summary>
    public partial class PhaseEnvelopeInputs
    {
        /// <summary>
        /// Allocates the object's own fluid block and sets default scan settings; the minimum
        /// temperature and step match the fallbacks DoCalculate uses when those values are NA.
        /// </summary>
        public unsafe PhaseEnvelopeInputs(doi* calculator)
        {
            setPxObject(calculator);
            hPxCalcObj = (FluidHandle*)PvtpFluids.Alloc(56UL, null);
            ReservoirTemperature = 200;
            MinimumTemperature = -150;
            MaximumPressure = 10000;
            PressureStep = 50;
            IntegrationStep = 25;
            IntegrationStepMax = 50;
        }

        [System.ComponentModel.Category("Phase Envelope Calculation Inputs")] public double ReservoirTemperature { get; set; }
        [System.ComponentModel.Category("Phase Envelope Calculation Inputs")] public double MinimumTemperature { get; set; }
        [System.ComponentModel.Category("Phase Envelope Calculation Inputs")] public double MaximumPressure { get; set; }
        [System.ComponentModel.Category("Phase Envelope Calculation Inputs")] public double PressureStep { get; set; }
        [System.ComponentModel.Category("Phase Envelope Calculation Inputs")] public double IntegrationStep { get; set; }
        [System.ComponentModel.Category("Phase Envelope Calculation Inputs")] public double IntegrationStepMax { get; set; }
    }

    /// <summary>The data half of PhaseEnvelopeResults: one curve's points and its special points.</summary>
    public unsafe partial class PhaseEnvelopeResults
    {
        /// <summary>
        /// When no PvtpRecord is stored behind the pointer, a new empty record is used, so the
        /// getters below never dereference null.
        /// </summary>
        PvtpRecord R { get { return PvtpFluids.Get(calculator) as PvtpRecord ?? new PvtpRecord(); } }
        public PhaseEnvelopeResults(IntPtr block) : this((doi*)block.ToPointer()) { }
        /// <summary>
        /// The point count is taken from the Pressures array, and get_Temperatures and the indexer
        /// use the same index.
        /// </summary>
        public int PointsCount { get { return R.Count("Pressures"); } }
        public double get_Temperatures(int i) { return R.Get("Temperatures", i); }
        public double this[int i] { get { return R.Get("Pressures", i); } }
        public double CriticalTemperature { get { return R.Get("CriticalTemperature"); } }
        public double CriticalPressure { get { return R.Get("CriticalPressure"); } }
        public double CricondenbarTemperature { get { return R.Get("CricondenbarTemperature"); } }
        public double CricondenbarPressure { get { return R.Get("CricondenbarPressure"); } }
        public double CricondenthermTemperature { get { return R.Get("CricondenthermTemperature"); } }
        public double CricondenthermPressure { get { return R.Get("CricondenthermPressure"); } }
    }
}
