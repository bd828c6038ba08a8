/*
 * XML load and save for a list of range charts. FromXml clears the collection, then reads each
 * direct child with the given name into a new PcfRangeChart in document order; a null element
 * leaves the collection empty. ToXml writes the collection's own persisted values, then one child
 * element per chart in collection order. Failures other than PcfPumpException are wrapped in one.
 */
namespace ZennoRen.PCF.Common
{
    using global::ZennoRen.NLib.Common;
    using System;
    using System.Xml;

    internal class PcfRangeChartCollection : PcfBaseCollection<PcfRangeChart>, IXmlIOCollection
    {
        public PcfRangeChartCollection()
        {
        }

        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                base.Clear();
                if (xElement != null)
                {
                    XmlLib.InitObjectFromXmlElement(this, xElement);
                    foreach (XmlElement element in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                    {
                        PcfRangeChart item = new PcfRangeChart();
                        item.FromXml(element);
                        // Each chart is fully loaded before it is added, so a child that fails
                        // stops the load with only the earlier charts present.
                        this.Add(item);
                    }
                }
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

        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfRangeChart chart in this)
                {
                    chart.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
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
}
