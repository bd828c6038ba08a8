/*
 * Computes two helico-axial correction factors, Ec and Eeta, from flowSTAR, rhoSTAR and alpha
 * using coefficients loaded from parameter sets. Init must run after FromXml has filled ParamSets:
 * it copies the scalar coefficients and the per-row correction tables into fields, and the two
 * factor methods then read only those fields. Both methods apply the same formula with their own
 * coefficient group, clamp rhoSTAR at 1000 and cap the result at 1.0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;
using System.Linq.Expressions;

namespace ZennoRen.MPP.MPPCorrectionCalc
{
  internal sealed class MPPCorrectionDef_HelicoAxial_LASpecific : MPPCorrectionDefBase, IMPPCorrectionDef
  {
    #region Fields
    /// <summary>
    /// These initial values are only fallbacks; Init overwrites each scalar from the EcFactor and
    /// EetaFactor sets, where a missing item throws and an item with no values gives 0.0.
    /// </summary>
    double EcFLa = 1.0;
    double EcFq1 = -0.0006;
    double EcFq2 = 1.6;
    double EcFq3 = 0.0348;
    double EcFq4 = 0.703;
    /// <summary>
    /// Parallel tables filled from the correction rows: index i of each array comes from the same
    /// row, and the Rho array must be ascending for pGetYVal to interpolate correctly.
    /// </summary>
    double[] EcCoeffRho;
    double[] EcCoeffE0;
    double[] EcCoeffE1;
    double[] EcCoeffE2;

    double EetaFLa = 1.0;
    double EetaFq1 = -0.0006;
    double EetaFq2 = 1.6;
    double EetaFq3 = 0.0348;
    double EetaFq4 = 0.703;
    double[] EetaCoeffRho;
    double[] EetaCoeffE0;
    double[] EetaCoeffE1;
    double[] EetaCoeffE2;
    #endregion

    public MPPCorrectionDef_HelicoAxial_LASpecific()
      : base()
    {
    }

    public void Init()
    {
      // FindParamSet returns null for an absent set, so Init relies on all four set types being
      // present.
      MPPParamSet paramSet = FindParamSet(MPPParamSetType.EcFactor);
      EcFLa = paramSet.GetDoubleValue("EcFLa");
      EcFq1 = paramSet.GetDoubleValue("EcFq1");
      EcFq2 = paramSet.GetDoubleValue("EcFq2");
      EcFq3 = paramSet.GetDoubleValue("EcFq3");
      EcFq4 = paramSet.GetDoubleValue("EcFq4");

      List<double> valuesRho = new List<double>();
      List<double> valuesE0 = new List<double>();
      List<double> valuesE1 = new List<double>();
      List<double> valuesE2 = new List<double>();

      paramSet = FindParamSet(MPPParamSetType.EcFactorCorrection);
      // Each row is read as rho followed by three coefficients, so every item needs at least four
      // values; when there are no rows, the arrays stay null.
      foreach (MPPParamItem paramItem in paramSet.ParamItems)
      {
        valuesRho.Add(paramItem.DoubleValues[0]);
        valuesE0.Add(paramItem.DoubleValues[1]);
        valuesE1.Add(paramItem.DoubleValues[2]);
        valuesE2.Add(paramItem.DoubleValues[3]);
      }
      if (valuesRho.Count > 0)
      {
        this.EcCoeffRho = valuesRho.ToArray();
        this.EcCoeffE0 = valuesE0.ToArray();
        this.EcCoeffE1 = valuesE1.ToArray();
        this.EcCoeffE2 = valuesE2.ToArray();
      }
      paramSet = FindParamSet(MPPParamSetType.EetaFactor);
      EetaFLa = paramSet.GetDoubleValue("EetaFLa");
      EetaFq1 = paramSet.GetDoubleValue("EetaFq1");
      EetaFq2 = paramSet.GetDoubleValue("EetaFq2");
      EetaFq3 = paramSet.GetDoubleValue("EetaFq3");
      EetaFq4 = paramSet.GetDoubleValue("EetaFq4");

      valuesRho.Clear();
      valuesE0.Clear();
      valuesE1.Clear();
      valuesE2.Clear();

      paramSet = FindParamSet(MPPParamSetType.EetaFactorCorrection);
      foreach (MPPParamItem paramItem in paramSet.ParamItems)
      {
        valuesRho.Add(paramItem.DoubleValues[0]);
        valuesE0.Add(paramItem.DoubleValues[1]);
        valuesE1.Add(paramItem.DoubleValues[2]);
        valuesE2.Add(paramItem.DoubleValues[3]);
      }
      if (valuesRho.Count > 0)
      {
        this.EetaCoeffRho = valuesRho.ToArray();
        this.EetaCoeffE0 = valuesE0.ToArray();
        this.EetaCoeffE1 = valuesE1.ToArray();
        this.EetaCoeffE2 = valuesE2.ToArray();
      }
    }

    #region IMPPCorrectionDef members
    public bool GetEcFactor(double flowSTAR, double rhoSTAR, double alpha, double rhoRef, ref double EcFactor, ErrorInfo errInfo)
    {
      // core specific params has to have four values per row because of the Q-Flow structure of the data tables

      if (rhoSTAR < 1.0)
      {
        errInfo.AddError("rhoSTAR(={0}) < 1.0", rhoSTAR.ToString("#0.0000"));
        EcFactor = 1.0;
        return false;
      }

      double Cq;
      double Dq;
      double BETASTAR;
      double QsternFactor = 0.0;
      double SigmaSTAR = 0.0;
      double A = 0.0;
      double B = 0.0;
      double C = 0.0;
      double Fint = 1.0;

      Cq = EcFq1 * rhoSTAR + EcFq2;
      Dq = EcFq3 * Math.Log(rhoSTAR) + EcFq4;
      BETASTAR = alpha / Dq;   // for radial pump is nominal BETA = alfa. For Axial not-optimal off-shore config. can occur sligth differences

      // if rho* is bigger than 1000, effect of substitution of rho* by fixed value of 1000 [10^6 g/m^3]
      double rhoStarForQStern = 1.0;
      // Values below 1 have already returned, so this only clamps large values: a rhoSTAR of 2500
      // is treated as 1000 here and in the table lookups.
      if (rhoSTAR >= 1.0 && rhoSTAR <= 1000.0) rhoStarForQStern = rhoSTAR;
      else rhoStarForQStern = 1000.0;

      QsternFactor = Math.Pow((1.0 - alpha), 0.5) * Math.Pow(alpha, 3.0) * Dq * Cq * Math.Log(rhoStarForQStern);
      // The flow term (1 - flowSTAR) * flowSTAR is zero at 0 and 1 and largest at 0.5, so
      // SigmaSTAR equals 1 at both ends.
      SigmaSTAR = 1 + QsternFactor * (1.0 - flowSTAR) * flowSTAR * this.EcFLa;
      // A, B and C are interpolated against the clamped rho; a rho above the last table entry
      // gives 0.0 for each.
      A = pGetYVal(rhoStarForQStern, this.EcCoeffRho, this.EcCoeffE0);
      B = pGetYVal(rhoStarForQStern, this.EcCoeffRho, this.EcCoeffE1);
      C = pGetYVal(rhoStarForQStern, this.EcCoeffRho, this.EcCoeffE2);
      Fint = (Math.Pow((1 - alpha), A) + (1 / Math.Pow((alpha + (Math.Pow((1 - alpha), B) * rhoStarForQStern)), C)));
      double Corrig = SigmaSTAR * Fint;
      // Above 1000 the result is scaled down in proportion, so a rhoSTAR of 2000 halves it. The
      // final cap keeps the factor at or below 1.0.
      if (rhoSTAR > 1000.0) Corrig = Corrig * 1000.0 / rhoSTAR;
      if (Corrig > 1.0) Corrig = 1.0;

      EcFactor = Corrig;

      return true;
    }

    /// <summary>
    /// Same steps as GetEcFactor but with the Eeta coefficients and tables; the two methods share
    /// no code, so a change to one must be repeated in the other.
    /// </summary>
    public bool GetEetaFactor(double flowSTAR, double rhoSTAR, double alpha, double rhoRef, ref double EetaFactor, ErrorInfo errInfo)
    {
      // core specific params has to have four values per row because of the Q-Flow structure of the data tables

      if (rhoSTAR < 1.0)
      {
        errInfo.AddError("rhoSTAR(={0}) < 1.0", rhoSTAR.ToString("#0.0000"));
        EetaFactor = 1.0;
        return false;
      }

      double Dq;
      double BETASTAR;
      double QsternFactor = 0.0;
      double SigmaSTAR = 0.0;
      double A = 0.0;
      double B = 0.0;
      double C = 0.0;
      double Fint = 1.0;

      // For Eta factor change
      Dq = this.EetaFq3 * Math.Log(rhoSTAR) + this.EetaFq4;
      BETASTAR = alpha / Dq;   // for radial pump is nominal BETA = alfa. For Axial not-optimal off-shore config. can occur sligth differences
      double Cq = EetaFq1 * rhoSTAR + EetaFq2;

      // if rho* is bigger than 1000, effect of substitution of rho* by fixed value of 1000 [10^6 g/m^3]
      double rhoStarForQStern = 1.0;
      if (rhoSTAR >= 1.0 && rhoSTAR <= 1000.0) rhoStarForQStern = rhoSTAR;
      else rhoStarForQStern = 1000.0;

      QsternFactor = Math.Pow(1 - alpha, 0.5) * Math.Pow(alpha, 3.0) * Dq * Cq * Math.Log(rhoStarForQStern);
      SigmaSTAR = 1 + QsternFactor * (1 - flowSTAR) * flowSTAR * EetaFLa;
      A = pGetYVal(rhoStarForQStern, this.EetaCoeffRho, this.EetaCoeffE0);
      B = pGetYVal(rhoStarForQStern, this.EetaCoeffRho, this.EetaCoeffE1);
      C = pGetYVal(rhoStarForQStern, this.EetaCoeffRho, this.EetaCoeffE2);

      Fint = (Math.Pow((1 - alpha), A) + (1/Math.Pow((alpha + (Math.Pow((1 - alpha), B) * rhoStarForQStern)), C)));
      double Corrig = SigmaSTAR * Fint;
      if (rhoSTAR > 1000.0) Corrig = Corrig * 1000.0 / rhoSTAR;
      if (Corrig > 1.0) Corrig = 1.0;

      EetaFactor = Corrig;

      return true;
    }

    /// <summary>
    /// Piecewise-linear lookup: it finds the first index from 1 upward whose x is at least xVal and
    /// interpolates on the segment before it. For x {1, 10, 100} and y {0, 0.5, 1}, an xVal of 50
    /// stops at index 2 with slope 0.5/90, giving 0.5 + 40 * 0.5/90 ≈ 0.722. Values below the
    /// second entry use the first segment; values above the last entry, or tables with fewer than
    /// two rows, give 0.0.
    /// </summary>
    private double pGetYVal(double xVal, double[] xValues, double[] yValues)
    {
      int found = 0;
      for (int i = 1; i < xValues.Length; i++)
      {
        if (xValues[i] >= xVal)
        {
          found = i;
          break;
        }
      }
      if (found > 0)
      {
        double slope = (yValues[found] - yValues[found - 1]) / (xValues[found] - xValues[found - 1]);
        return slope * (xVal - xValues[found - 1]) + yValues[found - 1];
      }
      return 0.0;
    }

    /// <summary>
    /// Performs no range checks and always reports success.
    /// </summary>
    public bool VerifyValueRanges(double gvf, double flowSTAR, double rhoSTAR, ErrorInfo errInfo)
    {
      return true;
    } 
    #endregion
  }
}
