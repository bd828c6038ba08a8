/*
 * Shows a FlashComposition in property grids as an expandable node with blank text; the
 * ExpandableObjectConverter base supplies its child properties.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	public class FlashCompositionConverter : ExpandableObjectConverter
	{
		public FlashCompositionConverter()
		{
		}

		public override bool CanConvertTo(ITypeDescriptorContext context,  Type destinationType)
		{
			if(destinationType ==  typeof(FlashComposition))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// The cast requires value to be null or a FlashComposition; a null value falls through
			// to the base conversion.
			FlashComposition fc = (FlashComposition)value;
			if(destinationType == typeof(string) && fc != null)
				return "";
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
