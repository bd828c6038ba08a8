using System;
using System.IO;

namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// IniFileReader Class for reading all data from an Ini file.
  /// </summary>
  /// <example>
  /// Examples:
  /// double oilDensity =
  ///   OptIniFileRdr.GetEntryVal("OilInf", "OilMassDensity", 3.5);
  /// float oilRefTemp =
  ///   OptIniFileRdr.GetEntryVal("OilInf", "RefTemp", 3.5f);
  /// int gearType =
  ///   OptIniFileRdr.GetEntryVal("BasInf", "GearTyp", 0);
  /// bool Calc2ndProps =
  ///   OptIniFileRdr.GetEntryVal("OPmpPerfDb/Test1", "Calc2ndProps", false);
  /// </example>
  internal class IniFileReader
  {
    /// <summary>
    /// Section names are matched case-insensitively. Each DataCache created below uses the same
    /// comparer for entry names.
    /// </summary>
    private DataCacheCollection m_Sections = new DataCacheCollection(StringComparer.OrdinalIgnoreCase);

    public IniFileReader(string iniFileSpec)
    {
      pOpenIniFile(iniFileSpec);
    }

    /// <summary>
    /// Ini file sections. Each section contains key / value entries.
    /// </summary>
    public DataCacheCollection Sections
    {
      get { return m_Sections; }
    }

    public double GetEntryVal(string sectionName, string entryName, double defaultValue)
    {
      // The default is converted to a string and back, so a missing entry parses to the default.
      // It passes through the current culture's ToString.
      return ConvLib.StringToDouble(GetEntryVal(sectionName, entryName, defaultValue.ToString()));
    }

    public float GetEntryVal(string sectionName, string entryName, float defaultValue)
    {
      return ConvLib.StringToSingle(GetEntryVal(sectionName, entryName, defaultValue.ToString()));
    }

    public int GetEntryVal(string sectionName, string entryName, int defaultValue)
    {
      return ConvLib.StringToInt32(GetEntryVal(sectionName, entryName, defaultValue.ToString()));
    }

    public bool GetEntryVal(string sectionName, string entryName, bool defaultValue)
    {
      try
      {
        // Convert.ToBoolean accepts only "True" or "False" (any case). Any other text falls back
        // to the default.
        return Convert.ToBoolean(GetEntryVal(sectionName, entryName, defaultValue.ToString()));
      }
      catch
      {
        return defaultValue;
      }

    }

    public TEnumType GetEntryVal<TEnumType>(string sectionName, string entryName, TEnumType defaultEnumValue)
    {
      string val = GetEntryVal(sectionName, entryName, defaultEnumValue.ToString());
      return EnumLib.GetEnumVal<TEnumType>(val, defaultEnumValue);
    }

    public string GetEntryVal(string sectionName, string entryName, string defaultValue)
    {
      if (Sections.Contains(sectionName))
        return Sections[sectionName].GetVal(entryName, defaultValue);
      return defaultValue;
    }

    private void pOpenIniFile(string iniFileSpec)
    {
      try
      {
        using (StreamReader sr = File.OpenText(iniFileSpec))
        {
          DataCache curSection = null;
          string s = null;
          // Read and display lines from the file until the end of
          // the file is reached.
          while ((s = sr.ReadLine()) != null)
          {
            string ss = s.Trim();       // Get rid of leading and trailing spaces
            if (ss.Length == 0 ||       // Skip Empty lines
              ss.StartsWith(";"))      // Skip comments
              continue;               // Read next line

            if (ss.StartsWith("["))   // Section name found
            {
              // A header with no usable name resets curSection. Entries after it are dropped until
              // the next valid header.
              curSection = null;
              string curSectionName = "";
              int i = ss.IndexOf("]");
              // Needs at least one character between '[' and ']'. For example "[]" gives i == 1
              // and no section.
              if (i >= 2)  // e.g. an Ini file that only contains just [] will not result in a section
                curSectionName = ss.Substring(1, i - 1);
              if (curSectionName.Length > 0)
              {
                // A repeated header adds to the existing section. A later duplicate entry is
                // passed to SetVal again.
                if (Sections.Contains(curSectionName))
                  curSection = Sections[curSectionName];
                else
                {
                  curSection = new DataCache(curSectionName, StringComparer.OrdinalIgnoreCase);
                  Sections.Add(curSection);
                }
              }
            } // Section name found
            else if (curSection != null)
            {
              int i = ss.IndexOf(curSection.ValueSep);   // Has ValueSep (default '=') in it?
              // i >= 1 rejects lines that start with the separator, which would have an empty
              // name. The name is trimmed, so "a = b" stores the name "a".
              if (i >= 1)
              {
                string entryName = ss.Substring(0, i).Trim();
                string entryVal = ss.Substring(i + 1).Trim();
                curSection.SetVal(entryName, entryVal);
              }
            }
          } // while ((s = sr.ReadLine()) != null)

          sr.Close();
        } // using (StreamReader sr = File.OpenText(iniFileSpec)) 
      }
      catch // Any exception
      {
        // Rethrows unchanged, so a missing or unreadable file reaches the caller of the
        // constructor.
        throw;
      }
    }
  }

}
