/*
 * Serializes this configuration to and from an XmlElement through the XmlLib helpers, rethrowing
 * an MPPCalcException unchanged and wrapping any other exception in a new MPPCalcException.
 */
using ZennoRen.NLib.Common;
using System;
using System.Xml;

namespace ZennoRen.MPP.MPPCalc {
  /// <summary>
  /// Configuration Maximum Pressure Pump Outlet
  /// </summary>
  internal sealed class MPPCfgMaxPressPumpOutlet : MPPCfgCurveDisplayBase, IXmlIO {

    #region IXmlIO Members

    public void ToXml(XmlElement xElement) {
      try {
        XmlLib.WriteObjectToXmlElement(this, xElement);
      }
      catch (MPPCalcException) {
        throw;
      }
      catch (Exception ex) {
        throw new MPPCalcException(ex);
      }
    }

    public void FromXml(XmlElement xElement) {
      // A null element leaves the current settings unchanged instead of failing.
      if (xElement == null)
        return;

      try {
        XmlLib.InitObjectFromXmlElement(this, xElement);
      }
      catch (MPPCalcException) {
        throw;
      }
      catch (Exception ex) {
        throw new MPPCalcException(ex);
      }
    }

    #endregion IXmlIO Members
  }
}
