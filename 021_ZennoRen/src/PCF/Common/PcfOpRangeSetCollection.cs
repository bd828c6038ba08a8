/*
 * Ordered collection of operating range sets that belong to one pump characteristic. Add and
 * Insert give each set this collection's parent, and Remove and RemoveAt clear it again. Drawing
 * and z-order work on the flattened list of every range in every set: AllOpRanges_ZOrderDesc sorts
 * that list by ZOrder, highest first, and renumbers it, Draw paints in that order, and the move
 * methods swap ZOrder values between neighbours in it. FromXml and ToXml round-trip the sets as
 * child elements.
 */
namespace ZennoRen.PCF.Common
{
    using global::ZennoRen.NLib.Common;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Xml;

    internal class PcfOpRangeSetCollection : PcfBaseCollection<PcfOpRangeSet>, IXmlIOCollection
    {
        private PcfPumpCharacteristic m_ParentPumpChar;
        private List<PcfOpRange> m_AllOpRanges = new List<PcfOpRange>();
        private List<PcfOpRange> m_OpRangesSorted = new List<PcfOpRange>();

        public PcfOpRangeSetCollection(PcfPumpCharacteristic parentPumpChar)
        {
            this.m_ParentPumpChar = parentPumpChar;
        }

        public PcfOpRangeSet Add(PcfOpRangeSet opRangeSet)
        {
            opRangeSet.ParentPumpChar = this.m_ParentPumpChar;
            base.Add(opRangeSet);
            return opRangeSet;
        }

        /// <summary>
        /// Plain mean over all ranges of all sets: angles 10 and 30 give 20. With no ranges it
        /// returns 0 instead of dividing by zero.
        /// </summary>
        public float GetAverageTextAngle(PcfAnchorPosition anchorPosition)
        {
            int count = 0;
            float angleSum = 0f;
            foreach (PcfOpRangeSet set in this)
            {
                foreach (PcfOpRange range in set.OpRanges)
                {
                    count++;
                    angleSum += range.GetTextAngle(anchorPosition);
                }
            }
            if (count <= 0)
            {
                return 0f;
            }
            return angleSum / count;
        }

        /// <summary>
        /// Each selected object must be a PcfOpRange, as the foreach casts it. The range swaps
        /// ZOrder with the neighbour drawn just before it, so Draw paints it one step earlier,
        /// beneath that neighbour. The list is rebuilt for each range so that later swaps see
        /// earlier ones. With A=2, B=1, C=0, moving C gives C=1 and B=0. A range that is already
        /// drawn first, or is not found, is left alone.
        /// </summary>
        public void MoveZOrderDown_OpRanges(SelectedObjectCollection objectsToMove)
        {
            foreach (PcfOpRange range in objectsToMove)
            {
                List<PcfOpRange> allOpRanges_ZOrderDesc = this.AllOpRanges_ZOrderDesc;
                int index = allOpRanges_ZOrderDesc.IndexOf(range);
                if (index > 0)
                {
                    int zOrder = allOpRanges_ZOrderDesc[index - 1].ZOrder;
                    allOpRanges_ZOrderDesc[index - 1].ZOrder = allOpRanges_ZOrderDesc[index].ZOrder;
                    allOpRanges_ZOrderDesc[index].ZOrder = zOrder;
                }
            }
        }

        /// <summary>
        /// Mirror of MoveZOrderDown_OpRanges: the range swaps ZOrder with the neighbour drawn right
        /// after it, so it is painted later and ends up on top; the last range in the list is left
        /// alone.
        /// </summary>
        public void MoveZOrderUp_OpRanges(SelectedObjectCollection objectsToMove)
        {
            foreach (PcfOpRange range in objectsToMove)
            {
                List<PcfOpRange> allOpRanges_ZOrderDesc = this.AllOpRanges_ZOrderDesc;
                int index = allOpRanges_ZOrderDesc.IndexOf(range);
                // A range that is not in the list gives -1 and is skipped.
                if ((index >= 0) && (index < (allOpRanges_ZOrderDesc.Count - 1)))
                {
                    int zOrder = allOpRanges_ZOrderDesc[index + 1].ZOrder;
                    allOpRanges_ZOrderDesc[index + 1].ZOrder = allOpRanges_ZOrderDesc[index].ZOrder;
                    allOpRanges_ZOrderDesc[index].ZOrder = zOrder;
                }
            }
        }

        /// <summary>
        /// Every set is asked even after one has deleted something, and the result is true if any
        /// set deleted something.
        /// </summary>
        public bool Delete_OpRanges(SelectedObjectCollection objectsToDelete)
        {
            bool deleted = false;
            foreach (PcfOpRangeSet set in this)
            {
                if (set.OpRanges.DeleteItems(objectsToDelete))
                {
                    deleted = true;
                }
            }
            return deleted;
        }

        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // The collection is cleared even when xElement is null, so a missing element
                // leaves it empty.
                base.Clear();
                if (xElement != null)
                {
                    XmlLib.InitObjectFromXmlElement(this, xElement);
                    foreach (XmlElement element in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                    {
                        // Each set starts with type None and no parent; Add attaches this
                        // collection's parent after the set has loaded.
                        PcfOpRangeSet opRangeSet = new PcfOpRangeSet(PcfOpRangeSetType.None, null);
                        opRangeSet.FromXml(element);
                        this.Add(opRangeSet);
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

        public PcfOpRangeSet Insert(int index, PcfOpRangeSet opRangeSet)
        {
            opRangeSet.ParentPumpChar = this.m_ParentPumpChar;
            base.Insert(index, opRangeSet);
            return opRangeSet;
        }

        public void LinkToCrdAreas(CrdSystem crdSys)
        {
            foreach (PcfOpRangeSet set in this)
            {
                set.LinkToCrdAreas(crdSys);
            }
        }

        public void MapToCrdAreaXYDataRanges()
        {
            foreach (PcfOpRangeSet set in this)
            {
                set.MapToCrdAreaXYDataRanges();
            }
        }

        public bool Remove(PcfOpRangeSet opRangeSet)
        {
            if (base.Remove(opRangeSet))
            {
                opRangeSet.ClearParent();
                return true;
            }
            return false;
        }

        public void Draw(Graphics gfx)
        {
            List<PcfOpRange> allOpRanges_ZOrderDesc = this.AllOpRanges_ZOrderDesc;
            foreach (PcfOpRange range in allOpRanges_ZOrderDesc)
            {
                range.Draw(gfx);
            }
        }

        /// <summary>
        /// Renumbers from collection order and overwrites any earlier moves. Sets get 0, 1, 2 and
        /// so on, and ranges are numbered straight across sets, so sets holding two and three
        /// ranges give 0-1 and 2-4. The last range of the last set gets the highest ZOrder and is
        /// drawn first.
        /// </summary>
        public void RefreshZOrder()
        {
            int zOrder = -1;
            int rangeZOrder = -1;
            foreach (PcfOpRangeSet set in this)
            {
                zOrder++;
                set.ZOrder = zOrder;
                foreach (PcfOpRange range in set.OpRanges)
                {
                    rangeZOrder++;
                    range.ZOrder = rangeZOrder;
                }
            }
        }

        /// <summary>
        /// An out-of-range index is ignored; the parent is cleared before removal, while the item
        /// can still be reached by index.
        /// </summary>
        public void RemoveAt(int index)
        {
            if ((index >= 0) && (index < base.Count))
            {
                this[index].ClearParent();
                base.RemoveAt(index);
            }
        }

        public void Sort_ByMinFlow(bool ascending)
        {
            base.Sort(LinqLib.GetName<PcfOpRangeSet>(p => p.MinFlow), ascending);
        }

        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfOpRangeSet set in this)
                {
                    set.ToXml(XmlLib.AddChildElement(xElement, childElementName));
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

        /// <summary>
        /// Rebuilds and returns the same cached list on every read, so a list kept from an earlier
        /// read changes with the next one. Equal ZOrders keep their flattened order, because
        /// OrderByDescending is stable, and the renumbering makes the values contiguous: ZOrders 5,
        /// 5, 2 become 2, 1, 0. Reading this property therefore rewrites ZOrder on every range.
        /// </summary>
        public List<PcfOpRange> AllOpRanges_ZOrderDesc
        {
            get
            {
                this.m_AllOpRanges.Clear();
                foreach (PcfOpRangeSet set in this)
                {
                    foreach (PcfOpRange range in set.OpRanges)
                    {
                        this.m_AllOpRanges.Add(range);
                    }
                }
                this.m_OpRangesSorted.Clear();
                this.m_OpRangesSorted.AddRange(this.m_AllOpRanges.OrderByDescending<PcfOpRange, int>(x => x.ZOrder).ToList<PcfOpRange>());
                int num = this.m_OpRangesSorted.Count - 1;
                for (int i = 0; i < this.m_OpRangesSorted.Count; i++)
                {
                    this.m_OpRangesSorted[i].ZOrder = num - i;
                }
                return this.m_OpRangesSorted;
            }
        }

        public override string ObjectName
        {
            get
            {
                return "Range Sets";
            }
        }

        public PcfPumpCharacteristic ParentPumpChar
        {
            get
            {
                return this.m_ParentPumpChar;
            }
        }
    }
}
