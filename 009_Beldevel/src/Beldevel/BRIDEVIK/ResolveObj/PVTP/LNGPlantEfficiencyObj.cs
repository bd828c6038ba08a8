/*
 * Exposes LNG plant efficiency data to property grids and scripts on top of the shared calculator
 * pointer. It holds no native resources of its own, so its dispose path ends in an empty
 * destroyHandle. Each of its two array properties builds a snapshot by reading one value per index
 * up to DataCount.
 */
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    using Beldevel.BRIDEVIK.ResolveObj;
    using PVTPPlantForms;
    using System;
    using System.ComponentModel;
    
    public partial class LNGPlantEfficiencyObj : LNGPlantEfficiencyTemplate, IDisposable
    {
        /// <summary>
        /// Set by the constructor from the pointer LNGPlant passes in; destroyHandle leaves it
        /// alone.
        /// </summary>
        unsafe Calculator* __pCalculator;

        
        void initObject()
        {
        
        }
        
        
        /// <summary>
        /// Stores the shared pointer; initObject adds no further setup.
        /// </summary>
        public unsafe LNGPlantEfficiencyObj(Calculator* pCalculator)
        {
            this.__pCalculator = pCalculator;
            this.initObject();
        }
        
        void onDestruction()
        {
            this.destroyHandle();
        }
        
        /// <summary>
        /// Nothing to release here, and both Dispose branches end in this method.
        /// </summary>
        void destroyHandle()
        {
        }

        public override int DataServer(RslvOpenServerData dsObj)
        {
            return default(int);
        }
        
        public override string GetDataServerLabel()
        {
            return global::StringTable.GetString(20225);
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
        public int GetFileStream(PxManagedUtils.WrkByteStreamer byteStr, ref string err)
        {
            return default(int);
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
        public int SetFileStream(PxManagedUtils.WrkByteStreamer byteStr, ref string err)
        {
            return default(int);
        }
        
        /// <summary>
        /// Percent impurities array.
        /// </summary>
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [CategoryAttribute("LNG Plant Efficiency Data")]
        [DescriptionAttribute("Percent Impurities.")]
        [BrowsableAttribute(true)]
        public override double[] PercentImpuritiesArray
        {
            get
            {
                // A new array is built on each read, so writing into the returned array does not
                // change the stored values. Example: DataCount 3 gives three get_PercentImpurities
                // calls, for indexes 0, 1 and 2.
                double[] result = new double[this.DataCount];
                for (int cnt = 0; (cnt 
                            < this.DataCount); cnt = (cnt + 1))
                {
                    result[cnt] = this.get_PercentImpurities(cnt);
                }
                return result;
            }
        }
        
        /// <summary>
        /// Percent efficiency array.
        /// </summary>
        [PxManagedUtils.WrkBrowseableAttribute(false)]
        [CategoryAttribute("LNG Plant Efficiency Data")]
        [DescriptionAttribute("Percent Impurities.")]
        [BrowsableAttribute(true)]
        public override double[] PercentEfficiencyArray
        {
            get
            {
                double[] result = new double[this.DataCount];
                for (int cnt = 0; (cnt 
                            < this.DataCount); cnt = (cnt + 1))
                {
                    // Values come from this object's own indexer, one per index below DataCount,
                    // read fresh on every get.
                    result[cnt] = this[cnt];
                }
                return result;
            }
        }
        
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // disposing true goes through onDestruction and false calls destroyHandle directly;
            // either way nothing native is freed.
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

        internal static int ClassVersion = 1;
    }

    /// <summary>
    /// Lets a property grid expand the efficiency object, showing an empty string as its collapsed
    /// text when the value is not null.
    /// </summary>
    internal class LNGPlantEfficiencyObjConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if ((destinationType == typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantEfficiencyObj))) return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantEfficiencyObj t = (Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantEfficiencyObj)value;
            if (destinationType == typeof(string) && t != null) return "";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
