/*
 * Describes one operating point of the multiphase pump. It stores a gas-liquid ratio with liquid
 * and gas volume flows, set through one of two Init methods, plus loss and Qt/Qtr values that are
 * set directly. All phase, mass, density, heat capacity and kappa values are computed on each read
 * from these flows and the current fluid properties, so they follow later changes to those
 * properties. Both Init methods reject a GLR of 10000 or more.
 */
using ZennoRen.PCF.Common;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
	//===========================================================================================
	/// <summary>
	/// Klasse für gemessene oder kalkulierte Operarionspunkt-Daten.
	/// </summary>
	internal sealed class MPPOpData : PcfBase
	{
		//-------------------------------------------------------------------------------------

		MPPFluidProperties m_FluidProperties;
		
		double m_PressLoss;
		double m_PowerLoss;
		double m_QtQtr;
		
		double m_GLR;

		double m_VolFlowLiquid;
		double m_VolFlowGas;

		//-------------------------------------------------------------------------------------

		public MPPOpData(MPPFluidProperties FluidProperties)
		{
			// The fluid properties given here can be replaced later through SetFluidProperties.
			m_FluidProperties = FluidProperties;
		}

		//-------------------------------------------------------------------------------------

		/// <summary>
		/// Das MappCurves-Programm setzt den max. GVF auf 99%, also GLR = 99/1 = 99.
		/// Um Overflows zu vermeiden, muss maxGLR < 10000 sein.
		/// </summary>
		const double C_GLR_MAX = 10000;

		public void Init_ByVolFlowLiquid(double glr, double volFlowLiquid)
		{
			if (glr >= C_GLR_MAX )
			{
				throw new MPPCalcException(string.Format("Invalid parameters glr >= {0}.", C_GLR_MAX));
			}

			m_GLR = glr;
			m_VolFlowLiquid = volFlowLiquid;
			// The gas flow follows from the ratio: GLR 2 with a liquid flow of 10 gives a gas flow
			// of 20.
			m_VolFlowGas = glr * volFlowLiquid;

			return;
		}

		public void Init_ByVolFlowMultiPhase(double glr, double volFlowMultiPhase)
		{
			if (glr >= C_GLR_MAX)
			{
				throw new MPPCalcException(string.Format("Invalid parameters glr >= {0}.", C_GLR_MAX));
			}

			m_GLR = glr;
			// Splits the total by the ratio: a total of 30 with GLR 2 gives 10 liquid and 20 gas.
			m_VolFlowLiquid = volFlowMultiPhase / (1.0 + glr); // GVF übliche Definition.
			m_VolFlowGas = volFlowMultiPhase - this.VolFlowLiquid;

			return;
		}

		//-------------------------------------------------------------------------------------

		public MPPFluidProperties FluidProperties
		{
			get
			{
				return m_FluidProperties;
			}
		}

		public double PressLoss
		{
			get
			{
				return m_PressLoss;
			}
			set
			{
				m_PressLoss = value;
			}
		}
		public double PowerLoss
		{
			get
			{
				return m_PowerLoss;
			}
			set
			{
				m_PowerLoss = value;
			}
		}

		public double QtQtr
		{
			get
			{
				return m_QtQtr;
			}
			set
			{
				m_QtQtr = value;
			}
		}

		public double GLR
		{
			get
			{
				return m_GLR;
			}
		}
		public double GVF
		{
			get
			{
				// This branch is also taken for a NaN GLR, because the comparison then fails.
				// Otherwise GLR 99 gives 0.99.
				if (!(this.GLR < C_GLR_MAX))
				{
					return 1.0;
				}
				
				return this.GLR / (1.0 + this.GLR);
			}
		}
		public double GVFPercent
		{
			get
			{
				return this.GVF * 100.0;
			}
		}

		public double VolFlowLiquid
		{
			get
			{
				return m_VolFlowLiquid;
			}
		}

		public double VolFlowOil
		{
			get
			{
				return this.VolFlowLiquid * (1.0 - this.FluidProperties.WaterCut);
			}
		}
		public double VolFlowWater
		{
			get
			{
				return this.VolFlowLiquid * this.FluidProperties.WaterCut;
			}
		}
		public double VolFlowGas
		{
			get
			{
				return m_VolFlowGas;
			}
		}

		public double VolFlowMultiPhase
		{
			get
			{
				return this.VolFlowLiquid + this.VolFlowGas;
			}
		}

		public bool IsZeroFlow
		{
			get
			{
				// The point counts as zero flow only when neither phase flows. A negative flow
				// also counts as no flow.
				return this.VolFlowLiquid <= 0.0 && this.VolFlowGas <= 0.0;
			}
		}

		public double MassFlowWater
		{
			get
			{
				return this.VolFlowWater * this.FluidProperties.DensityWater;
			}
		}
		public double MassFlowOil
		{
			get
			{
				return this.VolFlowOil * this.FluidProperties.DensityOil;
			}
		}
		public double MassFlowGas
		{
			get
			{
				return this.VolFlowGas * this.FluidProperties.DensityGas;
			}
		}
		public double MassFlowMultiPhase
		{
			get
			{
				return this.MassFlowWater + this.MassFlowOil + this.MassFlowGas;
			}
		}

		public double DensityMultiPhase
		{
			get
			{
				// Volume-weighted mean of the liquid and gas densities, since GLR is gas volume
				// per liquid volume.
				return (this.FluidProperties.DensityLiquid + this.FluidProperties.DensityGas * this.GLR) / (1.0 + this.GLR);
			}
		}
		public double CpMultiPhase
		{
			get
			{
				double waterCut = this.FluidProperties.WaterCut;

				double massTotal = waterCut * this.FluidProperties.DensityWater +
					(1.0 - waterCut) * this.FluidProperties.DensityOil +
					this.GLR * this.FluidProperties.DensityGas;

				// Mass-weighted mean of the phase heat capacities, with each phase weighted by its
				// volume share times its density. Without any mass the result is 0 rather than a
				// division by zero.
				if (massTotal > 0.0)
				{
					return (this.FluidProperties.CpWater * waterCut * this.FluidProperties.DensityWater +
						this.FluidProperties.CpOil * (1.0 - waterCut) * this.FluidProperties.DensityOil +
						this.FluidProperties.CpGas * this.GLR * this.FluidProperties.DensityGas) / massTotal;
				}
				else
				{
					return 0;
				}
			}
		}
		public double KappaMultiPhase
		{
			get
			{
				// Kappa is Cp divided by (Cp minus R times the real gas factor). A zero or
				// negative denominator returns 0.
				double denominator = this.CpMultiPhase - this.FluidProperties.GasConstR * this.FluidProperties.RealGasFactor;

				if (denominator > 0.0)
				{
					return this.CpMultiPhase / denominator;
				}
				else
				{
					return 0;
				}
			}
		}

		//-------------------------------------------------------------------------------------

		internal void SetFluidProperties(MPPFluidProperties fp)
		{
			m_FluidProperties = fp;
		}

		public MPPOpData CloneShallow(bool includeFluidProperties)
		{
			// MemberwiseClone copies the flows and losses. Without the flag, the copy refers to
			// the same fluid properties object as this point; with the flag, the copy gets its own
			// shallow clone of them.
			MPPOpData data = (MPPOpData)this.MemberwiseClone();

			if (includeFluidProperties)
			{
				data.SetFluidProperties(this.FluidProperties.CloneShallow());
			}

			return data;
		}

		//-------------------------------------------------------------------------------------
	}
}
