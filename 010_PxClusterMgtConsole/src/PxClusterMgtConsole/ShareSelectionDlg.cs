/*
 * Modal dialog that lets the user type or browse for a folder and hands it back through Path.
 * Browse fills the text box from a folder picker. When the text box validates, its text is copied
 * into Path, and any text that is neither blank nor an existing directory triggers a message and
 * cancels validation. Cancel and Browse bypass validation, so they work even while the text is
 * invalid.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PxClusterMgtConsole {
	public class ShareSelectionDlg : Form 
	{
		/// <summary>
		/// Holds the text seen at the last validation, which may be empty or whitespace. It stays
		/// null if validation never ran.
		/// </summary>
		private string path;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.TextBox pathName;
		private System.Windows.Forms.Label pathLabel;
		private System.Windows.Forms.Button browse;
		private System.Windows.Forms.FolderBrowserDialog browser;
		private System.Windows.Forms.Button cancel;

		public ShareSelectionDlg ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Read by callers after the dialog closes; only the validation handler assigns it.
		/// </summary>
		public string Path {
			get {
				return this.path;
			}
			private set {
				this.path = value;
			}
		}

		/// <summary>
		/// Leaves the text unchanged if the picker is dismissed. A chosen path is checked later,
		/// when the box validates.
		/// </summary>
		private void Browse(object sender, EventArgs e) {
			if (this.browser.ShowDialog () != DialogResult.OK) {
				return;
			}
			this.pathName.Text = this.browser.SelectedPath;
		}

		/// <summary>
		/// Validation fires only when focus leaves the box. OK is first in tab order, so clicking
		/// OK without ever entering the box leaves Path null.
		/// </summary>
		private void PathNameValidating(object sender, System.ComponentModel.CancelEventArgs e) {
			string PathVal = this.pathName.Text;
			// Assigned before the checks, so Path keeps the text even when that text is rejected
			// below.
			this.Path = PathVal;
			// Blank input is accepted, so callers must handle an empty or whitespace Path.
			if (string.IsNullOrWhiteSpace (this.Path))
				return;
			if (Directory.Exists(this.Path))
				return;
			// The format string from the table receives the rejected path as its argument.
			System.Windows.Forms.MessageBox.Show(System.String.Format (EncodedStringTable.GetStringByIndex(17041), this.Path));
			// Cancelling keeps focus in the text box, so the OK click does not take effect while
			// the folder is missing.
			e.Cancel = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Only managed disposal releases the designer container.
			if (disposing) {
				if (this.components != null) {
					this.components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		// Designer generated code - do not maintain
		#region Designer_code
		private void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof(ShareSelectionDlg));
			this.ok = new System.Windows.Forms.Button ();
			this.pathName = new System.Windows.Forms.TextBox ();
			this.pathLabel = new System.Windows.Forms.Label ();
			this.browse = new System.Windows.Forms.Button ();
			this.browser = new System.Windows.Forms.FolderBrowserDialog ();
			this.cancel = new System.Windows.Forms.Button ();
			this.SuspendLayout ();
			// 
			// ok
			// 
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			// With this result set, clicking OK closes the modal dialog and reports OK to the
			// caller.
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point (488, 84);
			this.ok.Name = EncodedStringTable.GetStringByIndex(17019);
			this.ok.Size = new System.Drawing.Size (82, 23);
			this.ok.TabIndex = 0;
			this.ok.Text = EncodedStringTable.GetStringByIndex(17014);
			this.ok.UseVisualStyleBackColor = true;
			// 
			// pathName
			// 
			this.pathName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pathName.Location = new System.Drawing.Point (12, 34);
			this.pathName.Name = EncodedStringTable.GetStringByIndex(17009);
			this.pathName.Size = new System.Drawing.Size (504, 20);
			this.pathName.TabIndex = 1;
			// Connects the folder check that guards OK.
			this.pathName.Validating += new System.ComponentModel.CancelEventHandler (this.PathNameValidating);
			// 
			// pathLabel
			// 
			this.pathLabel.AutoSize = true;
			this.pathLabel.Location = new System.Drawing.Point (15, 16);
			this.pathLabel.Name = EncodedStringTable.GetStringByIndex(23043);
			this.pathLabel.Size = new System.Drawing.Size (70, 13);
			this.pathLabel.TabIndex = 2;
			this.pathLabel.Text = EncodedStringTable.GetStringByIndex(17002);
			// 
			// browse
			// 
			this.browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			// Clicking Browse skips validation, so invalid text in the box does not block opening
			// the picker.
			this.browse.CausesValidation = false;
			// The shared Resources class supplies the button image.
			this.browse.Image = ((System.Drawing.Image)(PxClusterMgtConsole.Properties.Resources.BrowseButtonImage));
			this.browse.Location = new System.Drawing.Point (522, 34);
			this.browse.Name = EncodedStringTable.GetStringByIndex(22792);
			this.browse.Size = new System.Drawing.Size (48, 20);
			this.browse.TabIndex = 3;
			this.browse.UseVisualStyleBackColor = true;
			this.browse.Click += new System.EventHandler (this.Browse);
			// 
			// cancel
			// 
			this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			// Cancel likewise skips validation, so the dialog can be dismissed while the text is
			// invalid.
			this.cancel.CausesValidation = false;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point (400, 84);
			this.cancel.Name = EncodedStringTable.GetStringByIndex(16984);
			this.cancel.Size = new System.Drawing.Size (82, 23);
			this.cancel.TabIndex = 4;
			this.cancel.Text = EncodedStringTable.GetStringByIndex(16976);
			this.cancel.UseVisualStyleBackColor = true;
			// 
			// ShareSelectionDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size (582, 119);
			this.Controls.Add (this.cancel);
			this.Controls.Add (this.browse);
			this.Controls.Add (this.pathLabel);
			this.Controls.Add (this.pathName);
			this.Controls.Add (this.ok);
			// The window icon comes from this form's own resources rather than the shared
			// Resources class.
			this.Icon = ((System.Drawing.Icon)(resources.GetObject (EncodedStringTable.GetStringByIndex(24460))));
			this.Name = EncodedStringTable.GetStringByIndex(16975);
			this.Text = EncodedStringTable.GetStringByIndex(16975);
			this.ResumeLayout (false);
			this.PerformLayout ();

		}
		#endregion
	}
}
