using System;
using System.ComponentModel;
using System.Globalization;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

// the class to change the display text
class GaugesConverter : ExpandableObjectConverter
{
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // Also accepts conversion to Gauges itself, which ConvertTo leaves to the base converter.
        if (destinationType == typeof(Gauges))
            return true;
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // Throws InvalidCastException on a non-null value of another type. A null value goes to
        // base.
        Gauges s = (Gauges)value;

        if (destinationType == typeof(string) && null != s)
        {
            return ""; // so there's no text next to the sub-properities, expanding just provides an icon...
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
