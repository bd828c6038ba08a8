/*
 * Lets code that uses TypeDescriptor converters turn a UnitGroupName into its key string and a
 * string back into the registered instance, leaving other types to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ZennoRen.NLib.Common
{
    // UnitGroupNameConverter class converts a UnitGroupName types to and from various other representations.
    internal class UnitGroupNameConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string stringValue = value as string;
            if (stringValue != null)
            {
                // An unknown string yields None rather than an exception.
                return UnitGroupName.FromString(stringValue);
            }

            // Non-string values go to the base converter, which throws NotSupportedException for
            // types it cannot handle.
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Round trip: PumpFlow becomes "PumpFlow" and converts back to PumpFlow; None and null
            // both become "", which converts back to None.
            if (destinationType == typeof(string))
            {
                // Convert empty UnitGroupName object to empty string
                if (value == null)
                    return "";

                // Convert non-empty UnitGroupName object to string
                UnitGroupName unitGroupName = (UnitGroupName)value;
                // A value of any other type fails with InvalidCastException at this cast.
                return unitGroupName.Key;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
