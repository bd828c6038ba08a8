/*
 * Shows a modal dialog for editing one WellSourceProsperFile's path. The text box is filled from
 * FileName when the form is built, the browse button changes only the text box, and the path is
 * written back to the object only by the OK handler, so Cancel or closing leaves the object
 * untouched. Help opens a topic in ResolveHelp.chm.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using PxManagedUtils;

using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;

using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ProsperCalculator
{
	/// <summary>
	/// WellSourceDataProsperFileForm indicates.
	/// </summary>
	public class WellSourceDataProsperFileForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.OpenFileDialog fdGeneral;
		private System.Windows.Forms.Button btnBrowse;
		protected WellSourceProsperFile prosperFile;
		private System.Windows.Forms.TextBox tbFileName;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// disposeForm becomes true only after setup and loading succeed; if any step throws, the
		/// finally block disposes the half-built form before the exception leaves the constructor.
		/// </summary>
		public WellSourceDataProsperFileForm(WellSourceProsperFile _prosperFile)
		{
            
            bool disposeForm = false;
			try
			{
				InitializeComponent();
				prosperFile = _prosperFile;
				Load();
				disposeForm = true;
			}
			finally
			{
				if (!disposeForm) base.Dispose(true);
			}
		}

        
		private void Destroy()
		{
			if (components != null) components.Dispose();
		}
		protected void Load()
		{
			tbFileName.Text = prosperFile.FileName;
		}
		protected void Save()
		{
			prosperFile.FileName = tbFileName.Text;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WellSourceDataProsperFileForm));
			this.tbFileName = new System.Windows.Forms.TextBox();
			this.lblFileName = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.fdGeneral = new System.Windows.Forms.OpenFileDialog();
			this.btnHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			
			// 
			// tbFileName
			// 
			this.tbFileName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbFileName.Location = new System.Drawing.Point(16, 38);
			this.tbFileName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.tbFileName.Name = "tbFileName";
			this.tbFileName.Size = new System.Drawing.Size(659, 22);
			this.tbFileName.TabIndex = 0;
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.Location = new System.Drawing.Point(17, 14);
			this.lblFileName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(69, 17);
			this.lblFileName.TabIndex = 1;
			this.lblFileName.Text = "File name:";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject( "resource.gif")));
			this.btnBrowse.Location = new System.Drawing.Point(684, 38);
			this.btnBrowse.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(65, 26);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(621, 90);
			this.btnOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(128, 32);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(485, 90);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// fdGeneral
			// 
			this.fdGeneral.DefaultExt = "prosp";
			this.fdGeneral.Filter = "PROSPER Files (*.prosp)|*.prosp|All Files (*.*)|*.*";
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnHelp.Location = new System.Drawing.Point(349, 90);
			this.btnHelp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(128, 32);
			this.btnHelp.TabIndex = 5;
			this.btnHelp.Text = "&Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// WellSourceDataProsperFileForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(765, 137);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.tbFileName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("Resource.bmp")));
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "WellSourceDataProsperFileForm";
			this.Text = "Well Source Data";
			this.ResumeLayout(false);
			this.PerformLayout();
            

		}
		#endregion
		/// <summary>
		/// The chosen path goes into the text box only; it reaches the object when OK runs Save.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			if (fdGeneral.ShowDialog() == DialogResult.OK)
			{
				tbFileName.Text = fdGeneral.FileName;
			}
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Save();
		}
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
            Help.ShowHelp(this, "ResolveHelp.chm", HelpNavigator.TopicId, Module1.WellSourceHelpTopic.ToString());
		}
        /// <summary>
        /// Disposes the designer components first and then the base form, with the base call in
        /// finally so it still runs if Destroy throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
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
	}
}
