/*
 * Holds design data sets and provides lookup by curve set GUID, in-place sorting by pump speed and
 * XML persistence, where each item is written to and rebuilt from its own child element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common {
    internal class PcfCalcConfigDesignDataSetCollection : PcfBaseCollection<PcfCalcConfigDesignDataSet>, IXmlIOCollection {
        public PcfCalcConfigDesignDataSetCollection() {
        }

        /// <summary>
        /// Returns the first set whose GUID is equal under string.Compare, or null when none
        /// matches.
        /// </summary>
        public PcfCalcConfigDesignDataSet Find_ByCurveSetGuid(string curveSetGuid) {
            foreach (PcfCalcConfigDesignDataSet dataSet in this) {
                if (string.Compare(dataSet.CurveSetGuid, curveSetGuid) == 0) {
                    return dataSet;
                }
            }
            return null;
        }

        /// <summary>
        /// Sorts a copy with LINQ and hands it to InitByList. OrderBy is stable, so sets with equal
        /// speeds keep their relative order. A null List leaves the collection untouched.
        /// </summary>
        public void Sort_ByPumpSpeed(bool ascending) {
            List<PcfCalcConfigDesignDataSet> list = List;
            if (list == null) {
                return;
            }
            List<PcfCalcConfigDesignDataSet> sorted = ascending
                ? list.OrderBy(item => item.PumpSpeed).ToList()
                : list.OrderByDescending(item => item.PumpSpeed).ToList();
            InitByList(sorted);
        }

        public override string ObjectName {
            get { return "Design Data Sets"; }
        }

        public void ToXml(XmlElement xElement, string childElementName) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfCalcConfigDesignDataSet dataSet in this) {
                    dataSet.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            } catch (PcfPumpException) {
                throw;
            } catch (Exception ex) {
                throw new PcfPumpException(ex);
            }
        }

        /// <summary>
        /// Clears first, so a null element yields an empty collection. Only direct children with
        /// the given name become items, in document order.
        /// </summary>
        public void FromXml(XmlElement xElement, string childElementName) {
            try {
                Clear();
                if (xElement == null) {
                    return;
                }
                XmlLib.InitObjectFromXmlElement(this, xElement);
                foreach (XmlElement childElement in xElement.SelectNodes(string.Format("./{0}", childElementName))) {
                    PcfCalcConfigDesignDataSet dataSet = new PcfCalcConfigDesignDataSet();
                    dataSet.FromXml(childElement);
                    this.Add(dataSet);
                }
            } catch (PcfPumpException) {
                throw;
            } catch (Exception ex) {
                throw new PcfPumpException(ex);
            }
        }
    }
}
