/*
 * Stores one pump parameter as a type tag with a double value and a string value side by side, and
 * persists all three as XML attributes. Loading from a null element leaves the parameter
 * unchanged. PcfPumpException passes through unchanged, and any other exception is wrapped in one.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <remarks>
    /// PcfPumpParams are suitable only for parameters that can be determined in a first estimation. It makes
    /// for example no sense to also assign the D0 of the first stage on project level, but on pump design level.
    /// </remarks>
    internal class PcfPumpParam : PcfBase, IXmlIO
    {
        #region private member variables ..................................................................
        private PcfPumpParamType        m_ParamType;
        private double                  m_ValueDouble;
        /// <summary>
        /// The string value starts empty rather than null, while the double value starts at 0.
        /// </summary>
        private string                  m_ValueString = "";
        #endregion private member variables ..................................................................

        /// <summary>
        /// Constructor
        /// </summary>
        public PcfPumpParam(PcfPumpParamType paramType)
        {
            // The type is set here but stays writable, so FromXml can replace it with the type
            // stored in the XML.
            this.m_ParamType = paramType;
        }

        #region public methods ............................................................................
        [Persist(IsXmlAttribute=true)]
        public PcfPumpParamType ParamType
        {
            get { return this.m_ParamType; }
            set { this.m_ParamType = value; }
        }
        [Persist(IsXmlAttribute=true)]
        public double ValueDouble
        {
            get { return this.m_ValueDouble; }
            set { this.m_ValueDouble = value; }
        }
        [Persist(IsXmlAttribute=true)]
        public string ValueString
        {
            get { return this.m_ValueString; }
            set { this.m_ValueString = value; }
        }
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

        public void FromXml(XmlElement xElement)
        {
            // A null element returns before the try block, so the constructor's type and the
            // default values stay in place.
            if (xElement == null)
            {
                return;
            }

            try
            {
                // Any exception other than PcfPumpException from the XML helper is wrapped, so
                // callers only handle PcfPumpException.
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
        #endregion public methods ............................................................................
    }
}
