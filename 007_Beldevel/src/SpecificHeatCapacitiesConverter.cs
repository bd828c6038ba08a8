using System;
using System.ComponentModel;
using System.Globalization;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

// the class to change the display text
class SpecificHeatCapacitiesConverter : ExpandableObjectConverter
{
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // Returns true for the wrapper type itself, even though ConvertTo only special-cases
        // string.
        if (destinationType == typeof(SpecificHeatCapacities))
            return true;
        return base.CanConvertTo(context, destinationType);
    }
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // Throws InvalidCastException for a non-null value of another type. A null value falls
        // through to the base converter.
        SpecificHeatCapacities s = (SpecificHeatCapacities)value;

        if (destinationType == typeof(string) && null != s)
        {
            return ""; // so there's no text next to the sub-properities, expanding just provides an icon...
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
