/*
 * Holds display areas keyed by string and persists them to XML. FindMasterArea decides which other
 * area an area is layered under. It compares active, non-empty, intersecting rectangles using
 * ZOrder, and uses collection position to break ties. ContainsIntersectingAreas reports the first
 * overlapping pair it finds. ToXml and FromXml write the collection's own members and then one
 * child element per area. Exceptions other than CrdSystemException are wrapped in
 * CrdSystemException.
 */
using System;
using System.Linq;
using ZennoRen.NLib.Common;
using System.Drawing;
using System.Xml;
using ZennoRen.SUBAS.Properties;

namespace ZennoRen.NLib.Common {
    // Crd areas collection.
    class CrdAreaCollection : CollectionBaseT<string, CrdArea>, IXmlIOCollection {
        // constructor
        public CrdAreaCollection() {
        }

        #region IXmlIOCollection Members

        // sorting
        public void Sort_ByZOrder(bool ascending) {
            // Sorts on the ZOrder property, whose name is passed to Sort instead of a string
            // literal.
            Sort(LinqLib.GetName<CrdArea>(p => p.ZOrder), ascending);
        }

        // check for master area
        public CrdArea FindMasterArea(CrdArea areaToCheck) {
            RectangleF rectATC = areaToCheck.AreaRectangleF;
            // Inactive areas and empty rectangles never have a master.
            if (!areaToCheck.Active || rectATC == RectangleF.Empty) return null;
            
            CrdArea maxArea = null;
            // IndexOf returns -1 for an area not in this collection, so no equal-Z area can then
            // be chosen.
            Int32 atcIndex = IndexOf(areaToCheck);
            for (Int32 i = 0; i < Count; i++) {
                CrdArea area = this[i];
                if (!Object.ReferenceEquals(areaToCheck, area)) {
                    RectangleF rectArea = area.AreaRectangleF;
                    if (area.Active && rectArea != RectangleF.Empty && rectATC.IntersectsWith(rectArea)) {
                        // check for the same Z order
                        if (area.ZOrder == areaToCheck.ZOrder) {
                            // An earlier intersecting area with equal ZOrder is returned at once,
                            // even if a lower-ZOrder candidate was already seen. Example: [A z=1,
                            // B z=2, C z=2] all overlapping; for C, A is kept as a candidate, then
                            // B is returned.
                            if (i < atcIndex) {
                                return area;
                            }
                        }
                        else if (area.ZOrder < areaToCheck.ZOrder) {
                            // Among lower-ZOrder overlaps, the one with the smallest ZOrder is
                            // kept.
                            if (maxArea == null) {
                                maxArea = area;
                            }
                            else {
                                if(area.ZOrder < maxArea.ZOrder) {
                                    maxArea = area;
                                }
                            }
                        }
                    }
                }
            }
            return maxArea;
        }
        public bool HasMasterArea(CrdArea areaToCheck) {
            return FindMasterArea(areaToCheck) != null;
        }

        // helper functions
        public bool ContainsIntersectingAreas(out CrdArea area1, out CrdArea area2) {
            // Every ordered pair is checked, ignoring Active; only empty rectangles are skipped.
            // On success the out parameters hold the first overlapping pair found.
            for (Int32 i = 0; i < this.Count; i++) {
                CrdArea curArea = this[i];
                RectangleF rectCurArea = curArea.AreaRectangleF;
                for (Int32 j = 0; j < this.Count; j++) {
                    CrdArea allArea = this[j];
                    if (!Object.ReferenceEquals(allArea, curArea)) {
                        RectangleF rectAllArea = allArea.AreaRectangleF;
                        if (rectCurArea != RectangleF.Empty && rectAllArea != RectangleF.Empty && rectAllArea.IntersectsWith(rectCurArea)) {
                            area1 = curArea;
                            area2 = allArea;
                            return true;
                        }
                    }
                }
            }
            area1 = null;
            area2 = null;
            return false;
        }

        // convert to xml
        public void ToXml(XmlElement xElement, string childElementName) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (CrdArea a in this) {
                    a.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (CrdSystemException) {
                throw;
            }
            catch (Exception exc) {
                throw new CrdSystemException(exc);
            }
        }

        // construct from xml
        public void FromXml(XmlElement xElement, string childElementName) {
            try {
                // Clearing first means a null element leaves an empty collection rather than stale
                // areas.
                this.Clear();
                if (xElement == null) {
                    return;
                }
                
                XmlLib.InitObjectFromXmlElement(this, xElement);
                // Only direct children with the given name are read, in document order.
                XmlNodeList nodeAreas = xElement.SelectNodes(string.Format("./{0}", childElementName));
                foreach (XmlElement xnArea in nodeAreas) {
                    CrdArea area = new CrdArea();
                    area.FromXml(xnArea);
                    this.Add(area);
                }
            }
            catch (CrdSystemException) {
                throw;
            }
            catch (Exception exc) {
                throw new CrdSystemException(exc);
            }
        }

        #endregion
    }
}
