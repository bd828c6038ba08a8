using System;

// Calculation engine
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// This class serves as a convenient tool to calculate
    /// the fluid or material properties.
    /// 
    /// Literatures:
    /// 
    /// 1) NIST Chemistry WebBook.
    ///    
    /// 2) VDI-Warmeatlas. 8. Airflage, neubearbeitete Auflage. 
    ///    Springer-Verlag, 1997
    /// </summary>
    static internal class PcfFluidPropertyCalc
    {
        // Universal Gas Constant in J/K/kmol
        public const Double Ru = 8314.4621;

        // Average molar mass of dry air at standard sea level in g/mol
        public const Double MolMassDryAir = 28.9644;
        
        /// <summary>
        /// This method aims to calculate the kinematic viscosity based on the current
        /// fluid type and temperature.
        /// </summary>
        /// <param name="fluidType">FluidType.</param>
        /// <param name="tempCelsius">Temperature in celsius.</param>
        /// <returns>Kinematic viscosity in m2/s.</returns>
        static public Double GetKinViscosityPSAT(PcfFluidType fluidType, Double tempCelsius)
        {
            // Only water has a temperature-dependent correlation; every other fluid type gets the
            // fixed fallback of 1e-6 m2/s, the kinematic viscosity of water near 20 °C.
            if (fluidType == PcfFluidType.Water)
            {
                Double viscosity = GetKinViscosityWaterPSAT(tempCelsius);
                // The water correlation returns 0 outside 374.15 °C or when the spline fails, so a
                // zero result is replaced by the fallback rather than passed on as a zero
                // viscosity.
                if (viscosity != 0)
                {
                    return viscosity;  // in m2/s
                }
                else
                {
                    return 0.000001;  // Kinematic viscosity of water in meters squared per second
                }
            }
            else
            {
                return 0.000001;  // Kinematic viscosity of water in meters squared per second
            }
        }

        /// <summary>
        /// Saturation pressure of water
        /// </summary>
        /// <param name="tempCelsius"></param>
        /// <returns>Psat in bar</returns>
        static public Double GetSatPressureWaterPSAT(Double tempCelsius)
        {
            // Normalized temperature
            Double tempNorm = tempCelsius / 100.0;  

            // At or below the triple point the pressure is held at 0.006112 bar instead of
            // extrapolating the polynomial below its range.
            if (tempCelsius <= 0.01)
            {
                return 0.006112;
            }
            else if (tempCelsius < 100.0)
            {
                // Equation for calculating Psat at low temperature, VDI Heat Atlas 2013, D2.1.
                return 0.978 * Math.Pow(tempNorm, 4.0)
                     - 0.345 * Math.Pow(tempNorm, 3.0)
                     + 0.355 * Math.Pow(tempNorm, 2.0)
                     + 0.0184 * tempNorm
                     + 0.0067;
            }
            else if (tempCelsius <= 330.0)
            {
                // Equation for calculating Psat at medium temperature, VDI Heat Atlas 2013, D2.1.
                return 1.4 * Math.Pow(tempNorm, 4.0) 
                     - 1.293 * Math.Pow(tempNorm, 3.0)
                     + 0.666 * Math.Pow(tempNorm, 2.0)
                     + 0.586 * tempNorm
                     - 0.346;
            }
            else if (tempCelsius <= 374.15)
            {
                // tempNorm is in hundreds of degrees, so 350 °C becomes 3.5 and matches the spline
                // abscissae in arrTemp.
                Double temp = tempNorm; // temperature in hundred degrees
                Double pressure = 0.0;  // pressure in bars

                // Initialize the temperatur and pressure array 
                // in a cubic spline function
                Double[] arrTemp = new Double[] 
                { 
                    3.0,
                    3.1, 
                    3.2, 
                    3.3, 
                    3.4, 
                    3.5, 
                    3.6, 
                    3.7, 
                    3.7415 
                };
                
                // Each pressure pairs with the temperature at the same index, so both arrays must
                // keep equal length and ascending temperature order; the last point is the
                // critical point at 374.15 °C, 221.2 bar.
                Double[] arrPressure = new Double[] 
                {
                    85.917, 
                    98.697, 
                    112.9, 
                    128.65, 
                    146.08, 
                    165.37, 
                    186.74, 
                    210.53, 
                    221.2 
                };

                // The spline result is written into pressure through the ref argument; a non-zero
                // return code means the interpolation failed.
                int sessionResult = MathLib.CalcSingleSplinePt(
                    arrTemp.Length, arrTemp, arrPressure, temp, ref pressure);

                if (sessionResult != 0)
                {
                    // A failed interpolation gives 0.0, the same value as an out-of-range
                    // temperature, so callers cannot tell the two cases apart.
                    return 0.0;
                }                

                return pressure;  // Psat in bar
            }
            else 
            {
                // Above the critical temperature there is no saturation state, so 0.0 marks the
                // result as unavailable.
                return 0.0;  // The requirement is outside of the range
            }
        }

        /// <summary>
        /// Gets the density of water at the specified temperature (saturation).
        /// </summary>
        /// <param name="tempCelsius">Temperature in celsius</param>
        /// <returns>Density in kg/m3</returns>
        static public Double GetDensityWaterPSAT(Double tempCelsius)
        {
            // Normalized temperature
            Double tempNorm = tempCelsius / 100.0;

            // At or below 0.01 °C the density is fixed at 999.8 kg/m3.
            if (tempCelsius <= 0.01)
            {
                return 999.8;
            }
            else if (tempCelsius <= 350.0)
            {
                // Equation for calculating density of water at low temperature, VDI Heat Atlas 2013, D2.3.
                return 999.5
                     + 10.7 * tempNorm
                     - 94.6 * Math.Pow(tempNorm, 2.0)
                     + 69.5 * Math.Pow(tempNorm, 3.0)
                     - 35.5 * Math.Pow(tempNorm, 4.0)
                     + 9.34 * Math.Pow(tempNorm, 5.0)
                     - 1.01 * Math.Pow(tempNorm, 6.0);
            }
            else if (tempCelsius <= 374.15)
            {
                // The normalised temperature feeds the spline, which is only used between 350 °C
                // and 374.15 °C.
                Double temp = tempNorm;        // temperature in hundred degrees
                Double density = 0.0;          // density in kg/m3

                // Initialize the temperatur and density array 
                // in a cubic spline function
                Double[] arrTemp = new Double[] 
                { 
                    3.0,
                    3.1, 
                    3.2, 
                    3.3, 
                    3.4, 
                    3.5, 
                    3.6, 
                    3.7415 
                };
                
                // These eight densities pair by index with the eight temperatures above; the steep
                // drop to 315.5 kg/m3 at 3.7415 is the critical point, so the two arrays must stay
                // the same length.
                Double[] arrDensity = new Double[] 
                { 
                    712.2,
                    690.6, 
                    666.9, 
                    640.5, 
                    610.3, 
                    574.5, 
                    528.3, 
                    315.5
                };

                // A non-zero return code from the spline means no density was produced.
                int sessionResult = MathLib.CalcSingleSplinePt(
                    arrTemp.Length, arrTemp, arrDensity, temp, ref density);

                if (sessionResult != 0)
                {
                    return 0.0;
                }

                return density; // in kg/m3
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the specific heat capacity of water at the specified 
        /// temperature (saturation).
        /// </summary>
        /// <param name="tempCelsius">Temperature in celsius</param>       
        /// <returns>Specific capacity in J/kg.K</returns>
        static public Double GetSpecHeatWaterPSAT(Double tempCelsius)
        {
            // Normalized temperature
            Double tempNorm = tempCelsius / 100.0;  

            // At or below 0.01 °C the heat capacity is fixed at 4217 J/kg.K.
            if (tempCelsius <= 0.01)
            {
                return 4217.0;
            }
            else if (tempCelsius <= 300.0)
            {
                // Equation for calculating specific capacity at low temperature, 
                // VDI Heat Atlas 2013, D2.3.
                Double cp = 4.225 
                         - 0.3148 * tempNorm
                         + 0.5481 * Math.Pow(tempNorm, 2.0)
                         - 0.3058 * Math.Pow(tempNorm, 3.0)
                         + 0.0714 * Math.Pow(tempNorm, 4.0);
                             
                // The polynomial gives kJ/kg.K; multiplying by 1000 converts it to J/kg.K, for
                // example 4.225 kJ/kg.K at 0 °C becomes 4225 J/kg.K.
                return cp * 1000.0;
            }
            else if (tempCelsius <= 370.0)
            {
                // This branch only covers 300 °C to 370 °C, because the table ends at 3.7 and cp
                // rises sharply toward the critical point.
                Double temp = tempCelsius / 100.0;  // temperature in hundred degrees
                Double cp = 0.0;                    // spec heat in kJ/kg.K

                // Initialize the temperatur and spec. thermal capacity array 
                // in a cubic spline function
                Double[] arrTemperature = new Double[] 
                { 
                    3.0,
                    3.1, 
                    3.2, 
                    3.3, 
                    3.4, 
                    3.5, 
                    3.6, 
                    3.7 
                };

                // These values are in kJ/kg.K and pair by index with arrTemperature; both arrays
                // hold eight entries and must stay equal in length.
                Double[] arrSpecHeat = new Double[] 
                { 
                    5.773,
                    6.120, 
                    6.586, 
                    7.248, 
                    8.27, 
                    10.08,
                    14.99, 
                    53.92 
                };

                // The spline writes its result into cp through the ref argument.
                int sessionResult = MathLib.CalcSingleSplinePt(
                    arrTemperature.Length, arrTemperature, arrSpecHeat, temp, ref cp);

                // If the spline fails the method returns 0.0 instead of an unconverted cp.
                if (sessionResult != 0)
                {
                    return 0.0;
                }

                // The spline also works in kJ/kg.K, so the result is scaled by 1000 the same way
                // as the polynomial branch.
                return cp * 1000.0;  // in J/kg.K = kJ/t.K
            }
            else
            {
                // Requirement is outside bound.
                return 0.0;
            }
        }

        /// <summary>
        /// Get the kinematic viscosity of water at saturation pressure.
        /// </summary>
        /// <param name="tempCelsius">Temperature in celsius</param>
        /// <returns>Kinematic viscosity in m2/s</returns>
        static public Double GetKinViscosityWaterPSAT(Double tempCelsius)
        {
            // Normalized temperature
            Double tempNorm = tempCelsius / 100.0;  

            // At or below 0.01 °C the value is held at 1.75e-6 m2/s, close to the low-temperature
            // end of the polynomial below.
            if (tempCelsius <= 0.01)
            {
                // The last value calculated.
                return 1.75e-6;
            }
            else if (tempCelsius <= 200.0)
            {
                // Equation for calculating viscosity of water at low temperature, 
                // VDI Heat Atlas 2013, D2.3.
                Double eta = 0.3303 * Math.Pow(tempNorm, 6.0)
                           - 2.3962 * Math.Pow(tempNorm, 5.0)
                           + 7.0454 * Math.Pow(tempNorm, 4.0)
                           - 10.902 * Math.Pow(tempNorm, 3.0)
                           + 9.7548 * Math.Pow(tempNorm, 2.0)
                           - 5.2896 * tempNorm
                           + 1.7473;
                // The polynomial yields mm2/s; dividing by 1e6 gives m2/s, for example 1.7473
                // mm2/s at 0 °C becomes 1.7473e-6 m2/s.
                return eta / 1000000.0;
            }
            else if (tempCelsius <= 350.0)
            {
                // Equation for calculating viscosity of water at medium temperature, 
                // VDI Heat Atlas 2013, D2.3.
                Double eta = -0.012 * Math.Pow(tempNorm, 3.0)
                           + 0.1172 * Math.Pow(tempNorm, 2.0)
                           - 0.3877 * tempNorm
                           + 0.5575;
                // The medium-temperature fit is also in mm2/s and is converted to m2/s in the same
                // way.
                return eta / 1000000.0;
            }
            else if (tempCelsius <= 374.15)
            {
                // Near the critical point the viscosity comes from the tabulated values, which are
                // in mm2/s.
                Double temp = tempNorm;
                Double eta = 0.0;  // kinematic viscosity in mm2/s

                // Initialize the temperatur and kinematic viscosity array 
                // in a cubic spline function
                Double[] arrTemp = new Double[] 
                { 
                    3.0, 
                    3.1, 
                    3.2, 
                    3.3, 
                    3.4, 
                    3.5, 
                    3.6, 
                    3.7, 
                    3.7415 
                };
             
                // These nine values pair by index with the nine temperatures in arrTemp, ending at
                // the critical point of 3.7415.
                Double[] arrVis = new Double[] 
                { 
                    0.127, 
                    0.125, 
                    0.124, 
                    0.124,
                    0.124, 
                    0.123, 
                    0.124, 
                    0.125,
                    0.143
                };

                // The spline result arrives through the ref argument eta.
                int sessionResult = MathLib.CalcSingleSplinePt(
                    arrTemp.Length, arrTemp, arrVis, temp, ref eta);

                // A failed interpolation returns 0.0, which GetKinViscosityPSAT then replaces with
                // its own fallback.
                if (sessionResult != 0)
                {
                    return 0.0;
                }

                return eta / 1000000.0; // in m2/s
            }
            else
            {
                // the requirement is out of bound.
                return 0.0;
            }
        }

        /// <summary>
        /// Get the dynamic viscosity of water at the specified 
        /// temperature (saturation).
        /// </summary>
        /// <returns></returns>
        static public Double GetDynViscosityWaterPSAT(Double tempCelsius)
        {
            // Dynamic viscosity is density times kinematic viscosity; for example 958 kg/m3 ×
            // 0.294e-6 m2/s ≈ 2.8e-4 Pa.s near 100 °C. If either factor is 0 out of range, the
            // result is 0.
            return GetDensityWaterPSAT(tempCelsius) * GetKinViscosityWaterPSAT(tempCelsius);
        }

        /// <summary>
        /// Gets the density of gas
        /// </summary>        
        static public Double GetDensityGas(
            Double tempAbs, Double pressAbsBar, 
            Double realGasFactor, Double molMassGas)
        {
            // Double division by zero gives Infinity or NaN rather than throwing, so this catch
            // does not cover a zero temperature, pressure or factor.
            try
            {
                // Gas law: P * molMassGas = density * realGasFactor * Ru * tempAbs,
                // where
                // density, kg / m3
                // realGasFactor, [-]
                // Ru in J / K / kmol
                // tempAbs in Kelvin
                // pressAbsBar in bar
                // molMassGas in g / mol                
                return pressAbsBar * 1e5 * molMassGas / (realGasFactor * Ru * tempAbs);
            }
            catch
            {
                // Any exception is reported as a density of 0.0.
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the molecuarl mass of gas based on the density of the gas
        /// and provided gas conditions
        /// </summary>        
        static public Double GetMolMassGas_ByDensityGas(
            Double tempAbs, Double pressAbsBar, 
            Double realGasFactor, Double densityGas)
        {
            // This is the gas law of GetDensityGas solved for molar mass. Because Ru is per kmol,
            // kg/kmol equals g/mol directly.
            try
            {
                // Gas law: P * molMassGas = density * realGasFactor * Ru * tempAbs,
                // where
                // density, kg / m3
                // realGasFactor, [-]
                // Ru in J / K / kmol
                // tempAbs in Kelvin
                // pressAbsBar in bar
                // molMassGas in g / mol                
                return densityGas * realGasFactor * Ru * tempAbs / (pressAbsBar * 1e5);
            }
            catch
            {
                // Any exception is reported as a molar mass of 0.0.
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the molecuarl mass of gas based on the relative densityof the gas
        /// and provided gas conditions
        /// </summary>        
        static public Double GetMolMassGas_ByRelativeDensityGas(
            Double tempAbs, Double pressAbsBar, 
            Double realGasFactor, Double relativeDensityGas)
        {
            // The relative density is taken against dry air at the same temperature and pressure.
            try
            {
                // Gas law: P * molMassGas = density * realGasFactor * Ru * tempAbs,
                // where
                // density, kg / m3
                // realGasFactor, [-]
                // Ru in J / K / kmol
                // tempAbs in Kelvin
                // pressAbsBar in bar
                // molMassGas in g / mol           

                // Evaluate density                
                Double densityGas = relativeDensityGas * GetDensityDryAir(tempAbs, pressAbsBar);

                // Given the density, the molar mass comes from the same rearranged gas law. Dry
                // air itself, with a relative density of 1 and a factor of 1, gives back 28.9644.
                return densityGas * realGasFactor * Ru * tempAbs / (pressAbsBar * 1e5);
            }
            catch
            {
                // Any exception is reported as a molar mass of 0.0.
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the density of air
        /// </summary>        
        static public Double GetDensityDryAir(Double tempAbs, Double pressAbsBar)
        {
            // Dry air is treated as an ideal gas here, with no real-gas factor.
            try
            {                
                // This repeats the MolMassDryAir constant locally; the two values must stay equal
                // for relative densities to come out consistent.
                Double molMassDryAir = 28.9644; // g / mol

                // Gas law: P * molMassGas = density * realGasFactor * Ru * tempAbs,
                // where
                // density, kg / m3
                // realGasFactor, [-]
                // Ru in J / K / kmol
                // tempAbs in Kelvin
                // pressAbsBar in bar
                // molMassGas in g / mol                
                return pressAbsBar * 1e5
                                   / (Ru / molMassDryAir * tempAbs);
            }
            catch
            {
                // Any exception is reported as a density of 0.0.
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the realtive density of gas based on the molecular mass of gas
        /// </summary>        
        static public Double GetRelativeDensityGas_ByMolMassGas(
            Double tempAbs, Double pressAbsBar, 
            Double realGasFactor, Double molMassGas)
        {
            // Both densities use the same temperature and pressure, so the pressure and
            // temperature cancel and the result is molMassGas / (realGasFactor × 28.9644).
            try
            {
                // Gas law: P * molMassGas = density * realGasFactor * Ru * tempAbs,
                // where
                // density, kg / m3
                // realGasFactor, [-]
                // Ru in J / K / kmol
                // tempAbs in Kelvin
                // pressAbsBar in bar
                // molMassGas in g / mol                

                // Gas density
                Double densityGas = GetDensityGas(tempAbs, pressAbsBar, 
                                                 realGasFactor, molMassGas);

                // Air density (the same pressure and temperature are used)
                Double densityDryAir = GetDensityDryAir(tempAbs, pressAbsBar);
                 
                // If the air density is 0 this division yields Infinity or NaN instead of reaching
                // the catch.
                return densityGas / densityDryAir;
            }
            catch
            {
                // Any exception is reported as a relative density of 0.0.
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the realtive density of gas based on the density of gas
        /// </summary>        
        static public Double GetRelativeDensityGas_ByDensityGas(
            Double tempAbs, Double pressAbsBar, Double densityGas)
        {
            // The gas density is given directly, and the dry-air density at the same conditions
            // serves as the reference.
            try
            { 
                // Air density (the same pressure and temperature are used)
                Double densityDryAir = GetDensityDryAir(tempAbs, pressAbsBar);

                // If the air density is 0 this division yields Infinity or NaN instead of reaching
                // the catch.
                return densityGas / densityDryAir;
            }
            catch
            {
                // Any exception is reported as a relative density of 0.0.
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the specific heat of Air or specific gas
        /// </summary>
        /// <param name="tempAbs">Temperature in Kelvin</param>
        /// <param name="pressAbsBar">Pressure in bar</param>
        /// <param name="densityGas">Density in kg/m3</param>       
        /// <returns>Specific capacity of gas in J/kg.K</returns>
        static public Double GetSpecHeatGas(
            Double tempAbs, Double pressAbsBar,
            Double densityGas, Double realGasFact)
        {
            // Parameter for calculating specific capacity
            Double par0 = 0.5538674033149171;

            // Parameter for calculating specific capacity
            Double par1 = 1.038328729281768;

            // In this method spesHeat holds a molar mass in g/mol, and param is that molar mass
            // relative to air.
            try
            {
                // Pressure is converted from bar to Pa so that it matches Ru in J/K/kmol.
                Double Press = pressAbsBar * 1e5;

                // Evaluated molar mass of gas in g/mol
                Double spesHeat = Ru * tempAbs * densityGas * realGasFact 
                                / Press;

                // Molar mass relative to air
                Double param = spesHeat / 28.96;
                
                // For param below 1, cp is a straight line through (par0, 2227) and (par1, 1754);
                // param equal to par1 would give 1754, the same value the else branch uses.
                if (param < 1.0)
                {
                    // The slope is -473 / (par1 - par0) ≈ -973.9; at param = par0 ≈ 0.554 the
                    // result is 2227 J/kg.K.
                    Double cp = -473.0 / (par1 - par0) * (param - par0) + 2227.0;

                    // The result is scaled by the square root of T / 298.15 K, so it equals the
                    // base value at 25 °C.
                    return cp * Math.Sqrt(tempAbs / 298.15);
                }
                else
                {
                    // Value for extending out of valid range
                    return 1754.0 * Math.Sqrt(tempAbs / 298.15);
                }
            }
            catch
            {
                // Any exception is reported as a heat capacity of 0.0.
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the specific heat of Oil
        /// </summary>
        /// <param name="tempCelcius">Temperature in celsius</param>
        /// <param name="pressAbsBar">Pressure in bar</param>
        /// <param name="densityOil">Oil density in kg/m3</param>        
        /// <returns>Specific capacity of oil in J/kg.K</returns>
        static public Double GetSpecHeatOil(
            Double tempCelcius, Double pressAbsBar, Double densityOil)
        {
            // The pressure argument is accepted but plays no part in the oil formula.
            try
            {
                // A non-positive density would make the square root invalid or zero, so it returns
                // 0.0 instead.
                if (densityOil > 0.0)
                {
                    // VDI Heat Atlas 10th edition, Section Dj.3, page 1245
                    return (53.4 + 0.1 * tempCelcius) * 1000.0 / Math.Sqrt(densityOil);
                }
                else
                {
                    // A density of zero or below gives 0.0.
                    return 0.0;
                }
            }
            catch
            {
                // Any exception is reported as a heat capacity of 0.0.
                return 0.0;
            }
        }
    }
}
