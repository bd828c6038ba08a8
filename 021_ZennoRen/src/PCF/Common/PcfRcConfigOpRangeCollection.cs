/*
 * Holds three types: a collection of format pump curves with a four-key lookup, a collection of
 * source curve set info objects, and a pump casing that computes a multi-phase pressure loss from
 * reference values. Both collections write themselves to XML the same way. First the collection's
 * own persisted members go into the element, then each item gets one child element, named by the
 * caller. Reading clears the collection first and then rebuilds the items in document order. Any
 * exception that is not already a PcfPumpException is wrapped in one, so callers only have to
 * catch that type.
 */
using System;
using System.Xml;

namespace ZennoRen.PCF.Common
{
    // --------------------------------------------------------------------------------
    /// <summary>
    /// A PcfFormatPumpCurveCollection instance holds a number of PcfFormatPumpCurve instances.
    /// <para type="description">
    /// It has has some operations specific for a colletion of
    /// PcfFormatPumpCurve instances.
    /// </para>
    /// </summary>
    internal class PcfFormatPumpCurveCollection : PcfBaseCollection<PcfFormatPumpCurve>, ZennoRen.NLib.Common.IXmlIOCollection
    {

        // --------------------------------------------------------------------------------
        public PcfFormatPumpCurveCollection()
        {
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Find the format pump curve matching the given format set, object category,
        /// curve type and format style.
        /// </summary>
        public PcfFormatPumpCurve FindFormatPumpCurve(int formatSetNo, 
            PcfObjectCategory objectCategory, 
            PcfPumpCurveType curveType, 
            ZennoRen.NLib.Common.FormatStyle formatStyle)
        {
            // Linear scan in collection order that returns the first item matching all four keys.
            // Later duplicates are never reached, and null means no match.
            foreach (PcfFormatPumpCurve formatPumpCurve in this)
            {
                if (formatPumpCurve.FormatSetNo == formatSetNo &&
                    formatPumpCurve.FormatObjectCategory == objectCategory &&
                    formatPumpCurve.CurveType == curveType &&
                    formatPumpCurve.FormatStyle == formatStyle)
                {
                    return formatPumpCurve;
                }
            }
            return null;
        }

        // --------------------------------------------------------------------------------
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // The collection's own persisted members are written onto the container element
                // before any item child is appended.
                ZennoRen.NLib.Common.XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfFormatPumpCurve formatPumpCurve in this)
                {
                    // Each item gets a new child element appended in enumeration order, so FromXml
                    // rebuilds the same order. Pass the same childElementName to FromXml or no
                    // items will be found.
                    formatPumpCurve.ToXml(ZennoRen.NLib.Common.XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (PcfPumpException)
            {
                // A PcfPumpException from an item is rethrown as is, so it is not wrapped twice.
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        // --------------------------------------------------------------------------------
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // The collection is cleared before the null check, so a null element leaves it
                // empty rather than holding stale items.
                this.Clear();
                if (xElement == null)
                {
                    return;
                }
                ZennoRen.NLib.Common.XmlLib.InitObjectFromXmlElement(this, xElement);
                // The XPath "./name" selects only direct children with exactly that name; other
                // children are ignored. childElementName must therefore be a valid XML name.
                foreach (XmlElement childElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // A fresh item is built for each child. If one child fails to parse, the items
                    // already added stay in the collection and the error propagates wrapped.
                    PcfFormatPumpCurve pcfFormatPumpCurve = new PcfFormatPumpCurve();
                    pcfFormatPumpCurve.FromXml(childElement);
                    this.Add(pcfFormatPumpCurve);
                }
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

    // --------------------------------------------------------------------------------
    /// <summary>
    /// A PcfSourceCurveSetInfoCollection instance holds a number of source curve set info objects.
    /// If curve sets are configured as source data for a range chart the RC will
    /// be tagged as invalid if any curve set becomes no more available.
    /// The source curve set collection is used to describe the curve sets
    /// being used.
    /// </summary>
    internal class PcfSourceCurveSetInfoCollection : PcfBaseCollection<PcfSourceCurveSetInfo>, ZennoRen.NLib.Common.IXmlIOCollection
    {
        public PcfSourceCurveSetInfoCollection()
        {
        }

        // --------------------------------------------------------------------------------
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                ZennoRen.NLib.Common.XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfSourceCurveSetInfo sourceCurveSetInfo in this)
                {
                    sourceCurveSetInfo.ToXml(ZennoRen.NLib.Common.XmlLib.AddChildElement(xElement, childElementName));
                }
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

        // --------------------------------------------------------------------------------
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Same clear-then-check order as the format curve collection: a null element
                // yields an empty collection.
                this.Clear();
                if (xElement == null)
                {
                    return;
                }
                ZennoRen.NLib.Common.XmlLib.InitObjectFromXmlElement(this, xElement);
                foreach (XmlElement childElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    PcfSourceCurveSetInfo sourceCurveSetInfo = new PcfSourceCurveSetInfo();
                    sourceCurveSetInfo.FromXml(childElement);
                    this.Add(sourceCurveSetInfo);
                }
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

    // --------------------------------------------------------------------------------
    /// <summary>
    /// A PcfPumpCasing instance holds a number of properties to support pump performance
    /// calculations.
    /// <para type="description">
    /// These properties are used in pump performance calculation dialogs to fade all
    /// controls out which are not useful for the user.
    /// </para>
    /// </summary>
    internal class PcfPumpCasing : PcfBase, ZennoRen.NLib.Common.IXmlIO
    {
        // --------------------------------------------------------------------------------
        public PcfPumpCasing(PcfPumpCasingType casingType)
        {
            // The casing type is fixed at construction and has no setter. It carries no Persist
            // attribute, so it has to be supplied when the object is created rather than read back
            // from XML.
            m_CasingType = casingType;
        }

        private PcfPumpCasingType m_CasingType;
        public PcfPumpCasingType CasingType
        {
            get
            {
                return m_CasingType;
            }
        }

        private PcfLossCalculation m_LossCalculation;
        [ZennoRen.NLib.Common.Persist]
        public PcfLossCalculation LossCalculation
        {
            get
            {
                return m_LossCalculation;
            }
            set
            {
                m_LossCalculation = value;
            }
        }

        /// <summary>
        /// The three reference values default to zero, and GetPressLoss returns 0 until all of them
        /// are set to positive values.
        /// </summary>
        private double m_RefPressLossMultiPhase = 0d;
        [ZennoRen.NLib.Common.Persist]
        public double RefPressLossMultiPhase
        {
            get
            {
                return m_RefPressLossMultiPhase;
            }
            set
            {
                m_RefPressLossMultiPhase = value;
            }
        }

        private double m_RefFlowMultiPhase = 0;
        [ZennoRen.NLib.Common.Persist]
        public double RefFlowMultiPhase
        {
            get
            {
                return m_RefFlowMultiPhase;
            }
            set
            {
                m_RefFlowMultiPhase = value;
            }
        }

        private double m_RefDensityMultiPhase = 0;
        [ZennoRen.NLib.Common.Persist]
        public double RefDensityMultiPhase
        {
            get
            {
                return m_RefDensityMultiPhase;
            }
            set
            {
                m_RefDensityMultiPhase = value;
            }
        }

        // --------------------------------------------------------------------------------
        public double GetPressLoss(double volFlowMultiPhase, double densityMultiPhase)
        {
            // Only the RefPressLossMultiPhase mode is handled; every other LossCalculation value
            // throws below.
            if (this.LossCalculation == PcfLossCalculation.RefPressLossMultiPhase)
            {
                // All three reference values must be positive, which avoids dividing by zero; if
                // any is zero or negative the loss is 0.
                if (this.RefPressLossMultiPhase > 0d && this.RefDensityMultiPhase > 0d && this.RefFlowMultiPhase > 0d)
                {
                    // The loss scales linearly with density and with the square of flow: dp =
                    // dpRef * rho/rhoRef * (Q/Qref)^2. Example: dpRef=2, rhoRef=1000, Qref=50,
                    // Q=100, rho=800 gives 2*0.8*4 = 6.4.
                    return this.RefPressLossMultiPhase * densityMultiPhase / this.RefDensityMultiPhase * Math.Pow(volFlowMultiPhase / this.RefFlowMultiPhase, 2d);
                }
                return 0d;
            }
            throw new PcfPumpException("Pressure Loss Calculation not supported.");
        }

        // --------------------------------------------------------------------------------
        public void ToXml(XmlElement xElement)
        {
            try
            {
                ZennoRen.NLib.Common.XmlLib.WriteObjectToXmlElement(this, xElement);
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

        // --------------------------------------------------------------------------------
        public void FromXml(XmlElement xElement)
        {
            // A null element returns before anything is touched, so the current property values
            // are kept. The collections above behave differently and reset to empty.
            if (xElement == null)
            {
                return;
            }
            try
            {
                ZennoRen.NLib.Common.XmlLib.InitObjectFromXmlElement(this, xElement);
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
