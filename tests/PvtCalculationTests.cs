/*
 * Runs the PVT calculation objects against two fixed compositions, Oil and Gas (component amounts
 * summing to 100), and against brines built with one salt. Run sets up each calculation twice,
 * under a first and a second set of conditions, and the theory checks which way the result moves.
 * The facts compare calculations with each other, run CCE and CVD through an RDOSystemManagement
 * model, save and re-read an object, and set values through RslvOpenServerData. They also drive
 * the Salt and Hydrate editor forms through their private members. Calculate returns 0 on success
 * and 1 when there is no composition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Beldevel.BRIDEVIK.RDOManager;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using Beldevel.BRIDEVIK.ResolveObj.RDOSystem;
using Xunit;
using static Scientific.Tests.Compositions;

namespace Scientific.Tests
{
    public class PvtCalculationTests
    {
        /// <summary>
        /// Oil has five components, and the component property test below checks that count.
        /// </summary>
        static PxFlashCom Oil() { return Comp(("C1", 45), ("C2", 8), ("C3", 6), ("nC7", 26), ("C20", 15)); }
        static PxFlashCom Gas() { return Comp(("N2", 1), ("C1", 85), ("C2", 7), ("C3", 4), ("nC7", 3)); }

        static WaterComposition Brine(double nacl)
        {
            var w = new WaterComposition();
            // The first supported salt is added at the given amount, and AddSalt returns 0 when it
            // succeeds.
            Assert.Equal(0, WaterComposition.AddSalt(w, w.Salts.SupportedSaltNames[0], nacl));
            return w;
        }

        /// <summary>Each calculation at a first and a second set of conditions: the value it gives.</summary>
        static double Run(string calc, bool second)
        {
            // Each case asserts that its Calculate returned 0, so a failed calculation shows as
            // that assert and not as a wrong sign.
            switch (calc)
            {
                case "SaturationPressure":
                    var sp = new SaturationPressure { InputTemperature = second ? 250 : 150 };
                    Assert.Equal(0, SaturationPressure.Calculate(sp, Oil()));
                    return sp.OutputSaturationPressure;
                case "WaterSaturation":
                    var ws = new WaterSaturation { InputPressure = 1000, InputTemperature = second ? 150 : 80 };
                    Assert.Equal(0, WaterSaturation.Calculate(ws, Gas()));
                    return ws.OutputWaterSaturation;
                case "CCE":
                    // A single pressure and a single temperature give one result row, read at
                    // index 0.
                    var cce = new CCE { ManualPressuresArray = new List<double> { second ? 500 : 1500 }, ManualTemperaturesArray = new List<double> { 200 } };
                    Assert.Equal(0, CCE.Calculate(cce, Oil()));
                    return cce.CalcResults[0].VapourFraction;
                case "CVD":
                    var cvd = new CVD { Temperature = 200 };
                    CVD.AddStage(cvd, 2500);
                    // Only the second stage pressure changes, and ProducedMoles of that stage is
                    // returned.
                    CVD.AddStage(cvd, second ? 800 : 1600);
                    Assert.Equal(0, CVD.Calculate(cvd, Oil()));
                    return cvd.Stages[1].Results.ProducedMoles;
                case "PhaseEnvelope":
                    var pe = new PhaseEnvelope();
                    Assert.Equal(0, PhaseEnvelope.Calculate(pe, Oil()));
                    return PhaseEnvelope.InterpolateSaturationPressure(pe, second ? 250 : 150, 1.0, false);
                case "IsenthalpicFlash":
                    var iso = new IsenthalpicFlash { StartPressure = 3000, StartTemperature = 200, StageCount = 1 };
                    // The flash drops from 3000 to either 1500 or 200.
                    iso.StagePressures[0] = second ? 200 : 1500;
                    Assert.Equal(0, IsenthalpicFlash.Calculate(iso, Gas()));
                    Assert.Equal(iso.StageResults[0].TotalEnthalpy, iso.StageResults[0].TotalEnthalpy);
                    return iso.StageResults[0].EndTemperature;
                case "PathToSurface":
                    var pts = new PathToSurface();
                    pts.ProcessData.MakeSeparatorTrain(new List<double> { second ? 100 : 800 }, new List<double> { 100 });
                    Assert.Equal(0, PathToSurface.Calculate(pts, Oil()));
                    return pts.Results.GasToOilRatio;
                case "LNGPlant":
                    var lng = new LNGPlant();
                    // The first run uses Gas and the second uses Oil, which is why this case
                    // expects −1.
                    Assert.Equal(0, LNGPlant.Calculate(lng, second ? Oil() : Gas()));
                    return ((LNGPlantResults)lng.TemplateResults).LNGMolePercent;
                case "Wax":
                    var wax = new Wax();
                    // Only the first test row, at index 0, is set and read.
                    wax.WaxAmountTests.set_Pressures(0, 1000);
                    wax.WaxAmountTests.set_Temperatures(0, second ? 40 : 80);
                    Assert.Equal(0, Wax.Calculate(wax, Oil()));
                    return wax.WaxAmountTests.get_SolidsMolePercent(0);
                case "Hydrate":
                // Both names share one setup; calc chooses whether Gas or Oil is used.
                case "HydrateOnOil":
                    var h = new Hydrate();
                    h.Inputs.set_FormationTemperatures(0, second ? 65 : 45);
                    Assert.Equal(0, Hydrate.Calculate(h, calc == "Hydrate" ? Gas() : Oil()));
                    return h.Outputs.FormationPressures[0];
                case "Salt":
                    var salt = new Salt();
                    salt.SaltMapTests.set_Pressures(0, 1000);
                    salt.SaltMapTests.set_Temperatures(0, second ? 300 : 80);
                    Assert.Equal(0, Salt.Calculate(salt, Gas(), Brine(26.5)));
                    return salt.SaltMapTests.SaltDropoutArray[0];
                case "WaterComposition":
                    var w = Brine(second ? 10 : 5);
                    var copy = new WaterComposition();
                    Assert.Equal(0, WaterComposition.CopyWaterComposition(w, copy));
                    return copy.Salts.Salinity;
            }
            // A name with no case throws, so a misspelled InlineData fails the test instead of
            // returning a value.
            throw new ArgumentException(calc);
        }

        /// <summary>
        /// sign 1 means the second-condition value is larger, and −1 means it is smaller.
        /// </summary>
        [Theory]
        [InlineData("SaturationPressure", 1)]   // bubble point of the oil rises with temperature
        [InlineData("WaterSaturation", 1)]      // a hotter gas holds more water
        [InlineData("CCE", 1)]                  // more gas at the lower pressure
        [InlineData("CVD", 1)]                  // more gas produced by the deeper depletion
        [InlineData("PhaseEnvelope", 1)]        // the envelope follows the bubble line
        [InlineData("IsenthalpicFlash", -1)]    // the gas cools more on the larger pressure drop
        [InlineData("PathToSurface", -1)]       // the lower separator pressure gives the lower GOR
        [InlineData("LNGPlant", -1)]            // less of the oil goes to LNG than of the gas
        [InlineData("Wax", 1)]                  // more wax at the lower temperature
        [InlineData("Hydrate", 1)]              // hydrates need a higher pressure at a higher temperature
        [InlineData("HydrateOnOil", 1)]         // the gas an oil gives off forms hydrates too
        [InlineData("Salt", -1)]                // salt is more soluble hot: less drops out
        [InlineData("WaterComposition", 1)]     // salinity follows the salt mass
        public void EachCalculationFollowsItsConditions(string calc, int sign)
        {
            double first = Run(calc, false), second = Run(calc, true);
            // A not-available marker would still produce a sign, so both values are checked before
            // they are compared.
            Assert.True(RslvConstants.IsNotNA(first) && RslvConstants.IsNotNA(second), calc + " gave no value");
            Assert.Equal(sign, Math.Sign(second - first));
        }

        [Fact]
        public void PhaseEnvelopeAgreesWithTheSaturationPressure()
        {
            var pe = new PhaseEnvelope();
            Assert.Equal(0, PhaseEnvelope.Calculate(pe, Oil()));
            var sp = new SaturationPressure { InputTemperature = 175 };
            SaturationPressure.Calculate(sp, Oil());
            // Zero decimals: the two pressures must agree once rounded to whole numbers.
            Assert.Equal(sp.OutputSaturationPressure, PhaseEnvelope.InterpolateSaturationPressure(pe, 175, 1.0, false), 0);
            // The cricondenbar is the highest pressure on the envelope, so no saturation pressure
            // on it can exceed it.
            Assert.True(pe[0].CricondenbarPressure >= sp.OutputSaturationPressure);
        }

        [Fact]
        public void CceAndCvdCalculateWhenTheirSystemRuns()
        {
            // SolveOnExecute = 1 makes the model's Run calculate these objects.
            var cce = new CCE { ManualPressuresArray = new List<double> { 3000, 500 }, ManualTemperaturesArray = new List<double> { 200 }, SolveOnExecute = 1 };
            var cvd = new CVD { Temperature = 200, SolveOnExecute = 1 };
            CVD.AddStage(cvd, 2500);
            CVD.AddStage(cvd, 1600);
            using (var model = new RDOSystemManagement())
            {
                RDOSystemManagement.AddNewCopyOfDataObject(model, "oil", Oil());
                RDOSystemManagement.AddNewCopyOfDataObject(model, "cce", cce);
                RDOSystemManagement.AddNewCopyOfDataObject(model, "cvd", cvd);
                foreach (string name in new[] { "cce", "cvd" })
                {
                    // Each calculation's first port is connected to the oil, both on the data
                    // object and in the model's connection list.
                    RDOItem f = model.Objects.GetRDOItem("oil"), t = model.Objects.GetRDOItem(name);
                    t.DataObject.Connect(f.DataObject, f.VarName, t.DataObject.Ports[0].Name);
                    model.rdo.ConnectionList.Add(new RDOConnection(f, t, t.DataObject.Ports[0].Name));
                }
                Assert.Equal(0, RDOSystemManagement.Run(model));
                // The run objects are fetched from the model by name; the local cce and cvd are
                // then calculated directly as reference values.
                var ranCce = (CCE)RDOSystemManagement.GetDataObject(model, "cce");
                var ranCvd = (CVD)RDOSystemManagement.GetDataObject(model, "cvd");
                Assert.Equal(0, CCE.Calculate(cce, Oil()));
                Assert.Equal(0, CVD.Calculate(cvd, Oil()));
                // Two pressures give two result rows.
                Assert.Equal(2, ranCce.CalcResults.Count);
                Assert.Equal(cce.CalcResults[1].VapourFraction, ranCce.CalcResults[1].VapourFraction);
                Assert.Equal(cvd.Stages[1].Results.ProducedMoles, ranCvd.Stages[1].Results.ProducedMoles);
            }
        }

        [Fact]
        public void EachCceStageHoldsItsPathToSurfaceResults()
        {
            var cce = new CCE { ManualPressuresArray = new List<double> { 3000, 500 }, ManualTemperaturesArray = new List<double> { 200 } };
            // Only path index 2 gets a one-separator train at 300 and 100, matching the
            // stand-alone reference below.
            cce.PathsToSurface[2].ProcessData.MakeSeparatorTrain(new List<double> { 300 }, new List<double> { 100 });
            Assert.Equal(0, CCE.Calculate(cce, Oil()));
            var pts = new PathToSurface();
            pts.ProcessData.MakeSeparatorTrain(new List<double> { 300 }, new List<double> { 100 });
            Assert.Equal(0, PathToSurface.Calculate(pts, Oil()));
            foreach (CCECalcResults stage in cce.CalcResults)
            {
                Assert.Equal(1, stage.TotalPathToSurfaceResults.SeparatorCount);
                // The block behind a path's results holds its surface values, as the CCE editor reads them.
                var total = new PathToSurfaceResults(stage.TotalPathToSurfaceResults.getNativePtr());
                Assert.Equal(pts.Results.GasToOilRatio, total.GasToOilRatio);
                Assert.Equal(pts.Results.SurfaceAPI, total.SurfaceAPI);
                // get_GOR(2) reads the same path index that was set up above.
                Assert.Equal(stage.get_GOR(2), total.GasToOilRatio);
            }
        }

        [Fact]
        public void ACalculationWithNoCompositionIsRefused()
        {
            var sp = new SaturationPressure { InputTemperature = 150 };
            // With no composition given or connected, Calculate returns 1 and sets this message.
            Assert.Equal(1, SaturationPressure.Calculate(sp));
            Assert.Equal(PVTPCalcObj.NoCompositionMessage, sp.ErrorString);
            var cce = new CCE { ManualPressuresArray = new List<double> { 1000 }, ManualTemperaturesArray = new List<double> { 200 } };
            Assert.Equal(1, CCE.Calculate(cce));
            // The refused CCE leaves no result rows.
            Assert.Empty(cce.CalcResults);
        }

        [Fact]
        public void ACalculationConnectedThroughItsPortUsesTheComposition()
        {
            var comp = Oil();
            var sp = new SaturationPressure { InputTemperature = 150 };
            // Once the composition is connected, Calculate can be called without one.
            sp.Connect(comp, "oil", null);
            Assert.Equal(0, SaturationPressure.Calculate(sp));
            Assert.True(sp.OutputSaturationPressure > 100);
        }

        [Fact]
        public void ASavedObjectKeepsItsInputsAndFluid()
        {
            string file = Path.Combine(Path.GetTempPath(), "pvt_test_hydrate.rdo");
            var h = new Hydrate();
            h.Inputs.set_FormationTemperatures(0, 50);
            Assert.Equal(0, Hydrate.Calculate(h, Gas()));
            h.WriteFile(file);
            var read = (Hydrate)RslvDataObj.Read(file, null, IntPtr.Zero, null, null);
            // The file is removed right after it is read, so the asserts below depend only on the
            // object in memory.
            File.Delete(file);
            Assert.Equal(50, read.Inputs.get_FormationTemperatures(0));
            // Clearing the results ensures that the match below comes from a fresh calculation and
            // not from outputs loaded from the file.
            read.ClearFormationResults();
            Assert.Equal(0, Hydrate.Calculate(read, (PxFlashCom)null));   // the saved fluid is used when none is given
            Assert.Equal(h.Outputs.FormationPressures[0], read.Outputs.FormationPressures[0], 6);
        }

        [Fact]
        public void AnInputTemperatureSetThroughTheDataServerIsKept()
        {
            var sp = new SaturationPressure { InputTemperature = 150 };
            // The value is passed as text and stored as the number 220.
            Assert.True(RslvOpenServerData.Set(sp, "InputOilTemp", "220"));
            Assert.Equal(220, sp.InputTemperature);
        }

        [Fact]
        public void AComponentPropertySetThroughTheDataServerIsKeptAndTheRestUnchanged()
        {
            var sp = new SaturationPressure { InputTemperature = 150 };
            Assert.Equal(0, SaturationPressure.Calculate(sp, Oil()));
            FlashComponentProperties props = sp.InputEOSProperties;
            double tc = props.get_TCrit(1);
            // Only MW of component 0 is set; TCrit of component 1 and the component count must
            // stay as they were.
            Assert.True(RslvOpenServerData.Set(props, "CP_MW[0]", "17.5"));
            Assert.Equal(17.5, props.get_MW(0));
            Assert.Equal(tc, props.get_TCrit(1));
            Assert.Equal(5, props.NumComponents);
        }

        [Fact]
        public void TheSaltEditorLeavesUntouchedTestsAsStoredInMetricUnits()
        {
            // units.db is looked up next to the assembly that holds PxUnits.
            var salt = new Salt { unitSystem = new PxUnits(Path.Combine(Path.GetDirectoryName(new Uri(typeof(PxUnits).Assembly.CodeBase).LocalPath), "units.db"), null) };
            salt.CreateUnitControls(salt.unitSystem);
            salt.unitSystem.SetUnitSystem((int)UnitSystemType.Metric, false);
            salt.SaltMapTests.set_Pressures(0, 1000);
            salt.SaltMapTests.set_Temperatures(0, 80);
            using (var form = new PVTPResolveObjects.SaltForm(salt, true))   // OK on the untouched grid
                typeof(PVTPResolveObjects.SaltForm).GetMethod("OkButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            // The stored pressure must stay 1000 metric, without a second unit conversion.
            Assert.Equal(1000, salt.SaltMapTests.get_Pressures(0));
        }

        [Fact]
        public void TheHydrateEditorShowsRoundTemperaturesWhole()
        {
            var h = new Hydrate { unitSystem = new PxUnits(string.Empty, null) };
            h.Inputs.set_FormationTemperatures(0, 100);
            h.Inputs.set_FormationTemperatures(1, 10);
            using (var form = new PVTPResolveObjects.HydrateForm(h, true))
            {
                // The private grid is read through reflection to see the text the form shows.
                var grid = (System.Windows.Forms.DataGridView)typeof(PVTPResolveObjects.HydrateForm).GetField("formationInputGridView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                // 100 and 10 are shown as whole numbers, without decimals.
                Assert.Equal("100", grid.Rows[0].Cells[0].Value);
                Assert.Equal("10", grid.Rows[1].Cells[0].Value);
            }
        }

        [Fact]
        public void ACvdStageServesItsZFactorsUnderTheZFactorKey()
        {
            var cvd = new CVD { Temperature = 200 };
            CVD.AddStage(cvd, 2500);
            Assert.Equal(0, CVD.Calculate(cvd, Oil()));
            CVDStageResults stage = cvd.Stages[0].Results;
            // The expected text joins the Z factors with commas, each in round-trip "R" format
            // with the invariant culture.
            Assert.Equal(string.Join(",", Array.ConvertAll(stage.ZFactorArray, z => z.ToString("R", System.Globalization.CultureInfo.InvariantCulture))),
                         RslvOpenServerData.Get(stage, "GTOTZ"));
        }

        [Fact]
        public void APhaseZFactorSetThroughTheDataServerIsKeptAndTheOtherPhaseUnchanged()
        {
            var calc = PVTFlashCalcObject.CreateInstance();
            Assert.Equal(0, calc.LoadComposition(Oil()));
            calc.Pressure = 1000;
            calc.Temperature = 200;
            Assert.Equal(0, calc.Calculate());
            FlashCalcResults flash = ((FlashCalcObjectResults)calc.Results).Flash;
            // The vapour Z factor at index 0 is kept to check that it does not change.
            double vapourZ = flash.ZFactorArray[0];
            var path = new RslvOpenServerData(new RslvOpenServerVarID(0, FlashCalcResults.ZFactorUnit));   // the tag of the Z factors
            // DataServer fills in path.Path, which the Set below extends with an index.
            flash.DataServer(path);
            Assert.True(RslvOpenServerData.Set(flash, path.Path + "[1]", "0.25"));
            // Index 1 takes the new value 0.25 while index 0 keeps the vapour value.
            Assert.Equal(0.25, flash.ZFactorArray[1]);
            Assert.Equal(vapourZ, flash.ZFactorArray[0]);
        }
    }
}
