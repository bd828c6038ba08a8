/*
 * Wraps a pointer to a native PVT setup block and supplies a property-grid converter for it. The
 * converter reports it can convert to the wrapper type itself. When asked for a string, it shows
 * an empty label for any non-null wrapper and leaves expansion of child properties to
 * ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using PxManagedUtils;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using Beldevel.BRIDEVIK.ResolveObj;
namespace Beldevel.BRIDEVIK.ResolveObj
{
	public partial class PxBOPVTSetup
	{
		private unsafe NativePvtSetup* nativeSetup;

		public unsafe PxBOPVTSetup(NativePvtSetup* pSetup)
		{
			this.nativeSetup = pSetup;
		}
	}
}

internal class PxBOPVTSetupConverter : ExpandableObjectConverter
{
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(PxBOPVTSetup))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		// The cast runs before the destination check, so a value of any other type throws
		// InvalidCastException whatever the destination.
		PxBOPVTSetup classThis = (PxBOPVTSetup)value;
		if (destinationType == typeof(string))
		{
			if (classThis != null)
			{
				return "";
			}
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}
