/*
 * Implements the pump-specific trimming method. It uses head parameters A and B and two sets of
 * quadratic efficiency coefficients: AQ gives the efficiency X factor and AE the efficiency Y
 * factor. InitFixedCurveSetCalcParamsTrimming turns a trim percentage into head and efficiency
 * trim factors written into a calc-params object. GetRequiredTrimDesignPoint works the other way,
 * finding the trim percentage whose trimmed head curve passes through a given design point. Only
 * the Persist-marked parameters round-trip through XML.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfTrimMethodDefPumpSpecific : IPcfTrimMethodDef, IXmlIO
    {
        private double m_HeadTrimParamA;
        private double m_HeadTrimParamB;
        private double m_EtaTrimParamAQ0;
        private double m_EtaTrimParamAQ1;
        private double m_EtaTrimParamAQ2;
        private double m_EtaTrimParamAE0;
        private double m_EtaTrimParamAE1;
        private double m_EtaTrimParamAE2;

        public PcfTrimMethodDefPumpSpecific()
        {
        }

        /// <summary>
        /// Fixed to PumpSpecific and not persisted. InitFixedCurveSetCalcParamsTrimming compares it
        /// with the calc params' trimming method.
        /// </summary>
        public PcfTrimMethod TrimMethod
        {
            get { return PcfTrimMethod.PumpSpecific; }
        }

        [Persist]
        public double HeadTrimParamA
        {
            get { return m_HeadTrimParamA; }
            set { m_HeadTrimParamA = value; }
        }

        [Persist]
        public double HeadTrimParamB
        {
            get { return m_HeadTrimParamB; }
            set { m_HeadTrimParamB = value; }
        }

        [Persist]
        public double EtaTrimParamAQ0
        {
            get { return m_EtaTrimParamAQ0; }
            set { m_EtaTrimParamAQ0 = value; }
        }

        [Persist]
        public double EtaTrimParamAQ1
        {
            get { return m_EtaTrimParamAQ1; }
            set { m_EtaTrimParamAQ1 = value; }
        }

        [Persist]
        public double EtaTrimParamAQ2
        {
            get { return m_EtaTrimParamAQ2; }
            set { m_EtaTrimParamAQ2 = value; }
        }

        [Persist]
        public double EtaTrimParamAE0
        {
            get { return m_EtaTrimParamAE0; }
            set { m_EtaTrimParamAE0 = value; }
        }

        [Persist]
        public double EtaTrimParamAE1
        {
            get { return m_EtaTrimParamAE1; }
            set { m_EtaTrimParamAE1 = value; }
        }

        [Persist]
        public double EtaTrimParamAE2
        {
            get { return m_EtaTrimParamAE2; }
            set { m_EtaTrimParamAE2 = value; }
        }

        /// <summary>
        /// Fails with an error message if the calc params' trimming method is not PumpSpecific.
        /// Both the error path and the near-zero-trim path return before any coefficient is used.
        /// </summary>
        public bool InitFixedCurveSetCalcParamsTrimming(PcfPumpCurveSet sourceCurveSet, PcfPumpCurveSetCalcParams curveSetCalcParams, ErrorInfo errInfo)
        {
            if (this.TrimMethod != curveSetCalcParams.AppliedCurveTrimming.TrimMethod)
            {
                if (errInfo != null)
                {
                    errInfo.AddError("TrimMethod = {0} and required curveSetCalcParams.AppliedCurveTrimming.TrimMethod = {1} do not match.", this.TrimMethod, curveSetCalcParams.AppliedCurveTrimming.TrimMethod);
                }

                return false;
            }

            double appliedTrimSourcePercent = curveSetCalcParams.AppliedTrimSourceCurveSetPercent;
            // An absolute trim of 0.01 percent or less resets the calc params to untrimmed and
            // counts as success.
            if (Math.Abs(appliedTrimSourcePercent) <= 0.01)
            {
                curveSetCalcParams.InitTrimParametersUntrimmed();
                return true;
            }

            try
            {
                // normalized trim percent
                double nt = 1.0 - Math.Abs(appliedTrimSourcePercent)/100.0;

                // The head X factor is linear in nt and the Y factor is its squared form. With A =
                // B = 0 and 10 percent trim, nt = 0.9, X = 0.9 and Y = 0.81. With A = 0.2, X =
                // 1.2*0.9 - 0.2 = 0.88.
                curveSetCalcParams.TrimFactorHeadX = (1.0 + this.HeadTrimParamA)*nt - this.HeadTrimParamA;
                curveSetCalcParams.TrimFactorHeadY = Math.Pow((1.0 + this.HeadTrimParamB)*nt - this.HeadTrimParamB, 2.0);

                if (appliedTrimSourcePercent < 0.0) // This is actually an untrim.
                {
                    // The absolute value was used above, so an untrim of 10 percent with A = 0
                    // gives X = 1/0.9 ≈ 1.111.
                    curveSetCalcParams.TrimFactorHeadX = 1.0/curveSetCalcParams.TrimFactorHeadX;
                    curveSetCalcParams.TrimFactorHeadY = 1.0/curveSetCalcParams.TrimFactorHeadY;
                }

                // For the efficiency trimm factors, still use the total trimm applied to the impeller
                // to determine the efficiency.
                appliedTrimSourcePercent = curveSetCalcParams.AppliedTrimD2FullPercent < 0.0
                                                    ? (sourceCurveSet.TrimFactorD2Full - 1.0)*100.0
                                                    : curveSetCalcParams.AppliedTrimSourceCurveSetPercent;

                // When the full-diameter percentage is negative, the efficiency percentage comes
                // from the source set's TrimFactorD2Full instead. For example, 0.95 gives (0.95 -
                // 1)*100 = -5, so nt = 0.95 and the inversion below applies.
                nt = 1.0 - Math.Abs(appliedTrimSourcePercent)/100.0;

                // Each efficiency factor is the quadratic at nt divided by the same quadratic at
                // nt = 1, so zero trim gives 1. With coefficients (0, 1, 0), the factor equals nt.
                // A coefficient sum of 0 yields infinity or NaN for doubles rather than an
                // exception.
                curveSetCalcParams.TrimFactorEtaX = (this.EtaTrimParamAQ2*nt*nt + this.EtaTrimParamAQ1*nt + this.EtaTrimParamAQ0)
                    / (this.EtaTrimParamAQ2 + this.EtaTrimParamAQ1 + this.EtaTrimParamAQ0);

                curveSetCalcParams.TrimFactorEtaY = (this.EtaTrimParamAE2*nt*nt + this.EtaTrimParamAE1*nt + this.EtaTrimParamAE0)
                    / (this.EtaTrimParamAE2 + this.EtaTrimParamAE1 + this.EtaTrimParamAE0);

                if (appliedTrimSourcePercent < 0.0) // This is actually an untrim.
                {
                    curveSetCalcParams.TrimFactorEtaX = 1.0/curveSetCalcParams.TrimFactorEtaX;
                    curveSetCalcParams.TrimFactorEtaY = 1.0/curveSetCalcParams.TrimFactorEtaY;
                }

                double bepEtaSource = sourceCurveSet.EtaBEPBU;
                // The drop is measured in efficiency percentage points. For example, an efficiency
                // Y factor of 0.98 with a source BEP efficiency of 0.8 gives (0.02)*0.8*100 = 1.6.
                curveSetCalcParams.EtaTrimDropPercent = (1.0 - curveSetCalcParams.TrimFactorEtaY) * bepEtaSource * 100.0;
                curveSetCalcParams.EtaTrimXOffset = 0.0;
            }
            catch (Exception ex)
            {
                // Factors written before the exception stay in the calc params; the caller only
                // sees false, plus the exception in errInfo when one is given.
                if (errInfo != null)
                {
                    errInfo.AddException(ex);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Inverts the head trim law. For each sampled flow Q on the full-diameter head curve, nt
        /// solves the design flow ratio Qd/Q, and the point stores the full-diameter head that
        /// would scale down to the design head. Where this curve crosses the real head curve, nt is
        /// recovered and converted into a percentage. trimPercent is written only on success.
        /// </summary>
        public bool GetRequiredTrimDesignPoint(PcfPumpCurveSet sourceCurveSet, double refFlowDesignPoint,
                                                    double refHeadDesignPoint, double d2Full, 
                                                    ref double trimPercent, ErrorInfo errInfo)
        {
            try
            {
                XYCurve refHeadD2FullXYCurve = PcfTrimMethodDefSupport.GetHeadD2FullXYCurve(sourceCurveSet, this.TrimMethod, errInfo);
                if (refHeadD2FullXYCurve == null)
                {
                    return false;
                }

                double normTrimAppliedX = 0.0;
                double headTrimFactorY = 0.0;
                // Samples flows across the reference curve's X range.
                double[] flowArr = MathLib.GetIntervalArray(refHeadD2FullXYCurve.XMin, refHeadD2FullXYCurve.XMax, 100);
                XYArray trimCurveArr = new XYArray(100);

                for (int i = 0; i < flowArr.Length; i++)
                {
                    // Non-positive flows are stored as (0,0) so that no division by zero occurs.
                    if (flowArr[i] > 0.0)
                    {
                        normTrimAppliedX = (refFlowDesignPoint / flowArr[i] + this.HeadTrimParamA) / (1.0 + this.HeadTrimParamA);
                        headTrimFactorY = refHeadDesignPoint / Math.Pow((1.0 + this.HeadTrimParamB) * normTrimAppliedX - this.HeadTrimParamB, 2.0);

                        trimCurveArr.AddXYPair(flowArr[i], headTrimFactorY);
                    }
                    else
                    {
                        trimCurveArr.AddXYPair(0.0, 0.0);
                    }
                }

                double resultX = 0.0;
                double resultY = 0.0;

                // Without an intersection, the method reports an error and returns false, leaving
                // trimPercent unchanged.
                if (!refHeadD2FullXYCurve.IntersectXYArray(trimCurveArr, ref resultX, ref resultY))
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("Cannot get intersection point on refHeadD2FullXYCurve.");
                    }

                    return false;
                }

                // Recovers nt from the intersection head. With B = 0, a design head of 81 and an
                // intersection head of 100, sqrt(0.81) = 0.9, so trimD2 = 0.9*d2Full.
                double trimD2 = d2Full * ((Math.Sqrt(refHeadDesignPoint / resultY) + this.HeadTrimParamB) / (1.0 + this.HeadTrimParamB));
                // That example gives (1 - 0.9)*100 = 10 percent. A trimmed diameter above d2Full
                // would give a negative percentage.
                trimPercent = (d2Full - trimD2) / d2Full * 100.0;
            }
            catch (Exception ex)
            {
                if (errInfo != null)
                {
                    errInfo.AddException(ex);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes only the Persist-marked parameters. Exceptions other than PcfPumpException are
        /// wrapped in one.
        /// </summary>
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

        /// <summary>
        /// A null element leaves the parameters unchanged. Exceptions other than PcfPumpException
        /// are wrapped in one.
        /// </summary>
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
    }
}
