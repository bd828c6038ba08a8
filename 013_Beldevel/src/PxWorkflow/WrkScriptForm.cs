/*
 * A Windows Forms window whose only control is a ScriptEditor docked to fill it. The constructor
 * loads the given code definition and assemblies into that editor. If layout or loading throws,
 * the form disposes itself before the exception propagates. Dispose frees the component container
 * and then always calls the base Dispose.
 */
using System.Windows.Forms;
using PxSimpleScripting;
using System.Runtime.ExceptionServices;

namespace PxWorkflow
{
    public class WrkScriptForm : Form
    {
        private ScriptEditor scriptEditor1;
        private System.ComponentModel.Container components = null;

        public WrkScriptForm(Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition codeDef, Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies codeAssemblies)
        {
            // Stays false until both setup steps succeed. The finally block uses it to dispose the
            // half-built form when an exception escapes.
            bool bComplete = false;
            try
            {
                InitializeComponent();
    
                scriptEditor1.LoadScript(codeDef, codeAssemblies);
            
                bComplete = true; 
            }
            finally
            {
                if(!bComplete)
                    base.Dispose(true);
            }
        }
    
        private void DisposeComponent()
        {
            // The container is null unless something assigned it, in which case this call does
            // nothing.
            System.ComponentModel.Container iComponent = this.components;
            if (iComponent != null)
                iComponent.Dispose();
        }
    
        private void InitializeComponent()
        {
            scriptEditor1 = new PxSimpleScripting.ScriptEditor();
            this.SuspendLayout();
            // 
            // scriptEditor1
            // 
            this.scriptEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptEditor1.Location = new System.Drawing.Point(0, 0);
            this.scriptEditor1.Name = "scriptEditor1";
            this.scriptEditor1.Size = new System.Drawing.Size(905, 843);
            this.scriptEditor1.TabIndex = 0;
            // 
            // WrkScriptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(905, 843);
            this.Controls.Add(this.scriptEditor1);
            this.Name = "WrkScriptForm";
            this.ShowIcon = false;
            this.Text = "Source Code Editor"; 
            this.ResumeLayout(false);

        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The finally block ensures the base Form is disposed even if disposing the
                    // components throws.
                    DisposeComponent();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(false);
            }

        }
    }
}
