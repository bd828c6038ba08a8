/*
 * Holds configurable limits for a pump design and checks a calculation against them in two passes.
 * CheckData_BeforeCalc tests the design point and the stage series before calculation, and
 * CheckData_AfterCalc tests the resulting operating point. Each check appends one line per
 * violated limit and, if any line was written, hands back a single message through the ref string
 * and returns false. Members marked Persist go to and from XML through XmlLib, and the INI methods
 * find them by reflection, so that attribute decides what is stored.
 */
using System;
using System.Text;

using ZennoRen.NLib.Common;

using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
    internal sealed class MPPCalcLimitations : IXmlIO
    {
        
        #region   ===============  C O N S T R U C T O R   ===========================

        public MPPCalcLimitations()
        {
        }

        #endregion

        #region   ===============  P R O P E R T I E S  ===========================

        /// <summary>
        /// Section under which every Persist member is written to and read from the INI file, one
        /// entry per member name.
        /// </summary>
        private const string IniSectionName = "DefaultCalcLimitations";

        /// <summary>
        /// Lower bound of the inclusive inlet-pressure range tested in CheckData_BeforeCalc;
        /// PressPumpInletMax further down is the upper bound.
        /// </summary>
        [Persist]
        public double PressPumpInletMin = 3;


        private double m_GLRPumpInletMin = 0.0;
        [Persist]
        public double GLRPumpInletMin
        {
            get { return m_GLRPumpInletMin; }
            set { m_GLRPumpInletMin = value; }
        }

        /// <summary>
        /// Converts the GLR limit to a gas volume fraction in percent as GLR / (1 + GLR) * 100.
        /// With the default minimum of 0 this gives 0 %. It has no setter and no Persist attribute,
        /// so it is never stored.
        /// </summary>
        public double GVFPercentPumpInletMin
        {
            get { return GLRPumpInletMin / (1.0 + GLRPumpInletMin) * 100.0; }
        }


        [Persist]
        public double PressPumpInletMax = 100;

        private double m_GLRPumpInletMax = 80.0;
        [Persist]
        public double GLRPumpInletMax
        {
            get { return m_GLRPumpInletMax; }
            set { m_GLRPumpInletMax = value; }
        }

        /// <summary>
        /// Same conversion for the maximum: the default GLR of 80 gives 80 / 81 * 100, about 98.77
        /// %.
        /// </summary>
        public double GVFPercentPumpInletMax
        {
            get { return GLRPumpInletMax / (1.0 + GLRPumpInletMax) * 100.0; }
        }

        /// <summary>
        /// The four QT/QTR bounds are only stored and loaded in this class; FromXml pulls
        /// QTQTRMinMax down to 0.95 and QTQTRMaxMin up to 1.0 after loading.
        /// </summary>
        [Persist]
        public double QTQTRMinMin;

        [Persist]
        public double QTQTRMinMax = 0.95;

        [Persist]
        public double QTQTRMaxMin = 1.0;

        [Persist]
        public double QTQTRMaxMax = 1.8;


        /// <summary>
        /// Relative-flow bounds that CheckData_AfterCalc compares with QtQtrMin and QtQtrMax; they
        /// carry no Persist attribute, so the INI methods skip them.
        /// </summary>
        public readonly double MinRelativeFlowBEP = 0.55;


        public readonly double MaxRelativeFlowBEP = 1.33;


        [Persist]
        public double MaxVolFlowTotal;


        private double m_PumpSpeedMin = 1000;       
        /// <summary>
        /// min. Pumpen-Drehzahl
        /// </summary>
        [Persist]
        public double PumpSpeedMin
        {
            get { return m_PumpSpeedMin; }
            set { m_PumpSpeedMin = value; }
        }

        private double m_PumpSpeedMax = 8000;   
        /// <summary>
        /// max. Pumpen-Drehzahl
        /// </summary>
        [Persist]
        public double PumpSpeedMax
        {
            get { return m_PumpSpeedMax; }
            set { m_PumpSpeedMax = value; }
        }

        [Persist]
        public double TempPumpInletMax = 150;

        [Persist]
        public double DensityGasPumpInletMax = 100;

        [Persist]
        public double DensityOilPumpInletMax = 1500;

        [Persist]
        public double SolubilityMax = 5;

        [Persist]
        public int StageNoMax = 16;

        [Persist]
        public int StageNoSerieMin = 2;

        [Persist]
        public double MaterialFactor = 1.0;

        /// <summary>
        /// Outlet pressure and shaft power limits are checked after calculation; a value of 0 or
        /// below switches the matching check off.
        /// </summary>
        [Persist]
        public double MaxPressPumpOutlet = 137.0;

        [Persist]
        public double MaxPressRiseGVF00;

        [Persist]
        public double MaxPressRiseGVF50;

        [Persist]
        public double MaxPressRiseGVF75;

        [Persist]
        public double MaxPowerPumpShaft = 4500;

        #endregion

        #region   ===============  M E T H O D S  ===========================

        /// <summary>
        /// Check before calculation, that all Design-Data are between configured limits
        /// </summary>
        public bool CheckData_BeforeCalc(MPPPerformanceCalculation perfCalc, ref string checkResults)
        {
            UnitConfig ucty = MPPSystem.UnitConfigMPP;

            // Collects one line per violated limit; an empty builder at the end means every check
            // passed.
            StringBuilder info = new StringBuilder();

            // general conditions
            MPPDesignPoint desP = perfCalc.CalcConfig.DesignPoint;
            PcfPumpEngine pumpEngine = perfCalc.PumpEngine;

            // pBetween is inclusive, so an inlet pressure exactly at the defaults 3 or 100 passes.
            if (!pBetween(desP.PressPumpInlet, PressPumpInletMin, PressPumpInletMax))
                info.AppendLine(ucty.FormatWithUSign(UnitGroupName.Pressure, "Inlet pressure = {0} out of range {1}...{2}", desP.PressPumpInlet, PressPumpInletMin, PressPumpInletMax));
            
            if (desP.TempPumpInlet > TempPumpInletMax)
                info.AppendLine(ucty.FormatWithUSign(UnitGroupName.FluidTemperature, "Inlet temperature = {0} > {1}", desP.TempPumpInlet, TempPumpInletMax));
            
            // The GLR limit only applies when the design point states GLR directly.
            if (desP.GLRGiven)
            {
                if (desP.GLRPumpInlet > GLRPumpInletMax)
                    info.AppendLine(string.Format("Inlet GLR = {0} > {1}",
                        desP.GLRPumpInlet,
                        GLRPumpInletMax
                        ));
            }
            
            if (desP.DensityGasPumpInlet > DensityGasPumpInletMax)
                info.AppendLine(ucty.FormatWithUSign(UnitGroupName.FluidDensity, "Inlet gas density = {0} > {1}", desP.DensityGasPumpInlet, DensityGasPumpInletMax));
            
            if (desP.DensityOilPumpInlet > DensityOilPumpInletMax)
                info.AppendLine(ucty.FormatWithUSign(UnitGroupName.FluidDensity, "Inlet oil density = {0} > {1}", desP.DensityOilPumpInlet, DensityOilPumpInletMax));

            if (desP.Solubility > SolubilityMax)
                info.AppendLine(string.Format("Solubility = {0} > {1}",
                    desP.Solubility,
                    SolubilityMax
                    ));
            // Speed must lie in the inclusive range PumpSpeedMin..PumpSpeedMax, which is
            // 1000..8000 rpm by default.
            if (!pBetween(perfCalc.CalcConfig.DesignPoint.PumpSpeed, PumpSpeedMin, PumpSpeedMax))
                info.AppendLine(string.Format("Pump speed = {0} rpm out of range {1} rpm...{2} rpm",
                    desP.PumpSpeed,
                    PumpSpeedMin,
                    PumpSpeedMax
                    ));
            // The total stage count over all series is compared with StageNoMax; the loop below
            // then tests each series on its own against StageNoSerieMin and requires a positive
            // D2Executed.
            if (pumpEngine.PumpStageSeries.NumberOfStages > StageNoMax)
                info.AppendLine(string.Format("Max. stage number = {0} > {1}",
                    pumpEngine.PumpStageSeries.NumberOfStages,
                    StageNoMax
                    ));

            // serie specific
            if (pumpEngine.PumpStageSeries.Count > 0)
            {
                foreach (PcfPumpStageSerie serie in pumpEngine.PumpStageSeries)
                {
                    if (serie.NumberOfStages < StageNoSerieMin)
                        info.AppendLine(string.Format("Serie {0} stage number = {1} < {2}", 
                            serie.SerieSequenceNo, serie.NumberOfStages, StageNoSerieMin
                            ));
                    
                    if (serie.D2Executed <= 0.0)
                        info.AppendLine(string.Format("Serie {0} D2 <= 0.0", serie.SerieSequenceNo));
                }
            }
            // Any appended line fails the check. checkResults is assigned only on failure and
            // keeps the caller's value when all limits hold.
            if (info.ToString().Length > 0)
            {
                checkResults = string.Format("The following Input Data are out of defined limits:\n\n{0}", info.ToString());
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Check after calculation, that the operating point data are between configured limits
        /// </summary>
        public bool CheckData_AfterCalc(MPPEngineOpPoint engineOpPoint, ref string checkResults)
        {
            UnitConfig ucty = MPPSystem.UnitConfigMPP;

            StringBuilder info = new StringBuilder();

            // Each of the four checks below is skipped when its limit is 0 or negative, so a zero
            // limit means no limit.
            if (MaxPressPumpOutlet > 0.0 && engineOpPoint.PressOutlet > MaxPressPumpOutlet)
                info.AppendLine(ucty.FormatWithUSign(UnitGroupName.Pressure, "Outlet pressure = {0} > {1}", engineOpPoint.PressOutlet, MaxPressPumpOutlet));
                     
            if (MaxPowerPumpShaft > 0.0 && engineOpPoint.PowerRequiredTotal > MaxPowerPumpShaft)
                info.AppendLine(ucty.FormatWithUSign(UnitGroupName.PumpPower, "Required power at pump shaft = {0} > {1}", engineOpPoint.PowerRequiredTotal, MaxPowerPumpShaft));

            // QtQtrMin of 0.50 against the default 0.55 fails; the message shows both values with
            // two decimals.
            if (this.MinRelativeFlowBEP > 0.0 && engineOpPoint.QtQtrMin < this.MinRelativeFlowBEP)
                info.AppendLine(string.Format("Min. Relative flow to BEP = {0} < {1}" ,
                    engineOpPoint.QtQtrMin.ToString("#0.00"),
                    this.MinRelativeFlowBEP.ToString("#0.00")
                    ));

            if (this.MaxRelativeFlowBEP > 0.0 && engineOpPoint.QtQtrMax > this.MaxRelativeFlowBEP)
                info.AppendLine(string.Format("Max. Relative flow to BEP = {0} > {1}" ,
                    engineOpPoint.QtQtrMax.ToString("#0.00"),
                    this.MaxRelativeFlowBEP.ToString("#0.00")
                    ));

            if (info.ToString().Length > 0)
            {
                checkResults = string.Format("The following data are out of defined limits:\n\n{0}", info.ToString());
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Inclusive range test; a NaN value fails both comparisons and is reported as out of
        /// range.
        /// </summary>
        private bool pBetween(double value, double minValue, double maxValue)
        {
            return minValue <= value && value <= maxValue;
        }
        #endregion


        #region ========== IXmlIO ==============
        /// <summary>
        /// encode into xml node
        /// </summary>
        public void ToXml(System.Xml.XmlElement xElement)
        {
            // MPPCalcException passes through unchanged so it is not wrapped twice; any other
            // exception is wrapped in a new MPPCalcException.
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (MPPCalcException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new MPPCalcException(exc);
            }
        }

        public void FromXml(System.Xml.XmlElement xElement)
        {
            // A missing element leaves the current values, including the field initializers, in
            // place.
            if (xElement == null)
                return;

            try
            {
                // Loading comes first so the clamping below acts on the loaded values: a stored
                // QTQTRMinMax of 1.1 becomes 0.95, and a QTQTRMaxMin of 0.9 becomes 1.0.
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // old files may have settings out of current limits; auto-Korrektur
                if (QTQTRMinMax > 0.95)
                    QTQTRMinMax = 0.95;
                if (QTQTRMaxMin < 1.0)
                    QTQTRMaxMin = 1.0;
            }
            catch (MPPCalcException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new MPPCalcException(exc);
            }
        }
        #endregion

        /// <summary>
        /// For each Persist member, reads the entry of that name from the INI section, passing the
        /// member's current value into the read call. It writes the resulting string back through
        /// reflection, where it is converted to the member's type.
        /// </summary>
        public void ReadUserIniDefaults(string iniSpec)
        {
            string[] memberNames = ReflectionLib.GetObjectMemberNamesByAttribute(this.GetType(), typeof(PersistAttribute));
            foreach (string memberName in memberNames)
            {
                string valueString = GenLib.ReadIniEntry(iniSpec, IniSectionName, memberName, ReflectionLib.GetMemberValue(this, memberName, null));
                ReflectionLib.SetMemberValueByString(this, memberName, valueString);
            }
        }

        /// <summary>
        /// Writes every Persist member's current value to the same section, one entry per member
        /// name, in the form ReadUserIniDefaults reads back.
        /// </summary>
        public void WriteUserIniDefaults(string iniSpec)
        {
            string[] memberNames = ReflectionLib.GetObjectMemberNamesByAttribute(this.GetType(), typeof(PersistAttribute));
            foreach (string memberName in memberNames)
            {
                GenLib.WriteIniEntry(iniSpec, IniSectionName, memberName, ReflectionLib.GetMemberValue(this, memberName, null));
            }
        }

    }
}
