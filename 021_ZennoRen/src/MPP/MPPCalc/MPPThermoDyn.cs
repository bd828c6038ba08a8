/*
 * Static formulas for a pumped gas/liquid mixture: two solvers find the pressure rise produced by
 * a given specific work, one with isothermal and one with polytropic gas compression, and a third
 * gives the temperature rise caused by losses. Each checks its divisors first and, on failure,
 * reports through errInfo and returns false. Otherwise it writes its results into the ref
 * parameters and returns true. Pressures arrive in bar and are converted to pascal with the factor
 * 100000.
 */
using System;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
    ////////////////////////////////////////////////////
    /// Thermodynamic Calculations for gas/liquid flow
    ////////////////////////////////////////////////////
    internal static class MPPThermoDyn
    {
        /// <summary>
        /// CheckCalculationConditions uses this as the upper limit for the inlet GLR.
        /// </summary>
        public const double TemperatureRiseInfinity = 10000.0;

        /// <summary>
        /// Solves p = rhoL/(1-x) * (corr*EC*psi*u2^2/2 - x*Z*T*R*ln(1+p/pIn)) for the pressure rise
        /// p in pascal by bisection and returns it in bar. Example with no gas (x = 0), both
        /// factors 1, psi 1, u2 = 10 m/s and rhoL 1000: the bracket term is 50 and the result is
        /// 1000*50 = 50000 Pa, that is 0.5 bar.
        /// </summary>
        public static bool CalcIsothermalPressRise(
            double massFractGas,    // in kg/kg 
            double psiSpl,            // in m^2/s^2
            double impU2,            // in m/s
            double EC,                // factor [0.5, 1.0]
            double pressInlet,        // in bar
            double densityLiquid,    // in kg/m^3
            double EcCorrFactor,    // factor 
            double gasKonstR,        // in Joule/(kg*K) for air = 287
            double realGasFact,        // real gas factor for Iso-Calculation
            double tempAbsInlet,    // in Kelvin
            ref double pressRise,    // out value in bar
            ErrorInfo errInfo
            )
        {
            if (pressInlet == 0.0)
            {
                if (errInfo != null)
                    errInfo.AddError("pressInlet = 0 (Division by Zero)");
                return false;
            }
            if (1.0 - massFractGas == 0.0)
            {
                if (errInfo != null)
                    errInfo.AddError("(1.0 - massFractGas) = 0 (Division by Zero)");
                return false;
            }

            // Zero specific work gives zero rise without iterating.
            if (psiSpl == 0.0)
            {
                pressRise = 0.0;
                return true;                
            }

            // Bisektionsverfahren zum bestimmen der Druckerhöhung
            double eps = 0.0001; // relative Genauigkeit
            double x0 = 0.0;
            double x1 = 0.0;
            double v1 = 0.0;
            double v = 0.0;
            int i = 0;
            int iterMax = 50;
            // Positive work brackets the rise in [0, 1e8] Pa and negative work in [-pIn, 0] Pa.
            // The lower end of the negative bracket keeps 1 + v/pIn from going negative inside the
            // logarithm; for example pIn = 2 bar gives [-200000, 0].
            if (psiSpl > 0.0)
            {
                x0 = 0.0;
                x1 = Math.Pow(10.0, 8.0);
            }
            else
            {
                x0 = - pressInlet * 100000.0;
                x1 = 0.0;
            }

            double v2 = EcCorrFactor * EC * psiSpl * Math.Pow(impU2, 2) / 2.0;

            do
            {
                v = (x0 + x1) /2.0; // mittels Intervall-Halbierung
                v1 = v2 - massFractGas * realGasFact * tempAbsInlet * gasKonstR * System.Math.Log(1.0 + v / (pressInlet * 100000.0));
                v1 = v1 / (1.0 - massFractGas) * densityLiquid;

                // When the right-hand side exceeds the guess the root lies higher, so the lower
                // bound moves up; otherwise the upper bound moves down.
                if (v1 > v)
                    x0 = v;
                else
                    x1 = v;
                ++i;
            } while (i <= iterMax && Math.Abs((v1 - v) / v) > eps);
            pressRise = v1/100000.0;
            return true;
        }

        // polytropic calculation
        // Thermodynamic Calculations for gas/liquid flow

        public static bool CalcPolytropicPressRise(
            double massFractGas,    // in kg/kg
            double psiSpl,            // in m^2/s^2
            double impU2,            // in m/s
            double EC,                // factor [0.5, 1.0]
            double pressInlet,        // in bar
            double densityLiquid,    // in kg/m^3

            double EcCorrFactor,    // factor [0.95, 1.05]
            double kappa,            // Polytropic exponent (AirMix = 1.4, natural gas, refrigerants = um 1.28)
            double Eeta,            // user-defined Calcfactor [0.5, 1]
            double etaSpl,            // relative specific part of the work for the liquid portion
            double EetaCorrFactor,    // factor [0.95, 1.05]
            double gasKonstR,        // in Joule/(kg*K) for air = 287
            double realGasFact,        // real gas factor for Polytropic-Calculation
            double tempAbs,            // in Kelvin absolute temperature
            double sizeGapFact,        // geometrische Größe des Ausdrucks (Speichenradius rImp/rSt)

            ref double h2h1,        // Enthalpie in m^2/s^2
            ref double pressRise,    // in bar
            ErrorInfo errInfo
            )
        {
            // Uses the same bisection as the isothermal solver, but the gas term is
            // x*kappa/(kappa-1)*Z*T*R*((1+p/pIn)^((kappa-1)/kappa) - 1). It also returns the
            // enthalpy rise h2h1, or 0 when etaSpl is not positive.
            if (pressInlet == 0.0)
            {
                if (errInfo != null)
                    errInfo.AddError("pressInlet = 0 (would divide by Zero)");
                return false;
            }
            if (1.0 - massFractGas == 0.0)
            {
                if (errInfo != null)
                    errInfo.AddError("(1.0 - massFractGas) = 0 (would divide by Zero)");
                return false;
            }
            if (kappa == 0.0)
            {
                if (errInfo != null)
                    errInfo.AddError("kappa = 0 (would divide by Zero)");
                return false;
            }
            if (psiSpl == 0.0)
            {
                pressRise = 0.0;
                h2h1 = 0.0;
                return true;
            }

            // Bisektionsverfahren zur Bestimmung von pressRise
            double eps = 0.0001; // relative Genauigkeit
            double x0 = 0.0;
            double x1 = 0.0;
            double v1 = 0.0;
            double v = 0.0;
            int i = 0;
            int iterMax = 50;
            if (psiSpl > 0.0)
            {
                x0 = 0.0;
                x1 = Math.Pow(10.0, 8.0);
            }
            else
            {
                x0 = - pressInlet * 100000.0;
                x1 = 0.0;
            }

            do
            {
                v = (x0 + x1) / 2.0; // mittels Intervall-Halbierung

                // v2 to v4 do not depend on the guess v; only v5 changes from pass to pass.
                double v2 = densityLiquid / (1.0 - massFractGas);
                double v3 = EcCorrFactor * EC * Math.Pow(impU2, 2.0) / 2.0 * psiSpl;
                double v4 = massFractGas * (kappa / (kappa - 1.0)) * realGasFact * (tempAbs) * gasKonstR;
                double v5 = Math.Pow(1.0 + v / (pressInlet * 100000.0), (kappa - 1.0) / kappa) - 1.0;

                v1 = v2 * (v3 - v4 * v5);


                if (v1 > v)
                    x0 = v;
                else
                    x1 = v;
                ++i;
            } while (i <= iterMax && Math.Abs((v1 - v) / v) > eps);

            // pressRise [pascal] -> h2h1 [m^2/s^2]			
            if (etaSpl > 0.0)
            {
                // h2h1 is built from the final midpoint v, while pressRise below uses v1. u2
                // divides the log term ((kappa-1)/kappa)*ln(pressure ratio) by the log of the
                // compression term scaled by 1/(EetaCorrFactor*Eeta*etaSpl*sizeGapFact). It then
                // divides both the liquid part (1-x)*v/rhoL and the gas exponent (kappa-1)/kappa.
                double u1 = (kappa - 1.0) / kappa * Math.Log(1.0 + v / (pressInlet * 100000.0)); // [-]
                double w1 = Math.Log((Math.Pow((pressInlet * 100000.0 + v) / (pressInlet * 100000.0), (kappa - 1.0) / kappa) - 1.0) / (EetaCorrFactor * Eeta * etaSpl * sizeGapFact) + 1.0);
                double u2 = u1 / w1;

                u1 = (1.0 - massFractGas) * v / (densityLiquid * u2);
                w1 = massFractGas * (kappa / (kappa - 1.0)) * realGasFact * (tempAbs) * gasKonstR;
                double w2 = Math.Pow(1.0 + v / (pressInlet * 100000.0), (kappa - 1.0) / (kappa * u2)) - 1.0;
                h2h1 = u1 + w1 * w2;

            }
            else
                h2h1 = 0.0;

            pressRise = v1 / 100000.0;
            return true;
        }

        // Temperaturerhöung wegen Wirkungsgrad < 1
        public static bool CalcDeltaT(
            double massFractGas,    // in kg/kg
            double deltaPress,        // in bar
            double densityLiquid,    // in kg/m^3
            double etaTwoPhase,        // Gas/liquid (0.0..1.0)
            double cpGas,            // in J/(kg*K)
            double tempCorrFactor,    // factor [0.9,1.1]
            double tempAbs,            // in Kelvin absolute temperature
            double cpMix,            // in J/(kgK)
            double kappa,            // Polytropic exponent (AirMix = 1.4, natural gas, refrigerants = um 1.28)
            double pressInlet,        // in barAbs
            ref double deltaTemp,    // in deg C
            ErrorInfo errInfo
            )
        {
            // Adds a liquid term, (1-x)*dp/(rhoL*cpMix)*(1/eta - 1), and a gas compression term,
            // x*cpGas*T/(cpMix*eta)*((1+dp/pIn)^((kappa-1)/kappa) - 1), then scales the sum by
            // tempCorrFactor. Example with no gas, dp 10 bar, rhoL 1000, cpMix 4000, eta 0.5 and
            // factor 1: 1000000/4000000 * (2 - 1) = 0.25 K. With eta = 1 the liquid term is zero.
            if (etaTwoPhase == 0.0)
            {
                errInfo.AddError("etaTwoPhase = 0 (would divide by Zero)");
                return false;
            }
            if (cpMix == 0.0)
            {
                errInfo.AddError("cpMix = 0 (would divide by Zero)");
                return false;
            }
            if (pressInlet == 0.0)
            {
                errInfo.AddError("pressInletBar = 0 (would divide by Zero)");
                return false;
            }
            if (densityLiquid == 0.0)
            {
                errInfo.AddError("densityLiquid = 0 (would divide by Zero)");
                return false;
            }
            if (kappa == 0.0)
            {
                errInfo.AddError("kappa = 0 (would divide by Zero)");
                return false;
            }

            double v1 = massFractGas * cpGas * tempAbs / (cpMix * etaTwoPhase);
            // deltaPress and pressInlet are both in bar here, so their ratio needs no conversion;
            // only the liquid term converts dp to pascal.
            double v2 = Math.Pow(1.0 + deltaPress / pressInlet, (kappa - 1.0) / kappa) - 1.0;
            double v3 = v1 * v2;
            deltaTemp =
                tempCorrFactor *
                ((1.0 - massFractGas) * deltaPress * 100000.0 / (densityLiquid * cpMix) * (1.0 / etaTwoPhase - 1.0) +
                v3);

            return true;
        }
    }
}
