/*
 * Extends the PVT table with a list of undersaturated sub-tables, loaded through
 * PopulateUndersaturatedTable after the base records. Its indexer hides the base one, so on this
 * type this[n] returns sub-table n. The base class's own Temperature, DewPoint and BubblePoint
 * still read base record 0. Disposal and DeepCopy handle the sub-tables and the base work
 * together, each in the order shown.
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
using Beldevel.BRIDEVIK.ResolveObj;

namespace Beldevel.BRIDEVIK.ResolveObj
{
	public partial class PxVarPbBOPVTTable : PxBOPVTTable
	{
		protected List<PxBOPVTTable> undersaturatedTable;

		/// <summary>
		/// base(false, p) sets Undersaturated to false and populates the base records before the
		/// sub-tables load.
		/// </summary>
		public unsafe PxVarPbBOPVTTable(NativePvtTable* p)
			: base(false, p)
		{
			bool populated = false;
			try
			{
				this.PopulateUndersaturatedTable(-1);
				populated = true;
			}
			finally
			{
				// If loading the sub-tables throws, the base records are disposed before the
				// exception leaves the constructor.
				if (!populated)
				{
					base.Dispose(true);
				}
			}
		}

		public PxVarPbBOPVTTable()
		{
		}

		private void DisposeManaged()
		{
			if (this.undersaturatedTable != null)
			{
				for (int i = 0; i < this.undersaturatedTable.Count; i++)
				{
					IDisposable item = this.undersaturatedTable[i];
					if (item != null)
					{
						item.Dispose();
					}
				}
				IDisposable list = this.undersaturatedTable as IDisposable;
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

		[WrkBrowseable(false), TypeConverter(typeof(PxBOPVTTableCollectionConverter)), Category("Tabular data"), Browsable(true), Description("Undersaturated oil PVT table")]
		public ReadOnlyCollection<PxBOPVTTable> UndersaturatedTableArray
		{
			get
			{
				List<PxBOPVTTable> tables = this.undersaturatedTable;
				if (tables == null)
				{
					// Unlike RecordArray, this does not load on demand and returns null until the
					// sub-tables exist.
					return null;
				}
				return tables.AsReadOnly();
			}
		}

		[Category("Tabular data"), Browsable(true), IndexerName("UndersaturatedTable"), Description("Undersaturated oil PVT table")]
		public PxBOPVTTable this[int n]
		{
			get
			{
				List<PxBOPVTTable> tables = this.undersaturatedTable;
				// Same n + 1 rule as the record indexer; for example, n = 1 with one sub-table
				// loaded calls PopulateUndersaturatedTable(2).
				if (tables == null || n >= tables.Count)
				{
					this.PopulateUndersaturatedTable(n + 1);
				}
				return this.undersaturatedTable[n];
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					// Placed in finally so the base records are still disposed if a sub-table's
					// Dispose throws.
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					this.ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		public override void DeepCopy(object objFrom)
		{
			base.DeepCopy(objFrom);
			// Runs even when base.DeepCopy returned early on a source of another type.
			this.PopulateUndersaturatedTable(-1);
		}
	}
}

internal class PxVarPbBOPVTTableCollectionConverter : ExpandableObjectConverter
{
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(ReadOnlyCollection<PxVarPbBOPVTTable>))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		ReadOnlyCollection<PxVarPbBOPVTTable> readOnlyCollection = (ReadOnlyCollection<PxVarPbBOPVTTable>)value;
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
