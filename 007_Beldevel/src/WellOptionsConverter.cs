using System;
using System.ComponentModel;
using System.Globalization;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

// the class to change the display text
class WellOptionsConverter : ExpandableObjectConverter
{
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // Reports conversion to the wrapper type itself, but ConvertTo below only handles string,
        // so that case goes to the base converter.
        if (destinationType == typeof(WellOptions))
            return true;
        return base.CanConvertTo(context, destinationType);
    }
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // A value of another non-null type throws InvalidCastException here. A null value falls
        // through to the base converter.
        WellOptions s = (WellOptions)value;

        if (destinationType == typeof(string) && null != s)
        {
            return ""; // so there's no text next to the sub-properities, expanding just provides an icon...
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
