/*
 * Represents a text label placed in world coordinates by an anchor point, an alignment that says
 * which corner or edge of the display box the anchor marks, and a rotation angle taken from
 * DisplayPropText. The rotated outline is built lazily into a cached XYPolygon; every setter that
 * moves the anchor, changes the alignment or box size, or replaces the display properties drops
 * the cache so the next read rebuilds it. Hit testing, sizing handles, Shift, Resize and
 * EnsureVisible all work on that polygon. Draw first sizes the box from the measured text if
 * needed, then fills and borders the polygon, and finally draws the string in a rotated local
 * frame.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace ZennoRen.NLib.Common {
   internal abstract class TextBase : GraphicsBase, ITreeObject {
      // internal variables
      private string m_Text = "";
      private string m_RawText = "";
      private float m_WorldPosX, m_WorldPosY;
      private float m_OffsetPosX, m_OffsetPosY;
      private float m_DisplayBoxWidth, m_DisplayBoxHeight;
      private ContentAlignment m_WorldPosAlignment = ContentAlignment.TopLeft;
      private float m_BorderSpace;
      private float m_ImageSpaceLeft;
      private string m_TabStopList = "";
      private int m_TreeLevel;
      private IObjectEditor m_ObjectEditor;
      private bool m_IsPointLabel;
      private FormatStyle m_FormatStyle;
      ShapeAlignment m_AlignmentToOtherObject;
      private bool m_VerifyTextVisible;
      private bool m_HideSelectionHandles;
      /// <summary>
      /// Lazily built outline of the rotated display box; null means stale and is rebuilt on the
      /// next XYPolygon read.
      /// </summary>
      private XYPolygon m_XYPolygon;
      DisplayPropertiesText m_DisplayPropText = new DisplayPropertiesText();

      // internal object construction, destruction
      public TextBase() {
      }

      //_______________________________________________________

      // specific interface
      public virtual string ObjectName { get { return GetType().Name; } }
      public int TreeLevel { get { return m_TreeLevel; } set { m_TreeLevel = value; } }

      public IObjectEditor ObjectEditor {
         get { return m_ObjectEditor; }
         set { m_ObjectEditor = value; }
      }
      #region ITreeObject Members

      /// <summary>
      /// Matches only this object's own Key, with a case-sensitive String.Compare, and returns null
      /// otherwise.
      /// </summary>
      public ITreeObject FindTreeObject(string objectKey) {
         if (String.Compare(Key, objectKey) == 0) {
            return this;
         }
         return null;
      }
      #endregion

      [Persist] // the Local Text
      public string Text {
         get { return m_Text; }
         // Changing the text does not resize the box or clear the polygon; Draw resizes only when
         // VerifyTextVisible is set or both box sizes are zero or less.
         set {
            m_Text = value;
            MarkDirty();
         }
      }

      [Persist]
      public string RawText {
         get { return m_RawText; }
         set {
            m_RawText = value;
            MarkDirty();
         }
      }
      // Local Postion (this properties are normally accessed by the MovableShape)
      [Persist(IsXmlAttribute = true)]
      public float WorldPosX {
         get { return m_WorldPosX; }
         // Each geometry setter clears the cached polygon, so Shift and the WorldLeft/WorldTop
         // setters also invalidate it through here.
         set {
            m_WorldPosX = value;
            ClearXYPolygon();
         }
      }
      [Persist(IsXmlAttribute = true)]
      public float WorldPosY {
         get { return m_WorldPosY; }
         set {
            m_WorldPosY = value;
            ClearXYPolygon();
         }
      }
      [Persist(IsXmlAttribute = true)]
      public ContentAlignment WorldPosAlignment {
         get { return m_WorldPosAlignment; }
         set {
            m_WorldPosAlignment = value;
            ClearXYPolygon();
         }
      }
      [Persist(IsXmlAttribute = true)]
      public float OffsetPosX {
         get { return m_OffsetPosX; }
         // Unlike the anchor, the offset is not part of the polygon, so no cache reset is needed.
         set { m_OffsetPosX = value; }
      }
      [Persist(IsXmlAttribute = true)]
      public float OffsetPosY {
         get { return m_OffsetPosY; }
         set { m_OffsetPosY = value; }
      }
      [Persist(IsXmlAttribute = true)]
      public float DisplayBoxWidth {
         get { return m_DisplayBoxWidth; }
         set {
            m_DisplayBoxWidth = value;
            ClearXYPolygon();
         }
      }
      [Persist(IsXmlAttribute = true)]
      public float DisplayBoxHeight {
         get { return m_DisplayBoxHeight; }
         set {
            m_DisplayBoxHeight = value;
            ClearXYPolygon();
         }
      }

      [Persist(IsXmlAttribute = true)]
      public float BorderSpace {
         get { return m_BorderSpace; }
         set { m_BorderSpace = value; }
      }
      [Persist(IsXmlAttribute = true)]
      public float ImageSpaceLeft {
         get { return m_ImageSpaceLeft; }
         set { m_ImageSpaceLeft = value; }
      }
      // tabstops in local text units
      [Persist(IsXmlAttribute = true)]
      public string TabStopList {
         get { return m_TabStopList; }
         set {
            m_TabStopList = value;
            MarkDirty();
         }
      }
      public DisplayPropertiesText DisplayPropText { get { return m_DisplayPropText; } }

      public void SetDisplayPropText(DisplayPropertiesText displayPropText) {
         m_DisplayPropText = displayPropText;
         ClearXYPolygon();
      }


      // point label
      [Persist]
      public bool IsPointLabel {
         get { return m_IsPointLabel; }
         set { m_IsPointLabel = value; }
      }


      [Persist]
      public FormatStyle FormatStyle {
         get { return m_FormatStyle; }
         set { m_FormatStyle = value; }
      }
      public ShapeAlignment AlignmentToOtherObject {
         get { return m_AlignmentToOtherObject; }
         set { m_AlignmentToOtherObject = value; }
      }

      public bool VerifyTextVisible {
         get { return m_VerifyTextVisible; }
         set { m_VerifyTextVisible = value; }
      }

      public bool HideSelectionHandles {
         get { return m_HideSelectionHandles; }
         set { m_HideSelectionHandles = value; }
      }


      /// <summary>
      /// Static, so turning this on affects every text object drawn afterwards.
      /// </summary>
      public static bool IsInfoBackColor = false;
      public static Color InfoBackColor = Color.FromArgb(255, 255, 128);
      public static bool AllowInfoBackColor = true;
      /// <summary>
      /// True when Text holds at least one character other than tab, LF or CR; an empty or
      /// whitespace-control-only text gives false, which Draw uses to decide on a placeholder
      /// border.
      /// </summary>
      public bool IsPrintableText {
         get {
            string ControlList = "\t\n\r";
            for (int i = 0; i < Text.Length; i++) {
               if (ControlList.IndexOf(Text[i]) < 0) {
                  return true;
               }
            }
            return false;
         }
      }

      // here the Top-Left position is computed from the anchor positon and the rotation angle
      public float WorldLeft {
         // Removes the rotated anchor offset from the anchor. Example: TopCenter, width 100, angle
         // 0 (cos 1, sin 0) gives offset (50, 0), so WorldLeft = WorldPosX - 50.
         get {
            SizeF Vector = pGetOffsetPositionAnchor_TopLeft();
            return WorldPosX - DisplayPropText.CosPhiText * Vector.Width - DisplayPropText.SinPhiText * Vector.Height;
         }
         set {
            // Inverse of the getter: adds the rotated offset back, so the box size and alignment
            // must already be current before setting this.
            SizeF Vector = pGetOffsetPositionAnchor_TopLeft();
            WorldPosX = value + DisplayPropText.CosPhiText * Vector.Width + DisplayPropText.SinPhiText * Vector.Height;
         }
      }
      // here the Top-Left position is computed from the anchor positon and the rotation angle
      public float WorldTop {
         // Example: BottomLeft, height 20, angle 0 gives offset (0, 20), so WorldTop = WorldPosY +
         // 20.
         get {
            SizeF Vector = pGetOffsetPositionAnchor_TopLeft();
            return WorldPosY - DisplayPropText.SinPhiText * Vector.Width + DisplayPropText.CosPhiText * Vector.Height;
         }
         set {
            SizeF Vector = pGetOffsetPositionAnchor_TopLeft();
            WorldPosY = value + DisplayPropText.SinPhiText * Vector.Width - DisplayPropText.CosPhiText * Vector.Height;
         }
      }

      private SizeF pGetOffsetPositionAnchor_TopLeft() {
         // Offset from the box's top-left corner to the anchor in unrotated box units; width grows
         // to the right and height grows downward from the top.
         switch (WorldPosAlignment) {
            case ContentAlignment.TopLeft:
               return new SizeF(0, 0);
            case ContentAlignment.TopCenter:
               return new SizeF(DisplayBoxWidth / 2, 0);
            case ContentAlignment.TopRight:
               return new SizeF(DisplayBoxWidth, 0);
            case ContentAlignment.MiddleLeft:
               return new SizeF(0, DisplayBoxHeight / 2);
            case ContentAlignment.MiddleCenter:
               return new SizeF(DisplayBoxWidth / 2, DisplayBoxHeight / 2);
            case ContentAlignment.MiddleRight:
               return new SizeF(DisplayBoxWidth, DisplayBoxHeight / 2);
            case ContentAlignment.BottomLeft:
               return new SizeF(0, DisplayBoxHeight);
            case ContentAlignment.BottomCenter:
               return new SizeF(DisplayBoxWidth / 2, DisplayBoxHeight);
            case ContentAlignment.BottomRight:
               return new SizeF(DisplayBoxWidth, DisplayBoxHeight);
            default:
               Debug.Assert(false);
               return new SizeF(0, 0);
         }
      }
      private SizeF pGetOffsetPositionAnchor_MiddleCenter() {
         // Offset from the box centre to the anchor, with Y pointing up. Example: TopLeft with box
         // 100 x 20 gives (-50, 10).
         switch (WorldPosAlignment) {
            case ContentAlignment.TopLeft:
               return new SizeF(-DisplayBoxWidth / 2, DisplayBoxHeight / 2);
            case ContentAlignment.TopCenter:
               return new SizeF(0, DisplayBoxHeight / 2);
            case ContentAlignment.TopRight:
               return new SizeF(DisplayBoxWidth / 2, DisplayBoxHeight / 2);
            case ContentAlignment.MiddleLeft:
               return new SizeF(-DisplayBoxWidth / 2, 0);
            case ContentAlignment.MiddleCenter:
               return new SizeF(0, 0);
            case ContentAlignment.MiddleRight:
               return new SizeF(DisplayBoxWidth / 2, 0);
            case ContentAlignment.BottomLeft:
               return new SizeF(-DisplayBoxWidth / 2, -DisplayBoxHeight / 2);
            case ContentAlignment.BottomCenter:
               return new SizeF(0, -DisplayBoxHeight / 2);
            case ContentAlignment.BottomRight:
               return new SizeF(DisplayBoxWidth / 2, -DisplayBoxHeight / 2);
            default:
               Debug.Assert(false);
               return new SizeF(0, 0);
         }
      }

      /// <summary>
      /// Width of the rotated box projected on the X axis; at angle 0 it equals DisplayBoxWidth.
      /// </summary>
      public float HorizontalWidth {
         get {
            return DisplayPropText.CosPhiText * DisplayBoxWidth + DisplayPropText.SinPhiText * DisplayBoxHeight;
         }
      }
      public float VerticalHeight {
         get {
            return DisplayPropText.SinPhiText * DisplayBoxWidth + DisplayPropText.CosPhiText * DisplayBoxHeight;
         }
      }
      // here the XY-Polygon will be computed from the anchor positon, display box width and the rotation angle
      public XYPolygon XYPolygon {
         // Built on first use after any geometry change, so callers always see the outline of the
         // current anchor, size and angle.
         get {
            if (m_XYPolygon == null) {
               m_XYPolygon = pCreateXYPolygon();
            }
            return m_XYPolygon;
         }
      }
      public void ClearXYPolygon() {
         m_XYPolygon = null;
      }

      private XYPolygon pCreateXYPolygon() {
         // Starts with a box centred on the anchor, then shifts the centre by minus the
         // centre-to-anchor offset. Example: TopLeft, 100 x 20 gives shift (50, -10), so the box
         // lies right of and below the anchor before rotation about the anchor by PhiText.
         float w2 = DisplayBoxWidth / 2;
         float h2 = DisplayBoxHeight / 2;
         XYPolygon polygon = new XYPolygon();
         polygon.AddPolygonPoint(WorldPosX - w2, WorldPosY + h2);
         polygon.AddPolygonPoint(WorldPosX + w2, WorldPosY + h2);
         polygon.AddPolygonPoint(WorldPosX + w2, WorldPosY - h2);
         polygon.AddPolygonPoint(WorldPosX - w2, WorldPosY - h2);

         SizeF vector = pGetOffsetPositionAnchor_MiddleCenter();
         polygon.Shift(-vector.Width, -vector.Height);
         polygon.Rotate(WorldPosX, WorldPosY, DisplayPropText.PhiText);
         return polygon;

      }
      // reference to the global changeable XYPolygon of this shape
      public XYPolygon GetSizingPolygonWorld() {
         // Returns a new XYPolygon built from the cached one, so the cache stays owned by this
         // object.
         return new XYPolygon(XYPolygon); // a clone is returned;
      }

      public SizingHandles GetSizingHandlesWorld() {
         return new SizingHandles(XYPolygon.GetPoints());
      }

      public bool FindFromXY(float worldX, float worldY) {
         return XYPolygon.FindFromXY(worldX, worldY);
      }

      // check if this object can be selected from the area
      public bool FindFromBox(RectangleWorld rectWorld) {
         return XYPolygon.FindFromBox(rectWorld);
      }

      public void Shift(float worldShiftX, float worldShiftY) {
         // Setting WorldPosX and WorldPosY through their properties clears the cached polygon.
         WorldPosX += worldShiftX;
         WorldPosY += worldShiftY;
         OffsetPosX += worldShiftX;
         OffsetPosY += worldShiftY;
      }

      /// <summary>
      /// Width and height are set first because the WorldLeft and WorldTop setters derive the
      /// anchor from the current box size and alignment.
      /// </summary>
      public void Resize(XYPolygon polygonWorld) {
         DisplayBoxWidth = (float)polygonWorld.GetWidthRectangular();
         DisplayBoxHeight = (float)polygonWorld.GetHeightRectangular();
         WorldLeft = (float)polygonWorld.GetTopLeftXRectangular();
         WorldTop = (float)polygonWorld.GetTopLeftYRectangular();
      }

      public bool EnsureVisible(RectangleWorld visibleAreaWorld) {
         float shiftX, shiftY;
         // When the polygon sticks out of the visible area, the label is moved by the shift the
         // area reports and false is returned; true means no move was needed.
         if (!visibleAreaWorld.ContainsAllPoints(XYPolygon.GetPoints(), out shiftX, out shiftY)) {
            Shift(shiftX, shiftY);
            return false;
         }
         return true;
      }

      public virtual void Draw(Graphics gfx) {
         Draw(gfx, Color.Empty);
      }
      /// <summary>
      /// A non-empty swapColor marks the selected state: text and border take that colour, the
      /// background is left unfilled, and sizing handles are drawn at the end.
      /// </summary>
      public virtual void Draw(Graphics gfx, Color swapColor) {
         if (!DisplayPropText.IsDisplayable) {
            return;
         }
         bool selected = swapColor != Color.Empty;
         Color foreColor = selected ? swapColor : DisplayPropText.TextColor;
         Color backColor = selected ? Color.Transparent : DisplayPropText.BackColor;

         Color borderColor = selected ? swapColor : DisplayPropText.BorderColor;
         DashStyle borderDashStyle = DisplayPropText.BorderDashStyle;

         // Diagnostic colouring for unselected text: white backgrounds are swapped for
         // InfoBackColor, and a label with no background, no border and no printable text gets a
         // gray dotted border so its box can still be seen.
         if (!selected && IsInfoBackColor) {
            // use special colors for display/printing research
            if (backColor != Color.Transparent) {
               if (backColor == Color.White) {
                  backColor = InfoBackColor;
               }
            }
            else if (borderColor == Color.Transparent) {
               if (!IsPrintableText) {
                  borderColor = Color.Gray;
                  borderDashStyle = DashStyle.Dot;
               }
            }
         }

         StringFormat sf = pGetStringFormat(gfx);
         // One-shot growth: the box becomes the larger of measured text and current size, each
         // padded by twice BorderSpace (plus ImageSpaceLeft in width), and the flag is then reset.
         if (VerifyTextVisible) {
            SizeF size = gfx.MeasureString(Text, DisplayPropText.FontWorld
               , Int32.MaxValue, sf);
            DisplayBoxWidth = Math.Max(size.Width + 2 * BorderSpace + ImageSpaceLeft
                  , DisplayBoxWidth + 2 * BorderSpace + ImageSpaceLeft);
            DisplayBoxHeight = Math.Max(size.Height + 2 * BorderSpace, DisplayBoxHeight + 2 * BorderSpace);
            VerifyTextVisible = false;
         }
         else if (DisplayBoxWidth <= 0 && DisplayBoxHeight <= 0) {
            SizeF size = gfx.MeasureString(Text, DisplayPropText.FontWorld
               , Int32.MaxValue, sf);
            DisplayBoxWidth = size.Width + 2 * BorderSpace + ImageSpaceLeft;
            DisplayBoxHeight = size.Height + 2 * BorderSpace;
         }



         // Read after the sizing above, because setting DisplayBoxWidth or DisplayBoxHeight clears
         // the cache and the polygon must reflect the new size.
         PointF[] polygon = XYPolygon.GetPoints();

         // fill rectangle
         if (backColor != Color.Transparent) {
            Brush brush = GdiLib.CreateBrush(backColor, DisplayPropText.BackOpacity);
            gfx.FillPolygon(brush, polygon);
            brush.Dispose();
         }
         // draw rectangle border (local text coordinates)
         if (borderColor != Color.Transparent) {
            Pen pen = GdiLib.CreatePen(borderColor, DisplayPropText.BorderPenWidth, borderDashStyle);
            gfx.DrawPolygon(pen, polygon);
            pen.Dispose();
         }

         // Unrotated text box with the anchor mapped back to the top-left corner; it is rotated by
         // the transform below rather than by its own coordinates.
         SizeF border = pGetOffsetPositionAnchor_TopLeft(); // draw in local text coordinates
         RectangleF textBox = new RectangleF(WorldPosX - border.Width, WorldPosY - border.Height
            , DisplayBoxWidth, DisplayBoxHeight);

         // world orientation, then local text coordinates, then rotation
         GraphicsState gfxState = gfx.Save();
         // Moves the origin to the anchor, flips the Y axis and then rotates by the negated text
         // angle; prepending makes the local text coordinates pass through it before the existing
         // transform.
         Matrix mat = new Matrix(1, 0, 0, -1, WorldPosX, WorldPosY);
         if (DisplayPropText.TextAngle != 0)
            mat.Rotate(-DisplayPropText.TextAngle);
         gfx.MultiplyTransform(mat, MatrixOrder.Prepend);

         // box now in local text coordinates
         RectangleF textBoxZero = new RectangleF(textBox.Location, textBox.Size);
         // Anchor becomes the origin, so the rotation turns the box around the anchor just like
         // the polygon.
         textBoxZero.Offset(-WorldPosX, -WorldPosY);
         // Inner area loses BorderSpace on every side and ImageSpaceLeft on the left only.
         RectangleF innerTextBoxZero = new RectangleF(
                 textBoxZero.X + BorderSpace + ImageSpaceLeft
               , textBoxZero.Y + BorderSpace
               , textBoxZero.Width - 2 * BorderSpace - ImageSpaceLeft
               , textBoxZero.Height - 2 * BorderSpace);


         Brush foreBrush = GdiLib.CreateBrush(foreColor, DisplayPropText.TextOpacity);
         gfx.DrawString(Text, DisplayPropText.FontWorld, foreBrush, innerTextBoxZero, sf);
         foreBrush.Dispose();
         // Restored before the handles are drawn so they sit on the world polygon, not in the
         // rotated frame.
         gfx.Restore(gfxState);
         if (selected && !HideSelectionHandles) {
            SizingHandles sizingHandles = new SizingHandles(polygon);
            sizingHandles.Draw(gfx, Color.Black, foreColor);
         }
      }

      /// <summary>
      /// Maps TextBlockAlign to horizontal Alignment and vertical LineAlignment, Near/Center/Far
      /// for Left-Top/Middle-Center/Right-Bottom; an unknown value only asserts and keeps the
      /// defaults.
      /// </summary>
      private StringFormat pGetStringFormat(Graphics gfx) {
         StringFormat sf = new StringFormat();
         switch (DisplayPropText.TextBlockAlign) {
            case ContentAlignment.BottomCenter:
               sf.Alignment = StringAlignment.Center;
               sf.LineAlignment = StringAlignment.Far;
               break;
            case ContentAlignment.BottomLeft:
               sf.Alignment = StringAlignment.Near;
               sf.LineAlignment = StringAlignment.Far;
               break;
            case ContentAlignment.BottomRight:
               sf.Alignment = StringAlignment.Far;
               sf.LineAlignment = StringAlignment.Far;
               break;
            case ContentAlignment.MiddleCenter:
               sf.Alignment = StringAlignment.Center;
               sf.LineAlignment = StringAlignment.Center;
               break;
            case ContentAlignment.MiddleLeft:
               sf.Alignment = StringAlignment.Near;
               sf.LineAlignment = StringAlignment.Center;
               break;
            case ContentAlignment.MiddleRight:
               sf.Alignment = StringAlignment.Far;
               sf.LineAlignment = StringAlignment.Center;
               break;
            case ContentAlignment.TopCenter:
               sf.Alignment = StringAlignment.Center;
               sf.LineAlignment = StringAlignment.Near;
               break;
            case ContentAlignment.TopLeft:
               sf.Alignment = StringAlignment.Near;
               sf.LineAlignment = StringAlignment.Near;
               break;
            case ContentAlignment.TopRight:
               sf.Alignment = StringAlignment.Far;
               sf.LineAlignment = StringAlignment.Near;
               break;
            default:
               Debug.Assert(false);
               break;
         }
         // Shows '&' prefixes as underlined hotkey characters instead of printing the ampersand.
         sf.HotkeyPrefix = HotkeyPrefix.Show;
         if (!DisplayPropText.WordWrap) {
            sf.FormatFlags |= StringFormatFlags.NoWrap;
         }

         if (TabStopList.Length > 0) {
            try {
               // Tab stops are ';'-separated numbers parsed with Convert.ToSingle in the current
               // culture; if any entry fails to parse, the exception is swallowed and no tab stops
               // are set.
               string[] tabNumbers = TabStopList.Split(';');

               float[] tabNumbers2 = new float[tabNumbers.Length];
               for (int i = 0; i < tabNumbers.Length; i++) {
                  tabNumbers2[i] = Convert.ToSingle(tabNumbers[i]);
               }
               sf.SetTabStops(0, tabNumbers2);
            }
            catch {
            }
         }
         else {
            // eventually tabstop retrieve from string:
            if (Text.IndexOf('\t') >= 0) {
               // Without a list, text containing a tab gets one tab stop as wide as a fixed
               // seven-character sample measured in the current font.
               SizeF size = gfx.MeasureString("nmnmnmn", DisplayPropText.FontWorld);
               sf.SetTabStops(0, new float[] { size.Width });
            }
         }
         return sf;
      }



   }
}
