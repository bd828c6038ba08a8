/*
 * Defines a typed, named set of parameter items with lookups by item name, together with its item
 * collection. Correction definitions read coefficients through GetDoubleValue, which finds an item
 * by name and returns one of its parsed values. FromXml replaces the items with one per
 * MPPParamItem child, the same element name that ToXml writes, so sets round-trip through XML.
 */
using System;
using System.Globalization;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCorrectionCalc
{
  internal class MPPParamSet : PcfBase, IXmlIO
  {
    private MPPParamSetType m_ParamSetType;

    private string m_Name = "";
    private MPPParamItemCollection m_ParamItems = new MPPParamItemCollection();

    public MPPParamSet(MPPParamSetType paramSetType)
    {
      this.ParamSetType = paramSetType;
    }

    [Persist(IsXmlAttribute = true)]
    public string Name { get { return m_Name; } set { m_Name = value; } }

    [Persist(IsXmlAttribute=true)]
    public MPPParamSetType ParamSetType { get { return m_ParamSetType; } set { m_ParamSetType = value; } }

    public MPPParamItemCollection ParamItems { get { return m_ParamItems; } }

    #region API methods
    /// <summary>
    /// Creates the item and sets its value list so the list is parsed at once, then appends it.
    /// Duplicate names are allowed, but FindParamItem returns the first.
    /// </summary>
    public MPPParamItem AddParamItem(string name, string valueList)
    {
      MPPParamItem paramItem = new MPPParamItem();
      paramItem.Name = name;
      paramItem.ValueList = valueList;

      this.ParamItems.Add(paramItem);

      return paramItem;
    }

    public double GetDoubleValue(string paramItemName)
    {
      return GetDoubleValue(paramItemName, 0);
    }
    /// <summary>
    /// An index past the parsed values gives 0.0, e.g. index 3 on "1;2". A missing item throws a
    /// plain Exception rather than a PcfPumpException.
    /// </summary>
    public double GetDoubleValue(string paramItemName, int index)
    {
      MPPParamItem paramItem = FindParamItem(paramItemName);
      if (paramItem != null)
      {
        if (paramItem.DoubleValues.Length <= index) return 0.0;
        return paramItem.DoubleValues[index];
      }
      throw new Exception(ReflectionLib.GetMethodFullName(1, "Cannot find ParamItem for Name = {0}.", paramItemName));
    }

    public double GetValue(double rhoStar, string paramItemName)
    {
      MPPParamItem paramItem = FindParamItem(paramItemName);
      if (paramItem != null)
      {
        MPPParamItem rhoStarItem = FindParamItem("RhoStar");
        if (paramItem.ValueStrings.Length != rhoStarItem.ValueStrings.Length)
        {
          throw new Exception(ReflectionLib.GetMethodFullName(1, "Number of items in ValueList are different."));
        }
        // first we check for RhoStar
        int rhoStarIndex = pGetRhoStarIndex(rhoStar, rhoStarItem.ValueStrings);
        return 0.0;
      }
      return double.NaN;
    }
    /// <summary>
    /// Returns the index of the first condition string that rhoStar satisfies, or -1 if none does.
    /// </summary>
    private int pGetRhoStarIndex(double rhoStar, string[] rhoStarValueStrings)
    {
      for (int i = 0; i < rhoStarValueStrings.Length; i++)
      {
        if (pIsRhoStarAllowed(rhoStar, rhoStarValueStrings[i]))
        {
          return i;
        }
      }
      return -1;
    }
    /// <summary>
    /// Each condition is a two-letter code followed by a number: "LE200" holds for rhoStar &lt;=
    /// 200 and "GT1" for rhoStar &gt; 1. "ND" always holds, while an unknown code or an unparseable
    /// number fails. Strings shorter than two characters make Substring throw.
    /// </summary>
    private bool pIsRhoStarAllowed(double rhoStar, string rhoStarValueString)
    {
      string code = rhoStarValueString.Substring(0, 2);
      double value = double.NaN;
      bool b = double.TryParse(rhoStarValueString.Substring(2), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
      switch (code)
      {
        case "EQ":
          if (b) return rhoStar == value;
          break;
        case "NE":
          if (b) return rhoStar != value;
          break;
        case "LT":
          if (b) return rhoStar <  value;
          break;
        case "LE":
          if (b) return rhoStar <= value;
          break;
        case "GE":
          if (b) return rhoStar >= value;
          break;
        case "GT":
          if (b) return rhoStar >  value;
          break;
        case "ND":
          return true;
        default:
          return false;
      }
      return false;
    }

    public MPPParamItem FindParamItem(string paramItemName)
    {
      foreach (MPPParamItem paramItem in ParamItems)
      {
        // Name matching uses string.Compare, which is culture-aware and case-sensitive.
        if (string.Compare(paramItem.Name, paramItemName) == 0) return paramItem;
      }
      return null;
    }
    #endregion

		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
        foreach (MPPParamItem paramItem in this.ParamItems)
        {
          paramItem.ToXml(XmlLib.AddChildElement(xElement, "MPPParamItem"));
        }
			}
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
		}
		public void FromXml(XmlElement xElement)
		{
			if (xElement == null) return;
			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
        // Existing items are cleared so that loading replaces them rather than appending; a null
        // element returns earlier and keeps them.
        this.ParamItems.Clear();
        foreach (XmlElement childElement in xElement.SelectNodes("./MPPParamItem"))
        {
          MPPParamItem paramItem = new MPPParamItem();
          paramItem.FromXml(childElement);
          this.ParamItems.Add(paramItem);
        }
			}
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
		}	
  }

  /// <summary>
  /// Holds items in the order of the XML children or of the AddParamItem calls.
  /// </summary>
  internal class MPPParamItemCollection : PcfBaseCollection<MPPParamItem>
  {
    public MPPParamItemCollection()
    { }
  }
}
