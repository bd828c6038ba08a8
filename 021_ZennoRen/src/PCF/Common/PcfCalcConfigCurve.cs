/*
 * Describes one curve column of a calculation configuration. It is a pump curve identified by
 * type, order number and name, with axis limits and a Selected flag. One constructor fills the
 * identity from the curve type through PcfPumpCurve's static lookups; the other copies it from an
 * existing PcfPumpCurve. All values are Persist XML attributes read and written through XmlLib,
 * with other exceptions wrapped in a PcfPumpException. PcfCalcConfigCurveListRow stores these
 * curves by column index and matches them by type plus order number or name.
 */
using System;
using ZennoRen.NLib.Common;
using System.Xml;

namespace ZennoRen.PCF.Common
{
  /// <summary>
  /// CalcConfigCurve (zugeordnet fester Spalte in der CalcConfigCurveList bzw. fester Index in Ref.Curves (Rules))
  /// </summary>
  internal class PcfCalcConfigCurve : PcfBase, IXmlIO
  {
    #region Members

    private PcfPumpCurveType m_CurveType;
    private double m_OrderNo;
    private string m_PumpCurveName = "";
    private double m_XMin;
    /// <summary>
    /// Only XMax has a non-zero default (125); the other limits start at 0 and Selected starts
    /// false.
    /// </summary>
    private double m_XMax = 125.0;
    private double m_YMin;
    private double m_YMax;
    private bool m_Selected;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public PcfCalcConfigCurve(PcfPumpCurveType curveType)
    {
      // PcfCalcConfigCurveListRow uses this constructor with PcfPumpCurveType.None to fill unused
      // columns.
      this.CurveType = curveType;
      this.m_OrderNo = PcfPumpCurve.GetOrderNo(curveType);
      this.m_PumpCurveName = PcfPumpCurve.GetDisplayText(curveType);
    }

    public PcfCalcConfigCurve(PcfPumpCurve pumpCurve)
    {
      this.CurveType = pumpCurve.CurveType;
      this.m_OrderNo = pumpCurve.OrderNo;
      this.m_PumpCurveName = pumpCurve.ObjectName;
    }

    #endregion

    #region Properties

    [Persist(IsXmlAttribute = true)]
    public PcfPumpCurveType CurveType
    {
      get { return m_CurveType; }
      set { m_CurveType = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public double OrderNo
    {
      get { return m_OrderNo; }
      set { m_OrderNo = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public string PumpCurveName
    {
      get { return m_PumpCurveName; }
      set { m_PumpCurveName = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public double XMin
    {
      get { return m_XMin; }
      set { m_XMin = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public double XMax
    {
      get { return m_XMax; }
      set { m_XMax = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public double YMin
    {
      get { return m_YMin; }
      set { m_YMin = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public double YMax
    {
      get { return m_YMax; }
      set { m_YMax = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public bool Selected
    {
      get { return m_Selected; }
      set { m_Selected = value; }
    }

    #endregion

    #region Method CloneShallow()

    /// <summary>
    /// Erstellt eine flache Kopie des CalcConfigCurve mit neuem Key.
    /// </summary>
    public PcfCalcConfigCurve CloneShallow()
    {
      // MemberwiseClone also copies Key from PcfBase, so the next line gives the copy a fresh GUID
      // to tell it apart from the original.
      PcfCalcConfigCurve newCalcConfigCurve = (PcfCalcConfigCurve)this.MemberwiseClone();
      newCalcConfigCurve.Key = Guid.NewGuid().ToString();
      return newCalcConfigCurve;
    }

    #endregion  CloneShallow()

    #region IXmlIO Members

    public void ToXml(XmlElement xElement)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);
      }
      catch (PcfPumpException)
      {
        // Already a PcfPumpException, so it is rethrown without being wrapped again.
        throw;
      }
      catch (Exception ex)
      {
        throw new PcfPumpException(ex);
      }
    }

    public void FromXml(XmlElement xElement)
    {
      if (xElement == null)
      {
        return; //<<< Defaultwerte der Klasse verwenden!
      }

      try
      {
        XmlLib.InitObjectFromXmlElement(this, xElement);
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
