/*
 * Holds the boundary conditions and results for a gradient calculation and exposes them to a host
 * that drives objects through ports, byte streams, XML tag files, the clipboard and static
 * workflow methods. The calculation itself is handed to RunGradientCalculation with the static
 * defaultTolerance. The three ports are read by index: port 0 supplies another ProsperCalculator
 * to deep-copy in Execute, port 1 supplies the well data source for the document, and port 2
 * supplies PVT. The static GradientCalculation overload that takes a pipeline model sets
 * myInputSource only for the length of one calculation, and that value outranks port 1 while it is
 * set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using PxFlashMgd;
using PxManagedUtils;
using PxMathLib;
using PxUnitsMgd;
using ResolveObjMgd;
using ResolveObjMgdCtrls;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
    /// <summary>
    /// An object for gradient calculations.
    /// </summary>
    [WrkType("ProsperCalculator", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
    public partial class ProsperCalculator : RslvDataObj, IDisposable
    {
        Boolean additional = false;
        unsafe NativeBuffer* ProsperPVT;

        /// <summary>
        /// The one tag this class registers; it is set to "UPS" by the static constructor, and
        /// HandleTagData compares incoming tags against it.
        /// </summary>
        static string tagName_;
        static string tagDesc_;
        /// <summary>
        /// Set only inside GradientCalculation(calculator, pipelineModel) and cleared in its
        /// finally block; while set, GetPrpDocument uses it instead of the port 1 connection.
        /// </summary>
        private IWellDataSource myInputSource;

        /// <summary>
        /// Despite the parameter name, xml is a file path, because StreamReader(string) opens a
        /// file. It returns an empty string on success, or an error message; GradientIn is never
        /// left half-reset, but fields copied before a failure keep their new values.
        /// </summary>
        private string MethodSetPropertiesByStr(string xml)
        {
            string _result = string.Empty;
            XMLTagData.FlowingConditions _input = null;
            try {
                _input = new XMLTagData.FlowingConditions();
                // _input exists only so its runtime type can build the serializer for
                // FlowingConditions.
                XmlSerializer reader = new XmlSerializer(_input.GetType());
                //
                // Read the XML file
                //
                StreamReader file = new StreamReader(xml);
                XMLTagData.FlowingConditions overview;
                // With DTD processing ignored and no resolver, the reader does not fetch external
                // DTDs or entities named in the file.
                using (XmlReader xmlReader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    overview = (XMLTagData.FlowingConditions)reader.Deserialize(xmlReader);
                }
                file.Close();
                //
                // And copy the values to the gradient input
                //
                GradientIn.Pin = overview.Inputs.Pin;
                GradientIn.Tin = overview.Inputs.Tin;
                GradientIn.OilRate = overview.Inputs.OilRate;
                GradientIn.WaterRate = overview.Inputs.WaterRate;
                GradientIn.GasRate = overview.Inputs.GasRate;
                GradientIn.H2S = overview.Inputs.H2S;
                GradientIn.N2 = overview.Inputs.N2;
                GradientIn.CO2 = overview.Inputs.CO2;
                GradientIn.InjGasRate = overview.Inputs.InjGasRate;
                GradientIn.InjH2S = overview.Inputs.InjH2S;
                GradientIn.InjN2 = overview.Inputs.InjN2;
                GradientIn.InjCO2 = overview.Inputs.InjCO2;
                GradientIn.WatSal = overview.Inputs.WatSal;
                GradientIn.GasGrav = overview.Inputs.GasGrav;
                GradientIn.InjGasGrav = overview.Inputs.InjGasGrav;
                GradientIn.OilAPI = overview.Inputs.OilAPI;
                return _result;
            } catch (Exception e) {
                //
                // Want to avoid an inner exception
                //
                if (e.InnerException != null) {
                    e = e.InnerException;
                }
                _result = e.Message;
                return _result;
            }
        }

        /// <summary>
        /// The reverse of MethodSetPropertiesByStr: fileName is opened with StreamWriter(string),
        /// which creates or overwrites the file, and the same sixteen GradientIn values are
        /// serialized as FlowingConditions.Inputs.
        /// </summary>
        private string MethodGetPropertiesByStr(string fileName)
        {
            string _result = string.Empty;
            XMLTagData.FlowingConditions _input = null;
            try {
                _input = new XMLTagData.FlowingConditions();
                _input.Inputs = new XMLTagData.FlowingConditionsInputs();
                XMLTagData.FlowingConditionsInputs _inputs = _input.Inputs;
                _inputs.Pin = GradientIn.Pin;
                _input.Inputs.Tin = GradientIn.Tin;
                _input.Inputs.OilRate = GradientIn.OilRate;
                _input.Inputs.WaterRate = GradientIn.WaterRate;
                _input.Inputs.GasRate = GradientIn.GasRate;
                _input.Inputs.H2S = GradientIn.H2S;
                _input.Inputs.N2 = GradientIn.N2;
                _input.Inputs.CO2 = GradientIn.CO2;
                _input.Inputs.InjGasRate = GradientIn.InjGasRate;
                _input.Inputs.InjH2S = GradientIn.InjH2S;
                _input.Inputs.InjN2 = GradientIn.InjN2;
                _input.Inputs.InjCO2 = GradientIn.InjCO2;
                _input.Inputs.WatSal = GradientIn.WatSal;
                _input.Inputs.GasGrav = GradientIn.GasGrav;
                _input.Inputs.InjGasGrav = GradientIn.InjGasGrav;
                _input.Inputs.OilAPI = GradientIn.OilAPI;
                XmlSerializer writer = new XmlSerializer(typeof(XMLTagData.FlowingConditions));
                StreamWriter file = new StreamWriter(fileName);
                writer.Serialize(file, _input);
                file.Close();
                return _result;
            } catch (Exception e) {
                //
                // Want to avoid an inner exception
                //
                if (e.InnerException != null) {
                    e = e.InnerException;
                }
                _result = e.Message;
                return _result;
            }
        }

        /// <summary>
        /// The order of these Add calls fixes the indexes that Execute (0), GetPrpDocument (1) and
        /// GetPVT (2) rely on; reordering them would change which connection each method reads.
        /// </summary>
        protected override void SetPorts()
        {
            // Initialise the IO ports...
            Ports.Add(new ResolveObjPort("OilDataSource", typeof(ProsperCalculator), 0, 1));
            Ports.Add(new ResolveObjPort("WellDataSource", typeof(IWellDataSource), 0, 1));
            Ports.Add(new ResolveObjPort("PVTSource", typeof(PxFlashCom), 0, 1));
        }

        /// <summary>
        /// Both text conversions are empty: copy and GetString yield "", and paste and SetString
        /// accept any text and report success without changing state.
        /// </summary>
        protected string GetStringRepresentation()
        {
            return "";
        }

        protected int PutStringRepresentation(string s, ref string err)
        {
            return 0;
        }

        /// <summary>
        /// Loads the PROSPER document from the attached well data source.
        /// </summary>
        /// <param name="err"></param>
        /// <returns></returns>
        unsafe protected NativeDocument* GetPrpDocument(ref string err)
        {
            // A source passed through the static GradientCalculation overload takes precedence
            // over any port connection.
            IWellDataSource wellDataSource = myInputSource;
            if (wellDataSource == null)
            {
                // With neither myInputSource nor a port 1 connection there is nothing to load, so
                // it fails with a message and a null document.
                if (Ports[1].incoming.Count == 0)
                {
                    err = "No document is assigned to the well object, calculation terminated.";
                    return null;
                }
                // Only the first incoming connection is used.
                wellDataSource = (IWellDataSource)Ports[1].incoming[0].outObj;
            }
            // The same native document m_pDoc is handed to the source to fill; a return above zero
            // from LoadProsperDocument means failure, with err set by that call.
            IntPtr pDoc = new IntPtr(m_pDoc);
            if (wellDataSource.LoadProsperDocument(pDoc, ref err) > 0)
                return null;
            return m_pDoc;
        }

        /// <summary>
        /// Check whether PVT data exists.
        /// </summary>
        /// <returns></returns>
        protected PxFlashCom GetPVT()
        {
            object source = null;
            // A PVT object is returned only when exactly one connection exists on port 2;
            // otherwise the result is null. A connected object that is not a PxFlashCom throws
            // InvalidCastException at the cast.
            if (Ports[2].incoming.Count == 1)
            {
                source = Ports[2].incoming[0].outObj;
            }
            PxFlashCom pvt = (PxFlashCom)source;
            return pvt;
        }

        unsafe internal int CalculateWithHandle(CalculationInput* input, ref string err)
        {
            // Same as Calculate except that the caller supplies the native input block; both pass
            // defaultTolerance, which the static constructor sets to zero.
            return RunGradientCalculation(input, defaultTolerance, false, true, ref err);
        }

        internal int Calculate(ref string err)
        {
            return RunGradientCalculation(defaultTolerance, false, true, ref err);
        }

        private void PrpSvrDispose()
        {
            // Releases native resources first, then stops the finalizer from running
            // ReleaseResources a second time.
            ReleaseResources();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Input fluid/boundary conditions to flux calculation.
        /// </summary>
        [TypeConverter(typeof(GradientInputConverter))]
        [Description(@"Input boundary conditions")]
        [Category("Gradient data")]
        [Browsable(true)]
        public GradientInput GradientIn
        {
            // The setter can replace the whole object; many members dereference GradientIn without
            // a null check, so a null value makes them throw.
            get { return _GradientIn; }
            set { _GradientIn = value; }
        }

        protected GradientInput _GradientIn;


        /// <summary>
        /// Output to flux calculation.  
        /// </summary>
        [TypeConverter(typeof(GradientOutputConverter))]
        [Description(@"Output results")]
        [Category("Gradient data")]
        [Browsable(true)]
        public GradientOutput GradientOut
        {
            get { return _GradientOut; }
            set { _GradientOut = value; }
        }

        protected GradientOutput _GradientOut;

        /// <summary>
        /// Actually performs the resolve object's unit creation.
        /// </summary>
        /// <param name="pUnits"></param>
        public override int CreateUnitControls(PxUnits pUnits)
        {
            // Delegates to the static CreateUnits, so every instance registers the same variables.
            return CreateUnits(pUnits);
        }

        /// <summary>
        /// Written as the first four bytes of every stream from GetFileStream; the static
        /// constructor sets it to 1.
        /// </summary>
        protected static int GiVersion;

        public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
        {
            // The dialog edits this object directly; the result is 0 whatever the user chooses,
            // and bEditable is not consulted.
            Control c = Control.FromHandle(wnd);
            using (var prpForm = new global::ProsperCalculator.ProsperCalculatorForm(this))
                prpForm.ShowDialog(c);
            return 0;
        }

        unsafe protected NativeDocument* m_pDoc;

        public override int DataServer(RslvOpenServerData dsObj)
        {
            // Data server requests are answered entirely by the input object.
            return GradientIn.DataServer(dsObj);
        }

        public override int SetFileStream(byte[] byteArray, ref string err)
        {
            // The stream layout is a four-byte version, then GradientIn, then GradientOut, and
            // this order must match GetFileStream. A chunk shorter than four bytes makes ToInt32
            // throw, which is reported as 1.
            var stm = new WrkByteStreamer(byteArray);
            try
            {
                int nVersion = BitConverter.ToInt32(stm.Read(), 0);

                GradientIn.SetStream(stm);
                GradientOut.SetStream(stm);
            }
            catch (Exception e)
            {
                err = "Error reading opCondition stream: " + e.Message;
                return 1;
            }
            return 0;
        }

        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
            var stm = new WrkByteStreamer();

            try
            {
                // The version chunk is written first so SetFileStream can read it before the two
                // data blocks.
                stm.Write(BitConverter.GetBytes(GiVersion));

                GradientIn.GetStream(stm);
                GradientOut.GetStream(stm);

                stm.ToByteArray(ref byteArray);
            }
            catch (Exception e)
            {
                err = "Error reading opCondition stream: " + e.Message;
                return 1;
            }
            finally
            {
                // The streamer is disposed only if its type implements IDisposable, even when
                // serialization failed.
                if (stm is IDisposable)
                    (stm as IDisposable).Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Both XML overrides report success without reading or writing the file.
        /// </summary>
        public override int ReadXml(string file)
        {
            return 0;
        }

        public override int WriteXml(string file)
        {
            return 0;
        }


        /// <summary>
        /// Stored by SetResolveCallback and kept as given; nothing in this class invokes them.
        /// </summary>
        internal ResolveCB resolveCallback;
        internal IntPtr callbackHandle;
        internal unsafe CalculatorHandle* nativeCalculator;

        /// <summary>
        /// Can be used to register a callback into the calling program.
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="handle"></param>
        /// <returns></returns>
        public override int SetResolveCallback(ResolveCB cb, IntPtr handle)
        {
            resolveCallback = cb;
            callbackHandle = handle;
            return 0;
        }

        // returns a text representation of the OC to the clipboard...
        public override int CopyToClipboard(ref string err)
        {
            // Because GetStringRepresentation returns "", this places an empty string on the
            // clipboard.
            Clipboard.SetDataObject(this.GetStringRepresentation());
            return 0;
        }

        public override int PasteFromClipboard(ref string err)
        {
            IDataObject iData = Clipboard.GetDataObject();
            // A clipboard without text data fails with 1; otherwise the text goes to
            // PutStringRepresentation.
            if (!iData.GetDataPresent(DataFormats.Text))
            {
                err = "Nothing suitable in clipboard!";
                return 1;
            }
            return PutStringRepresentation((string)iData.GetData(DataFormats.Text), ref err);
        }

        public override String GetString(ref string err)
        {
            return GetStringRepresentation();
        }

        public override int SetString(string s, ref string err)
        {
            return PutStringRepresentation(s, ref err);
        }

        public override string HandleTagData(string xml, string tag, [MarshalAs(UnmanagedType.U1)] bool isTarget)
        {
            // Only tags from GetRegisteredTags are accepted, which is just tagName_. For tag "UPS"
            // with isTarget true, xml names a file read into GradientIn; with isTarget false,
            // GradientIn is written to that file. An empty return means success, any other text is
            // an error.
            int count = Array.IndexOf(GetRegisteredTags(), tag);
            if (count < 0)
            {
                return string.Format("ProsperCalculator's HandleTagData function was called with an unrecognized tag: {0}", tag);
            }
            if (string.Compare(tag, tagName_) == 0)
            {
                if (isTarget)
                {
                    return MethodSetPropertiesByStr(xml);
                }
                return MethodGetPropertiesByStr(xml);
            }
            return string.Format("ProsperCalculator's HandleTagData function was called with an unrecognized tag: {0}", tag);
        }

        /// <summary>
        /// Returns the current object state.  This will NOT
        /// cause any re-calculations to happen.
        /// </summary>
        /// <returns></returns>
        public override object GetOutput()
        {
            // Returns whatever the last calculation left in GradientOut; nothing is recalculated.
            return GradientOut.OutputObject;
        }

        /// <summary>
        /// Execute the model. Returns 0 for success, >0 for various errors as
        /// specified. Places a description of the error into err.
        /// </summary>
        public override int Execute(ref String err)
        {
            // With exactly one connection on port 0 the connected object is deep-copied into this
            // one before calculating; with none, or more than one, the current data is used
            // unchanged.
            int nObjs = Ports[0].incoming.Count;
            switch (nObjs)
            {
                case 1:
                    object obj1 = Ports[0].incoming[0].outObj;
                    DeepCopy(obj1);
                    break;
                default:
                    break;
            }
            // returns 0 on success (i.e. nonzero is an error)
            return (Calculate(ref err) > 0) ? 1 : 0;
        }

        public static string GetVersionStr()
        {
            // Reports the version of the assembly this code runs from.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Set by the static constructor and shared by all instances; defaultTolerance is passed to
        /// every calculation.
        /// </summary>
        internal static float defaultTolerance;
        internal static bool skipValidation;
        internal static bool strictMode;

        unsafe public static int CreateUnits(PxUnits pUnits)
        {
            // The native unit set is initialised before any variables are added to it.
            Module1.InitialiseUnits((NativeUnits*)pUnits.m_pNewUnits);
            // The same unit type value is passed for every variable registered below.
            int unitType = 0x3C8D;
            // codes, dims and labels are parallel arrays read at the same index, each with 37
            // entries; adding a variable means adding one entry to all three, or the loop throws
            // IndexOutOfRangeException.
            int[] codes =
            {
                15501, 15502, 15503, 15504, 15505, 15506, 15507, 15508, 15509, 15510,
                15511, 15512, 15513, 15514, 15515, 15516, 15520, 15521, 15522, 15523,
                15524, 15525, 15526, 15527, 15528, 15529, 15530, 15539, 15540, 15541,
                15542, 15543, 15544, 15545, 15546, 15547, 15548
            };
            int[] dims =
            {
                5, 6, 10, 10, 25, 25, 50, 50, 50, 50,
                50, 50, 196, 62, 62, 1, 5, 6, 5, 0,
                43, 44, 44, 44, 22, 22, 38, 50, 42, 44,
                43, 9, 8, 56, 67, 66, 45
            };
            string[] labels =
            {
                ResourceStrings.GetString(22950),
                "Temperature",
                "FlowRate",
                "Length",
                "Velocity",
                "Area",
                "Fraction",
                "Force",
                "Mass",
                "MassRate",
                "Density",
                "Volume",
                "Viscosity",
                ResourceStrings.GetString(22755),
                ResourceStrings.GetString(22733),
                ResourceStrings.GetString(23324),
                "Count",
                "VelocitySqr",
                "SurfaceTension",
                "Angle",
                "VelocityGauss",
                "GaussFluxRatio",
                "PowerLawExponent",
                "PowerLawViscosity",
                "TimeSquared",
                "ReynoldsNumber",
                "API",
                ResourceStrings.GetString(23091),
                ResourceStrings.GetString(23072),
                ResourceStrings.GetString(23060),
                ResourceStrings.GetString(23049),
                ResourceStrings.GetString(23160),
                ResourceStrings.GetString(23142),
                ResourceStrings.GetString(23118),
                ResourceStrings.GetString(23223),
                ResourceStrings.GetString(23192),
                ResourceStrings.GetString(23287)
            };
            // Clone copies the array, so changing entry 14 (code 15515, dims 62) alters only the
            // source label and leaves labels untouched.
            string[] sourceLabels = (string[])labels.Clone();
            sourceLabels[14] = ResourceStrings.GetString(23355);

            for (int index = 0; index < codes.Length; index++)
            {
                // Index 1, for example, registers code 15502 with dims 6 and the label
                // "Temperature" for both label arguments.
                pUnits.CreateNewVar((uint)codes[index], dims[index], labels[index], sourceLabels[index], (uint)unitType, 0u,
                                    RslvConstants.LdNA, RslvConstants.LdNA,
                                    -1);
            }
            return 0;
        }

        /// <summary>
        /// Node objects are required to override this in order to return
        /// their tags as an array of strings
        /// </summary>
        /// <returns></returns>
        public static string[] GetRegisteredTags()
        {
            // One tag only, so HandleTagData's membership check and its comparison with tagName_
            // accept the same value.
            return new string[] { tagName_ };
        }

        /// <summary>
        /// Node objects are required to override this in order to return
        /// their tags' descriptions as an array of strings
        /// </summary>
        /// <returns></returns>
        public static string[] GetRegisteredTagDescriptions()
        {
            return new string[] { tagDesc_ };
        }

        [WrkMethodDescriptor("Perform a gradient calculation against a given pipeline model",
            "ResolveMethod,IFMWFMethod",
            "Perform a gradient calculation with the data contained within the supplied ProsperCalculator object,\r\nusing the pipeline model supplied.",
            "calculator~The ProsperCalculator object on which the calculation should be performed." +
            "|pipelineModel~The pipeline model; either a ProsperFile or ProsperOnline object.")]
        static public void GradientCalculation(ProsperCalculator calculator, object pipelineModel)
        {
            // A null pipelineModel throws NullReferenceException at GetType before any check
            // message is built.
            Exception exc = null;
            //
            // The parameter  must be a PROSPER model
            //
            if (!typeof(IWellDataSource).IsAssignableFrom(pipelineModel.GetType()))
            {
                throw new Exception("The object supplied is not a valid Multiflow pipeline.");
            }
            // Stored on the instance so GetPrpDocument loads from this model instead of port 1
            // during this one call.
            calculator.myInputSource = (IWellDataSource)pipelineModel; // store to class
            //
            // Now perform the calculation
            //
            string _result = string.Empty;
            try
            {
                // Failure is detected by the message text, not by Calculate's return value, so an
                // error only throws when err or a caught exception supplies text.
                calculator.Calculate(ref _result);
            }
            catch (Exception e)
            {
                exc = e;
                if (exc.InnerException != null)
                {
                    exc = exc.InnerException;
                }
                _result = exc.Message;
            }
            finally
            {
                // Cleared even after an exception, so later calculations go back to reading port
                // 1.
                calculator.myInputSource = null; // release to class
            }
            if (!string.IsNullOrEmpty(_result))
            {
                throw new System.Exception(_result);
            }
        }

        [WrkMethodDescriptor("Perform a gradient calculation",
            "ResolveMethod,IFMWFMethod",
            "Perform a gradient calculation with the data contained within the supplied ProsperCalculator object.",
            "calculator~The ProsperCalculator object on which the calculation should be performed.")]
        static public int GradientCalculation(ProsperCalculator calculator)
        {
            // This overload uses the ports for its document and treats a return above zero as
            // failure, throwing with the message Calculate produced.
            string _result = string.Empty;
            //
            // Now perform the calculation
            //
            if (calculator.Calculate(ref _result) > 0)
            {
                throw new System.Exception(_result);
            }
            return 0;
        }

        /// <summary>
        /// Has no effect on the calculator.
        /// </summary>
        static public void View(ProsperCalculator Calculator)
        { 
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [param: MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // An explicit dispose also suppresses finalization; the finalizer path only releases
            // native resources.
            if (disposing)
            {
                PrpSvrDispose();
            }
            else
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Sealed, so subclasses extend cleanup by overriding Dispose(bool).
        /// </summary>
        sealed public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Static constructor
        static ProsperCalculator()
        {
            // Runs once before the first use of the type, so tag names, version and tolerance are
            // set before any instance or static method reads them.
            strictMode = true;
            skipValidation = false;
            tagName_ = "UPS";
            tagDesc_ = "ProsperCalculator";
            GiVersion = 1;
            defaultTolerance = 0.0f;
        }
    }
}
