/*
 * Wraps erosion input and output data as a calculation object for the host framework. It shows
 * them as browsable properties, passes them to a data server, and saves or loads them as a byte
 * stream that starts with a version number. Editing opens a modal form bound to this object. The
 * static ErosionCalculation method runs Validate and turns a positive result into an exception.
 * Native document, data block and model buffer pointers are held until disposal releases and nulls
 * them through LocalDestroy.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using PxManagedUtils;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using ProsperCalculator;

namespace Beldevel.BRIDEVIK.ResolveObj.ErosionCalculator
{
    [WrkType("Erosion-Calculator", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
    public partial class ErosionCalculator : RslvDataObj, IDisposable
    {
        /// <summary>
        /// Set together with callbackHandle by SetResolveCallback; both keep whatever the host
        /// passes, with no checks.
        /// </summary>
        internal ResolveCB resolveCallback;
        internal IntPtr callbackHandle;
        private bool m_bNotify;

        /// <summary>
        /// Released by Module1.auvx in LocalDestroy and then set to null.
        /// </summary>
        unsafe private NativeBuffer* ErosionModel;
        /// <summary>
        /// Written as the first four bytes of every stream that GetFileStream produces.
        /// </summary>
        protected static int GiVersion = 1;
        unsafe protected NativeDocument* m_pDoc;
        protected ErosionInput _ErosionIn;
        protected ErosionOutput _ErosionOut;
        /// <summary>
        /// Released in LocalDestroy through Module1.aurf, which is passed the size 160 alongside
        /// the pointer.
        /// </summary>
        unsafe internal NativeErosionDataBlock* nativeErosionData;
        internal static bool isLoaded = true;

        protected override void SetPorts()
        {
        }

        protected string GetStringRepresentation()
        {
            return "";
        }

        protected int PutStringRepresentation(string s, ref string err)
        {
            int iRet = 0;
            return iRet;
        }

        unsafe internal int Validate(ref string err)
        {
            // Passes true as the first argument and hands the caller's error string straight
            // through, so any message Evaluate sets reaches the caller.
            return Evaluate(true, ref err);
        }

        private void DestroyResources()
        {
            // Native pointers are released before finalization is suppressed.
            LocalDestroy();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the native document, data block and model buffer. All three pointers are set to null
        /// afterwards, so a later call skips releasing them again.
        /// </summary>
        unsafe private void LocalDestroy()
        {
            NativeDocument* doc = m_pDoc;
            if (doc != null)
            {
                // Each pointer is checked on its own, so a half-built object with only some
                // pointers set can still be torn down.
                Module1.auug(doc);
            }
            if (nativeErosionData != null)
            {
                Module1.aurf(nativeErosionData, 160UL);
            }
            // Both pointers are nulled whether or not they were released, which keeps a repeated
            // call from releasing them twice.
            m_pDoc = null;
            nativeErosionData = null;
            NativeBuffer* buffer = ErosionModel;
            if (buffer != null)
            {
                Module1.auvx(buffer);
                ErosionModel = null;
            }
        }

        [Category("Erosion data")]
        [Browsable(true)]
        [Description("Input data")]
        [TypeConverter(typeof(ErosionInputConverter))]
        public ErosionInput ErosionIn
        {
            get
            {
                return this._ErosionIn;
            }
            set
            {
                this._ErosionIn = value;
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(ErosionOutputConverter))]
        [Category("Erosion data")]
        [Description("Output results")]
        public ErosionOutput ErosionOut
        {
            get
            {
                return this._ErosionOut;
            }
            set
            {
                this._ErosionOut = value;
            }
        }

        /// <summary>
        /// The unit parameter is forwarded to the static CreateUnits.
        /// </summary>
        public override int CreateUnitControls(PxUnits unit)
        {
            return CreateUnits(unit);
        }

        public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
        {
            // Control.FromHandle returns null when the handle is not a WinForms control, and the
            // dialog is then shown without an owner.
            var owner = Control.FromHandle((wnd));
            // The using block disposes the form after ShowDialog returns. Whatever the user
            // chooses, the method returns 0.
            using (var calculatorForm = new ErosionCalculatorForm((this)))
            {
                calculatorForm.ShowDialog(owner);
            }
            return 0;
        }

        public override int DataServer(RslvOpenServerData dsObj)
        {
            // Input is served first. Output is served only if input returns 0, so the first
            // nonzero code is the one returned.
            int iRet = ErosionIn.DataServer(dsObj);
            if (iRet == 0)
            {
                iRet = ErosionOut.DataServer(dsObj);
            }

            return iRet;
        }

        public override int SetFileStream(byte[] byteArray, ref string err)
        {
            WrkByteStreamer wrkByteStreamer = new WrkByteStreamer(byteArray);
            try
            {
                // The stream must be read in the order GetFileStream wrote it: the Int32 version,
                // then input, then output.
                int giVersion = BitConverter.ToInt32(wrkByteStreamer.Read(), 0);
                ErosionIn.SetStream(wrkByteStreamer);
                ErosionOut.SetStream(wrkByteStreamer);
            }
            catch (Exception ex)
            {
                err = "Unable to read '.BRIDEVIK' file." + ex.Message;
                return 1;
            }
            return 0;
        }

        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
            WrkByteStreamer wrkByteStreamer = new WrkByteStreamer();
            try
            {
                // BitConverter uses the machine's byte order, so the version header is read back
                // with the same convention in SetFileStream.
                wrkByteStreamer.Write(BitConverter.GetBytes(GiVersion));
                ErosionIn.GetStream(wrkByteStreamer);
                ErosionOut.GetStream(wrkByteStreamer);
                // The bytes are copied out only after both sections are written. If either write
                // throws, byteArray is not set by this call.
                wrkByteStreamer.ToByteArray(ref byteArray);
            }
            catch (Exception exception)
            {
                err = "Unable to write the data to the file: " + exception.Message;
                return 1;
            }
            // The streamer is disposed only on the success path, and only if it implements
            // IDisposable.
            IDisposable iDisposable = wrkByteStreamer as IDisposable;
            if (iDisposable != null)
            {
                iDisposable.Dispose();
            }
            return 0;
        }

        public override int ReadXml(string file)
        {
            return 0;
        }

        public override int WriteXml(string file)
        {
            return 0;
        }

        public override int SetResolveCallback(ResolveCB cb, IntPtr handle)
        {
            resolveCallback = cb;
            this.callbackHandle = handle;
            return 0;
        }

        public override int CopyToClipboard(ref string err)
        {
            // The text placed on the clipboard comes entirely from GetStringRepresentation.
            Clipboard.SetDataObject((GetStringRepresentation()));
            return 0;
        }

        public override int PasteFromClipboard(ref string err)
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            // Returns 1 with a message when the clipboard holds no text; otherwise the text goes
            // to PutStringRepresentation, whose result is returned.
            if (!dataObject.GetDataPresent(DataFormats.Text))
            {
                err = "Clipboard doesn't contain text.";
                return 1;
            }

            return PutStringRepresentation(((string)dataObject.GetData(DataFormats.Text)), ref err);
        }

        public override string GetString(ref string err)
        {
            return GetStringRepresentation();
        }

        public override int SetString(string s, ref string err)
        {
            return PutStringRepresentation(s, ref err);
        }

        public override object GetOutput()
        {
            // Hands the host the dataSet member of the current ErosionOut instance.
            return ErosionOut.dataSet;
        }

        public static string GetVersionStr()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        unsafe public static int CreateUnits(PxUnits pxUnits)
        {
            // Module1.auwg is called on the native units pointer before any variable is created,
            // so every CreateNewVar call below works on units that have already passed through it.
            Module1.auwg((NativeUnits*)pxUnits.m_pNewUnits);
            double ldNa = RslvConstants.LdNA;
            // Each variable gets its own id in the 15552 to 15569 range, and all share 15501 as
            // the fifth argument. The calls run in the listed order, not in id order: 15569 comes
            // before 15566.
            pxUnits.CreateNewVar(15552, 112, "Flow", "Flow", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15553, 68, "Inlet Pressure", "Inlet Pressure", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15554, 45, "Outlet Temperature", "Outlet Temperature", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15555, 17, "GOR", "GOR", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15556, 43, "WC", "WC", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15557, 43, "Gas Specific Gravity", "Gas Specific Gravity", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15558, 8, "Internal Diameter", "Internal Diameter", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15559, 8, "Pipe Roughness", "Pipe Roughness", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15560, 9, "Depth of Investigation", "Depth of Investigation", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15561, 9, "Depth", "Depth", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15562, 59, "pH", "pH", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15563, 17, "Oil Density", "Oil Density", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15564, 0, "Specific Heat Capacity", "Specific Heat Capacity", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15565, 0, "Heat Transfer Coefficient", "Heat Transfer Coefficient", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15569, 257, "Casing OD", "Casing OD", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15566, 59, "Gas Sonic Velocity", "Gas Sonic Velocity", 15501, 0, ldNa, ldNa, -1);
            pxUnits.CreateNewVar(15567, 287, "Gas Density", "Gas Density", 15501, 0, ldNa, ldNa, -1);
            // Unlike the others, the last variable's display and internal names both come from a
            // resource string looked up by number.
            string lastName = ResourceStrings.azrd(16503);
            pxUnits.CreateNewVar(15568, 17, lastName, lastName, 15501, 0, ldNa, ldNa, -1);
            return 0;
        }

        [WrkMethodDescriptor("DNV erosion model", "ResolveMethod,IFMWFMethod", "Calculates the rate of erosion according to the DNV erosion model.", new string[] { "calculator~The Erosion object on which the calculation should be performed." })]
        unsafe public static int ErosionCalculation(ErosionCalculator calculator)
        {

            // Validate receives an empty error string. A positive result throws an Exception
            // carrying whatever message Validate wrote; otherwise the method returns 0.
            string str = null;
            string str1 = (str == null ? string.Empty : str);
            if (calculator.Validate(ref str1) > 0)
            {
                throw new Exception(str1);
            }
            return 0;
        }

        public static void View(ErosionCalculator Calculator)
        {
            return;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            // The true branch also suppresses finalization after releasing native memory. The
            // false branch only releases native memory.
            if (bDisposing)
            {
                DestroyResources();
            }
            else
            {
                LocalDestroy();
            }
        }

        public override sealed void Dispose()
        {
            // Releases native memory and suppresses finalization through Dispose(true), then
            // suppresses finalization again here.
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
