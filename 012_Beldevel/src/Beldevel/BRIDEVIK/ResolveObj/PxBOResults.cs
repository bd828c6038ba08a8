/*
 * Owns a native results block. The constructor allocates and constructs the block, DeepCopy copies
 * another instance's block into it, and Dispose routes to ReleaseNative. The converter gives any
 * non-null instance an empty string label in a property grid.
 */
using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;
using System;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ComponentModel;
using Beldevel.BRIDEVIK.ResolveObj;
namespace Beldevel.BRIDEVIK.ResolveObj
{
	public partial class PxBOResults : IWrkAutoCopy, IDisposable
	{
		internal unsafe NativeResults* nativeResults;

		public unsafe PxBOResults()
		{
			// Requests a fixed 6744-byte block; a null return leaves nativeResults null rather
			// than throwing, so the field can be null after construction.
			NativeResults* block = (NativeResults*)Module1.AllocateNative(6744uL);
			bool constructed = false;
			NativeResults* results;
			try
			{
				if (block != null)
				{
					results = Module1.ConstructResults(block);
					// Set only after ConstructResults returns, so an exception from it leaves the
					// flag false.
					constructed = true;
				}
				else
				{
					results = null;
					constructed = true;
				}
			}
			finally
			{
				// Frees the raw block only if construction threw.
				if (!constructed)
				{
					Module1.CallUnwindDelete((delegate*<void*, void>)(&Module1.FreeNative), (void*)block);
				}
			}
			// Assigned after the try/finally, so the field is never set to a block whose
			// construction threw.
			this.nativeResults = results;
		}

		private void DisposeManaged()
		{
			this.ReleaseNative();
		}

		public virtual unsafe void DeepCopy(object objFrom)
		{
			PxBOResults source = null;
			try
			{
				source = (PxBOResults)objFrom;
			}
			catch (InvalidCastException)
			{
				return;
			}
			// Copies native to native; a source of another type returns earlier with nothing
			// copied.
			Module1.CopyResults(this.nativeResults, source.nativeResults);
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

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

internal class PxBOResultsConverter : ExpandableObjectConverter
{
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(PxBOResults))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		PxBOResults classThis = (PxBOResults)value;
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
