// The UI and process library the PVT objects (part 009) use, PVTPPlantForms, which no part holds:
// written in its plainest working form from its callers -- the process network and export block
// of a path to surface, the abort and range dialogs, and plain grid/label controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

namespace PVTPPlantForms
{
    #region Calculators and results
    public interface IAbort
    {
    }

    public class FlashCalculatorResults
    {
    }

    public class FlashCalculator
    {
    }

    public class CalcResultLine
    {
    }

    public class CalcResultBlock
    {
    }

    public enum FluidType { Mixture, Oil, Gas }

    /// <summary>
    /// Wraps the caller's list itself, not a copy, so later changes to that list show through.
    /// Indexing outside 0..Count-1 throws ArgumentOutOfRangeException, as List&lt;T&gt; does.
    /// </summary>
    public class PathToSurfaceIndexer<T> : IEnumerable<T>
    {
        private readonly List<T> items;
        public PathToSurfaceIndexer(List<T> items) { this.items = items; }
        public T this[int i] { get { return items[i]; } }
        public int Count { get { return items.Count; } }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Unit variable sets of the result grids (the ids the result classes register).</summary>
    public class PathToSurfaceUnits { }
    public class CVDStageResultsUnits { }
    public class CCEResultsUnits { }

    public class PathToSurfaceCtrlDelegates
    {
        public ErrorStringDelegate ErrorString;
        public SolveDelegate Solve;
        public LoadCompositionDelegate LoadComposition;
        public SolveFixedPointDelegate SolveFixedPoint;
        public PathToSurfaceCtrlDelegates(ErrorStringDelegate errorString, SolveDelegate solve, LoadCompositionDelegate loadComposition, object unused, SolveFixedPointDelegate solveFixedPoint)
        {
            // PathToSurfaceCtrl's Calculate button calls Solve; the other callbacks are only held
            // here.
            ErrorString = errorString; Solve = solve; LoadComposition = loadComposition; SolveFixedPoint = solveFixedPoint;
        }
    }

    /// <summary>Surface results of one product (oil/gas, condensate, LNG, LPG): at surface and export conditions.</summary>
    public class PathToSurfaceResultsWrapper
    {
        public PathToSurfaceResults SurfaceConditions;
        public PathToSurfaceResults ExportConditions;
        public PathToSurfaceResultsWrapper(PathToSurfaceResults surface, PathToSurfaceResults export)
        {
            SurfaceConditions = surface; ExportConditions = export;
        }
    }

    public class SurfaceResultsWrapper : RslvOpenServerObj
    {
        public PathToSurfaceResults OilGasResults;
        public PathToSurfaceResultsWrapper LNGResults, LPGResults, CondensateResults;
        /// <summary>
        /// Each Has flag is true exactly when the matching wrapper has been assigned.
        /// </summary>
        public bool HasLNGResults { get { return LNGResults != null; } }
        public bool HasLPGResults { get { return LPGResults != null; } }
        public bool HasCondensateResults { get { return CondensateResults != null; } }

        public override int DataServer(RslvOpenServerData osData)
        {
            // Only the oil/gas results are served, and 0 is returned when they are absent.
            return OilGasResults == null ? 0 : OilGasResults.DataServer(osData);
        }

        public void CopyContextID(SurfaceResultsWrapper other)
        {
            // A null argument leaves this object's ContextId unchanged.
            if (other != null) ContextId = other.ContextId;
        }
    }
    #endregion

    #region Process network
    public class FlowPort
    {
        public string Name;
        public Equipment Owner;
        /// <summary>
        /// Links are stored only on the feeding side, as the list of inputs this port feeds.
        /// Finding what feeds a given input means scanning every output port, as TryDisconnectAll
        /// and Remove do.
        /// </summary>
        public List<InputFlowPort> Connections = new List<InputFlowPort>();
        public FlowPort(Equipment owner, string name) { Owner = owner; Name = name; }
    }

    public class InputFlowPort : FlowPort
    {
        public InputFlowPort(Equipment owner, string name) : base(owner, name) { }
    }

    /// <summary>An item of the process: its type, label, position, conditions and ports.</summary>
    public class Equipment
    {
        private readonly EquipmentType type;
        public string Label;
        public double X, Y;
        /// <summary>
        /// NA means unset: Validate rejects separators still at NA, and PathToSurfaceCtrl.Reset
        /// omits P and T for them.
        /// </summary>
        public double Pressure = RslvConstants.LdNA, Temperature = RslvConstants.LdNA;
        public List<InputFlowPort> InputPorts = new List<InputFlowPort>();
        public List<FlowPort> OutputPorts = new List<FlowPort>();

        public Equipment(EquipmentType type, string label, double x, double y)
        {
            this.type = type; Label = label; X = x; Y = y;
            // Every type except Source gets one Inlet at InputPorts[0].
            if (type != EquipmentType.Source) InputPorts.Add(new InputFlowPort(this, "Inlet"));
            // Separators get Gas at index 0 and Liquid at index 1. MakeSeparatorTrain relies on
            // index 1 being Liquid. Sink, End and Surface get no outlet; every other type gets one
            // Outlet.
            if (type == EquipmentType.Separator || type == EquipmentType.SmallSep)
            {
                OutputPorts.Add(new FlowPort(this, "Gas"));
                OutputPorts.Add(new FlowPort(this, "Liquid"));
            }
            else if (type != EquipmentType.Sink && type != EquipmentType.End && type != EquipmentType.Surface)
                OutputPorts.Add(new FlowPort(this, "Outlet"));
        }

        public EquipmentType Type() { return type; }
        /// <summary>
        /// Gives the type name then the label, for example "Separator Sep 1", which is the text
        /// PathToSurfaceCtrl lists.
        /// </summary>
        public override string ToString() { return type + " " + Label; }
    }

    /// <summary>The outlet compositions of a path to surface.</summary>
    public class Export
    {
        public FlashComposition GasComposition, LngComposition, LpgComposition, CondensateComposition, OilComposition;
        public FlashComponentProperties GasEOSProperties, LngEOSProperties, LpgEOSProperties, CondensateEOSProperties, OilEOSProperties;
        public bool IsLngConnected { get { return false; } }
        public bool IsLpgConnected { get { return false; } }
        public bool IsCondensateConnected { get { return false; } }
    }

    /// <summary>The process network of a path to surface: equipment, connections, separator train.</summary>
    public class Process : RslvOpenServerObj
    {
        public readonly List<Equipment> Equipment = new List<Equipment>();
        public Export ExportBlock = new Export();
        private object callingProgram;
        private ResolveCB callback;
        private IntPtr callbackHandle;

        public Process()
        {
            // Positions lie in the same 0..1 square that TryAdd enforces, with the source at the
            // left and the sink at the right, both at mid-height.
            Equipment.Add(new Equipment(EquipmentType.Source, "Source", 0.05, 0.5));
            Equipment.Add(new Equipment(EquipmentType.Sink, "Surface", 0.95, 0.5));
        }

        public static void CreateUnits(PxUnits units) { }

        public int SourceCount { get { return Equipment.FindAll(e => e.Type() == EquipmentType.Source).Count; } }

        /// <summary>The separators, in train order (their position from left to right).</summary>
        public List<Equipment> Separators
        {
            get
            {
                // A new list is built on every read, so changing it does not change the process.
                List<Equipment> l = Equipment.FindAll(e => e.Type() == EquipmentType.Separator || e.Type() == EquipmentType.SmallSep);
                // List.Sort is not stable, so separators with equal X can come back in either
                // order.
                l.Sort((a, b) => a.X.CompareTo(b.X));
                return l;
            }
        }

        /// <summary>
        /// Each read rebuilds and re-sorts the separator list.
        /// </summary>
        public int SeparatorCount { get { return Separators.Count; } }

        public int TryAdd(EquipmentType item, double x, double y)
        {
            // The default label is the type name plus the equipment count plus one. For example,
            // with two items present, a Separator is labelled "Separator 3".
            return TryAdd(item, item.ToString() + " " + (Equipment.Count + 1), x, y);
        }

        public int TryAdd(EquipmentType item, string name, double x, double y)
        {
            // The bounds are inclusive. A point outside the unit square returns 1 and adds
            // nothing.
            if (x < 0 || x > 1 || y < 0 || y > 1) return 1;
            Equipment.Add(new Equipment(item, name, x, y));
            return 0;
        }

        public int TryConnect(FlowPort from, InputFlowPort to)
        {
            // Returns 1 for a null port or a link from equipment back to itself, and 2 when either
            // owner is not in this process. A link that already exists is left as it is and still
            // returns 0.
            if (from == null || to == null || from.Owner == to.Owner) return 1;
            if (!Equipment.Contains(from.Owner) || !Equipment.Contains(to.Owner)) return 2;
            if (!from.Connections.Contains(to)) from.Connections.Add(to);
            return 0;
        }

        /// <summary>
        /// One call handles both directions. It clears the port's own outgoing list, which matters
        /// for an output port, and removes the port from every output port's list, which matters
        /// for an input port.
        /// </summary>
        public int TryDisconnectAll(FlowPort port)
        {
            if (port == null) return 1;
            port.Connections.Clear();
            foreach (Equipment e in Equipment)
                foreach (FlowPort o in e.OutputPorts) o.Connections.RemoveAll(c => c == port);
            return 0;
        }

        public void Remove(Equipment item)
        {
            // Links into the item's inputs are dropped before the item goes, so no remaining
            // output port still feeds a removed item.
            if (item == null) return;
            foreach (Equipment e in Equipment)
                foreach (FlowPort o in e.OutputPorts) o.Connections.RemoveAll(c => c.Owner == item);
            Equipment.Remove(item);
        }

        /// <summary>Replaces the separators with a train of the given stage conditions, liquid to the next stage.</summary>
        public void MakeSeparatorTrain(List<double> pressures, List<double> temperatures)
        {
            // Every separator and small separator is removed before the new stages are added.
            Equipment.RemoveAll(e => e.Type() == EquipmentType.Separator || e.Type() == EquipmentType.SmallSep);
            // Stages pair pressures[i] with temperatures[i]. Entries beyond the shorter list are
            // ignored.
            int n = Math.Min(pressures.Count, temperatures.Count);
            for (int i = 0; i < n; i++)
            {
                // The stages are spread evenly between x = 0.1 and 0.9. For example, with n = 3, i
                // = 0, 1, 2 give 0.3, 0.5 and 0.7. Because X rises with i, Separators returns them
                // in stage order.
                var sep = new Equipment(EquipmentType.Separator, "Sep " + (i + 1), 0.1 + 0.8 * (i + 1) / (n + 1), 0.5);
                sep.Pressure = pressures[i];
                sep.Temperature = temperatures[i];
                Equipment.Add(sep);
            }
            List<Equipment> train = Separators;
            Equipment source = Equipment.Find(e => e.Type() == EquipmentType.Source);
            Equipment sink = Equipment.Find(e => e.Type() == EquipmentType.Sink);
            // The source's single Outlet feeds the first stage. Without a source, the first stage
            // gets no inlet link, but the chain still continues from its liquid.
            FlowPort prev = source == null ? null : source.OutputPorts[0];
            foreach (Equipment s in train)
            {
                if (prev != null) TryConnect(prev, s.InputPorts[0]);
                // Each stage's Liquid port feeds the next stage, and the Gas ports are left
                // unconnected.
                prev = s.OutputPorts[1];
            }
            // The last liquid goes to the sink. With no stages at all, prev is still the source
            // outlet, so the source is linked straight to the sink.
            if (prev != null && sink != null) TryConnect(prev, sink.InputPorts[0]);
        }

        /// <summary>Checks the network; the number returned is the severity (0 = valid).</summary>
        public int Validate(List<string> errors)
        {
            // Messages are appended to the caller's list. The result is 1 whenever that list is
            // non-empty afterwards, including any entries it already held.
            if (SourceCount == 0) errors.Add("The process has no source");
            foreach (Equipment s in Separators)
                if (RslvConstants.IsNA(s.Pressure) || RslvConstants.IsNA(s.Temperature) || s.Pressure <= 0)
                    errors.Add("Separator " + s.Label + " needs a pressure and temperature");
            return errors.Count == 0 ? 0 : 1;
        }

        public bool RemoveLNGConnections() { return false; }
        public bool RemoveFixedPoint() { return false; }
        public void SetCallingProgram(object program) { callingProgram = program; }
        public void SetResolveCallback(ResolveCB cb, IntPtr handle) { callback = cb; callbackHandle = handle; }
        public void CopyContextID(Process other) { if (other != null) ContextId = other.ContextId; }

        public override int DataServer(RslvOpenServerData osData)
        {
            int n = SeparatorCount;
            // Serves the separator count under the name SeparatorCount with variable id
            // (ContextId, 0), and returns the result of ds.
            return osData.ds("SeparatorCount", ref n, new RslvOpenServerVarID(ContextId, 0));
        }
    }

    public class ProcessConverter : ExpandableObjectConverter
    {
    }
    #endregion

    #region Composition conversion
    public static class CompositionConverter
    {
        /// <summary>Writes a flash composition and its component properties into a PxFlashCom; 0 = success.</summary>
        public static int FlashToPxFlashCom(FlashComposition fc, FlashComponentProperties fcp, PxFlashCom target)
        {
            // Writes n components, taken from fc. fcp must hold at least that many, because each
            // index i is read from it.
            int n = fc.NumComponents;
            target.NumComponents = n;
            for (int i = 0; i < n; i++)
            {
                // Each fc value is multiplied by 100, so 0.85 is written as 85.
                target.set_Composition(i, fc[i] * 100);
                target.set_TCrit(i, fcp.get_TCrit(i)); target.set_PCrit(i, fcp.get_PCrit(i)); target.set_VCrit(i, fcp.get_VCrit(i));
                target.set_Acentric(i, fcp.get_Acentric(i)); target.set_MW(i, fcp.get_MW(i)); target.set_SpGrav(i, fcp.get_SpGrav(i));
                // The volume shift is copied from get_Vs.
                target.set_TBoil(i, fcp.get_TBoil(i)); target.set_Parachor(i, fcp.get_Parachor(i)); target.set_VolShift(i, fcp.get_Vs(i));
                target.set_OmegaA(i, fcp.get_OmegaA(i)); target.set_OmegaB(i, fcp.get_OmegaB(i));
            }
            return 0;
        }
    }
    #endregion

    #region Dialogs
    /// <summary>Shown while a calculation runs; the run itself is done by the caller.</summary>
    public class AbortForm : Form
    {
        public bool isRunAborted { get; private set; }
        public AbortForm(IAbort calculation, IWin32Window owner)
        {
            Text = "Calculating";
            Size = new Size(240, 100);
            Button b = new Button { Text = "Abort", Dock = DockStyle.Bottom };
            // The flag is set before Close, so the caller can read it once the form has closed.
            // Closing the window any other way leaves it false.
            b.Click += (s, e) => { isRunAborted = true; Close(); };
            Controls.Add(b);
        }
    }

    /// <summary>Asks for ranges (min, max, count) of a quantity and gives the values.</summary>
    public class DefineRangesForm : Form
    {
        private readonly List<DefineRangeControl> ranges = new List<DefineRangeControl>();
        public DefineRangesForm()
        {
            Text = "Define ranges";
            Size = new Size(320, 160);
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(ok);
            AcceptButton = ok;
        }
        /// <summary>
        /// Each call adds one range control. getRanges returns one value list per control, in the
        /// order the calls were made.
        /// </summary>
        public void SetupNewRange(uint quantity, uint rangeQuantity, PxUnits units)
        {
            var r = new DefineRangeControl { Dock = DockStyle.Top };
            ranges.Add(r);
            Controls.Add(r);
        }
        public List<List<double>> getRanges()
        {
            var l = new List<List<double>>();
            foreach (DefineRangeControl r in ranges) l.Add(r.Values());
            return l;
        }
    }

    /// <summary>A plot of grid columns (the chart is a plain table of the values).</summary>
    public class PVTPlotForm : Form
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        public PVTPlotForm(string title) { Text = title; Size = new Size(500, 400); Controls.Add(grid); }
        /// <summary>
        /// Builds one column per reference, with the header "Name (Unit)", and one row per source
        /// row, skipping the grid's new-row placeholder.
        /// </summary>
        public bool PopulateFromDataGridView(int index, DataGridView source, List<DataGridViewVariableReferences> refs)
        {
            grid.Columns.Clear();
            foreach (DataGridViewVariableReferences r in refs) grid.Columns.Add(r.Name, r.Name + " (" + r.Unit + ")");
            foreach (DataGridViewRow row in source.Rows)
            {
                if (row.IsNewRow) continue;
                object[] values = new object[refs.Count];
                // A reference whose Column lies beyond the row's cells gives a null cell instead
                // of throwing.
                for (int i = 0; i < refs.Count; i++) values[i] = refs[i].Column < row.Cells.Count ? row.Cells[refs[i].Column].Value : null;
                grid.Rows.Add(values);
            }
            return true;
        }
    }

    public class DataViewForm : Form
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        public DataViewForm() { Size = new Size(400, 300); Controls.Add(grid); }
        public DataViewForm(string title) : this() { Text = title; }
        public void AddColumn(string name, IList values)
        {
            // Rows are added until every value has one. A shorter column leaves the extra cells
            // empty, and rows are never removed.
            int c = grid.Columns.Add(name, name);
            while (grid.Rows.Count < values.Count) grid.Rows.Add();
            for (int i = 0; i < values.Count; i++) grid.Rows[i].Cells[c].Value = values[i];
        }
    }

    /// <summary>Asks for the salinity.</summary>
    public class SalinityForm : Form
    {
        private readonly UnitsInputBox box = new UnitsInputBox { Dock = DockStyle.Top };
        public SalinityForm(double salinity, int unitId, PxUnits units)
        {
            Text = "Salinity";
            Size = new Size(300, 120);
            // The salinity box is initialised with FieldKey.Solution_Salinity as its unit id.
            box.Initialise(salinity, FieldKey.Solution_Salinity, units, false);
            Controls.Add(box);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }
        /// <summary>
        /// Returns the box's last successfully parsed value.
        /// </summary>
        public double SalinityFieldValue { get { return box.FieldValue; } }
    }
    #endregion

    #region Controls
    /// <summary>A labelled value box in field units.</summary>
    public class UnitsInputBox : UserControl
    {
        private readonly Label label = new Label { Dock = DockStyle.Left, Width = 100 };
        private readonly TextBox text = new TextBox { Dock = DockStyle.Fill };
        private double fieldValue = RslvConstants.LdNA;
        public event EventHandler InputsChanged;

        public UnitsInputBox()
        {
            Height = 24;
            // The Fill text box is added before the left-docked label. Docking lays out
            // later-added controls first, so the label takes the left edge and the text box fills
            // what remains.
            Controls.Add(text);
            Controls.Add(label);
            text.TextChanged += (s, e) =>
            {
                double v;
                // Only text that parses updates the value. Text that does not parse keeps the
                // previous value while IsValid reports false. InputsChanged is raised on every
                // text change, including those caused by the FieldValue setter.
                if (double.TryParse(text.Text, out v)) fieldValue = v;
                if (InputsChanged != null) InputsChanged(this, EventArgs.Empty);
            };
        }

        /// <summary>
        /// The value goes through the FieldValue setter, so the text box shows it right away.
        /// </summary>
        public void Initialise(double value, int unitId, PxUnits units, bool fixedUnit) { FieldValue = value; IsFixedUnit = fixedUnit; }
        public string NameLabel { get { return label.Text; } set { label.Text = value; } }
        public double FieldValue
        {
            get { return fieldValue; }
            // NA and values above 1e37 are shown as blank text. The text change then re-parses the
            // shown text, so with 6 significant figures, setting 123.456789 leaves FieldValue at
            // 123.457. Blank text does not parse, so in that case the value stays as set.
            set { fieldValue = value; text.Text = RslvConstants.IsNA(value) || value > 1e37 ? string.Empty : value.ToString("G" + SignificantFigures); }
        }
        /// <summary>
        /// UserValue reads and writes FieldValue directly, with no unit conversion in this control.
        /// </summary>
        public double UserValue { get { return FieldValue; } set { FieldValue = value; } }
        public bool IsFixedUnit { get; set; }
        public bool IsInput { get; set; }
        public bool ReadOnly { get { return text.ReadOnly; } set { text.ReadOnly = value; } }
        public int SignificantFigures { get; set; } = 6;
        public bool IsValid { get { double v; return double.TryParse(text.Text, out v); } }
    }

    /// <summary>Base of the PVT controls: helpers over property grids.</summary>
    public class ExtendedUserControl : UserControl
    {
        public int SignificantFigures { get; set; } = 6;

        /// <summary>A column per readable double property of the results, a row per object.</summary>
        public static void ReadPropertiesToColumns(DataGridView grid, object resultsObject, params object[] rest)
        {
            // A single object is shown as a one-row list. Null or an empty list leaves the grid
            // cleared, with no columns.
            IList results = resultsObject as IList ?? (resultsObject == null ? null : new object[] { resultsObject });
            grid.Columns.Clear();
            grid.Rows.Clear();
            if (results == null || results.Count == 0) return;
            List<PropertyInfo> props = new List<PropertyInfo>();
            // Columns come from the public, non-indexed double properties of the first element's
            // runtime type, and every later element is read through those same properties.
            foreach (PropertyInfo p in results[0].GetType().GetProperties())
                if (p.PropertyType == typeof(double) && p.GetIndexParameters().Length == 0) { props.Add(p); grid.Columns.Add(p.Name, p.Name); }
            foreach (object o in results)
            {
                object[] row = new object[props.Count];
                // NA values are shown as empty cells instead of the raw number.
                for (int i = 0; i < props.Count; i++) { double v = (double)props[i].GetValue(o, null); row[i] = RslvConstants.IsNA(v) ? (object)string.Empty : v; }
                grid.Rows.Add(row);
            }
        }

        public static void GetResolveObjectData(object results, ref List<List<uint>> realValues, ref List<List<uint>> contextValues, uint unitId)
        {
        }

        public static void Sort(DataGridView grid, int column, object order, object values)
        {
        }
    }

    public class InputControlVariable
    {
        public string Name;
        public uint Unit;
        public InputControlVariable(string name, uint unit) { Name = name; Unit = unit; }
    }

    /// <summary>Min, max and number of values of a range.</summary>
    public class DefineRangeControl : UserControl
    {
        private readonly NumericUpDown num = new NumericUpDown { Dock = DockStyle.Right, Width = 60, Maximum = 1000 };
        private readonly TextBox min = new TextBox { Dock = DockStyle.Left, Width = 80 }, max = new TextBox { Dock = DockStyle.Left, Width = 80 };
        public DefineRangeControl() { Height = 24; Controls.Add(num); Controls.Add(max); Controls.Add(min); }
        /// <summary>
        /// Text that does not parse reads back as NA, and NA is shown as blank.
        /// </summary>
        static double Parse(TextBox t) { double v; return double.TryParse(t.Text, out v) ? v : RslvConstants.LdNA; }
        static void Show(TextBox t, double v) { t.Text = RslvConstants.IsNA(v) ? string.Empty : v.ToString("G6"); }
        public double MinValue { get { return Parse(min); } set { Show(min, value); } }
        public double MaxValue { get { return Parse(max); } set { Show(max, value); } }
        /// <summary>
        /// The setter clamps to 0..1000, the range of the NumericUpDown, whose Value throws outside
        /// its limits. For example, 1500 becomes 1000.
        /// </summary>
        public int NumberValues { get { return (int)num.Value; } set { num.Value = Math.Max(0, Math.Min(1000, value)); } }
        public List<double> Values()
        {
            var l = new List<double>();
            int n = NumberValues;
            // The values are evenly spaced and include both ends. For example, min 0, max 10 and n
            // = 3 give 0, 5 and 10. n = 1 gives only the minimum, and n = 0 gives an empty list.
            for (int i = 0; i < n; i++) l.Add(n == 1 ? MinValue : MinValue + (MaxValue - MinValue) * i / (n - 1));
            return l;
        }
    }

    /// <summary>The stage inputs of a test: manual value lists or automatic ranges, one column per variable.</summary>
    public class InputControl : ExtendedUserControl
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill };
        private readonly RadioButton manual = new RadioButton { Text = "Manual", Checked = true, Dock = DockStyle.Top };
        private readonly RadioButton auto = new RadioButton { Text = "Ranges", Dock = DockStyle.Top };
        private readonly Dictionary<string, DefineRangeControl> ranges = new Dictionary<string, DefineRangeControl>();
        private readonly Panel rangePanel = new Panel { Dock = DockStyle.Bottom, Height = 60 };
        /// <summary>
        /// The Fill grid is added first and the Manual button last, so the buttons stack at the
        /// top, the range panel sits at the bottom, and the grid takes the rest.
        /// </summary>
        public InputControl() { Controls.Add(grid); Controls.Add(rangePanel); Controls.Add(auto); Controls.Add(manual); }

        public void AddVariable(InputControlVariable manualVariable, InputControlVariable rangeVariable, PxUnits units)
        {
            // Each variable is keyed by its name. Adding the same name again replaces its entry in
            // the range dictionary.
            foreach (InputControlVariable v in new[] { manualVariable })
            {
                grid.Columns.Add(v.Name, v.Name);
                var r = new DefineRangeControl { Dock = DockStyle.Top };
                ranges[v.Name] = r;
                rangePanel.Controls.Add(r);
            }
        }

        /// <summary>
        /// 0 means manual lists. Any other value selects ranges.
        /// </summary>
        public int InputMode { get { return manual.Checked ? 0 : 1; } set { manual.Checked = value == 0; auto.Checked = value != 0; } }
        /// <summary>
        /// An unknown name gives a new control that is not shown, with no values and NA bounds, so
        /// its Values() is empty.
        /// </summary>
        public DefineRangeControl AutoControl(string name) { DefineRangeControl r; return ranges.TryGetValue(name, out r) ? r : new DefineRangeControl(); }

        public void setManualValues(string name, List<double> values)
        {
            // The string indexer gives null when no column has that name, and the method then does
            // nothing. Otherwise rows are added until the values fit, without counting the
            // placeholder new row. Rows beyond the values keep their old contents.
            int c = grid.Columns[name] == null ? -1 : grid.Columns[name].Index;
            if (c < 0) return;
            while (grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0) < values.Count) grid.Rows.Add();
            for (int i = 0; i < values.Count; i++) grid.Rows[i].Cells[c].Value = values[i];
        }

        public List<double> getManualValues(string name)
        {
            var l = new List<double>();
            int c = grid.Columns[name] == null ? -1 : grid.Columns[name].Index;
            if (c < 0) return l;
            foreach (DataGridViewRow row in grid.Rows)
            {
                double v;
                // The placeholder row, empty cells and text that does not parse are skipped, so
                // the list can be shorter than the grid.
                if (!row.IsNewRow && row.Cells[c].Value != null && double.TryParse(row.Cells[c].Value.ToString(), out v)) l.Add(v);
            }
            return l;
        }
    }

    /// <summary>The process of a path to surface shown as its equipment list.</summary>
    public class PathToSurfaceCtrl : ExtendedUserControl
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };
        private readonly Button solve = new Button { Text = "Calculate", Dock = DockStyle.Bottom };
        private Process process;
        private PathToSurfaceCtrlDelegates delegates;
        private UpdateDelegate externalUpdate;
        public bool m_maskResults;
        public object iCallingProgram;
        public bool IsDelegated { get; set; }
        public bool IsReadOnly { get; set; }

        public PathToSurfaceCtrl()
        {
            Controls.Add(list);
            Controls.Add(solve);
            solve.Click += (s, e) =>
            {
                // Solve runs before the external update, and either one may be absent.
                if (delegates != null && delegates.Solve != null) delegates.Solve();
                if (externalUpdate != null) externalUpdate();
            };
        }

        public void Setup(Process process, PxUnits units, PathToSurfaceUnits ptsUnits, PathToSurfaceCtrlDelegates delegates)
        {
            this.process = process;
            this.delegates = delegates;
            // The equipment list is rebuilt from the new process straight away.
            Reset();
        }

        public void Reset()
        {
            list.Items.Clear();
            if (process == null) return;
            foreach (Equipment e in process.Equipment)
                list.Items.Add(e.ToString() + (RslvConstants.IsNA(e.Pressure) ? string.Empty : string.Format("  P={0:G6} T={1:G6}", e.Pressure, e.Temperature)));
        }

        public void SetExternalUpdateDelegate(UpdateDelegate d) { externalUpdate = d; }
        public void MaskSolveButton() { solve.Visible = false; }
        public void DisableInputs() { list.Enabled = false; }
        public void EnableInputs() { list.Enabled = true; }
        public void MaskResults() { m_maskResults = true; }
        public void ShowResults() { m_maskResults = false; }
        /// <summary>
        /// True when no process is set. Otherwise the process is validated with a throwaway message
        /// list.
        /// </summary>
        public bool IsValid() { return process == null || process.Validate(new List<string>()) == 0; }
    }

    /// <summary>Surface results at surface and export conditions, one row per value.</summary>
    public class SurfaceResultsCtrl : ExtendedUserControl
    {
        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, HelpVisible = false, ToolbarVisible = false };
        public SurfaceResultsCtrl() { Controls.Add(grid); }
        /// <summary>
        /// Only the surface-conditions results are placed in the grid.
        /// </summary>
        public void Setup(PathToSurfaceResults surface, PathToSurfaceResults export, PxUnits units) { grid.SelectedObject = surface; }
    }

    public class SurfaceResultsConverter : ExpandableObjectConverter
    {
    }

    /// <summary>Results per stage in a grid: one row per stage, one column per value.</summary>
    public class CCEResultsCtrl : ExtendedUserControl
    {
        public class StageChangeEventArgs : EventArgs
        {
            public CCECalcResults Result;
            public StageChangeEventArgs(CCECalcResults result) { Result = result; }
        }
        public delegate void StageChangeEventHandler(CCEResultsCtrl sender, StageChangeEventArgs e);
        public event StageChangeEventHandler StageChanged;

        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private readonly DataGridView paths = new DataGridView { Dock = DockStyle.Bottom, Height = 110, ReadOnly = true, AllowUserToAddRows = false, RowHeadersWidth = 70 };
        private IList results;
        public CCEResultsCtrl()
        {
            Controls.Add(grid);
            Controls.Add(paths);
            grid.SelectionChanged += (s, e) =>
            {
                // Row i of the grid is element i of results, because both come from the same list
                // in Setup. Selections with no current row, or past the list, are ignored.
                if (results == null || grid.CurrentRow == null || grid.CurrentRow.Index >= results.Count) return;
                CCECalcResults r = results[grid.CurrentRow.Index] as CCECalcResults;
                if (StageChanged != null) StageChanged(this, new StageChangeEventArgs(r));
                // The stage's surface results of the oil, gas and total paths, one row each (the block
                // behind a path's results holds its surface values).
                ReadPropertiesToColumns(paths, new List<PathToSurfaceResults> { new PathToSurfaceResults(r.OilPathToSurfaceResults.getNativePtr()),
                    new PathToSurfaceResults(r.GasPathToSurfaceResults.getNativePtr()), new PathToSurfaceResults(r.TotalPathToSurfaceResults.getNativePtr()) });
                // ReadPropertiesToColumns writes the three path results as rows in the order oil,
                // gas, total, and the header labels follow that order.
                for (int i = 0; i < paths.Rows.Count; i++) paths.Rows[i].HeaderCell.Value = new[] { "Oil", "Gas", "Total" }[i];
            };
        }
        public void Setup<T>(List<T> results, PxUnits units, object resultUnits)
        {
            // The list is kept so the selection handler can map a grid row back to its result.
            this.results = results;
            ReadPropertiesToColumns(grid, results);
        }
        public void SetProcessData(params object[] processes) { }
    }

    public class CVDStageResultsCtrl : ExtendedUserControl
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        public CVDStageResultsCtrl() { Controls.Add(grid); }
        public void Setup<T>(List<T> results, PxUnits units, object resultUnits)
        {
            // Null stages are dropped first, because the columns come from the first element's
            // type and every row is read through its properties.
            ReadPropertiesToColumns(grid, results.FindAll(r => r != null));
        }
    }

    /// <summary>The LNG plant inputs and results as property grids.</summary>
    public class LNGPlantCtrl : ExtendedUserControl
    {
        private readonly PropertyGrid inputs = new PropertyGrid { Dock = DockStyle.Top, Height = 200, HelpVisible = false };
        private readonly PropertyGrid results = new PropertyGrid { Dock = DockStyle.Fill, HelpVisible = false };
        public event EventHandler InputsChanged;
        public LNGPlantCtrl()
        {
            Controls.Add(results);
            Controls.Add(inputs);
            // Any edit in the input grid raises InputsChanged.
            inputs.PropertyValueChanged += (s, e) => { if (InputsChanged != null) InputsChanged(this, EventArgs.Empty); };
        }
        public void Setup(PxUnits units, LNGPlantTemplate plant) { inputs.SelectedObject = plant.TemplateInputs; LoadResults(plant); }
        public void LoadResults(LNGPlantTemplate plant) { results.SelectedObject = plant.TemplateResults; }
        public void writeData(LNGPlantTemplate plant) { }
        public bool ValidateInputs(WrkResolveInterfaceValidationEntries errors) { return true; }
        public bool IsValid { get { return true; } }
        public void PauseUpdating(bool b) { }
        public void ResumeUpdating(bool b) { }
        public void SetupCompositionInput(object tool) { }
        public void SubscribeToRateTextBox(RateTextBoxChangedDelegate d) { }
    }

    /// <summary>The phase envelope inputs and curves as a grid of the curve points.</summary>
    public class PhaseEnvelopeCtrl : ExtendedUserControl
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private PhaseEnvelopeTemplate envelope;
        public PhaseEnvelopeCtrl() { Controls.Add(grid); }
        public bool Setup(PhaseEnvelopeTemplate pe, bool editable) { envelope = pe; Show(); return true; }
        new void Show()
        {
            grid.Columns.Clear();
            if (envelope == null || envelope.TemplateResults == null) return;
            int c = 0;
            // Each curve adds a T column and a P column, so curve c fills cells 2c and 2c+1. Rows
            // grow to fit the longest curve, and shorter curves leave their lower cells blank.
            foreach (PhaseEnvelopeResultsTemplate r in envelope.TemplateResults)
            {
                grid.Columns.Add("T" + c, "T (curve " + (c + 1) + ")");
                grid.Columns.Add("P" + c, "P (curve " + (c + 1) + ")");
                double[] t = r.TemperaturesArray, p = r.PressuresArray;
                while (grid.Rows.Count < t.Length) grid.Rows.Add();
                // Only as many points are written as the shorter of the two arrays holds.
                for (int i = 0; i < t.Length && i < p.Length; i++) { grid.Rows[i].Cells[2 * c].Value = t[i]; grid.Rows[i].Cells[2 * c + 1].Value = p[i]; }
                c++;
            }
        }
        /// <summary>
        /// The grid is rebuilt after the calculation so it shows the new curves.
        /// </summary>
        public void OnCalculate() { if (envelope != null) { envelope.DoCalculate(); Show(); } }
        public void OnOK() { }
    }
    #endregion
}

/// <summary>A column of a grid to plot: its index, name, unit and role.</summary>
public class DataGridViewVariableReferences
{
    /// <summary>
    /// Column is the cell index read from each source row by PVTPlotForm. Name and Unit form its
    /// header "Name (Unit)".
    /// </summary>
    public int Column;
    public string Name, Unit;
    public PVTPPlantForms.VariableType Type;
    public DataGridViewVariableReferences(int column, string name, string unit, PVTPPlantForms.VariableType type)
    {
        Column = column; Name = name; Unit = unit; Type = type;
    }
}
