/*
 * Wraps a raw native pointer and publishes a set of calculation results, as scalars and per-phase
 * double arrays, to an RslvOpenServerData object by name. CreateUnits registers one unit variable
 * with a PxUnits instance for each static ID field, giving it a unit type, a display label and the
 * PVTP module ID. The same numeric IDs are repeated in the WrkUnit attributes on the array
 * properties and reused in the variable IDs that DataServer builds. Each array property builds a
 * new array on every read by calling a per-index getter. DataServer snapshots the arrays, then
 * hands every value to osData.ds in a fixed order and stops at the first nonzero return code.
 */
using System;
using System.ComponentModel;

using PxUnitsMgd;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
     [Serializable()]
         unsafe public partial class CCECalcResults : RslvOpenServerObj
     {
         /// <summary>
         /// NonSerialized keeps the native address out of any serialized form, so a deserialized
         /// instance has gmk at its default null value rather than a pointer into another process's
         /// memory.
         /// </summary>
         [NonSerialized()]
         unsafe private cll* gmk;
         /// <summary>
         /// Takes ownership of nothing: it only stores the address carried by p, so the memory
         /// behind it must stay valid for as long as this object reads through gmk. IntPtr.Zero
         /// yields a null pointer, the same state the parameterless constructor produces.
         /// </summary>
         unsafe public CCECalcResults(IntPtr p)
         {
             gmk = (cll*)p.ToPointer();
         }

         /// <summary>
         /// Produces an instance with a null native pointer; getNativePtr then returns IntPtr.Zero.
         /// </summary>
         unsafe public CCECalcResults()
         {
             gmk = (cll*)0;
         }

         /// <summary>
         /// Wraps the stored pointer back into an IntPtr so callers can pass it on without unsafe
         /// code; a null gmk comes back as IntPtr.Zero.
         /// </summary>
         unsafe public IntPtr getNativePtr()
         {
             return new IntPtr(gmk);
         }

         /// <summary>
         /// Unit variable IDs, one per unit-bearing result, numbered consecutively from 16176 to
         /// 16206. CreateUnits registers each ID, DataServer passes it in RslvOpenServerVarID, and
         /// the array properties repeat the same values as literals in WrkUnit attributes, so
         /// changing a value here means changing the matching attribute literal too. The fields are
         /// static and writable, so an assignment anywhere changes the ID for every instance.
         /// </summary>
         public static uint StagePressureUnit = 16176;
         public static uint StageTemperatureUnit = 16177;
         public static uint SaturationPressureUnit = 16178;
         public static uint PSATdensityUnit = 16179;
         public static uint ReservoirCGRUnit = 16180;
         public static uint DensityUnit = 16181;
         public static uint FVFUnit = 16182;
         public static uint ViscosityUnit = 16183;
         public static uint EnthalpyPerMoleUnit = 16184;
         public static uint EntropyPerMoleUnit = 16185;
         public static uint EnthalpyUnit = 16186;
         public static uint EntropyUnit = 16187;
         public static uint CpUnit = 16188;
         public static uint CvUnit = 16189;
         public static uint JTCoeffUnit = 16190;
         public static uint SpeedOfSoundUnit = 16191;
         public static uint ThermalConductivityUnit = 16192;
         public static uint MolarVolumeUnit = 16193;
         public static uint IFTUnit = 16194;
         public static uint CostaldOilDensityUnit = 16195;
         public static uint StandingKatzOilDensityUnit = 16196;
         public static uint GORUnit = 16197;
         public static uint CGRUnit = 16198;
         public static uint OilAPIUnit = 16199;
         public static uint GasGravityUnit = 16200;
         public static uint WetGasDensityUnit = 16201;
         public static uint WetGasEnthalpyPerPoundUnit = 16202;
         public static uint WetGasEnthalpyPerMoleUnit = 16203;
         public static uint WetGasCpUnit = 16204;
         public static uint TotalEnthalpyUnit = 16205;
         public static uint TotalCpUnit = 16206;

         /// <summary>
         /// Registers every unit ID above with theUnits by calling CreateNewVar once per field, 31
         /// calls in all. Each call passes the ID, a unit type, the same label string twice, the
         /// PVTP module ID, 0, RslvConstants.LdNA twice, and a final integer. That integer is 1 for
         /// the four enthalpy and entropy entries and -1 for every other entry. Several IDs share a
         /// label, so labels do not identify a variable uniquely; only the ID does.
         /// </summary>
         public static void CreateUnits(PxUnits theUnits)
         {
			 /* Pressures */
			 string np = "Pressure";

			 // StagePressureUnit and SaturationPressureUnit both register with UNITS_PRESSURE and
			 // the single "Pressure" label held in np.
			 theUnits.CreateNewVar(StagePressureUnit,RslvUnitsType.UNITS_PRESSURE,np,np,
				 RslvPxModuleIDs.PVTP_ModID,0,RslvConstants.LdNA,RslvConstants.LdNA,-1);

             /* Temperature */
             string ldt = "Temperature";

             // The temperature entry is the only one in this method that uses UNITS_TEMPERATURE.
             theUnits.CreateNewVar(StageTemperatureUnit,RslvUnitsType.UNITS_TEMPERATURE,
                 ldt,ldt,RslvPxModuleIDs.PVTP_ModID,0,RslvConstants.LdNA,RslvConstants.LdNA,-1);

             theUnits.CreateNewVar(SaturationPressureUnit,RslvUnitsType.UNITS_PRESSURE,np,np,
                 RslvPxModuleIDs.PVTP_ModID,0,RslvConstants.LdNA,RslvConstants.LdNA,-1);

             /* densities */
             string str_density = "Density";
             // Declared here with the other density labels but used only by the two ideal-density
             // registrations further down.
             string str_ideal_density = "Ideal density";

             // PSATdensityUnit, DensityUnit and WetGasDensityUnit all register as UNITS_DENSITY
             // under the same "Density" label, so the ID is what separates them.
             theUnits.CreateNewVar(PSATdensityUnit,RslvUnitsType.UNITS_DENSITY,str_density,
                 str_density, RslvPxModuleIDs.PVTP_ModID, 0,RslvConstants.LdNA,RslvConstants.LdNA,-1);

			 /* CGRs */
			 string str_cgr = "CGR";

             // ReservoirCGRUnit and CGRUnit both use UNITS_HYDRO_CGR with the shared str_cgr
             // label.
             theUnits.CreateNewVar(ReservoirCGRUnit,RslvUnitsType.UNITS_HYDRO_CGR,str_cgr,
                 str_cgr,RslvPxModuleIDs.PVTP_ModID, 0,RslvConstants.LdNA,RslvConstants.LdNA,-1);

             // DensityUnit is the ID that the DensityArray property names through its
             // WrkUnit(16181) attribute.
             theUnits.CreateNewVar(DensityUnit,RslvUnitsType.UNITS_DENSITY,str_density,str_density,
                 RslvPxModuleIDs.PVTP_ModID, 0,RslvConstants.LdNA,RslvConstants.LdNA,-1);

             string str_fvf = "FVF";
             // FVF registers with the gas formation volume factor unit type.
             theUnits.CreateNewVar(FVFUnit,RslvUnitsType.UNITS_GAS_FORM_VOL_FACTOR, str_fvf, str_fvf,
                 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

             string str_visc = "Viscosity";
			 // Viscosity registers with the gas viscosity unit type.
			 theUnits.CreateNewVar(ViscosityUnit, RslvUnitsType.UNITS_GAS_VISCOSITY, str_visc, str_visc,
				 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

             /* Enthalpy and entropy */
             string str_enthalpy = "Enthalpy per mole";
             string str_entropy = "Entropy per mole";
             string str_enthalpy_per_mass = "Enthalpy by mass";
             string str_entropy_per_mass = "Entropy by mass";

             // The four registrations from here through EntropyUnit are the only calls that pass 1
             // as the final argument; every other call in the method passes -1.
             theUnits.CreateNewVar(EnthalpyPerMoleUnit, RslvUnitsType.UNITS_ENTHALPY_PER_MOLE, str_enthalpy, str_enthalpy,
                 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, 1);
             theUnits.CreateNewVar(EntropyPerMoleUnit, RslvUnitsType.UNITS_ENTROPY_PER_MOLE, str_entropy, str_entropy,
                 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, 1);
             theUnits.CreateNewVar(EnthalpyUnit, RslvUnitsType.UNITS_ENTHALPY, str_enthalpy_per_mass, str_enthalpy_per_mass,
                 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, 1);
             theUnits.CreateNewVar(EntropyUnit, RslvUnitsType.UNITS_ENTROPY, str_entropy_per_mass, str_entropy_per_mass,
                 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, 1);

             string str_cv = "Cv";
             string str_cp = "Cp";

             // Cp and Cv share the UNITS_HEAT_CAPACITY type but get separate labels. WetGasCpUnit
             // and TotalCpUnit below reuse the same type, and WetGasCpUnit also reuses the "Cp"
             // text.
             theUnits.CreateNewVar(CpUnit, RslvUnitsType.UNITS_HEAT_CAPACITY, str_cp, str_cp,
			 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
             theUnits.CreateNewVar(CvUnit, RslvUnitsType.UNITS_HEAT_CAPACITY, str_cv, str_cv,
			 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

             // The label string is used as given for both name arguments.
             string str_jt_coeff = "Joules-Thompson Coefficient";
			 theUnits.CreateNewVar(JTCoeffUnit, RslvUnitsType.UNITS_JT_COEFFICIENT, str_jt_coeff, 
				 str_jt_coeff, RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

             string str_speed_of_sound = "Speed of sound";
             theUnits.CreateNewVar(SpeedOfSoundUnit, RslvUnitsType.UNITS_VELOCITY, str_speed_of_sound,
                 str_speed_of_sound, RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

             string str_thermal_cond = "Thermal conductivity";
             theUnits.CreateNewVar(ThermalConductivityUnit, RslvUnitsType.UNITS_THERMAL_CONDUCTIVITY, str_thermal_cond,
                 str_thermal_cond, RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

             string str_molar_den = "Molar volume";
             theUnits.CreateNewVar(MolarVolumeUnit, RslvUnitsType.UNITS_MOLAR_VOLUME, str_molar_den,
                 str_molar_den,RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA,-1);

			string str_ift = "IFT";
			theUnits.CreateNewVar(IFTUnit, RslvUnitsType.UNITS_SURFACE_TENSION, str_ift,
				str_ift, RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA,-1);

             // The two oil density results share UNITS_DENSITY and the "Ideal density" label and
             // differ only by ID.
             theUnits.CreateNewVar(CostaldOilDensityUnit, RslvUnitsType.UNITS_DENSITY, str_ideal_density,
                 str_ideal_density, RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
             theUnits.CreateNewVar(StandingKatzOilDensityUnit, RslvUnitsType.UNITS_DENSITY, str_ideal_density,
                 str_ideal_density, RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

			 /* GORs */
			 string str_gor = "GOR";

             // GORUnit carries the UNITS_GOR type, and the GORArray property names this ID in its
             // attribute.
             theUnits.CreateNewVar(GORUnit,RslvUnitsType.UNITS_GOR,str_gor,str_gor,
                 RslvPxModuleIDs.PVTP_ModID,0, RslvConstants.LdNA,RslvConstants.LdNA,-1);
             // Reuses str_cgr, declared in the CGR block above, so the reservoir value and this
             // per-phase CGR display the same label.
             theUnits.CreateNewVar(CGRUnit, RslvUnitsType.UNITS_HYDRO_CGR, str_cgr,
                  str_cgr, RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

 			/* BlackOil */
             string str_oil_api = "Oil Gravity";
             string str_gas_grav = "Average Gas Gravity";

			 // The label "Oil Gravity" pairs with UNITS_PETROLEUM. DataServer later publishes the
			 // matching array under the key "OilGravity", not under the property name OilAPIArray.
			 theUnits.CreateNewVar(OilAPIUnit, RslvUnitsType.UNITS_PETROLEUM, str_oil_api,str_oil_api,
				 RslvPxModuleIDs.PVTP_ModID,0, RslvConstants.LdNA,RslvConstants.LdNA,-1);
             theUnits.CreateNewVar(GasGravityUnit, RslvUnitsType.UNITS_GAS_GRAVITY, str_gas_grav,
                 str_gas_grav, RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

             /* Wet gas and totals */
             string str_wg_enthalpy_per_mole = "Enthalpy";
             string str_total_enthalpy = "Total enthalpy";
             string str_wg_enthalpy = "Enthalpy per pound";
			 string str_total_cp = "Total Cp";
			 string str_wg_cp = "Cp";

             // The wet-gas and total entries all pass -1 as the final argument, including
             // WetGasEnthalpyPerPoundUnit and TotalEnthalpyUnit, which share the UNITS_ENTHALPY
             // type with EnthalpyUnit (registered with 1).
             theUnits.CreateNewVar(WetGasDensityUnit, RslvUnitsType.UNITS_DENSITY, str_density, str_density,
                 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
             // The per-pound wet-gas enthalpy uses UNITS_ENTHALPY with the "Enthalpy per pound"
             // label.
             theUnits.CreateNewVar(WetGasEnthalpyPerPoundUnit, RslvUnitsType.UNITS_ENTHALPY, str_wg_enthalpy, str_wg_enthalpy,
                 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
             // The per-mole wet-gas enthalpy gets the plain "Enthalpy" label held in
             // str_wg_enthalpy_per_mole.
             theUnits.CreateNewVar(WetGasEnthalpyPerMoleUnit, RslvUnitsType.UNITS_ENTHALPY_PER_MOLE, str_wg_enthalpy_per_mole,
                 str_wg_enthalpy_per_mole, RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			 theUnits.CreateNewVar(WetGasCpUnit, RslvUnitsType.UNITS_HEAT_CAPACITY, str_wg_cp, str_wg_cp,
				 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
             // The total enthalpy and total Cp entries close the list. TotalCpUnit (16206) is the
             // highest ID registered.
             theUnits.CreateNewVar(TotalEnthalpyUnit, RslvUnitsType.UNITS_ENTHALPY, str_total_enthalpy, str_total_enthalpy,
                 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
             theUnits.CreateNewVar(TotalCpUnit, RslvUnitsType.UNITS_HEAT_CAPACITY, str_total_cp, str_total_cp,
				 RslvPxModuleIDs.PVTP_ModID, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
        }

         #region User availalbe variable  access

         /// <summary>
         /// Each read allocates a new array sized by the phase count and fills slot i from
         /// get_ZFactor(i). Callers therefore get a snapshot they may modify without affecting the
         /// source, and two reads return distinct arrays. No WrkUnit attribute is attached, and
         /// DataServer sends this array with unit ID 0.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Z factor"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         unsafe public double[] ZFactorArray
         {
             get
             {
                 // The enum member FLD_PVT_NPHASES, cast to int, sets both the array length and
                 // the loop bound, so the index passed to the getter stays within 0 to count-1.
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_ZFactor(i);
                 return a;
             }

         }

         /// <summary>
         /// The WrkUnit literal 16181 equals DensityUnit. Each of the following per-phase
         /// properties pairs its literal with the unit field of the same name in the same way:
         /// 16182 with FVFUnit, 16183 with ViscosityUnit, and so on.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Density"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16181)]
         unsafe public double[] DensityArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_Density(i);
                 return a;
             }

         }

         /// <summary>
         /// Formation volume factor per phase, built by the same per-index loop over the full phase
         /// count.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Formation volume factor"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16182)]
         unsafe public double[] FVFArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_FVF(i);
                 return a;
             }

         }

         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Viscosity"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16183)]
         unsafe public double[] ViscosityArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_Viscosity(i);
                 return a;
             }

         }

         /// <summary>
         /// The per-mole enthalpy and entropy arrays carry 16184 and 16185, and the by-mass pair
         /// that follows carries 16186 and 16187, matching the four IDs registered with 1 as the
         /// final argument.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Enthalpy per mole"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16184)]
         unsafe public double[] EnthalpyPerMoleArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_EnthalpyPerMole(i);
                 return a;
             }

         }

         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Entropy per mole"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16185)]
         unsafe public double[] EntropyPerMoleArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_EntropyPerMole(i);
                 return a;
             }

         }

         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Enthalpy by mass"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16186)]
         unsafe public double[] EnthalpyArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_Enthalpy(i);
                 return a;
             }

         }

         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Entropy by mass"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16187)]
         unsafe public double[] EntropyArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_Entropy(i);
                 return a;
             }

         }

         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Cp"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16188)]
         unsafe public double[] CpArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_Cp(i);
                 return a;
             }

         }

         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Cv"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16189)]
         unsafe public double[] CvArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_Cv(i);
                 return a;
             }

         }

         /// <summary>
         /// The JT coefficient array uses 16190, matching JTCoeffUnit.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Joules-Thompson Coefficient"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16190)]
         unsafe public double[] JTCoeffArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_JTCoeff(i);
                 return a;
             }

         }

         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Speed of sound"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16191)]
         unsafe public double[] SpeedOfSoundArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_SpeedOfSound(i);
                 return a;
             }

         }

         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Thermal conductivity"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16192)]
         unsafe public double[] ThermalConductivityArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_ThermalConductivity(i);
                 return a;
             }

         }

         /// <summary>
         /// Like ZFactorArray, this array has no WrkUnit attribute and no unit field; DataServer
         /// publishes it with unit ID 0.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Molecular weight"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         unsafe public double[] MolecularWeightArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_MolecularWeight(i);
                 return a;
             }

         }

         /// <summary>
         /// Molar volume maps to MolarVolumeUnit through the 16193 literal.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Molar volume"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16193)]
         unsafe public double[] MolarVolumeArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
                 for (int i = 0; i < (int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
                     a[i] = get_MolarVolume(i);
                 return a;
             }

         }

         /// <summary>
         /// The black-oil results from here on are sized by FLD_PVT_NBO_PHASES rather than
         /// FLD_PVT_NPHASES. An index valid for these arrays is not necessarily valid for the
         /// arrays above, and the reverse also holds.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("GOR"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16197)]
         unsafe public double[] GORArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES];
                 for (int i = 0; i < (int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES; ++i)
                     a[i] = get_GOR(i);
                 return a;
             }

         }

         [PxManagedUtils.WrkBrowseable(false)]
         [Description("CGR"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16198)]
         unsafe public double[] CGRArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES];
                 for (int i = 0; i < (int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES; ++i)
                     a[i] = get_CGR(i);
                 return a;
             }

         }

         /// <summary>
         /// Read by DataServer and sent under the key "OilGravity", so the name a consumer sees
         /// differs from this property's name.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Oil Gravity"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16199)]
         unsafe public double[] OilAPIArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES];
                 for (int i = 0; i < (int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES; ++i)
                     a[i] = get_OilAPI(i);
                 return a;
             }

         }

         /// <summary>
         /// Sent by DataServer under the key "AvgGasGravity", with unit ID 16200, which equals
         /// GasGravityUnit.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Average Gas Gravity"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         [PxManagedUtils.WrkUnit(16200)]
         unsafe public double[] GasGravityArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES];
                 for (int i = 0; i < (int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES; ++i)
                     a[i] = get_GasGravity(i);
                 return a;
             }

         }

         /// <summary>
         /// Unlike the other arrays, this one fills each slot through the class indexer this[i]
         /// rather than a named getter. It uses the black-oil phase count and carries no unit
         /// attribute.
         /// </summary>
         [PxManagedUtils.WrkBrowseable(false)]
         [Description("Mole fraction of surface oil"), Category("CCE calculation results"), PVTPDataType(PVTPDataType.Output, false), Browsable(true)]
         unsafe public double[] MoleFracSurfaceOilArray
         {
             get
             {
                 double[] a = new double[(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES];
                 // Each slot i is read from the indexer at the same position, so slot 0 holds
                 // this[0].
                 for (int i = 0; i < (int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES; ++i)
                     a[i] = this[i];
                 return a;
             }

         }
        #endregion

        /// <summary>
        /// Reads every result property into a local and passes it to osData.ds as a ref argument,
        /// together with a string key and a RslvOpenServerVarID built from ContextId and a unit ID.
        /// After every call except the last, a nonzero return ends the method with that code. The
        /// last call's code is returned as is, so the method returns 0 only when every call
        /// returned 0. The order of calls fixes the order in which keys reach osData.
        /// </summary>
        override unsafe public int DataServer (RslvOpenServerData osData)
		{       	

			/* make copies as arrays of type double */
			double [] temp_ZFactorArray = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			// Each of these loops indexes the property once per element, and every property read
			// builds a complete new array before one element is taken from it.
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_ZFactorArray[i] = ZFactorArray[i];
            		
			double [] temp_DensityArray = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_DensityArray[i] = DensityArray[i];

			double [] temp_FVFArray = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_FVFArray[i] = FVFArray[i];
            		
			double [] temp_ViscosityArray = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_ViscosityArray[i] = ViscosityArray[i];

			double [] temp_EnthalpyPerMoleArray  = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_EnthalpyPerMoleArray[i] = EnthalpyPerMoleArray[i];

			double [] temp_EntropyPerMoleArray  = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_EntropyPerMoleArray[i] = EntropyPerMoleArray[i];

			double [] temp_EnthalpyArray  = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_EnthalpyArray[i] = EnthalpyArray[i];

			double [] temp_EntropyArray  = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_EntropyArray[i] = EntropyArray[i];

			double [] temp_CpArray                      = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_CpArray[i] = CpArray[i];

			double [] temp_CvArray                      = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_CvArray[i] = CvArray[i];

			double [] temp_JTCoeffArray                 = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_JTCoeffArray[i] = JTCoeffArray[i];

			double [] temp_SpeedOfSoundArray            = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_SpeedOfSoundArray[i] = SpeedOfSoundArray[i];

			double [] temp_ThermalConductivityArray     = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_ThermalConductivityArray[i] = ThermalConductivityArray[i];

			double [] temp_MolecularWeightArray         = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_MolecularWeightArray[i] = MolecularWeightArray[i];

			double [] temp_MolarVolumeArray = new double[(int)FLD_PVT_PHASE.FLD_PVT_NPHASES];
			for (int i=0; i<(int)FLD_PVT_PHASE.FLD_PVT_NPHASES; ++i)
				temp_MolarVolumeArray[i] = MolarVolumeArray[i];

			// The black-oil copies use FLD_PVT_NBO_PHASES for both allocation and loop bound,
			// matching the length of the properties they read.
			double [] temp_GORArray = new double[(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES];
			for (int i=0; i<(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES; ++i)
				temp_GORArray[i] = GORArray[i];

			double [] temp_CGRArray = new double[(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES];
			for (int i=0; i<(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES; ++i)
				temp_CGRArray[i] = CGRArray[i];

			double [] temp_OilAPIArray = new double[(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES];
			for (int i=0; i<(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES; ++i)
				temp_OilAPIArray[i] = OilAPIArray[i];

			double [] temp_GasGravityArray = new double[(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES];
			for (int i=0; i<(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES; ++i)
				temp_GasGravityArray[i] = GasGravityArray[i];

			double [] temp_MoleFracSurfaceOilArray = new double[(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES];
			for (int i=0; i<(int)FLD_PVT_BO_PHASE.FLD_PVT_NBO_PHASES; ++i)
				temp_MoleFracSurfaceOilArray[i] = MoleFracSurfaceOilArray[i];

            // pass all access vars - scalars
            double temp_StagePressure = StagePressure;
            // Scalars go first, each copied to a local because a property cannot be passed by ref.
            // The unit field is cast from uint to int for the variable ID; all current values are
            // far below int.MaxValue.
            int rtn = osData.ds("StagePressure", ref temp_StagePressure, new RslvOpenServerVarID(ContextId, (int)StagePressureUnit));
            if (rtn != 0)
                return rtn;
            double temp_StageTemperature = StageTemperature;
            rtn = osData.ds("StageTemperature", ref temp_StageTemperature, new RslvOpenServerVarID(ContextId, (int)StageTemperatureUnit));
            if (rtn != 0)
                return rtn;
            double temp_SaturationPressure = SaturationPressure;
            rtn = osData.ds("SaturationPressure", ref temp_SaturationPressure, new RslvOpenServerVarID(ContextId, (int)SaturationPressureUnit));
            if (rtn != 0)
                return rtn;
            double temp_PSATdensity = PSATdensity;
            rtn = osData.ds("PSATdensity", ref temp_PSATdensity, new RslvOpenServerVarID(ContextId, (int)PSATdensityUnit));
            if (rtn != 0)
                return rtn;
            double temp_VapourFraction = VapourFraction;
            // The fraction scalars here and below pass 0 as the unit ID. None of them has a
            // registered unit field in CreateUnits.
            rtn = osData.ds("VapourFraction", ref temp_VapourFraction, new RslvOpenServerVarID(ContextId, 0));
            if (rtn != 0)
                return rtn;
            double temp_VolumeVapourFraction = VolumeVapourFraction;
            rtn = osData.ds("VolumeVapourFraction", ref temp_VolumeVapourFraction, new RslvOpenServerVarID(ContextId, 0));
            if (rtn != 0)
                return rtn;

		double temp_LiquidDropout = LiquidDropout;
		rtn = osData.ds("LiquidDropout", ref temp_LiquidDropout, new RslvOpenServerVarID(ContextId, 0));
		if (rtn != 0)
			return rtn;
		double temp_LiquidDropoutPercentPSAT = LiquidDropoutPercentPSAT;
		rtn = osData.ds("LiquidDropoutPercentPSAT", ref temp_LiquidDropoutPercentPSAT, new RslvOpenServerVarID(ContextId, 0));
		if (rtn != 0)
			return rtn;
		
            double temp_ReservoirCGR = ReservoirCGR;
            rtn = osData.ds("ReservoirCGR", ref temp_ReservoirCGR, new RslvOpenServerVarID(ContextId, (int)ReservoirCGRUnit));
            if (rtn != 0)
                return rtn;

	
            // Arrays are passed by ref as the local copies, not as the property values themselves.
            // ZFactor goes with unit ID 0, consistent with its property having no WrkUnit
            // attribute.
            rtn = osData.ds("ZFactor", ref temp_ZFactorArray, new RslvOpenServerVarID(ContextId, 0));
            if (rtn != 0)
                return rtn;
            rtn = osData.ds("Density", ref temp_DensityArray, new RslvOpenServerVarID(ContextId, (int)DensityUnit));
            if (rtn != 0)
                return rtn;
            rtn = osData.ds("FVF", ref temp_FVFArray, new RslvOpenServerVarID(ContextId, (int)FVFUnit));
			if (rtn != 0)
				return rtn;
            rtn = osData.ds("Viscosity", ref temp_ViscosityArray, new RslvOpenServerVarID(ContextId, (int)ViscosityUnit));
			if (rtn != 0)
				return rtn;
			rtn = osData.ds("EnthalpyPerMole", ref temp_EnthalpyPerMoleArray, new RslvOpenServerVarID(ContextId, (int)EnthalpyPerMoleUnit));
			if (rtn != 0)
				return rtn;
			rtn = osData.ds("EntropyPerMole", ref temp_EntropyPerMoleArray, new RslvOpenServerVarID(ContextId, (int)EntropyPerMoleUnit));
			if (rtn != 0)
				return rtn;

			/* Mass Units */
			rtn = osData.ds("Enthalpy", ref temp_EnthalpyArray, new RslvOpenServerVarID(ContextId, (int)EnthalpyUnit));
			if (rtn != 0)
				return rtn;
			rtn = osData.ds("Entropy", ref temp_EntropyArray, new RslvOpenServerVarID(ContextId, (int)EntropyUnit));
			if (rtn != 0)
				return rtn;
			rtn = osData.ds("Cp", ref temp_CpArray, new RslvOpenServerVarID(ContextId, (int)CpUnit));
			if (rtn != 0)
				return rtn;
			rtn = osData.ds("Cv", ref temp_CvArray, new RslvOpenServerVarID(ContextId, (int)CvUnit));
			if (rtn != 0)
			return rtn;
			rtn = osData.ds("JTCoeff", ref temp_JTCoeffArray, new RslvOpenServerVarID(ContextId, (int)JTCoeffUnit));
			if (rtn != 0)
				return rtn;
			rtn = osData.ds("SpeedOfSound", ref temp_SpeedOfSoundArray, new RslvOpenServerVarID(ContextId, (int)SpeedOfSoundUnit));
			if (rtn != 0)
				return rtn;
			rtn = osData.ds("ThermalConductivity", ref temp_ThermalConductivityArray, new RslvOpenServerVarID(ContextId, (int)ThermalConductivityUnit));
			if (rtn != 0)
				return rtn;

			// MolecularWeight is the second full-phase array sent with unit ID 0.
			rtn = osData.ds("MolecularWeight", ref temp_MolecularWeightArray, new RslvOpenServerVarID(ContextId, 0));		
			if (rtn != 0)
				return rtn;

			rtn = osData.ds("MolarVolume", ref temp_MolarVolumeArray, new RslvOpenServerVarID(ContextId, (int)MolarVolumeUnit));
			if (rtn != 0)
				return rtn;
		
	
			// IFT and the two ideal oil densities are scalars sent between the full-phase arrays
			// and the black-oil arrays. IFTUnit is registered in CreateUnits, but no property
			// carries the 16194 literal.
			double temp_IFT = IFT;
			rtn = osData.ds("IFT", ref temp_IFT, new RslvOpenServerVarID(ContextId, (int)IFTUnit));
			if (rtn != 0)
				return rtn;

			double temp_CostaldOilDensity = CostaldOilDensity;
			rtn = osData.ds("CostaldOilDensity", ref temp_CostaldOilDensity  , new RslvOpenServerVarID(ContextId, (int)CostaldOilDensityUnit));
			if (rtn != 0)
				return rtn;
			double temp_StandingKatzOilDensity = StandingKatzOilDensity;
			rtn = osData.ds("StandingKatzOilDensity", ref temp_StandingKatzOilDensity , new RslvOpenServerVarID(ContextId, (int)StandingKatzOilDensityUnit));
			if (rtn != 0)
				return rtn;

			rtn = osData.ds("GOR", ref temp_GORArray, new RslvOpenServerVarID(ContextId, (int)GORUnit));
			if (rtn != 0)
				return rtn;
			rtn = osData.ds("CGR", ref temp_CGRArray, new RslvOpenServerVarID(ContextId, (int)CGRUnit));
			if (rtn != 0)
				return rtn;
			// The key "OilGravity" differs from the property name, so renaming OilAPIArray leaves
			// what osData receives unchanged, while editing this string changes it.
			rtn = osData.ds("OilGravity", ref temp_OilAPIArray, new RslvOpenServerVarID(ContextId, (int)OilAPIUnit));
			if (rtn != 0)
				return rtn;
			// The "AvgGasGravity" key likewise differs from GasGravityArray.
			rtn = osData.ds("AvgGasGravity", ref temp_GasGravityArray, new RslvOpenServerVarID(ContextId, (int)GasGravityUnit));
			if (rtn != 0)
				return rtn;
			// The last array sent, with unit ID 0, taken from the copy filled through the indexer.
			rtn = osData.ds("MoleFracSurfaceOil", ref temp_MoleFracSurfaceOilArray, new RslvOpenServerVarID(ContextId, 0));
			if (rtn != 0)
				return rtn;

                // The vapour-to-liquid and water/hydrocarbon fraction scalars all use unit ID 0.
                double temp_VapourToLiquidFraction = VapourToLiquidFraction;
                rtn = osData.ds("VapourToLiquidFraction", ref temp_VapourToLiquidFraction, new RslvOpenServerVarID(ContextId, 0));
                if (rtn != 0)
				return rtn;
                double temp_VolumeVapourToLiquidFraction = VolumeVapourToLiquidFraction;
                rtn = osData.ds("VolumeVapourToLiquidFraction", ref temp_VolumeVapourToLiquidFraction, new RslvOpenServerVarID(ContextId, 0));
                if (rtn != 0)
				return rtn;

		double temp_WaterInGasFraction = WaterInGasFraction;
		rtn = osData.ds("WaterInGasFraction", ref temp_WaterInGasFraction, new RslvOpenServerVarID(ContextId, 0));
		if (rtn != 0)
			return rtn;
		double temp_WaterInOilFraction = WaterInOilFraction;
		rtn = osData.ds("WaterInOilFraction", ref temp_WaterInOilFraction, new RslvOpenServerVarID(ContextId, 0));
		if (rtn != 0)
		    return rtn;
		double temp_HCInWaterFraction = HCInWaterFraction;
		rtn = osData.ds("HCInWaterFraction", ref temp_HCInWaterFraction, new RslvOpenServerVarID(ContextId, 0));
		if (rtn != 0)
		    return rtn;
		
		double temp_WetGasDensity = WetGasDensity;
		// The wet-gas keys carry a "PVTP" prefix that the corresponding properties and unit fields
		// lack.
		rtn = osData.ds("PVTPWetGasDensity", ref temp_WetGasDensity, new RslvOpenServerVarID(ContextId, (int)WetGasDensityUnit));
		if (rtn != 0)
			return rtn;
		double temp_WetGasEnthalpyPerPound = WetGasEnthalpyPerPound;
		rtn = osData.ds("PVTPWetGasEnthalpyPerPound", ref temp_WetGasEnthalpyPerPound, new RslvOpenServerVarID(ContextId, (int)WetGasEnthalpyPerPoundUnit));
		if (rtn != 0)
			return rtn;
		double temp_WetGasEnthalpyPerMole = WetGasEnthalpyPerMole;
		rtn = osData.ds("PVTPWetGasEnthalpyPerMole", ref temp_WetGasEnthalpyPerMole, new RslvOpenServerVarID(ContextId, (int)WetGasEnthalpyPerMoleUnit));
		if (rtn != 0)
			return rtn;
		double temp_WetGasCp = WetGasCp;
		rtn = osData.ds("PVTPWetGasCp", ref temp_WetGasCp, new RslvOpenServerVarID(ContextId, (int)WetGasCpUnit));
		if (rtn != 0)
			return rtn;
		double temp_TotalEnthalpy = TotalEnthalpy;
		rtn = osData.ds("TotalEnthalpy", ref temp_TotalEnthalpy, new RslvOpenServerVarID(ContextId, (int)TotalEnthalpyUnit));
		if (rtn != 0)
			return rtn;
		double temp_TotalCp = TotalCp;
		// The last call's result is not tested here; the return below passes it straight back.
		rtn = osData.ds("TotalCp", ref temp_TotalCp, new RslvOpenServerVarID(ContextId, (int)TotalCpUnit));

			// On reaching here rtn holds the TotalCp call's code: 0 if that call returned 0,
			// otherwise its nonzero code.
			return rtn;
		}

	}
}
