/*
 * Holds one calculation configuration and one pump performance chart, both created in the
 * constructor with the same application info. It exposes a data tree over them that is built on
 * first read and then cached. Loading from XML refills the existing configuration and chart in
 * place and then drops the cached tree, so the next DataTree read rebuilds it from the loaded
 * state. Both XML directions let PcfSystemException pass unchanged and wrap any other exception in
 * one.
 */
using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// The single-phase performance calculation document: calculation configuration, the pump
    /// performance chart and the data tree built over both.
    /// </summary>
    internal class PcfPumpPerformanceCalculation : PcfBase, IXmlIO
    {
        private PcfCalcConfig m_CalcConfig;
        private PcfPumpPerformanceChart m_Ppc;
        private PcfDataTree m_DataTree;
        /// <summary>
        /// Set only through SetParentObject; nothing in this class reads it besides the
        /// ParentObject getter.
        /// </summary>
        private object m_ParentObject;
        private string m_ApplicationInfo = "";

        public PcfPumpPerformanceCalculation(string applicationInfo)
        {
            m_ApplicationInfo = applicationInfo;
            m_CalcConfig = new PcfCalcConfig(applicationInfo);
            m_Ppc = new PcfPumpPerformanceChart(applicationInfo);
        }

        [Persist(WriteEmptyValue = true)]
        public string ApplicationInfo
        {
            get { return m_ApplicationInfo; }
            set { m_ApplicationInfo = value; }
        }

        [PcfDataTreeNode]
        public PcfCalcConfig CalcConfig { get { return m_CalcConfig; } }

        [PcfDataTreeNode]
        public PcfPumpPerformanceChart Ppc { get { return m_Ppc; } }

        public object ParentObject { get { return m_ParentObject; } }

        public void SetParentObject(object parentObject)
        {
            m_ParentObject = parentObject;
        }

        /// <summary>
        /// Built on first use from the chart's object tree, with the performance calculation units.
        /// </summary>
        public PcfDataTree DataTree
        {
            get
            {
                // The tree stays cached until InvalidateDataTree clears it; its root node is named
                // after ObjectName, "Performance Calculation".
                if (m_DataTree == null)
                {
                    m_DataTree = new PcfDataTree(PcfSystem.GetBaseUnitConfigPerfCalc());
                    m_DataTree.Refresh(this.CreateDataTreeNode(this.ObjectName, true));
                }
                return m_DataTree;
            }
        }

        /// <summary>
        /// Forces the next DataTree read to build a fresh tree.
        /// </summary>
        public void InvalidateDataTree()
        {
            m_DataTree = null;
        }

        public override string ObjectName { get { return "Performance Calculation"; } }

        public void ToXml(XmlElement xElement)
        {
            try
            {
                // The object's own persisted properties go on xElement, followed by the CalcConfig
                // and Ppc child elements under the names FromXml looks up.
                XmlLib.WriteObjectToXmlElement(this, xElement);
                CalcConfig.ToXml(XmlLib.AddChildElement(xElement, "CalcConfig"));
                Ppc.ToXml(XmlLib.AddChildElement(xElement, "Ppc"));
            }
            catch (PcfSystemException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfSystemException(ex);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            // A null element returns before anything changes, leaving the current state and the
            // cached tree as they are.
            if (xElement == null)
                return;
            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                CalcConfig.FromXml(XmlLib.GetChildElement(xElement, "CalcConfig"));
                Ppc.FromXml(XmlLib.GetChildElement(xElement, "Ppc"));
                // Runs only after both children load; an exception before this point leaves the
                // old cached tree in place.
                InvalidateDataTree();
            }
            catch (PcfSystemException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfSystemException(ex);
            }
        }
    }
}
