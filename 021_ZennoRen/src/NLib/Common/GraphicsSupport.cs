using System;
using System.Drawing;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Drawing state shared by all display properties (shadowed drawing of a whole curve set, the
    /// colour of hidden objects) and paper/image size helpers in millimetres.
    /// </summary>
    internal static class GraphicsSupport
    {
        /// <summary>While true every display property draws in ShadowColor.</summary>
        public static bool IsShadowed { get; set; }

        public static Color ShadowColor { get; set; } = Color.LightGray;

        /// <summary>Colour of objects that are hidden but shown.</summary>
        public static Color HiddenColor { get; set; } = Color.FromArgb(200, 200, 200);

        /// <summary>
        /// Paper size in mm (width x height) of the format in the given orientation.
        /// </summary>
        public static SizeF GetPaperSizeMM(PaperFormat paperFormat, PaperOrientation orientation)
        {
            SizeF size;
            switch (paperFormat)
            {
                case PaperFormat.A2: size = new SizeF(420f, 594f); break;
                case PaperFormat.A3: size = new SizeF(297f, 420f); break;
                case PaperFormat.A5: size = new SizeF(148f, 210f); break;
                case PaperFormat.Tabloid: size = new SizeF(279.4f, 431.8f); break;
                case PaperFormat.Letter: size = new SizeF(215.9f, 279.4f); break;
                case PaperFormat.Legal:
                case PaperFormat.Ledger: size = new SizeF(215.9f, 355.6f); break;
                case PaperFormat.Statement: size = new SizeF(139.7f, 215.9f); break;
                default: size = new SizeF(210f, 297f); break;     // A4 and custom
            }
            return orientation == PaperOrientation.Landscape ? new SizeF(size.Height, size.Width) : size;
        }

        /// <summary>
        /// World size of an image: the given width/height where positive, the missing one from the
        /// image's aspect ratio; with neither given, the image's physical size in mm.
        /// </summary>
        public static SizeF GetImageSizeDefined(Image image, float givenWidth, float givenHeight)
        {
            if (image == null) return new SizeF(Math.Max(givenWidth, 0f), Math.Max(givenHeight, 0f));
            float aspect = image.Height > 0 ? (float)image.Width / image.Height : 1f;
            if (givenWidth > 0f && givenHeight > 0f) return new SizeF(givenWidth, givenHeight);
            if (givenWidth > 0f) return new SizeF(givenWidth, givenWidth / aspect);
            if (givenHeight > 0f) return new SizeF(givenHeight * aspect, givenHeight);
            float dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96f;
            float dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96f;
            return new SizeF(image.Width * 25.4f / dpiX, image.Height * 25.4f / dpiY);
        }
    }
}
