/*
 * Derives a small set of spline definition points from a measured IsoNPSH pump curve, computes
 * NPSH metrics from them, and turns them back into a drawable curve. InitFitDefFromPumpCurve sorts
 * the measured points and finds the iso-head level, Npsh0 and the falling part of the curve. It
 * may resample those points through clamped splines, stores the result in SplinePoints, and then
 * calls pInitNpsh1and3 to find Npsh1 and Npsh3. InitIsoNpshCurveMetricsFromFitDef and
 * InitFitDefFromIsoNpshCurveMetrics convert between the stored points and the pump curve's metric
 * fields, and CalcXYFitCurve samples a display curve from the points. Before any spline work,
 * heads are divided by GeometricAspect so both axes have comparable scale, and they are multiplied
 * back before being stored or returned. The remaining members handle interactive selection,
 * editing, drawing and XML persistence of the points.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  /// <summary>
  /// Definition of Spline curve fitted to NPSH pump curve
  /// </summary>
  internal class PcfCurveFitDefIsoNpsh : ICurveFitDef, IXmlIO
  {
    #region data members

    public const int MinCurvePtNo = 2;

    /// <summary>
    /// Scale factor between head and NPSH. Y values are divided by it before spline fitting and
    /// multiplied by it when stored, so the stored points stay in real units. The default of 1
    /// means no scaling.
    /// </summary>
    private double m_GeometricAspect = 1;
    /// <summary>
    /// Holds the definition points in real units. Adding or shifting a point through the editing
    /// methods re-sorts the collection by X, but SetSplinePoints keeps the order it is given.
    /// </summary>
    private XYCurvePointCollection m_SplinePoints = new XYCurvePointCollection();
    private DisplayProperties m_DisplayProp = new DisplayProperties();
    private SymbolF m_PointSymbol;

    #endregion

    #region constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public PcfCurveFitDefIsoNpsh()
    {
    }    
    
    #endregion

    #region public methods

    /// <summary>
    /// Getting geometric aspect ratio of drawing area
    /// </summary>
    [Persist(IsXmlAttribute = true)]
    public double GeometricAspect
    {
      get { return m_GeometricAspect; }
      set { m_GeometricAspect = value; }
    }   
 
    /// <summary>
    /// Getting spline curve defintion points
    /// </summary>
    public XYCurvePointCollection SplinePoints
    {
      get { return m_SplinePoints; }
    }

    /// <summary>
    /// Getting the number of spline points
    /// </summary>
    public int SplinePtNo
    {
      get { return this.SplinePoints.Count; }
    }

    /// <summary>
    /// Getting coordinates x of the spline points
    /// </summary>
    public double[] SplinePointsX
    {
      get 
      {
        // Builds a new array on every call, so callers can change it without touching the stored
        // points. Each access allocates a new array.
        double[] xValues = new double[this.SplinePoints.Count];
        for (int i = 0; i < this.SplinePoints.Count; i++)
        {
          xValues[i] = this.SplinePoints[i].X;
        }
        return xValues; 
      }
    }

    /// <summary>
    /// Getting coordinates y of the spline points
    /// </summary>
    public double[] SplinePointsY
    {
      get
      {
        double[] yValues = new double[this.SplinePoints.Count];
        for (int i = 0; i < this.SplinePoints.Count; i++)
        {
          yValues[i] = this.SplinePoints[i].Y;
        }
        return yValues;
      }
    }

    /// <summary>
    /// Setting spline curve definition points
    /// </summary>
    /// <param name="xValues">X values of the spline points</param>
    /// <param name="yValues">Y values of the spline points</param>
    public void SetSplinePoints(double[] xValues, double[] yValues)
    {
      // Existing points are replaced, not merged. The loop runs over xValues, so yValues must be
      // at least as long; any extra Y values are ignored.
      this.SplinePoints.Clear();
      for (int i = 0; i < xValues.Length; i++)
      {
        this.SplinePoints.Add( new XYCurvePoint(xValues[i], yValues[i]));
      }
    }

    /// <summary>
    /// Initializing fitting definition based on pump's IsoNPSH curve
    /// </summary>
    /// <param name="pumpCurve">Isonpsh pump curve</param>
    /// <param name="errInfo">Class to get error info</param>
    public bool InitFitDefFromPumpCurve(PcfPumpCurve pumpCurve, ErrorInfo errInfo)
    {
      #region initial steps

      // A wrong curve type is treated as a caller bug and throws, while bad data only returns
      // false.
      if (pumpCurve.CurveType != PcfPumpCurveType.IsoNpsh)
      {
        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1,
          "pumpCurve.CurveType != PcfPumpCurveType.IsoNpsh.")); // internal programming error 
      }

      // At least two measured points are needed to find both a head level and a falling part.
      if (pumpCurve.XYCurve.PtNo <= 1)
      {
        if (errInfo != null)
        {
          errInfo.AddMessage("IsoNpsh curves with only 1 curve point cannot be processed.");
        }
        return false;
      }

      XYCurve xyCurve = pumpCurve.XYCurve;
      // Metrics are cleared first, so a false return further down leaves the curve with cleared
      // metrics, except for any value assigned before the failure.
      pumpCurve.IsoNpsh_ClearCurveMetrics();

      int ixFirstDescending = -1;
      // Sorting must happen first because ix0 and the loops below address CurvePoints by position.
      xyCurve.CurvePoints.SortByX();

      #endregion

      #region find Npsh0 and IsoHead  from curve points         

      int ix0 = -1;
      // ix0 returns the index of the point taken as Npsh0. An index of -1 or a zero head means no
      // iso-head level could be established.
      pumpCurve.IsoNpsh_IsoHead = pumpCurve.IsoNpsh_GetIsoHeadFromXYCurve(0.995, 0, ref ix0);
      if (ix0 == -1 || pumpCurve.IsoNpsh_IsoHead == 0)
      {
        if (errInfo != null)
        {
          errInfo.AddMessage("Cannot determine IsoHead value from available curve points.");
        }
        return false;
      }      
      // Npsh0 is the X value at ix0 and NpshMax is the largest X. HeadFc is 96% of the iso-head,
      // so IsoHead 50 gives HeadFc 48.
      pumpCurve.IsoNpsh_Npsh0 = xyCurve.CurvePoints[ix0].X;
      pumpCurve.IsoNpsh_NpshMax = xyCurve.XMax;
      pumpCurve.IsoNpsh_HeadFc = pumpCurve.IsoNpsh_IsoHead * 0.96;

      if (ix0 > 1) // last X-sorted point is X=Npsh0 => sort points by Y and find the first Y=HeadFc
      {
        // From here on, every index into CurvePoints, including ix0 in the loop at the spline
        // stage, refers to this head-ascending order.
        xyCurve.CurvePoints.SortByY();
      }

      // HeadMin is capped at HeadFc, so it never lies above the 96% level.
      pumpCurve.IsoNpsh_HeadMin = xyCurve.YMin;

      if (pumpCurve.IsoNpsh_HeadMin > pumpCurve.IsoNpsh_HeadFc)
      {
        pumpCurve.IsoNpsh_HeadMin = pumpCurve.IsoNpsh_HeadFc;
      }

      double isoHead = pumpCurve.IsoNpsh_IsoHead;
      double npsh0 = pumpCurve.IsoNpsh_Npsh0;
      double headFc = pumpCurve.IsoNpsh_HeadFc;

      double npshFc = 0;
      int npshDim = 0;
      int ixY;
      // Scans from the start and averages the X of the leading points that lie left of Npsh0 and
      // at or below HeadFc, stopping at the first point that fails. For example, with (1,40),
      // (2,47), (3,49.5), npsh0 4 and headFc 48, the first two points qualify, so NpshFc = 1.5 and
      // ixFirstDescending = 1.
      for (ixY = 0; ixY < xyCurve.PtNo; ixY++)
      {
        if (xyCurve.CurvePoints[ixY].X < npsh0 && xyCurve.CurvePoints[ixY].Y <= headFc)
        {
          npshFc += xyCurve.CurvePoints[ixY].X;
          npshDim++;
          ixFirstDescending = ixY;
        }
        else break;
      }

      // When no point qualifies, NpshFc keeps the value set by IsoNpsh_ClearCurveMetrics, and the
      // steps below check only whether it is positive.
      if (npshDim > 0)
      {
        pumpCurve.IsoNpsh_NpshFc = npshFc / npshDim;
      }

      #endregion 

      #region calculate internal spline spline curve

      // The same aspect is used to divide heads here and to multiply them back when the points are
      // stored, so the two steps must agree.
      double geometricAspect = pGetGeometricAspect(xyCurve, pumpCurve.CrdArea, pumpCurve.IsoNpsh_IsoHead, pumpCurve.IsoNpsh_Npsh0);

      int ptNo = 0; // reset number of point
      // Capacity covers at most one NpshFc anchor, the measured points in between, and the Npsh0
      // end point, so PtNo + 2 cannot be exceeded.
      int maxPtNo = xyCurve.PtNo + 2; // maximum number of points
      double[] xPts = new double[maxPtNo];
      double[] yPts = new double[maxPtNo];

      // When NpshFc exists, it becomes the first definition point at head HeadFc, in scaled units.
      if (pumpCurve.IsoNpsh_NpshFc > 0)
      {
        ptNo = 1;
        xPts[ptNo - 1] = pumpCurve.IsoNpsh_NpshFc;
        yPts[ptNo - 1] = pumpCurve.IsoNpsh_HeadFc / geometricAspect;
      }

      // Only points above HeadFc between the last qualifying point and ix0 (ix0 excluded) are kept
      // as intermediate points.
      for (int ix = ixFirstDescending + 1; ix < ix0; ix++) // from first descending point to IsoHead point 
      {
        if (xyCurve.CurvePoints[ix].Y > pumpCurve.IsoNpsh_HeadFc)
        {
          ptNo++;
          xPts[ptNo - 1] = xyCurve.CurvePoints[ix].X;
          yPts[ptNo - 1] = xyCurve.CurvePoints[ix].Y / geometricAspect;
        }
      }

      // The Npsh0/IsoHead point is always the last definition point.
      ptNo++;
      xPts[ptNo - 1] = npsh0;
      yPts[ptNo - 1] = isoHead / geometricAspect;

      // Resampling happens only when there are more than three points apart from the NpshFc
      // anchor. A clamped spline is sampled at 11 points, and that 11-point curve is sampled again
      // down to 5 points. Fewer points are used unchanged.
      if ((ptNo > 3 && pumpCurve.IsoNpsh_NpshFc <= 0) || (ptNo > 4 && pumpCurve.IsoNpsh_NpshFc > 0))
      {
        int ptNoCurve = 11;
        double[] xPtsCurve = new double[ptNoCurve];
        double[] yPtsCurve = new double[ptNoCurve];

        pCalcIsoNpshDrop(ptNo, xPts, yPts, ptNoCurve, ref xPtsCurve, ref yPtsCurve);

        ptNo = 5;
        xPts = new double[ptNo];
        yPts = new double[ptNo];

        pCalcIsoNpshDrop(ptNoCurve, xPtsCurve, yPtsCurve, ptNo, ref xPts, ref yPts);

        // The x/y pairs are ordered together so the end entries overwritten next are the extremes
        // of the resampled set.
        GenLib.SortDoubleArrayPair(xPts, yPts, 0, xPts.Length - 1);

        // The ends are pinned back to the exact Npsh0/IsoHead point and, when present, the
        // NpshFc/HeadFc point, because resampling can move them.
        xPts[ptNo - 1] = npsh0;
        yPts[ptNo - 1] = isoHead / geometricAspect;

        if (pumpCurve.IsoNpsh_NpshFc > 0)
        {
          xPts[0] = pumpCurve.IsoNpsh_NpshFc;
          yPts[0] = pumpCurve.IsoNpsh_HeadFc / geometricAspect;
        }
      }

      #endregion 

      #region fill internal spline curve data

      // Consecutive exact duplicates are skipped. When X differs and Y drops, the earlier point
      // has already been added, so the current point takes the earlier, larger Y. Stored heads
      // therefore never fall between consecutive points with different X. For example, scaled Y
      // 0.9 then 0.8 stores 0.9 for both. Stored Y is multiplied back to real units.
      this.SplinePoints.Clear();
      for (int ix = 0; ix < ptNo; ix++)
      {
        bool addPt = true;
        if (ix > 0)
        {
          if (xPts[ix] == xPts[ix - 1])
          {
            if (yPts[ix] == yPts[ix - 1])
            {
              addPt = false;
            }
          }
          else if (yPts[ix] < yPts[ix - 1])
          {
            GenLib.Swap<double>(ref yPts[ix], ref yPts[ix-1]);
          }
        }

        if (addPt)
        {
          this.SplinePoints.Add(new XYCurvePoint(xPts[ix], yPts[ix] * geometricAspect));
        }
      }

      // The aspect is stored only when points exist. Npsh1 and Npsh3 are computed only for two or
      // more points, so a single point leaves them as cleared.
      if (this.SplinePtNo > 0)
      {
        this.GeometricAspect = geometricAspect;

        if (this.SplinePtNo > 1)
        {
          double npsh1 = 0;
          double npsh3 = 0;
          pInitNpsh1and3(this.SplinePtNo, this.SplinePointsX, this.SplinePointsY, this.GeometricAspect,
            pumpCurve.IsoNpsh_NpshFc, pumpCurve.IsoNpsh_IsoHead, pumpCurve.StageNumber, ref npsh1, ref npsh3);

          pumpCurve.IsoNpsh_Npsh1 = npsh1;
          pumpCurve.IsoNpsh_Npsh3 = npsh3;

        }
      }
      else
      {
        pumpCurve.IsoNpsh_Npsh1 = 0;
        pumpCurve.IsoNpsh_Npsh3 = 0;
      }

      #endregion

      if (this.SplinePtNo > 0)
      {
        return true; // Ok
      }

      // This is reached only when the dedup loop stored nothing, for example when ptNo was zero.
      if (errInfo != null)
      {
        errInfo.AddError("Cannot initialize curve fitting based on IsoNPSH pump curve.");
      }

      return false;
    }


    /// <summary>
    /// Initializing IsoNpsh curve metrics (IsoHead, NpshFc etc.)
    /// values based on definition of internal spline fitting
    /// </summary>
    /// <param name="pumpCurve">Isonpsh pump curve</param>
    /// <param name="errInfo">Class to get error info</param>
    public bool InitIsoNpshCurveMetricsFromFitDef(PcfPumpCurve pumpCurve, ErrorInfo errInfo)
    {
      if (pumpCurve.CurveType != PcfPumpCurveType.IsoNpsh)
      {
        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1,
          "pumpCurve.CurveType != PcfPumpCurveType.IsoNpsh.")); // internal programming error 
      }

      // Assumes the points are ordered by X. The first point supplies NpshFc/HeadFc and the last
      // supplies Npsh0/IsoHead, so the first point acts as the NpshFc anchor even if it was not
      // created as one.
      if (this.SplinePtNo > 1)
      {
        pumpCurve.IsoNpsh_NpshFc = this.SplinePoints[0].X;
        pumpCurve.IsoNpsh_HeadFc = this.SplinePoints[0].Y;
        if (pumpCurve.IsoNpsh_HeadMin > pumpCurve.IsoNpsh_HeadFc)
        {
          pumpCurve.IsoNpsh_HeadMin = pumpCurve.IsoNpsh_HeadFc;
        }
        pumpCurve.IsoNpsh_Npsh0 = this.SplinePoints[this.SplinePtNo - 1].X; 
        pumpCurve.IsoNpsh_IsoHead = this.SplinePoints[this.SplinePtNo - 1].Y; 
        
        // NpshMax is raised to Npsh0 when the curve's XMax is smaller, so the flat tail in
        // CalcXYFitCurve never starts left of its end point.
        pumpCurve.IsoNpsh_NpshMax = pumpCurve.XMax;
        if (pumpCurve.IsoNpsh_Npsh0 > pumpCurve.IsoNpsh_NpshMax)
        {
          pumpCurve.IsoNpsh_NpshMax = pumpCurve.IsoNpsh_Npsh0;
        }

        double npsh1 = 0;
        double npsh3 = 0;
        // The result of this method is pInitNpsh1and3's success flag. Npsh1 and Npsh3 start at 0,
        // and pInitNpsh1and3 writes only positive results, so a failed search stores zeros.
        bool ok = pInitNpsh1and3(this.SplinePtNo, this.SplinePointsX, this.SplinePointsY, this.GeometricAspect,
          pumpCurve.IsoNpsh_NpshFc, pumpCurve.IsoNpsh_IsoHead, pumpCurve.StageNumber, ref npsh1, ref npsh3);

        pumpCurve.IsoNpsh_Npsh1 = npsh1;
        pumpCurve.IsoNpsh_Npsh3 = npsh3;

        return ok;
      }
      else if (this.SplinePtNo == 1)
      {
        // With one point there is no falling part, so the NpshFc/HeadFc anchor is zeroed and
        // Npsh1/Npsh3 are left untouched.
        pumpCurve.IsoNpsh_NpshFc = 0;
        pumpCurve.IsoNpsh_HeadFc = 0;
        pumpCurve.IsoNpsh_Npsh0 = this.SplinePoints[this.SplinePtNo - 1].X;
        pumpCurve.IsoNpsh_IsoHead = this.SplinePoints[this.SplinePtNo - 1].Y;

        pumpCurve.IsoNpsh_NpshMax = pumpCurve.XMax;
        if (pumpCurve.IsoNpsh_Npsh0 > pumpCurve.IsoNpsh_NpshMax)
        {
          pumpCurve.IsoNpsh_NpshMax = pumpCurve.IsoNpsh_Npsh0;
        }

        return true;
      } 

      // With no points, no metric is changed.
      return false; // failed
    }

    /// <summary>
    /// Initializing internal spline fitting definition based on initial values of IsoNpsh curve
    /// </summary>
    /// <param name="pumpCurve">Isonpsh pump curve</param>
    /// <param name="errInfo">Class to get error info</param>
    public bool InitFitDefFromIsoNpshCurveMetrics(PcfPumpCurve pumpCurve, ErrorInfo errInfo)
    {
      if (pumpCurve.CurveType != PcfPumpCurveType.IsoNpsh)
      {
        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1,
          "pumpCurve.CurveType != PcfPumpCurveType.IsoNpsh.")); // internal programming error 
      }

      int stageNumber = pumpCurve.StageNumber;
      // The stage number divides the 1% and 3% head drops below, so zero would divide by zero and
      // is rejected.
      if (stageNumber <= 0)
      {
        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1,
          "pumpCurve.StageNumber = 0")); // internal programming error 
      }

      this.SplinePoints.Clear();

      // The number of points depends on which metrics are positive: 4 with Npsh1, Npsh3 and
      // NpshFc, 3 without NpshFc, 2 with Npsh1 only, and 1 otherwise. NpshFc is used only when
      // both Npsh1 and Npsh3 are positive. For IsoHead 100 and 2 stages, the Npsh3 point sits at
      // head 98.5 and the Npsh1 point at 99.5.
      if (pumpCurve.IsoNpsh_Npsh1 > 0)
      {
        if (pumpCurve.IsoNpsh_Npsh3 > 0)
        {
          if (pumpCurve.IsoNpsh_NpshFc > 0)
          {            
            this.SplinePoints.Add(new XYCurvePoint(pumpCurve.IsoNpsh_NpshFc, pumpCurve.IsoNpsh_HeadFc));
            this.SplinePoints.Add(new XYCurvePoint(pumpCurve.IsoNpsh_Npsh3, 
              pumpCurve.IsoNpsh_IsoHead * (1 - 0.03 / stageNumber)));
            this.SplinePoints.Add(new XYCurvePoint(pumpCurve.IsoNpsh_Npsh1,
              pumpCurve.IsoNpsh_IsoHead * (1 - 0.01 / stageNumber)));
            this.SplinePoints.Add(new XYCurvePoint(pumpCurve.IsoNpsh_Npsh0,
              pumpCurve.IsoNpsh_IsoHead));
          }
          else
          {
            this.SplinePoints.Add(new XYCurvePoint(pumpCurve.IsoNpsh_Npsh3,
              pumpCurve.IsoNpsh_IsoHead * (1 - 0.03 / stageNumber)));
            this.SplinePoints.Add(new XYCurvePoint(pumpCurve.IsoNpsh_Npsh1,
              pumpCurve.IsoNpsh_IsoHead * (1 - 0.01 / stageNumber)));
            this.SplinePoints.Add(new XYCurvePoint(pumpCurve.IsoNpsh_Npsh0,
              pumpCurve.IsoNpsh_IsoHead));
          }
        }
        else
        {
          this.SplinePoints.Add(new XYCurvePoint(pumpCurve.IsoNpsh_Npsh1,
              pumpCurve.IsoNpsh_IsoHead * (1 - 0.01 / stageNumber)));
          this.SplinePoints.Add(new XYCurvePoint(pumpCurve.IsoNpsh_Npsh0,
              pumpCurve.IsoNpsh_IsoHead));
        }
      }
      else
      {
        this.SplinePoints.Add(new XYCurvePoint(pumpCurve.IsoNpsh_Npsh0,
              pumpCurve.IsoNpsh_IsoHead));
      }

      // Every branch above adds at least one point. The aspect is recomputed from the measured
      // curve using the current metrics.
      if (this.SplinePtNo > 0)
      {
        this.GeometricAspect = pGetGeometricAspect(pumpCurve.XYCurve, pumpCurve.CrdArea,
          pumpCurve.IsoNpsh_IsoHead, pumpCurve.IsoNpsh_Npsh0);

        return true;
      }

      if (errInfo != null)
      {
        errInfo.AddError("Cannot initialize curve fitting based on values of IsoNPSH curve metrics.");
      }

      return false;
    }

    /// <summary>
    /// Aspect ratio of IsoNpsh curve geometric calculation
    /// based either on assigned drawing area coordinates system or manually calculated
    /// </summary>
    /// <param name="xyCurve">IsoNPSH pump curve</param>
    /// <param name="crdArea">Reference drawing area</param>
    /// <param name="isoHead">IsoHead value</param>
    /// <param name="npsh0">Npsh0 value</param>
    private double pGetGeometricAspect(XYCurve xyCurve, CrdArea crdArea, double isoHead, double npsh0)
    {
      double ratio = 1;

      try
      {
        // An assigned drawing area takes precedence. Without one, the aspect comes from the data.
        if (crdArea == null)
        {
          if (xyCurve.PtNo > 1)
          {
            // When heads vary by more than 7% of the maximum, the aspect is the head range over
            // the NPSH range; for example, Y 40..50 and X 1..6 give 10/5 = 2. Otherwise it is 7%
            // of IsoHead over the span from the smallest X to Npsh0; for example, 0.07*50/(4-1) ≈
            // 1.167.
            if (xyCurve.YMin < 0.93 * xyCurve.YMax)
            {
              ratio = (xyCurve.YMax - xyCurve.YMin) / (xyCurve.XMax - xyCurve.XMin);
            }
            else
            {
              ratio = 0.07 * isoHead / (npsh0 - xyCurve.XMin);
            }
          }
          else ratio = 1;
        }
        else
        {
          ratio = crdArea.GeomAspectRatio;
        }
      }
      catch
      {
        // Any exception here, for example from a null curve, falls back to an unscaled ratio of 1.
        ratio = 1;
      }

      return ratio;
    }


    /// <summary>
    /// Calculation of clamped spline IsoNpsh drop curve
    /// </summary>
    /// <param name="ptNo">The number of defining points</param>
    /// <param name="xPts">X coordinates of defining points</param>
    /// <param name="yPts">Y coordinates of defining points</param>
    /// <param name="ptNoCurve">The number of IsoNpsh curve points</param>
    /// <param name="xPtsCurve">X coordinates of IsoNpsh curve points</param>
    /// <param name="yPtsCurve">Y coordinates of IsoNpsh curve points</param>
    private int pCalcIsoNpshDrop(int ptNo, double[] xPts, double[] yPts, int ptNoCurve, ref double[] xPtsCurve, ref double[] yPtsCurve)
    {
      // With fewer than two points, no spline can be built, so a nonzero code is returned and the
      // output arrays stay unchanged.
      if (ptNo <= 1)
      {
        return -32766;
      }

      // Both coordinates are splined separately over one shared parameter and sampled at ptNoCurve
      // evenly spaced parameter values, so an X sample and a Y sample with the same index belong
      // together. The X pass uses end arguments 0,1 and the Y pass uses 1,0. Y is computed only if
      // X succeeded, and the return value is the first nonzero code.
      double[] paramArray = MathLib.GetParametrizedArray(xPts, yPts);
      double[] intervalArray = MathLib.GetIntervalArray(paramArray[0], paramArray[ptNo-1], ptNoCurve);

      int errNo = MathLib.CalcClampedSplineCurve(ptNo, paramArray, xPts, 0, 1, ptNoCurve, intervalArray, ref xPtsCurve);

      if (errNo == 0)
      {
        errNo = MathLib.CalcClampedSplineCurve(ptNo, paramArray, yPts, 1, 0, ptNoCurve, intervalArray, ref yPtsCurve);
      }

      return errNo;
    }

    /// <summary>
    /// Initializing NPSH1 and NPSH3 coordinates based on defining spline curve points
    /// </summary>
    private bool pInitNpsh1and3(int ptNo, double[] xPts, double[] yPts, double geomAspect, double npshFc, double isoHead, int stageNumber,
      ref double npsh1, ref double npsh3)
    {
      if (ptNo <= 1)
      {
        return false;
      }
      
      // The Y values passed in are in real units (SplinePointsY), so they are divided by the
      // aspect here to match the drop levels, which are also scaled.
      double[] xPts1 = new double[ptNo];
      double[] yPts1 = new double[ptNo];
      for (int i = 0; i < ptNo; i++)
      {
        xPts1[i] = xPts[i];
        yPts1[i] = yPts[i] / geomAspect;
      }
        
      // Target heads are 1% and 3% below IsoHead, divided by the stage number. For IsoHead 100, 1
      // stage and aspect 2, drop1 = 49.5 and drop3 = 48.5.
      double drop1 = isoHead * (1 - 1.0 / (stageNumber * 100.0)) / geomAspect;
      double drop3 = isoHead * (1 - 3.0 / (stageNumber * 100.0)) / geomAspect;
      double minNpsh = npshFc;

      double[] paramArray = MathLib.GetParametrizedArray(xPts1, yPts1);
      double paramSpan = paramArray[ptNo - 1] - paramArray[0];
      // The parameter range is walked in 40 equal steps. A zero span means all points coincide, so
      // there is nothing to search.
      double paramStep = paramSpan / 40;
      if (paramStep == 0)
      {
        return false;
      }

      CurveFitCalcClampedSpline csplX = new CurveFitCalcClampedSpline();
      csplX.Init(ptNo, paramArray, xPts1, 0, 1);

      CurveFitCalcClampedSpline csplY = new CurveFitCalcClampedSpline();
      csplY.Init(ptNo, paramArray, yPts1, 1, 0);

      double npsh3extrap = 0;
      double paramPt = paramArray[0];
      double yCrdPt = 0;

      int errNo = csplY.CalcClampedSplinePt(paramPt, ref yCrdPt);
      if (errNo != 0)
      {
        return false;
      }
        
      // When the curve starts at or below drop3, the walk moves forward until the spline head
      // first exceeds drop3 and takes the spline X at that parameter as Npsh3. If the curve
      // already starts above drop3, Npsh3 becomes NpshFc when positive and otherwise stays 0.
      if (yCrdPt <= drop3)
      {
        while (true)
        {
          if (paramPt >= paramArray[ptNo - 1])
          {
            break;
          }

          errNo = csplY.CalcClampedSplinePt(paramPt, ref yCrdPt);
          if (errNo != 0)
          {
            return false;
          }

          if (yCrdPt > drop3)
          {
            // yCrdPt is reused to receive the X value, so after this call it holds NPSH, not head.
            errNo = csplX.CalcClampedSplinePt(paramPt, ref yCrdPt);
            if (errNo != 0)
            {
              return false;
            }

            npsh3extrap = yCrdPt;
            break;
          }
          paramPt += paramStep;
        }
      }
      else if (npshFc > 0)
      {
        npsh3extrap = minNpsh;
      }

      // Npsh3 is never below NpshFc. This also covers the case where the walk ends without
      // crossing drop3.
      if (npsh3extrap < minNpsh)
      {
        npsh3extrap = minNpsh;
      }


      double npsh1extrap = 0;
      paramPt = paramArray[0];
      yCrdPt = 0;

      errNo = csplY.CalcClampedSplinePt(paramPt, ref yCrdPt);
      if (errNo != 0)
      {
        return false;
      }

      // Npsh1 is found by the same walk against the smaller drop1, so its crossing normally lies
      // further right.
      if (yCrdPt <= drop1)
      {
        while (true)
        {
          if (paramPt >= paramArray[ptNo - 1])
          {
            break;
          }

          errNo = csplY.CalcClampedSplinePt(paramPt, ref yCrdPt);
          if (errNo != 0)
          {
            return false;
          }

          if (yCrdPt > drop1)
          {
            errNo = csplX.CalcClampedSplinePt(paramPt, ref yCrdPt);
            if (errNo != 0)
            {
              return false;
            }

            npsh1extrap = yCrdPt;
            break;
          }
          paramPt += paramStep;
        }
      }
      else if (npshFc > 0)
      {
        npsh1extrap = minNpsh;
      }

      // Npsh1 is kept at or above Npsh3. Only positive results overwrite the ref outputs, so
      // callers must pre-initialise them.
      if (npsh1extrap < npsh3extrap)
      {
        npsh1extrap = npsh3extrap;
      }

      if (npsh1extrap > 0)
      {
        npsh1 = npsh1extrap;
      }
      if (npsh3extrap > 0)
      {
        npsh3 = npsh3extrap;
      }

      return true;
    }


    /// <summary>
    /// Calculation x,y curve based on definition points
    /// </summary>
    public XYCurve CalcXYFitCurve(PcfPumpCurve isoNpshCurve)
    {
      // Without definition points there is no curve, and the method returns null.
      if (this.SplinePtNo == 0)
      {
        return null;
      }

      XYCurve area = new XYCurve();
      // A single point produces a flat line at IsoHead from Npsh0 to NpshMax, built from the
      // metrics, not from the point's Y. The point's X is used when Npsh0 is not positive.
      if (this.SplinePtNo == 1)
      {
        double npsh0 = isoNpshCurve.IsoNpsh_Npsh0;
        if (npsh0 <= 0)
        {
          npsh0 = this.SplinePoints[0].X;
        }
        double isoHead = isoNpshCurve.IsoNpsh_IsoHead;
        double npsh4 = isoNpshCurve.IsoNpsh_NpshMax;

        area.AddCurvePoint(npsh0, isoHead);
        area.AddCurvePoint(npsh4, isoHead);
      }
      else
      {
        // A non-positive stored aspect is treated as 1 so the division below stays valid.
        double geomAspect = (this.GeometricAspect <= 0) ? 1 : this.GeometricAspect;

        int ptNo = this.SplinePtNo;
        double[] xPts = new double[ptNo];
        double[] yPts = new double[ptNo];
        for (int i = 0; i < ptNo; i++)
        {
          xPts[i] = this.SplinePoints[i].X;
          yPts[i] = this.SplinePoints[i].Y / geomAspect;
        }

        // The spline is sampled at 39 points. The result code is not checked, so on failure the
        // preallocated zeros are added.
        int ptNoCurve = 39;
        double[] xPtsCurve = new double[ptNoCurve];
        double[] yPtsCurve = new double[ptNoCurve];
        int errNo = pCalcIsoNpshDrop(this.SplinePtNo, xPts, yPts, ptNoCurve, ref xPtsCurve, ref yPtsCurve);

        double headMin;

        double npshFc = isoNpshCurve.IsoNpsh_NpshFc;
        // With no NpshFc, the curve starts at the first definition point. Otherwise it starts at
        // that point's X but at HeadMin, which gives a vertical drop. HeadMin falls back to 93% of
        // the last point's head when not positive and is capped at the first point's head.
        if (npshFc <= 0)
        {
          area.AddCurvePoint(this.SplinePoints[0].X, this.SplinePoints[0].Y);
        }
        else
        {
          headMin = isoNpshCurve.IsoNpsh_HeadMin;
          if (headMin <= 0)
          {
            headMin = this.SplinePoints[this.SplinePtNo - 1].Y * .93;
          }

          if (headMin > this.SplinePoints[0].Y)
          {
            headMin = this.SplinePoints[0].Y;
          }
          area.AddCurvePoint(this.SplinePoints[0].X, headMin);
        }

        for (int i = 0; i < ptNoCurve; i++)
        {
            area.AddCurvePoint(xPtsCurve[i], yPtsCurve[i] * geomAspect);
        }

        // A flat tail at the last point's head extends to NpshMax, or to 1.2 times the last X when
        // NpshMax is unset.
        double npsh4 = isoNpshCurve.IsoNpsh_NpshMax;
        if (npsh4 <= 0)
        {
          npsh4 = this.SplinePoints[this.SplinePtNo - 1].X * 1.2;
        }
        area.AddCurvePoint(npsh4, this.SplinePoints[this.SplinePtNo - 1].Y);
      }

      return area;
    }

    #region ICurveFitDef Members

    /// <summary>
    /// Getting point symbol
    /// </summary>
    public SymbolF PointSymbol
    {
      get { return m_PointSymbol; }
    }

    /// <summary>
    /// Setting symbol for point visualization
    /// </summary>
    /// <param name="pointSymbol"></param>
    public void SetPointSymbol(SymbolF pointSymbol)
    {
      m_PointSymbol = pointSymbol;
    }

    /// <summary>
    /// Clear point symbol
    /// </summary>
    public void ClearPointSymbol()
    {
      m_PointSymbol = null;
    }

    /// <summary>
    /// Getting element at specified position
    /// </summary>
    public bool FindElementFromXY(CrdArea crdArea, float worldPosX, float worldPosY,
      ObjectSelector objSelector)
    {
      // Only the first point hit is reported, and the method returns immediately.
      foreach (XYCurvePoint point in this.SplinePoints)
      {
        if (point.FindFromXY(crdArea, worldPosX, worldPosY, this.PointSymbol))
        {
          objSelector.FoundObjects.Add(point);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Getting element at specified rectangle
    /// </summary>
    /// <returns></returns>
    public bool FindElementFromBox(CrdArea crdArea, RectangleWorld rectWorld,
      ObjectSelector objSelector)
    {
      // All hits are collected. The result also becomes true if FoundObjects already held objects
      // before the call.
      foreach (XYCurvePoint point in this.SplinePoints)
      {
        if (point.FindFromBox(crdArea, rectWorld))
        {
          objSelector.FoundObjects.Add(point);
        }
      }
      return objSelector.FoundObjects.Count > 0;
    }

    /// <summary>
    /// Adding element at specified position
    /// </summary>
    /// <returns></returns>
    public object AddElementFromXY(CrdArea crdArea, float worldPosX, float worldPosY, int maxElementNo)
    {
      // New points are refused once maxElementNo is reached.
      if (this.SplinePtNo >= maxElementNo)
      {
        return null;
      }

      // Positions on or outside the axis bounds are rejected, so points can only be placed
      // strictly inside the drawing area.
      if (worldPosX <= crdArea.XAx.StartPosX || worldPosX >= crdArea.XAx.StartPosX + crdArea.XAx.Length || worldPosY <= crdArea.YAx.StartPosY || worldPosY >= crdArea.YAx.StartPosY + crdArea.YAx.Length)
      {
        return null;
      }

      double newX = crdArea.XAx.WorldToBaseUnit(worldPosX);
      double newY = crdArea.YAx.WorldToBaseUnit(worldPosY);

      XYCurvePoint newPt = new XYCurvePoint(newX, newY);
      this.SplinePoints.Add(newPt);
      // Re-sorting keeps the first and last points at the NPSH extremes that the metric methods
      // rely on.
      this.SplinePoints.SortByX();

      return newPt;
    }

    /// <summary>
    /// Shifting element by specified amounts
    /// </summary>
    /// <param name="shiftObject"></param>
    /// <param name="crdArea"></param>
    /// <param name="worldShiftX">The shift amounts specified in world units (not in mm or in)</param>
    /// <param name="worldShiftY">The shift amounts specified in world units (not in mm or in)</param>
    public void ShiftElement(object shiftObject, CrdArea crdArea, float worldShiftX, float worldShiftY)
    {
      // Objects other than XYCurvePoint are ignored. The point does not have to belong to this
      // collection for its coordinates to change.
      if (shiftObject is XYCurvePoint)
      {
        XYCurvePoint point = (XYCurvePoint)shiftObject;
        PointF worldPos = point.GetWorldLocation(crdArea);

        float worldPosX = worldPos.X + worldShiftX;
        float worldPosY = worldPos.Y + worldShiftY;

        // A shift that would land on or beyond the axis bounds is dropped entirely, not clamped.
        if (worldPosX <= crdArea.XAx.StartPosX || worldPosX >= crdArea.XAx.StartPosX + crdArea.XAx.Length || worldPosY <= crdArea.YAx.StartPosY || worldPosY >= crdArea.YAx.StartPosY + crdArea.YAx.Length)
        {
          return;
        }

        point.X = crdArea.XAx.WorldToBaseUnit(worldPosX);
        point.Y = crdArea.YAx.WorldToBaseUnit(worldPosY);
        // Re-sorting is needed because a shift can move a point past its neighbours in X.
        this.SplinePoints.SortByX();
      }
    }

    /// <summary>
    /// Delete element
    /// </summary>
    /// <param name="deleteObject"></param>
    public bool DeleteElement(object deleteObject)
    {
      if (deleteObject is XYCurvePoint)
      {
        XYCurvePoint point = (XYCurvePoint)deleteObject;
        // Returns false when the object is not a point or not in the collection, so repeated
        // deletes are harmless.
        if (this.SplinePoints.Contains(point))
        {
          this.SplinePoints.Remove(point);
          return true;
        }
      }
      
      return false;
    }

    /// <summary>
    /// Change curve fit def for specified X,Y factors
    /// </summary>
    /// <param name="xFact"></param>
    /// <param name="yFact"></param>
    public void ChangeFitDef(double xFact, double yFact)
    {
      // Points are scaled in place. GeometricAspect is not adjusted, so it can stop matching the
      // scaled data.
      foreach (XYCurvePoint pt in this.SplinePoints)
      {
        pt.X *= xFact;
        pt.Y *= yFact;
      }
    }

    /// <summary>
    /// Getting/Setting display properties
    /// </summary>
    public DisplayProperties DisplayProp 
    {
      get { return m_DisplayProp; }
      set { m_DisplayProp = value; }
    }

    /// <summary>
    /// Drawing all defining points
    /// </summary>
    /// <param name="gfx"></param>
    /// <param name="crdArea"></param>
    public void Draw(Graphics gfx, CrdArea crdArea)
    {
      // Color.Empty is passed through as the swap color for the default drawing.
      this.Draw(gfx, crdArea, Color.Empty);
    }

    /// <summary>
    /// Drawing all defining points with customized swap color
    /// </summary>
    /// <param name="gfx"></param>
    /// <param name="crdArea"></param>
    public void Draw(Graphics gfx, CrdArea crdArea, Color swapColor)
    {
      for (int i = 0; i < this.SplinePoints.Count; i++)
      {
        // Points are drawn with the symbol from DisplayProp, not with the symbol set through
        // SetPointSymbol.
        this.SplinePoints[i].Draw(gfx, crdArea, this.DisplayProp.GetPointSymbol(), swapColor);
      }    
    }

    #endregion

    #endregion

    #region IXmlIO Members

    /// <summary>
    /// Persisting class instance into xml.
    /// </summary>
    /// <param name="xElement">The xml element that is the parent of created element</param>
    public void ToXml(XmlElement xElement)
    {
      try
      {
        // The object's persisted properties, including GeometricAspect as an attribute, are
        // written first, followed by the points under a SplinePoints child element.
        XmlLib.WriteObjectToXmlElement(this, xElement);
        this.SplinePoints.ToXml(XmlLib.AddChildElement(xElement, "SplinePoints"), "SplinePoint");
      }
      catch (CurveFitException)
      {
        // CurveFitException passes through unchanged, while any other exception is wrapped in one,
        // so callers only need to handle that type.
        throw;
      }
      catch (Exception e)
      {
        throw new CurveFitException(e);
      }
    }

    /// <summary>
    /// Initializing class instance from xml.
    /// </summary>
    /// <param name="xElement">The input xml element</param>
    public void FromXml(XmlElement xElement)
    {
      // A null element leaves the current state unchanged.
      if (xElement == null)
      {
        return;
      }

      try
      {
        // Properties are read first, then the points are loaded from the SplinePoints child.
        XmlLib.InitObjectFromXmlElement(this, xElement);
        this.SplinePoints.FromXml(XmlLib.GetChildElement(xElement, "SplinePoints"), "SplinePoint");
      }
      catch (CurveFitException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new CurveFitException(e);
      }
    }

    #endregion
  }
}
