/*
 * Builds plain text blocks from calculation, stage series and piston data by appending fixed
 * labels, tabs, line breaks and formatted values to a StringBuilder, and returns them as strings.
 * Stage series rows and the pump speed power loss table read the shared MPPSystem statics, whose
 * getters throw when they were never assigned, so those must be set before these methods are
 * called. The piston and shroud methods write a "<tab>" placeholder while building and swap it for
 * tabCount tab characters as their last step, so callers choose the indentation.
 */
using System;
using System.Text;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
	/// <summary>
	/// Create string pieces for clip board that can be pasted into the Datasheet Text Supportsheet
	/// </summary>
	/// <remarks>
	/// <para>This class and all its members are for internal use only.</para>
	/// <para>(no further explanations)</para>
	/// </remarks>
	internal static class MPPTextSupportDataSheet
	{
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public static string MkClipString_PowerLossCalc(MPPPerformanceCalculation perfCalc)
		{
			StringBuilder sb = new StringBuilder(80);
			sb.AppendFormat("Used Method:\t\t{0}",
				EnumLib.GetDisplayText(perfCalc.CalcConfig.PowerLossCalc.PowerLossCalcType));
			// Only MechanicalEfficiency and MechanicalPumpSpeed add detail; any other type, such
			// as None, returns just the "Used Method" line.
			if (perfCalc.CalcConfig.PowerLossCalc.PowerLossCalcType == MPPPowerLossCalcType.MechanicalEfficiency)
			{
				sb.AppendFormat("\r\n\t\tMechanical Pump Efficiency = {0}",
					perfCalc.CalcConfig.PowerLossCalc.EtaMechPump.ToString("#0.00"));
			}
			else if (perfCalc.CalcConfig.PowerLossCalc.PowerLossCalcType == MPPPowerLossCalcType.MechanicalPumpSpeed)
			{
				// MPPSystem.UnitConfigMPP throws MPPCalcException when unset; this block is the
				// only place this method reads it.
				UnitConfig unitCfg = MPPSystem.UnitConfigMPP;
				UnitSetting pumpSpeedUnitSetting = unitCfg.UnitSettingPumpSpeed;
				UnitSetting pumpPowerUnitSetting = unitCfg.UnitSettingPumpPower;
				// The unit header goes on the same line as the method name, with no line break;
				// each loss item then starts its own line.
				sb.AppendFormat("\t\t\t\t{0}\t{1}", pumpSpeedUnitSetting.UnitSignTextB,
					pumpPowerUnitSetting.UnitSignTextB);
				// Items are written in collection order, with speed and loss converted to text by
				// the active unit settings.
				foreach (MPPPowerLossItem powerLossItem in perfCalc.CalcConfig.PowerLossCalc.PowerLossItems)
				{
					sb.AppendFormat("\r\n\t\t\t\t\t\t{0}\t{1}", pumpSpeedUnitSetting.ToString(powerLossItem.PumpSpeed),
						pumpPowerUnitSetting.ToString(powerLossItem.PowerLoss));
				} //foreach
			} //if
			return sb.ToString();
		} //MkClipString_PowerLossCalc()


		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public static string MkClipString_PumpStageSeries(MPPPerformanceCalculation perfCalc)
		{
			StringBuilder sb = new StringBuilder(80);
			// The tab layout here must match the rows built in pMkRowString_PumpStageSerie: two
			// tabs after the design and data name columns, one tab elsewhere.
			sb.Append("Serie Nr.\tHydraulic Design\t\tHydraulic Data Name\t\tStages\tD2[mm]\tD1a[mm]\tDo[mm]");
			// The active volume flow unit sign is appended to the BEP column title, so the column
			// matches the unit used for flowBEP in each row.
			sb.AppendFormat("\tBEP{0}", MPPSystem.UnitConfigMPP.GetActiveUnit(UnitGroupName.VolumeFlow).UnitSignTextB);
			sb.AppendFormat("\tMPP Correction Method");
			foreach (PcfPumpStageSerie pumpStageSerie in perfCalc.PumpEngine.PumpStageSeries)
			{
				// Every series gets one row, and the design point pump speed is passed in to scale
				// its BEP flow.
				sb.AppendFormat("\r\n{0}", pMkRowString_PumpStageSerie(pumpStageSerie, perfCalc.CalcConfig.DesignPoint.PumpSpeed));
			} //foreach
			return sb.ToString();
		} //MkClipString_PumpStageSeries()

		/// <summary>
		/// Returns a message text in place of a row when the hydraulic, its base curve set or its
		/// head impeller is missing, so one bad series still leaves the other rows in the block.
		/// </summary>
		private static string pMkRowString_PumpStageSerie(PcfPumpStageSerie pumpStageSerie, double pumpSpeedBU)
		{
			// MPPSystem.MPPHydraulicSet throws MPPSystemException if it was never assigned.
			MPPHydraulic mppHydraulic = MPPSystem.MPPHydraulicSet.FindMPPHydraulic(pumpStageSerie.HydraulicDataName);
			if (mppHydraulic == null || mppHydraulic.BaseCurveSet == null)
			{
				return string.Format("No hydraulic or hydraulic.BaseCurveSet for HydraulicDataName='{0}'",
					pumpStageSerie.HydraulicDataName);
			}
			PcfPumpImpeller headImpeller = mppHydraulic.BaseCurveSet.HeadImpeller;
			if (headImpeller == null)
			{
				return string.Format("No HeadImpeller in mppHydraulic.BaseCurveSet for HydraulicDataName='{0}'",
					pumpStageSerie.HydraulicDataName);
			}
			// Values are multiplied by 1000 to match the [mm] headers, so for example a D2Executed
			// of 0.25 prints as "250.0". D1 and D0 are scaled from the head impeller to the
			// executed D2.
			string d2 = Convert.ToDouble(pumpStageSerie.D2Executed * 1000).ToString("#0.0");
			string d1 = Convert.ToDouble(headImpeller.GetD1BU_Scaled(pumpStageSerie.D2Executed) * 1000).ToString("#0.0");
			string d0 = Convert.ToDouble(headImpeller.GetD0BU_Scaled(pumpStageSerie.D2Executed) * 1000).ToString("#0.0");
			// The BEP flow is scaled to the design speed and executed D2, then formatted in the
			// active volume flow unit.
			string flowBEP = MPPSystem.UnitConfigMPP.UnitSettingVolumeFlow.ToString(
				mppHydraulic.GetFlowBEPBU_Scaled(pumpSpeedBU, pumpStageSerie.D2Executed));
			StringBuilder sbRow = new StringBuilder(80);
			sbRow.AppendFormat("{0}", pumpStageSerie.SerieSequenceNo);
			sbRow.AppendFormat("\t{0}", headImpeller.ImpellerDesign);
			sbRow.AppendFormat("\t\t{0}", pumpStageSerie.HydraulicDataName);
			sbRow.AppendFormat("\t\t{0}", pumpStageSerie.NumberOfStages);
			sbRow.AppendFormat("\t{0}", d2);
			sbRow.AppendFormat("\t{0}", d1);
			sbRow.AppendFormat("\t{0}", d0);
			sbRow.AppendFormat("\t{0}", flowBEP);
			sbRow.AppendFormat("\t{0}", mppHydraulic.MPPCorrection.CorrectionMethod);
			return sbRow.ToString();
		} //pMkRowString_PumpStageSerie()


		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public static string MkClipString_BalancePiston(PcfBalancePiston balPist, int tabCount)
		{
			StringBuilder sb = new StringBuilder(80);
			// "<tab>" is a placeholder; it is replaced with tabCount tabs just before the method
			// returns.
			sb.AppendFormat("Leakage Calculation Mode:<tab>{0}", balPist.LeakageCalculation);
			// Leakage modes not listed below add nothing, so the result is only the mode line.
			switch (balPist.LeakageCalculation)
			{
				case PcfLeakageCalculation.PureGas_LeakageRatio_Percent:
					sb.AppendFormat("\r\n");
					sb.AppendFormat("\r\nPure Gas Leakage Ratio:<tab>[%]\t{0}", balPist.GasLeakagePercent.ToString("#0.00"));
					break;
				// These four modes share one block: piston geometry, surface data and friction
				// constants.
				case PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible:
				case PcfLeakageCalculation.MultiPhase_Leakage_7_010_002:
				case PcfLeakageCalculation.SinglePhase_Leakage_1_010_002:
				case PcfLeakageCalculation.PureGas_Leakage_7_010_003:
					sb.AppendFormat("\r\n");
					sb.Append("\r\nBalance Piston Data:");
					// Lengths are multiplied by 1000 to match the [mm] labels. The clearance uses
					// four decimals, so 0.00025 prints as "0.2500".
					sb.AppendFormat("\r\n- Piston Cylinder Diameter <tab>[mm]\t{0}", (balPist.PistonDiameter * 1000).ToString("#0.00"));
					sb.AppendFormat("\r\n- Piston Hub Diameter <tab>[mm]\t{0}", (balPist.PistonHubDiameter * 1000).ToString("#0.00"));
					sb.AppendFormat("\r\n- Piston Length <tab>[mm]\t{0}", (balPist.PistonLength * 1000).ToString("#0.00"));
					sb.AppendFormat("\r\n- Piston Radial Clearance <tab>[mm]\t{0}", (balPist.RadialClearance * 1000).ToString("#0.0000"));
					sb.AppendFormat("\r\n- Piston Labyrinth Shape <tab>[-]\t{0}", balPist.LabyrinthShape);
					sb.AppendFormat("\r\n- Piston Number of Combs <tab>[-]\t{0}", balPist.NumberOfCombs);
					sb.AppendFormat("\r\n- Piston Labyrinth Surface <tab>[-]\t{0}", balPist.LabyrinthSurface);
					sb.AppendFormat("\r\n- Surface Roughness Class <tab>[-]\t{0}", EnumLib.GetDisplayText(balPist.SurfaceRoughnessClass));
					sb.AppendFormat("\r\n- Surface Roughness <tab>[mm]\t{0}", (balPist.SurfaceRoughness * 1000).ToString("#0.000"));
					sb.AppendFormat("\r\n");
					sb.Append("\r\nUsed Constants for Friction Coefficient Calculation:");
					sb.AppendFormat("\r\n- A <tab>[-]\t{0}", balPist.FrictCoeffConstA.ToString("#0.000000"));
					sb.AppendFormat("\r\n- A1 <tab>[-]\t{0}", balPist.FrictCoeffConstA1.ToString("#0.000000"));
					sb.AppendFormat("\r\n- A2 <tab>[-]\t{0}", balPist.FrictCoeffConstA2.ToString("#0.000000"));
					sb.AppendFormat("\r\n- A3 <tab>[-]\t{0}", balPist.FrictCoeffConstA3.ToString("#0.000000"));
					// The text in the format string is copied literally after the number, so 1.5
					// prints as "1.50 (SUM Zeta K)".
					sb.AppendFormat("\r\n- Loss coeff. inlet,outlet,grooves,chambers <tab>[-]\t{0}",
						balPist.SumZetaK.ToString("#0.00 (SUM Zeta K)"));
					break;
			} //switch
			// With tabCount 0 the placeholders are simply removed; a negative tabCount makes the
			// string constructor throw ArgumentOutOfRangeException.
			string tabString = new string(Convert.ToChar("\t"), tabCount);
			return sb.ToString().Replace("<tab>", tabString);
		} //MkClipString_BalancePiston()


		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public static string MkClipString_ImpellerShroud(PcfBalancePiston impellerShroudBalPist, int tabCount)
		{
			StringBuilder sb = new StringBuilder(80);
			// A null piston, or any mode other than incompressible multiphase, leaves the builder
			// empty, and an empty string is returned.
			if (impellerShroudBalPist != null &&
				impellerShroudBalPist.LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible)
			{
				sb.Append("Impeller Shroud Data:");
				// Unlike the balance piston block, this one includes the stage number and omits
				// hub diameter, labyrinth and roughness class data.
				sb.AppendFormat("\r\n- Stage Number <tab>[-]\t{0}", impellerShroudBalPist.StageSequenceNo);
				sb.AppendFormat("\r\n- Seal Diameter <tab>[mm]\t{0}", (impellerShroudBalPist.PistonDiameter * 1000).ToString("#0.00"));
				sb.AppendFormat("\r\n- Seal Length <tab>[mm]\t{0}", (impellerShroudBalPist.PistonLength * 1000).ToString("#0.00"));
				sb.AppendFormat("\r\n- Seal Radial Clearance <tab>[mm]\t{0}", (impellerShroudBalPist.RadialClearance * 1000).ToString("#0.0000"));
				sb.AppendFormat("\r\n- Surface Roughness <tab>[mm]\t{0}", (impellerShroudBalPist.SurfaceRoughness * 1000).ToString("#0.000"));
				sb.AppendFormat("\r\n");
				sb.Append("\r\nUsed Constants for Friction Coefficient Calculation:");
				sb.AppendFormat("\r\n- A <tab>[-]\t{0}", impellerShroudBalPist.FrictCoeffConstA.ToString("#0.000000"));
				sb.AppendFormat("\r\n- A1 <tab>[-]\t{0}", impellerShroudBalPist.FrictCoeffConstA1.ToString("#0.000000"));
				sb.AppendFormat("\r\n- A2 <tab>[-]\t{0}", impellerShroudBalPist.FrictCoeffConstA2.ToString("#0.000000"));
				sb.AppendFormat("\r\n- A3 <tab>[-]\t{0}", impellerShroudBalPist.FrictCoeffConstA3.ToString("#0.000000"));
				sb.AppendFormat("\r\n- Loss coeff. inlet,outlet,grooves,chambers <tab>[-]\t{0}",
					impellerShroudBalPist.SumZetaK.ToString("#0.00 (SUM Zeta K)"));
			} //if
			// The same placeholder step as in MkClipString_BalancePiston, with the same tabCount
			// rules.
			string tabString = new string(Convert.ToChar("\t"), tabCount);
			return sb.ToString().Replace("<tab>", tabString);
		} //MkClipString_ImpellerShroud()
	} //class MPPTextSupportDataSheet
} //namespace ZennoRen.MPP.MPPCalc
