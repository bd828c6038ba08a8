/*
 * Implements the SPHO trim law for pump curve sets. pCalcAndCheckExponents turns NqBEP into two
 * trim exponents using the four constants and clamps them to fixed ranges.
 * InitFixedCurveSetCalcParamsTrimming uses those exponents to turn a trim percent into head
 * scaling factors, then hands efficiency trimming to PcfCalc_Trimming_1004004 with the persisted
 * eta settings. GetRequiredTrimDesignPoint runs the law in reverse: it finds the impeller
 * diameter, and from it the trim percent, that passes the head curve through a given design point.
 * ToXml and FromXml pass the whole object to XmlLib.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Represents the <i>PcfTrimMethod.SPHO</i> trim method definition.
    /// </summary>
    internal class PcfTrimMethodDefSPHO: IPcfTrimMethodDef, IXmlIO
    {
        /// <summary>
        /// The constant used in trimming calculation.
        /// </summary>
        public const double SPHO_TRIMCONST_A = 0.00529412;

        /// <summary>
        /// The constant used in trimming calculation.
        /// </summary>
        public const double SPHO_TRIMCONST_B = 0.894118;

        /// <summary>
        /// The constant used in trimming calculation.
        /// </summary>
        public const double SPHO_TRIMCONST_C = 0.0075;

        /// <summary>
        /// The constant used in trimming calculation.
        /// </summary>
        public const double SPHO_TRIMCONST_D = 1.85;

        /// <summary>
        /// m_TrimMethodEtaDrop.
        /// </summary>
        private PcfTrimMethodEtaDrop m_TrimMethodEtaDrop;

        /// <summary>
        /// m_RefEtaTrimDropPercent.
        /// </summary>
        private double m_RefEtaTrimDropPercent;

        /// <summary>
        /// m_RefEtaTrimDropDiamRedPercent.
        /// </summary>
        private double m_RefEtaTrimDropDiamRedPercent;

        /// <summary>
        /// m_EtaTrimXOffsetAutoCalc.
        /// </summary>
        private bool   m_EtaTrimXOffsetAutoCalc = true;

        /// <summary>
        /// m_FixEtaTrimXOffset.
        /// </summary>
        private double m_FixEtaTrimXOffset;


        /// <summary>
        /// Constructor of class PcfTrimMethodDefSPHO.
        /// </summary>
        public PcfTrimMethodDefSPHO()
        { }


        /// <summary>
        /// The TrimMethod.
        /// </summary>
        public PcfTrimMethod TrimMethod
        {
            get
            {
                // Fixed for this class; InitFixedCurveSetCalcParamsTrimming refuses any params
                // whose applied trimming names a different method.
                return PcfTrimMethod.SPHO;
            }
        }

        /// <summary>
        /// Gets the TrimMethodEtaDrop.
        /// </summary>
        [Persist]
        public PcfTrimMethodEtaDrop TrimMethodEtaDrop
        {
            get { return m_TrimMethodEtaDrop;  }
            set  { m_TrimMethodEtaDrop = value; }
        }

        /// <summary>
        /// Gets the RefEtaTrimDropPercent.
        /// </summary>
        [Persist]
        public double RefEtaTrimDropPercent
        {
            get { return m_RefEtaTrimDropPercent; }
            set { m_RefEtaTrimDropPercent = value; }
        }

        /// <summary>
        /// Gets the RefEtaTrimDropDiamRedPercent.
        /// </summary>
        [Persist]
        public double RefEtaTrimDropDiamRedPercent
        {
            get { return m_RefEtaTrimDropDiamRedPercent; }
            set { m_RefEtaTrimDropDiamRedPercent = value; }
        }

        /// <summary>
        /// Gets the EtaTrimXOffsetAutoCalc.
        /// </summary>
        [Persist]
        public bool EtaTrimXOffsetAutoCalc
        {
            // Defaults to true through the field initializer, so a new instance or a FromXml call
            // on a null element keeps auto-calculation on.
            get { return m_EtaTrimXOffsetAutoCalc; }
            set { m_EtaTrimXOffsetAutoCalc = value; }
        }

        /// <summary>
        /// Gets the FixEtaTrimXOffset.
        /// </summary>
        [Persist]
        public double FixEtaTrimXOffset
        {
            // Passed unchanged, together with EtaTrimXOffsetAutoCalc, to the eta trimming step.
            get { return m_FixEtaTrimXOffset; }
            set { m_FixEtaTrimXOffset = value; }
        }


        #region Methods



        /// <summary>
        /// Initializes PcfPumpCurveSetCalcParams target.
        /// </summary>
        /// <param name="sourceCurveSet">sourceCurveSet.</param>
        /// <param name="curveSetCalcParams">curveSetCalcParams.</param>
        /// <param name="errInfo">errInfo.</param>
        /// <returns>Success.</returns>
        public bool InitFixedCurveSetCalcParamsTrimming(PcfPumpCurveSet sourceCurveSet, PcfPumpCurveSetCalcParams curveSetCalcParams, ErrorInfo errInfo)
        {
            // CHECK PARAMETER(s)
            if (this.TrimMethod != curveSetCalcParams.AppliedCurveTrimming.TrimMethod)
            {
                // errInfo is optional throughout this class; with null, problems are only
                // signalled by the false return.
                if (errInfo != null)
                    errInfo.AddError(
                        "TrimMethod = {0} and required curveSetCalcParams.AppliedCurveTrimming.TrimMethod = {1} do not match.",
                        this.TrimMethod, curveSetCalcParams.AppliedCurveTrimming.TrimMethod);
                return false;
            }


            // INITIALIZE TRIM PARAMETER
            double sourceCurveSetPercent = curveSetCalcParams.AppliedTrimSourceCurveSetPercent;
            // A percent within ±0.01 counts as no trim. For example, 0.005 resets the params to
            // untrimmed and returns true without computing exponents.
            if (Math.Abs(sourceCurveSetPercent) <= 0.01)
            {
                // TRIMMING IS NEUTRAL!
                curveSetCalcParams.InitTrimParametersUntrimmed();
                return true;
            }


            try
            {
                double trimExpN1 = 0.0;
                double trimExpN2 = 0.0;
                // pCalcAndCheckExponents returns false only after it has caught an exception; when
                // it clamps out-of-range exponents it still returns true.
                if (!this.pCalcAndCheckExponents(sourceCurveSet.NqBEP, ref trimExpN1, ref trimExpN2, errInfo) &&
                    ((errInfo == null) || !errInfo.HasErrors))
                {
                    return false;
                }


                // Worked example: 10 percent gives a base of 0.9. With NqBEP = 40, expN1 ≈ 1.1059
                // and expN2 = 2.15, so the X factor is 0.9^1.1059 ≈ 0.890 and the Y factor is
                // 0.9^2.15 ≈ 0.797.
                double trimCorrSourceCurveSetPercent = 1.0 - Math.Abs(sourceCurveSetPercent) / 100.0;
                curveSetCalcParams.TrimFactorHeadX = Math.Pow(trimCorrSourceCurveSetPercent, trimExpN1);
                curveSetCalcParams.TrimFactorHeadY = Math.Pow(trimCorrSourceCurveSetPercent, trimExpN2);


                // A negative percent uses the same magnitude but inverts both factors. For -10
                // percent in the example above, the X factor becomes 1/0.890 ≈ 1.124, which scales
                // the curves up.
                if (sourceCurveSetPercent < 0)
                {
                    curveSetCalcParams.TrimFactorHeadX = 1.0 / curveSetCalcParams.TrimFactorHeadX;
                    curveSetCalcParams.TrimFactorHeadY = 1.0 / curveSetCalcParams.TrimFactorHeadY;
                }

                // The head factors are already stored on curveSetCalcParams at this point, so the
                // method's result is whatever the eta initialisation returns.
                return PcfCalc_Trimming_1004004.InitCurveSetCalcParamsTrimmingEta(
                    TrimMethodEtaDrop,
                    RefEtaTrimDropPercent,
                    RefEtaTrimDropDiamRedPercent,
                    EtaTrimXOffsetAutoCalc,
                    FixEtaTrimXOffset,
                    sourceCurveSet,
                    curveSetCalcParams,
                    errInfo);

            }
            catch
            (Exception e)
            {
                // Exceptions are not rethrown; they are recorded in errInfo when one is given and
                // turned into a false return.
                if (errInfo != null)
                    errInfo.AddException(e);
                return false;
            }
        }


        /// <summary>
        /// Gets the required trim design point.
        /// </summary>
        /// <param name="sourceCurveSet">sourceCurveSet.</param>
        /// <param name="refFlowDesignPoint">refFlowDesignPoint.</param>
        /// <param name="refHeadDesignPoint">refHeadDesignPoint.</param>
        /// <param name="d2Full">d2Full.</param>
        /// <param name="trimPercent">returned trimPercent.</param>
        /// <param name="errInfo">errInfo.</param>
        /// <returns>Success.</returns>
        public bool GetRequiredTrimDesignPoint(PcfPumpCurveSet sourceCurveSet, double refFlowDesignPoint, double refHeadDesignPoint, double d2Full, ref double trimPercent, ErrorInfo errInfo)
        {
            try
            {
                // The curve is taken at full diameter; a null result ends the method with false.
                XYCurve refHeadD2FullXYCurve = PcfTrimMethodDefSupport.GetHeadD2FullXYCurve(
                    sourceCurveSet, this.TrimMethod, errInfo);
                if (refHeadD2FullXYCurve == null)
                    return false;



                double trimExpN1 = 0.0;
                double trimExpN2 = 0.0;
                if (!this.pCalcAndCheckExponents(sourceCurveSet.NqBEP, ref trimExpN1, ref trimExpN2, errInfo) &&
                    ((errInfo == null) || !errInfo.HasErrors))
                {
                    return false;
                }



                double z = 0.0;
                double n = 0.0;




                // Samples the flow span of the full-diameter head curve. The samples are used to
                // build a second curve that intersects it.
                double[] xRange = MathLib.GetIntervalArray(refHeadD2FullXYCurve.XMin, refHeadD2FullXYCurve.XMax, 100);
                XYArray powerCurve = new XYArray(100);
                int i;
                for (i=0; i<xRange.Length; i++)
                {
                    if (xRange[i] > 0.0)
                    {
                        // For each flow x, z is the diameter ratio that maps the design flow onto
                        // x, from Qdesign = x·z^n1. n is then the full-diameter head whose trimmed
                        // value equals the design head. powerCurve is the set of full-diameter
                        // points that the trim law carries onto the design point.
                        z = Math.Pow((refFlowDesignPoint / xRange[i]), 1.0 / trimExpN1);
                        n = refHeadDesignPoint / (Math.Pow(z, trimExpN2));
                        powerCurve.AddXYPair(xRange[i], n);
                    }
                    else
                    {
                        // A flow of zero or less would break the division and the power, so a
                        // (0,0) point stands in its place.
                        powerCurve.AddXYPair(0.0, 0.0);
                    }
                }


                double xIntersect = 0.0;
                double yIntersect = 0.0;
                // The crossing is the full-diameter operating point that trimming moves onto the
                // design point. If there is no crossing, the method adds an error and returns
                // false.
                if (!refHeadD2FullXYCurve.IntersectXYArray(powerCurve, ref xIntersect, ref yIntersect))
                {
                    if (errInfo != null)
                        errInfo.AddError(
                            "Cannot get intersection point on refHeadD2FullXYCurve.");
                    return false;
                }
                // Worked example: d2Full = 300, design head 80, yIntersect 100, n2 = 2. This gives
                // d2Required = 300·0.8^0.5 ≈ 268.33 and trimPercent ≈ 10.56.
                double d2Required = d2Full * Math.Pow((refHeadDesignPoint / yIntersect), 1.0 / trimExpN2);
                trimPercent = ((d2Full - d2Required) / d2Full) * 100.0;

                
                return true;
            }
            catch
            (Exception e)
            {
                if (errInfo != null)
                    errInfo.AddException(e);
                return false;
            }

        }

        /// <summary>
        /// Both exponents rise linearly with nqBEP. They are clamped as a pair, so both are reset
        /// even when only one is out of range. Below about NqBEP 20 they become 1.0 and 2.0; for
        /// example, NqBEP 10 gives expN1 ≈ 0.947. Above about 208.9, where expN1 passes 2.0, they
        /// become 2.0 and 3.5.
        /// </summary>
        private bool pCalcAndCheckExponents(double nqBEP, ref double expN1, ref double expN2, ErrorInfo errInfo)
        {
            try
            {
                expN1 = PcfTrimMethodDefSPHO.SPHO_TRIMCONST_A * nqBEP + PcfTrimMethodDefSPHO.SPHO_TRIMCONST_B;
                expN2 = PcfTrimMethodDefSPHO.SPHO_TRIMCONST_C * nqBEP + PcfTrimMethodDefSPHO.SPHO_TRIMCONST_D;
                if ((expN1 < 1.0) || (expN2 < 2.0))
                {
                    // Clamping is reported through AddMessage rather than AddError, so it does not
                    // stop the calculation.
                    if (errInfo != null)
                        errInfo.AddMessage(
                            "nqBEP = {0} is below specified range for Trimlaw SPHO." + 
                            "<NL>expN1 is set to 1.0 and expN2 is set to 2.0.",
                            nqBEP);
                    expN1 = 1.0;
                    expN2 = 2.0;
                }
                else if ((expN1 > 2.0) || (expN2 > 3.5))
                {
                    if (errInfo != null)
                        errInfo.AddMessage(
                            "nqBEP = {0} is above specified range for Trimlaw SPHO." +
                            "<NL>expN1 is set to 2.0 and expN2 is set to 3.5.",
                            nqBEP);
                    expN1 = 2.0;
                    expN2 = 3.5;
                }

                return true;
            }
            catch
            (Exception e)
            {
                if (errInfo != null)
                    errInfo.AddException(e);
                return false;
            }
        }
        #endregion



        #region IXmlIO METHODS

        /// <summary>
        /// Writes this PcfTrimMethodDefSPHO instance to the specified xElement.
        /// </summary>
        /// <param name="xElement">Parent xElement.</param>
        /// <exception cref="System.ArgumentNullException">xElement is null.</exception>
        /// <exception cref="System.ArgumentException">xElement.OwnerDocument is null.</exception>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // Any exception from XmlLib that is not a PcfPumpException is wrapped in one, so
                // callers deal with a single exception type.
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new PcfPumpException(e);
            }
        }

        /// <summary>
        /// Reads this PcfTrimMethodDefSPHO instance from the specified xElement.
        /// </summary>
        /// <param name="xElement">Parent xElement.</param>
        /// <exception cref="System.ArgumentNullException">xElement is null.</exception>
        /// <exception cref="System.ArgumentException">xElement.OwnerDocument is null.</exception>
        public void FromXml(XmlElement xElement)
        {
            // A null element returns at once and leaves every property as it was, with no
            // exception.
            if (xElement == null)
                return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (PcfPumpException)
            {
                // A PcfPumpException is rethrown as is, so it is not wrapped a second time.
                throw;
            }
            catch (Exception e)
            {
                throw new PcfPumpException(e);
            }
        }
        #endregion
    }
}
