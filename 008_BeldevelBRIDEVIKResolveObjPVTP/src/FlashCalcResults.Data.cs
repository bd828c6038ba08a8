// The data half of FlashCalcResults: its values read from and written to the block its pointer names
// (filled by the PVT engine stand-in, stubs/PvtpEngine).
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public partial class FlashCalcResults
    {
        /// <summary>
        /// R resolves gmf on every access and falls back to the shared Empty record when nothing is
        /// found. A set_ call therefore writes into whichever record the lookup returns at that
        /// moment.
        /// </summary>
        internal unsafe PvtpRecord R { get { return (PvtpRecord)PvtpFluids.Get(gmf) ?? Empty; } }
        private static readonly PvtpRecord Empty = new PvtpRecord();
        /// <summary>
        /// The scalar values are read-only and keyed by the property's own name.
        /// </summary>
        public double VapourFraction { get { return R.Get("VapourFraction"); } }
        public double VolumeVapourFraction { get { return R.Get("VolumeVapourFraction"); } }
        public double LiquidDropout { get { return R.Get("LiquidDropout"); } }
        public double IFT { get { return R.Get("IFT"); } }
        public double CostaldOilDensity { get { return R.Get("CostaldOilDensity"); } }
        public double StandingKatzOilDensity { get { return R.Get("StandingKatzOilDensity"); } }
        public double VapourToLiquidFraction { get { return R.Get("VapourToLiquidFraction"); } }
        public double VolumeVapourToLiquidFraction { get { return R.Get("VolumeVapourToLiquidFraction"); } }
        public double WaterInGasFraction { get { return R.Get("WaterInGasFraction"); } }
        public double WaterInOilFraction { get { return R.Get("WaterInOilFraction"); } }
        public double HCInWaterFraction { get { return R.Get("HCInWaterFraction"); } }
        public double TotalEnthalpy { get { return R.Get("TotalEnthalpy"); } }
        public double TotalCp { get { return R.Get("TotalCp"); } }
        /// <summary>
        /// Each indexed value has a get_/set_ pair working on element i of the same named entry. A
        /// value written through set_ZFactor(i, v) is what get_ZFactor(i) returns next, as long as
        /// the same record is found.
        /// </summary>
        public double get_ZFactor(int i) { return R.Get("ZFactor", i); }
        public void set_ZFactor(int i, double v) { R.Set("ZFactor", i, v); }
        public double get_Density(int i) { return R.Get("Density", i); }
        public void set_Density(int i, double v) { R.Set("Density", i, v); }
        public double get_Viscosity(int i) { return R.Get("Viscosity", i); }
        public void set_Viscosity(int i, double v) { R.Set("Viscosity", i, v); }
        public double get_EnthalpyPerMole(int i) { return R.Get("EnthalpyPerMole", i); }
        public void set_EnthalpyPerMole(int i, double v) { R.Set("EnthalpyPerMole", i, v); }
        public double get_EntropyPerMole(int i) { return R.Get("EntropyPerMole", i); }
        public void set_EntropyPerMole(int i, double v) { R.Set("EntropyPerMole", i, v); }
        public double get_Enthalpy(int i) { return R.Get("Enthalpy", i); }
        public void set_Enthalpy(int i, double v) { R.Set("Enthalpy", i, v); }
        public double get_Entropy(int i) { return R.Get("Entropy", i); }
        public void set_Entropy(int i, double v) { R.Set("Entropy", i, v); }
        public double get_Cp(int i) { return R.Get("Cp", i); }
        public void set_Cp(int i, double v) { R.Set("Cp", i, v); }
        public double get_Cv(int i) { return R.Get("Cv", i); }
        public void set_Cv(int i, double v) { R.Set("Cv", i, v); }
        public double get_JTCoeff(int i) { return R.Get("JTCoeff", i); }
        public void set_JTCoeff(int i, double v) { R.Set("JTCoeff", i, v); }
        public double get_SpeedOfSound(int i) { return R.Get("SpeedOfSound", i); }
        public void set_SpeedOfSound(int i, double v) { R.Set("SpeedOfSound", i, v); }
        public double get_MolecularWeight(int i) { return R.Get("MolecularWeight", i); }
        public void set_MolecularWeight(int i, double v) { R.Set("MolecularWeight", i, v); }
        /// <summary>
        /// The indexer reads and writes the "MolarVolume" entry, which has no named get_/set_ pair
        /// of its own.
        /// </summary>
        public double this[int i] { get { return R.Get("MolarVolume", i); } set { R.Set("MolarVolume", i, value); } }
    }
}
