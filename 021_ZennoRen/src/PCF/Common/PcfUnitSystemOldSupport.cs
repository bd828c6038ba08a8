using System;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// This static class will contain the methods for mapping 
    /// the old unitSign to the new unitSign, which are
    /// are different.
    /// 
    /// For instance, the old unit sign for cubic meter per hour is m3/h,
    /// but it is m3^/h in the new unit system.
    /// 
    /// In addition, the existing method convertOld2NewUnit() in the old unit system class
    /// will be used to convert the unit systems between the correspoding old and new 
    /// unit systems.
    /// 
    /// The main aim of this class is to directly map the old unitSign to the new UnitSign.
    /// It is NOT good to hard codes here, but it provides a way to implement a soft migration.
    /// 
    /// When the unitMgr (UI) reads unit settings and will set up the new settings for
    /// the current fromat dialog / user preference, this class is used to:
    /// 
    /// 1) read existing unit setting and both old unitClassId and unitId,
    /// 
    /// 2) the old unitClassId will be mapped to the new unitClassName and unit group name,
    /// 
    /// 3) the old UnitId will be converted toUnitSign, and it will be transfered to
    /// the new UnitSign.
    /// </summary>
    static internal class PcfUnitSystemOldSupport
    {
        #region Methods

        /// <summary>
        /// Derive the new unit setting only based on the old 
        /// unitClassId and unitId.
        /// 
        /// Note: The new units are NOT added respectively.
        /// </summary>
        /// <param name="unitClassIdOld"></param>
        /// <param name="unitIdOld"></param>
        /// <returns></returns>
        static public UnitSetting GetUnitSetting(
            Int32 unitClassIdOld, Int32 unitIdOld)
        {
            // Map to the new unitGroupName
            UnitGroupName unitGroupName =
                GetUnitGroupName_ByUnitClassIdOld(unitClassIdOld, true);

            // The class name is looked up here only so that an unknown class id throws; its value
            // is not used further.
            UnitClassName unitClassName =
                GetUnitClassName_ByUnitClassIdOld(unitClassIdOld, true);

            // Only the group name and the unit id decide the resulting setting.
            return GetUnitSetting(
                unitGroupName, unitIdOld, true);
        }

        /// <summary>
        /// Derive the unit setting based on the new unit group name and
        /// the old unitId.
        /// </summary>
        /// <param name="unitGroupName"></param>
        /// <param name="unitIdOld"></param>        
        /// <returns></returns>
        static public UnitSetting GetUnitSetting(
            UnitGroupName unitGroupName, Int32 unitIdOld)
        {
            // This overload always throws on an unknown unit id.
            return GetUnitSetting(
                unitGroupName, unitIdOld, true);
        }

        /// <summary>
        /// The unit is first looked up by group and sign with no class, so the class comes from the
        /// unit that is found.
        /// </summary>
        static public UnitSetting GetUnitSetting(
            UnitGroupName unitGroupName, Int32 unitIdOld, bool throwException)
        {
            // Map to the new UnitSign
            UnitSign unitSign =
                GetUnitSign_ByUnitIdOld(unitIdOld, throwException);

            // unitSign is null only if the sign lookup can return null; an unknown id itself gives
            // UnitSign.None or throws.
            Unit unit;

            if (unitSign != null)
            {
                // Get the unit orginzed into a unit class 
                unit = UnitSystem.UnitSys.GetUnit(unitGroupName, null, unitSign);

                // Check whether we can find from the new unit system
                if (unit == null)
                {
                    // Check whether it is PumpSpeed and ratio,
                    // this case is used in the fMiscLookupEdit dialog by requirement.
                    if (UnitGroupName.IsEqual(
                        unitGroupName, UnitGroupName.PumpSpecificSpeed) &&
                        unitIdOld == 0)
                    {
                        // For PumpSpecificSpeed with old id 0, which maps to NonDim, the base unit
                        // of the group is used instead of throwing.
                        UnitGroup unitGrp =
                            UnitSystem.UnitSys.GetUnitGroup(unitGroupName);

                        // The base unit of the group's base class serves as the default.
                        unit = unitGrp.BaseUnitClass.BaseUnit;

                        // Return the derived new unit setting
                        return new UnitSetting(
                            unitGroupName,
                            unit.ParentUnitClassName, unit.UnitSign);
                    }
                    else // Others, report the problem.
                    {
                        // Any other sign that cannot be found in the group is an error, whether or
                        // not throwException is set.
                        throw new PcfSystemException(
                            ReflectionLib.GetMethodFullName(1,
                                "Cannot map uniIdOld = {0} " +
                                "(corresponding to unitSign = '{1}') " +
                                "to UnitGroupName = {2}.",
                                new object[] { unitIdOld, unitSign, unitGroupName }));
                    }
                }

                // Return the derived new unit setting
                return new UnitSetting(
                     unitGroupName,
                     unit.ParentUnitClassName, unit.UnitSign);
            }
            else
            {
                // Reset to the base unit setting
                UnitGroup unitGrp = UnitSystem.UnitSys.GetUnitGroup(unitGroupName);
                // A null sign falls back to the group's base unit.
                unit = unitGrp.BaseUnitClass.BaseUnit;

                // Return the derived new unit setting
                return new UnitSetting(
                    unitGroupName,
                    unit.ParentUnitClassName, unit.UnitSign);
            }
        }
        
        /// <summary>
        /// Unlike the group-based overloads, this one takes the class straight from the old class
        /// id, as long as that class holds the sign.
        /// </summary>
        static public UnitSetting GetUnitSetting(
            Int32 unitClassIdOld, Int32 unitIdOld, bool throwException)
        {
            // Map to the new unitGroupName
            UnitGroupName unitGroupName =
                GetUnitGroupName_ByUnitClassIdOld(unitClassIdOld, throwException);

            // With throwException false, an unknown class id gives UnitClassName.None instead of
            // throwing.
            UnitClassName unitClassName =
                GetUnitClassName_ByUnitClassIdOld(unitClassIdOld, throwException);

            // With throwException false, an unknown unit id gives UnitSign.None instead of
            // throwing.
            UnitSign unitSign = 
                GetUnitSign_ByUnitIdOld(unitIdOld, throwException);
            
            // Get the unit orginzed into a unit class
            if (unitGroupName != null && unitClassName != null && unitSign != null &&
                unitGroupName != UnitGroupName.None && unitClassName != UnitClassName.None &&
                unitSign != UnitSign.None)
            {
                // A sign that the class does not hold goes through the group overload, which finds
                // its class in the group, gives the base unit for PumpSpecificSpeed with old id 0,
                // or throws.
                if (UnitSystem.UnitSys.GetUnit(
                    unitGroupName, unitClassName, unitSign) == null)
                {
                    return GetUnitSetting(unitGroupName, unitIdOld, throwException);
                }

                // Return the derived new unit setting
                return new UnitSetting(
                    unitGroupName,
                    unitClassName, unitSign);
            }
            else // Reset to base unit if any null or None
            {
                // Reset to the base unit setting
                UnitGroup unitGrp = UnitSystem.UnitSys.GetUnitGroup(unitGroupName);
                // This fallback uses unitGroupName as it is; the group is looked up even if it is
                // null.
                Unit unit = unitGrp.BaseUnitClass.BaseUnit;

                // Return the derived new unit setting
                return new UnitSetting(
                    unitGroupName,
                    unit.ParentUnitClassName, unit.UnitSign);
            }
        }

        /// <summary>
        /// This overload throws on any unmapped class id.
        /// </summary>
        static public UnitGroupName GetUnitGroupName_ByUnitClassIdOld(
            Int32 unitClassIdOld)
        {
            // The mapping to a group always throws for an unknown id.
            return GetUnitGroupName_ByUnitClassIdOld(unitClassIdOld, true);
        }

        /// <summary>
        /// Return the new unit group name based on the old unitClassId.
        /// </summary>
        /// <param name="unitClassIdOld"></param>
        /// <param name="throwException"></param>
        /// <returns></returns>
        static public UnitGroupName GetUnitGroupName_ByUnitClassIdOld(
            Int32 unitClassIdOld, bool throwException)
        {
            // Old class ids are not all present in order: 6 to 9 are absent, and every id missing
            // from this switch falls to the default branch.
            switch (unitClassIdOld)
            {
                // Ids 0 to 5 cover the pump quantities.
                case 0:
                    return UnitGroupName.PumpFlow;
                case 1:
                    return UnitGroupName.PumpHead;
                case 2:
                    return UnitGroupName.PumpEfficiency;
                case 3:
                    return UnitGroupName.PumpNpsh;
                case 4:
                    return UnitGroupName.PumpPower;
                case 5:
                    return UnitGroupName.PumpSpecificSpeed;

                
                // From here on the cases are listed out of numeric order; the ids, not their
                // position, decide the mapping.
                case 10:
                    return UnitGroupName.Dimension;

                // Old id 15 is the general pressure class; ids 25 and 26 map to suction and
                // discharge pressure.
                case 15:
                    return UnitGroupName.FluidPressure;

                // Old id 23 maps to fluid temperature.
                case 23:
                    return UnitGroupName.FluidTemperature;

                // Old id 14 maps to force.
                case 14:
                    return UnitGroupName.Force;

                // Old id 11 maps to area.
                case 11:
                    return UnitGroupName.Area;

                // Old id 12 maps to volume.
                case 12:
                    return UnitGroupName.Volume;

                // Old id 13 maps to mass.
                case 13:
                    return UnitGroupName.Mass;

                // Old id 17 maps to energy.
                case 17:
                    return UnitGroupName.Energy;

                // Old id 18 maps to kinematic viscosity.
                case 18:
                    return UnitGroupName.FluidKinViscosity;

                // Old id 19 maps to electric voltage.
                case 19:
                    return UnitGroupName.ElectricVoltage; 

                // Old id 20 maps to electric current.
                case 20:
                    return UnitGroupName.ElectricCurrent;

                // Old id 22 maps to pump speed here, while the class-name mapping gives Revolution
                // for it.
                case 22:
                    return UnitGroupName.PumpSpeed;

                // Old id 24 maps to noise level.
                case 24:
                    return UnitGroupName.NoiseLevel;

                // Old id 16 maps to fluid density.
                case 16:
                    return UnitGroupName.FluidDensity;

                // Old id 25 maps to suction pressure.
                case 25:
                    return UnitGroupName.SuctionPressure;

                // Old id 26 maps to discharge pressure.
                case 26:
                    return UnitGroupName.DischargePressure;

                // Old id 27 maps to solid-borne.
                case 27:
                    return UnitGroupName.SolidBorne;

                // Old id 21 maps to gravity.
                case 21:
                    return UnitGroupName.Gravity;

                // Old id 28 maps to mass flow.
                case 28:
                    return UnitGroupName.MassFlow;

                // Old id 29 maps to dynamic viscosity.
                case 29:
                    return UnitGroupName.FluidDynViscosity;
                                    
                // For an unknown id, throwException decides between throwing and returning None.
                default:
                    // The message names the old class id so the unmapped value can be identified.
                    if (throwException)
                    {
                        throw new PcfSystemException(
                            ReflectionLib.GetMethodFullName(1,
                                "Cannot map UClass = {0} " +
                                "to UnitGroupName.",
                                new object[] { unitClassIdOld }));
                    }
                    // Callers that pass throwException false must handle UnitGroupName.None.
                    return UnitGroupName.None;
            } // end of switch

        }

        /// <summary>
        /// This switch must cover the same ids as GetUnitGroupName_ByUnitClassIdOld so that a group
        /// and a class always come as a pair.
        /// </summary>
        static public UnitClassName GetUnitClassName_ByUnitClassIdOld(
            Int32 unitClassIdOld, bool throwException)
        {
            // The class names are more specific than the groups, for example 0 gives VolumeFlow
            // within PumpFlow.
            switch (unitClassIdOld)
            {
                // Ids 0 to 5 cover the pump quantities.
                case 0:
                    return UnitClassName.VolumeFlow;
                case 1:
                    return UnitClassName.Head;
                case 2:
                    return UnitClassName.Efficiency;
                case 3:
                    return UnitClassName.Npsh;
                case 4:
                    return UnitClassName.Power;
                case 5:
                    return UnitClassName.SpecificSpeed;

                // Old id 10 maps to the Length class within the Dimension group.
                case 10:
                    return UnitClassName.Length;

                // Old id 15 maps to pressure.
                case 15:
                    return UnitClassName.Pressure;

                // Old id 23 maps to temperature.
                case 23:
                    return UnitClassName.Temperature;

                // Old id 14 maps to force.
                case 14:
                    return UnitClassName.Force;

                // Old id 11 maps to area.
                case 11:
                    return UnitClassName.Area;

                // Old id 12 maps to volume.
                case 12:
                    return UnitClassName.Volume;

                // Old id 13 maps to mass.
                case 13:
                    return UnitClassName.Mass;

                // Old id 17 maps to energy.
                case 17:
                    return UnitClassName.Energy;

                // Old id 18 maps to kinematic viscosity.
                case 18:
                    return UnitClassName.KinViscosity;

                // Old id 19 maps to electric voltage.
                case 19:
                    return UnitClassName.ElectricVoltage;

                // Old id 20 maps to electric current.
                case 20:
                    return UnitClassName.ElectricCurrent;

                // Old id 22 maps to Revolution, matching the PumpSpeed group.
                case 22:
                    return UnitClassName.Revolution;

                // Old id 24 maps to noise level.
                case 24:
                    return UnitClassName.NoiseLevel;

                // Old id 16 maps to density.
                case 16:
                    return UnitClassName.Density;

                // Old id 25 maps to suction pressure.
                case 25:
                    return UnitClassName.SuctionPressure;

                // Old id 26 maps to discharge pressure.
                case 26:
                    return UnitClassName.DischargePressure;

                // Old id 27 maps to solid-borne.
                case 27:
                    return UnitClassName.SolidBorne;

                // Old id 21 maps to gravity.
                case 21:
                    return UnitClassName.Gravity;
                
                // Old id 28 maps to mass flow.
                case 28:
                    return UnitClassName.MassFlow;

                // Old id 29 maps to dynamic viscosity.
                case 29:
                    return UnitClassName.DynViscosity;
                
                // Unknown ids throw or return UnitClassName.None, depending on throwException.
                default:
                    // The message text here mentions UnitGroupName even though this method maps to
                    // UnitClassName.
                    if (throwException)
                    {
                        throw new PcfSystemException(
                            ReflectionLib.GetMethodFullName(1,
                                "Cannot map UClass = {0} " +
                                "to UnitGroupName.",
                                new object[] { unitClassIdOld }));
                    }

                    // Callers that pass throwException false must handle UnitClassName.None.
                    return UnitClassName.None;
            } // end of switch

        }

        /// <summary>
        /// Return the new unit sign from the old unitId.
        /// </summary>
        /// <param name="unitIdOld"></param>
        /// <param name="throwException"></param>
        /// <returns></returns>
        static public UnitSign GetUnitSign_ByUnitIdOld(
            Int32 unitIdOld, bool throwException)
        {
            // Old unit ids are grouped in numbered blocks per old class, with gaps between blocks;
            // every gap id falls to the default branch.
            switch (unitIdOld)
            {
                // UClass = fNone
                case 0:
                    // Id 0 is a dimensionless unit, which GetUnitSetting handles specially for
                    // pump specific speed.
                    return UnitSign.NonDim;

                // UClass = fFlow
                case 1:
                    // Ids 1 to 6 are the flow units.
                    return UnitSign.m3_h;
                case 2:
                    return UnitSign.m3_s;
                case 3:
                    return UnitSign.l_s;
                case 4:
                    return UnitSign.USGPM;
                case 5:
                    return UnitSign.USMBL_D;
                case 6:
                    return UnitSign.IGPM;

                // UClass = fHead
                case 7:
                    // Ids 7 and 8 are the head units.
                    return UnitSign.head_m;
                case 8:
                    return UnitSign.head_ft;

                // UClass = fEfficiency
                case 9:
                    // Id 9 is the efficiency unit.
                    return UnitSign.percent;

                // UClass = fPower
                case 10:
                    // Ids 10 to 13 are the power units.
                    return UnitSign.Watt;
                case 11:
                    return UnitSign.kWatt;
                case 12:
                    return UnitSign.MWatt;
                case 13:
                    return UnitSign.BHP;

                // UClass = fNspecf
                case 14:
                    // Ids 14 and 15 are the specific-speed units.
                    return UnitSign.nq;
                case 15:
                    return UnitSign.NsUS;

                // UClass = fNpsh
                case 16:
                    // The single NPSH id maps to a volume-flow sign.
                    return UnitSign.ft3_s;


                // UClass = fDensity
                case 20:
                    // Ids 20 to 22 are the density units; 17 to 19 have no mapping.
                    return UnitSign.kg_m3;
                case 21:
                    return UnitSign.lb_ft3;
                case 22:
                    return UnitSign.lb_in3;

                // UClass = fRevolution
                case 25:
                    // rpm and one_min are distinct signs with the same dimension, as are rps and
                    // one_sec; each old id keeps its own sign.
                    return UnitSign.rpm; // [1 / min]
                case 26:
                    return UnitSign.rps; // [1 / s]
                case 27:
                    return UnitSign.one_min; // [1 / min]
                case 28:
                    return UnitSign.one_sec; // [1 / s]

                // UClass = fPressure
                case 30:
                    // Ids 30 to 42 are the pressure units.
                    return UnitSign.bar;
                case 31:
                    return UnitSign.mbar;
                case 32:
                    return UnitSign.mWC;
                case 33:
                    return UnitSign.mHG;
                case 34:
                    return UnitSign.mmWC;
                case 35:
                    return UnitSign.mmHG;
                case 36:
                    return UnitSign.lb_sqft;
                case 37:
                    return UnitSign.lb_sqin;
                case 38:
                    return UnitSign.N_m2;
                case 39:
                    return UnitSign.Pa;
                case 40:
                    return UnitSign.MPa;
                case 41:
                    return UnitSign.ftWC;
                case 42:
                    return UnitSign.inHG;

                 // UClass = fTemperature
                case 50:
                    // Deg is a separate sign from Celsius and is kept as its own mapping.
                    return UnitSign.Celsius;
                case 51:
                    return UnitSign.Deg;
                case 52:
                    return UnitSign.Farenheit;
                case 53:
                    return UnitSign.Kelvin;
                case 54:
                    return UnitSign.Rankin;

                  // UClass = fGravity
                case 60:
                    // Ids 60 and 61 are the gravity units.
                    return UnitSign.m_s2;
                case 61:
                    return UnitSign.ft_s2;

                // UClass = fForce
                case 65:
                    // Ids 65 to 67 are the force units.
                    return UnitSign.Newton;
                case 66:
                    return UnitSign.kNewton;
                case 67:
                    return UnitSign.lbf;


                // UClass = fMass
                case 70:
                    // Ids 70 and 71 are the mass units.
                    return UnitSign.kg;
                case 71:
                    return UnitSign.lb;

                // UClass = fVolume
                case 80:
                    // Ids 80 to 85 are the volume units.
                    return UnitSign.m3; // cubic meter
                case 81:
                    return UnitSign.cuin;
                case 82:
                    return UnitSign.cuft;
                case 83:
                    return UnitSign.cuyd;
                case 84:
                    return UnitSign.USgallon; // US gallon
                case 85:
                    return UnitSign.Britgallon; // Imperial gallon

                // UClass = fArea
                case 90:
                    // Ids 90 to 95 are the area units.
                    return UnitSign.m2;
                case 91:
                    return UnitSign.sqin;
                case 92:
                    return UnitSign.sqft;
                case 93:
                    return UnitSign.sqyd;
                case 94:
                    return UnitSign.cm2;
                case 95:
                    return UnitSign.mm2;

                // UClass = fKvis
                case 100:
                    // Ids 100 to 104 are the kinematic viscosity units.
                    return UnitSign.m2_s;
                case 101:
                    return UnitSign.mm2_s;
                case 102:
                    return UnitSign.Stokes;
                case 103:
                    return UnitSign.cStokes;
                case 104:
                    return UnitSign.ft2_s;

                // UClass = fVoltage
                case 110:
                    // Ids 110 to 112 are the voltage units.
                    return UnitSign.Volt; // [V]
                case 111:
                    return UnitSign.mVolt; // [mV]
                case 112:
                    return UnitSign.kVolt; // [kV]

                // fCurrent
                case 115:
                    // Ids 115 to 117 are the current units.
                    return UnitSign.Ampere; // [A]
                case 116:
                    return UnitSign.mAmpere; // [mA]
                case 117:
                    return UnitSign.kAmpere; // [kA]

                // UClass = fEnergy
                case 120:
                    // Ids 120 to 126 are the energy units.
                    return UnitSign.Joule; // [J]
                case 121:
                    return UnitSign.kJoule; // [kJ]
                case 122:
                    return UnitSign.kWh; // [kWh]
                case 123:
                    return UnitSign.kcal; // [kcal]
                case 124:
                    return UnitSign.BTU; // British Thermal Unit [BTU]
                case 125:
                    return UnitSign.ftlb; // Foot Pound-force [ft·lbf]
                case 126:
                    return UnitSign.Nm; // Newton meter [Nm]                

                // UClass = fLength
                case 140:
                    // Ids 140 to 144 are the length units.
                    return UnitSign.m;
                case 141:
                    return UnitSign.mm;
                case 142:
                    return UnitSign.cm;
                case 143:
                    return UnitSign.inch;
                case 144:
                    return UnitSign.ft;

                // UClass = fMassFlow
                case 160:
                    // Ids 160 to 163 are the mass-flow units.
                    return UnitSign.kg_s;
                case 161:
                    return UnitSign.kg_hr;
                case 162:
                    return UnitSign.lb_s;
                case 163:
                    return UnitSign.lb_hr;


                // UClass = fDyVis
                case 190:
                    // Ids 190 to 193 are the dynamic viscosity units.
                    return UnitSign.kg_ms;
                case 191:
                    return UnitSign.lb_fts;
                case 192:
                    return UnitSign.centiPoise; // [cP]
                case 193:
                    return UnitSign.Poise; // [P]

                // Unknown ids throw or return UnitSign.None, depending on throwException.
                default:
                    if (throwException)
                    {
                        throw new PcfSystemException(
                            ReflectionLib.GetMethodFullName(1,
                                "Cannot map UId = {0} " +
                                "to UnitSign.",
                                new object[] { unitIdOld }));
                    }

                    // UnitSign.None is not null, so the three-argument GetUnitSetting still looks
                    // it up in the group and throws if it is not found there.
                    return UnitSign.None;

            } // end of switch
        }

        #endregion
    }
}
