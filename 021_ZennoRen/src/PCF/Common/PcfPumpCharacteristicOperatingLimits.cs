using System;
using System.Text;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// <para>Stores configuration data of PcfPumpCharacteristic.</para>
    /// </summary>
    /// <remarks>
    /// <para>This class is not thread-safe. Make sure for sequential access in a multi-thread environment.</para>
    /// </remarks>
    internal class PcfPumpCharacteristicOperatingLimits : PcfBase, IXmlIO
    {
    //****************************************************************************
    // Private Attributes
    //****************************************************************************

        private double m_MinD2ExecPercentLimit;
        private double m_MaxD2ExecPercentLimit;

        private double m_MinFlowBEPPercentLimit;
        private double m_MaxFlowBEPPercentLimit;

        private double m_MinShortTermFlowBEPPercentLimit;
        private double m_MaxShortTermFlowBEPPercentLimit;

        private double m_MinPreferredOperatingRangeBEPPercentLimit;
        private double m_MaxPreferredOperatingRangeBEPPercentLimit;

        private double m_MinPumpSpeedLimit;
        private double m_MaxPumpSpeedLimit;

        /// <summary>
        /// Stage limits are integers, while the other limits are doubles.
        /// </summary>
        private int m_MinStageNumberLimit;
        private int m_MaxStageNumberLimit;

        /// <summary>
        /// Unlike the pairs above, this limit has no minimum and no Is property.
        /// </summary>
        private double m_MaxPressurePumpInletLimit;

        /// <summary>
        /// C'tor: for XML serialization.
        /// </summary>
        public PcfPumpCharacteristicOperatingLimits()
        {
        }

        //****************************************************************************
        // Properties
        //****************************************************************************

        /// <summary>
        /// <para>Gets and sets the limit of the maximum allowed percentual impeller major diameter reduction 
        /// from the nominal impeller major diameter of the basic pump specification.</para>
        /// </summary>
        /// <remarks>
        /// <para> Typical limit is 25%.</para>
        /// </remarks>
        [Persist()]
        public double MinD2ExecPercentLimit
        {
            get { return m_MinD2ExecPercentLimit; }
            set { m_MinD2ExecPercentLimit = value; }
        }

        /// <summary>
        /// <para>Gets and sets the limit of the D2Exec to the impeller major diameter of the basic pump specification.</para>
        /// </summary>
        /// <remarks>
        /// <para> Normal value is 100%.</para>
        /// </remarks>
        [Persist()]
        public double MaxD2ExecPercentLimit
        {
            get { return m_MaxD2ExecPercentLimit; }
            set { m_MaxD2ExecPercentLimit = value; }
        }


        /// <summary>
        /// <para>Gets and sets the continuous stable flow limitation as a percentage the BEP flow of the basic pump specification.</para>
        /// </summary>
        [Persist()]
        public double MinFlowBEPPercentLimit
        {
            get { return m_MinFlowBEPPercentLimit; }
            set { m_MinFlowBEPPercentLimit = value; }
        }

        /// <summary>
        /// <para>Gets and sets the continuous stable flow limitation as a percentage the BEP flow of the basic pump specification.</para>
        /// </summary>
        /// <remarks>
        /// <para> Limited by flow ratio to BEP. Typical limits are 70% - 120%.</para>
        /// </remarks>
        [Persist()]
        public double MaxFlowBEPPercentLimit
        {
            get { return m_MaxFlowBEPPercentLimit; }
            set { m_MaxFlowBEPPercentLimit = value; }
        }


        /// <summary>
        /// <para>Gets and sets the short term flow limitation as a percentage the BEP flow of the basic pump specification.</para>
        /// </summary>
        [Persist()]
        public double MinShortTermFlowBEPPercentLimit
        {
            get { return m_MinShortTermFlowBEPPercentLimit; }
            set { m_MinShortTermFlowBEPPercentLimit = value; }
        }

        /// <summary>
        /// <para>Gets and sets the short term flow limitation as a percentage the BEP flow of the basic pump specification.</para>
        /// </summary>
        [Persist()]
        public double MaxShortTermFlowBEPPercentLimit
        {
            get { return m_MaxShortTermFlowBEPPercentLimit; }
            set { m_MaxShortTermFlowBEPPercentLimit = value; }
        }


        /// <summary>
        /// <para>Gets and sets the preferred operation range limitation as a percentage the BEP flow of the basic pump specification.</para>
        /// </summary>
        [Persist()]
        public double MinPreferredOperatingRangeBEPPercentLimit
        {
            get { return m_MinPreferredOperatingRangeBEPPercentLimit; }
            set { m_MinPreferredOperatingRangeBEPPercentLimit = value; }
        }

        /// <summary>
        /// <para>Gets and sets the preferred operation range limitation as a percentage the BEP flow of the basic pump specification.</para>
        /// </summary>
        [Persist()]
        public double MaxPreferredOperatingRangeBEPPercentLimit
        {
            get { return m_MaxPreferredOperatingRangeBEPPercentLimit; }
            set { m_MaxPreferredOperatingRangeBEPPercentLimit = value; }
        }


        /// <summary>
        /// <para>Gets and sets the limitation of the pump speed.</para>
        /// </summary>
        [Persist()]
        public double MinPumpSpeedLimit
        {
            get { return (m_MinPumpSpeedLimit); }
            set { m_MinPumpSpeedLimit = value; }
        }

        /// <summary>
        /// <para>Gets and sets the limitation of the pump speed.</para>
        /// </summary>
        [Persist()]
        public double MaxPumpSpeedLimit
        {
            get { return (m_MaxPumpSpeedLimit); }
            set { m_MaxPumpSpeedLimit = value; }
        }

        /// <summary>
        /// <para>Gets and sets the number of stages to be used (Booster pumps / Double-suction pumps).</para>
        /// </summary>
        [Persist()]
        public int MinStageNumberLimit
        {
            get { return (m_MinStageNumberLimit); }
            set { m_MinStageNumberLimit = value; }
        }

        /// <summary>
        /// <para>Gets and sets the number of stages to be used (Booster pumps / Double-suction pumps).</para>
        /// </summary>
        [Persist()]
        public int MaxStageNumberLimit
        {
            get { return (m_MaxStageNumberLimit); }
            set { m_MaxStageNumberLimit = value; }
        }

        /// <summary>
        /// <para>Gets and sets the maximum pump inlet pressure limitation.</para>
        /// </summary>
        [Persist()]
        public double MaxPressurePumpInletLimit
        {
            get { return (m_MaxPressurePumpInletLimit); }
            set { m_MaxPressurePumpInletLimit = value; }
        }


        /// <summary>
        /// <para>Returns true if MinD2ExecPercentLimit or MaxD2ExecPercentLimit is filled.</para>
        /// </summary>
        public bool IsD2ExecPercentLimit
        {
            get
            {
                // A limit counts as set only when it is greater than zero; zero and negative
                // values both mean unset.
                return MinD2ExecPercentLimit > 0 || MaxD2ExecPercentLimit > 0;
            }
        }

        /// <summary>
        /// <para>Returns true if MinFlowBEPPercentLimit or MaxFlowBEPPercentLimit is filled.</para>
        /// </summary>
        public bool IsFlowBEPPercentLimit
        {
            get
            {
                return MinFlowBEPPercentLimit > 0 || MaxFlowBEPPercentLimit > 0;
            }
        }

        /// <summary>
        /// <para>Returns true if MinShortTermFlowBEPPercentLimit or MaxShortTermFlowBEPPercentLimit is filled.</para>
        /// </summary>
        public bool IsShortTermFlowBEPPercentLimit
        {
            get
            {
                return MinShortTermFlowBEPPercentLimit > 0 || MaxShortTermFlowBEPPercentLimit > 0;
            }
        }

        /// <summary>
        /// <para>Returns true if MinPreferredOperatingRangeBEPPercentLimit or MaxPreferredOperatingRangeBEPPercentLimit is filled.</para>
        /// </summary>
        public bool IsPreferredOperatingRangeBEPPercentLimit
        {
            get
            {
                return MinPreferredOperatingRangeBEPPercentLimit > 0 || MaxPreferredOperatingRangeBEPPercentLimit > 0;
            }
        }

        /// <summary>
        /// <para>Returns true if MinPumpSpeedLimit or MaxPumpSpeedLimit is filled.</para>
        /// </summary>
        public bool IsPumpSpeedLimit
        {
            get
            {
                return MinPumpSpeedLimit > 0 || MaxPumpSpeedLimit > 0;
            }
        }

        /// <summary>
        /// <para>Returns true if MinStageNumberLimit or MaxStageNumberLimit is filled.</para>
        /// </summary>
        public bool IsStageNumberLimit
        {
            get
            {
                // Same rule for stages: a value of 0 means no limit.
                return MinStageNumberLimit > 0 || MaxStageNumberLimit > 0;
            }
        }


        /// <summary>
        /// <para>Check validity and consistency of data.</para>
        /// </summary>
        /// <param name="dataInfo">determines why the data is not valid or inconsistent</param>
        /// <returns>True = valid else false. If return false then dataInfo contains the wanted information.</returns>
        public bool CheckData(ref string dataInfo)
        {
            // All failing pairs are collected in one pass, so one call reports every
            // inconsistency, each ending with the marker <NL>.
            StringBuilder sb = new StringBuilder(80);

            // A pair is checked only if at least one side is set. If only the min is set, the max
            // is 0 and the pair fails. Example: min 70, max 0 is reported. Equal values also fail,
            // since the check uses >=.
            if (IsD2ExecPercentLimit && MinD2ExecPercentLimit >= MaxD2ExecPercentLimit)
            {
                sb.AppendFormat("Limitations D2Exec: min. value >= max.value.<NL>");
            }
            if (IsFlowBEPPercentLimit && MinFlowBEPPercentLimit >= MaxFlowBEPPercentLimit)
            {
                sb.AppendFormat("Limitations Continuous Stable Flow: min. value >= max.value.<NL>");
            }
            if (IsShortTermFlowBEPPercentLimit && MinShortTermFlowBEPPercentLimit >= MaxShortTermFlowBEPPercentLimit)
            {
                sb.AppendFormat("Limitations Short Term Flow: min. value >= max.value.<NL>");
            }
            if (IsPreferredOperatingRangeBEPPercentLimit && MinPreferredOperatingRangeBEPPercentLimit >= MaxPreferredOperatingRangeBEPPercentLimit)
            {
                sb.AppendFormat("Limitations Preferred Operating Range: min. value >= max.value.<NL>");
            }
            // MaxPressurePumpInletLimit has no counterpart and is not checked here.
            if (IsPumpSpeedLimit && MinPumpSpeedLimit >= MaxPumpSpeedLimit)
            {
                sb.AppendFormat("Limitations Pump Speed: min. value >= max.value.<NL>");
            }
            if (IsStageNumberLimit && MinStageNumberLimit >= MaxStageNumberLimit)
            {
                sb.AppendFormat("Limitations Stage Number: min. value >= max.value.<NL>");
            }
            // dataInfo is always overwritten, and is an empty string when every check passes.
            dataInfo = sb.ToString();
            return (dataInfo.Length == 0);
        }


        /// <summary>
        /// <para>Initializes the operating limits.</para>
        /// </summary>
        /// <param name="pumpType">pump type information, could not be null</param>
        /// <param name="initAlways">true = re-initialize if limits are already init.</param>
        public void InitOperatingLimits(PcfPumpType pumpType, bool initAlways)
        {
            // Only the preferred operating range is initialised. When initAlways is false and a
            // range is already set, pumpType is never read.
            if (initAlways || !IsPreferredOperatingRangeBEPPercentLimit)
            {
                // Both bounds come from the pump type together, so min and max are never mixed
                // from different sources.
                this.MinPreferredOperatingRangeBEPPercentLimit = pumpType.MinPOR;
                this.MaxPreferredOperatingRangeBEPPercentLimit = pumpType.MaxPOR;
            }
        }

        /// <summary>
        /// <para>Gets the name of the class that is derived from this abstract class.</para>
        /// <para>ObjectName defines module name when this class persists itself using IXmlIO.ToXml() and IXmlIO.FromXml().</para>
        /// </summary>
        public override string ObjectName
        {
            // This name is used as the module name for XML persistence; changing it affects
            // reading saved data.
            get { return "Operating Limits"; }
        }

        //****************************************************************************
        // IXmlIO
        //****************************************************************************

        /// <summary>
        /// <para>Persist "this" object in XML element.</para>
        /// </summary>
        /// <param name="xElement">XML element that should be filled with the object</param>
        /// <exception cref="PcfPumpException">is thrown in error case.</exception>
        public void ToXml(System.Xml.XmlElement xElement)
        {
            try
            {
                // Writes the members marked with the Persist attribute.
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (PcfPumpException)
            {
                // PcfPumpException is rethrown as is; any other exception is wrapped, so callers
                // only see PcfPumpException.
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        /// <summary>
        /// <para>Initialize "this" object from XML element.</para>
        /// </summary>
        /// <remarks>
        /// <para>If xElement is null then nothing is done.</para>
        /// </remarks>
        /// <param name="xElement">XML element that contains the valid data to init the object</param>
        /// <exception cref="PcfPumpException">is thrown in error case.</exception>
        public void FromXml(System.Xml.XmlElement xElement)
        {
            if (xElement == null)
            {
                // A null element leaves every limit at its current value.
                return;
            }
            try
            {
                // Values are read into this instance in place; limits missing from the element
                // keep their current values unless InitObjectFromXmlElement resets them.
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (PcfPumpException)
            {
                // Same wrapping rule as ToXml.
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }
    }
}
