/*
 * Edits a CCE object in a dialog through a working clone, so the original changes only when the
 * user confirms. The constructor keeps the original, and LoadData clones it into m_data and fills
 * the input tab, the three path-to-surface tabs (index 0 oil, 1 gas, 2 total) and the results tab
 * from that clone. Run writes the current inputs into the clone and calculates on it. Confirming
 * writes the run-on-execute flag and the inputs into the clone, then copies the clone back onto
 * the original. Stage changes in the results control rebuild per-stage path copies that the chart
 * control displays.
 */
#pragma warning disable 1591

namespace PVTPResolveObjects
{
	public partial class CCEForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The object handed in by the caller, cast to CCE where used; only commitChanges writes to
		/// it, and ports and connections are read from it.
		/// </summary>
		private object m_origData;
		/// <summary>
		/// Working clone created by LoadData; every edit, copy and calculation acts on it, and it
		/// is disposed with the form if it implements IDisposable.
		/// </summary>
		private object m_data;
		/// <summary>
		/// When false, the OK-result button is disabled and commitChanges returns without copying
		/// anything.
		/// </summary>
		private bool m_editable;
		/// <summary>
		/// Per-stage path copies built in OnResultsStageChanged; they stay null until the first
		/// stage change and are disposed in Dispose.
		/// </summary>
		private Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface oilPathToSurfaceData;
		private Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface gasPathToSurfaceData;
		private Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface totalPathToSurfaceData;
		private System.Windows.Forms.TabControl tabC;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btnMainReset;
		private System.Windows.Forms.Button btnMainCancel;
		private System.Windows.Forms.TabPage tabPage3;
		private PVTPPlantForms.PathToSurfaceCtrl oilPathToSurfaceControl;
		private PVTPPlantForms.PathToSurfaceCtrl gasPathToSurfaceControl;
		private System.Windows.Forms.TabPage tabPage4;
		private PVTPPlantForms.PathToSurfaceCtrl totalPathToSurfaceControl;
		private System.Windows.Forms.TabPage tabPage5;
		private PVTPPlantForms.CCEResultsCtrl ctrlResults;
		private System.Windows.Forms.Button btnMainHelp;
		private System.Windows.Forms.Button btnMainRun;
		private System.Windows.Forms.CheckBox chkRunOnExe;
		private System.Windows.Forms.GroupBox gbOilColumnButtons;
		private System.Windows.Forms.FlowLayoutPanel panel1;
		private System.Windows.Forms.Button btnOilColumnCopyToGas;
		private System.Windows.Forms.Button btnOilColumnCopyToTotal;
		private System.Windows.Forms.Button btnOilColumnCopyToBoth;
		private System.Windows.Forms.GroupBox gbGasColumnButtons;
		private System.Windows.Forms.FlowLayoutPanel panel2;
		private System.Windows.Forms.Button btnGasColumnCopyToOil;
		private System.Windows.Forms.Button btnGasColumnCopyToTotal;
		private System.Windows.Forms.Button btnGasColumnCopyToBoth;
		private System.Windows.Forms.GroupBox gbTotalColumnButtons;
		private System.Windows.Forms.FlowLayoutPanel panel3;
		private System.Windows.Forms.Button btnTotalColumnCopyToOil;
		private System.Windows.Forms.Button btnTotalColumnCopyToGas;
		private System.Windows.Forms.Button btnTotalColumnCopyToBoth;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private PVTPPlantForms.InputControl ctrlInput;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// m_data starts null so LoadData makes a fresh clone; the stage handler is attached after
		/// InitializeComponent because ctrlResults exists only from then on.
		/// </summary>
		public CCEForm(object data, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool editable)
		{
			this.m_origData = data;
			this.m_data = null;
			this.m_editable = editable;
			this.InitializeComponent();
			this.ctrlResults.StageChanged += new PVTPPlantForms.CCEResultsCtrl.StageChangeEventHandler(this.OnResultsStageChanged);
			// btnMainReset carries DialogResult.OK and is the only shown path to commitChanges, so
			// disabling it keeps a read-only dialog from committing.
			if (!this.m_editable)
			{
				this.btnMainReset.Enabled = false;
			}
			// LoadData runs last because it fills controls that InitializeComponent creates.
			this.LoadData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// The finally makes base.Dispose run even if one of the Dispose calls throws.
			try
			{
				if (disposing)
				{
					System.IDisposable data = this.m_data as System.IDisposable;
					if (data != null)
						data.Dispose();

					if (this.oilPathToSurfaceData != null)
						((System.IDisposable)(this.oilPathToSurfaceData)).Dispose();

					if (this.gasPathToSurfaceData != null)
						((System.IDisposable)(this.gasPathToSurfaceData)).Dispose();

					if (this.totalPathToSurfaceData != null)
						((System.IDisposable)(this.totalPathToSurfaceData)).Dispose();

					if (this.components != null)
						((System.IDisposable)(this.components)).Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Clones the original only when m_data is null, so a repeat call would keep the existing
		/// clone and only reload the controls from it.
		/// </summary>
		private void LoadData()
		{
			Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE origData = this.m_origData as Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE;
			if (this.m_data == null)
			{
				this.m_data = origData.Clone();
			}
			Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE data = this.m_data as Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE;
			if (data == null)
			{
				return;
			}
			// The clone's connections are queried next and by Run, so the ports are copied from
			// the original onto it first.
			origData.CopyPortsTo(data);
			// Run is disabled when no composition is connected; btnMainRun_Click repeats the check
			// and also rejects zero components.
			if (data.GetConnectedComposition() == null)
			{
				this.btnMainRun.Enabled = false;
			}
			// Each variable is registered under a StringTable key, and the same key later fetches
			// its range control and manual values, so LoadData and SaveInputs must use identical
			// keys.
			this.ctrlInput.AddVariable(new PVTPPlantForms.InputControlVariable(StringTable.aior(21807), 16013u), new PVTPPlantForms.InputControlVariable(StringTable.aior(21807), 16014u), data.unitSystem);
			this.ctrlInput.AddVariable(new PVTPPlantForms.InputControlVariable(StringTable.aior(21814), 16015u), new PVTPPlantForms.InputControlVariable(StringTable.aior(21814), 16016u), data.unitSystem);
			this.ctrlInput.InputMode = data.InputMode;

			// The auto range and the manual list are both loaded whatever InputMode is, and
			// SaveInputs reads both back.
			PVTPPlantForms.DefineRangeControl pressureRange = this.ctrlInput.AutoControl(StringTable.aior(21807));
			pressureRange.MinValue = data.MinPressure;
			pressureRange.MaxValue = data.MaxPressure;
			pressureRange.NumberValues = data.NumPressures;
			this.ctrlInput.setManualValues(StringTable.aior(21807), data.ManualPressuresArray);

			PVTPPlantForms.DefineRangeControl temperatureRange = this.ctrlInput.AutoControl(StringTable.aior(21814));
			temperatureRange.MinValue = data.MinTemperature;
			temperatureRange.MaxValue = data.MaxTemperature;
			temperatureRange.NumberValues = data.NumTemperatures;
			this.ctrlInput.setManualValues(StringTable.aior(21814), data.ManualTemperaturesArray);

			// The index mapping 0 oil, 1 gas, 2 total is the same one CopyDataFrom and
			// OnResultsStageChanged rely on.
			Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface oilPath = data.PathsToSurface[0];
			Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface gasPath = data.PathsToSurface[1];
			Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface totalPath = data.PathsToSurface[2];
			this.oilPathToSurfaceControl.Setup(oilPath.ProcessData, data.unitSystem, oilPath.agpe, oilPath.CreateCtrlDelegates());
			this.gasPathToSurfaceControl.Setup(gasPath.ProcessData, data.unitSystem, gasPath.agpe, gasPath.CreateCtrlDelegates());
			this.totalPathToSurfaceControl.Setup(totalPath.ProcessData, data.unitSystem, totalPath.agpe, totalPath.CreateCtrlDelegates());

			// A connected master path marks all three tabs as delegated; without one, each tab is
			// delegated only when its own path is connected on the original.
			bool masterConnected = origData.GetConnectedMasterPathToSurface() != null;
			this.oilPathToSurfaceControl.IsDelegated = masterConnected || origData.GetConnectedPathToSurface(PVTPPlantForms.CCEPathToSurface.Oil) != null;
			this.gasPathToSurfaceControl.IsDelegated = masterConnected || origData.GetConnectedPathToSurface(PVTPPlantForms.CCEPathToSurface.Gas) != null;
			this.totalPathToSurfaceControl.IsDelegated = masterConnected || origData.GetConnectedPathToSurface(PVTPPlantForms.CCEPathToSurface.Total) != null;

			this.ShowResults();
			// Any positive SolveOnExecute checks the box; commitChanges writes back only 1 or 0.
			this.chkRunOnExe.Checked = data.SolveOnExecute > 0;
		}

		/// <summary>
		/// Binds the results control to the clone's CalcResults; called at load and after each
		/// successful run so new results appear.
		/// </summary>
		private void ShowResults()
		{
			Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE data = this.m_data as Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE;
			if (data != null)
			{
				this.ctrlResults.Setup<Beldevel.BRIDEVIK.ResolveObj.PVTP.CCECalcResults>(data.CalcResults, data.unitSystem, data.resultsUnits);
			}
		}

		/// <summary>
		/// The order matters: the flag and SaveInputs must reach the clone before CopyDataTo, or
		/// the original would receive stale input values.
		/// </summary>
		private void commitChanges()
		{
			if (!this.m_editable || this.m_data == null || this.m_origData == null)
			{
				return;
			}
			Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE data = this.m_data as Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE;
			Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE origData = this.m_origData as Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE;
			data.SolveOnExecute = this.chkRunOnExe.Checked ? 1 : 0;
			this.SaveInputs();
			data.CopyDataTo(origData);
		}

		/// <summary>
		/// Mirror of the input part of LoadData, reading the same keys back into the clone; it
		/// assumes m_data holds a CCE.
		/// </summary>
		private void SaveInputs()
		{
			Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE data = this.m_data as Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE;
			data.InputMode = this.ctrlInput.InputMode;

			PVTPPlantForms.DefineRangeControl pressureRange = this.ctrlInput.AutoControl(StringTable.aior(21807));
			data.MinPressure = pressureRange.MinValue;
			data.MaxPressure = pressureRange.MaxValue;
			data.NumPressures = pressureRange.NumberValues;
			data.ManualPressuresArray = this.ctrlInput.getManualValues(StringTable.aior(21807));

			PVTPPlantForms.DefineRangeControl temperatureRange = this.ctrlInput.AutoControl(StringTable.aior(21814));
			data.MinTemperature = temperatureRange.MinValue;
			data.MaxTemperature = temperatureRange.MaxValue;
			data.NumTemperatures = temperatureRange.NumberValues;
			data.ManualTemperaturesArray = this.ctrlInput.getManualValues(StringTable.aior(21814));
		}

		/// <summary>
		/// Has no body, so Cancel or a user close leaves the original exactly as it was, since only
		/// commitChanges writes to it.
		/// </summary>
		private void CancelChanges()
		{
		}

		/// <summary>
		/// Copies one path's data onto another inside the clone, then calls Setup on the target tab
		/// so it shows the copied data. Equal indices return at once. Example: Oil→Both runs (0,1)
		/// then (0,2).
		/// </summary>
		private void CopyDataFrom(int source, int target)
		{
			if (source == target)
			{
				return;
			}
			Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE data = this.m_data as Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE;
			Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface sourcePath = data.PathsToSurface[source];
			Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface targetPath = data.PathsToSurface[target];
			sourcePath.CopyDataTo(targetPath);

			PVTPPlantForms.PathToSurfaceCtrl targetControl = null;
			switch (target)
			{
				case 0:
					targetControl = this.oilPathToSurfaceControl;
					break;
				case 1:
					targetControl = this.gasPathToSurfaceControl;
					break;
				case 2:
					targetControl = this.totalPathToSurfaceControl;
					break;
			}
			targetControl.Setup(targetPath.ProcessData, data.unitSystem, targetPath.agpe, targetPath.CreateCtrlDelegates());
		}

		/// <summary>
		/// Clones the three paths of the working copy, loads the stage's results and the working
		/// composition into those copies, and hands their ProcessData to the sender, so m_data's
		/// own paths are left untouched.
		/// </summary>
		private unsafe void OnResultsStageChanged(PVTPPlantForms.CCEResultsCtrl sender, PVTPPlantForms.CCEResultsCtrl.StageChangeEventArgs e)
		{
			Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE data = this.m_data as Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE;
			if (data == null)
			{
				return;
			}
			this.oilPathToSurfaceData = data.PathsToSurface[0].Clone() as Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface;
			this.gasPathToSurfaceData = data.PathsToSurface[1].Clone() as Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface;
			this.totalPathToSurfaceData = data.PathsToSurface[2].Clone() as Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface;
			// If any Clone fails to yield a PathToSurface, the sender is not updated.
			if (this.oilPathToSurfaceData == null || this.gasPathToSurfaceData == null || this.totalPathToSurfaceData == null)
			{
				return;
			}
			this.oilPathToSurfaceData.CopyResultsFromResultsObject(e.Result.OilPathToSurfaceResults);
			this.gasPathToSurfaceData.CopyResultsFromResultsObject(e.Result.GasPathToSurfaceResults);
			this.totalPathToSurfaceData.CopyResultsFromResultsObject(e.Result.TotalPathToSurfaceResults);
			// GetWorkingComposition returns a native pointer, which is why the method is unsafe;
			// each copy loads the same composition.
			this.oilPathToSurfaceData.LoadNativeComposition((void*)data.GetWorkingComposition());
			this.gasPathToSurfaceData.LoadNativeComposition((void*)data.GetWorkingComposition());
			this.totalPathToSurfaceData.LoadNativeComposition((void*)data.GetWorkingComposition());
			sender.SetProcessData(this.oilPathToSurfaceData.ProcessData, this.gasPathToSurfaceData.ProcessData, this.totalPathToSurfaceData.ProcessData, data.unitSystem, this.oilPathToSurfaceData.agpe);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PVTPResolveObjects.CCEForm));
			this.tabC = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.gbOilColumnButtons = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnOilColumnCopyToGas = new System.Windows.Forms.Button();
			this.btnOilColumnCopyToTotal = new System.Windows.Forms.Button();
			this.btnOilColumnCopyToBoth = new System.Windows.Forms.Button();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.gbGasColumnButtons = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnGasColumnCopyToOil = new System.Windows.Forms.Button();
			this.btnGasColumnCopyToTotal = new System.Windows.Forms.Button();
			this.btnGasColumnCopyToBoth = new System.Windows.Forms.Button();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.gbTotalColumnButtons = new System.Windows.Forms.GroupBox();
			this.panel3 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnTotalColumnCopyToOil = new System.Windows.Forms.Button();
			this.btnTotalColumnCopyToGas = new System.Windows.Forms.Button();
			this.btnTotalColumnCopyToBoth = new System.Windows.Forms.Button();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnMainReset = new System.Windows.Forms.Button();
			this.btnMainCancel = new System.Windows.Forms.Button();
			this.btnMainHelp = new System.Windows.Forms.Button();
			this.btnMainRun = new System.Windows.Forms.Button();
			this.chkRunOnExe = new System.Windows.Forms.CheckBox();
			this.oilPathToSurfaceControl = new PVTPPlantForms.PathToSurfaceCtrl();
			this.gasPathToSurfaceControl = new PVTPPlantForms.PathToSurfaceCtrl();
			this.totalPathToSurfaceControl = new PVTPPlantForms.PathToSurfaceCtrl();
			this.ctrlResults = new PVTPPlantForms.CCEResultsCtrl();
			this.ctrlInput = new PVTPPlantForms.InputControl();

			this.tabC.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.gbOilColumnButtons.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.gbGasColumnButtons.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.gbTotalColumnButtons.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabC
			// 
			this.tabC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabC.Controls.Add(this.tabPage1);
			this.tabC.Controls.Add(this.tabPage2);
			this.tabC.Controls.Add(this.tabPage3);
			this.tabC.Controls.Add(this.tabPage4);
			this.tabC.Controls.Add(this.tabPage5);
			this.tabC.Location = new System.Drawing.Point(4, 3);
			this.tabC.Name = "tabC";
			this.tabC.SelectedIndex = 0;
			this.tabC.Size = new System.Drawing.Size(878, 531);
			this.tabC.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.ctrlInput);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(870, 505);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Define Inputs";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.oilPathToSurfaceControl);
			this.tabPage2.Controls.Add(this.gbOilColumnButtons);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(870, 505);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Oil";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// gbOilColumnButtons
			// 
			this.gbOilColumnButtons.AutoSize = true;
			this.gbOilColumnButtons.Controls.Add(this.panel1);
			this.gbOilColumnButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gbOilColumnButtons.Location = new System.Drawing.Point(0, 457);
			this.gbOilColumnButtons.Name = "gbOilColumnButtons";
			this.gbOilColumnButtons.Size = new System.Drawing.Size(870, 48);
			this.gbOilColumnButtons.TabIndex = 2;
			this.gbOilColumnButtons.TabStop = false;
			this.gbOilColumnButtons.Text = StringTable.aior(21879);
			// 
			// panel1
			// 
			this.panel1.AutoSize = true;
			this.panel1.Controls.Add(this.btnOilColumnCopyToGas);
			this.panel1.Controls.Add(this.btnOilColumnCopyToTotal);
			this.panel1.Controls.Add(this.btnOilColumnCopyToBoth);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(864, 29);
			this.panel1.TabIndex = 1;
			// 
			// btnOilColumnCopyToGas
			// 
			this.btnOilColumnCopyToGas.Location = new System.Drawing.Point(3, 3);
			this.btnOilColumnCopyToGas.Name = "btnOilColumnCopyToGas";
			this.btnOilColumnCopyToGas.Size = new System.Drawing.Size(75, 23);
			this.btnOilColumnCopyToGas.TabIndex = 0;
			this.btnOilColumnCopyToGas.Text = "Gas";
			this.btnOilColumnCopyToGas.UseVisualStyleBackColor = true;
			this.btnOilColumnCopyToGas.Click += new System.EventHandler(this.btnOilColumnCopyToGas_Click);
			// 
			// btnOilColumnCopyToTotal
			// 
			this.btnOilColumnCopyToTotal.Location = new System.Drawing.Point(84, 3);
			this.btnOilColumnCopyToTotal.Name = "btnOilColumnCopyToTotal";
			this.btnOilColumnCopyToTotal.Size = new System.Drawing.Size(75, 23);
			this.btnOilColumnCopyToTotal.TabIndex = 1;
			this.btnOilColumnCopyToTotal.Text = "Total";
			this.btnOilColumnCopyToTotal.UseVisualStyleBackColor = true;
			this.btnOilColumnCopyToTotal.Click += new System.EventHandler(this.btnOilColumnCopyToTotal_Click);
			// 
			// btnOilColumnCopyToBoth
			// 
			this.btnOilColumnCopyToBoth.Location = new System.Drawing.Point(165, 3);
			this.btnOilColumnCopyToBoth.Name = "btnOilColumnCopyToBoth";
			this.btnOilColumnCopyToBoth.Size = new System.Drawing.Size(75, 23);
			this.btnOilColumnCopyToBoth.TabIndex = 2;
			this.btnOilColumnCopyToBoth.Text = "Both";
			this.btnOilColumnCopyToBoth.UseVisualStyleBackColor = true;
			this.btnOilColumnCopyToBoth.Click += new System.EventHandler(this.btnOilColumnCopyToBoth_Click);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.gasPathToSurfaceControl);
			this.tabPage3.Controls.Add(this.gbGasColumnButtons);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(870, 505);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Gas";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// gbGasColumnButtons
			// 
			this.gbGasColumnButtons.AutoSize = true;
			this.gbGasColumnButtons.Controls.Add(this.panel2);
			this.gbGasColumnButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gbGasColumnButtons.Location = new System.Drawing.Point(0, 457);
			this.gbGasColumnButtons.Name = "gbGasColumnButtons";
			this.gbGasColumnButtons.Size = new System.Drawing.Size(870, 48);
			this.gbGasColumnButtons.TabIndex = 3;
			this.gbGasColumnButtons.TabStop = false;
			this.gbGasColumnButtons.Text = StringTable.aior(21879);
			// 
			// panel2
			// 
			this.panel2.AutoSize = true;
			this.panel2.Controls.Add(this.btnGasColumnCopyToOil);
			this.panel2.Controls.Add(this.btnGasColumnCopyToTotal);
			this.panel2.Controls.Add(this.btnGasColumnCopyToBoth);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 16);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(864, 29);
			this.panel2.TabIndex = 1;
			// 
			// btnGasColumnCopyToOil
			// 
			this.btnGasColumnCopyToOil.Location = new System.Drawing.Point(3, 3);
			this.btnGasColumnCopyToOil.Name = "btnGasColumnCopyToOil";
			this.btnGasColumnCopyToOil.Size = new System.Drawing.Size(75, 23);
			this.btnGasColumnCopyToOil.TabIndex = 0;
			this.btnGasColumnCopyToOil.Text = "Oil";
			this.btnGasColumnCopyToOil.UseVisualStyleBackColor = true;
			this.btnGasColumnCopyToOil.Click += new System.EventHandler(this.btnGasColumnCopyToOil_Click);
			// 
			// btnGasColumnCopyToTotal
			// 
			this.btnGasColumnCopyToTotal.Location = new System.Drawing.Point(84, 3);
			this.btnGasColumnCopyToTotal.Name = "btnGasColumnCopyToTotal";
			this.btnGasColumnCopyToTotal.Size = new System.Drawing.Size(75, 23);
			this.btnGasColumnCopyToTotal.TabIndex = 1;
			this.btnGasColumnCopyToTotal.Text = "Total";
			this.btnGasColumnCopyToTotal.UseVisualStyleBackColor = true;
			this.btnGasColumnCopyToTotal.Click += new System.EventHandler(this.btnGasColumnCopyToTotal_Click);
			// 
			// btnGasColumnCopyToBoth
			// 
			this.btnGasColumnCopyToBoth.Location = new System.Drawing.Point(165, 3);
			this.btnGasColumnCopyToBoth.Name = "btnGasColumnCopyToBoth";
			this.btnGasColumnCopyToBoth.Size = new System.Drawing.Size(75, 23);
			this.btnGasColumnCopyToBoth.TabIndex = 2;
			this.btnGasColumnCopyToBoth.Text = "Both";
			this.btnGasColumnCopyToBoth.UseVisualStyleBackColor = true;
			this.btnGasColumnCopyToBoth.Click += new System.EventHandler(this.btnGasColumnCopyToBoth_Click);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.totalPathToSurfaceControl);
			this.tabPage4.Controls.Add(this.gbTotalColumnButtons);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(870, 505);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Total";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// gbTotalColumnButtons
			// 
			this.gbTotalColumnButtons.AutoSize = true;
			this.gbTotalColumnButtons.Controls.Add(this.panel3);
			this.gbTotalColumnButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gbTotalColumnButtons.Location = new System.Drawing.Point(0, 457);
			this.gbTotalColumnButtons.Name = "gbTotalColumnButtons";
			this.gbTotalColumnButtons.Size = new System.Drawing.Size(870, 48);
			this.gbTotalColumnButtons.TabIndex = 4;
			this.gbTotalColumnButtons.TabStop = false;
			this.gbTotalColumnButtons.Text = StringTable.aior(21879);
			// 
			// panel3
			// 
			this.panel3.AutoSize = true;
			this.panel3.Controls.Add(this.btnTotalColumnCopyToOil);
			this.panel3.Controls.Add(this.btnTotalColumnCopyToGas);
			this.panel3.Controls.Add(this.btnTotalColumnCopyToBoth);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(3, 16);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(864, 29);
			this.panel3.TabIndex = 1;
			// 
			// btnTotalColumnCopyToOil
			// 
			this.btnTotalColumnCopyToOil.Location = new System.Drawing.Point(3, 3);
			this.btnTotalColumnCopyToOil.Name = "btnTotalColumnCopyToOil";
			this.btnTotalColumnCopyToOil.Size = new System.Drawing.Size(75, 23);
			this.btnTotalColumnCopyToOil.TabIndex = 0;
			this.btnTotalColumnCopyToOil.Text = "Oil";
			this.btnTotalColumnCopyToOil.UseVisualStyleBackColor = true;
			this.btnTotalColumnCopyToOil.Click += new System.EventHandler(this.btnTotalColumnCopyToOil_Click);
			// 
			// btnTotalColumnCopyToGas
			// 
			this.btnTotalColumnCopyToGas.Location = new System.Drawing.Point(84, 3);
			this.btnTotalColumnCopyToGas.Name = "btnTotalColumnCopyToGas";
			this.btnTotalColumnCopyToGas.Size = new System.Drawing.Size(75, 23);
			this.btnTotalColumnCopyToGas.TabIndex = 1;
			this.btnTotalColumnCopyToGas.Text = "Gas";
			this.btnTotalColumnCopyToGas.UseVisualStyleBackColor = true;
			this.btnTotalColumnCopyToGas.Click += new System.EventHandler(this.btnTotalColumnCopyToGas_Click);
			// 
			// btnTotalColumnCopyToBoth
			// 
			this.btnTotalColumnCopyToBoth.Location = new System.Drawing.Point(165, 3);
			this.btnTotalColumnCopyToBoth.Name = "btnTotalColumnCopyToBoth";
			this.btnTotalColumnCopyToBoth.Size = new System.Drawing.Size(75, 23);
			this.btnTotalColumnCopyToBoth.TabIndex = 2;
			this.btnTotalColumnCopyToBoth.Text = "Both";
			this.btnTotalColumnCopyToBoth.UseVisualStyleBackColor = true;
			this.btnTotalColumnCopyToBoth.Click += new System.EventHandler(this.btnTotalColumnCopyToBoth_Click);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.tableLayoutPanel1);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(870, 505);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Charts";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.ctrlResults, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(870, 505);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// btnMainReset
			// 
			this.btnMainReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMainReset.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnMainReset.Location = new System.Drawing.Point(788, 541);
			this.btnMainReset.Name = "btnMainReset";
			this.btnMainReset.Size = new System.Drawing.Size(94, 28);
			this.btnMainReset.TabIndex = 1;
			this.btnMainReset.Text = "Close";
			this.btnMainReset.UseVisualStyleBackColor = true;
			this.btnMainReset.Click += new System.EventHandler(this.btnMainReset_Click);
			// 
			// btnMainCancel
			// 
			this.btnMainCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMainCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnMainCancel.Location = new System.Drawing.Point(688, 541);
			this.btnMainCancel.Name = "btnMainCancel";
			this.btnMainCancel.Size = new System.Drawing.Size(94, 28);
			this.btnMainCancel.TabIndex = 2;
			this.btnMainCancel.Text = "Cancel";
			this.btnMainCancel.UseVisualStyleBackColor = true;
			this.btnMainCancel.Click += new System.EventHandler(this.btnMainCancel_Click);
			// 
			// btnMainHelp
			// 
			this.btnMainHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMainHelp.Location = new System.Drawing.Point(485, 541);
			this.btnMainHelp.Name = "btnMainHelp";
			this.btnMainHelp.Size = new System.Drawing.Size(94, 28);
			this.btnMainHelp.TabIndex = 3;
			this.btnMainHelp.Text = "Help";
			this.btnMainHelp.UseVisualStyleBackColor = true;
			this.btnMainHelp.Click += new System.EventHandler(this.btnMainHelp_Click);
			// 
			// btnMainRun
			// 
			this.btnMainRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMainRun.Location = new System.Drawing.Point(585, 541);
			this.btnMainRun.Name = "btnMainRun";
			this.btnMainRun.Size = new System.Drawing.Size(97, 28);
			this.btnMainRun.TabIndex = 4;
			this.btnMainRun.Text = "Run";
			this.btnMainRun.UseVisualStyleBackColor = true;
			this.btnMainRun.Click += new System.EventHandler(this.btnMainRun_Click);
			// 
			// chkRunOnExe
			// 
			this.chkRunOnExe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkRunOnExe.AutoSize = true;
			this.chkRunOnExe.Location = new System.Drawing.Point(4, 548);
			this.chkRunOnExe.Name = "chkRunOnExe";
			this.chkRunOnExe.Size = new System.Drawing.Size(231, 17);
			this.chkRunOnExe.TabIndex = 6;
			this.chkRunOnExe.Text = "Calculate on Execute Network (Shift+E or F5)";
			this.chkRunOnExe.UseVisualStyleBackColor = true;
			// 
			// ctrlInput
			// 
			this.ctrlInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlInput.Location = new System.Drawing.Point(3, 3);
			this.ctrlInput.Name = "ctrlInput";
			this.ctrlInput.Size = new System.Drawing.Size(864, 499);
			this.ctrlInput.TabIndex = 0;
			// 
			// oilPathToSurfaceControl
			// 
			this.oilPathToSurfaceControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oilPathToSurfaceControl.IsDelegated = false;
			this.oilPathToSurfaceControl.Location = new System.Drawing.Point(0, 0);
			this.oilPathToSurfaceControl.Margin = new System.Windows.Forms.Padding(4);
			this.oilPathToSurfaceControl.MinimumSize = new System.Drawing.Size(75, 81);
			this.oilPathToSurfaceControl.Name = "oilPathToSurfaceControl";
			this.oilPathToSurfaceControl.Size = new System.Drawing.Size(870, 457);
			this.oilPathToSurfaceControl.TabIndex = 0;
			// 
			// gasPathToSurfaceControl
			// 
			this.gasPathToSurfaceControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gasPathToSurfaceControl.IsDelegated = false;
			this.gasPathToSurfaceControl.Location = new System.Drawing.Point(0, 0);
			this.gasPathToSurfaceControl.Margin = new System.Windows.Forms.Padding(4);
			this.gasPathToSurfaceControl.MinimumSize = new System.Drawing.Size(75, 81);
			this.gasPathToSurfaceControl.Name = "gasPathToSurfaceControl";
			this.gasPathToSurfaceControl.Size = new System.Drawing.Size(870, 457);
			this.gasPathToSurfaceControl.TabIndex = 0;
			// 
			// totalPathToSurfaceControl
			// 
			this.totalPathToSurfaceControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.totalPathToSurfaceControl.IsDelegated = false;
			this.totalPathToSurfaceControl.Location = new System.Drawing.Point(0, 0);
			this.totalPathToSurfaceControl.Margin = new System.Windows.Forms.Padding(4);
			this.totalPathToSurfaceControl.MinimumSize = new System.Drawing.Size(75, 81);
			this.totalPathToSurfaceControl.Name = "totalPathToSurfaceControl";
			this.totalPathToSurfaceControl.Size = new System.Drawing.Size(870, 457);
			this.totalPathToSurfaceControl.TabIndex = 1;
			// 
			// ctrlResults
			// 
			this.ctrlResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlResults.Location = new System.Drawing.Point(4, 4);
			this.ctrlResults.Margin = new System.Windows.Forms.Padding(4);
			this.ctrlResults.Name = "ctrlResults";
			this.ctrlResults.Size = new System.Drawing.Size(862, 497);
			this.ctrlResults.TabIndex = 0;
			// 
			// CCEForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(887, 580);
			this.Controls.Add(this.chkRunOnExe);
			this.Controls.Add(this.btnMainRun);
			this.Controls.Add(this.btnMainHelp);
			this.Controls.Add(this.btnMainCancel);
			this.Controls.Add(this.btnMainReset);
			this.Controls.Add(this.tabC);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CCEForm";
			this.Text = "PVT Properties Input";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CCEForm_FormClosing);
			this.tabC.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.gbOilColumnButtons.ResumeLayout(false);
			this.gbOilColumnButtons.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.gbGasColumnButtons.ResumeLayout(false);
			this.gbGasColumnButtons.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.gbTotalColumnButtons.ResumeLayout(false);
			this.gbTotalColumnButtons.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Each copy button calls CopyDataFrom(source, target) with 0 oil, 1 gas, 2 total; the Both
		/// buttons make two calls.
		/// </summary>
		private void btnOilColumnCopyToGas_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnOilColumnCopyToGas.Click
		{
			this.CopyDataFrom(0, 1);
		}

		private void btnOilColumnCopyToTotal_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnOilColumnCopyToTotal.Click
		{
			this.CopyDataFrom(0, 2);
		}

		private void btnOilColumnCopyToBoth_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnOilColumnCopyToBoth.Click
		{
			this.CopyDataFrom(0, 1);
			this.CopyDataFrom(0, 2);
		}

		private void btnGasColumnCopyToOil_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnGasColumnCopyToOil.Click
		{
			this.CopyDataFrom(1, 0);
		}

		private void btnGasColumnCopyToTotal_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnGasColumnCopyToTotal.Click
		{
			this.CopyDataFrom(1, 2);
		}

		private void btnGasColumnCopyToBoth_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnGasColumnCopyToBoth.Click
		{
			this.CopyDataFrom(1, 0);
			this.CopyDataFrom(1, 2);
		}

		private void btnTotalColumnCopyToOil_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnTotalColumnCopyToOil.Click
		{
			this.CopyDataFrom(2, 0);
		}

		private void btnTotalColumnCopyToGas_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnTotalColumnCopyToGas.Click
		{
			this.CopyDataFrom(2, 1);
		}

		private void btnTotalColumnCopyToBoth_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnTotalColumnCopyToBoth.Click
		{
			this.CopyDataFrom(2, 0);
			this.CopyDataFrom(2, 1);
		}

		/// <summary>
		/// This button is labelled Close and has DialogResult.OK, so on a modal dialog it commits
		/// and then closes.
		/// </summary>
		private void btnMainReset_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnMainReset.Click
		{
			this.commitChanges();
		}

		private void btnMainCancel_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnMainCancel.Click
		{
			this.CancelChanges();
		}

		private void CCEForm_FormClosing(
			System.Object sender,
			System.Windows.Forms.FormClosingEventArgs e
		) // Handles FormClosing
		{
			// Only a close started by the user runs CancelChanges; other close reasons skip it.
			if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
			{
				this.CancelChanges();
			}
		}

		private void btnMainHelp_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnMainHelp.Click
		{
			System.String topic;
			// The topic text embeds ResolveMajorVersion and is passed as the topic argument of
			// Help.ShowHelp for CPVT_Methods.htm.
			topic = System.String.Format("This help topic applies to Resolve Objects for Resolve {0} (Object Dev Guide v11.00)", global::Module1.ResolveMajorVersion);
			System.Windows.Forms.Help.ShowHelp(this, "CPVT_Methods.htm", System.Windows.Forms.HelpNavigator.TopicId, topic);
		}

		private void btnMainRun_Click(
			System.Object sender,
			System.EventArgs e
		) // Handles btnMainRun.Click
		{
			// Assumes m_data holds a CCE, which LoadData guarantees when the original is a CCE.
			Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE data = this.m_data as Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE;
			Beldevel.BRIDEVIK.ResolveObj.PxFlashCom composition = data.GetConnectedComposition();
			// Checked before SaveInputs, so a rejected run leaves the clone unchanged.
			if (composition == null || composition.NumComponents <= 0)
			{
				System.Windows.Forms.MessageBox.Show(this, "The number of components for the input stream is not greater than 0.. operation aborted..\n", StringTable.aior(23387), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return;
			}
			// Puts the current control values into the clone, so the calculation uses what is on
			// screen; the original is not touched.
			this.SaveInputs();
			// The abort form is shown modeless with the data as IAbort, and its isRunAborted flag
			// decides the failure message.
			PVTPPlantForms.AbortForm abortForm = new PVTPPlantForms.AbortForm((PVTPPlantForms.IAbort)data, this);
			try
			{
				abortForm.Show();
				// A non-zero return is failure: an aborted run gets its own message, otherwise
				// ErrorString is used, and an empty ErrorString falls back to a generic message.
				if (Beldevel.BRIDEVIK.ResolveObj.PVTP.CCE.Calculate(data, composition) != 0)
				{
					System.String message = data.ErrorString;
					if (abortForm.isRunAborted)
					{
						message = StringTable.aior(23305);
					}
					else if (message == System.String.Empty)
					{
						message = StringTable.aior(23325);
					}
					System.Windows.Forms.MessageBox.Show(this, message, StringTable.aior(23387), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					abortForm.Close();
					return;
				}
			}
			catch (System.Exception ex)
			{
				// An exception from Calculate is shown the same way and also closes the abort form
				// before returning.
				System.Windows.Forms.MessageBox.Show(this, ex.Message, StringTable.aior(23387), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				abortForm.Close();
				return;
			}
			// Only a successful run reaches here: the results are rebound to the clone and the
			// form is repainted before the success message.
			abortForm.Close();
			this.ShowResults();
			this.Invalidate();
			System.Windows.Forms.MessageBox.Show(this, StringTable.aior(23471), StringTable.aior(23387), System.Windows.Forms.MessageBoxButtons.OK);
		}
	}
}
#pragma warning restore 1591
