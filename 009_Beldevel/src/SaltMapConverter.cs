using System;
using System.ComponentModel;
using System.Globalization;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

/// <summary>Custom type converter for a PVT salt map object</summary>
/// <seealso cref="ExpandableObjectConverter"/>
class SaltMapConverter : ExpandableObjectConverter
{
	/// <summary>Checks if "this" can handle the conversion</summary>
	/// <param name="context">The type descriptor context</param>
	/// <param name="destinationType">The destination type codes</param>
	/// <returns>True if "this" can handle the conversion</returns>
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		// This reports that conversion to SaltMap itself is supported, and any other type falls
		// back to the base converter.
		if (destinationType == typeof(SaltMap))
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
		// A direct cast is used, so a value that is not a SaltMap throws InvalidCastException.
		SaltMap sm = (SaltMap)value;
		// An empty string is returned for a non-null map, so the grid row shows no summary text
		// and only the expandable children.
		if (destinationType == typeof(string) && sm != null)
			 return "";

		return base.ConvertTo(context, culture, value, destinationType);
	}
}
