using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;

using ResolveObjMgd;

// *********************************************************************

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
/// <summary>
/// FlashComponentPropertiesConverter is a class that converts FlashComponentProperties values to other
/// types of values -- string.
/// </summary>
public class FlashComponentPropertiesConverter : System.ComponentModel.ExpandableObjectConverter
{

    /// <summary>
    /// Determines if the converter can convert to another data type
    /// </summary>
    /// <param name="context">The format context to use</param>
    /// <param name="destinationType">The type to test to see if conversion is possible</param>
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // Reports conversion to the class's own type as possible. Every other target type is left
        // to ExpandableObjectConverter.
        if (destinationType == typeof(FlashComponentProperties))
            return true;
        else
            return base.CanConvertTo(context, destinationType);
    }


    /// <summary>
    /// Converts its value to the give type.
    /// </summary>
    /// <param name="context">The format context to use</param>
    /// <param name="culture">The culture to use when converting</param>
    /// <param name="value">The value to convert</param>
    /// <param name="destinationType">The target type</param>
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // A non-null value of another type throws InvalidCastException here. A null value passes
        // the cast and falls through to the base converter.
        FlashComponentProperties v = (FlashComponentProperties)value;

        if (destinationType == typeof(string))
        {
            if (v != null)
            {
                // An empty string means the grid shows no summary text beside the expandable node.
                // The component values appear only as child properties.
                return "";
            }

        }
        return base.ConvertTo(context, culture, value, destinationType);
    }

}
}
