/*
 * Holds the font, angle, colour, opacity, border and visibility settings used to draw a text
 * block, and persists them to XML through Persist-marked properties or to an INI section. The font
 * setters clear a cached Font, which FontWorld builds again on its next read. The TextAngle setter
 * precomputes the angle in radians together with its sine and cosine. The colour getters return
 * substitutes when drawing is globally shadowed or when hidden text is being shown. The *Orig
 * getters return the stored colours, which the INI writer saves, and ToXml switches ShowHidden off
 * while it writes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace ZennoRen.NLib.Common
	{
	internal class DisplayPropertiesText : IXmlIO
		{
        /// <summary>
        /// These three are static, so they are shared by every instance rather than stored per text
        /// block.
        /// </summary>
        public static bool IsInfoBackColor = false;
        public static Color InfoBackColor = Color.FromArgb(255, 255, 128);
        public static bool AllowInfoBackColor = true;

        public bool m_WordWrap = true;
        /// <summary>
        /// This is a public field, and only the TextAngle setter updates PhiText, SinPhiText and
        /// CosPhiText. Assigning m_TextAngle directly leaves those three describing the previous
        /// angle.
        /// </summary>
        public float m_TextAngle = 0.0f;

        private string m_FontName = "Arial";
        private float m_FontSizeMM = 3.0f;
        private bool m_FontBold = false;
        private bool m_FontItalic = false;
        private bool m_FontUnderline = false;
        /// <summary>
        /// Cache for FontWorld, where null means the font is built again on the next read. Every
        /// setter that changes the font name, size or style resets it to null.
        /// </summary>
        private Font m_FontWorld = null;
        private ContentAlignment m_TextBlockAlign = ContentAlignment.TopLeft;

        /// <summary>
        /// The TextAngle setter keeps this field and the next two consistent with m_TextAngle. The
        /// defaults of 0 rad, sine 0 and cosine 1 match an angle of 0.
        /// </summary>
        private float m_PhiText = 0.0f; // Wert in rad
        private float m_SinPhiText = 0.0f;
        private float m_CosPhiText = 1.0f;

        private Color m_TextColor = Color.Black;
        private Color m_BackColor = Color.White;
        private Color m_BorderColor = Color.Transparent;
        private int m_TextOpacity = 100; // 0: transparent , 100: opak
        private int m_BackOpacity = 100; // 0: transparent, 100: opak
        private float m_BorderPenWidth = 0.0f;
        private DashStyle m_BorderDashStyle;
        private bool m_Visible = true;
        private bool m_ShowHidden = false;
        /// <summary>
        /// Color is a struct, so GraphicsSupport.HiddenColor is copied when the instance is
        /// created. There is no setter, and later changes to that shared value do not reach
        /// existing instances.
        /// </summary>
        private Color m_HiddenColor = GraphicsSupport.HiddenColor;

		/// <summary>
        /// Konstruktor 
		/// </summary>
		public DisplayPropertiesText()
			{
			}

		[Persist(IsXmlAttribute = true)]
		public string FontName
			{
			get
				{
				return this.m_FontName;
				}
			set
				{
				this.m_FontName = value;
                m_FontWorld = null;
				}
			}

		[Persist(IsXmlAttribute = true)]
		public float FontSizeMM
			{
			get
				{
				return this.m_FontSizeMM;
				}
			set
				{
				this.m_FontSizeMM = value;
                m_FontWorld = null;
				}
			}

		/// <summary>
		/// Derived view of FontSizeMM, using 25.4 mm and 72 points per inch. The default 3 mm reads
		/// as 3 / 25.4 * 72 ≈ 8.50 pt, and setting 12 pt stores 12 * 25.4 / 72 ≈ 4.233 mm. The
		/// setter goes through FontSizeMM, so it also drops the cached font.
		/// </summary>
		public float FontSizePoints
			{
			get
				{
				return (this.FontSizeMM / 25.4F * 72.0F);
				}
			set
				{
				this.FontSizeMM = value * 25.4F / 72.0F;
				}
			}

		[Persist(IsXmlAttribute = true)]
		public bool FontBold
			{
			get
				{
				return this.m_FontBold;
				}
			set
				{
				this.m_FontBold = value;
				this.m_FontWorld = null;
				}
			}

		[Persist(IsXmlAttribute = true)]
		public bool FontItalic
			{
			get
				{
				return this.m_FontItalic;
				}
			set
				{
				this.m_FontItalic = value;
				m_FontWorld = null;
				}
			}

		[Persist(IsXmlAttribute = true)]
		public bool FontUnderline
			{
			get
				{
				return this.m_FontUnderline;
				}
			set
				{
				this.m_FontUnderline = value;
				m_FontWorld = null;
				}
			}

		/// <summary>
		/// Combines the three bool flags into FontStyle flags and splits an assigned value back
		/// into them. Assigning Bold | Italic sets FontBold and FontItalic to true and
		/// FontUnderline to false. Strikeout in an assigned value is dropped because no flag stores
		/// it.
		/// </summary>
		public FontStyle FontStyle
			{
			get
				{
				FontStyle Ret_Val = FontStyle.Regular;
				if (this.FontBold)
					{
					Ret_Val |= FontStyle.Bold;
					}
				if (this.FontItalic)
					{
					Ret_Val |= FontStyle.Italic;
					}
				if (this.FontUnderline)
					{
					Ret_Val |= FontStyle.Underline;
					}
				return Ret_Val;
				}
			set
				{
				this.FontBold = ((value & FontStyle.Bold) != 0);
				this.FontItalic = ((value & FontStyle.Italic) != 0);
				this.FontUnderline = ((value & FontStyle.Underline) != 0);
				this.m_FontWorld = null;
				}
			}

		/// <summary>
		/// The Font is built on first read and reused until a font setter or ClearFontWorld clears
		/// it. The FontSizeMM number is passed as the em size in GraphicsUnit.World, so the drawn
		/// size follows the world transform of the Graphics that draws it. Every caller gets the
		/// same cached object, so disposing it would leave the cache holding a disposed Font.
		/// </summary>
		public Font FontWorld
			{
			get
				{
				if (m_FontWorld == null)
					{
					m_FontWorld = new Font(this.FontName, this.FontSizeMM, this.FontStyle, GraphicsUnit.World);
					}
				return m_FontWorld;
				}
			}

		/// <summary>
		/// Forces FontWorld to create a new Font on its next read without changing any setting.
		/// </summary>
		public void ClearFontWorld()
			{
			m_FontWorld = null;
			}

		[Persist(IsXmlAttribute = true)]
		public ContentAlignment TextBlockAlign
			{
			get
				{
				return this.m_TextBlockAlign;
				}
			set
				{
				this.m_TextBlockAlign = value;
				}
			}

		[Persist(IsXmlAttribute = true)]
		public bool WordWrap
			{
			get
				{
				return this.m_WordWrap;
				}
			set
				{
				this.m_WordWrap = value;
				}
			}

		/// <summary>
		/// The angle is in degrees. The setter converts it with 0.017453292 (π/180) and caches the
		/// sine and cosine, so readers of SinPhiText and CosPhiText get them without recomputing.
		/// For 90 the cached values are about 1.5708 rad, sine 1 and cosine near 0.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public float TextAngle
			{
			get
				{
				return this.m_TextAngle;
				}
			set
				{
				this.m_TextAngle = value;
				this.m_PhiText = 0.017453292F * value;
				this.m_SinPhiText = (float)Math.Sin(this.m_PhiText);
				this.m_CosPhiText = (float)Math.Cos(this.m_PhiText);
				}
			}

		public float PhiText
			{
			get
				{
				return this.m_PhiText;
				}
			}

		public float SinPhiText
			{
			get
				{
				return this.m_SinPhiText;
				}
			}

		public float CosPhiText
			{
			get
				{
				return this.m_CosPhiText;
				}
			}

		/// <summary>
		/// A global shadow pass (GraphicsSupport.IsShadowed) takes priority, then ShowHidden, then
		/// the stored colour. The setter always writes the stored colour, which TextColorOrig
		/// returns unchanged.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public Color TextColor
			{
			get
				{
				if (GraphicsSupport.IsShadowed)
					{
					return GraphicsSupport.ShadowColor;
					}
				if (this.ShowHidden)
					{
					return this.HiddenColor;
					}
				return this.m_TextColor;
				}
			set
				{
				this.m_TextColor = value;
				}
			}

		public Color TextColorOrig
			{
			get
				{
				return this.m_TextColor;
				}
			}

		/// <summary>
		/// Returns Transparent when shadowed or when hidden text is shown, so no background is
		/// drawn in either case. Otherwise it returns the stored colour, which BackColorOrig also
		/// exposes.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public Color BackColor
			{
			get
				{
				if (GraphicsSupport.IsShadowed)
					{
					return Color.Transparent;
					}
				if (this.ShowHidden)
					{
					return Color.Transparent;
					}
				return this.m_BackColor;
				}
			set
				{
				this.m_BackColor = value;
				}
			}

		public Color BackColorOrig
			{
			get
				{
				return this.m_BackColor;
				}
			}

		/// <summary>
		/// Unlike the other colours, a stored Transparent border is not replaced during a shadow
		/// pass, so a text block without a border gets no shadow border. Only ShowHidden can turn
		/// such a border into HiddenColor. A non-transparent border is replaced by the shadow
		/// colour first, then by the hidden colour, before the stored colour is used.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public Color BorderColor
			{
			get
				{
				// Color equality also compares the known-colour identity. Only a value equal to
				// Color.Transparent itself takes this branch, not every colour whose alpha is 0.
				if (this.m_BorderColor == Color.Transparent)
					{
					if (this.ShowHidden)
						{
						return this.HiddenColor;
						}
					return this.m_BorderColor;
					}
				if (GraphicsSupport.IsShadowed)
					{
					return GraphicsSupport.ShadowColor;
					}
				if (this.ShowHidden)
					{
					return this.HiddenColor;
					}
				return this.m_BorderColor;
				}
			set
				{
				this.m_BorderColor = value;
				}
			}

		public Color BorderColorOrig
			{
			get
				{
				return this.m_BorderColor;
				}
			}

		/// <summary>
		/// The setter stores any int without clamping it to the 0 to 100 range.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public int TextOpacity
			{
			get
				{
				return this.m_TextOpacity;
				}
			set
				{
				this.m_TextOpacity = value;
				}
			}

		[Persist(IsXmlAttribute = true)]
		public int BackOpacity
			{
			get
				{
				return this.m_BackOpacity;
				}
			set
				{
				this.m_BackOpacity = value;
				}
			}

		[Persist(IsXmlAttribute = true)]
		public float BorderPenWidth
			{
			get
				{
				return this.m_BorderPenWidth;
				}
			set
				{
				this.m_BorderPenWidth = value;
				}
			}

		[Persist(IsXmlAttribute = true)]
		public DashStyle BorderDashStyle
			{
			get
				{
				return this.m_BorderDashStyle;
				}
			set
				{
				this.m_BorderDashStyle = value;
				}
			}

		/// <summary>
		/// Setting Visible to true also clears ShowHidden, so after that call the two cannot both
		/// be true. Setting it to false leaves ShowHidden unchanged.
		/// </summary>
		public bool Visible
			{
			get
				{
				return this.m_Visible;
				}
			set
				{
				this.m_Visible = value;
				if (value)
					{
					this.ShowHidden = false;
					}
				}
			}

		/// <summary>
		/// Turning ShowHidden on is accepted only while Visible is false, and a request for visible
		/// text is ignored without any signal. Turning it off always succeeds. The condition
		/// reduces to !value || !Visible.
		/// </summary>
		public bool ShowHidden
			{
			get
				{
				return this.m_ShowHidden;
				}
			set
				{
				if ((!value) || (value && (!this.Visible)))
					{
					this.m_ShowHidden = value;
					}
				}
			}

		public Color HiddenColor
			{
			get
				{
				return (this.m_HiddenColor);
				}
			}

		/// <summary>
        /// Gibt an, ob Text mit diesen Eigenschaften gezeichnet werden soll
        /// oder nicht.
        /// </summary>
		public bool IsDisplayable
			{
			get
				{
                // This is true for visible text and also for hidden text that is being shown. In
                // the second case the colour getters return HiddenColor.
                return (this.Visible || this.ShowHidden);
				}
			}

        /// <summary>
        /// Values are read through the getters, except that TextColor, BackColor and BorderColor are
        /// written from their stored values, not shadow or hidden substitutes. TextOpacity,
        /// BorderPenWidth and BorderDashStyle are not written.
        /// </summary>
        public void SaveToIniFile(string iniFileSpec, string sectionName)
            {
            // Each key comes from a property name through LinqLib.GetName. Renaming one of these
            // properties therefore changes the key it is written under and read from.
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.FontName),
                this.FontName);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.FontSizeMM),
                this.FontSizeMM);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.FontBold),
                this.FontBold);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.FontItalic),
                this.FontItalic);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.FontUnderline),
                this.FontUnderline);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.TextBlockAlign),
                this.TextBlockAlign);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.WordWrap),
                this.WordWrap);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.TextAngle),
                this.TextAngle);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.TextColor),
                this.TextColorOrig);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.BackColor),
                this.BackColorOrig);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.BackOpacity),
                this.BackOpacity);
            GenLib.WriteIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.BorderColor),
                this.BorderColorOrig);
            }

        /// <summary>
        /// Reads the keys that SaveToIniFile writes, and each default passed in equals the matching
        /// field initialiser. TextOpacity, BorderPenWidth and BorderDashStyle are not read, so they
        /// keep their current values. Assigning through the setters clears the font cache and
        /// recomputes the angle's sine and cosine.
        /// </summary>
        public void InitFromIniFile(string iniFileSpec, string sectionName)
            {
            this.FontName = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.FontName),
                "Arial");
            this.FontSizeMM = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.FontSizeMM),
                3.0f);
            this.FontBold = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.FontBold),
                false);
            this.FontItalic = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.FontItalic),
                false);
            this.FontUnderline = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.FontUnderline),
                false);
            this.TextBlockAlign = GenLib.ReadIniEntry<ContentAlignment>(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.TextBlockAlign),
                ContentAlignment.TopLeft);
            this.WordWrap = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.WordWrap),
                true);
            this.TextAngle = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.TextAngle),
                0.0f);
            // The setter stores the colour as read, whatever shadow or hidden substitute the
            // getter would currently return.
            this.TextColor = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.TextColor),
                KnownColor.Black);
            this.BackColor = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.BackColor),
                KnownColor.White);
            this.BackOpacity = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.BackOpacity),
                100);
            this.BorderColor = GenLib.ReadIniEntry(
                iniFileSpec,
                sectionName,
                LinqLib.GetName<DisplayPropertiesText>(p => p.BorderColor),
                KnownColor.Transparent);
            }

        /// <summary>
        /// ShowHidden is switched off during the write so that colour getters consulting it return
        /// stored colours rather than HiddenColor, and it is restored afterwards. Substitution
        /// driven by GraphicsSupport.IsShadowed is not switched off here. A GraphicsException is
        /// rethrown unchanged, and any other exception is wrapped in one.
        /// </summary>
        public void ToXml(XmlElement xElement)
            {
            try
                {
                bool showHiddenTmp = this.m_ShowHidden;
                m_ShowHidden = false;
                XmlLib.WriteObjectToXmlElement(this, xElement);
                m_ShowHidden = showHiddenTmp;
                }
            catch (GraphicsException)
                {
                throw;
                }
            catch (Exception ex)
                {
                throw new GraphicsException(ex);
                }
            }

        /// <summary>
        /// A null element leaves every setting unchanged. Otherwise values are loaded through
        /// XmlLib, and exceptions are turned into GraphicsException in the same way as in ToXml.
        /// </summary>
        public void FromXml(XmlElement xElement)
            {
            if (xElement == null)
                {
                return;
                }
            try
                {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                }
            catch (GraphicsException)
                {
                throw;
                }
            catch (Exception ex)
                {
                throw new GraphicsException(ex);
                }
            }
		}
	}
