// The data half of CCECalcResults: its values read from and written to the block its pointer names
// (filled by the PVT engine stand-in, stubs/PvtpEngine).
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    unsafe public partial class CCECalcResults
    {
        /// <summary>
        /// R looks the record up again on every access, so each getter reads whatever record is
        /// currently registered under gmk. If the lookup yields null, the shared Empty record is
        /// used instead.
        /// </summary>
        internal unsafe PvtpRecord R { get { return (PvtpRecord)PvtpFluids.Get(gmk) ?? Empty; } }
        /// <summary>
        /// A single fallback instance shared by every CCECalcResults.
        /// </summary>
        private static readonly PvtpRecord Empty = new PvtpRecord();
        /// <summary>
        /// Each scalar property reads the record entry whose key is the property's own name.
        /// </summary>
        public double StagePressure { get { return R.Get("StagePressure"); } }
        /// <summary>
        /// Child slot 0 of "PathResults" backs the oil results, 1 backs gas and 2 backs total. Each
        /// access wraps the child in a new PathToSurfaceCalcResults.
        /// </summary>
        public PathToSurfaceCalcResults OilPathToSurfaceResults { get { return new PathToSurfaceCalcResults(R.Child("PathResults", 0)); } }
        public PathToSurfaceCalcResults GasPathToSurfaceResults { get { return new PathToSurfaceCalcResults(R.Child("PathResults", 1)); } }
        public PathToSurfaceCalcResults TotalPathToSurfaceResults { get { return new PathToSurfaceCalcResults(R.Child("PathResults", 2)); } }
        public double SaturationPressure { get { return R.Get("SaturationPressure"); } }
        public double StageTemperature { get { return R.Get("StageTemperature"); } }
        public double PSATdensity { get { return R.Get("PSATdensity"); } }
        public double VapourFraction { get { return R.Get("VapourFraction"); } }
        public double VolumeVapourFraction { get { return R.Get("VolumeVapourFraction"); } }
        public double LiquidDropout { get { return R.Get("LiquidDropout"); } }
        public double LiquidDropoutPercentPSAT { get { return R.Get("LiquidDropoutPercentPSAT"); } }
        public double ReservoirCGR { get { return R.Get("ReservoirCGR"); } }
        public double IFT { get { return R.Get("IFT"); } }
        public double CostaldOilDensity { get { return R.Get("CostaldOilDensity"); } }
        public double StandingKatzOilDensity { get { return R.Get("StandingKatzOilDensity"); } }
        public double VapourToLiquidFraction { get { return R.Get("VapourToLiquidFraction"); } }
        public double VolumeVapourToLiquidFraction { get { return R.Get("VolumeVapourToLiquidFraction"); } }
        public double WaterInGasFraction { get { return R.Get("WaterInGasFraction"); } }
        public double WaterInOilFraction { get { return R.Get("WaterInOilFraction"); } }
        public double HCInWaterFraction { get { return R.Get("HCInWaterFraction"); } }
        public double WetGasDensity { get { return R.Get("WetGasDensity"); } }
        public double WetGasEnthalpyPerPound { get { return R.Get("WetGasEnthalpyPerPound"); } }
        public double WetGasEnthalpyPerMole { get { return R.Get("WetGasEnthalpyPerMole"); } }
        public double WetGasCp { get { return R.Get("WetGasCp"); } }
        public double TotalEnthalpy { get { return R.Get("TotalEnthalpy"); } }
        public double TotalCp { get { return R.Get("TotalCp"); } }
        /// <summary>
        /// The get_ methods read element i of the entry named after them. There are no matching
        /// setters, so these values are read-only here.
        /// </summary>
        public double get_ZFactor(int i) { return R.Get("ZFactor", i); }
        public double get_Density(int i) { return R.Get("Density", i); }
        public double get_FVF(int i) { return R.Get("FVF", i); }
        public double get_Viscosity(int i) { return R.Get("Viscosity", i); }
        public double get_EnthalpyPerMole(int i) { return R.Get("EnthalpyPerMole", i); }
        public double get_EntropyPerMole(int i) { return R.Get("EntropyPerMole", i); }
        public double get_Enthalpy(int i) { return R.Get("Enthalpy", i); }
        public double get_Entropy(int i) { return R.Get("Entropy", i); }
        public double get_Cp(int i) { return R.Get("Cp", i); }
        public double get_Cv(int i) { return R.Get("Cv", i); }
        public double get_JTCoeff(int i) { return R.Get("JTCoeff", i); }
        public double get_SpeedOfSound(int i) { return R.Get("SpeedOfSound", i); }
        public double get_ThermalConductivity(int i) { return R.Get("ThermalConductivity", i); }
        public double get_MolecularWeight(int i) { return R.Get("MolecularWeight", i); }
        public double get_MolarVolume(int i) { return R.Get("MolarVolume", i); }
        public double get_GOR(int i) { return R.Get("GOR", i); }
        public double get_CGR(int i) { return R.Get("CGR", i); }
        public double get_OilAPI(int i) { return R.Get("OilAPI", i); }
        public double get_GasGravity(int i) { return R.Get("GasGravity", i); }
        /// <summary>
        /// This indexer is the only writable member of the class. Both directions use the
        /// "MoleFracSurfaceOil" entry at index i.
        /// </summary>
        public double this[int i] { get { return R.Get("MoleFracSurfaceOil", i); } set { R.Set("MoleFracSurfaceOil", i, value); } }
    }
}
