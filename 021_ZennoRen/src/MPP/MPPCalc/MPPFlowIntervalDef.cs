/*
 * Computes the flow range and step width used to sample curve point data, from the first pump
 * stage of a performance calculation and a pump speed. The constructor does all the work once, and
 * the results are then read through the Phi properties, which stay settable afterwards. Each limit
 * comes either from the BEP flow scaled by the outermost Qt/Qtr iso value or from the base point
 * range. Both limits are then clamped into that base point range.
 */
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
	//===========================================================================================

	/// <summary>
	/// Klasse für Berechnung der Fluss-Intervall-Grenzen für Kurvenpunkt-Daten.
	/// </summary>
	internal sealed class MPPFlowIntervalDef
	{
		//-------------------------------------------------------------------------------------

		double m_PhiFactor;

		double m_PhiMin;
		double m_PhiMax;
		double m_DeltaPhi;

		//-------------------------------------------------------------------------------------

		public MPPFlowIntervalDef(MPPPerformanceCalculation perfCalc, double pumpSpeedBU)
		{
			//---------------------------------------------------------------------------------

			PcfPumpCurveSet curveSet = perfCalc.PumpEngine.FirstPumpStage.IPumpStageHydraulic.BaseCurveSet;
			PcfPumpStage stage = perfCalc.PumpEngine.FirstPumpStage;

			//---------------------------------------------------------------------------------
			// Flow-Intervall-Grenzen PhiMin, PhiMax, DeltaPhi berechnen.
			//

			// Flow-Faktor pro cm Laufrad-Durchmesser punktweise berechnen.

			this.PhiFactor = stage.StageImpeller.GetPhiFactorBU(
				pumpSpeedBU, stage.IPumpStageHydraulic.BaseCurveSet.NonDimReference);

			//---------------------------------------------------------------------------------
			// PhiMin.

			if (perfCalc.CalcConfig.CfgCharacteristic.CfgCharParams.TrimIsoCurvesToQtrMin)
			{
				// Half of the BEP flow times the first Qt/Qtr iso value. With FlowBEP 100 and a
				// first value of 0.6, PhiMin is 30.
				this.PhiMin = curveSet.FlowBEP * perfCalc.CalcConfig.CfgCharacteristic.IsoParamsQTQTRMin.FirstValue * 0.5;
			}
			else
			{
				this.PhiMin = curveSet.GetFlowMinBasePoints();
			}
			// PhiMin never goes below the lowest base point flow. If that flow is 40, the 30 above
			// becomes 40.
			if (this.PhiMin < curveSet.GetFlowMinBasePoints())
			{
				this.PhiMin = curveSet.GetFlowMinBasePoints();
			}
			
			//---------------------------------------------------------------------------------
			// PhiMax.

			if (perfCalc.CalcConfig.CfgCharacteristic.CfgCharParams.TrimIsoCurvesToQtrMax)
			{
				// One and a half times the BEP flow times the last Qt/Qtr iso value. With FlowBEP
				// 100 and a last value of 1.2, PhiMax is 180.
				this.PhiMax = curveSet.FlowBEP * perfCalc.CalcConfig.CfgCharacteristic.IsoParamsQTQTRMax.LastValue * 1.5;
			}
			else
			{
				this.PhiMax = curveSet.GetFlowMaxBasePoints();
			}
			// PhiMax is capped at the highest base point flow. If that flow is 150, the 180 above
			// becomes 150.
			if (this.PhiMax > curveSet.GetFlowMaxBasePoints())
			{
				this.PhiMax = curveSet.GetFlowMaxBasePoints();
			}
			
			//---------------------------------------------------------------------------------
			// Schrittweite.

			this.DeltaPhi = (this.PhiMax - this.PhiMin) / perfCalc.CalcConfig.CfgCharacteristic.CfgCharParams.MaxCalcCurvePoints;
			
			//---------------------------------------------------------------------------------
		}

		//-------------------------------------------------------------------------------------

		public double PhiFactor
		{
			get
			{
				return m_PhiFactor;
			}
			set
			{
				m_PhiFactor = value;
			}
		}

		public double PhiMin
		{
			get
			{
				return m_PhiMin;
			}
			set
			{
				m_PhiMin = value;
			}
		}
		public double PhiMax
		{
			get
			{
				return m_PhiMax;
			}
			set
			{
				m_PhiMax = value;
			}
		}
		public double DeltaPhi
		{
			get
			{
				return m_DeltaPhi;
			}
			set
			{
				m_DeltaPhi = value;
			}
		}

		//-------------------------------------------------------------------------------------
	}
}
