/*
 * Defines a fixed set of named unit classes, each identified by a string key, with a converter for
 * string form. The private constructor registers every instance in a static list. FromString looks
 * names up in that list, so each key maps to exactly one shared instance and can be compared by
 * reference. The TypeConverter attribute lets TypeDescriptor.GetConverter find
 * UnitClassNameConverter, so reflection-based string setting and getting, such as in
 * ReflectionLib, round-trips these values through their keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZennoRen.NLib.Common {
    // Unit class name.
    [TypeConverterAttribute(typeof(UnitClassNameConverter))]
    sealed class UnitClassName {
        // members
        private string m_Key = "";

        // constructor
        private UnitClassName(string key) {
            m_Key = key;
            // Registration happens during static initialization of the fields below, and relies on
            // m_UnitClassNames being initialized first.
            m_UnitClassNames.Add(this);
        }

        // properties
        public string Key {
            get { return m_Key; }
        }
        public bool IsEmpty { 
            get {
                // Only None has an empty key among the defined instances.
                return m_Key.Length == 0;
            }
        }

        public override string ToString() {
            return m_Key;
        }

        // other functions
        static public bool IsNullOrEmpty(UnitClassName unitClassName) {
            return (unitClassName == null || unitClassName.IsEmpty);
        }

        // conversion from string
        static public UnitClassName FromString(string unitClassNameKey) {
            if (m_UnitClassNames != null) {
                foreach (UnitClassName ucName in m_UnitClassNames) {
                    // The comparison is case-sensitive. An unknown key yields None, and "" matches
                    // None itself.
                    if (String.Compare(ucName.Key, unitClassNameKey, false) == 0) {
                        return ucName;
                    }
                }
            }
            return UnitClassName.None;
        }

        // equality evaluation
        static public bool IsEqual(UnitClassName unitClassNameA, UnitClassName unitClassNameB) {
            // Two nulls are equal, and null never equals an instance. Otherwise keys are compared
            // case-sensitively.
            if (unitClassNameA == null) {
                if (unitClassNameB != null) {
                    return false;
                }
                else {
                    return true;
                }
            }
            if (unitClassNameB == null) {
                if (unitClassNameA != null) {
                    return false;
                }
                else {
                    return true;
                }
            }
            return String.Compare(unitClassNameA.Key, unitClassNameB.Key, false) == 0;
        }

        // class definitions
        static List<UnitClassName> m_UnitClassNames = new List<UnitClassName>();
        public static readonly UnitClassName None = new UnitClassName("");
        public static readonly UnitClassName VolumeFlow = new UnitClassName("volume.flow");
        public static readonly UnitClassName MassFlow = new UnitClassName("mass.flow");
        public static readonly UnitClassName Head = new UnitClassName("head");
        public static readonly UnitClassName Efficiency = new UnitClassName("efficiency");
        public static readonly UnitClassName Power = new UnitClassName("power");
        public static readonly UnitClassName Npsh = new UnitClassName("npsh");
        public static readonly UnitClassName SpecificSpeed = new UnitClassName("specific.speed");
        public static readonly UnitClassName SpecificSpeedUS = new UnitClassName("specific.speedUS");
        public static readonly UnitClassName SuctionSpecificSpeed = new UnitClassName("suction_specific.speed");
        public static readonly UnitClassName Length = new UnitClassName("length");
        public static readonly UnitClassName Pressure = new UnitClassName("pressure");
        public static readonly UnitClassName Temperature = new UnitClassName("temperature");
        public static readonly UnitClassName Force = new UnitClassName("force");
        public static readonly UnitClassName Area = new UnitClassName("area");
        public static readonly UnitClassName Volume = new UnitClassName("volume");
        public static readonly UnitClassName Mass = new UnitClassName("mass");
        public static readonly UnitClassName Energy = new UnitClassName("energy");
        public static readonly UnitClassName SpecificHeat = new UnitClassName("specific.heat");
        public static readonly UnitClassName KinViscosity = new UnitClassName("kin.viscosity");
        public static readonly UnitClassName DynViscosity = new UnitClassName("dyn.viscosity");
        public static readonly UnitClassName ElectricVoltage = new UnitClassName("electric.voltage");
        public static readonly UnitClassName ElectricCurrent = new UnitClassName("electric.current");
        public static readonly UnitClassName Revolution = new UnitClassName("revolution");
        public static readonly UnitClassName NoiseLevel = new UnitClassName("noise.level");
        public static readonly UnitClassName Density = new UnitClassName("density");
        public static readonly UnitClassName SuctionPressure = new UnitClassName("suction.pressure");
        public static readonly UnitClassName DischargePressure = new UnitClassName("discharge.pressure");
        public static readonly UnitClassName SolidBorne = new UnitClassName("solid.borne");
        public static readonly UnitClassName Gravity = new UnitClassName("gravity");
        public static readonly UnitClassName DifferentialPressure = new UnitClassName("differential.pressure");
        public static readonly UnitClassName MechStress = new UnitClassName("mechanical.stress");
        public static readonly UnitClassName MechTorque = new UnitClassName("mechanical.torque");
    }

    // class converter
    class UnitClassNameConverter : TypeConverter {
        // constructor
        public UnitClassNameConverter() {
        }

        // string conversion
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
            String strVal = value as string;
            if (strVal != null) {
                // Unknown strings convert to None rather than failing.
                return UnitClassName.FromString(strVal);
            }
            return base.ConvertFrom(context, culture, value);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(string)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string)) {
                // A null value converts to "", the same text as None.
                if (value == null) {
                    return "";
                }
                else {
                    UnitClassName ucn = (UnitClassName)value;
                    return ucn.Key;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
