using System;
using System.Collections.Generic;
namespace ZennoRen.NLib.Common {
	/// <summary>
	/// Provides static methods about commonly used engineering mathematics.
	/// </summary>
	internal static class MathLib {

		#region GENERAL MATH CONST

		/// <summary>
		/// Status codes shared by the curve routines; only RETVAL_OK means the output arrays were
		/// filled.
		/// </summary>
		public const int RETVAL_OK              = 0;
		public const int RETVAL_OUT_OF_RANGE    = 1;
		public const int RETVAL_NOT_DEFINED     = -32766;
		public const int RETVAL_EXIT_ON_ERRTRAP = -32767;
		public const int RETVAL_CANCEL          = -32768;

		#endregion GENERAL MATH CONST

		#region EXTENSION METHODS

		/// <summary>
		/// Round a number to the given amount of significant digits.
		/// </summary>
		public static double RoundToSignificantDigits( this double d, int digits )
		{
			// Log10 of zero is negative infinity, so zero is returned directly.
			if ( d == 0 )
				return 0;
			// d1 is the next power of ten above |d|, so d/d1 lies in [0.1, 1) and Math.Round then
			// keeps 'digits' digits; 1234.5 with 2 digits gives d1 = 10000 and 0.12 * 10000 =
			// 1200.
			double d1      = Math.Pow( 10, Math.Floor( Math.Log10( Math.Abs( d ) ) ) + 1 );
			double rounded = d1 * Math.Round(d / d1, digits);
			return rounded;
		}

		public static double TruncateToSignificantDigits( this double d, int digits )
		{
			if ( d == 0 )
				return 0;
			// The exponent already subtracts 'digits', so truncation drops everything below the
			// last kept digit; 1234.5 with 2 digits gives d1 = 100 and 12 * 100 = 1200.
			double d1 = Math.Pow( 10, Math.Floor( Math.Log10( Math.Abs( d ) ) ) + 1 - digits );
			return d1 * Math.Truncate( d / d1 );
		}
		#endregion

		#region ROUTINES FOR CALCULATING CURVES

		/// <summary>
		/// Calculates a spline curve and returns the y-values of the specified points.
		/// </summary>
		public static int CalcSplineCurve( int splinePtNo, double[] splinePtsX, double[] splinePtsY,
		                                   int curvePtNo, double[] curvePointsX, ref double[] curvePointsY )
		{
			// A new spline is set up on every call; for many points use CalcSplineCurve, which
			// evaluates them all after one Init.
			CurveFitCalcSpline curveFitCalcSpline = new CurveFitCalcSpline();
			int retVal = curveFitCalcSpline.Init(splinePtNo, splinePtsX, splinePtsY);
			if ( retVal == MathLib.RETVAL_OK )
				for ( int i = 0; i < curvePtNo; i++ ) {
					// Stops at the first point that fails; later y-values keep whatever they held
					// before.
					retVal = curveFitCalcSpline.CalcSplinePt( curvePointsX[i], ref curvePointsY[i], false );
					if ( retVal != MathLib.RETVAL_OK )
						return retVal;
				}
			return retVal;
		}

		/// <summary>
		/// Calculates a single spline coordinate (Spline curve must have at least 3 underlying points). Not suitable for parametrized curves.
		/// </summary>
		public static int CalcSingleSplinePt( int splinePtNo, double[] splinePtsX, double[] splinePtsY,
		                                      double xVal, ref double yVal )
		{
			CurveFitCalcSpline curveFitCalcSpline = new CurveFitCalcSpline();
			int retVal = curveFitCalcSpline.Init( splinePtNo, splinePtsX, splinePtsY );
			if ( retVal == MathLib.RETVAL_OK ) {
				retVal = curveFitCalcSpline.CalcSplinePt( xVal, ref yVal, false );
			}
			return retVal;
		}

		/// <summary>
		/// Fits x and y each as a spline over the cumulative chord length, so curves that double
		/// back in x can still be drawn; curvePtNo must be at least 2.
		/// </summary>
		public static int CalcParametrizedSplineCurve( double[] baseArrayX, double[] baseArrayY, double valueAspectRatio, int curvePtNo, ref double[] curvePointsX, ref double[] curvePointsY )
		{
			// INITIAL VALUES
			int retVal = MathLib.RETVAL_OK;
			int arrayLength = baseArrayX.Length;

			// TAKE VALUE ASPECT RATIO INTO ACCOUNT
			double[] arrayXWithValueAspectRatio = new double[arrayLength];
			for ( int i = 0; i < arrayLength; i++ ) {
				// x is scaled by the aspect ratio so chord lengths weigh both axes alike; with
				// ratio 0 the division in the final loop gives NaN or infinity.
				arrayXWithValueAspectRatio[i] = baseArrayX[i] * valueAspectRatio;
			}

			// CALC PARAMETRIZED ARRAY (← i-th point is behind (i-1)-th point, so the arrayLength is the distance between the first and the last point)
			double[] paramArray = GetParametrizedArray( arrayXWithValueAspectRatio, baseArrayY );
			// CALC THE DEFAULT INTERVAL ARRAY
			double[] intervalArray = GetIntervalArray( paramArray[0], paramArray[arrayLength-1], curvePtNo );

			// EVALUATE THE CURVE POINTS
			retVal = CalcSplineCurve( arrayLength, paramArray, arrayXWithValueAspectRatio,
			                          curvePtNo, intervalArray, ref curvePointsX );
			// y is only computed once x succeeded, and the back-scaling of x runs only when both
			// succeeded.
			if ( retVal == MathLib.RETVAL_OK ) {
				retVal = CalcSplineCurve( arrayLength, paramArray, baseArrayY, 
				                          curvePtNo, intervalArray, ref curvePointsY );
				if ( retVal == MathLib.RETVAL_OK )
					// GET UNCONVERTED VALUES
					for ( int i = 0; i < curvePtNo; i++ ) {
						curvePointsX[i] = curvePointsX[i] / valueAspectRatio;
					}
			}

			// RETURN
			return retVal;
		}

		/// <summary>
		/// Like CalcParametrizedSplineCurve, but the output points lie where the proportional
		/// curve's points lie, stretched to the full length of the base curve.
		/// </summary>
		public static int CalcParametrizedSplineCurveProportional( 
		    double[] baseArrayX, double[] baseArrayY, double valueAspectRatio, 
		    double[] propArrayX, double[] propArrayY,
		    ref double[] curvePointsX, ref double[] curvePointsY )
		{
			// INITIAL VALUES
			int retVal     = MathLib.RETVAL_OK;
			int arrayLength= baseArrayX.Length;
			int propLength = propArrayX.Length;

			// TAKE VALUE ASPECT RATIO INTO ACCOUNT
			double[] xArrayWithValueAspectRatio = new double[arrayLength];
			for ( int i = 0; i < arrayLength; i++ ) {
				xArrayWithValueAspectRatio[i] = baseArrayX[i] * valueAspectRatio;
			}
			double[] propArrayWithValueAspectRatio = new double[propLength];
			for ( int i = 0; i < propLength; i++ ) {
				propArrayWithValueAspectRatio[i] = propArrayX[i] * valueAspectRatio;
			}

			// CALC PARAMETERIZED ARRAYS (← i-th point is behind (i-1)-th point, so the arrayLength is the distance between the first and last point)
			double[] paramArray = GetParametrizedArray( xArrayWithValueAspectRatio, baseArrayY );
			
			// The proportional curve gets its own chord parameters, which are then scaled to the
			// base curve's total length.
			double[] paramPropArray = GetParametrizedArray( propArrayWithValueAspectRatio, propArrayY );
			// Scale each item of paramPropArray to have equal length as paramArray
			paramPropArray[0] = paramArray[0];
			// Ratio of total lengths; base length 10 and proportional length 5 give rp = 2, so a
			// point at parameter 2.5 moves to 5.
			double rp = paramArray[arrayLength-1] / paramPropArray[propLength-1];
			for ( int i = 1; i < propLength - 1; i++ ) {
				paramPropArray[i] = paramPropArray[i] * rp;
			}
			// The end points are set exactly rather than scaled, so rounding cannot push the last
			// parameter past the spline's range.
			paramPropArray[propLength - 1] = paramArray[arrayLength-1];

			// EVALUATE THE CURVE POINTS
			retVal = CalcSplineCurve( arrayLength, paramArray, xArrayWithValueAspectRatio,
			                          propLength, paramPropArray, ref curvePointsX );
			if ( retVal == MathLib.RETVAL_OK ) {
				retVal = CalcSplineCurve( arrayLength, paramArray, baseArrayY, 
				                          propLength, paramPropArray, ref curvePointsY );
				if ( retVal == MathLib.RETVAL_OK )
					// GET UNCONVERTED VALUES
					for ( int i = 0; i < propLength; i++ ) {
						curvePointsX[i] = curvePointsX[i] / valueAspectRatio;
					}
			}

			// RETURN
			return retVal;
		}

		public static int CalcClampedSplineCurve( int splinePtNo, double[] splinePtsX, double[] splinePtsY,
		                                          double YP1, double YPN,
		                                          int curvePtNo, double[] curvePointsX, ref double[] curvePointsY )
		{
			// Clamped spline init
			CurveFitCalcClampedSpline curveFitCalcClampedSpline = new CurveFitCalcClampedSpline();
			// YP1 and YPN are passed as the clamped end conditions of the spline.
			int retVal = curveFitCalcClampedSpline.Init( splinePtNo, splinePtsX, splinePtsY, YP1, YPN );
			if ( retVal == MathLib.RETVAL_OK ) {
				// Evaluate the curve points
				for ( int i = 0; i < curvePtNo; i++ ) {
					retVal = curveFitCalcClampedSpline.CalcClampedSplinePt( curvePointsX[i], ref curvePointsY[i] );
					if ( retVal != MathLib.RETVAL_OK )
						return retVal;
				}
			}

			// Return
			return retVal;
		}

		/// <summary>
		/// Returns the running polyline length at each point, starting at 0; null for empty or
		/// mismatched arrays. Points (0,0), (3,4), (3,10) give 0, 5, 11.
		/// </summary>
		public static double[] GetParametrizedArray( double[] xArray, double[] yArray )
		{
			// sanity check
			int arrayLength = xArray.Length;
			if ( arrayLength == 0 || xArray.Length != yArray.Length )
				return null;

			// parameterize
			double[] paramArray = new double[arrayLength];
			double dx = 0;
			double dy = 0;
			// First param interval is irrelevant because it's 0
			paramArray[0] = 0;
			// Repeated points give equal parameters, which a spline needing strictly rising x may
			// reject.
			for ( int i = 1; i < arrayLength; i++ ) {
				dx = xArray[i] - xArray[i-1];
				dy = yArray[i] - yArray[i-1];
				paramArray[i] = paramArray[i-1] + Math.Sqrt(dx*dx + dy*dy);
			}

			// return
			return paramArray;
		}

		/// <summary>
		/// Returns evenly spaced values from startVal to endVal inclusive; null for a zero range or
		/// fewer than 2 points. 0 to 10 with 5 points gives 0, 2.5, 5, 7.5, 10.
		/// </summary>
		public static double[] GetIntervalArray( double startVal, double endVal, int intervalArrayPtNo )
		{
			// sanity check
			if ( startVal == endVal || intervalArrayPtNo < 2 )
				return null;

			// calc the interval array
			double dVal = (endVal - startVal) / (intervalArrayPtNo - 1);
			double[] intervalArray = new double[intervalArrayPtNo];
			for ( int i = 0; i < intervalArrayPtNo - 1; i++ )
				intervalArray[i] = startVal + i * dVal;
			// The last value is set to endVal exactly so accumulated rounding in i * dVal cannot
			// miss the end.
			intervalArray[intervalArrayPtNo - 1] = endVal;

			// return
			return intervalArray;
		}
		#endregion

		#region INTERSECTING ROUTINES

		/// <summary>
		/// Calculates a path and intersections with a straight line. Intersections can be scanned with the intersectIndex.
		/// </summary>
		public static bool IntersectArray_StraightLine(
		    int ptNo1,            double[] x1,          double[] y1,
		    double          x1Line,     double          y1Line,
		    double          x2Line,     double          y2Line,
		    ref int   intersectNo,
		    ref double[] intersectX,    ref double[] intersectY,
		    ref int[] intersectIndex
		    )
		{
			// intersectNo is set to 0 and never updated here; use the length of the output arrays
			// for the count.
			intersectNo = 0;
			double xISect = 0;
			double yIsect = 0;
			List<double> iSectListX     = new List<double>();
			List<double> iSectListY     = new List<double>();
			List<int>    iSectListIndex = new List<int>();

			// Segment i1 joins points i1 and i1+1; intersectIndex holds i1 so each hit can be
			// traced to its segment.
			for ( int i1 = 0; i1 < ptNo1 - 1; ++i1 )
				if ( IntersectSegments(
					    x1Line, y1Line, x2Line, y2Line, 
					    x1[i1], y1[i1], x1[i1 + 1], y1[i1 + 1],
					    ref xISect, ref yIsect ))
				{
					iSectListX.Add(xISect);
					iSectListY.Add(yIsect);
					iSectListIndex.Add(i1);
				}

			intersectX     = iSectListX.ToArray();
			intersectY     = iSectListY.ToArray();
			intersectIndex = iSectListIndex.ToArray();

			return ( iSectListX.Count > 0 );
		}

		/// <summary>
		/// Calculates a path and intersections with another path. Intersections can be scanned with the intersectIndex.
		/// </summary>
		public static bool IntersectArray_Array( 
		    int ptNo1, double[] x1, double[] y1,
		    int ptNo2, double[] x2, double[] y2,
			List<double> iSectListX, List<double> iSectListY,
			List<int> iSectListIndex1, List<int> iSectListIndex2 )
		{
			double xISect = 0;
			double yIsect = 0;
			// Every pair of segments is tested, O(ptNo1 * ptNo2); results are appended to the
			// caller's lists, which are not cleared first.
			for ( int i1 = 0; i1 < ptNo1 - 1; ++i1 ) {
				for ( int i2 = 0; i2 < ptNo2 - 1; ++i2 ) {
					if ( IntersectSegments( 
					    x2[i2], y2[i2], x2[i2+1], y2[i2+1],
					    x1[i1], y1[i1], x1[i1+1], y1[i1+1],
					    ref xISect, ref yIsect ) ) {
						iSectListX.Add(xISect);
						iSectListY.Add(yIsect);
						iSectListIndex1.Add(i1);
						iSectListIndex2.Add(i2);
					}
				}
			}
			return ( iSectListX.Count > 0 );
		}

		/// <summary>
		/// Calculates the intersection point between two segments
		/// </summary>
		public static bool IntersectSegments(
		    double Ax, double Ay, double Bx, double By,
		    double Cx, double Cy, double Dx, double Dy,
			ref double xISect, ref double yIsect )
		{
			xISect = 0;
			yIsect = 0;
			double rAB = 0;
			double rCD = 0;
			// Cross product of the two direction vectors; zero for parallel, collinear or
			// zero-length segments, which never count as intersecting.
			double denominator = (Bx - Ax) * (Dy - Cy) - (By - Ay) * (Dx - Cx);
			if ( denominator != 0 ) {
				// rAB is the fraction along AB where the lines meet: 0 at A, 1 at B.
				rAB = ( (Cx - Ax) * (Dy - Cy) - (Cy - Ay) * (Dx - Cx) ) / denominator;
				// rCD is solved from whichever coordinate of CD is non-zero, so a vertical CD does
				// not divide by zero.
				if ( Dx - Cx != 0 ) {
					rCD = ( Ax + (Bx - Ax) * rAB - Cx ) / (Dx - Cx);
				}
				else if ( Dy - Cy != 0 ) {
					rCD = ( Ay + (By - Ay) * rAB - Cy ) / (Dy - Cy);
				}
				else
					rCD = -1;
				// Both fractions are in [0, 1] only when the crossing lies on both segments, end
				// points included; a crossing at a shared vertex can be reported for both
				// neighbouring segments.
				if ( rAB >= 0 && rAB <= 1 && rCD >= 0 && rCD <= 1 ) {
					xISect = Ax + (Bx - Ax) * rAB;
					yIsect = Ay + (By - Ay) * rAB;
					return true;
				}
				else
					return false;
			}
			else
				return false;
		}

		/// <summary>
		/// Intersects the infinite lines through the point pairs, written as A x + B y = D; unlike
		/// IntersectSegments the result may lie outside both pairs.
		/// </summary>
		public static bool IntersectLines(
		    double L1x1, double L1y1, double L1x2, double L1y2,
		    double L2x1, double L2y1, double L2x2, double L2y2,
		    ref double xIsect, ref double yIsect )
		{
			xIsect = 0;
			yIsect = 0;
			// Line 1
			double A1 = L1y2 - L1y1;
			double B1 = L1x1 - L1x2;
			double D1 = A1 * L1x1 + B1 * L1y1;

			// Line 2
			double A2 = L2y2 - L2y1;
			double B2 = L2x1 - L2x2;
			double D2 = A2 * L2x1 + B2 * L2y1;
    
			// Compute determinant
			double det = A1 * B2 - A2 * B1;
    
			// If determinant = 0, there is no intersection!
			if(det == 0)
			{
				return false;
			}
    
			// Calculate the coordinates of the intersection point
			xIsect = ( B2 * D1 - B1 * D2) / det;
			yIsect = ( A1 * D2 - A2 * D1) / det;
    
			//Return the intersection point
			return true;
		}
		#endregion INTERSECTING ROUTINES

		#region MISC MATH

		public static double Asinh( double value )
		{
			// For large negative values this subtracts nearly equal numbers and loses precision.
			return Math.Log( value + Math.Sqrt( value * value + 1 ) );
		}

		/// <summary>
		/// Finds the x and y on a curve given as x(param) and y(param) at one parameter value, by
		/// crossing a vertical line at paramVal with each polyline in (param, value) space.
		/// </summary>
		public static bool IntPolParametrizedXYVals(
		    double[] paramArray, double[] xArray, double[] yArray,
		    double paramVal, ref double xVal, ref double yVal,
		    ErrorInfo errInfo
		    )
		{
			// At least two points are needed to form a segment, and all three arrays must match in
			// length.
			if ( paramArray.Length < 2 || xArray.Length != paramArray.Length || yArray.Length != paramArray.Length ) {
				if ( errInfo != null ) errInfo.AddError( "(paramArray.Length < 2) || (xArray.Length != paramArray.Length) || (yArray.Length != paramArray.Length)" );
				return false;
			}

			double xArrayLow  = xArray[0];
			for ( int i = 1; i < xArray.Length; i++ )
				xArrayLow = Math.Min( xArray[i], xArrayLow);

			double xArrayHigh = xArray[0];
			for ( int i = 1; i < xArray.Length; i++ )
				xArrayHigh= Math.Max( xArray[i], xArrayHigh);
			
			double yArrayLow  = yArray[0];
			for ( int i = 1; i < yArray.Length; i++ )
				yArrayLow = Math.Min( yArray[i], yArrayLow);

			double yArrayHigh = yArray[0];
			for ( int i = 1; i < yArray.Length; i++ )
				yArrayHigh= Math.Max( yArray[i], yArrayHigh);
			
			double xISect = double.NaN;
			double yISect = double.NaN;
			double pVal   = double.NaN;
			double x1 = paramVal;
			// The vertical line reaches 1 past the x range at both ends, so it always spans every
			// segment of the x polyline.
			double y1 = xArrayLow-1;
			double x2 = paramVal;
			double y2 = xArrayHigh+1;
			for (int i = 0; i < paramArray.Length-1; i++) {
				if ( MathLib.IntersectSegments( 
				    x1, y1, x2, y2, 
				    paramArray[i], xArray[i], paramArray[i+1], xArray[i+1],
				    ref xISect, ref yISect ) ) 
				{
					break;
				}
			}
			// IntersectSegments resets yISect to 0 on every call, so NaN remains only when
			// paramArray has no segments to test.
			if ( double.IsNaN( yISect ) )
				return false;
			
			y1 = yArrayLow-1;
			y2 = yArrayHigh+1;
			for (int i = 0; i < paramArray.Length-1; i++) {
				if ( MathLib.IntersectSegments( 
				    x1, y1, x2, y2, 
				    paramArray[i], yArray[i], paramArray[i+1], yArray[i+1],
				    ref xISect, ref pVal ) ) 
				{
					// In the (param, value) plane the second coordinate of the hit is the value,
					// so yISect holds x and pVal holds y.
					xVal = yISect;
					yVal = pVal;
					return true;
				}
			}
			return false;
		}

		public static double Div( double dividend, double divisor )
		{
			if ( divisor == 0 )
				throw new DivideByZeroException( ReflectionLib.GetMethodFullName(2, "Attempted to divide {0} by 0.0", dividend ) );
			else
				return dividend / divisor;
		}

		/// <summary>
		/// Exact equality is checked first so that equal infinities, whose difference is NaN, still
		/// compare equal.
		/// </summary>
		public static bool EQ( this double a, double b, double tolerance )
		{   // Equal
			return (a == b || Math.Abs(a-b) < tolerance);
		}
		public static bool LE( this double a, double b, double tolerance )
		{   // Less than or Equal
			return (a.EQ(b,tolerance) || a < b);
		}
		public static bool GE( this double a, double b, double tolerance )
		{   // Greater than or Equal
			return (a.EQ(b,tolerance) || a > b);
		}
		public static bool NE( this double a, double b, double tolerance )
		{   // Not Equal
			// Exact opposite of EQ, so NaN arguments count as not equal.
			return (a != b && !(Math.Abs(a-b) < tolerance));
		}
		public static bool LT( this double a, double b, double tolerance )
		{   // Less than
			return (a.NE(b,tolerance) && a < b);
		}
		public static bool GT( this double a, double b, double tolerance )
		{   // Greater than
			return (a.NE(b,tolerance) && a > b);
		}

		/// <summary>
		/// Winding-number test: the result is non-zero when the edges wind around the point. A
		/// point exactly on an edge counts as inside.
		/// </summary>
		public static bool IsPointInPolygon( double[] xPolygon, double[] yPolygon, double xPoint, double yPoint )
		{
			int polygonLength = xPolygon.Length;
			if (polygonLength < 3)
				return false;
			//  Jordan algo
			//  (from Wikipedia) which modified to fit into polygon test
			//  Assume a ray from the point going up
			//  Test each line for possible intersection with the ray
			//  Count when intersected
			//  Odd intersections – point inside the polygon
			//  Even intersections – point outside the polygon

			int j = 0;
			double test = 0.0;
			// Only edges i to i+1 are checked; the polygon must repeat its first point at the end,
			// or the closing edge is skipped.
			for ( int i=0 ; i < polygonLength -1; i++ ) {
				if ( yPolygon[i] <= yPoint ) {
					if ( yPolygon[i+1] > yPoint ) {
						test = pPointPosLine(
						    xPolygon[i], yPolygon[i],   // first vertex of line
						    xPolygon[i+1], yPolygon[i+1],   // second vertex of line
						    xPoint, yPoint );   // point to be tested
						// Exactly 0 only for a point exactly on the edge's line; floating error
						// near an edge can give either answer.
						if (test == 0.0 ) {
							j = 1;        // point is on line
							break;        //  → there is no need to process
						}
						if (test > 0.0 )
							j++;   // edge upward crossing
					}
				} else {        // start y > testY  (no upward cross when testY < ytop) so now ytop > testY
					if ( yPolygon[i+1] <= yPoint) {
						test = pPointPosLine(
						    xPolygon[i], yPolygon[i],   // first vertex of line
						    xPolygon[i+1], yPolygon[i+1],   // second vertex of line
						    xPoint, yPoint );   // point to be tested

						if (test == 0.0) {
							j= 1;        // point is on line
							break;        //  → there is no need to process
						}
						if (test < 0.0)
							j--;   // edge downward cross
					}
				}
			}
			return (j != 0);    // 1 if point in polygon
		}
		/// <summary>
		/// Twice the signed area of the triangle (p1, p2, point): positive when the point is left
		/// of the direction p1 to p2.
		/// </summary>
		private static double pPointPosLine(
		    double x1, double y1,
		    double x2, double y2,
		    double xPoint, double yPoint )
		// tests if a point p is Left|On|Right of an infinite line defined by P and Q
		{
			// Return: > 0 for P2 left of the line through P1 and P2
			//         = 0 for P2 on the line
			//         < 0 for P2  right of the line
			return ( x2 - x1) * ( yPoint - y1) - ( xPoint - x1) * ( y2 - y1 );
		}
		
		/// <summary>
		/// Each edge is rotated onto the x-axis and the point must stay on the same side of every
		/// edge, so this only works for convex polygons.
		/// </summary>
		[Obsolete("Use static method MathLib.IsPointInPolygon() instead.")]
		public static bool PointInPolygon( double[] xPolygon, double[] yPolygon, double x, double y,bool includeBorder)
		{
			// -------------------------------------------------------------
			// ROUTINE TO DETERMINE WHETHER X,Y LIES IN POLYGON BOUNDED BY
			// XPOLY AND YPOLY
			// -------------------------------------------------------------

			// WHEN USING "IncludeBorder" BE AWARE THAT IF YOU ARE TESTING
			// MULTIPLE POLYGONS THAT SHARE COMMON EDGES YOU MAY GET UNEXPECTED
			// RESULTS, BECAUSE ON THE CURRENT POLYGONS BORDERS XY (EDGE) WILL BE
			// INTERIOR TO THE CURRENT POLYGON EVEN THOUGH IT IS EXTERIOR TO
			// THE ADJACENT POLYGON. IT IS UP TO YOU TO DECIDE FOR YOURSELVES
			// WHETHER XY BELONGS TO ONE OR THE OTHER OR BOTH POLYGONS.


			int n       = xPolygon.Length;
			if ( n < 3 ) {
				return false;
			}

			// needed parameters
			double xp1  = 0; // x1 - x from the direction vector of "polygon-line"
			double yp1  = 0; // y1 - y from the direction vector of "polygon-line"
			double dir  = 0;
			
			// ROTATE ALL VECTORS AROUND to n-1

			RotateCoordinates( xPolygon[0], yPolygon[0],xPolygon[1], yPolygon[1],x, y,ref xp1, ref yp1, ref dir);
			// The side of the point relative to the first edge sets the reference sign for all
			// later edges.
			double tmpdir = yp1;

			for (int i = 1; i < n; i++)	{				
				
				//caluclate polylines for all other points except 0
				//the two points should not be the same
				//launch polygon and point XY on the 0 horizontal axes
				//tmpdir holds the actual direction of the last polyline ==> reset tmpdir to 0 by rotating the polyline again.
				
				// index of upper point
				int j;
				if (i + 1 < n) {
					j = i + 1;					
				} else {
					// Wraps to vertex 0 so the closing edge from the last vertex back to the first
					// is tested.
					j = 0;
				}
				RotateCoordinates( xPolygon[i], yPolygon[i],xPolygon[j], yPolygon[j],x, y,ref xp1, ref yp1, ref dir);

				// test rotated point
				if (includeBorder) {
					// With includeBorder a point exactly on an edge line (yp1 == 0) is skipped
					// instead of failing the sign test.
					if (yp1 != 0) {
						//no exact hit, compare dir of the last 2 edges
						if ( Math.Sign(tmpdir) == Math.Sign(yp1))  {
							//same dir of last 2 edges => continue
							//to be save set tmpdir back to yp1 to ensure that yp1 belongs to last polygon-rotation
							tmpdir = yp1;
						} else {
							//point is no longer within the polygon => return false
							return false;
						}
					} 
				}  else {
					//test if same dir
					if ( Math.Sign(tmpdir) == Math.Sign(yp1))  {
						//continue
						tmpdir = yp1;
					} else {
					//no match => point is not within the polygon => return false
						return false;
					}
				}
			}//  loop

			//  we are inside the polygon because still the same dir
			return true;
		}

		/// <summary>
		/// transform point coordinates into new coordinate system
		/// </summary>
		public static void RotateCoordinates(
		    double x1Ref, double y1Ref, double x2Ref, double y2Ref,
		    double x1, double y1, 
		    ref double xRot, ref double yRot, ref double bse )
		{
			// x1Ref, y1Ref is startpoint of the polyedge (i)
			// x2Ref, y2Ref is endingpoint of the polyedge (i)
			// x1,y1 is check-point
			// xRot,yRot is the function rotation value x,y 
			// bse is the distance of the two reference points

			double cosphi = 0;
			double sinphi = 0;
			double dy2    = y2Ref - y1Ref;
			double dx2    = x2Ref - x1Ref;
			
			// bse is the edge length; when it is 0, dividing by it gives NaN.
			bse = Math.Sqrt(dx2 * dx2 + dy2 * dy2);
			// Axis-aligned edges get an exact sine and cosine of 0 or ±1 instead of a division,
			// avoiding rounding on those edges.
			if (dx2 != 0)
			{
				sinphi = (dy2 == 0) ? 0 : dy2 / bse;
			} else {
				sinphi = (dy2 >= 0) ? 1 : -1;
			}
			if (dy2 != 0) {
				cosphi = (dx2 == 0) ? 0 : dx2 / bse;	
			} else {
				cosphi = (dx2 >= 0) ? 1 : -1;
			}

			// Rotates the point by minus the edge angle about the edge start, so the edge lies on
			// the positive x-axis; yRot > 0 means the point is left of the edge.
			xRot = (x1 - x1Ref) * cosphi + (y1 - y1Ref) * sinphi;
			yRot = (y1 - y1Ref) * cosphi - (x1 - x1Ref) * sinphi;
		}

		/// <summary>
		/// distanceLine is signed, its sign showing which side of the line AB point C lies on;
		/// distanceSegment uses the end points when the foot of the perpendicular lies outside AB.
		/// </summary>
		public static void DistanceFromLine(
		    // a = c1 - c2
		    // b = c3 - c2
		    double cx, double cy, 
		    double ax, double ay, double bx, double by,
		    ref double distanceSegment, ref double distanceLine )
		{
			// This variable stores the distance percentage (0% - 100%)
			// in relation to the size of the segment reference.
			// It translates as being the relation from the initial point
			// to the perpendicular line intersection
			// d = distance between (x,y) and closest point on line.

			// d = orthogonal distance from (cx,cy) to the segment P0(ax,ay) - P1(bx,by)
			// │D│ = [(Cx-Ax)(Bx-Ax)+(Cy-Ay)(By-Ay)]/[√((Bx-Ax)^2+(By-Ay)^2)]
			// D = T×A+(1-T)×B
			// │D│ = [(Cx-Ax)(Bx-Ax) + (Cy-Ay)(By-Ay)]/[(Bx-Ax)^2 + (By-Ay)^2] × √((Bx-Ax)^2 + (By-Ay)^2)

			// angle between ab and ac
			//          c     
			//         /   
			//        /     
			//       /        
			//	a-----------------b
			//   t       1 - t
			double factor = ((cx - ax) * (bx - ax) + (cy - ay) * (by - ay)) / ((bx - ax) * (bx - ax) + (by - ay) * (by - ay));
			//	X = factor × (x1-x2) + x2
			//	Y = factor × (y1-y2) + y2

			// e( xe, ye ) → point nearest c(x,y) to line ab
			//          c     
			//         /|  
			//        / |    
			//       /  |     
			//	a------e-----------b
			//   t       1 - t
			double xe = ax + factor * (bx - ax);
			// xe and ye, the foot of the perpendicular, are computed but not used afterwards.
			double ye = ay + factor * (by - ay);
			// distance(x,y) = (X - x)^2 + (Y - y)^2 

			double dist = ( ( ay - cy ) * ( bx - ax ) - ( ax - cx ) * ( by - ay ) ) / ( (bx - ax) * (bx - ax) + ( by - ay) * ( by - ay ) );
			// Cross product divided by |AB|; C = (0,1) with A = (0,0) and B = (2,0) gives -2/4 * 2
			// = -1.
			distanceLine = dist * Math.Sqrt( (bx - ax) * (bx - ax) + ( by - ay) * ( by - ay ) );
			if ( (factor >= 0) && (factor <= 1) ) {
				// The perpendicular point is inside the segment → distance is ok
				distanceSegment = Math.Abs( distanceLine );
				return;
			}

			// The perpendicular point is not inside the segment, use the closest corner to (x,y)
			double dist1 = (cx - ax) * (cx - ax) + (cy - ay) * (cy - ay);
			double dist2 = (cx - bx) * (cx - bx) + (cy - by) * (cy - by);
			if (dist1 < dist2) {
				distanceSegment = Math.Sqrt( dist1 );
				return;
			}
			distanceSegment = Math.Sqrt( dist2 );
			return;
		}

		/// <summary>
		/// Signed distance from C to the infinite line through A and B; same sign rule as
		/// DistanceFromLine.
		/// </summary>
		public static double GetLineDistance(
		    double cx, double cy, double ax, double ay, double bx, double by )
		{
			double factor = ((cx - ax) * (bx - ax) + (cy - ay) * (by - ay)) / ((bx - ax) * (bx - ax) + (by - ay) * (by - ay));
			double dist   = ( ( ay - cy ) * ( bx - ax ) - ( ax - cx ) * ( by - ay ) ) / ( (bx - ax) * (bx - ax) + ( by - ay) * ( by - ay ) );
			return dist * Math.Sqrt( (bx - ax) * (bx - ax) + ( by - ay) * ( by - ay ) );
		}

		/// <summary>
		/// Returns the ratio of y range to x range, used to scale x so both axes weigh alike; gives
		/// 1 when either range is zero or an array is empty.
		/// </summary>
		public static double GetValueAspectRatio( double[] xArray, double[] yArray )
		{   
			double xArrayLow  = 0;
			if ( xArray.Length > 0 ) {
				xArrayLow = xArray[0];
				for ( int i = 1; i < xArray.Length; i++ )
					xArrayLow = Math.Min( xArray[i], xArrayLow );
			}

			double xArrayHigh = 0;
			if ( xArray.Length > 0 ) {
				xArrayHigh = xArray[0];
				for ( int i = 1; i < xArray.Length; i++ )
					xArrayHigh = Math.Max( xArray[i], xArrayHigh );
			}

			double xArrayDelta= xArrayHigh - xArrayLow;

			double yArrayLow  = 0;
			if ( yArray.Length > 0 ) {
				yArrayLow = yArray[0];
				for ( int i = 1; i < yArray.Length; i++ )
					yArrayLow = Math.Min( yArray[i], yArrayLow );
			}

			double yArrayHigh = 0;
			if ( yArray.Length > 0 ) {
				yArrayHigh = yArray[0];
				for ( int i = 1; i < yArray.Length; i++ )
					yArrayHigh = Math.Max( yArray[i], yArrayHigh );
			}

			double yArrayDelta= yArrayHigh - yArrayLow;

			if ( xArrayDelta > 0 && yArrayDelta > 0 )
				return yArrayDelta / xArrayDelta;
			else
				return 1;
			
		}
		#endregion MISC MATH

		#region INTERPOLATION

		/// <summary>
		/// Cubic Spline Interpolation. Points must be sorted ascending by x-values!
		/// </summary>
		public static int InterpolateCubicSplinePt( int ptNo, double[] pointsX, double[] pointsY, double xVal, ref double yVal )
		{
			// Return Values: 0 → no error ( yVal contains interpolated val )
			//                i → error
			// Entry: PointsX[ptNo] values must be ascending

			double Bp = 0;
			// Returns 0 on success, 1 or 2 when xVal is below or above the range, 3 for fewer than
			// 4 points, 4 for a fit failure.
			double C = 0;
			double D = 0;
			
			// check values
			if (ptNo < 4) {
				return 3;
			} else {
				if (xVal < pointsX[0]) {
					return 1;
				} else {
					if (xVal > pointsX[ptNo-1]) {
						return 2;
					}
				}
			}

			// solve for this index
			int j = 0;
			// Stops at the first x not below xVal; the range checks above keep this inside the
			// array.
			do { 
				j++;
			} while (!(pointsX[j] >= xVal));
			j--;

			// The fit uses points j-1 to j+2, so j is kept between 1 and ptNo-3 to stay inside the
			// array.
			if (j == 0) {
				j = 1;
			}
			// When xVal falls into the last interval the window moves back one point so j+2 stays
			// valid.
			if (j == ptNo-2) {
				j = ptNo-3;
			}

			// Init interpolation for given four points
			if ( pInitInterpolationCubicSpline(
			    pointsX[j-1], pointsX[j], pointsX[j+1], pointsX[j+2],
			    pointsY[j-1], pointsY[j], pointsY[j+1], pointsY[j+2],
			    ref Bp, ref C, ref D )
			   ) 
			{
				// The cubic is expanded about pointsX[j-1], where it equals pointsY[j-1].
				yVal = pointsY[j-1] + Bp * ( xVal - pointsX[j-1] ) + C * Math.Pow( xVal - pointsX[j-1], 2.0 ) + D * Math.Pow( xVal - pointsX[j-1], 3.0 );
				if ( double.IsNaN( yVal ) )
					return MathLib.RETVAL_NOT_DEFINED;
				else
					return MathLib.RETVAL_OK;
			}
			else
				return 4; // interpolation error
		}

		/// <summary>
		/// Fits the cubic y = Y1 + B u + C u² + D u³, with u = x - X1, through four points. Equal
		/// x-values divide by zero and give infinity or NaN, which the caller turns into
		/// RETVAL_NOT_DEFINED.
		/// </summary>
		private static bool pInitInterpolationCubicSpline( double X1, double X2, double X3, double X4, double Y1, double Y2, double Y3, double Y4, ref double B, ref double C, ref double D )
		{
			double U2, U3,U4, v2,v3,v4,v5, A,S, BP, A2,A3,A4,A5, S1,S2, Rgh, TJ,TK;
			
			U2 = X2-X1;
			U3 = X3-X1;
			U4 = X4-X1;
			v2 = Y2-Y1;
			v3 = Y3-Y1;
			v4 = Y4-Y1;
			A  = X3-X2;
			A2 = Math.Pow(U3,2);
			A3 = Math.Pow(U2,2);
			BP = v3/U3 - v2/U2;
			S  = X4-X2;
			A4 = Math.Pow(U4,2);
			A5 = Math.Pow(U2,2);
			v5 = v4/U4 - v2/U2;
			S1 = U3 + U2;
			S2 = U4 + U2;
			Rgh= BP/A;
			TJ = v5/S;
			// Equal divided differences give TK = 0, so points on a parabola yield D = 0.
			TK = (TJ-Rgh)/(S2-S1);
			D  = TK;
			C  = Rgh - TK*S1;
			B  = v2/U2 - TK*Math.Pow(U2,2) - C*U2;
			
			return true;
		}
		#endregion INTERPOLATION

	}
}
