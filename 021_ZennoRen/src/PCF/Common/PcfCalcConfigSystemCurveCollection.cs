namespace ZennoRen.PCF.Common
{
    using ZennoRen.NLib.Common;
    using System;
    using System.Xml;

    /// <summary>
    /// Defines a collection of <see cref="PcfCalcConfigSystemCurve"/> instances.
    /// </summary>
    internal class PcfCalcConfigSystemCurveCollection : PcfBaseCollection<PcfCalcConfigSystemCurve>, IXmlIOCollection
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PcfCalcConfigSystemCurveCollection"/> class.
        /// </summary>
        public PcfCalcConfigSystemCurveCollection()
        {
        }

        /// <summary>
        /// Stores the current in-memory XML data structure to the specified XML element node.
        /// </summary>
        /// <param name="xElement">The XML element node that should act as the root element for this particular storage process.</param>
        /// <param name="childElementName">The name of the child element that is to be created for each contained element in this collection.</param>
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // add own attributes
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // add items
                // Each item gets its own child element in collection order, so FromXml restores
                // the same order.
                foreach (PcfCalcConfigSystemCurve entity in this)
                {
                    entity.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (PcfPumpException)
            {
                // do not process already processed exception
                throw;
            }
            catch (Exception ex)
            {
                // process unexpected exception
                throw new PcfPumpException(ex);
            }
        }

        /// <summary>
        /// Restores the in-memory XML data structure from the specified XML element node.
        /// </summary>
        /// <param name="xElement">The XML element node that does act as the root element for this particular restoration process.</param>
        /// <param name="childElementName">The name of the child element that need to be present for each contained element to be restored.</param>
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // clear collection
                this.Clear();

                // check for empty node
                if (xElement == null)
                {
                    // Clearing before the null check means a missing element leaves an empty
                    // collection, not the old contents.
                    return;
                }

                // init private White Box items (including collection elements)
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // local variables
                PcfCalcConfigSystemCurve cfg;

                // add references elements
                foreach (XmlElement child in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // Only direct children with the given name are read; other child elements are
                    // ignored.
                    cfg = new PcfCalcConfigSystemCurve();
                    cfg.FromXml(child);
                    // Items are appended in document order, mirroring the order ToXml wrote them.
                    this.Add(cfg);
                }
            }
            catch (PcfPumpException)
            {
                // do not process already processed exception
                throw;
            }
            catch (Exception ex)
            {
                // process unexpected exception
                throw new PcfPumpException(ex);
            }
        }
    }
}
