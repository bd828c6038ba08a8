using System;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Spline fitting
    /// </summary>
    internal class CurveFitCalcSpline
    {
        #region Member Variables

        double[] m_SplineCalcSS;

        double[] m_SplineCalcG;

        int m_SplinePtNo;

        double[] m_SplinePtsX;

        double[] m_SplinePtsY;

        double m_FirstDerivative;

        #endregion

        #region Constructor/Destructor

        public CurveFitCalcSpline()
        {
        }
        #endregion

        #region Properties

        public int SplinePtNo
        {
            get { return m_SplinePtNo; }
        }

        public double[] SplinePtsX
        {
            get { return m_SplinePtsX; }
        }

        public double[] SplinePtsY
        {
            get { return m_SplinePtsY; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns 0 on success, -32766 for fewer than 2 points and -32767 when fitting throws. The
        /// arrays are kept by reference, not copied, and X must rise strictly.
        /// </summary>
        public int Init(int splinePtNo, double[] splinePtsX, double[] splinePtsY)
        {
            m_SplinePtNo = splinePtNo;

            // Error if no. of points less than 2
            if (splinePtNo < 2)
            {
                Clear();
                // State is cleared so a later evaluation cannot use an older fit with the new
                // point count.
                return -32766;
            }
            else // accepted
            {
                m_SplinePtsX = splinePtsX;
                m_SplinePtsY = splinePtsY;

                m_SplineCalcSS = new double[splinePtNo];
                m_SplineCalcG = new double[splinePtNo];

                return this.pInitSplineCalc();
            }
        }

        public void Clear()
        {
            m_SplinePtNo = 0;
            m_SplinePtsX = null;
            m_SplinePtsY = null;
            m_SplineCalcSS = null;
            m_SplineCalcG = null;
        }

        private int pInitSplineCalc()
        {
            // coefficients of spline calc
            double a = 0;
            double aBig = 0;
            double aDif = 0;
            double aMin1 = 0;
            double aNow = 0;
            double aPlus1 = 0;
            double fNow = 0;
            double fMin1 = 0;
            double fPlus1 = 0;
            double h1 = 0;
            double h2 = 0;
            double[] u = new double[m_SplinePtNo];

            try
            {
                // Initiate calculation
                for (int i = 1; i <= (m_SplinePtNo - 2); ++i)
                {
                    // calc 2nd derivative by parabola method

                    // three points before and after one point
                    aNow = m_SplinePtsX[i];
                    aMin1 = m_SplinePtsX[i - 1];
                    aPlus1 = m_SplinePtsX[i + 1];

                    fNow = m_SplinePtsY[i];
                    fMin1 = m_SplinePtsY[i - 1];
                    fPlus1 = m_SplinePtsY[i + 1];

                    // three intervalls and calc. some constants
                    h1 = aNow - aMin1;
                    h2 = aPlus1 - aNow;

                    // Weight of the left neighbour in the iteration; for equally spaced points it
                    // is 0.25.
                    u[i] = (0.5 * h1) / (aPlus1 - aMin1);

                    // derivit. of parabola
                    a = ((fPlus1 - fNow) / h2 - (fNow - fMin1) / h1) / (aPlus1 - aMin1);
                    // 2nd derivt.
                    m_SplineCalcSS[i] = 2 * a;
                    // 3rd derivt.
                    m_SplineCalcG[i] = 3 * a;
                }

                // three points at the start and the end
                m_SplineCalcSS[0] = 0;
                // Zero second derivative at both ends gives a natural spline.
                m_SplineCalcSS[m_SplinePtNo - 1] = 0;

                // Iteration till Error is smaller then 1E-8
                aDif = 8 - 4 * Math.Sqrt(3.0);
                int count = 0;
                do
                {
                    aBig = 0;
                    for (int i = 1; i <= (m_SplinePtNo - 2); ++i)
                    {
                        a = aDif * (-m_SplineCalcSS[i] - u[i] * m_SplineCalcSS[i - 1] -
                            (0.5 - u[i]) * m_SplineCalcSS[i + 1] + m_SplineCalcG[i]);
                        if (Math.Abs(a) > aBig)
                            aBig = Math.Abs(a);
                        m_SplineCalcSS[i] = m_SplineCalcSS[i] + a;
                    }
                    ++count;
                } while (count <= 2000 && aBig >= 0.00000001 /* 1.0E-08 */);
                // end of iteration

                // first derivative
                for (int i = 0; i <= (m_SplinePtNo - 2); ++i)
                {
                    // After this loop G holds the slope of the second derivative per interval,
                    // which evaluation uses as the third-derivative term.
                    m_SplineCalcG[i] = (m_SplineCalcSS[i + 1] - m_SplineCalcSS[i]) /
                        (m_SplinePtsX[i + 1] - m_SplinePtsX[i]);
                }

                return 0;
            }
            catch
            {
                return -32767;
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Calculates y-value, and optionally first derivative, for the given x-value.
        /// </summary>
        /// <param name="xVal">x-value for which a y-value will be calculated.</param>
        /// <param name="yVal">output y-value</param>
        /// <param name="calcFirstDerivative">Calculates the first derivative, if true. Stores it in property FirstDerivative.</param>
        /// <returns>Error code, if any. Otherwise, 0.</returns>
        public int CalcSplinePt(double xVal, ref double yVal, bool calcFirstDerivative)
        {
            m_FirstDerivative = 0;

            // Return 1 means below the first point and 2 means above the last; no extrapolation is
            // done.
            if (xVal < m_SplinePtsX[0])
            {
                return 1;
            }
            else if (xVal > m_SplinePtsX[m_SplinePtNo - 1])
            {
                return 2;
            }
            else
            {
                int i = 0; // counter

                // search intervall in which input value is located
                do
                {
                    // The search starts at index 1, so xVal equal to the first X still lands in
                    // interval 0.
                    ++i;
                } while (!(m_SplinePtsX[i] >= xVal));
                --i;

                // coefficients 
                double h1 = xVal - m_SplinePtsX[i];
                double h2 = xVal - m_SplinePtsX[i + 1];
                double hh = h1 * h2;
                double a = (1 / 6.0) * (m_SplineCalcSS[i] + m_SplineCalcSS[i + 1] +
                    m_SplineCalcSS[i] + h1 * m_SplineCalcG[i]);
                double b = (m_SplinePtsY[i + 1] - m_SplinePtsY[i]) /
                    (m_SplinePtsX[i + 1] - m_SplinePtsX[i]);

                // Linear interpolation plus a cubic correction that is zero at both interval ends,
                // since hh is 0 there.
                yVal = b * h1 + m_SplinePtsY[i] + hh * a;

                if (calcFirstDerivative)
                {
                    m_FirstDerivative = b + (h1 + h2) * a +
                        (1 / 6.0) * hh * m_SplineCalcG[i];
                }

                // NaN is reported as -32766, for example after repeated X values made an interval
                // width zero.
                if (double.IsNaN(yVal))
                {
                    return -32766;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Gets the first derivative at the last call of CalcSplinePt.
        /// </summary>
        public double FirstDerivative
        {
            get
            {
                return m_FirstDerivative;
            }
        }

        #endregion
    }
}
