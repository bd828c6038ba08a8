/*
 * Owns the collection of performance calculations and checks their input before calculation.
 * AddPerfCalc builds the chart, coordinate system, frame system and canvas for a new calculation.
 * It then either adds the calculation beside the others, which requires a unique pump name, or
 * replaces them all, and makes it current. CheckInputData collects every input violation into one
 * message and hands over to CalcLimitations only when none is found. Setting the characteristic
 * type pushes it to every calculation, and a static logger that can stay unset receives log text.
 */
#region using

using System;
using System.Drawing;

using ZennoRen.PCF.Common;
using ZennoRen.NLib.Common;

#endregion

namespace ZennoRen.MPP.MPPCalc
{
	internal sealed class MPPCalcMain
	{
		MPPPerformanceCalculationCollection m_PerfCalcs = new MPPPerformanceCalculationCollection();

		MPPCharacteristicType m_CurCharacteristicType;
		MPPCfgCharacteristic  m_DefaultCfgCharacteristic;
		/// <summary>
		/// Static and shared by all instances. It stays null until SetCalcLogger is called, and the
		/// log methods do nothing while it is null.
		/// </summary>
		static PcfLogger      m_CalcLogger;

		public MPPCalcMain()
		{
			// This is a static setting on TextBase, so constructing any instance changes it for
			// the whole process.
			NLib.Common.TextBase.AllowInfoBackColor = false;
		}

		#region Properties
		
		public MPPCharacteristicType CurCharacteristicType
		{
			get { return m_CurCharacteristicType; }
			// Pushes the new type to every existing calculation. Calculations added later receive
			// it in AddPerfCalc.
			set
			{
				m_CurCharacteristicType = value;

				foreach (MPPPerformanceCalculation item in PerfCalcs)
				{
					item.CharacteristicType = m_CurCharacteristicType;
				}
			}
		}

		public MPPPerformanceCalculationCollection PerfCalcs { get { return m_PerfCalcs; } }

		public MPPCfgCharacteristic DefaultCfgCharacteristic
		{
			get { return m_DefaultCfgCharacteristic; }
			set { m_DefaultCfgCharacteristic = value; }
		}

		#endregion
						
		#region Methods
		
		/// <summary>
		/// Always returns true, and failures surface as MPPCalcException. The frame system and
		/// canvas are built from the coordinate system, so it must be set up first. The uniqueness
		/// check runs only after the chart and canvas are attached, so a rejected duplicate still
		/// has them but is not added.
		/// </summary>
		public bool AddPerfCalc(MPPPerformanceCalculation perfCalc, float curZoomFactor, bool allowMultipleEngines)
		{
			try
			{
				// Create PPC (MPP is a PCF USER)

				PcfPumpPerformanceChart ppc = new PcfPumpPerformanceChart(PcfSystem.ApplicationInfo);
				perfCalc.SetPpc(ppc);

				CrdSystem crdSystem = MPPSupport.CreateCrdSystem(MPPSystem.SoftwareOperationMode);
				ppc.SetCrdSystem(crdSystem);

				ppc.SetFrameSystem(MPPSupport.CreateFrameSystem(crdSystem, MPPSystem.SoftwareOperationMode));

				MPPTextSupportPpc.CreatePpcTextBoxes(perfCalc);
			
				CanvasSheet canvasSheet = new CanvasSheet(crdSystem.PaperSizeMM, crdSystem.OriginOffsetBottomLeftMM, curZoomFactor, Color.White);
				canvasSheet.CanvasSheetObject = ppc;
				perfCalc.SetCanvasSheet(canvasSheet);

				perfCalc.CharacteristicType = CurCharacteristicType;

				if (allowMultipleEngines)
				{	
					// It enables comparison of calculated engine performances for process simulation programs. 
					
					if (PerfCalcs.FindPerfCalc(perfCalc.PumpEngine.PumpName) != null)
					{
						throw new MPPCalcException(NLib.Common.ReflectionLib.GetMethodFullName(1, "perfCalc.PumpEngine.PumpName not unique. perfCalc.PumpEngine.PumpName='{0}' already added.", perfCalc.PumpEngine.PumpName));
					}
				}
				else
				{
					// In single-engine mode, the new calculation replaces every earlier one.
					PerfCalcs.Clear();
				}

				PerfCalcs.Add(perfCalc);

				// Make the new performance calculation also the current one.
				PerfCalcs.SetCurPerfCalc(perfCalc.PumpEngine.PumpName);	

				return true;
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

		/// <summary>
		/// Returns false with checkResults filled when any basic check fails. Otherwise the result
		/// is CalcLimitations' own check, which may also set checkResults.
		/// </summary>
		public bool CheckInputData(MPPPerformanceCalculation perfCalc, ref string checkResults)
		{
			PcfBalancePiston balancePiston = perfCalc.PumpEngine.BalancePiston;
			// Viscosities are only required when leakage is neither None nor the pure-gas ratio
			// mode.
			bool isPure = (balancePiston.LeakageCalculation == PcfLeakageCalculation.None || balancePiston.LeakageCalculation == PcfLeakageCalculation.PureGas_LeakageRatio_Percent);

			System.Text.StringBuilder errText = new System.Text.StringBuilder(80);

			MPPDesignPoint designPoint = perfCalc.CalcConfig.DesignPoint;

			// The check rejects negative values too, although the message only mentions 0.
			if (designPoint.PumpSpeed <= 0.0)
			{
				errText.AppendLine("Pump Speed = 0 .");
			}
			if (designPoint.PressPumpInlet <= 0.0)
			{
				errText.AppendLine("Abs. Inlet Pressure = 0.0 .");
			}
			if (!designPoint.AllowZeroFlow && designPoint.VolFlowMultiPhasePumpInlet <= 0.0)
			{
				errText.AppendLine("Total flow (Oil + Water + Gas) = 0.0.");
			}
			// The 10000 ceiling applies only when GLR is entered directly.
			if (designPoint.GLRGiven && designPoint.GLRPumpInlet >= 10000.0)
			{
				errText.AppendFormat("Entered GLR cannot be set to a value {0} or larger.\r\n", 10000.0);
			}
			// Checks volume flows when volume flow is given and mass flows otherwise, matching the
			// way the design point was entered.
			if (designPoint.VolFlowGiven)
			{
				if (designPoint.VolFlowGasPumpInlet > 0.0 && designPoint.VolFlowLiquidPumpInlet <= 0.0)
				{
					errText.AppendLine("Gas volume flow cannot be > 0.0 while liquid volume flow (Oil + Water) = 0.0.");
				}
			}
			else
			{
				if (designPoint.MassFlowGasPumpInlet > 0.0 && designPoint.MassFlowLiquidPumpInlet <= 0.0)
				{
					errText.AppendLine("Gas mass flow cannot be > 0.0 while liquid mass flow (Oil + Water) = 0.0.");
				}
			}

			// A water cut of 30% needs both the water and oil properties, 0% needs only the oil
			// properties and 100% needs only the water properties.
			if (designPoint.WaterCutPercent > 0)
			{
				if (designPoint.DensityWaterPumpInlet <= 0.0)
				{
					errText.AppendLine("Density Water cannot be 0 if any water is part of the liquid flow (WaterCut > 0%).");
				}
				if (!isPure && designPoint.DynViscosityWaterPumpInlet <= 0.0)
				{
					errText.AppendLine("Dynamic Visosity Water cannot be 0 if any water is part of the liquid flow (WaterCut > 0%).");
				}
			}

			if (designPoint.WaterCutPercent < 100)
			{
				if (designPoint.DensityOilPumpInlet <= 0.0)
				{
					errText.AppendLine("Density Oil cannot be 0 if any oil is part of the liquid flow (WaterCut < 100%).");
				}
				if (!isPure && designPoint.DynViscosityOilPumpInlet <= 0.0)
				{
					errText.AppendLine("Dynamic Visosity Oil cannot be 0 if any oil is part of the liquid flow (WaterCut < 100%).");
				}
			}

			if (perfCalc.PumpEngine.PumpStageSeries.Count == 0)
			{
				errText.AppendLine("No pump stage series defined.");
			}

			// Pure-gas modes need GLR > 0, and the single-phase mode needs GLR = 0. Other modes
			// put no constraint on GLR here.
			switch (balancePiston.LeakageCalculation)
			{
				case PcfLeakageCalculation.PureGas_LeakageRatio_Percent:
				case PcfLeakageCalculation.PureGas_Leakage_7_010_003:
				{
					if (perfCalc.CalcConfig.DesignPoint.GLRPumpInlet <= 0.0)
					{
						errText.AppendFormat("Leakage Calculation Mode {0} not allowed for GLRPumpInlet = 0.0.\n", balancePiston.LeakageCalculation);
					}
					break;
				}
				case PcfLeakageCalculation.SinglePhase_Leakage_1_010_002:
				{
					if (perfCalc.CalcConfig.DesignPoint.GLRPumpInlet > 0.0)
					{
						errText.AppendFormat("Leakage Calculation Mode {0} not allowed for GLRPumpInlet > 0.0.\n", balancePiston.LeakageCalculation);
					}
					break;
				}
			}

			// The ratio mode only needs a positive percentage. The modes that calculate leakage
			// from geometry need the piston dimensions. None skips both.
			switch (balancePiston.LeakageCalculation)
			{
				case PcfLeakageCalculation.PureGas_LeakageRatio_Percent :
				{
					if (balancePiston.GasLeakagePercent <= 0)
					{
						errText.AppendLine("Pure gas leakage ratio = 0.0 . Choose Leakage Calculation Mode 'None' if no leakage.");
					}
					break;
				}
				case PcfLeakageCalculation.MultiPhase_Leakage_7_010_002:
				case PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible:
				case PcfLeakageCalculation.PureGas_Leakage_7_010_003:
				case PcfLeakageCalculation.SinglePhase_Leakage_1_010_002:
				{
					if (balancePiston.PistonDiameter <= 0.0)
					{
						errText.AppendLine("Piston Cylinder Diameter = 0.0 .");
					}
					// A hub diameter of 0 means no hub, so only a positive hub larger than the
					// cylinder is rejected.
					if (balancePiston.PistonHubDiameter > 0.0 && balancePiston.PistonHubDiameter > balancePiston.PistonDiameter)
					{
						errText.AppendLine("Piston Hub Diameter must 0.0 or <= Piston Cylinder Diameter.");
					}
					if (balancePiston.PistonLength <= 0.0)
					{
						errText.AppendLine("Piston Length = 0.0 .");
					}
					if (balancePiston.RadialClearance <= 0.0)
					{
						errText.AppendLine("Radial Clearance = 0.0 .");
					}
					// Comb count matters only for the Combs shape, and roughness only for the
					// Continuous shape.
					if (balancePiston.LabyrinthShape == PcfLabyrinthShape.Combs && balancePiston.NumberOfCombs <= 0)
					{
						errText.AppendLine("Number of Combs = 0 .");
					}
					if (balancePiston.LabyrinthShape == PcfLabyrinthShape.Continuous && balancePiston.SurfaceRoughness <= 0.0)
					{
						errText.AppendLine("Surface Roughness = 0.0 .");
					}
					if (balancePiston.LeakageCalculation == PcfLeakageCalculation.SinglePhase_Leakage_1_010_002)
					{
						// The single-phase mode accepts only the four surfaces listed, and every
						// other surface is reported.
						switch (balancePiston.LabyrinthSurface)
						{
							case PcfLabyrinthSurface.Plain:
							case PcfLabyrinthSurface.Holes:
							case PcfLabyrinthSurface.Serration_WithGrooves_Generation2:
							case PcfLabyrinthSurface.Serration_WithGrooves_Standard:
							{
								// OK
								break;
							}
							default:
							{
								errText.AppendFormat("Labyrinth Surface {0} not supported for Leakage Calculation Mode {1}.\n", balancePiston.LabyrinthSurface, balancePiston.LeakageCalculation);
								break;
							}
						}
					}
					break;
				}
			}

			if (balancePiston.LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible && balancePiston.ApplyImpellerShroudLeakage && balancePiston.ImpellerShroudSettings.Trim().Length == 0)
			{
				errText.AppendFormat("Application of Impeller Shroud Leakage Calculation without valid Impeller Shroud Settings.");
			}

			if (balancePiston.IsImpellerShroudLeakageDefined && balancePiston.ApplyRelativeLeakage)
			{
				errText.AppendFormat("Application of Relative Leakage Calculation not supported if an Impeller Shroud is defined.\nEither un-check 'Apply Relative Leakage Calculation' or un-check 'Apply Impeller Shroud Leakage Calculation'\nor choose another leakage calculation method.");
			}

			// Only the three iso types listed need at least two values of their varying parameter.
			// Any other type adds no check here.
			switch (CurCharacteristicType)
			{
				case MPPCharacteristicType.IsoGLR:
				{
					if (perfCalc.CalcConfig.CfgCharacteristic.IsoParamsGLR.Count < 2)
					{
						errText.AppendLine("GLR Iso-Value-Curves: at least 2 GLR values are required.");
					}
					break;
				}
				case MPPCharacteristicType.IsoSpeed:
				{
					if (perfCalc.CalcConfig.CfgCharacteristic.IsoParamsSpeed.Count < 2)
					{
						errText.AppendLine("Speed Iso-Value-Curves: at least 2 Speed values are required.");
					}
					break;
				}
				case MPPCharacteristicType.IsoInletPress:
				{
					if (perfCalc.CalcConfig.CfgCharacteristic.IsoParamsInletPress.Count < 2)
					{
						errText.AppendLine("Inlet Pressure Iso-Value-Curves: at least 2 Inlet Pressure values are required.");
					}
					break;
				}
			}

			// The QT/QTR Min and Max sets need at least one value each, whatever the
			// characteristic type.
			if (perfCalc.CalcConfig.CfgCharacteristic.IsoParamsQTQTRMin.Count < 1)
			{
				errText.AppendLine("QT/QTR Min Iso-Value-Curves: at least 1 QT/QTR Min value is required.");
			}

			if (perfCalc.CalcConfig.CfgCharacteristic.IsoParamsQTQTRMax.Count < 1)
			{
				errText.AppendLine("QT/QTR Max Iso-Value-Curves: at least 1 QT/QTR Max value is required.");
			}	

			if (errText.ToString().Length > 0)
			{
				checkResults = string.Format("The following input Data are invalid (see following list):\n\n{0}", errText.ToString());
				return false;
			}
					
			// The limitation check runs only after every basic check has passed.
			return perfCalc.CalcConfig.CalcLimitations.CheckData_BeforeCalc(perfCalc, ref checkResults);
		}

		/// <summary>
		/// Bounds are inclusive, so pBetween(5, 5, 10) is true.
		/// </summary>
		bool pBetween(double value, double minValue, double maxValue)
		{
			return (minValue <= value && value <= maxValue);
		}

		#endregion

		#region Logger
		
		/// <summary>
		/// Affects all instances because the field is static. Passing null turns logging off again.
		/// </summary>
		static public void SetCalcLogger(PcfLogger calcLogger)
		{
			m_CalcLogger = calcLogger;
		}

		static public bool IsCalcLogger
		{
			get { return m_CalcLogger != null; }
		}

		static public void WriteLogTextBox(string logText)
		{
			if (m_CalcLogger == null)
			{
				return;
			}
			m_CalcLogger.WriteTextBox(logText);
		}

		static public void AppendLogTextBox(string logText)
		{
			if (m_CalcLogger == null)
			{
				return;
			}
			// Passes a separator line made of '=' characters along with the text.
			m_CalcLogger.AppendTextBox(logText, "===================================================");
		}
		
		#endregion
	}
}
