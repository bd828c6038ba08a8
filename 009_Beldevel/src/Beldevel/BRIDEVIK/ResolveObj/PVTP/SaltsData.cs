/*
 * Holds the salt list attached to a native water composition and exposes it to a property grid and
 * to the composition's file stream. Construction stores the native pointer, caches a fixed
 * read-only list of supported salt names built from string-table lookups, and starts with an empty
 * salt list. Counts, names and the total read that list and the per-index values from this[i],
 * while Salinity passes straight to getSalinity and setSalinity. GetFileStream and SetFileStream
 * share one layout, and SetFileStream rebuilds the list through removeAllSalts and addSalt.
 */
using System;
using System.Runtime.ExceptionServices;
using PxManagedUtils;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>
    /// This class contains salts for a water composition object.
    /// </summary>
    
    public partial class SaltsData : RslvOpenServerObj, IDisposable
    {
        unsafe private NativeComposition* pWaterComposition;
        /// <summary>
        /// Filled once in initBase and wrapped read-only, so its contents stay fixed until Dispose
        /// nulls it.
        /// </summary>
        protected ReadOnlyCollection<string> supportedSaltNames;
        /// <summary>
        /// Names of the salts currently present; index i pairs with the value this[i], which both
        /// stream methods rely on.
        /// </summary>
        protected List<string> saltNames;

        private void initBase()
        {
            if(supportedSaltNames==null)
                supportedSaltNames = getSupportedSaltNames().AsReadOnly();
            saltNames = new List<string>();
        }

        protected List<string> getSupportedSaltNames()
        {
            // Builds a fresh list on each call from 19 string-table lookups in fixed order; that
            // order is what SupportedSaltNames presents and 19 is what SupportedSaltNamesCount
            // reports.
            List<string> items = new List<string>();
            items.Add(StringTable.aior(24246));
            items.Add(StringTable.aior(24249));
            items.Add(StringTable.aior(24253));
            items.Add(StringTable.aior(24199));
            items.Add(StringTable.aior(24200));
            items.Add(StringTable.aior(24204));
            items.Add(StringTable.aior(24208));
            items.Add(StringTable.aior(24218));
            items.Add(StringTable.aior(24220));
            items.Add(StringTable.aior(24294));
            items.Add(StringTable.aior(24297));
            items.Add(StringTable.aior(24306));
            items.Add(StringTable.aior(24308));
            items.Add(StringTable.aior(24318));
            items.Add(StringTable.aior(24256));
            items.Add(StringTable.aior(24264));
            items.Add(StringTable.aior(24268));
            items.Add(StringTable.aior(24278));
            items.Add(StringTable.aior(24280));
            return items;
        }

        /// <summary>
        /// Virtual limit of 10, exposed through MaxSaltsCount; a derived type may override it.
        /// </summary>
        protected virtual int maxSaltsCount()
        {
            return 10;
        }

        // properties
        [Description("Salts count")]
        [Category("Composition")]
        public int SaltsCount
        {
            get { return saltNames.Count;  }
        }
        
        [Description("Salt names")]
        [Category("Composition")]
        public ReadOnlyCollection<string> SaltNames
        {
            // AsReadOnly wraps the live list rather than copying it, so the view follows later
            // changes.
            get { return saltNames.AsReadOnly(); }
        }

        [Description("Sum of all salt mass percentages. Negative values are treated as zero.")]
        [Category("Composition")]
        public double TotalSaltMassPercent
        {
            get
            {
                double totalSaltMass = 0.0f;
                // Adds this[i] for each salt; an empty list yields 0.0, and values 3.0, 0.5 and
                // 1.5 give 5.0.
                for (int i = 0; i < SaltsCount; ++i)
                    totalSaltMass = this[i] + totalSaltMass;
                return totalSaltMass;
            }
        }
        
        [Description( "The water salinity (effective salinity when non-NaCl salts are present). When setting, adds NACl if no salts are currently present." )]
        [Category( "Composition" )]
        [WrkUnit( eWrkUnitID.gWUID_HydOwaterSalinity )]
        public double Salinity
        {
            get
            {
                // The property itself does no work; all salinity logic lies in getSalinity and
                // setSalinity.
                return getSalinity();
            }
            set
            {
                setSalinity( value );
            }
        }
        
        [Category("Composition")]
        [Description("The maximum number of salts allowed in a water composition")]
        public int MaxSaltsCount
        {
            get { return maxSaltsCount(); }
        }

        [Category("Composition")]
        [Description("The names of salts supported by the water composition object")]
        public ReadOnlyCollection<string> SupportedSaltNames
        {
            get { return supportedSaltNames; }
        }

        [Category("Composition")]
        [Description("The number of names in the list of supported salts")]
        public int SupportedSaltNamesCount
        {
            get { return supportedSaltNames.Count; }
        }

        unsafe public SaltsData( NativeComposition* nativeWaterComposition ): base()
        {
            pWaterComposition = nativeWaterComposition;
            // Cleared before initBase so the supported-name guard there passes and the list is
            // always built during construction.
            supportedSaltNames = null;
            saltNames = null;
            initBase( );
        }

        ~SaltsData()
        {
            Dispose(false);
        }

        private void disposeManaged()
        {
            releaseNames();
        }

        private void releaseNames()
        {
            if( saltNames != null )
            {
                saltNames.Clear();
                saltNames = null;
            }
            if( supportedSaltNames != null )
                supportedSaltNames = null;
        }

        [HandleProcessCorruptedStateExceptions] // To remove CLR error handling
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool fromDispose)
        {
            // Both branches reach releaseNames, so disposal and finalization clear the same lists;
            // SaltsCount, SaltNames and SupportedSaltNamesCount then dereference null.
            if (fromDispose)
            {
                disposeManaged();
            }
            else
            {
                releaseNames();
            }
        }

        public sealed override void Dispose()
        {
            // Take yourself off of the finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            Dispose(true);
            // Prevents the finalizer from repeating releaseNames once Dispose has run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This function writes WaterComposition filestream.
        /// It is called during WaterComposition serialization.
        /// This function is implemented only to extend a base WaterComposition FileVersion.
        /// </summary>
        /// <param name="byteStr">byteStr is the stream to write to.</param>
        /// <returns>A return value of 0 means success.
        /// \v A return value of !=0 will result in the custom object not being written.</returns>
        public int GetFileStream(WrkByteStreamer byteStr)
        {
            // Writes a 4-byte Int32 count, then each name as its own UTF-8 chunk, then each value
            // as an 8-byte double; three salts produce seven Write calls.
            byteStr.Write(BitConverter.GetBytes(SaltsCount));
            for (int i = 0; i < SaltsCount; i++)
            {
                byteStr.Write(System.Text.Encoding.UTF8.GetBytes(saltNames[i]));
            }
            for (int i = 0; i < SaltsCount; i++)
            {
                byteStr.Write(BitConverter.GetBytes(this[i]));
            }
            return 0;
        }

        /// <summary>
        /// This function reads WaterComposition filestream. It is called during WaterComposition deserialization.
        /// This function is implemented only to extend a base WaterComposition FileVersion.
        /// </summary>
        /// <param name = "byteStr">byteStr is the stream to read from.</param>
        public int SetFileStream(WrkByteStreamer byteStr)
        {
            // Existing salts are removed first so the stream's list replaces the current one.
            removeAllSalts();
            // Reads follow GetFileStream's order of count, names, values, so every name and value
            // is collected before any salt is added.
            int saltsCount = BitConverter.ToInt32(byteStr.Read(), 0);
            List<string> saltAliases = new List<string>();
            for (int i = 0; i < saltsCount; i++)
                saltAliases.Add(System.Text.Encoding.UTF8.GetString(byteStr.Read()));

            List<double> saltCoefs = new List<double>();
            // Counts down to read exactly saltsCount doubles; a count of zero or less reads none.
            if( 0 < saltsCount ) 
                for( int i = saltsCount; i>0; --i )
                    saltCoefs.Add(BitConverter.ToDouble(byteStr.Read(), 0));

            for (int i = 0; i < saltsCount; i++)
            {
                // Only the final addSalt call gets true: for three salts the flags are false,
                // false, true, and an empty stream never calls addSalt.
                bool lastOne = (i == saltsCount-1);
                addSalt(saltAliases[i], saltCoefs[i], lastOne);
            }
            return 0;
        }

        public override int DataServer(RslvOpenServerData dsObj)
        {
            return 0;
        }

        public override string GetDataServerLabel()
        {
            return "Salts";
        }
    }
}

/// <summary>
/// Expandable in a property grid; converting a non-null SaltsData to string yields an empty string,
/// so the row shows no summary text.
/// </summary>
internal class SaltsDataConverter : System.ComponentModel.ExpandableObjectConverter
{
    public override bool CanConvertTo( System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(SaltsData))
        return true;
        
        return base.CanConvertTo(context, destinationType);
    }
    
    public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
    {
        // The cast throws InvalidCastException for a non-null value of another type; a null value
        // goes to the base converter.
        SaltsData o = (SaltsData)value;
        if(destinationType == typeof(string)  && o!=null )
            return "";
        
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
