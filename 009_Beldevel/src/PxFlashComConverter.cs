/*
 * Type converter for PxFlashCom in property grids. It reports that it can convert to PxFlashCom
 * and shows a non-null composition as an empty string. Expanding the composition's members is left
 * to ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using Beldevel.BRIDEVIK.ResolveObj;

internal class PxFlashComConverter : ExpandableObjectConverter
{
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(PxFlashCom))
            return true;
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // Direct cast: a value of another type throws InvalidCastException, while null is passed
        // to the base converter.
        PxFlashCom composition = (PxFlashCom)value;
        if (destinationType == typeof(string) && composition != null)
            return "";
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
