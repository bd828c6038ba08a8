#region Using directives

using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

#endregion

namespace ZennoRen.NLib.Common
{
   /// <summary>
   /// Curve fit definition polynom.
   /// </summary>
   internal class CurveFitDefPolynom : GraphicsBase, ICurveFitDef, IXmlIO
   {
      #region Constants

      /// <summary>
      /// Min. number of curve points.
      /// </summary>
      public const int MinCurvePtNo = 2;
      #endregion

      #region Constructors

      /// <summary>
      /// Constructor.
      /// </summary>
      public CurveFitDefPolynom()
      {
      }
      #endregion
      #region Persist properties

      /// <summary>
      /// Polynom degree.
      /// </summary>
      [Persist(IsXmlAttribute = true)]
      public int PolynomDegree
      {
         get { return this.m_PolynomDegree; }
         set { this.m_PolynomDegree = value; }
      }
      /// <summary>
      /// Coeffs must fit this degree when CalcPolynomPt reads them.
      /// </summary>
      private int m_PolynomDegree = 0;

      /// <summary>
      /// Coefficients.
      /// </summary>
      [Persist()]
      public double[] Coeffs
      {
         get { return this.m_Coeffs; }
         set { this.m_Coeffs = value; }
      }
      private double[] m_Coeffs = null;

      /// <summary>
      /// X min.
      /// </summary>
      [Persist()]
      public double XMin
      {
         get { return this.m_XMin; }
         set { this.m_XMin = value; }
      }
      private double m_XMin = 0;

      /// <summary>
      /// X max.
      /// </summary>
      [Persist()]
      public double XMax
      {
         get { return this.m_XMax; }
         set { this.m_XMax = value; }
      }
      private double m_XMax = 0;
      #endregion
      #region Other public properties

      /// <summary>
      /// Calculate XYCurve from fit definition.
      /// </summary>
      /// <param name="xFact">X units conversion factor.</param>
      /// <param name="yFact">Y units conversion factor.</param>
      /// <param name="fitPtNo">Number of points to fit.</param>
      /// <returns>XYCurve.</returns>
      public XYCurve CalcXYFitCurve(double xFact, double yFact, int fitPtNo)
      {
         // A factor of 0 is treated as 1, meaning no unit change.
         if (xFact == 0)
            xFact = 1;
         if (yFact == 0)
            yFact = 1;
         try
         {
            XYCurve xyCurve = new XYCurve();

            // Calculate intervals
            double[] xVal = MathLib.GetIntervalArray(this.XMin, this.XMax, fitPtNo);

            // Polynoms
            double[] yVal = new double[fitPtNo];
            for (int index = 0; index < fitPtNo; index++)
            {
               int errorCode = CurveFitCalcPolynom.CalcPolynomPt(xVal[index], this.PolynomDegree, this.Coeffs, ref yVal[index]);
               if (errorCode != 0)
               {
                  // Any failing point drops the whole curve instead of returning part of it.
                  return null;
               }
               else
               {
                  // Factors are applied only to the output points; the stored definition is left
                  // unchanged.
                  xyCurve.AddCurvePoint(xVal[index] * xFact, yVal[index] * yFact);
               }
            }
            // Done
            return xyCurve;
         }
         catch
         {
            // Every exception, for example from null Coeffs, is turned into a null result.
            return null;
         }
      }
      #endregion
      #region Methods

      /// <summary>
      /// Find from XY.
      /// </summary>
      /// <param name="crdArea">Coordinate area.</param>
      /// <param name="worldPosX">World X position.</param>
      /// <param name="worldPosY">World Y position.</param>
      /// <param name="objSelector">Object selector (to join logically).</param>
      /// <returns>True, if point found.</returns>
      public bool FindElementFromXY(CrdArea crdArea, float worldPosX, float worldPosY, 
         ObjectSelector objSelector)
      {
         return false; // nothing to be found
      }

      /// <summary>
      /// Find from box.
      /// </summary>
      /// <param name="crdArea">Coordinate area.</param>
      /// <param name="rectWorld">World rectangle.</param>
      /// <param name="objSelector">Object selector (to join logically).</param>
      /// <returns>True, if point found.</returns>
      public bool FindElementFromBox(CrdArea crdArea, RectangleWorld rectWorld, 
         ObjectSelector objSelector)
      {
         return false; // nothing to be found
      }

      /// <summary>
      /// Add from XY.
      /// </summary>
      /// <param name="crdArea">Coordinate area.</param>
      /// <param name="worldPosX">World X position.</param>
      /// <param name="worldPosY">World Y position.</param>
      /// <param name="maxElementNo">Max. number of identical objects.</param>
      /// <returns>Added object or null.</returns>
      public object AddElementFromXY(CrdArea crdArea, float worldPosX, float worldPosY, int maxElementNo)
      {
         return null; // cannot add
      }

      /// <summary>
      /// Shifts a graphics element.
      /// The element must be selected in advance.
      /// </summary>
      /// <param name="shiftObject">Object to shift.</param>
      /// <param name="crdArea">Coordinate area.</param>
      /// <param name="worldShiftX">World shift X.</param>
      /// <param name="worldShiftY">World shift Y.</param>
      public void ShiftElement(object shiftObject, CrdArea crdArea, float worldShiftX, float worldShiftY)
      {
         // nop because cannot be changed
      }

      /// <summary>
      /// Delete from XY.
      /// The element must be selected in advance.
      /// </summary>
      /// <param name="deleteObject">Object to delete.</param>
      /// <returns>True on success or false if not found or error.</returns>
      public bool DeleteElement(object deleteObject)
      {
         return false; // can't delete
      }

      /// <summary>
      /// Change the fit definition due to units change.
      /// </summary>
      /// <param name="xFact">X units conversion factor.</param>
      /// <param name="yFact">Y units conversion factor.</param>
      public void ChangeFitDef(double xFact, double yFact)
      {
         // The X range follows the X units; the coefficients follow both X and Y units.
         this.XMin *= xFact;
         this.XMax *= xFact;
         if (this.m_Coeffs != null)
         {
            // Coefficient i (of x^i) is scaled by yFact / xFact^i for the new units.
            double xPow = 1;
            for (int i = 0; i < this.m_Coeffs.Length; i++)
            {
               this.m_Coeffs[i] *= yFact / xPow;
               xPow *= xFact;
            }
         }
      }
      #endregion
      #region Draw methods

      /// <summary>
      /// Display properties.
      /// </summary>
      public DisplayProperties DisplayProp
      {
         get { return this.m_DisplayProp; }
         set { this.m_DisplayProp = value; }
      }
      private DisplayProperties m_DisplayProp = new DisplayProperties();

      /// <summary>
      /// Draw.
      /// </summary>
      /// <param name="gfx">Graphics.</param>
      /// <param name="crdArea">Coordinates area.</param>
      public void Draw(Graphics gfx, CrdArea crdArea)
      {
      }

      /// <summary>
      /// Draw.
      /// </summary>
      /// <param name="gfx">Graphics.</param>
      /// <param name="crdArea">Coordinates area.</param>
      /// <param name="swapColor">Swap color.</param>
      public void Draw(Graphics gfx, CrdArea crdArea, Color swapColor)
      {
      }
      #endregion

      #region XML methods

      /// <summary>
      /// Convert to XmlElement.
      /// </summary>
      /// <param name="xElement">XmlElement.</param>
      public void ToXml(XmlElement xElement)
      {
         try
         {  // Write my Persist... fields to the XmlElement xElement.
            XmlLib.WriteObjectToXmlElement(this, xElement);
         }
         catch (CurveFitException ex)
         {  // Re-throw only
            throw;
         }
         catch (Exception ex)
         {  // Encapsulate in our exception for external calls
            throw new CurveFitException(ex);
         }
      }

      /// <summary>
      /// Initialise from XmlElement.
      /// </summary>
      /// <param name="xElement">XmlElement.</param>
      public void FromXml(XmlElement xElement)
      {
         if (xElement == null)
         {
            return; // nothing to load
         }

         try
         {  // Initialises object from element attributes
            XmlLib.InitObjectFromXmlElement(this, xElement);
         }
         catch (CurveFitException ex)
         {  // Re-throw only
            throw;
         }
         catch (Exception ex)
         {  // Encapsulate in our exception for external calls
            throw new CurveFitException(ex);
         }
      }
      #endregion
   }
}
