/*
 * Identifies an object in the chart hierarchy by a category plus a path of type/index pairs: curve
 * set, curve and point, or op-range set and op-range. Index fields start at -1 to mean "not set".
 * Each constructor fills a leading part of one of these paths. IsEqual compares every field
 * including the category; IsEquivalent compares the same path fields against a PcfObjectLink but
 * ignores the category. CanBeMappedTo compares only the part of the path that the identity's own
 * category reaches down to. CurveCollectionIndex carries a value only for IsoNpsh, IsoEta and
 * SystemCurve curve types.
 */
namespace ZennoRen.PCF.Common
{
    internal class PcfObjectIdentity
    {
        private PcfObjectCategory m_ObjectCategory;
        private PcfPumpCurveSetType m_CurveSetType;
        /// <summary>
        /// Indices a constructor does not set keep -1, and type fields it does not set keep their
        /// enum default. Equality checks therefore compare these defaults too.
        /// </summary>
        private int m_CurveSetCollectionIndex = -1;
        private PcfPumpCurveType m_CurveType;
        private int m_CurveCollectionIndex = -1;
        private PcfPumpPointType m_PointType;
        private int m_PointCollectionIndex = -1;
        private PcfOpRangeSetType m_OpRangeSetType;
        private int m_OpRangeSetCollectionIndex = -1;
        private PcfOpRangeType m_OpRangeType;
        private int m_OpRangeCollectionIndex = -1;

        public PcfObjectIdentity(PcfObjectCategory objectCategory)
        {
            ObjectCategory = objectCategory;
        }

        /// <summary>
        /// Identifies a curve-set-level object: only the category, the curve set type and its index
        /// are set.
        /// </summary>
        public PcfObjectIdentity(PcfObjectCategory objectCategory, PcfPumpCurveSetType curveSetType, int curveSetCollectionIndex)
        {
            ObjectCategory = objectCategory;
            CurveSetType = curveSetType;
            CurveSetCollectionIndex = curveSetCollectionIndex;
        }

        public PcfObjectIdentity(PcfObjectCategory objectCategory, PcfPumpCurveSetType curveSetType,
                                 int curveSetCollectionIndex, PcfPumpCurveType curveType, int curveCollectionIndex)
        {
            ObjectCategory = objectCategory;
            CurveSetType = curveSetType;
            CurveSetCollectionIndex = curveSetCollectionIndex;
            // CurveType must be assigned before CurveCollectionIndex. The index setter looks at
            // CurveType, and with the wrong type still in place it would store -1 instead of the
            // given index.
            CurveType = curveType;
            CurveCollectionIndex = curveCollectionIndex;
        }

        public PcfObjectIdentity(PcfObjectCategory objectCategory, PcfPumpCurveSetType curveSetType,
                                 int curveSetCollectionIndex, PcfPumpCurveType curveType, int curveCollectionIndex,
                                 PcfPumpPointType pointType, int pointCollectionIndex)
        {
            ObjectCategory = objectCategory;
            CurveSetType = curveSetType;
            CurveSetCollectionIndex = curveSetCollectionIndex;
            CurveType = curveType;
            CurveCollectionIndex = curveCollectionIndex;
            PointType = pointType;
            PointCollectionIndex = pointCollectionIndex;
        }

        public PcfObjectIdentity(PcfObjectCategory objectCategory, PcfOpRangeSetType opRangeSetType, int opRangeSetCollectionIndex)
        {
            ObjectCategory = objectCategory;
            OpRangeSetType = opRangeSetType;
            OpRangeSetCollectionIndex = opRangeSetCollectionIndex;
        }

        public PcfObjectIdentity(PcfObjectCategory objectCategory, PcfOpRangeSetType opRangeSetType,
                                 int opRangeSetCollectionIndex, PcfOpRangeType opRangeType, int opRangeCollectionIndex)
        {
            ObjectCategory = objectCategory;
            OpRangeSetType = opRangeSetType;
            OpRangeSetCollectionIndex = opRangeSetCollectionIndex;
            OpRangeType = opRangeType;
            OpRangeCollectionIndex = opRangeCollectionIndex;
        }

        public PcfObjectCategory ObjectCategory
        {
            get { return m_ObjectCategory; }
            set { m_ObjectCategory = value; }
        }

        public PcfPumpCurveSetType CurveSetType
        {
            get { return m_CurveSetType; }
            set { m_CurveSetType = value; }
        }

        public int CurveSetCollectionIndex
        {
            get { return m_CurveSetCollectionIndex; }
            set { m_CurveSetCollectionIndex = value; }
        }

        public PcfPumpCurveType CurveType
        {
            get { return m_CurveType; }
            set { m_CurveType = value; }
        }

        /// <summary>
        /// The index is meaningful only for IsoNpsh, IsoEta and SystemCurve. With CurveType IsoEta,
        /// setting 2 stores and returns 2. For any other type the setter stores -1 and the getter
        /// returns -1. If CurveType is changed after the index was stored, the getter follows the
        /// new type: it returns -1 for other types and the stored value again once one of the three
        /// is restored.
        /// </summary>
        public int CurveCollectionIndex
        {
            get 
            {
                switch (CurveType)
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
                switch (CurveType)
                {
                    case PcfPumpCurveType.IsoNpsh:
                    case PcfPumpCurveType.IsoEta:
                    case PcfPumpCurveType.SystemCurve:
                        m_CurveCollectionIndex = value;
                        break;
                    default:
                        m_CurveCollectionIndex = -1;
                        break;
                }
            }
        }

        public PcfPumpPointType PointType
        {
            get { return m_PointType; }
            set { m_PointType = value; }
        }

        public int PointCollectionIndex
        {
            get { return m_PointCollectionIndex; }
            set { m_PointCollectionIndex = value; }
        }

        public PcfOpRangeSetType OpRangeSetType
        {
            get { return m_OpRangeSetType; }
            set { m_OpRangeSetType = value; }
        }

        public int OpRangeSetCollectionIndex
        {
            get { return m_OpRangeSetCollectionIndex; }
            set { m_OpRangeSetCollectionIndex = value; }
        }

        public PcfOpRangeType OpRangeType
        {
            get { return m_OpRangeType; }
            set { m_OpRangeType = value; }
        }

        public int OpRangeCollectionIndex
        {
            get { return m_OpRangeCollectionIndex; }
            set { m_OpRangeCollectionIndex = value; }
        }

        /// <summary>
        /// Returns false for null. Each later comparison runs only while all earlier ones matched,
        /// so the result is true only if all eleven fields agree.
        /// </summary>
        public bool IsEqual(PcfObjectIdentity objectIdentity)
        {
            if (objectIdentity == null)
            {
                return false;
            }

            bool blnIsEqual = this.ObjectCategory == objectIdentity.ObjectCategory;
            if (blnIsEqual) blnIsEqual = this.CurveSetType == objectIdentity.CurveSetType;
            if (blnIsEqual) blnIsEqual = this.CurveSetCollectionIndex == objectIdentity.CurveSetCollectionIndex;
            if (blnIsEqual) blnIsEqual = this.CurveType == objectIdentity.CurveType;
            // This compares through the property rather than the field, so for curve types without
            // an index both sides read -1 even if their stored fields differ.
            if (blnIsEqual) blnIsEqual = this.CurveCollectionIndex == objectIdentity.CurveCollectionIndex;
            if (blnIsEqual) blnIsEqual = this.PointType == objectIdentity.PointType;
            if (blnIsEqual) blnIsEqual = this.PointCollectionIndex == objectIdentity.PointCollectionIndex;
            if (blnIsEqual) blnIsEqual = this.OpRangeSetType == objectIdentity.OpRangeSetType;
            if (blnIsEqual) blnIsEqual = this.OpRangeSetCollectionIndex == objectIdentity.OpRangeSetCollectionIndex;
            if (blnIsEqual) blnIsEqual = this.OpRangeType == objectIdentity.OpRangeType;
            if (blnIsEqual) blnIsEqual = this.OpRangeCollectionIndex == objectIdentity.OpRangeCollectionIndex;

            return blnIsEqual;
        }

        /// <summary>
        /// Same chain of comparisons as IsEqual, except the category is skipped. An identity and a
        /// link of different categories can therefore still be equivalent.
        /// </summary>
        public bool IsEquivalent(PcfObjectLink objectLink)
        {
            if (objectLink == null)
            {
                return false;
            }
            bool blnIsEqual = this.CurveSetType == objectLink.CurveSetType;
            if (blnIsEqual) blnIsEqual = this.CurveSetCollectionIndex == objectLink.CurveSetCollectionIndex;
            if (blnIsEqual) blnIsEqual = this.CurveType == objectLink.CurveType;
            if (blnIsEqual) blnIsEqual = this.CurveCollectionIndex == objectLink.CurveCollectionIndex;
            if (blnIsEqual) blnIsEqual = this.PointType == objectLink.PointType;
            if (blnIsEqual) blnIsEqual = this.PointCollectionIndex == objectLink.PointCollectionIndex;
            if (blnIsEqual) blnIsEqual = this.OpRangeSetType == objectLink.OpRangeSetType;
            if (blnIsEqual) blnIsEqual = this.OpRangeSetCollectionIndex == objectLink.OpRangeSetCollectionIndex;
            if (blnIsEqual) blnIsEqual = this.OpRangeType == objectLink.OpRangeType;
            if (blnIsEqual) blnIsEqual = this.OpRangeCollectionIndex == objectLink.OpRangeCollectionIndex;

            return blnIsEqual;
        }

        /// <summary>
        /// Decides by this identity's category how much of the path must match the link. Ppc and
        /// Char accept any non-null link. Every other listed category compares fields from the top
        /// of its path down to its own level. Categories not listed return false.
        /// </summary>
        public bool CanBeMappedTo(PcfObjectLink objectLink)
        {
            if (objectLink == null)
            {
                return false;
            }
            switch (ObjectCategory)
            {
                case PcfObjectCategory.Ppc:
                case PcfObjectCategory.Char:
                    return true;

                // Point categories need the full curve path to match — set type and index, curve
                // type and index — plus the point type and point index. The op-range fields are
                // ignored.
                case PcfObjectCategory.CharSpecificPoint:
                case PcfObjectCategory.CharPumpCurveSpecificPoint:
                case PcfObjectCategory.IsoEtaCurveSpecificPoint:
                case PcfObjectCategory.SystemCurveSpecificPoint:
                    if (this.CurveSetType == objectLink.CurveSetType)
                    {
                        if (this.CurveSetCollectionIndex == objectLink.CurveSetCollectionIndex)
                        {
                            if (this.CurveType == objectLink.CurveType)
                            {
                                if (this.CurveCollectionIndex == objectLink.CurveCollectionIndex)
                                {
                                    if (this.PointType == objectLink.PointType) return this.PointCollectionIndex == objectLink.PointCollectionIndex;
                                }
                            }
                        }
                    }
                    break;

                // An op-range set matches on its type and index alone. All curve and point fields
                // are ignored.
                case PcfObjectCategory.CharOpRangeSet:
                    if (this.OpRangeSetType == objectLink.OpRangeSetType)
                    {
                        return this.OpRangeSetCollectionIndex == objectLink.OpRangeSetCollectionIndex;
                    }
                    break;

                // An op-range additionally needs its own type and index to match, below the
                // matching op-range set.
                case PcfObjectCategory.CharOpRange:
                    if (this.OpRangeSetType == objectLink.OpRangeSetType)
                    {
                        if (this.OpRangeSetCollectionIndex == objectLink.OpRangeSetCollectionIndex)
                        {
                            if (this.OpRangeType == objectLink.OpRangeType)
                                return this.OpRangeCollectionIndex == objectLink.OpRangeCollectionIndex;
                        }
                    }
                    break;

                // Curve-set categories compare only the curve set type and index, so any link
                // under that set maps to it.
                case PcfObjectCategory.CharCurveSet:
                case PcfObjectCategory.IsoEtaCurveSet:
                case PcfObjectCategory.SystemCurveSet:
                    if (this.CurveSetType == objectLink.CurveSetType)
                    {
                        return this.CurveSetCollectionIndex == objectLink.CurveSetCollectionIndex;
                    }
                    break;

                // Curve categories compare the set and the curve but not the point fields. For
                // curve types without an index, CurveCollectionIndex is -1 on the identity side.
                case PcfObjectCategory.CharPumpCurve:
                case PcfObjectCategory.IsoEtaCurve:
                case PcfObjectCategory.SystemCurve:
                    if (this.CurveSetType == objectLink.CurveSetType)
                    {
                        if (this.CurveSetCollectionIndex == objectLink.CurveSetCollectionIndex)
                        {
                            if (this.CurveType == objectLink.CurveType)
                                return (this.CurveCollectionIndex == objectLink.CurveCollectionIndex);
                        }
                    }
                    break;
            }
            // Reached when a nested check failed, or when the category has no case in the switch.
            return false;
        }
    }
}
