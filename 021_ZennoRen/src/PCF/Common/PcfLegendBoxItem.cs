/*
 * Legend entry that pairs a point symbol with inherited text. The constructor presets symbol sizes
 * and middle-left text alignment. Draw paints the symbol centred in the left image space and then
 * the text. GetSymbolImage renders only the symbol into a bitmap sized from screen DPI. ToXml and
 * FromXml persist the tagged properties plus child elements for the symbol, the text and an
 * optional object link.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    // ***************************************************************************
    /// <summary>
    /// Summary description for PcfLegendBoxItem.
    /// </summary>
    // ***************************************************************************
    internal class PcfLegendBoxItem : TextBase, IPcfObjectLinkSource, IXmlIO
    {
        public const float DefaultDisplayBoxHeight = 12.0f;   // Default display height in MM
        //--------------------------------------------------------------------------
        public PcfLegendBoxItem()
        {
            // m_DisplayPropSymbol is created by its field initializer before this body runs, so
            // the defaults are written into that fresh instance.
            DisplayPropSymbol.SymbolShape       = SymbolShape.SquareFill;
            DisplayPropSymbol.SymbolSizeMM      = 2.0f;
            DisplayPropSymbol.PenWidthMM        = 0.1f;
            DisplayPropSymbol.LineSegLengthMM   = 8.0f;
            DisplayPropSymbol.LineSegPenWidthMM = 0.1f;
            DisplayPropText.TextBlockAlign      = ContentAlignment.MiddleLeft;
        }
        //--------------------------------------------------------------------------
        private PcfObjectLink m_ObjectLink = null;
        private DisplayPropertiesSymbol m_DisplayPropSymbol = new DisplayPropertiesSymbol();
        //--------------------------------------------------------------------------
        public DisplayPropertiesSymbol DisplayPropSymbol
        {
            get { return m_DisplayPropSymbol; }
            set { m_DisplayPropSymbol = value; }
        }
        //--------------------------------------------------------------------------
        public Image GetSymbolImage(Color transparencyColor)
        {
            // Create an Image based on info in the graph
            var hWnd = IntPtr.Zero;
            // A window handle of IntPtr.Zero gives a Graphics for the screen, used here only to
            // read DPI and as the resolution template for the bitmap.
            var gfx = Graphics.FromHwnd(hWnd);

            // Calc the number of pixels per MM
            float pixelsPerMM_X = gfx.DpiX / 25.4f;
            // At 96 DPI this is 96 / 25.4 ≈ 3.78 pixels per millimetre.
            float pixelsPerMM_Y = gfx.DpiY / 25.4f;

            // Calc max symbol width
            SymbolF sym = null;
            int symWidth = 0, symHeight = 0;
            if (DisplayPropSymbol.IsSymbolDefined)
            {
                sym = DisplayPropSymbol.GetPointSymbol();
                // Adds 20% margin around the symbol's size in millimetres, converted to pixels.
                // Example: a 2 mm symbol at 3.78 px/mm gives 2 × 1.2 × 3.78 = 9.07, truncated to
                // 9.
                symWidth = (int)(sym.GetMaxWidth() * 1.2f * pixelsPerMM_X);
                symHeight = (int)(sym.GetMaxHeight()*1.2f *pixelsPerMM_Y);
            }
            // Bitmap rejects zero dimensions, so an undefined or vanishing symbol still yields a
            // 1×1 image.
            if (symWidth == 0)
                symWidth = 1;
            if (symHeight == 0)
                symHeight = 1;
            // The bitmap takes its resolution from the screen Graphics, which can therefore be
            // disposed straight after.
            var img = new Bitmap(symWidth, symHeight, gfx);
            gfx.Dispose();
            var gfxSymbol = Graphics.FromImage(img);
            // The background is filled with the caller's colour so that the caller can treat that
            // colour as transparent.
            gfxSymbol.Clear(transparencyColor);

            // Transform the graphics object so that 0,0 is at the center
            gfxSymbol.TranslateTransform((float)symWidth / 2, (float)symHeight / 2);
            // Moves the origin to the bitmap centre and points y upward, so drawing at (0,0)
            // centres the symbol.
            gfxSymbol.ScaleTransform(1, -1); // Flip the y axis

            // Draw the symbol
            if (sym != null)
            {
                if (sym.IsSymbolDefined)
                {
                    // The target Graphics works in pixels, so every millimetre size is multiplied
                    // by the X factor alone, including the vertical extents.
                    sym.SymbolSizeMM *= pixelsPerMM_X;
                    sym.BorderPenWidthMM *= pixelsPerMM_X;
                    sym.LineSegLengthMM *= pixelsPerMM_X;
                    sym.LineSegPenWidthMM *= pixelsPerMM_X;
                    sym.Draw(gfxSymbol, new PointF(0, 0));
                }
            }
            gfxSymbol.Dispose();
            // sym came from DisplayPropSymbol and was rescaled in place above. This clear runs on
            // every path, including when no symbol was defined.
            DisplayPropSymbol.ClearPointSymbol();
            return img;
        }
        //--------------------------------------------------------------------------
        public void Draw(Graphics gfx)
        {
            Draw(gfx, Color.Empty);
        }
        //--------------------------------------------------------------------------
        public void Draw(Graphics gfx, Color swapColor)
        {
            // A non-displayable symbol suppresses the whole item, text included.
            if (!DisplayPropSymbol.IsDisplayable)
                return;

            var sym = DisplayPropSymbol.GetPointSymbol();
            if (sym != null)
            {
                // The symbol centre lies halfway across the left image space and half the box
                // height below WorldPosY. Example: WorldPosX 10 and ImageSpaceLeft 8 give x = 14.
                var symPosX = WorldPosX + ((float)this.ImageSpaceLeft)/2;
                var symPosY = WorldPosY - (DisplayBoxHeight/2f);
                sym.Draw(gfx, new PointF(symPosX, symPosY), swapColor);
            }
            // The text is drawn after the symbol, so where they overlap the text lies on top.
            base.Draw(gfx, swapColor);

        }
        //--------------------------------------------------------------------------
        public PcfObjectLink ObjectLink
        {
            get { return m_ObjectLink; }
            set { m_ObjectLink = value; }
        }
        //--------------------------------------------------------------------------
        public bool Visible
        {
            get { return DisplayPropText.Visible; }
            set { DisplayPropText.Visible = value; }
        }
        //--------------------------------------------------------------------------
        public bool ShowHidden
        {
            get { return DisplayPropText.ShowHidden; }
            set { DisplayPropText.ShowHidden = value; }
        }
        //--------------------------------------------------------------------------
        public bool IsObjectLink
        {
            // An item is linked only while ObjectLink holds an instance; FromXml creates one only
            // when the XML contains an ObjectLink element.
            get { return m_ObjectLink != null; }
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// Exports the current object to Xml
        /// 
        /// When overriding this method in derived classes it is neccesary to overload <see cref="FromXml"/> as well
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // The tagged properties are written first; the symbol, the text and any link then
                // go into named child elements that FromXml reads back by the same names.
                XmlLib.WriteObjectToXmlElement(this, xElement);
                DisplayPropSymbol.ToXml(XmlLib.AddChildElement(xElement, "DisplayPropSymbol"));
                DisplayPropText.ToXml(XmlLib.AddChildElement(xElement, "DisplayPropText"));
                if (IsObjectLink)
                    ObjectLink.ToXml(XmlLib.AddChildElement(xElement, "ObjectLink"));
            }
            catch (PcfPumpException)
            {
                // PcfPumpExceptions pass through unchanged; any other exception is wrapped once in
                // a PcfPumpException.
                throw ;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }
        //--------------------------------------------------------------------------

        /// <summary>
        /// Imports/Initialise the current Object from an <see cref="XmlElement"/>
        /// 
        /// When overriding this method in derived classes it is neccesary to overload <see cref="ToXml"/> as well
        /// </summary>
        /// <param name="xElement"></param>
        public void FromXml(XmlElement xElement)
        {
            // A null element leaves the object untouched.
            if (xElement == null)
                return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                DisplayPropSymbol.FromXml(XmlLib.GetChildElement(xElement, "DisplayPropSymbol"));
                DisplayPropText.FromXml(XmlLib.GetChildElement(xElement, "DisplayPropText"));
                var xel1 = XmlLib.GetChildElement(xElement, "ObjectLink");
                if (xel1 != null)
                {
                    // The link type starts as None and is then overwritten from the XML. When the
                    // element is absent, any existing ObjectLink is kept rather than cleared.
                    ObjectLink = new PcfObjectLink(PcfObjectLinkType.None);
                    ObjectLink.FromXml(xel1);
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

} // End of namespace
