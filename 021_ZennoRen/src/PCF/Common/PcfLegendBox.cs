using System;
using ZennoRen.NLib.Common;
using System.Xml;
using System.Drawing;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Legend box in view
    /// </summary>
    internal class PcfLegendBox : PcfBase, IPcfObjectLinkSource, IXmlIO
    {
        private float m_WorldPosX = 0;
        private float m_WorldPosY = 0;
        private ContentAlignment m_WorldPosAlignment = ContentAlignment.TopLeft;
        private float m_OffsetPosX = 0;
        private float m_OffsetPosY = 0;
        private float m_DisplayBoxWidth = 0;
        private float m_DisplayBoxHeight = 0;
        private float m_ImageSpaceLeft = 0;
        private DisplayPropertiesText m_DisplayPropText = new DisplayPropertiesText();
        private PcfLegendBoxItemCollection m_LegendBoxItems = new PcfLegendBoxItemCollection();
        private PcfObjectLink m_ObjectLink = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public PcfLegendBox()
        {
        }

        /// <summary>
        /// Display name taken from the first item's trimmed text, cut to 80 characters: a longer
        /// text keeps its first 77 characters plus "...", so the result is never over 80.
        /// </summary>
        public override string ObjectName
        {
            get
            {
                if (LegendBoxItems.Count > 0)
                {
                    string s = LegendBoxItems[0].Text.Trim();
                    if (s.Length > 0)
                    {
                        const int MaxNameLen = 80;
                        if (s.Length <= MaxNameLen)
                        {
                            return s;
                        }
                        else
                        {
                            return String.Format("{0}...", s.Substring(0, MaxNameLen - 3));
                        }
                    }
                }
                else
                {
                    return "[LegendBox without Legend Items]";
                }
                // Reached only when items exist but the first item's text is empty or whitespace
                // after trimming.
                return "[LegendBox without text]";
            }
        }

        public override PcfObjectCategory ObjectCategory
        {
            get { return PcfObjectCategory.LegendBox; }
        }

        public override PcfObjectIdentity GetObjectIdentity()
        {
            return new PcfObjectIdentity(PcfObjectCategory.LegendBox);
        }

        public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems_Dummy)
        {
            PcfDataTreeNode dataTreeNode = new PcfDataTreeNode(treeNodeName);
            dataTreeNode.ObjectKey = base.Key;
            dataTreeNode.ObjectCategory = this.ObjectCategory;
            dataTreeNode.ObjectIdentity = this.GetObjectIdentity();
            return dataTreeNode;
        }

        /// <summary>
        /// X-Value of explicit user Positioning based on WorldPosAlignment
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float WorldPosX
        {
            get { return m_WorldPosX; }
            set { m_WorldPosX = value; }
        }

        /// <summary>
        /// Y-Value of explicit user Positioning based on WorldPosAlignment
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float WorldPosY
        {
            get { return m_WorldPosY; }
            set { m_WorldPosY = value; }
        }

        /// <summary>
        /// Alignment point the user has selected based on m_WorldPos
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public ContentAlignment WorldPosAlignment
        {
            get { return m_WorldPosAlignment; }
            set { m_WorldPosAlignment = value; }
        }

        /// <summary>
        /// X-Shift based on the user input in model calculation environment
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float OffsetPosX
        {
            get { return m_OffsetPosX; }
            set { m_OffsetPosX = value; }
        }

        /// <summary>
        /// Y-Shift based on the user input in model calculation environment
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float OffsetPosY
        {
            get { return m_OffsetPosY; }
            set { m_OffsetPosY = value; }
        }

        /// <summary>
        /// Take over explicitly if the total LegendBoxItems should have the same width
        /// which is more than m_DisplayBoxWidth. If no display area in x-direction was
        /// explicitly reserved, please take over the maximum width of all LegendBoxItems!
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float DisplayBoxWidth
        {
            get { return m_DisplayBoxWidth; }
            set { m_DisplayBoxWidth = value; }
        }

        /// <summary>
        /// Take over explicitly the height of all LegendBoxItems (sum of all LegendBoxItems
        /// DisplayBoxHeights).  If no display area in y-direction was explicitly reserved,
        /// the box height is calculated by all LegendBoxItems m_DisplayBoxHeight
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float DisplayBoxHeight
        {
            get { return m_DisplayBoxHeight; }
            set { m_DisplayBoxHeight = value; }
        }

        /// <summary>
        /// Take over explicitly if the LegendBoxItems image area should have minimum width
        /// to have them beeing left adjusted.
        /// If no display area in x-direction was explicitly reserved, please take over the
        /// maximum width of all ImageSpacetft values obtained from m_LegendBoxItems!
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float ImageSpaceLeft
        {
            get { return m_ImageSpaceLeft; }
            set { m_ImageSpaceLeft = value; }
        }

        /// <summary>
        /// Additional parameter for custimazation of this Legend Box.
        /// </summary>
        public DisplayPropertiesText DisplayPropText
        {
            get { return m_DisplayPropText; }
        }

        public void SetDisplayPropText(DisplayPropertiesText displayPropText)
        {
            m_DisplayPropText = displayPropText;
        }

        public PcfLegendBoxItemCollection LegendBoxItems
        {
            get { return m_LegendBoxItems; }
        }

        /// <summary>
        /// Built fresh on every read, so callers get a new polygon each time and changes to it
        /// never move the box.
        /// </summary>
        public XYPolygon XYPolygon
        {
            get
            {
                return pCreateXYPolygon();
            }
        }
        
        /// <summary>
        /// Corners run clockwise from top/left: WorldPosY is the top edge and the box extends
        /// downward by DisplayBoxHeight. With WorldPos (10, 50), width 20, height 5 the corners are
        /// (10,50), (30,50), (30,45), (10,45).
        /// </summary>
        private XYPolygon pCreateXYPolygon()
        {
            XYPolygon xyPoly = new XYPolygon();

            xyPoly.AddPolygonPoint(WorldPosX, WorldPosY);
            xyPoly.AddPolygonPoint(WorldPosX + DisplayBoxWidth, WorldPosY);
            xyPoly.AddPolygonPoint(WorldPosX + DisplayBoxWidth, WorldPosY - DisplayBoxHeight);
            xyPoly.AddPolygonPoint(WorldPosX, WorldPosY - DisplayBoxHeight);

            return xyPoly;
        }

        /// <summary>
        /// This polygon containes the 4 corner points of all legend items. Direction
        /// is CW, starting top/left.
        /// </summary>
        public XYPolygon GetSizingPolygonWorld()
        {
            return new XYPolygon(XYPolygon);
        }

        /// <summary>
        /// This sizing hadles are the 4 corner points of all legend items. Direction
        /// is CW, starting top/left.
        /// </summary>
        public SizingHandles GetSizingHandlesWorld()
        {
            return new SizingHandles(XYPolygon.GetPoints());
        }

        /// <summary>
        /// Check if passed XY is coveriing this object
        /// </summary>
        public bool FindFromXY(float worldX, float worldY)
        {
            return XYPolygon.FindFromXY(worldX, worldY);
        }

        /// <summary>
        /// Check if passed box is coveriing this object
        /// </summary>
        public bool FindFromBox(RectangleWorld rectWorld)
        {
            return XYPolygon.FindFromBox(rectWorld);
        }

        /// <summary>
        /// Move this LegendBox by passed datapoints.
        /// </summary>
        public void Shift(float worldShiftX, float worldShiftY)
        {
            // World position and offset move by the same delta so the user shift stays in step
            // with the placement; items are then re-stacked from the new top.
            WorldPosX += worldShiftX;
            WorldPosY += worldShiftY;
            OffsetPosX += worldShiftX;
            OffsetPosY += worldShiftY;
            this.RefreshLegendBoxItemPositions();
        }

        /// <summary>
        /// Resize this LegendBox by passed world coordinates.
        /// </summary>
        public void Resize(RectangleWorld rectWorld)
        {
            // Takes Left/Top of the rectangle as the new anchor, matching the top-left corner used
            // by the polygon; item widths follow DisplayBoxWidth after the refresh.
            DisplayBoxWidth = rectWorld.Width;
            DisplayBoxHeight = rectWorld.Height;
            WorldPosX = rectWorld.Left;
            WorldPosY = rectWorld.Top;
            this.RefreshLegendBoxItemPositions();
        }

        /// <summary>
        /// Returns true when the box already lies fully inside the visible area; otherwise shifts
        /// it by the deltas reported by ContainsAllPoints and returns false.
        /// </summary>
        public bool EnsureVisible(RectangleWorld visibleAreaWorld)
        {
            float deltaX, deltaY;
            if (!visibleAreaWorld.ContainsAllPoints(this.XYPolygon.GetPoints(), out deltaX, out deltaY))
            {
                this.Shift(deltaX, deltaY);
                return false;
            }
            return true; // No shift was done
        }

        public void Draw(Graphics gfx)
        {
            Draw(gfx, Color.Empty);
        }

        /// <summary>
        /// Color.Empty means normal drawing with the configured colors. Any other color draws only
        /// the outline and sizing handles in that color, with no background and no items.
        /// </summary>
        public void Draw(Graphics gfx, Color swapColor)
        {
            if (!DisplayPropText.IsDisplayable)
            {
                return;
            }

            bool isSwapColor = (swapColor != Color.Empty);
            Color textColor = isSwapColor ? swapColor : DisplayPropText.TextColor;
            Color backColor = isSwapColor ? Color.Transparent : DisplayPropText.BackColor;
            Color borderColor = isSwapColor ? swapColor : DisplayPropText.BorderColor; ;

            // Rectangle starts at WorldPosY - DisplayBoxHeight because the box extends downward
            // from WorldPosY.
            if (backColor != Color.Transparent)
            {
                // Brush and pen are created per call and disposed right after use.
                Brush brushBack = ZennoRen.NLib.Common.GdiLib.CreateBrush(backColor, DisplayPropText.BackOpacity);
                gfx.FillRectangle(brushBack, WorldPosX, (WorldPosY - DisplayBoxHeight), DisplayBoxWidth, DisplayBoxHeight);
                brushBack.Dispose();
            }

            if (borderColor != Color.Transparent)
            {
                Pen penBorder = ZennoRen.NLib.Common.GdiLib.CreatePen(borderColor, DisplayPropText.BorderPenWidth, DisplayPropText.BorderDashStyle);
                gfx.DrawRectangle(penBorder, WorldPosX, (WorldPosY - DisplayBoxHeight), DisplayBoxWidth, DisplayBoxHeight);
                penBorder.Dispose();
            }

            if (isSwapColor)
            {
                Pen pen = ZennoRen.NLib.Common.GdiLib.CreatePen(borderColor, DisplayPropText.BorderPenWidth, DisplayPropText.BorderDashStyle);
                PointF[] handles = this.XYPolygon.GetPoints();
                gfx.DrawPolygon(pen, handles);
                SizingHandles sizingHandles = new SizingHandles(handles);
                sizingHandles.Draw(gfx, Color.Black, textColor);
                pen.Dispose();
            }
            else
            {
                // never draw also LegendBoxItems while pasting graphic
                foreach (PcfLegendBoxItem item in this.LegendBoxItems)
                {
                    item.Draw(gfx, swapColor);
                }
            }

        }

        /// <summary>
        /// Return reference to the ObjectLink Object. This information will be taken
        /// from the XML which has been read from MOD-file.
        /// </summary>
        public PcfObjectLink ObjectLink
        {
            get { return m_ObjectLink; }
            set { m_ObjectLink = value; }
        }

        public bool Visible
        {
            get { return DisplayPropText.Visible; }
            set { DisplayPropText.Visible = value; }
        }

        public bool ShowHidden
        {
            get
            {
                return DisplayPropText.ShowHidden;
            }
            set
            {
                DisplayPropText.ShowHidden = value;
            }
        }

        public bool IsObjectLink
        {
            get { return m_ObjectLink != null; }
        }

        /// <summary>
        /// Refresh positions of all legend box items after changing the legend
        /// box position or other properties which are used for placing the items
        /// </summary>
        public void RefreshLegendBoxItemPositions()
        {

            // Items are stacked downward from the box top: each one starts where the previous
            // ended. With top 50 and item heights 5 and 7 the items start at 50, 45 and 38. Every
            // item gets the box width and the image space.
            float yPosNext = WorldPosY;
            foreach (PcfLegendBoxItem item in LegendBoxItems)
            {
                item.WorldPosX = WorldPosX;
                item.WorldPosY = yPosNext;
                item.DisplayBoxWidth = DisplayBoxWidth;
                item.ImageSpaceLeft = ImageSpaceLeft;
                yPosNext -= item.DisplayBoxHeight; // calculate next y-position for next legend item
            }
        }

        /// <summary>
        /// Clone this legend box with world shift
        /// </summary>
        public PcfLegendBox CreateLegendBoxCopy(float worldShiftX, float worldShiftY)
        {
            // The clone is built through an XML round trip, so it shares no item or
            // display-property instances with this box. Only the box position is shifted; item
            // positions stay as serialized until RefreshLegendBoxItemPositions is called.
            PcfLegendBox clone = this.CloneObjectGraph();
            clone.WorldPosX += worldShiftX;
            clone.WorldPosY += worldShiftY;
            return clone;
        }

        public void ReplaceRawTextVariables(PcfDataTree dataTree)
        {
            foreach (PcfLegendBoxItem item in LegendBoxItems)
            {
                // Text is always rebuilt from RawText, so repeated calls never substitute into
                // already-replaced text.
                item.Text = dataTree.ReplaceTextVariables(item.RawText, item.ObjectLink, -1);
            }
        }

        /// <summary>
        /// Only to make a clone of this legend box
        /// </summary>
        public PcfLegendBox CloneObjectGraph()
        {
            string localRootName = "LegendBox";
            // Serializes this box and reads it into a new instance; only state written by ToXml
            // reaches the clone.
            string serializedLegendBox = XmlLib.ToSerializedXmlString(this, localRootName, "UTF-16", "0");
            PcfLegendBox clonedLegendBox = new PcfLegendBox();
            XmlLib.FromSerializedXmlString(clonedLegendBox, serializedLegendBox);
            return clonedLegendBox;
        }

        // Special properties for use of this class in databinding of PropertyGrid *************
        public override string ToString()
        {
            return this.ObjectName;
        }
        // *********************************************************************************

        public void ToXml(XmlElement xElement)
        {
            try
            {
                // Writes the Persist attributes first, then the child elements; FromXml reads the
                // same element names.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                this.DisplayPropText.ToXml(XmlLib.AddChildElement(xElement, "DisplayPropText"));

                LegendBoxItems.ToXml(XmlLib.AddChildElement(xElement, "LegendBoxItems"), "LegendBoxItem");

				// only need to save ObjectLink if is is an ObjectLink
				if (this.IsObjectLink)
				{
					this.ObjectLink.ToXml(XmlLib.AddChildElement(xElement, "ObjectLink"));
				}
            }
            catch (PcfPumpException)
            {
                // Exceptions already of type PcfPumpException pass through unchanged; others are
                // wrapped once.
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            // A null element leaves the current state unchanged.
            if (xElement == null)
            {
                return;
            }

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                this.DisplayPropText.FromXml(XmlLib.GetChildElement(xElement, "DisplayPropText"));

                LegendBoxItems.FromXml(XmlLib.GetChildElement(xElement, "LegendBoxItems"), "LegendBoxItem");
                
                XmlElement xObjectLink = XmlLib.GetChildElement(xElement, "ObjectLink");
                if (xObjectLink != null)
                {
					// Created with link type None and then overwritten by the attributes in the
					// element.
					this.ObjectLink = new PcfObjectLink(PcfObjectLinkType.None);
					this.ObjectLink.FromXml(xObjectLink);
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
}
