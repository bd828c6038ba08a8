/*
 * Holds the data of one pump test, read from an INI-style test file, and turns it into pump
 * characteristic settings, curve sets and display values. ReadIniFileData has to run first: it
 * fills the TestInfo and TestUnits caches and the ordered list of test points, and the curve
 * builders, unit lookups and value provider all read that state. CreateAndInitCurveSet builds
 * impellers from TestInfo and then calls the characteristic or suction curve builder chosen by
 * TestType. CompareCurveSetData later checks a curve set against the same points. The object also
 * serves as the value provider for the data tree nodes it creates, and it can be written to and
 * read back from XML.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	/// <summary>
	/// One test data set belongs to at most one parent evaluation. Its number and identity come
	/// from its position in that parent's TestDataSets collection.
	/// </summary>
	internal class PcfTestDataSet : PcfBase, IPcfDataItemValueProvider, IXmlIO
	{
		/// <summary>
		/// GetProviderValueString starts every column data string with this marker, so the consumer
		/// can tell a joined column from a single value.
		/// </summary>
		public const string ColDataID = "{colDataID}";
		
		/// <summary>
		/// Chooses how the file is validated and sorted in ReadIniFileData, which curves
		/// CreateAndInitCurveSet builds, and which branch CompareCurveSetData and
		/// GetProviderValueString take.
		/// </summary>
		private PcfTestType m_TestType;
		private PcfTestEvaluationPUMPTEST m_ParentTestEvaluation;
		private string m_TestDataFileSpec = ""; 
		private string m_CurveSetGuid = "";
		
		/// <summary>
		/// The field initializer uses a case-insensitive comparer, but ReadIniFileData replaces
		/// this cache with one that takes the INI section's comparer. Only FromXml loads into the
		/// instance created here.
		/// </summary>
		private DataCache m_TestInfo = new DataCache("TestInfo", StringComparer.OrdinalIgnoreCase);
		private DataCache m_TestUnits = new DataCache("TestUnits", StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// After ReadIniFileData the points are sorted by RefFlow for a characteristic test, or by
		/// iso flow and NPSH for a suction test. Later methods depend on that order.
		/// </summary>
		private PcfTestDataPointCollection m_TestDataPoints = new PcfTestDataPointCollection();
		
		//-----------------------------------------------------------------------

		public PcfTestDataSet(PcfTestType testType) : base()
		{
			TestType = testType;
		}

		[Persist(IsXmlAttribute = true)]
		public PcfTestType TestType
		{
			get { return m_TestType; }
			set { m_TestType = value; }
		}

		[Persist()]
		public string TestDataFileSpec
		{
			get { return m_TestDataFileSpec; }
			set { m_TestDataFileSpec = value; }
		}

		/// <summary>
		/// Exceptions from path parsing are swallowed. For example, "run1.ini" yields "run1", and
		/// an empty spec yields "UnKnownFileName".
		/// </summary>
		public string TestDataFileNameWithoutExtension
		{
			get {
				string s = "";
				try {
					s = Path.GetFileNameWithoutExtension(TestDataFileSpec);
				}
				catch (Exception) {
					//nothing;
				}
				return (s.Length > 0) ? s : "UnKnownFileName";
			}
		}

		[Persist()]
		public string CurveSetGuid
		{
			get { return m_CurveSetGuid; }
			set { m_CurveSetGuid = value; }
		}

		public DataCache TestInfo
		{
			get { return m_TestInfo; }
		}

		public DataCache TestUnits
		{
			get { return m_TestUnits; }
		}
		
		[PcfDataTreeNode()]
		public PcfTestDataPointCollection TestDataPoints
		{
			get { return m_TestDataPoints; }
		}
		
		public PcfTestEvaluationPUMPTEST ParentTestEvaluation
		{
			get { return m_ParentTestEvaluation; }
			// Only the old parent is updated here: this set is removed from its TestDataSets
			// collection. The new parent's collection is not changed by this setter. Assigning the
			// same parent again returns early, so the set is not removed from its own collection.
			set
			{
				if (ReferenceEquals(m_ParentTestEvaluation, value))
					return;
				
				if (m_ParentTestEvaluation != null)
				{
					m_ParentTestEvaluation.TestDataSets.Remove(this);
				}//if
					
				m_ParentTestEvaluation = value;
			}
		}
		
		/// <summary>
		/// Unlike the ParentTestEvaluation setter, this drops the reference without removing the
		/// set from the old parent's TestDataSets.
		/// </summary>
		public void ClearParent()
		{
			m_ParentTestEvaluation = null;
		}
		
		public int CollectionIndex
		{
			// Returns -1 when there is no parent, or when the parent's collection does not contain
			// this set.
			get { return (m_ParentTestEvaluation != null) ? m_ParentTestEvaluation.TestDataSets.IndexOf(this) : -1; }
		}
		
		public int TestDataSetNo
		{
			// One-based number, so it is 0 without a parent. ObjectName then reads "PUMPTEST
			// TestDataSet 0", and GetObjectIdentity passes -1.
			get { return CollectionIndex + 1; }
		}
		
		//------------------------------------------------------------
		
		public string MkTestPointName(int testPointNumber)
		{
			return string.Format("TestPoint{0}", testPointNumber);
		}
		
		/// <summary>
		/// Parses the number after the "TestPoint" prefix of each point name and returns the
		/// largest. For example, points TestPoint1 and TestPoint7 give 7, and an empty list gives
		/// 0. The number is not taken from the list position, because ReadIniFileData allows gaps
		/// and sorts the points.
		/// </summary>
		public int GetLastTestDataPointNumber()
		{
			if (TestDataPoints.Count == 0)
				return 0;

			int maxN = 0;
			foreach (PcfTestDataPoint testDataPoint in TestDataPoints)
			{
				int n = ConvLib.StringToInt32(GenLib.TrimStringStart(testDataPoint.TestPointName, "TestPoint"));
				
				if (n > maxN)
					maxN = n;
			} //foreach
			
			return maxN;
		}

		public override string ToString()
		{
			return ObjectName;
		}
		
		//------------------------------------------------------------
		
		public bool ReadIniFileData(string iniFileSpec, float isoFlowTolerance, ErrorInfo errInfo)
		{
			// Validates step by step and returns false with a message at the first failure.
			// TestInfo and TestUnits are replaced before the later checks run, so a failed read
			// can leave the caches new while TestDataPoints is cleared or only partly checked.
			// isoFlowTolerance is used only for sorting a suction test.
			try
			{
				IniFileReader iniFileReader = new IniFileReader(iniFileSpec);
				string key;
				
				key = "TestInfo";
				if (!iniFileReader.Sections.Contains(key))
				{
					if (errInfo != null)
						errInfo.AddMessage("Cannot find section '{0}' in file<NL>{1}.", key, iniFileSpec);
					
					return false;
				}
				else
				{
					// TestInfo keys keep their own type suffixes, so "REF_SPEED!" becomes key
					// "REF_SPEED" with a Double type code. The required-key check below looks up
					// the stripped names.
					m_TestInfo = pCreateDataCacheFromIniSection(iniFileReader.Sections[key], TypeCode.Empty);
					
					string[] testInfoKeys = new string[] { "REF_SPEED", "REF_GRAVITY", "REF_DENSITY", "REF_ZST", "REF_D2FIRST" };
					StringBuilder sb = new StringBuilder(80);
					foreach (string infoKey in testInfoKeys)
					{
						// Later code reads these entries in mixed case, such as "Ref_Speed". That
						// works only if the section's comparer, which the new cache keeps, ignores
						// case.
						if (! m_TestInfo.DataCacheItems.Contains(infoKey))
							sb.AppendFormat("{0}<NL>", infoKey);
					}//foreach
					
					if (sb.Length > 0)
					{
						if (errInfo != null)
							errInfo.AddMessage("The following required entries are missing in section {0}:<NL>{1}", key, sb.ToString());
						
						return false;
					}
				}

				
				key = "PTUnits";
				if (!iniFileReader.Sections.Contains(key))
				{
					if (errInfo != null)
						errInfo.AddMessage("Cannot find section '{0}' in file<NL>{1}.", key, iniFileSpec);
					
					return false;
				}
				else
				{
					// Every unit entry is forced to String, because its value is a comma-separated
					// unit definition parsed later by pGetUnitDefinition, not a number.
					m_TestUnits = pCreateDataCacheFromIniSection(iniFileReader.Sections[key], TypeCode.String);
				}


				// Clearing first means the collection holds only points from this file.
				TestDataPoints.Clear();
				
				// Sections TestPoint1 to TestPoint100 are probed. Missing numbers are skipped, so
				// TestPoint1, TestPoint3 and TestPoint4 give three points in that order. Sections
				// numbered above 100 are never read.
				for (int i = 1; i <= 100; ++i)
				{
					key = MkTestPointName(i);
					if (iniFileReader.Sections.Contains(key))
					{
						DataCache dataCache = pCreateDataCacheFromIniSection(iniFileReader.Sections[key], TypeCode.Empty);
						TestDataPoints.Add(new PcfTestDataPoint(key, dataCache));
					}//if (a TestPoint section exists)
				}//for
				
				if (TestDataPoints.Count == 0)
				{
					if (errInfo != null)
						errInfo.AddMessage("Cannot find any section 'TestPointX' (X = 1...100) in file<NL>{0}.", iniFileSpec);
					
					return false;
				}
				else
				{
					// test point data are all available

					string[] cacheKeys = new string[] { "REF_FLOW", "REF_HEAD", "REF_ETACORR", "REF_NPSH", "REF_POWERCORR" };
					StringBuilder sb = new StringBuilder(80);
					
					foreach (string cacheKey in cacheKeys)
					{
						// Only the first point's columns are checked for the required entries.
						// Later points are assumed to have the same columns, which
						// CreateDataTreeNode also relies on when it lists column items.
						if (! TestDataPoints[0].TestPointData.DataCacheItems.Contains(cacheKey))
							sb.AppendFormat("{0}<NL>", cacheKey);
					}//foreach
					
					if (sb.Length > 0)
					{
						if (errInfo != null)
							errInfo.AddMessage("The following required entries are missing in sections TestPoint1...TestPoint{0}:<NL>{1}", TestDataPoints.Count, sb.ToString());
						
						return false;
					}
				}//if

				
				foreach (PcfTestDataPoint testDataPoint in TestDataPoints)
				{
					// Rewrites a numeric TIME as three two-digit fields. The whole multiples of
					// 60, the remainder below 60, and the fraction times 60 are joined with
					// colons. For example, 125.5 gives floor(2.09)=2, floor(5.5)=5 and 0.5*60=30,
					// so the result is "02:05:30".
					if (testDataPoint.TestPointData.DataCacheItems.Contains("TIME"))
					{
						DataCacheItem dataCacheItem = testDataPoint.TestPointData.DataCacheItems["TIME"];
						
						double d = ConvLib.StringToDouble(dataCacheItem.ItemValue);
						
						dataCacheItem.ItemValue = string.Format("{0}:{1}:{2}",
						                                        (Math.Floor(d / 60d)).ToString("00"),
						                                        (Math.Floor(d % 60d)).ToString("00"),
						                                        ((d - Math.Truncate(d))*60d).ToString("00"));
						// The type code changes to String because the value is no longer a number.
						dataCacheItem.TypeCode = TypeCode.String;
					}//if
				}//foreach
				
				
				if (TestType == PcfTestType.CharacteristicTest)
				{
					// Sorting by RefFlow puts equal flows next to each other, so comparing each
					// point with its predecessor finds every duplicate. The same ascending order
					// is needed later by pCalcRefQe00 and by the head and power curves. For
					// example, flows 10, 20, 20 report the two points that have 20.
					TestDataPoints.Sort_ByRefFlow();
					
					StringBuilder sb = new StringBuilder(80);
					PcfTestDataPoint testDataPoint1 = TestDataPoints[0];
					for(int i=1; i<TestDataPoints.Count; ++i)
					{
						// Flows are compared for exact equality, so values that differ only
						// slightly are not reported.
						if (testDataPoint1.RefFlow == TestDataPoints[i].RefFlow)
						{
							sb.AppendFormat("{0}  and  {1}:  Ref_Flow = {2}<NL>",
							                testDataPoint1.TestPointName,  TestDataPoints[i].TestPointName,  testDataPoint1.RefFlow);
						}//if
						testDataPoint1 = TestDataPoints[i];
					}//for
					
					if (sb.Length > 0)
					{
						if (errInfo != null)
							errInfo.AddMessage("The following TestPoints have duplicate data for Ref_Flow:<NL><NL>{0}<NL>Please correct the data in file<NL>{1}<NL>and retry the operation.",
							                   sb.ToString(), iniFileSpec);
						
						return false;
					}
				}//if (TestType == CharacteristicTest)
				
				if (TestType == PcfTestType.SuctionTest)
				{
					// CreatePumpCurves_SuctionTest groups consecutive points into curves, so it
					// depends on this sort by iso flow and then NPSH.
					TestDataPoints.Sort_ByRefIsoFlowNpsh(isoFlowTolerance);
				}//if (TestType == SuctionTest)
			}
			catch (Exception exc)
			{
				if (errInfo != null)
					errInfo.AddMessage("The following problem occurred while processing file<NL>{0}<NL><NL>{1}", iniFileSpec, exc.Message);
				
				return false;
			}
			
			return true;
		}//del

		/// <summary>
		/// Builds a cache with the same key and comparer as the section and adds the section's
		/// items to it. When a key ends in a type suffix recognized by GetTypeCode, the suffix is
		/// removed. The item then gets the suffix's type, or fixedTypeCode when that is not Empty.
		/// For example, "REF_ZST%" becomes "REF_ZST" with Int32, or with String when the fixed code
		/// is String. Keys without a suffix keep their name and get String.
		/// </summary>
		private DataCache pCreateDataCacheFromIniSection(DataCache iniSection, TypeCode fixedTypeCode)
		{
			DataCache dataCache = new DataCache(iniSection.CacheKey, iniSection.DataCacheItems.Comparer);
			
			for (int i=0; i<iniSection.DataCacheItems.Count; ++i)
			{
				DataCacheItem itemIn = iniSection.DataCacheItems[i];
				TypeCode typeCode = GetTypeCode(itemIn.Key);
				
				if (typeCode != TypeCode.Empty)
				{
					itemIn.Key = itemIn.Key.Substring(0, itemIn.Key.Length - 1);
					itemIn.TypeCode = (fixedTypeCode == TypeCode.Empty) ?  typeCode : fixedTypeCode;
				}
				else
				{
					itemIn.TypeCode = TypeCode.String;
				}
				
				dataCache.DataCacheItems.Add(itemIn);
			}
			
			return dataCache;
		}
		
		//------------------------------------------------------------
		
		public bool InitPumpCharFromTestData(PcfPumpCharacteristic pumpChar, PcfDataAuthority dataAuthority, ErrorInfo errInfo)
		{
			// Fills the characteristic's identity, fluid and unit settings from TestInfo. Any
			// exception is reported through errInfo and gives false. Settings assigned before the
			// failing step stay in place.
			try
			{
				pumpChar.RevisionNumber = -1;
				pumpChar.RevisionControlMode = PcfRevisionControlMode.None;
				pumpChar.HydraulicKey.HydraulicCategory = PcfPumpHydraulicCategory.TPC;
				pumpChar.HydraulicKey.TestNumber = TestInfo.GetVal("TestNo", "unknown");
				pumpChar.HydraulicKey.TestType = TestType;
				pumpChar.HydraulicKey.DataAuthority = dataAuthority;
				// The title and the first issue date use the current local time. Calling this
				// twice gives different values.
				pumpChar.GeneralInfo.DisplayTitle = string.Format("Evaluation of '{0}' ( {1} )", TestDataFileNameWithoutExtension, ConvLib.DateTimeToANSIString(DateTime.Now));
				pumpChar.GeneralInfo.FirstIssueDate = ConvLib.DateTimeToANSIString(DateTime.Now);
				pumpChar.GeneralInfo.FirstEditorName = TestInfo.GetVal("TestEngineer", "unknown");
				
				PcfFluidProperties fluidProperties = GetFluidPropertiesFromTestData();
				pumpChar.FluidPropertiesPumpInlet.FluidType = fluidProperties.FluidType;
				pumpChar.FluidPropertiesPumpInlet.Pressure = fluidProperties.Pressure;
				pumpChar.FluidPropertiesPumpInlet.Temperature = fluidProperties.Temperature;
				pumpChar.FluidPropertiesPumpInlet.Density = fluidProperties.Density;
				pumpChar.FluidPropertiesPumpInlet.KinViscosity = fluidProperties.KinViscosity;
				pumpChar.FluidPropertiesPumpInlet.VaporPressure = fluidProperties.VaporPressure;
				pumpChar.FluidPropertiesPumpInlet.Gravity = fluidProperties.Gravity;
				
				// Gives the characteristic the units written in the test file.
				// GetUnitConfigFromTestData throws when a required column has no suitable unit,
				// and the catch below turns that into false.
				pumpChar.UnitConfigPumpChar.MapUnitConfig(GetUnitConfigFromTestData(), null);
				
				pumpChar.CalculationRules.DefaultCurveTrimming.TrimMethod = PcfTrimMethod.PUHQ;

				return true;
			}
			catch (Exception exc)
			{
				if (errInfo != null)
					errInfo.AddException(exc);
			}
			
			return false;
		}//def
		
		//------------------------------------------------------------
		
		public PcfPumpCurveSet CreateAndInitCurveSet(PcfPumpCharacteristic pumpChar, ErrorInfo errInfo)
		{
			// Returns null when the first impeller diameter is missing or not positive, or when
			// the curve builder fails. CurveSetGuid is recorded only on success. For a test type
			// other than characteristic or suction, the set is returned with impellers but no
			// curves.
			PcfPumpCurveSet curveSet = new PcfPumpCurveSet(PcfPumpCurveSetType.SourcePumpCurveSet, pumpChar);
			curveSet.NonDimReference = PcfNonDimReference.D2;
			curveSet.PumpSpeed = TestInfo.GetVal("Ref_Speed", 0d);
			curveSet.StageNumber = TestInfo.GetVal("Ref_Zst", 0);
			
			// A missing or zero stage count is stored as 1.
			if (curveSet.StageNumber == 0)
			{
				curveSet.StageNumber = 1;
			}
			
			curveSet.Description = MkCurveSetDescription();
			
			// REF_D2FIRST is one of the keys required by ReadIniFileData, but it can still be 0 or
			// negative, so it is checked here.
			double d2first = TestInfo.GetVal("Ref_D2first", 0d);
			
			if (d2first <= 0d)
			{
				if (errInfo != null)
					errInfo.AddMessage("Cannot find valid data for first impeller (Ref_D2first is 0 or not available)");

				return null;
			}

			UnitSign unitSignDimension = pumpChar.UnitConfigPumpChar.UnitSettingDimension.Unit.UnitSign;
			PcfPumpImpeller impeller;

			
			impeller = new PcfPumpImpeller(unitSignDimension);
			impeller.Description = TestInfo.GetVal("FirstImp", "");

			impeller.BladePitchAngle = 0;
			impeller.D2Full = d2first;
			impeller.D2Exec = d2first;
			impeller.D2aExec = impeller.D2Exec;
			impeller.D2iExec = impeller.D2Exec;
			impeller.D1 = TestInfo.GetVal("Ref_D1first", 0f);
			impeller.D0 = TestInfo.GetVal("Ref_D0first", 0f);
			impeller.B2 = TestInfo.GetVal("Ref_B2first", 0f);
			impeller.VaneNumber = TestInfo.GetVal("Ref_Z2first", 0);
			impeller.VaneAngleOutlet = 0;
			impeller.VaneProfileShapeOutlet = PcfPumpVaneProfileShape.None;
			// Only the value 2 selects double flow. A missing entry defaults to 1, which means
			// single flow.
			impeller.ImpellerStream = (TestInfo.GetVal("Ref_FlowNoFirst", 1) == 2) ? PcfPumpImpellerStream.DoubleFlow : PcfPumpImpellerStream.SingleFlow;
			impeller.ImpellerDesign = PcfPumpImpellerDesign.Radial;
			impeller.HasBalancingHoles = false;
			impeller.IsOpen = false;
			
			curveSet.PumpImpellers.Add(impeller);

			// The second impeller is added only when a positive normal diameter is present.
			// Otherwise the set has just the first impeller.
			double d2norm = TestInfo.GetVal("Ref_D2Norm", 0f);
			
			if (d2norm > 0d)
			{
				impeller = new PcfPumpImpeller(unitSignDimension);
				impeller.Description = TestInfo.GetVal("NormalImp", "");
	
				impeller.BladePitchAngle = 0;
				impeller.D2Full = d2norm;
				impeller.D2Exec = d2norm;
				impeller.D2aExec = impeller.D2Exec;
				impeller.D2iExec = impeller.D2Exec;
				impeller.D1 = TestInfo.GetVal("Ref_D1Norm", 0f);
				impeller.D0 = TestInfo.GetVal("Ref_D0Norm", 0f);
				impeller.B2 = TestInfo.GetVal("Ref_B2Norm", 0f);
				impeller.VaneNumber = TestInfo.GetVal("Ref_Z2Norm", 0);
				impeller.VaneAngleOutlet = 0;
				impeller.VaneProfileShapeOutlet = PcfPumpVaneProfileShape.None;
				impeller.ImpellerStream = (TestInfo.GetVal("Ref_FlowNoNorm", 1) == 2) ? PcfPumpImpellerStream.DoubleFlow : PcfPumpImpellerStream.SingleFlow;
				impeller.ImpellerDesign = PcfPumpImpellerDesign.Radial;
				impeller.HasBalancingHoles = false;
				impeller.IsOpen = false;
				
				curveSet.PumpImpellers.Add(impeller);
			}//if
			
			
			if (TestType == PcfTestType.CharacteristicTest)
			{
				if (! CreatePumpCurves_CharacteristicTest(curveSet, errInfo))
					return null;

				curveSet.DisplayTitle = curveSet.MkDefaultDisplayTitle(pumpChar);
			}
			else if (TestType == PcfTestType.SuctionTest)
			{
				if (! CreatePumpCurves_SuctionTest(pumpChar, curveSet, errInfo))
					return null;

				curveSet.DisplayTitle = curveSet.MkDefaultDisplayTitle(pumpChar);
			}
			
			CurveSetGuid = curveSet.ObjectGuid;
            return curveSet;
		}//def
		
		//------------------------------------------------------------
		
		internal bool CreatePumpCurves_CharacteristicTest(PcfPumpCurveSet curveSet, ErrorInfo errInfo)
		{
			// Head and power curves use the test points in their current order, which
			// ReadIniFileData has sorted by RefFlow. A failed fit stops the method before the Eta
			// curve is created, but the curves already added stay in the set.
			UnitConfig uc = curveSet.ParentPumpChar.UnitConfigPumpChar;
			PcfPumpCurve headCurve;
			PcfPumpCurve powerCurve;

			// 1. Create Q-H and Q-P curves from BasePoints
			
			headCurve = new PcfPumpCurve(PcfPumpCurveType.Head, PcfPumpDataOrigin.BasePoints, uc.UnitSettingPumpFlow, uc.UnitSettingPumpHead);
			curveSet.PumpCurves.Add(headCurve);
			
			powerCurve = new PcfPumpCurve(PcfPumpCurveType.Power, PcfPumpDataOrigin.BasePoints, uc.UnitSettingPumpFlow, uc.UnitSettingPumpPower);
			curveSet.PumpCurves.Add(powerCurve);

			foreach (PcfTestDataPoint testDataPoint in TestDataPoints)
			{
				headCurve.XYCurve.AddCurvePoint(testDataPoint.RefFlow, testDataPoint.RefHead);
				powerCurve.XYCurve.AddCurvePoint(testDataPoint.RefFlow, testDataPoint.RefPowerCorr);
			}//for
			
			if (! PcfPumpCurveCalculator.DoAutoCurveFitting(headCurve, errInfo))
				return false;
			
			if (! PcfPumpCurveCalculator.DoAutoCurveFitting(powerCurve, errInfo))
				return false;


			// 2. Create Q-ETA curves from BasePoints

			PcfPumpCurve etaCurve;
			
			// The Eta curve is derived from the fitted head and power curves, so it can only be
			// created after both fits have succeeded.
			etaCurve = curveSet.CreateAndAddDependentPumpCurve(PcfPumpCurveType.Eta, 0, 100, errInfo);
			if (etaCurve == null)
			{
				if (errInfo != null)
					errInfo.AddMessage("Creating dependent Eta pump curve failed.");

				return false;
			}
			
			double flowBEP = 0d;
			// When no best efficiency flow can be found, the BEP points, P0/P00 and Ref_Qe00 are
			// skipped, and the method still returns true.
			if (curveSet.CalcFlowBEPfromEtaCurve(true, ref flowBEP))
			{
				// create BEP, BHF and BHB point COLLECTIONS 
				
				curveSet.CreateAllBEPSpecificPoints(flowBEP, true);
				
				
				// calculate P0 and P00
				curveSet.InitP0P00();				
				
				
				// create RefQe00 test point data item
				
				double refQe00 = 0d;
				double qeQ00 = 0d;
				// Needs the RefFlow-sorted points and the PumpFlow unit of the curve set. If
				// Ref_QE has no PumpFlow unit, this throws, and nothing in this method catches the
				// exception.
				pCalcRefQe00(flowBEP, uc.UnitSettingPumpFlow, out refQe00, out qeQ00);
				curveSet.QeQ00 = qeQ00;

				// The result is also added to TestInfo, so CreateDataTreeNode and
				// GetProviderValueString show Ref_Qe00 like a value read from the file.
				DataCacheItem cachItem_Ref_Qe00 = new DataCacheItem("Ref_Qe00", refQe00.ToString(), TypeCode.Single, TestInfo.ValueSep);
				TestInfo.DataCacheItems.Add(cachItem_Ref_Qe00);
				
				// The unit entry is copied only when TestUnits has an optional Ref_QE entry.
				if (TestUnits.DataCacheItems.Contains("Ref_QE"))
				{
					DataCacheItem cachItem_Ref_QE = TestUnits.DataCacheItems["Ref_QE"];
					DataCacheItem cachItem_Ref_Qe00_Unit = new DataCacheItem("Ref_Qe00", cachItem_Ref_QE.ItemValue, cachItem_Ref_QE.TypeCode, TestUnits.ValueSep);
					TestUnits.DataCacheItems.Add(cachItem_Ref_Qe00_Unit);
				}//if
			}//if
			
			// Curves were added in creation order. This sort restores the order the curve set
			// defines.
			curveSet.PumpCurves.Sort_ByOrderNo();
			return true;
		}//def
		
		//------------------------------------------------------------
		
		public bool CreatePumpCurves_SuctionTest(PcfPumpCharacteristic pumpChar, PcfPumpCurveSet curveSet, ErrorInfo errInfo)
		{
			// Existing curves are cleared, so each call rebuilds the IsoNpsh curves only from the
			// current points.
			UnitConfig uc = curveSet.ParentPumpChar.UnitConfigPumpChar;
			curveSet.PumpCurves.Clear();

			// Create IsoNpsh curves from BasePoints
			
			// CAUTION:  TestDataPoints must be sorted ascending by IsoQ and Npsh !!!
			
			PcfPumpCurve isoNpshCurve = null;
			// Starting at -1 makes the first point open a curve, as long as its iso flow is not
			// exactly -1.
			double currIsoFlow = -1;
			foreach (PcfTestDataPoint testDataPoint in TestDataPoints)
			{
				// A new curve starts whenever RefIsoFlow differs exactly from the previous point's
				// value. Iso flows 50, 50, 80 therefore give two curves holding two points and one
				// point. Each curve plots NPSH on x and head on y.
				if (currIsoFlow != testDataPoint.RefIsoFlow)
				{
					currIsoFlow = testDataPoint.RefIsoFlow;
					isoNpshCurve = new PcfPumpCurve(PcfPumpCurveType.IsoNpsh, PcfPumpDataOrigin.BasePoints, uc.UnitSettingPumpNpsh, uc.UnitSettingPumpHead);
					isoNpshCurve.IsoNpsh_IsoFlow = testDataPoint.RefIsoFlow;
					isoNpshCurve.IsoNpsh_IsoFlowUnitSettingString = uc.UnitSettingPumpFlow.UnitSettingString;
					
					curveSet.PumpCurves.Add(isoNpshCurve);
				}

				isoNpshCurve.XYCurve.AddCurvePoint(testDataPoint.RefNpsh, testDataPoint.RefHead);
			}//foreach
			
			
			// Zero curves means there were no test points, which is reported as an error.
			if (curveSet.PumpCurves.Count > 0)
			{
				if (! PcfTestEvaluation.InitIsoNpshCurveFitting(pumpChar, curveSet, errInfo))
					return false;

				curveSet.PumpCurves.Sort_ByOrderNo();
				return true;
			}
			else
			{
				if (errInfo != null)
					errInfo.AddError("Could not create IsoNpsh curves from Suction Test data points.");
			}
			
			return false;
		}//def
		
		
		/// <summary>
		/// Interpolates the Ref_QE column linearly at the best efficiency flow. It takes the first
		/// point whose RefFlow is at least flowBEP and the point before it, so the points must be
		/// sorted by flow. For example, flows 80 and 120 with QE 5 and 7, at a BEP of 100, give 5 +
		/// (2/40)*20 = 6.
		/// </summary>
		private void pCalcRefQe00(double flowBEP, UnitSetting unitSettingPumpFlow, out double refQe00, out double qeQ00)
		{
			refQe00 = 0;
			qeQ00 = 0;
			
			if (TestDataPoints.Count > 0)
			{
				if (TestDataPoints[0].TestPointData.DataCacheItems.Contains("Ref_QE"))
				{
					if (flowBEP > 0)
					{
						UnitSetting unitSettingTestQE = pGetUnitGroupTestUnitSetting(UnitGroupName.PumpFlow, "Ref_QE");
						// Converts the test file's Ref_QE unit to the curve set's flow unit. With
						// equal base factors it is 1, so the example above gives qeQ00 = 6/100 =
						// 0.06.
						double factor_TestUnit_To_SystemBaseUnit = unitSettingTestQE.BaseUnitFact / unitSettingPumpFlow.BaseUnitFact;
						
						for (int i=0; i<TestDataPoints.Count; ++i)
						{
							// If the first point already reaches flowBEP, its QE is taken
							// directly. If no point reaches flowBEP, both outputs stay 0.
							if (TestDataPoints[i].RefFlow >= flowBEP)
							{
								if (i > 0)
								{
									double x1 = TestDataPoints[i-1].RefFlow;
									double x2 = TestDataPoints[i].RefFlow;
									double y1 = TestDataPoints[i-1].RefQE;
									double y2 = TestDataPoints[i].RefQE;
									
									// Two points with equal flow would divide by zero, so the
									// upper point's QE is used instead.
									if (x2 - x1 != 0) 
									{
										refQe00 = ((y2-y1) / (x2-x1) * (flowBEP - x1)) + y1;
									}
									else
									{
										refQe00 = TestDataPoints[i].RefQE;
									}//if
								}
								else
								{
									refQe00 = TestDataPoints[i].RefQE;
								}//if
								
								qeQ00 = refQe00 / (flowBEP  * factor_TestUnit_To_SystemBaseUnit);
								break;
							}//if
						}//for
					}//if
				}//if
			}//if
			
		}//def
		
		//------------------------------------------------------------
		
		public bool CompareCurveSetData(PcfPumpCurveSet curveSet)
		{
			// Returns true only when the curve set's point curves contain the test points within
			// 0.001 on both axes. Curve sets of any other type, or sets that have no matching
			// curve, give false.
			UnitConfig uc = GetUnitConfigFromTestData();
			double factPumpFlow = 1;
			double factPumpHead = 1;
			
			if (TestType == PcfTestType.CharacteristicTest)
			{
				XYCurve xyCurveHead = null;
				
				if (curveSet.CurveSetType == PcfPumpCurveSetType.SourcePumpCurveSet)
				{
					xyCurveHead = curveSet.FindXYCurve(PcfPumpCurveType.Head, PcfPumpDataOrigin.BasePoints, FormatStyle.PointSymbolCurve);
					factPumpFlow = 1;
					factPumpHead = 1;
				}
				else if (curveSet.CurveSetType == PcfPumpCurveSetType.CalculatedPumpCurveSet)
				{
					xyCurveHead = curveSet.FindXYCurve(PcfPumpCurveType.Head, PcfPumpDataOrigin.Calculated, FormatStyle.PointSymbolCurve);
					// Source sets are compared directly. A calculated set's points are compared
					// after dividing the file values by the base factors of the units the file
					// uses.
					factPumpFlow = uc.GetActiveUnit(UnitGroupName.PumpFlow).BaseUnitFact;
					factPumpHead = uc.GetActiveUnit(UnitGroupName.PumpHead).BaseUnitFact;
				}
					
				if (xyCurveHead != null) 
				{
					int foundCount = 0;
					
					foreach (PcfTestDataPoint testDataPoint in TestDataPoints)
					{
						// Points with a negative flow are skipped. The result is true when at most
						// one point was skipped, so 10 points with one negative flow pass, and two
						// negative flows fail.
						if (testDataPoint.RefFlow >= 0)
						{
							if (! xyCurveHead.FindCurvePoint((testDataPoint.RefFlow / factPumpFlow), 0.001d,  (testDataPoint.RefHead / factPumpHead), 0.001d))
							{
								return false;
							}//if
							
							++foundCount;
						}//if
					}//fore
					
					return (TestDataPoints.Count - foundCount) <= 1;
				}
				
			}
			else if (TestType == PcfTestType.SuctionTest)
			{
				List<XYCurve> isoNpshCurves = new List<XYCurve>();
				
				if (curveSet.CurveSetType == PcfPumpCurveSetType.SourcePumpCurveSet)
				{
					isoNpshCurves = curveSet.FindXYCurves(PcfPumpDataOrigin.BasePoints, FormatStyle.PointSymbolCurve, PcfPumpCurveType.IsoNpsh);
					factPumpFlow = 1;
					factPumpHead = 1;
				}
				else if (curveSet.CurveSetType == PcfPumpCurveSetType.CalculatedPumpCurveSet)
				{
					isoNpshCurves = curveSet.FindXYCurves(PcfPumpDataOrigin.Calculated, FormatStyle.PointSymbolCurve, PcfPumpCurveType.IsoNpsh);
					// The divisor for the x value uses the NPSH unit, because IsoNpsh curves plot
					// NPSH on x.
					factPumpFlow = uc.GetActiveUnit(UnitGroupName.PumpNpsh).BaseUnitFact;
					factPumpHead = uc.GetActiveUnit(UnitGroupName.PumpHead).BaseUnitFact;
				}
					
				if (isoNpshCurves.Count > 0) 
				{
					// Each point must lie on at least one IsoNpsh curve. Negative values are not
					// skipped here, and an empty point list gives true.
					foreach (PcfTestDataPoint testDataPoint in TestDataPoints)
					{
						// in the IsoNpsh curves, find the one that contains the point and return the result
						
						bool pointFound = false;
						foreach (XYCurve isoNpshCurve in isoNpshCurves)
						{
                            if (isoNpshCurve.FindCurvePoint((testDataPoint.RefNpsh / factPumpFlow), 0.001, (testDataPoint.RefHead / factPumpHead), 0.001))
                            {
								pointFound = true;
								break;
							}//if
						}//fore
						
						if (! pointFound)
							return false;
					}//fore
					
					return true;
				}
			}

			return false;
		}//def
		
		//------------------------------------------------------------
		
		public PcfFluidProperties GetFluidPropertiesFromTestData()
		{
			// Always describes water at pressure 1. Temperature, density and gravity come from
			// TestInfo, with defaults of 20, 998.3 and 9.81 when an entry is missing. Viscosity
			// and vapor pressure are calculated from the pressure and temperature.
			PcfFluidProperties fluidProperties = new PcfFluidProperties();
			
			fluidProperties.FluidType = PcfFluidType.Water;
			fluidProperties.Pressure = 1d;
			fluidProperties.Temperature = TestInfo.GetVal("Ref_Temperature", 20d);
			fluidProperties.Density = TestInfo.GetVal("Ref_Density", 998.3d);
			fluidProperties.KinViscosity = PcfFluidPropertyCalcIAPWS.GetKinViscosityWaterIAPWS(fluidProperties.Pressure, fluidProperties.Temperature);
			fluidProperties.VaporPressure = PcfFluidPropertyCalcIAPWS.GetSatPressureWaterIAPWS(fluidProperties.Temperature);
			fluidProperties.Gravity = TestInfo.GetVal("Ref_Gravity", 9.81d);
            return fluidProperties;
        }//def
		
		public UnitConfig GetUnitConfigFromTestData()
		{
			// Starts from the base configuration and applies every unit the test file lists. It
			// then forces the flow, head, efficiency, NPSH and power units to match their columns,
			// and sets fluid pressure to bar. Each of those five lookups throws PcfPumpException
			// when the column has no unit of the matching group.
			UnitConfig uc = PcfSystem.GetBaseUnitConfigPerfCalc();
			
			pMapTestUnitSettings(uc);
			uc.SetActiveUnit(pGetUnitGroupTestUnitSetting(UnitGroupName.PumpFlow, "Ref_Flow"));
			uc.SetActiveUnit(pGetUnitGroupTestUnitSetting(UnitGroupName.PumpHead, "Ref_Head"));
			uc.SetActiveUnit(pGetUnitGroupTestUnitSetting(UnitGroupName.PumpEfficiency, "Ref_EtaCorr"));
			uc.SetActiveUnit(pGetUnitGroupTestUnitSetting(UnitGroupName.PumpNpsh, "Ref_Npsh"));
			uc.SetActiveUnit(pGetUnitGroupTestUnitSetting(UnitGroupName.PumpPower, "Ref_PowerCorr"));
			uc.SetActiveUnit(UnitGroupName.FluidPressure, UnitClassName.Pressure, UnitSign.bar);
			
			return uc;
		}//def
		
		private void pMapTestUnitSettings(UnitConfig unitConfig)
		{
			// GetTestUnitSetting needs ref arguments, but the flags are not used by this mapping.
			bool dummyAllowUnitChange = false;
			bool dummyAllowUnitRound = false;
			List<UnitGroupName> mappedUnitGroupNames = new List<UnitGroupName>();
			foreach (DataCacheItem item in TestUnits.DataCacheItems)
			{
				UnitSetting testUnitSetting = GetTestUnitSetting(item.ItemKey, ref dummyAllowUnitChange, ref dummyAllowUnitRound);
				if (unitConfig.IsUnitSettingSupported(testUnitSetting))
				{
					// The first entry for a unit group, in TestUnits order, sets that group's
					// active unit. Later entries for the same group are ignored.
					if (! mappedUnitGroupNames.Contains(testUnitSetting.UnitGroupName))
					{
						mappedUnitGroupNames.Add(testUnitSetting.UnitGroupName);
						unitConfig.SetActiveUnit(testUnitSetting.UnitGroupName, testUnitSetting.UnitClassName, testUnitSetting.UnitSign);
					}
				}//if
			}//foreach
		}//def
		
		//-----------------------------------------------------------------------
		
		private UnitSetting pGetUnitGroupTestUnitSetting(UnitGroupName requiredUnitGroupName, string valueName)
		{
			bool allowUnitChange = false;
			bool allowUnitRound = false;
			// Throws when the entry is missing, cannot be parsed, or belongs to a different unit
			// group. For example, a Ref_Flow entry whose definition gives the head group is
			// rejected. An unknown unit within the right group falls back to the group's base
			// unit.
			UnitSetting unitSetting_In_TestFile = GetTestUnitSetting(valueName, ref allowUnitChange, ref allowUnitRound);

			if (unitSetting_In_TestFile == null  ||  (! UnitGroupName.IsEqual(requiredUnitGroupName, unitSetting_In_TestFile.UnitGroupName)))
				throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "valueName = '{0}' has no unit definition for UnitGroup = '{1}'.",
										   valueName, requiredUnitGroupName));
			
			UnitGroup unitGroup = unitSetting_In_TestFile.UnitGroup;
			if (unitGroup.UnitExists(unitSetting_In_TestFile.UnitClassName, unitSetting_In_TestFile.UnitSign))
			{
				return unitSetting_In_TestFile;
			}
			else
			{
				return new UnitSetting(unitGroup.UnitGroupName, unitGroup.BaseUnitClass.UnitClassName, unitGroup.BaseUnitClass.BaseUnit.UnitSign);
			}
		}

		//------------------------------------------------------------
		
		public UnitSetting GetTestUnitSetting(string valueName, ref bool allowUnitChange, ref bool allowUnitRound)
		{
			UnitGroupName unitGroupName;
			UnitClassName unitClassName;
			UnitSign unitSign;
			
			if (! pGetUnitDefinition(valueName, out unitGroupName, out unitClassName, out unitSign, out allowUnitChange, out allowUnitRound))
				return null;
			
			if (! UnitSystem.UnitSys.UnitGroupExists(unitGroupName))
				return null;
			
			UnitGroup unitGroup = UnitSystem.UnitSys.GetUnitGroup(unitGroupName);
			
			if (unitGroup.UnitExists(unitClassName, unitSign))
			{
				return new UnitSetting(unitGroupName, unitClassName, unitSign);
			}
			else
			{
				return new UnitSetting(unitGroup.UnitGroupName, unitGroup.BaseUnitClass.UnitClassName, unitGroup.BaseUnitClass.BaseUnit.UnitSign);
			}
				
		}//def
		
		//------------------------------------------------------------
		
		private bool pGetUnitDefinition(string valueName, out UnitGroupName unitGroupName, out UnitClassName unitClassName, out UnitSign unitSign, out bool allowUnitChange, out bool allowUnitRound)
		{
			unitGroupName = UnitGroupName.None;
			unitClassName = UnitClassName.None;
			unitSign = UnitSign.None;
			allowUnitChange = false;
			allowUnitRound = false;
			
			// A definition is a comma-separated list of integers. The first number gives both the
			// group and the class, the second gives the unit sign, and a nonzero third or fourth
			// number sets allowUnitChange or allowUnitRound. For example, "x,y,1,0" allows unit
			// change but not rounding. Definitions that are empty or start with "0,0," leave every
			// output at None or false.
			string unitDef = TestUnits.GetVal(valueName, "").Trim();
			if ((unitDef.Length > 0) && (! unitDef.StartsWith("0,0,")))
			{
				string[] unitDefs = unitDef.Split(new char[] { ','});
				
				unitGroupName = (unitDefs.Length > 0) ? PcfUnitSystemOldSupport.GetUnitGroupName_ByUnitClassIdOld(ConvLib.StringToInt32(unitDefs[0]), false) : UnitGroupName.None;
				unitClassName = (unitDefs.Length > 0) ? PcfUnitSystemOldSupport.GetUnitClassName_ByUnitClassIdOld(ConvLib.StringToInt32(unitDefs[0]), false) : UnitClassName.None;
				unitSign =    (unitDefs.Length > 1) ? PcfUnitSystemOldSupport.GetUnitSign_ByUnitIdOld(ConvLib.StringToInt32(unitDefs[1]), false) : UnitSign.None;
				allowUnitChange = (unitDefs.Length > 2) ? (ConvLib.StringToInt32(unitDefs[2]) != 0) : false;
				allowUnitRound =  (unitDefs.Length > 3) ? (ConvLib.StringToInt32(unitDefs[3]) != 0) : false;
			}//if (unitDef Length > 0)
				
			// Success needs both a group and a sign. The class may still be None.
			return ((! unitGroupName.IsEmpty)  &&  (! unitSign.IsEmpty));
		}//def
		
		//------------------------------------------------------------

		public string MkCurveSetDescription()
		{
			// Produces "Remarks from test file:", then the remarks or "(none)", a blank line,
			// "Test Evaluation file:", and the file spec with no trailing newline.
			StringBuilder strBuil = new StringBuilder();
			
			strBuil.AppendFormat("Remarks from test file:{0}", Environment.NewLine);
			
			string testFileRemarks = GetTestRemarks();

			if (testFileRemarks.Length > 0)
			{
				strBuil.AppendFormat("{0}{1}", testFileRemarks, Environment.NewLine);
			}
			else
			{
				strBuil.AppendFormat("(none){0}", Environment.NewLine);
			}//if
			
			strBuil.AppendFormat("{0}", Environment.NewLine);
			
			strBuil.AppendFormat("Test Evaluation file:{0}", Environment.NewLine);
			strBuil.AppendFormat("{0}", TestDataFileSpec);
			
			return strBuil.ToString();
		}//def
		
		public string TestFileNamePUMPTEST
		{
			get	{ return TestInfo.GetVal("TestFileName", ""); }
		}//prop
			
		public string GetTestRemarks()
		{
			StringBuilder strBuil = new StringBuilder();
			
			// Reads Remarks1 to Remarks50 and skips the numbers that are missing, one line each.
			// Trailing line breaks and spaces are trimmed, so the result is empty when there are
			// no remarks.
			for(int i=1; i<=50; ++i)
			{
				string key = string.Format("Remarks{0}", i);
				
				if (TestInfo.DataCacheItems.Contains(key))
				{
					strBuil.AppendFormat("{0}{1}", TestInfo.GetVal(key, ""), Environment.NewLine);
				}
			}//for
			
			return strBuil.ToString().TrimEnd(new char[] { '\r', '\n', ' ' });
		}//def
			
		//------------------------------------------------------------
			
		public string GetProviderValueString(PcfDataItem dataItem, UnitConfig unitConfig, int fixRoundingByVariable)
		{
			// Data item names carry trailing markers such as "Col", "Row" or the unit sign
			// suffixes. They are passed through GenLib.TrimStringEnd so the base value name is
			// used for the unit and value lookups.
			string valueName = GenLib.TrimStringEnd(dataItem.ValueName, "Col", "Row",  "." + PcfDataItemGroup.USign,  "." + PcfDataItemGroup.USignB);
			
			bool allowUnitChange = false;
			bool allowUnitRound = false;
			UnitSetting unitSetting = GetTestUnitSetting(valueName, ref allowUnitChange, ref allowUnitRound);
				
			// Unit sign requests are checked first, but only when a unit setting was found.
			// Without a unit, a name with a sign suffix falls through to the group branches below.
			// When unit change is allowed, the sign comes from the caller's active unit; otherwise
			// it is the file's own unit.
			if (dataItem.ValueName.EndsWith("." + PcfDataItemGroup.USign)  &&  unitSetting != null)
			{
				if (allowUnitChange)
					return unitConfig.GetActiveUnitSignText(unitSetting.UnitGroupName);
				else
					return unitSetting.Unit.UnitSignText;
			}//if
			else if (dataItem.ValueName.EndsWith("." + PcfDataItemGroup.USignB) && unitSetting != null)
			{
				if (allowUnitChange)
					return unitConfig.GetActiveUnitSignTextB(unitSetting.UnitGroupName);
				else
					return unitSetting.Unit.UnitSignTextB;
			}//if
			
			else if (dataItem.DataItemGroup == PcfDataItemGroup.PT)
			{
				// read TestInfo item
				object cval = TestInfo.GetValue(valueName);
				return PcfTestEvaluation.MkObjectValueString(cval, unitConfig, unitSetting, allowUnitChange, allowUnitRound, fixRoundingByVariable);
			}
			else if (dataItem.DataItemGroup == PcfDataItemGroup.TD  && dataItem.ValueName.EndsWith("Col", StringComparison.OrdinalIgnoreCase))
			{
				// read all TestPoint items
				StringBuilder strBuil = new StringBuilder(ColDataID);
				
				if (TestType == PcfTestType.CharacteristicTest)
				{
					for (int i=0; i<TestDataPoints.Count; ++i)
					{
						object cval = TestDataPoints[i].TestPointData.GetValue(valueName);
						strBuil.AppendFormat("{0}{1}", PcfTestEvaluation.MkObjectValueString(cval, unitConfig, unitSetting, allowUnitChange, allowUnitRound, fixRoundingByVariable), '¦');
					}//for
				}//if
				
				if (TestType == PcfTestType.SuctionTest)
				{
					for (int i=0; i<TestDataPoints.Count; ++i)
					{
						if (Math.Abs(TestDataPoints[i].RefIsoFlow - PcfTestEvaluationPUMPTEST.RefIsoFlowFilterValue) <= (0.001d * TestDataPoints[i].RefIsoFlow))
						{
							object cval = TestDataPoints[i].TestPointData.GetValue(valueName);
							strBuil.AppendFormat("{0}{1}", PcfTestEvaluation.MkObjectValueString(cval, unitConfig, unitSetting, allowUnitChange, allowUnitRound, fixRoundingByVariable), '¦');
						}
					}//for
				}//if

				return strBuil.ToString().TrimEnd(new char[] { '¦' });
			}
			
			// Items that match no branch, such as TD items without "Col" or other groups, give an
			// empty string.
			return "";
			
		}//def
		
		//------------------------------------------------------------
		
		public override string ObjectName
		{
			get { return string.Format("PUMPTEST TestDataSet {0}", TestDataSetNo); }
		}
		
		public override PcfObjectCategory ObjectCategory
		{
			get { return PcfObjectCategory.TestDataSet; }
		}

		public override PcfObjectIdentity GetObjectIdentity()
		{
			// The index passed is TestDataSetNo-1, which equals CollectionIndex and is -1 without
			// a parent.
			return new PcfObjectIdentity(this.ObjectCategory, PcfPumpCurveSetType.TestDataSetPUMPTEST, TestDataSetNo-1);
		}
		
		public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
		{
			PcfDataTreeNode dataTreeNode = new PcfDataTreeNode(treeNodeName);
			dataTreeNode.ObjectKey = Key;
			dataTreeNode.ObjectCategory = this.ObjectCategory;
			dataTreeNode.ObjectIdentity = this.GetObjectIdentity();
			
			if (includeDataItems)
			{
				// One PT item per TestInfo entry, holding its current value. The ValueName matches
				// the TestInfo key that GetProviderValueString reads.
				foreach (DataCacheItem dataCacheItem in TestInfo.DataCacheItems)
				{
                    PcfDataItemAttribute attr = new PcfDataItemAttribute(PcfDataItemGroup.PT, "");
					PcfDataItem dataItem = new PcfDataItem(dataCacheItem.GetValue(), dataCacheItem.ItemKey, attr);
					dataItem.ObjectIdentity = dataTreeNode.ObjectIdentity;
					dataItem.DataItemValueProvider = this;
					
					dataTreeNode.DataItems.Add(dataItem);
				}//foreach

				if (TestDataPoints.Count > 0)
				{
					// Columns are taken from the first test point only. Each item is named
					// key+"Col" and holds only a placeholder, because "Col" sends
					// GetProviderValueString to the branch that joins that column across all
					// points.
					foreach (DataCacheItem dataCacheItem in TestDataPoints[0].TestPointData.DataCacheItems)
					{
						PcfDataItemAttribute attr = new PcfDataItemAttribute(PcfDataItemGroup.TD, "");
						PcfDataItem dataItem = new PcfDataItem("(column data...)", string.Format("{0}Col", dataCacheItem.ItemKey), attr);

                        dataItem.ObjectIdentity = dataTreeNode.ObjectIdentity;
						dataItem.DataItemValueProvider = this;
						
						dataTreeNode.DataItems.Add(dataItem);
					}//foreach
				}//if
			}//if
			
			return dataTreeNode;
		}// CreateDataTreeNode()

		//-----------------------------------------------------------------------
		// IXmlIO
		//-----------------------------------------------------------------------

		public void ToXml(XmlElement xElement)
		{
			// The child element names here must match the ones FromXml reads. PcfPumpException
			// passes through unchanged, and any other exception is wrapped in one.
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
				TestInfo.ToXml(XmlLib.AddChildElement(xElement, "TestInfo"));
				TestUnits.ToXml(XmlLib.AddChildElement(xElement, "TestUnits"));
				TestDataPoints.ToXml(XmlLib.AddChildElement(xElement, "TestDataPoints"), "TestDataPoint");
			}
			catch (PcfPumpException) {
				throw;
			}
			catch (Exception exc) {
				throw new PcfPumpException(exc);
			}
		}//def

		public void FromXml(XmlElement xElement)
		{
			// A missing element leaves the object unchanged.
			if (xElement == null)
				return;
			
			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				// Loads into the existing caches, which keep the case-insensitive comparers from
				// the field initializers. This differs from ReadIniFileData, which replaces the
				// caches.
				TestInfo.FromXml(XmlLib.GetChildElement(xElement, "TestInfo"));
				TestUnits.FromXml(XmlLib.GetChildElement(xElement, "TestUnits"));
				TestDataPoints.FromXml(XmlLib.GetChildElement(xElement, "TestDataPoints"), "TestDataPoint");
			}
			catch (PcfPumpException) {
				throw;
			}
			catch (Exception exc) {
				throw new PcfPumpException(exc);
			}
		}//def
		
		/// <summary>
		/// Maps the last character of an INI key to a type code. "%" and "&amp;" give Int32, "!"
		/// and "#" give Double, "@" gives Decimal, "?" gives DateTime and "$" gives String. Any
		/// other ending gives Empty, which pCreateDataCacheFromIniSection treats as "no suffix,
		/// keep the key".
		/// </summary>
		public static TypeCode GetTypeCode(string iniEntryNameWithTypeSuffixVB)
		{
			if (iniEntryNameWithTypeSuffixVB.EndsWith("%"))
				return TypeCode.Int32;
			else if (iniEntryNameWithTypeSuffixVB.EndsWith("&"))
				return TypeCode.Int32;
			else if (iniEntryNameWithTypeSuffixVB.EndsWith("!"))
				return TypeCode.Double;
			else if (iniEntryNameWithTypeSuffixVB.EndsWith("#"))
				return TypeCode.Double;
			else if (iniEntryNameWithTypeSuffixVB.EndsWith("@"))
				return TypeCode.Decimal;
			else if (iniEntryNameWithTypeSuffixVB.EndsWith("?"))
				return TypeCode.DateTime;
			else if (iniEntryNameWithTypeSuffixVB.EndsWith("$"))
				return TypeCode.String;
			else
				return TypeCode.Empty;
		}

		/// <summary>
		/// Maps integer codes to type codes. 2 and 3 give Int32, 4 gives Single, 5 gives Double, 6
		/// gives Decimal, 7 gives DateTime and 8 gives String. Every other value gives Empty.
		/// </summary>
		public static TypeCode GetTypeCode(int typeCodeVB)
		{
			if (typeCodeVB == 2)
				return TypeCode.Int32;
			else if (typeCodeVB == 3)
				return TypeCode.Int32;
			else if (typeCodeVB == 4)
				return TypeCode.Single;
			else if (typeCodeVB == 5)
				return TypeCode.Double;
			else if (typeCodeVB == 6)
				return TypeCode.Decimal;
			else if (typeCodeVB == 7)
				return TypeCode.DateTime;
			else if (typeCodeVB == 8)
				return TypeCode.String;
			else
				return TypeCode.Empty;
		}

	}//class
}//ns
