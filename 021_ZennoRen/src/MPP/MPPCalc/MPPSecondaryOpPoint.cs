/*
 * Stores the values of one pump operating point (speed, pressure rise, liquid flow, inlet GLR and
 * required powers) together with its plot styling, and builds a summary text box from them.
 * Properties marked with the Persist attribute are handed to XmlLib through ToXml and FromXml, and
 * both methods surface any failure as MPPCalcException. GVFPumpInlet is derived from GLRPumpInlet
 * on each read rather than stored.
 */
using System;
using System.Drawing;
using System.Text;
using ZennoRen.PCF.Common;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc {
    internal class MPPSecondaryOpPoint : PcfBase, ICollectionBaseTKey<string>, IXmlIO {
        private MPPOpPointType m_OpPointType;
        /// <summary>
        /// Starts true, but ClearData sets it to false, so a new instance and a cleared one differ
        /// here.
        /// </summary>
        private bool m_PressRiseGiven = true;
        private double m_PumpSpeed;
        private double m_PressRise;
        private double m_VolFlowLiquid;
        private double m_GLRPumpInlet;
        /// <summary>
        /// The two power fields carry no Persist attribute, unlike the input values above them.
        /// </summary>
        private double m_PowerRequiredHydraulic;
        private double m_PowerRequiredTotal;


        public MPPSecondaryOpPoint() {
            // Fixed to Secondary on construction; as a persisted attribute it can still be
            // replaced by FromXml.
            OpPointType = MPPOpPointType.Secondary;
        }

        [ZennoRen.NLib.Common.Persist(IsXmlAttribute = true)]
        public MPPOpPointType OpPointType {
            get { return m_OpPointType; }
            set { m_OpPointType = value; }
        }

        [ZennoRen.NLib.Common.Persist(IsXmlAttribute = true)]
        public bool PressRiseGiven {
            get { return m_PressRiseGiven; }
            set { m_PressRiseGiven = value; }
        }

        [ZennoRen.NLib.Common.Persist]
        public double PumpSpeed {
            get { return m_PumpSpeed; }
            set { m_PumpSpeed = value; }
        }

        [ZennoRen.NLib.Common.Persist]
        public double PressRise {
            get { return m_PressRise; }
            set { m_PressRise = value; }
        }

        [ZennoRen.NLib.Common.Persist]
        public double VolFlowLiquid {
            get { return m_VolFlowLiquid; }
            set { m_VolFlowLiquid = value; }
        }

        [ZennoRen.NLib.Common.Persist]
        public double GLRPumpInlet {
            get { return m_GLRPumpInlet; }
            set { m_GLRPumpInlet = value; }
        }

        public double GVFPumpInlet {
            // Converts the gas-liquid ratio to a fraction of total volume, e.g. GLR 0.25 gives
            // 0.25 / 1.25 = 0.2. A GLR of -1 divides by zero and yields an infinite or NaN double,
            // not an exception.
            get { return GLRPumpInlet / (1 + GLRPumpInlet); }
        }

        public double PowerRequiredHydraulic {
            get { return m_PowerRequiredHydraulic; }
            set { m_PowerRequiredHydraulic = value; }
        }

        public double PowerRequiredTotal {
            get { return m_PowerRequiredTotal; }
            set { m_PowerRequiredTotal = value; }
        }

        /// <summary>
        /// Resets only the operating values; OpPointType, Enabled, Visible, DisplayTitle and all
        /// styling properties keep their current values.
        /// </summary>
        public void ClearData() {
            PressRiseGiven = false;
            PumpSpeed = 0;
            PressRise = 0;
            VolFlowLiquid = 0;
            GLRPumpInlet = 0;
            PowerRequiredHydraulic = 0;
            PowerRequiredTotal = 0;
        }

        [ZennoRen.NLib.Common.Persist(IsXmlAttribute = true)]
        public bool Enabled {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
        bool m_Enabled = true;

        [ZennoRen.NLib.Common.Persist(IsXmlAttribute = true)]
        public bool Visible {
            get { return m_Visible; }
            set { m_Visible = value; }
        }
        bool m_Visible = true;

        [ZennoRen.NLib.Common.Persist(IsXmlAttribute = true)]
        public float Size {
            get { return m_Size; }
            set { m_Size = value; }
        }
        float m_Size = 8;

        [ZennoRen.NLib.Common.Persist(IsXmlAttribute = true)]
        public SymbolShape SymbolShape {
            get { return m_SymbolShape; }
            set { m_SymbolShape = value; }
        }
        SymbolShape m_SymbolShape = SymbolShape.CornerLeftFill;

        [ZennoRen.NLib.Common.Persist(IsXmlAttribute = true)]
        public float PenWidth {
            get { return m_PenWidth; }
            set { m_PenWidth = value; }
        }
        float m_PenWidth = 0.5f;

        [ZennoRen.NLib.Common.Persist(IsXmlAttribute = true)]
        public System.Drawing.Drawing2D.DashStyle DashStyle {
            get { return m_DashStyle; }
            set { m_DashStyle = value; }
        }
        System.Drawing.Drawing2D.DashStyle m_DashStyle;

        [ZennoRen.NLib.Common.Persist(IsXmlAttribute = true)]
        public System.Drawing.Color Color {
            get { return m_Color; }
            set { m_Color = value; }
        }
        System.Drawing.Color m_Color = System.Drawing.Color.Black;

        [ZennoRen.NLib.Common.Persist(IsXmlAttribute = true)]
        public System.Drawing.Color FillColor {
            get { return m_FillColor; }
            set { m_FillColor = value; }
        }
        System.Drawing.Color m_FillColor = System.Drawing.Color.SteelBlue;

        public string DisplayTitle {
            get { return m_DisplayTitle; }
            set { m_DisplayTitle = value; }
        }
        string m_DisplayTitle = "";

        public PcfTextBox CreateTextBox_OpDataSmall(System.Drawing.PointF locTopLeft, float fontSizeMM) {
            // Units come from the shared MPPSystem configuration, so the same point prints
            // differently when that configuration changes.
            UnitConfig unitConfig = MPPSystem.UnitConfigMPP;

            UnitSetting unitVolFF = unitConfig.UnitSettingVolumeFlow;
            UnitSetting unitDp = unitConfig.UnitSettingPressure;
            UnitSetting unitPower = unitConfig.UnitSettingPumpPower;

            StringBuilder ss = new StringBuilder(80);
            // The title line is followed by an empty line that separates it from the value rows.
            ss.AppendFormat("{0}\r\n", GenLib.MkHotkeyText(DisplayTitle));
            ss.AppendFormat("\r\n");
            // Each row is label, tab, unit sign, tab, value; the tab stops set below line these up
            // as columns.
            ss.Append(unitVolFF.Format ("Liquid Vol.Flow \t{USignB}\t{0}", VolFlowLiquid));
            ss.Append(unitDp.Format ("\r\nPressure Rise \t{USignB}\t{0}", PressRise));

            // The "Stages" row shows PowerRequiredHydraulic, while the next row shows
            // PowerRequiredTotal.
            ss.Append(unitPower.Format ("\r\nReq. Power Stages\t{USignB}\t{0}", PowerRequiredHydraulic));
            ss.Append(unitPower.Format ("\r\nReq. Power Total\t{USignB}\t{0}", PowerRequiredTotal));
            // GVF has no unit setting, so it is written as a dimensionless value with two
            // decimals, e.g. 0.2 becomes "0.20".
            ss.AppendFormat("\r\nGVF inlet \t[-]\t{0}", GVFPumpInlet.ToString("#0.00"));

            PcfTextBox tb = new PcfTextBox(ss.ToString(), locTopLeft.X, locTopLeft.Y , ContentAlignment.TopLeft, "Arial", fontSizeMM, false, 0);
            tb.DisplayPropText.TextBlockAlign = ContentAlignment.TopLeft;
            // The background reuses the point's FillColor so that the box matches its plot symbol.
            tb.DisplayPropText.BackColor = FillColor;
            tb.DisplayPropText.BackOpacity = 30;
            tb.TabStopList = "20;10;0";
            tb.BorderSpace = 1f;
            // Color here resolves to the System.Drawing.Color type, not to this object's Color
            // property, so the border stays black whatever the point's Color is.
            tb.DisplayPropText.BorderColor = Color.Black;
            tb.DisplayPropText.BorderPenWidth = 0f;

            return tb;
        }

        /// <summary>
        /// An MPPCalcException is rethrown unchanged, and any other exception is wrapped, so
        /// callers only need to catch MPPCalcException.
        /// </summary>
        public void ToXml(System.Xml.XmlElement xElement) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            } catch (MPPCalcException) {
                throw;

            } catch (Exception uex) {
                throw new MPPCalcException(uex);

            }
        }

        public void FromXml(System.Xml.XmlElement xElement) {
            // A null element leaves every current value untouched instead of throwing.
            if (xElement == null) return;
            try {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            } catch (MPPCalcException) {
                throw;

            } catch (Exception uex) {
                throw new MPPCalcException(uex);

            }
        }

    }

}
