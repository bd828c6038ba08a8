// Stand-in for the native EOS flash engine that PxFlashMgd (part 011) wraps. A plain cubic
// equation-of-state flash written from public textbook formulas: Peng-Robinson or
// Soave-Redlich-Kwong with Peneloux volume shift, Wilson K values to start, Rachford-Rice for the
// phase split and successive substitution on the fugacity ratios. Units are SI (K, Pa, m3/mol).
using System;

namespace PxFlashEngine
{
    /// <summary>The component data the engine needs, in SI units.</summary>
    public sealed class EosFluid
    {
        public int Model;              // 0 Peng-Robinson, 1 Soave-Redlich-Kwong
        public double[] Tc;            // K
        public double[] Pc;            // Pa
        public double[] Omega;         // acentric factor
        public double[] MW;            // g/mol
        public double[] OmegaA;        // EOS constants per component; 0 takes the model default
        public double[] OmegaB;
        public double[] VolShift;      // dimensionless Peneloux shift s_i (c_i = s_i b_i)
        public int Count { get { return Tc.Length; } }
    }

    /// <summary>Outcome of one P,T flash.</summary>
    public sealed class EosFlashResult
    {
        public double VapourFraction;  // moles of vapour per mole of feed
        public double[] X, Y, K;       // liquid and vapour mole fractions, K = y/x
        public double[] LnPhiL, LnPhiV;
        public double ZL, ZV;
        public double VmL, VmV;        // shifted molar volumes, m3/mol
        public double MwL, MwV;        // g/mol
        public int Iterations;
        public bool Converged;
        public int PhaseCount { get { return VapourFraction > 0 && VapourFraction < 1 ? 2 : 1; } }
    }

    public static class EosFlashEngine
    {
        public const double R = 8.314462618;

        /// <summary>Wilson's correlation: K = Pc/P exp(5.373 (1+w)(1-Tc/T)).</summary>
        public static double[] WilsonK(EosFluid f, double P, double T)
        {
            double[] k = new double[f.Count];
            for (int i = 0; i < k.Length; i++)
                k[i] = f.Pc[i] / P * Math.Exp(5.373 * (1 + f.Omega[i]) * (1 - f.Tc[i] / T));
            return k;
        }

        /// <summary>Solves sum z(K-1)/(1+V(K-1)) = 0 for V (negative flash: V may leave [0,1]).</summary>
        public static double RachfordRice(double[] z, double[] K, out double[] x, out double[] y)
        {
            double kmin = double.MaxValue, kmax = double.MinValue;
            foreach (double k in K) { kmin = Math.Min(kmin, k); kmax = Math.Max(kmax, k); }
            double V;
            if (kmax <= 1) V = 0;              // everything prefers the liquid
            else if (kmin >= 1) V = 1;         // everything prefers the vapour
            else
            {
                double lo = 1 / (1 - kmax) + 1e-12, hi = 1 / (1 - kmin) - 1e-12;
                V = 0.5 * (Math.Max(lo, 0) + Math.Min(hi, 1));
                for (int it = 0; it < 200; it++)
                {
                    double g = 0, dg = 0;
                    for (int i = 0; i < z.Length; i++)
                    {
                        double d = 1 + V * (K[i] - 1);
                        g += z[i] * (K[i] - 1) / d;
                        dg -= z[i] * (K[i] - 1) * (K[i] - 1) / (d * d);
                    }
                    if (g > 0) lo = V; else hi = V;
                    double vn = V - g / dg;
                    if (vn <= lo || vn >= hi) vn = 0.5 * (lo + hi);
                    if (Math.Abs(vn - V) < 1e-14) { V = vn; break; }
                    V = vn;
                }
            }
            x = new double[z.Length];
            y = new double[z.Length];
            double sx = 0, sy = 0;
            for (int i = 0; i < z.Length; i++)
            {
                x[i] = z[i] / (1 + V * (K[i] - 1));
                y[i] = K[i] * x[i];
                sx += x[i]; sy += y[i];
            }
            for (int i = 0; i < z.Length; i++) { x[i] /= sx; y[i] /= sy; }
            return V;
        }

        static void ModelConstants(int model, out double u, out double w, out double oa, out double ob)
        {
            if (model == 1) { u = 1; w = 0; oa = 0.42748; ob = 0.08664; }
            else { u = 2; w = -1; oa = 0.45724; ob = 0.07780; }
        }

        /// <summary>Per-component a_i(T) and b_i in SI units.</summary>
        static void Params(EosFluid f, double T, out double[] a, out double[] b)
        {
            double u, w, oa0, ob0;
            ModelConstants(f.Model, out u, out w, out oa0, out ob0);
            int n = f.Count;
            a = new double[n]; b = new double[n];
            for (int i = 0; i < n; i++)
            {
                double om = f.Omega[i];
                double m = f.Model == 1 ? 0.480 + 1.574 * om - 0.176 * om * om
                         : om <= 0.49 ? 0.37464 + 1.54226 * om - 0.26992 * om * om
                         : 0.379642 + 1.48503 * om - 0.164423 * om * om + 0.016666 * om * om * om;
                double sq = 1 + m * (1 - Math.Sqrt(T / f.Tc[i]));
                double oa = f.OmegaA != null && f.OmegaA[i] > 0 ? f.OmegaA[i] : oa0;
                double ob = f.OmegaB != null && f.OmegaB[i] > 0 ? f.OmegaB[i] : ob0;
                a[i] = oa * R * R * f.Tc[i] * f.Tc[i] / f.Pc[i] * sq * sq;
                b[i] = ob * R * f.Tc[i] / f.Pc[i];
            }
        }

        static double Cbrt(double v) { return v < 0 ? -Math.Pow(-v, 1.0 / 3) : Math.Pow(v, 1.0 / 3); }

        /// <summary>Real roots of Z^3 + c2 Z^2 + c1 Z + c0 = 0, ascending.</summary>
        static double[] CubicRoots(double c2, double c1, double c0)
        {
            double q = (3 * c1 - c2 * c2) / 9, r = (9 * c2 * c1 - 27 * c0 - 2 * c2 * c2 * c2) / 54;
            double disc = q * q * q + r * r;
            if (disc > 0)
            {
                double s = Math.Sqrt(disc);
                return new[] { Cbrt(r + s) + Cbrt(r - s) - c2 / 3 };
            }
            double th = Math.Acos(q == 0 ? 1 : Math.Max(-1, Math.Min(1, r / Math.Sqrt(-q * q * q))));
            double m = 2 * Math.Sqrt(-q);
            double[] z = { m * Math.Cos(th / 3) - c2 / 3, m * Math.Cos((th + 2 * Math.PI) / 3) - c2 / 3, m * Math.Cos((th + 4 * Math.PI) / 3) - c2 / 3 };
            Array.Sort(z);
            return z;
        }

        /// <summary>Compressibility factor and ln(fugacity coefficients) of a phase of composition c.</summary>
        public static double LnPhi(EosFluid f, double[] c, double P, double T, bool liquid, out double[] lnPhi, out double vm)
        {
            double u, w, oa0, ob0;
            ModelConstants(f.Model, out u, out w, out oa0, out ob0);
            double[] ai, bi;
            Params(f, T, out ai, out bi);
            int n = f.Count;
            double am = 0, bm = 0;
            double[] sumA = new double[n];
            for (int i = 0; i < n; i++)
            {
                bm += c[i] * bi[i];
                for (int j = 0; j < n; j++)
                {
                    double aij = Math.Sqrt(ai[i] * ai[j]);
                    sumA[i] += c[j] * aij;
                    am += c[i] * c[j] * aij;
                }
            }
            double A = am * P / (R * R * T * T), B = bm * P / (R * T);
            double[] roots = CubicRoots(-(1 + B - u * B), A + w * B * B - u * B - u * B * B, -(A * B + w * B * B + w * B * B * B));
            double Z = liquid ? double.MaxValue : double.MinValue;
            foreach (double rz in roots)
                if (rz > B) Z = liquid ? Math.Min(Z, rz) : Math.Max(Z, rz);
            if (Z == double.MaxValue || Z == double.MinValue) Z = roots[roots.Length - 1];
            double sq = Math.Sqrt(u * u - 4 * w);
            double lnTerm = Math.Log((2 * Z + B * (u + sq)) / (2 * Z + B * (u - sq)));
            lnPhi = new double[n];
            double shift = 0;
            for (int i = 0; i < n; i++)
            {
                double bb = bi[i] / bm, d = 2 * sumA[i] / am;
                lnPhi[i] = bb * (Z - 1) - Math.Log(Z - B) - A / (B * sq) * (d - bb) * lnTerm;
                shift += c[i] * (f.VolShift != null ? f.VolShift[i] : 0) * bi[i];
            }
            vm = Z * R * T / P - shift;
            return Z;
        }

        public static double MixtureMW(double[] c, double[] mw)
        {
            double s = 0;
            for (int i = 0; i < c.Length; i++) s += c[i] * mw[i];
            return s;
        }

        /// <summary>Isothermal flash of feed z at P (Pa) and T (K).</summary>
        public static EosFlashResult Flash(EosFluid f, double[] zIn, double P, double T)
        {
            if (P <= 0 || T <= 0) throw new ArgumentException("Flash pressure and temperature must be positive");
            int n = f.Count;
            double sum = 0;
            foreach (double v in zIn) sum += v;
            if (n == 0 || sum <= 0) throw new ArgumentException("The composition is empty");
            double[] z = new double[n];
            for (int i = 0; i < n; i++) z[i] = zIn[i] / sum;

            double[] K = WilsonK(f, P, T), x, y, lnL, lnV;
            double V = 0, vL, vV, ZL = 0, ZV = 0;
            var res = new EosFlashResult();
            for (int it = 1; it <= 500; it++)
            {
                V = RachfordRice(z, K, out x, out y);
                ZL = LnPhi(f, x, P, T, true, out lnL, out vL);
                ZV = LnPhi(f, y, P, T, false, out lnV, out vV);
                double err = 0, triv = 0;
                for (int i = 0; i < n; i++)
                {
                    double kn = Math.Exp(lnL[i] - lnV[i]);
                    err += Math.Pow(Math.Log(kn / K[i]), 2);
                    triv += Math.Pow(Math.Log(kn), 2);
                    K[i] = kn;
                }
                res.Iterations = it;
                if (err < 1e-14 || triv < 1e-8) { res.Converged = true; break; }
            }
            V = RachfordRice(z, K, out x, out y);
            double triv2 = 0;
            foreach (double k in K) triv2 += Math.Log(k) * Math.Log(k);
            if (triv2 < 1e-8 || V <= 0 || V >= 1)
            {
                // One phase: where the split collapsed to the feed, it is vapour-like above the
                // mixture's pseudo-critical temperature (Kay's rule) and liquid-like below it.
                double tpc = 0;
                for (int i = 0; i < n; i++) tpc += z[i] * f.Tc[i];
                bool vapour = triv2 < 1e-8 ? T > tpc : V >= 1;
                V = vapour ? 1 : 0;
                x = (double[])z.Clone(); y = (double[])z.Clone();
            }
            res.VapourFraction = V;
            res.X = x; res.Y = y; res.K = K;
            res.ZL = LnPhi(f, x, P, T, true, out res.LnPhiL, out res.VmL);
            res.ZV = LnPhi(f, y, P, T, false, out res.LnPhiV, out res.VmV);
            res.MwL = MixtureMW(x, f.MW);
            res.MwV = MixtureMW(y, f.MW);
            return res;
        }
    }
}
