/*
 * Salt is a calculation object that takes an EOS fluid composition and, optionally, a water
 * composition through two input ports, and holds two test sets: a salt map and a salt solubility
 * set. The static methods exported to the workflow host pass their arguments to RunCalculations
 * with two flags, which pick the salt map run, the solubility run or both. DoCalculate passes
 * whatever is linked to the ports instead. Execute calls DoCalculate during a timestep only when
 * SolveOnExecute is on. Dispose releases the native plant and fluid handles before disposing the
 * base object.
 */
using System;
using System.Linq;
using System.Text;
using Beldevel.BRIDEVIK.ResolveObj;
using System.ComponentModel;
using PxManagedUtils;
using PVTPResolveObjects;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    [PxManagedUtils.WrkType("Salt", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
    public partial class Salt : Beldevel.BRIDEVIK.ResolveObj.PVTP.PVTPCalcObj, PxManagedUtils.WrkInterfaces.IWrkAutoCopy
    {
        /// <summary>
        /// Returns 0 when there are no salt map tests, without calling native code. Otherwise it
        /// returns 1 only when the native routine returns 0, so the return value is the reverse of
        /// the native status code.
        /// </summary>
        private unsafe int SolveSaltMap()
        {
            if (saltMap.TestsCount == 0)
            {
                return 0;
            }
            return Module1.CalculateSaltMap(nativeFluid, false, m_pCalcFluid) == 0 ? 1 : 0;
        }

        /// <summary>
        /// Uses the same return convention as SolveSaltMap, but checks the solubility test count
        /// and calls the native solubility routine.
        /// </summary>
        private unsafe int SolveSaltSolubility()
        {
            if (saltSolubility.TestsCount == 0)
            {
                return 0;
            }
            return Module1.CalculateSaltSolubility(nativeFluid, false, m_pCalcFluid) == 0 ? 1 : 0;
        }

		public int DoCalculate()
		{
			// Reads both ports at call time, so an unlinked port gives null for that input.
			return RunCalculations(GetConnectedComposition(), GetConnectedWaterComposition(), true, true);
		}

        private int RunSaltMapCalculation(PxFlashCom composition, WaterComposition waterComposition)
		{
            // The flag pair (true, false) asks for the salt map run only; the solubility wrapper
            // below passes (false, true).
            return RunCalculations(composition, waterComposition, true, false);
        }

        private int RunSaltSolubilityCalculation(PxFlashCom composition, WaterComposition waterComposition)
		{
            return RunCalculations(composition, waterComposition, false, true);
        }

        private bool SetupCalculationStages(bool b)
        {
            // Short-circuits: if salt map setup fails, solubility stages are not set up and the
            // call returns false.
            if (!saltMap.SetupCalculationStages(b))
            {
                return false;
            }
            return saltSolubility.SetupCalculationStages(b);
		}

		protected override void SetPorts()
        {
			// GetConnectedComposition reads Ports[0] and GetConnectedWaterComposition reads
			// Ports[1], so these two ports must stay first and in this order, ahead of anything
			// base.SetPorts adds.
			Ports.Add(new ResolveObjPort(StringTable.GetString(20660), typeof(PxFlashCom), 0, 1));
			Ports.Add(new ResolveObjPort(StringTable.GetString(24336), typeof(WaterComposition), 0, 1));
			base.SetPorts();
        }

        private void DisposeManaged()
        {
            ReleaseNative();
        }

        public PxFlashCom GetConnectedComposition()
        {
			// Returns null when nothing is linked. Only the first incoming link is used, and the
			// as cast also gives null when the linked object is not a PxFlashCom.
			if (Ports[0].incoming.Count == 0)
			{
				return null;
			}
			return Ports[0].incoming[0].outObj as PxFlashCom;
        }

        public WaterComposition GetConnectedWaterComposition()
        {
			if (Ports[1].incoming.Count == 0)
			{
				return null;
			}
			return Ports[1].incoming[0].outObj as WaterComposition;
        }

        public override int CreateUnitControls(PxUnits units)
        {
            // Registers four consecutive unit variables, 16038 to 16041. The first two pass 6 and
            // the last two pass 5 as the second argument, and each uses its localized string as
            // both of its labels.
            string text = StringTable.GetString(30252);
			units.CreateNewVar(16038u, 6, text, text, 0x3E81u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string text2 = StringTable.GetString(30215);
			units.CreateNewVar(16039u, 6, text2, text2, 0x3E81u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string text3 = StringTable.GetString(30234);
			units.CreateNewVar(16040u, 5, text3, text3, 0x3E81u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string text4 = StringTable.GetString(30312);
			units.CreateNewVar(16041u, 5, text4, text4, 0x3E81u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			return 0;
        }

		/// <summary>
		/// The dialog is editable only when both _editable and the bEditable argument allow it; the
		/// window handle is not used. Always returns 0 whatever the dialog result.
		/// </summary>
		public override int Edit(IntPtr wnd, bool bEditable)
		{
			try
			{
				// The using block disposes the form once the modal dialog closes.
				using (SaltForm saltForm = new SaltForm(this, _editable && bEditable))
				{
					DialogResult result = saltForm.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return 0;
		}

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

        public virtual void Clear()
        {
            saltMap.Clear();
            saltSolubility.Clear();
        }

        public virtual void ClearSaltMapInputs()
        {
            saltMap.ClearInputs();
        }

        public virtual void ClearSaltMapResults()
        {
            saltMap.ClearResults();
        }

        public virtual void ClearSaltSolubilityInputs()
        {
            saltSolubility.ClearInputs();
        }

        public virtual void ClearSaltSolubilityResults()
        {
            saltSolubility.ClearResults();
        }

        public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
        {
			// A salt object with no tests of either kind still passes validation; it only adds an
			// informational entry, because the method returns true in every case.
			if (saltMap.TestsCount == 0 && saltSolubility.TestsCount == 0)
			{
				errors.Add(new WrkResolveInterfaceValidationEntry(StringTable.GetString(24024), WrkInterfaceValidationSeverity.WIVS_INFO));
			}
			return true;
        }

        public override int Execute(ref string err)
        {
			// When SolveOnExecute is 0 the method returns 0 and leaves err as it was.
			if (SolveOnExecute != 0)
			{
				if (DoCalculate() != 0)
				{
					// Any nonzero result from DoCalculate is reported with one fixed localized
					// message, whatever the error was.
					err = StringTable.GetString(30429);
					return 1;
				}
			}
			return 0;
        }

		[PVTPDataType(PVTPDataType.PVTDT_COMP, false)]
		[TypeConverter(typeof(FlashCompositionConverter))]
        [Category("Input")]
		[Description("Input Composition")]
		public FlashComposition InputComposition
		{
			// The getter and setter pass straight through to the base class; this property is
			// redeclared here only to attach the grid attributes.
			get
			{
				return base.InputComposition;
			}
			set
			{
				base.InputComposition = value;
			}
		}

		[PVTPDataType(PVTPDataType.PVTDT_COMP, false)]
		[TypeConverter(typeof(FlashComponentPropertiesConverter))]
        [Category("Input")]
		[Description("Input Component Properties")]
		public FlashComponentProperties InputEOSProperties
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

		[PVTPDataType(PVTPDataType.PVTDT_TEST, true)]
		[TypeConverter(typeof(SaltMapConverter))]
        [Category("Salt map data")]
		[Description("Salt map tests data")]
		[Browsable(true)]
		public SaltMap SaltMapTests
		{
			// The setter replaces the test set without a null check. Clear, ValidateData and the
			// Solve methods read saltMap directly, so assigning null would make those calls throw.
			get
			{
				return saltMap;
			}
			set
			{
				saltMap = value;
			}
		}

		[PVTPDataType(PVTPDataType.PVTDT_TEST, true)]
		[Browsable(true)]
		[TypeConverter(typeof(SaltSolubilityConverter))]
        [Category("Salt solubility data")]
		[Description("Salt solubility tests data")]
		public SaltSolubility SaltSolubilityTests
		{
			get
			{
				return saltSolubility;
			}
			set
			{
				saltSolubility = value;
			}
		}

		[Category("Salt calculation settings")]
		[Description("Run calculations during RESOLVE timestep")]
		public int SolveOnExecute
		{
			get
			{
                int result;
                // Reports the stored bool as 1 or 0.
                if (!solveOnExecute)
				{
                    result = 0;
				}
                else 
				{
                    result = 1;
                }
                return result;
			}
			set
			{
				// Any positive value turns the option on, and zero or any negative value turns it
				// off. For example, setting 5 reads back as 1, and setting -3 reads back as 0.
				solveOnExecute = ((value > 0) ? 1 : 0) != 0;
			}
		}

		[Category("Salt data")]
		[Description("Maximum number of salt calculations")]
		public int MaxCalculations
		{
			// Read-only and fixed at 1000; there is no setter.
			get
			{
				return 1000;
			}
		}

		[Browsable(false)]
		[WrkBrowseable(false)]
		public PxFlashCom Comp
		{
			// Hidden from both the property grid and the workflow browser; it returns the stored
			// composition, not the one linked to the port.
			get
			{
				return composition;
			}
		}

		[WrkBrowseable(false)]
		[Browsable(false)]
		public WaterComposition WaterComp
		{
			get
			{
				return waterComposition;
			}
		}

		[WrkBrowseable(false)]
		[Browsable(false)]
		public bool HasComposition => hasComposition;

        [WrkBrowseable(false)]
        [Browsable(false)]
		public bool HasWaterComposition => hasWaterComposition;

        [WrkMethodDescriptor("Perform all salt calculations on the input EOS and water compositions", "ResolveMethod,IFMWFMethod", "Perform salt calculations on a given input composition and water composition. The input data and settings must be set\r\nwithin the salt object prior to this call. The results will be written back to the salt object.", "salt~The salt object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations.|waterComposition~The Water Composition object that contains the water composition data for calculations.|returns~0 if successful; 1 if an error occurs")]
        public static int Calculate(Salt salt, PxFlashCom composition, WaterComposition waterComposition)
        {
            // Uses the composition passed by the caller, not the port links, and runs both the
            // salt map and solubility stages.
            return salt.RunCalculations(composition, waterComposition, true, true);
        }

        [WrkMethodDescriptor("Perform all salt calculations on the input EOS composition", "ResolveMethod,IFMWFMethod", "Perform salt calculations on a given input composition. The input data and settings must be set\r\nwithin the salt object prior to this call. The results will be written back to the salt object.", "salt~The salt object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations.|returns~0 if successful; 1 if an error occurs")]
        public static int Calculate(Salt salt, PxFlashCom composition)
        {
            // Passes null as the water composition, so only the EOS composition reaches
            // RunCalculations.
            return salt.RunCalculations(composition, null, true, true);
        }

        public static int Calculate(Salt salt)
        {
            // Unlike the other overloads, this one reads its inputs from the ports through
            // DoCalculate.
            return salt.DoCalculate();
        }

        [WrkMethodDescriptor("Perform salt map calculations on the input EOS and water compositions", "ResolveMethod,IFMWFMethod", "Perform salt map calculations on a given input EOS composition and water composition. The input data and settings must be set\r\nwithin the salt object prior to this call. The results will be written back to the salt object.", "salt~The salt object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations.|waterComposition~The Water Composition object that contains the water composition data for calculations.|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateSaltMapOnly(Salt salt, PxFlashCom composition, WaterComposition waterComposition)
        {
            return salt.RunSaltMapCalculation(composition, waterComposition);
        }

        [WrkMethodDescriptor("Perform salt map calculations on the input EOS composition", "ResolveMethod,IFMWFMethod", "Perform salt map calculations on a given input composition. The input data and settings must be set\r\nwithin the salt object prior to this call. The results will be written back to the salt object.", "salt~The salt object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations.|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateSaltMapOnly(Salt salt, PxFlashCom composition)
        {
            return salt.RunSaltMapCalculation(composition, null);
        }

        [WrkMethodDescriptor("Perform salt solubility calculations on the input EOS and water compositions", "ResolveMethod,IFMWFMethod", "Perform salt solubility calculations for the specified tests on a given input EOS composition and water composition. The input data and settings must be set\r\nwithin the salt object prior to this call. The results will be written back to the salt object.", "salt~The salt object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations.|waterComposition~The Water Composition object that contains the water composition data for calculations.|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateSaltSolubilityOnly(Salt salt, PxFlashCom composition, WaterComposition waterComposition)
        {
            return salt.RunSaltSolubilityCalculation(composition, waterComposition);
        }

        [WrkMethodDescriptor("Perform salt solubility calculations on the input EOS composition", "ResolveMethod,IFMWFMethod", "Perform salt solubility calculations for the specified tests on a given input composition. The input data and settings must be set\r\nwithin the salt object prior to this call. The results will be written back to the salt object.", "salt~The salt object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations.|returns~0 if successful; 1 if an error occurs")]
        public static int CalculateSaltSolubilityOnly(Salt salt, PxFlashCom composition)
        {
            return salt.RunSaltSolubilityCalculation(composition, null);
        }

        [WrkMethodDescriptor("Clear all salt map test data", "ResolveMethod,IFMWFMethod", "Clears all salt formation test inputs and outputs from the specified salt object", "salt~The salt object that contains the data.")]
        public static int ClearSaltMapTests(Salt salt)
		{
			// Clears the inputs before the results. The method returns 0 in every case, since
			// neither clear call reports a status.
			salt.ClearSaltMapInputs();
			salt.ClearSaltMapResults();
			return 0;
		}

        [WrkMethodDescriptor("Clear all salt solubility test data", "ResolveMethod,IFMWFMethod", "Clears all salt solubility test inputs and outputs from the specified salt object", "salt~The salt object that contains the data.")]
        public static int ClearSaltSolubilityTests(Salt salt)
		{
			salt.ClearSaltSolubilityInputs();
			salt.ClearSaltSolubilityResults();
			return 0;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// With disposing set, DisposeManaged releases the native handles and the finally block
			// still runs base.Dispose(true), even if that release throws. The return then skips
			// the block below, so ReleaseNative runs only once.
			if (disposing)
			{
				try
				{
					DisposeManaged();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			try
			{
				// This branch runs when disposing is false, as it is when called from a finalizer.
				// Native handles are released here directly, and the finally block makes sure
				// base.Dispose(false) runs even if that release throws.
				ReleaseNative();
			}
			finally
			{
				base.Dispose(false);
			}
		}

        /// <summary>
        /// Static and not readonly, so one value is shared by all instances and can be reassigned.
        /// </summary>
        internal static int FormatVersion = 7;

        private unsafe LngPlantHandle* nativePlant;
        /// <summary>
        /// This is passed with m_pCalcFluid to the native salt map and solubility routines.
        /// </summary>
        private unsafe NativeFluidHandle* nativeFluid;
        private SaltMap saltMap;
        /// <summary>
        /// Exposed through SaltSolubilityTests, which can replace it; the Clear methods act on
        /// whichever instance is current.
        /// </summary>
        private SaltSolubility saltSolubility;
        private PxFlashCom composition;
        private bool hasComposition;
        private WaterComposition waterComposition;
        private bool hasWaterComposition;
        /// <summary>
        /// This is the backing store for SolveOnExecute, which converts it to and from 0 or 1.
        /// </summary>
        private bool solveOnExecute;
        private bool calculated;
    }
}
