/*
 * Type converter that lets a CCECalcResults value expand into its properties while showing an
 * empty string as its own text.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP {
	public class CCECalcResultsConverter : ExpandableObjectConverter {
		public override bool CanConvertTo(ITypeDescriptorContext context,Type destinationType) {
			if(destinationType == typeof(CCECalcResults))
				return true;
			return base.CanConvertTo(context,destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context,CultureInfo culture,object value,Type destinationType)
		{
			// The direct cast throws for a non-null value of another type, while a null value
			// falls through to the base conversion.
			CCECalcResults ccecalcresults = (CCECalcResults) value;
			if(destinationType==typeof(String) && ccecalcresults!=null)
				return "";
			return base.ConvertTo(context,culture,value,destinationType);
		}
	}
}
