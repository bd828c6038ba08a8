/*
 * Registers the unit variables for enthalpy surface equipment data and wraps a native handle; the
 * converter below lets a property grid show such an object as an expandable node. CreateUnits is
 * static and works only on the PxUnits passed in, so it can run before any instance exists. The
 * constructor keeps the native pointer as given, and no code in this file reads it. The converter
 * and the class share nothing but the type check in CanConvertTo and the cast in ConvertTo.
 */
using System;
using PxManagedUtils;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
    /// <summary>
    /// Enthalpy Surface Equipment data
    /// </summary>
    public class EnthalpySurfaceEquipment
    {
        /// <summary>
        /// Pointer passed to the constructor, stored unchanged with no null check or copy.
        /// </summary>
        private unsafe NativeHandle51* pathIDStruct;

        public unsafe EnthalpySurfaceEquipment(NativeHandle51* p)
        {
            this.pathIDStruct = p;
        }
        /// <summary>
        /// Makes twelve CreateNewVar calls for the consecutive ids 15653 to 15664, each under the
        /// same 15501 and with the same trailing arguments; only the second argument and the group
        /// string differ between calls. The same cgroup value fills both string parameters of each
        /// call, and an empty string is passed where no group is named.
        /// </summary>
        public static void CreateUnits(PxUnits units)
        {
            string cgroup = "";
            units.CreateNewVar(15653,
                22,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            // cgroup is reassigned before every call, so a group set for one variable never
            // carries over to the next, even where a value repeats (CONC and DENSITY are each used
            // twice).
            cgroup = "";
            units.CreateNewVar(15654,
                22,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            cgroup = "MASSRATE";
            units.CreateNewVar(15655,
                17,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            cgroup = "PRESS";
            units.CreateNewVar(15656,
                17,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            cgroup = "";
            units.CreateNewVar(15657,
                0,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            cgroup = "";
            units.CreateNewVar(15658,
                22,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            cgroup = "VISC";
            units.CreateNewVar(15659,
                24,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            cgroup = "";
            units.CreateNewVar(15660,
                0,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            cgroup = "CONC";
            units.CreateNewVar(15661,
                67,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            cgroup = "DENSITY";
            units.CreateNewVar(15662,
                93,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            cgroup = "CONC";
            units.CreateNewVar(15663,
                67,
                cgroup,
                cgroup,
                15501,
                0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);

            cgroup = "DENSITY";
            units.CreateNewVar(15664,
                93,
                cgroup,
                cgroup,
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
internal class EnthalpySurfaceEquipmentConverter : ExpandableObjectConverter
{
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool CanConvertTo(
        ITypeDescriptorContext context,
        Type destinationType)
    {
        // Reports convertibility to the wrapped type itself; any other destination, including
        // string, falls to the base ExpandableObjectConverter.
        if (destinationType == typeof(EnthalpySurfaceEquipment))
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
        // The cast requires value to be null or this type, or it throws InvalidCastException. For
        // a non-null object the string shown is empty, so the grid row stays blank beside the
        // expand arrow; a null value goes to the base converter.
        EnthalpySurfaceEquipment path = (EnthalpySurfaceEquipment)value;
        if (destinationType == typeof(string) && path != null)
        {
            return "";
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
#endregion
