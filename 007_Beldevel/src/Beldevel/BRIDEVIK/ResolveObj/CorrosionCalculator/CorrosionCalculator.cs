using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProsperCalculator;
using PxManagedUtils;
using PxUnitsMgd;
using ResolveObjMgd;

namespace Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator
{
    [WrkTypeAttribute("Corrosion-Calculator", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
    public partial class CorrosionCalculator : RslvDataObj, IDisposable
    {
        #region constructor

        /// <summary>
        ///     Called as the first step in constructor calls. Does any special setup of ResolveObjMgd implementation-specific members like:
        ///     parents (
        ///     <see
        ///         cref="P:ResolveObjMgd.RslvDataObj.RslvDataObjParent" />
        ///     <see cref="F:ResolveObjMgd.RslvDataObj._RslvDataObjParent" />
        ///     ),
        ///     global unit handle (
        ///     <see
        ///         cref="F:ResolveObjMgd.RslvDataObj._hPxUnits" />
        ///     <see
        ///         cref="T:px::Units" />
        ///     ),
        ///     global node data (<see cref="F:ResolveObjMgd.RslvDataObj._nodeData" />), reports (
        ///     <see
        ///         cref="P:ResolveObjMgd.RslvDataObj.Reports" />
        ///     ,
        ///     <see
        ///         cref="T:ResolveObjMgd.ReportBuilder" />
        ///     ), etc.
        ///     Most importantly, defines the ports that ResolveObject uses to get data from, and send results to, other objects.
        ///     Subsequently you'll find the ports to be used as streams in class <see cref="T:ResolveObjMgd.RslvDataObj.StreamPorts" />
        /// </summary>
        protected override void SetPorts()
        {
            // Does nothing
        }

        /// <summary>
        ///     Create new ResolveDataType
        /// </summary>
        public unsafe CorrosionCalculator()
        {
            nativeState = Module1.AllocBlock<CorrosionNativeHandle>();
            _CorrosionIn = new CorrosionInput(nativeState);
            _CorrosionOut = new CorrosionOutput(nativeState);
            _CorrosionOut.Results = new Beldevel.BRIDEVIK.ResolveObj.PxMathLib.DataSet(Beldevel.BRIDEVIK.ResolveObj.PxMathLib.DataSetLaunchContext.MicroServer, Beldevel.BRIDEVIK.ResolveObj.PxMathLib.DataSetPreset.BasicData, ResourceStrings.GetString(19310));
        }

        #endregion

        /// <summary>
        /// Used to copy the value in a ResolveDataType to the clipboard.
        /// The GetStringRepresentation method returns the data in a string format.
        /// </summary>
        /// <returns></returns>
        protected string GetStringRepresentation()
        {
            return "";
        }

        /// <summary>
        /// Used to paste a properly formatted string into a ResolveDataType.  This 
        /// method will parse the string and return the data to the correct format.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        protected int PutStringRepresentation(string s, ref string err)
        {
            return 0;
        }

        #region corrosion rate

        /// <summary>
        ///     Calculates the CO2 corrosion rate.
        /// </summary>
        internal int RunCalculation(ref string strErr)
        {
            // Always passes true as the first argument of CalculateCorrosionRate.
            return CalculateCorrosionRate(true, ref strErr);
        }

        #endregion

        #region members

        /// <summary>
        /// a flag indicating whether the object is disposed
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Native buffer owned by the calculator
        /// </summary>
        private unsafe NativeBuffer* nativeBuffer;

        /// <summary>
        /// The version
        /// </summary>
        protected static int GiVersion = 1;

        /// <summary>
        /// Native document owned by the calculator
        /// </summary>
        protected unsafe NativeDocument* m_pDoc;

        /// <summary>
        /// The _CorrosionIn
        /// </summary>
        protected CorrosionInput _CorrosionIn;

        /// <summary>
        /// The _CorrosionOut
        /// </summary>
        protected CorrosionOutput _CorrosionOut;

        /// <summary>
        /// Native calculation state
        /// </summary>
        internal unsafe CorrosionNativeHandle* nativeState;

        /// <summary>
        /// Set when the type is initialised
        /// </summary>
        internal static bool moduleInitialized = true;

        /// <summary>
        /// The callback supplied by Resolve
        /// </summary>
        internal ResolveCB resolveCallback;

        /// <summary>
        /// The handle passed with the Resolve callback
        /// </summary>
        internal IntPtr _callBackHandle;

        /// <summary>
        /// input data
        /// </summary>
        [Description("Input data")]
        [Category("Corrosion data")]
        [Browsable(true)]
        [TypeConverter(typeof (CorrosionInputConverter))]
        public CorrosionInput CorrosionIn
        {
            // The property hands out the stored instance itself, so changes made through it land
            // directly in this object.
            get { return _CorrosionIn; }
            set { _CorrosionIn = value; }
        }

        /// <summary>
        /// output data
        /// </summary>
        [TypeConverter(typeof (CorrosionOutputConverter))]
        [Browsable(true)]
        [Category("Corrosion data")]
        [Description("Output results")]
        public CorrosionOutput CorrosionOut
        {
            // As with CorrosionIn, this returns the stored instance itself, so callers share the
            // same output object.
            get { return _CorrosionOut; }
            set { _CorrosionOut = value; }
        }

        #endregion

        #region create units

        #region Add variables to Unit conversion object

        /// <summary>
        ///     Unit variables to register: variable id, unit, label resource id
        /// </summary>
        private static readonly int[][] UnitVariables =
        {
            new[] { 15572, 257, 19093 },
            new[] { 15573, 51, 19081 },
            new[] { 15574, 17, 19190 },
            new[] { 15575, 0, 19170 },
            new[] { 15576, 17, 19167 },
            new[] { 15577, 43, 19158 },
            new[] { 15578, 43, 19770 },
            new[] { 15579, 9, 19741 },
            new[] { 15580, 9, 19730 },
            new[] { 15581, 8, 19718 },
            new[] { 15582, 8, 19825 },
            new[] { 15583, 5, 19815 },
            new[] { 15584, 6, 19806 },
            new[] { 15585, 51, 19789 },
            new[] { 15586, 287, 19787 },
            new[] { 15587, 287, 19896 },
            new[] { 15588, 287, 19883 },
            new[] { 15589, 0, 19864 }
        };

        /// <summary>
        ///     Create new variables
        /// </summary>
        /// <param name="hParentUnits">The unit converter</param>
        /// <returns>Unit Converter with new variables added</returns>
        public override int CreateUnitControls(PxUnits hParentUnits)
        {
            return CreateUnits(hParentUnits);
        }

        /// <summary>
        ///     creates the labelled units
        /// </summary>
        /// <param name="hParentUnits">unit converter</param>
        /// <returns></returns>
        public static unsafe int CreateUnits(PxUnits hParentUnits)
        {
            // This native call runs on the parent's native units before any variable is
            // registered.
            Module1.auwg((NativeUnits*)hParentUnits.m_pNewUnits);

            // Each row is { variable id, unit, label resource id }. Indices 0 to 2 are read
            // unconditionally, so every row must have at least three entries.
            foreach (int[] variable in UnitVariables)
            {
                // One resource string serves as both labels passed to CreateNewVar.
                string label = ResourceStrings.GetString(variable[2]);
                // The id is cast to uint, so ids must be non-negative. Every variable gets the
                // same group value 15501 and LdNA for both range arguments.
                hParentUnits.CreateNewVar((uint)variable[0], variable[1], label, label, 15501u, 0u,
                    RslvConstants.LdNA, RslvConstants.LdNA, -1);
            }

            // Always returns 0. Failures in CreateNewVar are not reported through this return
            // value.
            return 0;
        }

        #endregion

        #endregion

        #region Edit

        /// <summary>
        ///     Shows the corrosion calculator form as a dialog owned by the given window.
        /// </summary>
        /// <param name="wnd">Handle of the owner window</param>
        /// <param name="bEditable">Whether the data may be edited</param>
        /// <returns>0 for success</returns>
        public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
        {
            // FromHandle gives null when the handle does not belong to a managed control. The
            // dialog is then shown without an explicit owner.
            Control owner = Control.FromHandle(wnd);
            // The using block disposes the form once the modal dialog closes.
            using (CorrosionCalculatorForm form = new CorrosionCalculatorForm(this))
            {
                form.ShowDialog(owner);
            }
            // Returns 0 whatever the dialog result was.
            return 0;
        }

        #endregion

        #region IStreamer

        /// <summary>
        /// Sets the data model data streams.
        /// </summary>
        /// <param name="dsObj">The ResolveObject Data Server.</param>
        /// <returns></returns>
        public override int DataServer(RslvOpenServerData dsObj)
        {
            // The first non-zero code stops the chain. Outputs are registered only when the inputs
            // succeeded, and the failing code is returned unchanged.
            int iRetVal = CorrosionIn.DataServer(dsObj);
            if (iRetVal == 0) iRetVal = CorrosionOut.DataServer(dsObj);

            return iRetVal;
        }

        /// <summary>
        ///     Read data from the stream.
        /// </summary>
        /// <param name="byteArray">The ps chart data stream.</param>
        /// <param name="err">The error string if any.</param>
        public override int SetFileStream(byte[] byteArray, ref string err)
        {
            WrkByteStreamer bs = new WrkByteStreamer(byteArray);
            try
            {
                // The version integer comes first because GetFileStream writes it ahead of the
                // input and output blocks; every later read depends on the stream position this
                // leaves.
                int iVersion = BitConverter.ToInt32(bs.Read(), 0);
                // Inputs are read before outputs, mirroring GetFileStream. Each SetStream call
                // advances the shared streamer.
                CorrosionIn.SetStream(bs);
                CorrosionOut.SetStream(bs);
            }
            catch (Exception ex)
            {
                // Any exception from any block ends up here. Blocks read before the failure keep
                // their new values, so the object can be left partly loaded. The return code 1
                // marks the failure.
                err = "Failed to read stream\n" + ex.Message;
                return 1;
            }
            
            return 0;
        }

        /// <summary>
        ///     Write data to the byte array
        /// </summary>
        /// <param name="byteArray">The ps chart data stream.</param>
        /// <param name="err">The error string if any.</param>
        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
            WrkByteStreamer bs = new WrkByteStreamer();
            try
            {
                // The version goes first, then inputs, then outputs. SetFileStream reads the
                // fields back in exactly this order, so changing the order here or there breaks
                // loading of saved data.
                bs.Write(BitConverter.GetBytes(GiVersion));

                // Inputs must be written before outputs to match the read order in SetFileStream.
                CorrosionIn.GetStream(bs);
                CorrosionOut.GetStream(bs);

                // The result is copied to the caller's array only after every block has been
                // written. If a write throws, the caller's array is not given this stream's bytes.
                bs.ToByteArray(ref byteArray);
            }
            catch (Exception ex)
            {
                err = "Failed to write stream\n" + ex.Message;
                return 1;
            }

            var dispBs = bs as IDisposable;
            if (dispBs != null) dispBs.Dispose();

            return 0;
        }

        //do not do anything for the time being
        public override int ReadXml(string file)
        {
            return 0;
        }

        public override int WriteXml(string file)
        {
            return 0;
        }

        #endregion

        #region IResolveObject

        /// <summary>
        ///     Stores the callback and handle supplied by Resolve
        /// </summary>
        /// <param name="cb">The Resolve callback</param>
        /// <param name="handle">The handle passed with the callback</param>
        /// <returns>Returns 0 when non-errors are found</returns>
        public override int SetResolveCallback(ResolveCB cb, IntPtr handle)
        {
            // The callback and handle are kept as a pair. A later call replaces both.
            resolveCallback = cb;
            _callBackHandle = handle;
            return 0;
        }

        /// <summary>
        ///     From IResolveObject
        /// </summary>
        /// <param name="err">Out parameter for error string</param>
        /// <returns>0 for success</returns>
        public override int CopyToClipboard(ref string err)
        {
            //To Clipboard
            Clipboard.SetDataObject(GetStringRepresentation());
            return 0;
        }

        /// <summary>
        ///     Used to paste a properly formatted string into a ResolveDataType.  This
        ///     method will parse the string and return the data to the correct format.
        /// </summary>
        /// <param name="err"></param>
        /// <returns></returns>
        public override int PasteFromClipboard(ref string err)
        {
            //From ClipBoard
            IDataObject iData = Clipboard.GetDataObject();

            // checks if clipboard currently has data in the appropriate format
            if (!iData.GetDataPresent(DataFormats.Text))
            {
                // When the clipboard holds no text, no parsing is attempted and 1 is returned.
                err = "No valid data present in the clipboard.";
                return 1;
            }
            // places clipboard data in a string
            string s = (string) iData.GetData(DataFormats.Text);

            // inserts data into data model
            return PutStringRepresentation(s, ref err);
        }

        /// <summary>
        ///     From IResolveObject
        /// </summary>
        /// <param name="err">Out parameter - error string</param>
        /// <returns></returns>
        public override string GetString(ref string err)
        {
            return GetStringRepresentation();
        }

        /// <summary>
        ///     From IResolveObject
        /// </summary>
        /// <param name="s"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public override int SetString(string s, ref string err)
        {
            return PutStringRepresentation(s, ref err);
        }

        public override object GetOutput()
        {
            // Returns the Results member of the current output object rather than a copy of the
            // object.
            return CorrosionOut.Results;
        }

        #endregion

        #region WorkFlow Methods

        /// <summary>
        ///     Returns the version number
        /// </summary>
        /// <returns></returns>
        public static string GetVersionStr()
        {
            Assembly currentAssem = Assembly.GetExecutingAssembly();
            AssemblyName currentName = currentAssem.GetName();
            Version ver = currentName.Version;
            // Gives the executing assembly's four-part version, which is separate from GiVersion
            // written into the byte stream.
            return ver.ToString();
        }

        #endregion

        #region ISpreadsheet

        /// <summary>
        /// Method that will compute the corrosion model based.
        /// It will return an error if there's no corrosion data, no defined correlation and no defined thickness measures
        /// Depending on the correlation used, only specified parameters will be used for the calculation, so it
        /// doesn't mean that every field is necessary to calculate corrosion rate.
        /// 
        /// </summary>
        /// <param name="calculator">The corrosion calculator.</param>
        /// <returns>0 if successful</returns>
        [WrkMethodDescriptor(
             "NORSOK CO2 Corrosion Model", "ResolveMethod,IFMWFMethod",
             "Calculates the rate of corrosion according to the NORSOK CO2 Corrosion Model.",
             "calculator~The Corrosion object on which the calculation should be performed.")]
        public static int CorrosionCalculation(CorrosionCalculator calculator)
        {
            string strErr = string.Empty;
            // Calculate corrosion
            if (calculator.RunCalculation(ref strErr) > 0)
                throw new Exception(strErr);
            // Reached only when RunCalculation returned zero or less.
            return 0;
        }

        /// <summary>
        /// Workflow view entry point.
        /// </summary>
        /// <param name="Calculator">The <see cref="CorrosionCalculator" /> to view.</param>
        public static void View(CorrosionCalculator Calculator)
        {
        }

        #endregion

        #region Dispose

        /// <summary>
        ///     Releases the native resources and suppresses finalization.
        /// </summary>
        private void DisposeManagedResources()
        {
            DisposeUnmanagedResources();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Releases the native document, calculation state and buffer.
        /// </summary>
        private unsafe void DisposeUnmanagedResources()
        {
            // The document is released first, then the calculation state, then the buffer. Each is
            // skipped when its pointer is already null.
            NativeDocument* doc = m_pDoc;
            if (doc != null)
                Module1.auug(doc);

            CorrosionNativeHandle* state = nativeState;
            if (state != null)
                Module1.aurf(state, 160ul);

            // Both pointers are cleared after release so that a second dispose call skips them
            // instead of releasing them again.
            m_pDoc = null;
            nativeState = null;

            NativeBuffer* buffer = nativeBuffer;
            if (buffer != null)
            {
                Module1.auvx(buffer);
                // The buffer pointer is cleared only when it was non-null. A second call then
                // finds null and skips the release.
                nativeBuffer = null;
            }
        }

        /// <summary>
        ///     Releases the unmanaged resources used by the corrosion model calculator and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        ///     true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in DisposeUnmanagedResources. The disposing path also suppresses
            // finalization.
            if (disposing)
            {
                DisposeManagedResources();
            }
            else
            {
                DisposeUnmanagedResources();
            }
        }

        /// <summary>
        ///     Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public sealed override void Dispose()
        {
            // Dispose(true) already suppresses finalization. The repeated SuppressFinalize call
            // has no further effect.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
