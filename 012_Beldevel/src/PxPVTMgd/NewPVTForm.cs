/*
 * A dialog that lets the user pick a context and reports it as a PxBOPVTContext. The constructor
 * stores the callback, handle and context number, builds the controls, then has the combo box load
 * its data through the callback. If any step throws, the partly built form is disposed. ctx keeps
 * its default value until OK is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;
using ResolveObjMgdCtrls;

namespace PxPVTMgd {
    public class NewPVTForm : Form {
        private ComboBoxOS comboBoxOS1;

        private GroupBox groupBox1;

        private Button btnOK;

        private Button btnCancel;

        private Container components;

        public PxBOPVTContext ctx;
        public ResolveCB ResolveCallback;
        public IntPtr handle;

        public int contextID;

        public NewPVTForm(ResolveCB _cbObj, IntPtr _handle, int _context) {
            var constructed = false;
            try {
                ResolveCallback = _cbObj;
                handle = _handle;
                contextID = _context;
                InitializeComponent();
                comboBoxOS1.LoadControlData(13200, (uint) contextID, ResolveCallback, handle);
                // Index 0 needs at least one item after loading; on an empty list the setter
                // throws and the finally block disposes the form.
                comboBoxOS1.SelectedIndex = 0;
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
            comboBoxOS1 = new ComboBoxOS();
            groupBox1 = new GroupBox();
            btnOK = new Button();
            btnCancel = new Button();
            groupBox1.SuspendLayout();
            SuspendLayout();
            comboBoxOS1.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left |
                                                 AnchorStyles.Right);
            comboBoxOS1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxOS1.FormattingEnabled = true;
            comboBoxOS1.Items.AddRange(new object[] {"PVT Setup", "Watson Characterization", "Generic PVT Model"}
            );
            comboBoxOS1.Location = new Point(59, 39);
            comboBoxOS1.Name = "comboBoxOS1";
            comboBoxOS1.Size = new Size(208, 24);
            comboBoxOS1.TabIndex = 0;
            groupBox1.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left |
                                               AnchorStyles.Right);
            groupBox1.Controls.Add(comboBoxOS1);
            groupBox1.Location = new Point(14, 13);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(324, 96);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Choose one of the following contexts:";
            btnOK.Anchor = (AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Left);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(50, 126);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(104, 26);
            btnOK.TabIndex = 2;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            btnCancel.Anchor = (AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Right);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(191, 126);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(104, 26);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(349, 170);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOK);
            this.Controls.Add(groupBox1);
            this.Name = "NewPVTForm";
            this.Text = "PVT Setup";
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void btnOK_Click(object _sender, EventArgs _evtArgs) {
            // The index maps straight to the enum, so index 1 becomes enum value 1, and the list
            // order must match the enum's numbering.
            ctx = (PxBOPVTContext) comboBoxOS1.SelectedIndex;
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
