using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;
using Beldevel.BRIDEVIK.ResolveObj;

using PVTPPlantForms;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
     /// <summary>
    /// Manages a Constant Volume Depletion calculation.
    /// </summary>
    [WrkType("CVD", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
    unsafe public partial class CVD : PVTPCalcObj, IWrkAutoCopy
    {

        //
        // Unmanaged Pointers
        //
        private LngPlantHandle* m_pData_CVD;
        private MoleculeVesselHandle* m_pData_moleculeVessel;

        //
        // Variables
        //
        protected bool m_execute = false;
        protected bool m_silent = false;


        internal List<CVDStage> stages;
        internal double temperature;
        internal CVDStageResultsUnits stageUnits;

        /// <summary>
        /// This is a part of the constructor that will set the
        /// port names, input types and return types. 
        /// </summary>
        /// <remarks>
        /// Example:
        /// 
        /// Set the port name to "Name", the input to an EOS-PVT Composition
        /// and return types to two options, an Oil Table (if Y-Grid Entry is the first option)
        /// or a Gas Table (if Y-Grid Entry is the second option).
        /// 
        ///            Ports.Add(new ResolveObjPort("Name", 
        ///                typeof(PxFlashCom), 0, 1));
        ///            Ports.Add(new ResolveObjPort("Return",
        ///                new Type[] { typeof(OilTable), typeof(GasTable) }));
        /// </remarks>


        protected override void SetPorts()
        {

          
            // Port order is relied on: GetConnectedComposition reads Ports[0] and
            // GetConnectedPathToSurface reads Ports[1], so the base ports are added after these
            // two.
            Ports.Add(new ResolveObjPort("Composition",
                           typeof(PxFlashCom), 0, 1));
            Ports.Add(new ResolveObjPort("Path to Surface",
                typeof(PathToSurface), 0, 1));


            base.SetPorts();


        }


        protected int DoCalculate()
        {
            return this.DoCalculate(GetConnectedComposition());
        }


        /// <summary>
        /// Reorders stages by falling pressure. The cost is quadratic in the stage count. An empty
        /// list leaves nothing to do and still returns 0.
        /// </summary>
        protected int SortStagesByPressure()
        {
            int j;

            List<int> indexList;


            int nStages = this.stages.Count;

            // Copies are taken before any slot is overwritten, because the loop below disposes and
            // replaces entries that later iterations still read through newStages. Only pressure
            // and path to surface go into the copies; results are not copied.
            List<CVDStage> newStages = new List<CVDStage>();

            foreach(CVDStage stage in this.stages) 
            {
                CVDStage newStage = new CVDStage();
                CVDStage p_newStage;

                p_newStage = newStage;
                stage.CopyStageTo(p_newStage);
                newStages.Add(newStage);
            }


            // Each stage's rank is the number of stages with higher pressure plus the number of
            // earlier stages at equal pressure, so equal pressures keep their input order and
            // every rank from 0 to nStages-1 is used once. Example: pressures 200, 300, 200 give
            // ranks 1, 0, 2.
            indexList = new List<int>();
            int k = 0;
            foreach (CVDStage stage1 in this.stages)
            {
                j = 0;
                int m = 0;
                foreach(CVDStage stage2 in this.stages)
                {
                    if (stage2.Pressure > stage1.Pressure ||
                        (stage2.Pressure == stage1.Pressure && m < k))
                    {
                        ++j;
                    }
                    ++m;
                }

                indexList.Add( j);
                ++k;
            }


            for (j = 0; j < nStages; ++j)
            {
                // The slot written is indexList[j], the rank of the original stage j, so the
                // sorted order comes from where copies are placed, not from reordering the list in
                // place.
                IDisposable disposable = this.stages[indexList[j]];


                if (disposable != null)
                    disposable.Dispose();

                this.stages[indexList[j]] = newStages[j];
    

            }

            return 0;
        }


        /// <summary>
        /// Returns 1 only when toStage is past the end of the list; a negative index or an invalid
        /// fromStage is not checked here. Copying a stage onto itself is skipped and counts as
        /// success.
        /// </summary>
        protected int CopyStagePTS(int fromStage, int toStage)
        {
            if (toStage < this.stages.Count)
            {
                if ( fromStage != toStage)
                {             
                  PathToSurface pathToSurface2 = this.stages[toStage].pathToSurface;
  
                 this.stages[fromStage].pathToSurface.CopyDataTo((PVTPDataObj)pathToSurface2);
                }

                return 0;
            }
           
            return 1;
        }


        /// <summary>
        /// Always returns 0, whatever the per-stage copies return; the source stage is visited too
        /// but is skipped by the equality check.
        /// </summary>
        protected int CopyStagePTSToAll(int fromStage)
        {
            for (int j = 0; j < this.stages.Count; j++)
            {
                CopyStagePTS(fromStage, j);

            }            
            return 0;
        }


        /// <summary>
        /// The returned list holds the stages' own results objects, not copies, so changes made
        /// through it are seen by the stages.
        /// </summary>
        internal List<CVDStageResults> GetStageResults()
        {

            List<CVDStageResults> retStages = new List<CVDStageResults>();


            for (int j = 0; j < this.stages.Count; j++)
            {

                retStages.Add(this.stages[j].results);

            }


            return retStages;
        }

        /// <summary>
        /// Returns 1 when toStage is past the end; otherwise the stage's own path to surface
        /// receives a copy of the given data, so later edits to the argument do not reach the
        /// stage.
        /// </summary>
        protected int CopyFromPTSObject(PathToSurface pathToSurface, int toStage)
        {
            if (toStage < this.stages.Count)
            {
                CVDStage stage = this.stages[toStage];

                pathToSurface.CopyDataTo((PVTPDataObj)stage.pathToSurface);

                return 0;
            }

            return 1;
        }

     

        /// <summary>
        /// Always returns 0, and with no stages nothing is copied.
        /// </summary>
        protected int CopyFromPTSObjectToAll(PathToSurface pathToSurface)
        {

            for (int j = 0; j < this.stages.Count; ++j)
            {
                CopyFromPTSObject(pathToSurface, j);

            }


            return 0;
        }

      

        //
        // Finalization/Destruction
        //
        private static int g_checker = 4;
        unsafe void DataClean()
        {
            DataRelease();
        }


        //
        // ResolveCalcObject Interface
        //
        /// <summary>
        /// This creates the units for this calculation instance.
        /// </summary>
        /// <param name="passParams">A PxUnits object where we create all the units
        /// used for this calculation.</param>
        /// <returns>0 for success and !0 for failure</returns>
        public override int CreateUnitControls(PxUnits passParams)
        {
 
            //Create the stage pressure (16017) and temperature (16018) units.
            passParams.CreateNewVar(
                (uint)16017,5,  "", "",
                (uint)16001, (uint)0,
                RslvConstants.LdNA, RslvConstants.LdNA, -1);

            passParams.CreateNewVar(
                (uint)16018, 6, "", "",
                (uint)16001, (uint)0,
                RslvConstants.LdNA, RslvConstants.LdNA, -1);

            //Create the sub-objects units
            CVDStageResults.CreateUnits(passParams);

            return 0;
        }


        /// <summary>
        /// Required Interface Calls
        /// </summary>
        /// <remarks>
        /// The edit function is called when you enter a trace on a resolve
        /// workbook using this calculation object.  You should probably present a windows
        /// form where you can enter in all the trace and/or settings that would normally
        /// be needed.
        /// 
        /// The read/write xml and the data server functions are not used 
        /// at this time, just return 0.
        /// </remarks>
        /// <param name="wnd">Parent windows pointer if needed for parenting.</param>
        /// <param name="bEditable">Indicats if trace is editable or not. Mostly used for
        /// hooking to tadata.  If not editable you can still invoked the edit function
        /// and display you GUI, but be sure to set TACTRT_READONLY on the trace
        /// so no data will be allowed to change.  You can still make programatic changes
        /// through the interface calls. </param>
        /// <returns>0 for success and !0 for error</returns>
        unsafe public override int Edit(IntPtr wnd, bool bEditable)
        {
          
            // The dialog is modal, so the form is disposed only after the user closes it.
            PVTPResolveObjects.CVDForm cvdForm = new PVTPResolveObjects.CVDForm(this, _editable && bEditable);

            System.Windows.Forms.DialogResult dResults = cvdForm.ShowDialog();

            if (cvdForm != null)
               cvdForm.Dispose();

            return 0;


        }

        unsafe public override int DataServer( RslvOpenServerData dsObj )
        {
            return 0;
        }

        unsafe public override int ReadXml( string file )
        {
            return 0;
        }

        unsafe public override int WriteXml( string file )
        {
            return 0;
        }


        /// <summary>
        /// Validation interface  
        /// </summary>
        /// <remarks>
        /// This function can be invokved any time during the caluction path
        /// to validate all the input settings.
        /// </remarks>
        /// <param name="errors">Pass by ref of the ErrorsList object where all the error entries should be set/appended.</param>
        /// <returns></returns>
        unsafe public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
        {
            
            // Every check runs even after a failure, so all errors are gathered in one pass.
            bool bval = true;

            //
            // Check stages are defined
            //         
            if (stages.Count == 0)
            {
                errors.Add(new WrkResolveInterfaceValidationEntry(
                    "No stages have been defined.", WrkInterfaceValidationSeverity.Error));

                bval = false; ;
            }

            // When a path to surface is connected it is checked in place of the per-stage paths,
            // which are then skipped in the loop below.
            PathToSurface pPTS = GetConnectedPathToSurface();
            if (pPTS != null)
            {

                // Errors go into a separate list first so a heading entry can be added before
                // them.
                WrkResolveInterfaceValidationEntries ptsErrors = new WrkResolveInterfaceValidationEntries();

                if (pPTS.ValidateData(ptsErrors) == false)
                {
                    errors.Add(new WrkResolveInterfaceValidationEntry(
                    "Connected path-to-surface has validation errors. ",
                    WrkInterfaceValidationSeverity.Error));

                    errors.AddRange(ptsErrors);
                    bval = false;
                }

                // A source count above one means this path to surface is shared with another fluid
                // calculation, which is reported as an error.
                if (pPTS.ProcessData.SourceCount > 1)
                {
                    errors.Add(new WrkResolveInterfaceValidationEntry(
                        "Connected path-to-surface is in use by another fluid calculation.",
                        WrkInterfaceValidationSeverity.Error));
                    bval = false;
                }
            }

            // Stage numbers in messages count from 1, while stage indexes elsewhere count from 0.
            int j = 0;
            foreach (CVDStage stage in this.stages)
            {
                if (pPTS == null)
                {
                    PathToSurface stagePTS = stage.pathToSurface;

                    if (stagePTS.ValidateData(errors) == false)
                        bval = false;

                    if (stagePTS.ProcessData.SourceCount > 1)
                    {
                        errors.Add(new WrkResolveInterfaceValidationEntry(
                            "Stage path-to-surface used by another fluid calculation.",
                            WrkInterfaceValidationSeverity.Error));
                        bval = false;
                    }
                }

                //
                // Check for pressure is not NA
                //                      
                j = j + 1;
                if (RslvConstants.IsNA(stage.Pressure))
                {
                    int stageNumber = j;

                    errors.Add(new WrkResolveInterfaceValidationEntry(
                       "Pressure if not set for Stage " + stageNumber.ToString(),
                        WrkInterfaceValidationSeverity.Error));

                    bval = false;
                }




            }
            //
            // Check for temperature is not NA
            //
            if (RslvConstants.IsNA(temperature))
            {
                errors.Add(new WrkResolveInterfaceValidationEntry(
                    "Temperature is not set.",
                    WrkInterfaceValidationSeverity.Error));

                bval = false;
            }

            return bval;
        }


        /// <summary>
        /// Gets a reference to the connected composition.
        /// </summary>
        /// <returns>The connected composition, or null if none is connected.</returns>
        public PxFlashCom GetConnectedComposition()
        {
            //
            // check to see if the FlashCompostion is connected
            //
            if (this.Ports[0].incoming.Count == 0)
            {
                return null;// didn't find a PxFlashCom object
            }

            return (this.Ports[0].incoming[0].outObj) as PxFlashCom;
        }


    /// <summary>
    /// Gets a reference to the connected Path to Surface data, only if a ProcessData is connected
    /// </summary>
    /// <returns>Reference to a PathToSurface data object.</returns>
    public PathToSurface GetConnectedPathToSurface()
    {
      //
      // check to see if the path to surface is connected
      //
      if (this.Ports[1].incoming.Count == 0)
      {
        return null;// didn't find a PathToSurface object
      }
      return (this.Ports[1].incoming[0].outObj) as PathToSurface;
    }

    /// <summary>
    /// Add a new stage 
    /// </summary>
    /// <param name="pressure">The pressure of the stage.</param>
    /// <param name="pathToSurface">The path to surface data to copy to the new stage.</param>
    /// <param name="bSort">True to sort the stack after adding the new stage</param>
    /// <returns>0 if successful; 1 if error occurs</returns>
    public int AddNewCVDStage(double pressure, PathToSurface pathToSurface, [MarshalAs(UnmanagedType.U1)] bool bSort)
    {

        // A null argument is replaced by a fresh default path to surface so the stage constructor
        // always has data to copy.
        if (pathToSurface == null)
            pathToSurface = new PathToSurface();
        


      // The stage copies the given path to surface rather than keeping the reference.
      this.stages.Add(new CVDStage(pressure, pathToSurface));
      if (bSort)
        this.SortStagesByPressure();
      return 0;
    }



        [WrkUnit(16018), Category("Stage conditions"), Browsable(true)]
        [Description("Temperature")]
        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }


        [Category("Input")]
        [Description("Input Composition")]
        [TypeConverter(typeof(FlashCompositionConverter))]
        [PVTPDataType(PVTPDataType.FlashComposition, false)]
        public FlashComposition InputComposition
        {
            get { return base.InputComposition; }
            set { base.InputComposition = value; }
        }

        [Category("Input")]
        [Description("Input Component Properties")]
        [TypeConverter(typeof(FlashComponentPropertiesConverter))]
        [PVTPDataType(PVTPDataType.FlashCompEOSProp, false)]
        public FlashComponentProperties InputEOSProperties
        {
            get { return base.InputEOSProperties; }
            set { base.InputEOSProperties = value; }
        }






        [Browsable(true)]
        [Category("Stage conditions")]
        [Description("Stages count")]
        public double StagesCount
        {
            get { return stages.Count; }
        }

        [PVTPDataType(PVTPDataType.CVDStages, true)]
        [Browsable(true)]
        [Category("Stages")]
        [Description("Stages")]
        public ReadOnlyCollection<CVDStage> Stages
        {
            // Callers get a read-only view, so stages can only be added through AddNewCVDStage and
            // keep their pressure order.
            get { return stages.AsReadOnly();}
        }




        /// <summary>
        /// This determines whether or not calculations are performed during Resolve execution
        /// when "Execute" method is called
        /// </summary>
        [Description("Run calculations during RESOLVE timestep"), Category("Settings")]
        public int SolveOnExecute
        {
            get { if (!m_execute) return 0; else return 1; }
            // Any positive value turns execution on; zero and negatives turn it off.
            set { int amExecute = ((value > 0) ? 1 : 0); m_execute = (amExecute != 0); }
        }


        [WrkMethodDescriptor("Add a stage with path to surface", "ResolveMethod,IFMWFMethod",
         "Add a pressure deplection stage to the CVD object. " +
         "\r\nPressures will be automatically organised in descending order.",
         "cvd~The CVD object that contains the input data, settings and results." +
         "|pressure~The pressure of the new stage." +
         "|pathToSurface~The path to surface data object to copy to the new stage.")]
         static public int AddStage(CVD cvd, double pressure, PathToSurface pathToSurface)
        {
            return cvd.AddNewCVDStage(pressure, pathToSurface, true);
        }



        [WrkMethodDescriptor("Add a stage", "ResolveMethod,IFMWFMethod",
        "Add a pressure deplection stage to the CVD object. " +
        "\r\nPressures will be automatically organised in descending order.",
        "cvd~The CVD object that contains the input data, settings and results." +
        "|pressure~The pressure of the new stage.")]
        static public int AddStage(CVD cvd, double pressure)
        {
            return cvd.AddNewCVDStage(pressure, null, true);
        }


        /// <summary>
        /// Calculate the CVD properties using the specified composition
        /// </summary>
        /// <param name="cvd">The CVD object that contains the input data, settings and results</param>
        /// <param name="composition">The EOS-PVT object that contains the compositional data for calculations</param>
        /// <returns>0 if successful; 1 if an error occurs</returns>
        [WrkMethodDescriptor("Perform CVD calculation using a specified EOS composition",
        "ResolveMethod,IFMWFMethod",
            "Perform a CVD calculations on a given input composition. " +
            "\r\nThe input data and settings must be set within the CVD object prior to this call. " +
            "\r\nThe results will be written back to the CVD object.",
            "cvd~The CVD object that contains the input data, settings and results." +
            "|composition~The EOS-PVT object that contains the compositional data for calculations." +
            "|returns~0 if successful; 1 if an error occurs")]
        static public int Calculate(CVD cvd, PxFlashCom composition)
        {
            return cvd.DoCalculate(composition);
        }


        /// <summary>
        /// Calculate the CVD properties using the connected composition
        /// </summary>
        /// <param name="cvd">The CVD object that contains the input data, settings and results</param>
        /// <returns>0 if successful; 1 if an error occurs</returns>
        [WrkMethodDescriptor("Perform CVD calculation using the connected EOS composition",
        "ResolveMethod,IFMWFMethod",
            "Perform a CCE calculations with the connected EOS-PVT object. " +
            "\r\nThe input data and settings must be set within the CVD object prior to this call. " +
            "\r\nThe results will be written back to the CVD object.",
            "cvd~The CVD object that contains the input data, settings and results." +
            "|returns~0 if successful; 1 if an error occurs")]
        static public int Calculate(PVTP.CVD cvd)
        {
            return cvd.DoCalculate();

        }

        [WrkMethodDescriptor("Copy path to surface from one stage to another.", "ResolveMethod,IFMWFMethod",
          "Copies the path to surface data from a path to surface object to the specified stage.",
          "cvd~The CVD object being copied to." +
          "|pathToSurface~The path to surface object that contains the ." +
          "|fromStage~Integer indicating the stage to copy the path to surface from, index from zero." +
          "|toStage~Integer indicating the stage to copy the path to surface to, index from zero. Using -1 sets all stages" +
          "|returns~0 if successful; 1 if an error occurs")]
        static public int CopyStagePathToSurface(CVD cvd, int fromStage, int toStage)
        {

            // A toStage of -1 selects every stage; any other value goes to the single-stage copy
            // with its own bounds rule.
            if (toStage == -1)
            {
                return cvd.CopyStagePTSToAll(fromStage);
            }
            else
            {
                return cvd.CopyStagePTS(fromStage, toStage);
            }
        }




        [WrkMethodDescriptor("Copy path to surface from path to surface data object ", "ResolveMethod,IFMWFMethod",
          "Copies the path to surface data from a path to surface object to the specified stage.",
          "cvd~The CVD object." +
          "|pathToSurface~The path to surface data object being copied from." +
          "|toStage~Integer indicating the stage to copy the path to surface to, index from zero. Using -1 sets all stages" +
          "|returns~0 if successful; 1 if an error occurs")]
        static public int CopyPathToSurfaceObjectToStage(CVD cvd, PathToSurface pathToSurface, int toStage)
        {
            // A toStage of -1 selects every stage; any other value goes to the single-stage copy
            // with its own bounds rule.
            if (toStage == -1)
            {
                return cvd.CopyFromPTSObjectToAll(pathToSurface);
            }
            else
            {
                return cvd.CopyFromPTSObject(pathToSurface, toStage);

            }
        }



            /// <summary>Performs all cleanup activities</summary>
            /// <param name="disposing">True for disposing invoke.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On the disposing path the base is disposed inside finally so it runs even if
            // DataClean throws; the return then skips the second block.
            if (disposing)
            {
                try
                {
                    DataClean();

                    return;
                }
                finally
                {

                    base.Dispose(true);/*Always clean the base*/


                }

            }


            // Reached only from a finaliser call, where DataRelease runs directly and the base is
            // told it is not disposing.
            try
            {
                DataRelease();

            }
            finally
            {

                base.Dispose(false);

            }
        }//Dispose





    }//End Class

    /// <summary>
    /// Stage Type for the CVD
    /// </summary>
    public class CVDStage : IDisposable
    {

        internal double pressure;
        internal PathToSurface pathToSurface;
        internal CVDStageResults results;

        /// <summary>
        /// Initialise the members.
        /// </summary>
        internal void InitializeDefaults()
        {
            // Every stage starts with its own path to surface object so CopyDataTo always has a
            // target.
            pathToSurface = new PathToSurface();
            // A new stage has no pressure until one is set, and ValidateData reports that case.
            pressure = RslvConstants.LdNA;
        }

        /// <summary>
        /// Constructor with pressure and path to surface
        /// </summary>
        /// <param name="pressure">The stage pressure.</param>
        /// <param name="pathToSurface">The Path to Surface data.</param>
        public CVDStage(double pressure, PathToSurface pathToSurface)
        {
            // Defaults run first so the copy below writes into a fresh object and a null argument
            // leaves defaults in place.
            InitializeDefaults();
            this.pressure = pressure;
            if (pathToSurface != null)
            {
                pathToSurface.CopyDataTo((PVTPDataObj)this.pathToSurface);
            }

        }

        /// <summary>
        /// Default, no parameter constructor
        /// </summary>
        public CVDStage()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Make a copy of the object
        /// </summary>
        /// <returns>Copy of the object.</returns>
        public CVDStage Clone()
        {
            CVDStage cvdStage = new CVDStage();
            this.CopyStageTo(cvdStage);

            return cvdStage;
        }

        /// <summary>
        /// Copy all the values within the object.
        /// </summary>
        /// <param name="target">The target object to copy all values to.</param>
        public void CopyStageTo(CVDStage target)
        {

            target.pressure = this.pressure;
            // Data is copied into the target's existing path to surface, so the two stages never
            // share one object.
            this.pathToSurface.CopyDataTo((PVTPDataObj)target.pathToSurface);

        }

        /// <summary>
        /// Formatted output  "Pressure: 10.0"
        /// </summary>
        /// <returns>Formatted string</returns>
        public override string ToString()
        {
            return String.Format("Pressure: {0}", this.pressure);
        }


        #region "SetFileStream"

        /// <summary>
        /// Sets the data content from a byte array.
        /// </summary>
        /// <remarks>
        /// Do not use this method directly, it is a helper to the more complex
        /// binary serialization that this data object uses.  Use the same function
        /// from the ProcessData class.   
        /// </remarks>
        /// <param name="byteArray">The byte array from the serialized content.</param>
        /// <returns>0 for success and 1 is failure</returns>

        public int SetFileStream(byte[] byteArray)
        {

            // Expects two entries in order: the pressure as eight bytes, then the path to surface
            // bytes.
            WrkByteStreamer stream = new WrkByteStreamer(byteArray);
            try
            {

                double prs;
                prs = BitConverter.ToDouble(stream.Read(), 0);
                pressure = prs;

                string failed = null;
                byte[] bytes = stream.Read();
                pathToSurface.SetFileStream(bytes, ref failed);


            }
            catch (Exception)
            {
                // Any read or conversion failure gives 1; pressure may already have been set when
                // the path to surface part fails.
                return 1;
            }

            return 0;
        }


        #endregion

        [WrkUnit(16017), Browsable(true), Category("Stage conditions")]
        [PVTPDataType(PVTPDataType.PressureType, false)]
        [Description("Pressure")]
        public double Pressure
        {
            get { return pressure; }
            set { pressure = value; }
        }


        [Category("Stage conditions")]
        [Description("Path to Surface")]
        [PVTPDataType(PVTPDataType.SurfacePath, true)]
        [TypeConverter(typeof(global::PathToSurfaceConverter))]
        public PathToSurface SurfacePath
        {
            get { return pathToSurface; }
        }


        [PVTPDataType(PVTPDataType.CVDStageResults, true)]
        [Category("Stage results")]
        [Description("Results")]
        [TypeConverter(typeof(CVDStageResultsConverter))]
        public CVDStageResults Results
        {
            get { return results; }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        /// <summary>
        /// Cleans up all resources used by this object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}

/// <summary>
/// The struct is fixed at 16 bytes for the native side, though only one eight-byte field is
/// declared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal unsafe struct NativeLink
{
	private long mem_cache;

	public static void Link(NativeLink* first, NativeLink* second)
	{
		NativeFunctions.Link((void*)first, (void*)second);
	}

	public static void Detach(NativeLink* link)
	{
		NativeFunctions.Detach((void*)link);
	}
}
