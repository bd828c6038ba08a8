/*
 * Holds the format entries for pump-curve points, finds one by its four-part key and reads or
 * writes the whole set as XML. Each entry becomes a child element with a name the caller passes
 * in, and reading builds a new PcfFormatSpecificPoint for each matching child. Errors in either
 * direction reach callers as PcfPumpException.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Collection of format-specific points,
    /// associated with curve types and point types.
    /// Supports Xml (de)serialization.
    /// </summary>
    internal class PcfFormatSpecificPointCollection : PcfBaseCollection<PcfFormatSpecificPoint>, IXmlIOCollection
    {
        public PcfFormatSpecificPointCollection()
        {
        }

        /// <summary>
        /// Scans the entries in order and returns the first whose four key values all match, or
        /// null if none matches; if two entries share a key, the later one is never found.
        /// </summary>
        public PcfFormatSpecificPoint FindFormatSpecificPoint(int formatSetNo, PcfObjectCategory objectCategory, PcfPumpCurveType curveType, PcfPumpPointType pointType)
        {
            foreach (PcfFormatSpecificPoint fsp in this)
            {
                if ((fsp.FormatSetNo == formatSetNo) &&                             
                    (fsp.FormatObjectCategory == objectCategory) && 
                    (fsp.CurveType == curveType) &&
                    (fsp.PointType == pointType))
                {
                    return fsp;
                }
            }

            return null;
        }

        #region IXmlIOCollection Members

        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Serialise this object to Xml
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // Writes one child element per entry, in the collection's order.
                foreach (PcfFormatSpecificPoint item in this)
                {
                    item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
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
                // Clearing comes before the null check, so a missing element leaves an empty
                // collection, unlike a single entry, which keeps its values.
                Clear();

                if (xElement == null)
                {
                    // Set set defaults
                    return;
                }

                // Initialise this object from Xml
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // The "./" path selects only direct children with the given name.
                foreach (XmlElement fsXElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    PcfFormatSpecificPoint fsp = new PcfFormatSpecificPoint();
                    fsp.FromXml(fsXElement);

                    // Entries are added without a key check, so duplicate keys in the XML are all
                    // kept.
                    Add(fsp);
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
