using System;
using System.ComponentModel;
using System.Globalization;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

// the class to change the display text
class BlackOilPvtConverter : ExpandableObjectConverter
{
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // Also reports conversion to BlackOilPvt itself, which ConvertTo passes to the base
        // converter.
        if (destinationType == typeof(BlackOilPvt))
            return true;
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // A value of another non-null type throws InvalidCastException here. A null value skips
        // the empty-string branch.
        BlackOilPvt s = (BlackOilPvt)value;

        if (destinationType == typeof(string) && null != s)
        {
            return ""; // so there's no text next to the sub-properities, expanding just provides an icon...
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
