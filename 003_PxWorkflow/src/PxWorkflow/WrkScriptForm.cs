/*
 * A Windows Forms dialog whose only child is a script editor filling the window; the constructor
 * builds the layout and loads the given code definition and assemblies into that editor.
 */
namespace PxWorkflow 
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class WrkScriptForm : System.Windows.Forms.Form
	{
		private PxSimpleScripting.ScriptEditor scriptEditor;
		private System.ComponentModel.Container components;
	
		public WrkScriptForm(Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition codeDef, Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies codeAssemblies)
		{
			// Set only after the editor has loaded the script, so if InitializeComponent or
			// LoadScript throws, the finally block disposes the half-built form before the
			// exception propagates.
			bool bContinue = false;
			try
			{
				InitializeComponent();

				scriptEditor.LoadScript(codeDef, codeAssemblies);

				bContinue = true;

			}
			finally
			{
				if (!bContinue)
				{
					base.Dispose(true);
				}
			}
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
	
		protected override void Dispose ( Boolean disposing )
		{
			if( disposing )
			{
				try 
				{
					if(components != null)
						components.Dispose();
				}
				finally 
				{
					base.Dispose ( true );
				}
			}
			else
				base.Dispose ( disposing );
		}
	}
}
