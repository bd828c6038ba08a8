// Stands in for the native well/pipe gradient, CO2 corrosion, sand erosion and slug-catcher engines of part 007.
// Each computes its results from its inputs with simple public formulas:
//  - gradient: hydrostatic + Darcy friction (Swamee-Jain) over a vertical well, ideal-gas gas density, no-slip
//    holdup, API oil gravity, Beggs-Robinson dead-oil viscosity, linear geothermal heat loss; API RP 14E C-factor.
//    The blocks hold the framework's field units (units.db: first unit of each quantity), converted at the boundary.
//  - corrosion: de Waard-Milliams CO2 rate (1991) with a pH factor and a flow (wall shear) factor; inhibitor
//    availability weighting; metal loss over the life (rates mm/year, allowance and loss inches, life years).
//  - erosion: DNV-style particle impact erosion E = K U^n F(a) / (rho_t A) with the material constants the part's
//    own Module1.SetErosionMaterialConstants sets; geometry factor for bends (sand size m, sand density kg/m3, rate mm/year, loss inches).
//  - slug catcher: Souders-Brown gas velocity limit, Stokes droplet settling (150 micron), slug/bubble volumes from
//    slug lengths over the inlet line, vessel sized to hold the peak liquid under the gas space.
// Field units of the blocks: pressure psig, temperature degF, liquid rate STB/d, gas rate MMscf/d, diameter and level
// inches, length ft, velocity ft/s, density lb/ft3, viscosity cP, mass rate lb/s, volume rate ft3/s, volume ft3, time s.
using System;
using System.Collections.Generic;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

namespace Calculators007Engines
{
    /// <summary>Field units of the blocks to the SI the formulas use.</summary>
    internal static class U
    {
        internal const double Inch = 0.0254, Ft = 0.3048, LbFt3 = 16.0184634, CP = 1e-3, Ft3 = 0.0283168466, LbS = 0.45359237;
        internal static double Bara(double psig) { return (psig + 14.6959488) * 0.0689475729; }
        internal static double Psig(double bara) { return bara / 0.0689475729 - 14.6959488; }
        internal static double DegC(double degF) { return (degF - 32) / 1.8; }
        internal static double DegF(double degC) { return degC * 1.8 + 32; }
    }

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
            double qo = c->OilRate * 0.158987295 / 86400, qw = c->WaterRate * 0.158987295 / 86400, qgsc = gasTot * 28316.8466 / 86400;
            double massO = qo * rhoO, massW = qw * rhoW, massG = qgsc * rhoGsc, mass = massO + massW + massG;
            double loss = 1.0 / (1.0 + mass / 10.0);
            double P = U.Bara(c->Pin), tIn = U.DegC(c->Tin), dpGrav = 0, dpFric = 0, dpAcc = 0, vPrev = -1;
            double pmax = 0, vmax = 0, cmax = 0;
            profile.Clear();
            for (int i = 0; i < n; i++)
            {
                double z = depth - i * dz;                       // true vertical depth of this point
                double tGeo = doc->SurfaceTemperature + doc->GeothermalGradient * z;
                double tInGeo = doc->SurfaceTemperature + doc->GeothermalGradient * depth;
                double T = tIn - loss * (tInGeo - tGeo);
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
                    Pressure = U.Psig(P), Temperature = U.DegF(T), TVD = z / U.Ft, MSD = z / U.Ft, Regime = lambda > 0.999 ? 1 : lambda < 0.01 ? 3 : 2,
                    Gradient = (gGrav + gFric) / 6894.75729 * U.Ft, StaticGradient = gGrav / 6894.75729 * U.Ft, FrictionGradient = gFric / 6894.75729 * U.Ft, Holdup = lambda,
                    GravityDP = dpGrav / 0.0689475729, FrictionDP = dpFric / 0.0689475729,
                    SuperficialLiquidVelocity = ql / A / U.Ft, SuperficialGasVelocity = qg / A / U.Ft, SuperficialWaterVelocity = qw / A / U.Ft,
                    SlipLiquidVelocity = vm / U.Ft, SlipGasVelocity = vm / U.Ft, SlipWaterVelocity = vm / U.Ft,
                    TurnerVelocity = rhoG > 0 ? 1.593 * Math.Pow(0.06 * Math.Max(rhoL - rhoG, 0), 0.25) / Math.Sqrt(rhoG) / U.Ft : 0,
                    ErosionalVelocity = 100.0 / Math.Sqrt(rhoM / U.LbFt3), CFactor = cF,
                    OilDensity = rhoO / U.LbFt3, GasDensity = rhoG / U.LbFt3, WaterDensity = rhoW / U.LbFt3, LiquidDensity = rhoL / U.LbFt3, MixtureDensity = rhoM / U.LbFt3,
                    OilViscosity = muO, GasViscosity = muG, WaterViscosity = muW, LiquidViscosity = muL,
                    OilFVF = 1.0, GasFVF = bg, WaterFVF = 1.0,
                    OilMassFlow = massO / U.LbS, GasMassFlow = massG / U.LbS, WaterMassFlow = massW / U.LbS, TotalMassFlow = mass / U.LbS
                };
                profile.Add(r);
                pmax = Math.Max(pmax, P); vmax = Math.Max(vmax, vm / U.Ft); cmax = Math.Max(cmax, cF);
                if (vPrev >= 0) dpAcc += rhoM * vm * Math.Abs(vm - vPrev) / 1e5;
                vPrev = vm;
                if (i == n - 1) break;
                double dp = (gGrav + gFric) * dz / 1e5;
                dpGrav += gGrav * dz / 1e5; dpFric += gFric * dz / 1e5;
                P -= dp;
                if (P < Psc) { err = string.Format("The pressure falls below atmospheric at {0:0} ft: the well cannot lift this flow.", (z - dz) / U.Ft); return 1; }
            }
            GradientProfileResult last = profile[profile.Count - 1];
            c->Pout = last.Pressure; c->Tout = last.Temperature; c->Pmax = U.Psig(pmax); c->Cmax = cmax; c->Vmax = vmax;
            c->DPGrav = dpGrav / 0.0689475729; c->DPFric = dpFric / 0.0689475729; c->DPAcc = dpAcc / 0.0689475729;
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
            if (!(c->PRS > -14.6959488) || c->CO2 < 0 || c->CO2 > 100) { err = "Pressure must be above vacuum and CO2 between 0 and 100 mole %."; return 1; }
            if (!(c->DIAM > 0) || !(c->LIFE > 0)) { err = "Pipe diameter and design life must be greater than zero."; return 1; }
            double tC = U.DegC(c->TMP), TK = tC + 273.15, diam = c->DIAM * U.Inch;
            double vsl = c->VSL * U.Ft, vsg = c->VSG * U.Ft, rhol = c->RHOL * U.LbFt3, rhog = c->RHOG * U.LbFt3, mul = c->MUL * U.CP, mug = c->MUG * U.CP;
            double pCO2 = U.Bara(c->PRS) * c->CO2 / 100.0;                            // bar
            double phSat = 3.82 + 0.000384 * tC - 0.438 * Math.Log10(Math.Max(pCO2, 1e-6));
            if (c->PHMODE == 0) c->PH = phSat;
            double logV = 5.8 - 1710.0 / TK + 0.67 * Math.Log10(Math.Max(pCO2, 1e-6));  // de Waard-Milliams, mm/y
            double rate = pCO2 > 0 ? Math.Pow(10, logV) : 0;
            double fPh = Math.Pow(10, -0.32 * (c->PH - phSat));                        // higher pH than saturation slows
            double vm = vsl + vsg;
            double rhoM = vm > 0 ? (vsl * rhol + vsg * rhog) / vm : rhol, mu = vm > 0 ? (vsl * mul + vsg * mug) / vm : mul;
            double re = mu > 0 ? rhoM * vm * diam / mu : 0;
            double tau = re > 0 ? 0.5 * 0.079 * Math.Pow(re, -0.25) * rhoM * vm * vm : 0;      // wall shear, Pa
            double fFlow = Math.Pow(Math.Max(tau, 1e-3) / 19.0, 0.146 + 0.0324 * Math.Log10(Math.Max(pCO2, 1e-6)));
            c->UNHRATE = rate * fPh * fFlow;
            if (c->CALCTYPE != 0)
            {
                double target = c->ALLOW * U.Inch * 1000 / c->LIFE;                // allowance in inches, rates in mm/year
                c->AVAIL = c->UNHRATE <= c->INHRATE ? 0 : 100.0 * Math.Min(Math.Max((c->UNHRATE - target) / (c->UNHRATE - c->INHRATE), 0), 1);
            }
            double avail = Math.Min(Math.Max(c->AVAIL, 0), 100) / 100.0;
            c->CRSRATE = avail * c->INHRATE + (1 - avail) * c->UNHRATE;
            c->CRSLVL = c->CRSRATE * c->LIFE / 1000 / U.Inch;                  // inches
            if (c->CALCTYPE == 0) c->ALLOW = c->CRSLVL;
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
            Module1.SetErosionMaterialConstants(e->MAT, e->DEF);
            double rhoT = Module1.erosionMaterialDensity * 1000.0, K = Module1.erosionMaterialK, nExp = Module1.erosionVelocityExponent;
            double vsl = e->VSL * U.Ft, vsg = e->VSG * U.Ft, rhol = e->RHOL * U.LbFt3, rhog = e->RHOG * U.LbFt3, dia = e->DIA * U.Inch;
            double up = vsl + vsg;                                               // particle impact velocity ~ mixture velocity
            double rhoM = (vsl * rhol + vsg * rhog) / up;
            double alpha = e->IMPANG > 0 ? e->IMPANG : e->TYPE == 1 ? Math.Atan(1.0 / Math.Sqrt(2 * Math.Max(e->RADCUR, 0.5))) * 180 / Math.PI : 90;
            double a = alpha * Math.PI / 180;
            double F = 0.6 * (Math.Sin(a) + 7.2 * (Math.Sin(a) - Math.Sin(a) * Math.Sin(a))) * 0.6 + 0.4 * Math.Pow(Math.Sin(a), 0.6);
            double area = Math.PI * dia * dia / 4 / Math.Max(Math.Sin(a), 0.1);
            if (e->TYPE == 3 && e->DIAMR > 0) up *= (e->DIA / e->DIAMR) * (e->DIA / e->DIAMR);   // reducer: DIAMR in the same unit as DIA
            double carry = e->SDIA < 1e-3 ? Math.Min(1.0, 0.5 + 5e-4 * rhoM / Math.Max(e->SDIA * 1e3, 1e-3)) : 1.0;    // small grains follow the flow
            double gf = e->TYPE == 2 ? 1.2 : e->TYPE == 1 ? 1.0 : 0.1;
            double massRate = e->SPRD * U.LbS;                                         // kg/s
            double ePerS = K * Math.Pow(up, nExp) * F * massRate * gf * carry / (rhoT * area);   // m/s
            e->ERTE = ePerS * 3.15576e7 * 1000.0;                                      // mm/year
            e->LOSS = e->ERTE * e->LIFE / 1000 / U.Inch;                              // inches
            e->CLANG = alpha;
            impactAngle = alpha;
            return 0;
        }
    }

    internal static unsafe class SlugCatcherEngine
    {
        /// <summary>DIA is the inlet line's diameter; the vessel (GEO 0 horizontal, else vertical, length LTD diameters)
        /// is sized to hold the peak liquid volume below the gas space that keeps the gas under the Souders-Brown limit.
        /// NLL and HLL are liquid levels (height in the vessel); RTMD 0 takes the hold-up from RT, else from NLL.</summary>
        internal static int Run(NativeState* s, ref string err)
        {
            if (!(s->RHOL > s->RHOG) || !(s->RHOG > 0)) { err = "The liquid density must be greater than the gas density, and the gas density greater than zero."; return 1; }
            if (!(s->DIA > 0) || !(s->LTD > 0) || s->QL < 0 || s->QG < 0 || !(s->KFCT > 0)) { err = "Line diameter, length/diameter and K factor must be greater than zero and the rates not negative."; return 1; }
            double rhol = s->RHOL * U.LbFt3, rhog = s->RHOG * U.LbFt3, dia = s->DIA * U.Inch, ql = s->QL * U.Ft3, qg = s->QG * U.Ft3;
            double qout = s->QOUT * U.Ft3, mu = s->MUL > 0 ? s->MUL * U.CP : 1e-3;
            double A = Math.PI * dia * dia / 4;
            double umaxg = s->KFCT * U.Ft * Math.Sqrt((rhol - rhog) / rhog);
            double dDrop = 150e-6;
            double umaxl = 9.80665 * dDrop * dDrop * (rhol - rhog) / (18 * mu);
            s->UMAXG = umaxg / U.Ft; s->UMAXL = umaxl / U.Ft;
            s->GSFS = 1 - s->LSFS; s->LSFB = 1 - s->GSFB;
            double sle = s->SLE1000 * U.Ft, ble = s->BLE1000 * U.Ft, mnsle = s->MNSLE * U.Ft;
            double srl = sle * A * s->LSFS;
            s->SRL = srl / U.Ft3; s->SRG = sle * A * s->GSFS / U.Ft3;
            s->BRL = ble * A * s->LSFB / U.Ft3; s->BRG = ble * A * s->GSFB / U.Ft3;
            double um = (ql + qg) / A;
            double drain = qout > 0 ? qout : ql;
            double slugTime = um > 0 ? sle / um : 0, meanTime = um > 0 ? mnsle / um : 0;
            double pksrgv = Math.Max(0, srl - drain * slugTime);
            double srgv = Math.Max(0, mnsle * A * s->LSFS - drain * meanTime);
            double gasArea = qg / (0.8 * umaxg), dv = Math.Max(dia, 0.1);   // gas at 80 % of the limit
            double hlv = ql * s->RT;
            double pktv = hlv + pksrgv;
            for (int i = 0; i < 100; i++)
            {
                double av = s->GEO == 0 ? gasArea + pktv / (s->LTD * dv) : gasArea;
                dv = Math.Max(Math.Sqrt(4 * av / Math.PI), dia);
            }
            double aV = Math.PI * dv * dv / 4, scvol = Math.Max(aV * s->LTD * dv, s->GEO == 0 ? 0 : pktv + gasArea * dv);
            if (s->RTMD != 0)
            {
                hlv = Math.Min(s->NLL * U.Inch / dv, 1) * scvol;
                s->RT = ql > 0 ? hlv / ql : 0;
                pktv = hlv + pksrgv;
            }
            else s->NLL = hlv / scvol * dv / U.Inch;
            double hllFrac = pktv / scvol;
            s->PKSRGV = pksrgv / U.Ft3; s->SRGV = srgv / U.Ft3; s->HLV = hlv / U.Ft3;
            s->TV = (hlv + srgv) / U.Ft3; s->PKTV = pktv / U.Ft3; s->SCVOL = scvol / U.Ft3;
            s->PKTM = slugTime;
            s->CLTM = drain > 0 ? pksrgv / drain : 0;
            s->HLL = hllFrac * dv / U.Inch;
            double ugas = s->GEO == 0 ? qg / Math.Max(aV * (1 - hllFrac), 1e-9) : qg / aV;
            double uliq = s->GEO == 0 ? ql / Math.Max(aV * hllFrac, 1e-9) : ql / aV;
            s->UGAS = ugas / U.Ft; s->ULIQ = uliq / U.Ft;
            s->COFLG = ugas > umaxg ? 1 : 0;
            s->CUFLG = uliq > umaxl ? 1 : 0;
            s->VFLG = pktv > scvol ? 1 : 0;
            return 0;
        }
    }
}
