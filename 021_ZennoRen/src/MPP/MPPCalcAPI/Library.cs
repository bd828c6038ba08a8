/*
 * Wraps pump performance calculations for oil, water and gas flows behind a static API. The static
 * constructor puts the unit configuration and a hydraulic set on MPPSystem. AddMppConfig reads a
 * pump configuration stream, builds the pump's stages and stores it in a collection keyed by pump
 * name, caching an MPPPumpInfo on the stored calculation. CalcOpPoint finds a stored pump by name,
 * writes the caller's MPPPumpInletData into that pump's design point, checks limitations before
 * and after the engine calculation, and fills MPPPumpOutletData with rounded results or with an
 * error id and message. GetPumpInfo reads a stream only to describe a pump, without storing it.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;
using ZennoRen.MPP.MPPCalc;

namespace ZennoRen.MPP.MPPCalcAPI
{
	#region class Library
	
	/// <summary>
	/// Holds all calculation state in static members, so every caller in the process shares the
	/// same set of added pumps.
	/// </summary>
	public static class Library
	{
		/// <summary>
		/// Calculations added by AddMppConfig, found by pump name; adding a pump replaces the entry
		/// FindPerfCalc returns for the same name. Nothing here removes entries otherwise, so each
		/// added pump stays until it is replaced.
		/// </summary>
		static MPPPerformanceCalculationCollection m_PerfCalcs = new MPPPerformanceCalculationCollection();
		
		#region Constants
		
		/// <summary>
		/// Values that CalcOpPoint writes to MPPPumpOutletData.ErrorId: 0 after success, 5 when the
		/// inlet check in pInitDesignPointFromPumpInletData fails, 10 when a limitation check
		/// before or after the calculation fails, 20 when the operating point calculation returns
		/// false, 30 when an exception is caught, 99 when no pump of that name was added.
		/// </summary>
		public const int ErrId_CalculationOK = 0;
		public const int ErrId_InvalidInletData = 5;
		public const int ErrId_OutOfDataLimitations = 10;
		public const int ErrId_CalculationError = 20;
		public const int ErrId_Exception = 30;
		public const int ErrId_MppConfigNotAvailable = 99;
		
		#endregion
		#region Class Constructor
		
		/// <summary>
		/// Runs once, before the first use of any Library member. If the embedded hydraulic set
		/// cannot be loaded, the early return leaves MPPSystem.MPPHydraulicSet as it was; the unit
		/// configuration is set either way.
		/// </summary>
		static Library()
        {
            ErrorInfo err = new ErrorInfo();
            UnitSystem u = UnitSystem.UnitSys;

            MPPSystem.UnitConfigMPP = PcfSystem.GetBaseUnitConfigMPP();

            // mpp hydraulic set
            MPPHydraulicSet mppHydraulicSet = pGetMPPHydraulicSet(err);
            if (mppHydraulicSet == null)
            {
                return;                                 // >>>>>>>>>>
            }
            MPPSystem.MPPHydraulicSet = mppHydraulicSet;
        }

		#endregion
		#region Properties
		
		/// <summary>
		/// Passed as the application info argument when a configuration stream is opened in
		/// AddMppConfig or read in GetPumpInfo.
		/// </summary>
		public static string ApplicationInfo
		{
			get { return String.Format("ProductName=MPPCalcAPI|ProductVersion=1.0.1.0|VersionDate=11-Feb-2014"); }
		}
		
		#endregion
		#region AddMppConfig
		
		/// <summary>
		///  Adds and initializes a pump with its Mpp Config Stream (stream containing the MppConfig.xml file).
		///  If initialization fails, null is returned.
		/// </summary>
		/// <param name="mppConfigStream"></param>
		/// <returns></returns>
		public static MPPPumpInfo AddMppConfig(Stream mppConfigStream)
		{
			// Rewinds the stream so one that was already read, for example by an earlier
			// GetPumpInfo call, is read again from its start; Seek throws NotSupportedException on
			// a non-seekable stream, and that is not caught here. A null stream returns null at
			// once.
			if (mppConfigStream != null)
			{
                // important to set stream position b4 calling to xml stream
                mppConfigStream.Seek(0, SeekOrigin.Begin);
            }
			else		// without calling opensaveservice -> state could be unknown
			{
				return null;
			}

			// this stream contains the serialized performance calculation object:
			ErrorInfo errInfo = new ErrorInfo();
			// Deserialises the calculation using the password from GetEncryptionPW; a null result
			// makes the method return null and leaves the collection unchanged.
			MPPPerformanceCalculation perfCalc = MPPPerformanceCalculation.OpenFromStream(mppConfigStream, ApplicationInfo, MPPPerformanceCalculation.GetEncryptionPW(), errInfo);
			if (perfCalc != null)
			{
				// create Mpp Engine stages
				if ( ! MPPSupport.CreatePumpStages(perfCalc.PumpEngine, perfCalc.CalcConfig.CalcLimitations.MaterialFactor, errInfo))
				{
					// If building the stages from the engine and the configured material factor
					// fails, the pump is not added and any pump already stored under that name
					// stays in place.
					return null;				// >>>>>>>>>>
				}
				
				// A pump name that was already added is replaced rather than duplicated, so later
				// lookups by that name find the newest configuration.
				MPPPerformanceCalculation pCalcExist = m_PerfCalcs.FindPerfCalc(perfCalc.PumpEngine.PumpName);
				if (pCalcExist != null)
				{
					m_PerfCalcs.Remove(pCalcExist);
				}

				// add to our collection of mpp performance calculations
				m_PerfCalcs.Add(perfCalc);
				
				// return the new config's data, so that the user knows what to do with it:
				MPPPumpInfo pumpInfo = pCreatePumpInfo(perfCalc);
				// GetAddedPumpInfo and GetAddedPumpInfoList return this same instance, so changes
				// one caller makes to it are seen by later callers.
				perfCalc.Tag = pumpInfo;    // save for later reuse
				return pumpInfo;
			}
			return null;
		}
		
		#endregion
		#region GetPumpInfo
		
		/// <summary>
		///  Calculates the pump info object for the specified pump Config Stream (stream containing the MppConfig.xml file).
		/// </summary>
		/// <param name="mppConfigStream"></param>
		/// <returns></returns>
		public static MPPPumpInfo GetPumpInfo(Stream mppConfigStream)
		{
			// Same rewind and null handling as in AddMppConfig.
			if (mppConfigStream != null)
			{
                // important to set stream position b4 calling to xml stream
                mppConfigStream.Seek(0, SeekOrigin.Begin);
            }
			else		// without calling opensaveservice -> state could be unknown
			{
				return null;
			}
			
			// this stream contains the serialized performance calculation object:
			MPPPerformanceCalculation perfCalc = new MPPPerformanceCalculation(ApplicationInfo);
            ErrorInfo errInfo = new ErrorInfo();
			// Unlike AddMppConfig, no pump stages are created and nothing is stored, so the
			// returned info cannot be used with CalcOpPoint until the stream is also passed to
			// AddMppConfig. On failure the error details in errInfo are dropped and only null is
			// returned.
			if (perfCalc.FromXmlStream(mppConfigStream, MPPPerformanceCalculation.GetEncryptionPW(), errInfo))
			{
				MPPPumpInfo pumpInfo = pCreatePumpInfo(perfCalc);
				return pumpInfo;
			}
			return null;
		}
		
		#endregion
		#region GetAddedPumpInfo
		
		/// <summary>
		/// Returns the info cached by AddMppConfig, or null when no pump of that name was added or
		/// its Tag holds something else.
		/// </summary>
		public static MPPPumpInfo GetAddedPumpInfo(string pumpName)
		{
			MPPPerformanceCalculation perfCalc = m_PerfCalcs.FindPerfCalc(pumpName);
			if (perfCalc != null && perfCalc.Tag is MPPPumpInfo)
			{
				return perfCalc.Tag as MPPPumpInfo;
			}
			return null;
		}
		/// <summary>
		/// Collects the cached info of each added pump in the collection's enumeration order;
		/// returns null, not an empty array, when there is none, so callers must test for null.
		/// </summary>
		public static MPPPumpInfo[] GetAddedPumpInfoList()
		{
			List<MPPPumpInfo> pumpInfoList = new List<MPPPumpInfo>();
			
			foreach (MPPPerformanceCalculation perfCalc in m_PerfCalcs)
			{
				if (perfCalc.Tag is MPPPumpInfo)
				{
					pumpInfoList.Add(perfCalc.Tag as MPPPumpInfo);
				}
			}
			if (pumpInfoList.Count <= 0)
			{
				return null;
			}
			return pumpInfoList.ToArray();
		}
		
		#endregion
		#region CalcOpPoint
		
		/// <summary>
		/// Calculates one operating point for an added pump. The steps, in order: find the pump,
		/// copy the inlet data into its stored design point and check it, check limitations, reset
		/// the engine operating points from the design point, calculate the LiquidFlowGLR point,
		/// check limitations again, and copy the rounded results out. Each failure zeroes the
		/// result fields, sets ErrorId and ErrorMessage and returns false. pumpOutletData must not
		/// be null, because every path writes to it. The design point and error info written here
		/// stay on the stored calculation after the call.
		/// </summary>
		public static bool CalcOpPoint(string pumpName, ref MPPPumpInletData pumpInletData, ref MPPPumpOutletData pumpOutletData)
		{
			MPPPerformanceCalculation perfCalc = m_PerfCalcs.FindPerfCalc(pumpName);
			// Handled outside the try block, so the output is filled without touching any
			// calculation state.
			if (perfCalc == null)
			{
				pSetCalcDataToZero(ref pumpOutletData);
				pumpOutletData.ErrorId = ErrId_MppConfigNotAvailable;
				pumpOutletData.ErrorMessage = String.Format("Cannot find MPP Configuration for PumpName = '{0}'", pumpName);
				return false;
			}
			
			string checkResults;
			
			try
			{
				// Clears messages from an earlier call, so ErrId_CalculationError reports only
				// this calculation's errors.
				perfCalc.ErrInfo.Clear();
				checkResults = "";
				
				// create designPoint based upon pumpInletData
				MPPDesignPoint designPoint = perfCalc.CalcConfig.DesignPoint;
				// Overwrites the stored pump's design point in place; later calls and
				// CreatePumpInletDataFromDesignPoint see these values.
				if ( ! pInitDesignPointFromPumpInletData(pumpInletData, designPoint, ref checkResults))
				{
					pSetCalcDataToZero(ref pumpOutletData);
					pumpOutletData.ErrorId = ErrId_InvalidInletData;
					pumpOutletData.ErrorMessage = checkResults;
					return false;
				}
				
				// check input limitations
				if (pumpInletData.IgnoreLimitationCheck == 0)
				{
					// Runs only when IgnoreLimitationCheck is 0, its default; any other value
					// skips both this check and the one after the calculation. On failure,
					// checkResults becomes the error message and no result values are returned.
					if ( ! perfCalc.CalcConfig.CalcLimitations.CheckData_BeforeCalc(perfCalc, ref checkResults))
					{
						// do not return result
						pSetCalcDataToZero(ref pumpOutletData);
						pumpOutletData.ErrorId = ErrId_OutOfDataLimitations;
						pumpOutletData.ErrorMessage = checkResults;
						return false;
					}
				}
	
				// reset engine opPoints (BEP, RatedPoint) to values from Design Point
				perfCalc.CalcConfig.InitEngineOpPointsFromDesignPoint();
                // Set after InitEngineOpPointsFromDesignPoint has reset the operating points. For
                // example, GVFPercent 75 gives a GLR of 75 / 25 = 3, and 100 or more gives
                // positive infinity.
                perfCalc.CalcConfig.CalcParams.CompressionTypeGLR = pumpInletData.GLR;

				// calc operating point
                MPPEngineOpPoint engineOpPoint = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.LiquidFlowGLR);
                // Only the LiquidFlowGLR operating point is calculated. When the calculation
                // returns false, the text collected in perfCalc.ErrInfo becomes the error message.
                if (MPPOpPointCalculator.CalcEngineOpPoint(engineOpPoint, perfCalc.PumpEngine, perfCalc.CalcConfig, perfCalc.ErrInfo))
                {
                    // check input limitations
                    if (pumpInletData.IgnoreLimitationCheck == 0)
                    {
                        // This check uses the calculated operating point, so a result outside the
                        // limitations is withheld and reported as ErrId_OutOfDataLimitations.
                        if (!perfCalc.CalcConfig.CalcLimitations.CheckData_AfterCalc(engineOpPoint, ref checkResults))
                        {
                            // do not return result
                            pSetCalcDataToZero(ref pumpOutletData);
                            pumpOutletData.ErrorId = ErrId_OutOfDataLimitations;
                            pumpOutletData.ErrorMessage = checkResults;
                            return false;
                        }
                    }
                    // Sets every field of the output, including ErrorId 0 and an empty message, so
                    // no value from an earlier failed call remains.
                    pInitPumpOutletDataFromEngineOpPoint(engineOpPoint, ref pumpOutletData);
                    return true;
                }
                else
				{
					pSetCalcDataToZero(ref pumpOutletData);
					pumpOutletData.ErrorId = ErrId_CalculationError;
					pumpOutletData.ErrorMessage = perfCalc.ErrInfo.GetText();
					return false;
				}
			}
			catch(Exception ex)
			{
				pSetCalcDataToZero(ref pumpOutletData);
				pumpOutletData.ErrorId = ErrId_Exception;
				pumpOutletData.ErrorMessage = ex.Message;
				return false;
			}			
		}
		
		/// <summary>
		/// Zeroes only the seven result fields. State fields such as Temperature, PressureAbs and
		/// the fluid properties keep whatever they held before, and the callers set ErrorId and
		/// ErrorMessage afterwards.
		/// </summary>
		private static void pSetCalcDataToZero(ref MPPPumpOutletData pumpOutletData)
		{
			pumpOutletData.PressureRise = 0;
			pumpOutletData.VolFlowLiquid = 0;
			pumpOutletData.VolFlowGas = 0;
			pumpOutletData.VolFlowTotal = 0;
			pumpOutletData.PowerReqTotal = 0;
			pumpOutletData.QtQtrMin = 0;
			pumpOutletData.QtQtrMax = 0;
		}
		
		/// <summary>
		/// Copies the inlet values into the design point and marks GLR, volume flow, density and Cp
		/// as given; GVFPercent reaches the design point only through the GLR derived from it.
		/// Returns false with every failure collected in checkResults, so the caller sees all
		/// invalid items at once.
		/// </summary>
		private static bool pInitDesignPointFromPumpInletData(MPPPumpInletData pumpInletData, MPPDesignPoint designPoint, ref string checkResults)
		{
			designPoint.PumpSpeed = pumpInletData.PumpSpeed;
			designPoint.TempPumpInlet = pumpInletData.Temperature;
			designPoint.PressPumpInlet = pumpInletData.PressureAbs;
			
			designPoint.GLRGiven = true;
			designPoint.GLRPumpInlet = pumpInletData.GLR;
			
			designPoint.VolFlowGiven = true;
			designPoint.VolFlowOilPumpInlet = pumpInletData.VolFlowOil;
			designPoint.VolFlowWaterPumpInlet = pumpInletData.VolFlowWater;
			
			designPoint.DensityGiven = true;
			designPoint.DensityOilPumpInlet = pumpInletData.DensityOil;
			designPoint.DensityWaterPumpInlet = pumpInletData.DensityWater;
			designPoint.DensityGasPumpInlet = pumpInletData.DensityGas;
			designPoint.DynViscosityOilPumpInlet = pumpInletData.DynViscosityOil;
			designPoint.DynViscosityWaterPumpInlet = pumpInletData.DynViscosityWater;
			designPoint.DynViscosityGasPumpInlet = pumpInletData.DynViscosityGas;
			
			designPoint.CpGiven = true;
			designPoint.CpOilPumpInlet = pumpInletData.CpOil;
			designPoint.CpWaterPumpInlet = pumpInletData.CpWater;
			designPoint.CpGasPumpInlet = pumpInletData.CpGas;

			designPoint.RealGasFactor = pumpInletData.RealGasFactor;
			designPoint.Solubility = pumpInletData.Solubility;

			// The water cut checks below read WaterCutPercent only after this call.
			designPoint.RefreshDependencies();
			
			// check
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// if water is part of liquid flow, then density and viscosity must be > 0
			if (designPoint.WaterCutPercent > 0)
			{
				// With water present (water cut above 0%), the water density and viscosity must be
				// positive; with oil present (below 100%), the oil values must be. For example, 0%
				// checks only oil, 100% checks only water, and 40% checks both.
				if (designPoint.DensityWaterPumpInlet <= 0)
				{
					sb.AppendLine("Density Water cannot be 0 if any water is part of the liquid flow (WaterCut > 0%).");
				}
				if (designPoint.DynViscosityWaterPumpInlet <= 0)
				{
					sb.AppendLine("Dynamic Visosity Water cannot be 0 if any water is part of the liquid flow (WaterCut > 0%).");
				}
			}
			// if oil is part of liquid flow, then density and viscosity must be > 0
			if (designPoint.WaterCutPercent < 100)
			{
				if (designPoint.DensityOilPumpInlet <= 0)
				{
					sb.AppendLine("Density Oil cannot be 0 if any oil is part of the liquid flow (WaterCut < 100%).");
				}
				if (designPoint.DynViscosityOilPumpInlet <= 0)
				{
					sb.AppendLine("Dynamic Visosity Oil cannot be 0 if any oil is part of the liquid flow (WaterCut < 100%).");
				}
			}

			// Any appended line fails the check; the message lists those lines after a heading and
			// a blank line.
			if (sb.ToString().Length > 0)
			{
				checkResults = String.Format("The following Input Data are invalid:\n\n{0}", sb.ToString());
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Copies the calculated outlet state and results, each rounded to a fixed number of
		/// decimals: 2 for temperature, pressures, pressure rise and QtQtrMin/Max; 1 for GVF
		/// percent, densities, Cp and power; 5 for volume flows; 6 for viscosities. PumpSpeed,
		/// RealGasFactor and Solubility are copied unrounded. Math.Round here uses the .NET default
		/// of rounding midpoints to even.
		/// </summary>
		private static void pInitPumpOutletDataFromEngineOpPoint(MPPEngineOpPoint engineOpPoint, ref MPPPumpOutletData pumpOutletData)
		{
			// round numbers (in order to get Version 5.4.x compatible results)

			pumpOutletData.PumpSpeed = engineOpPoint.PumpSpeed;

			pumpOutletData.Temperature = Math.Round(engineOpPoint.TempOutlet, 2);
			pumpOutletData.PressureAbs = Math.Round(engineOpPoint.PressOutlet, 2);
			// The fraction becomes a percentage before rounding; for example, 0.45678 becomes
			// 45.678 and then 45.7.
			pumpOutletData.GVFPercent = Math.Round(engineOpPoint.GVFOutlet * 100.0, 1);
			
			pumpOutletData.VolFlowOil = Math.Round(engineOpPoint.VolFlowOilOutlet, 5);
			pumpOutletData.VolFlowWater = Math.Round(engineOpPoint.VolFlowWaterOutlet, 5);
			pumpOutletData.DensityOil = Math.Round(engineOpPoint.DensityOilOutlet, 1);
			pumpOutletData.DensityWater = Math.Round(engineOpPoint.DensityWaterOutlet, 1);
			pumpOutletData.DensityGas = Math.Round(engineOpPoint.DensityGasOutlet, 1);
			pumpOutletData.DynViscosityOil = Math.Round(engineOpPoint.DynViscosityOilOutlet, 6);
			pumpOutletData.DynViscosityWater = Math.Round(engineOpPoint.DynViscosityWaterOutlet, 6);
			pumpOutletData.DynViscosityGas = Math.Round(engineOpPoint.DynViscosityGasOutlet, 6);
			
			pumpOutletData.CpOil = Math.Round(engineOpPoint.CpOilOutlet, 1);
			pumpOutletData.CpWater = Math.Round(engineOpPoint.CpWaterOutlet, 1);
			pumpOutletData.CpGas = Math.Round(engineOpPoint.CpGasOutlet, 1);


			// Taken from the inlet fluid properties of the operating point, not from an outlet
			// value.
			pumpOutletData.RealGasFactor = engineOpPoint.InletOpData.FluidProperties.RealGasFactor;
            pumpOutletData.Solubility = engineOpPoint.InletOpData.FluidProperties.Solubility;
			
			pumpOutletData.PressureRise = Math.Round(engineOpPoint.PressRise, 2);
			pumpOutletData.VolFlowLiquid = Math.Round(engineOpPoint.VolFlowLiquidOutlet, 5);
			pumpOutletData.VolFlowGas = Math.Round(engineOpPoint.VolFlowGasOutlet, 5);
			pumpOutletData.VolFlowTotal = Math.Round(engineOpPoint.VolFlowMultiPhaseOutlet, 5);
			pumpOutletData.PowerReqTotal = Math.Round(engineOpPoint.PowerRequiredTotal, 1);
			pumpOutletData.QtQtrMin = Math.Round(engineOpPoint.QtQtrMin, 2);
			pumpOutletData.QtQtrMax = Math.Round(engineOpPoint.QtQtrMax, 2);

			pumpOutletData.ErrorId = ErrId_CalculationOK;
			pumpOutletData.ErrorMessage = "";
		}
		
		/// <summary>
		/// Builds inlet data from the stored design point, rounded with the same decimals as the
		/// output, so it can be passed straight back to CalcOpPoint; returns null for a pump name
		/// that was not added. After a CalcOpPoint call, the design point holds values written from
		/// that call's inlet data. Solubility is not set here and keeps its default of 0, and
		/// IgnoreLimitationCheck stays 0, so the limitation checks run.
		/// </summary>
		public static MPPPumpInletData CreatePumpInletDataFromDesignPoint(string pumpName)
		{
			MPPPerformanceCalculation perfCalc = m_PerfCalcs.FindPerfCalc(pumpName);
			if (perfCalc == null)
			{
				return null;
			}
			
			MPPDesignPoint designPoint = perfCalc.CalcConfig.DesignPoint;
			
			MPPPumpInletData pumpInletData = new MPPPumpInletData
			{
				PumpSpeed = designPoint.PumpSpeed,
				
				Temperature = Math.Round(designPoint.FluidProperties.Temp, 2),
				PressureAbs = Math.Round(designPoint.FluidProperties.Pressure, 2),
				GVFPercent = Math.Round(designPoint.GVFPumpInlet * 100.0, 1),
				
				VolFlowOil = Math.Round(designPoint.VolFlowOilPumpInlet, 5),
				VolFlowWater = Math.Round(designPoint.VolFlowWaterPumpInlet, 5),
				DensityOil = Math.Round(designPoint.FluidProperties.DensityOil, 1),
				DensityWater = Math.Round(designPoint.FluidProperties.DensityWater, 1),
				DensityGas = Math.Round(designPoint.FluidProperties.DensityGas, 1),
				DynViscosityOil = Math.Round(designPoint.FluidProperties.DynViscosityOil, 6),
				DynViscosityWater = Math.Round(designPoint.FluidProperties.DynViscosityWater, 6),
				DynViscosityGas = Math.Round(designPoint.FluidProperties.DynViscosityGas, 6),
				CpOil = Math.Round(designPoint.FluidProperties.CpOil, 1),
				CpWater = Math.Round(designPoint.FluidProperties.CpWater, 1),
				CpGas = Math.Round(designPoint.FluidProperties.CpGas, 1),

				RealGasFactor = designPoint.FluidProperties.RealGasFactor
			};
			
			return pumpInletData;
		}
		
		#endregion
		#region internals Creates: MPPHydraulicSet
		
		/// <summary>
		/// Loads the hydraulic set from a resource embedded in the executing assembly under a fixed
		/// manifest name; GetManifestResourceStream returns null when no resource has that name.
		/// </summary>
		static MPPHydraulicSet pGetMPPHydraulicSet(ErrorInfo errInfo)
		{
			string fileName = "ZennoRen.MPP.MPPCalcAPI.MPPHydraulicSet.xml";
			
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName);   // from current execution assembly
			return MPPHydraulicSet.OpenFromStream(stream, "", errInfo);
		}
		
		#endregion
		#region MPPPumpInfo create

		/// <summary>
		/// Copies the pump name, designation, comment and calculation limitations into a new info
		/// object; PumpInletData and PumpOutletData are left null.
		/// </summary>
		private static MPPPumpInfo pCreatePumpInfo(MPPPerformanceCalculation perfCalc)
		{
			MPPPumpInfo pumpInfo = new MPPPumpInfo
			{
				PumpName = perfCalc.PumpEngine.PumpName,
				DisplayTitle = perfCalc.PumpEngine.GeneralInfo.PumpDesignation,
				MaxVolFlowTotal = perfCalc.CalcConfig.CalcLimitations.MaxVolFlowTotal,
				MaxPressRiseGVF00 = perfCalc.CalcConfig.CalcLimitations.MaxPressRiseGVF00,
				MaxPressRiseGVF50 = perfCalc.CalcConfig.CalcLimitations.MaxPressRiseGVF50,
				MaxPressRiseGVF75 = perfCalc.CalcConfig.CalcLimitations.MaxPressRiseGVF75,
				Description = perfCalc.PumpEngine.GeneralInfo.Comment,
				MinPressAbsPumpInlet = perfCalc.CalcConfig.CalcLimitations.PressPumpInletMin,
				MaxPressAbsPumpInlet = perfCalc.CalcConfig.CalcLimitations.PressPumpInletMax,
				MaxTempPumpInlet = perfCalc.CalcConfig.CalcLimitations.TempPumpInletMax,
				MaxGVFPercentPumpInlet = perfCalc.CalcConfig.CalcLimitations.GVFPercentPumpInletMax,
				MaxDensityGasPumpInlet = perfCalc.CalcConfig.CalcLimitations.DensityGasPumpInletMax,
				MaxDensityOilPumpInlet = perfCalc.CalcConfig.CalcLimitations.DensityOilPumpInletMax,
				MinPumpSpeed = perfCalc.CalcConfig.CalcLimitations.PumpSpeedMin,
				MaxPumpSpeed = perfCalc.CalcConfig.CalcLimitations.PumpSpeedMax,
				MaxPressAbsPumpOutlet = perfCalc.CalcConfig.CalcLimitations.MaxPressPumpOutlet,
				MaxPowerPumpShaft = perfCalc.CalcConfig.CalcLimitations.MaxPowerPumpShaft,
                MinRelativeFlowBEP = perfCalc.CalcConfig.CalcLimitations.MinRelativeFlowBEP,
                MaxRelativeFlowBEP = perfCalc.CalcConfig.CalcLimitations.MaxRelativeFlowBEP
			};
			return pumpInfo;
		}
		
		#endregion
	}
	
	#endregion
	
	#region MPPPumpOutletData
	
	/// <summary>
	/// Result of CalcOpPoint: the fluid's outlet state, the pump results, and ErrorId/ErrorMessage
	/// using the Library error constants. Library fills an instance but never creates one, so the
	/// caller must supply it.
	/// </summary>
	public class MPPPumpOutletData
	{
		private double m_PumpSpeed;
		private double m_Temperature;
		private double m_PressureAbs;
		private double m_GVFPercent;
		private double m_VolFlowOil;
		private double m_VolFlowWater;
        /// <summary>
        /// Starts at 1, not 0 like the other numeric fields, until CalcOpPoint writes it.
        /// </summary>
        private double m_RealGasFactor = 1;                        // [V7.3]
        private double m_DensityOil;
		private double m_DensityWater;
		private double m_DensityGas;
		private double m_DynViscosityOil;
		private double m_DynViscosityWater;
		private double m_DynViscosityGas;
		private double m_CpOil;
		private double m_CpWater;
		private double m_CpGas;
        private double m_Solubility;                              // [V7.3]
        
        private double m_PressureRise;
		private double m_VolFlowLiquid;
		private double m_VolFlowGas;
		private double m_VolFlowTotal;
		private double m_PowerReqTotal;
        private double m_QtQtrMin;
        private double m_QtQtrMax;

		private int m_ErrorId;
		private string m_ErrorMessage = "";

		public double PumpSpeed
		{
			get { return m_PumpSpeed; }
			set { m_PumpSpeed = value; }
		}
		public double Temperature
		{
			get { return m_Temperature; }
			set { m_Temperature = value; }
		}
		public double PressureAbs
		{
			get { return m_PressureAbs; }
			set { m_PressureAbs = value; }
		}
		public double GVFPercent
		{
			get { return m_GVFPercent; }
			set { m_GVFPercent = value; }
		}
		/// <summary>
		/// Converts GVFPercent into the ratio GVF / (100 - GVF). For example, 50 gives 1 and 75
		/// gives 3; 100 or more returns positive infinity instead of dividing by zero or going
		/// negative. Being internal, it can be read only inside this assembly.
		/// </summary>
		internal double GLR
		{
			get
			{
				if (this.GVFPercent >= 100)
				{
					return double.PositiveInfinity;
				}
				else
				{
					return this.GVFPercent / (100.0 - this.GVFPercent);
				}
			}
		}
		public double VolFlowOil
		{
			get { return m_VolFlowOil; }
			set { m_VolFlowOil = value; }
		}
		public double VolFlowWater
		{
			get { return m_VolFlowWater; }
			set { m_VolFlowWater = value; }
		}
		public double DensityOil
		{
			get { return m_DensityOil; }
			set { m_DensityOil = value; }
		}
		public double DensityWater
		{
			get { return m_DensityWater; }
			set { m_DensityWater = value; }
		}
		public double DensityGas
		{
			get { return m_DensityGas; }
			set { m_DensityGas = value; }
		}
		public double DynViscosityOil
		{
			get { return m_DynViscosityOil; }
			set { m_DynViscosityOil = value; }
		}
		public double DynViscosityWater
		{
			get { return m_DynViscosityWater; }
			set { m_DynViscosityWater = value; }
		}
		public double DynViscosityGas
		{
			get { return m_DynViscosityGas; }
			set { m_DynViscosityGas = value; }
		}
		public double CpOil
		{
			get { return m_CpOil; }
			set { m_CpOil = value; }
		}
		public double CpWater
		{
			get { return m_CpWater; }
			set { m_CpWater = value; }
		}
		public double CpGas
		{
			get { return m_CpGas; }
			set { m_CpGas = value; }
		}
        public double RealGasFactor                              // [V7.3]
        {
            get { return m_RealGasFactor; }
            set { m_RealGasFactor = value; }
        }
        public double Solubility                              // [V7.3]
        {
            get { return m_Solubility; }
            set { m_Solubility = value; }
        }

		public double PressureRise
		{
			get { return m_PressureRise; }
			set { m_PressureRise = value; }
		}
		public double VolFlowLiquid
		{
			get { return m_VolFlowLiquid; }
			set { m_VolFlowLiquid = value; }
		}
		public double VolFlowGas
		{
			get { return m_VolFlowGas; }
			set { m_VolFlowGas = value; }
		}
		public double VolFlowTotal
		{
			get { return m_VolFlowTotal; }
			set { m_VolFlowTotal = value; }
		}
		public double PowerReqTotal
		{
			get { return m_PowerReqTotal; }
			set { m_PowerReqTotal = value; }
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

        public int ErrorId
        {
            get { return m_ErrorId; }
            set { m_ErrorId = value; }
        }
        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }
	}
	
	#endregion
	#region MPPPumpInletData
	
	/// <summary>
	/// Input to CalcOpPoint, copied into the pump's design point;
	/// CreatePumpInletDataFromDesignPoint also produces it.
	/// </summary>
	public class MPPPumpInletData
	{
		private double m_PumpSpeed;
		private double m_Temperature;
		private double m_PressureAbs;
		private double m_GVFPercent;
		private double m_VolFlowOil;
		private double m_VolFlowWater;
        private double m_RealGasFactor = 1;                        // [V7.3]
        private double m_DensityOil;
		private double m_DensityWater;
		private double m_DensityGas;
		private double m_DynViscosityOil;
		private double m_DynViscosityWater;
		private double m_DynViscosityGas;
		private double m_CpOil;
		private double m_CpWater;
		private double m_CpGas;
        private double m_Solubility;                              // [V7.3]
		private int m_IgnoreLimitationCheck;
		
		public double PumpSpeed
		{
			get { return m_PumpSpeed; }
			set { m_PumpSpeed = value; }
		}
		public double Temperature
		{
			get { return m_Temperature; }
			set { m_Temperature = value; }
		}
		public double PressureAbs
		{
			get { return m_PressureAbs; }
			set { m_PressureAbs = value; }
		}
		public double GVFPercent
		{
			get { return m_GVFPercent; }
			set { m_GVFPercent = value; }
		}
		/// <summary>
		/// CalcOpPoint passes this to both the design point and the calculation parameters; it uses
		/// the same formula as MPPPumpOutletData.GLR, so GVFPercent 20 gives 20 / 80 = 0.25.
		/// </summary>
		internal double GLR
		{
			get
			{
				if (this.GVFPercent >= 100)
				{
					return double.PositiveInfinity;
				}
				else
				{
					return this.GVFPercent / (100.0 - this.GVFPercent);
				}
			}
		}
		public double VolFlowOil
		{
			get { return m_VolFlowOil; }
			set { m_VolFlowOil = value; }
		}
		public double VolFlowWater
		{
			get { return m_VolFlowWater; }
			set { m_VolFlowWater = value; }
		}
        public double RealGasFactor                              // [V7.3]
        {
            get { return m_RealGasFactor; }
            set { m_RealGasFactor = value; }
        }
        public double DensityOil
		{
			get { return m_DensityOil; }
			set { m_DensityOil = value; }
		}
		public double DensityWater
		{
			get { return m_DensityWater; }
			set { m_DensityWater = value; }
		}
		public double DensityGas
		{
			get { return m_DensityGas; }
			set { m_DensityGas = value; }
		}
		public double DynViscosityOil
		{
			get { return m_DynViscosityOil; }
			set { m_DynViscosityOil = value; }
		}
		public double DynViscosityWater
		{
			get { return m_DynViscosityWater; }
			set { m_DynViscosityWater = value; }
		}
		public double DynViscosityGas
		{
			get { return m_DynViscosityGas; }
			set { m_DynViscosityGas = value; }
		}
		public double CpOil
		{
			get { return m_CpOil; }
			set { m_CpOil = value; }
		}
		public double CpWater
		{
			get { return m_CpWater; }
			set { m_CpWater = value; }
		}
		public double CpGas
		{
			get { return m_CpGas; }
			set { m_CpGas = value; }
		}
        public double Solubility                              // [V7.3]
        {
            get { return m_Solubility; }
            set { m_Solubility = value; }
        }

		/// <summary>
		/// 0 runs both limitation checks in CalcOpPoint; any other value skips them.
		/// </summary>
		public int IgnoreLimitationCheck
		{
			get { return m_IgnoreLimitationCheck; }
			set { m_IgnoreLimitationCheck = value; }
		}
	}
	
	#endregion
	#region MPPPumpInfo
	
	/// <summary>
	/// Describes one pump by its identity and the limitation values that pCreatePumpInfo copies
	/// from its configuration; the limitation setters are internal, so only this assembly can
	/// change them.
	/// </summary>
	public class MPPPumpInfo
	{
		private string m_PumpName = "";
		private string m_DisplayTitle = "";
		private double m_MaxVolFlowTotal = 0.0;
		private double m_MaxPressRiseGVF00 = 0.0;
		private double m_MaxPressRiseGVF50 = 0.0;
		private double m_MaxPressRiseGVF75 = 0.0;
		private string m_Description = "";
		
		private double m_MinPressAbsPumpInlet = 0;
		private double m_MaxPressAbsPumpInlet = 0;
		private double m_MaxTempPumpInlet = 0;
		private double m_MaxGVFPercentPumpInlet = 0;
		private double m_MaxDensityGasPumpInlet = 0;
		private double m_MaxDensityOilPumpInlet = 0;
		private double m_MinPumpSpeed = 0;
		private double m_MaxPumpSpeed = 0;
		
		private double m_MaxPressAbsPumpOutlet = 0;
		private double m_MaxPowerPumpShaft = 0;
		
        /// <summary>
        /// Used only until pCreatePumpInfo overwrites them with the configuration's values.
        /// </summary>
        private double m_MinRelativeFlowBEP = 0.55;
        private double m_MaxRelativeFlowBEP = 1.33;
        
		/// <summary>
		/// Library never sets these; they are left for the caller to attach input and results.
		/// </summary>
		private MPPPumpInletData m_PumpInletData = null;
		private MPPPumpOutletData m_PumpOutletData = null;
		
		public string PumpName
		{
			get { return m_PumpName; }
			set { m_PumpName = value; }
		}
		public string DisplayTitle
		{
			get { return m_DisplayTitle; }
			set { m_DisplayTitle = value; }
		}
		public double MaxVolFlowTotal
		{
			get { return m_MaxVolFlowTotal; }
			set { m_MaxVolFlowTotal = value; }
		}
		public double MaxPressRiseGVF00
		{
			get { return m_MaxPressRiseGVF00; }
			set { m_MaxPressRiseGVF00 = value; }
		}
		public double MaxPressRiseGVF50
		{
			get { return m_MaxPressRiseGVF50; }
			set { m_MaxPressRiseGVF50 = value; }
		}
		public double MaxPressRiseGVF75
		{
			get { return m_MaxPressRiseGVF75; }
			set { m_MaxPressRiseGVF75 = value; }
		}
		public string Description
		{
			get { return m_Description; }
			set { m_Description = value; }
		}
		
		// MppConfig Limitations:
		
		public double MinPressAbsPumpInlet
		{
			get { return m_MinPressAbsPumpInlet; }
			internal set{ m_MinPressAbsPumpInlet = value; }
		}
		public double MaxPressAbsPumpInlet
		{
			get { return m_MaxPressAbsPumpInlet; }
			internal set { m_MaxPressAbsPumpInlet = value; }
		}
		public double MaxTempPumpInlet
		{
			get { return m_MaxTempPumpInlet; }
			internal set { m_MaxTempPumpInlet = value; }
		}
		public double MaxGVFPercentPumpInlet
		{
			get { return m_MaxGVFPercentPumpInlet; }
			internal set { m_MaxGVFPercentPumpInlet = value; }
		}
		public double MaxDensityGasPumpInlet
		{
			get { return m_MaxDensityGasPumpInlet; }
			internal set { m_MaxDensityGasPumpInlet = value; }
		}
		public double MaxDensityOilPumpInlet
		{
			get { return m_MaxDensityOilPumpInlet; }
			internal set { m_MaxDensityOilPumpInlet = value; }
		}
		public double MinPumpSpeed
		{
			get { return m_MinPumpSpeed; }
			internal set { m_MinPumpSpeed = value; }
		}
		public double MaxPumpSpeed
		{
			get { return m_MaxPumpSpeed; }
			internal set { m_MaxPumpSpeed = value; }
		}
		
		public double MaxPressAbsPumpOutlet
		{
			get { return m_MaxPressAbsPumpOutlet; }
			internal set { m_MaxPressAbsPumpOutlet = value; }
		}
		public double MaxPowerPumpShaft
		{
			get { return m_MaxPowerPumpShaft; }
			internal set { m_MaxPowerPumpShaft = value; }
		}

        public double MinRelativeFlowBEP
        {
            get { return m_MinRelativeFlowBEP; }
            internal set { m_MinRelativeFlowBEP = value; }
        }
        public double MaxRelativeFlowBEP
        {
            get { return m_MaxRelativeFlowBEP; }
            internal set { m_MaxRelativeFlowBEP = value; }
        }

		// InputData & ResultData:
		
		public MPPPumpInletData PumpInletData
		{
			get { return m_PumpInletData; }
			set { m_PumpInletData = value; }
		}
		public MPPPumpOutletData PumpOutletData
		{
			get { return m_PumpOutletData; }
			set { m_PumpOutletData = value; }
		}
	}

	#endregion
}
