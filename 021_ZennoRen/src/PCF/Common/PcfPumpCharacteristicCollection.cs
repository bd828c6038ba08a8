/*
 * Holds pump characteristics and moves them to and from XML. ToXml writes the collection's own
 * persisted properties, then one child element with the caller's name per item, in collection
 * order. FromXml first clears the collection, so a null element leaves it empty. For each matching
 * child it creates a blank item (type None, empty name) and lets that item's FromXml fill it
 * before adding it.
 */
using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfPumpCharacteristicCollection : PcfBaseCollection<PcfPumpCharacteristic>, IXmlIOCollection
    {
        public PcfPumpCharacteristicCollection()
        {
        }

        #region IXmlIOCollection Interface Implementation

        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfPumpCharacteristic pumpCharacteristic in this)
                {
                    pumpCharacteristic.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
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

        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // The collection is cleared before the null check, so loading from a missing
                // element empties the collection instead of keeping old items.
                this.Clear();
                if (xElement == null)
                {
                    return;
                }

                XmlLib.InitObjectFromXmlElement(this, xElement);
                // Only direct children with the given name are read, in document order. Other
                // child elements are ignored.
                foreach (XmlElement xItemElement in xElement.SelectNodes(String.Format("./{0}", childElementName)))
                {
                    PcfPumpCharacteristic item = new PcfPumpCharacteristic(PcfPumpCharacteristicType.None, "");
                    item.FromXml(xItemElement);
                    this.Add(item);
                }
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
