// Stands in for the simple-scripting library's editor control: shows a script's source for editing
// beside the assemblies it references.
using System.Drawing;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.PxSimpleScripting;

namespace PxSimpleScripting
{
    public class ScriptEditor : UserControl
    {
        private readonly TextBox m_source = new TextBox();
        private readonly ListBox m_references = new ListBox();

        public ScriptEditor()
        {
            m_source.Multiline = true;
            m_source.ScrollBars = ScrollBars.Both;
            m_source.WordWrap = false;
            m_source.AcceptsTab = true;
            m_source.Font = new Font(FontFamily.GenericMonospace, 9F);
            m_source.Dock = DockStyle.Fill;
            m_references.Dock = DockStyle.Bottom;
            m_references.Height = 80;
            Controls.Add(m_source);
            Controls.Add(m_references);
        }

        /// <summary>Shows the script's source and its referenced assemblies.</summary>
        public void LoadScript(CodeDefinition codeDef, Assemblies codeAssemblies)
        {
            m_source.Text = codeDef == null ? string.Empty : (codeDef.Code ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n");
            m_references.Items.Clear();
            if (codeAssemblies != null)
                foreach (string a in codeAssemblies)
                    m_references.Items.Add(a);
        }
    }
}
