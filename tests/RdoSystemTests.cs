/*
 * Checks how the RDO system model runs, exports, imports and logs, using a small data object,
 * RdoStep, that records the order in which objects execute. Most tests build a model, link its
 * items at two levels (on the data objects' ports and in the model's connection list), and then
 * run it or round-trip it through a temporary file. RdoStep's static Executed list is shared by
 * all tests, so a test must clear it before relying on its contents. The last test hand-builds
 * binary streams and checks that a stream naming a type that is not a data object is refused
 * before that type is ever constructed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.RDOManager;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using Beldevel.BRIDEVIK.ResolveObj.RDOSystem;
using PxManagedUtils;
using RDOManager;
using Xunit;

namespace Scientific.Tests
{
    /// <summary>A data object that records the order in which objects execute.</summary>
    [WrkType("Step", "ResolveObject")]
    public class RdoStep : RslvDataObj
    {
        /// <summary>
        /// Static, so every RdoStep instance in every test appends to the same list.
        /// </summary>
        public static readonly List<string> Executed = new List<string>();
        public string Label = "";

        protected override void SetPorts()
        {
            // The single input port accepts RdoStep objects; its name must match the default port
            // used by Connect below.
            Ports.Add(new ResolveObjPort("Upstream", typeof(RdoStep), 0, 2));
        }

        public override int Execute(ref string err)
        {
            // The label is appended when the object runs, so the list order is the execution
            // order; for the chain a→b→c the list ends up as a, b, c.
            Executed.Add(Label);
            return EXEC.SUCCESS;
        }

        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
            // Only the label is streamed, as UTF-8, so Export and Import restore exactly the label
            // and nothing else.
            byteArray = System.Text.Encoding.UTF8.GetBytes(Label);
            return 0;
        }

        public override int SetFileStream(byte[] byteArray, ref string err)
        {
            Label = System.Text.Encoding.UTF8.GetString(byteArray);
            return 0;
        }
    }

    public class RdoSystemTests
    {
        private static RDOSystemManagement MakeChain()
        {
            // Builds three RdoSteps linked as a→b→c.
            var model = new RDOSystemManagement();
            // Added downstream first, so that only the connections give the order.
            foreach (string name in new[] { "c", "b", "a" })
                RDOSystemManagement.AddNewCopyOfDataObject(model, name, new RdoStep { Label = name });
            Connect(model, "a", "b");
            Connect(model, "b", "c");
            return model;
        }

        private static void Connect(RDOSystemManagement model, string from, string to, string port = "Upstream")
        {
            RDOItem f = model.Objects.GetRDOItem(from), t = model.Objects.GetRDOItem(to);
            // The link is made twice: first on the target data object's port, then as an entry in
            // the model's connection list, and the round-trip test checks that both come back
            // after import.
            t.DataObject.Connect(f.DataObject, f.VarName, port);
            model.rdo.ConnectionList.Add(new RDOConnection(f, t, port));
        }

        [Fact]
        public void RunExecutesItemsInConnectionOrder()
        {
            using (var model = MakeChain())
            {
                RdoStep.Executed.Clear();
                // The items were added as c, b, a, so a result of a, b, c can only come from the
                // connections and not from insertion order.
                Assert.Equal(0, RDOSystemManagement.Run(model));
                Assert.Equal(new[] { "a", "b", "c" }, RdoStep.Executed);
            }
        }

        [Fact]
        public void ExportThenImportGivesTheSameItemsAndConnections()
        {
            // GetTempFileName creates an empty file, and the finally block removes it even when an
            // assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                using (var model = MakeChain())
                using (var read = new RDOSystemManagement())
                {
                    RDOSystemManagement.Export(model, file);
                    RDOSystemManagement.Import(read, file);
                    // The names are compared as sequences, so the imported model must also keep
                    // their order.
                    Assert.Equal(model.ObjectNames, read.ObjectNames);
                    Assert.Equal("b", ((RdoStep)RDOSystemManagement.GetDataObject(read, "b")).Label);
                    Assert.Equal(2, read.rdo.ConnectionList.Count);
                    // The connections are replayed on the data objects themselves.
                    var c = RDOSystemManagement.GetDataObject(read, "c");
                    // Assert.Same requires the very instance imported as "b", which shows that
                    // import rebuilt the port links between the new objects.
                    Assert.Same(RDOSystemManagement.GetDataObject(read, "b"), c.Ports["Upstream"].incoming[0].fromObj);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AChainFromABlendNotYetRunIsReadBackAndASourceThatCanNeverFitIsRefused()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (var model = new RDOSystemManagement())
                using (var read = new RDOSystemManagement())
                {
                    RDOSystemManagement.AddNewCopyOfDataObject(model, "A", Compositions.Comp(("C1", 0.9), ("C3", 0.1)));
                    RDOSystemManagement.AddNewCopyOfDataObject(model, "B", Compositions.Comp(("C1", 0.2), ("nC10", 0.8)));
                    RDOSystemManagement.AddNewCopyOfDataObject(model, "Blend", new CompositionBlend());
                    RDOSystemManagement.AddNewCopyOfDataObject(model, "Psat", new SaturationPressure { InputTemperature = 200, SolveOnExecute = 1 });
                    // The blend's port name is read from its first port rather than written out,
                    // and both sources are connected to that port.
                    string blendPort = RDOSystemManagement.GetDataObject(model, "Blend").Ports[0].Name;
                    Connect(model, "A", "Blend", blendPort);
                    Connect(model, "B", "Blend", blendPort);
                    Connect(model, "Blend", "Psat", "Composition");
                    var blend = (CompositionBlend)RDOSystemManagement.GetDataObject(model, "Blend");
                    // The rates are set after connecting and before export, so the exported blend
                    // carries them without having run.
                    blend.set_MoleRate(0, 30);
                    blend.set_MoleRate(1, 70);
                    RDOSystemManagement.Export(model, file);
                    RDOSystemManagement.Import(read, file);
                    Assert.Equal(3, read.rdo.ConnectionList.Count);
                    // The reference value is computed directly from the imported blend's output at
                    // the same temperature, and Psat's output must match it exactly.
                    Assert.Equal(0, RDOSystemManagement.Run(read));
                    var expected = new SaturationPressure { InputTemperature = 200 };
                    Assert.Equal(0, SaturationPressure.Calculate(expected, (PxFlashCom)RDOSystemManagement.GetDataObject(read, "Blend").GetOutput()));
                    Assert.Equal(expected.OutputSaturationPressure, ((SaturationPressure)RDOSystemManagement.GetDataObject(read, "Psat")).OutputSaturationPressure);
                }
            }
            finally
            {
                File.Delete(file);
            }
            // An allocation hands on rates, never a composition.
            Assert.Throws<ArgumentException>(() => new SaturationPressure().Connect(new CompositionAllocation(), "Alloc", "Composition"));
        }

        [Fact]
        public void EditorLogShowsOnlyTheErrorLineInRed()
        {
            var box = new RichTextBox();
            var log = new LogWriter(box);
            log.AppendLog("failed", LogSeverity.eError);
            log.AppendLog("done", LogSeverity.eMsg);
            // Selecting one character of each line and reading SelectionColor gives that line's
            // colour: red for the error, the box's ForeColor for the plain message.
            box.Select(box.Text.IndexOf("failed"), 1);
            Assert.Equal(Color.Red.ToArgb(), box.SelectionColor.ToArgb());
            box.Select(box.Text.IndexOf("done"), 1);
            Assert.Equal(box.ForeColor.ToArgb(), box.SelectionColor.ToArgb());
        }

        [Fact]
        public void CandidateListOffersTheDataObjectsOfAnAssembly()
        {
            // The assembly file at this location is scanned, and only the presence of RdoStep
            // among the returned keys is checked.
            RDOTypeList types = RDOCandidateAssemblyList.GetAvailableTypes(typeof(RdoStep).Assembly.Location, out string category);
            Assert.Contains(typeof(RdoStep), types.Keys);
        }

        /// <summary>A plain class that is no data object; counts how often it is built.</summary>
        public class RdoNotADataObject
        {
            /// <summary>
            /// Counts constructor calls; the last test resets it to zero before reading so that any
            /// construction during deserialisation shows up.
            /// </summary>
            public static int Built;
            public RdoNotADataObject() { Built++; }
        }

        /// <summary>Writes an item as RDOItem does, but naming the type above as its data object type.</summary>
        private sealed class ItemOfAnotherType : System.Runtime.Serialization.ISerializationSurrogate
        {
            public void GetObjectData(object obj, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                // The stream declares the non-data-object class as the item's type, paired with an
                // empty file stream.
                info.AddValue("ObjectType", typeof(RdoNotADataObject), typeof(Type));
                info.AddValue("FileStream", new byte[0]);
                info.AddValue("VarName", "x");
                info.AddValue("xpos", 0.0);
                info.AddValue("ypos", 0.0);
            }

            public object SetObjectData(object obj, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context, System.Runtime.Serialization.ISurrogateSelector selector)
            {
                // Only writing is needed, since reading is done by the code under test.
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void AnRdoStreamHoldingATypeItNeverWritesIsRefusedWithoutBuildingIt()
        {
            // A framework collection where the item list belongs.
            byte[] foreign;
            using (var ms = new MemoryStream())
            {
                // First case: a framework collection sits where the item list is expected, and
                // FromByteArray must reject it with SerializationException.
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(ms, new SortedSet<string> { "a", "b" });
                foreign = ms.ToArray();
            }
            using (var read = new RDOSystemManagement())
            {
                Assert.Throws<System.Runtime.Serialization.SerializationException>(() => read.rdo.FromByteArray(foreign, new RDOResolveContextData()));
            }

            // An item list whose item names a type that is no data object.
            byte[] item;
            using (var model = MakeChain())
            using (var ms = new MemoryStream())
            {
                var selector = new System.Runtime.Serialization.SurrogateSelector();
                // The surrogate replaces every RDOItem while the item list is written; the
                // connection list follows in the same stream.
                selector.AddSurrogate(typeof(RDOItem), new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.All), new ItemOfAnotherType());
                var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { SurrogateSelector = selector };
                bf.Serialize(ms, model.rdo.ItemList);
                bf.Serialize(ms, model.rdo.ConnectionList);
                item = ms.ToArray();
            }
            RdoNotADataObject.Built = 0;
            using (var read = new RDOSystemManagement())
            {
                // Any exception type is accepted here; the check on Built below then proves the
                // refusal came before RdoNotADataObject's constructor ran.
                Assert.ThrowsAny<Exception>(() => read.rdo.FromByteArray(item, new RDOResolveContextData()));
            }
            Assert.Equal(0, RdoNotADataObject.Built);
        }
    }
}
