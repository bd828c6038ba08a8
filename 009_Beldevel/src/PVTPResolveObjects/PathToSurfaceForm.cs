/*
 * Edits a PathToSurface object through a cloned working copy, so the object passed in is changed
 * only when OK is pressed on an editable form. The constructor stores the original, and LoadData
 * clones it, copies the calling program and ports across, configures the embedded
 * PathToSurfaceCtrl and fills the results views. LoadResults fills the solver grid and shows one
 * surface-results tab for each connected export stream; it is also handed to the control as its
 * update delegate, so the control can refresh results. The file buttons read or write the working
 * copy, and after a file is read LoadData runs again without re-cloning. OK copies the working
 * copy back into the original.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace PVTPResolveObjects
{
    public partial class PathToSurfaceForm : Form
    {
        private System.Windows.Forms.TabControl resultsTabControl;
        private System.Windows.Forms.TabPage solverResultsTabPage;
        private System.Windows.Forms.TabPage lngResultsTabPage;
        private PVTPPlantForms.SurfaceResultsCtrl lngResultsCtrl;
        private System.Windows.Forms.TabPage lpgResultsTabPage;
        private PVTPPlantForms.SurfaceResultsCtrl lpgResultsCtrl;
        private System.Windows.Forms.TabPage condensateResultsTabPage;
        private PVTPPlantForms.SurfaceResultsCtrl condensateResultsCtrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn propertyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;
        private System.Windows.Forms.Button loadDesktopButton;
        private System.Windows.Forms.Button saveDesktopButton;
        private System.Windows.Forms.CheckBox solveOnExecuteCheckBox;
        /// <summary>
        /// Object supplied by the caller; it is written to only through CopyDataTo in
        /// okButton_Click.
        /// </summary>
        private object originalData;
        /// <summary>
        /// Clone of originalData, created by the first LoadData call; ReleaseResources disposes it
        /// if it implements IDisposable.
        /// </summary>
        private object workingData;
        /// <summary>
        /// Set to LoadResults in the constructor and passed to the control so the control can
        /// trigger a results refresh.
        /// </summary>
        private PVTPPlantForms.UpdateDelegate updateDelegate;
        /// <summary>
        /// When false, OK is disabled and okButton_Click skips the write-back.
        /// </summary>
        private bool isEditable;
        /// <summary>
        /// When true, LoadData removes the results tab and does not call LoadResults.
        /// </summary>
        private bool maskResults;
        /// <summary>
        /// Holds the results tab while it is detached from mainTabControl, so ShowResults can put
        /// the same page back.
        /// </summary>
        private System.Windows.Forms.TabPage hiddenResultsTabPage;
        private PVTPPlantForms.PathToSurfaceCtrl pathToSurfaceCtrl;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage inputsTabPage;
        private System.Windows.Forms.TabPage resultsTabPage;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private ResolveObjMgdCtrls.DataGridViewOS resultsGrid;
        private System.Windows.Forms.Button saveButton;
        private IContainer components;

        /// <summary>
        /// Assigns the delegate before LoadData, because LoadData passes updateDelegate to the
        /// control; assigned later, the control would receive null.
        /// </summary>
        public PathToSurfaceForm(object data, bool editable)
        {
            originalData = data;
            workingData = null;
            isEditable = editable;
            bool succeeded = false;

            try
            {
                InitializeComponent();
                updateDelegate = LoadResults;
                LoadData();
                if (!editable)
                {
                    okButton.Enabled = false;
                }
                succeeded = true;
            }
            finally
            {
                // If InitializeComponent or LoadData throws, the form is disposed through the base
                // class before the exception propagates.
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }
        public bool IsValidPathToSurface()
        {
            return pathToSurfaceCtrl.IsValid();
        }
        /// <summary>
        /// Disposes the working copy only when it implements IDisposable, then the designer
        /// container, which may be null.
        /// </summary>
        private void ReleaseResources()
        {
            if (null != workingData)
            {
                if (workingData is System.IDisposable disp)
                    disp.Dispose();
            }
            var c = components;
            c?.Dispose();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block ensures base disposal still runs if releasing the working copy
                // throws.
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        private void LoadData()
        {
            // The cast throws if the caller passed anything other than a PathToSurface.
            var source = (Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface)originalData;
            source.LoadComposition(0, source.GetConnectedComposition(0));
            // For any calling program other than PXCOMMS_PIPESIM, the solve-on-execute option and
            // the control's solve button are hidden.
            if (source.GetCallingProgram() != Beldevel.Communications.PXCommsApplication.PXCOMMS_PIPESIM)
            {
                solveOnExecuteCheckBox.Visible = false;
                pathToSurfaceCtrl.MaskSolveButton();
            }
            // The clone is made only on the first call; a reload after a file read keeps the
            // working copy that ReadFile just filled.
            bool isNewCopy = workingData == null;
            if (isNewCopy)
            {
                workingData = source.Clone();
            }
            var working = (Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface)workingData;
            // The calling program and ports are copied from the source on every call, so values
            // read from a file cannot replace them.
            var callingProgram = source.GetCallingProgram();
            working.SetCallingProgram(callingProgram);
            source.CopyPortsTo(working);
            working.LoadComposition(0, working.GetConnectedComposition(0));
            // Kept before any removal so ShowResults can re-add the page later.
            hiddenResultsTabPage = resultsTabPage;
            if (maskResults)
                mainTabControl.TabPages.Remove(resultsTabPage);
            pathToSurfaceCtrl.m_maskResults = this.maskResults;
            pathToSurfaceCtrl.iCallingProgram = source.GetCallingProgram();
            pathToSurfaceCtrl.Setup(working.ProcessData, working.unitSystem, working.agpe, working.CreateCtrlDelegates());
            pathToSurfaceCtrl.SetExternalUpdateDelegate(updateDelegate);
            // Any SolveOnExecute above zero checks the box; OK and desktop save write back 1 or 0.
            solveOnExecuteCheckBox.Checked = (working.SolveOnExecute > 0) ? true : false;
            // The context ID is copied only for a fresh clone, not on reloads.
            if (isNewCopy)
                working.CopyContextID(source);
            if (!maskResults) LoadResults();
        }
        /// <summary>
        /// Builds the 24 property labels whose order LoadResults passes to Sort to arrange the grid
        /// rows.
        /// </summary>
        private List<string> GetPropertyOrder()
        {
            var properties = new List<string>();
            properties.Add(StringTable.aior(18259));
            properties.Add(StringTable.aior(18263));
            properties.Add(StringTable.aior(18267));
            properties.Add(StringTable.aior(18343));
            properties.Add(StringTable.aior(18355));
            properties.Add(StringTable.aior(18305));
            properties.Add(StringTable.aior(18317));
            properties.Add(StringTable.aior(18325));
            properties.Add(StringTable.aior(18401));
            properties.Add(StringTable.aior(18420));
            properties.Add(StringTable.aior(18383));
            properties.Add(StringTable.aior(18394));
            properties.Add(StringTable.aior(17445));
            properties.Add(StringTable.aior(17463));
            properties.Add(StringTable.aior(17409));
            properties.Add(StringTable.aior(17431));
            properties.Add(StringTable.aior(17515));
            properties.Add(StringTable.aior(17529));
            properties.Add(StringTable.aior(17487));
            properties.Add(StringTable.aior(17494));
            properties.Add(StringTable.aior(17501));
            properties.Add(StringTable.aior(17586));
            properties.Add(StringTable.aior(17543));
            properties.Add(StringTable.aior(17558));
            return properties;
        }
        private void CancelEdit()
        {
        }
        /// <summary>
        /// Builds the layout and wires the Click handlers and FormClosing. OK and Cancel carry
        /// DialogResult values, so clicking either closes the modal dialog after its handler runs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var dgvCellStyle1 = new DataGridViewCellStyle();
            var dgvCellStyle2 = new DataGridViewCellStyle();
            var resources = new ComponentResourceManager(typeof(PathToSurfaceForm));
            mainTabControl = new TabControl();
            inputsTabPage = new TabPage();
            pathToSurfaceCtrl = new PVTPPlantForms.PathToSurfaceCtrl();
            resultsTabPage = new TabPage();
            resultsTabControl = new TabControl();
            solverResultsTabPage = new TabPage();
            resultsGrid = new ResolveObjMgdCtrls.DataGridViewOS();
            propertyColumn = new DataGridViewTextBoxColumn();
            unitsColumn = new DataGridViewTextBoxColumn();
            valueColumn = new DataGridViewTextBoxColumn();
            lngResultsTabPage = new TabPage();
            lngResultsCtrl = new PVTPPlantForms.SurfaceResultsCtrl();
            lpgResultsTabPage = new TabPage();
            lpgResultsCtrl = new PVTPPlantForms.SurfaceResultsCtrl();
            condensateResultsTabPage = new TabPage();
            condensateResultsCtrl = new PVTPPlantForms.SurfaceResultsCtrl();
            cancelButton = new Button();
            okButton = new Button();
            saveButton = new Button();
            solveOnExecuteCheckBox = new CheckBox();
            loadDesktopButton = new Button();
            saveDesktopButton = new Button();
            mainTabControl.SuspendLayout();
            inputsTabPage.SuspendLayout();
            resultsTabPage.SuspendLayout();
            resultsTabControl.SuspendLayout();
            solverResultsTabPage.SuspendLayout();
            ((ISupportInitialize)resultsGrid).BeginInit();
            lngResultsTabPage.SuspendLayout();
            lpgResultsTabPage.SuspendLayout();
            condensateResultsTabPage.SuspendLayout();
            SuspendLayout();
            // 
            // mainTabControl
            // 
            mainTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            mainTabControl.Controls.Add(inputsTabPage);
            mainTabControl.Controls.Add(resultsTabPage);
            mainTabControl.Location = new System.Drawing.Point(12, 6);
            mainTabControl.Name = StringTable.aior(21762);
            mainTabControl.SelectedIndex = 0;
            mainTabControl.Size = new System.Drawing.Size(861, 600);
            mainTabControl.TabIndex = 1;
            // 
            // inputsTabPage
            // 
            inputsTabPage.Controls.Add(pathToSurfaceCtrl);
            inputsTabPage.Location = new System.Drawing.Point(4, 22);
            inputsTabPage.Name = StringTable.aior(21774);
            inputsTabPage.Padding = new Padding(3);
            inputsTabPage.Size = new System.Drawing.Size(853, 574);
            inputsTabPage.TabIndex = 0;
            inputsTabPage.Text = StringTable.aior(17637);
            inputsTabPage.UseVisualStyleBackColor = true;
            // 
            // pathToSurfaceCtrl
            // 
            pathToSurfaceCtrl.Dock = DockStyle.Fill;
            pathToSurfaceCtrl.iCallingProgram = default(Beldevel.Communications.PXCommsApplication);
            pathToSurfaceCtrl.IsDelegated = false;
            pathToSurfaceCtrl.IsReadOnly = false;
            pathToSurfaceCtrl.Location = new System.Drawing.Point(3, 3);
            pathToSurfaceCtrl.m_maskResults = false;
            pathToSurfaceCtrl.Margin = new Padding(4);
            pathToSurfaceCtrl.MinimumSize = new System.Drawing.Size(75, 81);
            pathToSurfaceCtrl.Name = StringTable.aior(24079);
            pathToSurfaceCtrl.Size = new System.Drawing.Size(847, 568);
            pathToSurfaceCtrl.TabIndex = 0;
            // 
            // resultsTabPage
            // 
            resultsTabPage.Controls.Add(resultsTabControl);
            resultsTabPage.Location = new System.Drawing.Point(4, 22);
            resultsTabPage.Name = StringTable.aior(21858);
            resultsTabPage.Padding = new Padding(3);
            resultsTabPage.Size = new System.Drawing.Size(853, 574);
            resultsTabPage.TabIndex = 1;
            resultsTabPage.Text = StringTable.aior(17647);
            resultsTabPage.UseVisualStyleBackColor = true;
            // 
            // resultsTabControl
            // 
            resultsTabControl.Controls.Add(solverResultsTabPage);
            resultsTabControl.Controls.Add(lngResultsTabPage);
            resultsTabControl.Controls.Add(lpgResultsTabPage);
            resultsTabControl.Controls.Add(condensateResultsTabPage);
            resultsTabControl.Dock = DockStyle.Fill;
            resultsTabControl.Location = new System.Drawing.Point(3, 3);
            resultsTabControl.Name = StringTable.aior(17663);
            resultsTabControl.SelectedIndex = 0;
            resultsTabControl.Size = new System.Drawing.Size(847, 568);
            resultsTabControl.TabIndex = 1;
            // 
            // solverResultsTabPage
            // 
            solverResultsTabPage.Controls.Add(resultsGrid);
            solverResultsTabPage.Location = new System.Drawing.Point(4, 22);
            solverResultsTabPage.Name = StringTable.aior(17622);
            solverResultsTabPage.Size = new System.Drawing.Size(839, 542);
            solverResultsTabPage.TabIndex = 0;
            solverResultsTabPage.Text = StringTable.aior(17710);
            solverResultsTabPage.UseVisualStyleBackColor = true;
            // 
            // resultsGrid
            // 
            resultsGrid.AllowUserToAddRows = false;
            resultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resultsGrid.Columns.AddRange(new DataGridViewColumn[] {
            propertyColumn,
            unitsColumn,
            valueColumn});
            resultsGrid.ContextMenuType = default(ResolveObjMgdCtrls.ClipboardMenuOptionsType);
            resultsGrid.DisableDelete = false;
            resultsGrid.DisableWheel = false;
            resultsGrid.Dock = DockStyle.Fill;
            resultsGrid.DoubleBuffered = false;
            resultsGrid.EnableUndoStack = true;
            resultsGrid.HighlightValidaData = false;
            resultsGrid.Location = new System.Drawing.Point(0, 0);
            resultsGrid.Name = StringTable.aior(17726);
            resultsGrid.ReadOnly = true;
            resultsGrid.RowHeaderCount = 0;
            resultsGrid.ShowEditingIcon = false;
            resultsGrid.Size = new System.Drawing.Size(839, 542);
            resultsGrid.TabIndex = 0;
            // 
            // propertyColumn
            // 
            dgvCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dgvCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dgvCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            propertyColumn.DefaultCellStyle = dgvCellStyle1;
            propertyColumn.HeaderText = StringTable.aior(17683);
            propertyColumn.Name = StringTable.aior(17690);
            propertyColumn.ReadOnly = true;
            propertyColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            propertyColumn.Width = 250;
            // 
            // unitsColumn
            // 
            unitsColumn.HeaderText = StringTable.aior(17761);
            unitsColumn.Name = StringTable.aior(17771);
            unitsColumn.ReadOnly = true;
            unitsColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            unitsColumn.Width = 250;
            // 
            // valueColumn
            // 
            valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dgvCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dgvCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            valueColumn.DefaultCellStyle = dgvCellStyle2;
            valueColumn.HeaderText = StringTable.aior(17778);
            valueColumn.Name = StringTable.aior(17780);
            valueColumn.ReadOnly = true;
            valueColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // lngResultsTabPage
            // 
            lngResultsTabPage.Controls.Add(lngResultsCtrl);
            lngResultsTabPage.Location = new System.Drawing.Point(4, 22);
            lngResultsTabPage.Name = StringTable.aior(17791);
            lngResultsTabPage.Size = new System.Drawing.Size(839, 542);
            lngResultsTabPage.TabIndex = 1;
            lngResultsTabPage.Text = StringTable.aior(17746);
            lngResultsTabPage.UseVisualStyleBackColor = true;
            // 
            // lngResultsCtrl
            // 
            lngResultsCtrl.Dock = DockStyle.Fill;
            lngResultsCtrl.Location = new System.Drawing.Point(0, 0);
            lngResultsCtrl.Name = StringTable.aior(17750);
            lngResultsCtrl.SignificantFigures = 6;
            lngResultsCtrl.Size = new System.Drawing.Size(839, 542);
            lngResultsCtrl.TabIndex = 0;
            // 
            // lpgResultsTabPage
            // 
            lpgResultsTabPage.Controls.Add(lpgResultsCtrl);
            lpgResultsTabPage.Location = new System.Drawing.Point(4, 22);
            lpgResultsTabPage.Name = StringTable.aior(17831);
            lpgResultsTabPage.Size = new System.Drawing.Size(839, 542);
            lpgResultsTabPage.TabIndex = 2;
            lpgResultsTabPage.Text = StringTable.aior(17850);
            lpgResultsTabPage.UseVisualStyleBackColor = true;
            // 
            // lpgResultsCtrl
            // 
            lpgResultsCtrl.Dock = DockStyle.Fill;
            lpgResultsCtrl.Location = new System.Drawing.Point(0, 0);
            lpgResultsCtrl.Name = StringTable.aior(17854);
            lpgResultsCtrl.SignificantFigures = 6;
            lpgResultsCtrl.Size = new System.Drawing.Size(839, 542);
            lpgResultsCtrl.TabIndex = 1;
            // 
            // condensateResultsTabPage
            // 
            condensateResultsTabPage.Controls.Add(condensateResultsCtrl);
            condensateResultsTabPage.Location = new System.Drawing.Point(4, 22);
            condensateResultsTabPage.Name = StringTable.aior(17807);
            condensateResultsTabPage.Size = new System.Drawing.Size(839, 542);
            condensateResultsTabPage.TabIndex = 3;
            condensateResultsTabPage.Text = StringTable.aior(17899);
            condensateResultsTabPage.UseVisualStyleBackColor = true;
            // 
            // condensateResultsCtrl
            // 
            condensateResultsCtrl.Dock = DockStyle.Fill;
            condensateResultsCtrl.Location = new System.Drawing.Point(0, 0);
            condensateResultsCtrl.Name = StringTable.aior(17904);
            condensateResultsCtrl.SignificantFigures = 6;
            condensateResultsCtrl.Size = new System.Drawing.Size(839, 542);
            condensateResultsCtrl.TabIndex = 1;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right; ;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(687, 612);
            cancelButton.Name = StringTable.aior(23064);
            cancelButton.Size = new System.Drawing.Size(90, 26);
            cancelButton.TabIndex = 2;
            cancelButton.Text = StringTable.aior(23137);
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += cancelButton_Click;
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right; ;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(783, 612);
            okButton.Name = StringTable.aior(23062);
            okButton.Size = new System.Drawing.Size(90, 26);
            okButton.TabIndex = 3;
            okButton.Text = StringTable.aior(23067);
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;
            // 
            // saveButton
            // 
            saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right; ;
            saveButton.Location = new System.Drawing.Point(591, 612);
            saveButton.Name = StringTable.aior(23146);
            saveButton.Size = new System.Drawing.Size(90, 26);
            saveButton.TabIndex = 4;
            saveButton.Text = StringTable.aior(23149);
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += saveButton_Click;
            // 
            // solveOnExecuteCheckBox
            // 
            solveOnExecuteCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left; ;
            solveOnExecuteCheckBox.AutoSize = true;
            solveOnExecuteCheckBox.Location = new System.Drawing.Point(12, 618);
            solveOnExecuteCheckBox.Name = StringTable.aior(23115);
            solveOnExecuteCheckBox.Size = new System.Drawing.Size(231, 17);
            solveOnExecuteCheckBox.TabIndex = 6;
            solveOnExecuteCheckBox.Text = StringTable.aior(23132);
            solveOnExecuteCheckBox.UseVisualStyleBackColor = true;
            // 
            // loadDesktopButton
            // 
            loadDesktopButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right; ;
            loadDesktopButton.Location = new System.Drawing.Point(436, 612);
            loadDesktopButton.Name = StringTable.aior(17866);
            loadDesktopButton.Size = new System.Drawing.Size(110, 26);
            loadDesktopButton.TabIndex = 7;
            loadDesktopButton.Text = StringTable.aior(17876);
            loadDesktopButton.UseVisualStyleBackColor = true;
            loadDesktopButton.Click += loadDesktopButton_Click;
            // 
            // saveDesktopButton
            // 
            saveDesktopButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right; ;
            saveDesktopButton.Location = new System.Drawing.Point(320, 612);
            saveDesktopButton.Name = StringTable.aior(18987);
            saveDesktopButton.Size = new System.Drawing.Size(110, 26);
            saveDesktopButton.TabIndex = 8;
            saveDesktopButton.Text = StringTable.aior(18997);
            saveDesktopButton.UseVisualStyleBackColor = true;
            saveDesktopButton.Click += saveDesktopButton_Click;
            // 
            // PathToSurfaceForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(885, 652);
            Controls.Add(saveDesktopButton);
            Controls.Add(loadDesktopButton);
            Controls.Add(solveOnExecuteCheckBox);
            Controls.Add(saveButton);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Controls.Add(mainTabControl);
            Icon = (System.Drawing.Icon)resources.GetObject(StringTable.aior(23328));
            Name = StringTable.aior(18950);
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.aior(18964);
            FormClosing += Form_FormClosing;
            mainTabControl.ResumeLayout(false);
            inputsTabPage.ResumeLayout(false);
            resultsTabPage.ResumeLayout(false);
            resultsTabControl.ResumeLayout(false);
            solverResultsTabPage.ResumeLayout(false);
            ((ISupportInitialize)resultsGrid).EndInit();
            lngResultsTabPage.ResumeLayout(false);
            lpgResultsTabPage.ResumeLayout(false);
            condensateResultsTabPage.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            CancelEdit();
        }
        /// <summary>
        /// Only closes started by the user call CancelEdit; closes for other reasons skip it.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                CancelEdit();
            }
        }
        /// <summary>
        /// Uses as-casts, so a null or wrong-typed object skips those steps instead of throwing.
        /// The checkbox state and, for callers other than PXCOMMS_PIPESIM, ManagedToNative are
        /// applied before CopyDataTo, so the original receives both.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (isEditable == true)
            {
                var source = originalData as Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface;
                var target = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface;
                if (target != null)
                {
                    target.SolveOnExecute = (solveOnExecuteCheckBox.Checked == true) ? 1 : 0;
                    if (target.GetCallingProgram() != Beldevel.Communications.PXCommsApplication.PXCOMMS_PIPESIM)
                    {
                        target.ManagedToNative();
                    }
                }
                if (source != null && target != null)
                {
                    target.CopyDataTo(source);
                }
            }
        }
        /// <summary>
        /// Reads the chosen file into the working copy, strips connections the calling program
        /// cannot use and reports this in one message. It then reloads the form from the working
        /// copy and shows or hides results by calling program.
        /// </summary>
        private void loadDesktopButton_Click(object sender, System.EventArgs e)
        {
            var openDialog = new System.Windows.Forms.OpenFileDialog();
            openDialog.Filter = StringTable.aior(19065);
            if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var message = StringTable.aior(19107);
                var working = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface;
                try
                {
                    working.ReadFile(openDialog.FileName);
                    // Example: with PXCOMMS_UNKNOWN, LNG connections are kept, but
                    // RemoveFixedPoint still runs because the caller is not PXCOMMS_PIPESIM.
                    bool keepLngConnections = working.GetCallingProgram() == Beldevel.Communications.PXCommsApplication.PXCOMMS_PIPESIM ||
                              working.GetCallingProgram() == Beldevel.Communications.PXCommsApplication.PXCOMMS_UNKNOWN;
                    if (!keepLngConnections)
                    {
                        if (working.processNetwork.RemoveLNGConnections())
                        {
                            // Each removal that returns true appends its own notice to the success
                            // message.
                            message += StringTable.aior(19121);
                        }
                    }
                    if (working.GetCallingProgram() != Beldevel.Communications.PXCommsApplication.PXCOMMS_PIPESIM)
                    {
                        if (working.processNetwork.RemoveFixedPoint())
                        {
                            message += StringTable.aior(19157);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception's message, when present, is appended between two
                    // StringTable.aior strings. The method then returns, so the form is not
                    // reloaded.
                    var msg = ex.Message;
                    if (ex.InnerException != null)
                    {
                        msg += StringTable.aior(19309) + ex.InnerException.Message + StringTable.aior(22995);
                    }
                    System.Windows.Forms.MessageBox.Show(msg);
                    return;
                }
                System.Windows.Forms.MessageBox.Show(message, StringTable.aior(19314), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The results tab is re-added only for PXCOMMS_PIPESIM and removed otherwise;
                // inputs are re-enabled in both cases.
                LoadData();
                if (working.GetCallingProgram() == Beldevel.Communications.PXCommsApplication.PXCOMMS_PIPESIM)
                {
                    ShowResults();
                }
                else
                {
                    MaskResults();
                }
                EnableInputs();
                this.Invalidate(true);
            }
        }
        /// <summary>
        /// The checkbox state and the native sync are pushed into the working copy before the
        /// dialog opens, so they stay applied even if the user cancels the save.
        /// </summary>
        private void saveDesktopButton_Click(object sender, System.EventArgs e)
        {
            var working = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface;
            if (working != null)
            {
                working.SolveOnExecute = (solveOnExecuteCheckBox.Checked == true) ? 1 : 0;
                if (working.GetCallingProgram() != Beldevel.Communications.PXCommsApplication.PXCOMMS_PIPESIM)
                {
                    working.ManagedToNative();
                }
            }
            var saveDialog = new System.Windows.Forms.SaveFileDialog();
            saveDialog.Filter = StringTable.aior(19065);
            if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    working.WriteFile(saveDialog.FileName);
                }
                catch (Exception ex)
                {
                    // Write failures are shown in a message box, with the inner exception's
                    // message added when present.
                    var msg = ex.Message;
                    if (ex.InnerException != null)
                    {
                        msg += StringTable.aior(19309) + ex.InnerException.Message + StringTable.aior(22995);
                    }
                    System.Windows.Forms.MessageBox.Show(msg);
                    return;
                }
            }
        }
        public TabControl GetMainTabControl()
        {
            return mainTabControl;
        }
        /// <summary>
        /// Returns the clone, not the object passed to the constructor.
        /// </summary>
        public object GetWorkingData()
        {
            return workingData;
        }
        /// <summary>
        /// Clears the grid and refills it from the working copy's Results, collects real and
        /// context value lists under the given id and orders rows by GetPropertyOrder. It then
        /// loads those values, with the working copy's callback data, into the grid.
        /// </summary>
        public void LoadResults()
        {
            var data = workingData;
            if (data != null)
            {
                var working = (Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface)data;
                var results = working.Results;
                var realValues = new List<List<uint>>();
                var contextValues = new List<List<uint>>();
                resultsGrid.Rows.Clear();
                PVTPPlantForms.ExtendedUserControl.ReadPropertiesToColumns(resultsGrid, results,
                            working.unitSystem, 0, 1, 0, false, StringTable.aior(22993), true, true, 0, 2);
                PVTPPlantForms.ExtendedUserControl.GetResolveObjectData(results, ref realValues, ref contextValues, 16045u);
                PVTPPlantForms.ExtendedUserControl.Sort(resultsGrid, 0, GetPropertyOrder(), realValues);
                resultsGrid.SetCallbackData(working.cb, working.handle);
                resultsGrid.LoadVariableData(realValues);
                resultsGrid.LoadContextData(contextValues);

                var sr = working.SurfaceResults;
                // If SurfaceResults is null, the three surface tabs are left as they were.
                if (sr != null)
                {
                    // All three tabs are removed and re-added in the fixed order LNG, LPG,
                    // condensate, each only when its stream is connected. Repeated calls therefore
                    // never duplicate tabs or change their order.
                    resultsTabControl.TabPages.Remove(lngResultsTabPage);
                    resultsTabControl.TabPages.Remove(lpgResultsTabPage);
                    resultsTabControl.TabPages.Remove(condensateResultsTabPage);
                    var block = working.ProcessData.ExportBlock;
                    if (block.IsLngConnected)
                    {
                        resultsTabControl.TabPages.Add(lngResultsTabPage);
                        // A connected stream with no results still gets its tab, but Setup is not
                        // called, so the control keeps whatever it last showed.
                        if (sr.HasLNGResults)
                        {
                            this.lngResultsCtrl.Setup(sr.LNGResults.SurfaceConditions, sr.LNGResults.ExportConditions, working.unitSystem);
                        }
                    }
                    if (block.IsLpgConnected)
                    {
                        resultsTabControl.TabPages.Add(lpgResultsTabPage);
                        if (sr.HasLPGResults)
                        {
                            this.lpgResultsCtrl.Setup(sr.LPGResults.SurfaceConditions, sr.LPGResults.ExportConditions, working.unitSystem);
                        }
                    }
                    if (block.IsCondensateConnected)
                    {
                        resultsTabControl.TabPages.Add(condensateResultsTabPage);
                        if (sr.HasCondensateResults)
                        {
                            this.condensateResultsCtrl.Setup(sr.CondensateResults.SurfaceConditions, sr.CondensateResults.ExportConditions, working.unitSystem);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Besides locking the control's inputs, hides both file buttons; EnableInputs reverses
        /// both.
        /// </summary>
        public void DisableInputs()
        {
            pathToSurfaceCtrl.DisableInputs();
            loadDesktopButton.Visible = false;
            saveDesktopButton.Visible = false;
        }
        public void EnableInputs()
        {
            pathToSurfaceCtrl.EnableInputs();
            loadDesktopButton.Visible = true;
            saveDesktopButton.Visible = true;
        }
        /// <summary>
        /// Saves the tab reference first so ShowResults can restore it, then detaches the tab only
        /// if it is present.
        /// </summary>
        public void MaskResults()
        {
            var tab = resultsTabPage;
            this.hiddenResultsTabPage = tab;
            if (mainTabControl.TabPages.Contains(tab) == true)
            {
                mainTabControl.TabPages.Remove(resultsTabPage);
            }
            pathToSurfaceCtrl.MaskResults();
        }
        /// <summary>
        /// Restores the saved page and appends it after the existing tabs only when it is absent,
        /// so repeated calls add it once.
        /// </summary>
        public void ShowResults()
        {
            var tab = hiddenResultsTabPage;
            this.resultsTabPage = tab;
            if (mainTabControl.TabPages.Contains(tab) == false)
            {
                mainTabControl.TabPages.Add(resultsTabPage);
            }
            pathToSurfaceCtrl.ShowResults();
        }
    }
}
