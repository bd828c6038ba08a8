/*
 * Group of operational ranges belonging to one pump characteristic, identified by its position in
 * the parent's CharOpRangeSets list. It derives flow extents from its ranges and forwards
 * coordinate linking, hit testing and drawing to each range in collection order. It builds a data
 * tree node by reflecting over its own public properties and recurses into the range collection.
 * Persisted properties and the ranges are written to and read from XML, with PcfPumpExceptions
 * passed through and other errors wrapped.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using ZennoRen.NLib.Common;

using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRen.PCF.Common
{
    // ***************************************************************************
    /// <summary>
    /// <para><see cref="PcfOpRangeSet"/> is a group of pump operational ranges which are defined by flow and head limits. 
    /// Several Range sets for different speeds can be defined on a pump curve.</para>
    /// <para>Derived from <see cref="PcfBase"/>.</para>
    /// <para>A <see cref="PcfPumpCharacteristic"/> object contains a <see cref="PcfOpRangeSetCollection"/>
    /// which contains several <see cref="PcfOpRangeSet"/> objects.</para>
    /// </summary>
    // ***************************************************************************
    internal class PcfOpRangeSet : PcfBase, IXmlIO
    {
        //--------------------------------------------------------------------------
        public PcfOpRangeSet(PcfOpRangeSetType opRangeSetType, PcfPumpCharacteristic parentPumpChar)
        {
            // The range collection is given this set as its owner. The constructor only stores
            // parentPumpChar and does not add the set to that parent's CharOpRangeSets.
            m_OpRanges = new PcfOpRangeCollection(this);

            OpRangeSetType = opRangeSetType;
            m_ParentPumpChar = parentPumpChar;
        }
        //--------------------------------------------------------------------------
        private PcfPumpCharacteristic m_ParentPumpChar = null;
        private PcfOpRangeSetType m_OpRangeSetType;
        /// <summary>
        /// DisplayTitle returns this value as is, so an empty title makes ObjectName the type's
        /// display text followed by a trailing space.
        /// </summary>
        private string m_DisplayTitle = "";     // if not defined: use objName
        /// <summary>
        /// Left empty until the ObjectGuid getter is first read, which then generates a GUID.
        /// </summary>
        private string m_ObjectGuid = "";
        private double m_PumpSpeedNominal = 0.0;
        private double m_PumpSpeedMax = 0.0;
        private double m_PumpSpeedMin = 0.0;
        private double m_FrequencyHz = 0.0;
        private int m_PoleNumber;
        private PcfOpRangeCollection m_OpRanges = null;
        //--------------------------------------------------------------------------
        public PcfPumpCharacteristic ParentPumpChar
        {
            get { return m_ParentPumpChar; }
            set
            { 
                // Reassigning the current parent returns early, so the set is not removed from its
                // own parent's list.
                if (object.ReferenceEquals(m_ParentPumpChar, value))
                    return;
                // The set is removed from the old parent's list, but adding it to the new parent's
                // CharOpRangeSets is left to the caller.
                if (m_ParentPumpChar != null)
                    m_ParentPumpChar.CharOpRangeSets.Remove(this);
                m_ParentPumpChar = value;
            }
        }
        public bool IsParentPumpChar
        {
            get { return m_ParentPumpChar != null; }
        }
        //--------------------------------------------------------------------------
        public void ClearParent()
        {
            // Unlike the ParentPumpChar setter, this drops the reference without removing the set
            // from the parent's CharOpRangeSets.
            m_ParentPumpChar = null;
        }
        //--------------------------------------------------------------------------
        public int CollectionIndex
        {
            get
            {
                // With no parent the index is -1, so OpRangeSetNo becomes 0. Example: the third
                // set in the parent list has index 2 and number 3.
                if (m_ParentPumpChar == null)
                    return -1;
                return m_ParentPumpChar.CharOpRangeSets.IndexOf(this);
            }
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// Gets number (1 based) of <see cref="PcfOpRangeSet"/> within <see cref="PcfPumpCharacteristic"/> list of <see cref="PcfBase"/> operation range sets.
        /// </summary>
        public int OpRangeSetNo
        {
            get { return CollectionIndex + 1; }
        }
        //--------------------------------------------------------------------------
        public override string ObjectName
        {
            get
            {
                return string.Format("{0} {1}", EnumLib.GetDisplayText(OpRangeSetType), DisplayTitle);
            }
        }
        public override PcfObjectCategory ObjectCategory
        {
            get
            {
                return GetObjectCategory(OpRangeSetType);
            }
        }
        //--------------------------------------------------------------------------
        public override PcfObjectIdentity GetObjectIdentity()
        {
            // The identity includes the list index, so it changes when sets before this one are
            // removed or reordered.
            return new PcfObjectIdentity(ObjectCategory, OpRangeSetType, CollectionIndex);
        }
        //--------------------------------------------------------------------------
        public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
        {
            // The node is tagged with the key, category and identity so that a selection in the
            // tree can be mapped back to this set.
            var nd = new PcfDataTreeNode(treeNodeName);
            nd.ObjectKey = Key;
            nd.ObjectCategory = ObjectCategory;
            nd.ObjectIdentity = GetObjectIdentity();

            // Add the different members of the class
            Type t = this.GetType();
            // DeclaredOnly limits the scan to properties declared in this class. Inherited PcfBase
            // properties are skipped, while the redeclared ZOrder is included.
            foreach (PropertyInfo docMemInfo in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (includeDataItems && Attribute.IsDefined(docMemInfo, typeof (PcfDataItemAttribute)))
                {
                    // Currently: Only include datatime nodes for opRangeSet items in the tree view
                    Object[] attrs = docMemInfo.GetCustomAttributes(typeof(PcfDataItemAttribute), false);
                    // Indexing attrs[0] is safe because IsDefined confirmed the attribute exists.
                    var ddAttr = (PcfDataItemAttribute)attrs[0];
                    bool addIt = false;
                    if (ddAttr.DataItemGroup == PcfDataItemGroup.OpRangeSet)
                        addIt = OpRangeSetType == PcfOpRangeSetType.Speed;
                    if (addIt)
                    {
                        // The value is read by reflection now, so the data item holds a snapshot
                        // taken when the tree is built.
                        var dataItem = new PcfDataItem(ReflectionLib.GetMemberValue(this, docMemInfo), docMemInfo.Name, ddAttr);
                        dataItem.ObjectIdentity = nd.ObjectIdentity;
                        nd.DataItems.Add(dataItem);
                    }
                }
                // OpRanges carries this attribute, so the child range collection is processed
                // whether or not includeDataItems is set.
                if (Attribute.IsDefined(docMemInfo, typeof(PcfDataTreeNodeAttribute)))
                    ProcessChildDataTreeNode(docMemInfo, nd, includeDataItems);
            }

            return nd;
        }


        /// <summary>
        /// Set the Range grouping type. All suctom range sets are assumed to use NRZ flow, so OpRangeSetType should not 
        /// be set by user. It is called only when new range sets are created.
        /// 
        /// Note that adding operational ranges of different type to a PcfOpRangeSet element is not allowed.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public PcfOpRangeSetType OpRangeSetType
        {
            // This value also picks the object category through GetObjectCategory, and it forms
            // part of the identity.
            get { return m_OpRangeSetType; }
            set { m_OpRangeSetType = value; }
        }
        //--------------------------------------------------------------------------
        [Persist(IsXmlAttribute = true)]
        public new int ZOrder
        {
            // Storage stays in base.ZOrder; the redeclaration only puts the Persist attribute on a
            // property declared here.
            get { return base.ZOrder; }
            set { base.ZOrder = value; }
        }

        /// <summary>
        /// "Optional text to rename the operational range 'Display Object Title'."
        /// </summary>
        [PcfDataItem(PcfDataItemGroup.OpRangeSet, "", "Display Title")]
        [Persist(IsXmlAttribute = true)]
        public string DisplayTitle
        {
            get { return m_DisplayTitle; }
            set { m_DisplayTitle = value; }     // Gets/ sets the Object unique Name
        }

        /// <summary>
        /// Nominal pump speed of operational ranges of this <see cref="PcfOpRangeSet"/>.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        [PcfDataItem(PcfDataItemGroup.OpRangeSet, "", "Nominal Pump Speed used to calulate Ranges of this Range Set.", UnitGroupNameKey = "PumpSpeed")]
        public double PumpSpeedNominal
        {
            get { return m_PumpSpeedNominal; }
            set { m_PumpSpeedNominal = value; }
        }

        /// <summary>
        /// Max. Pump Speed of operational ranges of this <see cref="PcfOpRangeSet"/>.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        [PcfDataItem(PcfDataItemGroup.OpRangeSet, "", "Max. Pump Speed of this Range Set.", UnitGroupNameKey = "PumpSpeed")]
        public double PumpSpeedMax
        {
            get { return m_PumpSpeedMax; }
            set { m_PumpSpeedMax = value; }
        }
        /// <summary>
        /// Min. Pump Speed of operational ranges of this <see cref="PcfOpRangeSet"/>.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        [PcfDataItem(PcfDataItemGroup.OpRangeSet, "", "Min. Pump Speed of this Range Set.", UnitGroupNameKey = "PumpSpeed")]
        public double PumpSpeedMin
        {
            get { return m_PumpSpeedMin; }
            set { m_PumpSpeedMin = value; }
        }

        /// <summary>
        /// TM-H202: Frequenz dieser Serie
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        [PcfDataItem(PcfDataItemGroup.OpRangeSet, "", "Frequency in Hz of this Range Set.")]
        public double FrequencyHz
        {
            get { return m_FrequencyHz; }
            set { m_FrequencyHz = value; }
        }

        /// <summary>
        /// Motor poles of this operational ranges of this <see cref="PcfOpRangeSet"/>.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        [PcfDataItem(PcfDataItemGroup.OpRangeSet, "", "Motor pole number of this Range Set.")]
        public int PoleNumber
        {
            get { return m_PoleNumber; }
            set { m_PoleNumber = value; }
        }
        //--------------------------------------------------------------------------
        [Persist]
        public string ObjectGuid
        {
            get
            {
                // The first read of an empty value creates and keeps a new GUID, so ToXml always
                // writes a non-empty one. A GUID loaded by FromXml replaces it, and assigning ""
                // makes the next read generate a fresh GUID.
                if (m_ObjectGuid.Length == 0)
                    m_ObjectGuid = Guid.NewGuid().ToString();
                return m_ObjectGuid;
            }
            set { m_ObjectGuid = value; }
        }
        //--------------------------------------------------------------------------
        [PcfDataTreeNodeAttribute]
        public PcfOpRangeCollection OpRanges
        {
            get { return m_OpRanges; }
        }

        public double MinFlow
        {
            get
            {
                // With no ranges the result is 0.0.
                double minFlow = 0.0;
                if (OpRanges.Count > 0)
                {
                    // The minimum is seeded from the first range rather than from 0.0, so a
                    // positive minimum is not clamped. Example: range minimums 5, 3 and 8 give 3.
                    minFlow = OpRanges[0].MinFlow;
                    for (int i = 1; i < OpRanges.Count; i++)
                        minFlow = Math.Min(OpRanges[i].MinFlow, minFlow);
                }
                return minFlow;
            }
        }

        public double MaxFlow
        {
            get
            {
                // With no ranges the result is 0.0.
                double maxFlow = 0.0;
                if (OpRanges.Count > 0)
                {
                    // The maximum is seeded from the first range as well. Example: range maximums
                    // 40, 55 and 30 give 55.
                    maxFlow = OpRanges[0].MaxFlow;
                    for (int i = 1; i < OpRanges.Count; i++)
                        maxFlow = Math.Max(OpRanges[i].MaxFlow, maxFlow);
                }
                return maxFlow;
            }
        }

        //--------------------------------------------------------------------------
        public void LinkToCrdAreas(CrdSystem crdSys)
        {
            // Each range links itself to an area of the supplied coordinate system; the set keeps
            // no coordinate state of its own.
            foreach (var opRange in OpRanges)
                opRange.LinkToCrdArea(crdSys);
        }
        //--------------------------------------------------------------------------
        public void MapToCrdAreaXYDataRanges()
        {
            // Forwards the mapping to each range in collection order; the set itself holds no XY
            // data.
            foreach (var opRange in OpRanges)
                opRange.MapToCrdAreaXYDataRange();
        }
        //--------------------------------------------------------------------------
        public PcfOpRange FindOpRange_ByObjectLink(PcfObjectLink objectLink)
        {
            // A null link, or one whose type is not OpRange, returns null without searching.
            // Otherwise the first range whose identity matches is returned.
            if (objectLink != null && objectLink.LinkType == PcfObjectLinkType.OpRange)
            {
                foreach (var opRange in OpRanges)
                    if (opRange.GetObjectIdentity().IsEquivalent(objectLink))
                        return opRange;
            }

            return null;
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// Finds object under a given world point
        /// </summary>
        /// <param name="worldPosX"></param>
        /// <param name="worldPosY"></param>
        /// <returns></returns>
        public bool FindFromXY(float worldPosX, float worldPosY)
        {
            // Stops at the first range hit and records nothing, so the result only says whether
            // any range lies under the point.
            foreach (PcfOpRange opRange in OpRanges)
            {
                if (opRange.FindFromXY(worldPosX, worldPosY))
                {
                    return true;
                }
            }

            return false;
        }
        //--------------------------------------------------------------------------
        public bool FindFromBox(RectangleWorld rectWorld)
        {
            // Returns true on the first range the box finds, without looking at the rest or
            // recording anything.
            foreach (PcfOpRange opRange in OpRanges)
            {
                if (opRange.FindFromBox(rectWorld))
                {
                    return true;
                }
            }

            return false;
        }
        //--------------------------------------------------------------------------
        public bool FindOpRangeFromXY(float worldPosX, float worldPosY, ObjectSelector objSelector)
        {
            // Only the first range hit is added to the selector. Overlapping ranges further down
            // the collection are not selected.
            foreach (PcfOpRange opRange in OpRanges)
            {
                if (opRange.FindFromXY(worldPosX, worldPosY))
                {
                    objSelector.FoundObjects.Add(opRange);
                    return true;
                }
            }

            return false;
        }
        //--------------------------------------------------------------------------
        public bool FindOpRangesFromBox(RectangleWorld rectWorld, ObjectSelector objSelector)
        {
            // Unlike the point search, every range the box finds is added, with no early exit.
            var found = false;
            foreach (PcfOpRange opRange in OpRanges)
            {
                if (opRange.FindFromBox(rectWorld))
                {
                    objSelector.FoundObjects.Add(opRange);
                    found = true;
                }
            }

            return found;
        }

        //--------------------------------------------------------------------------
        public void Draw(Graphics gfx)
        {
            Draw(gfx, Color.Empty);
        }
        //--------------------------------------------------------------------------
        public void Draw(Graphics gfx, Color swapColor)
        {
            // Ranges are drawn in collection order, so a later range paints over an earlier one
            // where they overlap.
            foreach (PcfOpRange opRange in OpRanges)
            {
                opRange.Draw(gfx, swapColor);
            }
        }
        //--------------------------------------------------------------------------
        public override string ToString()
        {
            return ObjectName;
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Exports the current object to Xml
        /// 
        /// When overriding this method in derived classes it is neccesary to overload <see cref="FromXml"/> as well
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // The tagged properties are written through XmlLib, and the ranges are written
                // under an "OpRanges" child with one "OpRange" element each. FromXml reads back
                // with the same names.
                XmlLib.WriteObjectToXmlElement(this, xElement);
                OpRanges.ToXml(XmlLib.AddChildElement(xElement, "OpRanges"), "OpRange");
            }
            catch (PcfPumpException)
            {
                // PcfPumpExceptions pass through unchanged; any other exception is wrapped once in
                // a PcfPumpException.
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }
        //--------------------------------------------------------------------------

        /// <summary>
        /// Imports/Initialise the current Object from an <see cref="XmlElement"/>
        /// 
        /// When overriding this method in derived classes it is neccesary to overload <see cref="ToXml"/> as well
        /// </summary>
        /// <param name="xElement"></param>
        public void FromXml(XmlElement xElement)
        {
            // A null element leaves the set unchanged.
            if (xElement == null)
                return;

            try
            {
                // Properties are initialised first, then the ranges are loaded from the "OpRanges"
                // child using the element name that ToXml writes.
                XmlLib.InitObjectFromXmlElement(this, xElement);
                OpRanges.FromXml(XmlLib.GetChildElement(xElement, "OpRanges"), "OpRange");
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
        //--------------------------------------------------------------------------
        public static PcfObjectCategory GetObjectCategory(PcfOpRangeSetType opRangeSetType)
        {
            // The enum value is looked up as a field by its name, so it must be a named member.
            // The PcfObjectCategoryAttribute on that member gives the category, and None is
            // returned when the member has no such attribute.
            var fi = typeof(PcfOpRangeSetType).GetField(opRangeSetType.ToString());
            Object[] attrs = fi.GetCustomAttributes(typeof(PcfObjectCategoryAttribute), false);
            if (attrs.Length > 0)
                return ((PcfObjectCategoryAttribute)attrs[0]).ObjectCategory;
            return PcfObjectCategory.None;
        }
    }

} // End of namespace
