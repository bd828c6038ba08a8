/*
 * Computes the leakage mass flow through a balance-piston gap and the resulting piston friction
 * losses. The abstract base takes fluid properties and gap-outlet data from the pump inlet
 * operating data. InitCalcData then adds gap-inlet pressure and temperature and derives gas
 * densities, gas mass fraction, inlet gas volume fraction and multiphase densities. Leakage
 * properties are guarded per calculation method, so touching one that belongs to another method
 * throws. MPPLeakCalculatorRelation scales a reference calculator's leakage by a square-root
 * pressure and density relation, then gets friction losses from the balance piston. Results are
 * only meaningful after CalcLeakage has returned true.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using ZennoRen;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
	/// <summary>
	/// Shared state for one leakage calculation. Derived classes write leakage, averages and
	/// friction losses through the protected setters after InitCalcData has filled the derived
	/// fluid values.
	/// </summary>
	internal abstract class MPPLeakCalculatorBase
	{
		/// <summary>
		/// Selects the branch InitCalcData runs and which of the guarded leakage properties may be
		/// read or written.
		/// </summary>
		private PcfLeakageCalculation m_LeakageCalculation;
		/// <summary>
		/// Set from the constructor's pumpSpeed argument and passed unchanged to the balance-piston
		/// friction calculation.
		/// </summary>
		private double m_PistonSpeed;

		private double m_DynViscosityLiquid;
		private double m_DynViscosityGas;
		private double m_KinViscosityLiquid;
		private double m_CpLiquid;
		private double m_CpGas;
		private double m_GasConstR;

		// gap outlet opoeration data
		private double m_PressGapOutlet;
		private double m_TempAbsGapOutlet;
		private double m_GLRGapOutlet;                // Gas Liquid Ratio = gas volume / liquid volume
		private double m_VolFlowLiquidGapOutlet;
		private double m_VolFlowGasGapOutlet;         // volume flow gas under process conditions (absolute)
		private double m_DensityLiquidGapOutlet;		// density liquids = density oil + density water

		// gap inlet operation data
		private double m_PressGapInlet;
		private double m_TempAbsGapInlet;
		/// <summary>
		/// Ideal-gas densities set by InitCalcData; both are zero when there is no gas volume flow
		/// or GasConstR is not positive.
		/// </summary>
		private double m_DensityGasGapOutlet;
		private double m_DensityGasGapInlet;
		/// <summary>
		/// Liquid plus gas mass flow at gap-outlet conditions; it is the denominator of every
		/// leakage mass flow ratio.
		/// </summary>
		private double m_MassFlowMultiPhaseWithoutLeakage;
		/// <summary>
		/// Gas share of the mixture mass, derived only in the multiphase branch of InitCalcData.
		/// </summary>
		private double m_GasMassFract;

		private double m_GVFGapInlet;
		private double m_DensityMultiPhaseGapOutlet;
		private double m_DensityMultiPhaseGapInlet;
		private double m_LeakageMassFlowMultiPhase;
		private double m_LeakageMassFlowGas;
		private double m_LeakageMassFlowLiquid;

		/// <summary>
		/// Filled by the derived class with either multiphase or gas averages, then used as input
		/// for the friction losses.
		/// </summary>
		private double m_KinViscosityAverage;
		private double m_DensityAverage;

		private double m_FrictionLossPistonCylinder;
		private double m_FrictionLossPistonHub;

		public MPPLeakCalculatorBase(PcfLeakageCalculation leakCalculation, double pumpSpeed, MPPOpData pumpInletOpData)
		{
			// Gap outlet data are taken from the pump inlet operating data. Inlet pressure and
			// temperature stay zero until InitCalcData runs.
			m_LeakageCalculation = leakCalculation;
			m_PistonSpeed = pumpSpeed;

			SetGapOutletOpData(pumpInletOpData);
		}

		//-----------------------------------------------------------------------

		public PcfLeakageCalculation LeakageCalculation
		{
			get { return m_LeakageCalculation; }
		}

		public double PistonSpeed
		{
			get { return m_PistonSpeed; }
		}

		//-----------------------------------------------------------------------

		public void SetGapOutletOpData(MPPOpData opData)
		{
			// Replaces fluid properties first and outlet data second. Derived densities and
			// fractions keep their old values until InitCalcData is called again.
			pInitFluidProperties(opData.FluidProperties);
			pInitGapOutletData(opData);
		}

		private void pInitFluidProperties(MPPFluidProperties fluidProperties)
		{
			m_DynViscosityLiquid = fluidProperties.DynViscosityLiquid;
			m_DynViscosityGas = fluidProperties.DynViscosityGas;
			m_KinViscosityLiquid = fluidProperties.KinViscosityLiquid;
			m_CpLiquid = fluidProperties.CpLiquid;
			m_CpGas = fluidProperties.CpGas;
			m_GasConstR = fluidProperties.GasConstR;
		}

		public double DynViscosityLiquid
		{
			get { return m_DynViscosityLiquid; }
		}

		public double DynViscosityGas
		{
			get { return m_DynViscosityGas; }
		}

		public double KinViscosityLiquid
		{
			get { return m_KinViscosityLiquid; }
		}

		public double CpLiquid
		{
			get { return m_CpLiquid; }
		}

		public double CpGas
		{
			get { return m_CpGas; }
		}

		public double GasConstR
		{
			get { return m_GasConstR; }
		}

		//-----------------------------------------------------------------------

		private void pInitGapOutletData(MPPOpData pumpInletOpData)
		{
			// InitCalcData multiplies pressures by 100000 before the ideal-gas relation, so
			// pressures are taken in bar.
			m_PressGapOutlet = pumpInletOpData.FluidProperties.Pressure;
			m_TempAbsGapOutlet = pumpInletOpData.FluidProperties.TempAbs;

			m_GLRGapOutlet = pumpInletOpData.GLR;

			m_VolFlowLiquidGapOutlet = pumpInletOpData.VolFlowLiquid;

			m_DensityLiquidGapOutlet = pumpInletOpData.FluidProperties.DensityLiquid;

			m_VolFlowGasGapOutlet = pumpInletOpData.VolFlowGas;
		}

		public double PressGapOutlet
		{
			get { return m_PressGapOutlet; }
		}

		public double TempAbsGapOutlet
		{
			get { return m_TempAbsGapOutlet; }
		}

		public double TempGapOutlet
		{
			// Kelvin to degrees Celsius.
			get { return m_TempAbsGapOutlet - 273.15; }
		}

		public double GLRGapOutlet
		{
			get { return m_GLRGapOutlet; }
		}

		public double GVFGapOutlet
		{
			// Gas volume fraction from the gas/liquid ratio. For example, GLR 3 gives 3 / 4 =
			// 0.75, and GLR 0 gives 0.
			get { return this.GLRGapOutlet / (1 + GLRGapOutlet); }
		}

		public double GVFPercentGapOutlet
		{
			get { return 100 * this.GVFGapOutlet; }
		}

		protected double DensityLiquidGapOutlet
		{
			get { return m_DensityLiquidGapOutlet; }
		}

		//-----------------------------------------------------------------------
		// inlet

		public double PressGapInlet
		{
			get { return m_PressGapInlet; }
			// Writing here does not recompute densities or fractions; only InitCalcData does that.
			set {m_PressGapInlet = value;}
		}

		public double TempAbsGapInlet
		{
			get { return m_TempAbsGapInlet; }
		}

		public double TempGapInlet
		{
			get { return m_TempAbsGapInlet - 273.15; }
		}

		public double TempAbsAverage
		{
			// Both gap gas densities are evaluated at this one average temperature, not at their
			// own end temperatures.
			get { return (TempAbsGapOutlet + TempAbsGapInlet) / 2; }
		}

		public double TempAverage
		{
			get { return (TempGapOutlet + TempGapInlet) / 2; }
		}

		public double DensityGasAverage
		{
			get { return (m_DensityGasGapInlet + m_DensityGasGapOutlet) / 2; }
		}

		public double KinViscosityGasAverage
		{
			// With no gas, both densities are zero and this double division yields infinity or NaN
			// instead of throwing.
			get { return DynViscosityGas / DensityGasAverage; }
		}

		public double DensityMultiPhaseAverage
		{
			get { return (DensityMultiPhaseGapInlet + DensityMultiPhaseGapOutlet) / 2; }
		}

		public double KinViscosityMultiPhaseAverage
		{
			// Uses the mass-weighted mixture dynamic viscosity over the mean of inlet and outlet
			// mixture densities.
			get { return DynViscosityMultiPhase / DensityMultiPhaseAverage; }
		}
		//-----------------------------------------------------------------------

		public void InitCalcData(double pressGapInlet, double tempAbsGapInlet)
		{
			// Inlet values are stored first because TempAbsAverage, used just below, reads the
			// inlet temperature.
			m_PressGapInlet = pressGapInlet;
			m_TempAbsGapInlet = tempAbsGapInlet;

			if (m_VolFlowGasGapOutlet > 0 && GasConstR > 0)
			{
				// Ideal gas law, rho = p / (R T), with bar converted to Pa. For example, 10 bar, R
				// 287 and T 300 K gives 1e6 / 86100 ≈ 11.6 kg/m³.
				m_DensityGasGapInlet = (PressGapInlet * 100000) / (GasConstR * TempAbsAverage);
				m_DensityGasGapOutlet = (PressGapOutlet * 100000) / (GasConstR * TempAbsAverage);
			}
			else
			{
				m_DensityGasGapInlet = 0;
				m_DensityGasGapOutlet = 0;
			}

			// The gas term drops out when there is no gas, because its density was set to zero
			// above.
			m_MassFlowMultiPhaseWithoutLeakage =
					m_VolFlowLiquidGapOutlet * m_DensityLiquidGapOutlet +
						m_VolFlowGasGapOutlet * m_DensityGasGapOutlet;

			// Only the multiphase methods derive gas mass fraction, inlet volume fraction and
			// mixture densities. The pure-gas and single-phase branches leave those fields as they
			// were.
			if (LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002 ||
				LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible)
			{
				// A missing viscosity is only an error when that phase actually flows.
				if (m_VolFlowLiquidGapOutlet > 0 && DynViscosityLiquid <= 0)
				{
					throw new MPPLeakageCalculatorException(
						"Dynamic Viscosity of liquids (Oil or Water) not defined.");
				}

				if (GLRGapOutlet > 0 && DynViscosityGas <= 0)
				{
					throw new MPPLeakageCalculatorException(
						"Dynamic Viscosity of Gas not defined.");
				}

				//--------------------------------------
				// Gas-Mass-Fraction and Mixture-Quality: changed at the inlet gap due to pressure variation
				if (GLRGapOutlet > 0)
				{
					// Gas mass fraction x = r·GVF / (1 − GVF·(1 − r)), with r = gas/liquid density
					// at the outlet. For example, GVF 0.5 and r 0.01 give 0.005 / 0.505 ≈ 0.0099.
					m_GasMassFract = (
						(m_DensityGasGapOutlet / m_DensityLiquidGapOutlet) * GVFGapOutlet /
						(1.0 - (GVFGapOutlet * (1.0 - (m_DensityGasGapOutlet / m_DensityLiquidGapOutlet))))
						);
					// Keeps the mass fraction but uses the inlet gas density and the same liquid
					// density. For example, x 0.0099 and inlet ratio 0.02 give about 0.333, so
					// higher inlet pressure shrinks the gas share by volume.
					m_GVFGapInlet = GasMassFract / (GasMassFract + (1.0 - GasMassFract) * m_DensityGasGapInlet / m_DensityLiquidGapOutlet);
				}
				else
				{
					m_GasMassFract = 0;
					m_GVFGapInlet = 0;
				}

				// Volume-weighted mixture densities at each gap end.
				m_DensityMultiPhaseGapOutlet = (1.0 - GVFGapOutlet) * m_DensityLiquidGapOutlet + GVFGapOutlet * m_DensityGasGapOutlet;
				m_DensityMultiPhaseGapInlet = (1.0 - GVFGapInlet) * m_DensityLiquidGapOutlet + GVFGapInlet * m_DensityGasGapInlet;
			}
			else if (LeakageCalculation == PcfLeakageCalculation.PureGas_Leakage_7_010_003)
			{
			}
			else if (LeakageCalculation == PcfLeakageCalculation.SinglePhase_Leakage_1_010_002)
			{
			}
			else
			{
				// Any method other than the three above throws at this point.
				throw new MPPLeakageCalculatorException(string.Format("Leakage Calculation {0} not supported.",
					LeakageCalculation));
			}
		}

		public double PressDiffGap
		{
			// Positive only when inlet pressure exceeds outlet pressure, which CalcLeakage demands
			// before calculating.
			get {return PressGapInlet - PressGapOutlet;}
		}

		protected double DensityGasGapOutlet
		{
			get{return m_DensityGasGapOutlet;}
		}

		protected internal double DensityGasGapInlet
		{
			get{return m_DensityGasGapInlet;}
		}

		public double MassFlowMultiPhaseWithoutLeakage
		{
			get{return m_MassFlowMultiPhaseWithoutLeakage;}
		}

		public double GasMassFract
		{
			get{return m_GasMassFract;}
		}

		public double CpMultiPhase
		{
			// Mass-weighted heat capacity of the mixture.
			get{return (1.0 - GasMassFract) * CpLiquid + GasMassFract * CpGas;}
		}

		public double DynViscosityMultiPhase
		{
			// Mass-weighted harmonic mean of the viscosities. The gas term is skipped at zero gas
			// fraction, so DynViscosityGas is then never divided into. For example, x 0.5, gas
			// 1e-5 and liquid 1e-3 give 1 / (50000 + 500) ≈ 1.98e-5.
			get{return 1.0 / ((GasMassFract > 0 ? GasMassFract / DynViscosityGas : 0) + (1.0 - GasMassFract) / DynViscosityLiquid); }
		}

		public double GVFGapInlet
		{
			get {return m_GVFGapInlet;}
		}

		public double GVFPercentGapInlet
		{
			get {return m_GVFGapInlet * 100;}
		}

		public double DensityMultiPhaseGapOutlet
		{
			get {return m_DensityMultiPhaseGapOutlet;}
		}

		public double DensityMultiPhaseGapInlet
		{
			get {return m_DensityMultiPhaseGapInlet;}
		}

		public double LeakageMassFlowMultiPhase
		{
			// The guard returns true or throws, so reading this under a non-multiphase method
			// raises MPPLeakageCalculatorException rather than returning 0.
			get { return pVerifyUsage_7_010_002() ? m_LeakageMassFlowMultiPhase : 0; }
			// Subject to the same guard, so a derived class may only store multiphase leakage
			// under a multiphase method.
			protected set { if (pVerifyUsage_7_010_002()) m_LeakageMassFlowMultiPhase = value; }
		}

		public double LeakageVolFlowMultiPhaseGapOutlet
		{
			// Converts the leakage mass flow to a volume flow using the mixture density at the gap
			// outlet.
			get { return pVerifyUsage_7_010_002() ? (m_LeakageMassFlowMultiPhase / DensityMultiPhaseGapOutlet) : 0; }
		}

		public double LeakageMassFlowRatioMultiPhase
		{
			get
			{
				if (pVerifyUsage_7_010_002())
				{
					// Ratio of pump flow with leakage to pump flow without it. For example, 10
					// kg/s and 0.5 kg/s leakage give 1.05. It is 0 when there is no base flow.
					if (MassFlowMultiPhaseWithoutLeakage > 0)
					{
						return ((MassFlowMultiPhaseWithoutLeakage + LeakageMassFlowMultiPhase) /
									MassFlowMultiPhaseWithoutLeakage);
					}
					return 0;
				}
				else
				{
					return 0;
				}
			}
		}

		public double LeakageMassFlowGas
		{
			get { return pVerifyUsage_7_010_003() ? m_LeakageMassFlowGas : 0; }
			protected set { if (pVerifyUsage_7_010_003()) m_LeakageMassFlowGas = value; }
		}

		public double LeakageVolFlowGasGapOutlet
		{
			// Uses the outlet gas density, which is zero when InitCalcData found no gas flow.
			get { return pVerifyUsage_7_010_003() ? (m_LeakageMassFlowGas / m_DensityGasGapOutlet) : 0; }
		}

		public double LeakageMassFlowRatioGas
		{
			get
			{
				if (pVerifyUsage_7_010_003())
				{
					if (MassFlowMultiPhaseWithoutLeakage > 0)
					{
						// Same ratio as the multiphase case, with the gas leakage added.
						return ((MassFlowMultiPhaseWithoutLeakage + LeakageMassFlowGas) /
									MassFlowMultiPhaseWithoutLeakage);
					}
					return 0;
				}
				else
				{
					return 0;
				}
			}
		}

		public double LeakageMassFlowLiquid
		{
			get { return pVerifyUsage_1_010_002() ? m_LeakageMassFlowLiquid : 0; }
			protected set { if (pVerifyUsage_1_010_002()) m_LeakageMassFlowLiquid = value; }
		}

		/// <summary>
		/// Dispatches to the property matching the current method, so none of the guards throw
		/// here; an unknown method gives 0.
		/// </summary>
		public double GetLeakageMassFlow()
		{
			switch (LeakageCalculation)
			{
				case PcfLeakageCalculation.MultiPhase_Leakage_7_010_002:
				case PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible:
					return LeakageMassFlowMultiPhase;
				case PcfLeakageCalculation.PureGas_Leakage_7_010_003:
					return LeakageMassFlowGas;
				case PcfLeakageCalculation.SinglePhase_Leakage_1_010_002:
					return LeakageMassFlowLiquid;
				default:
					return 0;
			}
		}

		public double LeakageVolFlowLiquidGapOutlet
		{
			// Divides by the liquid density at the gap outlet.
			get { return pVerifyUsage_1_010_002() ? (m_LeakageMassFlowLiquid / m_DensityLiquidGapOutlet) : 0; }
		}

		public double LeakageMassFlowRatioLiquid
		{
			get
			{
				if (pVerifyUsage_1_010_002())
				{
					if (MassFlowMultiPhaseWithoutLeakage > 0)
					{
						// Same ratio, with the liquid leakage added.
						return ((MassFlowMultiPhaseWithoutLeakage + LeakageMassFlowLiquid) /
									MassFlowMultiPhaseWithoutLeakage);
					}
					return 0;
				}
				else
				{
					return 0;
				}
			}
		}

		public double KinViscosityAverage
		{
			get { return m_KinViscosityAverage; }
			// Written by CalcLeakage in the derived class just before the friction losses are
			// calculated.
			protected set { m_KinViscosityAverage = value; }
		}

		public double DensityAverage
		{
			get { return m_DensityAverage; }
			protected set { m_DensityAverage = value; }
		}

		public double FrictionLossPistonCylinder
		{
			get { return m_FrictionLossPistonCylinder; }
			protected set { m_FrictionLossPistonCylinder = value; }
		}

		public double FrictionLossPistonHub
		{
			get { return m_FrictionLossPistonHub; }
			protected set { m_FrictionLossPistonHub = value; }
		}

		private bool pVerifyUsage_7_010_002()
		{
			// Each guard accepts only its own method or methods and throws for all others.
			if (LeakageCalculation != PcfLeakageCalculation.MultiPhase_Leakage_7_010_002 &&
				LeakageCalculation != PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible)
			{
				throw new MPPLeakageCalculatorException(ReflectionLib.GetMethodName(2, "invalid use of property."));
			}
			return true;
		}

		private bool pVerifyUsage_7_010_003()
		{
			if (LeakageCalculation != PcfLeakageCalculation.PureGas_Leakage_7_010_003)
			{
				throw new MPPLeakageCalculatorException(ReflectionLib.GetMethodName(2, "invalid use of property."));
			}
			return true;
		}

		private bool pVerifyUsage_1_010_002()
		{
			if (LeakageCalculation != PcfLeakageCalculation.SinglePhase_Leakage_1_010_002)
			{
				throw new MPPLeakageCalculatorException(ReflectionLib.GetMethodName(2, "invalid use of property."));
			}
			return true;
		}
	}


	/// <summary>
	/// MPPLeakCalculatorRelation defines the leakage and friction loss of a pump as ratio (calculation relation:
	/// MassFlowLeakageRatio) to a previously calculated (this.m_ReferenceLeakCalculator.CalcLeakage) MPPLeakCalculator object.
	/// </summary>
	internal class MPPLeakCalculatorRelation : MPPLeakCalculatorBase,
		IMPPLeakCalculator
	{
		// reference leak calculator with absolut values (i.e. design point of the pump)
		private MPPLeakCalculator m_ReferenceLeakCalculator;

		//-----------------------------------------------------------------------
		// relation with refernce relation

		public MPPLeakCalculatorRelation(MPPLeakCalculator referenceLeakCalculator, double pumpSpeed, MPPOpData pumpInletOpData) :
			base(referenceLeakCalculator.LeakageCalculation, pumpSpeed, pumpInletOpData)
		{
			// The calculation method comes from the reference, so both calculators pass the same
			// usage guards and InitCalcData branch.
			m_ReferenceLeakCalculator = referenceLeakCalculator;
		}

		public MPPLeakCalculator ReferenceLeakCalculator
		{
			get { return m_ReferenceLeakCalculator; }
		}

		//-----------------------------------------------------------------------

		public bool CalcLeakage(PcfBalancePiston balPist, double pressGapInlet, double tempAbsGapInlet,
			int leakageIterationCount, ErrorInfo errInfo)
		{
			try
			{
				// Requires a positive pressure difference. At or below outlet pressure, the error
				// is recorded and false returned before any state changes.
				if (pressGapInlet <= PressGapOutlet)
				{
					if (errInfo != null)
					{
						errInfo.AddError("pressGapInlet({0}) <= PressGapOutlet({1})",
							pressGapInlet.ToString("#0.00000"), PressGapOutlet.ToString("#0.00000"));
					}
					return false;
				}

				if (ReferenceLeakCalculator == null)
				{
					if (errInfo != null) { errInfo.AddError("ReferenceLeakCalculator == null"); }
					return false;
				}

				//-------------------------------------------
				MPPLeakCalculator LK1 = ReferenceLeakCalculator;

				// Must run before the branches below because they read the inlet densities it
				// derives. Its exceptions are handled by the catch below.
				InitCalcData(pressGapInlet, tempAbsGapInlet);

				if (LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002 ||
					LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible)
				{
					// Leakage scales as leak_ref · sqrt(rho_in·p_in·(1 − (p_out/p_in)²)) over the
					// same term for the reference. For example, a term twice the reference's gives
					// 1.414 times the reference leakage.
					double squareExpr2_a = DensityMultiPhaseGapInlet * PressGapInlet *
							(1.0 - Math.Pow(PressGapOutlet / PressGapInlet, 2.0));
					// Reads the reference's inlet values, so the reference must already hold its
					// own calculated leakage under the same method.
					double squareExpr2_b = LK1.DensityMultiPhaseGapInlet * LK1.PressGapInlet *
							(1.0 - Math.Pow(LK1.PressGapOutlet / LK1.PressGapInlet, 2.0));

					if (squareExpr2_b <= 0)
					{ 
						if (errInfo != null) 
						{ 
							errInfo.AddError("divisor({0} <= 0.0", squareExpr2_b.ToString("#0.00000")); 
						}
						return false;
					}

					LeakageMassFlowMultiPhase =
						LK1.LeakageMassFlowMultiPhase * Math.Sqrt(squareExpr2_a) / Math.Sqrt( squareExpr2_b );

					// Catches a non-finite result, for example from a negative term under the
					// square root.
					if (Double.IsInfinity(LeakageMassFlowMultiPhase) || Double.IsNaN(LeakageMassFlowMultiPhase))
					{ 
						if (errInfo != null) 
						{ 
							errInfo.AddError("LeakageMassFlowMultiPhase({0}) not defined", 
							LeakageMassFlowMultiPhase); 
						}
						return false;
					}

					// Multiphase averages become the inputs for the friction calculation.
					KinViscosityAverage = KinViscosityMultiPhaseAverage;
					DensityAverage = DensityMultiPhaseAverage;
				}
				else if (LeakageCalculation == PcfLeakageCalculation.PureGas_Leakage_7_010_003)
				{
					// Same square-root scaling, using gas densities instead of mixture densities.
					double squareExpr2_a = DensityGasGapInlet * PressGapInlet *
							(1.0 - Math.Pow(PressGapOutlet / PressGapInlet, 2.0));
					double squareExpr2_b = LK1.DensityGasGapInlet * LK1.PressGapInlet *
							(1.0 - Math.Pow(LK1.PressGapOutlet / LK1.PressGapInlet, 2.0));

					if (squareExpr2_b <= 0)
					{ 
						if (errInfo != null) 
						{ 
							errInfo.AddError("divisor({0} <= 0.0", squareExpr2_b.ToString("#0.00000")); 
						}
						return false;
					}

					LeakageMassFlowGas =
						LK1.LeakageMassFlowGas * Math.Sqrt( squareExpr2_a ) / Math.Sqrt( squareExpr2_b );

					// Gas averages become the inputs for the friction calculation.
					KinViscosityAverage = KinViscosityGasAverage;
					DensityAverage = DensityGasAverage;
				}
				else
				{
					// The single-phase liquid method is not handled by the relation calculator and
					// ends here with false.
					if (errInfo != null) 
					{ 
						errInfo.AddError("Method LeakageCalculation = {0} not supported.", LeakageCalculation); 
					}
					return false;
				}

				double frictionLossPistonHub = 0;
				double frictionLossPistonCylinder = 0;

				// A failed friction calculation returns false without storing either friction
				// loss.
				if (!balPist.CalcFrictionLosses_1_007_011(
					PistonSpeed, KinViscosityAverage, DensityAverage, out frictionLossPistonHub,
					out frictionLossPistonCylinder, errInfo)) {return false;}

				FrictionLossPistonCylinder = frictionLossPistonCylinder;
				FrictionLossPistonHub = frictionLossPistonHub;

				return true;
			}
			catch (Exception exc)
			{
				// Exceptions become error entries and false only when errInfo exists and the
				// system is not in monitoring mode; otherwise they are rethrown.
				if (errInfo != null && MPPSystem.SoftwareOperationMode != MPPSoftwareOperationMode.Monitoring)
				{
					errInfo.AddException(exc);
					return false;
				}
				else
				{
					throw;
				}
			}
		}

		//---------------------------------------------------------------------------------------------------

		public string MkText(int tabCount)
		{
			// Builds a tab-separated report. UnitSetting.Format fills the unit sign and the
			// unit-converted values before the remaining text is appended.
			UnitConfig ucfg = MPPSystem.UnitConfigMPP;

			UnitSetting UPress = ucfg.UnitSettingPressure;
			UnitSetting UTemp = ucfg.UnitSettingFluidTemperature;
			UnitSetting UDensOil = ucfg.UnitSettingFluidDensity;
			UnitSetting UPower = ucfg.UnitSettingPumpPower;

			StringBuilder sb = new StringBuilder(80);

			// Only the multiphase and pure-gas methods have a leakage section; the friction
			// section below is always appended.
			if (LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002 ||
				LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible)
			{
				sb.AppendFormat("Leakge flow in relation to values at Design Point:");
				sb.AppendFormat("\r\n" +
					"Gap Location (Inlet = fluid entry, Outlet = fluid exit)<tab>\tInlet\tOutlet");
				sb.AppendFormat(UPress.Format(
					"" +
					"\r\n- Abs.Fluid Pressure<tab>{USignB}\t{0}\t{1}",
					PressGapInlet, PressGapOutlet));
				sb.AppendFormat(UTemp.Format(
					"" +
					"\r\n- Fluid Temperature <tab>{USignB}\t{0}\t{1}",
					TempGapInlet, TempGapOutlet));
				sb.AppendFormat(UDensOil.Format(
					"" +
					"\r\n- Multiphase Fluid Density <tab>{USignB}\t{0}\t{1}",
					DensityMultiPhaseGapInlet, DensityMultiPhaseGapOutlet));
				sb.AppendFormat("" +
					"\r\n- Multiphase leakage mass flow piston <tab>[kg/s]\t{0}",
					LeakageMassFlowMultiPhase.ToString("#0.000"));
				sb.AppendFormat("" +
					"\r\n- Multiphase pump mass flow without piston<tab>[kg/s]\t{0}",
					MassFlowMultiPhaseWithoutLeakage.ToString("#0.000"));
				sb.AppendFormat("" +
					"\r\n- Multiphase mass flow increase by leakage <tab>[-]\t{0}",
					LeakageMassFlowRatioMultiPhase.ToString("#0.0000"));
			}
			else if (LeakageCalculation == PcfLeakageCalculation.PureGas_Leakage_7_010_003)
			{
				sb.AppendFormat("Leakge flow in relation to values at Design Point:");
				sb.AppendFormat("\r\n" +
					"Gap Location (Inlet = fluid entry, Outlet = fluid exit)<tab>\tInlet\tOutlet");
				sb.AppendFormat(UPress.Format(
					"" +
					"\r\n- Abs.Fluid Pressure<tab>{USignB}\t{0}\t{1}",
					PressGapInlet, PressGapOutlet));
				sb.AppendFormat(UTemp.Format(
					"" +
					"\r\n- Fluid Temperature <tab>{USignB}\t{0}\t{1}",
					TempGapInlet, TempGapOutlet));
				sb.AppendFormat(UDensOil.Format(
					"" +
					"\r\n- Gas Density <tab>{USignB}\t{0}\t{1}",
					DensityGasGapInlet, DensityGasGapOutlet));
				sb.AppendFormat("" +
					"\r\n- Gas leakage mass flow piston <tab>[kg/s]\t{0}",
					LeakageMassFlowGas.ToString("#0.000"));
				sb.AppendFormat("" +
					"\r\n- Multiphase pump mass flow without piston<tab>[kg/s]\t{0}",
					MassFlowMultiPhaseWithoutLeakage.ToString("#0.000"));
				sb.AppendFormat("" +
					"\r\n- Multiphase mass flow increase by pure gas leakage <tab>[-]\t{0}",
					LeakageMassFlowRatioGas.ToString("#0.0000"));
			}

			sb.AppendFormat("\r\n");
			sb.Append("\r\nFriction Losses Balance Piston:");
			sb.AppendFormat(UPower.Format("" +
					"\r\n- Friction losses piston cylinder <tab>{USignB}\t{0}",
					FrictionLossPistonCylinder));
			sb.AppendFormat(UPower.Format("" +
					"\r\n- Friction losses piston hub <tab>{USignB}\t{0}",
					FrictionLossPistonHub));

			// Each <tab> placeholder becomes tabCount tab characters. For example, tabCount 2
			// gives two tabs before every column.
			string szTabs = new string(Convert.ToChar("\t"), tabCount);
			return sb.ToString().Replace("<tab>", szTabs);
		}
	}
}
