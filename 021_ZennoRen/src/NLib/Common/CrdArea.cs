using System;
using System.Drawing;
using System.Xml;

namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// Diagram area spanned by one X and one Y axis; its rectangle, grid and persisted state all
  /// derive from those two axes.
  /// </summary>
  internal class CrdArea : CrdSystemBase, IXmlIO
  {
    public CrdArea()
      : base()
    {
    }

    private string m_AreaName = "";
    private bool m_Active = true;
    private CrdAx m_XAx;
    private CrdAx m_YAx;
    private XYDataRange m_XYDataRange = null;


    [Persist(IsXmlAttribute = true)]
    public string AreaName
    {
      get
      { return m_AreaName; }
      set
      { m_AreaName = value; }
    }



    /// <summary>
    /// Redeclared only to attach the Persist attribute so the inherited z-order is written as an
    /// XML attribute; storage stays in the base class.
    /// </summary>
    [Persist(IsXmlAttribute = true)]
    public new int ZOrder
    {
      get
      { return base.ZOrder; }
      set
      { base.ZOrder = value; }
    }


    public bool Active
    {
      get
      { return m_Active; }
      set
      { m_Active = value; }
    }


    public CrdAx XAx
    {
      get
      { return m_XAx; }
      set
      { m_XAx = value; }
    }
    public CrdAx YAx
    {
      get
      { return m_YAx; }
      set
      { m_YAx = value; }
    }


    /// <summary>
    /// Built from the unit group captions of both axes; a missing axis shows as "null" instead of
    /// throwing.
    /// </summary>
    public string DisplayName
    {
      get
      { return String.Format("Area {0}+{1}", XAx != null ? UnitSystem.UnitSys.GetGetUnitGroupCaptionText(XAx.UnitGroupName) : "null",
                                             YAx != null ? UnitSystem.UnitSys.GetGetUnitGroupCaptionText(YAx.UnitGroupName) : "null"); }
    }

    public override string ToString()
    {
      return String.Format("{0} (Zorder={1})", DisplayName, ZOrder);
    }


    //========================================================================
    //metódus
    public RectangleF AreaRectangleF
    { get
      {
        // An area without both axes has no geometry, so callers get an empty rectangle rather than
        // an exception.
        if ((XAx == null) || (YAx == null))
        {
           return RectangleF.Empty;
        }

        // The Y start position is used as the rectangle's top, so the Y axis start is expected to
        // be the upper edge in world coordinates.
        return new RectangleF(XAx.StartPosX, YAx.StartPosY, XAx.Length, YAx.Length);
      }
    }

    //========================================================================
    //metódus
    public double GeomAspectRatio
    { get
      {
        // Falls back to 1.0 when an axis is missing or a scale is not positive, which keeps the
        // ratio finite, e.g. 2 mm/unit on X and 0.5 mm/unit on Y gives 4.0.
        if ((XAx == null) || (YAx == null)) return 1.0;
        if ((XAx.MMperUnitVal <= 0.0) || (YAx.MMperUnitVal <= 0.0)) return 1.0;
        return XAx.MMperUnitVal / YAx.MMperUnitVal;
      }
    }

    //========================================================================
    //metódus
    public PointF GetWorldLocation(double xUnitValue, double yUnitValue)
    {
      // Both axes must be set; the input is in base units, not the unit shown on the axis.
      return new PointF(XAx.BaseUnitToWorld(xUnitValue),
                        YAx.BaseUnitToWorld(yUnitValue));
    }


    /// <summary>
    /// Two areas map identically when both axis unit groups match and the area names match ignoring
    /// case; both areas must have both axes set.
    /// </summary>
    public bool IsIdenticalUnitMapping(CrdArea compareArea)
    {
      if (!UnitGroupName.IsEqual(XAx.UnitGroupName, compareArea.XAx.UnitGroupName)) return false;
      if (!UnitGroupName.IsEqual(YAx.UnitGroupName, compareArea.YAx.UnitGroupName)) return false;
      if (string.Compare(AreaName, compareArea.AreaName, true) != 0) return false;
      return true;
    }




    public XYDataRange XYDataRange
    {
      get
      {
        return m_XYDataRange;
      }
    }

    public void ClearXYDataRange()
    {
      m_XYDataRange = null;
    }

    /// <summary>
    /// Expands the stored range by the passed range; it is not replaced.
    /// </summary>
    public void MapXYDataRange(XYDataRange dataRangeToMap)
    {
      MapXYDataRange(dataRangeToMap.XMin, dataRangeToMap.XMax, dataRangeToMap.YMin, dataRangeToMap.YMax);
    }

    public void MapXYDataRange(XYCurvePointCollection xyCurvePoints)
    {
      // An empty point collection leaves the range untouched, so its min/max values are never
      // read.
      if (xyCurvePoints.Count == 0) return;

      MapXYDataRange(xyCurvePoints.XMin, xyCurvePoints.XMax, xyCurvePoints.YMin, xyCurvePoints.YMax);
    }

    public void MapXYDataRange(double xMin, double xMax, double yMin, double yMax)
    {
      // The range is created lazily so that after ClearXYDataRange the next mapping starts from
      // the new data alone.
      if (m_XYDataRange == null)
      {
        m_XYDataRange = new XYDataRange();
      }

      m_XYDataRange.MapRange(xMin, xMax, yMin, yMax);

    }


    //========================================================================
    //metódus
    public void ChangeLayout(float xDistanceOrigin, float yDistanceOrigin, float xAxLength, float yAxLength)
    {
      // The old positions are captured before the primary axes move, because the secondary axis
      // offsets are measured against the old layout.
      float StartPosX = XAx.StartPosX;
      float StartPosY = XAx.StartPosY;
      float Length = XAx.Length;
      float YStartPosX = YAx.StartPosX;
      float YStartPosY = YAx.StartPosY;
      float YLength = YAx.Length;

      XAx.ChangeLayout(xDistanceOrigin, yDistanceOrigin, xAxLength);
      foreach (CrdAx SecondaryAx in XAx.SecondaryAxes)
      {
        // Keeps each secondary X axis at the same distance beyond the old Y axis length, e.g. old
        // start 10, length 100 and secondary at 125 keep a gap of 15 above the new length.
        float AxisDistance = SecondaryAx.StartPosY - StartPosY - YLength;
        SecondaryAx.ChangeLayout(xDistanceOrigin, yDistanceOrigin + yAxLength + AxisDistance, xAxLength);
      }

      YAx.ChangeLayout(xDistanceOrigin, yDistanceOrigin, yAxLength);
      foreach (CrdAx SecondaryAx in YAx.SecondaryAxes)
      {
        // Same rule for secondary Y axes: their gap past the old X axis length is kept after
        // resizing.
        float AxisDistance = SecondaryAx.StartPosX - YStartPosX - Length;
        SecondaryAx.ChangeLayout(xDistanceOrigin + xAxLength + AxisDistance, yDistanceOrigin, yAxLength);
      }
    }


    /// <summary>
    /// Change the fix text to be shown in teh ax caption.
    /// </summary>
    /// <param name="unitGroupName">The NLib.Common.UnitGroup to identiy the axis(es) this method applies to.</param>
    /// <param name="captionFixText">The fix text to be shown in the ax caption.</param>
    public void SetAxCaptionFixText(UnitGroupName unitGroupName, string captionFixText)
    {
      // Both axes may belong to the requested unit group, so both are checked, and secondary axes
      // take the same text.
      if (UnitGroupName.IsEqual(XAx.UnitGroupName, unitGroupName))
      {
        XAx.CaptionFixText = captionFixText;

        foreach (CrdAx SecondaryAx in XAx.SecondaryAxes)
        {
          SecondaryAx.CaptionFixText = captionFixText;
        }
      }

      if (UnitGroupName.IsEqual(YAx.UnitGroupName, unitGroupName))
      {
        YAx.CaptionFixText = captionFixText;

        foreach (CrdAx SecondaryAx in YAx.SecondaryAxes)
        {
          SecondaryAx.CaptionFixText = captionFixText;
        }
      }
    }

    /// <summary>
    /// Determines whether the MinMaxUnitVal of both axis axes have been initialized.
    /// If not, the area has never been initialized or has been reinitialized due an error during auto-scale.
    /// </summary>
    public bool MinMaxUnitValInitialized
    {
      get
      {
        return XAx.MinMaxUnitValInitialized && YAx.MinMaxUnitValInitialized;
      }
    }


    /// <summary>
    /// Determines whether each of the two axes have been auto-scaled, that means the have been 
    /// set to useful min. and max. values according the values to be displayed.
    /// If the min/max-setting could not be determined (e.g. zero length) the min-value is set large 
    /// and the max-value is set small. In this case the Min/Max-values are NOT set to useful min/max values and this
    /// method will return false.
    /// </summary>
    public bool HasBeenAutoScaled
    {
      get
      {
        return XAx.HasBeenAutoScaled && YAx.HasBeenAutoScaled;
      }
    }



    /// <summary>
    /// Draws grid in the area (based on the grid settings of the axis objects) on
    /// the passed Graphics interface.
    /// </summary>
    /// <param name="gfx">The Graphics interface to be used to draw on.</param>
    /// <param name="crdSys">The diagram's CrdSystem object.</param>
    public void DrawGrid(Graphics gfx, CrdSystem crdSys)
    {
      if (!Active) return;
      if ((XAx == null) || (YAx == null)) return;

      // Uninitialized min/max values would give meaningless tick positions, so only the outline is
      // drawn in that case.
      if (MinMaxUnitValInitialized)
      {
        // Order matters: minor lines are drawn first so semi-major and major lines paint over
        // them.
        pDrawGridLines(gfx, TickLineType.MinorGridLine, crdSys);
        pDrawGridLines(gfx, TickLineType.SemiMajorGridLine, crdSys);
        pDrawGridLines(gfx, TickLineType.MajorGridLine, crdSys);
      }
      else
      {
        pDrawEmptyArea(gfx);
      }

    }



    /// <summary>
    /// Draws axes in the area (based on the axis settings of the axis objects) on
    /// the passed Graphics interface.
    /// </summary>
    /// <param name="gfx">The Graphics interface to be used to draw on.</param>
    /// <param name="skipCommonXAx">Pass true to skip drawing the common X-Ax.</param>
    public void DrawAxes(Graphics gfx, bool skipCommonXAx)
    {
      if (!Active) return;

      if (MinMaxUnitValInitialized)
      {
        if (XAx != null)
        {
          // The common X axis can be shared by several areas; the caller skips it so it is drawn
          // only once.
          if ((XAx.IsCommonXAx && !skipCommonXAx) || !XAx.IsCommonXAx)
          {
            XAx.Draw(gfx);
          }
        }//XAx != null

        if (YAx != null)
        {
          YAx.Draw(gfx);
        }

      }
    }



    /// <summary>
    /// Draws tick lines for the passed tick line type (based on the grid settings of the axis objects) on
    /// the passed Graphics interface.
    /// </summary>
    /// <param name="gfx">The Graphics interface to be used to draw on.</param>
    /// <param name="gridTickLineType">The tick line type to be drawn.</param>
    /// <param name="crdSys">The CrdSystem object to retrieve additional information.</param>
    private void pDrawGridLines(Graphics gfx, TickLineType gridTickLineType, CrdSystem crdSys)
    {
      switch (gridTickLineType)
      {
        case TickLineType.MajorGridLine:
        case TickLineType.SemiMajorGridLine:
        case TickLineType.MinorGridLine:

          CrdTickLine tickLineX = XAx.GetTickLine(gridTickLineType);
          CrdTickLine tickLineY = YAx.GetTickLine(gridTickLineType);
          // One pen serves both directions, so it is created only when at least one axis has this
          // tick type.
          if ((tickLineX == null) && (tickLineY == null))
            return;

          Pen pen = null;
          if (gridTickLineType == TickLineType.MinorGridLine)
          {
            pen = GdiLib.CreatePen(crdSys.MinorGridColor, crdSys.MinorGridPenWidthMM, crdSys.MinorGridDashStyle);
          }
          else if (gridTickLineType == TickLineType.SemiMajorGridLine)
          {
            pen = GdiLib.CreatePen(crdSys.SemiMajorGridColor, crdSys.SemiMajorGridPenWidthMM, crdSys.SemiMajorGridDashStyle);
          }
          else
          {
            pen = GdiLib.CreatePen(crdSys.MajorGridColor, crdSys.MajorGridPenWidthMM, crdSys.MajorGridDashStyle);
          }

          if (tickLineX != null)
          {
            // The start tick is drawn only when the first tick lies inside the axis range; a tick
            // at the minimum coincides with the axis line.
            bool DrawStartTick = tickLineX.FirstTickUnitVal > XAx.MinUnitVal;
            CrdTickLine.Draw(gfx, tickLineX, pen, XAx.StartPosX, YAx.StartPosY, XAx.Length,
                       ShapeOrientation.Horizontal, XAx.MinUnitVal, XAx.MaxUnitVal, XAx.MMperUnitVal,
                       XAx.ScalingPatternType, YAx.Length, DrawStartTick, tickLineX.DrawEndTick, null);
          }

          if (tickLineY != null)
          {
            bool DrawStartTick = tickLineY.FirstTickUnitVal > YAx.MinUnitVal;
            CrdTickLine.Draw(gfx, tickLineY, pen, XAx.StartPosX, YAx.StartPosY, YAx.Length,
                       ShapeOrientation.Vertical, YAx.MinUnitVal, YAx.MaxUnitVal, YAx.MMperUnitVal,
                       YAx.ScalingPatternType, XAx.Length, DrawStartTick, tickLineY.DrawEndTick, null);
          }

          // Created per call by GdiLib, so it is released here; a throw during drawing would skip
          // this.
          pen.Dispose();

          break;

      }


    }


    /// <summary>
    /// Draws the outline of the empty area, using the X-Ax display settings, on the passed Graphics object.
    /// </summary>
    /// <param name="gfx">The Graphics interface to be used to draw on.</param>
    private void pDrawEmptyArea(Graphics gfx)
    {
      if (XAx != null && YAx != null)
      {
        // The outline uses the X axis pen settings for all four edges.
        System.Drawing.Pen Pen = GdiLib.CreatePen(XAx.DisplayProp.Color, XAx.DisplayProp.PenWidthMM, XAx.DisplayProp.DashStyle);
        gfx.DrawRectangle(Pen, XAx.StartPosX, YAx.StartPosY, XAx.Length, YAx.Length);
        Pen.Dispose();
      }
      
    }



    //========================================================================
    //metódus
    //============================================================================
    public int CompareTo(object obj)
    {
      // Orders by ZOrder only; null sorts first, and a non-CrdArea argument throws
      // InvalidCastException.
      if (obj == null) return 1;
      CrdArea dest = (CrdArea) obj;

      //compare order
      if (ZOrder == dest.ZOrder) return 0;
      if (ZOrder < dest.ZOrder) return -1;
      return 1;

    }


    //========================================================================
    //metódus
    public void ToXml(XmlElement xElement)
    {
      // Any failure other than UnitSystemException is wrapped, so callers handle one exception
      // type.
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        // A common X axis is stored by the diagram, not per area; FromXml treats a missing XAx
        // element as the common axis.
        if (!XAx.IsCommonXAx)
        {
          XAx.ToXml(XmlLib.AddChildElement(xElement, "XAx"));
        }

        YAx.ToXml(XmlLib.AddChildElement(xElement, "YAx"));
      }
      catch (UnitSystemException)
      {
        throw;
      }
      catch (Exception ex)
      {
        throw new UnitSystemException(ex);
      }
    }



    //========================================================================
    //metódus
    public void FromXml(XmlElement xElement)
    {
      if (xElement == null) return;

      try
      {
        // Attributes are read first, so AreaName and ZOrder are set before the axes are rebuilt.
        XmlLib.InitObjectFromXmlElement(this, xElement);

        //try to read X-Ax, if empty it is the common X-Ax (to be created in this case)
        XmlElement xAxElement = XmlLib.GetChildElement(xElement, "XAx");
        if (xAxElement != null)
        {
          //create X-Ax
          XAx = new CrdAx(0.0F, 0.0F, 0.0F, ShapeOrientation.Horizontal, UnitGroupName.None, UnitClassName.None, UnitSign.None);
          XAx.FromXml(xAxElement);
          //common XAx not yet known if set in area itself
          XAx.IsCommonXAx = false;
        }
        else
        {
          //not set in this area --> common XAx (will be set in diagram object in this case
          XAx = null;
        }

        // The YAx element is required; its absence is passed to CrdAx.FromXml as null.
        YAx = new CrdAx(0.0F, 0.0F, 0.0F, ShapeOrientation.Horizontal, UnitGroupName.None, UnitClassName.None, UnitSign.None);
        YAx.FromXml(XmlLib.GetChildElement(xElement, "YAx"));
      }
      catch (UnitSystemException)
      {
        throw;
      }
      catch (Exception ex)
      {
        throw new UnitSystemException(ex);
      }
    }

  }//CrdArea





}
