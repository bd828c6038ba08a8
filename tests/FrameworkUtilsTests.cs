/*
 * Tests the byte streamer's framing of records, including nested streams, text and empty records.
 * It also tests two unit-aware controls, a text box and a grid, that show values in the chosen
 * user unit while keeping field values inside. Both control tests share a units object with one
 * pressure variable, set to the system that labels it BARa.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;
using PxManagedUtils;
using ResolveObjMgdCtrls;
using Xunit;

namespace Scientific.Tests
{
    /// <summary>The framework's byte streamer and unit controls (GUI tests: run under xvfb-run).</summary>
    public class FrameworkUtilsTests
    {
        [Fact]
        public void ByteStreamerReadsStringsAndNestedStreamsBackAndFailsPastTheEnd()
        {
            byte[] inner = null;
            // The inner stream is finished into bytes and then written whole as one record of the
            // outer stream.
            using (WrkByteStreamer sub = new WrkByteStreamer())
            {
                sub.Write(BitConverter.GetBytes(7));
                sub.Write("C:\\data\\well ä.out");
                sub.ToByteArray(ref inner);
            }
            byte[] outer = null;
            WrkByteStreamer bs = new WrkByteStreamer();
            // Write returns 0 on success.
            Assert.Equal(0, bs.Write(BitConverter.GetBytes(2.5)));
            bs.Write(inner);
            bs.Write(string.Empty);
            bs.Write(new byte[0]);
            bs.ToByteArray(ref outer);

            WrkByteStreamer rd = new WrkByteStreamer(outer);
            Assert.Equal(2.5, BitConverter.ToDouble(rd.Read(), 0));
            // A nested stream is read back by building a new streamer over that record's bytes.
            WrkByteStreamer subRd = new WrkByteStreamer(rd.Read());
            Assert.Equal(7, BitConverter.ToInt32(subRd.Read(), 0));
            string s = null;
            // Text containing non-ASCII characters and backslashes reads back unchanged.
            subRd.Read(ref s);
            Assert.Equal("C:\\data\\well ä.out", s);
            rd.Read(ref s);
            Assert.Equal(string.Empty, s);
            // An empty byte record is a valid record and reads back as an empty array.
            Assert.Empty(rd.Read());
            // The parts' SetStream catch a read past the end and report failure.
            Assert.Throws<EndOfStreamException>(() => rd.Read());
        }

        private static PxUnits MetricUnits()
        {
            PxUnits units = new PxUnits(string.Empty, null);
            // An empty database path is accepted here, and the variable is created in code with id
            // 15501.
            units.CreateNewVar(15501u, 5, "Pin", "Pin", 0u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            units.SetUnitSystem(1, true);
            units.SetUnitSystem(1, false);
            return units;
        }

        [Fact]
        public void TextBoxExUnitShowsAndTakesValuesInTheUsersUnit()
        {
            PxUnits units = MetricUnits();
            using (TextBoxExUnit box = new TextBoxExUnit())
            {
                box.LoadUnitComponents(15501u, 0u, ref units, null, IntPtr.Zero, TextBoxExUnit.TextBoxType.PositiveNeedPoint, false, true);
                Assert.Equal("BARa", box.LabelUnit);

                // 1000 psig is 1014.696 psia, and 1014.696 / 14.5038 ≈ 69.96 BARa is what the box
                // shows.
                box.SetValue(1000.0);       // psig, field unit
                Assert.Equal(69.9608, double.Parse(box.TextBoxValue), 3);
                Assert.Equal(1000.0, box.GetInternalValue());   // unedited: not the rounded display

                box.TextBoxValue = "11.35539";  // BARa typed by the user
                // The typed 11.35539 BARa × 14.5038 ≈ 164.696 psia, and subtracting 14.696 gives
                // the stored 150 psig.
                Assert.Equal(150.0, box.GetInternalValue(), 2);

                box.SetValue(RslvConstants.LdNA);
                // The not-available value shows as empty text and reads back as not available.
                Assert.Equal(string.Empty, box.TextBoxValue);
                Assert.True(RslvConstants.IsNA(box.GetInternalValue()));
            }
        }

        [Fact]
        public void UnitGridPastesConvertsAndUndoes()
        {
            PxUnits units = MetricUnits();
            using (DataGridViewOS grid = new DataGridViewOS())
            {
                grid.Columns.Add("p", "Pressure");
                grid.Columns.Add("q", "Note");
                grid.EnableUndoStack = true;
                grid.LoadUnitsComponents(ref units, new System.Collections.Generic.List<uint> { 15501u, 0u });
                // Row 0 holds the unit labels, so data starts at row 1.
                Assert.Equal("BARa", grid.Rows[0].Cells[0].Value);   // the units row

                // Tab-separated columns and CRLF-separated rows are pasted from the first data row
                // onwards.
                grid.PasteText("11.35539\tfirst\r\n1.01325\tsecond\r\n");
                Assert.Equal(4, grid.Rows.Count);   // units, two pasted rows and the new-row placeholder
                Assert.Equal("second", grid.Rows[2].Cells[1].Value);
                Assert.Equal(150.0, grid.GetInternalValue(1, 0), 2);
                // 1.01325 BARa is atmospheric pressure, which is 0 psig.
                Assert.Equal(0.0, grid.GetInternalValue(2, 0), 6);
                Assert.True(RslvConstants.IsNA(grid.GetInternalValue(3, 0)));

                // With EnableUndoStack on, a single Undo reverts the whole paste and returns true.
                Assert.True(grid.Undo());
                Assert.Null(grid.Rows[1].Cells[0].Value);
                Assert.Null(grid.Rows[2].Cells[1].Value);
            }
        }
    }
}
