/*
 * Lets a property grid expand a CorrosionOutput into its sub-properties while showing empty text
 * on its collapsed row. CanConvertTo also accepts CorrosionOutput itself as a target, and other
 * targets go to the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator;

internal class CorrosionOutputConverter : ExpandableObjectConverter
{
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(CorrosionOutput))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		// The cast throws InvalidCastException for a non-null value of another type, while null
		// passes and goes to the base.
		CorrosionOutput corrosionOutput = (CorrosionOutput)value;
		if (destinationType == typeof(string) && corrosionOutput != null)
		{
			return "";
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}
