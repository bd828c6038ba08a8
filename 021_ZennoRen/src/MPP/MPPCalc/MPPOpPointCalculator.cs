/*
 * Computes the operating point of a multi-stage pump engine: the inlet casing loss, then each
 * stage in sequence, then the outlet casing loss, the powers and optional leakage.
 * CalcCurveOpPointEngine wraps CalcEngineOpPoint with a shared static error collector and optional
 * logging. For the four iterative leakage modes, CalcEngineOpPoint first runs every stage without
 * leakage. It then repeats the whole pass with leakage flows added until the gap pressure
 * difference matches the pump pressure rise. pCalcOpPointStage solves each stage by iterating the
 * effective gas volume flow against the base head and efficiency curves, and uses
 * pGetZeroFlowPowerRequired_kW at zero flow.
 */
using System;
using System.Text;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;
using ZennoRen.MPP.MPPCorrectionCalc;

namespace ZennoRen.MPP.MPPCalc {
  internal static class MPPOpPointCalculator {
    /// <summary>
    /// Serves as the divisor for the gas leakage percentage and as the factor in the casing power
    /// losses (mass flow times pressure loss over density), and is passed to the correction factor
    /// lookups.
    /// </summary>
    private const double cRhoRef = 100.0;
    /// <summary>
    /// Set by the first operating point calculated with relative leakage and used by every later
    /// one as the base of MPPLeakCalculatorRelation; nothing in this class clears it, so it
    /// persists across calls.
    /// </summary>
    internal static MPPLeakCalculator ReferenceLeakCalculator = null;

    /// <summary>
    /// Error collector reused by every CalcCurveOpPointEngine call; it is cleared at the start of
    /// each call, so its contents describe only the latest point.
    /// </summary>
    private static ErrorInfo m_CalcErrInfo = null;

    /// <summary>
    /// Success is judged by whether any error was recorded in the shared collector, not by the
    /// return value of CalcEngineOpPoint; on failure the errors are logged under a title for the
    /// point when calc logging is on.
    /// </summary>
    public static bool CalcCurveOpPointEngine(MPPEngineOpPoint engineOpPoint, MPPPerformanceCalculation perfCalc) {
      if (m_CalcErrInfo == null)
        m_CalcErrInfo = new ErrorInfo();
      else
        m_CalcErrInfo.Clear();

      CalcEngineOpPoint(engineOpPoint, perfCalc.PumpEngine, perfCalc.CalcConfig, m_CalcErrInfo);
      if (m_CalcErrInfo.HasErrors) {
        if (MPPCalcMain.IsCalcLogger) {
          string errTitle = String.Format("Curve Point:\r\n{0}", engineOpPoint.MkErrorTitleText(1));
          MPPCalcMain.AppendLogTextBox(m_CalcErrInfo.GetInfoList(errTitle));
        }
        return false;
      }
      else
        return true;
    }

    /// <summary>
    /// Returns false with a message in errInfo on failure; on success the engine op point holds the
    /// stage points, outlet data, casing losses and powers. The inlet liquid flow and GLR read here
    /// are the values without leakage, and leakage passes change only local copies.
    /// </summary>
    public static bool CalcEngineOpPoint(MPPEngineOpPoint engineOpPoint, PcfPumpEngine pumpEngine,
      MPPCalcConfig calcConfig, ErrorInfo errInfo) {

      double volFlowLiquidInlet = engineOpPoint.VolFlowLiquidInlet;
      double glrInlet = engineOpPoint.GLRInlet;
      // The leak calculators are cleared so that each call builds its own for this point; the
      // leakage passes create them lazily and then reuse them across iterations.
      engineOpPoint.LeakCalculator = null;
      engineOpPoint.LeakCalculator_StageInlet = null;
      engineOpPoint.LeakCalculator_StageOutlet = null;
      double leakageVolFlow_ImpellerShroud_Inlet = 0;
      double leakageVolFlow_ImpellerShroud_Outlet = 0;
      double leakageVolFlow = 0;
      double pressInletPrev = 0;

      PcfBalancePiston balancePiston = pumpEngine.BalancePiston;
      // A zero inlet flow disables leakage, so the point is computed in a single pass.
      PcfLeakageCalculation leakageCalculation = engineOpPoint.IsZeroFlowInlet ? PcfLeakageCalculation.None : balancePiston.LeakageCalculation;
      bool applyRelativeLeakage = balancePiston.ApplyRelativeLeakage;
      PcfBalancePiston balancePiston_ImpellerShroud = balancePiston.ImpellerShroudBalancePiston;
      bool doCalcLeakage = false;
      int iterationCount = 0;

      // This mode adds gas leakage as a fixed percentage of the inlet gas flow and needs no
      // iteration. Example: gas 10, liquid 2, percent 5 gives 10 * 1.05 / 2 = 5.25.
      if (leakageCalculation == PcfLeakageCalculation.PureGas_LeakageRatio_Percent) {
        // calculate GLR
        double volFlowGasTotalInlet = engineOpPoint.VolFlowGasInlet * (1.0 + balancePiston.GasLeakagePercent / cRhoRef);
        glrInlet = volFlowGasTotalInlet / volFlowLiquidInlet;
      }

      // The first pass, with doCalcLeakage false, runs without leakage and seeds pressInletPrev
      // with its outlet pressure. Each later pass adds leakage calculated from the previous
      // pressure estimate and recomputes all stages until the gap pressure difference converges.
      while (true) {
        if (doCalcLeakage) {
          if (leakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002 ||
              leakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible ||
              leakageCalculation == PcfLeakageCalculation.PureGas_Leakage_7_010_003) {

            if (engineOpPoint.LeakCalculator == null) {
              if (applyRelativeLeakage) {
                // The first op point with relative leakage becomes the reference; later points
                // calculate their leakage relative to it.
                if (ReferenceLeakCalculator == null) {
                  // referenz plunger inlet operating point
                  engineOpPoint.LeakCalculator = new MPPLeakCalculator(leakageCalculation, engineOpPoint.PumpSpeed,
                    engineOpPoint.InletOpData, PcfLeakageDeviceType.Piston);
                  ReferenceLeakCalculator = engineOpPoint.LeakCalculator as MPPLeakCalculator;
                }
                else {
                  // relation to reference calculation
                  engineOpPoint.LeakCalculator = new MPPLeakCalculatorRelation(ReferenceLeakCalculator, engineOpPoint.PumpSpeed,
                    engineOpPoint.InletOpData);
                }
              }
              else {
                engineOpPoint.LeakCalculator = new MPPLeakCalculator(leakageCalculation, engineOpPoint.PumpSpeed,
                  engineOpPoint.InletOpData, PcfLeakageDeviceType.Piston);
              }
            }
          }

          if (leakageCalculation == PcfLeakageCalculation.SinglePhase_Leakage_1_010_002) {
            if (engineOpPoint.LeakCalculator == null) {
              engineOpPoint.LeakCalculator = new MPPLeakCalculator(leakageCalculation, engineOpPoint.PumpSpeed,
                engineOpPoint.InletOpData, PcfLeakageDeviceType.Piston);
            }
          }

          // Counts only the leakage passes; it is handed to each CalcLeakage call and bounds the
          // outer iteration further down.
          iterationCount++;

          if (leakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002 ||
              leakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible) {
            if (!engineOpPoint.LeakCalculator.CalcLeakage(balancePiston, pressInletPrev,
                engineOpPoint.TempAbsOutlet, iterationCount, errInfo)) {
              return false;
            }
            glrInlet = engineOpPoint.GLRInlet;
            // Only the liquid share of the multi-phase gap leakage is added to the inlet liquid
            // flow. Example: a leak of 3 with GLR 2 adds 3 / 3 = 1, and the GLR keeps its inlet
            // value.
            leakageVolFlow = engineOpPoint.LeakCalculator.LeakageVolFlowMultiPhaseGapOutlet / (1.0 + glrInlet);
            volFlowLiquidInlet = engineOpPoint.VolFlowLiquidInlet + leakageVolFlow;
          }
          else if (leakageCalculation == PcfLeakageCalculation.PureGas_Leakage_7_010_003) {
            if (!engineOpPoint.LeakCalculator.CalcLeakage(balancePiston, pressInletPrev,
                engineOpPoint.TempAbsOutlet, iterationCount, errInfo)) {
              return false;
            }
            // Pure gas leakage only raises the GLR; leakageVolFlow stays 0, so the outlet flow
            // correction further down removes nothing for this mode.
            glrInlet = (engineOpPoint.VolFlowGasInlet + engineOpPoint.LeakCalculator.LeakageVolFlowGasGapOutlet) / volFlowLiquidInlet;
          }
          else if (leakageCalculation == PcfLeakageCalculation.SinglePhase_Leakage_1_010_002) {
            if (!engineOpPoint.LeakCalculator.CalcLeakage(balancePiston, pressInletPrev,
                engineOpPoint.TempAbsOutlet, iterationCount, errInfo)) {
              return false;
            }
            glrInlet = engineOpPoint.GLRInlet;
            // Single-phase leakage is liquid, so it is added to the inlet liquid flow in full.
            leakageVolFlow = engineOpPoint.LeakCalculator.LeakageVolFlowLiquidGapOutlet;
            volFlowLiquidInlet = engineOpPoint.VolFlowLiquidInlet + leakageVolFlow;
          }
        }

        // Every pass restarts the totals; the MaxValue and MinValue sentinels let the first stage
        // set the QT/QTR range.
        engineOpPoint.PowerUsefulHydraulic = 0;
        engineOpPoint.PowerRequiredHydraulic = 0;
        engineOpPoint.PowerLossMechanical = 0;
        engineOpPoint.PowerLossHydraulicFriction = 0;
        engineOpPoint.QtQtrMin = double.MaxValue;
        engineOpPoint.QtQtrMax = double.MinValue;
        engineOpPoint.PumpCharacteristicPoint = null;
        engineOpPoint.StageOpPoints.Clear();

        // Total multi-phase volume flow, liquid plus gas, because GLR is gas over liquid.
        double vFTotal = volFlowLiquidInlet * (glrInlet + 1.0);
        double densityMultiPhaseInlet = engineOpPoint.InletOpData.FluidProperties.GetDensityMultiPhase(glrInlet);
        double massFlowMultiPhaseInlet = engineOpPoint.InletOpData.FluidProperties.GetMassFlowMultiPhase(glrInlet, volFlowLiquidInlet);
        engineOpPoint.PressLossInlet = pumpEngine.InletCasing.GetPressLoss(vFTotal, densityMultiPhaseInlet);
        engineOpPoint.PowerLossInlet = engineOpPoint.PressLossInlet > 0
          ? massFlowMultiPhaseInlet * engineOpPoint.PressLossInlet * cRhoRef / densityMultiPhaseInlet
          : 0;
        // Pressure at the first stage inlet after the inlet casing loss; a non-positive value
        // stops the calculation because the gas scaling below divides by it.
        double pressInlet = engineOpPoint.PressInlet - engineOpPoint.PressLossInlet;

        if (pressInlet <= 0) {
          StringBuilder sb = new StringBuilder(80);
          sb.AppendFormat("Invalid pressure at 1st stage inlet = {0} bar <= 0 bar:\r\n",
            pressInlet.ToString("#0.0000"));
          sb.AppendFormat("- Inlet Pressure = {0} bar\r\n", engineOpPoint.PressInlet.ToString("#0.0000"));
          sb.AppendFormat("- Pressure Loss Inlet Casing = {0} bar\r\n", engineOpPoint.PressLossInlet.ToString("#0.0000"));
          sb.AppendFormat("Check reference parameters for inlet losses or set reference pressure loss to 0 bar");
          errInfo.AddError(sb.ToString());
          return false;
        }

        // Gas volume and gas density are scaled with the pressure ratio, as for an ideal gas at
        // constant temperature. Example: GLR 1 at 20 bar with a 0.5 bar loss gives 1 * 20 / 19.5 =
        // 1.026.
        glrInlet = glrInlet * engineOpPoint.PressInlet / pressInlet;
        MPPOpData stageInletOpData = engineOpPoint.InletOpData.CloneShallow(true);
        stageInletOpData.FluidProperties.Pressure = pressInlet;
        double densityGas = engineOpPoint.InletOpData.FluidProperties.DensityGas * (pressInlet / engineOpPoint.PressInlet);
        stageInletOpData.FluidProperties.RefreshDependencies_CalcData(densityGas);
        stageInletOpData.Init_ByVolFlowLiquid(glrInlet, volFlowLiquidInlet);

        // Stages run in list order, and a clone of each stage's outlet data becomes the next
        // stage's inlet.
        for (int stageIdx = 0; stageIdx < pumpEngine.PumpStages.Count; stageIdx++) {
          PcfPumpStage pumpStage = pumpEngine.PumpStages[stageIdx];
          if (pumpStage.IPumpStageHydraulic == null) {
            errInfo.AddError("Property IPumpStageHydraulic not initialized for PumpStage {0}.", pumpStage.StageSequenceNo);
            return false;
          }

          // Shroud leakage applies only at the stage whose sequence number matches the shroud
          // piston, and only once the main leak calculator exists, so never on the first pass or
          // in modes that create no calculator.
          if (balancePiston_ImpellerShroud != null && engineOpPoint.LeakCalculator != null &&
              balancePiston_ImpellerShroud.StageSequenceNo == pumpStage.StageSequenceNo) {
            // calculate shroud inlet
            if (engineOpPoint.LeakCalculator_StageInlet == null) {
              engineOpPoint.LeakCalculator_StageInlet = new MPPLeakCalculator(leakageCalculation, engineOpPoint.PumpSpeed,
                stageInletOpData, PcfLeakageDeviceType.ImpellerShroud);
            }
            else {
              // On later passes the existing calculator is pointed at the new stage inlet data
              // instead of being rebuilt.
              engineOpPoint.LeakCalculator_StageInlet.SetGapOutletOpData(stageInletOpData);
            }
            
            if (!engineOpPoint.LeakCalculator_StageInlet.CalcLeakage(balancePiston_ImpellerShroud, pressInletPrev,
                engineOpPoint.TempAbsOutlet, iterationCount, errInfo)) {
              return false;
            }

            // The GLR is checked before the liquid share below divides by it.
            if (double.IsInfinity(stageInletOpData.GLR) || double.IsNaN(stageInletOpData.GLR)) {
              errInfo.AddError("Shroud Leakage Calculation at stage inlet: GLR not defined.");
              return false;
            }

            // The liquid share of the shroud inlet leakage raises this stage's inlet liquid flow
            // at an unchanged GLR.
            leakageVolFlow_ImpellerShroud_Inlet = engineOpPoint.LeakCalculator_StageInlet.LeakageVolFlowMultiPhaseGapOutlet / (1.0 + stageInletOpData.GLR);
            stageInletOpData.Init_ByVolFlowLiquid(stageInletOpData.GLR, stageInletOpData.VolFlowLiquid + leakageVolFlow_ImpellerShroud_Inlet);
          }

          MPPStageOpPoint stageOpPoint = new MPPStageOpPoint(engineOpPoint.OpPointType);
          stageOpPoint.InletOpData = stageInletOpData;
          stageOpPoint.PumpSpeed = engineOpPoint.PumpSpeed;
          stageOpPoint.StageSequenceNo = pumpStage.StageSequenceNo;
          stageOpPoint.PumpStage = pumpStage;
          // The stage point is added before it is calculated, so after a failure the list ends
          // with the failed stage.
          engineOpPoint.StageOpPoints.Add(stageOpPoint);

          if (!pCalcOpPointStage(calcConfig.CalcParams, pumpStage, stageOpPoint, errInfo)) {
            errInfo.AddError("Calculation of stage number {0} not possible", pumpStage.StageSequenceNo);
            return false;
          }

          engineOpPoint.PowerRequiredHydraulic += stageOpPoint.PowerRequiredHydraulic;
          engineOpPoint.PowerUsefulHydraulic += stageOpPoint.PowerUsefulHydraulic;
          // The QT/QTR range covers the inlet of every stage; pCalcOpPointStage sets each value.
          engineOpPoint.QtQtrMin = Math.Min(engineOpPoint.QtQtrMin, stageOpPoint.InletOpData.QtQtr);
          engineOpPoint.QtQtrMax = Math.Max(engineOpPoint.QtQtrMax, stageOpPoint.InletOpData.QtQtr);

          stageInletOpData = stageOpPoint.OutletOpData.CloneShallow(true);

          // The shroud outlet leakage is added to the flow entering the next stage, after this
          // stage's outlet data has been cloned into stageInletOpData.
          if (balancePiston_ImpellerShroud != null && engineOpPoint.LeakCalculator != null &&
              balancePiston_ImpellerShroud.StageSequenceNo == pumpStage.StageSequenceNo) {
            // calculate shroud outlet
            if (engineOpPoint.LeakCalculator_StageOutlet == null) {
              engineOpPoint.LeakCalculator_StageOutlet = new MPPLeakCalculator(leakageCalculation, engineOpPoint.PumpSpeed,
                stageInletOpData, PcfLeakageDeviceType.ImpellerShroud);
            }
            else {
              engineOpPoint.LeakCalculator_StageOutlet.SetGapOutletOpData(stageInletOpData);
            }

            if (!engineOpPoint.LeakCalculator_StageOutlet.CalcLeakage(balancePiston_ImpellerShroud, pressInletPrev,
                engineOpPoint.TempAbsOutlet, iterationCount, errInfo)) {
              return false;
            }

            if (double.IsInfinity(stageInletOpData.GLR) || double.IsNaN(stageInletOpData.GLR)) {
              errInfo.AddError("Shroud Leakage Calculation at stage outlet: GLR not defined.");
              return false;
            }

            leakageVolFlow_ImpellerShroud_Outlet = engineOpPoint.LeakCalculator_StageOutlet.LeakageVolFlowMultiPhaseGapOutlet / (1.0 + stageInletOpData.GLR);
            stageInletOpData.Init_ByVolFlowLiquid(stageInletOpData.GLR, stageInletOpData.VolFlowLiquid + leakageVolFlow_ImpellerShroud_Outlet);
          }

          // The engine outlet data is cloned from the last stage outlet, not from
          // stageInletOpData, so it excludes any shroud outlet leakage added there.
          if (stageIdx == pumpEngine.PumpStages.Count - 1) {
            engineOpPoint.OutletOpData = stageOpPoint.OutletOpData.CloneShallow(true);
          }
        }

        // Required power must be positive and must exceed useful power, so the overall hydraulic
        // efficiency stays below 1.
        if (engineOpPoint.PowerRequiredHydraulic <= 0 || engineOpPoint.PowerRequiredHydraulic <= engineOpPoint.PowerUsefulHydraulic) {
          errInfo.AddError("Invalid power data for pump:<NL><NL>engineOpPoint.PowerRequiredHydraulic <= 0.0<NL> or<NL>engineOpPoint.PowerRequiredHydraulic <= engineOpPoint.PowerUsefulHydraulic.");
          return false;
        }

        double glrOutlet = engineOpPoint.GLROutlet;
        double volFlowLiquidOutlet = engineOpPoint.VolFlowLiquidOutlet;
        double volFlowMultiPhaseOutlet = engineOpPoint.VolFlowMultiPhaseOutlet;
        double densityMultiPhaseOutlet = engineOpPoint.OutletOpData.FluidProperties.GetDensityMultiPhase(glrOutlet);
        double massFlowMultiPhaseOutlet = engineOpPoint.OutletOpData.FluidProperties.GetMassFlowMultiPhase(glrOutlet, volFlowLiquidOutlet);
        engineOpPoint.PressLossOutlet = pumpEngine.OutletCasing.GetPressLoss(volFlowMultiPhaseOutlet, densityMultiPhaseOutlet);
        engineOpPoint.PowerLossOutlet = engineOpPoint.PressLossOutlet > 0
          ? massFlowMultiPhaseOutlet * engineOpPoint.PressLossOutlet * cRhoRef / densityMultiPhaseOutlet
          : 0;

        // Outlet pressure after the outlet casing loss; it replaces engineOpPoint.PressOutlet, and
        // the GLR and gas density are scaled by the same pressure ratio as at the inlet.
        double pressOutlet = engineOpPoint.PressOutlet - engineOpPoint.PressLossOutlet;
        double densityGasOutlet = engineOpPoint.OutletOpData.FluidProperties.DensityGas * (pressOutlet / engineOpPoint.PressOutlet);

        glrOutlet = glrOutlet * engineOpPoint.PressOutlet / pressOutlet;
        engineOpPoint.PressOutlet = pressOutlet;

        engineOpPoint.OutletOpData.FluidProperties.RefreshDependencies_CalcData(densityGasOutlet);
        // The delivered liquid flow excludes every leakage flow that was added to the stage flows
        // during this pass.
        engineOpPoint.OutletOpData.Init_ByVolFlowLiquid(glrOutlet, volFlowLiquidOutlet - leakageVolFlow - leakageVolFlow_ImpellerShroud_Inlet - leakageVolFlow_ImpellerShroud_Outlet);
        // Useful power is reduced by the power losses held in the inlet and outlet op data.
        engineOpPoint.PowerUsefulHydraulic = engineOpPoint.PowerUsefulHydraulic - engineOpPoint.InletOpData.PowerLoss - engineOpPoint.OutletOpData.PowerLoss;

        engineOpPoint.PowerLossMechanical = calcConfig.PowerLossCalc.GetPowerLoss(engineOpPoint.PowerRequiredHydraulic, engineOpPoint.PumpSpeed);

        if (leakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002 ||
            leakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible ||
            leakageCalculation == PcfLeakageCalculation.PureGas_Leakage_7_010_003 ||
            leakageCalculation == PcfLeakageCalculation.SinglePhase_Leakage_1_010_002) {
          if (doCalcLeakage) {
            // leakage calculation already executed, do some iteration steps

            if (iterationCount < 51) {
              // Relaxation: the pressure estimate for the next leakage pass is the mean of the new
              // outlet pressure and the previous estimate.
              pressInletPrev = (engineOpPoint.PressOutlet + pressInletPrev) / 2.0;
              // The leakage gap pressure difference must match the pump pressure rise within 0.1
              // %. Example: 49.9 against 50 gives d = -0.002, so another pass runs.
              double d = engineOpPoint.LeakCalculator.PressDiffGap / engineOpPoint.PressRise - 1.0;
              if (Math.Abs(d) > 0.001) {
                continue;
              }

              // After convergence the gap inlet pressure of every existing calculator is set to
              // the final outlet pressure.
              engineOpPoint.LeakCalculator.PressGapInlet = engineOpPoint.PressOutlet;
              if (engineOpPoint.LeakCalculator_StageInlet != null) {
                engineOpPoint.LeakCalculator_StageInlet.PressGapInlet = engineOpPoint.PressOutlet;
              }
              if (engineOpPoint.LeakCalculator_StageOutlet != null) {
                engineOpPoint.LeakCalculator_StageOutlet.PressGapInlet = engineOpPoint.PressOutlet;
              }
            }
            else {
              // Reached at the end of the 51st leakage pass without convergence; the message
              // reports iterationCount - 1.
              StringBuilder sb = new StringBuilder(80);
              sb.AppendFormat("Calculation of operating points with leakage calculation mode '{0}':<NL>", leakageCalculation);
              sb.AppendFormat("No iteration convergence reached for pressure difference after {0} iteration steps.<NL>", iterationCount - 1);
              sb.AppendFormat("<NL>");
              sb.AppendFormat("You can do the following:<NL>");
              sb.AppendFormat("- verify the leakage calculation method is applicable for the given design point data and pump hydraulics.<NL>");
              sb.AppendFormat("- check that the leakage calculation parameters are within applicable ranges.<NL>");
              sb.AppendFormat("- execute a calculation without leakage to have some basic operating data.<NL>");
              sb.AppendFormat("- define iso-values (pump speed, GLR) for the operating range to be nearer to the given design point data.<NL>");
              sb.AppendFormat("- increase iso-values QT/QTR Min, decrease iso-values QT/QTR Max.");
              errInfo.AddError(sb.ToString());

              return false;
            }

            // Hydraulic friction loss is the sum of cylinder and hub friction over the main
            // calculator and any shroud calculators.
            engineOpPoint.PowerLossHydraulicFriction = engineOpPoint.LeakCalculator.FrictionLossPistonCylinder +
              engineOpPoint.LeakCalculator.FrictionLossPistonHub;
            if (engineOpPoint.LeakCalculator_StageInlet != null) {
              engineOpPoint.PowerLossHydraulicFriction += engineOpPoint.LeakCalculator_StageInlet.FrictionLossPistonCylinder +
                engineOpPoint.LeakCalculator_StageInlet.FrictionLossPistonHub;
            }
            if (engineOpPoint.LeakCalculator_StageOutlet != null) {
              engineOpPoint.PowerLossHydraulicFriction += engineOpPoint.LeakCalculator_StageOutlet.FrictionLossPistonCylinder +
                engineOpPoint.LeakCalculator_StageOutlet.FrictionLossPistonHub;
            }

            // ok, leakage calculation has finished
            break;
          }
          else {
            // End of the pass without leakage: its outlet pressure starts the leakage iteration.
            pressInletPrev = engineOpPoint.PressOutlet;
            doCalcLeakage = true;
          }
        }
        else {
          // no leakage calculation requested
          break;
        }
      }

      // Unless curves are mapped to useful flow, the inlet and outlet liquid flows are raised by
      // all leakage flows, so the point reports gross flow rather than the net delivered flow.
      if (!calcConfig.CfgCharacteristic.CfgCharParams.MapCurvesToUsefulFlow) {
        double vLiquid = engineOpPoint.InletOpData.VolFlowLiquid + leakageVolFlow + leakageVolFlow_ImpellerShroud_Inlet + leakageVolFlow_ImpellerShroud_Outlet;
        engineOpPoint.InletOpData.Init_ByVolFlowLiquid(engineOpPoint.InletOpData.GLR, vLiquid);
        vLiquid = engineOpPoint.OutletOpData.VolFlowLiquid + leakageVolFlow + leakageVolFlow_ImpellerShroud_Inlet + leakageVolFlow_ImpellerShroud_Outlet;
        engineOpPoint.OutletOpData.Init_ByVolFlowLiquid(engineOpPoint.OutletOpData.GLR, vLiquid);
      }
      return true;
    }
    
    /// <summary>
    /// Iterates the effective gas volume flow until it changes by at most 0.5 % or 11 passes have
    /// run, then fills the stage's outlet data, powers and curve coefficients.
    /// </summary>
    private static bool pCalcOpPointStage(MPPCalcParams calcParams, PcfPumpStage pumpStage, MPPStageOpPoint opPointStage,
      ErrorInfo errInfo) {

      int loopAverageCount = 0;
      int loopIterationCount = 0;
      // The stage hydraulic must be an MPPHydraulic; any other type makes the cast throw.
      MPPHydraulic hydraulic = (MPPHydraulic)pumpStage.IPumpStageHydraulic;
      PcfPumpCurveSet baseCurveSet = hydraulic.BaseCurveSet;
      MPPCorrection mppCorrection = hydraulic.MPPCorrection;
      IMPPCorrectionDef iMPPCorrectionDef = mppCorrection.IMPPCorrectionDef;

      double gasConstRInlet = opPointStage.GasConstRInlet;
      double realGasFactorInlet = opPointStage.RealGasFactorInlet;
      double cpGasInlet = opPointStage.CpGasInlet;
      double densityGasInlet = opPointStage.DensityGasInlet;
      double cpMultiPhaseInlet = opPointStage.CpMultiPhaseInlet;
      double kappaMultiPhaseInlet = opPointStage.KappaMultiPhaseInlet;
      double pressInlet = opPointStage.PressInlet;
      double tempAbsInlet = opPointStage.TempAbsInlet;
      double volFlowLiquidInlet = opPointStage.VolFlowLiquidInlet;
      double volFlowGasInlet = opPointStage.VolFlowGasInlet;
      double densityLiquidInlet = opPointStage.DensityLiquidInlet;
      double solubility = opPointStage.SolubilityInlet;

      // BEP flow in real units: the non-dimensional BEP flow times the speed-dependent flow factor
      // of the impeller.
      double impNdFlowBep = baseCurveSet.FlowBEP;
      double impFlowBep = impNdFlowBep * pumpStage.StageImpeller.GetPhiFactorBU(
        opPointStage.PumpSpeed, baseCurveSet.NonDimReference);
      double impU2 = pumpStage.StageImpeller.GetU2FullBU(opPointStage.PumpSpeed);
      double impS0 = pumpStage.StageImpeller.S0BU;
      double impPhiFactor = pumpStage.StageImpeller.GetPhiFactorBU(opPointStage.PumpSpeed,
        baseCurveSet.NonDimReference);

      // ergebnisse
      double tempRise = 0;
      double massFlowGasInlet = opPointStage.InletOpData.MassFlowGas;
      double massFlowMultiPhaseInlet = opPointStage.InletOpData.MassFlowMultiPhase;
      // Gas share of the multi-phase mass flow, 0 when there is no mass flow.
      double massFlowGasRatio = massFlowMultiPhaseInlet > 0 ? massFlowGasInlet / massFlowMultiPhaseInlet : 0;
      double phiLA = 0;
      double psiLA = 0;
      double etaLA = 0;
      double volFlowGasOutlet = 0;
      double ecFactor = 1.0;
      double eetaFactor = 1.0;
      double sizeFactorCorrection = 1.0;
      double pressRiseStage = 0;
      double volFlowGasWet = 0;
      double tempAbsOutlet = 0;
      double powerRequired = 0;

      string stageTitle = string.Format("{0} {1}", pumpStage.StageImpeller.DisplayTitle, pumpStage.StageImpeller.Description);

      // lp flow model
      opPointStage.InletOpData.QtQtr = (volFlowGasInlet + volFlowLiquidInlet) / impFlowBep;

      // gas mass flow
      double volFlowGasIterationStart = volFlowGasInlet;
      // Gas mass flow over gas volume flow, a gas density estimate that is refreshed with each new
      // gas volume flow.
      double tempFlowGasRatio = volFlowGasIterationStart > 0 ? massFlowGasInlet / volFlowGasIterationStart : 0;
      double volFlowGasRatio = 0;
      double densityRatio = 0;
      double gvf = 0;

      // With phiLA <= 0 the body runs once; otherwise it repeats until the gas flow converges or a
      // pass limit is reached.
      do {
        if (calcParams.UseSizeGapFactor) {
          sizeFactorCorrection = mppCorrection.GetSizeGapFactor(((volFlowGasIterationStart + volFlowLiquidInlet) / impFlowBep));
        }

        // Without liquid the GVF cannot be formed from the flows, so the inlet GVF is used.
        gvf = volFlowLiquidInlet > 0 ? volFlowGasIterationStart / (volFlowGasIterationStart + volFlowLiquidInlet) : opPointStage.GVFInlet;
        // Non-dimensional flow coefficient of the current total volume flow.
        phiLA = (volFlowGasIterationStart + volFlowLiquidInlet) / impPhiFactor;

        if (double.IsInfinity(phiLA) || double.IsNaN(phiLA)) {
          errInfo.AddError("{0}: PhiLA not defined", stageTitle);
          return false;
        }

        // The head coefficient is read from the base head curve at phiLA and then scaled by the
        // size/gap factor, which stays 1 when that option is off.
        if (!baseCurveSet.IntPolYValCubicSpline(PcfPumpCurveType.Head, PcfPumpDataOrigin.BasePoints, phiLA, ref psiLA, errInfo)) {
          errInfo.AddError("{0}: Cannot calculate Psi=f(Phi={1})", stageTitle, phiLA.ToString("#0.00000"));
          return false; // Fehlertext in errInfo enthalten;
        }
        psiLA *= sizeFactorCorrection;
        
        // Flow relative to BEP, the first input of the correction lookups. Example: phiLA 0.08
        // with a BEP value of 0.1 gives 0.8.
        double impQtQtrBep = phiLA / impNdFlowBep;
        // Liquid-to-gas density ratio, 1 when there is no gas.
        densityRatio = tempFlowGasRatio > 0 ? densityLiquidInlet / tempFlowGasRatio : 1;
        if (phiLA > 0) {
          if (!iMPPCorrectionDef.GetEcFactor(impQtQtrBep, densityRatio, gvf, cRhoRef, ref ecFactor, errInfo)) return false;
          if (!baseCurveSet.IntPolYValCubicSpline(PcfPumpCurveType.Eta, PcfPumpDataOrigin.BasePoints, phiLA, ref etaLA, errInfo)) {
            errInfo.AddError("{0}: Cannot calculate Eta=f(Phi={1})", stageTitle, phiLA.ToString("#0.00000"));
            return false; // Fehlertext in errInfo enthalten;
          }
          if (!iMPPCorrectionDef.GetEetaFactor(impQtQtrBep, densityRatio, gvf, cRhoRef, ref eetaFactor, errInfo)) return false;
        }
        else {
          // At zero or negative flow the corrections are looked up at BEP (QT/QTR 1) and the
          // efficiency is set to 0.
          if (!iMPPCorrectionDef.GetEcFactor(1, densityRatio, gvf, cRhoRef, ref ecFactor, errInfo)) return false;
          etaLA = 0;
          if (!iMPPCorrectionDef.GetEetaFactor(1, densityRatio, gvf, cRhoRef, ref eetaFactor, errInfo)) return false;
        }

        // Isothermal: the pressure rise comes from head and correction factors; temperature rise
        // and power use the efficiency corrected by eetaFactor, EetaCorrFactor and the size
        // factor.
        if (calcParams.CompressionTypeApplied == MPPCompressionType.Isothermal) {
          if (!MPPThermoDyn.CalcIsothermalPressRise(massFlowGasRatio, psiLA, impU2, ecFactor, pressInlet, densityLiquidInlet,
            calcParams.EcCorrFactor, gasConstRInlet, realGasFactorInlet, tempAbsInlet, ref pressRiseStage, errInfo)) return false;
          
          if (phiLA > 0) {
            double etaLaCorr = eetaFactor * calcParams.EetaCorrFactor * etaLA * sizeFactorCorrection; ;

            if (!MPPThermoDyn.CalcDeltaT(massFlowGasRatio, pressRiseStage, densityLiquidInlet, etaLaCorr, cpGasInlet,
              calcParams.TempCorrFactor, tempAbsInlet, cpMultiPhaseInlet, kappaMultiPhaseInlet, pressInlet, ref tempRise, errInfo)) {
              return false;
            }

            // Shaft power is mass flow times the corrected head energy U2² / 2 * psi, divided by
            // the corrected efficiency and by 1000.
            powerRequired = massFlowMultiPhaseInlet * calcParams.EcCorrFactor * ecFactor * Math.Pow(impU2, 2) / 2.0 * psiLA / (etaLaCorr * 1000.0);
          }
          else {
            if (!pGetZeroFlowPowerRequired_kW(baseCurveSet, ecFactor, eetaFactor, gvf, tempFlowGasRatio, densityLiquidInlet,
              impU2, impS0, ref powerRequired, errInfo)) {
              errInfo.AddError("{0}: Cannot calculate power at zero flow.", stageTitle);
              return false;
            }
            // At zero flow the power comes from the power curve and the temperature rise is set to
            // the fixed value 10000.
            tempRise = 10000;
          }
        }
        else if (calcParams.CompressionTypeApplied == MPPCompressionType.Polytropic) {
          // Polytropic: CalcPolytropicPressRise returns deltaP as well as the pressure rise, and
          // power and temperature rise are derived from deltaP.
          double deltaP = 0;
          if (!MPPThermoDyn.CalcPolytropicPressRise(massFlowGasRatio, psiLA, impU2, ecFactor, pressInlet, densityLiquidInlet,
            calcParams.EcCorrFactor, kappaMultiPhaseInlet, eetaFactor, etaLA, calcParams.EetaCorrFactor, gasConstRInlet, realGasFactorInlet,
            tempAbsInlet, sizeFactorCorrection, ref deltaP, ref pressRiseStage, errInfo)) {
            return false;
          }

          if (phiLA > 0) {
            powerRequired = massFlowMultiPhaseInlet * deltaP / 1000;
            tempRise = calcParams.TempCorrFactor * deltaP / cpMultiPhaseInlet;
          }
          else {
            if (!pGetZeroFlowPowerRequired_kW(baseCurveSet, ecFactor, eetaFactor, gvf, tempFlowGasRatio, densityLiquidInlet,
              impU2, impS0, ref powerRequired, errInfo)) {
              errInfo.AddError("{0}: Cannot calculate power at zero flow.", stageTitle);
              return false;
            }
            tempRise = 10000;
          }
        }

        // Despite its name this holds the stage outlet pressure, which is written to PressOutlet
        // below.
        volFlowGasOutlet = pressInlet + pressRiseStage;
        tempAbsOutlet = tempAbsInlet + tempRise;
        // Outlet gas volume is the inlet gas minus the share dissolved into the liquid over the
        // pressure rise, compressed by pIn/pOut and expanded by Tout/Tin. Example: gas 10, no
        // solubility, 10 to 20 bar at equal temperatures gives 5.
        volFlowGasWet = (volFlowGasInlet - solubility * volFlowLiquidInlet * (pressRiseStage / volFlowGasOutlet)) * (pressInlet / volFlowGasOutlet) * (tempAbsOutlet / tempAbsInlet);

        // Gas flow for the next pass, weighted by GasDensityFactor between the inlet flow (factor
        // 0) and the outlet flow (factor 1). Example: factor 0.5, inlet 10, outlet 5 gives 7.5.
        volFlowGasRatio = (1 - calcParams.GasDensityFactor) * volFlowGasInlet + calcParams.GasDensityFactor * volFlowGasWet;

        // On the 11th pass the loop ends with a message rather than an error and keeps the results
        // of that pass.
        if (++loopAverageCount > 10) {
           volFlowGasIterationStart = (volFlowGasIterationStart + volFlowGasRatio) / 2.0;

          errInfo.AddMessage("{0}: Iteration limit AverageCount(={1}) > AVERAGECOUNTLIMIT(={2}) reached.", stageTitle,
            loopAverageCount, 10);
          break;;
        }

        // Converged when the relative change is at most 0.5 %. Example: 10 to 10.04 gives 0.04 /
        // 10.04 = 0.4 %. A non-positive value also ends the loop before it can be used as a
        // divisor.
        if ((volFlowGasRatio <= 0.0) || (Math.Abs(volFlowGasRatio - volFlowGasIterationStart) / volFlowGasRatio <= 0.005)) {
          break;;
        }

        if (++loopIterationCount > 100) {
          errInfo.AddError("{0}: Iteration limit IterationCount(={1}) > ITERATIONCOUNTLIMIT(={2}) reached.", stageTitle,
            loopIterationCount, 100);
          return false;
        }

        // The new gas flow also refreshes the gas density estimate used by the next correction
        // lookups.
        volFlowGasIterationStart = volFlowGasRatio;
        tempFlowGasRatio = volFlowGasIterationStart > 0 ? massFlowGasInlet / volFlowGasIterationStart : 0;
      }
      while (phiLA > 0);

      // Outlet data starts as a clone of the inlet data; its pressure, temperature, gas density
      // and GLR are then replaced.
      opPointStage.OutletOpData = opPointStage.InletOpData.CloneShallow(true);
      opPointStage.PressOutlet = volFlowGasOutlet;
      opPointStage.TempAbsOutlet = tempAbsOutlet;

      // Outlet gas density is the unchanged gas mass flow over the outlet gas volume, or 0 without
      // gas.
      double densityGas = volFlowGasWet > 0 ? massFlowGasInlet / volFlowGasWet : 0;
      opPointStage.OutletOpData.FluidProperties.RefreshDependencies_CalcData(densityGas);
      if (volFlowLiquidInlet > 0) {
        opPointStage.OutletOpData.Init_ByVolFlowLiquid(volFlowGasWet / volFlowLiquidInlet, volFlowLiquidInlet);
      }
      else {
        // Without liquid the inlet GLR is scaled by the pressure ratio pIn/pOut, and the liquid
        // flow stays 0.
        opPointStage.OutletOpData.Init_ByVolFlowLiquid(pressInlet/volFlowGasOutlet * opPointStage.GLRInlet, 0);
      }

      opPointStage.PowerRequiredHydraulic = powerRequired;
      // Useful power is the shaft power formula without the efficiency term, so at positive flow
      // in isothermal mode required over useful equals 1 / etaLaCorr.
      opPointStage.PowerUsefulHydraulic = massFlowMultiPhaseInlet * calcParams.EcCorrFactor * ecFactor * Math.Pow(impU2, 2) / 2.0 * psiLA / 1000.0;
      opPointStage.EcFactor = ecFactor;
      opPointStage.EcFactorCorrected = ecFactor * calcParams.EcCorrFactor;
      opPointStage.EetaFactor = eetaFactor;
      opPointStage.EetaFactorCorrected = eetaFactor * calcParams.EetaCorrFactor;
      opPointStage.PhiLA = phiLA;
      opPointStage.PsiLA = psiLA;
      opPointStage.EtaLA = etaLA;

      return true;
    }

    /// <summary>
    /// Zero-flow power is the non-dimensional power curve value at flow 0, scaled by the
    /// mixture-to-liquid density ratio, ec/eeta, liquid density, U2³ and the impeller S0, and
    /// divided by 2000. It fails if the curve cannot be read or the liquid density is not positive.
    /// </summary>
    private static bool pGetZeroFlowPowerRequired_kW(PcfPumpCurveSet baseCurveSet, double ecFactor, double eetaFactor,
      double gvf, double densityGas, double densityLiquid, double impU2, double impS0, ref double powerRequired, ErrorInfo errInfo) {
      double powerNd = 0;

      if (!baseCurveSet.IntPolYValCubicSpline(PcfPumpCurveType.Power, PcfPumpDataOrigin.BasePoints, 0, ref powerNd, errInfo)) {
        return false;
      }

      if (densityLiquid > 0) {
        // Mixture density over liquid density. Example: GVF 0.5, gas 50, liquid 1000 gives 0.5 +
        // 0.025 = 0.525; callers pass their gas density estimate here.
        double ratioRho = 1 - gvf + gvf * densityGas / densityLiquid;
        powerRequired = ratioRho * (ecFactor / eetaFactor) * powerNd * densityLiquid * impU2 * impU2 * impU2 * impS0 / 2000;
        return true;
      }
      else {
        errInfo.AddError("densityLiquid <= 0.0.");
        return false;
      }
    }
  }
}
