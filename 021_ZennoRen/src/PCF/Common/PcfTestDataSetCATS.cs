/*
 * Loads one pump test record, with its test points, pump data and unit definitions, from a
 * database file into a four-table DataSet. It then turns that data into a pump characteristic:
 * fluid properties, unit configuration, impellers and fitted curve sets. GetDataSetCATS runs the
 * queries and decides the test type. SetDataSetCATS caches the Test, Testpkt, Pumpe and Units
 * tables in fields that the other methods read, so it has to run first (directly or through
 * FromXml). InitPumpCharFromTestData is meant to run before CreateAndInitCurveSet, because it may
 * rewrite the stored pump speed that the curve set later reads.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using System.Globalization;

using ZennoRen.NLib.Common;

#endregion

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Holds a test id, a test type and the loaded DataSet. It also serves display strings for data
    /// items taken from the Test and Pumpe rows, and it persists itself, including the whole
    /// DataSet, to XML.
    /// </summary>
    internal class PcfTestDataSetCATS : PcfBase, IPcfDataItemValueProvider, IXmlIO                // $BaseInterface$
    {
        #region Constants

        /// <summary>
        /// Column names used as x and y fields when building curves; ref_q_out is also the sort key
        /// for test points, so curve points are added in ascending flow order.
        /// </summary>
        private const string FieldNameFlowValue = "ref_q_out";
        private const string FieldNameHeadValue = "ref_head";
        private const string FieldNameEtaValue = "ref_eta_pump";
        private const string FieldNamePowerValue = "ref_pwr_pump_bp";
        private const string FieldNameNpshValue = "ref_npsh";
        private const string FieldNameBalFlowValue = "ref_q_e";
        private const string FieldNameDimensionValue = "Lfrd1_D2_ausg";
        private const string FieldNameDensityValue = "ref_Dichte";
        private const string FieldNameTemperatureValue = "ref_Temp";
        private const string FieldNameGravityValue = "Erdbeschleunigung";

        /// <summary>
        /// Begins with " AND ", so it must be appended to an existing condition; it keeps only test
        /// points whose four take-off target flows are all zero or NULL.
        /// </summary>
        private const string NoneTakeOffFilter = " AND (tp_q_soll_z1=0 OR tp_q_soll_z1 IS NULL)"
                                               + " AND (tp_q_soll_z2=0 OR tp_q_soll_z2 IS NULL)"
                                               + " AND (tp_q_soll_z3=0 OR tp_q_soll_z3 IS NULL)"
                                               + " AND (tp_q_soll_z4=0 OR tp_q_soll_z4 IS NULL)";

        #endregion

        #region Member Variables

        /// <summary>
        /// Decides in CreateAndInitCurveSet whether head/NPSH curves or IsoNpsh curves are built;
        /// any other value yields a curve set without curves.
        /// </summary>
        private PcfTestType m_TestType;
        private int m_TestId;
        private System.Data.DataSet m_DataSetCATS;
        /// <summary>
        /// These four table references are set only by SetDataSetCATS and are null when no DataSet
        /// is loaded or a table of that name is absent.
        /// </summary>
        private DataTable dtTest;
        private DataTable dtTestpkt;
        private DataTable dtPumpe;
        private DataTable dtUnits;
        private string m_DbFileSpec = "";
        /// <summary>
        /// Receives the ObjectGuid of the last curve set returned by CreateAndInitCurveSet.
        /// </summary>
        private string m_CurveSetGuid = "";

        #endregion

        #region Construction and Destruction

        public PcfTestDataSetCATS()
        {
        }

        #endregion

        #region Base: Public Properties

        [Persist(IsXmlAttribute = true)]
        public PcfTestType TestType
        {
            get { return m_TestType; }
            set { m_TestType = value; }
        }

        [Persist]
        public string DbFileSpec
        {
            get { return m_DbFileSpec; }
            set { m_DbFileSpec = value; }
        }

        [Persist]
        public int TestId
        {
            get { return m_TestId; }
            set { m_TestId = value; }
        }

        [Persist]
        public string CurveSetGuid
        {
            get { return m_CurveSetGuid; }
            set { m_CurveSetGuid = value; }
        }

        #endregion Base: Public Properties

        #region Derived: Public Properties

        public System.Data.DataSet DataSetCATS
        {
            get { return m_DataSetCATS; }
        }

        #endregion

        #region Base Services

        /// <summary>
        /// Passing null clears all four table fields. A table name missing from the DataSet also
        /// gives null for that field, because the DataTableCollection string indexer returns null
        /// for unknown names.
        /// </summary>
        public void SetDataSetCATS(DataSet dataSetCATS)
        {
            m_DataSetCATS = dataSetCATS;

            dtTest    = m_DataSetCATS != null ?  m_DataSetCATS.Tables["Test"] : null;
            dtTestpkt = m_DataSetCATS != null ?  m_DataSetCATS.Tables["Testpkt"] : null;
            dtPumpe   = m_DataSetCATS != null ?  m_DataSetCATS.Tables["Pumpe"] : null;
            dtUnits   = m_DataSetCATS != null ?  m_DataSetCATS.Tables["Units"] : null;
        }

        /// <summary>
        /// Reads the first Test row before the try block, so a missing or empty Test table raises
        /// an exception to the caller instead of returning false. Any exception inside the try is
        /// added to errInfo (when given) and turns the result into false.
        /// </summary>
        public bool InitPumpCharFromTestData(PcfPumpCharacteristic pumpChar, PcfDataAuthority dataAuthority, ErrorInfo errInfo)
        {
            DataRow drTest = dtTest.Rows[0];            // assert: (dtTest.Rows.Count == 1)

            try
            {
                pumpChar.RevisionNumber = -1;
                pumpChar.RevisionControlMode = PcfRevisionControlMode.None;

                pumpChar.HydraulicKey.HydraulicCategory = PcfPumpHydraulicCategory.TPC;
                // The test number is a filter-like key built from the id, e.g. TestId 4711 gives
                // "t_nr=4711".
                pumpChar.HydraulicKey.TestNumber = string.Format("t_nr={0}", this.TestId);
                pumpChar.HydraulicKey.TestType = this.TestType;
                pumpChar.HydraulicKey.DataAuthority = dataAuthority;

                // Change General Info Data
                pumpChar.GeneralInfo.DisplayTitle = string.Format("Evaluation of '{0}' ( {1} )", pumpChar.HydraulicKey.TestNumber, ConvLib.DateTimeToANSIString(DateTime.Now));
                pumpChar.GeneralInfo.FirstIssueDate = ConvLib.DateTimeToANSIString(DateTime.Now);
                // The editor name comes from column Pruefer, with "unknown" as the default handed
                // to FieldVal.
                pumpChar.GeneralInfo.FirstEditorName = dtTest != null ? AdoLib.FieldVal(drTest, "Pruefer", "unknown") : "unknown";

                if (this.DataSetCATS != null)
                {
                    // Get Fluid Properties
                    pumpChar.FluidPropertiesPumpInlet.FluidType = PcfFluidType.Water;
                    pumpChar.FluidPropertiesPumpInlet.Pressure = 1.0;
                    // The defaults 20.0, 998.3 and 9.81 are passed to FieldVal for temperature,
                    // density and gravity. Viscosity and vapour pressure are computed from the
                    // already assigned pressure of 1.0 and the temperature via the IAPWS water
                    // routines, so these assignments must keep their order.
                    pumpChar.FluidPropertiesPumpInlet.Temperature = AdoLib.FieldVal(drTest, FieldNameTemperatureValue, 20.0);
                    pumpChar.FluidPropertiesPumpInlet.Density = AdoLib.FieldVal(drTest, FieldNameDensityValue, 998.3);
                    pumpChar.FluidPropertiesPumpInlet.KinViscosity = PcfFluidPropertyCalcIAPWS.GetKinViscosityWaterIAPWS(pumpChar.FluidPropertiesPumpInlet.Pressure, pumpChar.FluidPropertiesPumpInlet.Temperature);
                    pumpChar.FluidPropertiesPumpInlet.VaporPressure = PcfFluidPropertyCalcIAPWS.GetSatPressureWaterIAPWS(pumpChar.FluidPropertiesPumpInlet.Temperature);
                    pumpChar.FluidPropertiesPumpInlet.Gravity = AdoLib.FieldVal(drTest, FieldNameGravityValue, 9.81);

                    // UnitConfig
                    pumpChar.UnitConfigPumpChar.MapUnitConfig(this.GetUnitConfigFromTestData(), null);

                    // Set default trimming method PUHQ
                    pumpChar.CalculationRules.DefaultCurveTrimming.TrimMethod = PcfTrimMethod.PUHQ;
                }

                // When the active pump speed unit is not a base unit with factor 1, ref_Drehzahl
                // is multiplied by 60 in the Test row itself and the speed unit is set to rpm;
                // e.g. a stored 24.5 becomes 1470. AcceptChanges commits the edit, and
                // CreateAndInitCurveSet later reads this converted value.
                Unit drUnit = pumpChar.UnitConfigPumpChar.UnitSettingPumpSpeed.Unit;
                if (drUnit.BaseUnitFact != 1.0)
                {
                    drTest["ref_Drehzahl"] = AdoLib.FieldVal(drTest, "ref_Drehzahl", 0.0) * 60;
                    drTest.AcceptChanges();

                    pumpChar.UnitConfigPumpChar.SetActiveUnit(UnitGroupName.PumpSpeed, UnitClassName.Revolution, UnitSign.rpm);
                }

                return (true);
            }
            catch (Exception e)
            {
                if (errInfo != null)
                    errInfo.AddException(e);
            }
            return (false);
        }

        /// <summary>
        /// Returns null when speed, stage count, the first impeller or the type-specific curves
        /// fail, with reasons in errInfo. For a characteristic test it also appends one extra curve
        /// set per distinct take-off flow combination to takeOffCurveSets.
        /// </summary>
        public PcfPumpCurveSet CreateAndInitCurveSet(PcfPumpCharacteristic pumpChar, List<PcfPumpCurveSet> takeOffCurveSets, ErrorInfo errInfo)
        {
            DataRow drTest = dtTest.Rows[0];

            // Create PumpCurveSet
            PcfPumpCurveSet curveSet = new PcfPumpCurveSet(PcfPumpCurveSetType.SourcePumpCurveSet, pumpChar);

            // Reads the speed after any rpm conversion done in InitPumpCharFromTestData; zero,
            // negative or missing values stop the build.
            curveSet.PumpSpeed = AdoLib.FieldVal(drTest, "ref_Drehzahl", 0.0);
            if (curveSet.PumpSpeed <= 0.0)
            {
                if (errInfo != null)
                    errInfo.AddError("Invalid value: [Test].ref_Drehzahl = 0");
                return (null);
            }

            curveSet.StageNumber = AdoLib.FieldVal(drTest, "Test_Stufenzahl", 0);
            if (curveSet.StageNumber <= 0)
            {
                if (errInfo != null)
                    errInfo.AddError("Invalid value: [Test].Test_Stufenzahl = 0");
                return (null);
            }

            // First Impeller
            PcfPumpImpeller impeller = this.pCreatePumpImpeller(pumpChar, "Lfrd1_", errInfo);
            if (impeller != null) 
                curveSet.PumpImpellers.Add(impeller);
            else
                return (null);

            // D2Exec limits
            string filter = "Lfrd1_von_Stufe = 1";
            DataRow[] drs = dtPumpe.Select(filter);
            if (drs.Length > 0)
            {
                double d2Min = AdoLib.FieldVal(drs[0], "Lfrd1_D2_min", 0.0);
                double d2Max = AdoLib.FieldVal(drs[0], "Lfrd1_D2_max", 0.0);
                pumpChar.OperatingLimits.MinD2ExecPercentLimit = (d2Min > 0.0 ? (d2Min / impeller.D2Exec) * 100.0 : 0.0);
                pumpChar.OperatingLimits.MaxD2ExecPercentLimit = (d2Max > 0.0 ? (d2Max / impeller.D2Exec) * 100.0 : 0.0);
            }

            // Second Impeller
            impeller = this.pCreatePumpImpeller(pumpChar, "Lfrd2_", null);
            if (impeller != null)
                curveSet.PumpImpellers.Add(impeller);

            // Adjust Impeller flags
            if (curveSet.PumpImpellers.Count > 0) 
                curveSet.PumpImpellers[0].IsNpshImpeller = true;
            if (curveSet.PumpImpellers.Count > 0)
                curveSet.PumpImpellers[curveSet.PumpImpellers.Count - 1].IsHeadImpeller = true;

            // Create curves dependent on TestType
            if (this.TestType == PcfTestType.CharacteristicTest)
            {
                if (!this.CreatePumpCurves_CharacteristicTest(pumpChar, curveSet, errInfo))
                    return (null);

                curveSet.DisplayTitle = curveSet.MkDefaultDisplayTitle(pumpChar);

                this.pCreateAndInitTakeOffCurveSets(pumpChar, curveSet, takeOffCurveSets);
            }
            else if (this.TestType == PcfTestType.SuctionTest)
            {
                if (!this.CreatePumpCurves_SuctionTest(pumpChar, curveSet, errInfo))
                    return (null);

                curveSet.DisplayTitle = curveSet.MkDefaultDisplayTitle(pumpChar);
            }

            this.CurveSetGuid = curveSet.ObjectGuid;

            return (curveSet);
        }

        /// <summary>
        /// Uses test points with TP_art=10 and no take-off flow, sorted by ascending flow. A head
        /// curve is required, while power and balancing flow curves are added only when their
        /// fields hold positive values. It then adds up to five NPSH curves, derives the missing
        /// power or efficiency curve, sets BEP points when an efficiency maximum is found, and
        /// sorts the curves.
        /// </summary>
        internal bool CreatePumpCurves_CharacteristicTest(PcfPumpCharacteristic pumpChar, PcfPumpCurveSet curveSet, ErrorInfo errInfo)
        {
            // Test points without take-off flows
            string filter = "TP_art=10" + NoneTakeOffFilter;
            DataRow[] drs = dtTestpkt.Select(filter, string.Format("{0} ASC", FieldNameFlowValue));
            UnitConfig unitConfig = pumpChar.UnitConfigPumpChar;

            // Head curve
            PcfPumpCurve headCurve = this.pCreatePumpCurve(drs, FieldNameFlowValue, FieldNameHeadValue, PcfPumpCurveType.Head, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpHead, true, errInfo);
            if (headCurve != null)
                curveSet.PumpCurves.Add(headCurve);
            else
            {
                if (errInfo != null)
                    errInfo.AddError("Cannot create head curve due to missing valid head data for T-Nr = {0}", this.TestId);
                return (false);
            }

            // Power curve
            PcfPumpCurve powerCurve = this.pCreatePumpCurve(drs, FieldNameFlowValue, FieldNamePowerValue, PcfPumpCurveType.Power, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpPower, true, null);
            if (powerCurve != null)
                curveSet.PumpCurves.Add(powerCurve);

            // Balancing flow curve
            PcfPumpCurve balFlowCurve = this.pCreatePumpCurve(drs, FieldNameFlowValue, FieldNameBalFlowValue, PcfPumpCurveType.BalancingFlow, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpFlow, true, null);
            if (balFlowCurve != null)
                curveSet.PumpCurves.Add(balFlowCurve);

            // NPSH curves
            for (int npshNo = 1; npshNo <= 5; npshNo++)
            {
                filter = string.Format("TP_art={0}", 20 + npshNo) + NoneTakeOffFilter;
                drs = dtTestpkt.Select(filter, string.Format("{0} ASC", FieldNameFlowValue));
                if (drs.Length > 0)
                {
                    PcfPumpCurveType npshCurveType = PcfPumpCurveType.None;
                    double headDrop = AdoLib.FieldVal(dtTest.Rows[0], string.Format("Head_Abfall{0}", npshNo), -1.0);
                    if (Math.Abs(headDrop - 0.0) <= 0.02)
                        npshCurveType = PcfPumpCurveType.Npsh0;
                    else if (Math.Abs(headDrop - 1.0) <= 0.02)
                        npshCurveType = PcfPumpCurveType.Npsh1;
                    else if (Math.Abs(headDrop - 3.0) <= 0.02)
                        npshCurveType = PcfPumpCurveType.Npsh3;
                    else if (headDrop >= 10.0)
                        npshCurveType = PcfPumpCurveType.NpshFc;
                    else if (headDrop >= 0.0)
                        npshCurveType = PcfPumpCurveType.NpshCustomHeadDrop;

                    if (npshCurveType != PcfPumpCurveType.None)
                    {
                        PcfPumpCurve npshCurve = this.pCreatePumpCurve(drs, FieldNameFlowValue, FieldNameNpshValue, npshCurveType, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpNpsh, true, null);
                        if (npshCurve != null)
                        {
                            // Only the custom type stores the head drop, e.g. 5.0 for Head_Abfall
                            // 5.
                            if (npshCurveType == PcfPumpCurveType.NpshCustomHeadDrop)
                                npshCurve.NpshCustomHeadDropPercent = headDrop;
                            curveSet.PumpCurves.Add(npshCurve);
                        }
                    }
                }
            }

            // Fills in whichever of the power or efficiency curves is derivable; failure aborts
            // the whole characteristic-test build.
            if (!curveSet.CreateDependentPowerOrEtaPumpCurve(errInfo))
                return (false);

            // BEP specific points
            double flowBEP = 0.0;
            // When no BEP flow can be found from the efficiency curve, the BEP-specific points and
            // InitP0P00 are skipped and the build still succeeds.
            if (curveSet.CalcFlowBEPfromEtaCurve(true, ref flowBEP))
            {
                curveSet.CreateAllBEPSpecificPoints(flowBEP, true, new PcfPumpCurveGroup[0]);
                curveSet.InitP0P00();
            }

            // Sorting by order number gives a fixed curve order regardless of the insertion order
            // above.
            curveSet.PumpCurves.Sort_ByOrderNo();
            return (true);
        }

        /// <summary>
        /// Builds one IsoNpsh curve (NPSH on x, head on y, no auto fitting) per distinct nominal
        /// flow tp_q_soll of the TP_art=10 points without take-offs. Curve fitting is then done by
        /// PcfTestEvaluation.InitIsoNpshCurveFitting. It returns false with an error when no curve
        /// could be built.
        /// </summary>
        private bool CreatePumpCurves_SuctionTest(PcfPumpCharacteristic pumpChar, PcfPumpCurveSet curveSet, ErrorInfo errInfo)
        {
            UnitConfig unitConfig = pumpChar.UnitConfigPumpChar;

            // Head field: per stage at NPSH nozzle if available
            string fieldNameHead = FieldNameHeadValue;
            // When the Test row names a stage at the NPSH nozzle and Testpkt has ref_head_s1, the
            // per-stage head is used and the curve set's stage number is overwritten with that
            // stage.
            if (dtTest.Columns.Contains("Stufe_NPSH_Stutzen"))
            {
                int npshStageNumber = AdoLib.FieldVal(dtTest.Rows[0], "Stufe_NPSH_Stutzen", 0);
                if ((npshStageNumber > 0) && dtTestpkt.Columns.Contains("ref_head_s1"))
                {
                    fieldNameHead = "ref_head_s1";
                    curveSet.StageNumber = npshStageNumber;
                }
            }

            // Distinct nominal flows
            DataView dv = dtTestpkt.DefaultView;
            dv.RowFilter = "TP_art=10" + NoneTakeOffFilter;
            dv.Sort = "tp_q_soll ASC";
            DataTable dtFlows = dv.ToTable(true, new string[] { "tp_q_soll" });

            foreach (DataRow drFlow in dtFlows.Rows)
            {
                double isoFlow = AdoLib.FieldVal(drFlow, "tp_q_soll", 0.0);

                // Selects points within a relative band of ±0.1 % around the nominal flow, e.g.
                // 100 gives 99.9 < q < 100.1001. The band filter carries no TP_art condition, so
                // points of any TP_art in that band take part. Invariant culture keeps a decimal
                // point in the filter text.
                StringBuilder filter = new StringBuilder(80);
                filter.AppendFormat(CultureInfo.InvariantCulture, "tp_q_soll > {0}", isoFlow * 0.999);
                filter.AppendFormat(CultureInfo.InvariantCulture, " AND tp_q_soll < {0}", isoFlow / 0.999);
                filter.Append(NoneTakeOffFilter);

                // Rows are sorted by NPSH descending, so the first of two points with near-equal
                // NPSH is the one kept by pCreatePumpCurve.
                DataRow[] drs = dtTestpkt.Select(filter.ToString(), string.Format("{0} DESC", FieldNameNpshValue));
                if (drs.Length > 0)
                {
                    PcfPumpCurve isoNpshCurve = this.pCreatePumpCurve(drs, FieldNameNpshValue, fieldNameHead, PcfPumpCurveType.IsoNpsh, unitConfig.UnitSettingPumpNpsh, unitConfig.UnitSettingPumpHead, false, null);
                    if (isoNpshCurve != null)
                    {
                        // The nominal flow is stored together with the unit setting string of the
                        // pump flow unit, so it can be interpreted later.
                        isoNpshCurve.IsoNpsh_IsoFlow = isoFlow;
                        isoNpshCurve.IsoNpsh_IsoFlowUnitSettingString = pumpChar.UnitConfigPumpChar.UnitSettingPumpFlow.UnitSettingString;
                        curveSet.PumpCurves.Add(isoNpshCurve);
                    }
                }
            }

            if (curveSet.PumpCurves.Count > 0)
            {
                if (PcfTestEvaluation.InitIsoNpshCurveFitting(pumpChar, curveSet, errInfo))
                {
                    curveSet.PumpCurves.Sort_ByOrderNo();
                    return (true);
                }
                return (false);
            }

            if (errInfo != null)
                errInfo.AddError("Could not create IsoNpsh curves from Suction Test data points.");
            return (false);
        }

        /// <summary>
        /// Groups the TP_art=10 points by their exact combination of four take-off target flows and
        /// builds one source curve set per combination. Each set copies speed and stage count and
        /// gets shallow clones of the source impellers.
        /// </summary>
        private void pCreateAndInitTakeOffCurveSets(PcfPumpCharacteristic pumpChar, PcfPumpCurveSet sourceCurveSet, List<PcfPumpCurveSet> takeOffCurveSets)
        {
            // Distinct take-off flow combinations
            DataView dv = dtTestpkt.DefaultView;
            dv.RowFilter = "TP_art=10 AND (tp_q_soll_z1 > 0 OR tp_q_soll_z2 > 0 OR tp_q_soll_z3 > 0 OR tp_q_soll_z4 > 0)";
            dv.Sort = "tp_q_soll_z1, tp_q_soll_z2 , tp_q_soll_z3, tp_q_soll_z4 ASC";
            // Distinct rows of the four take-off flow columns, i.e. one row per take-off
            // combination.
            DataTable dtTakeOffs = dv.ToTable(true, new string[] { "tp_q_soll_z1", "tp_q_soll_z2", "tp_q_soll_z3", "tp_q_soll_z4" });
            if (dtTakeOffs.Rows.Count == 0)
                return;

            // Take-off stage numbers
            List<int> takeOffStageNumbers = new List<int>();
            // Stage numbers for take-offs 1 to 4 come from the first Pumpe row, with 0 as default;
            // a 0 disables the take-off head curve for that position.
            for (int i = 1; i <= 4; i++)
            {
                string fieldName = string.Format("Z{0}_Q_ZE_bei_Stufe", i);
                takeOffStageNumbers.Add(AdoLib.FieldVal(dtPumpe.Rows[0], fieldName, 0));
            }

            foreach (DataRow drTakeOff in dtTakeOffs.Rows)
            {
                // Matches points by exact equality on all four take-off flows, formatted with
                // invariant culture so the filter parses regardless of the current locale.
                StringBuilder filter = new StringBuilder(80);
                filter.Append("TP_art=10");
                filter.AppendFormat(CultureInfo.InvariantCulture, " AND tp_q_soll_z1={0}", AdoLib.FieldVal(drTakeOff, "tp_q_soll_z1", 0.0));
                filter.AppendFormat(CultureInfo.InvariantCulture, " AND tp_q_soll_z2={0}", AdoLib.FieldVal(drTakeOff, "tp_q_soll_z2", 0.0));
                filter.AppendFormat(CultureInfo.InvariantCulture, " AND tp_q_soll_z3={0}", AdoLib.FieldVal(drTakeOff, "tp_q_soll_z3", 0.0));
                filter.AppendFormat(CultureInfo.InvariantCulture, " AND tp_q_soll_z4={0}", AdoLib.FieldVal(drTakeOff, "tp_q_soll_z4", 0.0));

                DataRow[] drs = dtTestpkt.Select(filter.ToString(), string.Format("{0} ASC", FieldNameFlowValue));
                if (drs.Length > 0)
                {
                    PcfPumpCurveSet takeOffCurveSet = new PcfPumpCurveSet(PcfPumpCurveSetType.SourcePumpCurveSet, pumpChar);
                    takeOffCurveSet.PumpSpeed = sourceCurveSet.PumpSpeed;
                    takeOffCurveSet.StageNumber = sourceCurveSet.StageNumber;

                    // pProcessTakeOffCurveSet returns false only for an empty row array, which
                    // this branch excludes, so each matching combination yields a set even when
                    // none of its curves could be built.
                    if (this.pProcessTakeOffCurveSet(drs, pumpChar.UnitConfigPumpChar, takeOffCurveSet, takeOffStageNumbers.ToArray()))
                    {
                        foreach (PcfPumpImpeller impeller in sourceCurveSet.PumpImpellers)
                            takeOffCurveSet.PumpImpellers.Add(impeller.CloneShallow());

                        takeOffCurveSet.PumpCurves.Sort_ByOrderNo();
                        takeOffCurveSet.DisplayTitle = this.pMkTakeOffCurveSetDisplayTitle(pumpChar, takeOffCurveSet);
                        takeOffCurveSets.Add(takeOffCurveSet);
                    }
                }
            }
        }

        /// <summary>
        /// Prefixes the default title with the take-off flow and its unit sign when the
        /// Head_TakeOff curve returned by FindPumpCurve has a positive flow, e.g. "TakeOff 12.5
        /// &lt;unit sign&gt; (&lt;default title&gt;)". It falls back to the default title
        /// otherwise.
        /// </summary>
        private string pMkTakeOffCurveSetDisplayTitle(PcfPumpCharacteristic pumpChar, PcfPumpCurveSet takeOffCurveSet)
        {
            StringBuilder title = new StringBuilder(80);
            PcfPumpCurve takeOffCurve = takeOffCurveSet.FindPumpCurve(PcfPumpCurveType.Head_TakeOff);
            if ((takeOffCurve != null) && (takeOffCurve.TakeOff_Flow > 0.0))
            {
                // The unit setting is rebuilt from the string stored on the curve, so rounding and
                // sign text match the unit in which the take-off flow was recorded.
                UnitSetting flowUnitSetting = new UnitSetting(takeOffCurve.TakeOff_FlowUnitSettingString);
                title.AppendFormat("TakeOff {0} {1} ({2})", ConvLib.MkString(takeOffCurve.TakeOff_Flow, flowUnitSetting.UnitRound), flowUnitSetting.UnitSignText, takeOffCurveSet.MkDefaultDisplayTitle(pumpChar));
            }
            else
                title.Append(takeOffCurveSet.MkDefaultDisplayTitle(pumpChar));
            return (title.ToString());
        }

        /// <summary>
        /// Adds head, power, take-off efficiency and balancing flow curves when data exist; none of
        /// them is required. It then adds one Head_TakeOff curve from ref_head_zN for each take-off
        /// position with a positive stage number and a positive target flow.
        /// </summary>
        private bool pProcessTakeOffCurveSet(DataRow[] testPointRows, UnitConfig unitConfig, PcfPumpCurveSet takeOffCurveSet, int[] takeOffStageNumbers)
        {
            if (testPointRows.Length == 0)
                return (false);

            PcfPumpCurve headCurve = this.pCreatePumpCurve(testPointRows, FieldNameFlowValue, FieldNameHeadValue, PcfPumpCurveType.Head, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpHead, true, null);
            if (headCurve != null)
                takeOffCurveSet.PumpCurves.Add(headCurve);

            PcfPumpCurve powerCurve = this.pCreatePumpCurve(testPointRows, FieldNameFlowValue, FieldNamePowerValue, PcfPumpCurveType.Power, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpPower, true, null);
            if (powerCurve != null)
                takeOffCurveSet.PumpCurves.Add(powerCurve);

            PcfPumpCurve etaCurve = this.pCreatePumpCurve(testPointRows, FieldNameFlowValue, FieldNameEtaValue, PcfPumpCurveType.Eta_TakeOff, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpEfficiency, true, null);
            if (etaCurve != null)
                takeOffCurveSet.PumpCurves.Add(etaCurve);

            PcfPumpCurve balFlowCurve = this.pCreatePumpCurve(testPointRows, FieldNameFlowValue, FieldNameBalFlowValue, PcfPumpCurveType.BalancingFlow, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpFlow, true, null);
            if (balFlowCurve != null)
                takeOffCurveSet.PumpCurves.Add(balFlowCurve);

            // Take-off head curves
            for (int i = 0; i < takeOffStageNumbers.Length; i++)
            {
                string fieldNameTakeOffFlow = string.Format("tp_q_soll_z{0}", i + 1);
                // All rows share the same take-off combination through the select filter, so the
                // first row's target flow stands for the group.
                double takeOffFlow = AdoLib.FieldVal(testPointRows[0], fieldNameTakeOffFlow, 0.0);
                if ((takeOffStageNumbers[i] > 0) && (takeOffFlow > 0.0))
                {
                    string fieldNameTakeOffHead = string.Format("ref_head_z{0}", i + 1);
                    PcfPumpCurve takeOffHeadCurve = this.pCreatePumpCurve(testPointRows, FieldNameFlowValue, fieldNameTakeOffHead, PcfPumpCurveType.Head_TakeOff, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpHead, true, null);
                    if (takeOffHeadCurve != null)
                    {
                        takeOffHeadCurve.TakeOff_Flow = takeOffFlow;
                        takeOffHeadCurve.TakeOff_FlowUnitSettingString = unitConfig.UnitSettingPumpFlow.UnitSettingString;
                        takeOffHeadCurve.TakeOff_StageNumber = takeOffStageNumbers[i];
                        takeOffCurveSet.PumpCurves.Add(takeOffHeadCurve);
                    }
                }
            }
            return (true);
        }

        /// <summary>
        /// Builds a curve from the rows in their given order, taking only points whose y value is
        /// positive. A point is skipped when FindXValue already reports its x value with tolerance
        /// 0.001. With no points left it records an error and returns null; when fitting is
        /// requested, a failed auto fit also returns null.
        /// </summary>
        private PcfPumpCurve pCreatePumpCurve(DataRow[] testPointRows, string fieldNameX, string fieldNameY, PcfPumpCurveType curveType, UnitSetting xUnitSetting, UnitSetting yUnitSetting, bool doCurveFitting, ErrorInfo errInfo)
        {
            PcfPumpCurve curve = new PcfPumpCurve(curveType, PcfPumpDataOrigin.BasePoints, xUnitSetting, yUnitSetting);

            foreach (DataRow dr in testPointRows)
            {
                double yValue = AdoLib.FieldVal(dr, fieldNameY, 0.0);
                if (yValue > 0.0)
                {
                    double xValue = AdoLib.FieldVal(dr, fieldNameX, 0.0);
                    if (!curve.XYCurve.FindXValue(xValue, 0.001))
                        curve.XYCurve.AddCurvePoint(xValue, yValue);
                }
            }

            if (curve.XYCurve.PtNo == 0)
            {
                if (errInfo != null)
                    errInfo.AddError("Cannot find values > 0 for field '{0}'", fieldNameY);
                return (null);
            }

            if (doCurveFitting && !PcfPumpCurveCalculator.DoAutoCurveFitting(curve, errInfo))
                return (null);

            return (curve);
        }

        /// <summary>
        /// Reads the impeller with the given column prefix from the first Pumpe row. D2_ausg and
        /// Flutzahl must be positive, otherwise an error is added and null is returned. Exceptions,
        /// e.g. from an empty Pumpe table, are added to errInfo and also give null.
        /// </summary>
        private PcfPumpImpeller pCreatePumpImpeller(PcfPumpCharacteristic pumpChar, string impellerPrefix, ErrorInfo errInfo)
        {
            try
            {
                DataRow drPumpe = dtPumpe.Rows[0];

                double d2 = AdoLib.FieldVal(drPumpe, impellerPrefix + "D2_ausg", 0.0F);
                int vaneNumber = AdoLib.FieldVal(drPumpe, impellerPrefix + "Flutzahl", 0);
                if (d2 <= 0.0)
                {
                    if (errInfo != null)
                        errInfo.AddError("Invalid value: [Pumpe].{0}D2_ausg = 0", impellerPrefix);
                    return (null);
                }
                if (vaneNumber <= 0)
                {
                    if (errInfo != null)
                        errInfo.AddError("Invalid value: [Pumpe].{0}Flutzahl = 0", impellerPrefix);
                    return (null);
                }

                UnitSign impellerDimensionUnitSign = pumpChar.UnitConfigPumpChar.UnitSettingDimension.UnitSign;
                // Abdrehzst_D2_ausg is a trim percentage: e.g. 5 gives a factor of 0.95, so an
                // executed D2 of 300 yields a full D2 of about 315.79.
                double trimFactor = 1.0 - AdoLib.FieldVal(drPumpe, impellerPrefix + "Abdrehzst_D2_ausg", 0.0) / 100.0;

                PcfPumpImpeller imp = new PcfPumpImpeller(impellerDimensionUnitSign);

                imp.Description = AdoLib.FieldVal(drPumpe, impellerPrefix + "Zchng_Nummer", "");
                imp.BladePitchAngle = 0.0;
                imp.D2Full = d2 / trimFactor; 
                imp.D2Exec = d2; 
                imp.D2aExec = imp.D2Exec; 
                imp.D2iExec = imp.D2Exec; 
                imp.D1 = 0.0; 
                imp.D0 = 0.0; 
                imp.B2 = 0.0; 
                imp.VaneNumber = 0; 
                imp.VaneAngleOutlet = 0.0; 
                imp.VaneProfileShapeOutlet = PcfPumpVaneProfileShape.None; 
                // A Flutzahl of 2 selects double stream and anything else single stream;
                // VaneNumber itself is set to 0 and not taken from Flutzahl.
                imp.ImpellerStream = vaneNumber == 2 ? PcfPumpImpellerStream.DoubleStream : PcfPumpImpellerStream.SingleStream; 
                imp.ImpellerDesign = PcfPumpImpellerDesign.Radial; 
                imp.HasBalancingHoles = false; 
                imp.IsOpen = false;

                return (imp);
            }
            catch (Exception e)
            {
                if (errInfo != null)
                    errInfo.AddException(e);
            }
            return (null);
        }

        /// <summary>
        /// Starts from the base performance unit configuration, applies the Units table mappings,
        /// then overrides flow with the unit defined for Testpkt.ref_q_out and pressure with bar.
        /// The overrides come last so they win over the mappings. A missing flow unit definition
        /// throws a PcfPumpException.
        /// </summary>
        public UnitConfig GetUnitConfigFromTestData()
        {
            // get default UnitConfig
            UnitConfig unitConfig = PcfSystem.GetBaseUnitConfigPerfCalc();

            this.pMapTestUnitSettings(unitConfig);

            // Set flow unit setting per field 'ref_q_out'
            unitConfig.SetActiveUnit(pGetUnitGroupTestUnitSetting(UnitGroupName.PumpFlow, "Testpkt", FieldNameFlowValue));

            // Set fixed pressure unit setting
            unitConfig.SetActiveUnit(UnitGroupName.FluidPressure, UnitClassName.Pressure, UnitSign.bar);
            
            return (unitConfig);
        }

        /// <summary>
        /// Applies one unit per unit group from the Units rows in table order: the first supported
        /// setting for a group is kept and later rows for that group are ignored. Rows whose
        /// Einheit is -1 or 140, or which lack the column (default -1), are skipped.
        /// </summary>
        private void pMapTestUnitSettings(UnitConfig unitConfig)
        {
            bool allowUnitChange = false;
            bool allowUnitRound = false;

            // Note: Settings with [Einheit] = -1 and = 140 are excluded
            List<int> dropUnitClassNrs = new List<int>(new int[] { -1, 140});

            List<UnitGroupName> mappedUnitGroupNames = new List<UnitGroupName>();       // assert: => only one setting per group allowed !

            foreach (DataRow dr in dtUnits.Rows)
            {
                int uClassNr =  AdoLib.FieldVal(dr, "Einheit", -1);
                if (dropUnitClassNrs.Contains(uClassNr))
                    continue;

                string table = AdoLib.FieldVal(dr, "Tabelle", "");
                string field = AdoLib.FieldVal(dr, "Feld", "");

                UnitSetting testUnitSetting = this.GetTestUnitSetting(table, field, ref allowUnitChange, ref allowUnitRound);
                if (unitConfig.IsUnitSettingSupported(testUnitSetting) && !mappedUnitGroupNames.Contains(testUnitSetting.UnitGroupName))
                {
                    mappedUnitGroupNames.Add(testUnitSetting.UnitGroupName);
                    unitConfig.SetActiveUnit(testUnitSetting.UnitGroupName, testUnitSetting.UnitClassName, testUnitSetting.UnitSign);
                }
            }
        }

        /// <summary>
        /// Throws when the field has no unit definition or its group differs from the required one.
        /// When the class and sign combination is not in the group, it returns the group's base
        /// unit.
        /// </summary>
        private UnitSetting pGetUnitGroupTestUnitSetting(UnitGroupName requiredUnitGroupName, string tableName, string fieldName)
        {
            bool allowUnitChange = false;
            bool allowUnitRound = false;
            UnitSetting unitSetting = this.GetTestUnitSetting(tableName, fieldName, ref allowUnitChange, ref allowUnitRound);
            if ((unitSetting == null) || !UnitGroupName.IsEqual(requiredUnitGroupName, unitSetting.UnitGroupName))
            {
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "tableName = '{0}', fieldName = '{1}'  has no unit definition for UnitGroup = '{2}'.",
                    tableName, fieldName, requiredUnitGroupName));
            }
            UnitGroup ug = unitSetting.UnitGroup;
            if (ug.UnitExists(unitSetting.UnitClassName, unitSetting.UnitSign))
                return (unitSetting);
            return (new UnitSetting(ug.UnitGroupName, ug.BaseUnitClass.UnitClassName, ug.BaseUnitClass.BaseUnit.UnitSign));
        }

        /// <summary>
        /// Returns null when Units has no complete definition for the table and field, or the unit
        /// group is unknown. Returns the group's base unit when the stored class and sign do not
        /// exist in that group. The ref flags are overwritten with the Units row's permissions.
        /// </summary>
        public UnitSetting GetTestUnitSetting(string tableName, string fieldName, ref bool allowUnitChange, ref bool allowUnitRound)
        {
            UnitGroupName ugn;
            UnitClassName ucn;
            UnitSign us;
            if (!this.pGetUnitDefinition(tableName, fieldName, out ugn, out ucn, out us, out allowUnitChange, out allowUnitRound))
                return (null);

            if (!UnitSystem.UnitSys.UnitGroupExists(ugn))
                return (null);
            UnitGroup ug = UnitSystem.UnitSys.GetUnitGroup(ugn);
            if ( ug.UnitExists(ucn, us))
                return (new UnitSetting(ugn, ucn, us));
            return (new UnitSetting(ug.UnitGroupName, ug.BaseUnitClass.UnitClassName, ug.BaseUnitClass.BaseUnit.UnitSign));
        }
        
        /// <summary>
        /// Looks up the first Units row whose Tabelle and Feld match via LIKE on quoted literals
        /// built by MkSqlTxt. Einheitenklasse maps to group and class and Einheit to the sign
        /// through the old id tables, with negative or missing ids giving None. Flags are true for
        /// any nonzero value. The result is true only when group, class and sign are all non-empty.
        /// </summary>
        private bool pGetUnitDefinition(string tableName, string fieldName, out UnitGroupName unitGroupName, out UnitClassName unitClassName, out UnitSign unitSign, out bool allowUnitChange, out bool allowUnitRound)
        {
            unitGroupName = UnitGroupName.None;
            unitClassName = UnitClassName.None;
            unitSign = UnitSign.None;
            allowUnitChange = false;
            allowUnitRound = false;

            DataRow[] drPvs = dtUnits.Select(String.Format("Tabelle LIKE {0} AND Feld LIKE {1}",
                                                            AdoLib.MkSqlTxt(tableName), AdoLib.MkSqlTxt(fieldName)));
            if (drPvs.Length > 0)
            {
                DataRow dr = drPvs[0];
                int unitClassNr = AdoLib.FieldVal(dr, "Einheitenklasse", -1);
                int unitNr = AdoLib.FieldVal(dr, "Einheit", -1);
                unitGroupName = unitClassNr >= 0 ? PcfUnitSystemOldSupport.GetUnitGroupName_ByUnitClassIdOld(unitClassNr, false) : UnitGroupName.None;
                unitClassName = unitClassNr >= 0 ? PcfUnitSystemOldSupport.GetUnitClassName_ByUnitClassIdOld(unitClassNr, false) : UnitClassName.None;
                unitSign = unitNr >= 0 ? PcfUnitSystemOldSupport.GetUnitSign_ByUnitIdOld(unitNr, false) : UnitSign.None;
                allowUnitChange = (AdoLib.FieldVal(dr, "Umrechnung_zugel", 0) == 0) ? false : true;
                allowUnitRound = (AdoLib.FieldVal(dr, "Rundung_zugel", 0) == 0) ? false : true;
            }

            return (!unitGroupName.IsEmpty && !unitClassName.IsEmpty && !unitSign.IsEmpty);
        }

        #endregion

        #region IPcfDataItemValueProvider Members

        public override string ObjectName
        {
            get { return "CATS TestDataSet"; }
        }

        /// <summary>
        /// Always throws; tree nodes for this object are built through
        /// CreateAndAddChildDataTreeNodes instead.
        /// </summary>
        public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
        {
            throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Creating DataTree nodes at this level not allowed."));
        }

        /// <summary>
        /// Only the Test and Pumpe tables are exposed, and only when they have at least one row.
        /// </summary>
        internal void CreateAndAddChildDataTreeNodes(PcfDataTreeNode parentDataTreeNode)
        {
            if ((dtTest != null) && (dtTest.Rows.Count > 0))
                parentDataTreeNode.DataTreeNodes.Add(pCreateChildNode(this, dtTest, "Variables for Database Table 'Test'", PcfDataItemGroup.Test));

            if ((dtPumpe != null) && (dtPumpe.Rows.Count > 0))
                parentDataTreeNode.DataTreeNodes.Add(pCreateChildNode(this, dtPumpe, "Variables for Database Table 'Pumpe'", PcfDataItemGroup.Pumpe));

        }

        /// <summary>
        /// Creates one data item per column holding the first row's value. This object is set as
        /// value provider, so display strings are produced by GetProviderValueString.
        /// </summary>
        private PcfDataTreeNode pCreateChildNode(IPcfDataItemValueProvider dataItemValueProvider, DataTable table, string nodeText, PcfDataItemGroup dataItemGroup)
        {
            PcfDataTreeNode node = new PcfDataTreeNode(nodeText);
            node.ObjectKey = table.TableName;
            node.ObjectCategory = PcfObjectCategory.None;
            node.ObjectIdentity = null;

            foreach (DataColumn col in table.Columns)
            {
                PcfDataItemAttribute attr = new PcfDataItemAttribute(dataItemGroup, "");
                PcfDataItem di = new PcfDataItem(table.Rows[0][col.ColumnName], col.ColumnName, attr);
                di.DataItemValueProvider = dataItemValueProvider;
                node.DataItems.Add(di);
            }
            return(node);
        }

        #endregion IPcfDataItemValueProvider Members

        #region IPcfDataItemValueProvider Members

        /// <summary>
        /// The unit lookup uses the item's group ToString as the Units table name and its value
        /// name as the field. Names ending in the USign or USignB suffix return unit text: the
        /// fixed unit when conversion is not allowed, otherwise the active unit of the passed
        /// configuration. All other items are formatted by PcfTestEvaluation with the same unit
        /// permissions.
        /// </summary>
        public string GetProviderValueString(PcfDataItem dataItem, UnitConfig unitConfig, int fixRoundingByVariable)
        {
            string tableName = dataItem.DataItemGroup.ToString();
            string fieldName = dataItem.ValueName;
            bool allowUnitChange = false;
            bool allowUnitRound = false;
            UnitSetting unitSetting = this.GetTestUnitSetting(tableName, fieldName, ref allowUnitChange, ref allowUnitRound);

            if (dataItem.ValueName.EndsWith("." + PcfDataItemGroup.USign) && (unitSetting != null))
            {
                if (!allowUnitChange) 
                    return (unitSetting.Unit.UnitSignText);
                else
                    return (unitConfig.GetActiveUnitSignText(unitSetting.UnitGroupName));
            }
            else if (dataItem.ValueName.EndsWith("." + PcfDataItemGroup.USignB) && (unitSetting != null))
            {
                if (!allowUnitChange)
                    return (unitSetting.Unit.UnitSignTextB);
                else
                    return (unitConfig.GetActiveUnitSignTextB(unitSetting.UnitGroupName));
            }
            else
                return(PcfTestEvaluation.MkObjectValueString(dataItem.RawValue, unitConfig, unitSetting, allowUnitChange, allowUnitRound, fixRoundingByVariable));
        }

        #endregion

        #region IXmlIO Members

        /// <summary>
        /// Writes the persisted properties, then the DataSet into a DataSetCATS child element when
        /// one is loaded. A write failure throws with the collected error text, and other
        /// exceptions are wrapped in PcfPumpException.
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                if (this.DataSetCATS != null)
                {
                    ErrorInfo errInfo = new ErrorInfo();
                    XmlElement xeDs = XmlLib.AddChildElement(xElement, "DataSetCATS");
                    if (!XmlLib.WriteDataSetToXml(xeDs, this.DataSetCATS, errInfo))
                        throw new PcfPumpException(errInfo.GetText());
                }

            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new PcfPumpException(e);
            }
        }

        /// <summary>
        /// A null element leaves the object unchanged. Without a DataSetCATS child the tables are
        /// cleared. Read errors go into a local ErrorInfo that is not inspected here, so whatever
        /// ReadDataSetFromXml returns is passed to SetDataSetCATS.
        /// </summary>
        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
                return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                XmlElement xeDs = XmlLib.GetChildElement(xElement, "DataSetCATS");
                if (xeDs != null)
                {
                    int readCount =  0;
                    ErrorInfo errInfo = new ErrorInfo();
                    this.SetDataSetCATS(XmlLib.ReadDataSetFromXml(xeDs, ref readCount, errInfo));
                }
                else
                    this.SetDataSetCATS(null);
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new PcfPumpException(e);
            }
        }
        #endregion IXmlIO Members


        #region Test CATS file utilities


        /// <summary>
        /// Loads the DataSet and derives the test type from Test.TestTyp: 1 gives SuctionTest, any
        /// other value or a missing one gives CharacteristicTest. No DataSet gives None.
        /// </summary>
        public static DataSet GetDataSetCATS(string fileSpecDb, int testId, ref PcfTestType testType, ErrorInfo errInfo)
        {
            DataSet dataSetCATS = pCreateDataSetCATS(fileSpecDb, testId, errInfo);
            if (dataSetCATS != null)
                testType = AdoLib.FieldVal(dataSetCATS.Tables["Test"].Rows[0], "TestTyp", 0) == 1 ? PcfTestType.SuctionTest : PcfTestType.CharacteristicTest;
            else
                testType = PcfTestType.None;

            return (dataSetCATS);
        }

        /// <summary>
        /// Works in three steps: find the test by t_nr and read its e_nr, check that Pumpe has a
        /// row for that e_nr, then load Test, Testpkt, Pumpe and Units in one batch. Any failing
        /// step or empty table adds an error and returns null. testId is an int, so it is embedded
        /// as a plain number.
        /// </summary>
        private static System.Data.DataSet pCreateDataSetCATS(string fileSpecDb, int testId, ErrorInfo errInfo)
        {
            // Get test defined by input parameter 'testId'
            string sql1 = String.Format(@"SELECT t_nr, e_nr FROM [Test]  WHERE t_nr={0};", testId);
            System.Data.DataSet dsTest = OleDb.GetDataSet_ByFile(fileSpecDb, sql1, "Test", ';');
            if ((dsTest == null) || (dsTest.Tables["Test"].Rows.Count == 0))
            {
                if (errInfo != null)
                    errInfo.AddError("Cannot get DataSet for the following SQL command:<NL>{0}", sql1);
                return (null);
            }

            // A missing t_nr only records an error here; the e_nr check that follows decides
            // whether loading stops.
            int tId = AdoLib.FieldVal(dsTest.Tables["Test"].Rows[0], "t_nr", int.MinValue);
            if ((tId == int.MinValue) && (errInfo != null))
                errInfo.AddError("Cannot find test with t_nr = {0} in database file<NL>{1}", testId, fileSpecDb);
            string centrifugeNumber = AdoLib.FieldVal(dsTest.Tables["Test"].Rows[0], "e_nr", "");
            if (centrifugeNumber.Length == 0)
            {
                if (errInfo != null)
                    errInfo.AddError("Test with t_nr = {0} has no valid field 'e_nr' in database file<NL>{1}", testId, fileSpecDb);
                return (null);
            }
            // Single quotes are doubled to keep the value inside the SQL string literal, e.g. AB'1
            // becomes AB''1.
            string centrifugeNumberSql = centrifugeNumber.Replace("'", "''");

            // Get pump defined by 'e_nr' from Test
            sql1 = String.Format("SELECT e_nr FROM [Pumpe] WHERE CStr(e_nr) LIKE '{0}';", centrifugeNumberSql);         // avoid data type mismatch in criteria expression !
            dsTest = OleDb.GetDataSet_ByFile(fileSpecDb, sql1, "Pumpe", ';');
            if ((dsTest == null) || (dsTest.Tables["Pumpe"].Rows.Count == 0))
            {
                if (errInfo != null)
                    errInfo.AddError("Table 'Pumpe' has no records for e_nr = {0} in database file<NL>{1}", centrifugeNumber, fileSpecDb);
                return (null);
            }

            // Now we can finally get all data sources
            StringBuilder sql = new StringBuilder(80);
            sql.AppendFormat("SELECT * FROM [Test]    WHERE t_nr={0};", tId);
            sql.AppendFormat("SELECT * FROM [Testpkt] WHERE t_nr={0};", tId);
            sql.AppendFormat("SELECT * FROM [Pumpe]   WHERE CStr(e_nr) LIKE '{0}';", centrifugeNumberSql);
            sql.AppendFormat("SELECT * FROM [Units]");

            // The four statements are split on ';' and their results are named in the same order
            // as Test, Testpkt, Pumpe and Units.
            System.Data.DataSet dataSetCATS = OleDb.GetDataSet_ByFile(fileSpecDb, sql.ToString(), "Test;Testpkt;Pumpe;Units", ';');
            if (dataSetCATS == null)
            {
                if (errInfo != null)
                    errInfo.AddError("Cannot get DataSet for the following SQL command:<NL>{0}", sql.ToString());
            }
            else
            {
                bool ok = true;
                // All four tables are checked before giving up, so every empty table is reported
                // in errInfo before null is returned.
                if (dataSetCATS.Tables["Test"].Rows.Count == 0)
                {
                    if (errInfo != null)
                        errInfo.AddError("No records for t_nr = {0} in table 'Test'.", tId);
                    ok = false;
                }
                if (dataSetCATS.Tables["Testpkt"].Rows.Count == 0)
                {
                    if (errInfo != null)
                        errInfo.AddError("No records for t_nr = {0} in table 'Testpkt'.", tId);
                    ok = false;
                }
                if (dataSetCATS.Tables["Pumpe"].Rows.Count == 0)
                {
                    if (errInfo != null)
                        errInfo.AddError("No records for e_nr = {0} in table 'Pumpe'.", centrifugeNumber);
                    ok = false;
                }
                if (dataSetCATS.Tables["Units"].Rows.Count == 0)
                {
                    if (errInfo != null)
                        errInfo.AddError("No records in table 'Units'.", testId);
                    ok = false;
                }
                if (!ok)
                    dataSetCATS = null;
            }
            return (dataSetCATS);
        }

        #endregion
    }
}
