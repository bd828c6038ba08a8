using System;
using System.Windows.Forms;

namespace ProsperCalculator
{
    public partial class CorrosionCalculatorForm
    {
        /// <summary>
        /// Stores the boxes into the calculator, runs the corrosion calculation and shows its results; a refused
        /// input set shows the calculator's message and leaves the results as they were.
        /// </summary>
        private void CalculateButtonClick(object sender, EventArgs e)
        {
            this.Save();
            string err = string.Empty;
            if (this.calculator.RunCalculation(ref err) > 0)
                MessageBox.Show(this, err, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.Load();
        }
    }
}
