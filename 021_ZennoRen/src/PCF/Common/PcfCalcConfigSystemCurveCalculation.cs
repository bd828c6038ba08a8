/*
 * Holds the system-curve calculation settings: a selected calculation mode, persisted as an XML
 * attribute, and an owned collection of per-curve settings. CreateDataTreeNode builds a tree node
 * for this object with one child per collection entry, numbered from 1. ToXml and FromXml handle
 * the object's persisted properties first and then the collection under a "CalcConfigSystemCurves"
 * child element. Any exception other than PcfPumpException is wrapped in one.
 */
using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfCalcConfigSystemCurveCalculation : PcfBase, IXmlIO
    {
        private PcfSystemCurveCalculationMode m_SelectedCalculationMode;
        /// <summary>
        /// Created once and exposed only through a getter, so callers change the settings by
        /// editing this collection in place, never by replacing it.
        /// </summary>
        private PcfCalcConfigSystemCurveCollection m_CalcConfigSystemCurves = new PcfCalcConfigSystemCurveCollection();

        public PcfCalcConfigSystemCurveCalculation()
        {
        }

        [Persist(IsXmlAttribute = true)]
        public PcfSystemCurveCalculationMode SelectedCalculationMode
        {
            get { return m_SelectedCalculationMode; }
            set { m_SelectedCalculationMode = value; }
        }

        public PcfCalcConfigSystemCurveCollection CalcConfigSystemCurves
        {
            get { return m_CalcConfigSystemCurves; }
        }

        public override string ObjectName
        {
            get { return "System Curve Settings"; }
        }

        public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
        {
            PcfDataTreeNode dataTreeNode = new PcfDataTreeNode(treeNodeName);
            dataTreeNode.ObjectKey = this.Key;
            dataTreeNode.ObjectCategory = this.ObjectCategory;
            dataTreeNode.ObjectIdentity = GetObjectIdentity();

            // The numbers are 1-based in both the label and the index passed to the child. With 3
            // entries the children are "System Curve 1 Calculation Settings" through "System Curve
            // 3 Calculation Settings", receiving 1, 2 and 3.
            for (int i = 0; i < CalcConfigSystemCurves.Count; i++)
            {
                string strTreeItemName = String.Format("System Curve {0} Calculation Settings", i + 1);
                PcfDataTreeNode calcConfigSystemCurve = CalcConfigSystemCurves[i].CreateDataTreeNode(strTreeItemName, includeDataItems, (i + 1));
                dataTreeNode.DataTreeNodes.Add(calcConfigSystemCurve);
            }
            return dataTreeNode;
        }

        #region IXmlIO Interface Implementation

        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                // The child element name "CalcConfigSystemCurves" and the item name
                // "CalcConfigSystemCurve" must match the names FromXml reads, or a saved
                // collection will not load back.
                CalcConfigSystemCurves.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigSystemCurves"), "CalcConfigSystemCurve");
            }
            catch (PcfPumpException)
            {
                // PcfPumpException is rethrown unchanged so it is not wrapped a second time by the
                // general catch below.
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            // A missing element leaves the current mode and collection exactly as they are,
            // without clearing them.
            if (xElement == null)
            {
                return;
            }
            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                CalcConfigSystemCurves.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigSystemCurves"), "CalcConfigSystemCurve");
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        #endregion
    }
}
