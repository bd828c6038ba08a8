using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// GdiLib contains methods that support the use of System.Drawing GDI+ .NET calls
    /// </summary>
    internal static class GdiLib
    {
        /// <summary>
        /// Shared by every caller; no setter is shown, so it stays at SmoothingMode.Default.
        /// </summary>
        static SmoothingMode m_SmoothingMode = SmoothingMode.Default;
        /// <summary>
        /// Applies desired smoothing to each Graphics object created and maintained for this library
        /// </summary>
        public static SmoothingMode SmoothingMode
        {
            get
            {
                return m_SmoothingMode;
            }
        }

        /// <summary>
        /// Zero means no scale has been set yet, and CreatePen then skips width correction
        /// altogether.
        /// </summary>
        static float m_LogUnitsPerPix = 0f;

        /// <summary>
        /// Set the model physical distance represented by one screen pixel given the current graph range.
        /// </summary>
        /// <param name="logUnitsPerPix">Represents the number of logical (Log10 model based) distance units represented by one device pixel</param>
        public static void SetLogUnitsPerPix(float logUnitsPerPix)
        {
            m_LogUnitsPerPix = logUnitsPerPix;
        }

        /// <summary>
        /// Represents the number of logical (Log10 model based) distance units represented by one device pixel
        /// </summary>
        public static float LogUnitsPerPix
        {
            get
            {
                return m_LogUnitsPerPix;
            }
        }

        /// <summary>
        /// On by default. Turning it off makes CreatePen use the requested width exactly as given.
        /// </summary>
        static bool m_PenWidthCorrection = true;
        /// <summary>
        /// Called at the beginning of drawing to a graphics device in order to insure consistency in pen widths. 
        /// </summary>
        /// <param name="penWidthCorrection">True if pen calculation include minimum width natural width multiples</param>
        public static void SetPenWidthCorrection(bool penWidthCorrection)
        {
            m_PenWidthCorrection = penWidthCorrection;
        }

        /// <summary>
        /// Creates and returns a handle to a GDI+ Pen given the specified parameters
        /// </summary>
        /// <param name="penColor"></param>
        /// <param name="penWidth"></param>
        /// <param name="penDashStyle"></param>
        /// <returns></returns>
        public static Pen CreatePen(Color penColor, float penWidth, DashStyle penDashStyle)
        {
            // Round caps are the default, so the ends of thick lines do not look cut off square.
            return CreatePen(penColor, penWidth, penDashStyle, LineCap.Round);
        }

        /// <summary>
        /// Creates and returns a handle to a GDI+ Pen given the specified parameters
        /// </summary>
        /// <param name="penColor"></param>
        /// <param name="penWidth"></param>
        /// <param name="penDashStyle"></param>
        /// <param name="penLineCap"></param>
        /// <returns></returns>
        public static Pen CreatePen(Color penColor, float penWidth, DashStyle penDashStyle, LineCap penLineCap)
        {
            // pw is the width that gets used. penWidth stays as the requested value so the band
            // tests below compare against the request and not the corrected width.
            float pw = (float)penWidth;
            float np;
            int inp;
            // Correction needs a positive width and a known scale. Width 0 is left as is, because
            // GDI+ draws it as a one-pixel hairline.
            if (m_PenWidthCorrection && pw > 0f && m_LogUnitsPerPix > 0f)
            {   /* Calculation of penWidthCorrection adjusts each penWidth of 0.3 or more, when it spans fewer than 5 pixels,
                 * so that the rendered pen width matches the visually distinct multiples of 2X, 3X, 4X, or 5X the natural pen width.
                 * penWidth in log units will correspond with nice, equally spaced increments in screen pixel space.
                 * Also, when the model is grown larger, larger increments in model space are represented by fewer pixels
                 * and the penwidth multiples are proportionately adjusted to match that of smaller model changes that use more screen pixels:
                 * this makes it so that the model objects appear to nearly always retain the same screen shape.
                 */
                np = pw / m_LogUnitsPerPix;
                // np is the width in pixels. Floor, with 0 raised to 1 below, means anything under
                // one pixel counts as one pixel.
                inp = (int)Math.Floor(np);
                if (inp == 0)
                {
                    inp = 1;
                }
                // Only pens narrower than 5 pixels are snapped. For example, with 0.2 units per
                // pixel a 0.7 width is 3.5 px, floors to 3, and is replaced by 3 × 0.2 = 0.6,
                // exactly 3 px.
                if (inp < 5)
                {
                    // Requests below 0.3 are left unchanged even when they are thin, so hairline
                    // and 0.1/0.2 widths keep their own size.
                    if (penWidth >= 0.3f && penWidth <= 0.5f)
                    {
                        pw = 2f * m_LogUnitsPerPix;
                    }
                    else if (penWidth > 0.5f && penWidth <= 1f)
                    {
                        pw = 3f * m_LogUnitsPerPix;
                    }
                    else if (penWidth > 1f && penWidth <= 2f)
                    {
                        pw = 4f * m_LogUnitsPerPix;
                    }
                    else if (penWidth > 2f)
                    {
                        // Every request above 2.0 is capped at 5 pixels, but only while its
                        // natural width is under 5 px.
                        pw = 5f * m_LogUnitsPerPix;
                    }
                }
            }
            // The caller owns the returned Pen and must dispose it.
            return new Pen(penColor, pw) { DashStyle = penDashStyle, StartCap = penLineCap, EndCap = penLineCap };
        }

        /// <summary>
        /// Creates and returns a handle to a GDI+ SolidBrush given a Color specification
        /// </summary>
        /// <param name="brushColor"></param>
        /// <returns></returns>
        public static Brush CreateBrush(Color brushColor)
        {
            return CreateBrush(brushColor, 100);
        }

        /// <summary>
        /// Creates and returns a handle to a GDI+ SolidBrush given a Color specification and percent opacity
        /// </summary>
        /// <param name="brushColor"></param>
        /// <param name="opacityPercent"></param>
        /// <returns></returns>
        public static Brush CreateBrush(Color brushColor, int opacityPercent)
        {
            // Values of 100 or more keep the colour's own alpha. Below 100, alpha is replaced
            // outright instead of scaled, so a colour that is already translucent loses its alpha.
            if (opacityPercent >= 100)
            {
                return new SolidBrush(brushColor);
            }
            else
            {
                // Example: 40% gives (int)(0.4 × 255) = 102. A negative percent makes
                // Color.FromArgb throw.
                return new SolidBrush(Color.FromArgb((int)(((float)opacityPercent / 100) * 255), brushColor));
            }
        }

        /// <summary>
        /// Creates and returns a handle to a GDI+ LinearGradientBrush given a Color specification and percent opacity.
        /// A method for setting the gradient square center and corners and also for setting the gradient direction.
        /// </summary>
        /// <param name="startColor"></param>
        /// <param name="endColor"></param>
        /// <param name="opacityPercent"></param>
        /// <param name="rectWorldGradientFill"></param>
        /// <param name="gradientFillMode"></param>
        /// <returns></returns>
        public static LinearGradientBrush CreateLinearGradientBrush(Color startColor, Color endColor, int opacityPercent, RectangleWorld rectWorldGradientFill, GradientFillMode gradientFillMode)
        {
            // Returns null when there is nothing to fill or no gradient is asked for (mode None,
            // a missing or transparent start colour, or identical ends). Callers must check for
            // null before using the brush.
            if (rectWorldGradientFill.IsEmpty || gradientFillMode == GradientFillMode.None || startColor == Color.Empty || startColor == Color.Transparent || endColor == Color.Empty || endColor == startColor)
            {
                return null;
            }
            LinearGradientBrush gfBrush = null;
            LinearGradientMode gfGradientMode = LinearGradientMode.Vertical;
            // A mode with no case here falls back to Vertical, the initial value.
            switch (gradientFillMode)
            {
                case GradientFillMode.Vertical:
                    gfGradientMode = LinearGradientMode.Vertical;
                    break;
                case GradientFillMode.Horizontal:
                    gfGradientMode = LinearGradientMode.Horizontal;
                    break;
                case GradientFillMode.SouthWest:
                    gfGradientMode = LinearGradientMode.ForwardDiagonal;
                    break;
                case GradientFillMode.SouthEast:
                    gfGradientMode = LinearGradientMode.BackwardDiagonal;
                    break;
            }
            RectangleF rfGrad = rectWorldGradientFill.ToRectangleF();
            if (opacityPercent >= 100)
            {
                gfBrush = new LinearGradientBrush(rfGrad, startColor, endColor, gfGradientMode);
            }
            else
            {
                gfBrush = new LinearGradientBrush(rfGrad, Color.FromArgb((int)(((float)opacityPercent / 100) * 255), startColor), Color.FromArgb((int)(((float)opacityPercent / 100) * 255), endColor), gfGradientMode);
            }
            // TileFlipXY mirrors the gradient outside the rectangle, so shapes that extend past it
            // shade smoothly with no hard seam.
            gfBrush.WrapMode = WrapMode.TileFlipXY;
            return gfBrush;
        }

        /// <summary>
        /// Creates and returns a handle to a GDI+ PathGradientBrush given a Color specification and an array of gradient path points
        /// </summary>
        /// <param name="startColor"></param>
        /// <param name="endColor"></param>
        /// <param name="pathPoints"></param>
        /// <param name="centerPoint">optional</param>
        /// <returns></returns>
        public static PathGradientBrush CreatePathGradientBrush(Color startColor, Color endColor, PointF[] pathPoints, PointF centerPoint)
        {
            // A path gradient needs a polygon, so at least 3 points. A null array throws here, and
            // the other failure cases return null.
            if (pathPoints.Length < 3 || startColor == Color.Empty || startColor == Color.Transparent || endColor == Color.Empty || endColor == startColor)
            {
                return null;
            }
            PathGradientBrush gBrush = null;
            gBrush = new PathGradientBrush(pathPoints);
            // An empty (0,0) centre is treated as "not given", so the path's own centroid is used.
            // This means a real centre at the origin cannot be chosen.
            if (!centerPoint.IsEmpty)
            {
                gBrush.CenterPoint = centerPoint;
            }
            gBrush.CenterColor = startColor;
            // A single surround colour applies to every boundary point.
            gBrush.SurroundColors = new Color[] { endColor };
            // Clamp paints nothing outside the path, unlike the linear brush's tiling.
            gBrush.WrapMode = WrapMode.Clamp;
            return gBrush;
        }

        /// <summary>
        /// Returns a list of common standard colors
        /// </summary>
        /// <returns></returns>
        public static List<Color> GetNamedColorList()
        {
            // The order here is the display order. Transparent comes first and is a valid choice
            // for nearest-colour matching.
            return new List<Color>(new Color[] {
                Color.Transparent,
				Color.Black,
				Color.Red,
				Color.Green,
				Color.Blue,
				Color.Yellow,
				Color.Gray,
				Color.Brown,
				Color.White,
				Color.IndianRed,
				Color.DarkRed,
				Color.LightGreen,
				Color.PaleGreen,
				Color.MediumSeaGreen,
				Color.DarkGreen,
				Color.Olive,
				Color.DarkOliveGreen,
				Color.LightBlue,
				Color.PowderBlue,
				Color.SlateBlue,
				Color.MidnightBlue,
				Color.SkyBlue,
				Color.DarkBlue,
				Color.DarkSlateBlue,
				Color.Navy,
				Color.LightYellow,
				Color.LightGoldenrodYellow,
				Color.LightGray,
				Color.DimGray,
				Color.DarkGray,
				Color.DarkSlateGray,
				Color.Pink,
				Color.MistyRose,
				Color.MediumPurple,
				Color.Plum,
				Color.Gainsboro,
				Color.Salmon,
				Color.LightSalmon,
				Color.HotPink,
				Color.DarkOrange,
				Color.Lime,
				Color.Aqua,
				Color.MediumBlue,
				Color.Fuchsia,
				Color.Firebrick,
				Color.DarkKhaki,
				Color.DarkViolet,
				Color.SaddleBrown,
				Color.Sienna,
				Color.Purple,
				Color.Maroon,
				Color.Indigo
            });
        }

        /// <summary>
        /// Built once and then shared. Callers get the same instance, so changing it changes it for
        /// everyone.
        /// </summary>
        static ColorInfoCollection m_NamedColorInfoCollection = null;
        /// <summary>
        /// Returns a CollectionBase derived list of ColorInfo populated with the standard list of named colors
        /// </summary>
        /// <returns></returns>
        public static ColorInfoCollection GetNamedColorInfoCollection()
        {
            // Lazy initialisation without a lock. A race can only build two equal lists, and the
            // last one written wins.
            if (m_NamedColorInfoCollection == null)
            {
                ColorInfoCollection newColorInfoCollection = new ColorInfoCollection();
                newColorInfoCollection.DisplayTitle = "Standard Colors";
                newColorInfoCollection.DropDownWidth = 160;
                foreach (Color namedColor in GdiLib.GetNamedColorList())
                {
                    newColorInfoCollection.Add(new ColorInfo(namedColor));
                }
                m_NamedColorInfoCollection = newColorInfoCollection;
            }
            return m_NamedColorInfoCollection;
        }

        /// <summary>
        /// Returns a color from the NamedColorInfoCollection having minimal Euclidian distance to the specified color
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        public static Color GetNamedColorInfoColor(int red, int green, int blue)
        {
            // The arguments must be 0–255 or Color.FromArgb throws.
            return GetNamedColorInfoColor(Color.FromArgb(red, green, blue));
        }

        /// <summary>
        /// Returns a color from the NamedColorInfoCollection having minimal Euclidian distance to the specified color
        /// </summary>
        /// <param name="anyColor"></param>
        /// <returns></returns>
        public static Color GetNamedColorInfoColor(Color anyColor)
        {
            // The channel differences are weighted 0.30/0.59/0.11, so green mismatches count most.
            // Alpha is ignored, so Transparent competes by its RGB alone. On a tie, the stable
            // OrderBy keeps the earlier entry in the list.
            Color nearestMatchColor = GetNamedColorInfoCollection().Select(colorInfo =>
                new { colorInfo = colorInfo, delta = Math.Pow((colorInfo.Color.R - anyColor.R) * 0.30, 2) + Math.Pow((colorInfo.Color.G - anyColor.G) * 0.59, 2) + Math.Pow((colorInfo.Color.B - anyColor.B) * 0.11, 2) }
            ).OrderBy(a => a.delta).Select(a => a.colorInfo).First().Color;
            return nearestMatchColor;
        }

        /// <summary>
        /// The values are invariant-format mm strings. "0" is the hairline entry, which CreatePen
        /// leaves uncorrected.
        /// </summary>
        static ValueItemCollection m_PenWidthMMValueItems = null;
        /// <summary>
        /// Returns a CollectionBase derived list of index value items having Milimeters as Display text.
        /// </summary>
        /// <returns></returns>
        public static ValueItemCollection GetPenWidthMMValueItems()
        {
            // Cached after the first call and shared by all callers.
            if (m_PenWidthMMValueItems != null)
            {
                return m_PenWidthMMValueItems;
            }
            ValueItemCollection newPenWidthValueItems = new ValueItemCollection();
            newPenWidthValueItems.Add(new ValueItem("0", "Hairline", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("0.1", "0.1 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("0.2", "0.2 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("0.3", "0.3 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("0.5", "0.5 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("0.7", "0.7 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("1", "1.0 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("1.5", "1.5 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("2", "2.0 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("3", "3.0 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("5", "5.0 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("7", "7.0 mm", '=', true, false));
            newPenWidthValueItems.Add(new ValueItem("10", "10.0 mm", '=', true, false));
            m_PenWidthMMValueItems = newPenWidthValueItems;
            return m_PenWidthMMValueItems;
        }

        /// <summary>
        /// Returns a list of the dashstyle members that may be used in rendering
        /// </summary>
        /// <returns></returns>
        public static List<DashStyle> GetDashStyleList()
        {
            // Includes DashStyle.Custom. A pen given Custom with no DashPattern draws as solid.
            return new List<DashStyle>((DashStyle[])Enum.GetValues(typeof(DashStyle)));
        }
    }
}
