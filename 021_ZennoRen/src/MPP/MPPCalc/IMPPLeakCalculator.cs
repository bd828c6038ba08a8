/*
 * Defines a balance-piston leakage calculator. CalcLeakage takes the piston, the gap inlet
 * pressure and absolute temperature, and an iteration count, and reports success through its bool
 * result and ErrorInfo. The properties expose gap pressures, mass and volume flows, and friction
 * losses.
 */
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
  internal interface IMPPLeakCalculator
  {
    // ====================================================================
    // Properties
    // ====================================================================
    double PressGapInlet { get; set; }
    double PressDiffGap { get; }
    double LeakageMassFlowMultiPhase { get; }
    double LeakageMassFlowGas { get; }
    double LeakageMassFlowRatioMultiPhase { get; }
    double GetLeakageMassFlow();
    double LeakageVolFlowMultiPhaseGapOutlet { get; }
    double LeakageVolFlowGasGapOutlet { get; }
    double LeakageVolFlowLiquidGapOutlet { get; }
    double FrictionLossPistonCylinder { get; }
    double FrictionLossPistonHub { get; }

    bool CalcLeakage(PcfBalancePiston balPist, double pressGapInlet, double tempAbsGapInlet, int leakageIterationCount,
      ErrorInfo errInfo);

    string MkText(int tabCount);
  }
}
