/*
 * Holds every input and result section of one MPP performance calculation and moves data between
 * them. The constructor creates each section once, and most sections are exposed read-only, so
 * callers change them in place rather than replace them. GetDesignPointFromEngineOpPoints and
 * InitEngineOpPointsFromDesignPoint copy values in opposite directions between the design point
 * and the two engine op points found by type. ToXml and FromXml write and read the sections as
 * named child elements. CreateVirtualGrid clears and then rebuilds the virtual iso parameters from
 * the characteristic and the limitations.
 */
#region using

using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

#endregion

namespace ZennoRen.MPP.MPPCalc
{
	internal class MPPCalcConfig
	{
		string m_ApplicationInfo = "";
		/// <summary>
		/// When FromXml reads back an empty value, it replaces it with PcfSystem.ApplicationInfo.
		/// </summary>
		[Persist(WriteEmptyValue = true)]
		public string ApplicationInfo
		{
			get { return m_ApplicationInfo; }
			set { m_ApplicationInfo = value; }
		}

		MPPCfgCharacteristic m_CfgCharacteristic;
		public MPPCfgCharacteristic CfgCharacteristic
		{
			get { return m_CfgCharacteristic; }
			set { m_CfgCharacteristic = value; }
		}

		MPPDesignPoint m_DesignPoint;
		public MPPDesignPoint DesignPoint
		{
			get { return m_DesignPoint; }
		}

		MPPCalcParams m_CalcParams;
		public MPPCalcParams CalcParams
		{
			get { return m_CalcParams; }
		}

		MPPEngineOpPointCollection m_EngineOpPoints;
		public MPPEngineOpPointCollection EngineOpPoints
		{
			get { return m_EngineOpPoints; }
		}

		MPPSecondaryOpPointCollection m_SecondaryOpPoints;
		public MPPSecondaryOpPointCollection SecondaryOpPoints
		{
			get { return m_SecondaryOpPoints; }
		}

		MPPPowerLossCalc m_PowerLossCalc;
		public MPPPowerLossCalc PowerLossCalc
		{
			get { return m_PowerLossCalc; }
		}

		MPPCalcLimitations m_CalcLimitations;
		public MPPCalcLimitations CalcLimitations
		{
			get { return m_CalcLimitations; }
		}

		MPPCfgVirtualCalc m_CfgVirtualCalc;
		public MPPCfgVirtualCalc CfgVirtualCalc
		{
			get { return m_CfgVirtualCalc; }
		}
		
		/// <summary>
		/// The constructor does not create this op point, so it stays null until a caller assigns
		/// it; ToXml and FromXml do not persist it.
		/// </summary>
		MPPEngineOpPoint m_ReferenceEngineOpPoint;
		public MPPEngineOpPoint ReferenceEngineOpPoint
		{
			get { return m_ReferenceEngineOpPoint; }
			set { m_ReferenceEngineOpPoint = value; }
		}

		/// <summary>
		/// Created with the field and never persisted by ToXml or FromXml, so its contents do not
		/// survive a save and load through this class.
		/// </summary>
		MPPEngineOpPointCollection m_SpecificCurveOpPoints = new MPPEngineOpPointCollection();
		public MPPEngineOpPointCollection SpecificCurveOpPoints
		{
			get { return m_SpecificCurveOpPoints; }
		}

		/// <summary>
		/// Every section starts as a new, empty object, so later code can read each section without
		/// null checks.
		/// </summary>
		public MPPCalcConfig(string applicationInfo)
		{
			ApplicationInfo         = applicationInfo;
			m_CfgCharacteristic     = new MPPCfgCharacteristic();
			m_DesignPoint           = new MPPDesignPoint(new MPPFluidProperties());
			m_CalcParams            = new MPPCalcParams();
			m_EngineOpPoints        = new MPPEngineOpPointCollection();
			m_SecondaryOpPoints     = new MPPSecondaryOpPointCollection();
			m_PowerLossCalc         = new MPPPowerLossCalc();
			m_CalcLimitations       = new MPPCalcLimitations();
			m_CfgVirtualCalc        = new MPPCfgVirtualCalc();
		}

		/// <summary>
		/// Builds a design point from the engine op points' results and returns a clone, so the
		/// configured DesignPoint's properties are not overwritten. The LiquidFlowGLR point
		/// supplies the inlet conditions and the calculated outlet values. The PowerPressRise point
		/// supplies the measured outlet pressure and power.
		/// </summary>
		public MPPDesignPoint GetDesignPointFromEngineOpPoints()
		{
			MPPDesignPoint designPoint = DesignPoint.CloneShallow();

			MPPEngineOpPoint flowEngineOpPoint = EngineOpPoints.Find(MPPOpPointType.LiquidFlowGLR);
			MPPEngineOpPoint pressEngineOpPoint = EngineOpPoints.Find(MPPOpPointType.PowerPressRise);

			// If either op point type is absent, the matching fields keep the values cloned from
			// DesignPoint.
			if (flowEngineOpPoint != null)
			{
				designPoint.PumpSpeed = flowEngineOpPoint.PumpSpeed;
				designPoint.VolFlowGiven = true;
				designPoint.VolFlowOilPumpInlet = flowEngineOpPoint.InletOpData.VolFlowOil;
				designPoint.VolFlowWaterPumpInlet = flowEngineOpPoint.InletOpData.VolFlowWater;
				designPoint.GLRGiven = true;
				designPoint.GLRPumpInlet = flowEngineOpPoint.InletOpData.GLR;
				designPoint.TempPumpInlet = flowEngineOpPoint.InletOpData.FluidProperties.Temp;
				designPoint.PressPumpInlet = flowEngineOpPoint.PressInlet;
				designPoint.PressPumpOutletCalculated = flowEngineOpPoint.PressOutlet;
				designPoint.TempPumpOutletCalculated = flowEngineOpPoint.OutletOpData.FluidProperties.Temp;
				designPoint.GLRPumpOutletCalculated = flowEngineOpPoint.OutletOpData.GLR;
				designPoint.PowerRequiredCalculated = flowEngineOpPoint.PowerRequiredHydraulic;
				designPoint.QtQtrMinCalculated = flowEngineOpPoint.QtQtrMin;
                designPoint.QtQtrMaxCalculated = flowEngineOpPoint.QtQtrMax;
			}
			if (pressEngineOpPoint != null)
			{
				// The measured outlet pressure is rebuilt as inlet plus rise, for example 10 + 25
				// = 35.
				designPoint.PressPumpOutletMeasured = pressEngineOpPoint.PressInlet + pressEngineOpPoint.PressRise;
				designPoint.PowerRequiredMeasured = pressEngineOpPoint.PowerRequiredHydraulic;
			}
			return designPoint;
		}

		/// <summary>
		/// Works in the reverse direction of GetDesignPointFromEngineOpPoints. Each op point found
		/// is cleared first, so results from an earlier calculation cannot remain. Then only its
		/// inputs are seeded from DesignPoint.
		/// </summary>
		public void InitEngineOpPointsFromDesignPoint()
		{
			MPPEngineOpPoint flowEngineOpPoint = EngineOpPoints.Find(MPPOpPointType.LiquidFlowGLR);
			if (flowEngineOpPoint != null)
			{
				flowEngineOpPoint.ClearData();

				flowEngineOpPoint.PumpSpeed = DesignPoint.PumpSpeed;
				// Each op point gets its own clone of the fluid properties, so setting TempAbs on
				// the inlet data does not go through to DesignPoint or to the outlet data.
				flowEngineOpPoint.InletOpData = new MPPOpData(DesignPoint.FluidProperties.CloneShallow());
				flowEngineOpPoint.InletOpData.Init_ByVolFlowLiquid(DesignPoint.GLRPumpInlet, DesignPoint.VolFlowLiquidPumpInlet);
				flowEngineOpPoint.PressInlet = DesignPoint.PressPumpInlet;
				// Take over Abs. pump inlet temperature from Design Point tab.
				flowEngineOpPoint.InletOpData.FluidProperties.TempAbs = DesignPoint.TempAbsPumpInlet;
				flowEngineOpPoint.OutletOpData = new MPPOpData(DesignPoint.FluidProperties.CloneShallow());
			}

			MPPEngineOpPoint pressEngineOpPoint = EngineOpPoints.Find(MPPOpPointType.PowerPressRise);
			if (pressEngineOpPoint != null)
			{
				pressEngineOpPoint.ClearData();

				pressEngineOpPoint.PumpSpeed = DesignPoint.PumpSpeed;
				pressEngineOpPoint.PowerRequiredHydraulic = DesignPoint.PowerRequiredMeasured;
				// Torque is power divided by angular speed, where ω = 2πn/60. For example, 100 at
				// 3000 gives 100·30000/(π·3000) ≈ 318.3. A PumpSpeed of 0 gives infinity, or NaN
				// if the power is also 0, and no exception is raised.
				pressEngineOpPoint.TorquePumpShaft = pressEngineOpPoint.PowerRequiredHydraulic * 30000.0 / (Math.PI * pressEngineOpPoint.PumpSpeed);
				pressEngineOpPoint.InletOpData = new MPPOpData(DesignPoint.FluidProperties.CloneShallow());
				pressEngineOpPoint.PressInlet = DesignPoint.PressPumpInlet;
				// Take over Abs. pump inlet temperature from Design Point tab.
				pressEngineOpPoint.InletOpData.FluidProperties.TempAbs = DesignPoint.TempAbsPumpInlet;
				pressEngineOpPoint.OutletOpData = new MPPOpData(DesignPoint.FluidProperties.CloneShallow());
				pressEngineOpPoint.PressOutlet = DesignPoint.PressPumpOutletMeasured;
			}
		}

		/// <summary>
		/// Lists the engine op point titles first, then the secondary ones. Duplicate titles appear
		/// once per op point.
		/// </summary>
		public string[] GetOpPointItems()
		{
			List<string> items = new List<string>();

			foreach (MPPEngineOpPoint node in EngineOpPoints)
			{
				items.Add(node.DisplayTitle);
			}
			foreach (MPPSecondaryOpPoint node in SecondaryOpPoints)
			{
				items.Add(node.DisplayTitle);
			}

			return items.ToArray();
		}

		/// <summary>
		/// Uses the same order as GetOpPointItems but skips op points whose Visible is false.
		/// </summary>
		public string[] GetOpPointItemsVisible()
		{
			List<string> items = new List<string>();

			foreach (MPPEngineOpPoint node in EngineOpPoints)
			{
				if (node.Visible)
				{
					items.Add(node.DisplayTitle);
				}
			}
			foreach (MPPSecondaryOpPoint node in SecondaryOpPoints)
			{
				if (node.Visible)
				{
					items.Add(node.DisplayTitle);
				}
			}

			return items.ToArray();
		}

		/// <summary>
		/// Visibility is matched by title. Op points not named in the array become hidden, and op
		/// points sharing a title always get the same visibility. A null array throws
		/// ArgumentNullException from Enumerable.Contains.
		/// </summary>
		public void SetOpPointItemsVisible(string[] itemsVisible)
		{
			foreach (MPPEngineOpPoint node in EngineOpPoints)
			{
				node.Visible = itemsVisible.Contains(node.DisplayTitle);
			}
			foreach (MPPSecondaryOpPoint node in SecondaryOpPoints)
			{
				node.Visible = itemsVisible.Contains(node.DisplayTitle);
			}
		}

		/// <summary>
		/// Clears first, so repeated calls replace the virtual parameters instead of adding more.
		/// The QT/QTR Min range runs from the iso minimum to the limitation QTQTRMinMax, and the
		/// QT/QTR Max range runs from the limitation QTQTRMaxMin to the iso maximum. Speed, inlet
		/// pressure and GLR span their own iso minimum to maximum.
		/// </summary>
		public void CreateVirtualGrid()
		{
			MPPCfgCharacteristic   cfgCharacteristic = CfgCharacteristic;
			MPPCalcLimitations virtualRanges   = CalcLimitations;

			ClearVirtualGrid();

			// Create virtual calculation parameters.

			CfgVirtualCalc.VirtualCalcDefQTQTRMin.AddVirtualParams(cfgCharacteristic.IsoParamsQTQTRMin, cfgCharacteristic.IsoParamsQTQTRMin.MinValue, virtualRanges.QTQTRMinMax);
			CfgVirtualCalc.VirtualCalcDefQTQTRMax.AddVirtualParams(cfgCharacteristic.IsoParamsQTQTRMax, virtualRanges.QTQTRMaxMin, cfgCharacteristic.IsoParamsQTQTRMax.MaxValue);
			CfgVirtualCalc.VirtualCalcDefSpeed.AddVirtualParams(cfgCharacteristic.IsoParamsSpeed, cfgCharacteristic.IsoParamsSpeed.MinValue, cfgCharacteristic.IsoParamsSpeed.MaxValue);
			CfgVirtualCalc.VirtualCalcDefInletPress.AddVirtualParams(cfgCharacteristic.IsoParamsInletPress, cfgCharacteristic.IsoParamsInletPress.MinValue, cfgCharacteristic.IsoParamsInletPress.MaxValue);
			CfgVirtualCalc.VirtualCalcDefGLR.AddVirtualParams(cfgCharacteristic.IsoParamsGLR, cfgCharacteristic.IsoParamsGLR.MinValue, cfgCharacteristic.IsoParamsGLR.MaxValue);
		}

		/// <summary>
		/// Clears the same five iso parameter sets that CreateVirtualGrid fills.
		/// </summary>
		public void ClearVirtualGrid()
		{
			CfgCharacteristic.IsoParamsSpeed.ClearVirtualParams();
			CfgCharacteristic.IsoParamsGLR.ClearVirtualParams();
			CfgCharacteristic.IsoParamsInletPress.ClearVirtualParams();
			CfgCharacteristic.IsoParamsQTQTRMin.ClearVirtualParams();
			CfgCharacteristic.IsoParamsQTQTRMax.ClearVirtualParams();
		}

		/// <summary>
		/// Writes this object's persisted properties onto the element itself, then one named child
		/// per section. FromXml looks each child up by the same name.
		/// </summary>
		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
				CfgCharacteristic.ToXml(XmlLib.AddChildElement(xElement, "CfgCharacteristic"));
				DesignPoint.ToXml(XmlLib.AddChildElement(xElement, "DesignPoint"));
				CalcParams.ToXml(XmlLib.AddChildElement(xElement, "CalcParams"));
				EngineOpPoints.ToXml(XmlLib.AddChildElement(xElement, "EngineOpPoints"), "EngineOpPoint");
				SecondaryOpPoints.ToXml(XmlLib.AddChildElement(xElement, "SecondaryOpPoints"), "SecondaryOpPoint");
				PowerLossCalc.ToXml(XmlLib.AddChildElement(xElement, "PowerLossCalc"));
				CalcLimitations.ToXml(XmlLib.AddChildElement(xElement, "CalcLimitations"));
				CfgVirtualCalc.ToXml(XmlLib.AddChildElement(xElement, "CfgVirtualCalc"));
			}
			catch (MPPCalcException)
			{
				// An MPPCalcException passes through unchanged, and any other exception is wrapped
				// once, so callers only need to catch MPPCalcException.
				throw;
			}
			catch (Exception ex)
			{
				throw new MPPCalcException(ex);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A null element leaves the whole configuration as it is.
			if (xElement == null)
			{
				return;
			}

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);

				if (ApplicationInfo.Length == 0)
				{
					ApplicationInfo = PcfSystem.ApplicationInfo;
				}

				CfgCharacteristic.FromXml(XmlLib.GetChildElement(xElement, "CfgCharacteristic"));
				DesignPoint.FromXml(XmlLib.GetChildElement(xElement, "DesignPoint"));
				CalcParams.FromXml(XmlLib.GetChildElement(xElement, "CalcParams"));
				EngineOpPoints.FromXml(XmlLib.GetChildElement(xElement, "EngineOpPoints"), "EngineOpPoint");
				SecondaryOpPoints.FromXml(XmlLib.GetChildElement(xElement, "SecondaryOpPoints"), "SecondaryOpPoint");
				PowerLossCalc.FromXml(XmlLib.GetChildElement(xElement, "PowerLossCalc"));
				CalcLimitations.FromXml(XmlLib.GetChildElement(xElement, "CalcLimitations"));
				CfgVirtualCalc.FromXml(XmlLib.GetChildElement(xElement, "CfgVirtualCalc"));
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new MPPCalcException(ex);
			}
		}
	}
}
