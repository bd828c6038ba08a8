using System;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// PcfPumpCharacteristicCurveDataRanges defines the X and Y value ranges of PcfPumpCharacteristicCurves.
    /// </summary>
    internal class PcfPumpCharacteristicCurveDataRanges: IXmlIO
    {
        /// <summary>
        /// Holds the FlowMin.
        /// </summary>
        private double m_FlowMin;

        /// <summary>
        /// Holds the FlowMax.
        /// </summary>
        private double m_FlowMax;

        /// <summary>
        /// Holds the HeadMin.
        /// </summary>
        private double m_HeadMin;

        /// <summary>
        /// Holds the HeadMax.
        /// </summary>
        private double m_HeadMax;

        /// <summary>
        /// Holds the EtaMin.
        /// </summary>
        private double m_EtaMin;

        /// <summary>
        /// Holds the EtaMax.
        /// </summary>
        private double m_EtaMax;

        /// <summary>
        /// Holds the PowerMin.
        /// </summary>
        private double m_PowerMin;

        /// <summary>
        /// Holds the PowerMax.
        /// </summary>
        private double m_PowerMax;

        /// <summary>
        /// Holds the NpshMin.
        /// </summary>
        private double m_NpshMin;

        /// <summary>
        /// Holds the NpshMax.
        /// </summary>
        private double m_NpshMax;


        /// <summary>
        /// Initializes a new instance of the <see cref="PcfPumpCharacteristicCurveDataRanges"/> class.
        /// </summary>
        public PcfPumpCharacteristicCurveDataRanges()
        {
        }


        /// <summary>
        /// Gets the FlowMin.
        /// </summary>
        [Persist]
        public double FlowMin
        {
            get { return m_FlowMin; }
            set { m_FlowMin = value; }
        }

        /// <summary>
        /// Gets the FlowMax.
        /// </summary>
        [Persist]
        public double FlowMax
        {
            get { return m_FlowMax; }
            set { m_FlowMax = value; }
        }

        /// <summary>
        /// Gets the HeadMin.
        /// </summary>
        [Persist]
        public double HeadMin
        {
            get { return m_HeadMin; }
            set { m_HeadMin = value; }
        }

        /// <summary>
        /// Gets the HeadMax.
        /// </summary>
        [Persist]
        public double HeadMax
        {
            get { return m_HeadMax; }
            set { m_HeadMax = value; }
        }

        /// <summary>
        /// Gets the EtaMin.
        /// </summary>
        [Persist]
        public double EtaMin
        {
            get { return m_EtaMin; }
            set { m_EtaMin = value; }
        }

        /// <summary>
        /// Gets the EtaMax.
        /// </summary>
        [Persist]
        public double EtaMax
        {
            get { return m_EtaMax; }
            set { m_EtaMax = value; }
        }

        /// <summary>
        /// Gets the PowerMin.
        /// </summary>
        [Persist]
        public double PowerMin
        {
            get { return m_PowerMin; }
            set { m_PowerMin = value; }
        }

        /// <summary>
        /// Gets the PowerMax.
        /// </summary>
        [Persist]
        public double PowerMax
        {
            get { return m_PowerMax; }
            set { m_PowerMax = value; }
        }

        /// <summary>
        /// Gets the NpshMin.
        /// </summary>
        [Persist]
        public double NpshMin
        {
            get { return m_NpshMin; }
            set { m_NpshMin = value; }
        }

        /// <summary>
        /// Gets the NpshMax.
        /// </summary>
        [Persist]
        public double NpshMax
        {
            get { return m_NpshMax; }
            set { m_NpshMax = value; }
        }



        /// <summary>
        /// Gets a XYDataRange for two unit groups.
        /// </summary>
        /// <param name="xUnitGroupName">x Axes unit group.</param>
        /// <param name="yUnitGroupName">y Axes unit group.</param>
        /// <returns>XYDataRange.</returns>
        public XYDataRange GetXYDataRange(
            UnitGroupName xUnitGroupName,
            UnitGroupName yUnitGroupName)
        {
            // GET X AXES DATA RANGE
            double xMin = 0.0;
            double xMax = 0.0;
            // The name comparison goes through UnitGroupName.IsEqual, not ==. Unknown groups throw
            // instead of returning an empty range.
            if (UnitGroupName.IsEqual(xUnitGroupName, UnitGroupName.PumpFlow))
            {
                xMin = this.FlowMin;
                xMax = this.FlowMax;
            }
            else if (UnitGroupName.IsEqual(xUnitGroupName, UnitGroupName.PumpHead))
            {
                xMin = this.HeadMin;
                xMax = this.HeadMax;
            }
            else if (UnitGroupName.IsEqual(xUnitGroupName, UnitGroupName.PumpEfficiency))
            {
                xMin = this.EtaMin;
                xMax = this.EtaMax;
            }
            else if (UnitGroupName.IsEqual(xUnitGroupName, UnitGroupName.PumpNpsh))
            {
                xMin = this.NpshMin;
                xMax = this.NpshMax;
            }
            else if (UnitGroupName.IsEqual(xUnitGroupName, UnitGroupName.PumpPower))
            {
                xMin = this.PowerMin;
                xMax = this.PowerMax;
            }
            else
            {
                // GetMethodFullName(1, ...) adds the name of the calling method to the message.
                throw new PcfSystemException(
                    ReflectionLib.GetMethodFullName(1, "Cannot get data range for xUnitGroupName = {0}.",
                    xUnitGroupName));
            }

            // GET Y AXES DATA RANGE
            double yMin = 0.0;
            double yMax = 0.0;
            // The y axis uses the same mapping as x, so any pair of groups, including the same
            // group on both axes, gives a range.
            if (UnitGroupName.IsEqual(yUnitGroupName, UnitGroupName.PumpFlow))
            {
                yMin = this.FlowMin;
                yMax = this.FlowMax;
            }
            else if (UnitGroupName.IsEqual(yUnitGroupName, UnitGroupName.PumpHead))
            {
                yMin = this.HeadMin;
                yMax = this.HeadMax;
            }
            else if (UnitGroupName.IsEqual(yUnitGroupName, UnitGroupName.PumpEfficiency))
            {
                yMin = this.EtaMin;
                yMax = this.EtaMax;
            }
            else if (UnitGroupName.IsEqual(yUnitGroupName, UnitGroupName.PumpNpsh))
            {
                yMin = this.NpshMin;
                yMax = this.NpshMax;
            }
            else if (UnitGroupName.IsEqual(yUnitGroupName, UnitGroupName.PumpPower))
            {
                yMin = this.PowerMin;
                yMax = this.PowerMax;
            }
            else
            {
                throw new PcfSystemException(
                    ReflectionLib.GetMethodFullName(1, "Cannot get data range for yUnitGroupName = {0}.",
                    yUnitGroupName));
            }
            return new XYDataRange(xMin, xMax, yMin, yMax);
        }

        /// <summary>
        /// Gets a XYDataRange for curveGroup.
        /// </summary>
        /// <param name="curveGroup">PcfPumpCurveGroup.</param>
        /// <returns>XYDataRange.</returns>
        public XYDataRange GetXYDataRange(
            PcfPumpCurveGroup curveGroup)
        {
            // All groups use flow on x except IsoNpshCurves, which puts NPSH on x and head on y.
            // BalancingFlowCurves uses the flow range on both axes.
            switch (curveGroup)
            {
                case PcfPumpCurveGroup.HeadCurves:
                    return new XYDataRange(FlowMin, FlowMax, HeadMin , HeadMax);
                case PcfPumpCurveGroup.EtaCurves:
                    return new XYDataRange(FlowMin, FlowMax, EtaMin , EtaMax);
                case PcfPumpCurveGroup.NpshCurves:
                    return new XYDataRange(FlowMin, FlowMax, NpshMin , NpshMax);
                case PcfPumpCurveGroup.PowerCurves:
                    return new XYDataRange(FlowMin, FlowMax, PowerMin , PowerMax);
                case PcfPumpCurveGroup.IsoNpshCurves:
                    return new XYDataRange(NpshMin, NpshMax, HeadMin , HeadMax);
                case PcfPumpCurveGroup.BalancingFlowCurves:
                    return new XYDataRange(FlowMin, FlowMax, FlowMin , FlowMax);
                // Only these six groups have a range. Any other value, including one added to the
                // enum later, throws.
                default:
                    throw new PcfSystemException(
                        ReflectionLib.GetMethodFullName(1, "Cannot get data range for CurveGroup = {0}.",
                        curveGroup));
            }
        }

        /// <summary>
        /// Clears all data range data members.
        /// </summary>
        public void ClearCurveDataRanges()
        {
            // Every range collapses to [0, 0]. Clearing does not mark the ranges as unset, and
            // callers get zero-width ranges until new values are set.
            FlowMin  = 0.0;
            FlowMax  = 0.0;
            HeadMin  = 0.0;
            HeadMax  = 0.0;
            EtaMin   = 0.0;
            EtaMax   = 0.0;
            NpshMin  = 0.0;
            NpshMax  = 0.0;
            PowerMin = 0.0;
            PowerMax = 0.0;
        }



        #region IXmlIO METHODS

        /// <summary>
        /// Writes this PcfPumpCharacteristicCurveDataRanges instance to the specified xElement.
        /// </summary>
        /// <param name="xElement">Parent xElement.</param>
        /// <exception cref="System.ArgumentNullException">xElement is null.</exception>
        /// <exception cref="System.ArgumentException">xElement.OwnerDocument is null.</exception>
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
            catch (Exception e)
            {
                throw new PcfPumpException(e);
            }
        }


        /// <summary>
        /// Reads this PcfPumpCharacteristicCurveDataRanges instance from the specified xElement.
        /// </summary>
        /// <param name="xElement">Parent xElement.</param>
        /// <exception cref="System.ArgumentNullException">xElement is null.</exception>
        /// <exception cref="System.ArgumentException">xElement.OwnerDocument is null.</exception>
        public void FromXml(XmlElement xElement)
        {
            // A null element is ignored, and the ranges keep their current values.
            if (xElement == null)
                return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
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
        #endregion
    }
}
