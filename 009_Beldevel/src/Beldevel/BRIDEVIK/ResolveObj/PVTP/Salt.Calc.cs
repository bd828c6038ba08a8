using System;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The calculating half of Salt: the salt map and solubility runs.</summary>
    public partial class Salt
    {
        public unsafe Salt()
        {
            nativeFluid = (NativeFluidHandle*)PvtpFluids.Alloc(64UL, new SaltRecord());
            saltMap = new SaltMap(nativeFluid);
            saltSolubility = new SaltSolubility(nativeFluid);
        }

        /// <summary>Concentrate the brine by the water that evaporates into the gas (1) or not (0).</summary>
        [System.ComponentModel.Category("Calculation Settings")]
        public int AdjustValuesForWaterVapour
        {
            get { unsafe { return PvtpFluids.Get<SaltRecord>(nativeFluid).AdjustForWaterVapour ? 1 : 0; } }
            set { unsafe { PvtpFluids.Get<SaltRecord>(nativeFluid).AdjustForWaterVapour = value != 0; } }
        }

        private unsafe void ReleaseNative()
        {
            if (nativeFluid != null) { PvtpFluids.Free(nativeFluid); nativeFluid = null; }
        }

        /// <summary>The salt map and/or solubility tests with the composition and the water's salinity; 0 = success.</summary>
        internal unsafe int RunCalculations(PxFlashCom composition, WaterComposition waterComposition, bool doMap, bool doSolubility)
        {
            if (PrepareFluid(composition) == null) return 1;
            this.composition = composition;
            hasComposition = composition != null;
            this.waterComposition = waterComposition;
            hasWaterComposition = waterComposition != null;
            PvtpFluids.Get<SaltRecord>(nativeFluid).SalinityWt = waterComposition == null ? 0 : waterComposition.Salts.TotalSaltMassPercent;
            if (!SetupCalculationStages(true)) { ErrorString = "A salt test lacks its pressure or temperature"; return 1; }
            if (doMap && SolveSaltMap() != 0) { ErrorString = "The salt map calculation failed"; return 1; }
            if (doSolubility && SolveSaltSolubility() != 0) { ErrorString = "The salt solubility calculation failed"; return 1; }
            calculated = true;
            return 0;
        }
    }
}
