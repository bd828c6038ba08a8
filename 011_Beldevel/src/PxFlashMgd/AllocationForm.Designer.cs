namespace PxFlashMgd
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Beldevel.BRIDEVIK.ResolveObj;
	using ResolveObjMgdCtrls;

	public class AllocationForm : Form
	{
		private object objToEdit;

		private Label label1;

		private GroupBox GroupBox1;

		private Button cancelButton;

		private Button okButton;

		private Button helpButton;

		private IContainer components;

		private ComboBoxOS cbBasis;

		private TextBoxExUnit utxRate;

		private HelpProvider helpProvider;

		public AllocationForm(object obj)
		{
			bool constructed = false;
			try
			{
				this.objToEdit = obj;
				this.InitializeComponent();
				this.DataShow();
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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

		private void DataShow()
		{
			CompositionAllocation compositionAllocation = (CompositionAllocation)this.objToEdit;
			this.cbBasis.LoadControlData(12110u, (uint)compositionAllocation.ContextId, compositionAllocation.resolveCallback, compositionAllocation.resolveHandle);
			this.cbBasis.SelectedIndex = compositionAllocation.Basis;
			int unitId = this.getUnitID(compositionAllocation.Basis);
			double value;
			switch (compositionAllocation.Basis)
			{
			case 0:
				value = compositionAllocation.MassRate;
				break;
			case 1:
				value = compositionAllocation.MoleRate;
				break;
			case 2:
				value = compositionAllocation.OilRate;
				break;
			case 3:
				value = compositionAllocation.GasRate;
				break;
			default:
				return;
			}
			this.utxRate.LoadUnitComponents((uint)unitId, (uint)compositionAllocation.ContextId, ref compositionAllocation.unitSystem, compositionAllocation.resolveCallback, compositionAllocation.resolveHandle, TextBoxExUnit.TextBoxType.Double, false, true);
			this.utxRate.SetValue(value);
		}

		private void DataGet()
		{
			CompositionAllocation compositionAllocation = (CompositionAllocation)this.objToEdit;
			compositionAllocation.Basis = this.cbBasis.SelectedIndex;
			double currRate = this.utxRate.GetInternalValue();
			switch (compositionAllocation.Basis)
			{
			case 0:
				compositionAllocation.MassRate = currRate;
				break;
			case 1:
				compositionAllocation.MoleRate = currRate;
				break;
			case 2:
				compositionAllocation.OilRate = currRate;
				break;
			case 3:
				compositionAllocation.GasRate = currRate;
				break;
			}
		}

		private int getUnitID(int basis)
		{
			switch (basis)
			{
			case 0:
				return 12100;
			case 1:
				return 12101;
			case 2:
				return 12102;
			case 3:
				return 12103;
			default:
				return 0;
			}
		}

		private void InitializeComponent()
		{
			object[] items = new object[]
			{
				"Mass",
				"Mole",
				"Oil",
				"Gas"
			};
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AllocationForm));
			this.label1 = new Label();
			this.GroupBox1 = new GroupBox();
			this.utxRate = new TextBoxExUnit();
			this.cbBasis = new ComboBoxOS();
			this.cancelButton = new Button();
			this.okButton = new Button();
			this.helpButton = new Button();
			this.helpProvider = new HelpProvider();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(4, 26);
			this.label1.Margin = new Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(86, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Rate && Basis:";
			this.GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.GroupBox1.Controls.Add(this.utxRate);
			this.GroupBox1.Controls.Add(this.cbBasis);
			this.GroupBox1.Controls.Add(this.label1);
			this.GroupBox1.Location = new Point(9, 7);
			this.GroupBox1.Margin = new Padding(2, 2, 2, 2);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Padding = new Padding(2, 2, 2, 2);
			this.GroupBox1.Size = new Size(331, 100);
			this.GroupBox1.TabIndex = 5;
			this.GroupBox1.TabStop = false;
			this.utxRate.AllowNegative = false;
			this.utxRate.AutoSize = true;
			this.utxRate.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.utxRate.BackColor = Color.Transparent;
			this.utxRate.LabelCaption = "Rate:";
			this.utxRate.LabelUnit = " [ ]";
			this.utxRate.Location = new Point(5, 58);
			this.utxRate.Margin = new Padding(2, 2, 2, 2);
			this.utxRate.Name = "utxRate";
			this.utxRate.NumberOfFraction = 0.0;
			this.utxRate.NumberOfInteger = 0;
			this.utxRate.Size = new Size(413, 35);
			this.utxRate.TabIndex = 9;
			this.utxRate.TextBoxValue = "";
			this.utxRate.Type = TextBoxExUnit.TextBoxType.Integer;
			this.cbBasis.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbBasis.FormattingEnabled = true;
			this.cbBasis.Items.AddRange(items);
			this.cbBasis.Location = new Point(110, 24);
			this.cbBasis.Margin = new Padding(2, 2, 2, 2);
			this.cbBasis.Name = "cbBasis";
			this.cbBasis.Size = new Size(149, 21);
			this.cbBasis.TabIndex = 8;
			this.cbBasis.SelectedIndexChanged += new EventHandler(this.cbBasis_SelectedIndexChanged);
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.cancelButton.DialogResult = DialogResult.OK;
			this.cancelButton.Location = new Point(54, 123);
			this.cancelButton.Margin = new Padding(2, 2, 2, 2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(70, 24);
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "OK";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			this.okButton.Anchor = AnchorStyles.Bottom;
			this.okButton.DialogResult = DialogResult.Cancel;
			this.okButton.Location = new Point(139, 123);
			this.okButton.Margin = new Padding(2, 2, 2, 2);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(70, 24);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "Cancel";
			this.okButton.UseVisualStyleBackColor = true;
			this.helpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.helpButton.Location = new Point(225, 123);
			this.helpButton.Margin = new Padding(2, 2, 2, 2);
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new Size(70, 24);
			this.helpButton.TabIndex = 8;
			this.helpButton.Text = "Help";
			this.helpButton.UseVisualStyleBackColor = true;
			this.helpButton.Click += new EventHandler(this.helpButton_Click);
			this.helpProvider.HelpNamespace = ResourceStrings.GetString(40679);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(349, 161);
			base.Controls.Add(this.helpButton);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.cancelButton);
			base.Controls.Add(this.GroupBox1);
			this.helpProvider.SetHelpKeyword(this, "Resolve_Compositional_Input_Composition_Dialog.htm");
			this.helpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Margin = new Padding(2, 2, 2, 2);
			base.Name = "AllocationForm";
			this.helpProvider.SetShowHelp(this, true);
			this.Text = "Allocation";
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		private void cbBasis_SelectedIndexChanged(object sender, EventArgs e)
		{
			int basis = this.cbBasis.SelectedIndex;
			this.utxRate.SetNewID((uint)this.getUnitID(basis));
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.DataGet();
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			int hid = Module1.AllocationFormHelpId;
			Help.ShowHelp(this, this.helpProvider.HelpNamespace, HelpNavigator.TopicId, hid.ToString());
		}
	}
}
