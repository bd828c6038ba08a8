/*
 * Presents a native PVT table as a managed list of record objects for property grids and copying.
 * The constructor, DeepCopy and RecordArray call PopulateDataRecords to fill the list on demand,
 * and the indexer asks for n + 1 records when the list is missing or too short. Temperature,
 * DewPoint and BubblePoint read and write through record 0. Name builds a label from the
 * Undersaturated flag and one of those values. Disposal disposes each record before calling
 * ReleaseNative.
 */
using System;
using System.Collections.Generic;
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
	public partial class PxBOPVTTable : RslvOpenServerObj, IWrkAutoCopy, IDisposable
	{
		[WrkNonClonable(true)]
		internal unsafe NativePvtTable* nativeTable;

		public List<PxBOPVTTableRecord> record;
		/// <summary>
		/// Chooses what Name shows: true selects the bubble point label and value, false the
		/// temperature ones.
		/// </summary>
		protected bool Undersaturated;

		protected void InitialisePVTTable()
		{
			this.PopulateDataRecords(-1);
		}

		public unsafe PxBOPVTTable(bool undersaturated, NativePvtTable* p)
		{
			this.nativeTable = p;
			this.Undersaturated = undersaturated;
			this.InitialisePVTTable();
		}

		/// <summary>
		/// Leaves nativeTable and record unset; RecordArray and the indexer call
		/// PopulateDataRecords on first use.
		/// </summary>
		public PxBOPVTTable()
		{
			this.Undersaturated = false;
		}

		private void DisposeManaged()
		{
			if (this.record != null)
			{
				// Each non-null record is disposed first, then the list itself if it implements
				// IDisposable.
				for (int i = 0; i < this.record.Count; i++)
				{
					IDisposable item = this.record[i];
					if (item != null)
					{
						item.Dispose();
					}
				}
				IDisposable list = this.record as IDisposable;
				if (list != null)
				{
					list.Dispose();
				}
			}
			this.ReleaseNative();
		}

		private void ReleaseNative()
		{
		}

		[Category("Table description"), WrkUnit(13020), Browsable(true), Description("Temperature")]
		public double Temperature
		{
			get
			{
				// Goes through the indexer, so reading this when no record is loaded yet first
				// calls PopulateDataRecords(1).
				return this[0].Temperature;
			}
			set
			{
				this[0].Temperature = value;
			}
		}

		[Category("Table description"), Description("Dew point (condensate systems)"), Browsable(true), WrkUnit(13032)]
		public double DewPoint
		{
			get
			{
				return this[0].DewPoint;
			}
			set
			{
				this[0].DewPoint = value;
			}
		}

		[Description("Bubble point (oil systems)"), WrkUnit(13033), Category("Table description"), Browsable(true)]
		public double BubblePoint
		{
			get
			{
				return this[0].BubblePoint;
			}
			set
			{
				this[0].BubblePoint = value;
			}
		}

		[TypeConverter(typeof(PxBOPVTTableRecordListConverter)), Category("Record data"), Browsable(true), Description("PVT table records"), WrkBrowseable(false)]
		public ReadOnlyCollection<PxBOPVTTableRecord> RecordArray
		{
			get
			{
				// Loads on demand; if the list is still null afterwards an empty read-only list is
				// returned, so this property never yields null.
				if (this.record == null)
				{
					this.PopulateDataRecords(-1);
				}
				return (this.record ?? new List<PxBOPVTTableRecord>()).AsReadOnly();
			}
		}

		[Category("Record data"), Description("PVT table records"), Browsable(true)]
		[IndexerName("Record")]
		public PxBOPVTTableRecord this[int n]
		{
			get
			{
				List<PxBOPVTTableRecord> records = this.record;
				// For example, n = 3 with 2 records loaded calls PopulateDataRecords(4) before
				// reading index 3. A negative n skips the load when a list exists, and the list
				// access then throws ArgumentOutOfRangeException.
				if (records == null || n >= records.Count)
				{
					this.PopulateDataRecords(n + 1);
				}
				return this.record[n];
			}
		}

		[Browsable(false)]
		public string Name
		{
			get
			{
				string text;
				if (this.Undersaturated)
				{
					text = ResourceStrings.GetString(29219);
					double bubblePoint = this.BubblePoint;
					// Values above 1E+20 append resource 29228 instead of a number, and a NaN
					// fails the comparison and is still formatted. For example, BubblePoint 2E+20
					// appends 29228's text, while 150 is formatted with format string 29223.
					if (!(bubblePoint > 1E+20))
					{
						double bubblePoint2 = this.BubblePoint;
						text += bubblePoint2.ToString(ResourceStrings.GetString(29223));
					}
					else
					{
						text += ResourceStrings.GetString(29228);
					}
				}
				else
				{
					text = ResourceStrings.GetString(29225);
					if (!(this.Temperature > 1E+20))
					{
						double temperature = this.Temperature;
						text += temperature.ToString(ResourceStrings.GetString(29223));
					}
					else
					{
						text += ResourceStrings.GetString(29228);
					}
				}
				return text;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.ReleaseNative();
			}
		}

		/// <summary>
		/// Implement IDisposable interface
		/// </summary>
		public sealed override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public virtual unsafe void DeepCopy(object objFrom)
		{
			PxBOPVTTable source = null;
			try
			{
				// A source of another type makes the copy a silent no-op that leaves this table
				// unchanged.
				source = (PxBOPVTTable)objFrom;
			}
			catch (InvalidCastException)
			{
				return;
			}
			// The native data is copied first and the flag second, so PopulateDataRecords runs
			// against the source's table and flag.
			Module1.CopyPvtTable(this.nativeTable, source.nativeTable);
			this.Undersaturated = source.Undersaturated;
			this.PopulateDataRecords(-1);
		}
	}
}

internal class PxBOPVTTableCollectionConverter : ExpandableObjectConverter
{
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(ReadOnlyCollection<PxBOPVTTable>))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		ReadOnlyCollection<PxBOPVTTable> readOnlyCollection = (ReadOnlyCollection<PxBOPVTTable>)value;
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
