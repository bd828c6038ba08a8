/*
 * Stores PcfFormatOpRange entries and finds one by format set number, object category, operating
 * range type and, optionally, collection index. FromXml clears the collection and rebuilds it from
 * direct child elements in document order. ToXml writes the collection's own properties and then
 * one child element per entry. Other exceptions are wrapped in a PcfPumpException.
 */
using System;
using ZennoRen.NLib.Common;
using System.Xml;

namespace ZennoRen.PCF.Common
{
  /// <summary>
  /// FormatOpRangeCollection
  /// </summary>
  internal class PcfFormatOpRangeCollection : PcfBaseCollection<PcfFormatOpRange>, IXmlIOCollection
  {
    #region Constructor

    public PcfFormatOpRangeCollection()
    {
    }

    #endregion

    #region Method FindFormatOpRange(

    public PcfFormatOpRange FindFormatOpRange(int formatSetNo, PcfObjectCategory objectCategory, PcfOpRangeType opRangeType, int collectionIndex)
    {
      foreach (var formatOpRange in this)
      {
        // int.MinValue means the index is ignored, and the first entry matching the other three
        // keys is returned.
        if (collectionIndex == int.MinValue)
        {
          if(formatOpRange.FormatSetNo != formatSetNo
            || formatOpRange.FormatObjectCategory != objectCategory 
            || formatOpRange.OpRangeType != opRangeType)
          {
            continue;
          }
          return formatOpRange;
        }
        else
        {
          // With a real index, all four values must match. Returns null if nothing matches.
          if(formatOpRange.FormatSetNo == formatSetNo
            && formatOpRange.FormatObjectCategory == objectCategory 
            && formatOpRange.OpRangeType == opRangeType 
            && formatOpRange.CollectionIndex == collectionIndex)
          {
            return formatOpRange;
          }
        }
      }
      return null;
    }


    #endregion FindFormatOpRange(

    #region IXmlIO Members

    public void ToXml(XmlElement xElement, string childElementName)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);
        foreach (PcfFormatOpRange formatOpRange in this)
        {
          formatOpRange.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }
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

    public void FromXml(XmlElement xElement, string childElementName)
    {
      try
      {
        // Clearing comes first, so reading always replaces the contents instead of adding to them.
        this.Clear();
        if (xElement == null)
        {
          return; //<<< no Data => leere Collection
        }
        XmlLib.InitObjectFromXmlElement(this, xElement);
        // Only direct children with this name are read, and each one becomes a new entry in
        // document order.
        var childElements = xElement.SelectNodes(string.Format("./{0}", childElementName));
        foreach (XmlElement childeElement in childElements)
        {
          PcfFormatOpRange formatOpRange = new PcfFormatOpRange();
          formatOpRange.FromXml(childeElement);
          this.Add(formatOpRange);
        }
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
