using System;
using System.Windows.Forms;

namespace ProsperCalculator
{
    public partial class WellSourceDataProsperOnLineForm
    {
        /// <summary>
        /// The model file chosen for import, or a note that none is chosen yet.
        /// </summary>
        private unsafe string GetFileName()
        {
            string file = calcObject.SourceFile;
            if (string.IsNullOrEmpty(file))
                return "No file selected";
            return (calcObject.nativeCalc->Well.Loaded != 0 ? "Imported: " : "Selected: ") + file;
        }

        /// <summary>
        /// Lets the user pick the model file to import and keeps its name in the model.
        /// </summary>
        private unsafe void SelectFile()
        {
            if (openFileDialogXML.ShowDialog(this) != DialogResult.OK)
                return;
            calcObject.SourceFile = openFileDialogXML.FileName;
            calcObject.nativeCalc->Well.Loaded = 0;
            labelFilename.Text = GetFileName();
        }
    }
}
