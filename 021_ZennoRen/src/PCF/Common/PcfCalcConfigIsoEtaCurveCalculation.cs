/*
 * Holds the configured iso-eta curve entries, saves them to XML and loads them back, and produces
 * the eta levels used for drawing. GetIsoEtaValues keeps only configured values strictly between 0
 * and 1. The static GetDefaultIsoEtaValues derives a descending series of default levels from a
 * plant maximum. ToXml and FromXml handle the object's own persisted attributes first, then the
 * curve collection under a "CalcConfigIsoEtaCurves" child, and wrap any other exception in
 * PcfPumpException.
 */
using System;
using System.Collections.Generic;
using ZennoRen.NLib.Common;
using System.Xml;

namespace ZennoRen.PCF.Common
{
   /// <summary>
   /// Stores data for iso-eta curves
   /// </summary>
   class PcfCalcConfigIsoEtaCurveCalculation : IXmlIO
   {
      /// <summary>
      /// Upper cap on a default iso-eta level, taken as a fraction of the plant's maximum eta.
      /// </summary>
      public const double IsoEtaMaxAllowedFactor = 0.995;

      /// <summary>
      /// Created with the object and never reassigned, so FromXml fills this same collection
      /// instead of replacing it.
      /// </summary>
      private PcfCalcConfigIsoEtaCurveCollection m_CalcConfigIsoEtaCurves = new PcfCalcConfigIsoEtaCurveCollection();
      public PcfCalcConfigIsoEtaCurveCollection CalcConfigIsoEtaCurves
      {
         get { return m_CalcConfigIsoEtaCurves; }
      }

      /// <summary>
      /// returns an array of IsoEtaBU values for the drawing of iso eta curves
      /// </summary>
      public double[] GetIsoEtaValues()
      {
         List<double> isoEtaValues = new List<double>();
         for (int i = 0; i < CalcConfigIsoEtaCurves.Count; ++i)
         {
            // Bounds are exclusive, so entries of exactly 0 or 1 are dropped too; an empty
            // collection yields an empty array.
            if ((CalcConfigIsoEtaCurves[i].IsoEtaValueBU <= 0) ||
                (CalcConfigIsoEtaCurves[i].IsoEtaValueBU >= 1))
            {
               continue;
            }
            isoEtaValues.Add(CalcConfigIsoEtaCurves[i].IsoEtaValueBU);
         }
         return isoEtaValues.ToArray();
      }

      #region IXmlIO

      public void ToXml(XmlElement xElement)
      {
         try
         {
            XmlLib.WriteObjectToXmlElement(this, xElement);
            CalcConfigIsoEtaCurves.ToXml(xElement.AddChildElement("CalcConfigIsoEtaCurves"), "CalcConfigIsoEtaCurve");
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
         // A missing element leaves the current attributes and curves unchanged.
         if (xElement == null) { return; }

         try
         {
            XmlLib.InitObjectFromXmlElement(this, xElement);
            CalcConfigIsoEtaCurves.FromXml(xElement.GetChildElement("CalcConfigIsoEtaCurves"), "CalcConfigIsoEtaCurve");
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
      #region Static methods
      public static double[] GetDefaultIsoEtaValues(
         double isoEtaMaxAllowedBU,
         double etaMaxAllowedBU) // maximum allowed value for the plant in whole units (=1.0 => 100%)
      {
         // Clamps the requested maximum, e.g. isoEtaMax 0.9 with etaMax 0.85 becomes 0.995 * 0.85
         // = 0.84575.
         if (isoEtaMaxAllowedBU > IsoEtaMaxAllowedFactor * etaMaxAllowedBU)
         {
            isoEtaMaxAllowedBU = IsoEtaMaxAllowedFactor * etaMaxAllowedBU;
         }
         // The first step is zero, so the floored maximum itself is the first level; after it the
         // gaps widen in pairs.
         double[] isoEtaDecrements = { 0.0, 0.01, 0.01, 0.02, 0.02, 0.03, 0.03, 0.04, 0.04 };
         // Truncates to two decimals: 0.84575 gives 84.575, floor 84, so 0.84.
         double isoEtaValue = Math.Floor(isoEtaMaxAllowedBU * 100) / 100;
         List<double> defIsoEtaValues = new List<double>();
         for (int i = 0; i < isoEtaDecrements.Length; i++)
         {
            isoEtaValue -= isoEtaDecrements[i];
            // Stops once a level drops below 30 % of etaMax; for 0.84 and etaMax 0.85 the levels
            // run to about 0.64, all above 0.255, so all nine are kept.
            if (isoEtaValue < etaMaxAllowedBU * 0.3)
            {
               break;
            }
            defIsoEtaValues.Add(isoEtaValue);
         }
         return defIsoEtaValues.ToArray();
      }
      #endregion
   }
}
