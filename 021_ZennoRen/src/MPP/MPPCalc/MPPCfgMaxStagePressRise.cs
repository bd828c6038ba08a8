/*
 * Adds XML reading and writing to the curve display settings for the maximum stage pressure rise.
 * Both directions go through XmlLib on the object itself, and any other exception is wrapped in an
 * MPPCalcException.
 */
using System;
using ZennoRen.NLib.Common;
using System.Xml;

namespace ZennoRen.MPP.MPPCalc
{
  /// <summary>
  /// Max. zulässiger Stufendruck je Stufe.
  /// </summary>
  internal sealed class MPPCfgMaxStagePressRise : MPPCfgCurveDisplayBase, IXmlIO
  {
    #region IXmlIO Members

    public void ToXml(XmlElement xElement)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);
      }
      catch (MPPCalcException)
      {
        // An MPPCalcException is rethrown as is, so it is not wrapped a second time by the handler
        // below.
        throw;
      }
      catch (Exception ex)
      {
        throw new MPPCalcException(ex);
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
