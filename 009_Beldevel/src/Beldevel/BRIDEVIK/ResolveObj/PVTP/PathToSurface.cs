/*
 * Wraps a surface process network so that fluid compositions can be flashed through it and the
 * results exposed to the host. Compositions arrive through the single composition port or through
 * LoadComposition, which stores a private copy per source index before passing it on.
 * ManagedToNative hands the process network and fresh quantity maps to the native calculation
 * block. DataServer routes open-server requests to the process network, the results wrapper, the
 * input composition or the text commands AddEquipment, Connect, RemoveEquipment and Disconnect.
 * The OpenServer parsers return 1 when handled, whereas AddItem, ConnectItems and RemoveItem use 0
 * for success, so the parsers invert those results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using PVTPPlantForms;
using PVTPResolveObjects;
using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    [WrkType("PathToSurface", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType,RdoGroupImage")]
    public partial class PathToSurface : PVTPDataObj, IWrkAutoCopy, IDisposable
    {
        private static int version = 8;
    
        /// <summary>
        /// Stored by SetCallingProgram, which also forwards it to the process network, and returned
        /// unchanged by GetCallingProgram.
        /// </summary>
        private Beldevel.Communications.PXCommsApplication calling_program = null;

        /// <summary>
        /// The equipment network, also exposed as ProcessData. SetCallingProgram, DataServer,
        /// SetResolveCallback, CopyContextID and ValidateData all dereference it without a null
        /// check, so it must exist before any of them run.
        /// </summary>
        internal Process processNetwork = null;
        /// <summary>
        /// Released in DestroyPointers, and only if its runtime type implements IDisposable.
        /// </summary>
        internal PathToSurfaceUnits m_PTSUnits = null;

        /// <summary>
        /// Backing flag for SolveOnExecute; Execute runs a calculation only while it is true.
        /// </summary>
        protected bool m_execute = false;
        protected bool m_silent=false;

        /// <summary>
        /// Native plant handle; whether this object owns it is recorded separately in onptr.
        /// </summary>
        private unsafe global::LngPlantHandle *m_pPTS;
        /// <summary>
        /// Ownership flag, written only by SetOwnsPtr and read only by OwnsPointer.
        /// </summary>
        private bool onptr;

        /// <summary>
        /// Native calculation block that TransferToNative fills and Copy_SurfaceResults writes
        /// into; GetPathToSurfaceCalcObj exposes it as a raw IntPtr.
        /// </summary>
        private unsafe global::PathToSurfaceCalcVars *m_pCalcObjVars;

        /// <summary>
        /// Private copies of the loaded compositions, indexed by source. LoadComposition owns each
        /// entry and disposes an entry before replacing it.
        /// </summary>
        private List<PxFlashCom> m_InputCompositions;

        private unsafe global::FluidHandle *fct;

        /// <summary>
        /// Used by DoFixedPointCalculation, which calls Calculate on it without a null check, and
        /// disposed in DestroyPointers.
        /// </summary>
        private PathToSurfaceFixedPointObj m_FixedPointData = null;

        private PathToSurfaceResultsWrapper m_OilGasResultsWrapper = null;
        /// <summary>
        /// Answers "Surface_Results" open-server requests and supplies the Results and
        /// SurfaceResults properties.
        /// </summary>
        private SurfaceResultsWrapper m_ResultsWrapper = null;

        /// <summary>
        /// The four quantity maps are created on first use and emptied on every later
        /// ManagedToNative call, so each transfer starts from empty maps.
        /// </summary>
        private Dictionary<string,int> m_OilQuantities = null;
        private Dictionary<string,int> m_GasQuantities = null;
        private Dictionary<string,int> m_LngQuantities = null;
        private Dictionary<string,int> m_CondQuantities = null;

        /// <summary>
        /// These delegates are bundled by CreateCtrlDelegates and are not invoked in this file.
        /// </summary>
        private ErrorStringDelegate m_ErrorStringDelegte = null;
        private LoadCompositionDelegate m_LoadCompositionFunc = null;
        private SolveDelegate m_SolveFunc = null;
        private SolveFixedPointDelegate m_SolveFixedPointFunc = null;

        /// <summary>
        /// Reuses the four maps when they already exist, clearing them instead of reallocating, and
        /// returns TransferToNative's status unchanged.
        /// </summary>
        public unsafe int ManagedToNative()
        {
            if (m_OilQuantities == null)
                m_OilQuantities = new Dictionary<string,int>();
            else
                m_OilQuantities.Clear();

            if (m_GasQuantities == null)
                m_GasQuantities = new Dictionary<string,int>();
            else
                m_GasQuantities.Clear();

            if (m_LngQuantities == null)
                m_LngQuantities = new Dictionary<string,int>();
            else
                m_LngQuantities.Clear();

            if (m_CondQuantities == null)
                m_CondQuantities = new Dictionary<string,int>();
            else
                m_CondQuantities.Clear();

            // The maps are passed in the order oil, gas, LNG, condensate, together with the
            // network and the native block.
            return TransferToNative(m_OilQuantities, m_GasQuantities, m_LngQuantities, m_CondQuantities, processNetwork, m_pCalcObjVars);
        }
        
        /// <summary>
        /// The constructor receives the solve delegate before the load-composition delegate, which
        /// differs from the field order, and null in its fourth slot.
        /// </summary>
        internal PathToSurfaceCtrlDelegates CreateCtrlDelegates()
        {
            PathToSurfaceCtrlDelegates delegates = new PathToSurfaceCtrlDelegates(m_ErrorStringDelegte,
                                                        m_SolveFunc,
                                                        m_LoadCompositionFunc,
                                                        null,
                                                        m_SolveFixedPointFunc);

            return delegates;
        }

        protected override void SetPorts()
        {
            // The composition port is added before base.SetPorts runs. If Ports is empty on entry
            // it therefore sits at index 0, which GetConnectedComposition and IsSmallSep's callers
            // rely on through Ports[0].
            Ports.Add(new ResolveObjPort("Fluid Composition", typeof(PxFlashCom), 0, 1));

            base.SetPorts();
        }

        /// <summary>
        /// Reduces any nonzero status from the fixed-point calculation to 1. For example, a
        /// Calculate result of 3 or of -1 both give 1, and 0 gives 0.
        /// </summary>
        protected int DoFixedPointCalculation()
        {
            if (m_FixedPointData.Calculate() != 0) return 1;

            return 0;
        }

        /// <summary>
        /// A null composition returns 0 and leaves the stored compositions untouched. Otherwise a
        /// converted copy is stored, so later changes to the caller's object do not reach the
        /// calculation.
        /// </summary>
        public virtual int LoadComposition(int sourceIndex, PxFlashCom composition)
        {
            if (composition == null) return 0;

            //Load from object to flash type composition
            PxFlashCom temp_composition = CreateComposition();

            // The copy is switched to the object's unit system before any data is copied into it.
            temp_composition.SetAsInteractive(unitSystem);
            CopyComposition(composition, temp_composition);
            // With two stored entries, sourceIndex 0 or 1 replaces that entry after disposing the
            // old one. Any sourceIndex of 2 or more appends the copy as the third entry.
            if (sourceIndex < m_InputCompositions.Count)
            {
                if (m_InputCompositions[sourceIndex] != null)
                {
                    m_InputCompositions[sourceIndex].Dispose();
                }
                m_InputCompositions[sourceIndex] = temp_composition;
            }
            else
            {
                m_InputCompositions.Add(temp_composition);
            }

            // A nonzero status from LoadInputComposition becomes 1. Otherwise the result comes
            // from CalculationError(true).
            if (LoadInputComposition(sourceIndex) != 0) return 1;
        
            return CalculationError(true);
        }
    
        /// <summary>
        /// The single-argument override always loads into source slot 0.
        /// </summary>
        public override int LoadComposition(PxFlashCom composition)
        {
            return LoadComposition(0, composition);
        }

        /// <summary>
        /// Same path as LoadComposition(0, composition); the composition is stored and loaded, and
        /// no calculation is started here.
        /// </summary>
        protected int InitialiseCalculation(PxFlashCom composition)
        {
            return LoadComposition(0, composition);
        }

        #region Visulisation Model API
        /// <summary>
        /// Releases the network, the unit set and the fixed-point data, then the gas/oil pointers.
        /// The 'as IDisposable' casts skip any object that is null or not disposable. The fields
        /// keep their references afterwards.
        /// </summary>
        void DestroyPointers()
        {
            IDisposable obj = processNetwork as IDisposable;
        
            if (obj != null)
            {
                obj.Dispose();
            }
        
            obj = m_PTSUnits as IDisposable;

            if (obj != null)
            {
                obj.Dispose();
            }
        
            if (m_FixedPointData != null)
            {
                m_FixedPointData.Dispose();
            }
        
            DestroyGasOilPointers();
        }

        public void SetCallingProgram(Beldevel.Communications.PXCommsApplication prog)
        {
            calling_program = prog;
            // Requires processNetwork to be non-null; the program is stored locally even if this
            // forward throws.
            processNetwork.SetCallingProgram(prog);
        }

        public Beldevel.Communications.PXCommsApplication GetCallingProgram()
        {
            return calling_program;
        }

        /// <summary>
        /// Registers unit definitions for each result and input type with the given unit cell, in a
        /// fixed order, and always returns 0.
        /// </summary>
        public override int CreateUnitControls(PxUnits rdoCell)
        {
            Process.CreateUnits(rdoCell);

            PathToSurfaceResults.CreateUnits(rdoCell);

            FlashComposition.CreateUnits(rdoCell);
            FlashComponentProperties.CreateUnits(rdoCell);

            FlashCalcResults.CreateUnits(rdoCell);

            PathToSurfaceFixedPoint.CreateUnits(rdoCell);

            return 0;
        }


        /// <summary>
        /// Opens the editor with results shown and inputs enabled.
        /// </summary>
        public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
        {
            return EditAndMask(wnd, bEditable, false, false);
        }

        /// <summary>
        /// Builds a modal editor for this object and sets its result and input visibility before
        /// showing it.
        /// </summary>
        public int EditAndMask(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable, [MarshalAs(UnmanagedType.U1)] bool maskResults, [MarshalAs(UnmanagedType.U1)] bool disableInputs)
        {
            // The form is editable only when both _editable and the bEditable argument allow it.
            PathToSurfaceForm ptsForm = new PathToSurfaceForm(this, _editable && bEditable);
        
            // maskResults chooses between hiding and showing the results; exactly one of the two
            // calls runs.
            if (maskResults)
            {
                ptsForm.MaskResults();
            }
            else
            {
                ptsForm.ShowResults();
            }

            if (disableInputs)
            {
                ptsForm.DisableInputs();
            }
            else
            {
                ptsForm.EnableInputs();
            }
            // Blocks until the user closes the form.
            ptsForm.ShowDialog();

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed
            // explicitly here.
            if (ptsForm != null)
                ptsForm.Dispose();

            return 0;
        }

        /// <summary>
        /// Tries each handler in turn, and each later stage runs only while result is still 0, so
        /// the first handler to return nonzero wins. For example, an "AddEquipment" request skips
        /// the Process, Surface_Results and input stages, is handled by OpenServerAddEquipment, and
        /// on success returns 1 with the object label appended for code requests.
        /// </summary>
        public override int DataServer(RslvOpenServerData osData)
        {
            int result = 0;

            // The "Process" prefix is checked first, so network requests never reach the later
            // handlers.
            if (osData.IsName("Process", true) != null)
            {
                result = processNetwork.DataServer(osData);
            }

            if (result == 0)
                if (osData.IsName("Surface_Results", true) != null)
                {
                    result = m_ResultsWrapper.DataServer(osData);
                }
                        
            if (result == 0)
                if (osData.IsName("Input_Composition", true) != null)
                {
                    result = InputComposition.DataServer(osData);
                    // For a handled code-generation request, the sub-object's name is appended
                    // here. The object's own label follows at the end of DataServer.
                    if ((result == 1) && (osData.FunctionType == RslvFuncType.RFT_CNOS_CODE))
                    {
                        osData.AppendString("Input_Composition");
                    }
                }
                        
            if (result == 0)
            {
                if (osData.IsName("Input_EOS_Properties", true) != null)
                {
                    result = InputEOSProperties.DataServer(osData);
                    if ((result == 1) && (osData.FunctionType == RslvFuncType.RFT_CNOS_CODE))
                    {
                        osData.AppendString("Input_EOS_Properties");
                    }
                }
                // The equipment commands are tried only when no earlier stage claimed the request.
                // They are matched with IsName(..., false), whose returned substring carries the
                // parsed arguments.
                if (result == 0)
                {
                    RslvOpenServerData.subStringData subString = osData.IsName("AddEquipment", false);
                    if (subString != null)
                    {
                        result = OpenServerAddEquipment(subString);
                    }
                    if (result == 0)
                    {
                        subString = osData.IsName("Connect", false);
                        if (subString != null)
                        {
                            result = OpenServerAddConnection(subString);
                        }
                    }
                    if (result == 0)
                    {
                        subString = osData.IsName("RemoveEquipment", false);
                        if (subString != null)
                        {
                            result = OpenServerRemoveEquipment(subString);
                        }
                    }
                    if (result == 0)
                    {
                        subString = osData.IsName("Disconnect", false);
                        if (subString != null)
                        {
                            result = OpenServerRemoveConnection(subString);
                        }
                    }
                }
            }
                        
            // Only positive results receive the label; zero and negative results return without
            // appending.
            if (result > 0)
                if (osData.FunctionType == RslvFuncType.RFT_CNOS_CODE)
                {
                    osData.AppendString(GetDataServerLabel());
                }
                        
        
            return result;
        }

        /// <summary>
        /// Reads nothing; the file argument is ignored.
        /// </summary>
        public override int ReadXml(String file)
        {
            // if this isn't overriden by your class, it always returns 0
            // if this is overriden, return 0 if successful, nonzero otherwise

            return 0;
        }

        /// <summary>
        /// Writes nothing; the file argument is ignored.
        /// </summary>
        public override int WriteXml(String file)
        {
            // if this isn't overriden by your class, it always returns 0
            // if this is overriden, return 0 if successful, nonzero otherwise

            return 0;
        }

        /// <summary>
        /// Forwards the callback to the process network only when it is non-null. Returns 0
        /// whatever the base call returned.
        /// </summary>
        public override int SetResolveCallback(ResolveCB cb, IntPtr handle)
        { 
            int result = base.SetResolveCallback(cb, handle);

            if (cb != null)
            {
                processNetwork.SetResolveCallback(cb, handle);
            }

            return 0;
        }

        #endregion
        
        /// <summary>
        /// Does nothing unless rhs is a PathToSurface. Otherwise it copies this object's context
        /// ID, then the results wrapper's and the process network's.
        /// </summary>
        public override void CopyContextID(PVTPDataObj rhs)
        {
            PathToSurface pts = rhs as PathToSurface;
            if (pts != null)
            {
                this.ContextId = pts.ContextId;

                m_ResultsWrapper.CopyContextID(pts.m_ResultsWrapper);
                processNetwork.CopyContextID(pts.processNetwork);
            }
        }

        #region Public Methods 

        [	WrkMethodDescriptor("Add an equipment item to the process",
            "ResolveMethod,IFMWFMethod",
            "Add an equipment item of the specified type to the process.",
            "pts~The PathToSurface object to be added to." +
            "|EquipmentType~The type of equipment to add." +
            "|xPosition~The relative x position (between 0 and 1)." +
            "|yPosition~The relative y position (between 0 and 1)." +
            "|returns~0 if successful; 1 if an error occurs")
            ]
        public static int AddItem(PathToSurface pts, EquipmentType item, double xPosition, double yPosition)
        {
            // Returns TryAdd's status directly; the item gets no explicit label.
            return pts.ProcessData.TryAdd(item, xPosition, yPosition);
        }

        /// <summary>
        /// Acts on the pts argument, not on this, even though it is an instance method.
        /// OpenServerAddEquipment passes this.
        /// </summary>
        public int AddItem(PathToSurface pts, EquipmentType item, string name, double xPosition, double yPosition)
        {
            return pts.ProcessData.TryAdd(item, name, xPosition, yPosition);
        }

        /// <summary>
        /// Expects exactly four arguments: a quoted type, a quoted label, and x and y as numbers.
        /// For example, ["\"pump\"", "\"P1\"", "0.5", "0.25"] adds a Pump labelled P1 at 0.5, 0.25.
        /// Any other shape, an unknown type, or a failed add returns 0.
        /// </summary>
        public int OpenServerAddEquipment(RslvOpenServerData.subStringData subString)
        {
            const int count = 4;
            int subStringCount = subString.indices.Count;
            EquipmentType equipmentType;
            double x, y;
            if (subStringCount == count)
            {
                if (OpenServerIsValidStringArgument(subString.indices[0]))
                {
                    // Strips the quotes that OpenServerIsValidStringArgument confirmed. ToUpper
                    // makes the type name case-insensitive, so "Pump" and "PUMP" both match.
                    string sType = subString.indices[0].Substring(1,subString.indices[0].Length-2).ToUpper();
                    switch (sType)
                    {
                        // "SEPARATOR" maps to Separator while "SEP" maps to SmallSep. SOURCE and
                        // SINK are not accepted by this command.
                        case "SEPARATOR":
                            equipmentType = EquipmentType.Separator;
                            break;
                        case "SEP":
                            equipmentType = EquipmentType.SmallSep;
                            break;
                        case "PUMP":
                            equipmentType = EquipmentType.Pump;
                            break;
                        case "PIPELINE":
                            equipmentType = EquipmentType.Pipeline;
                            break;
                        case "END":
                            equipmentType = EquipmentType.End;
                            break;
                        default:
                            return 0;
                    }
                    if (OpenServerIsValidStringArgument(subString.indices[1]))
                    {
                        string sLabel = subString.indices[1].Substring(1,subString.indices[1].Length-2);
                        if (OpenServerIsValidDoubleArgument(subString.indices[2]))
                        {
                            x = Convert.ToDouble(subString.indices[2]);
                            if (OpenServerIsValidDoubleArgument(subString.indices[3]))
                            {
                                y = Convert.ToDouble(subString.indices[3]);
                                // Turns AddItem's 0-for-success into the 1-for-handled that
                                // DataServer expects.
                                return AddItem(this, equipmentType, sLabel, x, y) == 0 ? 1 : 0;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Expects six quoted arguments: source type, label and output port, then destination type,
        /// label and input port. It returns 1 only when both ports are found and ConnectItems
        /// returns 0.
        /// </summary>
        public int OpenServerAddConnection(RslvOpenServerData.subStringData subString)
        {
            const int count = 6;
            int subStringCount = subString.indices.Count;
            EquipmentType srcType, dstType;
            FlowPort src = null;
            InputFlowPort dst = null;

            #region Argument checking
            if (subStringCount != count)
                return 0;

            bool isValidArgs = true;
            // Stops at the first argument that is not fully quoted.
            for (int i = 0; isValidArgs && i < count; i++)
            {
                isValidArgs = OpenServerIsValidStringArgument(subString.indices[i]) ? true : false;
            }
            if (!isValidArgs)
                return 0;

            string sType = subString.indices[0].Substring(1,subString.indices[0].Length-2).ToUpper();
            switch (sType)
            {
                case "SEPARATOR":
                    srcType = EquipmentType.Separator;
                    break;
                case "SEP":
                    srcType = EquipmentType.SmallSep;
                    break;
                case "PUMP":
                    srcType = EquipmentType.Pump;
                    break;
                case "PIPELINE":
                    srcType = EquipmentType.Pipeline;
                    break;
                case "END":
                    srcType = EquipmentType.End;
                    break;
                // Unlike AddEquipment and RemoveEquipment, connections also accept SOURCE and SINK
                // items.
                case "SOURCE":
                    srcType = EquipmentType.Source;
                    break;
                case "SINK":
                    srcType = EquipmentType.Sink;
                    break;
                default:
                    return 0;
            }
            string sSrcLabel = subString.indices[1].Substring(1,subString.indices[1].Length-2);
            string sSrcPort = subString.indices[2].Substring(1,subString.indices[2].Length-2);
            // Searches every item and port without breaking early. If several items share a type
            // and label, the last matching port found is used.
            foreach (Equipment e in ProcessData.Equipment)
            {
                if (e.Type() == srcType)
                {
                    if (e.Label == sSrcLabel)
                    {
                        foreach (FlowPort p in e.OutputPorts)
                        {
                            if (p.Name == sSrcPort)
                                src = p;
                        }
                    }
                }
            }

            sType = subString.indices[3].Substring(1,subString.indices[3].Length-2).ToUpper();
            switch (sType)
            {
                case "SEPARATOR":
                    dstType = EquipmentType.Separator;
                    break;
                case "SEP":
                    dstType = EquipmentType.SmallSep;
                    break;
                case "PUMP":
                    dstType = EquipmentType.Pump;
                    break;
                case "PIPELINE":
                    dstType = EquipmentType.Pipeline;
                    break;
                case "END":
                    dstType = EquipmentType.End;
                    break;
                case "SOURCE":
                    dstType = EquipmentType.Source;
                    break;
                case "SINK":
                    dstType = EquipmentType.Sink;
                    break;
                default:
                    return 0;
            }
            string sDstLabel = subString.indices[4].Substring(1,subString.indices[4].Length-2);
            string sDstPort = subString.indices[5].Substring(1,subString.indices[5].Length-2);
            // The destination must be found among input ports; an output port with the requested
            // name is never matched here.
            foreach (Equipment e in ProcessData.Equipment)
            {
                if (e.Type() == dstType)
                {
                    if (e.Label == sDstLabel)
                    {
                        foreach (InputFlowPort p in e.InputPorts)
                        {
                            if (p.Name == sDstPort)
                                dst = p;
                        }
                    }
                }
            }

            // An unknown source or destination item or port gives 0, so DataServer moves on to the
            // next command.
            if (src == null)
                return 0;

            if (dst == null)
                return 0;
            #endregion 

            // Inverts ConnectItems' status, so a 0 from TryConnect gives 1 to DataServer.
            return ConnectItems(this, src, dst) == 0 ? 1 : 0;
        }

        /// <summary>
        /// Expects a quoted type and a quoted label. Only the first item matching both is removed.
        /// Because RemoveItem always returns 0, any match yields 1, and no match yields 0.
        /// </summary>
        public int OpenServerRemoveEquipment(RslvOpenServerData.subStringData subString)
        {
            const int count = 2;
            int subStringCount = subString.indices.Count;
            EquipmentType itemType;
            if (subStringCount == count)
            {
                if (OpenServerIsValidStringArgument(subString.indices[0]))
                {
                    string sType = subString.indices[0].Substring(1,subString.indices[0].Length-2).ToUpper();
                    switch (sType)
                    {
                        case "SEPARATOR":
                            itemType = EquipmentType.Separator;
                            break;
                        case "SEP":
                            itemType = EquipmentType.SmallSep;
                            break;
                        case "PUMP":
                            itemType = EquipmentType.Pump;
                            break;
                        case "PIPELINE":
                            itemType = EquipmentType.Pipeline;
                            break;
                        case "END":
                            itemType = EquipmentType.End;
                            break;
                        default:
                            return 0;
                    }
                    if (OpenServerIsValidStringArgument(subString.indices[1]))
                    {
                        string sLabel = subString.indices[1].Substring(1,subString.indices[1].Length-2);
                        foreach (Equipment e in ProcessData.Equipment)
                        {
                            if (e.Type() == itemType)
                            {
                                if (e.Label == sLabel)
                                {
                                    return RemoveItem(this, e) == 0 ? 1 : 0;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Expects three quoted arguments: type, label and port name. All connections on the
        /// matched port are removed.
        /// </summary>
        public int OpenServerRemoveConnection(RslvOpenServerData.subStringData subString)
        {
            const int count = 3;
            int subStringCount = subString.indices.Count;
            EquipmentType itemType;
            FlowPort port = null;

            #region argument checking
            if (subStringCount != count)
                return 0;

            bool isValidArgs = true;
            for (int i = 0; isValidArgs && i < count; i++)
            {
                isValidArgs = OpenServerIsValidStringArgument(subString.indices[i]) ? true : false;
            }
            if (!isValidArgs)
                return 0;

            string sType = subString.indices[0].Substring(1,subString.indices[0].Length-2).ToUpper();
            switch (sType)
            {
                case "SEPARATOR":
                    itemType = EquipmentType.Separator;
                    break;
                case "SEP":
                    itemType = EquipmentType.SmallSep;
                    break;
                case "PUMP":
                    itemType = EquipmentType.Pump;
                    break;
                case "PIPELINE":
                    itemType = EquipmentType.Pipeline;
                    break;
                case "END":
                    itemType = EquipmentType.End;
                    break;
                case "SOURCE":
                    itemType = EquipmentType.Source;
                    break;
                case "SINK":
                    itemType = EquipmentType.Sink;
                    break;
                default:
                    return 0;
            }
            string sLabel = subString.indices[1].Substring(1,subString.indices[1].Length-2);
            string sPort = subString.indices[2].Substring(1,subString.indices[2].Length-2);
            foreach (Equipment e in ProcessData.Equipment)
            {
                if (e.Type() == itemType)
                {
                    if (e.Label == sLabel)
                    {
                        // Input ports are scanned before output ports. If an input and an output
                        // port share a name, the output port overwrites the match and is the one
                        // disconnected.
                        foreach (InputFlowPort p in e.InputPorts)
                        {
                            if (p.Name == sPort)
                                port = p;
                        }
                        foreach (FlowPort p in e.OutputPorts)
                        {
                            if (p.Name == sPort)
                                port = p;
                        }
                    }
                }
            }
            #endregion 
            if (port == null)
            {
                return 0;
            }
            // An InputFlowPort can be held in the FlowPort variable and passed here, so the same
            // call clears connections on either kind of port.
            return RemoveConnections(this, port) == 0 ? 1 : 0;
        }

        /// <summary>
        /// Accepts text whose first quote is at index 0 and whose last quote is the final
        /// character. For example, "\"P1\"" passes, while P1 (no quotes, so IndexOf gives -1) and
        /// "\"P1" fail. Quotes inside are allowed.
        /// </summary>
        public bool OpenServerIsValidStringArgument(string arg)
        {
            int start, end;

            start = arg.IndexOf('\"');
            end = arg.LastIndexOf('\"');
            if ((start == 0) && (end == arg.Length - 1))
            {
                return true;
            }
            return false;
        }

        public bool OpenServerIsValidDoubleArgument(string arg)
        {
            try
            {
                Convert.ToDouble(arg);
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 1 for a null results object. Otherwise it views the object's native memory as a
        /// SurfaceResultsBlock and copies it into the calculation block.
        /// </summary>
        public unsafe int CopyResultsFromResultsObject(PathToSurfaceCalcResults results)
        {
            if (results == null) return 1;

            IntPtr surfPtr =  results.getNativePtr();
            global::SurfaceResultsBlock *surfResuts = (global::SurfaceResultsBlock *)surfPtr.ToPointer();
            // Copy_SurfaceResults signals failure with 0, the opposite of this method's
            // convention, so 0 maps to 1 here.
            if (global::Module1.Copy_SurfaceResults(m_pCalcObjVars, surfResuts) == 0)
                return 1;
            // After a successful copy, the status comes from CalculationError(false).
            return (CalculationError(false));
        }

        public unsafe IntPtr GetPathToSurfaceCalcObj()
        {
            // Gives out the raw native block pointer without transferring ownership; it stays
            // valid only while this object has not released it.
            return (IntPtr)m_pCalcObjVars;
        }
            
        /// <summary>
        /// Reads the incoming links of the composition port. It returns null for an index outside 0
        /// to Count-1, and also when the linked object is not a PxFlashCom.
        /// </summary>
        public PxFlashCom GetConnectedComposition(int index)
        {
            if ((index < 0) || (index >= Ports[0].incoming.Count))
                return null;

            return Ports[0].incoming[index].outObj as PxFlashCom;
        }

        public bool IsSmallSep(int index)
        {
            // An index outside the network's separator range gives false instead of throwing.
            if ((index < 0) || (index >= processNetwork.SeparatorCount))
                return false;

            return (processNetwork.Separators[index].Type() == EquipmentType.SmallSep) ? true : false;
        }


        public void SetOwnsPtr([MarshalAs(UnmanagedType.U1)] bool b) 
        { 
            // Only records the flag; nothing in this class acts on it.
            onptr = b;
        }

        public bool OwnsPointer() { return onptr; }

        //Check if the path to surface pointer is valid or not
        public bool IsValidPathToSurface()
        {
            // The object counts as valid only when Validate adds no messages; Validate's return
            // value is not used here.
            List<string> errors = new List<string>();
            ProcessData.Validate(errors);

            return (errors.Count == 0);
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Reports failure only when the network's severity is positive. The loop body runs at most
        /// once: with severity 2, i=0 passes the test, every message is added as fail-on-calculate,
        /// and false is returned. With severity 0, true is returned and any messages are dropped.
        /// </summary>
        public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
        {
            List<string> sErrors = new List<string>();
            int severity = processNetwork.Validate(sErrors);
            for (int i = 0; severity > i; i++)
            {
                foreach (string sErr in sErrors)
                {
                    errors.Add(new WrkResolveInterfaceValidationEntry(sErr, Beldevel.BRIDEVIK.ResolveObj.WrkInterfaceValidationSeverity.IVS_FailOnCalculate));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing unless SolveOnExecute is 1. Then it calculates from the first connected
        /// composition, which is null when nothing is connected.
        /// </summary>
        public override int Execute(ref string err)
        {
            if (SolveOnExecute == 1)
            {
                if (DoCalculate(GetConnectedComposition(0),false) != 0)
                {
                    // Any nonzero DoCalculate status is reported to the host as this fixed message
                    // with 1.
                    err = "Path to Surface calculation failed";
                    return 1;
                }
            }
            return 0;
        }
        #endregion 

        #region Properties

        [Category("Self"), Browsable(false)]
        [WrkBrowseable(false)]
        [PVTPDataType(PVTPDataType.PathToSurfaceData, false)]
        [Description("Path To Surface Data")]
        public PathToSurface This
        {
            // Returns this object itself, so the getter exposes the live instance.
            get { return this; }
            // Assigning does not replace the instance; it copies the supplied object's data into
            // this one.
            set { value.CopyDataTo(this); }
        }

        [TypeConverter(typeof(PxFlashComConverter))]
        [Category("Inputs"), Browsable(false)]
        [WrkBrowseable(false)]
        [Description("Path To Surface Input Compositions")]
        public List<PxFlashCom> InputCompositions
        {
            // Returns the live list, so callers see and can change the stored copies directly.
            get { return m_InputCompositions; }
        }

        [WrkObsolete("Use SurfaceResults.OilGasResults")]
        [Category("Output"), TypeConverter(typeof(PathToSurfaceResultsConverter)), Browsable(false)]
        [Description("Path To Surface Results")]
        public PathToSurfaceResults Results 
        { 
            // Returns the wrapper's OilGasResults, or null before a results wrapper exists.
            get 
            {   
                SurfaceResultsWrapper wrapper = m_ResultsWrapper;
                if (wrapper != null)
                    return wrapper.OilGasResults; 
                else
                    return null;
            }
        }

        #region experiment
        [System.ComponentModel.Category("Output")]
        [System.ComponentModel.TypeConverter(typeof(PVTPPlantForms.SurfaceResultsConverter))]
        [PVTPDataType(PVTPDataType.SurfaceResultsData, true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Surface Results")]
        public SurfaceResultsWrapper SurfaceResults
        {
            get { return m_ResultsWrapper; }
        }
        #endregion experiment



        [Category("Input"), TypeConverter(typeof(ProcessConverter)), Browsable(true)]
        [PVTPDataType(PVTPDataType.PathToSurfaceData, true)]
        [Description("Process Data")]
        public Process ProcessData 
        { 
            // The same object as processNetwork, so changes made through it act on the calculation
            // network directly.
            get { return processNetwork; } 
        }

        [Browsable(false)]
        [WrkBrowseable(false)]
        public PathToSurfaceFixedPoint FixedPointData 
        { 
            get { return m_FixedPointData; }
        }

        [Category("Settings")]
        [Description("Run calculations during RESOLVE timestep")]
        public int SolveOnExecute
        {
            // Exposes the flag as 1 or 0 for the host interface.
            get { return m_execute == true ? 1 : 0; }
            // Normalises any input: 5 gives a stored true and reads back as 1, while 0 or -3 give
            // false and read back as 0.
            set { int val = value > 0 ? 1 : 0; m_execute = val == 1 ? true : false; }
        }
        #endregion 

        #region Public (IFMWF) Methods
        [
        WrkMethodDescriptor(        "Connect process items",
                                    "ResolveMethod,IFMWFMethod",
                                    "Create a connection between the specified process flowports."
                                    , "pts~The PathToSurface object containing the items."
                                    + "|fromPort~The source connection port."
                                    + "|toPort~The destination port."
                                    + "|returns~0 if successful, "
                                    + "\r\n1 if a general error occurs, "
                                    + "\r\n2 if the selected path to surface does not contain the specified items.")
        ]
        public unsafe static int ConnectItems(PathToSurface pts, FlowPort fromPort, InputFlowPort toPort)
        {
            // Passes TryConnect's status through unchanged.
            return pts.ProcessData.TryConnect(fromPort,toPort);
        }

        [
        WrkMethodDescriptor(        "Remove connections from an equipment item",
                                    "ResolveMethod,IFMWFMethod",
                                    "Remove all connections from the specified process port."
                                    , "pts~The PathToSurface object containing the port."
                                    + "|port~The connection port."
                                    + "|returns~0 if successful, "
                                    + "\r\n1 if an error occurs.")
        ]
        public unsafe static int RemoveConnections(PathToSurface pts, FlowPort port)
        {
            // Passes TryDisconnectAll's status through unchanged.
            return pts.ProcessData.TryDisconnectAll(port);
        }

        [
        WrkMethodDescriptor(        "Remove an item from the process",
                                    "ResolveMethod,IFMWFMethod",
                                    "Remove the specified equipment item from the path to surface."
                                    , "pts~The PathToSurface object to removed from."
                                    + "|item~The item to remove."
                                    + "|returns~0 if successful; 1 if an error occurs")
        ]
        public unsafe static int RemoveItem(PathToSurface pts, Equipment item)
        {
            // Always returns 0, because Remove's outcome is not checked.
            pts.ProcessData.Remove(item);
            return 0;
        }

        [
        WrkMethodDescriptor(        "Import separator train definition",
                                    "ResolveMethod,IFMWFMethod",
                                    "Import the separator train definition from a composition object."
                                    , "pts~The PathToSurface object to be added to."
                                    + "|composition~The EOS-PVT object containing the separator train definition."
                                    + "|returns~0 if successful; 1 if an error occurs")
        ]
        public unsafe static int ImportSeparatorTrain(PathToSurface pts, PxFlashCom composition)
        {
            // Collects one pressure and one temperature per separator stage of the composition.
            // For example, with SepCount 3, three index-matched pairs are passed on to rebuild the
            // train. The composition must be non-null, and the method always returns 0.
            List<double> m_SepPres = new List<double>();
            List<double> m_SepTemp = new List<double>();
            for (int i = 0; i < composition.SepCount; i++)
            {
                m_SepPres.Add(composition.get_SepPres(i));
                m_SepTemp.Add(composition.get_SepTemp(i));
            }
            pts.ProcessData.MakeSeparatorTrain(m_SepPres, m_SepTemp);

            return 0;
        }

        [
        WrkMethodDescriptor(        "Perform path to surface calculation using the connected composition",
                                    "ResolveMethod,IFMWFMethod",
                                    "Perform a flash to surface using the connected composition object, using the supplied path to surface.\r\nThe results will be written to the results structures in the PathToSurface object."
                                    , "pts~The PathToSurface object which defines the path to surface for the flash, and which receives the results of the flash.")
        ]
        public static int Calculate(PathToSurface pts)
        {
            // Calculates from the first composition linked to the port. DoCalculate receives true
            // here and false from Execute.
            return pts.DoCalculate(pts.GetConnectedComposition(0),true);
        }

        [
         WrkMethodDescriptor(		"Perform path to surface calculation using a specified input composition",
                                    "ResolveMethod,IFMWFMethod",
                                    "Perform a flash to surface on a given input composition, using the supplied path to surface.\r\nThe results will be written to the results structures in the PathToSurface object."
                                    , "pts~The PathToSurface object which defines the path to surface for the flash, and which receives the results of the flash."
                                    + "|composition~The EOS-PVT object which contains the compositional data, against which the flash will be performed.")
        ]
        public static int Calculate(PathToSurface pts, PxFlashCom composition)
        {
            // Uses the supplied composition instead of a connected one, with the same flag as the
            // other Calculate.
            return pts.DoCalculate(composition,true);
        }

        [
        WrkMethodDescriptor(		"Export to LEDA format via separator train or direct to surface",
                                    "ResolveMethod,IFMWFMethod",
                                    "Export compositional data to LedaFlow tabular format by flashing through a separator train or straight to surface.\r\nTwo phase or three phase tables can be written."
                                    , "composition~The EOS-PVT object which contains the compositional data which is used to generate the tables."
                                    + "|mode~An enumeration which can be set to 2- or 3- phase."
                                    + "|PctWaterCut~The water cut for the table generation, as a percentage."
                                    + "|file~The LedaFlow format file to be written.")
        ]
        public static int ExportToLedaFlow( PxFlashCom composition
                                            , LEDAExportMode mode
                                            , double PctWaterCut
                                            , String file)
        {
            // Forwards to the overload that takes a leading PathToSurface, passing null for it.
            return ExportToLedaFlow(null, composition, mode, PctWaterCut, file);
        }

        [
        WrkMethodDescriptor(		"Duplicate path to surface object",
                                    "ResolveMethod,IFMWFMethod",
                                    "Write the path to surface object data to another path to surface object."
                                    , "sourcePathToSurface~The path to surface object being copied from."
                                    + "|targetPathToSurface~The path to surface object being copied to.")
        ]
        public static int CopyPathToSurface(PathToSurface sourcePathToSurface, PathToSurface targetPathToSurface)
        {
            // Always returns 0; the copy's own outcome is not checked.
            sourcePathToSurface.CopyDataTo(targetPathToSurface);
            return 0;
        }
        #endregion

        #region Public (Managed) Methods
        [
        WrkMethodDescriptor(        "Export outlet composition",
                                    "ResolveMethod,IFMWFMethod",
                                    "Write an outlet composition from the path to surface object to an EOS-PVT object. \r\nResults must be present within the path to surface object prior to this call.",
                                    "pathToSurface~The path to surface object being copied from."
                                    + "|composition~The EOS-PVT object being copied to."
                                    + "|exportStream~Enumerable for the export block to copy the outlet composition from."
                                    + "|returns~0 if successful, "
                                    + "\r\n1 if a general error occurs, "
                                    + "\r\n2 if the selected path to surface composition is invalid.")
        ]
        public static int ExportOutletComposition(PathToSurface pathToSurface, PxFlashCom composition, ExportStream exportStream)
        {
            // Reads the export block before any argument checks, so pathToSurface must be
            // non-null.
            Export exportBlock = pathToSurface.ProcessData.ExportBlock;
            FlashComposition fc = null;
            FlashComponentProperties fcp = null;
            switch (exportStream)
            {
                case ExportStream.GasExport:
                    fc = exportBlock.GasComposition;
                    fcp = exportBlock.GasEOSProperties;
                    break;
                case ExportStream.LngExport:
                    fc = exportBlock.LngComposition;
                    fcp = exportBlock.LngEOSProperties;
                    break;
                case ExportStream.LpgExport:
                    fc = exportBlock.LpgComposition;
                    fcp = exportBlock.LpgEOSProperties;
                    break;
                case ExportStream.CondensateExport:
                    fc = exportBlock.CondensateComposition;
                    fcp = exportBlock.CondensateEOSProperties;
                    break;
                case ExportStream.OilExport:
                    fc = exportBlock.OilComposition;
                    fcp = exportBlock.OilEOSProperties;
                    break;
                // An unrecognised stream leaves both fc and fcp null, which leads to the return of
                // 2 below.
                default:
                    break;
            }
            // A null target is reported as 1 only after the stream lookup, and 1 is also the
            // general-error code.
            if (composition == null)
                return 1;
            // A missing or empty composition or property set for the chosen stream returns 2,
            // before any conversion starts.
            if ((fc == null) || (fc.NumComponents <= 0) || (fcp == null) || (fcp.NumComponents <= 0))
                return 2;
            //Convert to PxFlashCom
            return CompositionConverter.FlashToPxFlashCom(fc, fcp, composition);
        }
        #endregion

        #region PatchDestructors
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On explicit disposal, DestroyPointers releases the managed wrappers and also calls
            // DestroyGasOilPointers. The early return keeps that call from running twice.
            if (disposing)
            {
                DestroyPointers();
                return;
            }
            // On the finalizer path, only the gas/oil pointers are released and the managed
            // wrappers are left alone.
            DestroyGasOilPointers();
        }

        public sealed override void Dispose()
        {
            // Runs the full release and then suppresses finalization, so the finalizer path does
            // not run a second cleanup.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
