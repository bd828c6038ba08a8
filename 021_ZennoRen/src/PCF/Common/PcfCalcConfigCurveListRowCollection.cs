/*
 * Keeps an ordered list of curve list rows and moves it to and from XML. ToXml writes the
 * collection's own settings onto the given element and then adds one child element per row.
 * FromXml empties the list and rebuilds it from the direct children that carry the given name.
 * Both methods pass PcfPumpException through unchanged and wrap any other exception in one, so
 * callers only have to handle that one type.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfCalcConfigCurveListRowCollection : PcfBaseCollection<PcfCalcConfigCurveListRow>, IXmlIOCollection
	{
        public PcfCalcConfigCurveListRowCollection()
		{
		}

        #region public methods ............................................................................
        /// <summary>
        /// serialize to XML
        /// </summary>
        /// <param name="xElement"></param>
        /// <param name="childElementName"></param>
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfCalcConfigCurveListRow child in this)
                {
                    child.ToXml(XmlLib.AddChildElement(xElement, childElementName));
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

        /// <summary>
        /// deserialize from XML
        /// </summary>
        /// <param name="xElement"></param>
        /// <param name="childElementName"></param>
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing comes before the null check, so a null element leaves the collection
                // empty instead of keeping the rows it held before.
                this.Clear();
                if (xElement == null)
                {
                    return;
                }

                XmlLib.InitObjectFromXmlElement(this, xElement);
                // The "./name" path matches only direct children, in document order, so rows come
                // back in the order ToXml wrote them. Elements of that name nested deeper are
                // ignored.
                foreach (XmlElement xChild in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // Each row starts with the None curve type, 0 and an empty string, and its
                    // FromXml then loads the values from the element.
                    PcfCalcConfigCurveListRow  child= new PcfCalcConfigCurveListRow(PcfPumpCurveType.None, 0, "");
                    child.FromXml(xChild);
                    this.Add(child);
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
        #endregion public methods ............................................................................
	}
}
