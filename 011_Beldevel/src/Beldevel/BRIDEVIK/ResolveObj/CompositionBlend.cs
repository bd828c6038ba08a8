/*
 * Holds a list of blend entries, one per connected upstream object, and exposes them for display,
 * editing, persistence and result reporting. Each entry stores a connection name, mole, mass, oil
 * and gas rates, and a rate type. HandleConnect and HandleDisconnect keep the list in step with
 * the connections. The array properties and the get_/set_ accessors read and write those entries
 * for the property grid and the editing form. SetFileStream and GetFileStream move the list
 * through a versioned byte stream, DataServer exchanges the two totals, and GetResults reports the
 * outObj composition alongside each entry's rate. Dispose(true) frees blendData, outObj and then
 * the native bitmap, while Dispose(false) frees only the bitmap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj
{
    [WrkType("Comp-Blend", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
    public partial class CompositionBlend : RslvDataObj, IDisposable
    {
        #region Internal Variables
        /// <summary>
        /// Native buffer owned by this object and freed only through ReleaseNative, which resets it
        /// to null so the buffer is never released twice.
        /// </summary>
        protected unsafe BgrPixel* m_hBitmap;
        /// <summary>
        /// Exchanged with the data server in DataServer under variable ID 12126.
        /// </summary>
        protected double m_dTotalMoleRate;    // the resultant total mole rate of the blend
        /// <summary>
        /// Exchanged with the data server in DataServer under variable ID 12125.
        /// </summary>
        protected double m_dTotalMassRate;    // the resultant total mass rate of the blend
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Set together with CallbackHandle by SetResolveCallback, which overwrites both on each
        /// call.
        /// </summary>
        internal ResolveCB ResolveCallback;
        internal IntPtr CallbackHandle;
        /// <summary>
        /// Both paths free the native bitmap, because ReleaseManaged ends by calling ReleaseNative;
        /// the return keeps the disposing path from reaching ReleaseNative a second time.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
                return;
            }
            ReleaseNative();
        }

        /// <summary>
        /// The finalizer is suppressed because Dispose(true) has already released the native
        /// bitmap, so there is nothing left for finalization to free.
        /// </summary>
        public override sealed void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Compares this assembly's public key with the calling assembly's key byte by byte; for
        /// example, two identical 160-byte keys let the loop reach 160 and return true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsSameKeyAsCaller()
        {
            byte[] ownKey = base.GetType().Assembly.GetName().GetPublicKey();
            byte[] callerKey = Assembly.GetCallingAssembly().GetName().GetPublicKey();
            // An empty own key (an assembly without a strong name) gives false even when the
            // caller's key is also empty, so two unsigned assemblies never count as matching.
            if (ownKey.Length != callerKey.Length || ownKey.Length == 0)
            {
                return false;
            }
            int num = 0;
            int num2 = ownKey.Length;
            // Stops at the first differing byte, so num equals num2 only when every byte matched.
            while (num < num2 && ownKey[num] == callerKey[num])
            {
                num++;
            }
            return num == num2;
        }
        protected override void SetPorts()
        {
            // Registers one input port that accepts PxFlashCom objects; the two numeric arguments
            // are passed to ResolveObjPort unchanged.
            Ports.Add(new ResolveObjPort(global::ResourceStrings.vch(40594), typeof(PxFlashCom), 1, 100));
        }

        /// <summary>
        /// Called in the dispose process if requested
        /// </summary>
        private void ReleaseManaged()
        {
            // The `is` test is false for null as well, so a missing or non-disposable list is
            // skipped without error.
            if (this.blendData is IDisposable)
            {
                ((IDisposable)this.blendData).Dispose();
            }
            // Reads the field into a local once, so the null check and the Dispose call act on the
            // same object.
            PxFlashCom outObj = this.outObj;
            if (outObj != null)
            {
                outObj.Dispose();
            }
            ReleaseNative();
        }

        /// <summary>
        /// Called in the finalize process if requested
        /// </summary>
        private unsafe void ReleaseNative()
        {
            // m_hBitmap is set to null after release, so a second call into ReleaseNative finds
            // nothing to free.
            BgrPixel* hBitmap = m_hBitmap;
            if (hBitmap != null)
            {
                Module1.ReleaseNativeBitmap((void*)hBitmap);
                m_hBitmap = null;
            }
        }
        
        #region Data Members

        [Description("Incoming compositions")]
        [Category("Calculation Inputs")]
        public string[] EOSList
        {
            // Returns null rather than an empty array when there are no entries, so callers must
            // check for null. Otherwise it returns a new array, and changing that array does not
            // change the entries.
            get
            {
                if (0 == blendData.Count)
                    return null;
                string[] names = new string[blendData.Count];
                for (int i = 0; i < blendData.Count; i++)
                    names[i] = blendData[i].conName;
                return names;
            }
        }

        /// <summary>
        /// Only the upper bound is checked here; an index at or past Count throws
        /// IndexOutOfRangeException before the list is touched.
        /// </summary>
        public string get_EOS(int index)
        {
            if (index >= blendData.Count)
                throw new IndexOutOfRangeException();

            return blendData[index].conName;
        }

        [Description("Incoming mole rate variables")]
        [Category("Calculation Inputs")]
        [WrkUnit(12121)]
        public double[] MoleRateList
        {
            get
            {
                if (0 == blendData.Count)
                    return null;
                // Builds a fresh array on every read in entry order, so position i matches
                // position i of EOSList.
                double[] rates = new double[blendData.Count];
                for (int i = 0; i < blendData.Count; i++)
                    rates[i] = blendData[i].moleRate;
                return rates;
            }
        }

        public double get_MoleRate(int index)
        {
            if (index >= blendData.Count)
                throw new IndexOutOfRangeException();

            return blendData[index].moleRate;
        }
        /// <summary>
        /// Writes straight into the shared entry object, so the new rate appears in MoleRateList
        /// and is saved by GetFileStream.
        /// </summary>
        public void set_MoleRate(int index, double d)
        {
            if (index >= blendData.Count)
                throw new IndexOutOfRangeException();

            blendData[index].moleRate = d;
        }

        [Description("Incoming mass rate variables")]
        [Category("Calculation Inputs")]
        [WrkUnit(12120)]
        public double[] MassRateList
        {
            get
            {
                if (0 == blendData.Count)
                    return null;
                double[] rates = new double[blendData.Count];
                for (int i = 0; i < blendData.Count; i++)
                    rates[i] = blendData[i].massRate;
                return rates;
            }
        }

        public double get_MassRate(int index)
        {
            if (index >= blendData.Count)
                throw new IndexOutOfRangeException();

            return blendData[index].massRate;
        }

        /// <summary>
        /// Changes only the mass rate; the other three rates of the same entry stay as they were.
        /// </summary>
        public void set_MassRate(int index, double d)
        {
            if (index >= blendData.Count)
                throw new IndexOutOfRangeException();

            blendData[index].massRate = d;
        }

        [Description("Incoming oil rate variables")]
        [Category("Calculation Inputs")]
        [WrkUnit(12122)]
        public double[] OilRateList
        {
            get
            {
                if (0 == blendData.Count)
                    return null;
                double[] rates = new double[blendData.Count];
                for (int i = 0; i < blendData.Count; i++)
                    rates[i] = blendData[i].oilRate;
                return rates;
            }
        }

        public double get_OilRate(int index)
        {
            if (index >= blendData.Count)
                throw new IndexOutOfRangeException();

            return blendData[index].oilRate;
        }

        public void set_OilRate(int index, double d)
        {
            if (index >= blendData.Count)
                throw new IndexOutOfRangeException();

            blendData[index].oilRate = d;
        }

        [Description("Incoming gas rate variables")]
        [Category("Calculation Inputs")]
        [WrkUnit(12123)]
        public double[] GasRateList
        {
            get
            {
                if (0 == blendData.Count)
                    return null;
                double[] rates = new double[blendData.Count];
                for (int i = 0; i < blendData.Count; i++)
                    rates[i] = blendData[i].gasRate;
                return rates;
            }
        }

        public double get_GasRate(int index)
        {
            if (index >= blendData.Count)
                throw new IndexOutOfRangeException();

            return blendData[index].gasRate;
        }

        public void set_GasRate(int index, double d)
        {
            if (index >= blendData.Count)
                throw new IndexOutOfRangeException();

            blendData[index].gasRate = d;
        }

        [Description("Incoming rate type to be used in the calculation")]
        [Category("Calculation Inputs")]
        public int[] RateTypeList
        {
            get
            {
                if (0 == blendData.Count)
                    return null;
                int[] rates = new int[blendData.Count];
                for (int i = 0; i < blendData.Count; i++)
                    rates[i] = blendData[i].rateType;
                return rates;
            }
        }

        /// <summary>
        /// Makes the indexer's compiled accessors get_RateType and set_RateType, which follows the
        /// naming of the get_/set_ accessor methods in this class.
        /// </summary>
        [IndexerName("RateType")]
        public int this[int index]
        {
            get
            {
                if (index >= blendData.Count)
                    throw new IndexOutOfRangeException();
                return blendData[index].rateType;
            }
            set
            {
                if (index >= blendData.Count)
                    throw new IndexOutOfRangeException();
                blendData[index].rateType = value;
            }
        }

        [Description("The composition resulting from the blend")]
        [Category("Calculation result")]
        [TypeConverter(typeof(PxFlashComConverter))]
        public PxFlashCom ResultComposition
        {
            get { return outObj; }
        }

        [Description("Total mole rate following blend")]
        [Category("Calculation result")]
        [WrkUnit(12121)]
        public double TotalMoleRate { get { return m_dTotalMoleRate; } }

        [Description("Total mass rate following blend")]
        [Category("Calculation result")]
        [WrkUnit(12120)]
        public double TotalMassRate { get { return m_dTotalMassRate; } }

        #endregion Data Members

        // Global variables
        protected PxFlashCom outObj;

        public BlendDataList blendData = null;
        public bool populateFromUpstream = false;

        /// <summary>
        /// Initialization of the PxUnits object used to unit convert the object's variables
        /// </summary>
        /// <param name="PxUnitsObj"> the PxUnits object being initialized</param>
        public override int CreateUnitControls(PxUnits PxUnitsObj)
        {
            // Registers the unit variables 12120–12126 that the WrkUnit attributes, DataServer and
            // GetResults refer to: 12120 mass rate, 12121 mole rate, 12122 oil rate, 12123 gas
            // rate, 12124 composition, and 12125 and 12126 for the totals.
            string massRateName = global::ResourceStrings.vch(40372);
            PxUnitsObj.CreateNewVar(12120u, 45, massRateName, massRateName, 103u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string moleRateName = global::ResourceStrings.vch(40321);
            PxUnitsObj.CreateNewVar(12121u, 258, moleRateName, moleRateName, 103u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string oilRateName = global::ResourceStrings.vch(40042);
            PxUnitsObj.CreateNewVar(12122u, 10, oilRateName, oilRateName, 103u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string gasRateName = global::ResourceStrings.vch(40054);
            PxUnitsObj.CreateNewVar(12123u, 25, gasRateName, gasRateName, 103u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string compositionName = global::ResourceStrings.vch(37325);
            PxUnitsObj.CreateNewVar(12124u, 222, compositionName, compositionName, 103u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            // 12125 uses the same second argument, 45, as the mass-rate variable 12120, and has
            // separate short and long names; DataServer stores the total mass rate under this ID.
            PxUnitsObj.CreateNewVar(12125u, 45, global::ResourceStrings.vch(37334), global::ResourceStrings.vch(37307), 103u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string totalMoleRateName = global::ResourceStrings.vch(37279);
            // 12126 uses the same second argument, 258, as the mole-rate variable 12121;
            // DataServer stores the total mole rate under this ID.
            PxUnitsObj.CreateNewVar(12126u, 258, totalMoleRateName, totalMoleRateName, 103u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            return 0;
        }

        /// <summary>
        /// Opens a dialog for editing the blending criteria.
        /// </summary>
        /// <param name="wnd">The HWND of the current instance.</param>
        /// <param name="bEditable">Whether this object can be edited. (Not used.)</param>
        public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
        {
            // The form receives this object and edits its entries directly. ShowDialog blocks
            // until the form closes, and the method returns 0 whatever the user did.
            PxFlashMgd.BlendingForm blendingForm = new PxFlashMgd.BlendingForm(this);
            blendingForm.ShowDialog();
            return 0;
        }

        public override int DataServer(RslvOpenServerData dsObj)
        {
            // Each exchange runs only if the previous one returned 0, so the first non-zero code
            // stops the chain and is returned. Passing by ref lets dsObj read or overwrite the
            // totals.
            int ret = blendData.DataServer(dsObj, global::ResourceStrings.vch(36963));
            if (ret == 0)
            {
                ret = dsObj.ds(global::ResourceStrings.vch(36985), ref m_dTotalMoleRate, new RslvOpenServerVarID(base.ContextId, 12126));
                if (ret == 0)
                {
                    ret = dsObj.ds(global::ResourceStrings.vch(36939), ref m_dTotalMassRate, new RslvOpenServerVarID(base.ContextId, 12125));
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the stored blending criteria using a serialized blob.
        /// </summary>
        /// <param name="byteArray">The serialized data.</param>
        /// <param name="err">[out] Any error that may have occurred.</param>
        public override int SetFileStream(byte[] byteArray, ref string err)
        {
            int result;
            PxManagedUtils.WrkByteStreamer wrkByteStreamer = new PxManagedUtils.WrkByteStreamer(byteArray);
            try
            {
                // Expected layout: an int version and an int count, then for each entry a name,
                // the rates and an int rate type. Version 3 or later also ends with a bool for
                // populateFromUpstream.
                int version = BitConverter.ToInt32(wrkByteStreamer.Read(), 0);
                int count = BitConverter.ToInt32(wrkByteStreamer.Read(), 0);
                for (int i = 0; i < count; i++)
                {
                    BlendData blendData = new BlendData();
                    wrkByteStreamer.Read(ref blendData.conName);
                    // Streams older than version 2 hold one rate per entry, which is copied to all
                    // four rates; for example, a stored 5.0 sets the mole, mass, oil and gas rates
                    // all to 5.0.
                    if (version < 2)
                    {
                        double rate = BitConverter.ToDouble(wrkByteStreamer.Read(), 0);
                        blendData.moleRate = rate;
                        blendData.massRate = rate;
                        blendData.oilRate = rate;
                        blendData.gasRate = rate;
                    }
                    else
                    {
                        blendData.moleRate = BitConverter.ToDouble(wrkByteStreamer.Read(), 0);
                        blendData.massRate = BitConverter.ToDouble(wrkByteStreamer.Read(), 0);
                        blendData.oilRate = BitConverter.ToDouble(wrkByteStreamer.Read(), 0);
                        blendData.gasRate = BitConverter.ToDouble(wrkByteStreamer.Read(), 0);
                    }
                    blendData.rateType = BitConverter.ToInt32(wrkByteStreamer.Read(), 0);
                    // Entries are appended to whatever blendData already holds; the list is not
                    // cleared first.
                    this.blendData.Add(blendData);
                }
                // Versions 1 and 2 carry no trailing flag, so populateFromUpstream keeps its
                // current value when loading them.
                if (version > 2)
                {
                    this.populateFromUpstream = BitConverter.ToBoolean(wrkByteStreamer.Read(), 0);
                }
                result = 0;
            }
            catch (Exception ex)
            {
                err = global::ResourceStrings.vch(36957) + ex.Message;
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Serializes the blending conditions.
        /// </summary>
        /// <param name="byteArray">[out] The serialized data.</param>
        /// <param name="err">[out] Any error that may have occurred.</param>
        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
            IDisposable disposable = null;
            Exception ex = null;
            PxManagedUtils.WrkByteStreamer wrkByteStreamer = new PxManagedUtils.WrkByteStreamer();
            try
            {
                // Always writes the GiVersion layout: four doubles per entry and the trailing
                // bool. This is the layout SetFileStream reads through its version-3 branches.
                wrkByteStreamer.Write(BitConverter.GetBytes(GiVersion));
                wrkByteStreamer.Write(BitConverter.GetBytes(this.blendData.Count));
                for (int i = 0; i < this.blendData.Count; i++)
                {
                    BlendData blendData = this.blendData[i];
                    wrkByteStreamer.Write(blendData.conName);
                    wrkByteStreamer.Write(BitConverter.GetBytes(blendData.moleRate));
                    wrkByteStreamer.Write(BitConverter.GetBytes(blendData.massRate));
                    wrkByteStreamer.Write(BitConverter.GetBytes(blendData.oilRate));
                    wrkByteStreamer.Write(BitConverter.GetBytes(blendData.gasRate));
                    wrkByteStreamer.Write(BitConverter.GetBytes(blendData.rateType));
                }
                // Written after every entry, which matches the position where SetFileStream
                // expects the flag when the version is above 2.
                wrkByteStreamer.Write(BitConverter.GetBytes(this.populateFromUpstream));
                wrkByteStreamer.ToByteArray(ref byteArray);
            }
            catch (Exception ex2)
            {
                ex = ex2;
                err = global::ResourceStrings.vch(36874) + ex.Message;
                return 1;
            }
            // The streamer is disposed here only after serialization succeeds.
            disposable = (wrkByteStreamer as IDisposable);
            if (disposable != null)
            {
                disposable.Dispose();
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
            this.ResolveCallback = cb;
            this.CallbackHandle = handle;
            return 0;
        }

        /// <summary>
        /// Builds two result nodes: the first holds one value per component of outObj, and the
        /// second holds one rate per blend entry. outObj must be set before this is called, because
        /// NumComponents is read from it.
        /// </summary>
        public override WrkTimestepData GetResults()
        {
            WrkTimestepData wrkTimestepData = new WrkTimestepData();
            wrkTimestepData.nodes = new List<WrkResolveInterfaceNodeVariables>();
            WrkResolveInterfaceNodeVariables item = new WrkResolveInterfaceNodeVariables();
            wrkTimestepData.nodes.Add(item);
            item.node = global::ResourceStrings.vch(37686);
            item.vars = new List<WrkResolveInterfaceVariable>();
            for (int i = 0; i < this.outObj.NumComponents; i++)
            {
                WrkResolveInterfaceVariable compVar = new WrkResolveInterfaceVariable();
                item.vars.Add(compVar);
                compVar.rawValue = this.outObj.get_Composition(i);
                compVar.varName = global::ResourceStrings.vch(37637) + this.outObj.get_CompName(i);
                // Every composition value is reported in unit variable 12124, the composition unit
                // registered in CreateUnitControls.
                compVar.unitID = 12124u;
            }
            WrkResolveInterfaceNodeVariables inputItem = new WrkResolveInterfaceNodeVariables();
            wrkTimestepData.nodes.Add(inputItem);
            inputItem.node = global::ResourceStrings.vch(37657);
            inputItem.vars = new List<WrkResolveInterfaceVariable>();
            int unit = 0;
            for (int j = 0; j < this.blendData.Count; j++)
            {
                WrkResolveInterfaceVariable rateVar = new WrkResolveInterfaceVariable();
                inputItem.vars.Add(rateVar);
                BlendData blendData = this.blendData[j];
                // GetRateAndUnit returns the entry's rate and writes its unit through the ref
                // argument. The unit variable is reused for every entry and is set by the call
                // before each use.
                double rate = blendData.GetRateAndUnit(ref unit);
                rateVar.rawValue = rate;
                rateVar.unitID = (uint)unit;
                // The variable name joins the connection name, a resource separator and the
                // entry's own variable name, so each entry's rate is labelled by its connection.
                rateVar.varName = blendData.conName + global::ResourceStrings.vch(37648) + blendData.GetVariableName();
            }
            return wrkTimestepData;
        }

        public override object GetOutput()
        {
            return this.outObj;
        }

        public override Type OutputType
        {
            get { return typeof(PxFlashCom); }
        }

        /// <summary>
        /// Reconnecting under an existing connection name only rebinds that entry's object and
        /// keeps its stored rates and rate type; an unknown name adds a new entry. The while loop
        /// runs at most once and acts as an if.
        /// </summary>
        public override void HandleConnect(RslvDataObj conObj, string name)
        {
            BlendData byConnectionName = blendData.GetByConnectionName(name);
            while (byConnectionName != null)
            {
                byConnectionName.obj = conObj;
                return;
            }
            blendData.Add(new BlendData(conObj, name));
        }
        /// <summary>
        /// Looks up the entry by connected object rather than by name and removes that one entry;
        /// when no entry matches, nothing changes.
        /// </summary>
        public override void HandleDisconnect(RslvDataObj conObj)
        {
            BlendData byConnectionObj = this.blendData.GetByConnectionObj(conObj);
            while (byConnectionObj != null)
            {
                this.blendData.Remove(byConnectionObj);
                return;
            }
        }

        /// <summary>
        /// Version number that GetFileStream writes at the start of every stream; SetFileStream
        /// branches on values below 2 and above 2.
        /// </summary>
        protected static int GiVersion = 3;
    }
}
