/*
 * Fits a cubic B-spline to x/y points by least squares and evaluates such a spline at a given x.
 * InitCoefficients takes a knot array of knotNo+7 entries and pins its first and last four knots
 * to the end x values. It then checks that the points interleave the knots, folds each point into
 * a banded triangular system with Givens rotations, and back-substitutes to get knotNo+3
 * coefficients in Coeffs. The static CalcBSplinePt needs only a knot array and a coefficient
 * array, so a fitted instance's Knots and Coeffs can be passed straight to it. Both methods report
 * through integer codes, 0 on success, and turn exceptions inside their main work into -32767.
 */
using System;

namespace ZennoRen.NLib.Common
{
    internal class CurveFitCalcBSpline
    {
        #region Member Variables

        /// <summary>
        /// Number of points used from the point arrays; the last point used is index m_CurvePtNo-1,
        /// not the array's last element.
        /// </summary>
        int m_CurvePtNo;
        /// <summary>
        /// The caller's x array, kept by reference; the interval search in InitCoefficients only
        /// moves forward, so x values are taken in ascending order.
        /// </summary>
        double[] m_CurvePtsX;
        double[] m_CurvePtsY;
        /// <summary>
        /// The caller's knot array itself, not a copy, so the end-knot overwrite in
        /// InitCoefficients changes the caller's array too.
        /// </summary>
        double[] m_Knots;
        /// <summary>
        /// Holds knotNo+3 values; during fitting it first carries the rotated right-hand side, and
        /// after back substitution the B-spline coefficients.
        /// </summary>
        double[] m_Coeffs;

        #endregion

        #region Constructor/Destructor

        public CurveFitCalcBSpline()
        {
        }
        #endregion

        #region Properties

        public int CurvePtNo
        {
            get { return m_CurvePtNo; }
        }

        public double[] CurvePtsX
        {
            get { return m_CurvePtsX; }
        }

        public double[] CurvePtsY
        {
            get { return m_CurvePtsY; }
        }

        public double[] Knots
        {
            get { return m_Knots; }
        }

        public double[] Coeffs
        {
            get { return m_Coeffs; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns 0 on success, 611 for fewer than 8 knots, 612 when curvePtNo &lt; knotNo+3
        /// (fewer points than unknowns), 613 when the points do not interleave the knots or the
        /// triangular system is singular, and -32767 on an exception.
        /// </summary>
        public int InitCoefficients(int curvePtNo,
            double[] curvePtsX, double[] curvePtsY, double[] knots)
        {
            // knotNo is the number of spans between knots[3] and knots[knotNo+3]; for example 8
            // knots give knotNo 1: one cubic span with 4 coefficients.
            int knotNo = knots.Length - 7;

            // knot number
            if (knotNo < 1)
            {
                return 611;
            }

            // data point number
            if (curvePtNo < (knotNo + 3))
            {
                return 612;
            }

            // Calculation
            try
            {
                m_CurvePtNo = curvePtNo;
                m_CurvePtsX = curvePtsX;
                m_CurvePtsY = curvePtsY;
                m_Knots = knots;
                m_Coeffs = new double[knotNo + 3];

                // Every weight is 1, so the fit is plain unweighted least squares; the weight
                // reaches the rows below as j.
                double[] weigth = new double[m_CurvePtNo];
                for (int i = 0; i < m_CurvePtNo; ++i)
                {
                    weigth[i] = 1;
                }

                int m = m_CurvePtNo;
                double fp = 0;
                double j = 0;
                double z = 0;
                double arg = 0;
                double sarg = 0;
                double co = 0;
                double si = 0;
                double a = 0;
                double ab = 0;
                double b = 0;
                double c = 0;
                double h0 = 0;
                double h1 = 0;
                double h2 = 0;
                double h3 = 0;
                double hh = 0;
                double yy = 0;
                double f = 0;
                double fn = 0;
                double fp1 = 0;
                double fpls = 0;
                double piinv = 0;
                double hInv31 = 0;
                double hInv42 = 0;
                double hInv32 = 0;

                // Sets knots 0..3 to the first x and knots knotNo+3..knotNo+6 to the last x, so
                // only knots 4..knotNo+2 come from the caller; with knotNo=1 the whole array is
                // overwritten.
                for (int it = 0; it < 4; ++it)
                {
                    int jj = knotNo + 3 + it;
                    m_Knots[it] = m_CurvePtsX[0];
                    m_Knots[jj] = m_CurvePtsX[m_CurvePtNo - 1];
                }

                double[] term = new double[m_CurvePtNo];
                for (int i = 0; i < m_CurvePtNo; ++i)
                {
                    term[i] = m_CurvePtsX[i];
                }

                int l0 = 0;
                int j1;

                // test on knot boundaries
                for (int i = 1; i <= 4; ++i)
                {
                    // Only pairs up to knotNo-1 are tested, so with knotNo=1 this check is skipped
                    // entirely.
                    if (i >= knotNo)
                    {
                        break;
                    }
                    l0 = knotNo - i + 1;
                    j1 = m - i + 1;
                    // The i-th point must lie left of knot i+3, and the i-th point from the end
                    // right of knot l0-1, so each boundary span gets a point strictly inside it.
                    if (term[i - 1] >= m_Knots[i + 3] || m_Knots[l0 - 1] >= term[j1 - 1])
                    {
                        return 613;
                    }
                }
                // For more than 5 spans, each further range (knots[i-1], knots[i+3]) must hold a
                // point strictly inside it, searched forward from the last point found; m drops by
                // 4 to hold back the last four points from this search.
                if (knotNo > 5)
                {
                    m = m - 4;
                    l0 = 4;
                    for (int i = 5; i < knotNo; ++i)
                    {
                        fp = m_Knots[i + 3];
                        z = m_Knots[i - 1];
                        ++l0;
                        while (term[l0 - 1] <= z)
                        {
                            ++l0;
                        }
                        if (l0 > m || term[l0 - 1] >= fp)
                        {
                            return 613;
                        }
                    }
                }

                // Upper-triangular band of the fitted system: h[0,k] is the diagonal of column k
                // and h[1..3,k] are its entries in columns k+1..k+3.
                double[,] h = new double[4, knotNo + 3];

                // initialize design matrix
                for (int i = 0; i < knotNo + 3; ++i)
                {
                    for (int it = 0; it < 4; ++it)
                    {
                        h[it, i] = 0;
                    }
                    m_Coeffs[i] = 0;
                }

                int lp = 0;
                int l1 = 0;
                double[] row = new double[4];

                // calc design matrix
                for (int it = 0; it < m_CurvePtNo; ++it)
                {
                    j = weigth[it];
                    z = m_CurvePtsX[it];

                    // search interval i into which term falls
                    while (z >= m_Knots[lp + 3] && lp <= knotNo - 1)
                    {
                        // lp stops at the span with knots[lp+2] <= z < knots[lp+3], capped at
                        // knotNo; since knots[3] equals the first x, the first point already moves
                        // lp to 1, so the column indices below never go negative.
                        ++lp;
                    }

                    // calc cubic splines
                    if (lp != l1)
                    {
                        // The knot values and reciprocal spans are recomputed only when the span
                        // changes; l1 starts at 0 and lp is at least 1, so the first point always
                        // fills them.
                        h0 = m_Knots[lp];
                        h1 = m_Knots[lp + 1];
                        h2 = m_Knots[lp + 2];
                        h3 = m_Knots[lp + 3];
                        fn = m_Knots[lp + 4];
                        fp1 = m_Knots[lp + 5];
                        f = 1.0 / (h3 - h0);
                        fpls = 1.0 / (fn - h1);
                        piinv = 1.0 / (fp1 - h2);
                        hInv31 = 1.0 / (h3 - h1);
                        hInv42 = 1.0 / (fn - h2);
                        hInv32 = 1.0 / (h3 - h2);
                        l1 = lp;
                    }
                    ab = fn - z;
                    hh = h3 - z;
                    b = z - h2;
                    arg = z - h1;
                    // Cox–de Boor recursion for the four cubic basis values on this span, each
                    // scaled by the weight j; row[0..3] belong to coefficient columns lp-1..lp+2.
                    sarg = j * hInv32;
                    si = b * sarg * hInv42;
                    sarg = hh * sarg * hInv31;
                    co = b * si * piinv;
                    si = (arg * sarg + ab * si) * fpls;
                    sarg = hh * sarg * f;
                    row[3] = b * co;
                    row[2] = arg * si + (fp1 - z) * co;
                    row[1] = (z - h0) * sarg + ab * si;
                    row[0] = hh * sarg;

                    // calc right side of normal equations
                    yy = m_CurvePtsY[it] * j;
                    for (int i = 1; i <= 4; ++i)
                    {
                        int col = i - 1;
                        a = row[i - 1];
                        // Zero entries are skipped; each nonzero one is folded into its column's
                        // diagonal by a Givens rotation, which also rotates the rest of the row,
                        // the band and the right-hand side.
                        if (a != 0)
                        {
                            int k = lp + col;
                            l0 = 4 - col;
                            b = h[0, k - 1];
                            c = 0;
                            // c = sqrt(a² + b²) with the larger magnitude factored out against
                            // overflow; b is a diagonal set by earlier rotations and never
                            // negative. Example: a=3, b=4 gives c=4·sqrt(1+0.5625)=5, cos 0.8, sin
                            // 0.6.
                            if (Math.Abs(a) >= b)
                            {
                                c = Math.Abs(a) * Math.Sqrt(1.0 + b / a * (b / a));
                            }
                            if (Math.Abs(a) < b)
                            {
                                c = b * Math.Sqrt(1.0 + a / b * (a / b));
                            }
                            h[0, k - 1] = c;
                            double cos = b / c;
                            double sin = a / c;
                            if (l0 >= 2)
                            {
                                for (int l = 2; l <= l0; ++l)
                                {
                                    int j2 = col + l;
                                    double hv = h[l - 1, k - 1];
                                    double rv = row[j2 - 1];
                                    h[l - 1, k - 1] = cos * hv + sin * rv;
                                    row[j2 - 1] = cos * rv - sin * hv;
                                }
                            }
                            // The same rotation acts on the right-hand side; yy carries what is
                            // left of this point's y on to the next column.
                            double cf = m_Coeffs[k - 1];
                            m_Coeffs[k - 1] = cos * cf + sin * yy;
                            yy = cos * yy - sin * cf;
                        }
                    }
                }

                // solve the system of normal equations
                int l2 = -1;
                // Back substitution from the last column to the first; l2 grows to at most 3, so
                // each coefficient subtracts the up to three already solved coefficients to its
                // right.
                j1 = knotNo + 3;
                for (int ij = 1; ij <= j1; ++ij)
                {
                    lp = j1 - ij + 1;
                    arg = h[0, lp - 1];
                    // A zero diagonal means no rotation ever filled this column, so the system
                    // cannot be solved.
                    if (arg == 0)
                    {
                        return 613;
                    }
                    if (l2 < 3)
                    {
                        ++l2;
                    }
                    yy = m_Coeffs[lp - 1];
                    if (l2 != 0)
                    {
                        for (int k = 1; k <= l2; ++k)
                        {
                            yy = yy - h[k, lp - 1] * m_Coeffs[k + lp - 1];
                        }
                    }
                    m_Coeffs[lp - 1] = yy / arg;
                }
                return 0;
            } // try
            catch
            {
                return -32767;
            }
        }

        /// <summary>
        /// Drops only the knot and coefficient references; the point count and point arrays stay
        /// set.
        /// </summary>
        public void Clear()
        {
            m_Knots = null;
            m_Coeffs = null;
        }

        /// <summary>
        /// Returns 621 for fewer than 8 knots, 622 or 623 when xVal lies left of knots[3] or right
        /// of knots[knotNo+3], -32766 for a NaN result, -32767 on an exception, else 0; yVal is
        /// only written once the final step is reached.
        /// </summary>
        public static int CalcBSplinePt(double[] knots, double[] coeffs, double xVal, ref double yVal)
        {
            int knotNo = knots.Length - 7;

            if (knotNo < 1)
            {
                return 621;
            }

            if (xVal < knots[3])
            {
                return 622;
            }

            if (xVal > knots[knotNo + 3])
            {
                return 623;
            }

            try
            {
                // Binary search though knot series
                int m0 = 0;
                int m1 = knotNo;
                // The search keeps knots[m0+3] <= xVal and ends with interval = m0, the span
                // starting at knots[interval+3]. Example: knotNo=3 and xVal between knots[4] and
                // knots[5]: i1=1 sets m0 to 1, i1=2 sets m1 to 2, interval 1.
                while (m1 - m0 > 1)
                {
                    int i1 = ((m0 + m1) / 2);
                    if (xVal >= knots[i1 + 4 - 1])
                    {
                        m0 = i1;
                    }
                    else
                    {
                        m1 = i1;
                    }
                }
                int interval = m1 - 1;

                // calc on interval i
                double xxm = xVal - knots[interval + 2];
                double xxp = xVal - knots[interval + 3];
                double ax0 = knots[interval + 4] - xVal;
                double ax1 = knots[interval + 5] - xVal;
                double ff1 = coeffs[interval + 1];
                double ff2 = coeffs[interval + 2];
                double ff11 = ((xVal - knots[interval + 1]) * ff1 +
                    ax0 * coeffs[interval]) / (knots[interval + 4] - knots[interval + 1]);
                ff1 = (xxm * ff2 + ax1 * ff1) / (knots[interval + 5] - knots[interval + 2]);
                ff2 = (xxp * coeffs[interval + 3] + (knots[interval + 6] - xVal) * ff2) /
                    (knots[interval + 6] - knots[interval + 3]);
                ff11 = (xxm * ff1 + ax0 * ff11) / (knots[interval + 4] - knots[interval + 2]);
                ff1 = (xxp * ff2 + ax1 * ff1) / (knots[interval + 5] - knots[interval + 3]);
                yVal = (xxp * ff1 + ax0 * ff11) / (knots[interval + 4] - knots[interval + 3]);

                // Dividing a double by a zero-width knot span does not throw, so repeated knots in
                // the used range can show up here as NaN.
                if (Double.IsNaN(yVal))
                {
                    return -32766;
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return -32767;
            }
        }

        #endregion
    }
}
