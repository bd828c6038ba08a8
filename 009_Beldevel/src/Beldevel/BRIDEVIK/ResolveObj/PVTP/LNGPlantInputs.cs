/*
 * Holds the LNG plant's input stream: a native mixture allocated at construction and freed in
 * destroyHandle, plus the per-component split percentages. Composition loads go into that mixture
 * through PVTPCalcObj, using the shared calculator pointer. Streaming writes a version number
 * first. Reading accepts version 1, which stored a PxFlashCom, and version 2, which stores the
 * mixture itself, and it throws on newer versions. The condensate share is not stored but derived
 * from the other three splits.
 */
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    using System;
    using System.ComponentModel;
    using Beldevel.BRIDEVIK.ResolveObj;
    using PVTPPlantForms;
    
    public partial class LNGPlantInputs : LNGPlantInputsTemplate, IDisposable
    {
        unsafe Calculator* __pCalculator;
        
        /// <summary>
        /// Owned by this object: created in initObject and destroyed and freed in destroyHandle. It
        /// is null after that, or if the allocation returned null.
        /// </summary>
        unsafe FluidHandle* __pMixture;
        
        unsafe void initObject()
        {
            // The same size, 56, is passed to MemFree in the finally block below and in
            // destroyHandle, so all three values must stay equal.
            FluidHandle* memory = (FluidHandle*)Module1.MemAllocate(56);
            FluidHandle* mixture;
            // Stays false only if ConstructMixture throws. The finally block then frees the raw
            // memory before the exception propagates; on success the memory belongs to __pMixture.
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    mixture = Module1.ConstructMixture(memory);
                }
                else
                {
                    // A failed allocation leaves __pMixture null rather than throwing.
                    mixture = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.MemFree(memory, 56);
            }
            this.__pMixture = mixture;
        }
        
        
        public unsafe LNGPlantInputs(Calculator* pCalculator)
        {
            this.__pCalculator = pCalculator;
            this.initObject();
        }
        
        void onDestruction()
        {
            this.destroyHandle();
        }
        
        unsafe void destroyHandle()
        {
            // The null check and the reset to null make a second call do nothing, so the mixture
            // is freed at most once.
            FluidHandle* mixture = this.__pMixture;
            if ((mixture != null))
            {
                // The mixture is destroyed before its memory is returned, the reverse of
                // allocate-then-construct in initObject.
                Module1.DestroyMixture(mixture);
                Module1.MemFree(mixture, 56);
                this.__pMixture = null;
            }
        }

        public unsafe int LoadComposition(PxFlashCom composition)
        {
            // LNGPlant.LoadComposition treats a nonzero return from here as failure.
            return PVTPCalcObj.LoadComposition((PvtCalculatorHandle*)this.__pCalculator, this.__pMixture, composition);
        }
        
        /// <summary>
        /// Returns the raw pointer without handing over ownership; it becomes null after Dispose.
        /// </summary>
        public unsafe FluidHandle* CalcFluid()
        {
            return this.__pMixture;
        }

        public override int DataServer(RslvOpenServerData dsObj)
        {
            return default(int);
        }
        
        public override string GetDataServerLabel()
        {
            return global::StringTable.GetString(20246);
        }
        
        /// <summary>
        /// Saves data to a ByteStream.
        /// </summary>
        /// <param name="byteStr">
        /// A <see cref="T:PxManagedUtils.WrkByteStreamer"/>
        /// </param>
        /// <param name="err">
        /// A <see cref="T:System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="T:System.Int32"/>
        /// </returns>
        public unsafe int GetFileStream(PxManagedUtils.WrkByteStreamer byteStr, ref string err)
        {
            // The version goes first because SetFileStream reads it before anything else.
            byteStr.Write(System.BitConverter.GetBytes(ClassVersion));
            if ((0 == PVTPCalcObj.SerializePVTObject((CalcFluidHandle*)this.__pMixture, byteStr, ref err)))
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        
        /// <summary>
        /// Reads data from a ByteStream. Returns zero if successful.
        /// </summary>
        /// <param name="byteStr">
        /// A <see cref="T:PxManagedUtils.WrkByteStreamer"/>
        /// </param>
        /// <param name="err">
        /// A <see cref="T:System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="T:System.Int32"/>
        /// </returns>
        public unsafe int SetFileStream(PxManagedUtils.WrkByteStreamer byteStr, ref string err)
        {
            // Example: version 3 throws, 0 returns 1, 1 takes the PxFlashCom path, and 2
            // deserializes straight into the mixture.
            int version = System.BitConverter.ToInt32(byteStr.Read(), 0);
            if ((version > ClassVersion))
            {
                throw new System.Exception(global::StringTable.GetString(20743));
            }
            if ((version < 1))
            {
                return 1;
            }
            if ((version == 1))
            {
                // Version 1 data holds a serialized PxFlashCom in the next chunk, so it is read
                // into a temporary object and fed through LoadComposition.
                PxFlashCom composition = new PxFlashCom();
                if ((composition.SetFileStream(byteStr.Read(), ref err) != 0))
                {
                    return 1;
                }
                // The result of loading the old-format composition is checked once the temporary
                // composition has been disposed; an empty one (saved with none loaded) is no failure.
                int loadResult = (this.LoadComposition(composition) != 0 && composition.NumComponents > 0) ? 1 : 0;
                if ((composition != null))
                {
                    composition.Dispose();
                }
                if ((loadResult != 0))
                {
                    return 1;
                }
            }
            else
            {
                // Version 2 data is read directly into the existing mixture, matching what
                // GetFileStream writes.
                if ((0 
                            != PVTPCalcObj.DeSerializePVTObject((CalcFluidHandle*)this.__pMixture, byteStr, ref err)))
                {
                    return 1;
                }
            }
            return 0;
        }
        
        [DescriptionAttribute("Index of ethane in input stream.")]
        [CategoryAttribute("LNG Plant Calculation Data")]
        public override int EthaneIndex
        {
            get
            {
                // Recomputed by FindEthane on every read rather than stored.
                return this.FindEthane();
            }
        }
        
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [CategoryAttribute("LNG Plant Calculation Data")]
        [DescriptionAttribute("Component percent to LNG.")]
        [BrowsableAttribute(true)]
        public override double[] PercentToLNGArray
        {
            set
            {
                // Writes one value per element, so an array shorter than the component list leaves
                // the remaining components unchanged; the LPG and fuel/flare setters below follow
                // the same rule.
                for (int cnt = 0; (cnt 
                            < value.Length); cnt = (cnt + 1))
                {
                    this.set_PercentToLNG(cnt, value[cnt]);
                }
            }
        }
        
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [CategoryAttribute("LNG Plant Calculation Data")]
        [DescriptionAttribute("Component percent to LPG.")]
        [BrowsableAttribute(true)]
        public override double[] PercentToLPGArray
        {
            set
            {
                for (int cnt = 0; (cnt 
                            < value.Length); cnt = (cnt + 1))
                {
                    this.set_PercentToLPG(cnt, value[cnt]);
                }
            }
        }
        
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [CategoryAttribute("LNG Plant Calculation Data")]
        [DescriptionAttribute("Component percent to Fuel/Flare.")]
        [BrowsableAttribute(true)]
        public override double[] PercentToFuelFlareArray
        {
            set
            {
                for (int cnt = 0; (cnt 
                            < value.Length); cnt = (cnt + 1))
                {
                    this.set_PercentToFuelFlare(cnt, value[cnt]);
                }
            }
        }

        /// <summary>
        /// IndexerName makes this indexer appear to reflection and to other .NET languages as
        /// PercentToCondensate instead of Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("PercentToCondensate")]
        [CategoryAttribute("LNG Plant Calculation Data")]
        [DescriptionAttribute("Component percent to Condensate.")]
        public double this[int index]
        {
            get
            {
                // Condensate takes whatever the other three splits leave out of 100. Example: 60
                // to LNG, 25 to LPG and 10 to fuel/flare give 5.
                double result = (100 - this.get_PercentToLNG(index));
                return ((result - this.get_PercentToLPG(index)) 
                            - this.get_PercentToFuelFlare(index));
            }
        }

        
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in destroyHandle, which frees the mixture.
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
            System.GC.SuppressFinalize(this);
        }

        internal static int ClassVersion = 2;
    }

    /// <summary>
    /// Lets a property grid expand the inputs object, showing an empty string as its collapsed text
    /// when the value is not null.
    /// </summary>
    internal class LNGPlantInputsConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if ((destinationType == typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantInputs))) return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantInputs t = (Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantInputs)value;
            if (destinationType == typeof(string) && t != null) return "";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
