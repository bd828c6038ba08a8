/*
 * Models one operating range on a pump chart as an ordered collection of segments. The top curve
 * and top BEP come from the first segment, and the bottom curve and bottom BEP from the last. Its
 * outline is built on first access by uniting the segment polygons with Clipper on scaled integer
 * coordinates, optionally adding bridge polygons between neighbours that don't overlap, and is
 * cached until ClearXYOpRangePolygons is called. Drawing, hit tests and anchor angles all need a
 * coordinate area from LinkToCrdArea or SetCrdArea first. Persist-marked properties, the two
 * display property sets and the segments go to and from XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Reflection;

using ZennoRen.PCF.Common;
using ZennoRen.NLib.Common;
using System.Drawing.Drawing2D;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// PcfOpRange
    /// </summary>
    internal class PcfOpRange : PcfBase, IPcfObjectLinkTarget, ICrdAreaObject, IXmlIO
    {
        #region --------------- local fields ---------------------------------------------

        /// <summary>
        /// Owning set. The setter below detaches this range from the old set's OpRanges list but
        /// never adds it to the new set's list, so the caller must add it there.
        /// </summary>
        private PcfOpRangeSet m_ParentOpRangeSet;
        private PcfOpRangeType m_OpRangeType;
        private PcfOpRangeShape m_OpRangeShape;
        private PcfPumpDataOrigin m_DataOrigin;
        /// <summary>
        /// Read only while the outline is built. Changing it has no effect until the cached
        /// polygons are cleared and rebuilt.
        /// </summary>
        bool m_MergeNonOverlappingSegments;

        /// <summary>
        /// Order matters: index 0 supplies TopXYCurve and TopBEP, and the last index supplies
        /// BottomXYCurve and BottomBEP.
        /// </summary>
        private PcfOpRangeSegmentCollection m_OpRangeSegments;
        /// <summary>
        /// Set by pCreateXYOpRangePolygons when at least one bridge polygon between successive
        /// segments went into the union. It reflects the last build only.
        /// </summary>
        bool m_IsMergeSegments;
        /// <summary>
        /// Cached outline. Null means not built yet or cleared. It also stays null when the build
        /// yields nothing, and then every access runs the build again.
        /// </summary>
        XYPolygon[] m_XYOpRangePolygons;

        /// <summary>
        /// Stays null until LinkToCrdArea or SetCrdArea is called. Draw returns early and
        /// GetAnchorPosition returns None while it is null.
        /// </summary>
        private CrdArea m_CrdArea;


        #endregion


        #region --------------- Constructor ---------------------------------------------

        /// <summary>
        /// Constructor for factory
        /// </summary>
        internal PcfOpRange()
            : this(PcfOpRangeType.None, PcfOpRangeShape.None, PcfPumpDataOrigin.None,
                   UnitGroupName.None, UnitGroupName.None, UnitClassName.None, UnitClassName.None, UnitSign.None, UnitSign.None)
        { }

        /// <summary>
        /// The segment collection is created with this range as its owner before any property is
        /// assigned, so OpRangeSegments is never null.
        /// </summary>
        public PcfOpRange(PcfOpRangeType opRangeType, PcfOpRangeShape opRangeShape, PcfPumpDataOrigin dataOrigin,
            UnitGroupName xUnitGroupName, UnitGroupName yUnitGroupName, UnitClassName xUnitClassName,
            UnitClassName yUnitClassName, UnitSign xUnitSign, UnitSign yUnitSign)
        {
            m_OpRangeSegments = new PcfOpRangeSegmentCollection(this);

            OpRangeType = opRangeType;
            OpRangeShape = opRangeShape;
            DataOrigin = dataOrigin;

            XUnitGroupName = xUnitGroupName;
            YUnitGroupName = yUnitGroupName;
            XUnitClassName = xUnitClassName;
            YUnitClassName = yUnitClassName;
            XUnitSign = xUnitSign;
            YUnitSign = yUnitSign;
        }

        #endregion


        #region --------------- Properties ---------------------------------------------

        public PcfOpRangeSet ParentOpRangeSet
        {
            get { return m_ParentOpRangeSet; }
            set
            {
                // This reference check stops a reassignment of the same set from removing the
                // range from that set's list.
                if (Object.ReferenceEquals(m_ParentOpRangeSet, value)) { return; }

                if (m_ParentOpRangeSet != null)
                {
                    // Only the old set's list is changed here. m_ParentOpRangeSet is assigned
                    // afterwards, so the range is out of the old list before it points elsewhere.
                    m_ParentOpRangeSet.OpRanges.Remove(this);
                }
                m_ParentOpRangeSet = value;
            }
        }

        public Boolean IsParentOpRangeSet
        {
            get { return (m_ParentOpRangeSet != null); }
        }

        /// <summary>
        /// Unlike the ParentOpRangeSet setter, this only drops the reference and leaves the range
        /// in the set's OpRanges list.
        /// </summary>
        public void ClearParent()
        {
            m_ParentOpRangeSet = null;
        }

        [Persist(IsXmlAttribute = true)]
        public PcfOpRangeType OpRangeType
        {
            get { return m_OpRangeType; }
            set { m_OpRangeType = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public PcfOpRangeShape OpRangeShape
        {
            get { return m_OpRangeShape; }
            set { m_OpRangeShape = value; }
        }

        private String m_OpRangeName = "";
        [PcfDataItem(PcfDataItemGroup.OpRange, "RangeName",
           "Name of Range.")]
        [Persist(IsXmlAttribute = true)]
        public String OpRangeName
        {
            get { return m_OpRangeName; }
            set { m_OpRangeName = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public PcfPumpDataOrigin DataOrigin
        {
            get { return m_DataOrigin; }
            set { m_DataOrigin = value; }
        }

        /// <summary>
        /// Redeclares the base ZOrder so it carries the Persist attribute and is written as an XML
        /// attribute. Reads and writes still go to the base value.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public int ZOrder
        {
            get { return base.ZOrder; }
            set { base.ZOrder = value; }
        }

        public bool MergeNonOverlappingSegments
        {
            get { return m_MergeNonOverlappingSegments; }
            set { m_MergeNonOverlappingSegments = value; }
        }

        // Item to format OpRange
        [Persist]
        public String FormatSettings
        {
            get { return m_FormatSettings; }
            set { m_FormatSettings = value; }
        }

        /// <summary>
        /// The three Show flags have no fields of their own. Each reads its key from the
        /// FormatSettings string, and setting one rewrites that string through ListLib.SetValP, so
        /// the flags persist with FormatSettings.
        /// </summary>
        public bool ShowBEPMax
        {
            get { return ListLib.GetValP(m_FormatSettings, "ShowBEPMax", true); }
            set { ListLib.SetValP(ref m_FormatSettings, "ShowBEPMax", value); }
        }
        public bool ShowBEPMin
        {
            get { return ListLib.GetValP(m_FormatSettings, "ShowBEPMin", true); }
            set { ListLib.SetValP(ref m_FormatSettings, "ShowBEPMin", value); }
        }
        public bool ShowBEPStage
        {
            get { return ListLib.GetValP(m_FormatSettings, "ShowBEPStage", true); }
            set { ListLib.SetValP(ref m_FormatSettings, "ShowBEPStage", value); }
        }

        /// <summary>
        /// Starts empty, so every Show flag reads whatever GetValP gives for a missing key; true is
        /// passed in that case.
        /// </summary>
        private string m_FormatSettings = "";

        public DisplayProperties DisplayPropOpRange
        {
            get { return m_DisplayPropOpRange; }
            set { m_DisplayPropOpRange = value; }
        }
        DisplayProperties m_DisplayPropOpRange = new DisplayProperties();


        public DisplayProperties DisplayPropSegment
        {
            get { return m_DisplayPropSegment; }
            set { m_DisplayPropSegment = value; }
        }
        DisplayProperties m_DisplayPropSegment = new DisplayProperties();


        /* Auxilliary properties */

        public XYCurve TopXYCurve
        {
            // Null when there are no segments. Every derived value below (flows, anchors, angles)
            // checks for that null.
            get { return (OpRangeSegments.Count <= 0) ? null : OpRangeSegments[0].TopXYCurve; }
        }
        public XYSinglePoint TopBEP
        {
            get { return (OpRangeSegments.Count <= 0) ? null : OpRangeSegments[0].TopBEP; }
        }
        public XYCurve BottomXYCurve
        {
            // Taken from the last segment, so with a single segment the top and bottom curves come
            // from the same segment.
            get { return (OpRangeSegments.Count <= 0) ? null : OpRangeSegments[OpRangeSegments.Count - 1].BottomXYCurve; }
        }
        public XYSinglePoint BottomBEP
        {
            get { return (OpRangeSegments.Count <= 0) ? null : OpRangeSegments[OpRangeSegments.Count - 1].BottomBEP; }
        }


        [PcfDataItem(PcfDataItemGroup.OpRange, "",
            "Minimum flow.",
             UnitGroupNameKey = "PumpFlow")]
        public double MinFlow
        {
            get
            {
                // Only the top curve's x range is used, so the bottom curve never widens MinFlow
                // or MaxFlow. With no segments the result is 0.
                return (TopXYCurve == null) ? 0 : TopXYCurve.XMin;
            }
        }

        [PcfDataItem(PcfDataItemGroup.OpRange, "",
            "Maximum flow.",
             UnitGroupNameKey = "PumpFlow")]
        public double MaxFlow
        {
            get
            {
                return (TopXYCurve == null) ? 0 : TopXYCurve.XMax;
            }
        }

        [PcfDataItem(PcfDataItemGroup.OpRange, "",
            "Minimum stage number.")]
        public int MinStageNumber
        {
            get
            {
                // Both stage numbers are delegated to the segment collection, which works them out
                // over its segments.
                return this.OpRangeSegments.MinStageNumber;
            }
        }

        [PcfDataItem(PcfDataItemGroup.OpRange, "",
            "Maximum stage number.")]
        public int MaxStageNumber
        {
            get
            {
                return this.OpRangeSegments.MaxStageNumber;
            }
        }

        /// <summary>
        /// Collection of singelton ClosedCurveSegments.
        /// </summary>
        public PcfOpRangeSegmentCollection OpRangeSegments
        {
            get { return m_OpRangeSegments; }
        }

        /// <summary>
        /// Returns the index position of this object in the parents collection.
        /// </summary>
        public Int32 CollectionIndex
        {
            get
            {
                // Returns -1 without a parent. With a parent it is the position in the parent's
                // list, so it shifts when earlier ranges are removed.
                return (IsParentOpRangeSet) ? ParentOpRangeSet.OpRanges.IndexOf(this) : -1;
            }
        }

        #endregion

        [PcfDataItem(PcfDataItemGroup.OpRange, "",
            "Name of object.")]
        public override string ObjectName
        {
            get
            {
                return String.Format("Range {0}", OpRangeName);
            }
        }

        public String ObjectName_OpRangeType
        {
            get { return String.Format("Range {0}  ({1})", OpRangeName, OpRangeType); }
        }


        public override PcfObjectCategory ObjectCategory
        {
            get
            {
                // Looks the category up from the attribute on the current OpRangeType enum field,
                // so changing the type changes the category.
                return PcfOpRange.GetObjectCategory(this.OpRangeType);
            }
        }


        #region --------------- Public Methods ---------------------------------------------

        public override PcfObjectIdentity GetObjectIdentity()
        {
            // The identity combines the parent set's type and index with this range's type and
            // index. Moving either the set or the range within its collection therefore changes
            // the identity.
            if (IsParentOpRangeSet)
            {
                return new PcfObjectIdentity(ObjectCategory, ParentOpRangeSet.OpRangeSetType, ParentOpRangeSet.CollectionIndex,
                            OpRangeType, this.CollectionIndex);
            }
            else
            {
                // A range that isn't attached to a set has no identity and throws instead of
                // returning null.
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Using this method not supported without valid ParentOpRangeSet."));
            }
        }

        public PcfObjectLink GetObjectLink()
        {
            if (IsParentOpRangeSet)
            {
                PcfOpRangeSetType parentOpRangeSetType = this.ParentOpRangeSet.OpRangeSetType;
                // Links exist only for ranges inside a Speed set. Every other set type gets null,
                // and callers must accept that.
                switch (parentOpRangeSetType)
                {
                    case PcfOpRangeSetType.Speed:
                        return new PcfObjectLink(PcfObjectLinkType.OpRange, GetObjectIdentity());

                    default:
                        // At present no OpRanges Object Link in other sets.
                        return null;
                }
            }
            else
            {
                // As with GetObjectIdentity, a missing parent throws instead of returning null.
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Using this method not supported without valid ParentCurveSet."));
            }
        }

        /// <summary>
        /// Get legend box item display properties.
        /// </summary>
        public DisplayPropertiesSymbol GetLegendBoxItemDisplayPropSymbol()
        {
            // Builds a fixed 3 mm filled square whose fill and line colors are copied from
            // DisplayPropOpRange when called, so later color changes need a new call.
            return new DisplayPropertiesSymbol()
            {
                SymbolShape = SymbolShape.SquareFill,
                SymbolSizeMM = 3f,
                FillColor = DisplayPropOpRange.FillColor,
                Color = DisplayPropOpRange.Color,
                PenWidthMM = 0.1f,
                DashStyle = DashStyle.Solid,
                LineSegVisible = false
            };
        }

        /// <summary>
        /// Meaningful only after XYOpRangePolygons has been read at least once since the last
        /// clear.
        /// </summary>
        public bool IsMergeSegments
        {
            get { return m_IsMergeSegments; }
        }


        public XYPolygon[] XYOpRangePolygons
        {
            get
            {
                // Builds the outline on first access. Segment edits, MergeNonOverlappingSegments
                // changes and FromXml don't reset this cache, so callers must call
                // ClearXYOpRangePolygons after such changes.
                if (m_XYOpRangePolygons == null)
                {
                    m_XYOpRangePolygons = pCreateXYOpRangePolygons();
                }
                return m_XYOpRangePolygons;
            }
        }


        public void ClearXYOpRangePolygons()
        {
            m_XYOpRangePolygons = null;
        }

        private XYPolygon[] pCreateXYOpRangePolygons()
        {
            // Reset first so the flag reflects only this build, including the early returns below.
            m_IsMergeSegments = false;
            if (OpRangeSegments.Count == 0) { return null; }
            // A single segment needs no union. Its own polygon is returned in a one-element array
            // and skips the Clipper round trip and its truncation.
            if (OpRangeSegments.Count == 1)
            {
                return (new XYPolygon[] { OpRangeSegments[0].XYPolygon });
            }

            // compute conversion factor
            double xMax = this.OpRangeSegments[0].TopXYCurve.XMax;
            // The scales depend only on the top curve of the first segment. They assume both of
            // its maxima are nonzero; a zero gives an infinite or NaN scale.
            double yMax = this.OpRangeSegments[0].TopXYCurve.YMax;
            double relation = yMax / xMax;  // relate boundaries to build weighted scaling factor
            // This simplifies to 1000 / xMax, so both axes map the first top curve's maximum to
            // 1000. Example: xMax 200 and yMax 50 give xScale 5 and yScale 20, and the point (200,
            // 50) becomes (1000, 1000).
            double xScale = 1000.0 * relation / yMax;
            double yScale = (1000.0) / (yMax);

            List<List<Int64Point>> clipperPolygonList = new List<List<Int64Point>>();
            int s;
            int s2;
            // s2 is always s + 1, the segment after s, and it passes the last index on the final
            // pass; the s2 < Count test guards that.
            for (s = 0, s2 = 1; s < OpRangeSegments.Count; s++, s2++)
            {
                XYPolygon xyPolygon = OpRangeSegments[s].XYPolygon;
                List<Int64Point> clPolygon = pCreateClipperPolygon(xyPolygon, xScale, yScale);
                clipperPolygonList.Add(clPolygon);

                // do union for all still not overlapping segments
                if (MergeNonOverlappingSegments && s2 < OpRangeSegments.Count &&
                    !OpRangeSegments[s].SuccsessiveSegmentOverlaps(OpRangeSegments[s2]))
                {
                    xyPolygon = OpRangeSegments[s].CreateMergeXYPolygonSuccessive(OpRangeSegments[s2]);
                    // A null bridge is skipped, so those two segments may stay separate polygons
                    // in the result.
                    if (xyPolygon != null)
                    {
                        clPolygon = pCreateClipperPolygon(xyPolygon, xScale, yScale);
                        clipperPolygonList.Add(clPolygon);
                        m_IsMergeSegments = true;
                    }
                }
            }

            // do polygon union
            List<List<Int64Point>> clipperSolution = new List<List<Int64Point>>();
            Clipper clipper = new Clipper();
            // Every segment polygon and bridge goes in as a subject, and the union with NonZero
            // fill melts overlapping shapes into single outlines. Disjoint shapes come back as
            // separate polygons.
            clipper.AddPolygons(clipperPolygonList, PolyType.ptSubject);
            if (!clipper.Execute(ClipType.ctUnion, clipperSolution,
                    PolyFillType.pftNonZero, PolyFillType.pftNonZero)) 
            { 
                // A failed union returns null, not the unmerged segments. Draw then draws no range
                // outline but still draws segments and BEPs.
                return null;
            };
            if (clipperSolution.Count == 0) { return null; }

            XYPolygon[] XYClipperPolygons = new XYPolygon[clipperSolution.Count];

            // Convert Clipper points into corresponding XYPolygonPoint points
            int c = 0;
            foreach (var newPoly in clipperSolution)
            {
                XYPolygon xyPolgy = new XYPolygon();
                foreach (Int64Point p in newPoly)
                {
                    // Dividing by the same scales returns to chart units. Because the forward step
                    // truncated, each coordinate can be off by up to xMax/1000 or yMax/1000. With
                    // xScale 5, an x of 12.39 goes to 61 and comes back as 12.2.
                    xyPolgy.PolygonPoints.Add(new XYCurvePoint(p.X / xScale, p.Y / yScale));
                }
                XYClipperPolygons[c] = xyPolgy;
                c++;
            }
            return XYClipperPolygons;
        }

        private List<Int64Point> pCreateClipperPolygon(XYPolygon xyPolygon, double xScale, double yScale)
        {
            List<Int64Point> clPolygon = new List<Int64Point>();
            foreach (var p in xyPolygon.PolygonPoints)
            {
                // The cast truncates toward zero, so (12.39, 3.07) at scales 5 and 20 becomes (61,
                // 61).
                clPolygon.Add(new Int64Point((long)(p.X * xScale), (long)(p.Y * yScale)));
            }
            return clPolygon;
        }


        /// <summary>
        /// Check whether a given worldPos is within this object.
        /// </summary>
        public bool FindFromXY(float worldPosX, float worldPosY)
        {
            // Tests each segment polygon, not the merged outline, so a point that falls only
            // inside a bridge area between segments doesn't count as a hit. Segments without a
            // polygon are skipped.
            foreach (PcfOpRangeSegment s in OpRangeSegments)
            {
                if (s.XYPolygon != null && s.XYPolygon.FindFromXY_ByWorldConversion(this.CrdArea, worldPosX, worldPosY))
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// Check whether a given rect (world coord) is within this object.
        /// </summary>
        public bool FindFromBox(RectangleWorld rectWorld)
        {
            // Like FindFromXY, this checks segment polygons one by one and returns true on the
            // first match.
            foreach (PcfOpRangeSegment s in OpRangeSegments)
            {
                if (s.XYPolygon != null && s.XYPolygon.FindFromBox_ByWorldConversion(this.CrdArea, rectWorld))
                { return true; }
            }
            return false;
        }

        public void Draw(Graphics gfx)
        {
            // Color.Empty is passed through to every drawing call as the swap color.
            Draw(gfx, Color.Empty);
        }

        public void Draw(Graphics gfx, Color swapColor)
        {
            // Without a coordinate area nothing can be mapped, so the method returns before
            // building or drawing anything.
            if (CrdArea == null) { return; }

            // Draw OpRange
            XYPolygon[] xyPolygons = this.XYOpRangePolygons;
            if (xyPolygons != null)
            {
                foreach (var xyPol in xyPolygons)
                {
                    // Each outline polygon gets DisplayPropOpRange assigned before drawing, so its
                    // own display setting is replaced on every draw.
                    xyPol.DisplayProp = DisplayPropOpRange;
                    xyPol.Draw(gfx, this.CrdArea, swapColor);
                }
            }

            // Draw segments
            if (DisplayPropSegment.Visible)
            {
                // Segment outlines are drawn after the range outline so they appear on top of it.
                foreach (PcfOpRangeSegment s in this.OpRangeSegments)
                {
                    s.Draw(gfx, this.CrdArea, DisplayPropSegment, swapColor);
                }
            }

            // With ShowBEPStage every segment's top BEP is drawn. With only ShowBEPMax the loop
            // breaks after the first segment, which draws only the overall TopBEP. If that segment
            // has no BEP, nothing is drawn.
            if (ShowBEPMax || ShowBEPStage)
            {
                foreach (PcfOpRangeSegment s in this.OpRangeSegments)
                {
                    if (s.TopBEP != null)
                    {
                        s.TopBEP.Draw(gfx, this.CrdArea, DisplayPropOpRange.GetPointSymbol(), swapColor);
                    }
                    if (!ShowBEPStage) { break; }
                }
            }

            if (ShowBEPMin)
            {
                // BottomBEP belongs to the last segment. For a single segment it is that segment's
                // bottom BEP, drawn next to its top BEP when both flags are set.
                if (BottomBEP != null)
                {
                    BottomBEP.Draw(gfx, this.CrdArea, DisplayPropOpRange.GetPointSymbol(), swapColor);
                }
            }
        }

        /// <summary>
        /// Find the proper CrdArea for the current Pump using unitgroup- and unit-name info
        /// </summary>
        /// <param name="crdSys"></param>
        public void LinkToCrdArea(CrdSystem crdSys)
        {
            // Replaces any earlier area with what the system finds for this range. The unit and
            // area-name properties below are available to it through this.
            m_CrdArea = crdSys.FindMatchingCrdArea(this);
        }

        public void MapToCrdAreaXYDataRange()
        {
            // Does nothing without an area. Otherwise each segment's polygon points go to the
            // area's MapXYDataRange. Segment polygons are used here without a null check, so every
            // segment needs one.
            if (m_CrdArea != null)
            {
                foreach (PcfOpRangeSegment s in OpRangeSegments)
                {
                    m_CrdArea.MapXYDataRange(s.XYPolygon.PolygonPoints);
                }
            }
        }

        /// <summary>
        /// The Unit Group name for the x axis unit
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public UnitGroupName XUnitGroupName
        {
            // The six unit properties and AreaName are persisted as XML attributes. By default
            // they hold the None values set by the factory constructor.
            get { return m_XUnitGroupName; }
            set { m_XUnitGroupName = value; }
        }

        /// <summary>
        /// The Unit Group name for the y axis unit
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public UnitGroupName YUnitGroupName
        {
            get { return m_YUnitGroupName; }
            set { m_YUnitGroupName = value; }
        }

        /// <summary>
        /// The UnitClassName for the x axis unit
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public UnitClassName XUnitClassName
        {
            get { return m_XUnitClassName; }
            set { m_XUnitClassName = value; }
        }

        /// <summary>
        /// The UnitClassName for the y axis unit
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public UnitClassName YUnitClassName
        {
            get { return m_YUnitClassName; }
            set { m_YUnitClassName = value; }
        }

        /// <summary>
        /// The Unit Sign for the x axis unit
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public UnitSign XUnitSign
        {
            get { return m_XUnitSign; }
            set { m_XUnitSign = value; }
        }

        /// <summary>
        /// The Unit Sign for the y axis unit
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public UnitSign YUnitSign
        {
            get { return m_YUnitSign; }
            set { m_YUnitSign = value; }
        }

        /// <summary>
        /// The area name of the CrdArea
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public String AreaName
        {
            get { return m_AreaName; }
            set { m_AreaName = value; }
        }

        UnitGroupName m_XUnitGroupName = UnitGroupName.None;
        UnitGroupName m_YUnitGroupName = UnitGroupName.None;

        UnitClassName m_XUnitClassName = UnitClassName.None;
        UnitClassName m_YUnitClassName = UnitClassName.None;

        UnitSign m_XUnitSign = UnitSign.None;
        UnitSign m_YUnitSign = UnitSign.None;

        string m_AreaName = "";

        public CrdArea CrdArea { get { return m_CrdArea; } }
        /// <summary>
        /// Sets the area directly as an alternative to LinkToCrdArea. Like it, this doesn't clear
        /// the cached outline.
        /// </summary>
        public void SetCrdArea(CrdArea crdArea)
        {
            m_CrdArea = crdArea;
        }

        /// <summary>
        /// Returns the anchor point for the specified position in Base Unit.  The 
        /// Base Unit of the Unit Group is used.
        /// </summary>
        /// <param name="objectAnchorPos"></param>
        public XYValue GetAnchorPointInBaseUnit(PcfAnchorPosition objectAnchorPos)
        {
            // Returns null when the curve or BEP a position needs is missing, when interpolation
            // fails, or for positions this range doesn't handle.
            switch (objectAnchorPos)
            {
                case PcfAnchorPosition.RangeBEPMax:
                    {
                        if (TopBEP != null)
                        { return TopBEP.GetXYValue(); }
                        break;
                    }
                case PcfAnchorPosition.RangeBEPMin:
                    {
                        if (BottomBEP != null)
                        { return BottomBEP.GetXYValue(); }
                        break;
                    }
                case PcfAnchorPosition.RangeLeftBorderTop:
                    {
                        if (TopXYCurve != null)
                        { return TopXYCurve.FirstCurvePoint.GetXYValue(); }
                        break;
                    }
                case PcfAnchorPosition.RangeLeftBorderMiddle:
                    {
                        if (TopXYCurve != null && BottomXYCurve != null)
                        {
                            // The left-middle anchor is the midpoint of the two curves' first
                            // points. Example: (10, 40) and (12, 20) give (11, 30).
                            XYCurvePoint start1 = TopXYCurve.FirstCurvePoint;
                            XYCurvePoint start2 = BottomXYCurve.FirstCurvePoint;
                            XYValue val = new XYValue((start1.X + start2.X) / 2.0, (start1.Y + start2.Y) / 2.0);
                            return val;
                        }
                        break;
                    }
                case PcfAnchorPosition.RangeLeftBorderBottom:
                    {
                        if (BottomXYCurve != null)
                        { return BottomXYCurve.FirstCurvePoint.GetXYValue(); }
                        break;
                    }
                case PcfAnchorPosition.RangeCenterTop:
                    {
                        if (TopXYCurve != null)
                        {
                            // The x value is halfway between the curve's end points, and y is
                            // interpolated on the curve. Example: first x 10 and last x 50 give x
                            // 30 and the curve's y at 30.
                            double xMean = (TopXYCurve.FirstCurvePoint.X + TopXYCurve.LastCurvePoint.X) / 2.0;
                            double yVal = 0;
                            if (TopXYCurve.IntPolYVal(xMean, ref yVal))
                            {
                                XYValue val = new XYValue(xMean, yVal);
                                return val;
                            }
                        }
                        break;
                    }
                case PcfAnchorPosition.RangeCenterMiddle:
                    {
                        if (TopXYCurve != null && BottomXYCurve != null)
                        {
                            double xMean1 = (TopXYCurve.FirstCurvePoint.X + TopXYCurve.LastCurvePoint.X) / 2.0;
                            double yVal1 = 0;
                            if (TopXYCurve.IntPolYVal(xMean1, ref yVal1))
                            {
                                // Each curve is sampled at its own middle x, and the two results
                                // are averaged. Example: top (30, 40) and bottom (34, 20) give
                                // (32, 30).
                                double xMean2 = (BottomXYCurve.FirstCurvePoint.X + BottomXYCurve.LastCurvePoint.X) / 2.0;
                                double yVal2 = 0;
                                if (BottomXYCurve.IntPolYVal(xMean2, ref yVal2))
                                {
                                    XYValue val = new XYValue((xMean1 + xMean2) / 2.0, (yVal1 + yVal2) / 2.0);
                                    return val;
                                }
                            }
                        }
                        break;
                    }
                case PcfAnchorPosition.RangeCenterBottom:
                    {
                        if (BottomXYCurve != null)
                        {
                            double xMean = (BottomXYCurve.FirstCurvePoint.X + BottomXYCurve.LastCurvePoint.X) / 2.0;
                            double yVal = 0;
                            if (BottomXYCurve.IntPolYVal(xMean, ref yVal))
                            {
                                XYValue val = new XYValue(xMean, yVal);
                                return val;
                            }
                        }
                        break;
                    }
                case PcfAnchorPosition.RangeRightBorderTop:
                    {
                        if (TopXYCurve != null)
                        { return TopXYCurve.LastCurvePoint.GetXYValue(); }
                        break;
                    }
                case PcfAnchorPosition.RangeRightBorderMiddle:
                    {
                        if (TopXYCurve != null && BottomXYCurve != null)
                        {
                            XYCurvePoint end1 = TopXYCurve.LastCurvePoint;
                            XYCurvePoint end2 = BottomXYCurve.LastCurvePoint;
                            XYValue val = new XYValue((end1.X + end2.X) / 2.0, (end1.Y + end2.Y) / 2.0);
                            return val;
                        }
                        break;
                    }
                case PcfAnchorPosition.RangeRightBorderBottom:
                    {
                        if (BottomXYCurve != null)
                        { return BottomXYCurve.LastCurvePoint.GetXYValue(); }
                        break;
                    }
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Anchor position for OpRanges
        /// </summary>
        /// <param name="xWorld"></param>
        /// <param name="yWorld"></param>
        public PcfAnchorPosition GetAnchorPosition(float xWorld, float yWorld)
        {
            // The coordinates are not used. The result is None without an area and
            // RangeCenterMiddle otherwise.
            PcfAnchorPosition retVal = PcfAnchorPosition.None;
            if (CrdArea == null) { return retVal; }
            retVal = PcfAnchorPosition.RangeCenterMiddle;
            return retVal;
        }

        /// <summary>
        /// Get text angle for a given pcf object anchor position
        /// </summary>
        /// <param name="objectAnchorPos"></param>
        public float GetTextAngle(PcfAnchorPosition objectAnchorPos)
        {
            switch (objectAnchorPos)
            {
                case PcfAnchorPosition.RangeBEPMax:
                    {
                        if (TopXYCurve != null && TopBEP != null)
                        {
                            // The text angle at the BEP is the mean of two chord angles: curve
                            // start to BEP, and BEP to curve end. Example: 20 and -10 degrees give
                            // 5.
                            float angle1 = XYPointBase.GetAngleWorld(TopXYCurve.FirstCurvePoint, TopBEP, CrdArea);
                            float angle2 = XYPointBase.GetAngleWorld(TopBEP, TopXYCurve.LastCurvePoint, CrdArea);
                            return ((angle1 + angle2) / 2.0f);
                        }
                        else
                        { return 0; }
                    }
                case PcfAnchorPosition.RangeBEPMin:
                    {
                        if (BottomXYCurve != null && BottomBEP != null)
                        {
                            float angle1 = XYPointBase.GetAngleWorld(BottomXYCurve.FirstCurvePoint, BottomBEP, CrdArea);
                            float angle2 = XYPointBase.GetAngleWorld(BottomBEP, BottomXYCurve.LastCurvePoint, CrdArea);
                            return ((angle1 + angle2) / 2.0f);
                        }
                        else
                        { return 0; }
                    }
                case PcfAnchorPosition.RangeLeftBorderTop:
                    {
                        if (TopXYCurve == null)
                        { return 0; }
                        return TopXYCurve.GetStartAngleWorld(CrdArea);
                    }
                case PcfAnchorPosition.RangeLeftBorderMiddle:
                    {
                        // The left-middle angle follows the line from the bottom curve's first
                        // point up to the top curve's first point. If either curve is missing, it
                        // falls back to vertical (90).
                        if (TopXYCurve != null && BottomXYCurve != null)
                        { return (float)XYPointBase.GetAngleWorld(BottomXYCurve.FirstCurvePoint, TopXYCurve.FirstCurvePoint, CrdArea); }
                        else
                        { return (90); }
                    }
                case PcfAnchorPosition.RangeLeftBorderBottom:
                    {
                        if (BottomXYCurve == null)
                        { return 0; }
                        return BottomXYCurve.GetStartAngleWorld(CrdArea);
                    }
                case PcfAnchorPosition.RangeCenterTop:
                    {
                        // Center positions use the chord between the curve's first and last
                        // points, not the local slope at the middle.
                        if (TopXYCurve != null)
                        { return (float)XYPointBase.GetAngleWorld(TopXYCurve.FirstCurvePoint, TopXYCurve.LastCurvePoint, CrdArea); }
                        return 0;
                    }
                case PcfAnchorPosition.RangeCenterMiddle:
                    {
                        // The center-middle anchor always returns 0, so that text stays
                        // horizontal.
                        return (0);
                    }
                case PcfAnchorPosition.RangeCenterBottom:
                    {
                        if (BottomXYCurve != null)
                        { return (float)XYPointBase.GetAngleWorld(BottomXYCurve.FirstCurvePoint, BottomXYCurve.LastCurvePoint, CrdArea); }
                        return 0;
                    }
                case PcfAnchorPosition.RangeRightBorderTop:
                    {
                        if (TopXYCurve == null)
                        { return 0; }
                        return TopXYCurve.GetEndAngleWorld(CrdArea);
                    }
                case PcfAnchorPosition.RangeRightBorderMiddle:
                    {
                        // This mirrors the left-middle case, using the last points of both curves.
                        if (TopXYCurve != null && BottomXYCurve != null)
                        { return (float)XYPointBase.GetAngleWorld(BottomXYCurve.LastCurvePoint, TopXYCurve.LastCurvePoint, CrdArea); }
                        else
                        { return (90); }
                    }
                case PcfAnchorPosition.RangeRightBorderBottom:
                    {
                        if (BottomXYCurve == null)
                        { return 0; }
                        return BottomXYCurve.GetEndAngleWorld(CrdArea);
                    }
                default:
                    return 0;
            }

        }


        #endregion

        #region --------------- Public static methods ---------------------------------------------

        public override string ToString()
        {
            // Combines the display name with the stacking order. Example: a range named A at
            // ZOrder 3 gives "Range A [3]".
            return String.Format("{0} [{1}]", ObjectName, ZOrder);
        }


        #region --------------- XML routines ---------------------------------------------


        /// <summary>
        /// Exports the object in question to an xml document using
        /// xml file format and associated schema.
        /// </summary>
        /// <param name="xElement">xml element containing the exported element</param>
        public void ToXml(XmlElement xElement)
        {
            try
            {   // use generic serialization function
                // Writes the Persist-marked properties. The display properties and segments follow
                // as child elements whose names must match those read in FromXml.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                DisplayPropOpRange.ToXml(xElement.AddChildElement("DisplayPropOpRange"));
                DisplayPropSegment.ToXml(xElement.AddChildElement("DisplayPropSegment"));

                OpRangeSegments.ToXml(xElement.AddChildElement("OpRangeSegments"), "OpRangeSegment");
            }
            catch (PcfPumpException)
            {
                // Pump exceptions pass through unchanged, and any other failure is wrapped in a
                // PcfPumpException so callers see a single exception type.
                throw;
            }
            catch (Exception e)
            {
                throw new PcfPumpException(e);
            }
        }

        /// <summary>
        /// Initializes the variables from the xml structure given.
        /// </summary>
        /// <param name="xElement">xml element to be imported</param>
        public void FromXml(XmlElement xElement)
        {
            // A missing element leaves every value unchanged.
            if (xElement == null) { return; }

            try
            {   // use generic deserialization function
                // Loading replaces the segments but doesn't clear the cached outline. Call
                // ClearXYOpRangePolygons if the outline was read before loading.
                XmlLib.InitObjectFromXmlElement(this, xElement);

                DisplayPropOpRange.FromXml(xElement.GetChildElement("DisplayPropOpRange"));
                DisplayPropSegment.FromXml(xElement.GetChildElement("DisplayPropSegment"));

                OpRangeSegments.FromXml(xElement.GetChildElement("OpRangeSegments"), "OpRangeSegment");
                // compatibility with previous version.  
                if (this.OpRangeShape == PcfOpRangeShape.None)
                {
                    this.OpRangeShape = PcfOpRangeShape.POR_Trim;
                }
                // compatibility with previous version.  
                if (this.OpRangeType == PcfOpRangeType.None)
                {
                    this.OpRangeType = PcfOpRangeType.MultiStage_MultiSegment;
                }
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new PcfPumpException(e);
            }
        }

        /// <summary>
        /// Return the ObjectCategory for each OpRangeType.
        /// </summary>
        /// <param name="opRangeType"></param>
        public static PcfObjectCategory GetObjectCategory(PcfOpRangeType opRangeType)
        {
            // Looks up the enum field by name. A value that isn't a single named member makes
            // GetField return null, and the next line then throws.
            FieldInfo fieldInfo = typeof(PcfOpRangeType).GetField(opRangeType.ToString());
            object[] attrib = fieldInfo.GetCustomAttributes(typeof(PcfObjectCategoryAttribute), false);
            if (attrib.Length > 0)
            {
                return ((PcfObjectCategoryAttribute)attrib[0]).ObjectCategory;
            }
            // A type whose enum field has no category attribute maps to None.
            return PcfObjectCategory.None;
        }

        #endregion

        #endregion
    }
}
