/*
 * Holds the configuration of one operating range in a pump performance calculation. It has a fixed
 * range type, a name, a data provider name, min/max limits for D2 execution percent, flow percent
 * of BEP and stage number, and an optional performance-calculation result. It belongs to a
 * PcfRcConfigOpRangeSet through a parent link whose setter rejects null and detaches the object
 * from its previous set. The limits are copied in as one group by InitCalcParams. Only the type,
 * name and provider name carry the Persist attribute used by the XML helpers, and PerfCalc can
 * only be replaced through SetPerfCalc or cleared with ClearPerfCalc.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    //==================================================================================================================
    /// <summary>
    /// Used for Pump Performance Calculation (PPC)
    /// </summary>
    internal class PcfRcConfigOpRange : PcfBase, IXmlIO
    {
        //--------------------
        // Private Fields
        //
        private PcfOpRangeType              m_OpRangeType;
        private PcfRcConfigOpRangeSet       m_ParentOpRangeSet;     // Non-persistent

        /// <summary>
        /// These six limits carry no Persist attribute and are filled as a group from a
        /// PcfRcConfigOpRangeSource.
        /// </summary>
        private double m_MinD2ExecPercent;
        private double m_MaxD2ExecPercent;
        private double m_MinFlowBEPPercent;
        private double m_MaxFlowBEPPercent;
        private int    m_MinStageNumber;
        private int    m_MaxStageNumber;

        /// <summary>
        /// Name and provider start as empty strings rather than null.
        /// </summary>
        private string m_OpRangeName        = "";
        private string m_DataProviderName   = "";

        /// <summary>
        /// Set only through SetPerfCalc, which rejects null, and reset through ClearPerfCalc.
        /// </summary>
        private PcfPumpPerformanceCalculation m_PerfCalc;      


        //--------------------
        // Constructors
        //
        //
        // Default
        //
        public PcfRcConfigOpRange(PcfOpRangeType opRangeType)
        {
            // The range type is set only here; the property below has no setter.
            m_OpRangeType = opRangeType;
        }


        //--------------------
        // Public Properties
        //
        //
        // BasicData
        //
        [Persist(IsXmlAttribute = true)]
        public PcfOpRangeType OpRangeType
        {
            get { return m_OpRangeType; }
        }

        [Persist(IsXmlAttribute = true)]
        public string OpRangeName
        {
            get { return m_OpRangeName; }
            set { m_OpRangeName = value; }
        }

        [Persist()]
        public string DataProviderName
        {
            get { return m_DataProviderName; }
            set { m_DataProviderName = value; }
        }


        //
        // Parent PcfPumpCurveSet
        //
        public PcfRcConfigOpRangeSet ParentOpRangeSet
        {
            get { return m_ParentOpRangeSet; }

            // Null is rejected, and assigning the current parent again returns at once. Otherwise
            // the object is first removed from its old parent's RcConfigOpRanges and only then
            // linked to the new one. That order keeps it from being listed in both sets.
            set
            {
                if (value == null)
                {
                    throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Setting parent OpRangeSet to null not allowed."));
                }

                if (object.ReferenceEquals(m_ParentOpRangeSet, value))
                {
                    return;
                }

                if (m_ParentOpRangeSet != null)
                {
                    // This will cause the current reference PcfPumpCurveSet object to be removed from 
                    // its own collection...
                    m_ParentOpRangeSet.RcConfigOpRanges.Remove(this);
                }

                m_ParentOpRangeSet = value;
            }
        }

        public bool IsParentOpRangeSet
        {
            get { return m_ParentOpRangeSet != null; }
        }

        /// <summary>
        /// Unlike the setter, this allows a null parent. It resets only this object's link and does
        /// not touch any set's collection.
        /// </summary>
        public void ClearParent()
        {
            m_ParentOpRangeSet = null;
        }


        //
        // CalcParams
        //
        public void InitCalcParams(PcfRcConfigOpRangeSource rcConfigOpRangeSource)
        {

            // All six limits are overwritten from the source, so limits set earlier through the
            // setters are lost. The source must not be null.
            MinD2ExecPercent  = rcConfigOpRangeSource.MinD2ExecPercent;
            MaxD2ExecPercent  = rcConfigOpRangeSource.MaxD2ExecPercent;
        
            MinFlowBEPPercent = rcConfigOpRangeSource.MinFlowBEPPercent;
            MaxFlowBEPPercent = rcConfigOpRangeSource.MaxFlowBEPPercent;
        
            MinStageNumber    = rcConfigOpRangeSource.MinStageNumber;
            MaxStageNumber    = rcConfigOpRangeSource.MaxStageNumber;

        }

        //
        // D2ExecPercent
        //
        public double MinD2ExecPercent
        {
            get { return m_MinD2ExecPercent; }
            set { m_MinD2ExecPercent = value; }
        }

        public double MaxD2ExecPercent
        {
            get { return m_MaxD2ExecPercent; }
            set { m_MaxD2ExecPercent = value; }
        }

        //
        // FlowBEPPercent
        //
        public double MinFlowBEPPercent
        {
            get { return m_MinFlowBEPPercent; }
            set { m_MinFlowBEPPercent = value; }
        }

        public double MaxFlowBEPPercent
        {
            get { return m_MaxFlowBEPPercent; }
            set { m_MaxFlowBEPPercent = value; }
        }

        // StageNumber
        // 
        public int MinStageNumber
        {
            get
            {
                return m_MinStageNumber;
            }

            set
            {
                m_MinStageNumber = value;
            }
        }

        public int MaxStageNumber
        {
            get
            {
                return m_MaxStageNumber;
            }

            set
            {
                m_MaxStageNumber = value;
            }
        }

        //
        // PerfCalc
        //
        public PcfPumpPerformanceCalculation PerfCalc
        {
            get { return m_PerfCalc; }
        }

        /// <summary>
        /// Clearing goes through this method because SetPerfCalc refuses null.
        /// </summary>
        public void ClearPerfCalc()
        {
            m_PerfCalc = null;
        }

        public void SetPerfCalc(PcfPumpPerformanceCalculation perfCalc)
        {
            if (perfCalc == null)
            {
                // GetMethodFullName(1, …) builds the message with the calling method's name.
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Setting PerfCalc to null is not allowed by software design."));
            }
            m_PerfCalc = perfCalc;
        }


        //--------------------
        // Implementation of IXmlIO 
        //
        //
        // ToXml()
        //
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

        //
        // FromXml()
        //
        public void FromXml(XmlElement xElement)
        {
            // A null element returns before the try block, leaving every current value unchanged.
            // The parent link is not read from XML in this method.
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
