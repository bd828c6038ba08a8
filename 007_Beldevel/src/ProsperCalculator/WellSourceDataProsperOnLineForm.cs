/*
 * Shows a modal dialog that imports a PROSPER file into the WellSourceProsperOnLine object it is
 * given. The constructor builds the controls and shows that object's current file name. The import
 * button creates a native text parser on the object's native model and reads the file with this
 * window as owner. It then frees the parser and refreshes the label. Help opens Start.htm, at a
 * topic when one is set.
 */
using System;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

namespace ProsperCalculator
{
    public partial class WellSourceDataProsperOnLineForm : System.Windows.Forms.Form
    {
        #region component tree members
        private System.Windows.Forms.GroupBox grpImportExport;
        private System.Windows.Forms.Label labelFilename;
        private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.OpenFileDialog openFileDialogXML;
        private System.Windows.Forms.Button helpButton;
        /// <summary>
        /// Set once in the constructor; it supplies nativeCalc for imports and GetFileName for the
        /// label.
        /// </summary>
        private WellSourceProsperOnLine calcObject;
        private System.Windows.Forms.Button buttonImportFile;
        private System.ComponentModel.Container components = null;
        #endregion

        /// <summary>
        /// Because btnClose has DialogResult.OK, clicking it ends ShowDialog without any handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WellSourceDataProsperOnLineForm));
            this.buttonImportFile = new System.Windows.Forms.Button();
            this.grpImportExport = new System.Windows.Forms.GroupBox();
            this.labelFilename = new System.Windows.Forms.Label();
            this.btnFile = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.openFileDialogXML = new System.Windows.Forms.OpenFileDialog();
            this.helpButton = new System.Windows.Forms.Button();
            this.grpImportExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonImportFile
            // 
            this.buttonImportFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonImportFile.Location = new System.Drawing.Point(20, 37);
            this.buttonImportFile.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonImportFile.Name = "buttonImportFile";
            this.buttonImportFile.Size = new System.Drawing.Size(349, 48);
            this.buttonImportFile.TabIndex = 0;
            this.buttonImportFile.Text = "Click here to import PROSPER file";
            this.buttonImportFile.UseVisualStyleBackColor = true;
            this.buttonImportFile.Click += new System.EventHandler(this.buttonImportFile_Click);
            // 
            // grpImportExport
            // 
            this.grpImportExport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpImportExport.Controls.Add(this.labelFilename);
            this.grpImportExport.Controls.Add(this.buttonImportFile);
            this.grpImportExport.Controls.Add(this.btnFile);
            this.grpImportExport.Location = new System.Drawing.Point(16, 10);
            this.grpImportExport.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpImportExport.Name = "grpImportExport";
            this.grpImportExport.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpImportExport.Size = new System.Drawing.Size(456, 149);
            this.grpImportExport.TabIndex = 1;
            this.grpImportExport.TabStop = false;
            this.grpImportExport.Text = "Input/Output options";
            // 
            // labelFilename
            // 
            this.labelFilename.AutoSize = true;
            this.labelFilename.Location = new System.Drawing.Point(16, 101);
            this.labelFilename.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFilename.Name = "labelFilename";
            this.labelFilename.Size = new System.Drawing.Size(46, 17);
            this.labelFilename.TabIndex = 2;
            this.labelFilename.Text = "label1";
            // 
            // btnFile
            // 
            this.btnFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFile.Image = ((System.Drawing.Image)(resources.GetObject("btnFile.Image")));
            this.btnFile.Location = new System.Drawing.Point(377, 37);
            this.btnFile.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(71, 48);
            this.btnFile.TabIndex = 1;
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(348, 172);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(124, 32);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // openFileDialogXML
            // 
            this.openFileDialogXML.DefaultExt = "PROSPER File";
            this.openFileDialogXML.Filter = "PROSPER Files (*.pro)|*.pro";
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.Location = new System.Drawing.Point(216, 173);
            this.helpButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(124, 32);
            this.helpButton.TabIndex = 3;
            this.helpButton.Text = "&Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // WellSourceDataProsperOnLineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 218);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpImportExport);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "WellSourceDataProsperOnLineForm";
            this.Text = "WellSource-ONLINE parameters";
            this.grpImportExport.ResumeLayout(false);
            this.grpImportExport.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even when disposing components throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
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

        #region Basic DataForm Things
        /// <summary>
        /// constructor
        /// </summary>
        public WellSourceDataProsperOnLineForm(WellSourceProsperOnLine _calcObject)
        {
            // Stays false if InitializeComponent or GetFileName throws; the finally block then
            // disposes the half-built form and the exception still propagates.
            bool fInit = false;
            try
            {
                InitializeComponent();

                calcObject = _calcObject;
                labelFilename.Text = GetFileName();
                fInit = true;
            }
            finally
            {
                if (!fInit)
                {
                    this.Dispose(true);
                }
            }
        }
        #endregion

        #region REGULAR FUNCTIONS
        private unsafe void ImportSourceData()
        {
            // Read the text file and store the data within the WellSource-Online ResolveObj
            NativeDocument* pTxtParser = NativeMethods.MkTxtParser(calcObject.nativeCalc);
            // Reading Handle creates the native window if it does not yet exist.
            IntPtr hWnd = this.Handle;
            NativeMethods.NodalReadTextFile(NativeMethods.GetWindowObject((global::NativeWindow*)hWnd.ToPointer()), pTxtParser, 0, 0L);
            NativeMethods.FreeTxtParser(calcObject.nativeCalc, pTxtParser);
            // update the form
            labelFilename.Text = GetFileName();
        }
        #endregion

        #region REGULAR EVENTS
        //Event calling the ImportSourceData to import data from the file
        private void buttonImportFile_Click(object sender, System.EventArgs e)
        {
            this.ImportSourceData();
        }

        private void btnFile_Click(object sender, System.EventArgs e)
        {
            this.SelectFile();
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            int currentTopicId = Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.OnLineWellSourceHelp.TopicID;
            // A topic ID of 0 opens the start page alone; otherwise the ID is passed as an
            // unsigned decimal string, e.g. 42 becomes "42".
            if (currentTopicId == 0)
                Help.ShowHelp(this, "Start.htm");
            else
            {
                Help.ShowHelp(this, "Start.htm", HelpNavigator.TopicId, ((UInt32)currentTopicId).ToString());
            }

        }
        #endregion
    }
}
