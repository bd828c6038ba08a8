/*
 * Represents one row of the calculation configuration list for a pump curve type. It holds the
 * row's identity (type, order number, name), a flow range in percent of BEP (default 0 to 125),
 * and a collection of PcfCalcConfigCurve entries. The position of each entry in that collection is
 * its column index. AddCalcConfigCurve puts a curve at a column, padding gaps with None
 * placeholders or replacing what is there. FindCalcConfigCurve checks only the entry at one
 * column. XML output writes the row's own attributes, then a "CalcConfigCurves" child holding
 * "CalcConfigCurve" elements, and FromXml reads the same names back.
 */
using System;
using System.Linq;
using ZennoRen.NLib.Common;
using System.Xml;

namespace ZennoRen.PCF.Common
{
  /// <summary>
  /// Liste der CalcConfigCurve (= der Zeile in CalcConfigList); 
  /// beinhaltet die Liste der ausgewählten Pumpkennlinien des gewünschten Kennlinientyps (= eine Zeile in Ref.Curves (Rules))
  /// </summary>
  internal class PcfCalcConfigCurveListRow : PcfBase, IXmlIO
  {
    #region Members

    private PcfPumpCurveType m_CurveType;
    private double m_OrderNo;
    private string m_PumpCurveName = "";
    private double m_MinFlowBEPPercent;
    private double m_MaxFlowBEPPercent = 125.0;
    /// <summary>
    /// Created once with the row and exposed only through a getter, so callers change the
    /// collection in place and it is never replaced.
    /// </summary>
    private PcfCalcConfigCurveCollection m_CalcConfigCurves = new PcfCalcConfigCurveCollection();

    #endregion


    #region Constructor

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="curveType"></param>
    /// <param name="orderNo"></param>
    /// <param name="pumpCurveName"></param>
    public PcfCalcConfigCurveListRow(PcfPumpCurveType curveType, double orderNo, string pumpCurveName)
    {
      CurveType = curveType;
      OrderNo = orderNo;
      PumpCurveName = pumpCurveName;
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
    public double MinFlowBEPPercent
    {
      get { return m_MinFlowBEPPercent; }
      set { m_MinFlowBEPPercent = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public double MaxFlowBEPPercent
    {
      get { return m_MaxFlowBEPPercent; }
      set { m_MaxFlowBEPPercent = value; }
    }

    public PcfCalcConfigCurveCollection CalcConfigCurves
    {
      get { return m_CalcConfigCurves; }
    }

    #endregion

    #region Method AddCalcConfigCurve(

    /// <summary>
    /// Fügt die Spalte (entspricht Index der Pumpkennlinie) zur Kennlinie hinzu
    /// </summary>
    /// <param name="columnIndex"></param>
    /// <param name="calcConfigCurve"></param>
    public void AddCalcConfigCurve(int columnIndex, PcfCalcConfigCurve calcConfigCurve)
    {
      // Example: with 2 entries and columnIndex 5, placeholders fill columns 2, 3 and 4, and the
      // curve lands at column 5.
      if (columnIndex > this.CalcConfigCurves.Count)
      {
        // (lückenhafte) Inputdaten des Systemplaners, d.h. teile Kennlinien nicht definiert, nach spalte einfügen:
        for (int i = this.CalcConfigCurves.Count; i < columnIndex; i++)
        {
          this.CalcConfigCurves.Add(new PcfCalcConfigCurve(PcfPumpCurveType.None)); // nicht definierte Spalte anhängen
        }
        this.CalcConfigCurves.Add(calcConfigCurve);
      }
      else if (columnIndex < this.CalcConfigCurves.Count)
      {
        // Removing and inserting at the same index replaces one entry and keeps all other columns
        // at their positions.
        this.CalcConfigCurves.RemoveAt(columnIndex);
        this.CalcConfigCurves.Insert(columnIndex, calcConfigCurve); // in vorhandene Spalte einfügen (ersetzt die vorhandene Spalte)
      }
      else
      {
        // Spalte direkt anhängen
        this.CalcConfigCurves.Add(calcConfigCurve);
      }
    }

    #endregion Method AddCalcConfigCurve

    #region Method FindCalcConfigCurve(

    /// <summary>
    /// such CalcConfigCurve in deiser Zeile anhand CurveType, OrderNo, PumpCurveName.
    /// Wenn nicht gefunden => wird null zurückgegeben.
    /// </summary>
    /// <returns></returns>
    public PcfCalcConfigCurve FindCalcConfigCurve(int curveSetIndex, PcfCalcConfigCurve refCalcConfigCurve)
    {
      // refCalcConfigCurve is dereferenced, so it must not be null.
      return this.FindCalcConfigCurve(curveSetIndex, refCalcConfigCurve.CurveType, refCalcConfigCurve.OrderNo, refCalcConfigCurve.PumpCurveName);
    }

    public PcfCalcConfigCurve FindCalcConfigCurve(int curveSetIndex, PcfPumpCurveType curveType, double orderNo, string pumpCurveName)
    {
      // Only the entry at curveSetIndex is checked; an index at or beyond Count returns null, even
      // if a matching curve sits in another column.
      if (curveSetIndex < this.CalcConfigCurves.Count)
      {
        PcfCalcConfigCurve calcConfigCurve = this.CalcConfigCurves[curveSetIndex];
        if (calcConfigCurve.CurveType == curveType)
        {
          // The type must match, and then either the order number (within 1e-6) or the name is
          // enough. Example: same type with order 2.0 against 2.0000005 matches even with
          // different names.
          if (Math.Abs(calcConfigCurve.OrderNo - orderNo) < 1e-6 || string.Compare(calcConfigCurve.PumpCurveName, pumpCurveName) == 0)
          {
            return calcConfigCurve;
          }
        }
      }
      return null;
    }

    #endregion

    #region Method SelectedCurveCount

    public int SelectedCurveCount
    {
      get
      {
        // Placeholder columns are counted too if their Selected flag is set.
        int calcCount = 0;
        foreach (var calcConfigCurve in CalcConfigCurves)
        {
          if (calcConfigCurve.Selected)
          {
            calcCount++;
          }
        }
        return calcCount;
      }
    }


    #endregion SelectedCurveCount

    #region CreateEmptyCopy()

    /// <summary>
    /// Erstellt eine neue CalcConfigCurveListRow Zeile mit den selben Daten, nur ohne CalcConfigCurves 
    /// </summary>
    public PcfCalcConfigCurveListRow CreateEmptyCopy()
    {
      // The copy gets its own empty collection from the field initializer; only the identity and
      // the flow range are carried over.
      return new PcfCalcConfigCurveListRow(this.CurveType, this.OrderNo, this.PumpCurveName)
      {
        MaxFlowBEPPercent = this.MaxFlowBEPPercent,
        MinFlowBEPPercent = this.MinFlowBEPPercent
      };
    }

    #endregion CreateEmptyCopy()

    #region ToString()

    public override string ToString()
    {
      return string.Format("CurveType = {0}; SelectedCurveCount = {1}",
        this.CurveType, this.SelectedCurveCount);
    }

    #endregion ToString()

    #region IXmlIO Members

    public void ToXml(XmlElement xElement)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);
        // The child names used here must stay the same as the ones FromXml reads.
        this.CalcConfigCurves.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigCurves"), "CalcConfigCurve");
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
      if (xElement == null)
      {
        return; //<<< Defaultwerte der Klasse verwenden!
      }

      try
      {
        XmlLib.InitObjectFromXmlElement(this, xElement);
        this.CalcConfigCurves.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigCurves"), "CalcConfigCurve");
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
