/*
 * Holds a cubic B-spline fit as a sorted list of vertical knot lines plus coefficients, which can
 * be sampled into a scaled curve, edited interactively, drawn and saved to XML. The knot list is
 * the shared state: CalcXYFitCurve expands it through BSplineKnotArray and passes it with Coeffs
 * to CurveFitCalcBSpline, while the add, shift and delete methods change it. The first and last
 * knots bound the curve's X range and are skipped by hit testing and drawing, so only interior
 * knots can be picked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Function library for BSpline calculation.
    /// </summary>
    class CurveFitDefBSpline : GraphicsBase, ICurveFitDef, IXmlIO
	{
		public const int MinCurvePtNo = 4;

		public CurveFitDefBSpline()
		{
		}

		private double[] m_Coeffs;
		[Persist]
		public double[] Coeffs { get { return m_Coeffs; } set { m_Coeffs = value; } }

		// BSpline Knots.
		private XYLineCollection m_BSplineKnots = new XYLineCollection();
		public XYLineCollection BSplineKnots { get { return m_BSplineKnots; } }
		public double[] BSplineKnotArray
		{
			get
			{
				// With fewer than two knots there is no range, so an empty knot vector is
				// returned.
				if (BSplineKnots.Count < 2)
				{
					return new double[0]; // EMPTY 
				}
				// Each end knot appears four times, which is three extra copies per end. For knots
				// 0, 5, 10 the result is 0,0,0,0,5,10,10,10,10.
				double[] knotArray = new double[BSplineKnots.Count + 2 * 3];

				int knotArrayMaxInd = BSplineKnots.Count - 1;

				// First 4 knots = first knot, last 4 knots = last knot. 
				for (int i = 0; i < 4; i++)
				{
					int n1 = knotArrayMaxInd + 3 + i;
					
					knotArray[i]  = BSplineKnots[0].LinePos;
					knotArray[n1] = BSplineKnots[BSplineKnots.Count - 1].LinePos;
				}

				// Center knots.
				for (int i = 4; i <= knotArrayMaxInd + 2; i++)
				{
					knotArray[i]  = BSplineKnots[i - 3].LinePos;
				}
				return knotArray;
			}
		}
		public void SetBSplineKnots(double[] knots)
		{
			BSplineKnots.Clear();
			// Reverses BSplineKnotArray by dropping three repeated values at each end, so the
			// nine-value example gives back 0, 5, 10. An array of six or fewer values leaves the
			// list empty.
			for (int ind = 3; ind < knots.Length - 3; ind++)
			{
				BSplineKnots.Add(new XYLine(ShapeOrientation.Vertical, knots[ind]));
			}
		}
		/// <summary> Return interior knot number of BSpline-Curve. </summary>
		public int InteriorKnotNumber
		{
			get
			{
				if (BSplineKnots.Count <= 2)
				{
					return 0;
				}
				return (BSplineKnots.Count - 2);
			}
		}
		public double XMin
		{ 
			get
			{
				if (BSplineKnots.Count <= 0)
				{
					return 0.0;
				}
				return BSplineKnots[0].LinePos;
			}
		}
		public double XMax
		{
			get
			{
				if (BSplineKnots.Count <= 0)
				{
					return 0.0;
				}
				return BSplineKnots[BSplineKnots.Count - 1].LinePos;
			}
		}
		public XYCurve CalcXYFitCurve(double xFact, double yFact, int fitPtNo)
		{
			// A zero scale factor is treated as 1 so the output is not collapsed onto an axis.
			if (xFact == 0.0)
			{
				xFact = 1.0;
			}
			if (yFact == 0.0)
			{
				yFact = 1.0;
			}
			try
			{

				XYCurve fitCurve = new XYCurve();

				// Sampling and evaluation use base units, and the scale factors are applied only
				// to the stored points.
				double[] xlocs = MathLib.GetIntervalArray(XMin, XMax, fitPtNo);
				double[] yvals = new double[fitPtNo];
				for (int ind = 0; ind < fitPtNo; ind++)
				{
					// A nonzero code from the evaluator, or any exception, yields null for the
					// whole curve instead of a partial one.
					int retErr = CurveFitCalcBSpline.CalcBSplinePt(BSplineKnotArray, Coeffs, xlocs[ind], ref yvals[ind]);
					if (retErr != 0)
					{
						return null;
					}
					// Add scaled point.
					fitCurve.AddCurvePoint(xlocs[ind] * xFact, yvals[ind] * yFact);
				}
				return fitCurve;
			}
			catch
			{
				return null;
			}
		}

		// Find ...
		public bool FindElementFromXY(CrdArea crdArea, float worldPosX, float worldPosY, ObjectSelector objSelector)
		{
			// First and last line not found.
			for (int ind = 1; ind < BSplineKnots.Count - 1; ind++)
			{
				// Stops at the first hit, so at most one knot is added to the selector.
				if (BSplineKnots[ind].FindFromXY(crdArea, worldPosX, worldPosY))
				{
					objSelector.FoundObjects.Add(BSplineKnots[ind]);
					return true;
				}
			}
			return false;
		}
		public bool FindElementFromBox(CrdArea crdArea, RectangleWorld rectWorld, ObjectSelector objSelector)
		{
			// First and last line not found.
			for (int ind = 1; ind < BSplineKnots.Count - 1; ind++)
			{
				if (BSplineKnots[ind].FindFromBox(crdArea, rectWorld))
				{
					objSelector.FoundObjects.Add(BSplineKnots[ind]);
				}
			}
			// Also true when FoundObjects already held objects before this call.
			return (objSelector.FoundObjects.Count > 0);
		}

		// Add ...
		public object AddElementFromXY(CrdArea crdArea, float worldPosX, float worldPosY, int maxElementNo)
		{
			// The limit can come from GetMaxInteriorKnotNumber.
			if (this.InteriorKnotNumber >= maxElementNo)
			{
				return null; // EMPTY - Max knot number reached
			}
			// Between first and last
			if (worldPosX <= BSplineKnots[0].GetWorldLinePos(crdArea))
			{
				return null;
			}
			if (worldPosX >= BSplineKnots[BSplineKnots.Count - 1].GetWorldLinePos(crdArea))
			{
				return null;
			}
			// The Y test uses the lower world extent of the first knot and the upper world extent
			// of the last knot.
			if (worldPosY <= BSplineKnots[0].GetWorldMin(crdArea))
			{
				return null;
			}
			if (worldPosY >= BSplineKnots[BSplineKnots.Count - 1].GetWorldMax(crdArea))
			{
				return null;
			}

			// Converts back to base units so the new LinePos matches the units of the other knots.
			double basePosX = crdArea.XAx.WorldToBaseUnit(worldPosX);
			XYLine addObject = new XYLine(ShapeOrientation.Vertical, basePosX);
			BSplineKnots.Add(addObject);
			// Keeps positions ascending, because XMin, XMax and BSplineKnotArray treat index 0 and
			// Count-1 as the ends.
			BSplineKnots.SortByLinePos(true);	// Sort after add! 
			return addObject;
		}

		// Shift ...
		public void ShiftElement(object shiftObject, CrdArea crdArea, float worldShiftX, float worldShiftY)
		{
			if (shiftObject is XYLine)
			{
				XYLine shiftLine = (XYLine)shiftObject;

				float worldPosX = shiftLine.GetWorldLinePos(crdArea) + worldShiftX;
				// Between first and last
				if (worldPosX > BSplineKnots[0].GetWorldLinePos(crdArea)
				&&  worldPosX < BSplineKnots[BSplineKnots.Count - 1].GetWorldLinePos(crdArea))
				{
					// A shift that would reach or pass an end knot is ignored without notice.
					shiftLine.LinePos = crdArea.XAx.WorldToBaseUnit(worldPosX);
					// Sort after shift! 
					BSplineKnots.SortByLinePos(true);
				}
			}
		}

		// Delete ...
		public bool DeleteElement(object deleteObject)
		{
			if (deleteObject is XYLine)
			{
				XYLine deleteLine = (XYLine)deleteObject;

				// Returns false for objects that are not XYLine or are not in the list.
				if (BSplineKnots.Contains(deleteLine))
				{
					BSplineKnots.Remove(deleteLine);
					return true;
				}
			}
			return false;
		}

		// ICurveFitDef.
		public void ChangeFitDef(double xFact, double yFact)
		{
			foreach (XYLine line in BSplineKnots)
			{
				// Knot positions scale by xFact and coefficients by yFact. With xFact 2, a knot at
				// 5 moves to 10. Unlike CalcXYFitCurve, zero factors are not replaced here.
				line.LinePos = line.LinePos * xFact;
			}
			if (m_Coeffs != null)
			{
				for (int ind = 0; ind < m_Coeffs.Length; ind++)
				{
					m_Coeffs[ind] *= yFact;
				}
			}
		}
		private DisplayProperties m_DisplayProp = new DisplayProperties();
		public DisplayProperties DisplayProp
		{
			get { return m_DisplayProp; } 
			set	{ m_DisplayProp = value; }
		}
		public void Draw(Graphics gfx, CrdArea crdArea)
		{
			Draw(gfx, crdArea, Color.Empty);
		}
		public void Draw(Graphics gfx, CrdArea crdArea, Color swapColor)
		{
			if (crdArea == null)
			{
				throw new XYCurveException(ReflectionLib.GetMethodFullName(1, "crdArea == null"));
			}
			if (!DisplayProp.IsDisplayable)
			{
				return;
			}
			// First and last line not displayed.
			for (int ind = 1; ind < BSplineKnots.Count - 1; ind++)
			{
				// The two-argument overload passes Color.Empty as swapColor.
				BSplineKnots[ind].Draw(gfx, crdArea, DisplayProp, swapColor);
			}
		}

		// XmIO.
		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Writes the object's persisted properties first, then the knots go into a child
				// "BSplineKnots" element.
				XmlLib.WriteObjectToXmlElement(this, xElement);
				BSplineKnots.ToXml(XmlLib.AddChildElement(xElement, "BSplineKnots"), "BSplineKnot");
			}
			catch (CurveFitException)
			{
				// A CurveFitException is rethrown unchanged, and any other exception is wrapped in
				// one.
				throw;
			}
			catch (Exception exc)
			{
				throw new CurveFitException(exc);
			}
		}
		public void FromXml(XmlElement xElement)
		{
			if (xElement == null)
			{
				// A null element leaves the current definition unchanged.
				return;
			}
			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				BSplineKnots.FromXml(XmlLib.GetChildElement(xElement, "BSplineKnots"), "BSplineKnot");
			}
			catch (CurveFitException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new CurveFitException(exc);
			}
		}

		// Static functions.
		public static int GetMaxInteriorKnotNumber(int curvePtNo)
		{
			if (curvePtNo <= MinCurvePtNo)
			{
				return 0;
			}
			// For 10 curve points this gives 6 interior knots, and 4 or fewer points give 0.
			return curvePtNo - CurveFitDefBSpline.MinCurvePtNo;    // Knot number = pointNo - 4 (Order of BSpline-Spline = 4).
		}
	}
}
