/*
 * Holds one pump design point: inlet fluid conditions, oil, water and gas inlet and recycle flows
 * given either as volumes or as masses, and measured and calculated outlet results. Many inlet
 * properties pass straight through to a shared MPPFluidProperties object, so that object must be
 * set before any of them is read, written or persisted. RefreshDependencies completes the inputs.
 * Depending on VolFlowGiven and GLRGiven, it derives either the gas flow or the gas-liquid ratio,
 * fills the other flow basis through the densities, then sets or keeps the water cut. FromXml
 * loads the persisted values and then calls RefreshDependencies, so derived flows follow the
 * stored inputs.
 */
using System;
using System.Xml;
using System.Linq.Expressions;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
	/// <summary>
    /// ‘MPPDesignPoint’ defines the design criteria choosen by the user (input).
    /// It is used by the MPP Line Performance dialog of the MPP module.
	/// </summary>
	[Serializable]
    internal sealed class MPPDesignPoint : PcfBase, IXmlIO
	{
		#region Private fields

		// data for header box
		// Fluid properties box
		private MPPFluidProperties m_FluidProperties;

		// Design point box

		private double m_PumpSpeed;											// Pump rotational speed/synchronus speed
		
		/// <summary>
		/// When true and both oil and water volume flows are zero or less, the water cut is kept as
		/// entered instead of being derived from flows (see IsWaterCutInputRequired).
		/// </summary>
		private bool m_AllowZeroFlow = false;
		
		/// <summary>
		/// Chooses the direction of the gas calculation in RefreshDependencies: true derives the
		/// gas flow from GLRPumpInlet, false derives GLRPumpInlet from the given gas flow.
		/// </summary>
		private bool m_GLRGiven = true;

		private double m_GLRPumpInlet;										// Input data
		
		/// <summary>
		/// True makes the volume flows the input and the mass flows derived; false reverses this,
		/// with the densities converting between the two.
		/// </summary>
		private bool m_VolFlowGiven = true;									// DesignPointType == MassFlow, Oil+Gas+Water

		private double m_VolFlowOilPumpInlet;								// Liquid volume flows in m^3/h	(Input data)
		private double m_VolFlowWaterPumpInlet;								
		private double m_VolFlowGasPumpInlet;
		
		private double m_MassFlowOilPumpInlet;								// Liquid mass flows in kg/h		(Input data)
		private double m_MassFlowWaterPumpInlet;
		private double m_MassFlowGasPumpInlet;

		private bool m_RecycleVolFlowGiven = true;							// DesignPointType == MassFlow			

		private double m_RecycleVolFlowOilPumpInlet;
		private double m_RecycleVolFlowWaterPumpInlet;
		private double m_RecycleVolFlowGasPumpInlet;

		private double m_RecycleMassFlowOilPumpInlet;
		private double m_RecycleMassFlowWaterPumpInlet;
		private double m_RecycleMassFlowGasPumpInlet;

		// Fluid data box
		// Properties of pump inlet.

		// Pump solution box

        private double m_PressPumpOutletMeasured;								// Measured Abs. pump outlet pressure [bara]
        private double m_PowerRequiredMeasured;									// Measured required pump power

        private double m_PressPumpOutletCalculated;								// Calculated pump outlet pressure [bara]
		private double m_TempPumpOutletCalculated;								// Calculated pump outlet temperatur [°C]
        private double m_GLRPumpOutletCalculated;								// Calculated pump outlet GLR in [-]
        private double m_PowerRequiredCalculated;								// Calculated power required of pump

        private double m_QtQtrMinCalculated;									// Calculate Q/Qtrmin at 3600 RPM in [%]
        private double m_QtQtrMaxCalculated;									// Calculate Q/Qtrmax at 3600 RPM in [%]
		#endregion

		/// <summary>
		/// The fluid object is held by reference, not copied. Changes made through this design
		/// point's pass-through properties therefore show up in every holder of the same object.
		/// </summary>
		public MPPDesignPoint(MPPFluidProperties FluidProperties)
		{
			m_FluidProperties = FluidProperties;
		}


		#region Public Properties

		public MPPFluidProperties FluidProperties
		{
			get { return m_FluidProperties; }
		}

		/// <summary>
		/// Swaps the shared fluid object without recomputing any derived flows; call
		/// RefreshDependencies afterwards if the densities differ.
		/// </summary>
		public void SetFluidProperties(MPPFluidProperties fluidProps)
		{
			m_FluidProperties = fluidProps;
		}
		
		[Persist]
		public double PumpSpeed
		{
			get { return m_PumpSpeed; }
			set { m_PumpSpeed = value; }
		}

		#region Inlet-flanche condition section

		/// <summary>
		/// Inlet pressure and temperature are stored in the fluid object, yet the Persist attribute
		/// still writes and reads them as part of the design point.
		/// </summary>
		[Persist]
		public double PressPumpInlet
		{
            get { return FluidProperties.Pressure; }
			set { FluidProperties.Pressure = value; }
		}

		[Persist]
		public double TempPumpInlet
		{
            get { return FluidProperties.Temp; }
			set { FluidProperties.Temp = value; }
        }

        public double TempAbsPumpInlet
        {
            get { return FluidProperties.TempAbs; }
            set { FluidProperties.TempAbs = value; }
        }

		[Persist]
		public bool AllowZeroFlow
		{
			get { return m_AllowZeroFlow; }
			set { m_AllowZeroFlow = value; }
		}

        [Persist]
        public double WaterCutPercent
        {
            get { return FluidProperties.WaterCutPercent; }
            set { FluidProperties.WaterCutPercent = value; }
        }

		[Persist]
		public bool GLRGiven
		{
			get { return m_GLRGiven; }
			set { m_GLRGiven = value; }
		}

		// Flowing gas-liquid ratio (Q-oil + Q-gas + Q-water)
		// exactly: (Vgas / Vliquid)_in-situ
        [Persist]
        public double GLRPumpInlet
        {
            get { return m_GLRPumpInlet; }
			set { m_GLRPumpInlet = value; }
		}

        // Flowing gas-oil ratio (mol-gas / Vliquid)_in-situ
        public double GVFPumpInlet
        {
            // Gas volume fraction from the ratio as GLR/(1+GLR), e.g. GLR 3 gives 3/4 = 0.75. At
            // 10000 or more it is taken as 1.0, pure gas.
            get
            {
                if (GLRPumpInlet < 10000.0)
                    return GLRPumpInlet / (1.0 + GLRPumpInlet);
                else
                    return 1.0;
            }
        }

		[Persist]
		public bool VolFlowGiven
		{
			get { return m_VolFlowGiven; }
			set { m_VolFlowGiven = value; }
		}

			// For GLRGiven==true
			// ----------------------------
			[Persist]
			public double VolFlowOilPumpInlet
			{
				get { return m_VolFlowOilPumpInlet; }
				set { m_VolFlowOilPumpInlet = value; }
			}

			[Persist]
			public double VolFlowWaterPumpInlet
			{
				get { return m_VolFlowWaterPumpInlet; }
				set { m_VolFlowWaterPumpInlet = value; }
			}

			[Persist]
			public double VolFlowGasPumpInlet
			{
				get { return m_VolFlowGasPumpInlet; }
				set { m_VolFlowGasPumpInlet = value; }
			}

            /// <summary>
            /// Liquid means oil plus water only; the gas is added in VolFlowMultiPhasePumpInlet.
            /// </summary>
            public double VolFlowLiquidPumpInlet
            {
                get { return VolFlowOilPumpInlet + VolFlowWaterPumpInlet; }
            }

			public double VolFlowMultiPhasePumpInlet
			{
                get { return VolFlowOilPumpInlet + VolFlowWaterPumpInlet + VolFlowGasPumpInlet; }
			}

			// For GLRGiven==false
			// ------------------------
			[Persist]
			public double MassFlowOilPumpInlet
			{
				get { return m_MassFlowOilPumpInlet; }
				set { m_MassFlowOilPumpInlet = value; }
			}

			[Persist]
			public double MassFlowWaterPumpInlet
			{
				get { return m_MassFlowWaterPumpInlet; }
				set { m_MassFlowWaterPumpInlet = value; }
			}

			[Persist]
			public double MassFlowGasPumpInlet
			{
				get { return m_MassFlowGasPumpInlet; }
				set { m_MassFlowGasPumpInlet = value; }
			}

			public double MassFlowLiquidPumpInlet
			{
				get { return MassFlowOilPumpInlet + MassFlowWaterPumpInlet; }
			}

		[Persist]
		public bool RecycleVolFlowGiven
		{
			get { return m_RecycleVolFlowGiven; }
			set { m_RecycleVolFlowGiven = value; }
		}

        // For RecycleGiven==true
		// ----------------------------
		[Persist]
		public double RecycleVolFlowOilPumpInlet
		{
			get { return m_RecycleVolFlowOilPumpInlet; }
			set { m_RecycleVolFlowOilPumpInlet = value; }
		}


		[Persist]
		public double RecycleVolFlowWaterPumpInlet
		{
			get { return m_RecycleVolFlowWaterPumpInlet; }
			set { m_RecycleVolFlowWaterPumpInlet = value; }
		}

		[Persist]
		public double RecycleVolFlowGasPumpInlet
		{
			get { return m_RecycleVolFlowGasPumpInlet; }
			set { m_RecycleVolFlowGasPumpInlet = value; }
		}


		// For RecycleGiven==false
		// ------------------------
		[Persist]
		public double RecycleMassFlowOilPumpInlet
		{
			get { return m_RecycleMassFlowOilPumpInlet; }
			set { m_RecycleMassFlowOilPumpInlet = value; }
		}

		[Persist]
		public double RecycleMassFlowWaterPumpInlet
		{
			get { return m_RecycleMassFlowWaterPumpInlet; }
			set { m_RecycleMassFlowWaterPumpInlet = value; }
		}

		[Persist]
		public double RecycleMassFlowGasPumpInlet
		{
			get { return m_RecycleMassFlowGasPumpInlet; }
			set { m_RecycleMassFlowGasPumpInlet = value; }
		}

		#endregion

		#region Fluid data section

            /// <summary>
            /// The density, molar mass, viscosity, heat capacity, real gas factor and solubility
            /// wrappers below all store into the fluid object. They give those values design-point
            /// names for persistence.
            /// </summary>
            [Persist]
            public bool DensityGiven
            {
                get { return FluidProperties.DensityGiven; }
                set { FluidProperties.DensityGiven = value; }
            }

			[Persist]
			public double DensityOilPumpInlet
			{
                get { return FluidProperties.DensityOil; }
                set { FluidProperties.DensityOil = value; }
            }

			[Persist]
			public double DensityWaterPumpInlet
			{
                get { return FluidProperties.DensityWater; }
                set { FluidProperties.DensityWater = value; }
            }

        [Persist]
        public double DensityGasPumpInlet
        {
            get { return FluidProperties.DensityGas; }
            set { FluidProperties.DensityGas = value; }
        }

		[Persist]
		public double MolMassGasPumpInlet
		{
            get { return FluidProperties.MolMassGas; }
            set { FluidProperties.MolMassGas = value; }
		}

        [Persist]
        public bool RelativeDensityGasGiven
        {
            get { return FluidProperties.RelativeDensityGasGiven; }
            set { FluidProperties.RelativeDensityGasGiven = value; }
        }

		[Persist]
		public double RelativeDensityGasPumpInlet
		{
            get { return FluidProperties.RelativeDensityGas; }
            set { FluidProperties.RelativeDensityGas = value; }
		}

		[Persist]
		public double DynViscosityOilPumpInlet
		{
            get { return FluidProperties.DynViscosityOil; }
            set { FluidProperties.DynViscosityOil = value; }
		}

		[Persist]
		public double DynViscosityWaterPumpInlet
		{
            get { return FluidProperties.DynViscosityWater; }
            set { FluidProperties.DynViscosityWater = value; }
		}

		[Persist]
		public double DynViscosityGasPumpInlet
		{
            get { return FluidProperties.DynViscosityGas; }
            set { FluidProperties.DynViscosityGas = value; }
		}

        [Persist]
        public bool CpGiven
        {
            get { return FluidProperties.CpGiven; }
            set { FluidProperties.CpGiven = value; }
        }

		[Persist]
		public double CpOilPumpInlet
		{
            get { return FluidProperties.CpOil; }
            set { FluidProperties.CpOil = value; }
		}

		[Persist]
		public double CpWaterPumpInlet
		{
            get { return FluidProperties.CpWater; }
            set { FluidProperties.CpWater = value; }
		}

		[Persist]
		public double CpGasPumpInlet
		{
            get { return FluidProperties.CpGas; }
            set { FluidProperties.CpGas = value; }
		}

		[Persist]
		public double RealGasFactor
		{
            get { return FluidProperties.RealGasFactor; }
            set { FluidProperties.RealGasFactor = value; }
		}

		[Persist]
		public double Solubility
		{
            get { return FluidProperties.Solubility; }
            set { FluidProperties.Solubility = value; }
		}

		#endregion

		#region Pump solution data section

        /// <summary>
        /// Measured and calculated outlet values are plain stored numbers; nothing in this class
        /// computes them.
        /// </summary>
        [DataIO(Caption = "* Measured Abs.Pump-Outlet Pressure", UnitGroupNameKey = "Pressure")]
        public double PressPumpOutletMeasured
        {
            get { return m_PressPumpOutletMeasured; }
            set { m_PressPumpOutletMeasured = value; }
        }

        [DataIO(Caption = "* Measured Required Pump Power", UnitGroupNameKey = "PumpPower")]
        public double PowerRequiredMeasured
        {
            get { return m_PowerRequiredMeasured; }
            set { m_PowerRequiredMeasured = value; }
        }

        [DataIO(Caption = "Calculated abs.Pump-Outlet Pressure", UnitGroupNameKey = "Pressure", ReadOnly = true)]
        public double PressPumpOutletCalculated
        {
            get { return m_PressPumpOutletCalculated; }
            set { m_PressPumpOutletCalculated = value; }
        }

        [DataIO(Caption = "Calculated Pump-Outlet Temperature", UnitGroupNameKey = "FluidTemperature", ReadOnly = true)]
        public double TempPumpOutletCalculated
        {
            get { return m_TempPumpOutletCalculated; }
            set { m_TempPumpOutletCalculated = value; }
        }

        [DataIO(Caption = "Calculated Pump-Outlet GLR", UnitSignText = "[-]", ValueRound = -2, ReadOnly = true)]
        public double GLRPumpOutletCalculated
        {
            get { return m_GLRPumpOutletCalculated; }
            set { m_GLRPumpOutletCalculated = value; }
        }

        [DataIO(Caption = "Calculated Required Pump Power", UnitGroupNameKey = "PumpPower", ReadOnly = true)]
        public double PowerRequiredCalculated
        {
            get { return m_PowerRequiredCalculated; }
            set { m_PowerRequiredCalculated = value; }
        }

        [DataIO(Caption = "Calculated QT/QTR Min.", UnitSignText = "[-]", ValueRound = -2, ReadOnly = true)]
        public double QtQtrMinCalculated
        {
            get { return m_QtQtrMinCalculated; }
            set { m_QtQtrMinCalculated = value; }
        }

        [DataIO(Caption = "Calculated QT/QTR Max.", UnitSignText = "[-]", ValueRound = -2, ReadOnly = true)]
        public double QtQtrMaxCalculated
        {
            get { return m_QtQtrMaxCalculated; }
            set { m_QtQtrMaxCalculated = value; }
        }

		#endregion

		/// <summary>
		/// Volume-weighted liquid density, e.g. oil 6 m³/h at 800 kg/m³ and water 4 m³/h at 1000
		/// kg/m³ give (4800 + 4000) / 10 = 880. Zero liquid flow returns 0 instead of dividing by
		/// zero.
		/// </summary>
		public double DensityLiquidPumpInlet
		{
			get
			{
				try
				{
					if (VolFlowLiquidPumpInlet == 0) return 0;
					return ((VolFlowOilPumpInlet * DensityOilPumpInlet) + (VolFlowWaterPumpInlet * DensityWaterPumpInlet)) / VolFlowLiquidPumpInlet;
				}
				catch
				{
					// Any exception while reading the flows or densities yields 0 rather than
					// propagating.
					return 0;
				}
			}
		}

		#endregion

		/// <summary>
		/// MemberwiseClone copies field values only, so the clone shares the same
		/// MPPFluidProperties instance. Pass-through setters on the clone also change the
		/// original's fluid data.
		/// </summary>
		public MPPDesignPoint CloneShallow()
		{
			return (MPPDesignPoint)MemberwiseClone();
		}

		/// <summary>
		/// Completes the design point after input changes. The fluid's own input dependencies are
		/// refreshed first, so the densities used below are current. Always returns true.
		/// </summary>
		public bool RefreshDependencies()
		{
            FluidProperties.RefreshDependencies_InputData();

			// Takes care of free gas in liquid: a ratio of 10000 or more is held at the infinity
			// value, so it stays all gas (GVF 1.0) and an entered one still meets the GLR checks.
			if (GLRPumpInlet >= 10000.0)
			{
				GLRPumpInlet = MPPSystem.GLRInfinityValue;
			}

			// Volume basis: first settle the gas volume against the ratio, then derive all three
			// mass flows as volume times density.
			if (VolFlowGiven)
			{
				if (GLRGiven)
				{
					// With no liquid flow the gas flow is forced to 0. Otherwise it scales the
					// liquid, e.g. liquid 10 m³/h at GLR 2 gives gas 20 m³/h.
					if (VolFlowLiquidPumpInlet <= 0)
					{
						VolFlowGasPumpInlet = 0;
					}
					else
					{
						VolFlowGasPumpInlet = VolFlowLiquidPumpInlet * GLRPumpInlet;
					}
				}
				else
				{
					// The given gas flow defines the ratio, e.g. 30 m³/h gas over 10 m³/h liquid
					// gives GLR 3. With no liquid the gas flow is zeroed and the ratio keeps its
					// value.
					if (VolFlowLiquidPumpInlet > 0)
					{
						GLRPumpInlet = VolFlowGasPumpInlet / VolFlowLiquidPumpInlet;
					}
					else
					{
						VolFlowGasPumpInlet = 0;
					}
				}

				// Example: 10 m³/h oil at 800 kg/m³ gives 8000 kg/h oil mass flow.
				MassFlowOilPumpInlet = VolFlowOilPumpInlet * DensityOilPumpInlet;
				MassFlowWaterPumpInlet = VolFlowWaterPumpInlet * DensityWaterPumpInlet;
				MassFlowGasPumpInlet = VolFlowGasPumpInlet * DensityGasPumpInlet;
			}
			else
			{
				// Mass basis: liquid volumes are worked out from the masses, and a zero or
				// negative density gives 0 instead of a division error.
				double VolOil = (DensityOilPumpInlet > 0) ? MassFlowOilPumpInlet / DensityOilPumpInlet : 0;
				double VolWat = (DensityWaterPumpInlet > 0) ? MassFlowWaterPumpInlet / DensityWaterPumpInlet : 0;
				double VolLiq = VolOil + VolWat;
                // Example: 800 kg/h oil at 800 kg/m³ and 1000 kg/h water at 1000 kg/m³ give 2 m³/h
                // liquid; GLR 3 and gas density 50 kg/m³ then give 2 × 3 × 50 = 300 kg/h gas. A
                // zero or negative liquid mass forces the gas mass to 0.
                if (GLRGiven)
				{
					if (MassFlowLiquidPumpInlet <= 0)
					{
						MassFlowGasPumpInlet = 0;
					}
					else
					{
						// The liquid volume is derived from the given masses, so it matches them
						// whatever the stored volume flows hold.
						MassFlowGasPumpInlet = VolLiq * GLRPumpInlet * DensityGasPumpInlet;
					}
				}
				else
				{
					double VolGas = (DensityGasPumpInlet > 0) ? MassFlowGasPumpInlet / DensityGasPumpInlet : 0;

					// With no liquid volume the ratio cannot be formed, so the gas mass is zeroed
					// and GLRPumpInlet keeps its value.
					if (VolLiq > 0)
					{
						GLRPumpInlet = VolGas / VolLiq;
					}
					else
					{
						MassFlowGasPumpInlet = 0;
					}
				}

				// Volumes are rewritten from the masses so both bases agree. In the example above,
				// gas becomes 300 / 50 = 6 m³/h, which is 2 m³/h liquid times GLR 3.
				VolFlowOilPumpInlet = (DensityOilPumpInlet > 0) ? MassFlowOilPumpInlet / DensityOilPumpInlet : 0;
				VolFlowWaterPumpInlet = (DensityWaterPumpInlet > 0) ? MassFlowWaterPumpInlet / DensityWaterPumpInlet : 0;
				VolFlowGasPumpInlet = (DensityGasPumpInlet > 0) ? MassFlowGasPumpInlet / DensityGasPumpInlet : 0;
			}

            // With zero flow allowed and no oil or water flow, no water cut can be formed from the
            // volumes, so the entered value is kept. Otherwise the water cut is set from the oil
            // and water volume flows.
            if (IsWaterCutInputRequired)
            {
                FluidProperties.WaterCutPercent = FluidProperties.WaterCutPercent;
            }
            else
            {
                FluidProperties.SetWaterCut(VolFlowOilPumpInlet, VolFlowWaterPumpInlet);
            }

			return true;
		}

		/// <summary>
		/// True only when AllowZeroFlow is set and both oil and water volume flows are zero or
		/// negative. It reads the current volumes, so after RefreshDependencies it reflects the
		/// updated flows.
		/// </summary>
		public bool IsWaterCutInputRequired
		{
			get { return (AllowZeroFlow && (VolFlowOilPumpInlet <= 0) && (VolFlowWaterPumpInlet <= 0)); }
		}

		#region Implementation of IXmlIO

		/// <summary>
		/// Writes the persisted members only; failures other than MPPCalcException are wrapped in
		/// one.
		/// </summary>
		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new MPPCalcException(exc);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A null element leaves all values unchanged and skips RefreshDependencies.
			if (xElement == null) return;

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				// Recomputes the derived flows, ratio and water cut so they match the loaded
				// inputs on whichever basis VolFlowGiven names.
				RefreshDependencies();
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new MPPCalcException(exc);
			}
		}

		#endregion
	}
}
