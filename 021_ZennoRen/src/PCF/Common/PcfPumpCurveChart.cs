using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// <para>Pump curve chart as drawing element for graphical pump curve display.</para>
    /// </summary>
    /// <remarks>
    /// <para>This class is not thread-safe. Make sure for sequential access in a multi-thread environment.</para>
    /// </remarks>
    internal class PcfPumpCurveChart : PcfBase, ICanvasSheetObject
    {
    //****************************************************************************
    // Private Attributes
    //****************************************************************************

        private PcfPumpCharacteristic m_PumpChar;
        private CrdSystem m_CrdSystem;
        private PcfPumpCurve m_PumpCurve;
        private bool m_ShowCharCurves = true;
        private bool m_ShowCurveSetNpshCurves = true;
        private bool m_ShowCharNpshCurves;
        private DisplayProperties m_DisplayPropBasePoint;
        private DisplayProperties m_DisplayPropFitCurve;
        private DisplayProperties m_DisplayPropFitDef;

        //****************************************************************************
        // Constructor
        //****************************************************************************

        /// <summary>C'tor: Create PcfPumpCurveChart for specified PcfPumpCharacteristic.</summary>
        /// <param name="pumpChar">PcfPumpCharacteristic with curve data</param>
        public PcfPumpCurveChart(PcfPumpCharacteristic pumpChar)
        {
            m_PumpChar = pumpChar;

            // create CrdSystem for PumpCurve
            m_CrdSystem = CreatePumpCurveCrdSystem();

            // create display properties - use system defaults
            m_DisplayPropBasePoint = PcfSystem.GetDefaultDisplayProp_BasePoint();
            m_DisplayPropFitCurve = PcfSystem.GetDefaultDisplayProp_FitCurve();
            m_DisplayPropFitDef = PcfSystem.GetDefaultDisplayProp_FitDef();
        }

        /// <summary>
        /// <para>Gets PcfPumpCharacteristic.</para>
        /// </summary>
        public PcfPumpCharacteristic PumpChar
        {
            get { return m_PumpChar; }
        }

        /// <summary>
        /// <para>Gets CrdSystem that is used to display pump curve in a work area.</para>
        /// </summary>
        public CrdSystem CrdSystem
        {
            get { return m_CrdSystem; }
        }

        /// <summary>
        /// <para>Gets and sets current pump curve.</para>
        /// </summary>
        public PcfPumpCurve PumpCurve
        {
            get { return m_PumpCurve; }
            set
            {
                // The field is assigned before the curve set lookup, so it holds the new curve
                // even when the exception below is thrown. A null value clears the curve and skips
                // the refresh.
                m_PumpCurve = value;
                if (m_PumpCurve != null)
                {
                    PcfPumpCurveSet pumpCharSet = PumpChar.CharCurveSets.Find_ByPumpCurve(m_PumpCurve);
                    if (pumpCharSet == null)
                    {
                        // A curve that belongs to no curve set of this characteristic is rejected,
                        // because the mapping and the comparison drawing both work through the
                        // curve sets.
                        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Cannot find CurveSet for PumpCurve"));
                    }
                    // Passing null drops any error details; the bool result is not checked here.
                    RefreshCrdMapping(null);
                }
            }
        }

        /// <summary>
        /// <para>Updates PumpCurve axis, curve mapping information of curve sets and curves.</para>
        /// </summary>
        /// <remarks>
        /// Every time the current curve is changed, the left, bottom max values of the line chart should be changed. This is
        /// done with this procedure. It takes these values from the input recordset and adjusts the min and max values of the 
        /// corresponding axis automatically.
        /// </remarks>
        /// <param name="errInfo">output parameter error information, could be null.</param>
        /// <returns>False if the required curve is empty.</returns>
        public bool RefreshCrdMapping(ErrorInfo errInfo)
        {
            // set CrdSystem axis properties
            CrdArea crdArea = CrdSystem.CrdAreas[0];
            PcfPumpCurveGroup curveGroup = PumpCurve.CurveGroup;

            crdArea.XAx.UnitGroupName = PumpCurve.XUnitGroupName;
            crdArea.XAx.UnitClassName = UnitClassName.None;
            crdArea.XAx.UnitSign = UnitSign.None;

            crdArea.YAx.UnitGroupName = PumpCurve.YUnitGroupName;
            crdArea.YAx.UnitClassName = UnitClassName.None;
            crdArea.YAx.UnitSign = UnitSign.None;

            // apply unit settings for pumpCharacteristic to CrdSystem
            this.PumpChar.UnitConfigPumpChar.ApplyUnitSettingsToCrdSystem(CrdSystem);

            // init axis ranges to map current PumpCurve to logical coordinates
            crdArea.ClearXYDataRange();
            XYDataRange xyDataRange = this.PumpChar.CurveDataRanges.GetXYDataRange(
                PumpCurve.XUnitGroupName, PumpCurve.YUnitGroupName);
            // The lowest YMin of all ISO-NPSH lines in the parent curve set is divided by 1.2,
            // which leaves free space below the lowest line. Example: lowest YMin 3.0 gives YMin
            // 2.5.
            if (curveGroup == PcfPumpCurveGroup.IsoNpshCurves)
            {
                // ISO-NPSH-line must be displayed in the full range of the coordinate system
                double min = double.MaxValue;
                foreach (PcfPumpCurve npshLine in PumpCurve.ParentCurveSet.FindPumpCurves(PcfPumpCurveGroup.IsoNpshCurves))
                {
                    min = Math.Min(min, npshLine.YMin);
                }
                // If the set has no ISO-NPSH lines, min stays at double.MaxValue and the range
                // from CurveDataRanges is used unchanged.
                if (min < double.MaxValue)
                {
                    xyDataRange.YMin = min / 1.2;
                }
            }
            crdArea.MapXYDataRange(xyDataRange);

            // Every curve of the current group in every curve set is linked, not only the current
            // one, so comparison curves are drawn in the same coordinate mapping.
            foreach (PcfPumpCurveSet curveSet in PumpChar.CharCurveSets)
            {
                foreach (PcfPumpCurve pumpCurve in curveSet.FindPumpCurves(curveGroup))
                {
                    pumpCurve.LinkToCrdArea(CrdSystem);
                }
            }

            // Only auto-scale and fixed-scale modes are handled; any other mode returns false and
            // adds an error only when errInfo is given.
            if (CrdSystem.IsAutoScale)
            {
                if (!CrdSystem.InitAutoScale(errInfo))
                {
                    return (false);
                }
            }
            else if (CrdSystem.IsFixScale)
            {
                if (!CrdSystem.InitFixScale(errInfo))
                {
                    return (false);
                }
            }
            else
            {
                if (errInfo != null)
                {
                    errInfo.AddError("Processing of AxScalingMode = {0} not supported.", CrdSystem.AxScalingMode);
                }
                return (false);
            }
            return (true);
        }


        /// <summary>
        /// <para>Gets and sets ShowCharCurves.</para>
        /// <para>True = show all curves of actual characteristic,
        /// false = show just current curve.</para>
        /// </summary>
        public bool ShowCharCurves
        {
            get { return m_ShowCharCurves; }
            set { m_ShowCharCurves = value; }
        }
        /// <summary>
        /// <para>Gets and sets ShowCurveSetNpshCurves.</para>
        /// <para>True = show NpshCurves and IsoNpshCurves in the current curve set,
        /// false = show NpshCurves in all curve sets (actual characteristic) or in the curve set where the
        /// IsoNpshCurves is located if IsoNpshCurves is the current curve in a characteristic.</para>
        /// </summary>
        public bool ShowCurveSetNpshCurves
        {
            get { return m_ShowCurveSetNpshCurves; }
            set { m_ShowCurveSetNpshCurves = value; }
        }
        /// <summary>
        /// <para>Gets and sets ShowCharNpshCurves. Developed for FormMultiPumpCurveChart.</para>
        /// <para>True = show NpshCurves and IsoNpshCurves in all curve sets of the characteristic. default = false.</para>
        /// </summary>
        public bool ShowCharNpshCurves
        {
            get { return m_ShowCharNpshCurves; }
            set { m_ShowCharNpshCurves = value; }
        }
        /// <summary>
        /// <para>Gets and sets curve dash style for polyline drawing.</para>
        /// </summary>
        public DashStyle DashStyle
        {
            get { return m_DisplayPropFitCurve.DashStyle; }
            set { m_DisplayPropFitCurve.DashStyle = value; }
        }
        /// <summary>
        /// <para>Gets and sets pen width in mm to draw fit curve using PenWidthMM.</para>
        /// <para>Set pen width for fit point symbol (SymbolPenWidthMM) to the same value.
        /// </para>
        /// </summary>
        public float PenWidthMM
        {
            get { return m_DisplayPropFitCurve.PenWidthMM; }
            set
            {
                // One value sets both the fit curve pen and the symbol pen of the base points, so
                // they always change together through this property.
                m_DisplayPropBasePoint.SymbolPenWidthMM = value;
                m_DisplayPropFitCurve.PenWidthMM = value;
            }
        }
        /// <summary>
        /// <para>Gets and sets symbol shape for drawing measured base points, fit definition points and
        /// knot points of b-splines.</para>
        /// </summary>
        public SymbolShape SymbolShape
        {
            get { return m_DisplayPropBasePoint.SymbolShape; }
            set { m_DisplayPropBasePoint.SymbolShape = value; }
        }
        /// <summary>
        /// <para>Gets and sets symbol size in mm for drawing measured base points, fit definition points and
        /// knot points of b-splines.</para>
        /// </summary>
        public float SymbolSizeMM
        {
            get { return m_DisplayPropBasePoint.SymbolSizeMM; }
            set { m_DisplayPropBasePoint.SymbolSizeMM = value; }
        }
        /// <summary>
        /// <para>Gets display properties for drawing of measured points.</para>
        /// </summary>
        public DisplayProperties DisplayPropBasePoint
        {
            get { return m_DisplayPropBasePoint; }
        }

        /// <summary>
        /// <para>Gets display properties for drawing the fit curve.</para>
        /// </summary>
        public DisplayProperties DisplayPropFitCurve
        {
            get { return m_DisplayPropFitCurve; }
        }

        /// <summary>
        /// <para>Gets display properties for drawing the fit definition.</para>
        /// </summary>
        public DisplayProperties DisplayPropFitDef
        {
            get { return m_DisplayPropFitDef; }
        }

        /// <summary>
        /// <para>Find pump curve object (currently supported: BSplineKnot, SplinePoint and
        /// SplinePointIsoNpsh) that is located nearest to the coordinate of the point (x, y).</para>
        /// <para>Method ICanvasSheetObject.FindObjectFromXY().</para>
        /// </summary>
        /// <param name="objectCategory">to define wanted object category</param>
        /// <param name="worldPosX">X-coordinate of canvas sheet</param>
        /// <param name="worldPosY">Y-coordinate of canvas sheet</param>
        /// <param name="objSelector">ObjectSelector</param>
        public bool FindObjectFromXY(PcfObjectCategory objectCategory, float worldPosX, float worldPosY, ObjectSelector objSelector)
        {
            // Only the three fit definition categories are handled; any other category returns
            // false without touching PumpCurve.
            switch (objectCategory)
            {
                case PcfObjectCategory.BSplineKnot:
                case PcfObjectCategory.SplinePoint:
                case PcfObjectCategory.SplinePointIsoNpsh:
                    return (PumpCurve.CurveFitting.FindFitDefElementFromXY(worldPosX, worldPosY, objSelector));
            }
            return (false);
        }

        /// <summary>
        /// <para>Find pump curve objects (currently supported: SplinePoint and SplinePointIsoNpsh)
        /// that are located in the rectangle <paramref name="rectWorld"/>.</para>
        /// <para>Method ICanvasSheetObject.FindObjectFromBox().</para>
        /// </summary>
        /// <param name="objectCategory">to define wanted object category</param>
        /// <param name="rectWorld">rectangle in logical coordinates</param>
        /// <param name="objSelector">ObjectSelector</param>
        public bool FindObjectFromBox(PcfObjectCategory objectCategory, RectangleWorld rectWorld, ObjectSelector objSelector)
        {
            // Same categories as FindObjectFromXY; others return false.
            switch (objectCategory)
            {
                case PcfObjectCategory.BSplineKnot:
                case PcfObjectCategory.SplinePoint:
                case PcfObjectCategory.SplinePointIsoNpsh:
                    return (PumpCurve.CurveFitting.FindFitDefElementFromBox(rectWorld, objSelector));
            }
            return (false);
        }

        /// <summary>
        /// <para>Add pump curve object at (x,y) to the fit definition.</para>
        /// <para>Method ICanvasSheetObject.AddObjectFromXY().</para>
        /// </summary>
        /// <param name="objectCategory">to define object category</param>
        /// <param name="worldPosX">X-coordinate of canvas sheet</param>
        /// <param name="worldPosY">Y-coordinate of canvas sheet</param>
        public object AddObjectFromXY(PcfObjectCategory objectCategory, float worldPosX, float worldPosY)
        {
            // Other categories return null, so callers must treat null as nothing added.
            switch (objectCategory)
            {
                case PcfObjectCategory.BSplineKnot:
                case PcfObjectCategory.SplinePoint:
                case PcfObjectCategory.SplinePointIsoNpsh:
                    return (PumpCurve.CurveFitting.AddFitDefElementFromXY(worldPosX, worldPosY));
            }
            return (null);
        }

        /// <summary>
        /// <para>Shift pump curve object from the fit definition.</para>
        /// <para>Method ICanvasSheetObject.ShiftObject().</para>
        /// </summary>
        /// <param name="shiftObject">object to be shifted</param>
        /// <param name="worldShiftX">shift distance in x direction in world coordinates</param>
        /// <param name="worldShiftY">Shift distance in y direction in world coordinates</param>
        public void ShiftObject(object shiftObject, float worldShiftX, float worldShiftY)
        {
            // No category check here; the object is passed straight to the curve fitting of the
            // current curve, so PumpCurve must be set.
            PumpCurve.CurveFitting.ShiftFitDefElement(shiftObject, worldShiftX, worldShiftY);
        }

        /// <summary>
        /// <para>Delete pump curve object from the fit definition.</para>
        /// <para>Method ICanvasSheetObject.DeleteObject().</para>
        /// </summary>
        /// <param name="objectCategory">to define object category</param>
        /// <param name="deleteObject">object to be deleted</param>
        public bool DeleteObject(PcfObjectCategory objectCategory, object deleteObject)
        {
            // Other categories return false and nothing is deleted.
            switch (objectCategory)
            {
                case PcfObjectCategory.BSplineKnot:
                case PcfObjectCategory.SplinePoint:
                case PcfObjectCategory.SplinePointIsoNpsh:
                    return (PumpCurve.CurveFitting.DeleteFitDefElement(deleteObject));
            }
            return (false);
        }

        /// <summary>
        /// <para>Set default display properties for all pump curves.</para>
        /// </summary>
        public void SetDefaultDisplayProperties()
        {
            // Every curve of every curve set gets the same three DisplayProperties instances held
            // by this chart.
            foreach (PcfPumpCurveSet curveSet in PumpChar.CharCurveSets)
            {
                foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
                {
                    // measured xy points
                    foreach (XYCurve xyCurve in pumpCurve.XYCurves)
                    {
                        xyCurve.DisplayProp = this.DisplayPropBasePoint;
                    }
                    // curve fitting
                    pumpCurve.CurveFitting.SetDisplayProperties(this.DisplayPropFitCurve, this.DisplayPropFitDef);
                }
            }
        }

        /// <summary>
        /// <para>Draw logical pump curve to device coordinates.</para>
        /// <para>Procedure is called from the Paint function.</para>
        /// </summary>
        /// <param name="gfx">The Graphics object</param>
        public void Draw(Graphics gfx)
        {
            // The coordinate system is drawn first, so the grid and axes lie beneath the curves.
            if (CrdSystem != null)
            {
                CrdSystem.Draw(gfx);
            }
            if (PumpCurve != null)
            {
                // Comparison curves are drawn before the current curve so the current curve ends
                // up on top.
                pDrawComparisonCurves(gfx, Color.LightGray);
                PumpCurve.Draw(gfx);
            }
        }

        /// <summary>
        /// <para>Draw logical pump curve element or fit definition element to device coordinates.</para>
        /// <para>Method ICanvasSheetObject.DrawObject()</para>
        /// </summary>
        /// <param name="gfx">The Graphics object</param>
        /// <param name="drawObject">drawing element - can be XYCurvePoint or XYLine</param>
        /// <param name="swapColor">swap color for drawing.
        /// If swapColor = Color.Empty use borders and colors from drawing element.</param>
        public void DrawObject(Graphics gfx, object drawObject, Color swapColor)
        {
            // Objects of any other type are ignored. PumpCurve must be set, because its CrdArea is
            // used for the mapping.
            if (drawObject is XYCurvePoint)
            {
                ((XYCurvePoint)drawObject).Draw(gfx, PumpCurve.CrdArea, DisplayPropFitDef.GetPointSymbol(), swapColor);
            }
            else if (drawObject is XYLine)
            {
                ((XYLine)drawObject).Draw(gfx, PumpCurve.CrdArea, DisplayPropFitDef, swapColor);
            }
        }

        /// <summary>
        /// <para>Draw pump curve to device coordinates.</para>
        /// <para>Procedure is called from the Paint procedure.</para>
        /// </summary>
        /// <param name="gfx">The Graphics object</param>
        /// <param name="swapColor">swap color for drawing.
        /// If swapColor = Color.Empty use borders and colors from drawing elements.</param>
        private void pDrawComparisonCurves(Graphics gfx, Color swapColor)
        {
            if (PumpChar == null)
            {
                return;
            }
            // For an ISO-NPSH curve only the curves of the same type in its own curve set are
            // drawn; the Show flags have no effect here.
            if (PumpCurve.CurveGroup == PcfPumpCurveGroup.IsoNpshCurves)
            {
                PcfPumpCurveSet curveSet = PumpChar.CharCurveSets.Find_ByPumpCurve(PumpCurve);
                if (curveSet != null)
                {
                    foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
                    {
                        // The current curve is skipped by reference so it is not drawn twice, once
                        // in the swap color.
                        if (pumpCurve.CurveType == PumpCurve.CurveType && !object.ReferenceEquals(pumpCurve, PumpCurve))
                        {
                            pumpCurve.Draw(gfx, swapColor);
                        }
                    }
                }
            }
            else if (PumpCurve.CurveGroup == PcfPumpCurveGroup.NpshCurves)
            {
                // ShowCurveSetNpshCurves takes precedence; ShowCharNpshCurves is only looked at
                // when it is false. With both false no comparison NPSH curves are drawn.
                if (ShowCurveSetNpshCurves)
                {
                    PcfPumpCurveSet curveSet = PumpChar.CharCurveSets.Find_ByPumpCurve(PumpCurve);
                    if (curveSet != null)
                    {
                        PcfPumpCurveGroup curveGroup = PumpCurve.CurveGroup;
                        // plot all NpshCurves and IsoNpshCurves located in this curve set
                        foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
                        {
                            // Here the match is by curve group, while the other branches match by
                            // curve type.
                            if (pumpCurve.CurveGroup == curveGroup && !object.ReferenceEquals(pumpCurve, PumpCurve))
                            {
                                pumpCurve.Draw(gfx, swapColor);
                            }
                        }
                    }
                }
                else if (ShowCharNpshCurves)
                {
                    // plot all NpshCurves and IsoNpshCurves located in all curve sets of this characteristic
                    foreach (PcfPumpCurveSet curveSet in PumpChar.CharCurveSets)
                    {
                        foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
                        {
                            if (pumpCurve.CurveType == PumpCurve.CurveType && !object.ReferenceEquals(pumpCurve, PumpCurve))
                            {
                                pumpCurve.Draw(gfx, swapColor);
                            }
                        }
                    }
                }
            }
            else if (ShowCharCurves)
            {
                // display all curves of actual characteristic
                foreach (PcfPumpCurveSet curveSet in PumpChar.CharCurveSets)
                {
                    foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
                    {
                        if (pumpCurve.CurveType == PumpCurve.CurveType && !object.ReferenceEquals(pumpCurve, PumpCurve))
                        {
                            pumpCurve.Draw(gfx, swapColor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// <para>Create CrdSystem for pump curve.</para>
        /// <para>If CrdSystem.IsAutoScale is true CrdSystem sets the origin offset and
        /// the result is centric output.</para>
        /// <para>Default settings of drawing elements.</para>
        /// </summary>
        public static CrdSystem CreatePumpCurveCrdSystem()
        {
            // The paper is 160 x 150 mm with a 20 mm bottom-left offset, so the 130 mm x-axis ends
            // at 150 mm and the 120 mm y-axis at 140 mm, both inside the paper.
            CrdSystem crdSystem = new CrdSystem();
            crdSystem.AxScalingMode = AxScalingMode.AutoScaleToContent;
            crdSystem.StretchAutoScale = true;
            crdSystem.OriginOffsetBottomLeftMM = new PointF(20.0f, 20.0f);
            crdSystem.PaperSizeMM = new SizeF(160, 150);
            // grid settings
            crdSystem.MajorGridColor = Color.DarkSlateGray;
            crdSystem.MajorGridDashStyle = DashStyle.Solid;
            crdSystem.MajorGridPenWidthMM = 0.3f;
            crdSystem.MinorGridColor = Color.DarkSlateGray;
            crdSystem.MinorGridDashStyle = DashStyle.Solid;
            crdSystem.MinorGridPenWidthMM = 0.1f;

            // add CrdArea
            CrdArea crdArea = new CrdArea();
            // x-axis
            crdArea.XAx = new CrdAx(0, 0, 130.0f, ShapeOrientation.Horizontal, UnitGroupName.None, UnitClassName.None, UnitSign.None);
            crdArea.XAx.DisplayProp.Color = Color.DarkGray;
            crdArea.XAx.ZeroMinLabel = false;
            crdArea.XAx.LabelStepMM = 10.0f;
            crdArea.XAx.SetLabelTextSettings("Arial", 3.0f, false, 0, ShapeAlignment.Bottom);
            // A 10 mm major step over a 5 mm minor step gives two minor intervals per major
            // interval. A unit value of 0 leaves the step set by millimetres only.
            crdArea.XAx.MajorGridStepMM = 10f;
            crdArea.XAx.MajorGridStepUnitVal = 0;
            crdArea.XAx.MinorGridStepMM = 5.0f;
            crdArea.XAx.MinorGridStepUnitVal = 0;
            crdArea.XAx.SetCaptionTextSettings("Arial", 4.0f, false, 0, ShapeAlignment.Bottom);

            // y-axis
            crdArea.YAx = new CrdAx(0, 0, 120.0f, ShapeOrientation.Vertical, UnitGroupName.None, UnitClassName.None, UnitSign.None);
            crdArea.YAx.DisplayProp.Color = Color.DarkGray;
            crdArea.YAx.ZeroMinLabel = false;
            crdArea.YAx.LabelStepMM = 10.0f;
            crdArea.YAx.SetLabelTextSettings("Arial", 3.0f, false, 0, ShapeAlignment.Left);
            crdArea.YAx.MajorGridStepMM = 10f;
            crdArea.YAx.MajorGridStepUnitVal = 0;
            crdArea.YAx.MinorGridStepMM = 5.0f;
            crdArea.YAx.MinorGridStepUnitVal = 0;
            // The y caption is rotated by 90 degrees to run along the vertical axis.
            crdArea.YAx.SetCaptionTextSettings("Arial", 4.0f, false, 90.0f, ShapeAlignment.Left);

            crdSystem.CrdAreas.Add(crdArea);

            return (crdSystem);
        }
    }
}
