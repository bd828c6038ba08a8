/*
 * Holds the pump curves of one curve set and keeps each curve's parent link in step with
 * membership. Add sets the curve's ParentCurveSet when the collection has one, and Remove clears
 * the parent only after the base removal succeeds. Reading from XML goes through the same Add, so
 * loaded curves get the parent too. Failures while reading or writing XML reach callers as
 * PcfPumpException. Sorting by OrderNo rebuilds the stored list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// The pump curves of one curve set. Added curves get the set as their parent.
    /// </summary>
    internal class PcfPumpCurveCollection : PcfBaseCollection<PcfPumpCurve>, IXmlIOCollection
    {
        /// <summary>
        /// May be null; Add then leaves each curve's parent untouched.
        /// </summary>
        PcfPumpCurveSet m_ParentCurveSet;

        public PcfPumpCurveCollection(PcfPumpCurveSet parentCurveSet)
        {
            m_ParentCurveSet = parentCurveSet;
        }

        public PcfPumpCurveSet ParentCurveSet { get { return m_ParentCurveSet; } }

        /// <summary>
        /// This hides the base Add with new, so calls made through a base-typed reference skip the
        /// parent assignment. Returns the same curve for chaining.
        /// </summary>
        public new PcfPumpCurve Add(PcfPumpCurve pumpCurve)
        {
            if (m_ParentCurveSet != null)
                pumpCurve.ParentCurveSet = m_ParentCurveSet;
            base.Add(pumpCurve);
            return pumpCurve;
        }

        public new bool Remove(PcfPumpCurve pumpCurve)
        {
            if (base.Remove(pumpCurve))
            {
                // Reached only when the curve was in the collection, so removing a curve that is
                // not in it leaves its parent as it is.
                pumpCurve.ClearParent();
                return true;
            }
            return false;
        }

        public void Sort_ByOrderNo()
        {
            var list = this.List;
            if (list == null)
                return;
            // OrderBy is stable: curves with equal OrderNo keep their current relative order.
            List<PcfPumpCurve> sortedList = list.OrderBy(item => item.OrderNo).ToList();
            InitByList(sortedList);
        }

        /// <summary>
        /// True when a curve of this collection is the object the link source points at; the link
        /// source is then made visible.
        /// </summary>
        public bool VerifyObjectLink(IPcfObjectLinkSource objectLinkSource)
        {
            foreach (PcfPumpCurve pumpCurve in this)
            {
                // The first curve whose identity matches wins; with no match the link source is
                // left unchanged.
                if (pumpCurve.GetObjectIdentity().IsEquivalent(objectLinkSource.ObjectLink))
                {
                    objectLinkSource.Visible = true;
                    objectLinkSource.ShowHidden = false;
                    return true;
                }
            }
            return false;
        }

        public override string ObjectName { get { return "Pump Curves"; } }

        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfPumpCurve pumpCurve in this)
                {
                    pumpCurve.ToXml(XmlLib.AddChildElement(xElement, childElementName));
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
                // Cleared before the null check, so a null element leaves the collection empty
                // rather than unchanged.
                Clear();
                if (xElement == null)
                    return;
                XmlLib.InitObjectFromXmlElement(this, xElement);
                foreach (XmlElement xChild in xElement.SelectNodes(String.Format("./{0}", childElementName)))
                {
                    PcfPumpCurve pumpCurve = new PcfPumpCurve();
                    pumpCurve.FromXml(xChild);
                    this.Add(pumpCurve);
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
    }
}
