/*
 * Holds one pump-curve display format, keyed by format set number, object category and curve type,
 * together with a format style and a set of display properties. An instance is filled in one of
 * two ways: MapFormat copies the style and display properties from an existing XYCurve, and
 * GetDefaultFormat builds black, solid defaults. ToXml and FromXml store the attribute-marked
 * properties on the element itself and the display properties in a child element named
 * "DisplayProp". Both methods wrap any failure other than PcfPumpException in a PcfPumpException.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfFormatPumpCurve : PcfBase, IXmlIO
    {
        /// <summary>
        /// GetDefaultFormat uses this as SymbolSizeMM, but only in its point-symbol branch.
        /// </summary>
        public const float DefaultSymbolSize = 4.0f;

        int m_FormatSetNo;
        PcfObjectCategory m_FormatObjectCategory;
        PcfPumpCurveType m_CurveType;
        FormatStyle m_FormatStyle;
        /// <summary>
        /// Created with the object, so DisplayProp is never null on a new instance.
        /// GetDefaultFormat writes into this object, while MapFormat replaces it.
        /// </summary>
        DisplayProperties m_DisplayProp = new DisplayProperties();

        public PcfFormatPumpCurve()
        { }

        // --------------------------------------------------------------------

        [Persist(IsXmlAttribute = true)]
        public int FormatSetNo
        {
            get { return m_FormatSetNo; }
            set { m_FormatSetNo = value; }
        }

        // --------------------------------------------------------------------

        [Persist(IsXmlAttribute = true)]
        public PcfObjectCategory FormatObjectCategory
        {
            get { return m_FormatObjectCategory; }
            set { m_FormatObjectCategory = value; }
        }

        // --------------------------------------------------------------------

        [Persist(IsXmlAttribute = true)]
        public PcfPumpCurveType CurveType
        {
            get { return m_CurveType; }
            set { m_CurveType = value; }
        }

        // --------------------------------------------------------------------

        [Persist(IsXmlAttribute = true)]
        public FormatStyle FormatStyle
        {
            get { return m_FormatStyle; }
            set { m_FormatStyle = value; }
        }

        // --------------------------------------------------------------------

        public DisplayProperties DisplayProp
        {
            // This property has no setter and no Persist attribute. It is saved and loaded
            // separately, as the "DisplayProp" child element.
            get { return m_DisplayProp; }
        }

        // --------------------------------------------------------------------

        public void MapFormat(int formatSetNo, PcfObjectCategory objectCategory, PcfPumpCurveType curveType, XYCurve xyCurve)
        {
            // The three keys come from the caller and only the style and display properties come
            // from xyCurve, so one curve can be mapped under any key.
            FormatSetNo = formatSetNo;
            FormatObjectCategory = objectCategory;
            CurveType = curveType;
            FormatStyle = xyCurve.FormatStyle;
            // Stores the result of CloneShallow rather than the curve's own DisplayProp reference.
            m_DisplayProp = xyCurve.DisplayProp.CloneShallow();
        }

        // --------------------------------------------------------------------

        public override string ToString()
        {
            // Lists only the key fields and the style; display properties are left out.
            return string.Format("{0}, {1}, {2}, {3}", FormatSetNo, FormatObjectCategory, CurveType, FormatStyle);
        }

        // --------------------------------------------------------------------

        #region IXmlIO

        public void ToXml(XmlElement xElement)
        {
            // A PcfPumpException is rethrown unchanged and any other exception is wrapped, so
            // callers only need to catch PcfPumpException.
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                // The child element name must match the one FromXml looks up.
                DisplayProp.ToXml(XmlLib.AddChildElement(xElement, "DisplayProp"));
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

        // --------------------------------------------------------------------

        public void FromXml(XmlElement xElement)
        {
            // A null element leaves every field as it was.
            if (xElement == null)
                return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                DisplayProp.FromXml(XmlLib.GetChildElement(xElement, "DisplayProp"));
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

        #endregion

        // --------------------------------------------------------------------

        public static PcfFormatPumpCurve GetDefaultFormat(int formatSetNo, PcfObjectCategory objectCategory,
            PcfPumpCurveType curveType, FormatStyle formatStyle)
        {
            PcfFormatPumpCurve pcfFormat = new PcfFormatPumpCurve();
            pcfFormat.FormatSetNo = formatSetNo;
            pcfFormat.FormatObjectCategory = objectCategory;
            pcfFormat.CurveType = curveType;
            pcfFormat.FormatStyle = formatStyle;

            // These line settings apply to every style: visible, black, solid, 0.5 mm wide, with
            // no symbols.
            pcfFormat.DisplayProp.Visible = true;
            pcfFormat.DisplayProp.ShowHidden = false;
            pcfFormat.DisplayProp.Color = System.Drawing.Color.Black;
            pcfFormat.DisplayProp.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            pcfFormat.DisplayProp.PenWidthMM = 0.5f;
            pcfFormat.DisplayProp.HideCurveLine = false;
            pcfFormat.DisplayProp.SymbolShape = SymbolShape.None;

            // Point-symbol curves hide the connecting line and choose a symbol by set number. Sets
            // 1 to 5 map to Cross, XCross, Circle, Triangle and Square, and any other number maps
            // to Rhomb. For example, set 3 gives Circle, while 0 or 7 give Rhomb.
            if (formatStyle == FormatStyle.PointSymbolCurve)
            {
                pcfFormat.DisplayProp.HideCurveLine = true;

                switch (formatSetNo)
                {
                    case 1:
                        pcfFormat.DisplayProp.SymbolShape = SymbolShape.Cross;
                        break;

                    case 2:
                        pcfFormat.DisplayProp.SymbolShape = SymbolShape.XCross;
                        break;

                    case 3:
                        pcfFormat.DisplayProp.SymbolShape = SymbolShape.Circle;
                        break;

                    case 4:
                        pcfFormat.DisplayProp.SymbolShape = SymbolShape.Triangle;
                        break;

                    case 5:
                        pcfFormat.DisplayProp.SymbolShape = SymbolShape.Square;
                        break;

                    default:
                        pcfFormat.DisplayProp.SymbolShape = SymbolShape.Rhomb;
                        break;
                }

                // The symbol pen uses the same width, dash style and color as the default line,
                // and symbols are left unfilled.
                pcfFormat.DisplayProp.SymbolSizeMM = DefaultSymbolSize;
                pcfFormat.DisplayProp.SymbolPenWidthMM = 0.5f;
                pcfFormat.DisplayProp.SymbolDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                pcfFormat.DisplayProp.SymbolColor = System.Drawing.Color.Black;
                pcfFormat.DisplayProp.SymbolFillColor = System.Drawing.Color.Transparent;
            }

            return pcfFormat;
        }
    }
}
