/*
 * Keeps a keyed list of MPPIsoParam entries that all share one iso parameter type, fixed when the
 * collection is built. Add stamps that type on every entry, including those rebuilt by FromXml,
 * which clears the list before reading. The ColorAll, PenWidthAll and DashStyleAll properties read
 * a display setting from the first entry and write it to every entry. Sort orders entries by
 * IsoValue, and FirstValue and LastValue depend on that order. MinValue, MaxValue, FirstValue and
 * LastValue report 0 for an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoRen.NLib.Common;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace ZennoRen.MPP.MPPCalc
{
  internal sealed class MPPIsoParamCollection : CollectionBaseT<string, MPPIsoParam>, IXmlIOCollection
  {
    #region Members

    /// <summary>
    /// Assigned only in the constructor, and the property below has no setter, so the type stays
    /// fixed for the collection's lifetime.
    /// </summary>
    MPPIsoParamType m_IsoParamType;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public MPPIsoParamCollection(MPPIsoParamType isoParamType)
    {
      m_IsoParamType = isoParamType;
    }

    #endregion

    #region Properties
 
    [Persist(IsXmlAttribute=true)]
    public MPPIsoParamType IsoParamType
    {
      get { return m_IsoParamType; }
    }

    #endregion

    #region Method Add(

    /// <summary>
    /// Fügt einen iso-Parameter hinzu und setzt den Typ. Belässt aber Farbe, Dehstyle und Strickdicke so, wie sie im isoParam sind.
    /// </summary>
    /// <param name="isoParam"></param>
    /// <returns></returns>
    public MPPIsoParam Add(MPPIsoParam isoParam)
    {
      // The caller's object is changed in place and the same instance is returned, so any type it
      // had before is overwritten.
      isoParam.IsoParamType = this.IsoParamType;
      base.Add(isoParam);
      return isoParam;
    }

    #endregion

    #region Method SetDisplayAll(

    public Color ColorAll
    {
      get
      {
        // The first entry stands for all of them; if entries were styled one by one, only the
        // first entry's color is reported.
        if(Count > 0)
        {
          return this[0].Color;
        }
        return Color.Black;
      }
      set
      {
        // On an empty collection the setter does nothing, and the getter then still returns the
        // fallback value.
        foreach(var param in this)
        {
          param.Color = value;
        }
      }
    }

    public float PenWidthAll
    {
      get
      {
        if(Count > 0)
        {
          return this[0].PenWidth;
        }
        return 0.1f;
      }
      set
      {
        foreach(var param in this)
        {
          param.PenWidth = value;
        }
      }
    }

    public DashStyle DashStyleAll
    {
      get
      {
        if(Count > 0)
        {
          return this[0].DashStyle;
        }
        // The fallback values of the three getters (black, 0.1, solid) match the defaults of
        // MPPCfgCurveDisplayBase.
        return DashStyle.Solid;
      }
      set
      {
        foreach(var param in this)
        {
          param.DashStyle = value;
        }
      }
    }
    #endregion Method SetDisplayAll(

    #region Method this[]

    /// <summary>
    /// Subscript nach Index (Sortierreihenfolge)
    /// </summary>
    public MPPIsoParam this[int index]
    {
      get
      {
        // Positions follow the current order, so after Sort the same index can point to a
        // different entry.
        return base[index];
      }
    }

    #endregion Method this[]

    #region Method Sort()

    /// <summary>
    /// Sortiert die Collection nach IsoValue
    /// </summary>
    public void Sort()
    {
      //<<< Sort Desc. für GLR, sonst Sort Asc.
      if (IsoParamType == MPPIsoParamType.GLR)
      {
        // Example: IsoValues 10, 50, 30 become 50, 30, 10 for GLR and 10, 30, 50 for any other
        // type.
        this.Sort(new SortIsoValueHelper(false));
      }
      else
      {
        this.Sort(new SortIsoValueHelper(true));
      }
    }

    #endregion Method Sort()

    #region MinValue

    public double MinValue
    {
      get
      {
        // Scans all entries, so the result does not depend on sort order. Example: 3, -2, 7 gives
        // -2, and MaxValue gives 7.
        double minValue = 0;
        if(this.Count > 0)
        {
          minValue = this[0].IsoValue;
          for(int i = 1; i < this.Count; ++i)
          {
            minValue = Math.Min(this[i].IsoValue, minValue);
          }
        }
        return minValue;
      }
    }

    public double MaxValue
    {
      get
      {
        double maxValue = 0;
        if(this.Count > 0)
        {
          maxValue = this[0].IsoValue;
          for(int i = 1; i < this.Count; ++i)
          {
            maxValue = Math.Max(this[i].IsoValue, maxValue);
          }
        }
        return maxValue;
      }
    }

    /// <summary>
    /// Unlike MinValue and MaxValue, this reads position 0 directly, so after Sort on a GLR
    /// collection it is the largest value.
    /// </summary>
    public double FirstValue
    {
      get
      {
        if(this.Count > 0)
        {
          return this[0].IsoValue;
        }
        return 0;
      }
    }

    public double LastValue
    {
      get
      {
        if(this.Count > 0)
        {
          return this[this.Count-1].IsoValue;
        }
        return 0;
      }
    }


    #endregion MinValue

    #region Method FindValue()

    public bool FindValue(double isoValue, double toleranceValue)
    {
      for(int i = 0; i < this.Count; ++i)
      {
        // The tolerance is inclusive. Example: 5.1 matches a search for 5.0 with tolerance 0.1,
        // and a negative tolerance never matches.
        if(Math.Abs(this[i].IsoValue - isoValue) <= toleranceValue)
        {
          return true;
        }
      }
      return false;
    }

    #endregion Method FindValue()

    #region Method ClearVirtualParams()

    public void ClearVirtualParams()
    {
      // Matches are collected first and removed in a second pass, so the collection is not changed
      // while it is being enumerated.
      List<MPPIsoParam> deleteList = new List<MPPIsoParam>();
      foreach(var isoParam in this)
      {
        if (isoParam.IsVirtual)
        {
          deleteList.Add(isoParam);
        }
      }

      foreach(var isoParam in deleteList)
      {
        base.Remove(isoParam.Key);
      }
    }

    #endregion Method ClearVirtualParams()

    #region IXmlIO Members

    public void ToXml(XmlElement xElement, string childElementName)
    {
      try
      {
        // The collection's own properties go onto xElement, then one child element per entry is
        // added in the current order.
        XmlLib.WriteObjectToXmlElement(this, xElement);
        foreach(MPPIsoParam isoParam in this)
        {
          isoParam.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }
      }
      catch (MPPCalcException)
      {
        throw;
      }
      catch (Exception ex)
      {
        throw new MPPCalcException(ex);
      }
    }

    public void FromXml(XmlElement xElement, string childElementName)
    {
      try
      {
        // Clearing comes first, so a null element leaves the collection empty instead of keeping
        // earlier entries.
        this.Clear();
        
        if (xElement == null)
        {
          return; 
        }

        XmlLib.InitObjectFromXmlElement(this, xElement);

        // The "./" path selects only direct children with that name, not deeper descendants.
        var isoParamList = xElement.SelectNodes(string.Format("./{0}", childElementName));
        foreach(XmlElement isoParamElement in isoParamList)
        {
          MPPIsoParam isoParam = new MPPIsoParam(0.0);
          isoParam.FromXml(isoParamElement);
          // This resolves to the collection's own Add, so every loaded entry gets this
          // collection's IsoParamType.
          this.Add(isoParam);
        }
      }
      catch (MPPCalcException)
      {
        throw;
      }
      catch (Exception ex)
      {
        throw new MPPCalcException(ex);
      }
    }

    #endregion
  }
}
