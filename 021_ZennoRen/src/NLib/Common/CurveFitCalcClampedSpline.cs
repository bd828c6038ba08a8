/*
 * Fits a cubic spline through given points, with fixed first derivatives at both ends, and
 * evaluates it at arbitrary X. Init solves a tridiagonal system for the second derivative at each
 * knot, stores the results in m_YPP and keeps the point arrays. CalcClampedSplinePt then finds the
 * bracketing interval by bisection and blends the two knot values using those second derivatives.
 * Init must succeed before any evaluation. Both methods return 0 on success and -32767 when an
 * exception is caught.
 */
using System;

namespace ZennoRen.NLib.Common {
    // Clamped spline calculation.
    class CurveFitCalcClampedSpline {
        // fields
        double[] m_YPP;
        private int m_SplinePtNo = 0;
        private double[] m_SplinePtsX = null;
        private double[] m_SplinePtsY = null;

        // constructor
        public CurveFitCalcClampedSpline() {
        }

        // properties
        public int SplinePtNo {
            get { return m_SplinePtNo; }
        }
        public double[] SplinePtsX {
            get { return m_SplinePtsX; }
        }
        public double[] SplinePtsY {
            get { return m_SplinePtsY; }
        }
 
        // spline calculation
        public int Init(int splinePtNo, double[] splinePtsX, double[] splinePtsY, 
                        double YP1, double YPN) {
            // The arrays are kept by reference, not copied, so later changes by the caller change
            // what CalcClampedSplinePt evaluates. X values are assumed to be strictly increasing.
            // At least two points are needed; with fewer, indexing fails and the method returns
            // -32767.
            m_SplinePtNo = splinePtNo;
            m_SplinePtsX = splinePtsX;
            m_SplinePtsY = splinePtsY;
            
            try {
                m_YPP = new double[splinePtNo];
                double[] U = new double[splinePtNo];

                // Forward sweep of the tridiagonal solve. m_YPP temporarily holds elimination
                // factors and U holds the modified right-hand sides. The -0.5 and the U[0] term
                // encode the start slope YP1.
                m_YPP[0] = -0.5;
                U[0] = (3 / (splinePtsX[1] - splinePtsX[0])) * ((splinePtsY[1] - splinePtsY[0]) / (splinePtsX[1] - splinePtsX[0]) - YP1);

                for (Int32 i = 1; i < splinePtNo - 1; i++) {
                    double sig = (splinePtsX[i] - splinePtsX[i - 1]) / (splinePtsX[i + 1] - splinePtsX[i - 1]);
                    double p = sig * m_YPP[i - 1] + 2.0;
                    m_YPP[i] = (sig - 1.0) / p;
                    U[i] = (6.0 * ((splinePtsY[i + 1] - splinePtsY[i]) / (splinePtsX[i + 1] - splinePtsX[i]) - (splinePtsY[i] - splinePtsY[i - 1]) / (splinePtsX[i] - splinePtsX[i - 1])) / (splinePtsX[i + 1] - splinePtsX[i - 1]) - sig * U[i - 1]) / p;
                }

                double qn = 0.5;
                // The end condition mirrors the start, using qn = 0.5 and the end slope YPN, and
                // closes the system at the last knot.
                double un = (3 / (splinePtsX[splinePtNo - 1] - splinePtsX[splinePtNo - 2])) * (YPN - (splinePtsY[splinePtNo - 1] - splinePtsY[splinePtNo - 2]) / (splinePtsX[splinePtNo - 1] - splinePtsX[splinePtNo - 2]));
                m_YPP[splinePtNo - 1] = (un - qn * U[splinePtNo - 2]) / (qn * m_YPP[splinePtNo - 2] + 1.0);

                // Back substitution, from the second-to-last knot down to the first, turns the
                // stored factors into the final second derivatives.
                for (Int32 i = splinePtNo - 2; i >= 0; i--) {
                    m_YPP[i] = m_YPP[i] * m_YPP[i + 1] + U[i];
                }            

                return 0;
            }
            catch {
                return -32767;
            }
        }

        public int CalcClampedSplinePt(double xVal, ref double yVal) {
            try {
                // find hi and lo indexes
                Int32 lowIndex = 0;
                // Bisection keeps X[low] <= xVal < X[high]. Example: X = 0,1,2,3,4 and xVal = 2.5;
                // middle 2 gives low 2, then middle 3 gives high 3, so the segment is [2,3].
                // Values outside the range use the first or last segment's cubic.
                Int32 highIndex = m_SplinePtNo - 1;
                while (highIndex - lowIndex > 1) {
                    Int32 middle = (highIndex + lowIndex) / 2;
                    if (m_SplinePtsX[middle] > xVal) {
                        highIndex = middle;
                    }
                    else {
                        lowIndex = middle;
                    }
                }

                // calculate spline
                double H = m_SplinePtsX[highIndex] - m_SplinePtsX[lowIndex];
                // A and B are linear weights over the segment and sum to 1. With H = 1 and xVal =
                // 2.5 both are 0.5, and the cubic term then adds the curvature correction taken
                // from m_YPP.
                double A = (m_SplinePtsX[highIndex] - xVal) / H;
                double B = (xVal - m_SplinePtsX[lowIndex]) / H;
                yVal = A * m_SplinePtsY[lowIndex] + B * m_SplinePtsY[highIndex] + ((A * A * A - A) * m_YPP[lowIndex] + (B * B * B - B) * m_YPP[highIndex]) * (H * H) / 6.0;
                return 0;
            }
            catch {
                return -32767;
            }
        }
    }
}
