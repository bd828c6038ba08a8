/*
 * Models one axis of a user-defined coordinate system. It converts between world positions and
 * unit values on a linear or logarithmic scale, fits its value range and tick steps to data or to
 * fixed settings, and draws the axis line, tick marks, labels and caption with GDI+. MinUnitVal
 * and MaxUnitVal are kept in the axis's display unit and converted to and from base units through
 * UnitSetting, which SetUnitSetting must supply before any conversion or drawing. Tick settings
 * sit in a collection keyed by TickLineType. A primary axis owns secondary axes, and
 * InitSecondaryAxes derives their ranges and steps from the primary once the primary is scaled.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Text;

namespace ZennoRen.NLib.Common {
    /// <summary>
    /// CrdAx (Coordinate system axis) is used to display data in a user-defined coordinate system.
    /// </summary>
    internal class CrdAx : CrdSystemBase, IXmlIO {

        /// <summary>
        /// World-space start point and length of the axis line. Length is divided by the ...MM tick
        /// steps to count steps, so it shares their unit. The conversions and the drawing measure
        /// along StartPosX for horizontal axes and along StartPosY otherwise.
        /// </summary>
        private float m_StartPosX = 0;     // default
        private float m_StartPosY = 0;     // default
        private float m_Length = 0;        // default
        /// <summary>
        /// Secondary axes may not hold grid tick lines, since pGetTL throws for them. They cannot
        /// take further secondary axes, and ToXml/FromXml skip the SecondaryAxes element for them.
        /// </summary>
        private bool m_IsSecondaryAx = false;     // default
        private ShapeOrientation m_Orientation = ShapeOrientation.Horizontal;    // default
        // further internal properties
        private double m_MinUnitVal = 0;    // default
        /// <summary>
        /// Together with m_MinUnitVal, this is the value range spread over Length. It is held in
        /// the unit of UnitSetting, not in the base unit.
        /// </summary>
        private double m_MaxUnitVal = 0;    // default
        private UnitGroupName m_UnitGroupName = UnitGroupName.None;  // default
        private UnitClassName m_UnitClassName = UnitClassName.None;        // default
        private UnitSign m_UnitSign = UnitSign.None;                       // default
        private bool m_ZeroMinLabel = false;    // default
        /// <summary>
        /// Stays null until SetUnitSetting is called. The UnitSetting property throws while it is
        /// null, so every conversion, caption and unit-sign label needs SetUnitSetting first.
        /// </summary>
        private UnitSetting m_UnitSetting = null;
        private bool m_AppendLabelUnitSign = false;     // default
        private bool m_IsCommonXAx = false;      // default
        private ScalingPatternType m_ScalingPatternType = ScalingPatternType.Linear;     // default
        private bool m_HasBeenAutoScaled = false;     // default
        /// <summary>
        /// Lets InitMinMaxUnitVal tell its first call, which overwrites the range, apart from later
        /// calls, which only widen it.
        /// </summary>
        private bool m_MinMaxUnitValInitialized = false;    // default
        private bool m_ShowCaption = true;     // default

        // texts
        private string m_LabelTextSettings = "";   // default
        /// <summary>
        /// When empty, MkCaptionText falls back to the unit's own caption text. Otherwise
        /// MkCaptionText decides how the unit sign is combined with this text.
        /// </summary>
        private string m_CaptionFixText = "";     // default
        private string m_CaptionTextSettings = ""; // default

        private DisplayProperties m_DisplayProp = new DisplayProperties();
        /// <summary>
        /// Tick line definitions looked up by TickLineType. Entries are added lazily by pGetTL and
        /// CreateAndMapTickLine, and restored by FromXml.
        /// </summary>
        private CrdTickLineCollection m_TickLines = new CrdTickLineCollection();
        private bool m_Active = true;     // default
        /// <summary>
        /// Filled by AddSecondaryAx. Only a primary axis adds to it, draws it and writes it to XML.
        /// </summary>
        private CrdAxCollection m_SecondaryAxes = new CrdAxCollection();
        private bool m_IsNonDimFactInitialzed = false;     // default
        /// <summary>
        /// Used by InitSecondaryAxes when exactly one of the primary and secondary unit settings is
        /// non-dimensional. It is only applied while it is above 0.
        /// </summary>
        private double m_NonDimFact = 1;     // default
        /// <summary>
        /// Multiplies a secondary axis's derived range in InitSecondaryAxes. The default of 1 skips
        /// that step.
        /// </summary>
        private double m_CustomCorrectionFactor = 1;     // default

        /// <summary>
        /// Builds an axis from the given layout and unit keys. UnitSetting is not set here:
        /// SetUnitSetting has to follow, and it may replace unitClassName and unitSign.
        /// </summary>
        public CrdAx(float startPosX, float startPosY, float length, ShapeOrientation orientation,
                UnitGroupName unitGroupName,  UnitClassName unitClassName, UnitSign unitSign)
        {
            this.StartPosX = startPosX;
            this.StartPosY = startPosY;
            this.Length = length;
            this.Orientation = orientation;

            this.UnitGroupName = unitGroupName;
            // basic default settings
            this.UnitClassName = unitClassName;
            this.UnitSign = unitSign;
            // Orientation must already be assigned here, because IsXAx reads it. Horizontal axes
            // default their caption to below the line, and all others default it to the left.
            this.CaptionAlignmentToAx = this.IsXAx ? ShapeAlignment.Bottom : ShapeAlignment.Left;
        }
        
        #region Properties

        [Persist(IsXmlAttribute = true)]
        public float StartPosX {
            get { return m_StartPosX; }
            set { m_StartPosX = value; }
        }
        [Persist(IsXmlAttribute = true)]
        public float StartPosY {
            get { return m_StartPosY; }
            set { m_StartPosY = value; }
        }
        [Persist(IsXmlAttribute = true)]
        public float Length {
            get { return m_Length; }
            set { m_Length = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public bool IsSecondaryAx {
            get { return m_IsSecondaryAx; }
            set { m_IsSecondaryAx = value; }
        }
        /// <summary>
        /// Derived from IsSecondaryAx and holds no state of its own.
        /// </summary>
        public bool IsPrimaryAx {
            get { return !this.IsSecondaryAx; }
        }

        [Persist(IsXmlAttribute = true)]
        public ShapeOrientation Orientation {
            get { return m_Orientation; }
            set { m_Orientation = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public UnitGroupName UnitGroupName {
            get { return m_UnitGroupName; }
            set { m_UnitGroupName = value; }
        }
        [Persist(IsXmlAttribute = true)]
        public UnitClassName UnitClassName {
            get { return m_UnitClassName; }
            set { m_UnitClassName = value; }
        }
        [Persist(IsXmlAttribute = true)]
        public UnitSign UnitSign {
            get { return m_UnitSign; }
            set { m_UnitSign = value; }
        }

        [Persist(IsXmlAttribute = true)]
        [CrdAxEditor(AxConfiguration.FixScale)]
        public double MinUnitVal {
            get { return m_MinUnitVal; }
            set { m_MinUnitVal = value; }
        }
        [Persist(IsXmlAttribute = true)]
        [CrdAxEditor(AxConfiguration.FixScale)]
        public double MaxUnitVal {
            get { return m_MaxUnitVal; }
            set { m_MaxUnitVal = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public ScalingPatternType ScalingPatternType {
            get { return m_ScalingPatternType; }
            set { m_ScalingPatternType = value; }
        }

        [Persist(IsXmlAttribute = true)]
        [CrdAxEditor(AxConfiguration.LinearAutoScale)]
        public bool ZeroMinLabel {
            get { return m_ZeroMinLabel; }
            set { m_ZeroMinLabel = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public bool ShowCaption {
            get { return m_ShowCaption; }
            set { m_ShowCaption = value; }
        }
        /// <summary>
        /// Compares orientation and start point with exact float equality. Length is not compared,
        /// so two axes of different length that start at the same spot count as identical.
        /// </summary>
        public bool IsIdenticalLocation(CrdAx compareAx) {
            return (this.Orientation == compareAx.Orientation && this.StartPosX == compareAx.StartPosX && this.StartPosY == compareAx.StartPosY);
        }
        // texts

        [Persist]
        public string LabelTextSettings {
            get { return m_LabelTextSettings; }
            set { m_LabelTextSettings = value; }
        }
        /// <summary>
        /// The four label font properties keep no field of their own. Each one reads and writes a
        /// named entry inside the persisted LabelTextSettings string through ListLib. The getter's
        /// last argument (Arial, 3 mm, not bold, angle 0) is handed over as the fallback. Replacing
        /// LabelTextSettings therefore changes all four at once.
        /// </summary>
        public string LabelFontName {
            get { return ListLib.GetValP(m_LabelTextSettings, "FontName", "Arial"); }
            set { ListLib.SetValP(ref m_LabelTextSettings, "FontName", value); }
        }
        public float LabelFontSizeMM {
            get { return ListLib.GetValP(m_LabelTextSettings, "FontSizeMM", 3F); }
            set { ListLib.SetValP(ref m_LabelTextSettings, "FontSizeMM", value); }
        }
        public bool LabelFontBold {
            get { return ListLib.GetValP(m_LabelTextSettings, "FontBold", false); }
            set { ListLib.SetValP(ref m_LabelTextSettings, "FontBold", value); }
        }
        public float LabelTextAngle {
            get { return ListLib.GetValP(m_LabelTextSettings, "TextAngle", 0F); }
            set { ListLib.SetValP(ref m_LabelTextSettings, "TextAngle", value); }
        }
        /// <summary>
        /// The step, unit-step, log-pattern and alignment properties of labels, tick marks and
        /// grids all go through pGetTL. Reading one of them on an axis that lacks that tick line
        /// therefore adds a zero-initialised entry to TickLines as a side effect.
        /// </summary>
        [CrdAxEditor(AxConfiguration.LinearAutoScale)]
        public float LabelStepMM {
            get { return this.pGetTL(TickLineType.AxLabels).TickStepMM; }
            set { this.pGetTL(TickLineType.AxLabels).TickStepMM = value; }
        }
        [CrdAxEditor(AxConfiguration.LinearFixScale)]
        public double LabelStepUnitVal {
            get { return this.pGetTL(TickLineType.AxLabels).TickStepUnitVal; }
            set { this.pGetTL(TickLineType.AxLabels).TickStepUnitVal = value; }
        }
        [CrdAxEditor(AxConfiguration.Logarithmic)]
        public LogScalingPattern LabelLogScalingPattern {
            get { return this.pGetTL(TickLineType.AxLabels).LogScalingPattern; }
            set { this.pGetTL(TickLineType.AxLabels).LogScalingPattern = value; }
        }
        public ShapeAlignment LabelAlignmentToAx {
            get { return this.pGetTL(TickLineType.AxLabels).AlignmentToAx; }
            set { this.pGetTL(TickLineType.AxLabels).AlignmentToAx = value; }
        }

        // caption
        [Persist]
        public string CaptionFixText {
            get { return m_CaptionFixText; }
            set { m_CaptionFixText = value; }
        }
        [Persist]
        public string CaptionTextSettings {
            get { return m_CaptionTextSettings; }
            set { m_CaptionTextSettings = value; }
        }
        /// <summary>
        /// Caption fonts use the same storage scheme as the label fonts, but inside
        /// CaptionTextSettings.
        /// </summary>
        public string CaptionFontName {
            get { return ListLib.GetValP(m_CaptionTextSettings, "FontName", "Arial"); }
            set { ListLib.SetValP(ref m_CaptionTextSettings, "FontName", value); }
        }
        public float CaptionFontSizeMM {
            get { return ListLib.GetValP(m_CaptionTextSettings, "FontSizeMM", 3F); }
            set { ListLib.SetValP(ref m_CaptionTextSettings, "FontSizeMM", value); }
        }
        public bool CaptionFontBold {
            get { return ListLib.GetValP(m_CaptionTextSettings, "FontBold", false); }
            set { ListLib.SetValP(ref m_CaptionTextSettings, "FontBold", value); }
        }
        public float CaptionTextAngle {
            get { return ListLib.GetValP(m_CaptionTextSettings, "TextAngle", 0F); }
            set { ListLib.SetValP(ref m_CaptionTextSettings, "TextAngle", value); }
        }
        /// <summary>
        /// Stored as an enum entry of CaptionTextSettings. The getter passes Bottom as its
        /// fallback, and the constructor overrides that with Left for vertical axes.
        /// </summary>
        public ShapeAlignment CaptionAlignmentToAx {
            get { return ListLib.GetValPEnum<ShapeAlignment>(m_CaptionTextSettings, "AlignmentToAx", ShapeAlignment.Bottom); }
            set { ListLib.SetValPEnum<ShapeAlignment>(ref m_CaptionTextSettings, "AlignmentToAx", value); }
        }

        // major tick lines
        [CrdAxEditor(AxConfiguration.LinearAutoScale)]
        public float MajorTickStepMM {
            get { return this.pGetTL(TickLineType.MajorTickLine).TickStepMM; }
            set { this.pGetTL(TickLineType.MajorTickLine).TickStepMM = value; }
        }
        [CrdAxEditor(AxConfiguration.LinearFixScale)]
        public double MajorTickStepUnitVal {
            get { return this.pGetTL(TickLineType.MajorTickLine).TickStepUnitVal; }
            set { this.pGetTL(TickLineType.MajorTickLine).TickStepUnitVal = value; }
        }
        [CrdAxEditor(AxConfiguration.Logarithmic)]
        public LogScalingPattern MajorTickLogScalingPattern {
            get { return this.pGetTL(TickLineType.MajorTickLine).LogScalingPattern; }
            set { this.pGetTL(TickLineType.MajorTickLine).LogScalingPattern = value; }
        }
        /// <summary>
        /// Read-only. The list comes from the major tick line, which is created on demand, and
        /// pInitAutoScale_Logarithmic rounds the range to its points.
        /// </summary>
        public List<double> MajorTickLogScalingPatternList {
            get { return this.pGetTL(TickLineType.MajorTickLine).LogScalingPatternList; }
        }
        public float MajorTickLengthMM {
            get { return this.pGetTL(TickLineType.MajorTickLine).TickLengthMM; }
            set { this.pGetTL(TickLineType.MajorTickLine).TickLengthMM = value; }
        }
        public float MajorTickPenWidthMM {
            get { return this.pGetTL(TickLineType.MajorTickLine).TickPenWidthMM; }
            set { this.pGetTL(TickLineType.MajorTickLine).TickPenWidthMM = value; }
        }
        public ShapeAlignment MajorTickAlignmentToAx {
            get { return this.pGetTL(TickLineType.MajorTickLine).AlignmentToAx; }
            set { this.pGetTL(TickLineType.MajorTickLine).AlignmentToAx = value; }
        }

        // minor tick lines
        [CrdAxEditor(AxConfiguration.LinearAutoScale)]
        public float MinorTickStepMM {
            get { return this.pGetTL(TickLineType.MinorTickLine).TickStepMM; }
            set { this.pGetTL(TickLineType.MinorTickLine).TickStepMM = value; }
        }
        [CrdAxEditor(AxConfiguration.LinearFixScale)]
        public double MinorTickStepUnitVal {
            get { return this.pGetTL(TickLineType.MinorTickLine).TickStepUnitVal; }
            set { this.pGetTL(TickLineType.MinorTickLine).TickStepUnitVal = value; }
        }
        public float MinorTickLengthMM {
            get { return this.pGetTL(TickLineType.MinorTickLine).TickLengthMM; }
            set { this.pGetTL(TickLineType.MinorTickLine).TickLengthMM = value; }
        }
        public float MinorTickPenWidthMM {
            get { return this.pGetTL(TickLineType.MinorTickLine).TickPenWidthMM; }
            set { this.pGetTL(TickLineType.MinorTickLine).TickPenWidthMM = value; }
        }
        public ShapeAlignment MinorTickAlignmentToAx {
            get { return this.pGetTL(TickLineType.MinorTickLine).AlignmentToAx; }
            set { this.pGetTL(TickLineType.MinorTickLine).AlignmentToAx = value; }
        }

        // minor grid lines
        [CrdAxEditor(AxConfiguration.LinearAutoScale)]
        public float MinorGridStepMM {
            get { return this.pGetTL(TickLineType.MinorGridLine).TickStepMM; }
            set { this.pGetTL(TickLineType.MinorGridLine).TickStepMM = value; }
        }
        [CrdAxEditor(AxConfiguration.LinearFixScale)]
        public double MinorGridStepUnitVal {
            get { return this.pGetTL(TickLineType.MinorGridLine).TickStepUnitVal; }
            set { this.pGetTL(TickLineType.MinorGridLine).TickStepUnitVal = value; }
        }

        // semi-major grid lines
        [CrdAxEditor(AxConfiguration.LinearAutoScale)]
        public float SemiMajorGridStepMM {
            get { return this.pGetTL(TickLineType.SemiMajorGridLine).TickStepMM; }
            set { this.pGetTL(TickLineType.SemiMajorGridLine).TickStepMM = value; }
        }
        [CrdAxEditor(AxConfiguration.LinearFixScale)]
        public double SemiMajorGridStepUnitVal {
            get { return this.pGetTL(TickLineType.SemiMajorGridLine).TickStepUnitVal; }
            set { this.pGetTL(TickLineType.SemiMajorGridLine).TickStepUnitVal = value; }
        }

        // major grid lines
        [CrdAxEditor(AxConfiguration.LinearAutoScale)]
        public float MajorGridStepMM {
            get { return this.pGetTL(TickLineType.MajorGridLine).TickStepMM; }
            set { this.pGetTL(TickLineType.MajorGridLine).TickStepMM = value; }
        }
        [CrdAxEditor(AxConfiguration.LinearFixScale)]
        public double MajorGridStepUnitVal {
            get { return this.pGetTL(TickLineType.MajorGridLine).TickStepUnitVal; }
            set { this.pGetTL(TickLineType.MajorGridLine).TickStepUnitVal = value; }
        }

        /// <summary>
        /// Returns the tick line of the given type and creates it first if it is missing. On
        /// secondary axes the three grid types are rejected with an exception, so grid step
        /// properties work on primary axes only.
        /// </summary>
        private CrdTickLine pGetTL(TickLineType tickLineType) {
            if (this.IsSecondaryAx) {
                switch(tickLineType) {
                    case TickLineType.MajorGridLine:
                    case TickLineType.SemiMajorGridLine:
                    case TickLineType.MinorGridLine:
                        throw new CrdSystemException(ReflectionLib.GetMethodFullName(1, "Implementation violation: TickLineType = {0} not allowed for secondary axes.", tickLineType));
                }
            }
            if (this.TickLines.Contains(tickLineType) == false) {
                // New entries start with zero steps and lengths. A zero TickStepMM keeps an entry
                // out of GetTickLine_SmallestGrid, GetTickLine_MajorGrid and the master-based step
                // update. A zero TickLengthMM keeps it from being drawn as tick marks.
                CrdTickLine newTickLine = new CrdTickLine(tickLineType, 0F, 0, 0F, 0F, ShapeAlignment.None);
                // The default side matches the constructor's caption default: below for horizontal
                // axes, left for all others.
                newTickLine.AlignmentToAx = this.IsXAx ? ShapeAlignment.Bottom : ShapeAlignment.Left;
                this.TickLines.Add(newTickLine);
            }
            return this.TickLines[tickLineType];
        }

        // special function to receive tick line with considering of ScalingPatternType
        public CrdTickLine GetTickLine(TickLineType tickLineType) {
            // Unlike pGetTL, this never adds to TickLines. For a linear axis it returns the stored
            // entry or null. For a logarithmic axis everything depends on the major tick line:
            // without it, grid and minor tick requests return null. AxLabels, SemiMajorGridLine
            // and every other type fall through to null on a logarithmic axis.
            if (this.ScalingPatternType == ScalingPatternType.Linear) {
                if (this.TickLines.Contains(tickLineType) == false) return null;
                return this.TickLines[tickLineType];
            } else if (this.ScalingPatternType == ScalingPatternType.Logarithmic) {
                CrdTickLine majTL = null;
                switch(tickLineType) {
                    case TickLineType.MajorGridLine:
                    case TickLineType.MinorGridLine:
                        majTL = (this.TickLines.Contains(TickLineType.MajorTickLine) ? TickLines[TickLineType.MajorTickLine] : null);
                        if (majTL != null) {
                            // A missing grid entry is replaced by a shallow clone of the major
                            // tick line under the requested type. The clone is returned but not
                            // added to the collection here.
                            CrdTickLine tl = (this.TickLines.Contains(tickLineType) ? this.TickLines[tickLineType] : majTL.CloneShallow(tickLineType));
                            // Stored grid entries are changed in place, so every read on a
                            // logarithmic axis rewrites their LogScalingPattern with the major
                            // tick line's pattern.
                            tl.LogScalingPattern = majTL.LogScalingPattern;
                            // Major grid lines follow the pattern points only. Minor grid lines
                            // also get sub-intervals inserted between those points.
                            tl.InsertSubIntervals = (tickLineType == TickLineType.MinorGridLine);
                            return tl;
                        }
                        return null;
                    case TickLineType.MajorTickLine:
                        if (this.TickLines.Contains(tickLineType) == false) return null;
                        return this.TickLines[tickLineType];
                    case TickLineType.MinorTickLine:
                        majTL = (this.TickLines.Contains(TickLineType.MajorTickLine) ? this.TickLines[TickLineType.MajorTickLine] : null);
                        if (majTL != null) {
                            CrdTickLine tl = (this.TickLines.Contains(tickLineType) ? this.TickLines[tickLineType] : null);
                            // On a logarithmic axis, minor ticks exist only if a stored minor tick
                            // line has a positive length. When they exist, they take the major
                            // pattern and always get sub-intervals.
                            if (tl != null && tl.TickLengthMM > 0) {
                                tl.LogScalingPattern = majTL.LogScalingPattern;
                                tl.InsertSubIntervals = true;
                                return tl;
                            }
                        }
                        return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Picks the reference line for labels: the AxLabels entry, else the major tick line, else
        /// the major grid line, each resolved through GetTickLine. On a logarithmic axis the
        /// AxLabels request yields null, so the major tick line is used there.
        /// </summary>
        public CrdTickLine GetTickLine_Label() {
            CrdTickLine tl = this.GetTickLine(TickLineType.AxLabels);
            if (tl == null) tl = this.GetTickLine(TickLineType.MajorTickLine);
            if (tl == null) tl = this.GetTickLine(TickLineType.MajorGridLine);
            return tl;
        }
        /// <summary>
        /// Returns the finest grid that is actually configured. This is the first of minor grid,
        /// semi-major grid, major grid and labels whose TickStepMM is positive, or null if there is
        /// none. It reads TickLines directly, so the scaling type plays no part.
        /// </summary>
        public CrdTickLine GetTickLine_SmallestGrid() {
            TickLineType[] avail = { TickLineType.MinorGridLine, TickLineType.SemiMajorGridLine, TickLineType.MajorGridLine, TickLineType.AxLabels };
            foreach (TickLineType tlt in avail) {
                if (this.TickLines.Contains(tlt) && this.TickLines[tlt].TickStepMM > 0) return this.TickLines[tlt];
            }
            return null;
        }
        /// <summary>
        /// Runs the same scan as GetTickLine_SmallestGrid, but labels come before the major grid.
        /// An axis that has both therefore returns the label line.
        /// </summary>
        public CrdTickLine GetTickLine_MajorGrid() {
            TickLineType[] avail = { TickLineType.AxLabels, TickLineType.MajorGridLine  };
            foreach (TickLineType tlt in avail) {
                if (this.TickLines.Contains(tlt) && this.TickLines[tlt].TickStepMM > 0) return this.TickLines[tlt];
            }
            return null;
        }


        // further properties
        public DisplayProperties DisplayProp {
            get { return m_DisplayProp; }
            set { m_DisplayProp = value; }
        }
        /// <summary>
        /// Color, DashStyle and PenWidthMM forward to DisplayProp. Assigning a new DisplayProp
        /// changes all three at once.
        /// </summary>
        public Color Color {
            get { return this.DisplayProp.Color; }
            set { this.DisplayProp.Color = value; }
        }
        public DashStyle DashStyle {
            get { return this.DisplayProp.DashStyle; }
            set { this.DisplayProp.DashStyle = value; }
        }
        public float PenWidthMM {
            get { return this.DisplayProp.PenWidthMM; }
            set { this.DisplayProp.PenWidthMM = value; }
        }
        /// <summary>
        /// Exposes the live collection, so changes made through it affect this axis directly.
        /// </summary>
        public CrdTickLineCollection TickLines {
            get { return m_TickLines; }
        }


        // helper functions
        public bool IsXAx {
            // Every orientation other than Horizontal, including None, is handled as a vertical
            // axis by the conversions, the tick defaults and the drawing.
            get { return this.Orientation == ShapeOrientation.Horizontal; }
        }

        public bool Active {
            get { return m_Active; }
            set { m_Active = value; }
        }

        /// <summary>
        /// Throws instead of returning null, and names the axis in the message via DisplayName.
        /// </summary>
        public UnitSetting UnitSetting {
            get {
                if (m_UnitSetting == null) throw new CrdSystemException(ReflectionLib.GetMethodFullName(1, "Implementation violation: UnitSetting not initialized for {0}.", this.DisplayName));
                return m_UnitSetting;
            }
        }
        /// <summary>
        /// Accepts a setting only if its unit group equals this axis's UnitGroupName; otherwise it
        /// throws.
        /// </summary>
        public void SetUnitSetting(UnitSetting unitSetting) {
            if (UnitGroupName.IsEqual(this.UnitGroupName, unitSetting.UnitGroupName) == false) {
                throw new CrdSystemException(ReflectionLib.GetMethodFullName(1, "Implementation violation: CrdAx.UnitGroupName = '{0}' does not match UnitSetting.UnitGroupName = '{1}'.", this.UnitGroupName, unitSetting.UnitGroupName));
            }
            m_UnitSetting = unitSetting;
            // The unit class and sign are taken from the setting and replace whatever the
            // constructor stored.
            m_UnitClassName = unitSetting.UnitClassName;
            m_UnitSign = unitSetting.UnitSign;
        }

        /// <summary>
        /// Builds a new collection on every read, with one entry per secondary axis in collection
        /// order. Editing the result does not affect the axes.
        /// </summary>
        public UnitItemDefCollection SecondaryAxUnitItemDefs {
            get {
                UnitItemDefCollection unitItemDefs = new UnitItemDefCollection();
                foreach(CrdAx secAx in this.SecondaryAxes) {
                    unitItemDefs.Add(new UnitItemDef(secAx.UnitClassName, secAx.UnitSign));
                }
                return unitItemDefs;
            }
        }

        public bool AppendLabelUnitSign {
            get { return m_AppendLabelUnitSign; }
            set { m_AppendLabelUnitSign = value; }
        }

        public bool IsCommonXAx {
            get { return m_IsCommonXAx; }
            set { m_IsCommonXAx = value; }
        }

        public CrdAxCollection SecondaryAxes {
            get { return m_SecondaryAxes; }
        }

        public bool HasBeenAutoScaled {
            get { return m_HasBeenAutoScaled; }
            set { m_HasBeenAutoScaled = value; }
        }
        public bool MinMaxUnitValInitialized {
            get { return m_MinMaxUnitValInitialized; }
            set { m_MinMaxUnitValInitialized = value; }
        }

        /// <summary>
        /// Length divided by the value span. For example, Length 100 over 0..50 gives 2 per unit.
        /// When MaxUnitVal is not above MinUnitVal, the result is 0 instead of a negative or
        /// infinite value.
        /// </summary>
        public double MMperUnitVal {
            get { 
                double mmPerUnitVal = 0;
                if (this.MaxUnitVal > this.MinUnitVal) {
                    mmPerUnitVal = (this.Length / (this.MaxUnitVal - this.MinUnitVal));
                }
                return mmPerUnitVal;
            }
        }

        public bool IsNonDimFactInitialzed {
            get { return m_IsNonDimFactInitialzed; }
            set { m_IsNonDimFactInitialzed = value; }
        }

        public double NonDimFact {
            get { return m_NonDimFact; }
            set { m_NonDimFact = value; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Produces "Ax &lt;group caption&gt; [&lt;unit sign&gt;]", with "auto" when the sign is
        /// empty. It prefixes every CheckData message and appears in exception texts.
        /// </summary>
        public string DisplayName {
            get {
                return string.Format("Ax {0} [{1}]", UnitSystem.UnitSys.GetGetUnitGroupCaptionText(this.UnitGroupName),
                    ((this.UnitSign.IsEmpty == false) ? this.UnitSign.ToString() : "auto"));
            }
        }
        public override String ToString() {
            return this.DisplayName;
        }

        /// <summary>
        /// Works as the inverse of BaseUnitToWorld. The distance from the axis start becomes a
        /// value in the axis unit, which UnitSetting then converts to the base unit.
        /// </summary>
        public double WorldToBaseUnit(float worldValue) {
            double retVal = 0;

            double posOnAx = worldValue - (this.IsXAx ? this.StartPosX : this.StartPosY);
            if (this.ScalingPatternType == ScalingPatternType.Logarithmic) {
                if (this.MinUnitVal > 0 && this.MaxUnitVal > this.MinUnitVal) {
                    // On a logarithmic scale, the fraction of Length is spread over the decades
                    // between the two ends. With Min 1, Max 1000, Length 90 and a distance of 30:
                    // ratioVal = 30/90 × 3 + 0 = 1, which gives 10. A non-positive minimum or an
                    // empty range leaves 0 before conversion.
                    double ratioVal = (posOnAx / this.Length) * Math.Log10(this.MaxUnitVal / this.MinUnitVal) + Math.Log10(this.MinUnitVal);
                    retVal = Math.Pow(System.Convert.ToDouble(10), System.Convert.ToDouble(ratioVal));
                }
            } else {
                // Linear example: start 20, world value 70, Min 0 and 2 mm per unit give 0 + 50/2
                // = 25.
                retVal = this.MinUnitVal + posOnAx / this.MMperUnitVal;
            }
            return this.UnitSetting.ToBaseUnitValue_CrdSystem(retVal);
        }

        /// <summary>
        /// Calculates world position of a given UnitValue. The given world position 
        ///  is relative to the left/bottom of the control.<para />
        /// </summary>
        /// <param name="valueInBaseUnit">
        /// The unit-value in base-unit which should be resolved into a world-position.</param>
        /// <returns>
        /// The world-position of the unit-value (relative to left/bottom of the control).
        /// </returns>
        public float BaseUnitToWorld(double valueInBaseUnit) {
            // The base-unit value is converted to the axis unit first, because the range limits
            // are stored in that unit.
            double valCS = this.UnitSetting.ToUnitValue_CrdSystem(valueInBaseUnit);

            double retVal = 0;
            if (this.ScalingPatternType == ScalingPatternType.Logarithmic) {
                if (this.MinUnitVal > 0 && valCS > 0 && this.MaxUnitVal > this.MinUnitVal) {
                    // Example with Min 1, Max 1000 and Length 90: a value of 100 lies at
                    // log10(100)/log10(1000) × 90 = 60 along the axis. Non-positive values or an
                    // invalid range leave 0, which puts the point at the axis start.
                    retVal = Math.Log10(valCS / this.MinUnitVal) / Math.Log10(this.MaxUnitVal / this.MinUnitVal) * this.Length;
                }
            } else {
                // Linear example: with Min 0 and 2 mm per unit, a value of 25 lies 50 from the
                // start.
                retVal = (valCS - this.MinUnitVal) * this.MMperUnitVal;
            }
            // The offset is added to StartPosX or StartPosY according to orientation, so the
            // result is an absolute world coordinate.
            return (float)(retVal + (this.IsXAx ? this.StartPosX : this.StartPosY));
        }

        /// <summary>
        /// Method enables re-dimension of a coordinate system after creation.
        /// </summary>
        /// <param name="xDistanceOrigin">New x distance of origin of the coordinate system to the left
        /// margin of the control.</param>
        /// <param name="yDistanceOrigin">New y distance of origin of the coordinate system to the bottom
        /// margin of the control.</param>
        /// <param name="axLength">New length of ax.</param>
        /// <remarks>
        /// Different to AutoScale functions the absolute position of the axes is changed in terms of the
        /// property StartPosX and StartPosY.
        /// </remarks>
        public void ChangeLayout(float xDistanceOrigin, float yDistanceOrigin, float axLength) {
            // Only this axis moves. Secondary axes pick up the new start coordinate and length
            // when SyncSecondaryAxProperties runs, which InitSecondaryAxes does first.
            this.StartPosX = xDistanceOrigin;
            this.StartPosY = yDistanceOrigin;
            this.Length = axLength;
        }

        /// <summary>
        /// Maps the side of the axis a text sits on to the text's anchor point, so the text extends
        /// away from the line. A label left of the axis is anchored at its middle-right, a label
        /// below it at its top-centre, and so on. Unlisted values fall back to TopLeft.
        /// </summary>
        private ContentAlignment pGetWorldPosAlignment(ShapeAlignment shapeAlign) {
            switch(shapeAlign) {
                case ShapeAlignment.Left:
                    return ContentAlignment.MiddleRight;
                case ShapeAlignment.Right:
                    return ContentAlignment.MiddleLeft;
                case ShapeAlignment.Top:
                    return ContentAlignment.BottomCenter;
                case ShapeAlignment.Bottom:
                    return ContentAlignment.TopCenter;
                case ShapeAlignment.Middle:
                    return ContentAlignment.MiddleCenter;
                default:
                    return ContentAlignment.TopLeft;
            }
        }

        /// <summary>
        /// For secondary axes only. It copies step, unit step, length, pen width and log pattern
        /// from a primary tick line into this axis's entry of the same type, creating the entry if
        /// needed. The alignment comes from the caller. FirstTickUnitVal and DrawEndTick are not
        /// copied; InitSecondaryAxes computes the first tick later.
        /// </summary>
        public CrdTickLine CreateAndMapTickLine(CrdTickLine refTickLine, ShapeAlignment tickAlignmentToAx) {
            if (this.IsPrimaryAx) {
                throw new CrdSystemException(ReflectionLib.GetMethodFullName(1, "Implementation violation: Cannot use this method om PrimaryAx."));
            }

            CrdTickLine newTickLine = this.TickLines.Contains(refTickLine.TickLineType) ? this.TickLines[refTickLine.TickLineType] : null;
            if (newTickLine == null) {
                newTickLine = new CrdTickLine(refTickLine.TickLineType, 0F, 0D, 0F, 0F, ShapeAlignment.None);
                this.TickLines.Add(newTickLine);
            }

            newTickLine.TickStepMM = refTickLine.TickStepMM;
            newTickLine.TickStepUnitVal = refTickLine.TickStepUnitVal;
            newTickLine.TickLengthMM = refTickLine.TickLengthMM;
            newTickLine.TickPenWidthMM = refTickLine.TickPenWidthMM;
            newTickLine.AlignmentToAx = tickAlignmentToAx;
            newTickLine.LogScalingPattern = refTickLine.LogScalingPattern;

            return newTickLine;
        }

        /// <summary>
        /// Every assignment below rewrites CaptionTextSettings, so the five values end up in that
        /// one persisted string.
        /// </summary>
        public void SetCaptionTextSettings(string fontName, float fontSizeMM, bool fontBold, float textAngle, ShapeAlignment alignmentToAx) {
            this.CaptionFontName = fontName;
            this.CaptionFontSizeMM = fontSizeMM;
            this.CaptionFontBold = fontBold;
            this.CaptionTextAngle = textAngle;
            this.CaptionAlignmentToAx = alignmentToAx;
        }
        /// <summary>
        /// Copies the font name, size, bold flag and angle from refAx. The alignment always comes
        /// from the argument.
        /// </summary>
        public void SetCaptionTextSettings(CrdAx refAx, ShapeAlignment alignmentToAx) {
            this.CaptionFontName = refAx.CaptionFontName;
            this.CaptionFontSizeMM = refAx.CaptionFontSizeMM;
            this.CaptionFontBold = refAx.CaptionFontBold;
            this.CaptionTextAngle = refAx.CaptionTextAngle;
            this.CaptionAlignmentToAx = alignmentToAx;
        }
        /// <summary>
        /// The label alignment is not stored in the text settings: it goes into the AxLabels tick
        /// line through pGetTL, and that line is created if missing.
        /// </summary>
        public void SetLabelTextSettings(string fontName, float fontSizeMM, bool fontBold, float textAngle, ShapeAlignment alignmentToAx) {
            this.LabelFontName = fontName;
            this.LabelFontSizeMM = fontSizeMM;
            this.LabelFontBold = fontBold;
            this.LabelTextAngle = textAngle;
            this.LabelAlignmentToAx = alignmentToAx;
        }
        public void SetLabelTextSettings(CrdAx refAx, ShapeAlignment alignmentToAx) {
            this.LabelFontName = refAx.LabelFontName;
            this.LabelFontSizeMM = refAx.LabelFontSizeMM;
            this.LabelFontBold = refAx.LabelFontBold;
            this.LabelTextAngle = refAx.LabelTextAngle;
            this.LabelAlignmentToAx = alignmentToAx;
        }

        /// <summary>
        /// Combines the scaling mode with ScalingPatternType. Any other combination yields
        /// AxConfiguration.None, which CheckData reports as unsupported and
        /// InitMissingPrimaryAxData ignores.
        /// </summary>
        public AxConfiguration GetAxConfiguration(AxScalingMode axScalingMode) {
            switch (axScalingMode) {
                case AxScalingMode.AutoScaleToContent:
                    if (this.ScalingPatternType == ScalingPatternType.Linear) return AxConfiguration.LinearAutoScale;
                    if (this.ScalingPatternType == ScalingPatternType.Logarithmic) return AxConfiguration.LogarithmicAutoScale;
                    break;
                case AxScalingMode.FixScale:
                    if (this.ScalingPatternType == ScalingPatternType.Linear) return AxConfiguration.LinearFixScale;
                    if (this.ScalingPatternType == ScalingPatternType.Logarithmic) return AxConfiguration.LogarithmicFixScale;
                    break;
            }
            return AxConfiguration.None;
        }

        /// <summary>
        /// Accumulates the data range in the axis unit. The first call sets both limits, and later
        /// calls only widen them. For example, calls with 0..10 and then −5..8 leave −5..10.
        /// Nothing in this class clears the flag again; that happens only through the
        /// MinMaxUnitValInitialized setter.
        /// </summary>
        public void InitMinMaxUnitVal(double minValBU, double maxValBU) {
            if (this.MinMaxUnitValInitialized == false) {
                this.MinUnitVal = this.UnitSetting.ToUnitValue_CrdSystem(minValBU);
                this.MaxUnitVal = this.UnitSetting.ToUnitValue_CrdSystem(maxValBU);
                this.MinMaxUnitValInitialized = true;
            } else {
                this.MinUnitVal = Math.Min(this.MinUnitVal, this.UnitSetting.ToUnitValue_CrdSystem(minValBU));
                this.MaxUnitVal = Math.Max(this.MaxUnitVal, this.UnitSetting.ToUnitValue_CrdSystem(maxValBU));
            }
        }

        /// <summary>
        /// Chooses the auto-scale routine by ScalingPatternType. stretchAutoScale,
        /// autoScaleToAxLabel and masterAx affect linear axes only. Errors are added to errInfo
        /// when it is not null, and the method returns false.
        /// </summary>
        internal bool InitAutoScale(bool stretchAutoScale, bool autoScaleToAxLabel, CrdAx masterAx, ErrorInfo errInfo) {
            if (this.ScalingPatternType == ScalingPatternType.Linear) {
                return this.pInitAutoScale_Linear(stretchAutoScale, autoScaleToAxLabel, masterAx, errInfo);
            } else if (this.ScalingPatternType == ScalingPatternType.Logarithmic) {
                return this.pInitAutoScale_Logarithmic(errInfo);
            } else {
                if (errInfo != null) errInfo.AddError("ScalingPatternType = {0} not supported.", this.ScalingPatternType);
                return false;
            }
        }

        /// <summary>
        /// Linear auto-scale. With masterAx, it fits this axis to the master's label spacing in
        /// world units so both share grid positions, and it may move this axis's start. Without
        /// masterAx, the range is rounded out to whole label steps of this axis. Both paths rewrite
        /// the tick lines' TickStepUnitVal and FirstTickUnitVal from their TickStepMM.
        /// </summary>
        private bool pInitAutoScale_Linear(bool stretchAutoScale, bool autoScaleToAxLabel, CrdAx masterAx, ErrorInfo errInfo) {
            CrdTickLine refTL = this.GetTickLine_Label();
            // Everything below divides by the label line's TickStepMM, so a missing label line or
            // a zero step stops here.
            if (refTL == null || refTL.TickStepMM == 0) {
                if (errInfo != null) errInfo.AddError("TickLine to draw Labels not initialized or has TickStepMM == 0.");
                return false;
            }
            if (masterAx != null) {
                // Master fitting works only between two primary axes of the same orientation.
                if (masterAx.IsSecondaryAx || this.IsSecondaryAx) {
                    if (errInfo != null) errInfo.AddError("Invalid usage of method for secondary axes.");
                    return false;
                }
                if (masterAx.Orientation != this.Orientation) {
                    if (errInfo != null) errInfo.AddError("Axes have not the same orientation.");
                    return false;
                }
                CrdTickLine masterTL = masterAx.GetTickLine_Label();
                if (masterTL == null) {
                    if (errInfo != null) errInfo.AddError("Cannot find tick line for labels on masterAx.");
                    return false;
                }

                double mmPerUnVMaster = masterAx.MMperUnitVal;
                // Computes the world distance between master labels. For example, a master label
                // step of 10 units at 2 mm per unit gives 20. With Length 100, this axis then gets
                // nrOfStepsFit = 5 steps, which may also be fractional.
                double stepMasterMM = (float)(masterTL.TickStepUnitVal * mmPerUnVMaster);
                double nrOfStepsFit = this.Length / stepMasterMM;

                double stepVal = 0;
                double axMinUnitVal = 0;
                // With ZeroMinLabel, the axis starts at 0 and the step is CrdSystem's scale step
                // for MaxUnitVal divided by the step count.
                if (this.ZeroMinLabel) {
                    double dVal = this.MaxUnitVal / nrOfStepsFit;
                    stepVal = CrdSystem.GetNextScaleStepUnitVal(dVal);
                    axMinUnitVal = 0;
                } else {
                    this.pVerifyAndCorrectMinUnitVal();
                    double prevMinUnitVal = this.MinUnitVal;
                    int cnt = 0;
                    // Iterates at most four times. Each round picks the scale step for the
                    // remaining span, floors the minimum to a multiple of that step, and stops
                    // once the step count from the floored minimum reaches MaxUnitVal. Flooring
                    // lowers the minimum, which may call for a larger step in the next round.
                    while (true) {
                        cnt++;
                        double dVal = (this.MaxUnitVal - prevMinUnitVal) / nrOfStepsFit;
                        stepVal = CrdSystem.GetNextScaleStepUnitVal(dVal);
                        axMinUnitVal = Math.Floor(prevMinUnitVal / stepVal) * stepVal;
                        if (cnt > 3 || (axMinUnitVal + nrOfStepsFit * stepVal) >= this.MaxUnitVal) break;
                        prevMinUnitVal = axMinUnitVal;
                    }
                }

                // The maximum follows from the step count, so it can end above the data maximum.
                // For example, minimum 0 and 5 steps of 10 give 0..50.
                this.MinUnitVal = axMinUnitVal;
                this.MaxUnitVal = this.MinUnitVal + nrOfStepsFit * stepVal;

                double mmPerUnVthis = this.MMperUnitVal;
                int decPosStepVal = GenLib.GetDecimalPosition(stepVal) - 2;
                // This is the ratio of the master label spacing to this axis's label TickStepMM.
                // Each tick line's unit step is its TickStepMM times that ratio, divided by this
                // axis's mm per unit. The result is rounded to a digit count derived from
                // GenLib.GetDecimalPosition(stepVal) minus 2. Example: 20 mm spacing over 20 mm
                // labels gives ratio 1, and a 5 mm line at 2 mm per unit gets 2.5.
                double axToMasterFactorInSteps = (masterTL.TickStepUnitVal * mmPerUnVMaster) / refTL.TickStepMM;
                foreach (CrdTickLine tl in this.TickLines) {
                    if (tl.TickStepMM > 0) {
                        tl.TickStepUnitVal = Math.Round(axToMasterFactorInSteps * tl.TickStepMM / mmPerUnVthis, -decPosStepVal, MidpointRounding.AwayFromZero);
                        // Every stepped line restarts its ticks at the new minimum.
                        tl.FirstTickUnitVal = this.MinUnitVal;
                    }
                }

                // auto-shift and auto-crop ax
                float thisPos = (this.Orientation == ShapeOrientation.Horizontal ? this.StartPosX : this.StartPosY);
                float masterPos = (this.Orientation == ShapeOrientation.Horizontal ? masterAx.StartPosX : masterAx.StartPosY);
                // If this axis starts before the master, it is moved onto the master's start.
                // Otherwise its start snaps to the nearest multiple of the master label spacing,
                // counted from the master start. Example with master 10 and spacing 20: start 35
                // (dist 25, rest 0.25) becomes 30, and start 43 (dist 33, rest 0.65) becomes 50.
                // Length is kept.
                if (thisPos != masterPos) {
                    if (thisPos < masterPos) {
                        thisPos = masterPos;
                    } else {
                        double dist = thisPos - masterPos;
                        double rest = dist % stepMasterMM / stepMasterMM;
                        if (rest <= 0.5) {
                            thisPos = masterPos + (float)(Math.Floor(dist / stepMasterMM) * stepMasterMM);
                        } else {
                            thisPos = masterPos + (float)((Math.Floor(dist / stepMasterMM) + 1) * stepMasterMM);
                        }
                    }
                    if (this.Orientation == ShapeOrientation.Horizontal) {
                        this.StartPosX = thisPos;
                    } else {
                        this.StartPosY = thisPos;
                    }
                }
                // prevent to conflict with known bug for last minor tick
                foreach (CrdTickLine tl in this.TickLines) {
                    // End ticks stay on only for minor grid lines, and only when this axis reaches
                    // beyond the master's end.
                    if (this.Orientation == ShapeOrientation.Horizontal) {
                        tl.DrawEndTick = (this.StartPosX + this.Length) > (masterAx.StartPosX + masterAx.Length);
                    } else {
                        tl.DrawEndTick = (this.StartPosY + this.Length) > (masterAx.StartPosY + masterAx.Length);
                    }
                    if (tl.DrawEndTick) {
                        tl.DrawEndTick = tl.TickLineType == TickLineType.MinorGridLine;
                    }
                }
                return true;
            }

            // Path without master: the range is fitted to this axis's own label spacing.
            double axMinVal = 0;
            double axMaxVal = 0;
            double stepValue = 0;
            double unit_MaxVal = 0;
            float stepWorldMM = 0;
            double stepVal2 = 0;
            double axMinValOptimized = 0;
            // Used only by the stretch branch. The data maximum is divided by 0.995 when scaling
            // to labels, or by 0.98 otherwise, before being rounded up, which leaves a little room
            // at the end.
            double worldMmForLabel = (autoScaleToAxLabel ? 0.995 : 0.98);   // enough distance
            // Picks the line that sets the rounding step for a stretched maximum: the label or
            // major grid line when scaling to labels, else the finest configured grid. If neither
            // has a positive step, 10 is used.
            CrdTickLine tmpTL = (autoScaleToAxLabel ? this.GetTickLine_MajorGrid() : this.GetTickLine_SmallestGrid());
            stepWorldMM = (tmpTL != null ? tmpTL.TickStepMM : 10F);      // default
            // Number of label intervals along the axis. For example, Length 100 with labels every
            // 20 gives 5; the count may be fractional.
            float nrOfLabelSteps = this.Length / refTL.TickStepMM;

            if (this.ZeroMinLabel) {
                unit_MaxVal = this.MaxUnitVal / nrOfLabelSteps;
                stepValue = CrdSystem.GetNextScaleStepUnitVal(unit_MaxVal);
                // Converts stepWorldMM into a unit step. For example, a 10 mm grid with 20 mm
                // labels at label step 10 gives 5.
                stepVal2 = (stepWorldMM / refTL.TickStepMM) * stepValue;
                this.MinUnitVal = 0;
                axMinValOptimized = 0;
            } else {
                this.pVerifyAndCorrectMinUnitVal();
                axMinVal = this.MinUnitVal;
                int cnt = 0;
                // Uses the same bounded iteration as the master branch, but based on
                // nrOfLabelSteps.
                while (true) {
                    cnt++;
                    double uVal = (this.MaxUnitVal - axMinVal) / nrOfLabelSteps;
                    stepValue = CrdSystem.GetNextScaleStepUnitVal(uVal);
                    stepVal2 = (stepWorldMM / refTL.TickStepMM) * stepValue;
                    axMinValOptimized = Math.Floor(axMinVal / stepValue) * stepValue;
                    if (cnt > 3 || (axMinValOptimized + nrOfLabelSteps * stepValue) >= this.MaxUnitVal) break;
                    axMinVal = axMinValOptimized;
                }
            }
            // Stretching rounds the enlarged maximum up to a multiple of stepVal2. Example:
            // MaxUnitVal 43, factor 0.98 and stepVal2 5 give 43/0.98 ≈ 43.88; floor(43.88/5) = 8
            // gives 40, and the loop raises it to 45.
            if (stretchAutoScale == true) {
                double axMaxVal2 = this.MaxUnitVal / worldMmForLabel;
                int t1 = (int)Math.Floor(axMaxVal2 / stepVal2);
                axMaxVal = t1 * stepVal2;
                while (axMaxVal < axMaxVal2) {
                    axMaxVal += stepVal2;
                }
            } else {
                // Without stretching, the maximum is the floored minimum plus the label step count
                // times the step.
                axMaxVal = axMinValOptimized + nrOfLabelSteps * stepValue;
            }
            // The new limits can only widen the current range, never narrow it.
            this.MinUnitVal = Math.Min(this.MinUnitVal, axMinValOptimized);
            this.MaxUnitVal = Math.Max(this.MaxUnitVal, axMaxVal);
            // An empty or inverted span would make MMperUnitVal 0, which the step calculation
            // below divides by, so the method stops here.
            if ((this.MaxUnitVal - this.MinUnitVal) <= 0) {
                if (errInfo != null) errInfo.AddError("(this.MaxUnitVal - this.MinUnitVal) <= 0.0.");
                return false;
            }

            int decPosStepValue = GenLib.GetDecimalPosition(stepValue) - 2;
            // Multiplied out, each line's unit step is TickStepMM × stepValue / label TickStepMM,
            // because MMperUnitVal cancels. With labels every 20 at step 10, a 5 mm line gets 2.5
            // before rounding. Unlike the master branch, lines with TickStepMM 0 are included here
            // and get step 0.
            double axToThisFactorInSteps = (stepValue * this.MMperUnitVal) / refTL.TickStepMM;
            foreach (CrdTickLine tl in this.TickLines) {
                tl.TickStepUnitVal = Math.Round((tl.TickStepMM * axToThisFactorInSteps / this.MMperUnitVal), -decPosStepValue, MidpointRounding.AwayFromZero);
                tl.FirstTickUnitVal = this.MinUnitVal;
                // prevent to conflict with known bug for last minor tick
                tl.DrawEndTick = tl.TickLineType == TickLineType.MinorGridLine;
            }

            return true;
        }
        /// <summary>
        /// Keeps auto-scaling away from an empty or tiny span. With a positive maximum the minimum
        /// is capped at 95 % of it (Max 100, Min 99 → 95). With a negative maximum the cap is 105 %
        /// (Max −100, Min −96 → −105). With both at 0, the minimum becomes −0.1. A zero maximum
        /// with a nonzero minimum is left as is.
        /// </summary>
        private void pVerifyAndCorrectMinUnitVal() {
            if (this.MaxUnitVal > 0) {
                if (this.MinUnitVal > (0.95 * this.MaxUnitVal)) this.MinUnitVal = 0.95 * this.MaxUnitVal;
            } else if (this.MaxUnitVal < 0) {
                if (this.MinUnitVal > (1.05 * this.MaxUnitVal)) this.MinUnitVal = 1.05 * this.MaxUnitVal;
            } else if (this.MinUnitVal == 0) {
                this.MinUnitVal = -0.1;
            }
        }
        /// <summary>
        /// Logarithmic auto-scale: the range is widened outward to points of the major tick line's
        /// log pattern through CrdSystem. A non-positive minimum is replaced by a tenth of the
        /// maximum (Max 500 → 50), and a positive one is lowered by 1 % first. Tick steps are not
        /// changed.
        /// </summary>
        private bool pInitAutoScale_Logarithmic(ErrorInfo errInfo) {
            double minUnitValToUse = (this.MinUnitVal <= 0 ? 0.1 * this.MaxUnitVal : 0.99 * this.MinUnitVal);
            List<double> majorTickLogPatternList = this.MajorTickLogScalingPatternList;
            double axMinVal = 0;
            double axMaxVal = 0;
            double stepValueTmp = 0;
            // If either pattern lookup fails, the range stays unchanged and the method returns
            // false.
            if (CrdSystem.GetPreviousScalingPatternUnitVal(minUnitValToUse, majorTickLogPatternList, ref axMinVal, errInfo) == false) return false;
            if (CrdSystem.GetNextScalingPatternUnitVal(this.MaxUnitVal, majorTickLogPatternList, ref axMaxVal, ref stepValueTmp, errInfo) == false) return false; 

            this.MinUnitVal = axMinVal;
            this.MaxUnitVal = axMaxVal;
            return true;
        }

        /// <summary>
        /// Prepares fixed scaling: each tick line's first tick becomes the smallest multiple of its
        /// unit step that is not below MinUnitVal. With step 2, Min 3 gives 4, Min 4 gives 4, and
        /// Min −3 gives −2.
        /// </summary>
        public void InitFixScale() {
            foreach (CrdTickLine tl in this.TickLines) {
                double tmpV = Math.Floor(this.MinUnitVal / tl.TickStepUnitVal) * tl.TickStepUnitVal;
                if (tmpV < this.MinUnitVal) tmpV += tl.TickStepUnitVal;
                tl.FirstTickUnitVal = tmpV;
                // prevent to conflict with known bug for last minor tick
                tl.DrawEndTick = tl.TickLineType == TickLineType.MinorGridLine;
            }
        }

        /// <summary>
        /// Caption rules: without fixed text, the unit's caption is used. A "{USignB}" placeholder
        /// is replaced by the unit sign text. Text ending in "]" is used as is. Any other text gets
        /// the unit sign appended after a space, so "Pressure" becomes "Pressure " followed by
        /// UnitSignTextB.
        /// </summary>
        public string MkCaptionText() {
            if (this.CaptionFixText.Length == 0) {
                return this.UnitSetting.Unit.CaptionText;
            } else {
                if (this.CaptionFixText.Contains("{USignB}")) {
                    return this.CaptionFixText.Replace("{USignB}", this.UnitSetting.UnitSignTextB);
                }
                if (this.CaptionFixText.EndsWith("]")) {
                    return this.CaptionFixText;
                }
                return String.Format("{0} {1}", this.CaptionFixText, this.UnitSetting.UnitSignTextB);
            }
        }

        /// <summary>
        /// Creates a secondary axis that shares this axis's length, orientation and unit group, and
        /// copies its line style, caption size and label fonts. Label, major tick and minor tick
        /// lines are mapped onto it with one common alignment. Grid lines are not mapped, because
        /// secondary axes cannot hold them. The new axis still needs SetUnitSetting before
        /// InitSecondaryAxes or Draw.
        /// </summary>
        public CrdAx AddSecondaryAx(float startPosX, float startPosY, ShapeAlignment labelAxAlignment, ShapeAlignment allTickAxAlignment, 
                    ShapeAlignment captionAxAlignment, bool showCaption, UnitClassName unitClassName, UnitSign unitSign)
        {
            if (this.IsSecondaryAx) throw new CrdSystemException(ReflectionLib.GetMethodFullName(1, "Implementation violation: Cannot add SecondaryAx to existing SecondaryAx."));
            
            CrdAx secondaryAx = new CrdAx(startPosX, startPosY, this.Length, this.Orientation, this.UnitGroupName, unitClassName, unitSign);

            secondaryAx.Color = this.Color;
            secondaryAx.DashStyle = this.DashStyle;
            secondaryAx.PenWidthMM = this.PenWidthMM;
            secondaryAx.CaptionFontSizeMM = this.CaptionFontSizeMM;
            secondaryAx.ZeroMinLabel = false;

            // Must be set before CreateAndMapTickLine, which throws on primary axes.
            secondaryAx.IsSecondaryAx = true;

            TickLineType[] avail = new TickLineType[3] { TickLineType.AxLabels, TickLineType.MajorTickLine, TickLineType.MinorTickLine };
            for (int i1 = 0; i1 < avail.Length; i1++) {
                if (this.TickLines.Contains(avail[i1]) == true) {
                    secondaryAx.CreateAndMapTickLine(this.TickLines[avail[i1]], allTickAxAlignment);
                }
            }

            secondaryAx.SetLabelTextSettings(this, labelAxAlignment);
            secondaryAx.ShowCaption = showCaption;
            // Caption fonts and fixed text are copied only when the caption is shown; the caption
            // size was copied above regardless.
            if (secondaryAx.ShowCaption) {
                secondaryAx.SetCaptionTextSettings(this, captionAxAlignment);
                secondaryAx.CaptionFixText = this.CaptionFixText;
            }

            this.SecondaryAxes.Add(secondaryAx);
            return secondaryAx;
        }

        /// <summary>
        /// Pushes settings from the primary to each secondary axis: the start coordinate along the
        /// axis direction, length, unit group, colour and scaling pattern. ZeroMinLabel is forced
        /// off. The other start coordinate is left alone, so each secondary axis keeps its own
        /// offset. For logarithmic scaling, only patterns still at None are filled.
        /// </summary>
        public void SyncSecondaryAxProperties() {
            if (this.IsSecondaryAx) throw new CrdSystemException(ReflectionLib.GetMethodFullName(1, "Implementation violation: A secondary ax cannot be synchronized."));

            foreach(CrdAx secAx in this.SecondaryAxes) {
                if (this.IsXAx) {
                    secAx.StartPosX = this.StartPosX;
                } else {
                    secAx.StartPosY = this.StartPosY;
                }
                secAx.Length = this.Length;
                secAx.UnitGroupName = this.UnitGroupName;
                secAx.ZeroMinLabel = false;
                secAx.Color = this.Color;
                secAx.ScalingPatternType = this.ScalingPatternType;
                if (secAx.ScalingPatternType == ScalingPatternType.Logarithmic) {
                    if (secAx.LabelLogScalingPattern == LogScalingPattern.None) secAx.LabelLogScalingPattern = this.LabelLogScalingPattern;
                    if (secAx.MajorTickLogScalingPattern == LogScalingPattern.None) secAx.MajorTickLogScalingPattern = this.MajorTickLogScalingPattern;
                }
            }
        }

        /// <summary>
        /// Derives each secondary axis's range and tick steps from the primary, which must already
        /// be scaled: its label line needs a positive TickStepUnitVal. Returns true when there are
        /// no secondary axes. Otherwise it stops with false at the first axis that fails a check,
        /// and axes processed before that point stay updated.
        /// </summary>
        public bool InitSecondaryAxes(ErrorInfo errInfo) {
            if(this.IsSecondaryAx) throw new CrdSystemException(ReflectionLib.GetMethodFullName(1, "Implementation violation: Using this method on secondary axes is not allowed."));

            if (this.SecondaryAxes.Count == 0) return true;

            // Synchronising first gives every secondary axis the primary's length, unit group and
            // scaling type before the checks below compare them.
            this.SyncSecondaryAxProperties();

            CrdTickLine primaryLabelTickLine = this.GetTickLine_Label();
            if (primaryLabelTickLine == null) {
                if (errInfo != null) errInfo.AddError("Cannot find Label Reference TickLine for PrimaryAx.");
                return false;
            }
            if (primaryLabelTickLine.TickStepUnitVal <= 0) {
                if (errInfo != null) errInfo.AddError("Label TickLine of PrimaryAx not initialized (primaryLabelTickLine.TickStepUnitVal <= 0.0).");
                return false;
            }

            foreach (CrdAx secondaryAx in this.SecondaryAxes) {
                if (UnitGroupName.IsEqual(secondaryAx.UnitGroupName, this.UnitGroupName) == false) {
                    if (errInfo != null) errInfo.AddError("SecondaryAx.UnitGroupName = {0} does not match PrimaryAx.UnitGroupName = {1}.",
                        secondaryAx.UnitGroupName, this.UnitGroupName);
                    return false;
                }
                CrdTickLine secondaryAxLabelTickLine = secondaryAx.GetTickLine_Label();
                if (secondaryAxLabelTickLine == null) {
                    if (errInfo != null) errInfo.AddError("Cannot find Label Reference TickLine for SecondaryAx.");
                    return false;
                }
                if (secondaryAx.ScalingPatternType != this.ScalingPatternType) {
                    if (errInfo != null) errInfo.AddError("SecondaryAx.ScalingPatternType = {0} does not match PrimaryAx.ScalingPatternType = {1}.",
                        secondaryAx.ScalingPatternType, this.ScalingPatternType);
                    return false;
                }

                // If the unit keys differ, the primary limits are carried over through base units.
                // If the keys match, they are copied directly.
                if (secondaryAx.UnitSetting.IsEqualUnitKeys(this.UnitSetting) == false) {
                    double minValBU = this.UnitSetting.ToBaseUnitValue_CrdSystem(this.MinUnitVal);
                    double maxValBU = this.UnitSetting.ToBaseUnitValue_CrdSystem(this.MaxUnitVal);
                    // If the secondary unit is non-dimensional, the base-unit limits are divided
                    // by the primary's NonDimFact. If only the primary unit is, they are
                    // multiplied by it before conversion. A NonDimFact of 0 or less leaves the
                    // range untouched in the first case and falls through to plain conversion in
                    // the second.
                    if (secondaryAx.UnitSetting.IsNonDim) {
                        if (this.NonDimFact > 0) {
                            secondaryAx.MinUnitVal = minValBU / this.NonDimFact;
                            secondaryAx.MaxUnitVal = maxValBU / this.NonDimFact;
                        }
                    } else if (this.UnitSetting.IsNonDim && this.NonDimFact > 0) {
                        secondaryAx.MinUnitVal = secondaryAx.UnitSetting.ToUnitValue_CrdSystem(minValBU * this.NonDimFact);
                        secondaryAx.MaxUnitVal = secondaryAx.UnitSetting.ToUnitValue_CrdSystem(maxValBU * this.NonDimFact);
                    } else {
                        secondaryAx.MinUnitVal = secondaryAx.UnitSetting.ToUnitValue_CrdSystem(minValBU);
                        secondaryAx.MaxUnitVal = secondaryAx.UnitSetting.ToUnitValue_CrdSystem(maxValBU);
                    }
                } else {
                    secondaryAx.MinUnitVal = MinUnitVal;
                    secondaryAx.MaxUnitVal = MaxUnitVal;
                }
                // consider custom correction factor
                if (secondaryAx.CustomCorrectionFactor != 1) {
                    // Applied after the unit mapping, so the factor scales the already converted
                    // limits.
                    secondaryAx.MinUnitVal = secondaryAx.MinUnitVal * secondaryAx.CustomCorrectionFactor;
                    secondaryAx.MaxUnitVal = secondaryAx.MaxUnitVal * secondaryAx.CustomCorrectionFactor;
                }

                if (secondaryAx.ScalingPatternType == ScalingPatternType.Linear) {
                    // Secondary linear steps keep the primary's number of label steps. For
                    // example, primary 0..50 with label step 10 gives 5 steps, so a secondary
                    // range of 0..122 asks CrdSystem for the scale step of 24.4. The secondary
                    // range itself is not rounded.
                    double nrOfStepsFit = (this.MaxUnitVal - this.MinUnitVal) / primaryLabelTickLine.TickStepUnitVal;
                    double unit_MaxVal = (secondaryAx.MaxUnitVal - secondaryAx.MinUnitVal) / nrOfStepsFit;
                    double stepVal = CrdSystem.GetNextScaleStepUnitVal(unit_MaxVal);
                    foreach (CrdTickLine tl in secondaryAx.TickLines) {
                        // primaryTL comes through GetTickLine, so it follows the primary's scaling
                        // type. A secondary line without a primary counterpart keeps its previous
                        // step. The others get stepVal times their counterpart's share of the
                        // primary label step (2.5 of 10 gives 0.25 × stepVal), with the first tick
                        // at the smallest multiple not below the minimum.
                        CrdTickLine primaryTL = this.GetTickLine(tl.TickLineType);
                        if (primaryTL != null) {
                            tl.TickStepUnitVal = primaryTL.TickStepUnitVal / primaryLabelTickLine.TickStepUnitVal * stepVal;
                            tl.FirstTickUnitVal = Math.Floor(secondaryAx.MinUnitVal / tl.TickStepUnitVal) * tl.TickStepUnitVal;
                            if (tl.FirstTickUnitVal < secondaryAx.MinUnitVal) tl.FirstTickUnitVal += tl.TickStepUnitVal;
                        }
                    }
                } else  if (secondaryAx.ScalingPatternType == ScalingPatternType.Logarithmic) {
                    // nothing to do
                } else {
                    if (errInfo != null) errInfo.AddError("ScalingPatternType = {0} not supported for SecondaryAx.", secondaryAx.ScalingPatternType);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// CustomCorrectionFactor for formal adaptation of Ax values.
        /// </summary>
        public double CustomCorrectionFactor {
            get { return m_CustomCorrectionFactor; }
            set { m_CustomCorrectionFactor = value; }
        }

        /// <summary>
        /// Draws nothing when inactive, including the secondary axes. Otherwise it draws the axis
        /// line, the tick marks, the labels, then the caption placed beyond the space the labels
        /// reported, and finally each secondary axis through this same method.
        /// </summary>
        public void Draw(Graphics gfx) {
            if (this.Active == false) return;

            Pen pen = GdiLib.CreatePen(this.Color, this.PenWidthMM, this.DashStyle);

            if (this.IsXAx) {
                gfx.DrawLine(pen, this.StartPosX, this.StartPosY, this.StartPosX + this.Length, this.StartPosY);
            } else {
                gfx.DrawLine(pen, this.StartPosX, this.StartPosY, this.StartPosX, this.StartPosY + this.Length);
            }
            pen.Dispose();

            this.pDrawTickLines_MajorAndMinor(gfx);

            CrdTickLine labelRefTickLine = this.GetTickLine_Label();
            SizeF labelSpace = new SizeF(0, 0);
            if (labelRefTickLine != null) {
                labelSpace = this.pDrawAxLabels(gfx, labelRefTickLine);
            }

            if (this.ShowCaption) {
                this.pDrawAxCaption(gfx, labelSpace);
            }

            foreach (CrdAx secondaryAx in this.SecondaryAxes) {
                secondaryAx.Draw(gfx);
            }
        }

        /// <summary>
        /// Draws major tick marks, then minor ones, through CrdTickLine.Draw. A line is skipped if
        /// GetTickLine returns nothing for it or if its unit step or length is not positive.
        /// </summary>
        private void pDrawTickLines_MajorAndMinor(Graphics gfx) {
            float tickLenMM = 0;
            CrdTickLine tickLine = null;
            TickLineType[] usedTickLineTypes = new TickLineType[2] { TickLineType.MajorTickLine, TickLineType.MinorTickLine };
            for (int idx = 0; idx < usedTickLineTypes.Length; idx++) {
                tickLine = this.GetTickLine(usedTickLineTypes[idx]);
                if (tickLine == null || tickLine.TickStepUnitVal <= 0 || tickLine.TickLengthMM <= 0) continue;
                // Top or Right alignment draws toward positive coordinates; every other alignment
                // draws with a negated length.
                if (tickLine.AlignmentToAx == ShapeAlignment.Top || tickLine.AlignmentToAx == ShapeAlignment.Right) {
                    tickLenMM = tickLine.TickLengthMM;
                } else {
                    tickLenMM = -tickLine.TickLengthMM;
                }
                Pen tickPen = GdiLib.CreatePen(this.Color, tickLine.TickPenWidthMM, DashStyle.Solid);
                // End ticks are never drawn on secondary axes, whatever DrawEndTick says.
                bool drawEndTick = this.IsSecondaryAx == false && tickLine.DrawEndTick;
                CrdTickLine.Draw(gfx, tickLine, tickPen, this.StartPosX, this.StartPosY, this.Length, this.Orientation, this.MinUnitVal, this.MaxUnitVal, this.MMperUnitVal,
                        this.ScalingPatternType, tickLenMM, false, drawEndTick, null);
                tickPen.Dispose();
            }
        }

        /// <summary>
        /// Draws the value labels and returns the space they take. For a horizontal axis, Width
        /// spans the axis and Height is signed, negative when labels are below. For a vertical
        /// axis, Width is signed, negative when labels are to the left. pDrawAxCaption uses that
        /// sign to place the caption beyond the labels. An empty size means no labels were drawn.
        /// </summary>
        private SizeF pDrawAxLabels(Graphics gfx, CrdTickLine labelRefTickLine) {
            if (labelRefTickLine.TickStepUnitVal == 0) return new SizeF(0, 0);
            ErrorInfo errInfo = new ErrorInfo();

            CrdUnitValList unitValList;
            // Logarithmic axes take their values from the label line's pattern list between the
            // limits. Linear axes step from FirstTickUnitVal up to MaxUnitVal.
            if (this.ScalingPatternType == ScalingPatternType.Logarithmic) {
                unitValList = CrdSystem.CreateCrdUnitValList_ByLogScalingPattern(this.MinUnitVal, this.MaxUnitVal, labelRefTickLine.LogScalingPatternList, false, errInfo);
            } else {
                unitValList = CrdSystem.CreateCrdUnitValList_ByUnitValStep(labelRefTickLine.FirstTickUnitVal, this.MaxUnitVal, labelRefTickLine.TickStepUnitVal, errInfo);
            }
            if (unitValList == null) return new SizeF(0, 0);

            TextLabel axLabel = new TextLabel("", 0, 0, this.pGetWorldPosAlignment(labelRefTickLine.AlignmentToAx),
                        this.LabelFontName, this.LabelFontSizeMM, this.LabelFontBold, this.LabelTextAngle);
            axLabel.DisplayPropText.TextColor = Color.Black;      // default
            axLabel.DisplayPropText.BackColor = Color.Transparent;      // default
            axLabel.AlignmentToOtherObject = this.LabelAlignmentToAx;

            // Gap between tick marks and labels: a fifth of the font size, so 0.6 for a 3 mm font.
            float cTickMmSpace = axLabel.DisplayPropText.FontSizeMM / 5;
            int decPos = unitValList.DecimalPosition;

            // take abs values to prevent issue with minus sign
            double maxAbsUnitVal = Math.Max(Math.Abs(this.MinUnitVal), Math.Abs(this.MaxUnitVal));
            // All labels share one box sized for the widest expected text. It uses the larger
            // absolute limit, with a minus sign whenever either limit is negative, formatted with
            // the list's decimal position.
            string absVal = (this.MinUnitVal < 0 || this.MaxUnitVal < 0 ? String.Format("-{0}", ConvLib.MkString(maxAbsUnitVal, decPos)) : ConvLib.MkString(maxAbsUnitVal, decPos));
            SizeF strSize = gfx.MeasureString(absVal, axLabel.DisplayPropText.FontWorld);
            axLabel.DisplayBoxWidth = strSize.Width;
            axLabel.DisplayBoxHeight = strSize.Height;
            // Offset of the label anchor from the axis: the longest tick on the labels' side plus
            // the gap, negated for Left or Bottom. With 2 mm ticks below and a 3 mm font, it is
            // −2.6.
            float axLabelSpace = this.pGetRequiredTickMarkSpace(this.LabelAlignmentToAx) + cTickMmSpace;

            if (axLabel.AlignmentToOtherObject == ShapeAlignment.Left || axLabel.AlignmentToOtherObject == ShapeAlignment.Bottom) {
                axLabelSpace = -axLabelSpace;
            }

            SizeF labelSpace = new SizeF(0, 0);
            if (this.IsXAx) {
                labelSpace.Width = this.Length + strSize.Width;
                // The reported extent continues past the text and a second gap. In the example
                // above it is −2.6 − text height − 0.6.
                labelSpace.Height = (axLabelSpace < 0 ? axLabelSpace - strSize.Height - cTickMmSpace : axLabelSpace + strSize.Height + cTickMmSpace);
            } else {
                labelSpace.Width = (axLabelSpace < 0 ? axLabelSpace - strSize.Width - cTickMmSpace : axLabelSpace + strSize.Width + cTickMmSpace);
                labelSpace.Height = this.Length + axLabel.DisplayPropText.FontSizeMM;
            }

            List<double> unitVals = unitValList.AllUnitValues;
            if (this.IsXAx) {
                if (axLabel.AlignmentToOtherObject == ShapeAlignment.Bottom) {
                    axLabel.WorldPosAlignment = ContentAlignment.TopCenter;
                    axLabel.DisplayPropText.TextBlockAlign = ContentAlignment.TopCenter;
                } else {
                    axLabel.WorldPosAlignment = ContentAlignment.BottomCenter;
                    axLabel.DisplayPropText.TextBlockAlign = ContentAlignment.BottomCenter;
                }
                axLabel.WorldPosY = this.StartPosY + axLabelSpace;
                if (this.ScalingPatternType == ScalingPatternType.Logarithmic) {
                    // Logarithmic positions use the same formula as BaseUnitToWorld, applied to
                    // axis-unit values.
                    double maxToMinVal = this.MaxUnitVal / this.MinUnitVal;
                    for (int idx = 0; idx < unitVals.Count; idx++) {
                        double unitVal = unitVals[idx];
                        double unitInRatio = unitVal / this.MinUnitVal;
                        float worldInRatio = (float)(Math.Log10(unitInRatio) / Math.Log10(maxToMinVal)) * this.Length;
                        float xLocation = this.StartPosX + worldInRatio;
                        axLabel.Text = (unitVal != 0 ? ConvLib.MkString(unitVal, decPos) : "0");
                        axLabel.WorldPosX = xLocation;
                        axLabel.Draw(gfx);
                    }
                } else {
                    // check if display is possible without overlapping of labels
                    bool applyVerticalLabelAlign = false;
                    // When one label box is wider than the distance between labels, the labels are
                    // staggered. The box and the reported height grow by one font size in the
                    // labels' direction.
                    if (axLabel.DisplayBoxWidth > Math.Abs((labelRefTickLine.TickStepUnitVal * this.MMperUnitVal))) {
                        applyVerticalLabelAlign = true;
                        axLabel.DisplayBoxHeight += axLabel.DisplayPropText.FontSizeMM;
                        labelSpace.Height = labelSpace.Height + (axLabelSpace < 0 ? -axLabel.DisplayPropText.FontSizeMM : axLabel.DisplayPropText.FontSizeMM);
                    }
                    for (int idx = 0; idx < unitVals.Count; idx++) {
                        float lp = this.StartPosX + (float)((unitVals[idx] - this.MinUnitVal) * this.MMperUnitVal);
                        axLabel.Text = (unitVals[idx] != 0 ? ConvLib.MkString(unitVals[idx], decPos) : "0");
                        // From the second label on, the vertical text alignment flips on every
                        // label, so neighbouring labels alternate between the two halves of the
                        // taller box.
                        if (applyVerticalLabelAlign && idx > 0) {
                            axLabel.DisplayPropText.TextBlockAlign = (axLabel.DisplayPropText.TextBlockAlign == ContentAlignment.BottomCenter ?
                                    ContentAlignment.TopCenter : ContentAlignment.BottomCenter);
                        }
                        axLabel.WorldPosX = lp;
                        axLabel.Draw(gfx);
                    }
                }

                // The unit sign is drawn after the last label, 2 beyond its box, reusing the same
                // TextLabel and its current position.
                if (this.AppendLabelUnitSign) {
                    float lp = axLabel.WorldLeft + axLabel.HorizontalWidth + 2;
                    axLabel.WorldLeft = lp;
                    axLabel.Text = this.UnitSetting.UnitSignTextB;
                    strSize = gfx.MeasureString(axLabel.Text, axLabel.DisplayPropText.FontWorld);
                    axLabel.DisplayBoxWidth = strSize.Width;
                    axLabel.DisplayBoxHeight = strSize.Height;
                    axLabel.Draw(gfx);
                }
            } else {
                if (axLabel.AlignmentToOtherObject == ShapeAlignment.Left) {
                    axLabel.WorldPosAlignment = ContentAlignment.MiddleRight;
                    axLabel.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleRight;
                } else {
                    axLabel.WorldPosAlignment = ContentAlignment.MiddleLeft;
                    axLabel.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleLeft;
                }
                axLabel.WorldPosX = this.StartPosX + axLabelSpace;
                if (this.ScalingPatternType == ScalingPatternType.Logarithmic) {
                    double maxToMinVal = this.MaxUnitVal / this.MinUnitVal;
                    for (int idx = 0; idx < unitVals.Count; idx++) {
                        double unitVal = unitVals[idx];
                        double unitInRatio = unitVal / this.MinUnitVal;
                        float worldInRatio = (float)(Math.Log10(unitInRatio) / Math.Log10(maxToMinVal)) * this.Length;
                        float ypos = this.StartPosY + worldInRatio;

                        axLabel.Text = (unitVal != 0 ? ConvLib.MkString(unitVal, decPos) : "0");
                        axLabel.WorldPosY = ypos;
                        axLabel.Draw(gfx);
                    }
                } else {
                    for (int idx = 0; idx < unitVals.Count; idx++) {
                        float lp = this.StartPosY + (float)((unitVals[idx] - this.MinUnitVal) * this.MMperUnitVal);
                        axLabel.Text = (unitVals[idx] != 0 ? ConvLib.MkString(unitVals[idx], decPos) : "0");
                        axLabel.WorldPosY = lp;
                        axLabel.Draw(gfx);
                    }
                }

                if (this.AppendLabelUnitSign) {
                    // For vertical axes, the unit sign is drawn 1 beyond the last label's top edge
                    // plus its height.
                    float lp = axLabel.WorldTop + axLabel.VerticalHeight + 1;
                    axLabel.WorldTop = lp;
                    axLabel.Text = this.UnitSetting.UnitSignTextB;
                    strSize = gfx.MeasureString(axLabel.Text, axLabel.DisplayPropText.FontWorld);
                    axLabel.DisplayBoxWidth = strSize.Width;
                    axLabel.DisplayBoxHeight = strSize.Height;
                    axLabel.Draw(gfx);
                }
            }

            return labelSpace;
        }

        /// <summary>
        /// Places the caption centred along the axis. A horizontal axis puts it above or below and
        /// forces horizontal text. A vertical axis puts it left, on the line (Middle) or right,
        /// rotated 90°. When the labels lie on the other side, the caption sits only a fifth of its
        /// font size away from the line.
        /// </summary>
        private void pDrawAxCaption(Graphics gfx, SizeF labelSpace) {
            TextLabel axCapt = new TextLabel("", 0, 0, this.pGetWorldPosAlignment(this.CaptionAlignmentToAx),
                        this.CaptionFontName, this.CaptionFontSizeMM, this.CaptionFontBold, this.CaptionTextAngle);
            axCapt.DisplayPropText.TextColor = Color.Black;      // default
            axCapt.AlignmentToOtherObject = this.CaptionAlignmentToAx;

            float aSpaceCrdSystem = axCapt.DisplayPropText.FontSizeMM / 5;
            axCapt.Text = this.MkCaptionText();
            // The text is measured with a layout width of 90 % of Length, so long captions take
            // several lines and a taller box.
            SizeF strSize = gfx.MeasureString(axCapt.Text, axCapt.DisplayPropText.FontWorld, (int)(0.9F * this.Length));
            axCapt.DisplayBoxWidth = strSize.Width;
            axCapt.DisplayBoxHeight = strSize.Height;

            if (this.IsXAx) {
                axCapt.WorldPosX = this.StartPosX + (this.Length / 2);
                if (axCapt.AlignmentToOtherObject == ShapeAlignment.Bottom) {
                    axCapt.WorldPosAlignment = ContentAlignment.TopCenter;
                    axCapt.DisplayPropText.TextBlockAlign = axCapt.WorldPosAlignment;
                    // labelSpace.Height is negative only when the labels are below, so a bottom
                    // caption goes past the labels only in that case.
                    axCapt.WorldPosY = labelSpace.Height < 0 ? this.StartPosY + labelSpace.Height : (this.StartPosY - aSpaceCrdSystem);
                } else {
                    axCapt.WorldPosAlignment = ContentAlignment.BottomCenter;
                    axCapt.DisplayPropText.TextBlockAlign = axCapt.WorldPosAlignment;
                    axCapt.WorldPosY = labelSpace.Height >= 0 ? this.StartPosY + labelSpace.Height : (this.StartPosY + aSpaceCrdSystem);
                }
                axCapt.DisplayPropText.TextAngle = 0;
            } else {
                if (axCapt.AlignmentToOtherObject == ShapeAlignment.Left) {
                    axCapt.WorldPosAlignment = ContentAlignment.BottomCenter;
                    axCapt.DisplayPropText.TextBlockAlign = axCapt.WorldPosAlignment;
                    // Same rule for vertical axes: a left caption clears the labels only when they
                    // reported a negative width.
                    axCapt.WorldPosX = labelSpace.Width < 0 ? this.StartPosX + labelSpace.Width : (this.StartPosX - aSpaceCrdSystem);
                } else if (axCapt.AlignmentToOtherObject == ShapeAlignment.Middle) {
                    axCapt.WorldPosAlignment = ContentAlignment.MiddleCenter;
                    axCapt.DisplayPropText.TextBlockAlign = axCapt.WorldPosAlignment;
                    axCapt.WorldPosX = this.StartPosX;
                } else {
                    axCapt.WorldPosAlignment = ContentAlignment.TopCenter;
                    axCapt.DisplayPropText.TextBlockAlign = axCapt.WorldPosAlignment;
                    axCapt.WorldPosX = labelSpace.Width >= 0 ? this.StartPosX + labelSpace.Width : (this.StartPosX + aSpaceCrdSystem);
                }
                axCapt.WorldPosY = this.StartPosY + (this.Length / 2);
                axCapt.DisplayPropText.TextAngle = 90;
            }
            axCapt.Draw(gfx);
        }

        /// <summary>
        /// Returns the longest tick length among the tick lines aligned to the given side, or 0 if
        /// there are none.
        /// </summary>
        private float pGetRequiredTickMarkSpace(ShapeAlignment alignmentToAx) {
            float tickMarkSpace = 0;
            foreach (CrdTickLine tl in this.TickLines) {
                if (tl.AlignmentToAx == alignmentToAx) {
                    tickMarkSpace = Math.Max(tickMarkSpace, tl.TickLengthMM);
                }
            }
            return tickMarkSpace;
        }

        /// <summary>
        /// Validates the settings for the given scaling mode. The messages, each ending in
        /// "&lt;NL&gt;", are written to dataInfo, and the method returns true only when there are
        /// none. Most branches stop at the first failing check. For linear fixed scaling it also
        /// fills TickStepMM for lines that have only a unit step.
        /// </summary>
        public bool CheckData(AxScalingMode axScalingMode, bool checkSubIntervals, ref string dataInfo) {
            AxConfiguration axConfig = this.GetAxConfiguration(axScalingMode);
            StringBuilder errorsFound = new StringBuilder(80);

            if (this.Length <= 0) {
                errorsFound.AppendFormat("{0}: Length of ax cannot be 0<NL>", this.DisplayName);
            } else if (axConfig == AxConfiguration.LinearAutoScale) {
                // These reads go through pGetTL, so missing tick lines are added to the
                // collection. On a secondary axis, the grid properties throw.
                if (this.LabelStepMM <= 0) {
                    errorsFound.AppendFormat("{0}: mm step between labels cannot be 0.<NL>", this.DisplayName);
                } else if (this.MajorGridStepMM <= 0) {
                    errorsFound.AppendFormat("{0}: mm step of Major Grid Lines cannot be 0.<NL>", this.DisplayName);
                } else if (this.MajorGridStepMM >= this.Length) {
                    errorsFound.AppendFormat("{0}: mm step of Major Grid Lines cannot be equal or larger than length of ax.<NL>", this.DisplayName);
                } else if (checkSubIntervals && CrdSystemSupport.VerifySubInterval((this.LabelStepMM * 10), (this.MajorGridStepMM * 10)) == false) {
                    errorsFound.AppendFormat("{0}: Value-Ratio between mm step values of Major Grid Lines and Labels must be a whole number.<NL>", this.DisplayName);
                } else {
                    bool stopChecks = false;
                    if (this.SemiMajorGridStepMM > 0) {
                        if (this.SemiMajorGridStepMM >= this.MajorGridStepMM) {
                            errorsFound.AppendFormat("{0}: mm step between Semi-Major Grid Lines must be smaller than mm step between Major Grid Lines.<NL>", this.DisplayName);
                            stopChecks = true;
                        } else if (checkSubIntervals && CrdSystemSupport.VerifySubInterval((this.MajorGridStepMM * 10), (this.SemiMajorGridStepMM * 10)) == false) {
                            errorsFound.AppendFormat("{0}: Value-Ratio between mm step values of Semi-Major Grid Lines and Major Grid Lines must be a whole number.<NL>", this.DisplayName);
                            stopChecks = true;
                        }
                    }
                    if (stopChecks == false && this.MinorGridStepMM > 0) {
                        if (this.MinorGridStepMM >= this.MajorGridStepMM) {
                            errorsFound.AppendFormat("{0}: mm step between Minor Grid Lines must be smaller than step between Major Grid Lines.<NL>", this.DisplayName);
                            stopChecks = true;
                        } else if (checkSubIntervals && CrdSystemSupport.VerifySubInterval((this.MajorGridStepMM * 10), (this.MinorGridStepMM * 10)) == false) {
                            errorsFound.AppendFormat("{0}: Value-Ratio between mm step values of Minor Grid Lines and Major Grid Lines must be a whole number.<NL>", this.DisplayName);
                            stopChecks = true;
                        }
                    }
                    if (stopChecks == false) {
                        if (this.MajorTickStepMM > 0 && checkSubIntervals == true && CrdSystemSupport.VerifySubInterval((this.MajorGridStepMM * 10), (this.MajorTickStepMM * 10)) == false) {
                            errorsFound.AppendFormat("{0}: Value-Ratio between mm step values of Major Tick Marks and Major Grid Lines must be a whole number.<NL>", this.DisplayName);
                        } else if (this.MinorTickStepMM > 0) {
                            if (checkSubIntervals && CrdSystemSupport.VerifySubInterval((this.MajorGridStepMM * 10), (this.MinorTickStepMM * 10)) == false) {
                                errorsFound.AppendFormat("{0}: Value-Ratio between mm step values of Minor Tick Marks and Major Grid Lines must be a whole number.<NL>", this.DisplayName);
                            }
                        }
                    }
                }
            } else if (axConfig == AxConfiguration.LinearFixScale) {
                if (this.MaxUnitVal <= this.MinUnitVal) {
                    errorsFound.AppendFormat("{0}: Value at Ax-End <= Value at Ax-Start.<NL>", this.DisplayName);
                } else if (this.LabelStepUnitVal <= 0) {
                    errorsFound.AppendFormat("{0}: Unit value step between labels cannot be 0.<NL>", this.DisplayName);
                } else {
                    if (this.MajorGridStepUnitVal <= 0) {
                        errorsFound.AppendFormat("{0}: Unit value for Major Grid Lines cannot be 0.<NL>", this.DisplayName);
                    }
                    if (this.MajorGridStepUnitVal >= this.MaxUnitVal) {
                        errorsFound.AppendFormat("{0}: Unit value for Major Grid Lines cannot be equal or larger than unit value at Ax-End.<NL>", this.DisplayName);
                    } else {
                        bool stopChecks = false;
                        if (this.SemiMajorGridStepUnitVal > 0) {
                            if (this.SemiMajorGridStepUnitVal > this.MajorGridStepUnitVal) {
                                errorsFound.AppendFormat("{0}: Unit value step between Semi-Major Grid Lines must be smaller than unit value step between Major Grid Lines.<NL>", this.DisplayName);
                            }
                            if (CrdSystemSupport.VerifySubInterval(this.MajorGridStepUnitVal, this.SemiMajorGridStepUnitVal) == false) {
                                errorsFound.AppendFormat("{0}: Value-Ratio between unit step values of Semi-Major Grid Lines and Major Grid Lines must be a whole number.<NL>", this.DisplayName);
                                stopChecks = true;
                            }
                        }
                        if (stopChecks == false && this.MinorGridStepUnitVal > 0) {
                            if (this.MinorGridStepUnitVal > this.MajorGridStepUnitVal) {
                                errorsFound.AppendFormat("{0}: Unit value step between Minor Grid Lines must be smaller than unit value step between Major Grid Lines.<NL>", this.DisplayName);
                            }
                            if (CrdSystemSupport.VerifySubInterval(this.MajorGridStepUnitVal, this.MinorGridStepUnitVal) == false) {
                                errorsFound.AppendFormat("{0}: Value-Ratio between unit step values of Minor Grid Lines and Major Grid Lines must be a whole number.<NL>", this.DisplayName);
                                stopChecks = true;
                            }
                        }
                        if (stopChecks == false) {
                            if (this.MajorTickStepUnitVal > 0 && CrdSystemSupport.VerifySubInterval(this.MajorGridStepUnitVal, this.MajorTickStepUnitVal) == false) {
                                errorsFound.AppendFormat("{0}: Value-Ratio between unit step values of Major Tick Marks and Major Grid Lines must be a whole number.<NL>", this.DisplayName);
                            } else if (this.MinorTickStepUnitVal > 0 && CrdSystemSupport.VerifySubInterval(this.MajorGridStepUnitVal, this.MinorTickStepUnitVal) == false) {
                                errorsFound.AppendFormat("{0}: Value-Ratio between unit step values of Minor Tick Marks and Major Grid Lines must be a whole number.<NL>", this.DisplayName);
                            } else {
                                foreach(CrdTickLine tickLine in this.TickLines) {
                                    if (tickLine.TickStepUnitVal > 0 && tickLine.TickStepMM <= 0) {
                                        // The derived mm step is rounded to one decimal. For
                                        // example, 5 units at 2 mm per unit gives 10.0.
                                        tickLine.TickStepMM = (float)Math.Round((float)(tickLine.TickStepUnitVal * this.MMperUnitVal), 1, MidpointRounding.AwayFromZero);
                                    }
                                }
                            }
                        }
                    }
                }
            } else if (axConfig == AxConfiguration.LogarithmicAutoScale) {
                if (this.LabelLogScalingPattern == LogScalingPattern.None) {
                    errorsFound.AppendFormat("{0}: Label log. scaling pattern not defined.<NL>", this.DisplayName);
                } else if (this.MajorTickLogScalingPattern == LogScalingPattern.None) {
                    errorsFound.AppendFormat("{0}: Major tick marks log. scaling pattern not defined.<NL>", this.DisplayName);
                }
            } else if (axConfig == AxConfiguration.LogarithmicFixScale) {
                // Fixed logarithmic scaling needs a positive start, because the log conversions
                // fall back to the axis start otherwise.
                if (this.MinUnitVal <= 0) {
                    errorsFound.AppendFormat("{0}: Value at Ax-Start must be > 0 for log. scaling pattern.<NL>", this.DisplayName);
                } else if (this.MaxUnitVal <= this.MinUnitVal) {
                    errorsFound.AppendFormat("{0}: Value at Ax-End <= Value at Ax-Start.<NL>", this.DisplayName);
                } else if (this.LabelLogScalingPattern == LogScalingPattern.None) {
                    errorsFound.AppendFormat("{0}: Label log. scaling pattern not defined.<NL>", this.DisplayName);
                } else if (this.MajorTickLogScalingPattern == LogScalingPattern.None) {
                    errorsFound.AppendFormat("{0}: Major tick marks log. scaling pattern not defined.<NL>", this.DisplayName);
                }
            } else {
                errorsFound.AppendFormat("{0}: AxConfiguration = {1} not supported.<NL>", this.DisplayName, axConfig);
            }

            dataInfo = errorsFound.ToString();
            return (dataInfo.Length == 0);
        }

        /// <summary>
        /// Fills gaps in a primary axis's settings for the given mode before CheckData runs. Paired
        /// properties borrow from each other and fall back to defaults, and labels default to the
        /// major grid.
        /// </summary>
        public void InitMissingPrimaryAxData(AxScalingMode axScalingMode) {
            if (this.IsSecondaryAx) throw new CrdSystemException(ReflectionLib.GetMethodFullName(1, "Implementation violation: Init missing data supported for PrimaryAx only."));

            AxConfiguration axConfig = this.GetAxConfiguration(axScalingMode);
            if (axConfig == AxConfiguration.LinearAutoScale) {
                // Order matters: the major grid is filled first from the major tick or 10, then
                // the tick from the now-set grid. With both at 0, each becomes 10; with grid 0 and
                // tick 8, both become 8. Minor pairs work the same way with a default of 5.
                this.MajorGridStepMM = this.pVerifyZero(this.MajorGridStepMM, this.MajorTickStepMM, 10F);
                this.MajorTickStepMM = this.pVerifyZero(this.MajorTickStepMM, this.MajorGridStepMM, 10F);
                this.MinorGridStepMM = this.pVerifyZero(this.MinorGridStepMM, this.MinorTickStepMM, 5F);
                this.MinorTickStepMM = this.pVerifyZero(this.MinorTickStepMM, this.MinorGridStepMM, 5F);
                if (this.LabelStepMM <= 0) this.LabelStepMM = this.MajorGridStepMM;
            } else if (axConfig == AxConfiguration.LinearFixScale) {
                // Fixed scale defaults to 0, so a major pair with both steps missing stays 0, and
                // CheckData then reports it.
                this.MajorGridStepUnitVal = this.pVerifyZero(this.MajorGridStepUnitVal, this.MajorTickStepUnitVal, 0);
                this.MajorTickStepUnitVal = this.pVerifyZero(this.MajorTickStepUnitVal, this.MajorGridStepUnitVal, 0);
                this.MinorGridStepUnitVal = this.pVerifyZero(this.MinorGridStepUnitVal, this.MinorTickStepUnitVal, 0);
                this.MinorTickStepUnitVal = this.pVerifyZero(this.MinorTickStepUnitVal, this.MinorGridStepUnitVal, 0);
                if (this.LabelStepUnitVal <= 0) this.LabelStepUnitVal = this.MajorGridStepUnitVal;
            } else if (axConfig == AxConfiguration.LogarithmicAutoScale) {
                // Missing log patterns default to L2 for both labels and major ticks.
                if (this.LabelLogScalingPattern == LogScalingPattern.None) this.LabelLogScalingPattern = LogScalingPattern.L2;
                if (this.MajorTickLogScalingPattern == LogScalingPattern.None) this.MajorTickLogScalingPattern = LogScalingPattern.L2;
            } else if (axConfig == AxConfiguration.LogarithmicFixScale) {
                if (this.LabelLogScalingPattern == LogScalingPattern.None) this.LabelLogScalingPattern = LogScalingPattern.L2;
                if (this.MajorTickLogScalingPattern == LogScalingPattern.None) this.MajorTickLogScalingPattern = LogScalingPattern.L2;
            }
        }

        /// <summary>
        /// Keeps a positive value; otherwise it returns the alternate if that is positive, else the
        /// default.
        /// </summary>
        private float pVerifyZero(float checkValue, float alternateValue, float defaultValue) {
            if (checkValue <= 0) {
                return (alternateValue > 0 ? alternateValue : defaultValue);
            } else {
                return checkValue;
            }
        }
        private double pVerifyZero(double checkValue, double alternateValue, double defaultValue) {
            if (checkValue <= 0) {
                return (alternateValue > 0 ? alternateValue : defaultValue);
            } else {
                return checkValue;
            }
        }

        #region clone objects (use of serialization)

        /// <summary>
        /// Deep copy through XML: the axis is serialised with XmlLib and read back into a blank
        /// axis. Only what that round trip carries is copied.
        /// </summary>
        public CrdAx CloneObjectGraph() {
            string tmpXmlData = XmlLib.ToSerializedXmlString(this, "CrdAx", "UTF-16", "0");

            // Blank target with None values. Its constructor sets a left caption alignment, which
            // the restored CaptionTextSettings replaces when it holds an alignment entry.
            CrdAx tmpAx = new CrdAx(0, 0, 0, ShapeOrientation.None, UnitGroupName.None, 
                        UnitClassName.None, UnitSign.None);
            XmlLib.FromSerializedXmlString(tmpAx, tmpXmlData);

            return tmpAx;
        }

        #endregion
        

        #endregion


        #region IXmlIO Members

        /// <summary>
        /// Writes the persisted properties, then the display properties and tick lines as child
        /// elements. Secondary axes are written as "Ax" children of "SecondaryAxes", for primary
        /// axes only. Any exception other than CrdSystemException is wrapped in one.
        /// </summary>
        public void ToXml(XmlElement xElement) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                this.DisplayProp.ToXml(XmlLib.AddChildElement(xElement, "DisplayProp"));
                this.TickLines.ToXml(XmlLib.AddChildElement(xElement, "TickLines"), "TickLine");
                if (this.IsSecondaryAx == false) {
                    this.SecondaryAxes.ToXml(XmlLib.AddChildElement(xElement, "SecondaryAxes"), "Ax");
                }
            } catch (CrdSystemException) {
                throw;
            } catch (Exception E) {
                throw new CrdSystemException(E);
            }
        }

        /// <summary>
        /// Mirrors ToXml, and a null element leaves the axis unchanged. The attribute pass runs
        /// first, so IsSecondaryAx as restored there decides whether secondary axes are read.
        /// </summary>
        public void FromXml(XmlElement xElement) {
            if (xElement == null) return;
            try {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                this.DisplayProp.FromXml(XmlLib.GetChildElement(xElement, "DisplayProp"));
                this.TickLines.FromXml(XmlLib.GetChildElement(xElement, "TickLines"), "TickLine");
                if (this.IsSecondaryAx == false) {
                    this.SecondaryAxes.FromXml(XmlLib.GetChildElement(xElement, "SecondaryAxes"), "Ax");
                }
            } catch (CrdSystemException) {
                throw;
            } catch (Exception E) {
                throw new CrdSystemException(E);
            }
        }

        #endregion
    }
}
