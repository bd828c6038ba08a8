/*
 * A dialog for editing a hydrate calculation object. It never edits the object it is given
 * directly: it works on a clone, loads the clone's inputs and outputs into three tabs (model
 * settings, formation temperatures with computed pressures and a chart, and appearance
 * temperature/pressure points with a solid-type column), and writes edits back into the clone.
 * Recalc pushes the settings and any changed grid rows into the clone, runs the calculation
 * against the connected composition, and reloads the grids from the new outputs. OK copies the
 * clone's data into the original object when the form is editable, and every close disposes the
 * clone. Grid cells hold user units, and values are converted to field units when read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PVTPData;
using PVTPPlantForms;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using PxUnitsMgd;
using ResolveObjMgdCtrls;
using Steema.TeeChart;
using Steema.TeeChart.Tools;

namespace PVTPResolveObjects
{
    public partial class HydrateForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The object passed to the constructor. It is only read, except on OK, when btnOk_Click
        /// copies the clone's data into it.
        /// </summary>
        private object obInputs;

        /// <summary>
        /// The working clone that all edits and calculations go through. It is created lazily by
        /// initFormState and disposed when the form closes.
        /// </summary>
        private object obOutputs;

        private bool formClosingByOk;

        private System.Windows.Forms.CheckBox chkSolveOnExecute;

        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.Button btnOk;

        private System.Windows.Forms.FlowLayoutPanel ButtonsFlowLayoutPanel;

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;

        private System.Windows.Forms.DataGridViewTextBoxColumn formationConsistencyDataColumn;

        private System.Windows.Forms.DataGridViewTextBoxColumn formationPressureDataColumn;

        private System.Windows.Forms.DataGridViewTextBoxColumn appearanceSolidTempDataColumn;

        private System.Windows.Forms.DataGridViewTextBoxColumn appearancePressureDataColumn;

        private System.Windows.Forms.DataGridViewTextBoxColumn appearanceTempConsistencyColumn;

        /// <summary>
        /// Set from the constructor's editable flag. When false, OK is disabled and btnOk_Click
        /// skips the write-back to obInputs.
        /// </summary>
        private bool canCalculate;

        private System.Windows.Forms.ToolTip ToolTipPanel;

        private Button btnHydrateApply;

        private Button btnHydrateCancel;

        private DataGridViewClpbd formationInputGridView;

        private Button btnAddFormationInput;

        private DataGridViewClpbd appearancePressureInput;

        private Button btnShowHelp;

        private Steema.TeeChart.TChart teeChartHydrate;

        private SplitContainer splitContainer1;

        private TabControl tabControl1;

        private TabPage hydrateInputTab;

        private TabPage teeGridHydraterresult;

        private TabPage hydratePressureInput;

        private Label lblHydrSolidTemp;

        private Label label2;

        private GroupBox grpHydrateSettingsBox;

        private CheckBox chckBxUseSalts;

        private GroupBox groupBox1;

        private ComboBox cmbBxModelSelect;

        private ContextMenuStrip hydrateInputContextMenu;

        private ToolStripMenuItem inputDeleteRowsCmd;

        private ContextMenuStrip hydratePresInputContextMenu;

        private ToolStripMenuItem presDeleteRowsCmd;

        private Steema.TeeChart.Styles.Line lineSeries1;

        private ComboBox cmbBxTargetHydrate;

        private MarksTip marksTip1;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Format string for values written by the range dialogs. "g0" is .NET's general format
        /// with default precision, so these cells can differ in text from doubleToString output for
        /// the same number.
        /// </summary>
        private string donumberr;

        /// <summary>
        /// On the disposing path the clone and the designer components are released before the base
        /// form. The finally block still runs base disposal if that release throws. The finalizer
        /// path touches no managed objects.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    freeManagedObjects();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Shared by both grids. It switches edit mode so that a row-header click can select whole
        /// rows for the Delete Rows menu, while a cell click edits at once.
        /// </summary>
        private void hydrateInputGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = sender as DataGridView;

            if (grid == null)
                return;

            // Column index -1 means the row header was clicked. Ending any open edit lets the
            // full-row selection take effect without a cell grabbing input.
            if (e.ColumnIndex == -1)
            {
                grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                grid.EndEdit();
            }
            else if (grid.EditMode != DataGridViewEditMode.EditOnEnter)
            {
                grid.EditMode = DataGridViewEditMode.EditOnEnter;
                // Re-entering EditOnEnter only when the mode differs avoids restarting an edit
                // already under way; false leaves the cell's text unselected.
                grid.BeginEdit(false);
            }
        }

        /// <summary>
        /// Fields are set before InitializeComponent, and initFormState runs last because it fills
        /// controls that InitializeComponent creates.
        /// </summary>
        public HydrateForm(Object dataObject, bool editable)
        {
            this.obInputs = dataObject;

            this.obOutputs = null;

            this.canCalculate = editable;

            this.formClosingByOk = false;

            donumberr = "g0";

            this.InitializeComponent();

            if (!this.canCalculate)
                this.btnOk.Enabled = false;

            // Keeps chart point tips on screen for the longest delay the value allows and shows
            // them after 250 ms of hover.
            this.marksTip1.HideDelay = 32767;
            this.marksTip1.MouseDelay = 250;
            formationInputGridView.CellClick += new DataGridViewCellEventHandler(hydrateInputGridView_CellClick);
            appearancePressureInput.CellClick += new DataGridViewCellEventHandler(hydrateInputGridView_CellClick);
            this.initFormState();
        }


        /// <summary>
        /// Selected index of the model list, or -1 when nothing is selected; getAllRequiredInputs
        /// stores it unchanged into the inputs.
        /// </summary>
        public int HydrateModel
        {
            get { return this.cmbBxModelSelect.SelectedIndex; }
        }

        public int TargetHydrateType
        {
            get { return this.cmbBxTargetHydrate.SelectedIndex; }
        }

        public Boolean UseInhibitorsAndSalts
        {
            get { return this.chckBxUseSalts.Checked; }
        }

        // This will free the unmanaged handle in the native input object
        // to avoid memory leaks.
        private void freeManagedObjects()
        {
            // Disposes the clone if it implements IDisposable, then the container that owns the
            // context menus and tooltip.
            object o = this.obOutputs;
            if (o != null)
            {
                // Assuming this object derives from IDisposable.
                IDisposable d = o as IDisposable;
                if (d != null)
                    d.Dispose();
            }
            if (this.components != null)
                this.components.Dispose();
        }

        /// <summary>
        /// Builds three tabs inside a tab control docked above a right-to-left button bar, so OK
        /// sits at the far right followed by Cancel, Recalc and Help. The pressure column of the
        /// formation grid and the consistency column of the appearance grid are read-only, because
        /// they are filled from results.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HydrateForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.formationInputGridView = new ResolveObjMgdCtrls.DataGridViewClpbd();
            this.formationConsistencyDataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.formationPressureDataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hydrateInputContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.inputDeleteRowsCmd = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddFormationInput = new System.Windows.Forms.Button();
            this.appearancePressureInput = new ResolveObjMgdCtrls.DataGridViewClpbd();
            this.appearanceSolidTempDataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.appearancePressureDataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.appearanceTempConsistencyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnShowHelp = new System.Windows.Forms.Button();
            this.btnHydrateCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.hydrateInputTab = new System.Windows.Forms.TabPage();
            this.chkSolveOnExecute = new System.Windows.Forms.CheckBox();
            this.grpHydrateSettingsBox = new System.Windows.Forms.GroupBox();
            this.cmbBxTargetHydrate = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbBxModelSelect = new System.Windows.Forms.ComboBox();
            this.chckBxUseSalts = new System.Windows.Forms.CheckBox();
            this.hydratePressureInput = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.teeChartHydrate = new Steema.TeeChart.TChart();
            this.lineSeries1 = new Steema.TeeChart.Styles.Line();
            this.marksTip1 = new Steema.TeeChart.Tools.MarksTip();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.teeGridHydraterresult = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnHydrateApply = new System.Windows.Forms.Button();
            this.lblHydrSolidTemp = new System.Windows.Forms.Label();
            this.hydratePresInputContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.presDeleteRowsCmd = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolTipPanel = new System.Windows.Forms.ToolTip(this.components);
            this.ButtonsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.formationInputGridView)).BeginInit();
            this.hydrateInputContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.appearancePressureInput)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.hydrateInputTab.SuspendLayout();
            this.grpHydrateSettingsBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.hydratePressureInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            this.teeGridHydraterresult.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.hydratePresInputContextMenu.SuspendLayout();
            this.ButtonsFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(350, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(431, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // formationInputGridView
            // 
            this.formationInputGridView.AllowDrop = true;
            this.formationInputGridView.AllowUserToResizeColumns = false;
            this.formationInputGridView.AllowUserToResizeRows = false;
            this.formationInputGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.formationInputGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.formationInputGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.formationConsistencyDataColumn,
            this.formationPressureDataColumn});
            this.formationInputGridView.ContextMenuStrip = this.hydrateInputContextMenu;
            this.formationInputGridView.DisableDelete = false;
            this.formationInputGridView.DisableWheel = false;
            this.formationInputGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formationInputGridView.DoubleBuffered = false;
            this.formationInputGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.formationInputGridView.EnableUndoStack = true;
            this.formationInputGridView.Location = new System.Drawing.Point(0, 0);
            this.formationInputGridView.Name = "formationInputGridView";
            this.formationInputGridView.RowHeaderCount = 0;
            this.formationInputGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.formationInputGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.formationInputGridView.Size = new System.Drawing.Size(232, 273);
            this.formationInputGridView.TabIndex = 0;
            // 
            // formationConsistencyDataColumn
            // 
            this.formationConsistencyDataColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.formationConsistencyDataColumn.HeaderText = "Temperature";
            this.formationConsistencyDataColumn.MaxInputLength = 128;
            this.formationConsistencyDataColumn.Name = "formationConsistencyDataColumn";
            // 
            // formationPressureDataColumn
            // 
            this.formationPressureDataColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Gainsboro;
            this.formationPressureDataColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.formationPressureDataColumn.HeaderText = "Pressure";
            this.formationPressureDataColumn.MaxInputLength = 128;
            this.formationPressureDataColumn.Name = "formationPressureDataColumn";
            this.formationPressureDataColumn.ReadOnly = true;
            this.formationPressureDataColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // hydrateInputContextMenu
            // 
            this.hydrateInputContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inputDeleteRowsCmd});
            this.hydrateInputContextMenu.Name = "hydrateInputContextMenu";
            this.hydrateInputContextMenu.Size = new System.Drawing.Size(108, 26);
            // 
            // inputDeleteRowsCmd
            // 
            this.inputDeleteRowsCmd.Name = "inputDeleteRowsCmd";
            this.inputDeleteRowsCmd.Size = new System.Drawing.Size(107, 22);
            this.inputDeleteRowsCmd.Text = "&Delete Rows";
            this.inputDeleteRowsCmd.Click += new System.EventHandler(this.inputDeleteRowsCmd_Click);
            // 
            // btnAddFormationInput
            // 
            this.btnAddFormationInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddFormationInput.Location = new System.Drawing.Point(3, 3);
            this.btnAddFormationInput.Name = "btnAddFormationInput";
            this.btnAddFormationInput.Size = new System.Drawing.Size(167, 23);
            this.btnAddFormationInput.TabIndex = 1;
            this.btnAddFormationInput.Text = "Define New Formation Input Ranges";
            this.btnAddFormationInput.UseVisualStyleBackColor = true;
            this.btnAddFormationInput.Click += new System.EventHandler(this.btnAddFormationInput_Click);
            // 
            // appearancePressureInput
            // 
            this.appearancePressureInput.AllowDrop = true;
            this.appearancePressureInput.AllowUserToResizeColumns = false;
            this.appearancePressureInput.AllowUserToResizeRows = false;
            this.appearancePressureInput.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.appearancePressureInput.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.appearancePressureInput.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.appearanceSolidTempDataColumn,
            this.appearancePressureDataColumn,
            this.appearanceTempConsistencyColumn});
            this.appearancePressureInput.DisableDelete = false;
            this.appearancePressureInput.DisableWheel = false;
            this.appearancePressureInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.appearancePressureInput.DoubleBuffered = false;
            this.appearancePressureInput.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.appearancePressureInput.EnableUndoStack = true;
            this.appearancePressureInput.Location = new System.Drawing.Point(0, 25);
            this.appearancePressureInput.Name = "appearancePressureInput";
            this.appearancePressureInput.RowHeaderCount = 0;
            this.appearancePressureInput.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.appearancePressureInput.Size = new System.Drawing.Size(501, 273);
            this.appearancePressureInput.TabIndex = 0;
            // 
            // appearanceSolidTempDataColumn
            // 
            this.appearanceSolidTempDataColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.appearanceSolidTempDataColumn.HeaderText = "Temperature";
            this.appearanceSolidTempDataColumn.MaxInputLength = 128;
            this.appearanceSolidTempDataColumn.Name = "appearanceSolidTempDataColumn";
            // 
            // appearancePressureDataColumn
            // 
            this.appearancePressureDataColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.appearancePressureDataColumn.HeaderText = "Pressure";
            this.appearancePressureDataColumn.MaxInputLength = 128;
            this.appearancePressureDataColumn.Name = "appearancePressureDataColumn";
            // 
            // appearanceTempConsistencyColumn
            // 
            this.appearanceTempConsistencyColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Gainsboro;
            this.appearanceTempConsistencyColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.appearanceTempConsistencyColumn.FillWeight = 75F;
            this.appearanceTempConsistencyColumn.HeaderText = "Consistency";
            this.appearanceTempConsistencyColumn.MaxInputLength = 128;
            this.appearanceTempConsistencyColumn.Name = "appearanceTempConsistencyColumn";
            this.appearanceTempConsistencyColumn.ReadOnly = true;
            this.appearanceTempConsistencyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnShowHelp
            // 
            this.btnShowHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowHelp.Location = new System.Drawing.Point(188, 3);
            this.btnShowHelp.Name = StringTable.aior(23146);
            this.btnShowHelp.Size = new System.Drawing.Size(75, 23);
            this.btnShowHelp.TabIndex = 3;
            this.btnShowHelp.Text = StringTable.aior(23149);
            this.btnShowHelp.UseVisualStyleBackColor = true;
            this.btnShowHelp.Click += new System.EventHandler(this.btnShowHelp_Click);
            // 
            // btnHydrateCancel
            // 
            this.btnHydrateCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHydrateCancel.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnHydrateCancel.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHydrateCancel.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHydrateCancel.Location = new System.Drawing.Point(269, 3);
            this.btnHydrateCancel.Name = "btnHydrateCancel";
            this.btnHydrateCancel.Size = new System.Drawing.Size(75, 23);
            this.btnHydrateCancel.TabIndex = 2;
            this.btnHydrateCancel.Text = "Recalc";
            this.btnHydrateCancel.UseVisualStyleBackColor = true;
            this.btnHydrateCancel.Click += new System.EventHandler(this.btnRecalc_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.hydrateInputTab);
            this.tabControl1.Controls.Add(this.hydratePressureInput);
            this.tabControl1.Controls.Add(this.teeGridHydraterresult);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(509, 353);
            this.tabControl1.TabIndex = 8;
            // 
            // hydrateInputTab
            // 
            this.hydrateInputTab.AutoScroll = true;
            this.hydrateInputTab.Controls.Add(this.chkSolveOnExecute);
            this.hydrateInputTab.Controls.Add(this.grpHydrateSettingsBox);
            this.hydrateInputTab.Controls.Add(this.groupBox1);
            this.hydrateInputTab.Controls.Add(this.chckBxUseSalts);
            this.hydrateInputTab.Location = new System.Drawing.Point(4, 22);
            this.hydrateInputTab.Name = "hydrateInputTab";
            this.hydrateInputTab.Size = new System.Drawing.Size(501, 327);
            this.hydrateInputTab.TabIndex = 0;
            this.hydrateInputTab.Text = "Inputs";
            this.hydrateInputTab.UseVisualStyleBackColor = true;
            // 
            // chkSolveOnExecute
            // 
            this.chkSolveOnExecute.AutoSize = true;
            this.chkSolveOnExecute.Location = new System.Drawing.Point(11, 207);
            this.chkSolveOnExecute.Name = "chckBxFormation";
            this.chkSolveOnExecute.Size = new System.Drawing.Size(231, 17);
            this.chkSolveOnExecute.TabIndex = 3;
            this.chkSolveOnExecute.Text = "Include Formation Test Risk in solid temp. range";
            this.chkSolveOnExecute.UseVisualStyleBackColor = true;
            // 
            // grpHydrateSettingsBox
            // 
            this.grpHydrateSettingsBox.Controls.Add(this.cmbBxTargetHydrate);
            this.grpHydrateSettingsBox.Location = new System.Drawing.Point(7, 79);
            this.grpHydrateSettingsBox.Name = "grpHydrateSettingsBox";
            this.grpHydrateSettingsBox.Size = new System.Drawing.Size(243, 65);
            this.grpHydrateSettingsBox.TabIndex = 2;
            this.grpHydrateSettingsBox.TabStop = false;
            this.grpHydrateSettingsBox.Text = "Target Solid Type";
            // 
            // cmbBxTargetHydrate
            // 
            this.cmbBxTargetHydrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxTargetHydrate.FormattingEnabled = true;
            this.cmbBxTargetHydrate.Items.AddRange(new object[] {
            "Hydrate and RPH",
            "Hydrate only",
            "RPH only"});
            this.cmbBxTargetHydrate.Location = new System.Drawing.Point(10, 24);
            this.cmbBxTargetHydrate.Name = "cmbBxTargetHydrate";
            this.cmbBxTargetHydrate.Size = new System.Drawing.Size(177, 21);
            this.cmbBxTargetHydrate.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbBxModelSelect);
            this.groupBox1.Location = new System.Drawing.Point(4, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 65);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Model Selection";
            // 
            // cmbBxModelSelect
            // 
            this.cmbBxModelSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxModelSelect.FormattingEnabled = true;
            this.cmbBxModelSelect.Items.AddRange(new object[] {
            "SD-DDW-RPH",
            "SD-DDW",
            "RPH (pure water)"});
            this.cmbBxModelSelect.Location = new System.Drawing.Point(10, 24);
            this.cmbBxModelSelect.Name = "cmbBxModelSelect";
            this.cmbBxModelSelect.Size = new System.Drawing.Size(177, 21);
            this.cmbBxModelSelect.TabIndex = 0;
            // 
            // chckBxUseSalts
            // 
            this.chckBxUseSalts.AutoSize = true;
            this.chckBxUseSalts.Location = new System.Drawing.Point(11, 163);
            this.chckBxUseSalts.Name = "chckBxUseSalts";
            this.chckBxUseSalts.Size = new System.Drawing.Size(219, 17);
            this.chckBxUseSalts.TabIndex = 2;
            this.chckBxUseSalts.Text = "Use Inhibitors and Salts in phase list";
            this.chckBxUseSalts.UseVisualStyleBackColor = true;
            // 
            // hydratePressureInput
            // 
            this.hydratePressureInput.AutoScroll = true;
            this.hydratePressureInput.Controls.Add(this.splitContainer1);
            this.hydratePressureInput.Controls.Add(this.flowLayoutPanel8);
            this.hydratePressureInput.Controls.Add(this.label2);
            this.hydratePressureInput.Location = new System.Drawing.Point(4, 22);
            this.hydratePressureInput.Name = "hydratePressureInput";
            this.hydratePressureInput.Size = new System.Drawing.Size(501, 327);
            this.hydratePressureInput.TabIndex = 1;
            this.hydratePressureInput.Text = "Solid Points";
            this.hydratePressureInput.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.formationInputGridView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.teeChartHydrate);
            this.splitContainer1.Size = new System.Drawing.Size(501, 273);
            this.splitContainer1.SplitterDistance = 232;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.TabStop = false;
            // 
            // teeChartHydrate
            // 
            this.teeChartHydrate.Aspect.View3D = false;
            this.teeChartHydrate.Axes.Bottom.Labels.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.Bottom.Labels.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.Bottom.Labels.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.Bottom.Labels.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.Bottom.MinorTicks.Visible = false;
            this.teeChartHydrate.Axes.Bottom.Title.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.Bottom.Title.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.Bottom.Title.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.Bottom.Title.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.Bottom.Title.Caption = "Temperature";
            this.teeChartHydrate.Axes.Bottom.Title.Lines = new string[] {
        "Temperature"};
            this.teeChartHydrate.Axes.Depth.Labels.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.Depth.Labels.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.Depth.Labels.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.Depth.Labels.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.Depth.Title.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.Depth.Title.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.Depth.Title.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.Depth.Title.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.DepthTop.Labels.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.DepthTop.Labels.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.DepthTop.Labels.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.DepthTop.Labels.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.DepthTop.Title.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.DepthTop.Title.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.DepthTop.Title.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.DepthTop.Title.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.Left.Labels.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.Left.Labels.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.Left.Labels.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.Left.Labels.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.Left.MinorTicks.Visible = false;
            this.teeChartHydrate.Axes.Left.Title.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.Left.Title.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.Left.Title.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.Left.Title.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.Left.Title.Caption = "Pressure";
            this.teeChartHydrate.Axes.Left.Title.Lines = new string[] {
        "Pressure"};
            this.teeChartHydrate.Axes.Right.Labels.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.Right.Labels.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.Right.Labels.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.Right.Labels.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.Right.Title.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.Right.Title.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.Right.Title.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.Right.Title.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.Top.Labels.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.Top.Labels.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.Top.Labels.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.Top.Labels.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Axes.Top.MinorTicks.Visible = false;
            this.teeChartHydrate.Axes.Top.Title.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Axes.Top.Title.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Axes.Top.Title.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Axes.Top.Title.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Cursor = System.Windows.Forms.Cursors.Default;
            this.teeChartHydrate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teeChartHydrate.Footer.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Footer.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Footer.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Footer.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Header.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Header.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Header.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Header.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Header.Lines = new string[] {
        "Hydrate Formation Curves"};
            this.teeChartHydrate.Legend.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Legend.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Legend.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Legend.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Legend.Title.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Legend.Title.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Legend.Title.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Legend.Title.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Legend.Visible = false;
            this.teeChartHydrate.Location = new System.Drawing.Point(0, 0);
            this.teeChartHydrate.Name = "teeChartHydrate";
            this.teeChartHydrate.Panel.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Panel.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Panel.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Panel.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Series.Add(this.lineSeries1);
            this.teeChartHydrate.Size = new System.Drawing.Size(265, 273);
            this.teeChartHydrate.SubFooter.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.SubFooter.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.SubFooter.Bevel.StringColorOne = "White";
            this.teeChartHydrate.SubFooter.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.SubHeader.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.SubHeader.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.SubHeader.Bevel.StringColorOne = "White";
            this.teeChartHydrate.SubHeader.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.TabIndex = 3;
            this.teeChartHydrate.Tools.Add(this.marksTip1);
            this.teeChartHydrate.Walls.Back.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Walls.Back.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Walls.Back.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Walls.Back.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Walls.Bottom.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Walls.Bottom.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Walls.Bottom.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Walls.Bottom.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Walls.Left.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Walls.Left.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Walls.Left.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Walls.Left.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.Walls.Right.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.teeChartHydrate.Walls.Right.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.teeChartHydrate.Walls.Right.Bevel.StringColorOne = "White";
            this.teeChartHydrate.Walls.Right.Bevel.StringColorTwo = "Gray";
            this.teeChartHydrate.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.teeChartHydrate_MouseDoubleClick);
            // 
            // lineSeries1
            // 
            this.lineSeries1.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.lineSeries1.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(219)))));
            this.lineSeries1.Gradient.MiddleColor = System.Drawing.Color.Empty;
            this.lineSeries1.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.lineSeries1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.lineSeries1.ColorEach = false;
            this.lineSeries1.Dark3D = false;
            this.lineSeries1.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(61)))), ((int)(((byte)(98)))));
            this.lineSeries1.Pointer.Brush.Gradient.Transparency = ((byte)(100));
            this.lineSeries1.Pointer.Brush.Visible = false;
            this.lineSeries1.Pointer.Dark3D = false;
            this.lineSeries1.Pointer.Draw3D = false;
            this.lineSeries1.Pointer.HorizSize = 3;
            this.lineSeries1.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Circle;
            this.lineSeries1.Pointer.VertSize = 3;
            this.lineSeries1.Pointer.Visible = true;
            this.lineSeries1.Title = "TestResults";
            this.lineSeries1.TreatNaNAsNull = true;
            this.lineSeries1.XValues.DataMember = "X";
            this.lineSeries1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.lineSeries1.YValues.DataMember = "Y";
            // 
            // marksTip1
            // 
            this.marksTip1.Series = this.lineSeries1;
            this.marksTip1.Style = Steema.TeeChart.Styles.MarksStyles.XY;
            this.marksTip1.GetText += new Steema.TeeChart.Tools.MarksTipGetTextEventHandler(this.marksTip1_GetText);
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.AutoSize = true;
            this.flowLayoutPanel8.Controls.Add(this.btnAddFormationInput);
            this.flowLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel8.Location = new System.Drawing.Point(0, 298);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(501, 29);
            this.flowLayoutPanel8.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.MinimumSize = new System.Drawing.Size(0, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 25);
            this.label2.TabIndex = 2;
            this.label2.Text = "Formation";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // teeGridHydraterresult
            // 
            this.teeGridHydraterresult.AutoScroll = true;
            this.teeGridHydraterresult.Controls.Add(this.appearancePressureInput);
            this.teeGridHydraterresult.Controls.Add(this.flowLayoutPanel4);
            this.teeGridHydraterresult.Controls.Add(this.lblHydrSolidTemp);
            this.teeGridHydraterresult.Location = new System.Drawing.Point(4, 22);
            this.teeGridHydraterresult.Name = "teeGridHydraterresult";
            this.teeGridHydraterresult.Size = new System.Drawing.Size(501, 327);
            this.teeGridHydraterresult.TabIndex = 2;
            this.teeGridHydraterresult.Text = "Result";
            this.teeGridHydraterresult.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.AutoSize = true;
            this.flowLayoutPanel4.Controls.Add(this.btnHydrateApply);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(0, 298);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(501, 29);
            this.flowLayoutPanel4.TabIndex = 3;
            // 
            // btnHydrateApply
            // 
            this.btnHydrateApply.AutoSize = true;
            this.btnHydrateApply.Location = new System.Drawing.Point(3, 3);
            this.btnHydrateApply.Name = "btnHydrateApply";
            this.btnHydrateApply.Size = new System.Drawing.Size(224, 23);
            this.btnHydrateApply.TabIndex = 2;
            this.btnHydrateApply.Text = "Define New Consistency Input Ranges";
            this.btnHydrateApply.UseVisualStyleBackColor = true;
            this.btnHydrateApply.Click += new System.EventHandler(this.btnHydrateApply_Click);
            // 
            // lblHydrSolidTemp
            // 
            this.lblHydrSolidTemp.AutoSize = true;
            this.lblHydrSolidTemp.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHydrSolidTemp.Location = new System.Drawing.Point(0, 0);
            this.lblHydrSolidTemp.MinimumSize = new System.Drawing.Size(0, 25);
            this.lblHydrSolidTemp.Name = "lblHydrSolidTemp";
            this.lblHydrSolidTemp.Size = new System.Drawing.Size(73, 25);
            this.lblHydrSolidTemp.TabIndex = 1;
            this.lblHydrSolidTemp.Text = "SolidTemp";
            this.lblHydrSolidTemp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hydratePresInputContextMenu
            // 
            this.hydratePresInputContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.presDeleteRowsCmd});
            this.hydratePresInputContextMenu.Name = "hydrateInputContextMenu";
            this.hydratePresInputContextMenu.Size = new System.Drawing.Size(108, 26);
            // 
            // presDeleteRowsCmd
            // 
            this.presDeleteRowsCmd.Name = "presDeleteRowsCmd";
            this.presDeleteRowsCmd.Size = new System.Drawing.Size(107, 22);
            this.presDeleteRowsCmd.Text = "&Delete Rows";
            this.presDeleteRowsCmd.Click += new System.EventHandler(this.presDeleteRowsCmd_Click);
            // 
            // ToolTipPanel
            // 
            this.ToolTipPanel.AutomaticDelay = 250;
            // 
            // ButtonsFlowLayoutPanel
            // 
            this.ButtonsFlowLayoutPanel.AutoSize = true;
            this.ButtonsFlowLayoutPanel.Controls.Add(this.btnOk);
            this.ButtonsFlowLayoutPanel.Controls.Add(this.btnCancel);
            this.ButtonsFlowLayoutPanel.Controls.Add(this.btnHydrateCancel);
            this.ButtonsFlowLayoutPanel.Controls.Add(this.btnShowHelp);
            this.ButtonsFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonsFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.ButtonsFlowLayoutPanel.Location = new System.Drawing.Point(0, 353);
            this.ButtonsFlowLayoutPanel.Name = "ButtonsFlowLayoutPanel";
            this.ButtonsFlowLayoutPanel.Size = new System.Drawing.Size(509, 29);
            this.ButtonsFlowLayoutPanel.TabIndex = 9;
            // 
            // HydrateForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(509, 382);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ButtonsFlowLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HydrateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Formation HydrateFinder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HydrateForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.formationInputGridView)).EndInit();
            this.hydrateInputContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.appearancePressureInput)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.hydrateInputTab.ResumeLayout(false);
            this.hydrateInputTab.PerformLayout();
            this.grpHydrateSettingsBox.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.hydratePressureInput.ResumeLayout(false);
            this.hydratePressureInput.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.flowLayoutPanel8.ResumeLayout(false);
            this.teeGridHydraterresult.ResumeLayout(false);
            this.teeGridHydraterresult.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.hydratePresInputContextMenu.ResumeLayout(false);
            this.ButtonsFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Produces the display text for a stored value. The same function is used by
        /// formationPropertyChanged and appearancePropertyChanged, so cells written here compare as
        /// unchanged.
        /// </summary>
        private String doubleToString(double d)
        {
            {
                // Not-available values show as "- - -", the same placeholder used for missing
                // results elsewhere in the form.
                if (RslvConstants.IsNA(d))
                    return "- - -";
                else
                {
                    string str = string.Format("{0:0.###########################################################}",d);
                    // The "#" digits already drop trailing zeros, so text such as "12.5" or "100"
                    // is returned as is. The trimming branches only run when the text has a
                    // decimal separator and still ends in '0': a single trailing zero after a
                    // non-zero digit removes one character, otherwise three are removed.
                    if (!str.Contains(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) || str[str.Length - 1] != '0')
                        return str;
                    else if (str[str.Length - 2] != '0')
                        return str.Substring(0, str.Length - 1);
                    else
                        return str.Substring(0, str.Length - 3);
                }
            }
        
    }

        /// <summary>
        /// Fills both lists with one entry per grid row that has a parsable temperature, converted
        /// from user to field units. Blank or unparsable temperatures, including the empty new-row
        /// line, are skipped. A missing or "- - -" pressure becomes not-available. It returns false
        /// only when there is no clone, and the lists are cleared even then.
        /// </summary>
        private Boolean getFormationInput(List<double> temp, List<double> press)
        {
            temp.Clear();
            press.Clear();
            Hydrate h = this.obOutputs as Hydrate;
            if (h == null)
                return false;
            {
                foreach (DataGridViewRow r in formationInputGridView.Rows)
                {
                    
                    if (String.IsNullOrWhiteSpace((String)r.Cells[0].Value))
                        continue;
                    double t;
                    if (!Double.TryParse((String)r.Cells[0].Value, out t))
                        continue;

                    double p;
                    if (!Double.TryParse((String)r.Cells[1].Value, out p))
                        p = RslvConstants.LdNA;

                    // Unit conversion needs the clone's unit system, which is why a missing clone
                    // makes the method fail.
                    temp.Add(h.unitSystem.UserToField((int)PhysicalQuantity.Temperature, t, 1));
                    press.Add(h.unitSystem.UserToField((int)PhysicalQuantity.Pressure, p, 1));
                }
            }
            return true;
        }

        /// <summary>
        /// A row is skipped only when both temperature and pressure are blank. If just one is blank
        /// or unparsable it becomes not-available, so the two lists stay the same length.
        /// </summary>
        private Boolean getAppearanceInput(List<double> temp, List<double> press, List<int> conds)
        {
            temp.Clear();
            press.Clear();
            conds.Clear();
            Hydrate h = this.obOutputs as Hydrate;
            if (h == null)
                return false;
            {
                foreach (DataGridViewRow r in appearancePressureInput.Rows)
                {
                    Boolean hasTemp = !String.IsNullOrWhiteSpace((String)r.Cells[0].Value);
                    Boolean hasPres = !String.IsNullOrWhiteSpace((String)r.Cells[1].Value);
                    if (!hasTemp && !hasPres)
                        continue;

                    double t;
                    if (!hasTemp || !Double.TryParse((String)r.Cells[0].Value, out t))
                        t = RslvConstants.LdNA;

                    double p;
                    if (!hasPres || !Double.TryParse((String)r.Cells[1].Value, out p))
                        p = RslvConstants.LdNA;

                    // The third cell gives 1 for "True", 0 for "False" and -1 otherwise. The
                    // "Hydrate", "RPH" and "- - -" texts written by initAppearancePropertyState
                    // all give -1.
                    int c = -1;
                    {
                        Boolean b;
                        if(Boolean.TryParse((String)r.Cells[2].Value, out b))
                            c = b?1:0;
                    }

                    temp.Add(h.unitSystem.UserToField((int)PhysicalQuantity.Temperature, t, 1));
                    press.Add(h.unitSystem.UserToField((int)PhysicalQuantity.Pressure, p, 1));
                    conds.Add(c);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when the grid's row count or any temperature text differs from the stored
        /// formation tests. Pressures are not compared because that column is filled from results.
        /// It returns false when there is no clone or no inputs.
        /// </summary>
        private Boolean formationPropertyChanged()
        {
            Hydrate i = this.obOutputs as Hydrate;

            if (i == null)
                return false;

            HydrateInput inp = i.Inputs;

            if (inp != null)
            {
                // Subtracting one drops the new-row placeholder; for example, three data rows plus
                // the placeholder give Count 4 and rowCount 3.
                Int32 rowCount = formationInputGridView.Rows.Count - 1;

                if (rowCount != inp.FormationTestsCount)
                    return true;

                for (int row = 0; row < rowCount; row++)
                {
                    // Cells are compared as text against doubleToString of the stored value in
                    // user units, as the grid shows it.
                    if ((String)formationInputGridView.Rows[row].Cells[0].Value != this.doubleToString(i.unitSystem.FieldToUser((int)PhysicalQuantity.Temperature, inp.get_FormationTemperatures(row), 1)))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same check as formationPropertyChanged, but both temperature and pressure text are
        /// compared. Stored pressures are read through the inputs indexer.
        /// </summary>
        private Boolean appearancePropertyChanged()
        {
            Hydrate h = this.obOutputs as Hydrate;

            if (h == null)
                return false;

            HydrateInput inputs = h.Inputs;

            if (inputs != null)
            {
                Int32 rowCount = appearancePressureInput.Rows.Count - 1;

                if (rowCount != inputs.AppearanceTestsCount)
                    return true;

                for (int row = 0; row < rowCount; row++)
                {
                    if ((String)appearancePressureInput.Rows[row].Cells[0].Value != this.doubleToString(h.unitSystem.FieldToUser((int)PhysicalQuantity.Temperature, inputs.get_AppearanceTemperatures(row), 1)))
                        return true;
                    if ((String)appearancePressureInput.Rows[row].Cells[1].Value != this.doubleToString(h.unitSystem.FieldToUser((int)PhysicalQuantity.Pressure, inputs[row], 1)))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Clones the original only when no clone exists yet, so after Recalc the same clone and
        /// its new outputs are reloaded. The ports are copied from the original on each call before
        /// asking the clone for its composition. Recalc is disabled when no composition is
        /// connected.
        /// </summary>
        private void initFormState()
        {
            Hydrate original = this.obInputs as Hydrate;
            if (original == null)
                return;

            if (this.obOutputs == null)
                this.obOutputs = original.Clone();

            Hydrate h = this.obOutputs as Hydrate;
            if (h == null)
                return;

            original.CopyPortsTo((PVTPDataObj)h);

            var c = h.GetConnectedComposition();
            if (c == null)
                btnHydrateCancel.Enabled = false;

            HydrateInput inputs = h.Inputs;

            if (inputs == null)
                return;

            // Stored integer flags map to check boxes: any positive SolveOnExecute checks the box,
            // and any non-zero UseInhibitorsAndSalts checks the salts box.
            this.chkSolveOnExecute.Checked = h.SolveOnExecute > 0 ? true : false;

            // A negative stored index becomes -1, which leaves the drop-down list with no
            // selection.
            cmbBxModelSelect.SelectedIndex = inputs.HydrateModel >= 0 ? inputs.HydrateModel : -1;

            cmbBxTargetHydrate.SelectedIndex = inputs.TargetHydrateType >= 0 ? inputs.TargetHydrateType : -1;

            chckBxUseSalts.Checked = inputs.UseInhibitorsAndSalts == 0 ? false : true;

            // Both loaders need outputs and silently leave their grids alone when outputs are
            // missing.
            this.initResultsState();

            this.initAppearancePropertyState();
        }

        /// <summary>
        /// Rebuilds the formation grid and chart from the clone's stored temperatures and computed
        /// pressures. It needs the clone, its inputs and its outputs, and does nothing if any is
        /// missing.
        /// </summary>
        private void initResultsState()
        {
            Hydrate hydrate = this.obOutputs as Hydrate;

            if (hydrate != null)
            {
                HydrateInput inputs1 = hydrate.Inputs;
                if (inputs1 != null)
                {
                    HydrateOutput hydrateOutput = hydrate.Outputs;
                    if (hydrateOutput != null)
                    {
                        // Only these three result codes change the label text; any other code
                        // keeps whatever text the label already had.
                        if (hydrateOutput.HydrateTypeResult == (int)HydrateResult.HydrateFormed_NoRisk_HIGH)
                            this.label2.Text = "Hydrate Risk Region";
                        else if (hydrateOutput.HydrateTypeResult == (int)HydrateResult.HydrateRisk_RPHFormation_HIGH)
                            this.label2.Text = "RPH Risk Region";
                        else if (hydrateOutput.HydrateTypeResult == (int)HydrateResult.HydrateLimitBeforeZero)
                            this.label2.Text = "All Solids Above Ice Point";
                        
                        string strPressUnit = hydrate.unitSystem.GetUnit((int)PhysicalQuantity.Pressure, false, 1);
                        string strTempUnit = hydrate.unitSystem.GetUnit((int)PhysicalQuantity.Temperature, false, 1);

                        formationInputGridView.Columns[0].HeaderText = String.Format("Formation Temperature ({0})", strTempUnit);
                        formationInputGridView.Columns[1].HeaderText = String.Format("Formation Pressure ({0})", strPressUnit);

                        List<double> ftemps = inputs1.FormationTemperaturesArray;
                        Boolean canComputeAvg;
                        { 
                            var favg = hydrateOutput.FormationPressures;
                            // Pressures are shown only when they pair one-to-one with
                            // temperatures. For example, 4 temperatures with 4 pressures fill both
                            // columns, while 4 temperatures with 0 pressures put "- - -" in every
                            // pressure cell and leave the chart empty.
                            canComputeAvg = ftemps.Count > 0 && favg.Count == ftemps.Count;

                            // The template is taken before Clear, so new rows share the grid's
                            // cell types and styles; Clear keeps only the new-row placeholder.
                            DataGridViewRow rowTemplate = (DataGridViewRow)formationInputGridView.Rows[0].Clone();
                            formationInputGridView.Rows.Clear();
                            for (int i = 0; i < ftemps.Count; ++i)
                            {
                                DataGridViewRow row = (DataGridViewRow)rowTemplate.Clone();
                                row.Cells[0].Value = doubleToString(hydrate.unitSystem.FieldToUser((int)PhysicalQuantity.Temperature, ftemps[i], 1));
                                if (canComputeAvg)
                                    row.Cells[1].Value = doubleToString(hydrate.unitSystem.FieldToUser((int)PhysicalQuantity.Pressure, favg[i], 1));
                                else
                                    row.Cells[1].Value = "- - -"; 
                                formationInputGridView.Rows.Add(row);
                            }
                        }

                        this.teeChartHydrate.Axes.Bottom.Title.Text = String.Format("Temperature ({0})", strTempUnit);
                        this.teeChartHydrate.Axes.Left.Title.Text = String.Format("Pressure ({0})", strPressUnit);

                        // Repaint is suspended while points are added and restored before one
                        // explicit Invalidate, avoiding a redraw per point.
                        this.teeChartHydrate.AutoRepaint = false;
                        this.lineSeries1.Clear();
                        if (canComputeAvg)
                        {
                            // Points are parsed back from the grid text, so the chart plots user
                            // units. Rows whose pressure is "- - -" and the empty placeholder row
                            // fail to parse and are skipped.
                            foreach (DataGridViewRow r in formationInputGridView.Rows)
                            {
                                double t;
                                if (!Double.TryParse((String)r.Cells[0].Value, out t))
                                    continue;
                                double p;
                                if (!Double.TryParse((String)r.Cells[1].Value, out p))
                                    continue;

                                this.lineSeries1.Add(t, p);
                            }
                        }

                        this.teeChartHydrate.AutoRepaint = true;

                        this.teeChartHydrate.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the appearance grid from stored temperature/pressure pairs and the per-point
        /// results. The grid is replaced only when both input lists are non-empty and of equal
        /// length; otherwise the existing rows stay.
        /// </summary>
        private void initAppearancePropertyState()
        {
            Hydrate hydrate = this.obOutputs as Hydrate;

            if (hydrate != null)
            {
                HydrateInput inputs1 = hydrate.Inputs;
                if (inputs1 != null)
                {
                    HydrateOutput outputs1 = hydrate.Outputs;

                    if (outputs1 != null)
                    {
                        if (outputs1.HydrateTypeResult == (int)HydrateResult.HydrateFormed_NoRisk_HIGH)
                            this.lblHydrSolidTemp.Text = "Hydrate Risk Region";
                        else if (outputs1.HydrateTypeResult == (int)HydrateResult.HydrateRisk_RPHFormation_HIGH)
                            this.lblHydrSolidTemp.Text = "RPH Risk Region";
                        else if (outputs1.HydrateTypeResult == (int)HydrateResult.HydrateLimitBeforeZero)
                            this.lblHydrSolidTemp.Text = "All Solids Above Ice Point";
                        
                        string strPressUnit = hydrate.unitSystem.GetUnit((int)PhysicalQuantity.Pressure, false, 1);
                        // Despite its name this holds the temperature unit, used for the first
                        // column header.
                        string strConsUnit = hydrate.unitSystem.GetUnit((int)PhysicalQuantity.Temperature, false, 1);

                        appearancePressureInput.Columns[0].HeaderText = String.Format("Formation Temperature ({0})", strConsUnit);
                        appearancePressureInput.Columns[1].HeaderText = String.Format("Formation Pressure ({0})", strPressUnit);

                        List<double> apptemps = inputs1.AppearanceTemperaturesArray;
                        List<double> apppress = inputs1.AppearancePressuresArray;
                        var appress = outputs1.AppearanceTestResults;
                        Boolean canComputeTemps = apptemps.Count > 0;
                        Boolean canComputePres = apppress.Count > 0;
                        if (canComputeTemps && canComputePres && apptemps.Count == apppress.Count)
                        {
                            // Solid types are shown only when there is one result per input point;
                            // otherwise every row gets "- - -".
                            Boolean canComputeSolids = appress.Count == apptemps.Count;
                            appearancePressureInput.Rows.Clear();
                            for (int i = 0; i < apptemps.Count; ++i)
                            {
                                // After Clear, Rows[0] is the placeholder, and later it is the
                                // first data row; every cell used is overwritten, so either serves
                                // as the template.
                                DataGridViewRow row = (DataGridViewRow)appearancePressureInput.Rows[0].Clone();
                                row.Cells[0].Value = doubleToString(hydrate.unitSystem.FieldToUser((int)PhysicalQuantity.Temperature, apptemps[i], 1));
                                row.Cells[1].Value = doubleToString(hydrate.unitSystem.FieldToUser((int)PhysicalQuantity.Pressure, apppress[i], 1));
                                if (canComputeSolids)
                                {
                                    String str;
                                    // A positive result shows "Hydrate", zero shows "RPH" and a
                                    // negative result shows "- - -"; for example, results 2, 0 and
                                    // -1 give those three texts in order.
                                    if (appress[i] > 0)
                                        str = "Hydrate";
                                    else if (appress[i] == 0)
                                        str = "RPH";
                                    else 
                                        str = "- - -";
                                    row.Cells[2].Value = str;
                                }
                                else
                                    row.Cells[2].Value = "- - -";
                                appearancePressureInput.Rows.Add(row);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every formation row with one row per temperature produced by the range dialog,
        /// leaving pressure cells empty until the next Recalc. A cancelled dialog or a missing
        /// clone leaves the grid untouched.
        /// </summary>
        private void btnAddFormationInput_Click(System.Object sender, System.EventArgs e)
        {
            Hydrate hydrate = this.obOutputs as Hydrate;

            if (hydrate != null)
            {
                DefineRangesForm defineRanges1 = new DefineRangesForm();

                defineRanges1.SetupNewRange((UInt32)PhysicalQuantity.Temperature, (UInt32)PhysicalQuantity.TemperatureRange, hydrate.unitSystem);

                if (defineRanges1.ShowDialog() == DialogResult.OK)
                {
                    formationInputGridView.Rows.Clear();

                    List<double> ranges = defineRanges1.getRanges()[0];

                    for (int i = 0; i < ranges.Count; ++i)
                    {
                        // Rows.Add inserts above the placeholder, so the new row's index is i
                        // after the Clear.
                        formationInputGridView.Rows.Add();

                        Double val = ranges[i];

                        formationInputGridView.Rows[i].Cells[0].Value = val.ToString(donumberr);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the appearance grid with every temperature/pressure combination from the dialog,
        /// temperature-major. For example, temperatures T1 and T2 with pressures P1, P2 and P3 give
        /// six rows: (T1,P1), (T1,P2), (T1,P3), (T2,P1) and so on.
        /// </summary>
        private void btnHydrateApply_Click(System.Object sender, System.EventArgs e)
        {
            Hydrate hydrate1 = this.obOutputs as Hydrate;

            if (hydrate1 != null)
            {
                DefineRangesForm defineRanges1 = new DefineRangesForm();

                defineRanges1.SetupNewRange((UInt32)PhysicalQuantity.Temperature, (UInt32)PhysicalQuantity.TemperatureRange, hydrate1.unitSystem);
                defineRanges1.SetupNewRange((UInt32)PhysicalQuantity.Pressure, (UInt32)PhysicalQuantity.PressureRange, hydrate1.unitSystem);

                if (defineRanges1.ShowDialog() == DialogResult.OK)
                {
                    appearancePressureInput.Rows.Clear();

                    List<List<double>> vals = defineRanges1.getRanges();

                    List<double> temps = vals[0];

                    List<double> press = vals[1];

                    Int32 numRows = 0;

                    for (int i = 0; i < temps.Count; ++i)
                    {
                        for (int j = 0; j < press.Count; ++j)
                        {
                            appearancePressureInput.Rows.Add();

                            Double val = temps[i];

                            appearancePressureInput.Rows[numRows].Cells[0].Value = val.ToString(donumberr);

                            val = press[j];

                            appearancePressureInput.Rows[numRows].Cells[1].Value = val.ToString(donumberr);

                            // numRows tracks the index of the next row, because rows are added
                            // inside two nested loops.
                            numRows = numRows + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the stored formation tests and writes each parsed temperature at indices 0 to
        /// n-1. Skipped rows do not leave gaps, because the lists hold only accepted rows.
        /// </summary>
        private void setFormationInputs()
        {
            var h = this.obOutputs as Hydrate;

            if (h == null)
                return;

            var inputs = h.Inputs;

            if (inputs == null)
                return;

            // Clearing happens before parsing, so the stored tests are emptied even if the rows
            // then yield nothing.
            h.ClearFormationInputs();

            List<double> temp = new List<double>();
            List<double> press = new List<double>();

            if (!this.getFormationInput(temp, press))
                return;

            for (int i = 0; i < temp.Count; ++i)
            {
                inputs.set_FormationTemperatures(i, temp[i]);
            }
        }

        /// <summary>
        /// Clears the stored appearance tests, then writes temperatures and pressures by index.
        /// Both lists have one entry per accepted row, so index i pairs the same row's values.
        /// </summary>
        private void setAppearanceInputs()
        {
            var h = this.obOutputs as Hydrate;

            if (h == null)
                return;

            var inputs = h.Inputs;

            if (inputs == null)
                return;

            h.ClearAppearanceInputs();

            List<double> temp = new List<double>();
            List<double> press = new List<double>();
            List<int> conds = new List<int>();

            if (!this.getAppearanceInput(temp, press, conds))
                return;

            for (int i = 0; i < temp.Count; ++i)
            {
                inputs.set_AppearanceTemperatures(i, temp[i]);
            }

            for (int i = 0; i < press.Count; ++i)
            {
                // Pressures are written through the inputs indexer, the same accessor
                // appearancePropertyChanged reads.
                inputs[i] = press[i];
            }
        }

        /// <summary>
        /// Writes the form's settings into the hydrate inputs; returns false if there are none.
        /// </summary>
        private Boolean getAllRequiredInputs()
        {
            // Settings are copied unconditionally. Grid rows are rewritten only when they differ
            // from the stored text, so an unchanged grid keeps its stored values rather than
            // values parsed back from the trimmed display strings.
            var h = this.obOutputs as Hydrate;

            if (h == null)
                return false;

            var inputs = h.Inputs;

            if (inputs == null)
                return false;

            h.SolveOnExecute = this.chkSolveOnExecute.Checked ? 1 : 0;

            inputs.HydrateModel = this.HydrateModel;

            inputs.TargetHydrateType = this.TargetHydrateType;

            Int32 useInhibitors;

            if (!this.UseInhibitorsAndSalts)
                useInhibitors = 0;
            else
                useInhibitors = 1;

            inputs.UseInhibitorsAndSalts = useInhibitors;

            if (this.formationPropertyChanged())
                this.setFormationInputs();

            if (this.appearancePropertyChanged())
                this.setAppearanceInputs();

            return true;
        }

        /// <summary>
        /// Runs a calculation in this order: check the composition, write the form into the clone,
        /// show the abort window, call Calculate, and on success reload the form from the clone's
        /// new outputs. Every failure shows a message, closes the abort window and returns before
        /// the reload.
        /// </summary>
        private void btnRecalc_Click(object sender, EventArgs e)
        {
            var h = this.obOutputs as Hydrate;

            if (h == null)
                return;

            System.Exception ex = null;

            var c = h.GetConnectedComposition();

            // A missing composition or one with no components stops the run before anything is
            // written to the clone.
            if (c == null || c.NumComponents <= 0)
            {
                MessageBox.Show(this, "Must have a valid composition to run calculations.", "Calculation Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return;
            }

            if (!getAllRequiredInputs())
            {
                MessageBox.Show(this, "HydrateFinder test spec data is invalid.", "Calculation Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return;
            }

            // The abort window is shown modeless and given the clone. After a failed run, its
            // isRunAborted flag decides whether the message says the user cancelled.
            AbortForm form1 = new AbortForm(h, this);

            Int32 res;

            try
            {
                form1.Show();

                // Runs synchronously on this thread; zero means success and any other value falls
                // into the error path.
                res = Beldevel.BRIDEVIK.ResolveObj.PVTP.Hydrate.Calculate(h, c);

                if (res != 0)
                {
                    String error;

                    if (form1.isRunAborted)
                        error = "Cancelled by user";
                    else
                    {
                        error = h.ErrorString;

                        // An empty error string from the object is replaced by a generic message,
                        // so the dialog is never blank.
                        if (error == String.Empty)
                            error = "Unable to generate results";
                    }

                    MessageBox.Show(this, error, "Calculation Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    form1.Close();

                    return;
                }
            }
            catch (Exception zEx)
            {
                ex = zEx;

                MessageBox.Show(this, ex.Message, "Calculation Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                form1.Close();

                return;
            }

            this.formClosingByOk = true;

            // obOutputs is already set, so this reuses the same clone and refreshes both grids and
            // the chart from its new results.
            this.initFormState();

            this.Invalidate();

            form1.Close();

            MessageBox.Show(this, StringTable.aior(23471), "Hydrate", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Dismissal comes from the button's DialogResult. Edits only ever reached the clone, so
        /// obInputs keeps its prior data.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Walks backwards so that removing a row does not shift the indexes still to be visited;
        /// for example, with rows 1 and 2 selected, row 2 is removed first and row 1 stays at index
        /// 1.
        /// </summary>
        private void inputDeleteRowsCmd_Click(object sender, EventArgs e)
        {
            for (Int32 i = formationInputGridView.Rows.Count - 1; i >= 0; i--)
            {
                if (formationInputGridView.Rows[i].Selected)
                    formationInputGridView.Rows.RemoveAt(i);
            }
        }

        /// <summary>
        /// Runs before the form closes through the button's DialogResult, so the clone is still
        /// alive when its data is copied into obInputs. A read-only form copies nothing.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.canCalculate)
            {
                this.getAllRequiredInputs();

                (this.obOutputs as Hydrate).CopyDataTo((PVTPDataObj)(this.obInputs as Hydrate));
            }
        }

        /// <summary>
        /// Same backward removal as inputDeleteRowsCmd_Click, applied to the appearance grid.
        /// </summary>
        private void presDeleteRowsCmd_Click(object sender, EventArgs e)
        {
            for (Int32 i = appearancePressureInput.Rows.Count - 1; i >= 0; i--)
            {
                if (appearancePressureInput.Rows[i].Selected)
                    appearancePressureInput.Rows.RemoveAt(i);
            }
        }

        /// <summary>
        /// Rewrites the chart tip text from the XY marks style. After removing "X=", the text is
        /// split at the first space; for example, "12 340" becomes "Temp = 12 | Press = 340". Text
        /// with no space is left unchanged.
        /// </summary>
        private void marksTip1_GetText(MarksTip sender, MarksTipGetTextEventArgs e)
        {
            {
                string str = e.Text.Replace("X=", "");

                Int32 i = str.IndexOf(' ');
                if (i >= 0)
                {
                    e.Text = String.Format("Temp = {0} | Press = {1}", str.Substring(0, i), str.Substring(i + 1));
                }
            }
        }

        /// <summary>
        /// Runs on every close path, including OK, Cancel and the window's close box, so the clone
        /// is released whether or not its data was copied.
        /// </summary>
        private void HydrateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hydrate h = this.obOutputs as Hydrate;

            if (h != null)
                h.Dispose(); // native object MUST be disposed
        }

        /// <summary>
        /// Opens the compiled help file at the hydrate topic, with the topic number passed as text
        /// as TopicId navigation requires.
        /// </summary>
        private void btnShowHelp_Click(Object sender, EventArgs e)
        {
            Int32 contextID = Module1.HydrateHelpTopicID;

            Help.ShowHelp((Control)this, "PVT_Resolve.chm", HelpNavigator.TopicId, contextID.ToString());
        }
    }
}
