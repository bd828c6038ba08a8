/*
 * Acts as a fixed set of named unit groups built as a class rather than an enum. Each static
 * readonly instance carries a string key, and the private constructor registers every instance in
 * a static list so FromString can look instances up by key. None has an empty key and is also what
 * FromString returns for any unknown key. The TypeConverter attribute links the type to
 * UnitGroupNameConverter, which maps instances to and from their key strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZennoRen.NLib.Common
{
    // UnitGroupName "Enum"
    [TypeConverter(typeof(UnitGroupNameConverter))]
    internal sealed class UnitGroupName
    {
        /// <summary>
        /// Private, so the only instances are the static fields below, and each one registers
        /// itself on creation.
        /// </summary>
        private UnitGroupName(string key)
        {
            m_Key = key;

            m_UnitGroupNames.Add(this);
        }

        #region Static Members

        /// <summary>
        /// Must stay declared above the instance fields: static initializers run in textual order,
        /// and if this list came later the constructors would call Add on null and type
        /// initialization would fail.
        /// </summary>
        private static List<UnitGroupName> m_UnitGroupNames = new List<UnitGroupName>();

        /// <summary>
        /// No instance uses this key, so FromString("HydraulicUnit") returns None.
        /// </summary>
        public const string FilterHydraulicUnit = "HydraulicUnit";

        public const string PumpFlow_Key = "PumpFlow";
        public const string PumpHead_Key = "PumpHead";
        public const string PumpEfficiency_Key = "PumpEfficiency";
        public const string PumpNpsh_Key = "PumpNpsh";
        public const string PumpPower_Key = "PumpPower";
        public const string PumpSpecificSpeed_Key = "PumpSpecificSpeed";
        public const string PumpSpecificSpeedUS_Key = "PumpSpecificSpeedUS";
        public const string PumpSpeed_Key = "PumpSpeed";
        public const string SuctionSpecificSpeed_Key = "SuctionSpecificSpeed";
        public const string VolumeFlow_Key = "VolumeFlow";
        public const string MassFlow_Key = "MassFlow";
        public const string FluidDensity_Key = "FluidDensity";
        public const string FluidPressure_Key = "FluidPressure";
        public const string FluidTemperature_Key = "FluidTemperature";
        public const string FluidKinViscosity_Key = "FluidKinViscosity";
        public const string FluidDynViscosity_Key = "FluidDynViscosity";

        public const string Density_Key = "Density";
        public const string Gravity_Key = "Gravity";
        public const string Temperature_Key = "Temperature";
        public const string Dimension_Key = "Dimension";
        public const string Area_Key = "Area";
        public const string Volume_Key = "Volume";
        public const string Mass_Key = "Mass";
        public const string Force_Key = "Force";
        public const string Pressure_Key = "Pressure";
        public const string SuctionPressure_Key = "SuctionPressure";
        public const string DischargePressure_Key = "DischargePressure";
        public const string Energy_Key = "Energy";
        public const string SpecificHeat_Key = "SpecificHeat";
        public const string ElectricVoltage_Key = "ElectricVoltage";
        public const string ElectricCurrent_Key = "ElectricCurrent";
        public const string NoiseLevel_Key = "NoiseLevel";
        public const string SolidBorne_Key = "SolidBorne";
        public const string MechStress_Key = "MechStress";
        public const string MechTorque_Key = "MechTorque";

        /// <summary>
        /// Registered first, so it sits at index 0, and FromString("") returns it.
        /// </summary>
        public static readonly UnitGroupName None = new UnitGroupName("");

        public static readonly UnitGroupName PumpFlow = new UnitGroupName(PumpFlow_Key);
        public static readonly UnitGroupName PumpHead = new UnitGroupName(PumpHead_Key);
        public static readonly UnitGroupName PumpEfficiency = new UnitGroupName(PumpEfficiency_Key);
        public static readonly UnitGroupName PumpNpsh = new UnitGroupName(PumpNpsh_Key);
        public static readonly UnitGroupName PumpPower = new UnitGroupName(PumpPower_Key);
        public static readonly UnitGroupName PumpSpecificSpeed = new UnitGroupName(PumpSpecificSpeed_Key);
        public static readonly UnitGroupName PumpSpecificSpeedUS = new UnitGroupName(PumpSpecificSpeedUS_Key);
        public static readonly UnitGroupName PumpSpeed = new UnitGroupName(PumpSpeed_Key);
        public static readonly UnitGroupName SuctionSpecificSpeed = new UnitGroupName(SuctionSpecificSpeed_Key);
        public static readonly UnitGroupName VolumeFlow = new UnitGroupName(VolumeFlow_Key);
        public static readonly UnitGroupName MassFlow = new UnitGroupName(MassFlow_Key);
        public static readonly UnitGroupName FluidDensity = new UnitGroupName(FluidDensity_Key);
        public static readonly UnitGroupName FluidPressure = new UnitGroupName(FluidPressure_Key);
        public static readonly UnitGroupName FluidTemperature = new UnitGroupName(FluidTemperature_Key);
        public static readonly UnitGroupName FluidKinViscosity = new UnitGroupName(FluidKinViscosity_Key);
        public static readonly UnitGroupName FluidDynViscosity = new UnitGroupName(FluidDynViscosity_Key);

        public static readonly UnitGroupName Density = new UnitGroupName(Density_Key);
        public static readonly UnitGroupName Gravity = new UnitGroupName(Gravity_Key);
        public static readonly UnitGroupName Temperature = new UnitGroupName(Temperature_Key);
        public static readonly UnitGroupName Dimension = new UnitGroupName(Dimension_Key);
        public static readonly UnitGroupName Area = new UnitGroupName(Area_Key);
        public static readonly UnitGroupName Volume = new UnitGroupName(Volume_Key);
        public static readonly UnitGroupName Mass = new UnitGroupName(Mass_Key);
        public static readonly UnitGroupName Force = new UnitGroupName(Force_Key);
        public static readonly UnitGroupName Pressure = new UnitGroupName(Pressure_Key);
        public static readonly UnitGroupName SuctionPressure = new UnitGroupName(SuctionPressure_Key);
        public static readonly UnitGroupName DischargePressure = new UnitGroupName(DischargePressure_Key);
        public static readonly UnitGroupName Energy = new UnitGroupName(Energy_Key);
        public static readonly UnitGroupName SpecificHeat = new UnitGroupName(SpecificHeat_Key);
        public static readonly UnitGroupName ElectricVoltage = new UnitGroupName(ElectricVoltage_Key);
        public static readonly UnitGroupName ElectricCurrent = new UnitGroupName(ElectricCurrent_Key);
        public static readonly UnitGroupName NoiseLevel = new UnitGroupName(NoiseLevel_Key);
        public static readonly UnitGroupName SolidBorne = new UnitGroupName(SolidBorne_Key);
        public static readonly UnitGroupName MechStress = new UnitGroupName(MechStress_Key);
        public static readonly UnitGroupName MechTorque = new UnitGroupName(MechTorque_Key);

        #endregion Static Members

        #region Properties

        private string m_Key = "";

        public string Key
        {
            get { return m_Key; }
        }

        /// <summary>
        /// Among the defined instances, only None has an empty key.
        /// </summary>
        public bool IsEmpty
        {
            get { return m_Key.Length == 0; }
        }

        #endregion Properties

        #region Methods

        public override string ToString()
        {
            return m_Key;
        }

        public static bool IsNullOrEmpty(UnitGroupName unitGroupName)
        {
            // True for a null reference and for None.
            return unitGroupName == null || unitGroupName.IsEmpty;
        }

        public static UnitGroupName FromString(string unitGroupNameKey)
        {
            // Linear search in registration order using case-sensitive String.Compare: "PumpHead"
            // returns PumpHead, while "pumphead" or a null key matches nothing and yields None.
            if (m_UnitGroupNames != null)
            {
                for (int i = 0; i < m_UnitGroupNames.Count; i++)
                {
                    if (String.Compare(m_UnitGroupNames[i].Key, unitGroupNameKey) == 0)
                        return m_UnitGroupNames[i];
                }
            }
            return None;
        }

        /// Compairs two UnitGroupName objects and returns true if equal, otherwise false
        public static bool IsEqual(UnitGroupName unitGroupNameA, UnitGroupName unitGroupNameB)
        {
            // Two nulls are equal and one null is unequal; otherwise the keys are compared
            // case-sensitively, so two instances with the same key count as equal.
            if (unitGroupNameA == null)
            {
                if (unitGroupNameB != null)
                    return false;
                else
                    return true;
            }
            if (unitGroupNameB == null)
            {
                if (unitGroupNameA != null)
                    return false;
                else
                    return true;
            }

            return String.Compare(unitGroupNameA.Key, unitGroupNameB.Key, false) == 0;
        }

        #endregion Methods
	
    } // class UnitGroupName
}
