/*
 * Holds the settings for one point symbol and draws it with GDI+ at a given centre. The shorter
 * constructors chain to the full one. The size helpers give the symbol's extent for layout and hit
 * testing. Draw paints the optional horizontal segment first and the shape on top of it. Sizes go
 * straight into Pen widths and coordinates, so the Graphics transform decides the scale on screen.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// A point symbol in world (mm) coordinates: a SymbolShape with border pen, fill colour and
    /// opacity (percent), plus an optional horizontal line segment through the centre (legends).
    /// </summary>
    internal class SymbolF
    {
        /// <summary>
        /// Gives a 0.1 mm solid border and a fill in the same colour at full opacity, with no line
        /// segment.
        /// </summary>
        public SymbolF(SymbolShape symbolShape, float symbolSizeMM, Color color)
            : this(symbolShape, symbolSizeMM, 0.1f, DashStyle.Solid, color, color, 100)
        {
        }

        public SymbolF(SymbolShape symbolShape, float symbolSizeMM, float borderPenWidthMM, Color color)
            : this(symbolShape, symbolSizeMM, borderPenWidthMM, DashStyle.Solid, color, color, 100)
        {
        }

        /// <summary>
        /// The line segment is switched off and its colour follows color.
        /// </summary>
        public SymbolF(SymbolShape symbolShape, float symbolSizeMM, float borderPenWidthMM, DashStyle borderDashStyle,
            Color color, Color fillColor, int fillOpacity)
            : this(symbolShape, symbolSizeMM, borderPenWidthMM, borderDashStyle, color, fillColor, fillOpacity,
                   false, 0f, 0f, DashStyle.Solid, color)
        {
        }

        public SymbolF(SymbolShape symbolShape, float symbolSizeMM, float borderPenWidthMM, DashStyle borderDashStyle,
            Color color, Color fillColor, int fillOpacity, bool lineSegVisible, float lineSegLengthMM,
            float lineSegPenWidthMM, DashStyle lineSegDashStyle, Color lineSegColor)
        {
            SymbolShape = symbolShape;
            SymbolSizeMM = symbolSizeMM;
            BorderPenWidthMM = borderPenWidthMM;
            BorderDashStyle = borderDashStyle;
            Color = color;
            FillColor = fillColor;
            FillOpacity = fillOpacity;
            LineSegVisible = lineSegVisible;
            LineSegLengthMM = lineSegLengthMM;
            LineSegPenWidthMM = lineSegPenWidthMM;
            LineSegDashStyle = lineSegDashStyle;
            LineSegColor = lineSegColor;
        }

        public SymbolShape SymbolShape { get; set; }
        public float SymbolSizeMM { get; set; }
        public float BorderPenWidthMM { get; set; }
        public DashStyle BorderDashStyle { get; set; }
        public Color Color { get; set; }
        public Color FillColor { get; set; }
        public int FillOpacity { get; set; }
        public bool LineSegVisible { get; set; }
        public float LineSegLengthMM { get; set; }
        public float LineSegPenWidthMM { get; set; }
        public DashStyle LineSegDashStyle { get; set; }
        public Color LineSegColor { get; set; }

        /// <summary>
        /// True when either the shape or the line segment would draw something. A symbol with shape
        /// None still counts if its segment is visible and has a positive length.
        /// </summary>
        public bool IsSymbolDefined
        {
            get { return (SymbolShape != SymbolShape.None && SymbolSizeMM > 0f) || (LineSegVisible && LineSegLengthMM > 0f); }
        }

        /// <summary>
        /// The full pen width is added because the pen straddles the outline by half its width on
        /// each side. Example: size 3 with border 0.2 and a visible segment of length 5 gives width
        /// 5; with the segment hidden, it gives 3.2.
        /// </summary>
        public float GetMaxWidth()
        {
            return Math.Max(SymbolSizeMM + BorderPenWidthMM, LineSegVisible ? LineSegLengthMM : 0f);
        }

        public float GetMaxHeight()
        {
            // Height is compared against the segment's pen width, since the segment runs
            // horizontally.
            return Math.Max(SymbolSizeMM + BorderPenWidthMM, LineSegVisible ? LineSegPenWidthMM : 0f);
        }

        /// <summary>
        /// True when the world position lies within the symbol's square (at least 1 mm each side).
        /// </summary>
        public bool FindFromXY(PointF center, float worldPosX, float worldPosY)
        {
            // The width is used for both axes, so the hit area is a square. Below a width of 2,
            // the half-side is clamped to 1; for example, a width of 0.5 still gives a 2 by 2
            // square.
            float half = Math.Max(GetMaxWidth(), 2f) / 2f;
            return Math.Abs(worldPosX - center.X) <= half && Math.Abs(worldPosY - center.Y) <= half;
        }

        public void Draw(Graphics gfx, PointF center)
        {
            // Color.Empty means no swap, so the symbol's own colours are used.
            Draw(gfx, center, Color.Empty);
        }

        /// <summary>
        /// Draws the symbol centred at center; a non-empty swapColor replaces all colours.
        /// </summary>
        public void Draw(Graphics gfx, PointF center, Color swapColor)
        {
            Color borderColor = swapColor == Color.Empty ? Color : swapColor;
            Color fillColor = swapColor == Color.Empty ? FillColor : swapColor;
            // Opacity is clamped to 0 to 100 and scales the fill colour's own alpha. Example:
            // opacity 50 with alpha 255 gives round(127.5) = 128, and opacity 150 acts as 100.
            // When a swap colour is given, its alpha is the one that gets scaled.
            int alpha = (int)Math.Round(Math.Max(0, Math.Min(100, FillOpacity)) * fillColor.A / 100.0);
            fillColor = Color.FromArgb(alpha, fillColor);

            // The segment is drawn before the shape so the shape covers it. It is also drawn when
            // the shape is None, and a swap colour replaces its colour as well.
            if (LineSegVisible && LineSegLengthMM > 0f)
            {
                using (Pen segPen = new Pen(swapColor == Color.Empty ? LineSegColor : swapColor, LineSegPenWidthMM))
                {
                    segPen.DashStyle = LineSegDashStyle;
                    gfx.DrawLine(segPen, center.X - LineSegLengthMM / 2f, center.Y, center.X + LineSegLengthMM / 2f, center.Y);
                }
            }
            // Without a shape or with a non-positive size, the method stops here, though the
            // segment may already have been drawn.
            if (SymbolShape == SymbolShape.None || SymbolSizeMM <= 0f) return;

            float s = SymbolSizeMM / 2f, x = center.X, y = center.Y;
            // Bounding square of side SymbolSizeMM centred on center; every shape below stays
            // within it.
            RectangleF rect = new RectangleF(x - s, y - s, 2 * s, 2 * s);
            using (Pen pen = new Pen(borderColor, BorderPenWidthMM))
            using (Brush brush = new SolidBrush(fillColor))
            {
                pen.DashStyle = BorderDashStyle;
                // Both arrays are built whatever the shape. The rhomb has its corners at the
                // square's edge midpoints, and the triangle has its wide edge at y - s and its
                // apex at y + s.
                PointF[] rhomb = { new PointF(x, y - s), new PointF(x + s, y), new PointF(x, y + s), new PointF(x - s, y) };
                PointF[] triangle = { new PointF(x - s, y - s), new PointF(x + s, y - s), new PointF(x, y + s) };
                switch (SymbolShape)
                {
                    case SymbolShape.Circle:
                        gfx.DrawEllipse(pen, rect); break;
                    case SymbolShape.CircleFill:
                        // Fill variants fill first and outline second so that the fill does not
                        // cover the border.
                        gfx.FillEllipse(brush, rect); gfx.DrawEllipse(pen, rect); break;
                    case SymbolShape.CircleCross:
                    case SymbolShape.CircleCrossFill:
                        if (SymbolShape == SymbolShape.CircleCrossFill) gfx.FillEllipse(brush, rect);
                        gfx.DrawEllipse(pen, rect); pDrawCross(gfx, pen, x, y, s); break;
                    case SymbolShape.ClosedCornerLeft:
                        // DrawLines returns to its first point, which closes an unfilled right
                        // triangle with the right angle at (x - s, y + s).
                        gfx.DrawLines(pen, new[] { new PointF(x + s, y + s), new PointF(x - s, y + s), new PointF(x - s, y - s), new PointF(x + s, y + s) }); break;
                    case SymbolShape.ClosedCornerRight:
                        gfx.DrawLines(pen, new[] { new PointF(x - s, y + s), new PointF(x + s, y + s), new PointF(x + s, y - s), new PointF(x - s, y + s) }); break;
                    case SymbolShape.CornerLeft:
                    case SymbolShape.CornerLeftFill:
                        // An open L runs from the centre to x - s and then on to y + s. For the
                        // Fill variant, FillPolygon closes it into a triangle.
                        PointF[] cl = { new PointF(x, y), new PointF(x - s, y), new PointF(x - s, y + s) };
                        if (SymbolShape == SymbolShape.CornerLeftFill) gfx.FillPolygon(brush, cl);
                        gfx.DrawLines(pen, cl); break;
                    case SymbolShape.CornerRight:
                    case SymbolShape.CornerRightFill:
                        PointF[] cr = { new PointF(x, y), new PointF(x + s, y), new PointF(x + s, y + s) };
                        if (SymbolShape == SymbolShape.CornerRightFill) gfx.FillPolygon(brush, cr);
                        gfx.DrawLines(pen, cr); break;
                    case SymbolShape.Cross:
                        pDrawCross(gfx, pen, x, y, s); break;
                    case SymbolShape.MiddleTick:
                        gfx.DrawLine(pen, x, y - s, x, y + s); break;
                    case SymbolShape.Rhomb:
                        gfx.DrawPolygon(pen, rhomb); break;
                    case SymbolShape.RhombFill:
                        gfx.FillPolygon(brush, rhomb); gfx.DrawPolygon(pen, rhomb); break;
                    case SymbolShape.RhombCross:
                    case SymbolShape.RhombCrossFill:
                        if (SymbolShape == SymbolShape.RhombCrossFill) gfx.FillPolygon(brush, rhomb);
                        gfx.DrawPolygon(pen, rhomb); pDrawCross(gfx, pen, x, y, s); break;
                    case SymbolShape.RoundSquare:
                        using (GraphicsPath gp = new GraphicsPath())
                        {
                            // The corner arcs have diameter s / 2, a quarter of the side. This
                            // shape is only outlined and never filled.
                            float r = s / 2f;
                            gp.AddArc(x - s, y - s, r, r, 180, 90); gp.AddArc(x + s - r, y - s, r, r, 270, 90);
                            gp.AddArc(x + s - r, y + s - r, r, r, 0, 90); gp.AddArc(x - s, y + s - r, r, r, 90, 90);
                            gp.CloseFigure();
                            gfx.DrawPath(pen, gp);
                        }
                        break;
                    case SymbolShape.Square:
                        gfx.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height); break;
                    case SymbolShape.SquareFill:
                        gfx.FillRectangle(brush, rect); gfx.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height); break;
                    case SymbolShape.SquareCross:
                    case SymbolShape.SquareCrossFill:
                        if (SymbolShape == SymbolShape.SquareCrossFill) gfx.FillRectangle(brush, rect);
                        gfx.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height); pDrawCross(gfx, pen, x, y, s); break;
                    case SymbolShape.Tolerance:
                        // Draws a full plus with bars half the side long across its top and bottom
                        // ends.
                        gfx.DrawLine(pen, x - s, y, x + s, y); gfx.DrawLine(pen, x, y - s, x, y + s);
                        gfx.DrawLine(pen, x - s / 2f, y - s, x + s / 2f, y - s); gfx.DrawLine(pen, x - s / 2f, y + s, x + s / 2f, y + s); break;
                    case SymbolShape.Triangle:
                        gfx.DrawPolygon(pen, triangle); break;
                    case SymbolShape.TriangleFill:
                        gfx.FillPolygon(brush, triangle); gfx.DrawPolygon(pen, triangle); break;
                    case SymbolShape.XCross:
                        gfx.DrawLine(pen, x - s, y - s, x + s, y + s); gfx.DrawLine(pen, x - s, y + s, x + s, y - s); break;
                }
            }
        }

        /// <summary>
        /// Draws a plus through the centre that spans the whole square; the Cross variants of the
        /// circle, rhomb and square share it.
        /// </summary>
        static void pDrawCross(Graphics gfx, Pen pen, float x, float y, float s)
        {
            gfx.DrawLine(pen, x - s, y, x + s, y);
            gfx.DrawLine(pen, x, y - s, x, y + s);
        }
    }
}
