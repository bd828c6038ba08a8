/*
 * Holds an HIS viscosity correction: the reference point at best efficiency, and the 'B' parameter
 * and correction factors derived from it. InitFactors stores the reference inputs, converts them
 * into the units used by pGetBParameter, and derives the factors for flow, efficiency and head at
 * 60, 80, 100 and 120 percent of BEP flow. GetHeadFactor applies the same head curve at any
 * percentage, starting from HeadFactor10. VerifyCalc recomputes B for the given inputs and returns
 * warning text, without changing any stored value. The Persist-marked values are saved and
 * restored through XmlLib, without recomputing them.
 */
using System;
using System.Text;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfViscosityCorrectionDefHIS : IPcfViscosityCorrectionDef, IXmlIO
    {
        /// <summary>
        /// Before InitFactors or FromXml runs, the reference values and B are 0 and every factor is
        /// 1.0. These are the same factor values that InitFactors produces for B &lt;= 1.
        /// </summary>
        double m_RefFlowBEP = 0.0;
        double m_RefHeadBEP = 0.0;
        double m_RefPumpSpeed = 0.0;
        double m_RefKinViscosityBU = 0.0;

        double m_BParameter = 0.0;
        double m_FlowFactor = 1.0;
        double m_EtaFactor = 1.0;
        double m_HeadFactor06 = 1.0;
        double m_HeadFactor08 = 1.0;
        double m_HeadFactor10 = 1.0;
        double m_HeadFactor12 = 1.0;
        
        public PcfViscosityCorrectionDefHIS()
        {
        }

        // --------------------------------------------------------------------

        public PcfViscosityCorrectionMethod ViscosityCorrectionMethod
        {
            // This value is fixed and has no Persist attribute, so it is never written to XML.
            get { return PcfViscosityCorrectionMethod.HIS; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double RefFlowBEP
        {
            get { return m_RefFlowBEP; }
            set { m_RefFlowBEP = value; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double RefHeadBEP
        {
            get { return m_RefHeadBEP; }
            set { m_RefHeadBEP = value; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double RefPumpSpeed
        {
            get { return m_RefPumpSpeed; }
            set { m_RefPumpSpeed = value; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double RefKinViscosityBU
        {
            get { return m_RefKinViscosityBU; }
            set { m_RefKinViscosityBU = value; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double FlowFactor
        {
            get { return m_FlowFactor; }
            set { m_FlowFactor = value; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double EtaFactor
        {
            get { return m_EtaFactor; }
            set { m_EtaFactor = value; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double HeadFactor06
        {
            get { return m_HeadFactor06; }
            set { m_HeadFactor06 = value; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double HeadFactor08
        {
            get { return m_HeadFactor08; }
            set { m_HeadFactor08 = value; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double HeadFactor10
        {
            get { return m_HeadFactor10; }
            set { m_HeadFactor10 = value; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double HeadFactor12
        {
            get { return m_HeadFactor12; }
            set { m_HeadFactor12 = value; }
        }

        // --------------------------------------------------------------------

        [Persist()]
        public double BParameter
        {
            get { return m_BParameter; }
            set { m_BParameter = value; }
        }

        // --------------------------------------------------------------------
        // --------------------------------------------------------------------

        public bool InitFactors(double refFlowBEPBU, double refHeadBEPBU_PerStage,
            double refPumpSpeed, double refKinViscosityBU, ErrorInfo errInfo)
        {
            try
            {
                // The inputs are stored first, so if a later step throws, the new reference values
                // are kept while the factors may be only partly updated.
                m_RefFlowBEP = refFlowBEPBU;
                m_RefHeadBEP = refHeadBEPBU_PerStage;
                m_RefPumpSpeed = refPumpSpeed;
                m_RefKinViscosityBU = refKinViscosityBU;
                
                // Flow is multiplied by 3600 and viscosity by 1.0e6, and head is used as given.
                // For example, 0.01 gives 36 and 2.0e-5 gives 20 cSt.
                double dFlow_m3_h = refFlowBEPBU * 3600.0;
                double dHeadPerStage_m = refHeadBEPBU_PerStage;
                double dKinViscosity_cSt = refKinViscosityBU * 1.0e6;
                
                m_BParameter = pGetBParameter(dFlow_m3_h, dHeadPerStage_m, refPumpSpeed,
                    dKinViscosity_cSt);

                // When B <= 1 there is no flow correction. Otherwise the exponent is -0.165 times
                // log10(B) raised to 3.15. For example, B = 10 gives exponent -0.165 and
                // FlowFactor about 0.848, and any result above 1 is capped.
                if (m_BParameter <= 1.0)
                {
                    m_FlowFactor = 1.0;
                }
                else
                {
                    double dBExponent = -0.165 * Math.Pow(Math.Log(m_BParameter) / Math.Log(10), 3.15);
                    m_FlowFactor = Math.Pow(2.71828, dBExponent);

                    if (m_FlowFactor > 1.0)
                        m_FlowFactor = 1.0;
                }

                // The head factor at 100 percent is taken from the flow factor, and it is forced
                // to 1 when B <= 1.
                m_HeadFactor10 = m_FlowFactor;
                if (m_HeadFactor10 > 1.0 || m_BParameter <= 1.0)
                    m_HeadFactor10 = 1.0;

                // The loss (1 - HeadFactor10) is scaled by the flow ratio raised to 0.75. With
                // HeadFactor10 = 0.848 this gives about 0.896 at 60 percent and about 0.826 at 120
                // percent. The value at 120 percent is capped at 1.
                m_HeadFactor06 = 1.0 - (1.0 - m_HeadFactor10) * Math.Pow(0.6, 0.75);
                m_HeadFactor08 = 1.0 - (1.0 - m_HeadFactor10) * Math.Pow(0.8, 0.75);
                m_HeadFactor12 = 1.0 - (1.0 - m_HeadFactor10) * Math.Pow(1.2, 0.75);
                if (m_HeadFactor12 > 1.0)
                    m_HeadFactor12 = 1.0;

                // Computed as B^(-0.0547 * B^0.69). For example, B = 10 gives about 0.540. The
                // factor is forced to 1 for B <= 1, or when the result exceeds 1.
                m_EtaFactor = Math.Pow(m_BParameter, -0.0547 * Math.Pow(m_BParameter, 0.69));
                if (m_EtaFactor > 1.0 || m_BParameter <= 1.0)
                    m_EtaFactor = 1.0;
                
                return true;
            }
            catch (Exception ex)
            {
                // On an exception the error is recorded, if errInfo was given, and false is
                // returned.
                if (errInfo != null)
                    errInfo.AddException(ex);
                return false;
            }
        }

        // --------------------------------------------------------------------

        public double GetHeadFactor(double flowRateBEPPercent)
        {
            // Uses the same curve as InitFactors, so 100 gives HeadFactor10 and 60 gives the
            // HeadFactor06 value. Because it reads the stored HeadFactor10, InitFactors or FromXml
            // must have set it first.
            double headFactor = 1.0 - (1.0 - HeadFactor10) *
                Math.Pow(flowRateBEPPercent / 100.0, 0.75);

            // The negated comparison also catches NaN. A result that is zero, negative or NaN
            // returns 1.0; for example, a negative percentage makes Math.Pow return NaN.
            if (!(headFactor > 0.0))
                return 1.0;

            return headFactor;
        }

        // --------------------------------------------------------------------

        public bool VerifyCalc(double flowBEPBU, double headBEPBU_PerStage,
            double pumpSpeed, double kinViscosityBU,
            ref string warningMsg, ErrorInfo errInfo)
        {
            try
            {
                // Uses the same conversions as InitFactors, but none of the results are stored.
                double dFlow_m3_h = flowBEPBU * 3600.0;
                double dHead_m = headBEPBU_PerStage;
                double dKinViscosity_cSt = kinViscosityBU * 1.0e6;

                StringBuilder sb = new StringBuilder(80);

                // The first warning is for a viscosity outside 1 to 4000 cSt. "<NL>" markers are
                // placed in the text instead of newlines.
                if (dKinViscosity_cSt < 1.0 || dKinViscosity_cSt > 4000.0)
                {
                    sb.AppendFormat("WARNING:<NL><NL>");
                    sb.AppendFormat("Viscosity = {0} cSt is outside of the range of 1...4000 cSt<NL>",
                        dKinViscosity_cSt);
                    sb.AppendFormat("and therefore beyond the scope of the HIS standard.");
                }

                // The second warning is for B <= 1 or B > 40. When both warnings apply, the second
                // is separated from the first by "<NL><NL>".
                double dBParameter = pGetBParameter(dFlow_m3_h, dHead_m, pumpSpeed,
                    dKinViscosity_cSt);

                if (dBParameter <= 1.0 || dBParameter > 40.0)
                {
                    if (sb.Length > 0)
                        sb.AppendFormat("<NL><NL>");

                    sb.AppendFormat("WARNING:<NL><NL>");
                    sb.AppendFormat("The normal range of viscosity correction has been exceeded.<NL>");
                    sb.AppendFormat("<NL>");
                    sb.AppendFormat("The 'B' parameter has a value of {0} which is " +
                        "outside of the normal range of  >=1 and <=40.<NL>",
                        dBParameter.ToString("#0.00"));

                    if (dBParameter <= 1.0)
                    {
                        sb.AppendFormat("For 'B' parameter <= 1.0 the correction factors for" +
                        " Flow, Head and Efficiency will be set to 1.0.<NL>");
                    }
                    if (dBParameter > 40.0)
                    {
                        sb.AppendFormat("Using the HIS method with a 'B' parameter larger than 40" +
                            " can yield results which have a high<NL>");
                        sb.AppendFormat("degree of uncertainty and should be avoided.");
                    }
                }

                // warningMsg is empty when both checks pass. Warnings still return true, and false
                // is returned only on an exception.
                warningMsg = sb.ToString();

                return true;
            }
            catch (Exception ex)
            {
                if (errInfo != null)
                    errInfo.AddException(ex);
                return false;
            }
        }

        // --------------------------------------------------------------------
        // --------------------------------------------------------------------

        #region IXmlIO
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // Only the Persist-marked reference values, B and the factors are written.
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

        // --------------------------------------------------------------------
        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
                return;

            try
            {
                // Restores the stored values directly, without calling InitFactors, so the factors
                // read back are exactly the ones that were saved.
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

        #endregion

        // --------------------------------------------------------------------

        static double pGetBParameter(double flow_m3_h, double head_m,
            double speed_rpm, double kinViscosity_cSt)
        {
            // When speed is not positive, B is computed without speed. For example, Q = 16, H =
            // 256 and 100 cSt give 2.8 * 10 / (2 * 2) = 7. When speed is given, its own exponents
            // and the speed term are used instead.
            try
            {
                double bParameter;

                if (speed_rpm <= 0)
                {
                    bParameter = 2.8 * Math.Sqrt(kinViscosity_cSt) /
                        (Math.Pow(flow_m3_h, 0.25) * Math.Pow(head_m, 0.125));
                }
                else
                {
                    bParameter = 16.5 * (Math.Pow(kinViscosity_cSt, 0.5) *
                        Math.Pow(head_m, 0.0625)) / (Math.Pow(flow_m3_h, 0.375) *
                        Math.Pow(speed_rpm, 0.25));
                }

                return bParameter;
            }
            catch
            {
                // A result of 0.0 falls under B <= 1 in InitFactors, which sets every factor to
                // 1.0.
                return 0.0;
            }
        }
    }
}
