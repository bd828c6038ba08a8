/*
 * Moves the salt and inhibitor grids of WaterCompositionForm into a WaterComposition, compares
 * them with the form's data object, and range-checks their amounts; it also defines a checklist
 * dialog for choosing salts or inhibitors to add. Each grid read goes through Amount, which takes
 * column 1 and counts an empty or unparsable cell as 0, so blank amounts count as zero in copies,
 * comparisons and totals alike. The two UIToData methods clear the target list and re-add one
 * entry per named row, so the grid's row order becomes the data order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

namespace PVTPResolveObjects
{
    /// <summary>The grid-to-data half of WaterCompositionForm.</summary>
    public partial class WaterCompositionForm
    {
        /// <summary>
        /// Column 0 holds the name and column 1 the amount: "12.5" gives 12.5, while null or "x"
        /// gives 0.
        /// </summary>
        static double Amount(DataGridViewRow row)
        {
            double v;
            return row.Cells[1].Value != null && double.TryParse(row.Cells[1].Value.ToString(), out v) ? v : 0;
        }

        private void SaltsUIToData(WaterComposition target, bool recalculate)
        {
            // Clearing first drops entries whose rows were deleted; the new-row placeholder and
            // rows without a name are skipped, and recalculate is passed on to each addSalt.
            target.Salts.removeAllSalts();
            foreach (DataGridViewRow row in ionDataGridView.Rows)
                if (!row.IsNewRow && row.Cells[0].Value != null)
                    target.Salts.addSalt(row.Cells[0].Value.ToString(), Amount(row), recalculate);
        }

        private void InhibitorsUIToData(WaterComposition target)
        {
            target.Inhibitors.removeAllInhibitors();
            foreach (DataGridViewRow row in inhibitorsDataGridView.Rows)
                if (!row.IsNewRow && row.Cells[0].Value != null)
                    target.Inhibitors.addInhibitor(row.Cells[0].Value.ToString(), Amount(row));
        }

        private bool SaltsModified()
        {
            WaterComposition w = dataObject as WaterComposition;
            if (w == null) return false;
            // A differing row count reports a change at once; otherwise rows are compared to salts
            // by position with exact double equality, so reordering rows also counts as modified.
            if (ionDataGridView.Rows.Count != w.Salts.SaltsCount) return true;
            for (int i = 0; i < ionDataGridView.Rows.Count; i++) if (Amount(ionDataGridView.Rows[i]) != w.Salts[i]) return true;
            return false;
        }

        private bool InhibitorsModified()
        {
            WaterComposition w = dataObject as WaterComposition;
            if (w == null) return false;
            if (inhibitorsDataGridView.Rows.Count != w.Inhibitors.InhibitorsCount) return true;
            for (int i = 0; i < inhibitorsDataGridView.Rows.Count; i++) if (Amount(inhibitorsDataGridView.Rows[i]) != w.Inhibitors[i]) return true;
            return false;
        }

        /// <summary>True while every salt amount is between 0 and 100 and the total at most 100 (mass %).</summary>
        private bool ResolveSalts()
        {
            double total = 0;
            // Any single amount outside 0..100 fails immediately; otherwise only the sum is
            // checked, e.g. 60 and 50 each pass but their total of 110 fails. An empty grid totals
            // 0 and passes.
            foreach (DataGridViewRow row in ionDataGridView.Rows) { double a = Amount(row); if (a < 0 || a > 100) return false; total += a; }
            return total <= 100;
        }

        /// <summary>True while every inhibitor amount is between 0 and 100 and the total at most 100 (mole %).</summary>
        private bool resolveInhibitors()
        {
            double total = 0;
            foreach (DataGridViewRow row in inhibitorsDataGridView.Rows) { double a = Amount(row); if (a < 0 || a > 100) return false; total += a; }
            return total <= 100;
        }
    }

    /// <summary>Picks salts or inhibitors to add to a water composition.</summary>
    public class AddToWaterComposition : Form
    {
        public enum METHOD { ResolveSaltMethod, ResolveInhibitorMethod }
        /// <summary>
        /// Public and filled only by the OK click, which the caller reads after the dialog closes.
        /// </summary>
        public List<string> outputList = new List<string>();
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public AddToWaterComposition(List<string> names, int maxAllowed, METHOD method)
        {
            Text = method == METHOD.ResolveSaltMethod ? "Add salts" : "Add inhibitors";
            Size = new Size(260, 320);
            foreach (string n in names) list.Items.Add(n);
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += (s, e) =>
            {
                // Checked names are taken in list order until maxAllowed is reached and the rest
                // are dropped without notice; a maxAllowed of 0 or less yields an empty list.
                foreach (object o in list.CheckedItems) if (outputList.Count < maxAllowed) outputList.Add(o.ToString());
            };
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
