/*
 * Holds MPPParamSet objects in a PcfBaseCollection and moves them to and from XML. The
 * collection's own members go on the given element, and each set becomes one child element with a
 * name the caller chooses. In both directions PcfPumpException passes through unchanged and any
 * other exception is wrapped in one.
 */
using System;
using System.Xml;

using ZennoRen.PCF.Common;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCorrectionCalc
{
  internal class MPPParamSetCollection : PcfBaseCollection<MPPParamSet>, IXmlIOCollection
  {
    // ====================================================================
    // Constructor
    // ====================================================================
    public MPPParamSetCollection()
    {
    }

    public void ToXml(XmlElement xElement, string childElementName)
    {
      try
      {
        // The collection's own members are written before the children, matching the order FromXml
        // reads them back.
        XmlLib.WriteObjectToXmlElement(this, xElement);

        foreach (var paramSet in this)
        {
          paramSet.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }
      }
      // PumpException should be rethrown
      catch (PcfPumpException)
      {
        throw;
      }
      catch (System.Exception exception)
      {
        // all other Exception types should be translated to PumpException
        throw new PcfPumpException(exception);
      }
    }

    public void FromXml(XmlElement xElement, string childElementName)
    {
      try
      {
        // Clearing comes first, so a null element leaves an empty collection and a reload never
        // appends to the old sets.
        this.Clear();
        if (xElement == null)
          return;

        XmlLib.InitObjectFromXmlElement(this, xElement);

        // The relative path selects only direct children with that name, in document order.
        var xChildNodes = xElement.SelectNodes(string.Format("./{0}", childElementName));
        foreach (XmlElement xChild in xChildNodes)
        {
          // Each child gets a fresh set created with type None before its FromXml reads the
          // element.
          var paramSet = new MPPParamSet(MPPParamSetType.None);
          paramSet.FromXml(xChild);
          this.Add(paramSet);
        }
      }
      // PumpException should be rethrown
      catch (PcfPumpException)
      {
        throw;
      }
      catch (System.Exception exception)
      {
        // all other Exception types should be translated to PumpException
        throw new PcfPumpException(exception);
      }
    }
  }
}
