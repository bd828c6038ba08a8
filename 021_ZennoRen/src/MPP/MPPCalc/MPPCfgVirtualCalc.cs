using System;
using System.Drawing;
using System.Xml;
using System.Drawing.Drawing2D;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// MPPCfgVirtualCalc: The configuration for virtual calculations.
    /// 
    /// Virtual calculation: A virtual calculation sets a parameter (e.g. the inlet pressure),
    /// while the speed, the GLR, and the c-value is kept constant.
    /// </summary>
    internal sealed class MPPCfgVirtualCalc : IXmlIO
    {
        /// <summary>
        /// Starts false, so virtual curves stay hidden until a loaded setting or the user turns
        /// them on, even though the calculation itself starts active.
        /// </summary>
        private bool m_VirtualCurvesVisible;
        private bool m_IsVirtualCalcActive = true;
        private Color m_VirtualCurvesColor = Color.LightGreen;
        private DashStyle m_VirtualCurvesDashStyle = DashStyle.Dot;
        /// <summary>
        /// Each definition is created once here and never replaced, because the properties below
        /// have no setter; FromXml fills these same instances in place.
        /// </summary>
        private MPPCfgVirtualCalcDef m_VirtualCalcDefSpeed = new MPPCfgVirtualCalcDef(MPPIsoParamType.Speed);
        private MPPCfgVirtualCalcDef m_VirtualCalcDefGLR = new MPPCfgVirtualCalcDef(MPPIsoParamType.GLR);
        private MPPCfgVirtualCalcDef m_VirtualCalcDefInletPress = new MPPCfgVirtualCalcDef(MPPIsoParamType.InletPress);
        private MPPCfgVirtualCalcDef m_VirtualCalcDefQTQTRMin = new MPPCfgVirtualCalcDef(MPPIsoParamType.QTQTRMin);
        private MPPCfgVirtualCalcDef m_VirtualCalcDefQTQTRMax = new MPPCfgVirtualCalcDef(MPPIsoParamType.QTQTRMax);

        public MPPCfgVirtualCalc()
        {
        }

        /// <summary>
        /// Is the virtual calculation active at all?
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public bool IsVirtualCalcActive
        {
            get { return m_IsVirtualCalcActive; }
            set { m_IsVirtualCalcActive = value; }
        }

        /// <summary>
        /// The color of the virtual curves.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public Color VirtualCurvesColor
        {
            get { return m_VirtualCurvesColor; }
            set { m_VirtualCurvesColor = value; }
        }

        /// <summary>
        /// The DashStyle for virtual curves.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public DashStyle VirtualCurvesDashStyle
        {
            get { return m_VirtualCurvesDashStyle; }
            set { m_VirtualCurvesDashStyle = value; }
        }

        /// <summary>
        /// The virtual curves visible.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public bool VirtualCurvesVisible
        {
            get { return m_VirtualCurvesVisible; }
            set { m_VirtualCurvesVisible = value; }
        }

        /// <summary>
        /// Accessor for the MPPCfgVirtualCalcDef for VirtualCalcDefSpeed.
        /// </summary>
        /// <value>The virtual calc def speed.</value>
        public MPPCfgVirtualCalcDef VirtualCalcDefSpeed
        {
            get { return m_VirtualCalcDefSpeed; }
        }

        /// <summary>
        /// Accessor for the MPPCfgVirtualCalcDef for VirtualCalcDefGLR.
        /// </summary>
        /// <value>The virtual calc def GLR.</value>
        public MPPCfgVirtualCalcDef VirtualCalcDefGLR
        {
            get { return m_VirtualCalcDefGLR; }
        }

        /// <summary>
        /// Accessor for the MPPCfgVirtualCalcDef for VirtualCalcDefInletPress.
        /// </summary>
        /// <value>The virtual calc def inlet press.</value>
        public MPPCfgVirtualCalcDef VirtualCalcDefInletPress
        {
            get { return m_VirtualCalcDefInletPress; }
        }

        /// <summary>
        /// Accessor for the MPPCfgVirtualCalcDef for VirtualCalcDefQTQTRMin.
        /// </summary>
        /// <value>The virtual calc def Q TQTR min.</value>
        public MPPCfgVirtualCalcDef VirtualCalcDefQTQTRMin
        {
            get { return m_VirtualCalcDefQTQTRMin; }
        }

        /// <summary>
        /// Accessor for the MPPCfgVirtualCalcDef for VirtualCalcDefQTQTRMax.
        /// </summary>
        /// <value>The virtual calc def Q TQTR max.</value>
        public MPPCfgVirtualCalcDef VirtualCalcDefQTQTRMax
        {
            get { return m_VirtualCalcDefQTQTRMax; }
        }

        /// <summary>
        /// Writess this object to an XML element using persistence information defined in Persist attributes.
        /// </summary>
        /// <param name="xElement">The XML element the data should be written to.</param>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // The Persist-marked scalar properties are written as attributes first; the five
                // definitions have no Persist attribute and are written as named child elements
                // below.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // The child element names must match the names read in FromXml, or saved
                // definitions are not found again on load.
                VirtualCalcDefSpeed.ToXml(XmlLib.AddChildElement(xElement, "VirtualCalcDefSpeed"));
                VirtualCalcDefGLR.ToXml(XmlLib.AddChildElement(xElement, "VirtualCalcDefGLR"));
                VirtualCalcDefInletPress.ToXml(XmlLib.AddChildElement(xElement, "VirtualCalcDefInletPress"));
                VirtualCalcDefQTQTRMin.ToXml(XmlLib.AddChildElement(xElement, "VirtualCalcDefQTQTRMin"));
                VirtualCalcDefQTQTRMax.ToXml(XmlLib.AddChildElement(xElement, "VirtualCalcDefQTQTRMax"));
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
            // A missing element leaves every setting at its default instead of failing, so older
            // files without this section still load.
            if (xElement == null) return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // GetChildElement may find no element, in which case null is passed on, and the
                // matching definition's own FromXml decides what that means.
                VirtualCalcDefSpeed.FromXml(XmlLib.GetChildElement(xElement, "VirtualCalcDefSpeed"));
                VirtualCalcDefGLR.FromXml(XmlLib.GetChildElement(xElement, "VirtualCalcDefGLR"));
                VirtualCalcDefInletPress.FromXml(XmlLib.GetChildElement(xElement, "VirtualCalcDefInletPress"));
                VirtualCalcDefQTQTRMin.FromXml(XmlLib.GetChildElement(xElement, "VirtualCalcDefQTQTRMin"));
                VirtualCalcDefQTQTRMax.FromXml(XmlLib.GetChildElement(xElement, "VirtualCalcDefQTQTRMax"));
            }
            catch (MPPCalcException) { throw; }
            catch (System.Exception e) { throw new MPPCalcException(e); }
        }
    }
}
