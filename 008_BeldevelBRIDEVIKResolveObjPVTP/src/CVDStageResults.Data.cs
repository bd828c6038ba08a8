// The data half of CVDStageResults: its values read from and written to the block its pointer names
// (filled by the PVT engine stand-in, stubs/PvtpEngine).
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public partial class CVDStageResults
    {
        /// <summary>
        /// R is resolved on each access from the pointer p, and the shared Empty record stands in
        /// when the lookup gives null. Every member below reads through R, and none of them writes.
        /// </summary>
        internal unsafe PvtpRecord R { get { return (PvtpRecord)PvtpFluids.Get(p) ?? Empty; } }
        private static readonly PvtpRecord Empty = new PvtpRecord();
        /// <summary>
        /// The scalar properties return the record entry keyed by the property's own name.
        /// </summary>
        public double StagePressure { get { return R.Get("StagePressure"); } }
        public double StageTemperature { get { return R.Get("StageTemperature"); } }
        public double VapourFraction { get { return R.Get("VapourFraction"); } }
        public double VolumeVapourFraction { get { return R.Get("VolumeVapourFraction"); } }
        public double LiquidDropout { get { return R.Get("LiquidDropout"); } }
        public double ReservoirCGR { get { return R.Get("ReservoirCGR"); } }
        public double ProducedMoles { get { return R.Get("ProducedMoles"); } }
        public double RecoveryOil { get { return R.Get("RecoveryOil"); } }
        public double RecoveryGas { get { return R.Get("RecoveryGas"); } }
        public double TwoPhaseZFactor { get { return R.Get("TwoPhaseZFactor"); } }
        public double PoverZ { get { return R.Get("PoverZ"); } }
        public double ReservoirC1 { get { return R.Get("ReservoirC1"); } }
        public double ProductionC1 { get { return R.Get("ProductionC1"); } }
        public double ProductionC2 { get { return R.Get("ProductionC2"); } }
        public double ProductionC3 { get { return R.Get("ProductionC3"); } }
        public double ProductionC4 { get { return R.Get("ProductionC4"); } }
        public double ProductionC5 { get { return R.Get("ProductionC5"); } }
        public double ProductionC7plus { get { return R.Get("ProductionC7plus"); } }
        public double StockTankOilC1 { get { return R.Get("StockTankOilC1"); } }
        public double SurfaceGasC1 { get { return R.Get("SurfaceGasC1"); } }
        public double GrossHV { get { return R.Get("GrossHV"); } }
        public double NetHV { get { return R.Get("NetHV"); } }
        public double InterFacialTension { get { return R.Get("InterFacialTension"); } }
        public double CostaldOilDensity { get { return R.Get("CostaldOilDensity"); } }
        public double StandingKatzOilDensity { get { return R.Get("StandingKatzOilDensity"); } }
        public double RealGasFVF { get { return R.Get("RealGasFVF"); } }
        public double TotalEnthalpy { get { return R.Get("TotalEnthalpy"); } }
        public double TotalCp { get { return R.Get("TotalCp"); } }
        /// <summary>
        /// Each access allocates a new three-element array and fills slots 0, 1 and 2 with
        /// Get("ZFactor", i), resolving R again for every slot. Changing the returned array does
        /// not affect the record, and a second read gives a separate array.
        /// </summary>
        public double[] ZFactor { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("ZFactor", i); return a; } }
        public double[] Density { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("Density", i); return a; } }
        public double[] FVF { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("FVF", i); return a; } }
        public double[] Viscosity { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("Viscosity", i); return a; } }
        public double[] EnthalpyPerMole { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("EnthalpyPerMole", i); return a; } }
        public double[] EntropyPerMole { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("EntropyPerMole", i); return a; } }
        /// <summary>
        /// Only three indices are ever read, whatever the record holds. Entries at index 3 and
        /// above cannot be reached through these properties.
        /// </summary>
        public double[] EnthalpyByMass { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("EnthalpyByMass", i); return a; } }
        public double[] EntropyByMass { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("EntropyByMass", i); return a; } }
        public double[] Cp { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("Cp", i); return a; } }
        public double[] Cv { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("Cv", i); return a; } }
        public double[] JTCoeff { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("JTCoeff", i); return a; } }
        public double[] SpeedOfSound { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("SpeedOfSound", i); return a; } }
        public double[] ThermalConductivity { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("ThermalConductivity", i); return a; } }
        public double[] MolecularWeight { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("MolecularWeight", i); return a; } }
        public double[] MolarVolume { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("MolarVolume", i); return a; } }
        public double[] GOR { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("GOR", i); return a; } }
        public double[] CGR { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("CGR", i); return a; } }
        public double[] OilAPI { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("OilAPI", i); return a; } }
        /// <summary>
        /// The keys match the property names exactly, for example "AveGasGravity" and
        /// "MoleFracSurOil". Renaming a property without changing its key string would silently
        /// read a different entry.
        /// </summary>
        public double[] AveGasGravity { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("AveGasGravity", i); return a; } }
        /// <summary>
        /// Like the other array properties, this one performs three lookups per read. Callers in a
        /// loop should read it once and keep the array.
        /// </summary>
        public double[] MoleFracSurOil { get { double[] a = new double[3]; for (int i = 0; i < a.Length; i++) a[i] = R.Get("MoleFracSurOil", i); return a; } }
    }
}
