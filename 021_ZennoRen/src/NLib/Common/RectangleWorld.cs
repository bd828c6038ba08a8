using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZennoRen.NLib.Common;
using System.Security.Permissions;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Represents a location rectangle methods in world coordinates.
	/// </summary>
	internal class RectangleWorld
	{
		#region datamembers 

		//all data members have be of type float because for plotting area the data members must be of type float
		private float m_Left;
		private float m_Top;
		private float m_Width;
		private float m_Height;

		#endregion

		#region Constructors

		public RectangleWorld() : this(0f, 0f, 0f, 0f) {}

		public RectangleWorld(RectangleWorld rectWorld) : this(rectWorld.Left, rectWorld.Top, rectWorld.Width, rectWorld.Height) {}

		public RectangleWorld(PointF worldTopLeft, SizeF worldSize) : this(worldTopLeft.X, worldTopLeft.Y, worldSize.Width, worldSize.Height) {}

		/// <summary>
		/// World rectangles are y-up: Top is the upper edge and Bottom = Top - Height. For example,
		/// Top 10 with Height 4 gives Bottom 6.
		/// </summary>
		public RectangleWorld(float left, float top, float width, float height)
		{
			this.Left = left;
			this.Top = top;
			this.Width = width;
			this.Height = height;
		}
		#endregion

		#region Properties

		/// <summary>
		/// A rectangle with zero width or height counts as empty. Negative sizes do not count as
		/// empty.
		/// </summary>
		public bool IsEmpty { get {return this.Width==0f || this.Height==0f;} }
		public float Left { get{ return this.m_Left; } set{ this.m_Left = value; } }
		public float Top { get{ return this.m_Top; } set{ this.m_Top = value; } }
		public float Width { get{ return this.m_Width; } set{ this.m_Width = value; } }
		public float Height { get{ return this.m_Height; } set{ this.m_Height = value; } }
		public float Right { get{ return this.m_Left + this.m_Width; } }
		/// <summary>
		/// Bottom lies below Top because world y grows upward, unlike RectangleF, where Bottom =
		/// Top + Height.
		/// </summary>
		public float Bottom { get{ return this.m_Top - this.m_Height; } }

		#endregion
		#region Other Rectangle Methods

		public void InitFromPointF(PointF leftTopPoint, PointF rightBottomPoint)
		{
			this.Left = leftTopPoint.X;
			this.Top = leftTopPoint.Y;
			this.Width = rightBottomPoint.X - leftTopPoint.X;
			// Height is top minus bottom, so it stays positive when the first point is the upper
			// one in y-up coordinates.
			this.Height = leftTopPoint.Y - rightBottomPoint.Y;
		}

		/// <summary>
		/// Initializes the rectangle with the specified left, top, right and bottom coordinates.
		/// </summary>
		/// <param name="left">Left coordinate of the rectangle.</param>
		/// <param name="top">Top coordinate of the rectangle.</param>
		/// <param name="right">Right coordinate of the rectangle.</param>
		/// <param name="bottom">Bottom coordinate of the rectangle.</param>
		public void InitFromLTRB(float left, float top, float right, float bottom)
		{
			this.Left = left;
			this.Top = top;
			this.Width = right - left;
			this.Height = top - bottom;
		}//FromLTRB

		#endregion
		#region Offset etc.

		public void Offset(float deltaX, float deltaY)
		{
			this.Left += deltaX;
			this.Top += deltaY;
		}

		public RectangleF ToRectangleF()
		{
			return new RectangleF(this.Left, this.Bottom, this.Width, this.Height);
		}

		/// <summary>
		/// Determines whether the specified point is contained within the rectangular region defined by this Rectangle.
		/// </summary>
		/// <remarks>We use the native method to the RectangleF class.</remarks>
		/// <returns>This method returns true if the point represented by the pt parameter is contained;
		/// within this Rectangle structure; otherwise false.</returns>
		public bool Contains(PointF point)
		{
			// The RectangleF is built from Bottom, the lowest y, so RectangleF.Contains tests the
			// right span. Its right and bottom edges are exclusive.
			return new RectangleF(this.Left, this.Bottom, this.Width, this.Height).Contains(point);
		}

		/// <summary>
		/// Method to test if the point x,y in rectangle coordinates is within the rectangle.
		/// </summary>
		public bool Contains(float worldX, float worldY)
		{
			return new RectangleF(this.Left, this.Bottom, this.Width, this.Height).Contains(worldX, worldY);
		}

		/// <summary>
		/// Method to find out if parameter rectangle is inside in this rectangle. It inside if the rectangles:
		/// - overlap or
		/// - the parameter rect is inside this rect.
		/// </summary>
		/// <param name="rectWorld">Rectangle to be tested.</param>
		public bool Contains(RectangleWorld rectWorld)
		{
			//overlapp - four points must be tested if the are inside of the area
			if (Contains(rectWorld.Left, rectWorld.Bottom))
				return true;
			// Any corner of the argument inside this rectangle counts as a hit. A box that crosses
			// this one without enclosing any corner is caught only by the centre test below.
			if (Contains(rectWorld.Left, rectWorld.Top))
				return true;
			if (Contains(rectWorld.Right, rectWorld.Top))
				return true;
			if (Contains(rectWorld.Right, rectWorld.Bottom))
				return true;
			//the centre of the parameter rectangle is tested as a fast approximation
			if (Contains((rectWorld.Left + rectWorld.Right) / 2f, (rectWorld.Top + rectWorld.Bottom) / 2f))
				return true;

			return false;
		}

		/// <summary>
		/// Checks whether all points represented by the params pointF[] are within this rectangle.
		/// </summary>
		public bool ContainsAllPoints(PointF[] ptsWorld, out float reqShiftWorldX, out float reqShiftWorldY)
		{
			reqShiftWorldX = 0f;
			reqShiftWorldY = 0f;

			// An empty array returns false with zero shifts, not true.
			if (ptsWorld.Length == 0)
				return false;

			//get the bounds of the points
			float x1 = ptsWorld[0].X;
			float x2 = ptsWorld[0].X;
			float y1 = ptsWorld[0].Y;
			float y2 = ptsWorld[0].Y;
			for (int i = 1; i < ptsWorld.Length; i++)
			{
				x1 = Math.Min(x1, ptsWorld[i].X);
				x2 = Math.Max(x2, ptsWorld[i].X);
				y1 = Math.Min(y1, ptsWorld[i].Y);
				y2 = Math.Max(y2, ptsWorld[i].Y);
			}

			bool allInside = true;
			if (x1 < this.Left)
			{
				// The shift is the distance that moves the point bounds back inside. Left has
				// priority: if the bounds are wider than this rectangle, only the left overflow is
				// reported.
				reqShiftWorldX = this.Left - x1;
				allInside = false;
			}
			else if (x2 > this.Right)
			{
				reqShiftWorldX = this.Right - x2;
				allInside = false;
			}

			// When the points are taller than the rectangle, only the top overflow is reported and
			// the bottom overflow is ignored.
			if (y2 > this.Top)
			{
				reqShiftWorldY = this.Top - y2;
				allInside = false;
			}
			else if (y1 < this.Bottom)
			{
				reqShiftWorldY = this.Bottom - y1;
				allInside = false;
			}

			return allInside;
		}

		#endregion

		#region GraphicsDraw

		public void Draw(Graphics gfxWorld, Pen pen)
		{
			// This draws from Bottom because the Graphics is expected to carry a y-up world
			// transform.
			gfxWorld.DrawRectangle(pen, this.Left, this.Bottom, this.Width, this.Height);
		}

		#endregion

		#region Static Helpful methods

		/// <summary>
		/// Converts the specified Rectanglef to a RectangleWorld.
		/// </summary>
		public static RectangleWorld FromRectangleF(RectangleF rectF)
		{
			// Either orientation of the RectangleF is accepted; the larger y becomes Top and the
			// height stays positive.
			if (rectF.Bottom > rectF.Top)
				return new RectangleWorld(rectF.Left, rectF.Bottom, rectF.Width, rectF.Bottom - rectF.Top);
			
			//else
			return new RectangleWorld(rectF.Left, rectF.Top, rectF.Width, rectF.Top - rectF.Bottom);
		}//FromRectangleF


		///<summary>
		/// Produces a RectangleWorld from the coordinates of its left, top, right and bottom edges.
		///</summary>
		public static RectangleWorld FromLTRB(float left, float top, float right, float bottom)
		{
			// Height is top - bottom, so top must be the larger y to get a positive height. For
			// example, (0, 10, 5, 4) gives width 5 and height 6.
			return new RectangleWorld(left, top, right - left, top - bottom);
		}


		#endregion
	}
}
