/*
 * Shows a dialog for editing and running a multi-stage isenthalpic flash: the user enters a start
 * pressure and temperature and a list of stage pressures, and the grid shows one row of calculated
 * results per stage. All edits go to a clone of the data object, so Cancel leaves the original
 * untouched; only OK copies the clone's data back. The grid's result columns are built by
 * reflection over the double-typed properties of the stage results class, with a parallel list of
 * unit IDs that converts every cell between internal and user units. Calculate and New Pressures
 * save the dialog into the clone first, change it, then redraw the grid from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ResolveObjMgdCtrls;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using PxManagedUtils;
using PVTPPlantForms;

namespace PVTPResolveObjects
{
    public class IsenthalpicFlashForm : Form
    {
        /// <summary>
        /// The caller's object; it is written only by OKButtonClick, through CopyDataTo.
        /// </summary>
        private object originalDataObj;
        /// <summary>
        /// Working copy that every load, save and calculation uses; it is created once in
        /// InitializeDialog and disposed in CleanUp.
        /// </summary>
        private object clonedDataObj;
        private bool editable;
        private System.Windows.Forms.GroupBox groupBoxStart;
        private ResolveObjMgdCtrls.TextBoxExUnit textBoxStartP;
        private ResolveObjMgdCtrls.TextBoxExUnit textBoxStartT;
        private System.Windows.Forms.Button buttonCalculate;
        /// <summary>
        /// The double-typed properties of the stage results class, in the same order as the result
        /// columns: column i shows stagePropertyInfo[i-1].
        /// </summary>
        private PropertyInfo[] stagePropertyInfo;
        /// <summary>
        /// Unit ID for each grid column, indexed by column: entry 0 is the pressure column, and
        /// entry i is result column i.
        /// </summary>
        private List<uint> unitIDs;
        private System.Windows.Forms.Button buttonNewPressures;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnPressure;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private System.Windows.Forms.CheckBox checkSolveOnSelect;
        private ResolveObjMgdCtrls.DataGridViewOS dataGridViewResults;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.ComponentModel.IContainer components;

        public IsenthalpicFlashForm(Object dataObject, bool editable)
        {
            this.originalDataObj = dataObject;
            this.clonedDataObj = null;
            this.editable = editable;

            try
            {
                // A read-only dialog can still be edited and calculated, but OK is disabled so
                // nothing is committed to the original.
                InitializeComponent();
                if (editable == false)
                   buttonOK.Enabled = false;
                this.dataGridViewResults.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewResults_CellClick);
                InitializeDialog();
            }
            catch
            {
                // If setup fails, the clone and components are released before the exception is
                // passed on.
                Dispose(true);
                throw;
            }
        }


		/// <summary>
		/// Toggles the grid's edit mode. A click on the row header (column index -1) ends any edit
		/// and switches to keystroke or F2 editing so rows can be selected. A click on a cell
		/// switches back to edit-on-enter and starts editing at once.
		/// </summary>
		void dataGridViewResults_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView view = sender as DataGridView;
			if (view == null)
			{
				return;
			}

			int columnIndex = e.ColumnIndex;
			int index = -1;
			
            if (columnIndex == index) 
            {
			    view.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
			    view.EndEdit();
			    return;
			}

			if (view.EditMode == DataGridViewEditMode.EditOnEnter)
			{
				return;
			}

			view.EditMode = DataGridViewEditMode.EditOnEnter;
			view.BeginEdit(false);
		}


		void InitializeDialog()
		{
            // The clone is made only on the first call. Ports are copied onto it on every call
            // because the composition lookup below reads the connected stream from the clone.
            IsenthalpicFlash originalDataObj = this.originalDataObj as IsenthalpicFlash;
            if (clonedDataObj == null)
            {
                // create a copy of the original object since
                // the user is allowed to cancel out any changes.
                PVTPDataObj tempDataObj = originalDataObj.Clone();
                this.clonedDataObj = tempDataObj;
            }
            IsenthalpicFlash obj = clonedDataObj as IsenthalpicFlash;
            originalDataObj.CopyPortsTo(obj);

			// Light gray (245, 245, 245) is passed as the color for calculated cells.
			Color CalculatedCellColor = System.Drawing.Color.FromArgb(
				System.Convert.ToInt32(System.Convert.ToByte(245)), 
				System.Convert.ToInt32(System.Convert.ToByte(245)), 
				System.Convert.ToInt32(System.Convert.ToByte(245)));

			dataGridViewResults.SetupDataGridViewClpbdStyle (CalculatedCellColor, true);
			dataGridViewResults.SetupDataGridViewModes (true, DataGridViewSelectionMode.RowHeaderSelect, DataGridViewClipboardCopyMode.EnableWithoutHeaderText);



            // Set each column to the correct units.
            unitIDs = new List<uint>();

			// Add the unit for the Pressure column first
            unitIDs.Add(16019u);

			// Then add the Isenthalpic Stages
			// Use reflection to get the properties of the IsenthalpicFlash stage class
			// Also need to account for units
			// create a new DataGridViewTextBoxColumn
			PropertyInfo[] propertyArray = typeof(IsenthalpicFlashStageResults).GetProperties();
			// Filtered from the same array the loop below walks, so the order of the columns and
			// of the unit IDs matches this array.
			stagePropertyInfo = Array.FindAll(propertyArray, p => p.PropertyType == typeof(double));
			foreach (PropertyInfo propInfo in propertyArray)
			{
				// Check the return type of the property info, since we don't do strings.
				if (propInfo.PropertyType != typeof(double))
				{
					continue;
				}
				// Get the attributes of the property for a WrkUnitAttribute attribute
				Object[] typeAttributes = propInfo.GetCustomAttributes(typeof(WrkUnitAttribute), true);
				// Unit 0 is used when the property has no unit attribute, or more than one.
				uint unitID = 0;
				if ( (typeAttributes != null) && (typeAttributes.Length == 1) ) {
					// Indicates we found the attribute.
					unitID = (uint)(((WrkUnitAttribute)typeAttributes[0]).Unit);
				}

				DataGridViewTextBoxColumn textCol = new DataGridViewTextBoxColumn ();
				textCol.HeaderText = propInfo.Name;
				textCol.SortMode = DataGridViewColumnSortMode.NotSortable;
				textCol.Width = 150;
				textCol.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;

				// Add the column to the datagrid view
				dataGridViewResults.Columns.Add (textCol);

				unitIDs.Add (unitID);
			}

			// Have the last column expand to the remaining width.
			dataGridViewResults.Columns[dataGridViewResults.Columns.Count-1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // Must come after every column and its unit ID have been added, so the two lists have
            // the same length.
            dataGridViewResults.LoadUnitsComponents(ref obj.unitSystem, unitIDs);



			// Need to get the PxFlashCom from the inlet stream
            PxFlashCom comp = obj.GetConnectedComposition();
			// With no connected composition there is nothing to flash, so Calculate is disabled.
			if (comp == null)
			{
				// Disable the run button
				buttonCalculate.Enabled = false;
			}



			// Then the SolveOnSelection
			Byte solveOnSelect = Convert.ToByte(obj.SolveOnExecute > 0 ? 1 : 0);
			// Initialize checkbox control
			checkSolveOnSelect.Checked = (solveOnSelect != 0);

    		// Fills the grid and the start boxes from the clone.
    		UpdateDialog();
		}

        /// <summary>
        /// Rebuilds the grid from the clone. Data rows are written from index 1 (stage n goes to
        /// row n+1), which matches where SaveInformation starts reading. A stage with a pressure
        /// but no result yet, because there are fewer results than pressures, gets only its
        /// pressure cell.
        /// </summary>
        void UpdateDialog()
        {
            IsenthalpicFlash obj = clonedDataObj as IsenthalpicFlash;

			// Remove any previous rows
			int endIndex = dataGridViewResults.Rows.Count - 2;
			// Rows from Count-2 down to 1 are removed, so row 0 and the final row are kept. Going
			// backwards keeps the indexes valid while rows are removed.
			for (int index = endIndex; index >= 1; index--)
			{
				dataGridViewResults.Rows.RemoveAt(index);
			}

			// Add results into dataGridView.
			for (int rowCounter = 0; rowCounter < obj.StagePressures.Count; rowCounter++)
			{
				// Add a new row
				dataGridViewResults.Rows.Add();

				// Set the pressure for this stage
				dataGridViewResults.Rows[rowCounter+1].Cells[0].Value =  obj.unitSystem.FieldToUser((int)unitIDs[0], obj.StagePressures[rowCounter], 1);

				// Set the value of each property
				if (rowCounter < obj.StageResults.Count )
				{
					IsenthalpicFlashStageResults stageResult = obj.StageResults[rowCounter];
					// Result cells are made read-only so that only the pressure column can be
					// edited.
					for (int columnCounter = 1; columnCounter <= stagePropertyInfo.Length; columnCounter++)
					{
						// Get the value of the stageResult
						Double val = (Double)(stagePropertyInfo[columnCounter-1].GetValue(stageResult, null));

                        // Make the results field read only
                        dataGridViewResults.Rows[rowCounter + 1].Cells[columnCounter].ReadOnly = true;

						// Set the value of the cell to the correct units
						dataGridViewResults.Rows[rowCounter+1].Cells[columnCounter].Value =  obj.unitSystem.FieldToUser((int)unitIDs[columnCounter], val, 0);
					}
				} 
            }

			// Get and put in the intial pressure and temperature
			uint tmpPointer = 0;
			textBoxStartP.LoadUnitComponents(16022, 0, ref obj.unitSystem, null, new IntPtr(tmpPointer), TextBoxExUnit.TextBoxType.TBXUT_REAL_POSITIVE, false, true);
			textBoxStartP.SetValue(obj.StartPressure);

			textBoxStartT.LoadUnitComponents(16021, 0, ref obj.unitSystem, null, new IntPtr(tmpPointer), TextBoxExUnit.TextBoxType.TBXUT_REAL_POSITIVE, false, true);
			textBoxStartT.SetValue(obj.StartTemperature);
        }

        /// <summary>
        /// Writes the grid and start boxes back into the clone. Rows from index 1 whose pressure is
        /// NA, such as blank rows, are dropped, so a grid with three entered pressures and one
        /// blank row gives three stage pressures.
        /// </summary>
        void SaveInformation()
        {
            IsenthalpicFlash obj = clonedDataObj as IsenthalpicFlash;

			// Save the pressures
			List<double> pressureList = obj.StagePressures;
			pressureList.Clear();
			for (int index = 1; index < dataGridViewResults.Rows.Count; index++)
			{
				double internalVal = dataGridViewResults.GetInternalValue (index, 0);
				if (RslvConstants.IsNotNA(internalVal))
				{
					obj.StagePressures.Add (dataGridViewResults.GetInternalValue (index, 0));
				}
			}

			obj.StartPressure = textBoxStartP.GetInternalValue();
			obj.StartTemperature = textBoxStartT.GetInternalValue();

			// Do this last
            obj.SolveOnExecute = (checkSolveOnSelect.Checked ? 1 : 0);

        }
        
        /// <summary>
        /// Called only from Dispose(true).
        /// </summary>
        void CleanUp()
        {
			IDisposable disposable = clonedDataObj as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose ();
			}
			
			if (components != null)
			{
				components.Dispose ();
			}
        }

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsenthalpicFlashForm));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.groupBoxStart = new System.Windows.Forms.GroupBox();
			this.textBoxStartT = new ResolveObjMgdCtrls.TextBoxExUnit();
			this.textBoxStartP = new ResolveObjMgdCtrls.TextBoxExUnit();
			this.dataGridViewResults = new ResolveObjMgdCtrls.DataGridViewOS();
			this.columnPressure = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonCalculate = new System.Windows.Forms.Button();
			this.buttonNewPressures = new System.Windows.Forms.Button();
			this.checkSolveOnSelect = new System.Windows.Forms.CheckBox();
			this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.groupBoxStart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).BeginInit();
			this.flowLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(1011, 3);
			this.buttonOK.Name = StringTable.aior(23062);
			this.buttonOK.Size = new System.Drawing.Size(111, 26);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = StringTable.aior(23067);
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OKButtonClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(894, 3);
			this.buttonCancel.Name = StringTable.aior(23064);
			this.buttonCancel.Size = new System.Drawing.Size(111, 26);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = StringTable.aior(23137);
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.CancelButtonClick);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.Location = new System.Drawing.Point(777, 3);
			this.buttonHelp.Name = StringTable.aior(23146);
			this.buttonHelp.Size = new System.Drawing.Size(111, 26);
			this.buttonHelp.TabIndex = 3;
			this.buttonHelp.Text = StringTable.aior(23149);
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.IsenthalpicFlashHelpButton);
			// 
			// groupBoxStart
			// 
			this.groupBoxStart.Controls.Add(this.textBoxStartT);
			this.groupBoxStart.Controls.Add(this.textBoxStartP);
			this.groupBoxStart.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxStart.Location = new System.Drawing.Point(0, 0);
			this.groupBoxStart.Name = StringTable.aior(20073);
			this.groupBoxStart.Size = new System.Drawing.Size(1125, 72);
			this.groupBoxStart.TabIndex = 4;
			this.groupBoxStart.TabStop = false;
			this.groupBoxStart.Text = StringTable.aior(20087);
			// 
			// textBoxStartT
			// 
			this.textBoxStartT.AllowNegative = false;
			this.textBoxStartT.AutoSize = true;
			this.textBoxStartT.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.textBoxStartT.BackColor = System.Drawing.Color.Transparent;
			this.textBoxStartT.IsReadOnlyText = false;
			this.textBoxStartT.LabelCaption = StringTable.aior(24187);
			this.textBoxStartT.LabelUnit = StringTable.aior(24134);
			this.textBoxStartT.LabelWithUnitID = true;
			this.textBoxStartT.Location = new System.Drawing.Point(599, 24);
			this.textBoxStartT.Name = StringTable.aior(20043);
			this.textBoxStartT.NumberOfFraction = 3.4e+38;
			this.textBoxStartT.NumberOfInteger = -1;
			this.textBoxStartT.Size = new System.Drawing.Size(413, 35);
			this.textBoxStartT.TabIndex = 1;
			this.textBoxStartT.TextBoxValue = "";
			this.textBoxStartT.Type = default(ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType);
			// 
			// textBoxStartP
			// 
			this.textBoxStartP.AllowNegative = false;
			this.textBoxStartP.AutoSize = true;
			this.textBoxStartP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.textBoxStartP.BackColor = System.Drawing.Color.Transparent;
			this.textBoxStartP.IsReadOnlyText = false;
			this.textBoxStartP.LabelCaption = StringTable.aior(21807);
			this.textBoxStartP.LabelUnit = StringTable.aior(24134);
			this.textBoxStartP.LabelWithUnitID = true;
			this.textBoxStartP.Location = new System.Drawing.Point(115, 24);
			this.textBoxStartP.Name = StringTable.aior(20058);
			this.textBoxStartP.NumberOfFraction = 3.4e+38;
			this.textBoxStartP.NumberOfInteger = -1;
			this.textBoxStartP.Size = new System.Drawing.Size(413, 35);
			this.textBoxStartP.TabIndex = 0;
			this.textBoxStartP.TextBoxValue = "";
			this.textBoxStartP.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.TBXUT_REAL_POSITIVE;
			// 
			// dataGridViewResults
			// 
			this.dataGridViewResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.columnPressure});
			this.dataGridViewResults.ContextMenuType = default(ResolveObjMgdCtrls.ClipboardMenuOptionsType);
			this.dataGridViewResults.DisableDelete = false;
			this.dataGridViewResults.DisableWheel = false;
			this.dataGridViewResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewResults.DoubleBuffered = false;
			this.dataGridViewResults.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dataGridViewResults.EnableUndoStack = true;
			this.dataGridViewResults.HighlightValidaData = false;
			this.dataGridViewResults.Location = new System.Drawing.Point(0, 72);
			this.dataGridViewResults.Name = StringTable.aior(20132);
			this.dataGridViewResults.RowHeaderCount = 0;
			this.dataGridViewResults.Size = new System.Drawing.Size(1125, 342);
			this.dataGridViewResults.TabIndex = 0;
			// 
			// columnPressure
			// 
			this.columnPressure.DividerWidth = 10;
			this.columnPressure.Frozen = true;
			this.columnPressure.HeaderText = StringTable.aior(20141);
			this.columnPressure.Name = StringTable.aior(20158);
			this.columnPressure.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.columnPressure.Width = 150;
			// 
			// buttonCalculate
			// 
			this.buttonCalculate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCalculate.AutoSize = true;
			this.buttonCalculate.Location = new System.Drawing.Point(333, 3);
			this.buttonCalculate.Name = StringTable.aior(20101);
			this.buttonCalculate.Size = new System.Drawing.Size(216, 26);
			this.buttonCalculate.TabIndex = 5;
			this.buttonCalculate.Text = StringTable.aior(20115);
			this.buttonCalculate.UseVisualStyleBackColor = true;
			this.buttonCalculate.Click += new System.EventHandler(this.CalculateButtonClick);
			// 
			// buttonNewPressures
			// 
			this.buttonNewPressures.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonNewPressures.AutoSize = true;
			this.buttonNewPressures.Location = new System.Drawing.Point(555, 3);
			this.buttonNewPressures.Name = StringTable.aior(20214);
			this.buttonNewPressures.Size = new System.Drawing.Size(216, 26);
			this.buttonNewPressures.TabIndex = 6;
			this.buttonNewPressures.Text = StringTable.aior(20162);
			this.buttonNewPressures.UseVisualStyleBackColor = true;
			this.buttonNewPressures.Click += new System.EventHandler(this.NewPressuresButtonClick);
			// 
			// checkSolveOnSelect
			// 
			this.checkSolveOnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkSolveOnSelect.AutoSize = true;
			this.checkSolveOnSelect.Location = new System.Drawing.Point(96, 12);
			this.checkSolveOnSelect.Name = StringTable.aior(23115);
			this.checkSolveOnSelect.Size = new System.Drawing.Size(231, 17);
			this.checkSolveOnSelect.TabIndex = 7;
			this.checkSolveOnSelect.Text = StringTable.aior(23132);
			this.checkSolveOnSelect.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanelButtons
			// 
			this.flowLayoutPanelButtons.AutoSize = true;
			this.flowLayoutPanelButtons.Controls.Add(this.buttonOK);
			this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
			this.flowLayoutPanelButtons.Controls.Add(this.buttonHelp);
			this.flowLayoutPanelButtons.Controls.Add(this.buttonNewPressures);
			this.flowLayoutPanelButtons.Controls.Add(this.buttonCalculate);
			this.flowLayoutPanelButtons.Controls.Add(this.checkSolveOnSelect);
			this.flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanelButtons.Location = new System.Drawing.Point(0, 414);
			this.flowLayoutPanelButtons.Name = StringTable.aior(18031);
			this.flowLayoutPanelButtons.Size = new System.Drawing.Size(1125, 32);
			this.flowLayoutPanelButtons.TabIndex = 8;
			// 
			// IsenthalpicFlashForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1125, 446);
			this.Controls.Add(this.dataGridViewResults);
			this.Controls.Add(this.flowLayoutPanelButtons);
			this.Controls.Add(this.groupBoxStart);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.aior(23328))));
			this.Name = StringTable.aior(20184);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = StringTable.aior(20275);
			this.groupBoxStart.ResumeLayout(false);
			this.groupBoxStart.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).EndInit();
			this.flowLayoutPanelButtons.ResumeLayout(false);
			this.flowLayoutPanelButtons.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Runs CleanUp for an explicit dispose. The finally block makes sure the base form is
		/// disposed even if CleanUp throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					CleanUp();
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

		private void IsenthalpicFlashHelpButton(object sender, EventArgs e)
		{
			int iObject = Module1.IDH_P80_Dialog_RGHC_Isenth;
			System.Windows.Forms.Help.ShowHelp(this, Module1.DefaultHelpFile, 
				System.Windows.Forms.HelpNavigator.TopicId,
				iObject.ToString());
		}

				
		/// <summary>
		/// The button's DialogResult closes the dialog after this handler runs. Saving into the
		/// clone must happen before the copy, or edits made since the last save would be lost.
		/// </summary>
		private void OKButtonClick(object sender, EventArgs e)
		{
			// Save information back to object
            SaveInformation();
			// Commit the changed object
            (clonedDataObj as IsenthalpicFlash).CopyDataTo(originalDataObj as IsenthalpicFlash);
		}

		/// <summary>
		/// Nothing to undo: edits live only in the clone, and DialogResult.Cancel closes the form.
		/// </summary>
		private void CancelButtonClick(object sender, EventArgs e)
		{}
		
		private void CalculateButtonClick(object sender, EventArgs e)
		{			
			// Need to get the PxFlashCom from the inlet stream
 			IsenthalpicFlash obj = clonedDataObj as IsenthalpicFlash;
			PxFlashCom comp = obj.GetConnectedComposition();
			
			// Needs a connected composition with at least one component.
			if (comp != null && comp.NumComponents > 0)
			{
				// Save information from dialog to obj
				SaveInformation();

				// Run the MultiStage Adiabatic Flash
				try
				{
					// A non-zero result means the flash failed. The clone's ErrorString is shown,
					// or a fixed message if it is empty, and the grid is not refreshed.
					int result = IsenthalpicFlash.Calculate(obj, comp);

					// Check for errors
					if (result != 0)
					{
						// There was a problem
						String errorString = obj.ErrorString;
						if (errorString == "")
						{
							errorString = "Unknown error encountered while performing flash.";
						}
						MessageBox.Show(this, errorString, "Flash Calculations Error", 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
				catch (Exception e1)
				{
					// Only one level of InnerException is unwrapped, so the message shown is from
					// the wrapped exception when there is one.
					Exception chkException = e1;
					
					if (chkException.InnerException != null)
					{
						chkException = chkException.InnerException;
					}
					MessageBox.Show(chkException.Message);
					return;
				}

				// Redraws the grid with the new stage results.
				UpdateDialog();
			}
			else
			{
				MessageBox.Show(this, "No connection exists or the connection was not properly initialized and\nis probably missing from the DRIZZLE input file.", 
					"Flash Calculations Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;	
			}

			return;
		}
		
		
		/// <summary>
		/// Saves the dialog first so that edits to the start values and the grid survive the
		/// UpdateDialog reload. If the range dialog is accepted, its first range replaces all stage
		/// pressures. A null first range, or Cancel, leaves the pressures unchanged.
		/// </summary>
		void NewPressuresButtonClick(object sender, System.EventArgs e)
		{
			// Save information from dialog to obj
			SaveInformation();

			// Open up the define pressure range dialog
            IsenthalpicFlash obj = clonedDataObj as IsenthalpicFlash;

			DefineRangesForm frm = new DefineRangesForm();
			frm.SetupNewRange(16019u, 16020u, obj.unitSystem);

			if (frm.ShowDialog() == DialogResult.OK)
			{
				var rangeList = frm.getRanges();
				List<Double> list = rangeList[0];
				if (list != null)
				{
					obj.StagePressures.Clear();
					for (int index = 0; index < list.Count; index++)
					{
						obj.StagePressures.Add (list[index]);
					}
					// Refresh dataGridView
					UpdateDialog();
				} 
			}
		}

	} // End of class

} // End of namespace
