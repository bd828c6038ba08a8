/*
 * Shows the calculator's gradient inputs and results in unit-aware text boxes and writes edited
 * inputs back. The constructor builds the controls and then calls Load, which binds each box to
 * the calculator's shared unit system, resolve callback and handle. Load then fills the box from
 * GradientIn for inputs or from GradientOut for results. Pressing OK runs Save, which copies the
 * sixteen input values back into GradientIn; the eight result boxes are never read back. Cancel
 * has no click handler, so it closes the dialog without calling Save.
 */
using System;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;
using ResolveObjMgdCtrls;

using System.Windows.Forms;

namespace ProsperCalculator
{
    public partial class ProsperCalculatorForm : Form
    {
        /// <summary>
        /// Holds the input and output records and owns the unit system, callback and handle that
        /// every text box is bound to; it is set once in the constructor and read by Load, Save and
        /// the handlers.
        /// </summary>
        protected Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.ProsperCalculator calculator;

        public ProsperCalculatorForm(Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.ProsperCalculator _calculator)
        {
            // InitializeComponent must run first because the text box fields stay null until it
            // creates them, and Load dereferences every one of them.
            InitializeComponent();
            this.calculator = _calculator;
            // The calculator field must already be assigned here, because Load reads GradientIn,
            // GradientOut and the unit members from it.
            Load();
        }

        /// <summary>
        /// Every box follows the same two steps: LoadUnitComponents with its own numeric ID, the
        /// input record's ContextId and the calculator's unitSystem passed by ref, then SetValue
        /// with the stored value.
        /// </summary>
        protected void Load()
        {
            GradientInput doc = calculator.GradientIn;
            int oldContext = txPin.LoadUnitComponents(15501u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, 
                                                                TextBoxExUnit.TextBoxType.PositiveNeedPoint, false, true);           
                txPin.SetValue(doc.Pin);

            // The first call spells out PositiveNeedPoint; all later calls reuse this local, so
            // changing it changes the type for every remaining box, including the result boxes.
            TextBoxExUnit.TextBoxType type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            txTin.LoadUnitComponents(15502u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txTin.SetValue(doc.Tin);

            txOilRate.LoadUnitComponents(15503u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txOilRate.SetValue(doc.OilRate);
            txWaterRate.LoadUnitComponents(15504u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txWaterRate.SetValue(doc.WaterRate);
            txGasRate.LoadUnitComponents(15505u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txGasRate.SetValue(doc.GasRate);

            // The IDs in this group are not in call order (15507, 15509, 15508), so if the calls
            // are reordered, each ID must stay with its own box.
            txH2S.LoadUnitComponents(15507u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txH2S.SetValue(doc.H2S);
            txCO2.LoadUnitComponents(15509u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txCO2.SetValue(doc.CO2);
            txN2.LoadUnitComponents(15508u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txN2.SetValue(doc.N2);

            txWatSal.LoadUnitComponents(15513u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txWatSal.SetValue(doc.WatSal);
            txOilAPI.LoadUnitComponents(15516u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txOilAPI.SetValue(doc.OilAPI);
            txGasGrav.LoadUnitComponents(15514u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txGasGrav.SetValue(doc.GasGrav);

            txInjGasRate.LoadUnitComponents(15506u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txInjGasRate.SetValue(doc.InjGasRate);
            txInjGasGrav.LoadUnitComponents(15515u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txInjGasGrav.SetValue(doc.InjGasGrav);
            txInjH2S.LoadUnitComponents(15510u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txInjH2S.SetValue(doc.InjH2S);
            txInjCO2.LoadUnitComponents(15512u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txInjCO2.SetValue(doc.InjCO2);
            txInjN2.LoadUnitComponents(15511u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txInjN2.SetValue(doc.InjN2);

            // Result boxes take their values from GradientOut but are still bound with the input
            // record's ContextId; the designer makes them read-only.
            GradientOutput rec = calculator.GradientOut;
            txPout.LoadUnitComponents(15520u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txPout.SetValue(rec.Pout);
            txTout.LoadUnitComponents(15521u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txTout.SetValue(rec.Tout);
            txPmax.LoadUnitComponents(15522u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txPmax.SetValue(rec.Pmax);
            txCmax.LoadUnitComponents(15523u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txCmax.SetValue(rec.Cmax);
            txVmax.LoadUnitComponents(15524u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txVmax.SetValue(rec.Vmax);
            txDPGrav.LoadUnitComponents(15525u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txDPGrav.SetValue(rec.DPGrav);
            txDPFric.LoadUnitComponents(15526u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txDPFric.SetValue(rec.DPFric);
            txDPAcc.LoadUnitComponents(15527u, (uint)doc.ContextId, ref this.calculator.unitSystem, this.calculator.resolveCallback, this.calculator.callbackHandle, type, false, true);
            txDPAcc.SetValue(rec.DPAcc);
        }

        /// <summary>
        /// Each box is read with GetInternalValue rather than its displayed text, and the value is
        /// assigned to the GradientIn property of the same name. Only the sixteen input boxes are
        /// copied; the result boxes are left out.
        /// </summary>
        protected void Save()
        {
            GradientInput doc = calculator.GradientIn;
            doc.Pin = txPin.GetInternalValue();
            doc.Tin = txTin.GetInternalValue();
            doc.OilRate = txOilRate.GetInternalValue();
            doc.WaterRate = txWaterRate.GetInternalValue();
            doc.GasRate = txGasRate.GetInternalValue();

            doc.H2S = txH2S.GetInternalValue();
            doc.CO2 = txCO2.GetInternalValue();
            doc.N2 = txN2.GetInternalValue();

            doc.WatSal = txWatSal.GetInternalValue();
            doc.OilAPI = txOilAPI.GetInternalValue();
            doc.GasGrav = txGasGrav.GetInternalValue();

            doc.InjGasRate = txInjGasRate.GetInternalValue();
            doc.InjGasGrav = txInjGasGrav.GetInternalValue();
            doc.InjH2S = txInjH2S.GetInternalValue();
            doc.InjCO2 = txInjCO2.GetInternalValue();
            doc.InjN2 = txInjN2.GetInternalValue();
        }

        /// <summary>
        /// btOK has DialogResult.OK, so the dialog closes after this handler returns; Save runs
        /// before that, while the controls still hold the user's entries.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// This click runs Plot without calling Save first, so edits still sitting in the input
        /// boxes are not written to GradientIn by this click.
        /// </summary>
        private void btPlot_Click(object sender, EventArgs e)
        {
            Plot();
        }

        private void btHelp_Click(object sender, EventArgs e)
        {
            // The help topic is picked by the numeric ID in Module1.GradientHelpTopic. It is passed as a string
            // because HelpNavigator.TopicId expects the topic as a string parameter.
            int helpId = Module1.GradientHelpTopic;
            Help.ShowHelp(this, ResourceStrings.azrd(16766), HelpNavigator.TopicId, helpId.ToString());
        }
    }
}
