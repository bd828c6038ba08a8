/*
 * Holds the source pump characteristic entries of an operating-range configuration, checks their
 * settings against limits, and reads and writes them as XML. CheckLimits compares each entry's
 * minimum and maximum D2Exec percent, flow percent of BEP and stage number with the entry's own
 * limit. When that limit is not positive, the default from the common settings is used. It builds
 * one text report of every violation. VerifyData accepts any input, and the XML methods write the
 * collection's own data first, then one named child per item.
 */
namespace ZennoRen.PCF.Common
{
   using System;
   using System.Text;
   using System.Xml;

   using ZennoRen.NLib.Common;

   /// <summary>
   /// Collection of <see cref="PcfRcConfigOpRangeSource"/> objects.
   /// </summary>
   internal class PcfRcConfigOpRangeSourceCollection : PcfBaseCollection<PcfRcConfigOpRangeSource>, IXmlIOCollection
   {
      #region Constructors, Dispose  --------------------------------------------------------

      /// <summary>
      /// Initializes a new instance of the <see cref="PcfRcConfigOpRangeSourceCollection"/> class.
      /// </summary>
      public PcfRcConfigOpRangeSourceCollection ()
      {
      }

      #endregion


      #region Public Methods  ----------------------------------------------------------------

      /// <summary>
      /// Verifies the data (always valid).
      /// </summary>
      public bool VerifyData (PcfRcConfigCommonSettings rcConfigCommonSettings, ref string dataInfo)
      {
         // Every call yields an empty info text and true, whatever the settings or items.
         dataInfo = "";
         return true;
      } // VerifyData


      /// <summary>
      /// Verifies the limits of min/max rotating values (Flow and Stages).
      /// </summary>
      public bool CheckLimits (PcfRcConfigCommonSettings rcConfigCommonSettings, ref string dataInfo)
      {
         // sbDataInfo collects the report for all entries, while sb is reused per entry and holds
         // only that entry's violation lines.
         StringBuilder sbDataInfo = new StringBuilder(80);
         StringBuilder sb = new StringBuilder(80);

         foreach (PcfRcConfigOpRangeSource opRangeSrc in this)
         {
            // Resetting the length empties the per-entry buffer, so lines from the previous entry
            // are not repeated under the next heading.
            sb.Length = 0;

            // D2Stage percent.
            double testLimit = (opRangeSrc.MinD2ExecPercentLimit > 0.0 ? opRangeSrc.MinD2ExecPercentLimit : rcConfigCommonSettings.MinD2ExecPercentDefault);
            // A limit of zero or less on the entry means none is set, so the common default
            // applies. For example, MinD2ExecPercentLimit 0 with a default of 70 makes a
            // MinD2ExecPercent of 65 fail, while 70 passes.
            if (opRangeSrc.MinD2ExecPercent < testLimit)
            {
               sb.AppendFormat("   value {0} out of limit: min.D2Exec [%] of D2Full must be >= {1} %<NL>",
                               opRangeSrc.MinD2ExecPercent.ToString("#0.0"), testLimit.ToString("#0.0"));
            }

            // Upper limits use the same fallback but fail only when the value is strictly above
            // the limit, so a value equal to it passes.
            testLimit = (opRangeSrc.MaxD2ExecPercentLimit > 0.0 ? opRangeSrc.MaxD2ExecPercentLimit : rcConfigCommonSettings.MaxD2ExecPercentDefault);
            if (opRangeSrc.MaxD2ExecPercent > testLimit)
            {
               sb.AppendFormat("   value {0} out of limit: max.D2Exec [%] of D2Full must be <= {1} %<NL>",
                               opRangeSrc.MaxD2ExecPercent.ToString("#0.0"), testLimit.ToString("#0.0"));
            }

            // Flow percent.
            testLimit = (opRangeSrc.MinFlowBEPPercentLimit > 0.0 ? opRangeSrc.MinFlowBEPPercentLimit : rcConfigCommonSettings.MinFlowBEPPercentDefault);
            // Flow percentages of BEP follow the same rule: an entry limit above 0.0 wins,
            // otherwise the common default is the bound.
            if (opRangeSrc.MinFlowBEPPercent < testLimit)
            {
               sb.AppendFormat("   value {0} out of limit: min.Flow [%] of BEP must be >= {1} %<NL>", 
                               opRangeSrc.MinFlowBEPPercent.ToString("#0.0"), testLimit.ToString("#0.0"));
            }

            testLimit = (opRangeSrc.MaxFlowBEPPercentLimit > 0.0 ? opRangeSrc.MaxFlowBEPPercentLimit : rcConfigCommonSettings.MaxFlowBEPPercentDefault);
            if (opRangeSrc.MaxFlowBEPPercent > testLimit)
            {
               sb.AppendFormat("   value {0} out of limit: max.Flow [%] of BEP must be <= {1} %<NL>", 
                               opRangeSrc.MaxFlowBEPPercent.ToString("#0.0"), testLimit.ToString("#0.0"));
            }

            // Stage number.
            int testIntLimit = (opRangeSrc.MinStageNumberLimit > 0 ? opRangeSrc.MinStageNumberLimit : rcConfigCommonSettings.MinStageNumberDefault);
            // Stage numbers are integers and use integer limits with the same positive-or-default
            // rule, e.g. MinStageNumberLimit 0 and default 1 reject MinStageNumber 0.
            if (opRangeSrc.MinStageNumber < testIntLimit)
            {
               sb.AppendFormat("   value {0} out of limit: min.Stage Number must be >= {1}<NL>", opRangeSrc.MinStageNumber, testIntLimit);
            }

            testIntLimit = (opRangeSrc.MaxStageNumberLimit > 0 ? opRangeSrc.MaxStageNumberLimit : rcConfigCommonSettings.MaxStageNumberDefault);
            if (opRangeSrc.MaxStageNumber > testIntLimit)
            {
               sb.AppendFormat("   value {0} out of limit: max.Stage Number must be <= {1}<NL>", opRangeSrc.MaxStageNumber, testIntLimit);
            }


            // Collect stuff to inform about.
            if (sb.Length > 0)
            {
               // An entry with no violations adds nothing, so a heading appears only for entries
               // that failed at least one check.
               sbDataInfo.AppendFormat("Source Pump Characteristic '{0}':<NL>", opRangeSrc.DisplayTitleChar);
               // The entry's lines are passed as format text with one empty argument, and since
               // they hold only numbers and fixed words they are appended as they stand.
               sbDataInfo.AppendFormat(sb.ToString(), "");
               sbDataInfo.AppendFormat("<NL>", "");
            }
         }

         // The report covers all entries in collection order.
         dataInfo = sbDataInfo.ToString();

         // True only when no entry produced violation text; an empty collection also returns true
         // with an empty report.
         return (dataInfo.Length == 0);
      } // CheckLimits


      /// <summary>
      /// Verifies if the value is >= of min value.
      /// </summary>
      private bool pVerifyMinValue (double minValue, double defaultWhenZero, double valueToVerify)
      {
         // Inclusive lower bound: a value equal to minValue passes.
         return valueToVerify >= minValue;
      }


      /// <summary>
      /// Verifies if the value is <= of max value.
      /// </summary>
      private bool pVerifyMaxValue (double maxValue, double valueToVerify)
      {
         // Inclusive upper bound: a value equal to maxValue passes.
         return valueToVerify <= maxValue;
      }

      #endregion


      #region Properties  --------------------------------------------------------------------

      /// <summary>
      /// Caption.
      /// </summary>
      public override string ObjectName
      {
         // Fixed caption for the whole collection, the same whatever items it holds.
         get { return "Source Pump Characteristics"; }
      }

      #endregion


      #region IXmlIO Members  ----------------------------------------------------------------

      /// <summary>
      /// Writes all relevant object data to XmlElement.
      /// </summary>
      public void ToXml (XmlElement xElement, string childElementName)
      {
         try
         {
            XmlLib.WriteObjectToXmlElement (this, xElement);
            
            foreach (PcfRcConfigOpRangeSource item in this)
            {
               // Each item gets its own child element named childElementName, which FromXml
               // selects on when loading.
               item.ToXml (XmlLib.AddChildElement (xElement, childElementName));
            }
         }
         catch (PcfPumpException)
         {
            throw;
         }
         catch (Exception ex)
         {
            throw new PcfPumpException (ex);
         }
      } // ToXml


      /// <summary>
      /// Initializes all relevant object data from XmlElement.
      /// </summary>
      public void FromXml (XmlElement xElement, string childElementName)
      {
         try
         {
            // Clearing before the null check means a null element leaves the collection empty.
            this.Clear();

            if (xElement == null)
            {
               return;
            }

            XmlLib.InitObjectFromXmlElement (this, xElement);
            XmlNodeList typeNodes = xElement.SelectNodes (String.Format (@"./{0}", childElementName));
            foreach (XmlElement typeNode in typeNodes)
            {
               // Each direct child with the given name becomes one new entry, added in document
               // order.
               PcfRcConfigOpRangeSource item = new PcfRcConfigOpRangeSource();
               item.FromXml (typeNode);
               this.Add (item);
            }
         }
         catch (PcfPumpException)
         {
            throw;
         }
         catch (Exception ex)
         {
            throw new PcfPumpException (ex);
         }
      } // FromXml

      #endregion
   } // Class PcfRcConfigOpRangeSourceCollection
}
