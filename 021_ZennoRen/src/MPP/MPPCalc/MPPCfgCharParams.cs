/*
 * Holds the settings for the performance characteristic diagram: display switches, the number of
 * calculated curve points, Q* limits, iso-curve trimming flags, Qt/Qtr status thresholds, envelope
 * tolerances and weight factors. Each value sits in a private field with a default and is exposed
 * through a plain [Persist] property with no checks. ToXml and FromXml hand the whole object to
 * XmlLib. After loading, FromXml raises MaxCalcCurvePoints to at least 50 so that a loaded value
 * cannot thin out the flow sampling. Errors leave both methods as MPPCalcException.
 */
using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
	//===========================================================================================
	/// <summary>
	/// Klasse für Konfigurationsparameter zur Darstellung im Performance-Charakteristik-Diagramm.
	/// </summary>
	internal sealed class MPPCfgCharParams : IXmlIO
	{
		//-------------------------------------------------------------------------------------
		// Diagramm-Einstellungen.

		bool m_MapCurvesToUsefulFlow = true;
		bool m_CurveLabelsVisible = true;
		bool m_CalculationPointsVisible = true;
		/// <summary>
		/// Default count of calculated curve points. MPPFlowIntervalDef divides the flow range by
		/// this value to get its step width, so a value of 0 would make that step infinite or NaN.
		/// </summary>
		int m_MaxCalcCurvePoints = 50;
		double m_QStarMinValue = 0.1;
		double m_QStarMaxValue = 0.1;

		//-------------------------------------------------------------------------------------

		bool m_TrimIsoCurvesToQtrMin = true;
		bool m_TrimIsoCurvesToQtrMax = true;

		//-------------------------------------------------------------------------------------

		MPPStatusToleranceType m_StatusToleranceType = MPPStatusToleranceType.QtQtr;
		/// <summary>
		/// Qt/Qtr status thresholds as plain ratios. The lower pair sits below 1 (0.75 critical,
		/// 0.7 off range) and the upper pair sits above 1.
		/// </summary>
		double m_QtQtrMinCritical = 0.75;
		double m_QtQtrMinOffRange = 0.7;
		double m_QtQtrMaxCritical = 1.33;
		double m_QtQtrMaxOffRange = 1.33;

		/// <summary>
		/// These have no initializer, so both envelope tolerances start at 0 percent until they are
		/// set or loaded.
		/// </summary>
		double m_EnvelopeFlowLiquidTolerancePercent;
		double m_EnvelopePressRiseTolerancePercent;

		/// <summary>
		/// The weight factors likewise start at 0 until they are set or loaded.
		/// </summary>
		double m_WeightFactFlowLiquid;
		double m_WeightFactGLR;

		//-------------------------------------------------------------------------------------

		public MPPCfgCharParams()
		{
		}

		//-------------------------------------------------------------------------------------

		// Diagramm-Einstellungen.

		[Persist]
		public bool MapCurvesToUsefulFlow
		{
			get { return m_MapCurvesToUsefulFlow; }
			set { m_MapCurvesToUsefulFlow = value; }
		}
		[Persist]
		public bool CurveLabelsVisible
		{
			get { return m_CurveLabelsVisible; }
			set { m_CurveLabelsVisible = value; }
		}
		[Persist]
		public bool CalculationPointsVisible
		{
			get { return m_CalculationPointsVisible; }
			set { m_CalculationPointsVisible = value; }
		}
		/// <summary>
		/// The setter accepts any value, including 0 or a negative number. Only FromXml enforces
		/// the floor of 50.
		/// </summary>
		[Persist]
		public int MaxCalcCurvePoints
		{
			get { return m_MaxCalcCurvePoints; }
			set { m_MaxCalcCurvePoints = value; }
		}
		[Persist]
		public double QStarMinValue
		{
			get { return m_QStarMinValue; }
			set { m_QStarMinValue = value; }
		}
		[Persist]
		public double QStarMaxValue
		{
			get { return m_QStarMaxValue; }
			set { m_QStarMaxValue = value; }
		}

		//-------------------------------------------------------------------------------------

		[Persist]
		public bool TrimIsoCurvesToQtrMin
		{
			get { return m_TrimIsoCurvesToQtrMin; }
			set { m_TrimIsoCurvesToQtrMin = value; }
		}
		[Persist]
		public bool TrimIsoCurvesToQtrMax
		{
			get { return m_TrimIsoCurvesToQtrMax; }
			set { m_TrimIsoCurvesToQtrMax = value; }
		}

		//-------------------------------------------------------------------------------------

		[Persist]
		public MPPStatusToleranceType StatusToleranceType
		{
			get { return m_StatusToleranceType; }
			set { m_StatusToleranceType = value; }
		}
		[Persist]
		public double QtQtrMinCritical
		{
			get { return m_QtQtrMinCritical; }
			set { m_QtQtrMinCritical = value; }
		}
		[Persist]
		public double QtQtrMinOffRange
		{
			get { return m_QtQtrMinOffRange; }
			set { m_QtQtrMinOffRange = value; }
		}
		[Persist]
		public double QtQtrMaxCritical
		{
			get { return m_QtQtrMaxCritical; }
			set { m_QtQtrMaxCritical = value; }
		}
		[Persist]
		public double QtQtrMaxOffRange
		{
			get { return m_QtQtrMaxOffRange; }
			set { m_QtQtrMaxOffRange = value; }
		}

		//-------------------------------------------------------------------------------------

		[Persist]
		public double EnvelopeFlowLiquidTolerancePercent
		{
			get { return m_EnvelopeFlowLiquidTolerancePercent; }
			set { m_EnvelopeFlowLiquidTolerancePercent = value; }
		}
		[Persist]
		public double EnvelopePressRiseTolerancePercent
		{
			get { return m_EnvelopePressRiseTolerancePercent; }
			set { m_EnvelopePressRiseTolerancePercent = value; }
		}

		[Persist]
		public double WeightFactFlowLiquid
		{
			get { return m_WeightFactFlowLiquid; }
			set { m_WeightFactFlowLiquid = value; }
		}
		[Persist]
		public double WeightFactGLR
		{
			get { return m_WeightFactGLR; }
			set { m_WeightFactGLR = value; }
		}

		//-------------------------------------------------------------------------------------

		public void ToXml(XmlElement xElement)
		{
			// An MPPCalcException from XmlLib passes through unchanged. Any other exception is
			// wrapped, so callers see failures here only as MPPCalcException.
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new MPPCalcException(e);
			}
		}
		
		public void FromXml(XmlElement xElement)
		{
			// A null element leaves every current value untouched, which is normally the defaults.
			if (xElement == null)
			{
				return;
			}

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);

				// This runs after loading, so a stored value below 50 is replaced. A stored 20
				// becomes 50, while 80 is kept.
				if (this.MaxCalcCurvePoints < 50)   // Max. Kurvenpunkte.
				{
					this.MaxCalcCurvePoints = 50;
				}
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new MPPCalcException(e);
			}
		}

		//-------------------------------------------------------------------------------------
	}
}
