#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;

#endregion

namespace ZennoRen.NLib.Common
{
   /// <summary>
   /// Frame item class.
   /// </summary>
   internal class FrameItem : GraphicsBase, ITreeObject, IXmlIO
   {
      #region Constructors

      /// <summary>
      /// Constructor.
      /// <param name="itemType">Item type.</param>
      /// </summary>
      public FrameItem(FrameItemType itemType)
      {
         // The type decides which members matter: Points for Line and Lines, Rectangle for
         // Rectangle, and the Image fields for metafile and raster types.
         this.ItemType = itemType;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Object name.
      /// </summary>
      public virtual string ObjectName
      {
         // The name comes from the item type's display text, so every item of one type shows the
         // same name.
         get { return EnumLib.GetDisplayText(this.ItemType); }
      }

      /// <summary>
      /// Tree level (set by parent).
      /// </summary>
      public int TreeLevel
      {
         get { return this.m_TreeLevel; }
         set { this.m_TreeLevel = value; }
      }
      private int m_TreeLevel = 0; // 0-based tree level

      /// <summary>
      /// Object editor (optional).
      /// </summary>
      public IObjectEditor ObjectEditor
      {
         get { return this.m_ObjectEditor; }
         set { this.m_ObjectEditor = value; }
      }
      private IObjectEditor m_ObjectEditor = null;

      /// <summary>
      /// Find tree object in graph.
      /// </summary>
      /// <param name="objectKey">Object key.</param>
      /// <returns>Tree object or null if not found.</returns>
      public ITreeObject FindTreeObject(string objectKey)
      {
         // Matching is exact and case-sensitive; a frame item has no children, so it can only
         // return itself or null.
         if (string.Compare(this.Key, objectKey) == 0)
            return this;
         else
            return null;
      }

      /// <summary>
      /// Item type.
      /// </summary>
      [Persist(IsXmlAttribute = true)]
      public FrameItemType ItemType
      {
         get { return this.m_ItemType; }
         set { this.m_ItemType = value; }
      }
      private FrameItemType m_ItemType = FrameItemType.None;

      /// <summary>
      /// Display properties.
      /// </summary>
      public DisplayProperties DisplayProp
      {
         get { return this.m_DisplayProp; }
         set { this.m_DisplayProp = value; }
      }
      private DisplayProperties m_DisplayProp = new DisplayProperties();

      /// <summary>
      /// Rectangle.
      /// </summary>
      public RectangleF Rectangle
      {
         get { return this.m_Rectangle; }
         set { this.m_Rectangle = value; }
      }
      private RectangleF m_Rectangle = new RectangleF(0, 0, 0, 0);

      /// <summary>
      /// Points.
      /// </summary>
      public PointF[] Points
      {
         get { return this.m_Points; }
         set { this.m_Points = value; }
      }
      private PointF[] m_Points = null;

      /// <summary>
      /// Is a metafile object?
      /// </summary>
      public bool IsMetafile
      {
         // Only EMF and placeable WMF count as metafiles; any other type must not be cast to
         // Metafile when saving.
         get { return this.ItemType == FrameItemType.Emf || this.ItemType == FrameItemType.PlaceableWmf; }
      }

      /// <summary>
      /// Is a raster image object?
      /// </summary>
      public bool IsRasterImage
      {
         // These five types are saved as raster image data; Emf and PlaceableWmf are handled by
         // IsMetafile instead.
         get { return this.ItemType == FrameItemType.Bmp  ||
                     this.ItemType == FrameItemType.Gif  ||
                     this.ItemType == FrameItemType.Jpg  ||
                     this.ItemType == FrameItemType.Png  ||
                     this.ItemType == FrameItemType.Tif; }
      }

      /// <summary>
      /// Image for metafiles and raster images.
      /// </summary>
      public System.Drawing.Image Image
      {
         get {  return this.m_Image; }
         set {  this.m_Image = value; }
      }
      private System.Drawing.Image m_Image = null;

      /// <summary>
      /// Placeable WMF settings for metafiles.
      /// </summary>
      public string PlaceableWmfSettings
      {
         get { return this.m_PlaceableWmfSettings; }
         set { this.m_PlaceableWmfSettings = value; }
      }
      /// <summary>
      /// Written next to the metafile data and read back with it, so it must stay in step with
      /// Image.
      /// </summary>
      private string m_PlaceableWmfSettings = "";

      /// <summary>
      /// File size for metafiles and raster images.
      /// </summary>
      public long ImageFileSizeBytes
      {
         get { return this.m_ImageFileSizeBytes; }
         set { this.m_ImageFileSizeBytes = value; }
      }
      private long m_ImageFileSizeBytes = 0;

      /// <summary>
      /// Image position X in world coordinates for metafiles and raster images.
      /// </summary>
      public float ImagePosXWorld
      {
         get { return this.m_ImagePosXWorld; }
         set { this.m_ImagePosXWorld = value; }
      }
      private float m_ImagePosXWorld = 0;

      /// <summary>
      /// Image position Y in world coordinates for metafiles and raster images.
      /// </summary>
      public float ImagePosYWorld
      {
         get { return this.m_ImagePosYWorld; }
         set { this.m_ImagePosYWorld = value; }
      }
      private float m_ImagePosYWorld = 0;

      /// <summary>
      /// Image position alignment for metafiles and raster images.
      /// </summary>
      public ContentAlignment ImagePosRef
      {
         get { return this.m_ImagePosRef; }
         set { this.m_ImagePosRef = value; }
      }
      /// <summary>
      /// ImagePosXWorld and ImagePosYWorld give the location of this reference point, not of the
      /// top-left corner.
      /// </summary>
      private ContentAlignment m_ImagePosRef = ContentAlignment.TopLeft;

      /// <summary>
      /// Image width in world coordinates for metafiles and raster images.
      /// </summary>
      public float ImageWidthWorld
      {
         get { return this.m_ImageWidthWorld; }
         set { this.m_ImageWidthWorld = value; }
      }
      private float m_ImageWidthWorld = 0;

      /// <summary>
      /// Image height in world coordinates for metafiles and raster images.
      /// </summary>
      public float ImageHeightWorld
      {
         get { return this.m_ImageHeightWorld; }
         set { this.m_ImageHeightWorld = value; }
      }
      private float m_ImageHeightWorld = 0;
      #endregion

      #region Methods

      /// <summary>
      /// Creates the XYPolygon of the outer size.
      /// </summary>
      /// <returns>XYPolygon.</returns>
      public XYPolygon XYPolygon
      {
         get
         {
            return pCreateXYPolygon();
         }
      }

      /// <summary>
      /// Creates the XYPolygon of the outer size.
      /// </summary>
      /// <returns>XYPolygon.</returns>
      private XYPolygon pCreateXYPolygon()
      {
         // World Y grows upwards, so the bottom edge is top minus height. Example: top 50 and
         // height 20 give corners at Y 50 and Y 30.
         XYPolygon poly = new XYPolygon();
         poly.AddPolygonPoint(this.ImageLeftWorld,
            this.ImageTopWorld);
         poly.AddPolygonPoint(this.ImageLeftWorld + this.ImageWidthWorld,
            this.ImageTopWorld);
         poly.AddPolygonPoint(this.ImageLeftWorld + this.ImageWidthWorld,
            this.ImageTopWorld - this.ImageHeightWorld);
         poly.AddPolygonPoint(this.ImageLeftWorld,
            this.ImageTopWorld - this.ImageHeightWorld);
         return poly;
      }

      /// <summary>
      /// Get the SizingPolygon in world coordinates.
      /// </summary>
      /// <returns>SizingPolygon.</returns>
      public XYPolygon GetSizingPolygonWorld()
      {
         // exactly the same as outer polygon at the moment
         return new XYPolygon(this.XYPolygon);
      }

      /// <summary>
      /// Get the SizingHandles in world coordinates.
      /// </summary>
      /// <returns>SizingHandles.</returns>
      public SizingHandles GetSizingHandlesWorld()
      {
         return new SizingHandles(this.XYPolygon.GetPoints());
      }

      /// <summary>
      /// Image left edge in world coordinates.
      /// </summary>
      public float ImageLeftWorld
      {
         get
         {  // Calculate the image left edge from the image reference system
            // Example: TopRight with width 40 and ImagePosXWorld 100 gives a left edge of 100 - 40
            // = 60.
            SizeF offsetWorld = this.pGetImagePosRefOffset_TopLeft();
            return this.ImagePosXWorld - offsetWorld.Width;
         }

         set
         {  // Calculate the image reference system from the image left edge.
            // Uses the current width, so the width must be set before the left edge, or the
            // reference point lands in the wrong place.
            SizeF offsetWorld = this.pGetImagePosRefOffset_TopLeft();
            this.ImagePosXWorld = value + offsetWorld.Width;
         }
      }

      /// <summary>
      /// Image top edge in world coordinates.
      /// </summary>
      public float ImageTopWorld
      {
         get
         {  // Calculate the image top edge from the image reference system.
            SizeF offsetWorld = this.pGetImagePosRefOffset_TopLeft();
            // Y offsets are added because Y points up: BottomLeft with height 20 and position Y 30
            // gives a top of 50.
            return this.ImagePosYWorld + offsetWorld.Height;
         }

         set
         {  // Calculate the image reference system from the image top edge.
            SizeF offsetWorld = this.pGetImagePosRefOffset_TopLeft();
            // Uses the current height, so the height must be set before the top edge.
            this.ImagePosYWorld = value - offsetWorld.Height;
         }
      }

      /// <summary>
      /// Gets the image reference point offset to show the image from the top left corner
      /// according to the picked image reference point.
      /// </summary>
      /// <returns>SizeF.</returns>
      private SizeF pGetImagePosRefOffset_TopLeft()
      {
         // X offsets run from the reference point to the left edge and Y offsets to the top edge;
         // Middle rows use half the height.
         switch (this.ImagePosRef)
         {
            case ContentAlignment.TopLeft:
               return new SizeF(0, 0);

            case ContentAlignment.TopCenter:
               return new SizeF(this.ImageWidthWorld / 2.0f, 0);

            case ContentAlignment.TopRight:
               return new SizeF(this.ImageWidthWorld, 0);

            case ContentAlignment.MiddleLeft:
               return new SizeF(0, this.ImageHeightWorld / 2);

            case ContentAlignment.MiddleCenter:
               return new SizeF(this.ImageWidthWorld / 2.0f, this.ImageHeightWorld / 2);

            case ContentAlignment.MiddleRight:
               return new SizeF(this.ImageWidthWorld, this.ImageHeightWorld / 2);

            case ContentAlignment.BottomLeft:
               return new SizeF(0, this.ImageHeightWorld);

            case ContentAlignment.BottomCenter:
               return new SizeF(this.ImageWidthWorld / 2.0f, this.ImageHeightWorld);

            case ContentAlignment.BottomRight:
               return new SizeF(this.ImageWidthWorld, this.ImageHeightWorld);

            // Any other value is treated as TopLeft.
            default:
               return new SizeF(0, 0);
         }
      }

      /// <summary>
      /// Find item from point on XY plane.
      /// </summary>
      /// <param name="worldX">World X.</param>
      /// <param name="worldY">World Y.</param>
      /// <returns>True if this item found.</returns>
      public bool FindFromXY(float worldX, float worldY)
      {
         // Lines and single lines can never be hit by a point.
         if (this.ItemType == FrameItemType.Line || this.ItemType == FrameItemType.Lines)
            return false; // proximity factor would be necessay here
         else if (this.ItemType == FrameItemType.Rectangle)
            return this.Rectangle.Contains(worldX, worldY);
         else if (this.IsMetafile || this.IsRasterImage)
            return this.XYPolygon.FindFromXY(worldX, worldY); 
         else
            return false;
      }
      
      /// <summary>
      /// Find item from box.
      /// </summary>
      /// <param name="rectWorld">World rectangle.</param>
      /// <returns>True if this item found.</returns>
      public bool FindFromBox(RectangleWorld rectWorld)
      {
         // Only metafiles and raster images can be picked by a box.
         if (this.IsMetafile || this.IsRasterImage)
            return this.XYPolygon.FindFromBox(rectWorld);
         else
            return false;
      }
      
      /// <summary>
      /// Shift object in world coordinates.
      /// Item must be selected in advance by calling FindFromXY or FindFromBox.
      /// </summary>
      /// <param name="worldShiftX">World shift X.</param>
      /// <param name="worldShiftY">World shift Y.</param>
      public void Shift(float worldShiftX, float worldShiftY)
      {
         // Only metafiles and raster images move; lines and rectangles keep their coordinates.
         if (this.IsMetafile || this.IsRasterImage)
         {
            this.ImagePosXWorld += worldShiftX;
            this.ImagePosYWorld += worldShiftY;
         }
      }

      /// <summary>
      /// Resize object in world coordinates.
      /// Item must be selected in advance by calling FindFromXY or FindFromBox.
      /// </summary>
      /// <param name="rectWorld">World rectangle.</param>
      public void Resize(RectangleWorld rectWorld)
      {
         // Width and height go first because the Left and Top setters use them to place the
         // reference point.
         this.ImageWidthWorld = rectWorld.Width;
         this.ImageHeightWorld = rectWorld.Height;
         this.ImageLeftWorld = rectWorld.Left;
         this.ImageTopWorld = rectWorld.Top;
      }

      /// <summary>
      /// Draw.
      /// </summary>
      /// <param name="gfx">Graphics.</param>
      public void Draw(Graphics gfx)
      {  // Call overload
         this.Draw(gfx, Color.Empty);
      }

      /// <summary>
      /// Draw.
      /// </summary>
      /// <param name="gfx">Graphics.</param>
      /// <param name="swapColor">Swap color.</param>
      public void Draw(Graphics gfx, Color swapColor)
      {
         // Color.Empty means draw normally; any other color draws the item highlighted in that
         // color.
         Color c =
            swapColor == Color.Empty ?
               this.DisplayProp.Color : swapColor;

         // Freed at the end of the method; an exception while drawing would skip the Dispose.
         Pen pen = GdiLib.CreatePen(
            c,
            this.DisplayProp.PenWidthMM,
            this.DisplayProp.DashStyle);

         if (this.ItemType == FrameItemType.Line)
         {
            // A Line needs at least two points; only the first two are drawn.
            gfx.DrawLine(pen, Points[0], Points[1]);
         }
         else if (this.ItemType == FrameItemType.Lines)
         {
            gfx.DrawLines(pen, Points);
         }
         else if (this.ItemType == FrameItemType.Rectangle)
         {
            gfx.DrawRectangle(pen, Rectangle.X, Rectangle.Y, Rectangle.Width, Rectangle.Height);
         }
         else if (this.IsMetafile || this.IsRasterImage)
         {
            // When highlighted, a metafile or raster image is drawn as its outline with sizing
            // handles instead of the image.
            if (swapColor != Color.Empty)
            { // Change metafile or raster image to rectangle and hashpoints
               PointF[] points = this.XYPolygon.GetPoints();
               gfx.DrawPolygon(pen, points);

               // highlight rectangle
               SizingHandles sizingHandles = new SizingHandles(points);
               sizingHandles.Draw(gfx, Color.Black, c);
            }
            else
            { // Draw metafile or raster image
               // The height is negative because world Y points up while the image is drawn from
               // its top edge downwards.
               gfx.DrawImage(Image, ImageLeftWorld, ImageTopWorld, ImageWidthWorld, -this.ImageHeightWorld);
            }
         }
         pen.Dispose();
      }

      /// <summary>
      /// Convert to XmlElement.
      /// </summary>
      /// <param name="xElement">XmlElement.</param>
      public void ToXml(XmlElement xElement)
      {
         try
         {  // Write my Persist... fields to the XmlElement xElement.
            // Persist fields such as ItemType are written first; the image block follows as a
            // child element.
            XmlLib.WriteObjectToXmlElement(this, xElement);

            // Write child objects
            this.DisplayProp.ToXml(XmlLib.AddChildElement(xElement, "DisplayProp"));

            // Write image data etc.
            if (this.IsMetafile || this.IsRasterImage)
            {
               XmlElement xElementImage = XmlLib.AddChildElement(xElement, "Image");
               // Numbers are written with the current culture's ToString, so the reader must parse
               // them with the same culture.
               xElementImage.SetAttribute("ImageFileSizeBytes", this.ImageFileSizeBytes.ToString());
               xElementImage.SetAttribute("ImagePosXWorld", this.ImagePosXWorld.ToString());
               xElementImage.SetAttribute("ImagePosYWorld", this.ImagePosYWorld.ToString());
               xElementImage.SetAttribute("ImagePosRef", this.ImagePosRef.ToString());
               xElementImage.SetAttribute("ImageWidthWorld", this.ImageWidthWorld.ToString());
               xElementImage.SetAttribute("ImageHeightWorld", this.ImageHeightWorld.ToString());

               ErrorInfo errInfo = new ErrorInfo();
               XmlElement xElementImageData = XmlLib.AddChildElement(xElementImage, "ImageData");
               // Metafiles are stored together with their placeable WMF settings; raster images
               // are stored without them.
               if (this.IsMetafile) // translate to bytes --> readable text
               {
                  // The cast fails for an Image that is not a Metafile; that error is wrapped as a
                  // FrameSystemException.
                  XmlLib.WriteMetafileData(xElementImageData, (Metafile)this.Image,
                     this.PlaceableWmfSettings, errInfo);
               }
               else // raster image --> base64 string
               {
                  XmlLib.WriteRasterImageData(xElementImageData, this.Image, errInfo);
               }               
               // Image data that could not be written fails the save instead of leaving it empty.
               if (errInfo.HasErrors) throw new FrameSystemException(errInfo.GetText());
            }
         }
         catch (FrameSystemException ex)
         {  // Re-throw only
            // Already our own exception type, so it is rethrown unchanged rather than wrapped
            // twice.
            throw;
         }
         catch (Exception ex)
         {  // Encapsulate in our exception for external calls
            // Any other exception is wrapped so callers only have to catch FrameSystemException.
            throw new FrameSystemException(ex);
         }
      }

      /// <summary>
      /// Initialise from XmlElement.
      /// </summary>
      /// <param name="xElement">XmlElement.</param>
      public void FromXml(XmlElement xElement)
      {
         // A null element leaves the current state untouched.
         if (xElement == null)
         {
            return; // nothing to load
         }
         
         try
         {  // Initialises object from element attributes
            // ItemType is read here and decides below whether image data is read at all.
            XmlLib.InitObjectFromXmlElement(this, xElement);

            // Read child objects
            this.DisplayProp.FromXml(XmlLib.GetChildElement(xElement, "DisplayProp"));

            // Read image data etc.
            if (this.IsMetafile || this.IsRasterImage)
            {
               XmlElement xElementImage = XmlLib.GetChildElement(xElement, "Image");
               // If the Image element is missing, the image fields and Image keep their current
               // values.
               if (xElementImage != null)
               {
                  this.ImageFileSizeBytes = XmlLib.GetElementAttrValue(xElementImage, "ImageFileSizeBytes", 0);
                  this.ImagePosXWorld = XmlLib.GetElementAttrValue(xElementImage, "ImagePosXWorld", 0.0f);
                  this.ImagePosYWorld = XmlLib.GetElementAttrValue(xElementImage, "ImagePosYWorld", 0.0f);
                  // A missing attribute falls back to TopLeft, the same as the field default.
                  this.ImagePosRef = XmlLib.GetElementAttrValue(xElementImage, "ImagePosRef", ContentAlignment.TopLeft);
                  this.ImageWidthWorld = XmlLib.GetElementAttrValue(xElementImage, "ImageWidthWorld", 0.0f);
                  this.ImageHeightWorld = XmlLib.GetElementAttrValue(xElementImage, "ImageHeightWorld", 0.0f);

                  int objectsRead = 0;
                  ErrorInfo errInfo = new ErrorInfo();
                  XmlElement xElementImageData = XmlLib.GetChildElement(xElementImage, "ImageData");
                  if (this.IsMetafile)
                  {
                     string settings = "";
                     this.Image = XmlLib.ReadMetafileData(xElementImageData, ref settings, ref objectsRead, errInfo);
                     this.PlaceableWmfSettings = settings;
                  }
                  else
                  {
                     this.Image = XmlLib.ReadRasterImageData(xElementImageData, ref objectsRead, errInfo);
                  }
               }
            }
            else
            {
               // Types without an image always have Image cleared, so no stale image from earlier
               // state is kept.
               this.Image = null;
            }
         }
         catch (FrameSystemException ex)
         {  // Re-throw only
            throw;
         }
         catch (Exception ex)
         {  // Encapsulate in our exception for external calls
            throw new FrameSystemException(ex);
         }
      }
      #endregion

      #region Static methods

      /// <summary>
      /// Create Frame item line.
      /// </summary>
      /// <param name="x1">X1.</param>
      /// <param name="y1">Y1.</param>
      /// <param name="x2">X2.</param>
      /// <param name="y2">Y2.</param>
      /// <param name="penWidth">Pen width in mm.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Line(
         float x1, float y1, float x2, float y2, float penWidth)
      {  // Defaults to black and solid
         return FrameItem.MkFrameItem_Line(x1, y1, x2, y2, penWidth, Color.Black, DashStyle.Solid);
      }

      /// <summary>
      /// Create Frame item line.
      /// </summary>
      /// <param name="point1">Point 1.</param>
      /// <param name="point2">Point 2.</param>
      /// <param name="penWidth">Pen width in mm.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Line(
         PointF point1, PointF point2, float penWidth)
      {  // Defaults to black and solid
         return FrameItem.MkFrameItem_Line(point1, point2, penWidth,
            Color.Black, DashStyle.Solid);
      }

      /// <summary>
      /// Create Frame item line.
      /// </summary>
      /// <param name="x1">X1.</param>
      /// <param name="y1">Y1.</param>
      /// <param name="x2">X2.</param>
      /// <param name="y2">Y2.</param>
      /// <param name="penWidth">Pen width in mm.</param>
      /// <param name="color">Color.</param>
      /// <param name="dashStyle">Dash style.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Line(
         float x1, float y1, float x2, float y2, float penWidth,
         Color color, DashStyle dashStyle)
      {
         return FrameItem.MkFrameItem_Line(new PointF(x1, y1), new PointF(x2, y2), penWidth,
            color, dashStyle);
      }

      /// <summary>
      /// Create Frame item line.
      /// </summary>
      /// <param name="point1">Point 1.</param>
      /// <param name="point2">Point 2.</param>
      /// <param name="penWidthMM">Pen width in mm.</param>
      /// <param name="color">Color.</param>
      /// <param name="dashStyle">Dash style.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Line(
         PointF point1, PointF point2, float penWidthMM,
         Color color, DashStyle dashStyle)
      {
         FrameItem item = new FrameItem(FrameItemType.Line);
         item.Points = new PointF[] { point1, point2 };
         item.DisplayProp.PenWidthMM = penWidthMM;
         item.DisplayProp.Color = color;
         item.DisplayProp.DashStyle = dashStyle;

         return item;
      }

      /// <summary>
      /// Create Frame item lines.
      /// </summary>
      /// <param name="points">Points.</param>
      /// <param name="penWidth">Pen width in mm.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Lines(
         PointF[] points, float penWidth)
      {  // Defaults to black and solid
         return FrameItem.MkFrameItem_Lines(points, penWidth,
            Color.Black, DashStyle.Solid);
      }

      /// <summary>
      /// Create Frame item lines.
      /// </summary>
      /// <param name="points">Points.</param>
      /// <param name="penWidthMM">Pen width in mm.</param>
      /// <param name="color">Color.</param>
      /// <param name="dashStyle">Dash style.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Lines(
         PointF[] points, float penWidthMM,
         Color color, DashStyle dashStyle)
      {
         // A polyline needs at least two points, as Graphics.DrawLines does.
         if (points.Length < 2)
         {
            throw new FrameSystemException("MkFrameItem_Lines: Number of points < 2");
         }
         FrameItem item = new FrameItem(FrameItemType.Lines);
         // The array is stored directly, not copied, so later changes to it by the caller change
         // this item.
         item.Points = points;
         item.DisplayProp.PenWidthMM = penWidthMM;
         item.DisplayProp.Color = color;
         item.DisplayProp.DashStyle = dashStyle;

         return item;
      }

      /// <summary>
      /// Create Frame item rectangle.
      /// </summary>
      /// <param name="left">Left.</param>
      /// <param name="bottom">Bottom.</param>
      /// <param name="width">Width.</param>
      /// <param name="height">Height.</param>
      /// <param name="penWidth">Pen width in mm.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Rectangle(
         float left, float bottom, float width, float height, float penWidth)
      {  // Defaults to black and solid
         // The position is passed to RectangleF as X and Y without changing it.
         return FrameItem.MkFrameItem_Rectangle(new RectangleF(left, bottom, width, height),
            penWidth, Color.Black, DashStyle.Solid);
      }

      /// <summary>
      /// Create Frame item rectangle.
      /// </summary>
      /// <param name="rect">Rectangle.</param>
      /// <param name="penWidth">Pen width in mm.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Rectangle(
         RectangleF rect, float penWidth)
      {  // Defaults to black and solid
         return FrameItem.MkFrameItem_Rectangle(rect, penWidth, Color.Black, DashStyle.Solid);
      }

      /// <summary>
      /// Create Frame item rectangle.
      /// </summary>
      /// <param name="left">Left.</param>
      /// <param name="bottom">Bottom.</param>
      /// <param name="width">Width.</param>
      /// <param name="height">Height.</param>
      /// <param name="penWidth">Pen width in mm.</param>
      /// <param name="color">Color.</param>
      /// <param name="dashStyle">Dash style.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Rectangle(
         float left, float bottom, float width, float height,
         float penWidth, Color color, DashStyle dashStyle)
      {
         return FrameItem.MkFrameItem_Rectangle(new RectangleF(left, bottom, width, height),
            penWidth, color, dashStyle);
      }

      /// <summary>
      /// Create Frame item rectangle.
      /// </summary>
      /// <param name="rect">Rectangle.</param>
      /// <param name="penWidthMM">Pen width in mm.</param>
      /// <param name="color">Color.</param>
      /// <param name="dashStyle">Dash style.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Rectangle(
         RectangleF rect, float penWidthMM,
         Color color, DashStyle dashStyle)
      {
         FrameItem item = new FrameItem(FrameItemType.Rectangle);
         item.Rectangle = rect;
         item.DisplayProp.PenWidthMM = penWidthMM;
         item.DisplayProp.Color = color;
         item.DisplayProp.DashStyle = dashStyle;

         return item;
      }

      /// <summary>
      /// Make frame item image.
      /// </summary>
      /// <param name="image">Image.</param>
      /// <param name="itemType">Item type.</param> 
      /// <param name="fileSizeBytes">File size.</param>
      /// <param name="imagePosXWorld">Image position X in world.</param>
      /// <param name="imagePosYWorld">Image position Y in world.</param>
      /// <param name="imagePosRef">Image position reference.</param>
      /// <param name="givenWidth">Given world width.</param>
      /// <param name="givenHeight">Given world height.</param>
      /// <returns>Frame item.</returns>
      public static FrameItem MkFrameItem_Image(Image image, FrameItemType itemType, long fileSizeBytes,
        float imagePosXWorld, float imagePosYWorld, ContentAlignment imagePosRef, float givenWidth,
        float givenHeight)
      {
         // Created as None and then given the type.
         FrameItem item = new FrameItem(FrameItemType.None);
         item.ItemType = itemType;
         item.Image = image;
         item.ImageFileSizeBytes = fileSizeBytes;
         item.ImagePosXWorld = imagePosXWorld;
         item.ImagePosYWorld = imagePosYWorld;
         item.ImagePosRef = imagePosRef;

         // calculate current width and height
         SizeF sizeDefined = GraphicsSupport.GetImageSizeDefined(image, givenWidth, givenHeight);
         item.ImageWidthWorld = sizeDefined.Width;
         item.ImageHeightWorld = sizeDefined.Height;

         return item;
      }

      /// <summary>
      /// Get frame item type.
      /// </summary>
      /// <param name="image">Image object.</param>
      /// <returns>Frame item type.</returns>
      public static FrameItemType GetFrameItemType(System.Drawing.Image image)
      {
         // Unknown formats give None; a WMF source is not mapped to PlaceableWmf here.
         System.Drawing.Imaging.ImageFormat imgFormat = image.RawFormat;
         return
            imgFormat.Equals(System.Drawing.Imaging.ImageFormat.Emf) ?
               FrameItemType.Emf :
            imgFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp) ?
               FrameItemType.Bmp :
            imgFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif) ?
               FrameItemType.Gif :
            imgFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg) ?
               FrameItemType.Jpg :
            imgFormat.Equals(System.Drawing.Imaging.ImageFormat.Png) ?
               FrameItemType.Png :
            imgFormat.Equals(System.Drawing.Imaging.ImageFormat.Tiff) ?
               FrameItemType.Tif :
            FrameItemType.None;
      }

      /// <summary>
      /// Get image format. Only works for metafiles and raster images.
      /// </summary>
      /// <param name="frameItemType">Frame item type.</param>
      /// <returns>Image format.</returns>
      private static ImageFormat GetImageFormat(FrameItemType frameItemType)
      {
         // Returns null for Line, Lines, Rectangle, None and PlaceableWmf.
         return
            frameItemType == FrameItemType.Emf ?
               ImageFormat.Emf :
            frameItemType == FrameItemType.Bmp ?
               ImageFormat.Bmp:
            frameItemType == FrameItemType.Gif ?
               ImageFormat.Gif :
            frameItemType == FrameItemType.Jpg ?
               ImageFormat.Jpeg :
            frameItemType == FrameItemType.Png ?
               ImageFormat.Png :
            frameItemType == FrameItemType.Tif ?
               ImageFormat.Tiff:
            null;
      }
      #endregion
   }
}
