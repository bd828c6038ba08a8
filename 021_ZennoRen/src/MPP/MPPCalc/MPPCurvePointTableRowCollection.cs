/*
 * Reads and writes a collection of curve point table rows as XML. The collection's own persisted
 * properties go on the given element, and each row goes into its own child element named by
 * childElementName. FromXml empties the collection first, so reading replaces the rows rather than
 * adding to them. Both methods pass an MPPCalcException on unchanged and wrap any other exception
 * in one.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// Collection of curve point table rows.
    /// </summary>
    internal class MPPCurvePointTableRowCollection : PcfBaseCollection<MPPCurvePointTableRow>,
                                                     IXmlIOCollection
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MPPCurvePointTableRowCollection() : base()
        {}

        #region helper functions

        /// <summary>
        /// Export/persist object to xml element
        /// </summary>
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Collection-level values are written onto xElement itself before any row child is
                // appended.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                foreach (MPPCurvePointTableRow row in this)
                {
                    // AddChildElement makes a new child for each row, so the child order in the
                    // XML follows the collection's enumeration order.
                    row.ToXml(
                         XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (MPPCalcException)
            {
                // Rethrowing as is keeps the original stack trace and avoids wrapping an
                // MPPCalcException twice.
                throw;
            }
            catch (Exception ex)
            {
                throw new MPPCalcException(ex);
            }
        }

        /// <summary>
        /// Import an object data from xml element.
        /// </summary>
        /// <param name="xElement">xml element</param>
        /// <param name="childElementName">name of child element, usually class name.</param>
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing comes before the null check, so a null element leaves the collection
                // empty instead of keeping the old rows.
                Clear();

                if (xElement == null)
                    return;

                // init collection properties
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // init rows
                XmlNodeList select = xElement.SelectNodes(string.Format("./{0}", childElementName));
                // The "./name" path selects only direct children with that element name, and
                // deeper descendants are ignored.
                foreach (XmlElement xvir in select)
                {
                    MPPCurvePointTableRow row = new MPPCurvePointTableRow();
                    row.FromXml(xvir);

                    // Each row is added only after its FromXml succeeds, so a failing row leaves
                    // the rows read before it in the collection.
                    Add(row);
                }
            }
            catch (MPPCalcException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, such as an XPath error from an unusable childElementName,
                // reaches callers as an MPPCalcException.
                throw new MPPCalcException(ex);
            }
        }
        #endregion
    }
}
