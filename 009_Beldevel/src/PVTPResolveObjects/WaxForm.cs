/*
 * A Windows Forms dialog for editing a Wax object's options and two test lists, and for running
 * its calculation. The constructor builds the controls and calls PopulateFormFromInputData, which
 * clones the caller's Wax into outputDataObj; from then on every helper reads and writes only that
 * clone. Grid cells hold text in user units: the Populate methods format stored field values into
 * the cells, and the Read/Save methods parse the cells back and convert them to field units.
 * Calculate saves the grids into the clone, runs Wax.Calculate and repopulates to show the
 * results. OK saves the form and copies the clone into the caller's object, and closing the form
 * disposes the clone.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PVTPPlantForms;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

namespace PVTPResolveObjects
{
	public partial class WaxForm : Form
	{
		/// <summary>
		/// Unit ids passed to the Wax unit system for pressure and temperature conversion and
		/// labels; the two step ids go only to DefineRangesForm.SetupNewRange, each paired with its
		/// quantity id.
		/// </summary>
		private const int PressureUnitId = 16035;
		private const int PressureStepUnitId = 16036;
		private const int TemperatureUnitId = 16033;
		private const int TemperatureStepUnitId = 16034;

		/// <summary>
		/// The caller's object. It changes only in _OnOk, through CopyDataTo from the clone.
		/// </summary>
		private object inputDataObj;
		/// <summary>
		/// Working clone of the input Wax, created once by PopulateFormFromInputData. Every save,
		/// calculation and grid refresh works on it.
		/// </summary>
		private object outputDataObj;
		/// <summary>
		/// Gates _OnOk and enables the OK button; when false, the dialog can still calculate on the
		/// clone but never writes back.
		/// </summary>
		private bool bIsEditable;
		private DataGridView waxTestPressuresGrid;
		private Button defineNewPressuresRangeButton;
		private DataGridView testPressuresGrid;
		private Button defineNewRangeButton;
		private Steema.TeeChart.TChart waxAppearanceChart;
		private Steema.TeeChart.Styles.Line waxAppearanceResultSeries;
		private Steema.TeeChart.Tools.MarksTip marksTip1;
		private Button helpButton;
		private Button plotButton;
		private CheckBox cb_SolveOnExecute;
		private FlowLayoutPanel amountButtonsPanel;
		private FlowLayoutPanel dialogButtonsPanel;
		private FlowLayoutPanel appearanceButtonsPanel;
		private DataGridViewTextBoxColumn appearancePressureColumn;
		private DataGridViewTextBoxColumn appearanceTemperatureColumn;
		private DataGridViewTextBoxColumn amountPressureColumn;
		private DataGridViewTextBoxColumn amountTemperatureColumn;
		private DataGridViewTextBoxColumn phaseNumberColumn;
		private DataGridViewTextBoxColumn solidsMolePercentColumn;
		private DataGridViewTextBoxColumn solidsWeightPercentColumn;
		private DataGridViewTextBoxColumn gasMolePercentColumn;
		private DataGridViewTextBoxColumn liquidMolePercentColumn;
		private SplitContainer appearanceSplitContainer;
		private Button calculateButton;
		private Button okButton;
		private Button cancelButton;
		private TabControl tabControl;
		private TabPage optionsTab;
		private TabPage appearanceTab;
		private TabPage amountTab;
		private GroupBox waxModelGroupBox;
		private CheckBox cb_SplitPseudos;
		private ComboBox waxModelMenu;
		private Container components;
		/// <summary>
		/// Numeric format string used for every number shown in the grids, and parsed by
		/// SignificantFigures.
		/// </summary>
		private string strSigFigs;

		/// <summary>
		/// Handles CellClick on both grids. A click on the row header (column -1) switches to
		/// keystroke/F2 editing and ends any edit, so the row can be selected without opening a
		/// cell. A click on any other cell restores EditOnEnter and starts editing at once;
		/// BeginEdit runs only when the mode actually changes.
		/// </summary>
		private void DataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView aDataGrid = sender as DataGridView;
			DataGridView newGrid = aDataGrid;

			if (newGrid != null)
			{
				if (e.ColumnIndex == -1)
				{
					newGrid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
					newGrid.EndEdit();
				}
				else if (newGrid.EditMode != DataGridViewEditMode.EditOnEnter)
				{
					newGrid.EditMode = DataGridViewEditMode.EditOnEnter;
					newGrid.BeginEdit(false);
				}
			}
		}

		/// <summary>
		/// If any step after field setup throws, the finally block disposes the base form's
		/// resources before the exception reaches the caller. The CellClick handlers must be
		/// attached and the grids built before PopulateFormFromInputData fills them.
		/// </summary>
		public WaxForm(object dataObject, bool editable)
		{
			object newDataObj = dataObject;
			inputDataObj = newDataObj;
			outputDataObj = null;
			bIsEditable = editable;
			strSigFigs = StringTable.aior(22993);

			bool success = false;
			try
			{
				InitializeComponent();
				okButton.Enabled = bIsEditable;
				marksTip1.HideDelay = 32767;
				marksTip1.MouseDelay = 250;
				this.waxTestPressuresGrid.CellClick += new DataGridViewCellEventHandler(this.DataGridView_CellEnter);
				this.testPressuresGrid.CellClick += new DataGridViewCellEventHandler(this.DataGridView_CellEnter);
				PopulateFormFromInputData();
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Returns -1 when nothing is selected; otherwise the index among the five menu items.
		/// </summary>
		public int WaxModel
		{
			get
			{
				return this.waxModelMenu.SelectedIndex;
			}
		}

		public bool SplitOutPseudos
		{
			get
			{
				return this.cb_SplitPseudos.Checked;
			}
		}

		public int SignificantFigures
		{
			get
			{
				int sigFigs;
				// strSigFigs holds a numeric format string such as "G6". Substring(1) drops the
				// format letter, so "G8" yields 8. If the digits don't parse, the count falls back
				// to 6.
				if(!Int32.TryParse(strSigFigs.Substring(1, strSigFigs.Length-1), out sigFigs))
				{
					sigFigs = 6;
				}
				return sigFigs;
			}
			set
			{
				// Zero or negative values are ignored. For example, 8 makes strSigFigs "G8".
				if(value > 0)
				{
					int sigFigs = value;
					strSigFigs = "G" + sigFigs.ToString();
				}
			}
		}

		/// <summary>
		/// Disposes the working clone and, if it is set, the component container; called from
		/// Dispose(true).
		/// </summary>
		private void DisposeManaged()
		{
			IDisposable disposableData = outputDataObj as IDisposable;
			if (disposableData != null)
			{
				disposableData.Dispose();
			}
			if (components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Builds three tabs: options, appearance (pressure grid beside a chart) and amount
		/// (pressure/temperature inputs plus five read-only result columns). It also wires every
		/// button, menu, chart and closing handler. OK and Cancel carry DialogResult values, so
		/// either closes the dialog; OK closes it after _OnOk runs. Cancel has no handler, so
		/// nothing is copied back.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(WaxForm));
			this.helpButton = new Button();
			this.calculateButton = new Button();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.tabControl = new TabControl();
			this.optionsTab = new TabPage();
			this.cb_SolveOnExecute = new CheckBox();
			this.cb_SplitPseudos = new CheckBox();
			this.waxModelGroupBox = new GroupBox();
			this.waxModelMenu = new ComboBox();
			this.appearanceTab = new TabPage();
			this.appearanceSplitContainer = new SplitContainer();
			this.waxTestPressuresGrid = new DataGridView();
			this.appearancePressureColumn = new DataGridViewTextBoxColumn();
			this.appearanceTemperatureColumn = new DataGridViewTextBoxColumn();
			this.waxAppearanceChart = new Steema.TeeChart.TChart();
			this.waxAppearanceResultSeries = new Steema.TeeChart.Styles.Line();
			this.marksTip1 = new Steema.TeeChart.Tools.MarksTip();
			this.appearanceButtonsPanel = new FlowLayoutPanel();
			this.defineNewPressuresRangeButton = new Button();
			this.amountTab = new TabPage();
			this.testPressuresGrid = new DataGridView();
			this.amountPressureColumn = new DataGridViewTextBoxColumn();
			this.amountTemperatureColumn = new DataGridViewTextBoxColumn();
			this.phaseNumberColumn = new DataGridViewTextBoxColumn();
			this.solidsMolePercentColumn = new DataGridViewTextBoxColumn();
			this.solidsWeightPercentColumn = new DataGridViewTextBoxColumn();
			this.gasMolePercentColumn = new DataGridViewTextBoxColumn();
			this.liquidMolePercentColumn = new DataGridViewTextBoxColumn();
			this.amountButtonsPanel = new FlowLayoutPanel();
			this.defineNewRangeButton = new Button();
			this.plotButton = new Button();
			this.dialogButtonsPanel = new FlowLayoutPanel();
			this.tabControl.SuspendLayout();
			this.optionsTab.SuspendLayout();
			this.waxModelGroupBox.SuspendLayout();
			this.appearanceTab.SuspendLayout();
			((ISupportInitialize)(this.appearanceSplitContainer)).BeginInit();
			this.appearanceSplitContainer.Panel1.SuspendLayout();
			this.appearanceSplitContainer.Panel2.SuspendLayout();
			this.appearanceSplitContainer.SuspendLayout();
			((ISupportInitialize)(this.waxTestPressuresGrid)).BeginInit();
			this.appearanceButtonsPanel.SuspendLayout();
			this.amountTab.SuspendLayout();
			((ISupportInitialize)(this.testPressuresGrid)).BeginInit();
			this.amountButtonsPanel.SuspendLayout();
			this.dialogButtonsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// helpButton
			// 
			this.helpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.helpButton.FlatAppearance.BorderColor = SystemColors.ControlDark;
			this.helpButton.FlatAppearance.MouseDownBackColor = SystemColors.Control;
			this.helpButton.FlatAppearance.MouseOverBackColor = SystemColors.Control;
			this.helpButton.Location = new Point(415, 3);
			this.helpButton.Name = StringTable.aior(19782);
			this.helpButton.Size = new Size(75, 23);
			this.helpButton.TabIndex = 2;
			this.helpButton.Text = StringTable.aior(23149);
			this.helpButton.UseVisualStyleBackColor = true;
			this.helpButton.Click += new EventHandler(this._OnHelp);
			// 
			// calculateButton
			// 
			this.calculateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.calculateButton.FlatAppearance.BorderColor = SystemColors.ControlDark;
			this.calculateButton.FlatAppearance.MouseDownBackColor = SystemColors.Control;
			this.calculateButton.FlatAppearance.MouseOverBackColor = SystemColors.Control;
			this.calculateButton.Location = new Point(496, 3);
			this.calculateButton.Name = StringTable.aior(17277);
			this.calculateButton.Size = new Size(75, 23);
			this.calculateButton.TabIndex = 2;
			this.calculateButton.Text = StringTable.aior(23165);
			this.calculateButton.UseVisualStyleBackColor = true;
			this.calculateButton.Click += new EventHandler(this._OnCalculate);
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(658, 3);
			this.okButton.Name = StringTable.aior(16921);
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = StringTable.aior(23067);
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this._OnOk);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(577, 3);
			this.cancelButton.Name = StringTable.aior(16995);
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = StringTable.aior(23137);
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.optionsTab);
			this.tabControl.Controls.Add(this.appearanceTab);
			this.tabControl.Controls.Add(this.amountTab);
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Location = new Point(0, 0);
			this.tabControl.Name = StringTable.aior(17221);
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new Size(736, 339);
			this.tabControl.TabIndex = 9;
			// 
			// optionsTab
			// 
			this.optionsTab.AutoScroll = true;
			this.optionsTab.Controls.Add(this.cb_SolveOnExecute);
			this.optionsTab.Controls.Add(this.cb_SplitPseudos);
			this.optionsTab.Controls.Add(this.waxModelGroupBox);
			this.optionsTab.Location = new Point(4, 22);
			this.optionsTab.Name = StringTable.aior(30468);
			this.optionsTab.Size = new Size(728, 313);
			this.optionsTab.TabIndex = 0;
			this.optionsTab.Text = StringTable.aior(17314);
			this.optionsTab.UseVisualStyleBackColor = true;
			// 
			// cb_SolveOnExecute
			// 
			this.cb_SolveOnExecute.AutoSize = true;
			this.cb_SolveOnExecute.Location = new Point(21, 160);
			this.cb_SolveOnExecute.Name = StringTable.aior(23115);
			this.cb_SolveOnExecute.Size = new Size(231, 17);
			this.cb_SolveOnExecute.TabIndex = 4;
			this.cb_SolveOnExecute.Text = StringTable.aior(23132);
			this.cb_SolveOnExecute.UseVisualStyleBackColor = true;
			// 
			// cb_SplitPseudos
			// 
			this.cb_SplitPseudos.AutoSize = true;
			this.cb_SplitPseudos.Location = new Point(21, 122);
			this.cb_SplitPseudos.Name = StringTable.aior(25531);
			this.cb_SplitPseudos.Size = new Size(169, 17);
			this.cb_SplitPseudos.TabIndex = 3;
			this.cb_SplitPseudos.Text = StringTable.aior(25491);
			this.cb_SplitPseudos.UseVisualStyleBackColor = true;
			// 
			// waxModelGroupBox
			// 
			this.waxModelGroupBox.Controls.Add(this.waxModelMenu);
			this.waxModelGroupBox.Location = new Point(6, 6);
			this.waxModelGroupBox.Name = StringTable.aior(17357);
			this.waxModelGroupBox.Size = new Size(288, 91);
			this.waxModelGroupBox.TabIndex = 0;
			this.waxModelGroupBox.TabStop = false;
			this.waxModelGroupBox.Text = StringTable.aior(25582);
			this.waxModelGroupBox.Visible = false;
			// 
			// waxModelMenu
			// 
			this.waxModelMenu.DropDownStyle = ComboBoxStyle.DropDownList;
			this.waxModelMenu.FormattingEnabled = true;
			this.waxModelMenu.Items.AddRange(new object[] {
				StringTable.aior(25536),
				StringTable.aior(25555),
				StringTable.aior(24615),
				StringTable.aior(24624),
				StringTable.aior(24577)});
			this.waxModelMenu.Location = new Point(18, 40);
			this.waxModelMenu.Name = StringTable.aior(24588);
			this.waxModelMenu.Size = new Size(215, 21);
			this.waxModelMenu.TabIndex = 0;
			this.waxModelMenu.Visible = false;
			this.waxModelMenu.SelectedIndexChanged += new EventHandler(this._onSolverChanged);
			// 
			// appearanceTab
			// 
			this.appearanceTab.AutoScroll = true;
			this.appearanceTab.Controls.Add(this.appearanceSplitContainer);
			this.appearanceTab.Controls.Add(this.appearanceButtonsPanel);
			this.appearanceTab.Location = new Point(4, 22);
			this.appearanceTab.Name = StringTable.aior(24675);
			this.appearanceTab.Size = new Size(728, 313);
			this.appearanceTab.TabIndex = 1;
			this.appearanceTab.Text = StringTable.aior(24690);
			this.appearanceTab.UseVisualStyleBackColor = true;
			// 
			// appearanceSplitContainer
			// 
			this.appearanceSplitContainer.Dock = DockStyle.Fill;
			this.appearanceSplitContainer.Location = new Point(0, 0);
			this.appearanceSplitContainer.Name = StringTable.aior(24655);
			this.appearanceSplitContainer.Panel1.Controls.Add(this.waxTestPressuresGrid);
			this.appearanceSplitContainer.Panel2.Controls.Add(this.waxAppearanceChart);
			this.appearanceSplitContainer.Size = new Size(728, 282);
			this.appearanceSplitContainer.SplitterDistance = 241;
			this.appearanceSplitContainer.TabIndex = 3;
			// 
			// waxTestPressuresGrid
			// 
			this.waxTestPressuresGrid.AllowDrop = true;
			this.waxTestPressuresGrid.AllowUserToResizeColumns = false;
			this.waxTestPressuresGrid.AllowUserToResizeRows = false;
			this.waxTestPressuresGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			this.waxTestPressuresGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.waxTestPressuresGrid.Columns.AddRange(new DataGridViewColumn[] {
				this.appearancePressureColumn,
				this.appearanceTemperatureColumn});
			this.waxTestPressuresGrid.Dock = DockStyle.Fill;
			this.waxTestPressuresGrid.EditMode = DataGridViewEditMode.EditOnEnter;
			this.waxTestPressuresGrid.Location = new Point(0, 0);
			this.waxTestPressuresGrid.Name = StringTable.aior(24742);
			this.waxTestPressuresGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.waxTestPressuresGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.waxTestPressuresGrid.Size = new Size(241, 282);
			this.waxTestPressuresGrid.TabIndex = 0;
			// 
			// appearancePressureColumn
			// 
			this.appearancePressureColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.appearancePressureColumn.HeaderText = StringTable.aior(29343);
			this.appearancePressureColumn.Name = StringTable.aior(30111);
			// 
			// appearanceTemperatureColumn
			// 
			this.appearanceTemperatureColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle1.BackColor = Color.LightGray;
			dataGridViewCellStyle1.SelectionBackColor = Color.LightGray;
			this.appearanceTemperatureColumn.DefaultCellStyle = dataGridViewCellStyle1;
			this.appearanceTemperatureColumn.HeaderText = StringTable.aior(29324);
			this.appearanceTemperatureColumn.Name = StringTable.aior(24756);
			this.appearanceTemperatureColumn.ReadOnly = true;
			this.appearanceTemperatureColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// waxAppearanceChart
			// 
			this.waxAppearanceChart.Aspect.View3D = false;
			this.waxAppearanceChart.Axes.Bottom.Labels.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.Bottom.Labels.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.Bottom.Labels.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.Bottom.Labels.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.Bottom.MinorTicks.Visible = false;
			this.waxAppearanceChart.Axes.Bottom.Title.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.Bottom.Title.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.Bottom.Title.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.Bottom.Title.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.Bottom.Title.Caption = StringTable.aior(21814);
			this.waxAppearanceChart.Axes.Bottom.Title.Lines = new string[] {
				StringTable.aior(21814)};
			this.waxAppearanceChart.Axes.Depth.Labels.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.Depth.Labels.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.Depth.Labels.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.Depth.Labels.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.Depth.Title.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.Depth.Title.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.Depth.Title.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.Depth.Title.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.DepthTop.Labels.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.DepthTop.Labels.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.DepthTop.Labels.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.DepthTop.Labels.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.DepthTop.Title.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.DepthTop.Title.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.DepthTop.Title.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.DepthTop.Title.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.Left.Labels.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.Left.Labels.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.Left.Labels.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.Left.Labels.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.Left.MinorTicks.Visible = false;
			this.waxAppearanceChart.Axes.Left.Title.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.Left.Title.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.Left.Title.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.Left.Title.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.Left.Title.Caption = StringTable.aior(21807);
			this.waxAppearanceChart.Axes.Left.Title.Lines = new string[] {
				StringTable.aior(21807)};
			this.waxAppearanceChart.Axes.Right.Labels.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.Right.Labels.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.Right.Labels.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.Right.Labels.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.Right.Title.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.Right.Title.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.Right.Title.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.Right.Title.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.Top.Labels.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.Top.Labels.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.Top.Labels.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.Top.Labels.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Axes.Top.MinorTicks.Visible = false;
			this.waxAppearanceChart.Axes.Top.Title.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Axes.Top.Title.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Axes.Top.Title.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Axes.Top.Title.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Cursor = Cursors.Default;
			this.waxAppearanceChart.Dock = DockStyle.Fill;
			this.waxAppearanceChart.Footer.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Footer.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Footer.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Footer.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Header.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Header.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Header.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Header.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Header.Lines = new string[] {
				StringTable.aior(24708)};
			this.waxAppearanceChart.Legend.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Legend.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Legend.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Legend.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Legend.Title.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Legend.Title.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Legend.Title.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Legend.Title.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Legend.Visible = false;
			this.waxAppearanceChart.Location = new Point(0, 0);
			this.waxAppearanceChart.Name = StringTable.aior(24800);
			this.waxAppearanceChart.Panel.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Panel.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Panel.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Panel.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Series.Add(this.waxAppearanceResultSeries);
			this.waxAppearanceChart.Size = new Size(483, 282);
			this.waxAppearanceChart.SubFooter.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.SubFooter.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.SubFooter.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.SubFooter.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.SubHeader.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.SubHeader.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.SubHeader.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.SubHeader.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.TabIndex = 5;
			this.waxAppearanceChart.Tools.Add(this.marksTip1);
			this.waxAppearanceChart.Walls.Back.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Walls.Back.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Walls.Back.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Walls.Back.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Walls.Bottom.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Walls.Bottom.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Walls.Bottom.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Walls.Bottom.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Walls.Left.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Walls.Left.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Walls.Left.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Walls.Left.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.Walls.Right.Bevel.ColorOne = Color.FromArgb(255, 255, 255);
			this.waxAppearanceChart.Walls.Right.Bevel.ColorTwo = Color.FromArgb(128, 128, 128);
			this.waxAppearanceChart.Walls.Right.Bevel.StringColorOne = StringTable.aior(16606);
			this.waxAppearanceChart.Walls.Right.Bevel.StringColorTwo = StringTable.aior(16677);
			this.waxAppearanceChart.MouseDoubleClick += new MouseEventHandler(this._OnChartDoubleClick);
			// 
			// waxAppearanceResultSeries
			// 
			this.waxAppearanceResultSeries.Brush.Color = Color.FromArgb(68, 102, 163);
			this.waxAppearanceResultSeries.Gradient.EndColor = Color.FromArgb(180, 194, 219);
			this.waxAppearanceResultSeries.Gradient.MiddleColor = Color.Empty;
			this.waxAppearanceResultSeries.Gradient.StartColor = Color.FromArgb(68, 102, 163);
			this.waxAppearanceResultSeries.Color = Color.FromArgb(68, 102, 163);
			this.waxAppearanceResultSeries.ColorEach = false;
			this.waxAppearanceResultSeries.LinePen.Color = Color.FromArgb(41, 61, 98);
			this.waxAppearanceResultSeries.Pointer.Brush.Color = Color.FromArgb(68, 102, 163);
			this.waxAppearanceResultSeries.Pointer.HorizSize = 2;
			this.waxAppearanceResultSeries.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
			this.waxAppearanceResultSeries.Pointer.VertSize = 2;
			this.waxAppearanceResultSeries.Pointer.Visible = true;
			this.waxAppearanceResultSeries.Title = StringTable.aior(16660);
			this.waxAppearanceResultSeries.XValues.DataMember = StringTable.aior(16670);
			this.waxAppearanceResultSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
			this.waxAppearanceResultSeries.YValues.DataMember = StringTable.aior(16668);
			// 
			// marksTip1
			// 
			this.marksTip1.Style = Steema.TeeChart.Styles.MarksStyles.XY;
			this.marksTip1.GetText += new Steema.TeeChart.Tools.MarksTipGetTextEventHandler(this._OnMarksTipGetText);
			// 
			// appearanceButtonsPanel
			// 
			this.appearanceButtonsPanel.AutoSize = true;
			this.appearanceButtonsPanel.Controls.Add(this.defineNewPressuresRangeButton);
			this.appearanceButtonsPanel.Dock = DockStyle.Bottom;
			this.appearanceButtonsPanel.Location = new Point(0, 282);
			this.appearanceButtonsPanel.Margin = new Padding(0);
			this.appearanceButtonsPanel.Name = StringTable.aior(21901);
			this.appearanceButtonsPanel.Size = new Size(728, 31);
			this.appearanceButtonsPanel.TabIndex = 4;
			// 
			// defineNewPressuresRangeButton
			// 
			this.defineNewPressuresRangeButton.Location = new Point(3, 3);
			this.defineNewPressuresRangeButton.Name = StringTable.aior(24827);
			this.defineNewPressuresRangeButton.Size = new Size(175, 25);
			this.defineNewPressuresRangeButton.TabIndex = 1;
			this.defineNewPressuresRangeButton.Text = StringTable.aior(24785);
			this.defineNewPressuresRangeButton.UseVisualStyleBackColor = true;
			this.defineNewPressuresRangeButton.Click += new EventHandler(this._OnDefineNewPressuresRange);
			// 
			// amountTab
			// 
			this.amountTab.AutoScroll = true;
			this.amountTab.Controls.Add(this.testPressuresGrid);
			this.amountTab.Controls.Add(this.amountButtonsPanel);
			this.amountTab.Location = new Point(4, 22);
			this.amountTab.Name = StringTable.aior(24873);
			this.amountTab.Size = new Size(728, 313);
			this.amountTab.TabIndex = 2;
			this.amountTab.Text = StringTable.aior(24884);
			this.amountTab.UseVisualStyleBackColor = true;
			// 
			// testPressuresGrid
			// 
			this.testPressuresGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.testPressuresGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.testPressuresGrid.Columns.AddRange(new DataGridViewColumn[] {
				this.amountPressureColumn,
				this.amountTemperatureColumn,
				this.phaseNumberColumn,
				this.solidsMolePercentColumn,
				this.solidsWeightPercentColumn,
				this.gasMolePercentColumn,
				this.liquidMolePercentColumn});
			this.testPressuresGrid.Dock = DockStyle.Fill;
			this.testPressuresGrid.EditMode = DataGridViewEditMode.EditOnEnter;
			this.testPressuresGrid.Location = new Point(0, 0);
			this.testPressuresGrid.Name = StringTable.aior(24843);
			this.testPressuresGrid.Size = new Size(728, 284);
			this.testPressuresGrid.TabIndex = 0;
			// 
			// amountPressureColumn
			// 
			this.amountPressureColumn.HeaderText = StringTable.aior(21807);
			this.amountPressureColumn.Name = StringTable.aior(24853);
			// 
			// amountTemperatureColumn
			// 
			this.amountTemperatureColumn.HeaderText = StringTable.aior(21814);
			this.amountTemperatureColumn.Name = StringTable.aior(24938);
			// 
			// phaseNumberColumn
			// 
			dataGridViewCellStyle2.BackColor = Color.LightGray;
			dataGridViewCellStyle2.SelectionBackColor = Color.LightGray;
			this.phaseNumberColumn.DefaultCellStyle = dataGridViewCellStyle2;
			this.phaseNumberColumn.FillWeight = 60F;
			this.phaseNumberColumn.HeaderText = StringTable.aior(24956);
			this.phaseNumberColumn.Name = StringTable.aior(24915);
			this.phaseNumberColumn.ReadOnly = true;
			this.phaseNumberColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// solidsMolePercentColumn
			// 
			dataGridViewCellStyle3.BackColor = Color.LightGray;
			dataGridViewCellStyle3.SelectionBackColor = Color.LightGray;
			this.solidsMolePercentColumn.DefaultCellStyle = dataGridViewCellStyle3;
			this.solidsMolePercentColumn.FillWeight = 90F;
			this.solidsMolePercentColumn.HeaderText = StringTable.aior(24999);
			this.solidsMolePercentColumn.Name = StringTable.aior(25022);
			this.solidsMolePercentColumn.ReadOnly = true;
			this.solidsMolePercentColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// solidsWeightPercentColumn
			// 
			dataGridViewCellStyle4.BackColor = Color.LightGray;
			dataGridViewCellStyle4.SelectionBackColor = Color.LightGray;
			this.solidsWeightPercentColumn.DefaultCellStyle = dataGridViewCellStyle4;
			this.solidsWeightPercentColumn.FillWeight = 90F;
			this.solidsWeightPercentColumn.HeaderText = StringTable.aior(24986);
			this.solidsWeightPercentColumn.Name = StringTable.aior(25069);
			this.solidsWeightPercentColumn.ReadOnly = true;
			this.solidsWeightPercentColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// gasMolePercentColumn
			// 
			dataGridViewCellStyle5.BackColor = Color.LightGray;
			dataGridViewCellStyle5.SelectionBackColor = Color.LightGray;
			this.gasMolePercentColumn.DefaultCellStyle = dataGridViewCellStyle5;
			this.gasMolePercentColumn.FillWeight = 90F;
			this.gasMolePercentColumn.HeaderText = StringTable.aior(25024);
			this.gasMolePercentColumn.Name = StringTable.aior(25049);
			this.gasMolePercentColumn.ReadOnly = true;
			this.gasMolePercentColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// liquidMolePercentColumn
			// 
			dataGridViewCellStyle6.BackColor = Color.LightGray;
			dataGridViewCellStyle6.SelectionBackColor = Color.LightGray;
			this.liquidMolePercentColumn.DefaultCellStyle = dataGridViewCellStyle6;
			this.liquidMolePercentColumn.FillWeight = 90F;
			this.liquidMolePercentColumn.HeaderText = StringTable.aior(26159);
			this.liquidMolePercentColumn.Name = StringTable.aior(26117);
			this.liquidMolePercentColumn.ReadOnly = true;
			this.liquidMolePercentColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// amountButtonsPanel
			// 
			this.amountButtonsPanel.AutoSize = true;
			this.amountButtonsPanel.Controls.Add(this.defineNewRangeButton);
			this.amountButtonsPanel.Controls.Add(this.plotButton);
			this.amountButtonsPanel.Dock = DockStyle.Bottom;
			this.amountButtonsPanel.Location = new Point(0, 284);
			this.amountButtonsPanel.Name = StringTable.aior(21839);
			this.amountButtonsPanel.Padding = new Padding(2);
			this.amountButtonsPanel.Size = new Size(728, 29);
			this.amountButtonsPanel.TabIndex = 2;
			// 
			// defineNewRangeButton
			// 
			this.defineNewRangeButton.Location = new Point(2, 2);
			this.defineNewRangeButton.Margin = new Padding(0);
			this.defineNewRangeButton.Name = StringTable.aior(26211);
			this.defineNewRangeButton.Size = new Size(257, 25);
			this.defineNewRangeButton.TabIndex = 2;
			this.defineNewRangeButton.Text = StringTable.aior(26229);
			this.defineNewRangeButton.UseVisualStyleBackColor = true;
			this.defineNewRangeButton.Click += new EventHandler(this._OnDefineNewRange);
			// 
			// plotButton
			// 
			this.plotButton.Location = new Point(284, 2);
			this.plotButton.Margin = new Padding(25, 0, 0, 0);
			this.plotButton.Name = StringTable.aior(26204);
			this.plotButton.Size = new Size(75, 25);
			this.plotButton.TabIndex = 3;
			this.plotButton.Text = StringTable.aior(31322);
			this.plotButton.UseVisualStyleBackColor = true;
			this.plotButton.Click += new EventHandler(this._OnClickNotes);
			// 
			// dialogButtonsPanel
			// 
			this.dialogButtonsPanel.AutoSize = true;
			this.dialogButtonsPanel.Controls.Add(this.okButton);
			this.dialogButtonsPanel.Controls.Add(this.cancelButton);
			this.dialogButtonsPanel.Controls.Add(this.calculateButton);
			this.dialogButtonsPanel.Controls.Add(this.helpButton);
			this.dialogButtonsPanel.Dock = DockStyle.Bottom;
			this.dialogButtonsPanel.FlowDirection = FlowDirection.RightToLeft;
			this.dialogButtonsPanel.Location = new Point(0, 339);
			this.dialogButtonsPanel.Name = StringTable.aior(18031);
			this.dialogButtonsPanel.Size = new Size(736, 29);
			this.dialogButtonsPanel.TabIndex = 7;
			// 
			// WaxForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new Size(736, 368);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.dialogButtonsPanel);
			this.Icon = (Icon)resources.GetObject(StringTable.aior(23328));
			this.Name = StringTable.aior(26288);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = StringTable.aior(26296);
			this.FormClosing += new FormClosingEventHandler(this._OnFormClosing);
			this.tabControl.ResumeLayout(false);
			this.optionsTab.ResumeLayout(false);
			this.optionsTab.PerformLayout();
			this.waxModelGroupBox.ResumeLayout(false);
			this.appearanceTab.ResumeLayout(false);
			this.appearanceTab.PerformLayout();
			this.appearanceSplitContainer.Panel1.ResumeLayout(false);
			this.appearanceSplitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.appearanceSplitContainer)).EndInit();
			this.appearanceSplitContainer.ResumeLayout(false);
			((ISupportInitialize)(this.waxTestPressuresGrid)).EndInit();
			this.appearanceButtonsPanel.ResumeLayout(false);
			this.amountTab.ResumeLayout(false);
			this.amountTab.PerformLayout();
			((ISupportInitialize)(this.testPressuresGrid)).EndInit();
			this.amountButtonsPanel.ResumeLayout(false);
			this.dialogButtonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private bool AppearanceTestsChanged()
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return false;
			}
			WaxAppearanceTest tests = wax.WaxAppearanceTests;
			if (tests == null)
			{
				return false;
			}
			// Rows.Count includes the empty new-row placeholder, so one is subtracted. With 4 grid
			// rows, 3 tests are compared. A count mismatch alone counts as a change.
			int rowCount = waxTestPressuresGrid.Rows.Count - 1;
			if (rowCount != tests.TestsCount)
			{
				return true;
			}
			// Only pressures are compared, because the temperature column here is read-only
			// output.
			for (int row = 0; row < rowCount; row++)
			{
				string pressureText = (string)waxTestPressuresGrid.Rows[row].Cells[0].Value;
				// The check compares formatted text, not numbers. Each stored pressure is
				// converted to user units, formatted with strSigFigs and compared with the cell
				// string, so any text difference counts as a change.
				string pressure = UserText(wax, PressureUnitId, tests.get_Pressures(row));
				if (pressureText != pressure)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Like AppearanceTestsChanged, but each row must match in both pressure and temperature,
		/// since both are inputs on this tab.
		/// </summary>
		private bool AmountTestsChanged()
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return false;
			}
			WaxAmount tests = wax.WaxAmountTests;
			if (tests == null)
			{
				return false;
			}
			int rowCount = testPressuresGrid.Rows.Count - 1;
			if (rowCount != tests.TestsCount)
			{
				return true;
			}
			for (int row = 0; row < rowCount; row++)
			{
				string pressureText = (string)testPressuresGrid.Rows[row].Cells[0].Value;
				string pressure = UserText(wax, PressureUnitId, tests.get_Pressures(row));
				string temperatureText = (string)testPressuresGrid.Rows[row].Cells[1].Value;
				string temperature = UserText(wax, TemperatureUnitId, tests.get_Temperatures(row));
				if (pressureText != pressure || temperatureText != temperature)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>A stored field value as its grid cell shows it: in user units, or the NA text.</summary>
		private string UserText(Wax wax, int unitId, double fieldValue)
		{
			return RslvConstants.IsNotNA(fieldValue)
				? wax.unitSystem.FieldToUser(unitId, fieldValue, 1).ToString(strSigFigs) : StringTable.aior(23909);
		}

		/// <summary>
		/// Returns quietly when the input is not a Wax. After Calculate the clone already exists,
		/// so no new clone is made and the calculated results stay visible; ports are still copied
		/// from the input on every call.
		/// </summary>
		private void PopulateFormFromInputData()
		{
			Wax inputWax = inputDataObj as Wax;
			if (inputWax == null)
			{
				return;
			}
			if (outputDataObj == null)
			{
				outputDataObj = inputWax.Clone();
			}
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return;
			}
			inputWax.CopyPortsTo(wax);
			cb_SolveOnExecute.Checked = wax.SolveOnExecute > 0;
			// A negative stored model gives no selection (-1).
			waxModelMenu.SelectedIndex = wax.WaxModel >= 0 ? wax.WaxModel : -1;
			cb_SplitPseudos.Checked = wax.SplitOutPseudos != 0;
			PopulateAppearanceTests();
			PopulateAmountTests();
		}

		private void PopulateAppearanceTests()
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return;
			}
			WaxAppearanceTest tests = wax.WaxAppearanceTests;
			if (tests == null)
			{
				return;
			}
			string pressureUnit = wax.unitSystem.GetUnit(PressureUnitId, false, 1);
			string temperatureUnit = wax.unitSystem.GetUnit(TemperatureUnitId, false, 1);
			waxTestPressuresGrid.Columns[0].HeaderText = string.Format(StringTable.aior(18141), pressureUnit);
			waxTestPressuresGrid.Columns[1].HeaderText = string.Format(StringTable.aior(18127), temperatureUnit);
			List<double> pressures = tests.PressuresArray;
			ReadOnlyCollection<double> temperatures = tests.AppearanceTemperatureArray;
			// Temperatures count as results only when there is one for each pressure; otherwise
			// every temperature cell shows the NA text.
			bool hasResults = pressures.Count > 0 && temperatures.Count == pressures.Count;

			waxTestPressuresGrid.Rows.Clear();
			for (int row = 0; row < pressures.Count; row++)
			{
				waxTestPressuresGrid.Rows.Add();
				DataGridViewRow gridRow = waxTestPressuresGrid.Rows[row];
				if (RslvConstants.IsNotNA(pressures[row]))
				{
					gridRow.Cells[0].Value = wax.unitSystem.FieldToUser(PressureUnitId, pressures[row], 1).ToString(strSigFigs);
				}
				else
				{
					gridRow.Cells[0].Value = StringTable.aior(23909);
				}
				if (hasResults && RslvConstants.IsNotNA(temperatures[row]))
				{
					gridRow.Cells[1].Value = wax.unitSystem.FieldToUser(TemperatureUnitId, temperatures[row], 1).ToString(strSigFigs);
				}
				else
				{
					gridRow.Cells[1].Value = StringTable.aior(23909);
				}
			}

			waxAppearanceChart.Axes.Left.Title.Text = string.Format(StringTable.aior(18127), temperatureUnit);
			waxAppearanceChart.Axes.Bottom.Title.Text = string.Format(StringTable.aior(18141), pressureUnit);
			// Repainting is paused while the series is rebuilt point by point, then the chart is
			// invalidated once.
			waxAppearanceChart.AutoRepaint = false;
			waxAppearanceResultSeries.Clear();
			if (hasResults)
			{
				// Points are parsed back from the cell text with the same current culture used to
				// format them. Rows whose pressure does not parse are skipped, which includes NA
				// text and the placeholder row with a null value. An unparsable temperature is
				// plotted as LdNA.
				foreach (DataGridViewRow gridRow in waxTestPressuresGrid.Rows)
				{
					double pressure;
					double temperature;
					if (!double.TryParse((string)gridRow.Cells[0].Value, out pressure))
					{
						continue;
					}
					if (!double.TryParse((string)gridRow.Cells[1].Value, out temperature))
					{
						temperature = RslvConstants.LdNA;
					}
					waxAppearanceResultSeries.Add(pressure, temperature);
				}
			}
			waxAppearanceChart.AutoRepaint = true;
			waxAppearanceChart.Invalidate();
		}

		private void PopulateAmountTests()
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return;
			}
			WaxAmount tests = wax.WaxAmountTests;
			if (tests == null)
			{
				return;
			}
			string pressureUnit = wax.unitSystem.GetUnit(PressureUnitId, false, 1);
			string temperatureUnit = wax.unitSystem.GetUnit(TemperatureUnitId, false, 1);
			testPressuresGrid.Columns[0].HeaderText = string.Format(StringTable.aior(18141), pressureUnit);
			testPressuresGrid.Columns[1].HeaderText = string.Format(StringTable.aior(18127), temperatureUnit);
			List<double> pressures = tests.PressuresArray;
			List<double> temperatures = tests.TemperaturesArray;
			ReadOnlyCollection<int> phases = tests.NumberOfPhasesArray;
			ReadOnlyCollection<double> solidsMole = tests.SolidsMolePercentArray;
			ReadOnlyCollection<double> solidsWeight = tests.SolidsWeightPercentArray;
			ReadOnlyCollection<double> gasMole = tests.GasMolePercentArray;
			ReadOnlyCollection<double> liquidMole = tests.LiquidMolePercentArray;

			// With empty or mismatched input lists, only the plot button is disabled and the
			// existing rows are left in place.
			if (temperatures.Count <= 0 || pressures.Count <= 0 || pressures.Count != temperatures.Count)
			{
				plotButton.Enabled = false;
				return;
			}
			// Results are shown only when there is a phase count for every pressure; the plot
			// button follows the same test.
			bool hasResults = phases.Count == pressures.Count;
			plotButton.Enabled = hasResults;

			testPressuresGrid.Rows.Clear();
			string notAvailable = StringTable.aior(23909);
			for (int row = 0; row < pressures.Count; row++)
			{
				testPressuresGrid.Rows.Add();
				DataGridViewRow gridRow = testPressuresGrid.Rows[row];
				gridRow.Cells[0].Value = UserText(wax, PressureUnitId, pressures[row]);
				gridRow.Cells[1].Value = UserText(wax, TemperatureUnitId, temperatures[row]);
				if (hasResults)
				{
					// A phase count of zero or less shows the NA text. Percentages are formatted
					// as stored, with no unit conversion.
					gridRow.Cells[2].Value = phases[row] > 0 ? phases[row].ToString() : notAvailable;
					gridRow.Cells[3].Value = RslvConstants.IsNotNA(solidsMole[row]) ? solidsMole[row].ToString(strSigFigs) : notAvailable;
					gridRow.Cells[4].Value = RslvConstants.IsNotNA(solidsWeight[row]) ? solidsWeight[row].ToString(strSigFigs) : notAvailable;
					gridRow.Cells[5].Value = RslvConstants.IsNotNA(gasMole[row]) ? gasMole[row].ToString(strSigFigs) : notAvailable;
					gridRow.Cells[6].Value = RslvConstants.IsNotNA(liquidMole[row]) ? liquidMole[row].ToString(strSigFigs) : notAvailable;
				}
				else
				{
					gridRow.Cells[2].Value = notAvailable;
					gridRow.Cells[3].Value = notAvailable;
					gridRow.Cells[4].Value = notAvailable;
					gridRow.Cells[5].Value = notAvailable;
					gridRow.Cells[6].Value = notAvailable;
				}
			}
		}

		/// <summary>
		/// Clears the stored inputs first, then refills the pressures from the grid in row order.
		/// Returns false when there is no Wax or no test object.
		/// </summary>
		private bool SaveAppearanceTests()
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return false;
			}
			WaxAppearanceTest tests = wax.WaxAppearanceTests;
			if (tests == null)
			{
				return false;
			}
			tests.ClearInputs();
			List<double> pressures = new List<double>();
			List<double> temperatures = new List<double>();
			if (!ReadAppearanceGrid(pressures, temperatures))
			{
				return false;
			}
			for (int i = 0; i < pressures.Count; i++)
			{
				tests.set_Pressures(i, pressures[i]);
			}
			return true;
		}

		/// <summary>
		/// Clears the stored inputs, then writes the pressure and temperature of each grid row back
		/// by index; the result columns are not stored.
		/// </summary>
		private bool SaveAmountTests()
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return false;
			}
			WaxAmount tests = wax.WaxAmountTests;
			if (tests == null)
			{
				return false;
			}
			tests.ClearInputs();
			List<double> pressures = new List<double>();
			List<double> temperatures = new List<double>();
			List<int> phases = new List<int>();
			List<double> solidsMole = new List<double>();
			List<double> solidsWeight = new List<double>();
			List<double> gasMole = new List<double>();
			List<double> liquidMole = new List<double>();
			if (!ReadAmountGrid(pressures, temperatures, phases, solidsMole, solidsWeight, gasMole, liquidMole))
			{
				return false;
			}
			for (int i = 0; i < pressures.Count; i++)
			{
				tests.set_Pressures(i, pressures[i]);
			}
			for (int i = 0; i < temperatures.Count; i++)
			{
				tests.set_Temperatures(i, temperatures[i]);
			}
			return true;
		}

		/// <summary>
		/// The options are always written. A test list is rewritten only when its grid differs from
		/// the stored tests, so an unchanged grid never triggers ClearInputs. A false return tells
		/// _OnCalculate to show an error.
		/// </summary>
		private bool SaveFormData()
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return false;
			}
			wax.WaxModel = WaxModel;
			wax.SolveOnExecute = cb_SolveOnExecute.Checked ? 1 : 0;
			wax.SplitOutPseudos = SplitOutPseudos ? 1 : 0;
			if (AppearanceTestsChanged() && !SaveAppearanceTests())
			{
				return false;
			}
			if (AmountTestsChanged() && !SaveAmountTests())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fills both lists in field units, one entry for each grid row except the new-row
		/// placeholder. Blank or unparsable text becomes LdNA and stays LdNA without conversion;
		/// for example, "abc" yields LdNA, not a converted value.
		/// </summary>
		private bool ReadAppearanceGrid(List<double> pressures, List<double> temperatures)
		{
			temperatures.Clear();
			pressures.Clear();
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return false;
			}
			for (int row = 0; row < waxTestPressuresGrid.Rows.Count - 1; row++)
			{
				string pressureText = (string)waxTestPressuresGrid.Rows[row].Cells[0].Value;
				string temperatureText = (string)waxTestPressuresGrid.Rows[row].Cells[1].Value;
				double pressure;
				double temperature;
				if (string.IsNullOrWhiteSpace(pressureText) || !double.TryParse(pressureText, out pressure))
				{
					pressure = RslvConstants.LdNA;
				}
				if (string.IsNullOrWhiteSpace(temperatureText) || !double.TryParse(temperatureText, out temperature))
				{
					temperature = RslvConstants.LdNA;
				}
				pressures.Add(RslvConstants.IsNA(pressure)
					? RslvConstants.LdNA : wax.unitSystem.UserToField(PressureUnitId, pressure, 1));
				temperatures.Add(RslvConstants.IsNA(temperature)
					? RslvConstants.LdNA : wax.unitSystem.UserToField(TemperatureUnitId, temperature, 1));
			}
			return true;
		}

		/// <summary>
		/// Returns LdNA for blank or unparsable text; no unit conversion is done here.
		/// </summary>
		private static double ParseCellDouble(DataGridViewRow gridRow, int column)
		{
			string text = (string)gridRow.Cells[column].Value;
			double value;
			if (string.IsNullOrWhiteSpace(text) || !double.TryParse(text, out value))
			{
				value = RslvConstants.LdNA;
			}
			return value;
		}

		/// <summary>
		/// Fills the seven lists in parallel, one entry per grid row except the placeholder. A
		/// blank or unparsable phase cell becomes -1.
		/// </summary>
		private bool ReadAmountGrid(List<double> pressures, List<double> temperatures, List<int> phases,
			List<double> solidsMole, List<double> solidsWeight, List<double> gasMole, List<double> liquidMole)
		{
			temperatures.Clear();
			pressures.Clear();
			phases.Clear();
			solidsMole.Clear();
			solidsWeight.Clear();
			gasMole.Clear();
			liquidMole.Clear();
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return false;
			}
			for (int row = 0; row < testPressuresGrid.Rows.Count - 1; row++)
			{
				DataGridViewRow gridRow = testPressuresGrid.Rows[row];
				double pressure = ParseCellDouble(gridRow, 0);
				double temperature = ParseCellDouble(gridRow, 1);
				string phaseText = (string)gridRow.Cells[2].Value;
				int phase;
				if (string.IsNullOrWhiteSpace(phaseText) || !int.TryParse(phaseText, out phase))
				{
					phase = -1;
				}
				double solidMole = ParseCellDouble(gridRow, 3);
				double solidWeight = ParseCellDouble(gridRow, 4);
				double gasMolePerc = ParseCellDouble(gridRow, 5);
				double liquidMolePerc = ParseCellDouble(gridRow, 6);

				// Pressure and temperature go to field units; the result columns are kept exactly
				// as parsed.
				pressures.Add(wax.unitSystem.UserToField(PressureUnitId, pressure, 1));
				temperatures.Add(wax.unitSystem.UserToField(TemperatureUnitId, temperature, 1));
				phases.Add(phase);
				solidsMole.Add(solidMole);
				solidsWeight.Add(solidWeight);
				gasMole.Add(gasMolePerc);
				liquidMole.Add(liquidMolePerc);
			}
			return true;
		}

		/// <summary>
		/// The save into the clone comes first, so CopyDataTo carries the latest grid edits into
		/// the caller's object.
		/// </summary>
		private void _OnOk(object sender, EventArgs e)
		{
			if (!bIsEditable)
			{
				return;
			}
			SaveFormData();
			Wax inputWax = inputDataObj as Wax;
			Wax wax = outputDataObj as Wax;
			if (inputWax != null && wax != null)
			{
				wax.CopyDataTo(inputWax);
			}
		}

		private void _OnCalculate(object sender, EventArgs e)
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return;
			}
			// A calculation needs a connected composition with at least one component; otherwise
			// an error is shown and nothing is saved.
			PxFlashCom composition = wax.GetConnectedComposition();
			if (composition == null || composition.NumComponents <= 0)
			{
				MessageBox.Show(this, StringTable.aior(23425), StringTable.aior(23387), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (!SaveFormData())
			{
				MessageBox.Show(this, StringTable.aior(26250), StringTable.aior(23387), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// The abort form stays open while the calculation runs. A nonzero return from
			// Calculate means failure.
			AbortForm abortForm = new AbortForm(wax, this);
			try
			{
				abortForm.Show();
				if (Wax.Calculate(wax, composition) != 0)
				{
					string message = wax.ErrorString;
					// An aborted run takes precedence over the Wax error text; an empty error text
					// falls back to a generic table message.
					if (abortForm.isRunAborted)
					{
						message = StringTable.aior(23305);
					}
					else if (message == string.Empty)
					{
						message = StringTable.aior(23325);
					}
					MessageBox.Show(this, message, StringTable.aior(23387), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					abortForm.Close();
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, StringTable.aior(23387), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				abortForm.Close();
				return;
			}
			// Repopulating from the clone shows the calculated temperatures, phases and
			// percentages in the grids and the chart.
			PopulateFormFromInputData();
			this.Invalidate();
			abortForm.Close();
			MessageBox.Show(this, StringTable.aior(23471), StringTable.aior(23387), MessageBoxButtons.OK);
		}

		/// <summary>
		/// Removes one table string from the tip text, then splits the rest at the first space. For
		/// example, "12.5 300" is formatted as "12.5" and "300". Text with no space is left
		/// unchanged.
		/// </summary>
		private void _OnMarksTipGetText(Steema.TeeChart.Tools.MarksTip sender, Steema.TeeChart.Tools.MarksTipGetTextEventArgs e)
		{
			string text = e.Text.Replace(StringTable.aior(18284), "");
			int separator = text.IndexOf(' ');
			if (separator >= 0)
			{
				e.Text = string.Format(StringTable.aior(18290), text.Substring(0, separator), text.Substring(separator + 1));
			}
		}

		/// <summary>
		/// Runs after any OK click handler, because the button's DialogResult closes the form only
		/// after Click; the clone has therefore already been copied back.
		/// </summary>
		private void _OnFormClosing(object sender, FormClosingEventArgs e)
		{
			Wax wax = outputDataObj as Wax;
			if (wax != null)
			{
				((IDisposable)wax).Dispose();
			}
		}

		private void _OnHelp(object sender, EventArgs e)
		{
			int id = Module1.WaxHelpTopicID;

			Help.ShowHelp(this, StringTable.aior(23357), HelpNavigator.TopicId, id.ToString());
		}

		/// <summary>
		/// The pressures from the dialog's first range replace all appearance rows. They are
		/// written without conversion, so ReadAppearanceGrid later treats them as user units.
		/// Temperature cells are left empty.
		/// </summary>
		private void _OnDefineNewPressuresRange(object sender, EventArgs e)
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return;
			}
			DefineRangesForm range = new DefineRangesForm();
			range.SetupNewRange((uint)PressureUnitId, (uint)PressureStepUnitId, wax.unitSystem);
			if (range.ShowDialog() == DialogResult.OK)
			{
				waxTestPressuresGrid.Rows.Clear();
				List<double> pressureVals = range.getRanges()[0];
				for (int row = 0; row < pressureVals.Count; row++)
				{
					waxTestPressuresGrid.Rows.Add();
					double pressure = pressureVals[row];
					waxTestPressuresGrid.Rows[row].Cells[0].Value = pressure.ToString(strSigFigs);
				}
			}
		}

		/// <summary>
		/// Builds a full grid of combinations with temperature in the outer loop. For example, 3
		/// pressures and 2 temperatures give 6 rows: the first 3 use the first temperature. j is
		/// the running row index. The appearance chart series is also cleared.
		/// </summary>
		private void _OnDefineNewRange(object sender, EventArgs e)
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return;
			}
			DefineRangesForm range = new DefineRangesForm();
			range.SetupNewRange((uint)PressureUnitId, (uint)PressureStepUnitId, wax.unitSystem);
			range.SetupNewRange((uint)TemperatureUnitId, (uint)TemperatureStepUnitId, wax.unitSystem);
			if (range.ShowDialog() == DialogResult.OK)
			{
				testPressuresGrid.Rows.Clear();
				waxAppearanceResultSeries.Clear();
				List<List<double>> pointRangeVals = range.getRanges();
				List<double> pressureVals = pointRangeVals[0];
				List<double> tempVals = pointRangeVals[1];
				int j = 0;
				int pressureCount = pressureVals.Count;
				int tempCount = tempVals.Count;
				for (int i = 0; i < tempCount; ++i)
				{
					for (int k = 0; k < pressureCount; ++k)
					{
						testPressuresGrid.Rows.Add();
						double press = pressureVals[k];
						testPressuresGrid.Rows[j].Cells[0].Value = press.ToString(strSigFigs);
						double temp = tempVals[i];
						testPressuresGrid.Rows[j].Cells[1].Value = temp.ToString(strSigFigs);
						j++;
					}
				}
			}
		}

		/// <summary>
		/// Maps the seven amount-grid columns to plot variables: pressure and temperature as inputs
		/// with their units, and phase count and the four percentages as outputs. Any failure while
		/// building the plot counts as not populated. The plot form is disposed on every path.
		/// </summary>
		private void _OnClickNotes(object sender, EventArgs e)
		{
			Wax wax = outputDataObj as Wax;
			if (wax == null)
			{
				return;
			}
			string presOption = wax.unitSystem.GetUnit(PressureUnitId, false, 1);
			string tempOption = wax.unitSystem.GetUnit(TemperatureUnitId, false, 1);
			PVTPlotForm plot = null;
			bool populated = false;

			try
			{
				plot = new PVTPlotForm("Add New Wax Appearance Data Point");
				List<DataGridViewVariableReferences> associations = new List<DataGridViewVariableReferences>();
				associations.Add(new DataGridViewVariableReferences(0, StringTable.aior(21807),
					presOption, VariableType.OtherInput));
				associations.Add(new DataGridViewVariableReferences(1, StringTable.aior(21814),
					tempOption, VariableType.OtherInput));
				associations.Add(new DataGridViewVariableReferences(2, StringTable.aior(24956),
					string.Empty, VariableType.Output));
				associations.Add(new DataGridViewVariableReferences(3, StringTable.aior(24999),
					StringTable.aior(30831), VariableType.Output));
				associations.Add(new DataGridViewVariableReferences(4, StringTable.aior(24986),
					StringTable.aior(30831), VariableType.Output));
				associations.Add(new DataGridViewVariableReferences(5, StringTable.aior(25024),
					StringTable.aior(30831), VariableType.Output));
				associations.Add(new DataGridViewVariableReferences(6, StringTable.aior(26159),
					StringTable.aior(30831), VariableType.Output));
				populated = plot.PopulateFromDataGridView(0, testPressuresGrid, associations);
			}
			catch (Exception)
			{
				populated = false;
			}

			if (populated)
			{
				try
				{
					plot.ShowDialog();
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, "The flash plot: " + ex.Message, "PVT Properties Of Wax", MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
			}
			else
			{
				MessageBox.Show(this, "The associated data grid was not found.", "PVT Properties Of Wax", MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
			}

			if (plot != null)
			{
				((IDisposable)plot).Dispose();
			}
		}

		/// <summary>
		/// Any change that leaves no selection is replaced by index 4, the last of the five items.
		/// </summary>
		private void _onSolverChanged(object sender, EventArgs e)
		{
			if(waxModelMenu.SelectedIndex < 0)
			{
				waxModelMenu.SelectedIndex = 4;
			}
		}

		/// <summary>
		/// On disposing, the clone and components go first, and the finally block makes sure base
		/// disposal still runs if that throws. A finalizer call (false) releases only base
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
