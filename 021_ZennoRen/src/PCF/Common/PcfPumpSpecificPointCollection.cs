/*
 * Holds the specific points of a pump curve or pump characteristic and keeps each point's Parent
 * in step with its membership. The constructor accepts only those two parent types or null. Add
 * stamps the parent onto each point, and Remove and RemoveAt clear it again. Lookup by point type
 * returns the first match, Delete_ByPointType removes every match, and VerifyObjectLink copies
 * visibility flags from a matching point to a link source. The XML methods write and read one
 * child element per point under a tag name the caller chooses, and report failures as
 * PcfPumpException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  //============================================================================================================================================
  internal class PcfPumpSpecificPointCollection : PcfBaseCollection<PcfPumpSpecificPoint>, IXmlIOCollection
  //============================================================================================================================================
  {
    /// <summary>
    /// Holds a PcfPumpCurve, a PcfPumpCharacteristic or null, as the constructor enforces. It is
    /// handed to every point added.
    /// </summary>
    private object m_Parent = null;

    public PcfPumpSpecificPointCollection(object parent)
    {
      // Any other type throws PcfPumpException with a message naming the rejected type. Null is
      // accepted, and points added afterwards then get a null Parent.
      if (parent is PcfPumpCurve || parent is PcfPumpCharacteristic || parent == null)
      {
        this.m_Parent = parent;
      }
      else
        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Setting object of type {0} as parent for PcfPumpSpecificPointCollection not supported.", parent.GetType().Name));
    }

    //--- Support methods: ---------------------------------------------------------------------------------------------------------
    public object Parent
    {
      get { return m_Parent; }
    }

    public PcfPumpSpecificPoint Add(PcfPumpSpecificPoint pumpPoint)
    {
      // Parent is set before the base add and overwrites any parent the point already had. The
      // same point is returned to the caller.
      pumpPoint.Parent = this.m_Parent;
      base.Add(pumpPoint);
      return pumpPoint;
    }

    public bool Remove(PcfPumpSpecificPoint pumpPoint)
    {
      // ClearParent runs only if the point was really in the list, so removing a point from
      // another collection leaves its Parent alone.
      if (base.Remove(pumpPoint))
      {
        pumpPoint.ClearParent();
        return true;
      }
      else
        return false;
    }

    public void RemoveAt(int index)
    {
      // An out-of-range index is ignored silently instead of throwing. The parent is cleared
      // before removal, while this[index] still refers to the point.
      if (index >= 0 && index < this.Count)
      {
        this[index].ClearParent();
        base.RemoveAt(index);
      }
    }

    public PcfPumpSpecificPoint Find_ByPointType(PcfPumpPointType pointType)
    {
      // Scans the list in order and returns the first point of that type, or null if there is
      // none.
      foreach (PcfPumpSpecificPoint point in this)
      {
        if (point.PointType == pointType)
          return point;
      }
      return null;
    }

    public bool IsPoint(PcfPumpPointType pointType)
    {
      return (this.Find_ByPointType(pointType) == null) ? false : true;
    }

    public void Draw(Graphics gfx)
    {
      foreach (PcfPumpSpecificPoint point in this)
      {
        point.Draw(gfx);
      }
    }

    /// <summary>
    /// All pump points of the collection are marked accordingly to the given argument.
    /// </summary>
    /// <param name="showHidden">New ShowHidden value</param>
    public void ShowHiddenObjects(bool showHidden)
    {
      foreach (PcfPumpSpecificPoint curvePt in this)
      {
        curvePt.ShowHidden = showHidden;
      }
    }

    public void Delete_ByPointType(PcfPumpPointType pointType)
    {
      // Searches again from the start after each removal instead of removing while enumerating the
      // list. The loop ends when the search returns null. With three matches, it makes three
      // removals and four searches.
      for (PcfPumpSpecificPoint point = this.Find_ByPointType(pointType); point != null; point = this.Find_ByPointType(pointType))
      {
        this.Remove(point);
      }
    }

    /// <summary>
    /// Checks if a pump specific point exists, that corresponds to the object identity of the argument object.
    /// In case of success, the visibility flags of the point are written into the link source.
    /// </summary>
    /// <param name="objectLinkSource">Link source object be written to</param>
    /// <returns>Result flag of verification</returns>
    public bool VerifyObjectLink(IPcfObjectLinkSource objectLinkSource)
    {
      foreach (PcfPumpSpecificPoint curvePt in this)
      {
        // Only the first equivalent point is used, and its Visible and ShowHidden values are
        // copied onto the link source.
        if (curvePt.GetObjectIdentity().IsEquivalent(objectLinkSource.ObjectLink))
        {
          objectLinkSource.Visible = curvePt.Visible;
          objectLinkSource.ShowHidden = curvePt.ShowHidden;
          return true;
        }
      }
      return false;
    }

    //--- PcfBase members --------------------------------------------------------------------------------------------------
    public override string ObjectName
    {
      get { return "PumpPoints"; }
    }

    //--- IXmlIO members ---------------------------------------------------------------------------------------------------
    public void ToXml(XmlElement xElement, string childElementName)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        foreach (PcfPumpSpecificPoint item in this)
        {
          item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }
      }
      catch (PcfPumpException) { throw; }
      catch (Exception e) { throw new PcfPumpException(e); }
    }

    public void FromXml(XmlElement xElement, string childElementName)
    {
      try
      {
        // Clearing comes before the null check, so a null element leaves the collection empty.
        this.Clear();
        if (xElement == null) return;
        XmlLib.InitObjectFromXmlElement(this, xElement);

        XmlNodeList childElements = xElement.SelectNodes(String.Format("./{0}", childElementName));
        foreach (XmlElement childElement in childElements)
        {
          // Each point is added through this class's Add, so it takes on this collection's parent.
          PcfPumpSpecificPoint point = new PcfPumpSpecificPoint();
          point.FromXml(childElement);
          this.Add(point);
        }
      }
      catch (PcfPumpException) { throw; }
      catch (Exception e) { throw new PcfPumpException(e); }
    }
  }
}
