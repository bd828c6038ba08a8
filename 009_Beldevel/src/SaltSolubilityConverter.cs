using System;
using System.ComponentModel;
using System.Globalization;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

/// <summary>Custom type converter for a PVT salt solubility object</summary>
/// <seealso cref="ExpandableObjectConverter"/>
class SaltSolubilityConverter : ExpandableObjectConverter
{
	/// <summary>Checks if "this" can handle the conversion</summary>
	/// <param name="context">The type descriptor context</param>
	/// <param name="destinationType">The destination type codes</param>
	/// <returns>True if "this" can handle the conversion</returns>
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		// Conversion to SaltSolubility is declared as supported, and other types go to the base
		// converter.
		if (destinationType == typeof(SaltSolubility))
			return true;

		return base.CanConvertTo(context, destinationType);
	}

	/// <summary>Converts the given value object to the specified type, using the 
	/// specified context and culture information.</summary>
	/// <param name="context">The ITypeDescriptorContext that this method can 
	/// use to get additional information about the context. Can be null.</param>
	/// <param name="culture">The CultureInfo to use as the current culture.</param>
	/// <param name="value">The value object to convert.</param>
	/// <param name="destinationType">The type to convert the value parameter too.</param>
	/// <returns>An object which represents the converted value in the destination type</returns>
	public override object ConvertTo(ITypeDescriptorContext context, 
		CultureInfo culture, object value, Type destinationType)
	{
		// A direct cast is used, so any value that is not a SaltSolubility throws before the type
		// test.
		SaltSolubility ss = (SaltSolubility)value;
		// A non-null object shows as an empty string, so the grid displays only its expandable
		// properties.
		if (destinationType == typeof(string) && ss != null)
			 return "";

		return base.ConvertTo(context, culture, value, destinationType);
	}
}
