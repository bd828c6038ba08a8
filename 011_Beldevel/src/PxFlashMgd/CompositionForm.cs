/*
 * A modal dialog that shows a composition's component table in a grid, with one row per component
 * and the columns that PxFlashCom.GetFormFormattedData supplies, plus an EOS model picker. The
 * constructor builds the controls and fills the grid. When the form is editable, OK calls Save,
 * which sends the edited rows back to the composition as column lists, sets names, and then sets
 * the EOS choice. Cancel leaves the composition unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;
using PxManagedUtils;
using Beldevel.ResolveMgd;

namespace PxFlashMgd
{
    /// <summary>
    /// Component table editor of an EOS-PVT composition: one row per component, the columns of
    /// its formatted data (name, z, Tc, Pc, Vc, acentric, MW, SG, volume shift, Tb, parachor,
    /// OmegaA, OmegaB, Costald volume, Costald AF). OK writes the table back.
    /// </summary>
    public class CompositionForm : Form
    {
        private readonly PxFlashCom comp;
        private readonly DataGridView grid = new DataGridView();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly ComboBox eosCombo = new ComboBox();

        public CompositionForm(PxFlashCom c, bool editable)
        {
            comp = c;
            Text = "EOS-PVT composition";
            ClientSize = new Size(900, 420);
            grid.SetBounds(8, 8, 884, 360);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Unless editable is set, the grid is read-only and has no new-row line, and OK only
            // closes the dialog.
            grid.ReadOnly = !editable;
            grid.AllowUserToAddRows = editable;
            eosCombo.SetBounds(8, 380, 120, 24);
            eosCombo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            eosCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            eosCombo.Items.AddRange(new object[] { EOSModel.PR, EOSModel.SRK });
            eosCombo.SelectedItem = c.EOS;
            eosCombo.Enabled = editable;
            okButton.Text = "&OK";
            okButton.SetBounds(700, 380, 90, 28);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            // Save runs before the dialog closes with DialogResult.OK.
            okButton.Click += (s, e) => { if (editable) Save(); };
            cancelButton.Text = "&Cancel";
            cancelButton.SetBounds(800, 380, 90, 28);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { grid, eosCombo, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Load();
        }

        /// <summary>
        /// The new modifier hides Form.Load; this method fills the grid and is called once, from
        /// the constructor.
        /// </summary>
        private new void Load()
        {
            FormDisplayableTwoD data = comp.GetFormFormattedData();
            foreach (FormDisplayableOneD col in data.columns)
                grid.Columns.Add("c" + grid.Columns.Count, col.hdr);
            for (int r = 0; r < comp.NumComponents; r++)
            {
                object[] cells = new object[data.columns.Count];
                // Expects every column to have at least NumComponents entries in values.
                for (int k = 0; k < cells.Length; k++) cells[k] = data.columns[k].values[r];
                grid.Rows.Add(cells);
            }
        }

        private void Save()
        {
            int rows = 0;
            foreach (DataGridViewRow row in grid.Rows) if (!row.IsNewRow) rows++;
            // Counts only real rows, leaving out the empty new-row line: three rows of data plus
            // the new-row line give 3. The count goes to the composition before the table data and
            // names are written.
            comp.NumComponents = rows;
            var set = new TwoDSetData();
            set.data = new List<List<string>>();
            for (int k = 0; k < grid.Columns.Count; k++) set.data.Add(new List<string>());
            int i = 0;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow) continue;
                for (int k = 0; k < grid.Columns.Count; k++)
                    set.data[k].Add(Convert.ToString(row.Cells[k].Value));
                string name = Convert.ToString(row.Cells[0].Value);
                // The first column holds the name, and an empty name leaves that component's name
                // as it was, though i still counts the row.
                if (!string.IsNullOrEmpty(name)) comp.set_CompName(i, name);
                i++;
            }
            comp.SetFormFormattedData(set);
            // The EOS model is set after the table data is written.
            comp.EOS = (EOSModel)eosCombo.SelectedItem;
        }
    }
}
