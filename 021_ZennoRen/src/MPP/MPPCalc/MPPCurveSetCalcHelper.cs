using System;
using System.Collections.Generic;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
  /// <summary>
  /// Tools for calculation of MPP ISO Curves
  /// </summary>
  internal static class MPPCurveSetCalcHelper
  {
    /// <summary>
    /// this method creates an ISO power curve at the given ISO power value (with given power param type [POWERREQUIREDMIXTURE or POWERREQUIREDHYDRAULIC]). At first the ISO curves are
    /// sampled for the intersection points with the given power value, then all intersection points with the QTQTR MIN/MAX Curves are found and added
    /// to the curve as well. The points are sorted by X; the curve is only returned if at least one intersection with the QTQTR MIN/MAX Curves was found.
    /// </summary>
    /// <param name="isoPower">the value for which the ISO-power curve should be calculated , can be POWER_REQUIRED_HYDRAULIC or POWER_REQUIRED_MIXTURE</param>
    /// <param name="powerParamType">PcfPumpParamType.PowerRequiredHydraulic selects the hydraulic ISO power curve, any other value the mixture ISO power curve</param>
    /// <param name="isoCurves">The ISO Curves to be used for sampled calculation</param>
    /// <param name="qtqtrMinCurves">The QTQtr MIN Curves (by Velocity ratio) to be used for sampled calculation</param>
    /// <param name="qtqtrMaxCurves">The QTQtr MAX Curves (by Velocity ratio) to be used for sampled calculation</param>
    /// <returns>the implicitly calculated MPP-CURVE, or null if something is wrong</returns>
    internal static PcfPumpCurve CreateIsoPowerCurve(double isoPower, PcfPumpParamType powerParamType, XYCurveCollection isoCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
    {
      // Builds a constant-power curve by finding where each sampled curve reaches isoPower and
      // collecting those flow/pressure-rise points. Returns null unless at least one QtQtr MIN/MAX
      // curve is crossed, even if the ISO curves were crossed.
      PcfPumpCurveType curveType;
      Boolean isEvaluated;
      double yVal = 0;
      XYCurvePoint pt = null;

      // Set only in the QtQtr MIN/MAX loops, so intersections with the ISO curves alone never make
      // the curve valid.
      isEvaluated = false;

      // Only the hydraulic type is matched explicitly; every other parameter type yields a mixture
      // curve.
      switch (powerParamType)
      {
        case PcfPumpParamType.PowerRequiredHydraulic: curveType = PcfPumpCurveType.IsoPowerHydraulic; break;
        default: curveType = PcfPumpCurveType.IsoPowerMixture; break;
      }

      PcfPumpCurve pcfIso = new PcfPumpCurve(curveType, PcfPumpDataOrigin.Calculated, UnitGroupName.VolumeFlow, UnitGroupName.Pressure, UnitClassName.VolumeFlow, UnitClassName.Pressure);

      pcfIso.PumpParams.SetVal(powerParamType, isoPower);

      pcfIso.XYCurve.DisplayProp.SetLineProperties(System.Drawing.Color.Black, 0.3f, System.Drawing.Drawing2D.DashStyle.Dot);

      pcfIso.XYCurve.AddParam(powerParamType, isoPower);

      double isectedFlowLiquid = 0;
      // Each ISO curve gives at most one intersection, found from its own flow-versus-power
      // samples. The remaining inlet parameters are then interpolated at that same flow.
      for (int i = 0; i < isoCurves.Count; i++)
      {
        // The X values are liquid inlet flow and the Y values are the selected power, despite the
        // variable name. Power is read from the engine op points stored on the curve, not from the
        // curve's own Y values.
        XYArray crv_FlowLiquidPressRise = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, powerParamType);

        XYArray crv_FlowLiquidPumpSpeed = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.PumpSpeed);
        XYArray crv_FlowLiquidVolFlowOil = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowOilPumpInlet);
        XYArray crv_FlowLiquidVolFlowWater = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowWaterPumpInlet);
        XYArray crv_FlowLiquidGlr = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.GLRPumpInlet);
        XYArray crv_FlowLiquidPress = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.PressPumpInlet);
        XYArray crv_FlowLiquidTemp = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.TempPumpInlet);
        XYArray crv_FlowLiquidTempRise = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.TempRise);

        // IntPolXVal finds the flow at which the power reaches isoPower. The plotted Y is then
        // taken from the curve itself at that flow, so both interpolations must succeed before a
        // point is added.
        if (crv_FlowLiquidPressRise.IntPolXVal(isoPower, out isectedFlowLiquid))
        {
          if (isoCurves[i].IntPolYVal(isectedFlowLiquid, ref yVal))
          {
            pt = pcfIso.XYCurve.AddCurvePoint(isectedFlowLiquid, yVal);
            pSetIsoPowerParameters(pt, powerParamType, isoPower, crv_FlowLiquidPumpSpeed, crv_FlowLiquidVolFlowOil, crv_FlowLiquidVolFlowWater, crv_FlowLiquidGlr, crv_FlowLiquidPress, crv_FlowLiquidTemp, crv_FlowLiquidTempRise);
          }
        }
      }
      // QtQtr MIN curves are scanned after the ISO curves. Only hits on these and the MAX curves
      // set isEvaluated.
      for (int i = 0; i < qtqtrMinCurves.Count; i++)
      {
        XYArray crv_FlowLiquidPressRise = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, powerParamType);

        XYArray crv_FlowLiquidPumpSpeed = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.PumpSpeed);
        XYArray crv_FlowLiquidVolFlowOil = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowOilPumpInlet);
        XYArray crv_FlowLiquidVolFlowWater = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowWaterPumpInlet);
        XYArray crv_FlowLiquidGlr = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.GLRPumpInlet);
        XYArray crv_FlowLiquidPress = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.PressPumpInlet);
        XYArray crv_FlowLiquidTemp = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.TempPumpInlet);
        XYArray crv_FlowLiquidTempRise = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.TempRise);

        if (crv_FlowLiquidPressRise.IntPolXVal(isoPower, out isectedFlowLiquid))
        {
          if (qtqtrMinCurves[i].IntPolYVal(isectedFlowLiquid, ref yVal))
          {
            // The hit on the first MIN curve is added with AddCurvePoint_ByXMin. Hits on every
            // other MIN curve are added with AddCurvePoint.
            if (i == 0)
              pt = pcfIso.XYCurve.AddCurvePoint_ByXMin(isectedFlowLiquid, yVal);
            else
              pt = pcfIso.XYCurve.AddCurvePoint(isectedFlowLiquid, yVal);
            isEvaluated = true;
            pSetIsoPowerParameters(pt, powerParamType, isoPower, crv_FlowLiquidPumpSpeed, crv_FlowLiquidVolFlowOil, crv_FlowLiquidVolFlowWater, crv_FlowLiquidGlr, crv_FlowLiquidPress, crv_FlowLiquidTemp, crv_FlowLiquidTempRise);
          }
        }
      }
      for (int i = 0; i < qtqtrMaxCurves.Count; i++)
      {
        XYArray crv_FlowLiquidPressRise = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, powerParamType);

        XYArray crv_FlowLiquidPumpSpeed = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.PumpSpeed);
        XYArray crv_FlowLiquidVolFlowOil = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowOilPumpInlet);
        XYArray crv_FlowLiquidVolFlowWater = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowWaterPumpInlet);
        XYArray crv_FlowLiquidGlr = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.GLRPumpInlet);
        XYArray crv_FlowLiquidPress = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.PressPumpInlet);
        XYArray crv_FlowLiquidTemp = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.TempPumpInlet);
        XYArray crv_FlowLiquidTempRise = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.TempRise);

        if (crv_FlowLiquidPressRise.IntPolXVal(isoPower, out isectedFlowLiquid))
        {
          if (qtqtrMaxCurves[i].IntPolYVal(isectedFlowLiquid, ref yVal))
          {
            // Mirrors the MIN case: only the last MAX curve's hit goes through
            // AddCurvePoint_ByXMax.
            if (i == qtqtrMaxCurves.Count - 1)
              pt = pcfIso.XYCurve.AddCurvePoint_ByXMax(isectedFlowLiquid, yVal);
            else
              pt = pcfIso.XYCurve.AddCurvePoint(isectedFlowLiquid, yVal);
            isEvaluated = true;
            pSetIsoPowerParameters(pt, powerParamType, isoPower, crv_FlowLiquidPumpSpeed, crv_FlowLiquidVolFlowOil, crv_FlowLiquidVolFlowWater, crv_FlowLiquidGlr, crv_FlowLiquidPress, crv_FlowLiquidTemp, crv_FlowLiquidTempRise);
          }
        }
      }

      // Points arrive grouped by source (ISO, then MIN, then MAX), not by flow. Sorting by X puts
      // them in flow order along the curve.
      pcfIso.XYCurve.CurvePoints.SortByX(true);

      // Both conditions are needed. A curve with points but no QtQtr MIN/MAX intersection is still
      // rejected.
      if (pcfIso.XYCurve.PtNo > 0)
      {
        if (isEvaluated) return pcfIso;
      }


      return null;
    }
    /// <summary>
    /// helper method which interpolates the MPP Engine Op point parameters at the x-value of the pt and adds them to the parameter list of the pt 
    /// </summary>
    private static void pSetIsoPowerParameters(XYCurvePoint pt, PcfPumpParamType powerParamType, double isoPower, XYArray FlowLiquid_Speed, XYArray FlowLiquid_VolFlowOil, XYArray FlowLiquid_VolFlowWater, XYArray FlowLiquid_Glr, XYArray FlowLiquid_Pressure, XYArray FlowLiquid_Temp, XYArray FlowLiquid_TempRise)
    {
      double speed = 0;
      double volFlowOil = 0;
      double volFlowWater = 0;
      double gLR = 0;
      double p_In = 0;
      double temp_In = 0;
      double tempRise = 0;



      // A failed interpolation stores 0 instead of dropping the parameter, so every point always
      // carries the full parameter set. A 0 here can mean either a real value or no value.
      if (!FlowLiquid_Speed.IntPolYVal(pt.X, out speed)) speed = 0;
      if (!FlowLiquid_VolFlowOil.IntPolYVal(pt.X, out volFlowOil)) volFlowOil = 0;
      if (!FlowLiquid_VolFlowWater.IntPolYVal(pt.X, out volFlowWater)) volFlowWater = 0;
      if (!FlowLiquid_Glr.IntPolYVal(pt.X, out gLR)) gLR = 0;
      if (!FlowLiquid_Pressure.IntPolYVal(pt.X, out p_In)) p_In = 0;
      if (!FlowLiquid_Temp.IntPolYVal(pt.X, out temp_In)) temp_In = 0;
      if (!FlowLiquid_TempRise.IntPolYVal(pt.X, out tempRise)) tempRise = 0;

      // The power value is stored on the point exactly as requested, not interpolated, because the
      // point was found by solving for that power.
      pt.AddParam(powerParamType, isoPower);

      pt.AddParam(PcfPumpParamType.PumpSpeed, speed);
      pt.AddParam(PcfPumpParamType.VolFlowOilPumpInlet, volFlowOil);
      pt.AddParam(PcfPumpParamType.VolFlowWaterPumpInlet, volFlowWater);
      pt.AddParam(PcfPumpParamType.GLRPumpInlet, gLR);
      pt.AddParam(PcfPumpParamType.PressPumpInlet, p_In);
      pt.AddParam(PcfPumpParamType.TempPumpInlet, temp_In);
      pt.AddParam(PcfPumpParamType.TempRise, tempRise);
    }

    /// <summary>
    /// this method calculates a flow boundary for upper (critical flow) phenomena, it collects all op points of the given ISO- (speed) or QTQtr MIN/MAX Curve, and collects the Q, dP values for each stage,
    /// then for each stage with a maximal allowed pressure rise the liquid flow is interpolated at which this pressure rise is reached.
    /// The smallest or largest of these flows is returned. If no value is calculable, NaN is returned.
    /// For parameter "leftBound" choose 
    /// <list type="bullet">
    /// <item><description>true for left boundary is desired</description></item>
    /// <item><description>false for right boundary is desired</description></item>
    /// </list>
    /// </summary>
    /// <param name="xyCurve">the ISO speed-, QTQtr MIN/MAX Curve</param>
    /// <param name="leftBound">if true, left boundary is desired, if false right boundary is desired</param>
    /// <returns>left/right boundary for critical flow phenomenum</returns>
    internal static double GetCriticalFlowMaxPressure(XYCurve xyCurve, bool leftBound)
    {
      // Only points that carry a calculated engine op point take part. Points without one are
      // skipped, so fewer samples than curve points may remain.
      List<MPPEngineOpPoint> opPoints = new List<MPPEngineOpPoint>();
      foreach (XYCurvePoint ptIter in xyCurve.CurvePoints.ToArray())
      {
        MPPEngineOpPoint opP = (MPPEngineOpPoint)ptIter.GetParam(PcfPumpParamType.OpPointCalc);

        if (opP != null)
        {
          opPoints.Add(opP);
        }
      }
      //first check if curve is valid
      if (opPoints.Count < 2)
        return Double.NaN;

      // The stage count is taken from the first op point. Every later op point must have the same
      // number of stages, or the whole curve is treated as not calculable.
      int nStages = opPoints[0].StageOpPoints.Count;
      for (int i = 1; i < opPoints.Count; i++)
      {
        if (opPoints[i].StageOpPoints == null || opPoints[i].StageOpPoints.Count != nStages)
        {
          return Double.NaN;
        }
      }

      // Builds one flow-to-pressure-rise array per stage, with the same flow X values in the same
      // order for all stages.
      XYArray[] crvPressRise_Q = new XYArray[nStages];
      for (int i = 0; i < nStages; i++)
      {
        crvPressRise_Q[i] = new XYArray(opPoints.Count);
      }

      for (int i = 0; i < opPoints.Count; i++)
      {
        for (int j = 0; j < nStages; j++)
        {
          MPPStageOpPoint spt = opPoints[i].StageOpPoints[j];
          crvPressRise_Q[j].AddXYPair(opPoints[i].InletOpData.VolFlowLiquid, spt.PressRise);
        }
      }

      List<double> isectQ = new List<double>();
      double intPol_Q = 0d;

      for (int i = 0; i < nStages; i++)
      {
        // The allowed stage pressure rise is read from the first op point only. A value of 0 or
        // less means the stage has no limit and is skipped.
        double pressBnd = opPoints[0].StageOpPoints[i].MaxStagePressRiseAllowed;
        if (pressBnd > 0d)
        {
          // Stages whose pressure rise never reaches the limit within the sampled flow range add
          // no value.
          if (crvPressRise_Q[i].IntPolXVal(pressBnd, out intPol_Q))
          {
            isectQ.Add(intPol_Q);
          }
        }
      }

      if (isectQ.Count == 0)
        return Double.NaN;

      // Example: if stage limits are reached at flows 30, 12 and 25, sorting gives 12, 25, 30. A
      // left bound returns 12 and a right bound returns 30.
      isectQ.Sort();
      if (leftBound)
        return isectQ[0];
      else
        return isectQ[isectQ.Count - 1];
    }
    /// <summary>
    /// this function initializes an array of XY-curves which represent the maximum pressure rises for the given iso speed, QTQtr min and max curve
    /// </summary>
    /// <param name="stageNumber">the number of stages</param>
    /// <param name="xyCurve">the ISO-speed,QTQTR MIN/MAX Curves to be used to calculate the </param>
    /// <param name="stageMaxPressRiseCurves">the array of XY-Curves (with length stageNumber) which return  the values of maximal allowed pressure rise for each stage</param>
    internal static void InitStageMaxPressRiseCurves(int stageNumber, XYCurve xyCurve, XYCurve[] stageMaxPressRiseCurves)
    {
      // Same op point collection and stage check as GetCriticalFlowMaxPressure. Any failed check
      // returns without touching stageMaxPressRiseCurves.
      List<MPPEngineOpPoint> opPoints = new List<MPPEngineOpPoint>();
      foreach (XYCurvePoint ptIter in xyCurve.CurvePoints.ToArray())
      {
        MPPEngineOpPoint opP = (MPPEngineOpPoint)ptIter.GetParam(PcfPumpParamType.OpPointCalc);

        if (opP != null)
        {
          opPoints.Add(opP);
        }
      }
      //first check if curve is valid
      if (opPoints.Count < 2)
        return;

      // Every op point from the second one on must have exactly stageNumber stages. The first op
      // point is indexed by stage below, so it must have at least stageNumber stages.
      for (int i = 1; i < opPoints.Count; i++)
      {
        if (opPoints[i].StageOpPoints == null || opPoints[i].StageOpPoints.Count != stageNumber)
        {
          return;
        }
      }

      XYArray[] crvPressRise_Q = new XYArray[stageNumber];
      for (int i = 0; i < stageNumber; i++)
      {
        crvPressRise_Q[i] = new XYArray(opPoints.Count);
      }

      for (int i = 0; i < opPoints.Count; i++)
      {
        for (int j = 0; j < stageNumber; j++)
        {
          MPPStageOpPoint spt = opPoints[i].StageOpPoints[j];
          crvPressRise_Q[j].AddXYPair(opPoints[i].InletOpData.VolFlowLiquid, spt.PressRise);
        }
      }

      double intPol_Q = 0d;
      double intPol_Speed = 0d;

      // For each stage, extract X-values from curves
      for (int i = 0; i < stageNumber; i++)
      {
        // For each stage with a limit, finds the flow at which the limit is reached. It then takes
        // the curve's own Y at that flow and appends the pair to that stage's curve.
        // stageMaxPressRiseCurves must hold at least stageNumber non-null entries.
        double pressBnd = opPoints[0].StageOpPoints[i].MaxStagePressRiseAllowed;
        // If stage has max pressure boundary AND Q-dP crv is valid
        if (pressBnd > 0d && crvPressRise_Q[i].IntPolXVal(pressBnd, out intPol_Q))
        {
          // If speed-Qdp crv is valid
          if (xyCurve.IntPolYVal(intPol_Q, ref intPol_Speed))
          {
            // Each call adds at most one point per stage. Calling this once per ISO or QtQtr curve
            // builds up one boundary curve per stage.
            stageMaxPressRiseCurves[i].AddCurvePoint(intPol_Q, intPol_Speed);
          }
        }
      }
    }

    /// <summary>
    /// helper function to calculate an MPP Engine iso total volume flow curve
    /// </summary>
    /// <param name="isoTotVolFlow">the total volume flow to create the curve for</param>
    /// <param name="isoCurves">the ISO Curves for sampling..</param>
    /// <param name="qtqtrMinCurves">the QtQtr MIN Curves for sampling..</param>
    /// <param name="qtqtrMaxCurves">the QtQtr MAX Curves for sampling..</param>
    /// <returns>a PcfPumpCurve with the intersection points of the given total volume flow, or null if there are none</returns>
    internal static PcfPumpCurve CreateTotalVolFlowPumpInletCurve(double isoTotVolFlow, XYCurveCollection isoCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
    {

      // Builds a constant total inlet flow curve the same way as the ISO power curve. Unlike that
      // curve, it has no special first or last handling and no QtQtr hit requirement.
      double isectTotalFlow = 0;
      double yVal = 0;

      PcfPumpCurve pcfCrv = new PcfPumpCurve(PcfPumpCurveType.MPPTotalVolFlowPumpInlet, PcfPumpDataOrigin.Calculated, UnitGroupName.VolumeFlow, UnitGroupName.Pressure, UnitClassName.VolumeFlow, UnitClassName.Pressure);

      pcfCrv.PumpParams.SetVal(PcfPumpParamType.VolFlowMultiPhasePumpInlet, isoTotVolFlow);

      pcfCrv.XYCurve.DisplayProp.SetLineProperties(System.Drawing.Color.Black, 0.3f, System.Drawing.Drawing2D.DashStyle.Dash);

      pcfCrv.XYCurve.AddParam(PcfPumpParamType.VolFlowMultiPhasePumpInlet, isoTotVolFlow);


      for (int i = 0; i < isoCurves.Count; i++)
      {
        // Total multiphase flow is sampled against liquid flow from the op points. Solving for
        // isoTotVolFlow gives the liquid flow at which this curve carries that total flow.
        XYArray crv_Q_TotVolFlow = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowMultiPhasePumpInlet);

        if (crv_Q_TotVolFlow.IntPolXVal(isoTotVolFlow, out isectTotalFlow))
        {
          if (isoCurves[i].IntPolYVal(isectTotalFlow, ref yVal))
          {
            pcfCrv.XYCurve.AddCurvePoint(isectTotalFlow, yVal);
          }
        }
      }
      for (int i = 0; i < qtqtrMinCurves.Count; i++)
      {
        XYArray crv_Q_TotVolFlow = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowMultiPhasePumpInlet);

        if (crv_Q_TotVolFlow.IntPolXVal(isoTotVolFlow, out isectTotalFlow))
        {
          if (qtqtrMinCurves[i].IntPolYVal(isectTotalFlow, ref yVal))
          {
            pcfCrv.XYCurve.AddCurvePoint(isectTotalFlow, yVal);
          }
        }
      }
      for (int i = 0; i < qtqtrMaxCurves.Count; i++)
      {
        XYArray crv_Q_TotVolFlow = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowMultiPhasePumpInlet);

        if (crv_Q_TotVolFlow.IntPolXVal(isoTotVolFlow, out isectTotalFlow))
        {
          if (qtqtrMaxCurves[i].IntPolYVal(isectTotalFlow, ref yVal))
          {
            pcfCrv.XYCurve.AddCurvePoint(isectTotalFlow, yVal);
          }
        }
      }

      // Sorted by Y, not X as in the ISO power curve, so the points are ordered along the pressure
      // rise axis.
      pcfCrv.XYCurve.CurvePoints.SortByY(true);

      // Any single intersection is enough to return the curve.
      if (pcfCrv.XYCurve.PtNo > 0)
      {
        return pcfCrv;
      }

      return null;
    }
    /// <summary>
    /// helper function to interpolate the QtQtr MIN for given flowLiquid and pressure rise in ISO GLR - QtQtr MIN/MAX Curve configuration
    /// </summary>
    /// <param name="flowLiquid">the liquid volume flow to interpolate</param>
    /// <param name="pressRise">the pressure rise to interpolate</param>
    /// <param name="isoGLRCurves">ISO GLR curve set with associated QtQtr MIN Max associates</param>
    /// <param name="qtqtrMinCurves">QtQtr Min curves</param>
    /// <param name="qtqtrMaxCurves">QtQtr Max Curves</param>
    /// <returns>the interpolated QtQtr MIN bound</returns>
    internal static double InterpolateQtQtrMin_IsoGLR(double flowLiquid, double pressRise, XYCurveCollection isoGLRCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
    {
      // Estimates QtQtr MIN at a point by taking a horizontal cut at pressRise through all curves.
      // Each curve yields a (flow, QtQtr MIN) pair, and interpolation along that cut gives the
      // value at flowLiquid.
      double pressHld = 0d;
      double valHld = 0d;

      XYArray xyArrOut = new XYArray(isoGLRCurves.Count + qtqtrMinCurves.Count + qtqtrMaxCurves.Count);
      for (int i = 0; i < isoGLRCurves.Count; i++)
      {
        // The variable pressHld holds a flow, not a pressure: IntPolXVal gives the flow at which
        // this curve reaches pressRise.
        if (isoGLRCurves[i].IntPolXVal(pressRise, ref pressHld))
        { 
          XYArray xyArr_Q_P = pCreateXYArrayFromOpPointParam(isoGLRCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.QtQtrMin);
          if (xyArr_Q_P.IntPolYVal(pressHld, out valHld))
          {
            xyArrOut.AddXYPair(pressHld, valHld);
          }          
        }
      }
      for (int i = 0; i < qtqtrMinCurves.Count; i++)
      {
        if(qtqtrMinCurves[i].IntPolXVal(pressRise, ref pressHld)){
          // A QtQtr MIN curve is a line of constant QtQtr MIN, so its own parameter is used
          // directly. The cast requires that parameter to be set on every such curve.
          xyArrOut.AddXYPair(pressHld, (double)qtqtrMinCurves[i].GetParam(PcfPumpParamType.QtQtrMin));
        }
      }
      for (int i = 0; i < qtqtrMaxCurves.Count; i++)
      {
        if (qtqtrMaxCurves[i].IntPolXVal(pressRise, ref pressHld))
        {
          XYArray xyArr_Q_P = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.QtQtrMin);
          if (xyArr_Q_P.IntPolYVal(pressHld, out valHld))
          {
            xyArrOut.AddXYPair(pressHld, valHld);
          }
        }
      }

      // Pairs are added grouped by curve set, so they are sorted by flow before interpolating.
      // Example: pairs (40, 0.3) and (20, 0.1) with flowLiquid 30 give 0.2.
      xyArrOut.SortXAsc();
      if (xyArrOut.IntPolYVal(flowLiquid, out valHld)) return valHld;
      // Returns 0 when flowLiquid lies outside the flows found at this pressure rise or when
      // nothing was found. This cannot be told apart from a true 0.
      return 0d;
    }
    /// <summary>
    /// helper function to interpolate the QtQtr MAX for given flowLiquid and pressure rise in ISO GLR - QtQtr MIN/MAX Curve configuration
    /// </summary>
    /// <param name="flowLiquid">the liquid volume flow to interpolate</param>
    /// <param name="pressRise">the pressure rise to interpolate</param>
    /// <param name="isoGLRCurves">ISO GLR curve set with associated QtQtr MIN Max associates</param>
    /// <param name="qtqtrMinCurves">QtQtr Min curves</param>
    /// <param name="qtqtrMaxCurves">QtQtr Max Curves</param>
    /// <returns>the interpolated QtQtrMax bound</returns>
    internal static double InterpolateQtQtrMax_IsoGLR(double flowLiquid, double pressRise, XYCurveCollection isoGLRCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
    {
      // Same horizontal-cut scheme as InterpolateQtQtrMin_IsoGLR. Here the MAX curves supply their
      // constant parameter and all other curves are interpolated from op points.
      double pressHld = 0d;
      double valHld = 0d;

      XYArray xyArrOut = new XYArray(isoGLRCurves.Count + qtqtrMinCurves.Count + qtqtrMaxCurves.Count);
      for (int i = 0; i < isoGLRCurves.Count; i++)
      {
        if (isoGLRCurves[i].IntPolXVal(pressRise, ref pressHld))
        {
          XYArray xyArr_Q_P = pCreateXYArrayFromOpPointParam(isoGLRCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.QtQtrMax);
          if (xyArr_Q_P.IntPolYVal(pressHld, out valHld))
          {
            xyArrOut.AddXYPair(pressHld, valHld);
          }
        }
      }
      for (int i = 0; i < qtqtrMinCurves.Count; i++)
      {
        if (qtqtrMinCurves[i].IntPolXVal(pressRise, ref pressHld))
        {
          XYArray xyArr_Q_P = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.QtQtrMax);
          if (xyArr_Q_P.IntPolYVal(pressHld, out valHld))
          {
            xyArrOut.AddXYPair(pressHld, valHld);
          }
        }
      }
      for (int i = 0; i < qtqtrMaxCurves.Count; i++)
      {
        if (qtqtrMaxCurves[i].IntPolXVal(pressRise, ref pressHld))
        {
          // The cast requires every QtQtr MAX curve to carry a QtQtrMax parameter.
          xyArrOut.AddXYPair(pressHld, (double)qtqtrMaxCurves[i].GetParam(PcfPumpParamType.QtQtrMax));
        }
      }
      xyArrOut.SortXAsc();
      // Returns 0 when flowLiquid is outside the range collected at this pressure rise.
      if (xyArrOut.IntPolYVal(flowLiquid, out valHld)) return valHld;
      return 0d;
    }
    /// <summary>
    /// helper function to interpolate the ISO GLR - QTQTR MIN/MAX configuration GLR values for given flowLiquid and pressure rise
    /// </summary>
    /// <param name="flowLiquid">the liquid volume flow to interpolate</param>
    /// <param name="pressRise">the pressure rise to interpolate</param>
    /// <param name="glrParamType">the GLR param type to interpolate [MIXTURE or PUMPINLET]</param>
    /// <param name="isoCurves">ISO GLR curve set with associated QtQtr MIN Max associates</param>
    /// <param name="qtqtrMinCurves">QtQtr Min curves</param>
    /// <param name="qtqtrMaxCurves">QtQtr Max Curves</param>
    /// <returns>the interpolated GLR</returns>
    internal static double InterpolateGLR(double flowLiquid, double pressRise, PcfPumpParamType glrParamType, XYCurveCollection isoCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
    {
      // Horizontal cut at pressRise as in the QtQtr helpers. Every curve set, including the ISO
      // curves, is interpolated from op points for glrParamType.
      double pressHld = 0d;
      double valHld = 0d;

      XYArray xyArrOut = new XYArray(isoCurves.Count + qtqtrMinCurves.Count + qtqtrMaxCurves.Count);
      for (int i = 0; i < isoCurves.Count; i++)
      {        
        if (isoCurves[i].IntPolXVal(pressRise, ref pressHld))
        {
          XYArray xyArr_Q_P = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, glrParamType);
          if (xyArr_Q_P.IntPolYVal(pressHld, out valHld))
          {
            xyArrOut.AddXYPair(pressHld, valHld);
          }
        }
      }
      for (int i = 0; i < qtqtrMinCurves.Count; i++)
      {
        if (qtqtrMinCurves[i].IntPolXVal(pressRise, ref pressHld))
        {
          XYArray xyArr_Q_P = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, glrParamType);
          if (xyArr_Q_P.IntPolYVal(pressHld, out valHld))
          {
            xyArrOut.AddXYPair(pressHld, valHld);
          }
        }
      }
      for (int i = 0; i < qtqtrMaxCurves.Count; i++)
      {
        if (qtqtrMaxCurves[i].IntPolXVal(pressRise, ref pressHld))
        {
          XYArray xyArr_Q_P = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, glrParamType);
          if (xyArr_Q_P.IntPolYVal(pressHld, out valHld))
          {
            xyArrOut.AddXYPair(pressHld, valHld);
          }
        }
      }
      xyArrOut.SortXAsc();
      // Returns 0 when flowLiquid is outside the collected flow range.
      if (xyArrOut.IntPolYVal(flowLiquid, out valHld)) return valHld;
      return 0d;
    }
    /// <summary>
    /// helper function to interpolate the press rise for given flow liquid and pump inlet GLR in ISO GLR - QTQtr MIN/MAX Curve configuration
    /// </summary>
    /// <param name="flowLiquid">the liquid volume flow to interpolate</param>
    /// <param name="glrPumpInlet">the pump inlet glr to interpolate</param>
    /// <param name="isoGLRCurves">ISO GLR curve set with associated QtQtr MIN Max associates</param>
    /// <param name="qtqtrMinCurves">QtQtr Min curves</param>
    /// <param name="qtqtrMaxCurves">QtQtr Max Curves</param>
    /// <returns>the interpolated Press Rise</returns>
    internal static double InterpolatePressRise_IsoGLR(double flowLiquid, double glrPumpInlet, XYCurveCollection isoGLRCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
    {

      // Here the cut is vertical, at flowLiquid. Each curve yields a (GLR, pressure rise) pair,
      // and the result is interpolated at glrPumpInlet.
      double valHld = 0d;
      double pressHld = 0d;

      XYArray xYArrOut = new XYArray(isoGLRCurves.Count + qtqtrMinCurves.Count + qtqtrMaxCurves.Count);

      for (int i = 0; i < isoGLRCurves.Count; i++)
      {
        // ISO GLR curves use their constant GLR parameter as X, so each must carry GLRPumpInlet.
        if (isoGLRCurves[i].IntPolYVal(flowLiquid, ref valHld))
        {
          xYArrOut.AddXYPair((double)isoGLRCurves[i].GetParam(PcfPumpParamType.GLRPumpInlet), valHld);
        }
      }
      for (int i = 0; i < qtqtrMinCurves.Count; i++)
      {
        XYArray xyArr_Q_GLR = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.GLRPumpInlet);
        // pressHld holds the GLR at flowLiquid, not a pressure. Both the GLR and the curve's
        // pressure rise must be found at that flow, or the curve adds nothing.
        if (xyArr_Q_GLR.IntPolYVal(flowLiquid, out pressHld) && qtqtrMinCurves[i].IntPolYVal(flowLiquid, ref valHld))
        {
          xYArrOut.AddXYPair(pressHld, valHld);
        }
      }
      for (int i = 0; i < qtqtrMaxCurves.Count; i++)
      {
        XYArray xyArr_Q_GLR = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.GLRPumpInlet);
        if (xyArr_Q_GLR.IntPolYVal(flowLiquid, out pressHld) && qtqtrMaxCurves[i].IntPolYVal(flowLiquid, ref valHld))
        {
          xYArrOut.AddXYPair(pressHld, valHld);
        }
      }

      // Example: pairs (GLR 0.5, rise 8) and (GLR 0.1, rise 12) sorted by GLR, with glrPumpInlet
      // 0.3, give 10.
      xYArrOut.SortXAsc();
      if (xYArrOut.IntPolYVal(glrPumpInlet, out valHld)) return valHld;
      // Returns 0 when glrPumpInlet lies outside the GLR range found at this flow.
      return 0;
    }
    /// <summary>
    /// helper function to interpolate the pump speed for given flow liquid and pressure rise in ISO Speed - QTQtr MIN/MAX Curve configuration
    /// </summary>
    /// <param name="flowLiquid">the liquid volume flow to interpolate</param>
    /// <param name="pressRise">the pressure rise to interpolate</param>
    /// <param name="isoSpeedCurves">ISO Speed Curves set with associated QtQtr MIN Max associates</param>
    /// <param name="qtqtrMinCurves">QtQtr Min curves</param>
    /// <param name="qtqtrMaxCurves">QtQtr Max Curves</param>
    /// <returns>the pump speed</returns>
    internal static double InterpolatePumpSpeed_IsoSpeed(double flowLiquid, double pressRise, XYCurveCollection isoSpeedCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
    {
      // Horizontal cut at pressRise. Each curve yields a (flow, speed) pair, and speed is
      // interpolated at flowLiquid.
      double valHld = 0d;
      double qHld = 0d;

      XYArray xyArrOut = new XYArray(isoSpeedCurves.Count + qtqtrMinCurves.Count + qtqtrMaxCurves.Count);

      for (int i = 0; i < isoSpeedCurves.Count; i++)
      {
        if (isoSpeedCurves[i].IntPolXVal(pressRise, ref qHld))
        {
          // An ISO speed curve runs at a single speed, so its parameter is used directly and must
          // be set.
          xyArrOut.AddXYPair(qHld, (double)isoSpeedCurves[i].GetParam(PcfPumpParamType.PumpSpeed));
        }
      }
      for (int i = 0; i < qtqtrMinCurves.Count; i++)
      {
        if (qtqtrMinCurves[i].IntPolXVal(pressRise, ref qHld))
        {
          XYArray xyArr_Q_pumpSpeed = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.PumpSpeed);
          // QtQtr curves cross several speeds, so speed is interpolated from their op points at
          // the cut flow.
          if (xyArr_Q_pumpSpeed.IntPolYVal(qHld, out valHld))
          {
            xyArrOut.AddXYPair(qHld, valHld);
          }
        }        
      }
      for (int i = 0; i < qtqtrMaxCurves.Count; i++)
      {
        if (qtqtrMaxCurves[i].IntPolXVal(pressRise, ref qHld))
        {
          XYArray xyArr_Q_pumpSpeed = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.PumpSpeed);
          if (xyArr_Q_pumpSpeed.IntPolYVal(qHld, out valHld))
          {
            xyArrOut.AddXYPair(qHld, valHld);
          }
        }
      } 


      // Example: pairs (flow 50, speed 3000) and (flow 30, speed 2000) with flowLiquid 40 give
      // 2500.
      xyArrOut.SortXAsc();
      if (xyArrOut.IntPolYVal(flowLiquid, out valHld)) return valHld;
      // Returns 0 outside the collected flow range.
      return 0d;
    }
    /// <summary>
    /// helper function to interpolate the press rise for given flow liquid and pump speed in ISO Speed - QTQtr MIN/MAX Curve configuration
    /// </summary>
    /// <param name="flowLiquid">the liquid volume flow to interpolate</param>
    /// <param name="pumpSpeed">the pump speed to interpolate</param>
    /// <param name="isoSpeedCurves">ISO Speed Curves set with associated QtQtr MIN Max associates</param>
    /// <param name="qtqtrMinCurves">QtQtr Min curves</param>
    /// <param name="qtqtrMaxCurves">QtQtr Max Curves</param>
    /// <returns>the press Rise</returns>
    internal static double InterpolatePressRise_IsoSpeed(double flowLiquid, double pumpSpeed, XYCurveCollection isoSpeedCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
    {
      // Vertical cut at flowLiquid. Each curve yields a (speed, pressure rise) pair, and the
      // result is interpolated at pumpSpeed.
      double valHld = 0d;
      double qHld = 0d;

      XYArray xyArrOut = new XYArray(isoSpeedCurves.Count + qtqtrMinCurves.Count + qtqtrMaxCurves.Count);

      for (int i = 0; i < isoSpeedCurves.Count; i++)
      {
        if (isoSpeedCurves[i].IntPolYVal(flowLiquid, ref valHld))
        {
          xyArrOut.AddXYPair((double)isoSpeedCurves[i].GetParam(PcfPumpParamType.PumpSpeed), valHld);
        }
      }
      for (int i = 0; i < qtqtrMinCurves.Count; i++)
      {
        XYArray xyArr_Q_pumpSpeed = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.PumpSpeed);
        // qHld holds a speed here, not a flow. Both the speed and the curve's pressure rise at
        // flowLiquid are required.
        if (xyArr_Q_pumpSpeed.IntPolYVal(flowLiquid, out qHld) && qtqtrMinCurves[i].IntPolYVal(flowLiquid, ref valHld))
        {
          xyArrOut.AddXYPair(qHld, valHld);
        }
      }
      for (int i = 0; i < qtqtrMaxCurves.Count; i++)
      {
        XYArray xyArr_Q_pumpSpeed = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.PumpSpeed);
        if (xyArr_Q_pumpSpeed.IntPolYVal(flowLiquid, out qHld) && qtqtrMaxCurves[i].IntPolYVal(flowLiquid, ref valHld))
        {
          xyArrOut.AddXYPair(qHld, valHld);
        }
      }

      // Returns 0 when pumpSpeed lies outside the speeds found at this flow.
      xyArrOut.SortXAsc();
      if (xyArrOut.IntPolYVal(pumpSpeed, out valHld)) return valHld;
      return 0;
    }
    /// <summary>
    /// helper function to interpolate the power required for given flow rate and press rise in ISO hydraulic / mixture power QTQtr MIN/MAX Curve configuration
    /// </summary>
    /// <param name="flowLiquid">the liquid volume flow to interpolate</param>
    /// <param name="pressRise">the press rise to interpolate</param>
    /// <param name="powerParamType">the power param type to interpolate[hydraulic / mixture]</param>
    /// <param name="isoCurves">ISO Power Curve set with associated QtQtr MIN Max associates</param>
    /// <param name="qtqtrMinCurves">QtQtr Min curves</param>
    /// <param name="qtqtrMaxCurves">QtQtr Max Curves</param>
    /// <returns>the interpolated power required</returns>
    internal static double InterpolatePowerRequired(double flowLiquid, double pressRise, PcfPumpParamType powerParamType, XYCurveCollection isoCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
    {
      // Horizontal cut at pressRise. Power is interpolated from op points for every curve set,
      // including the ISO curves, and then interpolated at flowLiquid.
      double valHld = 0d;
      double qHld = 0d;

      XYArray xyArrOut = new XYArray(isoCurves.Count + qtqtrMinCurves.Count + qtqtrMaxCurves.Count);
      for (int i = 0; i < isoCurves.Count; i++)
      {
        if (isoCurves[i].IntPolXVal(pressRise, ref qHld)) { 
          XYArray xyArr_Q_Pr = pCreateXYArrayFromOpPointParam(isoCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, powerParamType);
          if (xyArr_Q_Pr.IntPolYVal(qHld, out valHld))
          {
            xyArrOut.AddXYPair(qHld, valHld);
          }
        }
      }
      for (int i = 0; i < qtqtrMinCurves.Count; i++)
      {
        if (qtqtrMinCurves[i].IntPolXVal(pressRise, ref qHld))
        {
          XYArray xyArr_Q_Pr = pCreateXYArrayFromOpPointParam(qtqtrMinCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, powerParamType);
          if (xyArr_Q_Pr.IntPolYVal(qHld, out valHld))
          {
            xyArrOut.AddXYPair(qHld, valHld);
          }
        }
      }
      for (int i = 0; i < qtqtrMaxCurves.Count; i++)
      {
        if (qtqtrMaxCurves[i].IntPolXVal(pressRise, ref qHld))
        {
          XYArray xyArr_Q_Pr = pCreateXYArrayFromOpPointParam(qtqtrMaxCurves[i], PcfPumpParamType.VolFlowLiquidPumpInlet, powerParamType);
          if (xyArr_Q_Pr.IntPolYVal(qHld, out valHld))
          {
            xyArrOut.AddXYPair(qHld, valHld);
          }
        }
      }

      xyArrOut.SortXAsc();
      if (xyArrOut.IntPolYVal(flowLiquid, out valHld)) return valHld;
      // Returns 0 outside the collected flow range.
      return 0;
    }
    /// <summary>
    /// creates an XYArray from the MPP Engine Op point parameters stored at the points of the given curve
    /// </summary>
    /// <param name="refCrv">the input curve whose points hold the calculated op points (points without op point are skipped)</param>
    /// <param name="xppt">the x-pump parameter type for the x-values</param>
    /// <param name="yppt">The y-pump parameter type for the y-values</param>
    /// <returns>an XYArray containing all XY-pair values according to xppt and yppt PcfPumpParamType</returns>
    private static XYArray pCreateXYArrayFromOpPointParam(XYCurve refCrv, PcfPumpParamType xppt, PcfPumpParamType yppt)
    {
      // The pairs keep the order of the curve's points and are not sorted here. Callers that
      // interpolate rely on that order being usable.
      XYCurvePoint[] xyPoints = refCrv.CurvePoints.ToArray();
      XYArray xyArray = new XYArray(xyPoints.Length);

      for (int i = 0; i < xyPoints.Length; i++)
      {
        MPPEngineOpPoint opP = (MPPEngineOpPoint)xyPoints[i].GetParam(PcfPumpParamType.OpPointCalc);
        // Points without a calculated op point are skipped. The array can therefore be shorter
        // than the curve, or empty, in which case later interpolation fails.
        if (opP != null)
        {
          xyArray.AddXYPair(opP.GetValue(xppt), opP.GetValue(yppt));
        }
      }

      return xyArray;

    }
  }
}
