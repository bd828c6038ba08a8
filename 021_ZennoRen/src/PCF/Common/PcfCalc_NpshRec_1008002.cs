/*
 * Static helpers that compute multiplication factors for NPSH values. FS derives a speed index
 * from pump speed, best-efficiency flow, per-stream flow and NPSH3 head. SEN reads a factor from a
 * table chosen by fluid type and indexed by NPSH head. SN reads a factor from a table indexed by
 * the ratio of flow to best-efficiency flow. Each table lookup clamps at the table ends and
 * interpolates between them with MathLib.CalcSingleSplinePt. A result of 0 from that call counts
 * as success, and any other result falls back to a factor of 1.0.
 */
using System;


using ZennoRen.NLib.Common;


namespace ZennoRen.PCF.Common {
  static class PcfCalc_NpshRec_1008002 {
    public static double GetNpshRecFactorFS(double pumpSpeed, double flowBEP, double npsh3Head, int impellerStreamCount, PcfFluidType fluidType) {
      double retNpshRecFactor = 1.0;

      // A head of zero or less skips the calculation and leaves the factor at 1.0, which also
      // keeps Math.Pow from dividing by zero.
      if (npsh3Head > 0) {
        // Worked example: speed 1450, flowBEP 0.04, one stream and head 4 give 1450 * 0.2 / 2.828
        // ≈ 102.5.
        double pumpSpeedIndex = pumpSpeed * Math.Sqrt(flowBEP / impellerStreamCount) / Math.Pow(npsh3Head, 3.0 / 4.0);

        // Indexes at or below 180, or oil, keep the factor at 1.0. Above 180 it grows as the
        // square root of the excess ratio, so an index of 720 gives sqrt(4) = 2.
        if (pumpSpeedIndex > 180 && fluidType != PcfFluidType.Oil)
          retNpshRecFactor = Math.Sqrt(pumpSpeedIndex / 180);
        else
          retNpshRecFactor = 1.0;
      }

      if (retNpshRecFactor <= 0) return 1.0;

      return retNpshRecFactor;
    }

    public static double GetNpshRecFactorSEN(double npshHead, PcfFluidType fluidType) {
      double retNpshRecFactor = 1.0;

      if (fluidType == PcfFluidType.SeaWater) {
        // Between 0.17 and 10 the power law applies instead of the table, so for sea water only
        // heads between 10 and 60 reach the spline. At 10 the power law gives 0.87 * 1.358 ≈ 1.18,
        // which matches the table value there.
        if (npshHead <= 0.17) retNpshRecFactor = 1.6;
        else if (npshHead <= 10) retNpshRecFactor = 0.87 * Math.Pow(npshHead, 0.133);
        else if (npshHead >= 60) retNpshRecFactor = 1.8;
        else {
          double[] x = new double[] { 0.17, 0.2, 0.4, 0.6, 0.8, 1, 2, 4, 6, 8, 10, 20, 40, 60 };
          double[] y = new double[] { 1.6, 1.525, 1.25, 1.16, 1.125, 1.098, 1.07, 1.08, 1.12, 1.15, 1.18, 1.325, 1.59, 1.79 };
          double ya = 0;

          if (MathLib.CalcSingleSplinePt(x.Length, x, y, npshHead, ref ya) == 0)
            retNpshRecFactor = ya;
          else
            retNpshRecFactor = 1.0;
        }
      } else {
        if (fluidType == PcfFluidType.Oil) {
          // Heads at or below 3 and at or above 100 get the end values of the table without
          // interpolation.
          if (npshHead <= 3) retNpshRecFactor = 1.05;
          else if (npshHead >= 100) retNpshRecFactor = 1.25;
          else {
            double[] x = new double[] { 3, 5, 7, 9, 15, 30, 50, 70, 90, 100 };
            double[] y = new double[] { 1.05, 1.0502, 1.051, 1.06, 1.085, 1.125, 1.16, 1.2, 1.235, 1.25 };
            double ya = 0;

            if (MathLib.CalcSingleSplinePt(x.Length, x, y, npshHead, ref ya) == 0)
              retNpshRecFactor = ya;
            else
              retNpshRecFactor = 1.0;
          }
        } else {
          // Covers every fluid that is neither sea water nor oil, with a wider table that ends at
          // 100 instead of 60.
          if (npshHead <= 0.17) retNpshRecFactor = 1.6;
          else if (npshHead >= 100) retNpshRecFactor = 1.62;
          else {
            double[] x = new double[] { 0.17, 0.2, 0.4, 0.6, 0.8, 1, 2, 4, 6, 8, 10, 20, 40, 60, 80, 100 };
            double[] y = new double[] { 1.6, 1.525, 1.25, 1.16, 1.125, 1.098, 1.07, 1.08, 1.12, 1.15, 1.18, 1.28, 1.42, 1.50, 1.56, 1.62 };
            double ya = 0;

            if (MathLib.CalcSingleSplinePt(x.Length, x, y, npshHead, ref ya) == 0)
              retNpshRecFactor = ya;
            else
              retNpshRecFactor = 1.0;
          }
        }
      }

      // Raises results below 1 to 1. For example, the sea-water power law at head 1 gives 0.87,
      // which becomes 1.0.
      if (retNpshRecFactor < 1) retNpshRecFactor = 1.0;

      return retNpshRecFactor;
    }

    public static double GetNpshRecFactorSN(double flowDivFlowBEP, PcfNpshRecCalcMethod npshRecCalcMethod) {
      double retNpshRecFactor = 1.0;

      // Unlike SEN, this method has no lower bound of 1 on the result.
      if (npshRecCalcMethod == PcfNpshRecCalcMethod.VerticalPumps) {
        if (flowDivFlowBEP <= 0.5) retNpshRecFactor = 1.5;
        else if (flowDivFlowBEP >= 1) retNpshRecFactor = 1.1;
        else {
          double[] x = new double[] { 0.25, 0.4, 0.5, 0.75, 1 };
          double[] y = new double[] { 1.5, 1.5, 1.5, 1.33, 1.1 };
          double ya = 0;

          if (MathLib.CalcSingleSplinePt(x.Length, x, y, flowDivFlowBEP, ref ya) == 0)
            retNpshRecFactor = ya;
          else
            retNpshRecFactor = 1.0;
        }
      } else {
        // At a flow ratio of zero or less the first table value 1.88 applies, and from 1 upward
        // the last value 1.2 applies.
        if (flowDivFlowBEP <= 0) retNpshRecFactor = 1.88;
        else if (flowDivFlowBEP >= 1) retNpshRecFactor = 1.2;
        else {
          double[] x = new double[] { 0, 0.25, 0.5, 0.75, 1 };
          double[] y = new double[] { 1.88, 2.08, 1.96, 1.45, 1.2 };
          double ya = 0;

          if (MathLib.CalcSingleSplinePt(x.Length, x, y, flowDivFlowBEP, ref ya) == 0)
            retNpshRecFactor = ya;
          else
            retNpshRecFactor = 1.0;
        }
      }

      return retNpshRecFactor;
    }

  }
}
