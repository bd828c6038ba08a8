/*
 * Lets a property grid expand a CorrosionInput into its sub-properties while showing empty text on
 * its collapsed row. CanConvertTo also accepts CorrosionInput itself as a target, and other
 * targets go to the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator;

internal class CorrosionInputConverter : ExpandableObjectConverter
{
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(CorrosionInput))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		// The cast throws InvalidCastException for a non-null value of another type, while null
		// passes and goes to the base.
		CorrosionInput corrosionInput = (CorrosionInput)value;
		if (destinationType == typeof(string) && corrosionInput != null)
		{
			return "";
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}
