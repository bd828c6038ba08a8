using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using PVTPPlantForms;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using ResolveObjMgd;
using Beldevel.Communications;

namespace PVTPResolveObjects
{
	public class PathToSurfaceMulti : System.Windows.Forms.Form
	{
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				try {
					DisposeLocal();
				} finally {
					base.Dispose(disposing);
				}
			} else {
				base.Dispose(disposing);
			}
		}
		
		public PathToSurfaceMulti() : base()
		{
			m_iReturnValue = -1;
			
			bool fSuccessfulInit = false;
			try {
				InitializeComponent();
				fSuccessfulInit = true;
			}
			finally {
				if (!fSuccessfulInit) {
					base.Dispose(true);
				}
			}
		}
		
		public void AddTabs(List<string> streamNames, List<PathToSurfaceForm> ptsList)
		{
			if (streamNames.Count != ptsList.Count) {
				return;
			}

			m_ptsPageList = new List<PathSurfaceHolder>();

			//Clear all tabs and readd one per stream
			this.m_mainTabControl.TabPages.Clear();

			for (int iStream = 0; iStream < ptsList.Count; ++iStream)
			{
				PathToSurfaceForm form = ptsList[iStream];

				PathSurfaceHolder page = new PathSurfaceHolder(streamNames[iStream], form);
				m_ptsPageList.Add(page);

				AddTab(streamNames[iStream], ptsList[iStream]);
			}
		}

		private void AddTab(string streamName, PathToSurfaceForm form)
		{
			//Create new tab
			this.m_mainTabControl.TabPages.Add(streamName, streamName);

			//Get index of newly created tab
			int newTab = this.m_mainTabControl.TabPages.IndexOfKey(streamName);

			//Get tab page we just created
			System.Windows.Forms.TabPage ctrl_pts_tabs = this.m_mainTabControl.TabPages[newTab];

			//Move tab control from src: form object to dest: our newly created tab
			if (!ctrl_pts_tabs.Controls.Contains(form.GetMainTabControl()))
				ctrl_pts_tabs.Controls.Add(form.GetMainTabControl());

			var index = ctrl_pts_tabs.Controls.IndexOf(form.GetMainTabControl());

			ctrl_pts_tabs.Controls[index].SuspendLayout();
			ctrl_pts_tabs.Controls[index].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			//Update Location
			ctrl_pts_tabs.Controls[index].Location = new Point(6, 6);
			//Update its size
			ctrl_pts_tabs.Controls[index].Size = new Size(902, 515);
			ctrl_pts_tabs.Controls[index].ResumeLayout(false);
		}

		private void DisposeLocal()
		{
			var components = this.components;

			if ((components != null))
			{
				components.Dispose();
			}
		}

		public int GetReturnValue()
		{
			return m_iReturnValue;
		}
		
		public void DisableInputs()
		{
			foreach (var page in m_ptsPageList)
			{
				page.SurfaceForm.DisableInputs();
			}
		}

		public void MaskResults()
		{
			foreach (var page in m_ptsPageList)
			{
				page.SurfaceForm.MaskResults();
			}
		}

		public void ShowResults()
		{
			foreach (var page in m_ptsPageList)
			{
				page.SurfaceForm.ShowResults();
			}
		}
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button m_calculateButton;
		private System.Windows.Forms.Button m_discardInputsButton;
		private System.Windows.Forms.Button m_recoverInputsButton;
		private System.Windows.Forms.Button m_OKButton;
		private System.Windows.Forms.Button m_helpButton;
		private System.Windows.Forms.Button m_printButton;
		private System.Windows.Forms.Button m_copySummaryButton;
		private System.Windows.Forms.Button m_copyAllButton;
		private System.Windows.Forms.TabControl m_mainTabControl;
		private System.Windows.Forms.TabPage m_inputTabPage;
		private System.Windows.Forms.TabControl m_inputResultsTabControl;
		private System.Windows.Forms.TabPage m_inputTabPageInputs;
		private PathToSurfaceCtrl m_formAnnularFlow;
		private System.Windows.Forms.TabPage m_resultsTabPage;
		private System.Windows.Forms.TabControl m_ptsMultiTabs;
		private System.Windows.Forms.TabPage m_errorWarningsTabPage;
		private ResolveObjMgdCtrls.DataGridViewOS m_errorWarningsGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.TabPage m_formationResults;
		private SurfaceResultsCtrl m_formationResultsControl;
		private System.Windows.Forms.TabPage m_stockTankTabPage;
		private SurfaceResultsCtrl m_stockTankResultsControl;
		private System.Windows.Forms.TabPage m_multiResultsTab;
		private SurfaceResultsCtrl m_multiResultsControl;

		private List<PathSurfaceHolder> m_ptsPageList;
		private int m_iReturnValue;

		 //NOTE: The following procedure is required by the Windows Form Designer
		 //It can be modified using the Windows Form Designer.  
		 //Do not modify it using the code editor.
		public void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(PathToSurfaceMulti));
			var dataGridViewCellStyle1 = new DataGridViewCellStyle();
			var dataGridViewCellStyle2 = new DataGridViewCellStyle();
			this.m_calculateButton = new System.Windows.Forms.Button();
			this.m_discardInputsButton = new System.Windows.Forms.Button();
			this.m_recoverInputsButton = new System.Windows.Forms.Button();
			this.m_OKButton = new System.Windows.Forms.Button();
			this.m_helpButton = new System.Windows.Forms.Button();
			this.m_printButton = new System.Windows.Forms.Button();
			this.m_copySummaryButton = new System.Windows.Forms.Button();
			this.m_copyAllButton = new System.Windows.Forms.Button();
			this.m_mainTabControl = new System.Windows.Forms.TabControl();
			this.m_inputTabPage = new System.Windows.Forms.TabPage();
			this.m_inputResultsTabControl = new System.Windows.Forms.TabControl();
			this.m_inputTabPageInputs = new System.Windows.Forms.TabPage();
			this.m_formAnnularFlow = new PathToSurfaceCtrl();
			this.m_resultsTabPage = new System.Windows.Forms.TabPage();
			this.m_ptsMultiTabs = new System.Windows.Forms.TabControl();
			this.m_errorWarningsTabPage = new System.Windows.Forms.TabPage();
			this.m_errorWarningsGridView = new ResolveObjMgdCtrls.DataGridViewOS();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_formationResults = new System.Windows.Forms.TabPage();
			this.m_formationResultsControl = new SurfaceResultsCtrl();
			this.m_stockTankTabPage = new System.Windows.Forms.TabPage();
			this.m_stockTankResultsControl = new SurfaceResultsCtrl();
			this.m_multiResultsTab = new System.Windows.Forms.TabPage();
			this.m_multiResultsControl = new SurfaceResultsCtrl();
			this.m_mainTabControl.SuspendLayout();
			this.m_inputTabPage.SuspendLayout();
			this.m_inputResultsTabControl.SuspendLayout();
			this.m_inputTabPageInputs.SuspendLayout();
			this.m_resultsTabPage.SuspendLayout();
			this.m_ptsMultiTabs.SuspendLayout();
			this.m_errorWarningsTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_errorWarningsGridView)).BeginInit();
			this.m_formationResults.SuspendLayout();
			this.m_stockTankTabPage.SuspendLayout();
			this.m_multiResultsTab.SuspendLayout();
			this.SuspendLayout();
			this.m_calculateButton.BackgroundImage = (Image)resources.GetObject("m_calculateButton.BackgroundImage");
			this.m_calculateButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.m_calculateButton.FlatAppearance.BorderSize = 0;
			this.m_calculateButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_calculateButton.Location = new System.Drawing.Point(12, 9);
			this.m_calculateButton.Name = "m_calculateButton";
			this.m_calculateButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.m_calculateButton.Size = new System.Drawing.Size(92, 51);
			this.m_calculateButton.TabIndex = 0;
			this.m_calculateButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_calculateButton.UseVisualStyleBackColor = true;
			this.m_calculateButton.Click += this.m_calculateButton_Click;
			this.m_discardInputsButton.BackColor = System.Drawing.SystemColors.Control;
			this.m_discardInputsButton.BackgroundImage = (Image)resources.GetObject("m_discardInputsButton.BackgroundImage");
			this.m_discardInputsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.m_discardInputsButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_discardInputsButton.Enabled = false;
			this.m_discardInputsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_discardInputsButton.Location = new System.Drawing.Point(110, 9);
			this.m_discardInputsButton.Name = "m_discardInputsButton";
			this.m_discardInputsButton.Size = new System.Drawing.Size(92, 51);
			this.m_discardInputsButton.TabIndex = 1;
			this.m_discardInputsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_discardInputsButton.UseVisualStyleBackColor = false;
			this.m_recoverInputsButton.BackgroundImage = (Image)resources.GetObject("m_recoverInputsButton.BackgroundImage");
			this.m_recoverInputsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.m_recoverInputsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_recoverInputsButton.Location = new System.Drawing.Point(208, 9);
			this.m_recoverInputsButton.Name = "m_recoverInputsButton";
			this.m_recoverInputsButton.Size = new System.Drawing.Size(92, 51);
			this.m_recoverInputsButton.TabIndex = 2;
			this.m_recoverInputsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_recoverInputsButton.UseVisualStyleBackColor = true;
			this.m_recoverInputsButton.Click += this.m_recoverInputsButton_Click;
			this.m_OKButton.BackgroundImage = (Image)resources.GetObject("m_OKButton.BackgroundImage");
			this.m_OKButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.m_OKButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_OKButton.Location = new System.Drawing.Point(306, 9);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.Size = new System.Drawing.Size(92, 51);
			this.m_OKButton.TabIndex = 3;
			this.m_OKButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_OKButton.UseVisualStyleBackColor = true;
			this.m_OKButton.Click += this.m_OKButton_Click;
			this.m_helpButton.BackgroundImage = (Image)resources.GetObject("m_helpButton.BackgroundImage");
			this.m_helpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.m_helpButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_helpButton.Location = new System.Drawing.Point(404, 9);
			this.m_helpButton.Name = "m_helpButton";
			this.m_helpButton.Size = new System.Drawing.Size(92, 51);
			this.m_helpButton.TabIndex = 4;
			this.m_helpButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_helpButton.UseVisualStyleBackColor = true;
			this.m_helpButton.Click += this.m_helpButton_Click;
			this.m_printButton.BackgroundImage = (Image)resources.GetObject("m_printButton.BackgroundImage");
			this.m_printButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.m_printButton.Enabled = false;
			this.m_printButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_printButton.Location = new System.Drawing.Point(502, 9);
			this.m_printButton.Name = "m_printButton";
			this.m_printButton.Size = new System.Drawing.Size(92, 51);
			this.m_printButton.TabIndex = 5;
			this.m_printButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_printButton.UseVisualStyleBackColor = true;
			this.m_copySummaryButton.BackgroundImage = (Image)resources.GetObject("m_copySummaryButton.BackgroundImage");
			this.m_copySummaryButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.m_copySummaryButton.Enabled = false;
			this.m_copySummaryButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_copySummaryButton.Location = new System.Drawing.Point(600, 9);
			this.m_copySummaryButton.Name = "m_copySummaryButton";
			this.m_copySummaryButton.Size = new System.Drawing.Size(92, 51);
			this.m_copySummaryButton.TabIndex = 6;
			this.m_copySummaryButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_copySummaryButton.UseVisualStyleBackColor = true;
			this.m_copyAllButton.BackgroundImage = (Image)resources.GetObject("m_copyAllButton.BackgroundImage");
			this.m_copyAllButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.m_copyAllButton.Enabled = false;
			this.m_copyAllButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_copyAllButton.Location = new System.Drawing.Point(698, 9);
			this.m_copyAllButton.Name = "m_copyAllButton";
			this.m_copyAllButton.Size = new System.Drawing.Size(92, 51);
			this.m_copyAllButton.TabIndex = 7;
			this.m_copyAllButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_copyAllButton.UseVisualStyleBackColor = true;
			this.m_mainTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.m_mainTabControl.Controls.Add(this.m_inputTabPage);
			this.m_mainTabControl.ItemSize = new System.Drawing.Size(54, 18);
			this.m_mainTabControl.Location = new System.Drawing.Point(12, 66);
			this.m_mainTabControl.Name = "m_mainTabControl";
			this.m_mainTabControl.SelectedIndex = 0;
			this.m_mainTabControl.Size = new System.Drawing.Size(922, 557);
			this.m_mainTabControl.TabIndex = 8;
			this.m_inputTabPage.Controls.Add(this.m_inputResultsTabControl);
			this.m_inputTabPage.Location = new System.Drawing.Point(4, 4);
			this.m_inputTabPage.Name = "m_inputTabPage";
			this.m_inputTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.m_inputTabPage.Size = new System.Drawing.Size(914, 531);
			this.m_inputTabPage.TabIndex = 0;
			this.m_inputTabPage.Text = "Input/Results";
			this.m_inputTabPage.UseVisualStyleBackColor = true;
			this.m_inputResultsTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_inputResultsTabControl.Controls.Add(this.m_inputTabPageInputs);
			this.m_inputResultsTabControl.Controls.Add(this.m_resultsTabPage);
			this.m_inputResultsTabControl.Location = new System.Drawing.Point(6, 6);
			this.m_inputResultsTabControl.Name = "m_inputResultsTabControl";
			this.m_inputResultsTabControl.SelectedIndex = 0;
			this.m_inputResultsTabControl.Size = new System.Drawing.Size(902, 512);
			this.m_inputResultsTabControl.TabIndex = 2;
			this.m_inputTabPageInputs.Controls.Add(this.m_formAnnularFlow);
			this.m_inputTabPageInputs.Location = new System.Drawing.Point(4, 22);
			this.m_inputTabPageInputs.Name = "m_inputTabPageInputs";
			this.m_inputTabPageInputs.Padding = new System.Windows.Forms.Padding(3);
			this.m_inputTabPageInputs.Size = new System.Drawing.Size(894, 486);
			this.m_inputTabPageInputs.TabIndex = 0;
			this.m_inputTabPageInputs.Text = "Inputs";
			this.m_inputTabPageInputs.UseVisualStyleBackColor = true;
			this.m_formAnnularFlow.Dock = DockStyle.Fill;
			this.m_formAnnularFlow.iCallingProgram = default(Beldevel.Communications.PXCommsApplication);
			this.m_formAnnularFlow.IsDelegated = false;
			this.m_formAnnularFlow.IsReadOnly = false;
			this.m_formAnnularFlow.Location = new System.Drawing.Point(3, 3);
			this.m_formAnnularFlow.m_maskResults = false;
			this.m_formAnnularFlow.Margin = new System.Windows.Forms.Padding(4);
			this.m_formAnnularFlow.MinimumSize = new System.Drawing.Size(75, 81);
			this.m_formAnnularFlow.Name = "m_formAnnularFlow";
			this.m_formAnnularFlow.Size = new System.Drawing.Size(888, 480);
			this.m_formAnnularFlow.TabIndex = 0;
			this.m_resultsTabPage.Controls.Add(this.m_ptsMultiTabs);
			this.m_resultsTabPage.Location = new System.Drawing.Point(4, 22);
			this.m_resultsTabPage.Name = "m_resultsTabPage";
			this.m_resultsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.m_resultsTabPage.Size = new System.Drawing.Size(894, 486);
			this.m_resultsTabPage.TabIndex = 1;
			this.m_resultsTabPage.Text = "Results";
			this.m_resultsTabPage.UseVisualStyleBackColor = true;
			this.m_ptsMultiTabs.Controls.Add(this.m_errorWarningsTabPage);
			this.m_ptsMultiTabs.Controls.Add(this.m_formationResults);
			this.m_ptsMultiTabs.Controls.Add(this.m_stockTankTabPage);
			this.m_ptsMultiTabs.Controls.Add(this.m_multiResultsTab);
			this.m_ptsMultiTabs.Location = new System.Drawing.Point(3, 3);
			this.m_ptsMultiTabs.Name = "m_ptsMultiTabs";
			this.m_ptsMultiTabs.SelectedIndex = 0;
			this.m_ptsMultiTabs.Size = new System.Drawing.Size(888, 477);
			this.m_ptsMultiTabs.TabIndex = 1;
			this.m_errorWarningsTabPage.Controls.Add(this.m_errorWarningsGridView);
			this.m_errorWarningsTabPage.Location = new System.Drawing.Point(4, 22);
			this.m_errorWarningsTabPage.Name = "m_errorWarningsTabPage";
			this.m_errorWarningsTabPage.Size = new System.Drawing.Size(880, 451);
			this.m_errorWarningsTabPage.TabIndex = 0;
			this.m_errorWarningsTabPage.Text = "Input Warnings/Errors";
			this.m_errorWarningsTabPage.UseVisualStyleBackColor = true;
			this.m_errorWarningsGridView.AllowUserToAddRows = false;
			this.m_errorWarningsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_errorWarningsGridView.Columns.AddRange(new DataGridViewColumn[] {this.Column1,this.Column2,this.Column3});
			this.m_errorWarningsGridView.ContextMenuType = ResolveObjMgdCtrls.ClipboardMenuOptionsType.NONE;
			this.m_errorWarningsGridView.DisableDelete = false;
			this.m_errorWarningsGridView.DisableWheel = false;
			this.m_errorWarningsGridView.Dock = DockStyle.Fill;
			this.m_errorWarningsGridView.DoubleBuffered = false;
			this.m_errorWarningsGridView.EnableUndoStack = true;
			this.m_errorWarningsGridView.HighlightValidaData = false;
			this.m_errorWarningsGridView.Location = new System.Drawing.Point(0, 0);
			this.m_errorWarningsGridView.Name = "m_errorWarningsGridView";
			this.m_errorWarningsGridView.ReadOnly = true;
			this.m_errorWarningsGridView.RowHeaderCount = 0;
			this.m_errorWarningsGridView.ShowEditingIcon = false;
			this.m_errorWarningsGridView.Size = new System.Drawing.Size(880, 451);
			this.m_errorWarningsGridView.TabIndex = 0;
			dataGridViewCellStyle1.BackColor = Color.FromArgb(224, 224, 224);
			dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(224, 224, 224);
			dataGridViewCellStyle1.SelectionForeColor = Color.Black;
			this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
			this.Column1.HeaderText = "Type";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.Column1.Width = 250;
			this.Column2.HeaderText = "Error/Warning Source";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.Column2.Width = 250;
			this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle2.BackColor = Color.FromArgb(224, 224, 224);
			dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(224, 224, 224);
			dataGridViewCellStyle2.SelectionForeColor = Color.Black;
			this.Column3.DefaultCellStyle = dataGridViewCellStyle2;
			this.Column3.HeaderText = "Error/Warning Message";
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.m_formationResults.Controls.Add(this.m_formationResultsControl);
			this.m_formationResults.Location = new System.Drawing.Point(4, 22);
			this.m_formationResults.Name = "m_formationResults";
			this.m_formationResults.Size = new System.Drawing.Size(880, 174);
			this.m_formationResults.TabIndex = 1;
			this.m_formationResults.Text = "Formation Results";
			this.m_formationResults.UseVisualStyleBackColor = true;
			this.m_formationResultsControl.Dock = DockStyle.Fill;
			this.m_formationResultsControl.Location = new System.Drawing.Point(0, 0);
			this.m_formationResultsControl.Name = "m_formationResultsControl";
			this.m_formationResultsControl.SignificantFigures = 6;
			this.m_formationResultsControl.Size = new System.Drawing.Size(880, 174);
			this.m_formationResultsControl.TabIndex = 0;
			this.m_stockTankTabPage.Controls.Add(this.m_stockTankResultsControl);
			this.m_stockTankTabPage.Location = new System.Drawing.Point(4, 22);
			this.m_stockTankTabPage.Name = "m_stockTankTabPage";
			this.m_stockTankTabPage.Size = new System.Drawing.Size(880, 174);
			this.m_stockTankTabPage.TabIndex = 2;
			this.m_stockTankTabPage.Text = "Stock Tank Results";
			this.m_stockTankTabPage.UseVisualStyleBackColor = true;
			this.m_stockTankResultsControl.Dock = DockStyle.Fill;
			this.m_stockTankResultsControl.Location = new System.Drawing.Point(0, 0);
			this.m_stockTankResultsControl.Name = "m_stockTankResultsControl";
			this.m_stockTankResultsControl.SignificantFigures = 6;
			this.m_stockTankResultsControl.Size = new System.Drawing.Size(880, 174);
			this.m_stockTankResultsControl.TabIndex = 1;
			this.m_multiResultsTab.Controls.Add(this.m_multiResultsControl);
			this.m_multiResultsTab.Location = new System.Drawing.Point(4, 22);
			this.m_multiResultsTab.Name = "m_multiResultsTab";
			this.m_multiResultsTab.Size = new System.Drawing.Size(880, 454);
			this.m_multiResultsTab.TabIndex = 3;
			this.m_multiResultsTab.Text = "Multi Results";
			this.m_multiResultsTab.UseVisualStyleBackColor = true;
			this.m_multiResultsControl.Dock = DockStyle.Fill;
			this.m_multiResultsControl.Location = new System.Drawing.Point(0, 0);
			this.m_multiResultsControl.Name = "m_multiResultsControl";
			this.m_multiResultsControl.SignificantFigures = 6;
			this.m_multiResultsControl.Size = new System.Drawing.Size(880, 454);
			this.m_multiResultsControl.TabIndex = 1;
			this.AutoScaleDimensions = new SizeF(6, 13);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(948, 640);
			this.Controls.Add(this.m_mainTabControl);
			this.Controls.Add(this.m_copyAllButton);
			this.Controls.Add(this.m_copySummaryButton);
			this.Controls.Add(this.m_printButton);
			this.Controls.Add(this.m_helpButton);
			this.Controls.Add(this.m_OKButton);
			this.Controls.Add(this.m_recoverInputsButton);
			this.Controls.Add(this.m_discardInputsButton);
			this.Controls.Add(this.m_calculateButton);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "PathToSurfaceMulti";
			this.Text = "Pressure/Temperature Profile Multiple Stream Solver";
			this.m_mainTabControl.ResumeLayout(false);
			this.m_inputTabPage.ResumeLayout(false);
			this.m_inputResultsTabControl.ResumeLayout(false);
			this.m_inputTabPageInputs.ResumeLayout(false);
			this.m_resultsTabPage.ResumeLayout(false);
			this.m_ptsMultiTabs.ResumeLayout(false);
			this.m_errorWarningsTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_errorWarningsGridView)).EndInit();
			this.m_formationResults.ResumeLayout(false);
			this.m_stockTankTabPage.ResumeLayout(false);
			this.m_multiResultsTab.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private void m_calculateButton_Click(System.Object sender, System.EventArgs e)
		{
			int fSuccessfulSolve = 0;

			for (int iStream = 0; iStream < m_ptsPageList.Count; ++iStream)
			{
				var pts = (Beldevel.BRIDEVIK.ResolveObj.PVTP.PathToSurface)m_ptsPageList[iStream].SurfaceForm.GetWorkingData();
				Cursor.Current = Cursors.WaitCursor;
				if (pts.DoSolve(true) != -1 && fSuccessfulSolve != -1)
				{
					fSuccessfulSolve = 0;
				}
				else
				{
					fSuccessfulSolve = -1;
				}

				m_ptsPageList[iStream].SurfaceForm.LoadResults();
				m_ptsPageList[iStream].SurfaceForm.Invalidate();
			}

			ShowResults();

			if (fSuccessfulSolve == 0)
			{
				MessageBox.Show("Solve completed successfully. Check results.", "Completion", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show("Solve did not complete successfully. Check results for errors.", "Completion", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		private void m_helpButton_Click(System.Object sender, System.EventArgs e)
		{
			string topicURL = string.Format("PvtpRes.chm::/html/{0}", "Path_to_surface_multiple_stream.htm");
			Help.ShowHelp(this, "PVT PhysPropPackages.CHM", HelpNavigator.Topic, topicURL);
		}

		private void m_OKButton_Click(System.Object sender, System.EventArgs e)
		{
			m_iReturnValue = 2;
			Close();
		}

		private void m_recoverInputsButton_Click(System.Object sender, System.EventArgs e)
		{
			m_iReturnValue = 1;
			Close();
		}
	} 
}
