// Stand-in for the commercial chart library's drawing helpers (namespace Steema.TeeChart.Drawing):
// pens, brushes, fonts, bevels, text shapes and the Graphics3D canvas handed to AfterDraw.
// Written from the callers in parts 005 and 009 only; 3-D and bevel settings are kept and do nothing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Steema.TeeChart.Drawing
{
	public enum BevelStyles { None, Lowered, Raised }
	public enum TextShapeStyle { Rectangle, RoundRectangle }

	public class ChartPen
	{
		public Color Color = Color.Black;
		public int Width = 1;
		public bool Visible = true;
		public int Transparency;
		public DashStyle Style = DashStyle.Solid;
		public float[] DashPattern;
		public ChartPen() { }
		public ChartPen(Color c) { Color = c; }

		internal Pen MakePen(Color? over = null)
		{
			Color c = over ?? Color;
			var p = new Pen(Color.FromArgb(255 * (100 - Transparency) / 100, c), Math.Max(1, Width));
			if (Style == DashStyle.Custom && DashPattern != null && DashPattern.Length > 0) p.DashPattern = DashPattern;
			else if (Style != DashStyle.Custom) p.DashStyle = Style;
			return p;
		}
	}

	public class Gradient
	{
		public bool Visible;
		public Color StartColor, EndColor, MiddleColor;
		public int Transparency;
	}

	public class ChartBrush
	{
		public Color Color = Color.White;
		public bool Visible = true;
		public bool Solid = true;
		/// <summary>0 opaque, 100 fully transparent.</summary>
		public int Transparency;
		public Gradient Gradient = new Gradient();
		public ChartBrush() { }
		public ChartBrush(Color c) { Color = c; }
		internal Brush MakeBrush(Color? over = null) =>
			new SolidBrush(Color.FromArgb(255 * (100 - Transparency) / 100, over ?? Color));
	}

	public class ChartFont
	{
		public string Name = "Arial";
		public int Size = 8;
		public Color Color = Color.Black;
		public bool Bold, Italic;
		public Font DrawingFont => new Font(Name, Size, (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0));
	}

	public class Bevel
	{
		public Color ColorOne = Color.White, ColorTwo = Color.Gray;
		public string StringColorOne, StringColorTwo;
		public BevelStyles Inner, Outer;
		public int Width = 1;
	}

	public class Shadow { public bool Visible; public int Width = 3; public Color Color = Color.DarkGray; }

	/// <summary>A framed text box: chart titles, legend, annotation and rectangle-tool shapes.</summary>
	public class TextShape
	{
		internal Action changed;
		string[] lines = new string[0];
		bool visible = true;
		public Bevel Bevel = new Bevel();
		public ChartFont Font = new ChartFont();
		public ChartPen Pen = new ChartPen(Color.Black);
		public ChartBrush Brush = new ChartBrush(Color.White);
		public Shadow Shadow = new Shadow();
		public bool CustomPosition;
		public int Left, Top, Width, Height;
		public bool Transparent;
		public int Transparency;
		public TextShapeStyle ShapeStyle;
		public bool Visible { get => visible; set { visible = value; changed?.Invoke(); } }
		public string[] Lines { get => lines; set { lines = value ?? new string[0]; changed?.Invoke(); } }
		public string Text
		{
			get => string.Join("\n", lines);
			set => Lines = string.IsNullOrEmpty(value) ? new string[0] : value.Replace("\r\n", "\n").Split('\n');
		}

		internal SizeF Measure(Graphics g)
		{
			using (var f = Font.DrawingFont) { var s = g.MeasureString(Text, f); return new SizeF(s.Width + 6, s.Height + 4); }
		}

		/// <summary>Draws the box with its text at x,y and records its size in Width/Height.</summary>
		internal void DrawAt(Graphics g, float x, float y)
		{
			SizeF s = Measure(g);
			Width = (int)s.Width; Height = (int)s.Height;
			var r = new RectangleF(x, y, s.Width, s.Height);
			if (!Transparent)
			{
				if (Shadow.Visible) using (var b = new SolidBrush(Shadow.Color)) g.FillRectangle(b, r.X + Shadow.Width, r.Y + Shadow.Width, r.Width, r.Height);
				using (var b = Brush.MakeBrush()) g.FillRectangle(b, r);
				if (Pen.Visible) using (var p = Pen.MakePen()) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
			}
			using (var f = Font.DrawingFont) using (var b = new SolidBrush(Font.Color)) g.DrawString(Text, f, b, x + 3, y + 2);
		}
	}

	/// <summary>The canvas handed to AfterDraw and kept by TChart.Graphics3D; it draws on the
	/// Graphics of the paint in progress. Outside a paint it draws nothing (the next paint redraws).</summary>
	public class Graphics3D
	{
		readonly Control owner;
		internal Graphics G;
		public ChartBrush Brush = new ChartBrush(Color.White);
		public ChartPen Pen = new ChartPen(Color.Black);
		public ChartFont Font = new ChartFont();
		internal Graphics3D(Control c) { owner = c; }

		public void Rectangle(Rectangle r)
		{
			if (G == null) return;
			if (Brush.Visible && Brush.Transparency < 100) using (var b = Brush.MakeBrush()) G.FillRectangle(b, r);
			if (Pen.Visible) using (var p = Pen.MakePen()) G.DrawRectangle(p, r);
		}

		public void Ellipse(Rectangle r)
		{
			if (G == null) return;
			if (Brush.Visible && Brush.Transparency < 100) using (var b = Brush.MakeBrush()) G.FillEllipse(b, r);
			if (Pen.Visible) using (var p = Pen.MakePen()) G.DrawEllipse(p, r);
		}

		public void Invalidate() => owner.Invalidate();
	}
}
