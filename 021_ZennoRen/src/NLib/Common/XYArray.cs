using System;
using System.Collections.Generic;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// A growable list of x/y value pairs with linear interpolation in both directions.
    /// </summary>
    internal class XYArray
    {
        List<double> m_X;
        List<double> m_Y;

        public XYArray(int capacity)
        {
            m_X = new List<double>(Math.Max(capacity, 0));
            m_Y = new List<double>(Math.Max(capacity, 0));
        }

        public void AddXYPair(double x, double y)
        {
            m_X.Add(x);
            m_Y.Add(y);
        }

        public int Length { get { return m_X.Count; } }
        public double[] XArray { get { return m_X.ToArray(); } }
        public double[] YArray { get { return m_Y.ToArray(); } }
        public double FirstX { get { return m_X[0]; } }
        public double FirstY { get { return m_Y[0]; } }
        public double LastX { get { return m_X[m_X.Count - 1]; } }
        public double LastY { get { return m_Y[m_Y.Count - 1]; } }

        public void SortXAsc() { pSort(m_X, m_Y); }
        public void SortYAsc() { pSort(m_Y, m_X); }

        static void pSort(List<double> keys, List<double> values)
        {
            double[] k = keys.ToArray(), v = values.ToArray();
            Array.Sort(k, v);
            keys.Clear(); keys.AddRange(k);
            values.Clear(); values.AddRange(v);
        }

        /// <summary>
        /// y at x, linearly interpolated on the first segment whose x range holds x (points in stored order).
        /// False when x lies outside every segment.
        /// </summary>
        public bool IntPolYVal(double x, out double y)
        {
            return pIntPol(m_X, m_Y, x, out y);
        }

        /// <summary>
        /// x at y, linearly interpolated on the first segment whose y range holds y (points in stored order).
        /// </summary>
        public bool IntPolXVal(double y, out double x)
        {
            return pIntPol(m_Y, m_X, y, out x);
        }

        static bool pIntPol(List<double> a, List<double> b, double val, out double result)
        {
            result = 0.0;
            if (a.Count == 1 && a[0] == val)
            {
                result = b[0];
                return true;
            }
            for (int i = 0; i < a.Count - 1; i++)
            {
                double a0 = a[i], a1 = a[i + 1];
                if ((val >= a0 && val <= a1) || (val <= a0 && val >= a1))
                {
                    result = (a1 == a0) ? b[i] : b[i] + (b[i + 1] - b[i]) * (val - a0) / (a1 - a0);
                    return true;
                }
            }
            return false;
        }
    }
}
