/*
 * Holds one pump performance calculation: an MPPCalcConfig and a PcfPumpEngine created together in
 * the constructor, plus a chart, flow calculator and layout sheet attached later, and moves the
 * set to and from XML files, strings and streams. ApplicationInfo is shared state, and its setter
 * pushes the value into the config, engine and chart when they exist. FromXmlFile rewrites version
 * 1.01 files with ConvertToObjectModel2 before loading them. The static OpenFrom and SaveToFile
 * helpers wrap loading and saving and keep DataProviderType and FileSpec in step with where the
 * data came from. CheckCalculationConditions picks and validates the reference operating point
 * before a calculation.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZennoRen.NLib.Common;

using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
    ////////////////////////////////////////////////////
    /// Class: MPPPerformanceCalc
    ////////////////////////////////////////////////////
    internal class MPPPerformanceCalculation : PcfBase, IXmlIO, IXmlIOStorage
    {
        /// <summary>
        /// Pipe-separated root element names accepted on read; ToXmlFile and ToXmlString always
        /// write CurrentRootElementName.
        /// </summary>
        public const string SupportedRootElementNameList = "MPPEngineFile|MPPPerformanceCalculation";
        public const string CurrentRootElementName = "MPPPerformanceCalculation";

        /// <summary>
        /// Versions accepted on read. Only 1.01 triggers the ConvertToObjectModel2 rewrite in
        /// FromXmlFile, while writing always stamps CurrentFileVersion.
        /// </summary>
        public const string SupportedFileVersionList = "1.01|2.01";
        public const string CurrentFileVersion = "2.01";

        #region Type Definitions
        #endregion Type Definitions
        #region Properties
        ///////////////////////////////////////

        /////////////////////////////
        // Characteristic Type
        private MPPCharacteristicType m_CharacteristicType;
        public MPPCharacteristicType CharacteristicType
        {
            get { return m_CharacteristicType; }
            set { m_CharacteristicType = value; }
        }

        /////////////////////////////
        // Data Source Type
        private PcfDataProviderType m_DataProviderType = PcfDataProviderType.NewData;
        public PcfDataProviderType DataProviderType
        {
            get { return m_DataProviderType; }
            set
            {
                m_DataProviderType = value;
            }
        }

        /////////////////////////////
        // File Spec
        private String m_FileSpec = "";
        public String FileSpec
        {
            get { return m_FileSpec; }
            set { m_FileSpec = value; }
        }


        /////////////////////////////
        // Error handling
        private ErrorInfo m_ErrInfo = new ErrorInfo();
        public ErrorInfo ErrInfo
        {
            get { return m_ErrInfo; }
        }


        /////////////////////////////
        // Application Info

        private string m_ApplicationInfo = "";
        /// <summary>
        /// Persisted even when empty. Setting it forwards the value to CalcConfig, PumpEngine and
        /// Ppc, skipping whichever is still null. A Ppc attached later through SetPpc therefore
        /// does not receive the current value until ApplicationInfo is set again.
        /// </summary>
        [Persist(WriteEmptyValue=true)]
        public string ApplicationInfo
        {
            get { return m_ApplicationInfo; }
            set
            {
                m_ApplicationInfo = value;
                if (CalcConfig != null)
                    CalcConfig.ApplicationInfo = value;
                if (PumpEngine != null)
                    PumpEngine.ApplicationInfo = value;
                if (Ppc != null)
                    Ppc.ApplicationInfo = value;
            }
        }

        /////////////////////////////
        /// Last Edit Info
        private String m_LastEditDateString = "";
        [Persist(WriteEmptyValue=true)]
        public String LastEditDateString
        {
            get { return m_LastEditDateString; }
            set { m_LastEditDateString = value; }
        }

        private String m_LastEditUserName = "";
        [Persist(WriteEmptyValue=true)]
        public String LastEditUserName
        {
            get { return m_LastEditUserName; }
            set { m_LastEditUserName = value; }
        }

        private String m_LastEditComputerName = "";
        [Persist(WriteEmptyValue=true)]
        public String LastEditComputerName
        {
            get { return m_LastEditComputerName; }
            set { m_LastEditComputerName = value; }
        }

        /// <summary>
        /// Joins the three edit fields with " / " behind a leading space. An empty date becomes
        /// "(unknown)" and an empty user or computer name becomes "unknown", so three empty fields
        /// give " (unknown) / unknown / unknown".
        /// </summary>
        public String LastEditInfo
        {
            get 
            {
                return string.Format(" {0} / {1} / {2}",
                    LastEditDateString.Length > 0 ? LastEditDateString : "(unknown)",
                    LastEditUserName.Length > 0 ? LastEditUserName : "unknown",
                    LastEditComputerName.Length > 0 ? LastEditComputerName : "unknown" );
            }
        }

        ///////////////////////////////////////
        // Main Calc Config
        private MPPCalcConfig m_CalcConfig;
        public MPPCalcConfig CalcConfig { get { return m_CalcConfig; } }

        /////////////////////////////
        // Main Pump Engine
        private PcfPumpEngine m_PumpEngine;
        public PcfPumpEngine PumpEngine { get { return m_PumpEngine; } }

        /////////////////////////////
        // Ppc
        private PcfPumpPerformanceChart m_Ppc;
        public PcfPumpPerformanceChart Ppc { get { return m_Ppc; } }
        /// <summary>
        /// Attaches the chart without passing it the current ApplicationInfo (see the
        /// ApplicationInfo setter).
        /// </summary>
        public void SetPpc(PcfPumpPerformanceChart ppc)
        {
            m_Ppc = ppc;
        }


        /////////////////////////////
        // FlowCalculator
        private IMPPFlowCalculator m_IFlowCalculator;

        public IMPPFlowCalculator IFlowCalculator
        {
            get { return m_IFlowCalculator; }
            set { m_IFlowCalculator = value; }
        }

        /////////////////////////////
        // Operation Point List
        private MPPEngineOpPointCollection m_SpecificCurveOpPoints = new MPPEngineOpPointCollection();
        /// <summary>
        /// during curve calculation contains calculated op points with volume flow and pressure rise specified in GUI
        /// </summary>
        public MPPEngineOpPointCollection SpecificCurveOpPoints
        {
            get { return m_SpecificCurveOpPoints; }
        }

        /////////////////////////////
        // Layout
        private CanvasSheet m_CanvasSheet;
        public CanvasSheet CanvasSheet
        {
            get { return m_CanvasSheet; }
        }
        public void SetCanvasSheet(CanvasSheet canvasSheet)
        {
            m_CanvasSheet = canvasSheet;
        }

        #endregion Properties
        ////////////////////////////////////////////////////
        /// Constructor
        public MPPPerformanceCalculation(
            String applicationInfo)
        {
            // set Application Info - which descends lots of other objects
            ApplicationInfo = applicationInfo;

            // create embedded objects
            m_CalcConfig = new MPPCalcConfig(applicationInfo);
            // ApplicationInfo was assigned above while m_CalcConfig and m_PumpEngine were still
            // null, so the setter reached neither of them. Each gets applicationInfo through its
            // own constructor here instead; moving the assignment below these lines would also
            // push the value into them.
            m_PumpEngine = new PcfPumpEngine(applicationInfo);
        }

        #region Program Entry Checks and Adjustments

        /// <summary>
        /// Chooses the reference operating point for the current SoftwareOperationMode and
        /// CharacteristicType and stores its CloneWithOpData result, typed CurveOpPoint, in
        /// CalcConfig.ReferenceEngineOpPoint. It then checks the LiquidFlowGLR point. Returns false
        /// with a message in errInfo for an unknown mode or type, a missing required op point, or a
        /// LiquidFlowGLR point that fails a check.
        /// </summary>
        public bool CheckCalculationConditions(ErrorInfo errInfo)
        {
            // OpLiquidFlowGLR ist auch in jeden Fall der aktuelle Betriebspunkt für die Berechnung 
            // (bzw. der Bezugspunkt für die Iso-Berechnung)
            MPPEngineOpPoint refOp = CalcConfig.EngineOpPoints.Find(MPPOpPointType.LiquidFlowGLR);
            // opPowerPressRise ist auch in jeden Fall der aktuelle Betriebspunkt für die Berechnung
            // (bzw. der Bezugspunkt für die Iso-Berechnung)
            MPPEngineOpPoint opPowerPressRise = CalcConfig.EngineOpPoints.Find(MPPOpPointType.PowerPressRise);

            // Cleared first so that an early return for a mode, type or missing op point leaves no
            // reference from a previous call. The checks further down run after the assignment, so
            // when they fail the new reference stays set even though false is returned.
            CalcConfig.ReferenceEngineOpPoint = null;

            // Layout and CharViewer use the LiquidFlowGLR point for all three iso characteristic
            // types.
            if (MPPSystem.SoftwareOperationMode == MPPSoftwareOperationMode.Layout ||
                MPPSystem.SoftwareOperationMode == MPPSoftwareOperationMode.CharViewer)
            {
                switch (CharacteristicType)
                {
                    case MPPCharacteristicType.IsoGLR:
                    case MPPCharacteristicType.IsoSpeed:
                    case MPPCharacteristicType.IsoInletPress:
                        if (refOp == null)
                        {
                            errInfo.AddError("Cannot get reference to opLiquidFlowGLR for SoftwareOperationMode = {0} and CharacteristicType = {1}",
                                MPPSystem.SoftwareOperationMode, CharacteristicType);
                            return false;
                        }
                        CalcConfig.ReferenceEngineOpPoint = refOp.CloneWithOpData(MPPOpPointType.CurveOpPoint);
                        break;
                    default:
                        errInfo.AddError("Unknown CharacteristicType = {0}", CharacteristicType);
                        return false;
                }
            }
            else if (MPPSystem.SoftwareOperationMode == MPPSoftwareOperationMode.Monitoring)
            {
                // In Monitoring, IsoGLR takes its reference from the PowerPressRise point instead;
                // IsoSpeed and IsoInletPress still use LiquidFlowGLR.
                switch (CharacteristicType)
                {
                    case MPPCharacteristicType.IsoGLR:
                        if (opPowerPressRise == null)
                        {
                            errInfo.AddError("Cannot get reference to opPowerPressRise for SoftwareOperationMode = {0} and CharacteristicType = {1}",
                                MPPSystem.SoftwareOperationMode, CharacteristicType);
                            return false;
                        }
                        CalcConfig.ReferenceEngineOpPoint = opPowerPressRise.CloneWithOpData(MPPOpPointType.CurveOpPoint);
                        break;
                    case MPPCharacteristicType.IsoSpeed:
                    case MPPCharacteristicType.IsoInletPress:
                        if (refOp == null)
                        {
                            errInfo.AddError("Cannot get reference to opLiquidFlowGLR for SoftwareOperationMode = {0} and CharacteristicType = {1}",
                                MPPSystem.SoftwareOperationMode, CharacteristicType);
                            return false;
                        }
                        CalcConfig.ReferenceEngineOpPoint = refOp.CloneWithOpData(MPPOpPointType.CurveOpPoint);
                        break;
                    default:
                        errInfo.AddError("Unknown CharacteristicType = {0}", CharacteristicType);
                        return false;
                }
            }
            else
            {
                errInfo.AddError("Unknown SoftwareOperationMode = {0}", MPPSystem.SoftwareOperationMode);
                return false;
            }

            // These checks run whenever the LiquidFlowGLR point exists, also in the Monitoring
            // IsoGLR case where it was not the reference. When the point is missing they are
            // skipped and the method succeeds.
            if (refOp != null)
            {
                if (refOp.PumpSpeed <= 0.0)
                {
                    errInfo.AddError("opLiquidFlowGLR.PumpSpeed <= 0.0");
                    return false;
                }
                // Rejects an inlet GLR at or above MPPThermoDyn.TemperatureRiseInfinity (10000.0).
                if (refOp.GLRInlet >= MPPThermoDyn.TemperatureRiseInfinity)
                {
                    errInfo.AddError("opLiquidFlowGLR.GLRInlet >= {0}.", MPPThermoDyn.TemperatureRiseInfinity);
                    return false;
                }
                // Gas flow with no liquid flow is rejected, while zero gas together with zero
                // liquid passes this check.
                if (refOp.VolFlowLiquidInlet <= 0.0 && refOp.VolFlowGasInlet > 0)
                {
                    errInfo.AddError("opLiquidFlowGLR.VolFlowLiquidInlet = 0.0 but opLiquidFlowGLR.VolFlowGasInlet > 0.0.");
                    return false;
                }
                if (refOp.GLRInlet >= MPPThermoDyn.TemperatureRiseInfinity)
                {
                    errInfo.AddError("opLiquidFlowGLR.GLRInlet >= {0}.", MPPThermoDyn.TemperatureRiseInfinity);
                    return false;
                }
            }

            return true;
        }

        #endregion Program Entry Checks and Adjustments

        #region IXmlIO Members
        /// <summary>
        /// Writes this object's persisted properties onto xElement, then CalcConfig and PumpEngine
        /// as child elements under those names, which FromXml reads back by the same names. An
        /// MPPCalcException passes through unchanged and any other exception is wrapped in one, so
        /// callers see a single exception type.
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                CalcConfig.ToXml(XmlLib.AddChildElement(xElement, "CalcConfig"));
                PumpEngine.ToXml(XmlLib.AddChildElement(xElement, "PumpEngine"));
            }
            catch (MPPCalcException)
            {
                throw;
            }
            catch (Exception x)
            {
                throw new MPPCalcException(x);
            }
        }

        /// <summary>
        /// A null element is ignored and leaves the object as it is. After the properties load, an
        /// empty ApplicationInfo is replaced by PcfSystem.ApplicationInfo through the setter, which
        /// also pushes it into the config and engine before they read their own child elements.
        /// Exceptions are handled as in ToXml.
        /// </summary>
        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
                return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                if (ApplicationInfo.Length == 0)
                    ApplicationInfo = PcfSystem.ApplicationInfo;
                CalcConfig.FromXml(XmlLib.GetChildElement(xElement, "CalcConfig"));
                PumpEngine.FromXml(XmlLib.GetChildElement(xElement, "PumpEngine"));
            }
            catch (MPPCalcException)
            {
                throw;
            }
            catch (Exception x)
            {
                throw new MPPCalcException(x);
            }
        }

        /// <summary>
        /// Overwrites ApplicationInfo with PcfSystem.ApplicationInfo, also forwarding it to the
        /// children, so the written file carries the running application's value. The file is
        /// written as UTF-16 under CurrentRootElementName and CurrentFileVersion.
        /// </summary>
        public bool ToXmlFile(String fileSpec, bool saveCompressed, ErrorInfo errInfo)
        {
            ApplicationInfo = PcfSystem.ApplicationInfo;

            return XmlLib.ToXmlFile(this, fileSpec, CurrentRootElementName, "UTF-16", CurrentFileVersion, saveCompressed, errInfo);
        }

        /// <summary>
        /// Opens the file, checks it against the supported roots and versions, and returns false if
        /// that fails. Exceptions from the 1.01 conversion go into errInfo (when given) and make
        /// the method return false. Exceptions from FromXml itself are not caught here and
        /// propagate as MPPCalcException.
        /// </summary>
        public bool FromXmlFile(String fileSpec, ErrorInfo errInfo)
        {
            XmlDocument openXmlDoc = XmlLib.OpenXmlDoc_File(fileSpec, SupportedRootElementNameList,
                                                                  SupportedFileVersionList, "",
                                                                  true, errInfo);
            if (openXmlDoc == null)
                return false;

            string fileVersion = XmlLib.GetElementAttrValue(openXmlDoc.DocumentElement, "FileVersion", "");
            if (string.Compare(fileVersion, "1.01") == 0)
            {
                try
                {
                    openXmlDoc = ConvertToObjectModel2(openXmlDoc);
                }
                catch (Exception ex)
                {
                    if (errInfo != null)
                        errInfo.AddException(ex);
                    return false;
                }

                FromXml(openXmlDoc.DocumentElement);
                // The converter only moves EtaMechPump into PowerLossCalc, so the loss type is
                // derived here. A value strictly between 0 and 1, for example 0.92, selects
                // MechanicalEfficiency. A value of 0, 1.0 or anything outside that range gives
                // None and resets EtaMechPump to 1.0.
                if (CalcConfig.PowerLossCalc.EtaMechPump < 1.0 && CalcConfig.PowerLossCalc.EtaMechPump > 0.0)
                    CalcConfig.PowerLossCalc.PowerLossCalcType = MPPPowerLossCalcType.MechanicalEfficiency;
                else
                {
                    CalcConfig.PowerLossCalc.PowerLossCalcType = MPPPowerLossCalcType.None;
                    CalcConfig.PowerLossCalc.EtaMechPump = 1.0;
                }
            }
            else
            {
                FromXml(openXmlDoc.DocumentElement);
            }

            return true;
        }

        /// <summary>
        /// Serializes with the same root name, encoding and version as ToXmlFile, but leaves
        /// ApplicationInfo as it is.
        /// </summary>
        public String ToXmlString(ErrorInfo errInfo)
        {
            return XmlLib.ToXmlString(this, CurrentRootElementName, "UTF-16", CurrentFileVersion, errInfo);
        }

        /// <summary>
        /// Accepts the same roots and versions as file loading, but does not run the 1.01
        /// conversion or the EtaMechPump handling that FromXmlFile does.
        /// </summary>
        public bool FromXmlString(String serializedXmlString, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlString(this, serializedXmlString, SupportedRootElementNameList, SupportedFileVersionList, errInfo);
        }


        /// <summary>
        /// Like FromXmlString, with no 1.01 conversion in this class; the password is handed to
        /// XmlLib.FromXmlStream.
        /// </summary>
        public bool FromXmlStream(Stream stream, string encryptionPassword, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlStream(this, stream, SupportedRootElementNameList, SupportedFileVersionList, encryptionPassword, errInfo);
        }
        #endregion IXmlIO Members

        #region Static Methods
        
        /// <summary>
        /// Sets DataProviderType to XmlFile and FileSpec to the target before writing, and restores
        /// both when the write fails. A failed save therefore leaves the object pointing at its
        /// previous source.
        /// </summary>
        public static bool SaveToFile(String fileSpec, MPPPerformanceCalculation perfCalc, bool saveCompressed, ErrorInfo errInfo)
        {
            PcfDataProviderType dataProviderTypeBackup = perfCalc.DataProviderType;
            String fileSpecBackup = perfCalc.FileSpec;
            perfCalc.DataProviderType = PcfDataProviderType.XmlFile;
            perfCalc.FileSpec = fileSpec;

            if (perfCalc.ToXmlFile(fileSpec, saveCompressed, errInfo))
                return true;

            perfCalc.DataProviderType = dataProviderTypeBackup;
            perfCalc.FileSpec = fileSpecBackup;
            return false;
        }

        /// <summary>
        /// Returns null when loading fails, otherwise an object marked as loaded from this file.
        /// Calculation points, the previous curve set and the iso total volume flow are then
        /// hidden, and virtual curves are hidden unless virtual calculation is active, so those
        /// display flags read from the file do not survive opening.
        /// </summary>
        public static MPPPerformanceCalculation OpenFromFile(String fileSpec, String applicationInfo, ErrorInfo errInfo)
        {
            MPPPerformanceCalculation perfCalc = new MPPPerformanceCalculation(applicationInfo);

            if (perfCalc.FromXmlFile(fileSpec, errInfo))
            {
                perfCalc.DataProviderType = PcfDataProviderType.XmlFile;
                perfCalc.FileSpec = fileSpec;

                perfCalc.CalcConfig.CfgCharacteristic.CfgCharParams.CalculationPointsVisible = false;
                perfCalc.CalcConfig.CfgCharacteristic.CfgPreviousCurveSet.Visible = false;
                perfCalc.CalcConfig.CfgCharacteristic.CfgIsoTotVolFlow.Visible = false;
                if (!perfCalc.CalcConfig.CfgVirtualCalc.IsVirtualCalcActive)
                    perfCalc.CalcConfig.CfgVirtualCalc.VirtualCurvesVisible = false;

                return perfCalc;
            }
            return null;
        }

        /// <summary>
        /// Same steps as OpenFromFile, but loads through FromXmlStream with the password and marks
        /// the source as Stream with an empty FileSpec.
        /// </summary>
        public static MPPPerformanceCalculation OpenFromStream(
            Stream perfCalcStream,
            string applicationInfo,
            string encryptionPassword,
            ErrorInfo errInfo)
        {
            MPPPerformanceCalculation perfCalc = new MPPPerformanceCalculation(applicationInfo);

            if (perfCalc.FromXmlStream(perfCalcStream, encryptionPassword, errInfo))
            {
                perfCalc.DataProviderType = PcfDataProviderType.Stream;
                perfCalc.FileSpec = "";

                perfCalc.CalcConfig.CfgCharacteristic.CfgCharParams.CalculationPointsVisible = false;
                perfCalc.CalcConfig.CfgCharacteristic.CfgPreviousCurveSet.Visible = false;
                perfCalc.CalcConfig.CfgCharacteristic.CfgIsoTotVolFlow.Visible = false;
                if (!perfCalc.CalcConfig.CfgVirtualCalc.IsVirtualCalcActive)
                    perfCalc.CalcConfig.CfgVirtualCalc.VirtualCurvesVisible = false;

                return perfCalc;
            }
            return null;
        }

        /// <summary>
        /// Rewrites a 1.01 document into the 2.x layout in two passes. DOM moves first gather the
        /// configuration elements under a new CalcConfig element and modify the passed-in document.
        /// Text replacement then renames the old element and attribute names in the serialized XML,
        /// which is parsed into a new XmlDocument and returned.
        /// </summary>
        public static XmlDocument ConvertToObjectModel2(XmlDocument xmlDocumentToConvert)
        {
            // insert config element straight under the document element; it takes all others
            XmlElement xDocRootElement = xmlDocumentToConvert.DocumentElement;

            // first new CalcConfig Element and move others into this node
            XmlElement calcConfigElement = xDocRootElement.OwnerDocument.CreateElement("CalcConfig");
            // Inserted as the first child of the root, so CalcConfig comes before the remaining
            // elements.
            xDocRootElement.InsertBefore(calcConfigElement, xDocRootElement.FirstChild);

            // Required elements are fetched with GetChildElement_Exception; MPPSecondaryOpPoints
            // is the only one fetched with GetChildElement and skipped when absent.
            XmlElement calcEngineElement = XmlLib.GetChildElement_Exception(xDocRootElement, "MPPEngine");

            //MPPCfgCharacteristic
            XmlElement fromEl = XmlLib.GetChildElement_Exception(xDocRootElement, "MPPCfgCharacteristic");
            XmlLib.MoveXmlNode(fromEl, calcConfigElement);

            // move to CalcConfig
            fromEl = XmlLib.GetChildElement_Exception(calcEngineElement, "MPPDesignPoint");
            XmlLib.MoveXmlNode(fromEl, calcConfigElement);

            // rename to CalcParams
            fromEl = XmlLib.GetChildElement_Exception(calcEngineElement, "MPPCalcParams");
            // The moved node is kept so that EtaMechPump can be taken out of it below.
            XmlElement calcParamsElement = (XmlElement)XmlLib.MoveXmlNode(fromEl, calcConfigElement);

            // rename to EngineOpPoints
            fromEl = XmlLib.GetChildElement_Exception(calcEngineElement, "MPPOpPoints");
            XmlLib.MoveXmlNode(fromEl, calcConfigElement);

            // rename to optional EngineOpPoints
            fromEl = XmlLib.GetChildElement(calcEngineElement, "MPPSecondaryOpPoints");
            if (fromEl != null)
                XmlLib.MoveXmlNode(fromEl, calcConfigElement);

            // move to CalcConfig
            fromEl = XmlLib.GetChildElement_Exception(xDocRootElement, "MPPCalcLimitations");
            // Kept as the anchor that PowerLossCalc is inserted directly in front of.
            XmlElement calcLimElement = (XmlElement)XmlLib.MoveXmlNode(fromEl, calcConfigElement);

            // insert powerLossElement before MPPCalcLimitations
            XmlElement powerLossElement = xDocRootElement.OwnerDocument.CreateElement("PowerLossCalc");
            calcConfigElement.InsertBefore(powerLossElement, calcLimElement);

            // move EtaMechPump to powerLossElement
            fromEl = XmlLib.GetChildElement_Exception(calcParamsElement, "EtaMechPump");
            XmlLib.MoveXmlNode(fromEl, powerLossElement);

            string xmlDocStr = xmlDocumentToConvert.OuterXml;

            // OuterXml includes the XML declaration, so its encoding text is changed to match the
            // UTF-16 used on save. The FileVersion replacement only matches when the attribute is
            // directly followed by ">".
            xmlDocStr = xmlDocStr.Replace(@"encoding=""utf-8""", @"encoding=""utf-16""");
            xmlDocStr = xmlDocStr.Replace(@"FileVersion=""1.01"">", @"FileVersion=""2.0"">");
            // strings declared in older versions of MPP
            // prio to V35
            xmlDocStr = xmlDocStr.Replace("MPPEngineFile", MPPPerformanceCalculation.CurrentRootElementName);
            xmlDocStr = xmlDocStr.Replace("MPPEngine", "PumpEngine");
            xmlDocStr = xmlDocStr.Replace("MPPDesignPoint", "DesignPoint");
            xmlDocStr = xmlDocStr.Replace("MPPOpPoints", "EngineOpPoints");
            xmlDocStr = xmlDocStr.Replace("MPPOpPoint", "EngineOpPoint");
            xmlDocStr = xmlDocStr.Replace("MPPSecondaryOpPoints", "SecondaryOpPoints");
            xmlDocStr = xmlDocStr.Replace("MPPSecondaryOpPoint", "SecondaryOpPoint");
            xmlDocStr = xmlDocStr.Replace("MPPPumpStageSeries", "PumpStageSeries");
            xmlDocStr = xmlDocStr.Replace("MPPPumpStageSerie", "PumpStageSerie");
            // prio to V36
             xmlDocStr = xmlDocStr.Replace("MPPCalcLimitations", "CalcLimitations");

             //prio to V37
             xmlDocStr = xmlDocStr.Replace("MPPCfgCharacteristic", "CfgCharacteristic");
            xmlDocStr = xmlDocStr.Replace("MPPCalcParams", "CalcParams");
            // The trailing "=" aims these two replacements at attribute names.
            xmlDocStr = xmlDocStr.Replace("HydraulicKey=", "HydraulicDataName=");
            xmlDocStr = xmlDocStr.Replace("SymbolType=", "SymbolShape=");

            XmlDocument resultXmlDocument = new XmlDocument();
            // Parsing the edited string yields a fresh document whose root is named
            // CurrentRootElementName.
            resultXmlDocument.LoadXml(xmlDocStr);
            return resultXmlDocument;
        }

        public static string GetEncryptionPW()
        {
            return "ENCRYPTION_PASSWORD_PLACEHOLDER";
        }
        #endregion Static Methods
    }
}
