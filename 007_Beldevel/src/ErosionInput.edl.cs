/*
 * Lets a property grid show an ErosionInput as an expandable node with blank text. CanConvertTo
 * accepts ErosionInput as a target type, and ConvertTo turns a non-null ErosionInput into an empty
 * string, leaving every other case to ExpandableObjectConverter.
 */
using Beldevel.BRIDEVIK.ResolveObj.ErosionCalculator;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
#pragma warning disable 1591
#pragma warning restore 1591

class ErosionInputConverter : ExpandableObjectConverter
{
    #region ITypeConverter members

    [return: MarshalAs(UnmanagedType.U1)]
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{

		if (destinationType == typeof(ErosionInput))
		{
			return true;
		}
		else return base.CanConvertTo(context, destinationType);

	}
	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		// The cast throws InvalidCastException for any other non-null type; a null value passes
		// and falls through to the base conversion.
		ErosionInput ci = (ErosionInput)value;
	
		if (destinationType == typeof(System.String) && ci != null)
		{
			return "";
		}

		return base.ConvertTo(context, culture, value, destinationType);
	}
    #endregion
}
