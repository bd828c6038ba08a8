/*
 * Edits a Salt calculation object in a dialog with a salt map grid and a solubility grid, each of
 * pressure and temperature test points beside read-only result columns. All editing happens on
 * workingData; originalData changes only when OK copies the working Salt into it with CopyDataTo.
 * ShowTestResults and ShowFullCalcResults turn stored field values into user-unit text, and
 * ValidateAndSave parses changed grids back into field units, writes them to the Salt and drops
 * stored results whose conditions no longer match a test. Apply runs ValidateAndSave, then
 * DoCalculate, then Setup, so edits reach the Salt before any calculation or copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PVTPData;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using PVTPPlantForms;

namespace PVTPResolveObjects
{
    public partial class SaltForm : Form
    {
        /// <summary>
        /// Unit-type codes handed to the Salt's unitSystem for the pressure and temperature column
        /// labels and for field/user conversions; the Range codes are used only as the second
        /// argument to DefineRangesForm.SetupNewRange.
        /// </summary>
        private const int PressureUnitType = 16040;
        private const int PressureRangeUnit = 16041;
        private const int TemperatureUnitType = 16038;
        private const int TemperatureRangeUnit = 16039;

        /// <summary>
        /// The object passed to the constructor; OkButton_Click copies the working Salt into it
        /// when the form is editable.
        /// </summary>
        private object originalData;
        /// <summary>
        /// The Salt the dialog edits and calculates on. It starts null; each method that needs it
        /// casts it to Salt and returns early, returns false or does nothing when that cast yields
        /// null. Cleanup and the FormClosing handler dispose it.
        /// </summary>
        private object workingData;
        /// <summary>
        /// Checked only by OkButton_Click: when false, OK writes nothing back, while Apply still
        /// validates and calculates on the working copy.
        /// </summary>
        private bool isEditable;
        /// <summary>
        /// Standard .NET numeric format string, "g" followed by the significant-figure count; for
        /// example "g6" prints 123.4567 as 123.457. Every number the form writes into a grid uses
        /// it, and UserText uses it for change detection.
        /// </summary>
        private string numberFormat;
        private bool dataModified;
        private System.Windows.Forms.GroupBox conditionsGroupBox;
        private PVTPPlantForms.UnitsInputBox zFactorInputBox;
        private System.Windows.Forms.TableLayoutPanel conditionsTable;
        private System.Windows.Forms.TableLayoutPanel concentrationsTable;
        private System.Windows.Forms.Label molePercentWaterLabel;
        private System.Windows.Forms.Button calcWaterConcButton;
        private System.Windows.Forms.TextBox molePercentWaterTextBox;
        private System.Windows.Forms.Button calcSaltConcButton;
        private System.Windows.Forms.TextBox molePercentSaltTextBox;
        private System.Windows.Forms.Label molePercentSaltLabel;
        private System.Windows.Forms.Label pressureLabel;
        private System.Windows.Forms.Label temperatureLabel;
        private System.Windows.Forms.TextBox temperatureTextBox;
        private System.Windows.Forms.Label totalGasLabel;
        private System.Windows.Forms.TextBox totalGasTextBox;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.FlowLayoutPanel optionsPanel;
        private System.Windows.Forms.CheckBox inputResultsDirectlyCheckBox;
        private System.Windows.Forms.FlowLayoutPanel saltMapButtonPanel;
        private System.Windows.Forms.FlowLayoutPanel solubilityButtonPanel;
        private System.Windows.Forms.SplitContainer conditionsSplitContainer;
        private System.Windows.Forms.FlowLayoutPanel dialogButtonPanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn saltMapPressureColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn saltMapTemperatureColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn saltDropoutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn saltInSolutionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn solubilityPressureColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn solubilityTemperatureColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn saltConcGramPerLitreColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn saltConcPpmColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn saltWeightPercentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn saltMolePercentColumn;
        private System.Windows.Forms.TextBox pressureTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage inputsTabPage;
        private System.Windows.Forms.TabPage saltMapTabPage;
        private System.Windows.Forms.TabPage solubilityTabPage;
        private System.Windows.Forms.DataGridView saltMapGrid;
        private System.Windows.Forms.DataGridView solubilityGrid;
        private System.Windows.Forms.Button solubilityRangesButton;
        private System.Windows.Forms.Button solubilityPlotButton;
        private System.Windows.Forms.Button saltMapRangesButton;
        private System.Windows.Forms.Button saltMapPlotButton;
        private System.Windows.Forms.CheckBox adjustForWaterVapourCheckBox;
        /// <summary>
        /// Designer component container; Cleanup disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Handles CellClick for both grids. A click on the row header (column index -1) switches
        /// to EditOnKeystrokeOrF2 and ends any edit, so selecting a whole row does not open a cell
        /// editor. A click on a cell restores EditOnEnter, the mode the designer sets, and opens
        /// the editor at once without selecting its text; when the mode is already EditOnEnter the
        /// grid begins the edit itself and this handler does nothing.
        /// </summary>
        private void GridviewCheckValueOnMouseClick(object obj, DataGridViewCellEventArgs e)
        {
            DataGridView gridView = obj as DataGridView;

            // Only DataGridView senders are handled; anything else is ignored.
            if (null == gridView)
            {
                return;
            }

            if (e.ColumnIndex == -1)
            {
                gridView.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                gridView.EndEdit();
            }
            else if (gridView.EditMode != DataGridViewEditMode.EditOnEnter)
            {
                gridView.EditMode = DataGridViewEditMode.EditOnEnter;
                gridView.BeginEdit(false);
            }
        }

        /// <summary>
        /// dataObject is kept as originalData while workingData stays null here. The grid click
        /// handlers are attached after InitializeComponent has created the grids and before Setup
        /// runs. If any step throws, the base Form disposal releases the partly built window before
        /// the exception is rethrown to the caller; that call goes to base.Dispose, not this
        /// class's override, so Cleanup does not run on that path.
        /// </summary>
        public SaltForm(Object dataObject, Boolean editable)
        {
            originalData = dataObject;
            workingData = null;
            isEditable = editable;
            numberFormat = "g6";
            dataModified = false;

            try
            {
                InitializeComponent();

                saltMapGrid.CellClick += GridviewCheckValueOnMouseClick;
                solubilityGrid.CellClick += GridviewCheckValueOnMouseClick;

                Setup();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Read live from the check box; ValidateAndSave stores it on the Salt as 1 or 0.
        /// </summary>
        public bool AdjustForWaterVapour
        {
            get
            {
                return adjustForWaterVapourCheckBox.Checked;
            }
        }

        /// <summary>
        /// Round-trips through numberFormat: the getter parses what follows the leading "g", so
        /// "g6" gives 6, and falls back to 6 if that text is not an integer. The setter ignores
        /// zero and negative values. A new value only affects text formatted afterwards; cells
        /// already in the grids keep their old text, so changing it between display and save can
        /// make SaltMapInputsChanged and SolubilityInputsChanged report changes.
        /// </summary>
        public int SignificantFigures
        {
            get
            {
                int sf;

                bool result = int.TryParse(numberFormat.Substring(1, numberFormat.Length - 1), out sf);

                if (false == result)
                {
                    sf = 6; // Default
                }

                return sf;
            }

            set
            {
                if (value > 0)
                {
                    int sf = value;
                    numberFormat = "g" + sf.ToString();
                }
            }
        }

        /// <summary>
        /// Disposes the working Salt, when it implements IDisposable, and the designer component
        /// container.
        /// </summary>
        private void Cleanup()
        {
            if (null != workingData)
            {
                System.IDisposable disposableData = workingData as System.IDisposable;

                if (null != disposableData)
                {
                    disposableData.Dispose();
                }
            }

            if (null != components)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Managed cleanup runs only when disposing is true, and the finally makes
        /// base.Dispose(true) run even if Cleanup throws. On the finalizer path (false) the managed
        /// objects are left alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Cleanup();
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout and event wiring. Apply calls OnCalcClick; OK calls OkButton_Click
        /// and also closes the dialog through its DialogResult; Cancel closes with no handler, so
        /// nothing is written back; Help calls HelpButton_Click. Calculate Salt Conc. opens
        /// ShowSaltsClick and Calculate Water Conc. opens ShowInhibitorsClick. Both grids start in
        /// EditOnEnter, and their result columns are read-only, unsortable and grey, so only the
        /// pressure and temperature columns take typed input. FormClosing is bound to
        /// SaltForm_FormClosing.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaltForm));
            this.applyButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.inputsTabPage = new System.Windows.Forms.TabPage();
            this.conditionsGroupBox = new System.Windows.Forms.GroupBox();
            this.conditionsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.adjustForWaterVapourCheckBox = new System.Windows.Forms.CheckBox();
            this.conditionsTable = new System.Windows.Forms.TableLayoutPanel();
            this.pressureLabel = new System.Windows.Forms.Label();
            this.temperatureLabel = new System.Windows.Forms.Label();
            this.temperatureTextBox = new System.Windows.Forms.TextBox();
            this.pressureTextBox = new System.Windows.Forms.TextBox();
            this.zFactorInputBox = new PVTPPlantForms.UnitsInputBox();
            this.concentrationsTable = new System.Windows.Forms.TableLayoutPanel();
            this.molePercentWaterLabel = new System.Windows.Forms.Label();
            this.calcWaterConcButton = new System.Windows.Forms.Button();
            this.molePercentWaterTextBox = new System.Windows.Forms.TextBox();
            this.calcSaltConcButton = new System.Windows.Forms.Button();
            this.molePercentSaltTextBox = new System.Windows.Forms.TextBox();
            this.molePercentSaltLabel = new System.Windows.Forms.Label();
            this.totalGasLabel = new System.Windows.Forms.Label();
            this.totalGasTextBox = new System.Windows.Forms.TextBox();
            this.topPanel = new System.Windows.Forms.Panel();
            this.optionsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.inputResultsDirectlyCheckBox = new System.Windows.Forms.CheckBox();
            this.saltMapTabPage = new System.Windows.Forms.TabPage();
            this.saltMapGrid = new System.Windows.Forms.DataGridView();
            this.saltMapPressureColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saltMapTemperatureColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saltDropoutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saltInSolutionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saltMapButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.saltMapRangesButton = new System.Windows.Forms.Button();
            this.saltMapPlotButton = new System.Windows.Forms.Button();
            this.solubilityTabPage = new System.Windows.Forms.TabPage();
            this.solubilityGrid = new System.Windows.Forms.DataGridView();
            this.solubilityPressureColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.solubilityTemperatureColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saltConcGramPerLitreColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saltConcPpmColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saltWeightPercentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saltMolePercentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.solubilityButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.solubilityRangesButton = new System.Windows.Forms.Button();
            this.solubilityPlotButton = new System.Windows.Forms.Button();
            this.dialogButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mainTabControl.SuspendLayout();
            this.inputsTabPage.SuspendLayout();
            this.conditionsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conditionsSplitContainer)).BeginInit();
            this.conditionsSplitContainer.Panel1.SuspendLayout();
            this.conditionsSplitContainer.Panel2.SuspendLayout();
            this.conditionsSplitContainer.SuspendLayout();
            this.conditionsTable.SuspendLayout();
            this.concentrationsTable.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.saltMapTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.saltMapGrid)).BeginInit();
            this.saltMapButtonPanel.SuspendLayout();
            this.solubilityTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.solubilityGrid)).BeginInit();
            this.solubilityButtonPanel.SuspendLayout();
            this.dialogButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Location = new System.Drawing.Point(386, 3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 0;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.OnCalcClick);
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.Location = new System.Drawing.Point(305, 3);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(75, 23);
            this.helpButton.TabIndex = 0;
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(467, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(548, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.inputsTabPage);
            this.mainTabControl.Controls.Add(this.saltMapTabPage);
            this.mainTabControl.Controls.Add(this.solubilityTabPage);
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Location = new System.Drawing.Point(0, 0);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(626, 364);
            this.mainTabControl.TabIndex = 1;
            // 
            // inputsTabPage
            // 
            this.inputsTabPage.AutoScroll = true;
            this.inputsTabPage.Controls.Add(this.conditionsGroupBox);
            this.inputsTabPage.Controls.Add(this.optionsPanel);
            this.inputsTabPage.Location = new System.Drawing.Point(4, 22);
            this.inputsTabPage.Name = "inputsTabPage";
            this.inputsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputsTabPage.Size = new System.Drawing.Size(618, 338);
            this.inputsTabPage.TabIndex = 0;
            this.inputsTabPage.Text = "Inputs";
            this.inputsTabPage.UseVisualStyleBackColor = true;
            // 
            // conditionsGroupBox
            // 
            this.conditionsGroupBox.Controls.Add(this.conditionsSplitContainer);
            this.conditionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conditionsGroupBox.Location = new System.Drawing.Point(3, 3);
            this.conditionsGroupBox.Name = "conditionsGroupBox";
            this.conditionsGroupBox.Size = new System.Drawing.Size(612, 309);
            this.conditionsGroupBox.TabIndex = 5;
            this.conditionsGroupBox.TabStop = false;
            this.conditionsGroupBox.Text = "Conditions";
            // 
            // conditionsSplitContainer
            // 
            this.conditionsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conditionsSplitContainer.Location = new System.Drawing.Point(3, 16);
            this.conditionsSplitContainer.Name = "conditionsSplitContainer";
            // 
            // conditionsSplitContainer.Panel1
            // 
            this.conditionsSplitContainer.Panel1.Controls.Add(this.adjustForWaterVapourCheckBox);
            this.conditionsSplitContainer.Panel1.Controls.Add(this.conditionsTable);
            this.conditionsSplitContainer.Panel1MinSize = 210;
            // 
            // conditionsSplitContainer.Panel2
            // 
            this.conditionsSplitContainer.Panel2.Controls.Add(this.zFactorInputBox);
            this.conditionsSplitContainer.Panel2.Controls.Add(this.concentrationsTable);
            this.conditionsSplitContainer.Panel2.Controls.Add(this.topPanel);
            this.conditionsSplitContainer.Size = new System.Drawing.Size(606, 290);
            this.conditionsSplitContainer.SplitterDistance = 236;
            this.conditionsSplitContainer.TabIndex = 12;
            // 
            // adjustForWaterVapourCheckBox
            // 
            this.adjustForWaterVapourCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.adjustForWaterVapourCheckBox.Location = new System.Drawing.Point(0, 125);
            this.adjustForWaterVapourCheckBox.Name = "adjustForWaterVapourCheckBox";
            this.adjustForWaterVapourCheckBox.Size = new System.Drawing.Size(236, 17);
            this.adjustForWaterVapourCheckBox.TabIndex = 9;
            this.adjustForWaterVapourCheckBox.Text = "Adjust for Water Vapour";
            this.adjustForWaterVapourCheckBox.UseVisualStyleBackColor = true;
            // 
            // conditionsTable
            // 
            this.conditionsTable.ColumnCount = 2;
            this.conditionsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.conditionsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.conditionsTable.Controls.Add(this.pressureLabel, 0, 0);
            this.conditionsTable.Controls.Add(this.temperatureLabel, 0, 1);
            this.conditionsTable.Controls.Add(this.temperatureTextBox, 1, 1);
            this.conditionsTable.Controls.Add(this.pressureTextBox, 1, 0);
            this.conditionsTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.conditionsTable.Location = new System.Drawing.Point(0, 0);
            this.conditionsTable.Margin = new System.Windows.Forms.Padding(0);
            this.conditionsTable.Name = "conditionsTable";
            this.conditionsTable.RowCount = 2;
            this.conditionsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.conditionsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.conditionsTable.Size = new System.Drawing.Size(236, 125);
            this.conditionsTable.TabIndex = 0;
            // 
            // pressureLabel
            // 
            this.pressureLabel.AutoSize = true;
            this.pressureLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pressureLabel.Location = new System.Drawing.Point(3, 3);
            this.pressureLabel.Margin = new System.Windows.Forms.Padding(3);
            this.pressureLabel.Name = "pressureLabel";
            this.pressureLabel.Size = new System.Drawing.Size(165, 56);
            this.pressureLabel.TabIndex = 0;
            this.pressureLabel.Text = "Pressure";
            this.pressureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // temperatureLabel
            // 
            this.temperatureLabel.AutoSize = true;
            this.temperatureLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.temperatureLabel.Location = new System.Drawing.Point(3, 65);
            this.temperatureLabel.Margin = new System.Windows.Forms.Padding(3);
            this.temperatureLabel.Name = "temperatureLabel";
            this.temperatureLabel.Size = new System.Drawing.Size(165, 57);
            this.temperatureLabel.TabIndex = 0;
            this.temperatureLabel.Text = "Temperature";
            this.temperatureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // temperatureTextBox
            // 
            this.temperatureTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.temperatureTextBox.Location = new System.Drawing.Point(174, 83);
            this.temperatureTextBox.Name = "temperatureTextBox";
            this.temperatureTextBox.ReadOnly = true;
            this.temperatureTextBox.Size = new System.Drawing.Size(59, 20);
            this.temperatureTextBox.TabIndex = 2;
            // 
            // pressureTextBox
            // 
            this.pressureTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pressureTextBox.Location = new System.Drawing.Point(174, 21);
            this.pressureTextBox.Name = "pressureTextBox";
            this.pressureTextBox.ReadOnly = true;
            this.pressureTextBox.Size = new System.Drawing.Size(59, 20);
            this.pressureTextBox.TabIndex = 2;
            // 
            // zFactorInputBox
            // 
            this.zFactorInputBox.AutoSize = true;
            this.zFactorInputBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.zFactorInputBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.zFactorInputBox.FieldValue = 0D;
            this.zFactorInputBox.IsFixedUnit = true;
            this.zFactorInputBox.IsInput = true;
            this.zFactorInputBox.Location = new System.Drawing.Point(0, 151);
            this.zFactorInputBox.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.zFactorInputBox.Name = "zFactorInputBox";
            this.zFactorInputBox.NameLabel = "Z-Factor";
            this.zFactorInputBox.ReadOnly = true;
            this.zFactorInputBox.SignificantFigures = 6;
            this.zFactorInputBox.Size = new System.Drawing.Size(366, 37);
            this.zFactorInputBox.TabIndex = 5;
            this.zFactorInputBox.UserValue = 3.4E+38D;
            // 
            // concentrationsTable
            // 
            this.concentrationsTable.ColumnCount = 3;
            this.concentrationsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60.10101F));
            this.concentrationsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.89899F));
            this.concentrationsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 171F));
            this.concentrationsTable.Controls.Add(this.molePercentWaterLabel, 0, 2);
            this.concentrationsTable.Controls.Add(this.calcWaterConcButton, 2, 2);
            this.concentrationsTable.Controls.Add(this.molePercentWaterTextBox, 1, 2);
            this.concentrationsTable.Controls.Add(this.calcSaltConcButton, 2, 1);
            this.concentrationsTable.Controls.Add(this.molePercentSaltTextBox, 1, 1);
            this.concentrationsTable.Controls.Add(this.molePercentSaltLabel, 0, 1);
            this.concentrationsTable.Controls.Add(this.totalGasLabel, 0, 0);
            this.concentrationsTable.Controls.Add(this.totalGasTextBox, 1, 0);
            this.concentrationsTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.concentrationsTable.Location = new System.Drawing.Point(0, 0);
            this.concentrationsTable.Margin = new System.Windows.Forms.Padding(0);
            this.concentrationsTable.Name = "concentrationsTable";
            this.concentrationsTable.RowCount = 3;
            this.concentrationsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.concentrationsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.concentrationsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.concentrationsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.concentrationsTable.Size = new System.Drawing.Size(366, 151);
            this.concentrationsTable.TabIndex = 10;
            // 
            // molePercentWaterLabel
            // 
            this.molePercentWaterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.molePercentWaterLabel.AutoSize = true;
            this.molePercentWaterLabel.Location = new System.Drawing.Point(3, 119);
            this.molePercentWaterLabel.Margin = new System.Windows.Forms.Padding(3);
            this.molePercentWaterLabel.Name = "molePercentWaterLabel";
            this.molePercentWaterLabel.Size = new System.Drawing.Size(111, 13);
            this.molePercentWaterLabel.TabIndex = 1;
            this.molePercentWaterLabel.Text = "Mole Percent Water";
            this.molePercentWaterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // calcWaterConcButton
            // 
            this.calcWaterConcButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.calcWaterConcButton.Location = new System.Drawing.Point(197, 113);
            this.calcWaterConcButton.Name = "calcWaterConcButton";
            this.calcWaterConcButton.Size = new System.Drawing.Size(166, 24);
            this.calcWaterConcButton.TabIndex = 0;
            this.calcWaterConcButton.Text = "Calculate Water Conc.";
            this.calcWaterConcButton.UseVisualStyleBackColor = true;
            this.calcWaterConcButton.Click += new System.EventHandler(this.ShowInhibitorsClick);
            // 
            // molePercentWaterTextBox
            // 
            this.molePercentWaterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.molePercentWaterTextBox.Location = new System.Drawing.Point(120, 115);
            this.molePercentWaterTextBox.Name = "molePercentWaterTextBox";
            this.molePercentWaterTextBox.ReadOnly = true;
            this.molePercentWaterTextBox.Size = new System.Drawing.Size(71, 20);
            this.molePercentWaterTextBox.TabIndex = 2;
            // 
            // calcSaltConcButton
            // 
            this.calcSaltConcButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.calcSaltConcButton.Location = new System.Drawing.Point(197, 62);
            this.calcSaltConcButton.Name = "calcSaltConcButton";
            this.calcSaltConcButton.Size = new System.Drawing.Size(166, 26);
            this.calcSaltConcButton.TabIndex = 0;
            this.calcSaltConcButton.Text = "Calculate Salt Conc.";
            this.calcSaltConcButton.UseVisualStyleBackColor = true;
            this.calcSaltConcButton.Click += new System.EventHandler(this.ShowSaltsClick);
            // 
            // molePercentSaltTextBox
            // 
            this.molePercentSaltTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.molePercentSaltTextBox.Location = new System.Drawing.Point(120, 65);
            this.molePercentSaltTextBox.Name = "molePercentSaltTextBox";
            this.molePercentSaltTextBox.ReadOnly = true;
            this.molePercentSaltTextBox.Size = new System.Drawing.Size(71, 20);
            this.molePercentSaltTextBox.TabIndex = 2;
            // 
            // molePercentSaltLabel
            // 
            this.molePercentSaltLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.molePercentSaltLabel.AutoSize = true;
            this.molePercentSaltLabel.Location = new System.Drawing.Point(3, 68);
            this.molePercentSaltLabel.Margin = new System.Windows.Forms.Padding(3);
            this.molePercentSaltLabel.Name = "molePercentSaltLabel";
            this.molePercentSaltLabel.Size = new System.Drawing.Size(111, 13);
            this.molePercentSaltLabel.TabIndex = 1;
            this.molePercentSaltLabel.Text = "Mole Percent Salt";
            this.molePercentSaltLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // totalGasLabel
            // 
            this.totalGasLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.totalGasLabel.AutoSize = true;
            this.totalGasLabel.Location = new System.Drawing.Point(3, 18);
            this.totalGasLabel.Name = "totalGasLabel";
            this.totalGasLabel.Size = new System.Drawing.Size(111, 13);
            this.totalGasLabel.TabIndex = 3;
            this.totalGasLabel.Text = "Total Gas at Mixpoint";
            this.totalGasLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // totalGasTextBox
            // 
            this.totalGasTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.totalGasTextBox.Location = new System.Drawing.Point(120, 15);
            this.totalGasTextBox.Name = "totalGasTextBox";
            this.totalGasTextBox.ReadOnly = true;
            this.totalGasTextBox.Size = new System.Drawing.Size(71, 20);
            this.totalGasTextBox.TabIndex = 4;
            // 
            // topPanel
            // 
            this.topPanel.AutoSize = true;
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(366, 0);
            this.topPanel.TabIndex = 13;
            // 
            // optionsPanel
            // 
            this.optionsPanel.AutoSize = true;
            this.optionsPanel.Controls.Add(this.inputResultsDirectlyCheckBox);
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.optionsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.optionsPanel.Location = new System.Drawing.Point(3, 312);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(612, 23);
            this.optionsPanel.TabIndex = 11;
            // 
            // inputResultsDirectlyCheckBox
            // 
            this.inputResultsDirectlyCheckBox.AutoSize = true;
            this.inputResultsDirectlyCheckBox.Location = new System.Drawing.Point(3, 3);
            this.inputResultsDirectlyCheckBox.Name = "inputResultsDirectlyCheckBox";
            this.inputResultsDirectlyCheckBox.Size = new System.Drawing.Size(231, 17);
            this.inputResultsDirectlyCheckBox.TabIndex = 1;
            this.inputResultsDirectlyCheckBox.Text = "Input Results Directly (Quantitative Analysis)";
            this.inputResultsDirectlyCheckBox.UseVisualStyleBackColor = true;
            // 
            // saltMapTabPage
            // 
            this.saltMapTabPage.AutoScroll = true;
            this.saltMapTabPage.Controls.Add(this.saltMapGrid);
            this.saltMapTabPage.Controls.Add(this.saltMapButtonPanel);
            this.saltMapTabPage.Location = new System.Drawing.Point(4, 22);
            this.saltMapTabPage.Name = "saltMapTabPage";
            this.saltMapTabPage.Size = new System.Drawing.Size(618, 338);
            this.saltMapTabPage.TabIndex = 1;
            this.saltMapTabPage.Text = "Salt Map Data";
            this.saltMapTabPage.UseVisualStyleBackColor = true;
            // 
            // saltMapGrid
            // 
            this.saltMapGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.saltMapGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.saltMapPressureColumn,
            this.saltMapTemperatureColumn,
            this.saltDropoutColumn,
            this.saltInSolutionColumn});
            this.saltMapGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.saltMapGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.saltMapGrid.Location = new System.Drawing.Point(0, 0);
            this.saltMapGrid.Name = "saltMapGrid";
            this.saltMapGrid.Size = new System.Drawing.Size(618, 312);
            this.saltMapGrid.TabIndex = 1;
            // 
            // saltMapPressureColumn
            // 
            this.saltMapPressureColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.saltMapPressureColumn.HeaderText = "Pressure";
            this.saltMapPressureColumn.MinimumWidth = 80;
            this.saltMapPressureColumn.Name = "saltMapPressureColumn";
            // 
            // saltMapTemperatureColumn
            // 
            this.saltMapTemperatureColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.saltMapTemperatureColumn.HeaderText = "Temperature";
            this.saltMapTemperatureColumn.MinimumWidth = 80;
            this.saltMapTemperatureColumn.Name = "saltMapTemperatureColumn";
            // 
            // saltDropoutColumn
            // 
            this.saltDropoutColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightGray;
            this.saltDropoutColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.saltDropoutColumn.HeaderText = "SaltDropout";
            this.saltDropoutColumn.MinimumWidth = 80;
            this.saltDropoutColumn.Name = "saltDropoutColumn";
            this.saltDropoutColumn.ReadOnly = true;
            this.saltDropoutColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // saltInSolutionColumn
            // 
            this.saltInSolutionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightGray;
            this.saltInSolutionColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.saltInSolutionColumn.HeaderText = "SaltInSolution";
            this.saltInSolutionColumn.MinimumWidth = 80;
            this.saltInSolutionColumn.Name = "saltInSolutionColumn";
            this.saltInSolutionColumn.ReadOnly = true;
            this.saltInSolutionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // saltMapButtonPanel
            // 
            this.saltMapButtonPanel.AutoSize = true;
            this.saltMapButtonPanel.Controls.Add(this.saltMapRangesButton);
            this.saltMapButtonPanel.Controls.Add(this.saltMapPlotButton);
            this.saltMapButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.saltMapButtonPanel.Location = new System.Drawing.Point(0, 312);
            this.saltMapButtonPanel.Name = "saltMapButtonPanel";
            this.saltMapButtonPanel.Size = new System.Drawing.Size(618, 26);
            this.saltMapButtonPanel.TabIndex = 1;
            // 
            // saltMapRangesButton
            // 
            this.saltMapRangesButton.Location = new System.Drawing.Point(0, 0);
            this.saltMapRangesButton.Margin = new System.Windows.Forms.Padding(0);
            this.saltMapRangesButton.Name = "saltMapRangesButton";
            this.saltMapRangesButton.Size = new System.Drawing.Size(236, 26);
            this.saltMapRangesButton.TabIndex = 1;
            this.saltMapRangesButton.Text = "Define P and T Ranges";
            this.saltMapRangesButton.UseVisualStyleBackColor = true;
            this.saltMapRangesButton.Click += new System.EventHandler(this.DefineSaltMapTableRanges);
            // 
            // saltMapPlotButton
            // 
            this.saltMapPlotButton.Location = new System.Drawing.Point(261, 0);
            this.saltMapPlotButton.Margin = new System.Windows.Forms.Padding(25, 0, 0, 0);
            this.saltMapPlotButton.Name = "saltMapPlotButton";
            this.saltMapPlotButton.Size = new System.Drawing.Size(75, 26);
            this.saltMapPlotButton.TabIndex = 2;
            this.saltMapPlotButton.Text = "Plot";
            this.saltMapPlotButton.UseVisualStyleBackColor = true;
            this.saltMapPlotButton.Click += new System.EventHandler(this.CreateTableChart);
            // 
            // solubilityTabPage
            // 
            this.solubilityTabPage.Controls.Add(this.solubilityGrid);
            this.solubilityTabPage.Controls.Add(this.solubilityButtonPanel);
            this.solubilityTabPage.Location = new System.Drawing.Point(4, 22);
            this.solubilityTabPage.Name = "solubilityTabPage";
            this.solubilityTabPage.Size = new System.Drawing.Size(618, 338);
            this.solubilityTabPage.TabIndex = 2;
            this.solubilityTabPage.Text = "Solubility Data";
            this.solubilityTabPage.UseVisualStyleBackColor = true;
            // 
            // solubilityGrid
            // 
            this.solubilityGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.solubilityGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.solubilityPressureColumn,
            this.solubilityTemperatureColumn,
            this.saltConcGramPerLitreColumn,
            this.saltConcPpmColumn,
            this.saltWeightPercentColumn,
            this.saltMolePercentColumn});
            this.solubilityGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.solubilityGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.solubilityGrid.Location = new System.Drawing.Point(0, 0);
            this.solubilityGrid.Name = "solubilityGrid";
            this.solubilityGrid.Size = new System.Drawing.Size(618, 312);
            this.solubilityGrid.TabIndex = 0;
            // 
            // solubilityPressureColumn
            // 
            this.solubilityPressureColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.solubilityPressureColumn.HeaderText = "Pressure";
            this.solubilityPressureColumn.MinimumWidth = 80;
            this.solubilityPressureColumn.Name = "solubilityPressureColumn";
            // 
            // solubilityTemperatureColumn
            // 
            this.solubilityTemperatureColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.solubilityTemperatureColumn.HeaderText = "Temperature";
            this.solubilityTemperatureColumn.MinimumWidth = 80;
            this.solubilityTemperatureColumn.Name = "solubilityTemperatureColumn";
            // 
            // saltConcGramPerLitreColumn
            // 
            this.saltConcGramPerLitreColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightGray;
            this.saltConcGramPerLitreColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.saltConcGramPerLitreColumn.HeaderText = "SaltConcentrationGramPerLitre";
            this.saltConcGramPerLitreColumn.MinimumWidth = 80;
            this.saltConcGramPerLitreColumn.Name = "saltConcGramPerLitreColumn";
            this.saltConcGramPerLitreColumn.ReadOnly = true;
            this.saltConcGramPerLitreColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // saltConcPpmColumn
            // 
            this.saltConcPpmColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.LightGray;
            this.saltConcPpmColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.saltConcPpmColumn.HeaderText = "SaltConcentrationPPM";
            this.saltConcPpmColumn.MinimumWidth = 80;
            this.saltConcPpmColumn.Name = "saltConcPpmColumn";
            this.saltConcPpmColumn.ReadOnly = true;
            this.saltConcPpmColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // saltWeightPercentColumn
            // 
            this.saltWeightPercentColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightGray;
            this.saltWeightPercentColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.saltWeightPercentColumn.HeaderText = "SaltWeightPercent";
            this.saltWeightPercentColumn.MinimumWidth = 80;
            this.saltWeightPercentColumn.Name = "saltWeightPercentColumn";
            this.saltWeightPercentColumn.ReadOnly = true;
            this.saltWeightPercentColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // saltMolePercentColumn
            // 
            this.saltMolePercentColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.LightGray;
            this.saltMolePercentColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.saltMolePercentColumn.HeaderText = "SaltMolePercent";
            this.saltMolePercentColumn.MinimumWidth = 80;
            this.saltMolePercentColumn.Name = "saltMolePercentColumn";
            this.saltMolePercentColumn.ReadOnly = true;
            this.saltMolePercentColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // solubilityButtonPanel
            // 
            this.solubilityButtonPanel.AutoSize = true;
            this.solubilityButtonPanel.Controls.Add(this.solubilityRangesButton);
            this.solubilityButtonPanel.Controls.Add(this.solubilityPlotButton);
            this.solubilityButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.solubilityButtonPanel.Location = new System.Drawing.Point(0, 312);
            this.solubilityButtonPanel.Name = "solubilityButtonPanel";
            this.solubilityButtonPanel.Size = new System.Drawing.Size(618, 26);
            this.solubilityButtonPanel.TabIndex = 1;
            // 
            // solubilityRangesButton
            // 
            this.solubilityRangesButton.Location = new System.Drawing.Point(0, 0);
            this.solubilityRangesButton.Margin = new System.Windows.Forms.Padding(0);
            this.solubilityRangesButton.Name = "solubilityRangesButton";
            this.solubilityRangesButton.Size = new System.Drawing.Size(236, 26);
            this.solubilityRangesButton.TabIndex = 2;
            this.solubilityRangesButton.Text = "Define P and T Ranges";
            this.solubilityRangesButton.UseVisualStyleBackColor = true;
            this.solubilityRangesButton.Click += new System.EventHandler(this.DefineSaltSolTableRanges);
            // 
            // solubilityPlotButton
            // 
            this.solubilityPlotButton.Location = new System.Drawing.Point(261, 0);
            this.solubilityPlotButton.Margin = new System.Windows.Forms.Padding(25, 0, 0, 0);
            this.solubilityPlotButton.Name = "solubilityPlotButton";
            this.solubilityPlotButton.Size = new System.Drawing.Size(75, 26);
            this.solubilityPlotButton.TabIndex = 3;
            this.solubilityPlotButton.Text = "Plot";
            this.solubilityPlotButton.UseVisualStyleBackColor = true;
            this.solubilityPlotButton.Click += new System.EventHandler(this.CreateSaltSolTableChart);
            // 
            // dialogButtonPanel
            // 
            this.dialogButtonPanel.AutoSize = true;
            this.dialogButtonPanel.Controls.Add(this.okButton);
            this.dialogButtonPanel.Controls.Add(this.cancelButton);
            this.dialogButtonPanel.Controls.Add(this.applyButton);
            this.dialogButtonPanel.Controls.Add(this.helpButton);
            this.dialogButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.dialogButtonPanel.Location = new System.Drawing.Point(0, 364);
            this.dialogButtonPanel.Name = "dialogButtonPanel";
            this.dialogButtonPanel.Size = new System.Drawing.Size(626, 29);
            this.dialogButtonPanel.TabIndex = 2;
            // 
            // SaltForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(626, 393);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.dialogButtonPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SaltForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Salt";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaltForm_FormClosing);
            this.mainTabControl.ResumeLayout(false);
            this.inputsTabPage.ResumeLayout(false);
            this.inputsTabPage.PerformLayout();
            this.conditionsGroupBox.ResumeLayout(false);
            this.conditionsSplitContainer.Panel1.ResumeLayout(false);
            this.conditionsSplitContainer.Panel2.ResumeLayout(false);
            this.conditionsSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conditionsSplitContainer)).EndInit();
            this.conditionsSplitContainer.ResumeLayout(false);
            this.conditionsTable.ResumeLayout(false);
            this.conditionsTable.PerformLayout();
            this.concentrationsTable.ResumeLayout(false);
            this.concentrationsTable.PerformLayout();
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            this.saltMapTabPage.ResumeLayout(false);
            this.saltMapTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.saltMapGrid)).EndInit();
            this.saltMapButtonPanel.ResumeLayout(false);
            this.solubilityTabPage.ResumeLayout(false);
            this.solubilityTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.solubilityGrid)).EndInit();
            this.solubilityButtonPanel.ResumeLayout(false);
            this.dialogButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Result/Input Methods

        /// <summary>
        /// Fills saltMapGrid from the Salt's SaltMapTests. Column headers get the current user
        /// units, and each row shows pressure and temperature converted from field to user units,
        /// while dropout and in-solution values are printed as stored. An NA value in any column
        /// becomes PVTPDataObj.NullString. Example: three pressures, three temperatures and an
        /// empty dropout array give three rows with NullString in both result cells and the Plot
        /// button disabled.
        /// </summary>
        void ShowTestResults()
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null != salt)
            {
                Beldevel.BRIDEVIK.ResolveObj.PVTP.SaltMap saltMap = salt.SaltMapTests;

                if (null != saltMap)
                {
                    string presUnits = salt.unitSystem.GetUnit(PressureUnitType, false, 1);
                    string tempUnits = salt.unitSystem.GetUnit(TemperatureUnitType, false, 1);

                    saltMapGrid.Columns[0].HeaderText = "Pressure (" + presUnits + ")";
                    saltMapGrid.Columns[1].HeaderText = "Temperature (" + tempUnits + ")";

                    List<double> presList = saltMap.PressuresArray;
                    List<double> tempList = saltMap.TemperaturesArray;
                    double[] saltDrop     = saltMap.SaltDropoutArray;
                    double[] saltSol      = saltMap.SaltInSolutionArray;

                    bool hasResults = presList.Count > 0;

                    // With no pressures, no temperatures, or lists of different lengths, the Plot
                    // button is disabled and the method returns before Rows.Clear, so the grid
                    // keeps the rows it already had.
                    if (tempList.Count <= 0 || !hasResults || presList.Count != tempList.Count)
                    {
                        saltMapPlotButton.Enabled = false;
                        return;
                    }

                    // Results count as present only when the dropout array has one entry per
                    // pressure; the in-solution array's length is not checked and it is read at
                    // the same indexes.
                    bool hasCalcResults = saltDrop.Length == presList.Count;
                    saltMapPlotButton.Enabled  = hasCalcResults;

                    saltMapGrid.Rows.Clear();

                    for (int i = 0; i < presList.Count; ++i)
                    {
                        // After Rows.Clear the only remaining row is the new-row placeholder, and
                        // Add inserts before it, so Rows[i] is the row just added.
                        saltMapGrid.Rows.Add();
                        DataGridViewRow row = saltMapGrid.Rows[i];

                        string presStr;

                        // IsNotNA screens out the not-available marker before conversion, so that
                        // marker is never passed to FieldToUser.
                        if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(presList[i]))
                        {
                            double presUser = salt.unitSystem.FieldToUser(PressureUnitType, presList[i], 1);
                            presStr     = presUser.ToString(numberFormat);
                        }
                        else
                        {
                            presStr = PVTPDataObj.NullString;
                        }

                        row.Cells[0].Value = presStr;

                        string tempStr;

                        if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(tempList[i]))
                        {
                            double tempUser = salt.unitSystem.FieldToUser(TemperatureUnitType, tempList[i], 1);
                            tempStr     = tempUser.ToString(numberFormat);
                        }
                        else
                        {
                            tempStr = PVTPDataObj.NullString;
                        }

                        row.Cells[1].Value = tempStr;

                        if (hasCalcResults)
                        {
                            string dropStr;

                            if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(saltDrop[i]))
                            {
                                double drop = saltDrop[i];
                                dropStr = drop.ToString(numberFormat);
                            }
                            else
                            {
                                dropStr = PVTPDataObj.NullString;
                            }

                            row.Cells[2].Value = dropStr;

                            string solStr;

                            if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(saltSol[i]))
                            {
                                double sol = saltSol[i];
                                solStr = sol.ToString(numberFormat);
                            }
                            else
                            {
                                solStr = PVTPDataObj.NullString;
                            }

                            row.Cells[3].Value = solStr;
                        }
                        else
                        {
                            row.Cells[2].Value = PVTPDataObj.NullString;
                            row.Cells[3].Value = PVTPDataObj.NullString;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Solubility counterpart of ShowTestResults, with the same headers, guards and NA
        /// handling, fed from SaltSolubilityTests. Results count as present when the ppm array
        /// matches the pressure count, and the other three arrays are read at the same indexes. The
        /// arrays are fetched in ppm, g/L, mass, mole order but written as g/L in column 2, ppm in
        /// 3, mass percent in 4 and mole percent in 5, matching the designer's column order.
        /// </summary>
        void ShowFullCalcResults()
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null != salt)
            {
                Beldevel.BRIDEVIK.ResolveObj.PVTP.SaltSolubility saltSol = salt.SaltSolubilityTests;

                if (null != saltSol)
                {
                    string presUnits = salt.unitSystem.GetUnit(PressureUnitType, false, 1);
                    string tempUnits = salt.unitSystem.GetUnit(TemperatureUnitType, false, 1);

                    solubilityGrid.Columns[0].HeaderText = "Pressure (" + presUnits + ")";
                    solubilityGrid.Columns[1].HeaderText = "Temperature (" + tempUnits + ")";

                    List<double> presList = saltSol.PressuresArray;
                    List<double> tempList = saltSol.TemperaturesArray;

                    double[] ppm = saltSol.SaltConcentrationPPMArray;
                    double[] conc = saltSol.SaltConcentrationGramPerLitreArray;
                    double[] mass = saltSol.SaltMassPercentArray;
                    double[] mole = saltSol.SaltMolePercentArray;

                    bool hasResults = presList.Count > 0;

                    // Same early exit as for the salt map: the grid is not cleared and keeps its
                    // previous rows.
                    if (tempList.Count <= 0 || !hasResults || presList.Count != tempList.Count)
                    {
                        solubilityPlotButton.Enabled = false;
                        return;
                    }

                    bool hasCalcResults = ppm.Length == presList.Count;
                    solubilityPlotButton.Enabled = hasCalcResults;

                    solubilityGrid.Rows.Clear();

                    for (int i = 0; i < presList.Count; ++i)
                    {
                        solubilityGrid.Rows.Add();
                        DataGridViewRow row = solubilityGrid.Rows[i];

                        string presStr;

                        if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(presList[i]))
                        {
                            double presUser = salt.unitSystem.FieldToUser(PressureUnitType, presList[i], 1);
                            presStr     = presUser.ToString(numberFormat);
                        }
                        else
                        {
                            presStr = PVTPDataObj.NullString;
                        }

                        row.Cells[0].Value = presStr;

                        string tempStr;

                        if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(tempList[i]))
                        {
                            double tempUser = salt.unitSystem.FieldToUser(TemperatureUnitType, tempList[i], 1);
                            tempStr     = tempUser.ToString(numberFormat);
                        }
                        else
                        {
                            tempStr = PVTPDataObj.NullString;
                        }

                        row.Cells[1].Value = tempStr;

                        if (hasCalcResults)
                        {
                            string concStr;

                            if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(conc[i]))
                            {
                                double concDB = conc[i];
                                concStr = concDB.ToString(numberFormat);
                            }
                            else
                            {
                                concStr = PVTPDataObj.NullString;
                            }

                            row.Cells[2].Value = concStr;

                            string ppmStr;

                            if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(ppm[i]))
                            {
                                double ppmDB = ppm[i];
                                ppmStr   = ppmDB.ToString(numberFormat);
                            }
                            else
                            {
                                ppmStr = PVTPDataObj.NullString;
                            }

                            row.Cells[3].Value = ppmStr;

                            string massStr;

                            if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(mass[i]))
                            {
                                double massDB = mass[i];
                                massStr   = massDB.ToString(numberFormat);
                            }
                            else
                            {
                                massStr = PVTPDataObj.NullString;
                            }

                            row.Cells[4].Value = massStr;

                            string moleStr;

                            if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(mole[i]))
                            {
                                double moleDB = mole[i];
                                moleStr   = moleDB.ToString(numberFormat);
                            }
                            else
                            {
                                moleStr = PVTPDataObj.NullString;
                            }

                            row.Cells[5].Value = moleStr;
                        }
                        else
                        {
                            row.Cells[2].Value = PVTPDataObj.NullString;
                            row.Cells[3].Value = PVTPDataObj.NullString;
                            row.Cells[4].Value = PVTPDataObj.NullString;
                            row.Cells[5].Value = PVTPDataObj.NullString;
                        }
                    }
                }
            }
        }

        /// <summary>A stored field value as its grid cell shows it: in user units, or the null string for NA.</summary>
        string UserText(Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt, int unitType, double fieldValue)
        {
            // Uses the same IsNotNA test, FieldToUser call and numberFormat as the display
            // methods, so an unedited cell and its stored value give identical strings.
            return Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNotNA(fieldValue)
                ? salt.unitSystem.FieldToUser(unitType, fieldValue, 1).ToString(numberFormat) : PVTPDataObj.NullString;
        }

        /// <summary>
        /// Tells ValidateAndSave whether saltMapGrid no longer matches SaltMapTests. A missing Salt
        /// or map counts as unchanged, so nothing is written. Any difference in row count, or in
        /// the pressure or temperature text of any row, counts as a change; the result columns are
        /// not compared.
        /// </summary>
        bool SaltMapInputsChanged()
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;
            if (null == salt)
            {
                return false;
            }

            Beldevel.BRIDEVIK.ResolveObj.PVTP.SaltMap saltMap = salt.SaltMapTests;
            if (null == saltMap)
            {
                return false;
            }

            // Subtracts the new-row placeholder that the grid keeps at the end while
            // AllowUserToAddRows is at its default of true. Example: two typed rows plus the
            // placeholder give Rows.Count 3 and rowCount 2. Rows whose cells were left blank are
            // still counted here, although ConvertInputTableToTestArray drops them.
            int rowCount = saltMapGrid.Rows.Count - 1;

            // The count is compared before any cell is read, so the loop below never asks
            // get_Pressures for an index beyond the stored tests.
            if (rowCount != saltMap.TestsCount)
            {
                return true;
            }

            for (int i = 0; i < rowCount; ++i)
            {
                string presCell = (string)saltMapGrid.Rows[i].Cells[0].Value;
                string tempCell = (string)saltMapGrid.Rows[i].Cells[1].Value;

                // Stored values are shown in user units with the same numberFormat as the cells
                // and compared as text. Differences smaller than the displayed significant figures
                // are therefore not seen as changes.
                string presStr = UserText(salt, PressureUnitType, saltMap.get_Pressures(i));
                string tempStr = UserText(salt, TemperatureUnitType, saltMap.get_Temperatures(i));

                if (presCell != presStr || tempCell != tempStr)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Solubility counterpart of SaltMapInputsChanged, comparing solubilityGrid with
        /// SaltSolubilityTests by row count and by pressure and temperature text only.
        /// </summary>
        bool SolubilityInputsChanged()
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;
            if (null == salt)
            {
                return false;
            }

            Beldevel.BRIDEVIK.ResolveObj.PVTP.SaltSolubility saltSol = salt.SaltSolubilityTests;
            if (null == saltSol)
            {
                return false;
            }

            // Minus the new-row placeholder, as in SaltMapInputsChanged.
            int rowCount = solubilityGrid.Rows.Count - 1;

            if (rowCount != saltSol.TestsCount)
            {
                return true;
            }

            for (int i = 0; i < rowCount; ++i)
            {
                string presCell = (string)solubilityGrid.Rows[i].Cells[0].Value;
                string tempCell = (string)solubilityGrid.Rows[i].Cells[1].Value;

                string presStr = UserText(salt, PressureUnitType, saltSol.get_Pressures(i));
                string tempStr = UserText(salt, TemperatureUnitType, saltSol.get_Temperatures(i));

                if (presCell != presStr || tempCell != tempStr)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces the salt map test conditions with the parsed grid rows, then reconciles the
        /// stored results with them. ClearInputs runs first; ConvertInputTableToTestArray returns
        /// false only when workingData is not a Salt, which the checks above already rule out, so
        /// in this method it always succeeds.
        /// </summary>
        bool WriteTestInputs()
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;
            if (null == salt)
            {
                return false;
            }

            Beldevel.BRIDEVIK.ResolveObj.PVTP.SaltMap saltMap = salt.SaltMapTests;
            if (null == saltMap)
            {
                return false;
            }

            saltMap.ClearInputs();

            List<double> presList = new List<double>();
            List<double> tempList = new List<double>();
            List<double> dropList = new List<double>();
            List<double> solList = new List<double>();

            if (false == ConvertInputTableToTestArray(presList, tempList, dropList, solList))
            {
                return false;
            }
            
            // The conversion adds one pressure and one temperature per kept row, so both loops
            // write indexes 0 to n-1 and test i pairs pressure i with temperature i.
            for (int i = 0; i < presList.Count; ++i)
            {
                saltMap.set_Pressures(i, (double)presList[i]);
            }

            for (int i = 0; i < tempList.Count; ++i)
            {
                saltMap.set_Temperatures(i, (double)tempList[i]);
            }

            // Reconciliation runs only when results exist. Step one marks each result whose
            // pressure and temperature do not both exactly equal those of some test; the
            // comparison is exact on field-unit doubles, so values that differ only by rounding
            // count as unmatched.
            if (saltMap.ResultsCount > 0)
            {
                List<int> removeIndex = new List<int>();
                removeIndex.Clear();

                for (int ri = 0; ri < saltMap.ResultsCount; ri++)
                {
                    double resPre  = saltMap.get_ResultPressure(ri);
                    double resTemp = saltMap.get_ResultTemperature(ri);

                    bool match = false;
                    for (int ti = 0; ti < saltMap.TestsCount; ti++)
                    {
                        if (resPre == saltMap.get_Pressures(ti) && resTemp == saltMap.get_Temperatures(ti))
                        {
                            match = true;
                            break;
                        }
                    }

                    if (false == match)
                    {
                        removeIndex.Add(ri);
                    }
                }

                // Deletes from the highest marked index down so the lower marked indexes stay
                // valid. Example: marks [0, 2] delete result 2 first, then result 0; deleting 0
                // first would shift the old result 2 to index 1.
                int rc = removeIndex.Count;

                while (rc > 0)
                {
                    int index = rc - 1;
                    saltMap.DeleteResult(removeIndex[index]);
                    rc = index;
                }

                // Step two walks the tests by position: wherever result i does not have test i's
                // pressure and temperature, InsertCalculationStage(i) is called. Example: tests
                // (100,50), (200,50), (300,50) with results (100,50), (300,50) give the first
                // mismatch at i = 1. TestsCount and the result getters are re-read on each pass,
                // so they reflect any change an insertion makes.
                for (int i = 0; i < saltMap.TestsCount; ++i)
                {
                    if (saltMap.get_ResultPressure(i) != saltMap.get_Pressures(i) || saltMap.get_ResultTemperature(i) != saltMap.get_Temperatures(i))
                    {
                        saltMap.InsertCalculationStage(i);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Solubility counterpart of WriteTestInputs: clears the SaltSolubilityTests inputs, writes
        /// the parsed pressures and temperatures by index, then deletes results whose conditions
        /// match no test and inserts calculation stages where result i and test i differ, in the
        /// same way.
        /// </summary>
        bool WriteFullCalcInputs()
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;
            if (null == salt)
            {
                return false;
            }

            Beldevel.BRIDEVIK.ResolveObj.PVTP.SaltSolubility saltSol = salt.SaltSolubilityTests;
            if (null == saltSol)
            {
                return false;
            }

            // Inputs are cleared before parsing; the parse below fails only when workingData is
            // not a Salt, which is already excluded above.
            saltSol.ClearInputs();

            List<double> presList = new List<double>();
            List<double> tempList = new List<double>();
            List<double> concList = new List<double>();
            List<double> ppmList = new List<double>();
            List<double> massList = new List<double>();
            List<double> moleList = new List<double>();

            if (false == ConvertInputTableToCalcArray(presList, tempList, concList, ppmList, massList, moleList))
            {
                return false;
            }

            for (int i = 0; i < presList.Count; ++i)
            {
                saltSol.set_Pressures(i, (double)presList[i]);
            }

            for (int i = 0; i < tempList.Count; ++i)
            {
                saltSol.set_Temperatures(i, (double)tempList[i]);
            }

            if (saltSol.ResultsCount > 0)
            {
                List<int> removeIndex = new List<int>();
                removeIndex.Clear();

                for (int ri = 0; ri < saltSol.ResultsCount; ri++)
                {
                    double resPre  = saltSol.get_ResultPressure(ri);
                    double resTemp = saltSol.get_ResultTemperature(ri);

                    bool match = false;
                    for (int ti = 0; ti < saltSol.TestsCount; ti++)
                    {
                        if (resPre == saltSol.get_Pressures(ti) && resTemp == saltSol.get_Temperatures(ti))
                        {
                            match = true;
                            break;
                        }
                    }

                    if (false == match)
                    {
                        removeIndex.Add(ri);
                    }
                }

                // Reverse-order deletion, as in WriteTestInputs, keeps the remaining marked
                // indexes valid.
                int rc = removeIndex.Count;

                while (rc > 0)
                {
                    int index = rc - 1;
                    saltSol.DeleteResult(removeIndex[index]);
                    rc = index;
                }

                for (int i = 0; i < saltSol.TestsCount; ++i)
                {
                    if (saltSol.get_ResultPressure(i) != saltSol.get_Pressures(i) || saltSol.get_ResultTemperature(i) != saltSol.get_Temperatures(i))
                    {
                        saltSol.InsertCalculationStage(i);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Pushes the dialog state into the working Salt. The two option flags are always written,
        /// as 1 or 0. Each grid is parsed and written only when its text differs from the stored
        /// tests, because &amp;&amp; stops WriteTestInputs or WriteFullCalcInputs from running when
        /// nothing changed. Returns false when workingData is not a Salt or a write fails; with no
        /// grid changes at all it returns true.
        /// </summary>
        bool ValidateAndSave()
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt saltData = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null == saltData)
            {
                return false;
            }

            saltData.AdjustValuesForWaterVapour = AdjustForWaterVapour ? 1 : 0;

            saltData.SolveOnExecute = inputResultsDirectlyCheckBox.Checked ? 1 : 0;

            if (SaltMapInputsChanged() && false == WriteTestInputs())
            {
                return false;
            }

            if (SolubilityInputsChanged() && false == WriteFullCalcInputs())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses saltMapGrid into parallel lists of field-unit pressures and temperatures plus the
        /// dropout and in-solution cells as typed, with blank or unparsable text becoming LdNA.
        /// Example: rows ("100","50"), ("",""), ("abc","60") yield two entries, 100 and 50
        /// converted to field units, then LdNA and 60 converted, so list index and grid row can
        /// differ. The lists are cleared first and come back empty, with false, when workingData is
        /// not a Salt.
        /// </summary>
        bool ConvertInputTableToTestArray(List<double> pres, List<double> temp, List<double> dropList, List<double> solList)
        {
            pres.Clear();
            temp.Clear();
            dropList.Clear();
            solList.Clear();

            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt saltData = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;
            if (null == saltData)
            {
                return false;
            }

            for (int i = 0; i < saltMapGrid.Rows.Count - 1; ++i)
            {
                double convPres, convTemp;

                // Double.TryParse uses the current culture, the same one ToString used when the
                // cell was filled, so the form's own text parses back.
                if (string.IsNullOrWhiteSpace((string)saltMapGrid.Rows[i].Cells[0].Value) || !Double.TryParse((string)saltMapGrid.Rows[i].Cells[0].Value, out convPres))
                {
                    convPres = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }

                if (string.IsNullOrWhiteSpace((string)saltMapGrid.Rows[i].Cells[1].Value) || !Double.TryParse((string)saltMapGrid.Rows[i].Cells[1].Value, out convTemp))
                {
                    convTemp = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }

                // A row is dropped only when both conditions are NA; a row with one missing
                // condition is kept with LdNA in that slot.
                if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNA(convPres) && Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNA(convTemp))
                {
                    continue;
                }

                double convSaltDrop;
                double convSaltSol;

                if (string.IsNullOrWhiteSpace((string)saltMapGrid.Rows[i].Cells[2].Value) || !Double.TryParse((string)saltMapGrid.Rows[i].Cells[2].Value, out convSaltDrop))
                {
                    convSaltDrop = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }

                if (string.IsNullOrWhiteSpace((string)saltMapGrid.Rows[i].Cells[3].Value) || !Double.TryParse((string)saltMapGrid.Rows[i].Cells[3].Value, out convSaltSol))
                {
                    convSaltSol = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }

                double fieldPres;
                double fieldTemp;

                // LdNA is kept as is rather than passed to UserToField, so the NA marker reaches
                // the Salt unchanged.
                if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNA(convPres))
                {
                    fieldPres = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }
                else
                {
                    fieldPres = saltData.unitSystem.UserToField(PressureUnitType, convPres, 1);
                }

                pres.Add(fieldPres);

                if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNA(convTemp))
                {
                    fieldTemp = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }
                else
                {
                    fieldTemp = saltData.unitSystem.UserToField(TemperatureUnitType, convTemp, 1);
                }

                temp.Add(fieldTemp);

                // Dropout and in-solution values are added without unit conversion.
                dropList.Add(convSaltDrop);
                solList.Add(convSaltSol);
            }
            return true;
        }

        /// <summary>
        /// Solubility counterpart of ConvertInputTableToTestArray over solubilityGrid's six
        /// columns. presList and tempList are the caller's own lists under other names, so adding
        /// to them fills pres and temp. Rows with both conditions blank or unparsable are skipped,
        /// and the four result cells are parsed as typed, with LdNA for blank or bad text.
        /// </summary>
        bool ConvertInputTableToCalcArray(List<double> pres, List<double> temp, List<double> concList, List<double> ppmList, List<double> massList, List<double> moleList)
        {
            List<double>   presList = pres;
            List<double>   tempList = temp;

            pres.Clear();
            temp.Clear();

            concList.Clear();
            ppmList.Clear();
            massList.Clear();
            moleList.Clear();

            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt saltData = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;
            if (null == saltData)
            {
                return false;
            }

            for (int i = 0; i < solubilityGrid.Rows.Count - 1; ++i)
            {
                double convPres, convTemp;

                if (string.IsNullOrWhiteSpace((string)solubilityGrid.Rows[i].Cells[0].Value) || !Double.TryParse((string)solubilityGrid.Rows[i].Cells[0].Value, out convPres))
                {
                    convPres = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }

                if (string.IsNullOrWhiteSpace((string)solubilityGrid.Rows[i].Cells[1].Value) || !Double.TryParse((string)solubilityGrid.Rows[i].Cells[1].Value, out convTemp))
                {
                    convTemp = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }

                if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNA(convPres) && Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNA(convTemp))
                {
                    continue;
                }

                double convConc;
                double convPpm;
                double convMass;
                double convMole;

                if (string.IsNullOrWhiteSpace((string)solubilityGrid.Rows[i].Cells[2].Value) || !Double.TryParse((string)solubilityGrid.Rows[i].Cells[2].Value, out convConc))
                {
                    convConc = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }

                if (string.IsNullOrWhiteSpace((string)solubilityGrid.Rows[i].Cells[3].Value) || !Double.TryParse((string)solubilityGrid.Rows[i].Cells[3].Value, out convPpm))
                {
                    convPpm = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }

                if (string.IsNullOrWhiteSpace((string)solubilityGrid.Rows[i].Cells[4].Value) || !Double.TryParse((string)solubilityGrid.Rows[i].Cells[4].Value, out convMass))
                {
                    convMass = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }

                if (string.IsNullOrWhiteSpace((string)solubilityGrid.Rows[i].Cells[5].Value) || !Double.TryParse((string)solubilityGrid.Rows[i].Cells[5].Value, out convMole))
                {
                    convMole = Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA;
                }

                // Here every kept pressure and temperature, LdNA included, is passed through
                // UserToField.
                presList.Add(saltData.unitSystem.UserToField(PressureUnitType, convPres, 1));
                tempList.Add(saltData.unitSystem.UserToField(TemperatureUnitType, convTemp, 1));

                concList.Add(convConc);
                ppmList.Add(convPpm);
                massList.Add(convMass);
                moleList.Add(convMole);
            }
            return true;
        }

        /// <summary>
        /// Runs on OK before the dialog closes through the button's DialogResult. When editable,
        /// the grids and flags are saved into the working Salt and the whole working Salt is then
        /// copied into the original object with CopyDataTo; the copy runs whatever ValidateAndSave
        /// returns. When not editable, OK closes the dialog without writing anything back.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (isEditable)
            {
                ValidateAndSave();

                Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt srcData  = this.workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;
                Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt destData = this.originalData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

                if (null == srcData || null == destData)
                {
                    return;
                }

                srcData.CopyDataTo(destData);
            }
        }

        /// <summary>
        /// Apply: saves the dialog into the working Salt, runs DoCalculate and reruns Setup. A
        /// failed save shows an error and stops before any calculation. An AbortForm is shown
        /// modeless around the call, and its isRunAborted flag decides the message when DoCalculate
        /// fails.
        /// </summary>
        private void OnCalcClick(object sender, EventArgs e)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null == salt)
            {
                return;
            }

            if (false == ValidateAndSave())
            {
                MessageBox.Show(this, "Invalid input", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The Salt is handed over through an as-cast to IAbort, with this form as the second
            // argument; Show, not ShowDialog, lets the handler go on to call DoCalculate.
            AbortForm abortForm = new AbortForm(salt as PVTPPlantForms.IAbort, this);

            try
            {
                abortForm.Show();

                // DoCalculate runs synchronously inside this handler, and any nonzero return is
                // treated as failure.
                if (salt.DoCalculate() != 0)
                {
                    string errorString = salt.ErrorString;

                    // Error text priority: an abort wins over ErrorString, and an empty
                    // ErrorString is replaced by a fixed message so the box does not come up
                    // blank.
                    if (abortForm.isRunAborted)
                    {
                        errorString = "Calculation was aborted.";
                    }
                    else if (errorString == string.Empty)
                    {
                        errorString = "Solve was unsuccessful. No error was returned";
                    }

                    MessageBox.Show(this, errorString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    // The abort form is closed on each exit from the try, whether by a failed
                    // result or an exception.
                    abortForm.Close();

                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                abortForm.Close();
                return;
            }

            // Setup runs again only after a successful calculation, before the abort form is
            // closed and the completion message appears.
            Setup();

            this.Invalidate();

            abortForm.Close();

            MessageBox.Show(this, "Calculation complete", "Salt", MessageBoxButtons.OK);
        }

        #endregion

        #region Table methods

        /// <summary>
        /// Replaces saltMapGrid's rows with the conditions chosen in DefineRangesForm. ranges[0]
        /// holds the pressures and ranges[1] the temperatures, in the order SetupNewRange was
        /// called. Temperature is the outer loop: pressures {100, 200} and temperatures {50, 60}
        /// give (100,50), (200,50), (100,60), (200,60). Values are written with numberFormat as the
        /// form returns them, with no FieldToUser call, and result cells are left empty. Cancel
        /// leaves the grid alone; the Salt changes only at the next ValidateAndSave.
        /// </summary>
        void DefineSaltMapTableRanges(object sender, EventArgs e)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null != salt)
            {
                DefineRangesForm rangeForm = new DefineRangesForm();
                rangeForm.SetupNewRange((uint)PressureUnitType, (uint)PressureRangeUnit, salt.unitSystem);
                rangeForm.SetupNewRange((uint)TemperatureUnitType, (uint)TemperatureRangeUnit, salt.unitSystem);

                if (rangeForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    saltMapGrid.Rows.Clear();
                    List<List<double>> ranges = rangeForm.getRanges();

                    List<double> presList = ranges[0];
                    List<double> tempList = ranges[1];

                    int rowCount = 0;
                    for (int tJ = 0; tJ < tempList.Count; tJ++)
                    {
                        for (int pJ = 0; pJ < presList.Count; pJ++)
                        {
                            saltMapGrid.Rows.Add();
                            double currPres = presList[pJ];
                            saltMapGrid.Rows[rowCount].Cells[0].Value = currPres.ToString(numberFormat);
                            double currTemp = tempList[tJ];
                            saltMapGrid.Rows[rowCount].Cells[1].Value = currTemp.ToString(numberFormat);
                            rowCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as DefineSaltMapTableRanges but fills solubilityGrid: pressure varies fastest,
        /// temperature slowest, and the result cells stay empty.
        /// </summary>
        void DefineSaltSolTableRanges(object sender, EventArgs e)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null != salt)
            {
                DefineRangesForm rangeForm = new DefineRangesForm();
                rangeForm.SetupNewRange((uint)PressureUnitType, (uint)PressureRangeUnit, salt.unitSystem);
                rangeForm.SetupNewRange((uint)TemperatureUnitType, (uint)TemperatureRangeUnit, salt.unitSystem);

                if (rangeForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    solubilityGrid.Rows.Clear();
                    List<List<double>> ranges = rangeForm.getRanges();

                    List<double> presList = ranges[0];
                    List<double> tempList = ranges[1];

                    int rowCount = 0;
                    for (int tJ = 0; tJ < tempList.Count; tJ++)
                    {
                        for (int pJ = 0; pJ < presList.Count; pJ++)
                        {
                            solubilityGrid.Rows.Add();
                            double currPres = presList[pJ];
                            solubilityGrid.Rows[rowCount].Cells[0].Value = currPres.ToString(numberFormat);
                            double currTemp = tempList[tJ];
                            solubilityGrid.Rows[rowCount].Cells[1].Value = currTemp.ToString(numberFormat);
                            rowCount++;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Plots the salt map from saltMapGrid's cell text, not from the Salt, so unsaved edits are
        /// plotted too. Columns 0 and 1 are declared as conditions with the current user units, and
        /// columns 2 and 3 as data labelled %. Any exception while building or populating the plot
        /// form, or a false return from PopulateFromDataGridView, shows the initialise message; the
        /// plot form is disposed afterwards whether it was shown or not.
        /// </summary>
        void CreateTableChart(object sender, EventArgs e)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null != salt)
            {
                string presUnit = salt.unitSystem.GetUnit(PressureUnitType, false, 1);
                string tempUnit = salt.unitSystem.GetUnit(TemperatureUnitType, false, 1);

                PVTPlotForm plotForm = null;
                bool         retVal  = false;

                try
                {
                    plotForm = new PVTPlotForm("Salt Map");

                    List<DataGridViewVariableReferences> refs = new List<DataGridViewVariableReferences>();

                    refs.Add(new DataGridViewVariableReferences(0, "Pressure",    presUnit, PVTPPlantForms.VariableType.CONDITION));
                    refs.Add(new DataGridViewVariableReferences(1, "Temperature", tempUnit, PVTPPlantForms.VariableType.CONDITION));

                    refs.Add(new DataGridViewVariableReferences(2, "SaltDropout",   "%", PVTPPlantForms.VariableType.DATA));
                    refs.Add(new DataGridViewVariableReferences(3, "SaltInSolution", "%", PVTPPlantForms.VariableType.DATA));

                    retVal = plotForm.PopulateFromDataGridView(0, saltMapGrid, refs);
                }
                catch (Exception)
                {
                    retVal = false;
                }

                if (retVal)
                {
                    try
                    {
                        plotForm.ShowDialog();
                    }
                    catch (Exception tryEx)
                    {
                        MessageBox.Show(this, "Chart failed with error " + tryEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    MessageBox.Show(this, "Chart failed to initialise", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                if (null != plotForm)
                {
                    plotForm.Dispose();
                }
            }
        }

        /// <summary>
        /// Solubility version of CreateTableChart over solubilityGrid: columns 0 and 1 are
        /// conditions, and the four result columns 2 to 5 are all passed as data with the unit
        /// label %.
        /// </summary>
        void CreateSaltSolTableChart(object sender, EventArgs e)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null != salt)
            {
                string presUnit = salt.unitSystem.GetUnit(PressureUnitType, false, 1);
                string tempUnit = salt.unitSystem.GetUnit(TemperatureUnitType, false, 1);

                PVTPlotForm plotForm = null;
                bool         retVal  = false;

                try
                {
                    plotForm = new PVTPlotForm("Salt Solubility");

                    List<DataGridViewVariableReferences> refs = new List<DataGridViewVariableReferences>();

                    refs.Add(new DataGridViewVariableReferences(0, "Pressure",    presUnit, PVTPPlantForms.VariableType.CONDITION));
                    refs.Add(new DataGridViewVariableReferences(1, "Temperature", tempUnit, PVTPPlantForms.VariableType.CONDITION));

                    refs.Add(new DataGridViewVariableReferences(2, "SaltConcentrationGramPerLitre", "%", PVTPPlantForms.VariableType.DATA));
                    refs.Add(new DataGridViewVariableReferences(3, "SaltConcentrationPPM",          "%", PVTPPlantForms.VariableType.DATA));
                    refs.Add(new DataGridViewVariableReferences(4, "SaltWeightPercent",             "%", PVTPPlantForms.VariableType.DATA));
                    refs.Add(new DataGridViewVariableReferences(5, "SaltMolePercent",               "%", PVTPPlantForms.VariableType.DATA));

                    retVal = plotForm.PopulateFromDataGridView(0, solubilityGrid, refs);
                }
                catch (Exception)
                {
                    retVal = false;
                }

                if (retVal)
                {
                    try
                    {
                        plotForm.ShowDialog();
                    }
                    catch (Exception tryEx)
                    {
                        MessageBox.Show(this, "Chart failed with error " + tryEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    MessageBox.Show(this, "Chart failed to initialise", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                if (null != plotForm)
                {
                    plotForm.Dispose();
                }
            }
        }

        #endregion

        #region Button click methods

        /// <summary>
        /// Disposes the working Salt when the form closes. With OK, the close follows the click
        /// handler, so the copy into the original object is made before this disposal.
        /// </summary>
        private void SaltForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null != salt)
            {
                ((System.IDisposable)salt).Dispose();
            }
        }

        /// <summary>
        /// Lists the salts of the relevant water composition in a DataViewForm. The Salt's own
        /// water composition is preferred, then a connected one; failing both, a new
        /// WaterComposition is loaded from the Salt's own or connected composition, and with none
        /// of these the click does nothing. comp is fetched first, so GetConnectedComposition is
        /// called even when a water composition is found.
        /// </summary>
        private void ShowSaltsClick(object sender, EventArgs e)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null == salt)
            {
                return;
            }

            List<object> saltNames = new List<object>();
            List<object> saltValues = new List<object>();

            Beldevel.BRIDEVIK.ResolveObj.PxFlashCom comp = salt.HasComposition ? salt.Comp : salt.GetConnectedComposition();

            Beldevel.BRIDEVIK.ResolveObj.PVTP.WaterComposition connectedWater;

            if (salt.HasWaterComposition)
            {
                connectedWater = salt.WaterComp;
            }
            else
            {
                connectedWater = salt.GetConnectedWaterComposition();
            }

            Beldevel.BRIDEVIK.ResolveObj.PVTP.WaterComposition waterComp;

            if (null != connectedWater)
            {
                waterComp = connectedWater;
            }
            else if (null != comp)
            {
                // The new WaterComposition is local and exists only for this listing.
                waterComp = new Beldevel.BRIDEVIK.ResolveObj.PVTP.WaterComposition();
                waterComp.LoadComposition(comp);
            }
            else
            {
                return;
            }

            // Names and concentrations are paired by index from waterComp.Salts, one row per salt
            // up to SaltsCount.
            for (int i = 0; i < waterComp.Salts.SaltsCount; ++i)
            {
                saltNames.Add(waterComp.Salts.SaltNames[i]);
                saltValues.Add(waterComp.Salts[i]);
            }

            DataViewForm viewForm = new DataViewForm();
            viewForm.Text = "Salts";
            viewForm.AddColumn("Salt Name", saltNames);
            viewForm.AddColumn("Concentration in Gram per Litre", saltValues);
            viewForm.ShowDialog();
        }

        /// <summary>
        /// Wired to the Calculate Water Conc. button. Chooses the water composition exactly as
        /// ShowSaltsClick does and lists its inhibitors in a DataViewForm, with names and values
        /// paired by index; with no water or other composition available it returns without showing
        /// anything.
        /// </summary>
        private void ShowInhibitorsClick(object sender, EventArgs e)
        {
            Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt salt = workingData as Beldevel.BRIDEVIK.ResolveObj.PVTP.Salt;

            if (null == salt)
            {
                return;
            }

            List<object> inhibitorNames = new List<object>();
            List<object> inhibitorValues = new List<object>();

            Beldevel.BRIDEVIK.ResolveObj.PxFlashCom comp = salt.HasComposition ? salt.Comp : salt.GetConnectedComposition();

            Beldevel.BRIDEVIK.ResolveObj.PVTP.WaterComposition connectedWater;

            if (salt.HasWaterComposition)
            {
                connectedWater = salt.WaterComp;
            }
            else
            {
                connectedWater = salt.GetConnectedWaterComposition();
            }

            Beldevel.BRIDEVIK.ResolveObj.PVTP.WaterComposition waterComp;

            if (null != connectedWater)
            {
                waterComp = connectedWater;
            }
            else if (null != comp)
            {
                waterComp = new Beldevel.BRIDEVIK.ResolveObj.PVTP.WaterComposition();
                waterComp.LoadComposition(comp);
            }
            else
            {
                return;
            }

            for (int i = 0; i < waterComp.Inhibitors.InhibitorsCount; ++i)
            {
                inhibitorNames.Add(waterComp.Inhibitors.InhibitorNames[i]);
                inhibitorValues.Add(waterComp.Inhibitors[i]);
            }

            DataViewForm viewForm = new DataViewForm();
            viewForm.Text = "Inhibitors";
            viewForm.AddColumn("Inhibitor Name", inhibitorNames);
            viewForm.AddColumn("Concentration in Mg per Litre", inhibitorValues);
            viewForm.ShowDialog();
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            // The help topic id comes from Module1.SaltHelpTopicID.
            int topicId = Module1.SaltHelpTopicID;
            // Opens the compiled HTML help file by that file name at the topic whose id is passed
            // as text.
            System.Windows.Forms.Help.ShowHelp(this, "PVTP_Resolve_User_Guide.chm", System.Windows.Forms.HelpNavigator.TopicId, topicId.ToString());
        }

        #endregion
    }

}
