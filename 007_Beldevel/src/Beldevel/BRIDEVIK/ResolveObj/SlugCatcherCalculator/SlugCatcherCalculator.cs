/*
 * Defines a calculator object for the Resolve host that holds one slug catcher input object and
 * one output object, registers its unit variables, saves and loads its data, and runs its
 * calculation. The static SlugCatcherCalculation entry calls Calculate, which calls DoCalculation
 * and turns a positive return code into an exception. GetFileStream writes a version integer, then
 * the input, then the output, and SetFileStream reads them back in that same order. Native memory
 * held in m_pDoc, nativeState and nativeBuffer is freed by Destroy, which runs from the finalizer
 * or from Dispose.
 */
using System;
using System.Reflection;
using PxManagedUtils;
using PxUnitsMgd;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.Controls;
using ProsperCalculator;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Beldevel.BRIDEVIK.ResolveObj.SlugCatcherCalculator
{
	[WrkType(
		"SlugCatcher-Calculator",
		"ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType"
		)]

	public unsafe partial class SlugCatcherCalculator : RslvDataObj, IDisposable
	{
		public static string GetVersionStr()
		{
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}
		/// <summary>
		/// Resets the native units block and then registers each calculator variable id with the
		/// PROSPER units list; every registration uses the same group value 15501, the same LdNA
		/// limits and -1, and differs only in the id and the second argument.
		/// </summary>
		public static int CreateUnits(PxUnits m_Units)
		{
		   // The pointer held in m_pNewUnits is cast to NativeUnits* and reset before any
		   // CreateNewVar call, so the registrations below are applied after the reset.
		   NativeMethods.ResetUnits((NativeUnits*)(void*)m_Units.m_pNewUnits);

		   // if we make new units, we call the CreateNewVar fn to extend the
		   // the PROSPER units list to include the Calculator units.
		   m_Units.CreateNewVar(15590, 9, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15591, 9, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15592, 0, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15593, 75, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15594, 17, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15595, 172, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15596, 0, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15597, 99, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15598, 99, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15599, 0, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15600, 0, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15601, 98, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15602, 98, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15603, 100, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15627, 98, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15628, 98, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15629, 100, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15604, 8, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15620, 0, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15622, 0, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15621, 0, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15623, 99, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15624, 99, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15625, 99, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15626, 99, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15633, 99, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15634, 75, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15635, 99, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15636, 99, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15605, 172, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15606, 172, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15607, 172, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15608, 75, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15609, 75, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15610, 17, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15632, 17, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15611, 43, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15612, 43, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15613, 172, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15614, 172, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15615, 43, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15616, 43, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15617, 0, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15618, 0, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		   m_Units.CreateNewVar(15619, 0, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		   m_Units.CreateNewVar(15637, 1, "", "", 15501, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

		 // Returns 0 whatever the registrations did, because no CreateNewVar result is checked.
		 return 0;
	  }

		protected override void SetPorts()
		{
			// No Ports for Resolve Calculator
		}
		[PxManagedUtils.WrkMethodDescriptor(
			" SlugCatcher Model",
			"ResolveMethod,IFMWFMethod",
			"Performs 2 phase separator calculations on the basis of the slugging characteristics.",
			"calculator~The SlugCatcher object on which the calculation should be performed.")]
		public static int SlugCatcherCalculation(SlugCatcherCalculator calculator)
		{
			// rslt starts empty, so if Calculate returns a positive code the exception carries
			// whatever message the calculation wrote into it.
			string rslt = null;
			rslt = string.Empty;
			// Only a result above zero counts as failure; a result of 0 or a negative one both
			// return 0 to the caller.
			if (calculator.Calculate(ref rslt) > 0)
				throw new Exception(rslt);
			else
				return 0;
		}

		/// <summary>
		/// Does nothing; the form is opened by Edit instead.
		/// </summary>
		public static void View(SlugCatcherCalculator Calculator)
		{
		}

		bool bViewOpen = false;
		/// <summary>
		/// Native buffer owned by this object; Destroy frees it with the one-argument Delete and
		/// sets it back to null.
		/// </summary>
		private NativeBuffer* nativeBuffer;

		protected string GetStringRepresentation()
		{
			// If you do not use the string representation then just 
			// return an empty string. Nothing else is required.
			// the string representation is used to for copy and paste
			// to provide an odb independent version of the object data.
			return "";
		}
		protected int PutStringRepresentation(string s, ref string err)
		{
			// If you do not use the string representation then just 
			// return 0 - success. Nothing else is required.
			// the string representation is used to for copy and paste
			// to provide an odb independent version of the object data
			// error messages are written here and displayed when this routine returns.
			return 0;
		}

		/// <summary>
		/// Makes sure the native memory is freed even when Dispose is never called.
		/// </summary>
		~SlugCatcherCalculator()
		{
			Destroy();
		}
		void Destroy()
		{
			// Each pointer is copied to a local, freed only when non-null and then cleared, so a
			// second Destroy call finds nulls and frees nothing again.
			NativeDocument* document = m_pDoc;
			if (document != null)
				NativeMethods.DeleteDocument(document);
			NativeState* state = nativeState;
			if (state != null)
				NativeMethods.Delete((void*)state, 456ul);
			m_pDoc = null;
			nativeState = null;
			NativeBuffer* buffer = nativeBuffer;
			if (buffer != null)
			{
				NativeMethods.Delete((void*)buffer);
				nativeBuffer = null;
			}
		}

		/// <summary>
		/// Frees the native memory and then stops the finalizer from running Destroy a second time.
		/// </summary>
		private void Release()
		{
			Destroy();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing true the work goes through Release, which also suppresses finalization;
		/// with false only Destroy runs.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			//
			// Delete, or clean up any local objects.  Note that this block
			// is entered only if the operator explicitly calls Dispose()
			//
			if (disposing)
			{
				Release();
			}
			else
			{
				Destroy();
			}
		}

		public sealed override void Dispose()
		{
			// Takes the disposing path, so Release has already suppressed finalization before the
			// call on the next line.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		internal int Calculate(ref string d)
		{
			// Passes true as the first argument of DoCalculation and returns its code unchanged;
			// any message comes back through d.
			return DoCalculation(true, ref d);
		}

		/// <summary>
		/// Written as the leading four-byte Int32 of the stream built by GetFileStream.
		/// </summary>
		static protected int GiVersion = 1;
		/// <summary>
		/// Native document pointer; Destroy releases it with DeleteDocument when it is non-null.
		/// </summary>
		protected NativeDocument* m_pDoc;
		protected SlugCatcherInput _SlugCatcherIn;
		protected SlugCatcherOutput _SlugCatcherOut;
		internal NativeState* nativeState;
		internal static bool isInitialized = true;
		/// <summary>
		/// Set together with resolveHandle by SetResolveCallback.
		/// </summary>
		internal ResolveCB resolveCallback;
		internal IntPtr resolveHandle;

		/// <summary>
		/// The category, description and type converter attributes control how this input object is
		/// shown and edited in a property grid.
		/// </summary>
		[Category("SlugCatcher data"), Browsable(true), Description("Input data"), TypeConverterAttribute(typeof(SlugCatcherInputConverter))]

		public SlugCatcherInput SlugCatcherIn
		{
			get { return _SlugCatcherIn; }
			set { _SlugCatcherIn = value; }
		}

		/// <summary>
		/// Same display setup as the input property, but with the output converter.
		/// </summary>
		[Category("SlugCatcher data"), Browsable(true), Description("Output results"), TypeConverterAttribute(typeof(SlugCatcherOutputConverter))]

		public SlugCatcherOutput SlugCatcherOut
		{
			get { return _SlugCatcherOut; }
			set { _SlugCatcherOut = value; }
		}

		public override int CreateUnitControls(PxUnits units)
		{
			// Passes the units object to CreateUnits and returns its result, which is always 0.
			return CreateUnits(units);
		}

		public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
		{
			// Wraps the native parent window handle so the form can be shown modally over it.
			System.Windows.Forms.Control win = System.Windows.Forms.Control.FromHandle(wnd);
			SlugCatcherCalculatorForm ssform = new SlugCatcherCalculatorForm(this);
			// Blocks until the form closes; the form is disposed afterwards, and 0 is returned
			// whatever the dialog result.
			ssform.ShowDialog(win);
			ssform.Dispose();
			return 0;
		}

		/// <summary>
		/// Reads the stream in the same order GetFileStream wrote it: a version Int32, then the
		/// input object, then the output object.
		/// </summary>
		public override int SetFileStream(byte[] byteArray, ref string err)
		{
			WrkByteStreamer bs = new WrkByteStreamer(byteArray);
			try
			{
				// Read in the stream of characters and set the data values.
				// The order of the streaming must be the same for read and write.
				int lversion = System.BitConverter.ToInt32(bs.Read(), 0);

				// Input Graph data
				this.SlugCatcherIn.SetStream(bs);
				// Output Graph Data
				this.SlugCatcherOut.SetStream(bs);
			}
			catch (Exception ex)
			{
				// Any read failure, including a short or malformed byte array, ends here with the
				// exception text in err and a return of 1.
				err = "SlugCatcherCalculator.SetStream failed. \n" + ex.Message;
				return 1;
			}
			return 0;
		}

		public override int DataServer(RslvOpenServerData dsObj)
		{
			int lret = 0;
			// The input object is served first; a nonzero code from it returns at once, so the
			// output object is never served.
			lret = this.SlugCatcherIn.DataServer(dsObj);
			if (lret != 0)
				return lret;
			lret = this.SlugCatcherOut.DataServer(dsObj);
			return lret;
		}

		/// <summary>
		/// Builds the byte array as a version Int32, then the input stream, then the output stream;
		/// a failure returns 1 with the message in err.
		/// </summary>
		public override int GetFileStream(ref byte[] byteArray, ref string err)
		{
			WrkByteStreamer bs = new WrkByteStreamer();

			try
			{
				// Write out the data values as a stream of characters.
				// The order of streaming must be the same for read and write.
				bs.Write(System.BitConverter.GetBytes(SlugCatcherCalculator.GiVersion));

				// Stream the SlugCatcher data
				this.SlugCatcherIn.GetStream(bs);
				this.SlugCatcherOut.GetStream(bs);

				// byteArray is only assigned after every write succeeds, so on failure the
				// caller's array is left as it was passed in.
				bs.ToByteArray(ref byteArray);
			}
			catch (Exception ex)
			{
				err = "SlugCatcherCalculator.GetStream failed. \n" + ex.Message;
				return 1;
			}
			// The streamer is disposed only on the success path, and only when it implements
			// IDisposable.
			IDisposable d = bs as IDisposable;
			if (d != null)
				d.Dispose();
			return 0;
		}

		/// <summary>
		/// Returns success without reading the file.
		/// </summary>
		public override int ReadXml(string file)
		{
			return 0;
		}

		/// <summary>
		/// Returns success without writing anything.
		/// </summary>
		public override int WriteXml(string file)
		{
			return 0;
		}

		public override int SetResolveCallback(ResolveCB cb, IntPtr handle)
		{
			// Replaces any callback and handle stored earlier.
			this.resolveCallback = cb;
			this.resolveHandle = handle;
			return 0;
		}

		public override int CopyToClipboard(ref string err)
		{
			// Puts the string representation on the clipboard, which is currently an empty string,
			// and returns 0.
			System.Windows.Forms.Clipboard.SetDataObject(GetStringRepresentation());
			return 0;
		}
		public override int PasteFromClipboard(ref string err)
		{
			System.Windows.Forms.IDataObject o = System.Windows.Forms.Clipboard.GetDataObject();
			// Pasting needs text-format data; anything else gives an error message and a return of
			// 1.
			if (!o.GetDataPresent(System.Windows.Forms.DataFormats.Text))
			{
				err = "No text data in the clipboard.";
				return 1;
			}
			// Hands the clipboard text to PutStringRepresentation, which returns 0 without
			// applying it.
			return PutStringRepresentation((string)o.GetData(System.Windows.Forms.DataFormats.Text), ref err);
		}

		public override string GetString(ref string err)
		{
			// Gives the same text as CopyToClipboard, but without using the clipboard.
			return GetStringRepresentation();
		}
		public override int SetString(string s, ref string err)
		{
			return PutStringRepresentation(s, ref err);
		}

		public override object GetOutput()
		{
			// Returns the output object's dataSet member as the result of this calculator.
			return this.SlugCatcherOut.dataSet;
		}
	}
}
