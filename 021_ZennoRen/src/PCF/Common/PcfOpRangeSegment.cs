/*
 * Models one segment of an operating range as a region bounded by a top and a bottom curve, with
 * optional left and right side curves. All of these curves live in one collection and are referred
 * to by index. Each Set…XYCurve method appends a curve, records its index and drops the cached
 * polygon; dropping the polygon also tells the parent range to clear its own polygons. The polygon
 * and the two BEP points are built lazily on first read and stay cached until a setter clears
 * them. A segment can draw its polygon, test overlap with the next segment, build a merged polygon
 * with it, and round-trip its indices, BEP flows and curves through XML.
 */
using System;
using System.Drawing;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfOpRangeSegment : PcfBase, IXmlIO
    {
        private PcfOpRange m_ParentOpRange;
        private int m_StageNumber;
        private double m_TopFlowBEP;
        private double m_BottomFlowBEP;
        /// <summary>
        /// An index of -1 means "no curve". The curve getters return null for any index outside
        /// 0..Count-1, so a stale or unset index never throws.
        /// </summary>
        private int m_TopXYCurveIndex = -1;
        private int m_BottomXYCurveIndex = -1;
        private int m_LeftXYCurveIndex = -1;
        private int m_RightXYCurveIndex = -1;
        /// <summary>
        /// Holds every curve the segment was given. Setters only append, so a replaced top or
        /// bottom curve stays in the collection and only its index moves on.
        /// </summary>
        private ZennoRen.NLib.Common.XYCurveCollection m_XYCurves = new XYCurveCollection();
        /// <summary>
        /// Cached BEP points, computed on first read. Changing the matching flow resets them to
        /// null.
        /// </summary>
        private XYSinglePoint m_TopBEP;
        private XYSinglePoint m_BottomBEP;
        /// <summary>
        /// Cached outline. It stays null until XYPolygon is read and is reset by ClearXYPolygon.
        /// </summary>
        private XYPolygon m_XYPolygon;

        public PcfOpRangeSegment(int stageNumber)
        {
            m_StageNumber = stageNumber;
        }

        public PcfOpRange ParentOpRange
        {
            get { return m_ParentOpRange; }
            // Removes this segment from the previous parent's OpRangeSegments list but does not
            // add it to the new parent's list.
            set
            {
                // Assigning the same parent again is a no-op, so the segment is not removed from
                // its current parent's list.
                if (object.ReferenceEquals(m_ParentOpRange, value))
                {
                    return;
                }

                if (m_ParentOpRange != null)
                {
                    m_ParentOpRange.OpRangeSegments.Remove(this);
                }

                m_ParentOpRange = value;
            }
        }

        /// <summary>
        /// Unlike the ParentOpRange setter, this leaves the parent's segment list untouched.
        /// </summary>
        public void ClearParent()
        {
            m_ParentOpRange = null;
        }

        [Persist(IsXmlAttribute = true)]
        public int StageNumber
        {
            get { return m_StageNumber;  }
            set { m_StageNumber = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public double TopFlowBEP
        {
            get { return m_TopFlowBEP; }
            set
            {
                // Resetting the cached point makes the next TopBEP read recompute it on the top
                // curve at the new flow.
                m_TopFlowBEP = value;
                m_TopBEP = null;
            }
        }

        [Persist(IsXmlAttribute = true)]
        public double BottomFlowBEP
        {
            get { return m_BottomFlowBEP; }
            set
            {
                // Same invalidation as TopFlowBEP, applied to the bottom BEP cache.
                m_BottomFlowBEP = value;
                m_BottomBEP = null;
            }
        }

        [Persist(IsXmlAttribute = true)]
        public int TopXYCurveIndex
        {
            get { return m_TopXYCurveIndex; }
            set { m_TopXYCurveIndex = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public int BottomXYCurveIndex
        {
            get { return m_BottomXYCurveIndex; }
            set { m_BottomXYCurveIndex = value;  }
        }

        [Persist(IsXmlAttribute = true)]
        public int LeftXYCurveIndex
        {
            get { return m_LeftXYCurveIndex; }
            set { m_LeftXYCurveIndex = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public int RightXYCurveIndex
        {
            get { return m_RightXYCurveIndex; }
            set { m_RightXYCurveIndex = value; }
        }

        public XYCurveCollection XYCurves
        {
            get { return m_XYCurves; }
        }

        public XYCurve TopXYCurve
        {
            get
            {
                // For example, with two curves stored, an index of 2 or -1 yields null.
                if (this.TopXYCurveIndex < 0 || this.TopXYCurveIndex >= m_XYCurves.Count)
                {
                    return null;
                }

                return m_XYCurves[this.TopXYCurveIndex];
            }
        }

        public XYCurve BottomXYCurve
        {
            get
            {
                if (this.BottomXYCurveIndex < 0 || this.BottomXYCurveIndex >= m_XYCurves.Count)
                {
                    return null;
                }

                return m_XYCurves[this.BottomXYCurveIndex];
            }
        }

        public XYCurve LeftXYCurve
        {
            get
            {
                if (this.LeftXYCurveIndex < 0 || this.LeftXYCurveIndex >= m_XYCurves.Count)
                {
                    return null;
                }

                return m_XYCurves[this.LeftXYCurveIndex];
            }
        }

        public XYCurve RightXYCurve
        {
            get
            {
                if (this.RightXYCurveIndex < 0 || this.RightXYCurveIndex >= m_XYCurves.Count)
                {
                    return null;
                }

                return m_XYCurves[this.RightXYCurveIndex];
            }
        }

        /// <summary>
        /// Throws on null. Otherwise it appends the curve and points the top index at it, clears
        /// the polygon caches, and then sets the flow, which also drops the cached top BEP.
        /// </summary>
        public void SetTopXYCurve(XYCurve xyCurve, double topFlowBEP)
        {
            if (xyCurve == null)
            {
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Setting top XYCurve to null is not allowed by software design."));
            }

            m_XYCurves.Add(xyCurve);
            // The new curve is always the last entry; with two curves already stored, Count
            // becomes 3 and the index becomes 2.
            this.TopXYCurveIndex = m_XYCurves.Count - 1;
            this.ClearXYPolygon();
            this.TopFlowBEP = topFlowBEP;
        }

        public void SetBottomXYCurve(XYCurve xyCurve, double bottomFlowBEP)
        {
            if (xyCurve == null)
            {
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Setting bottom XYCurve to null is not allowed by software design."));
            }

            m_XYCurves.Add(xyCurve);
            this.BottomXYCurveIndex = m_XYCurves.Count - 1;
            this.ClearXYPolygon();
            this.BottomFlowBEP = bottomFlowBEP;
        }

        /// <summary>
        /// Curves with two or fewer points are ignored silently. Otherwise the passed curve is
        /// modified in place: its first and last points are removed before it is stored. For
        /// example, 5 points leave 3, which are then sorted.
        /// </summary>
        public void SetRightXYCurve(XYCurve xyCurve)
        {
            if (xyCurve == null)
            {
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Setting right XYCurve to null is not allowed by software design."));
            }

            if (xyCurve.PtNo > 2)
            {
                xyCurve.CurvePoints.RemoveAt(0);
                xyCurve.CurvePoints.RemoveAt(xyCurve.CurvePoints.Count - 1);
                // The count is checked after the removal. A 3-point curve keeps a single point, so
                // sorting is skipped, but the curve is still stored.
                if (xyCurve.PtNo > 1)
                {
                    // The right side sorts with false and the left side with true, so the two
                    // sides are ordered in opposite Y directions.
                    xyCurve.CurvePoints.SortByY(false);
                }

                m_XYCurves.Add(xyCurve);
                this.RightXYCurveIndex = m_XYCurves.Count - 1;
                this.ClearXYPolygon();
            }
        }

        /// <summary>
        /// Mirrors SetRightXYCurve: curves with two or fewer points are ignored, and longer ones
        /// lose their end points before being stored.
        /// </summary>
        public void SetLeftXYCurve(XYCurve xyCurve)
        {
            if (xyCurve == null)
            {
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Setting left XYCurve to null is not allowed by software design."));
            }

            if (xyCurve.PtNo > 2)
            {
                xyCurve.CurvePoints.RemoveAt(0);
                xyCurve.CurvePoints.RemoveAt(xyCurve.CurvePoints.Count - 1);
                if (xyCurve.PtNo > 1)
                {
                    xyCurve.CurvePoints.SortByY(true);
                }

                m_XYCurves.Add(xyCurve);
                this.LeftXYCurveIndex = m_XYCurves.Count - 1;
                this.ClearXYPolygon();
            }
        }

        /// <summary>
        /// If the curve is missing, the flow is not positive or the calculation fails, the result
        /// stays null and is recomputed on every read.
        /// </summary>
        public XYSinglePoint TopBEP
        {
            get
            {
                if (m_TopBEP == null)
                {
                    m_TopBEP = this.pCreateBEP(this.TopXYCurve, this.TopFlowBEP);
                }

                return m_TopBEP;
            }
        }

        public XYSinglePoint BottomBEP
        {
            get
            {
                if (m_BottomBEP == null)
                {
                    m_BottomBEP = this.pCreateBEP(this.BottomXYCurve, this.BottomFlowBEP);
                }

                return m_BottomBEP;
            }
        }

        /// <summary>
        /// Returns the point (flowBEP, head on the curve at flowBEP) computed by CalcYVal. For
        /// example, a flow of 0 or a missing curve gives null without evaluating the curve.
        /// </summary>
        private XYSinglePoint pCreateBEP(XYCurve refXYCurve, double flowBEP)
        {
            if (refXYCurve == null || flowBEP <= 0)
            {
                return null;
            }

            double yo = 0.0;
            if(refXYCurve.CalcYVal(flowBEP, true, ref yo))
            {
                return new XYSinglePoint(flowBEP, yo);
            }
            else
            {
                return null;
            }
        }

        public bool IsTopBEP
        {
            // Both coordinates must be positive, so a computed BEP with zero or negative head
            // counts as absent.
            get { return this.TopBEP != null && this.TopBEP.X > 0.0 && this.TopBEP.Y > 0.0; }
        }

        public bool IsBottomBEP
        {
            get { return this.BottomBEP != null && this.BottomBEP.X > 0.0 && this.BottomBEP.Y > 0.0; }
        }

        public XYPolygon XYPolygon
        {
            get
            {
                if (m_XYPolygon == null)
                {
                    m_XYPolygon = pCreateXYPolygon();
                }

                return m_XYPolygon;
            }
        }

        /// <summary>
        /// The parent is told to clear its range polygons through ClearXYOpRangePolygons. This runs
        /// on every curve change made through a setter.
        /// </summary>
        public void ClearXYPolygon()
        {
            m_XYPolygon = null;

            if (this.ParentOpRange != null)
            {
                this.ParentOpRange.ClearXYOpRangePolygons();
            }
        }

        /// <summary>
        /// Traces the outline in the order top curve, right side, bottom curve (the only one passed
        /// true), then left side. Both the top and bottom curves are required; the side curves are
        /// optional. Without both, the result is null and it is rebuilt on the next read.
        /// </summary>
        private XYPolygon pCreateXYPolygon()
        {
            if (this.TopXYCurve != null && this.BottomXYCurve != null)
            {
                XYPolygon xyPolygon = new XYPolygon();
                xyPolygon.AddPolygonPoints(this.TopXYCurve.CurvePoints.ToArray(), false);

                XYCurve xyCurveSide = this.RightXYCurve;
                if (xyCurveSide != null)
                {
                    xyPolygon.AddPolygonPoints(xyCurveSide.CurvePoints.ToArray(), false);
                }

                xyPolygon.AddPolygonPoints(this.BottomXYCurve.CurvePoints.ToArray(), true);

                xyCurveSide = this.LeftXYCurve;
                if (xyCurveSide != null)
                {
                    xyPolygon.AddPolygonPoints(xyCurveSide.CurvePoints.ToArray(), false);
                }

                return xyPolygon;
            }

            return null;
        }

        public void Draw(Graphics gfx, CrdArea crdArea, DisplayProperties displayProp)
        {
            this.Draw(gfx, crdArea, displayProp, Color.Empty);
        }

        /// <summary>
        /// Returns without drawing if there is no coordinate area or no polygon. The display
        /// properties are assigned to the cached polygon itself, so they remain set on it after
        /// drawing. The three-argument overload passes Color.Empty as swapColor.
        /// </summary>
        public void Draw(Graphics gfx, CrdArea crdArea, DisplayProperties displayPropSegment, Color swapColor)
        {
            if (crdArea == null)
            {
                return;
            }

            if (this.XYPolygon == null)
            {
                return;
            }

            this.XYPolygon.DisplayProp = displayPropSegment;
            this.XYPolygon.Draw(gfx, crdArea, swapColor);
        }

        /// <summary>
        /// Overlap requires two things: the first point of the next segment's top curve lies inside
        /// this polygon, and the last point of this segment's bottom curve lies inside the next
        /// segment's polygon. If any of the four pieces is missing, the result is false. The
        /// argument must not be null.
        /// </summary>
        public bool SuccsessiveSegmentOverlaps(PcfOpRangeSegment opRangeSegmentSuccessive)
        {
            XYPolygon xyPolygonThis = this.XYPolygon;
            XYCurve xyCurveThisBottom = this.BottomXYCurve;
            XYCurve xyCurveSuccessiveTop = opRangeSegmentSuccessive.TopXYCurve;
            XYPolygon xyPolygonSuccessive = opRangeSegmentSuccessive.XYPolygon;

            bool overlaps = false;

            if (xyPolygonThis != null && xyCurveThisBottom != null 
                && xyPolygonSuccessive != null && xyCurveSuccessiveTop != null)
            {
                overlaps = xyPolygonThis.IsPointInPolygon(xyCurveSuccessiveTop.FirstCurvePoint.X,
                                                            xyCurveSuccessiveTop.FirstCurvePoint.Y);

                // The second containment test runs only when the first succeeded.
                if (overlaps)
                {
                    overlaps = xyPolygonSuccessive.IsPointInPolygon(xyCurveThisBottom.LastCurvePoint.X,
                                                                        xyCurveThisBottom.LastCurvePoint.Y);
                }
            }

            return overlaps;
        }

        /// <summary>
        /// Builds a new, uncached polygon from this segment's top curve and the next segment's
        /// bottom curve, closed with the first point of this segment's bottom curve. The side
        /// curves are not used. Returns null if any of the three curves is missing.
        /// </summary>
        public XYPolygon CreateMergeXYPolygonSuccessive(PcfOpRangeSegment opRangeSegmentSuccessive)
        {
            XYCurve xyCurveThisTop = this.TopXYCurve;
            XYCurve xyCurveBottom = this.BottomXYCurve;
            XYCurve xyCurveSuccessiveBottom = opRangeSegmentSuccessive.BottomXYCurve;

            if (xyCurveThisTop != null && xyCurveBottom != null && xyCurveSuccessiveBottom != null)
            {
                XYPolygon xyPolygon = new XYPolygon();

                xyPolygon.AddPolygonPoints(xyCurveThisTop.CurvePoints.ToArray(), false);
                xyPolygon.AddPolygonPoints(xyCurveSuccessiveBottom.CurvePoints.ToArray(), true);

                XYCurvePoint xyCurvePoint = xyCurveBottom.FirstCurvePoint;
                xyPolygon.AddPolygonPoint(xyCurvePoint.X, xyCurvePoint.Y);

                return xyPolygon;
            }

            return null;
        }

        #region IXmlIO implementation

        /// <summary>
        /// Writes the Persist-marked properties first, then the curves under an "XYCurves" child
        /// with one "XYCurve" element each. Exceptions other than PcfPumpException are wrapped in
        /// one.
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                this.XYCurves.ToXml(XmlLib.AddChildElement(xElement, "XYCurves"), "XYCurve");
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

        /// <summary>
        /// A null element leaves the segment unchanged. Exceptions other than PcfPumpException are
        /// wrapped in one.
        /// </summary>
        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
            {
                return;
            }

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                this.XYCurves.FromXml(XmlLib.GetChildElement(xElement, "XYCurves"), "XYCurve");

                // When no valid top index was loaded, the indices default to curve order. With one
                // curve, top is 0 and bottom is -1; with two or more, top is 0 and bottom is 1.
                // The bottom index is left as loaded whenever the top index is non-negative.
                if (this.TopXYCurveIndex < 0)
                {
                    this.TopXYCurveIndex = this.XYCurves.Count > 0 ? 0 : -1;
                    this.BottomXYCurveIndex = this.XYCurves.Count > 1 ? 1 : -1;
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

        #endregion
    }
}
