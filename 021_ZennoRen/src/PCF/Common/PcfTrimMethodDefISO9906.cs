/*
 * Computes trimming parameters for a pump curve set according to ISO 9906. It checks that the
 * requested trim method is ISO 9906. A trim of 0.01 percent or less is treated as untrimmed.
 * Otherwise it derives a mean reference diameter from the impellers and turns the trim percentage
 * into head and efficiency factors. Failures are reported as false, with details in an optional
 * ErrorInfo. It does not support finding the trim required for a design point. GetPumpTypeNumberK
 * is a separate static helper for a type number.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// IPcfTrimMethodDef for trimming according to ISO 9906
    /// </summary>
    internal class PcfTrimMethodDefISO9906 : IPcfTrimMethodDef, IXmlIO
    {
        public PcfTrimMethodDefISO9906()
        {
        }

        public PcfTrimMethod TrimMethod
        {
            get { return PcfTrimMethod.ISO9906; }
        }

        public bool InitFixedCurveSetCalcParamsTrimming(PcfPumpCurveSet sourceCurveSet, PcfPumpCurveSetCalcParams curveSetCalcParams, ErrorInfo errInfo)
        {
            // A method mismatch is reported through errInfo when one is given, and the params are
            // left untouched.
            if (this.TrimMethod != curveSetCalcParams.AppliedCurveTrimming.TrimMethod)
            {
                if (errInfo != null)
                {
                    errInfo.AddError("TrimMethod = {0} and required curveSetCalcParams.AppliedCurveTrimming.TrimMethod = {1} do not match.", this.TrimMethod, curveSetCalcParams.AppliedCurveTrimming.TrimMethod);
                }
                return false;
            }

            // trimmed curve set calc params
            double trimPercent = curveSetCalcParams.AppliedTrimSourceCurveSetPercent;
            // Trims of 0.01 percent or less in either direction count as none, so the untrimmed
            // parameters are set and the call succeeds.
            if (System.Math.Abs(trimPercent) <= 0.01)
            {
                curveSetCalcParams.InitTrimParametersUntrimmed();
                return true;
            }

            try
            {
                // calculate parameters for trimming according to ISO 9906
                // ISO 9906 Cl. 5.4
                double D_ISO = 0.0;
                PcfPumpImpeller impeller = null;
                // Stage 1 uses the NPSH impeller and all later stages use the head impeller. Each
                // stage adds sqrt((D1² + D0²) / 2), for example D1 = 120 and D0 = 80 add about
                // 101.98, and the sum is then averaged over StageNumber. With a StageNumber of 0
                // the loop does not run and 0/0 gives NaN, not an exception.
                for (int i = 1; i <= sourceCurveSet.StageNumber; i++)
                {
                    if (i == 1)
                    {
                        impeller = sourceCurveSet.NpshImpeller;
                    }
                    else
                    {
                        impeller = sourceCurveSet.HeadImpeller;
                    }
                    D_ISO += System.Math.Sqrt((impeller.D1 * impeller.D1 + impeller.D0 * impeller.D0) / 2.0);
                }
                D_ISO /= sourceCurveSet.StageNumber;

                // The absolute trim is used here, so +10 and −10 both give a factor of 0.9 and
                // differ only by the inversion below.
                double xxx               = (1.0 - System.Math.Abs(trimPercent) / 100);
                double D2Full            = sourceCurveSet.HeadImpeller.D2Full;
                double trimmedD2Full     = xxx * D2Full;

                // For example, with D2Full = 300, trim = 10 and D_ISO = 100, the trimmed diameter
                // is 270, X = sqrt((72900 − 10000) / (90000 − 10000)) ≈ 0.8867 and Y = X² ≈
                // 0.7863. A trimmed diameter below D_ISO makes Math.Sqrt return NaN, not throw.
                curveSetCalcParams.TrimFactorHeadX = System.Math.Sqrt((trimmedD2Full * trimmedD2Full - D_ISO * D_ISO) / (D2Full * D2Full - D_ISO * D_ISO));
                curveSetCalcParams.TrimFactorHeadY = curveSetCalcParams.TrimFactorHeadX * curveSetCalcParams.TrimFactorHeadX;

                if (trimPercent < 0)
                {
                    // A negative trim inverts both factors, so −10 gives X ≈ 1.1278 and Y ≈ 1.2719
                    // for the numbers above.
                    curveSetCalcParams.TrimFactorHeadX = 1 / curveSetCalcParams.TrimFactorHeadX;
                    curveSetCalcParams.TrimFactorHeadY = 1 / curveSetCalcParams.TrimFactorHeadY;
                }

                // trimming is also applied to the efficiency
                curveSetCalcParams.EtaTrimDropPercent = 0.0;
                // Efficiency reuses the head X factor, with no Y scaling and no percentage drop.
                curveSetCalcParams.TrimFactorEtaX     = curveSetCalcParams.TrimFactorHeadX;
                curveSetCalcParams.TrimFactorEtaY     = 1.0;

                return true;
            }
            catch (Exception ex)
            {
                // Only thrown exceptions reach here, such as a missing impeller. The NaN results
                // above pass through and the method still returns true.
                if (errInfo != null)
                {
                    errInfo.AddException(ex);
                }
                return false;
            }
        }
        public bool GetRequiredTrimDesignPoint(PcfPumpCurveSet sourceCurveSet, double refFlowDesignPoint, double refHeadDesignPoint, double d2Full, ref double trimPercent, ErrorInfo errInfo)
        {
            // Every call throws, whatever the arguments.
            throw new NotSupportedException("Required trim for a design point is not supported by trim method ISO9906.");
        }
        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }
        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
            {
                return;
            }

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        public static double GetPumpTypeNumberK(double nqBEP, double gravity)
        {
            // http://en.wikipedia.org/wiki/Specific_speed
            double kS = 0.0;
            // Returns 0 unless both the specific speed and gravity are positive. Otherwise the
            // result is nqBEP · 2π / (60 · gravity^0.75).
            if (nqBEP > 0.0 && gravity > 0.0)
            {
                kS = nqBEP * 2 * System.Math.PI / (60 * System.Math.Pow(gravity, 0.75));
            }
            return kS;
        }
    }
}
