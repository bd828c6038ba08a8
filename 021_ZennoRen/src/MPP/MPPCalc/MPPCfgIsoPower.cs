using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// MPPCfgIsoPower: Configuration of the iso power curves including the colors of the
    /// iso power curves and their labels.
    /// </summary>
    internal sealed class MPPCfgIsoPower : MPPCfgCurveDisplayBase, IXmlIO
    {
        /// <summary>
        /// The spacing is in kW, and 200 is the default until it is loaded from XML.
        /// </summary>
        private Double m_IsoPowerInterval_KW = 200;

        public MPPCfgIsoPower()
            : base()
        {
        }

        /// <summary>
        /// The distance between adjacent iso power curves in kW.
        /// </summary>
        /// <value>The iso power interval_kw.</value>
        [Persist(IsXmlAttribute=true)]
        public Double IsoPowerInterval_KW
        {
            get { return m_IsoPowerInterval_KW; }
            set { m_IsoPowerInterval_KW = value; }
        }

        /// <summary>
        /// Writess this object to an XML element using persistence information defined in Persist attributes.
        /// </summary>
        /// <param name="xElement">The XML element the data should be written to.</param>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // Only the Persist-marked properties are written, including IsoPowerInterval_KW,
                // so any new persisted setting needs the attribute.
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (MPPCalcException) { throw; }
            catch (System.Exception e) { throw new MPPCalcException(e); }
        }

        /// <summary>
        /// Initializes this object from an XML element using persistence information defined in Persist attributes.
        /// </summary>
        /// <param name="xElement">The XML element the data should be read from.</param>
        public void FromXml(XmlElement xElement)
        {
            // A missing element keeps the defaults, so files without iso power settings still
            // load.
            if (xElement == null) return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (MPPCalcException) { throw; }
            catch (System.Exception e) { throw new MPPCalcException(e); }
        }
    }
}
