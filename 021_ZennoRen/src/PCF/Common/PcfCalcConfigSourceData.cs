using System;
using System.IO;
using System.Xml;
using System.Text;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  #region Class: PcfCalcConfigSourceData

  /// <summary>
  /// Source data definition for PcfCalcConfig class (pump characteristic provider).
  /// </summary>
  /// <remarks>
  /// Define the pump characteristic of the pump to be modified.
  ///</remarks>
  internal class PcfCalcConfigSourceData : PcfBase, IXmlIO
  {
    // --------------------------------------------------------------------
    // member variables

    // modified pump charac. file definitions: SourceDataDefType.PumpCharacteristic
    private PcfSourceDataDefCollection m_SourceDataDefs = new PcfSourceDataDefCollection();

    // --------------------------------------------------------------------
    // construction

    /// <summary>
    /// Constructor.
    /// </summary>
    public PcfCalcConfigSourceData()
    {
    }

    // --------------------------------------------------------------------
    // public interface (definition of sources)

    /// <summary>
    /// Get or set definition list for all possible sources (pump curve sets or source performance calculation restults).
    /// </summary>
    [PcfDataTreeNode()]
    public PcfSourceDataDefCollection SourceDataDefs { get { return m_SourceDataDefs; } }

    /// <summary>
    /// Set source pump characteristic for single source (use this method if CountSourceDefs == 1).
    /// </summary>
    public void SingleSource_SetSourcePumpChar(PcfPumpCharacteristic sourcePumpChar)
    {
      // Any existing source definitions are discarded, leaving exactly one pump-characteristic
      // source.
      m_SourceDataDefs.Clear();
      PcfSourceDataDef sourceDef = new PcfSourceDataDef(PcfSourceDataDefType.PumpCharacteristic);
      sourceDef.SetSourcePumpChar(sourcePumpChar);
      m_SourceDataDefs.Add(sourceDef);
    }

    /// <summary>
    /// Get source pump characteristic (use this accessor if CountSourceDefs == 1).
    /// </summary>
    /// <remarks>
    /// Define the source pump characteristic of the pump to be modified.
    /// Owns the property.
    /// </remarks>
    public PcfPumpCharacteristic SingleSource_SourcePumpChar
    {
      get
      {
        if (m_SourceDataDefs.Count <= 0) return null;
        return m_SourceDataDefs[0].SourcePumpChar;
      }
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Get source pump characteristic for source def 0 by backup of pump curve sets (use this accessor if CountSourceDefs == 1).
    /// </summary>
    /// <remarks>
    /// Define the source pump characteristic of the pump to be modified.
    /// Owns the property.
    /// </remarks>
    public PcfPumpCharacteristic SingleSource_GetSourcePumpCharBU(ErrorInfo errInfo)
    {
      if (m_SourceDataDefs.Count > 0)
      {
        return m_SourceDataDefs[0].GetSourcePumpCharBU(errInfo);
      }
      if (errInfo != null) errInfo.AddError("No SourceDataDef[0] defined."); 
      return null;
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Get flag which indicates if this is an axial hydraulic (use this accessor if CountSourceDefs == 1).
    /// </summary>
    public bool SingleSource_IsAxialHydraulic
    {
      get
      {
        if (m_SourceDataDefs.Count <= 0) return false;
        return m_SourceDataDefs[0].IsAxialHydraulic;
      }
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Get flag for specifying if the dia factor D2/D2full is used for head scaling or the dia factor D1/D2full (use this accessor if CountSourceDefs == 1).
    /// </summary>
    /// <remarks>
    /// True: Used D2/D2full instead of D1/D2full for head scaling.
    /// </remarks>
    public bool SingleSource_IsDFullReferenceD2
    {
      get
      {
        // Without a source, D2/D2full is assumed for head scaling.
        if (m_SourceDataDefs.Count <= 0) return true;
        return m_SourceDataDefs[0].IsDFullReferenceD2;
      }
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Get D1/D2full ratio of source pump (use this accessor if CountSourceDefs == 1).
    /// </summary>
    public double SingleSource_D1DivD2Full
    {
      get
      {
        if (m_SourceDataDefs.Count <= 0) return 0.0;
        // D2/D2full for centrifugals. D1/D2full for axial flow D2f/D1f for tube axial flow.
        return m_SourceDataDefs[0].D1DivD2Full;
      }
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Set selected curve set for source pump characteristic (use this methods if CountSourceDefs == 1).
    /// </summary>
    public void SingleSource_SetSelectedCurveSetIndex(int selectedCurveSetIndex)
    {
      if (SingleSource_IsSourcePumpChar)
      {
        PcfSourceDataDef sourceDataDef = SingleSource_SourceDataDef;
        // An index out of range falls back to curve set 0. If no pump-characteristic source
        // exists, nothing happens.
        if (selectedCurveSetIndex >= 0 && selectedCurveSetIndex < sourceDataDef.SourcePumpChar.CharCurveSets.Count)
        {
          sourceDataDef.SelectedSourceCurveSetIndex = selectedCurveSetIndex;
        }
        else
        {
          sourceDataDef.SelectedSourceCurveSetIndex = 0;
        }
      }
    }

    /// <summary>
    /// Get selected curve set index (use this methods if CountSourceDefs == 1).
    /// </summary>
    public int SingleSource_SelectedSourceCurveSetIndex
    {
      get
      {
        // -1 means no source is defined, which is different from selecting curve set 0.
        if (m_SourceDataDefs.Count <= 0) return -1;
        return m_SourceDataDefs[0].SelectedSourceCurveSetIndex;
      }
    }

    /// <summary>
    /// Get selected curve set (use this methods if CountSourceDefs == 1).
    /// </summary>
    /// <remarks>
    /// See method: SourceDataDef.SelectedSourceCurveSetIndex_CheckedAndAdjusted
    /// Owns the property.
    /// </remarks>
    public PcfPumpCurveSet SingleSource_SelectedSourceCurveSet
    {
      get
      {
        if (m_SourceDataDefs.Count <= 0) return null;
        return m_SourceDataDefs[0].SelectedSourceCurveSet;
      }
    }

    /// <summary>
    /// Get flag specifying if config data for a pump characteristic (0) or an source performance calculation definition (1) are defined (use this access if CountSourceDefs == 1).
    /// </summary>
    public bool SingleSource_IsSourcePumpChar
    {
      get
      {
        if (m_SourceDataDefs.Count <= 0) return false;
        return m_SourceDataDefs[0].IsSourcePumpChar;
      }
    }

    /// <summary>
    /// Get file name of the source performance calculation definition file 
    /// or the empty string if IsCalcDefDataProvider() is false (use this access if CountSourceDefs == 1).
    /// </summary>
    public string SingleSource_DataProviderName
    {
      get
      {
        if (m_SourceDataDefs.Count <= 0) return "";
        return m_SourceDataDefs[0].DataProviderName;
      }
    }

    /// <summary>
    /// Get used trimming object (use this access if CountSourceDefs == 1).
    /// </summary>
    /// <remarks>
    /// Owns the property.
    /// </remarks>
    public PcfPumpCurveTrimming SingleSource_DefaultCurveTrimming
    {
      get
      {
        if (m_SourceDataDefs.Count <= 0) return null;
        return m_SourceDataDefs[0].DefaultCurveTrimming;
      }
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Get traveler alias Nq value of the modified resp. the converted curve (use this access if CountSourceDefs == 1).
    /// </summary>
    /// <remarks>
    /// If Nq = 0: Nq not included in pump charac. definition, no Nq transfer in css possible!
    /// If Nq > 0: Nq includeded in pump charac. definition, e.g. result of calc. pump charac.
    /// </remarks>
    public double SingleSource_AliasNq
    {
      get
      {
        if (m_SourceDataDefs.Count <= 0) return 0.0;
        return m_SourceDataDefs[0].AliasNq;
      }
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Create text with curve set import information (use this method if CountSourceDefs == 1).
    /// </summary>
    public string SingleSource_MkImportInfoText()
    {
      if (m_SourceDataDefs.Count <= 0) return "";
      return m_SourceDataDefs[0].MkImportInfoText();
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Get source data definition with index 0 (use this access if CountSourceDefs == 1).
    /// </summary>
    public PcfSourceDataDef SingleSource_SourceDataDef
    {
      get
      {
        if (m_SourceDataDefs.Count <= 0) return null;
        return m_SourceDataDefs[0];
      }
    }

    /// <summary>
    /// Get collection index of selected curve set (use this method if CountSourceDefs == 1).
    /// </summary>
    /// <remarks>
    /// Owns the property.
    /// </remarks>
    public PcfPumpCurveSet SingleSource_GetCurveSet(int collectionIndex)
    {
      if (m_SourceDataDefs.Count <= 0) return null;
      return m_SourceDataDefs[0].GetSourceCurveSet(collectionIndex);
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Get trimm factor of modified pump set: set0.
    /// </summary>
    public double SingleSource_GetSelectedCurveSetTrimFactorD2Full()
    {
      // get selected curve set
      PcfPumpCurveSet set = SingleSource_SelectedSourceCurveSet;
      // A factor of 1.0 means no scaling applies when no curve set is selected.
      if (set == null) return 1.0;

      // use D2D2full (or D1D2full) from curve set
      return set.TrimFactorD2Full;
    }

    /// <summary>
    /// Get factor used for mult. NPSH3 with: f = (D1/D1full) ^ 2.
    /// </summary>
    public double SingleSource_GetSelectedCurveSetNpsh3SafetyFactor()
    {
      // get selected curve set
      PcfPumpCurveSet set = SingleSource_SelectedSourceCurveSet;
      if (set == null) return 1.0;

      // use safety factor from curve set
      return set.Npsh3SafetyFactor;
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Initialize all properties to defaults.
    /// </summary>
    public void Clear()
    {
      SourceDataDefs.Clear();
    }

    // --------------------------------------------------------------------

    /// <summary>
    /// Check correctness of source definitions.
    /// </summary>
    /// <param name="dataInfo">The string is empty if oK, otherwise it contains the error text.</param>
    /// <returns>Returns true if all required data in member variables are correct.</returns>
    public bool CheckData_Mixing(ref string dataInfo)
    {
      // Every source except pump-characteristic sources is checked, and each missing file is
      // reported with <NL> line markers.
      StringBuilder strBdr = new StringBuilder(80);

      foreach (PcfSourceDataDef sdd in this.SourceDataDefs)
      {
        if (sdd.IsSourcePumpChar) continue;

        // check if source perform file name is defined
        if (!File.Exists(sdd.DataProviderName))
        {
          strBdr.AppendFormat("Cannot find Source Performance Calculation File:<NL>");

          if (sdd.DataProviderName.Trim().Length > 0)
          {
            strBdr.AppendFormat("  {0}<NL>", sdd.DataProviderName);
          }
          else
          {
            strBdr.AppendFormat("  no file name defined<NL>");
          }
        }
      }

      dataInfo = strBdr.ToString();

      // The check succeeds only when no message was added, and an empty collection passes.
      return (dataInfo.Length == 0);
    }

    // --------------------------------------------------------------------
    #region IXmlIO Members

    /// <summary>
    /// Save the state (property values) to the given XmlElement.
    /// </summary>
    public void ToXml(XmlElement xElement)
    {
      // Errors from XML writing are wrapped in PcfSystemException, while those already of that
      // type are rethrown unchanged.
      try
      {
        // save property values of this class (no nested xml elements)
        XmlLib.WriteObjectToXmlElement(this, xElement);

        // source data definition collection
        SourceDataDefs.ToXml(XmlLib.AddChildElement(xElement, "SourceDataDefs"), "SourceDataDef");
      }
      catch (PcfSystemException)
      {
        throw;
      }
      catch (Exception exc)
      {
        throw new PcfSystemException(exc);
      }
    }

    /// <summary>
    /// Initialize the state (property values) from the given XmlElement.
    /// </summary>
    public void FromXml(XmlElement xElement)
    {
      // A missing element leaves the current state as it is, without clearing it.
      if (xElement == null) return;

      try
      {
        // init property values of this class (no nested xml elements)
        XmlLib.InitObjectFromXmlElement(this, xElement);

		    // source data definition collection
		    SourceDataDefs.FromXml(XmlLib.GetChildElement(xElement, "SourceDataDefs"), "SourceDataDef");
      }
      catch (PcfSystemException)
      {
        throw;
      }
      catch (Exception exc)
      {
        throw new PcfSystemException(exc);
      }
    }

    #endregion
    // --------------------------------------------------------------------

  }

  #endregion
  // ------------------------------------------------------------------------

}
