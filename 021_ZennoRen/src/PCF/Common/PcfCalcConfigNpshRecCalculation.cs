/*
 * Holds the settings for the recommended NPSH calculation: a minimum margin to NPSH 3%, four named
 * factors and a scaling exponent, each stored as a double with a default. Every value is exposed
 * as a property marked Persist, and all but the exponent also carry PcfDataItem metadata giving a
 * group, a description and an older variable name. ToXml and FromXml hand the whole object to
 * XmlLib. They wrap any failure other than a PcfSystemException in one, so callers only have to
 * catch that type.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfCalcConfigNpshRecCalculation : PcfBase, IXmlIO
    {
        /// <summary>
        /// These defaults (margin 0.5, factors 1.0, exponent 2.0) stay in place until a setter or
        /// FromXml replaces them.
        /// </summary>
        private double m_NpshRecMarginToNpsh3 = 0.5;
        private double m_NpshRecFactorST = 1.0;
        private double m_NpshRecFactorSM = 1.0;
        private double m_NpshRecFactorSLG = 1.0;
        private double m_NpshRecFactorFCT = 1.0;
        private double m_NpshScalingExponent = 2.0;

        public PcfCalcConfigNpshRecCalculation()
        {
        }

        [PcfDataItem(PcfDataItemGroup.CC_NpshRecCalc, "", "Minimum separation between NPSH Rec and NPSH 3%", UnitGroupNameKey = "PumpNpsh", OldVarNameVB = "CD.Corr.NpshMarginMin")]
        [Persist]
        public double NpshRecMarginToNpsh3
        {
            get { return m_NpshRecMarginToNpsh3; }
            set { m_NpshRecMarginToNpsh3 = value; }
        }

        [PcfDataItem(PcfDataItemGroup.CC_NpshRecCalc, "", "Used factor ST for NPSH Rec calculation", ValueRound = -2, OldVarNameVB = "CD.Corr.NpshRecFactST")]
        [Persist]
        public double NpshRecFactorST
        {
            get { return m_NpshRecFactorST; }
            set { m_NpshRecFactorST = value; }
        }

        [PcfDataItem(PcfDataItemGroup.CC_NpshRecCalc, "", "Used factor SM for NPSH Rec calculation", ValueRound = -2, OldVarNameVB = "CD.Corr.NpshRecFactSM")]
        [Persist]
        public double NpshRecFactorSM
        {
            get { return m_NpshRecFactorSM; }
            set { m_NpshRecFactorSM = value; }
        }

        [PcfDataItem(PcfDataItemGroup.CC_NpshRecCalc, "", "Used factor SLG for NPSH Rec calculation", ValueRound = -2, OldVarNameVB = "CD.Corr.NpshRecFactSLG")]
        [Persist]
        public double NpshRecFactorSLG
        {
            get { return m_NpshRecFactorSLG; }
            set { m_NpshRecFactorSLG = value; }
        }

        [PcfDataItem(PcfDataItemGroup.CC_NpshRecCalc, "", "Compensation of safety factor NPSH 3% curves (for CurveSet 1)", ValueRound = -2, OldVarNameVB = "CD.Corr.NpshRecFactFCT")]
        [Persist]
        public double NpshRecFactorFCT
        {
            get { return m_NpshRecFactorFCT; }
            set { m_NpshRecFactorFCT = value; }
        }

        /// <summary>
        /// Unlike the other settings, this one has only Persist and no PcfDataItem metadata.
        /// </summary>
        [Persist]
        public double NpshScalingExponent
        {
            get { return m_NpshScalingExponent; }
            set { m_NpshScalingExponent = value; }
        }

        /// <summary>
        /// Returns the same fixed label for every instance.
        /// </summary>
        public override string ObjectName
        {
            get { return "NPSH Recommended Calculation Settings"; }
        }

        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (PcfSystemException)
            {
                // Rethrown unchanged so an error that is already a PcfSystemException is not
                // wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfSystemException(ex);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            // A null element is ignored, so the current values (the defaults on a new object) are
            // kept; ToXml has no such check.
            if (null == xElement)
                return;
            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (PcfSystemException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfSystemException(ex);
            }
        }
    }
}
