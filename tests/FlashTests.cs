/*
 * Exercises the equation-of-state flash on compositions from the shared component table. Two-phase
 * flashes are checked by material balance, phase enrichment and equal fugacities, followed by mole
 * weight, mole count, surface volumes and GOR/CGR recombination. Blending, allocation and lumping
 * parts are driven through Connect, rate setters and Execute, which return 0 on success and 1 with
 * an error message on bad input. Lumping is also run inside an RDO system model and through a file
 * round trip. The last test writes a composition and a blend to files, reads them back and imports
 * the XML form.
 */
using System;
using System.IO;
using Beldevel.BRIDEVIK.RDOManager;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.RDOSystem;
using Xunit;
using static Scientific.Tests.Compositions;

namespace Scientific.Tests
{
    public class FlashTests
    {
        /// <summary>
        /// Methane, propane and n-decane at 0.5/0.2/0.3, a light-plus-heavy mixture that the
        /// asserts below require to split into two phases at both test points.
        /// </summary>
        static PxFlashCom Oil() { return Comp(("C1", 0.5), ("C3", 0.2), ("nC10", 0.3)); }

        [Fact]
        public void FlashAtTwoPointsSplitsThePhasesByMaterialBalance()
        {
            PxFlashCom c = Oil();
            double[] z = { 0.5, 0.2, 0.3 };
            // A negative value marks the first point, before there is any vapour fraction to
            // compare against.
            double lastV = -1;
            foreach (double[] pt in new[] { new[] { 500.0, 100.0 }, new[] { 2000.0, 150.0 } })
            {
                double p = pt[0];
                // EOSFlash returns 0 on success and leaves its results on the composition object,
                // in FlashResults, FlashResultsShort and FlashPt.
                Assert.Equal(0, PxFlashCom.EOSFlash(c, (ResolveObjDouble)p, (ResolveObjDouble)pt[1]));
                PxFlashResults r = c.FlashResults;
                Assert.Equal(p, c.FlashPt.Pressure);
                Assert.InRange(r.VapourFraction, 0.01, 0.99);
                for (int i = 0; i < 3; i++)
                    Assert.Equal(z[i], r.VapourFraction * r.get_VapourComposition(i) + (1 - r.VapourFraction) * r.get_LiquidComposition(i), 6);
                // The lightest component is enriched in the vapour and the heaviest in the liquid,
                // relative to the feed.
                Assert.True(r.get_VapourComposition(0) > z[0] && r.get_LiquidComposition(2) > z[2]);
                Assert.True(r.LiquidDensity > r.VapourDensity);
                if (lastV >= 0) Assert.True(r.VapourFraction < lastV); // more gas dissolves nearer the bubble point
                lastV = r.VapourFraction;
                // equal fugacities in both phases at equilibrium
                for (int i = 0; i < 3; i++)
                    Assert.Equal(1.0, c.FlashResultsShort.get_VapourFugacity(i) / c.FlashResultsShort.get_LiquidFugacity(i), 4);
            }
            // far above the bubble point below the pseudo-critical temperature: one liquid phase
            PxFlashCom.EOSFlash(c, (ResolveObjDouble)6000.0, (ResolveObjDouble)100.0);
            Assert.Equal(0.0, c.FlashResults.VapourFraction);
        }

        [Fact]
        public void PastingOnlyTheAcentricColumnSetsItWithoutTheComposition()
        {
            PxFlashCom c = Oil();
            // Column index 5 is the only selected column, so the one pasted row of three values
            // fills that column component by component; the composition checked afterwards must
            // stay at its built value.
            var set = new Beldevel.ResolveMgd.TwoDSetData { selectedColumns = new System.Collections.Generic.List<int> { 5 } };
            set.data.Add(new System.Collections.Generic.List<string> { "0.1", "0.2", "0.3" });
            c.SetFormFormattedData(set);
            Assert.Equal(0.3, c.get_Acentric(2));
            Assert.Equal(0.2, c.get_Composition(1), 9);
        }

        [Fact]
        public void MoleWeightMolesAndSurfaceVolumesFollowFromTheComponents()
        {
            PxFlashCom c = Comp(("C1", 1.0), ("C3", 1.0), ("nC10", 2.0)); // normalised to 0.25/0.25/0.5
            // Mole weight is the mole-fraction-weighted sum: 4.01075 + 11.02425 + 71.1425 =
            // 86.1775.
            double mw = 0.25 * 16.043 + 0.25 * 44.097 + 0.5 * 142.285;
            Assert.Equal(mw, PxFlashCom.EOSFlashCalcMoleWeight(c), 9);
            // The number of moles is mass divided by mole weight: 1000 / 86.1775 ≈ 11.604.
            Assert.Equal(1000 / mw, PxFlashCom.EOSFlashCalcNumberMoles(c, (ResolveObjDouble)1000.0), 9);
            double oil = 0, gas = 0, oil2 = 0, gas2 = 0;
            PxFlashCom.EOSFlashCalcVolumesFromMoles(c, (ResolveObjDouble)10.0, ref oil, ref gas);
            // Volumes scale linearly with moles, so going from 10 to 20 moles doubles the oil
            // volume.
            PxFlashCom.EOSFlashCalcVolumesFromMoles(c, (ResolveObjDouble)20.0, ref oil2, ref gas2);
            Assert.True(oil > 0 && gas > 0);
            Assert.Equal(2 * oil, oil2, 9);
            PxFlashCom.EOSFlashToStd(c);
            // EOSFlashToStd fills FlashResultsStd; its GOR equals gas over oil volume times 1e6,
            // matching the volumes computed from moles.
            Assert.Equal(gas * 1e6 / oil, c.FlashResultsStd.GOR, 6);
        }

        [Fact]
        public void TargetGorFlashRecombinesToTheTargetRatio()
        {
            PxFlashCom c = Oil(), o = new PxFlashCom();
            PxFlashCom.EOSFlashToStd(c);
            double gor0 = c.FlashResultsStd.GOR;
            // Asks for twice the composition's own surface GOR; a return of 0 means the recombined
            // composition was written into o.
            Assert.Equal(0, PxFlashCom.EOSFlashTargetGOR(c, o, (ResolveObjDouble)60.0, (ResolveObjDouble)(2 * gor0), 0));
            PxFlashCom.EOSFlashToStd(o);
            Assert.Equal(2 * gor0, o.FlashResultsStd.GOR, 3);
            Assert.True(o.get_Composition(0) > 0.5); // richer in methane than the input
            // CGR from the original: the same target reached from the recombined composition
            Assert.Equal(0, PxFlashCom.EOSFlashTargetCGR(o, o, (ResolveObjDouble)60.0, (ResolveObjDouble)100.0, 1));
            PxFlashCom.EOSFlashToStd(o);
            Assert.Equal(100.0, o.FlashResultsStd.CGR, 3);
            // a composition that is all gas at surface has no oil to recombine with
            Assert.Equal(1, PxFlashCom.EOSFlashTargetGOR(Comp(("C1", 1.0)), new PxFlashCom(), (ResolveObjDouble)60.0, (ResolveObjDouble)1000.0, 0));
        }

        [Fact]
        public void FlashOfAnEmptyCompositionFails()
        {
            // An object with no components cannot be flashed, and all-zero mole amounts cannot be
            // normalised for a mole weight; both cases surface as exceptions rather than result
            // codes.
            Assert.ThrowsAny<Exception>(() => PxFlashCom.EOSFlash(new PxFlashCom(), (ResolveObjDouble)100.0, (ResolveObjDouble)60.0));
            PxFlashCom zero = Comp(("C1", 0.0), ("C3", 0.0));
            Assert.ThrowsAny<Exception>(() => PxFlashCom.EOSFlashCalcMoleWeight(zero));
        }

        /// <summary>
        /// Connects two source compositions to a fresh blend and sets their mole rates by source
        /// index, in connection order.
        /// </summary>
        static CompositionBlend Blend(PxFlashCom a, PxFlashCom b, double ra, double rb)
        {
            var blend = new CompositionBlend();
            blend.Connect(a, "A", null);
            blend.Connect(b, "B", null);
            blend.set_MoleRate(0, ra);
            blend.set_MoleRate(1, rb);
            return blend;
        }

        [Fact]
        public void BlendByMoleRatesGivesTheWeightedMixture()
        {
            PxFlashCom a = Comp(("C1", 0.9), ("C3", 0.1)), b = Comp(("C3", 0.3), ("C1", 0.2), ("nC10", 0.5));
            CompositionBlend blend = Blend(a, b, 30, 70);
            string err = "";
            Assert.Equal(0, blend.Execute(ref err));
            PxFlashCom r = blend.ResultComposition;
            // The result carries the union of the sources' components, matched by name even though
            // b lists them in a different order.
            Assert.Equal(3, r.NumComponents);
            // Each fraction is the rate-weighted average: C1 = (30·0.9 + 70·0.2)/100 = 0.41. A
            // component absent from a source counts as zero there, so nC10 = 70·0.5/100 = 0.35.
            Assert.Equal((30 * 0.9 + 70 * 0.2) / 100, r.get_Composition(r.GetComponentIndex("C1")), 12);
            Assert.Equal((30 * 0.1 + 70 * 0.3) / 100, r.get_Composition(r.GetComponentIndex("C3")), 12);
            Assert.Equal(0.35, r.get_Composition(r.GetComponentIndex("nC10")), 12);
            Assert.Equal(100, blend.TotalMoleRate, 12);
            // Total mass rate is the sum of each mole rate times that source's mole weight.
            Assert.Equal(30 * PxFlashCom.EOSFlashCalcMoleWeight(a) + 70 * PxFlashCom.EOSFlashCalcMoleWeight(b), blend.TotalMassRate, 9);
            // by mass: the same blend when the mass rates of those moles are given
            blend.set_MassRate(0, 30 * PxFlashCom.EOSFlashCalcMoleWeight(a));
            // The indexer sets source 0's rate type to 1, so its mass rate is used; the mass of 30
            // moles gives back 30 moles, so C1 stays 0.41.
            blend[0] = 1;
            Assert.Equal(0, blend.Execute(ref err));
            Assert.Equal(0.41, blend.ResultComposition.get_Composition(0), 9);
        }

        [Fact]
        public void BlendWithoutSourcesOrRatesReportsAnError()
        {
            string err = "";
            // With no sources, or with all rates zero, Execute returns 1 and fills err.
            Assert.Equal(1, new CompositionBlend().Execute(ref err));
            Assert.NotEqual("", err);
            err = "";
            Assert.Equal(1, Blend(Oil(), Oil(), 0, 0).Execute(ref err));
            Assert.NotEqual("", err);
        }

        [Fact]
        public void AllocationOfABlendReturnsTheSourceRates()
        {
            PxFlashCom a = Comp(("C1", 0.9), ("C3", 0.1)), b = Comp(("C1", 0.2), ("C3", 0.3), ("nC10", 0.5));
            CompositionBlend blend = Blend(a, b, 30, 70);
            string err = "";
            blend.Execute(ref err);
            // A total of 100 moles of the blended composition is to be split back among the
            // sources.
            var alloc = new CompositionAllocation { Basis = 1, MoleRate = 100 };
            // The first connection is the total stream, and the following ones are the sources,
            // indexed in the results in connection order.
            alloc.Connect(blend.ResultComposition, "Total", "S39509");
            alloc.Connect(a, "A", "S39459");
            alloc.Connect(b, "B", "S39459");
            Assert.Equal(0, alloc.Execute(ref err));
            // Solving the component balance recovers the blend's 30 and 70 mole rates; each mass
            // result is moles times that source's mole weight.
            Assert.Equal(30, alloc.get_MoleResult(0), 6);
            Assert.Equal(70, alloc.get_MoleResult(1), 6);
            Assert.Equal(70 * PxFlashCom.EOSFlashCalcMoleWeight(b), alloc.get_MassResult(1), 4);
            // on a mass basis the total mass gives the same moles
            Assert.Equal(0, CompositionAllocation.AllocateFromMass(alloc, blend.TotalMassRate, blend.ResultComposition, new object[] { a, b }));
            Assert.Equal(30, alloc.get_MoleResult(0), 6);
        }

        [Fact]
        public void AllocationOnIdenticalSourcesHasNoAnswer()
        {
            string err = "";
            // With two identical sources the component balance has no unique solution: Calculate
            // returns null with an error message, while AllocateFromMoles throws a plain
            // Exception.
            Assert.Null(CompositionAllocation.Calculate(1, 100, Oil(), new[] { Oil(), Oil() }, ref err));
            Assert.NotEqual("", err);
            Assert.Throws<Exception>(() => CompositionAllocation.AllocateFromMoles(new CompositionAllocation(), 100, Oil(), new object[] { Oil(), Oil() }));
        }

        [Fact]
        public void LumpThenDelumpRestoresTheHeavyEnd()
        {
            PxFlashCom c = Comp(("C1", 0.5), ("nC7", 0.2), ("C3", 0.1), ("nC10", 0.2));
            var lump = new CompositionLump();
            lump.Connect(c, "In", null);
            string err = "";
            Assert.Equal(0, lump.Execute(ref err));
            PxFlashCom lumped = (PxFlashCom)lump.GetOutput();
            Assert.Equal(3, lumped.NumComponents);
            // nC7 and nC10 are lumped into one C7+ component while C1 and C3 stay, which gives
            // three components.
            int h = lumped.GetComponentIndex("C7+");
            Assert.Equal(0.4, lumped.get_Composition(h), 12);
            // The lump's fraction is 0.2 + 0.2 = 0.4 and its MW is the mole-weighted average
            // (20.0408 + 28.457)/0.4 ≈ 121.24, so the mixture mole weight is unchanged.
            Assert.Equal((0.2 * 100.204 + 0.2 * 142.285) / 0.4, lumped.get_MW(h), 9);
            Assert.Equal(PxFlashCom.EOSFlashCalcMoleWeight(c), PxFlashCom.EOSFlashCalcMoleWeight(lumped), 9);

            // The same part object is reused: Delump = 1 reverses the operation, and the original
            // input is disconnected so that only the lumped composition feeds it.
            var delump = lump;
            delump.Delump = 1;
            delump.Disconnect(c);
            delump.Connect(lumped, "In", null);
            Assert.Equal(0, delump.Execute(ref err));
            PxFlashCom back = (PxFlashCom)delump.GetOutput();
            Assert.Equal(4, back.NumComponents);
            // The delumped result gets back all four components, with each heavy fraction split
            // out as before.
            Assert.Equal(0.2, back.get_Composition(back.GetComponentIndex("nC10")), 12);
            Assert.Equal(PxFlashCom.EOSFlashCalcMoleWeight(c), PxFlashCom.EOSFlashCalcMoleWeight(lumped), 9); // not disposed
        }

        [Fact]
        public void DelumpDownstreamOfALumpInAnRdoSystemRestoresTheComposition()
        {
            // Seven components; the three heavy ones, nC7, nC10 and C20, lump into C7+, leaving
            // five.
            PxFlashCom c = Comp(("N2", 0.02), ("C1", 0.5), ("C2", 0.1), ("C3", 0.08), ("nC7", 0.15), ("nC10", 0.1), ("C20", 0.05));
            using (var model = new RDOSystemManagement())
            {
                // Copies of the data objects are added under names that the connection loop looks
                // up in ItemList.
                RDOSystemManagement.AddNewCopyOfDataObject(model, "Well", c);
                RDOSystemManagement.AddNewCopyOfDataObject(model, "Lump", new CompositionLump());
                RDOSystemManagement.AddNewCopyOfDataObject(model, "Delump", new CompositionLump { Delump = 1 });
                foreach (var (from, to) in new[] { ("Well", "Lump"), ("Lump", "Delump") })
                {
                    RDOItem f = model.rdo.ItemList[from], t = model.rdo.ItemList[to];
                    // Each link is made on the data objects through the target's first port and is
                    // also recorded in the model's connection list.
                    t.DataObject.Connect(f.DataObject, from, t.DataObject.Ports[0].Name);
                    model.rdo.ConnectionList.Add(new RDOConnection(f, t, t.DataObject.Ports[0].Name));
                }
                // Run returns 0 on success, after which the Lump and Delump items hold their
                // outputs.
                Assert.Equal(0, RDOSystemManagement.Run(model));
                var lumped = (PxFlashCom)model.rdo.ItemList["Lump"].DataObject.GetOutput();
                Assert.Equal(5, lumped.NumComponents);
                // the split travels with the lumped composition, also through its file
                string file = Path.GetTempFileName();
                lumped.WriteFile(file);
                // The composition read back from the file must carry enough for a fresh delump
                // part to restore it without the lump that made it.
                var read = (PxFlashCom)RslvDataObj.Read(file, null, IntPtr.Zero, null, null);
                File.Delete(file);
                var again = new CompositionLump { Delump = 1 };
                again.Connect(read, "In", null);
                string err = "";
                Assert.Equal(0, again.Execute(ref err));
                // Both the in-model delump and the delump of the read-back file must restore every
                // original fraction to twelve places, matched by name.
                foreach (var back in new[] { (PxFlashCom)model.rdo.ItemList["Delump"].DataObject.GetOutput(), (PxFlashCom)again.GetOutput() })
                {
                    Assert.Equal(7, back.NumComponents);
                    for (int i = 0; i < 7; i++)
                        Assert.Equal(c.get_Composition(i), back.get_Composition(back.GetComponentIndex(c.get_CompName(i))), 12);
                }
                Assert.Equal(PxFlashCom.EOSFlashCalcMoleWeight(c), PxFlashCom.EOSFlashCalcMoleWeight(lumped), 9);
            }
        }

        [Fact]
        public void CompositionAndBlendSurviveTheirFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "flash" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                PxFlashCom c = Oil();
                // An equation of state and one separator stage are set so that the round trip
                // checks more than the components.
                c.EOS = EOSModel.SRK;
                c.SepCount = 1;
                c.set_SepPres(0, 300);
                c.set_SepTemp(0, 80);
                c.WriteFile(Path.Combine(dir, "c.rdo"));
                var back = (PxFlashCom)RslvDataObj.Read(Path.Combine(dir, "c.rdo"), null, IntPtr.Zero, null, null);
                Assert.Equal(EOSModel.SRK, back.EOS);
                Assert.Equal(300, back.get_SepPres(0));
                Assert.Equal(PxFlashCom.EOSFlashCalcMoleWeight(c), PxFlashCom.EOSFlashCalcMoleWeight(back), 12);
                Assert.Equal("nC10", back.get_CompName(2));

                CompositionBlend blend = Blend(Oil(), Oil(), 5, 6);
                // The indexer sets source 1's rate type to 2; the read-back RateTypeList shows {0,
                // 2}, while the mole rate of 6 survives.
                blend[1] = 2;
                blend.WriteFile(Path.Combine(dir, "b.rdo"));
                var blend2 = (CompositionBlend)RslvDataObj.Read(Path.Combine(dir, "b.rdo"), null, IntPtr.Zero, null, null);
                Assert.Equal(new[] { 0, 2 }, blend2.RateTypeList);
                Assert.Equal(6, blend2.get_MoleRate(1));

                // the XML form is what EOSImportFromPRP reads
                c.WriteXml(Path.Combine(dir, "c.xml"));
                var imported = new PxFlashCom();
                // The import returns PXFLASH_NO_ERROR for the XML just written and
                // PXFLASH_FILE_ERROR for a missing file, as result codes rather than exceptions.
                Assert.Equal(PxFlashCom.ResultCode.PXFLASH_NO_ERROR, PxFlashCom.EOSImportFromPRP(imported, Path.Combine(dir, "c.xml")));
                Assert.Equal(3, imported.NumComponents);
                Assert.Equal(PxFlashCom.ResultCode.PXFLASH_FILE_ERROR, PxFlashCom.EOSImportFromPRP(imported, Path.Combine(dir, "none.prp")));
            }
            finally
            {
                // The recursive delete also removes the files written inside the folder.
                Directory.Delete(dir, true);
            }
        }
    }
}
