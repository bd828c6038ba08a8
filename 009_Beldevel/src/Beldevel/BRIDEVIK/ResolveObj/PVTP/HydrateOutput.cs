/*
 * Holds the results of a hydrate calculation: a list of formation (stage) results, a list of
 * appearance test results, and an overall hydrate type. Results are appended one at a time through
 * the Add methods. They are read back as new read-only snapshots that pick out pressures or
 * warnings, and are saved and restored through a versioned stream whose read order mirrors the
 * write order. HydrateOutputConverter lets a property grid expand the object with no text on its
 * own row.
 */
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    using Beldevel.BRIDEVIK.ResolveObj;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Xml.Serialization;
    using System.Collections.ObjectModel;
    using PxManagedUtils;

    public class HydrateOutput : RslvOpenServerObj, IDisposable
    {
        internal static int FormatVersion = 1;
        protected List<HydrateResult> stageResults = new List<HydrateResult>();
        protected List<HydrateResult> appearanceTestsResults = new List<HydrateResult>();
        /// <summary>
        /// -1 marks the overall hydrate type both at construction and after Clear.
        /// </summary>
        protected int hydrateTypeResult = -1;

        public HydrateOutput()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public sealed override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public override int DataServer(RslvOpenServerData dsObj)
        {
            return 0;
        }

        public override string GetDataServerLabel()
        {
            return "";
        }

        /// <summary>
        /// Layout is version, overall type, then for each list its count followed by each entry's
        /// FormationPressure, HydrateType and HydrateWarning; SetFileStream reads these back as a
        /// double and two Int32 values.
        /// </summary>
        public int GetFileStream(WrkByteStreamer str)
        {
            str.Write(BitConverter.GetBytes(FormatVersion));
            str.Write(BitConverter.GetBytes(this.hydrateTypeResult));
            str.Write(BitConverter.GetBytes(this.stageResults.Count));
            for (int i = 0; i < this.stageResults.Count; i++)
            {
                str.Write(BitConverter.GetBytes(this.stageResults[i].FormationPressure));
                str.Write(BitConverter.GetBytes(this.stageResults[i].HydrateType));
                str.Write(BitConverter.GetBytes(this.stageResults[i].HydrateWarning));
            }
            str.Write(BitConverter.GetBytes(this.appearanceTestsResults.Count));
            for (int j = 0; j < this.appearanceTestsResults.Count; j++)
            {
                str.Write(BitConverter.GetBytes(this.appearanceTestsResults[j].FormationPressure));
                str.Write(BitConverter.GetBytes(this.appearanceTestsResults[j].HydrateType));
                str.Write(BitConverter.GetBytes(this.appearanceTestsResults[j].HydrateWarning));
            }
            return 0;
        }

        public int SetFileStream(WrkByteStreamer str)
        {
            int version = BitConverter.ToInt32(str.Read(), 0);
            if (version > FormatVersion)
            {
                throw new Exception("Invalid filestream version");
            }
            if (version < 1)
            {
                return 0;
            }
            // Clear empties both lists and resets the type to -1 before reading, so loaded results
            // replace the existing ones.
            this.Clear();
            this.hydrateTypeResult = BitConverter.ToInt32(str.Read(), 0);
            int stageCount = BitConverter.ToInt32(str.Read(), 0);
            // A zero or negative count skips the loop, so no entries are read for that list.
            if (stageCount > 0)
            {
                int remaining = stageCount;
                do
                {
                    // C# evaluates object initializers in the order written, so the three Read
                    // calls take the fields in the same order GetFileStream wrote them.
                    HydrateResult item = new HydrateResult {
                        FormationPressure = BitConverter.ToDouble(str.Read(), 0),
                        HydrateType = BitConverter.ToInt32(str.Read(), 0),
                        HydrateWarning = BitConverter.ToInt32(str.Read(), 0)
                    };
                    this.stageResults.Add(item);
                    remaining--;
                }
                while (remaining > 0);
            }
            int appearanceCount = BitConverter.ToInt32(str.Read(), 0);
            if (appearanceCount > 0)
            {
                int remaining = appearanceCount;
                do
                {
                    HydrateResult result = new HydrateResult {
                        FormationPressure = BitConverter.ToDouble(str.Read(), 0),
                        HydrateType = BitConverter.ToInt32(str.Read(), 0),
                        HydrateWarning = BitConverter.ToInt32(str.Read(), 0)
                    };
                    this.appearanceTestsResults.Add(result);
                    remaining--;
                }
                while (remaining > 0);
            }
            return 0;
        }

        public virtual void Clear()
        {
            this.stageResults.Clear();
            this.appearanceTestsResults.Clear();
            this.hydrateTypeResult = -1;
        }

        /// <summary>
        /// Unlike Clear, the partial clears leave hydrateTypeResult and the other list untouched.
        /// </summary>
        public virtual void ClearFormationResults()
        {
            this.stageResults.Clear();
        }

        public virtual void ClearAppearanceResults()
        {
            this.appearanceTestsResults.Clear();
        }

        /// <summary>
        /// Appends with no check, so duplicates and nulls are kept as given.
        /// </summary>
        public void AddFormationResult(HydrateResult result)
        {
            this.stageResults.Add(result);
        }

        public void AddAppearanceResult(HydrateResult result)
        {
            this.appearanceTestsResults.Add(result);
        }

        [Description("Formation pressure results"), WrkUnit(0x3e9d), Category("Hydrate results data"), PVTPDataType(PVTPDataType.DBLARRAY, false)]
        public ReadOnlyCollection<double> FormationPressures
        {
            // Builds a new list on every call, so the returned collection is a snapshot that does
            // not follow later Add or Clear calls.
            get
            {
                List<double> list = new List<double>();
                foreach (HydrateResult result in this.stageResults)
                {
                    list.Add(result.FormationPressure);
                }
                return list.AsReadOnly();
            }
        }

        [Category("Hydrate results data"), Description("Hydrate appearance test results")]
        public ReadOnlyCollection<int> AppearanceTestResults
        {
            get
            {
                // Exposes each appearance result's HydrateWarning, not its HydrateType.
                List<int> list = new List<int>();
                foreach (HydrateResult result in this.appearanceTestsResults)
                {
                    list.Add(result.HydrateWarning);
                }
                return list.AsReadOnly();
            }
        }

        [Description("The resultant hydrate type"), Category("Hydrate results data")]
        public int HydrateTypeResult
        {
            get
            {
                return this.hydrateTypeResult;
            }
            set
            {
                // Any integer is accepted here; there is no mapping to -1 as in HydrateInput's
                // setters.
                this.hydrateTypeResult = value;
            }
        }
    }
}

/// <summary>
/// Lets a property grid show HydrateOutput as an expandable node.
/// </summary>
internal class HydrateOutputConverter : System.ComponentModel.ExpandableObjectConverter
{
    public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
    {
        if (destinationType == typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.HydrateOutput))
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
    {
        // A value that is not a HydrateOutput makes this cast throw; a non-null output shows as
        // empty text.
        Beldevel.BRIDEVIK.ResolveObj.PVTP.HydrateOutput output = (Beldevel.BRIDEVIK.ResolveObj.PVTP.HydrateOutput)value;
        if (destinationType == typeof(string) && output != null)
        {
            return "";
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
