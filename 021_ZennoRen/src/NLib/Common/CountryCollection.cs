using System;
using System.Collections.Generic;
using System.IO;

namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// Collection of countries read from the embedded ISO country code list.
  /// </summary>
  internal class CountryCollection : CollectionBaseT<string, Country>
  {
    /// <summary>
    /// Loads the complete list from the embedded resource on every construction.
    /// </summary>
    public CountryCollection() : base()
    {
      pInit();
    }

    /// <summary>
    /// Initialize the collection
    /// </summary>
    private void pInit()
    {
      List<string> ISO_Country_Codes = CountryCollection.GetCountryValueList();

      foreach (string s in ISO_Country_Codes)
      {
        // Each line is expected to hold a two-character code, one separator character, then the
        // name; a line shorter than three characters throws.
        Add(new Country(s.Substring(0, 2), s.Substring(3)));
      }
    }





    //----------------------------------------------------------------------
    //methode
    /// <summary>
    /// Static function to return the list of listitems for ComboBoxes.
    /// The lines of the embedded ISO country code list are joined with the passed separator,
    /// optionally preceded by a "none" entry.
    /// </summary>
    /// <returns>Country string</returns>
    public static string GetCountryValueList(string listItemSeparator, bool addNone)
    {

      string[] itemArray = GetCountryValueList().ToArray();

      if (addNone == true)
      {
        // The "none" entry is placed first, ahead of all countries, using the same separator.
        return String.Format("--=[none]{0}{1}", listItemSeparator, String.Join(listItemSeparator, itemArray));
      }
      else
      {
        return String.Join(listItemSeparator, itemArray);
      }

    }


    //----------------------------------------------------------------------
    //methode
    /// <summary>
    /// Static function to return the non-empty, trimmed lines of the embedded
    /// ISO country code list.
    /// </summary>
    /// <returns>Country list</returns>
    public static List<string> GetCountryValueList()
    {

      // The resource name has to match the embedded file name exactly; if the resource is missing
      // the stream is null and the StreamReader constructor throws.
      Stream ISO_Country_Codes = typeof(CountryCollection).Assembly.GetManifestResourceStream("NLib.Common.ISO Country Codes.txt");
      // The stream and reader are not disposed in this method.
      StreamReader Countries_Reader = new StreamReader(ISO_Country_Codes);

      string CountryLine = "";
      List<string> CountryList = new List<string>(250);

      while (Countries_Reader.Peek() >= 0)
      {
        // Lines are trimmed and blank lines dropped, so layout whitespace in the file cannot
        // create entries.
        CountryLine = Countries_Reader.ReadLine().Trim();
        if (CountryLine.Length > 0)
        {
          CountryList.Add(CountryLine);
        }
      }//while

      return CountryList;

    }

  }//class CountryCollection:CollectionBase
}
