/*
 * Holds an ordered list of points treated as a closed polygon, with rotation, style and display
 * settings, and offers hit testing, intersection, rectangle resizing, drawing and XML persistence
 * over it. Point order matters: edges run from each point to the next and from the last back to
 * the first. The four-point rectangle helpers read points 0-1 as width and 1-2 as height. Drawing
 * and the _ByWorldConversion methods pass each point through a CrdArea first, while the plain hit
 * tests use raw X/Y.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;


namespace ZennoRen.NLib.Common
{
	internal class XYPolygon : GraphicsBase, IXmlIO
	{
		public XYPolygon() { }

		/// <summary>
		/// Copies points, rotation, style and the aspect flag only; DisplayProp keeps the fresh
		/// default instance created by its field initializer.
		/// </summary>
		public XYPolygon(XYPolygon sourceXYPolygon)
		{
			PolygonPoints.AddRange(sourceXYPolygon.PolygonPoints);
			PhiRotate = sourceXYPolygon.PhiRotate;
			FormatStyle = sourceXYPolygon.FormatStyle;
			IsAspectRatioFixed = sourceXYPolygon.IsAspectRatioFixed;
		}

		private double m_PhiRotate;
		private FormatStyle m_FormatStyle;
		/// <summary>
		/// Starts true, so ResizeRectangular keeps proportions unless this is cleared.
		/// </summary>
		private bool m_IsAspectRatioFixed = true;

		[Persist(IsXmlAttribute = true)]
		public double PhiRotate
		{
			get { return m_PhiRotate; }
			set { m_PhiRotate = value; }
		}

		[Persist(IsXmlAttribute = true)]
		public FormatStyle FormatStyle
		{
			get { return m_FormatStyle; }
			set { m_FormatStyle = value; }
		}

		[Persist(IsXmlAttribute = true)]
		public bool IsAspectRatioFixed
		{
			get { return m_IsAspectRatioFixed; }
			set { m_IsAspectRatioFixed = value; }
		}

		private XYCurvePointCollection m_PolygonPoints = new XYCurvePointCollection();

		public XYCurvePointCollection PolygonPoints
		{
			get { return m_PolygonPoints; }
		}

		public int PtNo
		{
			get { return PolygonPoints.Count; }
		}
		
		//표시옵션
		private DisplayProperties m_DisplayProp = new DisplayProperties();
		public DisplayProperties DisplayProp
		{
			get { return m_DisplayProp; }
			set { m_DisplayProp = value; }
		}

		public XYPolygon CloneObjectGraph()
		{
			// Copies by writing this polygon to an XML string and reading it into a new instance,
			// so the copy holds exactly what survives that serialization.
			string xmlString = XmlLib.ToSerializedXmlString(this, "XYPolygon", "UTF-16", "0");
			XYPolygon cloned = new XYPolygon();
			XmlLib.FromSerializedXmlString(cloned, xmlString);

			return cloned;
		}

		public XYCurvePoint AddPolygonPoint(double x, double y)
		{
			XYCurvePoint newCurvePoint = new XYCurvePoint(x, y);
			PolygonPoints.Add(newCurvePoint);
			return newCurvePoint;
		}

		/// <summary>
		/// A null array is ignored. Each entry is rebuilt from its X/Y as a new point object. With
		/// addReverse, the points are appended last to first, so [A,B,C] appends C,B,A.
		/// </summary>
		public void AddPolygonPoints(XYCurvePoint[] xyCurvePoints, bool addReverse)
		{
			if (xyCurvePoints == null)
				return;

			if (!addReverse)
			{
				for (int i = 0; i < xyCurvePoints.Length; i++)
					PolygonPoints.Add(new XYCurvePoint(xyCurvePoints[i].X, xyCurvePoints[i].Y));
			}
			else
			{
				for (int i = xyCurvePoints.Length - 1; i >= 0; i--)
					PolygonPoints.Add(new XYCurvePoint(xyCurvePoints[i].X, xyCurvePoints[i].Y));
			}
		}

		public double XMin
		{
			get { return PolygonPoints.XMin; }
		}

		public double XMax
		{
			get { return PolygonPoints.XMax; }
		}

		public double YMin
		{
			get { return PolygonPoints.YMin; }
		}

		public double YMax
		{
			get { return PolygonPoints.YMax; }
		}

		public int YMaxIndex
		{
			get { return PolygonPoints.YMaxIndex; }
		}
		
		/// <summary>
		/// Returns raw coordinates cast to float with no CrdArea mapping; FindFromXY and
		/// FindFromBox use this form.
		/// </summary>
		public PointF[] GetPoints()
		{
			PointF[] pts = new PointF[PtNo];

			for (int i = 0; i < PtNo; i++)
			{
				pts[i] = new PointF((float)PolygonPoints[i].X, (float)PolygonPoints[i].Y);
			}
			return pts;
		}

		/// <summary>
		/// Tests every edge of this polygon against every edge of the other and returns on the
		/// first crossing, so the cost is edges times edges. A polygon lying wholly inside the
		/// other, with no edges crossing, gives false. An empty polygon skips the loop and gives
		/// false.
		/// </summary>
		public bool HasIntersection(XYPolygon comparePolygon)	//polygon with each other
		{
			double xi = 0;	//교차점
			double yi = 0;

			int k = 0;		//내 polygon points 순회 인덱스
			int kNextIndex = PolygonPoints.Count - 1;
			int l = 0;		//비교할 polygon points 순회 인덱스
			int lNextIndex = comparePolygon.PolygonPoints.Count - 1;

			double p1X = 0d;
			double p1Y = 0d;
			double p2X = 0d;
			double p2Y = 0d;

			//내 polygon 의 각 선분에 대해..
			for (int k1 = 0; k1 <= kNextIndex; k1++)
			{
				// Wrapping k to 0 makes the last pass test the closing edge; with 4 points, k1=3
				// pairs with point 0.
				k = k1 + 1;
				if (k > kNextIndex)
					k = 0;

				p1X = PolygonPoints[k1].X;
				p1Y = PolygonPoints[k1].Y;
				p2X = PolygonPoints[k].X;
				p2Y = PolygonPoints[k].Y;

				//비교할 polygon 의 각 선분에 대해...
				for (int k2 = 0; k2 <= lNextIndex; k2++)
				{
					l = k2 + 1;
					if (l > lNextIndex)
						l = 0;

					//교점이 있는지  검사..
					if (MathLib.IntersectSegments(p1X, p1Y, p2X, p2Y,
						comparePolygon.PolygonPoints[k2].X, comparePolygon.PolygonPoints[k2].Y, comparePolygon.PolygonPoints[l].X, comparePolygon.PolygonPoints[l].Y, ref xi, ref yi))
					{
						return true;								//교점 존재..
					}
				}	//l loop end
			}	//k loop end

			return false;
		}

		/// <summary>
		/// Only a four-point polygon gives a rectangle; any other count returns null. Point 0 is
		/// read as the top-left corner, width as X1-X0 and height as Y1-Y2. For
		/// (0,10),(5,10),(5,0),(0,0) this gives Left 0, Top 10, Width 5, Height 10. The values are
		/// read straight from those points, not from a bounding box.
		/// </summary>
		public RectangleWorld GetRectangleWorld()
		{
			if (PolygonPoints.Count == 4)
			{
				return new RectangleWorld()
				{
					Left = (float)(PolygonPoints[0].X),
					Top = (float)(PolygonPoints[0].Y),
					Width = (float)(PolygonPoints[1].X - PolygonPoints[0].X),
					Height = (float)(PolygonPoints[1].Y - PolygonPoints[2].Y)
				};
			}
			return null;
		}
		
		/// <summary>
		/// Hidden polygons and those with fewer than 3 points never hit. Otherwise the raw points
		/// form a GraphicsPath, and its interior is tested against the position.
		/// </summary>
		public bool FindFromXY(float worldPosX, float worldPosY)
		{
			if (!DisplayProp.IsDisplayable)
				return false;

			if (PtNo < 3)
				return false;

			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(GetPoints());
			return path.IsVisible(worldPosX, worldPosY);
		}

		/// <summary>
		/// True when any vertex lies inside the box. A box that only crosses an edge, or sits
		/// inside the polygon without holding a vertex, gives false.
		/// </summary>
		public bool FindFromBox(RectangleWorld rectWorld)
		{
			if (!DisplayProp.IsDisplayable)
				return false;

			if (PtNo == 0)
				return false;

			PointF[] pts = GetPoints();
			for (int i = 0; i < pts.Length; i++)
			{
				if (rectWorld.Contains(pts[i]))
				{
					return true;
				}
			}
			return false;
		}

		public PointF[] GetWorldLocations(CrdArea crdArea)
		{
			PointF[] pts = new PointF[PtNo];

			for (int i = 0; i < PtNo; i++)
			{
				pts[i] = PolygonPoints[i].GetWorldLocation(crdArea);
			}
			return pts;
		}

		/// <summary>
		/// Same test as FindFromXY but on CrdArea-converted points, so the query position must be
		/// in that converted space.
		/// </summary>
		public bool FindFromXY_ByWorldConversion(CrdArea crdArea, float worldPosX, float worldPosY)
		{
			if (!DisplayProp.IsDisplayable)
				return false;

			if (PtNo < 3)
				return false;

			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(GetWorldLocations(crdArea));
			return path.IsVisible(worldPosX, worldPosY);
		}

		public bool FindFromBox_ByWorldConversion(CrdArea crdArea, RectangleWorld rectWorld)
		{
			if (!DisplayProp.IsDisplayable)
				return false;

			if (PtNo == 0)
				return false;

			PointF[] pts = GetWorldLocations(crdArea);
			for (int i = 0; i < pts.Length; i++)
			{
				if (rectWorld.Contains(pts[i]))
				{
					return true;
				}
			}
			return false;
		}

		public void Shift(double shiftX, double shiftY)
		{
			if (PtNo == 0)
				return;

			for (int i = 0; i < PtNo; i++)
			{
				PolygonPoints[i].Shift(shiftX, shiftY);
			}
		}

		public void ShiftBaseUnitVal_ByWorldVal(CrdArea crdArea, float worldShiftX, float worldShiftY)
		{
			if (PtNo == 0)
				return;

			for (int i = 0; i < PtNo; i++)
			{
				PolygonPoints[i].ShiftBaseUnitVal_ByWorldVal(crdArea, worldShiftX, worldShiftY);
			}
		}
		
		public void Draw(Graphics gfx, CrdArea crdArea)
		{
			Draw(gfx, crdArea, Color.Empty);
		}

		/// <summary>
		/// A non-empty swapColor suppresses the fill and draws the outline and vertices in that
		/// color. The order is fill, then outline, then vertices, so the points sit on top.
		/// </summary>
		public void Draw(Graphics gfx, CrdArea crdArea, Color swapColor)
		{
			// A null area throws before anything is drawn; the checks that follow return silently
			// instead.
			if (crdArea == null)
				throw new XYCurveException(ReflectionLib.GetMethodFullName(1, "crdArea == null"));

			if (!DisplayProp.IsDisplayable)
				return;

			if (PtNo < 3)
				return;
			PointF[] pts = GetWorldLocations(crdArea);

			//Filling
			Color fillColor = (swapColor == Color.Empty) ? DisplayProp.FillColor : Color.Transparent;
			if (fillColor != Color.Transparent)
			{
				if (DisplayProp.GradientFillMode == GradientFillMode.SolidFilling)
				{
					Brush brush = GdiLib.CreateBrush(fillColor, DisplayProp.FillOpacity);
					gfx.FillPolygon(brush, pts);
					brush.Dispose();
				}
				else
				{
					// The gradient needs the bounding box of the converted points, found by
					// scanning min and max X and Y. If no brush comes back, the fill is skipped
					// and the outline is still drawn.
					if (pts.Length > 2)
					{
						float left = pts[0].X;
						float right = pts[0].X;
						float top = pts[0].Y;
						float bottom = pts[0].Y;

						for (int i = 1; i < pts.Length; i++)
						{
							left = Math.Min(left, pts[i].X);
							right = Math.Max(right, pts[i].X);
							top = Math.Min(top, pts[i].Y);
							bottom = Math.Max(bottom, pts[i].Y);
						}

						RectangleWorld rect = new RectangleWorld();
						rect.InitFromLTRB(left, bottom, right, top);

						LinearGradientBrush brush = GdiLib.CreateLinearGradientBrush(fillColor, DisplayProp.GradientFillColor, DisplayProp.FillOpacity, rect, DisplayProp.GradientFillMode);
						if (brush != null)
						{
							gfx.FillPolygon(brush, pts);
							brush.Dispose();
						}
					}
				}
			}

			//Draw Lines
			Color lineColor = (swapColor == Color.Empty) ? DisplayProp.Color : swapColor;
			Pen pen = GdiLib.CreatePen(lineColor, DisplayProp.PenWidthMM, DisplayProp.DashStyle);
			gfx.DrawPolygon(pen, pts);
			pen.Dispose();

			//Blunt Points
			for (int i = 0; i < PtNo; i++)
			{
				PolygonPoints[i].Draw(gfx, crdArea, null, swapColor);
			}
		}

		/// <summary>
		/// Rotates each point about the center by phi radians with the standard 2D rotation. For
		/// example, (1,0) about (0,0) by π/2 becomes (0,1). PhiRotate records only this call's
		/// angle; it is not added to earlier rotations.
		/// </summary>
		public void Rotate(double xRotCenter, double yRotCenter, double phi)		//phi : Radian
		{
			PhiRotate = phi;
			double sinPhi = Math.Sin(phi);
			double cosPhi = Math.Cos(phi);

			foreach (XYCurvePoint p in PolygonPoints)
			{
				double xp = cosPhi * (p.X - xRotCenter) - sinPhi * (p.Y - yRotCenter) + xRotCenter;
				double yp = sinPhi * (p.X - xRotCenter) + cosPhi * (p.Y - yRotCenter) + yRotCenter;
				p.X = xp;
				p.Y = yp;
			}
		}

		/// <summary>
		/// Returns 0 for an empty polygon, equal indices or an index past the end, so 0 alone
		/// cannot tell a bad index from a point lying on the line.
		/// </summary>
		public double GetLineDistance(double pointX, double pointY, int pointIndex1, int pointIndex2)
		{
			int n = PolygonPoints.Count;
			if (n == 0 || pointIndex1 == pointIndex2 || pointIndex1 >= n || pointIndex2 >= n)
				return 0d;

			double resultLength = MathLib.GetLineDistance(pointX, pointY,
				PolygonPoints[pointIndex1].X, PolygonPoints[pointIndex1].Y,
				PolygonPoints[pointIndex2].X, PolygonPoints[pointIndex2].Y);

			return resultLength;
		}

		/// <summary>
		/// Winding-number test: an upward edge crossing with the point on its left adds 1, and a
		/// downward crossing with the point on its right subtracts 1. A nonzero total means inside,
		/// and a point exactly on an edge counts as inside. Example: square (0,0),(2,0),(2,2),(0,2)
		/// and point (1,1); only edge (2,0)-&gt;(2,2) changes wn, to 1, so the point is inside.
		/// </summary>
		public bool IsPointInPolygon(double xPoint, double yPoint)
		{
			if (PolygonPoints.Count < 3)
				return false;

			int wn = 0;
			double isLeft = 0d;

			//다각형을 폐곡선으로 만들기위해 가장 처음에 Point 값을 마지막에 추가.
			PolygonPoints.Add(new XYCurvePoint(PolygonPoints[0].X, PolygonPoints[0].Y));
			for (int n = PolygonPoints.Count, i = 0; i < n - 1; i++)
			{
				if (PolygonPoints[i].Y <= yPoint)
				{
					if (PolygonPoints[i + 1].Y > yPoint)
					{
						isLeft = pPointPosLine(PolygonPoints[i].X, PolygonPoints[i].Y, PolygonPoints[i + 1].X, PolygonPoints[i + 1].Y, xPoint, yPoint);
						if (isLeft == 0)	//point on the segment
						{
							wn = 1;
							break;
						}
						if (isLeft > 0)	//point left of the segment
							wn++;
					}
				}
				else
				{
					if (PolygonPoints[i + 1].Y <= yPoint)
					{
						isLeft = pPointPosLine(PolygonPoints[i].X, PolygonPoints[i].Y, PolygonPoints[i + 1].X, PolygonPoints[i + 1].Y, xPoint, yPoint);
						if (isLeft == 0)	//point on the segment
						{
							wn = 1;
							break;
						}
						if (isLeft < 0)	//point right of the segment
							wn--;
					}
				}
			}

			#region Remove
			PolygonPoints.RemoveAt(PolygonPoints.Count - 1);
			#endregion

			return (wn != 0);
		}

		private double pPointPosLine(double x1, double y1, double x2, double y2, double xPoint, double yPoint)
		{
			// Cross product of p1->p2 with p1->point: positive when the point is left of the
			// directed line, negative when right, zero when collinear. For (0,0)->(1,0) and point
			// (0,1) it gives 1.
			return (x2 - x1) * (yPoint - y1) - (xPoint - x1) * (y2 - y1);
		}

		/// <summary>
		///이동하려는 point 를 인자로 넘겨줘서, pointIndex1 과 pointIndex2 로 정의된 line 까지의 거리 length 만큼
		///이동한 point 들을 구한다. 
		/// </summary>
		public void ResizeRectangularParallel(double pointX, double pointY, int pointIndex1, int pointIndex2)
		{
			int n = PolygonPoints.Count;
			// Works only on four-point polygons. The point before index1 and the point after
			// index2 (both wrapping) are moved along the unit normal (-dy, dx) of the edge,
			// keeping the opposite side parallel. For example, an edge from (4,0) to (4,3) with a
			// drag point 2 away moves those points to (6,0) and (6,3). The distance is unsigned,
			// so the new side always lands on the normal side.
			if (n != 4 || pointIndex1 == pointIndex2 || pointIndex1 >= n || pointIndex2 >= n)
				return;

			double length = MathLib.GetLineDistance(pointX, pointY,
				PolygonPoints[pointIndex1].X, PolygonPoints[pointIndex1].Y,
				PolygonPoints[pointIndex2].X, PolygonPoints[pointIndex2].Y);		//Line 과 Point 간의 거리.
			// A drag point on the edge line gives zero distance and leaves the shape unchanged
			// instead of collapsing it.
			if (length <= 0)
				return;

			double dx = PolygonPoints[pointIndex1].X - PolygonPoints[pointIndex2].X;
			double dy = PolygonPoints[pointIndex1].Y - PolygonPoints[pointIndex2].Y;
			double lineLength = Math.Sqrt(dx * dx + dy * dy);
			if (lineLength <= 0)
				return;

			dx /= lineLength;
			dy /= lineLength;

			int newPtIndex = (pointIndex1 > 0) ? pointIndex1 - 1 : n - 1;
			PolygonPoints[newPtIndex].X = PolygonPoints[pointIndex1].X - length * dy;
			PolygonPoints[newPtIndex].Y = PolygonPoints[pointIndex1].Y + length * dx;

			newPtIndex = (pointIndex2 < n - 1) ? pointIndex2 + 1 : 0;
			PolygonPoints[newPtIndex].X = PolygonPoints[pointIndex2].X - length * dy;
			PolygonPoints[newPtIndex].Y = PolygonPoints[pointIndex2].Y + length * dx;
		}

		public void ResizeRectangular(double pointX, double pointY, int sizingPointIndex)
		{
			int n = PolygonPoints.Count;
			if (n != 4 || sizingPointIndex < 0 || sizingPointIndex >= n)
				return;

			// From sizing point s, the two edges checked are (s+1,s+2) and (s+2,s+3), wrapping,
			// which meet at the corner opposite s. Index4 equals index3 because both edges share
			// that corner.
			int sizingPointIndex2 = (sizingPointIndex + 1 < n) ? sizingPointIndex + 1 : 0;
			int sizingPointIndex3 = (sizingPointIndex2 + 1 < n) ? sizingPointIndex2 + 1 : 0;
			int sizingPointIndex4 = sizingPointIndex3;
			int sizingPointIndex5 = (sizingPointIndex4 + 1 < n) ? sizingPointIndex4 + 1 : 0;

			// Without the fixed ratio, both edges are moved to the drag point's distances, so
			// corner s follows the drag point.
			if (IsAspectRatioFixed)
			{
				double length1 = MathLib.GetLineDistance(pointX, pointY,
					PolygonPoints[sizingPointIndex2].X, PolygonPoints[sizingPointIndex2].Y, PolygonPoints[sizingPointIndex3].X, PolygonPoints[sizingPointIndex3].Y);
				double length2 = MathLib.GetLineDistance(pointX, pointY,
					PolygonPoints[sizingPointIndex4].X, PolygonPoints[sizingPointIndex4].Y, PolygonPoints[sizingPointIndex5].X, PolygonPoints[sizingPointIndex5].Y);
				double sl1 = GetSegmentLength(sizingPointIndex2, sizingPointIndex3);
				double sl2 = GetSegmentLength(sizingPointIndex4, sizingPointIndex5);
				if (length1 <= 0d || length2 <= 0d || sl1 <= 0d || sl2 <= 0d)
					return;
				// The drag distances' ratio is compared with the current side ratio. For sides
				// sl1=4 and sl2=2 (factor 0.5), distances 3 and 2 give 1.5, so the side at
				// distance 3 leads.
				double lengthFactor = sl2 / sl1;
				double lengthFactor2 = length1 / length2;
				// The opposite corner and original sizing corner are read before any move, so the
				// diagonal below keeps the old direction and therefore the old aspect ratio.
				double crossX = PolygonPoints[sizingPointIndex4].X;
				double crossY = PolygonPoints[sizingPointIndex4].Y;
				double toX = PolygonPoints[sizingPointIndex].X;
				double toY = PolygonPoints[sizingPointIndex].Y;

				if (lengthFactor2 > lengthFactor)
				{
					ResizeRectangularParallel(pointX, pointY, sizingPointIndex2, sizingPointIndex3);
					double xx = 0d;
					double yy = 0d;

					// The first resize has moved s and s+3. Intersecting the original diagonal
					// with the line through those moved points gives the point whose distance sets
					// the other side in proportion.
					bool result = MathLib.IntersectLines(crossX, crossY, toX, toY,
						PolygonPoints[sizingPointIndex5].X, PolygonPoints[sizingPointIndex5].Y,
						PolygonPoints[sizingPointIndex].X, PolygonPoints[sizingPointIndex].Y, ref xx, ref yy);
					if (result == true)
					{
						ResizeRectangularParallel(xx, yy, sizingPointIndex4, sizingPointIndex5);
					}
				}
				else
				{
					ResizeRectangularParallel(pointX, pointY, sizingPointIndex4, sizingPointIndex5);
					double xx = 0d;
					double yy = 0d;

					bool result = MathLib.IntersectLines(crossX, crossY, toX, toY,
						PolygonPoints[sizingPointIndex2].X, PolygonPoints[sizingPointIndex2].Y,
						PolygonPoints[sizingPointIndex].X, PolygonPoints[sizingPointIndex].Y, ref xx, ref yy);
					if (result == true)
					{
						ResizeRectangularParallel(xx, yy, sizingPointIndex2, sizingPointIndex3);
					}
				}
			}
			else
			{
				ResizeRectangularParallel(pointX, pointY, sizingPointIndex2, sizingPointIndex3);
				ResizeRectangularParallel(pointX, pointY, sizingPointIndex4, sizingPointIndex5);
			}
		}

		/// <summary>
		/// Returns 0 for equal or out-of-range indices. The two points need not be adjacent.
		/// </summary>
		public double GetSegmentLength(int index1, int index2)
		{
			int n = PolygonPoints.Count;
			if (index1 >= n || index2 >= n || index1 == index2)
				return 0d;

			double dx = PolygonPoints[index2].X - PolygonPoints[index1].X;
			double dy = PolygonPoints[index2].Y - PolygonPoints[index1].Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		/// <summary>
		/// Being edge lengths, width and height are correct for rotated rectangles as well, unlike
		/// GetRectangleWorld.
		/// </summary>
		public double GetWidthRectangular()
		{
			if (PolygonPoints.Count != 4)
				return 0d;
			return GetSegmentLength(0, 1);
		}

		public double GetHeightRectangular()
		{
			if (PolygonPoints.Count != 4)
				return 0d;
			return GetSegmentLength(1, 2);
		}

		public double GetTopLeftXRectangular()
		{
			if (PolygonPoints.Count != 4)
				return 0d;
			return PolygonPoints[0].X;
		}

		public double GetTopLeftYRectangular()
		{
			if (PolygonPoints.Count != 4)
				return 0d;
			return PolygonPoints[0].Y;
		}


		#region IXmlIO 멤버

		/// <summary>
		/// Writes the object's own properties, then DisplayProp and PolygonPoints child elements.
		/// FromXml reads the same element names, so both must change together. Non-XYCurveException
		/// errors are wrapped, so callers see one exception type.
		/// </summary>
		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);

				DisplayProp.ToXml(XmlLib.AddChildElement(xElement, "DisplayProp"));

				PolygonPoints.ToXml(XmlLib.AddChildElement(xElement, "PolygonPoints"), "PolygonPoint");
			}
			catch (XYCurveException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new XYCurveException(exc);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A null element leaves the polygon unchanged.
			if (xElement == null)
				return;

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);

				DisplayProp.FromXml(XmlLib.GetChildElement(xElement, "DisplayProp"));

				PolygonPoints.FromXml(XmlLib.GetChildElement(xElement, "PolygonPoints"), "PolygonPoint");

			}
			catch (XYCurveException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new XYCurveException(exc);
			}
		}
		#endregion
	}
}
