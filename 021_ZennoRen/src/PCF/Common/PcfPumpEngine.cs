/*
 * Aggregates one pump's parts: general info, balance piston, inlet and outlet casings, stage
 * series and stages. It also holds two persisted strings, an application info and a pump name. The
 * part objects are created with the engine and exposed through getter-only properties, so loading
 * fills them in place instead of replacing them. ToXml and FromXml write the engine's own
 * [Persist] values through XmlLib, then hand each part a child element with a fixed name. Any
 * non-PcfSystemException failure is wrapped in PcfSystemException.
 */
namespace ZennoRen.PCF.Common {
    using System;
    using System.Xml;

    using ZennoRen.NLib.Common;
    

    internal class PcfPumpEngine : PcfBase, IXmlIO {

    #region Construktor
        public PcfPumpEngine(string applicationInfo) {
            ApplicationInfo = applicationInfo;
        }
    #endregion Construktor

    #region Members
        /// <summary>
        /// Both strings start empty, so the Length checks in FromXml work on a fresh instance.
        /// </summary>
        string m_ApplicationInfo = "";
        string m_PumpName        = "";

        PcfPumpGeneralInfo              m_GeneralInfo      = new PcfPumpGeneralInfo();
        PcfBalancePiston                m_BalancePiston    = new PcfBalancePiston();
        PcfPumpCasing                   m_InletCasing      = new PcfPumpCasing(PcfPumpCasingType.Inlet);
        PcfPumpCasing                   m_OutletCasing     = new PcfPumpCasing(PcfPumpCasingType.Outlet);
        

        PcfPumpStageSerieCollection     m_PumpStageSeries  = new PcfPumpStageSerieCollection();
        PcfPumpStageCollection          m_PumpStages       = new PcfPumpStageCollection();

    #endregion Members

    #region Properties
        [Persist(WriteEmptyValue=true)]
        public string ApplicationInfo {
            get { return m_ApplicationInfo; }
            set { m_ApplicationInfo = value;}
        }

        [Persist(IsXmlAttribute=true, WriteEmptyValue=true)]
        public string PumpName {
            get { return m_PumpName; }
            set { m_PumpName = value;}
        }

        public PcfPumpGeneralInfo GeneralInfo {
            get { return m_GeneralInfo; }
        }

        public PcfBalancePiston BalancePiston {
            get { return m_BalancePiston; }
        }

        public PcfPumpCasing InletCasing {
            get { return m_InletCasing; }
        }

        public PcfPumpCasing OutletCasing {
            get { return m_OutletCasing; }
        }

        public PcfPumpStageSerieCollection PumpStageSeries {
            get { return m_PumpStageSeries; }
        }

        public PcfPumpStageCollection PumpStages {
            get { return m_PumpStages; }
        }

        /// <summary>
        /// Returns null instead of throwing when the stage collection is empty.
        /// </summary>
        public PcfPumpStage FirstPumpStage {
            get { return PumpStages.Count > 0 ? PumpStages[0] : null;}
        }

    #endregion Properties


    #region General-Methods

        /// <summary>
        /// Scales each stage's HydraulicLength by d2, and the correction is added once per stage.
        /// For example, stages of 0.5 and 0.7 with d2 = 0.2 and correction = 0.01 give 0.11 + 0.15
        /// = 0.26. No stages gives 0.
        /// </summary>
        public double GetHydraulicLength(double d2, double correction) {
            double hydLength = 0;
            foreach(PcfPumpStage st in PumpStages) {
                hydLength += st.HydraulicLength * d2 + correction; 
            }
            return hydLength;
        }

        #region IXmlIO-Impl
        public void ToXml(XmlElement xElement) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                // The child element names written here must match those that FromXml looks up, or
                // the parts cannot be found again on load.
                GeneralInfo.ToXml(XmlLib.AddChildElement(xElement,    "GeneralInfo"));
                BalancePiston.ToXml(XmlLib.AddChildElement(xElement,  "BalancePiston"));
                InletCasing.ToXml(XmlLib.AddChildElement(xElement,    "InletCasing"));
                OutletCasing.ToXml(XmlLib.AddChildElement(xElement,   "OutletCasing"));

                // The second argument names the element used for each item inside the
                // "PumpStageSeries" container.
                PumpStageSeries.ToXml(XmlLib.AddChildElement(xElement, "PumpStageSeries"), "PumpStageSerie");
            }
            catch (PcfSystemException) {throw;}
            catch (Exception ex){
                throw new PcfSystemException(ex);
            }
        }

        public void FromXml(XmlElement xElement) {
            if (xElement == null) return;
            try {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                
                // An empty application info after loading is replaced by the one from PcfSystem.
                if (ApplicationInfo.Length == 0)
                    ApplicationInfo = PcfSystem.ApplicationInfo;

                GeneralInfo.FromXml(XmlLib.GetChildElement(xElement,    "GeneralInfo"));
                BalancePiston.FromXml(XmlLib.GetChildElement(xElement,  "BalancePiston"));
                InletCasing.FromXml(XmlLib.GetChildElement(xElement,    "InletCasing"));
                OutletCasing.FromXml(XmlLib.GetChildElement(xElement,   "OutletCasing"));

                PumpStageSeries.FromXml(XmlLib.GetChildElement(xElement, "PumpStageSeries"), "PumpStageSerie");

                // Guarantees a non-empty name after loading, since an empty name is replaced by
                // "NoPumpName".
                if (PumpName.Length == 0) PumpName = "NoPumpName";
            }
            catch (PcfSystemException) {throw;}
            catch (Exception ex){
                throw new PcfSystemException(ex);
            }
        }
        #endregion IXmlIO-Impl

    #endregion General-Methods
    }
}
