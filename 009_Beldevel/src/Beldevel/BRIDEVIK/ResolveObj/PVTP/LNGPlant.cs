/*
 * Connects one flash composition to an LNG plant calculation hosted by RESOLVE. The composition
 * arrives through the single incoming port, is loaded into the inputs object and is then pushed to
 * native data. Calculations run either from Execute on each step or from the static script
 * methods. The efficiency, inputs and results objects are all built in initObject around the same
 * calculator pointer, and property grids reach them through the browsable properties. _bCalculated
 * ties these paths together: a dialog OK sets it, a load that changes the component count clears
 * it, and InitialiseCalculation applies defaults only while it is false.
 */
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Beldevel.BRIDEVIK.ResolveObj;
    using PVTPPlantForms;
    using PVTPResolveObjects;
    using PxManagedUtils;
    using PxManagedUtils.WrkInterfaces;
    
    [PxManagedUtils.WrkTypeAttribute("LNGPlant", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
    public partial class LNGPlant : PVTPPlantForms.LNGPlantTemplate, PxManagedUtils.WrkInterfaces.IWrkAutoCopy, IDisposable
    {
        /// <summary>
        /// Shared calculator pointer; initObject hands this same value to the efficiency, inputs
        /// and results objects, so all three work against one calculator.
        /// </summary>
        unsafe Calculator* __pCalculator;
        
        /// <summary>
        /// Native plant handle, reset to null by initObject.
        /// </summary>
        unsafe LngPlantHandle* __resolveData;
        
        /// <summary>
        /// True once the user has accepted the edit dialog. LoadComposition clears it when a new
        /// composition has a different component count, and InitialiseCalculation resets to
        /// defaults while it is false.
        /// </summary>
        bool _bCalculated;
        
        /// <summary>
        /// Backs HasResults; initObject starts it false.
        /// </summary>
        bool _bHasResults;
        
        /// <summary>
        /// Backs SolveOnExecute; initObject starts it true, so Execute calculates by default.
        /// </summary>
        bool _bCalcOnExec;
        
        bool _nativeDataOutOfDate;
        
        /// <summary>
        /// The three sub-objects are created together in initObject and returned by both the hidden
        /// template properties and the browsable properties.
        /// </summary>
        protected LNGPlantEfficiencyObj efficiencyObject;
        
        protected LNGPlantInputs inputs;
        
        protected LNGPlantResults results;

        /// <summary>
        /// Builds the three sub-objects and sets the starting flags; of the three constructors, the
        /// inputs one is the one that allocates native memory.
        /// </summary>
        unsafe void initObject()
        {
            this.__resolveData = null;
            this.efficiencyObject = new LNGPlantEfficiencyObj(this.__pCalculator);
            this.inputs = new LNGPlantInputs(this.__pCalculator);
            this.results = new LNGPlantResults(this.__pCalculator);
            this._bCalculated = this._bHasResults = false;
            this._bCalcOnExec = true;
            this._nativeDataOutOfDate = false;
        }

        /// <summary>
        /// All WrkObject types must provide SetPorts containing a
        /// method to create all port objects by type and direction.
        /// </summary>
        protected override void SetPorts()
        {
            // getConnectedComposition reads Ports[0], so this required incoming PxFlashCom port
            // must stay the first one added.
            Ports.Add(new Beldevel.BRIDEVIK.ResolveObj.ResolveObjPort(global::StringTable.GetString(20335), typeof(PxFlashCom), global::PortDirection.PORT_INCOMING, global::PortType.PORT_REQUIRED));
        }

        /// <summary>
        /// Returns 1 only when a composition with at least one component fails to load; a null or
        /// empty composition skips loading and the method carries on. The load passes setDefaults
        /// false, so settings are reset only by the check below. Example: a null composition with
        /// _bCalculated false gives SetDefaults and then 0, while a good composition loaded after a
        /// dialog OK keeps the user's settings.
        /// </summary>
        protected int InitialiseCalculation(PxFlashCom composition)
        {
            if ((composition != null))
            {
                if ((composition.NumComponents > 0))
                {
                    if ((0 != this.LoadComposition(composition, false)))
                    {
                        return 1;
                    }
                }
            }
            if (!this._bCalculated)
            {
                // The status returned by SetDefaults is not checked; the method still returns 0.
                this.SetDefaults();
            }
            return 0;
        }

        protected int DoCalculate()
        {
            // Passes null when the port has no connection or its source is not a PxFlashCom.
            return DoCalculate(this.getConnectedComposition());
        }

        void onDestruction()
        {
            // Reached from Dispose(true); Dispose(false) calls destroyHandle directly, so both
            // paths free the same handle.
            this.destroyHandle();
        }
        
        public LNGPlant Clone()
        {
            // Builds a new plant and fills it through CopyDataTo, so Clone and CopyDataTo stay in
            // step.
            LNGPlant retVal = new LNGPlant();
            this.CopyDataTo(retVal);
            return retVal;
        }
        
        public override string GetDataServerLabel()
        {
            return global::StringTable.GetString(20368);
        }

        public void CopyDataTo(LNGPlant target)
        {
            // DeepCopy runs on the target with this as source. The unit system is replaced after
            // it, so the target ends up holding its own PxUnits built from this one, whatever
            // DeepCopy left there.
            target.DeepCopy(this);
            target.unitSystem = new PxUnits(unitSystem);
        }

        /// <summary>
        /// Returns the flash object connected to the LNGPlant.
        /// </summary>
        public override PxFlashCom getConnectedComposition()
        {
            // Only the first connection on port 0 is used; any further connections are ignored.
            List<ResolveObjConnection> incoming = Ports[0].incoming;
            int count = incoming.Count;
            if ((count == 0))
            {
                return null;
            }
            else
            {
                ResolveObjConnection connection = incoming[0];
                // The as-cast gives null when the connected object is not a PxFlashCom, so callers
                // see that the same as no connection.
                return connection.outObj as PxFlashCom;
            }
        }
        
        /// <summary>
        /// Load a composition from a flash object and reset to default stream settings.
        /// </summary>
        /// <param name="lngPlant">
        /// The LNG Plant object which defines the input data, and which receives the
        /// results.
        /// </param>
        /// <param name="composition">
        /// The EOS-PVT object which contains the composition data, against which the
        /// flash will be performed.
        /// </param>
        /// <returns>
        /// Zero (0) if successful.
        /// </returns>
        [PxManagedUtils.WrkMethodDescriptorAttribute("Load composition", "ResolveMethod,IFMWFMethod", "Load a composition from a PxFlashCom object.\r\nThis will cause the object" +
            " to reset to default stream settings.", "lngPlant~The LNG Plant object which defines the input data, and which receives th" +
            "e results.|composition~The EOS-PVT object which contains the composition data, ag" +
            "ainst which the flash will be performed.")]
        public static int LoadComposition(LNGPlant lngPlant, Beldevel.BRIDEVIK.ResolveObj.PxFlashCom composition)
        {
            // Script entry point that passes setDefaults true, so a successful load also resets
            // the stream settings.
            return lngPlant.LoadComposition(composition, true);
        }
        
        /// <summary>
        /// Change the feed flash object.
        /// </summary>
        /// <param name="composition">
        /// </param>
        /// <param name="setDefaults">
        /// </param>
        /// <returns>
        /// Zero (0) if successful.
        /// </returns>
        public override int LoadComposition(PxFlashCom composition, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool setDefaults)
        {
            // Defaults are applied only after a successful load; on failure 1 is returned and the
            // current settings are left as they were.
            if ((0 
                        == this.LoadComposition(composition)))
            {
                if (setDefaults)
                {
                    this.SetDefaults();
                }
                return 0;
            }
            else
            {
                return 1;
            }
        }

        public override int LoadComposition(PxFlashCom composition)
        {
            // Taken before loading so it can be compared with the new count. Example: 5 components
            // before and 7 in the new composition clears _bCalculated, so the next
            // InitialiseCalculation applies defaults; 5 and 5 keep the user's settings.
            int composNum = this.inputs.InputComposition.NumComponents;
            if ((0 == this.inputs.LoadComposition(composition)))
            {
                if ((composNum != composition.NumComponents))
                {
                    this._bCalculated = false;
                }
                // The managed load alone is not the whole step: the composition must also reach
                // native data, and that step's status becomes the result.
                return this.ManagedCompositionToNative(composition);
            }
            return 1;
        }

        public override int CreateUnitControls(PxUnits units)
        {
            // Registers four unit variables with ids 16042 to 16045, each using its string-table
            // label for both names; the second passes RslvConstants.LdNA where the others pass
            // 1e-10.
            string variableName = global::StringTable.GetString(20383);
            units.CreateNewVar(16042u, 45, 
                                variableName, variableName, 16001u, 0u, 
                                1e-10, RslvConstants.LdNA, -1);
            string pName = global::StringTable.GetString(20454);
            
            units.CreateNewVar(16043u, 208, 
                pName, pName, 16001u, 0u, 
                RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string vName = global::StringTable.GetString(20464);
            units.CreateNewVar(16044u, 25, 
                vName, vName, 16001u, 0u, 
                1e-10, RslvConstants.LdNA, -1);
            // variableName is reused here for the fourth label.
            variableName = global::StringTable.GetString(20472);
            units.CreateNewVar(16045u, 10, 
                variableName, variableName, 16001u, 0u, 
                1e-10, RslvConstants.LdNA, -1);
            return 0;
        }

        /// <summary>
        /// Returns 0 whenever the dialog closes without an exception; only an OK changes state.
        /// </summary>
        public override int Edit(IntPtr wnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bEditable)
        {
            try
            {
                // Editable only when both the _editable field and the bEditable argument allow it.
                using (LNGPlantForm form = new LNGPlantForm(this, _editable && bEditable))
                {
                    // ShowDialog blocks until the user closes the form, and the using block
                    // disposes the form afterwards.
                    global::System.Windows.Forms.DialogResult r = form.ShowDialog();
                    if ((((int)(r)) 
                                == ((int)(global::System.Windows.Forms.DialogResult.OK))))
                    {
                        // Marks the settings as user-accepted, so InitialiseCalculation stops
                        // applying defaults; Cancel leaves the flag as it was.
                        this._bCalculated = true;
                    }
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
            return default(int);
        }
        
        public override int ReadXml(string file)
        {
            return 0;
        }

        public override int WriteXml(string file)
        {
            return 0;
        }

        /// <summary>
        /// Called at each timestep by the RESOLVE application.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Int32"/>
        /// </returns>
        public override int Execute(ref string err)
        {
            // When SolveOnExecute is 0, the step returns 0 without calculating.
            if (0 != this.SolveOnExecute)
            {
                if ((0 
                            != this.DoCalculate()))
                {
                    // err is written only on failure and is left untouched when the calculation
                    // succeeds.
                    err = global::StringTable.GetString(19657);
                    return 1;
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Set to nonzero to force LNGPlant to resolve when the calculation is performed.
        /// </summary>
        [DescriptionAttribute("Run calculations during RESOLVE timestep")]
        [CategoryAttribute("LNG Plant calculation settings")]
        public int SolveOnExecute
        {
            get
            {
                return this._bCalcOnExec ? 1 : 0;
            }
            set
            {
                // Any value above zero turns it on, and 0 or a negative value turns it off.
                // Setting 5 reads back as 1, and setting -1 reads back as 0.
                this._bCalcOnExec = value > 0;
            }
        }
        
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [BrowsableAttribute(false)]
        public override bool HasResults
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this._bHasResults;
            }
        }

        /// <summary>
        /// Hidden from property grids so each sub-object is shown once, through Efficiency,
        /// Settings and Results, which return these same instances.
        /// </summary>
        [BrowsableAttribute(false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        public override LNGPlantEfficiencyTemplate TemplateEfficiency
        {
            get
            {
                return this.efficiencyObject;
            }
        }
        
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [BrowsableAttribute(false)]
        public override LNGPlantInputsTemplate TemplateInputs
        {
            get
            {
                return this.inputs;
            }
        }

        [BrowsableAttribute(false)]
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        public override LNGPlantResultsTemplate TemplateResults
        {
            get
            {
                return this.results;
            }
        }
        
        /// <summary>
        /// LNG plant efficiency input data.
        /// </summary>
        [CategoryAttribute("Efficiency")]
        [DescriptionAttribute("LNG Plant Efficiency Inputs")]
        [TypeConverter(typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantEfficiencyObjConverter))]
        [BrowsableAttribute(true)]
        public LNGPlantEfficiencyObj Efficiency
        {
            get
            {
                return this.efficiencyObject;
            }
        }
        
        /// <summary>
        /// LNG plant calculation input data.
        /// </summary>
        [TypeConverter(typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantInputsConverter))]
        [DescriptionAttribute("LNG Plant Calculation Inputs")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("Input")]
        public LNGPlantInputs Settings
        {
            get
            {
                return this.inputs;
            }
        }
        
        /// <summary>
        /// LNG plant calculation results.
        /// </summary>
        [BrowsableAttribute(true)]
        [CategoryAttribute("Output")]
        [TypeConverter(typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantResultsConverter))]
        [DescriptionAttribute("LNG Plant Calculation Results")]
        public LNGPlantResults Results
        {
            get
            {
                return this.results;
            }
        }
        
        /// <summary>
        /// Set default LNG Plant stream.
        /// </summary>
        /// <param name="lngPlant">
        /// The LNG Plant object.
        /// </param>
        /// <returns>
        /// Zero (0) if successful.
        /// </returns>
        [PxManagedUtils.WrkMethodDescriptorAttribute("Load default settings", "ResolveMethod,IFMWFMethod", "Load the default stream settings for the specified LNGPlant data object.", "lngPlant~The LNG Plant object.")]
        public static int LoadDefaults(LNGPlant lngPlant)
        {
            // Returns the status from SetDefaults unchanged.
            return lngPlant.SetDefaults();
        }
        
        /// <summary>
        /// Perform an LNG plant calculation on the currently connected flash object's composition.
        /// The Results will be tabulated in the LNG Plant calculation object.
        /// </summary>
        /// <param name="lngPlant">
        /// The LNG Plant object which defines the input data, and which receives the
        /// results.
        /// </param>
        [PxManagedUtils.WrkMethodDescriptorAttribute("Perform LNG plant calculation using the connected composition", "ResolveMethod,IFMWFMethod", "Perform a LNG plant calculation using the connected composition object, or a pre-loa" +
            "ded composition.\r\nThe results will be written to the results structures in the" +
            " LNG Plant object.", "lngPlant~The LNG Plant object which defines the input data, and which receives th" +
            "e results.")]
        public static int Calculate(LNGPlant lngPlant)
        {
            // Calculates on whatever getConnectedComposition returns, including null when nothing
            // is connected.
            return lngPlant.DoCalculate();
        }
        
        /// <summary>
        /// Perform an LNG plant calculation on the given EOS object's
        /// composition. The result will be tabulated in the LNG Plant
        /// calculation object.
        /// </summary>
        /// <param name="lngPlant">
        /// The LNG Plant object which defines the input data, and which receives the
        /// results.
        /// </param>
        /// <param name="composition">
        /// The EOS-PVT object which contains the composition data, against which the
        /// flash will be performed.
        /// </param>
        [PxManagedUtils.WrkMethodDescriptorAttribute("Perform LNG plant calculation using a specified input composition", "ResolveMethod,IFMWFMethod", "Perform a LNG Plant calculation on a given input composition.\r\nThe results will b" +
            "e written to the results structures in the LNG Plant object.", "lngPlant~The LNG Plant object which defines the input data, and which receives th" +
            "e results.|composition~The EOS-PVT object which contains the composition data, ag" +
            "ainst which the flash will be performed.")]
        public static int Calculate(LNGPlant lngPlant, Beldevel.BRIDEVIK.ResolveObj.PxFlashCom composition)
        {
            // Uses the given composition instead of the one on the port.
            return lngPlant.DoCalculate(composition);
        }
        
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in destroyHandle; the disposing path reaches it through
            // onDestruction.
            if (disposing)
            {
                this.onDestruction();
            }
            else
            {
                this.destroyHandle();
            }
        }
        
        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed because Dispose(true) has already released the handle.
            System.GC.SuppressFinalize(this);
        }

        internal static int ClassVersion = 3;
    }
}

/// <summary>
/// Lets a property grid expand an LNGPlant into its properties, while its collapsed row shows an
/// empty string for a non-null value.
/// </summary>
internal class LNGPlantConverter : System.ComponentModel.ExpandableObjectConverter
{
 public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
 {
  if((destinationType == typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlant))) return true;
  return base.CanConvertTo(context, destinationType);
 }
 public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
 {
  Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlant t = (Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlant)value;
  if(destinationType == typeof(string) && t != null) return "";
  return base.ConvertTo(context, culture, value, destinationType);
 }
}
