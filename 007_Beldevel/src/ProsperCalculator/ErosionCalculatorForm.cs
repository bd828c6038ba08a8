using System;
using System.Windows.Forms;
using ResolveObjMgdCtrls;

namespace ProsperCalculator
{
    /// <summary>
    /// Editor of the erosion calculator: inputs in unit boxes, results read-only, Calculate runs the calculator.
    /// </summary>
    public partial class ErosionCalculatorForm
    {
        public ErosionCalculatorForm(Beldevel.BRIDEVIK.ResolveObj.ErosionCalculator.ErosionCalculator _calculator)
        {
            this.InitializeComponent();
            this.calculator = _calculator;
            this.Load();
        }

        /// <summary>
        /// Fills every box from the calculator's input and output objects.
        /// </summary>
        protected new void Load()
        {
            var input = this.calculator.ErosionIn;
            var output = this.calculator.ErosionOut;
            TextBoxExUnit.TextBoxType type = TextBoxExUnit.TextBoxType.Double;
            this.typeComboBox.SelectedIndex = Math.Max(0, Math.Min(input.TYPE, this.typeComboBox.Items.Count - 1));
            this.matComboBox.SelectedIndex = Math.Max(0, Math.Min(input.MAT, this.matComboBox.Items.Count - 1));
            this.sdiaTextBox.LoadUnitComponents(15552u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.sdiaTextBox.SetValue(input.SDIA);
            this.rhosTextBox.LoadUnitComponents(15553u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.rhosTextBox.SetValue(input.RHOS);
            this.sprdTextBox.LoadUnitComponents(15554u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.sprdTextBox.SetValue(input.SPRD);
            this.diaTextBox.LoadUnitComponents(15555u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.diaTextBox.SetValue(input.DIA);
            this.lifeTextBox.LoadUnitComponents(15569u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.lifeTextBox.SetValue(input.LIFE);
            this.vslTextBox.LoadUnitComponents(15556u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.vslTextBox.SetValue(input.VSL);
            this.vsgTextBox.LoadUnitComponents(15557u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.vsgTextBox.SetValue(input.VSG);
            this.rholTextBox.LoadUnitComponents(15560u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.rholTextBox.SetValue(input.RHOL);
            this.rhogTextBox.LoadUnitComponents(15561u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.rhogTextBox.SetValue(input.RHOG);
            this.mulTextBox.LoadUnitComponents(15558u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.mulTextBox.SetValue(input.MUL);
            this.mugTextBox.LoadUnitComponents(15559u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.mugTextBox.SetValue(input.MUG);
            this.impangTextBox.LoadUnitComponents(15562u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.impangTextBox.SetValue(input.IMPANG);
            this.wldhTextBox.LoadUnitComponents(15563u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.wldhTextBox.SetValue(input.WLDH);
            this.radcurTextBox.LoadUnitComponents(15564u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.radcurTextBox.SetValue(input.RADCUR);
            this.diamrTextBox.LoadUnitComponents(15565u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.diamrTextBox.SetValue(input.DIAMR);
            this.erteResultTextBox.LoadUnitComponents(15567u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.erteResultTextBox.SetValue(output.ERTE);
            this.lossResultTextBox.LoadUnitComponents(15568u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.lossResultTextBox.SetValue(output.LOSS);
            this.clangResultTextBox.LoadUnitComponents(15566u, (uint)input.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            this.clangResultTextBox.SetValue(output.CLANG);
        }

        /// <summary>
        /// Writes the input boxes and choices into the calculator's input object.
        /// </summary>
        protected void Save()
        {
            var input = this.calculator.ErosionIn;
            input.TYPE = this.typeComboBox.SelectedIndex;
            input.MAT = this.matComboBox.SelectedIndex;
            input.SDIA = this.sdiaTextBox.GetInternalValue();
            input.RHOS = this.rhosTextBox.GetInternalValue();
            input.SPRD = this.sprdTextBox.GetInternalValue();
            input.DIA = this.diaTextBox.GetInternalValue();
            input.LIFE = this.lifeTextBox.GetInternalValue();
            input.VSL = this.vslTextBox.GetInternalValue();
            input.VSG = this.vsgTextBox.GetInternalValue();
            input.RHOL = this.rholTextBox.GetInternalValue();
            input.RHOG = this.rhogTextBox.GetInternalValue();
            input.MUL = this.mulTextBox.GetInternalValue();
            input.MUG = this.mugTextBox.GetInternalValue();
            input.IMPANG = this.impangTextBox.GetInternalValue();
            input.WLDH = this.wldhTextBox.GetInternalValue();
            input.RADCUR = this.radcurTextBox.GetInternalValue();
            input.DIAMR = this.diamrTextBox.GetInternalValue();
        }

        private void CalculateButtonClick(object sender, EventArgs e)
        {
            this.Save();
            string err = string.Empty;
            if (this.calculator.Validate(ref err) > 0)
                MessageBox.Show(this, err, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.Load();
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            this.Save();
            this.Close();
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void HelpButtonClick(object sender, EventArgs e)
        {
            Help.ShowHelp(this, ResourceStrings.azrd(16766), HelpNavigator.TopicId, Module1.CalculatorHelpTopic.ToString());
        }
    }
}
