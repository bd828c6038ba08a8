/*
 * Holds a set of flow and fluid property values, each kept in its own private field and exposed
 * through a property that reads or writes that field with no checks or conversions. Every double
 * field starts as RslvConstants.LdNA and both int fields start at 0, so a double still equal to
 * LdNA was never assigned unless a caller wrote that same constant. Nothing in the class computes
 * or links values: MixtureDensity is not derived from the phase densities, and TotalMassFlow is
 * not summed from the phase flows, so whoever fills the object must keep related values
 * consistent.
 */
namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
	/// <summary>
	/// GradientProfileResult
	/// </summary>
	public class GradientProfileResult
	{
		/// <summary>
		/// The body is empty because the field initializers run before it, so a new instance
		/// already holds LdNA in every double and 0 in both ints.
		/// </summary>
		public GradientProfileResult()
		{
		}

		/// <summary>
		/// Unlike the doubles, regime defaults to 0 rather than LdNA, so a read of 0 cannot tell an
		/// unset regime from one set to 0.
		/// </summary>
		int regime = 0;
		double pressure = RslvConstants.LdNA;
		double temperature = RslvConstants.LdNA;
		double tvd = RslvConstants.LdNA;	
		double msd = RslvConstants.LdNA;
		double gradient = RslvConstants.LdNA;
		double holdup = RslvConstants.LdNA;
		/// <summary>
		/// This field is exposed through the singular Hydrate property; like regime, its default is
		/// 0, not LdNA.
		/// </summary>
		int hydrates = 0;
		double htc = RslvConstants.LdNA;	
		/// <summary>
		/// The two gradient fields and the two dp fields below are stored separately from gradient,
		/// so setting StaticGradient and FrictionGradient leaves Gradient unchanged.
		/// </summary>
		double static_gradient = RslvConstants.LdNA;
		double friction_gradient = RslvConstants.LdNA;
		double gravity_dp = RslvConstants.LdNA;
		double friction_dp = RslvConstants.LdNA;
		
		/// <summary>
		/// The slip and superficial velocities are per phase and unrelated to one another here;
		/// setting the gas and water values does not fill the liquid ones.
		/// </summary>
		double slip_liquidVelocity = RslvConstants.LdNA;
		double slip_gasVelocity = RslvConstants.LdNA;
		double slip_waterVelocity = RslvConstants.LdNA;
		double superficial_liquidVelocity = RslvConstants.LdNA;
		double superficial_gasVelocity = RslvConstants.LdNA;
		double superficial_waterVelocity = RslvConstants.LdNA;
		double turnerVelocity = RslvConstants.LdNA;
		double erosionalVelocity = RslvConstants.LdNA;
		double cFactor = RslvConstants.LdNA;
		double oil_density = RslvConstants.LdNA;
		double gas_density = RslvConstants.LdNA;
		double water_density = RslvConstants.LdNA;
		double liquid_density = RslvConstants.LdNA;
		double mixture_density = RslvConstants.LdNA;
		double oil_viscosity = RslvConstants.LdNA;
		double gas_viscosity = RslvConstants.LdNA;
		double water_viscosity = RslvConstants.LdNA;
		double liquid_viscosity = RslvConstants.LdNA;

		/// <summary>
		/// Formation volume factors exist for oil, gas and water only; unlike density and
		/// viscosity, there is no combined liquid value.
		/// </summary>
		double oil_fvf = RslvConstants.LdNA;
		double gas_fvf = RslvConstants.LdNA;
		double water_fvf = RslvConstants.LdNA;

		/// <summary>
		/// Enthalpy, conductivity and specific heat follow the same oil, gas and water pattern,
		/// with no liquid or mixture value.
		/// </summary>
		double oil_enthalpy = RslvConstants.LdNA;
		double gas_enthalpy = RslvConstants.LdNA;
		double water_enthalpy = RslvConstants.LdNA;

		double oil_conductivity = RslvConstants.LdNA;
		double gas_conductivity = RslvConstants.LdNA;
		double water_conductivity = RslvConstants.LdNA;

		double oil_spec_heat = RslvConstants.LdNA;
		double gas_spec_heat = RslvConstants.LdNA;
		double water_spec_heat = RslvConstants.LdNA;

		/// <summary>
		/// Total mass flow is stored, not computed: for example, setting the oil, gas and water
		/// flows to 2, 3 and 5 leaves TotalMassFlow at LdNA rather than 10.
		/// </summary>
		double total_mass_flow = RslvConstants.LdNA;
		double oil_mass_flow = RslvConstants.LdNA;
		double gas_mass_flow = RslvConstants.LdNA;
		double water_mass_flow = RslvConstants.LdNA;

		public int Regime
		{
			get{return regime;}
			set{regime = value;}
		}

		public double Pressure
		{
			get{return pressure;}
			set{pressure = value;}
		}

		public double Temperature
		{
			get{return temperature;}
			set{temperature = value;}
		}

		public double TVD
		{
			get{return tvd;}
			set{tvd = value;}
		}

		public double MSD
		{
			get{return msd;}
			set{msd = value;}
		}

		public double Gradient
		{
			get{return gradient;}
			set{gradient = value;}
		}

		public double Holdup
		{
			get{return holdup;}
			set{holdup = value;}
		}

		/// <summary>
		/// Reads and writes the hydrates field; code that searches for a field named hydrate will
		/// not find it.
		/// </summary>
		public int Hydrate
		{
			get{return hydrates;}
			set{hydrates = value;}
		}

		public double HTC
		{
			get{return htc;}
			set{htc = value;}
		}

		public double StaticGradient
		{
			get{return static_gradient;}
			set{static_gradient = value;}
		}

		public double FrictionGradient
		{
			get{return friction_gradient;}
			set{friction_gradient = value;}
		}

		/// <summary>
		/// GravityDP and FrictionDP are independent values; no property here gives their sum or
		/// ties them to the gradient fields.
		/// </summary>
		public double GravityDP
		{
			get{return gravity_dp;}
			set{gravity_dp = value;}
		}

		public double FrictionDP
		{
			get{return friction_dp;}
			set{friction_dp = value;}
		}

		public double SlipLiquidVelocity
		{
			get{return slip_liquidVelocity;}
			set{slip_liquidVelocity= value;}
		}

		public double SlipGasVelocity
		{
			get{return slip_gasVelocity;}
			set{slip_gasVelocity = value;}
		}

		public double SlipWaterVelocity
		{
			get{return slip_waterVelocity;}
			set{slip_waterVelocity = value;}
		}

		public double SuperficialLiquidVelocity
		{
			get{return superficial_liquidVelocity;}
			set{superficial_liquidVelocity= value;}
		}

		public double SuperficialGasVelocity
		{
			get{return superficial_gasVelocity;}
			set{superficial_gasVelocity = value;}
		}

		public double SuperficialWaterVelocity
		{
			get{return superficial_waterVelocity;}
			set{superficial_waterVelocity = value;}
		}

		public double TurnerVelocity
		{
			get{return turnerVelocity;}
			set{turnerVelocity = value;}
		}

		public double ErosionalVelocity
		{
			get{return erosionalVelocity;}
			set{erosionalVelocity = value;}
		}

		public double CFactor
		{
			get{return cFactor;}
			set{cFactor = value;}
		}

		public double OilDensity
		{
			get{return oil_density;}
			set{oil_density= value;}
		}

		public double GasDensity
		{
			get{return gas_density;}
			set{gas_density = value;}
		}

		public double WaterDensity
		{
			get{return water_density;}
			set{water_density = value;}
		}

		public double LiquidDensity
		{
			get{return liquid_density;}
			set{liquid_density= value;}
		}
		
		/// <summary>
		/// MixtureDensity must be assigned by the caller, because nothing here derives it from
		/// holdup or the phase densities.
		/// </summary>
		public double MixtureDensity
		{
			get{return mixture_density;}
			set{mixture_density = value;}
		}

		public double OilViscosity
		{
			get{return oil_viscosity;}
			set{oil_viscosity = value;}
		}

		public double GasViscosity
		{
			get{return gas_viscosity;}
			set{gas_viscosity= value;}
		}

		public double WaterViscosity
		{
			get{return water_viscosity;}
			set{water_viscosity = value;}
		}

		public double LiquidViscosity
		{
			get{return liquid_viscosity;}
			set{liquid_viscosity = value;}
		}

		public double OilFVF
		{
			get{return oil_fvf;}
			set{oil_fvf= value;}
		}

		public double GasFVF
		{
			get{return gas_fvf;}
			set{gas_fvf = value;}
		}

		public double WaterFVF
		{
			get{return water_fvf;}
			set{water_fvf = value;}
		}

		public double OilEnthalpy
		{
			get{return oil_enthalpy;}
			set{oil_enthalpy = value;}
		}

		public double GasEnthalpy
		{
			get{return gas_enthalpy;}
			set{gas_enthalpy= value;}
		}

		public double WaterEnthalpy
		{
			get{return water_enthalpy;}
			set{water_enthalpy= value;}
		}

		public double OilConductivity
		{
			get{return oil_conductivity;}
			set{oil_conductivity = value;}
		}

		public double GasConductivity
		{
			get{return gas_conductivity;}
			set{gas_conductivity = value;}
		}

		public double WaterConductivity
		{
			get{return water_conductivity;}
			set{water_conductivity = value;}
		}

		public double OilSpecHeat
		{
			get{return oil_spec_heat;}
			set{oil_spec_heat = value;}
		}

		public double GasSpecHeat
		{
			get{return gas_spec_heat;}
			set{gas_spec_heat = value;}
		}

		public double WaterSpecHeat
		{
			get{return water_spec_heat;}
			set{water_spec_heat= value;}
		}

		/// <summary>
		/// Like every setter in the class, this one accepts any double, including negative values,
		/// NaN or LdNA itself, and stores it as given.
		/// </summary>
		public double TotalMassFlow 
		{
			get{return total_mass_flow;}
			set{total_mass_flow = value;}
		}

		public double OilMassFlow 
		{
			get{return oil_mass_flow;}
			set{oil_mass_flow = value;}
		}

		public double GasMassFlow 
		{
			get{return gas_mass_flow;}
			set{gas_mass_flow = value;}
		}

		public double WaterMassFlow 
		{
			get{return water_mass_flow;}
			set{water_mass_flow = value;}
		}
	}
}
