/*
 * Computes two correction factors, Ec and Eeta, for a helico-axial pump. Each one is a base factor
 * at flowSTAR 1 multiplied by a flow-dependent correction, and the product is capped at 1.
 * Coefficients come from named parameter sets fetched with GetParamSet, each holding two value
 * indexes chosen by a rhoSTAR threshold: 25 for Ec and 20 for Eeta. The base-factor helper runs
 * first because it also reads fLA, which scales every correction. A missing parameter set makes
 * the public method set its result to 1 and return false, and the factor methods do not check
 * input ranges themselves.
 */
using System;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCorrectionCalc
{
  /// <summary>
  /// Implements IMPPCorrectionDef on top of MPPCorrectionDefBase, which supplies GetParamSet. It
  /// holds no fields of its own.
  /// </summary>
  internal sealed class MPPCorrectionDef_HelicoAxial_ONC4LA4 : MPPCorrectionDefBase, IMPPCorrectionDef
  {
    public MPPCorrectionDef_HelicoAxial_ONC4LA4()
    {
    }

    /// <summary>
    /// There is nothing to prepare, because all coefficients are read from the parameter sets on
    /// every call.
    /// </summary>
    public void Init()
    {
    }

    /// <summary>
    /// Combines the base factor with a correction chosen by flowSTAR: the GT branch above 1, the LT
    /// branch below 1. For example, a base factor of 0.95 with a correction of 1.08 gives 1.026,
    /// which is clamped to 1.
    /// </summary>
    public bool GetEcFactor(double flowSTAR, double rhoSTAR, double alpha, double rhoRef, ref double ecFactor,
      ErrorInfo errInfo)
    {
      double ecSTARFactor = 1;
      double fLA = 1;
      // fLA is filled here from the same FlowSTAR_EQ1.0 set and then passed to the correction
      // helper, so this call has to come first.
      if (!pGetEcSTARFactor(rhoSTAR, alpha, ref ecSTARFactor, ref fLA, errInfo))
      {
        ecFactor = 1;
        return false;
      }

      // Starting at 1 means that flowSTAR exactly 1, or NaN, which fails both comparisons, applies
      // no correction.
      double ecFactorCorrection = 1;
      if (flowSTAR > 1)
      {
        if (!pGetEcFactorCorrectionGT10(flowSTAR, rhoSTAR, alpha, fLA, ref ecFactorCorrection, errInfo))
        {
          ecFactor = 1;
          return false;
        }
      }
      else if (flowSTAR < 1)
      {
        if (!pGetEcFactorCorrectionLT10(flowSTAR, rhoSTAR, alpha, fLA, ref ecFactorCorrection, errInfo))
        {
          ecFactor = 1;
          return false;
        }
      }

      ecFactor = ecSTARFactor * ecFactorCorrection;
      // Only an upper bound is applied, so a product below 1 is kept as it is.
      if (ecFactor > 1)
        ecFactor = 1;
      return true;
    }

    private bool pGetEcSTARFactor(double rhoSTAR, double alpha, ref double ecSTARFact, ref double fLA, ErrorInfo errInfo)
    {
      var paramSet = GetParamSet(MPPParamSetType.EcFactor, "FlowSTAR_EQ1.0", errInfo);
      // A null set leaves the factor at 1 and makes the public method return false as well.
      if (paramSet == null)
      {
        ecSTARFact = 1;
        return false;
      }

      // rhoSTAR of 25 or more reads value index 0 and smaller values read index 1. For example,
      // 25.0 reads index 0 and 24.9 reads index 1.
      int valueIndex = rhoSTAR >= 25.0 ? 0 : 1;

      double e0 = paramSet.GetDoubleValue("e0", valueIndex);
      double e1 = paramSet.GetDoubleValue("e1", valueIndex);
      double e2 = paramSet.GetDoubleValue("e2", valueIndex);
      double e3 = paramSet.GetDoubleValue("e3", valueIndex);
      double e4 = paramSet.GetDoubleValue("e4", valueIndex);
      double e5 = paramSet.GetDoubleValue("e5", valueIndex);
      double e6 = paramSet.GetDoubleValue("e6", valueIndex);
      fLA = paramSet.GetDoubleValue("fLA", valueIndex);

      // Traced with alpha 0 and positive e3 and e4: alpha^e3 is 0 and (1-alpha)^e1 is 1, so val5
      // is rhoSTAR^(e5·ln rhoSTAR + e6) and the factor becomes 1 + 1/val5^e2.
      double val5 = Math.Pow(alpha, e3) + Math.Pow(1.0 - alpha, e1) * Math.Pow(rhoSTAR, e5 * Math.Log(rhoSTAR) + e6);
      ecSTARFact = Math.Pow(1.0 - Math.Pow(alpha, e4), e0) + 1.0 / Math.Pow(val5, e2);

      return true;
    }

    private bool pGetEcFactorCorrectionGT10(double flowSTAR, double rhoSTAR, double alpha, double fLA,
      ref double ecFactorCorrection, ErrorInfo errInfo)
    {
      var paramSet = GetParamSet(MPPParamSetType.EcFactorCorrection, "FlowSTAR_GT1.0", errInfo);
      if (paramSet == null)
      {
        ecFactorCorrection = 1;
        return false;
      }

      int valueIndex = rhoSTAR >= 25.0 ? 0 : 1;

      double fq1 = paramSet.GetDoubleValue("fq1", valueIndex);
      double fq2 = paramSet.GetDoubleValue("fq2", valueIndex);
      double fq3 = paramSet.GetDoubleValue("fq3", valueIndex);
      double fq4 = paramSet.GetDoubleValue("fq4", valueIndex);
      double fq5 = paramSet.GetDoubleValue("fq5", valueIndex);
      double fq6 = paramSet.GetDoubleValue("fq6", valueIndex);

      double val1 = fq1 * Math.Pow(rhoSTAR, fq5) + fq2;
      double val2 = fq3 * Math.Log(rhoSTAR) + fq4;
      // The sqrt(1-alpha) and ln(rhoSTAR) terms make val3 zero at alpha 1 or at rhoSTAR 1, and the
      // correction is then exactly 1.
      double val3 = Math.Pow(1.0 - alpha, 0.5) * Math.Pow(alpha, fq6) * val2 * val1 * Math.Log(rhoSTAR);

      // The correction scales with the distance from flowSTAR 1 and changes sign across it. With
      // val3 0.2 and fLA 1, flowSTAR 1.1 gives 1 - 0.02 = 0.98.
      ecFactorCorrection = 1.0 + val3 * (1.0 - flowSTAR) * fLA;

      return true;
    }

    private bool pGetEcFactorCorrectionLT10(double flowSTAR, double rhoSTAR, double alpha, double fLA,
      ref double ecFactorCorrection, ErrorInfo errInfo)
    {
      var paramSet = GetParamSet(MPPParamSetType.EcFactorCorrection, "FlowSTAR_LT1.0", errInfo);
      if (paramSet == null)
      {
        ecFactorCorrection = 1;
        return false;
      }

      int valueIndex = rhoSTAR >= 25.0 ? 0 : 1;

      double fq2 = paramSet.GetDoubleValue("fq2", valueIndex);
      double fq3 = paramSet.GetDoubleValue("fq3", valueIndex);
      double fq5 = paramSet.GetDoubleValue("fq5", valueIndex);
      double fq6 = paramSet.GetDoubleValue("fq6", valueIndex);
      double fq7 = paramSet.GetDoubleValue("fq7", valueIndex);
      double fq8 = paramSet.GetDoubleValue("fq8", valueIndex);

      // Unlike the GT branch, fq1 and fq4 are not read here; fq7, fq8 and the fixed constants 0.1,
      // 0.0039 and 0.8794 are used instead.
      double val1 = (fq7 * Math.Pow(Math.Log(rhoSTAR), fq8) - 0.1) * Math.Pow(rhoSTAR, fq5) + fq2;
      double val2 = fq3 * Math.Log(rhoSTAR) - 0.0039 * rhoSTAR + 0.8794;
      double val3 = Math.Pow(1.0 - alpha, 0.5) * Math.Pow(alpha, fq6) * val2 * val1 * Math.Log(rhoSTAR);

      // Below 1 the term (1 - flowSTAR) is positive, so val3 0.2, fLA 1 and flowSTAR 0.9 give
      // 1.02.
      ecFactorCorrection = 1.0 + val3 * (1.0 - flowSTAR) * fLA;


      return true;
    }

    /// <summary>
    /// Follows the same scheme as GetEcFactor but has three flow branches: 1.1 and above, above 1
    /// but below 1.1, and below 1. Exactly 1 again leaves the correction at 1.
    /// </summary>
    public bool GetEetaFactor(double flowSTAR, double rhoSTAR, double alpha, double RhoRef, ref double eetaFactor,
      ErrorInfo errInfo)
    {
      double eetaSTARFactor = 1;
      double fLA = 1;
      if (!pGetEetaSTARFactor(rhoSTAR, alpha, ref eetaSTARFactor, ref fLA, errInfo))
      {
        eetaFactor = 1;
        return false;
      }

      double eetaFactorCorrection = 1;
      // This test has to come before the >1 test, since every value of 1.1 or more would also pass
      // that one.
      if (flowSTAR >= 1.1)
      {
        if (!pGetEetaFactorCorrectionGE11(flowSTAR, rhoSTAR, alpha, fLA, ref eetaFactorCorrection, errInfo))
        {
          eetaFactor = 1;
          return false;
        }
      }

      else if (flowSTAR > 1)
      {
        if (!pGetEetaFactorCorrectionGT10(flowSTAR, rhoSTAR, alpha, fLA, ref eetaFactorCorrection, errInfo))
        {
          eetaFactor = 1;
          return false;
        }
      }
      else if (flowSTAR < 1)
      {
        if (!pGetEetaFactorCorrectionLT10(flowSTAR, rhoSTAR, alpha, fLA, ref eetaFactorCorrection, errInfo))
        {
          eetaFactor = 1;
          return false;
        }
      }

      eetaFactor = eetaSTARFactor * eetaFactorCorrection;
      if (eetaFactor > 1)
        eetaFactor = 1;
      return true;
    }

    private bool pGetEetaSTARFactor(double rhoSTAR, double alpha, ref double eetaSTARFactor, ref double fLA,
      ErrorInfo errInfo)
    {
      var paramSet = GetParamSet(MPPParamSetType.EetaFactor, "FlowSTAR_EQ1.0", errInfo);
      if (paramSet == null)
      {
        eetaSTARFactor = 1;
        return false;
      }

      // Eeta sets switch value index at rhoSTAR 20, not at 25 as the Ec sets do.
      int valueIndex = rhoSTAR >= 20.0 ? 0 : 1;

      double e0 = paramSet.GetDoubleValue("e0", valueIndex);
      double e1 = paramSet.GetDoubleValue("e1", valueIndex);
      double e2 = paramSet.GetDoubleValue("e2", valueIndex);
      double e3 = paramSet.GetDoubleValue("e3", valueIndex);
      double e4 = paramSet.GetDoubleValue("e4", valueIndex);
      double e5 = paramSet.GetDoubleValue("e5", valueIndex);
      double e6 = paramSet.GetDoubleValue("e6", valueIndex);
      fLA = paramSet.GetDoubleValue("fLA", valueIndex);

      double val5 = Math.Pow(alpha, e3) + Math.Pow(1.0 - alpha, e1) * Math.Pow(rhoSTAR, e5 * Math.Log(rhoSTAR) + e6);
      eetaSTARFactor = Math.Pow(1.0 - Math.Pow(alpha, e4), e0) + 1.0 / Math.Pow(val5, e2);

      return true;
    }

    private bool pGetEetaFactorCorrectionGE11(double flowSTAR, double rhoSTAR, double alpha, double fLA,
      ref double eetaFactorCorrection, ErrorInfo errInfo)
    {
      var paramSet = GetParamSet(MPPParamSetType.EetaFactorCorrection, "FlowSTAR_GE1.1", errInfo);
      if (paramSet == null)
      {
        eetaFactorCorrection = 1;
        return false;
      }

      int valueIndex = rhoSTAR >= 20.0 ? 0 : 1;

      double fq1 = paramSet.GetDoubleValue("fq1", valueIndex);
      double fq2 = paramSet.GetDoubleValue("fq2", valueIndex);
      double fq3 = paramSet.GetDoubleValue("fq3", valueIndex);
      double fq4 = paramSet.GetDoubleValue("fq4", valueIndex);
      double fq5 = paramSet.GetDoubleValue("fq5", valueIndex);
      double fq6 = paramSet.GetDoubleValue("fq6", valueIndex);

      double val1 = fq1 * Math.Pow(rhoSTAR, fq5) + fq2;
      double val2 = fq3 * Math.Log(rhoSTAR) + fq4;
      double val3 = Math.Pow(1.0 - alpha, 0.5) * Math.Pow(alpha, fq6) * val2 * val1 * Math.Log(rhoSTAR);

      // The flow term is 1 - (flowSTAR - (flowSTAR-1.1)/flowSTAR). At 1.1 it is -0.1, the same as
      // the >1 formula gives there, so the two branches meet. At 1.2 it is about -0.117 instead of
      // -0.2, so the correction changes more slowly above 1.1.
      eetaFactorCorrection = 1.0 + val3 * (1.0 - (flowSTAR - (flowSTAR - 1.1) / flowSTAR)) * fLA;
      return true;
    }

    private bool pGetEetaFactorCorrectionGT10(double flowSTAR, double rhoSTAR, double alpha, double fLA,
      ref double eetaFactorCorrection, ErrorInfo errInfo)
    {
      var paramSet = GetParamSet(MPPParamSetType.EetaFactorCorrection, "FlowSTAR_GT1.0", errInfo);
      if (paramSet == null)
      {
        eetaFactorCorrection = 1;
        return false;
      }

      int valueIndex = rhoSTAR >= 20.0 ? 0 : 1;

      double fq1 = paramSet.GetDoubleValue("fq1", valueIndex);
      double fq2 = paramSet.GetDoubleValue("fq2", valueIndex);
      double fq3 = paramSet.GetDoubleValue("fq3", valueIndex);
      double fq4 = paramSet.GetDoubleValue("fq4", valueIndex);
      double fq5 = paramSet.GetDoubleValue("fq5", valueIndex);
      double fq6 = paramSet.GetDoubleValue("fq6", valueIndex);

      double val1 = fq1 * Math.Pow(rhoSTAR, fq5) + fq2;
      double val2 = fq3 * Math.Log(rhoSTAR) + fq4;
      double val3 = Math.Pow(1.0 - alpha, 0.5) * Math.Pow(alpha, fq6) * val2 * val1 * Math.Log(rhoSTAR);

      eetaFactorCorrection = 1.0 + val3 * (1.0 - flowSTAR) * fLA;
      return true;
    }

    private bool pGetEetaFactorCorrectionLT10(double flowSTAR, double rhoSTAR, double alpha, double fLA,
      ref double eetaFactorCorrection, ErrorInfo errInfo)
    {
      var paramSet = GetParamSet(MPPParamSetType.EetaFactorCorrection, "FlowSTAR_LT1.0", errInfo);
      if (paramSet == null)
      {
        eetaFactorCorrection = 1;
        return false;
      }

      int valueIndex = rhoSTAR >= 20.0 ? 0 : 1;

      double fq2 = paramSet.GetDoubleValue("fq2", valueIndex);
      double fq3 = paramSet.GetDoubleValue("fq3", valueIndex);
      double fq5 = paramSet.GetDoubleValue("fq5", valueIndex);
      double fq6 = paramSet.GetDoubleValue("fq6", valueIndex);
      double fq7 = paramSet.GetDoubleValue("fq7", valueIndex);
      double fq8 = paramSet.GetDoubleValue("fq8", valueIndex);

      double val1 = (fq7 * Math.Pow(Math.Log(rhoSTAR), fq8) - 0.1) * Math.Pow(rhoSTAR, fq5) + fq2;
      double val2 = fq3 * Math.Log(rhoSTAR) - 0.0039 * rhoSTAR + 0.8794;
      double val3 = Math.Pow(1.0 - alpha, 0.5) * Math.Pow(alpha, fq6) * val2 * val1 * Math.Log(rhoSTAR);

      eetaFactorCorrection = 1.0 + val3 * (1.0 - flowSTAR) * fLA;

      return true;
    }

    /// <summary>
    /// Adds one error for each failed check rather than stopping at the first, and returns false if
    /// any check failed. The bounds are gvf in [0, 1), flowSTAR in [0.6, 1.2] and rhoSTAR in [1,
    /// 200].
    /// </summary>
    public bool VerifyValueRanges(double gvf, double flowSTAR, double rhoSTAR, ErrorInfo errInfo)
    {
      bool okay = true;

      if (gvf < 0.0 || gvf >= 1.0)
      {
        errInfo.AddError("GVF = {0} is out of range 0.0 <= GVF < 1.0.", gvf.ToString("#0.000"));
        okay = false;
      }

      if (flowSTAR < 0.6 || flowSTAR > 1.2)
      {
        errInfo.AddError("q* = {0} is out of range 0.6 <= q* <= 1.2.", flowSTAR.ToString("#0.000"));
        okay = false;
      }

      if (rhoSTAR < 1.0 || rhoSTAR > 200.0)
      {
        errInfo.AddError("rho* = {0} is out of range 25.0 <= rho* <= 200.0.", rhoSTAR.ToString("#0.000"));
        okay = false;
      }

      return okay;
    }
  }
}
