/*
 * Collection of PcfFormatSet items that reads and writes itself as XML. It writes its own
 * persisted members on the element and then one child element per item. Reading clears the
 * collection first, so a null element leaves it empty. PcfPumpException passes through unchanged,
 * and any other exception is wrapped in one.
 */
using System;
using System.Xml;


using ZennoRen.NLib.Common;


namespace ZennoRen.PCF.Common {
  class PcfFormatSetCollection : PcfBaseCollection<PcfFormatSet>, IXmlIOCollection {
    #region Constructors

    public PcfFormatSetCollection() {
    }
    #endregion

    #region ToXml/FromXml methods

    public void ToXml(XmlElement xElement, string childElementName) {
      try {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        foreach (PcfFormatSet eUnitFormatSet in this) {
          eUnitFormatSet.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }
      } catch (PcfPumpException) {
        throw;
      } catch (Exception ex) {
        throw new PcfPumpException(ex);
      }
    }

    public void FromXml(XmlElement xElement, string childElementName) {
      try {
        // Clear runs before the null check, so reading from a missing element empties the
        // collection rather than keeping old items.
        Clear();

        if (xElement == null) return;

        XmlLib.InitObjectFromXmlElement(this, xElement);

        // The "./" path selects only direct children with the given name, and deeper elements with
        // the same name are ignored.
        XmlNodeList xNodeList = xElement.SelectNodes(string.Format(@"./{0}", childElementName));

        foreach (XmlElement cXElement in xNodeList) {
          // Each format set starts with an empty name, and FromXml then fills it from the child
          // element.
          PcfFormatSet eFormatSet = new PcfFormatSet("");

          eFormatSet.FromXml(cXElement);

          Add(eFormatSet);
        }
      } catch (PcfPumpException) {
        throw;
      } catch (Exception ex) {
        throw new PcfPumpException(ex);
      }
    }
    #endregion
  }
}
