using System;
using System.Drawing;
using System.Xml;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Holds the drawing properties and data of one XY curve point
    /// </summary>
    class XYCurvePoint : XYPointBase, IXmlIO
    {
        #region *** Fields ***

        private XYCurve m_ParentXYCurve;
        private XYCurve m_TempXYCurve;
        private SymbolF m_PointSymbol;

        #endregion
        #region *** Ctor ***

        /// <summary>
        /// Constructor
        /// </summary>
        public XYCurvePoint(double x, double y)
            : base(x, y)
        { }

        #endregion
        #region *** Properties ***

        /// <summary>
        /// Reference to the owner XY curve of this point
        /// </summary>
        public XYCurve ParentXYCurve
        {
            get { return m_ParentXYCurve; }
            set { m_ParentXYCurve = value; }
        }

        /// <summary>
        /// Reference to a temporary XY curve of this point
        /// </summary>
        public XYCurve TempXYCurve
        {
            get { return m_TempXYCurve; }
            set { m_TempXYCurve = value; }
        }

        /// <summary>
        /// Symbol to be drawen
        /// </summary>
        public SymbolF PointSymbol
        {
            get { return m_PointSymbol; }
            set { m_PointSymbol = value; }
        }

        #endregion
        #region *** Drawing ***

        /// <summary>
        /// Draws the point in the provided coordinate area using the provided point symbol.
        /// </summary>
        /// <param name="gfx">Graphics object (base view) where the point will be drawen</param>
        /// <param name="crdArea">Reference to coordinate transformation to be applied for drawing</param>
        /// <param name="pointSymbol">PointSymbol to be drawn</param>
        public void Draw(Graphics gfx, CrdArea crdArea, SymbolF pointSymbol, Color swapColor)
        {
            // Nothing is drawn when there is neither a symbol nor labels, so a null coordinate
            // area is accepted in that case and only rejected once drawing is really needed.
            if (pointSymbol == null && PointLabels == null) return;
            if (crdArea == null)
                throw new XYCurveException(ReflectionLib.GetMethodFullName(1, "crdArea == null"));

            // The location is computed once and reused for the symbol and for every label, so all
            // of them share the same transformed anchor point.
            PointF ptVpoint = GetWorldLocation(crdArea);

            if (pointSymbol != null)
                pointSymbol.Draw(gfx, ptVpoint, swapColor);

            if (PointLabels != null)
            {
                // positioning the text labels of the curve points
                foreach (TextLabel ptLabel in PointLabels)
                {
                    // relative positioning to the curve points
                    ptLabel.WorldPosX = ptVpoint.X + ptLabel.OffsetPosX;
                    // Label world positions are overwritten on every draw, so only the offsets
                    // survive between draws; a world position set elsewhere is lost at the next
                    // draw.
                    ptLabel.WorldPosY = ptVpoint.Y + ptLabel.OffsetPosY;
                    ptLabel.Draw(gfx, swapColor);
                }
            }
        }

        #endregion
        #region *** Serialization ***

        /// <summary>
        /// Write the properties into XML.<br/>To be used by custom Serialization of parent class
        /// </summary>
        /// <param name="xElement">XML element to serialize into</param>
        public void ToXml(XmlElement xElement)
        {
            // XYCurveException passes through unchanged while any other error is wrapped once, so
            // callers only ever see XYCurveException.
            try
            {
                // Plain properties are written first through reflection, and the label collection
                // follows as its own child element because it is not written by that call.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // serialize member objects separately
                if (PointLabels != null)
                    PointLabels.ToXml(XmlLib.AddChildElement(xElement, "PointLabels"), "PointLabel");
            }
            catch (XYCurveException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new XYCurveException(ex);
            }
        }

        /// <summary>
        /// Read the properties from XML <br/>To be used by custom Serialization of parent class
        /// </summary>
        /// <param name="xElement">XML element to serialize from</param>
        public void FromXml(XmlElement xElement)
        {
            // A null element leaves the point unchanged, including any labels it already has.
            if (xElement == null)
                return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                XmlElement xChildElement = XmlLib.GetChildElement(xElement, "PointLabels");
                if (xChildElement != null)
                {
                    // A new collection is created only when the child element exists, so without
                    // it any existing labels are kept rather than cleared.
                    PointLabels = new TextLabelCollection();
                    PointLabels.FromXml(xChildElement, "PointLabel");
                }
            }
            catch (XYCurveException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new XYCurveException(ex);
            }
        }

        #endregion
    }
}
