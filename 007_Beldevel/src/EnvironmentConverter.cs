/*
 * Lets a property grid show an Environment as an expandable node with no summary text beside it.
 */
using System;
using System.ComponentModel;
using System.Globalization;

class EnvironmentConverter : ExpandableObjectConverter
{
    /// <summary>
    /// Reports Environment as a supported target; others go to the base converter.
    /// </summary>
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.Environment))
            return true;
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // A null value casts to null and falls through to the base call; a value of another type
        // throws InvalidCastException.
        Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.Environment s = (Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.Environment)value;

        if (destinationType == typeof(string) && null != s)
        {
            return ""; // so there's no text next to the sub-properities, expanding just provides an icon...
        }

        return base.ConvertTo(context, culture, value, destinationType);
    }
}
