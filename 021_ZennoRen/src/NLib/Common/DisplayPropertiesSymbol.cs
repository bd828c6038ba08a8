using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

//
using System.Xml;


namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Properties for displaying symbols. Used internally inside the NLib library.
	/// </summary>
	internal class DisplayPropertiesSymbol:IXmlIO
	{
		#region Fields
		/// <summary>
		/// Cached symbol built lazily by GetPointSymbol; every setter that affects the symbol's
		/// appearance clears it so it is rebuilt with the new values.
		/// </summary>
		private SymbolF m_PointSymbol = null;
		private float m_SymbolSizeMM = 2.0F;
		private float m_PenWidthMM = 0.1F;
		private Color m_Color = Color.Black;
		private Color m_FillColor = Color.White;
		private int m_Opacity = 100;
		private bool m_Visible = true;
		private bool m_ShowHidden = false;
		private SymbolShape m_SymbolShape;
		private DashStyle m_DashStyle;
		private bool	m_LineSegVisible;
		private Color m_LineSegColor = Color.Black;
		private DashStyle m_LineSegDashStyle;
		private float m_LineSegPenWidthMM = 0;
		private float m_LineSegLengthMM;

		private string m_CustomSettings = "";
		/// <summary>
		/// The hidden color is taken once when the instance is created and has no setter.
		/// </summary>
		private Color m_HiddenColor = GraphicsSupport.HiddenColor;
		#endregion
		#region Constructor
		//=====================================================
		/// <summary>
		/// Constructor for symbol display.
		/// </summary>
		public DisplayPropertiesSymbol()
		{
		}
		#endregion
		#region Properties
		//=====================================================
		/// <summary>
		/// Gets or sets symbol shape.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public SymbolShape SymbolShape
		{
			get { return m_SymbolShape; }
			set {m_SymbolShape = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets or sets symbol size in millimeters.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public float SymbolSizeMM
		{
			get { return m_SymbolSizeMM; }
			set {m_SymbolSizeMM = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets or sets border pen width of symbol in millimeters.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public float PenWidthMM
		{
			get { return m_PenWidthMM; }
			set {m_PenWidthMM = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets or sets dash style of border.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public DashStyle DashStyle
		{
			get { return m_DashStyle; }
			set {m_DashStyle = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets or sets color of symbol. Return hidden color if true is returned by ShowHidden
		/// or shadow color if IsShadowed property of GraphicsSupport returns true. 
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public Color Color
		{
			get
			{
				// Shadowing takes priority over hidden display, and both take priority over the
				// stored color; ColorOrig always returns the stored value.
				if (GraphicsSupport.IsShadowed) return GraphicsSupport.ShadowColor;
				if (ShowHidden) return HiddenColor;
				return m_Color;
			}
			set {m_Color = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets original border color of symbol regardless whether
		/// it is shown hidden or highlighted or not.
		/// </summary>
		public Color ColorOrig
		{
			get { return m_Color; }
		}
		/// <summary>
		/// Gets or sets fill color of symbol. Return hidden color if ShowHidden property returns true.
		/// or shadow color if IsShadowed property of GraphicsSupport returns true. 
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public Color FillColor
		{
			get
			{
				if (GraphicsSupport.IsShadowed) return GraphicsSupport.ShadowColor;
				if (ShowHidden) return HiddenColor;
				return m_FillColor;
			}
			set {m_FillColor = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets original fill color of symbol regardless whether
		/// it is shown hidden or highlighted or not.
		/// </summary>
		public Color FillColorOrig
		{
			get { return m_FillColor; }
		}
		/// <summary>
		/// Gets or sets percentage opacity used for filling a symbol.
		/// This is an alternative property to FillColor property. FillColor can
		/// have an arbitrary color but filling this color with 100% opacity
		/// is often wanted. But if also semi-transparent filling shall be realized,
		/// ordinary Opacity=0xFF will appear nontransparent. Then a way is needed
		/// to define semi-transparent opacity without setting a color.
		/// To overcome this, Opacity can be used to change opacity alone. 
		/// If a color is also defined by FillColor the Opacity value
		/// will overwrite the alpha component of this color.
		/// The default value is 100 (%).
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public int Opacity
		{
			get { return m_Opacity; }
			set {m_Opacity = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets or sets visible state of symbol.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public bool Visible
		{
			get { return m_Visible; }
			set
			{
				// Setting Visible to true also turns ShowHidden off, so the two are never true at
				// the same time through these setters.
				m_Visible = value; if (value) ShowHidden = false;
			}
		}
		[Persist(IsXmlAttribute = true)]
		public bool LineSegVisible
		{
			get { return m_LineSegVisible; }
			// Like the other line segment setters, this one clears the cached symbol, so
			// a symbol already built is rebuilt with the new line segment visibility.
			set { m_LineSegVisible = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets or sets the dash style of the line segment symbol.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public DashStyle LineSegDashStyle
		{
			get { return m_LineSegDashStyle; }
			set { m_LineSegDashStyle = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets or sets the pen width of the line segment symbol in millimeters.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public float LineSegPenWidthMM
		{
			get { return m_LineSegPenWidthMM; }
			set { m_LineSegPenWidthMM = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets or sets the color of the line segment symbol.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public Color LineSegColor
		{
			get
			{
				if (GraphicsSupport.IsShadowed) return GraphicsSupport.ShadowColor;
				if (ShowHidden) return HiddenColor;
				return m_LineSegColor;
			}
			set { m_LineSegColor = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Gets original color of the line segment symbol regardless whether
		/// it is shown hidden or highlighted or not.
		/// </summary>
		public Color LineSegColorOrig
		{
			get { return m_LineSegColor; }
		}
		/// <summary>
		/// Gets or sets the length of the line segment symbol in millimeters.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public float LineSegLengthMM
		{
			get { return m_LineSegLengthMM; }
			set { m_LineSegLengthMM = value; ClearPointSymbol(); }
		}
		/// <summary>
		/// Returns true if a valid circle symbol is defined. The instance is otherwise invalid.
		/// The symbol shape must be reasonable (not "None") and the size must be greater than
		/// zero.
		/// </summary>
		public bool IsSymbolShapeDefined
		{
			get { return SymbolShape != SymbolShape.None && SymbolSizeMM > 0; }
		}
		/// <summary>
		/// Returns true if a valid line segment symbol is defined.
		/// Visible must be true, and line segment length must be greater than zero.
		/// </summary>
		public bool IsLineSegDefined
		{
			get { return LineSegVisible && LineSegLengthMM > 0; }
		}
		/// <summary>
		/// Returns true if a valid symbol is defined, that is either a circle symbol or a line
		/// segment symbol.
		/// </summary>
		public bool IsSymbolDefined
		{
			get { return IsSymbolShapeDefined || IsLineSegDefined; }
		}
		/// <summary>
		/// Gets symbol instance (symbol geometry) of this display property instance. Generates
		/// a symbol instance automatically if there is no symbol instance available.
		/// </summary>
		/// <returns></returns>
		public SymbolF GetPointSymbol()
		{
			// Null is returned when neither a shape of positive size nor a visible line segment of
			// positive length is defined.
			if (IsSymbolShapeDefined || IsLineSegDefined)
			{
				if (m_PointSymbol == null)
				{
					// The symbol captures the colors as returned by the getters at build time, so
					// the shadow or hidden color in effect at that moment is baked in until the
					// cache is cleared.
					m_PointSymbol = new SymbolF(SymbolShape,
						SymbolSizeMM, PenWidthMM, DashStyle, Color, FillColor, Opacity,
						LineSegVisible, LineSegLengthMM, LineSegPenWidthMM, LineSegDashStyle,
						LineSegColor);
				}
				return m_PointSymbol;
			}
			return null;
		}
		public void ClearPointSymbol()
		{
			m_PointSymbol = null;
		}
		public void SetProperties(SymbolShape symbolShape, float symbolSizeMM,
				float borderPenWidthMM, Color borderColor)
		{
			// This overload uses the border color as the fill color, a solid border and a fill
			// opacity of 100.
			SetProperties(symbolShape, symbolSizeMM, borderPenWidthMM, DashStyle.Solid,
				borderColor, borderColor, 100);
		}
		public void SetProperties(SymbolShape symbolShape, float symbolSizeMM,
				float borderPenWidthMM, DashStyle borderDashStyle,
				Color borderColor, Color fillColor)
		{
			SetProperties(symbolShape, symbolSizeMM, borderPenWidthMM, borderDashStyle,
				borderColor, fillColor, 100);
		}
		public void SetProperties(SymbolShape symbolShape, float symbolSizeMM,
				float borderPenWidthMM, DashStyle borderDashStyle,
				Color borderColor, Color fillColor, int fillOpacity)
		{
			// Fields are written directly, bypassing the property setters, and the cached symbol
			// is cleared once at the end.
			m_SymbolShape = symbolShape; m_SymbolSizeMM = symbolSizeMM;
			m_PenWidthMM = borderPenWidthMM; m_DashStyle = borderDashStyle;
			m_Color = borderColor; m_FillColor = fillColor;
			m_Opacity = fillOpacity;
			ClearPointSymbol();
		}
		/// <summary>
		/// Gets or sets a customer setting string. This string
		/// is not used in CoreMedia library. The customer must interpret
		/// the content of this string. This string is never changed by methods
		/// available by classes in CoreMedia.
		/// </summary>
		[Persist]
		public string CustomSettings
		{
			get { return m_CustomSettings; }
			set { m_CustomSettings = value; }
		}
		/// <summary>
		/// Gets or sets whether this instance shall be displayed hidden. In this case
		/// the symbol and/or text from this display property item is displayed
		/// in greyish color. If true is set to Visible it would be displayed normally.
		/// In this case this property is changed to false automatically.
		/// True is only accepted by this property if Visible is false.
		/// </summary>
		public bool ShowHidden
		{
			get { return m_ShowHidden; }
			set
			{
				// True is accepted only while Visible is false; otherwise the call is ignored.
				// False is always accepted.
				if (value == false || (value == true && Visible == false))
				{
					m_ShowHidden = value; ClearPointSymbol();
				}
			} 
		}
		/// <summary>
		/// Gets color to be applied if ShowHidden property is true.
		/// </summary>
		public Color HiddenColor
		{
			get { return m_HiddenColor; }
		}
		/// <summary>
		/// Gets whether this instance should be plotted either normally (Visible==true) or
		/// hidden (ShowHidden=true). If false neither Visible nor ShowHidden is true.
		/// </summary>
		public bool IsDisplayable
		{
			get { return Visible || ShowHidden; }
		}
		/// <summary>
		/// Clones a DisplayPropertiesSymbol instance shallow.
		/// </summary>
		/// <returns></returns>
		public DisplayPropertiesSymbol CloneShallow()
		{
			DisplayPropertiesSymbol newInstance =
				(DisplayPropertiesSymbol) MemberwiseClone();
			// The copy drops the cached symbol so that it does not share the symbol instance with
			// the source and builds its own on first use.
			newInstance.ClearPointSymbol();
			return newInstance;
		}
		#endregion
		#region IXmlIO Member
		//=====================================================
		public void ToXml(XmlElement xElement)
		{
			try
			{
				// ShowHidden is cleared while writing so the persisted color properties return the
				// stored colors instead of the hidden color; the flag is then restored. If the
				// write throws, the restore is skipped and the flag stays false.
				bool showHidden = m_ShowHidden;
				m_ShowHidden = false;
				XmlLib.WriteObjectToXmlElement(this, xElement);
				m_ShowHidden = showHidden;
			}
			catch (GraphicsException)
			{
				throw;
			}
			catch (Exception x)
			{
				throw new GraphicsException(x);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A missing element leaves all current settings unchanged.
			if (xElement == null) return;
			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
			}
			catch (GraphicsException)
			{
				throw;
			}
			catch (Exception x)
			{
				throw new GraphicsException(x);
			}
		}
		#endregion
	}
}
