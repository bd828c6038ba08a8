/*
 * Holds coordinate axes keyed by string and reads or writes them as XML. It first writes the
 * collection's own members, then one named child element per axis. Loading clears the collection,
 * so a null element leaves it empty. Exceptions other than CrdSystemException are wrapped in one.
 */
using System;
using System.Linq;
using ZennoRen.NLib.Common;
using ZennoRen.SUBAS.Properties;
using System.Xml;

namespace ZennoRen.NLib.Common {
    // Crd axes collection.
    class CrdAxCollection : CollectionBaseT<string, CrdAx>, IXmlIOCollection {
        // constructor
        public CrdAxCollection() {
        }

        #region IXmlIOCollection Members

        // convert to xml
        public void ToXml(XmlElement xElement, string childElementName) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (CrdAx a in this) {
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
                this.Clear();
                if (xElement == null) {
                    return;
                }
                
                XmlLib.InitObjectFromXmlElement(this, xElement);
                XmlNodeList nodeAreas = xElement.SelectNodes(string.Format("./{0}", childElementName));
                foreach (XmlElement xnAx in nodeAreas) {
                    // The constructor arguments are neutral placeholders. FromXml then overwrites
                    // the axis from its element before the axis is added.
                    CrdAx ax = new CrdAx(0.0f, 0.0f, 0.0f, ShapeOrientation.Horizontal, UnitGroupName.None, UnitClassName.None, UnitSign.None);
                    ax.FromXml(xnAx);
                    this.Add(ax);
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
