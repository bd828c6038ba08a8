using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// Container for single MPP Operating Point including operating and result data, graphics symbol and export functions.
    /// </summary>
    internal class MPPEngineOpPoint: MPPOpPointBase,
                               ZennoRen.NLib.Common.IXmlIO
    {
        #region Member variables

        private MPPOpPointType m_OpPointType;                   // single point marking operating point type

        // Graphics: Display Properties of Symbol
        private bool m_Enabled = true;                          // indicates if Op.Point is enabled for calculation and plot
        private bool m_Visible = true;                          // indicates if Op.Point is visible in chart
        private float m_Size = 10.0f;                           // symbol size in mm
        private NLib.Common.SymbolShape m_SymbolShape = ZennoRen.NLib.Common.SymbolShape.CircleCrossFill;  // symbol shape
        private float m_PenWidth = 0.5f;                        // symbol outline pen size in mm
        private Color m_Color = Color.Black;                    // symbol outline color
        private Color m_FillColor = Color.LightGreen;           // symbol fill color
        private DashStyle m_DashStyle;                          // Symbol outline type: DashStyle.Solid, .Dash, etc.

        // data stored in Mechanical Calculation
        private string m_DisplayTitle = "";                     // Title for op points, default: GetDefaultDisplayTitle()

        // Stage Op Points
        private MPPStageOpPointCollection m_StageOpPoints = new MPPStageOpPointCollection();    // associated stage operating points

        // weighted curve op point
        private double m_LiquidLevelBuffTankMM;                 // [mm]

        // Venturi Op Point
        private double m_PressDiffVenturi;

        // PCF objects
        private PcfPumpSpecificPoint m_PumpCharacteristicPoint;                // pump calc point

        private IMPPLeakCalculator m_LeakCalculator;                           // leakage calculator
        private MPPLeakCalculator m_LeakCalculator_StageInlet;                  // leakage before inlet stage
        private MPPLeakCalculator m_LeakCalculator_StageOutlet;                 // leakage after outlet stage

        private MPPOpPointDisplayStatus m_DisplayStatus;          // Last check of Op.Point: must be within envelope to be valid

        #endregion

        #region contructor

        /// <summary>
        /// Constructor with op point type
        /// </summary>
        public MPPEngineOpPoint(MPPOpPointType opPointType)
        {
            // Routed through the property rather than the field, so the type is set the same way
            // any later assignment would set it.
            OpPointType = opPointType;
        }
        
        #endregion

        #region public properties, get / set

        /// <summary>
        /// Stored as an XML attribute by XmlLib, so renaming this property changes the saved
        /// format.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public MPPOpPointType OpPointType
        {
            get{ return m_OpPointType; }
            set{ m_OpPointType = value; }
        }

        /// <summary>
        /// True if point is set for pump calculation
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// True if point is displayed in diagrams
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        /// <summary>
        /// graphics: symbol size in mm
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        /// <summary>
        /// Shape of symbol of point
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public ZennoRen.NLib.Common.SymbolShape SymbolShape
        {
            get { return m_SymbolShape; }
            set { m_SymbolShape = value; }
        }

        /// <summary>
        /// Size of Pen for point symbol border
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float PenWidth
        {
            get { return m_PenWidth; }
            set { m_PenWidth = value; }
        }

        /// <summary>
        /// border line type of point symbol
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public DashStyle DashStyle
        {
            get { return m_DashStyle; }
            set { m_DashStyle = value; }
        }

        /// <summary>
        /// color of border of symbol
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// color of symbol
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public Color FillColor
        {
            get { return m_FillColor; }
            set { m_FillColor = value; }
        }

        /// <summary>
        /// create point symbol prototype structure
        /// </summary>
        public ZennoRen.NLib.Common.SymbolF PointSymbolPrototype
        {
            get
            {
                // A prototype is only built for a typed, enabled point; callers must check
                // OpPointType and Enabled first or catch MPPCalcException.
                if (OpPointType != MPPOpPointType.None && Enabled)
                {
                    // The trailing 50 is passed to SymbolF unchanged; its meaning is defined
                    // there, not here.
                    return new SymbolF(SymbolShape, Size, PenWidth, DashStyle,
                                   Color, FillColor, 50);
                }
                else
                {
                    throw new MPPCalcException("OpPointType == MPPOpPointType." + MPPOpPointType.None.ToString() + " or Enabled==false");
                }
            }
        }

        /// <summary>
        /// Title To be displayed at graphics indicating which point has been calculated. 
        /// Defaults to "CURVE OPERATING POINT" or "CALCULATED OPERATING POINT".
        /// </summary>
        public string DisplayTitle
        {
            get
            {
                // An empty title falls back to the default, so assigning "" restores the
                // type-dependent title.
                if (m_DisplayTitle.Length > 0)
                    return m_DisplayTitle;

                return pGetDefaultDisplayTitle();
            }
            set
            {
                m_DisplayTitle = value;
            }
        }

        /// <summary>
        /// Default title of curve/operating point depending on OpPointType
        /// </summary>
        private string pGetDefaultDisplayTitle()
        {
            switch (OpPointType)
            {
                case MPPOpPointType.LiquidFlowGLR:
                    // The same point type gets a different default title in Layout mode, so titles
                    // depend on global state at read time.
                    if (MPPSystem.SoftwareOperationMode == MPPSoftwareOperationMode.Layout)
                        return "DESIGN POINT";
                    else
                        return "CALCULATED OPERATING POINT (from liquid flow + GLR)";
                case MPPOpPointType.PowerPressRise:
                    return "CALCULATED OPERATING POINT (from power + pressure rise)";
                case MPPOpPointType.Weighted:
                    return "WEIGHTED OPERATING POINT";
                case MPPOpPointType.CurveOpPoint:
                    return "CURVE OPERATING POINT";
                default:
                    // Types with no title of their own, including None, get an empty string and so
                    // show no heading.
                    return "";
            }
        }


        /// <summary>
        /// Height of Liquid Level in Buffer Tank Connection. If parameter LiquidLevelBuffTank = No Value
        /// this property represents a user estimation of: 
        /// Height of Liquid Level in Buffer Tank OUTLET measured from Pump Shaft. 
        /// </summary>
        public double LiquidLevelBuffTankMM
        {
            get { return m_LiquidLevelBuffTankMM; }
            set { m_LiquidLevelBuffTankMM = value; }
        }

        /// <summary>
        /// Watercolumn in mm diplayed in report of gas measurement device If ValidConfig.ControlConfigVenturi = true. Back calculated from Q_Gas
        /// </summary>
        public double PressDiffVenturi
        {
            get { return m_PressDiffVenturi; }
            set { m_PressDiffVenturi = value; }
        }

        /// <summary>
        /// Associated stage operating points of outlet and inlet stages
        /// </summary>
        public MPPStageOpPointCollection StageOpPoints
        {
            get { return m_StageOpPoints; }
            set { m_StageOpPoints = value; }
        }

        
        /// <summary>
        /// current PCF pump calc point
        /// </summary>
        public PcfPumpSpecificPoint PumpCharacteristicPoint
        {
            get{ return m_PumpCharacteristicPoint; }
            set{ m_PumpCharacteristicPoint = value; }
        }

        /// <summary>
        /// Leakage calculator concerning seal leak of Inlet Casing and leakage going through Balancing Drum connected to inlet pressure.
        /// </summary>
        public IMPPLeakCalculator LeakCalculator
        {
            get { return m_LeakCalculator; }
            set { m_LeakCalculator = value; }
        }

        /// <summary>
        /// Mass Flow of total leakage GLR without flash gas [kg/s].
        /// </summary>
        public double LeakageMassFlow
        {
            get
            {
                // With no calculator attached, for example after ClearData or on a clone, the
                // leakage reads as zero rather than failing.
                if (LeakCalculator == null)
                    return 0.0;
                else
                    return LeakCalculator.GetLeakageMassFlow();
            }
        }

        /// <summary>
        /// Leakage calculator between stages (before outlet and after inlet stage) of intake & discharge staging.
        /// </summary>
        public MPPLeakCalculator LeakCalculator_StageInlet
        {
            get { return m_LeakCalculator_StageInlet; }
            set { m_LeakCalculator_StageInlet = value; }
        }

        /// <summary>
        /// Leakage calculator between stages (before outlet and after inlet stage) of intake & discharge staging.
        /// </summary>
        public MPPLeakCalculator LeakCalculator_StageOutlet
        {
            get { return m_LeakCalculator_StageOutlet; }
            set { m_LeakCalculator_StageOutlet = value; }
        }

        /// <summary>
        /// Clear all calculated results (then allocate Op.Point again for new pump calculation)
        /// </summary>
        public void ClearData()
        {
            // Only calculated results and calculator links are reset; display settings and the op
            // point type are kept.
            base.ClearData();
            // Set through the property so the fill colour of any attached chart point is updated
            // before that point is dropped on the next line.
            DisplayStatus = MPPOpPointDisplayStatus.None;
            PumpCharacteristicPoint = null;
            LeakCalculator = null;
            LeakCalculator_StageInlet = null;
            LeakCalculator_StageOutlet = null;
            StageOpPoints.Clear();
        }

        /// <summary>
        /// Clone with new guid key and new op point type
        /// </summary>
        public MPPEngineOpPoint CloneWithOpData(MPPOpPointType opPointType)
        {
            // MemberwiseClone copies references, so every reference that must not be shared is
            // replaced or cleared below.
            MPPEngineOpPoint newOpPoint = (MPPEngineOpPoint)MemberwiseClone();
            // A fresh key makes the clone a distinct point rather than a second entry for the same
            // key.
            newOpPoint.Key = Guid.NewGuid().ToString();
            // The op data are cloned separately because they are still modified per point after
            // cloning.
            newOpPoint.InletOpData = this.InletOpData.CloneShallow(true);
            newOpPoint.OutletOpData = this.OutletOpData.CloneShallow(true);
            
            // Leak calculators and stage op points belong to one calculation, so the clone starts
            // without them and must be recalculated.
            newOpPoint.LeakCalculator = null;
            newOpPoint.LeakCalculator_StageInlet = null;
            newOpPoint.LeakCalculator_StageOutlet = null;
            newOpPoint.StageOpPoints = new MPPStageOpPointCollection();

            newOpPoint.OpPointType = opPointType;

            return newOpPoint;
        }

        /// <summary>
        /// Stage operating point with the smallest pressure rise allowed
        /// </summary>
        public MPPStageOpPoint GetStageOpPointMinPressRiseAllowed()
        {
            // find smallest pressure rise allowed
            MPPStageOpPoint stageOpPointRetval = null;
            // Starts at Double.MaxValue so the first positive value wins; if none is positive the
            // method returns null.
            double minStagePressRiseAllowed = Double.MaxValue;
            for (int i = 0; i < StageOpPoints.Count; i++)
            {
                double pressRiseAll = StageOpPoints[i].MaxStagePressRiseAllowed;
                // Values of zero or below are skipped as "no limit". Example: allowed rises 0, 12
                // and 8 give the stage with 8.
                if (pressRiseAll > 0.0 && pressRiseAll < minStagePressRiseAllowed)
                {
                    minStagePressRiseAllowed = pressRiseAll;
                    stageOpPointRetval = StageOpPoints[i];
                }
            }

            return stageOpPointRetval;
        }

        /// <summary>
        /// Return first stage op point with 'IsMaxStagePressRiseExceeded = true' else null.
        /// </summary>
        public MPPStageOpPoint FirstStageOpPointCritical
        {
            get
            {
                // Returns the earliest critical stage in collection order, not the worst one.
                for (int i = 0; i < StageOpPoints.Count; i++)
                {
                    if (StageOpPoints[i].IsMaxStagePressRiseExceeded)
                        return StageOpPoints[i];
                }

                return null;
            }        
        }

        /// <summary>
        /// Op.Point status after performing all available checks on MPP Envelope or entered curve OpPoint
        /// </summary>
        public MPPOpPointDisplayStatus DisplayStatus
        {
            get { return m_DisplayStatus; }
            set
            { 
                m_DisplayStatus = value;
                // Keeps the chart symbol colour in step with the status; without a characteristic
                // point only the status is stored.
                if( PumpCharacteristicPoint != null )
                { 
                    PumpCharacteristicPoint.SinglePoint.DisplayPropSymbol.FillColor = DisplayStatusFillColor;
                }       
            }
        }

        /// <summary>
        /// Graphics: status of operating point determines the color when displayed in chart - helper function.
        /// </summary>
        public Color DisplayStatusFillColor
        {
            get
            {
                switch (DisplayStatus)
                {
                    case MPPOpPointDisplayStatus.OK:
                        {
                            return Color.LightGreen;
                        }
                    case MPPOpPointDisplayStatus.CRITICAL:
                        {
                            return Color.Yellow;
                        }
                    case MPPOpPointDisplayStatus.OFF_RANGE:
                        {
                            return Color.Red;
                        }
                    case MPPOpPointDisplayStatus.Layout:
                        {
                            // Layout keeps whatever fill colour the chart point already has, so
                            // setting status Layout does not recolour it.
                            if (PumpCharacteristicPoint == null)
                                return Color.LightGray;
                            else
                                return PumpCharacteristicPoint.SinglePoint.DisplayPropSymbol.FillColor;
                        }
                    default:
                        return Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Text of settings and results to display in diagram.
        /// </summary>
        /// <param name="underlineTitle">If true, title will be underlined to show keyboard shortcut. re MPPControl and MPPControlPPE.</param>
        /// <param name="tabCount">Number of tabs used as separator for text tabulators.</param>
        public string MkOpDataTextWithTitle(bool underlineTitle, int tabCount)
        {
            return 
                string.Format(
                    "{0}\r\n\r\n{1}",
                    (underlineTitle ? GenLib.MkHotkeyText(DisplayTitle) : DisplayTitle),
                    MkOpDataText(tabCount)
                    );
        }

        /// <summary>
        /// Text of settings and results to display in dublicated BEP chart without title.
        /// </summary>
        /// <param name="tabCount">Number of tabs used as separator for text tabulators.</param>
        public string MkOpDataText(int tabCount)
        {
            UnitConfig unitConfig = MPPSystem.UnitConfigMPP;
            UnitSetting unitPumpSpeed = unitConfig.UnitSettingPumpSpeed;
            UnitSetting unitVolFlow = unitConfig.UnitSettingVolumeFlow;
            UnitSetting unitPress = unitConfig.UnitSettingPressure;
            UnitSetting unitPumpPower = unitConfig.UnitSettingPumpPower;
            UnitSetting unitTemp = unitConfig.UnitSettingFluidTemperature;

            StringBuilder sb = new StringBuilder(80);

            // On a calculation error only the inputs that failed are listed, and the wording
            // depends on the point type; other types add nothing.
            if (IsCalculationError)
            {
                if (OpPointType == MPPOpPointType.LiquidFlowGLR)
                {
                    sb.Append("Calculating envelope for following data is impossible:");
                    sb.Append(unitPumpSpeed.Format("\r\nPump Speed <tab>{USignB}\t{0}", PumpSpeed));
                    sb.AppendFormat("\r\nPump-Inlet GVF (GLR) <tab>[%]([-])\t{0} ({1})",
                                    InletOpData.GVFPercent.ToString("#0.0"),
                                    InletOpData.GLR.ToString("#0.00"));
                    sb.Append(unitVolFlow.Format("\r\nLiquid Vol.Flow <tab>{USignB}\t{0}",
                                    InletOpData.VolFlowLiquid));
                }
                else if (OpPointType == MPPOpPointType.PowerPressRise)
                {
                    sb.Append("Deriving Liquid Flow + GLR for following data failed:");
                    sb.Append(unitPumpSpeed.Format("\r\nPump Speed <tab>{USignB}\t{0}", PumpSpeed));
                    sb.Append(unitPress.Format("\r\nPressure Rise <tab>{USignB}\t{0}", PressRise));
                    sb.Append(unitPumpPower.Format("\r\nReq. Power Stages<tab>{USignB}\t{0}", PowerRequiredHydraulic));
                }
                else if (OpPointType == MPPOpPointType.Weighted)
                {
                    sb.Append("\r\nCannot derive weighted operating point:");
                }
            }
            else
            {
                MPPOpData inletData = InletOpData;
                MPPOpData outletData = OutletOpData;

                sb.Append("Pump Location <tab>\tInlet\tOutlet");
                // Values that exist only once per pump get "--" in the outlet column so both
                // columns stay aligned.
                sb.Append(unitPumpSpeed.Format("\r\nPump Speed <tab>{USignB}\t{0}\t--", PumpSpeed));
                sb.Append(unitVolFlow.Format("\r\nWater Vol.Flow <tab>{USignB}\t{0}\t--", inletData.VolFlowWater));
                sb.Append(unitVolFlow.Format("\r\nOil Vol.Flow <tab>{USignB}\t{0}\t--", inletData.VolFlowOil));
                sb.Append(unitVolFlow.Format("\r\nLiquid Vol.Flow <tab>{USignB}\t{0}\t--", inletData.VolFlowLiquid));
                sb.Append(unitPress.Format("\r\nPressure Rise <tab>{USignB}\t{0}\t--", PressRise));
                sb.Append(unitPumpPower.Format("\r\nUseful Power <tab>{USignB}\t{0}\t--", PowerUsefulHydraulic));
                sb.Append(unitPumpPower.Format("\r\nReq. Power Stages <tab>{USignB}\t{0}\t--", PowerRequiredHydraulic));
                sb.Append(unitPumpPower.Format("\r\nMech.Power Losses(PM) <tab>{USignB}\t{0}\t--", PowerLossMechanical));
                sb.Append(unitPumpPower.Format("\r\nHydraul.Friction Losses <tab>{USignB}\t{0}\t--", PowerLossHydraulicFriction));
                sb.Append(unitPumpPower.Format("\r\nReq. Power Total <tab>{USignB}\t{0}\t--", PowerRequiredTotal));
                sb.AppendFormat("\r\nQT/QTR Min, Max <tab>[-]\t{0}, {1}\t--", QtQtrMin.ToString("#0.00"), QtQtrMax.ToString("#0.00"));

                sb.Append(unitVolFlow.Format("\r\nTotal Vol.Flow <tab>{USignB}\t{0}\t{1}", inletData.VolFlowMultiPhase, outletData.VolFlowMultiPhase));
                sb.Append(unitPress.Format("\r\nAbs.Fluid Pressure <tab>{USignB}\t{0}\t{1}", inletData.FluidProperties.Pressure, outletData.FluidProperties.Pressure));
                sb.Append(unitTemp.Format("\r\nFluid Temperature <tab>{USignB}\t{0}\t{1}", inletData.FluidProperties.Temp, outletData.FluidProperties.Temp));

                sb.AppendFormat("\r\nGLR <tab>[-]\t{0}\t{1}", inletData.GLR.ToString("#0.00"), outletData.GLR.ToString("#0.00"));
                sb.AppendFormat("\r\nGVF <tab>[%]\t{0}\t{1}", inletData.GVFPercent.ToString("#0.0"), outletData.GVFPercent.ToString("#0.0"));
            }

            // The status line is added in Monitoring mode only, whether the calculation failed or
            // not.
            if (MPPSystem.SoftwareOperationMode == MPPSoftwareOperationMode.Monitoring)
            {
                sb.AppendFormat("\r\nOperation Status \t{0}", DisplayStatus);
            }

            // Each "<tab>" marker becomes tabCount tab characters. Example: tabCount 2 turns "Pump
            // Speed <tab>" into "Pump Speed " followed by two tabs; tabCount 0 removes the marker.
            string tabs = new String(Convert.ToChar("\t"), tabCount);
            return sb.ToString().Replace("<tab>", tabs);
        }


        /// <summary>
        /// Create MPP result data textbox with operation data incl. GLR and GVF for inlet and outlet.
        /// </summary>
        /// <param name="locTopLeft">top left location of textbox in inch scale</param>
        /// <param name="fontSizeMM">size in mm</param>
        /// <returns>textbox</returns>
        public PcfTextBox CreateTextBox_OpDataSmall(PointF locTopLeft, float fontSizeMM)
        {
            UnitConfig unitConfigMPP = MPPSystem.UnitConfigMPP;
            UnitSetting unitVolFlow = unitConfigMPP.UnitSettingVolumeFlow;
            UnitSetting unitPress = unitConfigMPP.UnitSettingPressure;
            UnitSetting unitPower = unitConfigMPP.UnitSettingPumpPower;

            StringBuilder sb = new StringBuilder(80);
            // The title here always gets hotkey marking, unlike MkOpDataTextWithTitle, where it is
            // optional.
            sb.AppendFormat("{0}\r\n\r\n", GenLib.MkHotkeyText(DisplayTitle));

            if (IsCalculationError)
            {
                sb.Append("Calculation Error");
            }
            else
            {
                sb.Append(unitVolFlow.Format("Liquid Vol.Flow \t{USignB}\t{0}", VolFlowLiquidInlet));
                sb.Append(unitPress.Format("\r\nPressure Rise \t{USignB}\t{0}", PressRise));
                sb.Append(unitPower.Format("\r\nReq. Power Stages \t{USignB}\t{0}", PowerRequiredHydraulic));
                sb.Append(unitPower.Format("\r\nReq. Power Total \t{USignB}\t{0}", PowerRequiredTotal));
                sb.AppendFormat("\r\nQT/QTR Min, Max \t[-]\t{0}, {1}", QtQtrMin.ToString("#0.00"), QtQtrMax.ToString("#0.00"));
                sb.AppendFormat("\r\nGVF inlet, outlet \t[-]\t{0}, {1}", GVFInlet.ToString("#0.00"), GVFOutlet.ToString("#0.00"));
                sb.AppendFormat("\r\nGLR inlet, outlet \t[-]\t{0}, {1}", GLRInlet.ToString("#0.00"), GLROutlet.ToString("#0.00"));
            }

            // create PCF text box
            PcfTextBox textBox = new PcfTextBox(
                                sb.ToString(),
                                locTopLeft.X,
                                locTopLeft.Y,
                                ContentAlignment.TopLeft,
                                "Arial",
                                fontSizeMM,
                                false,
                                0.0f);

            textBox.DisplayPropText.TextBlockAlign = ContentAlignment.TopLeft;

            // display status fill color
            textBox.DisplayPropText.BackColor = DisplayStatusFillColor;
            // The background is drawn in the status colour at partial opacity so the text stays
            // readable.
            textBox.DisplayPropText.BackOpacity = 30;

            // Three tab stops match the three tab-separated columns per line: label, unit and
            // value.
            textBox.TabStopList = "20;10;0";
            textBox.BorderSpace = 1.0f;

            // no text box border to let background color (display status) shine through
            textBox.DisplayPropText.BorderColor = Color.Black;
            // A zero-width border pen means no border is drawn, even though a border colour is
            // set.
            textBox.DisplayPropText.BorderPenWidth = 0.0f;

            return textBox;
        }

        /// <summary>
        /// Text of settings for error message if calculation fails.
        /// </summary>
        /// <param name="tabCount">Number of tabs used as separator for text tabulators.</param>
        public string MkErrorTitleText(int tabCount)
        {
            UnitConfig unitConfig = MPPSystem.UnitConfigMPP;
            UnitSetting unitPumpSpeed = unitConfig.UnitSettingPumpSpeed;
            UnitSetting unitVolFlow = unitConfig.UnitSettingVolumeFlow;

            StringBuilder sb = new StringBuilder(80);
            MPPOpData inletData = InletOpData;
            // The first label has two tab markers because it is shorter than the labels below it.
            sb.Append(unitPumpSpeed.Format("Pump Speed <tab><tab>{USignB}\t{0}", PumpSpeed));
            sb.Append(unitVolFlow.Format("\r\nWater Vol.Flow <tab>{USignB}\t{0}", inletData.VolFlowWater));
            sb.Append(unitVolFlow.Format("\r\nOil Vol.Flow <tab>{USignB}\t{0}", inletData.VolFlowOil));
            sb.Append(unitVolFlow.Format("\r\nLiquid Vol.Flow <tab>{USignB}\t{0}", inletData.VolFlowLiquid));
            sb.Append(unitVolFlow.Format("\r\nGas Vol.Flow <tab>{USignB}\t{0}", inletData.VolFlowGas));

            string tabs = new String(Convert.ToChar("\t"), tabCount);
            return sb.ToString().Replace("<tab>", tabs);
        }


        /// <summary>
        /// Hydraulic pump stage efficiency as ratio.
        /// = {snall flow friction losses + real liquid head + real hydrodynamic pressure rise+ real kinetic energy} / Power_RequiredHydraulic.
        /// Pump Efficiency Formula: See MPP Funcionality chapter 55E-41
        /// </summary>
        public double PumpEfficiencyStages
        {
            get
            {
                // Guards the division; with no required power the efficiency reads 0 rather than
                // infinity or NaN.
                if (PowerRequiredHydraulic <= 0.0)
                    return 0.0;
                else
                {
                    // The inlet and outlet losses are added back, so this ratio covers the stages
                    // alone.
                    return
                        (PowerUsefulHydraulic + InletOpData.PowerLoss + OutletOpData.PowerLoss)
                         / PowerRequiredHydraulic;
                }
            }
        }

        /// <summary>
        /// Hydraulic pump efficiency as ratio including mechanical losses.
        /// = PowerUsefulHydraulic / PowerRequiredTotal.
        /// </summary>
        public double PumpEfficiency
        {
            get
            {
                // Only the hydraulic power is tested, but the division is by PowerRequiredTotal; a
                // total of zero with a positive hydraulic power still divides by zero.
                if (PowerRequiredHydraulic <= 0.0)
                    return 0.0;
                else
                {
                    return
                        PowerUsefulHydraulic
                         / PowerRequiredTotal;
                }
            }
        }

        /// <summary>
        /// Text of pump efficiency
        /// </summary>
        public string MkPumpEfficiencyText(string title, bool underline, int tabCount)
        {
            return string.Format(
                "{0}\r\n{1}",
                (underline ? GenLib.MkHotkeyText(title) : title),
                MkPumpEfficiencyText(tabCount)
                );
        }
        /// <summary>
        /// Text of pump efficiency
        /// </summary>
        public string MkPumpEfficiencyText(int tabCount)
        {
            StringBuilder sb = new StringBuilder(80);
            // Ratios are multiplied by 100 for display in percent, for example 0.6234 gives 62.34.
            sb.AppendFormat("Pump Stage Efficiency (all Stages+losses inlet/outlet) [%]<tab>{0}",
                            ConvLib.MkString(PumpEfficiencyStages * 100, StringConvDigitFormat.Round2digits));

            sb.AppendFormat("\r\nOverall Pump Efficiency (incl. mech.losses) [%]<tab>{0}",
                            ConvLib.MkString(PumpEfficiency * 100, StringConvDigitFormat.Round2digits));

            string tabs = new String(Convert.ToChar("\t"), tabCount);
            return sb.ToString().Replace("<tab>", tabs);
        }

         /// <summary>
        /// Text of all important data of hydraulic loss calculation
        /// </summary>
        /// <param name="title">title of text tab</param>
        /// <param name="underline">true if title should be underlined with keyboard shortcut underscore</param>
        /// <param name="pumpEngine">Pump Engine</param>
        /// <param name="tabCount">Number of tabs used as separator for text tabulators.</param>
        public string MkHydraulicLossCalcText(string title, bool underline,
                                              PcfPumpEngine pumpEngine, int tabCount)
        {
            return string.Format("{0}\r\n\r\n{1}",
                                (underline ? GenLib.MkHotkeyText(title) : title),
                                MkHydraulicLossCalcText(pumpEngine, tabCount)
                                );
        }

        /// <summary>
        /// Text of all important data of hydraulic loss calculation
        /// </summary>
        /// <param name="pumpEngine">Pump Engine</param>
        /// <param name="tabCount">Number of tabs used as separator for text tabulators.</param>
        public string MkHydraulicLossCalcText(PcfPumpEngine pumpEngine, int tabCount)
        {
            UnitConfig unitConfig = MPPSystem.UnitConfigMPP;

            StringBuilder sb = new StringBuilder(80);
            sb.Append("Pump Location <tab>\tInlet\tOutlet");
            sb.Append(unitConfig.UnitSettingPressure.Format("\r\nHydraulic Pressure loss <tab>{USignB}\t{0}\t{1}",
                PressLossInlet, PressLossOutlet));
            sb.Append(unitConfig.UnitSettingPumpPower.Format("\r\nHydraulic Power loss <tab>{USignB}\t{0}\t{1}",
                PowerLossInlet, PowerLossOutlet));
            sb.Append("\r\n-> based on the following reference values (MP = Multi Phase):");
            // The reference values come from the given pump engine's casings, so that engine must
            // belong to this point.
            sb.Append(unitConfig.UnitSettingPressure.Format("\r\nMP Pressure Losses <tab>{USignB}\t{0}\t{1}",
                pumpEngine.InletCasing.RefPressLossMultiPhase, pumpEngine.OutletCasing.RefPressLossMultiPhase));
            sb.Append(unitConfig.UnitSettingVolumeFlow.Format("\r\nat MP Volume Flow <tab>{USignB}\t{0}\t{1}",
                pumpEngine.InletCasing.RefFlowMultiPhase, pumpEngine.OutletCasing.RefFlowMultiPhase));
            sb.Append(unitConfig.UnitSettingFluidDensity.Format("\r\nat MP Density <tab>{USignB}\t{0}\t{1}",
                pumpEngine.InletCasing.RefDensityMultiPhase, pumpEngine.OutletCasing.RefDensityMultiPhase));

            string tabs = new String(Convert.ToChar("\t"), tabCount);
            return sb.ToString().Replace("<tab>", tabs);
        }

        /// <summary>
        /// Debug string: point of operation with stage op points
        /// </summary>
        public string DebugString
        {
            get
            {
                StringBuilder sb = new StringBuilder(80);

                sb.AppendFormat("OpPoint Pump: ");
                sb.AppendFormat("PressureInlet = {0}; ", PressInlet);
                sb.AppendFormat("PressureOutlet = {0}; ", PressOutlet);
                sb.AppendFormat("PressRise = {0}; ", PressRise);
                // Uses "\n" line breaks, unlike the "\r\n" of the display texts.
                sb.AppendFormat("PowerRequired = {0}\n", PowerRequiredHydraulic);
                for( int i=0; i<StageOpPoints.Count; i++)
                {
                    sb.AppendFormat("\t{0}\n", StageOpPoints[i].DebugString);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Op point type as text
        /// </summary>
        public override string ToString()
        {
            return OpPointType.ToString();
        }

        #endregion

        #region xml IO

        /// <summary>
        /// export data to xml
        /// </summary>
        /// <param name="xOpPoint">xml element to write the data to</param>
        public void ToXml(XmlElement xOpPoint)
        {
            try
            {
                // XmlLib writes the members marked with Persist; results and calculator links are
                // not written.
                XmlLib.WriteObjectToXmlElement(this, xOpPoint);
            }
            catch (MPPCalcException)
            {
                // MPPCalcException passes through unchanged; any other exception is wrapped so
                // callers see only MPPCalcException.
                throw;
            }
            catch (Exception ex)
            {
                throw new MPPCalcException(ex);
            }
        }

        /// <summary>
        /// import data from xml 
        /// </summary>
        /// <param name="xOpPoint">xml element to read the data from</param>
        public void FromXml(XmlElement xOpPoint)
        {
            try
            {
                // Fills only the persisted members; results stay as they were until the point is
                // recalculated.
                XmlLib.InitObjectFromXmlElement(this, xOpPoint);
            }
            catch (MPPCalcException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new MPPCalcException(ex);
            }
        }

        #endregion
    }
}
