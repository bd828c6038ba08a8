using System;
using System.Collections.Generic;
using System.IO;
using Beldevel.BRIDEVIK.RDOManager;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.RDOSystem;
using PxManagedUtils;
using Xunit;

namespace Scientific.Tests
{
    /// <summary>A data object that records the order in which objects execute.</summary>
    [WrkType("Step", "ResolveObject")]
    public class RdoStep : RslvDataObj
    {
        public static readonly List<string> Executed = new List<string>();
        public string Label = "";

        protected override void SetPorts()
        {
            Ports.Add(new ResolveObjPort("Upstream", typeof(RdoStep), 0, 2));
        }

        public override int Execute(ref string err)
        {
            Executed.Add(Label);
            return EXEC.SUCCESS;
        }

        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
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
            var model = new RDOSystemManagement();
            // Added downstream first, so that only the connections give the order.
            foreach (string name in new[] { "c", "b", "a" })
                RDOSystemManagement.AddNewCopyOfDataObject(model, name, new RdoStep { Label = name });
            Connect(model, "a", "b");
            Connect(model, "b", "c");
            return model;
        }

        private static void Connect(RDOSystemManagement model, string from, string to)
        {
            RDOItem f = model.Objects.GetRDOItem(from), t = model.Objects.GetRDOItem(to);
            t.DataObject.Connect(f.DataObject, f.VarName, "Upstream");
            model.rdo.ConnectionList.Add(new RDOConnection(f, t, "Upstream"));
        }

        [Fact]
        public void RunExecutesItemsInConnectionOrder()
        {
            using (var model = MakeChain())
            {
                RdoStep.Executed.Clear();
                Assert.Equal(0, RDOSystemManagement.Run(model));
                Assert.Equal(new[] { "a", "b", "c" }, RdoStep.Executed);
            }
        }

        [Fact]
        public void ExportThenImportGivesTheSameItemsAndConnections()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (var model = MakeChain())
                using (var read = new RDOSystemManagement())
                {
                    RDOSystemManagement.Export(model, file);
                    RDOSystemManagement.Import(read, file);
                    Assert.Equal(model.ObjectNames, read.ObjectNames);
                    Assert.Equal("b", ((RdoStep)RDOSystemManagement.GetDataObject(read, "b")).Label);
                    Assert.Equal(2, read.rdo.ConnectionList.Count);
                    // The connections are replayed on the data objects themselves.
                    var c = RDOSystemManagement.GetDataObject(read, "c");
                    Assert.Same(RDOSystemManagement.GetDataObject(read, "b"), c.Ports["Upstream"].incoming[0].fromObj);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CandidateListOffersTheDataObjectsOfAnAssembly()
        {
            RDOTypeList types = RDOCandidateAssemblyList.GetAvailableTypes(typeof(RdoStep).Assembly.Location, out string category);
            Assert.Contains(typeof(RdoStep), types.Keys);
        }
    }
}
