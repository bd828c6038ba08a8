/*
 * Exercises the multiphase pump library through its unit conversions, polynomial and NPSH curve
 * fitting, design-point dependencies, XML and SQL helpers, and the static Library API that
 * computes pump operating points. Each API test first calls AddSample, which loads the encrypted
 * sample configuration from a path built from the test binary directory. It then passes the
 * returned pump name to CreatePumpInletDataFromDesignPoint and CalcOpPoint. The design-point tests
 * start from DesignPointWithGivenDensities, whose fixed densities let the expected flows be worked
 * out by hand. The culture test changes the thread culture and puts it back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ZennoRen.MPP.MPPCalc;
using ZennoRen.MPP.MPPCalcAPI;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;
using Xunit;

namespace Scientific.Tests
{
	/// <summary>Part 021: the multiphase pump performance library (units, curve fitting, the MPP API).</summary>
	public class PumpLibraryTests
	{
		/// <summary>The encrypted sample pump configuration that ships with the part.</summary>
		static string SampleSpec
		{
			get
			{
				string dir = AppDomain.CurrentDomain.BaseDirectory;     // bin/ (the runner shadow-copies the assembly)
				// The ".." climbs out of the binary directory to the sibling part folder, and
				// GetFullPath resolves it so a failing test shows a plain absolute path.
				return Path.GetFullPath(Path.Combine(dir, "..", "021_ZennoRen", "samples", "SamplePump.mcx"));
			}
		}

		// a design point at 10 bar, 40 °C with oil 800, water 1000 and gas 10 kg/m3 given
		static MPPDesignPoint DesignPointWithGivenDensities()
		{
			MPPDesignPoint dp = new MPPDesignPoint(new MPPFluidProperties());
			dp.PressPumpInlet = 10;
			dp.TempPumpInlet = 40;
			// With DensityGiven set, the three densities below are the inputs. The GLR test relies
			// on 800 and 1000 to turn 40 and 20 kg/s into 0.05 and 0.02 m3/s, and on gas at 10
			// kg/m3 to turn gas volume into mass.
			dp.DensityGiven = true;
			dp.DensityOilPumpInlet = 800;
			dp.DensityWaterPumpInlet = 1000;
			dp.DensityGasPumpInlet = 10;
			return dp;
		}

		static string AddSample()
		{
			// The stream is disposed as soon as AddMppConfig returns, so the configuration has to
			// be read during that call; a null info fails here, before any test uses the name.
			using (FileStream fs = File.OpenRead(SampleSpec))
			{
				MPPPumpInfo info = Library.AddMppConfig(fs);
				Assert.NotNull(info);
				return info.PumpName;
			}
		}

		[Fact]
		public void UnitConfig_ConvertsCubicMetresPerHourToUsGpm()
		{
			UnitConfig cfg = PcfSystem.GetBaseUnitConfigMPP();
			cfg.SetActiveUnit(UnitGroupName.VolumeFlow, UnitClassName.VolumeFlow, UnitSign.m3_h);
			// 100 m3/h is 100 / 3600 = 0.0277778 m3/s in the base unit.
			double baseValue = cfg.GetActiveUnitSetting(UnitGroupName.VolumeFlow).ToBaseUnitValue(100.0);
			Assert.Equal(100.0 / 3600.0, baseValue, 9);      // base unit m3/s

			cfg.SetActiveUnit(UnitGroupName.VolumeFlow, UnitClassName.VolumeFlow, UnitSign.USGPM);
			// 0.0277778 m3/s times 60 s, divided by 0.003785411784 m3 per US gallon, gives 440.287
			// gpm.
			Assert.Equal(440.287, cfg.GetActiveUnitSetting(UnitGroupName.VolumeFlow).ToUnitValue(baseValue), 2);
			// The formatted text is rounded to one decimal, so it is checked only by its start and
			// the unit sign after it does not matter.
			Assert.StartsWith("440.3", cfg.ToStringUnitSignText(UnitGroupName.VolumeFlow, baseValue));
		}

		[Fact]
		public void PolynomFit_PassesThroughGivenPoints_AndLimitsDegreeToPointCount()
		{
			// H = 120 - 0.05 Q - 0.004 Q^2 sampled at 5 flows
			Func<double, double> h = q => 120 - 0.05 * q - 0.004 * q * q;
			PcfPumpCurve curve = new PcfPumpCurve(PcfPumpCurveType.Head, PcfPumpDataOrigin.BasePoints,
				UnitGroupName.PumpFlow, UnitGroupName.PumpHead, UnitClassName.VolumeFlow, UnitClassName.Head);
			// The five samples lie exactly on a quadratic, so a degree-2 fit must reproduce h at
			// every X of the fitted curve, to 6 decimals.
			foreach (double q in new[] { 0.0, 40, 80, 120, 160 })
				curve.XYCurve.AddCurvePoint(q, h(q));

			CurveFitDefPolynom fit = new CurveFitDefPolynom();
			fit.PolynomDegree = 2;
			Assert.True(PcfPumpCurveFittingSupport.RefreshFitDefPolynom(curve, fit, new ErrorInfo()));
			XYCurve fitted = fit.CalcXYFitCurve(1.0, 1.0, 9);
			foreach (XYCurvePoint p in fitted.CurvePoints)
				Assert.Equal(h(p.X), p.Y, 6);

			// with two points only a straight line is possible
			PcfPumpCurve twoPts = new PcfPumpCurve(PcfPumpCurveType.Head, PcfPumpDataOrigin.BasePoints,
				UnitGroupName.PumpFlow, UnitGroupName.PumpHead, UnitClassName.VolumeFlow, UnitClassName.Head);
			twoPts.XYCurve.AddCurvePoint(0, 100);
			twoPts.XYCurve.AddCurvePoint(100, 80);
			CurveFitDefPolynom line = new CurveFitDefPolynom();
			// Degree 3 is asked for with only two points: the refresh still succeeds but lowers
			// PolynomDegree to 1.
			line.PolynomDegree = 3;
			Assert.True(PcfPumpCurveFittingSupport.RefreshFitDefPolynom(twoPts, line, new ErrorInfo()));
			Assert.Equal(1, line.PolynomDegree);
		}

		[Fact]
		public void Api_AddsSamplePump_AndCalculatesOperatingPointsFromTheCurves()
		{
			string name = AddSample();
			Assert.Contains(Library.GetAddedPumpInfoList(), p => p.PumpName == name);

			// state 1: liquid only, flow chosen so that every stage runs at phi = 0.08 of the
			// hydraulic's table (psi 0.90, eta 0.79); 4 stages trimmed to D2 = 280 mm at 3000 rpm
			double u2 = Math.PI * 0.280 * 3000 / 60.0;
			// The outlet area uses a 0.025 m width scaled by 280/300: pi × 0.280 × 0.02333 ≈
			// 0.02053 m2.
			double s2 = Math.PI * 0.280 * (0.025 * 280 / 300.0);
			// q = 0.08 × 0.02053 × 43.98 ≈ 0.0722 m3/s, so oil takes about 0.0522 m3/s once water
			// has its fixed 0.02.
			double q = 0.08 * s2 * u2;
			MPPPumpInletData liquid = Library.CreatePumpInletDataFromDesignPoint(name);
			liquid.GVFPercent = 0;
			liquid.VolFlowWater = 0.02;
			liquid.VolFlowOil = q - 0.02;
			MPPPumpOutletData outLiquid = new MPPPumpOutletData();
			Assert.True(Library.CalcOpPoint(name, ref liquid, ref outLiquid), outLiquid.ErrorMessage);

			// The mixture density is weighted by volume flow, using the oil and water densities
			// that the design point put into the inlet data.
			double rho = (liquid.VolFlowOil * liquid.DensityOil + 0.02 * liquid.DensityWater) / q;
			// The stage pressure rise is rho × psi × u2² / 2 = rho × 0.90 × 967.2 ≈ 870.5 × rho
			// Pa.
			double dpStagePa = rho * 0.90 * u2 * u2 / 2.0;
			// This is in bar: 0.5 × (rho / 700) × (0.0722 / 0.1)² ≈ 0.261 × rho / 700.
			double casingLoss = (0.3 + 0.2) * rho / 700.0 * Math.Pow(q / 0.1, 2);   // inlet + outlet casing
			Assert.Equal(0, outLiquid.ErrorId);
			// The expected rise is four stages converted from Pa to bar minus the casing loss,
			// with ±1 % allowed.
			Assert.InRange(outLiquid.PressureRise, 0.99 * (4 * dpStagePa / 1e5 - casingLoss), 1.01 * (4 * dpStagePa / 1e5 - casingLoss));
			Assert.Equal(q, outLiquid.VolFlowLiquid, 4);
			Assert.Equal(0, outLiquid.VolFlowGas);
			// q × Δp gives W; dividing by efficiency 0.79 and by 1000 gives the shaft power in kW.
			double powerHydraulic = 4 * q * dpStagePa / 0.79 / 1000.0;              // kW, stage efficiency from the table
			Assert.InRange(outLiquid.PowerReqTotal, 0.98 * powerHydraulic * 1.03, 1.02 * powerHydraulic * 1.03);  // + 3 % mechanical loss

			// state 2: 10 % gas at the inlet: the gas is compressed, the pressure rise drops
			MPPPumpInletData gas = Library.CreatePumpInletDataFromDesignPoint(name);
			// Only GVF is changed; the liquid flows stay those taken from the design point.
			gas.GVFPercent = 10;
			MPPPumpOutletData outGas = new MPPPumpOutletData();
			Assert.True(Library.CalcOpPoint(name, ref gas, ref outGas), outGas.ErrorMessage);
			Assert.Equal(0, outGas.ErrorId);
			// The gas volume at the inlet is the liquid volume flow times GLR.
			double gasInlet = (gas.VolFlowOil + gas.VolFlowWater) * gas.GLR;
			// The upper bound compresses the inlet gas volume by the ratio of absolute pressures
			// (p·V constant) and adds 5 %. The lower bound requires that some gas is still
			// reported.
			Assert.InRange(outGas.VolFlowGas, 0.0001, gasInlet * gas.PressureAbs / outGas.PressureAbs * 1.05);
			Assert.Equal(outGas.VolFlowLiquid + outGas.VolFlowGas, outGas.VolFlowTotal, 4);
			// The outlet absolute pressure must be the inlet absolute pressure plus the rise, to
			// one decimal.
			Assert.Equal(gas.PressureAbs + outGas.PressureRise, outGas.PressureAbs, 1);
			// With gas present, the rise must be at least 1 and no more than the liquid-only rise
			// computed above.
			Assert.InRange(outGas.PressureRise, 1.0, outLiquid.PressureRise);
			Assert.True(outGas.PowerReqTotal > 0);
		}

		[Fact]
		public void Api_ReportsLimitsBadInputAndUnknownPump()
		{
			string name = AddSample();

			MPPPumpInletData fast = Library.CreatePumpInletDataFromDesignPoint(name);
			fast.PumpSpeed = 9000;                                   // limit 1000...8000 rpm
			// result is reused across the three calls, and each assert reads the ErrorId set by
			// the call just before it.
			MPPPumpOutletData result = new MPPPumpOutletData();
			Assert.False(Library.CalcOpPoint(name, ref fast, ref result));
			Assert.Equal(Library.ErrId_OutOfDataLimitations, result.ErrorId);
			// The message must quote the offending speed and its unit.
			Assert.Contains("Pump speed = 9000 rpm out of range", result.ErrorMessage);

			MPPPumpInletData noOil = Library.CreatePumpInletDataFromDesignPoint(name);
			// A zero oil density is reported as invalid inlet data, not as a data-limit violation.
			noOil.DensityOil = 0;
			Assert.False(Library.CalcOpPoint(name, ref noOil, ref result));
			Assert.Equal(Library.ErrId_InvalidInletData, result.ErrorId);

			MPPPumpInletData any = Library.CreatePumpInletDataFromDesignPoint(name);
			// An unknown pump name fails before any calculation, with its own error id.
			Assert.False(Library.CalcOpPoint("no such pump", ref any, ref result));
			Assert.Equal(Library.ErrId_MppConfigNotAvailable, result.ErrorId);
		}

		[Fact]
		public void Api_RefusesAConfigurationThatIsNotEncrypted()
		{
			// Loading the encrypted original must succeed first, so the refusal below comes from
			// the missing encryption alone.
			AddSample();
			// decrypt the sample with the library's own scheme and offer the plain XML
			string xml;
			// Decrypting with the library's own password and reading the result as UTF-16 gives
			// the XML. Re-encoding it as UTF-16 below keeps everything the same except the
			// encryption.
			using (FileStream fs = File.OpenRead(SampleSpec))
			using (var plain = GenLib.GetDecryptingStream(fs, MPPPerformanceCalculation.GetEncryptionPW()))
			using (var reader = new StreamReader(plain, Encoding.Unicode))
				xml = reader.ReadToEnd();
			// This confirms that decryption really produced the configuration XML, so the null
			// result cannot come from garbage input.
			Assert.Contains("<MPPPerformanceCalculation", xml);
			Assert.Null(Library.AddMppConfig(new MemoryStream(Encoding.Unicode.GetBytes(xml))));
		}

		[Fact]
		public void DesignPoint_GasMassFromGlr_UsesLiquidVolumeOfTheGivenMasses()
		{
			// masses given with GLR: the stored volume flows are still 0 and must not be used
			MPPDesignPoint dp = DesignPointWithGivenDensities();
			// With VolFlowGiven false the masses are the inputs, and the volume flows must be
			// derived from them.
			dp.VolFlowGiven = false;
			dp.GLRGiven = true;
			dp.GLRPumpInlet = 0.5;
			// 40 kg/s / 800 kg/m3 = 0.05 m3/s.
			dp.MassFlowOilPumpInlet = 40;                            // 0.05 m3/s
			// 20 kg/s / 1000 kg/m3 = 0.02 m3/s.
			dp.MassFlowWaterPumpInlet = 20;                          // 0.02 m3/s
			Assert.True(dp.RefreshDependencies());
			// Liquid volume 0.07 m3/s × GLR 0.5 = 0.035 m3/s of gas, × 10 kg/m3 = 0.35 kg/s.
			Assert.Equal(0.07 * 0.5 * 10, dp.MassFlowGasPumpInlet, 9);
			Assert.Equal(0.035, dp.VolFlowGasPumpInlet, 9);
		}

		[Fact]
		public void CorrectionParamItem_ReadsDotDecimalsWhateverTheCulture()
		{
			System.Globalization.CultureInfo old = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				// de-DE uses a comma as its decimal separator, so parsing "2.5" with the current
				// culture would not give 2.5.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				var item = new ZennoRen.MPP.MPPCorrectionCalc.MPPParamItem();
				// The values are separated by ';' and use '.' as decimal point, whatever the
				// culture.
				item.ValueList = "2.5; 0.75";
				Assert.Equal(new[] { 2.5, 0.75 }, item.DoubleValues);
			}
			finally
			{
				// Restoring the culture in finally keeps a failed assert from leaving later tests
				// on this thread in German formatting.
				System.Threading.Thread.CurrentThread.CurrentCulture = old;
			}
		}

		[Fact]
		public void PolynomFitDef_ChangeFitDef_KeepsCurveInNewUnits()
		{
			// y = 1 + 2 x on 0..1; x to 2 x, y to 3 y: the point (1, 3) becomes (2, 9)
			CurveFitDefPolynom fit = new CurveFitDefPolynom();
			fit.PolynomDegree = 1;
			fit.Coeffs = new[] { 1.0, 2.0 };
			fit.XMax = 1;
			// ChangeFitDef(2, 3) scales x by 2 and y by 3: at the old XMax 1, y = 1 + 2 × 1 = 3,
			// which becomes (2, 9).
			fit.ChangeFitDef(2, 3);
			XYCurve curve = fit.CalcXYFitCurve(1, 1, 2);
			// Index 1 is the point at X = 2, the rescaled XMax.
			Assert.Equal(2, curve.CurvePoints[1].X, 9);
			Assert.Equal(9, curve.CurvePoints[1].Y, 9);
		}

		[Fact]
		public void ErrorInfo_MessageListKeepsBracesOfAStoredMessage()
		{
			ErrorInfo info = new ErrorInfo();
			// The argument itself contains braces, which a second formatting pass would read as a
			// placeholder.
			info.AddMessage("File {0} not found.", "C:\\{temp}\\a.mcx");
			// The stored message must come back with "{temp}" untouched.
			Assert.Equal("File C:\\{temp}\\a.mcx not found.", info.GetMessageList());
		}

		[Fact]
		public void IsoNpshFit_AcceptsMoreThanTwentyMeasuredPoints()
		{
			// 23 points between the 96 % head and the 99.5 % plateau, then the plateau at 50 m
			PcfPumpCurve curve = new PcfPumpCurve(PcfPumpCurveType.IsoNpsh, PcfPumpDataOrigin.BasePoints,
				UnitGroupName.PumpNpsh, UnitGroupName.PumpHead, UnitClassName.Head, UnitClassName.Head);
			// There are 23 rising points from 48.5 to 48.5 + 0.05 × 22 = 49.6, and with the two
			// plateau points 25 in all.
			for (int k = 0; k < 23; k++)
				curve.XYCurve.AddCurvePoint(1 + k, 48.5 + 0.05 * k);
			curve.XYCurve.AddCurvePoint(24, 50);
			curve.XYCurve.AddCurvePoint(25, 50);
			PcfCurveFitDefIsoNpsh fit = new PcfCurveFitDefIsoNpsh();
			Assert.True(fit.InitFitDefFromPumpCurve(curve, new ErrorInfo()));
			// NPSH 24 is the first point that reaches the 50 m plateau.
			Assert.Equal(24, curve.IsoNpsh_Npsh0);
		}

		[Fact]
		public void CalcConfig_RequiredDesignHeadReadsBackWithDynLossAndHeadFactor()
		{
			PcfCalcConfig cc = new PcfCalcConfig("test");
			// The head factor 0.9 and the dynamic loss of 4 at flow 0.1 must both be undone when
			// the required head is read back.
			cc.CalcConfigCorrections.HeadFactor = 0.9;
			cc.CalcConfigCorrections.ApplyDynLoss = true;
			cc.CalcConfigCorrections.DynLossFlow = 0.1;
			cc.CalcConfigCorrections.DynLossHead = 4;
			cc.CalcConfigDesignPoint.FlowPumpOutlet = 0.1;
			cc.HeadDesignPointRequired = 100;
			// Setting 100 and reading it back must round-trip exactly.
			Assert.Equal(100, cc.HeadDesignPointRequired, 9);
		}

		[Fact]
		public void ImpellerClone_ScalesTrimDiametersOnce()
		{
			PcfPumpImpeller imp = new PcfPumpImpeller(UnitSign.mm);
			imp.D2Full = 300;
			imp.D2Exec = 280;
			// The factor 0.5 must be applied once, not again on top of a diameter that has already
			// been scaled.
			PcfPumpImpeller half = imp.CloneShallow(0.5);
			// D2iExec was never set, so it follows D2Exec: 280 × 0.5 = 140.
			Assert.Equal(140, half.D2iExec, 6);	// unset: follows D2Exec
			// D2Nominal was never set, so it follows D2Full: 300 × 0.5 = 150.
			Assert.Equal(150, half.D2Nominal, 6);	// unset: follows D2Full
		}

		[Fact]
		public void AdvancedTrim_MovesEfficiencyBepByOnePlusDqTimesTrim()
		{
			XYCurve eta = new XYCurve();
			// The parabola peaks at 0.8 at q = 100, the third point.
			foreach (double q in new[] { 0.0, 50, 100, 150, 200 })
				eta.AddCurvePoint(q, 0.8 - 0.00004 * (q - 100) * (q - 100));
			PcfTrimMethodDefPumpSpecificAdvanced def = new PcfTrimMethodDefPumpSpecificAdvanced();
			def.EtaTrimParamCQ = 1;
			def.EtaTrimParamDQ = 0.5;
			// The curve is changed in place, with a trim of 20 read as 0.2.
			Assert.True(def.ChangeEtaXYCurve_ByVariableFactors(eta, 20, 1, 1, new ErrorInfo()));
			// The BEP moves from 100 to 100 × (1 + 0.5 × 0.2) = 110.
			Assert.Equal(110, eta.CurvePoints[2].X, 1);	// BEP 100 * (1 + 0.5 * 0.2)
		}

		[Fact]
		public void XmlString_OfAnotherVersion_IsRefusedAndLeavesTheObjectUnchanged()
		{
			FrameSystem source = new FrameSystem();
			source.Description = "other";
			// Only the version attribute is changed, so the refusal comes from the version alone.
			string xml = source.ToXmlString(new ErrorInfo()).Replace("FileVersion=\"1.0\"", "FileVersion=\"2.0\"");
			FrameSystem fs = new FrameSystem();
			fs.Description = "kept";
			Assert.False(fs.FromXmlString(xml, new ErrorInfo()));
			// A refused load must leave the object's existing content in place.
			Assert.Equal("kept", fs.Description);
		}

		[Fact]
		public void CollectionXmlString_OfAnotherRoot_IsRefusedAndLeavesTheCollectionUnchanged()
		{
			PcfTextBoxCollection boxes = new PcfTextBoxCollection();
			boxes.Add(new PcfTextBox("kept", 0, 0, System.Drawing.ContentAlignment.TopLeft, "Arial", 3, false, 0));
			// The root name differs from the collection's own, so the load is refused and the
			// existing box stays.
			Assert.False(boxes.FromClipboardString("<LegendBoxes FileVersion=\"0\" />", new ErrorInfo()));
			Assert.Equal(1, boxes.Count);
		}

		[Fact]
		public void FrameSystem_ImageDataThatCannotBeWritten_FailsTheSave()
		{
			FrameSystem fs = new FrameSystem();
			fs.FrameItems.Add(FrameItem.MkFrameItem_Image(new System.Drawing.Bitmap(4, 4), FrameItemType.Bmp, 0, 0, 0, System.Drawing.ContentAlignment.TopLeft, 10, 10));
			ErrorInfo err = new ErrorInfo();
			Assert.Equal("", fs.ToXmlString(err));	// an in-memory bitmap has no savable raster format
			// The failure is recorded in err, besides the empty result string.
			Assert.True(err.HasErrors);
		}

		[Fact]
		public void SqlQueryBuilder_ComparesStringKeysExactly()
		{
			SqlQueryBuilder qb = new SqlQueryBuilder();
			// In SQL LIKE, % and _ are wildcards; with '=' they stay literal characters of the
			// key.
			qb.Add("IdentityName", "P_1%");
			qb.Add("RevisionNumber", 2);
			// String values are quoted and numbers are written bare, and the conditions are joined
			// with AND.
			Assert.Equal("DELETE FROM [Pump] WHERE IdentityName = 'P_1%' AND RevisionNumber = 2", qb.CmdDELETE("Pump"));
		}

		[Fact]
		public void DesignPoint_GlrOfTenThousandOrMore_StaysAllGas_AndTheApiRefusesIt()
		{
			MPPDesignPoint dp = DesignPointWithGivenDensities();
			dp.VolFlowGiven = true;
			dp.GLRGiven = true;
			// A GLR of 20000 is above 10000.
			dp.GLRPumpInlet = 20000;
			dp.VolFlowOilPumpInlet = 0.05;
			dp.VolFlowWaterPumpInlet = 0.02;
			Assert.True(dp.RefreshDependencies());
			Assert.Equal(1.0, dp.GVFPumpInlet);
			// The gas flow is 0.07 × 10000 = 700 m3/s, not 0.07 × 20000, so the GLR is capped at
			// 10000.
			Assert.Equal(0.07 * 10000, dp.VolFlowGasPumpInlet, 6);

			// GVF 99.995 % (GLR about 20000) through the API: not worked out as pure liquid
			string name = AddSample();
			MPPPumpInletData inlet = Library.CreatePumpInletDataFromDesignPoint(name);
			// GVF 0.99995 gives GLR = 0.99995 / 0.00005 ≈ 19999.
			inlet.GVFPercent = 99.995;
			MPPPumpOutletData result = new MPPPumpOutletData();
			Assert.False(Library.CalcOpPoint(name, ref inlet, ref result));
			Assert.NotEqual(0, result.ErrorId);
		}

		[Fact]
		public void OldUnitSetting_ByClassId_RefusesASignOfAnotherClass()
		{
			// old class 0 is the pump flow, old unit 7 the head in m
			Assert.Throws<PcfSystemException>(() => PcfUnitSystemOldSupport.GetUnitSetting(0, 7, true));
			// The text has the form group|class|sign.
			Assert.Equal("PumpFlow|volume.flow|m3/h", PcfUnitSystemOldSupport.GetUnitSetting(0, 1, true).ToString());
			// pump specific speed with old unit 0 gives the group's base unit, as the group overload does
			Assert.Equal(PcfUnitSystemOldSupport.GetUnitSetting(UnitGroupName.PumpSpecificSpeed, 0).ToString(),
				PcfUnitSystemOldSupport.GetUnitSetting(5, 0, true).ToString());
		}
	}
}
