using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;

namespace ResolveObjMgdCtrls
{
    /// <summary>
    /// A clipboard grid whose columns (or cells) are bound to unit variables: cells show values in the user's unit,
    /// a header row carries the units, and GetInternalValue converts a cell back to internal units.
    /// </summary>
    public class DataGridViewOS : DataGridViewClpbd
    {
        // Unit index passed to the unit system, as the parts' own forms pass it.
        private const int UnitIndex = 1;

        private ClipboardMenuOptionsType contextMenuType = ClipboardMenuOptionsType.CopyPaste;
        private bool highlightValidData;
        private PxUnits units;
        private List<uint> columnUnitIds = new List<uint>();
        private List<List<uint>> variableIds;
        private List<List<uint>> contextIds;
        private ResolveCB callback;
        private IntPtr callbackHandle = IntPtr.Zero;
        private Color readOnlyBackColor = Color.Empty;

        public ClipboardMenuOptionsType ContextMenuType
        {
            get { return contextMenuType; }
            set
            {
                contextMenuType = value;
                if (value == ClipboardMenuOptionsType.None && ContextMenuStrip == ClipboardMenu) ContextMenuStrip = null;
                else if (value != ClipboardMenuOptionsType.None && ContextMenuStrip == null) ContextMenuStrip = ClipboardMenu;
            }
        }

        /// <summary>When true, editable cells whose text is not a number are shown in red.</summary>
        [DefaultValue(false)]
        public bool HighlightValidaData
        {
            get { return highlightValidData; }
            set { highlightValidData = value; Invalidate(); }
        }

        /// <summary>
        /// Sets the unit system and the unit variable of each column (index = column index). Row 0 becomes a read-only
        /// header row showing each column's unit; data rows follow it.
        /// </summary>
        public void LoadUnitsComponents(ref PxUnits unitSystem, List<uint> unitIds)
        {
            units = unitSystem;
            columnUnitIds = unitIds == null ? new List<uint>() : new List<uint>(unitIds);
            if (RealRowCount == 0)
                Rows.Add();
            for (int c = 0; c < Columns.Count; c++)
                Rows[0].Cells[c].Value = c >= columnUnitIds.Count || columnUnitIds[c] == 0 || units == null ? string.Empty : units.GetUnit((int)columnUnitIds[c], false, UnitIndex);
            RowHeaderCount = Math.Max(RowHeaderCount, 1);
        }

        /// <summary>Per cell variable ids ([row][column]); a nonzero id overrides the column's unit.</summary>
        public void LoadVariableData(List<List<uint>> variableData)
        {
            variableIds = variableData;
        }

        /// <summary>Per cell context ids ([row][column]) of the objects the variables belong to.</summary>
        public void LoadContextData(List<List<uint>> contextData)
        {
            contextIds = contextData;
        }

        public void SetCallbackData(ResolveCB cb, IntPtr handle)
        {
            callback = cb;
            callbackHandle = handle;
        }

        /// <summary>Back colour of read-only (calculated) cells; <paramref name="apply"/> false leaves them plain.</summary>
        public void SetupDataGridViewClpbdStyle(Color calculatedCellColor, bool apply)
        {
            readOnlyBackColor = apply ? calculatedCellColor : Color.Empty;
            Invalidate();
        }

        public void SetupDataGridViewModes(bool multiSelect, DataGridViewSelectionMode selectionMode, DataGridViewClipboardCopyMode copyMode)
        {
            MultiSelect = multiSelect;
            SelectionMode = selectionMode;
            ClipboardCopyMode = copyMode;
        }

        /// <summary>The unit variable id of a cell: its own variable id when loaded, else its column's.</summary>
        public uint GetUnitId(int row, int col)
        {
            if (variableIds != null && row >= 0 && row < variableIds.Count && variableIds[row] != null
                && col >= 0 && col < variableIds[row].Count && variableIds[row][col] != 0)
                return variableIds[row][col];
            return col >= 0 && col < columnUnitIds.Count ? columnUnitIds[col] : 0u;
        }

        /// <summary>The cell's value converted from the user's unit to internal units; NA when blank or not a number.</summary>
        public double GetInternalValue(int row, int col)
        {
            if (row < 0 || row >= Rows.Count || col < 0 || col >= Columns.Count) return RslvConstants.LdNA;
            double user;
            if (!TryGetNumber(Rows[row].Cells[col].Value, out user)) return RslvConstants.LdNA;
            uint id = GetUnitId(row, col);
            return units == null || id == 0 ? user : units.UserToField((int)id, user, UnitIndex);
        }

        private static bool TryGetNumber(object value, out double number)
        {
            number = 0;
            if (value == null || value is DBNull) return false;
            if (value is double) { number = (double)value; return RslvConstants.IsNotNA(number); }
            if (value is IConvertible && !(value is string))
            {
                try { number = Convert.ToDouble(value, CultureInfo.InvariantCulture); return true; }
                catch (Exception) { return false; }
            }
            string s = value.ToString().Trim();
            if (s.Length == 0) return false;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out number)
                || double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridViewCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (readOnlyBackColor != Color.Empty && cell.ReadOnly)
                e.CellStyle.BackColor = readOnlyBackColor;
            double dummy;
            if (highlightValidData && !cell.ReadOnly && cell.Value != null && cell.Value.ToString().Length > 0 && !TryGetNumber(cell.Value, out dummy))
                e.CellStyle.ForeColor = Color.Red;
        }
    }
}
