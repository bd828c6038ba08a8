/*
 * Holds correction settings for pump calculations: head and efficiency factors, a minimum
 * efficiency percent, viscosity and NPSH methods, an NPSH factor and margin, a constant power loss
 * and a dynamic head loss reference point. Most properties are plain field wrappers that carry a
 * Persist attribute, and several also carry data item attributes with a description and unit
 * group. ToXml and FromXml pass the whole object to XmlLib. The two factor getters fall back to 1
 * for non-positive values, and GetDynLoss turns the reference flow and head pair into a quadratic
 * loss for any flow.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;


namespace ZennoRen.PCF.Common
{
    //============================================================================================================================================
    internal class PcfCalcConfigCorrections : PcfBase, IXmlIO
    //============================================================================================================================================
    {

        /// <summary>
        /// Starts at 1, and the HeadFactor getter also reports 1 whenever this field holds 0 or a
        /// negative value.
        /// </summary>
        private double m_HeadFactor = 1;
        /// <summary>
        /// Follows the same rule as m_HeadFactor: it starts at 1, and non-positive values read back
        /// as 1 through EtaFactor.
        /// </summary>
        private double m_EtaFactor = 1;
        private double m_EtaMinPercent;
        private PcfViscosityCorrectionMethod m_ViscosityCorrectionMethod;
        private bool m_CompletePowerToZeroFlow;
        private double m_P0P00;
        private double m_ConstPowerLossKW;
        private PcfNpshTrimMethod m_NpshTrimMethod;
        /// <summary>
        /// Starts at 1.15 rather than 1. Unlike the head and efficiency factors, its getter returns
        /// the stored value unchanged, including 0 or negatives.
        /// </summary>
        private double m_NpshFactor = 1.15;
        private double m_NpshMargin;
        private bool m_ApplyDynLoss;
        private double m_DynLossFlow;
        private double m_DynLossHead;

        public PcfCalcConfigCorrections() { }

        //--- Properties: ----------------------------------------------------------------------------------------------------------
        [Persist()]
        public double HeadFactor
        {
            // A stored 0 or negative factor is reported as 1. For example, setting -2 reads back 1
            // while setting 1.05 reads back 1.05. The raw value stays in the field.
            get { return ((m_HeadFactor > 0) ? m_HeadFactor : 1); }
            set { m_HeadFactor = value; }
        }

        [Persist()]
        [PcfDataItemAttribute(PcfDataItemGroup.CC_Corrections, "", "Used correction factor for all efficiency curves", ValueRound = -3, OldVarNameVB = "CD.Corr.EtaFact")]
        public double EtaFactor
        {
            // Uses the same guard as HeadFactor, so a value of 0 or below reads as 1.
            get { return ((m_EtaFactor > 0) ? m_EtaFactor : 1); }
            set { m_EtaFactor = value; }
        }

        [Persist()]
        public double EtaMinPercent
        {
            get { return m_EtaMinPercent; }
            set { m_EtaMinPercent = value; }
        }

        [Persist()]
        public PcfViscosityCorrectionMethod ViscosityCorrectionMethod
        {
            get { return m_ViscosityCorrectionMethod; }
            set { m_ViscosityCorrectionMethod = value; }
        }

        public bool IsViscosityCorrection
        {
            // True for every method other than None, so any further enum member counts as a
            // viscosity correction.
            get { return (this.ViscosityCorrectionMethod != PcfViscosityCorrectionMethod.None); }
        }

        [Persist()]
        public bool CompletePowerToZeroFlow
        {
            get { return m_CompletePowerToZeroFlow; }
            set { m_CompletePowerToZeroFlow = value; }
        }

        public double P0P00
        {
            get { return m_P0P00; }
            set { m_P0P00 = value; }
        }

        [PcfDataItemAttribute(PcfDataItemGroup.CC_Corrections, "ConstPowerLoss", "Used constant power loss value for all power curves", UnitGroupNameKey = "PumpPower", OldVarNameVB = "CD.Corr.PowerLoss")]
        [Persist()]
        public double ConstPowerLossKW
        {
            get { return m_ConstPowerLossKW; }
            set { m_ConstPowerLossKW = value; }
        }

        [PcfDataItemAttribute(PcfDataItemGroup.CC_Corrections, "", "Used NPSH curve trimming correction", UnitGroupNameKey = "PumpPower", OldVarNameVB = "CD.Corr.NpshTrimMethod")]
        [Persist()]
        public PcfNpshTrimMethod NpshTrimMethod
        {
            get { return m_NpshTrimMethod; }
            set { m_NpshTrimMethod = value; }
        }


        [PcfDataItemAttribute(PcfDataItemGroup.CC_Corrections, "", "Used correction factor for calculated NPSH curves, except NPSH Rec,Ic,Lc", ValueRound = -4, OldVarNameVB = "CD.Corr.NpshFact")]
        [Persist()]
        public double NpshFactor
        {
            get { return m_NpshFactor; }
            set { m_NpshFactor = value; }
        }

        [PcfDataItemAttribute(PcfDataItemGroup.CC_Corrections, "", "Used constant margin to calculated NPSH curves, except NPSH Rec,Ic,Lc", UnitGroupNameKey = "PumpNpsh")]
        [Persist()]
        public double NpshMargin
        {
            get { return m_NpshMargin; }
            set { m_NpshMargin = value; }
        }

        [Persist()]
        public bool ApplyDynLoss
        {
            get { return m_ApplyDynLoss; }
            set { m_ApplyDynLoss = value; }
        }

        [Persist()]
        [PcfDataItemAttribute(PcfDataItemGroup.CC_Corrections, "", "Reference flow to calculate dynamic head losses", UnitGroupNameKey = "PumpFlow")]
        public double DynLossFlow
        {
            get { return m_DynLossFlow; }
            set { m_DynLossFlow = value; }
        }

        [Persist()]
        [PcfDataItemAttribute(PcfDataItemGroup.CC_Corrections, "", "Reference head to calculate dynamic head losses", UnitGroupNameKey = "PumpHead")]
        public double DynLossHead
        {
            get { return m_DynLossHead; }
            set { m_DynLossHead = value; }
        }

        public double GetDynLoss(double flow)
        {
            // All three conditions must hold, otherwise the loss is 0, so a zero reference flow
            // never reaches the division. The loss grows with the square of flow over the
            // reference. With DynLossHead 4 and DynLossFlow 100, flow 50 gives 4*(50/100)^2 = 1
            // and flow 200 gives 16. A negative flow gives the same result as its positive value.
            if (this.ApplyDynLoss && this.DynLossFlow > 0 && this.DynLossHead > 0)
                return this.DynLossHead * Math.Pow((flow / this.DynLossFlow), 2.0);
            else
                return 0;
        }


        //--- PcfBase members: -------------------------------------------------------------------------------------------------
        public override string ObjectName
        {
            get { return "Factors and Corrections"; }
        }


        //--- IXmlIO members: --------------------------------------------------------------------------------------------------
        public void ToXml(XmlElement xElement)
        {
            // Any exception other than PcfSystemException is wrapped in one, so callers see a
            // single exception type. Existing PcfSystemExceptions are rethrown as they are rather
            // than wrapped twice.
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (PcfSystemException) { throw; }
            catch (Exception e) { throw new PcfSystemException(e); }
        }

        public void FromXml(XmlElement xElement)
        {
            // A null element leaves all current values as they are rather than resetting them to
            // their defaults.
            if (xElement == null) return;
            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (PcfSystemException) { throw; }
            catch (Exception e) { throw new PcfSystemException(e); }
        }
    }
}
