/*
 * Lets the user edit and run an LNG plant resolve object through a working copy rather than the
 * live object. The constructor builds the controls, clones the object once in initFromRslvObj and
 * sets up ctrlLNGPlant_ from that clone. Execute validates the control, writes its inputs into the
 * clone, runs LNGPlant.Calculate on the clone and loads the results back through the control.
 * Closing with OK writes the inputs to the clone and then copies the clone into the live object;
 * any other close discards the edits. The clone is disposed when the form closes and again in
 * Dispose(true).
 */
using System;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using PVTPPlantForms;

namespace PVTPResolveObjects
{
    public class LNGPlantForm
        : System.Windows.Forms.Form
    {
        /// <summary>
        /// The live object passed in; it is only used when it is an LNGPlant, otherwise the
        /// controls stay unpopulated.
        /// </summary>
        private object rslvObj_;
        /// <summary>
        /// Holds the clone (the working copy) that all edits and calculations go to, not the
        /// original; it is created once in initFromRslvObj.
        /// </summary>
        private object originalDataObject_;
        /// <summary>
        /// When false, the OK button stays disabled and CopyDataToResolveObject returns at once, so
        /// the live object is never changed.
        /// </summary>
        private bool editable_;
        private string helpUrl_;
        /// <summary>
        /// Delegate to OnUserControlChange that is handed to the control's rate text box
        /// subscription.
        /// </summary>
        private RateTextBoxChangedDelegate rateTextBoxSubscriber_;
        private PVTPPlantForms.LNGPlantCtrl ctrlLNGPlant_;
        private System.Windows.Forms.TableLayoutPanel panelBottomButtons_;
        private System.Windows.Forms.CheckBox chkSolveOnExecute_;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnOK_;
        private System.Windows.Forms.Button btnCancel_;
        private System.Windows.Forms.Button btnBrowsePRP_;
        private System.Windows.Forms.Button btnSave_;
        private System.Windows.Forms.Button btnHelp_;
        private bool lngExportOnOK_;
        private System.Windows.Forms.TableLayoutPanel panelMain_;
        private System.ComponentModel.Container components = null;

        public LNGPlantForm(object dataObject, bool editable)
        {
            rslvObj_ = dataObject;
            originalDataObject_ = null;
            editable_ = editable;

            helpUrl_ = StringTable.aior(22993);

            lngExportOnOK_ = false;
            // If designer setup or population throws, the partly built form is disposed and the
            // exception is rethrown to the caller.
            try
            {
                // This call is required by the Windows Form Designer.
                InitializeComponent();

                // initial GUI setup
                rateTextBoxSubscriber_ = new RateTextBoxChangedDelegate(OnUserControlChange);
                // Subscribes before the controls are populated, so rate changes made during
                // population also reach OnUserControlChange.
                ctrlLNGPlant_.SubscribeToRateTextBox(rateTextBoxSubscriber_);

                // Populate input/output controls
                initFromRslvObj();
            }
            catch
            {
                // Calls the base Form disposal directly, so this class's override, which disposes
                // the clone, is not run on this path.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On the finalizer path only the base Form disposal runs; the managed clone is not
            // touched.
            if (disposing == false)
            {
                base.Dispose(disposing);
            }
            else
            {
                try
                {
                    // The clone may be IDisposable; it is released here together with the form.
                    IDisposable disposableCopy = originalDataObject_ as IDisposable;
                    if (disposableCopy != null) disposableCopy.Dispose();
                    if (components != null) components.Dispose();
                }
                finally { base.Dispose(disposing); }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LNGPlantForm));
            this.panelMain_ = new System.Windows.Forms.TableLayoutPanel();
            this.ctrlLNGPlant_ = new PVTPPlantForms.LNGPlantCtrl();
            this.panelBottomButtons_ = new System.Windows.Forms.TableLayoutPanel();
            this.chkSolveOnExecute_ = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK_ = new System.Windows.Forms.Button();
            this.btnCancel_ = new System.Windows.Forms.Button();
            this.btnBrowsePRP_ = new System.Windows.Forms.Button();
            this.btnSave_ = new System.Windows.Forms.Button();
            this.btnHelp_ = new System.Windows.Forms.Button();
            this.panelMain_.SuspendLayout();
            this.panelBottomButtons_.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain_
            // 
            this.panelMain_.ColumnCount = 1;
            this.panelMain_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelMain_.Controls.Add(this.ctrlLNGPlant_, 0, 0);
            this.panelMain_.Controls.Add(this.panelBottomButtons_, 0, 1);
            this.panelMain_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain_.Location = new System.Drawing.Point(0, 0);
            this.panelMain_.Name = "panelMain_";
            this.panelMain_.RowCount = 2;
            this.panelMain_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelMain_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.panelMain_.Size = new System.Drawing.Size(830, 543);
            this.panelMain_.TabIndex = 0;
            // 
            // ctrlLNGPlant_
            // 
            this.ctrlLNGPlant_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlLNGPlant_.Location = new System.Drawing.Point(3, 3);
            this.ctrlLNGPlant_.Name = "ctrlLNGPlant_";
            this.ctrlLNGPlant_.SignificantFigures = 6;
            this.ctrlLNGPlant_.Size = new System.Drawing.Size(824, 507);
            this.ctrlLNGPlant_.TabIndex = 1;
            this.ctrlLNGPlant_.InputsChanged += new System.EventHandler(this.OnUserControlChange);
            // 
            // panelBottomButtons_
            // 
            this.panelBottomButtons_.ColumnCount = 2;
            this.panelBottomButtons_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelBottomButtons_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelBottomButtons_.Controls.Add(this.chkSolveOnExecute_, 0, 0);
            this.panelBottomButtons_.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.panelBottomButtons_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottomButtons_.Location = new System.Drawing.Point(0, 513);
            this.panelBottomButtons_.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottomButtons_.Name = "panelBottomButtons_";
            this.panelBottomButtons_.RowCount = 1;
            this.panelBottomButtons_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelBottomButtons_.Size = new System.Drawing.Size(830, 30);
            this.panelBottomButtons_.TabIndex = 4;
            // 
            // chkSolveOnExecute_
            // 
            this.chkSolveOnExecute_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.chkSolveOnExecute_.AutoSize = true;
            this.chkSolveOnExecute_.Location = new System.Drawing.Point(3, 3);
            this.chkSolveOnExecute_.Name = "chkSolveOnExecute_";
            this.chkSolveOnExecute_.Size = new System.Drawing.Size(231, 24);
            this.chkSolveOnExecute_.TabIndex = 5;
            this.chkSolveOnExecute_.Text = "Automatically Resolve on Execute";
            this.chkSolveOnExecute_.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnOK_);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel_);
            this.flowLayoutPanel1.Controls.Add(this.btnBrowsePRP_);
            this.flowLayoutPanel1.Controls.Add(this.btnSave_);
            this.flowLayoutPanel1.Controls.Add(this.btnHelp_);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(237, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(593, 30);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // btnOK_
            // 
            this.btnOK_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK_.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK_.Location = new System.Drawing.Point(515, 3);
            this.btnOK_.Name = "btnOK_";
            this.btnOK_.Size = new System.Drawing.Size(75, 23);
            this.btnOK_.TabIndex = 0;
            this.btnOK_.Text = "OK";
            this.btnOK_.UseVisualStyleBackColor = true;
            // 
            // btnCancel_
            // 
            this.btnCancel_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel_.Location = new System.Drawing.Point(434, 3);
            this.btnCancel_.Name = "btnCancel_";
            this.btnCancel_.Size = new System.Drawing.Size(75, 23);
            this.btnCancel_.TabIndex = 0;
            this.btnCancel_.Text = "Cancel";
            this.btnCancel_.UseVisualStyleBackColor = true;
            // 
            // btnBrowsePRP_
            // 
            this.btnBrowsePRP_.Location = new System.Drawing.Point(353, 3);
            this.btnBrowsePRP_.Name = "btnBrowsePRP_";
            this.btnBrowsePRP_.Size = new System.Drawing.Size(75, 23);
            this.btnBrowsePRP_.TabIndex = 2;
            this.btnBrowsePRP_.Text = "Browse PRP";
            this.btnBrowsePRP_.UseVisualStyleBackColor = true;
            this.btnBrowsePRP_.Click += new System.EventHandler(this.OnBrowsePRP);
            // 
            // btnSave_
            // 
            this.btnSave_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave_.Location = new System.Drawing.Point(272, 3);
            this.btnSave_.Name = "btnSave_";
            this.btnSave_.Size = new System.Drawing.Size(75, 23);
            this.btnSave_.TabIndex = 1;
            this.btnSave_.Text = "Execute";
            this.btnSave_.UseVisualStyleBackColor = true;
            this.btnSave_.Click += new System.EventHandler(this.OnClickSave);
            // 
            // btnHelp_
            // 
            this.btnHelp_.Location = new System.Drawing.Point(191, 3);
            this.btnHelp_.Name = "btnHelp_";
            this.btnHelp_.Size = new System.Drawing.Size(75, 23);
            this.btnHelp_.TabIndex = 3;
            this.btnHelp_.Text = "Help";
            this.btnHelp_.UseVisualStyleBackColor = true;
            this.btnHelp_.Click += new System.EventHandler(this.OnClickHelp);
            // 
            // LNGPlantForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 543);
            this.Controls.Add(this.panelMain_);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LNGPlantForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LNG Plant Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnAttemptClose);
            this.panelMain_.ResumeLayout(false);
            this.panelBottomButtons_.ResumeLayout(false);
            this.panelBottomButtons_.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Initialize the input/output controls based on the resolve object.
        /// </summary>
        private void initFromRslvObj()
        {
            // This function is used for initialization only, we want to work on a copy in case the user
            // decides to Cancel.  Instead of having 1 function to copy the data and an override to then
            // initialize the controls, I decided to combine them into one function to avoid the additional
            // class inheritence, which would be necessitated by a data copy function type in RslvDataObj.
            LNGPlant rslvObjPPP = rslvObj_ as LNGPlant;
            // With a non-LNGPlant object nothing is cloned, so the later handlers that test
            // originalDataObject_ do nothing.
            if (rslvObjPPP != null)
            {
                // Cloning only when the field is null keeps a single working copy, so a repeated
                // call does not throw away edits already made.
                if (originalDataObject_ == null)
                    originalDataObject_ = rslvObjPPP.Clone(); // Only clone once
                LNGPlant taskCopyPPP = originalDataObject_ as LNGPlant;
                if (taskCopyPPP != null)
                {
                    // Ports are copied from the live object every time, so the clone reflects its
                    // current connections.
                    rslvObjPPP.CopyPortsTo(taskCopyPPP);
                    // A clone without components (count zero or less) is filled from the
                    // composition connected to it.
                    if (taskCopyPPP.Settings.InputComposition.NumComponents <= 0)
                        taskCopyPPP.LoadComposition(taskCopyPPP.getConnectedComposition(), true);

                    ctrlLNGPlant_.Setup(taskCopyPPP.unitSystem, taskCopyPPP);

                    // SolveOnExecute is an int flag; any value above zero ticks the box, and
                    // writeDataToResolveObj stores it back as 1 or 0.
                    chkSolveOnExecute_.Checked = taskCopyPPP.SolveOnExecute > 0;
                }
            }
        }

        /// <summary>
        /// Place output data back in resolve object
        /// </summary>
        private void LoadResultsToRslvObj()
        {
            // Works on the clone, which holds the output of the last successful Calculate.
            LNGPlant taskCopyPPP = originalDataObject_ as LNGPlant;
            if (taskCopyPPP != null)
            {
                ctrlLNGPlant_.LoadResults(taskCopyPPP);
            }
        }

        /// <summary>
        /// Write the input data to the copy of the resolve object.
        /// </summary>
        private void writeDataToResolveObj()
        {
            LNGPlant taskCopyPPP = originalDataObject_ as LNGPlant;
            if (taskCopyPPP != null)
            {
                ctrlLNGPlant_.writeData(taskCopyPPP);

                // Checked becomes 1 and unchecked becomes 0, matching the > 0 test used when
                // loading.
                taskCopyPPP.SolveOnExecute = (chkSolveOnExecute_.Checked == true) ? 1 : 0;
            }
        }

        /// <summary>
        /// Commit any changes to the copy of the Resolve object to the actual Resolve object.  Also commit
        /// changes made to the main resolve object as well (e.g. Advanced settings tab).
        /// </summary>
        private void CopyDataToResolveObject()
        {
            // Read-only forms never write, neither to the clone nor to the live object.
            if (!editable_)
                return;

            // Copy control contents to functional copy of resolve object
            writeDataToResolveObj();

            // If successful, commit the result to the original resolve object
            LNGPlant rslvObjPPP = rslvObj_ as LNGPlant;
            LNGPlant taskCopyPPP = originalDataObject_ as LNGPlant;
            // Both objects must be LNGPlant; the whole clone, ports included, is then copied into
            // the live object.
            if (rslvObjPPP != null && taskCopyPPP != null)
            {
                // Any data not stored on the wizard wages should be copied here.  Wizard data should be copied in
                //  their copy-back function calls, e.g. the StaticFlow call in RslvFlowWizardStaticFlow.cs
                taskCopyPPP.CopyDataTo(rslvObjPPP);
            }
        }

        /// <summary>
        /// This function is called when one of the 'change' events is triggered.
        /// </summary>
        private void ChangeOnAllInput()
        {
        }

        /// <summary>
        /// This function validates the inputs based on their own character.
        /// </summary>
        private bool ValidateData(WrkResolveInterfaceValidationEntries errEntryMain)
        {
            bool bInputsOK = true;

            // Check input controls...
            if (ctrlLNGPlant_.ValidateInputs(errEntryMain) == false)
                bInputsOK = false;

            return bInputsOK;
        }

        /// <summary>
        /// OK button is pressed
        /// </summary>
        private void OnAttemptClose(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // DialogResult is OK only when btnOK_ closed the form; Cancel, the title bar close and
            // Esc leave other results, so those edits are dropped.
            if (DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // If OK button is clicked, transfer all data back to original resolve object
                CopyDataToResolveObject();
            }
            else
            {
                ChangeOnAllInput();
            }

            // Clean up the copy of the resolve object
            IDisposable disposable = originalDataObject_ as IDisposable;
            // Runs on every close, after the commit that still needs the clone.
            if (disposable != null) disposable.Dispose();
        }

        /// <summary>
        /// Validate the inputs, run the LNG plant calculation and load the results.
        /// </summary>
        private void OnClickSave(object sender, EventArgs e)
        {
            // Execute needs the working copy; without one the click does nothing.
            if (originalDataObject_ is LNGPlant taskCopy)
            {
                // A composition with at least one component is required; a null or empty
                // composition shows an error instead of validating.
                if (taskCopy.Settings.InputComposition != null && taskCopy.Settings.InputComposition.NumComponents > 0)
                {
                    string strErrors;
                    WrkResolveInterfaceValidationEntries errEntries = new WrkResolveInterfaceValidationEntries();
                    if (ctrlLNGPlant_.ValidateInputs(errEntries) == false)
                    {
                        // Output all messages
                        strErrors = "";
                        // Each message goes on its own line, e.g. entries "A" and "B" give
                        // "A\r\nB\r\n" under the heading line.
                        foreach (WrkResolveInterfaceValidationEntry curEntry in errEntries)
                        {
                            strErrors += curEntry.msg + "\r\n";
                        }
                        System.Windows.Forms.MessageBox.Show(this,
                            "At least one error was found in your data - please correct the problem and try again.\r\n"
                            + strErrors,
                            "Validation Error",
                            System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        // Inputs go into the clone first, so Calculate uses what is on screen
                        // while the live object stays unchanged until OK.
                        writeDataToResolveObj();
                        try
                        {
                            // A non-OK result code shows the object's ErrorString, or a generic
                            // text when that string is empty, and returns without loading results.
                            if (LNGPlant.Calculate(taskCopy, null) != LNGPlant.ResultCode.CALCULATE_OK)
                            {
                                strErrors = taskCopy.ErrorString;
                                if (strErrors == string.Empty)
                                    strErrors = "An unspecified error occurred during LNG Plant calculations.";
                                System.Windows.Forms.MessageBox.Show(this,
                                    strErrors,
                                    "Error",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the calculation are reported the same way, and stale
                            // results are left in the control.
                            System.Windows.Forms.MessageBox.Show(this, ex.Message,
                                "Error",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                            return;
                        }

                        // Reached only after CALCULATE_OK; results are pushed to the control and
                        // the form is repainted.
                        LoadResultsToRslvObj();
                        Invalidate();
                        // Shows a string-table message after a successful run.
                        System.Windows.Forms.MessageBox.Show(this,
                            StringTable.aior(23471),
                            "Error",
                            System.Windows.Forms.MessageBoxButtons.OK);
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show(this,
                        "This operation requires a composition to be connected.",
                        "Error",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// OnUserControlChange is called when the user input control changes - either due to a rate change or any
        /// other user input.
        /// </summary>
        private void OnUserControlChange(object sender, EventArgs e)
        {
            // Inputs are valid when the user input is valid
            bool bWizardValid = ctrlLNGPlant_.IsValid;

            // Set the execute button
            btnSave_.Enabled = (editable_ ? bWizardValid : bWizardValid);

            // Set the OK button
            btnOK_.Enabled = (editable_ ? bWizardValid : false);
        }

        /// <summary>
        /// This function imports a composition from a PRP file into the copy of the resolve object
        /// and refreshes the input control.
        /// </summary>
        private void OnBrowsePRP(object sender, EventArgs e)
        {
            // Imports only into an existing LNGPlant clone; the live object receives the
            // composition only through OK.
            if ((originalDataObject_ != null) && (originalDataObject_ is LNGPlant))
            {
                string strFilename;
                PxFlashCom newComp;
                System.Windows.Forms.OpenFileDialog openPRPDlg = new System.Windows.Forms.OpenFileDialog();
                openPRPDlg.Filter = "PRP Files (*.prp)|*.prp|All Files (*.*)|*.*";
                // Cancelling the file dialog leaves everything unchanged.
                if (openPRPDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    strFilename = openPRPDlg.FileName;
                    newComp = new PxFlashCom();
                    // Only a PXFLASH_NO_ERROR import is loaded; any other code shows a message and
                    // keeps the current composition.
                    if (PxFlashCom.EOSImportFromPRP(newComp, strFilename) == PxFlashCom.ResultCode.PXFLASH_NO_ERROR)
                    {
                        // Load the composition, and make sure the unit system is set correctly
                        LNGPlant tool = originalDataObject_ as LNGPlant;
                        // Replaces the clone's composition with the imported one.
                        tool.LoadComposition(newComp, true);
                        // Updating is paused around both setup calls so the control does not
                        // refresh between the composition and the full setup.
                        ctrlLNGPlant_.PauseUpdating(true);

                        ctrlLNGPlant_.SetupCompositionInput(tool);

                        ctrlLNGPlant_.Setup(tool.unitSystem, tool);
                        ctrlLNGPlant_.ResumeUpdating(true);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Unable to import PRP file. Please use a valid PRP file/PXCOMP object.");
                    }

                    // The imported object is disposed after loading, whether the import succeeded
                    // or not.
                    if (newComp != null) newComp.Dispose();
                }
            }
        }

        private void OnClickHelp(object sender, EventArgs e)
        {
            // The help topic ID is passed as text with the TopicId navigator, and the help file
            // name comes from the string table.
            int help_topic = Module1.LNGPlantHelpTopicID;
            System.Windows.Forms.Help.ShowHelp(this, StringTable.aior(23357), System.Windows.Forms.HelpNavigator.TopicId, help_topic.ToString());
        }
    }
}
