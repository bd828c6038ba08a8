/*
 * Keeps the fitting state of one pump curve: a fit method, a fit definition object matching that
 * method, correction factors and shifts, the sampled XY fit curve, and a reference to the owning
 * pump curve. Setting FitMethod always builds a new, empty fit definition. RefreshFromPumpCurve
 * rebuilds the definition from the reference curve through PcfPumpCurveFittingSupport or the
 * IsoNpsh definition, then RefreshXYFitCurve samples it into XYFitCurve. Any failure on that path
 * clears the whole state. Editing calls (find, add, shift, delete) are forwarded to the definition
 * only for point-based methods, using the reference curve's CrdArea to convert world coordinates;
 * Polynom is excluded. XML I/O writes attributes first, then the optional definition and the fit
 * curve.
 */
using System;
using ZennoRen.NLib.Common;
using System.Xml;

namespace ZennoRen.PCF.Common
{
   // PcfPumpCurveFitting can only be a part of PcfPumpCurve
   class PcfPumpCurveFitting : PcfBase, IXmlIO
   {
      #region CONST
      /// <summary>
      /// Largest interior knot count allowed when adding points to a Spline or ParSpline
      /// definition.
      /// </summary>
      public const int MAXSPLINEPTNO = 20; // for PcfCalcConfigPumpCurve.RequirementsDefFitSpline.MaxPointNumber
      /// <summary>
      /// Number of sample points requested from the Polynom, BSpline, Spline and ParSpline
      /// definitions when building XYFitCurve.
      /// </summary>
      public const int MAXFITPTNO = 45; // for PcfCalcConfigPumpCurve.ExportSettings.FittingPointNumber
      #endregion
      #region PrivateData
      /// <summary>
      /// None means no fit definition exists.
      /// </summary>
      private PcfPumpCurveFitMethod m_FitMethod = PcfPumpCurveFitMethod.None;
      /// <summary>
      /// Default factors of 1.0 leave the fit unscaled. They are passed to CalcXYFitCurve for every
      /// method except IsoNpsh.
      /// </summary>
      private double m_FitCorrFactX = 1.0;
      private double m_FitCorrFactY = 1.0;
      // additional shift action (partner can modify fit parameters afterwards)
      private double m_FitCorrShiftX = 0.0;
      /// <summary>
      /// Within this class the shifts are only stored, reset by Clear and persisted; no calculation
      /// here reads them.
      /// </summary>
      private double m_FitCorrShiftY = 0.0;

      /// <summary>
      /// Null for None and for any method without its own case below, such as EtaCalc or PowerCalc;
      /// every member checks for null or casts before use.
      /// </summary>
      private ICurveFitDef m_ICurveFitDef = null;
      /// <summary>
      /// Starts as an empty curve, and SetXYFitCurve rejects null, so this field is never null.
      /// </summary>
      private XYCurve m_XYFitCurve = new XYCurve();
      private PcfPumpCurve m_RefPumpCurve = null;
      #endregion
      #region Constuct/Destruct
      public PcfPumpCurveFitting(PcfPumpCurve refPumpCurve)
      {
         m_RefPumpCurve = refPumpCurve;
      }
      #endregion
      #region Properties
      [PersistAttribute(IsXmlAttribute = true)]
      public PcfPumpCurveFitMethod FitMethod
      {
         get { return m_FitMethod; }
         set
         {
            m_FitMethod = value;
            // Each assignment creates a fresh definition even when the method is unchanged, which
            // discards existing knots or coefficients. That is why RefreshFromPumpCurve assigns
            // only when the method differs.
            switch (m_FitMethod)
            {
               case PcfPumpCurveFitMethod.BSpline:
                  m_ICurveFitDef = new CurveFitDefBSpline();
                  break;
               case PcfPumpCurveFitMethod.Polynom:
                  m_ICurveFitDef = new CurveFitDefPolynom();
                  break;
               case PcfPumpCurveFitMethod.Spline:
               // Spline and ParSpline share one definition type; they differ only in the flags
               // passed to RefreshFitDefSpline and CalcXYFitCurve.
               case PcfPumpCurveFitMethod.ParSpline:
                  m_ICurveFitDef = new CurveFitDefSpline();
                  break;
               case PcfPumpCurveFitMethod.IsoNpsh:
                  m_ICurveFitDef = new PcfCurveFitDefIsoNpsh();
                  break;
               default:
                  m_ICurveFitDef = null;
                  break;
            }
         }
      }
      [PersistAttribute(IsXmlAttribute = true)]
      public double FitCorrFactX
      {
         get { return m_FitCorrFactX; }
         set { m_FitCorrFactX = value; }
      }
      [PersistAttribute(IsXmlAttribute = true)]
      public double FitCorrFactY
      {
         get { return m_FitCorrFactY; }
         set { m_FitCorrFactY = value; }
      }
      [PersistAttribute(IsXmlAttribute = true)]
      public double FitCorrShiftX
      {
         get { return m_FitCorrShiftX; }
         set { m_FitCorrShiftX = value; }
      }
      [PersistAttribute(IsXmlAttribute = true)]
      public double FitCorrShiftY
      {
         get { return m_FitCorrShiftY; }
         set { m_FitCorrShiftY = value; }
      }

      // Read-Only
      public ICurveFitDef ICurveFitDef
      {
         get { return m_ICurveFitDef; }
      }
      // Read-Only
      public XYCurve XYFitCurve
      {
         get { return m_XYFitCurve; }
      }
      // Read-Only (with method SetXYFitCurve for special case)
      public PcfPumpCurve RefPumpCurve
      {
         get { return m_RefPumpCurve; }
      }
      #endregion
      #region BusinessLogic
      public void SetXYFitCurve(XYCurve xyFitCurve)
      {
         if (xyFitCurve == null)
         {
            throw new PcfPumpException(
               ReflectionLib.GetMethodFullName(1, "Setting XYFitCurve to null is not allowed by design."));
         }
         m_XYFitCurve = xyFitCurve;
      }
      public void SetRefPumpCurve(PcfPumpCurve refPumpCurve)
      {
         if (refPumpCurve == null)
         {
            throw new PcfPumpException(
               ReflectionLib.GetMethodFullName(1, "Setting RefPumpCurve to null is not allowed by design."));
         }
         m_RefPumpCurve = refPumpCurve;
      }
      public int PolynomDegree
      {
         get
         {
            // Reads 0 when the definition is not a polynomial; in that case the setter does
            // nothing.
            if (ICurveFitDef is CurveFitDefPolynom)
            {
               return (ICurveFitDef as CurveFitDefPolynom).PolynomDegree;
            }
            return 0;
         }
         set
         {
            if (ICurveFitDef is CurveFitDefPolynom)
            {
               (ICurveFitDef as CurveFitDefPolynom).PolynomDegree = value;
            }
         }
      }
      public bool FindFitDefElementFromXY(float worldPosX, float worldPosY, ObjectSelector objSelector)
      {
         if (ICurveFitDef == null)
         {
            return false;
         }
         switch (FitMethod)
         {
            case PcfPumpCurveFitMethod.BSpline:
            case PcfPumpCurveFitMethod.Spline:
            case PcfPumpCurveFitMethod.ParSpline:
            case PcfPumpCurveFitMethod.IsoNpsh:
               // World coordinates are mapped through the reference curve's CrdArea, so
               // RefPumpCurve must be set before any editing call.
               return ICurveFitDef.FindElementFromXY(RefPumpCurve.CrdArea, worldPosX, worldPosY, objSelector);
            case PcfPumpCurveFitMethod.Polynom: // selecting single points has no meaning
            default:
               return false;
         }
      }
      public bool FindFitDefElementFromBox(RectangleWorld rectWorld, ObjectSelector objSelector)
      {
         if (ICurveFitDef == null)
         {
            return false;
         }
         switch (FitMethod)
         {
            case PcfPumpCurveFitMethod.BSpline:
            case PcfPumpCurveFitMethod.Spline:
            case PcfPumpCurveFitMethod.ParSpline:
            case PcfPumpCurveFitMethod.IsoNpsh:
               return ICurveFitDef.FindElementFromBox(RefPumpCurve.CrdArea, rectWorld, objSelector);
            case PcfPumpCurveFitMethod.Polynom: // selecting single points has no meaning
            default:
               return false;
         }
      }
      public object AddFitDefElementFromXY(float worldPosX, float worldPosY)
      {
         if (ICurveFitDef == null)
         {
            return null;
         }
         switch (FitMethod)
         {
            case PcfPumpCurveFitMethod.BSpline:
            case PcfPumpCurveFitMethod.Spline:
            case PcfPumpCurveFitMethod.ParSpline:
            case PcfPumpCurveFitMethod.IsoNpsh:
               // The knot limit depends on the method. For BSpline it is derived from the number
               // of points on the reference curve.
               int maxInteriorKnotNumber = 0;
               switch (FitMethod)
               {
                  case PcfPumpCurveFitMethod.BSpline:
                     maxInteriorKnotNumber = CurveFitDefBSpline.GetMaxInteriorKnotNumber(RefPumpCurve.XYCurve.PtNo);
                     break;
                  case PcfPumpCurveFitMethod.Spline:
                  case PcfPumpCurveFitMethod.ParSpline:
                     maxInteriorKnotNumber = MAXSPLINEPTNO;
                     break;
                  case PcfPumpCurveFitMethod.IsoNpsh:
                     maxInteriorKnotNumber = 8; // Start and end points are endpoints of IsoNpshCurve
                     break;
               }
               return ICurveFitDef.AddElementFromXY(RefPumpCurve.CrdArea, worldPosX, worldPosY, maxInteriorKnotNumber);
            case PcfPumpCurveFitMethod.Polynom: // adding a single point leads to ambiguity of polynomial degree
            default:
               return null;
         }
      }
      public void ShiftFitDefElement(object shiftObject, float worldShiftX, float worldShiftY)
      {
         if (ICurveFitDef == null)
         {
            return;
         }
         switch (FitMethod)
         {
            case PcfPumpCurveFitMethod.BSpline:
            case PcfPumpCurveFitMethod.Spline:
            case PcfPumpCurveFitMethod.ParSpline:
            case PcfPumpCurveFitMethod.IsoNpsh:
               ICurveFitDef.ShiftElement(shiftObject, RefPumpCurve.CrdArea, worldShiftX, worldShiftY);
               break;
            // A polynomial has no movable elements, and any other method without a case also falls
            // through with no effect.
            case PcfPumpCurveFitMethod.Polynom:
               // no moving elements, a polynom is shifted as a whole
               break;
         }
      }
      public bool DeleteFitDefElement(object deleteObject)
      {
         if (ICurveFitDef == null)
         {
            return false;
         }
         switch (FitMethod)
         {
            case PcfPumpCurveFitMethod.BSpline:
            case PcfPumpCurveFitMethod.Spline:
            case PcfPumpCurveFitMethod.ParSpline:
            case PcfPumpCurveFitMethod.IsoNpsh:
               return ICurveFitDef.DeleteElement(deleteObject);
            case PcfPumpCurveFitMethod.Polynom:
            // leads to ambiguity of polynomial degree as well
            default:
               return false;
         }
      }
      public void ChangeFitDef(double xFact, double yFact)
      {
         // FitDef and XYFitCurve must always be explicitly refreshed afterwards
         // with use of the FitCorrFact
         if (ICurveFitDef != null)
         {
            ICurveFitDef.ChangeFitDef(xFact, yFact);
         }
      }
      /// <summary>
      /// Moves the sampled fit curve directly, so a later RefreshXYFitCurve recomputes the points
      /// and undoes this shift.
      /// </summary>
      public void ShiftBaseUnitVal_ByWorldVal(float worldShiftX, float worldShiftY)
      {
         // No corresponding FitDef element exists
         // Can only be used on XYFitCurve
         XYFitCurve.ShiftBaseUnitVal_ByWorldVal(
            RefPumpCurve.CrdArea,
            worldShiftX, worldShiftY);
      }
      /// <summary>
      /// Setting FitMethod to None also nulls ICurveFitDef; the pump curve reference is kept so the
      /// object can be refreshed again.
      /// </summary>
      public void Clear()
      {
         // Keep RefPumpCurve reference
         FitMethod = PcfPumpCurveFitMethod.None;
         FitCorrFactX = 1.0;
         FitCorrFactY = 1.0;
         FitCorrShiftX = 0.0;
         FitCorrShiftY = 0.0;
         XYFitCurve.ClearPoints();
      }
      /// <summary>
      /// Leaves an empty definition of the requested type with factors reset to 1.0 and shifts
      /// reset to 0.0.
      /// </summary>
      public void ClearAndReset(PcfPumpCurveFitMethod fitMethod)
      {
         Clear();
         FitMethod = fitMethod;
      }
      public void SetDisplayProperties(DisplayProperties xyFitCurveDisplayProp,
                                       DisplayProperties curveFitDefDisplayProp)
      {
         XYFitCurve.DisplayProp = xyFitCurveDisplayProp;
         // If no display properties are given for the definition, the existing definition is
         // hidden rather than replaced.
         if (ICurveFitDef != null)
         {
            if (curveFitDefDisplayProp != null)
            {
               ICurveFitDef.DisplayProp = curveFitDefDisplayProp;
            }
            else
            {
               ICurveFitDef.DisplayProp.Visible = false;
            }
         }
      }
      public bool RefreshFromPumpCurve(PcfPumpCurveFitMethod requestedFitMethod, ErrorInfo errInfo)
      {
         // These methods return success without touching the current fit, so any previous
         // definition and curve stay as they were.
         if (requestedFitMethod == PcfPumpCurveFitMethod.EtaCalc ||
             requestedFitMethod == PcfPumpCurveFitMethod.PowerCalc)
         {
            return true; // Nothing to do here
         }
         if (requestedFitMethod == PcfPumpCurveFitMethod.None)
         {
            Clear();
            return true; // Nothing to do here
         }

         bool retVal = false;

         if (requestedFitMethod == PcfPumpCurveFitMethod.Polynom)
         {
            // Assigning only on a change keeps an existing definition, so its data is refreshed in
            // place instead of being replaced by an empty one.
            if (FitMethod != PcfPumpCurveFitMethod.Polynom)
            {
               FitMethod = PcfPumpCurveFitMethod.Polynom;
            }
            retVal = PcfPumpCurveFittingSupport.RefreshFitDefPolynom(RefPumpCurve, ICurveFitDef as CurveFitDefPolynom, errInfo);
         }
         else if (requestedFitMethod == PcfPumpCurveFitMethod.BSpline)
         {
            if (FitMethod != PcfPumpCurveFitMethod.BSpline)
            {
               FitMethod = PcfPumpCurveFitMethod.BSpline;
            }
            retVal = PcfPumpCurveFittingSupport.RefreshFitDefBSpline(RefPumpCurve, ICurveFitDef as CurveFitDefBSpline, 0, errInfo);
         }
         else if (requestedFitMethod == PcfPumpCurveFitMethod.Spline)
         {
            if (FitMethod != PcfPumpCurveFitMethod.Spline)
            {
               FitMethod = PcfPumpCurveFitMethod.Spline;
            }
            // ParSpline below calls the same refresh with the first flag set to true; otherwise
            // the two calls are identical.
            retVal = PcfPumpCurveFittingSupport.RefreshFitDefSpline(RefPumpCurve, ICurveFitDef as CurveFitDefSpline, false, false, errInfo);
         }
         else if (requestedFitMethod == PcfPumpCurveFitMethod.ParSpline)
         {
            if (FitMethod != PcfPumpCurveFitMethod.ParSpline)
            {
               FitMethod = PcfPumpCurveFitMethod.ParSpline;
            }
            retVal = PcfPumpCurveFittingSupport.RefreshFitDefSpline(RefPumpCurve, ICurveFitDef as CurveFitDefSpline, true, false, errInfo);
         }
         else if (requestedFitMethod == PcfPumpCurveFitMethod.IsoNpsh)
         {
            if (FitMethod != PcfPumpCurveFitMethod.IsoNpsh)
            {
               FitMethod = PcfPumpCurveFitMethod.IsoNpsh;
            }
            var isoNpshFitDef = ICurveFitDef as PcfCurveFitDefIsoNpsh;
            // An empty definition is initialized from the pump curve; existing spline points are
            // kept, and only the curve metrics are rebuilt from them.
            if (isoNpshFitDef.SplinePoints.Count == 0)
            {
               retVal = isoNpshFitDef.InitFitDefFromPumpCurve(RefPumpCurve, errInfo);
            }
            else // restore fitcurve
            {
               retVal = isoNpshFitDef.InitIsoNpshCurveMetricsFromFitDef(RefPumpCurve, errInfo);
            }
         }
         else
         {
            // retVal stays false here, so the state is cleared below.
            if (errInfo != null)
            {
               errInfo.AddError("RequestedFitMethod = {0} not supported.", requestedFitMethod);
            }
         }
         // Because of short-circuiting, the curve is sampled only after the definition refresh
         // succeeds; both steps must succeed.
         if (retVal && RefreshXYFitCurve(errInfo))
         {
            return true;
         }

         // Any failure resets FitMethod to None, resets the factors and shifts, and empties the
         // fit curve.
         Clear();
         return false;
      }
      public bool RefreshXYFitCurve(ErrorInfo errInfo)
      {
         // Clearing first means that if the definition returns null, the old curve object is kept
         // but has zero points, so this method reports failure.
         XYFitCurve.ClearPoints();
         // Spline
         if (FitMethod == PcfPumpCurveFitMethod.BSpline)
         {
            CurveFitDefBSpline bSplineFitDef = ICurveFitDef as CurveFitDefBSpline;
            // Use MAXFITPTNO => maximum number of fit coordinates for xy.Display()
            XYCurve xyFitCurve = bSplineFitDef.CalcXYFitCurve(FitCorrFactX, FitCorrFactY, MAXFITPTNO);
            if (xyFitCurve != null)
            {
               SetXYFitCurve(xyFitCurve);
            }
         }
         else if (FitMethod == PcfPumpCurveFitMethod.Spline)
         {
            CurveFitDefSpline splineFitDef = ICurveFitDef as CurveFitDefSpline;
            // Use MAXFITPTNO => maximum number of fit coordinates for xy.Display()
            XYCurve xyFitCurve = splineFitDef.CalcXYFitCurve(FitCorrFactX, FitCorrFactY, MAXFITPTNO, false);
            if (xyFitCurve != null)
            {
               SetXYFitCurve(xyFitCurve);
            }
         }
         else if (FitMethod == PcfPumpCurveFitMethod.ParSpline)
         {
            CurveFitDefSpline parSplineFitDef = ICurveFitDef as CurveFitDefSpline;
            // Use MAXFITPTNO => maximum number of fit coordinates for xy.Display()
            XYCurve xyFitCurve = parSplineFitDef.CalcXYFitCurve(FitCorrFactX, FitCorrFactY, MAXFITPTNO, true);
            if (xyFitCurve != null)
            {
               SetXYFitCurve(xyFitCurve);
            }
         }
         else if (FitMethod == PcfPumpCurveFitMethod.Polynom)
         {
            CurveFitDefPolynom polyFitDef = ICurveFitDef as CurveFitDefPolynom;
            // Use MAXFITPTNO => maximum number of fit coordinates for xy.Display()
            XYCurve xyFitCurve = polyFitDef.CalcXYFitCurve(FitCorrFactX, FitCorrFactY, MAXFITPTNO);
            if (xyFitCurve != null)
            {
               SetXYFitCurve(xyFitCurve);
            }
         }
         else if (FitMethod == PcfPumpCurveFitMethod.IsoNpsh)
         {
            var isoNpshFitDef = ICurveFitDef as PcfCurveFitDefIsoNpsh;
            // IsoNpsh samples from the reference pump curve and does not apply the correction
            // factors.
            XYCurve xyFitCurve = isoNpshFitDef.CalcXYFitCurve(RefPumpCurve);
            if (xyFitCurve != null)
            {
               SetXYFitCurve(xyFitCurve);
            }
         }

         // A non-empty curve is the only test of success, whatever the method.
         if (XYFitCurve.PtNo > 0)
         {
            // Special case eta curve: Set eta(q=0) = 0 explicitly
            if ((RefPumpCurve.CurveType == PcfPumpCurveType.Eta) &&
                (XYFitCurve.CurvePoints[0].X == 0.0))
            {
               XYFitCurve.CurvePoints[0].Y = 0.0;
            }
            return true;
         }
         if (errInfo != null)
         {
            errInfo.AddMessage("Cannot refresh XYFitCurve for FitMethod = {0}", FitMethod);
         }
         return false;
      }
      #endregion
      #region IXmlIO
      public void ToXml(XmlElement xElement)
      {
         try
         {
            XmlLib.WriteObjectToXmlElement(this, xElement);
            // With no definition (for example FitMethod None), no CurveFitDef element is written;
            // XYFitCurve is written in every case.
            if (ICurveFitDef != null)
            {
               ICurveFitDef.ToXml(xElement.AddChildElement("CurveFitDef"));
            }
            XYFitCurve.ToXml(xElement.AddChildElement("XYFitCurve"));
         }
         catch (PcfPumpException)
         {
            throw;
         }
         catch (Exception ex)
         {
            throw new PcfPumpException(ex);
         }
      }

      public void FromXml(XmlElement xElement)
      {
         // A missing element leaves the fitting state unchanged.
         if (xElement == null) { return; }
         try
         {
            XmlLib.InitObjectFromXmlElement(this, xElement);
            // Attributes are read before the children. The definition is read only if one exists
            // at this point, which depends on the FitMethod value just loaded.
            if (ICurveFitDef != null)
            {
               ICurveFitDef.FromXml(xElement.GetChildElement("CurveFitDef"));
            }
            XYFitCurve.FromXml(xElement.GetChildElement("XYFitCurve"));
         }
         catch (PcfPumpException)
         {
            throw;
         }
         catch (Exception ex)
         {
            throw new PcfPumpException(ex);
         }
      }
      #endregion
   }
}
