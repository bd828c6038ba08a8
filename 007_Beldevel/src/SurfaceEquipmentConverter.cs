/*
 * Lets a property grid show a SurfaceEquipment as an expandable node: conversion to
 * SurfaceEquipment is reported as possible, and a non-null instance converted to string yields
 * empty text. Other cases and a null value go to ExpandableObjectConverter, and a value of any
 * other type makes the cast throw.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

#region Internal converters
/// <summary>
/// Converter, shows the class as an expandable property.
/// </summary>
internal class SurfaceEquipmentConverter : ExpandableObjectConverter
{
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool CanConvertTo(
        ITypeDescriptorContext context,
        Type destinationType)
    {
        if (destinationType == typeof(SurfaceEquipment))
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }
    public override object ConvertTo(
        ITypeDescriptorContext context,
        System.Globalization.CultureInfo culture,
        object value,
        Type destinationType)
    {
        SurfaceEquipment equipment = (SurfaceEquipment)value;
        if (destinationType == typeof(string) && equipment != null)
        {
            return "";
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
#endregion
