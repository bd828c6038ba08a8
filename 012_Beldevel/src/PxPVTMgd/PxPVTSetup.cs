/*
 * Edits the brine and dissolved-gas model choices of a PxBOPVT setup and opens the model's own
 * editor. The constructor copies the stored setup indexes into two drop-down lists, and OK writes
 * the selected indexes back; Cancel has no handler. The dissolved-gas list is enabled only while
 * the second brine entry is chosen. Help opens a topic by numeric id from the help provider's
 * namespace.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;

namespace PxPVTMgd {
    public class PxPVTSetup : Form {
        private GroupBox groupBoxPVTModel;

        private ComboBox comboBoxDGModel;

        private Label label1;

        private ComboBox comboBoxBrineModel;

        private Label label2;

        private Button btnEditModel;

        private Button btnOK;

        private Button btnCancel;

        private Button btnHelp;

        private HelpProvider hpHelp;

        private Container components;
        
        private PxBOPVT model;

        private IntPtr parentWindow;

        public PxPVTSetup(IntPtr _wndPar, PxBOPVT _model) {
            var constructed = false;
            try {
                model = _model;
                parentWindow = _wndPar;
                InitializeComponent();
                LoadSetup();
                constructed = true;
            }
            finally {
                if (!constructed) base.Dispose(true);
            }
        }

        private void DisposeComponents() {
            var container = components;
            container?.Dispose();
        }

        private void InitializeComponent() {
            groupBoxPVTModel = new GroupBox();
            comboBoxDGModel = new ComboBox();
            label1 = new Label();
            comboBoxBrineModel = new ComboBox();
            label2 = new Label();
            btnEditModel = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            btnHelp = new Button();
            hpHelp = new HelpProvider();
            groupBoxPVTModel.SuspendLayout();
            SuspendLayout();
            groupBoxPVTModel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            groupBoxPVTModel.Controls.Add(comboBoxDGModel);
            groupBoxPVTModel.Controls.Add(label1);
            groupBoxPVTModel.Controls.Add(comboBoxBrineModel);
            groupBoxPVTModel.Controls.Add(label2);
            groupBoxPVTModel.Location = new Point(12, 12);
            groupBoxPVTModel.Name = "groupBoxPVTModel";
            groupBoxPVTModel.Size = new Size(442, 102);
            groupBoxPVTModel.TabIndex = 0;
            groupBoxPVTModel.TabStop = false;
            groupBoxPVTModel.Text = "PVT Model";
            comboBoxDGModel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            comboBoxDGModel.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDGModel.FormattingEnabled = true;
            comboBoxDGModel.Items.AddRange(new object[] {"BlackOil", "GasCondensate", "VolatileOil"}
            );
            comboBoxDGModel.Location = new Point(153, 59);
            comboBoxDGModel.Name = "comboBoxDGModel";
            comboBoxDGModel.Size = new Size(236, 21);
            comboBoxDGModel.TabIndex = 3;
            label1.AutoSize = true;
            label1.Location = new Point(28, 62);
            label1.Name = "label1";
            label1.Size = new Size(104, 13);
            label1.TabIndex = 2;
            label1.Text = "Dissolved Gas Model";
            comboBoxBrineModel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            comboBoxBrineModel.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxBrineModel.FormattingEnabled = true;
            comboBoxBrineModel.Items.AddRange(new object[] {"Modified Hassan-Mattar", "O'Bryan-Marsden"}
            );
            comboBoxBrineModel.Location = new Point(153, 23);
            comboBoxBrineModel.Name = "comboBoxBrineModel";
            comboBoxBrineModel.Size = new Size(236, 21);
            comboBoxBrineModel.TabIndex = 1;
            comboBoxBrineModel.SelectedIndexChanged += comboBoxBrineModel_SelectedIndexChanged;
            label2.AutoSize = true;
            label2.Location = new Point(28, 26);
            label2.Name = "label2";
            label2.Size = new Size(62, 13);
            label2.TabIndex = 0;
            label2.Text = "Brine Model";
            btnEditModel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            btnEditModel.Location = new Point(137, 133);
            btnEditModel.Name = "btnEditModel";
            btnEditModel.Size = new Size(189, 33);
            btnEditModel.TabIndex = 1;
            btnEditModel.Text = "Edit PVT/Eq of State Model(s)...";
            btnEditModel.UseVisualStyleBackColor = true;
            btnEditModel.Click += btnEditModel_Click;
            btnOK.Anchor = (AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Right);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(162, 202);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(93, 26);
            btnOK.TabIndex = 2;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            btnCancel.Anchor = (AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Right);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(262, 202);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(93, 26);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnHelp.Anchor = (AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Right);
            btnHelp.Location = new Point(361, 202);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(93, 26);
            btnHelp.TabIndex = 4;
            btnHelp.Text = "&Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(466, 240);
            this.Controls.Add(btnHelp);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnEditModel);
            this.Controls.Add(groupBoxPVTModel);
            this.Name = "PxPVTSetup";
            this.Text = "PVT Setup";
            groupBoxPVTModel.ResumeLayout(false);
            groupBoxPVTModel.PerformLayout();
            ResumeLayout(false);
        }

        private void LoadSetup() {
            // The event hookup runs first, so this assignment fires SelectedIndexChanged and sets
            // the dissolved-gas list's enabled state. A stored value outside -1 to 1 makes the
            // setter throw.
            comboBoxBrineModel.SelectedIndex = model.Setup.BrineModel;
            comboBoxDGModel.SelectedIndex = model.setup.DissolvedGasModel;
        }

        private void SaveSetup() {
            model.setup.BrineModel = comboBoxBrineModel.SelectedIndex;
            model.setup.DissolvedGasModel = comboBoxDGModel.SelectedIndex;
        }

        private void EditModel() {
            // The indexes shown in the dialog are not reloaded after the editor returns.
            model.EditPVT(parentWindow);
        }

        private void UpdateControls() {
            // Index 0 and -1 both disable the list; with two brine entries, only index 1 enables
            // it.
            var enabled = comboBoxBrineModel.SelectedIndex > 0;
            comboBoxDGModel.Enabled = enabled;
        }

        private void comboBoxBrineModel_SelectedIndexChanged(object _sender, EventArgs _evtArgs) {
            UpdateControls();
        }

        private void btnEditModel_Click(object _sender, EventArgs _evtArgs) {
            EditModel();
        }

        private void btnOK_Click(object _sender, EventArgs _evtArgs) {
            // A list with no selection stores -1.
            SaveSetup();
        }

        private void btnHelp_Click(object _sender, EventArgs _evtArgs) {
            var topicId = Module1.PvtSetupHelpTopicId;
            // The topic id is passed as its decimal text.
            Help.ShowHelp(this, hpHelp.HelpNamespace, HelpNavigator.TopicId, topicId.ToString());
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool _disposing) {
            if (_disposing)
                try {
                    DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                }
            else base.Dispose(false);
        }
    }
}
