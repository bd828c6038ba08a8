/*
 * Holds the whole calculation configuration for one pump calculation: a selected calculation mode
 * plus one sub-configuration object per area (source data, conversion, design point, mixing,
 * corrections and so on), all created in the constructor. Most queries first branch on
 * SelectedCalculationMode and then hand off to the matching sub-object, so changing the mode
 * changes which sub-object answers. The same mode also drives the Is…Visible and Is…Enabled flags
 * and which children the data tree contains. Snapshots of the full state are XML strings built by
 * XmlLib and serve as a sync reference, an undo backup and a deep clone. Static helpers read
 * PcfCalculationCaseAttribute from PcfCalculationCase members through reflection to map cases to
 * modes and relation types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Root object of a calculation configuration; ToXml and FromXml also handle every
    /// sub-configuration it holds.
    /// </summary>
    internal class PcfCalcConfig : PcfBase, IXmlIO, IXmlIOStorage
    {
        /// <summary>
        /// Root element name passed to XmlLib when serializing to strings and files; the supported
        /// list holds only this one name.
        /// </summary>
        public const string SupportedRootElementNameList = "CalcConfig";
        public const string CurrentRootElementName = "CalcConfig";

        /// <summary>
        /// File version written by ToXmlFile and ToXmlString and checked by FromXmlFile and
        /// FromXmlString; the supported list holds only this one version.
        /// </summary>
        public const string SupportedFileVersionList = "1.0";
        public const string CurrentFileVersion = "1.0";

        /// <summary>
        /// Dirty flag that changes only through SetChangeMade and ClearChangeMade; nothing in this
        /// class sets it on its own when a property changes.
        /// </summary>
        private bool m_ChangeMade;

        /// <summary>
        /// Drives almost every derived property below; its default is the enum's zero value.
        /// </summary>
        private PcfCalculationMode m_SelectedCalculationMode;

        /// <summary>
        /// Sub-configuration objects created in the constructor, so the getters never return null
        /// unless a Set… method stores null. FromXml fills them in place instead of replacing them.
        /// </summary>
        private PcfCalcConfigSourceData m_CalcConfigSourceData;
        private PcfCalcConfigConversion m_CalcConfigConversion;
        private PcfCalcConfigDesignPoint m_CalcConfigDesignPoint;
        private PcfCalcConfigMultipleDesignPoints m_CalcConfigMultipleDesignPoints;
        private PcfCalcConfigMixing m_CalcConfigMixing;
        private PcfCalcConfigViewing m_CalcConfigViewing;
        private PcfFluidProperties m_CalcConfigFluidProperties;
        private PcfEfficiencyConversion m_EfficiencyConversion;
        private PcfCalcConfigCorrections m_CalcConfigCorrections;
        private PcfCalcConfigNpshRecCalculation m_CalcConfigNpshRecCalculation;
        private PcfCalcConfigSystemCurveCalculation m_CalcConfigSystemCurveCalculation;
        private PcfCalcConfigCurveList m_CalcConfigCurveList;
        private PcfCalcConfigIsoEtaCurveCalculation m_CalcConfigIsoEtaCurveCalculation;

        public double DesignD2FullBuffer;
        public double DesignTrimPercentBuffer;

        /// <summary>
        /// Picks the DFullOrigin result; unlike ApplicationInfo and SelectedCalculationMode, its
        /// property carries no Persist attribute.
        /// </summary>
        private bool m_IsLimitedDesignCalc = false;

        private bool m_AskImpellerDimensions;

        /// <summary>
        /// XML snapshot taken by RefreshSyncRefData; an empty string means no reference exists, and
        /// HasSyncRefDataChanges then reports true.
        /// </summary>
        private string m_SyncRefDataXmlString = "";
        /// <summary>
        /// Undo snapshot from CreateBackupData; RestoreBackupData ignores it while it is empty.
        /// </summary>
        private string m_BackupDataXmlString = "";

        private string m_ApplicationInfo = "";

        /// <summary>
        /// Every sub-configuration starts as a fresh default instance, so a new object can be
        /// serialized or queried at once.
        /// </summary>
        public PcfCalcConfig(string applicationInfo)
        {
            this.ApplicationInfo = applicationInfo;

            this.m_CalcConfigSourceData = new PcfCalcConfigSourceData();
            this.m_CalcConfigConversion = new PcfCalcConfigConversion();
            this.m_CalcConfigDesignPoint = new PcfCalcConfigDesignPoint();
            this.m_CalcConfigMultipleDesignPoints = new PcfCalcConfigMultipleDesignPoints();
            this.m_CalcConfigMixing = new PcfCalcConfigMixing();
            this.m_CalcConfigViewing = new PcfCalcConfigViewing();
            this.m_CalcConfigFluidProperties = new PcfFluidProperties();
            this.m_EfficiencyConversion = new PcfEfficiencyConversion();
            this.m_CalcConfigCorrections = new PcfCalcConfigCorrections();
            this.m_CalcConfigNpshRecCalculation = new PcfCalcConfigNpshRecCalculation();
            this.m_CalcConfigSystemCurveCalculation = new PcfCalcConfigSystemCurveCalculation();
            this.m_CalcConfigCurveList = new PcfCalcConfigCurveList();
            this.m_CalcConfigIsoEtaCurveCalculation = new PcfCalcConfigIsoEtaCurveCalculation();
        }

        /// <summary>
        /// Resets the dirty flag, typically after saving; only SetChangeMade sets it again.
        /// </summary>
        public void ClearChangeMade()
        {
            this.m_ChangeMade = false;
        }

        public void SetChangeMade()
        {
            this.m_ChangeMade = true;
        }

        /// <summary>
        /// Reports only the explicit dirty flag, unlike HasSyncRefDataChanges, which compares
        /// serialized content.
        /// </summary>
        public bool HasChanges
        {
            get { return this.m_ChangeMade; }
        }

        /// <summary>
        /// Passing true serializes the current state as the comparison reference; passing false
        /// clears the reference, after which HasSyncRefDataChanges always returns true.
        /// </summary>
        public void RefreshSyncRefData(bool isCalcConfigSynchronousToPPC)
        {
            if (isCalcConfigSynchronousToPPC)
            {
                this.m_SyncRefDataXmlString = XmlLib.ToSerializedXmlString(this, CurrentRootElementName, "UTF-16", "0");
            }
            else
            {
                this.m_SyncRefDataXmlString = "";
            }
        }

        /// <summary>
        /// Reserializes the current state on every read and compares it to the stored reference, so
        /// each access costs a full serialization.
        /// </summary>
        public bool HasSyncRefDataChanges
        {
            get
            {
                // Ordinal comparison, so any difference in the serialized text, even in formatting
                // or ordering, counts as a change.
                if (this.m_SyncRefDataXmlString.Length > 0)
                {
                    string xmlString = XmlLib.ToSerializedXmlString(this, CurrentRootElementName, "UTF-16", "0");
                    int comp = string.Compare(this.m_SyncRefDataXmlString, xmlString, StringComparison.Ordinal);
                    return comp != 0;
                }
                else
                {
                    // With no reference snapshot the configuration is treated as out of sync.
                    return true;
                }
            }
        }

        /// <summary>
        /// Overwrites any earlier backup; only one backup level is kept.
        /// </summary>
        public void CreateBackupData()
        {
            this.m_BackupDataXmlString = XmlLib.ToSerializedXmlString(this, CurrentRootElementName, "UTF-16", "0");
        }

        /// <summary>
        /// Loads the snapshot back into this same object through the IXmlIO path, so the existing
        /// sub-objects are filled in place; the backup string stays stored until ClearBackupData.
        /// </summary>
        public void RestoreBackupData()
        {
            // An empty backup means none was taken, and the current state is left unchanged.
            if (this.m_BackupDataXmlString.Length > 0)
            {
                XmlLib.FromSerializedXmlString(this, this.m_BackupDataXmlString);
            }
        }

        /// <summary>
        /// After clearing, RestoreBackupData does nothing until CreateBackupData runs again.
        /// </summary>
        public void ClearBackupData()
        {
            this.m_BackupDataXmlString = "";
        }

        /// <summary>
        /// Written even when empty; FromXml replaces an empty value after loading with
        /// PcfSystem.ApplicationInfo.
        /// </summary>
        [Persist(WriteEmptyValue=true)]
        public string ApplicationInfo
        {
            get { return this.m_ApplicationInfo; }
            set { this.m_ApplicationInfo = value; }
        }

        /// <summary>
        /// Persisted as an XML attribute on the root element and exposed as a data item through
        /// PcfDataItemAttribute, which makes CreateDataTreeNode pick it up.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        [PcfDataItemAttribute(PcfDataItemGroup.CC, "CalculationMode", "Selected Calculation Mode", OldVarNameVB = "CD.CCClass")]
        public PcfCalculationMode SelectedCalculationMode
        {
            get { return this.m_SelectedCalculationMode; }
            set { this.m_SelectedCalculationMode = value; }
        }

        public PcfCalcConfigSourceData CalcConfigSourceData
        {
            get { return this.m_CalcConfigSourceData; }
        }

        public PcfCalcConfigConversion CalcConfigConversion
        {
            get { return this.m_CalcConfigConversion; }
        }

        public PcfCalcConfigDesignPoint CalcConfigDesignPoint
        {
            get { return this.m_CalcConfigDesignPoint; }
        }

        /// <summary>
        /// Replaces the design-point sub-object by reference; afterwards the design-point getters,
        /// HeadDesignPointRequired and ToXml all work on the given instance.
        /// </summary>
        public void SetCalcConfigDesignPoint(PcfCalcConfigDesignPoint calcConfigDesignPoint)
        {
            this.m_CalcConfigDesignPoint = calcConfigDesignPoint;
        }

        public PcfCalcConfigMultipleDesignPoints CalcConfigMultipleDesignPoints
        {
            get { return this.m_CalcConfigMultipleDesignPoints; }
        }

        public PcfCalcConfigMixing CalcConfigMixing
        {
            get { return this.m_CalcConfigMixing; }
        }

        public PcfCalcConfigViewing CalcConfigViewing
        {
            get { return this.m_CalcConfigViewing; }
        }

        public PcfFluidProperties CalcConfigFluidProperties
        {
            get { return this.m_CalcConfigFluidProperties; }
        }

        /// <summary>
        /// Replaces the fluid properties sub-object by reference; ToXml and FromXml then write and
        /// fill the new instance.
        /// </summary>
        public void SetCalcConfigFluidProperties(PcfFluidProperties calcConfigFluidProperties)
        {
            this.m_CalcConfigFluidProperties = calcConfigFluidProperties;
        }

        public PcfEfficiencyConversion EfficiencyConversion
        {
            get { return this.m_EfficiencyConversion; }
        }

        public PcfCalcConfigCorrections CalcConfigCorrections
        {
            get { return this.m_CalcConfigCorrections; }
        }

        public PcfCalcConfigNpshRecCalculation CalcConfigNpshRecCalculation
        {
            get { return this.m_CalcConfigNpshRecCalculation; }
        }

        public PcfCalcConfigSystemCurveCalculation CalcConfigSystemCurveCalculation
        {
            get { return this.m_CalcConfigSystemCurveCalculation; }
        }

        public PcfCalcConfigCurveList CalcConfigCurveList
        {
            get { return this.m_CalcConfigCurveList; }
        }

        public PcfCalcConfigIsoEtaCurveCalculation CalcConfigIsoEtaCurveCalculation
        {
            get { return this.m_CalcConfigIsoEtaCurveCalculation; }
        }

        /// <summary>
        /// Name of the object.
        /// </summary>
        public override string ObjectName
        {
            // Display text of the current mode followed by a fixed suffix, so the name changes
            // whenever SelectedCalculationMode changes.
            get { return String.Format("{0} Configuration (CC)", EnumLib.GetDisplayText<PcfCalculationMode>(this.SelectedCalculationMode)); }
        }

        /// <summary>
        /// Builds a tree node that holds this object's data items and child nodes for the
        /// sub-configurations relevant to the current mode. For example, Mixing mode adds only the
        /// corrections and system curve children, while Viewing or RangeChart mode adds none.
        /// </summary>
        public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
        {
            PcfDataTreeNode node = new PcfDataTreeNode(treeNodeName);
            node.ObjectKey = this.Key;
            node.ObjectCategory = this.ObjectCategory;
            node.ObjectIdentity = this.GetObjectIdentity();
            // DeclaredOnly limits the scan to properties declared on this class, so inherited
            // PcfBase properties never become data items; here that means SelectedCalculationMode
            // and SelectedCalculationCase.
            foreach (PropertyInfo p in this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                // When includeDataItems is false the loop still walks the properties but adds
                // nothing, leaving only the node and its children.
                if (includeDataItems && Attribute.IsDefined(p, typeof(PcfDataItemAttribute)))
                {
                    object[] attrs = p.GetCustomAttributes(typeof(PcfDataItemAttribute), false);
                    // Only the first attribute instance is used; the value is read at call time,
                    // so the item reflects the current state.
                    PcfDataItemAttribute assocAttr = (PcfDataItemAttribute)attrs[0];
                    PcfDataItem dataItem = new PcfDataItem(ReflectionLib.GetMemberValue(this, p), p.Name, assocAttr);
                    dataItem.ObjectIdentity = node.ObjectIdentity;
                    node.DataItems.Add(dataItem);
                }
            }
            {
                // Children are added in a fixed order: design point, multiple design points,
                // corrections, NPSH recalculation, system curves. childNode is reused for each
                // one.
                PcfDataTreeNode childNode = null;
                if (this.IsDesignPointMode == true)
                {
                    childNode = this.CalcConfigDesignPoint.CreateDataTreeNode(this.CalcConfigDesignPoint.ObjectName, includeDataItems);
                    node.DataTreeNodes.Add(childNode);
                }
                if (this.IsMultipleDesignPointsMode == true)
                {
                    childNode = this.CalcConfigMultipleDesignPoints.CreateDataTreeNode(this.CalcConfigMultipleDesignPoints.ObjectName, includeDataItems);
                    node.DataTreeNodes.Add(childNode);
                }
                // Corrections and system curves apply to four modes; NPSH recalculation is nested
                // inside and excludes Mixing.
                if (this.IsConversionMode == true || this.IsDesignPointMode == true || this.IsMultipleDesignPointsMode == true || this.IsMixingMode == true)
                {
                    childNode = this.CalcConfigCorrections.CreateDataTreeNode(this.CalcConfigCorrections.ObjectName, includeDataItems);
                    node.DataTreeNodes.Add(childNode);
                    // Same mode set as IsNpshRecCalculationVisible; Mixing fails this check and
                    // gets no NPSH node.
                    if (this.IsConversionMode == true || this.IsDesignPointMode == true || this.IsMultipleDesignPointsMode == true)
                    {
                        childNode = this.CalcConfigNpshRecCalculation.CreateDataTreeNode(this.CalcConfigNpshRecCalculation.ObjectName, includeDataItems);
                        node.DataTreeNodes.Add(childNode);
                    }
                    // Added for every mode that passed the outer check, Mixing included.
                    childNode = this.CalcConfigSystemCurveCalculation.CreateDataTreeNode(this.CalcConfigSystemCurveCalculation.ObjectName, includeDataItems);
                    node.DataTreeNodes.Add(childNode);
                }
                return node;
            }
        }

        /// <summary>
        /// The Is…Mode properties compare SelectedCalculationMode to one value each, so at most one
        /// of them is true at a time.
        /// </summary>
        public bool IsDesignPointMode
        {
            get { return this.SelectedCalculationMode == PcfCalculationMode.DesignPoint; }
        }

        public bool IsMultipleDesignPointsMode
        {
            get { return this.SelectedCalculationMode == PcfCalculationMode.MultipleDesignPoints; }
        }

        public bool IsConversionMode
        {
            get { return this.SelectedCalculationMode == PcfCalculationMode.Conversion; }
        }

        public bool IsMixingMode
        {
            get { return this.SelectedCalculationMode == PcfCalculationMode.Mixing; }
        }

        public bool IsViewingMode
        {
            get { return this.SelectedCalculationMode == PcfCalculationMode.Viewing; }
        }

        public bool IsRangeChartMode
        {
            get { return this.SelectedCalculationMode == PcfCalculationMode.RangeChart; }
        }

        /// <summary>
        /// True for every mode except Viewing and RangeChart.
        /// </summary>
        public bool IsCalcConfigVisible
        {
            get { return !this.IsViewingMode && !this.IsRangeChartMode; }
        }

        /// <summary>
        /// The Visible flags depend only on the mode, while the matching Enabled flags below also
        /// require IsSourcePumpChar, so a section can be visible yet disabled.
        /// </summary>
        public bool IsFluidPropertiesVisible
        {
            get { return (this.IsDesignPointMode == true || this.IsConversionMode == true); }
        }

        public bool IsEfficiencyConversionVisible
        {
            get { return (this.IsDesignPointMode == true || this.IsMultipleDesignPointsMode == true || this.IsConversionMode == true); }
        }

        public bool IsNpshRecCalculationVisible
        {
            get { return (this.IsDesignPointMode == true || this.IsMultipleDesignPointsMode == true || this.IsConversionMode == true); }
        }

        public bool IsCurveListVisible
        {
            get { return (this.IsDesignPointMode == true || this.IsMultipleDesignPointsMode == true || this.IsConversionMode == true); }
        }

        public bool IsDesignPointEnabled
        {
            get { return (this.IsDesignPointMode == true); }
        }

        public bool IsMultipleDesignPointsEnabled
        {
            get { return (this.IsMultipleDesignPointsMode == true); }
        }

        public bool IsConversionEnabled
        {
            get { return (this.IsConversionMode == true); }
        }

        public bool IsMixingEnabled
        {
            get { return (this.IsMixingMode == true); }
        }

        /// <summary>
        /// The Enabled flags AND IsSourcePumpChar with a mode set; for example, DesignPoint mode
        /// without a source pump characteristic shows fluid properties but leaves them disabled.
        /// </summary>
        public bool IsFluidPropertiesEnabled
        {
            get { return (this.IsSourcePumpChar == true && (this.IsDesignPointEnabled == true || this.IsConversionEnabled == true)); }
        }

        public bool IsEfficiencyConversionEnabled
        {
            get { return (this.IsSourcePumpChar == true && (this.IsDesignPointEnabled == true || this.IsMultipleDesignPointsEnabled == true || this.IsConversionEnabled == true)); }
        }

        public bool IsCorrectionsEnabled
        {
            get { return (this.IsSourcePumpChar == true && (this.IsDesignPointEnabled == true || this.IsMultipleDesignPointsEnabled == true || this.IsConversionEnabled == true || this.IsMixingEnabled == true)); }
        }

        public bool IsNpshRecCalculationEnabled
        {
            get { return (this.IsSourcePumpChar == true && (this.IsDesignPointEnabled == true || this.IsMultipleDesignPointsEnabled == true || this.IsConversionEnabled == true)); }
        }

        public bool IsSystemCurvesEnabled
        {
            get { return (this.IsSourcePumpChar == true && (this.IsDesignPointEnabled == true || this.IsMultipleDesignPointsEnabled == true || this.IsConversionEnabled == true || this.IsMixingEnabled == true)); }
        }

        public bool IsCurveListEnabled
        {
            get { return (this.IsSourcePumpChar == true && (this.IsDesignPointEnabled == true || this.IsMultipleDesignPointsEnabled == true || this.IsConversionEnabled == true)); }
        }

        public bool IsComputePpcEnabled
        {
            get { return (this.IsSourcePumpChar == true && (this.IsDesignPointEnabled == true || this.IsMultipleDesignPointsEnabled == true || this.IsConversionEnabled == true || this.IsMixingEnabled == true)); }
        }

        /// <summary>
        /// Tells whether a source pump characteristic is available for the current mode: read from
        /// source data in the three single-source modes, always true in Mixing, false otherwise.
        /// </summary>
        public bool IsSourcePumpChar
        {
            get
            {
                switch (this.SelectedCalculationMode)
                {
                    case PcfCalculationMode.DesignPoint:
                    case PcfCalculationMode.MultipleDesignPoints:
                    case PcfCalculationMode.Conversion:
                        // The three single-source modes share one source-data flag, so switching
                        // among them keeps the same answer.
                        return this.CalcConfigSourceData.SingleSource_IsSourcePumpChar;
                    case PcfCalculationMode.Mixing:
                        // Mixing reports true without consulting source data, so every Enabled
                        // flag that includes Mixing depends only on the mode there.
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Null from GetCalcConfigCurveSets, as in RangeChart mode, and an empty collection both
        /// yield false.
        /// </summary>
        public bool IsCalcConfigCurveSets
        {
            get
            {
                PcfCalcConfigCurveSetCollection calcConfigCurveSets = this.GetCalcConfigCurveSets();
                return calcConfigCurveSets != null && calcConfigCurveSets.Count > 0;
            }
        }

        /// <summary>
        /// Reads the single-source flag directly, not IsSourcePumpChar, so Mixing mode still throws
        /// when no single source characteristic is set.
        /// </summary>
        public PcfDFullOrigin DFullOrigin
        {
            get
            {
                if (this.CalcConfigSourceData.SingleSource_IsSourcePumpChar == false)
                {
                    // Reading the property without a source pump characteristic throws instead of
                    // returning a default.
                    throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Invalid use of property DFullOrigin: no source pump characteristic defined", new object[0]));
                }
                // The result depends only on IsLimitedDesignCalc: true gives CurveSetImpeller,
                // false gives UserInput.
                if (this.IsLimitedDesignCalc)
                {
                    return PcfDFullOrigin.CurveSetImpeller;
                }
                else
                {
                    return PcfDFullOrigin.UserInput;
                }
            }
        }

        public bool IsLimitedDesignCalc
        {
            get { return this.m_IsLimitedDesignCalc; }
            set { this.m_IsLimitedDesignCalc = value; }
        }

        public bool AskImpellerDimensions
        {
            get { return this.m_AskImpellerDimensions; }
            set { this.m_AskImpellerDimensions = value; }
        }

        /// <summary>
        /// Taken unchanged from the design point's outlet flow; HeadDesignPointRequired also uses
        /// it as the flow for the dynamic loss.
        /// </summary>
        public double FlowDesignPointRequired
        {
            get { return this.CalcConfigDesignPoint.FlowPumpOutlet; }
        }

        /// <summary>
        /// Converts the design point's outlet head into the required pump head: divide by
        /// HeadFactor, then add the dynamic loss at the design flow when ApplyDynLoss is set.
        /// Example: outlet head 50, factor 2, loss 3 gives 50 / 2 + 3 = 28. HeadFactor zero yields
        /// an infinite double result, not an exception.
        /// </summary>
        public double HeadDesignPointRequired
        {
            get
            {
                // The getter and setter branch on the same flag, so they stay inverse to each
                // other only while ApplyDynLoss does not change between the two calls.
                if (this.CalcConfigCorrections.ApplyDynLoss == true)
                {
                    return (this.CalcConfigDesignPoint.HeadPumpOutlet / this.CalcConfigCorrections.HeadFactor) + this.CalcConfigCorrections.GetDynLoss(this.FlowDesignPointRequired);
                }
                else
                {
                    return this.CalcConfigDesignPoint.HeadPumpOutlet / this.CalcConfigCorrections.HeadFactor;
                }
            }
            // Inverse of the getter: subtract the loss, then multiply by HeadFactor, and store the
            // result as the outlet head. Example: setting 28 with loss 3 and factor 2 stores (28 -
            // 3) * 2 = 50, which reads back as 28.
            set
            {
                if (this.CalcConfigCorrections.ApplyDynLoss == true)
                {
                    // The loss is computed at FlowDesignPointRequired, so changing the design flow
                    // afterwards changes the value read back from the getter.
                    this.CalcConfigDesignPoint.HeadPumpOutlet = (value - this.CalcConfigCorrections.GetDynLoss(this.FlowDesignPointRequired)) * this.CalcConfigCorrections.HeadFactor;
                }
                else
                {
                    this.CalcConfigDesignPoint.HeadPumpOutlet = value * this.CalcConfigCorrections.HeadFactor;
                }
            }
        }

        /// <summary>
        /// Has no backing field; each mode keeps its own case, and this property returns the case
        /// of the active mode.
        /// </summary>
        [PcfDataItemAttribute(PcfDataItemGroup.CC, "CalculationCase", "Selected Calculation Case", OldVarNameVB = "CD.CCCase")]
        public PcfCalculationCase SelectedCalculationCase
        {
            get
            {
                // Each mode's sub-object keeps its own selected case, so switching modes brings
                // back the earlier case of that mode.
                switch (this.SelectedCalculationMode)
                {
                    case PcfCalculationMode.DesignPoint:
                        return this.CalcConfigDesignPoint.SelectedCalculationCase;
                    case PcfCalculationMode.MultipleDesignPoints:
                        return this.CalcConfigMultipleDesignPoints.SelectedCalculationCase;
                    case PcfCalculationMode.Conversion:
                        return this.CalcConfigConversion.SelectedCalculationCase;
                    case PcfCalculationMode.Mixing:
                        return this.CalcConfigMixing.SelectedCalculationCase;
                    case PcfCalculationMode.Viewing:
                        return this.CalcConfigViewing.SelectedCalculationCase;
                    default:
                        break;
                }
                // RangeChart and any other unlisted mode have no case and return None.
                return PcfCalculationCase.None;
            }
        }

        /// <summary>
        /// Returns the curve set collection of the active mode's sub-object, or null for modes
        /// without one.
        /// </summary>
        public PcfCalcConfigCurveSetCollection GetCalcConfigCurveSets()
        {
            switch (this.SelectedCalculationMode)
            {
                case PcfCalculationMode.DesignPoint:
                    return this.CalcConfigDesignPoint.CalcConfigCurveSets;
                case PcfCalculationMode.MultipleDesignPoints:
                    return this.CalcConfigMultipleDesignPoints.CalcConfigCurveSets;
                case PcfCalculationMode.Conversion:
                    return this.CalcConfigConversion.CalcConfigCurveSets;
                case PcfCalculationMode.Mixing:
                    return this.CalcConfigMixing.CalcConfigCurveSets;
                case PcfCalculationMode.Viewing:
                    return this.CalcConfigViewing.CalcConfigCurveSets;
                default:
                    break;
            }
            // Callers must handle null here; IsCalcConfigCurveSets already does.
            return null;
        }

        /// <summary>
        /// Allowed only when the active case's relation type is ImpellerTrim or SpeedVariation, and
        /// never for a take-off design point in DesignPoint mode.
        /// </summary>
        public bool IsOpRangeCalculationAllowed
        {
            get
            {
                PcfCurveSetRelationType curveSetRelationType = PcfCalcConfig.GetCurveSetRelationType(this.SelectedCalculationCase);
                switch (curveSetRelationType)
                {
                    case PcfCurveSetRelationType.ImpellerTrim:
                    case PcfCurveSetRelationType.SpeedVariation:
                        // The take-off exclusion is checked only in DesignPoint mode; in the other
                        // modes the relation type alone decides.
                        if (this.SelectedCalculationMode == PcfCalculationMode.DesignPoint && this.CalcConfigDesignPoint.IsTakeOff == true)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// True only for ImpellerTrim cases, while IsOpLimitsMinMaxPumpSpeedAllowed is true only
        /// for SpeedVariation, so at most one of the two holds.
        /// </summary>
        public bool IsOpLimitsMinMaxD2ExecAllowed
        {
            get
            {
                return GetCurveSetRelationType(this.SelectedCalculationCase) == PcfCurveSetRelationType.ImpellerTrim;
            }
        }

        public bool IsOpLimitsMinMaxPumpSpeedAllowed
        {
            get
            {
                return GetCurveSetRelationType(this.SelectedCalculationCase) == PcfCurveSetRelationType.SpeedVariation;
            }
        }

        /// <summary>
        /// Picks the source curve set for one configuration slot. The all-curve-sets conversion
        /// case uses configIndex to walk the characteristic's curve sets; every other case ignores
        /// configIndex and returns the selected source curve set.
        /// </summary>
        public PcfPumpCurveSet GetSourceCurveSet(int configIndex, ErrorInfo errInfo)
        {
            PcfPumpCharacteristic sourcePumpChar = this.CalcConfigSourceData.SingleSource_SourcePumpChar;
            if (sourcePumpChar == null)
            {
                // errInfo is optional; without it the caller sees only the null return.
                if (errInfo != null)
                {
                    errInfo.AddError("No SourcePumpChar defined.", new object[0]);
                }
                return null;
            }
            // The only case in which configIndex matters; the lookup is by collection index, not
            // by any curve set identifier.
            if (this.SelectedCalculationCase == PcfCalculationCase.Conv_1Speed_1D2Full_AllCurveSets)
            {
                return sourcePumpChar.CharCurveSets.Find_ByCollectionIndex(configIndex);
            }
            else
            {
                // The characteristic is only checked for null on this branch; the curve set itself
                // comes from the source data's selection.
                return this.CalcConfigSourceData.SingleSource_SelectedSourceCurveSet;
            }
        }

        /// <summary>
        /// Same selection rule as GetSourceCurveSet, but based on the characteristic returned by
        /// SingleSource_GetSourcePumpCharBU, and the selected curve set is looked up in that
        /// characteristic by index.
        /// </summary>
        public PcfPumpCurveSet GetSourceCurveSetBU(int configIndex, ErrorInfo errInfo)
        {
            // Error reporting is left to the source data call, so this method adds no message of
            // its own on null.
            PcfPumpCharacteristic sourcePumpChar = this.CalcConfigSourceData.SingleSource_GetSourcePumpCharBU(errInfo);
            if (sourcePumpChar == null)
            {
                return null;
            }
            if (this.SelectedCalculationCase == PcfCalculationCase.Conv_1Speed_1D2Full_AllCurveSets)
            {
                return sourcePumpChar.CharCurveSets.Find_ByCollectionIndex(configIndex);
            }
            else
            {
                // Uses the stored selection index against this characteristic's collection, not
                // the selected curve set object.
                return sourcePumpChar.CharCurveSets.Find_ByCollectionIndex(this.CalcConfigSourceData.SingleSource_SelectedSourceCurveSetIndex);
            }
        }

        /// <summary>
        /// Returns an empty list, never null, outside DesignPoint and Conversion modes;
        /// MultipleDesignPoints and Mixing yield nothing here.
        /// </summary>
        public List<PcfSourceDataDef> GetSourceDataDefsToCheckForUpdate()
        {
            List<PcfSourceDataDef> sdds = new List<PcfSourceDataDef>();
            // Only definitions that already reference a source pump characteristic are returned.
            if (this.IsDesignPointMode == true || this.IsConversionMode == true)
            {
                foreach (PcfSourceDataDef sdd in this.CalcConfigSourceData.SourceDataDefs)
                {
                    if (sdd.SourcePumpChar != null)
                    {
                        sdds.Add(sdd);
                    }
                }
            }
            return sdds;
        }

        /// <summary>
        /// Multiplies the selected curve set's NPSH3 safety factor by the corrections' NPSH factor.
        /// Example: 1.1 * 1.2 = 1.32.
        /// </summary>
        public double GetTotalNpsh3Factor()
        {
            double f1 = this.CalcConfigSourceData.SingleSource_GetSelectedCurveSetNpsh3SafetyFactor();
            double f2 = this.CalcConfigCorrections.NpshFactor;
            return f1 * f2;
        }

        /// <summary>
        /// Formats the selected curve set's safety factor with at least one integer digit and
        /// exactly three decimals, e.g. 1.1 becomes "1.100" and 0.5 becomes "0.500". A fixed text
        /// is returned when no curve set is selected or it has no NPSH3 curve.
        /// </summary>
        public string GetNpsh3SafetyFactorValueString()
        {
            PcfPumpCurveSet curveSet = this.CalcConfigSourceData.SingleSource_SelectedSourceCurveSet;
            if (curveSet != null && curveSet.IsNpsh3PumpCurve == true)
            {
                return curveSet.Npsh3SafetyFactor.ToString("#0.000");
            }
            return "no NPSH 3% Curve";
        }

        /// <summary>
        /// Clones this PcfCalcConfig object together with all its internal object graph and returns the new PcfCalcConfig object.
        /// </summary>
        /// <returns>PcfCalcConfig</returns>
        public PcfCalcConfig CloneObjectGraph()
        {
            // A deep copy is made by serializing to a string and reading it into a fresh instance,
            // so only state that goes through XML serialization is carried over. The new object
            // starts with empty ApplicationInfo; FromXml fills it from the XML or from
            // PcfSystem.ApplicationInfo.
            String xmlString = XmlLib.ToSerializedXmlString(this, CurrentRootElementName, "UTF-16", "0");
            PcfCalcConfig calcConfig = new PcfCalcConfig("");
            XmlLib.FromSerializedXmlString(calcConfig, xmlString);
            return calcConfig;
        }

        #region IXmlIO Implementation

        /// <summary>
        /// Writes this object's persisted properties to the element, then appends one named child
        /// element per sub-configuration in a fixed order. FromXml reads the same child names, so
        /// renaming one here requires the same change there.
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // Writes this object's own persisted properties, such as the calculation-mode
                // attribute, before any child element is added.
                XmlLib.WriteObjectToXmlElement(this, xElement);
                this.CalcConfigSourceData.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigSourceData"));
                this.CalcConfigConversion.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigConversion"));
                this.CalcConfigDesignPoint.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigDesignPoint"));
                this.CalcConfigMultipleDesignPoints.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigMultipleDesignPoints"));
                this.CalcConfigMixing.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigMixing"));
                this.CalcConfigViewing.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigViewing"));
                this.CalcConfigFluidProperties.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigFluidProperties"));
                this.EfficiencyConversion.ToXml(XmlLib.AddChildElement(xElement, "EfficiencyConversion"));
                this.CalcConfigCorrections.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigCorrections"));
                this.CalcConfigNpshRecCalculation.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigNpshRecCalculation"));
                this.CalcConfigSystemCurveCalculation.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigSystemCurveCalculation"));
                this.CalcConfigCurveList.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigCurveList"));
                this.CalcConfigIsoEtaCurveCalculation.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigIsoEtaCurveCalculation"));
            }
            catch (PcfSystemException)
            {
                // Already-wrapped exceptions pass through unchanged, so callers always see
                // PcfSystemException and never a double wrap.
                throw;
            }
            catch (Exception ex)
            {
                // Every other failure is wrapped, with the original exception passed to the
                // constructor.
                throw new PcfSystemException(ex);
            }
        }

        /// <summary>
        /// Fills this existing object and its sub-objects in place from the element; sub-objects
        /// set earlier through the Set… methods are the ones that get filled.
        /// </summary>
        public void FromXml(XmlElement xElement)
        {
            // A null element leaves the whole configuration unchanged instead of resetting it.
            if (xElement == null)
            {
                return;
            }
            try
            {
                // Reads this object's own persisted properties before any sub-configuration is
                // read.
                XmlLib.InitObjectFromXmlElement(this, xElement);
                // An empty stored ApplicationInfo is replaced by the running system's value, so a
                // loaded object never keeps an empty one.
                if (this.ApplicationInfo.Length == 0)
                {
                    this.ApplicationInfo = PcfSystem.ApplicationInfo;
                }
                // Children are looked up by name, so their order in the XML does not matter, only
                // that the names match those written by ToXml.
                this.CalcConfigSourceData.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigSourceData"));
                this.CalcConfigConversion.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigConversion"));
                this.CalcConfigDesignPoint.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigDesignPoint"));
                this.CalcConfigMultipleDesignPoints.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigMultipleDesignPoints"));
                this.CalcConfigMixing.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigMixing"));
                this.CalcConfigViewing.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigViewing"));
                this.CalcConfigFluidProperties.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigFluidProperties"));
                this.EfficiencyConversion.FromXml(XmlLib.GetChildElement(xElement, "EfficiencyConversion"));
                this.CalcConfigCorrections.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigCorrections"));
                this.CalcConfigNpshRecCalculation.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigNpshRecCalculation"));
                this.CalcConfigSystemCurveCalculation.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigSystemCurveCalculation"));
                this.CalcConfigCurveList.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigCurveList"));
                this.CalcConfigIsoEtaCurveCalculation.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigIsoEtaCurveCalculation"));
            }
            catch (PcfSystemException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfSystemException(ex);
            }
        }

        /// <summary>
        /// Root name, encoding and version are fixed here; success or failure is reported through
        /// the return value and errInfo.
        /// </summary>
        public bool ToXmlFile(string fileSpec, bool saveCompressed, ErrorInfo errInfo)
        {
            return XmlLib.ToXmlFile(this, fileSpec, CurrentRootElementName, "UTF-16", CurrentFileVersion, saveCompressed, errInfo);
        }

        /// <summary>
        /// The version and root name passed here must match what the file holds; how a mismatch is
        /// reported is left to XmlLib through errInfo.
        /// </summary>
        public bool FromXmlFile(string fileSpec, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlFile(this, fileSpec, CurrentRootElementName, CurrentFileVersion, null, errInfo);
        }

        /// <summary>
        /// Unlike the snapshot helpers, this passes CurrentFileVersion instead of "0" and reports
        /// problems through errInfo.
        /// </summary>
        public string ToXmlString(ErrorInfo errInfo)
        {
            return XmlLib.ToXmlString(this, CurrentRootElementName, "UTF-16", CurrentFileVersion, errInfo);
        }

        /// <summary>
        /// Fills this object in place, like FromXml; the return value tells whether reading
        /// succeeded.
        /// </summary>
        public bool FromXmlString(string serializedXmlString, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlString(this, serializedXmlString, CurrentRootElementName, CurrentFileVersion, errInfo);
        }

        #endregion IXmlIO Implementation

        /// <summary>
        /// Static wrapper for ToXmlFile on the given instance.
        /// </summary>
        public static bool SaveToFile(string fileSpec, PcfCalcConfig calcConfig, bool saveCompressed, ErrorInfo errInfo)
        {
            return calcConfig.ToXmlFile(fileSpec, saveCompressed, errInfo);
        }

        /// <summary>
        /// Loads into a fresh instance and returns null on failure, so callers never receive a
        /// partly filled object; details are in errInfo.
        /// </summary>
        public static PcfCalcConfig OpenFromFile(string fileSpec, ErrorInfo errInfo)
        {
            PcfCalcConfig calcConfig = new PcfCalcConfig("");
            if (calcConfig.FromXmlFile(fileSpec, errInfo) == true)
            {
                return calcConfig;
            }
            return null;
        }

        /// <summary>
        /// Reads the PcfCalculationCaseAttribute on the enum member of the given case and returns
        /// its mode, so every case must carry that attribute. The case must be a named member,
        /// because the lookup goes through the member's name.
        /// </summary>
        public static PcfCalculationMode GetCalculationMode(PcfCalculationCase calculationCase)
        {
            // Looks up the enum field by its name; a value that is not a named member has no
            // matching field.
            FieldInfo fieldInfo = typeof(PcfCalculationCase).GetField(calculationCase.ToString());
            object[] attrInstances = fieldInfo.GetCustomAttributes(typeof(PcfCalculationCaseAttribute), false);
            if (attrInstances.Length > 0)
            {
                return ((PcfCalculationCaseAttribute)attrInstances[0]).CalculationMode;
            }
            // A named case without the attribute is treated as an implementation error and throws.
            throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Implementation violation: Mapping of PcfCalculationCase = {0} to PcfCalculationMode is not possible because the Enum value for {0} has no attached PcfCalculationCaseAttribute.", new object[] { calculationCase }));
        }

        /// <summary>
        /// Same attribute lookup as GetCalculationMode, but returns the relation type; the Op…
        /// permission properties rely on it.
        /// </summary>
        public static PcfCurveSetRelationType GetCurveSetRelationType(PcfCalculationCase calculationCase)
        {
            FieldInfo fieldInfo = typeof(PcfCalculationCase).GetField(calculationCase.ToString());
            object[] attrInstances = fieldInfo.GetCustomAttributes(typeof(PcfCalculationCaseAttribute), false);
            if (attrInstances.Length > 0)
            {
                return ((PcfCalculationCaseAttribute)attrInstances[0]).CurveSetRelationType;
            }
            throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Implementation violation: PcfCalculationCase = {0} has no attached PcfCalculationCaseAttribute.", new object[] { calculationCase }));
        }

        /// <summary>
        /// Never returns false: the result is true or an exception. None is always accepted, and
        /// any other case must map to the given mode.
        /// </summary>
        public static bool VerifyCalculationCase(PcfCalculationCase calculationCase, PcfCalculationMode calculationMode)
        {
            // None is accepted for every mode without reading an attribute.
            if (calculationCase == PcfCalculationCase.None)
            {
                return true;
            }
            // Throws PcfPumpException for a case without the attribute before the modes are
            // compared.
            PcfCalculationMode currentMode = PcfCalcConfig.GetCalculationMode(calculationCase);
            if (currentMode != calculationMode)
            {
                throw new PcfSystemException(ReflectionLib.GetMethodFullName(2, "Implementation violation: Setting CalculationCase = {0} for {1} calculation mode not supported.", new object[] { calculationCase, calculationMode }));
            }
            return true;
        }

        /// <summary>
        /// Keeps the order of EnumToList and returns the cases whose attribute maps to the given
        /// mode.
        /// </summary>
        public static PcfCalculationCase[] GetCalculationCases(PcfCalculationMode calculationMode)
        {
            // Each listed value goes through GetCalculationMode, so one member without the
            // attribute makes the whole call throw.
            List<PcfCalculationCase> calcCases = EnumLib.EnumToList<PcfCalculationCase>();
            List<PcfCalculationCase> filteredList = new List<PcfCalculationCase>();
            foreach (PcfCalculationCase cc in calcCases)
            {
                // Unlike GetLimitedDesignCalcCases, members without the attribute are not skipped
                // here; the lookup throws instead.
                if (GetCalculationMode(cc) == calculationMode)
                {
                    filteredList.Add(cc);
                }
            }
            return filteredList.ToArray<PcfCalculationCase>();
        }

        /// <summary>
        /// With false, returns all DesignPoint cases; with true, keeps only those whose attribute
        /// has ApplyLimitedDesignCalc set, in the same order.
        /// </summary>
        public static PcfCalculationCase[] GetDesignCalculationCases(bool applyLimitedDesignCalc)
        {
            PcfCalculationCase[] allCases = PcfCalcConfig.GetCalculationCases(PcfCalculationMode.DesignPoint);
            // The attribute is read again here; since GetCalculationCases already required it, the
            // length check always passes for these cases.
            if (applyLimitedDesignCalc == true)
            {
                List<PcfCalculationCase> filteredList = new List<PcfCalculationCase>();
                foreach (PcfCalculationCase cc in allCases)
                {
                    FieldInfo fieldInfo = typeof(PcfCalculationCase).GetField(cc.ToString());
                    object[] attrInstances = fieldInfo.GetCustomAttributes(typeof(PcfCalculationCaseAttribute), false);
                    if (attrInstances.Length > 0)
                    {
                        PcfCalculationCaseAttribute ccAttr = (PcfCalculationCaseAttribute)attrInstances[0];
                        if (ccAttr.ApplyLimitedDesignCalc == true)
                        {
                            filteredList.Add(cc);
                        }
                    }
                }
                return filteredList.ToArray<PcfCalculationCase>();
            }
            // The array from GetCalculationCases is returned unchanged.
            return allCases;
        }

        /// <summary>
        /// Scans every case of every mode for ApplyLimitedDesignCalc; members without the attribute
        /// are skipped instead of throwing, and modes are not filtered.
        /// </summary>
        public static PcfCalculationCase[] GetLimitedDesignCalcCases()
        {
            List<PcfCalculationCase> calcCases = EnumLib.EnumToList<PcfCalculationCase>();
            List<PcfCalculationCase> filteredList = new List<PcfCalculationCase>();
            foreach (PcfCalculationCase cc in calcCases)
            {
                FieldInfo fieldInfo = typeof(PcfCalculationCase).GetField(cc.ToString());
                object[] attrInstances = fieldInfo.GetCustomAttributes(typeof(PcfCalculationCaseAttribute), false);
                // A missing attribute silently excludes the case here, unlike in
                // GetCalculationMode, where it throws.
                if (attrInstances.Length > 0)
                {
                    PcfCalculationCaseAttribute ccAttr = (PcfCalculationCaseAttribute)attrInstances[0];
                    if (ccAttr.ApplyLimitedDesignCalc == true)
                    {
                        filteredList.Add(cc);
                    }
                }
            }
            return filteredList.ToArray<PcfCalculationCase>();
        }

    }

}
