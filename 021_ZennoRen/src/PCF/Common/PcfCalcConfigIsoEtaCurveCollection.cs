/*
 * Holds the iso-efficiency curves of a calculation config. They can be sorted by their
 * iso-efficiency value and written to or read from XML as one child element per curve.
 */
using System;
using System.Linq.Expressions;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    //==================================================================================================================
    /// <summary>
    /// Used for Pump Performance Calculation (PPC)
    /// </summary>
    internal class PcfCalcConfigIsoEtaCurveCollection : PcfBaseCollection<PcfCalcConfigIsoEtaCurve>, IXmlIOCollection
    {
        //--------------------
        // Constructors
        //
        //
        // Default
        //
        public PcfCalcConfigIsoEtaCurveCollection()
        {
        }


        //--------------------
        // Public Methods
        //
        //
        // Sort_ByIsoEtaValue()
        //
        public void Sort_ByIsoEtaValue(bool ascending)
        {
            // The property name comes from the lambda, so renaming IsoEtaValueBU keeps the sort
            // key correct. The base Sort does the ordering, in the direction the caller gives.
            base.Sort(LinqLib.GetName<PcfCalcConfigIsoEtaCurve>(p => p.IsoEtaValueBU), ascending);
        }


        
        //--------------------
        // Implementation of IXmlIOCollection 
        //
        //
        // ToXml()
        //
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // The collection's own persisted members are written onto the parent element
                // before any item child elements are added.
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfCalcConfigIsoEtaCurve pcfCalcConfigIsoEtaCurve in this)
                {
                    pcfCalcConfigIsoEtaCurve.ToXml(XmlLib.AddChildElement(xElement, childElementName));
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

        //
        // FromXml()
        //
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing before the null check means a null element always leaves the collection
                // empty.
                Clear();

                if (xElement == null)
                {
                    return;
                }
                XmlLib.InitObjectFromXmlElement(this, xElement);
                // Only direct children with the given name are read; deeper or differently named
                // elements are ignored.
                foreach (XmlElement xmlElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // Each curve is built empty, filled by its own FromXml and then added, so XML
                    // order becomes collection order.
                    PcfCalcConfigIsoEtaCurve pcfCalcConfigIsoEtaCurve = new PcfCalcConfigIsoEtaCurve();
                    pcfCalcConfigIsoEtaCurve.FromXml(xmlElement);

                    Add(pcfCalcConfigIsoEtaCurve);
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
