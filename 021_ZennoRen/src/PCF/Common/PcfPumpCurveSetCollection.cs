/*
 * Holds the curve sets of one pump characteristic and keeps each set's ParentPumpChar tied to it
 * as sets are added, inserted or removed. It finds sets by trim factor, pump speed, diameter
 * match, contained curve or GUID, and reorders them by diameter, trim factor or speed. Curve
 * counting, deletions, drawing, showing hidden objects and coordinate-area linking are passed on
 * to every set in collection order. To XML it writes the collection element followed by one named
 * child per set, and reading clears the collection and rebuilds it from those children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfPumpCurveSetCollection : PcfBaseCollection<PcfPumpCurveSet>, IXmlIOCollection
    {
        //-- Constants
        const double PumpSpeedTolerance = 1e-3;

        //-- Global variables
        PcfPumpCharacteristic m_ParentPumpChar;
        PcfPumpCurveSetCollectionType m_CurveSetCollectionType;

        //-- Initialization
        public PcfPumpCurveSetCollection(PcfPumpCurveSetCollectionType curveSetCollectionType, PcfPumpCharacteristic parentPumpChar)
        {
            CurveSetCollectionType = curveSetCollectionType;
            // The parent given here is assigned by Add and Insert to every set that later enters
            // the collection.
            m_ParentPumpChar = parentPumpChar;
        }

        //-- Global functions
        public PcfPumpCharacteristic ParentPumpChar { get { return m_ParentPumpChar; } }

        [Persist]
        public PcfPumpCurveSetCollectionType CurveSetCollectionType 
        { 
            get { return m_CurveSetCollectionType; } 
            set { m_CurveSetCollectionType = value; }
        }

        //-- Collection
        public new PcfPumpCurveSet Add(PcfPumpCurveSet curveSet)
        {
            // Assigning the parent before the base insert means every stored set points at this
            // collection's pump characteristic, including sets moved in from elsewhere.
            curveSet.ParentPumpChar = ParentPumpChar;
            base.Add(curveSet);
            return curveSet;
        }
        
        public new PcfPumpCurveSet Insert(int index, PcfPumpCurveSet curveSet)
        {
            curveSet.ParentPumpChar = ParentPumpChar;
            base.Insert(index, curveSet);
            return curveSet;
        }

        public new bool Remove(PcfPumpCurveSet curveSet)
        {
            bool result = base.Remove(curveSet);

            // The parent is cleared only when the set was actually in the collection, so removing
            // a foreign set leaves its parent untouched.
            if (result)
            {
                curveSet.ClearParent();
                return true;
            }
            else
            {
                return false;
            }
        }

        public new void RemoveAt(int index)
        {
            // An out-of-range index is silently ignored instead of throwing, and the parent is
            // cleared before removal because afterwards the index would refer to the next set.
            if ((index >= 0) && (index < Count))
            {
                this[index].ClearParent();
                base.RemoveAt(index);
            }
        }

        //-- First and Last
        public PcfPumpCurveSet FirstCurveSet
        {
            get
            {
                if (Count > 0)
                    return this[0];
                else
                    return null;
            }
        }

        public PcfPumpCurveSet LastCurveSet
        {
            get
            {
                if (Count > 0)
                    return this[Count - 1];
                else
                    return null;
            }
        }

        /// <summary>
        /// compareMode picks the relation: -2 gives the largest trim factor at or below the value,
        /// -1 the largest strictly below, 1 the smallest strictly above, 2 the smallest at or
        /// above, and any other value the last set within 1e-4. Example: trim factors 0.8, 0.9, 1.0
        /// with value 0.95 give 0.9 for -2 and 1.0 for 1. Null is returned when nothing qualifies.
        /// </summary>
        public PcfPumpCurveSet Find_ByTrimFactorD2Full(double compareTrimFactorD2Full, int compareMode)
        {
            PcfPumpCurveSet result = null;

            // Sorting works on this copy so the collection's own order is never changed by a
            // search; Add reassigns the same parent, so the sets are not altered.
            PcfPumpCurveSetCollection itemsOrig = new PcfPumpCurveSetCollection(this.CurveSetCollectionType, this.ParentPumpChar);
            foreach (PcfPumpCurveSet item in this)
            {
                itemsOrig.Add(item);
            }

            //--

            if (compareMode == -2)
            {
                // After an ascending sort the last set meeting the test is the largest qualifying
                // value; the descending sorts below make it the smallest instead.
                itemsOrig.Sort_ByTrimFactorD2Full(true);
                foreach (PcfPumpCurveSet item in itemsOrig)
                {
                    if (item.TrimFactorD2Full <= compareTrimFactorD2Full)
                        result = item;
                }
            }
            else if (compareMode == -1)
            {
                itemsOrig.Sort_ByTrimFactorD2Full(true);
                foreach (PcfPumpCurveSet item in itemsOrig)
                {
                    if (item.TrimFactorD2Full < compareTrimFactorD2Full)
                        result = item;
                }
            }
            else if (compareMode == 1)
            {
                itemsOrig.Sort_ByTrimFactorD2Full(false);
                foreach (PcfPumpCurveSet item in itemsOrig)
                {
                    if (item.TrimFactorD2Full > compareTrimFactorD2Full)                        
                        result = item;
                }
            }
            else if (compareMode == 2)
            {
                itemsOrig.Sort_ByTrimFactorD2Full(false);
                foreach (PcfPumpCurveSet item in itemsOrig)
                {
                    if (item.TrimFactorD2Full >= compareTrimFactorD2Full)
                        result = item;
                }
            }
            else // Equal to
            {
                // No sort here, so among several matches the one latest in collection order wins.
                foreach (PcfPumpCurveSet item in itemsOrig)
                {
                    if (Math.Abs(item.TrimFactorD2Full - compareTrimFactorD2Full) <= 1e-4)
                        result = item;
                }
            }

            return result;
        }

        public PcfPumpCurveSet Find_ByMinTrimFactorD2Full()
        {
            if (Count == 0)
                return null;

            PcfPumpCurveSet result = this[0];
            double compareValue = result.TrimFactorD2Full;

            // The strict comparison keeps the earliest set when several share the minimum; the
            // maximum search below behaves the same way.
            for (int i = 1; i < Count; i++)
            {
                if (this[i].TrimFactorD2Full < compareValue)
                {
                    result = this[i];
                    compareValue = result.TrimFactorD2Full;
                }
            }

            return result;
        }

        public PcfPumpCurveSet Find_ByMaxTrimFactorD2Full()
        {
            if (Count == 0)
                return null;

            PcfPumpCurveSet result = this[0];
            double compareValue = result.TrimFactorD2Full;

            for (int i = 1; i < Count; i++)
            {
                if (this[i].TrimFactorD2Full > compareValue)
                {
                    result = this[i];
                    compareValue = result.TrimFactorD2Full;
                }
            }

            return result;
        }

        public PcfPumpCurveSet Find_ByD2ExecEqualsD2Full()
        {
            foreach (PcfPumpCurveSet item in this)
            {
                // Requiring a positive D2Full stops sets whose diameters are both zero from
                // counting as a match; the first match in collection order is returned.
                if ((item.D2Full > 0) && MathLib.EQ(item.D2Full, item.D2Exec, 1e-5))
                {
                    return item;
                }
            }
            return null;
        }

        public PcfPumpCurveSet Find_ByMinPumpSpeed()
        {
            if (Count == 0)
                return null;

            PcfPumpCurveSet result = this[0];
            double compareValue = result.PumpSpeed;

            for (int i = 1; i < Count; i++)
            {
                // A set replaces the current minimum only when MathLib.LT reports it lower under
                // the tolerance, so with equal-looking speeds the earlier set is kept.
                if (MathLib.LT(this[i].PumpSpeed, compareValue, PumpSpeedTolerance))
                {
                    result = this[i];
                    compareValue = result.PumpSpeed;
                }
            }

            return result;
        }

        public PcfPumpCurveSet Find_ByMaxPumpSpeed()
        {
            if (Count == 0)
                return null;

            PcfPumpCurveSet result = this[0];
            double compareValue = result.PumpSpeed;

            for (int i = 1; i < Count; i++)
            {
                if (MathLib.GT(this[i].PumpSpeed, compareValue, PumpSpeedTolerance))
                {
                    result = this[i];
                    compareValue = result.PumpSpeed;
                }
            }

            return result;
        }

        public bool HasEqualPumpSpeeds
        {
            get
            {
                // An empty collection reports false while a single set reports true.
                if (Count == 0)
                    return false;
                else if (Count == 1)
                    return true;

                double firstPumpSpeed = this[0].PumpSpeed;

                // Every speed is compared with the first set's speed rather than with its
                // neighbour, so each speed must lie within tolerance of that one reference.
                for (int i = 1; i < Count; i++)
                {
                    if (!MathLib.EQ(this[i].PumpSpeed, firstPumpSpeed, PumpSpeedTolerance))
                        return false;
                }

                return true;
            }
        }

        public PcfPumpCurveSet Find_ByPumpCurve(PcfPumpCurve refPumpCurve)
        {
            foreach (PcfPumpCurveSet item in this)
            {
                foreach (PcfPumpCurve pumpCurve in item.PumpCurves)
                {
                    // Matching is by reference, so an equal but separate curve object is not
                    // found.
                    if (Object.ReferenceEquals(pumpCurve, refPumpCurve))
                        return item;
                }
            }
            return null;
        }
        
        public PcfPumpCurveSet Find_ByObjectGuid(String objectGuid)
        {
            foreach (PcfPumpCurveSet item in this)
            {
                // The first set whose GUID compares equal under String.Compare is returned; that
                // comparison is case-sensitive.
                if (String.Compare(item.ObjectGuid, objectGuid) == 0)
                    return item;
            }
            return null;
        }

        public int CurveCount(PcfPumpCurveType curveType)
        {
            int result = 0;
            foreach (PcfPumpCurveSet item in this)
            {
                result += item.CurveCount(curveType);
            }
            return result;
        }

        public int CurveCount(PcfPumpCurveGroup curveGroup)
        {
            int result = 0;
            foreach (PcfPumpCurveSet item in this)
            {
                result += item.CurveCount(curveGroup);
            }
            return result;
        }

        //-- Sort functions
        public void Sort_ByD2FullBU(bool ascending)
        {
            var list = this.List;
            if (list == null)
                return;

            // OrderBy is stable, so sets with equal diameters keep their previous relative order;
            // the sorted copy then replaces the contents through InitByList. The other two sorts
            // follow the same pattern.
            List<PcfPumpCurveSet> sortedList = ascending ? list.OrderBy(item => item.D2FullBU).ToList() : list.OrderByDescending(item => item.D2FullBU).ToList();
            InitByList(sortedList);
        }

        public void Sort_ByTrimFactorD2Full(bool ascending)
        {
            var list = this.List;
            if (list == null)
                return;

            List<PcfPumpCurveSet> sortedList = ascending ? list.OrderBy(item => item.TrimFactorD2Full).ToList() : list.OrderByDescending(item => item.TrimFactorD2Full).ToList();
            InitByList(sortedList);
        }

        public void Sort_ByPumpSpeed(bool ascending)
        {
            var list = this.List;
            if (list == null)
                return;

            List<PcfPumpCurveSet> sortedList = ascending ? list.OrderBy(item => item.PumpSpeed).ToList() : list.OrderByDescending(item => item.PumpSpeed).ToList();
            InitByList(sortedList);
        }

        //-- Delete functions
        public void Delete_ByObjectGuid(String objectGuid)
        {
            PcfPumpCurveSet curveSet = Find_ByObjectGuid(objectGuid);

            // Only the first set with this GUID is removed, and Remove also clears its parent.
            if (curveSet != null)
                Remove(curveSet);
        }

        public bool Delete_PumpCurves(SelectedObjectCollection objectsToDelete)
        {
            bool objectsDeleted = false;

            // The loop keeps going after the first success so that matching curves are deleted
            // from every set, not just one.
            foreach (PcfPumpCurveSet item in this)
            {
                if (item.PumpCurves.DeleteItems(objectsToDelete))
                    objectsDeleted = true;
            }

            return objectsDeleted;
        }

        public bool Delete_PumpCurveSpecificPoints(SelectedObjectCollection objectsToDelete)
        {
            bool objectsDeleted = false;

            foreach (PcfPumpCurveSet item in this)
            {
                // As with curves, every set is asked to delete its specific points, and the result
                // is true if any of them deleted something.
                if (item.DeleteSpecificPoints(objectsToDelete))
                    objectsDeleted = true;
            }

            return objectsDeleted;
        }

        //-- Drawing
        public void Draw(Graphics gfx)
        {
            foreach (PcfPumpCurveSet item in this)
            {
                // Sets are drawn in collection order, so one drawn later paints over one drawn
                // earlier.
                item.Draw(gfx);                
            }
        }

        public void ShowHiddenObjects(bool showHidden)
        {
            foreach (PcfPumpCurveSet item in this)
            {
                item.ShowHiddenObjects(showHidden);
            }            
        }

        //-- ValueItemCollection
        public ValueItemCollection GetDisplayValueItems()
        {
            ValueItemCollection result = new ValueItemCollection();

            // Each key is the set's position as text, not its CurveSetNo, so a key only identifies
            // the same set until the collection is sorted or changed. Example: a second set with
            // CurveSetNo 5 and title X gets key 1 and text "5 - X".
            for (int i = 0; i < this.Count; i++)
            {
                result.Add(new ValueItem(i.ToString(), String.Format("{0} - {1}", this[i].CurveSetNo, this[i].DisplayTitle), '=', true, false));
            }

            return result;
        }

        //-- Link To Crd Areas
        public void LinkToCrdAreas(CrdSystem crdSys)
        {
            foreach (PcfPumpCurveSet item in this)
            {
                item.LinkToCrdAreas(crdSys);
            }
        }

        public void MapToCrdAreaXYDataRanges()
        {
            foreach (PcfPumpCurveSet item in this)
            {
                item.MapToCrdAreaXYDataRanges();
            }
        }

        //-- IPersist
        public override string ObjectName { get { return "Curve Sets"; } }

        public void ToXml(XmlElement xElement, String childElementName)
        {
            try
            {
                // The collection's own element is written before the children, and each set then
                // gets a fresh child element named childElementName.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                foreach (PcfPumpCurveSet item in this)
                {
                    item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (PcfPumpException)
            {
                // Pump exceptions pass through unchanged while any other failure is wrapped, so
                // callers only have to catch PcfPumpException.
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        public void FromXml(XmlElement xElement, String childElementName)
        {
            try
            {
                // Clearing comes first, so a null element leaves an empty collection rather than
                // the old contents.
                Clear();

                if (xElement == null)
                    return;

                XmlLib.InitObjectFromXmlElement(this, xElement);

                // The relative path selects only direct children with the given name, and they are
                // read in document order.
                foreach (XmlElement xChild in xElement.SelectNodes(String.Format("./{0}", childElementName)))
                {
                    // Each set starts with no type and no parent; FromXml fills in its data and
                    // Add then attaches it to this collection's pump characteristic.
                    PcfPumpCurveSet item = new PcfPumpCurveSet(PcfPumpCurveSetType.None, null);
                    item.FromXml(xChild);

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
    }
}
