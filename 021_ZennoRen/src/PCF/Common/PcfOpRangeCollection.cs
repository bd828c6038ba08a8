namespace ZennoRen.PCF.Common
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using ZennoRen.NLib.Common;

    /// <summary>
    /// Defines a collection of <see cref="PcfOpRange"/> instances.
    /// </summary>
    internal class PcfOpRangeCollection : PcfBaseCollection<PcfOpRange>, IXmlIOCollection
    {
        /// <summary>
        /// Gets a reference to the <see cref="PcfOpRangeSet"/> parent entity.
        /// </summary>
        private PcfOpRangeSet m_ParentOpRangeSet;

        /// <summary>
        /// Creates a new instance of the <see cref="PcfOpRangeCollection"/> class.
        /// </summary>
        /// <param name="parentOpRangeSet">A reference to the <see cref="PcfOpRangeSet"/> parent entity.</param>
        public PcfOpRangeCollection(PcfOpRangeSet parentOpRangeSet)
        {
            // Every item added through Add or Insert is linked to this parent.
            this.m_ParentOpRangeSet = parentOpRangeSet;
        }

        /// <summary>
        /// Gets a reference to the <see cref="PcfOpRangeSet"/> parent entity
        /// instance.
        /// </summary>
        public PcfOpRangeSet ParentOpRangeSet
        {
            get
            {
                // return
                return this.m_ParentOpRangeSet;
            }
        }

        /// <summary>
        /// Implements an Insert method following CRUD class design.
        /// </summary>
        /// <param name="opRange">The <see cref="PcfOpRange"/> object to be added.</param>
        /// <returns>The <see cref="PcfOpRange"/> object that has been added to the collection.</returns>
        public PcfOpRange Add(PcfOpRange opRange)
        {
            // set parent
            opRange.ParentOpRangeSet = this.ParentOpRangeSet;

            // add item
            base.Add(opRange);

            // return
            return opRange;
        }

        /// <summary>
        /// Implements an Insert method following CRUD class design.
        /// </summary>
        /// <param name="opRange">The <see cref="PcfOpRange"/> object to be added.</param>
        /// <param name="index">The insertion point.</param>
        /// <returns>The <see cref="PcfOpRange"/> object that has been added to the collection.</returns>
        public PcfOpRange Insert(int index, PcfOpRange opRange)
        {
            // set parent
            opRange.ParentOpRangeSet = this.ParentOpRangeSet;

            // add item
            base.Insert(index, opRange);

            // return
            return opRange;
        }

        /// <summary>
        /// Removes an <see cref="PcfOpRange"/> object from this <see cref="PcfOpRangeCollection"/> object.
        /// </summary>
        /// <param name="opRange">The entity to be removed.</param>
        /// <returns>True if the entity list item has been removed, otherwise false.</returns>
        public bool Remove(PcfOpRange opRange)
        {
            // process
            if (base.Remove(opRange))
            {
                // clear parent
                opRange.ClearParent();

                // return success
                return true;
            }

            // return failure
            return false;
        }

        /// <summary>
        /// Performs the "sort by specified key (MinFlow) and set order" method.
        /// </summary>
        public void Sort_ByMinFlow(bool ascending)
        {
            // Sorts by the MinFlow property, with its name taken from the expression so renaming
            // the property keeps the sort in step.
            this.Sort(LinqLib.GetName<PcfOpRange>(p => p.MinFlow), ascending);
        }

        /// <summary>
        /// Attempts to search for a <see cref="IPcfObjectLinkSource.ObjectLink"/>, set property value,
        /// and returns the result.
        /// </summary>
        /// <param name="objectLinkSource">The <see cref="IPcfObjectLinkSource"/> reference.</param>
        /// <returns>True when the search entry has been found, otherwise false.</returns>
        public bool VerifyObjectLink(IPcfObjectLinkSource objectLinkSource)
        {
            // process
            foreach (PcfOpRange opRange in this)
            {
                // Only the first matching range counts; the link is then made visible and taken
                // out of the hidden display.
                if (opRange.GetObjectIdentity().IsEquivalent(objectLinkSource.ObjectLink))
                {
                    // Sets visibility only on a match; when nothing is found the link is left
                    // unchanged.
                    objectLinkSource.Visible = true;
                    objectLinkSource.ShowHidden = false;
                    return true;
                }
            }

            // search entry not found
            return false;
        }

        /// <summary>
        /// Gets a value indicating an entity name. This method is to be
        /// overridden by real existing entity classes, because the base class
        /// does only implement a boiler plate text.
        /// </summary>
        public override string ObjectName
        {
            // A fixed name for the collection, whatever the parent set is.
            get
            {
                // return
                return "Ranges";
            }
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
                foreach (PcfOpRange entity in this)
                {
                    // Items are written in the current list order, so the order after sorting is
                    // what gets stored.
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
                    return;
                }

                // init private White Box items (including collection elements)
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // local variables
                PcfOpRange x;

                // add references elements
                foreach (XmlElement child in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // Goes through this class's Add so each loaded range gets the parent
                    // reference.
                    x = new PcfOpRange();
                    x.FromXml(child);
                    this.Add(x);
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
