/*
 * Exposes a block of native erosion input memory as managed properties, so the object browser, a
 * named data server and a plugin byte stream all read and write the same values. The constructor
 * stores the pointer, and every property access goes straight through it, so the block must stay
 * valid for as long as the object is used. DataServer exchanges the fifteen double inputs one at a
 * time with the server under the label Erosion.Input, and stops at the first nonzero status.
 * GetStream and SetStream write and read the stream version, TYPE, MAT, DEF and the same fifteen
 * doubles in one fixed order.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;


namespace Beldevel.BRIDEVIK.ResolveObj.ErosionCalculator
{
    /// <summary>
    /// This class contains the data input. Use this class in conjunction with the
    /// object browser to access the input data.
    /// </summary>
    unsafe public partial class ErosionInput : RslvOpenServerObj , IDisposable
    {
        /// <summary>
        /// Set once by the constructor; nothing in this class allocates or frees the block, so its
        /// owner must keep it alive while this object is in use.
        /// </summary>
        unsafe private NativeErosionDataBlock* nativeData;

        /// <summary>
        /// Stores the pointer as given and makes no copy of the block, so writes through the
        /// properties change the caller's memory directly.
        /// </summary>
        public unsafe ErosionInput(NativeErosionDataBlock * pEro)
        {
            nativeData = pEro;
        }

        /// <summary>
        /// Custom method used by disposer
        /// </summary>
        private void DisposeManaged()
        {
        }
        /// <summary>
        /// Custom method used by finalizer
        /// </summary>
        private void DisposeUnmanaged()
        {
        }
        /// <summary>
        /// Answers a data server request only when IsName matches the Erosion.Input label. Each
        /// input is copied into val, passed by reference to ds with its name and variable id, then
        /// stored back, so ds can both read the value and change it.
        /// </summary>
        public override int DataServer(RslvOpenServerData osData)
        {
            // A null result means the request names some other object, and that request is
            // answered with 0 below.
            RslvOpenServerData.subStringData subData = osData.IsName(GetDataServerLabel(), true);
            if (subData != null)
            {
                double val;
                int status;
                val = SDIA;
                // The value is written back after each ds call whatever the status, and each later
                // exchange runs only while status stays 0. For example, a failure at SDIA leaves
                // the fourteen later inputs untouched.
                status = osData.ds("SDIA", ref val, new RslvOpenServerVarID(base.ContextId, 15552));
                SDIA = val;
                {
                    if (status == 0)
                    {
                        val = RHOS;
                        status = osData.ds("RHOS", ref val, new RslvOpenServerVarID(base.ContextId, 15553));
                        RHOS = val;
                        if (status == 0)
                        {
                            val = SPRD;
                            status = osData.ds("SPRD", ref val, new RslvOpenServerVarID(base.ContextId, 15554));
                            SPRD = val;
                            if (status == 0)
                            {
                                val = DIA;
                                status = osData.ds("DIA", ref val, new RslvOpenServerVarID(base.ContextId, 15555));
                                DIA = val;
                                if (status == 0)
                                {
                                    val = LIFE;
                                    status = osData.ds("LIFE", ref val, new RslvOpenServerVarID(base.ContextId, 15569));
                                    LIFE = val;
                                    if (status == 0)
                                    {
                                        val = VSL;
                                        status = osData.ds("VSL", ref val, new RslvOpenServerVarID(base.ContextId, 15556));
                                        VSL = val;
                                        if (status == 0)
                                        {
                                            val = VSG;
                                            status = osData.ds("VSG", ref val, new RslvOpenServerVarID(base.ContextId, 15557));
                                            VSG = val;
                                            if (status == 0)
                                            {
                                                val = RHOL;
                                                status = osData.ds("RHOL", ref val, new RslvOpenServerVarID(base.ContextId, 15560));
                                                RHOL = val;
                                                if (status == 0)
                                                {
                                                    val = RHOG;
                                                    status = osData.ds("RHOG", ref val, new RslvOpenServerVarID(base.ContextId, 15561));
                                                    RHOG = val;
                                                    if (status == 0)
                                                    {
                                                        val = MUL;
                                                        status = osData.ds("MUL", ref val, new RslvOpenServerVarID(base.ContextId, 15558));
                                                        MUL = val;
                                                        if (status == 0)
                                                        {
                                                            val = MUG;
                                                            status = osData.ds("MUG", ref val, new RslvOpenServerVarID(base.ContextId, 15559));
                                                            MUG = val;
                                                            if (status == 0)
                                                            {
                                                                val = IMPANG;
                                                                status = osData.ds("IMPANG", ref val, new RslvOpenServerVarID(base.ContextId, 15562));
                                                                IMPANG = val;
                                                                if (status == 0)
                                                                {
                                                                    val = WLDH;
                                                                    status = osData.ds("WLDH", ref val, new RslvOpenServerVarID(base.ContextId, 15563));
                                                                    WLDH = val;
                                                                    if (status == 0)
                                                                    {
                                                                        val = RADCUR;
                                                                        status = osData.ds("RADCUR", ref val, new RslvOpenServerVarID(base.ContextId, 15564));
                                                                        RADCUR = val;
                                                                        if (status == 0)
                                                                        {
                                                                            // DIAMR is reached only when all fourteen earlier
                                                                            // exchanges returned 0.
                                                                            val = DIAMR;
                                                                            status = osData.ds("DIAMR", ref val, new RslvOpenServerVarID(base.ContextId, 15565));
                                                                            DIAMR = val;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                // A positive status appends the label when the request is a function call. A
                // negative status is returned without the label, and 0 means all fifteen exchanges
                // succeeded.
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
            // A request for another object gets the same 0 as a full success.
            return 0;
        }
        /// <summary>
        /// IsName matches requests against this text, and the same text is appended on failure, so
        /// changing it changes which requests reach this object.
        /// </summary>
        public override string GetDataServerLabel()
        {
            return "Erosion.Input";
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
            // Each value goes through its own Write call, and SetStream calls Read once per value
            // and converts from offset 0. The two methods must therefore keep the same order and
            // count: version, TYPE, MAT, DEF, then the fifteen doubles as listed.
            try
            {
                status = str.Write(BitConverter.GetBytes(streamVersion));
                status = str.Write(BitConverter.GetBytes(TYPE));
                status = str.Write(BitConverter.GetBytes(MAT));
                str.Write(BitConverter.GetBytes(DEF));
                str.Write(BitConverter.GetBytes(SDIA));
                str.Write(BitConverter.GetBytes(RHOS));
                str.Write(BitConverter.GetBytes(SPRD));
                str.Write(BitConverter.GetBytes(DIA));
                str.Write(BitConverter.GetBytes(LIFE));
                str.Write(BitConverter.GetBytes(VSL));
                str.Write(BitConverter.GetBytes(VSG));
                str.Write(BitConverter.GetBytes(RHOL));
                str.Write(BitConverter.GetBytes(RHOG));
                str.Write(BitConverter.GetBytes(MUL));
                str.Write(BitConverter.GetBytes(MUG));
                str.Write(BitConverter.GetBytes(IMPANG));
                str.Write(BitConverter.GetBytes(WLDH));
                str.Write(BitConverter.GetBytes(RADCUR));
                str.Write(BitConverter.GetBytes(DIAMR));
            }
            catch (Exception)
            {
                // Only a thrown exception gives 1; the values returned by Write do not affect the
                // result.
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// This method extracts serialized data from a plugin
        /// </summary>
        /// <param name="str">Object containing the serialized stream</param>
        /// <returns>Zero if data was extracted successfully</returns>
        public int SetStream(PxManagedUtils.WrkByteStreamer str)
        {
            int status;
            try
            {
                // The first record is the stream version. It is read into status so that the later
                // reads stay aligned, and its value does not change the result.
                status = BitConverter.ToInt32(str.Read(), 0);
                TYPE = BitConverter.ToInt32(str.Read(), 0);
                MAT = BitConverter.ToInt32(str.Read(), 0);
                DEF = BitConverter.ToInt32(str.Read(), 0);
                // Each assignment goes through a property setter, so the value lands in native
                // memory as soon as it is read. A failure partway through returns 1 and leaves the
                // earlier fields already updated.
                SDIA = BitConverter.ToDouble(str.Read(), 0);
                RHOS = BitConverter.ToDouble(str.Read(), 0);
                SPRD = BitConverter.ToDouble(str.Read(), 0);
                DIA = BitConverter.ToDouble(str.Read(), 0);
                LIFE = BitConverter.ToDouble(str.Read(), 0);
                VSL = BitConverter.ToDouble(str.Read(), 0);
                VSG = BitConverter.ToDouble(str.Read(), 0);
                RHOL = BitConverter.ToDouble(str.Read(), 0);
                RHOG = BitConverter.ToDouble(str.Read(), 0);
                MUL = BitConverter.ToDouble(str.Read(), 0);
                MUG = BitConverter.ToDouble(str.Read(), 0);
                IMPANG = BitConverter.ToDouble(str.Read(), 0);
                WLDH = BitConverter.ToDouble(str.Read(), 0);
                RADCUR = BitConverter.ToDouble(str.Read(), 0);
                DIAMR = BitConverter.ToDouble(str.Read(), 0);
            }
            catch (Exception)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// GetStream writes this as the first record of every stream; as an int it converts to 4
        /// bytes.
        /// </summary>
        static internal int streamVersion = 1;
        #endregion
        /// <summary>
        /// The type of Erosion Equation which is to be used to calculate the Erosion Rate and Erosion Profile.
        /// </summary>
        /// <value>The type of Erosion Equation which is to be used to calculate the Erosion Rate and Erosion Profile.</value>
        [PxManagedUtils.WrkUnitAttribute(15549)]
        [Description("Erosion Type")]
        [Category("Erosion input data")]
        public int TYPE
        {
            get
            {
                // TYPE occupies the first 4 bytes of the native block and is read and written in
                // place through an int cast of the pointer. No managed copy is kept, so native
                // code sees each write at once.
                return *((int*)(nativeData));
            }
            set
            {
                *((int*)(nativeData)) = value;
            }
        }
        #region IDisposable support
        /// <summary>
        /// Releases the managed resources when called from Dispose(), otherwise the unmanaged ones
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call methods with empty bodies, so disposal releases nothing and the
            // native block stays with its owner.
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
            // Takes the managed path, then calls GC.SuppressFinalize so the runtime skips
            // finalizing this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
