/*
 * Provides a millimetre-based drawing surface that paints a chart object into an off-screen bitmap
 * and exports it, a default XY chart that draws on such a surface, and a length-prefixed stream
 * reader and writer. CanvasSheet keeps world coordinates in millimetres with y pointing up and a
 * bottom-left origin offset. It derives dots per millimetre from the screen DPI once, and whenever
 * the zoom factor changes it rebuilds the memory bitmap and transform matrix together, so pixel
 * conversions and drawing stay in step. RedrawGraphics and the export methods hand a prepared
 * Graphics to the attached ICanvasSheetObject, such as XYCurveChart, whose Draw paints the
 * coordinate system and then the curves. StreamDataPackage writes each value as a 4-byte count
 * followed by its bytes, so reads must come in the same order as the writes.
 */
using System;
using System.Text;

using System.Drawing;

namespace ZennoRen.NLib.Common
{
    //============================================================
    // NLib.Common Classes
    //============================================================

	internal class CanvasSheet : IDisposable
	{
        /// <summary>
        /// Shared by every CanvasSheet: CreateExportImage sets it to Image only while the sheet
        /// object draws an export, then sets it back to Screen, so drawing code can tell the two
        /// targets apart.
        /// </summary>
        public static DrawingDeviceType DrawingDeviceType = DrawingDeviceType.Screen;

        /// <summary>
        /// Screen dots per millimetre, fixed at construction; for example 96 DPI gives 96 / 25.4 ≈
        /// 3.7795. All pixel/world conversions and bitmap sizes scale by this times the zoom
        /// factor.
        /// </summary>
        private float m_dpmmX;
        private float m_dpmmY;
        private bool m_Disposed = false;
        private ICanvasSheetObject m_CanvasSheetObject = null;
        /// <summary>
        /// Maps world millimetres to page millimetres for the current zoom; it is replaced together
        /// with m_MemBitmap in pResetMemoryBitmap.
        /// </summary>
        private System.Drawing.Drawing2D.Matrix m_TransformMatrix;
        private Bitmap m_MemBitmap = null;
        private float m_CurZoomFactor = 1F;
        private float m_MaxZoomFactor = 3.4F;
        private float m_MinZoomFactor = 0.2F;
        private Color m_CanvasBackColor = Color.White;
        private bool m_AutoFitClientSize = false;

        /// <summary>
        /// Paper size in millimetres; its height is used to flip y, because world y grows upward
        /// while pixel y grows downward.
        /// </summary>
        private SizeF m_BaseSizeMM = new SizeF(0, 0);
        /// <summary>
        /// Offset of the world origin from the paper's bottom-left corner, in millimetres.
        /// </summary>
        private PointF m_OriginOffsetBottomLeftMM = new PointF(0, 0);

        /// <summary>
        /// Win32 call that copies an enhanced metafile's bytes into the buffer; called with a null
        /// buffer it returns the byte count needed, which SaveToFile uses to size the array before
        /// the second call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32")]
        public static extern int GetEnhMetaFileBits(int hemf, int cbBuffer, byte[] lpbBuffer);

        public CanvasSheet(SizeF canvasBaseSizeMM, PointF originOffsetBottomLeftMM, float zoomFactor, Color canvasBackColor)
        {
            // A Graphics for the desktop window is used only to read the screen DPI; 25.4 converts
            // dots per inch into dots per millimetre.
            Graphics gfx = Graphics.FromHwnd(IntPtr.Zero);
            m_dpmmX = (float)(gfx.DpiX / 25.4F);
            m_dpmmY = (float)(gfx.DpiY / 25.4F);
            gfx.Dispose();
            // Runs before any caller can change the limits, so it checks against the defaults 0.2
            // and 3.4; a value outside them, for example 5, is replaced by 1.
            if (zoomFactor > this.MaxZoomFactor || zoomFactor < this.MinZoomFactor)
                zoomFactor = 1F;
            m_CurZoomFactor = zoomFactor;
            // Zoom and back colour are set before Reset, because Reset builds the bitmap and
            // matrix from the current zoom factor.
            this.CanvasBackColor = canvasBackColor;
            this.Reset(canvasBaseSizeMM, originOffsetBottomLeftMM);
        }

        public void Dispose()
        {
            // The flag makes repeated Dispose calls harmless; only the memory bitmap is released
            // here.
            if (m_Disposed == false)
            {
                if (m_MemBitmap != null)
                {
                    m_MemBitmap.Dispose();
                    m_MemBitmap = null;
                }

                m_Disposed = true;
            }
        }

        /// <summary>
        /// Replaces the paper size and origin offset and rebuilds the bitmap and matrix at the
        /// current zoom, so the old bitmap object returned by MemBitmap is disposed and must not be
        /// kept by callers.
        /// </summary>
        public void Reset(SizeF canvasBaseSizeMM, PointF originOffsetBottomLeftMM)
        {
            m_BaseSizeMM = canvasBaseSizeMM;
            m_OriginOffsetBottomLeftMM = originOffsetBottomLeftMM;
            pResetMemoryBitmap();
        }

        //
        // Properties
        //

        public ICanvasSheetObject CanvasSheetObject
        {
            get { return m_CanvasSheetObject; }
            set { m_CanvasSheetObject = value; }
        }

        /// <summary>
        /// Read-only: it changes only through the constructor, Zoom100, FitToClientSize, ZoomIn and
        /// ZoomOut, each of which rebuilds the bitmap when it changes the value.
        /// </summary>
        public float CurZoomFactor
        {
            get { return m_CurZoomFactor; }
        }

        public float MaxZoomFactor
        {
            get { return m_MaxZoomFactor; }
            set { m_MaxZoomFactor = value; }
        }

        public float MinZoomFactor
        {
            get { return m_MinZoomFactor; }
            set { m_MinZoomFactor = value; }
        }

        public Color CanvasBackColor
        {
            get { return m_CanvasBackColor; }
            set { m_CanvasBackColor = value; }
        }

        public SizeF BaseSizeMM
        {
            get { return m_BaseSizeMM; }
        }

        public PointF OriginOffsetBottomLeftMM
        {
            get { return m_OriginOffsetBottomLeftMM; }
        }

        public System.Drawing.Drawing2D.Matrix TransformMatrix
        {
            get { return m_TransformMatrix; }
        }

        public Bitmap MemBitmap
        {
            get { return m_MemBitmap; }
        }

        //----------------------------------------------------------------
        // Koordinaten-Umrechnungen (Pixel - World)
        //----------------------------------------------------------------
        public float PixelToWorldX(float pixelValueX)
        {
            return pixelValueX / (m_dpmmX * m_CurZoomFactor);
        }

        public float PixelToWorldY(float pixelValueY)
        {
            return pixelValueY / (m_dpmmY * m_CurZoomFactor);
        }

        public float WorldToPixelX(float worldValueX)
        {
            return worldValueX * (m_dpmmX * m_CurZoomFactor);
        }

        public float WorldToPixelY(float worldValueY)
        {
            return worldValueY * (m_dpmmY * m_CurZoomFactor);
        }

        /// <summary>
        /// Converts an objects's location and size from pixel into world coordinates.
        /// </summary>
        /// <param name="rectCanvasSheetPixel">Object's rectangle [Pixel]</param>
        /// <returns>Object's rectangle in world coordinates</returns>
        public RectangleWorld GetWorldRect(RectangleF rectCanvasSheetPixel)
        {
            // The location goes through the point conversion (offset and y flip), while the size
            // is only scaled, so the pixel rectangle's top-left corner becomes the world
            // rectangle's location.
            PointF worldPosLoc = this.PixelToWorldPoint(rectCanvasSheetPixel.Location);
            SizeF worldSz = this.PixelToWorldSize(rectCanvasSheetPixel.Size);

            return new RectangleWorld(worldPosLoc.X, worldPosLoc.Y, worldSz.Width, worldSz.Height);
        }

        /// <summary>
        /// Example with paper 50 × 30 mm and origin offset (10, 10): pixel (0, 0) gives x = 0 − 10
        /// = −10 and y = −0 + 30 − 10 = 20, the top-left corner of the paper in world units.
        /// </summary>
        public PointF PixelToWorldPoint(PointF pointCanvasSheetPixel)
        {
            float x = (this.PixelToWorldX(pointCanvasSheetPixel.X) - this.OriginOffsetBottomLeftMM.X);
            float y = (-this.PixelToWorldY(pointCanvasSheetPixel.Y) + this.BaseSizeMM.Height - this.OriginOffsetBottomLeftMM.Y);
            return new PointF(x, y);
        }

        public SizeF PixelToWorldSize(SizeF pixelSize)
        {
            return new SizeF(this.PixelToWorldX(pixelSize.Width), this.PixelToWorldY(pixelSize.Height));
        }

        /// <summary>
        /// Inverse of PixelToWorldPoint, but the result is truncated to whole pixels. With paper
        /// height 30, offset (10, 10), zoom 1 and 3.7795 dots/mm, world (0, 0) gives x = 37.8 → 37
        /// and y = 20 × 3.7795 = 75.6 → 75.
        /// </summary>
        public Point WorldToPixelPoint(PointF worldPoint)
        {
            float x = this.WorldToPixelX(worldPoint.X + this.OriginOffsetBottomLeftMM.X);
            float y = this.WorldToPixelY(-worldPoint.Y + this.BaseSizeMM.Height - this.OriginOffsetBottomLeftMM.Y);

            return new Point((int)x, (int)y);
        }

        public bool ContainsPixelPos(PointF pixelPos)
        {
            // The bounds are inclusive, so a point exactly on the right or bottom edge of the
            // bitmap also counts as inside.
            return pixelPos.X >= 0 && pixelPos.X <= this.MemBitmap.Width
                && pixelPos.Y >= 0 && pixelPos.Y <= this.MemBitmap.Height;
        }

        public bool ContainsWorldPos(PointF worldPos)
        {
            // Checks the truncated pixel position against the bitmap, so the result follows the
            // current zoom and the same inclusive edges as ContainsPixelPos.
            Point pixelPos = this.WorldToPixelPoint(worldPos);
            return pixelPos.X >= 0 && pixelPos.X <= this.MemBitmap.Width
                && pixelPos.Y >= 0 && pixelPos.Y <= this.MemBitmap.Height;
        }

        public RectangleWorld GetSheetAreaWorld()
        {
            // The location is the world point that PixelToWorldPoint gives for pixel (0, 0); with
            // paper 50 × 30 and offset (10, 10) that is (−10, 20), with size 50 × 30.
            return new RectangleWorld(
                -this.OriginOffsetBottomLeftMM.X,
                -this.OriginOffsetBottomLeftMM.Y + this.BaseSizeMM.Height,
                this.BaseSizeMM.Width,
                this.BaseSizeMM.Height);
        }

        /// <summary>
        /// No dots-per-millimetre factor appears here because drawing uses PageUnit Millimeter.
        /// Translate is prepended, so a point is shifted first and then scaled: (x, y) becomes
        /// (z·(x + ox), z·(H − oy − y)), the same mapping as WorldToPixelPoint.
        /// </summary>
        private System.Drawing.Drawing2D.Matrix pCreateTransformMatrix(float zoomFact)
        {
            System.Drawing.Drawing2D.Matrix transformMatrix = new System.Drawing.Drawing2D.Matrix();
            transformMatrix.Scale(zoomFact, -zoomFact);
            transformMatrix.Translate(this.OriginOffsetBottomLeftMM.X, -(this.BaseSizeMM.Height - this.OriginOffsetBottomLeftMM.Y));
            return transformMatrix;
        }

        private void pResetMemoryBitmap()
        {
            // The old bitmap is disposed before the new one is created, so the bitmap is always
            // sized for the zoom factor and paper size stored at that moment.
            if (m_MemBitmap != null)
            {
                m_MemBitmap.Dispose();
                m_MemBitmap = null;
            }

            m_MemBitmap = pCreateMemBitmap(m_CurZoomFactor);
            m_TransformMatrix = pCreateTransformMatrix(m_CurZoomFactor);
        }

        private Bitmap pCreateMemBitmap(float zoomFact)
        {
            // Sizes are truncated to whole pixels; paper 50 × 30 mm at 3.7795 dots/mm and zoom 1
            // gives 188 × 113 pixels. A zero-sized paper yields a zero dimension, which the Bitmap
            // constructor rejects with an exception.
            int memBitmapSzX = (int)(this.BaseSizeMM.Width * m_dpmmX * zoomFact);
            int memBitmapSzY = (int)(this.BaseSizeMM.Height * m_dpmmY * zoomFact);

            // Passes millimetres per pixel for this bitmap, for example 50 / 188 ≈ 0.266; this
            // call also runs for export bitmaps with their own zoom factor.
            GdiLib.SetLogUnitsPerPix(this.BaseSizeMM.Width / memBitmapSzX);

            Graphics gfx = Graphics.FromHwnd(IntPtr.Zero);
            Bitmap bitmap = new Bitmap(memBitmapSzX, memBitmapSzY, gfx);
            gfx.Dispose();

            return bitmap;
        }

        public float AspectRatio
        {
            get
            {
                // A zero paper height gives the neutral ratio 1 instead of dividing by zero.
                if (this.BaseSizeMM.Height != 0)
                    return this.BaseSizeMM.Width / this.BaseSizeMM.Height;
                else
                    return 1F;
            }
        }

        public float Zoom100()
        {
            // Clears the auto-fit flag, as do ZoomIn and ZoomOut, so only FitToClientSize leaves
            // it set.
            this.AutoFitClientSize = false;
            m_CurZoomFactor = 1F;
            pResetMemoryBitmap();
            return m_CurZoomFactor;
        }

        public bool AutoFitClientSize
        {
            get { return m_AutoFitClientSize; }
            set { m_AutoFitClientSize = value; }
        }

        public float FitToClientSize(Size sz)
        {
            this.AutoFitClientSize = true;
            // A zero client height gives an infinite control ratio, so the height branch runs,
            // yields 0 and is raised to MinZoomFactor below.
            float curControlAspectRatio = (float)sz.Width / (float)sz.Height;
            float curCavasAspectRatio = this.AspectRatio;
            // A canvas wider than the control is fitted by width, otherwise by height. Example:
            // canvas 50 × 30 (1.67) in a 400 × 200 control (2.0) takes the height branch: 200 /
            // 3.7795 / 30 ≈ 1.76.
            if (curCavasAspectRatio > curControlAspectRatio)
            {
                m_CurZoomFactor = (float)((float)sz.Width / m_dpmmX) / this.BaseSizeMM.Width;
            }
            else
            {
                m_CurZoomFactor = (float)((float)sz.Height / m_dpmmX) / this.BaseSizeMM.Height;
            }

            // The fitted factor is kept between MinZoomFactor and MaxZoomFactor before the bitmap
            // is rebuilt.
            if (m_CurZoomFactor < MinZoomFactor)
                m_CurZoomFactor = MinZoomFactor;

            if (m_CurZoomFactor > MaxZoomFactor)
                m_CurZoomFactor = MaxZoomFactor;

            pResetMemoryBitmap();

            return m_CurZoomFactor;
        }

        public float ZoomOut()
        {
            this.AutoFitClientSize = false;
            // The bitmap is rebuilt only when the step actually changes the factor; at the lower
            // end the step returns MinZoomFactor again and nothing is redone.
            float nextZoomFact = pGetNextZoomFactorOut();
            if (m_CurZoomFactor != nextZoomFact)
            {
                m_CurZoomFactor = nextZoomFact;
                pResetMemoryBitmap();
            }

            return m_CurZoomFactor;
        }

        private float pGetNextZoomFactorOut()
        {
            // Rounds to one decimal first, then returns the next fixed step strictly below it.
            // Examples: 1.76 rounds to 1.8 and steps to 1.5; 1.04 rounds to 1.0 and steps to 0.9;
            // 0.4 or less falls through to MinZoomFactor.
            float roundedZoomFact = (float)Math.Round(m_CurZoomFactor, 1, MidpointRounding.AwayFromZero);
            if (roundedZoomFact > 3.0F)
                return 3.0F;

            if (roundedZoomFact > 2.5F)
                return 2.5F;

            if (roundedZoomFact > 2.0F)
                return 2.0F;

            if (roundedZoomFact > 1.5F)
                return 1.5F;

            if (roundedZoomFact > 1.4F)
                return 1.4F;

            if (roundedZoomFact > 1.3F)
                return 1.3F;

            if (roundedZoomFact > 1.2F)
                return 1.2F;

            if (roundedZoomFact > 1.1F)
                return 1.1F;

            if (roundedZoomFact > 1.0F)
                return 1.0F;

            if (roundedZoomFact > 0.9F)
                return 0.9F;

            if (roundedZoomFact > 0.8F)
                return 0.8F;

            if (roundedZoomFact > 0.7F)
                return 0.7F;

            if (roundedZoomFact > 0.6F)
                return 0.6F;

            if (roundedZoomFact > 0.5F)
                return 0.5F;

            if (roundedZoomFact > 0.4F)
                return 0.4F;

            // Only this last step reads the MinZoomFactor property; the steps above are fixed
            // values.
            return this.MinZoomFactor;
        }

        public float ZoomIn()
        {
            this.AutoFitClientSize = false;
            float nextZoomFact = pGetNextZoomFactorIn();
            if (m_CurZoomFactor != nextZoomFact)
            {
                m_CurZoomFactor = nextZoomFact;
                pResetMemoryBitmap();
            }

            return m_CurZoomFactor;
        }

        /// <summary>
        /// Mirror of pGetNextZoomFactorOut: rounds to one decimal and returns the next fixed step
        /// strictly above. Examples: 1.76 → 1.8 → 2.0; 3.0 or more falls through to MaxZoomFactor
        /// (3.4 by default), so at the maximum ZoomIn leaves the factor and bitmap unchanged.
        /// </summary>
        private float pGetNextZoomFactorIn()
        {
            float roundedZoomFact = (float)Math.Round(m_CurZoomFactor, 1, MidpointRounding.AwayFromZero);
            if (roundedZoomFact < 0.4F)
                return 0.4F;

            if (roundedZoomFact < 0.5F)
                return 0.5F;

            if (roundedZoomFact < 0.6F)
                return 0.6F;

            if (roundedZoomFact < 0.7F)
                return 0.7F;

            if (roundedZoomFact < 0.8F)
                return 0.8F;

            if (roundedZoomFact < 0.9F)
                return 0.9F;

            if (roundedZoomFact < 1.0F)
                return 1.0F;

            if (roundedZoomFact < 1.1F)
                return 1.1F;

            if (roundedZoomFact < 1.2F)
                return 1.2F;

            if (roundedZoomFact < 1.3F)
                return 1.3F;

            if (roundedZoomFact < 1.4F)
                return 1.4F;

            if (roundedZoomFact < 1.5F)
                return 1.5F;

            if (roundedZoomFact < 2.0F)
                return 2.0F;

            if (roundedZoomFact < 2.5F)
                return 2.5F;

            if (roundedZoomFact < 3.0F)
                return 3.0F;

            return this.MaxZoomFactor;
        }

        /// <summary>
        /// Repaints the whole memory bitmap: the sheet object draws in world millimetres, and the
        /// page unit plus TransformMatrix place it at the current zoom. Without an attached sheet
        /// object the bitmap is left as it is.
        /// </summary>
        public void RedrawGraphics()
        {
            if (this.CanvasSheetObject == null)
                return;

            Graphics gfx = Graphics.FromImage(this.MemBitmap);
            gfx.SmoothingMode = GdiLib.SmoothingMode;
            gfx.PageUnit = GraphicsUnit.Millimeter;
            gfx.Transform = this.TransformMatrix;

            gfx.Clear(this.CanvasBackColor);
            this.CanvasSheetObject.Draw(gfx);

            gfx.Dispose();
        }

        /// <summary>
        /// Builds a new image at the given zoom without touching the on-screen bitmap. Bmp produces
        /// a new bitmap sized by pCreateMemBitmap; Emf records a metafile in memory, using the
        /// memory bitmap's device context as reference and a frame of the paper size in pixels at
        /// zoom 1; any other format returns null.
        /// </summary>
        public Image CreateExportImage(float zoomFact, System.Drawing.Imaging.ImageFormat imgFormat)
        {
            Image image = null;
            Graphics gfx = null;

            if (imgFormat == System.Drawing.Imaging.ImageFormat.Bmp)
            {
                image = pCreateMemBitmap(zoomFact);
            }
            else if (imgFormat == System.Drawing.Imaging.ImageFormat.Emf)
            {
                gfx = Graphics.FromImage(m_MemBitmap);
                IntPtr hdc = gfx.GetHdc();
                RectangleF rectImgF = new RectangleF(
                    0,
                    0,
                    this.BaseSizeMM.Width * this.m_dpmmX,
                    this.BaseSizeMM.Height * this.m_dpmmY);

                image = new System.Drawing.Imaging.Metafile(
                    new System.IO.MemoryStream(),
                    hdc,
                    rectImgF,
                    System.Drawing.Imaging.MetafileFrameUnit.Pixel, 
                    System.Drawing.Imaging.EmfType.EmfPlusDual);

                // The device context was needed only to create the metafile, so it is released
                // before the metafile is opened for drawing below.
                gfx.ReleaseHdc(hdc);
                gfx.Dispose();
            }

            if (image != null)
            {
                gfx = Graphics.FromImage(image);
                gfx.SmoothingMode = GdiLib.SmoothingMode;
                gfx.PageUnit = GraphicsUnit.Millimeter;
                // Uses a transform built for the export zoom factor instead of the shared
                // TransformMatrix, so the screen zoom does not affect the export.
                gfx.Transform = this.pCreateTransformMatrix(zoomFact);

                gfx.Clear(this.CanvasBackColor);

                // Pen width correction is turned off only while drawing into the metafile and
                // turned back on afterwards.
                if (imgFormat == System.Drawing.Imaging.ImageFormat.Emf)
                    GdiLib.SetPenWidthCorrection(false);

                DrawingDeviceType = DrawingDeviceType.Image;
                this.CanvasSheetObject.Draw(gfx);
                DrawingDeviceType = DrawingDeviceType.Screen;

                if (imgFormat == System.Drawing.Imaging.ImageFormat.Emf)
                    GdiLib.SetPenWidthCorrection(true);

                gfx.Dispose();
            }

            return image;
        }

        /// <summary>
        /// Creates the export image and writes it to the file; every failure, thrown or returned,
        /// ends in false, with a message added to errInfo when one is given.
        /// </summary>
        public bool SaveToFile(string fileSpec, float zoomFactor, System.Drawing.Imaging.ImageFormat imageFormat, ErrorInfo errInfo)
        {
            try
            {
                Image image = this.CreateExportImage(zoomFactor, imageFormat);
                if (image != null)
                {
                    if (image is System.Drawing.Imaging.Metafile)
                    {
                        System.Drawing.Imaging.Metafile imgMetafile = image as System.Drawing.Imaging.Metafile;

                        IntPtr hMeta = imgMetafile.GetHenhmetafile();
                        int hMetaI = hMeta.ToInt32();
                        // The first call with a null buffer only asks for the size; the second
                        // fills the array, and a zero result means nothing was copied and no file
                        // is written.
                        int metaBytesCount = GetEnhMetaFileBits(hMetaI, 0, null);
                        byte[] metaBytes = new byte[metaBytesCount];
                        if (GetEnhMetaFileBits(hMetaI, metaBytes.Length, metaBytes) > 0)
                        {
                            System.IO.FileStream fs = System.IO.File.Open(fileSpec, System.IO.FileMode.Create);
                            fs.Write(metaBytes, 0, metaBytes.Length);
                            fs.Close();
                            return true;
                        }
                        else
                        {
                            if (errInfo != null)
                                errInfo.AddError("GetEnhMetaFileBits == 0.");

                            return false;
                        }
                    }
                    else if (image is Bitmap)
                    {
                        Bitmap imgBitmap = image as Bitmap;
                        // For bitmaps the bytes written are whatever the bitmap's type converter
                        // returns when converting to a byte array.
                        object objBytes = System.ComponentModel.TypeDescriptor.GetConverter(imgBitmap).ConvertTo(imgBitmap, typeof(byte[]));
                        byte[] bytes = (byte[])objBytes;

                        System.IO.FileStream fs = System.IO.File.Open(fileSpec, System.IO.FileMode.Create);
                        fs.Write(bytes, 0, bytes.Length);
                        fs.Close();

                        return true;
                    }
                    else
                    {
                        if (errInfo != null)
                            errInfo.AddError("Image format '{0}' not supported.", imageFormat);

                        return false;
                    }
                }
                else
                {
                    if (errInfo != null)
                        errInfo.AddError("Cannot create image (image == null");

                    return false;
                }
            }
            catch (Exception ex)
            {
                if (errInfo != null) errInfo.AddException(ex);
                return false;
            }
        }

        /// <summary>
        /// Refuses to start while another process holds the clipboard open, reporting that process
        /// through errInfo, before any image is built.
        /// </summary>
        public bool CopyToClipboard(IntPtr hWnd, float zoomFactor, System.Drawing.Imaging.ImageFormat imageFormat, ErrorInfo errInfo)
        {
            string lockHolder = "";
            if (GenLib.IsClipboardOpen(out lockHolder))
            {
                if (errInfo != null) errInfo.AddError("Cannot copy to clipboard while opened by process {0}.", lockHolder);
                return false;
            }

            try
            {
                Image image = this.CreateExportImage(zoomFactor, imageFormat);
                if (image != null)
                {
                    if (image is System.Drawing.Imaging.Metafile)
                    {
                        MetafileLib.PutEnhMetafileOnClipboard(hWnd, (System.Drawing.Imaging.Metafile)image);
                        return true;
                    }
                    else if (image is Bitmap)
                    {
                        // Passing true to SetDataObject keeps the bitmap on the clipboard after
                        // this application exits.
                        System.Windows.Forms.DataObject dataObj = new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.Bitmap, image);
                        System.Windows.Forms.Clipboard.SetDataObject(dataObj, true);
                        return true;
                    }
                    else
                    {
                        if (errInfo != null)
                            errInfo.AddError("Image format '{0}' not supported.", imageFormat);

                        return false;
                    }
                }
                else
                {
                    if (errInfo != null)
                        errInfo.AddError("Cannot create image (image == null");

                    return false;
                }
            }
            catch (Exception ex)
            {
                if (errInfo != null) 
                    errInfo.AddException(ex);

                return false;
            }
        }
	}

    /// <summary>
    /// Chart that plugs into CanvasSheet as its sheet object. It keeps one coordinate system with a
    /// single area and a set of curves, and works only with CrdAreas[0].
    /// </summary>
    internal class XYCurveChart : ICanvasSheetObject
    {
        private UnitSetting m_XUnitSetting;
        private UnitSetting m_YUnitSetting;
        private XYCurveCollection m_XYCurves = new XYCurveCollection();
        private CrdSystem m_CrdSystem;

        public XYCurveChart(UnitSetting xUnitSetting, UnitSetting yUnitSetting)
        {
            m_XUnitSetting = xUnitSetting;
            m_YUnitSetting = yUnitSetting;
            // The coordinate system is built right away from the unit groups of both settings, so
            // Draw and RefreshCrdMapping have an area to use even before any curve is added.
            m_CrdSystem = CreateXYChartAutoCrdSystem(xUnitSetting.UnitGroupName, yUnitSetting.UnitGroupName);
        }

        public XYCurveCollection XYCurves
        {
            get { return m_XYCurves; }
        }

        public CrdSystem CrdSystem
        {
            get { return m_CrdSystem; }
        }

        /// <summary>
        /// Call after curves or unit settings change and before drawing: it applies the units to
        /// both axes, rebuilds the data range from all curves, then runs the scaling set by the
        /// coordinate system's mode. Returns false on a failed init or an unknown mode.
        /// </summary>
        public bool RefreshCrdMapping(ErrorInfo errInfo)
        {
            // Set units in max/min display to user selected unit system.
            this.CrdSystem.CrdAreas[0].XAx.SetUnitSetting(m_XUnitSetting);
            this.CrdSystem.CrdAreas[0].YAx.SetUnitSetting(m_YUnitSetting);

            // Refresh min/max mapping.
            this.CrdSystem.CrdAreas[0].ClearXYDataRange();
            foreach (XYCurve curve in this.XYCurves)
                this.CrdSystem.CrdAreas[0].MapXYDataRange(curve.CurvePoints);

            if (this.CrdSystem.IsAutoScale)
            {
                if (!this.CrdSystem.InitAutoScale(errInfo))
                    return false;
            }
            else if (this.CrdSystem.IsFixScale)
            {
                if (!this.CrdSystem.InitFixScale(errInfo))
                    return false;
            }
            else
            {
                if (errInfo != null)
                    errInfo.AddError("Processing of AxScalingMode = {0} not supported.", CrdSystem.AxScalingMode);

                return false;
            }

            return true;
        }

        public void Draw(Graphics gfx)
        {
            // The coordinate system is drawn first so the curves appear on top of the grid and
            // axes; every curve is placed through the same first area.
            if (this.CrdSystem != null)
            {
                this.CrdSystem.Draw(gfx);
                foreach (XYCurve curve in XYCurves)
                    curve.Draw(gfx,this.CrdSystem.CrdAreas[0]);
            }
        }

        public void DrawObject(Graphics gfx, object drawObject, Color foreColor)
        {
        }

        /// <summary>
        /// Builds an auto-scaling coordinate system on 50 × 30 mm paper with a 10 mm origin offset
        /// and one area holding an X and a Y axis. Both axes put labels every 10 mm and minor ticks
        /// and grid lines every 5 mm, in dark grey with 0.2 mm pens.
        /// </summary>
        public static CrdSystem CreateXYChartAutoCrdSystem(UnitGroupName xUnitGroupName, UnitGroupName yUnitGroupName)
        {
            CrdSystem crdSys = new CrdSystem();

            crdSys.AxScalingMode = AxScalingMode.AutoScaleToContent;
            crdSys.StretchAutoScale = true;
            crdSys.OriginOffsetBottomLeftMM = new PointF(10, 10);
            crdSys.PaperSizeMM = new SizeF(50, 30);
            crdSys.MinorGridColor = Color.DarkGray;
            crdSys.MinorGridPenWidthMM = 0.2F;
            crdSys.MinorGridDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            CrdArea crdArea = new CrdArea();
            crdArea.XAx = new CrdAx( // X Axis
                0, 0, 30,
                ShapeOrientation.Horizontal,
                xUnitGroupName, UnitClassName.None, UnitSign.None);
            crdArea.XAx.DisplayProp.Color = Color.DarkGray;
            crdArea.XAx.ZeroMinLabel = true;
            crdArea.XAx.LabelStepMM = 10;
            crdArea.XAx.SetLabelTextSettings("Arial", 2, false, 0, ShapeAlignment.Bottom);
            crdArea.XAx.MinorTickStepMM = 5;
            crdArea.XAx.MinorTickStepUnitVal = 0;
            crdArea.XAx.MinorTickLengthMM = 1.0F;
            crdArea.XAx.MinorTickPenWidthMM = 0.2F;
            // X ticks point to the Top and Y ticks to the Right, while labels and captions sit
            // below the X axis and left of the Y axis.
            crdArea.XAx.MinorTickAlignmentToAx = ShapeAlignment.Top;
            crdArea.XAx.MinorGridStepMM = 5;
            crdArea.XAx.MinorGridStepUnitVal = 0;
            crdArea.XAx.SetCaptionTextSettings("Arial", 2, false, 0, ShapeAlignment.Bottom);
            crdArea.YAx = new CrdAx( // Y Axis
                0, 0, 15,
                ShapeOrientation.Vertical,
                yUnitGroupName, UnitClassName.None, UnitSign.None);
            crdArea.YAx.DisplayProp.Color = Color.DarkGray;
            crdArea.YAx.ZeroMinLabel = true;
            crdArea.YAx.LabelStepMM = 10;
            crdArea.YAx.SetLabelTextSettings("Arial", 2, false, 0, ShapeAlignment.Left);
            crdArea.YAx.MinorTickStepMM = 5;
            crdArea.YAx.MinorTickStepUnitVal = 0;
            crdArea.YAx.MinorTickLengthMM = 1.0F;
            crdArea.YAx.MinorTickPenWidthMM = 0.2F;
            crdArea.YAx.MinorTickAlignmentToAx = ShapeAlignment.Right;
            crdArea.YAx.MinorGridStepMM = 5;
            crdArea.YAx.MinorGridStepUnitVal = 0;
            crdArea.YAx.SetCaptionTextSettings("Arial", 2, false, 90, ShapeAlignment.Left);
            crdSys.CrdAreas.Add(crdArea);

            return crdSys;
        }
    }

    internal class SelectedObjectCollection : CollectionBaseT<string, ICollectionBaseTKey<string>>
    {
        public SelectedObjectCollection()
        {
        }
    }

    internal class UnitItemDefCollection : CollectionBaseT<string, UnitItemDef>
    {
        public UnitItemDefCollection()
        {
        }
    }

    /// <summary>
    /// Reads and writes values on a stream as a 4-byte Int32 count followed by the payload. Strings
    /// are UTF-16 little-endian with no byte order mark, so "AB" is written as a count of 4 plus 4
    /// bytes, 8 bytes in all.
    /// </summary>
    internal class StreamDataPackage
    {
        private System.IO.Stream m_DataStream;
        private System.Text.UnicodeEncoding m_StringEncoding;

        public StreamDataPackage(System.IO.Stream dataStream)
        {
            m_DataStream = dataStream;
            m_StringEncoding = new System.Text.UnicodeEncoding();
        }

        /// <summary>
        /// Reads the count first and then that many bytes; a count of 0 gives an empty array.
        /// </summary>
        public byte[] ReadDataBytes()
        {
            int nBytes = ReadInt32();
            byte[] bytes = new byte[nBytes];
            m_DataStream.Read(bytes, 0, nBytes);

            return bytes;
        }

        /// <summary>
        /// Same as the two-argument form without flushing; the int result is only widened to long.
        /// </summary>
        public long WriteDataBytes(byte[] dataBytes)
        {
            return this.WriteDataBytes(dataBytes, false);
        }

        /// <summary>
        /// Returns the number of bytes written including the 4-byte prefix; an empty array writes
        /// just a count of 0 and returns 4.
        /// </summary>
        public int WriteDataBytes(byte[] dataBytes, bool flushStream)
        {
            // Warning: Max Bytes Count = 2'147'483'643
            int tempLen = dataBytes.Length <= (int.MaxValue - 4) ? dataBytes.Length : int.MaxValue - 4;
            this.WriteInt32(tempLen);
            m_DataStream.Write(dataBytes, 0, dataBytes.Length);
            if (flushStream)
                m_DataStream.Flush();

            return dataBytes.Length + 4;
        }

        /// <summary>
        /// Reverses WriteString: the bytes read are decoded with the same UTF-16 encoding.
        /// </summary>
        public string ReadString()
        {
            byte[] bytes = this.ReadDataBytes();
            return m_StringEncoding.GetString(bytes);
        }

        public int WriteString(string stringToWrite)
        {
            return this.WriteString(stringToWrite, false);
        }

        public int WriteString(string stringToWrite, bool flushStream)
        {
            // The prefix holds the encoded byte count, not the character count, two bytes per
            // UTF-16 code unit.
            byte[] bytes = m_StringEncoding.GetBytes(stringToWrite);
            return this.WriteDataBytes(bytes, flushStream);
        }

        #region Private Procedures

        private int ReadInt32()
        {
            byte[] bytes = new byte[4];
            m_DataStream.Read(bytes, 0, bytes.Length);

            // BitConverter uses the machine's byte order, so data is read back correctly on a
            // machine with the same byte order as the writer.
            return BitConverter.ToInt32(bytes, 0);
        }

        private void WriteInt32(int value)
        {
            // Writes the 4 bytes in the machine's byte order, matching ReadInt32.
            byte[] bytes = BitConverter.GetBytes(value);
            m_DataStream.Write(bytes, 0, bytes.Length);
        }

        #endregion
    }
}
