/*
 * Keeps a growing X/Y bounding range: the first MapRange call copies the given limits and later
 * calls only widen them. Example: mapping (0, 10, 0, 5) then (-2, 4, 1, 8) leaves XMin -2, XMax
 * 10, YMin 0, YMax 8.
 */
using System;
using System.Drawing.Drawing2D;


namespace ZennoRen.NLib.Common {
   internal class XYDataRange {
      // internal variables
      private bool m_Initialized;
      private double m_xMin, m_xMax;
      private double m_yMin, m_yMax;

      // object construction, destruction
      public XYDataRange() {
         Initialized = false;
      }
      /// <summary>
      /// Starts uninitialized so the given limits are copied as they are rather than merged with
      /// zeros.
      /// </summary>
      public XYDataRange(double xMin, double xMax, double yMin, double yMax) {
         Initialized = false;
         MapRange(xMin, xMax, yMin, yMax);
      }
      // specific interface
      public bool Initialized { get { return m_Initialized; } set { m_Initialized = value; } }
      public double XMin { get { return m_xMin; } set { m_xMin = value; } }
      public double XMax { get { return m_xMax; } set { m_xMax = value; } }
      public double YMin { get { return m_yMin; } set { m_yMin = value; } }
      public double YMax { get { return m_yMax; } set { m_yMax = value; } }

      public void MapRange(XYDataRange dataRangeToMap) {
         MapRange(dataRangeToMap.XMin, dataRangeToMap.XMax, dataRangeToMap.YMin, dataRangeToMap.YMax);
      }
      public void MapRange(XYCurve xyCurve) {
         // A curve with no points is ignored, so it neither initializes nor widens the range.
         if (xyCurve.PtNo == 0) {
            return;
         }
         MapRange(xyCurve.XMin, xyCurve.XMax, xyCurve.YMin, xyCurve.YMax);
      }

      public void MapRange(double xMin, double xMax, double yMin, double yMax) {
         // Limits are not checked; a min larger than its max is stored as given.
         if (!Initialized) {
            XMin = xMin; XMax = xMax; YMin = yMin; YMax = yMax;
            Initialized = true;
         }
         else {
            XMin = Math.Min(XMin, xMin); XMax = Math.Max(XMax, xMax);
            YMin = Math.Min(YMin, yMin); YMax = Math.Max(YMax, yMax);
         }
      }
   }
}
