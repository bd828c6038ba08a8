using PxFlashMgd;
using PxManagedUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Beldevel.BRIDEVIK.ResolveObj
{
    [WrkType("Comp-Allocation", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
    public partial class CompositionAllocation : RslvDataObj, IDisposable
    {
        // Object variables
            protected static int GiVersion = 1;

            internal ResolveCB resolveCallback;

            internal IntPtr     resolveHandle;

            protected double[] moleResults;

            protected double[] massResults;

            protected double[] oilResults;

            protected double[] gasResults;

            protected int      basis;

            protected double   massRate;

            protected double   moleRate;

            protected double   oilRate;

            protected double   gasRate;

            protected PxMathLib.Vector   outObj;

            protected unsafe BgrPixel *m_hBitmap;


            [return: MarshalAs(UnmanagedType.U1)]
            internal bool VerifyCallerKey()
            {
                byte[] publicKey = base.GetType().Assembly.GetName().GetPublicKey();
                byte[] publicKey2 = Assembly.GetCallingAssembly().GetName().GetPublicKey();
                // An empty caller key is rejected even when this assembly's key is also empty, so
                // unsigned callers never pass.
                if (publicKey2.Length != publicKey.Length || publicKey2.Length == 0)
                {
                    return false;
                }
                // Keys are compared byte by byte after the length check, so a match requires
                // identical keys.
                for (int i = 0; i < publicKey2.Length; i++)
                {
                    if (publicKey2[i] != publicKey[i])
                    {
                        return false;
                    }
                }
                return true;
            }

        // PM_RO <-> PM_XRO methods
            /// <summary>
            /// Sets the object's Port configuration
            /// </summary>
            protected override void SetPorts()
            {
                // The first port takes exactly one total composition; the second takes 1 to 100
                // source compositions, which bounds the result array length.
                base.Ports.Add(new ResolveObjPort(ResourceStrings.vch(39509), typeof(PxFlashCom), 1, 1));
                base.Ports.Add(new ResolveObjPort(ResourceStrings.vch(39459), typeof(PxFlashCom), 2, 100));
            }

            /// <summary>
            /// Gets the user specified rate (which is the one everything should be allocated against).
            /// </summary>
            /// <returns>Returns the rate based on the user's preference.</returns>
            protected double GetRate()
            {
                int basis = this.Basis;
                // Basis 0 is mass, 1 mole, 2 oil and 3 gas, matching the AllocateFrom... methods;
                // any other value yields a rate of 0.
                if (basis == 0)
                {
                    return this.MassRate;
                }
                switch (basis)
                {
                    case 1:
                        return this.MoleRate;
                    case 2:
                        return this.OilRate;
                    default:
                        if (basis != 3)
                        {
                            return 0.0;
                        }
                        return this.GasRate;
                }
            }

            /// <summary>
            /// Deletes results from the master and individual results arrays.
            /// </summary>
            protected void DeleteResults()
            {
                if (this.moleResults != null)
                {
                    this.moleResults = null;
                }
                if (this.massResults != null)
                {
                    this.massResults = null;
                }
                if (this.oilResults != null)
                {
                    this.oilResults = null;
                }
                if (this.gasResults != null)
                {
                    this.gasResults = null;
                }
            }

            /// <summary>
            /// Populates individual results arrays (each phase and component masses) from the master mole array based on the corresponding compositions.
            /// </summary>
            /// <param name="moleResults">The master mole results array.</param>
            /// <param name="sourceComp">The corresponding composition array for result calculation.</param>
            /// <returns></returns>
            protected int PopulateResultsFromMoleResults(double[] moleResults, PxFlashCom[] sourceComp)
            {
                if (moleResults != null)
                {
                    // A length mismatch leaves all four result arrays untouched and returns 1
                    // without raising.
                    if (moleResults.Length != sourceComp.Length)
                    {
                        return 1;
                    }
                    // The caller's array is stored by reference, not copied, so later changes to
                    // it show through MoleResultArray.
                    this.moleResults = moleResults;
                    this.massResults = new double[moleResults.Length];
                    // The three derived arrays are always allocated together with the same length
                    // as moleResults, which GetResults relies on when it indexes all four by the
                    // same position.
                    this.oilResults = new double[moleResults.Length];
                    this.gasResults = new double[moleResults.Length];
                    double oil = 0.0;
                    double gas = 0.0;
                    for (int i = 0; i < moleResults.Length; i++)
                    {
                        double molecularWeight = PxFlashCom.EOSFlashCalcMoleWeight(sourceComp[i]);
                        double[] array = this.moleResults;
                        // Mass is mole rate times the source's molecular weight; for example 10
                        // mol/unit time at 16 g/mol gives 160.
                        this.massResults[i] = array[i] * molecularWeight;
                        // oil and gas are passed by ref and reused across iterations, so each
                        // source's volumes must be copied out before the next call overwrites
                        // them.
                        PxFlashCom.EOSFlashCalcVolumesFromMoles(sourceComp[i], (ResolveObjDouble)array[i], ref oil, ref gas);
                        this.oilResults[i] = oil;
                        this.gasResults[i] = gas;
                    }
                    return 0;
                }
                return 1;
            }

            /// <summary>
            /// Kernel for allocating. FCG only supports total composition versus array of solve composition and this fits nicely into that scheme.
            /// </summary>
            /// <param name="alloc">The allocation object with the mode specified.</param>
            /// <param name="TotalComposition">The total composition for which allocation is to take place.</param>
            /// <param name="SolveCompositions">Array of solve compositions that built up TotalComposition.</param>
            /// <returns></returns>
            protected static int DoAllocate(CompositionAllocation alloc, PxFlashCom TotalComposition, object[] SolveCompositions)
            {
                PxFlashCom[] solves = new PxFlashCom[SolveCompositions.Length];
                for (int i = 0; i < SolveCompositions.Length; i++)
                {
                    // Each element must be a PxFlashCom; any other object makes the cast throw
                    // before the calculation starts.
                    solves[i] = (PxFlashCom)SolveCompositions[i];
                }
                string err = string.Empty;
                // The basis is passed both as a selector and implicitly through GetRate, so Basis
                // must already match the rate set by the AllocateFrom... caller.
                double[] moleRates = CompositionAllocation.Calculate(alloc.Basis, alloc.GetRate(), TotalComposition, solves, ref err);
                // A result is accepted only when there is one rate per solve composition; anything
                // else falls through to an exception.
                if (moleRates != null && moleRates.Length == solves.Length)
                {
                    // The return code is ignored here because the length check above already
                    // guarantees it succeeds.
                    alloc.PopulateResultsFromMoleResults(moleRates, solves);
                    return 0;
                }
                // The error text from Calculate is preferred when present; otherwise a generic
                // message is raised.
                if (err.Length > 0)
                {
                    throw new Exception(string.Format(ResourceStrings.vch(40439), err));
                }
                throw new Exception(ResourceStrings.vch(40402));
            }
        
        // Methods and Properties
            /// <summary>
            /// Releases the output object, the results and the native bitmap.
            /// </summary>
            private void DisposeManagedResources()
            {
                PxMathLib.Vector vector = this.outObj;
                if (vector != null)
                {
                    vector.Dispose();
                }
                // Results are dropped along with the output vector so a disposed object reports no
                // results.
                this.DeleteResults();
                this.FreeNativeBitmap();
            }


            private unsafe void FreeNativeBitmap()
            {
                BgrPixel *ptr = this.m_hBitmap;
                // The pointer is cleared after freeing, so a second call finds nothing to free.
                if (ptr != null)
                {
                    Module1.ReleaseNativeBitmap((void *)ptr);
                    this.m_hBitmap = null;
                }
            }


            /// <summary>
            /// Gets or sets the basis of calculation. Use one of the IFM_ALLOCATION_BASIS_... identifiers.
            /// </summary>
            [Category("Calculation Inputs")]
            [Description("Calculation basis: rate to be used")]
            public int Basis
            {
                get
                {
                    return this.basis;
                }
                set
                {
                    this.basis = value;
                }
            }

            /// <summary>
            /// Gets or sets the total mass rate.
            /// </summary>
            [WrkUnit(12100)]
            [Category("Calculation Inputs")]
            [Description("Total hydrocarbon mass rate")]
            public double MassRate
            {
                get
                {
                    return this.massRate;
                }
                set
                {
                    this.massRate = value;
                }
            }

            /// <summary>
            /// Gets or sets the total mole rate.
            /// </summary>
            [Description("Total hydrocarbon mole rate")]
            [Category("Calculation Inputs")]
            [WrkUnit(12101)]
            public double MoleRate
            {
                get
                {
                    return this.moleRate;
                }
                set
                {
                    this.moleRate = value;
                }
            }

            /// <summary>
            /// Gets or sets the total oil rate.
            /// </summary>
            [Category("Calculation Inputs")]
            [Description("Total oil rate")]
            [WrkUnit(12102)]
            public double OilRate
            {
                get
                {
                    return this.oilRate;
                }
                set
                {
                    this.oilRate = value;
                }
            }

            /// <summary>
            /// Gets or sets the total gas rate.
            /// </summary>
            [WrkUnit(12103)]
            [Description("Total gas rate")]
            [Category("Calculation Inputs")]
            public double GasRate
            {
                get
                {
                    return this.gasRate;
                }
                set
                {
                    this.gasRate = value;
                }
            }

            /// <summary>
            /// Gets the calculation results (mole rates) array.
            /// </summary>
            [WrkUnit(12104)]
            [Description("Individual mole rates")]
            [Category("Calculation Results")]
            public double[] MoleResultArray
            {
                get
                {
                    return this.moleResults;
                }
            }

            /// <summary>
            /// Gets a specific mole rate.
            /// </summary>
            /// <param name="index">Index of variable.</param>
            /// <returns></returns>
            public double get_MoleResult(int index)
            {
                double[] results = this.moleResults;
                // A missing result reads as 0 rather than raising, so callers cannot tell "not
                // calculated" from a zero rate.
                if (results == null)
                {
                    return 0.0;
                }
                // Only the upper bound is checked here; a negative index still fails on the array
                // access itself.
                if (index >= results.Length)
                {
                    throw new IndexOutOfRangeException();
                }
                return results[index];
            }

            /// <summary>
            /// Gets the calculation results (mass rates) array.
            /// </summary>
            [WrkUnit(12105)]
            [Description("Individual mass rates")]
            [Category("Calculation Results")]
            public double[] MassResultsArray
            {
                get
                {
                    return this.massResults;
                }
            }

            /// <summary>
            /// Gets a specific mass rate.
            /// </summary>
            /// <param name="index">Index of variable.</param>
            /// <returns></returns>
            public double get_MassResult(int index)
            {
                double[] results = this.massResults;
                if (results == null)
                {
                    return 0.0;
                }
                if (index >= results.Length)
                {
                    throw new IndexOutOfRangeException();
                }
                return results[index];
            }

            /// <summary>
            /// Gets the calculation results (oil rates) array.
            /// </summary>
            [Description("Individual oil rates")]
            [WrkUnit(12106)]
            [Category("Calculation Results")]
            public double[] OilResultsArray
            {
                get
                {
                    return this.oilResults;
                }
            }

            /// <summary>
            /// Gets a specific oil rate.
            /// </summary>
            /// <param name="index">Index of variable.</param>
            /// <returns></returns>
            public double get_OilResult(int index)
            {
                double[] results = this.oilResults;
                if (results == null)
                {
                    return 0.0;
                }
                if (index >= results.Length)
                {
                    throw new IndexOutOfRangeException();
                }
                return results[index];
            }

            /// <summary>
            /// Gets the calculation results (gas rates) array.
            /// </summary>
            [WrkUnit(12107)]
            [Description("Individual gas rates")]
            [Category("Calculation Results")]
            public double[] GasResultsArray
            {
                get
                {
                    return this.gasResults;
                }
            }

            /// <summary>
            /// Gets a specific gas rate.
            /// </summary>
            [IndexerName("GasResult")]
            [WrkUnit(12107)]
            public double this[int index]
            {
                get
                {
                    double[] results = this.gasResults;
                    if (results == null)
                    {
                        return 0.0;
                    }
                    if (index >= results.Length)
                    {
                        throw new IndexOutOfRangeException();
                    }
                    return results[index];
                }
            }

            /// <summary>
            /// Creates global manager variables.
            /// </summary>
            /// <param name="units">The units manager.</param>
            /// <returns></returns>
            public override int CreateUnitControls(PxUnits units)
            {
                // Unit IDs 12100 to 12107 must match the WrkUnit attributes on the rate and result
                // properties and the unitIDs used in GetResults.
                units.CreateNewVar(12100u, 45, ResourceStrings.vch(40372), ResourceStrings.vch(40372), 102u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
                units.CreateNewVar(12101u, 258, ResourceStrings.vch(40321), ResourceStrings.vch(40321), 102u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
                string text = ResourceStrings.vch(40042);
                units.CreateNewVar(12102u, 10, text, text, 102u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
                string text2 = ResourceStrings.vch(40054);
                units.CreateNewVar(12103u, 25, text2, text2, 102u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
                string text3 = ResourceStrings.vch(40002);
                units.CreateNewVar(12104u, 258, text3, text3, 102u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
                string text4 = ResourceStrings.vch(39980);
                units.CreateNewVar(12105u, 45, text4, text4, 102u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
                string text5 = ResourceStrings.vch(39990);
                units.CreateNewVar(12106u, 10, text5, text5, 102u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
                string text6 = ResourceStrings.vch(39939);
                units.CreateNewVar(12107u, 25, text6, text6, 102u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
                return 0;
            }

            /// <summary>
            /// Attempts to edit this object.
            /// </summary>
            /// <param name="wnd">A window handle for the editor to be parented to.</param>
            /// <param name="bEditable">Can editing take place.</param>
            /// <returns></returns>
            public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
            {
                new AllocationForm(this).ShowDialog();
                return 0;
            }

            /// <summary>
            /// Used to retrieve variables either from this object, or all connected objects.
            /// </summary>
            /// <param name="dsObj">A data server object.</param>
            /// <returns></returns>
            public override int DataServer(RslvOpenServerData dsObj)
            {
                // Each variable is served in turn and the first nonzero status stops the sequence,
                // so later variables are skipped on error.
                int result = dsObj.ds(ResourceStrings.vch(40172), ref this.basis, new RslvOpenServerVarID(((RslvOpenServerObj)this).ContextId, 12110));
                if (result != 0)
                {
                    return result;
                }
                result = dsObj.ds(ResourceStrings.vch(40166), ref this.massRate, new RslvOpenServerVarID(((RslvOpenServerObj)this).ContextId, 12100));
                if (result != 0)
                {
                    return result;
                }
                result = dsObj.ds(ResourceStrings.vch(40191), ref this.moleRate, new RslvOpenServerVarID(((RslvOpenServerObj)this).ContextId, 12101));
                if (result != 0)
                {
                    return result;
                }
                result = dsObj.ds(ResourceStrings.vch(40180), ref this.oilRate, new RslvOpenServerVarID(((RslvOpenServerObj)this).ContextId, 12102));
                if (result != 0)
                {
                    return result;
                }
                result = dsObj.ds(ResourceStrings.vch(40140), ref this.gasRate, new RslvOpenServerVarID(((RslvOpenServerObj)this).ContextId, 12103));
                if (result != 0)
                {
                    return result;
                }
                result = dsObj.ds(ResourceStrings.vch(40132), ref this.moleResults, new RslvOpenServerVarID(((RslvOpenServerObj)this).ContextId, 12104));
                if (result != 0)
                {
                    return result;
                }
                result = dsObj.ds(ResourceStrings.vch(40152), ref this.massResults, new RslvOpenServerVarID(((RslvOpenServerObj)this).ContextId, 12105));
                if (result != 0)
                {
                    return result;
                }
                result = dsObj.ds(ResourceStrings.vch(40108), ref this.oilResults, new RslvOpenServerVarID(((RslvOpenServerObj)this).ContextId, 12106));
                if (result != 0)
                {
                    return result;
                }
                return dsObj.ds(ResourceStrings.vch(40099), ref this.gasResults, new RslvOpenServerVarID(((RslvOpenServerObj)this).ContextId, 12107));
            }

            /// <summary>
            /// Sets the object's data from a byte array and returns 0 for normal termination. An arbitrary version format is assumed.
            /// </summary>
            /// <param name="byteArray">Byte array of object's data.</param>
            /// <param name="err">Error string filled in an error occurred.</param>
            /// <returns></returns>
            public override int SetFileStream(byte[] byteArray, ref string err)
            {
                WrkByteStreamer wrkByteStreamer = new WrkByteStreamer(byteArray);
                int result;
                try
                {
                    // The leading version word is read and discarded, so every stored layout is
                    // parsed the same way; the field order below must match GetFileStream exactly.
                    _ = BitConverter.ToInt32(wrkByteStreamer.Read(), 0);
                    this.Basis = BitConverter.ToInt32(wrkByteStreamer.Read(), 0);
                    this.MassRate = BitConverter.ToDouble(wrkByteStreamer.Read(), 0);
                    this.MoleRate = BitConverter.ToDouble(wrkByteStreamer.Read(), 0);
                    this.OilRate = BitConverter.ToDouble(wrkByteStreamer.Read(), 0);
                    this.GasRate = BitConverter.ToDouble(wrkByteStreamer.Read(), 0);
                }
                catch (Exception ex)
                {
                    err = ResourceStrings.vch(40118) + ex.Message;
                    result = 1;
                    return result;
                }
                result = 0;
                return result;
            }

            /// <summary>
            /// Extracts the object's data into a byte array and returns 0 for normal termination. An arbitrary version format is assumed.
            /// </summary>
            /// <param name="byteArray">Byte array filled with the object's data.</param>
            /// <param name="err">Error string filled in an error occurred.</param>
            /// <returns></returns>
            public override int GetFileStream(ref byte[] byteArray, ref string err)
            {
                WrkByteStreamer wrkByteStreamer = new WrkByteStreamer();
                int result;
                try
                {
                    // Field order is the file format: version, basis, then mass, mole, oil and gas
                    // rates. Reordering or inserting a field breaks SetFileStream on existing
                    // streams.
                    wrkByteStreamer.Write(BitConverter.GetBytes(CompositionAllocation.GiVersion));
                    wrkByteStreamer.Write(BitConverter.GetBytes(this.Basis));
                    wrkByteStreamer.Write(BitConverter.GetBytes(this.MassRate));
                    wrkByteStreamer.Write(BitConverter.GetBytes(this.MoleRate));
                    wrkByteStreamer.Write(BitConverter.GetBytes(this.OilRate));
                    wrkByteStreamer.Write(BitConverter.GetBytes(this.GasRate));
                    wrkByteStreamer.ToByteArray(ref byteArray);
                }
                catch (Exception ex)
                {
                    err = ResourceStrings.vch(40800) + ex.Message;
                    result = 1;
                    return result;
                }
                // The streamer is disposed only on success; the catch path returns before reaching
                // this.
                IDisposable disposable2 = wrkByteStreamer as IDisposable;
                if (disposable2 != null)
                {
                    disposable2.Dispose();
                }
                result = 0;
                return result;
            }

            /// <summary>
            /// NA
            /// </summary>
            /// <param name="file">N/A</param>
            /// <returns></returns>
            public override int ReadXml(string file)
            {
                return 0;
            }

            /// <summary>
            /// Not applicable.
            /// </summary>
            /// <param name="file"></param>
            /// <returns></returns>
            public override int WriteXml(string file)
            {
                return 0;
            }

            /// <summary>
            /// Sets the object's resolve callback handle.
            /// </summary>
            /// <param name="cb">Callback object.</param>
            /// <param name="handle">Callback function pointer.</param>
            /// <returns></returns>
            public override int SetResolveCallback(ResolveCB cb, IntPtr handle)
            {
                this.resolveCallback = cb;
                this.resolveHandle = handle;
                return 0;
            }

            /// <summary>
            /// Executes the calculation. If an error occurs the error string is filled with the error message and the method returns 1, otherwise 0 for normal termination.
            /// </summary>
            /// <param name="err">Error message can be read from this string.</param>
            /// <returns></returns>
            public override int Execute(ref string err)
            {
                // Results are cleared first so a failed run never leaves stale results from an
                // earlier execution.
                this.DeleteResults();
                ResolveObjPort resolveObjPort = base.Ports[ResourceStrings.vch(39509)];
                if (resolveObjPort != null)
                {
                    if (resolveObjPort.incoming.Count == 0)
                    {
                        err = ResourceStrings.vch(40929);
                        return 1;
                    }
                    // Only the first connection on the single-link port is used as the total
                    // composition.
                    PxFlashCom pxFlashCom = (PxFlashCom)resolveObjPort.incoming[0].outObj;
                    ResolveObjPort resolveObjPort2 = base.Ports[ResourceStrings.vch(39459)];
                    if (resolveObjPort2 != null)
                    {
                        if (resolveObjPort2.incoming.Count == 0)
                        {
                            err = ResourceStrings.vch(40929);
                            return 1;
                        }
                        PxFlashCom[] solves = new PxFlashCom[resolveObjPort2.incoming.Count];
                        for (int i = 0; i < resolveObjPort2.incoming.Count; i++)
                        {
                            object outObj = resolveObjPort2.incoming[i].outObj;
                            solves[i] = (PxFlashCom)outObj;
                        }
                        int basis = this.Basis;
                        double rate = this.GetRate();
                        double[] moleRates = CompositionAllocation.Calculate(basis, rate, pxFlashCom, solves, ref err);
                        // moleResults is set before population so a null from Calculate leaves the
                        // object with no results and the method returns 1.
                        this.moleResults = moleRates;
                        if (moleRates != null)
                        {
                            this.PopulateResultsFromMoleResults(moleRates, solves);
                        }
                        // Success is judged only on moleResults being non-null; the return code of
                        // PopulateResultsFromMoleResults is not checked.
                        return (this.moleResults == null) ? 1 : 0;
                    }
                    else
                    {
                        err = ResourceStrings.vch(40747);
                    }
                }
                else
                {
                    err = ResourceStrings.vch(40747);
                }
                return 1;
            }

            /// <summary>
            /// Returns a list of results.
            /// </summary>
            /// <returns></returns>
            public override WrkTimestepData GetResults()
            {
                // Results are reported only after a successful calculation; otherwise null is
                // returned.
                if (moleResults != null)
                {
                    ResolveObjPort resolveObjPort = Ports[ResourceStrings.vch(39459)];
                    if (resolveObjPort != null)
                    {
                        WrkTimestepData wrkTimestepData = new WrkTimestepData();
                        wrkTimestepData.nodes = new List<WrkResolveInterfaceNodeVariables>();
                        int i = 0;
                        if (i < moleResults.Length)
                        {
                            do
                            {
                                WrkResolveInterfaceNodeVariables nodeVars = new WrkResolveInterfaceNodeVariables();
                                wrkTimestepData.nodes.Add(nodeVars);
                                // When there are more results than connections, a generated name
                                // with the index is used so every result still gets a node.
                                if (i < resolveObjPort.incoming.Count)
                                {
                                    nodeVars.node = resolveObjPort.incoming[i].name;
                                }
                                else
                                {
                                    nodeVars.node = ResourceStrings.vch(40891) + i;
                                }
                                nodeVars.vars = new List<WrkResolveInterfaceVariable>();
                                WrkResolveInterfaceVariable moleVar = new WrkResolveInterfaceVariable();
                                nodeVars.vars.Add(moleVar);
                                // Each node always carries four variables in the order mole, mass,
                                // oil, gas, each tagged with the unit ID registered in
                                // CreateUnitControls.
                                moleVar.rawValue = moleResults[i];
                                moleVar.unitID = 12104;
                                WrkResolveInterfaceVariable massVar = new WrkResolveInterfaceVariable();
                                nodeVars.vars.Add(massVar);
                                massVar.rawValue = massResults[i];
                                massVar.unitID = 12105;
                                WrkResolveInterfaceVariable oilVar = new WrkResolveInterfaceVariable();
                                nodeVars.vars.Add(oilVar);
                                oilVar.rawValue = oilResults[i];
                                oilVar.unitID = 12106;
                                WrkResolveInterfaceVariable gasVar = new WrkResolveInterfaceVariable();
                                nodeVars.vars.Add(gasVar);
                                gasVar.rawValue = gasResults[i];
                                gasVar.unitID = 12107;
                                i++;
                            } while (i < moleResults.Length);
                        }
                        return wrkTimestepData;
                    }
                }
                return null;
            }

            /// <summary>
            /// Not applicable.
            /// </summary>
            /// <returns></returns>
            public override object GetOutput()
            {
                return this.outObj;
            }

            /// <summary>
            /// Perform back allocation of compositions from total mole rate Given a total composition and a set of compositions that were blended to obtain this composition, this will back calculate the proportions of each individual composition to obtain the total,
            /// </summary>
            /// <param name="alloc">The input compositional allocation object which will contain the results of the calculation.</param>
            /// <param name="rate">The total molar flow rate of the blended composition.</param>
            /// <param name="TotalComposition">The blended composition against which the calculation will take place.</param>
            /// <param name="SolveCompositions[]">An array of individual compositions which, when blended, will form the total composition.</param>
            /// <returns></returns>
            [WrkMethodDescriptor("Perform back allocation of compositions from total mole rate", "ResolveMethod,IFMWFMethod", "Given a total composition and a set of compositions that were blended to obtain this composition, this will back calculate the proportions of each individual composition to obtain the total,", "alloc~The input compositional allocation object which will contain the results of the calculation.|rate~The total molar flow rate of the blended composition.|TotalComposition~The blended composition against which the calculation will take place.|SolveCompositions[]~An array of individual compositions which, when blended, will form the total composition.")]
            public static int AllocateFromMoles(CompositionAllocation alloc, [WrkUnit(12101)] double rate, PxFlashCom TotalComposition, object[] SolveCompositions)
            {
                // Each AllocateFrom... method sets both the basis and its matching rate before
                // allocating, so GetRate picks up the value just passed in.
                alloc.Basis = 1;
                alloc.MoleRate = rate;
                return CompositionAllocation.DoAllocate(alloc, TotalComposition, SolveCompositions);
            }

            /// <summary>
            /// Perform back allocation of compositions from total mass rate Given a total composition and a set of compositions that were blended to obtain this composition, this will back calculate the proportions of each individual composition to obtain the total,
            /// </summary>
            /// <param name="alloc">The input compositional allocation object which will contain the results of the calculation.</param>
            /// <param name="rate">The total mass flow rate of the blended composition.</param>
            /// <param name="TotalComposition">The blended composition against which the calculation will take place.</param>
            /// <param name="SolveCompositions[]">An array of individual compositions which, when blended, will form the total composition.</param>
            /// <returns></returns>
            [WrkMethodDescriptor("Perform back allocation of compositions from total mass rate", "ResolveMethod,IFMWFMethod", "Given a total composition and a set of compositions that were blended to obtain this composition, this will back calculate the proportions of each individual composition to obtain the total,", "alloc~The input compositional allocation object which will contain the results of the calculation.|rate~The total mass flow rate of the blended composition.|TotalComposition~The blended composition against which the calculation will take place.|SolveCompositions[]~An array of individual compositions which, when blended, will form the total composition.")]
            public static int AllocateFromMass(CompositionAllocation alloc, [WrkUnit(12100)] double rate, PxFlashCom TotalComposition, object[] SolveCompositions)
            {
                alloc.Basis = 0;
                alloc.MassRate = rate;
                return CompositionAllocation.DoAllocate(alloc, TotalComposition, SolveCompositions);
            }

            /// <summary>
            /// Perform back allocation of compositions from total gas rate Given a total composition and a set of compositions that were blended to obtain this composition, this will back calculate the proportions of each individual composition to obtain the total,
            /// </summary>
            /// <param name="alloc">The input compositional allocation object which will contain the results of the calculation.</param>
            /// <param name="rate">The total gas flow rate of the blended composition at surface.</param>
            /// <param name="TotalComposition">The blended composition against which the calculation will take place.</param>
            /// <param name="SolveCompositions[]">An array of individual compositions which, when blended, will form the total composition.</param>
            /// <returns></returns>
            [WrkMethodDescriptor("Perform back allocation of compositions from total gas rate", "ResolveMethod,IFMWFMethod", "Given a total composition and a set of compositions that were blended to obtain this composition, this will back calculate the proportions of each individual composition to obtain the total,", "alloc~The input compositional allocation object which will contain the results of the calculation.|rate~The total gas flow rate of the blended composition at surface.|TotalComposition~The blended composition against which the calculation will take place.|SolveCompositions[]~An array of individual compositions which, when blended, will form the total composition.")]
            public static int AllocateFromGasRate(CompositionAllocation alloc, [WrkUnit(12103)] double rate, PxFlashCom TotalComposition, object[] SolveCompositions)
            {
                alloc.Basis = 3;
                alloc.GasRate = rate;
                return CompositionAllocation.DoAllocate(alloc, TotalComposition, SolveCompositions);
            }

            /// <summary>
            /// Perform back allocation of compositions from total oil rate Given a total composition and a set of compositions that were blended to obtain this composition, this will back calculate the proportions of each individual composition to obtain the total,
            /// </summary>
            /// <param name="alloc">The input compositional allocation object which will contain the results of the calculation.</param>
            /// <param name="rate">The total oil flow rate of the blended composition at surface.</param>
            /// <param name="TotalComposition">The blended composition against which the calculation will take place.</param>
            /// <param name="SolveCompositions[]">An array of individual compositions which, when blended, will form the total composition.</param>
            /// <returns></returns>
            [WrkMethodDescriptor("Perform back allocation of compositions from total oil rate", "ResolveMethod,IFMWFMethod", "Given a total composition and a set of compositions that were blended to obtain this composition, this will back calculate the proportions of each individual composition to obtain the total,", "alloc~The input compositional allocation object which will contain the results of the calculation.|rate~The total oil flow rate of the blended composition at surface.|TotalComposition~The blended composition against which the calculation will take place.|SolveCompositions[]~An array of individual compositions which, when blended, will form the total composition.")]
            public static int AllocateFromOilRate(CompositionAllocation alloc, [WrkUnit(12102)] double rate, PxFlashCom TotalComposition, object[] SolveCompositions)
            {
                alloc.Basis = 2;
                alloc.OilRate = rate;
                return CompositionAllocation.DoAllocate(alloc, TotalComposition, SolveCompositions);
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                // On the finaliser path only the native bitmap is freed, since managed objects may
                // already be collected.
                if (disposing)
                {
                    this.DisposeManagedResources();
                }
                else
                {
                    this.FreeNativeBitmap();
                }
            }

            public sealed override void Dispose()
            {
                this.Dispose(true);
                // Finalisation is suppressed because Dispose(true) has already released the native
                // bitmap.
                GC.SuppressFinalize(this);
            }

        }}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeRecord8
{
    private long storage;

    [SpecialName]
    public static unsafe void CopyFrom(NativeRecord8* destination, NativeRecord8* source)
    {
        Module1.CopyRecord8(destination, source);
    }

    [SpecialName]
    public static unsafe void Release(NativeRecord8* record)
    {
        Module1.DestroyRecord8(record);
    }
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeRecord24
{
    private long storage;

    [SpecialName]
    public static unsafe void CopyFrom(NativeRecord24* destination, NativeRecord24* source)
    {
        Module1.CopyRecord24(destination, source);
    }

    [SpecialName]
    public static unsafe void Release(NativeRecord24* record)
    {
        Module1.DestroyRecord24(record);
    }
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeRecord16
{
    private long storage;

    [SpecialName]
    public static unsafe void CopyFrom(NativeRecord16* destination, NativeRecord16* source)
    {
        Module1.CopyRecord16(destination, source);
    }

    [SpecialName]
    public static unsafe void Release(NativeRecord16* record)
    {
        Module1.DestroyRecord16(record);
    }
}
