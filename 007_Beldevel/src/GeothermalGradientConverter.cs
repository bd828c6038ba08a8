/*
 * Gives a GeothermalGradient an expandable property-grid entry whose collapsed row shows an empty
 * string instead of its default text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

class GeothermalGradientConverter : ExpandableObjectConverter
{
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(GeothermalGradient))
            return true;
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        GeothermalGradient s = (GeothermalGradient)value;

        // Only string conversions of a non-null object are blanked; every other destination type,
        // and a null value, goes to the base ConvertTo.
        if (destinationType == typeof(string) && null != s)
        {
            return ""; // so there's no text next to the sub-properities, expanding just provides an icon...
        }

        return base.ConvertTo(context, culture, value, destinationType);
    }
}
