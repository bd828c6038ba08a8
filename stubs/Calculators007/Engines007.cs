// Stands in for the native well/pipe gradient, CO2 corrosion, sand erosion and slug-catcher engines of part 007.
// Each computes its results from its inputs with simple public formulas:
//  - gradient: hydrostatic + Darcy friction (Swamee-Jain) over a vertical well, ideal-gas gas density, no-slip
//    holdup, API oil gravity, Beggs-Robinson dead-oil viscosity, linear geothermal heat loss; API RP 14E C-factor.
//    Units: pressure bara, temperature degC, liquid and gas rates Sm3/d, gas composition mole %, salinity ppm.
//  - corrosion: de Waard-Milliams CO2 rate (1991) with a pH factor and a flow (wall shear) factor; inhibitor
//    availability weighting; metal loss over the life.  Units: bara, degC, mole % CO2, m/s, kg/m3, Pa.s, m, years, mm.
//  - erosion: DNV-style particle impact erosion E = K U^n F(a) / (rho_t A) with the material constants the part's
//    own Module1.ConfigureSolverParams sets; geometry factor for bends.  Units: m, m/s, kg/m3, kg/s sand, years, mm.
//  - slug catcher: Souders-Brown gas velocity limit, Stokes droplet settling (150 micron), slug/bubble volumes from
//    slug lengths over the inlet line, vessel sized to hold the peak liquid under the gas space. Units: SI (m, m3/s, s).
using System;
using System.Collections.Generic;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

namespace Calculators007Engines
{
    internal static unsafe class GradientEngine
    {
        const double G = 9.80665, Psc = 1.01325, Tsc = 288.15, R = 8.314;

        /// <summary>The well used when a model file cannot be read: 1500 m vertical, 0.1 m ID, 21 points.</summary>
        internal static NativeDocument DefaultWell()
        {
            return new NativeDocument { Loaded = 1, Depth = 1500.0, Diameter = 0.1, Roughness = 1.5e-5, SurfaceTemperature = 15.0, GeothermalGradient = 0.03, Points = 21 };
        }

        /// <summary>Marches from the inlet (bottom) to the outlet (top); 0 on success, else 1 with err.</summary>
        internal static int Run(CalculatorHandle* c, NativeDocument* doc, List<GradientProfileResult> profile, ref string err)
        {
            if (doc == null || doc->Loaded == 0) { err = "No well model is loaded, calculation terminated."; return 1; }
            if (!(c->Pin > 0)) { err = "The inlet pressure must be greater than zero."; return 1; }
            if (c->OilRate < 0 || c->WaterRate < 0 || c->GasRate < 0 || c->InjGasRate < 0 || c->OilRate + c->WaterRate + c->GasRate + c->InjGasRate <= 0)
            { err = "The rates must not be negative and at least one must be greater than zero."; return 1; }
            if (!(c->OilAPI > 0) || !(c->GasGrav > 0)) { err = "Oil API and gas gravity must be greater than zero."; return 1; }

            double D = doc->Diameter, A = Math.PI * D * D / 4, depth = doc->Depth;
            int n = Math.Max(2, doc->Points);
            double dz = depth / (n - 1);
            double rhoO = 1000.0 * 141.5 / (131.5 + c->OilAPI);
            double rhoW = 1000.0 * (1.0 + 0.695e-6 * c->WatSal);
            double gasTot = c->GasRate + c->InjGasRate;
            double grav = gasTot > 0 ? (c->GasRate * c->GasGrav + c->InjGasRate * (c->InjGasGrav > 0 ? c->InjGasGrav : c->GasGrav)) / gasTot : c->GasGrav;
            double yH2S = Frac(c->H2S, c->InjH2S, c), yCO2 = Frac(c->CO2, c->InjCO2, c), yN2 = Frac(c->N2, c->InjN2, c);
            double M = (1 - yH2S - yCO2 - yN2) * 28.97 * grav + 34.08 * yH2S + 44.01 * yCO2 + 28.01 * yN2;   // g/mol
            double rhoGsc = Psc * 1e5 * M / 1000.0 / (R * Tsc);
            double qo = c->OilRate / 86400, qw = c->WaterRate / 86400, qgsc = gasTot / 86400;
            double massO = qo * rhoO, massW = qw * rhoW, massG = qgsc * rhoGsc, mass = massO + massW + massG;
            double loss = 1.0 / (1.0 + mass / 10.0);
            double P = c->Pin, dpGrav = 0, dpFric = 0, dpAcc = 0, vPrev = -1;
            double pmax = 0, vmax = 0, cmax = 0;
            profile.Clear();
            for (int i = 0; i < n; i++)
            {
                double z = depth - i * dz;                       // true vertical depth of this point
                double tGeo = doc->SurfaceTemperature + doc->GeothermalGradient * z;
                double tInGeo = doc->SurfaceTemperature + doc->GeothermalGradient * depth;
                double T = c->Tin - loss * (tInGeo - tGeo);
                double TK = T + 273.15;
                double rhoG = P * 1e5 * M / 1000.0 / (R * TK);
                double bg = (Psc / P) * (TK / Tsc);
                double qg = qgsc * bg, ql = qo + qw, qt = ql + qg;
                double lambda = qt > 0 ? ql / qt : 0;
                double rhoL = ql > 0 ? (qo * rhoO + qw * rhoW) / ql : rhoO;
                double rhoM = lambda * rhoL + (1 - lambda) * rhoG;
                double vm = qt / A;
                double tF = T * 1.8 + 32;
                double muO = Math.Pow(10, Math.Pow(10, 3.0324 - 0.02023 * c->OilAPI) * Math.Pow(Math.Max(tF, 40), -1.163)) - 1; // cP
                double muW = 0.5, muG = 0.015;
                double muL = ql > 0 ? (qo * muO + qw * muW) / ql : muO;
                double muM = (lambda * muL + (1 - lambda) * muG) * 1e-3;
                double re = rhoM * vm * D / muM;
                double f = re < 1e-9 ? 0 : re < 2300 ? 64 / re : 0.25 / Math.Pow(Math.Log10(doc->Roughness / (3.7 * D) + 5.74 / Math.Pow(re, 0.9)), 2);
                double gGrav = rhoM * G, gFric = f * rhoM * vm * vm / (2 * D);  // Pa/m
                double cF = vm / 0.3048 * Math.Sqrt(rhoM / 16.0185);
                var r = new GradientProfileResult
                {
                    Pressure = P, Temperature = T, TVD = z, MSD = z, Regime = lambda > 0.999 ? 1 : lambda < 0.01 ? 3 : 2,
                    Gradient = (gGrav + gFric) / 1e5, StaticGradient = gGrav / 1e5, FrictionGradient = gFric / 1e5, Holdup = lambda,
                    GravityDP = dpGrav, FrictionDP = dpFric,
                    SuperficialLiquidVelocity = ql / A, SuperficialGasVelocity = qg / A, SuperficialWaterVelocity = qw / A,
                    SlipLiquidVelocity = vm, SlipGasVelocity = vm, SlipWaterVelocity = vm,
                    TurnerVelocity = rhoG > 0 ? 1.593 * Math.Pow(0.06 * Math.Max(rhoL - rhoG, 0), 0.25) / Math.Sqrt(rhoG) : 0,
                    ErosionalVelocity = 100.0 / Math.Sqrt(rhoM / 16.0185) * 0.3048, CFactor = cF,
                    OilDensity = rhoO, GasDensity = rhoG, WaterDensity = rhoW, LiquidDensity = rhoL, MixtureDensity = rhoM,
                    OilViscosity = muO, GasViscosity = muG, WaterViscosity = muW, LiquidViscosity = muL,
                    OilFVF = 1.0, GasFVF = bg, WaterFVF = 1.0,
                    OilMassFlow = massO, GasMassFlow = massG, WaterMassFlow = massW, TotalMassFlow = mass
                };
                profile.Add(r);
                pmax = Math.Max(pmax, P); vmax = Math.Max(vmax, vm); cmax = Math.Max(cmax, cF);
                if (vPrev >= 0) dpAcc += rhoM * vm * Math.Abs(vm - vPrev) / 1e5;
                vPrev = vm;
                if (i == n - 1) break;
                double dp = (gGrav + gFric) * dz / 1e5;
                dpGrav += gGrav * dz / 1e5; dpFric += gFric * dz / 1e5;
                P -= dp;
                if (P < Psc) { err = string.Format("The pressure falls below atmospheric at {0:0} m: the well cannot lift this flow.", z - dz); return 1; }
            }
            GradientProfileResult last = profile[profile.Count - 1];
            c->Pout = last.Pressure; c->Tout = last.Temperature; c->Pmax = pmax; c->Cmax = cmax; c->Vmax = vmax;
            c->DPGrav = dpGrav; c->DPFric = dpFric; c->DPAcc = dpAcc;
            return 0;
        }

        static double Frac(double prod, double inj, CalculatorHandle* c)
        {
            double tot = c->GasRate + c->InjGasRate;
            return tot > 0 ? (c->GasRate * prod + c->InjGasRate * inj) / tot / 100.0 : prod / 100.0;
        }
    }

    internal static unsafe class CorrosionEngine
    {
        /// <summary>CALCTYPE 0: allowance from availability; otherwise availability from allowance. PHMODE 0: pH is
        /// calculated (CO2-saturated condensed water) and written back.</summary>
        internal static int Run(CorrosionNativeHandle* c, ref string err)
        {
            if (!(c->TMP > -273.15) || !(c->PRS > 0) || c->CO2 < 0 || c->CO2 > 100) { err = "Pressure must be positive and CO2 between 0 and 100 mole %."; return 1; }
            if (!(c->DIAM > 0) || !(c->LIFE > 0)) { err = "Pipe diameter and design life must be greater than zero."; return 1; }
            double TK = c->TMP + 273.15;
            double pCO2 = c->PRS * c->CO2 / 100.0;                                   // bar
            double phSat = 3.82 + 0.000384 * c->TMP - 0.438 * Math.Log10(Math.Max(pCO2, 1e-6));
            if (c->PHMODE == 0) c->PH = phSat;
            double logV = 5.8 - 1710.0 / TK + 0.67 * Math.Log10(Math.Max(pCO2, 1e-6));  // de Waard-Milliams, mm/y
            double rate = pCO2 > 0 ? Math.Pow(10, logV) : 0;
            double fPh = Math.Pow(10, -0.32 * (c->PH - phSat));                        // higher pH than saturation slows
            double rhoM = c->VSL + c->VSG > 0 ? (c->VSL * c->RHOL + c->VSG * c->RHOG) / (c->VSL + c->VSG) : c->RHOL;
            double vm = c->VSL + c->VSG, mu = c->VSL + c->VSG > 0 ? (c->VSL * c->MUL + c->VSG * c->MUG) / (c->VSL + c->VSG) : c->MUL;
            double re = mu > 0 ? rhoM * vm * c->DIAM / mu : 0;
            double tau = re > 0 ? 0.5 * 0.079 * Math.Pow(re, -0.25) * rhoM * vm * vm : 0;      // wall shear, Pa
            double fFlow = Math.Pow(Math.Max(tau, 1e-3) / 19.0, 0.146 + 0.0324 * Math.Log10(Math.Max(pCO2, 1e-6)));
            c->UNHRATE = rate * fPh * fFlow;
            if (c->CALCTYPE == 0)
            {
                double avail = Math.Min(Math.Max(c->AVAIL, 0), 100) / 100.0;
                c->CRSRATE = avail * c->INHRATE + (1 - avail) * c->UNHRATE;
                c->CRSLVL = c->CRSRATE * c->LIFE;
                c->ALLOW = c->CRSLVL;
            }
            else
            {
                double target = c->ALLOW / c->LIFE;
                if (c->UNHRATE <= c->INHRATE) { c->AVAIL = 0; }
                else c->AVAIL = 100.0 * Math.Min(Math.Max((c->UNHRATE - target) / (c->UNHRATE - c->INHRATE), 0), 1);
                double avail = c->AVAIL / 100.0;
                c->CRSRATE = avail * c->INHRATE + (1 - avail) * c->UNHRATE;
                c->CRSLVL = c->CRSRATE * c->LIFE;
            }
            return 0;
        }
    }

    internal static unsafe class ErosionEngine
    {
        /// <summary>TYPE 0 straight pipe, 1 bend (RADCUR in pipe diameters), 2 tee, 3 reducer (DIAMR downstream ID).</summary>
        internal static int Run(NativeErosionDataBlock* e, ref string err, out double impactAngle)
        {
            impactAngle = 0;
            if (!(e->DIA > 0) || e->SPRD < 0 || !(e->RHOS > 0) || !(e->SDIA > 0)) { err = "Pipe diameter, sand density and sand size must be greater than zero and the sand rate not negative."; return 1; }
            if (e->VSL < 0 || e->VSG < 0 || e->VSL + e->VSG <= 0) { err = "The superficial velocities must not be negative and one must be greater than zero."; return 1; }
            Module1.ConfigureSolverParams(e->MAT, e->DEF);
            double rhoT = Module1.olu * 1000.0, K = Module1.mtt, nExp = Module1.mtr;
            double up = e->VSL + e->VSG;                                               // particle impact velocity ~ mixture velocity
            double rhoM = (e->VSL * e->RHOL + e->VSG * e->RHOG) / up;
            double alpha = e->IMPANG > 0 ? e->IMPANG : e->TYPE == 1 ? Math.Atan(1.0 / Math.Sqrt(2 * Math.Max(e->RADCUR, 0.5))) * 180 / Math.PI : 90;
            double a = alpha * Math.PI / 180;
            double F = 0.6 * (Math.Sin(a) + 7.2 * (Math.Sin(a) - Math.Sin(a) * Math.Sin(a))) * 0.6 + 0.4 * Math.Pow(Math.Sin(a), 0.6);
            double area = Math.PI * e->DIA * e->DIA / 4 / Math.Max(Math.Sin(a), 0.1);
            double d = e->TYPE == 3 && e->DIAMR > 0 ? e->DIAMR : e->DIA;
            if (e->TYPE == 3 && e->DIAMR > 0) up *= (e->DIA / d) * (e->DIA / d);
            double carry = e->SDIA < 1e-3 ? Math.Min(1.0, 0.5 + 5e-4 * rhoM / Math.Max(e->SDIA * 1e3, 1e-3)) : 1.0;    // small grains follow the flow
            double gf = e->TYPE == 2 ? 1.2 : e->TYPE == 1 ? 1.0 : 0.1;
            double massRate = e->SPRD;                                                 // kg/s
            double ePerS = K * Math.Pow(up, nExp) * F * massRate * gf * carry / (rhoT * area);   // m/s
            e->ERTE = ePerS * 3.15576e7 * 1000.0;                                      // mm/year
            e->LOSS = e->ERTE * e->LIFE;
            e->CLANG = alpha;
            impactAngle = alpha;
            return 0;
        }
    }

    internal static unsafe class SlugCatcherEngine
    {
        /// <summary>DIA is the inlet line's diameter; the vessel (GEO 0 horizontal, else vertical, length LTD diameters)
        /// is sized to hold the peak liquid volume below the gas space that keeps the gas under the Souders-Brown limit.</summary>
        internal static int Run(NativeState* s, ref string err)
        {
            if (!(s->RHOL > s->RHOG) || !(s->RHOG > 0)) { err = "The liquid density must be greater than the gas density, and the gas density greater than zero."; return 1; }
            if (!(s->DIA > 0) || !(s->LTD > 0) || s->QL < 0 || s->QG < 0 || !(s->KFCT > 0)) { err = "Line diameter, length/diameter and K factor must be greater than zero and the rates not negative."; return 1; }
            double A = Math.PI * s->DIA * s->DIA / 4;
            s->UMAXG = s->KFCT * Math.Sqrt((s->RHOL - s->RHOG) / s->RHOG);
            double dDrop = 150e-6, mu = s->MUL > 0 ? s->MUL : 1e-3;
            s->UMAXL = 9.80665 * dDrop * dDrop * (s->RHOL - s->RHOG) / (18 * mu);
            s->GSFS = 1 - s->LSFS; s->LSFB = 1 - s->GSFB;
            s->SRL = s->SLE1000 * A * s->LSFS; s->SRG = s->SLE1000 * A * s->GSFS;
            s->BRL = s->BLE1000 * A * s->LSFB; s->BRG = s->BLE1000 * A * s->GSFB;
            double um = (s->QL + s->QG) / A;
            double drain = s->QOUT > 0 ? s->QOUT : s->QL;
            double slugTime = um > 0 ? s->SLE1000 / um : 0, meanTime = um > 0 ? s->MNSLE / um : 0;
            s->PKSRGV = Math.Max(0, s->SRL - drain * slugTime);
            s->SRGV = Math.Max(0, s->MNSLE * A * s->LSFS - drain * meanTime);
            s->HLV = s->QL * s->RT;
            s->TV = s->HLV + s->SRGV;
            s->PKTV = s->HLV + s->PKSRGV;
            s->PKTM = slugTime;
            s->CLTM = drain > 0 ? s->PKSRGV / drain : 0;
            double gasArea = s->QG / s->UMAXG, dv = Math.Max(s->DIA, 0.1);
            for (int i = 0; i < 100; i++)
            {
                double av = s->GEO == 0 ? gasArea + s->PKTV / (s->LTD * dv) : gasArea;
                dv = Math.Max(Math.Sqrt(4 * av / Math.PI), s->DIA);
            }
            double aV = Math.PI * dv * dv / 4, lV = s->LTD * dv;
            s->SCVOL = aV * lV;
            if (s->GEO != 0) s->SCVOL = Math.Max(s->SCVOL, s->PKTV + gasArea * dv);
            s->HLL = s->PKTV / s->SCVOL;
            if (s->RTMD == 0) s->NLL = s->HLV / s->SCVOL;
            else { s->HLV = s->NLL * s->SCVOL; s->RT = s->QL > 0 ? s->HLV / s->QL : 0; }
            s->UGAS = s->GEO == 0 ? s->QG / Math.Max(aV * (1 - s->HLL), 1e-9) : s->QG / aV;
            s->ULIQ = s->GEO == 0 ? s->QL / Math.Max(aV * s->HLL, 1e-9) : s->QL / aV;
            s->COFLG = s->UGAS > s->UMAXG ? 1 : 0;
            s->CUFLG = s->ULIQ > s->UMAXL ? 1 : 0;
            s->VFLG = s->PKTV > s->SCVOL ? 1 : 0;
            return 0;
        }
    }
}
