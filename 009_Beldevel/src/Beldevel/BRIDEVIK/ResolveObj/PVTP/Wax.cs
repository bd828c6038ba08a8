/*
 * Wraps a native wax calculator as a RESOLVE calculation object that holds wax
 * appearance-temperature tests and wax-amount tests, together with the calculation settings shown
 * in the property grid. The public static methods, and Execute at each timestep, all route into
 * the three-argument DoCalculate overload. The flag pair passed to it is (true, true) for a full
 * run, (true, false) for appearance tests only and (false, true) for amounts only. When no
 * composition is given, the input comes from the first connection on port 0, the single port that
 * SetPorts adds. Disposal releases the native calculator on both the managed and the finalizer
 * path.
 */
using System;
using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;
using Beldevel.BRIDEVIK.ResolveObj;
using System.Windows.Forms;
using PVTPPlantForms;
using PVTPResolveObjects;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.ExceptionServices;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>
    /// <see cref="WrkResolveInterface"/> class representing a Wax calculator.
	/// </summary>
	[WrkType("Wax", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
	public partial class Wax : PVTPCalcObj, IWrkAutoCopy
    {
		#region Private Fields

		/// <summary>
		/// Pointer to the unmanaged calculator. CalculateWaxAmountTests dereferences it directly,
		/// and both Dispose paths release it through ReleaseWaxCalculator.
		/// </summary>
		protected unsafe NativeWaxCalculator* m_pWaxCalculator;
        
        /// <summary>
        /// The WaxMode setter always stores Pedersen, but the WaxModel setter casts any int. This
        /// field can therefore hold values other than Pedersen, including values with no named
        /// member. Clear resets it to Pedersen.
        /// </summary>
        protected PVTPPlantForms.WaxCalcMode waxModel;
        /// <summary>
        /// Stored as a bool but exposed as an int through SplitOutPseudos, where any nonzero value
        /// reads back as 1.
        /// </summary>
        protected bool splitOutPseudos;
        
        protected WaxAppearanceTest _WAT;
        protected WaxAmount _waxAmount;
        /// <summary>
        /// Read by Execute through SolveOnExecute. Only a positive value sets it, so unlike
        /// SplitOutPseudos, a value of -1 turns it off.
        /// </summary>
        protected bool m_execute;
        protected bool m_silent;

        /// <summary>
        /// Pedersen stored as its integer value, for code that works with the model as an int.
        /// </summary>
        internal static int DefaultWaxModel = (int)PVTPPlantForms.WaxCalcMode.Pedersen;

		private unsafe LngPlantHandle* m_pPlantHandle;

        #endregion

        #region Properties


        #region Additional Calculator Level Data

        /// <summary>
        /// Hides the base property only to attach the type converter, category and PVTP attributes.
        /// Reads and writes go straight to the base class.
        /// </summary>
        [PVTPDataType(PVTPDataType.fkt, false)]
        [TypeConverter(typeof(FlashCompositionConverter))]
        [Category("Input")]
        [Description("Input Composition")]
        public new FlashComposition InputComposition
        {
            get { return base.InputComposition; }
            set { base.InputComposition = value; }
        }

        /// <summary>
        /// Same pattern as InputComposition: the attributes are added here, and the storage stays
        /// in the base class.
        /// </summary>
        [PVTPDataType(PVTPDataType.fkt, false)]
        [TypeConverter(typeof(FlashComponentPropertiesConverter))]
        [Category("Input")]
        [Description("Input Component Properties")]
        public new FlashComponentProperties InputEOSProperties
        {
            get
            {
                return base.InputEOSProperties;
            }
            set
            {
                base.InputEOSProperties = value;
            }
        } 
         
        #endregion
         
        [Category("Wax Calculation Settings")]
        [Description("Split out pseudo components in calculations.")]
        public int SplitOutPseudos
        {
            get 
            { 
                return splitOutPseudos ? 1 : 0;
            }
            set 
            {
                splitOutPseudos = value != 0;
            }
        }


        [Category("Wax Calculation Settings")]
        [Description("Run calculations during RESOLVE timestep")]
        public int SolveOnExecute
        {
            get
            {
                return m_execute ? 1 : 0;
            }
            set
            {
                // Examples: 2 gives true, 0 gives false, -1 gives false.
                m_execute = (value > 0 ? true : false);
            }
        }


        [Category("Wax Calculation Settings")]
        [Browsable(false)]
        [WrkObsolete("Pedersen model is used")] 
        [Description("The wax model used for calculations.")]
        public PVTPPlantForms.WaxCalcMode WaxMode
        {
            get { return waxModel; }
            // The incoming value is ignored: setting any mode stores Pedersen. The getter still
            // returns whatever WaxModel last stored.
            set { this.waxModel = PVTPPlantForms.WaxCalcMode.Pedersen; }
        }

        [Category("Wax Calculation Settings")]
        [Description("The wax model used for calculations.")]
        [WrkObsolete("Use WaxCalcMode")]
        public int WaxModel
        {
            get 
            {
                return (int)waxModel;
            }
            set 
            { 
                // No range check. For example, WaxModel = 99 stores an unnamed enum value, and
                // both getters then return it (as 99 from WaxModel).
                waxModel = (PVTPPlantForms.WaxCalcMode)value;
            }
        }

        [Browsable(true)]
        [PVTPDataType(PVTPDataType.vkt, true)]
        [TypeConverter(typeof(WaxAppearanceTestConverter))]
        [Category("Wax Appearance Temperature data")]
        [Description("Wax Appearance Tests data")]
        public WaxAppearanceTest WaxAppearanceTests
        {
            get { return _WAT; }
            set { _WAT = value; }
        }
 
        [Browsable(true)]
        [PVTPDataType(PVTPDataType.vkt, true)]
        [TypeConverter(typeof(WaxAmountConverter))]
        [Category("Wax amount data")]
        [Description("Wax amount data")]
        public WaxAmount WaxAmountTests
        {
            get { return _waxAmount; }
            set { _waxAmount = value; }
        }
 
        [Category("Wax data")]
        [Description("Maximum number of wax calculations")]
        public int MaxCalculations
        {
            // Fixed value with no setter, so it cannot be configured per object.
            get { return 1000; }
        }
        #endregion

        #region Calculator Level Methods 
        

        [WrkMethodDescriptor("Perform all wax calculations on the input EOS composition",
            "ResolveMethod,IFMWFMethod",
            "Perform wax calculations on a given input composition. The input data and settings must be set\r\nwithin the wax object prior to this call. The results will be written back to the wax object.",
            "wax~The wax object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations.|returns~0 if successful; 1 if an error occurs")]
        public static int Calculate(Wax wax, PxFlashCom composition)
        {
            return wax.DoCalculate(composition, true, true);
        }


        [WrkMethodDescriptor("Perform all wax calculations using connected EOS composition",
            "ResolveMethod,IFMWFMethod",
            "Perform wax calculations on a given input composition. The input data and settings must be set\r\nwithin the wax object prior to this call. The results will be written back to the wax object.",
            "wax~The wax object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations.|returns~0 if successful; 1 if an error occurs")]
        public static int Calculate(Wax wax)
        {
            // Uses the composition connected on port 0. This can be null when nothing is
            // connected, and it is passed on unchanged.
            return wax.DoCalculate();
        }
        

        [WrkMethodDescriptor("Perform wax appearance temperature calculations on the input EOS composition",
            "ResolveMethod,IFMWFMethod",
            "Perform wax map calculations on a given input composition. The input data and settings must be set\r\nwithin the wax object prior to this call. The results will be written back to the wax object.",
            "wax~The wax object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations.|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateWaxAppearanceTemperaturesOnly(Wax wax, PxFlashCom composition)
        {
            return wax.DoCalculateAppearanceTestsOnly(composition);
        }


        [WrkMethodDescriptor("Perform wax amount calculations on the input EOS composition",
            "ResolveMethod,IFMWFMethod",
            "Perform wax amount calculations for the specified tests on a given input composition. The input data and settings must be set\r\nwithin the wax object prior to this call. The results will be written back to the wax object.",
            "wax~The wax object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations.|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateWaxAmountOnly(Wax wax, PxFlashCom composition)
        {
            return wax.DoCalculateWaxAmountsOnly(composition);
        }

        protected int DoCalculate()
        {
            // GetConnectedComposition returns null for no connection or for a non-PxFlashCom
            // source, and the null is forwarded as the composition.
            return DoCalculate(GetConnectedComposition(), true, true);
        }

        protected unsafe int CalculateWaxAmountTests()
        {
            // Results are cleared before the count check, so stale results never survive a run
            // with zero tests. An empty test list returns 0, meaning success, without calling the
            // native calculator.
            _waxAmount.ClearResults();
            if (_waxAmount.TestsCount == 0)
            {
                return 0;
            }
            // The native call's zero result is mapped to 1 and any other result to 0, so a zero
            // from CalculateWaxAmounts is reported to callers as the error code 1.
            return m_pWaxCalculator->CalculateWaxAmounts(this.m_pCalcFluid, false, 0L, 0L) == 0 ? 1 : 0;
        }
        
        protected int DoCalculateAppearanceTestsOnly(PxFlashCom composition)
        {
            // Appearance tests only: the amount flag is false.
            return DoCalculate(composition, true, false);
        }

        protected int DoCalculateWaxAmountsOnly(PxFlashCom composition)
        {
            // Wax amounts only: the appearance flag is false.
            return DoCalculate(composition, false, true);
        }

        public PxFlashCom GetConnectedComposition()
        {
            // Ports[0] is the port added in SetPorts. Only the first incoming connection is used,
            // and the `as` cast yields null when that source is not a PxFlashCom.
            if (Ports[0].incoming.Count == 0) return null;
            return Ports[0].incoming[0].outObj as PxFlashCom;
        }


        #region Resolve Overrides

        /// <summary>
        /// The dialog is editable only when both the _editable field and the bEditable argument allow
        /// it; the window handle is not passed to the dialog.
        /// </summary>
        public override int Edit(IntPtr wnd, bool bEditable)
        {
            try
            {
                // The form is disposed when the modal dialog closes, and the dialog result does
                // not affect the return value.
                using (WaxForm waxForm = new WaxForm(this, _editable && bEditable))
                {
                    DialogResult res = waxForm.ShowDialog();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            // Returns 0 whenever the dialog opens and closes without throwing.
            return 0;
        }
        /// <summary>
        /// Create calculator level Resolve variables.
        /// </summary>
        /// <param name="units">RESOLVE units</param>
        /// <returns>0 upon success, non-0 otherwise</returns>
        public override int CreateUnitControls(PxUnits units)
        {
            // Registers four variables with consecutive ids from 16033 to 16036, all sharing
            // 16001. The first two pass 6 and the last two pass 5. Each label is used for both
            // name arguments.
            string label = StringTable.aior(25293);
            units.CreateNewVar(16033, 6, label, label, 16001, 0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);
            label = StringTable.aior(25377);
            units.CreateNewVar(16034, 6, label, label, 16001, 0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);
            label = StringTable.aior(25397);
            units.CreateNewVar(16035, 5, label, label, 16001, 0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);
            label = StringTable.aior(25348);
            units.CreateNewVar(16036, 5, label, label, 16001, 0,
                RslvConstants.LdNA,
                RslvConstants.LdNA,
                -1);
            return 0;
        }

        public override int DataServer(RslvOpenServerData dsObj)
        {
            // No data-server handling; always reports success.
            return 0;
        }

        public override int ReadXml(string file)
        {
            // No XML reading; always reports success.
            return 0;
        }


        /// <summary>
        /// Executes a Wax step at each timestep in a dynamic simulation (if SolveOnExecute is true)
        /// </summary>
        /// <param name="err">Error message on non-0 function return</param>
        /// <returns>0 upon success, non-0 otherwise</returns>
        public override int Execute(ref string err)
        {
            // This equals 1 exactly when m_execute is true, so a zero or negative SolveOnExecute
            // setting skips the calculation.
            if (SolveOnExecute == 1)
            {
                // Any nonzero result from DoCalculate is turned into return code 1, with a message
                // taken from the string table.
                if (DoCalculate() != 0)
                {
                    err = StringTable.aior(25506);
                    return 1;
                }
            }
            return 0;
        }


        /// <summary>
        /// Validate data upon RESOLVE solves
        /// </summary>
        /// <param name="errors">Errors to be sent to the RESOLVE console.</param>
        /// <returns>True upon success, false otherwise.</returns> 
        public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
        {
            // Adds an entry only when both test sets are empty, using the default severity. The
            // method still returns true, so this check never fails validation.
            if (_WAT.TestsCount == 0 && _waxAmount.TestsCount == 0)
            {
                errors.Add(new WrkResolveInterfaceValidationEntry(StringTable.aior(24024), default(WrkInterfaceValidationSeverity)));
            }
            return true;
        }
      

 
        public override int WriteXml(string file)
        {
            return 0;
        }


        #endregion

        #region Helpers

 

        public virtual void Clear()
        {
            // Resets the model and pseudo-component setting and both test sets. m_execute is left
            // unchanged.
            waxModel = PVTPPlantForms.WaxCalcMode.Pedersen;
            splitOutPseudos = false;
            _WAT.Clear();
            _waxAmount.Clear();
        }
        
        public virtual void ClearAppearanceInputs()
        {
            _WAT.ClearInputs();
        }
        
        public virtual void ClearWaxAmountInputs()
        {
            _waxAmount.ClearInputs();
        }

        public virtual void ClearAppearanceResults()
        {
            _WAT.ClearResults();
        }

        public virtual void ClearWaxAmountResults()
        {
            _waxAmount.ClearResults();
        }

        [WrkMethodDescriptor("Clear all wax appearance temperature test data",
            "ResolveMethod,IFMWFMethod",
            "Clears all wax appearance temperature inputs and outputs from the specified wax object",
            "wax~The wax object that contains the data.")]
        public static int ClearWaxAppearanceTemperatureTests(Wax wax)
        {
            // Inputs are cleared first and then results; the method always returns 0.
            wax.ClearAppearanceInputs();
            wax.ClearAppearanceResults();
            return 0;
        }


        [WrkMethodDescriptor("Clear all wax amount test data",
            "ResolveMethod,IFMWFMethod",
            "Clears all wax amount test inputs and outputs from the specified wax object",
            "wax~The wax object that contains the data.")]
        public static int ClearWaxAmountTests(Wax wax)
        {
            // Same order as the appearance version: inputs first, then results, returning 0.
            wax.ClearWaxAmountInputs();
            wax.ClearWaxAmountResults();
            return 0;
        }

        #endregion

        #endregion

        private void DisposeManaged()
		{
			// The only managed cleanup is releasing the native calculator, the same release the
			// finalizer path performs.
			this.ReleaseWaxCalculator();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// Both branches release through ReleaseWaxCalculator, and the finally blocks make sure the base class
			// still runs its disposal if ReleaseWaxCalculator throws.
			if (disposing)
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					// The release also runs when called from the finalizer, because the garbage
					// collector does not free the unmanaged calculator memory.
					this.ReleaseWaxCalculator();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		protected override void SetPorts()
		{
			string text = StringTable.aior(20660);
			// Adds the single input port, accepting PxFlashCom. It must be the first port added,
			// because GetConnectedComposition reads Ports[0].
			this.Ports.Add(new ResolveObjPort(text, typeof(PxFlashCom), 0, 1));
		}
	}
}
