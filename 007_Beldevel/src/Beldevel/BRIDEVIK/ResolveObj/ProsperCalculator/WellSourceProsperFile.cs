/*
 * Stores the path of a PROSPER file as a Resolve data object and moves that path through the
 * host's channels: a modal edit form, the open-server data call, clipboard and string transfer,
 * and the saved byte stream. Saving writes a version integer and then the path, relative to the
 * file being saved when the host callback supplies one; loading reads both and resolves a relative
 * path against the current Resolve file's directory. SetResolveCallback must run before
 * GetFileStream for the relative form to be used. Execute copies from the single upstream object,
 * and LoadProsperDocument opens the stored path in a native document.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PxManagedUtils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ProsperCalculator;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
	/// <summary>
	/// WellSourceProsperFile.
	/// </summary>
	[WrkTypeAttribute("WellSource-File", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
	public partial class WellSourceProsperFile : RslvDataObj, IWellDataSource, IDisposable
	{
        // Data version
        protected static int GiVersion = 1;

        /// <summary>
        /// Backing field of FileName; SetFileStream writes it directly and GetFileReferences and
        /// LoadProsperDocument read it directly, so every path sees the same value.
        /// </summary>
        public string fileName;
        private unsafe NativeBuffer* nativeBuffer;

		/// <summary>
		/// Declares the one port that Execute reads as Ports[0] to find the upstream object.
		/// </summary>
		protected override void SetPorts()
		{
			Ports.Add(new ResolveObjPort("Output Results",typeof(WellSourceProsperFile),0,1) );
		}

		protected string GetStringRepresentation()
		{
			return FileName;
		}

		/// <summary>
		/// Accepts any string, including empty, without checking the file, and always returns 0;
		/// ValidateData is where a missing file is reported.
		/// </summary>
		protected int PutStringRepresentation(string s, ref string err)
		{
			FileName = s;
			return 0;
		}

		#region Manual
		/// <summary>
		/// Value of the object.
		/// </summary>
		[Description("File name"), Category("ProsperFile data"), Browsable(true)]
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

        public override int CreateUnitControls(PxUnits units)
        {
            return CreateUnits(units);
        }

        /// <summary>
        /// The form reads FileName when created and writes it back only when OK is pressed, so this
        /// method returns OK whether the user accepts or cancels.
        /// </summary>
        public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
        {
            using (WellSourceDataProsperFileForm form = new WellSourceDataProsperFileForm(this))
            {
                Control dummy = Control.FromHandle(wnd);
                form.ShowDialog(dummy);
            }
            return (int)RslvCalcStatus.RSLV_STATUS_OK;
        }
        /// <summary>
        /// Hands a copy of the path to the host by reference under the name ProsperFile and stores
        /// back whatever the host left in it, so a read leaves FileName unchanged and a write
        /// replaces it.
        /// </summary>
        public override int DataServer(RslvOpenServerData dsObj)
        {
            string fname = FileName;
            int ret = dsObj.ds("ProsperFile", ref fname, new RslvOpenServerVarID(this.ContextId, 15999));
            FileName = fname;
            return ret;
        }
        /// <summary>
        /// Reads in the order GetFileStream writes: an Int32 version, then the path string. A blank
        /// path becomes empty, a rooted one is kept, and a relative one is joined to the directory
        /// of the Resolve file; with resolve file C:\models\a.rsl, stored wells\w1.prosp gives
        /// C:\models\wells\w1.prosp and ..\w1.prosp gives C:\w1.prosp after GetFullPath. Any
        /// exception becomes an error message and RSLV_STATUS_BAD.
        /// </summary>
        public override int SetFileStream(byte[] byteArray, ref string err)
        {
            WrkByteStreamer fs = new WrkByteStreamer(byteArray);
            try
            {
                int version = BitConverter.ToInt32(fs.Read(), 0);
                string s = string.Empty;
                fs.Read(ref s);
                if (string.IsNullOrWhiteSpace(s))
                {
                    fileName = string.Empty;
                }
                else
                {
                    if (Path.IsPathRooted(s))
                    {
                        fileName = s;
                    }
                    else
                    {
                        string currentfile = rslvContext.resolveFile;
                        string previousdir = Path.GetDirectoryName(currentfile);
                        fileName = Path.GetFullPath(previousdir + Path.DirectorySeparatorChar + s);
                    }
                }
            }
            catch (Exception ex)
            {
                err = "An error occured while reading the PROSPER well source file:\n" + ex.Message;
                return (int)RslvCalcStatus.RSLV_STATUS_BAD;
            }
            return (int)RslvCalcStatus.RSLV_STATUS_OK;
        }
        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
            // Starts from the absolute FileName, which is saved as is whenever no relative form
            // can be made.
            WrkByteStreamer fs = new WrkByteStreamer();
            string savedInput = FileName;
            ResolveCallbackData data = new ResolveCallbackData(this);
            // Asks the host, when it has set its callback, for the file being saved. The relative path is computed against that
            // file and not against the file last loaded, so "Save As" to a new folder stays
            // consistent.
            callBack?.Invoke(RslvContext.RSLV_CONTEXT_TEST_FILE, callBackHandle, IntPtr.Zero, data);
            // strData[0] is read whether or not the callback ran; a blank result keeps the
            // absolute path.
            string testFile = data.strData[0];
            try
            {
                // The version goes first so SetFileStream can read it before the path.
                fs.Write(BitConverter.GetBytes(GiVersion));
                if (!string.IsNullOrWhiteSpace(testFile) && !string.IsNullOrWhiteSpace(FileName))
                {
                    try
                    {
                        // With test file C:\proj\run.rsl and FileName C:\proj\data\w 1.prosp,
                        // MakeRelativeUri gives data/w%201.prosp; unescaping and swapping
                        // separators stores data\w 1.prosp, which SetFileStream resolves against
                        // the loaded file's folder. On another drive the result is absolute and
                        // savedInput stays unchanged, as it does when either path fails to parse.
                        Uri baseUri = new Uri(testFile);
                        Uri referenceUri = new Uri(FileName);
                        Uri relativeUri = baseUri.MakeRelativeUri(referenceUri);
                        if (!relativeUri.IsAbsoluteUri)
                        savedInput = Uri.UnescapeDataString(relativeUri.ToString())
                            .Replace('/', Path.DirectorySeparatorChar);
                    }
                    catch (Exception)
                    {
                    }
                }
                fs.Write(savedInput);
                fs.ToByteArray(ref byteArray);
            }
            catch (Exception ex)
            {
                err = "An error occured while writing the PROSPER well source file:\n" + ex.Message;
                return (int)RslvCalcStatus.RSLV_STATUS_BAD;
            }
            (fs as IDisposable)?.Dispose();
            return (int)RslvCalcStatus.RSLV_STATUS_OK;
        }

        /// <summary>
        /// XML reading and writing do nothing; the path travels only through the byte stream and
        /// the other channels above.
        /// </summary>
        public override int ReadXml(string file)
        {
            return (int)RslvCalcStatus.RSLV_STATUS_OK;
        }
        public override int WriteXml(string file)
        {
            return (int)RslvCalcStatus.RSLV_STATUS_OK;
        }

        /// <summary>
        /// Null until SetResolveCallback runs; GetFileStream skips the call while it is null.
        /// </summary>
        internal ResolveCB callBack;
        internal IntPtr callBackHandle;
        /// <summary>
        /// Set the Resolve resolve callback.
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="handle"></param>
        /// <returns></returns>
        public override int SetResolveCallback(ResolveCB cb, IntPtr handle)
        {
            callBack = cb;
            callBackHandle = handle;
            return 0;
        }
        /// <summary>
        /// Copy the string representation of this object to the clipboard.
        /// </summary>
        /// <param name="err"></param>
        /// <returns></returns>
        public override int CopyToClipboard(ref string err)
        {
            Clipboard.SetDataObject(GetStringRepresentation());
            return (int)RslvCalcStatus.RSLV_STATUS_OK;
        }
        /// <summary>
        /// Paste the string representation from the clipboard to this object.
        /// </summary>
        /// <param name="err"></param>
        /// <returns></returns>
        public override int PasteFromClipboard(ref string err)
        {
            // Only text content is accepted; the text is then stored as the path with no further
            // checks.
            IDataObject Dat = Clipboard.GetDataObject();
            if (!Dat.GetDataPresent(DataFormats.Text))
            {
                err = "Incompatible clipboard contents: expected text";
                return (int)RslvCalcStatus.RSLV_STATUS_BAD;
            }
            return PutStringRepresentation((string)Dat.GetData(DataFormats.Text), ref err);
        }
        /// <summary>
        /// Get the string representation of this object.
        /// </summary>
        /// <param name="err"></param>
        /// <returns></returns>
        public override string GetString(ref string err)
        {
            return GetStringRepresentation();
        }
        /// <summary>
        /// Set the object from the string.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public override int SetString(string s, ref string err)
        {
            return PutStringRepresentation(s, ref err);
        }
        /// <summary>
        /// Validate this object.
        /// </summary>
        /// <param name="errors"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
        {
            // File.Exists is false for an empty or null name too, so a blank path is reported as
            // an error rather than skipped.
            if (!File.Exists(FileName))
            {
                errors.Add(new WrkResolveInterfaceValidationEntry(
                    "The specified input PROSPER file \"" + FileName + "\" does not exist.",WrkInterfaceValidationSeverity.WIS_ERROR));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called before a run.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override int StartOfRun(WrkResolveInterfaceStartRun data)
        {
            return (int)RslvCalcStatus.RSLV_STATUS_OK;
        }

        /// <summary>
        /// Called after a successful run.
        /// </summary>
        /// <returns></returns>
        public override int EndOfRun()
        {
            return (int)RslvCalcStatus.RSLV_STATUS_OK;
        }
        /// <summary>
        /// Called after an interrupted run.
        /// </summary>
        /// <returns></returns>
        public override int InterruptEndOfRun()
        {
            return (int)RslvCalcStatus.RSLV_STATUS_OK;
        }
        /// <summary>
        /// Execute.
        /// </summary>
        /// <param name="err"></param>
        /// <returns></returns>
        public override int Execute(ref string err)
        {
            // Copies from upstream only when exactly one link feeds port 0; with none or several
            // the object keeps its own data and still reports OK.
            int countof = Ports[0].incoming.Count;
            if (countof == 1)
            {
                this.DeepCopy(Ports[0].incoming[0].outObj);
            }
            return (int)RslvCalcStatus.RSLV_STATUS_OK;
        }
        /// <summary>
        /// Returns the referenced filenames for this object.
        /// </summary>
        /// <returns>List containing the filenames for this object.</returns>
        public override List<string> GetFileReferences()
        {
            // Always one entry, which is empty when no path is set.
            List<string> r = new List<string>();
            r.Add(fileName);
            return r;
        }

        /// <summary>
        /// Returns the assembly version number.
        /// </summary>
        /// <returns>Version number.</returns>
        public static string GetVersionStr()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        #endregion
        #region Auto
        /// <summary>
        /// Passes the native units pointer held by the PxUnits to CreateProsperUnits and always
        /// returns OK; CreateUnitControls delegates here.
        /// </summary>
        public static int CreateUnits(PxUnits units)
		{
			unsafe
			{
				Module1.CreateProsperUnits((NativeUnits*)units.m_pNewUnits);
			}
			return (int)RslvCalcStatus.RSLV_STATUS_OK;
		}
        /// <summary>
        /// Copies fileName into an unmanaged ANSI buffer for the native open call and frees it on
        /// every exit: failure code, success or exception. A nonzero result from
        /// OpenProsperDocument, or any managed exception, sets err and returns 1; success returns
        /// 0.
        /// </summary>
        public virtual unsafe int LoadProsperDocument(System.IntPtr doc, ref string err)
        {
            IntPtr intptr = Marshal.StringToHGlobalAnsi(fileName);
            sbyte* filenameb = (sbyte*)intptr.ToPointer();
            try
            {
                if (Module1.OpenProsperDocument((NativeDocument*)doc.ToPointer(), filenameb, 1, 0L, 0, 0) != 0)
                {
                    IntPtr ptr = new System.IntPtr(filenameb);
                    Marshal.FreeHGlobal(ptr);
                    err = "Unable to open file: " + fileName;
                    return 1;
                }
                else
                {
                    IntPtr ptr = new System.IntPtr(filenameb);
                    Marshal.FreeHGlobal(ptr);
                }
            }
            catch (System.Exception)
            {
                IntPtr ptr = new System.IntPtr(filenameb);
                Marshal.FreeHGlobal(ptr);
                err = "Unable to open file: " + fileName;
                return 1;
            }
            return 0;
		}
		bool disposed = false;
        /// <summary>
        /// With disposing true this runs Destroy, which calls Cleanup and suppresses finalization;
        /// with false it calls Cleanup only.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
			else
			{
				Cleanup();
			}
		}

		private void Destroy()
		{
			Cleanup();
			GC.SuppressFinalize(this);
		}
        /// <summary>
        /// Public entry point; the call path is Dispose(true), then Destroy, then Cleanup.
        /// </summary>
        public override sealed void Dispose()
		{
			/* call the virtual Dispose with disposing set to true */
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
