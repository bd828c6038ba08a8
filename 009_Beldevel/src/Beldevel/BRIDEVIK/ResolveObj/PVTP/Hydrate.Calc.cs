using System;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The calculating half of Hydrate: formation pressures and appearance tests from the
    /// gas gravity of the fluid and the inhibitors and salts of the water.</summary>
    public unsafe partial class Hydrate
    {
        private double calcGasGravity, calcInhibitorWt, calcSalinityWt;

        public Hydrate()
        {
            _hydrateIn = new HydrateInput();
            _hydrateOut = new HydrateOutput();
        }

        /// <summary>Opens the hydrate editor.</summary>
        public override int Edit(IntPtr wnd, bool bEditable)
        {
            using (PVTPResolveObjects.HydrateForm form = new PVTPResolveObjects.HydrateForm(this, _editable && bEditable))
            {
                form.ShowDialog();
            }
            return 0;
        }

        /// <summary>Token of a hidden string of the hydrate table.</summary>
        protected static string hySTR(string id)
        {
            return id;
        }

        private void exitData()
        {
        }

        /// <summary>Loads the fluid and the water's inhibitors and salts; false (ErrorString set) when there is no fluid.</summary>
        protected bool InitialiseCalculator(PxFlashCom composition, WaterComposition waterComposition)
        {
            PvtpFluid f = PrepareFluid(composition);
            if (f == null) return false;
            calcGasGravity = PvtpEngine.GasGravity(f, f.Z);
            calcInhibitorWt = calcSalinityWt = 0;
            if (waterComposition != null && _hydrateIn.UseInhibitorsAndSalts != 0)
            {
                // Mole percent of a methanol-like inhibitor (MW 32) in water to weight percent.
                double x = waterComposition.Inhibitors.TotalInhibitorMolePercent / 100;
                calcInhibitorWt = x > 0 ? 100 * x * 32 / (x * 32 + (1 - x) * 18.015) : 0;
                calcSalinityWt = waterComposition.Salts.TotalSaltMassPercent;
            }
            return true;
        }

        /// <summary>Formation pressure at each formation temperature; 0 = success.</summary>
        protected int CalculateFormationTable()
        {
            _hydrateOut.ClearFormationResults();
            for (int i = 0; i < _hydrateIn.FormationTestsCount; i++)
            {
                double t = _hydrateIn.get_FormationTemperatures(i);
                var r = new HydrateResult();
                r.FormationPressure = RslvConstants.IsNA(t) ? RslvConstants.LdNA : PvtpEngine.HydratePressure(t, calcGasGravity, calcInhibitorWt, 32, calcSalinityWt);
                r.HydrateType = HydrateTypeOf(calcGasGravity);
                _hydrateOut.AddFormationResult(r);
            }
            _hydrateOut.HydrateTypeResult = HydrateTypeOf(calcGasGravity);
            return 0;
        }

        /// <summary>Structure I for lean gases (gravity below 0.6), structure II otherwise.</summary>
        static int HydrateTypeOf(double sg) { return sg < 0.6 ? 1 : 2; }

        /// <summary>Each (P,T) test against the hydrate curve: no risk above it by more than 5 degF,
        /// a risk within 5 degF, formed below it; 0 = success.</summary>
        protected int CalculateAppearanceTests()
        {
            _hydrateOut.ClearAppearanceResults();
            int worst = HydrateResult.HydrateNoRisk;
            for (int i = 0; i < _hydrateIn.AppearanceTestsCount; i++)
            {
                double t = _hydrateIn.get_AppearanceTemperatures(i), p = _hydrateIn[i];
                var r = new HydrateResult();
                if (RslvConstants.IsNA(t) || RslvConstants.IsNA(p)) { _hydrateOut.AddAppearanceResult(r); continue; }
                double th = PvtpEngine.HydrateTemperature(p, calcGasGravity, calcInhibitorWt, 32, calcSalinityWt);
                r.FormationPressure = PvtpEngine.HydratePressure(t, calcGasGravity, calcInhibitorWt, 32, calcSalinityWt);
                r.HydrateType = HydrateTypeOf(calcGasGravity);
                r.HydrateWarning = t <= th ? HydrateResult.HydrateFormed_NoRisk_HIGH
                                 : t <= th + 5 ? HydrateResult.HydrateRisk_RPHFormation_HIGH
                                 : t <= 32 ? HydrateResult.HydrateLimitBeforeZero : HydrateResult.HydrateNoRisk;
                if (r.HydrateWarning != HydrateResult.HydrateNoRisk && (worst == HydrateResult.HydrateNoRisk || r.HydrateWarning < worst)) worst = r.HydrateWarning;
                _hydrateOut.AddAppearanceResult(r);
            }
            if (_hydrateIn.AppearanceTestsCount > 0) _hydrateOut.HydrateTypeResult = worst;
            return 0;
        }

        /// <summary>Both the formation table and the appearance tests; 0 = success.</summary>
        protected int DoCalculate(PxFlashCom composition, WaterComposition waterComposition)
        {
            if (!InitialiseCalculator(composition, waterComposition)) return 1;
            if (CalculateFormationTable() != 0) { ErrorString = hySTR("RlsHydrateGetTableError"); return 1; }
            if (CalculateAppearanceTests() != 0) { ErrorString = hySTR("RlsHydrateCalcError"); return 1; }
            return 0;
        }
    }
}
