/*
 * Property-grid converter that makes an `IsenthalpicFlash` expandable while showing no summary
 * text for it.
 */
using System;
using System.ComponentModel;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

internal class IsenthalpicFlashConverter : ExpandableObjectConverter
{
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // Reports that conversion to `IsenthalpicFlash` itself is possible, in addition to
        // whatever the base converter allows.
        if ((destinationType == typeof(IsenthalpicFlash))) return true;
        return base.CanConvertTo(context, destinationType);
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
        // The cast throws if `value` is not an `IsenthalpicFlash` (a null value passes).
        IsenthalpicFlash pvDCO = (IsenthalpicFlash)value;

        if ((destinationType == typeof(string)))
        {
            // A non-null flash converted to string gives "", so the collapsed row is blank. A null
            // value, or any other destination type, falls through to the base converter.
            if ((pvDCO != null))
            {
                return "";
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
