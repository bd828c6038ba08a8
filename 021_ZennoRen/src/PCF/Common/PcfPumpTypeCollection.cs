namespace ZennoRen.PCF.Common
{
    using System;
    using System.Xml;
    using ZennoRen.NLib.Common;

    /// <summary>
    /// Definies a collection of <see cref="PcfPumpType"/> instances.
    /// </summary>
    internal class PcfPumpTypeCollection : PcfBaseCollection<PcfPumpType>, IXmlIOCollection
    {
        // private fields
        private bool m_SortAscending;

        /// <summary>
        /// Creates a new instance of the <see cref="PcfPumpTypeCollection"/> class.
        /// </summary>
        public PcfPumpTypeCollection()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether SortAscending is set.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public bool SortAscending
        {
            // Stored as an XML attribute of the collection element.
            get
            {
                // return
                return this.m_SortAscending;
            }

            set
            {
                // check and set
                this.m_SortAscending = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="NLib.Common.ValueItemCollection"/> object,
        /// synchronous to the content of this (<see cref="PcfPumpTypeCollection"/>) object.
        /// </summary>
        /// <param name="valueSep">The value item seperation char.</param>
        /// <returns>The <see cref="NLib.Common.ValueItemCollection"/> object.</returns>
        public ValueItemCollection GetValueItems(char valueSep)
        {
            // returns
            ValueItemCollection tR = new ValueItemCollection();

            // add items
            foreach (PcfPumpType pt in this)
            {
                // The pump type name serves as both key and display text, so duplicate names give
                // duplicate value items.
                tR.Add(new ValueItem(pt.PumpTypeName, pt.PumpTypeName, valueSep, false, false));
            }

            // return
            return tR;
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
                // Each pump type gets its own child element, in collection order.
                foreach (PcfPumpType entity in this)
                {
                    // Wrapped as PcfSystemException instead of PcfPumpException, unlike the other
                    // collections.
                    entity.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (PcfSystemException)
            {
                // do not process already processed exception
                throw;
            }
            catch (Exception ex)
            {
                // process unexpected exception
                throw new PcfSystemException(ex);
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
                    // Clearing happens before the null check, so a missing element always leaves
                    // an empty collection.
                    return;
                }

                // init private White Box items (including collection elements)
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // local variables
                PcfPumpType pt;

                // add references elements
                foreach (XmlElement child in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // The name is empty at first and is filled from the child element.
                    pt = new PcfPumpType("");
                    pt.FromXml(child);
                    this.Add(pt);
                }
            }
            catch (PcfSystemException)
            {
                // do not process already processed exception
                throw;
            }
            catch (Exception ex)
            {
                // process unexpected exception
                throw new PcfSystemException(ex);
            }
        }
    }
}
