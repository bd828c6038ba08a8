/*
 * Shows a dialog that edits a CVD object through a working clone rather than the object passed in.
 * The constructor stores the passed-in object, and SetupControls clones it into m_tempDataObj and
 * fills the temperature box, the pressure grid, the path control and the results grid from that
 * clone. Adding, deleting and selecting stages change the clone and m_CurrectStateIndex, and
 * SetupStagePath then redraws the path control for the current stage. Calculate and GetData also
 * work only on the clone. Only GetDataFromForm, run by the Close button on an editable form,
 * copies the clone back with CopyDataTo; Cancel and user closing call the empty Help method.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using System.Collections.Generic;

namespace PVTPResolveObjects
{
    public class CVDForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Quantity id given to LoadUnitComponents when the temperature box is bound to the clone's
        /// unit system.
        /// </summary>
        private const uint TemperatureQuantity = 16018u;
        /// <summary>
        /// Quantity id used for every pressure unit step: the grid header unit, FieldToUser when
        /// rows are filled and UserToField when they are read back.
        /// </summary>
        private const int PressureQuantity = 16017;

        private System.Windows.Forms.TabPage TabPageInput;
        private PVTPPlantForms.CVDStageResultsCtrl CVDStageResultsGridView;
        private System.Windows.Forms.Button BtnHelp;
        private System.Windows.Forms.Button BtnCalculate;
        private System.Windows.Forms.DataGridViewTextBoxColumn fieldPressureDataGridViewTextBoxColumn;
        private System.Windows.Forms.CheckBox checkBoxSolvePoint;
        /// <summary>
        /// Index into the clone's stages of the stage shown in the path control, or -1 when there
        /// is none. SetupStagePath treats any value outside 0..Count-1 as no stage and resets the
        /// control.
        /// </summary>
        private int m_CurrectStateIndex;
        /// <summary>
        /// Object passed in by the caller; it is written only through CopyDataTo in
        /// GetDataFromForm.
        /// </summary>
        private object m_DataObject;
        /// <summary>
        /// Working clone, created once in SetupControls; every edit and calculation goes here, and
        /// Dispose releases it if it is IDisposable.
        /// </summary>
        private object m_tempDataObj;
        /// <summary>
        /// When false, the Close button is disabled and GetDataFromForm writes nothing back.
        /// </summary>
        private bool _editable;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button CancelButton;
        private ResolveObjMgdCtrls.DataGridViewClpbd cvdStagesGridView;
        private ResolveObjMgdCtrls.TextBoxExUnit temperatureTextBoxExUnit;
        private System.Windows.Forms.Button btnDeleteStage;
        private System.Windows.Forms.Button btnAddStage;
        private PVTPPlantForms.PathToSurfaceCtrl flashPathToSurfaceCtrl;
        private System.ComponentModel.Container components;

        /// <summary>
        /// If InitializeComponent, the event wiring or SetupControls throws, flag stays false and
        /// the finally block disposes the half-built form before the exception propagates.
        /// </summary>
        public CVDForm(object data, [MarshalAs(UnmanagedType.U1)] bool editable)
        {
            m_DataObject = data;
            m_tempDataObj = null;
            _editable = editable;
            bool flag = false;

            try
            {
                InitializeComponent();
                if (!this._editable)
                {
                    this.CloseButton.Enabled = false;
                }
                // CellClick is wired here rather than in InitializeComponent;
                // DataGridView1_CellClick switches the grid's edit mode.
                this.cvdStagesGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellClick);
                SetupControls();
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Called only from Dispose(true); it releases the clone and the designer component
        /// container.
        /// </summary>
        private void Dispose_Releaser_ImplemItf_IDisposable()
        {
            object tData = m_tempDataObj;
            if (tData != null)
            {
                System.IDisposable tempDataDispose = tData as System.IDisposable;
                if (tempDataDispose != null) tempDataDispose.Dispose();
            }
            System.ComponentModel.Container _components = components;
            if (_components != null)
            {
                _components.Dispose();
            }
        }

        /// <summary>
        /// A click on the row header (ColumnIndex -1) ends any edit and switches to
        /// EditOnKeystrokeOrF2, so whole rows can be selected for deletion. A click in a cell
        /// restores EditOnEnter and starts editing without selecting the cell text.
        /// </summary>
        private void DataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            System.Windows.Forms.DataGridView dataGridView1 = sender as System.Windows.Forms.DataGridView;
            if (dataGridView1 != null)
            {
                System.Windows.Forms.DataGridView grid = dataGridView1;
                if (e.ColumnIndex == -1)
                {
                    grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
                    grid.EndEdit();
                }
                else if (grid.EditMode != System.Windows.Forms.DataGridViewEditMode.EditOnEnter)
                {
                    grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
                    grid.BeginEdit(false);
                }
            }
        }

        private void SetupControls()
        {
            // Get Permanent Data object
            object dataObject = m_DataObject;
            if (dataObject != null)
            {
                Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD flashData = dataObject as CVD;

                // The clone is made only on the first call, so a later call keeps earlier edits
                // and only refreshes the ports from the passed-in object.
                if (m_tempDataObj == null) m_tempDataObj = flashData.Clone();
                CVD tempData = m_tempDataObj as Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD;

                // Copy from Permanent to Temp
                flashData.CopyPortsTo(tempData);

                //Disable Calculate button
                if (tempData.GetConnectedComposition() == null) this.BtnCalculate.Enabled = false;
                //Apply Temp to form
                if (tempData.stages.Count == 0) m_CurrectStateIndex = -1;
                else m_CurrectStateIndex = 0;
                System.IntPtr unit_invalid = new IntPtr(0);

                // Binds the temperature box to the clone's unitSystem by reference; GetData reads
                // the value back with GetInternalValue.
                temperatureTextBoxExUnit.LoadUnitComponents(TemperatureQuantity,
                    0, ref tempData.unitSystem, null, unit_invalid,
                    ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.TextBox,
                    true, true);
                temperatureTextBoxExUnit.SetValue(tempData.Temperature);

                // The header is a resource prefix, the current pressure unit and a resource
                // suffix, so it follows the clone's unit system.
                this.cvdStagesGridView.Columns[0].HeaderText = Module1.LoadResString(21796)
                    + tempData.unitSystem.GetUnit(PressureQuantity, false, 1)
                    + Module1.LoadResString(21797);

                // Populate Stages in Table
                foreach (CVDStage stage in tempData.stages)
                {
                    // An NA pressure still adds an empty row, which keeps grid rows aligned index
                    // for index with stages. GetData skips null cells, so such a stage stays NA.
                    if (Beldevel.BRIDEVIK.ResolveObj.RslvConstants.IsNA(stage.pressure))
                    {
                        cvdStagesGridView.Rows.Add();
                        continue;
                    }
                    object[] _input = new object[1];
                    double val = tempData.unitSystem.FieldToUser(PressureQuantity, stage.pressure, 1);
                    // Formats with a resource format string under the current culture, the same
                    // culture Double.TryParse uses in GetData.
                    _input[0] = val.ToString(Module1.LoadResString(21795));
                    cvdStagesGridView.Rows.Add(_input);
                }

                // Shows stage 0's path, or resets the control when the list is empty and the index
                // is -1.
                SetupStagePath();

                //Setup Results Grid
                CVDStageResultsGridView.Setup<CVDStageResults>(tempData.GetStageResults(), tempData.unitSystem, tempData.stageUnits);
                //Setup Check Box of Solve Point on Execute
                byte on_off = (byte)(tempData.SolveOnExecute > 0 ? 1 : 0);
                // Any positive SolveOnExecute checks the box; GetDataFromForm writes back only 0
                // or 1.
                this.checkBoxSolvePoint.Checked = (on_off != 0) ? true : false;
                // Deleting is allowed only while the clone has no connected path-to-surface.
                this.btnDeleteStage.Enabled = (tempData.GetConnectedPathToSurface() == null) ? true : false;
            }
        }

        /// <summary>
        /// Adds a stage with NA pressure. It passes the current stage's pathToSurface, or a new
        /// PathToSurface when the index is -1, and then makes the new last stage current. With 3
        /// stages and current index 1, the new stage gets stage 1's path and the index becomes 3.
        /// </summary>
        private void AddStageButton_Click()
        {
            // Get Temp Data object
            object tempData = m_tempDataObj;
            if (tempData != null)
            {
                Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD cVD = tempData as Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD;
                Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface pts;
                int cur = this.m_CurrectStateIndex;
                if (cur >= 0) pts = cVD.stages[cur].pathToSurface;
                else pts = new Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface();
                cVD.AddNewCVDStage(Beldevel.BRIDEVIK.ResolveObj.RslvConstants.LdNA, pts, false);
                cvdStagesGridView.Rows.Add();
                this.m_CurrectStateIndex = cVD.stages.Count - 1;

                SetupStagePath();

                // Moving CurrentCell raises SelectionChanged, but the index already equals the new
                // row, so the handler does not call SetupStagePath a second time.
                cvdStagesGridView.CurrentCell = cvdStagesGridView.Rows[m_CurrectStateIndex].Cells[0];
            }
        }

        /// <summary>
        /// Loads the current stage's ProcessData, units and delegates into the path control, or
        /// resets the control when the index is out of range.
        /// </summary>
        private void SetupStagePath()
        {
            // Get Temp Data object
            object tData = this.m_tempDataObj;
            if (tData != null)
            {
                CVD td = tData as CVD;
                int stateIndex = this.m_CurrectStateIndex;
                if (stateIndex >= 0 && stateIndex < td.stages.Count)
                {
                    CVDStage stage = td.stages[stateIndex];
                    PathToSurface pathToSurface = stage.pathToSurface;

                    this.flashPathToSurfaceCtrl.Setup(pathToSurface.ProcessData, td.unitSystem, pathToSurface.units, stage.pathToSurface.CreateCtrlDelegates());
                    // Is Delegated?
                    byte po = (byte)((td.GetConnectedPathToSurface() == null) ? 0 : 1);
                    // The control is marked delegated whenever the clone has a connected
                    // path-to-surface.
                    this.flashPathToSurfaceCtrl.IsDelegated = (po != 0) ? true : false;
                    //Refresh.
                    this.Refresh();
                }
                else
                {
                    flashPathToSurfaceCtrl.Reset();
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Removes the grid row and the stage at the same index, so the two lists stay aligned. It
        /// then clamps the current index to the new last stage. With 4 stages and current 3,
        /// deleting index 1 leaves 3 and gives index 2; deleting the only stage gives -1 and resets
        /// the control.
        /// </summary>
        private void DeleteStageButton_Click(int index)
        {
            // Get Temp Data object
            object tempData = m_tempDataObj;
            if (tempData != null)
            {
                Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD cVD = tempData as Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD;
                cvdStagesGridView.Rows.RemoveAt(index);
                cVD.stages.RemoveAt(index);
                int num = cVD.stages.Count - 1;
                // Check for state index greater than max
                int stateIndex = m_CurrectStateIndex;
                int idx;
                if (stateIndex < num) idx = stateIndex;
                else idx = cVD.stages.Count - 1;
                this.m_CurrectStateIndex = idx;
                if (idx < 0)
                {
                    flashPathToSurfaceCtrl.Reset();
                    this.Refresh();
                }
                else SetupStagePath();
            }
        }

        private void CopyFromPathButton_Click()
        {
            // Get Temp Data object
            object tempData = m_tempDataObj;
            if (tempData != null)
            {
                // Copies only when a stage is current; the -1 is passed as given to
                // CopyStagePathToSurface.
                if (this.m_CurrectStateIndex >= 0)
                {
                    Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD.CopyStagePathToSurface(tempData as Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD, this.m_CurrectStateIndex, -1);
                }
            }
        }

        /// <summary>
        /// Writes the temperature and the grid pressures into the clone. The loop covers the
        /// smaller of the row count and the stage count, so with 3 rows and 2 stages only 2 are
        /// read. Null or unparsable cells leave that stage's pressure unchanged, and parsed values
        /// go from user to field units.
        /// </summary>
        private void GetData()
        {
            // Get Temp Data object
            object tempData = m_tempDataObj;
            if (tempData != null)
            {
                Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD flashData = tempData as Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD;
                //Apply temperature
                flashData.Temperature = this.temperatureTextBoxExUnit.GetInternalValue();
                // Apply States
                int minRC;
                if (this.cvdStagesGridView.Rows.Count < flashData.stages.Count) minRC = this.cvdStagesGridView.Rows.Count;
                else minRC = flashData.stages.Count;
                for (int aa = 0; aa < minRC; aa++)
                {
                    CVDStage item = flashData.stages[aa];
                    if (this.cvdStagesGridView.Rows[aa].Cells[0].Value == null) continue;
                    double CellValue;
                    if (!Double.TryParse(this.cvdStagesGridView.Rows[aa].Cells[0].Value.ToString(), out CellValue)) continue;
                    item.pressure = flashData.unitSystem.UserToField(PressureQuantity, CellValue, 1);
                }
            }
        }

        /// <summary>
        /// Runs only when the form is editable and both objects exist. It stores the checkbox as 0
        /// or 1, syncs the controls into the clone through GetData, and then copies the clone into
        /// the passed-in object.
        /// </summary>
        private void GetDataFromForm()
        {
            if (this._editable)
            {
                object data = this.m_DataObject;
                if (data != null)
                {
                    object temp = this.m_tempDataObj;
                    if (temp != null)
                    {
                        Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD cVD = temp as Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD;
                        Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD dst = data as Beldevel.BRIDEVIK.ResolveObj.PVTP.CVD;
                        int on_off = ((!this.checkBoxSolvePoint.Checked) ? 0 : 1);
                        cVD.SolveOnExecute = on_off;
                        GetData();
                        cVD.CopyDataTo(dst);
                    }
                }
            }
        }

        /// <summary>
        /// Empty; Cancel and user closing call it, so neither copies the clone back.
        /// </summary>
        private void Help()
        {
        }

        /// <summary>
        /// Builds an input tab (temperature, pressure grid, path control, add and delete buttons)
        /// and a results tab, plus the bottom buttons and the checkbox. It wires every handler
        /// except CellClick. Close and Cancel carry DialogResult values, so a modal dialog closes
        /// after their Click handlers run.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewColumn[] dgvcArray1;
            System.Drawing.SizeF sizeTemp1;
            System.Drawing.Point point1;
            System.Drawing.Size size3;
            System.Drawing.Point point2;
            System.Drawing.Size size5;
            System.Drawing.Point point3;
            System.Drawing.Size size6;
            System.Drawing.Point point4;
            System.Drawing.Size size10;
            System.Windows.Forms.Padding padding1;
            System.Drawing.Point point5;
            System.Drawing.Size size11;
            System.Windows.Forms.Padding padding2;
            System.Drawing.Point point6;
            System.Drawing.Size size12;
            System.Drawing.Point point7;
            System.Drawing.Size size13;
            System.Drawing.Point point8;
            System.Drawing.Size size15;
            System.Drawing.Point point9;
            System.Drawing.Size size18;
            System.Drawing.Color color;
            System.Drawing.Size size21;
            System.Drawing.Point point10;
            System.Drawing.Size size22;
            System.Drawing.Point point11;
            System.Drawing.Size size23;
            System.Drawing.Point point13;
            System.Drawing.Size size26;
            System.Windows.Forms.Padding padding3;
            System.Drawing.Point point16;
            System.Drawing.Point point18;
            System.Drawing.Size size31;
            System.Drawing.Size size32;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CVDForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnDeleteStage = new System.Windows.Forms.Button();
            this.flashPathToSurfaceCtrl = new PVTPPlantForms.PathToSurfaceCtrl();
            this.btnAddStage = new System.Windows.Forms.Button();
            this.cvdStagesGridView = new ResolveObjMgdCtrls.DataGridViewClpbd();
            this.fieldPressureDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.temperatureTextBoxExUnit = new ResolveObjMgdCtrls.TextBoxExUnit();
            this.TabPageInput = new System.Windows.Forms.TabPage();
            this.CVDStageResultsGridView = new PVTPPlantForms.CVDStageResultsCtrl();
            this.CloseButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.BtnHelp = new System.Windows.Forms.Button();
            this.BtnCalculate = new System.Windows.Forms.Button();
            this.checkBoxSolvePoint = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cvdStagesGridView)).BeginInit();
            this.TabPageInput.SuspendLayout();
            this.SuspendLayout();
            this.tabControl1.Anchor = (System.Windows.Forms.AnchorStyles.Top |
                System.Windows.Forms.AnchorStyles.Bottom) |
                System.Windows.Forms.AnchorStyles.Left |
                System.Windows.Forms.AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.TabPageInput);
            point1 = new System.Drawing.Point(4, 2);
            this.tabControl1.Location = point1;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            size3 = new System.Drawing.Size(932, 526);
            this.tabControl1.Size = size3;
            this.tabControl1.TabIndex = 0;
            this.tabPage1.Controls.Add(this.btnDeleteStage);
            this.tabPage1.Controls.Add(this.flashPathToSurfaceCtrl);
            this.tabPage1.Controls.Add(this.btnAddStage);
            this.tabPage1.Controls.Add(this.cvdStagesGridView);
            this.tabPage1.Controls.Add(this.temperatureTextBoxExUnit);
            point2 = new System.Drawing.Point(4, 22);
            this.tabPage1.Location = point2;
            this.tabPage1.Name = "tabPage1";
            padding1 = new System.Windows.Forms.Padding(3);
            this.tabPage1.Padding = padding1;
            size5 = new System.Drawing.Size(924, 500);
            this.tabPage1.Size = size5;
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Input";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.btnDeleteStage.Anchor = (System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left);
            point3 = new System.Drawing.Point(340, 472);
            this.btnDeleteStage.Location = point3;
            this.btnDeleteStage.Name = "btnDeleteStage";
            size6 = new System.Drawing.Size(209, 22);
            this.btnDeleteStage.Size = size6;
            this.btnDeleteStage.TabIndex = 4;
            this.btnDeleteStage.Text = "Delete Selected Stage(s)";
            this.btnDeleteStage.UseVisualStyleBackColor = true;
            this.btnDeleteStage.Click += new System.EventHandler(this.BtnDeleteStage_Click);
            this.flashPathToSurfaceCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flashPathToSurfaceCtrl.IsDelegated = false;
            point4 = new System.Drawing.Point(340, 6);
            this.flashPathToSurfaceCtrl.Location = point4;
            this.flashPathToSurfaceCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.flashPathToSurfaceCtrl.MinimumSize = new System.Drawing.Size(75, 81);
            this.flashPathToSurfaceCtrl.Name = "flashPathToSurfaceCtrl";
            size10 = new System.Drawing.Size(578, 460);
            this.flashPathToSurfaceCtrl.Size = size10;
            this.flashPathToSurfaceCtrl.TabIndex = 3;
            this.btnAddStage.Anchor = (System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left);
            point5 = new System.Drawing.Point(6, 472);
            this.btnAddStage.Location = point5;
            this.btnAddStage.Name = "btnAddStage";
            size11 = new System.Drawing.Size(60, 22);
            this.btnAddStage.Size = size11;
            this.btnAddStage.TabIndex = 2;
            this.btnAddStage.Text = "Add Stage";
            this.btnAddStage.UseVisualStyleBackColor = true;
            this.btnAddStage.Click += new System.EventHandler(this.BtnAddStage_Click);
            this.cvdStagesGridView.AllowUserToAddRows = false;
            this.cvdStagesGridView.Anchor = (System.Windows.Forms.AnchorStyles.Top |
                System.Windows.Forms.AnchorStyles.Bottom) |
                System.Windows.Forms.AnchorStyles.Left;
            this.cvdStagesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvcArray1 = new System.Windows.Forms.DataGridViewColumn[1];
            dgvcArray1[0] = this.fieldPressureDataGridViewTextBoxColumn;
            this.cvdStagesGridView.Columns.AddRange(dgvcArray1);
            this.cvdStagesGridView.DisableDelete = false;
            this.cvdStagesGridView.DisableWheel = false;
            this.cvdStagesGridView.DoubleBuffered = false;
            this.cvdStagesGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.cvdStagesGridView.EnableUndoStack = true;
            point6 = new System.Drawing.Point(6, 47);
            this.cvdStagesGridView.Location = point6;
            this.cvdStagesGridView.Name = "cvdStagesGridView";
            this.cvdStagesGridView.RowHeaderCount = 0;
            size12 = new System.Drawing.Size(304, 419);
            this.cvdStagesGridView.Size = size12;
            this.cvdStagesGridView.TabIndex = 1;
            this.cvdStagesGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            this.cvdStagesGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridView_KeyDown);
            this.fieldPressureDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fieldPressureDataGridViewTextBoxColumn.HeaderText = "Field Pressure";
            this.fieldPressureDataGridViewTextBoxColumn.Name = "fieldPressureDataGridViewTextBoxColumn";
            this.temperatureTextBoxExUnit.AllowNegative = false;
            this.temperatureTextBoxExUnit.AutoSize = true;
            this.temperatureTextBoxExUnit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            color = System.Drawing.Color.Transparent;
            this.temperatureTextBoxExUnit.BackColor = color;
            this.temperatureTextBoxExUnit.IsReadOnlyText = false;
            this.temperatureTextBoxExUnit.LabelCaption = "Temperature";
            this.temperatureTextBoxExUnit.LabelUnit = "degF";
            this.temperatureTextBoxExUnit.LabelWithUnitID = true;
            point7 = new System.Drawing.Point(6, 6);
            this.temperatureTextBoxExUnit.Location = point7;
            this.temperatureTextBoxExUnit.Name = "temperatureTextBoxExUnit";
            this.temperatureTextBoxExUnit.NumberOfFraction = 3.4E+38;
            this.temperatureTextBoxExUnit.NumberOfInteger = -1;
            size13 = new System.Drawing.Size(413, 35);
            this.temperatureTextBoxExUnit.Size = size13;
            this.temperatureTextBoxExUnit.TabIndex = 0;
            this.temperatureTextBoxExUnit.TextBoxValue = "";
            this.temperatureTextBoxExUnit.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.None;
            this.TabPageInput.Controls.Add(this.CVDStageResultsGridView);
            point8 = new System.Drawing.Point(4, 22);
            this.TabPageInput.Location = point8;
            this.TabPageInput.Name = "TabPageInput";
            padding2 = new System.Windows.Forms.Padding(3);
            this.TabPageInput.Padding = padding2;
            size15 = new System.Drawing.Size(924, 500);
            this.TabPageInput.Size = size15;
            this.TabPageInput.TabIndex = 2;
            this.TabPageInput.Text = "Stage Results";
            this.TabPageInput.UseVisualStyleBackColor = true;
            this.CVDStageResultsGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            point9 = new System.Drawing.Point(6, 6);
            this.CVDStageResultsGridView.Location = point9;
            padding3 = new System.Windows.Forms.Padding(4);
            this.CVDStageResultsGridView.Margin = padding3;
            this.CVDStageResultsGridView.Name = "CVDStageResultsGridView";
            this.CVDStageResultsGridView.SignificantFigures = 6;
            size18 = new System.Drawing.Size(912, 488);
            this.CVDStageResultsGridView.Size = size18;
            this.CVDStageResultsGridView.TabIndex = 0;
            this.CloseButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Right);
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            point11 = new System.Drawing.Point(842, 534);
            this.CloseButton.Location = point11;
            this.CloseButton.Name = "CloseButton";
            size21 = new System.Drawing.Size(84, 24);
            this.CloseButton.Size = size21;
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.CancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Right);
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            point10 = new System.Drawing.Point(752, 534);
            this.CancelButton.Location = point10;
            this.CancelButton.Name = "CancelButton";
            size22 = new System.Drawing.Size(84, 24);
            this.CancelButton.Size = size22;
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            this.BtnHelp.Anchor = (System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Right);
            point13 = new System.Drawing.Point(563, 534);
            this.BtnHelp.Location = point13;
            this.BtnHelp.Name = "BtnHelp";
            size23 = new System.Drawing.Size(84, 24);
            this.BtnHelp.Size = size23;
            this.BtnHelp.TabIndex = 3;
            this.BtnHelp.Text = "Help";
            this.BtnHelp.UseVisualStyleBackColor = true;
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            this.BtnCalculate.Anchor = (System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Right);
            point16 = new System.Drawing.Point(653, 534);
            this.BtnCalculate.Location = point16;
            this.BtnCalculate.Name = "BtnCalculate";
            size26 = new System.Drawing.Size(93, 24);
            this.BtnCalculate.Size = size26;
            this.BtnCalculate.TabIndex = 4;
            this.BtnCalculate.Text = "Calculate";
            this.BtnCalculate.UseVisualStyleBackColor = true;
            this.BtnCalculate.Click += new System.EventHandler(this.BtnCalculate_Click);
            this.checkBoxSolvePoint.Anchor = (System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left);
            this.checkBoxSolvePoint.AutoSize = true;
            point18 = new System.Drawing.Point(8, 539);
            this.checkBoxSolvePoint.Location = point18;
            this.checkBoxSolvePoint.Name = "checkBoxSolvePoint";
            size31 = new System.Drawing.Size(231, 17);
            this.checkBoxSolvePoint.Size = size31;
            this.checkBoxSolvePoint.TabIndex = 5;
            this.checkBoxSolvePoint.Text = "Execute Solve Point for Initial Condition";
            this.checkBoxSolvePoint.UseVisualStyleBackColor = true;
            sizeTemp1 = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleDimensions = sizeTemp1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            size32 = new System.Drawing.Size(938, 570);
            this.ClientSize = size32;
            this.Controls.Add(this.checkBoxSolvePoint);
            this.Controls.Add(this.BtnCalculate);
            this.Controls.Add(this.BtnHelp);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.tabControl1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "CVDForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Constant Volume Depletion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(CVDForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cvdStagesGridView)).EndInit();
            this.TabPageInput.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void BtnAddStage_Click(object sender, System.EventArgs e)
        {
            AddStageButton_Click();
        }

        private void BtnCopyFromPath_Click(object sender, System.EventArgs e)
        {
            CopyFromPathButton_Click();
        }

        private void BtnDeleteStage_Click(object sender, System.EventArgs e)
        {
            // Sends a synthetic Delete key to the grid, so the button and the keyboard share one
            // deletion path.
            DataGridView_KeyDown(this.cvdStagesGridView, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Delete));
        }

        /// <summary>
        /// On Delete, it first selects every row that holds a selected cell, so selecting a single
        /// cell deletes its whole stage. It then walks SelectedRows from last to first, deleting
        /// each row's stage.
        /// </summary>
        private void DataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            System.Windows.Forms.Keys k_code = e.KeyCode;
            if (k_code == System.Windows.Forms.Keys.Delete)
            {
                // select the rows of the selected cells
                for (int j = 0; j < this.cvdStagesGridView.SelectedCells.Count; j++)
                {
                    this.cvdStagesGridView.Rows[this.cvdStagesGridView.SelectedCells[j].RowIndex].Selected = true;
                }
                // delete
                for (int i1 = this.cvdStagesGridView.SelectedRows.Count - 1; i1 >= 0; i1--)
                {
                    DeleteStageButton_Click(this.cvdStagesGridView.SelectedRows[i1].Index);
                }
            }
        }

        /// <summary>
        /// Follows the row of the first selected cell. After the first pass the index matches, so
        /// SetupStagePath runs at most once per event; an empty selection keeps the index.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, System.EventArgs e)
        {
            int _selCol = this.cvdStagesGridView.SelectedCells.Count;
            int i = 0;
            while (i < _selCol)
            {
                if (this.cvdStagesGridView.SelectedCells[0].RowIndex != m_CurrectStateIndex)
                {
                    m_CurrectStateIndex = this.cvdStagesGridView.SelectedCells[0].RowIndex;
                    SetupStagePath();
                }
                ++i;
            }
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            Help();
        }

        private void CVDForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                // Only user-initiated closing calls Help; other close reasons run nothing here.
                Help();
            }
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            // The only route by which edits reach the passed-in object.
            GetDataFromForm();
        }

        private void BtnHelp_Click(object sender, System.EventArgs e)
        {
            // The help topic id is built from a resource format string and Module1.CVDHelpTopicID.
            string o = String.Format(Module1.LoadResString(24403), Module1.CVDHelpTopicID);
            // Opens the help file named by a resource string at the topic id formatted above.
            System.Windows.Forms.Help.ShowHelp(this, Module1.LoadResString(24407),
                System.Windows.Forms.HelpNavigator.TopicId, o);
        }

        /// <summary>
        /// Needs a connected composition with at least one component, otherwise it shows an error
        /// and returns. It syncs the controls into the clone, shows the abort dialog modelessly,
        /// and runs the blocking CVD.Calculate on the clone. On success it reloads the results grid
        /// and the path control, closes the abort dialog and reports completion.
        /// </summary>
        private void BtnCalculate_Click(object sender, System.EventArgs e)
        {
            CVD tempData = m_tempDataObj as CVD;
            Beldevel.BRIDEVIK.ResolveObj.PxFlashCom comp = tempData.GetConnectedComposition();
            if (comp == null || comp.NumComponents <= 0)
            {
                System.Windows.Forms.MessageBox.Show(
                    this,
                    Module1.LoadResString(24513),
                    "Oil Resolver",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            GetData();// sync data with temp data
            PVTPPlantForms.AbortForm dlg = new PVTPPlantForms.AbortForm(tempData, this);
            try
            {
                dlg.Show();
                if (CVD.Calculate(tempData, comp) != 0)
                {
                    string mErrStr = tempData.ErrorString;
                    // Message order: an abort reported by the dialog wins, then the clone's
                    // ErrorString, then a generic resource message when that string is empty.
                    if (dlg.isRunAborted) mErrStr = Module1.LoadResString(24437);
                    else if (mErrStr == string.Empty)
                        mErrStr = Module1.LoadResString(24453);
                    System.Windows.Forms.MessageBox.Show(
                        this,
                        mErrStr,
                        "Oil Resolver",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);
                    dlg.Close();
                    return;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from Calculate is shown by its message, and the abort dialog is
                // closed, just as on a nonzero result.
                System.Windows.Forms.MessageBox.Show(
                    this,
                    ex.Message,
                    "Oil Resolver",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
                dlg.Close();
                return;
            }

            CVDStageResultsGridView.Setup<CVDStageResults>(tempData.GetStageResults(), tempData.unitSystem,
                tempData.stageUnits);
            SetupStagePath();
            dlg.Close();
            System.Windows.Forms.MessageBox.Show(this, Module1.LoadResString(24559), "Oil Resolver", System.Windows.Forms.MessageBoxButtons.OK);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool Dis)
        {
            // The finally block makes base.Dispose(true) run even when releasing the clone or the
            // components throws; with false, only the base class runs.
            if (Dis)
            {
                try
                {
                    Dispose_Releaser_ImplemItf_IDisposable();
                }
                finally { base.Dispose(true); }
                return;
            }
            base.Dispose(false);
        }
    }
}
