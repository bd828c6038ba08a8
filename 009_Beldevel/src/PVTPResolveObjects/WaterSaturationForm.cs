/*
 * Dialog that edits a WaterSaturation object through a private working copy. The constructor
 * builds the controls, enables OK only when editable, and loads data, disposing itself and
 * rethrowing if any step fails. LoadData clones the caller's object, copies its ports onto the
 * clone and shows the values; calculation runs against the clone and refreshes the boxes. Only
 * OnOk, via ApplyChanges, reads the inputs back and copies the clone into the original, so
 * cancelling leaves the original unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

using PVTPPlantForms;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using ResolveObjMgdCtrls;
using ResolveObjUI;

namespace PVTPResolveObjects {
    public class WaterSaturationForm: Form {
        private object originalData;
        /// <summary>
        /// The clone that inputs and calculations modify; originalData is the caller's object.
        /// </summary>
        private object workingData;
        private FlowLayoutPanel inputPanel = null;
        private FlowLayoutPanel buttonsPanel;
        private TableLayoutPanel mainLayout;
        private bool isEditable;
        private CheckBox disableCheckBox;
        private GroupBox inputGroup = null;
        private TextBoxExUnit temperatureBox;
        private TextBoxExUnit pressureBox;
        private GroupBox outputGroup = null;
        private TextBoxExUnit waterSaturationBox;
        private Button calculateButton = null;
        private Button helpButton = null;
        private Button cancelButton = null;
        private Button okButton = null;
        private System.ComponentModel.Container components;
        public WaterSaturationForm(object dataObject, bool editable)
            : base() {
            originalData = dataObject as object;
            workingData = null;
            isEditable = editable;
            try {
                InitializeComponent();
                okButton.Enabled = isEditable;
                LoadData();
            }
            catch
            {
                // Releases the partly built form before rethrowing, since the caller never
                // receives the instance.
                base.Dispose(true);
                throw;
            }
        }
        private void DisposeResources() {
            IDisposable disposableData = workingData as IDisposable;
            if (disposableData != null) {
                disposableData.Dispose();
            }
            if (components!=null) {
                components.Dispose();
            }
        }
        private void ApplyChanges() {
            // Read-only dialogs never write back; otherwise the boxes are read into the clone
            // first, so the copy into the original includes the latest typed values.
            if (isEditable) {
                ReadInputs();
                (workingData as WaterSaturation).CopyDataTo(originalData as WaterSaturation);
            }
        }
        private void LoadData() {
            WaterSaturation dataObj = originalData as WaterSaturation;
            if (workingData == null) {
                workingData = (object)dataObj.Clone();
            }
            WaterSaturation wsColumn = workingData as WaterSaturation;
            dataObj.CopyPortsTo(wsColumn);
            // Without a connected composition no calculation can run, so its button is disabled
            // from the start.
            if (wsColumn.GetConnectedComposition() == null) {
                calculateButton.Enabled = false;
            }
            disableCheckBox.Checked = wsColumn.SolveOnExecute > 0;
            ShowValues();
        }
        private void ShowValues() {
            WaterSaturation wsColumn = workingData as WaterSaturation;
            // Each box is bound to the clone's unitSystem, passed by reference, before its value
            // is set.
            temperatureBox.LoadUnitComponents(16026u, 0, ref wsColumn.unitSystem, null, new IntPtr(0), TextBoxExUnit.TextBoxType.TYPE_DOUBLE, false,true);
            temperatureBox.SetValue(wsColumn.InputTemperature);
            pressureBox.LoadUnitComponents(16027u, 0, ref wsColumn.unitSystem, null, new IntPtr(0), TextBoxExUnit.TextBoxType.TYPE_DOUBLE, false, true);
            pressureBox.SetValue(wsColumn.InputPressure);
            waterSaturationBox.LoadUnitComponents(16028u, 0, ref wsColumn.unitSystem, null, new IntPtr(0), TextBoxExUnit.TextBoxType.TYPE_DOUBLE, false, true);
            waterSaturationBox.SetValue(wsColumn.OutputWaterSaturation);
        }
        private void ReadInputs() {
            WaterSaturation dataObj = workingData as WaterSaturation;
            dataObj.InputTemperature = temperatureBox.GetInternalValue();
            dataObj.InputPressure = pressureBox.GetInternalValue();
            // Stored as 1 or 0; LoadData maps any positive value back to checked.
            dataObj.SolveOnExecute = disableCheckBox.Checked ? 1 : 0;
        }
        private void InitializeComponent() {
            this.inputGroup = new GroupBox();
            this.inputPanel = new FlowLayoutPanel();
            this.temperatureBox = new TextBoxExUnit();
            this.pressureBox = new TextBoxExUnit();
            this.outputGroup = new GroupBox();
            this.waterSaturationBox = new TextBoxExUnit();
            this.calculateButton = new Button();
            this.helpButton = new Button();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.disableCheckBox = new CheckBox();
            this.buttonsPanel = new FlowLayoutPanel();
            this.mainLayout = new TableLayoutPanel();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaterSaturationForm));
            this.inputGroup.SuspendLayout();
            this.inputPanel.SuspendLayout();
            this.outputGroup.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // _InputParameters
            // 
            this.inputGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.inputGroup.AutoSize = true;
            this.inputGroup.Controls.Add(this.inputPanel);
            this.inputGroup.Location = new Point(3, 3);
            this.inputGroup.Name = "_InputParameters";
            this.inputGroup.Size = new Size(453, 101);
            this.inputGroup.TabIndex = 6;
            this.inputGroup.TabStop = false;
            this.inputGroup.Text = "Input Parameters";
            // 
            // _InputPanel
            // 
            this.inputPanel.AutoSize = true;
            this.inputPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.inputPanel.Controls.Add(this.temperatureBox);
            this.inputPanel.Controls.Add(this.pressureBox);
            this.inputPanel.Dock = DockStyle.Fill;
            this.inputPanel.FlowDirection = FlowDirection.TopDown;
            this.inputPanel.Location = new Point(3, 16);
            this.inputPanel.Name = ".LINETENS.";
            this.inputPanel.Size = new Size(447, 82);
            this.inputPanel.TabIndex = 6;
            this.inputPanel.WrapContents = false;
            // 
            // _WaterTemperature
            // 
            this.temperatureBox.AllowNegative = false;
            this.temperatureBox.AutoSize = true;
            this.temperatureBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.temperatureBox.BackColor = Color.Transparent;
            this.temperatureBox.IsReadOnlyText = false;
            this.temperatureBox.LabelCaption = "Temperature";
            this.temperatureBox.LabelUnit = "";
            this.temperatureBox.LabelWithUnitID = true;
            this.temperatureBox.Location = new Point(3, 3);
            this.temperatureBox.Name = ".TOTALNUM.";
            this.temperatureBox.NumberOfFraction = 3.4E+38;
            this.temperatureBox.NumberOfInteger = -1;
            this.temperatureBox.Size = new Size(413, 35);
            this.temperatureBox.TabIndex = 4;
            this.temperatureBox.TextBoxValue = "";
            this.temperatureBox.Type = TextBoxExUnit.TextBoxType.TYPE_DOUBLE;
            // 
            // _WatrePressure
            // 
            this.pressureBox.AllowNegative = false;
            this.pressureBox.AutoSize = true;
            this.pressureBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pressureBox.BackColor = Color.Transparent;
            this.pressureBox.IsReadOnlyText = false;
            this.pressureBox.LabelCaption = "Pressure";
            this.pressureBox.LabelUnit = "";
            this.pressureBox.LabelWithUnitID = true;
            this.pressureBox.Location = new Point(3, 44);
            this.pressureBox.Name = ".INTELEMT.";
            this.pressureBox.NumberOfFraction = 3.4E+38;
            this.pressureBox.NumberOfInteger = -1;
            this.pressureBox.Size = new Size(413, 35);
            this.pressureBox.TabIndex = 5;
            this.pressureBox.TextBoxValue = "";
            this.pressureBox.Type = TextBoxExUnit.TextBoxType.TYPE_DOUBLE;
            // 
            // _OutputGroup
            // 
            this.outputGroup.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.outputGroup.Controls.Add(this.waterSaturationBox);
            this.outputGroup.Location = new Point(3, 110);
            this.outputGroup.Name = "_OutputGroup";
            this.outputGroup.Size = new Size(453, 60);
            this.outputGroup.TabIndex = 7;
            this.outputGroup.TabStop = false;
            this.outputGroup.Text = "Output Parameters";
            // 
            // _WaterSaturation
            // 
            this.waterSaturationBox.AllowNegative = false;
            this.waterSaturationBox.AutoSize = true;
            this.waterSaturationBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.waterSaturationBox.BackColor = Color.Transparent;
            this.waterSaturationBox.Dock = DockStyle.Fill;
            this.waterSaturationBox.IsReadOnlyText = true;
            this.waterSaturationBox.LabelCaption = "Water Saturation";
            this.waterSaturationBox.LabelUnit = "";
            this.waterSaturationBox.LabelWithUnitID = true;
            this.waterSaturationBox.Location = new Point(3, 16);
            this.waterSaturationBox.Name = "_PHASE";
            this.waterSaturationBox.NumberOfFraction = 3.4E+38;
            this.waterSaturationBox.NumberOfInteger = -1;
            this.waterSaturationBox.Size = new Size(447, 41);
            this.waterSaturationBox.TabIndex = 4;
            this.waterSaturationBox.TextBoxValue = "";
            this.waterSaturationBox.Type = TextBoxExUnit.TextBoxType.TYPE_DOUBLE;
            // 
            // _Help
            // 
            this.calculateButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.calculateButton.AutoSize = true;
            this.calculateButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.calculateButton.Location = new Point(14, 3);
            this.calculateButton.Name = "_IDHELP";
            this.calculateButton.Size = new Size(199, 23);
            this.calculateButton.TabIndex = 11;
            this.calculateButton.Text = "Help";
            this.calculateButton.UseVisualStyleBackColor = true;
            this.calculateButton.Click += new EventHandler(this.OnCalculate);
            // 
            // _Cancel
            // 
            this.helpButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.helpButton.Location = new Point(219, 3);
            this.helpButton.Name = "_CANCEL";
            this.helpButton.Size = new Size(75, 23);
            this.helpButton.TabIndex = 10;
            this.helpButton.Text = "Apply";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new EventHandler(this.OnHelp);
            // 
            // _Cancel
            // 
            this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(300, 3);
            this.cancelButton.Name = "_CANCEL";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // _OK
            // 
            this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(381, 3);
            this.okButton.Name = "_OK";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OnOk);
            // 
            // _DISABLE
            // 
            this.disableCheckBox.AutoSize = true;
            this.disableCheckBox.Dock = DockStyle.Bottom;
            this.disableCheckBox.Location = new Point(3, 193);
            this.disableCheckBox.Name = "_DISABLE";
            this.disableCheckBox.Size = new Size(453, 17);
            this.disableCheckBox.TabIndex = 12;
            this.disableCheckBox.Text = "Disable in Composition List";
            this.disableCheckBox.UseVisualStyleBackColor = true;
            // 
            // _Buttons
            // 
            this.buttonsPanel.AutoSize = true;
            this.buttonsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.helpButton);
            this.buttonsPanel.Controls.Add(this.calculateButton);
            this.buttonsPanel.Dock = DockStyle.Bottom;
            this.buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            this.buttonsPanel.Location = new Point(0, 213);
            this.buttonsPanel.Name = "_Buttons";
            this.buttonsPanel.Size = new Size(459, 29);
            this.buttonsPanel.TabIndex = 13;
            this.buttonsPanel.WrapContents = false;
            // 
            // tableLayoutPanel1
            // 
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mainLayout.Controls.Add(this.inputGroup, 0, 0);
            this.mainLayout.Controls.Add(this.outputGroup, 0, 1);
            this.mainLayout.Controls.Add(this.disableCheckBox, 0, 2);
            this.mainLayout.Dock = DockStyle.Fill;
            this.mainLayout.Location = new Point(0, 0);
            this.mainLayout.Name = "tableLayoutPanel1";
            this.mainLayout.RowCount = 3;
            this.mainLayout.RowStyles.Add(new RowStyle());
            this.mainLayout.RowStyles.Add(new RowStyle());
            this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.mainLayout.Size = new Size(459, 213);
            this.mainLayout.TabIndex = 5;
            // 
            // WaterSaturationForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(459, 242);
            this.Controls.Add(this.mainLayout);
            this.Controls.Add(this.buttonsPanel);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(475, 280);
            this.Name = "WaterSaturationForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Water Saturation";
            this.inputGroup.ResumeLayout(false);
            this.inputGroup.PerformLayout();
            this.inputPanel.ResumeLayout(false);
            this.inputPanel.PerformLayout();
            this.outputGroup.ResumeLayout(false);
            this.outputGroup.PerformLayout();
            this.buttonsPanel.ResumeLayout(false);
            this.buttonsPanel.PerformLayout();
            this.mainLayout.ResumeLayout(false);
            this.mainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private void OnCalculate(object sender, EventArgs e) {
            Exception ex = null;
            WaterSaturation currWS = workingData as WaterSaturation; 
            PxFlashCom comp = currWS.GetConnectedComposition();
            // Needs a connected composition with at least one component; otherwise only an error
            // box is shown and nothing is read or calculated.
            if (comp != null && comp.NumComponents > 0) {
                // Inputs are read first so the calculation uses what is currently typed.
                ReadInputs();
                try {
                    int ret = WaterSaturation.Calculate(currWS, comp);
                    // A nonzero return code means failure: the object's ErrorString is shown, or a
                    // generic message when it is empty, and the boxes are not refreshed.
                    if (ret != 0) {
                        string errStr = currWS.ErrorString;
                        if (errStr == string.Empty) {
                            errStr = "Water Saturation calculation failed.";
                        }
                        MessageBox.Show(this, errStr , "Water Saturation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                catch (Exception calcEx) {
                    ex = calcEx;
                    // Unwraps one level so the message shown is the inner cause.
                    if(ex.InnerException != null)
                    {
                        ex = ex.InnerException;
                    }
                    
                    MessageBox.Show(ex.Message);
                    return;
               }
               ShowValues();
            }
            else {
                MessageBox.Show(this, "The input composition is not defined or has no components.", "Water Saturation", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        private void OnOk(object sender, EventArgs e) {
            ApplyChanges();
        }
        private void OnHelp(object sender, EventArgs e) {
            int helpId = Module1.WaterSaturationHelpTopicID;
            Help.ShowHelp(this, "PVTPHelpFile", HelpNavigator.TopicId, helpId.ToString());
        }
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if(disposing) {
                try {
                    this.DisposeResources();
                }
                finally {
                    // Runs in finally so the base disposal still happens if releasing the working
                    // copy or components throws.
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
