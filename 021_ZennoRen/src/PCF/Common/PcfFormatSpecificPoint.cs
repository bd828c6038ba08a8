/*
 * Holds the display format for one kind of pump-curve point, keyed by format set number, object
 * category, curve type and point type, and reads and writes it as XML. The four key values are
 * marked as XML attributes for XmlLib, while the symbol settings go in a separate
 * DisplayPropSymbol child element that the symbol object reads and writes itself. New entries come
 * from GetDefaultFormat, which picks a symbol shape and size from the point type, or from
 * MapFormat, which takes the key and the symbol of an existing point.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Supports Xml (de)serialization.
    /// </summary>
    internal class PcfFormatSpecificPoint : PcfBase, IXmlIO
    {
        // Default properties
        public const float DefaultSymbolSize = 4;

        // Variables
        private int m_FormatSetNo;
        private PcfObjectCategory m_FormatObjectCategory;
        private PcfPumpCurveType m_CurveType;
        private PcfPumpPointType m_PointType;
        /// <summary>
        /// Has no Persist attribute, so XmlLib does not write it with the key values; ToXml and
        /// FromXml handle it as a child element.
        /// </summary>
        private DisplayPropertiesSymbol m_DisplayPropSymbol = new DisplayPropertiesSymbol();

        public PcfFormatSpecificPoint()
        {
        }

        [Persist(IsXmlAttribute=true)]
        public int FormatSetNo
        {
            get
            {
                return m_FormatSetNo;
            }
            set
            {
                m_FormatSetNo = value;
            }
        }

        [Persist(IsXmlAttribute = true)]
        public PcfObjectCategory FormatObjectCategory
        {
            get
            {
                return m_FormatObjectCategory;
            }
            set
            {
                m_FormatObjectCategory = value;
            }
        }

        [Persist(IsXmlAttribute = true)]
        public PcfPumpCurveType CurveType
        {
            get
            {
                return m_CurveType;
            }
            set
            {
                m_CurveType = value;
            }
        }

        [Persist(IsXmlAttribute = true)]
        public PcfPumpPointType PointType
        {
            get
            {
                return m_PointType;
            }
            set
            {
                m_PointType = value;
            }
        }

        // Display properties, symbol only
        public DisplayPropertiesSymbol DisplayPropSymbol
        {
            get
            {
                return m_DisplayPropSymbol;
            }
        }

        /// <summary>
        /// Sets the four key values and replaces the held symbol with the object that CloneShallow
        /// returns for the given point's symbol, so a DisplayPropSymbol reference taken from this
        /// object earlier no longer points at the current symbol.
        /// </summary>
        public void MapFormat(int formatSetNo, PcfObjectCategory objectCategory, PcfPumpCurveType curveType, PcfPumpPointType pointType, XYSinglePoint singlePoint)
        {
            // Items part of unique key
            FormatSetNo = formatSetNo;
            FormatObjectCategory = objectCategory;
            CurveType = curveType;
            PointType = pointType;

            // Other data
            m_DisplayPropSymbol = singlePoint.DisplayPropSymbol.CloneShallow();
        }

        public override string ToString()
        {
            // Lists only the key values, for example "2, <category>, <curve type>, <point type>";
            // the symbol settings are left out.
            return string.Format("{0}, {1}, {2}, {3}", FormatSetNo, FormatObjectCategory, CurveType, PointType);
        }

        #region IXmlIO Members

        public void ToXml(XmlElement xElement)
        {
            try
            {
                // Serialise this object to Xml
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // Must run after WriteObjectToXmlElement so the element already holds the key
                // attributes; FromXml reads back from the same child name.
                DisplayPropSymbol.ToXml(XmlLib.AddChildElement(xElement, "DisplayPropSymbol"));    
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
            // With no element the object keeps its current key and symbol values.
            if (xElement == null)
            {
                // Set set defaults
                return;
            }

            try
            {
                // Initialise this object from Xml
                XmlLib.InitObjectFromXmlElement(this, xElement);

                DisplayPropSymbol.FromXml(XmlLib.GetChildElement(xElement, "DisplayPropSymbol"));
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

        /// <summary>
        /// Builds a new entry with the given key and default symbol settings; it is not added to
        /// any collection.
        /// </summary>
        public static PcfFormatSpecificPoint GetDefaultFormat(int formatSetNo, PcfObjectCategory objectCategory, PcfPumpCurveType curveType, PcfPumpPointType pointType)
        {
            PcfFormatSpecificPoint fs = new PcfFormatSpecificPoint();

            // Key
            fs.FormatSetNo = formatSetNo;
            fs.FormatObjectCategory = objectCategory;
            fs.CurveType = curveType;
            fs.PointType = pointType;

            // Display properties
            fs.DisplayPropSymbol.Visible = true;
            fs.DisplayPropSymbol.ShowHidden = false;

            // Examples: BEP or any IsoNpsh point gets MiddleTick at 8 mm, Design gets
            // ClosedCornerLeft at 8 mm, Tolerance gets the Tolerance shape at 1.2 mm, and any
            // other type gets XCross at DefaultSymbolSize, 4 mm.
            switch (pointType)
            {
                case PcfPumpPointType.BEP:
                case PcfPumpPointType.IsoNpsh_Ic:
                case PcfPumpPointType.IsoNpsh_0:
                case PcfPumpPointType.IsoNpsh_1:
                case PcfPumpPointType.IsoNpsh_3:
                case PcfPumpPointType.IsoNpsh_Fc:
                    fs.DisplayPropSymbol.SymbolShape = SymbolShape.MiddleTick;
                    fs.DisplayPropSymbol.SymbolSizeMM = 8;
                    break;

                case PcfPumpPointType.Design:
                case PcfPumpPointType.Operating:
                case PcfPumpPointType.Char_Operating:
                    fs.DisplayPropSymbol.SymbolShape = SymbolShape.ClosedCornerLeft;
                    fs.DisplayPropSymbol.SymbolSizeMM = 8;
                    break;

                case PcfPumpPointType.Tolerance:
                    fs.DisplayPropSymbol.SymbolShape = SymbolShape.Tolerance;
                    fs.DisplayPropSymbol.SymbolSizeMM = 1.2f;
                    break;

                default:
                    fs.DisplayPropSymbol.SymbolShape = SymbolShape.XCross;
                    fs.DisplayPropSymbol.SymbolSizeMM = DefaultSymbolSize;
                    break;
            }

            // These settings come after the switch, so every point type gets the same pen width,
            // solid line, black colour and transparent fill.
            fs.DisplayPropSymbol.PenWidthMM = 0.5f;
            fs.DisplayPropSymbol.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            fs.DisplayPropSymbol.Color = Color.Black;
            fs.DisplayPropSymbol.FillColor = Color.Transparent;

            return fs;
        }
    }
}
