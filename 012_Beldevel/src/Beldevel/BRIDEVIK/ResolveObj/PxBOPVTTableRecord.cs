/*
 * Wraps a pointer to one native PVT table record, exposing a pressure-based Name and a native
 * copy, plus a property-grid converter that labels any non-null record collection with an empty
 * string.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ComponentModel;
using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;
using System.Drawing.Design;
using Beldevel.BRIDEVIK.ResolveObj;
namespace Beldevel.BRIDEVIK.ResolveObj
{
	public partial class PxBOPVTTableRecord : RslvOpenServerObj, IWrkAutoCopy, IDisposable
	{
		[WrkNonClonable(true)]
		internal unsafe NativePvtTableRecord* nativePointer;

		public PxBOPVTTableRecord()
		{
		}

		/// <summary>
		/// Stores the pointer without a null check; the parameterless constructor leaves it null.
		/// </summary>
		public unsafe PxBOPVTTableRecord(NativePvtTableRecord* p)
		{
			this.nativePointer = p;
		}

		private void DisposeManaged()
		{
			this.ReleaseNative();
		}

		private void ReleaseNative()
		{
		}

		[Browsable(false)]
		public string Name
		{
			get
			{
				// The label is resource 29245 followed by Pressure formatted with format string
				// 29223, the same format PxBOPVTTable.Name uses. Unlike the table's Name there is
				// no 1E+20 cutoff, so every pressure is formatted as a number.
				string text = ResourceStrings.GetString(29245);
				double pressure = this.Pressure;
				return text + pressure.ToString(ResourceStrings.GetString(29223));
			}
		}

		public virtual unsafe void DeepCopy(object objFrom)
		{
			PxBOPVTTableRecord source = null;
			try
			{
				source = (PxBOPVTTableRecord)objFrom;
			}
			catch (InvalidCastException)
			{
				return;
			}
			// Both record pointers are reinterpreted as NativePvtData so the shared CopyPvtData
			// routine can copy them. A source of another type returns earlier with nothing copied.
			Module1.CopyPvtData((NativePvtData*)this.nativePointer, (NativePvtData*)source.nativePointer);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in ReleaseNative, since DisposeManaged only forwards to it.
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.ReleaseNative();
			}
		}

		public sealed override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

internal class PxBOPVTTableRecordListConverter : ExpandableObjectConverter
{
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(ReadOnlyCollection<PxBOPVTTableRecord>))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		ReadOnlyCollection<PxBOPVTTableRecord> readOnlyCollection = (ReadOnlyCollection<PxBOPVTTableRecord>)value;
		if (destinationType == typeof(string))
		{
			if (readOnlyCollection != null)
			{
				return "";
			}
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}
