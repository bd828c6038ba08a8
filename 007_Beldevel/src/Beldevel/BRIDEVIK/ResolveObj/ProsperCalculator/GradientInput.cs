/// <summary>
/// Connects a native calculator handle to a data server and a byte stream by way of sixteen double
/// properties, and adds two type converters that show GradientOutput and GradientInput as
/// expandable objects with empty text. DataServer answers only requests that match its label. It
/// passes each property by ref to osData.ds in a fixed order, stops at the first nonzero status and
/// writes the values back. GetStream and SetStream write and read one int version followed by the
/// sixteen doubles, and both must use the same order. Dispose follows the disposing/finalizer
/// pattern.
/// </summary>
internal class GradientOutputConverter : global::System.ComponentModel.ExpandableObjectConverter
{
	public override bool CanConvertTo(global::System.ComponentModel.ITypeDescriptorContext context, global::System.Type destinationType)
	{
		// A property grid can offer conversion to the GradientOutput type itself; any other
		// destination is decided by ExpandableObjectConverter.
		return destinationType == typeof(global::Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.GradientOutput) || base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(global::System.ComponentModel.ITypeDescriptorContext context, global::System.Globalization.CultureInfo culture, object value, global::System.Type destinationType)
	{
		global::Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.GradientOutput gradientOutput = (global::Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.GradientOutput)value;
		// A non-null value converted to string shows as empty text, so only its expanded members
		// carry information; a null value or any other target type goes to the base converter.
		if (destinationType == typeof(string) && gradientOutput != null)
		{
			return "";
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}
namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
	public partial class GradientInput : RslvOpenServerObj, global::System.IDisposable
	{
		/// <summary>
		/// The pointer is stored exactly as the constructor receives it; nothing in this class
		/// allocates or frees it.
		/// </summary>
		private unsafe global::CalculatorHandle* nativeGradient;

		public unsafe GradientInput(global::CalculatorHandle* pGrd)
		{
			this.nativeGradient = pGrd;
		}

		/// <summary>
		/// Used by Dispose(true), so an explicitly disposed object is also removed from
		/// finalization.
		/// </summary>
		private void ReleaseAndSuppressFinalize()
		{
			this.ReleaseResources();
			global::System.GC.SuppressFinalize(this);
		}

		private void ReleaseResources()
		{
		}

		public override int DataServer(RslvOpenServerData osData)
		{
			// IsName returns null when the request is not for this label, and the method then
			// returns 0 without touching any property.
			RslvOpenServerData.subStringData substringData = osData.IsName(this.GetDataServerLabel(), true);
			if (substringData != null)
			{
				// Values are copied into locals because ds takes them by ref, and are assigned back
				// after the calls, so a written value is kept.
				double pin = this.Pin;
				double tin = this.Tin;
				double oilRate = this.OilRate;
				double waterRate = this.WaterRate;
				double gasRate = this.GasRate;
				double h2s = this.H2S;
				double co2 = this.CO2;
				double n2 = this.N2;
				double watSal = this.WatSal;
				double oilAPI = this.OilAPI;
				double gasGrav = this.GasGrav;
				double injGasRate = this.InjGasRate;
				double injGasGrav = this.InjGasGrav;
				double injH2S = this.InjH2S;
				double injCO2 = this.InjCO2;
				double injN2 = this.InjN2;
				// Each tag is paired with a fixed numeric ID under ContextId, and the IDs are not
				// in tag order (H2S is 15507 but N2 is 15508 and _CO2 is 15509). Keep each tag
				// with its own ID when reordering.
				int status = osData.ds("PIN.avk", ref pin, new RslvOpenServerVarID(this.ContextId, 15501));
				// The && chain runs each ds call only while every earlier call has returned 0. If
				// the OIL call returns 2, the remaining thirteen calls are skipped, their locals
				// keep their starting values, and 2 is returned.
				if (status == 0 && (status = osData.ds("TIN.avk", ref tin, new RslvOpenServerVarID(this.ContextId, 15502))) == 0 && (status = osData.ds("OIL.avk", ref oilRate, new RslvOpenServerVarID(this.ContextId, 15503))) == 0 && (status = osData.ds("WAT.avk", ref waterRate, new RslvOpenServerVarID(this.ContextId, 15504))) == 0 && (status = osData.ds("SEP.avk", ref gasRate, new RslvOpenServerVarID(this.ContextId, 15505))) == 0 && (status = osData.ds("H2S.avk", ref h2s, new RslvOpenServerVarID(this.ContextId, 15507))) == 0 && (status = osData.ds("_CO2.avk", ref co2, new RslvOpenServerVarID(this.ContextId, 15509))) == 0 && (status = osData.ds("N2.avk", ref n2, new RslvOpenServerVarID(this.ContextId, 15508))) == 0 && (status = osData.ds("WSAL.avk", ref watSal, new RslvOpenServerVarID(this.ContextId, 15513))) == 0 && (status = osData.ds("API.avk", ref oilAPI, new RslvOpenServerVarID(this.ContextId, 15516))) == 0 && (status = osData.ds("SPG.avk", ref gasGrav, new RslvOpenServerVarID(this.ContextId, 15514))) == 0 && (status = osData.ds("GIN.avk", ref injGasRate, new RslvOpenServerVarID(this.ContextId, 15506))) == 0 && (status = osData.ds("_PG.avk", ref injGasGrav, new RslvOpenServerVarID(this.ContextId, 15515))) == 0 && (status = osData.ds("H2SIN.avk", ref injH2S, new RslvOpenServerVarID(this.ContextId, 15510))) == 0 && (status = osData.ds("CO2IN.avk", ref injCO2, new RslvOpenServerVarID(this.ContextId, 15512))) == 0)
				{
					// The last call sits outside the chain so that its status, not just a
					// pass/fail result, becomes the return value.
					status = osData.ds("N2IN.avk", ref injN2, new RslvOpenServerVarID(this.ContextId, 15511));
				}
				this.Pin = pin; this.Tin = tin; this.OilRate = oilRate; this.WaterRate = waterRate;
				this.GasRate = gasRate; this.H2S = h2s; this.CO2 = co2; this.N2 = n2;
				this.WatSal = watSal; this.OilAPI = oilAPI; this.GasGrav = gasGrav; this.InjGasRate = injGasRate;
				this.InjGasGrav = injGasGrav; this.InjH2S = injH2S; this.InjCO2 = injCO2; this.InjN2 = injN2;
				// On a positive status with a List request, this object's label is appended to
				// osData, so the caller gets the name of the object whose variable failed.
				if (status > 0 && osData.FunctionType == RslvFuncType.List)
				{
					osData.AppendString(this.GetDataServerLabel());
				}
				// A negative status is returned without the label being appended, because only
				// status > 0 triggers that step.
				return status;
			}
			return 0;
		}

		public override string GetDataServerLabel()
		{
			// The same label selects this object in DataServer and names it in List error output.
			return "GradientInput";
		}

		public int GetStream(global::PxManagedUtils.WrkByteStreamer str)
		{
			try
			{
				// The layout is a 4-byte int version followed by sixteen 8-byte doubles, all in
				// the platform's BitConverter byte order. SetStream reads them back in this same
				// order.
				str.Write(global::System.BitConverter.GetBytes(FormatVersion));
				str.Write(global::System.BitConverter.GetBytes(this.Pin));
				str.Write(global::System.BitConverter.GetBytes(this.Tin));
				str.Write(global::System.BitConverter.GetBytes(this.OilRate));
				str.Write(global::System.BitConverter.GetBytes(this.WaterRate));
				str.Write(global::System.BitConverter.GetBytes(this.GasRate));
				str.Write(global::System.BitConverter.GetBytes(this.H2S));
				str.Write(global::System.BitConverter.GetBytes(this.CO2));
				str.Write(global::System.BitConverter.GetBytes(this.N2));
				str.Write(global::System.BitConverter.GetBytes(this.WatSal));
				str.Write(global::System.BitConverter.GetBytes(this.OilAPI));
				str.Write(global::System.BitConverter.GetBytes(this.GasGrav));
				str.Write(global::System.BitConverter.GetBytes(this.InjGasRate));
				str.Write(global::System.BitConverter.GetBytes(this.InjGasGrav));
				str.Write(global::System.BitConverter.GetBytes(this.InjH2S));
				str.Write(global::System.BitConverter.GetBytes(this.InjCO2));
				str.Write(global::System.BitConverter.GetBytes(this.InjN2));
			}
			catch (global::System.Exception)
			{
				// Any exception gives 1, but items written before the failure stay in the stream.
				return 1;
			}
			return 0;
		}

		public int SetStream(global::PxManagedUtils.WrkByteStreamer str)
		{
			try
			{
				// The version item must be consumed first so that the following reads line up with
				// the doubles.
				int i = global::System.BitConverter.ToInt32(str.Read(), 0);
				this.Pin = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.Tin = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.OilRate = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.WaterRate = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.GasRate = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.H2S = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.CO2 = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.N2 = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.WatSal = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.OilAPI = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.GasGrav = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.InjGasRate = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.InjGasGrav = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.InjH2S = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.InjCO2 = global::System.BitConverter.ToDouble(str.Read(), 0);
				this.InjN2 = global::System.BitConverter.ToDouble(str.Read(), 0);
			}
			catch (global::System.Exception)
			{
				// On failure, properties assigned before the failing read keep their new values
				// and the later ones keep their old values.
				return 1;
			}
			return 0;
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// The true path comes from Dispose() and also suppresses finalization; the false path
			// only calls ReleaseResources.
			if (disposing)
			{
				this.ReleaseAndSuppressFinalize();
			}
			else
			{
				this.ReleaseResources();
			}
		}

		public sealed override void Dispose()
		{
			this.Dispose(true);
			// Dispose(true) has already suppressed finalization, so this second call has no
			// further effect.
			global::System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The field is static and writable, and GetStream writes its current value as the first
		/// item of every stream.
		/// </summary>
		internal static int FormatVersion = 1;
	}
}
internal class GradientInputConverter : global::System.ComponentModel.ExpandableObjectConverter
{
	public override bool CanConvertTo(global::System.ComponentModel.ITypeDescriptorContext context, global::System.Type destinationType)
	{
		// Mirrors GradientOutputConverter: conversion to GradientInput is allowed, and other
		// destinations are left to the base.
		return destinationType == typeof(global::Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.GradientInput) || base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(global::System.ComponentModel.ITypeDescriptorContext context, global::System.Globalization.CultureInfo culture, object value, global::System.Type destinationType)
	{
		global::Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.GradientInput gradientInput = (global::Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.GradientInput)value;
		// A non-null GradientInput shown as a string is empty text; every other case falls through
		// to ExpandableObjectConverter.
		if (destinationType == typeof(string) && gradientInput != null)
		{
			return "";
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}
