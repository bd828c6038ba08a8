/*
 * A modal dialog that edits the salts and inhibitors of a WaterComposition passed in as a plain
 * object, with a salinity box linked to the salts grid. The constructor copies the salts and
 * inhibitors into two grids and shows the salinity in a read-only units box. Grid and box edits
 * raise change handlers that recheck the input, recolour the value column and decide whether OK is
 * enabled. Edits to the salts grid recompute the salinity from the grid, and a salinity set
 * through the salinity dialog is resolved back into salts rows. On OK in an editable dialog,
 * changed grids are written back to the same object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using Beldevel.BRIDEVIK.ResolveObj;
using PVTPPlantForms;
using ResolveObjMgdCtrls;
using Units;

namespace PVTPResolveObjects
{
    public partial class WaterCompositionForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays false when the object is not a WaterComposition or has no salts, so the salts grid
        /// handler then does nothing.
        /// </summary>
        private bool isInitialised;
        private object dataObject;
        /// <summary>
        /// Set to null here and only read in Dispose, where it is disposed if it implements
        /// IDisposable.
        /// </summary>
        private object dataObjectToCommit;
        private bool editable;
        /// <summary>
        /// Set by the add, remove and clear buttons, so CommitUserInput writes a grid back even
        /// when InhibitorsModified or SaltsModified reports no change.
        /// </summary>
        private bool inhibitorsChanged;
        private bool saltsChanged;
        private System.Windows.Forms.DataGridViewTextBoxColumn inhibitorName;
        private System.Windows.Forms.DataGridViewTextBoxColumn inhibitorConc;
        private System.Windows.Forms.DataGridViewTextBoxColumn IonName;
        private System.Windows.Forms.DataGridViewTextBoxColumn IonMolality;
        private System.Windows.Forms.FlowLayoutPanel flpalBtns;
        private System.Windows.Forms.Button helpBtn;
        private PVTPPlantForms.UnitsInputBox unitsInputBox1;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private ResolveObjMgdCtrls.DataGridViewClpbd inhibitorsDataGridView;
        private ResolveObjMgdCtrls.DataGridViewClpbd ionDataGridView;
        private System.Windows.Forms.Button inhibitorInt;
        private System.Windows.Forms.Button inhibitorMain;
        private System.Windows.Forms.Button inhibitorAdd;
        private System.Windows.Forms.Button saltClear;
        private System.Windows.Forms.Button saltInteractive;
        private System.Windows.Forms.Button saltPresets;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonSalinity;
        private System.ComponentModel.IContainer components;

    #region "windows Form Designer generated code "

    /// <summary>
    /// The order matters: the controls must exist before OK is disabled and before InitComponents2
    /// fills the grids.
    /// </summary>
    public WaterCompositionForm(object dataObject, bool editable) : base()
    {
        isInitialised = false;
        this.dataObject = dataObject;
        dataObjectToCommit = null;
        this.editable = editable;
        inhibitorsChanged = false;
        saltsChanged = false;

        // This call is required by the Windows Form Designer.
        InitializeComponent();

        if (!this.editable)
            okButton.Enabled = false;

        InitComponents2();
    }

    /// <summary>
    /// Leaves both grids empty and isInitialised false if the object is not a WaterComposition or
    /// has no salts, and then the inhibitors are not shown either.
    /// </summary>
    private void InitComponents2()
    {
        WaterComposition WaterComposition = dataObject as WaterComposition;
        if (WaterComposition == null)
            return;
        SaltsData saltData = WaterComposition.Salts;
        if (saltData == null)
            return;
        unitsInputBox1.Initialise(saltData.Salinity, FieldKey.Solution_Salinity, WaterComposition.unitSystem, false);
        // Set before the grids are filled, so each cell value written by SaltsDataToUI already
        // fires the salts handler, which checks the rows and sets OK.
        isInitialised = true;
        SaltsDataToUI(WaterComposition);
        InhibitorsDataToUI(WaterComposition);
    }

    /// <summary>
    /// Each grid is written back on its own, so an unchanged inhibitors grid is left alone while
    /// the salts are saved.
    /// </summary>
    private void CommitUserInput()
    {
        WaterComposition WaterComposition = dataObject as WaterComposition;
        if (WaterComposition == null)
            return;
        if (inhibitorsChanged || InhibitorsModified())
            InhibitorsUIToData(WaterComposition);
        if (saltsChanged || SaltsModified())
            SaltsUIToData(WaterComposition, true);
    }

    /// <summary>
    /// Rebuilds the salts grid row by row, with column 0 holding the salt name and column 1 the
    /// value read through the salts indexer at the same position.
    /// </summary>
    private void SaltsDataToUI(WaterComposition WaterComposition)
    {
        SaltsData saltData = WaterComposition.Salts;
        if (saltData == null)
            return;
        ionDataGridView.Rows.Clear();
        int i = 0;
        while (i < saltData.SaltsCount) {
            ionDataGridView.Rows.Add();
            ionDataGridView.Rows[i].Cells[0].Value = saltData.SaltNames[i];
            ionDataGridView.Rows[i].Cells[1].Value = saltData[i];
            i += 1;
        }
        WaterComposition.unitSystem.GetUnit(FieldKey.Solution_Salinity, false, 1);
        unitsInputBox1.FieldValue = saltData.Salinity;
        // With salinity but no salts, for example 0 salts and a salinity of 35, the salts are
        // derived from the salinity through resolveSalinity.
        if (saltData.SaltsCount == 0 && saltData.Salinity > 0d)
            resolveSalinity();
    }

    /// <summary>
    /// Same pattern as the salts grid, without a salinity step; the inhibitors handler has no
    /// isInitialised check, so it runs for each cell set here.
    /// </summary>
    private void InhibitorsDataToUI(WaterComposition WaterComposition)
    {
        InhibitorsData inhibitorData = WaterComposition.Inhibitors;
        if (inhibitorData == null)
            return;
        inhibitorsDataGridView.Rows.Clear();
        int i = 0;
        while (i < inhibitorData.InhibitorsCount) {
            inhibitorsDataGridView.Rows.Add();
            inhibitorsDataGridView.Rows[i].Cells[0].Value = inhibitorData.InhibitorNames[i];
            inhibitorsDataGridView.Rows[i].Cells[1].Value = inhibitorData[i];
            i += 1;
        }
    }

    //Form overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if (disposing) {
            // Disposed only when disposing is true, together with the designer components.
            IDisposable disposableData = dataObjectToCommit as IDisposable;
            if (disposableData != null)
                disposableData.Dispose();
            if ((components != null)) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    //Required by the Windows Form Designer
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaterCompositionForm));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.inhibitorInt = new System.Windows.Forms.Button();
            this.inhibitorMain = new System.Windows.Forms.Button();
            this.inhibitorAdd = new System.Windows.Forms.Button();
            this.inhibitorsDataGridView = new ResolveObjMgdCtrls.DataGridViewClpbd();
            this.inhibitorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inhibitorConc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.saltClear = new System.Windows.Forms.Button();
            this.saltInteractive = new System.Windows.Forms.Button();
            this.saltPresets = new System.Windows.Forms.Button();
            this.ionDataGridView = new ResolveObjMgdCtrls.DataGridViewClpbd();
            this.IonName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IonMolality = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonSalinity = new System.Windows.Forms.Button();
            this.unitsInputBox1 = new PVTPPlantForms.UnitsInputBox();
            this.helpBtn = new System.Windows.Forms.Button();
            this.flpalBtns = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.inhibitorsDataGridView).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ionDataGridView).BeginInit();
            this.groupBox3.SuspendLayout();
            this.flpalBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 58);
            this.splitContainer.MinimumSize = new System.Drawing.Size(280, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer.Size = new System.Drawing.Size(425, 308);
            this.splitContainer.SplitterDistance = 219;
            this.splitContainer.TabIndex = 1;
            this.splitContainer.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.inhibitorInt);
            this.groupBox1.Controls.Add(this.inhibitorMain);
            this.groupBox1.Controls.Add(this.inhibitorAdd);
            this.groupBox1.Controls.Add(this.inhibitorsDataGridView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.MinimumSize = new System.Drawing.Size(140, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(219, 308);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Inhibitors?, titles.Inhibitors";
            // 
            // inhibitorInt
            // 
            this.inhibitorInt.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.inhibitorInt.Location = new System.Drawing.Point(108, 15);
            this.inhibitorInt.Name = "inhibitorInt";
            this.inhibitorInt.Size = new System.Drawing.Size(23, 23);
            this.inhibitorInt.TabIndex = 5;
            this.inhibitorInt.Text = "?";
            this.inhibitorInt.UseVisualStyleBackColor = true;
            this.inhibitorInt.Click += new System.EventHandler(AddToInhibsMenu);
            // 
            // inhibitorMain
            // 
            this.inhibitorMain.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.inhibitorMain.Location = new System.Drawing.Point(137, 15);
            this.inhibitorMain.Name = "inhibitorMain";
            this.inhibitorMain.Size = new System.Drawing.Size(23, 23);
            this.inhibitorMain.TabIndex = 3;
            this.inhibitorMain.Text = "v";
            this.inhibitorMain.UseVisualStyleBackColor = true;
            this.inhibitorMain.Click += new System.EventHandler(RemoveInhibitors);
            // 
            // inhibitorAdd
            // 
            this.inhibitorAdd.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.inhibitorAdd.Location = new System.Drawing.Point(166, 15);
            this.inhibitorAdd.Name = "inhibitorAdd";
            this.inhibitorAdd.Size = new System.Drawing.Size(47, 23);
            this.inhibitorAdd.TabIndex = 4;
            this.inhibitorAdd.Text = "Clear";
            this.inhibitorAdd.UseVisualStyleBackColor = true;
            this.inhibitorAdd.Click += new System.EventHandler(ClearInhibitors);
            // 
            // inhibitorsDataGridView
            // 
            this.inhibitorsDataGridView.AllowUserToAddRows = false;
            this.inhibitorsDataGridView.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.inhibitorsDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.inhibitorsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.inhibitorsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.inhibitorName,
            this.inhibitorConc});
            this.inhibitorsDataGridView.DisableDelete = false;
            this.inhibitorsDataGridView.DisableWheel = false;
            this.inhibitorsDataGridView.DoubleBuffered = false;
            this.inhibitorsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.inhibitorsDataGridView.EnableUndoStack = true;
            this.inhibitorsDataGridView.Location = new System.Drawing.Point(7, 46);
            this.inhibitorsDataGridView.Name = "inhibitorsDataGridView";
            this.inhibitorsDataGridView.RowHeaderCount = 0;
            this.inhibitorsDataGridView.RowHeadersVisible = false;
            this.inhibitorsDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.inhibitorsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.inhibitorsDataGridView.Size = new System.Drawing.Size(206, 256);
            this.inhibitorsDataGridView.TabIndex = 0;
            this.inhibitorsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(inhibitorsDataGridView_CellValueChanged);
            // 
            // inhibitorName
            // 
            this.inhibitorName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Silver;
            this.inhibitorName.DefaultCellStyle = dataGridViewCellStyle2;
            this.inhibitorName.HeaderText = "titles.Component";
            this.inhibitorName.Name = "colComponent";
            this.inhibitorName.ReadOnly = true;
            // 
            // inhibitorConc
            // 
            this.inhibitorConc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.inhibitorConc.FillWeight = 65F;
            this.inhibitorConc.HeaderText = "titles.Injected";
            this.inhibitorConc.Name = "colInjected";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.saltClear);
            this.groupBox2.Controls.Add(this.saltInteractive);
            this.groupBox2.Controls.Add(this.saltPresets);
            this.groupBox2.Controls.Add(this.ionDataGridView);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.MinimumSize = new System.Drawing.Size(140, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(202, 308);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Salts?, titles.Salts";
            // 
            // saltClear
            // 
            this.saltClear.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.saltClear.Location = new System.Drawing.Point(149, 15);
            this.saltClear.Name = "saltClear";
            this.saltClear.Size = new System.Drawing.Size(47, 23);
            this.saltClear.TabIndex = 3;
            this.saltClear.Text = "Clear";
            this.saltClear.UseVisualStyleBackColor = true;
            this.saltClear.Click += new System.EventHandler(ClearSalts);
            // 
            // saltInteractive
            // 
            this.saltInteractive.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.saltInteractive.Location = new System.Drawing.Point(120, 15);
            this.saltInteractive.Name = "saltInteractive";
            this.saltInteractive.Size = new System.Drawing.Size(23, 23);
            this.saltInteractive.TabIndex = 2;
            this.saltInteractive.Text = "v";
            this.saltInteractive.UseVisualStyleBackColor = true;
            this.saltInteractive.Click += new System.EventHandler(RemoveSalts);
            // 
            // saltPresets
            // 
            this.saltPresets.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.saltPresets.Location = new System.Drawing.Point(91, 15);
            this.saltPresets.Name = "saltPresets";
            this.saltPresets.Size = new System.Drawing.Size(23, 23);
            this.saltPresets.TabIndex = 1;
            this.saltPresets.Text = "?";
            this.saltPresets.UseVisualStyleBackColor = true;
            this.saltPresets.Click += new System.EventHandler(AddToSaltsMenu);
            // 
            // ionDataGridView
            // 
            this.ionDataGridView.AllowUserToAddRows = false;
            this.ionDataGridView.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.ionDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.ionDataGridView.ColumnHeadersHeight = 21;
            this.ionDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ionDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IonName,
            this.IonMolality});
            this.ionDataGridView.DisableDelete = false;
            this.ionDataGridView.DisableWheel = false;
            this.ionDataGridView.DoubleBuffered = false;
            this.ionDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.ionDataGridView.EnableUndoStack = true;
            this.ionDataGridView.Location = new System.Drawing.Point(7, 46);
            this.ionDataGridView.Name = "ionDataGridView";
            this.ionDataGridView.RowHeaderCount = 0;
            this.ionDataGridView.RowHeadersVisible = false;
            this.ionDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.ionDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ionDataGridView.Size = new System.Drawing.Size(189, 256);
            this.ionDataGridView.TabIndex = 0;
            this.ionDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(ionDataGridView_CellValueChanged);
            // 
            // IonName
            // 
            this.IonName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Silver;
            this.IonName.DefaultCellStyle = dataGridViewCellStyle5;
            this.IonName.HeaderText = "titles.Component";
            this.IonName.Name = "colIonComponent";
            this.IonName.ReadOnly = true;
            // 
            // IonMolality
            // 
            this.IonMolality.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.IonMolality.FillWeight = 65F;
            this.IonMolality.HeaderText = "units.Molality";
            this.IonMolality.Name = "colMol";
            // 
            // okButton
            // 
            this.okButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(347, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(266, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;

            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonSalinity);
            this.groupBox3.Controls.Add(this.unitsInputBox1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.MinimumSize = new System.Drawing.Size(280, 55);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(425, 58);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            // 
            // buttonSalinity
            // 
            this.buttonSalinity.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.buttonSalinity.Location = new System.Drawing.Point(319, 19);
            this.buttonSalinity.Name = "buttonSalinity";
            this.buttonSalinity.Size = new System.Drawing.Size(84, 23);
            this.buttonSalinity.TabIndex = 2;
            this.buttonSalinity.Text = "Set Salinity";
            this.buttonSalinity.UseVisualStyleBackColor = true;
            this.buttonSalinity.Click += new System.EventHandler(SetSalinityForm);
            // 
            // unitsInputBox1
            // 
            this.unitsInputBox1.AutoSize = true;
            this.unitsInputBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.unitsInputBox1.FieldValue = 0;
            this.unitsInputBox1.IsFixedUnit = true;
            this.unitsInputBox1.IsInput = true;
            this.unitsInputBox1.Location = new System.Drawing.Point(3, 9);
            this.unitsInputBox1.Name = "unitsInputBox1";
            this.unitsInputBox1.NameLabel = "units.QuantitiesL2.CaptionText";
            this.unitsInputBox1.ReadOnly = true;
            this.unitsInputBox1.SignificantFigures = 6;
            this.unitsInputBox1.Size = new System.Drawing.Size(96, 37);
            this.unitsInputBox1.TabIndex = 3;
            this.unitsInputBox1.UserValue = 0;
            this.unitsInputBox1.InputsChanged += new System.EventHandler(unitsInputBox1_InputsChanged);
            // 
            // helpBtn
            // 
            this.helpBtn.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.helpBtn.Location = new System.Drawing.Point(185, 3);
            this.helpBtn.Name = "helpButton.HorizontalScrollbarHeight.Click";
            this.helpBtn.Size = new System.Drawing.Size(75, 23);
            this.helpBtn.TabIndex = 4;
            this.helpBtn.Text = "buttons.Help.1";
            this.helpBtn.UseVisualStyleBackColor = true;
            this.helpBtn.Click += new System.EventHandler(helpBtn_Click);
            // 
            // flpalBtns
            // 
            this.flpalBtns.AutoSize = true;
            this.flpalBtns.Controls.Add(this.okButton);
            this.flpalBtns.Controls.Add(this.cancelButton);
            this.flpalBtns.Controls.Add(this.helpBtn);
            this.flpalBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpalBtns.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpalBtns.Location = new System.Drawing.Point(0, 366);
            this.flpalBtns.Name = "flpalBtns";
            this.flpalBtns.Size = new System.Drawing.Size(425, 29);
            this.flpalBtns.TabIndex = 6;
            // 
            // WaterCompositionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 395);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.flpalBtns);
            this.Controls.Add(this.groupBox3);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "WaterCompositionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "dialog.WaterCompositionForm.Text";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.splitContainer).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.inhibitorsDataGridView).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.ionDataGridView).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.flpalBtns.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    /// <summary>
    /// The button's DialogResult is OK, so the dialog closes either way; data is only written back
    /// when the dialog is editable.
    /// </summary>
    private void okButton_Click(Object sender, System.EventArgs e)
    {
        if (editable)
            CommitUserInput();
    }
    /// <summary>
    /// Passes the current salinity and unit system to the salinity dialog and only acts on OK with
    /// a value that differs from the one shown.
    /// </summary>
    private void SetSalinityForm(Object sender, System.EventArgs e)
    {
        WaterComposition WaterComposition = dataObject as WaterComposition;
        if (WaterComposition != null) {
            SalinityForm formA601 = new SalinityForm(unitsInputBox1.FieldValue, FieldKey.Solution_Salinity, WaterComposition.unitSystem);
            // An unchanged value skips resolveSalinity, so the salts rows are not rebuilt.
            if (formA601.ShowDialog() == DialogResult.OK && unitsInputBox1.FieldValue != formA601.SalinityFieldValue)
            {
                unitsInputBox1.FieldValue = formA601.SalinityFieldValue;
                //after changing salinity with this form, recalculate present salts accordingly
                resolveSalinity();
            }
        }
    }

    /// <summary>
    /// Offers only salts not yet in the grid, capped so the grid never grows past MaxSaltsCount.
    /// </summary>
    private void AddToSaltsMenu(Object sender, System.EventArgs e)
    {
        WaterComposition WaterComposition = dataObject as WaterComposition;
        if (WaterComposition == null)
            return;
        SaltsData saltData = WaterComposition.Salts;

        if (saltData != null) {

            // Each existing row removes its name from the offer list and uses up one slot; for
            // example a limit of 5 with 3 rows leaves 2.
            int maxAllowedSalts = saltData.MaxSaltsCount;
            List<string> saltsLeft = new List<string>(saltData.SupportedSaltNames);
            int i = 0;
            while (i < ionDataGridView.Rows.Count) {
                saltsLeft.Remove(ionDataGridView.Rows[i].Cells[0].Value.ToString());
                maxAllowedSalts -= 1;
                i += 1;
            }
            //only open the form with salts that the user can add
            if (saltsLeft.Count != 0 & maxAllowedSalts > 0)
            {
                // Added rows carry only a name; their value cell stays empty until the user types
                // one.
                AddToWaterComposition formA602 = new AddToWaterComposition(saltsLeft, maxAllowedSalts, AddToWaterComposition.METHOD.ResolveSaltMethod);
                if (formA602.ShowDialog() == DialogResult.OK)
                {
                    saltsChanged = true;
                    int i2 = 0;
                    while (i2 < formA602.outputList.Count) {
                        ionDataGridView.Rows.Add();
                        int index = ionDataGridView.Rows.Count - 1;
                        ionDataGridView.Rows[index].Cells[0].Value = formA602.outputList[i2];
                        i2 += 1;
                    }
                }
            }
            else
                MessageBox.Show("dialog.WaterCompositionForm.Text.2");
        }
    }
    //remove the salt rows selected by user
    private void RemoveSalts(Object sender, System.EventArgs e)
    {
        // Several selected cells can share a row, so row indexes are collected without duplicates
        // first.
        int index;
        List<int> indexSelected = new List<int>();
        int n = 0;
        while (n < ionDataGridView.SelectedCells.Count) {
            if (!indexSelected.Contains(ionDataGridView.SelectedCells[n].RowIndex))
                indexSelected.Add(ionDataGridView.SelectedCells[n].RowIndex);
            n += 1;
        }
        // Rows are removed from the highest index down, so each removal leaves the lower indexes
        // still in the list valid; for rows 1 and 3, row 3 goes first.
        indexSelected.Sort();
        indexSelected.Reverse();
        index = 0;
        while (index < indexSelected.Count) {
            // Set inside the loop, so a selection with no cells leaves the flag unchanged.
            saltsChanged = true;
            ionDataGridView.Rows.Remove(ionDataGridView.Rows[indexSelected[index]]);
            index += 1;
        }
    }
    //remove all salts
    private void ClearSalts(Object sender, System.EventArgs e)
    {
        // Marks the salts as changed even if the grid was already empty, so OK writes an empty
        // salts list.
        ionDataGridView.Rows.Clear();
        saltsChanged = true;
    }

    /// <summary>
    /// Same rules as the salts picker, using the supported inhibitor names and MaxInhibitorsCount.
    /// </summary>
    private void AddToInhibsMenu(Object sender, System.EventArgs e)
    {
        WaterComposition WaterComposition = dataObject as WaterComposition;
        if (WaterComposition == null)
            return;
        InhibitorsData inhibitorData = WaterComposition.Inhibitors;

        if (inhibitorData != null) {

            int maxAllowedInhibs = inhibitorData.MaxInhibitorsCount;
            List<string> inhibsLeft = new List<string>(inhibitorData.SupportedInhibitorNames);
            int i = 0;
            while (i < inhibitorsDataGridView.Rows.Count)
            {
                inhibsLeft.Remove(inhibitorsDataGridView.Rows[i].Cells[0].Value.ToString());
                maxAllowedInhibs -= 1;
                i += 1;
            }

            if (inhibsLeft.Count != 0 & maxAllowedInhibs > 0)
            {
                AddToWaterComposition formA603 = new AddToWaterComposition(inhibsLeft, maxAllowedInhibs, AddToWaterComposition.METHOD.ResolveInhibitorMethod);
                if (formA603.ShowDialog() == DialogResult.OK) {
                    inhibitorsChanged = true;
                    int i2 = 0;
                    while (i2 < formA603.outputList.Count) {
                        inhibitorsDataGridView.Rows.Add();
                        int index = inhibitorsDataGridView.Rows.Count - 1;
                        inhibitorsDataGridView.Rows[index].Cells[0].Value = formA603.outputList[i2];
                        i2 += 1;
                    }
                }
            }
            else
                MessageBox.Show("dialog.WaterCompositionForm.Text.3");
        }
    }

    /// <summary>
    /// Deletes every row holding a selected cell, highest index first, and marks the inhibitors as
    /// changed if any row went.
    /// </summary>
    private void RemoveInhibitors(Object sender, System.EventArgs e)
    {
        int index;
        List<int> indexSelected = new List<int>();
        int n = 0;
        while (n < inhibitorsDataGridView.SelectedCells.Count) {
            if (!indexSelected.Contains(inhibitorsDataGridView.SelectedCells[n].RowIndex))
                indexSelected.Add(inhibitorsDataGridView.SelectedCells[n].RowIndex);
            n += 1;
        }
        indexSelected.Sort();
        indexSelected.Reverse();
        index = 0;
        while (index < indexSelected.Count) {
            inhibitorsChanged = true;
            inhibitorsDataGridView.Rows.Remove(inhibitorsDataGridView.Rows[indexSelected[index]]);
            index += 1;
        }
    }

    /// <summary>
    /// Flags the change even when there were no rows.
    /// </summary>
    private void ClearInhibitors(Object sender, System.EventArgs e)
    {
        inhibitorsChanged = true;
        inhibitorsDataGridView.Rows.Clear();
    }
    /// <summary>
    /// Checks the whole salts grid, not just the edited cell, then pushes the derived salinity into
    /// the box.
    /// </summary>
    private void ionDataGridView_CellValueChanged(Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        byte okBtnState = 0;
        bool saltsInvalid = false;
        if (!isInitialised)
            return;

        // A failed ResolveSalts turns the whole value column red; a pass turns it back to white.
        if (!ResolveSalts())
        {
            ionDataGridView.Columns[1].DefaultCellStyle.BackColor = Color.Tomato;
            saltsInvalid = true;
        }
        else
            ionDataGridView.Columns[1].DefaultCellStyle.BackColor = Color.White;

        // Runs even when the salts are invalid, so the box always reflects the grid as it now
        // stands.
        resolveSaltsToSalinity();

        if (editable && !saltsInvalid && unitsInputBox1.IsValid && resolveInhibitors())
            okBtnState = 1;

        // OK is enabled only on an editable dialog when the salts and inhibitors pass and the
        // salinity box is valid.
        okButton.Enabled = okBtnState != 0;
    }
    /// <summary>
    /// Unlike the salts handler, this has no isInitialised check and does not change the salinity.
    /// </summary>
    private void inhibitorsDataGridView_CellValueChanged(Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        // The result sets both the column colour and whether OK is enabled.
        bool currentSanity = resolveInhibitors();
        var okBtnState = 0;
        if (currentSanity)
            inhibitorsDataGridView.Columns[1].DefaultCellStyle.BackColor = Color.White;
        else
        {
            inhibitorsDataGridView.Columns[1].DefaultCellStyle.BackColor = Color.Tomato;
        }
        // The inhibitor check, the salinity box and the salts grid all count here.
        if (editable && currentSanity && unitsInputBox1.IsValid && ResolveSalts())
            okBtnState = 1;
        okButton.Enabled = okBtnState != 0;
    }

    /// <summary>
    /// ResolveSalts and resolveInhibitors only run if the dialog is editable and the box is valid,
    /// since &amp;&amp; stops at the first false.
    /// </summary>
    private void unitsInputBox1_InputsChanged(Object sender, EventArgs e)
    {
        // A salinity change sets OK from the box and both grids.
        okButton.Enabled = editable && unitsInputBox1.IsValid && ResolveSalts() && resolveInhibitors();
    }
    /// <summary>
    /// Opens the help file at a path relative to the working directory, at the topic id held by
    /// Module1.
    /// </summary>
    private void helpBtn_Click(Object sender, EventArgs e)
    {
        var helpTopic = Module1.WaterCompositionHelpTopicID;
        System.Windows.Forms.Help.ShowHelp(this, "res/PVTPHelp1.chm", HelpNavigator.TopicId, helpTopic.ToString());
    }
    //resolve salts from the salinity, returns 0 if it was possible
    private int resolveSalinity()
    {
        // Works on a new WaterComposition rather than dataObject; the return value is ignored by
        // both callers.
        WaterComposition WaterComposition = new WaterComposition();
        if (WaterComposition == null)
            return 1;
        SaltsData saltData = WaterComposition.Salts;
        if (saltData == null)
            return 1;
        // Giving the new object the box's salinity is what lets SaltsDataToUI rebuild the salts
        // grid from it.
        saltData.Salinity = unitsInputBox1.FieldValue;
        SaltsDataToUI(WaterComposition);
        return 0;
    }
    //update salinity from the salts, returns 0 if it was possible
    private int resolveSaltsToSalinity()
    {
        // Also works on a new WaterComposition, so reading the grid here does not write to
        // dataObject.
        WaterComposition WaterComposition = new WaterComposition();
        if (WaterComposition == null)
            return 1;
        SaltsData saltData = WaterComposition.Salts;
        if (saltData == null)
            return 1;
        // Copies the grid rows into the new object and then shows the salinity read back from it.
        SaltsUIToData(WaterComposition, true);
        unitsInputBox1.FieldValue = saltData.Salinity;
        return 0;
    }

        #endregion
    }
}
