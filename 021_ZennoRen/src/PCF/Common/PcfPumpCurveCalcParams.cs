/*
 * Holds two scaling factors and two shifts, one pair for X and one for Y, as persisted settings.
 * XmlLib reads and writes the four [Persist] properties through reflection. Failures in either
 * direction surface as PcfPumpException.
 */
namespace ZennoRen.PCF.Common {
    using System;
    using System.Xml;

    using ZennoRen.NLib.Common;
    

    internal class PcfPumpCurveCalcParams : PcfBase, IXmlIO {

    #region Construktor
        public PcfPumpCurveCalcParams() {
        }
    #endregion Construktor

    #region Members
        /// <summary>
        /// The factors start at 1.0. The shifts start at zero as unassigned doubles, so a fresh
        /// instance or an element missing these values keeps exactly these numbers.
        /// </summary>
        double m_XCalcFactor = 1.0;
        double m_YCalcFactor = 1.0;

        double m_XCalcShift;
        double m_YCalcShift;
       
    #endregion Members

    #region Properties
        
       [Persist]
       public double XCalcFactor {
            get { return m_XCalcFactor; }
            set { m_XCalcFactor = value;}
        }

       [Persist]
       public double YCalcFactor {
            get { return m_YCalcFactor; }
            set { m_YCalcFactor = value;}
        }

        [Persist]
        public double XCalcShift {
            get { return m_XCalcShift; }
            set { m_XCalcShift = value; }
        }

        [Persist]
        public double YCalcShift {
            get { return m_YCalcShift; }
            set { m_YCalcShift = value; }
        }

    #endregion Properties
        #region IXmlIO-Impl
        /// <summary>
        /// A PcfPumpException is rethrown unchanged so it is not wrapped a second time. Any other
        /// failure from XmlLib is wrapped in a PcfPumpException.
        /// </summary>
        public void ToXml(XmlElement xElement) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (PcfPumpException) {throw;}
            catch (Exception ex){
                throw new PcfPumpException(ex);
            }
        }

        public void FromXml(XmlElement xElement) {
            // A missing element is not an error. The method returns and every current value is
            // left as it was.
            if (xElement == null) return;
            try {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (PcfPumpException) {throw;}
            catch (Exception ex){
                throw new PcfPumpException(ex);
            }
        }
        #endregion IXmlIO-Impl
    }
}
