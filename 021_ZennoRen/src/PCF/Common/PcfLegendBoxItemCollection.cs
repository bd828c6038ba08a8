/*
 * Holds legend box items, can report and drop their object links, and persists each item as a
 * named child XML element, wrapping other exceptions in GraphicsException.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common {
    internal class PcfLegendBoxItemCollection : CollectionBaseT<string, PcfLegendBoxItem>, IXmlIOCollection {
        public PcfLegendBoxItemCollection() {
        }

        /// <summary>
        /// True as soon as one item reports IsObjectLink, and false for an empty collection.
        /// </summary>
        public bool IsAnyObjectLink {
            get {
                foreach (PcfLegendBoxItem item in this) {
                    if (item.IsObjectLink) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Sets ObjectLink to null on every item; the items themselves stay in the collection.
        /// </summary>
        public void ClearAllObjectLinks() {
            foreach (PcfLegendBoxItem item in this) {
                item.ObjectLink = null;
            }
        }

        public void ToXml(XmlElement xElement, string childElementName) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfLegendBoxItem item in this) {
                    item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            } catch (GraphicsException) {
                throw;
            } catch (Exception ex) {
                throw new GraphicsException(ex);
            }
        }

        /// <summary>
        /// The collection is cleared before the null check, so loading from a missing element
        /// empties it. GraphicsException is rethrown as is and any other exception is wrapped in
        /// one.
        /// </summary>
        public void FromXml(XmlElement xElement, string childElementName) {
            try {
                Clear();
                if (xElement == null) {
                    return;
                }
                XmlLib.InitObjectFromXmlElement(this, xElement);
                foreach (XmlElement childElement in xElement.SelectNodes(string.Format("./{0}", childElementName))) {
                    PcfLegendBoxItem item = new PcfLegendBoxItem();
                    item.FromXml(childElement);
                    this.Add(item);
                }
            } catch (GraphicsException) {
                throw;
            } catch (Exception ex) {
                throw new GraphicsException(ex);
            }
        }
    }
}
