/*
 * Identifies a target object in the pump curve data by a link type plus type/index pairs for curve
 * set, curve, point, operating range set and operating range, together with an anchor position.
 * Its values are exchanged with XML through XmlLib, with each property marked Persist written as
 * an attribute. Instances are built from a link type alone, from a PcfObjectIdentity, or from
 * every field given explicitly. IsEqualData compares two links, and
 * TargetObjectDefinesSymbolProperties sorts link types into two groups.
 */
using System;
using ZennoRen.NLib.Common;
using System.Xml;

namespace ZennoRen.PCF.Common
{
    internal class PcfObjectLink : IXmlIO
    {
        PcfObjectLinkType m_LinkType;
        PcfPumpCurveSetType m_CurveSetType;
        /// <summary>
        /// Each collection index starts at -1, so a link built from the link type alone carries -1
        /// for every index until it is set or read from XML.
        /// </summary>
        int m_CurveSetCollectionIndex = -1;
        PcfPumpCurveType m_CurveType;
        int m_CurveCollectionIndex = -1;
        PcfPumpPointType m_PointType;
        int m_PointCollectionIndex = -1;
        PcfOpRangeSetType m_OpRangeSetType;
        int m_OpRangeSetCollectionIndex = -1;
        PcfOpRangeType m_OpRangeType;
        int m_OpRangeCollectionIndex = -1;
        PcfAnchorPosition m_ObjectAnchorPos;

		/// <summary>
		/// Leaves every index at -1 and every enum field at its default value; FromXml in
		/// PcfLegendBox uses this with PcfObjectLinkType.None and then fills the fields from XML.
		/// </summary>
		public PcfObjectLink(PcfObjectLinkType linkType)
		{
			m_LinkType = linkType;
		}

		/// <summary>
		/// Copies each type/index pair from the identity and fixes the anchor position to
		/// PcfAnchorPosition.None.
		/// </summary>
		public PcfObjectLink(PcfObjectLinkType linkType, PcfObjectIdentity objectIdentity) : 
				this(linkType, objectIdentity.CurveSetType, objectIdentity.CurveSetCollectionIndex,
						objectIdentity.CurveType, objectIdentity.CurveCollectionIndex,
						objectIdentity.PointType, objectIdentity.PointCollectionIndex,
						objectIdentity.OpRangeSetType, objectIdentity.OpRangeSetCollectionIndex,
						objectIdentity.OpRangeType, objectIdentity.OpRangeCollectionIndex,
						PcfAnchorPosition.None)
        {
        }

		public PcfObjectLink(PcfObjectLinkType linkType, PcfPumpCurveSetType curveSetType, int curveSetCollectionIndex,
				PcfPumpCurveType curveType, int curveCollectionIndex,
				PcfPumpPointType pointType, int pointCollectionIndex,
				PcfOpRangeSetType opRangeSetType, int opRangeSetCollectionIndex,
				PcfOpRangeType opRangeType, int opRangeCollectionIndex,
				PcfAnchorPosition objectAnchorPos)
		{
			// Values go through the property setters, so CurveType must be assigned before
			// CurveCollectionIndex; swapped, the index setter would still see the old curve type
			// and could store -1 instead.
			this.LinkType = linkType;
			this.CurveSetType = curveSetType;
			this.CurveSetCollectionIndex = curveSetCollectionIndex;
			this.CurveType = curveType;
			this.CurveCollectionIndex = curveCollectionIndex;
			this.PointType = pointType;
			this.PointCollectionIndex = pointCollectionIndex;
			this.OpRangeSetType = opRangeSetType;
			this.OpRangeSetCollectionIndex = opRangeSetCollectionIndex;
			this.OpRangeType = opRangeType;
			this.OpRangeCollectionIndex = opRangeCollectionIndex;
			this.ObjectAnchorPos = objectAnchorPos;
		}

		[Persist(IsXmlAttribute = true)]
		public PcfObjectLinkType LinkType
        {
            get { return m_LinkType; }
            set { m_LinkType = value; }
        }

		[Persist(IsXmlAttribute = true)]
		public PcfPumpCurveSetType CurveSetType
        {
            get { return m_CurveSetType; }
            set { m_CurveSetType = value; }
        }

		[Persist(IsXmlAttribute = true)]
		public int CurveSetCollectionIndex
        {
            get { return m_CurveSetCollectionIndex; }
            set { m_CurveSetCollectionIndex = value; }
        }

		[Persist(IsXmlAttribute = true)]
		public PcfPumpCurveType CurveType
		{
			get { return m_CurveType; }
			set { m_CurveType = value; }
		}

		[Persist(IsXmlAttribute = true)]
		public int CurveCollectionIndex
		{
			// Islink for points uses also the point list index attribute!
			get
			{
				// The index is only meaningful for IsoNpsh, IsoEta and SystemCurve curves.
				// Example: with CurveType IsoEta and the index set to 3, this returns 3; after
				// CurveType changes to another type it returns -1 while the field still holds 3,
				// and switching back to IsoEta returns 3 again.
				switch (this.CurveType)
				{
					case PcfPumpCurveType.IsoNpsh:
					case PcfPumpCurveType.IsoEta:
					case PcfPumpCurveType.SystemCurve:
						return m_CurveCollectionIndex;
				}
				return -1;
			}
			set
			{
				// Storing -1 for any other curve type means a value set before CurveType is one of
				// the three indexed types is lost, so callers must set CurveType first.
				switch (this.CurveType)
				{
					case PcfPumpCurveType.IsoNpsh:
					case PcfPumpCurveType.IsoEta:
					case PcfPumpCurveType.SystemCurve:
						m_CurveCollectionIndex = value;
						return;
				}
				m_CurveCollectionIndex = -1;
			}
		}

		[Persist(IsXmlAttribute = true)]
		public PcfPumpPointType PointType
        {
            get { return m_PointType; }
            set { m_PointType = value; }
        }

		[Persist(IsXmlAttribute = true)]
		public int PointCollectionIndex
        {
            get { return m_PointCollectionIndex; }
            set { m_PointCollectionIndex = value; }
        }

		[Persist(IsXmlAttribute = true)]
		public PcfOpRangeSetType OpRangeSetType
        {
            get { return m_OpRangeSetType; }
            set { m_OpRangeSetType = value; }
        }

		[Persist(IsXmlAttribute = true)]
		public int OpRangeSetCollectionIndex
        {
            get { return m_OpRangeSetCollectionIndex; }
            set { m_OpRangeSetCollectionIndex = value; }
        }

		[Persist(IsXmlAttribute = true)]
		public PcfOpRangeType OpRangeType
        {
            get { return m_OpRangeType; }
            set { m_OpRangeType = value; }
        }

		[Persist(IsXmlAttribute = true)]
		public int OpRangeCollectionIndex
        {
            get { return m_OpRangeCollectionIndex; }
            set { m_OpRangeCollectionIndex = value; }
        }

		[Persist(IsXmlAttribute = true)]
		public PcfAnchorPosition ObjectAnchorPos
		{
			get { return m_ObjectAnchorPos; }
			set { m_ObjectAnchorPos = value; }
		}

		public bool IsEqualData(PcfObjectLink objectLink)
		{
			// A null argument counts as not equal instead of throwing.
			if ( objectLink == null)
			{
				return false;
			}
			// Fields are compared one after another, and once one differs the rest are skipped.
			// ObjectAnchorPos is not compared, so links that differ only in anchor position count
			// as equal, and CurveCollectionIndex is compared through its getter, so both sides
			// read -1 for unindexed curve types.
			bool isEqual = this.LinkType == objectLink.LinkType;
			if (isEqual)
				isEqual = this.CurveSetType == objectLink.CurveSetType;
			if (isEqual)
				isEqual = this.CurveSetCollectionIndex == objectLink.CurveSetCollectionIndex;
			if (isEqual)
				isEqual = this.CurveType == objectLink.CurveType;
			if (isEqual)
				isEqual = this.CurveCollectionIndex == objectLink.CurveCollectionIndex;
			if (isEqual)
				isEqual = this.PointType == objectLink.PointType;
			if (isEqual)
				isEqual = this.PointCollectionIndex == objectLink.PointCollectionIndex;
			if (isEqual)
				isEqual = this.OpRangeSetType == objectLink.OpRangeSetType;
			if (isEqual)
				isEqual = this.OpRangeSetCollectionIndex == objectLink.OpRangeSetCollectionIndex;
			if (isEqual)
				isEqual = this.OpRangeType == objectLink.OpRangeType;
			if (isEqual)
				isEqual = this.OpRangeCollectionIndex == objectLink.OpRangeCollectionIndex;
			return isEqual;
		}

		/// <summary>
		/// Some Legend Boxes can also be links, and they only work with given
		/// variables (Variable %Q/%H...) in their Text - not by full text replacement
		/// by the user). For such situations this function has to return false! 
		/// </summary>
		public bool TargetObjectDefinesSymbolProperties
        {
            get
            {
				// Returns true only for PumpCurve, PumpCurveSpecificPoint and OpRange links, and
				// false for every other link type.
				switch (this.LinkType)
				{
					case PcfObjectLinkType.PumpCurve:
					case PcfObjectLinkType.PumpCurveSpecificPoint:
					case PcfObjectLinkType.OpRange:
						return true;
				}
				return false;
             }
        }

        #region IXmlIO

        public void ToXml(XmlElement xElement)
        {
            try
            {
				// A PcfPumpException is rethrown unchanged and any other exception is wrapped in
				// one, so callers only need to catch PcfPumpException.
				XmlLib.WriteObjectToXmlElement(this, xElement);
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

		public void FromXml(XmlElement xElement)
        {
            // A null element returns at once and leaves the current values as they are.
            if (xElement == null)
            {
                return;
            }
            try
            {
				XmlLib.InitObjectFromXmlElement(this, xElement);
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
