using System;
using System.Security;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Editors;

using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;

namespace ZenlaRel
{
	public partial class IPMchart
	{
		System.Drawing.Rectangle ZoomRect = new System.Drawing.Rectangle(0, 0, 0, 0);		// To zoom using the mouse
		System.Drawing.Rectangle boxRect = new System.Drawing.Rectangle(0, 0, 0, 0);		// To zoom using the mouse

		Annotation m_pointAnnotation;
		bool m_StandardAnnotation;

		CursorTool m_CursorTool;
		double xVal;
		bool m_ShowCursorMarker;

		int x, y;							// To zoom using the mouse
		bool draggingRectangle = false;		// To zoom using the mouse
		bool m_AnnotationShowLabel;

		// For iso surface plot
		Annotation m_IsoAnnotation;
		Annotation m_IsoAnnotation2;
		int MouseX = 0;
		int MouseY = 0;
		bool m_Transient3DPlot;
		int iKeyEvent1;
		int iKeyEvent2;

		// Required by the Designer
		private System.ComponentModel.IContainer components;
		public Steema.TeeChart.TChart x_chart;
		private Steema.TeeChart.Editor x_editor;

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
			this.components = new System.ComponentModel.Container();
			this.x_chart = new Steema.TeeChart.TChart();
			this.x_editor = new Steema.TeeChart.Editor(this.components);
			this.SuspendLayout();
			// 
			// x_chart
			// 
			this.x_chart.Aspect.View3D = false;
			this.x_chart.Axes.Bottom.Labels.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.Bottom.Labels.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.Bottom.MaximumOffset = 5;
			this.x_chart.Axes.Bottom.MinimumOffset = 5;
			this.x_chart.Axes.Bottom.Title.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.Bottom.Title.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.Depth.Labels.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.Depth.Labels.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.Depth.Title.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.Depth.Title.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.DepthTop.Labels.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.DepthTop.Labels.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.DepthTop.Title.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.DepthTop.Title.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.Left.Grid.Width = 0;
			this.x_chart.Axes.Left.Labels.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.Left.Labels.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.Left.MaximumOffset = 5;
			this.x_chart.Axes.Left.MinimumOffset = 5;
			this.x_chart.Axes.Left.Title.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.Left.Title.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.Right.Labels.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.Right.Labels.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.Right.Title.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.Right.Title.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.Top.Labels.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.Top.Labels.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Axes.Top.Title.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Axes.Top.Title.Bevel.StringColorTwo = "FF808080";
			this.x_chart.BackColor = System.Drawing.Color.Transparent;
			this.x_chart.Cursor = System.Windows.Forms.Cursors.Default;
			this.x_chart.Footer.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Footer.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Header.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Header.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Header.Lines = new string[] { "" };
			this.x_chart.Header.Visible = false;
			this.x_chart.Legend.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Legend.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Legend.Title.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Legend.Title.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Location = new System.Drawing.Point(0, 0);
			this.x_chart.Name = "x_chart";
			this.x_chart.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
			this.x_chart.Panel.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Panel.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Panel.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
			this.x_chart.Panel.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(192, 192, 192);
			this.x_chart.Panel.Brush.Gradient.Visible = false;
			this.x_chart.Size = new System.Drawing.Size(397, 403);
			this.x_chart.SubFooter.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.SubFooter.Bevel.StringColorTwo = "FF808080";
			this.x_chart.SubHeader.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.SubHeader.Bevel.StringColorTwo = "FF808080";
			this.x_chart.TabIndex = 1;
			this.x_chart.Walls.Back.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Walls.Back.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Walls.Bottom.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Walls.Bottom.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Walls.Left.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Walls.Left.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Walls.Right.Bevel.StringColorOne = "FFFFFFFF";
			this.x_chart.Walls.Right.Bevel.StringColorTwo = "FF808080";
			this.x_chart.Walls.Visible = false;
			this.x_chart.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.x_chart_AfterDraw);
			this.x_chart.DoubleClick += new System.EventHandler(this.x_chart_DoubleClick);
			this.x_chart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.x_chart_MouseDown);
			this.x_chart.MouseLeave += new System.EventHandler(this.x_chart_MouseLeave);
			this.x_chart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.x_chart_MouseMove);
			this.x_chart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.x_chart_MouseUp);
			this.x_chart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.x_chart_KeyDown);
			this.x_chart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.x_chart_KeyUp);
			// 
			// x_editor
			// 
			this.x_editor.Chart = this.x_chart;
			this.x_editor.HighLightTabs = false;
			this.x_editor.Location = new System.Drawing.Point(0, 0);
			this.x_editor.Name = "editor1";
			this.x_editor.Options = null;
			this.x_editor.TabIndex = 0;
			// 
			// IPMchart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.x_chart);
			this.Name = "IPMchart";
			this.Size = new System.Drawing.Size(459, 466);
			this.ResumeLayout(false);
		}

	}
}
