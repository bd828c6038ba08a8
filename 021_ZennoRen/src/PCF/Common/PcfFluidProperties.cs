/*
 * Stores the fluid state used by pump calculations (type, pressure, temperature, density,
 * viscosity, vapor pressure, gravity), with persistence and data-item attributes on its
 * properties. Two init paths, IAPWS and PSAT, fill density, kinematic viscosity and vapor pressure
 * from Temperature alone for water. When AutoCalc is set, InitAutoCalcProperties instead estimates
 * an outlet pressure from the calculation mode's head and averages IAPWS values taken at the inlet
 * and outlet pressures. Dynamic viscosity and NPSH available are computed on every read from the
 * stored fields. Unit conversion, shallow cloning with a fresh key, a data check and XML
 * round-tripping that wraps failures in PcfPumpException complete the class.
 */
#region Using directives

using System.Xml;
using System.Xml.Serialization;

using ZennoRen.NLib.Common;

#endregion

namespace ZennoRen.PCF.Common
{
    //----------------------------------------------------------------------------
    // DB2 table: PCF_FLUID
    //----------------------------------------------------------------------------
    internal class PcfFluidProperties : PcfBase, IXmlIO
    {
        #region Private variables

        private PcfFluidType    m_FluidType = PcfFluidType.Water;       // column name : FLUID_TYPE
        /// <summary>
        /// Read only by FluidName, and only when FluidType is Any.
        /// </summary>
        private string          m_FluidNameAny = "";                    // column name : FLUID_NAME_ANY
        /// <summary>
        /// When false, InitAutoCalcProperties returns true without changing anything, and CheckData
        /// requires a positive density.
        /// </summary>
        private bool            m_AutoCalc = false;                     // column name : AUTO_CALC

        private double          m_Pressure = 0.0;                       // column name : FLUID_PRESSURE       [Bar]
        private double          m_Temperature = 0.0;                    // column name : FLUID_TEMPERATURE    [°C]
        private double          m_Density = 0.0;                        // column name : FLUID_DENSITY        [kg/m3]
        private bool            m_KinViscosityGiven = true;             // column name : FLUID_KIN_VISCOSITY_GIVEN [1 = True, null or 0 = false]
        private double          m_KinViscosity = 0.0;                   // column name : FLUID_KIN_VISCOSITY  [m2/s]
        private double          m_VaporPressure = 0.0;                  // column name : FLUID_VAP_PRESSURE   [Bar]
        /// <summary>
        /// Used as gravitational acceleration in NpshAvCalc and in the head-to-pressure conversion
        /// of InitAutoCalcProperties.
        /// </summary>
        private double          m_Gravity = 9.81;                       // column name : FLUID_GRAVITY
        #endregion


        #region Constructors

        public PcfFluidProperties()
        {
        }
        #endregion


        #region Public methods and Properties

        [Persist(IsXmlAttribute = true)]
        [PcfDataItem(PcfDataItemGroup.FluidProp, "", "Fluid Type", OldVarNameVB = "CD.Envi.Medium")]
        public PcfFluidType FluidType
        {
            get { return m_FluidType; }
            set { m_FluidType = value; }
        }
        [Persist(IsXmlAttribute = true)]
        public string FluidNameAny
        {
            get { return m_FluidNameAny; }
            set { m_FluidNameAny = value; }
        }
        /// <summary>
        /// Computed, not persisted: Water gives "Water", Any with a custom name gives that name,
        /// and Any with an empty FluidNameAny falls back to "Any".
        /// </summary>
        [PcfDataItem(PcfDataItemGroup.FluidProp, "", "Fluid Name")]
        public string FluidName
        {
            get
            {
                if (FluidType == PcfFluidType.Any)
                    return (FluidNameAny.Length > 0) ? FluidNameAny : FluidType.ToString();
                else
                    return FluidType.ToString();
            }
        }
        [Persist(IsXmlAttribute = true)]
        public bool AutoCalc
        {
            get { return m_AutoCalc; }
            set { m_AutoCalc = value; }
        }

        [PcfDataItem(PcfDataItemGroup.FluidProp, "", "Fluid Absolute Pressure", UnitGroupNameKey = "FluidPressure")]
        [Persist]
        public double Pressure
        {
            get { return m_Pressure; }
            set { m_Pressure = value; }
        }
        [PcfDataItem(PcfDataItemGroup.FluidProp, "", "Fluid Temperature", 
                     UnitGroupNameKey = "FluidTemperature", OldVarNameVB = "CD.Envi.Temp")]
        [Persist]
        public double Temperature
        {
            get { return m_Temperature; }
            set { m_Temperature = value; }
        }
        /// <summary>
        /// Kelvin view of the Celsius field: 20 reads as 293.15, and setting 300 stores 26.85.
        /// </summary>
        public double TemperatureAbs
        {
            get { return m_Temperature + 273.15; }
            set { m_Temperature = value - 273.15; }
        }
        [PcfDataItem(PcfDataItemGroup.FluidProp, "", "Fluid Density", 
                     UnitGroupNameKey = "FluidDensity", OldVarNameVB = "CD.Envi.Density")]
        [Persist]
        public double Density
        {
            get { return m_Density; }
            set { m_Density = value; }
        }

        [Persist]
        public bool KinViscosityGiven
        {
            get { return m_KinViscosityGiven; }
            set { m_KinViscosityGiven = value; }
        }

        [PcfDataItem(PcfDataItemGroup.FluidProp, "", "Fluid Kinematic Viscosity", 
                     UnitGroupNameKey = "FluidKinViscosity", OldVarNameVB = "CD.Envi.KinVisc")]
        [Persist]
        public double KinViscosity
        {
            get { return m_KinViscosity; }
            set { m_KinViscosity = value; }
        }

        /// <summary>
        /// Not persisted, derived from the two stored fields: 998 kg/m3 times 1.0e-6 m2/s gives
        /// 9.98e-4. Setting it while Density is 0 or below stores a kinematic viscosity of 0
        /// instead of dividing by zero.
        /// </summary>
        [PcfDataItem(PcfDataItemGroup.FluidProp, "", "Fluid Dynamic Viscosity", 
                     UnitGroupNameKey = "FluidDynViscosity", OldVarNameVB = "CD.Envi.DynVisc")]
        public double DynViscosity
        {
            get { return KinViscosity * Density; }
            set { KinViscosity = (Density > 0.0) ? value / Density : 0.0; }
        }

        [PcfDataItem(PcfDataItemGroup.FluidProp, "", "Fluid Saturation (Vapor) Pressure", 
                     UnitGroupNameKey = "FluidPressure", OldVarNameVB = "CD.Envi.VapPress")]
        [Persist]
        public double VaporPressure
        {
            get { return m_VaporPressure; }
            set { m_VaporPressure = value; }
        }

        [PcfDataItem(PcfDataItemGroup.FluidProp, "", "Gravity applicable to fluid", 
                     UnitGroupNameKey = "Gravity", OldVarNameVB = "CD.Envi.Gravity")]
        [Persist]
        public double Gravity
        {
            get { return m_Gravity; }
            set { m_Gravity = value; }
        }
        /// <summary>
        /// The pressure difference in bar times 1E5 gives Pa, divided by rho·g: with P=1,
        /// Pv=0.0234, rho=998 and g=9.81 this is 97660/9790.38 ≈ 9.98. It returns 0 when rho·g is
        /// not positive.
        /// </summary>
        [PcfDataItem(PcfDataItemGroup.FluidProp, "", "Fluid NPSH Avail.(calculated)", UnitGroupNameKey = "PumpNpsh")]
        public double NpshAvCalc
        {
            get
            {
                double npsh = Density * Gravity;
                return npsh > 0.0 ? (Pressure - VaporPressure) * 1E5 / npsh : 0.0;
            }
        }

        /// <summary>
        /// For water the temperature is range-checked before anything is written, so a rejected
        /// call leaves all fields unchanged.
        /// </summary>
        public bool InitFromTemperatureIAPWS(ErrorInfo errInfo)
        {
            if (FluidType == PcfFluidType.Water)
            {
                // Temperature is limited to the Water Saturation line in IAPWS
                if (Temperature < 0.0 || Temperature > 373.946)
                {
                    errInfo?.AddMessage("Water temperature outside of allowed range 0°C ≤ T ≤ 373.946°C on saturation line.");
					return false;
                }
                Density = PcfFluidPropertyCalcIAPWS.GetSatDensityWaterIAPWS(Temperature);
                KinViscosity = PcfFluidPropertyCalcIAPWS.GetSatKinViscosityWaterIAPWS(Temperature);
                VaporPressure = PcfFluidPropertyCalcIAPWS.GetSatPressureWaterIAPWS(Temperature);
                return true;
            }
            else
            {
                errInfo?.AddMessage("Calculation of fluid properties for Fluid Type '{0}' not supported.", FluidType);
                return false;
            }
        }
        /// <summary>
        /// Temperature is set before the three calls because each of them reads it; AutoCalc is
        /// reset, unlike in InitDefaultsPSAT.
        /// </summary>
        public void InitDefaultsIAPWS()
        {
            FluidType = PcfFluidType.Water;
            Temperature = 20.0;
            Pressure = 1.0;
            Density = PcfFluidPropertyCalcIAPWS.GetSatDensityWaterIAPWS(Temperature);
            KinViscosity = PcfFluidPropertyCalcIAPWS.GetSatKinViscosityWaterIAPWS(Temperature);
            VaporPressure = PcfFluidPropertyCalcIAPWS.GetSatPressureWaterIAPWS(Temperature);
            AutoCalc = false;
            Gravity = 9.81;
        }

        /// <summary>
        /// Same as the IAPWS path but using the PSAT routines, and without any temperature range
        /// check.
        /// </summary>
        public bool InitFromTemperaturePSAT(ErrorInfo errInfo)
        {
            if (FluidType == PcfFluidType.Water)
            {
                Density = PcfFluidPropertyCalc.GetDensityWaterPSAT(Temperature);
                KinViscosity = PcfFluidPropertyCalc.GetKinViscosityWaterPSAT(Temperature);
                VaporPressure = PcfFluidPropertyCalc.GetSatPressureWaterPSAT(Temperature);
                return true;
            }
            else
            {
                errInfo?.AddMessage("Calculation of fluid properties for Fluid Type '{0}' not supported.", FluidType);
                return false;
            }
        }
        /// <summary>
        /// Leaves AutoCalc at its current value.
        /// </summary>
        public void InitDefaultsPSAT()
        {
            FluidType = PcfFluidType.Water;
            Temperature = 20.0;
            Pressure = 1.0;
            Density = PcfFluidPropertyCalc.GetDensityWaterPSAT(Temperature);
            KinViscosity = PcfFluidPropertyCalc.GetKinViscosityWaterPSAT(Temperature);
            VaporPressure = PcfFluidPropertyCalc.GetSatPressureWaterPSAT(Temperature);
            Gravity = 9.81;
        }



        /// <summary>
        /// Returns true at once when AutoCalc is off. Otherwise it builds an outlet pressure from
        /// the mode's head, validates both pressures and the temperature, and on success stores the
        /// inlet/outlet averages; any failure adds a message and returns false with Density,
        /// KinViscosity and VaporPressure unchanged.
        /// </summary>
        public bool InitAutoCalcProperties(PcfCalcConfig calcConfig, PcfPumpCharacteristic refPumpChar, ErrorInfo errInfo)
        {
            if (AutoCalc == false) return true;

            if (FluidType != PcfFluidType.Water)
            {
                errInfo?.AddMessage("Auto-calculation of fluid properties for Fluid Type '{0}' not supported.", FluidType);
                return false;
            }
            double inPressure = Pressure;
            double outPressure = 0.0;

            // Saturated density is used only to turn a head in metres into a pressure.
            double saturationDensityWaterIAPWS = PcfFluidPropertyCalcIAPWS.GetSatDensityWaterIAPWS(Temperature);

            if (calcConfig.IsDesignPointMode == true)
            {
                // head·g·rho gives Pa and /1E5 gives bar: 100 m · 9.81 · 998 / 1E5 ≈ 9.79 bar of
                // pressure rise.
                outPressure = calcConfig.CalcConfigDesignPoint.HeadPumpOutlet * Gravity * saturationDensityWaterIAPWS / 1E5;
            }
            else if (calcConfig.IsConversionMode == true || calcConfig.IsMixingMode == true)
            {
                // The BEP head is preferred and the average head is the fallback; with both curve
                // sets null, outPressure stays 0.
                PcfPumpCurveSet pcs = refPumpChar.CharCurveSet_HeadBEPMaxBU;
                if (pcs != null)
                    outPressure = pcs.HeadBEPBU * Gravity * saturationDensityWaterIAPWS / 1E5;
                else
                {
                    pcs = refPumpChar.CharCurveSet_HeadAverageMax;
                    if (pcs != null)
                        outPressure = pcs.HeadAverage * Gravity * saturationDensityWaterIAPWS / 1E5;
                }
            }
            // The head contribution is added to the inlet pressure. In any other mode, or with no
            // curve set, outPressure equals inPressure, and the final branch then rejects it as
            // not larger.
            outPressure += inPressure;

            string errMsg = "Auto-calculation of fluid properties failed: ";
            // The PSAT saturation pressure is the lower bound for both pressures, so the water
            // stays liquid.
            double satPresWaterPSAT = PcfFluidPropertyCalc.GetSatPressureWaterPSAT(Temperature);

            // check temperature consistency with pressures, due to limits in IAPWS
			
            if (inPressure < satPresWaterPSAT)
            {
                errInfo?.AddMessage(errMsg + "Inlet pressure = {0} bar must be equal or greater than saturation pressure = {1} bar for temperature = {2} °C.",
                                   inPressure.ToString("#0.000"), satPresWaterPSAT.ToString("#0.00000"), Temperature.ToString("#0.00"));
                return false;
            }
            if (outPressure < satPresWaterPSAT)
            {
                errInfo?.AddMessage(errMsg + "Outlet pressure = {0} bar must be equal or greater than saturation pressure = {1} bar for temperature = {2} °C.",
                                   outPressure.ToString("#0.000"), satPresWaterPSAT.ToString("#0.00000"), Temperature.ToString("#0.00"));
                return false;
            }
			
			// An inlet pressure taken as equal to saturation (tolerance 0.001) uses the narrower
			// saturation-line temperature range; otherwise the liquid-phase range and a 1000 bar
			// outlet cap apply.
			if (MathLib.EQ(inPressure, satPresWaterPSAT, 0.001))
			{
				if (Temperature < 0.0 || Temperature > 373.946)
				{
					errInfo?.AddMessage(errMsg + "Water temperature outside of allowed range 0°C ≤ T ≤ 373.946°C on saturation line.");
					return false;
				}
			}
			else
			{
				if (Temperature < 0.0 || Temperature > 590.0)
				{
					errInfo?.AddMessage(errMsg + ("Water temperature outside of allowed range 0°C ≤ T ≤ 590.0°C for liquid phase."));
					return false;
				}
				if (outPressure > 1000.0)
				{
					errInfo?.AddMessage(errMsg + "Outlet pressure {0} bar outside of allowed range 0 bar ≤ P ≤ 1'000 bar.", outPressure.ToString("#0.000"));
					return false;
				}
			}

			// This needs a positive head contribution; an equal or lower outlet pressure ends in
			// the failure branch.
			if (outPressure > 0.0 && outPressure > inPressure)
			{
				// A density of zero or less from the IAPWS routine is treated as a failed lookup.
				double dInWater = PcfFluidPropertyCalcIAPWS.GetDensityWaterIAPWS(pressureBar : inPressure, tempCelsius : Temperature);
				if (dInWater <= 0.0)
				{
					errInfo?.AddMessage(errMsg + "Cannot get density for inlet pressure = {0} bar and temperature = {1} °C.", inPressure.ToString("#0.000"), Temperature.ToString("#0.00"));
					return false;
				}
				double dOutWater = PcfFluidPropertyCalcIAPWS.GetDensityWaterIAPWS(pressureBar : outPressure, tempCelsius : Temperature);
				if (dOutWater <= 0.0)
				{
					errInfo?.AddMessage(errMsg + "Cannot get density for outlet pressure = {0} bar and temperature = {1} °C.", outPressure.ToString("#0.000"), Temperature.ToString("#0.00"));
					return false;
				}
				double kinViscInWater = PcfFluidPropertyCalcIAPWS.GetKinViscosityWaterIAPWS(pressureBar : inPressure, tempCelsius : Temperature);
				double kinViscOutWater = PcfFluidPropertyCalcIAPWS.GetKinViscosityWaterIAPWS(pressureBar : outPressure, tempCelsius : Temperature);

				// Stored values are means of the inlet and outlet states, while VaporPressure
				// comes from PSAT rather than IAPWS.
				Density = (dInWater + dOutWater) / 2.0;
				KinViscosity = (kinViscInWater + kinViscOutWater) / 2.0;
				VaporPressure = satPresWaterPSAT;
				return true;
			}
			else
			{
				errInfo?.AddMessage("Auto-calculation of fluid properties failed: " +
								   "Outlet pressure = {0} bar is not larger than inlet pressure = {1} bar.",
								   outPressure.ToString("#0.000"), inPressure.ToString("#0.000"));
				return false;
			}
		}


        /// <summary>
        /// Each stored value is converted with its own unit group, and VaporPressure shares the
        /// FluidPressure group with Pressure. DynViscosity and NpshAvCalc follow automatically
        /// because they derive from the converted fields.
        /// </summary>
        public void ConvertUnits(UnitConfig oldUnitConfig, UnitConfig newUnitConfig)
        {
            Pressure = oldUnitConfig.ConvertValueToOtherUnitConfig(UnitGroupName.FluidPressure, newUnitConfig, Pressure);
            Temperature = oldUnitConfig.ConvertValueToOtherUnitConfig(UnitGroupName.FluidTemperature, newUnitConfig, Temperature);
            Density = oldUnitConfig.ConvertValueToOtherUnitConfig(UnitGroupName.FluidDensity, newUnitConfig, Density);
            KinViscosity = oldUnitConfig.ConvertValueToOtherUnitConfig(UnitGroupName.FluidKinViscosity, newUnitConfig, KinViscosity);
            VaporPressure = oldUnitConfig.ConvertValueToOtherUnitConfig(UnitGroupName.FluidPressure, newUnitConfig, VaporPressure);
            Gravity = oldUnitConfig.ConvertValueToOtherUnitConfig(UnitGroupName.Gravity, newUnitConfig, Gravity);
        }

        public PcfFluidProperties CloneShallow()
        {
            // MemberwiseClone copies every field. A new GUID Key is then assigned so the clone is
            // a distinct object identity.
            PcfFluidProperties clo = (PcfFluidProperties)this.MemberwiseClone();
            clo.Key = System.Guid.NewGuid().ToString();
            return clo;
        }

        /// <summary>
        /// With AutoCalc on, density is skipped because InitAutoCalcProperties fills it. The
        /// message uses the "&lt;NL&gt;" token that ReplaceVarName turns into a newline, and an
        /// empty result means the data passed.
        /// </summary>
        public bool CheckData(ref string dataInfo)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(80);

            if (AutoCalc == false && Density <= 0.0)
                sb.AppendFormat("Fluid Density <= 0<NL>");

            dataInfo = sb.ToString();
            return (dataInfo.Length == 0);
        }
        #endregion


        #region Base overrides

        public override string ObjectName
        {
            get {  return "Fluid Properties"; }
        }
        #endregion


        #region IXmlIO Members

        /// <summary>
        /// PcfPumpException passes through unchanged and any other exception is wrapped in one, so
        /// callers see a single exception type.
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            // A null element is a no-op that keeps the current values.
            if (xElement == null) return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }
        #endregion
    }
}
