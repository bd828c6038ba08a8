using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using PVTPPlantForms;

namespace PVTPResolveObjects
{
	/// <summary>
	/// A dialog box for editing the phase envelope data properties.
	/// </summary>
	public class PhaseEnvelopeForm : Form
	{
		#region Private fields
		/// <summary>The main phase envelope object</summary>
		private object _dataObject;
		/// <summary>The control panel at the bottom of the dialog box</summary>
		private FlowLayoutPanel panel1;
		/// <summary>The OK button</summary>
		private Button btnOK;
		/// <summary>The cancel button</summary>
		private Button btnCancel;
		/// <summary>Button that starts recalculations</summary>
		private Button btnCalculate;
		/// <summary>Checkbox to determine if the phase envelope should recalculate on execute</summary>
		private CheckBox chkRecalc;
		/// <summary>Flag whether the dialog is editable</summary>
		private bool _editable;
		/// <summary>The main phase envelope editing control</summary>
		private PhaseEnvelopeCtrl peCtrl;
		/// <summary>The designer's component container.</summary>
		private System.ComponentModel.Container components;
		#endregion
		#region Private methods
		/// <summary>Loads the dialog box data from the phase envelope data object</summary>
		/// <exception cref="Exception">Thrown if there is a problem with the dialog data</exception>
		private void LoadData()
		{
			// Any other kind of data object is ignored, leaving the checkbox unchecked and the
			// control not set up.
			PhaseEnvelope pe = _dataObject as PhaseEnvelope;
			if (pe != null)
			{
				// Any positive SolveOnExecute value counts as on, so a stored 2 still shows the
				// box as checked.
				byte recalc = (pe.SolveOnExecute > 0) ? (byte)1 : (byte)0;
				chkRecalc.Checked = (recalc != 0);
				// Setup is given the editable argument passed to the constructor, combined with
				// the object's own isEditable flag.
				if (!peCtrl.Setup((PhaseEnvelopeTemplate)pe, _editable && pe.isEditable))
					throw new Exception(ResObj.GetString(PVTPData.Strings.ERR_FORM_SETUP));
			}
		}
		#endregion
		#region Public methods and Constructors
		/// <summary>Dialog box constructor</summary>
		/// <param name="dataObject">The phase envelope data object</param>
		/// <param name="editable">Flag to indicated whether the dialog allows editing.</param>
		/// <exception cref="Exception">Thrown if there is a problem with the dialog data</exception>
		public PhaseEnvelopeForm(object dataObject, bool editable) : base()
		{
			_dataObject = dataObject;
			_editable = editable;
			// The flag is set only after both setup steps succeed, so a throw from either one
			// disposes the half-built form before the exception reaches the caller.
			bool ctorOk = false;
			try
			{
				InitializeComponent();
				LoadData();
				ctorOk = true;
			}
			finally
			{
				if (!ctorOk)
					 base.Dispose(true);
			}
		}

		#region Windows Form Designer generated code

		/// <summary>Disposes the "this" object</summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.</param>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// Component disposal sits in a try so that base.Dispose still runs if disposing a
			// component throws.
			if (disposing)
			{
				try
				{
					if (components != null)
						components.Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhaseEnvelopeForm));
			this.panel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCalculate = new System.Windows.Forms.Button();
			this.chkRecalc = new System.Windows.Forms.CheckBox();
			this.peCtrl = new PVTPPlantForms.PhaseEnvelopeCtrl();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AutoSize = true;
			this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnCalculate);
			this.panel1.Controls.Add(this.chkRecalc);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.panel1.Location = new System.Drawing.Point(0, 413);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(764, 29);
			this.panel1.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(686, 3);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(605, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCalculate
			// 
			this.btnCalculate.Location = new System.Drawing.Point(524, 3);
			this.btnCalculate.Name = "btnCalculate";
			this.btnCalculate.Size = new System.Drawing.Size(75, 23);
			this.btnCalculate.TabIndex = 6;
			this.btnCalculate.Text = "Calculate";
			this.btnCalculate.UseVisualStyleBackColor = true;
			this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
			// 
			// chkRecalc
			// 
			this.chkRecalc.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.chkRecalc.AutoSize = true;
			this.chkRecalc.Location = new System.Drawing.Point(287, 6);
			this.chkRecalc.Name = "chkRecalc";
			this.chkRecalc.Size = new System.Drawing.Size(231, 17);
			this.chkRecalc.TabIndex = 3;
			this.chkRecalc.Text = "Automatically recalculate if data is changed";
			this.chkRecalc.UseVisualStyleBackColor = true;
			// 
			// peCtrl
			// 
			this.peCtrl.AutoSize = true;
			this.peCtrl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.peCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peCtrl.Location = new System.Drawing.Point(0, 0);
			this.peCtrl.MinimumSize = new System.Drawing.Size(760, 400);
			this.peCtrl.Name = "peCtrl";
			this.peCtrl.SignificantFigures = 6;
			this.peCtrl.Size = new System.Drawing.Size(764, 413);
			this.peCtrl.TabIndex = 0;
			// 
			// PhaseEnvelopeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(764, 442);
			this.Controls.Add(this.peCtrl);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(780, 480);
			this.Name = "PhaseEnvelopeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Phase Envelope Analysis";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion		
		#region Event Handlers
		/// <summary>
		/// OK button click event handler, save user entered data in the phase envelope data object
		/// </summary>
		/// <param name="sender">The event sender</param>
		/// <param name="e">EventArg</param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// The control commits its edits first, then the recalculation choice is written back.
			peCtrl.OnOK();
			PhaseEnvelope pe = _dataObject as PhaseEnvelope;
			// The recalculation flag is stored only when the dialog and the object are editable, so
			// on a read-only envelope the checkbox change is discarded.
			if (pe != null && _editable && pe.isEditable)
				pe.SolveOnExecute = (chkRecalc.Checked) ? (byte)1 : (byte)0;
		}

		/// <summary>Cancel button click event handler</summary>
		/// <param name="sender">The event sender</param>
		/// <param name="e">EventArg</param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
		}

		/// <summary>Recalculate button click event handler</summary>
		/// <param name="sender">The event sender</param>
		/// <param name="e">EventArg</param>
		private void btnCalculate_Click(object sender, EventArgs e)
		{
			// The dialog stays open after Calculate, so recalculating does not commit or cancel
			// anything.
			peCtrl.OnCalculate();
		}
		#endregion
		#endregion
	}
}
