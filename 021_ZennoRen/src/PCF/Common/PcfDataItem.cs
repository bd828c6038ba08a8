/*
 * Holds one property value together with the display metadata taken from its PcfDataItemAttribute:
 * unit group, scale factor, shift, rounding, group and names. GetValueString turns the raw value
 * into text, either through an attached value provider or by its own type-based formatting with
 * the active unit configuration. The static helpers work on variable names of the form
 * <Group.Name> that may carry a fixed collection index such as [2] and a rounding marker such as
 * {r(3)}. ObjectIdentity links the item to a pump object, and ObjectIdentityCollectionIndex
 * chooses which of its indexes applies for the item's group.
 */
namespace ZennoRen.PCF.Common
{
    using global::ZennoRen.NLib.Common;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;

    internal class PcfDataItem : PcfBase
    {
        private object m_RawValue;
        private string m_PopertyName;
        private PcfObjectIdentity m_ObjectIdentity;
        private bool m_IgnoreDataNameComparisonCase;
        private UnitGroupName m_UnitGroupName;
        private double m_ValueFact;
        private double m_ValueShift;
        private int m_ValueRound;
        private PcfDataItemGroup m_DataItemGroup;
        private string m_ValueName;
        private string m_Description;
        private string m_OldVarNameVB;
        private IPcfDataItemValueProvider m_DataItemValueProvider;

        /// <summary>
        /// attr must not be null, as every metadata value is read from it; the defaults set first
        /// are all overwritten except m_IgnoreDataNameComparisonCase, which stays true.
        /// </summary>
        public PcfDataItem(object rawValue, string propertyName, PcfDataItemAttribute attr)
        {
            this.m_PopertyName = "";
            this.m_IgnoreDataNameComparisonCase = true;
            this.m_UnitGroupName = UnitGroupName.None;
            this.m_ValueFact = 1.0;
            this.m_ValueRound = -1;
            this.m_ValueName = "";
            this.m_Description = "";
            this.m_OldVarNameVB = "";
            this.m_RawValue = rawValue;
            this.m_PopertyName = propertyName;
            this.UnitGroupName = UnitGroupName.FromString(attr.UnitGroupNameKey);
            this.ValueFact = attr.ValueFact;
            this.ValueRound = attr.ValueRound;
            this.ValueShift = attr.ValueShift;
            this.DataItemGroup = attr.DataItemGroup;
            this.ValueName = attr.ValueName;
            this.Description = attr.Description;
            this.OldVarNameVB = attr.OldVarNameVB;
        }

        /// <summary>
        /// When OldVarNameVB contains a '|', the stored names are split and matched exactly, case
        /// included; otherwise the single name is compared ignoring case. For "A|B", "B" matches
        /// but "b" does not, while a stored "A" matches "a".
        /// </summary>
        public bool ContainsOldNameVB(string oldVarNameVB)
        {
            if (this.OldVarNameVB.IndexOf('|') >= 0)
            {
                return (Array.IndexOf<string>(this.OldVarNameVB.Split(new char[] { '|' }), oldVarNameVB) >= 0);
            }
            return (string.Compare(this.OldVarNameVB, oldVarNameVB, true) == 0);
        }

        /// <summary>
        /// Replaces any rounding marker with a new one placed just before the closing '&gt;'.
        /// Example: "&lt;PT.Flow{r(1)}&gt;" with 2 loses {r(1)}, becomes "&lt;PT.Flow" after
        /// TrimEnd, and is formatted to "&lt;PT.Flow{r(2)}&gt;"; the old rounding value is read but
        /// discarded.
        /// </summary>
        public static string InsertFixRoundingFormat(string variableName, int fixRounding)
        {
            int oldRounding;
            string nameWithoutMarker;
            if (variableName.Contains("{r("))
            {
                oldRounding = 0;
                nameWithoutMarker = ParseAndRemoveFixRounding(variableName, ref oldRounding);
            }
            else
            {
                nameWithoutMarker = variableName;
            }
            // A name with no closing '>' still gets one appended, so the result always ends with
            // '>'.
            return string.Format("{0}{{r({1})}}>", nameWithoutMarker.TrimEnd(new char[] { '>' }), fixRounding);
        }

        public bool IsEqualObjectIdentity(PcfObjectLink objectLink)
        {
            if (this.ObjectIdentity == null)
            {
                return false;
            }
            return this.ObjectIdentity.IsEquivalent(objectLink);
        }

        /// <summary>
        /// Only the first [n] is parsed, but Regex.Replace removes every [n] match.
        /// "&lt;PT.Flow&gt;[3]" gives index 3 and "&lt;PT.Flow&gt;"; when there is no match, or the
        /// digits are too long for an int, the index is -1 and the text comes back unchanged.
        /// </summary>
        public static string ParseAndRemoveFixCollectionIndex(string parseString, ref int fixCollectionIndex)
        {
            string pattern = @"\[\d+]";
            Regex regex = new Regex(pattern);
            if (regex.IsMatch(parseString))
            {
                string indexText = regex.Match(parseString).Value.Trim(new char[] { '[', ']' });
                int result = 0;
                if (int.TryParse(indexText, out result) && (result >= 0))
                {
                    fixCollectionIndex = result;
                    return regex.Replace(parseString, "");
                }
                fixCollectionIndex = -1;
                return parseString;
            }
            fixCollectionIndex = -1;
            return parseString;
        }

        /// <summary>
        /// int.MinValue is the "no rounding" signal that GetValueString checks for.
        /// "&lt;PT.Head{r(-1)}&gt;" gives -1 and "&lt;PT.Head&gt;"; without a marker, or when the
        /// number does not fit in an int, the value is int.MinValue and the text is returned as it
        /// was.
        /// </summary>
        public static string ParseAndRemoveFixRounding(string parseString, ref int fixRoundingByVariable)
        {
            string pattern = @"\{r\(-?\d+\)\}";
            Regex regex = new Regex(pattern);
            if (regex.IsMatch(parseString))
            {
                string formatStringRounding = regex.Match(parseString).Value;
                fixRoundingByVariable = pParseFormatStringRounding(formatStringRounding);
                if (fixRoundingByVariable == int.MinValue)
                {
                    return parseString;
                }
                return regex.Replace(parseString, "");
            }
            fixRoundingByVariable = int.MinValue;
            return parseString;
        }

        /// <summary>
        /// The index is removed before the rounding marker, and only then are the angle brackets
        /// trimmed. "&lt;PT.Flow{r(2)}&gt;[0]" yields index 0, then "&lt;PT.Flow&gt;" with rounding
        /// 2, and finally dataName "PT.Flow".
        /// </summary>
        public static void ParseVarName(string varName, ref string dataName, ref int fixCollectionIndex, ref int fixRoundingByVariable)
        {
            dataName = ParseAndRemoveFixCollectionIndex(varName, ref fixCollectionIndex);
            dataName = ParseAndRemoveFixRounding(dataName, ref fixRoundingByVariable).Trim(new char[] { '<', '>' });
        }

        private static int pParseFormatStringRounding(string formatStringRounding)
        {
            int rounding = int.MinValue;
            if ((formatStringRounding.Length > 0) && formatStringRounding.StartsWith(@"{r("))
            {
                // Substring(3) drops "{r(" and the trim removes the closing ")}", so "{r(-1)}"
                // leaves "-1".
                string s = formatStringRounding.Substring(3).Trim(new char[] { ')', '}' });
                int result = 0;
                if (int.TryParse(s, out result))
                {
                    rounding = result;
                }
                else
                {
                    rounding = int.MinValue;
                }
            }
            return rounding;
        }

        public override string ToString()
        {
            return string.Format("DataName = {0}; RawValue = {1}; OldVarNameVB = {2}", this.DataName, this.RawValue, this.OldVarNameVB);
        }

        /// <summary>
        /// Order of precedence: a value provider handles everything; otherwise a null raw value
        /// gives ""; the USign and USignB groups read ValueName as a unit group name and return its
        /// sign text instead of the value; then numbers, dates and finally any type with a string
        /// TypeConverter are handled. fixRoundingByVariable is int.MinValue when no marker was
        /// given.
        /// </summary>
        internal string GetValueString(UnitConfig unitConfig, int fixRoundingByVariable)
        {
            if (this.DataItemValueProvider != null)
            {
                return this.DataItemValueProvider.GetProviderValueString(this, unitConfig, fixRoundingByVariable);
            }
            if (this.RawValue == null)
            {
                return "";
            }
            if (this.DataItemGroup == PcfDataItemGroup.USign)
            {
                return unitConfig.GetActiveUnitSignText(UnitGroupName.FromString(this.ValueName));
            }
            if (this.DataItemGroup == PcfDataItemGroup.USignB)
            {
                return unitConfig.GetActiveUnitSignTextB(UnitGroupName.FromString(this.ValueName));
            }
            if (ConvLib.IsObjectFloatValue(this.RawValue))
            {
                double dValue = ConvLib.StringToDouble(this.RawValue.ToString());
                // With a unit group, the active unit setting does the formatting and ValueFact and
                // ValueShift are not applied; a group with no active setting gives "".
                if (!UnitGroupName.IsNullOrEmpty(this.UnitGroupName))
                {
                    UnitSetting activeUnitSetting = unitConfig.GetActiveUnitSetting(this.UnitGroupName);
                    if (activeUnitSetting == null)
                    {
                        return "";
                    }
                    if (fixRoundingByVariable != int.MinValue)
                    {
                        // The marker value is passed negated, so {r(2)} reaches the unit setting
                        // as -2.
                        return activeUnitSetting.ToString(dValue, -fixRoundingByVariable);
                    }
                    return activeUnitSetting.ToString(dValue);
                }
                // Without a unit group the value is scaled, then shifted: a raw 2.5 with ValueFact
                // 1000 and ValueShift 0 gives 2500. It is formatted with ValueRound digits, or
                // with -2 when the marker was {r(2)}.
                int numDigits = (fixRoundingByVariable != int.MinValue) ? -fixRoundingByVariable : this.ValueRound;
                return ConvLib.MkString((dValue * this.ValueFact) + this.ValueShift, numDigits);
            }
            if (ConvLib.IsObjectDateTime(this.RawValue))
            {
                return ConvLib.DateTimeToANSIString((DateTime) this.RawValue);
            }
            // Remaining types, such as enums, go through their TypeDescriptor converter; a type
            // that cannot convert to string gives "".
            TypeConverter converter = TypeDescriptor.GetConverter(this.RawValue.GetType());
            if (converter.CanConvertTo(typeof(string)))
            {
                return converter.ConvertToString(this.RawValue);
            }
            return "";
        }

        /// <summary>
        /// Each line ends with newLine, the last one included; Description and OldVarNameVB are not
        /// written.
        /// </summary>
        public string MkBlockString(string newLine)
        {
            StringBuilder builder = new StringBuilder(200);
            builder.AppendFormat("RawValue = {0}{1}", this.RawValue, newLine);
            builder.AppendFormat("PropertyName = {0}{1}", this.PopertyName, newLine);
            builder.AppendFormat("UnitGroupName = {0}{1}", this.UnitGroupName, newLine);
            builder.AppendFormat("ValueFact = {0}{1}", this.ValueFact, newLine);
            builder.AppendFormat("ValueRound = {0}{1}", this.ValueRound, newLine);
            builder.AppendFormat("ValueShift = {0}{1}", this.ValueShift, newLine);
            builder.AppendFormat("DataItemGroup = {0}{1}", this.DataItemGroup, newLine);
            builder.AppendFormat("ValueName = {0}{1}", this.ValueName, newLine);
            return builder.ToString();
        }

        public bool IgnoreDataNameComparisonCase
        {
            get
            {
                return this.m_IgnoreDataNameComparisonCase;
            }
            set
            {
                this.m_IgnoreDataNameComparisonCase = value;
            }
        }

        /// <summary>
        /// Picks the index field of ObjectIdentity that matches the item's group. The op range
        /// groups use the op range set index, the curve set and curve groups use the curve set
        /// index, and the iso groups use the curve index. Any other group, or a null identity,
        /// gives -1.
        /// </summary>
        public int ObjectIdentityCollectionIndex
        {
            get
            {
                if (this.ObjectIdentity != null)
                {
                    switch (this.DataItemGroup)
                    {
                        case PcfDataItemGroup.OpRangeSet:
                        case PcfDataItemGroup.OpRange:
                            return this.ObjectIdentity.OpRangeSetCollectionIndex;

                        case PcfDataItemGroup.CurveSet:
                        case PcfDataItemGroup.PumpCurve:
                        case PcfDataItemGroup.PT:
                        case PcfDataItemGroup.TD:
                        case PcfDataItemGroup.CC_DesignPoint:
                            return this.ObjectIdentity.CurveSetCollectionIndex;

                        case PcfDataItemGroup.IsoNpsh:
                        case PcfDataItemGroup.IsoEta:
                            return this.ObjectIdentity.CurveCollectionIndex;
                    }
                }
                return -1;
            }
        }

        public bool IsValidObjectIdentity
        {
            get
            {
                // An identity whose category is None counts as invalid even though it exists.
                return ((this.ObjectIdentity != null) && (this.ObjectIdentity.ObjectCategory != PcfObjectCategory.None));
            }
        }

        public PcfObjectIdentity ObjectIdentity
        {
            get
            {
                return this.m_ObjectIdentity;
            }
            set
            {
                this.m_ObjectIdentity = value;
            }
        }

        public double ValueFact
        {
            get
            {
                return this.m_ValueFact;
            }
            set
            {
                this.m_ValueFact = value;
            }
        }

        public double ValueShift
        {
            get
            {
                return this.m_ValueShift;
            }
            set
            {
                this.m_ValueShift = value;
            }
        }

        public int ValueRound
        {
            get
            {
                return this.m_ValueRound;
            }
            set
            {
                this.m_ValueRound = value;
            }
        }

        public PcfDataItemGroup DataItemGroup
        {
            get
            {
                return this.m_DataItemGroup;
            }
            set
            {
                this.m_DataItemGroup = value;
            }
        }

        public string ValueName
        {
            get
            {
                // An empty value name falls back to the property name; this happens for every
                // PcfDataItemAttribute on PcfRangeChart, since they all pass "".
                if (this.m_ValueName.Length <= 0)
                {
                    return this.m_PopertyName;
                }
                return this.m_ValueName;
            }
            set
            {
                this.m_ValueName = value;
            }
        }

        public string DataName
        {
            get
            {
                // Gives the enum name plus the value name, for example "PT.Flow"; VariableName is
                // the same text in angle brackets, which is the form the parse helpers expect.
                return string.Format("{0}.{1}", this.DataItemGroup, this.ValueName);
            }
        }

        public string RawValueString
        {
            get
            {
                return ConvLib.ObjectToString(this.RawValue);
            }
        }

        public string VariableName
        {
            get
            {
                return string.Format("<{0}.{1}>", this.DataItemGroup, this.ValueName);
            }
        }

        public int SortCollectionIndex
        {
            // Same as ObjectIdentityCollectionIndex, so items without a matching index sort with
            // -1.
            get
            {
                return this.ObjectIdentityCollectionIndex;
            }
        }

        public UnitGroupName UnitGroupName
        {
            get
            {
                return this.m_UnitGroupName;
            }
            set
            {
                this.m_UnitGroupName = value;
            }
        }

        public string PopertyName
        {
            get
            {
                return this.m_PopertyName;
            }
        }

        public object RawValue
        {
            get
            {
                return this.m_RawValue;
            }
        }

        public string Description
        {
            get
            {
                return this.m_Description;
            }
            set
            {
                this.m_Description = value;
            }
        }

        public string OldVarNameVB
        {
            get
            {
                return this.m_OldVarNameVB;
            }
            set
            {
                this.m_OldVarNameVB = value;
            }
        }

        /// <summary>
        /// When set, GetValueString hands the whole formatting job to this provider.
        /// </summary>
        public IPcfDataItemValueProvider DataItemValueProvider
        {
            get
            {
                return this.m_DataItemValueProvider;
            }
            set
            {
                this.m_DataItemValueProvider = value;
            }
        }
    }
}
