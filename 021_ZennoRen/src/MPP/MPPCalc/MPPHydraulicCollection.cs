/*
 * Holds the MPPHydraulic items of one MPPHydraulicSet and keeps each item's parent link in step
 * with membership: adding sets ParentHydraulicSet, removing clears it. In XML the collection's own
 * members come first, then one child element per hydraulic, each preceded by separator lines that
 * name it. Loading rebuilds the list through the same Add, so every loaded item gets the parent.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using ZennoRen.NLib.Common;

using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// To manage MPPHydraulic instances
    /// </summary>
    internal class MPPHydraulicCollection : PcfBaseCollection<MPPHydraulic>,
        IXmlIOCollection
    {
        private MPPHydraulicSet m_ParentHydraulicSet;
        /// <summary>
        /// The set passed here is handed to every item added later through Add.
        /// </summary>
        public MPPHydraulicCollection(MPPHydraulicSet parentHydraulicSet)
        {
            m_ParentHydraulicSet = parentHydraulicSet;
        }

        public MPPHydraulicSet ParentHydraulicSet
        {
            get { return m_ParentHydraulicSet; }
        }

        /// <summary>
        /// Adds the hydraulic and assigns it to the parent hydraulic set of this collection
        /// </summary>
        public MPPHydraulic Add(MPPHydraulic mppHydraulic)
        {
            // The parent is set before the item enters the list, and the same item is returned so
            // the call can be used inline.
            mppHydraulic.ParentHydraulicSet = m_ParentHydraulicSet;

            base.Add(mppHydraulic);

            return mppHydraulic;
        }

        public void Remove(MPPHydraulic mppHydraulic)
        {
            // The parent is cleared before removal, whether or not the item is actually in the
            // list.
            mppHydraulic.ClearParent();

            base.Remove(mppHydraulic);
        }


        public override string ObjectName
        {
            get { return "MPPHydraulics"; }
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

                foreach (MPPHydraulic hydraulic in this)
                {
                    // Before each item: a line of 80 slashes, a title naming the hydraulic,
                    // another slash line and an empty separator.
                    XmlLib.AddSeparator(xElement, new string('/', 80));
                    XmlLib.AddSeparator(xElement, string.Format ("   All Data for {0}   ", hydraulic.HydraulicDataName));
                    XmlLib.AddSeparator(xElement, new string('/', 80));
                    XmlLib.AddSeparator(xElement, "");

                    hydraulic.ToXml(XmlLib.AddChildElement(xElement, childElementName));

                    // An empty separator goes between items only, not after the last; IndexOf
                    // finds the item's position by searching the list on each pass.
                    if (this.IndexOf(hydraulic) < this.Count - 1)
                        XmlLib.AddSeparator(xElement, "");
                }

            }
            catch (PcfPumpException)
            {
                // Errors surface as PcfPumpException here; any other exception is wrapped in a new
                // one.
                throw;
            }
            catch (Exception exc)
            {
                throw new PcfPumpException(exc);
            }
        }

        public void FromXml(System.Xml.XmlElement xElement, string childElementName)
        {
            try
            {
                this.Clear();

                if (xElement == null)
                    return;

                // zuerst die Basis-Properties von PcfBase selbst
                XmlLib.InitObjectFromXmlElement(this, xElement);

                System.Xml.XmlNodeList dataNodeList = xElement.SelectNodes(string.Format("./{0}", childElementName));

                foreach (System.Xml.XmlElement dataElement in dataNodeList)
                {
                    MPPHydraulic newHydraulic = new MPPHydraulic();

                    newHydraulic.FromXml(dataElement);

                    // this.Add resolves to this class's Add, so each loaded hydraulic is attached
                    // to the parent set.
                    this.Add(newHydraulic);
                }
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new PcfPumpException(exc);
            }
        }
        #endregion
    }
}
