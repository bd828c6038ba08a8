/*
 * Holds one MPPFluidProperties per monitored pump, identified by PumpNameMonitoring. In XML the
 * collection's own members come first, followed by one child element per item. Loading clears the
 * list and builds each item from a direct child of the given name, so each item runs its own
 * dependency refresh.
 */
using System;
using System.Collections.Generic;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// List of fluid properties, one per monitored pump
    /// </summary>
    internal class MPPFluidPropertiesCollection : PcfBaseCollection <MPPFluidProperties>,
        IXmlIOCollection
    {
        public MPPFluidPropertiesCollection()
        {
        }


        /// <summary>
        /// Returns the first item whose name matches, ignoring case, or null when none matches.
        /// </summary>
        public MPPFluidProperties Find(string pumpNameMonitoring)
        {
            foreach (MPPFluidProperties tst in this)
            {
                if (string.Compare(tst.PumpNameMonitoring, pumpNameMonitoring, true) == 0)
                    return tst;
            }
            return null;
        }

        #region ========== IXmlIOCollection ==============
        /// <summary>
        /// encode into xml node
        /// </summary>
        public void ToXml(System.Xml.XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                foreach (MPPFluidProperties m in this)
                    m.ToXml(XmlLib.AddChildElement(xElement, childElementName));
            }
            catch (MPPCalcException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new MPPCalcException(exc);
            }
        }

        public void FromXml(System.Xml.XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing comes before the null test, so a missing element yields an empty list
                // rather than keeping the previous items.
                this.Clear();

                if (xElement == null)
                    return;

                // zuerst die Basis-Properties von PcfBase selbst
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // The ./name XPath selects only direct children, in document order, and that order
                // becomes the list order.
                System.Xml.XmlNodeList dataNodeList = xElement.SelectNodes(string.Format("./{0}", childElementName));

                foreach (System.Xml.XmlElement dataElement in dataNodeList)
                {
                    MPPFluidProperties newFluidProperties = new MPPFluidProperties();

                    newFluidProperties.FromXml(dataElement);

                    this.Add(newFluidProperties);
                }
            }
            catch (MPPCalcException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new MPPCalcException(exc);
            }
        }
        #endregion
    }
}
