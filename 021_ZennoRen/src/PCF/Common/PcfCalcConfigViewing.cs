/*
 * Settings for the Viewing calculation mode: the selected calculation case and a collection of
 * curve-set settings, both round-tripped through XML. FromXml and ToXml first handle the object's
 * own persisted attributes through XmlLib and then the CalcConfigCurveSets child element, whose
 * children are named CalcConfigCurveSet. Errors other than PcfSystemException are wrapped in one,
 * and a PcfSystemException is rethrown as is so it is never wrapped twice.
 */
namespace ZennoRen.PCF.Common
{
    using global::ZennoRen.NLib.Common;
    using System;
    using System.Xml;

    internal class PcfCalcConfigViewing : IXmlIO
    {
        private PcfCalculationCase m_SelectedCalculationCase;
        private PcfCalcConfigCurveSetCollection m_CalcConfigCurveSets = new PcfCalcConfigCurveSetCollection();

        public void FromXml(XmlElement xElement)
        {
            // A null element leaves the current values untouched.
            if (xElement != null)
            {
                try
                {
                    XmlLib.InitObjectFromXmlElement(this, xElement);
                    this.CalcConfigCurveSets.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigCurveSets"), "CalcConfigCurveSet");
                }
                catch (PcfSystemException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    throw new PcfSystemException(exception);
                }
            }
        }

        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                this.CalcConfigCurveSets.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigCurveSets"), "CalcConfigCurveSet");
            }
            catch (PcfSystemException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new PcfSystemException(exception);
            }
        }

        public PcfCalcConfigCurveSetCollection CalcConfigCurveSets
        {
            get
            {
                return this.m_CalcConfigCurveSets;
            }
            set
            {
                this.m_CalcConfigCurveSets = value;
            }
        }

        public PcfCalculationMode CalculationMode
        {
            get
            {
                // Fixed to Viewing, so every case assigned to SelectedCalculationCase is checked
                // against that mode.
                return PcfCalculationMode.Viewing;
            }
        }

        [Persist(IsXmlAttribute=true)]
        public PcfCalculationCase SelectedCalculationCase
        {
            get
            {
                return this.m_SelectedCalculationCase;
            }
            set
            {
                // The check runs before the field is written, so if it throws, the previous case
                // stays in place.
                PcfCalcConfig.VerifyCalculationCase(value, this.CalculationMode);
                this.m_SelectedCalculationCase = value;
            }
        }
    }
}
