namespace ZennoRen.PCF.Common
{
    using System;
    using System.Xml;
    using ZennoRen.NLib.Common;

    /// <summary>
    /// Represents a new <see cref="PcfPumpCharacteristicChart"/> type, requested for the MPP stuff.
    /// </summary>
    internal class PcfPumpCharacteristicChartPerfCalc : PcfBase, IXmlIO
    {
        // private fields
        private PcfPumpCharacteristicChart m_ParentPumpCharChart;
        /// <summary>
        /// Null means no performance calculation; the XML then has no PerfCalc child element.
        /// </summary>
        private PcfPumpPerformanceCalculation m_PerfCalc;

        /// <summary>
        /// Creates a new instance of the <see cref="PcfPumpCharacteristicChartPerfCalc"/> class.
        /// </summary>
        /// <param name="pumpCharChart">The <see cref="PcfPumpCharacteristicChart"/> parent object reference.</param>
        public PcfPumpCharacteristicChartPerfCalc(PcfPumpCharacteristicChart pumpCharChart)
        {
            // A performance calculation attached later gets this chart, not this wrapper, as its
            // parent.
            this.m_ParentPumpCharChart = pumpCharChart;
        }

        /// <summary>
        /// Gets the <see cref="PcfPumpCharacteristicChart"/> object reference.
        /// </summary>
        public PcfPumpCharacteristicChart ParentPumpCharChart
        {
            get
            {
                // return
                return this.m_ParentPumpCharChart;
            }
        }

        /// <summary>
        /// Gets the <see cref="PcfPumpPerformanceCalculation"/> object, null is also a possible value.
        /// </summary>
        public PcfPumpPerformanceCalculation PerfCalc
        {
            get
            {
                // return
                return this.m_PerfCalc;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="PerfCalc"/> property is null or not.
        /// </summary>
        public bool IsPerfCalc
        {
            get
            {
                // return
                return this.PerfCalc != null ? true : false;
            }
        }

        /// <summary>
        /// Sets the <see cref="PerfCalc"/> object.
        /// </summary>
        /// <param name="perfCalc">The <see cref="PcfPumpPerformanceCalculation"/> object reference.</param>
        public void SetPerfCalc(PcfPumpPerformanceCalculation perfCalc)
        {
            // local variables
            string error;

            // check
            if (perfCalc == null)
            {
                // Null is rejected here; ClearPerfCalc is the way to remove the calculation.
                error = ReflectionLib.GetMethodFullName(1, "Setting PerfCalc to null is not allowed by software design.");
                throw new PcfPumpException(error);
            }

            // clear
            this.ClearPerfCalc();

            // set
            this.m_PerfCalc = perfCalc;
            // The previous calculation is detached first, so only the current one keeps a parent
            // reference.
            this.m_PerfCalc.SetParentObject(this.ParentPumpCharChart);
        }

        /// <summary>
        /// Sets the <see cref="PerfCalc"/> object to null reference.
        /// </summary>
        public void ClearPerfCalc()
        {
            // process
            if (this.m_PerfCalc != null)
            {
                // clear references
                this.m_PerfCalc.SetParentObject(null);
                // The parent is cleared before the reference is dropped, so the old object no
                // longer points at the chart.
                this.m_PerfCalc = null;
            }
        }

        /// <summary>
        /// Stores the current in-memory XML data structure to the specified XML element node.
        /// </summary>
        /// <param name="xElement">The XML element node that should act as the root element for this particular storage process.</param>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // add own attributes
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // add references
                if (this.PerfCalc != null)
                {
                    // The PerfCalc element is written only when a calculation exists; FromXml
                    // treats its absence as none.
                    this.PerfCalc.ToXml(XmlLib.AddChildElement(xElement, "PerfCalc"));
                }
            }
            catch (PcfSystemException)
            {
                // do not process already processed exception
                throw;
            }
            catch (Exception ex)
            {
                // process unexpected exception
                throw new PcfSystemException(ex);
            }
        }

        /// <summary>
        /// Restores the in-memory XML data structure from the specified XML element node.
        /// </summary>
        /// <param name="xElement">The XML element node that does act as the root element for this particular restoration process.</param>
        public void FromXml(XmlElement xElement)
        {
            // check for empty node
            if (xElement == null)
            {
                // A missing element leaves any current calculation in place.
                return;
            }

            try
            {
                // init private White Box items (including references)
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // Unlike SetPerfCalc, loading does not detach an existing calculation before
                // replacing it.
                XmlElement xel;

                // add references
                xel = XmlLib.GetChildElement(xElement, "PerfCalc");
                if (xel != null)
                {
                    this.m_PerfCalc = new PcfPumpPerformanceCalculation("");
                    // The parent is set before FromXml, so the loading code can already reach the
                    // chart.
                    this.m_PerfCalc.SetParentObject(this.ParentPumpCharChart);
                    this.m_PerfCalc.FromXml(xel);
                }
            }
            catch (PcfSystemException)
            {
                // do not process already processed exception
                throw;
            }
            catch (Exception ex)
            {
                // process unexpected exception
                throw new PcfSystemException(ex);
            }
        }
    }
}
