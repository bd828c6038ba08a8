/*
 * Descriptive data for one range chart: title, issuer and approver names with their dates kept as
 * plain strings, a description, an array of op range set GUID strings and an attached
 * PcfRangeChartPerfCalc. XML round-trips go through XmlLib for the [Persist] properties and then
 * through the RangeChartPerfCalc child element. Failures other than PcfPumpException are wrapped
 * in one. The PcfDataItemAttribute marks on the text properties expose them in the RangeChart data
 * item group, each with an empty value name.
 */
namespace ZennoRen.PCF.Common
{
    using global::ZennoRen.NLib.Common;
    using System;
    using System.Xml;

    internal class PcfRangeChart : PcfBase, IXmlIO
    {
        private PcfRangeChartPerfCalc m_RangeChartPerfCalc;
        private string[] m_RcConfigOpRangeSetGuids;
        private string m_DisplayTitle;
        private string m_IssuerName;
        private string m_IssueDate;
        private string m_ApproverName;
        private string m_ApprovalDate;
        private string m_Description;

        /// <summary>
        /// Every string starts as "" and the GUID array as empty, so nothing is null before FromXml
        /// runs; the perf calc object is created once here with a reference to this chart.
        /// </summary>
        public PcfRangeChart()
        {
            this.m_RcConfigOpRangeSetGuids = new string[0];
            this.m_DisplayTitle = "";
            this.m_IssuerName = "";
            this.m_IssueDate = "";
            this.m_ApproverName = "";
            this.m_ApprovalDate = "";
            this.m_Description = "";
            this.m_RangeChartPerfCalc = new PcfRangeChartPerfCalc(this);
        }

        public void FromXml(XmlElement xElement)
        {
            if (xElement != null)
            {
                try
                {
                    XmlLib.InitObjectFromXmlElement(this, xElement);
                    // The existing perf calc instance is loaded in place from the
                    // RangeChartPerfCalc child element, after the chart's own attributes.
                    this.RangeChartPerfCalc.FromXml(XmlLib.GetChildElement(xElement, "RangeChartPerfCalc"));
                }
                catch (PcfPumpException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    throw new PcfPumpException(exception);
                }
            }
        }

        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                // Written as a new RangeChartPerfCalc child after the chart's own persisted
                // values, in the same order that FromXml reads them.
                this.RangeChartPerfCalc.ToXml(XmlLib.AddChildElement(xElement, "RangeChartPerfCalc"));
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new PcfPumpException(exception);
            }
        }

        [Persist]
        public string[] RcConfigOpRangeSetGuids
        {
            get
            {
                return this.m_RcConfigOpRangeSetGuids;
            }
            set
            {
                this.m_RcConfigOpRangeSetGuids = value;
            }
        }

        /// <summary>
        /// The empty value name makes PcfDataItem.ValueName fall back to the property name;
        /// DisplayTitle is the only one of these properties persisted as an XML attribute.
        /// </summary>
        [Persist(IsXmlAttribute=true), PcfDataItemAttribute(PcfDataItemGroup.RangeChart, "", "Display Title")]
        public string DisplayTitle
        {
            get
            {
                return this.m_DisplayTitle;
            }
            set
            {
                this.m_DisplayTitle = value;
            }
        }

        [Persist, PcfDataItemAttribute(PcfDataItemGroup.RangeChart, "", "Issuer Name")]
        public string IssuerName
        {
            get
            {
                return this.m_IssuerName;
            }
            set
            {
                this.m_IssuerName = value;
            }
        }

        /// <summary>
        /// Dates are plain strings with no parsing or format check.
        /// </summary>
        [PcfDataItemAttribute(PcfDataItemGroup.RangeChart, "", "Issue Date"), Persist]
        public string IssueDate
        {
            get
            {
                return this.m_IssueDate;
            }
            set
            {
                this.m_IssueDate = value;
            }
        }

        [Persist, PcfDataItemAttribute(PcfDataItemGroup.RangeChart, "", "Approver Name")]
        public string ApproverName
        {
            get
            {
                return this.m_ApproverName;
            }
            set
            {
                this.m_ApproverName = value;
            }
        }

        [PcfDataItemAttribute(PcfDataItemGroup.RangeChart, "", "Approval Date"), Persist]
        public string ApprovalDate
        {
            get
            {
                return this.m_ApprovalDate;
            }
            set
            {
                this.m_ApprovalDate = value;
            }
        }

        [PcfDataItemAttribute(PcfDataItemGroup.RangeChart, "", "Description of Range Chart"), Persist]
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

        /// <summary>
        /// Excluded from the data tree and read-only, so it lives as long as the chart.
        /// </summary>
        [PcfDataTreeNodeAttribute(IgnoreAsDataTreeMember=true)]
        public PcfRangeChartPerfCalc RangeChartPerfCalc
        {
            get
            {
                return this.m_RangeChartPerfCalc;
            }
        }

        public override string ObjectName
        {
            get
            {
                // An empty title gives "Range Chart " with a trailing space.
                return string.Format("Range Chart {0}", this.DisplayTitle);
            }
        }
    }
}
