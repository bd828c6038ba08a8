/*
 * Holds default limits for range calculations: the D2Exec percentage, the BEP flow percentage, the
 * stage numbers, a D2Exec percentage list string and a merge flag, together with one set of fluid
 * properties. VerifyData collects one message per failed rule and reports success only when none
 * was added. The scalar settings are written onto the element itself, and the fluid properties go
 * to a child element named "FluidProperties", which FromXml reads back.
 */
using System;
using System.Xml;
using System.Text;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfRcConfigCommonSettings : PcfBase, IXmlIO
    {
        #region private member variables ..................................................................
        private double            m_MinD2ExecPercentDefault;
        private double            m_MaxD2ExecPercentDefault;
        private double            m_MinFlowBEPPercentDefault;
        private double            m_MaxFlowBEPPercentDefault;
        private int               m_MinStageNumberDefault;
        private int               m_MaxStageNumberDefault;
        private bool              m_MergeNonOverlappingSegments;
        private string            m_D2ExecPercentListStringEPM = "";
        /// <summary>
        /// Created with the object, so FluidProperties is usable before any load. The setter can
        /// replace it.
        /// </summary>
        private PcfFluidProperties m_FluidProperties = new PcfFluidProperties();
        #endregion private member variables ..................................................................

        public PcfRcConfigCommonSettings()
        {
        }

        #region public methods ............................................................................
        [Persist]
        public double MinD2ExecPercentDefault
        {
            get { return this.m_MinD2ExecPercentDefault; }
            set { this.m_MinD2ExecPercentDefault = value; }
        }

        [Persist]
        public double MaxD2ExecPercentDefault
        {
            get { return this.m_MaxD2ExecPercentDefault; }
            set { this.m_MaxD2ExecPercentDefault = value; }
        }

        [Persist]
        public double MinFlowBEPPercentDefault
        {
            get { return this.m_MinFlowBEPPercentDefault; }
            set { this.m_MinFlowBEPPercentDefault = value; }
        }

        [Persist]
        public double MaxFlowBEPPercentDefault
        {
            get { return this.m_MaxFlowBEPPercentDefault; }
            set { this.m_MaxFlowBEPPercentDefault = value; }
        }

        [Persist]
        public int MinStageNumberDefault
        {
            get { return this.m_MinStageNumberDefault; }
            set { this.m_MinStageNumberDefault = value; }
        }

        [Persist]
        public int MaxStageNumberDefault
        {
            get { return this.m_MaxStageNumberDefault; }
            set { this.m_MaxStageNumberDefault = value; }
        }

        [Persist]
        public string D2ExecPercentListStringEPM
        {
            get { return this.m_D2ExecPercentListStringEPM; }
            set { this.m_D2ExecPercentListStringEPM = value; }
        }

        /// <summary>
        /// Unlike the other scalar settings, this flag and FluidProperties carry no Persist
        /// attribute.
        /// </summary>
        public bool MergeNonOverlappingSegments
        {
            get { return this.m_MergeNonOverlappingSegments; }
            set { this.m_MergeNonOverlappingSegments = value; }
        }

        public PcfFluidProperties FluidProperties
        {
            get { return this.m_FluidProperties; }
            set { this.m_FluidProperties = value; }
        }

        public bool VerifyData(ref string dataInfo)
        {
            StringBuilder sb = new StringBuilder(80);

            string info = "";
            // The fluid properties are checked first, and their message block comes before the
            // range messages.
            if (!this.FluidProperties.CheckData(ref info))
            {
                sb.AppendFormat("Invalid data for FluidProperties:<NL>");
                sb.AppendFormat("{0}<NL>", info);
            }

            // Both limits must be positive and the minimum strictly below the maximum. For
            // example, 80 and 80 fail. A new instance has both at 0, so it fails until they are
            // set.
            if (this.MinD2ExecPercentDefault <= 0.0 || this.MaxD2ExecPercentDefault <= 0.0 || this.MinD2ExecPercentDefault >= this.MaxD2ExecPercentDefault)
            {
                sb.AppendFormat("Invalid data for Min./Max. Default D2Exec [%] of D2Full.<NL>");
            }

            if (this.MinFlowBEPPercentDefault <= 0.0 || this.MaxFlowBEPPercentDefault <= 0.0 || this.MinFlowBEPPercentDefault >= this.MaxFlowBEPPercentDefault)
            {
                sb.AppendFormat("Invalid data for Min./Max. Default Flow [%] of BEP.<NL>");
            }

            // Stage numbers allow equal limits. For example, 3 and 3 pass, while 0 or a minimum of
            // 4 with a maximum of 3 fail.
            if (this.MinStageNumberDefault <= 0 || this.MaxStageNumberDefault <= 0 || this.MinStageNumberDefault > this.MaxStageNumberDefault)
            {
                sb.AppendFormat("Invalid data for Min./Max. Default Stage Number.<NL>");
            }

            dataInfo = sb.ToString();
            // True only when no rule appended a message.
            return (dataInfo.Length == 0);
        }

        public override string ObjectName
        {
            get
            {
                return "Common Range Calculation Settings";
            }
        }
        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                FluidProperties.ToXml(XmlLib.AddChildElement(xElement, "FluidProperties"));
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
                // FluidProperties is loaded in place from its child element rather than replaced.
                FluidProperties.FromXml(XmlLib.GetChildElement(xElement, "FluidProperties"));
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
        #endregion public methods ............................................................................
    }
}
