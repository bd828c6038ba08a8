using System;
using System.Xml;


namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// Holds a collectio of XYLine objects. 
  /// </summary>
  internal class XYLineCollection : CollectionBaseT<string, XYLine>, IXmlIOCollection
  {

    /// <summary>
    /// Creates a new instance of the XYLineCollection.
    /// </summary>
    public XYLineCollection()
      : base()
    {
    }


    /// <summary>
    /// Sorts the lines by their x-position in the given sort order.
    /// </summary>
    /// <param name="sortAscending">
    /// Pass true to sort lines from left (low x-pos) to the right (high x-pos).
    /// False sorts lines from right (high x-pos) to the left (low x-pos).
    /// </param>
    public void SortByLinePos(bool sortAscending)
    {
      // The direction is passed to the helper, which performs the comparison.
      Sort(new SortXYLineVerticalHelper(sortAscending));
    }




    /// <summary>
    /// Allows to retrieve all lines in an array in order to cycle over all points (e.g. using the for- or foreach-loop).
    /// </summary>
    /// <returns>The XYLine array.</returns>
    public new XYLine[] ToArray()
    {
      return base.ToArray();
    }




    //-------------------------------------------------------------------------
    //implements XmlIO
    //methode

    /// <summary>
    /// Writes the collection into the xml-node passed.
    /// </summary>
    /// <param name="xElement">The xml-node to receive the collection data.</param>
    /// <param name="childElementName">The name of the child-node that will be created for each single object.</param>
    public void ToXml(XmlElement xElement, string childElementName)
    {
      try
      {
        // Collection-level attributes are written before the child elements so FromXml can read
        // them in the same order.
        XmlLib.WriteObjectToXmlElement(this, xElement);

        foreach (XYLine xyPoint in this)
        {
          xyPoint.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }

      }
      catch (XYPointException)
      {
        throw;
      }
      catch (Exception ex)
      {
        throw new XYPointException(ex);
      }
    }



    //-------------------------------------------------------------------------
    //implements XmlIO
    //methode
    /// <summary>
    /// Reads the collection from teh passed xml-node.
    /// </summary>
    /// <param name="xElement">The xml-node containing the collection data.</param>
    /// <param name="childElementName">The name of the child-nodes that contain the object data.</param>
    public void FromXml(XmlElement xElement, string childElementName)
    {
      try
      {
        // The collection is cleared first, so a null element leaves it empty instead of keeping
        // old lines.
        Clear();

        if (xElement == null) return;

        XmlLib.InitObjectFromXmlElement(this, xElement);

        // Only direct children with the given name are read; other elements are ignored.
        foreach (System.Xml.XmlElement xChild in xElement.SelectNodes(String.Format("./{0}", childElementName)))
        {
          // The orientation and position given here are placeholders that FromXml overwrites.
          XYLine xyLine = new XYLine(ShapeOrientation.Vertical,0.0);
          xyLine.FromXml(xChild);
          Add(xyLine);
        }
      }

      catch (XYPointException)
      {
        throw;
      }
      catch (Exception ex)
      {
        throw new XYPointException(ex);
      }

    }
  }
}
