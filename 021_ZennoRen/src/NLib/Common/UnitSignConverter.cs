/*
 * Lets property grids and other TypeConverter users turn a UnitSign into its key text and back.
 * Text is parsed by UnitSign.FromString, and any other source or target type is passed to the base
 * converter.
 */
using System;
using System.ComponentModel;

namespace ZennoRen.NLib.Common
{
    // string conversion of UnitSign (by its key)
    class UnitSignConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string strVal = value as string;
            // Any string, including an empty one, is handed to UnitSign.FromString.
            if (strVal != null) return UnitSign.FromString(strVal);
            return base.ConvertFrom(context, culture, value);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string)) return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // A null value becomes an empty string. Any non-null value must be a UnitSign, or
                // the cast throws InvalidCastException.
                if (value == null) return "";
                return ((UnitSign)value).Key;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
