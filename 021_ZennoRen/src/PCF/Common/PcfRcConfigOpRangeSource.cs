/*
 * Models the configuration of range charts. An op range source wraps one pump characteristic and
 * holds user range settings whose defaults come from that characteristic's operating limits.
 * PcfRcConfig owns the common settings, the sources and the op range sets. Sources and op ranges
 * are linked by data provider name strings, not by references, so lookups, usage checks and
 * renames all compare names. An op range collection stamps its parent set onto each range on add
 * and insert, and clears it on remove. PcfRangeChartPerfCalc keeps at most one performance
 * calculation parented to a range chart. Each type writes its own persisted members and then
 * fixed-name child elements to XML, and reads them back the same way.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ZennoRen.PCF.Common
{
    // --------------------------------------------------------------------------------
    /// <summary>
    /// A PcfRcConfigOpRangeSource contains all permissable ranges for a given PcfPumpCharacteristic.
    /// To be a source, the PcfPumpCharacteristic instance has to be set in the SourceDataDef family object.
    /// </summary>
    internal class PcfRcConfigOpRangeSource : PcfBase, ZennoRen.NLib.Common.IXmlIO
    {
        // --------------------------------------------------------------------------------
        public PcfRcConfigOpRangeSource()
        {
        }

        /// <summary>
        /// Created once with the PumpCharacteristic type and exposed read-only. It is never
        /// replaced: FromXml fills this same instance, so references to it stay valid.
        /// </summary>
        private PcfSourceDataDef m_SourceDataDef = new PcfSourceDataDef(PcfSourceDataDefType.PumpCharacteristic);
        public PcfSourceDataDef SourceDataDef
        {
            get
            {
                return m_SourceDataDef;
            }
        }

        /// <summary>
        /// Null when the source definition carries no characteristic. Every derived getter below
        /// checks this and falls back to "" or 0.
        /// </summary>
        public PcfPumpCharacteristic SourcePumpChar
        {
            get
            {
                return this.SourceDataDef.SourcePumpChar;
            }
        }

        /// <summary>
        /// The text getters return "" when there is no source characteristic, so display code never
        /// sees null from this class for that case.
        /// </summary>
        public string DisplayTitleChar
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return "";
                }
                else
                {
                    return this.SourcePumpChar.DisplayTitle;
                }
            }
        }

        public string Description
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return "";
                }
                else
                {
                    return this.SourcePumpChar.Description;
                }
            }
        }

        public string HydraulicIdentity
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return "";
                }
                else
                {
                    // Only SourcePumpChar is null-checked; HydraulicKey must be set on any
                    // characteristic assigned here.
                    return this.SourcePumpChar.HydraulicKey.HydraulicIdentity;
                }
            }
        }

        public string PumpTypeName
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return "";
                }
                else
                {
                    return this.SourcePumpChar.HydraulicKey.PumpTypeName;
                }
            }
        }

        public string PumpSize
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return "";
                }
                else
                {
                    // GeneralInfo is dereferenced without a check, the same precondition as
                    // HydraulicKey above.
                    return this.SourcePumpChar.GeneralInfo.PumpSize;
                }
            }
        }

        public string PumpDesignation
        {
            get
            {
                // An empty type name or size is shown as the "[???]" placeholder. Example: type
                // "ABC" with empty size gives "ABC [???]"; with no source characteristic the
                // result is "[???] [???]".
                string designationA = (this.PumpTypeName.Length > 0 ? this.PumpTypeName : "[???]");
                string designationB = (this.PumpSize.Length > 0 ? this.PumpSize : "[???]");

                return string.Format("{0} {1}", designationA, designationB);
            }
        }

        /// <summary>
        /// The *Limit getters read through to the characteristic's OperatingLimits and are never
        /// stored here. They give 0 when there is no source, which
        /// InitOpRangeCalculationSettingsFromLimits then copies as is.
        /// </summary>
        public double MinD2ExecPercentLimit
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return 0d;
                }
                return this.SourcePumpChar.OperatingLimits.MinD2ExecPercentLimit;
            }
        }

        public double MaxD2ExecPercentLimit
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return 0d;
                }
                return this.SourcePumpChar.OperatingLimits.MaxD2ExecPercentLimit;
            }
        }

        public double MinFlowBEPPercentLimit
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return 0d;
                }
                return this.SourcePumpChar.OperatingLimits.MinFlowBEPPercentLimit;
            }
        }

        public double MaxFlowBEPPercentLimit
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return 0d;
                }
                return this.SourcePumpChar.OperatingLimits.MaxFlowBEPPercentLimit;
            }
        }

        public double MinPumpSpeedLimit
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return 0d;
                }
                return this.SourcePumpChar.OperatingLimits.MinPumpSpeedLimit;
            }
        }

        public double MaxPumpSpeedLimit
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return 0d;
                }
                return this.SourcePumpChar.OperatingLimits.MaxPumpSpeedLimit;
            }
        }

        public int MinStageNumberLimit
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return 0;
                }
                return this.SourcePumpChar.OperatingLimits.MinStageNumberLimit;
            }
        }

        public int MaxStageNumberLimit
        {
            get
            {
                if (this.SourcePumpChar == null)
                {
                    return 0;
                }
                return this.SourcePumpChar.OperatingLimits.MaxStageNumberLimit;
            }
        }

        /// <summary>
        /// The persisted user settings start at 0. InitOpRangeCalculationSettingsFromLimits treats
        /// 0 or below as unset, and nothing here enforces Min &lt;= Max or keeps values inside the
        /// limits.
        /// </summary>
        private double m_MinD2ExecPercent;
        [ZennoRen.NLib.Common.Persist]
        public double MinD2ExecPercent
        {
            get
            {
                return m_MinD2ExecPercent;
            }
            set
            {
                m_MinD2ExecPercent = value;
            }
        }

        private double m_MaxD2ExecPercent;
        [ZennoRen.NLib.Common.Persist]
        public double MaxD2ExecPercent
        {
            get
            {
                return m_MaxD2ExecPercent;
            }
            set
            {
                m_MaxD2ExecPercent = value;
            }
        }

        private double m_MinFlowBEPPercent;
        [ZennoRen.NLib.Common.Persist]
        public double MinFlowBEPPercent
        {
            get
            {
                return m_MinFlowBEPPercent;
            }
            set
            {
                m_MinFlowBEPPercent = value;
            }
        }

        private double m_MaxFlowBEPPercent;
        [ZennoRen.NLib.Common.Persist]
        public double MaxFlowBEPPercent
        {
            get
            {
                return m_MaxFlowBEPPercent;
            }
            set
            {
                m_MaxFlowBEPPercent = value;
            }
        }

        private int m_MinStageNumber;
        [ZennoRen.NLib.Common.Persist]
        public int MinStageNumber
        {
            get
            {
                return m_MinStageNumber;
            }
            set
            {
                m_MinStageNumber = value;
            }
        }

        private int m_MaxStageNumber;
        [ZennoRen.NLib.Common.Persist]
        public int MaxStageNumber
        {
            get
            {
                return m_MaxStageNumber;
            }
            set
            {
                m_MaxStageNumber = value;
            }
        }

        // --------------------------------------------------------------------------------
        public void InitOpRangeCalculationSettingsFromLimits(bool initNonZeroValues)
        {
            // Each setting is handled on its own: a value of 0 or below is taken from its limit,
            // and initNonZeroValues=true overwrites every setting. Example: MinD2ExecPercent=0 and
            // MaxD2ExecPercent=95 with limits 70/100 become 70/95 when false and 70/100 when true.
            if (this.MinD2ExecPercent <= 0d || initNonZeroValues)
            {
                this.MinD2ExecPercent = this.MinD2ExecPercentLimit;
            }
            if (this.MaxD2ExecPercent <= 0d || initNonZeroValues)
            {
                this.MaxD2ExecPercent = this.MaxD2ExecPercentLimit;
            }
            if (this.MinFlowBEPPercent <= 0d || initNonZeroValues)
            {
                this.MinFlowBEPPercent = this.MinFlowBEPPercentLimit;
            }
            if (this.MaxFlowBEPPercent <= 0d || initNonZeroValues)
            {
                this.MaxFlowBEPPercent = this.MaxFlowBEPPercentLimit;
            }
            // The stage numbers follow the same rule with integer zero, so a characteristic whose
            // stage limits are 0 leaves both stage settings at 0.
            if (this.MinStageNumber <= 0 || initNonZeroValues)
            {
                this.MinStageNumber = this.MinStageNumberLimit;
            }
            if (this.MaxStageNumber <= 0 || initNonZeroValues)
            {
                this.MaxStageNumber = this.MaxStageNumberLimit;
            }
        }

        // --------------------------------------------------------------------------------
        public void ToXml(XmlElement xElement)
        {
            try
            {
                ZennoRen.NLib.Common.XmlLib.WriteObjectToXmlElement(this, xElement);
                // The source definition is written as a fixed "SourceDataDef" child after this
                // object's own members, and FromXml reads it back by the same name.
                this.SourceDataDef.ToXml(ZennoRen.NLib.Common.XmlLib.AddChildElement(xElement, "SourceDataDef"));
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

        // --------------------------------------------------------------------------------
        public void FromXml(XmlElement xElement)
        {
            // A null element leaves both the settings and SourceDataDef unchanged.
            if (xElement == null)
            {
                return;
            }
            try
            {
                ZennoRen.NLib.Common.XmlLib.InitObjectFromXmlElement(this, xElement);
                // Reads into the existing SourceDataDef instance rather than creating a new one.
                this.SourceDataDef.FromXml(ZennoRen.NLib.Common.XmlLib.GetChildElement(xElement, "SourceDataDef"));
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

    // --------------------------------------------------------------------------------
    /// <summary>
    /// A PcfRcConfigOpRangeCollection contains all operating ranges of an operating
    /// range set. The configuration GUI shows all currently possible user configuration settings.
    /// Each operating range has a dedicated operating range type.
    /// <para type="description">
    /// The collection is used basically for the following reasons:
    /// A PcfRangeChartDef instance can hold one or more operating range sets.
    /// An operating range set groups ranges for a specific performance data curve.
    /// For each select performance data curve there potentially is a separate OpRangeSetCollection.
    /// </para>
    /// </summary>
    internal class PcfRcConfigOpRangeCollection : PcfBaseCollection<PcfRcConfigOpRange>, ZennoRen.NLib.Common.IXmlIOCollection
    {
        // --------------------------------------------------------------------------------
        public PcfRcConfigOpRangeCollection(PcfRcConfigOpRangeSet parentOpRangeSet)
        {
            // The owning set is fixed for the collection's lifetime and is stamped onto every
            // range that passes through Add or Insert.
            m_ParentOpRangeSet = parentOpRangeSet;
        }

        private PcfRcConfigOpRangeSet m_ParentOpRangeSet;
        public PcfRcConfigOpRangeSet ParentOpRangeSet
        {
            get
            {
                return m_ParentOpRangeSet;
            }
        }

        // --------------------------------------------------------------------------------
        public PcfRcConfigOpRange Add(PcfRcConfigOpRange operatingRange)
        {
            // The parent link is set before the range enters the list. It is not checked whether
            // the range already belongs to another set; the new set simply overwrites the link.
            // The argument is returned so calls can be chained.
            operatingRange.ParentOpRangeSet = m_ParentOpRangeSet;
            base.Add(operatingRange);

            return operatingRange;
        }

        // --------------------------------------------------------------------------------
        public PcfRcConfigOpRange Insert(int index, PcfRcConfigOpRange rcConfigOpRange)
        {
            // Same parent stamping as Add. The index rules are those of the base Insert.
            rcConfigOpRange.ParentOpRangeSet = m_ParentOpRangeSet;
            base.Insert(index, rcConfigOpRange);

            return rcConfigOpRange;
        }

        // --------------------------------------------------------------------------------
        public bool Remove(PcfRcConfigOpRange rcConfigOpRange)
        {
            // ClearParent runs only when the range was actually removed, so a range that was never
            // in this collection keeps its parent link.
            if (base.Remove(rcConfigOpRange))
            {
                rcConfigOpRange.ClearParent();
                return true;
            }
            return false;
        }

        // --------------------------------------------------------------------------------
        public new void RemoveAt(int index)
        {
            // An out-of-range index is ignored silently instead of throwing. The parent is cleared
            // while the item can still be reached through the indexer.
            if (index >= 0 && index < this.Count)
            {
                this[index].ClearParent();
                base.RemoveAt(index);
            }
        }

        // --------------------------------------------------------------------------------
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                ZennoRen.NLib.Common.XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfRcConfigOpRange rcConfigOpRange in this)
                {
                    rcConfigOpRange.ToXml(ZennoRen.NLib.Common.XmlLib.AddChildElement(xElement, childElementName));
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

        // --------------------------------------------------------------------------------
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                this.Clear();
                if (xElement == null)
                {
                    return;
                }
                ZennoRen.NLib.Common.XmlLib.InitObjectFromXmlElement(this, xElement);
                foreach (XmlElement childElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // Each range starts with PcfOpRangeType.None and is then filled from its
                    // element. Going through this.Add gives it the parent link.
                    PcfRcConfigOpRange rcConfigOpRange = new PcfRcConfigOpRange(PcfOpRangeType.None);
                    rcConfigOpRange.FromXml(childElement);
                    this.Add(rcConfigOpRange);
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

    // --------------------------------------------------------------------------------
    /// <summary>
    /// A PcfRcConfig instance contains
    /// PcfRcConfigOpRangeSources, PcfRcConfigOpRangeSets array
    /// </summary>
    internal class PcfRcConfig : PcfBase, ZennoRen.NLib.Common.IXmlIO
    {
        /// <summary>
        /// Replaced in FromXml by PcfSystem.ApplicationInfo when the stored value is empty.
        /// </summary>
        private string m_ApplicationInfo = "";

        /// <summary>
        /// The three child objects are created once and exposed read-only. FromXml reloads them in
        /// place, so references held elsewhere survive a reload.
        /// </summary>
        private PcfRcConfigCommonSettings m_RcConfigCommonSettings = new PcfRcConfigCommonSettings();
        private PcfRcConfigOpRangeSourceCollection m_RcConfigOpRangeSources = new PcfRcConfigOpRangeSourceCollection();
        private PcfRcConfigOpRangeSetCollection m_RcConfigOpRangeSets = new PcfRcConfigOpRangeSetCollection();

        // --------------------------------------------------------------------------------
        public PcfRcConfig(string applicationInfo)
        {
            this.ApplicationInfo = applicationInfo;
        }

        [ZennoRen.NLib.Common.Persist(WriteEmptyValue = true)]
        public string ApplicationInfo
        {
            get
            {
                return m_ApplicationInfo;
            }
            set
            {
                m_ApplicationInfo = value;
            }
        }

        [PcfDataTreeNodeAttribute]
        public PcfRcConfigCommonSettings RcConfigCommonSettings
        {
            get
            {
                return m_RcConfigCommonSettings;
            }
        }

        [PcfDataTreeNodeAttribute]
        public PcfRcConfigOpRangeSourceCollection RcConfigOpRangeSources
        {
            get
            {
                return m_RcConfigOpRangeSources;
            }
        }

        [PcfDataTreeNodeAttribute]
        public PcfRcConfigOpRangeSetCollection RcConfigOpRangeSets
        {
            get
            {
                return m_RcConfigOpRangeSets;
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Retrieve all rc config op range sets as defined by the array of guids.
        /// </summary>
        /// <param name="rcConfigOpRangeSetGuids"></param>
        /// <returns></returns>
        public List<PcfRcConfigOpRangeSet> GetRangeChartOpRangeSets(string[] rcConfigOpRangeSetGuids)
        {
            // The result follows the order of the guid array. An unknown guid is skipped, and a
            // repeated guid adds the same set again. Example: guids [B, X, B] over sets [A, B]
            // gives [B, B]. A null or empty array gives an empty list.
            List<PcfRcConfigOpRangeSet> opRangeSets = new List<PcfRcConfigOpRangeSet>();
            if (rcConfigOpRangeSetGuids != null && rcConfigOpRangeSetGuids.Length > 0)
            {
                // --------------------------------------------------
                // Retrieve all op range sets as defined by the array of guids
                foreach (string opRangeSetGuid in rcConfigOpRangeSetGuids)
                {
                    foreach (PcfRcConfigOpRangeSet opRangeSet in this.RcConfigOpRangeSets)
                    {
                        // string.Compare without options is case-sensitive, so guids that differ
                        // only in letter case do not match.
                        if (string.Compare(opRangeSet.ObjectGuid, opRangeSetGuid) == 0)
                        {
                            opRangeSets.Add(opRangeSet);
                            // Only the first set with a given guid is taken for each requested
                            // guid.
                            break;
                        }
                    }
                }
            }
            return opRangeSets;
        }

        // --------------------------------------------------------------------------------
        public PcfRcConfigOpRangeSource GetRcConfigOpRangeSource(string dataProviderName)
        {
            // Returns the first source whose provider name matches, or null. Op ranges refer to
            // sources by this name.
            foreach (PcfRcConfigOpRangeSource rcConfigOpRangeSource in this.RcConfigOpRangeSources)
            {
                if (string.Compare(rcConfigOpRangeSource.SourceDataDef.DataProviderName, dataProviderName) == 0)
                {
                    return rcConfigOpRangeSource;
                }
            }
            return null;
        }

        // --------------------------------------------------------------------------------
        public bool IsRcConficOpRangeSourceUsed(PcfRcConfigOpRangeSource rcConfigOpRangeSource)
        {
            // A source counts as used when any op range in any set refers to its provider name.
            // One match is enough, so the scan stops at the first one.
            foreach (PcfRcConfigOpRangeSet rcConfigOpRangeSet in this.RcConfigOpRangeSets)
            {
                foreach (PcfRcConfigOpRange rcConfigOpRange in rcConfigOpRangeSet.RcConfigOpRanges)
                {
                    if (string.Compare(rcConfigOpRangeSource.SourceDataDef.DataProviderName, rcConfigOpRange.DataProviderName) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // --------------------------------------------------------------------------------
        public void UpdateOpRangeDataProviderNames(string oldDataProviderName, string newDataProviderName)
        {
            // Because links are plain name strings, every op range that refers to the old name
            // must be rewritten after a source is renamed. Otherwise GetRcConfigOpRangeSource no
            // longer finds its source.
            foreach (PcfRcConfigOpRangeSet rcConfigOpRangeSet in this.RcConfigOpRangeSets)
            {
                foreach (PcfRcConfigOpRange rcConfigOpRange in rcConfigOpRangeSet.RcConfigOpRanges)
                {
                    if (string.Compare(oldDataProviderName, rcConfigOpRange.DataProviderName) == 0)
                    {
                        rcConfigOpRange.DataProviderName = newDataProviderName;
                    }
                }
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Get a list of all unique pump characteristics contained in the PcfRcConfigOpRangeSource
        /// objects owned by this RC configuration.
        /// Each PcfRcConfigOpRangeSource instance has a PcfSourceDataDef instance be associated.
        /// <para>
        /// Do not return references to PcfRcConfigOpRangeSource instances since they might be deleted
        /// if the user decides to do so.
        /// </para>
        /// </summary>
        public List<PcfSourceDataDef> GetSourceDataDefsToCheckForUpdate()
        {
            // Returns one entry per source whose characteristic is not null, in source order.
            // Sources without a characteristic are left out.
            List<PcfSourceDataDef> sourceDataDefs = new List<PcfSourceDataDef>();
            foreach (PcfRcConfigOpRangeSource rcConfigOpRangeSource in this.RcConfigOpRangeSources)
            {
                if (rcConfigOpRangeSource.SourceDataDef.SourcePumpChar != null)
                {
                    sourceDataDefs.Add(rcConfigOpRangeSource.SourceDataDef);
                }
            }
            return sourceDataDefs;
        }

        // --------------------------------------------------------------------------------
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // The config's own members come first, then three fixed-name containers. The item
                // element names given here must match those passed in FromXml.
                ZennoRen.NLib.Common.XmlLib.WriteObjectToXmlElement(this, xElement);

                this.RcConfigCommonSettings.ToXml(ZennoRen.NLib.Common.XmlLib.AddChildElement(xElement, "RcConfigCommonSettings"));
                this.RcConfigOpRangeSources.ToXml(ZennoRen.NLib.Common.XmlLib.AddChildElement(xElement, "RcConfigOpRangeSources"), "RcConfigOpRangeSource");
                this.RcConfigOpRangeSets.ToXml(ZennoRen.NLib.Common.XmlLib.AddChildElement(xElement, "RcConfigOpRangeSets"), "RcConfigOpRangeSet");
            }
            catch (PcfSystemException)
            {
                // This type wraps errors in PcfSystemException, not the PcfPumpException used by
                // the collections it calls. A PcfPumpException from a child is therefore wrapped
                // once more here.
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfSystemException(ex);
            }
        }

        // --------------------------------------------------------------------------------
        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
            {
                return;
            }
            try
            {
                ZennoRen.NLib.Common.XmlLib.InitObjectFromXmlElement(this, xElement);

                // An empty stored ApplicationInfo is replaced by the running system's value, so a
                // loaded config always has a non-empty value when PcfSystem supplies one.
                if (this.ApplicationInfo.Length == 0)
                {
                    this.ApplicationInfo = PcfSystem.ApplicationInfo;
                }

                // The child containers are reloaded in place. The collections clear themselves
                // first, so no stale sources or sets remain.
                this.RcConfigCommonSettings.FromXml(ZennoRen.NLib.Common.XmlLib.GetChildElement(xElement, "RcConfigCommonSettings"));
                this.RcConfigOpRangeSources.FromXml(ZennoRen.NLib.Common.XmlLib.GetChildElement(xElement, "RcConfigOpRangeSources"), "RcConfigOpRangeSource");
                this.RcConfigOpRangeSets.FromXml(ZennoRen.NLib.Common.XmlLib.GetChildElement(xElement, "RcConfigOpRangeSets"), "RcConfigOpRangeSet");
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
    }

    // --------------------------------------------------------------------------------
    /// <summary>
    /// Since the PcfPumpPerformanceOutput object might contain additional performance
    /// data which is  "strange" we have to calculate performance again and again.
    /// I.e.: Stores additioal data such as current performance point values to be
    /// compared later on.
    /// </summary>
    internal class PcfRangeChartPerfCalc : PcfBase, ZennoRen.NLib.Common.IXmlIO
    {
        // --------------------------------------------------------------------------------
        public PcfRangeChartPerfCalc(PcfRangeChart parentRangeChart)
        {
            // The owning range chart is kept so that any performance calculation stored here can
            // be given it as parent.
            m_ParentRangeChart = parentRangeChart;
        }

        private PcfRangeChart m_ParentRangeChart;
        public PcfRangeChart ParentRangeChart
        {
            get
            {
                return m_ParentRangeChart;
            }
        }

        private PcfPumpPerformanceCalculation m_PerfCalc;
        public PcfPumpPerformanceCalculation PerfCalc
        {
            get
            {
                return m_PerfCalc;
            }
        }

        // --------------------------------------------------------------------------------
        public void SetPerfCalc(PcfPumpPerformanceCalculation perfCalc)
        {
            if (perfCalc == null)
            {
                // Null is rejected; ClearPerfCalc is the way to drop the calculation.
                throw new PcfPumpException(ZennoRen.NLib.Common.ReflectionLib.GetMethodFullName(1, "Setting PerfCalc to null is not allowed by software design."));
            }
            // The previous calculation is detached from the chart before being replaced, so it no
            // longer points at this chart.
            this.ClearPerfCalc();
            m_PerfCalc = perfCalc;
            m_PerfCalc.SetParentObject(ParentRangeChart);
        }

        // --------------------------------------------------------------------------------
        public void ClearPerfCalc()
        {
            if (m_PerfCalc != null)
            {
                // The parent link is cleared before the reference is dropped.
                m_PerfCalc.SetParentObject(null);
                m_PerfCalc = null;
            }
        }

        // --------------------------------------------------------------------------------
        public void ToXml(XmlElement xElement)
        {
            try
            {
                ZennoRen.NLib.Common.XmlLib.WriteObjectToXmlElement(this, xElement);
                // The "PerfCalc" child is written only when a calculation is set. FromXml uses its
                // absence to skip creating one.
                if (this.PerfCalc != null)
                {
                    this.PerfCalc.ToXml(ZennoRen.NLib.Common.XmlLib.AddChildElement(xElement, "PerfCalc"));
                }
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

        // --------------------------------------------------------------------------------
        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
            {
                return;
            }
            try
            {
                ZennoRen.NLib.Common.XmlLib.InitObjectFromXmlElement(this, xElement);
                XmlElement perfCalcElem = ZennoRen.NLib.Common.XmlLib.GetChildElement(xElement, "PerfCalc");
                // With no "PerfCalc" child the current calculation is left in place. When the
                // child is present, a new instance replaces the field and is parented to the chart
                // before it reads its data.
                if (perfCalcElem != null)
                {
                    this.m_PerfCalc = new PcfPumpPerformanceCalculation("");
                    this.m_PerfCalc.SetParentObject(this.ParentRangeChart);
                    this.m_PerfCalc.FromXml(perfCalcElem);
                }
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
    }

    // --------------------------------------------------------------------------------
    /// <summary>
    /// Holds all necessary interpolation factors for each performance data curve at a specific
    /// iso efficiency chart paramter value
    /// </summary>
    internal class PcfIsoEtaInterpolationFactors
    {
        /// <summary>
        /// A plain data holder with no XML support. The Factor* and CorrFactor* values default to
        /// 1, and CorrEndSlopeHead and CorrEndSlopeEta default to 0.
        /// </summary>
        public double ParamValue;
        public bool IncludeCorrFactors;

        public double CorrEndSlopeHead;
        public double CorrEndSlopeEta;

        public double FactorHeadX = 1d;
        public double FactorHeadY = 1d;
        public double FactorHeadBEPX = 1d;
        public double FactorHeadBEPY = 1d;
        public double FactorEtaBEPX = 1d;
        public double FactorEtaBEPY = 1d;

        public double CorrFactorHeadX = 1d;
        public double CorrFactorHeadY = 1d;
        public double CorrFactorHeadBEPX = 1d;
        public double CorrFactorHeadBEPY = 1d;
        public double CorrFactorEtaBEPX = 1d;
        public double CorrFactorEtaBEPY = 1d;

        /// <summary>
        /// Only the parameter value and the correction flag are set here; every factor keeps its
        /// default until assigned.
        /// </summary>
        public PcfIsoEtaInterpolationFactors(double paramValue, bool includeCorrFactors)
        {
            this.ParamValue = paramValue;
            this.IncludeCorrFactors = includeCorrFactors;
        }
    }
}
