/*
 * Holds one named parameter row. Setting ValueList splits it on semicolons and keeps both the
 * trimmed strings and their numeric values, which parameter sets and correction definitions then
 * read by index.
 */
using System;
using System.Globalization;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCorrectionCalc
{
  internal class MPPParamItem : PcfBase, IXmlIO
  {
    private string m_Name = "";
    private string m_ValueList = "";
    private string[] m_ValueStrings;
    private double[] m_DoubleValues;

    public MPPParamItem()
    {
    }
    [Persist(IsXmlAttribute = true)]
    public string Name { get { return m_Name; } set { m_Name = value; } }

    [Persist(IsXmlAttribute=true)]
    public string ValueList 
    {
      get
      {
        return m_ValueList;
      }
      set 
      {
        m_ValueList = value;
        // Example: " 1.5; 2,000 ;abc" gives the strings {"1.5", "2,000", "abc"} and the doubles
        // {1.5, 2000, 0}. Text that fails to parse becomes 0.0 because TryParse sets its output to
        // zero, and an empty list gives one empty string and one 0.0.
        string[] tmpList = value.Split(new char[]{';'});
        m_ValueStrings = new String[tmpList.Length];
        m_DoubleValues = new double[tmpList.Length];
        for (int i = 0; i < tmpList.Length; i++)
        {
          m_ValueStrings[i] = tmpList[i].Trim();
          double tmp = 0.0;
          double.TryParse(m_ValueStrings[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tmp);
          m_DoubleValues[i] = tmp;
        }
      }
    }
    /// <summary>
    /// Until ValueList is first set, both getters return empty arrays instead of null.
    /// </summary>
    public string[] ValueStrings { get { if (m_ValueStrings == null) m_ValueStrings = new string[0]; return m_ValueStrings; } }
    public double[] DoubleValues { get { if (m_DoubleValues == null) m_DoubleValues = new double[0]; return m_DoubleValues; } }

    public void ToXml(XmlElement xElement)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);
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
      }
      catch (PcfPumpException) { throw; }
      catch (Exception e) { throw new PcfPumpException(e); }
    }
  }
}
