/*
 * Derives dependent pump curves from reference curves: shaft power from head and efficiency,
 * efficiency from head and power, and specific speed from head alone. Each pump-curve method
 * scales its reference curves into base units, passes them to PcfPumpXYCurveCalculator, and scales
 * the result back with the dependent curve's own unit factors. Both calculators first turn the
 * head curve into hydraulic output power, then divide by efficiency or by input power at shared
 * flows. The raw points and, when both references carry a fit, their fitted curves go through the
 * same steps, so the dependent curve's fit depends on the references' fits being refreshed first.
 * PcfTestEvaluationPUMPTEST owns a collection of test data sets, whose first entry supplies the
 * unit configuration and the unit-sign data items, and reads and writes them as XML.
 */
namespace ZennoRen.PCF.Common
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Static entry points that work on whole pump curves, with their unit settings and fits,
    /// rather than on bare XY curves.
    /// </summary>
    internal static class PcfPumpCurveCalculator
    {
        /// <summary>
        /// Returns true once the raw power curve is computed; a failure in the later fitting step
        /// only leaves the dependent fit cleared and does not change the result. When the set has a
        /// positive BEP flow and P0P00 ratio, a zero-flow point is added, and the fitted curve is
        /// later extended down to it.
        /// </summary>
        public static bool CalcDependentPowerPumpCurve(PcfPumpCurveSet curveSet, PcfPumpCurve refHeadCurve, PcfPumpCurve refEtaCurve, double fluidDensityBU, double gravityBU, PcfPumpCurve depPowerCurve, NLib.Common.ErrorInfo errInfo)
        {
            bool refreshed;
            if ((((refHeadCurve == null) || (refEtaCurve == null)) || ((depPowerCurve == null) || (fluidDensityBU <= 0.0))) || (gravityBU <= 0.0))
            {
                if (errInfo != null)
                {
                    errInfo.AddError("Parameters (refHeadCurve == null) || (refEtaCurve == null) || (depPowerCurve == null) || (fluidDensityBU <= 0.0) || (gravityBU <= 0.0)", new object[0]);
                }
                return false;
            }
            // The reference curves are scaled by the reciprocal of each axis's BaseUnitFact so the
            // XY calculator works in base units; the reference curves' own points are not
            // rescaled.
            NLib.Common.XYCurve headXYCurveBU = refHeadCurve.XYCurve.CreateDataCopy(1.0 / refHeadCurve.XUnit.BaseUnitFact, 1.0 / refHeadCurve.YUnit.BaseUnitFact);
            NLib.Common.XYCurve etaXYCurveBU = refEtaCurve.XYCurve.CreateDataCopy(1.0 / refEtaCurve.XUnit.BaseUnitFact, 1.0 / refEtaCurve.YUnit.BaseUnitFact);
            bool result = false;
            // A limit of zero keeps every common point whose efficiency exceeds the calculator's
            // 0.0009 floor, for any non-negative flow.
            double etaMinFlowBU = 0.0;
            if (PcfPumpXYCurveCalculator.CalcDependentPowerXYCurve(headXYCurveBU, etaXYCurveBU, fluidDensityBU, gravityBU, etaMinFlowBU, refHeadCurve.XUnit.IsNonDim, depPowerCurve.XYCurve, errInfo))
            {
                // Turns the base-unit result back into the dependent curve's units with its own
                // BaseUnitFact factors and zero offsets, the inverse of the input scaling.
                depPowerCurve.XYCurve.ChangePoints(depPowerCurve.XUnit.BaseUnitFact, depPowerCurve.YUnit.BaseUnitFact, 0.0, 0.0);
                // The shut-off point is only added when the BEP flow lies inside the computed
                // curve's X range, so its power can be read from the curve itself. Example: power
                // 50 at BEP and P0P00 0.4 add the point (0, 20).
                if (((curveSet.FlowBEP > 0.0) && (curveSet.P0P00 > 0.0)) && ((curveSet.FlowBEP >= depPowerCurve.XMin) && (curveSet.FlowBEP <= depPowerCurve.XMax)))
                {
                    double powerAtBep = 0.0;
                    if (depPowerCurve.XYCurve.CalcYVal(curveSet.FlowBEP, true, ref powerAtBep))
                    {
                        depPowerCurve.XYCurve.AddCurvePoint(0.0, powerAtBep * curveSet.P0P00);
                        // Sorting puts the new zero-flow point first, which the FirstCurvePoint
                        // test further down relies on.
                        depPowerCurve.XYCurve.CurvePoints.SortByX(true);
                    }
                }
                result = true;
                // Cleared before the optional fit step so that no earlier fit remains when the
                // references have no fit or the fit step fails.
                depPowerCurve.CurveFitting.Clear();
                if ((refHeadCurve.CurveFitting.FitMethod != PcfPumpCurveFitMethod.None) && (refEtaCurve.CurveFitting.FitMethod != PcfPumpCurveFitMethod.None))
                {
                    // The efficiency fit is only refreshed after the head fit refreshed
                    // successfully; both must succeed before fitted power is computed.
                    refreshed = refHeadCurve.CurveFitting.RefreshXYFitCurve(errInfo);
                    if (refreshed)
                    {
                        refreshed = refEtaCurve.CurveFitting.RefreshXYFitCurve(errInfo);
                    }
                    if (refreshed)
                    {
                        NLib.Common.XYCurve headFitXYCurveBU;
                        NLib.Common.XYCurve etaFitXYCurveBU;
                        headFitXYCurveBU = refHeadCurve.CurveFitting.XYFitCurve.CreateDataCopy(1.0 / refHeadCurve.XUnit.BaseUnitFact, 1.0 / refHeadCurve.YUnit.BaseUnitFact);
                        etaFitXYCurveBU = refEtaCurve.CurveFitting.XYFitCurve.CreateDataCopy(1.0 / refEtaCurve.XUnit.BaseUnitFact, 1.0 / refEtaCurve.YUnit.BaseUnitFact);
                        if (curveSet.FlowBEP > 0.0)
                        {
                            // Fitted points below a tenth of the BEP flow are dropped, because
                            // efficiency near zero flow makes power divide toward infinity.
                            // Example: FlowBEP 200 gives a limit of 20 before dividing by the
                            // efficiency curve's X factor.
                            etaMinFlowBU = 0.1 * curveSet.FlowBEP;
                            etaMinFlowBU /= refEtaCurve.XUnit.BaseUnitFact;
                        }
                        else
                        {
                            // Without a BEP flow, the limit is 8.3 percent of the efficiency
                            // curve's largest flow, e.g. 0.083 × 300 = 24.9 before the unit
                            // division.
                            etaMinFlowBU = 0.083 * refEtaCurve.XMax;
                            etaMinFlowBU /= refEtaCurve.XUnit.BaseUnitFact;
                        }
                        if (PcfPumpXYCurveCalculator.CalcDependentPowerXYCurve(headFitXYCurveBU, etaFitXYCurveBU, fluidDensityBU, gravityBU, etaMinFlowBU, refHeadCurve.XUnit.IsNonDim, depPowerCurve.CurveFitting.XYFitCurve, errInfo))
                        {
                            // An X of zero here means the raw curve starts at shut-off, usually
                            // because the BEP-based point was added above.
                            if (depPowerCurve.XYCurve.FirstCurvePoint.X == 0.0)
                            {
                                // The shut-off point is turned back into base units to match the
                                // fitted curve. With Independent completion its Y is used directly
                                // and the ratio 1.0 is ignored. If completion fails, the fitted
                                // curve keeps only the points computed above.
                                refreshed = PcfPumpXYCurveCalculator.CompletePowerXYCurve(depPowerCurve.CurveFitting.XYFitCurve, etaFitXYCurveBU, depPowerCurve.XYCurve.FirstCurvePoint.X / depPowerCurve.XUnit.BaseUnitFact, depPowerCurve.XYCurve.FirstCurvePoint.Y / depPowerCurve.YUnit.BaseUnitFact, PcfPowerCompleteMethod.Independent, 1.0);
                            }
                            depPowerCurve.CurveFitting.XYFitCurve.ChangePoints(depPowerCurve.XUnit.BaseUnitFact, depPowerCurve.YUnit.BaseUnitFact, 0.0, 0.0);
                            // Marks the fit as derived, so it reflects the reference fits rather
                            // than a fit of its own points.
                            depPowerCurve.CurveFitting.FitMethod = PcfPumpCurveFitMethod.PowerCalc;
                        }
                        else
                        {
                            depPowerCurve.CurveFitting.Clear();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Efficiency is output power divided by input power at shared flows. Unlike the power
        /// method there is no flow floor and no shut-off point, and the result is true once the raw
        /// curve is computed, whatever the fit step does.
        /// </summary>
        public static bool CalcDependentEtaPumpCurve(PcfPumpCurveSet curveSet, PcfPumpCurve refHeadPumpCurve, PcfPumpCurve refPowerPumpCurve, double fluidDensityBU, double gravityBU, PcfPumpCurve depEtaPumpCurve, NLib.Common.ErrorInfo errInfo)
        {
            if ((((refHeadPumpCurve == null) || (refPowerPumpCurve == null)) || ((depEtaPumpCurve == null) || (fluidDensityBU <= 0.0))) || (gravityBU <= 0.0))
            {
                if (errInfo != null)
                {
                    errInfo.AddError("Parameters (refHeadPumpCurve == null) || (refPowerPumpCurve == null) || (depEtaPumpCurve == null) || (fluidDensityBU <= 0.0) || (gravityBU <= 0.0).", new object[0]);
                }
                return false;
            }
            NLib.Common.XYCurve headXYCurveBU = refHeadPumpCurve.XYCurve.CreateDataCopy(1.0 / refHeadPumpCurve.XUnit.BaseUnitFact, 1.0 / refHeadPumpCurve.YUnit.BaseUnitFact);
            NLib.Common.XYCurve powerXYCurveBU = refPowerPumpCurve.XYCurve.CreateDataCopy(1.0 / refPowerPumpCurve.XUnit.BaseUnitFact, 1.0 / refPowerPumpCurve.YUnit.BaseUnitFact);
            bool result = false;
            if (PcfPumpXYCurveCalculator.CalcDependentEtaXYCurve(headXYCurveBU, powerXYCurveBU, fluidDensityBU, gravityBU, refHeadPumpCurve.XUnit.IsNonDim, depEtaPumpCurve.XYCurve, errInfo))
            {
                depEtaPumpCurve.XYCurve.ChangePoints(depEtaPumpCurve.XUnit.BaseUnitFact, depEtaPumpCurve.YUnit.BaseUnitFact, 0.0, 0.0);
                result = true;
                depEtaPumpCurve.CurveFitting.Clear();
                // A fitted efficiency curve is only produced when both the head and power
                // references carry a fit method.
                if ((refHeadPumpCurve.CurveFitting.FitMethod != PcfPumpCurveFitMethod.None) && (refPowerPumpCurve.CurveFitting.FitMethod != PcfPumpCurveFitMethod.None))
                {
                    bool refreshed = refHeadPumpCurve.CurveFitting.RefreshXYFitCurve(errInfo);
                    if (refreshed)
                    {
                        refreshed = refPowerPumpCurve.CurveFitting.RefreshXYFitCurve(errInfo);
                    }
                    if (refreshed)
                    {
                        NLib.Common.XYCurve headFitXYCurveBU = refHeadPumpCurve.CurveFitting.XYFitCurve.CreateDataCopy(1.0 / refHeadPumpCurve.XUnit.BaseUnitFact, 1.0 / refHeadPumpCurve.YUnit.BaseUnitFact);
                        NLib.Common.XYCurve powerFitXYCurveBU = refPowerPumpCurve.CurveFitting.XYFitCurve.CreateDataCopy(1.0 / refPowerPumpCurve.XUnit.BaseUnitFact, 1.0 / refPowerPumpCurve.YUnit.BaseUnitFact);
                        if (PcfPumpXYCurveCalculator.CalcDependentEtaXYCurve(headFitXYCurveBU, powerFitXYCurveBU, fluidDensityBU, gravityBU, refHeadPumpCurve.XUnit.IsNonDim, depEtaPumpCurve.CurveFitting.XYFitCurve, errInfo))
                        {
                            depEtaPumpCurve.CurveFitting.XYFitCurve.ChangePoints(depEtaPumpCurve.XUnit.BaseUnitFact, depEtaPumpCurve.YUnit.BaseUnitFact, 0.0, 0.0);
                            // Tags the fit as computed from the reference fits.
                            depEtaPumpCurve.CurveFitting.FitMethod = PcfPumpCurveFitMethod.EtaCalc;
                        }
                        else
                        {
                            depEtaPumpCurve.CurveFitting.Clear();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Computes specific speed nq = n·√(Q/streams)/(H/stages)^0.75 for each head point whose
        /// flow lies within the given percentages of the largest flow. Always returns true once
        /// both curves are present, even when no point falls in the window.
        /// </summary>
        public static bool CalcDependentNqPumpCurve(PcfPumpCurveSet curveSet, PcfPumpCurve refHeadPumpCurve, PcfPumpCurve depNqPumpCurve, double flowMinPercent, double flowMaxPercent, NLib.Common.ErrorInfo errInfo)
        {
            if ((refHeadPumpCurve == null) || (depNqPumpCurve == null))
            {
                if (errInfo != null)
                {
                    errInfo.AddError("Parameters (refHeadPumpCurve == null) || (depNqPumpCurve == null).", new object[0]);
                }
                return false;
            }
            NLib.Common.XYCurve headXYCurveBU = refHeadPumpCurve.XYCurve.CreateDataCopy(1.0 / refHeadPumpCurve.XUnit.BaseUnitFact, 1.0 / refHeadPumpCurve.YUnit.BaseUnitFact);
            double pumpSpeed = curveSet.PumpSpeed;
            int stageNumber = curveSet.StageNumber;
            // With no head impeller the flow is treated as a single stream.
            double streamCount = (curveSet.HeadImpeller != null) ? curveSet.HeadImpeller.StreamCount : 1.0;
            double xMax = headXYCurveBU.XMax;
            depNqPumpCurve.XYCurve.ClearPoints();
            for (int i = 0; i < headXYCurveBU.PtNo; i++)
            {
                double x;
                double y;
                x = headXYCurveBU.CurvePoints[i].X;
                y = headXYCurveBU.CurvePoints[i].Y;
                // The window is relative to the largest base-unit flow: with xMax 100, min 10 and
                // max 120, points with X from 10 to 120 are kept.
                if ((x >= ((xMax * flowMinPercent) / 100.0)) && (x <= ((xMax * flowMaxPercent) / 100.0)))
                {
                    // Example: n 1450, Q 0.04, one stream, H 16, one stage gives 1450·0.2/16^0.75
                    // = 1450·0.2/8 = 36.25.
                    double nq = ((pumpSpeed * Math.Sqrt(x / streamCount)) / Math.Pow(y / stageNumber, 0.75));
                    depNqPumpCurve.XYCurve.AddCurvePoint(x, nq);
                }
            }
            // Both axes are scaled back with the Nq curve's own unit factors, as for the other
            // dependent curves.
            depNqPumpCurve.XYCurve.ChangePoints(depNqPumpCurve.XUnit.BaseUnitFact, depNqPumpCurve.YUnit.BaseUnitFact, 0.0, 0.0);
            return true;
        }

        /// <summary>
        /// Chooses a fit method from the number of points: four or more get a BSpline, two or three
        /// a Spline, and a single point succeeds with no fit. Unsupported curve types, duplicate X
        /// values or a failed fit return false and add a message.
        /// </summary>
        public static bool DoAutoCurveFitting(PcfPumpCurve pumpCurve, NLib.Common.ErrorInfo errInfo)
        {
            switch (pumpCurve.CurveType)
            {
                case PcfPumpCurveType.Head:
                case PcfPumpCurveType.Head_TakeOff:
                case PcfPumpCurveType.Eta:
                case PcfPumpCurveType.Eta_TakeOff:
                case PcfPumpCurveType.Npsh0:
                case PcfPumpCurveType.Npsh1:
                case PcfPumpCurveType.Npsh3:
                case PcfPumpCurveType.NpshCustomHeadDrop:
                case PcfPumpCurveType.NpshFc:
                case PcfPumpCurveType.Power:
                case PcfPumpCurveType.BalancingFlow:
                    break;

                default:
                    if (errInfo != null)
                    {
                        errInfo.AddError("CurveType = {0} not supported.", new object[] { pumpCurve.CurveType });
                    }
                    return false;
            }
            // The old fit is cleared first, so every return below leaves either a fresh fit or
            // none.
            pumpCurve.CurveFitting.Clear();
            if (pumpCurve.XYCurve.PtNo == 1)
            {
                return true;
            }
            // Sorting comes before the uniqueness test so that duplicates can be found and the fit
            // receives ascending X values.
            pumpCurve.XYCurve.CurvePoints.SortByX(true);
            if (!pumpCurve.XYCurve.IsUniqueXValues)
            {
                if (errInfo != null)
                {
                    errInfo.AddMessage("X-values in pump curve '{0}' are not unique.", new object[] { pumpCurve.ObjectName });
                }
                return false;
            }
            bool fitted = false;
            // A curve with no points that passes the uniqueness test tries neither fit and ends
            // with the failure message below.
            if (pumpCurve.XYCurve.PtNo >= 4)
            {
                fitted = pumpCurve.CurveFitting.RefreshFromPumpCurve(PcfPumpCurveFitMethod.BSpline, errInfo);
            }
            else if (pumpCurve.XYCurve.PtNo >= 2)
            {
                fitted = pumpCurve.CurveFitting.RefreshFromPumpCurve(PcfPumpCurveFitMethod.Spline, errInfo);
            }
            if (fitted)
            {
                return true;
            }
            if (errInfo != null)
            {
                errInfo.AddMessage("Cannot create BSpline or Spline curve fitting for pump curve '{0}'.", new object[] { pumpCurve.ObjectName });
            }
            return false;
        }

        /// <summary>
        /// Fraction of the BEP flow below which fitted power points are dropped; it has the same
        /// value as the factor written in CalcDependentPowerPumpCurve.
        /// </summary>
        public const double PowerCalc_EtaMinFlowRatioBEP = 0.1;
    }

  /// <summary>
  /// Base-unit curve arithmetic that the pump-curve methods call; every method clears its output
  /// curve before filling it.
  /// </summary>
  internal static class PcfPumpXYCurveCalculator
  {
    /// <summary>
    /// Builds hydraulic output power from the head curve and divides it by efficiency. Returns
    /// false with an empty result when either input or the output-power curve has no points.
    /// </summary>
    public static bool CalcDependentPowerXYCurve(
      NLib.Common.XYCurve headXYCurveBU,
      NLib.Common.XYCurve etaXYCurveBU,
      double fluidDensityBU,
      double gravityBU,
      double etaMinFlowBU,
      bool isNonDim,
      NLib.Common.XYCurve depPowerXYCurveBU,
      NLib.Common.ErrorInfo errInfo)
    {
      depPowerXYCurveBU.ClearPoints();
      if (headXYCurveBU.PtNo == 0 || etaXYCurveBU.PtNo == 0)
      {
        errInfo?.AddError("(headXYCurveBU.PtNo == 0) || (etsXYCurveBU.PtNo == 0)");
        return false;
      }
      NLib.Common.XYCurve powerOutXYCurveBU = new NLib.Common.XYCurve();
      // Factors of 1.0 keep the head curve's base units unchanged.
      PcfPumpXYCurveCalculator.CalcPowerOutXYCurveBU(headXYCurveBU, 1.0, 1.0, fluidDensityBU, gravityBU, isNonDim, powerOutXYCurveBU);
      if (powerOutXYCurveBU.PtNo == 0)
      {
        errInfo?.AddError("(powerOutXYCurveBU.PtNo == 0)");
        return false;
      }
      return PcfPumpXYCurveCalculator.CalcPowerXYCurveByPowerOut(etaXYCurveBU, powerOutXYCurveBU, etaMinFlowBU, depPowerXYCurveBU, errInfo);
    }

    /// <summary>
    /// The loop treats each common value's Y as efficiency and reads output power at its X from the
    /// output-power curve. Power is output power divided by efficiency, e.g. 12 / 0.8 = 15. Returns
    /// true only when at least one point was produced.
    /// </summary>
    public static bool CalcPowerXYCurveByPowerOut(
      NLib.Common.XYCurve etaXYCurveBU,
      NLib.Common.XYCurve powerOutXYCurveBU,
      double etaMinFlowBU,
      NLib.Common.XYCurve powerXYCurveBU,
      NLib.Common.ErrorInfo errInfo)
    {
      List<NLib.Common.XYValue> commonXyValues = etaXYCurveBU.GetCommonXYValues(powerOutXYCurveBU);
      powerXYCurveBU.ClearPoints();
      bool splineReady = false;
      // A one-point curve is accepted without a spline; two or more points need the spline to
      // initialise first, otherwise no points are produced.
      if (powerOutXYCurveBU.PtNo > 1)
        splineReady = powerOutXYCurveBU.InitSpline();
      else if (powerOutXYCurveBU.PtNo == 1)
        splineReady = true;
      else
        errInfo?.AddError("(powerOutXYCurveBU.PtNo == 0)");
      if (splineReady)
      {
        for (int index = 0; index < commonXyValues.Count; ++index)
        {
          // Points below the flow limit, and those with efficiency at or below 0.0009, are skipped
          // so that the division cannot blow up near shut-off.
          if (commonXyValues[index].X >= etaMinFlowBU && commonXyValues[index].Y > 0.0009)
          {
            double Y = 0.0;
            // A failed lookup aborts with false, leaving whatever points were already added in the
            // output.
            if (!powerOutXYCurveBU.CalcYVal(commonXyValues[index].X, false, ref Y, errInfo))
              return false;
            powerXYCurveBU.CurvePoints.Add(new NLib.Common.XYCurvePoint(commonXyValues[index].X, Y / commonXyValues[index].Y));
          }
        }
      }
      return powerXYCurveBU.PtNo > 0;
    }

    /// <summary>
    /// Mirrors CalcDependentPowerXYCurve but takes measured input power and produces efficiency.
    /// </summary>
    public static bool CalcDependentEtaXYCurve(
      NLib.Common.XYCurve headXYCurveBU,
      NLib.Common.XYCurve powerXYCurveBU,
      double fluidDensityBU,
      double gravityBU,
      bool isNonDim,
      NLib.Common.XYCurve depEtaXYCurveBU,
      NLib.Common.ErrorInfo errInfo)
    {
      depEtaXYCurveBU.ClearPoints();
      if (headXYCurveBU.PtNo == 0 || powerXYCurveBU.PtNo == 0)
      {
        errInfo?.AddError("(headXYCurveBU.PtNo == 0) || (powerXYCurveBU.PtNo == 0)");
        return false;
      }
      NLib.Common.XYCurve powerOutXYCurveBU = new NLib.Common.XYCurve();
      PcfPumpXYCurveCalculator.CalcPowerOutXYCurveBU(headXYCurveBU, 1.0, 1.0, fluidDensityBU, gravityBU, isNonDim, powerOutXYCurveBU);
      if (powerOutXYCurveBU.PtNo == 0)
      {
        errInfo?.AddError("(powerOutXYCurveBU.PtNo == 0)");
        return false;
      }
      return PcfPumpXYCurveCalculator.CalcEtaXYCurveByPowerOut(powerXYCurveBU, powerOutXYCurveBU, depEtaXYCurveBU, errInfo);
    }

    /// <summary>
    /// Efficiency is output power divided by input power at each common flow, e.g. 12 / 15 = 0.8.
    /// Unlike the power calculation there is no flow or magnitude filter. Returns true only if some
    /// point was produced.
    /// </summary>
    public static bool CalcEtaXYCurveByPowerOut(
      NLib.Common.XYCurve powerXYCurveBU,
      NLib.Common.XYCurve powerOutXYCurveBU,
      NLib.Common.XYCurve etaXYCurveBU,
      NLib.Common.ErrorInfo errInfo)
    {
      List<NLib.Common.XYValue> commonXyValues = powerXYCurveBU.GetCommonXYValues(powerOutXYCurveBU);
      etaXYCurveBU.ClearPoints();
      bool splineReady = false;
      if (powerOutXYCurveBU.PtNo > 1)
        splineReady = powerOutXYCurveBU.InitSpline();
      else if (powerOutXYCurveBU.PtNo == 1)
        splineReady = true;
      else
        errInfo?.AddError("(powerOutXYCurveBU.PtNo == 0)");
      if (splineReady)
      {
        for (int index = 0; index < commonXyValues.Count; ++index)
        {
          double Y = 0.0;
          if (!powerOutXYCurveBU.CalcYVal(commonXyValues[index].X, false, ref Y, errInfo))
            return false;
          etaXYCurveBU.CurvePoints.Add(new NLib.Common.XYCurvePoint(commonXyValues[index].X, Y / commonXyValues[index].Y));
        }
      }
      return etaXYCurveBU.PtNo > 0;
    }

    /// <summary>
    /// Non-dimensional curves give Q·H. Dimensional curves give Q·ρ·g·H/1000, e.g.
    /// 0.1·1000·9.81·20/1000 = 19.62. xFact and yFact scale X and the product respectively.
    /// </summary>
    public static void CalcPowerOutXYCurveBU(
      NLib.Common.XYCurve headXYCurveBU,
      double xFact,
      double yFact,
      double fluidDensityBU,
      double gravityBU,
      bool isNonDim,
      NLib.Common.XYCurve powerOutXYCurveBU)
    {
      double X;
      double Y;
      powerOutXYCurveBU.ClearPoints();
      if (isNonDim)
      {
        foreach (NLib.Common.XYCurvePoint curvePoint in headXYCurveBU.CurvePoints)
        {
          X = curvePoint.X * xFact;
          Y = curvePoint.X * curvePoint.Y * yFact;
          powerOutXYCurveBU.CurvePoints.Add(new NLib.Common.XYCurvePoint(X, Y));
        }
      }
      else
      {
        foreach (NLib.Common.XYCurvePoint curvePoint in headXYCurveBU.CurvePoints)
        {
          X = curvePoint.X * xFact;
          Y = curvePoint.X * fluidDensityBU * gravityBU * curvePoint.Y * yFact / 1000.0;
          powerOutXYCurveBU.CurvePoints.Add(new NLib.Common.XYCurvePoint(X, Y));
        }
      }
    }

    /// <summary>
    /// Extends a power curve leftward from the point (xPoBU, yPoBU) to its first point. A spline
    /// through that anchor and up to seven leading curve points is evaluated at insertCount new
    /// flows, which are appended to the curve and sorted in. Returns false, leaving the curve
    /// unchanged, when the anchor does not lie left of the curve or has no positive power.
    /// </summary>
    public static bool CompletePowerXYCurve(
      NLib.Common.XYCurve powerXYCurveBU,
      NLib.Common.XYCurve etaXYCurveBU,
      double xPoBU,
      double yPoBU,
      PcfPowerCompleteMethod powerCurveCompleteMethod,
      double firstPowerCurveRatio)
    {
      if (powerXYCurveBU.PtNo < 2 || xPoBU >= powerXYCurveBU.FirstCurvePoint.X)
        return false;
      if (yPoBU <= 0.0)
        return false;
      // The spline uses the anchor plus min(PtNo, 7) curve points, so at most eight nodes.
      int length = powerXYCurveBU.PtNo >= 7 ? 8 : powerXYCurveBU.PtNo + 1;
      double pointSpacing = powerXYCurveBU.CurvePoints[1].X - powerXYCurveBU.CurvePoints[0].X;
      double gapWidth = powerXYCurveBU.FirstCurvePoint.X - xPoBU;
      // Example: points spaced 10 apart, first X at 30 and anchor at 0 give gap 30, floor(3)+1 = 4
      // insert points and step 7.5, spread between 0 and 30 − 7.5 = 22.5. At least two points are
      // always inserted.
      int insertCount = (int) Math.Floor(gapWidth / pointSpacing) + 1;
      if (insertCount < 2)
        insertCount = 2;
      double insertStep = gapWidth / insertCount;
      double[] XpoArray = new double[length];
      double[] YpoArray = new double[length];
      // The proportional mode ignores yPoBU and anchors at the first curve point's power times the
      // ratio.
      if (powerCurveCompleteMethod == PcfPowerCompleteMethod.ProportionalToFirstCurveSet)
      {
        XpoArray[0] = xPoBU;
        YpoArray[0] = powerXYCurveBU.FirstCurvePoint.Y * firstPowerCurveRatio;
      }
      else
      {
        XpoArray[0] = xPoBU;
        YpoArray[0] = yPoBU;
      }
      for (int index = 1; index < length; ++index)
      {
        XpoArray[index] = powerXYCurveBU.CurvePoints[index - 1].X;
        YpoArray[index] = powerXYCurveBU.CurvePoints[index - 1].Y;
      }
      // Ending one step short of the first curve point keeps the new flows from coinciding with an
      // existing X.
      double[] intervalArray = NLib.Common.MathLib.GetIntervalArray(XpoArray[0], XpoArray[1] - insertStep, insertCount);
      double[] YintArray = new double[insertCount];
      // A return code of 0 counts as success; any other code adds nothing.
      if (NLib.Common.MathLib.CalcSplineCurve(length, XpoArray, YpoArray, insertCount, intervalArray, ref YintArray) == 0)
      {
        for (int index = 0; index < insertCount; ++index)
          powerXYCurveBU.AddCurvePoint(intervalArray[index], YintArray[index]);
        // New points were appended after the existing ones, so sorting restores ascending X.
        powerXYCurveBU.CurvePoints.SortByX(true);
        return true;
      }
      return false;
    }
  }

    /// <summary>
    /// Test evaluation that owns its test data sets; the first set supplies the test type, the unit
    /// configuration and the unit-sign items shown in the data tree.
    /// </summary>
    internal class PcfTestEvaluationPUMPTEST : PcfBase, ZennoRen.NLib.Common.IXmlIO
    {
        // Methods
        static PcfTestEvaluationPUMPTEST()
        {
        }

        public PcfTestEvaluationPUMPTEST()
        {
            // The collection is created with this object as its owner, so it is never null for the
            // getters below.
            this.m_TestDataSets = new PcfTestDataSetCollection(this);
        }

        /// <summary>
        /// Adds one child node per test data set. When data items are requested, it also adds a
        /// units node with two unit-sign items, without and with brackets, for each cache item that
        /// has a unit setting: PT items from the test info, then TD items from the first test
        /// point.
        /// </summary>
        public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
        {
            PcfDataTreeNode ptdNode = new PcfDataTreeNode(treeNodeName);
            ptdNode.ObjectKey = base.Key;
            ptdNode.ObjectCategory = base.ObjectCategory;
            ptdNode.ObjectIdentity = base.GetObjectIdentity();
            foreach (PcfTestDataSet tds in this.TestDataSets)
            {
                PcfDataTreeNode tdsNode = tds.CreateDataTreeNode(tds.ObjectName, includeDataItems);
                ptdNode.DataTreeNodes.Add(tdsNode);
            }
            if (includeDataItems)
            {
                PcfDataTreeNode utiNode = new PcfDataTreeNode("Variables for Test Evaluation Units");
                utiNode.ObjectKey = base.Key;
                utiNode.ObjectCategory = base.ObjectCategory;
                utiNode.ObjectIdentity = base.GetObjectIdentity();
                // The units node is attached before the check below, so it stays empty when there
                // is no first test data set.
                ptdNode.DataTreeNodes.Add(utiNode);
                bool isRightToLeft = false;
                // These flags are only passed by reference to GetTestUnitSetting; their values are
                // not read here.
                bool ttbLayout = false;
                if (this.FirstTestDataSet == null)
                {
                    return ptdNode;
                }
                foreach (ZennoRen.NLib.Common.DataCacheItem dataItem in this.FirstTestDataSet.TestInfo.DataCacheItems)
                {
                    ZennoRen.NLib.Common.UnitSetting setting = this.FirstTestDataSet.GetTestUnitSetting(dataItem.ItemKey, ref isRightToLeft, ref ttbLayout);
                    if (setting != null)
                    {
                        PcfDataItemAttribute itemAttribute1 = new PcfDataItemAttribute(PcfDataItemGroup.PT, "", "Unit sign without brackets");
                        PcfDataItem item1 = new PcfDataItem(setting.UnitGroupName, dataItem.ItemKey + "." + PcfDataItemGroup.USign, itemAttribute1);
                        item1.ObjectIdentity = ptdNode.ObjectIdentity;
                        // The first test data set is the value provider, so it resolves the USign
                        // and USignB keys built from the item key.
                        item1.DataItemValueProvider = this.FirstTestDataSet;
                        utiNode.DataItems.Add(item1);
                        itemAttribute1 = new PcfDataItemAttribute(PcfDataItemGroup.PT, "", "Unit sign with brackets");
                        item1 = new PcfDataItem(setting.UnitGroupName, dataItem.ItemKey + "." + PcfDataItemGroup.USignB, itemAttribute1);
                        item1.ObjectIdentity = ptdNode.ObjectIdentity;
                        item1.DataItemValueProvider = this.FirstTestDataSet;
                        utiNode.DataItems.Add(item1);
                    }
                }
                // Only the first test point's cache items are scanned; later points are assumed to
                // carry the same items.
                if (this.FirstTestDataSet.TestDataPoints.Count > 0)
                {
                    foreach (ZennoRen.NLib.Common.DataCacheItem dataItem in this.FirstTestDataSet.TestDataPoints[0].TestPointData.DataCacheItems)
                    {
                        ZennoRen.NLib.Common.UnitSetting setting = this.FirstTestDataSet.GetTestUnitSetting(dataItem.ItemKey, ref isRightToLeft, ref ttbLayout);
                        if (setting != null)
                        {
                            PcfDataItemAttribute itemAttribute2 = new PcfDataItemAttribute(PcfDataItemGroup.TD, "", "Unit sign without brackets");
                            PcfDataItem item2 = new PcfDataItem(setting.UnitGroupName, dataItem.ItemKey + "." + PcfDataItemGroup.USign, itemAttribute2);
                            item2.ObjectIdentity = ptdNode.ObjectIdentity;
                            item2.DataItemValueProvider = this.FirstTestDataSet;
                            utiNode.DataItems.Add(item2);
                            itemAttribute2 = new PcfDataItemAttribute(PcfDataItemGroup.TD, "", "Unit sign with brackets");
                            item2 = new PcfDataItem(setting.UnitGroupName, dataItem.ItemKey + "." + PcfDataItemGroup.USignB, itemAttribute2);
                            item2.ObjectIdentity = ptdNode.ObjectIdentity;
                            item2.DataItemValueProvider = this.FirstTestDataSet;
                            utiNode.DataItems.Add(item2);
                        }
                    }
                }
            }
            return ptdNode;
        }

        /// <summary>
        /// A null element leaves the object unchanged. Attributes are read first, then the
        /// "TestDataSets" child with its "TestDataSet" entries. Exceptions other than
        /// PcfPumpException are wrapped in one; PcfPumpException is rethrown as is, so it is not
        /// wrapped twice.
        /// </summary>
        public void FromXml(XmlElement xElement)
        {
            if (xElement != null)
            {
                try
                {
                    ZennoRen.NLib.Common.XmlLib.InitObjectFromXmlElement(this, xElement);
                    this.TestDataSets.FromXml(ZennoRen.NLib.Common.XmlLib.GetChildElement(xElement, "TestDataSets"), "TestDataSet");
                }
                catch (PcfPumpException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    throw new PcfPumpException(exception);
                }
            }
        }

        /// <summary>
        /// Throws PcfSystemException when the evaluation has no test data sets, rather than
        /// returning null.
        /// </summary>
        public ZennoRen.NLib.Common.UnitConfig GetUnitConfigTestEvaluation()
        {
            if (this.FirstTestDataSet == null)
            {
                throw new PcfSystemException(ZennoRen.NLib.Common.ReflectionLib.GetMethodFullName(1, "Invalid call: no FirstTestDataSet defined."));
            }
            return this.FirstTestDataSet.GetUnitConfigFromTestData();
        }

        /// <summary>
        /// Writes the same layout FromXml reads: object attributes, then a "TestDataSets" child
        /// holding "TestDataSet" elements, with the same exception wrapping.
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                ZennoRen.NLib.Common.XmlLib.WriteObjectToXmlElement(this, xElement);
                this.TestDataSets.ToXml(ZennoRen.NLib.Common.XmlLib.AddChildElement(xElement, "TestDataSets"), "TestDataSet");
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new PcfPumpException(exception);
            }
        }


        // Properties
        [ZennoRen.NLib.Common.Persist(IsXmlAttribute=true)]
        public float IsoFlowTolerance
        {
            get
            {
                return this.m_IsoFlowTolerance;
            }
            set
            {
                this.m_IsoFlowTolerance = value;
            }
        }

        /// <summary>
        /// A fixed display name, the same for every instance.
        /// </summary>
        public override string ObjectName
        {
            get
            {
                return "PUMPTEST Test Evaluation";
            }
        }

        /// <summary>
        /// Null when the collection is empty; callers here check for null before use.
        /// </summary>
        public PcfTestDataSet FirstTestDataSet
        {
            get
            {
                if (this.TestDataSets.Count <= 0)
                {
                    return null;
                }
                return this.TestDataSets[0];
            }
        }

        /// <summary>
        /// Reports None, rather than failing, when no test data set exists.
        /// </summary>
        public PcfTestType TestType
        {
            get
            {
                if (this.TestDataSets.Count <= 0)
                {
                    return PcfTestType.None;
                }
                return this.TestDataSets[0].TestType;
            }
        }

        public PcfTestDataSetCollection TestDataSets
        {
            get
            {
                return this.m_TestDataSets;
            }
        }


        // Fields
        public static double RefIsoFlowFilterValue;
        private PcfTestDataSetCollection m_TestDataSets;
        /// <summary>
        /// Defaults to 0.05 and is persisted as an XML attribute through IsoFlowTolerance.
        /// </summary>
        private float m_IsoFlowTolerance = 0.05f;
    }
}
