/*
 * Holds the inhibitor list attached to a native water composition and exposes it to a property
 * grid and to the composition's file stream. The constructor stores the native pointer, caches the
 * supported-name list and starts an empty name list. Counts, names and the total then read that
 * name list together with the per-index values from this[i]. GetFileStream and SetFileStream share
 * one layout, and SetFileStream rebuilds the list through removeAllInhibitors and addInhibitor.
 * Dispose drops both lists, and InhibitorsDataConverter gives the object an expandable grid entry
 * with blank summary text.
 */
using System;
using System.ComponentModel;
using PxManagedUtils;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>
    /// This class contains Inhibitors for a water composition object.
    ///</summary>
    public partial class InhibitorsData : RslvOpenServerObj, IDisposable
    {
        /// <summary>
        /// Loaded once in initBase from getSupportedInhibitorNames and wrapped read-only, so
        /// callers cannot edit the allowed names.
        /// </summary>
        private ReadOnlyCollection<string> supportedInhibitorNames;
        unsafe private NativeComposition* pWaterComposition;
        /// <summary>
        /// Names of the inhibitors currently present; index i pairs with the value this[i], which
        /// both stream methods rely on.
        /// </summary>
        protected List<string> inhibitorNames;

        private void initBase()
        {
            // The constructor nulls this field just before calling initBase, so the list is always
            // loaded during construction.
            if( supportedInhibitorNames == null )
                supportedInhibitorNames = getSupportedInhibitorNames().AsReadOnly();

            inhibitorNames = new List<string>();
        }
        /// <summary>
        /// Virtual so a derived type can change the limit; MaxInhibitorsCount reports whatever this
        /// returns.
        /// </summary>
        protected virtual int maxInhibitorsCount()
        {
            return 9;
        }

        // properties
        [Description("Inhibitors count")]
        [Category("Composition")]
        public int InhibitorsCount
        {
            get { return inhibitorNames.Count; }
        }
        
        [Category("Composition")]
        [Description("Inhibitor names")]
        public ReadOnlyCollection<string> InhibitorNames
        {
            // AsReadOnly wraps the live list rather than copying it, so the returned view follows
            // later adds and removals.
            get { return inhibitorNames.AsReadOnly(); }
        }

        [Description("Sum of all inhibitor mole percentages. Negative values are treated as zero.")]
        [Category("Composition")]
        public double TotalInhibitorMolePercent
        {
            get
            {
                double totalInhibitorMolePercent = 0.0f;
                // Adds this[i] for each index, so an empty list gives 0.0 and values 1.5 and 2.0
                // give 3.5.
                for (int i = 0; i < InhibitorsCount; ++i)
                    totalInhibitorMolePercent = this[i] + totalInhibitorMolePercent;
                return totalInhibitorMolePercent;
            }
        }

        [Category("Composition")]
        [Description("The maximum number of inhibitors allowed in a water composition")]
        public int MaxInhibitorsCount
        {
            get { return maxInhibitorsCount(); }
        }

        [Category("Composition")]
        [Description("The names of inhibitors supported by the water composition object")]
        public ReadOnlyCollection<string> SupportedInhibitorNames
        {
            get { return supportedInhibitorNames; }
        }

        [Category("Composition")]
        [Description("The number of names in the list of supported inhibitors")]
        public int SupportedInhibitorNamesCount
        {
            get { return supportedInhibitorNames.Count; }
        }

        unsafe public InhibitorsData(NativeComposition* nativeWaterComposition ): base()
        {
            supportedInhibitorNames = null;
            pWaterComposition = nativeWaterComposition;
            inhibitorNames = null;
            initBase();
        }

        ~InhibitorsData()
        {
            Dispose(false);
        }

        private void disposeManaged()
        {
            releaseNames();
        }

        private void releaseNames()
        {
            if( supportedInhibitorNames != null )
                supportedInhibitorNames = null;
            if( inhibitorNames != null )
            {
                inhibitorNames.Clear();
                inhibitorNames = null;
            }
        }

        [HandleProcessCorruptedStateExceptions] // To remove CLR error handling
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool fromDispose)
        {
            // Both branches reach releaseNames, so disposal and finalization clear the same two
            // fields; afterwards InhibitorsCount and InhibitorNames dereference null lists.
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
            // Keeps the finalizer from running releaseNames a second time once Dispose(true) has
            // run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This function writes WaterComposition filestream.
        /// It is called during WaterComposition serialization.
        /// This function is implemented only to extend a base WaterComposition FileVersion.
        /// </summary>
        /// <param name="byteStr">byteStr is the stream to write to.</param>
        /// <returns>A return value of 0 means success. \v A return value of !=0 will result in the custom object not being written.</returns>
        public int GetFileStream(WrkByteStreamer byteStr)
        {
            // Layout is a 4-byte Int32 count, then each name as its own UTF-8 chunk, then each
            // value as an 8-byte double; two inhibitors make five Write calls.
            byteStr.Write(BitConverter.GetBytes(InhibitorsCount));
            for (int i = 0; i < InhibitorsCount; i++)
            {
                byteStr.Write(System.Text.Encoding.UTF8.GetBytes(inhibitorNames[i]));
            }
            for (int i = 0; i < InhibitorsCount; i++)
            {
                byteStr.Write(BitConverter.GetBytes(this[i]));
            }
            return 0;
        }

        /// <summary>
        /// This function reads WaterComposition filestream. It is called during WaterComposition deserialization.
        /// This function is implemented only to extend a base WaterComposition FileVersion.
        /// </summary>
        /// <param name="byteStr">byteStr is the stream to read from.</param>
        public int SetFileStream(WrkByteStreamer byteStr)
        {
            // Existing inhibitors are removed first so the loaded list replaces the current one
            // instead of extending it.
            removeAllInhibitors();
            // Reads follow the order GetFileStream writes: count, all names, then all values, so
            // names and values are both gathered before any inhibitor is added.
            int inhibitorsCount = BitConverter.ToInt32(byteStr.Read(), 0);
            List<string> inhibitorAliases = new List<string>();
            for (int i = 0; i < inhibitorsCount; i++)
                inhibitorAliases.Add(System.Text.Encoding.UTF8.GetString(byteStr.Read()));

            List<double> inhibitorCoefs = new List<double>();
            // The countdown loop reads exactly inhibitorsCount doubles; a zero or negative count
            // reads none, and then no inhibitor is added.
            if( 0 < inhibitorsCount ) 
                for( int i = inhibitorsCount; i>0; --i )
                    inhibitorCoefs.Add(BitConverter.ToDouble(byteStr.Read(), 0));

            for (int i = 0; i < inhibitorsCount; i++)
            {
                addInhibitor(inhibitorAliases[i], inhibitorCoefs[i] );
            }
            return 0;
        }

        public override int DataServer(RslvOpenServerData dsObj)
        {
            return 0;
        }

        public override string GetDataServerLabel()
        {
            return "Inhibitors";
        }
    }
}

/// <summary>
/// Lets a property grid expand the object into its properties while showing an empty string as its
/// one-line value.
/// </summary>
internal class InhibitorsDataConverter : System.ComponentModel.ExpandableObjectConverter
{
    public override bool CanConvertTo( System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(InhibitorsData))
            return true;
        
        return base.CanConvertTo(context, destinationType);
    }
    
    public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
    {
        // The cast throws InvalidCastException for a non-null value of another type; a null value
        // falls through to the base converter.
        InhibitorsData o = (InhibitorsData)value;
        if(destinationType == typeof(string) && o != null )
            return "";
        
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
