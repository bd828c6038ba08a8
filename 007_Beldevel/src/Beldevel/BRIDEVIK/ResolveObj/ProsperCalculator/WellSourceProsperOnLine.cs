/*
 * Holds a well's data sections as a Resolve object registered under the "WellSource-Online" type,
 * together with a pointer to a native model. The host asks SetPorts for one port, and Execute
 * deep-copies the object linked to that port. Edit fetches the stored file and opens the import
 * form modally, and that form reads the PROSPER file into the native model. The storage and run
 * hooks do nothing and return 0. Each data section is shown read-only in the property grid through
 * a type converter.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

using PxManagedUtils;
using ProsperCalculator;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
    [WrkType("WellSource-Online"
        , "ResolveCalcObject"
        + ",ResolveObject"
        + ",ResolveDataType"
        + ",IFMWFOperationType"
        + ",IFMWFDataType"
        + ",RdoGroupImage")]

    public partial class WellSourceProsperOnLine : RslvDataObj, IWellDataSource, IDisposable
    {

        #region WellSource

        /// <summary>
        /// Each section is exposed read-only through a matching browsable property further down.
        /// </summary>
        internal WellOptions _Options;
        internal BlackOilPvt blackOilPvt;
        internal SpecificHeatCapacities heatCapacities;
        internal SurfaceEquipment surfaceEquipment;
        internal EnthalpySurfaceEquipment enthalpySurfaceEquipment;
        internal Gauges gauges;
        internal GeothermalGradient geothermalGradient;
        internal Environment environment;

        //ResolveObjects
        internal ResolveCB resolveCallback = null;
        /// <summary>
        /// Set together with resolveCallback by SetResolveCallback; both start empty.
        /// </summary>
        internal IntPtr callbackHandle = IntPtr.Zero;
        /// <summary>
        /// Starts null; the import form passes it to MkTxtParser and FreeTxtParser, so it must
        /// point to a live native model before an import.
        /// </summary>
        internal unsafe NativeModel* nativeCalc = null;

        #endregion

        // Resolve Object
        #region Resolve-specific sections

        protected override void SetPorts()
        {
            // Execute reads Ports[0], so this port must stay the first one added.
            Ports.Add(new ResolveObjPort("WellSourceData", typeof(WellSourceProsperOnLine), 0, 1));
        }
        #endregion
        #region Public Main Methods

        #region user interface methods

        public override int CreateUnitControls(PxUnits units)
        {
            // Delegates to the static CreateUnits, which uses no instance state.
            return CreateUnits(units);
        }

        public override int Edit(IntPtr wnd, bool bEditable)
        {
            // Control.FromHandle returns null when no managed control wraps the handle, and
            // ShowDialog then uses the default owner.
            Control wnd_parent = Control.FromHandle(wnd);
            byte[] file_blob = null;
            string file_name = string.Empty;

            // A nonzero result from GetFileStream ends the edit with 1 before any form is built;
            // the file name is appended directly to the message text.
            if (0 != GetFileStream(ref file_blob, ref file_name))
            {
                MessageBox.Show("Error accessing the well source data." + file_name);
                return 1;
            }

            // The form receives this object so it can reach nativeCalc and the file name, and the
            // using block disposes it after the modal dialog closes.
            using (WellSourceDataProsperOnLineForm wsDataForm = new WellSourceDataProsperOnLineForm(this))
            {
                if (wsDataForm != null)
                {
                    wsDataForm.ShowDialog(wnd_parent);
                }
            }

            return 0;
        }
        #endregion

        #region storage(data, connect in and out, save, recall)

        public override int DataServer(RslvOpenServerData dsObj)
        {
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
            callbackHandle = handle;
            return 0;
        }

        public static string GetVersionStr()
        {
            Int32 major = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
            Int32 minor = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;

            return major.ToString() + "." + minor.ToString();
        }

        protected static int GiVersion = 1;

        public static unsafe int CreateUnits(PxUnits units)
        {
            // Adds the native text block first, then each section class registers its own units on
            // the same PxUnits; the result is 0 in every case.
            NativeMethods.PxMathLibraryAddTextBlock(units.m_pNewUnits);
            SurfaceEquipment.CreateUnits(units);
            PipeInsulation.CreateUnits(units);
            EnthalpySurfaceEquipment.CreateUnits(units);
            BlackOilPvt.CreateUnits(units);
            SpecificHeatCapacities.CreateUnits(units);
            Gauges.CreateUnits(units);
            Environment.CreateUnits(units);
            GeothermalGradient.CreateUnits(units);
            return 0;
        }

        public override int StartOfRun(WrkResolveInterfaceStartRun data)
        {
            return 0;
        }

        public override int EndOfRun()
        {
            return 0;
        }

        public override int InterruptEndOfRun()
        {
            return 0;
        }
        //Execute method to generate well source data
        public override int Execute(ref string err)
        {
            // Only a single incoming link is copied, e.g. one link copies its outObj into this
            // object; with zero or several links nothing changes and 0 is still returned.
            int count = Ports[0].incoming.Count;
            if (count == 1)
                DeepCopy(Ports[0].incoming[0].outObj);
            return 0;
        }

        #endregion


        #endregion

        #region Custom properties
        #region Top Level

        /// <summary>
        /// The converters let the grid expand each section, and with getters only the section
        /// objects themselves cannot be replaced from the grid.
        /// </summary>
        [TypeConverter(typeof(WellOptionsConverter))]
        [Category("Well data")]
        [Description("Options")]
        [Browsable(true)]
        public WellOptions Options { get { return _Options; } }

        [TypeConverter(typeof(SpecificHeatCapacitiesConverter))]
        [Category("Well data")]
        [Description("Specific heat capacities")]
        [Browsable(true)]
        public SpecificHeatCapacities HeatCapacities { get { return heatCapacities; } }

        [TypeConverter(typeof(BlackOilPvtConverter))]
        [Category("Well data")]
        [Description("Black oil PVT")]
        [Browsable(true)]
        public BlackOilPvt BlackOilPVT { get { return blackOilPvt; } }

        [TypeConverter(typeof(SurfaceEquipmentConverter))]
        [Category("Well data")]
        [Description("Surface Equipment")]
        [Browsable(true)]
        public SurfaceEquipment SurfaceEquip { get { return surfaceEquipment; } }

        [TypeConverter(typeof(EnthalpySurfaceEquipmentConverter))]
        [Category("Well data")]
        [Description("Enthalpy Balance Surface Equipment")]
        [Browsable(true)]
        public EnthalpySurfaceEquipment EnthalpySurfaceEquip { get { return enthalpySurfaceEquipment; } }

        [TypeConverter(typeof(GaugesConverter))]
        [Category("Well data")]
        [Description("Gauges")]
        [Browsable(true)]
        public Gauges Gauge { get { return gauges; } }

        [TypeConverter(typeof(EnvironmentConverter))]
        [Category("Well data")]
        [Description("Environment")]
        [Browsable(true)]
        public Environment Environmt { get { return environment; } }

        [TypeConverter(typeof(GeothermalGradientConverter))]
        [Category("Well data")]
        [Description("Geothermal gradient")]
        [Browsable(true)]
        public GeothermalGradient GeothermalGrad { get { return geothermalGradient; } }
        #endregion
        #endregion

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Dispose(true) runs CleanupManaged, which also runs CleanupUnmanaged; finalizer-path
            // calls run only the unmanaged step.
            if (disposing) // Managed
            {
                CleanupManaged();
            }
            else // Unmanaged
            {
                CleanupUnmanaged();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from repeating the cleanup once it has run here.
            GC.SuppressFinalize(this);
        }
        #region Cleanup Code

        #region Unmanaged Memory Cleanup

        private bool _disposed = false;
        private unsafe NativeBuffer* m_pNativeGasInterface = null;

        #endregion

        #region Managed Memory Cleanup
        private void CleanupManaged()
        {
            CleanupUnmanaged();
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion
        #endregion
    }
}
