/*
 * Finds the saturation pressure of the prepared fluid at InputTemperature and sets the output
 * phase to vapour when the engine reports a dew point, or to liquid otherwise. It then flashes
 * just above that pressure to get the saturated phase's density. The outputs start as LdNA and are
 * reset to LdNA when no saturation pressure is found.
 */
using System;
using PVTPPlantForms;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The calculating half of SaturationPressure.</summary>
    public partial class SaturationPressure
    {
        public SaturationPressure()
        {
            InputTemperature = RslvConstants.LdNA;
            OutputSaturationPressure = RslvConstants.LdNA;
            OutputDensity = RslvConstants.LdNA;
        }

        /// <summary>Saturation pressure at InputTemperature, its phase and the saturated phase density; 0 = success.</summary>
        protected int DoCalculate(PxFlashCom composition, bool silent)
        {
            m_silent = silent;
            PvtpFluid f = PrepareFluid(composition);
            if (f == null) return 1;
            // This check runs after PrepareFluid, so the fluid is prepared even when no
            // temperature is set.
            if (RslvConstants.IsNA(InputTemperature))
            {
                ErrorString = "Input Saturation Temperature is undefined";
                return 1;
            }
            bool dew;
            double psat = PvtpEngine.SaturationPressure(f, f.Z, InputTemperature, out dew);
            if (psat == PvtpEngine.NA)
            {
                ErrorString = "No saturation pressure at this temperature";
                OutputSaturationPressure = OutputDensity = RslvConstants.LdNA;
                return 1;
            }
            OutputSaturationPressure = psat;
            OutputPhase = dew ? PVTPhase.VAPOUR : PVTPhase.LIQUID;
            // The flash runs at 1.0001 × psat, so a psat of 200 gives 200.02.
            PvtpFlash r = PvtpEngine.Flash(f, f.Z, psat * 1.0001, InputTemperature);
            // Takes the density of the saturated phase (vapour for a dew point, liquid otherwise)
            // when that phase is present; if not, it uses the vapour when present and the liquid
            // otherwise.
            OutputDensity = (dew ? r.Vapour : r.Liquid).Present ? (dew ? r.Vapour : r.Liquid).Density : (r.Vapour.Present ? r.Vapour.Density : r.Liquid.Density);
            return 0;
        }

        private void cleanup()
        {
        }
    }
}
