// Stand-in for the outside IAPWS-IF97 water property engine (ns ZennoRen.SUBAS.Properties, class WaterProperties)
// that part 021 calls through PcfFluidPropertyCalcIAPWS. Only the members the callers use. Values are computed from the
// public IAPWS-IF97 equations (region 1 = compressed liquid, region 4 = saturation line) and the IAPWS 2008 viscosity
// formula (without the critical enhancement). Units as the callers use them: pressure bar, temperature degC,
// specific volume m3/kg, dynamic viscosity Pa s, enthalpy kJ/kg. saturation() returns the specific volumes of the
// saturated liquid and vapour in its density slots (the callers take 1/value as density and value*viscosity as
// kinematic viscosity). The vapour side uses the ideal gas law and Watson's latent heat.
using System;

namespace ZennoRen.SUBAS.Properties
{
	public class WaterProperties
	{
		public enum RETSTATUS { S_OK = 0, E_OUTOFRANGE = 1, E_FAIL = 2 }
		public enum enumProperty { VolumeSpecific, Density, ViscosityDynamic, ViscosityKinematic, Enthalpy }

		const double R = 0.461526;  // kJ/(kg K)
		static readonly int[] I1 = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 8, 8, 21, 23, 29, 30, 31, 32 };
		static readonly int[] J1 = { -2, -1, 0, 1, 2, 3, 4, 5, -9, -7, -1, 0, 1, 3, -3, 0, 1, 3, 17, -4, 0, 6, -5, -2, 10, -8, -11, -6, -29, -31, -38, -39, -40, -41 };
		static readonly double[] N1 = { 0.14632971213167, -0.84548187169114, -0.37563603672040e1, 0.33855169168385e1, -0.95791963387872,
			0.15772038513228, -0.16616417199501e-1, 0.81214629983568e-3, 0.28319080123804e-3, -0.60706301565874e-3, -0.18990068218419e-1,
			-0.32529748770505e-1, -0.21841717175414e-1, -0.52838357969930e-4, -0.47184321073267e-3, -0.30001780793026e-3, 0.47661393906987e-4,
			-0.44141845330846e-5, -0.72694996297594e-15, -0.31679644845054e-4, -0.28270797985312e-5, -0.85205128120103e-9, -0.22425281908000e-5,
			-0.65171222895601e-6, -0.14340132185160e-12, -0.40516996860117e-6, -0.12734301741641e-8, -0.17424871230634e-9, -0.68762131295531e-18,
			0.14478307828521e-19, 0.26335781662795e-22, -0.11947622640071e-22, 0.18228094581404e-20, -0.93537087292458e-25 };
		static readonly double[] N4 = { 0.11670521452767e4, -0.72421316703206e6, -0.17073846940092e2, 0.12020824702470e5, -0.32325550322333e7,
			0.14915108613530e2, -0.48232657361591e4, 0.40511340542057e6, -0.23855557567849, 0.65017534844798e3 };
		static readonly double[] H0 = { 1.67752, 2.20462, 0.6366564, -0.241605 };
		static readonly double[,] H1 = {
			{ 5.20094e-1, 2.22531e-1, -2.81378e-1, 1.61913e-1, -3.25372e-2, 0, 0 },
			{ 8.50895e-2, 9.99115e-1, -9.06851e-1, 2.57399e-1, 0, 0, 0 },
			{ -1.08374, 1.88797, -7.72479e-1, 0, 0, 0, 0 },
			{ -2.89555e-1, 1.26613, -4.89837e-1, 0, 6.98452e-2, 0, -4.35673e-3 },
			{ 0, 0, -2.57040e-1, 0, 0, 8.72102e-3, 0 },
			{ 0, 1.20573e-1, 0, 0, 0, 0, -5.93264e-4 } };

		/// <summary>Saturation pressure [MPa] at T [K] (IF97 region 4).</summary>
		static double Psat(double T)
		{
			double th = T + N4[8] / (T - N4[9]);
			double A = th * th + N4[0] * th + N4[1], B = N4[2] * th * th + N4[3] * th + N4[4], C = N4[5] * th * th + N4[6] * th + N4[7];
			return Math.Pow(2 * C / (-B + Math.Sqrt(B * B - 4 * A * C)), 4);
		}

		/// <summary>Region 1 specific volume [m3/kg] and enthalpy [kJ/kg] at p [MPa], T [K].</summary>
		static void Region1(double p, double T, out double v, out double h)
		{
			double pi = p / 16.53, tau = 1386.0 / T, gPi = 0, gTau = 0;
			for (int k = 0; k < N1.Length; k++)
			{
				gPi += -N1[k] * I1[k] * Math.Pow(7.1 - pi, I1[k] - 1) * Math.Pow(tau - 1.222, J1[k]);
				gTau += N1[k] * Math.Pow(7.1 - pi, I1[k]) * J1[k] * Math.Pow(tau - 1.222, J1[k] - 1);
			}
			v = R * T / (p * 1000.0) * pi * gPi;
			h = R * T * tau * gTau;
		}

		/// <summary>Dynamic viscosity [Pa s] from T [K] and density [kg/m3] (IAPWS 2008, mu2 = 1).</summary>
		static double Viscosity(double T, double rho)
		{
			double tb = T / 647.096, rb = rho / 322.0, s = 0;
			for (int i = 0; i < 4; i++) s += H0[i] / Math.Pow(tb, i);
			double mu0 = 100.0 * Math.Sqrt(tb) / s, e = 0;
			for (int i = 0; i < 6; i++)
				for (int j = 0; j < 7; j++)
					e += H1[i, j] * Math.Pow(1.0 / tb - 1.0, i) * Math.Pow(rb - 1.0, j);
			return mu0 * Math.Exp(rb * e) * 1e-6;
		}

		static double Select(enumProperty prop, double T, double v, double h)
		{
			switch (prop)
			{
				case enumProperty.VolumeSpecific: return v;
				case enumProperty.Density: return 1.0 / v;
				case enumProperty.ViscosityDynamic: return Viscosity(T, 1.0 / v);
				case enumProperty.ViscosityKinematic: return Viscosity(T, 1.0 / v) * v;
				default: return h;
			}
		}

		/// <summary>Property of (compressed) liquid water at pressureBar [bar], tempCelsius [degC].</summary>
		public double doubleFunctionWaterPropertiesIAPWSIF97(double pressureBar, double tempCelsius, enumProperty prop, ref RETSTATUS status)
		{
			double T = tempCelsius + 273.15, p = pressureBar / 10.0;
			if (T < 273.15 || T > 623.15 || p <= 0 || p > 100 || p < Psat(T))
			{
				status = RETSTATUS.E_OUTOFRANGE;    // only the liquid region (IF97 region 1) is served
				return 0.0;
			}
			Region1(p, T, out double v, out double h);
			status = RETSTATUS.S_OK;
			return Select(prop, T, v, h);
		}

		/// <summary>Property of saturated liquid water at tempCelsius [degC].</summary>
		public double doubleFunctionSaturationConditionWaterPropertiesIAPWSIF97TemperatureDependent(double tempCelsius, enumProperty prop, ref RETSTATUS status)
		{
			double T = tempCelsius + 273.15;
			if (T < 273.15 || T > 623.15) { status = RETSTATUS.E_OUTOFRANGE; return 0.0; }
			Region1(Psat(T), T, out double v, out double h);
			status = RETSTATUS.S_OK;
			return Select(prop, T, v, h);
		}

		/// <summary>Saturation state at tempCelsius: pressure [bar], specific volumes of liquid and vapour [m3/kg], enthalpies [kJ/kg].</summary>
		public void saturation(double tempCelsius, ref double pressureBar, ref double liquid, ref double gas, ref double enthalpyLiquid, ref double enthalpyGas, ref RETSTATUS status)
		{
			double T = tempCelsius + 273.15;
			if (T < 273.15 || T > 623.15) { status = RETSTATUS.E_OUTOFRANGE; return; }
			double p = Psat(T);
			Region1(p, T, out double v, out double h);
			pressureBar = p * 10.0;
			liquid = v;
			gas = R * T / (p * 1000.0);
			enthalpyLiquid = h;
			enthalpyGas = h + 2257.0 * Math.Pow((647.096 - T) / (647.096 - 373.124), 0.38);
			status = RETSTATUS.S_OK;
		}
	}
}
