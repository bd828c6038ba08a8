/*
 * A Windows Forms dialog that hosts a ScriptEditor filling its client area. The constructor builds
 * the controls and then loads the given code definition and assemblies into the editor. If either
 * step throws, the form disposes itself before the exception leaves the constructor. Disposal
 * releases the components container and then the base form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PxSimpleScripting;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace PxWorkflow
{
	public class WrkScriptForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private PxSimpleScripting.ScriptEditor scriptEditor;

        private System.ComponentModel.Container components;

		public WrkScriptForm(Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition codeDef, Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies codeAssemblies)
		{
			// bOK becomes true only after LoadScript succeeds. The finally then disposes a
			// half-built form while the exception still propagates to the caller.
			bool bOK = false;
			try
			{
				//
				// Required for Windows Form Designer support
				//
                InitializeComponent();

                scriptEditor.LoadScript(codeDef, codeAssemblies);
				bOK = true;
			}
			finally
			{
				if (!bOK)
					Dispose();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool disposing)
		{
			// On the explicit path, base.Dispose(true) sits in a finally, so base cleanup runs
			// even if InternalDispose throws. The finalizer path skips the managed container.
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		private void InternalDispose()
		{
			// InitializeComponent never assigns components, so it may still be null here.
			if (this.components != null)
				this.components.Dispose();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.scriptEditor = new PxSimpleScripting.ScriptEditor();
            this.SuspendLayout();
            // 
            // scriptEditor
            // 
            this.scriptEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptEditor.Location = new System.Drawing.Point(0, 0);
            this.scriptEditor.Name = "scriptEditor";
            this.scriptEditor.Size = new System.Drawing.Size(905, 843);
            this.scriptEditor.TabIndex = 0;
            // 
            // WrkScriptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(905, 843);
            this.Controls.Add(this.scriptEditor);
            this.Name = "WrkScriptForm";
            this.ShowIcon = false;
            this.Text = "Edit script";
            this.ResumeLayout(false);

		}
		#endregion

	} // class End
}// namespace End
