using ResolveObjMgdCtrls;

namespace ProsperCalculator
{
    public partial class ProsperCalculatorForm
    {
        private System.ComponentModel.Container components = null;

        private TextBoxExUnit txTin;
        private TextBoxExUnit txOilRate;
        private TextBoxExUnit txGasRate;
        private TextBoxExUnit txWaterRate;
        private TextBoxExUnit txN2;
        private TextBoxExUnit txCO2;
        private TextBoxExUnit txH2S;
        private TextBoxExUnit txWatSal;
        private TextBoxExUnit txOilAPI;
        private TextBoxExUnit txGasGrav;
        private TextBoxExUnit txInjN2;
        private TextBoxExUnit txInjCO2;
        private TextBoxExUnit txInjH2S;
        private TextBoxExUnit txInjGasGrav;
        private TextBoxExUnit txInjGasRate;
        private System.Windows.Forms.GroupBox gbInput;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.GroupBox gbResults;
        private TextBoxExUnit txDPAcc;
        private TextBoxExUnit txDPFric;
        private TextBoxExUnit txDPGrav;
        private TextBoxExUnit txVmax;
        private TextBoxExUnit txCmax;
        private TextBoxExUnit txPmax;
        private TextBoxExUnit txPout;
        private TextBoxExUnit txTout;
        private System.Windows.Forms.Button btPlot;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.GroupBox gbInjGas;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage;
        private TextBoxExUnit txPin;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProsperCalculatorForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage = new System.Windows.Forms.TabPage();
            this.gbInjGas = new System.Windows.Forms.GroupBox();
            this.txInjN2 = new TextBoxExUnit();
            this.txInjGasRate = new TextBoxExUnit();
            this.txInjCO2 = new TextBoxExUnit();
            this.txInjGasGrav = new TextBoxExUnit();
            this.txInjH2S = new TextBoxExUnit();
            this.gbResults = new System.Windows.Forms.GroupBox();
            this.btPlot = new System.Windows.Forms.Button();
            this.txDPAcc = new TextBoxExUnit();
            this.txDPFric = new TextBoxExUnit();
            this.txDPGrav = new TextBoxExUnit();
            this.txVmax = new TextBoxExUnit();
            this.txCmax = new TextBoxExUnit();
            this.txPmax = new TextBoxExUnit();
            this.txPout = new TextBoxExUnit();
            this.txTout = new TextBoxExUnit();
            this.gbInput = new System.Windows.Forms.GroupBox();
            this.txOilAPI = new TextBoxExUnit();
            this.txGasGrav = new TextBoxExUnit();
            this.txWatSal = new TextBoxExUnit();
            this.txN2 = new TextBoxExUnit();
            this.txCO2 = new TextBoxExUnit();
            this.txH2S = new TextBoxExUnit();
            this.txGasRate = new TextBoxExUnit();
            this.txWaterRate = new TextBoxExUnit();
            this.txOilRate = new TextBoxExUnit();
            this.txTin = new TextBoxExUnit();
            this.txPin = new TextBoxExUnit();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPage.SuspendLayout();
            this.gbInjGas.SuspendLayout();
            this.gbResults.SuspendLayout();
            this.gbInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl.Controls.Add(this.tabPage);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = ResourceStrings.azrd(17209);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(883, 660);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage
            // 
            this.tabPage.AutoScroll = true;
            this.tabPage.Controls.Add(this.gbInjGas);
            this.tabPage.Controls.Add(this.gbResults);
            this.tabPage.Controls.Add(this.gbInput);
            this.tabPage.Location = new System.Drawing.Point(4, 22);
            this.tabPage.Name = ResourceStrings.azrd(23918);
            this.tabPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage.Size = new System.Drawing.Size(875, 634);
            this.tabPage.TabIndex = 0;
            this.tabPage.Text = ResourceStrings.azrd(17887);
            this.tabPage.UseVisualStyleBackColor = true;
            // 
            // gbInjGas
            // 
            this.gbInjGas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gbInjGas.Controls.Add(this.txInjN2);
            this.gbInjGas.Controls.Add(this.txInjGasRate);
            this.gbInjGas.Controls.Add(this.txInjCO2);
            this.gbInjGas.Controls.Add(this.txInjGasGrav);
            this.gbInjGas.Controls.Add(this.txInjH2S);
            this.gbInjGas.Location = new System.Drawing.Point(6, 245);
            this.gbInjGas.Name = ResourceStrings.azrd(23906);
            this.gbInjGas.Size = new System.Drawing.Size(863, 137);
            this.gbInjGas.TabIndex = 1;
            this.gbInjGas.TabStop = false;
            this.gbInjGas.Text = ResourceStrings.azrd(23892);
            // 
            // txInjN2
            // 
            this.txInjN2.AllowNegative = false;
            this.txInjN2.AutoSize = true;
            this.txInjN2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txInjN2.BackColor = System.Drawing.Color.Transparent;
            this.txInjN2.IsReadOnlyText = false;
            this.txInjN2.LabelCaption = ResourceStrings.azrd(23995);
            this.txInjN2.LabelUnit = ResourceStrings.azrd(19607);
            this.txInjN2.LabelWithUnitID = false;
            this.txInjN2.Location = new System.Drawing.Point(425, 92);
            this.txInjN2.Name = ResourceStrings.azrd(23968);
            this.txInjN2.NumberOfFraction = 3.4e+38;
            this.txInjN2.NumberOfInteger = -1;
            this.txInjN2.Size = new System.Drawing.Size(413, 35);
            this.txInjN2.TabIndex = 4;
            this.txInjN2.TextBoxValue = "";
            this.txInjN2.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txInjGasRate
            // 
            this.txInjGasRate.AllowNegative = false;
            this.txInjGasRate.AutoSize = true;
            this.txInjGasRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txInjGasRate.BackColor = System.Drawing.Color.Transparent;
            this.txInjGasRate.IsReadOnlyText = false;
            this.txInjGasRate.LabelCaption = ResourceStrings.azrd(23966);
            this.txInjGasRate.LabelUnit = ResourceStrings.azrd(19607);
            this.txInjGasRate.LabelWithUnitID = false;
            this.txInjGasRate.Location = new System.Drawing.Point(6, 28);
            this.txInjGasRate.Name = ResourceStrings.azrd(23944);
            this.txInjGasRate.NumberOfFraction = 3.4e+38;
            this.txInjGasRate.NumberOfInteger = -1;
            this.txInjGasRate.Size = new System.Drawing.Size(413, 35);
            this.txInjGasRate.TabIndex = 0;
            this.txInjGasRate.TextBoxValue = "";
            this.txInjGasRate.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txInjCO2
            // 
            this.txInjCO2.AllowNegative = false;
            this.txInjCO2.AutoSize = true;
            this.txInjCO2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txInjCO2.BackColor = System.Drawing.Color.Transparent;
            this.txInjCO2.IsReadOnlyText = false;
            this.txInjCO2.LabelCaption = ResourceStrings.azrd(24061);
            this.txInjCO2.LabelUnit = ResourceStrings.azrd(19607);
            this.txInjCO2.LabelWithUnitID = false;
            this.txInjCO2.Location = new System.Drawing.Point(425, 60);
            this.txInjCO2.Name = ResourceStrings.azrd(24037);
            this.txInjCO2.NumberOfFraction = 3.4e+38;
            this.txInjCO2.NumberOfInteger = -1;
            this.txInjCO2.Size = new System.Drawing.Size(413, 35);
            this.txInjCO2.TabIndex = 3;
            this.txInjCO2.TextBoxValue = "";
            this.txInjCO2.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txInjGasGrav
            // 
            this.txInjGasGrav.AllowNegative = false;
            this.txInjGasGrav.AutoSize = true;
            this.txInjGasGrav.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txInjGasGrav.BackColor = System.Drawing.Color.Transparent;
            this.txInjGasGrav.IsReadOnlyText = false;
            this.txInjGasGrav.LabelCaption = ResourceStrings.azrd(24034);
            this.txInjGasGrav.LabelUnit = ResourceStrings.azrd(19607);
            this.txInjGasGrav.LabelWithUnitID = false;
            this.txInjGasGrav.Location = new System.Drawing.Point(6, 60);
            this.txInjGasGrav.Name = ResourceStrings.azrd(24009);
            this.txInjGasGrav.NumberOfFraction = 3.4e+38;
            this.txInjGasGrav.NumberOfInteger = -1;
            this.txInjGasGrav.Size = new System.Drawing.Size(413, 35);
            this.txInjGasGrav.TabIndex = 1;
            this.txInjGasGrav.TextBoxValue = "";
            this.txInjGasGrav.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txInjH2S
            // 
            this.txInjH2S.AllowNegative = false;
            this.txInjH2S.AutoSize = true;
            this.txInjH2S.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txInjH2S.BackColor = System.Drawing.Color.Transparent;
            this.txInjH2S.IsReadOnlyText = false;
            this.txInjH2S.LabelCaption = ResourceStrings.azrd(23615);
            this.txInjH2S.LabelUnit = ResourceStrings.azrd(19607);
            this.txInjH2S.LabelWithUnitID = false;
            this.txInjH2S.Location = new System.Drawing.Point(425, 28);
            this.txInjH2S.Name = ResourceStrings.azrd(23591);
            this.txInjH2S.NumberOfFraction = 3.4e+38;
            this.txInjH2S.NumberOfInteger = -1;
            this.txInjH2S.Size = new System.Drawing.Size(413, 35);
            this.txInjH2S.TabIndex = 2;
            this.txInjH2S.TextBoxValue = "";
            this.txInjH2S.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // gbResults
            // 
            this.gbResults.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gbResults.Controls.Add(this.btPlot);
            this.gbResults.Controls.Add(this.txDPAcc);
            this.gbResults.Controls.Add(this.txDPFric);
            this.gbResults.Controls.Add(this.txDPGrav);
            this.gbResults.Controls.Add(this.txVmax);
            this.gbResults.Controls.Add(this.txCmax);
            this.gbResults.Controls.Add(this.txPmax);
            this.gbResults.Controls.Add(this.txPout);
            this.gbResults.Controls.Add(this.txTout);
            this.gbResults.Location = new System.Drawing.Point(6, 388);
            this.gbResults.Name = ResourceStrings.azrd(23580);
            this.gbResults.Size = new System.Drawing.Size(863, 246);
            this.gbResults.TabIndex = 2;
            this.gbResults.TabStop = false;
            this.gbResults.Text = ResourceStrings.azrd(23574);
            // 
            // btPlot
            // 
            this.btPlot.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btPlot.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.azrd(23566));
            this.btPlot.Location = new System.Drawing.Point(6, 177);
            this.btPlot.Name = ResourceStrings.azrd(23555);
            this.btPlot.Size = new System.Drawing.Size(52, 54);
            this.btPlot.TabIndex = 8;
            this.btPlot.UseVisualStyleBackColor = true;
            this.btPlot.Click += new System.EventHandler(this.btPlot_Click);
            // 
            // txDPAcc
            // 
            this.txDPAcc.AllowNegative = false;
            this.txDPAcc.AutoSize = true;
            this.txDPAcc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txDPAcc.BackColor = System.Drawing.Color.Transparent;
            this.txDPAcc.IsReadOnlyText = true;
            this.txDPAcc.LabelCaption = ResourceStrings.azrd(23678);
            this.txDPAcc.LabelUnit = ResourceStrings.azrd(19607);
            this.txDPAcc.LabelWithUnitID = false;
            this.txDPAcc.Location = new System.Drawing.Point(425, 124);
            this.txDPAcc.Name = ResourceStrings.azrd(23662);
            this.txDPAcc.NumberOfFraction = 3.4e+38;
            this.txDPAcc.NumberOfInteger = -1;
            this.txDPAcc.Size = new System.Drawing.Size(413, 35);
            this.txDPAcc.TabIndex = 7;
            this.txDPAcc.TextBoxValue = "";
            this.txDPAcc.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txDPFric
            // 
            this.txDPFric.AllowNegative = false;
            this.txDPFric.AutoSize = true;
            this.txDPFric.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txDPFric.BackColor = System.Drawing.Color.Transparent;
            this.txDPFric.IsReadOnlyText = true;
            this.txDPFric.LabelCaption = ResourceStrings.azrd(23654);
            this.txDPFric.LabelUnit = ResourceStrings.azrd(19607);
            this.txDPFric.LabelWithUnitID = false;
            this.txDPFric.Location = new System.Drawing.Point(425, 92);
            this.txDPFric.Name = ResourceStrings.azrd(23636);
            this.txDPFric.NumberOfFraction = 3.4e+38;
            this.txDPFric.NumberOfInteger = -1;
            this.txDPFric.Size = new System.Drawing.Size(413, 35);
            this.txDPFric.TabIndex = 6;
            this.txDPFric.TextBoxValue = "";
            this.txDPFric.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txDPGrav
            // 
            this.txDPGrav.AllowNegative = false;
            this.txDPGrav.AutoSize = true;
            this.txDPGrav.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txDPGrav.BackColor = System.Drawing.Color.Transparent;
            this.txDPGrav.IsReadOnlyText = true;
            this.txDPGrav.LabelCaption = ResourceStrings.azrd(23629);
            this.txDPGrav.LabelUnit = ResourceStrings.azrd(19607);
            this.txDPGrav.LabelWithUnitID = false;
            this.txDPGrav.Location = new System.Drawing.Point(425, 60);
            this.txDPGrav.Name = ResourceStrings.azrd(23622);
            this.txDPGrav.NumberOfFraction = 3.4e+38;
            this.txDPGrav.NumberOfInteger = -1;
            this.txDPGrav.Size = new System.Drawing.Size(413, 35);
            this.txDPGrav.TabIndex = 5;
            this.txDPGrav.TextBoxValue = "";
            this.txDPGrav.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txVmax
            // 
            this.txVmax.AllowNegative = false;
            this.txVmax.AutoSize = true;
            this.txVmax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txVmax.BackColor = System.Drawing.Color.Transparent;
            this.txVmax.IsReadOnlyText = true;
            this.txVmax.LabelCaption = ResourceStrings.azrd(23743);
            this.txVmax.LabelUnit = ResourceStrings.azrd(19607);
            this.txVmax.LabelWithUnitID = false;
            this.txVmax.Location = new System.Drawing.Point(425, 27);
            this.txVmax.Name = ResourceStrings.azrd(23726);
            this.txVmax.NumberOfFraction = 3.4e+38;
            this.txVmax.NumberOfInteger = -1;
            this.txVmax.Size = new System.Drawing.Size(413, 35);
            this.txVmax.TabIndex = 4;
            this.txVmax.TextBoxValue = "";
            this.txVmax.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txCmax
            // 
            this.txCmax.AllowNegative = false;
            this.txCmax.AutoSize = true;
            this.txCmax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txCmax.BackColor = System.Drawing.Color.Transparent;
            this.txCmax.IsReadOnlyText = true;
            this.txCmax.LabelCaption = ResourceStrings.azrd(23719);
            this.txCmax.LabelUnit = ResourceStrings.azrd(19607);
            this.txCmax.LabelWithUnitID = false;
            this.txCmax.Location = new System.Drawing.Point(6, 124);
            this.txCmax.Name = ResourceStrings.azrd(23702);
            this.txCmax.NumberOfFraction = 3.4e+38;
            this.txCmax.NumberOfInteger = -1;
            this.txCmax.Size = new System.Drawing.Size(413, 35);
            this.txCmax.TabIndex = 3;
            this.txCmax.TextBoxValue = "";
            this.txCmax.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txPmax
            // 
            this.txPmax.AllowNegative = false;
            this.txPmax.AutoSize = true;
            this.txPmax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txPmax.BackColor = System.Drawing.Color.Transparent;
            this.txPmax.IsReadOnlyText = true;
            this.txPmax.LabelCaption = ResourceStrings.azrd(23691);
            this.txPmax.LabelUnit = ResourceStrings.azrd(19607);
            this.txPmax.LabelWithUnitID = false;
            this.txPmax.Location = new System.Drawing.Point(6, 92);
            this.txPmax.Name = ResourceStrings.azrd(23802);
            this.txPmax.NumberOfFraction = 3.4e+38;
            this.txPmax.NumberOfInteger = -1;
            this.txPmax.Size = new System.Drawing.Size(413, 35);
            this.txPmax.TabIndex = 2;
            this.txPmax.TextBoxValue = "";
            this.txPmax.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txPout
            // 
            this.txPout.AllowNegative = false;
            this.txPout.AutoSize = true;
            this.txPout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txPout.BackColor = System.Drawing.Color.Transparent;
            this.txPout.IsReadOnlyText = true;
            this.txPout.LabelCaption = ResourceStrings.azrd(23790);
            this.txPout.LabelUnit = ResourceStrings.azrd(19607);
            this.txPout.LabelWithUnitID = false;
            this.txPout.Location = new System.Drawing.Point(6, 28);
            this.txPout.Name = ResourceStrings.azrd(23774);
            this.txPout.NumberOfFraction = 3.4e+38;
            this.txPout.NumberOfInteger = -1;
            this.txPout.Size = new System.Drawing.Size(413, 35);
            this.txPout.TabIndex = 0;
            this.txPout.TextBoxValue = "";
            this.txPout.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txTout
            // 
            this.txTout.AllowNegative = false;
            this.txTout.AutoSize = true;
            this.txTout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txTout.BackColor = System.Drawing.Color.Transparent;
            this.txTout.IsReadOnlyText = true;
            this.txTout.LabelCaption = ResourceStrings.azrd(23762);
            this.txTout.LabelUnit = ResourceStrings.azrd(19607);
            this.txTout.LabelWithUnitID = false;
            this.txTout.Location = new System.Drawing.Point(6, 60);
            this.txTout.Name = ResourceStrings.azrd(24383);
            this.txTout.NumberOfFraction = 3.4e+38;
            this.txTout.NumberOfInteger = -1;
            this.txTout.Size = new System.Drawing.Size(413, 35);
            this.txTout.TabIndex = 1;
            this.txTout.TextBoxValue = "";
            this.txTout.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // gbInput
            // 
            this.gbInput.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gbInput.Controls.Add(this.txOilAPI);
            this.gbInput.Controls.Add(this.txGasGrav);
            this.gbInput.Controls.Add(this.txWatSal);
            this.gbInput.Controls.Add(this.txN2);
            this.gbInput.Controls.Add(this.txCO2);
            this.gbInput.Controls.Add(this.txH2S);
            this.gbInput.Controls.Add(this.txGasRate);
            this.gbInput.Controls.Add(this.txWaterRate);
            this.gbInput.Controls.Add(this.txOilRate);
            this.gbInput.Controls.Add(this.txTin);
            this.gbInput.Controls.Add(this.txPin);
            this.gbInput.Location = new System.Drawing.Point(6, 6);
            this.gbInput.Name = ResourceStrings.azrd(24364);
            this.gbInput.Size = new System.Drawing.Size(863, 233);
            this.gbInput.TabIndex = 0;
            this.gbInput.TabStop = false;
            this.gbInput.Text = ResourceStrings.azrd(24358);
            // 
            // txOilAPI
            // 
            this.txOilAPI.AllowNegative = false;
            this.txOilAPI.AutoSize = true;
            this.txOilAPI.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txOilAPI.BackColor = System.Drawing.Color.Transparent;
            this.txOilAPI.IsReadOnlyText = false;
            this.txOilAPI.LabelCaption = ResourceStrings.azrd(24351);
            this.txOilAPI.LabelUnit = ResourceStrings.azrd(19607);
            this.txOilAPI.LabelWithUnitID = false;
            this.txOilAPI.Location = new System.Drawing.Point(425, 92);
            this.txOilAPI.Name = ResourceStrings.azrd(24339);
            this.txOilAPI.NumberOfFraction = 3.4e+38;
            this.txOilAPI.NumberOfInteger = -1;
            this.txOilAPI.Size = new System.Drawing.Size(413, 35);
            this.txOilAPI.TabIndex = 7;
            this.txOilAPI.TextBoxValue = "";
            this.txOilAPI.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txGasGrav
            // 
            this.txGasGrav.AllowNegative = false;
            this.txGasGrav.AutoSize = true;
            this.txGasGrav.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txGasGrav.BackColor = System.Drawing.Color.Transparent;
            this.txGasGrav.IsReadOnlyText = false;
            this.txGasGrav.LabelCaption = ResourceStrings.azrd(24324);
            this.txGasGrav.LabelUnit = ResourceStrings.azrd(19607);
            this.txGasGrav.LabelWithUnitID = false;
            this.txGasGrav.Location = new System.Drawing.Point(425, 60);
            this.txGasGrav.Name = ResourceStrings.azrd(24440);
            this.txGasGrav.NumberOfFraction = 3.4e+38;
            this.txGasGrav.NumberOfInteger = -1;
            this.txGasGrav.Size = new System.Drawing.Size(413, 35);
            this.txGasGrav.TabIndex = 6;
            this.txGasGrav.TextBoxValue = "";
            this.txGasGrav.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txWatSal
            // 
            this.txWatSal.AllowNegative = false;
            this.txWatSal.AutoSize = true;
            this.txWatSal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txWatSal.BackColor = System.Drawing.Color.Transparent;
            this.txWatSal.IsReadOnlyText = false;
            this.txWatSal.LabelCaption = ResourceStrings.azrd(24429);
            this.txWatSal.LabelUnit = ResourceStrings.azrd(19607);
            this.txWatSal.LabelWithUnitID = false;
            this.txWatSal.Location = new System.Drawing.Point(425, 28);
            this.txWatSal.Name = ResourceStrings.azrd(24418);
            this.txWatSal.NumberOfFraction = 3.4e+38;
            this.txWatSal.NumberOfInteger = -1;
            this.txWatSal.Size = new System.Drawing.Size(413, 35);
            this.txWatSal.TabIndex = 5;
            this.txWatSal.TextBoxValue = "";
            this.txWatSal.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txN2
            // 
            this.txN2.AllowNegative = false;
            this.txN2.AutoSize = true;
            this.txN2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txN2.BackColor = System.Drawing.Color.Transparent;
            this.txN2.IsReadOnlyText = false;
            this.txN2.LabelCaption = ResourceStrings.azrd(24411);
            this.txN2.LabelUnit = ResourceStrings.azrd(19607);
            this.txN2.LabelWithUnitID = false;
            this.txN2.Location = new System.Drawing.Point(425, 188);
            this.txN2.Name = ResourceStrings.azrd(24393);
            this.txN2.NumberOfFraction = 3.4e+38;
            this.txN2.NumberOfInteger = -1;
            this.txN2.Size = new System.Drawing.Size(413, 35);
            this.txN2.TabIndex = 10;
            this.txN2.TextBoxValue = "";
            this.txN2.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txCO2
            // 
            this.txCO2.AllowNegative = false;
            this.txCO2.AutoSize = true;
            this.txCO2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txCO2.BackColor = System.Drawing.Color.Transparent;
            this.txCO2.IsReadOnlyText = false;
            this.txCO2.LabelCaption = ResourceStrings.azrd(24394);
            this.txCO2.LabelUnit = ResourceStrings.azrd(19607);
            this.txCO2.LabelWithUnitID = false;
            this.txCO2.Location = new System.Drawing.Point(425, 156);
            this.txCO2.Name = ResourceStrings.azrd(24507);
            this.txCO2.NumberOfFraction = 3.4e+38;
            this.txCO2.NumberOfInteger = -1;
            this.txCO2.Size = new System.Drawing.Size(413, 35);
            this.txCO2.TabIndex = 9;
            this.txCO2.TextBoxValue = "";
            this.txCO2.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txH2S
            // 
            this.txH2S.AllowNegative = false;
            this.txH2S.AutoSize = true;
            this.txH2S.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txH2S.BackColor = System.Drawing.Color.Transparent;
            this.txH2S.IsReadOnlyText = false;
            this.txH2S.LabelCaption = ResourceStrings.azrd(24503);
            this.txH2S.LabelUnit = ResourceStrings.azrd(19607);
            this.txH2S.LabelWithUnitID = false;
            this.txH2S.Location = new System.Drawing.Point(425, 124);
            this.txH2S.Name = ResourceStrings.azrd(24484);
            this.txH2S.NumberOfFraction = 3.4e+38;
            this.txH2S.NumberOfInteger = -1;
            this.txH2S.Size = new System.Drawing.Size(413, 35);
            this.txH2S.TabIndex = 8;
            this.txH2S.TextBoxValue = "";
            this.txH2S.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txGasRate
            // 
            this.txGasRate.AllowNegative = false;
            this.txGasRate.AutoSize = true;
            this.txGasRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txGasRate.BackColor = System.Drawing.Color.Transparent;
            this.txGasRate.IsReadOnlyText = false;
            this.txGasRate.LabelCaption = ResourceStrings.azrd(24480);
            this.txGasRate.LabelUnit = ResourceStrings.azrd(19607);
            this.txGasRate.LabelWithUnitID = false;
            this.txGasRate.Location = new System.Drawing.Point(3, 156);
            this.txGasRate.Name = ResourceStrings.azrd(24475);
            this.txGasRate.NumberOfFraction = 3.4e+38;
            this.txGasRate.NumberOfInteger = -1;
            this.txGasRate.Size = new System.Drawing.Size(413, 35);
            this.txGasRate.TabIndex = 4;
            this.txGasRate.TextBoxValue = "";
            this.txGasRate.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txWaterRate
            // 
            this.txWaterRate.AllowNegative = false;
            this.txWaterRate.AutoSize = true;
            this.txWaterRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txWaterRate.BackColor = System.Drawing.Color.Transparent;
            this.txWaterRate.IsReadOnlyText = false;
            this.txWaterRate.LabelCaption = ResourceStrings.azrd(24467);
            this.txWaterRate.LabelUnit = ResourceStrings.azrd(19607);
            this.txWaterRate.LabelWithUnitID = false;
            this.txWaterRate.Location = new System.Drawing.Point(6, 124);
            this.txWaterRate.Name = ResourceStrings.azrd(24452);
            this.txWaterRate.NumberOfFraction = 3.4e+38;
            this.txWaterRate.NumberOfInteger = -1;
            this.txWaterRate.Size = new System.Drawing.Size(413, 35);
            this.txWaterRate.TabIndex = 3;
            this.txWaterRate.TextBoxValue = "";
            this.txWaterRate.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txOilRate
            // 
            this.txOilRate.AllowNegative = false;
            this.txOilRate.AutoSize = true;
            this.txOilRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txOilRate.BackColor = System.Drawing.Color.Transparent;
            this.txOilRate.IsReadOnlyText = false;
            this.txOilRate.LabelCaption = ResourceStrings.azrd(24574);
            this.txOilRate.LabelUnit = ResourceStrings.azrd(19607);
            this.txOilRate.LabelWithUnitID = false;
            this.txOilRate.Location = new System.Drawing.Point(6, 92);
            this.txOilRate.Name = ResourceStrings.azrd(24561);
            this.txOilRate.NumberOfFraction = 3.4e+38;
            this.txOilRate.NumberOfInteger = -1;
            this.txOilRate.Size = new System.Drawing.Size(413, 35);
            this.txOilRate.TabIndex = 2;
            this.txOilRate.TextBoxValue = "";
            this.txOilRate.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txTin
            // 
            this.txTin.AllowNegative = false;
            this.txTin.AutoSize = true;
            this.txTin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txTin.BackColor = System.Drawing.Color.Transparent;
            this.txTin.IsReadOnlyText = false;
            this.txTin.LabelCaption = ResourceStrings.azrd(19619);
            this.txTin.LabelUnit = ResourceStrings.azrd(19607);
            this.txTin.LabelWithUnitID = false;
            this.txTin.Location = new System.Drawing.Point(6, 60);
            this.txTin.Name = ResourceStrings.azrd(24553);
            this.txTin.NumberOfFraction = 3.4e+38;
            this.txTin.NumberOfInteger = -1;
            this.txTin.Size = new System.Drawing.Size(413, 35);
            this.txTin.TabIndex = 1;
            this.txTin.TextBoxValue = "";
            this.txTin.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // txPin
            // 
            this.txPin.AllowNegative = false;
            this.txPin.AutoSize = true;
            this.txPin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txPin.BackColor = System.Drawing.Color.Transparent;
            this.txPin.IsReadOnlyText = false;
            this.txPin.LabelCaption = ResourceStrings.azrd(19815);
            this.txPin.LabelUnit = ResourceStrings.azrd(19607);
            this.txPin.LabelWithUnitID = false;
            this.txPin.Location = new System.Drawing.Point(6, 28);
            this.txPin.Name = ResourceStrings.azrd(24541);
            this.txPin.NumberOfFraction = 3.4e+38;
            this.txPin.NumberOfInteger = -1;
            this.txPin.Size = new System.Drawing.Size(413, 35);
            this.txPin.TabIndex = 0;
            this.txPin.TextBoxValue = "";
            this.txPin.Type = TextBoxExUnit.TextBoxType.PositiveNeedPoint;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(798, 679);
            this.btCancel.Name = ResourceStrings.azrd(24532);
            this.btCancel.Size = new System.Drawing.Size(97, 26);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = ResourceStrings.azrd(20193);
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(695, 679);
            this.btOK.Name = ResourceStrings.azrd(20180);
            this.btOK.Size = new System.Drawing.Size(97, 26);
            this.btOK.TabIndex = 2;
            this.btOK.Text = ResourceStrings.azrd(20180);
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btHelp
            // 
            this.btHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btHelp.Location = new System.Drawing.Point(592, 679);
            this.btHelp.Name = ResourceStrings.azrd(24525);
            this.btHelp.Size = new System.Drawing.Size(97, 26);
            this.btHelp.TabIndex = 3;
            this.btHelp.Text = ResourceStrings.azrd(20210);
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            // 
            // ProsperCalculatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 717);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.tabControl);
            this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.azrd(16697));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ResourceStrings.azrd(24520);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = ResourceStrings.azrd(24118);
            this.tabControl.ResumeLayout(false);
            this.tabPage.ResumeLayout(false);
            this.gbInjGas.ResumeLayout(false);
            this.gbInjGas.PerformLayout();
            this.gbResults.ResumeLayout(false);
            this.gbResults.PerformLayout();
            this.gbInput.ResumeLayout(false);
            this.gbInput.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
