/*
 * Edits a slug catcher calculator through two combo boxes and unit-aware text boxes. Load binds
 * each text box to a numeric variable ID plus the calculator's unit system, callback and handle,
 * then fills it from the calculator's input or output object. Save writes the combo indexes and
 * the 23 input boxes back into the input object; the 20 result boxes are only ever filled, never
 * read back. Calculate runs Save, then the calculator, then Load again, so the result boxes show
 * the new outputs. OK saves and closes, while Cancel closes without saving.
 */
using System;
using System.Windows.Forms;
using ResolveObjMgdCtrls;

namespace ProsperCalculator
{
    /// <summary>
    /// Editor of the slug catcher calculator: inputs in unit boxes, results read-only, Calculate runs the calculator.
    /// </summary>
    public partial class SlugCatcherCalculatorForm
    {
        public SlugCatcherCalculatorForm(Beldevel.BRIDEVIK.ResolveObj.SlugCatcherCalculator.SlugCatcherCalculator _calculator)
        {
            this.InitializeComponent();
            this.calculator = _calculator;
            // Load reads both the controls built by InitializeComponent and the calculator field,
            // so it has to stay after those two lines.
            this.Load();
        }

        /// <summary>
        /// Fills every box from the calculator's input and output objects.
        /// </summary>
        protected new void Load()
        {
            // Every box is refilled from these two objects on each call, so calling Load again
            // after a calculation rebinds and redraws the whole form.
            var input = this.calculator.SlugCatcherIn;
            var output = this.calculator.SlugCatcherOut;
            // The same Double box type is used for every box below, inputs and results alike.
            TextBoxExUnit.TextBoxType type = TextBoxExUnit.TextBoxType.Double;
            // Clamps the stored index into 0..Count-1 before selecting it. With 3 items, an RTMD
            // of 5 gives Min(5, 2) = 2, and -1 gives Max(0, -1) = 0. With no items the expression
            // still yields 0, so both lists need at least one item before Load runs.
            this.rtmdComboBox.SelectedIndex = Math.Max(0, Math.Min(input.RTMD, this.rtmdComboBox.Items.Count - 1));
            this.geoComboBox.SelectedIndex = Math.Max(0, Math.Min(input.GEO, this.geoComboBox.Items.Count - 1));
            // Each box is bound with its own variable ID before SetValue gives it a value, and
            // both calls use the input's ContextId. The IDs are not in box order; for example,
            // 15595 belongs to the SCVOL result. A box that is moved or added must keep the ID of
            // its own variable.
            this.rholTextBox.LoadUnitComponents(15590u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.rholTextBox.SetValue(input.RHOL);
            this.rhogTextBox.LoadUnitComponents(15591u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.rhogTextBox.SetValue(input.RHOG);
            this.kfctTextBox.LoadUnitComponents(15592u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.kfctTextBox.SetValue(input.KFCT);
            this.rtTextBox.LoadUnitComponents(15593u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.rtTextBox.SetValue(input.RT);
            this.diaTextBox.LoadUnitComponents(15594u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.diaTextBox.SetValue(input.DIA);
            this.ltdTextBox.LoadUnitComponents(15596u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.ltdTextBox.SetValue(input.LTD);
            this.qlTextBox.LoadUnitComponents(15597u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.qlTextBox.SetValue(input.QL);
            this.qgTextBox.LoadUnitComponents(15598u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.qgTextBox.SetValue(input.QG);
            this.lsfsTextBox.LoadUnitComponents(15599u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.lsfsTextBox.SetValue(input.LSFS);
            this.gsfbTextBox.LoadUnitComponents(15600u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.gsfbTextBox.SetValue(input.GSFB);
            this.mnsleTextBox.LoadUnitComponents(15601u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.mnsleTextBox.SetValue(input.MNSLE);
            this.mnbleTextBox.LoadUnitComponents(15602u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.mnbleTextBox.SetValue(input.MNBLE);
            this.mnfrqTextBox.LoadUnitComponents(15603u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.mnfrqTextBox.SetValue(input.MNFRQ);
            // The three one-in-a-thousand inputs use 15627 to 15629, the same IDs that
            // SlugCatcherInput's data server answers for those variables.
            this.sle1000TextBox.LoadUnitComponents(15627u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.sle1000TextBox.SetValue(input.SLE1000);
            this.ble1000TextBox.LoadUnitComponents(15628u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.ble1000TextBox.SetValue(input.BLE1000);
            this.frq1000TextBox.LoadUnitComponents(15629u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.frq1000TextBox.SetValue(input.FRQ1000);
            this.mulTextBox.LoadUnitComponents(15604u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.mulTextBox.SetValue(input.MUL);
            this.tdTextBox.LoadUnitComponents(15620u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.tdTextBox.SetValue(input.TD);
            this.pgqTextBox.LoadUnitComponents(15633u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.pgqTextBox.SetValue(input.PGQ);
            this.pgtTextBox.LoadUnitComponents(15634u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.pgtTextBox.SetValue(input.PGT);
            this.qoutTextBox.LoadUnitComponents(15635u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.qoutTextBox.SetValue(input.QOUT);
            this.nllTextBox.LoadUnitComponents(15610u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.nllTextBox.SetValue(input.NLL);
            this.apiTextBox.LoadUnitComponents(15637u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.apiTextBox.SetValue(input.API);
            // From here on, values come from the output object, but the boxes are still bound with
            // the input's ContextId. Save never reads these boxes, so anything typed into them is
            // lost at the next Load.
            this.pktvResultTextBox.LoadUnitComponents(15605u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.pktvResultTextBox.SetValue(output.PKTV);
            this.pksrgvResultTextBox.LoadUnitComponents(15606u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.pksrgvResultTextBox.SetValue(output.PKSRGV);
            this.tvResultTextBox.LoadUnitComponents(15613u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.tvResultTextBox.SetValue(output.TV);
            this.srgvResultTextBox.LoadUnitComponents(15614u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.srgvResultTextBox.SetValue(output.SRGV);
            this.hlvResultTextBox.LoadUnitComponents(15607u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.hlvResultTextBox.SetValue(output.HLV);
            this.pktmResultTextBox.LoadUnitComponents(15608u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.pktmResultTextBox.SetValue(output.PKTM);
            this.cltmResultTextBox.LoadUnitComponents(15609u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.cltmResultTextBox.SetValue(output.CLTM);
            this.hllResultTextBox.LoadUnitComponents(15632u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.hllResultTextBox.SetValue(output.HLL);
            this.umaxgResultTextBox.LoadUnitComponents(15611u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.umaxgResultTextBox.SetValue(output.UMAXG);
            this.umaxlResultTextBox.LoadUnitComponents(15612u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.umaxlResultTextBox.SetValue(output.UMAXL);
            this.ugasResultTextBox.LoadUnitComponents(15615u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.ugasResultTextBox.SetValue(output.UGAS);
            this.uliqResultTextBox.LoadUnitComponents(15616u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.uliqResultTextBox.SetValue(output.ULIQ);
            this.scvolResultTextBox.LoadUnitComponents(15595u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.scvolResultTextBox.SetValue(output.SCVOL);
            this.srlResultTextBox.LoadUnitComponents(15623u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.srlResultTextBox.SetValue(output.SRL);
            this.srgResultTextBox.LoadUnitComponents(15624u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.srgResultTextBox.SetValue(output.SRG);
            this.brlResultTextBox.LoadUnitComponents(15625u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.brlResultTextBox.SetValue(output.BRL);
            this.brgResultTextBox.LoadUnitComponents(15626u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.brgResultTextBox.SetValue(output.BRG);
            this.coflgResultTextBox.LoadUnitComponents(15617u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.coflgResultTextBox.SetValue(output.COFLG);
            this.cuflgResultTextBox.LoadUnitComponents(15618u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.cuflgResultTextBox.SetValue(output.CUFLG);
            this.vflgResultTextBox.LoadUnitComponents(15619u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.resolveHandle, type, false, true);
            this.vflgResultTextBox.SetValue(output.VFLG);
        }

        /// <summary>
        /// Writes the input boxes and choices into the calculator's input object.
        /// </summary>
        protected void Save()
        {
            // Mirrors the input half of Load field by field. Load fills each box with SetValue and
            // Save reads it back with GetInternalValue, so a new input needs a binding line in
            // Load and a matching line here.
            var input = this.calculator.SlugCatcherIn;
            // The combo indexes are stored as they are; Load's clamping only applies when the form
            // reads them back.
            input.RTMD = this.rtmdComboBox.SelectedIndex;
            input.GEO = this.geoComboBox.SelectedIndex;
            input.RHOL = this.rholTextBox.GetInternalValue();
            input.RHOG = this.rhogTextBox.GetInternalValue();
            input.KFCT = this.kfctTextBox.GetInternalValue();
            input.RT = this.rtTextBox.GetInternalValue();
            input.DIA = this.diaTextBox.GetInternalValue();
            input.LTD = this.ltdTextBox.GetInternalValue();
            input.QL = this.qlTextBox.GetInternalValue();
            input.QG = this.qgTextBox.GetInternalValue();
            input.LSFS = this.lsfsTextBox.GetInternalValue();
            input.GSFB = this.gsfbTextBox.GetInternalValue();
            input.MNSLE = this.mnsleTextBox.GetInternalValue();
            input.MNBLE = this.mnbleTextBox.GetInternalValue();
            input.MNFRQ = this.mnfrqTextBox.GetInternalValue();
            input.SLE1000 = this.sle1000TextBox.GetInternalValue();
            input.BLE1000 = this.ble1000TextBox.GetInternalValue();
            input.FRQ1000 = this.frq1000TextBox.GetInternalValue();
            input.MUL = this.mulTextBox.GetInternalValue();
            input.TD = this.tdTextBox.GetInternalValue();
            input.PGQ = this.pgqTextBox.GetInternalValue();
            input.PGT = this.pgtTextBox.GetInternalValue();
            input.QOUT = this.qoutTextBox.GetInternalValue();
            input.NLL = this.nllTextBox.GetInternalValue();
            input.API = this.apiTextBox.GetInternalValue();
        }

        private void CalculateButtonClick(object sender, EventArgs e)
        {
            // Saving first means Calculate works on what is currently in the boxes. Those edits
            // stay in the input object even if the form is later closed with Cancel.
            this.Save();
            string err = string.Empty;
            // A positive return means err holds the message to show. The calculation is not
            // repeated, and the form stays open.
            if (this.calculator.Calculate(ref err) > 0)
                MessageBox.Show(this, err, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Reloads whether or not the calculation failed, so the result boxes show whatever
            // outputs the calculator now holds, and inputs changed by Calculate show too.
            this.Load();
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Only OK and Calculate copy the boxes into the calculator.
            this.Save();
            this.Close();
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            // Closes without Save, so box edits made since the last Calculate are dropped.
            this.Close();
        }

        private void HelpButtonClick(object sender, EventArgs e)
        {
            // The help file comes from a resource string, and the topic ID is passed as text
            // because ShowHelp takes the topic as a string parameter.
            Help.ShowHelp(this, ResourceStrings.azrd(16766), HelpNavigator.TopicId, Module1.CalculatorHelpTopic.ToString());
        }
    }
}
