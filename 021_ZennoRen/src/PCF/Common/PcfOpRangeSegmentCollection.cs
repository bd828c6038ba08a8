/*
 * Keeps the segments of one op range and links each segment to that range. Add and Insert set a
 * segment's ParentOpRange before storing it, and Remove clears it only when the segment was really
 * removed. These members hide the base versions with new, so calls made through a base-typed
 * reference skip the parent handling. MinStageNumber and MaxStageNumber scan all segments and fall
 * back to 0 when there are none. FromXml rebuilds the segments through this class's Add, so each
 * loaded segment gets this collection's parent.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    //==================================================================================================================
    internal class PcfOpRangeSegmentCollection : PcfBaseCollection<PcfOpRangeSegment>, IXmlIOCollection
    {
        //--------------------
        // Private Fields
        //
        private PcfOpRange m_ParentOpRange;


        //--------------------
        // Constructors
        //
        //
        // Default
        //
        public PcfOpRangeSegmentCollection(PcfOpRange parentOpRange)
        {
            // The parent is fixed for the collection's lifetime: it has no setter and is stamped
            // on every segment that is added or inserted.
            m_ParentOpRange = parentOpRange;
        }


        //--------------------
        // Public Properties
        //
        //
        // ParentOpRange
        //
        public PcfOpRange ParentOpRange
        {
            get { return m_ParentOpRange; }
        }


        //--------------------
        // Public Methods
        //
        //
        // Add()
        //
        public new PcfOpRangeSegment Add(PcfOpRangeSegment opRangeSegment)
        {
            // The parent is set before the base Add, so the segment is linked by the time it is in
            // the list. The same segment is returned so that calls can be chained.
            opRangeSegment.ParentOpRange = ParentOpRange;
            base.Add(opRangeSegment);

            return opRangeSegment;
        }

        //
        // Insert()
        //
        public new PcfOpRangeSegment Insert(int index, PcfOpRangeSegment opRangeSegment)
        {
            opRangeSegment.ParentOpRange = ParentOpRange;
            base.Insert(index, opRangeSegment);

            return opRangeSegment;
        }

        //
        // Remove()
        //
        public new bool Remove(PcfOpRangeSegment opRangeSegment)
        {
            // ClearParent runs only if the base Remove reports success, so removing a segment that
            // is not in the list leaves its parent link alone.
            if (base.Remove(opRangeSegment))
            {
                opRangeSegment.ClearParent();
                return true;
            }

            return false;
        }


        //
        // Determine Min/Max stage numbers
        //
        public int MinStageNumber
        {
            get
            {
                // int.MaxValue is the starting value for the scan. Stage numbers 3, 1 and 2 give
                // 1.
                int minStage = int.MaxValue;

                foreach (PcfOpRangeSegment pcfOpRangeSegment in this)
                {
                    minStage = Math.Min(pcfOpRangeSegment.StageNumber, minStage);
                }
                
                // The value can still be int.MaxValue only when there are no segments (or a
                // segment really holds int.MaxValue). An empty collection therefore reports 0, not
                // int.MaxValue.
                if (minStage >= int.MaxValue)
                {
                    minStage = 0;
                }

                return minStage;
            }
        }

        public int MaxStageNumber
        {
            get
            {
                // This mirrors MinStageNumber, starting from int.MinValue. Stages 3, 1 and 2 give
                // 3, and an empty collection gives 0.
                int maxStage = int.MinValue;

                foreach (PcfOpRangeSegment pcfOpRangeSegment in this)
                {
                    maxStage = Math.Max(pcfOpRangeSegment.StageNumber, maxStage);
                }

                if (maxStage <= int.MinValue)
                {
                    maxStage = 0;
                }

                return maxStage;
            }
        } 


        //
        // Sort()
        //
        public void Sort_ByStageNumber(bool ascending)
        {
            // Segments are sorted by StageNumber in the direction the caller gives, using the
            // property name taken from the lambda.
            Sort(LinqLib.GetName<PcfOpRangeSegment>(p => p.StageNumber), ascending);
        }


        //--------------------
        // Implementation of IXmlIOCollection 
        //
        //
        // ToXml()
        //
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfOpRangeSegment pcfOpRangeSegment in this)
                {
                    pcfOpRangeSegment.ToXml(XmlLib.AddChildElement(xElement, childElementName));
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

        //
        // FromXml()
        //
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing first means that a null element, or an element with no matching
                // children, leaves no segments.
                Clear();

                if (xElement == null)
                {
                    return;
                }

                XmlLib.InitObjectFromXmlElement(this, xElement);

                foreach (XmlElement xmlElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // A placeholder segment is built with argument 0, and FromXml then fills it
                    // from the element.
                    PcfOpRangeSegment pcfOpRangeSegment = new PcfOpRangeSegment(0);

                    pcfOpRangeSegment.FromXml(xmlElement);

                    // This calls the hiding Add, not base.Add, so every loaded segment is linked
                    // to this collection's ParentOpRange.
                    Add(pcfOpRangeSegment);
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
