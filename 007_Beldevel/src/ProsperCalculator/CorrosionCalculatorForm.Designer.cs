using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.ExceptionServices;


namespace ProsperCalculator
{
    public partial class CorrosionCalculatorForm : Form
    {
        // Fields
        private SplitContainer topSplitContainer;
        private Label phModeLabel;
        private Label calculationTypeLabel;
        private ComboBox phModeComboBox;
        private ComboBox calculationTypeComboBox;
        private ResolveObjMgdCtrls.TextBoxExUnit co2TextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit temperatureTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit pressureTextBox;
        private SplitContainer middleSplitContainer;
        private ResolveObjMgdCtrls.TextBoxExUnit inhibitedRateTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit diameterTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit availabilityTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit lifeTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit liquidVelocityTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit gasVelocityTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit gasViscosityTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit gasDensityTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit liquidViscosityTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit liquidDensityTextBox;
        private GroupBox resultsGroupBox;
        private ResolveObjMgdCtrls.TextBoxExUnit availabilityResultTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit corrosionLevelTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit uninhibitedRateTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit corrosionRateTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit phResultTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit allowanceResultTextBox;
        private GroupBox optionsGroupBox;
        private GroupBox conditionsGroupBox;
        private GroupBox designGroupBox;
        private GroupBox fluidGroupBox;
        private ResolveObjMgdCtrls.TextBoxExUnit phTextBox;
        private ResolveObjMgdCtrls.TextBoxExUnit allowanceTextBox;
        private Button helpButton;
        private Button cancelButton;
        private Button okButton;
        private Button calculateButton;
        private Panel mainPanel;
        protected Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator.CorrosionCalculator calculator;
        private System.ComponentModel.Container components;

        // Methods
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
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


        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CorrosionCalculatorForm));
            this.topSplitContainer = new System.Windows.Forms.SplitContainer();
            this.optionsGroupBox = new System.Windows.Forms.GroupBox();
            this.calculationTypeLabel = new System.Windows.Forms.Label();
            this.phModeLabel = new System.Windows.Forms.Label();
            this.calculationTypeComboBox = new System.Windows.Forms.ComboBox();
            this.phModeComboBox = new System.Windows.Forms.ComboBox();
            this.conditionsGroupBox = new System.Windows.Forms.GroupBox();
            this.temperatureTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.co2TextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.pressureTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.middleSplitContainer = new System.Windows.Forms.SplitContainer();
            this.designGroupBox = new System.Windows.Forms.GroupBox();
            this.phTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.allowanceTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.inhibitedRateTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.availabilityTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.diameterTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.lifeTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.fluidGroupBox = new System.Windows.Forms.GroupBox();
            this.liquidVelocityTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.gasViscosityTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.gasVelocityTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.liquidViscosityTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.liquidDensityTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.gasDensityTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.resultsGroupBox = new System.Windows.Forms.GroupBox();
            this.availabilityResultTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.corrosionLevelTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.uninhibitedRateTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.corrosionRateTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.phResultTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.allowanceResultTextBox = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.helpButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.calculateButton = new System.Windows.Forms.Button();
            this.mainPanel = new System.Windows.Forms.Panel();
            ((ISupportInitialize)this.topSplitContainer).BeginInit();
            this.topSplitContainer.Panel1.SuspendLayout();
            this.topSplitContainer.Panel2.SuspendLayout();
            this.topSplitContainer.SuspendLayout();
            this.optionsGroupBox.SuspendLayout();
            this.conditionsGroupBox.SuspendLayout();
            ((ISupportInitialize)this.middleSplitContainer).BeginInit();
            this.middleSplitContainer.Panel1.SuspendLayout();
            this.middleSplitContainer.Panel2.SuspendLayout();
            this.middleSplitContainer.SuspendLayout();
            this.designGroupBox.SuspendLayout();
            this.fluidGroupBox.SuspendLayout();
            this.resultsGroupBox.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // topSplitContainer
            this.topSplitContainer.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right);
            this.topSplitContainer.Location = new System.Drawing.Point(12, 10);
            this.topSplitContainer.MinimumSize = new System.Drawing.Size(868, 120);
            this.topSplitContainer.Name = ResourceStrings.azrd(19849);
            this.topSplitContainer.Panel1.Controls.Add(this.optionsGroupBox);
            this.topSplitContainer.Panel2.Controls.Add(this.conditionsGroupBox);
            this.topSplitContainer.Size = new System.Drawing.Size(872, 120);
            this.topSplitContainer.SplitterDistance = 410;
            this.topSplitContainer.TabIndex = 0;
            // optionsGroupBox
            this.optionsGroupBox.Controls.Add(this.calculationTypeLabel);
            this.optionsGroupBox.Controls.Add(this.phModeLabel);
            this.optionsGroupBox.Controls.Add(this.calculationTypeComboBox);
            this.optionsGroupBox.Controls.Add(this.phModeComboBox);
            this.optionsGroupBox.Dock = DockStyle.Fill;
            this.optionsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.optionsGroupBox.Name = ResourceStrings.azrd(19961);
            this.optionsGroupBox.Size = new System.Drawing.Size(410, 120);
            this.optionsGroupBox.TabIndex = 4;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = ResourceStrings.azrd(19943);
            // calculationTypeLabel
            this.calculationTypeLabel.AutoSize = true;
            this.calculationTypeLabel.Location = new System.Drawing.Point(57, 41);
            this.calculationTypeLabel.Name = ResourceStrings.azrd(19923);
            this.calculationTypeLabel.Size = new System.Drawing.Size(86, 13);
            this.calculationTypeLabel.TabIndex = 2;
            this.calculationTypeLabel.Text = ResourceStrings.azrd(19912);
            // phModeLabel
            this.phModeLabel.AutoSize = true;
            this.phModeLabel.Location = new System.Drawing.Point(57, 68);
            this.phModeLabel.Name = ResourceStrings.azrd(19515);
            this.phModeLabel.Size = new System.Drawing.Size(76, 13);
            this.phModeLabel.TabIndex = 3;
            this.phModeLabel.Text = ResourceStrings.azrd(19504);
            // calculationTypeComboBox
            this.calculationTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.calculationTypeComboBox.FormattingEnabled = true;
            this.calculationTypeComboBox.Items.AddRange(new object[] { ResourceStrings.azrd(19489), ResourceStrings.azrd(19460) });
            this.calculationTypeComboBox.Location = new System.Drawing.Point(170, 33);
            this.calculationTypeComboBox.Name = ResourceStrings.azrd(19556);
            this.calculationTypeComboBox.Size = new System.Drawing.Size(192, 21);
            this.calculationTypeComboBox.TabIndex = 0;
            this.calculationTypeComboBox.SelectedIndexChanged += new EventHandler(this.CalculationTypeChanged);
            // phModeComboBox
            this.phModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.phModeComboBox.FormattingEnabled = true;
            this.phModeComboBox.Items.AddRange(new object[] { ResourceStrings.azrd(19545), ResourceStrings.azrd(19532) });
            this.phModeComboBox.Location = new System.Drawing.Point(170, 65);
            this.phModeComboBox.Name = ResourceStrings.azrd(19527);
            this.phModeComboBox.Size = new System.Drawing.Size(192, 21);
            this.phModeComboBox.TabIndex = 1;
            this.phModeComboBox.SelectedIndexChanged += new EventHandler(this.PhModeChanged);
            // conditionsGroupBox
            this.conditionsGroupBox.Controls.Add(this.temperatureTextBox);
            this.conditionsGroupBox.Controls.Add(this.co2TextBox);
            this.conditionsGroupBox.Controls.Add(this.pressureTextBox);
            this.conditionsGroupBox.Dock = DockStyle.Fill;
            this.conditionsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.conditionsGroupBox.Name = ResourceStrings.azrd(19640);
            this.conditionsGroupBox.Size = new System.Drawing.Size(458, 120);
            this.conditionsGroupBox.TabIndex = 5;
            this.conditionsGroupBox.TabStop = false;
            this.conditionsGroupBox.Text = ResourceStrings.azrd(19630);
            // temperatureTextBox
            this.temperatureTextBox.AllowNegative = false;
            this.temperatureTextBox.AutoSize = true;
            this.temperatureTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.temperatureTextBox.BackColor = Color.Transparent;
            this.temperatureTextBox.IsReadOnlyText = false;
            this.temperatureTextBox.LabelCaption = ResourceStrings.azrd(19619);
            this.temperatureTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.temperatureTextBox.LabelWithUnitID = true;
            this.temperatureTextBox.Location = new System.Drawing.Point(3, 46);
            this.temperatureTextBox.Name = ResourceStrings.azrd(19596);
            this.temperatureTextBox.NumberOfFraction = 3.4E+38;
            this.temperatureTextBox.NumberOfInteger = -1;
            this.temperatureTextBox.Size = new System.Drawing.Size(413, 35);
            this.temperatureTextBox.TabIndex = 1;
            this.temperatureTextBox.TextBoxValue = "";
            this.temperatureTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double;
            // co2TextBox
            this.co2TextBox.AllowNegative = false;
            this.co2TextBox.AutoSize = true;
            this.co2TextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.co2TextBox.BackColor = Color.Transparent;
            this.co2TextBox.IsReadOnlyText = false;
            this.co2TextBox.LabelCaption = ResourceStrings.azrd(19589);
            this.co2TextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.co2TextBox.LabelWithUnitID = true;
            this.co2TextBox.Location = new System.Drawing.Point(3, 78);
            this.co2TextBox.Name = ResourceStrings.azrd(19710);
            this.co2TextBox.NumberOfFraction = 3.4E+38;
            this.co2TextBox.NumberOfInteger = -1;
            this.co2TextBox.Size = new System.Drawing.Size(413, 35);
            this.co2TextBox.TabIndex = 2;
            this.co2TextBox.TextBoxValue = "";
            this.co2TextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double;
            // pressureTextBox
            this.pressureTextBox.AllowNegative = false;
            this.pressureTextBox.AutoSize = true;
            this.pressureTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pressureTextBox.BackColor = Color.Transparent;
            this.pressureTextBox.IsReadOnlyText = false;
            this.pressureTextBox.LabelCaption = ResourceStrings.azrd(19815);
            this.pressureTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.pressureTextBox.LabelWithUnitID = true;
            this.pressureTextBox.Location = new System.Drawing.Point(3, 14);
            this.pressureTextBox.Name = ResourceStrings.azrd(19700);
            this.pressureTextBox.NumberOfFraction = 3.4E+38;
            this.pressureTextBox.NumberOfInteger = -1;
            this.pressureTextBox.Size = new System.Drawing.Size(413, 35);
            this.pressureTextBox.TabIndex = 0;
            this.pressureTextBox.TextBoxValue = "";
            this.pressureTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double;
            // middleSplitContainer
            this.middleSplitContainer.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right);
            this.middleSplitContainer.Location = new System.Drawing.Point(12, 136);
            this.middleSplitContainer.MinimumSize = new System.Drawing.Size(868, 211);
            this.middleSplitContainer.Name = ResourceStrings.azrd(19693);
            this.middleSplitContainer.Panel1.Controls.Add(this.designGroupBox);
            this.middleSplitContainer.Panel2.Controls.Add(this.fluidGroupBox);
            this.middleSplitContainer.Size = new System.Drawing.Size(872, 211);
            this.middleSplitContainer.SplitterDistance = 409;
            this.middleSplitContainer.TabIndex = 1;
            // designGroupBox
            this.designGroupBox.Controls.Add(this.phTextBox);
            this.designGroupBox.Controls.Add(this.allowanceTextBox);
            this.designGroupBox.Controls.Add(this.inhibitedRateTextBox);
            this.designGroupBox.Controls.Add(this.availabilityTextBox);
            this.designGroupBox.Controls.Add(this.diameterTextBox);
            this.designGroupBox.Controls.Add(this.lifeTextBox);
            this.designGroupBox.Dock = DockStyle.Fill;
            this.designGroupBox.Location = new System.Drawing.Point(0, 0);
            this.designGroupBox.Name = ResourceStrings.azrd(19677);
            this.designGroupBox.Size = new System.Drawing.Size(409, 211);
            this.designGroupBox.TabIndex = 5;
            this.designGroupBox.TabStop = false;
            this.designGroupBox.Text = ResourceStrings.azrd(19659);
            // phTextBox
            this.phTextBox.AllowNegative = false;
            this.phTextBox.AutoSize = true;
            this.phTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.phTextBox.BackColor = Color.Transparent;
            this.phTextBox.IsReadOnlyText = false;
            this.phTextBox.LabelCaption = ResourceStrings.azrd(20282);
            this.phTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.phTextBox.LabelWithUnitID = true;
            this.phTextBox.Location = new System.Drawing.Point(3, 174);
            this.phTextBox.Name = ResourceStrings.azrd(20278);
            this.phTextBox.NumberOfFraction = 3.4E+38;
            this.phTextBox.NumberOfInteger = -1;
            this.phTextBox.Size = new System.Drawing.Size(413, 35);
            this.phTextBox.TabIndex = 6;
            this.phTextBox.TextBoxValue = "";
            this.phTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // allowanceTextBox
            this.allowanceTextBox.AllowNegative = false;
            this.allowanceTextBox.AutoSize = true;
            this.allowanceTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.allowanceTextBox.BackColor = Color.Transparent;
            this.allowanceTextBox.IsReadOnlyText = false;
            this.allowanceTextBox.LabelCaption = ResourceStrings.azrd(20268);
            this.allowanceTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.allowanceTextBox.LabelWithUnitID = true;
            this.allowanceTextBox.Location = new System.Drawing.Point(3, 142);
            this.allowanceTextBox.Name = ResourceStrings.azrd(20251);
            this.allowanceTextBox.NumberOfFraction = 3.4E+38;
            this.allowanceTextBox.NumberOfInteger = -1;
            this.allowanceTextBox.Size = new System.Drawing.Size(413, 35);
            this.allowanceTextBox.TabIndex = 5;
            this.allowanceTextBox.TextBoxValue = "";
            this.allowanceTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // inhibitedRateTextBox
            this.inhibitedRateTextBox.AllowNegative = false;
            this.inhibitedRateTextBox.AutoSize = true;
            this.inhibitedRateTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.inhibitedRateTextBox.BackColor = Color.Transparent;
            this.inhibitedRateTextBox.IsReadOnlyText = false;
            this.inhibitedRateTextBox.LabelCaption = ResourceStrings.azrd(20242);
            this.inhibitedRateTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.inhibitedRateTextBox.LabelWithUnitID = true;
            this.inhibitedRateTextBox.Location = new System.Drawing.Point(3, 14);
            this.inhibitedRateTextBox.Name = ResourceStrings.azrd(20226);
            this.inhibitedRateTextBox.NumberOfFraction = 3.4E+38;
            this.inhibitedRateTextBox.NumberOfInteger = -1;
            this.inhibitedRateTextBox.Size = new System.Drawing.Size(413, 35);
            this.inhibitedRateTextBox.TabIndex = 4;
            this.inhibitedRateTextBox.TextBoxValue = "";
            this.inhibitedRateTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // availabilityTextBox
            this.availabilityTextBox.AllowNegative = false;
            this.availabilityTextBox.AutoSize = true;
            this.availabilityTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.availabilityTextBox.BackColor = Color.Transparent;
            this.availabilityTextBox.IsReadOnlyText = false;
            this.availabilityTextBox.LabelCaption = ResourceStrings.azrd(20346);
            this.availabilityTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.availabilityTextBox.LabelWithUnitID = true;
            this.availabilityTextBox.Location = new System.Drawing.Point(3, 110);
            this.availabilityTextBox.Name = ResourceStrings.azrd(20322);
            this.availabilityTextBox.NumberOfFraction = 3.4E+38;
            this.availabilityTextBox.NumberOfInteger = -1;
            this.availabilityTextBox.Size = new System.Drawing.Size(413, 35);
            this.availabilityTextBox.TabIndex = 2;
            this.availabilityTextBox.TextBoxValue = "";
            this.availabilityTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // diameterTextBox
            this.diameterTextBox.AllowNegative = false;
            this.diameterTextBox.AutoSize = true;
            this.diameterTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.diameterTextBox.BackColor = Color.Transparent;
            this.diameterTextBox.IsReadOnlyText = false;
            this.diameterTextBox.LabelCaption = ResourceStrings.azrd(20314);
            this.diameterTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.diameterTextBox.LabelWithUnitID = true;
            this.diameterTextBox.Location = new System.Drawing.Point(3, 46);
            this.diameterTextBox.Name = ResourceStrings.azrd(20299);
            this.diameterTextBox.NumberOfFraction = 3.4E+38;
            this.diameterTextBox.NumberOfInteger = -1;
            this.diameterTextBox.Size = new System.Drawing.Size(413, 35);
            this.diameterTextBox.TabIndex = 3;
            this.diameterTextBox.TextBoxValue = "";
            this.diameterTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // lifeTextBox
            this.lifeTextBox.AllowNegative = false;
            this.lifeTextBox.AutoSize = true;
            this.lifeTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.lifeTextBox.BackColor = Color.Transparent;
            this.lifeTextBox.IsReadOnlyText = false;
            this.lifeTextBox.LabelCaption = ResourceStrings.azrd(20291);
            this.lifeTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.lifeTextBox.LabelWithUnitID = true;
            this.lifeTextBox.Location = new System.Drawing.Point(3, 78);
            this.lifeTextBox.Name = ResourceStrings.azrd(20406);
            this.lifeTextBox.NumberOfFraction = 3.4E+38;
            this.lifeTextBox.NumberOfInteger = -1;
            this.lifeTextBox.Size = new System.Drawing.Size(413, 35);
            this.lifeTextBox.TabIndex = 1;
            this.lifeTextBox.TextBoxValue = "";
            this.lifeTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // fluidGroupBox
            this.fluidGroupBox.Controls.Add(this.liquidVelocityTextBox);
            this.fluidGroupBox.Controls.Add(this.gasViscosityTextBox);
            this.fluidGroupBox.Controls.Add(this.gasVelocityTextBox);
            this.fluidGroupBox.Controls.Add(this.liquidViscosityTextBox);
            this.fluidGroupBox.Controls.Add(this.liquidDensityTextBox);
            this.fluidGroupBox.Controls.Add(this.gasDensityTextBox);
            this.fluidGroupBox.Dock = DockStyle.Fill;
            this.fluidGroupBox.Location = new System.Drawing.Point(0, 0);
            this.fluidGroupBox.Name = ResourceStrings.azrd(20398);
            this.fluidGroupBox.Size = new System.Drawing.Size(459, 211);
            this.fluidGroupBox.TabIndex = 7;
            this.fluidGroupBox.TabStop = false;
            this.fluidGroupBox.Text = ResourceStrings.azrd(20376);
            // liquidVelocityTextBox
            this.liquidVelocityTextBox.AllowNegative = false;
            this.liquidVelocityTextBox.AutoSize = true;
            this.liquidVelocityTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.liquidVelocityTextBox.BackColor = Color.Transparent;
            this.liquidVelocityTextBox.IsReadOnlyText = false;
            this.liquidVelocityTextBox.LabelCaption = ResourceStrings.azrd(20363);
            this.liquidVelocityTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.liquidVelocityTextBox.LabelWithUnitID = true;
            this.liquidVelocityTextBox.Location = new System.Drawing.Point(3, 14);
            this.liquidVelocityTextBox.Name = ResourceStrings.azrd(20358);
            this.liquidVelocityTextBox.NumberOfFraction = 3.4E+38;
            this.liquidVelocityTextBox.NumberOfInteger = -1;
            this.liquidVelocityTextBox.Size = new System.Drawing.Size(413, 35);
            this.liquidVelocityTextBox.TabIndex = 6;
            this.liquidVelocityTextBox.TextBoxValue = "";
            this.liquidVelocityTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // gasViscosityTextBox
            this.gasViscosityTextBox.AllowNegative = false;
            this.gasViscosityTextBox.AutoSize = true;
            this.gasViscosityTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gasViscosityTextBox.BackColor = Color.Transparent;
            this.gasViscosityTextBox.IsReadOnlyText = false;
            this.gasViscosityTextBox.LabelCaption = ResourceStrings.azrd(20476);
            this.gasViscosityTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.gasViscosityTextBox.LabelWithUnitID = true;
            this.gasViscosityTextBox.Location = new System.Drawing.Point(3, 174);
            this.gasViscosityTextBox.Name = ResourceStrings.azrd(20461);
            this.gasViscosityTextBox.NumberOfFraction = 3.4E+38;
            this.gasViscosityTextBox.NumberOfInteger = -1;
            this.gasViscosityTextBox.Size = new System.Drawing.Size(413, 35);
            this.gasViscosityTextBox.TabIndex = 4;
            this.gasViscosityTextBox.TextBoxValue = "";
            this.gasViscosityTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // gasVelocityTextBox
            this.gasVelocityTextBox.AllowNegative = false;
            this.gasVelocityTextBox.AutoSize = true;
            this.gasVelocityTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gasVelocityTextBox.BackColor = Color.Transparent;
            this.gasVelocityTextBox.IsReadOnlyText = false;
            this.gasVelocityTextBox.LabelCaption = ResourceStrings.azrd(20458);
            this.gasVelocityTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.gasVelocityTextBox.LabelWithUnitID = true;
            this.gasVelocityTextBox.Location = new System.Drawing.Point(3, 46);
            this.gasVelocityTextBox.Name = ResourceStrings.azrd(20449);
            this.gasVelocityTextBox.NumberOfFraction = 3.4E+38;
            this.gasVelocityTextBox.NumberOfInteger = -1;
            this.gasVelocityTextBox.Size = new System.Drawing.Size(413, 35);
            this.gasVelocityTextBox.TabIndex = 5;
            this.gasVelocityTextBox.TextBoxValue = "";
            this.gasVelocityTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // liquidViscosityTextBox
            this.liquidViscosityTextBox.AllowNegative = false;
            this.liquidViscosityTextBox.AutoSize = true;
            this.liquidViscosityTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.liquidViscosityTextBox.BackColor = Color.Transparent;
            this.liquidViscosityTextBox.IsReadOnlyText = false;
            this.liquidViscosityTextBox.LabelCaption = ResourceStrings.azrd(20447);
            this.liquidViscosityTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.liquidViscosityTextBox.LabelWithUnitID = true;
            this.liquidViscosityTextBox.Location = new System.Drawing.Point(3, 142);
            this.liquidViscosityTextBox.Name = ResourceStrings.azrd(20425);
            this.liquidViscosityTextBox.NumberOfFraction = 3.4E+38;
            this.liquidViscosityTextBox.NumberOfInteger = -1;
            this.liquidViscosityTextBox.Size = new System.Drawing.Size(413, 35);
            this.liquidViscosityTextBox.TabIndex = 2;
            this.liquidViscosityTextBox.TextBoxValue = "";
            this.liquidViscosityTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // liquidDensityTextBox
            this.liquidDensityTextBox.AllowNegative = false;
            this.liquidDensityTextBox.AutoSize = true;
            this.liquidDensityTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.liquidDensityTextBox.BackColor = Color.Transparent;
            this.liquidDensityTextBox.IsReadOnlyText = false;
            this.liquidDensityTextBox.LabelCaption = ResourceStrings.azrd(20417);
            this.liquidDensityTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.liquidDensityTextBox.LabelWithUnitID = true;
            this.liquidDensityTextBox.Location = new System.Drawing.Point(3, 78);
            this.liquidDensityTextBox.Name = ResourceStrings.azrd(20017);
            this.liquidDensityTextBox.NumberOfFraction = 3.4E+38;
            this.liquidDensityTextBox.NumberOfInteger = -1;
            this.liquidDensityTextBox.Size = new System.Drawing.Size(413, 35);
            this.liquidDensityTextBox.TabIndex = 1;
            this.liquidDensityTextBox.TextBoxValue = "";
            this.liquidDensityTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // gasDensityTextBox
            this.gasDensityTextBox.AllowNegative = false;
            this.gasDensityTextBox.AutoSize = true;
            this.gasDensityTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gasDensityTextBox.BackColor = Color.Transparent;
            this.gasDensityTextBox.IsReadOnlyText = false;
            this.gasDensityTextBox.LabelCaption = ResourceStrings.azrd(20014);
            this.gasDensityTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.gasDensityTextBox.LabelWithUnitID = true;
            this.gasDensityTextBox.Location = new System.Drawing.Point(3, 110);
            this.gasDensityTextBox.Name = ResourceStrings.azrd(19997);
            this.gasDensityTextBox.NumberOfFraction = 3.4E+38;
            this.gasDensityTextBox.NumberOfInteger = -1;
            this.gasDensityTextBox.Size = new System.Drawing.Size(413, 35);
            this.gasDensityTextBox.TabIndex = 3;
            this.gasDensityTextBox.TextBoxValue = "";
            this.gasDensityTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // resultsGroupBox
            this.resultsGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right);
            this.resultsGroupBox.Controls.Add(this.availabilityResultTextBox);
            this.resultsGroupBox.Controls.Add(this.corrosionLevelTextBox);
            this.resultsGroupBox.Controls.Add(this.uninhibitedRateTextBox);
            this.resultsGroupBox.Controls.Add(this.corrosionRateTextBox);
            this.resultsGroupBox.Controls.Add(this.phResultTextBox);
            this.resultsGroupBox.Controls.Add(this.allowanceResultTextBox);
            this.resultsGroupBox.Location = new System.Drawing.Point(12, 353);
            this.resultsGroupBox.MinimumSize = new System.Drawing.Size(868, 120);
            this.resultsGroupBox.Name = ResourceStrings.azrd(19994);
            this.resultsGroupBox.Size = new System.Drawing.Size(872, 120);
            this.resultsGroupBox.TabIndex = 9;
            this.resultsGroupBox.TabStop = false;
            this.resultsGroupBox.Text = ResourceStrings.azrd(19983);
            // availabilityResultTextBox
            this.availabilityResultTextBox.AllowNegative = false;
            this.availabilityResultTextBox.AutoSize = true;
            this.availabilityResultTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.availabilityResultTextBox.BackColor = Color.Transparent;
            this.availabilityResultTextBox.IsReadOnlyText = true;
            this.availabilityResultTextBox.LabelCaption = ResourceStrings.azrd(19975);
            this.availabilityResultTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.availabilityResultTextBox.LabelWithUnitID = true;
            this.availabilityResultTextBox.Location = new System.Drawing.Point(416, 78);
            this.availabilityResultTextBox.Name = ResourceStrings.azrd(20078);
            this.availabilityResultTextBox.NumberOfFraction = 3.4E+38;
            this.availabilityResultTextBox.NumberOfInteger = -1;
            this.availabilityResultTextBox.Size = new System.Drawing.Size(413, 35);
            this.availabilityResultTextBox.TabIndex = 8;
            this.availabilityResultTextBox.TextBoxValue = "";
            this.availabilityResultTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double;
            // corrosionLevelTextBox
            this.corrosionLevelTextBox.AllowNegative = false;
            this.corrosionLevelTextBox.AutoSize = true;
            this.corrosionLevelTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.corrosionLevelTextBox.BackColor = Color.Transparent;
            this.corrosionLevelTextBox.IsReadOnlyText = true;
            this.corrosionLevelTextBox.LabelCaption = ResourceStrings.azrd(20070);
            this.corrosionLevelTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.corrosionLevelTextBox.LabelWithUnitID = true;
            this.corrosionLevelTextBox.Location = new System.Drawing.Point(415, 46);
            this.corrosionLevelTextBox.Name = ResourceStrings.azrd(20049);
            this.corrosionLevelTextBox.NumberOfFraction = 3.4E+38;
            this.corrosionLevelTextBox.NumberOfInteger = -1;
            this.corrosionLevelTextBox.Size = new System.Drawing.Size(413, 35);
            this.corrosionLevelTextBox.TabIndex = 7;
            this.corrosionLevelTextBox.TextBoxValue = "";
            this.corrosionLevelTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Integer;
            // uninhibitedRateTextBox
            this.uninhibitedRateTextBox.AllowNegative = false;
            this.uninhibitedRateTextBox.AutoSize = true;
            this.uninhibitedRateTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.uninhibitedRateTextBox.BackColor = Color.Transparent;
            this.uninhibitedRateTextBox.IsReadOnlyText = true;
            this.uninhibitedRateTextBox.LabelCaption = ResourceStrings.azrd(20047);
            this.uninhibitedRateTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.uninhibitedRateTextBox.LabelWithUnitID = true;
            this.uninhibitedRateTextBox.Location = new System.Drawing.Point(416, 14);
            this.uninhibitedRateTextBox.Name = ResourceStrings.azrd(20153);
            this.uninhibitedRateTextBox.NumberOfFraction = 3.4E+38;
            this.uninhibitedRateTextBox.NumberOfInteger = -1;
            this.uninhibitedRateTextBox.Size = new System.Drawing.Size(413, 35);
            this.uninhibitedRateTextBox.TabIndex = 6;
            this.uninhibitedRateTextBox.TextBoxValue = "";
            this.uninhibitedRateTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double;
            // corrosionRateTextBox
            this.corrosionRateTextBox.AllowNegative = false;
            this.corrosionRateTextBox.AutoSize = true;
            this.corrosionRateTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.corrosionRateTextBox.BackColor = Color.Transparent;
            this.corrosionRateTextBox.IsReadOnlyText = true;
            this.corrosionRateTextBox.LabelCaption = ResourceStrings.azrd(20146);
            this.corrosionRateTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.corrosionRateTextBox.LabelWithUnitID = true;
            this.corrosionRateTextBox.Location = new System.Drawing.Point(3, 14);
            this.corrosionRateTextBox.Name = ResourceStrings.azrd(20131);
            this.corrosionRateTextBox.NumberOfFraction = 3.4E+38;
            this.corrosionRateTextBox.NumberOfInteger = -1;
            this.corrosionRateTextBox.Size = new System.Drawing.Size(413, 35);
            this.corrosionRateTextBox.TabIndex = 5;
            this.corrosionRateTextBox.TextBoxValue = "";
            this.corrosionRateTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double;
            // phResultTextBox
            this.phResultTextBox.AllowNegative = false;
            this.phResultTextBox.AutoSize = true;
            this.phResultTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.phResultTextBox.BackColor = Color.Transparent;
            this.phResultTextBox.IsReadOnlyText = true;
            this.phResultTextBox.LabelCaption = ResourceStrings.azrd(20122);
            this.phResultTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.phResultTextBox.LabelWithUnitID = true;
            this.phResultTextBox.Location = new System.Drawing.Point(3, 46);
            this.phResultTextBox.Name = ResourceStrings.azrd(20107);
            this.phResultTextBox.NumberOfFraction = 3.4E+38;
            this.phResultTextBox.NumberOfInteger = -1;
            this.phResultTextBox.Size = new System.Drawing.Size(413, 35);
            this.phResultTextBox.TabIndex = 4;
            this.phResultTextBox.TextBoxValue = "";
            this.phResultTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double;
            // allowanceResultTextBox
            this.allowanceResultTextBox.AllowNegative = false;
            this.allowanceResultTextBox.AutoSize = true;
            this.allowanceResultTextBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.allowanceResultTextBox.BackColor = Color.Transparent;
            this.allowanceResultTextBox.IsReadOnlyText = true;
            this.allowanceResultTextBox.LabelCaption = ResourceStrings.azrd(20268);
            this.allowanceResultTextBox.LabelUnit = ResourceStrings.azrd(19607);
            this.allowanceResultTextBox.LabelWithUnitID = true;
            this.allowanceResultTextBox.Location = new System.Drawing.Point(3, 78);
            this.allowanceResultTextBox.Name = ResourceStrings.azrd(20099);
            this.allowanceResultTextBox.NumberOfFraction = 3.4E+38;
            this.allowanceResultTextBox.NumberOfInteger = -1;
            this.allowanceResultTextBox.Size = new System.Drawing.Size(413, 35);
            this.allowanceResultTextBox.TabIndex = 3;
            this.allowanceResultTextBox.TextBoxValue = "";
            this.allowanceResultTextBox.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double;
            // helpButton
            this.helpButton.Anchor = (AnchorStyles.Bottom 
                        | AnchorStyles.Right);
            this.helpButton.Location = new System.Drawing.Point(767, 482);
            this.helpButton.Name = ResourceStrings.azrd(20213);
            this.helpButton.Size = new System.Drawing.Size(115, 23);
            this.helpButton.TabIndex = 3;
            this.helpButton.Text = ResourceStrings.azrd(20210);
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new EventHandler(this.HelpButtonClick);
            // cancelButton
            this.cancelButton.Anchor = (AnchorStyles.Bottom 
                        | AnchorStyles.Right);
            this.cancelButton.Location = new System.Drawing.Point(646, 482);
            this.cancelButton.Name = ResourceStrings.azrd(20201);
            this.cancelButton.Size = new System.Drawing.Size(115, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = ResourceStrings.azrd(20193);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.CancelButtonClick);
            // okButton
            this.okButton.Anchor = (AnchorStyles.Bottom 
                        | AnchorStyles.Right);
            this.okButton.Location = new System.Drawing.Point(527, 482);
            this.okButton.Name = ResourceStrings.azrd(20190);
            this.okButton.Size = new System.Drawing.Size(115, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = ResourceStrings.azrd(20180);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            // calculateButton
            this.calculateButton.Anchor = (AnchorStyles.Bottom 
                        | AnchorStyles.Right);
            this.calculateButton.Location = new System.Drawing.Point(406, 482);
            this.calculateButton.Name = ResourceStrings.azrd(20177);
            this.calculateButton.Size = new System.Drawing.Size(115, 23);
            this.calculateButton.TabIndex = 0;
            this.calculateButton.Text = ResourceStrings.azrd(20174);
            this.calculateButton.UseVisualStyleBackColor = true;
            this.calculateButton.Click += new EventHandler(this.CalculateButtonClick);
            // mainPanel
            this.mainPanel.AutoScroll = true;
            this.mainPanel.Controls.Add(this.resultsGroupBox);
            this.mainPanel.Controls.Add(this.topSplitContainer);
            this.mainPanel.Controls.Add(this.middleSplitContainer);
            this.mainPanel.Dock = DockStyle.Top;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = ResourceStrings.azrd(20160);
            this.mainPanel.Size = new System.Drawing.Size(894, 480);
            this.mainPanel.TabIndex = 10;
            // CorrosionCalculatorForm
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(894, 513);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.calculateButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.azrd(16697));
            this.MinimumSize = new System.Drawing.Size(500, 551);
            this.Name = ResourceStrings.azrd(16690);
            this.Text = ResourceStrings.azrd(16666);
            this.topSplitContainer.Panel1.ResumeLayout(false);
            this.topSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.topSplitContainer).EndInit();
            this.topSplitContainer.ResumeLayout(false);
            this.optionsGroupBox.ResumeLayout(false);
            this.optionsGroupBox.PerformLayout();
            this.conditionsGroupBox.ResumeLayout(false);
            this.conditionsGroupBox.PerformLayout();
            this.middleSplitContainer.Panel1.ResumeLayout(false);
            this.middleSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.middleSplitContainer).EndInit();
            this.middleSplitContainer.ResumeLayout(false);
            this.designGroupBox.ResumeLayout(false);
            this.designGroupBox.PerformLayout();
            this.fluidGroupBox.ResumeLayout(false);
            this.fluidGroupBox.PerformLayout();
            this.resultsGroupBox.ResumeLayout(false);
            this.resultsGroupBox.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public CorrosionCalculatorForm(Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator.CorrosionCalculator _calculator)
        {
            this.InitializeComponent();
            this.calculator = _calculator;
            this.Load();
            this.Refresh();
        }

        protected new void Load()
        {
            Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator.CorrosionInput input = this.calculator.CorrosionIn;
            this.phModeComboBox.SelectedIndex = input.PHMODE;
            this.calculationTypeComboBox.SelectedIndex = input.CALCTYPE;
            this.co2TextBox.LoadUnitComponents(15585u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.co2TextBox.SetValue(input.CO2);
            this.temperatureTextBox.LoadUnitComponents(15584u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.temperatureTextBox.SetValue(input.TMP);
            this.pressureTextBox.LoadUnitComponents(15583u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.pressureTextBox.SetValue(input.PRS);
            this.inhibitedRateTextBox.LoadUnitComponents(15586u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.inhibitedRateTextBox.SetValue(input.INHRATE);
            this.diameterTextBox.LoadUnitComponents(15576u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.diameterTextBox.SetValue(input.DIAM);
            this.availabilityTextBox.LoadUnitComponents(15573u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.availabilityTextBox.SetValue(input.AVAIL);
            this.lifeTextBox.LoadUnitComponents(15572u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.lifeTextBox.SetValue(input.LIFE);
            this.liquidVelocityTextBox.LoadUnitComponents(15577u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.liquidVelocityTextBox.SetValue(input.VSL);
            this.gasVelocityTextBox.LoadUnitComponents(15578u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.gasVelocityTextBox.SetValue(input.VSG);
            this.gasViscosityTextBox.LoadUnitComponents(15582u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.gasViscosityTextBox.SetValue(input.MUG);
            this.liquidViscosityTextBox.LoadUnitComponents(15581u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.liquidViscosityTextBox.SetValue(input.MUL);
            this.gasDensityTextBox.LoadUnitComponents(15580u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.gasDensityTextBox.SetValue(input.RHOG);
            this.liquidDensityTextBox.LoadUnitComponents(15579u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.liquidDensityTextBox.SetValue(input.RHOL);
            this.phTextBox.LoadUnitComponents(15575u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.phTextBox.SetValue(input.PH);
            this.allowanceTextBox.LoadUnitComponents(15574u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.allowanceTextBox.SetValue(input.ALLOW);
            this.availabilityResultTextBox.LoadUnitComponents(15573u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.availabilityResultTextBox.SetValue(input.AVAIL);
            this.allowanceResultTextBox.LoadUnitComponents(15574u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.allowanceResultTextBox.SetValue(input.ALLOW);
            this.phResultTextBox.LoadUnitComponents(15575u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.phResultTextBox.SetValue(input.PH);
            this.phModeComboBox.SelectedIndex = input.PHMODE;
            this.calculationTypeComboBox.SelectedIndex = input.CALCTYPE;
            Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator.CorrosionOutput output = this.calculator.CorrosionOut;
            this.corrosionRateTextBox.LoadUnitComponents(15588u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.corrosionRateTextBox.SetValue(output.CRSRATE);
            this.corrosionLevelTextBox.LoadUnitComponents(15589u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.corrosionLevelTextBox.SetValue(output.CRSLVL);
            this.uninhibitedRateTextBox.LoadUnitComponents(15587u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator._callBackHandle, ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Double, false, true);
            this.uninhibitedRateTextBox.SetValue(output.UNHRATE);
        }

        protected void Save()
        {
            Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator.CorrosionInput input = this.calculator.CorrosionIn;
            input.LIFE = this.lifeTextBox.GetInternalValue();
            input.AVAIL = this.availabilityTextBox.GetInternalValue();
            input.ALLOW = this.allowanceTextBox.GetInternalValue();
            input.PH = this.phTextBox.GetInternalValue();
            input.DIAM = this.diameterTextBox.GetInternalValue();
            input.VSL = this.liquidVelocityTextBox.GetInternalValue();
            input.VSG = this.gasVelocityTextBox.GetInternalValue();
            input.RHOL = this.liquidDensityTextBox.GetInternalValue();
            input.RHOG = this.gasDensityTextBox.GetInternalValue();
            input.MUL = this.liquidViscosityTextBox.GetInternalValue();
            input.MUG = this.gasViscosityTextBox.GetInternalValue();
            input.PRS = this.pressureTextBox.GetInternalValue();
            input.TMP = this.temperatureTextBox.GetInternalValue();
            input.CO2 = this.co2TextBox.GetInternalValue();
            input.INHRATE = this.inhibitedRateTextBox.GetInternalValue();
        }


        // Methods
        private void OkButtonClick(object sender, EventArgs e)
        {
            this.Save();
            this.Close();
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void HelpButtonClick(object sender, EventArgs e)
        {
            int topicId = Module1.CalculatorHelpTopic;
            Help.ShowHelp(this, ResourceStrings.azrd(16766), HelpNavigator.TopicId, topicId.ToString());
        }

        private void CalculationTypeChanged(object sender, EventArgs e)
        {
            Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator.CorrosionInput input = this.calculator.CorrosionIn;
            input.CALCTYPE = this.calculationTypeComboBox.SelectedIndex;
            this.allowanceTextBox.Visible = true;
            this.allowanceResultTextBox.Visible = true;
            this.availabilityResultTextBox.Visible = true;
            this.availabilityTextBox.Visible = true;
            if (input.CALCTYPE == 0)
            {
                this.allowanceTextBox.Visible = false;
                this.availabilityResultTextBox.Visible = false;
            }
            else
            {
                this.allowanceResultTextBox.Visible = false;
                this.availabilityTextBox.Visible = false;
            }
            if (this.Visible)
            {
                this.Save();
            }
            this.Load();
        }

        private void PhModeChanged(object sender, EventArgs e)
        {
            Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator.CorrosionInput input = this.calculator.CorrosionIn;
            input.PHMODE = this.phModeComboBox.SelectedIndex;
            this.phTextBox.Visible = true;
            this.phResultTextBox.Visible = true;
            if (input.PHMODE != 0)
            {
                this.phResultTextBox.Visible = false;
            }
            else
            {
                this.phTextBox.Visible = false;
            }
            if (this.Visible)
            {
                this.Save();
            }
            this.Load();
        }
    }
}
