using System;
using System.Text;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>
    ///  This class inherits from PVTPPlantForms.PhaseEnvelopeInputsTemplate to contain additional phase Envelope Inputs
    ///  for the Hydrate and Phase Envelope Generating Tool.
    /// </summary>
    public partial class PhaseEnvelopeInputs : PVTPPlantForms.PhaseEnvelopeInputsTemplate, IDisposable
    {
        /// <summary>
        /// The on-disk format version. Version 2 added the serialized fluid object, and version 3
        /// added the six envelope doubles. Raising this means extending SetFileStream to match.
        /// </summary>
        internal static int SerializationVersion = 3;

        unsafe private doi* hPxObj;
        unsafe private FluidHandle* hPxCalcObj;

        unsafe private void setPxObject(doi* pxObj)
	    {
            hPxObj = pxObj;
	    }

        /// <summary>
        /// Releases the resources held by the object
        /// </summary>
        private void destroy()
        {
            freeCalcFluid();
        }

        /// <summary>
        /// Unsafe call to free allocated object when class destroyed
        /// </summary>
        unsafe private void freeCalcFluid()
        {
            // This guard makes freeing idempotent, so Dispose followed by the finalizer frees the
            // fluid handle only once.
            if (hPxCalcObj != null)
            {
                FluidHandle* calcFluid = hPxCalcObj;
                Module1.DestroyMixture(calcFluid);
                // The size given must match the size used when the handle was allocated.
                Module1.MemFree(calcFluid, 56);
                hPxCalcObj = null;
            }
        }

        /// <summary>
        /// Unsafe call to access PVT Props Model
        /// </summary>
        unsafe public FluidHandle* CalcFluid()
        {
            // Returns the raw handle without transferring ownership. It becomes invalid after
            // Dispose.
            return hPxCalcObj;
        }

        ~PhaseEnvelopeInputs()
        {
            Dispose(false);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                destroy();
            }
            else
            {
                // The finalizer frees only the unmanaged fluid handle and touches no other managed
                // objects.
                freeCalcFluid();   // Must free memory in C without destructors available
            }
        }
        public sealed override void Dispose()
        {
            Dispose(true);
            // The unmanaged handle is already freed here, so the finalizer would have nothing left
            // to do.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// resolve object server method substitutes pressure and temperature values for runs 
        /// and look at the current state of the resolve object and returns
        /// result by reference on dsObj.
        /// </summary>
        /// <param name="dsObj"> The reference to the resolve copy
        /// object server variable being set.</param>
        /// <returns> The data server result code.</returns>
        override public int DataServer(RslvOpenServerData dsObj)
        {
            RslvOpenServerData.subStringData substrData =
                dsObj.IsName(GetDataServerLabel(), true);
            // A return of 0 means the request was not addressed to this object, so it falls
            // through to other handlers.
            if (substrData == null)
            {
                return 0;
            }
            int ret;
                
            // Get the Data
            double ds_FirstTemp = ReservoirTemperature;
            double ds_MinimumTemp = MinimumTemperature;
            double ds_MaximumPressure = MaximumPressure;
            double ds_PressureStep = PressureStep;
            double ds_IntegrationStep = IntegrationStep;
            double ds_IntegrationStepMax = IntegrationStepMax;

            // First Temp
            ret = dsObj.ds(StringTable.aior(29284), ref ds_FirstTemp, 
                new RslvOpenServerVarID((this as RslvOpenServerObj).ContextId, 16052));

            //  End Pressure
            if (ret == 0)
            {
                ret = dsObj.ds(StringTable.aior(29311), ref ds_MaximumPressure, 
                    new RslvOpenServerVarID((this as RslvOpenServerObj).ContextId, 16053));

                // Pressure Step
                if (ret == 0)
                {
                    ret = dsObj.ds(StringTable.aior(29263), ref ds_PressureStep, 
                        new RslvOpenServerVarID((this as RslvOpenServerObj).ContextId, 16055));

                    // Integration Step
                    if (ret == 0)
                    {
                        ret = dsObj.ds(StringTable.aior(29274), ref ds_IntegrationStep, 
                            new RslvOpenServerVarID((this as RslvOpenServerObj).ContextId, 16056));

                        // Integration Step Maximum
                        if (ret == 0)
                        {
                            ret = dsObj.ds(StringTable.aior(29354), ref ds_IntegrationStepMax, 
                                new RslvOpenServerVarID((this as RslvOpenServerObj).ContextId, 16057));

                            // End Temperature
                            if (ret == 0)
                            {
                                ret = dsObj.ds(StringTable.aior(29375), ref ds_MinimumTemp, 
                                    new RslvOpenServerVarID((this as RslvOpenServerObj).ContextId, 16054));
                            }
                        }
                    }
                }
            }


            ReservoirTemperature = ds_FirstTemp;
            MinimumTemperature = ds_MinimumTemp;
            MaximumPressure = ds_MaximumPressure;
            PressureStep = ds_PressureStep;
            IntegrationStep = ds_IntegrationStep;
            IntegrationStepMax = ds_IntegrationStepMax;

            // Process result
            if (ret > 0 
                && dsObj.FunctionType == RslvFuncType.RV_FN_DataServer)
            {
                dsObj.AppendString(GetDataServerLabel());
            }

            return ret;
        }
        
        /// <summary>
        /// Returns the data server label for Phase Envelope Running 
        /// </summary>
        override public string GetDataServerLabel()
        {
            return StringTable.aior(17314);
        }

        /// <summary>
        /// Called when data is to be written to a file
        /// </summary>
        unsafe public int GetFileStream(WrkByteStreamer byteStr, ref string err)
        {
            int defVer = PhaseEnvelopeInputs.SerializationVersion;
		    // The version comes first, then the fluid object, then six doubles. SetFileStream
		    // reads them in this exact order.
		    byteStr.Write(BitConverter.GetBytes(defVer));

            int rc = PVTPCalcObj.SerializePVTObject((CalcFluidHandle*)hPxCalcObj, byteStr, ref err);
            // If serializing the fluid fails, the method returns before the doubles are written,
            // leaving a partial record in the stream.
            if (rc != 0)
                return 1;

            byteStr.Write(BitConverter.GetBytes(ReservoirTemperature));
            byteStr.Write(BitConverter.GetBytes(MinimumTemperature));
            byteStr.Write(BitConverter.GetBytes(MaximumPressure));
            byteStr.Write(BitConverter.GetBytes(PressureStep));
            byteStr.Write(BitConverter.GetBytes(IntegrationStep));
            byteStr.Write(BitConverter.GetBytes(IntegrationStepMax));
            return 0;
        }
        /// <summary>
        /// Called when data is to be read from a file
        /// </summary>
        unsafe public int SetFileStream(WrkByteStreamer byteStr, ref string err)
        {
            int ver = BitConverter.ToInt32(byteStr.Read(), 0);
		    // A file version newer than this code is rejected with an exception, while other read
		    // failures return 1.
		    if (ver > SerializationVersion)
            {
                throw new Exception("Your project file was created with an older version of Phase Envelopes,\r\nand cannot be loaded.");
            }
            else
            {
                // Version 0 or lower is treated as invalid.
                if (ver < 1)
                {
                    return 1;
                }

                // Version 1 files have no fluid block, so the fluid is not read and the current
                // inputs are kept.
                if( ver > 1 )
                {
                    if (PVTPCalcObj.DeSerializePVTObject((CalcFluidHandle*)hPxCalcObj, byteStr, ref err) != 0)
                    {
                        return 1;
                    }
                }

                // Before version 3 the six doubles were not saved, so the existing property values
                // remain.
                if( ver > 2 )
                {
                    ReservoirTemperature = BitConverter.ToDouble(byteStr.Read(), 0);
                    MinimumTemperature = BitConverter.ToDouble(byteStr.Read(), 0);
                    MaximumPressure = BitConverter.ToDouble(byteStr.Read(), 0);
                    PressureStep = BitConverter.ToDouble(byteStr.Read(), 0);
                    IntegrationStep = BitConverter.ToDouble(byteStr.Read(), 0);
                    IntegrationStepMax = BitConverter.ToDouble(byteStr.Read(), 0);
                }
            }
            return 0;
        }
    }
}
