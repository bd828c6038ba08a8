using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using PxManagedUtils;
using Beldevel.BRIDEVIK.ResolveObj;


namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>
    /// WorkSpace ResolveObject 2-dimensional hydrate calculator class
    /// </summary>
    [WrkType("Hydrate",
        "ResolveCalcObject," +
        "ResolveObject," +
        "ResolveDataType," +
        "IFMWFOperationType," +
        "IFMWFDataType"
        )]
    public unsafe partial class Hydrate : PVTPCalcObj, PxManagedUtils.WrkInterfaces.IWrkAutoCopy
    {
        private static int initializationMode = 4;

        unsafe private LngPlantHandle* m_pPlantHandle;
        unsafe protected NativeHydrateCalculator* m_pHydrateCalculator;
        protected HydrateInput _hydrateIn;
        protected HydrateOutput _hydrateOut;
        protected bool m_execute;
        protected bool m_silent;

        /// <summary>
        /// Set object connection ports.
        /// </summary>
        protected override void SetPorts()
        {
            // The order of these Add calls fixes the port indices. Index 0 is the fluid
            // composition and index 1 is the water composition, and the getters below read them by
            // those indices.
            Ports.Add(new ResolveObjPort(hySTR("IDS_COMP_CONNECTION_NAME"), typeof(PxFlashCom), 0, 1));
            Ports.Add(new ResolveObjPort(hySTR("IDS_WCOMP_CONNECTION_NAME"), typeof(WaterComposition), 0, 1));
            base.SetPorts();
        }

        // Internal calculation methods

        /// <summary>
        /// Performs all hydrate calculations on the connected PVT or water compositions.
        /// </summary>
        protected int DoCalculate()
        {  
            PxFlashCom composition = GetConnectedComposition();

            // With no composition connected, this returns 0 without calculating.
            if (composition == null)
                return 0;

            WaterComposition waterComposition = GetConnectedWaterComposition();
            // The two-argument overload's result is collapsed here: 0 stays 0, and any other value
            // becomes 1.
            if (DoCalculate(composition, waterComposition) == 0)
                return 0;

            return 1;
        }

        /// <summary>
        /// Performs all hydrate calculations on the given PVT and water compositions.
        /// </summary>
        /// <param name="composition">PVT composition containing the compositional information.</param>
        /// <param name="waterComposition">Water Composition containing the water composition.</param>
        protected int DoCalculateFormationTableOnly(PxFlashCom composition, WaterComposition waterComposition)
        {
            // A failed initialisation returns 0, the same as success. A calculation failure throws
            // instead, so callers must catch exceptions to detect errors; the return value is
            // always 0.
            if (!InitialiseCalculator(composition, waterComposition))
                return 0;

            if (CalculateFormationTable() != 0)
                throw new System.Exception(hySTR("RlsHydrateGetTableError"));

            return 0;
        }

        /// <summary>
        /// Performs all hydrate calculations on the given PVT and water compositions.
        /// </summary>
        /// <param name="composition">PVT composition containing the compositional information.</param>
        /// <param name="waterComposition">Water Composition containing the water composition.</param>
        protected int DoCalculateAppearanceTestsOnly(PxFlashCom composition, WaterComposition waterComposition)
        {
            // Same contract as the formation-table path: an initialisation failure returns 0, and
            // a nonzero calculation result becomes an exception carrying a localised message.
            if (!InitialiseCalculator(composition, waterComposition))
                return 0;

            if (CalculateAppearanceTests() != 0)
                throw new System.Exception(hySTR("RlsHydrateCalcError"));

            return 0;
        }

        /// <summary>
        /// Perform hydrate export methods.
        /// </summary>
        protected int DoExportHydrateFormationTable(String file)
        {
            // The StreamWriter(string) constructor creates the file or overwrites an existing one,
            // and the encoding is UTF-8. If writing throws before Close, the file handle stays
            // open until the writer is finalised.
            StreamWriter sw = new StreamWriter(file);

            // The timestamp uses the current culture's default date format, so the header text
            // differs between machines.
            System.DateTime d = System.DateTime.Now;
            String dstr = d.ToString();

            sw.WriteLine("* " + dstr + "                                             *");
            sw.WriteLine("");
            sw.WriteLine("*********************************************************");
            sw.WriteLine("* PVT+ Hydrate Formation Table Export");
            sw.WriteLine("*********************************************************");
            sw.WriteLine("");
            sw.WriteLine("Temperature Hydrate Pressure");

            // Units come from the active unit system, so the exported numbers are in display
            // units, not internal ones.
            String TempUnits = unitSystem.GetUnit((int)PX_UNITS.UT_TEMP, false, 1);
            String PresUnits = unitSystem.GetUnit((int)PX_UNITS.UT_P, false, 1);

            sw.WriteLine(TempUnits + " " + PresUnits);

            sw.WriteLine("*");

            int nums;
            // Only the shorter of the two lists is written, so row i always pairs input
            // temperature i with result pressure i, and neither list is indexed past its end. With
            // 10 temperatures and 7 pressures, 7 rows are written.
            if (_hydrateIn.FormationTestsCount < _hydrateOut.FormationPressures.Count)
                nums = _hydrateIn.FormationTestsCount;
            else
                nums = _hydrateOut.FormationPressures.Count;

            for (int i = 0; i < nums; i++)
            {
                string tempH = truncate(_hydrateIn.get_FormationTemperatures(i));
                string presH = truncate(_hydrateOut.FormationPressures[i]);
                String s = tempH + " " + presH;

                sw.WriteLine(s);
            }


            sw.Close();

            return 0;
        }

        protected string truncate(double value)
        {
            // NA values are written as the word "LINEAR" instead of a number, so export rows stay
            // two fields wide.
            if( RslvConstants.IsNA(value) == true)
            {
                return "LINEAR";
            }

            // The format always gives at least two integer digits and exactly eight decimals. For
            // example, 1.5 becomes "01.50000000" and 123.4 becomes "123.40000000".
            string temp = String.Format("{0:00.00000000}", value);

            // This loop body always returns, so it runs at most once. A value ending in "00" loses
            // three characters, and one ending in a single '0' loses one. So "01.50000000" becomes
            // "01.50000" and "01.23456780" becomes "01.2345678".
            while(temp[temp.Length - 1] == '0')
            {
                if(temp[temp.Length - 2] == '0')
                    return temp.Substring(0, temp.Length - 3);

                return temp.Substring(0, temp.Length - 1);
            }

            return temp;
        }

        // WorkSpace methods

        /// <summary>
        /// Cleans up all local arrays.
        /// </summary>
        unsafe private void exitHydrate()
        {
            // *** Clean up all arrays ***
            if (_hydrateIn != null) _hydrateIn.Dispose();
            // The null checks allow disposal of an object whose input or output was never
            // assigned, or was set to null through the Inputs or Outputs setters.
            if (_hydrateOut != null) _hydrateOut.Dispose();
            // exitData runs after the hydrate arrays are released, in both the disposing and the
            // finaliser paths.
            exitData();
        }

        /// <summary>
        /// Returns the connected composition.
        /// </summary>
        public PxFlashCom GetConnectedComposition()
        {
            // Only one connection allowed so stop here
            if (Ports[0].incoming.Count == 0)
            {
                return null;
            }
            else
            {
                // Only the first incoming link is read. The "as" cast yields null if the connected
                // object is not a PxFlashCom, so callers see the same null as for "not connected".
                return Ports[0].incoming[0].outObj as PxFlashCom;
            }
        }

        /// <summary>
        /// Returns the connected water composition.
        /// </summary>
        public WaterComposition GetConnectedWaterComposition()
        {
            // Only one connection allowed so stop here
            if (Ports[1].incoming.Count == 0)
            {
                return null;
            }
            else
            {
                // Only the first incoming link is read. A connected object that is not a
                // WaterComposition yields null.
                return Ports[1].incoming[0].outObj as WaterComposition;
            }
        }

        /// <summary>
        /// Creates variables that are visible in the WorkSpace Control Panel.
        /// </summary>
        public override int CreateUnitControls(PxUnits units)
        {
            // Hydrate data
            units.CreateNewVar(PX_UNITS.UT_TEMP, PX_DATA_TYPES.PX_DATA_REAL, " ", " ", PX_EDITABILITY_TYPES.PX_READ_ONLY, PX_INITIALIZATIONS.PX_INIT_NA_EDITABLE, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            // The four variables are registered in this order, all read-only and starting as NA.
            units.CreateNewVar(PX_UNITS.UT_TEMP2, PX_DATA_TYPES.PX_DATA_REAL, " ", " ", PX_EDITABILITY_TYPES.PX_READ_ONLY, PX_INITIALIZATIONS.PX_INIT_NA_EDITABLE, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            units.CreateNewVar(PX_UNITS.UT_P, PX_DATA_TYPES.PX_DATA_PRESSURE, " ", " ", PX_EDITABILITY_TYPES.PX_READ_ONLY, PX_INITIALIZATIONS.PX_INIT_NA_EDITABLE, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            units.CreateNewVar(PX_UNITS.UT_MSNUMBER, PX_DATA_TYPES.PX_DATA_PRESSURE, " ", " ", PX_EDITABILITY_TYPES.PX_READ_ONLY, PX_INITIALIZATIONS.PX_INIT_NA_EDITABLE, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            return 0;
        }

        /// <summary>
        /// Called by the Custom Data ServerGetCustomValue User Exit.
        /// </summary>
        public override int DataServer(RslvOpenServerData dsObj)
        {
            // Custom data requests are acknowledged with 0 and no data is supplied.
            return 0; /* Not implemented.  Default, but put here for clarity */
        }

        /// <summary>
        /// Reads xml data into hydrate object.
        /// </summary>
        public override int ReadXml(string file)
        {
            // Nothing is read, and 0 is returned for any file name.
            return 0;
        }

        /// <summary>
        /// Saves xml data from hydrate object.
        /// </summary>
        public override int WriteXml(string file)
        {
            // Nothing is written, and 0 is returned for any file name.
            return 0;
        }

        /// <summary>
        /// Clear all hydrate object input and output data.
        /// </summary>
        public virtual void Clear()
        {
            // _hydrateIn and _hydrateOut are used without null checks here and in the partial
            // clear methods below. Both must be assigned before any clear is called.
            _hydrateIn.Clear();
            _hydrateOut.Clear();
        }

        /// <summary>
        /// Clear all hydrate object formation test input data.
        /// </summary>
        public virtual void ClearFormationInputs()
        {
            _hydrateIn.ClearFormationInputs();
        }

        /// <summary>
        /// Clear all hydrate object appearance test input data.
        /// </summary>
        public virtual void ClearAppearanceInputs()
        {
            _hydrateIn.ClearAppearanceInputs();
        }

        /// <summary>
        /// Clear all hydrate object formation test result data.
        /// </summary>
        public virtual void ClearFormationResults()
        {
            _hydrateOut.ClearFormationResults();
        }

        /// <summary>
        /// Clear all hydrate object appearance test result data.
        /// </summary>
        public virtual void ClearAppearanceResults()
        {
            _hydrateOut.ClearAppearanceResults();
        }

        // For the validation of RESOLVE networks in the Resolver.Exe
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
        {
            // The error is added when either test table is empty. The method still returns true,
            // so the outcome is carried only by the entries added to errors.
            if (_hydrateIn.FormationTestsCount == 0 || _hydrateIn.AppearanceTestsCount == 0)
            {
                errors.Add(new WrkResolveInterfaceValidationEntry("Formation Tests or Appearance Tests input table is empty. Please set the temperature inputs to run calculations.", WrkInterfaceValidationSeverity.WrkInterfaceValidationSeverity_Error));
            }

            // The bool is marshalled as a single byte (U1) for the native validation caller.
            return true;
        }

        /// <summary>
        /// Called once per time step by the engine.
        /// </summary>
        public override int Execute(ref String err)
        {
            // Execute calculations?
            if (SolveOnExecute == 1)
            {
                PxFlashCom composition = GetConnectedComposition();
                WaterComposition waterComposition = GetConnectedWaterComposition();

                // Connected objects are read again on every time step, so a connection changed
                // between steps is picked up. A null composition is passed through unchanged.
                if (DoCalculate(composition, waterComposition) != 0)
                {
                    // Any nonzero calculation result is reported with this single localised
                    // message, and Execute returns 1.
                    err = hySTR("RlsHydrateProcessError");
                    return 1;
                }
            }

            return 0;
        }

        // WorkSpace properties

        /// <summary>
        /// Connection to the input PVT composition object.
        /// </summary>
        [Category("Input")]
        [TypeConverter(typeof(PVTP.FlashCompositionConverter))]
        [Description("Input Composition")]
        [PVTPDataTypeAttribute(PVTPDataType.pvtpdtPropertyItem, false)]
        public new FlashComposition InputComposition
        {
            get
            {
                // "new" hides the base property so that this class's converter and attributes
                // apply, while storage stays in the base class.
                return base.InputComposition;
            }
            set
            {
                base.InputComposition = value;
            }
        }

        /// <summary>
        /// Connection to the input PVT characterisation object.
        /// </summary>
        [Category("Input")]
        [TypeConverter(typeof(PVTP.FlashComponentPropertiesConverter))]
        [Description("Input Component Properties")]
        [PVTPDataTypeAttribute(PVTPDataType.pvtpdtPropertyItem, false)]
        public new FlashComponentProperties InputEOSProperties
        {
            get
            {
                // The value is stored in the base property; only the attributes shown in the
                // browser change here.
                return base.InputEOSProperties;
            }
            set
            {
                base.InputEOSProperties = value;
            }
        }

        /// <summary>
        /// Hydrate calculator input data.
        /// </summary>
        [Browsable(true), Category("Hydrate input data")]
        [Description("Hydrate calculation input data")]
        [TypeConverter(typeof(HydrateInputConverter))]
        [PVTPDataTypeAttribute(PVTPDataType.pvtpdtPropertyItem, true)]
        public HydrateInput Inputs
        {
            get
            {
                return _hydrateIn;
            }
            set
            {
                // The reference is replaced, not copied. The previous input object is not disposed
                // here.
                _hydrateIn = value;
            }
        }

        /// <summary>
        /// Hydrate calculator output results.
        /// </summary>
        [Browsable(true), Category("Hydrate output data")]
        [Description("Hydrate output results")]
        [TypeConverter(typeof(HydrateOutputConverter))]
        [PVTPDataTypeAttribute(PVTPDataType.pvtpdtDataItem, true)]
        public HydrateOutput Outputs
        {
            get
            {
                return _hydrateOut;
            }
            set
            {
                // The reference is replaced without disposing the previous output object.
                _hydrateOut = value;
            }
        }

        /// <summary>
        /// Maximum number of iterations used for converging hydrates.
        /// </summary>
        [Category("Hydrate data")]
        [Description("Maximum number of hydrate calculations")]
        public int MaxCalculations
        {
            // This is a fixed, read-only limit. No setter exists, so scripts cannot change it.
            get { return 1000; }
        }

        /// <summary>
        /// Flag whether to perform calculations during Execute (time-stepping cycle) since <b>ALL input properties become available</b> at the
        /// start of the first timestep (typical for PIPESIM or Engineering objects).
        /// </summary>
        [Category("Hydrate data")]
        [Description("Run calculations during RESOLVE timestep")]
        public int SolveOnExecute
        {
            get
            {
                if (m_execute == true)
                    return 1;
                
                return 0;
            }
            set
            {
                // Any positive value turns execution on, and zero or any negative value turns it
                // off. The getter therefore only ever returns 0 or 1.
                int x = (value > 0 ? 1 : 0);
                m_execute = (x == 1 ? true : false);
            }
        }

        // WorkSpace Method wrappers

        /// <summary>
        /// WorkSpace browser method wrapper for executing all hydrate calculations.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        /// <param name="composition">PVT composition data.</param>
        /// <param name="waterComposition">Water composition data.</param>
        [WrkMethodDescriptor(
            "Perform all hydrate calculations on the input EOS and water compositions",
            "ResolveMethod,IFMWFMethod",
            "Perform hydrate calculations on a given input EOS composition and water composition. \r\n" +
            "The input data and settings must be set within the hydrate object prior to this call. \r\n" +
            "The results will be written back to the hydrate object.",
            "hydrate~The hydrate object that contains the input data, settings and results." +
            "|composition~The EOS-PVT object that contains the compositional data for calculations." +
            "|waterComposition~The Water Composition object that contains the water composition data for calculations." +
            "|returns~0 if successful; 1 if an error occurs")]
        public static int Calculate(Hydrate hydrate, PxFlashCom composition, WaterComposition waterComposition)
        {
            return hydrate.DoCalculate(composition, waterComposition);
        }

        /// <summary>
        /// WorkSpace browser method wrapper for executing all hydrate calculations.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        /// <param name="composition">PVT composition data.</param>
        [WrkMethodDescriptor(
            "Perform all hydrate calculations on the input EOS composition",
            "ResolveMethod,IFMWFMethod",
            "Perform hydrate calculations on a given input EOS composition. \r\n" +
            "If a water composition object is connected it will be used.\r\n" +
            "The input data and settings must be set within the hydrate object prior to this call. \r\n" +
            "The results will be written back to the hydrate object.",
            "hydrate~The hydrate object that contains the input data, settings and results." +
            "|composition~The EOS-PVT object that contains the compositional data for calculations." +
            "|returns~0 if successful; 1 if an error occurs")]
        public static int Calculate(Hydrate hydrate, PxFlashCom composition)
        {
            // The water composition comes from port 1 when connected, and is null otherwise.
            return hydrate.DoCalculate(composition, hydrate.GetConnectedWaterComposition());
        }

        /// <summary>
        /// WorkSpace browser method wrapper for executing all hydrate calculations.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        [WrkMethodDescriptor(
            "Perform all hydrate calculations",
            "ResolveMethod,IFMWFMethod",
            "Perform hydrate calculations using connected objects. " +
            "At least an EOS-PVT object must be connected. \r\n" +
            "The input data and settings must be set within the hydrate object prior to this call. \r\n" +
            "The results will be written back to the hydrate object.",
            "hydrate~The hydrate object that contains the input data, settings and results." +
            "|returns~0 if successful; 1 if an error occurs")]
        public static int Calculate(Hydrate hydrate)
        {
            // Both compositions come from the ports. With no fluid composition connected, a null
            // is passed on.
            return hydrate.DoCalculate(hydrate.GetConnectedComposition(), hydrate.GetConnectedWaterComposition());
        }

        /// <summary>
        /// WorkSpace browser method wrapper for executing all hydrate formation table calculations.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        /// <param name="composition">PVT composition data.</param>
        /// <param name="waterComposition">Water composition data.</param>
        [WrkMethodDescriptor(
            "Perform hydrate formation pressure calculations on the input EOS and water compositions",
            "ResolveMethod,IFMWFMethod",
            "Perform hydrate formation pressure calculations on a given input EOS composition and water composition.\r\n" +
            "The input data and settings must be set within the hydrate object prior to this call. \r\n" +
            "The results will be written back to the hydrate object.",
            "hydrate~The hydrate object that contains the input data, settings and results." +
            "|composition~The EOS-PVT object that contains the compositional data for calculations." +
            "|waterComposition~The Water Composition object that contains the water composition data for calculations." +
            "|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateFormationPressuresOnly(Hydrate hydrate, PxFlashCom composition, WaterComposition waterComposition)
        {
            return hydrate.DoCalculateFormationTableOnly(composition, waterComposition);
        }

        /// <summary>
        /// WorkSpace browser method wrapper for executing all hydrate calculations.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        /// <param name="composition">PVT composition data.</param>
        [WrkMethodDescriptor(
            "Perform hydrate formation pressure calculations on the input EOS composition",
            "ResolveMethod,IFMWFMethod",
            "Perform hydrate formation pressure calculations on a given input EOS composition. \r\n" +
            "If a water composition object is connected it will be used.\r\n" +
            "The input data and settings must be set within the hydrate object prior to this call. \r\n" +
            "The results will be written back to the hydrate object.",
            "hydrate~The hydrate object that contains the input data, settings and results." +
            "|composition~The EOS-PVT object that contains the compositional data for calculations." +
            "|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateFormationPressuresOnly(Hydrate hydrate, PxFlashCom composition)
        {
            // The water composition comes from the connected port, and is null if nothing is
            // connected there.
            return hydrate.DoCalculateFormationTableOnly(composition, hydrate.GetConnectedWaterComposition());
        }

        /// <summary>
        /// WorkSpace browser method wrapper for executing all hydrate calculations.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        [WrkMethodDescriptor(
            "Perform hydrate formation pressure calculations",
            "ResolveMethod,IFMWFMethod",
            "Perform hydrate formation pressure calculations using connected objects. " +
            "At least an EOS-PVT object must be connected. \r\n" +
            "The input data and settings must be set within the hydrate object prior to this call. \r\n" +
            "The results will be written back to the hydrate object.",
            "hydrate~The hydrate object that contains the input data, settings and results." +
            "|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateFormationPressuresOnly(Hydrate hydrate)
        {
            // Both compositions are taken from the ports, so results depend on the current
            // connections.
            return hydrate.DoCalculateFormationTableOnly(hydrate.GetConnectedComposition(), hydrate.GetConnectedWaterComposition());
        }



        /// <summary>
        /// WorkSpace browser method wrapper for executing all hydrate calculations.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        /// <param name="composition">PVT composition data.</param>
        /// <param name="waterComposition">Water composition data.</param>
        [WrkMethodDescriptor(
            "Perform hydrate appearance tests on the input EOS and water compositions",
            "ResolveMethod,IFMWFMethod",
            "Perform hydrate calculations for the specified tests on a given input EOS composition and water composition.\r\n" +
            "The input data and settings must be set within the hydrate object prior to this call. \r\n" +
            "The results will be written back to the hydrate object.",
            "hydrate~The hydrate object that contains the input data, settings and results." +
            "|composition~The EOS-PVT object that contains the compositional data for calculations." +
            "|waterComposition~The Water Composition object that contains the water composition data for calculations." +
            "|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateAppearanceTestsOnly(Hydrate hydrate, PxFlashCom composition, WaterComposition waterComposition)
        {
            return hydrate.DoCalculateAppearanceTestsOnly(composition, waterComposition);
        }

        /// <summary>
        /// WorkSpace browser method wrapper for executing all hydrate calculations.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        /// <param name="composition">PVT composition data.</param>
        [WrkMethodDescriptor(
            "Perform hydrate appearance tests on the input EOS composition",
            "ResolveMethod,IFMWFMethod",
            "Perform hydrate calculations for the specified tests on a given input EOS composition. The input data and settings must be set\r\n" +
            "The input data and settings must be set within the hydrate object prior to this call. \r\n" +
            "The results will be written back to the hydrate object.",
            "hydrate~The hydrate object that contains the input data, settings and results." +
            "|composition~The EOS-PVT object that contains the compositional data for calculations." +
            "|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateAppearanceTestsOnly(Hydrate hydrate, PxFlashCom composition)
        {
            // Only the fluid composition is given explicitly. Water comes from port 1 if one is
            // connected.
            return hydrate.DoCalculateAppearanceTestsOnly(composition, hydrate.GetConnectedWaterComposition());
        }

        /// <summary>
        /// WorkSpace browser method wrapper for executing all hydrate calculations.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        [WrkMethodDescriptor(
            "Perform hydrate appearance tests",
            "ResolveMethod,IFMWFMethod",
            "Perform hydrate calculations for the specified tests using connected objects. " +
            "At least an EOS-PVT object must be connected. \r\n" +
            "The input data and settings must be set within the hydrate object prior to this call. \r\n" +
            "The results will be written back to the hydrate object.",
            "hydrate~The hydrate object that contains the input data, settings and results." +
            "|composition~The EOS-PVT object that contains the compositional data for calculations." +
            "|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateAppearanceTestsOnly(Hydrate hydrate)
        {
            // Both inputs come from the ports. A missing fluid connection is passed as null to
            // initialisation.
            return hydrate.DoCalculateAppearanceTestsOnly(hydrate.GetConnectedComposition(), hydrate.GetConnectedWaterComposition());
        }

        // Utility methods

        /// <summary>
        /// Export of hydrate results
        /// </summary>
        /// <param name="file">The export file to be written</param>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        /// <returns></returns>
        [WrkMethodDescriptor(
            "Export hydrate formation pressure table",
            "ResolveMethod,IFMWFMethod",
            "Export the results of a hydrate formation pressure calculation to the specified text file.\n" +
            "The Formation Pressure table must be populated prior to this call.",
            "file~The export file to be written." +
            "|hydrate~The hydrate object that contains the results.")]
        public static int ExportHydrateFormationTable(String file, Hydrate hydrate)
        {
            // The formation table must be calculated first. Otherwise fewer rows, or none, are
            // written.
            return hydrate.DoExportHydrateFormationTable(file);
        }

        // Utility methods

        /// <summary>
        /// Method for clearing the formation data sets on a hydrate object.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        [WrkMethodDescriptor(
            "Clear all formation test data",
            "ResolveMethod,IFMWFMethod",
            "Clears all hydrate formation test inputs and outputs from the specified hydrate object",
            "hydrate~The hydrate object that contains the data.")]
        public static int ClearFormationTests(Hydrate hydrate)
        {
            // Inputs are cleared before results, and both calls always run. The method returns 0
            // unconditionally.
            hydrate.ClearFormationInputs();
            hydrate.ClearFormationResults();
            return 0;
        }

        /// <summary>
        /// Method for clearing the appearance data sets on a hydrate object.
        /// </summary>
        /// <param name="hydrate">Hydrate object containing the input data and results.</param>
        [WrkMethodDescriptor(
            "Clear all appearance test data",
            "ResolveMethod,IFMWFMethod",
            "Clears all hydrate appearance test inputs and outputs from the specified hydrate object",
            "hydrate~The hydrate object that contains the data.")]
        public static int ClearAppearanceTests(Hydrate hydrate)
        {
            // Appearance inputs and results are cleared together, so results never remain for
            // tests that no longer exist.
            hydrate.ClearAppearanceInputs();
            hydrate.ClearAppearanceResults();
            return 0;
        }

        /// <summary>
        /// Override of the WorkSpace Dispose(bool flag) to clean up the C arrays before destroying the Object.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        unsafe protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The try/finally makes sure the base class is always disposed, even if native cleanup
            // throws. HandleProcessCorruptedStateExceptions lets corrupted-state exceptions raised
            // during that cleanup still reach this handler.
            try
            {
                // The input and output objects are disposed only on an explicit Dispose. When the
                // finaliser runs (disposing false), other managed objects may already be
                // finalised, so only exitData is called.
                if(disposing == true)
                    exitHydrate();
                else
                    exitData();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
