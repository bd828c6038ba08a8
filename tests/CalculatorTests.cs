/*
 * xUnit tests for the gradient, corrosion, erosion and slug catcher calculators; the gradient one
 * is reached through the Gradient alias. Four builder helpers set fixed inputs and vary one value,
 * so most tests run a static calculation twice and compare the results, or check an identity
 * between outputs. Other tests round-trip the objects through file streams, tag-data XML,
 * data-server names and IDs, a saved and reopened online well source, and an RDO system run. Each
 * temp file made with Path.GetTempFileName is deleted before the asserts that no longer need it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;
using Beldevel.BRIDEVIK.RDOManager;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator;
using Beldevel.BRIDEVIK.ResolveObj.ErosionCalculator;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;
using Beldevel.BRIDEVIK.ResolveObj.RDOSystem;
using Beldevel.BRIDEVIK.ResolveObj.SlugCatcherCalculator;
using Xunit;
using Gradient = Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.ProsperCalculator;

namespace Scientific.Tests
{
    public class CalculatorTests
    {
        /// <summary>
        /// Sets nine of the sixteen gradient inputs; the injection-gas and other fields keep
        /// whatever the new object holds. The inlet pressure of 3000 is relied on by later asserts.
        /// </summary>
        static Gradient Well(double oilRate)
        {
            var c = new Gradient();
            GradientInput i = c.GradientIn;
            i.Pin = 3000; i.Tin = 200; i.OilRate = oilRate; i.WaterRate = 500; i.GasRate = 1.5;
            i.OilAPI = 35; i.GasGrav = 0.7; i.WatSal = 30000; i.CO2 = 2;
            return c;
        }

        static CorrosionCalculator Corrosion(double co2)
        {
            var c = new CorrosionCalculator();
            CorrosionInput i = c.CorrosionIn;
            i.LIFE = 20; i.AVAIL = 95; i.PRS = 700; i.TMP = 140; i.CO2 = co2; i.DIAM = 8; i.VSL = 3; i.VSG = 10;
            i.RHOL = 62; i.RHOG = 2.5; i.MUL = 1; i.MUG = 0.015; i.INHRATE = 0.1;
            return c;
        }

        static ErosionCalculator Erosion(double vsg)
        {
            var c = new ErosionCalculator();
            ErosionInput i = c.ErosionIn;
            i.TYPE = 1; i.SDIA = 2.5e-4; i.RHOS = 2650; i.SPRD = 0.002; i.DIA = 6; i.LIFE = 20; i.VSL = 3; i.VSG = vsg;
            i.RHOL = 50; i.RHOG = 3; i.MUL = 1; i.MUG = 0.015; i.RADCUR = 1.5;
            return c;
        }

        static SlugCatcherCalculator SlugCatcher(double ql)
        {
            var c = new SlugCatcherCalculator();
            SlugCatcherInput i = c.SlugCatcherIn;
            i.RHOL = 50; i.RHOG = 4; i.KFCT = 0.35; i.RT = 300; i.DIA = 20; i.LTD = 4; i.QL = ql; i.QG = 70;
            i.LSFS = 0.8; i.GSFB = 0.7; i.MNSLE = 150; i.MNBLE = 600; i.SLE1000 = 1000; i.BLE1000 = 2500; i.MUL = 2; i.QOUT = 3;
            return c;
        }

        [Fact]
        public void GradientCalculationLosesMoreFrictionPressureAtTheHigherRate()
        {
            string model = Path.GetTempFileName();
            var source = new WellSourceProsperFile { FileName = model };
            // Both wells share one model source and differ only in oil rate, 2000 against 10000.
            Gradient low = Well(2000), high = Well(10000);
            Gradient.GradientCalculation(low, source);
            Gradient.GradientCalculation(high, source);
            File.Delete(model);
            foreach (GradientOutput o in new[] { low.GradientOut, high.GradientOut })
            {
                Assert.Equal(21, o.ProfileCount);
                // Outlet pressure must equal inlet pressure minus the gravity and friction losses
                // alone, to 6 decimals. Pmax equal to the inlet of 3000 means no profile point
                // rises above the inlet.
                Assert.Equal(3000 - o.DPGrav - o.DPFric, o.Pout, 6);
                Assert.True(o.Tout < 200);
                Assert.Equal(3000, o.Pmax, 6);
            }
            // A fivefold rate must cost more than five times the friction loss, not merely more.
            Assert.True(high.GradientOut.DPFric > 5 * low.GradientOut.DPFric);
            Assert.True(high.GradientOut.Vmax > low.GradientOut.Vmax);
        }

        [Fact]
        public void CorrosionCalculationRisesWithCo2AndWeighsTheInhibitorByAvailability()
        {
            CorrosionCalculator low = Corrosion(1), high = Corrosion(5);
            CorrosionCalculator.CorrosionCalculation(low);
            CorrosionCalculator.CorrosionCalculation(high);
            Assert.True(high.CorrosionOut.UNHRATE > low.CorrosionOut.UNHRATE);
            foreach (CorrosionCalculator c in new[] { low, high })
            {
                CorrosionOutput o = c.CorrosionOut;
                // The corrosion rate is weighted by availability: 95% at the inhibited rate of 0.1
                // plus 5% at the uninhibited rate. For example, an UNHRATE of 2 gives 0.095 + 0.1
                // = 0.195.
                Assert.Equal(0.95 * 0.1 + 0.05 * o.UNHRATE, o.CRSRATE, 9);
                // Over the 20-year life, rate × 20 in millimetres equals CRSLVL in inches × 25.4.
                Assert.Equal(o.CRSRATE * 20, o.CRSLVL * 25.4, 9);   // rates in mm/year, loss and allowance in inches
                // The calculation writes the computed loss back into the ALLOW input.
                Assert.Equal(o.CRSLVL, c.CorrosionIn.ALLOW);
            }
            CorrosionCalculator fromAllowance = Corrosion(3);
            // CALCTYPE 1 works backward from the allowance: 0.1 inch × 25.4 = 2.54 mm over 20
            // years, so the rate × 20 must come to 2.54.
            fromAllowance.CorrosionIn.CALCTYPE = 1;
            fromAllowance.CorrosionIn.ALLOW = 0.1;
            CorrosionCalculator.CorrosionCalculation(fromAllowance);
            Assert.Equal(2.54, fromAllowance.CorrosionOut.CRSRATE * 20, 9);
        }

        [Fact]
        public void ErosionCalculationRisesWithVelocityAndLossIsRateTimesLife()
        {
            ErosionCalculator slow = Erosion(15), fast = Erosion(30);
            ErosionCalculator.ErosionCalculation(slow);
            ErosionCalculator.ErosionCalculation(fast);
            // Doubling the gas velocity from 15 to 30 must more than triple the erosion rate.
            Assert.True(fast.ErosionOut.ERTE > 3 * slow.ErosionOut.ERTE);
            Assert.Equal(fast.ErosionOut.ERTE * 20, fast.ErosionOut.LOSS * 25.4, 9);   // rate in mm/year, loss in inches
        }

        [Fact]
        public void SlugCatcherCalculationHoldsMoreLiquidAtTheHigherRate()
        {
            SlugCatcherCalculator low = SlugCatcher(1.5), high = SlugCatcher(6);
            SlugCatcherCalculator.SlugCatcherCalculation(low);
            SlugCatcherCalculator.SlugCatcherCalculation(high);
            // HLV is QL × RT, so 1.5 × 300 = 450.
            Assert.Equal(1.5 * 300, low.SlugCatcherOut.HLV, 6);
            Assert.True(high.SlugCatcherOut.PKTV > low.SlugCatcherOut.PKTV);
            Assert.True(high.SlugCatcherOut.SCVOL >= high.SlugCatcherOut.PKTV);
            // UMAXG is KFCT × sqrt((RHOL − RHOG) / RHOG), so 0.35 × sqrt(46 / 4) ≈ 1.187.
            Assert.Equal(0.35 * Math.Sqrt(46.0 / 4), low.SlugCatcherOut.UMAXG, 9);
        }

        [Fact]
        public void InvalidInputsAreRefusedWithTheirMessage()
        {
            Gradient noWell = Well(2000);
            // Running the gradient calculation without a well source must be refused with a
            // message about the missing document.
            Assert.Contains("No document", Assert.Throws<Exception>(() => Gradient.GradientCalculation(noWell)).Message);
            Gradient noPressure = Well(2000);
            noPressure.GradientIn.Pin = 0;
            string model = Path.GetTempFileName();
            Assert.Contains("inlet pressure", Assert.Throws<Exception>(() => Gradient.GradientCalculation(noPressure, new WellSourceProsperFile { FileName = model })).Message);
            File.Delete(model);
            // Each case breaks one input (CO2 of 150, a default erosion object with no diameter,
            // gas density 60 above the liquid's 50) and matches only part of the exception
            // message.
            Assert.Contains("CO2", Assert.Throws<Exception>(() => CorrosionCalculator.CorrosionCalculation(Corrosion(150))).Message);
            Assert.Contains("diameter", Assert.Throws<Exception>(() => ErosionCalculator.ErosionCalculation(new ErosionCalculator())).Message);
            SlugCatcherCalculator heavyGas = SlugCatcher(1.5);
            heavyGas.SlugCatcherIn.RHOG = 60;
            Assert.Contains("liquid density", Assert.Throws<Exception>(() => SlugCatcherCalculator.SlugCatcherCalculation(heavyGas)).Message);
        }

        [Fact]
        public void FlowingConditionsWrittenByHandleTagDataReadBackIntoTheInputs()
        {
            string xml = Path.GetTempFileName();
            Gradient from = Well(1234), to = new Gradient();
            from.GradientIn.InjGasRate = 7000; from.GradientIn.InjN2 = 3;
            // A false flag writes the inputs to the XML file and a true flag reads them back; an
            // empty return means success.
            Assert.Equal(string.Empty, from.HandleTagData(xml, "UPS", false));
            Assert.Equal(string.Empty, to.HandleTagData(xml, "UPS", true));
            File.Delete(xml);
            Assert.Equal(1234, to.GradientIn.OilRate);
            Assert.Equal(3000, to.GradientIn.Pin);
            Assert.Equal(7000, to.GradientIn.InjGasRate);
            Assert.Equal(3, to.GradientIn.InjN2);
            // An unknown tag is reported in the return value rather than thrown, even though the
            // file is already gone.
            Assert.Contains("unrecognized tag", to.HandleTagData(xml, "XYZ", true));
        }

        [Fact]
        public void SavedCalculatorsReadBackTheirInputsAndResults()
        {
            var corrosion = Corrosion(3);
            CorrosionCalculator.CorrosionCalculation(corrosion);
            var slug = SlugCatcher(3);
            SlugCatcherCalculator.SlugCatcherCalculation(slug);
            var erosion = Erosion(20);
            ErosionCalculator.ErosionCalculation(erosion);
            var gradient = Well(4000);
            string model = Path.GetTempFileName();
            Gradient.GradientCalculation(gradient, new WellSourceProsperFile { FileName = model });
            File.Delete(model);
            // Copies are listed in the same order as saved, so index k pairs each saved object
            // with a fresh object of the same type.
            RslvDataObj[] copies = { new CorrosionCalculator(), new SlugCatcherCalculator(), new ErosionCalculator(), new Gradient() };
            RslvDataObj[] saved = { corrosion, slug, erosion, gradient };
            for (int k = 0; k < saved.Length; k++)
            {
                byte[] bytes = null;
                string err = string.Empty;
                // GetFileStream fills bytes, which are then fed straight into the copy's
                // SetFileStream, so the two formats must agree.
                Assert.Equal(0, saved[k].GetFileStream(ref bytes, ref err));
                Assert.Equal(0, copies[k].SetFileStream(bytes, ref err));
            }
            Assert.Equal(corrosion.CorrosionOut.CRSLVL, ((CorrosionCalculator)copies[0]).CorrosionOut.CRSLVL);
            Assert.Equal(slug.SlugCatcherOut.BRG, ((SlugCatcherCalculator)copies[1]).SlugCatcherOut.BRG);
            Assert.Equal(slug.SlugCatcherOut.VFLG, ((SlugCatcherCalculator)copies[1]).SlugCatcherOut.VFLG);
            Assert.Equal(erosion.ErosionOut.LOSS, ((ErosionCalculator)copies[2]).ErosionOut.LOSS);
            Assert.Equal(20, ((ErosionCalculator)copies[2]).ErosionIn.VSG);
            Assert.Equal(gradient.GradientOut.DPAcc, ((Gradient)copies[3]).GradientOut.DPAcc);
        }

        [Fact]
        public void GradientOutputsAreServedUnderTheirOwnUnitIds()
        {
            GradientOutput o = new Gradient().GradientOut;
            // The eight output variables use consecutive IDs 15520 to 15527, and the names here
            // must stay in that ID order.
            string[] names = { "S19815", "S19619", "S17947", "S17942", "S17933", "S17928", "S17921", "S18046" };
            for (int k = 0; k < names.Length; k++)
            {
                var request = new RslvOpenServerData(new RslvOpenServerVarID(0, 15520 + k));
                o.DataServer(request);
                Assert.True(request.Found);
                Assert.Contains(names[k], request.Strings);
            }
        }

        [Fact]
        public unsafe void OnlineWellSourceKeepsItsImportThroughSaveReopenAndAnRdoSystem()
        {
            string model = Path.GetTempFileName(), file = Path.GetTempFileName();
            var source = new WellSourceProsperOnLine();
            // The model file is chosen as the editor's file button does, into the model's SourceFile (Mono's reflection
            // does not read pointer fields, so the field is read through IL).
            var read = new DynamicMethod("nativeCalc", typeof(IntPtr), new[] { typeof(WellSourceProsperOnLine) }, typeof(WellSourceProsperOnLine));
            ILGenerator il = read.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, typeof(WellSourceProsperOnLine).GetField("nativeCalc", BindingFlags.NonPublic | BindingFlags.Instance));
            il.Emit(OpCodes.Ret);
            // The private nativeCalc field is read as an IntPtr through the emitted method and
            // cast to NativeModel*. The model path is then copied into its SourceFile in the
            // default encoding.
            var m = (NativeModel*)((Func<WellSourceProsperOnLine, IntPtr>)read.CreateDelegate(typeof(Func<WellSourceProsperOnLine, IntPtr>)))(source);
            byte[] name = Encoding.Default.GetBytes(model);
            Marshal.Copy(name, 0, (IntPtr)m->SourceFile, name.Length);
            using (var form = new global::ProsperCalculator.WellSourceDataProsperOnLineForm(source))
                form.GetType().GetMethod("ImportSourceData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            source.WriteFile(file);
            // Reopening from the saved file checks that the imported data survives WriteFile and
            // Read.
            RslvDataObj reopened = RslvDataObj.Read(file, null, IntPtr.Zero, null, null);
            File.Delete(file);
            // The expected result comes from the file-based source on the same model, which the
            // online source has to match.
            Gradient expected = Well(2000);
            Gradient.GradientCalculation(expected, new WellSourceProsperFile { FileName = model });
            File.Delete(model);
            using (var system = new RDOSystemManagement())
            {
                RDOSystemManagement.AddNewCopyOfDataObject(system, "Well", reopened);
                RDOSystemManagement.AddNewCopyOfDataObject(system, "Gradient", Well(2000));
                RDOItem from = system.rdo.ItemList["Well"], to = system.rdo.ItemList["Gradient"];
                // The link is made both between the two data objects and in the system's
                // connection list, under the same WellDataSource name.
                to.DataObject.Connect(from.DataObject, "Well", "WellDataSource");
                system.rdo.ConnectionList.Add(new RDOConnection(from, to, "WellDataSource"));
                // A zero from Run means success; the reopened well must then give the same outlet
                // pressure to 9 decimals.
                Assert.Equal(0, RDOSystemManagement.Run(system));
                GradientOutput o = ((Gradient)RDOSystemManagement.GetDataObject(system, "Gradient")).GradientOut;
                Assert.Equal(21, o.ProfileCount);
                Assert.Equal(expected.GradientOut.Pout, o.Pout, 9);
            }
        }

        [Fact]
        public void WellFileSourceReportsAMissingFile()
        {
            var source = new WellSourceProsperFile { FileName = Path.Combine(Path.GetTempPath(), "no-such-well.model") };
            var errors = new WrkResolveInterfaceValidationEntries();
            // Validation of a missing file fails with exactly one entry.
            Assert.False(source.ValidateData(errors));
            Assert.Single(errors);
            string err = string.Empty;
            // Loading returns 1, and the error message names the missing file.
            Assert.Equal(1, source.LoadProsperDocument(IntPtr.Zero, ref err));
            Assert.Contains("no-such-well.model", err);
        }

        [Fact]
        public void GradientInletPressureIsServedUnderItsOwnName()
        {
            GradientInput i = Well(2000).GradientIn;
            // ID 15501 is the one GradientInput.DataServer pairs with PIN.avk.
            var request = new RslvOpenServerData(new RslvOpenServerVarID(0, 15501));
            i.DataServer(request);
            Assert.True(request.Found);
            Assert.Contains("PIN.avk", request.Strings);
        }

        [Fact]
        public void SlugCatcherOneInThousandInputsAreServedUnderTheirOwnIdsAndUnits()
        {
            SlugCatcherInput i = SlugCatcher(100).SlugCatcherIn;
            int[] ids = { 15627, 15628, 15629 };
            string[] names = { "S24305", "S24297", "S24289" };
            for (int k = 0; k < ids.Length; k++)
            {
                var request = new RslvOpenServerData(new RslvOpenServerVarID(0, ids[k]));
                i.DataServer(request);
                Assert.True(request.Found);
                Assert.Contains(names[k], request.Strings);
            }
            // Loads units.db from beside the PxUnits assembly, registers the calculator's units
            // and switches to metric.
            var units = new PxUnits(Path.Combine(Path.GetDirectoryName(new Uri(typeof(PxUnits).Assembly.CodeBase).LocalPath), "units.db"), null);
            SlugCatcherCalculator.CreateUnits(units);
            units.SetUnitSystem((int)UnitSystemType.Metric, false);
            var read = new RslvOpenServerData("S24261.S24305", RslvFuncType.Read) { Units = units };
            i.DataServer(read);
            // The SLE1000 input of 1000 reads back as 304.8, which is 1000 × 0.3048, the
            // foot-to-metre factor.
            Assert.Equal(304.8, double.Parse(read.Result, System.Globalization.CultureInfo.InvariantCulture), 6);
        }

        [Fact]
        public void SlugCatcherInputsWrittenThroughTheDataServerAreKept()
        {
            SlugCatcherCalculator c = SlugCatcher(1.5);
            // A write through the path must update QL and read back as the same text.
            Assert.True(RslvOpenServerData.Set(c, "S24261.S24215", "123"));
            Assert.Equal(123, c.SlugCatcherIn.QL);
            Assert.Equal("123", RslvOpenServerData.Get(c, "S24261.S24215"));
            Assert.True(RslvOpenServerData.Set(c, "S24261.S19388", "55.5"));
            Assert.Equal(55.5, c.SlugCatcherIn.RHOL);
            // Writing RHOL must leave the other inputs alone; QG keeps its builder value of 70.
            Assert.Equal(70, c.SlugCatcherIn.QG);
        }
    }
}
