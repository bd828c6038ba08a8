/*
 * Lets a PxFlashCom show as an expandable object in a property grid. The converter reports
 * PxFlashCom as a valid target and renders any non-null value as an empty string. Other
 * conversions go to the base class.
 */
namespace Beldevel.BRIDEVIK.ResolveObj
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Runtime.InteropServices;

	public class PxFlashComConverter : ExpandableObjectConverter
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(PxFlashCom) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			PxFlashCom flashCom = (PxFlashCom)value;
			if (destinationType == typeof(string) && flashCom != null)
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
