using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Security.Permissions;
using ZennoRen.NLib.Common;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Represents a structure (class) for sizing handles.
	/// </summary>
	/// <remarks>
	/// Autosizing handles class can be created from RectWorld (retWorld) or from a polygon (pointf array with
	/// four points).
	/// For polygon, sizing points starting at point PtsF[0] as follows:
	/// [0] ---- [1] ---- [2]
	///  |                 |
	/// [3]               [4]
	///  |                 |
	/// [5] ---- [6] ---- [7]
	/// </remarks>
	internal class SizingHandles
	{
		#region Datamembers

		/// <summary>
		/// This flag selects which handle list is filled; the other list stays null.
		/// </summary>
		private bool m_IsWorld = false;
		/// <summary>
		/// List of RectFs for NON-WORLD handle shapes.
		/// </summary>
		private List<RectangleF> m_HandlesRectF = null;
		/// <summary>
		/// List of Worldrecs  for WORLD handle shapes.
		/// </summary>
		private List<RectangleWorld> m_HandlesWorld = null;
		/// <summary>
		/// Size (width and height) of a sizing handle rectangle, default 1.6 Unit.
		/// </summary>
		public float HandleSize = 2 / 1.25f;

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor for Rectangles in non-world coordinates.
		/// </summary>
		public SizingHandles(RectangleF rectReference)
		{
			this.m_IsWorld = false;
			// HandleSize is read here during construction. Changing the field later does not
			// resize handles that already exist.
			this.m_HandlesRectF = m_GetHandlesRectF(rectReference, this.HandleSize);
		}//SizingHandles

		/// <summary>
		/// Constructor represents sizing handles as a list of worldrecs.
		/// </summary>
		public SizingHandles(RectangleWorld rectReference)
		{
			this.m_IsWorld = true;
			this.m_HandlesWorld = m_GetHandlesWorld(rectReference, this.HandleSize);
		}

		/// <summary>
		/// Constructor for polygon points as a pointF array.
		/// Sizing points start at point ptsF[0] as follows:
		/// [0] ---- [1] ---- [2]
		///  |                 |
		/// [3]               [4]
		///  |                 |
		/// [5] ---- [6] ---- [7]
		/// </summary>
		public SizingHandles(PointF[] polygonPoints)
		{
			// Only four-point polygons are accepted. The points are expected to run upper left,
			// upper right, lower right, lower left.
			if (polygonPoints.Length == 4)
			{
				this.m_IsWorld = true;
				this.m_HandlesWorld = m_GetHandlesPolygonPoints(polygonPoints, this.HandleSize);
			}
			else throw new GraphicsException("The polygonPoints do not represent a rectangulaer area with points p0...p3.");
		}//SizingHandles

		#endregion
		#region Properties

		/// <summary>
		/// Gets whether the handles represent a world rectangle.
		/// </summary>
		public bool IsWorld
		{ get { return this.m_IsWorld; } }

		/// <summary>
		/// Gets the Rectangle enum for NON-world Handles.
		/// </summary>
		public List<RectangleF> HandlesRectF { get { return this.m_HandlesRectF; } }

		/// <summary>
		/// Gets the Rectangles enum for WORLD Handles.
		/// </summary>
		public List<RectangleWorld> HandlesWorld { get { return this.m_HandlesWorld; } }

		#endregion
		#region Make standarize handle arrays

		/// <summary>
		/// Makes the list of sizing handles from the reference rectangle.
		/// Sizing handles for Rect references are numbered 0 .. 7 and start at the upper left corner clockwise.
		/// </summary>
		/// <param name="rectRef">Reference rectangle.</param>
		/// <param name="handleSize">Width and height of a handle rectangle.</param>
		/// <returns>Returns the gerated List of RectFs.</returns>
		private List<RectangleF> m_GetHandlesRectF(RectangleF rectRef, float handleSize)
		{
			List<RectangleF> handlesRectF = new List<RectangleF>();

			float handleHalfSize = handleSize / 2;
			// Screen coordinates are y-down, so each handle is centred on its anchor by
			// subtracting half the size from both x and y. The order here is left-to-right for the
			// top edge, then the middle left and right, then the bottom edge.
			handlesRectF.Add(new RectangleF(rectRef.Left - handleHalfSize, rectRef.Top - handleHalfSize, handleSize, handleSize));
			handlesRectF.Add(new RectangleF(rectRef.Left + rectRef.Width / 2 - handleHalfSize, rectRef.Top - handleHalfSize, handleSize, handleSize));
			handlesRectF.Add(new RectangleF(rectRef.Right - handleHalfSize, rectRef.Top - handleHalfSize, handleSize, handleSize));

			handlesRectF.Add(new RectangleF(rectRef.Left - handleHalfSize, rectRef.Top + rectRef.Height / 2 - handleHalfSize, handleSize, handleSize));
			handlesRectF.Add(new RectangleF(rectRef.Right - handleHalfSize, rectRef.Top + rectRef.Height / 2 - handleHalfSize, handleSize, handleSize));

			handlesRectF.Add(new RectangleF(rectRef.Left - handleHalfSize, rectRef.Bottom - handleHalfSize, handleSize, handleSize));
			handlesRectF.Add(new RectangleF(rectRef.Left + rectRef.Width / 2 - handleHalfSize, rectRef.Bottom - handleHalfSize, handleSize, handleSize));
			handlesRectF.Add(new RectangleF(rectRef.Right - handleHalfSize, rectRef.Bottom - handleHalfSize, handleSize, handleSize));
			return handlesRectF;
		}//m_GetHandles

		/// <summary>
		/// Makes the list of sizing handles from the reference rectangle.
		/// Sizing handles for Rect references are numbered 0 .. 7 and start at the upper left corner clockwise.
		/// </summary>
		/// <param name="rectRef">Reference rectangle.</param>
		/// <param name="handleSize">Width and height of a handle rectangle.</param>
		/// <returns>Returns the gerated List of RectFs.</returns>
		private List<RectangleWorld> m_GetHandlesWorld(RectangleWorld rectRef, float handleSize)
		{
			List<RectangleWorld> handlesRectW = new List<RectangleWorld>();

			float handleHalfSize = handleSize / 2;
			// World coordinates are y-up, so Top is raised by half the size to centre the handle.
			// For size 1.6 at corner (10, 20), the handle spans x 9.2–10.8 and y 19.2–20.8.
			handlesRectW.Add(new RectangleWorld(rectRef.Left - handleHalfSize, rectRef.Top + handleHalfSize, handleSize, handleSize));
			handlesRectW.Add(new RectangleWorld(rectRef.Left + rectRef.Width / 2 - handleHalfSize, rectRef.Top + handleHalfSize, handleSize, handleSize));
			handlesRectW.Add(new RectangleWorld(rectRef.Right - handleHalfSize, rectRef.Top + handleHalfSize, handleSize, handleSize));

			// The middle row is at Top - Height/2 because Height extends downward in world
			// coordinates.
			handlesRectW.Add(new RectangleWorld(rectRef.Left - handleHalfSize, rectRef.Top - rectRef.Height / 2 + handleHalfSize, handleSize, handleSize));
			handlesRectW.Add(new RectangleWorld(rectRef.Right - handleHalfSize, rectRef.Top - rectRef.Height / 2 + handleHalfSize, handleSize, handleSize));

			handlesRectW.Add(new RectangleWorld(rectRef.Left - handleHalfSize, rectRef.Bottom + handleHalfSize, handleSize, handleSize));
			handlesRectW.Add(new RectangleWorld(rectRef.Left + rectRef.Width / 2 - handleHalfSize, rectRef.Bottom + handleHalfSize, handleSize, handleSize));
			handlesRectW.Add(new RectangleWorld(rectRef.Right - handleHalfSize, rectRef.Bottom + handleHalfSize, handleSize, handleSize));
			return handlesRectW;
		}//m_GetHandles

		/// <summary>
		/// Sizing handles for Polygon references are numbered 0 .. 7 row by row from the upper left point.
		/// [0] ---- [1] ---- [2]
		///  |                 |    
		/// [3]               [4]   
		///  |                 |    
		/// [5] ---- [6] ---- [7]   
		/// </summary>
		/// <param name="pts">4 Points polygon starting with upper left clockwise ending at lower left.</param>
		/// <param name="handleSize">Width and height of a handle rectangle.</param>
		/// <returns>Returns the gerated List of RectFs.</returns>
		private List<RectangleWorld> m_GetHandlesPolygonPoints(PointF[] pts, float handleSize)
		{
			List<RectangleWorld> handleslistpolygonRectW = new List<RectangleWorld>();

			float handleHalfSize = handleSize / 2;
			handleslistpolygonRectW.Add(new RectangleWorld(pts[0].X - handleHalfSize, pts[0].Y + handleHalfSize, handleSize, handleSize));
			// The index order follows the diagram in the class remarks, not the order of the input
			// points. Handle 1 is the midpoint of p0 and p1, and handle 2 sits on p1.
			handleslistpolygonRectW.Add(new RectangleWorld((pts[0].X + pts[1].X) / 2 - handleHalfSize, (pts[0].Y + pts[1].Y) / 2 + handleHalfSize, handleSize, handleSize));
			handleslistpolygonRectW.Add(new RectangleWorld(pts[1].X - handleHalfSize, pts[1].Y + handleHalfSize, handleSize, handleSize));

			handleslistpolygonRectW.Add(new RectangleWorld((pts[0].X + pts[3].X) / 2 - handleHalfSize, (pts[0].Y + pts[3].Y) / 2 + handleHalfSize, handleSize, handleSize));
			handleslistpolygonRectW.Add(new RectangleWorld((pts[1].X + pts[2].X) / 2 - handleHalfSize, (pts[1].Y + pts[2].Y) / 2 + handleHalfSize, handleSize, handleSize));

			handleslistpolygonRectW.Add(new RectangleWorld(pts[3].X - handleHalfSize, pts[3].Y + handleHalfSize, handleSize, handleSize));
			handleslistpolygonRectW.Add(new RectangleWorld((pts[2].X + pts[3].X) / 2 - handleHalfSize, (pts[2].Y + pts[3].Y) / 2 + handleHalfSize, handleSize, handleSize));
			handleslistpolygonRectW.Add(new RectangleWorld(pts[2].X - handleHalfSize, pts[2].Y + handleHalfSize, handleSize, handleSize));
			return handleslistpolygonRectW;
		}//m_GetHandlesPolygonPoints

		#endregion
		#region Offset all sizing handle rectangles

		/// <summary>
		/// Offsets all sizing handle rectangles (x, y) in the handle enum.
		/// </summary>
		/// <param name="x">X Offset value in coindoante system of the handles.</param>
		/// <param name="y">Y Offset value in coindoante system of the handles.</param>
		public void Offset(float x, float y)
		{
			if (this.IsWorld)
				foreach (RectangleWorld recF in HandlesWorld)
					recF.Offset(x, y);
			else
				for (int i = 0; i < HandlesRectF.Count; i++)
				{
					// RectangleF is a struct, so the offset copy must be written back into the
					// list for the change to persist.
					RectangleF recF = HandlesRectF[i];
					recF.Offset(x, y);
					HandlesRectF[i] = recF;
				}
		}

		#endregion
		#region Finding and Hittesting

		/// <summary>
		/// Tests if the passed world coordinates are within one of the sizing handles in world coordinates.
		/// If it finds a valid handle then the index number of the found handle is set in the parameter 
		/// foundHandleIndex and the methods return true.
		/// </summary>
		/// <param name="worldPosX">World X position to tested to the sizing handle rectangles.</param>
		/// <param name="worldPosY">World Y position to tested to the sizing handle rectangles.</param>
		/// <param name="foundHandleIndex">
		/// Returns number of Rectangle in the handle enum which has been hitted by the passed X,Y coordinates.
		/// Left unchanged if no handle is hitted.
		/// </param>
		/// <returns>True if valid handle has been found.</returns>
		public bool FindFromXY(float worldPosX, float worldPosY, ref int foundHandleIndex)
		{
			// Hit testing works only for world handles; screen handles always report no hit. The
			// hit handle with the lowest index wins.
			if (IsWorld)
			{
				for(int i = 0; i < this.HandlesWorld.Count; i++)
					if (this.HandlesWorld[i].Contains(worldPosX, worldPosY))
					{
						foundHandleIndex = i;
						return true;
					}
				return false;
			}
			else
			{
				return false;
			}
		}//FindFromXY

		#endregion
		#region Draw Methods

		/// <summary>
		/// Draws sizing handles as filled rectangles with a borde as evidence that an object is selected.
		/// </summary>
		/// <param name="gfx">Graphics to draw on.</param>
		/// <param name="borderColor">Border color of the rectangles, if Transparent no border is drawn.></param>
		/// <param name="backColor">Fill color of the rectangles, if Transparent no filling is drawn.></param>
		public void Draw(Graphics gfx, Color borderColor, Color backColor)
		{
			// Color.Transparent is compared by value, so any other colour, even one with zero
			// alpha, is still drawn.
			if (backColor != Color.Transparent)
			{
				Brush brush = GdiLib.CreateBrush(backColor);
				if (IsWorld)
					foreach (RectangleWorld recF in this.HandlesWorld)
						gfx.FillRectangle(brush, recF.Left, recF.Bottom, recF.Width, recF.Height);
				else
					foreach (RectangleF recF in this.HandlesRectF)
						gfx.FillRectangle(brush, recF.Left, recF.Top, recF.Width, recF.Height);
				// The brush is disposed only on the normal path; if a draw call throws, it is not
				// disposed.
				brush.Dispose();
			}

			if (borderColor != Color.Transparent)
			{
				//Width 0 creates a pen with a width of 1 Pixel
				Pen pen = GdiLib.CreatePen(borderColor, 0f, DashStyle.Solid);
				if (IsWorld)
					foreach (RectangleWorld recF in this.HandlesWorld)
						gfx.DrawRectangle(pen, recF.Left, recF.Bottom, recF.Width, recF.Height);
				else
					foreach (RectangleF recF in this.HandlesRectF)
						gfx.DrawRectangle(pen, recF.Left, recF.Top, recF.Width, recF.Height);
				pen.Dispose();
			}
		}//Draw

		#endregion
	}
}
