using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;


namespace Beldevel.BRIDEVIK.ResolveObj.ErosionCalculator
{
    /// <summary>
    /// This class contains the data output. Use this class in conjunction with the
    /// object browser to access the output data.
    /// </summary>
    unsafe public partial class ErosionOutput : RslvOpenServerObj , IDisposable
    {
        /// <summary>
        /// Not owned by this object: the block is supplied by the caller and nothing here frees it,
        /// so it must outlive this wrapper.
        /// </summary>
        unsafe private NativeErosionDataBlock* nativeData;
        /// <summary>
        /// Written first by GetStream so a reader can tell the layout; raise it whenever the order
        /// or set of written values changes.
        /// </summary>
        static internal int streamVersion = 1;
        internal PxMathLib.DataSet dataSet;
        public unsafe ErosionOutput(NativeErosionDataBlock * pEro)
        {
            nativeData = pEro;
        }
        /// <summary>
        /// Custom method used by disposer
        /// </summary>
        private void DisposeManaged()
        {
            DisposeUnmanaged();
        }
        /// <summary>
        /// Custom method used by finalizer
        /// </summary>
        private void DisposeUnmanaged()
        {
        }
        /// <summary>
        /// Serves Erosion.Output names to the automation server; a request under another label
        /// returns 0 without touching the data.
        /// </summary>
        public override int DataServer(RslvOpenServerData osData)
        {
            RslvOpenServerData.subStringData subData = osData.IsName(GetDataServerLabel(), true);
            if (subData != null)
            {
                double val;
                int status;
                val = ERTE;
                // The name sent here is TRUN while the value is ERTE; server scripts address it by
                // the string, so changing it breaks them.
                status = osData.ds("TRUN", ref val, new RslvOpenServerVarID(base.ContextId, 15567));
                ERTE = val;
                {
                    // Each later value is served only while the previous call returned 0, so the
                    // first nonzero status stops the chain.
                    if (status == 0)
                    {
                        val = CLANG;
                        status = osData.ds("CLANG", ref val, new RslvOpenServerVarID(base.ContextId, 15566));
                        CLANG = val;
                        if (status == 0)
                        {
                            val = LOSS;
                            status = osData.ds("LOSS", ref val, new RslvOpenServerVarID(base.ContextId, 15568));
                            LOSS = val;
                        }
                    }
                    // A positive status means the request was not satisfied, and for a function
                    // call the label is appended to the server string.
                    if (status > 0)
                    {
                        if (osData.FunctionType == RslvFuncType.Function)
                        {
                            osData.AppendString(GetDataServerLabel());
                        }
                    }
                }
                return status;
            }
            return 0;
        }
        public override string GetDataServerLabel()
        {
            return "Erosion.Output";
        }
        #region Plugin Interface Methods

        /// <summary>
        /// This method packs the data for a plugin
        /// </summary>
        /// <param name="str">Stream for writing the data</param>
        /// <returns>Zero if okay, 1 if error</returns>
        public int GetStream(PxManagedUtils.WrkByteStreamer str)
        {
            int status;
            try
            {
                // Order is version, ERTE, CLANG, LOSS; a reader must consume them in exactly this
                // order and sizes.
                status = str.Write(BitConverter.GetBytes(streamVersion));
                str.Write(BitConverter.GetBytes(ERTE));
                str.Write(BitConverter.GetBytes(CLANG));
                str.Write(BitConverter.GetBytes(LOSS));
            }
            catch (Exception)
            {
                // Any exception from the stream turns into status 1, so a partly written stream
                // can be left behind.
                return 1;
            }
            return 0;
        }
        #endregion
        #region IDisposable support
        /// <summary>
        /// Releases the managed resources when called from Dispose(), otherwise the unmanaged ones
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in DisposeUnmanaged, so disposing and finalizing release the same
            // things.
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeUnmanaged();
            }
        }
        /// <summary>
        /// IDisposable support
        /// </summary>
        public override sealed void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because Dispose(true) already ran the unmanaged cleanup.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
