/*
 * Tracks models for managed callers: each model pairs an integer handle with a native CRVDocData
 * pointer and sits in the static dataModels list, which every RVInterface instance shares.
 * NewModel gets a pointer from Module1.bku and gives it the next free handle; SaveScript and
 * UnloadModel look the model up by handle and return false when it is unknown. Native
 * notifications arrive through callbackManaged, which finds the model by pointer, passes the
 * parameter and handle to RevealCallback, and on a negative parameter drops the FortranMap entries
 * recorded for that handle.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Beldevel.Reveal
{
    public class SteamProperties
    {
        public double dSatTemp;
        public double dHEATL;
        public double dCPL;
        public double dKL;
        public double dDENL;
        public double dVISCL;
        public double dHEATV;
        public double dCPV;
        public double dKV;
        public double dDENV;
        public double dVISCV;
    }

    /// <summary>
    /// Describes one named variable reached through a raw pointer, tagged with the handle of its
    /// model so that callbackManaged can find and remove it when that model ends.
    /// </summary>
    class FortranMap
    {
        public int iHandle;
        public String varName;
        public String varType;
        public unsafe void* pData;
        public readonly List<Int64> dimSize = new List<Int64>();
    }

    /// <summary>
    /// Links the handle that callers see to the native document pointer; getData matches on either
    /// one by linear search.
    /// </summary>
    class DataModel
    {
        public int iHandle;
        public unsafe CRVDocData* pDocData;
        public readonly List<FortranMap> fortranMaps = new List<FortranMap>();

        public unsafe DataModel(int _iHandle, CRVDocData* _pDocData)
        {
            iHandle = _iHandle;
            pDocData = _pDocData;
            fortranMaps.Clear();
        }
    }

    public partial class RVInterface : IDisposable
    {
        /// <summary>
        /// Static, so the native interface pointer and both lists are shared by all instances
        /// rather than owned by one.
        /// </summary>
        private static unsafe CRVInterface* pCRVInterface = null;

        private static readonly List<FortranMap> fortranMaps = new List<FortranMap>();
        private static List<DataModel> dataModels = null;

        /// <summary>
        /// Matches on pointer identity and returns null when no model holds the pointer, which
        /// callbackManaged treats as nothing to report.
        /// </summary>
        private static unsafe DataModel getData(CRVDocData* pDocData)
        {
            foreach(var model in dataModels) 
               if(model.pDocData == pDocData) return model;

            return null;
        }

        private static DataModel getData(int iHandle)
        {
            foreach (var model in dataModels)
                if (model.iHandle ==iHandle) return model;

            return null;
        }

        /// <summary>
        /// Returns one more than the largest handle in use, or 1 when there are none: for handles 1
        /// and 3 it gives 4, and after unloading 3 from 1, 2, 3 it gives 3 again, so a handle can
        /// be reused.
        /// </summary>
        private int getHandle()
        {
            // this routine returns the next available model handle
            int iHandle = 1; // start at one

            foreach (var model in dataModels)
            {
                int v = model.iHandle;
                if ( v >= iHandle) iHandle = v + 1;
            }

            return iHandle;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool CheckOK()
        {
            byte[] assemPK = GetType().Assembly.GetName().GetPublicKey();   // our assembly
            byte[] coolPK = Assembly.GetCallingAssembly().GetName().GetPublicKey();

            // Both keys must have the same nonzero length and match byte for byte; two empty keys
            // still fail.
            if (assemPK.Length != coolPK.Length || assemPK.Length == 0)
                return false;

            for (int i = 0; i < assemPK.Length; i++)
                if (assemPK[i] != coolPK[i])
                    return false;

            return true;
        }

        internal unsafe delegate void ManagedDelegate(int iParam, CRVDocData* pDocData);

        static internal unsafe void callbackManaged(int iParam, CRVDocData* pDocData)
        {
            var model = getData(pDocData);
            if (model != null && RevealCallback != null)
            {
                // The receiver reads these by position: the notification parameter first, then the
                // model handle.
                object[] args = {  iParam, model.iHandle };
                RevealCallback(args);

                if (iParam < 0)
                {
                    // model is no longer valid.
                    model.fortranMaps.Clear();
                    // Walks backwards so that removing an entry doesn't shift the entries still to
                    // be visited; the model itself stays in dataModels.
                    for(int i = fortranMaps.Count-1; i >= 0; i--)
                    {
                        FortranMap map = fortranMaps[i];
                        if (map.iHandle == model.iHandle)
                        {
                            fortranMaps.Remove(map);
                        }
                    }
                }

            }
        }

        // this is the delegate interface to the calling code
        public delegate void MessageDelegate(object[] obj);
        public static MessageDelegate RevealCallback = null;

        // this is the single callback for all models
        internal unsafe ManagedDelegate managedDelegate = null;

        public RVInterface()
        {
            // A failed key check throws here, so no instance is ever created.
            if (!CheckOK()) throw new NotImplementedException();
        }

        void constMethods() { }

#region Basic Additional Functions

        /// <summary>
        /// U1 marshals the result as a one-byte boolean for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsInitialised() {
            return Module1.InterfaceIsActive(pCRVInterface) ;
        }

        public unsafe int NewModel() {
            // create a new container to track the Reveal session
            var doc = Module1.bku(pCRVInterface);
            // The handle is chosen before the model is added, so the new model is not counted when
            // the next handle is worked out.
            var model = new DataModel(getHandle(), doc);
            dataModels.Add(model);

            return model.iHandle;
        }

        [return: MarshalAs(UnmanagedType.U1)] 
        public unsafe bool SaveScript(int iHandle)
        {
            var model = getData(iHandle);
            if (model == null) return false;

            // Returns true once the handle is found, whatever bwi does.
            Module1.bwi(model.pDocData);

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)] 
        public unsafe bool UnloadModel(int iHandle)
        {
            var model = getData(iHandle);
            if (model == null) return false;

            var ptr = model.pDocData;

            // The native data is deleted first; after the removal, getData returns null for this
            // handle.
            Module1.InterfaceDeleteDocData(pCRVInterface, ptr);

            dataModels.Remove(model);

            return true;
        }
#endregion
        public void PauseAll()
        {
             // Calls Pause once for each handle, in list order.
             foreach(var model in dataModels)
                 Pause(model.iHandle);
        }

        protected virtual void  Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Apart from this early return there is no cleanup.
            if (!disposing) return;
        }

        public void Dispose()
        {
            // true means the call did not arrive from the destructor
            Dispose(true);

            // Stops the finalizer from running later, because Dispose(true) has already run.
            GC.SuppressFinalize(this);
        }
    }
}
