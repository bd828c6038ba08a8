/*
 * Defines SampleRdo, a small data object with one required input port, a tag server for two fields
 * and a binary stream of them. It uses that object to test the framework: file write and read by
 * type, tag get/set and path lookup, unit conversion between systems, deep-copy rules and port
 * connection checks. SampleRdo's stream and tag methods are what WriteFile/Read and
 * RslvOpenServerData.Get/Set call into.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Beldevel.BRIDEVIK.ResolveObj;
using PxManagedUtils;
using Xunit;

namespace Scientific.Tests
{
    /// <summary>A minimal data object written as the parts write theirs.</summary>
    public class SampleRdo : RslvDataObj
    {
        /// <summary>
        /// Starts as the framework's not-available value until it is set.
        /// </summary>
        public double Pressure = RslvConstants.LdNA;
        public double[] Temps = new double[] { 60, 70, 80 };
        public List<double> Rates = new List<double>();
        /// <summary>
        /// Marked true, DeepCopy keeps the source's reference instead of cloning it; marked false,
        /// the target keeps its own object.
        /// </summary>
        [WrkNonClonable(true)] public object Shared;
        [WrkNonClonable(false)] public object Own;

        protected override void SetPorts()
        {
            // One port named Source accepts SampleRdo; the tests show that Execute fails while it
            // is empty and that no second connection is offered once one is made.
            Ports.Add(new ResolveObjPort("Source", typeof(SampleRdo), 1, 1));
        }

        public override string GetDataServerLabel() { return "Sample"; }

        public override int DataServer(RslvOpenServerData osData)
        {
            // IsName returns null when the tag does not name this object, so 0 means nothing here
            // matched; the tests show that labels and fields match without regard to case.
            if (osData.IsName(GetDataServerLabel(), true) == null) return 0;
            int ret = osData.ds("Pressure", ref Pressure, new RslvOpenServerVarID(ContextId, 16040));
            // The second field is served only while nothing has been matched yet.
            if (ret == 0) ret = osData.ds("Temps", ref Temps, new RslvOpenServerVarID(ContextId, 16041));
            // During a path lookup, a positive return means this object holds the variable id, and
            // adding the label yields a qualified path such as Sample.Temps.
            if (ret > 0 && osData.FunctionType == RslvFuncType.RFT_CNOS_CODE) osData.AppendString(GetDataServerLabel());
            return ret;
        }

        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
            WrkByteStreamer bs = new WrkByteStreamer();
            bs.Write(BitConverter.GetBytes(Pressure));
            // The count goes before the values so that SetFileStream can size the array before
            // reading them; Rates, Shared and Own are not streamed.
            bs.Write(BitConverter.GetBytes(Temps.Length));
            foreach (double t in Temps) bs.Write(BitConverter.GetBytes(t));
            bs.ToByteArray(ref byteArray);
            return 0;
        }

        public override int SetFileStream(byte[] byteArray, ref string err)
        {
            WrkByteStreamer bs = new WrkByteStreamer(byteArray);
            // Records are read in the order they were written: pressure, count, then each
            // temperature.
            Pressure = BitConverter.ToDouble(bs.Read(), 0);
            Temps = new double[BitConverter.ToInt32(bs.Read(), 0)];
            for (int i = 0; i < Temps.Length; i++) Temps[i] = BitConverter.ToDouble(bs.Read(), 0);
            return 0;
        }
    }

    public class FrameworkTests
    {
        [Fact]
        public void RdoFileRoundTripsTypeAndState()
        {
            string file = Path.GetTempFileName();
            try
            {
                new SampleRdo { Pressure = 1234.5, Temps = new double[] { 1, 2 } }.WriteFile(file);
                // ReadType identifies the stored type from the file alone, and returns null for a
                // file that is not in this format.
                Assert.Equal(typeof(SampleRdo), RslvDataObj.ReadType(file));

                PxUnits units = new PxUnits(string.Empty, null);
                // Read rebuilds the object and attaches the given unit system by reference.
                SampleRdo back = (SampleRdo)RslvDataObj.Read(file, null, IntPtr.Zero, units, null);
                Assert.Equal(1234.5, back.Pressure);
                Assert.Equal(new double[] { 1, 2 }, back.Temps);
                Assert.Same(units, back.unitSystem);

                File.WriteAllText(file, "not an rdo");
                Assert.Null(RslvDataObj.ReadType(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TagProtocolGetsSetsAndFindsPaths()
        {
            SampleRdo rdo = new SampleRdo { Pressure = 150 };
            // Get returns a Label.Field value as text; an array comes back comma-joined, an
            // element is addressed with [index], and an unknown label or field gives null.
            Assert.Equal("150", RslvOpenServerData.Get(rdo, "sample.PRESSURE"));
            Assert.True(RslvOpenServerData.Set(rdo, "Sample.Pressure", "200.5"));
            Assert.Equal(200.5, rdo.Pressure);
            Assert.True(RslvOpenServerData.Set(rdo, "Sample.Temps[1]", "75"));
            Assert.Equal("60,75,80", RslvOpenServerData.Get(rdo, "Sample.Temps"));
            Assert.Null(RslvOpenServerData.Get(rdo, "Other.Pressure"));
            Assert.Null(RslvOpenServerData.Get(rdo, "Sample.Missing"));

            // A server object built from a variable id makes DataServer search for that id,
            // returning 1 and filling Path when it is found.
            RslvOpenServerData path = new RslvOpenServerData(new RslvOpenServerVarID(0, 16041));
            Assert.Equal(1, rdo.DataServer(path));
            Assert.Equal("Sample.Temps", path.Path);
        }

        [Fact]
        public void UnitsConvertBothWaysInTheChosenSystem()
        {
            // The unit database is expected beside the units assembly.
            string db = Path.Combine(Path.GetDirectoryName(new Uri(typeof(PxUnits).Assembly.CodeBase).LocalPath), "units.db");
            PxUnits units = new PxUnits(db, null);
            // Registers pressure and temperature variables under the ids that SampleRdo uses.
            units.CreateNewVar(16040u, 5, "P", "P", 16001u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            units.CreateNewVar(16041, 6, "T", "T", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            units.SetUnitSystem((int)UnitSystemType.Metric, true);
            units.SetUnitSystem((int)UnitSystemType.Metric, false);
            Assert.Equal("BARa", units.GetUnit(16040, false, 1));
            // 100 psig is 114.696 psia, and 114.696 / 14.5038 ≈ 7.908 BARa; 212 °F is 100 °C, and
            // 0 °C converts back to 32 °F.
            Assert.Equal(7.90801, units.FieldToUser(16040, 100, 1), 4);
            Assert.Equal(100, units.UserToField(16040, 7.908007, 1), 3);
            Assert.Equal(100, units.FieldToUser(16041, 212, 1), 6);
            double field = 0;
            Assert.Equal(0, units.UserToField(16041, 0, ref field, 1));
            Assert.Equal(32, field, 6);
            // The not-available value passes through conversion unchanged.
            Assert.Equal(RslvConstants.LdNA, units.FieldToUser(16040, RslvConstants.LdNA, 1));

            units.SetUnitSystem((int)UnitSystemType.Oilfield, false);
            Assert.Equal("psig", units.GetUnit(16040, false, 1));
            // In the oilfield system the user unit is the field unit, so values are not changed.
            Assert.Equal(100, units.FieldToUser(16040, 100, 1));
        }

        [Fact]
        public void DeepCopyKeepsNonClonableReferencesAndCopiesTheRest()
        {
            object shared = new object(), targetOwn = new object();
            SampleRdo src = new SampleRdo { Pressure = 5, Shared = shared, Own = new object() };
            src.Rates.Add(3.5);
            SampleRdo target = new SampleRdo { Own = targetOwn };

            // DeepCopy copies value fields and clones lists and arrays, except for the fields
            // marked with WrkNonClonable.
            target.DeepCopy(src);

            Assert.Same(shared, target.Shared);
            Assert.Same(targetOwn, target.Own);
            Assert.Equal(5, target.Pressure);
            Assert.Equal(new List<double> { 3.5 }, target.Rates);
            Assert.NotSame(src.Rates, target.Rates);
            Assert.NotSame(src.Temps, target.Temps);
        }

        [Fact]
        public void PortsTakeMatchingObjectsAndValidateTheirMinimum()
        {
            SampleRdo to = new SampleRdo(), from = new SampleRdo();
            string err = string.Empty;
            // With the required Source port empty, Execute fails and names the port in err.
            Assert.Equal(EXEC.FAILURE, to.Execute(ref err));
            Assert.Contains("Source", err);

            // CanConnectFrom lists the ports that would still accept the object.
            Assert.Equal(new List<string> { "Source" }, to.CanConnectFrom(from));
            to.Connect(from, "s1", "Source");
            Assert.Same(from, to.Ports[0].incoming[0].outObj);
            Assert.Empty(to.CanConnectFrom(from));
            Assert.Equal(EXEC.SUCCESS, to.Execute(ref err));

            to.Disconnect(from);
            Assert.Empty(to.Ports["Source"].incoming);
        }
    }
}
