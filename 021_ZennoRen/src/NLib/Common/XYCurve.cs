using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Summary description for XYCurve.
	/// </summary>
	internal class XYCurve : GraphicsBase, IXmlIO
	{
		private FormatStyle m_FormatStyle;
		private XYCurvePointCollection m_CurvePoints = new XYCurvePointCollection();
		private DisplayProperties m_DisplayProp = new DisplayProperties();
		private bool m_IsVirtual;
		private Hashtable m_Params = null;
		private CurveFitCalcSpline m_Spline = null;

		#region constructor

		public XYCurve()
		{
		}

		#endregion			// constructor

		#region properties

		[Persist(IsXmlAttribute = true)]
		public FormatStyle FormatStyle
		{
			get { return m_FormatStyle; }
			set { m_FormatStyle = value; }
		}

		public XYCurvePointCollection CurvePoints
		{
			get { return m_CurvePoints; }
		}

		public int PtNo
		{
			get { return CurvePoints.Count; }
		}

		public DisplayProperties DisplayProp
		{
			get { return m_DisplayProp; }
			set { m_DisplayProp = value; }
		}

		public void ReplaceCurvePointsFrom(XYCurve sourceXYCurve)
		{
			ClearPoints();
			foreach (XYCurvePoint cp in sourceXYCurve.CurvePoints)
				this.CurvePoints.Add(new XYCurvePoint(cp.X, cp.Y));
		}

		/// <summary>
		/// Attribute returns is Virtual.
		/// </summary>
		public bool IsVirtual
		{
			get { return m_IsVirtual; }
			set { m_IsVirtual = value; }
		}
		#endregion		// properties

		/// <summary>
		/// This function adds up the y values of a virtual xy-curve to the
		/// actual xy-curve. It is assumed the y-values are supplied by an algorithm,
		/// using IsVirtual = true;
		/// </summary>
		public bool AddUpYValues(XYCurve addUpXYCurve)
		{
			double xMin = 0, xMax = 0;
			if (!this.GetCommonXInterval(addUpXYCurve, ref xMin, ref xMax))
				return false;
			// The resampled curve uses the average point count of both curves, rounded down. For
			// example, 7 and 10 points give 8 spline points spread evenly over the common x
			// interval.
			int splinePtNo = (int) Math.Floor((double)(this.PtNo + addUpXYCurve.PtNo) / 2);
			double[] xSplineArray = MathLib.GetIntervalArray(xMin, xMax, splinePtNo);
			double[] ySplineArray = new double[splinePtNo];
			// This curve's own spline is evaluated over its current point order, so the points are
			// expected to be sorted by ascending x.
			int retVal = MathLib.CalcSplineCurve(this.PtNo, this.CurvePtsX, this.CurvePtsY,
				splinePtNo, xSplineArray, ref ySplineArray);
			if (retVal != 0) return false;
			double yAdd = 0;
			// The spline of the added curve is initialised once before the loop, so that each
			// CalcYVal call below can pass false and reuse it.
			if (!addUpXYCurve.InitSpline()) return false;
			for (int i = 0; i < splinePtNo; i++)
			{
				if (!addUpXYCurve.CalcYVal(xSplineArray[i], false, ref yAdd))
					return false;
				ySplineArray[i] += yAdd;
			}
			// Points are replaced only after every sample has succeeded. An early return leaves
			// this curve unchanged.
			this.ClearPoints();
			for (int i = 0; i < splinePtNo; i++)
				this.CurvePoints.Add(new XYCurvePoint(xSplineArray[i], ySplineArray[i]));
			return true;
		}

		#region methods

		public XYCurve CreateDataCopy(double xFact, double yFact)
		{
			return CreateDataCopy(xFact, yFact, 0, 0);
		}

		public XYCurve CreateDataCopy(double xFact, double yFact, double xShift, double yShift)
		{
			XYCurve resultXYCurve = new XYCurve();
			resultXYCurve.FormatStyle = this.FormatStyle;
			foreach (XYCurvePoint cp in CurvePoints)
				resultXYCurve.CurvePoints.Add(new XYCurvePoint(cp.X, cp.Y));
			resultXYCurve.ChangePoints(xFact, yFact, xShift, yShift);
			// DisplayProp is cloned shallowly, so objects referenced inside it stay shared with
			// the source curve.
			resultXYCurve.DisplayProp = this.DisplayProp.CloneShallow();
			return resultXYCurve;
		}

		/// <summary>
		/// Resolves the curve by calculating splinePtNo points,
		/// to represent the parametrized curve by a number of splinePtNo points. The
		/// result is a correlated xy-curve: The i-th xy-value is achieved by having an
		/// abitrary relation1 ( for example for pumps Q - CorrPower ) between: The spline
		/// is calculated from this relation.
		/// </summary>
		/// <param name="splinePtNo"></param>
		/// <returns></returns>
		public XYCurve CreateParametrizedXYCurve(int splinePtNo)
		{
			double[] outXArray = new double[splinePtNo];
			double[] outYArray = new double[splinePtNo];
			int retVal = MathLib.CalcParametrizedSplineCurve(this.CurvePtsX, this.CurvePtsY,
				this.ValueAspectRatio, splinePtNo, ref outXArray, ref outYArray);

			if (retVal != 0) return null;
			XYCurve correlatedXYCurve = new XYCurve();
			for (int i = 0; i < splinePtNo; i++)
				correlatedXYCurve.AddCurvePoint(outXArray[i], outYArray[i]);
			return correlatedXYCurve;
		}

		/// <summary>
		/// Smooths the xy-curve by a parametrized spline
		/// </summary>
		/// <param name="smoothPtNo"></param>
		/// <returns></returns>
		public XYCurve CreateSmoothedXYCurve(int smoothPtNo)
		{
			double[] xySplineArray = new double[smoothPtNo];
			double[] ySplineArray = new double[smoothPtNo];
			// The aspect ratio is captured once, so that both spline passes weight x and y
			// distances identically.
			double aspectRatio = this.ValueAspectRatio;
			int retVal = MathLib.CalcParametrizedSplineCurve(this.CurvePtsX, this.CurvePtsY,
				aspectRatio, smoothPtNo, ref xySplineArray, ref ySplineArray);
			if (retVal != 0)
				return null;
			// The second pass maps the dense smoothed spline back onto as many points as the
			// original curve, in proportion to the original points along the curve.
			int resultPtNo = this.PtNo;
			double[] xResultArray = new double[resultPtNo];
			double[] yResultArray = new double[resultPtNo];
			retVal = MathLib.CalcParametrizedSplineCurveProportional(
				xySplineArray, ySplineArray, aspectRatio,
				this.CurvePtsX, this.CurvePtsY,
				ref xResultArray, ref yResultArray);
			if (retVal != 0)
				return null;
			XYCurve smoothedXYCurve = new XYCurve();
			for (int i = 0; i < resultPtNo; i++)
				smoothedXYCurve.AddCurvePoint(xResultArray[i], yResultArray[i]);
			return smoothedXYCurve;
		}

		public XYCurve CloneObjectGraph()
		{
			// The copy is made through an XML round trip. Only the state written by ToXml
			// (persisted attributes, DisplayProp and CurvePoints) reaches the copy. m_Params,
			// m_IsVirtual and m_Spline are not carried over.
			string xmlString = XmlLib.ToSerializedXmlString(this, "XYCurve", "UTF-16", "0");
			XYCurve xyCurve = new XYCurve();
			XmlLib.FromSerializedXmlString(xyCurve, xmlString);
			return xyCurve;
		}

		public XYCurvePoint AddCurvePoint(double x, double y)
		{
			XYCurvePoint cp = new XYCurvePoint(x, y);
			CurvePoints.Add(cp);
			return cp;
		}

		public XYCurvePoint AddCurvePoint(double x, double y, object paramKey, object paramValue)
		{
			XYCurvePoint cp = this.AddCurvePoint(x, y);
			cp.AddParam(paramKey, paramValue);
			return cp;
		}

		public XYCurvePoint AddCurvePoint_SortXAsc(double x, double y)
		{
			XYCurvePoint cp = this.AddCurvePoint(x, y);
			this.CurvePoints.SortByX(true);
			return cp;
		}

		public XYCurvePoint AddCurvePoint_SortXAsc(double x, double y, object paramKey, object paramValue)
		{
			XYCurvePoint cp = this.AddCurvePoint(x, y);
			cp.AddParam(paramKey, paramValue);
			this.CurvePoints.SortByX(true);
			return cp;
		}

		public XYCurvePoint InsertCurvePointAt(double x, double y, int index)
		{
			XYCurvePoint cp = new XYCurvePoint(x, y);
			CurvePoints.Insert(index, cp);
			return cp;
		}

		public XYCurvePoint AddCurvePoint_ByXMin(double xMin, double yMin)
		{
			CurvePoints.SortByX(true);
			RemoveEqualSmallerThanXMin(xMin);
			XYCurvePoint cp = new XYCurvePoint(xMin, yMin);
			CurvePoints.Insert(0, cp);
			return cp;
		}

		public XYCurvePoint AddCurvePoint_ByXMin(double xMin, double yMin, object paramKey, object paramValue)
		{
			XYCurvePoint cp = this.AddCurvePoint_ByXMin(xMin, yMin);
			cp.AddParam(paramKey, paramValue);
			return cp;
		}

		public XYCurvePoint AddCurvePoint_ByXMax(double xMax, double yMax)
		{
			CurvePoints.SortByX(true);
			RemoveEqualLargerThanXMax(xMax);
			XYCurvePoint cp = new XYCurvePoint(xMax, yMax);
			CurvePoints.Add(cp);
			return cp;
		}

		public XYCurvePoint AddCurvePoint_ByXMax(double xMax, double yMax, object paramKey, object paramValue)
		{
			XYCurvePoint cp = this.AddCurvePoint_ByXMax(xMax, yMax);
			cp.AddParam(paramKey, paramValue);
			return cp;
		}

		public void AddCurvePoints(XYCurvePoint[] xyCurvePoints, bool addReverse)
		{
			if (xyCurvePoints == null) return;
			if (!addReverse)
			{
				for (int i = 0; i < xyCurvePoints.Length; i++)
					CurvePoints.Add(new XYCurvePoint(xyCurvePoints[i].X, xyCurvePoints[i].Y));
			}
			else
			{
				for (int i = xyCurvePoints.Length - 1; i >= 0; i--)
					CurvePoints.Add(new XYCurvePoint(xyCurvePoints[i].X, xyCurvePoints[i].Y));
			}
		}

		public void ReverseCurvePointOrder()
		{
			XYCurvePointCollection cpc = new XYCurvePointCollection();
			for (int i = PtNo - 1; i >= 0; i--)
				cpc.Add(CurvePoints[i]);
			// The collection is swapped for a new one in reverse order. The point objects are the
			// same instances, and m_Spline still reflects the old order until InitSpline is called
			// again.
			m_CurvePoints = cpc;
		}

		public PointF[] GetPointFArray(double XFact, double YFact, bool Reverse = false)
		{
			if (PtNo > 0)
			{
				PointF[] pf = new PointF[PtNo];
				if (Reverse)
				{
					int j = 0;
					for (int i = PtNo - 1; i >= 0; i--)
					{
						pf[j].X = (float) (CurvePoints[i].X * XFact);
						pf[j].Y = (float) (CurvePoints[i].Y * YFact);
						j++;
					}
				}
				else
				{
					for (int i = 0; i < PtNo; i++)
					{
						pf[i].X = (float) (CurvePoints[i].X * XFact);
						pf[i].Y = (float) (CurvePoints[i].Y * YFact);
					}
				}
				return pf;
			}
			return null;
		}

		public void DeleteCurvePointAt(int index)
		{
			if (index >= 0 && index < this.PtNo)
				CurvePoints.Remove(this.CurvePoints[index].Key);
		}

		/// <summary>
		/// Returns first curve point, or null if there are no curve points
		/// </summary>
		public XYCurvePoint FirstCurvePoint
		{
			get { return this.PtNo <= 0 ? null : this.CurvePoints[0]; }
		}

		/// <summary>
		/// Returns curve point neared to the middle of the curve points,
		/// or null if there are no curve points
		/// </summary>
		public XYCurvePoint MiddleCurvePoint
		{
			get { return PtNo <= 0 ? null : this.CurvePoints[PtNo / 2]; }
		}

		/// <summary>
		/// Returns last curve point, or null if there are no curve points
		/// </summary>
		public XYCurvePoint LastCurvePoint
		{
			get { return PtNo <= 0 ? null : this.CurvePoints[PtNo - 1]; }
		}

		public double XMin
		{
			get
			{
				return CurvePoints.XMin;
			}
		}

		public double XMax
		{
			get { return CurvePoints.XMax; }
		}

		public double YMin
		{
			get { return CurvePoints.YMin; }
		}

		public double YMax
		{
			get { return CurvePoints.YMax; }
		}

		/// <summary>
		/// returns number of (YMax - YMin) / (XMax - XMin) (aspect ratio as parameter in MathLib)
		/// This factor value allows to compare xy - curves with different units of measurement:
		/// E. g. if the x - Axis is in °C and the y - Axis is a PSum [ W ] the value
		/// "number of W" per "numberof °C" may be used to calculate the aspect. When we have
		/// a look to the real numbers, we can substitute the aspect ratio by XAxis / YAxis., but
		/// this can only be done, when the aspects of the layout and the physiscal numbers are
		/// corresponding: e.g. world numbers of the layout are cm - numbers like the physical
		/// quantities of x and y curves (°C and W).
		/// </summary>
		public double ValueAspectRatio
		{
			get
			{
				double dX = this.XMax - this.XMin;
				double dY = this.YMax - this.YMin;
				// A flat or vertical extent, or an empty curve, falls back to 1.0. This avoids
				// dividing by zero and keeps the ratio positive.
				if (dX > 0 && dY > 0)
					return dY / dX;
				else
					return 1.0;
			}
		}

		public int YMaxIndex
		{
			get { return CurvePoints.YMaxIndex; }
		}

		public XYCurvePoint GetNearestCurvePoint(float relativePos)
		{
			int curvePtNo = this.PtNo;
			if (curvePtNo == 0) return null;
			if (curvePtNo == 1) return this.FirstCurvePoint;
			if (relativePos <= 0) return this.FirstCurvePoint;
			if (relativePos >= 1) return this.LastCurvePoint;
			double[] parametrizedArray = MathLib.GetParametrizedArray(
				this.CurvePtsX, this.CurvePtsY);
			// The target is a fraction of the total parametrized length taken from the last array
			// entry. For example, 0.25 of a length of 8 selects the first point whose parameter is
			// at least 2.
			double aimValue = relativePos * parametrizedArray[parametrizedArray.Length - 1];
			for (int i = 0; i < curvePtNo; i++)
				if (parametrizedArray[i] >= aimValue)
					return this.CurvePoints[i];
			return null;
		}

		public XYValue GetRelativeXYValue(float relativePos)
		{
			int curvePtNo = this.PtNo;
			if (curvePtNo <= 0) return null;
			if (curvePtNo == 1) return new XYValue(this.FirstCurvePoint.X, this.FirstCurvePoint.Y);
			if (relativePos <= 0) return new XYValue(this.FirstCurvePoint.X, this.FirstCurvePoint.Y);
			if (relativePos >= 1) return new XYValue(this.LastCurvePoint.X, this.LastCurvePoint.Y);
			double[] parametrizedArray = MathLib.GetParametrizedArray(
				this.CurvePtsX, this.CurvePtsY);
			double aimValue = relativePos * parametrizedArray[curvePtNo - 1];
			double xValue = 0.0;
			double yValue = 0.0;
			if (MathLib.IntPolParametrizedXYVals(parametrizedArray,
				this.CurvePtsX, this.CurvePtsY, aimValue, ref xValue, ref yValue, null))
				return new XYValue(xValue, yValue);
			return null;
		}

		/// <summary>
		/// checks for minimal distance between a world point and all points of the xy - curve
		/// returns false if points == 0; index = 0 and relative position = xStart for points == 1
		/// </summary>
		public bool GetRelativePosition(CrdArea crdArea,
			float xWorld, float yWorld, ref int index, ref float relativePosition)
		{
			int curvePtNo = this.PtNo;
			if (curvePtNo == 0) return false;
			if (curvePtNo == 1)
			{
				index = 0;
				relativePosition = 0;
				return true;
			}
			PointF[] pfArray = GetWorldLocations(crdArea);
			// Squared distances are compared, which avoids a square root without changing which
			// point is nearest. On ties the lower index wins.
			index = 0;
			float dx = xWorld - pfArray[index].X;
			float dy = yWorld - pfArray[index].Y;
			float dist = dx * dx + dy * dy;
			float minDist = dist;
			for (int i = 1; i < curvePtNo; i++)
			{
				dx = xWorld - pfArray[i].X;
				dy = yWorld - pfArray[i].Y;
				dist = dx * dx + dy * dy;
				if (minDist > dist)
				{
					minDist = dist;
					index = i;
				}
			}
			double[] parametrizedArray = MathLib.GetParametrizedArray(
				this.CurvePtsX, this.CurvePtsY);
			// The position of the nearest point is expressed as a fraction of the total
			// parametrized length, in the range 0 to 1.
			relativePosition =(float)
				(parametrizedArray[index] / parametrizedArray[curvePtNo - 1]);
			return true;
		}

		public PointF[] GetWorldLocations(CrdArea crdArea)
		{
			PointF[] resultArray = new PointF[PtNo];
			for (int i = 0; i < PtNo; i++)
				resultArray[i] = CurvePoints[i].GetWorldLocation(crdArea);
			return resultArray;
		}

		public double[] CurvePtsX
		{
			get
			{
				double[] xValArray = new double[PtNo];
				for (int i = 0; i < PtNo; i++)
					xValArray[i] = CurvePoints[i].X;
				return xValArray;
			}
		}

		public double[] CurvePtsY
		{
			get
			{
				double[] yValArray = new double[PtNo];
				for (int i = 0; i < PtNo; i++)
					yValArray[i] = CurvePoints[i].Y;
				return yValArray;
			}
		}

		public bool GetCurvePtsSubRange(int startIndex, int subPtNo,
			ref double[] curvePtsX, ref double[] curvePtsY)
		{
			// For example, startIndex 2 and subPtNo 3 copy indexes 2 to 4. A subPtNo of zero or
			// less is rejected by the first check.
			int endIndex = startIndex + subPtNo - 1;
			if (startIndex > endIndex)     return false;
			if (startIndex < 0)            return false;		// condition tests startIndex < 0
			if (endIndex > PtNo - 1)         return false;		// condition tests endIndex > this.PtNo - 1
			curvePtsX = new double[subPtNo];
			curvePtsY = new double[subPtNo];
			int resultIndex = 0;
			for (int curveIndex = startIndex; curveIndex <= endIndex; curveIndex++)
			{
				curvePtsX[resultIndex] = CurvePoints[curveIndex].X;
				curvePtsY[resultIndex] = CurvePoints[curveIndex].Y;
				resultIndex++;
			}
			return true;
		}

		public void AddParam(object key, object value)
		{
			if (m_Params == null)
				m_Params = new Hashtable();
			// Hashtable.Add throws when the key is already present, so each key can be added only
			// once.
			m_Params.Add(key, value);
		}

		public object GetParam(object key)
		{
			if (m_Params == null) return null;
			return m_Params[key];
		}

		public double GetParamVal(object key, double defaultValue)
		{
			if (m_Params == null) return defaultValue;
			object v = m_Params[key];
			if (v == null) return defaultValue;
			return Convert.ToDouble(v);
		}

		public void ClearPoints()
		{
			CurvePoints.Clear();
			// The cached spline is dropped with the points. CalcYVal then fails until InitSpline
			// is called again. The other point-changing methods do not reset it.
			m_Spline = null;
		}

		public void ClearCurvePointTags()
		{
			this.Tag = null;
			foreach (XYCurvePoint cp in CurvePoints)
				cp.Tag = null;
		}

		/// <summary>
		/// changes all points (x and y) of the xypoint array for xFactor, yFactor,
		/// offsetX and offsetY values (x = x'*xFact + xOffset;  y = y'*yFact + yOffset)
		/// </summary>
		public void ChangePoints(double xFact, double yFact, double xShift, double yShift)
		{
			foreach (XYCurvePoint cp in CurvePoints)
				cp.ChangePoint(xFact, yFact, xShift, yShift);
		}

		/// <summary>
		/// Returns xMin and xMax as the limits of the common x-Interval of two xy-curves.
		/// </summary>
		/// <param name="compareCurve"></param>
		/// <param name="xMin"></param>
		/// <param name="xMax"></param>
		/// <returns></returns>
		public bool GetCommonXInterval(XYCurve compareCurve, ref double xMin, ref double xMax)
		{
			if (this.PtNo == 0 || compareCurve.PtNo == 0)
				return false;
			// The overlap runs from the larger XMin to the smaller XMax. Curves that only touch at
			// one x, or do not overlap at all, return false.
			xMin = Math.Max(this.XMin, compareCurve.XMin);
			xMax = Math.Min(this.XMax, compareCurve.XMax);
			return (xMax - xMin) > 0;
		}

		/// <summary>
		/// Removes all points smaller than passed xMin.
		/// </summary>
		/// <param name="xMin"></param>
		public void RemoveSmallerThanXMin(double xMin)
		{
			// Removal only walks from the front, so this assumes points are sorted by ascending x.
			// A lower x further in is kept.
			while (this.PtNo > 0 && this.CurvePoints[0].X < xMin)
				this.CurvePoints.RemoveAt(0);
		}

		/// <summary>
		/// Removes all points greater than passed xMax.
		/// </summary>
		/// <param name="xMax"></param>
		public void RemoveLargerThanXMax(double xMax)
		{
			while (this.PtNo > 0 && CurvePoints[PtNo - 1].X > xMax)
				CurvePoints.RemoveAt(PtNo - 1);
		}

		/// <summary>
		/// Removes all points smaller or equal than passed xMin.
		/// </summary>
		/// <param name="xMin"></param>
		public void RemoveEqualSmallerThanXMin(double xMin)
		{
			while (this.PtNo > 0 && this.CurvePoints[0].X <= xMin)
				this.CurvePoints.RemoveAt(0);
		}

		/// <summary>
		/// Removes all points greater or equal than passed xMax.
		/// </summary>
		/// <param name="xMax"></param>
		public void RemoveEqualLargerThanXMax(double xMax)
		{
			while (this.PtNo > 0 && CurvePoints[PtNo - 1].X >= xMax)
				CurvePoints.RemoveAt(PtNo - 1);
		}

		/// <summary>
		/// Removes all points smaller than passed yMin.
		/// </summary>
		/// <param name="yMin"></param>
		public void RemoveSmallerThanYMin(double yMin)
		{
			// The index advances only when nothing was removed, because RemoveAt shifts the next
			// point into position i.
			int i = 0;
			while (i < this.PtNo)
			{
				if (this.CurvePoints[i].Y < yMin)
					this.CurvePoints.RemoveAt(i);
				else
					i++;
			}
		}

		/// <summary>
		/// Removes all points greater then passed y-Value.
		/// </summary>
		public void RemoveLargerThanYMax(double yMax)
		{
			int i = 0;
			while (i < this.PtNo)
			{
				if (this.CurvePoints[i].Y > yMax)
					this.CurvePoints.RemoveAt(i);
				else
					i++;
			}
		}

		/// <summary>
		/// Removes all points smaller or equal (lower) than passed yMin.
		/// </summary>
		/// <param name="yMin"></param>
		public void RemoveEqualSmallerThanYMin(double yMin)
		{
			int i = 0;
			while (i < this.PtNo)
			{
				if (this.CurvePoints[i].Y <= yMin)
					this.CurvePoints.RemoveAt(i);
				else
					i++;
			}
		}

		/// <summary>
		/// Calculates the mean x or y value of an index range of the xy-Curve.
		/// </summary>
		/// <param name="firstIndex"></param>
		/// <param name="lastIndex"></param>
		/// <returns></returns>
		public double MeanValue(int firstIndex, int lastIndex, int valueId)
		{
			// firstIndex is not checked for being negative. A valueId other than 1 or 2 returns 0.
			if (lastIndex < firstIndex || lastIndex >= this.PtNo)
				throw new XYCurveException(
					ReflectionLib.GetMethodFullName(1,
					"index out of range ( (lastIndex < firstIndex) || (lastIndex >= this.PtNo) )"));
			double sumVal = 0;
			if (valueId == 1)
			{
				for (int i = firstIndex; i <= lastIndex; i++)
					sumVal += this.CurvePoints[i].X;
			}
			else if (valueId == 2)
			{
				for (int i = firstIndex; i <= lastIndex; i++)
					sumVal += this.CurvePoints[i].Y;
			}
			return sumVal / (lastIndex - firstIndex + 1);
		}

		/// <summary>
		/// Does not yield result points to when xMin <= XMin was passed.
		/// </summary>
		/// <param name="xMin"></param>
		public void TrimCurvePoints_ByXMin(double xMin)
		{
			// The interpolated boundary point replaces every point at or below xMin. A curve whose
			// range does not contain xMin is left unchanged.
			if (xMin > this.XMin)
			{
				double yMinVal = 0;
				if (this.IntPolYVal(xMin, ref yMinVal))
					this.AddCurvePoint_ByXMin(xMin, yMinVal);
			}
		}

		/// <summary>
		/// Limits the xy-curve to a maximum x-Value:
		/// Does not yield result points to when xMax >= XMax was passed.
		/// </summary>
		/// <param name="xMax"></param>
		public void TrimCurvePoints_ByXMax(double xMax)
		{
			if (xMax < this.XMax)
			{
				double yMaxVal = 0;
				if (this.IntPolYVal(xMax, ref yMaxVal))
					this.AddCurvePoint_ByXMax(xMax, yMaxVal);
			}
		}

		/// <summary>
		/// Applies TrimXMin and TrimXMax - Methods.
		/// </summary>
		/// <param name="xMin"></param>
		/// <param name="xMax"></param>
		public void TrimCurvePoints_ByXMinXMax(double xMin, double xMax)
		{
			this.TrimCurvePoints_ByXMin(xMin);
			this.TrimCurvePoints_ByXMax(xMax);
		}

		/// <summary>
		/// Trims the curve point on the right, from startIndex
		/// </summary>
		/// <param name="startIndex"></param>
		public void TrimCurvePoints_FromIndex(int startIndex)
		{
			while (this.PtNo > startIndex)
				this.CurvePoints.RemoveAt(this.PtNo - 1);
		}

		/// <summary>
		/// Trims the curve points on the left, up to and including endIndex
		/// </summary>
		/// <param name="endIndex"></param>
		public void TrimCurvePoints_ToIndex(int endIndex)
		{
			// The count kept is the number of points after endIndex. For example, with 10 points
			// and an endIndex of 3, the loop removes from the front until 6 remain.
			int numberOfPointsToRemove = this.PtNo - endIndex - 1;
			while (this.PtNo > numberOfPointsToRemove)
				this.CurvePoints.RemoveAt(0);
		}
		
		/// <summary>
		/// Removes all points with a Y value less than yMin.
		/// </summary>
		/// 
		public void TrimCurvePoints_ByYMin(double yMin)
		{
			XYCurvePoint[] xyCurvePoints = null;
			// The crossing x values are computed before points are removed, so they still come
			// from the complete curve.
			List<double> xValues = IntPolXVals(yMin, null);
			if (xValues.Count > 0)
			{
				xyCurvePoints = new XYCurvePoint[xValues.Count];
				for (int i = 0; i < xValues.Count; i++)
				{
					xyCurvePoints[i] = new XYCurvePoint(xValues[i], yMin);
				}
			}
			RemoveSmallerThanYMin(yMin);
			AddCurvePoints(xyCurvePoints, false);
			// Sorting puts the inserted crossing points between the kept points by x.
			CurvePoints.SortByX(true);
		}

		/// <summary>
		/// Removes all points with an Y value greater than yMax.
		/// </summary>
		/// <param name="yMax"></param>
		public void TrimCurvePoints_ByYMax(double yMax)
		{
			XYCurvePoint[] xyCurvePoints = null;
			List<double> xValues = IntPolXVals(yMax, null);
			if (xValues.Count > 0)
			{
				xyCurvePoints = new XYCurvePoint[xValues.Count];
				for (int i = 0; i < xValues.Count; i++)
				{
					xyCurvePoints[i] = new XYCurvePoint(xValues[i], yMax);
				}
			}
			RemoveLargerThanYMax(yMax);
			AddCurvePoints(xyCurvePoints, false);
			CurvePoints.SortByX(true);
		}

		/// <summary>
		/// Calls xyCurveToTrim.TrimCurvePoints_ByXMin(this.XMin)
		/// </summary>
		/// <param name="xyCurveToTrim"></param>
		public void TrimXYCurveXMin(XYCurve xyCurveToTrim)
		{
			if (this.XMin > xyCurveToTrim.XMin)
				xyCurveToTrim.TrimCurvePoints_ByXMin(this.XMin);
		}

		/// <summary>
		/// Calls xyCurveToTrim.TrimCurvePoints_ByXMax(this.XMax)
		/// </summary>
		/// <param name="xyCurveToTrim"></param>
		public void TrimXYCurveXMax(XYCurve xyCurveToTrim)
		{
			if (this.XMax < xyCurveToTrim.XMax)
				xyCurveToTrim.TrimCurvePoints_ByXMax(this.XMax);
		}

		/// <summary>
		/// Checks whether all x values differ from each other - with ==
		/// </summary>
		public bool IsUniqueXValues
		{
			get
			{
				// The check compares every pair twice, O(n²), and uses exact double equality.
				for (int i = 0; i < PtNo; i++)
				{
					for (int j = 0; j < PtNo; j++)
					{
						if (j != i && CurvePoints[i].X == CurvePoints[j].X)
							return false;
					}
				}
				return true;
			}
		}

		public bool FindCurvePoint(double xValueToFind, double xTolerancePercent,
			double yValueToFind, double yTolerancePercent)
		{
			// The tolerance is a percentage of the searched value itself. For example, 5% around
			// 200 accepts 190 to 210. A search value of zero matches only exact zeros, and a
			// negative value gives an inverted window that matches nothing.
			double xValMin = xValueToFind - (xTolerancePercent / 100) * xValueToFind;
			double xValMax = xValueToFind + (xTolerancePercent / 100) * xValueToFind;
			double yValMin = yValueToFind - (yTolerancePercent / 100) * yValueToFind;
			double yValMax = yValueToFind + (yTolerancePercent / 100) * yValueToFind;
			for (int i = 0; i < this.PtNo; i++)
				if (this.CurvePoints[i].X >= xValMin
					&& this.CurvePoints[i].X <= xValMax
					&& this.CurvePoints[i].Y >= yValMin
					&& this.CurvePoints[i].Y <= yValMax) return true;
			return false;
		}

		public bool FindXValue(double xValueToFind, double xTolerancePercent)
		{
			double xValMin = xValueToFind - (xTolerancePercent / 100) * xValueToFind;
			double xValMax = xValueToFind + (xTolerancePercent / 100) * xValueToFind;
			for (int i = 0; i < this.PtNo; i++)
				if (this.CurvePoints[i].X >= xValMin
					&& this.CurvePoints[i].X <= xValMax) return true;
			return false;
		}

		public bool FindYValue(double yValueToFind, double yTolerancePercent)
		{
			double yValMin = yValueToFind - (yTolerancePercent / 100) * yValueToFind;
			double yValMax = yValueToFind + (yTolerancePercent / 100) * yValueToFind;
			for (int i = 0; i < this.PtNo; i++)
				if (this.CurvePoints[i].Y >= yValMin
					&& this.CurvePoints[i].Y <= yValMax) return true;
			return false;
		}
		#endregion		// methods

		#region IXYGraph interface methods

		public bool FindFromXY(CrdArea crdArea, float worldPosX, float worldPosY)
		{
			if (!this.DisplayProp.IsDisplayable)
				return false;
			if (this.PtNo == 0)	return false;
			if (this.PtNo == 1)
				return this.CurvePoints[0].FindFromXY(crdArea, worldPosX, worldPosY,
					this.DisplayProp.GetPointSymbol());
			// The polyline is widened to at least 1.5 world units, so thin lines can still be hit.
			// GraphicsPath.IsVisible then tests the point against the widened outline.
			GraphicsPath gpCurve = new GraphicsPath();
			gpCurve.AddLines(this.GetWorldLocations(crdArea));
			float gpPenWidth = this.DisplayProp.PenWidthMM;
			if (gpPenWidth < 1.5f) gpPenWidth = 1.5f;
			Pen gpPen = GdiLib.CreatePen(this.DisplayProp.Color, gpPenWidth, DashStyle.Solid);
			gpCurve.Widen(gpPen);
			gpPen.Dispose();
			return gpCurve.IsVisible(worldPosX, worldPosY);
		}

		public bool FindFromBox(CrdArea crdArea, RectangleWorld rectWorld)
		{
			if (!this.DisplayProp.IsDisplayable)
				return false;
			if (this.PtNo == 0)		return false;
			PointF[] wPoints = this.GetWorldLocations(crdArea);
			for (int i = 0; i < wPoints.Length; i++)
				if (rectWorld.Contains(wPoints[i]))
					return true;
			return false;
		}

		public XYCurvePoint FindXYCurvePointFromXY(CrdArea crdArea, float worldPosX, float worldPosY)
		{
			if (!this.DisplayProp.IsDisplayable)
				return null;
			if (this.PtNo == 0) return null;
			foreach (XYCurvePoint cp in this.CurvePoints)
				if ((cp).FindFromXY(crdArea, worldPosX, worldPosY,
					this.DisplayProp.GetPointSymbol()))
				{
					// The parent link is set on the found point at the time of the hit, so callers
					// can navigate back to this curve.
					cp.ParentXYCurve = this;
					return cp;
				}
			return null;
		}

		public List<XYCurvePoint> FindXYCurvePointsFromBox(CrdArea crdArea, RectangleWorld rectWorld)
		{
			if (!this.DisplayProp.IsDisplayable)
				return null;
			if (this.PtNo == 0) return null;
			List<XYCurvePoint> resultList = new List<XYCurvePoint>();
			foreach (XYCurvePoint cp in this.CurvePoints)
				if ((cp).FindFromBox(crdArea, rectWorld))
				{
					cp.ParentXYCurve = this;
					resultList.Add(cp);
				}
			if (resultList.Count > 0)
				return resultList;
			else
				return null;
		}

		public void Shift(double shiftX, double shiftY)
		{
			if (this.PtNo == 0) return;
			for (int i = 0; i < this.PtNo; i++)
				this.CurvePoints[i].Shift(shiftX, shiftY);
		}

		/// <summary>
		/// changes X and Y values of all curve points.
		/// </summary>
		/// <param name="worldShiftX"></param>
		/// <param name="worldShiftY"></param>
		public void ShiftBaseUnitVal_ByWorldVal(CrdArea crdArea,
			float worldShiftX, float worldShiftY)
		{
			if (this.PtNo == 0) return;
			for (int i = 0; i < this.PtNo; i++)
				this.CurvePoints[i].ShiftBaseUnitVal_ByWorldVal(crdArea,
					worldShiftX, worldShiftY);
		}

		public bool HasDisplayElements { get { return PtNo > 0 &&
			(!DisplayProp.HideCurveLine || DisplayProp.GetPointSymbol() != null); } }

		public void Draw(Graphics gfx, CrdArea crdArea)
		{ Draw(gfx, crdArea, Color.Empty); }

		public void Draw(Graphics gfx, CrdArea crdArea, Color swapColor)
		{
			if (crdArea == null)
				throw new XYCurveException(ReflectionLib.GetMethodFullName(1, "crdArea == null"));
			if (!this.DisplayProp.IsDisplayable)
				return;
			if (this.PtNo == 0) 	return;
			// A line needs at least two points. Point symbols are still drawn for a single point.
			if (!this.DisplayProp.HideCurveLine && PtNo > 1)
			{
				Color gColor = swapColor == Color.Empty ? this.DisplayProp.Color : swapColor;
				Pen gpCurve = GdiLib.CreatePen(gColor, this.DisplayProp.PenWidthMM,
					this.DisplayProp.DashStyle);
				gfx.DrawLines(gpCurve, this.GetWorldLocations(crdArea));
				gpCurve.Dispose();
			}
			for (int i = 0; i < PtNo; i++)
			{
				// A symbol set on a point overrides the curve's default symbol.
				if (this.CurvePoints[i].PointSymbol != null)
					CurvePoints[i].Draw(gfx, crdArea, CurvePoints[i].PointSymbol, swapColor);
				else
					CurvePoints[i].Draw(gfx, crdArea, this.DisplayProp.GetPointSymbol(), swapColor);
			}
		}

		#endregion		// interface methods

		#region interpolation methods

		/// <summary>
		/// Returns true if an x - Value exists for the y-value passed. Linear interpolation.
		/// </summary>
		public bool IntPolXVal(double yVal, ref double xVal)
		{
			return IntPolXVal(yVal, ref xVal, null);
		}

		/// <summary>
		/// Returns true if an x - Value exists for the y-value passed. Linear interpolation.
		/// </summary>
		public bool IntPolXVal(double yVal, ref double xVal, ErrorInfo errInfo)
		{
			List<double> xValues = this.IntPolXVals(yVal, errInfo);
			if (xValues.Count > 0)
			{
				xVal = xValues[0];
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the xValues of all segments where a xVal for the passed yVal can be found
		/// </summary>
		public List<double> IntPolXVals(double yVal, ErrorInfo errInfo)
		{
			List<double> resultXVals = new List<double>();
			if (this.PtNo == 0)
			{
				if (errInfo != null)
					errInfo.AddError("PtNo == 0");
				return resultXVals;
			}
			double xTrue = 0.0;
			double yTrue = 0.0;
			// The horizontal test line reaches one unit beyond the curve's x extent, so crossings
			// at the end points lie strictly inside it. Each segment adds its crossing, so a
			// crossing at a shared vertex can appear twice.
			double x1Segment = this.XMin - 1;
			double y1Segment = yVal;
			double x2Segment = this.XMax + 1;
			double y2Segment = yVal;
			for (int i = 0; i < this.PtNo - 1; i++)
			{
				if (MathLib.IntersectSegments(x1Segment, y1Segment, x2Segment, y2Segment,
					this.CurvePoints[i].X, this.CurvePoints[i].Y,
					this.CurvePoints[i + 1].X, this.CurvePoints[i + 1].Y,
					ref xTrue, ref yTrue))
				{
					resultXVals.Add(xTrue);
				}
			}
			if (resultXVals.Count == 0 && errInfo != null)
				errInfo.AddError("No x-values found for passed yVal = {0}", yVal);
			return resultXVals;
		}

		/// <summary>
		/// More precise intersection method using calculated spline curve
		/// </summary>
		public List<double> IntPolXVals_HighPrecision(double yVal, ErrorInfo errInfo)
		{
			List<double> resultXVals = new List<double>();
			if (this.PtNo == 0)
			{
				if (errInfo != null)
					errInfo.AddError("PtNo == 0");
				return resultXVals;
			}
			if (this.PtNo <= 2)
				return this.IntPolXVals(yVal, errInfo);
			// The curve is resampled to five times its point count along the parametrized spline.
			// If that fails, the original points are intersected instead.
			XYCurve splineCurve = this.CreateParametrizedXYCurve(5 * this.PtNo);
			XYCurve intersectXYCurve = splineCurve != null ? splineCurve : this;
			double xTrue = 0.0;
			double yTrue = 0.0;
			double x1Segment = this.XMin - 1;
			double y1Segment = yVal;
			double x2Segment = this.XMax + 1;
			double y2Segment = yVal;
			for (int i = 0; i < intersectXYCurve.PtNo - 1; i++)
			{
				if (MathLib.IntersectSegments(x1Segment, y1Segment, x2Segment, y2Segment,
					intersectXYCurve.CurvePoints[i].X, intersectXYCurve.CurvePoints[i].Y,
					intersectXYCurve.CurvePoints[i + 1].X, intersectXYCurve.CurvePoints[i + 1].Y,
					ref xTrue, ref yTrue))
				{
					resultXVals.Add(xTrue);
				}
			}
			if (resultXVals.Count == 0 && errInfo != null)
				errInfo.AddError("No x-values found for passed yVal = {0}", yVal);
			return resultXVals;
		}

		/// <summary>
		/// Returns true if an y - Value exists for the x-value passed. Linear interpolation.
		/// </summary>
		public bool IntPolYVal(double xVal, ref double yVal)
		{
			return IntPolYVal(xVal, ref yVal, null);
		}

		/// <summary>
		/// Returns true if an y - Value exists for the x-value passed. Linear interpolation.
		/// </summary>
		public bool IntPolYVal(double xVal, ref double yVal, ErrorInfo errInfo)
		{
			List<double> yValues = this.IntPolYVals(xVal, errInfo);
			if (yValues.Count > 0)
			{
				yVal = yValues[0];
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the Y Values of all segments where the passed xVal occurs
		/// </summary>
		public List<double> IntPolYVals(double xVal, ErrorInfo errInfo)
		{
			List<double> resultYVals = new List<double>();
			if (this.PtNo == 0)
			{
				if (errInfo != null)
					errInfo.AddError("PtNo == 0");
				return resultYVals;
			}
			double xTrue = 0.0, yTrue = 0.0;
			double x1Segment = xVal;
			// The vertical test line reaches one unit beyond the y extent. The first hit in point
			// order is what IntPolYVal returns.
			double y1Segment = this.YMin - 1;
			double x2Segment = xVal;
			double y2Segment = this.YMax + 1;
			for (int i = 0; i < this.PtNo - 1; i++)
			{
				if (MathLib.IntersectSegments(x1Segment, y1Segment, x2Segment, y2Segment,
					this.CurvePoints[i].X, this.CurvePoints[i].Y,
					this.CurvePoints[i + 1].X, this.CurvePoints[i + 1].Y,
					ref xTrue, ref yTrue))
				{
					resultYVals.Add(yTrue);
				}
			}
			if (resultYVals.Count == 0 && errInfo != null)
				errInfo.AddError("No y-values found for passed xVal = {0}", xVal);
			return resultYVals;
		}

		/// <summary>
		/// Interpolates Y Value with spline. This method should be used in client applications,
		/// because it is guaranteed that the results of multiple calls are consistent, e. g. equal.
		/// This does not hold for the other *YVal methods.
		/// also calculates first derivative of cubic spline.
		/// </summary>
		/// <returns>true if interpolation successful</returns>
		public bool CalcYVal(double xVal, bool initSplineForEachCall, ref double yVal)
		{
			double firstDerivative = 0.0;
			return this.CalcYVal(xVal, initSplineForEachCall, false,
				ref yVal, ref firstDerivative, null);
		}

		public bool CalcYVal(double xVal, bool initSplineForEachCall, ref double yVal, ErrorInfo errInfo)
		{
			double firstDerivative = 0.0;
			return this.CalcYVal(xVal, initSplineForEachCall, false,
				ref yVal, ref firstDerivative, errInfo);
		}

		public bool CalcYVal(double xVal, bool initSplineForEachCall, bool calcFirstDerivative,
			ref double yVal, ref double firstDerivative, ErrorInfo errInfo)
		{
			if (this.PtNo == 0)
			{
				if (errInfo != null)
					errInfo.AddError("PtNo == 0");
				return false;
			}
			if (this.PtNo == 1)
			{
				if (this.CurvePoints[0].X == xVal)
				{
					yVal = this.CurvePoints[0].Y;
					return true;
				}
				else
				{
					if (errInfo != null)
						errInfo.AddError("PtNo == 1 but X(0) != xVal");
					return false;
				}
			}
			if (initSplineForEachCall && !this.InitSpline())
			{
				if (errInfo != null)
					errInfo.AddError("InitSpline failed");
				return false;
			}
			// Without initSplineForEachCall, InitSpline must have succeeded earlier. Otherwise
			// this branch fails.
			if (m_Spline == null)
			{
				if (errInfo != null)
					errInfo.AddError("m_Spline == null");
				return false;
			}
			// There is no extrapolation: xVal must lie between the first and last point. The range
			// is taken from point order, not from XMin and XMax.
			if (this.CurvePoints[0].X <= xVal && this.CurvePoints[this.PtNo - 1].X >= xVal)
			{
				int retVal = m_Spline.CalcSplinePt(xVal, ref yVal, calcFirstDerivative);
				firstDerivative = calcFirstDerivative ? m_Spline.FirstDerivative : 0.0;
				if (retVal != 0 && errInfo != null)
					errInfo.AddError("m_Spline.EvalSpline: retVal != {0}", retVal);
				return retVal == 0;
			}
			else
			{
				if (errInfo != null)
				{
					if (xVal < this.CurvePoints[0].X)
						errInfo.AddError("supplied xVal out of range: xVal({0}) < X(0)({1})",
							xVal, this.CurvePoints[0].X);
					else
						errInfo.AddError("supplied xVal out of range: xVal({0}) > X(PtNo-1)({1})",
							xVal, this.CurvePoints[this.PtNo - 1].X);
				}
				return false;
			}
		}

		/// <summary>
		/// Initializes the spline with curvePtsX and curvePtsY,
		/// optionally after sorting the curve points by ascending x.
		/// </summary>
		/// <returns>Needs to be called at least once to inialize CalcYVal</returns>
		public bool InitSpline(bool sortXAsc)
		{
			if (sortXAsc) CurvePoints.SortByX(true);
			return InitSpline();
		}

		public bool InitSpline()
		{
			double[] xArray = new double[PtNo];
			double[] yArray = new double[PtNo];
			int i;
			for (i = 0; i < PtNo; i++)
			{
				xArray[i] = CurvePoints[i].X;
				yArray[i] = CurvePoints[i].Y;
			}
			CurveFitCalcSpline spline = new CurveFitCalcSpline();
			if (spline.Init(PtNo, xArray, yArray) == 0)
			{
				m_Spline = spline;
				return true;
			}
			else
			{
				m_Spline = null;
				return false;
			}
		}

		/// <summary>
		/// Use this method rarely. Normaly use CalcYVal method.
		/// </summary>
		/// <param name="xVal"></param>
		/// <param name="yVal"></param>
		/// <returns></returns>
		public bool IntPolYValCubicSpline(
			double xVal, ref double yVal, ErrorInfo errInfo = null)
		{
			if (this.PtNo == 0)
			{
				if (errInfo != null)
					errInfo.AddError("PtNo == 0");
				return false;
			}
			if (this.PtNo == 1)
			{
				if (this.CurvePoints[0].X == xVal)
				{
					yVal = this.CurvePoints[0].Y;
					return true;
				}
				else
				{
					if (errInfo != null)
						errInfo.AddError("PtNo == 1 but CurvePoints[0].X != xVal");
					return false;
				}
			}
			if (this.CurvePoints[0].X <= xVal && this.CurvePoints[this.PtNo - 1].X >= xVal)
			{
				int retVal = MathLib.InterpolateCubicSplinePt(this.PtNo,
					this.CurvePtsX, this.CurvePtsY, xVal, ref yVal);
				if (retVal != 0 && errInfo != null)
					errInfo.AddError("MathLib.InterpolateCubicSplinePt: retVal == {0}", retVal);
				return retVal == 0;
			}
			else
			{
				if (errInfo != null)
				{
					if (xVal < this.CurvePoints[0].X)
						errInfo.AddError("supplied xVal out of range: xVal({0}) < CurvePoints[0].X({1})",
							xVal, this.CurvePoints[0].X);
					else
						errInfo.AddError("supplied xVal out of range: xVal({0}) > CurvePoints[PtNo-1]({1})",
							xVal, this.CurvePoints[this.PtNo - 1].X);
				}
				return false;
			}
		}


		/// <summary>
		/// Extends the whole curve by adding a curve point with smallest x - Value.
		/// This new smallest x-Value is calculated by extending a straight line quit
		/// equal the slope of the first two points of the curve.
		/// </summary>
		/// <param name="newYVal"></param>
		/// <returns></returns>
		public XYCurvePoint ExtendLeft_ByY(double newYVal)
		{
			if (this.PtNo > 1)
			{
				// The slope comes from the first two points. The point is added only when newYVal
				// lies beyond the first point in the direction that line extends. A slope of zero
				// or NaN adds nothing.
				double slope = (CurvePoints[1].Y - CurvePoints[0].Y) /
					(CurvePoints[1].X - CurvePoints[0].X);
				if ((slope > 0 && newYVal < CurvePoints[0].Y) ||
					(slope < 0 && newYVal > CurvePoints[0].Y))
				{
					// For example, with points (2,4) and (3,6) the slope is 2, so a newYVal of 0
					// gives x = 2 - 4/2 = 0.
					double newXVal = CurvePoints[0].X - (CurvePoints[0].Y - newYVal) / slope;
					return AddCurvePoint_ByXMin(newXVal, newYVal);
				}
			}
			return null;
		}

		public XYCurvePoint ExtendLeft_ByX(double newXVal)
		{
			if (this.PtNo > 1)
			{
				if (newXVal < CurvePoints[0].X && CurvePoints[0].X < CurvePoints[1].X)
				{
					double slope = (CurvePoints[1].Y - CurvePoints[0].Y)
						/ (CurvePoints[1].X - CurvePoints[0].X);
					double newYVal = CurvePoints[0].Y - (CurvePoints[0].X - newXVal) * slope;
					return AddCurvePoint_ByXMin(newXVal, newYVal);
				}
			}
			return null;
		}

		public XYCurvePoint ExtendRight_ByY(double newYVal)
		{
			if (this.PtNo > 1)
			{
				int lastIndex = this.PtNo - 1;
				double slope = (CurvePoints[lastIndex].Y - CurvePoints[lastIndex - 1].Y) /
					(CurvePoints[lastIndex].X - CurvePoints[lastIndex - 1].X);
				if ((slope > 0 && newYVal > CurvePoints[lastIndex].Y) ||
					(slope < 0 && newYVal < CurvePoints[lastIndex].Y))
				{
					double newXVal = CurvePoints[lastIndex].X + (newYVal - CurvePoints[lastIndex].Y) / slope;
					return AddCurvePoint_ByXMax(newXVal, newYVal);
				}
			}
			return null;
		}

		public XYCurvePoint ExtendRight_ByX(double newXVal)
		{
			return ExtendRight_ByX(newXVal, 1, this.GetEndSlope());
		}

		/// <summary>
		/// Extends the whole curve by adding a curve point with highest x - Value.
		/// This new highest x-Value is calculated by extending a straight line quit
		/// equal the slope of the last two points of the curve.
		/// </summary>
		public XYCurvePoint ExtendRight_ByX(double newXVal, int intervalNo, double endSlope)
		{
			// The extension is split into intervalNo equal steps, each continuing from the new
			// last point with the same slope. A value of zero is treated as one step.
			if (intervalNo == 0) intervalNo = 1;
			if (this.PtNo > 1 && !Double.IsNaN(endSlope) && newXVal > this.LastCurvePoint.X)
			{
				double xInterval = (newXVal - this.LastCurvePoint.X) / intervalNo;
				double newYVal;
				for (int i = 0; i < intervalNo; i++)
				{
					// value: y + b * x for smooth transition
					newYVal = this.LastCurvePoint.Y + xInterval * endSlope;
					this.AddCurvePoint_ByXMax(this.LastCurvePoint.X + xInterval, newYVal);
				}
				return this.LastCurvePoint;
			}
			return null;
		}
		
		public double GetStartSlope()
		{
			if (PtNo > 1)
			{
				if (CurvePoints[1].X > CurvePoints[0].X)
					return (CurvePoints[1].Y - CurvePoints[0].Y)
						/ (CurvePoints[1].X - CurvePoints[0].X);
				else if (CurvePoints[1].X == CurvePoints[0].X)
					return CurvePoints[1].Y < CurvePoints[0].Y ?
						double.NegativeInfinity : double.PositiveInfinity;
			}
			return double.NaN;
		}

		public double GetEndSlope()
		{
			if (PtNo > 1)
			{
				int lastIndex = PtNo - 1;
				if (CurvePoints[lastIndex].X > CurvePoints[lastIndex - 1].X)
					return (CurvePoints[lastIndex].Y - CurvePoints[lastIndex - 1].Y) /
						(CurvePoints[lastIndex].X - CurvePoints[lastIndex - 1].X);
				else if (CurvePoints[lastIndex].X == CurvePoints[lastIndex - 1].X)
					return CurvePoints[lastIndex].Y < CurvePoints[lastIndex - 1].Y ?
						double.NegativeInfinity : double.PositiveInfinity;
			}
			return double.NaN;
		}

		public float GetStartSlopeWorld(CrdArea crdArea)
		{
			if (PtNo > 1)
				return XYPointBase.GetSlopeWorld(CurvePoints[0], CurvePoints[1], crdArea);
			return float.NaN;
		}

		public float GetStartAngleWorld(CrdArea crdArea)
		{
			float startSlope = GetStartSlopeWorld(crdArea);
			if (float.IsNaN(startSlope))
				return 0;
			else if (float.IsNegativeInfinity(startSlope))
				return -90;
			else if (float.IsPositiveInfinity(startSlope))
				return 90;
			// The world slope is converted to degrees in -90 to 90. An undefined slope gives 0.
			return (float)(Math.Atan(startSlope) / Math.PI * 180);
		}

		public float GetEndSlopeWorld(CrdArea crdArea)
		{
			if (PtNo > 1)
				return XYPointBase.GetSlopeWorld(CurvePoints[PtNo - 2], CurvePoints[PtNo - 1], crdArea);
			return float.NaN;
		}

		public float GetEndAngleWorld(CrdArea crdArea)
		{
			float endSlope = GetEndSlopeWorld(crdArea);
			if (float.IsNaN(endSlope))
				return 0;
			else if (float.IsNegativeInfinity(endSlope))
				return -90;
			else if (float.IsPositiveInfinity(endSlope))
				return 90;
			return (float)(Math.Atan(endSlope) / Math.PI * 180);
		}

		/// <summary>
		/// Compares two curves, and identifies points, where both have xValQ
		/// common. This method is usefull to find the common parts of two curves,
		/// when fitting one curve at another.
		/// </summary>
		public List<XYValue> GetCommonXYValues(XYCurve compareCurve)
		{
			List<XYValue> resultList = new List<XYValue>();
			if (this.PtNo == 0 || compareCurve.PtNo == 0)
				return resultList;
			// With a single comparison point, only this curve's first point is returned, without
			// an x-range check.
			if (compareCurve.PtNo == 1)
			{
				resultList.Add(new XYValue(this.CurvePoints[0].X, this.CurvePoints[0].Y));
				return resultList;
			}
			// A fresh spline is built because the end values below come from CalcYVal without
			// re-initialisation.
			if (!this.InitSpline())
				return resultList;
			double xMin = Math.Max(this.XMin, compareCurve.XMin);
			double xMax = Math.Min(this.XMax, compareCurve.XMax);
			if (xMax <= xMin)
				return resultList;
			double yVal = 0;
			if (this.CalcYVal(xMin, false, ref yVal))
				resultList.Add(new XYValue(xMin, yVal));
			for (int i = 0; i < this.PtNo; i++)
			{
				if (this.CurvePoints[i].X > xMin && this.CurvePoints[i].X < xMax)
					resultList.Add(new XYValue(this.CurvePoints[i].X, this.CurvePoints[i].Y));
			}
			if (this.CalcYVal(xMax, false, ref yVal))
				resultList.Add(new XYValue(xMax, yVal));
			return resultList;
		}

		// Peak methods

		public bool PeakExists
		{
			get
			{
				double endSlope = this.GetEndSlope();
				// A peak needs a rising start (strictly positive) and a non-rising end. Vertical
				// or undefined end slopes are excluded.
				if (Double.IsNaN(endSlope) || Double.IsInfinity(endSlope) || endSlope > 0)
					return false;
				double startSlope = this.GetStartSlope();
				if (Double.IsNaN(startSlope) || Double.IsInfinity(startSlope) || startSlope <= 0)
					return false;
				return true;
			}
		}

		/// <summary>
		/// Calculates max value of a xy - curve - depending on the fact that xy-curves
		/// can have an ascending part, a peak, and a descending part or, reverse.
		/// For a numerical solution, the peak is searched on the spline in the
		/// neighbourhood of the maximal curve point, with a step width that is reversed
		/// and reduced each time the curve value does not rise any more.
		/// </summary>
		public bool GetPeak(ref double xPeak, ref double yPeak)
		{
			// returns false if no points in curve
			if (this.PtNo == 0) return false;
			if (this.PtNo == 1)
			{
				xPeak = this.CurvePoints[0].X;
				yPeak = this.CurvePoints[0].Y;
			}
			else if (this.PtNo == 2)
			{
				if (this.CurvePoints[0].Y > this.CurvePoints[1].Y)
				{
					xPeak = this.CurvePoints[0].X;
					yPeak = this.CurvePoints[0].Y;
				}
				else
				{
					xPeak = this.CurvePoints[1].X;
					yPeak = this.CurvePoints[1].Y;
				}
			}
			else
			{
				int curvePtMaxIndex = this.YMaxIndex;
				// A maximum at either end cannot be bracketed by neighbours, so the end point
				// itself is returned without spline refinement.
				if (curvePtMaxIndex == 0 || curvePtMaxIndex == this.PtNo - 1)
				{
					xPeak = this.CurvePoints[curvePtMaxIndex].X;
					yPeak = this.CurvePoints[curvePtMaxIndex].Y;
				}
				else
				{
					int prevIndex = curvePtMaxIndex - 1;
					if (prevIndex < 0) prevIndex = 0;
					int nextIndex = prevIndex + 2;
					if (nextIndex >= this.PtNo) nextIndex = this.PtNo - 1;
					int indexStep = 0;
					double xPeakTest = (this.CurvePoints[nextIndex].X - this.CurvePoints[prevIndex].X) / 10;
					double xEpsilon = xPeakTest / 1000;
					double xCurrent = this.CurvePoints[prevIndex].X;
					double yCurrent = this.CurvePoints[prevIndex].Y;
					double yPeakTest = 0;
					// The spline is rebuilt here because the search calls CalcYVal with
					// initSplineForEachCall = false. Without this call, a stale or missing
					// m_Spline would be used.
					if (!this.InitSpline()) return false;
					// Hill-climb on the spline starting at the point before the maximum point. The
					// step starts at a tenth of the span from prevIndex to nextIndex (two
					// segments). Each time y stops rising, the step reverses and shrinks tenfold,
					// until it is at most a thousandth of the initial step or 501 steps have run.
					// Example: a span of 4 gives a first step of 0.4, then -0.04, then 0.004,
					// stopping once the step is at most 0.0004.
					do
					{
						xCurrent += xPeakTest;
						if (!this.CalcYVal(xCurrent, false, ref yPeakTest)) return false;
						// A step that does not raise y is still taken. xCurrent stays at the
						// probed position, and the next, smaller reversed step searches back from
						// there.
						if (yPeakTest <= yCurrent)
						{
							if (Math.Abs(xPeakTest) <= xEpsilon)	break;
							xPeakTest = -xPeakTest / 10;
						}
						yCurrent = yPeakTest;
						indexStep++;
					}
					while (indexStep <= 500);
					xPeak = xCurrent;
					yPeak = yCurrent;
				}
			}
			return true;
		}

		public string MkClipStrRounded(UnitValueConverter xValueConverter,
			UnitValueConverter yValueConverter,
			string columnSeparator, string newLine)
		{
			StringBuilder outStr = new StringBuilder(80);
			XYCurvePoint xyCurvePoint = null;
			for (int i = 0; i < CurvePoints.Count; i ++)
			{
				xyCurvePoint = CurvePoints[i];
				outStr.AppendFormat("{0}{1}{2}{3}",
					ConvLib.MkString(xValueConverter.ToUnitValue(xyCurvePoint.X),
					xValueConverter.UnitRound),
					columnSeparator,
					ConvLib.MkString(yValueConverter.ToUnitValue(xyCurvePoint.Y),
					yValueConverter.UnitRound),
					newLine);
			}
			// The trailing newLine after the last row is trimmed, so the text ends on the last
			// value.
			if (outStr.Length > 0)
				outStr.Length -= newLine.Length;
			return outStr.ToString();
		}

		public string MkClipStrMaxDecimal(UnitValueConverter xValueConverter,
			UnitValueConverter yValueConverter, int maxDecimalPosition,
			string columnSeparator, string newLine)
		{
			StringBuilder outStr = new StringBuilder(80);
			XYCurvePoint xyCurvePoint = null;
			for (int i = 0; i < this.CurvePoints.Count; i ++)
			{
				xyCurvePoint = this.CurvePoints[i];
				outStr.Append(String.Format("{0}{1}{2}{3}",
					ConvLib.DoubleToStringMaxDecimal(xValueConverter.ToUnitValue(xyCurvePoint.X), maxDecimalPosition),
					columnSeparator,
					ConvLib.DoubleToStringMaxDecimal(yValueConverter.ToUnitValue(xyCurvePoint.Y), maxDecimalPosition),
					newLine));
			}
			if (outStr.Length > 0)
				outStr.Length -= newLine.Length;
			return outStr.ToString();
		}

		/// <summary>
		/// Intersects the xy-curve with the straight line through the two passed points.
		/// </summary>
		/// <returns></returns>
		public bool IntersectStraightLine(
			double x1Line, double y1Line, double x2Line, double y2Line,
			ref int intersectNo, ref double[] intersectX, ref double[] intersectY)
		{
			int[] indexArray = null;
			return MathLib.IntersectArray_StraightLine(
				this.PtNo, this.CurvePtsX, this.CurvePtsY,
				x1Line, y1Line, x2Line, y2Line,
				ref intersectNo, ref intersectX, ref intersectY, ref indexArray);
		}

		/// <summary>
		/// intersects given pot-function with the xy-curve points
		/// The first intersection point is retured [ y = aFact * x to the power pot + bShift]
		/// </summary>
		public bool IntersectEquation(double aFact, double bShift, double pot,
			ref double intersectX, ref double intersectY)
		{
			// The power function is sampled at 100 evenly spaced x values over the curve's range.
			// The last value is set explicitly to XMax to avoid accumulated rounding. Only
			// crossings inside that range can be found.
			double delta = (this.XMax - this.XMin) / 99;
			double[] x = new double[100];
			double[] y = new double[100];
			x[0] = this.XMin;
			for (int i = 1; i < 99; i++)
				x[i] = x[i - 1] + delta;
			x[99] = this.XMax;
			for (int i = 0; i < 100; i++)
				y[i] = aFact * Math.Pow(x[i], pot) + bShift;
			List<double> intersectXList = new List<double>();
			List<double> intersectYList = new List<double>();
			List<int> intersectIndexAList = new List<int>();
			List<int> intersectIndexBList = new List<int>();
			if (MathLib.IntersectArray_Array(this.PtNo, this.CurvePtsX, this.CurvePtsY,
				100, x, y, intersectXList, intersectYList,
				intersectIndexAList, intersectIndexBList))
			{
				// The first intersection found by MathLib is taken. The lists are read only after
				// it reports success.
				intersectX = intersectXList[0];
				intersectY = intersectYList[0];
				return true;
			}
			return false;
		}

		/// <summary>
		/// first intersection point is returned by x/y pointer
		/// </summary>
		/// <param name="compareXYCurve"></param>
		/// <param name="intersectX"></param>
		/// <param name="intersectY"></param>
		/// <returns></returns>
		public bool IntersectXYCurve(XYCurve compareXYCurve, ref double intersectX, ref double intersectY)
		{
			int unused = 0;
			return IntersectXYCurve(compareXYCurve, ref intersectX, ref intersectY, ref unused);
		}

		/// <summary>
		/// first intersection point is returned by x/y pointer
		/// </summary>
		/// <param name="compareXYCurve"></param>
		/// <param name="intersectX"></param>
		/// <param name="intersectY"></param>
		/// <param name="intersectIndex"></param>
		/// <returns></returns>
		public bool IntersectXYCurve(XYCurve compareXYCurve, ref double intersectX,
			ref double intersectY, ref int intersectIndex)
		{
			List<double> intersectXList = new List<double>();
			List<double> intersectYList = new List<double>();
			List<int> intersectIndexAList = new List<int>();
			List<int> intersectIndexBList = new List<int>();
			if (MathLib.IntersectArray_Array(this.PtNo, this.CurvePtsX, this.CurvePtsY,
				compareXYCurve.PtNo, compareXYCurve.CurvePtsX, compareXYCurve.CurvePtsY,
				intersectXList, intersectYList, intersectIndexAList, intersectIndexBList))
			{
				intersectX = intersectXList[0];
				intersectY = intersectYList[0];
				intersectIndex = intersectIndexAList[0];
				return true;
			}
			return false;
		}
		
		public bool IntersectXYArray(XYArray compareXYArray, ref double intersectX, ref double intersectY)
		{
			int unused = 0;
			return IntersectXYArray(compareXYArray, ref intersectX, ref intersectY, ref unused);
		}

		public bool IntersectXYArray(XYArray compareXYArray, ref double intersectX, ref double intersectY, ref int intersectIndex)
		{
			List<double> intersectXList = new List<double>();
			List<double> intersectYList = new List<double>();
			List<int> intersectIndexAList = new List<int>();
			List<int> intersectIndexBList = new List<int>();
			if (MathLib.IntersectArray_Array(this.PtNo, this.CurvePtsX, this.CurvePtsY,
				compareXYArray.Length, compareXYArray.XArray, compareXYArray.YArray,
				intersectXList, intersectYList, intersectIndexAList, intersectIndexBList))
			{
				intersectX = intersectXList[0];
				intersectY = intersectYList[0];
				intersectIndex = intersectIndexAList[0];
				return true;
			}
			return false;
		}

		#endregion		// interpolation methods

		#region debug

		public string ToDebugString()
		{
			StringBuilder sb = new StringBuilder(80);
			for (int i = 0; i < PtNo; i++)
				sb.AppendFormat("i={0}: x = {1}; y = {2}\n", i, CurvePoints[i].X, CurvePoints[i].Y);
			// Trim removes only the trailing '\n' separator, leaving the inner line breaks.
			return sb.ToString().Trim('\n');
		}

		#endregion

		#region XmlIO methods

		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Persisted attributes such as FormatStyle are written first, then DisplayProp and
				// CurvePoints as child elements that FromXml reads by the same names.
				XmlLib.WriteObjectToXmlElement(this, xElement);
				DisplayProp.ToXml(XmlLib.AddChildElement(xElement, "DisplayProp"));
				CurvePoints.ToXml(XmlLib.AddChildElement(xElement, "CurvePoints"), "CurvePoint");
			}
			catch (XYCurveException) { throw; }
			catch (Exception ex) { throw new XYCurveException(ex); }
		}

		public void FromXml(XmlElement xElement)
		{
			// A missing element leaves the curve untouched rather than clearing it.
			if (xElement == null)
				return;
			try
			{
				// FromXml adds to the existing state without clearing it first, so it is expected
				// to be called on a new curve, as CloneObjectGraph does.
				XmlLib.InitObjectFromXmlElement(this, xElement);
				DisplayProp.FromXml(XmlLib.GetChildElement(xElement, "DisplayProp"));
				CurvePoints.FromXml(XmlLib.GetChildElement(xElement, "CurvePoints"), "CurvePoint");
			}
			catch (XYCurveException) { throw; }
			catch (Exception ex) { throw new XYCurveException(ex); }
		}

		#endregion
	}
}
