namespace ZennoRen.NLib.Common
{
	using System;
	using System.Xml;
	using System.Collections.Generic;
	using System.Drawing;

	/// <summary>
	/// Represents the curve fit control element for a spline curve.
	/// </summary>
	internal class CurveFitDefSpline : GraphicsBase, ICurveFitDef, IXmlIO
	{
		#region Data Members
		/// <summary>
		/// A spline need as minimun 2 points (alias supporting points)
		/// </summary>
		public const int MinCurvePtNo = 2;
		#endregion

		#region No Parameter Constructors
		public CurveFitDefSpline()
		{
		}
		#endregion

		#region SplinePoints
		
		private XYCurvePointCollection m_SplinePoints = new XYCurvePointCollection();

		/// <summary>
		/// Gets the collection of spline points.
		/// </summary>
		public XYCurvePointCollection SplinePoints
		{
			get { return m_SplinePoints; }
		}

		/// <summary>
		/// Gets the number of spline points.
		/// </summary>
		public int SplinePtNo
		{
			get { return this.SplinePoints.Count; }
		}

		/// <summary>
		/// Gets the spline points as 1 dimension array of doubles.
		/// </summary>
		public double[] SplinePointsX
		{
			get
				{
				// X and Y arrays are rebuilt on every read, so callers should cache them inside
				// loops.
				double[] arr = new double[this.SplinePoints.Count];
				for(int i = 0; i < this.SplinePoints.Count; i++)
					arr[i] = this.SplinePoints[i].X;
				return arr;
				}
		}

		/// <summary>
		/// Gets the spline points Y values as a 1 dimension array of doubles.
		/// </summary>
		public double[] SplinePointsY
		{
			get
				{
				double[] arr = new double[this.SplinePoints.Count];
				for(int i = 0; i < this.SplinePoints.Count; i++)
					arr[i] = this.SplinePoints[i].Y;
				return arr;
				}
		}

		/// <summary>
		/// Method sets the given values (double arrays) as the fixed spline points.
		/// </summary>
		/// <param name="xValues">X values of the 2 dimension curve.</param>
		/// <param name="yValues">Y values of the 2 dimension curve.</param>
		public void SetSplinePoints(double[] xValues, double[] yValues)
		{
			this.SplinePoints.Clear();
			// The y array must be at least as long as the x array. The points are stored in the
			// given order and are not sorted here.
			for (int ptIndex = 0; ptIndex < xValues.Length; ptIndex++)
				this.SplinePoints.Add(new XYCurvePoint(xValues[ptIndex], yValues[ptIndex]));
		}

		/// <summary>
		/// Gets the x minimum value from all spline support points
		/// </summary>
		public double XMin
		{ get { return this.SplinePoints[0].X; } }

		/// <summary>
		/// Gets the x maximum value from all spline support points
		/// </summary>
		public double XMax
		{ get { return this.SplinePoints[this.SplinePoints.Count - 1].X; } }
		#endregion

		#region CalcCurve
	
		/// <summary>
		/// Calculates the fit curve from the mapping spline points.
		/// </summary>
		/// <param name="xFact">Convenience facvtor x-values in display units.</param>
		/// <param name="yFact">Convenience facvtor y-values in display units.</param>
		/// <param name="fitPtNo">Number of points which define the calculated fit curve.</param>
		/// <param name="parSpline">If true a parametrized spline is calculated, otherwise a Cubic (natural) Spline.</param>
		public XYCurve CalcXYFitCurve(double xFact, double yFact, int fitPtNo, bool parSpline)
		{
			// A zero factor is replaced by 1 so that a missing scale does not collapse the curve
			// to zero.
			if (xFact == 0) xFact= 1;
			if (yFact == 0) yFact= 1;
	
			try
			{
				XYCurve fitCurve =new XYCurve();

				//create the new arrays for the curve which is send to the client
				double[] xPts = new double[fitPtNo];
				double[] yPts = new double[fitPtNo];
				if (parSpline)
				{
					// The parametrized spline uses the value aspect ratio so that x and y steps
					// are weighted comparably. It can also handle curves that are not
					// single-valued in x.
					double aspectRatio = MathLib.GetValueAspectRatio(this.SplinePointsX, this.SplinePointsY);
					int retc = MathLib.CalcParametrizedSplineCurve(this.SplinePointsX, this.SplinePointsY,aspectRatio, fitPtNo, ref xPts, ref yPts);
					// A non-zero return code from the math library, or any exception, results in
					// null, not a partial curve.
					if (retc != 0) return null;

					for (int j = 0; j < fitPtNo; j++)
						fitCurve.AddCurvePoint(xPts[j] * xFact, yPts[j] * yFact);
				}
				else
				{
					// Natural spline samples are evenly spaced from the first to the last support
					// point. This requires points sorted by x, with at least MinCurvePtNo of them.
					xPts= MathLib.GetIntervalArray(this.XMin, this.XMax, fitPtNo);
					CurveFitCalcSpline csObj = new CurveFitCalcSpline();
					int retc = csObj.Init(this.SplinePtNo, this.SplinePointsX, this.SplinePointsY);
					if (retc == 0)
					{
						for (int j = 0; j < fitPtNo; j++)
						{
							// A single failed point drops the whole curve.
							retc = csObj.CalcSplinePt(xPts[j], ref yPts[j], false);
							if (retc != 0) return null;
							fitCurve.AddCurvePoint(xPts[j] * xFact, yPts[j] * yFact);
						}
					}
					else
						return null;
				}
				return fitCurve;
			}
			catch
			{
				return null;
			}
		}//CalcFitCurve

		#endregion
		#region Finding Curve Elements (Points)

		/// <summary>
		/// Finds out if the world x,y pos is (points are occupied elements) hit in the passed pos.
		/// </summary>
		/// <param name="crdArea">Current coordinates area is needed.</param>
		/// <param name="worldPosX">X position which is tested if its inside the area.</param>
		/// <param name="worldPosY">Y position which is tested if its inside the area.</param>
		/// <param name="objSelector">Instance of the element selector where found elements are placed.</param>
		/// <returns>True if one element was found.</returns>
		public bool FindElementFromXY(CrdArea crdArea, float worldPosX, float worldPosY, ObjectSelector objSelector)
		{
			foreach( XYCurvePoint el in this.SplinePoints )
				if (el.FindFromXY(crdArea, worldPosX, worldPosY, null))
				{
					objSelector.FoundObjects.Add(el);
					// Only the first hit point is selected, even if other points overlap it.
					return true;
				}
			return false;
		}//FindElementFromXY

		/// <summary>
		/// Finds out if points are inside the world rectangle elements  are hit in the passed world rectangle.
		/// </summary>
		/// <param name="crdArea">Current coordinates area is needed.</param>
		/// <param name="rectWorld">Rectangle in world coordinates area which is tested if the elements are inside the area.</param>
		/// <param name="objSelector">Instance of the element selector where found elements are placed.</param>
		/// <returns>True if one element was found.</returns>
		public bool FindElementFromBox(CrdArea crdArea, RectangleWorld rectWorld, ObjectSelector objSelector)
		{
			foreach( XYCurvePoint el in this.SplinePoints )
				if (el.FindFromBox(crdArea, rectWorld))
					objSelector.FoundObjects.Add(el);
			// The result also counts objects already in FoundObjects before this call, not only
			// those added here.
			return objSelector.FoundObjects.Count > 0;
		}//FindElementFromBox

		#endregion
		#region Adding and changing elements from the Gui User

		/// <summary>
		/// Called from the Gui, Creates a new XYCurvePoint Object and adds it to the XYCurvePointCollection List.
		/// </summary>
		/// <param name="worldPosX">World Position X where the operator has clicked into the picture.</param>
		/// <param name="worldPosY">World Position Y where the operator has clicked into the picture.</param>
		/// <param name="maxElementNo">Number of maximum elements for the current element collection or ObjectList.</param>
		/// <returns>Reference to the newly created and added XYPoint object, null if not added.</returns>
		public object AddElementFromXY(CrdArea crdArea, float worldPosX, float worldPosY, int maxElementNo)
		{
			if (this.SplinePtNo >= maxElementNo) 
				return null;

			// Clicks on or outside the axis bounds are rejected; the bounds are exclusive.
			if (worldPosX <= crdArea.XAx.StartPosX || worldPosX >= crdArea.XAx.StartPosX + crdArea.XAx.Length || 
				worldPosY <= crdArea.YAx.StartPosY || worldPosY >= crdArea.YAx.StartPosY + crdArea.YAx.Length)
				return null;

			double xValue = crdArea.XAx.WorldToBaseUnit(worldPosX);
			double yValue = crdArea.YAx.WorldToBaseUnit(worldPosY);

			// create element.
			XYCurvePoint splPt = new XYCurvePoint(xValue, yValue);
			this.SplinePoints.Add(splPt);

			//Sorting the spline support points is essentially for the calculation process.
			this.SplinePoints.SortByX(true);

			return splPt;
		}//AddElementFromXY
		
		/// <summary>
		/// Called from the Gui, moves a XYPoint Object which has been selected from the ObjectSelector.
		/// </summary>
		/// <param name="shiftObject">Spline support point to be shifted.</param>
		/// <param name="crdArea">CrdArea object from where this method is called. 
		/// Must be the area for which the FoundList was created in the ObjectSelector constructor.</param>
		/// <param name="worldShiftX">X shift distance in world units from the start point in user units (not base units).</param>
		/// <param name="worldShiftY">Y shift distance in world units from the start point in user units (not base units).</param>
		public void ShiftElement(object shiftObject, CrdArea crdArea, float worldShiftX, float worldShiftY)
		{
			if (shiftObject is XYCurvePoint)
			{
				XYCurvePoint pt = (XYCurvePoint)shiftObject;
				PointF localPt = pt.GetWorldLocation(crdArea);
				float local_NewPositionX = localPt.X + worldShiftX;
				float local_NewPositionY = localPt.Y + worldShiftY;
			
				//some checks not to shift outside of the current picture.
				if (local_NewPositionX <= crdArea.XAx.StartPosX || local_NewPositionX >= crdArea.XAx.StartPosX + crdArea.XAx.Length || 
					local_NewPositionY <= crdArea.YAx.StartPosY || local_NewPositionY >= crdArea.YAx.StartPosY + crdArea.YAx.Length)
					return;
				
				//if ok do shift and recalculate base units.
				pt.X = crdArea.XAx.WorldToBaseUnit(local_NewPositionX);
				pt.Y = crdArea.YAx.WorldToBaseUnit(local_NewPositionY);

				//Sorting the spline support points is essentially for the calculation process.
				this.SplinePoints.SortByX(true);
			}
		}//ShiftElement																		  

		/// <summary>
		/// Called from the Gui, deletes a XYPoint Object which has been selected from the ObjectSelector.
		/// </summary>
		/// <param name="deleteObject">Spline support point to be deleted.</param>
		/// <returns>True if the found and selected XYCurvePoint was deleted.</returns>
		public bool DeleteElement(object deleteObject)
		{
			if (deleteObject is XYCurvePoint)
			{
				XYCurvePoint pt = (XYCurvePoint)deleteObject;
				if (this.SplinePoints.Contains(pt))
				{
					this.SplinePoints.Remove(pt);
					return true;
				}
			}
			return false;
		}
		
		#endregion
		#region Change(Fitting) Definition
		
		/// <summary>
		/// Called from the Gui, Changes the crd units of all curves of this picture.
		/// </summary>
		/// <param name="xFact">Factor to multiply all points with for changing units.</param>
		/// <param name="yFact">Factor to multiply all points with for changing units.</param>
		public void ChangeFitDef(double xFact, double yFact)
		{
			foreach( XYCurvePoint el in this.SplinePoints )
			{
				// The factors are applied to the stored points directly; a zero factor here is not
				// replaced.
				el.X *= xFact;													
				el.Y *= yFact;													
			}
		}//ChangeFitDef
		#endregion
		#region IGraphics - special for Object Code
		
		private DisplayProperties m_DisplayProp = new DisplayProperties();
		public DisplayProperties DisplayProp 
		{
			get { return m_DisplayProp; } 
			set { m_DisplayProp = value; }
		}

		#region GraphicsDrawSpline

		public void Draw(Graphics gfx, CrdArea crdArea)
		{
			this.Draw(gfx, crdArea, Color.Empty);
		}

		public void Draw(Graphics gfx, CrdArea crdArea, Color swapColor)
		{
			// The exception message is built from the name of the calling method.
			if (crdArea == null)
				throw new XYCurveException(ReflectionLib.GetMethodFullName(1, "crdArea == null") );

			if (!this.DisplayProp.IsDisplayable)
				return;

			//draw Fitting Points
			for(int i = 0; i < this.SplinePoints.Count; i++)
			{
				this.SplinePoints[i].Draw(gfx, crdArea, this.DisplayProp.GetPointSymbol(), swapColor);
			}
		}
		#endregion

		#endregion
		#region Persistence
		/// <summary>
		/// Serializes the object to an XmlElement for storage in XmlDocument.
		/// </summary>
		/// <param name="xElement">xmlNode must represent an already created XML node.</param>
		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
				// The base data is written first, then the points go in a child element named
				// SplinePoints. FromXml must read them in this same layout.
				this.SplinePoints.ToXml( XmlLib.AddChildElement(xElement, "SplinePoints") , "SplinePoint"); 
			}
			catch(CurveFitException)
			{ throw; }
			catch(Exception e)
			{ throw new CurveFitException(e); }
		}//ToXml

		/// <summary>
		/// Initializes the object from an XmlNode retrieved from a data storage.
		/// </summary>
		/// <param name="xElement">xmlNode where to deserialize the object from.</param> 
		public void FromXml(XmlElement xElement)
		{
			if (xElement == null) return;
			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				// Reading replaces the current points with those stored in the XML.
				this.SplinePoints.FromXml( XmlLib.GetChildElement(xElement, "SplinePoints") , "SplinePoint"); 
			}
			catch(CurveFitException)
			{ throw; }
			catch(Exception e)
			{ throw new CurveFitException(e); }
		}//FromXml		
		#endregion
	}
}
