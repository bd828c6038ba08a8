/*
 * Holds the inputs of a hydrate calculation: a model number, a target hydrate type, an
 * inhibitors-and-salts flag and three lists of doubles (formation test temperatures, plus
 * appearance test temperatures and pressures). The lists are reached through live list properties,
 * through index accessors that can grow them, and through a pressure indexer. GetFileStream writes
 * everything as a versioned sequence of values, and SetFileStream reads it back in exactly the
 * same order, one Read per Write. HydrateInputConverter lets a property grid expand the object
 * while showing no text on its own row.
 */
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    using Beldevel.BRIDEVIK.ResolveObj;
    using PxManagedUtils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;

    public class HydrateInput : RslvOpenServerObj, IDisposable
    {
        /// <summary>
        /// Written first by GetFileStream and checked first by SetFileStream, which rejects any
        /// stream carrying a higher number.
        /// </summary>
        internal static int FormatVersion = 1;
        protected List<double> formationTestTemperatures = new List<double>();
        /// <summary>
        /// Appearance temperatures and pressures sit in two parallel lists, each saved with its own
        /// count, so their lengths can differ; AppearanceTestsCount reports the shorter one.
        /// </summary>
        protected List<double> appearanceTestsTemperatures;
        protected List<double> appearanceTestsPressures;
        /// <summary>
        /// The HydrateModel and TargetHydrateType setters keep these at 0, 1 or 2, or at -1 when
        /// given anything else.
        /// </summary>
        protected int hydrateModel;
        protected int targetHydrateType = 0;
        protected bool useInhibitorsAndSalts;

        /// <summary>
        /// Defaults are model 1, target type 0, inhibitors and salts enabled, and all three lists
        /// empty.
        /// </summary>
        public HydrateInput()
        {
            this.appearanceTestsTemperatures = new List<double>();
            this.appearanceTestsPressures = new List<double>();
            this.hydrateModel = 1;
            this.targetHydrateType = 0;
            this.useInhibitorsAndSalts = true;
        }

        /// <summary>
        /// Empty here; Dispose calls it with true, so subclasses override this rather than the
        /// sealed Dispose.
        /// </summary>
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
        /// Layout is version, model, target type, flag, then for each list its count followed by
        /// that many doubles; SetFileStream must read in this same order.
        /// </summary>
        public int GetFileStream(WrkByteStreamer str)
        {
            int i;
            int j;
            str.Write(BitConverter.GetBytes(FormatVersion));
            str.Write(BitConverter.GetBytes(this.hydrateModel));
            str.Write(BitConverter.GetBytes(this.targetHydrateType));
            // BitConverter writes a bool as a single byte, which SetFileStream reads back with
            // ToBoolean.
            str.Write(BitConverter.GetBytes(this.useInhibitorsAndSalts));
            // The count goes before the elements so the reader knows how many Read calls belong to
            // this list.
            str.Write(BitConverter.GetBytes(this.formationTestTemperatures.Count));
            for (i = 0; i < this.formationTestTemperatures.Count; i++)
            {
                str.Write(BitConverter.GetBytes(this.formationTestTemperatures[i]));
            }
            str.Write(BitConverter.GetBytes(this.appearanceTestsTemperatures.Count));
            for (j = 0; j < this.appearanceTestsTemperatures.Count; j++)
            {
                str.Write(BitConverter.GetBytes(this.appearanceTestsTemperatures[j]));
            }
            str.Write(BitConverter.GetBytes(this.appearanceTestsPressures.Count));
            for (j = 0; j < this.appearanceTestsPressures.Count; j++)
            {
                str.Write(BitConverter.GetBytes(this.appearanceTestsPressures[j]));
            }
            return 0;
        }

        public int SetFileStream(WrkByteStreamer str)
        {
            // A stream from a newer format throws; older formats are handled by the checks below.
            int version = BitConverter.ToInt32(str.Read(), 0);
            if (version > FormatVersion)
            {
                throw new Exception("Invalid filestream version");
            }
            // A version below 1 returns without touching the object, so its current values stay in
            // place.
            if (version < 1)
            {
                return 0;
            }
            // Lists are emptied first so loaded values replace the current ones instead of being
            // appended; the scalar fields are overwritten just below.
            this.Clear();
            this.hydrateModel = BitConverter.ToInt32(str.Read(), 0);
            this.targetHydrateType = BitConverter.ToInt32(str.Read(), 0);
            this.useInhibitorsAndSalts = BitConverter.ToBoolean(str.Read(), 0);
            int formationCount = BitConverter.ToInt32(str.Read(), 0);
            // The do-while runs only under this guard, so a zero or negative count adds nothing
            // and reads no further values for this list.
            if (formationCount > 0)
            {
                int remaining = formationCount;
                do
                {
                    this.formationTestTemperatures.Add(BitConverter.ToDouble(str.Read(), 0));
                    remaining--;
                }
                while (remaining > 0);
            }
            int temperatureCount = BitConverter.ToInt32(str.Read(), 0);
            if (temperatureCount > 0)
            {
                int remaining = temperatureCount;
                do
                {
                    this.appearanceTestsTemperatures.Add(BitConverter.ToDouble(str.Read(), 0));
                    remaining--;
                }
                while (remaining > 0);
            }
            // The pressure count is read on its own and need not match the temperature count
            // above.
            int pressureCount = BitConverter.ToInt32(str.Read(), 0);
            if (pressureCount > 0)
            {
                int remaining = pressureCount;
                do
                {
                    this.appearanceTestsPressures.Add(BitConverter.ToDouble(str.Read(), 0));
                    remaining--;
                }
                while (remaining > 0);
            }
            return 0;
        }

        /// <summary>
        /// Only the three lists are emptied; the model, target type and flag keep their values.
        /// </summary>
        public virtual void Clear()
        {
            this.ClearFormationInputs();
            this.ClearAppearanceInputs();
        }

        public virtual void ClearFormationInputs()
        {
            this.formationTestTemperatures.Clear();
        }

        public virtual void ClearAppearanceInputs()
        {
            this.appearanceTestsTemperatures.Clear();
            this.appearanceTestsPressures.Clear();
        }

        [Description("Use Inhibitors and/or salts in calculation? Clears current results if value changed."), Category("Hydrate Calculation Inputs")]
        public int UseInhibitorsAndSalts
        {
            get
            {
                int result;
                // The getter maps the flag to 1 or 0, while the setter treats any nonzero value as
                // true, so setting 5 and reading back gives 1.
                if (!this.useInhibitorsAndSalts)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
                return result;
            }
            set
            {
                bool use = value != 0;
                if (this.useInhibitorsAndSalts != use)
                {
                    this.useInhibitorsAndSalts = use;
                }
            }
        }

        [Category("Hydrate Calculation Inputs"), Description("The hydrate model used for calcuations.")]
        public int HydrateModel
        {
            get
            {
                return this.hydrateModel;
            }
            set
            {
                // Any value outside 0 to 2 collapses to -1; for example, 2 is stored as 2, but 3
                // or -7 is stored as -1.
                int model = (((value != 0) && (value != 1)) && (value != 2)) ? -1 : value;
                if (this.hydrateModel != model)
                {
                    this.hydrateModel = model;
                }
            }
        }

        [Description("The target hydrate type for calculations."), Category("Hydrate Calculation Inputs")]
        public int TargetHydrateType
        {
            get
            {
                return this.targetHydrateType;
            }
            set
            {
                // Uses the same rule as HydrateModel: 0, 1 and 2 are kept and anything else
                // becomes -1.
                int type = (((value != 0) && (value != 1)) && (value != 2)) ? -1 : value;
                if (this.targetHydrateType != type)
                {
                    this.targetHydrateType = type;
                }
            }
        }

        [Category("Hydrate Calculation Inputs"), Description("Number of temperatures for calculating formation pressures.")]
        public int FormationTestsCount
        {
            get
            {
                return this.formationTestTemperatures.Count;
            }
        }

        /// <summary>
        /// Returns the live list, so whatever a caller changes in it lands directly in this object
        /// and in the next GetFileStream.
        /// </summary>
        [Browsable(true), WrkBrowseable(false), WrkUnit(0x3e9f), Description("Temperatures for calculating formation pressures"), Category("Hydrate Calculation Inputs")]
        public List<double> FormationTemperaturesArray
        {
            get
            {
                return this.formationTestTemperatures;
            }
        }

        [SpecialName]
        public double get_FormationTemperatures(int index)
        {
            // Reading past the end grows the list with RslvConstants.LdNA entries up to the index;
            // with 2 entries, asking for index 4 inserts at 2, 3 and 4, leaving 5 entries.
            int count = this.formationTestTemperatures.Count;
            if (index >= count)
            {
                for (int i = count; i <= index; i++)
                {
                    this.formationTestTemperatures.Insert(i, RslvConstants.LdNA);
                }
            }
            return this.formationTestTemperatures[index];
        }

        [SpecialName]
        public void set_FormationTemperatures(int index, double value)
        {
            // Indices of 1000 and above are ignored without any error.
            if (index >= 1000)
            {
                return;
            }
            int size = index + 1;
            // TrimList is called only when the index lies past the current end; the assignment
            // that follows needs the index to be inside the list.
            if (size > this.FormationTestsCount)
            {
                Module1.TrimList(this.formationTestTemperatures, size);
            }
            this.formationTestTemperatures[index] = value;
        }

        [Category("Hydrate Calculation Inputs"), Description("Number of hydrate appearance tests.")]
        public int AppearanceTestsCount
        {
            get
            {
                // Only pairs that have both values count: 3 temperatures and 2 pressures give 2.
                if (this.appearanceTestsTemperatures.Count <= this.appearanceTestsPressures.Count)
                {
                    return this.appearanceTestsTemperatures.Count;
                }
                return this.appearanceTestsPressures.Count;
            }
        }

        [Browsable(true), WrkBrowseable(false), WrkUnit(0x3e9f), Description("Hydrate appearance test temperatures"), Category("Hydrate Calculation Inputs")]
        public List<double> AppearanceTemperaturesArray
        {
            get
            {
                return this.appearanceTestsTemperatures;
            }
        }

        [Browsable(true), WrkBrowseable(false), Category("Hydrate Calculation Inputs"), Description("Hydrate appearance test pressures"), WrkUnit(0x3e9d)]
        public List<double> AppearancePressuresArray
        {
            get
            {
                return this.appearanceTestsPressures;
            }
        }

        [SpecialName]
        public double get_AppearanceTemperatures(int index)
        {
            // Pads only the temperature list with LdNA, which can leave it longer than the
            // pressure list.
            int count = this.appearanceTestsTemperatures.Count;
            if (index >= count)
            {
                for (int i = count; i <= index; i++)
                {
                    this.appearanceTestsTemperatures.Insert(i, RslvConstants.LdNA);
                }
            }
            return this.appearanceTestsTemperatures[index];
        }

        [SpecialName]
        public void set_AppearanceTemperatures(int index, double value)
        {
            if (index >= 1000)
            {
                return;
            }
            int size = index + 1;
            // The check uses the shorter of the two counts, and both lists are passed to TrimList
            // with the same size, so a temperature and its pressure are grown together.
            if (size > this.AppearanceTestsCount)
            {
                Module1.TrimList(this.appearanceTestsTemperatures, size);
                Module1.TrimList(this.appearanceTestsPressures, size);
            }
            this.appearanceTestsTemperatures[index] = value;
        }

        /// <summary>
        /// IndexerName publishes this indexer under the name AppearancePressures instead of the
        /// default Item.
        /// </summary>
        [Category("Hydrate Calculation Inputs"), Description("THydrate appearance test pressures"), WrkUnit(0x3e9d), IndexerName("AppearancePressures"), PVTPDataType(PVTPDataType.DOUBLE, false)]
        public double this[int index]
        {
            get
            {
                // Beyond AppearanceTestsCount this returns LdNA without growing any list, unlike
                // get_AppearanceTemperatures; a pressure stored past the end of the temperature
                // list also reads as LdNA.
                if (index < this.AppearanceTestsCount)
                {
                    return this.appearanceTestsPressures[index];
                }
                return RslvConstants.LdNA;
            }
            set
            {
                if (index >= 1000)
                {
                    return;
                }
                int size = index + 1;
                if (size > this.AppearanceTestsCount)
                {
                    Module1.TrimList(this.appearanceTestsPressures, size);
                    Module1.TrimList(this.appearanceTestsTemperatures, size);
                }
                this.appearanceTestsPressures[index] = value;
            }
        }
    }
}

/// <summary>
/// Lets a property grid show HydrateInput as an expandable node.
/// </summary>
internal class HydrateInputConverter : System.ComponentModel.ExpandableObjectConverter
{
    public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
    {
        if (destinationType == typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.HydrateInput))
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
    {
        // The cast is unconditional, so a value of any other type throws InvalidCastException
        // before the destination type is checked.
        Beldevel.BRIDEVIK.ResolveObj.PVTP.HydrateInput input = (Beldevel.BRIDEVIK.ResolveObj.PVTP.HydrateInput)value;
        if (destinationType == typeof(string) && input != null)
        {
            // A non-null input shows as empty text on its own row; its members appear when the
            // node is expanded.
            return "";
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
