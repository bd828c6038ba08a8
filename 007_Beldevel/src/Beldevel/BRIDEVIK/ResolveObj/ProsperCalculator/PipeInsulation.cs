/*
 * Holds a native insulation-data pointer and registers one unit variable, id 15652, on the PxUnits
 * passed to the static CreateUnits, using the same empty group string for both string parameters.
 * The converter below shows a PipeInsulation as an expandable property with an empty text summary
 * for any non-null instance.
 */
using System;
using PxManagedUtils;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
    /// <summary>
    /// Pipe insulation data
    /// </summary>
    public class PipeInsulation
    {
        /// <summary>
        /// Stored as passed to the constructor; nothing in this file reads it.
        /// </summary>
        private unsafe NativeInsulationData* pathIDStruct;

        public unsafe PipeInsulation(NativeInsulationData* p)
        {
            this.pathIDStruct = p;
        }
        public static void CreateUnits(PxUnits units)
        {
            string lpCaption = "";
            units.CreateNewVar(15652,
                            24,
                            lpCaption,
                            lpCaption,
                            15501,
                            0,
                            RslvConstants.LdNA,
                            RslvConstants.LdNA,
                            -1);
        }
    }
}

#region Internal converters
/// <summary>
/// Converter, shows the class as an expandable property.
/// </summary>
internal class PipeInsulationConverter : ExpandableObjectConverter
{
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool CanConvertTo(
        ITypeDescriptorContext context,
        Type destinationType)
    {
        if (destinationType == typeof(PipeInsulation))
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
        // value must be null or a PipeInsulation or the cast throws; null values and non-string
        // targets go to the base converter.
        PipeInsulation path = (PipeInsulation)value;
        if (destinationType == typeof(string) && path != null)
        {
            return "";
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
#endregion
