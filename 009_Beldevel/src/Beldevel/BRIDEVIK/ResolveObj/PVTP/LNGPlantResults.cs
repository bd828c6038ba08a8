/*
 * Presents LNG plant results to property grids on top of the shared calculator pointer. It holds
 * no native resources, so its destroyHandle is empty. Its stream format is only a version number,
 * which SetFileStream checks before accepting. The ethane standard density it reports is a fixed
 * value, not a computed one.
 */
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    using System;
    using System.ComponentModel;
    using Beldevel.BRIDEVIK.ResolveObj;
    using PVTPPlantForms;
    using PxManagedUtils;
    
    public partial class LNGPlantResults : LNGPlantResultsTemplate, IDisposable
    {
        /// <summary>
        /// Passed in by LNGPlant; destroyHandle leaves it alone.
        /// </summary>
        unsafe Calculator* __pCalculator;
        
        void initObject()
        {
        
        }
        
        
        /// <summary>
        /// Stores the shared pointer; initObject adds no further setup.
        /// </summary>
        public unsafe LNGPlantResults(Calculator* pCalculator)
        {
            this.__pCalculator = pCalculator;
            this.initObject();
        }
        
        void onDestruction()
        {
            this.destroyHandle();
        }
        
        void destroyHandle()
        {
        }

        public override int DataServer(RslvOpenServerData dsObj)
        {
            return default(int);
        }
        
        public override string GetDataServerLabel()
        {
            return global::StringTable.GetString(20323);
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
            // Only the version is written, so SetFileStream reads exactly one chunk back.
            byteStr.Write(System.BitConverter.GetBytes(ClassVersion));
            return 0;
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
            // Example: version 2 throws, 0 returns 1, and 1 returns 0.
            int version = System.BitConverter.ToInt32(byteStr.Read(), 0);
            if ((version > ClassVersion))
            {
                throw new System.Exception(global::StringTable.GetString(20743));
            }
            return ((version < 1) 
                        ? 1 : 0);
        }

        [CategoryAttribute("LNG Plant Calculation Results")]
        [DescriptionAttribute("Standard Conditions Density of Ethane stream.")]
        [PxManagedUtils.WrkUnitAttribute(9)]
        public override double EthaneStandardDensity
        {
            get
            {
                // The same constant is returned on every read, whatever has been calculated.
                return 0.079912;
            }
        }
        
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // disposing true goes through onDestruction and false calls destroyHandle directly;
            // neither releases anything.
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
    /// Lets a property grid expand the results object, showing an empty string as its collapsed
    /// text when the value is not null.
    /// </summary>
    internal class LNGPlantResultsConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if ((destinationType == typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantResults))) return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantResults t = (Beldevel.BRIDEVIK.ResolveObj.PVTP.LNGPlantResults)value;
            if (destinationType == typeof(string) && t != null) return "";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
