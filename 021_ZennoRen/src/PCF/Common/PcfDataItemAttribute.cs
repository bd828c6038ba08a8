/*
 * Marks a single property, on the declaring class only, as a data item, and gives its data item
 * group and value name; the description goes to the DataIOAttribute base. PcfDataItem's
 * constructor copies these values along with the unit group, factor, shift and rounding, which are
 * inherited from DataIOAttribute.
 */
namespace ZennoRen.PCF.Common
{
    using global::ZennoRen.NLib.Common;
    using System;

    [AttributeUsage(AttributeTargets.Property, AllowMultiple=false, Inherited=false)]
    internal sealed class PcfDataItemAttribute : DataIOAttribute
    {
        private PcfDataItemGroup m_DataItemGroup;
        private string m_ValueName;
        private string m_OldVarNameVB;

        public PcfDataItemAttribute(PcfDataItemGroup dataItemGroup, string valueName) : this(dataItemGroup, valueName, "")
        {
        }

        public PcfDataItemAttribute(PcfDataItemGroup dataItemGroup, string valueName, string description)
        {
            this.m_ValueName = "";
            this.m_OldVarNameVB = "";
            this.m_DataItemGroup = dataItemGroup;
            this.m_ValueName = valueName;
            base.Description = description;
        }

        public PcfDataItemGroup DataItemGroup
        {
            get
            {
                return this.m_DataItemGroup;
            }
        }

        /// <summary>
        /// Set as a named argument; several old names can be joined with '|', which
        /// PcfDataItem.ContainsOldNameVB splits on.
        /// </summary>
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

        public string ValueName
        {
            get
            {
                return this.m_ValueName;
            }
        }
    }
}
