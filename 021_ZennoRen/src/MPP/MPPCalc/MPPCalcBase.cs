/*
 * Holds one pump operating point as an inlet and an outlet MPPOpData plus pump-level results, and
 * exposes most fluid quantities as pass-through properties that read from or write into those two
 * objects and their FluidProperties. Both op data objects must be assigned before any pass-through
 * accessor, GetValue or the fluid property text is used, because their getters throw
 * MPPCalcException while unset, including after ClearData. GetValue maps a PcfPumpParamType onto
 * those properties, and MkFluidPropText renders inlet and outlet fluid properties as a
 * tab-separated table in the units of MPPSystem.UnitConfigMPP. A keyed collection stores
 * performance calculations and tracks a current one selected by pump name, and a serializable
 * exception type is declared for system errors.
 */
#region Using Directives

using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;

#endregion

namespace ZennoRen.MPP.MPPCalc
{
	#region MPPOpPointBase class

	//================================================= class MPPOpPointBase
	/// <summary>
	/// Abstract baseclass for a single operating point for all possible calculations within the MPPCalc namespace.
	/// </summary>
	internal abstract class MPPOpPointBase : PCF.Common.PcfBase, NLib.Common.ICollectionBaseTKey<string>
	{
		/// <summary>
		/// Inlet and outlet state, null until assigned and again after ClearData; they are read
		/// only through the throwing properties below, so every derived accessor raises an
		/// exception instead of returning a default value while they are missing.
		/// </summary>
		private MPPOpData				m_InletOpData;
		private MPPOpData				m_OutletOpData;

		private double					m_PumpSpeed;

		/// <summary>
		/// The pump-level results are plain stored values with no validation; nothing in this class
		/// computes them, they are set from outside and read back, for example by GetValue.
		/// </summary>
		private double					m_PowerRequiredHydraulic;
		private double					m_TorquePumpShaft;
		private double					m_PowerUsefulHydraulic;
		private double					m_PowerLossMechanical;
		private double					m_PowerLossHydraulicFriction;

		/// <summary>
		/// Only the Min/Max pair is stored on the point, while the inlet and outlet QtQtr values
		/// further down are read from the op data.
		/// </summary>
		private double					m_QtQtrMin;
		private double					m_QtQtrMax;

		/// <summary>
		/// These four factors start at 1.0, while every other double field starts at the default
		/// 0.0; ClearData does not touch them, so they keep whatever was last set.
		/// </summary>
		private double					m_EcFactor = 1.0;
		private double					m_EcFactorCorrected = 1.0;
		private double					m_EetaFactor = 1.0;
		private double					m_EetaFactorCorrected = 1.0;

		/// <summary>
		/// Stored as given; no relation to the inlet or outlet data is computed in this class.
		/// </summary>
		private double					m_PhiLA;
		private double					m_PsiLA;
		private double					m_EtaLA;

		/// <summary>
		/// Only stored here; ClearData resets it to false.
		/// </summary>
		private bool					m_IsCalculationError;

		/// <summary>
		/// A new point has null op data and default field values, which ClearData later restores
		/// only in part.
		/// </summary>
		public MPPOpPointBase()
		{
		}

		public MPPOpData InletOpData
		{
			// Throws MPPCalcException instead of returning null, so every pass-through property
			// below, setters such as PressInlet included, fails with that exception until an inlet
			// object is set.
			get
			{
				if (m_InletOpData == null)
				{
					throw new MPPCalcException("InletOpData not set.");
				}
				return m_InletOpData;
			}
			// Accepts null without a check; ClearData relies on this to detach the inlet data.
			set { m_InletOpData = value; }
		}

		public MPPOpData OutletOpData
		{
			get
			{
				if (m_OutletOpData == null)
				{
					throw new MPPCalcException("OutletOpData not set.");
				}
				return m_OutletOpData;
			}
			// Same as the inlet setter: null is stored and the next read through the getter
			// throws.
			set { m_OutletOpData = value; }
		}

		#region Pump properties
		//##############################################################################
		//##############################################################################

		public double PumpSpeed
		{
			get { return m_PumpSpeed; }
			set { m_PumpSpeed = value; }
		}

		public double PowerRequiredHydraulic
		{
			get { return m_PowerRequiredHydraulic; }
			set { m_PowerRequiredHydraulic = value; }
		}

		public double TorquePumpShaft
		{
			get { return m_TorquePumpShaft; }
			set { m_TorquePumpShaft = value; }
		}

		public double PowerUsefulHydraulic
		{
			get { return m_PowerUsefulHydraulic; }
			set { m_PowerUsefulHydraulic = value; }
		}

		public double PowerLossMechanical
		{
			get { return m_PowerLossMechanical; }
			set { m_PowerLossMechanical = value; }
		}

		public double PowerLossHydraulicFriction
		{
			get { return m_PowerLossHydraulicFriction; }
			set { m_PowerLossHydraulicFriction = value; }
		}

		/// <summary>
		/// Derived on each read and never stored: with hydraulic 100, mechanical loss 5 and
		/// friction loss 3 the total is 108. TorquePumpShaft and PowerUsefulHydraulic take no part
		/// in the sum.
		/// </summary>
		public double PowerRequiredTotal
		{
			get { return PowerRequiredHydraulic + PowerLossMechanical + PowerLossHydraulicFriction; }
		}

		public double QtQtrMin
		{
			get { return m_QtQtrMin; }
			set { m_QtQtrMin = value; }
		}

		public double QtQtrMax
		{
			get { return m_QtQtrMax; }
			set { m_QtQtrMax = value; }
		}

		public double EcFactor
		{
			get { return m_EcFactor; }
			set { m_EcFactor = value; }
		}

		public double EcFactorCorrected
		{
			get { return m_EcFactorCorrected; }
			set { m_EcFactorCorrected = value; }
		}

		public double EetaFactor
		{
			get { return m_EetaFactor; }
			set { m_EetaFactor = value; }
		}

		public double EetaFactorCorrected
		{
			get { return m_EetaFactorCorrected; }
			set { m_EetaFactorCorrected = value; }
		}

		public double PhiLA
		{
			get { return m_PhiLA; }
			set { m_PhiLA = value; }
		}

		public double PsiLA
		{
			get { return m_PsiLA; }
			set { m_PsiLA = value; }
		}

		public double EtaLA
		{
			get { return m_EtaLA; }
			set { m_EtaLA = value; }
		}

		public bool IsCalculationError
		{
			get { return m_IsCalculationError; }
			set { m_IsCalculationError = value; }
		}
		//------------------------------
		#endregion
		#region Summary property accessors, Water, Inlet/Outlet
		//##############################################################################
		//##############################################################################

		public double VolFlowWaterInlet
		{
			// Water, oil, gas and liquid flows are read from the op data on each call and not
			// cached here, so they always reflect the op data objects currently assigned.
			get { return InletOpData.VolFlowWater; }
		}
		public double VolFlowWaterOutlet
		{
			get { return OutletOpData.VolFlowWater; }
		}

		//------------------------------
		#endregion
		#region Summary property accessors, Oil, Inlet/Outlet
		//##############################################################################
		//##############################################################################

		public double VolFlowOilInlet
		{
			get { return InletOpData.VolFlowOil; }
		}
		public double VolFlowOilOutlet
		{
			get { return OutletOpData.VolFlowOil; }
		}

		//------------------------------
		#endregion
		#region Summary property accessors, Gas, Inlet/Outlet
		//##############################################################################
		//##############################################################################

		public double VolFlowGasInlet
		{
			get { return InletOpData.VolFlowGas; }
		}

		public double VolFlowGasOutlet
		{
			get { return OutletOpData.VolFlowGas; }
		}
		//------------------------------
		#endregion
		#region Summary property accessors, Liquid, Inlet/Outlet
		//##############################################################################
		//##############################################################################

		public double VolFlowLiquidInlet
		{
			get { return InletOpData.VolFlowLiquid; }
		}
		public double VolFlowLiquidOutlet
		{
			get { return OutletOpData.VolFlowLiquid; }
		}
		//------------------------------
		#endregion
		#region Summary property accessors, Multiphase, Inlet/Outlet
		//##############################################################################
		//##############################################################################

		public double VolFlowMultiPhaseInlet
		{
			get { return InletOpData.VolFlowMultiPhase; }
		}

		/// <summary>
		/// Offered for the inlet only; there is no outlet counterpart.
		/// </summary>
		public bool IsZeroFlowInlet
		{
			get { return InletOpData.IsZeroFlow; }
		}

		public double VolFlowMultiPhaseOutlet
		{
			get { return OutletOpData.VolFlowMultiPhase; }
		}

		public double GLRInlet
		{
			get { return InletOpData.GLR; }
		}
		public double GLROutlet
		{
			get { return OutletOpData.GLR; }
		}

		public double GVFInlet
		{
			get { return InletOpData.GVF; }
		}
		public double GVFOutlet
		{
			get { return OutletOpData.GVF; }
		}


		/// <summary>
		/// Read from each op data object, unlike QtQtrMin and QtQtrMax, which are stored on the
		/// point itself.
		/// </summary>
		public double QtQtrInlet
		{
			get { return InletOpData.QtQtr; }
		}
		public double QtQtrOutlet
		{
			get { return OutletOpData.QtQtr; }
		}

		//------------------------------
		#endregion
		#region Summary property accessors, Pressure and PressLoss, Inlet/Outlet
		//##############################################################################
		//##############################################################################

		public double PressInlet
		{
			// Pressures live in the FluidProperties object of each op data, so setting PressInlet
			// changes that object in place, and any other holder of the same object sees the new
			// value.
			get { return InletOpData.FluidProperties.Pressure; }
			set { InletOpData.FluidProperties.Pressure = value; }
		}

		public double PressOutlet
		{
			get { return OutletOpData.FluidProperties.Pressure; }
			set { OutletOpData.FluidProperties.Pressure = value; }
		}

		public double PressRise
		{
			// Outlet minus inlet pressure: inlet 10 and outlet 35 give 25; a drop across the pump
			// gives a negative value.
			get { return OutletOpData.FluidProperties.Pressure -InletOpData.FluidProperties.Pressure; }
		}
		public double PressLossInlet
		{
			// Pressure loss and power loss are held on the op data itself, not on its
			// FluidProperties.
			get { return InletOpData.PressLoss; }
			set { InletOpData.PressLoss = value; }
		}
		public double PressLossOutlet
		{
			get { return OutletOpData.PressLoss; }
			set { OutletOpData.PressLoss = value; }
		}

		//------------------------------
		#endregion
		#region Summary property accessors, PowerLoss, Inlet/Outlet
		//##############################################################################
		//##############################################################################

		public double PowerLossInlet
		{
			get { return InletOpData.PowerLoss; }
			set { InletOpData.PowerLoss = value; }
		}
		public double PowerLossOutlet
		{
			get { return OutletOpData.PowerLoss; }
			set { OutletOpData.PowerLoss = value; }
		}

		//------------------------------
		#endregion
		#region Summary property accessors, Temp, Inlet/Outlet, degC and K
		//##############################################################################
		//##############################################################################

		public double TempInlet
		{
			// Temp and TempAbs are separate properties of FluidProperties; whether setting one
			// updates the other is decided there, not in this class.
			get { return InletOpData.FluidProperties.Temp; }
			set { InletOpData.FluidProperties.Temp = value; }
		}

		public double TempOutlet
		{
			get { return OutletOpData.FluidProperties.Temp; }
			set { OutletOpData.FluidProperties.Temp = value; }
		}

		public double TempAbsInlet
		{
			get { return InletOpData.FluidProperties.TempAbs; }
			set { InletOpData.FluidProperties.TempAbs = value; }
		}

		public double TempAbsOutlet
		{
			get { return OutletOpData.FluidProperties.TempAbs; }
			set { OutletOpData.FluidProperties.TempAbs = value; }
		}

		public double TempRise
		{
			// Uses Temp, not TempAbs: an inlet of 20 and an outlet of 27 give a rise of 7.
			get { return OutletOpData.FluidProperties.Temp -InletOpData.FluidProperties.Temp; }
		}

		//------------------------------
		#endregion
		#region Summary property accessors, Density, Inlet/Outlet
		//##############################################################################
		//##############################################################################

		public double DensityOilInlet
		{
			get { return InletOpData.FluidProperties.DensityOil; }
			set { InletOpData.FluidProperties.DensityOil = value; }
		}

		public double DensityOilOutlet
		{
			get { return OutletOpData.FluidProperties.DensityOil; }
			set { OutletOpData.FluidProperties.DensityOil = value; }
		}

		public double DensityWaterInlet
		{
			get { return InletOpData.FluidProperties.DensityWater; }
			set { InletOpData.FluidProperties.DensityWater = value; }
		}

		public double DensityWaterOutlet
		{
			get { return OutletOpData.FluidProperties.DensityWater; }
			set { OutletOpData.FluidProperties.DensityWater = value; }
		}

		public double DensityGasInlet
		{
			get { return InletOpData.FluidProperties.DensityGas; }
			set { InletOpData.FluidProperties.DensityGas = value; }
		}

		public double DensityGasOutlet
		{
			get { return OutletOpData.FluidProperties.DensityGas; }
			set { OutletOpData.FluidProperties.DensityGas = value; }
		}

		/// <summary>
		/// Liquid and multiphase densities have getters only; the liquid value comes from
		/// FluidProperties, while the multiphase value comes from the op data itself.
		/// </summary>
		public double DensityLiquidInlet
		{
			get { return InletOpData.FluidProperties.DensityLiquid; }
		}

		public double DensityLiquidOutlet
		{
			get { return OutletOpData.FluidProperties.DensityLiquid; }
		}

		public double DensityMultiPhaseInlet
		{
			get { return InletOpData.DensityMultiPhase; }
		}

		public double DensityMultiPhaseOutlet
		{
			get { return OutletOpData.DensityMultiPhase; }
		}

		//------------------------------
		#endregion
		#region Summary property accessors, Dynamic Viscosity, Inlet/Outlet
		//##############################################################################
		//##############################################################################

		public double DynViscosityOilInlet
		{
			// Viscosities can be read and written for both ends, but the fluid property text
			// prints only the inlet values.
			get { return InletOpData.FluidProperties.DynViscosityOil; }
			set { InletOpData.FluidProperties.DynViscosityOil = value; }
		}

		public double DynViscosityOilOutlet
		{
			get { return OutletOpData.FluidProperties.DynViscosityOil; }
			set { OutletOpData.FluidProperties.DynViscosityOil = value; }
		}

		public double DynViscosityWaterInlet
		{
			get { return InletOpData.FluidProperties.DynViscosityWater; }
			set { InletOpData.FluidProperties.DynViscosityWater = value; }
		}

		public double DynViscosityWaterOutlet
		{
			get { return OutletOpData.FluidProperties.DynViscosityWater; }
			set { OutletOpData.FluidProperties.DynViscosityWater = value; }
		}

		public double DynViscosityGasInlet
		{
			get { return InletOpData.FluidProperties.DynViscosityGas; }
			set { InletOpData.FluidProperties.DynViscosityGas = value; }
		}

		public double DynViscosityGasOutlet
		{
			get { return OutletOpData.FluidProperties.DynViscosityGas; }
			set { OutletOpData.FluidProperties.DynViscosityGas = value; }
		}

		//------------------------------
		#endregion
		#region Summary property accessors, Specific Heat c, Inlet/Outlet
		//##############################################################################
		//##############################################################################

		public double CpOilInlet
		{
			get { return InletOpData.FluidProperties.CpOil; }
			set { InletOpData.FluidProperties.CpOil = value; }
		}

		public double CpOilOutlet
		{
			get { return OutletOpData.FluidProperties.CpOil; }
			set { OutletOpData.FluidProperties.CpOil = value; }
		}

		public double CpWaterInlet
		{
			get { return InletOpData.FluidProperties.CpWater; }
			set { InletOpData.FluidProperties.CpWater = value; }
		}

		public double CpWaterOutlet
		{
			get { return OutletOpData.FluidProperties.CpWater; }
			set { OutletOpData.FluidProperties.CpWater = value; }
		}

		public double CpGasInlet
		{
			get { return InletOpData.FluidProperties.CpGas; }
			set { InletOpData.FluidProperties.CpGas = value; }
		}

		public double CpGasOutlet
		{
			get { return OutletOpData.FluidProperties.CpGas; }
			set { OutletOpData.FluidProperties.CpGas = value; }
		}

		/// <summary>
		/// Inlet only and read-only; this class offers no outlet versions of cp multiphase, kappa,
		/// solubility, real gas factor or gas constant.
		/// </summary>
		public double CpMultiPhaseInlet
		{
			get { return InletOpData.CpMultiPhase; }
		}

		public double KappaMultiPhaseInlet
		{
			get { return InletOpData.KappaMultiPhase; }
		}

		public double SolubilityInlet
		{
			get { return InletOpData.FluidProperties.Solubility; }
			set { InletOpData.FluidProperties.Solubility = value; }
		}

		public double RealGasFactorInlet
		{
			get  { return InletOpData.FluidProperties.RealGasFactor; }
			set { InletOpData.FluidProperties.RealGasFactor = value; }
		}

		public double GasConstRInlet
		{
			get { return InletOpData.FluidProperties.GasConstR; }
		}

		//------------------------------
		#endregion
		#region Miscellaneous massages regarding operating point
		//##############################################################################
		//##############################################################################
		public void ClearData()
		{
			// Resets the flag, speed, three power values and the QtQtr range, then drops both op
			// data references, so any inlet or outlet accessor throws until new data is assigned;
			// torque, the four factors and the LA values keep their current values.
			IsCalculationError = false;
			PumpSpeed = 0.0;
			PowerRequiredHydraulic = 0.0;
			PowerUsefulHydraulic = 0.0;
			PowerLossMechanical = 0.0;
			PowerLossHydraulicFriction = 0.0;
			QtQtrMin = 0.0;
			QtQtrMax = 0.0;
			InletOpData = null;
			OutletOpData = null;
		}

		public double GetValue(PCF.Common.PcfPumpParamType ppt)
		{
			// Only the listed parameter types are mapped; the flow, pressure and temperature
			// entries are inlet-side, and GLR is offered for both ends.
			switch (ppt)
			{
				case PCF.Common.PcfPumpParamType.VolFlowLiquidPumpInlet:
					return VolFlowLiquidInlet;
				case PCF.Common.PcfPumpParamType.VolFlowOilPumpInlet:
					return VolFlowOilInlet;
				case PCF.Common.PcfPumpParamType.VolFlowWaterPumpInlet:
					return VolFlowWaterInlet;
				case PCF.Common.PcfPumpParamType.VolFlowMultiPhasePumpInlet:
					return VolFlowMultiPhaseInlet;
				case PCF.Common.PcfPumpParamType.GLRPumpInlet:
					return GLRInlet;
				case PCF.Common.PcfPumpParamType.GLRPumpOutlet:
					return GLROutlet;
				case PCF.Common.PcfPumpParamType.PressPumpInlet:
					return PressInlet;
				case PCF.Common.PcfPumpParamType.TempPumpInlet:
					return TempInlet;
				case PCF.Common.PcfPumpParamType.TempRise:
					return TempRise;

				case PCF.Common.PcfPumpParamType.PumpSpeed:
					return PumpSpeed;
				case PCF.Common.PcfPumpParamType.PowerRequiredHydraulic:
					return PowerRequiredHydraulic;
				case PCF.Common.PcfPumpParamType.PowerRequiredTotal:
					return PowerRequiredTotal;
				case PCF.Common.PcfPumpParamType.QtQtrMin:
					return QtQtrMin;
				case PCF.Common.PcfPumpParamType.QtQtrMax:
					return QtQtrMax;
			}
			// Any other parameter type, outlet flows and outlet pressure included, falls through
			// to 0.0, which a caller cannot tell apart from a real zero reading.
			return 0.0;
		}

		/// <summary>
		/// The title and the table are separated by a blank line; underline only decides whether
		/// the title passes through GenLib.MkHotkeyText first, and tabCount is forwarded to set the
		/// gap between label and value columns.
		/// </summary>
		public string MkFluidPropText(string title, bool underline, int tabCount)
		{
			if (underline)
			{
				return string.Format("{0}\r\n\r\n{1}", NLib.Common.GenLib.MkHotkeyText(title), pMkFluidPropText(tabCount));
			}
			else
			{
				return string.Format("{0}\r\n\r\n{1}", title, pMkFluidPropText(tabCount));
			}
		}

		private string pMkFluidPropText(int tabCount)
		{
			// Unit settings come from the shared MPPSystem.UnitConfigMPP, so the same point prints
			// differently if that configuration changes between calls.
			NLib.Common.UnitConfig unitConfig = MPPSystem.UnitConfigMPP;

			NLib.Common.UnitSetting usPress = unitConfig.UnitSettingPressure;
			NLib.Common.UnitSetting usTemp = unitConfig.UnitSettingFluidTemperature;
			NLib.Common.UnitSetting usDens = unitConfig.UnitSettingFluidDensity;
			NLib.Common.UnitSetting usDynVisc = unitConfig.UnitSettingFluidDynViscosity;
			NLib.Common.UnitSetting usCp = unitConfig.UnitSettingSpecificHeat;

			// 80 is only the starting capacity; the builder grows as lines are appended.
			System.Text.StringBuilder sb = new StringBuilder(80);
			// Both getters throw if either op data is missing, so the text cannot be built after
			// ClearData or before both ends are set.
			MPPFluidProperties fpInlet = InletOpData.FluidProperties;
			MPPFluidProperties fpOutlet = OutletOpData.FluidProperties;

			// Each marker is "(fix)" when the matching inlet flag is set and empty otherwise; only
			// inlet flags are consulted, and the lines that use a marker insert it into the label
			// ahead of the <tab> placeholder.
			string fixedDensWat = fpInlet.DensityGiven ? "(fix)" : "";
			string fixedDensGas = fpInlet.DensityGasGiven ? "(fix)" : "";
			string fixedCpWat = fpInlet.CpGiven ? "(fix)" : "";

			// Every line carries a <tab> placeholder between label and values; the placeholder is
			// replaced at the end, so labels stay aligned by a caller-chosen number of tab
			// characters.
			sb.Append("Pump Location <tab>\tInlet\tOutlet");
			// Each unit setting formats its value array into {0} and {1} and handles the {USignB}
			// token itself; the array order is inlet first, outlet second.
			sb.Append(usPress.Format("\r\nAbs.Fluid Pressure <tab>{USignB}\t{0}\t{1}",
				new double[] { fpInlet.Pressure, fpOutlet.Pressure }));
			sb.Append(usTemp.Format("\r\nFluid Temperature <tab>{USignB}\t{0}\t{1}",
				new double[] { fpInlet.Temp, fpOutlet.Temp }));
			sb.Append(usDens.Format("\r\nDensity Oil " + fixedDensWat + "<tab>{USignB}\t{0}\t{1}",
				new double[] { fpInlet.DensityOil, fpOutlet.DensityOil }));
			sb.Append(usDens.Format("\r\nDensity Water " + fixedDensWat + "<tab>{USignB}\t{0}\t{1}",
				new double[] { fpInlet.DensityWater, fpOutlet.DensityWater }));
			sb.Append(usDens.Format("\r\nDensity Gas <tab>{USignB}\t{0}\t{1}",
				new double[] { fpInlet.DensityGas, fpOutlet.DensityGas }));

			sb.Append(usCp.Format("\r\nSpec.Heat cp Oil " + fixedCpWat + "<tab>{USignB}\t{0}\t{1}",
				new double[] { fpInlet.CpOil, fpOutlet.CpOil }));
			sb.Append(usCp.Format("\r\nSpec.Heat cp Water " + fixedCpWat + "<tab>{USignB}\t{0}\t{1}",
				new double[] { fpInlet.CpWater, fpOutlet.CpWater }));
			sb.Append(usCp.Format("\r\nSpec.Heat cp Gas " + fixedCpWat + "<tab>{USignB}\t{0}\t{1}",
				new double[] { fpInlet.CpGas, fpOutlet.CpGas }));

			// Viscosities are printed for the inlet only: the array has a single element and the
			// outlet column holds a literal "--".
			sb.Append(usDynVisc.Format("\r\nDyn.Viscosity Oil <tab>{USignB}\t{0}\t--",
				new double[] { fpInlet.DynViscosityOil }));
			sb.Append(usDynVisc.Format("\r\nDyn.Viscosity Water <tab>{USignB}\t{0}\t--",
				new double[] { fpInlet.DynViscosityWater }));
			sb.Append(usDynVisc.Format("\r\nDyn.Viscosity Gas <tab>{USignB}\t{0}\t--",
				new double[] { fpInlet.DynViscosityGas }));

			// These values bypass the unit settings and use the "#0.00" pattern under the current
			// culture, so 0.857 prints as 0.86 and 0.004 as 0.00; the unit shown in brackets is
			// fixed text.
			sb.AppendFormat("\r\nReal Gas Factor <tab>[-]\t{0}\t--", fpInlet.RealGasFactor.ToString("#0.00"));
			sb.AppendFormat("\r\nWater Cut <tab>[%]\t{0}\t--", fpInlet.WaterCutPercent.ToString("#0.00"));
			sb.AppendFormat("\r\nSolubility <tab>[-]\t{0}\t--", fpInlet.Solubility.ToString("#0.00"));
			sb.AppendFormat("\r\nMolecular Mass Gas <tab>[kg/kMol]\t{0}\t--", fpInlet.MolMassGas.ToString("#0.00"));
			sb.AppendFormat("\r\nRelative Density Gas/Air<tab>[-]\t{0}\t--", fpInlet.RelativeDensityGas.ToString("#0.00"));


			// Convert.ToChar turns the one-character string into a tab; tabCount 2 replaces each
			// <tab> with two tabs, 0 simply removes the placeholders, and a negative count makes
			// the string constructor throw ArgumentOutOfRangeException.
			string tabStr = new string(Convert.ToChar("\t"), tabCount);
			return (sb.ToString()).Replace("<tab>", tabStr);
		}

		//------------------------------
		#endregion
	}
	//------------------------------

	#endregion

	#region MPPPerformanceCalculationCollection class

	//========================================= class MPPPerformanceCalculationCollection
	/// <summary>
	/// Collection of MPPPerformanceCalculation objects.
	/// </summary>
	internal class MPPPerformanceCalculationCollection : NLib.Common.CollectionBaseT<string, MPPPerformanceCalculation>
	{
		/// <summary>
		/// Null until SetCurPerfCalc finds a match; there is no setter, so selection always goes
		/// through the pump-name lookup.
		/// </summary>
		private MPPPerformanceCalculation m_CurPerfCalc;

		public MPPPerformanceCalculationCollection()
		{
		}

		/// <summary>
		/// Linear scan in enumeration order, comparing PumpEngine.PumpName case-insensitively under
		/// the current culture, so "PumpA" matches "pumpa". With duplicate names the first match
		/// wins, no match returns null, and a null pumpName matches only a null PumpName.
		/// </summary>
		public MPPPerformanceCalculation FindPerfCalc(string pumpName)
		{
			foreach (MPPPerformanceCalculation perfCalc in this)
			{
				if (string.Compare(perfCalc.PumpEngine.PumpName, pumpName, true) == 0)
				{
					return perfCalc;
				}
			}
			return null;
		}

		/// <summary>
		/// A negative or out-of-range index returns null without reaching the indexer: for a
		/// collection of 3, both index 3 and -1 give null.
		/// </summary>
		public MPPPerformanceCalculation FindPerfCalc(int index)
		{
			if ( index >= 0 && index < this.Count )
			{ 
				return this[index];
			}
			return null;
		}

		public MPPPerformanceCalculation CurPerfCalc
		{
			get { return m_CurPerfCalc; }
		}

		/// <summary>
		/// The field is assigned before the check, so a failed lookup leaves CurPerfCalc null as
		/// well as throwing; the previously selected calculation is not kept.
		/// </summary>
		public void SetCurPerfCalc(string pumpName)
		{
			m_CurPerfCalc = FindPerfCalc(pumpName);
			if (m_CurPerfCalc == null)
			{
				// Raised as MPPCalcException, not the MPPSystemException declared below, with the
				// message built by ReflectionLib.GetMethodFullName from the pump name.
				throw new MPPCalcException(NLib.Common.ReflectionLib.GetMethodFullName(1, "Cannot find MPPPerformanceCalculation for PumpName = '{0}'.", pumpName));
			}
		}
	}
	//------------------------------

	#endregion

	#region class MPPSystemException

	//########################################################################################################################
	/// <summary>
	/// MPP System Exception class. 
	/// </summary>
	[Serializable]
	internal class MPPSystemException : NLib.Common.CustomBaseException
	{
		#region Constructors
		//#####################################################################
		/// <summary>
		/// MPP System Exception created without exception message.
		/// </summary>
		public MPPSystemException()
			: base("MPPSystemException created without exception message.")
		{
		}
		/// <summary>
		///  Creator for MPP System Exception.
		/// </summary>
		/// <param name="message">
		/// Error message describing the error
		/// </param>
		public MPPSystemException(string message) : base(message)
		{
		}

		/// <summary>
		/// Creator for MPP System Exception with inner exception.
		/// </summary>
		/// <param name="message">
		/// Error message describing the error
		/// </param>
		/// <param name="innerException">
		/// Inner exception
		/// </param>
		public MPPSystemException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Creator for deserializing an MPP System Exception.
		/// </summary>
		/// <param name="info">
		/// Serialization info
		/// </param>
		/// <param name="context">
		/// Streaming context
		/// </param>
		protected MPPSystemException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Creator for exception wrapping another exception.
		/// </summary>
		/// <param name="innerException">
		/// Inner exception
		/// </param>
		public MPPSystemException(Exception innerException)
			: base("Wrapped Exception", innerException)
		{
		}

		/// <summary>
		/// Creator for MPP System Exception with detail info.
		/// </summary>
		/// <param name="message">
		/// Error message describing the error
		/// </param>
		/// <param name="detailInfo">
		/// Detailed info
		/// </param>
		public MPPSystemException(string message, string detailInfo)
			: base(message, detailInfo)
		{
		}

		/// <summary>
		/// Creator for MPP System Exception with inner exception and detail info.
		/// </summary>
		/// <param name="message">
		/// Error message describing the error
		/// </param>
		/// <param name="detailInfo">
		/// Detailed info
		/// </param>
		/// <param name="innerException">
		/// Inner exception
		/// </param>
		public MPPSystemException(string message, string detailInfo, Exception innerException)
			: base(message, detailInfo, innerException)
		{
		}

		//------------------------------
		#endregion
	}
	//-----------------------------------------------
	#endregion
}
