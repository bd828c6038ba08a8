/*
 * Holds the tunable settings of a pump performance calculation: a compression-type choice, a gas
 * density factor, three correction factors and a size/gap flag. ToXml and FromXml hand the object
 * to XmlLib, and any exception except MPPCalcException is wrapped in an MPPCalcException.
 * CompressionTypeApplied turns Auto into a concrete type by reading CompressionTypeGLR. That
 * property lacks the [Persist] attribute the other settable properties carry, so the caller must
 * set it before reading the applied type or building the text. MkText and MkTitledText render the
 * settings as tab-separated label/value lines.
 */
using System;
using System.Xml;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;


namespace ZennoRen.MPP.MPPCalc {
    // ------------------------------
    // INTERNAL CLASS MPPCalcParams
    // ------------------------------
    internal sealed class MPPCalcParams : PcfBase, IXmlIO {
        /// <summary>
        /// Auto defers the choice to CompressionTypeApplied, which decides from the GLR each time
        /// it is read.
        /// </summary>
        private MPPCompressionType m_CompressionType = MPPCompressionType.Auto;
        /// <summary>
        /// Starts at 0, so with Auto and no GLR assigned the applied type is Isothermal.
        /// </summary>
        private double m_CompressionTypeGLR;
        private double m_GasDensityFactor = 0.5;
        /// <summary>
        /// The three correction factors below all start at 1.
        /// </summary>
        private double m_TempCorrFactor = 1d;
        private double m_EetaCorrFactor = 1d;
        private double m_EcCorrFactor = 1d;
        private bool m_UseSizeGapFactor = true;

        // --------------------------
        // ctor
        // --------------------------
        public MPPCalcParams() {}
        
        // ---------------------
        // public properties
        // ---------------------
        [Persist]
        public MPPCompressionType CompressionType {
            get { return m_CompressionType; }
            set { m_CompressionType = value; }
        }

        public double CompressionTypeGLR {
            get { return m_CompressionTypeGLR; }
            set { m_CompressionTypeGLR = value; }
        }

        /// <summary>
        /// Only Auto is resolved; an explicit type is returned unchanged. The test is strict: GLR
        /// 20 gives Polytropic, while GLR exactly 15.0 gives Isothermal.
        /// </summary>
        public MPPCompressionType CompressionTypeApplied {
            get {
                if (CompressionType == MPPCompressionType.Auto) {
                    if (CompressionTypeGLR > 15.0) {
                        return MPPCompressionType.Polytropic;
                    } else {
                        return MPPCompressionType.Isothermal;
                    }
                } else {
                    return CompressionType;
                }
            }
        }

        [Persist]
        public double GasDensityFactor {
            get { return m_GasDensityFactor; }
            set { m_GasDensityFactor = value; }
        }

        [Persist]
        public double TempCorrFactor {
            get { return m_TempCorrFactor; }
            set { m_TempCorrFactor = value; }
        }

        [Persist]
        public double EetaCorrFactor {
            get { return m_EetaCorrFactor; }
            set { m_EetaCorrFactor = value; }
        }

        [Persist]
        public double EcCorrFactor {
            get { return m_EcCorrFactor; }
            set { m_EcCorrFactor = value; }
        }


        [Persist]
        public bool UseSizeGapFactor {
            get { return m_UseSizeGapFactor; }
            set { m_UseSizeGapFactor = value; }
        }

        // ------------------------
        // PUBLIC METHODS
        // ------------------------
        // ---------
        // IXmlIO
        // ---------
        public void ToXml(XmlElement xElement) {
            // An MPPCalcException is rethrown as is, and any other failure is wrapped, so callers
            // only need to catch MPPCalcException.
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (MPPCalcException) {
                throw;
            }
            catch (Exception exc) {
                throw new MPPCalcException(exc);
            }
        }

        public void FromXml(XmlElement xElement) {
            // A null element returns quietly and keeps the current values, the field defaults on a
            // new instance. ToXml has no such guard.
            if (xElement == null) return;
            
            try {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (MPPCalcException) {
                throw;
            }
            catch (Exception exc) {
                throw new MPPCalcException(exc);
            }
        }

        /// <summary>
        /// Builds one label-tab-value line per setting, joined by \r\n. Numbers use "#0.000" in the
        /// current culture, so 0.5 becomes "0.500". The "Compression Type Used" line appears only
        /// when the type is Auto.
        /// </summary>
        public string MkText(int tabCount) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(80);
            sb.AppendFormat("Gas Average Volume Factor \t{0}", GasDensityFactor.ToString("#0.000"));
            sb.AppendFormat("\r\nCompression Type \t{0}", CompressionType.ToString());
            if (CompressionType == MPPCompressionType.Auto) {
                sb.AppendFormat("\r\nCompression Type Used \t{0}", CompressionTypeApplied.ToString());
            }
            sb.AppendFormat("\r\nTemp.Correction Factor \t{0}", TempCorrFactor.ToString("#0.000"));
            sb.AppendFormat("\r\nEeta Correction Factor \t{0}", EetaCorrFactor.ToString("#0.000"));
            sb.AppendFormat("\r\nEc Correction Factor \t{0}", EcCorrFactor.ToString("#0.000"));
            if (UseSizeGapFactor) {
                sb.AppendFormat("\r\nUse Size/Gap Effect \t{0}", "ON");
            } else {
                sb.AppendFormat("\r\nUse Size/Gap Effect \t{0}", "OFF");
            }

            // A tabCount of 0 or 1 keeps the single tab. With 3, every tab, including those inside
            // labels, becomes three tabs.
            if (tabCount > 1) {
                string newTab = new string(Convert.ToChar("\t"), tabCount);
                return sb.ToString().Replace("\t", newTab);
            } else {
                return sb.ToString();
            }
        }

        /// <summary>
        /// Puts the title, a blank line and then the MkText body. When hotkeyText is set, the title
        /// first passes through GenLib.MkHotkeyText.
        /// </summary>
        public string MkTitledText(string title, bool hotkeyText, int tabCount) {
            if (hotkeyText) {
                return String.Format("{0}\r\n\r\n{1}", GenLib.MkHotkeyText(title), MkText(tabCount));
            } else {
                return String.Format("{0}\r\n\r\n{1}", title, MkText(tabCount));
            }
        }

    }
}
