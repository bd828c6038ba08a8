/*
 * Holds the source pump characteristic a calculation is based on, with the index of its selected
 * curve set and text about an import. The hydraulic flags and the diameter ratio are stored in
 * fields, but while a selected curve set exists their getters copy that curve set's values into
 * the fields first. This way ToXml writes current values, and a file without a characteristic
 * still returns the values read from its attributes. GetSourcePumpCharBU builds a converted clone
 * once and caches it until SetSourcePumpChar replaces the characteristic.
 */
using System;
using System.Text;
using System.Xml;


using ZennoRen.NLib.Common;


namespace ZennoRen.PCF.Common {
  class PcfSourceDataDef : PcfBase, IXmlIO {
    private PcfSourceDataDefType m_SourceDataDefType;

    private bool m_IsAxialHydraulic = false;
    private bool m_IsDFullReferenceD2 = false;
    private double m_D1DivD2Full = 0;

    private PcfPumpCharacteristic m_SourcePumpChar = null;
    /// <summary>
    /// Cache of the converted clone, null until GetSourcePumpCharBU succeeds and reset to null by
    /// SetSourcePumpChar.
    /// </summary>
    private PcfPumpCharacteristic m_SourcePumpCharBU = null;

    private string m_DataProviderName = "";
    /// <summary>
    /// A value of -1 selects no curve set, and SelectedSourceCurveSet then returns null.
    /// </summary>
    private int m_SelectedSourceCurveSetIndex = -1;

    /// <summary>
    /// Key-value text that MkImportInfoText reads with ListLib.GetValP.
    /// </summary>
    private string m_ImportInfo = "";

    #region Constructors

    public PcfSourceDataDef(PcfSourceDataDefType sourceDataDefType) {
      this.m_SourceDataDefType = sourceDataDefType;
    }
    #endregion

    #region Public Properties

    [Persist(IsXmlAttribute = true)]
    public PcfSourceDataDefType SourceDataDefType { get { return m_SourceDataDefType; } set { m_SourceDataDefType = value; } }

    /// <summary>
    /// Returns null when no source characteristic is loaded.
    /// </summary>
    public PcfPumpCurveTrimming DefaultCurveTrimming {
      get {
        if (!IsSourcePumpChar) return null;

        return SourcePumpChar.CalculationRules.DefaultCurveTrimming;
      }
    }

    public double AliasNq {
      get {
        if (!IsSourcePumpChar) return 0.0;

        return SourcePumpChar.GeneralInfo.AliasNq;
      }
    }

    [Persist(IsXmlAttribute = true)]
    public bool IsAxialHydraulic {
      get {
        // The getter overwrites the stored field whenever a curve set is selected, so the setter
        // only lasts while no curve set is selected.
        if (SelectedSourceCurveSet != null) m_IsAxialHydraulic = SelectedSourceCurveSet.IsAxialImpeller;
        return m_IsAxialHydraulic;
      }
      set { m_IsAxialHydraulic = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public bool IsDFullReferenceD2 {
      get {
        if (SelectedSourceCurveSet != null) m_IsDFullReferenceD2 = SelectedSourceCurveSet.IsDFullReferenceD2;
        return m_IsDFullReferenceD2;
      }

      set { m_IsDFullReferenceD2 = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public double D1DivD2Full {
      get {
        if (SelectedSourceCurveSet != null) m_D1DivD2Full = SelectedSourceCurveSet.D1DivD2Full;
        return m_D1DivD2Full;
      }
      set { m_D1DivD2Full = value; }
    }

    [Persist]
    public string DataProviderName { get { return m_DataProviderName; } set { m_DataProviderName = value; } }

    [Persist]
    public int SelectedSourceCurveSetIndex { get { return m_SelectedSourceCurveSetIndex; } set { m_SelectedSourceCurveSetIndex = value; } }

    [Persist]
    public string ImportInfo { get { return m_ImportInfo; } set { m_ImportInfo = value; } }

    public PcfPumpCharacteristic SourcePumpChar { get { return m_SourcePumpChar; } }

    /// <summary>
    /// Expects a non-null characteristic, because it is dereferenced right away. It also drops the
    /// cached converted copy so that the next GetSourcePumpCharBU call rebuilds from the new one.
    /// </summary>
    public void SetSourcePumpChar(PcfPumpCharacteristic sourcePumpChar) {
      m_SourcePumpChar = sourcePumpChar;
      m_SourcePumpChar.ClearViewPerfCalc();
      m_SourcePumpCharBU = null;

      DataProviderName = sourcePumpChar.DataProviderName;
      SelectedSourceCurveSetIndex = 0; // select the first CurveSet
    }

    /// <summary>
    /// Adds an error to errInfo when it isn't null and returns null if no characteristic is loaded.
    /// </summary>
    public PcfPumpCharacteristic GetSourcePumpCharBU(ErrorInfo errInfo) {
      if (SourcePumpChar == null) {
        if (errInfo != null) errInfo.AddError("No SourcePumpChar defined.");
        return null;
      }

      if (m_SourcePumpCharBU == null) {
        // The conversion runs on a clone, so SourcePumpChar itself stays unchanged.
        PcfPumpCharacteristic sourcePumpCharClone = SourcePumpChar.CloneObjectGraph();

        // On failure the cache stays null, so a later call tries the conversion again.
        if (!sourcePumpCharClone.ConvertAsSourcePumpCharBU(errInfo))
          return null;

        m_SourcePumpCharBU = sourcePumpCharClone;
      }

      return m_SourcePumpCharBU;
    }

    public PcfPumpCurveSet SelectedSourceCurveSet {
      get {
        // Returns null when the characteristic is missing or the index is outside CharCurveSets,
        // including the default of -1.
        if (SourcePumpChar == null || SelectedSourceCurveSetIndex < 0 || SelectedSourceCurveSetIndex >= SourcePumpChar.CharCurveSets.Count)
          return null;
        else
          return SourcePumpChar.CharCurveSets[SelectedSourceCurveSetIndex];
      }
    }

    public PcfPumpCurveSet GetSourceCurveSet(int collectionIndex) {
      if (SourcePumpChar == null || collectionIndex < 0 || collectionIndex >= SourcePumpChar.CharCurveSets.Count)
        return null;
      else
        return SourcePumpChar.CharCurveSets[collectionIndex];
    }

    public bool IsSourcePumpChar {
      get {
        return !(m_SourcePumpChar == null);
      }
    }

    /// <summary>
    /// Builds a help text from ImportInfo using "&lt;NL&gt;" markers, which
    /// GenLib.ReplaceControlStrings turns into control strings at the end. An empty ImportInfo
    /// yields only a short notice.
    /// </summary>
    public string MkImportInfoText() {
      StringBuilder imifInfoSB = new StringBuilder(80);

      imifInfoSB.AppendFormat("IMPORT INFO:<NL>");

      if (ImportInfo.Length == 0) {
        imifInfoSB.AppendFormat("No ImportInfo available.");
      } else {
        imifInfoSB.AppendFormat("This imported Pump Performance Calculation does not include a Source Pump Characteristic.<NL>");
        imifInfoSB.AppendFormat("<NL>");
        imifInfoSB.AppendFormat("Calculations have been based on the following Pump Characteristic:<NL>");
        imifInfoSB.AppendFormat("<NL>");

        // The third argument of each GetValP call is the fallback shown when the key can't be
        // read, such as "Ref_CharLongName=?" or 0.
        imifInfoSB.AppendFormat("- Selected Pump Characteristic: {0}<NL>", ListLib.GetValP(ImportInfo, "Ref_CharLongName", "Ref_CharLongName=?"));
        imifInfoSB.AppendFormat("- Selected CurveSet({0}): {1}<NL>", ListLib.GetValP(ImportInfo, "Ref_CrvSetNo", 0), ListLib.GetValP(ImportInfo, "Ref_SetLongName", "Ref_SetLongName=?"));

        imifInfoSB.AppendFormat("- Database File: {0}<NL>", ListLib.GetValP(ImportInfo, "Ref_CharDatabase", "Ref_ChardataBase=?"));
        imifInfoSB.AppendFormat("- CharId: {0}<NL>", ListLib.GetValP(ImportInfo, "Ref_CharId", 0));
        imifInfoSB.AppendFormat("- OwnerId: {0}<NL>", ListLib.GetValP(ImportInfo, "Ref_OwnerId", 0));

        imifInfoSB.AppendFormat("<NL>");
        imifInfoSB.AppendFormat("To repeat this calculation do the following:<NL>");
        imifInfoSB.AppendFormat("<NL>");

        // The {0} placeholder is filled with the file pattern "*.pchar".
        imifInfoSB.AppendFormat("1. Make sure the previously used Source Pump Characteristic is available, either from the PUMPJOB Master Database (PMDB) or from a Pump Characteristic file {0}.<NL>", "*.pchar");
        imifInfoSB.AppendFormat("2. Use either 'Open from File...' or 'Open from PMDB...' to select a Source Pump Characteristic.<NL>");

        imifInfoSB.AppendFormat("<NL>");
        imifInfoSB.AppendFormat("Import source file:<NL>");
        imifInfoSB.AppendFormat("{0}", ListLib.GetValP(ImportInfo, "ImportFileSpec", "ImportFileSpec=?"));
      }

      return GenLib.ReplaceControlStrings(imifInfoSB);
    }
    #endregion


    #region IXmlIO Members

    public void ToXml(XmlElement xElement) {
      try {
        XmlLib.WriteObjectToXmlElement(this, xElement);


        // The child element "SourcePumpChar" is written only when a characteristic is loaded, so
        // FromXml leaves m_SourcePumpChar unchanged when the child is absent.
        if (SourcePumpChar != null)
          SourcePumpChar.ToXml(XmlLib.AddChildElement(xElement, "SourcePumpChar"));
      } catch (PcfPumpException) {
        throw;
      } catch (Exception ex) {
        throw new PcfPumpException(ex);
      }
    }

    public void FromXml(XmlElement xElement) {
      // A null element returns before the try block, and no state is changed.
      if (xElement == null) return;

      try {
        XmlLib.InitObjectFromXmlElement(this, xElement);

        XmlElement xSourceCharElement = XmlLib.GetChildElement(xElement, "SourcePumpChar");

        if (xSourceCharElement != null) {
          // The characteristic is set directly, not through SetSourcePumpChar, so DataProviderName
          // and SelectedSourceCurveSetIndex keep the values read from the attributes.
          m_SourcePumpChar = new PcfPumpCharacteristic(PcfPumpCharacteristicType.None, "");
          m_SourcePumpChar.FromXml(xSourceCharElement);
          // Clears the view performance calculation after loading, as SetSourcePumpChar does.
          m_SourcePumpChar.ClearViewPerfCalc();
        }
      } catch (PcfPumpException) {
        throw;
      } catch (Exception ex) {
        throw new PcfPumpException(ex);
      }
    }

    #endregion
  }
}
