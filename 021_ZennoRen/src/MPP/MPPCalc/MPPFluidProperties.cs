/*
 * Holds the properties of oil, water and gas at one pressure and temperature, and keeps derived
 * values consistent with which of them the user supplied. The Given flags decide the direction.
 * RefreshDependencies_InputData derives gas molar mass, relative density and density from
 * whichever value is master. RefreshDependencies_CalcData takes a calculated gas density and
 * clears the gas flags. Both finish with pRefreshDependencies_NonGas for the water and heat
 * capacity values. Liquid mixture values weight water and oil by WaterCut, which must be set
 * before any of them is read.
 */
using System;
using System.Text;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
    internal sealed class MPPFluidProperties : PcfBase, IXmlIO
    {
        /// <summary>
        /// The water-density, gas-density and cp flags start true, so until a load or setter
        /// changes them those values are treated as supplied and are not recalculated.
        /// </summary>
        private bool m_CpGiven = true;
        private bool m_DensityWaterGiven = true;
        private bool m_DensityGasGiven = true;
        private double m_Pressure;
        private double m_Temp;
        private double m_DensityWater;
        private double m_DynViscosityWater;
        private double m_CpWater;
        private double m_DensityOil;
        private double m_DynViscosityOil;
        private double m_CpOil;
        private double m_DensityGas;
        private double m_DynViscosityGas;
        private double m_CpGas;
        private double m_MolMassGas;
        private bool m_RelativeDensityGasGiven;
        private double m_RelativeDensityGas;
        private double m_WaterCut;
        private bool m_WaterCutInitialized;
        /// <summary>
        /// Starts at 1.0, so the gas formulas use a factor of 1 until another real-gas factor is
        /// set.
        /// </summary>
        private double m_RealGasFactor = 1.0;
        private double m_Solubility;

        #region   ===============  C O N S T R U C T O R   ===========================

        public MPPFluidProperties()
        {
        }

        #endregion

        #region   ===============  P R O P E R T I E S  ===========================
        [Persist]
        public double Pressure
        {
            get { return m_Pressure; }
            set
            {
                m_Pressure = value;
            }
        }

        [Persist]
        public double Temp
        {
            get { return m_Temp; }
            set
            {
                m_Temp = value;
            }
        }

        /// <summary>
        /// Temp plus 273.15; the setter works the other way, so setting TempAbs to 300 stores a
        /// Temp of 26.85.
        /// </summary>
        public double TempAbs
        {
            get { return m_Temp + 273.15; }
            set { Temp = value - 273.15; }
        }

        /// <summary>
        /// Combined persisted flag: reading returns only the water flag, while writing sets the
        /// water and gas flags together. After RefreshDependencies_CalcData clears the gas flag the
        /// two can differ, and this property then still reports the water flag.
        /// </summary>
        [Persist]
        public bool DensityGiven
        {
            get
            {
                return DensityWaterGiven;
            }
            set
            {
                DensityWaterGiven = value;  
                DensityGasGiven = value;
            }
        }

        [Persist]
        public bool CpGiven
        {
            get { return m_CpGiven; }
            set { m_CpGiven = value; }
        }

        /// <summary>
        /// Stored as an XML attribute and backed by Key from the base class;
        /// MPPFluidPropertiesCollection.Find looks items up by it.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public string PumpNameMonitoring
        {
            get { return Key; }
            set { Key = value; }
        }

        /// <summary>
        /// The setter is private, so from outside the class this flag changes only through
        /// DensityGiven.
        /// </summary>
        public bool DensityWaterGiven
        {
            get { return m_DensityWaterGiven; }
            private set { m_DensityWaterGiven = value; }
        }

        [Persist]
        public double DensityWater
        {
            get { return m_DensityWater; }
            set { m_DensityWater = value; }
        }

        [Persist]
        public double DynViscosityWater
        {
            get { return m_DynViscosityWater; }
            set { m_DynViscosityWater = value; }
        }

        /// <summary>
        /// Kinematic viscosity as dynamic viscosity over density; returns 0 instead of dividing
        /// when the density is 0 or negative.
        /// </summary>
        public double KinViscosityWater
        {
            get
            {
                if (DensityWater > 0.0)
                    return DynViscosityWater / DensityWater;
                else
                    return 0.0;
            }
        }

        [Persist]
        public double CpWater
        {
            get { return m_CpWater; }
            set { m_CpWater = value; }
        }

        [Persist]
        public double DensityOil
        {
            get { return m_DensityOil; }
            set { m_DensityOil = value; }
        }

        [Persist]
        public double DynViscosityOil
        {
            get { return m_DynViscosityOil; }
            set { m_DynViscosityOil = value; }
        }

        /// <summary>
        /// Same rule as KinViscosityWater, applied to oil.
        /// </summary>
        public double KinViscosityOil
        {
            get
            {
                if (DensityOil > 0.0)
                    return DynViscosityOil / DensityOil;
                else
                    return 0.0;
            }
        }

        [Persist]
        public double CpOil
        {
            get { return m_CpOil; }
            set { m_CpOil = value; }
        }

        /// <summary>
        /// The setter is private: the flag is changed through DensityGiven and cleared by
        /// RefreshDependencies_CalcData.
        /// </summary>
        public bool DensityGasGiven
        {
            get
            {
                return m_DensityGasGiven;
            }
            private set
            {
                m_DensityGasGiven = value;
            }
        }

        [Persist]
        public double DensityGas
        {
            get { return m_DensityGas; }
            set
            {
                m_DensityGas = value;
            }
        }

        [Persist]
        public double DynViscosityGas
        {
            get { return m_DynViscosityGas; }
            set { m_DynViscosityGas = value; }
        }

        /// <summary>
        /// Same rule as KinViscosityWater, applied to gas.
        /// </summary>
        public double KinViscosityGas
        {
            get
            {
                if (DensityGas > 0.0)
                    return DynViscosityGas / DensityGas;
                else
                    return 0.0;
            }
        }

        [Persist]
        public double CpGas
        {
            get { return m_CpGas; }
            set { m_CpGas = value; }
        }

        [Persist]
        public double MolMassGas
        {
            get { return m_MolMassGas; }
            set
            {
                m_MolMassGas = value;
            }
        }

        [Persist]
        public bool RelativeDensityGasGiven
        {
            get { return m_RelativeDensityGasGiven; }
            set
            {
                m_RelativeDensityGasGiven = value;
            }
        }

        [Persist]
        public double RelativeDensityGas
        {
            get { return m_RelativeDensityGas; }
            set
            {
                m_RelativeDensityGas = value;
            }
        }

        #endregion

        #region   ===============  M E T H O D S  ===========================

        /// <summary>
        /// Takes a gas density from a calculation. Molar mass is derived from it first, because
        /// relative density is computed from molar mass. Clearing both gas flags afterwards makes a
        /// later RefreshDependencies_InputData treat molar mass as master and recompute the density
        /// from it.
        /// </summary>
        public void RefreshDependencies_CalcData(double densityGasCalculated)
        {
            DensityGas = densityGasCalculated;
            // ... and calc all dependent properties
            MolMassGas = PcfFluidPropertyCalc.GetMolMassGas_ByDensityGas(TempAbs, Pressure, RealGasFactor, DensityGas);
            RelativeDensityGas = PcfFluidPropertyCalc.GetRelativeDensityGas_ByMolMassGas(TempAbs, Pressure, RealGasFactor, MolMassGas);

            DensityGasGiven = false;
            RelativeDensityGasGiven = false;

            pRefreshDependencies_NonGas();
        }
        
        /// <summary>
        /// Chooses the master value from the flags: a given gas density wins over a given relative
        /// density, which wins over molar mass. In the else branch the molar mass must be settled
        /// before the final density step uses it.
        /// </summary>
        public void RefreshDependencies_InputData()
        {
            if (DensityGasGiven)
            {
                // 1. Gas density given by user
                MolMassGas = PcfFluidPropertyCalc.GetMolMassGas_ByDensityGas(TempAbs, Pressure, RealGasFactor, DensityGas);
                RelativeDensityGas = PcfFluidPropertyCalc.GetRelativeDensityGas_ByMolMassGas(TempAbs, Pressure, RealGasFactor, MolMassGas);
            }
            else
            {
                // 2. Gas density not given by user: Molmass or Relative Density is master
                if (RelativeDensityGasGiven)
                {
                    // Relative Density is master, Molmass is slave
                    MolMassGas = PcfFluidPropertyCalc.GetMolMassGas_ByRelativeDensityGas(TempAbs, Pressure, RealGasFactor, RelativeDensityGas);
                }
                else
                {
                    // Molmass is master, Relative Density is slave
                    RelativeDensityGas = PcfFluidPropertyCalc.GetRelativeDensityGas_ByMolMassGas(TempAbs, Pressure, RealGasFactor, MolMassGas);
                }
                
                DensityGas = PcfFluidPropertyCalc.GetDensityGas(TempAbs, Pressure, RealGasFactor, MolMassGas);
            }
            pRefreshDependencies_NonGas();
        }

        /// <summary>
        /// Runs after the gas values because CpGas is computed from DensityGas. Water density,
        /// water viscosity and the three cp values are recalculated from temperature, and pressure
        /// where used, only when the user did not supply them.
        /// </summary>
        private void pRefreshDependencies_NonGas()
        {
            if (!DensityWaterGiven)
            {
                DensityWater = PcfFluidPropertyCalc.GetDensityWaterPSAT(Temp);
                DynViscosityWater = PcfFluidPropertyCalc.GetDynViscosityWaterPSAT(Temp);
            }

            if (!CpGiven)
            {
                CpOil = PcfFluidPropertyCalc.GetSpecHeatOil(TempAbs, Pressure, DensityOil);
                CpWater = PcfFluidPropertyCalc.GetSpecHeatWaterPSAT(Temp);
                CpGas = PcfFluidPropertyCalc.GetSpecHeatGas(TempAbs, Pressure, DensityGas, RealGasFactor);
            }
        }

        /// <summary>
        /// Specific gas constant from p / (rho * Z * T), with Pressure scaled by 1E+5. For Pressure
        /// 10, DensityGas 10, RealGasFactor 1 and TempAbs 300 the result is 1E+6 / 3000, about
        /// 333.3. Returns 1.0 when the product or the pressure is not positive.
        /// </summary>
        public double GasConstR
        {
            get
            {
                double rhoTZ = DensityGas * RealGasFactor * TempAbs;
                if (rhoTZ > 0.0 && Pressure > 0.0)
                    return Pressure * 1E+5 / rhoTZ;
                else
                    return 1.0;
            }
        }

        /// <summary>
        /// Fraction of water in the liquid [0..1]
        /// </summary>
        public double WaterCut
        {
            // Throws MPPCalcException until SetWaterCut or the WaterCutPercent setter has run, and
            // every liquid mixture member below inherits this through its reads.
            get
            {
                if (m_WaterCutInitialized)
                    return m_WaterCut;
                else
                    throw new MPPCalcException("Invalid use of non-initialized property WaterCut");
            }
        }

        /// <summary>
        /// Water volume over total liquid volume: oil 3 and water 1 give 0.25. Oil at 0 or below
        /// gives 1.0 if there is water and 0.0 if there is neither; oil with no positive water
        /// gives 0.0. Every path marks the value initialized.
        /// </summary>
        public void SetWaterCut(double volFlowOil, double volFlowWater)
        {
            if (volFlowOil > 0.0)
            {
                if (volFlowWater > 0.0)
                {
                    m_WaterCut = volFlowWater / (volFlowOil + volFlowWater);
                }
                else
                { 
                    // saubere Behandlung des Falles "reines Oel"
                    m_WaterCut = 0.0;
                }
            }
            else
            {
                // saubere Behandlung des Falles "reines Wasser"
                m_WaterCut = volFlowWater > 0.0 ? 1.0 : 0.0;
            }

            m_WaterCutInitialized = true;
        }

        [Persist]
        public double RealGasFactor
        {
            get { return m_RealGasFactor; }
            set
            {
                m_RealGasFactor = value;
            }
        }


        /// <summary>
        /// Percent view of the same field. The getter reads the field directly, so it returns 0
        /// before initialization instead of throwing. The setter marks WaterCut initialized, so a
        /// stored percentage is enough to use the mixture properties.
        /// </summary>
        [Persist]
        public double WaterCutPercent
        {
            get
            {
                return m_WaterCut * 100;
            }
            set
            {
                m_WaterCut = value / 100;
                m_WaterCutInitialized = true;
            }
        }

        [Persist]
        public double Solubility
        {
            get { return m_Solubility; }
            set
            {
                m_Solubility = value;
            }
        }

        /// <summary>
        /// Heat capacity weighted by each liquid's mass share: volume fraction times density for
        /// water and for oil, divided by the sum of the two weights.
        /// </summary>
        public double CpLiquid
        {
            get
            {
                double cpLiquid = (CpWater * WaterCut * DensityWater + CpOil * (1 - WaterCut) * DensityOil ) /
                    (WaterCut * DensityWater + (1 - WaterCut) * DensityOil);
                return cpLiquid;
            }
        }

        /// <summary>
        /// Volume-weighted density: WaterCut 0.25, water 1000 and oil 800 give 250 + 600 = 850.
        /// </summary>
        public double DensityLiquid
        {
            get
            {
                return DensityWater * WaterCut + (1.0 - WaterCut) * DensityOil;
            }
        }

        /// <summary>
        /// Mixes kinematic viscosities by volume fraction; DynViscosityLiquid then multiplies this
        /// mix by DensityLiquid rather than mixing dynamic viscosities directly.
        /// </summary>
        public double KinViscosityLiquid
        {
            get
            {
                return KinViscosityWater * WaterCut + (1.0 - WaterCut) * KinViscosityOil;
            }
        }

        public double DynViscosityLiquid
        {
            get
            {
                return KinViscosityLiquid * DensityLiquid;
            }
        }



        /// <summary>
        /// MemberwiseClone copies field values one by one, so any reference-type members are shared
        /// between the original and the copy.
        /// </summary>
        public MPPFluidProperties CloneShallow()
        {
            return (MPPFluidProperties)MemberwiseClone();
        }

        /// <summary>
        /// Density of one volume of liquid mixed with glr volumes of gas: liquid 850, gas 50 and
        /// glr 1 give (850 + 50) / 2 = 450.
        /// </summary>
        public double GetDensityMultiPhase( double glr)
        {
            return (DensityLiquid + DensityGas * glr) / (1.0 + glr);
        }


        /// <summary>
        /// Gas flow is liquid flow times glr, and the liquid is split by WaterCut. Liquid 10,
        /// WaterCut 0.25 and glr 2 give oil 7.5, water 2.5 and gas 20, each multiplied by its own
        /// density.
        /// </summary>
        public double GetMassFlowMultiPhase(double glr, double volFlowLiquid)
        {
            double QG = volFlowLiquid * glr;
            double QLW = volFlowLiquid * WaterCut;
            double QLO = volFlowLiquid - QLW;
            return QLO * DensityOil + QLW * DensityWater + QG * DensityGas;
        }

        /// <summary>
        /// Water mass share of the liquid, written as rhoW / (rhoW + (1/WC - 1) * rhoO). WC 0.25,
        /// water 1000 and oil 800 give 1000 / 3400, about 0.294. Returns 0 when there is no water
        /// or the water density is not positive, so 1/WC is never taken at zero.
        /// </summary>
        public double GetMassFractionWater()
        {
            if (WaterCut > 0.0 && DensityWater > 0.0)
                return DensityWater / (DensityWater + ((1.0 / WaterCut) - 1.0) * DensityOil);
            else
                return 0.0;
        }

        /// <summary>
        /// Builds a summary with label and value separated by a tab and lines separated by CRLF.
        /// For a tabCount above 1, every tab is widened to that many tabs, so all values shift by
        /// the same amount.
        /// </summary>
        public string MkText(int tabCount)
        {
            StringBuilder sb = new StringBuilder(80);

            UnitConfig ucty = MPPSystem.UnitConfigMPP;
            UnitSetting unsFluidDensity = ucty.UnitSettingFluidDensity;
            UnitSetting unsCp = ucty.UnitSettingSpecificHeat;
            string tempText = ucty.UnitSettingFluidTemperature.ToStringUnitSignText(Temp);
            string pressText = ucty.UnitSettingPressure.ToStringUnitSignText(Pressure);

            sb.AppendFormat("Density Oil  ({1})\t{0}", unsFluidDensity.ToStringUnitSignText(DensityOil), tempText);
            sb.AppendFormat("\r\nDensity Water  ({1})\t{0}", unsFluidDensity.ToStringUnitSignText(DensityWater), tempText);
            sb.AppendFormat("\r\nDensity Gas  ({1} / {2})\t{0}", unsFluidDensity.ToStringUnitSignText(DensityGas), tempText, pressText);
            sb.AppendFormat("\r\nRelative Density Gas/Air\t{0}", RelativeDensityGas.ToString("#0.00"));
            sb.AppendFormat("\r\nSpec.Heat Oil cp  ({1} / {2})\t{0}", unsCp.ToStringUnitSignText(CpOil), tempText, pressText);
            sb.AppendFormat("\r\nSpec.Heat Water cp  ({1} / {2}))\t{0}", unsCp.ToStringUnitSignText(CpWater), tempText, pressText);
            sb.AppendFormat("\r\nSpec.Heat Gas cp  ({1} / {2})\t{0}", unsCp.ToStringUnitSignText(CpGas), tempText, pressText);

            sb.AppendFormat("\r\nMolecular Mass Gas \t{0}", MolMassGas.ToString("#0.00 kg/kMol"));
            sb.AppendFormat("\r\nReal Gas Factor \t{0}", RealGasFactor.ToString("#0.00"));
            sb.AppendFormat("\r\nSolubility \t{0}", Solubility.ToString("#0.00"));

            if (tabCount > 1)
            {
                string tabString = new String(Convert.ToChar("\t"), tabCount);
                return sb.ToString().Replace("\t", tabString);
            }
            else
                return sb.ToString();
        }

        /// <summary>
        /// Places the title, optionally passed through GenLib.MkHotkeyText, above a blank line and
        /// the MkText body.
        /// </summary>
        public string MkTitledText(string title, bool hotkeyText, int tabCount)
        {
            if (hotkeyText)
                return String.Format("{0}\r\n\r\n{1}", GenLib.MkHotkeyText(title), MkText(tabCount));
            else
                return String.Format("{0}\r\n\r\n{1}", title, MkText(tabCount));
        }

        /// <summary>
        /// Returns true with an empty dataInfo when nothing failed. Otherwise dataInfo lists one
        /// message per non-positive value, each ending with the &lt;NL&gt; marker rather than a
        /// newline. Densities are tested only when DensityGiven is set, cp values only when CpGiven
        /// is set, and viscosities always.
        /// </summary>
        public bool VerifyData(ref string dataInfo)
        {
            StringBuilder sb = new StringBuilder(80);
            if (DensityGiven)
            {
                if (DensityOil <= 0.0)
                    sb.AppendFormat("Density Oil <= 0<NL>");

                if (DensityWater <= 0.0)
                    sb.AppendFormat("Density Water <= 0<NL>");

                if (DensityGas <= 0.0)
                    sb.AppendFormat("Density Gas <= 0<NL>");
            }

            if (DynViscosityOil <= 0.0)
                sb.AppendFormat("Dyn.Viscosity Oil <= 0<NL>");

            if (DynViscosityWater <= 0.0)
                sb.AppendFormat("Dyn.Viscosity Water <= 0<NL>");

            if (DynViscosityGas <= 0.0)
                sb.AppendFormat("Dyn.Viscosity Gas <= 0<NL>");

            if (CpGiven)
            {
                if (CpOil <= 0.0)
                    sb.AppendFormat("Spec.Heat cp Oil <= 0<NL>");

                if (CpWater <= 0.0)
                    sb.AppendFormat("Spec.Heat cp Water <= 0<NL>");

                if (CpGas <= 0.0)
                    sb.AppendFormat("Spec.Heat cp Gas <= 0<NL>");
            }

            dataInfo = sb.ToString();
            return dataInfo.Length == 0;
        }

        #endregion

        #region ========== IXmlIO ==============
        /// <summary>
        /// encode into xml node
        /// </summary>
        public void ToXml(System.Xml.XmlElement xElement)
        {
            // Exceptions other than MPPCalcException are wrapped in a new MPPCalcException; an
            // MPPCalcException passes through as is.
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
            // A null element leaves the object untouched, and no refresh runs.
            if (xElement == null)
                return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // Recomputes the derived values from the loaded flags and master values, so a
                // stored derived value that disagrees with its master is overwritten.
                RefreshDependencies_InputData();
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

    }
}
