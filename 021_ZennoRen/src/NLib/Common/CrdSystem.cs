/*
 * Models a chart coordinate system: paper size, orientation and origin offset in millimetres, grid
 * pen styles, and a collection of CrdAreas that each own a Y axis and either their own X axis or
 * one shared common X axis. Areas are created through AddCrdArea, which reuses the common X axis
 * whenever the X unit group matches. Before drawing, InitAutoScale or InitFixScale prepares the
 * min/max and scaling of every primary axis and then the secondary axes. ToXml and FromXml persist
 * the object, and FromXml relinks areas whose X axis is null to the common axis. Static helpers
 * build linear and logarithmic lists of tick values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.ComponentModel;

namespace ZennoRen.NLib.Common
{
    //---------------------------------------------------------------
    // CrdSystem
    //---------------------------------------------------------------

    /// <summary>
    /// The CrdSystem encapsulates an unlimited set of areas that define unit conversions,
    /// apply for a particular paper format and have an optional descriptive header.
    /// 
    /// Within the Developer's Editor, a maximum of 1 area is supported and correspondingly
    /// the header is entitled 'Coordinate System'.
    /// </summary>
    internal class CrdSystem : CrdSystemBase, IXmlIO, IXmlIOStorage
    {
        //---------------------------------------------------------------
        // Constants

        public const string SupportedRootElementNameList = "CrdSystem";
        /// <summary>
        /// Root element name passed to the file and string write/read calls below and to the XML
        /// round trip in CloneObjectGraph.
        /// </summary>
        public const string CurrentRootElementName = "CrdSystem";

        public const string SupportedFileVersionList = "1.1"; // The first version with which CrdSystemFileVersion was stored in the file.
        /// <summary>
        /// File version passed to ToXmlFile, FromXmlFile, ToXmlString and FromXmlString;
        /// CloneObjectGraph passes "0" instead.
        /// </summary>
        public const string CurrentFileVersion = "1.1";

        //---------------------------------------------------------------
        // Constructors

        public CrdSystem()
        {
        }

        //---------------------------------------------------------------
        // Persistent properties/fields

        private string m_Settings = "";

        /// <summary>
        /// Free-form name/value string that is persisted with the object; TickStepMMChecked reads
        /// and writes its flag inside this string through ListLib, so changing that property
        /// changes Settings.
        /// </summary>
        [Persist]
        public string Settings
        {
            get { return m_Settings; }
            set { m_Settings = value; }
        }

        [Persist]
        public string DisplayTitle
        {
            get { return m_DisplayTitle; }
            set { m_DisplayTitle = value; }
        }
        private string m_DisplayTitle = "";

        [Persist]
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        private string m_Description = "";

        /// <summary>
        /// PaperFormat, PaperOrientation and the millimetre width/height below are independent
        /// fields; setting one here does not update the others.
        /// </summary>
        private PaperFormat m_PaperFormat = NLib.Common.PaperFormat.A4;

        [Persist]
        public PaperFormat PaperFormat
        {
            get { return m_PaperFormat; }
            set { m_PaperFormat = value; }
        }

        private PaperOrientation m_PaperOrientation = NLib.Common.PaperOrientation.Portrait;

        [Persist]
        public PaperOrientation PaperOrientation
        {
            get { return m_PaperOrientation; }
            set { m_PaperOrientation = value; }
        }

        /// <summary>
        /// Defaults of 210 x 297 mm match the A4 portrait defaults above.
        /// </summary>
        private float m_PaperWidthMM = 210f;

        [Persist]
        public float PaperWidthMM
        {
            get { return m_PaperWidthMM; }
            set { m_PaperWidthMM = value; }
        }

        private float m_PaperHeightMM = 297f;

        [Persist]
        public float PaperHeightMM
        {
            get { return m_PaperHeightMM; }
            set { m_PaperHeightMM = value; }
        }

        /// <summary>
        /// Not stored; the getter builds a new SizeF from the two persisted fields, and the setter
        /// writes both fields.
        /// </summary>
        public SizeF PaperSizeMM
        {
            get { return new SizeF(PaperWidthMM, PaperHeightMM); }
            set
            {
                PaperWidthMM = value.Width;
                PaperHeightMM = value.Height;
            }
        }

        /// <summary>
        /// Distance in mm of the coordinate origin from the paper's bottom-left corner; the Paper*
        /// corner methods subtract it so paper corners are expressed in origin-relative
        /// coordinates.
        /// </summary>
        private float m_OriginOffsetBottomLeftXMM = 0f;

        [Persist]
        public float OriginOffsetBottomLeftXMM
        {
            get { return m_OriginOffsetBottomLeftXMM; }
            set { m_OriginOffsetBottomLeftXMM = value; }
        }

        private float m_OriginOffsetBottomLeftYMM = 0f;

        [Persist]
        public float OriginOffsetBottomLeftYMM
        {
            get { return m_OriginOffsetBottomLeftYMM; }
            set { m_OriginOffsetBottomLeftYMM = value; }
        }

        /// <summary>
        /// Computed like PaperSizeMM: no own storage, and the setter splits the point into the two
        /// persisted X/Y fields.
        /// </summary>
        public PointF OriginOffsetBottomLeftMM
        {
            get { return new PointF(OriginOffsetBottomLeftXMM, OriginOffsetBottomLeftYMM); }
            set
            {
                OriginOffsetBottomLeftXMM = value.X;
                OriginOffsetBottomLeftYMM = value.Y;
            }
        }

        /// <summary>
        /// Setting this property directly only changes the mode; SetNewAxScalingMode also asks each
        /// primary axis to fill in data missing for the new mode.
        /// </summary>
        private AxScalingMode m_AxScalingMode = NLib.Common.AxScalingMode.AutoScaleToContent;

        [Persist]
        public AxScalingMode AxScalingMode
        {
            get { return m_AxScalingMode; }
            set { m_AxScalingMode = value; }
        }

        /// <summary>
        /// Checked by CheckData to decide whether the logarithmic/overlap rule applies.
        /// </summary>
        public bool IsAutoScale
        {
            get { return this.AxScalingMode == NLib.Common.AxScalingMode.AutoScaleToContent; }
        }

        public bool IsFixScale
        {
            get { return this.AxScalingMode == NLib.Common.AxScalingMode.FixScale; }
        }

        /// <summary>
        /// Passed to CrdAx.InitAutoScale only for areas without a master area; areas scaled against
        /// a master always get false.
        /// </summary>
        private bool m_StretchAutoScale = true;

        [Persist]
        public bool StretchAutoScale
        {
            get { return m_StretchAutoScale; }
            set { m_StretchAutoScale = value; }
        }

        /// <summary>
        /// Handled like StretchAutoScale: used for master-less areas only, and false for areas that
        /// follow a master.
        /// </summary>
        private bool m_AutoScaleToAxLabel = false; // OFF

        [Persist]
        public bool AutoScaleToAxLabel
        {
            get { return m_AutoScaleToAxLabel; }
            set { m_AutoScaleToAxLabel = value; }
        }

        //-----------------------------------------------------------
        // GridPen properties
        //-----------------------------------------------------------

        private Color m_MinorGridColor = Color.Black;

        /// <summary>
        /// Draw passes this whole object to each CrdArea.DrawGrid, so grid colour, dash and pen
        /// width settings travel with it.
        /// </summary>
        [Persist]
        public Color MinorGridColor
        {
            get { return m_MinorGridColor; }
            set { m_MinorGridColor = value; }
        }

        /// <summary>
        /// Not initialised, so it starts at the enum default DashStyle.Solid; the grid pen widths
        /// below likewise start at 0 mm.
        /// </summary>
        private DashStyle m_MinorGridDashStyle;

        [Persist]
        public DashStyle MinorGridDashStyle
        {
            get { return m_MinorGridDashStyle; }
            set { m_MinorGridDashStyle = value; }
        }

        private float m_MinorGridPenWidthMM;

        [Persist]
        public float MinorGridPenWidthMM
        {
            get { return m_MinorGridPenWidthMM; }
            set { m_MinorGridPenWidthMM = value; }
        }

        private Color m_SemiMajorGridColor = Color.Black;

        [Persist]
        public Color SemiMajorGridColor
        {
            get { return m_SemiMajorGridColor; }
            set { m_SemiMajorGridColor = value; }
        }

        private DashStyle m_SemiMajorGridDashStyle;

        [Persist]
        public DashStyle SemiMajorGridDashStyle
        {
            get { return m_SemiMajorGridDashStyle; }
            set { m_SemiMajorGridDashStyle = value; }
        }

        private float m_SemiMajorGridPenWidthMM;

        [Persist]
        public float SemiMajorGridPenWidthMM
        {
            get { return m_SemiMajorGridPenWidthMM; }
            set { m_SemiMajorGridPenWidthMM = value; }
        }

        private Color m_MajorGridColor = Color.Black;

        [Persist]
        public Color MajorGridColor
        {
            get { return m_MajorGridColor; }
            set { m_MajorGridColor = value; }
        }

        private DashStyle m_MajorGridDashStyle;

        [Persist]
        public DashStyle MajorGridDashStyle
        {
            get { return m_MajorGridDashStyle; }
            set { m_MajorGridDashStyle = value; }
        }

        private float m_MajorGridPenWidthMM;

        [Persist]
        public float MajorGridPenWidthMM
        {
            get { return m_MajorGridPenWidthMM; }
            set { m_MajorGridPenWidthMM = value; }
        }

        //-----------------------------------------------------------
        // Common XAxis properties
        //-----------------------------------------------------------

        public CrdAx CommonXAx
        {
            // The setter only stores the reference; unlike SetAxAsCommonXAx it neither sets
            // IsCommonXAx nor links any area to the axis.
            get { return m_CommonXAx; }
            set { m_CommonXAx = value; }
        }
        private CrdAx m_CommonXAx = null;
        // Note: A null value for the m_CommonXAx field indicates that there are no more CrdAreas which
        // use the CommonXAx. Upon adding a new CrdArea with XUnitGroupName == CommonXAx.UnitGroupName
        // (eg. Time), a new CommonXAx will be initialized implicitly.

        /// <summary>
        /// This function returns true, if and only if at least one CrdArea has its
        /// XAx property set to CommonXAx.
        /// </summary>
        public bool IsCommonXAxReferenced
        {
            // Compares by object identity, so an area whose X axis merely equals the common axis
            // in unit group or length does not count.
            get
            {
                foreach (CrdArea area in CrdAreas)
                {
                    if (object.ReferenceEquals(area.XAx, CommonXAx)) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Makes the given primary X axis the shared one. Areas that used the previous common axis
        /// are first cut loose (XAx set to null), and ResolveCommonXAx then points every area with
        /// a null XAx at the new axis, so they all move over together while areas with their own X
        /// axis keep it.
        /// </summary>
        public void SetAxAsCommonXAx(CrdAx crdXAx)
        {
            // Only a horizontal primary axis may be shared; a Y axis or a secondary axis throws
            // CrdSystemException before any state is changed.
            if (!crdXAx.IsXAx)
            {
                throw new CrdSystemException(ReflectionLib.GetMethodFullName(1, "The passed ax {0} is not a XAx.", crdXAx.DisplayName));
            }
            if (crdXAx.IsSecondaryAx)
            {
                throw new CrdSystemException(ReflectionLib.GetMethodFullName(1, "The passed ax {0} is a Secondary XAx.", crdXAx.DisplayName));
            }

            // Must run before the new axis is flagged, because DeleteCommonXAx finds the common
            // axis by the IsCommonXAx flag, and flagging first would also detach areas that
            // already hold the new axis.
            DeleteCommonXAx();

            m_CommonXAx = crdXAx;
            // The flag is what DeleteCommonXAx later uses to recognise this axis in the areas,
            // independent of object identity.
            m_CommonXAx.IsCommonXAx = true;

            ResolveCommonXAx();
        }
        /// <summary>
        /// Detaches every area whose X axis carries the IsCommonXAx flag and clears the shared
        /// reference. Those areas are left with a null XAx until a new common axis is set or
        /// ResolveCommonXAx runs.
        /// </summary>
        public void DeleteCommonXAx()
        {
            foreach (CrdArea area in CrdAreas)
            {
                if (area.XAx != null &&
                     area.XAx.IsCommonXAx)
                {
                    area.XAx = null;
                }
            }
            m_CommonXAx = null;
        }
        /// <summary>
        /// Stops at the first area whose X or Y axis has at least one secondary axis; a shared
        /// common X axis is examined through every area that references it.
        /// </summary>
        public bool HasSecondaryAxes
        {
            get
            {
                foreach (CrdArea area in CrdAreas)
                {
                    if (area.XAx.SecondaryAxes.Count > 0) return true;
                    if (area.YAx.SecondaryAxes.Count > 0) return true;
                }
                return false;
            }
        }

        //-----------------------------------------------------------
        // CrdArea collection
        //-----------------------------------------------------------

        public CrdAreaCollection CrdAreas
        {
            // Read-only reference to the single collection created with the object; callers add
            // and remove areas through it.
            get { return m_CrdAreas; }
        }
        private CrdAreaCollection m_CrdAreas = new CrdAreaCollection();

        /// <summary>
        /// Builds a new area, chooses its axes and appends it. The X axis is the existing common
        /// axis when its unit group equals xUnitGroupName; otherwise, and always for Y, a new axis
        /// is created at (0, 0) with a length from GetDefaultAxLength.
        /// </summary>
        public CrdArea AddCrdArea(UnitGroupName xUnitGroupName, UnitGroupName yUnitGroupName,
                                    UnitClassName xUnitClassName, UnitClassName yUnitClassName,
                                    UnitSign xUnitSign, UnitSign yUnitSign)
        {
            CrdArea area = new CrdArea();

            // Note: The Name and DisplayName are default assigned within the NewCrdArea constructor
            // function, and must be subsequently copied to the Area's XAx/YAx members as required

            // XAx...
            if (CommonXAx != null && UnitGroupName.IsEqual(CommonXAx.UnitGroupName, xUnitGroupName))
            {
                area.XAx = CommonXAx;
            }
            else
            {
                // Example: the first area on portrait paper gets a 150 mm X axis and an 80 mm Y
                // axis; on landscape paper the X axis is 200 mm.
                area.XAx = new CrdAx(0f, 0f, GetDefaultAxLength(ShapeOrientation.Horizontal),
                                     ShapeOrientation.Horizontal, xUnitGroupName, xUnitClassName, xUnitSign);
            }

            // YAx ...
            area.YAx = new CrdAx(0f, 0f, GetDefaultAxLength(ShapeOrientation.Vertical),
                                 ShapeOrientation.Vertical, yUnitGroupName, yUnitClassName, yUnitSign);

            // Added only after both lengths are computed, since GetDefaultAxLength uses paper
            // defaults only while the collection is still empty.
            this.CrdAreas.Add(area);

            return area;
        }

        /// <summary>
        /// Returns the first area whose X and Y unit groups equal those of the object and whose
        /// AreaName matches ignoring case; null if none matches.
        /// </summary>
        public CrdArea FindMatchingCrdArea(ICrdAreaObject areaObject)
        {
            foreach (CrdArea area in CrdAreas)
            {
                // Check matching UnitGroupNames for X
                if (UnitGroupName.IsEqual(area.XAx.UnitGroupName, areaObject.XUnitGroupName) &&
                    // Check matching UnitGroupNames for Y
                    UnitGroupName.IsEqual(area.YAx.UnitGroupName, areaObject.YUnitGroupName) &&
                    // Check matching AreaNames
                    string.Compare(area.AreaName, areaObject.AreaName, true) == 0)
                {
                    return area;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the area that owns an axis, checking the primary X/Y axes and then their secondary
        /// axes. A shared common X axis belongs to several areas, so the first area in collection
        /// order that references it is returned.
        /// </summary>
        public CrdArea FindCrdArea(CrdAx crdAx)
        {
            foreach (CrdArea area in CrdAreas)
            {
                // Check X/Y/SecondaryAx objects for match, using ReferenceEquals(...) instead of == operator/Equals(...)
                // because the == operator/Equals(...) will check for same length/unitgroupname/dimension

                if (object.ReferenceEquals(area.XAx, crdAx)) return area;
                if (object.ReferenceEquals(area.YAx, crdAx)) return area;

                if (area.XAx != null)
                {
                    foreach (CrdAx secAx in area.XAx.SecondaryAxes)
                    {
                        if (object.ReferenceEquals(secAx, crdAx)) return area;
                    }
                }

                if (area.YAx != null)
                {
                    foreach (CrdAx secAx in area.YAx.SecondaryAxes)
                    {
                        if (object.ReferenceEquals(secAx, crdAx)) return area;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches AllPrimaryAxes in its order, so the common X axis, which is added first, wins
        /// over any area axis with the same unit group.
        /// </summary>
        public CrdAx FindPrimaryCrdAx(UnitGroupName unitGroupName)
        {
            CrdAxCollection axes = AllPrimaryAxes;
            foreach (CrdAx ax in axes)
                if (UnitGroupName.IsEqual(ax.UnitGroupName, unitGroupName)) return ax;
            return null;
        }

        /// <summary>
        /// Builds a fresh list of distinct primary axes on every call, deduplicated by Key so a
        /// common X axis shared by several areas appears once. Callers that loop over it several
        /// times, as CheckData does, store it in a local first.
        /// </summary>
        public CrdAxCollection AllPrimaryAxes
        {
            get
            {
                CrdAxCollection axes = new CrdAxCollection();
                // The common axis is listed even when no area references it.
                if (CommonXAx != null) axes.Add(CommonXAx);
                foreach (CrdArea area in this.CrdAreas)
                {
                    if (!axes.Contains(area.XAx.Key)) axes.Add(area.XAx);
                    if (!axes.Contains(area.YAx.Key)) axes.Add(area.YAx);
                }
                return axes;
            }
        }

        //-----------------------------------------------------------
        // Default ax length
        //-----------------------------------------------------------

        public float GetDefaultAxLength(ShapeOrientation axOrientation)
        {
            float axLen = 0f;
            if (CrdAreas.Count == 0)
            {
                // Every orientation other than Portrait takes the landscape branch; the vertical
                // default is 80 mm in both.
                if (this.PaperOrientation == NLib.Common.PaperOrientation.Portrait)
                {
                    axLen = axOrientation == ShapeOrientation.Horizontal ? 150f : 80f;
                }
                else
                {
                    axLen = axOrientation == ShapeOrientation.Horizontal ? 200f : 80f;
                }
            }
            else
            {
                // find the maximum length of all axes in this direction used...
                foreach (CrdArea area in CrdAreas)
                {
                    if (axOrientation == ShapeOrientation.Horizontal && area.XAx != null)
                    {
                        axLen = System.Math.Max(axLen, area.XAx.Length);
                    }
                    else if (axOrientation == ShapeOrientation.Vertical && area.YAx != null)
                    {
                        axLen = System.Math.Max(axLen, area.YAx.Length);
                    }
                }
            }
            return axLen;
        }

        /// <summary>
        /// Each area decides which of its axes match the unit group; this method only forwards the
        /// call to all areas.
        /// </summary>
        public void SetAxCaptionFixText(UnitGroupName unitGroupName, string captionFixText)
        {
            foreach (CrdArea area in CrdAreas)
            {
                area.SetAxCaptionFixText(unitGroupName, captionFixText);
            }
        }

        /// <summary>
        /// A null area XAx is treated as a link to the common X axis and replaced by it; FromXml
        /// and SetAxAsCommonXAx rely on this. If any area had a null XAx while no common axis
        /// exists, an exception is thrown after the loop.
        /// </summary>
        public void ResolveCommonXAx()
        {
            bool mustResolveCommonXAx = false;

            foreach (CrdArea area in CrdAreas)
            {
                if (area.XAx == null)
                {
                    area.XAx = CommonXAx;
                    mustResolveCommonXAx = true;
                }
            }

            if (mustResolveCommonXAx && CommonXAx == null)
            {
                throw new CrdSystemException(
                    ReflectionLib.GetMethodFullName(1, "One or more axes CrdArea.XAx refer to a CommonXAx, but no CommonXAx is defined."));
            }
        }

        //-----------------------------------------------------------
        // CrdAx minimum/maximum autos scale and fix scale
        //-----------------------------------------------------------

        public void InvalidateAxMinMax()
        {
            // Only primary axes are reset; secondary axes are set up again later through
            // InitSecondaryAxes.
            foreach (CrdAx ax in this.AllPrimaryAxes)
            {
                ax.MinMaxUnitValInitialized = false;
                ax.HasBeenAutoScaled = false;
            }
        }

        /// <summary>
        /// Stored inside Settings. Setting false removes the key instead of writing false, and a
        /// missing key reads as false, so only the true state ever appears in the persisted string.
        /// </summary>
        public bool TickStepMMChecked
        {
            get { return ListLib.GetValS(this.m_Settings, "TickStepMMChecked", false); }
            set
            {
                if (value)
                {
                    ListLib.SetValS(ref this.m_Settings, "TickStepMMChecked", true);
                }
                else
                {
                    ListLib.RemoveValueNameS(ref this.m_Settings, "TickStepMMChecked");
                }
            }
        }

        /// <summary>
        /// Runs auto scaling in a fixed order: reset flags, load data ranges, scale areas without a
        /// master, scale areas with a master against their master's axes, then set up the secondary
        /// axes. It returns false at the first failing step, leaving later axes unscaled; details
        /// go into errInfo.
        /// </summary>
        public bool InitAutoScale(ErrorInfo errInfo)
        {
            InvalidateAxMinMax();

            // For all areas, the X/Y axes must be initialized ...
            foreach (CrdArea area in CrdAreas)
            {
                // An area without a data range is deactivated and, since its min/max stays
                // uninitialised, is left out of both scaling passes below.
                if (area.XYDataRange != null)
                {
                    area.XAx.InitMinMaxUnitVal(area.XYDataRange.XMin, area.XYDataRange.XMax);
                    area.YAx.InitMinMaxUnitVal(area.XYDataRange.YMin, area.XYDataRange.YMax);
                    area.Active = true;
                }
                else
                {
                    area.Active = false;
                }
            }

            // Only this part is wrapped; exceptions thrown by InvalidateAxMinMax or
            // InitMinMaxUnitVal above reach the caller instead of being turned into false.
            try
            {
                // Build AreaRelation list to speed up find master area for the rest of this method
                List<AreaRelation> areaRelationList = new List<AreaRelation>();
                foreach (CrdArea area in CrdAreas)
                {
                    CrdArea masterArea = CrdAreas.FindMasterArea(area);
                    // A master area that has no data of its own is ignored, so the area is scaled
                    // independently in the first pass rather than against an unscaled master.
                    if (masterArea != null && !masterArea.MinMaxUnitValInitialized)
                    {
                        masterArea = null;
                    }

                    // Areas without initialised min/max get no relation entry and so are not
                    // autoscaled.
                    if (area.MinMaxUnitValInitialized)
                    {
                        areaRelationList.Add(new AreaRelation(area, masterArea));
                    }
                }

                // ...then the axes which do not have a master area are autoscaled,
                // ie. subsequently passing on parameter 'masterCrdAx' = null...
                foreach (AreaRelation areaRelation in areaRelationList)
                {
                    if (areaRelation.MasterArea == null)
                    {
                        // The HasBeenAutoScaled guard makes a shared common X axis scale only
                        // once, through the first area in list order that uses it.
                        if (!areaRelation.Area.XAx.HasBeenAutoScaled)
                        {
                            if (!areaRelation.Area.XAx.InitAutoScale(this.StretchAutoScale, this.AutoScaleToAxLabel, null, errInfo))
                            {
                                return false;
                            }
                            areaRelation.Area.XAx.HasBeenAutoScaled = true;
                        }

                        if (!areaRelation.Area.YAx.HasBeenAutoScaled)
                        {
                            if (!areaRelation.Area.YAx.InitAutoScale(this.StretchAutoScale, this.AutoScaleToAxLabel, null, errInfo))
                            {
                                return false;
                            }
                            areaRelation.Area.YAx.HasBeenAutoScaled = true;
                        }
                    }
                }

                // ...and finally the axes which do have a master area are autoscaled,
                // ie. passing on parameter 'masterCrdAx' = masterArea.YAx...
                foreach (AreaRelation areaRelation in areaRelationList)
                {
                    // Runs after the first pass so that each master's axes are already scaled when
                    // they are passed in as the reference axis.
                    if (areaRelation.MasterArea != null)
                    {
                        if (!areaRelation.Area.XAx.HasBeenAutoScaled)
                        {
                            // Stretching and label scaling are off here; the scale follows the
                            // master's corresponding axis.
                            if (!areaRelation.Area.XAx.InitAutoScale(false, false,
                                    areaRelation.MasterArea.XAx, errInfo))
                            {
                                return false;
                            }
                            areaRelation.Area.XAx.HasBeenAutoScaled = true;
                        }

                        if (!areaRelation.Area.YAx.HasBeenAutoScaled)
                        {
                            if (!areaRelation.Area.YAx.InitAutoScale(false, false,
                                    areaRelation.MasterArea.YAx, errInfo))
                            {
                                return false;
                            }
                            areaRelation.Area.YAx.HasBeenAutoScaled = true;
                        }
                    }
                }

                // Then init the secondary axes ...
                foreach (CrdArea area in CrdAreas)
                {
                    if (!area.XAx.InitSecondaryAxes(errInfo))
                    {
                        return false;
                    }
                    if (!area.YAx.InitSecondaryAxes(errInfo))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                if (errInfo != null)
                {
                    errInfo.AddException(ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Marks each primary axis as having valid min/max, clears its autoscaled flag and applies
        /// the axis's own fixed scale, then sets up its secondary axes. Areas are activated only if
        /// all axes succeed; on the first failure it returns false with no area activated.
        /// </summary>
        public bool InitFixScale(ErrorInfo errInfo)
        {
            foreach (CrdAx ax in AllPrimaryAxes)
            {
                ax.MinMaxUnitValInitialized = true;
                ax.HasBeenAutoScaled = false;
                ax.InitFixScale();

                if (!ax.InitSecondaryAxes(errInfo)) return false;
            }

            foreach (CrdArea area in CrdAreas)
            {
                area.Active = true;
            }

            return true;
        }

        //-----------------------------------------------------------
        // Paper related locations 
        //-----------------------------------------------------------

        public PointF PaperTopLeft()
        {
            PointF orgOff = OriginOffsetBottomLeftMM;
            return new PointF(-orgOff.X, PaperSizeMM.Height - OriginOffsetBottomLeftMM.Y);
        }
        /// <summary>
        /// Same corner with xShift/yShift added to each coordinate; the other shifted overloads
        /// below follow the same rule.
        /// </summary>
        public PointF PaperTopLeft(float xShift, float yShift)
        {
            PointF orgOff = OriginOffsetBottomLeftMM;
            return new PointF(-orgOff.X + xShift, PaperSizeMM.Height - OriginOffsetBottomLeftMM.Y + yShift);
        }

        public PointF PaperTopRight()
        {
            SizeF paperSize = PaperSizeMM;
            return new PointF(paperSize.Width - OriginOffsetBottomLeftMM.X, PaperSizeMM.Height - OriginOffsetBottomLeftMM.Y);
        }
        public PointF PaperTopRight(float xShift, float yShift)
        {
            SizeF paperSize = PaperSizeMM;
            return new PointF(paperSize.Width - OriginOffsetBottomLeftMM.X + xShift, PaperSizeMM.Height - OriginOffsetBottomLeftMM.Y + yShift);
        }

        public PointF PaperBottomLeft()
        {
            PointF orgOff = OriginOffsetBottomLeftMM;
            return new PointF(-orgOff.X, -OriginOffsetBottomLeftMM.Y);
        }
        public PointF PaperBottomLeft(float xShift, float yShift)
        {
            PointF orgOff = OriginOffsetBottomLeftMM;
            return new PointF(-orgOff.X + xShift, -OriginOffsetBottomLeftMM.Y + yShift);
        }
        /// <summary>
        /// With the example above (210 mm wide, offset 20) the bottom centre lies at (85, -30).
        /// </summary>
        public PointF PaperBottomCenter()
        {
            return new PointF(PaperSizeMM.Width / 2 - OriginOffsetBottomLeftMM.X, -OriginOffsetBottomLeftMM.Y);
        }
        public PointF PaperBottomCenter(float xShift, float yShift)
        {
            return new PointF(PaperSizeMM.Width / 2 - OriginOffsetBottomLeftMM.X + xShift, -OriginOffsetBottomLeftMM.Y + yShift);
        }

        public PointF PaperBottomRight()
        {
            return new PointF(PaperSizeMM.Width - OriginOffsetBottomLeftMM.X, -OriginOffsetBottomLeftMM.Y);
        }
        public PointF PaperBottomRight(float xShift, float yShift)
        {
            return new PointF(PaperSizeMM.Width - OriginOffsetBottomLeftMM.X + xShift, -OriginOffsetBottomLeftMM.Y + yShift);
        }

        //-----------------------------------------------------------
        // Drawing and export functions
        //-----------------------------------------------------------

        public void Draw(Graphics gfx)
        {
            foreach (CrdArea area in CrdAreas)
            {
                area.DrawGrid(gfx, this);
            }

            if (IsCommonXAxReferenced) CommonXAx.Draw(gfx);

            foreach (CrdArea area in CrdAreas)
            {
                area.DrawAxes(gfx, true); // Main axes including SecondaryAxes
            }
        }

        //-----------------------------------------------------------
        // XML support functions
        //-----------------------------------------------------------

        public CrdSystem CloneObjectGraph()
        {
            // Note: Clone operation is done by - first persisting crdSystem to serializedXmlString and then - retrieving it
            string serializedXmlString = XmlLib.ToSerializedXmlString(this, CurrentRootElementName, "UTF-16", "0");

            CrdSystem crdSystem = new CrdSystem();
            XmlLib.FromSerializedXmlString(crdSystem, serializedXmlString);
            return crdSystem;
        }

        //-----------------------------------------------------------
        // CheckData functions
        //-----------------------------------------------------------

        public bool CheckData(ref string dataInfo)
        {
            #region Local preparations...
            // Local preparations...
            CrdAxCollection primaryAxes = AllPrimaryAxes;

            StringBuilder sb = new StringBuilder(80);
            CrdArea crdAreaA, crdAreaB;

            // All three conditions must hold: auto scaling, at least one primary axis with a
            // logarithmic pattern, and at least one pair of intersecting areas, whose first pair
            // found is named in the message.
            if (this.IsAutoScale &&
                 ContainsScalingPatternType(ScalingPatternType.Logarithmic) &&
                 CrdAreas.ContainsIntersectingAreas(out crdAreaA, out crdAreaB))
            {
                // Print error if stretched auto scale and at least one log scaling pattern and isectAreas
                sb.AppendFormat("Auto Scaling is not allowed if any Ax has a logarithmic Scaling Pattern Type<NL>");
                sb.AppendFormat("defined AND at the same time the Coordinate System has overlapping Curve Areas.<NL>");
                sb.AppendFormat("<NL>");
                sb.AppendFormat("The following 2 Curve Areas are overlapping:<NL>");
                sb.AppendFormat("<NL>");
                sb.AppendFormat("- {0}<NL>", crdAreaA.DisplayName);
                sb.AppendFormat("- {0}<NL>", crdAreaB.DisplayName);
                sb.AppendFormat("<NL>");
                sb.AppendFormat("You need to make sure that either no overlapping Curve Areas are defined<NL>");
                sb.AppendFormat("or that no Ax with a logarithmic Scaling Pattern Type is defined.<NL>");
            }
            else
            {
                // else normal checking... (in case of auto scale we cannot check Ax min/max because not yet transferred to CrdAx)

                // Check for use of common XAx
                if (CommonXAx != null && !IsCommonXAxReferenced)
                {
                    sb.AppendFormat("CommonXAx not used. Either set the XAx of an Area to the CommonXAx or delete it.<NL>");
                }

                // Check duplicate definitions for area.XAx.UnitGroupName and area.YAx.UnitGroupName

                int i = 0;

                // Compares each area with every area, itself included, so a count above one means
                // a duplicate. Each member of a duplicate group reports itself: two identical
                // areas yield the same message twice.
                while (i < CrdAreas.Count)
                {
                    var areaDuplicates =
                        from crdArea in CrdAreas
                        where crdArea.IsIdenticalUnitMapping(CrdAreas[i])
                        select crdArea;
                    if (areaDuplicates.ToList().Count > 1)
                    {
                        CrdArea a = CrdAreas[i];
                        sb.AppendFormat("Duplicate definitions for X-UnitGroup = {0} and Y-UnitGroup={1}.<NL>", a.XAx.UnitGroupName, a.YAx.UnitGroupName);
                    }
                    i++;
                }

                // Check for identical Xs and Ys in the primary axes
                i = 0;
                // Same counting scheme for primary axes, using IsIdenticalLocation (start position
                // and orientation per the message) instead of unit mapping.
                while (i < primaryAxes.Count)
                {
                    var axDuplicates =
                        from crdAx in primaryAxes
                        where crdAx.IsIdenticalLocation(primaryAxes[i])
                        select crdAx;
                    if (axDuplicates.ToList().Count > 1)
                    {
                        CrdAx a = primaryAxes[i];
                        sb.AppendFormat("Ax {0}: A Primary Ax cannot have identical X/Y start position and orientation like another Primary Ax.<NL>", a.DisplayName);
                    }
                    i++;
                }

                // Check for correct data "scaled axes"
                foreach (CrdAx ax in primaryAxes)
                {
                    // N.B.: For subsequent code implementation purposes it was decided to do this control also
                    // for non contributing axes (as it was in the affirmative for common axes).

                    string axErrors = "";
                    // Each primary axis validates itself against the current scaling mode and
                    // appends its own messages.
                    if (!ax.CheckData(AxScalingMode, true, ref axErrors))
                    {
                        sb.Append(axErrors);
                    }
                }
            }
            #endregion

            dataInfo = sb.ToString();
            // An empty message text is the only success condition.
            return dataInfo.Length == 0;
        }

        //-----------------------------------------------------------
        // Update functions
        //-----------------------------------------------------------

        public void SetNewAxScalingMode(AxScalingMode newAxScalingMode)
        {
            if (this.AxScalingMode == newAxScalingMode)
                return;

            // Change mode and set default values where required
            this.AxScalingMode = newAxScalingMode;

            // Handle consequences in all primary and secondary axes
            foreach (CrdAx crdAx in this.AllPrimaryAxes)
            {
                crdAx.InitMissingPrimaryAxData(this.AxScalingMode);
                crdAx.SyncSecondaryAxProperties();
            }
        }

        /// <summary>
        /// Changes only the axes whose pattern type differs. When switching to Logarithmic, label
        /// and major tick log patterns that are None become L2 so the axis has a usable pattern;
        /// the changes are then synced to the axis's secondary axes.
        /// </summary>
        public void SetNewScalingPatternType(ScalingPatternType newScalingPatternType)
        {
            foreach (CrdAx crdAx in this.AllPrimaryAxes)
            {
                if (crdAx.ScalingPatternType != newScalingPatternType)
                {
                    crdAx.ScalingPatternType = newScalingPatternType;

                    if (crdAx.ScalingPatternType == ScalingPatternType.Logarithmic)
                    {
                        if (crdAx.LabelLogScalingPattern == LogScalingPattern.None)
                        {
                            crdAx.LabelLogScalingPattern = LogScalingPattern.L2;
                        }
                        if (crdAx.MajorTickLogScalingPattern == LogScalingPattern.None)
                        {
                            crdAx.MajorTickLogScalingPattern = LogScalingPattern.L2;
                        }
                    }

                    crdAx.SyncSecondaryAxProperties();
                }
            }
        }

        /// <summary>
        /// Checks primary axes only; secondary axes are not examined.
        /// </summary>
        public bool ContainsScalingPatternType(ScalingPatternType scalingPatternType)
        {
            foreach (CrdAx crdAx in this.AllPrimaryAxes)
            {
                if (crdAx.ScalingPatternType == scalingPatternType)
                {
                    return true;
                }
            }
            return false;
        }

        //-----------------------------------------------------------
        // XML save/open functions
        //-----------------------------------------------------------

        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                if (CommonXAx != null)
                {
                    CommonXAx.ToXml(xElement.AddChildElement("CommonXAx"));
                }

                CrdAreas.ToXml(xElement.AddChildElement("Areas"), "Area");
            }
            catch (CrdSystemException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new CrdSystemException(ex);
            }
        }

        /// <summary>
        /// Reads in the order the data depends on: own properties, the common X axis, the areas,
        /// then linking of null XAx references. A null element leaves the object unchanged.
        /// </summary>
        public void FromXml(XmlElement xElement)
        {
            if (xElement == null) return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                XmlElement commonXAxXmlElement = xElement.GetChildElement("CommonXAx");
                if (commonXAxXmlElement != null)
                {
                    // Constructed with placeholder zero/None values, all of which are then
                    // overwritten from the XML element.
                    CommonXAx = new CrdAx(0f, 0f, 0f, ShapeOrientation.Horizontal, UnitGroupName.None, UnitClassName.None, UnitSign.None);
                    CommonXAx.FromXml(commonXAxXmlElement);
                    // Set after loading so the loaded axis is recognised as the shared one,
                    // whatever the element contained.
                    CommonXAx.IsCommonXAx = true;
                }

                CrdAreas.FromXml(xElement.GetChildElement("Areas"), "Area");

                // Must follow loading of both the common axis and the areas, otherwise areas would
                // not be linked or the missing-common-axis exception would be thrown wrongly.
                ResolveCommonXAx();

                // The tick step correction runs once per document: the flag is stored in Settings,
                // so once the object is saved again, later loads skip it.
                if (!this.TickStepMMChecked)
                {
                    CrdSystemSupport.CheckAndCorrectTickStepMM(this);
                    this.TickStepMMChecked = true;
                }
            }
            catch (CrdSystemException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new CrdSystemException(ex);
            }
        }

        /// <summary>
        /// Saves under the current root name and version in UTF-16, optionally compressed; failures
        /// are reported through the return value and errInfo.
        /// </summary>
        public bool ToXmlFile(string fileSpec, bool saveCompressed, ErrorInfo errInfo)
        {
            return XmlLib.ToXmlFile(this, fileSpec, CurrentRootElementName, "UTF-16", CurrentFileVersion, saveCompressed, errInfo);
        }

        /// <summary>
        /// Loads into this instance, requiring the current root name and version as passed to
        /// XmlLib.
        /// </summary>
        public bool FromXmlFile(string fileSpec, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlFile(this, fileSpec, CurrentRootElementName, CurrentFileVersion, null, errInfo);
        }

        public string ToXmlString(ErrorInfo errInfo)
        {
            return XmlLib.ToXmlString(this, CurrentRootElementName, "UTF-16", CurrentFileVersion, errInfo);
        }

        public bool FromXmlString(string serializedXmlString, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlString(this, serializedXmlString, CurrentRootElementName, CurrentFileVersion, errInfo);
        }

        /// <summary>
        /// Static form of ToXmlFile; crdSystem must not be null.
        /// </summary>
        public static bool SaveToFile(string fileSpec, CrdSystem crdSystem, bool saveCompressed, ErrorInfo errInfo)
        {
            return crdSystem.ToXmlFile(fileSpec, saveCompressed, errInfo);
        }

        /// <summary>
        /// Returns a new instance on success and null on failure, with the failure details in
        /// errInfo.
        /// </summary>
        public static CrdSystem OpenFromFile(string fileSpec, ErrorInfo errInfo)
        {
            CrdSystem crdSystem = new CrdSystem();
            if (!crdSystem.FromXmlFile(fileSpec, errInfo))
            {
                return null;
            }
            return crdSystem;
        }

        //-----------------------------------------------------------
        // Settings and Scaling...
        //-----------------------------------------------------------

        //-----------------------------------------------------------
        // CreateCrdUnitValList_ByUnitValStep...
        //-----------------------------------------------------------
        /// <summary>
        /// This function gets the next scale step, based on minScaleStepUnitVal
        /// </summary>
        /// <param name="minScaleStepUnitVal">The minimum verification value for nextScaleStepUnitVal to be found</param>
        /// <returns>The next value which is greater than minScaleStepUnitVal. This value has always 1 significant digit.</returns>
        public static double GetNextScaleStepUnitVal(double minScaleStepUnitVal)
        {
            double[] unitValStepSeq = { 0.0001d, 0.0002d, 0.0005d };

            double unitValStepSeqElement = 0.0d;
            int unitValStepSeqIndex = -1;  // Note: will immediately incremented to 0, because of code logic flow.
            while (minScaleStepUnitVal > unitValStepSeqElement)
            {
                unitValStepSeqIndex++;
                unitValStepSeqElement = unitValStepSeq[unitValStepSeqIndex];
                unitValStepSeq[unitValStepSeqIndex] *= 10.0d;
                if (unitValStepSeqIndex == unitValStepSeq.Length - 1)
                    unitValStepSeqIndex = -1; // will incremented to 0 in next loop
            }

            return unitValStepSeqElement;
        }

        //-----------------------------------------------------------
        // CreateCrdUnitValList_ByLogScalingPattern...
        //-----------------------------------------------------------

        /// <summary>
        /// Gets the next scaling pattern unit value, based on previuousUnitVal, and then locate
        /// this value in the scalingPattern list. Return the scaling pattern between
        /// this value and the previous unit value.
        /// </summary>
        /// <param name="previousUnitVal"></param>
        /// <param name="scalingPatternList"></param>
        /// <param name="nextUnitVal">Gets the next unit value. Valid only if function returns true.</param>
        /// <param name="unitValStep">Returns the unitValStep which will be used to generate a CrdUnitValList. Valid only if function returns true.</param>
        /// <param name="errInfo">ErrorInfo object</param>
        /// <returns>Returns true, if ok. Returns false, if args are invalid,
        /// or if a scalingPattern cannot be generated, or if a calculation error occurs. Detailed
        /// reason is summarized in errInfo, if is was passed.</returns>
        public static bool GetNextScalingPatternUnitVal(double previousUnitVal, List<double> scalingPatternList,
                                                        ref double nextUnitVal, ref double unitValStep, ErrorInfo errInfo)
        {
            // The pattern must run from 1.0 to 10.0 with at least two entries, and previousUnitVal
            // must be positive. The value's decade is 10 to the floor of its log10. The pattern is
            // scaled to that decade and the first value strictly greater than previousUnitVal is
            // returned with the gap to its predecessor as step. Example with [1, 2, 5, 10]: 2
            // gives next 5 and step 3; 5 gives 10 and step 5; 10 moves to the next decade and
            // gives 20 and step 10.
            if (scalingPatternList.Count < 2 || scalingPatternList[0] != 1.0 || scalingPatternList[scalingPatternList.Count - 1] != 10.0)
            {
                nextUnitVal = 0d;
                unitValStep = 0d;
                if (errInfo != null)
                {
                    errInfo.AddError("Invalid ScalingPatternList = '{0}'.", ConvLib.ArrayToString(scalingPatternList.ToArray()));
                }
                return false;
            }

            if (previousUnitVal <= 0d)
            {
                nextUnitVal = 0d;
                unitValStep = 0d;
                if (errInfo != null)
                {
                    errInfo.AddError("PreviousUnitVal = {0} must be > 0.0.", previousUnitVal);
                }
                return false;
            }

            // Get floating number result of logarithm to base 10
            double refPowVals = System.Math.Log10(previousUnitVal);

            // Get floor integer
            double refPower10 = System.Math.Floor(refPowVals);

            // Compute power of 10 from floor integer
            double rPower10 = System.Math.Pow(10.0, refPower10);

            for (int i = 0; i < scalingPatternList.Count; i++)
            {
                // Ex: scaling element = 1.2 * 1 = 1.2
                nextUnitVal = scalingPatternList[i] * rPower10;
                if (nextUnitVal > previousUnitVal)
                {
                    // The first pattern value scaled to the decade is not above previousUnitVal
                    // unless floating-point rounding of Log10 or Pow shifts the decade, so the i
                    // == 0 branch takes the step from the top gap of the decade below.
                    if (i > 0)
                    {
                        unitValStep = (scalingPatternList[i] - scalingPatternList[i - 1]) * rPower10;
                    }
                    else
                    {
                        unitValStep = (scalingPatternList[scalingPatternList.Count - 1] - scalingPatternList[scalingPatternList.Count - 2]) / 10.0 * rPower10;
                    }
                    return true;
                }
            }

            nextUnitVal = 0d;
            unitValStep = 0d;
            if (errInfo != null)
            {
                errInfo.AddError("Cannot get nextUnitVal based on previousUnitVal = {0} and scalingPatternList = {1}",
                                 previousUnitVal, ConvLib.ArrayToString(scalingPatternList.ToArray()));
            }
            return false;
        }

        /// <summary>
        /// Gets the previous scaling pattern unit value, based on nextUnitVal, and then locate
        /// this value in the scalingPattern list.
        /// </summary>
        /// <param name="nextUnitVal">The nextUnitVal to serach the prevuousUnitVal for</param>
        /// <param name="scalingPatternList">List of scaling pattern values</param>
        /// <param name="previousUnitVal">Set to the value which is smaller than the nextUnitVal, but as large as possible.
        /// Valid only if function returns true.</param>
        /// <param name="errInfo">ErrorInfo object</param>
        /// <returns>Returns true, if success. Return false in case of an invalid scaling pattern. ErrInfo is filled in case of an error.</returns>
        public static bool GetPreviousScalingPatternUnitVal(double nextUnitVal, List<double> scalingPatternList,
                                                            ref double previousUnitVal, ErrorInfo errInfo)
        {
            // Uses the same pattern rules and decade computation as GetNextScalingPatternUnitVal,
            // but scans from the top and returns the largest scaled pattern value strictly below
            // nextUnitVal. Example with [1, 2, 5, 10]: 5 gives 2, and 7 gives 5.
            if (scalingPatternList.Count < 2 || scalingPatternList[0] != 1.0 || scalingPatternList[scalingPatternList.Count - 1] != 10.0)
            {
                previousUnitVal = 0d;
                if (errInfo != null)
                {
                    errInfo.AddError("Invalid ScalingPatternList = '{0}'.", ConvLib.ArrayToString(scalingPatternList.ToArray()));
                }
                return false;
            }

            if (nextUnitVal <= 0d)
            {
                previousUnitVal = 0d;
                if (errInfo != null)
                {
                    errInfo.AddError("NextUnitVal = {0} must be > 0.0.", nextUnitVal);
                }
                return false;
            }

            // Get floating number result of logarithm to base 10
            double refPowVals = System.Math.Log10(nextUnitVal);

            // Get floor integer
            double refPower10 = System.Math.Floor(refPowVals);

            // Compute power of 10 from floor integer
            double rPower10 = System.Math.Pow(10.0, refPower10);

            // For decades below 1 the scaled value is rounded to as many decimals as the decade
            // exponent's magnitude, e.g. 2 decimals for the 0.01 decade, so binary noise does not
            // distort the comparison or the result.
            for (int i = scalingPatternList.Count - 1; i >= 0; i--)
            {
                // Ex: scaling element = 1.2 * 1 = 1.2
                previousUnitVal = refPower10 < 0 ? System.Math.Round(scalingPatternList[i] * rPower10, (int)-refPower10) : scalingPatternList[i] * rPower10;
                if (previousUnitVal < nextUnitVal)
                {
                    return true;
                }
            }

            previousUnitVal = 0d;
            if (errInfo != null)
            {
                errInfo.AddError("Cannot get previuousUnitVal based on nextUnitVal = {0} and scalingPatternList = {1}",
                                 nextUnitVal, ConvLib.ArrayToString(scalingPatternList.ToArray()));
            }
            return false;
        }

        /// <summary>
        /// Chooses a sub-step from the leading digits of unitValStep: its mantissa (step divided by
        /// its decade) is rounded to one decimal and mapped to a divisor. Examples: 3 gives
        /// mantissa 3.0 and 3/6 = 0.5; 5 gives 5/5 = 1; 10 gives mantissa 1.0 and 10/5 = 2; 20
        /// gives 20/4 = 5. Non-positive steps return 0.
        /// </summary>
        public static double GetLogSubIntervalStep(double unitValStep)
        {
            if (unitValStep <= 0d) return 0d;

            double refPowVals = System.Math.Log10(unitValStep);

            // Get floor integer
            double refPower10 = System.Math.Floor(refPowVals);

            // Fractional part of the logarithm; 10 raised to it is the mantissa in [1, 10).
            double refSubIntervalSeq = refPowVals - refPower10;  // range 0.0 .. 0.9999
            double refSubIntervalSeqVal = System.Math.Round(System.Math.Pow(10.0, refSubIntervalSeq), 1, MidpointRounding.AwayFromZero); // range 1.0 .. 9.9

            if (refSubIntervalSeqVal <= 1.0)
            {
                // Interval: [1.0, 1.9]
                return unitValStep / 5.0;
            }
            else if (refSubIntervalSeqVal <= 2.0)
            {
                // Interval: [2.0, 2.9]
                return unitValStep / 4.0;
            }
            else if (refSubIntervalSeqVal <= 3.0)
            {
                // Interval: [3.0, 3.9]
                return unitValStep / 6.0;
            }
            else if (refSubIntervalSeqVal <= 4.0)
            {
                // Interval: [4.0, 4.9]
                return unitValStep / 4.0;
            }
            else if (refSubIntervalSeqVal <= 5.0)
            {
                // Interval: [5.0, 5.9]
                return unitValStep / 5.0;
            }
            else if (refSubIntervalSeqVal <= 9.0)
            {
                // Interval: [6.0, 9.9]
                return unitValStep / 9.0;
            }

            // Interval: [10.0, 10.0]
            return unitValStep;
        }

        /// <summary>
        /// Builds major tick values by stepping through the log pattern from minUnitVal up to
        /// maxUnitVal, optionally with sub-values between them. Requires maxUnitVal &gt; minUnitVal
        /// and a positive minUnitVal, since GetNextScalingPatternUnitVal rejects non-positive
        /// values. Returns null on any failure. Example with [1, 2, 5, 10], min 2, max 10 and
        /// sub-intervals: majors 2, 5, 10 and sub-values 2.5, 3, 3.5, 4, 4.5, 6, 7, 8, 9.
        /// </summary>
        public static CrdUnitValList CreateCrdUnitValList_ByLogScalingPattern(
            double minUnitVal, double maxUnitVal, List<double> logScalingPatternList,
            bool insertSubIntervals, ErrorInfo errInfo)
        {
            if (maxUnitVal <= minUnitVal)
            {
                if (errInfo != null)
                {
                    errInfo.AddError("maxUnitVal <= minUnitVal.");
                }
                return null;
            }
            else if (logScalingPatternList.Count < 2)
            {
                if (errInfo != null)
                {
                    errInfo.AddError("logScalingPatternList.Count < 2.");
                }
                return null;
            }

            // Determine maximum decimal digits of computed values...
            int decimalDigits = 0;

            int i;
            double unitVal;
            double nextUnitVal = 0d;
            double unitValStep = 0d;

            // Init first unitVal with offset delta
            unitVal = minUnitVal - (0.0000000001 * minUnitVal);

            if (!GetNextScalingPatternUnitVal(unitVal, logScalingPatternList,
                                        ref nextUnitVal, ref unitValStep, errInfo))
            {
                return null; // errInfo already filled
            }

            // The rounding precision only grows as smaller steps appear, so every value in the
            // list is rounded to at least the precision its own step needs.
            decimalDigits = System.Math.Max(decimalDigits, pGetDecimalDigits(unitValStep));


            CrdUnitValList unitValList = new CrdUnitValList();

            // If one unitValStep left and right of minUnitVal is intended to be not
            // included in the final unitValList, then this must be implemented outside
            // this function...

            // if we should insert subintervals, we must do this first before inserting the nextUnitVal
            if (insertSubIntervals)
            {
                // Fills sub-values between the pattern value below the first major value and that
                // major value, keeping only those at or above minUnitVal. Example: min 2 gives
                // step 1 from 1 to 2 and sub-step 0.2, so the candidates 1.2 to 1.8 are all
                // dropped.
                double subIntervalStep = GetLogSubIntervalStep(unitValStep);
                if (subIntervalStep > 0)
                {
                    decimalDigits = System.Math.Max(decimalDigits, pGetDecimalDigits(subIntervalStep));

                    // Ex: GetSubIntervalStep(5.0) = 1.0 -> [1, 2, 3, 4]
                    //     GetSubIntervalStep(10.0) = 1.0 -> [1, 2, 3, 4, 5, 6, 7, 8, 9]
                    double nSIU = System.Math.Floor(unitValStep / subIntervalStep);
                    for (i = 1; i < nSIU; i++)
                    {
                        double subIntervalUnitVal = nextUnitVal - unitValStep + i * subIntervalStep;
                        if (subIntervalUnitVal >= minUnitVal)
                            unitValList.AddSubUnitVal(System.Math.Round(subIntervalUnitVal, decimalDigits));
                    }
                }
            }


            // Loop from first nextUnitVal (yet unchecked) to maxUnitVal
            while (nextUnitVal <= maxUnitVal)
            {
                unitValList.AddUnitVal(System.Math.Round(nextUnitVal, decimalDigits));

                unitVal = nextUnitVal;
                if (!GetNextScalingPatternUnitVal(unitVal, logScalingPatternList,
                                            ref nextUnitVal, ref unitValStep, errInfo))
                {
                    return null; // errInfo already filled
                }

                decimalDigits = System.Math.Max(decimalDigits, pGetDecimalDigits(unitValStep));

                // if we should insert subintervals, we must do this before inserting the nextUnitVal
                if (insertSubIntervals)
                {
                    double subIntervalStep = GetLogSubIntervalStep(unitValStep);
                    if (subIntervalStep > 0)
                    {
                        decimalDigits = System.Math.Max(decimalDigits, pGetDecimalDigits(subIntervalStep));

                        // Ex: GetSubIntervalStep(5.0) = 1.0 -> [1, 2, 3, 4]
                        //     GetSubIntervalStep(10.0) = 1.0 -> [1, 2, 3, 4, 5, 6, 7, 8, 9]
                        double nSIU = System.Math.Floor(unitValStep / subIntervalStep);
                        for (i = 1; i < nSIU; i++)
                        {
                            double subIntervalUnitVal = nextUnitVal - unitValStep + i * subIntervalStep;
                            if (subIntervalUnitVal > maxUnitVal)
                                break;
                            unitValList.AddSubUnitVal(System.Math.Round(subIntervalUnitVal, decimalDigits));
                        }
                    }
                }

            }

            // Get position for GenLib.FloatToString(...)
            int apos = GenLib.GetDecimalPosition(unitValList.MinUnitVal);
            int bpos = GenLib.GetDecimalPosition(unitValList.MaxUnitVal);
            unitValList.SetDecimalPosition(System.Math.Min(apos, bpos)); // min(1, 2) = take just 1 digit (round and scale down), min(2, 0) = 0

            return unitValList;
        }

        /// <summary>
        /// Rounding precision for a positive value: values below 1 get two digits beyond their
        /// leading decimal place (0.05 has floor log10 of -2 and gets 4), and values of 1 or more
        /// get 3.
        /// </summary>
        private static int pGetDecimalDigits(double refValue)
        {
            int decimalDigits;
            int decimalValue = (int)System.Math.Floor(System.Math.Log10(refValue));
            if (decimalValue < 0)
            {
                decimalDigits = (-decimalValue) + 2;
            }
            else
            {
                decimalDigits = 3;
            }
            return decimalDigits;
        }

        /// <summary>
        /// Builds linear ticks firstUnitVal, firstUnitVal + step, ... up to and including
        /// maxUnitVal, rounding each to the step's precision to remove accumulated floating-point
        /// drift. Example: 0 to 1 with step 0.25 gives 0, 0.25, 0.5, 0.75, 1. Returns null if max
        /// is not above first or the step is zero.
        /// </summary>
        public static CrdUnitValList CreateCrdUnitValList_ByUnitValStep(double firstUnitVal, double maxUnitVal,
                                              double unitValStep, ErrorInfo errInfo)
        {
            if (maxUnitVal <= firstUnitVal)
            {
                if (errInfo != null)
                {
                    errInfo.AddError("maxUnitVal <= firstUnitVal.");
                }
                return null;
            }
            else if (unitValStep == 0.0)
            {
                if (errInfo != null)
                {
                    errInfo.AddError("unitValStep == 0.");
                }
                return null;
            }

            // Determine maximum decimal digits of computed values...
            int decimalDigits = CrdSystem.pGetDecimalDigits(unitValStep);

            CrdUnitValList unitValList = new CrdUnitValList();

            double unitVal;
            for (unitVal = firstUnitVal; unitVal <= maxUnitVal; unitVal += unitValStep)
            {
                unitValList.AddUnitVal(System.Math.Round(unitVal, decimalDigits));
            }

            // Get position for GenLib.FloatToString(...)
            unitValList.SetDecimalPosition(GenLib.GetDecimalPosition(unitValStep));

            return unitValList;
        }

        //---------------------------------------------------------------
        // Nested classes
        //---------------------------------------------------------------

        private class AreaRelation
        {
            public CrdArea Area, MasterArea;
            public AreaRelation(CrdArea area, CrdArea masterArea)
            {
                Area = area; MasterArea = masterArea;
            }
        }
    }
}
