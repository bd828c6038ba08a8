/*
 * A list of PcfPumpDiffuser objects built on PcfBaseCollection, with typed add, insert and remove
 * helpers and XML reading and writing. Add and Insert hand back the item they were given. RemoveAt
 * ignores indexes outside the list. ToXml writes the collection's own attributes and then one
 * child per diffuser, using a name the caller supplies. FromXml empties the list and rebuilds it
 * from the direct children that carry that same name.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfPumpDiffuserCollection : PcfBaseCollection<PcfPumpDiffuser>, IXmlIOCollection
    {
        public PcfPumpDiffuserCollection()
        {
        }

        // --------------------------------------------------------------------

        public PcfPumpDiffuser Add(PcfPumpDiffuser pumpDiffuser)
        {
            // Returns the same instance, so a caller can add it and keep the reference in a single
            // expression.
            base.Add(pumpDiffuser);
            return pumpDiffuser;
        }

        // --------------------------------------------------------------------

        public PcfPumpDiffuser Insert(int index, PcfPumpDiffuser pumpDiffuser)
        {
            base.Insert(index, pumpDiffuser);
            return pumpDiffuser;
        }

        // --------------------------------------------------------------------

        public bool Remove(PcfPumpDiffuser pumpDiffuser)
        {
            // Returns false when the item was not in the list, and nothing else changes in that
            // case.
            bool removed = base.Remove(pumpDiffuser);

            if (removed == true)
                return true;

            return false;
        }

        // --------------------------------------------------------------------

        public void RemoveAt(int index)
        {
            // An invalid index is silently ignored. For example, with Count 3, index 3 or -1
            // leaves the list unchanged.
            if (index < 0 || index >= this.Count)
                return;

            base.RemoveAt(index);
        }

        // --------------------------------------------------------------------

        public override string ObjectName
        {
            get { return "Diffusers"; }
        }

        // --------------------------------------------------------------------
        // --------------------------------------------------------------------

        #region IXmlIOCollection

        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                foreach (PcfPumpDiffuser pumpDiffuser in this)
                {
                    // The caller chooses childElementName, and FromXml must be given the same name
                    // to read these children back.
                    pumpDiffuser.ToXml(XmlLib.AddChildElement(xElement, childElementName));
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
        // --------------------------------------------------------------------

        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // The list is cleared before the null check, so passing a null element leaves it
                // empty.
                Clear();

                if (xElement == null)
                    return;

                XmlLib.InitObjectFromXmlElement(this, xElement);

                // "./name" matches direct children only. Diffusers are added in document order.
                string childElementPath = string.Format("./{0}", childElementName);
                XmlNodeList childNodeList = xElement.SelectNodes(childElementPath);

                foreach (XmlElement childElement in childNodeList)
                {
                    // Each diffuser starts with UnitSign.None and takes its values from its own
                    // element.
                    PcfPumpDiffuser pumpDiffuser = new PcfPumpDiffuser(UnitSign.None);
                    pumpDiffuser.FromXml(childElement);
                    this.Add(pumpDiffuser);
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
