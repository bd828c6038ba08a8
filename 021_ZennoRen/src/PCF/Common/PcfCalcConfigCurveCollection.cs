using System;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// PcfCalcConfigCurveCollection.
    /// </summary>
    internal class PcfCalcConfigCurveCollection : PcfBaseCollection<PcfCalcConfigCurve>, IXmlIOCollection
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PcfCalcConfigCurveCollection()
        {
        }


        /// <summary>
        /// Determines whether specified CurveType exists in the collection.
        /// </summary>
        /// <param name="curveType">curveType.</param>
        /// <returns>true/false.</returns>
        public bool CurveTypeExist(PcfPumpCurveType curveType)
        {
            // This is a linear search that stops at the first match. Duplicate curve types are
            // allowed, and this only reports whether one exists.
            foreach (PcfCalcConfigCurve curveDef in this)
            {
                if (curveDef.CurveType == curveType)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether specified PumpCurveName exists in the collection.
        /// </summary>
        /// <param name="pumpCurveName">pumpCurveName.</param>
        /// <returns>true/false.</returns>
        public bool PumpCurveNameExist(string pumpCurveName)
        {
            foreach (PcfCalcConfigCurve curveDef in this)
            {
                // The name comparison is ordinal-style culture comparison with case sensitivity.
                // Two null names also count as equal.
                if (string.Compare(curveDef.PumpCurveName, pumpCurveName) == 0)
                    return true;
            }
            return false;
        }



        #region IXmlIOCollection METHODS

        /// <summary>
        /// Writes this PcfCalcConfigCurveCollection instance to the specified xElement.
        /// </summary>
        /// <param name="xElement">Parent xElement.</param>
        /// <param name="childElementName">Child element name.</param>
        /// <exception cref="System.ArgumentNullException">xElement or childElementName is null.</exception>
        /// <exception cref="System.ArgumentException">xElement.OwnerDocument is null or childElementName is empty.</exception>
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Collection-level [Persist] properties are written onto the parent element
                // itself. Each curve then gets its own child element, in collection order.
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfCalcConfigCurve curveDef in this)
                {
                    curveDef.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch(PcfPumpException){ throw; }
            catch(Exception e)     { throw new PcfPumpException(e); }
        }


        /// <summary>
        /// Reads this PcfCalcConfigCurveCollection instance from the specified xElement.
        /// </summary>
        /// <param name="xElement">Parent xElement.</param>
        /// <param name="childElementName">Child element name.</param>
        /// <exception cref="System.ArgumentNullException">xElement or childElementName is null.</exception>
        /// <exception cref="System.ArgumentException">xElement.OwnerDocument is null or childElementName is empty.</exception>
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing comes first, so a null element or a failed read never leaves old
                // entries mixed with new ones.
                this.Clear();
                if (xElement == null)
                    return;
                    
                XmlLib.InitObjectFromXmlElement(this, xElement);
                // Only direct children with the given name are read, in document order, so the
                // saved order is restored.
                foreach (XmlElement childElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // Each curve starts as None and takes its real CurveType from its own element.
                    PcfCalcConfigCurve curveDef = new PcfCalcConfigCurve(PcfPumpCurveType.None);
                    curveDef.FromXml(childElement);
                    this.Add(curveDef);
                }
            }
            catch(PcfPumpException){ throw; }
            catch(Exception e)     { throw new PcfPumpException(e); }
        }
        #endregion
    }
}
