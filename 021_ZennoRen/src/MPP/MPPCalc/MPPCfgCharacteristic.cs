/*
 * Holds one complete set of characteristic-calculation settings: five iso-parameter collections,
 * each tagged with its own MPPIsoParamType, and seven configuration objects, all created when the
 * instance is built. The properties hand out these same instances, so callers change settings by
 * editing them in place rather than replacing them. ToXml writes the object's own data through
 * XmlLib and then one named child element per member, and FromXml reads them back by the same
 * names. Any failure that is not already an MPPCalcException is wrapped in one.
 */
using System;
using System.Xml;
using ZennoRen.PCF.Common;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// Klasse zur Verwaltung der Berechnungsparametereinstellungen
    /// </summary>
    internal sealed class MPPCfgCharacteristic : PcfBase, IXmlIO
    {
        #region Attribute

        /// <summary>
        /// Each collection is given its MPPIsoParamType at construction and is never reassigned in
        /// this class, so the type tag stays fixed for the lifetime of the configuration.
        /// </summary>
        private MPPIsoParamCollection m_IsoParamsSpeed = new MPPIsoParamCollection(MPPIsoParamType.Speed);

        private MPPIsoParamCollection m_IsoParamsGLR = new MPPIsoParamCollection(MPPIsoParamType.GLR);

        private MPPIsoParamCollection m_IsoParamsInletPress = new MPPIsoParamCollection(MPPIsoParamType.InletPress);

        /// <summary>
        /// The minimum and maximum QT/QTR settings are kept in two separate collections with
        /// distinct type tags, and each has its own XML element.
        /// </summary>
        private MPPIsoParamCollection m_IsoParamsQTQTRMin = new MPPIsoParamCollection(MPPIsoParamType.QTQTRMin);

        private MPPIsoParamCollection m_IsoParamsQTQTRMax = new MPPIsoParamCollection(MPPIsoParamType.QTQTRMax);

        /// <summary>
        /// These configuration objects are built eagerly, so none of the getters below returns null
        /// and ToXml can call every member without null checks.
        /// </summary>
        private MPPCfgIsoPower m_CfgIsoPower = new MPPCfgIsoPower();

        private MPPCfgMaxPressPumpOutlet m_CfgMaxPressPumpOutlet = new MPPCfgMaxPressPumpOutlet();

        private MPPCfgMaxPowerPumpShaft m_CfgMaxPowerPumpShaft = new MPPCfgMaxPowerPumpShaft();

        private MPPCfgIsoTotVolFlow m_CfgIsoTotVolFlow = new MPPCfgIsoTotVolFlow();

        private MPPCfgMaxStagePressRise m_CfgMaxStagePressRise = new MPPCfgMaxStagePressRise();

        private MPPCfgPreviousCurveSet m_CfgPreviousCurveSet = new MPPCfgPreviousCurveSet();

        private MPPCfgCharParams m_CfgCharParams = new MPPCfgCharParams();

        #endregion Attribute

        //############################################################################################

        #region construction/destruction

        /// <summary>
        /// Konstruktor
        /// </summary>
        public MPPCfgCharacteristic()
        {
        }

        #endregion construction/destruction

        #region properties

        /// <summary>
        /// Iso-Drehzahlparameter. 
        /// </summary>
        public MPPIsoParamCollection IsoParamsSpeed
        {
            // Returns the shared instance, not a copy, so edits made by the caller change the data
            // that ToXml later writes.
            get
            {
                return m_IsoParamsSpeed;
            }
        }

        /// <summary>
        /// Iso-GLR-Parameter.
        /// </summary>
        public MPPIsoParamCollection IsoParamsGLR
        {
            get
            {
                return m_IsoParamsGLR;
            }
        }

        /// <summary>
        /// Iso-InletPress-Parameter.
        /// </summary>
        public MPPIsoParamCollection IsoParamsInletPress
        {
            get
            {
                return m_IsoParamsInletPress;
            }
        }

        /// <summary>
        /// Iso-QT/QTR-Parameter.
        /// </summary>
        public MPPIsoParamCollection IsoParamsQTQTRMin
        {
            get
            {
                return m_IsoParamsQTQTRMin;
            }
        }

        /// <summary>
        /// Iso-QT/QTR-Parameter.
        /// </summary>
        public MPPIsoParamCollection IsoParamsQTQTRMax
        {
            get
            {
                return m_IsoParamsQTQTRMax;
            }
        }

        /// <summary>
        /// Konfigurationseinstellungen IsoPower.
        /// </summary>
        public MPPCfgIsoPower CfgIsoPower
        {
            get
            {
                return m_CfgIsoPower;
            }
        }

        /// <summary>
        /// Konfigurationseinstellungen MaxPressPumpOutlet.
        /// </summary>
        public MPPCfgMaxPressPumpOutlet CfgMaxPressPumpOutlet
        {
            get
            {
                return m_CfgMaxPressPumpOutlet;
            }
        }

        /// <summary>
        /// Konfigurationseinstellungen MaxPowerPumpShaft.
        /// </summary>
        public MPPCfgMaxPowerPumpShaft CfgMaxPowerPumpShaft
        {
            get
            {
                return m_CfgMaxPowerPumpShaft;
            }
        }

        /// <summary>
        /// Konfigurationseinstellungen IsoTotVolFlow.
        /// </summary>
        public MPPCfgIsoTotVolFlow CfgIsoTotVolFlow
        {
            get
            {
                return m_CfgIsoTotVolFlow;
            }
        }

        /// <summary>
        /// Konfigurationseinstellungen MaxStagePressRise.
        /// </summary>
        public MPPCfgMaxStagePressRise CfgMaxStagePressRise
        {
            get
            {
                return m_CfgMaxStagePressRise;
            }
        }

        /// <summary>
        /// Konfigurationseinstellungen PreviousCurveSet.
        /// </summary>
        public MPPCfgPreviousCurveSet CfgPreviousCurveSet
        {
            get
            {
                return m_CfgPreviousCurveSet;
            }
        }

        /// <summary>
        /// Konfigurationseinstellungen CharParams.
        /// </summary>
        public MPPCfgCharParams CfgCharParams
        {
            get
            {
                return m_CfgCharParams;
            }
        }

        #endregion properties

        #region member methods

        /// <summary>
        /// Schreibt die Parameter in eine xml-Struktur.
        /// </summary>
        /// <param name="xElement">Das Element, für welches die XML-Repräsentation verlangt wird.</param>
        /// <exception cref="MPPCalcException">Fehler beim Schreiben der XML-Struktur.</exception>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // XmlLib writes the object's own data onto the element itself before any child
                // elements are appended under it.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // The child element names here must match the names FromXml looks up; renaming one
                // side alone breaks the round trip. "IsoParam" is passed to every collection, and
                // FromXml passes the same string.
                this.IsoParamsSpeed.ToXml(XmlLib.AddChildElement(xElement, "IsoParamsSpeed"), "IsoParam");
                this.IsoParamsGLR.ToXml(XmlLib.AddChildElement(xElement, "IsoParamsGLR"), "IsoParam");
                this.IsoParamsInletPress.ToXml(XmlLib.AddChildElement(xElement, "IsoParamsInletPress"), "IsoParam");
                this.IsoParamsQTQTRMin.ToXml(XmlLib.AddChildElement(xElement, "IsoParamsQTQTRMin"), "IsoParam");
                this.IsoParamsQTQTRMax.ToXml(XmlLib.AddChildElement(xElement, "IsoParamsQTQTRMax"), "IsoParam");
                // Configuration objects take only their container element, unlike the collections,
                // which also receive the "IsoParam" name.
                this.CfgIsoPower.ToXml(XmlLib.AddChildElement(xElement, "CfgIsoPower"));
                this.CfgMaxPressPumpOutlet.ToXml(XmlLib.AddChildElement(xElement, "CfgMaxPressPumpOutlet"));
                this.CfgMaxPowerPumpShaft.ToXml(XmlLib.AddChildElement(xElement, "CfgMaxPowerPumpShaft"));
                this.CfgIsoTotVolFlow.ToXml(XmlLib.AddChildElement(xElement, "CfgIsoTotVolFlow"));
                this.CfgMaxStagePressRise.ToXml(XmlLib.AddChildElement(xElement, "CfgMaxStagePressRise"));
                this.CfgPreviousCurveSet.ToXml(XmlLib.AddChildElement(xElement, "CfgPreviousCurveSet"));
                this.CfgCharParams.ToXml(XmlLib.AddChildElement(xElement, "CfgCharParams"));
            }
            catch (MPPCalcException)
            {
                // Exceptions that are already MPPCalcException are rethrown unchanged so they are
                // not wrapped a second time by the general handler below.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, from XmlLib or from a member's ToXml, is wrapped so that
                // callers only have to handle MPPCalcException.
                throw new MPPCalcException(ex);
            }
        }

        /// <summary>
        /// Initialisiert die Parameter von der xml-Struktur.
        /// </summary>
        /// <param name="xElement">Das Element, für das die XML-Repräsentation erstellt wird.</param>
        /// <exception cref="MPPCalcException">Fehler beim Lesen der XML-Struktur.</exception>
        public void FromXml(XmlElement xElement)
        {
            // With a null element the method does nothing and no exception is raised, so the
            // object keeps whatever values it held before.
            if (xElement != null)
            {
                try
                {
                    // The object's own data is read first, then each member is filled from its
                    // child element in the same order ToXml wrote them.
                    XmlLib.InitObjectFromXmlElement(this, xElement);

                    // Each lookup uses the same child name that ToXml writes. What reaches the
                    // member when an element is absent depends on XmlLib.GetChildElement and on
                    // that member's FromXml.
                    this.IsoParamsSpeed.FromXml(XmlLib.GetChildElement(xElement, "IsoParamsSpeed"), "IsoParam");
                    this.IsoParamsGLR.FromXml(XmlLib.GetChildElement(xElement, "IsoParamsGLR"), "IsoParam");
                    this.IsoParamsInletPress.FromXml(XmlLib.GetChildElement(xElement, "IsoParamsInletPress"), "IsoParam");
                    this.IsoParamsQTQTRMin.FromXml(XmlLib.GetChildElement(xElement, "IsoParamsQTQTRMin"), "IsoParam");
                    this.IsoParamsQTQTRMax.FromXml(XmlLib.GetChildElement(xElement, "IsoParamsQTQTRMax"), "IsoParam");
                    // Members are loaded one after another into the existing instances. If a later
                    // member throws, the earlier ones have already been overwritten, so the object
                    // can be left partly loaded.
                    this.CfgIsoPower.FromXml(XmlLib.GetChildElement(xElement, "CfgIsoPower"));
                    this.CfgMaxPressPumpOutlet.FromXml(XmlLib.GetChildElement(xElement, "CfgMaxPressPumpOutlet"));
                    this.CfgMaxPowerPumpShaft.FromXml(XmlLib.GetChildElement(xElement, "CfgMaxPowerPumpShaft"));
                    this.CfgIsoTotVolFlow.FromXml(XmlLib.GetChildElement(xElement, "CfgIsoTotVolFlow"));
                    this.CfgMaxStagePressRise.FromXml(XmlLib.GetChildElement(xElement, "CfgMaxStagePressRise"));
                    this.CfgPreviousCurveSet.FromXml(XmlLib.GetChildElement(xElement, "CfgPreviousCurveSet"));
                    this.CfgCharParams.FromXml(XmlLib.GetChildElement(xElement, "CfgCharParams"));
                }
                catch (MPPCalcException)
                {
                    // This keeps the same rule as ToXml: an MPPCalcException raised inside a
                    // member's FromXml passes through unchanged.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other exception raised while reading is wrapped in MPPCalcException, as
                    // the exception documentation for this method states.
                    throw new MPPCalcException(ex);
                }
            }
        }

        #endregion member methods
    } // class MPPCfgCharacteristic
} // namespace 
