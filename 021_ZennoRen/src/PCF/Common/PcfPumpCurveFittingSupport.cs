/*
 * Prepares pump curve fit definitions: it gives the minimum point count per fit method, derives
 * automatic spline support points and B-spline knot vectors from a curve's X/Y points, and
 * computes fit coefficients into the fit definition objects passed in. The RefreshFitDef methods
 * are the entry points. RefreshFitDefBSpline calls InitAutoBSplineKnots and RefreshFitDefSpline
 * calls InitAutoSplinePoints, each passing a null error sink so that only the caller's summary
 * message is reported. InitAutoSplinePoints_ByBSplineCurveFit first fits a B-spline through
 * PcfPumpCurveFitting and then takes support points from that fitted curve. Failures are signalled
 * by a false return plus an optional message in errInfo.
 */
using System;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  /// <summary>
  /// Supporting class for pump curve fitting (auto knots, spline points, fit defs, etc.) of class: PcfPumpCurveFitting.
  /// </summary>
  internal static class PcfPumpCurveFittingSupport
  {
    // --------------------------------------------------------------------

    /// <summary>
    /// Determine minimum no. of curve points for selected curve fit method.
    /// </summary>
    public static int GetMinCurvePtNo(PcfPumpCurveFitMethod fitMethod)
    {
      // These minimums match the point checks below: 4 for B-spline, as in InitAutoBSplineKnots
      // and RefreshFitDefBSpline, and 2 for the spline and polynom refresh methods; any other
      // method yields 0.
      switch (fitMethod)
      {
        case PcfPumpCurveFitMethod.BSpline:
          return 4;
        case PcfPumpCurveFitMethod.Spline:
          return 2;
        case PcfPumpCurveFitMethod.ParSpline:
          return 2;
        case PcfPumpCurveFitMethod.Polynom:
          return 2;
        case PcfPumpCurveFitMethod.IsoNpsh:
          return 2;
        default:
          return 0;
      }
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Initialize and calculate spline points with auto. method (used also by PcfPumpCurveFitting class).
    /// </summary>
    public static bool InitAutoSplinePoints(PcfPumpCurve pumpCurve, bool isParSpline, bool useAllCurvePoints, ref double[] splinePointsX, ref double[] splinePointsY, ErrorInfo errInfo)
    {
      // pump curve points
      double[] pumpCurveX = pumpCurve.XYCurve.CurvePtsX;
      double[] pumpCurveY = pumpCurve.XYCurve.CurvePtsY;
      int pumpCurveCnt = pumpCurveX.Length;

      // calculate no. of spline points for auto. mode
      if (pumpCurveCnt <= 1)
      {
        if (errInfo != null) errInfo.AddError("curvePtNo <= 1");
        return false;
      }

      // splineCnt is the number of support points to produce; fit2AllCurvePts means the curve
      // points are copied as they are instead of being interpolated.
      int splineCnt = 0;
      bool fit2AllCurvePts = false;
      if (useAllCurvePoints)
      {
        // take all curve points for spline interpolation
        splineCnt = pumpCurveCnt;
        fit2AllCurvePts = true;
      }
      else
      {
        // Free curves keep up to 20 points unchanged and are resampled to exactly 20 above that,
        // e.g. 35 points give 20 interpolated support points.
        if (pumpCurve.CurveType == PcfPumpCurveType.FreeCurve)
        {
          if (pumpCurveCnt <= 20)
          {
            splineCnt = pumpCurveCnt;
            fit2AllCurvePts = true;
          }
          else
          {
            splineCnt = 20;
          }
        }
        else
        {
          // For other curve types the support count grows slowly: 2 points are copied, 3–5 give 3,
          // 6–10 give 4, 11–20 give 5 and more than 20 give 7. For example, an 8-point head curve
          // gets 4 support points.
          if (pumpCurveCnt == 2)
          {
            splineCnt = 2;
            fit2AllCurvePts = true;
          }
          else if (pumpCurveCnt >= 3 && pumpCurveCnt <= 5)
          {
            splineCnt = 3;
          }
          else if (pumpCurveCnt >= 6 && pumpCurveCnt <= 10)
          {
            splineCnt = 4;
          }
          else if (pumpCurveCnt >= 11 && pumpCurveCnt <= 20)
          {
            splineCnt = 5;
          }
          else
          {
            splineCnt = 7;
          }
        }
      }

      // init spline point arrays
      splinePointsX = new double[splineCnt];
      splinePointsY = new double[splineCnt];

      // In the copy case the arrays have exactly pumpCurveCnt entries, so curve points map to
      // support points index for index.
      if (fit2AllCurvePts)
      {
        // take all curve points
        for (int i = 0; i < pumpCurveCnt; i++)
        {
          splinePointsX[i] = pumpCurveX[i];
          splinePointsY[i] = pumpCurveY[i];
        }
        return true;
      }

      // calculate spline points
      if (isParSpline)
      {
        // parametrized spline interpolation
        if (MathLib.CalcParametrizedSplineCurve(pumpCurveX, pumpCurveY, pumpCurve.XYCurve.ValueAspectRatio, splineCnt, ref splinePointsX, ref splinePointsY) == 0)
        {
          return true;
        }
        else
        {
          if (errInfo != null) errInfo.AddError("MathLib.CalcParametrizedSplineCurve() failed.");
          return false;
        }
      }
      else
      {
        // linear spline interpolation
        splinePointsX = MathLib.GetIntervalArray(pumpCurveX[0], pumpCurveX[pumpCurveCnt - 1], splineCnt);
        // The X positions come from GetIntervalArray over the curve's first-to-last X range, and
        // CalcSplineCurve then fills Y at those positions; a nonzero return counts as failure.
        if (MathLib.CalcSplineCurve(pumpCurveCnt, pumpCurveX, pumpCurveY, splineCnt, splinePointsX, ref splinePointsY) == 0)
        {
          return true;
        }
        else
        {
          if (errInfo != null) errInfo.AddError("MathLib.CalcSplineCurve() failed.");
          return false;
        }
      }
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Initialize and calculate B-Spline knots with auto. method (used also by PcfPumpCurveFitting class).
    /// </summary>
    /// <param name="evenlyDistributedIntervals">Not equ. 0: Evenly distributed intervals.</param>
    public static bool InitAutoBSplineKnots(PcfPumpCurve pumpCurve, int evenlyDistributedIntervals, ref double[] autoKnots, ErrorInfo errInfo)
    {
      // pump curve points
      int curvePtCnt = pumpCurve.XYCurve.PtNo;
      double[] pumpCurveX = pumpCurve.XYCurve.CurvePtsX;
      double[] pumpCurveY = pumpCurve.XYCurve.CurvePtsY;

      // check if enough curve points defined
      int knotCnt = 0;
      // At least 4 points are required, the same minimum GetMinCurvePtNo gives for BSpline.
      if (curvePtCnt < 4)
      {
        if (errInfo != null) errInfo.AddError("CurvePtNo < {0} (min. required curve points)", 4);
        return false;
      }

      // calc no. of splines for auto.spline method
      if (evenlyDistributedIntervals > 0)
      {
        // evenly distributed Intervals
        if (curvePtCnt < (evenlyDistributedIntervals + 3))
        {
          // min. 3 spline pts added for start and end point
          if (errInfo != null) errInfo.AddError("CurvePtNo < (evenlyDistributedIntervals + 3)");
          return false;
        }
        // The knot array holds knotCnt + 7 entries: four start knots at indices 0–3, interior
        // knots at 4 to knotCnt + 2, and four end knots at knotCnt + 3 to knotCnt + 6. Example: X
        // from 0 to 100 with 4 intervals gives distance 25, an 11-entry array, and interior knots
        // 25, 50, 75 at indices 4–6.
        knotCnt = evenlyDistributedIntervals;
        autoKnots = new double[knotCnt + 7];

        double knotDistance = (pumpCurveX[curvePtCnt - 1] - pumpCurveX[0]) / knotCnt;
        int startIndex = 4;
        int endIndex = knotCnt + 3;

        for (int i = startIndex; i < endIndex; i++)
        {
          autoKnots[i] = pumpCurveX[0] + (i - 3) * knotDistance;
        }
      }
      else
      {
        // auto. Test
        knotCnt = (int)Math.Floor((double)(curvePtCnt / 5)) + 1;
        // The automatic knot count is the curve point count integer-divided by 5, plus one, capped
        // at 8. For example, 12 points give 3 and 40 or more points give 8.
        if (knotCnt > 8)
        {
          knotCnt = 8;
        }

        // With fewer than 5 curve points knotCnt is 1; the method returns an 8-entry array at once
        // and skips both the interior placement and the end-knot loop below.
        if (knotCnt == 1)
        {
          autoKnots = new double[1 + 7];
          // return if no spline pts because polynom fit curve will be used
          return true;
        }

        autoKnots = new double[knotCnt + 7];
        switch (pumpCurve.CurveType)
        {
          // For head, efficiency and power curves the last interior knot sits midway between the
          // second- and third-to-last X values, and the others are spaced evenly from X[0] up to
          // it. Example: knotCnt 3, X[0] = 0 and midpoint 90 give knots 45 and 90; with knotCnt 2
          // only the midpoint knot is set.
          case PcfPumpCurveType.Head:
          case PcfPumpCurveType.Eta:
          case PcfPumpCurveType.Power:
            autoKnots[knotCnt + 2] = (pumpCurveX[curvePtCnt - 2] + pumpCurveX[curvePtCnt - 3]) / 2;
            if (knotCnt > 2)
            {
              double kc = (autoKnots[knotCnt + 2] - pumpCurveX[0]) / (knotCnt - 1);
              for (int i = 4; i < (knotCnt + 2); i++)
              {
                autoKnots[i] = pumpCurveX[0] + (i - 3) * kc;
              }
            }
            break;
          // For NPSH curves the second derivative is estimated at 18 positions along the curve.
          // The position with the largest value may become the last interior knot.
          case PcfPumpCurveType.Npsh0:
          case PcfPumpCurveType.Npsh1:
          case PcfPumpCurveType.Npsh3:
          case PcfPumpCurveType.NpshCustomHeadDrop:
          case PcfPumpCurveType.NpshFc:
          case PcfPumpCurveType.NpshIcS:
          case PcfPumpCurveType.NpshIcP:
          case PcfPumpCurveType.NpshLcS:
          case PcfPumpCurveType.NpshLcP:
            double[] kc1 = new double[18];
            // The test positions are X[1] + k·QSplineStart for k = 1..18, e.g. X[1] = 10 and last
            // X = 110 give step 5 and positions 15 to 100. The difference step Qh is 0.01, lowered
            // to 0.99·QSplineStart when the step between positions is not larger than that.
            double QSplineStart = (pumpCurveX[curvePtCnt - 1] - pumpCurveX[1]) / 20;
            double Qh = 0.01;
            if (QSplineStart <= Qh)
            {
              Qh = 0.99 * QSplineStart;
            }

            double testPt = 0;
            double testPt0 = 0;
            double testPt0U = 0;
            double testPt0L = 0;
            double testPt0LL = 0;
            
            // An interpolating spline through the raw points supplies curve values at the off-grid
            // positions that the difference stencil needs.
            CurveFitCalcSpline calcSpline = new CurveFitCalcSpline();
            calcSpline.Init(curvePtCnt, pumpCurveX, pumpCurveY);
            
            for (int ii = 0; ii < 18; ii++)
            {
              double Qt0 = pumpCurveX[1] + (ii + 1) * QSplineStart;
              double QtemHt0 = Qt0;
              calcSpline.CalcSplinePt(QtemHt0, ref testPt0, false);

              double QtemHt0U = Qt0 + 2 * Qh;
              calcSpline.CalcSplinePt(QtemHt0U, ref testPt0U, false);

              double QtemHt0L = Qt0 + Qh;
              calcSpline.CalcSplinePt(QtemHt0L, ref testPt0L, false);

              double QtemHt0LL = Qt0 - Qh;
              calcSpline.CalcSplinePt(QtemHt0LL, ref testPt0LL, false);

              double QtemHt0LLL = Qt0 - 2 * Qh;
              calcSpline.CalcSplinePt(QtemHt0LLL, ref testPt, false);

              // Five-point central difference for the second derivative: (−f(x+2h) + 16f(x+h) −
              // 30f(x) + 16f(x−h) − f(x−2h)) / (12h²). Here testPt0U is x+2h, testPt0L is x+h,
              // testPt0LL is x−h and testPt is x−2h.
              double testPt02 = (-testPt0U + 16 * testPt0L - 30 * testPt0 + 16 * testPt0LL - testPt) / (12 * Math.Pow(Qh, 2));

              kc1[ii] = testPt02;
            }

            // This picks the index of the largest estimated second derivative; with the strict
            // comparison, ties keep the earliest position.
            double tt = kc1[0];
            int ij = 0;
            for (int ijj = 1; ijj < 18; ijj++)
            {
              if (kc1[ijj] > tt)
              {
                tt = kc1[ijj];
                ij = ijj;
              }
            }

            // The candidate is used only if it lies at or beyond 60% of the X range, e.g. at least
            // 60 when X runs from 0 to 100. The interior knots are then spaced as in the
            // head/eta/power case.
            if (pumpCurveX[1] + (ij + 1) * QSplineStart >= (pumpCurveX[0] + 0.6 * (pumpCurveX[curvePtCnt - 1] - pumpCurveX[0])))
            {
              autoKnots[knotCnt + 2] = pumpCurveX[1] + (ij + 1) * QSplineStart;
              if (knotCnt > 2)
              {
                double kc2 = (autoKnots[knotCnt + 2] - pumpCurveX[0]) / (knotCnt - 1);
                for (int i = 4; i < (knotCnt + 2); i++)
                {
                  autoKnots[i] = pumpCurveX[0] + (i - 3) * kc2;
                }
              }
            }
            else
            {
              // Otherwise, as in the default case, knotCnt equal intervals over the full X range
              // give interior knots at indices 4 to knotCnt + 2.
              double kch = (pumpCurveX[curvePtCnt - 1] - pumpCurveX[0]) / knotCnt;
              for (int i = 4; i < (knotCnt + 3); i++)
              {
                autoKnots[i] = pumpCurveX[0] + (i - 3) * kch;
              }
            }
            break;
          default:
            double kc3 = (pumpCurveX[curvePtCnt - 1] - pumpCurveX[0]) / knotCnt;
            for (int i = 4; i < (knotCnt + 3); i++)
            {
              autoKnots[i] = pumpCurveX[0] + (i - 3) * kc3;
            }
            break;
        }
      }

      // add 4 identical interval endpoints with q = 0 and q = q_max
      for (int i = 0; i < 4; i++)
      {
        // Indices 0–3 get the first X and indices knotCnt + 3 to knotCnt + 6 get the last X, so
        // each end of the knot vector has multiplicity four.
        int endIndex = knotCnt + 3 + i;

        autoKnots[i] = pumpCurveX[0];
        autoKnots[endIndex] = pumpCurveX[curvePtCnt - 1];
      }

      return true;
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Initialize and calculate spline points with method: B-Spline.
    /// </summary>
    public static bool InitAutoSplinePoints_ByBSplineCurveFit(PcfPumpCurve pumpCurve, ref double[] splinePointsX, ref double[] splinePointsY, ErrorInfo errInfo)
    {
      // The B-spline fit is refreshed first, and support points are then taken from its fitted
      // curve (XYFitCurve), not from the raw pump curve points.
      PcfPumpCurveFitting pumpCurveFit = new PcfPumpCurveFitting(pumpCurve);
      if (!pumpCurveFit.RefreshFromPumpCurve(PcfPumpCurveFitMethod.BSpline, errInfo))
      {
        return false;
      }

      // pump curve points
      double[] pumpCurveX = pumpCurveFit.XYFitCurve.CurvePtsX;
      double[] pumpCurveY = pumpCurveFit.XYFitCurve.CurvePtsY;
      int pumpCurveCnt = pumpCurveX.Length;

      // calculate no. of spline points for auto. mode
      if (pumpCurveCnt <= 1)
      {
        if (errInfo != null) errInfo.AddError("curvePtNo <= 1");
        return false;
      }

      int splineCnt = 0;
      bool fit2AllCurvePts = false;
      // Unlike InitAutoSplinePoints there is no curve-type tiering: up to 20 fitted points are
      // copied as they are, and anything above that is resampled to 20.
      if (pumpCurveCnt <= 20)
      {
        splineCnt = pumpCurveCnt;
        fit2AllCurvePts = true;
      }
      else
      {
        splineCnt = 20;
      }

      // init spline point arrays
      splinePointsX = new double[splineCnt];
      splinePointsY = new double[splineCnt];

      if (fit2AllCurvePts)
      {
        // take all curve points
        for (int i = 0; i < pumpCurveCnt; i++)
        {
          splinePointsX[i] = pumpCurveX[i];
          splinePointsY[i] = pumpCurveY[i];
        }
        return true;
      }

      // calculate spline points
      // linear spline interpolation
      splinePointsX = MathLib.GetIntervalArray(pumpCurveX[0], pumpCurveX[pumpCurveCnt - 1], splineCnt);
      if (MathLib.CalcSplineCurve(pumpCurveCnt, pumpCurveX, pumpCurveY, splineCnt, splinePointsX, ref splinePointsY) == 0)
      {
        return true;
      }
      else
      {
        if (errInfo != null) errInfo.AddError("MathLib.CalcSplineCurve() failed.");
        return false;
      }
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Refresh fit definition for B-Spline method (used also by PcfPumpCurveFitting class).
    /// </summary>
    /// <param name="evenlyDistributedIntervals">Not equ. 0: Evenly distributed intervals.</param>
    public static bool RefreshFitDefBSpline(PcfPumpCurve pumpCurve, CurveFitDefBSpline fitDef, int evenlyDistributedIntervals, ErrorInfo errInfo)
    {
      // pump curve points
      int curvePtCnt = pumpCurve.XYCurve.PtNo;

      // 1) check if enough curve points defined
      if (curvePtCnt < 4)
      {
        if (errInfo != null) errInfo.AddMessage("Enter min. {0} curve points for B-Spline curve fitting.", 4);
        return false;
      }

      // knots have to be recalc. if
      // - no knots defined
      // - only 4 curve points (auto. knots without inner knots = polynom. fitting)
      // - knot count (incl. 4 start/end iterval points) + 2 > curve points (partial parameter matrix with empty columns)
      bool recalcKnots = false;
      // Knots are recomputed when none are stored, when the curve has exactly 4 points, or when
      // the stored knot count plus 2 exceeds the point count. For example, 5 stored knots on a
      // 6-point curve give 7 > 6 and force recalculation.
      if (fitDef.BSplineKnots.Count == 0)
      {
        recalcKnots = true;
      }
      else if (curvePtCnt == 4)
      {
        recalcKnots = true;
      }
      else if (fitDef.BSplineKnots.Count + 2 > curvePtCnt)
      {
        recalcKnots = true;
      }

      // 2) initialize auto knots if only start and end points of pump curve used
      if (recalcKnots)
      {
        // init auto knots
        double[] autoKnots = null;
        // Passing null here means a knot failure shows only as the generic message at the end. The
        // new knots are stored only when the coefficient fit with them succeeds.
        if (InitAutoBSplineKnots(pumpCurve, evenlyDistributedIntervals, ref autoKnots, null))
        {
          // calculate fit parameters
          CurveFitCalcBSpline curveFitter = new CurveFitCalcBSpline();
          int iRes = curveFitter.InitCoefficients(curvePtCnt, pumpCurve.XYCurve.CurvePtsX, pumpCurve.XYCurve.CurvePtsY, autoKnots);
          if (iRes == 0)
          {
            fitDef.SetBSplineKnots(autoKnots);
            fitDef.Coeffs = curveFitter.Coeffs;
            return true;
          }
        }
      }
      else
      {
        // calculate fit parameters
        CurveFitCalcBSpline curveFitter = new CurveFitCalcBSpline();
        // The stored knots are reused unchanged, and only the coefficients are refitted to the
        // current curve points.
        int iRes = curveFitter.InitCoefficients(curvePtCnt, pumpCurve.XYCurve.CurvePtsX, pumpCurve.XYCurve.CurvePtsY, fitDef.BSplineKnotArray);
        if (iRes == 0)
        {
          fitDef.Coeffs = curveFitter.Coeffs;
          return true;
        }
      }

      // failed
      if (errInfo != null) errInfo.AddMessage("Cannot initialize B-Spline curve fitting.");
      return false;
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Refresh fit definition for Spline method.
    /// </summary>
    public static bool RefreshFitDefSpline(PcfPumpCurve pumpCurve, CurveFitDefSpline fitDef, bool isParSpline, bool useAllCurvePoints, ErrorInfo errInfo)
    {
      // 1) check if enough curve points defined
      if (pumpCurve.XYCurve.PtNo < 2)
      {
        if (errInfo != null) errInfo.AddMessage("Enter min. {0} curve points for Spline curve fitting.", 2);
        return false;
      }

      // 2) spline points not defined
      if (fitDef.SplinePtNo < 2 || fitDef.SplinePtNo > 20)
      {
        // init and calculate spline points
        double[] splinePointsX = null;
        double[] splinePointsY = null;
        // Support points are regenerated only when the stored count is outside 2–20. Otherwise the
        // existing points are kept and true is returned without recomputing them.
        if (InitAutoSplinePoints(pumpCurve, isParSpline, useAllCurvePoints, ref splinePointsX, ref splinePointsY, null))
        {
          fitDef.SetSplinePoints(splinePointsX, splinePointsY);
          return true;
        }
      }
      else
      {
        return true;
      }

      // failed
      if (errInfo != null) errInfo.AddMessage("Cannot initialize Spline curve fitting.");
      return false;
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Refresh fit definition for Polynom method.
    /// </summary>
    public static bool RefreshFitDefPolynom(PcfPumpCurve pumpCurve, CurveFitDefPolynom fitDef, ErrorInfo errInfo)
    {
      // 1) check if enough curve points defined
      if (pumpCurve.XYCurve.PtNo < 2)
      {
        if (errInfo != null) errInfo.AddMessage("Enter min. {0} curve points for Polynom curve fitting.", 2);
        return false;
      }

      // init coeff array
      int polynomDegree = fitDef.PolynomDegree;
      // The degree is limited to one less than the point count, e.g. degree 5 on 4 points becomes
      // 3. The lowered degree is written back to fitDef only when the fit succeeds.
      if (polynomDegree + 1 > pumpCurve.XYCurve.PtNo)
      {
        polynomDegree = pumpCurve.XYCurve.PtNo - 1;
      }

      CurveFitCalcPolynom curveFitter = new CurveFitCalcPolynom();
      int iRes = curveFitter.InitCoefficients(pumpCurve.XYCurve.PtNo, pumpCurve.XYCurve.CurvePtsX, pumpCurve.XYCurve.CurvePtsY, polynomDegree);
      if (iRes == 0)
      {
        fitDef.PolynomDegree = polynomDegree;
        fitDef.Coeffs = curveFitter.Coeffs;
        // The curve's X limits are stored next to the coefficients, taken from pumpCurve.XMin and
        // XMax.
        fitDef.XMin = pumpCurve.XMin;
        fitDef.XMax = pumpCurve.XMax;
        return true;
      }

      // failed
      if (errInfo != null) errInfo.AddMessage("Initializing of Polynom curve fitting not possible.");
      return false;
    }

    // --------------------------------------------------------------------

  }
}
