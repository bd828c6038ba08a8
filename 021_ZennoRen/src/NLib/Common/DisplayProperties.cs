using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Instances of DisplayProperties contain the properties that determine how a given object should be drawn.  
    /// </summary>
    internal class DisplayProperties : IXmlIO
    {
        private Color m_Color = Color.Black;
        private DashStyle m_DashStyle;
        private float m_PenWidthMM;
        private Color m_FillColor = Color.Transparent;
        private int m_FillOpacity = 100;
        private Color m_GradientFillColor = Color.Empty;
        private GradientFillMode m_GradientFillMode;
        private bool m_Visible = true;
        private bool m_HideCurveLine;
        private SymbolShape m_SymbolShape;
        private float m_SymbolSizeMM;
        private float m_SymbolPenWidthMM;
        private DashStyle m_SymbolDashStyle;
        private Color m_SymbolColor = Color.Black;
        private Color m_SymbolFillColor = Color.Transparent;
        private int m_SymbolFillOpacity = 100;
        private SymbolF m_PointSymbol;
        private string m_CustomSettings = "";
        private bool m_ShowHidden;
        /// <summary>
        /// Copied once when the object is created, and HiddenColor has no setter, so later changes
        /// to GraphicsSupport.HiddenColor do not reach existing instances.
        /// </summary>
        private Color m_HiddenColor = GraphicsSupport.HiddenColor;

        public DisplayProperties()
        {
        }

        /// <summary>
        /// Convenience property obtains a color value that accounts for #shadow# and #hide# context keywords
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public Color Color
        {
            // Shadow overrides hidden, and hidden overrides the stored colour. The stored value is
            // only reached through ColorOrig.
            get
            {
                if (GraphicsSupport.IsShadowed)
                {
                    return GraphicsSupport.ShadowColor;
                }
                else
                {
                    if (ShowHidden)
                    {
                        return HiddenColor;
                    }
                    return m_Color;
                }
            }
            set
            {
                m_Color = value;
            }
        }

        /// <summary>
        /// Used to access the unmodified color regardless what context keywords are current, 
        /// intended for internal use in GraphicsSupport
        /// </summary>
        public Color ColorOrig
        {
            get
            {
                return m_Color;
            }
        }

        /// <summary>
        /// Returns the enum type DashStyle corresponding to the dashed line pattern for this DisplayProperties instance
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public DashStyle DashStyle
        {
            get
            {
                return m_DashStyle;
            }
            set
            {
                m_DashStyle = value;
            }
        }

        /// <summary>
        /// Sets the pen width in logical units: the natural unit of the distance axes of a graph scale
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float PenWidthMM
        {
            // The value is passed straight to GdiLib.CreatePen, where 0 means hairline.
            get
            {
                return m_PenWidthMM;
            }
            set
            {
                m_PenWidthMM = value;
            }
        }

        /// <summary>
        /// Convenience property obtains a color value that accounts for #shadow# and #hide# context keywords
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public Color FillColor
        {
            get
            {
                if (GraphicsSupport.IsShadowed)
                {
                    return GraphicsSupport.ShadowColor;
                }
                else
                {
                    if (ShowHidden)
                    {
                        return HiddenColor;
                    }
                    return m_FillColor;
                }
            }
            set
            {
                m_FillColor = value;
            }
        }

        /// <summary>
        /// Used to access the unmodified color regardless what context keywords are current, 
        /// intended for internal use in GraphicsSupport
        /// </summary>
        public Color FillColorOrig
        {
            get
            {
                return m_FillColor;
            }
        }

        /// <summary>
        /// Sets the percent opacity (0 thru 100) of the interior fill of graphics objects drawn with this DisplayProperties instance
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public int FillOpacity
        {
            get
            {
                return m_FillOpacity;
            }
            set
            {
                m_FillOpacity = value;
            }
        }

        /// <summary>
        /// Sets the color of the gradient filled interior of objects that have closed boundaries
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public Color GradientFillColor
        {
            // Color.Empty means no gradient, and CreateLinearGradientBrush returns null for it.
            get
            {
                return m_GradientFillColor;
            }
            set
            {
                m_GradientFillColor = value;
            }
        }

        /// <summary>
        /// Sets the direction of a gradient fill
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public GradientFillMode GradientFillMode
        {
            get
            {
                return m_GradientFillMode;
            }
            set
            {
                m_GradientFillMode = value;
            }
        }

        /// <summary>
        /// When true visible is displayed in and synchronized with all other outputs
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
                // Making the object visible clears ShowHidden, because a visible object never
                // needs the hidden colour.
                if (value)
                {
                    ShowHidden = false;
                }
            }
        }

        /// <summary>
        /// When specified only the graphics elements outline is drawn, individual segments of the graphical elements outline may also be hidden individually
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public bool HideCurveLine
        {
            get
            {
                return m_HideCurveLine;
            }
            set
            {
                m_HideCurveLine = value;
            }
        }

        /// <summary>
        /// Parameterized setter of the main line properties
        /// </summary>
        /// <param name="color"></param>
        /// <param name="penWidthMM"></param>
        /// <param name="dashStyle"></param>
        public void SetLineProperties(Color color, float penWidthMM, DashStyle dashStyle)
        {
            // Goes through the property setter, so only the stored colour changes, whatever the
            // shadow or hidden state.
            Color = color;
            PenWidthMM = penWidthMM;
            DashStyle = dashStyle;
        }

        /// <summary>
        /// Sets the symbol shape and position for drawing objects having point symbols
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public SymbolShape SymbolShape
        {
            get
            {
                return m_SymbolShape;
            }
            // Each symbol setter throws away the cached SymbolF, so the next GetPointSymbol
            // rebuilds it from the current values.
            set
            {
                m_SymbolShape = value;
                ClearPointSymbol();
            }
        }

        /// <summary>
        /// Specifies the positional size of point symbols as measured in MM (milimeters)
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float SymbolSizeMM
        {
            get
            {
                return m_SymbolSizeMM;
            }
            set
            {
                m_SymbolSizeMM = value;
                ClearPointSymbol();
            }
        }

        /// <summary>
        /// Sets the pen width for symbols drawn for graphics objects that have symbols drawn at their nodes or at obj.Points
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float SymbolPenWidthMM
        {
            get
            {
                return m_SymbolPenWidthMM;
            }
            set
            {
                m_SymbolPenWidthMM = value;
                ClearPointSymbol();
            }
        }

        /// <summary>
        /// Sets the dash pattern of symbol curves and/or symbol outlines
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public DashStyle SymbolDashStyle
        {
            get
            {
                return m_SymbolDashStyle;
            }
            set
            {
                m_SymbolDashStyle = value;
                ClearPointSymbol();
            }
        }

        /// <summary>
        /// Sets and gets the color of drawn symbols for graphics objects that have symbols drawn at their nodes or at obj.Points
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public Color SymbolColor
        {
            get
            {
                if (GraphicsSupport.IsShadowed)
                {
                    return GraphicsSupport.ShadowColor;
                }
                else
                {
                    if (ShowHidden)
                    {
                        return HiddenColor;
                    }
                    return m_SymbolColor;
                }
            }
            set
            {
                m_SymbolColor = value;
                ClearPointSymbol();
            }
        }

        /// <summary>
        /// Used to access the unmodified color regardless what context keywords are current, 
        /// intended for internal use in GraphicsSupport
        /// </summary>
        public Color SymbolColorOrig
        {
            get
            {
                return m_SymbolColor;
            }
        }

        /// <summary>
        /// Sets and gets the interior fill color of drawn symbols for graphics objects that have symbols drawn at their nodes or at obj.Points
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public Color SymbolFillColor
        {
            get
            {
                if (GraphicsSupport.IsShadowed)
                {
                    return GraphicsSupport.ShadowColor;
                }
                else
                {
                    if (ShowHidden)
                    {
                        return HiddenColor;
                    }
                    return m_SymbolFillColor;
                }
            }
            set
            {
                m_SymbolFillColor = value;
                ClearPointSymbol();
            }
        }

        /// <summary>
        /// Used to access the unmodified color regardless what context keywords are current, 
        /// intended for internal use in GraphicsSupport
        /// </summary>
        public Color SymbolFillColorOrig
        {
            get
            {
                return m_SymbolFillColor;
            }
        }

        /// <summary>
        /// Sets and gets the interior fill percent opacity of drawn symbols for graphics objects that have symbols drawn at their nodes or at obj.Points
        /// (0 thru 100)
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public int SymbolFillOpacity
        {
            get
            {
                return m_SymbolFillOpacity;
            }
            set
            {
                m_SymbolFillOpacity = value;
                ClearPointSymbol();
            }
        }

        /// <summary>
        /// Returns a SymbolF instance whose retained properties reflect the member properties of this DisplayProperties instance
        /// </summary>
        /// <returns></returns>
        public SymbolF GetPointSymbol()
        {
            if (SymbolShape != SymbolShape.None)
            {
                if (m_PointSymbol == null)
                {
                    // The cache captures the effective colours at creation time, including shadow
                    // or hidden. A later shadow change that does not go through these setters
                    // leaves the cached symbol with stale colours.
                    m_PointSymbol = new SymbolF(SymbolShape, SymbolSizeMM, SymbolPenWidthMM, SymbolDashStyle, SymbolColor, SymbolFillColor, SymbolFillOpacity);
                }
                return m_PointSymbol;
            }
            return null;
        }

        /// <summary>
        /// Used within this class to refresh the retained point symbol when one of its member properties is changed
        /// </summary>
        public void ClearPointSymbol()
        {
            m_PointSymbol = null;
        }

        /// <summary>
        /// Convenience method compatible with SymbolF constructor that sets all of the relevent properties of the symbol property group
        /// </summary>
        /// <param name="symbolShape"></param>
        /// <param name="symbolSizeMM"></param>
        /// <param name="symbolPenWidthMM"></param>
        /// <param name="symbolColor"></param>
        public void SetPointSymbolProperties(SymbolShape symbolShape, float symbolSizeMM, float symbolPenWidthMM, Color symbolColor)
        {
            // The fill colour is the outline colour, with a solid dash at full opacity.
            SetPointSymbolProperties(symbolShape, symbolSizeMM, symbolPenWidthMM, DashStyle.Solid, symbolColor, symbolColor, 100);
        }

        /// <summary>
        /// Convenience method compatible with SymbolF constructor that sets all of the relevent properties of the symbol property group
        /// </summary>
        /// <param name="symbolShape"></param>
        /// <param name="symbolSizeMM"></param>
        /// <param name="symbolPenWidthMM"></param>
        /// <param name="symbolDashStyle"></param>
        /// <param name="symbolColor"></param>
        /// <param name="symbolFillColor"></param>
        public void SetPointSymbolProperties(SymbolShape symbolShape, float symbolSizeMM, float symbolPenWidthMM, DashStyle symbolDashStyle, Color symbolColor, Color symbolFillColor)
        {
            SetPointSymbolProperties(symbolShape, symbolSizeMM, symbolPenWidthMM, symbolDashStyle, symbolColor, symbolFillColor, 100);
        }

        /// <summary>
        /// Convenience method compatible with SymbolF constructor that sets all of the relevent properties of the symbol property group
        /// </summary>
        /// <param name="symbolShape"></param>
        /// <param name="symbolSizeMM"></param>
        /// <param name="symbolPenWidthMM"></param>
        /// <param name="symbolDashStyle"></param>
        /// <param name="symbolColor"></param>
        /// <param name="symbolFillColor"></param>
        /// <param name="symbolFillOpacity"></param>
        public void SetPointSymbolProperties(SymbolShape symbolShape, float symbolSizeMM, float symbolPenWidthMM, DashStyle symbolDashStyle, Color symbolColor, Color symbolFillColor, int symbolFillOpacity)
        {
            // Writes the fields directly to avoid clearing the cache seven times, then clears it
            // once.
            m_SymbolShape = symbolShape;
            m_SymbolSizeMM = symbolSizeMM;
            m_SymbolPenWidthMM = symbolPenWidthMM;
            m_SymbolDashStyle = symbolDashStyle;
            m_SymbolColor = symbolColor;
            m_SymbolFillColor = symbolFillColor;
            m_SymbolFillOpacity = symbolFillOpacity;
            ClearPointSymbol();
        }

        /// <summary>
        /// Spare member for use with custom drawing methods
        /// </summary>
        [Persist()]
        public string CustomSettings
        {
            get
            {
                return m_CustomSettings;
            }
            set
            {
                m_CustomSettings = value;
            }
        }

        /// <summary>
        /// Indicates that the graphic object should be drawn with the hidden tagged color specified by the HiddenColor property.
        /// This independent of the background context shadow color.
        /// </summary>
        public bool ShowHidden
        {
            get
            {
                return m_ShowHidden;
            }
            set
            {
                // ShowHidden can only become true while the object is invisible. Turning it off is
                // always allowed.
                if (!value || (value && !Visible))
                {
                    m_ShowHidden = value;
                    ClearPointSymbol();
                }
            }
        }

        /// <summary>
        /// The color used to draw a graphics entity when it is not visible but its ShowHidden property is set to true
        /// </summary>
        public Color HiddenColor
        {
            get
            {
                return m_HiddenColor;
            }
        }

        /// <summary>
        /// Convenience property indicates if this DisplayProperites instance is intended and allowed to currently be output to a graphics device
        /// </summary>
        public bool IsDisplayable
        {
            get
            {
                // A hidden object still counts as displayable while it is shown in the hidden
                // colour.
                return (Visible || ShowHidden);
            }
        }

        /// <summary>
        /// Convenience method that creates a shallow image of this display properties instance; the point symbol of the clone is reset.
        /// </summary>
        /// <returns></returns>
        public DisplayProperties CloneShallow()
        {
            // A shallow copy. Reference members, such as the cached symbol, would otherwise be
            // shared with the original.
            DisplayProperties cloneOptions = (DisplayProperties)MemberwiseClone();
            // reset this symbol so it is bound specifically to the cloned settings - settings that are copied by reference to save time.
            cloneOptions.ClearPointSymbol();
            return cloneOptions;
        }

        #region IXmlIO Members

        /// <summary>
        /// ShowHidden is turned off for the write so a temporary display state is never saved. If
        /// the write throws, the flag stays false afterwards.
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            // GraphicsException passes through unchanged. Every other failure is wrapped so
            // callers only have to catch one exception type.
            try
            {
                // temporarily set toggle to false so it will not be serialized
                bool saveShowHidden = m_ShowHidden;
                m_ShowHidden = false;
                XmlLib.WriteObjectToXmlElement(this, xElement);
                // now return m_ShowHidden to its original state
                m_ShowHidden = saveShowHidden;
            }
            catch (GraphicsException)
            {
                throw;
            }
            catch (Exception err)
            {
                // Adapt all other potential exceptions thrown by lower level members to a GraphicsException to provide
                // a uniform interface
                throw new GraphicsException(err);
            }
        }
        public void FromXml(XmlElement xElement)
        {
            // A missing element leaves every property at its current value.
            if (xElement == null)
                return;
            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (GraphicsException)
            {
                throw;
            }
            catch (Exception err)
            {
                // Adapt all other potential exceptions thrown by lower level members to a GraphicsException to provide
                // a uniform interface
                throw new GraphicsException(err);
            }
        }

        #endregion
    }
}
