/*
 * Wraps a native CVD stage results object, held as a raw CLM pointer, so that its values can be
 * registered with a units library and pushed into open server data. CreateUnits is a static step
 * that registers one units variable for each static unit id declared at the end of the class.
 * DataServer then adds scalar and array results under fixed string tags, pairing each with
 * ContextId and either one of those same unit ids or 0. The array properties copy indexed members
 * into new managed arrays of length 2 or 10, and DataServer reads them. Any AddData call that
 * returns nonzero ends the export at once with that call's code.
 */
using System;
using System.Linq;
using PxUnitsMgd;
using PxManagedUtils;
using System.ComponentModel;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>
    /// CVD stage calculation results
    /// </summary>
    [Serializable]
    public partial class CVDStageResults : RslvOpenServerObj
    {
        /// <summary>
        /// Gets the native pointer.
        /// </summary>
        public unsafe IntPtr getNativePtr()
        {
            // The stored CLM pointer is cast straight to IntPtr with no check, so an instance
            // built by the parameterless constructor returns IntPtr.Zero here.
            return (IntPtr)p;
        }
        /// <summary>
        /// Creates all units.
        /// </summary>
        /// <param name="Units">The actual instance of Units lib</param>
        public static void CreateUnits(PxUnits Units)
        {
            // Each registration below pairs a static unit id with a number, a label passed twice,
            // the constant 16001, a 0, the LdNA value in two slots and a final flag. The labels
            // and numbers are written out literally and are not derived from the id. The label
            // locals exist only to fill both label slots, and several of them hold the same text.
            string p = "PROD";
            // LdNA is read once and reused for both of its argument slots in every call below.
            double nullVal = RslvConstants.LdNA;
            // The ids come from the writable static fields at the end of the class, so whatever
            // values those fields hold at call time are the ones registered. DataServer reads the
            // same fields, which keeps the two in step only as long as the fields are not changed
            // between the calls.
            Units.CreateNewVar(StagePressureUnit, 5, p, p, 16001, 0, nullVal, nullVal, -1);
            string p2 = "TEMP";
            Units.CreateNewVar(StageTemperatureUnit, 6, p2, p2, 16001, 0, nullVal, nullVal, -1);
            string p3 = "Prod. Rate";
            Units.CreateNewVar(ReservoirCGRUnit, 26, p3, p3, 16001, 0, nullVal, nullVal, -1);
            string p4 = "ENERGY";
            Units.CreateNewVar(GrossHVUnit, 208, p4, p4, 16001, 0, nullVal, nullVal, -1);
            string p5 = "ENERGY";
            Units.CreateNewVar(NetHVUnit, 208, p5, p5, 16001, 0, nullVal, nullVal, -1);
            string p6 = "DENSITY";
            Units.CreateNewVar(DensityUnit, 9, p6, p6, 16001, 0, nullVal, nullVal, -1);
            string p7 = "FVF";
            Units.CreateNewVar(FVFUnit, 7, p7, p7, 16001, 0, nullVal, nullVal, -1);
            string p8 = "VISCOSITY";
            Units.CreateNewVar(ViscosityUnit, 8, p8, p8, 16001, 0, nullVal, nullVal, -1);
            string p9 = "ENERGY";
            // This entry and the next three pass 1 as the last argument, where every other
            // registration passes -1.
            Units.CreateNewVar(EnthalpyPerMoleUnit, 188, p9, p9, 16001, 0, nullVal, nullVal, 1);
            string p10 = "ENTROPY";
            Units.CreateNewVar(EntropyPerMoleUnit, 191, p10, p10, 16001, 0, nullVal, nullVal, 1);
            string p11 = "M. Vol";
            Units.CreateNewVar(EnthalpyByMassUnit, 56, p11, p11, 16001, 0, nullVal, nullVal, 1);
            string p12 = "M. Vol";
            Units.CreateNewVar(EntropyByMassUnit, 57, p12, p12, 16001, 0, nullVal, nullVal, 1);
            string p13 = "DENSITY";
            // Cp and Cv both pass 66 as the second argument, and TotalCp further down does as
            // well, while their unit ids stay distinct at 16219, 16220 and 16234.
            Units.CreateNewVar(CpUnit, 66, p13, p13, 16001, 0, nullVal, nullVal, -1);
            string p14 = "ENERGY";
            Units.CreateNewVar(CvUnit, 66, p14, p14, 16001, 0, nullVal, nullVal, -1);
            string p15 = "GOR";
            Units.CreateNewVar(JTCoeffUnit, 179, p15, p15, 16001, 0, nullVal, nullVal, -1);
            string p16 = "CGR";
            Units.CreateNewVar(SpeedOfSoundUnit, 178, p16, p16, 16001, 0, nullVal, nullVal, -1);
            string p17 = "DENSITY";
            Units.CreateNewVar(ThermalConductivityUnit, 162, p17, p17, 16001, 0, nullVal, nullVal, -1);
            string p18 = "ENERGY";
            Units.CreateNewVar(MolarVolumeUnit, 228, p18, p18, 16001, 0, nullVal, nullVal, -1);
            string p19 = "DENSITY";
            Units.CreateNewVar(InterFacialTensionUnit, 55, p19, p19, 16001, 0, nullVal, nullVal, -1);
            string p20 = "M.WT";
            // CostaldOilDensity and StandingKatzOilDensity pass the same second argument, 9, as
            // DensityUnit, so only their unit ids tell the three apart.
            Units.CreateNewVar(CostaldOilDensityUnit, 9, p20, p20, 16001, 0, nullVal, nullVal, -1);
            string p21 = "VOL";
            Units.CreateNewVar(StandingKatzOilDensityUnit, 9, p21, p21, 16001, 0, nullVal, nullVal, -1);
            string p22 = "M.WT";
            Units.CreateNewVar(GORUnit, 2, p22, p22, 16001, 0, nullVal, nullVal, -1);
            string p23 = "M.WT";
            Units.CreateNewVar(CGRUnit, 26, p23, p23, 16001, 0, nullVal, nullVal, -1);
            string p24 = "M.WT";
            Units.CreateNewVar(OilAPIUnit, 1, p24, p24, 16001, 0, nullVal, nullVal, -1);
            string p25 = "VOL";
            Units.CreateNewVar(AveGasGravityUnit, 62, p25, p25, 16001, 0, nullVal, nullVal, -1);
            string p26 = "VOL";
            Units.CreateNewVar(RealGasFVFUnit, 29, p26, p26, 16001, 0, nullVal, nullVal, -1);
            string p27 = "VOL";
            // TotalEnthalpy reuses 56, the second argument also given to EnthalpyByMassUnit.
            Units.CreateNewVar(TotalEnthalpyUnit, 56, p27, p27, 16001, 0, nullVal, nullVal, -1);
            string p28 = "Total Cp";
            // This is the last of 28 registrations, one for each static unit field from 16207 to
            // 16234.
            Units.CreateNewVar(TotalCpUnit, 66, p28, p28, 16001, 0, nullVal, nullVal, -1);
        }
        /// <summary>
        /// NonSerialized leaves the pointer out when the object is serialized, so a deserialized
        /// instance comes back with a null pointer, the same state the parameterless constructor
        /// produces.
        /// </summary>
        [NonSerialized]
        private unsafe CLM* p;		    // native pointer to the native object

        /// <summary>
        /// Stores only the address passed in and reads or copies no native data. A zero IntPtr is
        /// accepted and stored as a null pointer.
        /// </summary>
        public CVDStageResults(IntPtr p)
        {
            unsafe
            {
                this.p = (CLM*)p.ToPointer();
            }
        }
        /// <summary>
        /// Starts with a null native pointer, which getNativePtr then reports as IntPtr.Zero.
        /// </summary>
        public CVDStageResults()
        {
            unsafe
            {
                this.p = (CLM*)0;
            }
        }

	#region Implementing
        /// <summary>
        /// Import data into open server from the resolve object
        /// </summary>
        /// <param name="osData">open server data structure</param>
        public override int DataServer(RslvOpenServerData osData)
        {
            // Holds the status of the latest AddData call. 0 lets the export continue, and any
            // other value is returned to the caller unchanged.
            int retVal;

            // Each value is first copied into a local because AddData takes it by ref and C#
            // cannot pass a property by ref. Anything AddData writes to the local does not reach
            // the property.
            double p_StagePressure = this.StagePressure;
            // The tag names the entry in osData, and the var id pairs ContextId with
            // StagePressureUnit, which is 16207 unless the static field has been changed.
            retVal = osData.AddData("GP", ref p_StagePressure, new RslvOpenServerVarID(ContextId, StagePressureUnit));
            // Early exit: if this call returns, say, 3, DataServer returns 3 at once and GT and
            // every later entry are never added.
            if (retVal != 0)
                return retVal;
            double p_StageTemperature = this.StageTemperature;
            retVal = osData.AddData("GT", ref p_StageTemperature, new RslvOpenServerVarID(ContextId, StageTemperatureUnit));
            if (retVal != 0)
                return retVal;
            double p_VapourFraction = this.VapourFraction;
            // Unit id 0 is used for entries that have no unit variable in CreateUnits, such as
            // this fraction and the dropout, moles, recovery, component and Z-factor values that
            // follow.
            retVal = osData.AddData("GZB", ref p_VapourFraction, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_VolumeVapourFraction = this.VolumeVapourFraction;
            retVal = osData.AddData("GZBV", ref p_VolumeVapourFraction, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_LiquidDropout = this.LiquidDropout;
            retVal = osData.AddData("GCOND", ref p_LiquidDropout, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_ReservoirCGR = this.ReservoirCGR;
            retVal = osData.AddData("GCGR", ref p_ReservoirCGR, new RslvOpenServerVarID(ContextId, ReservoirCGRUnit));
            if (retVal != 0)
                return retVal;
            double p_ProducedMoles = this.ProducedMoles;
            retVal = osData.AddData("GCP", ref p_ProducedMoles, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_RecoveryOil = this.RecoveryOil;
            retVal = osData.AddData("GPROL", ref p_RecoveryOil, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_RecoveryGas = this.RecoveryGas;
            retVal = osData.AddData("GPROV", ref p_RecoveryGas, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_TwoPhaseZFactor = this.TwoPhaseZFactor;
            retVal = osData.AddData("GZT", ref p_TwoPhaseZFactor, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_PoverZ = this.PoverZ;
            retVal = osData.AddData("GPOZB", ref p_PoverZ, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_ReservoirC1 = this.ReservoirC1;
            retVal = osData.AddData("GRM1", ref p_ReservoirC1, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_ProductionC1 = this.ProductionC1;
            retVal = osData.AddData("GPM1", ref p_ProductionC1, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_ProductionC2 = this.ProductionC2;
            retVal = osData.AddData("GPM2", ref p_ProductionC2, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_ProductionC3 = this.ProductionC3;
            retVal = osData.AddData("GPM3", ref p_ProductionC3, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_ProductionC4 = this.ProductionC4;
            retVal = osData.AddData("GPM4", ref p_ProductionC4, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_ProductionC5 = this.ProductionC5;
            retVal = osData.AddData("GPM5", ref p_ProductionC5, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_ProductionC7plus = this.ProductionC7plus;
            retVal = osData.AddData("GPMC7", ref p_ProductionC7plus, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_StockTankOilC1 = this.StockTankOilC1;
            retVal = osData.AddData("GSM1", ref p_StockTankOilC1, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_SurfaceGasC1 = this.SurfaceGasC1;
            retVal = osData.AddData("GSGC1", ref p_SurfaceGasC1, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_GrossHV = this.GrossHV;
            retVal = osData.AddData("GGHV", ref p_GrossHV, new RslvOpenServerVarID(ContextId, GrossHVUnit));
            if (retVal != 0)
                return retVal;
            double p_NetHV = this.NetHV;
            retVal = osData.AddData("GNHV", ref p_NetHV, new RslvOpenServerVarID(ContextId, NetHVUnit));
            if (retVal != 0)
                return retVal;
            // Array results are read through the *Array properties, so each read builds a new
            // array. ZFactor yields 2 values, and the GOR through MoleFracSurOil arrays further
            // down yield 10.
            double[] p_ZFactor = this.ZFactorArray;
            retVal = osData.AddData("GTOTZ", ref p_ZFactor, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double[] p_Density = this.DensityArray;
            retVal = osData.AddData("GTOTDENS", ref p_Density, new RslvOpenServerVarID(ContextId, DensityUnit));
            if (retVal != 0)
                return retVal;
            double[] p_FVF = this.FVFArray;
            retVal = osData.AddData("GTOTFVF", ref p_FVF, new RslvOpenServerVarID(ContextId, FVFUnit));
            if (retVal != 0)
                return retVal;
            double[] p_Viscosity = this.ViscosityArray;
            retVal = osData.AddData("GTOTVIS", ref p_Viscosity, new RslvOpenServerVarID(ContextId, ViscosityUnit));
            if (retVal != 0)
                return retVal;
            double[] p_EnthalpyPerMole = this.EnthalpyPerMoleArray;
            retVal = osData.AddData("GTOTHPM", ref p_EnthalpyPerMole, new RslvOpenServerVarID(ContextId, EnthalpyPerMoleUnit));
            if (retVal != 0)
                return retVal;
            double[] p_EntropyPerMole = this.EntropyPerMoleArray;
            retVal = osData.AddData("GTOTSPM", ref p_EntropyPerMole, new RslvOpenServerVarID(ContextId, EntropyPerMoleUnit));
            if (retVal != 0)
                return retVal;
            double[] p_EnthalpyByMass = this.EnthalpyByMassArray;
            retVal = osData.AddData("GTOTHPL", ref p_EnthalpyByMass, new RslvOpenServerVarID(ContextId, EnthalpyByMassUnit));
            if (retVal != 0)
                return retVal;
            double[] p_EntropyByMass = this.EntropyByMassArray;
            retVal = osData.AddData("GTOTSPL", ref p_EntropyByMass, new RslvOpenServerVarID(ContextId, EntropyByMassUnit));
            if (retVal != 0)
                return retVal;
            double[] p_Cp = this.CpArray;
            retVal = osData.AddData("GTOTCP", ref p_Cp, new RslvOpenServerVarID(ContextId, CpUnit));
            if (retVal != 0)
                return retVal;
            double[] p_Cv = this.CvArray;
            retVal = osData.AddData("GTOTCV", ref p_Cv, new RslvOpenServerVarID(ContextId, CvUnit));
            if (retVal != 0)
                return retVal;
            double[] p_JTCoeff = this.JTCoeffArray;
            retVal = osData.AddData("GTOTJT", ref p_JTCoeff, new RslvOpenServerVarID(ContextId, JTCoeffUnit));
            if (retVal != 0)
                return retVal;
            double[] p_SpeedOfSound = this.SpeedOfSoundArray;
            retVal = osData.AddData("GTOTSNDSPD", ref p_SpeedOfSound, new RslvOpenServerVarID(ContextId, SpeedOfSoundUnit));
            if (retVal != 0)
                return retVal;
            double[] p_ThermalConductivity = this.ThermalConductivityArray;
            retVal = osData.AddData("GTOTCND", ref p_ThermalConductivity, new RslvOpenServerVarID(ContextId, ThermalConductivityUnit));
            if (retVal != 0)
                return retVal;
            // MolecularWeight and ZFactor are the only two-value arrays sent with unit id 0.
            double[] p_MolecularWeight = this.MolecularWeightArray;
            retVal = osData.AddData("GTOTMWPH", ref p_MolecularWeight, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double[] p_MolarVolume = this.MolarVolumeArray;
            retVal = osData.AddData("GTOTVLPM", ref p_MolarVolume, new RslvOpenServerVarID(ContextId, MolarVolumeUnit));
            if (retVal != 0)
                return retVal;
            // Scalars resume here, between the two-value and ten-value arrays. The call order is
            // fixed, so reordering changes which entries get added before an early return.
            double p_InterFacialTension = this.InterFacialTension;
            retVal = osData.AddData("GSIGMA", ref p_InterFacialTension, new RslvOpenServerVarID(ContextId, InterFacialTensionUnit));
            if (retVal != 0)
                return retVal;
            double p_CostaldOilDensity = this.CostaldOilDensity;
            retVal = osData.AddData("GLODENSC", ref p_CostaldOilDensity, new RslvOpenServerVarID(ContextId, CostaldOilDensityUnit));
            if (retVal != 0)
                return retVal;
            double p_StandingKatzOilDensity = this.StandingKatzOilDensity;
            retVal = osData.AddData("GLODENSSK", ref p_StandingKatzOilDensity, new RslvOpenServerVarID(ContextId, StandingKatzOilDensityUnit));
            if (retVal != 0)
                return retVal;
            double[] p_GOR = this.GORArray;
            retVal = osData.AddData("GWGOR", ref p_GOR, new RslvOpenServerVarID(ContextId, GORUnit));
            if (retVal != 0)
                return retVal;
            double[] p_CGR = this.CGRArray;
            retVal = osData.AddData("GWCGR", ref p_CGR, new RslvOpenServerVarID(ContextId, CGRUnit));
            if (retVal != 0)
                return retVal;
            double[] p_OilAPI = this.OilAPIArray;
            retVal = osData.AddData("GWOAPI", ref p_OilAPI, new RslvOpenServerVarID(ContextId, OilAPIUnit));
            if (retVal != 0)
                return retVal;
            double[] p_AveGasGravity = this.AveGasGravityArray;
            retVal = osData.AddData("GWGGRAV", ref p_AveGasGravity, new RslvOpenServerVarID(ContextId, AveGasGravityUnit));
            if (retVal != 0)
                return retVal;
            // MoleFracSurOil is the only ten-value array sent with unit id 0.
            double[] p_MoleFracSurOil = this.MoleFracSurOilArray;
            retVal = osData.AddData("GWYG", ref p_MoleFracSurOil, new RslvOpenServerVarID(ContextId, 0));
            if (retVal != 0)
                return retVal;
            double p_RealGasFVF = this.RealGasFVF;
            retVal = osData.AddData("GGASFVFR", ref p_RealGasFVF, new RslvOpenServerVarID(ContextId, RealGasFVFUnit));
            if (retVal != 0)
                return retVal;
            double p_TotalEnthalpy = this.TotalEnthalpy;
            retVal = osData.AddData("GWHPS", ref p_TotalEnthalpy, new RslvOpenServerVarID(ContextId, TotalEnthalpyUnit));
            if (retVal != 0)
                return retVal;
            double p_TotalCp = this.TotalCp;
            // This last call has no check of its own, and its status is returned directly below,
            // so a nonzero result here still reaches the caller.
            retVal = osData.AddData("GWCPS", ref p_TotalCp, new RslvOpenServerVarID(ContextId, TotalCpUnit));

            // On full success this returns 0, because every earlier nonzero status has already
            // returned.
            return retVal;
        }
	#endregion Implementing

        /// <summary>
        /// Read-only snapshot of the first two ZFactor entries. Description, Category and
        /// Browsable(true) come from System.ComponentModel and list this property under the CVD
        /// results heading in property-grid style views. PVTPDataType.Output and
        /// WrkBrowseable(false) belong to the PVTP framework.
        /// </summary>
        [System.ComponentModel.Description("Z factor")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [System.ComponentModel.Browsable(true)]
        public double[] ZFactorArray
        {
            get
            {
                // A new array is allocated on every read, so callers such as DataServer can keep
                // or change it without affecting ZFactor. Two reads return two distinct arrays.
                double[] val = new double[2];
                // Copies only indices 0 and 1. The length 2 is fixed here and not taken from
                // ZFactor, so any later entries are left out.
                for (int i = 0; i < 2; i++)
                    val[i] = this.ZFactor[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16212) repeats the value of DensityUnit as a literal instead of referring to the
        /// field, so the two must be changed together to stay matched with the id DataServer sends
        /// for this array.
        /// </summary>
        [System.ComponentModel.Description("Density")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16212)]
        [System.ComponentModel.Browsable(true)]
        public double[] DensityArray
        {
            get
            {
                // Same pattern as ZFactorArray: a new two-element array filled from Density[0] and
                // Density[1].
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.Density[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16213) equals FVFUnit, the id DataServer sends with this array.
        /// </summary>
        [System.ComponentModel.Description("FVF")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkUnit(16213)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [System.ComponentModel.Browsable(true)]
        public double[] FVFArray
        {
            get
            {
                // A new two-element array of FVF[0] and FVF[1].
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.FVF[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16214) equals ViscosityUnit.
        /// </summary>
        [System.ComponentModel.Description("Viscosity")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16214)]
        [System.ComponentModel.Browsable(true)]
        public double[] ViscosityArray
        {
            get
            {
                // A new two-element array of Viscosity[0] and Viscosity[1].
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.Viscosity[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16215) equals EnthalpyPerMoleUnit, one of the four ids registered in CreateUnits
        /// with the final flag 1.
        /// </summary>
        [System.ComponentModel.Description("Enthalpy per mole")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16215)]
        [System.ComponentModel.Browsable(true)]
        public double[] EnthalpyPerMoleArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.EnthalpyPerMole[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16216) equals EntropyPerMoleUnit, also registered with the final flag 1.
        /// </summary>
        [System.ComponentModel.Description("Entropy per mole")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16216)]
        [System.ComponentModel.Browsable(true)]
        public double[] EntropyPerMoleArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.EntropyPerMole[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16217) equals EnthalpyByMassUnit, also registered with the final flag 1.
        /// </summary>
        [System.ComponentModel.Description("Enthalpy by mass")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16217)]
        [System.ComponentModel.Browsable(true)]
        public double[] EnthalpyByMassArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.EnthalpyByMass[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16218) equals EntropyByMassUnit, the last of the four registered with the final
        /// flag 1.
        /// </summary>
        [System.ComponentModel.Description("Entropy by mass")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16218)]
        [System.ComponentModel.Browsable(true)]
        public double[] EntropyByMassArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.EntropyByMass[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16219) equals CpUnit.
        /// </summary>
        [System.ComponentModel.Description("Cp")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16219)]
        [System.ComponentModel.Browsable(true)]
        public double[] CpArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.Cp[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16220) equals CvUnit.
        /// </summary>
        [System.ComponentModel.Description("Cv")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16220)]
        [System.ComponentModel.Browsable(true)]
        public double[] CvArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.Cv[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16221) equals JTCoeffUnit.
        /// </summary>
        [System.ComponentModel.Description("Joules-Thomson coefficient")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16221)]
        [System.ComponentModel.Browsable(true)]
        public double[] JTCoeffArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.JTCoeff[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16222) equals SpeedOfSoundUnit.
        /// </summary>
        [System.ComponentModel.Description("Speed of sound")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16222)]
        [System.ComponentModel.Browsable(true)]
        public double[] SpeedOfSoundArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.SpeedOfSound[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16223) equals ThermalConductivityUnit.
        /// </summary>
        [System.ComponentModel.Description("Thermal conductivity")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16223)]
        [System.ComponentModel.Browsable(true)]
        public double[] ThermalConductivityArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.ThermalConductivity[i];
                return val;
            }
        }

        /// <summary>
        /// There is no WrkUnit attribute here, in line with the 0 unit id DataServer sends for this
        /// array.
        /// </summary>
        [System.ComponentModel.Description("Molecular weight")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [System.ComponentModel.Browsable(true)]
        public double[] MolecularWeightArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.MolecularWeight[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16224) equals MolarVolumeUnit, the last of the two-value array units.
        /// </summary>
        [System.ComponentModel.Description("Molar volume")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16224)]
        [System.ComponentModel.Browsable(true)]
        public double[] MolarVolumeArray
        {
            get
            {
                double[] val = new double[2];
                for (int i = 0; i < 2; i++)
                    val[i] = this.MolarVolume[i];
                return val;
            }
        }

        /// <summary>
        /// The first ten-value array. WrkUnit(16228) equals GORUnit.
        /// </summary>
        [System.ComponentModel.Description("GOR")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16228)]
        [System.ComponentModel.Browsable(true)]
        public double[] GORArray
        {
            get
            {
                // The length 10 is fixed here, so GOR[0] through GOR[9] are copied into a new
                // array and any later entries are left out.
                double[] val = new double[10];
                for (int i = 0; i < 10; i++)
                    val[i] = this.GOR[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16229) equals CGRUnit.
        /// </summary>
        [System.ComponentModel.Description("CGR")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16229)]
        [System.ComponentModel.Browsable(true)]
        public double[] CGRArray
        {
            get
            {
                // A new ten-element array of CGR[0] through CGR[9].
                double[] val = new double[10];
                for (int i = 0; i < 10; i++)
                    val[i] = this.CGR[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16230) equals OilAPIUnit.
        /// </summary>
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [System.ComponentModel.Description("Oil Gravity")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkUnit(16230)]
        [System.ComponentModel.Browsable(true)]
        public double[] OilAPIArray
        {
            get
            {
                // A new ten-element array of OilAPI[0] through OilAPI[9].
                double[] val = new double[10];
                for (int i = 0; i < 10; i++)
                    val[i] = this.OilAPI[i];
                return val;
            }
        }

        /// <summary>
        /// WrkUnit(16231) equals AveGasGravityUnit.
        /// </summary>
        [System.ComponentModel.Description("Average gas gravity")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [PxManagedUtils.WrkUnit(16231)]
        [System.ComponentModel.Browsable(true)]
        public double[] AveGasGravityArray
        {
            get
            {
                // A new ten-element array of AveGasGravity[0] through AveGasGravity[9].
                double[] val = new double[10];
                for (int i = 0; i < 10; i++)
                    val[i] = this.AveGasGravity[i];
                return val;
            }
        }

        /// <summary>
        /// There is no WrkUnit attribute here, matching the 0 unit id DataServer sends for this
        /// array.
        /// </summary>
        [System.ComponentModel.Description("Mole fraction of surface oil")]
        [System.ComponentModel.Category("CVD stage calculation results")]
        [PVTPDataTypeAttribute(PVTPDataType.Output, false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [System.ComponentModel.Browsable(true)]
        public double[] MoleFracSurOilArray
        {
            get
            {
                // A new ten-element array of MoleFracSurOil[0] through MoleFracSurOil[9].
                double[] val = new double[10];
                for (int i = 0; i < 10; i++)
                    val[i] = this.MoleFracSurOil[i];
                return val;
            }
        }

        /// <summary>
        /// The unit ids are public, static and writable, and run consecutively from 16207 to 16234.
        /// CreateUnits and DataServer read them at call time, while the WrkUnit attributes above
        /// hard-code the same numbers for the array units.
        /// </summary>
        public static uint StagePressureUnit = 16207;
        public static uint StageTemperatureUnit = 16208;
        public static uint ReservoirCGRUnit = 16209;
        public static uint GrossHVUnit = 16210;
        public static uint NetHVUnit = 16211;
        /// <summary>
        /// DensityUnit through MolarVolumeUnit, 16212 to 16224, are the ids that the two-value
        /// array properties also name in WrkUnit.
        /// </summary>
        public static uint DensityUnit = 16212;
        public static uint FVFUnit = 16213;
        public static uint ViscosityUnit = 16214;
        public static uint EnthalpyPerMoleUnit = 16215;
        public static uint EntropyPerMoleUnit = 16216;
        public static uint EnthalpyByMassUnit = 16217;
        public static uint EntropyByMassUnit = 16218;
        public static uint CpUnit = 16219;
        public static uint CvUnit = 16220;
        public static uint JTCoeffUnit = 16221;
        public static uint SpeedOfSoundUnit = 16222;
        public static uint ThermalConductivityUnit = 16223;
        public static uint MolarVolumeUnit = 16224;
        /// <summary>
        /// These three ids belong to scalar results and appear only in CreateUnits and DataServer.
        /// </summary>
        public static uint InterFacialTensionUnit = 16225;
        public static uint CostaldOilDensityUnit = 16226;
        public static uint StandingKatzOilDensityUnit = 16227;
        /// <summary>
        /// GORUnit through AveGasGravityUnit, 16228 to 16231, match the WrkUnit values on the
        /// ten-value arrays.
        /// </summary>
        public static uint GORUnit = 16228;
        public static uint CGRUnit = 16229;
        public static uint OilAPIUnit = 16230;
        public static uint AveGasGravityUnit = 16231;
        /// <summary>
        /// RealGasFVF, TotalEnthalpy and TotalCp are the scalar results that DataServer sends last.
        /// </summary>
        public static uint RealGasFVFUnit = 16232;
        public static uint TotalEnthalpyUnit = 16233;
        public static uint TotalCpUnit = 16234;
    }
}
