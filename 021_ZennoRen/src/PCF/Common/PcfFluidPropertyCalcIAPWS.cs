/*
 * Static wrappers around a single WaterProperties calculator that evaluate water properties with
 * IAPWS-IF97. GetKinViscosityIAPWS and GetSatKinViscosityIAPWS are the entry points: for water
 * they call the matching water function, and for any other fluid type, or when that function
 * returns 0.0, they return the constant 1e-06. Each water function starts retStatus at S_OK,
 * passes it by ref into one or two calculator calls, and returns 0.0 unless every call leaves it
 * at S_OK. So 0.0 serves as the failure value that the entry points detect. The density, dynamic
 * viscosity and saturation pressure functions are marked as test functions and are not called by
 * the entry points.
 */
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
   internal static class PcfFluidPropertyCalcIAPWS
   {
      // Used only for static methods
      private static ZennoRen.SUBAS.Properties.WaterProperties m_H2OProp = null;
      /// <summary>
      /// The calculator is created on first access and then reused by every method in this class.
      /// </summary>
      private static ZennoRen.SUBAS.Properties.WaterProperties H2OProp
      {
         get
         {
            if (m_H2OProp == null)
            {
               m_H2OProp = new ZennoRen.SUBAS.Properties.WaterProperties();
            }
            return m_H2OProp;
         }
      }

      #region Main fluid property functions - ALWAYS use these exclusively for fluid property calculations in PCF

      /// <summary>
      /// Pressure and temperature go straight through to the water function; for a non-water fluid
      /// type they are ignored.
      /// </summary>
      public static double GetKinViscosityIAPWS(PcfFluidType fluidType, double pressureBar, double tempCelsius)
      {
         if (fluidType == PcfFluidType.Water)
         {
            double cSt = GetKinViscosityWaterIAPWS(pressureBar, tempCelsius);
            // A result of exactly 0.0 means the water calculation failed, so the fallback below is
            // used instead.
            if (cSt != 0.0)
            {
               return cSt;
            }
         }
         // Fallback constant returned both for non-water fluids and when the water calculation
         // fails.
         return 1e-06;
      }

      /// <summary>
      /// Saturation variant: only temperature is needed, because pressure follows from the
      /// saturation state.
      /// </summary>
      public static double GetSatKinViscosityIAPWS(PcfFluidType fluidType, double tempCelsius)
      {
         if (fluidType == PcfFluidType.Water)
         {
            double cSt = GetSatKinViscosityWaterIAPWS(tempCelsius);
            if (cSt != 0.0)
            {
               return cSt;
            }
         }
         return 1e-06;
      }

      #endregion

      #region Fluid property functions transformed from SmartPump

      /// <summary>
      /// Density from IAPWS-IF97.
      /// Just a test function
      /// </summary>
      public static double GetDensityWaterIAPWS(double pressureBar, double tempCelsius)
      {
         double volumeSpecific;

         ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS retStatus =
            ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK;

         // The calculator may change retStatus through the ref argument; only S_OK is treated as
         // success.
         volumeSpecific = H2OProp.doubleFunctionWaterPropertiesIAPWSIF97(
                                            pressureBar,
                                            tempCelsius,
                                            ZennoRen.SUBAS.Properties.WaterProperties.enumProperty.VolumeSpecific,
                                            ref retStatus);

         if (retStatus == ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK)
         {
            // Density is the reciprocal of specific volume, e.g. 0.001 gives 1000. A non-positive
            // volume returns 0.0 instead of dividing.
            if (volumeSpecific > 0)
            {
               return 1.0 / volumeSpecific;
            }
         }
         return 0.0;
      }

      /// <summary>
      /// Kinematic viscosity from IAPWS-IF97.
      /// This is the function which is always used in PCF
      /// </summary>
      public static double GetKinViscosityWaterIAPWS(double pressureBar, double tempCelsius)
      {
         ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS retStatus =
            ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK;

         // Kinematic viscosity is dynamic viscosity divided by density, which is the same as
         // multiplying by specific volume. For example, 0.001 * 0.001 gives 1e-06.
         double dynViscosityPas = H2OProp.doubleFunctionWaterPropertiesIAPWSIF97(
                                            pressureBar,
                                            tempCelsius,
                                            ZennoRen.SUBAS.Properties.WaterProperties.enumProperty.ViscosityDynamic,
                                            ref retStatus);

         if (retStatus == ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK)
         {
            // The same retStatus is reused, so a result is returned only when both calls report
            // S_OK.
            double volumeSpecific = H2OProp.doubleFunctionWaterPropertiesIAPWSIF97(
                                               pressureBar,
                                               tempCelsius,
                                               ZennoRen.SUBAS.Properties.WaterProperties.enumProperty.VolumeSpecific,
                                               ref retStatus);

            if (retStatus == ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK)
            {
               return dynViscosityPas * volumeSpecific;
            }
         }
         return 0.0;
      }

      /// <summary>
      /// Dynamic viscosity from IAPWS-IF97.
      /// Just a test function
      /// </summary>
      public static double GetDynViscosityWaterIAPWS(double pressureBar, double tempCelsius)
      {
         double dynViscosityPas;
         ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS retStatus =
            ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK;

         dynViscosityPas = H2OProp.doubleFunctionWaterPropertiesIAPWSIF97(
                                            pressureBar,
                                            tempCelsius,
                                            ZennoRen.SUBAS.Properties.WaterProperties.enumProperty.ViscosityDynamic,
                                            ref retStatus);

         if (retStatus == ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK)
         {
            return dynViscosityPas;
         }
         return 0.0;
      }

      /// <summary>
      /// Test function for verifying a single value
      /// </summary>
      public static double GetSatDensityWaterIAPWS(double tempCelsius)
      {
         double pressureBar = 0.0, densityGasKgm3 = 0.0, densityLiquidKgm3 = 0.0, enthalpyGasKgm3 = 0.0, enthalpyLiquidKgm3 = 0.0;
         ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS retStatus =
            ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK;

         // The saturation call fills pressure, both densities and both enthalpies through ref
         // arguments; only the liquid density is used here.
         H2OProp.saturation(
            tempCelsius,
            ref pressureBar,
            ref densityLiquidKgm3,
            ref densityGasKgm3,
            ref enthalpyLiquidKgm3,
            ref enthalpyGasKgm3,
            ref retStatus);

         if (retStatus == ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK)
         {
            // Returns 1 / densityLiquidKgm3, so 1000 gives 0.001; a non-positive density gives
            // 0.0.
            if (densityLiquidKgm3 > 0.0)
            {
               return 1.0 / densityLiquidKgm3;
            }
         }
         return 0.0;
      }

      /// <summary>
      /// Calculates the kinematic viscosity based on the IAPWS-97 equation.
      /// This is the function which is always used in PCF
      /// </summary>
      public static double GetSatKinViscosityWaterIAPWS(double tempCelsius)
      {
         double dynViscosityPas;
         ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS retStatus =
            ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK;

         // Dynamic viscosity is used since this properly depends on tempCelsius only
         dynViscosityPas = H2OProp.doubleFunctionSaturationConditionWaterPropertiesIAPWSIF97TemperatureDependent(
                                           tempCelsius,
                                           ZennoRen.SUBAS.Properties.WaterProperties.enumProperty.ViscosityDynamic,
                                           ref retStatus);

         if (retStatus == ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK)
         {
            double pressureSatBar = 0.0, densityLiquidSatKgm3 = 0.0, densityGasSatKgm3 = 0.0, enthalpyLiquidSatKJkg = 0.0, enthalpyGasSatKJkg = 0.0;
            H2OProp.saturation(tempCelsius,
                               ref pressureSatBar,
                               ref densityLiquidSatKgm3,
                               ref densityGasSatKgm3,
                               ref enthalpyLiquidSatKJkg,
                               ref enthalpyGasSatKJkg,
                               ref retStatus);

            if (retStatus == ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK)
            {
               // Returns the product of the two saturation values; a failure in either call falls
               // through to 0.0, which the entry point turns into 1e-06.
               return dynViscosityPas * densityLiquidSatKgm3;
            }
         }
         return 0.0;
      }

      /// <summary>
      /// Test function for verifying a single value
      /// </summary>
      public static double GetSatPressureWaterIAPWS(double tempCelsius)
      {
         double pressureSatBar = 0.0, densityLiquidSatKgm3 = 0.0, densityGasSatKgm3 = 0.0, enthalpyLiquidSatKJkg = 0.0, enthalpyGasSatKJkg = 0.0;
         ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS retStatus =
            ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK;

         // Only the saturation pressure output is used; the density and enthalpy outputs are
         // discarded.
         H2OProp.saturation(tempCelsius,
                            ref pressureSatBar,
                            ref densityLiquidSatKgm3,
                            ref densityGasSatKgm3,
                            ref enthalpyLiquidSatKJkg,
                            ref enthalpyGasSatKJkg,
                            ref retStatus);

         if (retStatus == ZennoRen.SUBAS.Properties.WaterProperties.RETSTATUS.S_OK)
         {
            return pressureSatBar;
         }
         // 0.0 also covers a failed saturation call, so callers cannot tell it apart from a real
         // zero pressure.
         return 0.0;

      }

      #endregion
   }
}
