/*
 * Holds members of several PVT editors: the CCE column names, a complete saturation pressure
 * dialog, and small handlers for the path-to-surface, salt, hydrate and wax forms, plus the setter
 * for PVTInputData's native block. SaturationPressureForm runs a Store, Calculate, ShowData cycle:
 * Store parses the temperature box into the data object, the static SaturationPressure.Calculate
 * fills its outputs, and ShowData copies every value back, blanking those that are not available.
 * SaltForm.Setup edits a clone of the original salt object rather than the original itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

namespace PVTPResolveObjects
{
    /// <summary>Names of the CCE unit variables.</summary>
    public partial class CCEForm
    {
        public static readonly string PresColName = "Pressure";
        public static readonly string TempColName = "Temperature";
        public static readonly string PhaseFractionColName = "Phase fraction";
        public static readonly string GasDevFactorName = "Gas deviation factor";
    }

    /// <summary>The saturation pressure editor: the temperature, a Calculate button and the results.</summary>
    public class SaturationPressureForm : Form
    {
        private readonly SaturationPressure data;
        private readonly TextBox temperature = new TextBox { Left = 150, Top = 12, Width = 120 };
        private readonly Label psat = new Label { Left = 150, Top = 44, Width = 200 };
        private readonly Label phase = new Label { Left = 150, Top = 70, Width = 200 };
        private readonly Label density = new Label { Left = 150, Top = 96, Width = 200 };
        private readonly Label message = new Label { Left = 12, Top = 124, Width = 360, ForeColor = Color.DarkRed };

        /// <summary>
        /// With editable false the temperature box is read-only and Calculate is disabled, and OK
        /// closes without storing, so the data object is left as it was.
        /// </summary>
        public SaturationPressureForm(SaturationPressure data, bool editable)
        {
            this.data = data;
            Text = "Saturation Pressure";
            ClientSize = new Size(390, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(new Label { Text = "Temperature (degF)", Left = 12, Top = 15, Width = 135 });
            Controls.Add(new Label { Text = "Saturation pressure (psia)", Left = 12, Top = 44, Width = 135 });
            Controls.Add(new Label { Text = "Phase", Left = 12, Top = 70, Width = 135 });
            Controls.Add(new Label { Text = "Density (lb/ft3)", Left = 12, Top = 96, Width = 135 });
            Controls.AddRange(new Control[] { temperature, psat, phase, density, message });
            temperature.ReadOnly = !editable;
            Button calc = new Button { Text = "Calculate", Left = 12, Top = 150, Width = 90, Enabled = editable };
            Button ok = new Button { Text = "OK", Left = 290, Top = 150, Width = 80, DialogResult = DialogResult.OK };
            // Store has to run before Calculate so the calculation sees the typed temperature;
            // ShowData then rewrites the input box as well, so text that did not parse reappears
            // blank.
            calc.Click += (s, e) => { Store(); SaturationPressure.Calculate(data); ShowData(); };
            // The handler runs before the dialog closes through the button's DialogResult, so the
            // stored temperature is in place when ShowDialog returns.
            ok.Click += (s, e) => { if (editable) Store(); };
            Controls.Add(calc);
            Controls.Add(ok);
            AcceptButton = ok;
            ShowData();
        }

        void Store()
        {
            double t;
            // A failed parse stores LdNA, not 0: "abc" becomes not available and shows as an empty
            // box, while "0" is stored as zero degrees.
            data.InputTemperature = double.TryParse(temperature.Text, out t) ? t : RslvConstants.LdNA;
        }

        /// <summary>
        /// Not-available values become empty text; others are printed with six significant digits,
        /// e.g. 1234.56789 gives "1234.57".
        /// </summary>
        static string Show(double v) { return RslvConstants.IsNA(v) ? string.Empty : v.ToString("G6"); }

        void ShowData()
        {
            temperature.Text = Show(data.InputTemperature);
            psat.Text = Show(data.OutputSaturationPressure);
            // The phase text depends on whether a saturation pressure exists, not on the phase
            // value itself, so without a pressure the phase stays blank.
            phase.Text = RslvConstants.IsNA(data.OutputSaturationPressure) ? string.Empty : data.PhaseString;
            density.Text = Show(data.OutputDensity);
            message.Text = data.ErrorString;
        }
    }
}

namespace PVTPResolveObjects
{
    public partial class PathToSurfaceForm
    {
        /// <summary>Save: writes the edits back like OK, leaving the dialog open.</summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            okButton_Click(sender, e);
        }
    }
}

namespace PVTPResolveObjects
{
    public partial class SaltForm
    {
        /// <summary>Works on a copy of the salt object and shows its tests and results.</summary>
        private void Setup()
        {
            // The clone is made only once: calling Setup again keeps earlier edits to workingData.
            // If originalData is not a Salt, workingData stays null and both Show methods still
            // run.
            if (workingData == null)
            {
                Salt salt = originalData as Salt;
                if (salt != null) workingData = salt.Clone();
            }
            ShowTestResults();
            ShowFullCalcResults();
        }
    }

    public partial class HydrateForm
    {
        /// <summary>Redraws the chart.</summary>
        private void teeChartHydrate_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            teeChartHydrate.Refresh();
        }
    }

    public partial class WaxForm
    {
        /// <summary>Redraws the chart.</summary>
        private void _OnChartDoubleClick(object sender, MouseEventArgs e)
        {
            ((Control)sender).Refresh();
        }
    }
}

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public unsafe partial class PVTInputData
    {
        /// <summary>Takes the block of the input data.</summary>
        private void SetData(NativeSaltMap* data)
        {
            // Keeps only the address; the native block is not copied, so it must stay valid for as
            // long as this object uses pInputData.
            pInputData = data;
        }
    }
}
