/*
 * Dialog that edits the blend entries of a CompositionBlend. Each grid row matches the blendData
 * entry at the same index and shows the source name, one of four rate types, a rate value and its
 * unit. The constructor stores the owner, builds the controls and loads the data. Picking a rate
 * type looks up the unit name through the owner's unit system, puts the matching variable id into
 * that row of _rgIds and reloads the grid's variable data. OK runs GridToData, which converts each
 * row's value into the BlendData field and saves the upstream checkbox, while Cancel writes
 * nothing back. Every handler casts the owner to CompositionBlend.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;

namespace PxFlashMgd
{
    /// <summary>
    /// Data submission for blending
    /// </summary>
    public partial class BlendingForm : System.Windows.Forms.Form
    {
        #region Controls
        private ResolveObjMgdCtrls.DataGridViewOS _sourceGrid;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridViewTextBoxColumn BlendSource;
        private System.Windows.Forms.DataGridViewComboBoxColumn RateType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
        private System.Windows.Forms.Button _OKButton;
        private System.Windows.Forms.Button _CancelButton;
        /// <summary>
        /// For each grid row, the variable id of each of the four columns in column order;
        /// LoadVariableIds rebuilds it and the rate type handler edits it.
        /// </summary>
        private List<List<uint>> _rgIds;
        /// <summary>
        /// Runs parallel to _rgIds; every entry holds the row's BlendData context id.
        /// </summary>
        private List<List<uint>> _rgContextIds;
        private System.Windows.Forms.Button _getFromUpStreamButton;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.CheckBox _populateFromUpStream;
        private System.Windows.Forms.GroupBox groupBox2;
        private ResolveObjMgdCtrls.TextBoxExUnit _density;
        private ResolveObjMgdCtrls.TextBoxExUnit _surfaceTension;
        #endregion

        #region References to interfaces
        // Reference to the object which owns this UI
        object _rslvObj;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">The object which has this data dialog</param>
        public BlendingForm(object obj)
        {
            // If building the controls or loading the data throws, the half-built form is disposed
            // before the exception is rethrown, so its components are released.
            try
            {
                _rslvObj = obj ;

                // Add any constructor code after InitializeComponent call
                InitializeComponent();
                LoadData();
            }
            catch
            {
                Dispose() ;
                throw ;
            }

        }
        #endregion

        #region Destructor

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer components are disposed only on an explicit dispose; base.Dispose runs
            // in both cases.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        /// <summary>
        /// Convert TextRate Type to ResveObj Rate Type
        /// </summary>
        /// <returns></returns>
        private int RateType2RsrvObj(int RtType)
        {
            // Maps a rate type combo index to a variable id: 1 gives 12120, 2 gives 12122 and 3
            // gives 12123. Anything else gives 12121, including 0 and the -1 that IndexOf returns
            // for a value not in the list.
            switch(RtType)
            {
                case 1:
                    return 12120;
                case 2:
                    return 12122 ;
                case 3:
                    return 12123 ;
            }
            return 12121; 
        }

        /// <summary>
        /// Function to upsate the blend data from the grid 
        /// </summary>
        private void GridToData()
        {
            // Grid row j is read into blendData[j], so the grid must have at least as many rows as
            // blendData.
            CompositionBlend obj = (CompositionBlend)_rslvObj;
            int uRateType = 0;
            for (int j = 0; j < obj.blendData.Count; j++)
            {
                BlendData d = obj.blendData[j] ;

                // Getting the Unit and extract the unit code - unit name is not used to
                // assign the unit coe since the objects are not always active when this code called
                // definging wether or not we have a temp rate type and unit for setting as previous rates and stream rate
                // keycodes has not been completed. This is why the dropdown ude to determine the unit.
                DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)_sourceGrid.Rows[j].Cells[1];
                // Stores the position in the combo list, from 0 to 3, or -1 if the cell value is
                // not one of its items.
                d.rateType = cb.Items.IndexOf(cb.Value);
                double rateValue;
                // Text that is not a number, e.g. "abc", becomes 0.
                if (double.TryParse(_sourceGrid.Rows[j].Cells[2].Value.ToString(), out rateValue) == false)
                    rateValue = 0;
   
                // GetRateAndUnit returns a reference to the BlendData field for the current rate
                // type and sets uRateType. UserToField then converts the entered user-unit value
                // and writes it straight into that field.
                ref double rateField = ref d.GetRateAndUnit(ref uRateType);
                obj.unitSystem.UserToField(uRateType, rateValue, ref rateField, 1);
            }

            // Update settings
            obj.populateFromUpstream = _populateFromUpStream.Checked;
        }

        /// <summary>
        /// Build the variable ids of the grid
        /// </summary>
        private void LoadVariableIds()
        {
            CompositionBlend obj = (CompositionBlend)_rslvObj;

            // Each call replaces any existing lists with new ones.
            if (_rgIds != null)
            {
                if (_rgIds is System.IDisposable)
                    ((System.IDisposable)_rgIds).Dispose();
            }
            if (_rgContextIds != null)
            {
                if (_rgContextIds is System.IDisposable)
                    ((System.IDisposable)_rgContextIds).Dispose();
            }

            _rgIds = new List<List<uint>>();
            _rgContextIds = new List<List<uint>>();

            // Builds one entry per blend row, with four ids per row in column order: name, rate
            // type, value and unit, each paired with the row's context id.
            for (int j = 0; j < obj.blendData.Count; j++)
            {
                BlendData d = obj.blendData[j];

                _rgIds.Add(new List<uint>());
                _rgContextIds.Add(new List<uint>());

                _rgIds[j].Add(12131); // Name
                _rgContextIds[j].Add((uint)d.ContextId);
                _rgIds[j].Add(12130); // Rate Type
                _rgContextIds[j].Add((uint)d.ContextId);
                // The Value id follows the stored rate type through RateType2RsrvObj, e.g.
                // rateType 2 gives 12122.
                _rgIds[j].Add((uint)RateType2RsrvObj(d.rateType)); // Value
                _rgContextIds[j].Add((uint)d.ContextId);
                // The read-only Unit column gets 0.
                _rgIds[j].Add(0); // Unit
                _rgContextIds[j].Add((uint)d.ContextId);
            }
        }
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlendingForm));
            this._sourceGrid = new ResolveObjMgdCtrls.DataGridViewOS();
            this.BlendSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RateType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._OKButton = new System.Windows.Forms.Button();
            this._CancelButton = new System.Windows.Forms.Button();
            this._getFromUpStreamButton = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this._populateFromUpStream = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._surfaceTension = new ResolveObjMgdCtrls.TextBoxExUnit();
            this._density = new ResolveObjMgdCtrls.TextBoxExUnit();
            ((System.ComponentModel.ISupportInitialize)(this._sourceGrid)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _sourceGrid
            // 
            this._sourceGrid.AllowUserToAddRows = false;
            this._sourceGrid.AllowUserToDeleteRows = false;
            this._sourceGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._sourceGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._sourceGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BlendSource,
            this.RateType,
            this.Value,
            this.Unit});
            this._sourceGrid.ContextMenuType = ResolveObjMgdCtrls.ClipboardMenuOptionsType.None;
            this._sourceGrid.DisableWheel = false;
            this._sourceGrid.EnableUndoStack = true;
            this._sourceGrid.HighlightValidaData = false;
            this._sourceGrid.Location = new System.Drawing.Point(8, 10);
            this._sourceGrid.Margin = new System.Windows.Forms.Padding(2);
            this._sourceGrid.Name = "_sourceGrid";
            this._sourceGrid.RowHeaderCount = 0;
            this._sourceGrid.RowTemplate.Height = 24;
            this._sourceGrid.Size = new System.Drawing.Size(524, 291);
            this._sourceGrid.TabIndex = 0;
            this._sourceGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this._sourceGrid_CellValueChanged);
            // 
            // BlendSource
            // 
            this.BlendSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BlendSource.DefaultCellStyle = dataGridViewCellStyle1;
            this.BlendSource.Frozen = true;
            this.BlendSource.HeaderText = "Blend Source";
            this.BlendSource.Name = "Name";
            this.BlendSource.ReadOnly = true;
            this.BlendSource.Width = 107;
            // 
            // RateType
            // 
            this.RateType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RateType.HeaderText = "Rate Type";
            this.RateType.Items.AddRange(new object[] {
            "Molar",
            "Mass",
            "Volumetric Rate",
            "Std Volumetric Rate"});
            this.RateType.Name = "RateType";
            this.RateType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.RateType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Value
            // 
            this.Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Value.DefaultCellStyle = dataGridViewCellStyle2;
            this.Value.HeaderText = "Rate Value";
            this.Value.Name = "Rate Value";
            // 
            // Unit
            // 
            this.Unit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Unit.HeaderText = "Unit";
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            // 
            // _OKButton
            // 
            this._OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._OKButton.Location = new System.Drawing.Point(317, 424);
            this._OKButton.Margin = new System.Windows.Forms.Padding(2);
            this._OKButton.Name = "OK";
            this._OKButton.Size = new System.Drawing.Size(69, 19);
            this._OKButton.TabIndex = 1;
            this._OKButton.Text = "OK";
            this._OKButton.UseVisualStyleBackColor = true;
            this._OKButton.Click += new System.EventHandler(this._OKButton_Click);
            // 
            // _CancelButton
            // 
            this._CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._CancelButton.Location = new System.Drawing.Point(390, 424);
            this._CancelButton.Margin = new System.Windows.Forms.Padding(2);
            this._CancelButton.Name = "Cancel";
            this._CancelButton.Size = new System.Drawing.Size(69, 19);
            this._CancelButton.TabIndex = 2;
            this._CancelButton.Text = "Cancel";
            this._CancelButton.UseVisualStyleBackColor = true;
            // 
            // _getFromUpStreamButton
            // 
            this._getFromUpStreamButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._getFromUpStreamButton.Location = new System.Drawing.Point(463, 423);
            this._getFromUpStreamButton.Margin = new System.Windows.Forms.Padding(2);
            this._getFromUpStreamButton.Name = "_getFromUpStreamButton";
            this._getFromUpStreamButton.Size = new System.Drawing.Size(69, 19);
            this._getFromUpStreamButton.TabIndex = 3;
            this._getFromUpStreamButton.Text = "Reset";
            this._getFromUpStreamButton.UseVisualStyleBackColor = true;
            this._getFromUpStreamButton.Click += new System.EventHandler(this._getFromUpStreamButton_Click);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = global::ResourceStrings.GetString(40679);
            // 
            // _populateFromUpStream
            // 
            this._populateFromUpStream.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._populateFromUpStream.AutoSize = true;
            this._populateFromUpStream.Location = new System.Drawing.Point(8, 424);
            this._populateFromUpStream.Name = "_populateFromUpStream";
            this._populateFromUpStream.Size = new System.Drawing.Size(259, 17);
            this._populateFromUpStream.TabIndex = 4;
            this._populateFromUpStream.Text = "Use upstream blend rates for next calculation";
            this._populateFromUpStream.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this._density);
            this.groupBox2.Controls.Add(this._surfaceTension);
            this.groupBox2.Location = new System.Drawing.Point(8, 310);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(523, 102);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Blend Fluid Properties";
            // 
            // _surfaceTension
            // 
            this._surfaceTension.AllowNegative = false;
            this._surfaceTension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._surfaceTension.AutoSize = true;
            this._surfaceTension.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._surfaceTension.BackColor = System.Drawing.Color.Transparent;
            this._surfaceTension.IsReadOnlyText = false;
            this._surfaceTension.LabelCaption = "Fluid Surface Tension";
            this._surfaceTension.LabelUnit = "Surface Tension*";
            this._surfaceTension.LabelWithUnitID = true;
            this._surfaceTension.Location = new System.Drawing.Point(55, 18);
            this._surfaceTension.Margin = new System.Windows.Forms.Padding(2);
            this._surfaceTension.Name = "_surfaceTension";
            this._surfaceTension.NumberOfFraction = 0D;
            this._surfaceTension.NumberOfInteger = 0;
            this._surfaceTension.Size = new System.Drawing.Size(413, 35);
            this._surfaceTension.TabIndex = 10;
            this._surfaceTension.TextBoxValue = "";
            this._surfaceTension.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Numeric;
            // 
            // _density
            // 
            this._density.AllowNegative = false;
            this._density.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._density.AutoSize = true;
            this._density.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._density.BackColor = System.Drawing.Color.Transparent;
            this._density.IsReadOnlyText = false;
            this._density.LabelCaption = "Fluid Density";
            this._density.LabelUnit = "Surface Tension*";
            this._density.LabelWithUnitID = true;
            this._density.Location = new System.Drawing.Point(55, 57);
            this._density.Margin = new System.Windows.Forms.Padding(2);
            this._density.Name = "_density";
            this._density.NumberOfFraction = 0D;
            this._density.NumberOfInteger = 0;
            this._density.Size = new System.Drawing.Size(413, 35);
            this._density.TabIndex = 11;
            this._density.TextBoxValue = "";
            this._density.Type = ResolveObjMgdCtrls.TextBoxExUnit.TextBoxType.Numeric;
            // 
            // BlendingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 453);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this._populateFromUpStream);
            this.Controls.Add(this._getFromUpStreamButton);
            this.Controls.Add(this._CancelButton);
            this.Controls.Add(this._OKButton);
            this.Controls.Add(this._sourceGrid);
            this.helpProvider1.SetHelpKeyword(this, "_componentMixingDialog.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "BlendingForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "Blend Sepcification";
            ((System.ComponentModel.ISupportInitialize)(this._sourceGrid)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Action listeners
        /// <summary>
        /// Update data based on the selection
        /// </summary>
        private void _sourceGrid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Acts only on the Rate Type column of data rows; the header row has index -1.
            if ((e.RowIndex >= 0) && (e.ColumnIndex == 1))
            {
                // Getting the Unit and extract the unit code - unit name is not used to
                // assign the unit coe since the objects are not always active when this code called
                // definging wether or not we have a temp rate type and unit for setting as previous rates and stream rate
                // keycodes has not been completed. This is why the dropdown ude to determine the unit.
                DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)_sourceGrid.Rows[e.RowIndex].Cells[1];
                // The combo index is cast to uint. A -1 becomes a large value whose int cast
                // returns to -1, which RateType2RsrvObj turns into 12121.
                uint uRateType = (uint)cb.Items.IndexOf(cb.Value);
                int lID = RateType2RsrvObj((int)uRateType);
                int lUnitMode = 1 ;
                Beldevel.BRIDEVIK.ResolveObj.PxUnitInfo unitInfo = new Beldevel.BRIDEVIK.ResolveObj.PxUnitInfo();
                // Fills unitInfo for the chosen variable id so that its unit name can be shown in
                // column 3.
                int nTemp = ((CompositionBlend)_rslvObj).unitSystem.GetUnitInformation((uint)lID, unitInfo, lUnitMode);
                _sourceGrid.Rows[e.RowIndex].Cells[3].Value = unitInfo.UnitName;
                if (unitInfo is System.IDisposable )
                    ((System.IDisposable)unitInfo).Dispose();
                // Requires that LoadVariableIds has already built _rgIds for this row. The Value
                // slot takes the new id, and the grid reloads its variable data from the whole
                // list.
                _rgIds[e.RowIndex][2] = (uint)lID;
                _sourceGrid.LoadVariableData(_rgIds);
            }
        }

        /// <summary>
        /// OK - Confimation on the presure data
        /// - First update the internal data engine and Clac
        /// </summary>
        private void _OKButton_Click(object sender, System.EventArgs e)
        {
            // Updates model based on the gird -
            GridToData() ;
        }
        /// <summary>
        /// Shows the help topic of the dialog
        /// </summary>
        private void _getFromUpStreamButton_Click(object sender, System.EventArgs e)
        {
            // The button captioned Reset opens the dialog's help topic, using the topic id from
            // Module1 and the help file set in InitializeComponent.
            int topicId = Module1.BlendingHelpTopicId;
            System.Windows.Forms.Help.ShowHelp(
                this
                , helpProvider1.HelpNamespace
                , HelpNavigator.TopicId
                , topicId.ToString()
                        ) ;
        }
        #endregion
    }
}
