using System;
using System.Xml;

// Calculation engine
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Viscosity Correction Definition
    /// </summary>
    internal class PcfViscosityCorrection : PcfBase, IXmlIO
    {
        #region Private Variables

        /// <summary>
        /// Viscosity Correction Method.
        /// </summary>
        private PcfViscosityCorrectionMethod m_ViscosityCorrectionMethod;

        /// <summary>
        /// The interface to viscosity correction methods.
        /// </summary>
        private IPcfViscosityCorrectionDef m_IViscosityCorrectionDef;

        #endregion

        #region Constructors

        /// <summary>
        /// Default contsructor.
        /// </summary>
        public PcfViscosityCorrection()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Viscosity correction method
        /// </summary>
        [PersistAttribute(IsXmlAttribute = true)]
        public PcfViscosityCorrectionMethod ViscosityCorrectionMethod
        {
            get
            {
                return m_ViscosityCorrectionMethod;
            }
            // Setting the method also replaces the definition object, so any settings held by the
            // previous definition are discarded.
            set
            {
                m_ViscosityCorrectionMethod = value;

                // Set up w.r.t. the method                
                switch (m_ViscosityCorrectionMethod)
                {
                    // Only HIS has a definition object; every other method leaves
                    // IViscosityCorrectionDef null.
                    case PcfViscosityCorrectionMethod.HIS:
                        m_IViscosityCorrectionDef = new PcfViscosityCorrectionDefHIS();
                        break;
                    default:
                        // Methods without a definition clear it, so ToXml and FromXml skip the
                        // child element.
                        m_IViscosityCorrectionDef = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Return the viscosity correction definition.
        /// </summary>
        public IPcfViscosityCorrectionDef IViscosityCorrectionDef
        {
            get
            {
                return m_IViscosityCorrectionDef;
            }
        }

        #endregion

        #region Methods

        #region Cloning

        /// <summary>
        /// Makes a clone of whole object graph.
        /// </summary>
        /// <returns>A clone of object graph.</returns>
        public PcfViscosityCorrection CloneObjectGraph()
        {
            // The clone is made by a round trip through XML, so only state written by ToXml
            // survives into the copy.
            string xmlString = XmlLib.ToSerializedXmlString(this, "ViscosityCorrection", "UTF-16", "0");
            PcfViscosityCorrection pcfObjectClone = new PcfViscosityCorrection();
            // Deserialising sets ViscosityCorrectionMethod first, which creates the definition
            // that FromXml then fills.
            XmlLib.FromSerializedXmlString(pcfObjectClone, xmlString);
            return pcfObjectClone;
        }

        #endregion

        #region IXmlIO Interface Members

        /// <summary>
        /// Serialize the internal data to XML data.
        /// </summary>
        /// <param name="xElement">XML element.</param>
        public void ToXml(XmlElement xElement)
        {
            try
            {                
                // The attributes, including the method, are written before the child element, so
                // reading them back recreates the matching definition.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // Serz the definition of the viscosity correction
                if (IViscosityCorrectionDef != null)
                {
                    // The definition is written only when one exists, in a child element named
                    // ViscosityCorrectionDef.
                    this.IViscosityCorrectionDef.ToXml(
                        XmlLib.AddChildElement(xElement, "ViscosityCorrectionDef"));
                }
            }
            catch (PcfPumpException)
            {
                // An exception that is already a PcfPumpException is rethrown unchanged so it is
                // not wrapped twice.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped so callers only need to handle PcfPumpException.
                throw new PcfPumpException(ex);
            }
        }

        /// <summary>
        /// De-serialize the XML data.
        /// </summary>
        /// <param name="xElement">XML element.</param>
        public void FromXml(XmlElement xElement)
        {
            // A null element leaves the object unchanged.
            if (xElement == null)
            {
                return;
            }

            try
            {
                // The method attribute must be read first, because its setter creates the
                // definition the next step deserialises into.
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // Deserz the definition of the viscosity correction
                if (IViscosityCorrectionDef != null)
                {
                    // The child element may be absent; the definition's own FromXml receives
                    // whatever GetChildElement returns for it.
                    this.IViscosityCorrectionDef.FromXml(
                        XmlLib.GetChildElement(xElement, "ViscosityCorrectionDef"));
                }
            }
            catch (PcfPumpException)
            {
                // An exception that is already a PcfPumpException is rethrown unchanged.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped as a PcfPumpException.
                throw new PcfPumpException(ex);
            }
        }

        #endregion

        #endregion
    }
}
