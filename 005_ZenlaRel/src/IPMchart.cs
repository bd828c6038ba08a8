/*
 * Exposes a TeeChart chart as a COM-visible ActiveX user control. A host drives it through many
 * thin public methods that turn integer codes, strings and colours into settings on the chart,
 * axes, legend, series and tools, mapping host enum values onto TeeChart enums. Mouse and key
 * handlers add a hand-drawn zoom box, hover annotations and a vertical cursor with interpolated
 * readouts. Once an IsoSurface plot is set up, they also let the user pick up to 20 x or z values
 * by click and key. Results reach the host window through SendMessage with a COPYDATASTRUCT, so
 * SetCallerHandlePtr or SetCallerHandleLongPtr must be called before anything is sent. Shared
 * fields such as m_Transient3DPlot, m_ActiveRotateTool and draggingRectangle decide which branch
 * each mouse handler takes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Editors;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

using Microsoft.Win32;
using System.Reflection;


namespace ZenlaRel
{
	[ProgId("BRIDEVIK TeeChart: .Net as ActiveX control")]
	[Guid("81855895-7E36-4ab3-870B-C5BC5679C41D")]
	[ClassInterface(ClassInterfaceType.None)]
	public partial class IPMchart : System.Windows.Forms.UserControl, IPMchartCOM
	{
		// Method to get and store caller handle (either 32 or 64 bit) for SendMessage call
		private int m_CallerHandlePtr = 0;
		/// <summary>
		/// 64-bit form of the host window handle, next to the 32-bit one above. When non-zero it is
		/// the handle actually passed to SendMessage64, ahead of the 32-bit handle. While both are
		/// zero the send helpers do nothing and return 0.
		/// </summary>
		private long m_CallerHandleLongPtr = 0;
		/// <summary>
		/// Called by the host to register its window. One of the two setters must run before the
		/// chart can report hover data, hide requests or selection events.
		/// </summary>
		public void SetCallerHandlePtr(int i_CallerHandlePtr ) { m_CallerHandlePtr = i_CallerHandlePtr;}
		public void SetCallerHandleLongPtr(long l_CallerHandlePtr ) { m_CallerHandleLongPtr = l_CallerHandlePtr;}

		#region DllImport

		/// <summary>
		/// Only sendCopyDataMessage sends under this id. sendEventDataMessage sends the same
		/// COPYDATASTRUCT layout under its own EVENT ids instead.
		/// </summary>
		private const UInt32 WM_COPYDATA = 74;// In VB 6: Const WM_COPYDATA = &H4A
		private const UInt32 WM_USER = 0X400;// In VB 6: Const WM_USER = &H400
		/// <summary>
		/// FROMCHART goes in wParam of every data message. It is also the message id of the
		/// hide-annotation notice sent from x_chart_MouseMove, whose wParam is HIDEANNOTATION and
		/// lParam the series index.
		/// </summary>
		private const int FROMCHART = 1786;
		private const int HIDEANNOTATION = 1787;
		/// <summary>
		/// EVENT1, EVENT2 and EVENT3 are used as message ids by sendEventDataMessage. EVENT1 and
		/// EVENT2 carry Event1Array and Event2Array; EVENT3 carries a double-clicked x and z.
		/// </summary>
		private const int EVENT1 = 1788;
		private const int EVENT2 = 1789;
		private const int EVENT3 = 1790;
		/// <summary>
		/// CHARTDATA and EVENTDATA are written to COPYDATASTRUCT.dwData so the receiver can tell
		/// which payload layout lpData points to.
		/// </summary>
		private const int CHARTDATA = 125;
		private const int EVENTDATA = 126;

		//User32

		// For Message 'WM_COPYDATA', parameters are: wParam, lpData
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(int hwnd, uint wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// All overloads share one user32 entry point and differ only in how wParam and lParam are
        /// marshalled. These take the handle as int and are used with m_CallerHandlePtr.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(int hwnd, uint wMsg, int wParam, String lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(int hwnd, uint wMsg, int wParam, out int lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(int hwnd, uint wMsg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(int hwnd, uint wMsg, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] wParam, int lParam);
		/// <summary>
		/// The ref overload passes the address of a CHARTCOPYDATASTRUCT as lParam, which is where
		/// WM_COPYDATA expects its data.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern int SendMessage(int hwnd, uint Msg, int wParam, ref CHARTCOPYDATASTRUCT lParam);

		//User32

        // For Message 'WM_COPYDATA', parameters are: wParam, lpData
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage64(Int64 hwnd, uint wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Same signatures under the name SendMessage64, taking the handle as Int64 so the value in
        /// m_CallerHandleLongPtr can be passed whole.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage64(Int64 hwnd, uint wMsg, int wParam, String lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage64(Int64 hwnd, uint wMsg, int wParam, out int lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage64(Int64 hwnd, uint wMsg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage64(Int64 hwnd, uint wMsg, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] wParam, int lParam);
		/// <summary>
		/// Used by both send helpers whenever m_CallerHandleLongPtr is non-zero.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern int SendMessage64(Int64 hwnd, uint Msg, int wParam, ref CHARTCOPYDATASTRUCT lParam);

		#endregion

		// Structures used to pass data back to the VB host via WM_COPYDATA

		public struct CHARTCOPYDATASTRUCT 
		{
			/// <summary>
			/// Mirrors the Win32 COPYDATASTRUCT. dwData is pointer-sized there, so IntPtr keeps the
			/// layout right in both 32- and 64-bit processes.
			/// </summary>
			public IntPtr dwData;
			/// <summary>
			/// Byte count of the block at lpData, taken from Marshal.SizeOf of the payload struct.
			/// </summary>
			public int cbData;
			/// <summary>
			/// Unmanaged block allocated by the sender and freed as soon as SendMessage returns.
			/// SendMessage is synchronous, so the receiver must copy what it needs while it handles
			/// the message.
			/// </summary>
			public IntPtr lpData;
		}

		/// <summary>
		/// Hover payload: two doubles followed by three ints in declaration order. With the default
		/// 8-byte packing, Marshal.SizeOf pads this to 32 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
			public struct CHARTDATASTRUCT
		{
			/// <summary>
			/// Data-space x and y of the chosen point, not mouse pixels.
			/// </summary>
			public double MouseXaxis;
			public double MouseYaxis;
			/// <summary>
			/// Index of the nearest point within its series, as picked by FindClosestPoint.
			/// </summary>
			public int ClosestPoint;
			/// <summary>
			/// Position of the series in x_chart.Series, counted by csCount in x_chart_MouseMove.
			/// </summary>
			public int SeriesIndex;
			/// <summary>
			/// Win32 COLORREF from ColorTranslator.ToWin32, with red in the low byte.
			/// </summary>
			public int PointColour;
		}

		/// <summary>
		/// Event payload: twenty doubles, 160 bytes. It is filled from one of the event arrays, or
		/// for EVENT3 only its first two fields are set.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
			public struct EVENTDATASTRUCT
		{
			public double Event1;
			public double Event2;
			public double Event3;
			public double Event4;
			public double Event5;
			public double Event6;
			public double Event7;
			public double Event8;
			public double Event9;
			public double Event10;
			public double Event11;
			public double Event12;
			public double Event13;
			public double Event14;
			public double Event15;
			public double Event16;
			public double Event17;
			public double Event18;
			public double Event19;
			public double Event20;
		}

		// Private/internal variables
		private double[] Event1Array=new double[20] { 3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35 };
		/// <summary>
		/// Same layout for z values picked with T held.
		/// </summary>
		private double[] Event2Array=new double[20] { 3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35,3.4e+35 };

		// Constructor
		public IPMchart()
		{
			// Must run first, because x_chart and x_editor are created inside it.
			InitializeComponent();

			// Set up zoom options	(Note that zooming is set up from VB)
			x_chart.Zoom.Allow = false;					// zoom disabled
			x_editor.Options = null;					// disable subtabs available to editor
			
			// Hides the Series and Tools pages of the editor opened by TeeEditorShowEditor.
			x_editor.HideTabs = new ChartEditorTabs[]{ChartEditorTabs.Series,ChartEditorTabs.Tools};

			// One hover annotation is reused for every point. ShowStandardAnnotation fills and
			// positions it, and the hover code switches Active on and off.
			m_pointAnnotation = new Annotation( x_chart.Chart );
			// CustomPosition lets ShowStandardAnnotation place the box by pixel Left and Top.
			m_pointAnnotation.Shape.CustomPosition = true;
			m_pointAnnotation.Shape.Shadow.Visible = true;
			m_pointAnnotation.Text = "";
			m_pointAnnotation.Shape.Pen.Width = 2;
			// Starts hidden until the mouse is over a point.
			m_pointAnnotation.Active = false;
			// Standard mode draws the annotation inside the chart. UseCustomAnnotation switches
			// hover output to WM_COPYDATA messages for the host.
			m_StandardAnnotation = true;
			m_AnnotationShowLabel = false;

			// Vertical cursor that follows the mouse. It stays inactive until
			// CursorSetActive(true), and its line stays hidden until CursorSetCursor(true).
			m_CursorTool = new CursorTool();
			x_chart.Tools.Add(m_CursorTool);
			m_CursorTool.FollowMouse = true;
			m_CursorTool.Active = false;
			m_CursorTool.Style = CursorToolStyles.Vertical;
			m_CursorTool.Pen.Style = DashStyle.Dash;
			m_CursorTool.Pen.Visible = false;
			// Change updates xVal for the marker drawn in x_chart_AfterDraw and rewrites series
			// titles with interpolated readouts.
			m_CursorTool.Change += new Steema.TeeChart.Tools.CursorChangeEventHandler(m_CursorTool_Change);
			m_ShowCursorMarker = false;
		}

		public void UseStandardAnnotation()
		{
			m_StandardAnnotation = true;
		}

		/// <summary>
		/// Puts every slot of both arrays back to the empty marker. A reset after one key therefore
		/// also drops the other key's picks.
		/// </summary>
		private void ResetEventArrays()
		{
			int i;
			for ( i=0; i<20; i++)
			{
				Event1Array[i] = 3.4E+35;
				Event2Array[i] = 3.4E+35;
			}
		}

		/// <summary>
		/// After this, hovering sends point data to the host window instead of showing
		/// m_pointAnnotation.
		/// </summary>
		public void UseCustomAnnotation()
		{
			m_StandardAnnotation = false;
		}

		/// <summary>
		/// Makes ShowStandardAnnotation append the point's label as a further line.
		/// </summary>
		public void ShowLabelInAnnotation()
		{
			m_AnnotationShowLabel = true;
			AxisBottomLabelSetStyle((int)AxisLabelStyle.Value);		// A point's 'x' and 'Labels' are not shown together
		}
		public void HideLabelInAnnotation()
		{
			m_AnnotationShowLabel = false;
		}

		public void ResizeChart(Int32 iWidth, Int32 iHeight)
		{
			// Resize control: necessary after custom annotation create and destroy
			x_chart.Width = iWidth;
			x_chart.Height = iHeight;
		}

		public void ClearChart()
		{ x_chart.Series.Clear(); }


		// From app frame
		public void TeeEditorShowEditor()
		{
			// Opens the TeeChart editor bound in InitializeComponent, with the tabs hidden by the
			// constructor.
			x_chart.ShowEditor();
		}


		public void RemoveAllSeries()
		{ x_chart.Series.RemoveAllSeries(); }

		public void RemoveSeries(System.Int32 iIndex)
		{ x_chart.Series.Remove(x_chart.Series[iIndex]); }

		/// <summary>
		/// Maps a host SeriesClasses code to a new TeeChart series appended to x_chart.Series, so
		/// its index equals the previous series count. Unknown codes add a Line.
		/// </summary>
		public void AddSeries(System.Int32 SeriesClass)
		{

			switch (SeriesClass)
			{
				case (int)SeriesClasses.Line:
					x_chart.Series.Add( new Steema.TeeChart.Styles.Line() );
					break;

				case (int)SeriesClasses.Bar:
					x_chart.Series.Add( new Steema.TeeChart.Styles.Bar() );
					break;
				case (int)SeriesClasses.Horizontal_Bar:
					x_chart.Series.Add( new Steema.TeeChart.Styles.HorizBar() );
					break;
				case (int)SeriesClasses.Area:
					x_chart.Series.Add( new Steema.TeeChart.Styles.Area() );
					break;
				case (int)SeriesClasses.Point:
					x_chart.Series.Add( new Steema.TeeChart.Styles.Points() );
					break;
				case (int)SeriesClasses.Pie:
					x_chart.Series.Add( new Steema.TeeChart.Styles.Pie() );
					break;
				case (int)SeriesClasses.Points3D:
					x_chart.Series.Add( new Steema.TeeChart.Styles.Points3D() );
					break;
				case (int)SeriesClasses.IsoSurface:
					x_chart.Series.Add( new Steema.TeeChart.Styles.IsoSurface() );
					break;
				default:
					x_chart.Series.Add( new Steema.TeeChart.Styles.Line() );
					break;
			}
		}

		#region Aspect Class
		public void AspectSetView3D(bool bNewValue)
		{ x_chart.Aspect.View3D = bNewValue; }

		public void AspectSetChart3DPercent(int iValue)
		{ x_chart.Aspect.Chart3DPercent = iValue; }

		public void AspectSetOrthogonal(bool bValue)
		{ x_chart.Aspect.Orthogonal = bValue; }

		public void AspectZoomPercent(double zValue)
		{ x_chart.Zoom.ZoomPercent(zValue); }

		public void AspectSetPerspective(int zValue)
		{ x_chart.Aspect.Perspective = zValue; }
		#endregion

		#region Axis

		public Int32 AxisLeftGetPosition()
		{ return x_chart.Axes.Left.Position; }

		public Int32 AxisRightGetPosition()
		{ return x_chart.Axes.Right.Position; }

		public Int32 AxisBottomGetPosition()
		{ return x_chart.Axes.Bottom.Position; }

		public Int32 AxisTopGetPosition()
		{ return x_chart.Axes.Top.Position; }


		public void AxisLeftLabelSetDateTimeFormat(String sNewValue)
		{ x_chart.Axes.Left.Labels.DateTimeFormat = sNewValue; }

		public void AxisRightLabelSetDateTimeFormat(String sNewValue)
		{ x_chart.Axes.Right.Labels.DateTimeFormat = sNewValue; }

		public void AxisBottomLabelSetDateTimeFormat(String sNewValue)
		{ x_chart.Axes.Bottom.Labels.DateTimeFormat = sNewValue; }

		public void AxisTopLabelSetDateTimeFormat(String sNewValue)
		{ x_chart.Axes.Top.Labels.DateTimeFormat = sNewValue; }

		public void AxisLeftLabelSetSeparation(Int32 nNewValue)
		{ x_chart.Axes.Left.Labels.Separation = nNewValue; }

		public void AxisRightLabelSetSeparation(Int32 nNewValue)
		{ x_chart.Axes.Right.Labels.Separation = nNewValue; }

		public void AxisBottomLabelSetSeparation(Int32 nNewValue)
		{ x_chart.Axes.Bottom.Labels.Separation = nNewValue; }

		public void AxisTopLabelSetSeparation(Int32 nNewValue)
		{ x_chart.Axes.Top.Labels.Separation = nNewValue; }

		public void AxisLeftLabelSetValueFormat(String sNewValue)
		{ x_chart.Axes.Left.Labels.ValueFormat = sNewValue; }

		public void AxisRightLabelSetValueFormat(String sNewValue)
		{ x_chart.Axes.Right.Labels.ValueFormat = sNewValue; }

		public void AxisBottomLabelSetValueFormat(String sNewValue)
		{ x_chart.Axes.Bottom.Labels.ValueFormat = sNewValue; }

		public void AxisTopLabelSetValueFormat(String sNewValue)
		{ x_chart.Axes.Top.Labels.ValueFormat = sNewValue; }

		/// <summary>
		/// The integer is cast straight to AxisLabelStyle, so the host must send TeeChart's own
		/// numeric values. The same holds for the other label style setters.
		/// </summary>
		public void AxisLeftLabelSetStyle(Int32 nNewValue)
		{ x_chart.Axes.Left.Labels.Style = (AxisLabelStyle)nNewValue; }

		public void AxisRightLabelSetStyle(Int32 nNewValue)
		{ x_chart.Axes.Right.Labels.Style = (AxisLabelStyle)nNewValue; }

		public void AxisBottomLabelSetStyle(Int32 nNewValue)
		{ x_chart.Axes.Bottom.Labels.Style = (AxisLabelStyle)nNewValue; }

		public void AxisTopLabelSetStyle(Int32 nNewValue)
		{ x_chart.Axes.Top.Labels.Style = (AxisLabelStyle)nNewValue; }

		/// <summary>
		/// Left and right grids also switch to a custom dash of 3 units drawn and 4 skipped. Bottom
		/// and top grids only change colour.
		/// </summary>
		public void AxisLeftGridPenSetColor(System.Drawing.Color cNewValue)
		{ 
			x_chart.Axes.Left.Grid.Color = cNewValue;
			x_chart.Axes.Left.Grid.Style = DashStyle.Custom;
			x_chart.Axes.Left.Grid.DashPattern = new Single[2] {3f,4f};
		}

		public void AxisRightGridPenSetColor(System.Drawing.Color cNewValue)
		{ 
			x_chart.Axes.Right.Grid.Color = cNewValue;
			x_chart.Axes.Right.Grid.Style = DashStyle.Custom;
			x_chart.Axes.Right.Grid.DashPattern = new Single[2] {3f,4f};
		}

		public void AxisBottomGridPenSetColor(System.Drawing.Color cNewValue)
		{ 
			x_chart.Axes.Bottom.Grid.Color= cNewValue;
		}

		public void AxisTopGridPenSetColor(System.Drawing.Color cNewValue)
		{ 
			x_chart.Axes.Top.Grid.Color= cNewValue;
		}

		public void AxisLeftGridSetDrawEvery(Int32 iNewValue)
		{ x_chart.Axes.Left.Grid.DrawEvery = iNewValue; }

		public void AxisRightGridSetDrawEvery(Int32 iNewValue)
		{ x_chart.Axes.Right.Grid.DrawEvery = iNewValue; }

		public void AxisBottomGridSetDrawEvery(Int32 iNewValue)
		{ x_chart.Axes.Bottom.Grid.DrawEvery = iNewValue; }

		public void AxisTopGridSetDrawEvery(Int32 iNewValue)
		{ x_chart.Axes.Top.Grid.DrawEvery = iNewValue; }

		public void AxisLeftTitleSetCaption(System.String sValue)
		{ x_chart.Axes.Left.Title.Caption = sValue; }

		public void AxisRightTitleSetCaption(System.String sValue)
		{ x_chart.Axes.Right.Title.Caption = sValue; }

		public void AxisBottomTitleSetCaption(System.String sValue)
		{ x_chart.Axes.Bottom.Title.Caption = sValue; }

		public void AxisTopTitleSetCaption(System.String sValue)
		{ x_chart.Axes.Top.Title.Caption = sValue; }

		public System.String AxisLeftTitleGetCaption()
		{ return x_chart.Axes.Left.Title.Caption; }

		public System.String AxisRightTitleGetCaption()
		{ return x_chart.Axes.Right.Title.Caption; }

		public System.String AxisBottomTitleGetCaption()
		{ return x_chart.Axes.Bottom.Title.Caption; }

		public System.String AxisTopTitleGetCaption()
		{ return x_chart.Axes.Top.Title.Caption; }

		public void AxisLeftAdjustMaxMin()
		{ x_chart.Axes.Left.AdjustMaxMin(); }

		public void AxisRightAdjustMaxMin()
		{ x_chart.Axes.Right.AdjustMaxMin(); }

		public void AxisBottomAdjustMaxMin()
		{ x_chart.Axes.Bottom.AdjustMaxMin(); }

		public void AxisTopAdjustMaxMin()
		{ x_chart.Axes.Top.AdjustMaxMin(); }

		public System.Double AxisLeftGetMaximum()
		{ return x_chart.Axes.Left.Maximum; }

		public System.Double AxisRightGetMaximum()
		{ return x_chart.Axes.Right.Maximum; }

		public System.Double AxisBottomGetMaximum()
		{ return x_chart.Axes.Bottom.Maximum; }

		public System.Double AxisTopGetMaximum()
		{ return x_chart.Axes.Top.Maximum; }

		public System.Double AxisLeftGetMinimum()
		{ return x_chart.Axes.Left.Minimum; }

		public System.Double AxisRightGetMinimum()
		{ return x_chart.Axes.Right.Minimum; }
		
		public System.Double AxisBottomGetMinimum()
		{ return x_chart.Axes.Bottom.Minimum; }
		
		public System.Double AxisTopGetMinimum()
		{ return x_chart.Axes.Top.Minimum; }

		/// <summary>
		/// Returns CYesNo codes instead of bool for the host. The same pattern is used by the other
		/// boolean getters in this class.
		/// </summary>
		public System.Int32 AxisLeftIsDateTime()
		{
			if (x_chart.Axes.Left.IsDateTime)
				return (int)CYesNo.Yes;
			return (int)CYesNo.No;
		}

		public System.Int32 AxisRightIsDateTime()
		{
			if (x_chart.Axes.Right.IsDateTime)
				return (int)CYesNo.Yes;
			return (int)CYesNo.No;
		}

		public System.Int32 AxisBottomIsDateTime()
		{
			if (x_chart.Axes.Bottom.IsDateTime)
				return (int)CYesNo.Yes;
			return (int)CYesNo.No;
		}

		public System.Int32 AxisTopIsDateTime()
		{
			if (x_chart.Axes.Top.IsDateTime)
				return (int)CYesNo.Yes;
			return (int)CYesNo.No;
		}

		public System.Int32 AxisLeftGetAutomatic()
		{
			if (x_chart.Axes.Left.Automatic)
				return (int)CYesNo.Yes;
			return (int)CYesNo.No;
		}

		public System.Int32 AxisRightGetAutomatic()
		{
			if (x_chart.Axes.Right.Automatic)
				return (int)CYesNo.Yes;
			return (int)CYesNo.No;
		}

		public System.Int32 AxisBottomGetAutomatic()
		{
			if (x_chart.Axes.Bottom.Automatic)
				return (int)CYesNo.Yes;
			return (int)CYesNo.No;
		}

		public System.Int32 AxisTopGetAutomatic()
		{
			if (x_chart.Axes.Top.Automatic)
				return (int)CYesNo.Yes;
			return (int)CYesNo.No;
		}
		
		public void AxisLeftSetAutomatic(System.Boolean bNewValue)
		{ x_chart.Axes.Left.Automatic = bNewValue; }

		public void AxisRightSetAutomatic(System.Boolean bNewValue)
		{ x_chart.Axes.Right.Automatic = bNewValue; }

		public void AxisBottomSetAutomatic(System.Boolean bNewValue)
		{ x_chart.Axes.Bottom.Automatic = bNewValue; }

		public void AxisTopSetAutomatic(System.Boolean bNewValue)
		{ x_chart.Axes.Top.Automatic = bNewValue; }

		public void AxisLeftSetMaximum(double dValue)
		{ x_chart.Axes.Left.Maximum = dValue; }

		public void AxisRightSetMaximum(double dValue)
		{ x_chart.Axes.Right.Maximum = dValue; }

		public void AxisBottomSetMaximum(double dValue)
		{ x_chart.Axes.Bottom.Maximum = dValue; }

		public void AxisTopSetMaximum(double dValue)
		{ x_chart.Axes.Top.Maximum = dValue; }

		public void AxisLeftSetMinimum(double dValue)
		{ x_chart.Axes.Left.Minimum = dValue; }

		public void AxisRightSetMinimum(double dValue)
		{ x_chart.Axes.Right.Minimum = dValue; } 

		public void AxisBottomSetMinimum(double dValue)
		{ x_chart.Axes.Bottom.Minimum = dValue; }

		public void AxisTopSetMinimum(double dValue)
		{ x_chart.Axes.Top.Minimum = dValue; }

		public void AxisLeftSetInverted(System.Boolean bNewValue)
		{ x_chart.Axes.Left.Inverted = bNewValue; }

		public void AxisRightSetInverted(System.Boolean bNewValue)
		{ x_chart.Axes.Right.Inverted = bNewValue; }

		public void AxisBottomSetInverted(System.Boolean bNewValue)
		{ x_chart.Axes.Bottom.Inverted = bNewValue; }

		public void AxisTopSetInverted(System.Boolean bNewValue)
		{ x_chart.Axes.Top.Inverted = bNewValue; }

		/// <summary>
		/// Returns the new count, which is one more than the new axis's index. The first custom
		/// axis returns 1 but lives at Custom[0], and Custom[0] is the index the AxisCustom methods
		/// and SeriesItemSetVerticalAxisCustom expect.
		/// </summary>
		public System.Int32 AxisAddCustom(System.Boolean bValue)
		{ 
			x_chart.Axes.Custom.Add( new Steema.TeeChart.Axis(bValue, false, x_chart.Chart) );
			return x_chart.Axes.Custom.Count;
		}

		public void AxisCustomSetVisible(System.Int32 iCustomAxis, System.Boolean bValue)
		{ x_chart.Axes.Custom[iCustomAxis].Visible = bValue; }

		public void AxisCustomTitleSetCaption(System.Int32 iCustomAxis, System.String sValue)
		{ x_chart.Axes.Custom[iCustomAxis].Title.Caption = sValue; }

		public void AxisCustomTitleSetAngle(System.Int32 iCustomAxis, System.Int32 iValue)
		{ x_chart.Axes.Custom[iCustomAxis].Title.Angle = iValue; }

		/// <summary>
		/// Host Percent maps to TeeChart Percent. Coordinates and any other value map to Pixels.
		/// </summary>
		public void AxisCustomSetPositionUnits(System.Int32 iCustomAxis, System.Int32 iValue)
		{ 
			switch (iValue)
			{
				case (int)PositionUnits.Percent: 
					x_chart.Axes.Custom[iCustomAxis].PositionUnits = Steema.TeeChart.PositionUnits.Percent;
					break;
				case (int)PositionUnits.Coordinates: 
					x_chart.Axes.Custom[iCustomAxis].PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
					break;
				default: 
					x_chart.Axes.Custom[iCustomAxis].PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
					break;
			}
		}
		/// <summary>
		/// Switches the axis to Percent only while RelativePosition is written. The units the axis
		/// had before are then restored.
		/// </summary>
		public void AxisCustomSetPositionPercent(System.Int32 iCustomAxis, System.Double iValue)
		{ 
			Steema.TeeChart.PositionUnits posUnits = x_chart.Axes.Custom[iCustomAxis].PositionUnits;
			x_chart.Axes.Custom[iCustomAxis].PositionUnits = Steema.TeeChart.PositionUnits.Percent;
			x_chart.Axes.Custom[iCustomAxis].RelativePosition = iValue;
			x_chart.Axes.Custom[iCustomAxis].PositionUnits = posUnits;
		}

		public void AxisDepthTitleSetCaption(System.String sValue)
		{ x_chart.Axes.Depth.Title.Caption = sValue; }

		public void AxisDepthSetVisible(System.Boolean bValue) 
		{ x_chart.Axes.Depth.Visible = bValue; }

		#endregion

		/// <summary>
		/// Opens TeeChart's interactive export dialog.
		/// </summary>
		public void ExportNativeSaveToFile(System.String sNewValue, System.Boolean bNewValue)
		{
			x_chart.Export.ShowExportDialog();
		}

		public void Import()
		{
			// This version can only import through the import dialog
			x_chart.Import.ShowImportDialog();
		}

		#region Header
		public System.Int32 HeaderGetVisible()
		{
			if (x_chart.Header.Visible)
				return (int)CYesNo.Yes;
			return (int)CYesNo.No;
		}

		public void HeaderSetVisible(System.Boolean bNewValue)
		{ x_chart.Header.Visible = bNewValue; }

		public void HeaderTextClear()
		{ x_chart.Header.Text = ""; }

		public void HeaderClear()
		{ x_chart.Header.Text = ""; }

		/// <summary>
		/// Replaces the whole header text rather than adding a line.
		/// </summary>
		public void HeaderTextAdd(System.String sNewValue)
		{ x_chart.Header.Text = sNewValue; }

		public System.String HeaderTextGetItem(System.Int32 iValue)
		{ return x_chart.Header.Text; }

		public void HeaderFontSetColor(System.Drawing.Color cNewValue)
		{ x_chart.Header.Font.Color = cNewValue; }

		public System.Int32 HeaderGetTransparent()
		{
			if (x_chart.Header.Transparent)
				return (int)CYesNo.Yes;
			return (int)CYesNo.No;
		}
        
		public void HeaderSetTransparent(System.Boolean bNewValue)
		{ x_chart.Header.Transparent = bNewValue; }

		public void HeaderSetTransparency(System.Int32 nNewValue)
		{ x_chart.Header.Transparency = nNewValue; }
		#endregion

		#region Legend
		public void LegendFontSetColor(System.Drawing.Color cNewValue)
		{ x_chart.Legend.Font.Color = cNewValue; }

		public void LegendFontSetSize(System.Int32 iNewValue)
		{ x_chart.Legend.Font.Size = iNewValue; }

		public System.Int32 LegendGetVisible()
		{
			if (x_chart.Legend.Visible)
				return (int)CYesNo.Yes;				
			return (int)CYesNo.No;	
		}

		public void LegendSetVisible(System.Boolean bNewValue)
		{ x_chart.Legend.Visible = bNewValue; }

		public void LegendSetCheckBoxes(System.Boolean bValue)
		{ x_chart.Legend.CheckBoxes = bValue; }

		/// <summary>
		/// Host Rectangle maps to Rectangle. Circle and unknown values both give RoundRectangle.
		/// </summary>
		public void LegendSetShapeStyle(System.Int32 iValue)
		{
			switch (iValue)
			{
				case (int)CLegendShape.Rectangle: 
					x_chart.Legend.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
					break;
				case (int)CLegendShape.Circle: 
					x_chart.Legend.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.RoundRectangle;
					break;
				default: 
					x_chart.Legend.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.RoundRectangle;
					break;
			}
		}

		public void LegendSetRoundSize(System.Int32 nNewValue)
		{ x_chart.Legend.BorderRound = nNewValue; }

		/// <summary>
		/// Host Pie maps to Palette and Last to LastValues. Unknown values fall back to Series.
		/// </summary>
		public void LegendSetLegendStyle(System.Int32 nNewValue)
		{
			switch (nNewValue)
			{
				case (int)CLegendStyle.Automatic: 
					x_chart.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Auto;
					break;
				case (int)CLegendStyle.Values: 
					x_chart.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Values;
					break;
				case (int)CLegendStyle.Last: 
					x_chart.Legend.LegendStyle = Steema.TeeChart.LegendStyles.LastValues;
					break;
				case (int)CLegendStyle.Pie: 
					x_chart.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Palette;
					break;
				case (int)CLegendStyle.Series: 
					x_chart.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
					break;
				default: 
					x_chart.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
					break;
			}
		}

		public void LegendSetResizeChart(System.Boolean bNewValue)
		{ x_chart.Legend.ResizeChart = bNewValue; }

		/// <summary>
		/// Any TeeChart alignment other than the four sides reads back as Left.
		/// </summary>
		public Int32 LegendGetAlignment()
		{
			switch (x_chart.Legend.Alignment)
			{
				case  LegendAlignments.Top:
					return (int)CLegendAlignment.Top;
				case LegendAlignments.Bottom:
					return (int)CLegendAlignment.Bottom;
				case LegendAlignments.Left:
					return (int)CLegendAlignment.Left;
				case LegendAlignments.Right:
					return (int)CLegendAlignment.Right;

				default:
					return (int)CLegendAlignment.Left;
			}
		}

		/// <summary>
		/// Unknown codes give Right.
		/// </summary>
		public void LegendSetAlignment(System.Int32 iNewValue)
		{
			switch (iNewValue)
			{
				case (int)CLegendAlignment.Top: 
					x_chart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Top;
					break;
				case (int)CLegendAlignment.Bottom: 
					x_chart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom;
					break;
				case (int)CLegendAlignment.Left: 
					x_chart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Left;
					break;
				case (int)CLegendAlignment.Right: 
					x_chart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Right;
					break;
				default: 
					x_chart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Right;
					break;
			}
		}

		public void LegendSetVerticalMargin(Int32 iValue)
		{ x_chart.Legend.VertMargin = iValue; } 
		#endregion

		#region Panel

		public void PanelSetColor(System.Drawing.Color cValue)
		{ x_chart.Panel.Color = cValue; }

		public void PanelSetMarginBottom(System.Int32 nNewValue)
		{ x_chart.Panel.MarginBottom = nNewValue; }

		public void PanelSetMarginLeft(System.Int32 nNewValue)
		{ x_chart.Panel.MarginLeft = nNewValue; }

		public void PanelSetMarginRight(System.Int32 nNewValue)
		{ x_chart.Panel.MarginRight = nNewValue; }

		public void PanelSetMarginTop(System.Int32 nNewValue)
		{ x_chart.Panel.MarginTop = nNewValue; }

		#endregion

		#region Printer class
		public void PrinterSetMarginBottom(Int32 iValue)
		{ x_chart.Printer.Margins.Bottom = iValue; }

		public void PrinterSetMarginLeft(Int32 iValue)
		{ x_chart.Printer.Margins.Left = iValue; }

		public void PrinterSetMarginRight(Int32 iValue)
		{ x_chart.Printer.Margins.Right = iValue; }

		public void PrinterSetMarginTop(Int32 iValue)
		{ x_chart.Printer.Margins.Top = iValue; }

		public void PrinterSetJobTitle(String sValue)
		{ x_chart.Printer.PrintDocument.DocumentName = sValue; }

		public void PrinterShowPreview()
		{ x_chart.Printer.Preview(); }
		
		#endregion

		#region Scroll class
		public void ScrollSetEnable(Int32 iValue)
		{
			switch (iValue)
			{
				case (int)CScrollBounds.Both: 
					x_chart.Panning.Allow = Steema.TeeChart.ScrollModes.None;
					break;
				case (int)CScrollBounds.HorizontalOnly: 
					x_chart.Panning.Allow = Steema.TeeChart.ScrollModes.Vertical;
					break;
				case (int)CScrollBounds.VerticalOnly: 
					x_chart.Panning.Allow = Steema.TeeChart.ScrollModes.Horizontal;
					break;
				case (int)CScrollBounds.None: 
					x_chart.Panning.Allow = Steema.TeeChart.ScrollModes.Both;
					break;
				default: 
					x_chart.Panning.Allow = Steema.TeeChart.ScrollModes.Both;
					break;
			}
		}
		#endregion

		#region Line Series

		public Int32 GetSeriesCount()
		{ return x_chart.Series.Count; }

		public System.String SeriesItemGetTitle(System.Int32 iItem)
		{ return x_chart.Series[iItem].Title; }

		public void SeriesItemSetTitle(System.Int32 iItem, System.String sValue)
		{ x_chart.Series[iItem].Title = sValue; }

		public System.Drawing.Color SeriesItemGetColor(System.Int32 iItem)
		{ return x_chart.Series[iItem].Color; }

		public void SeriesItemSetColor(System.Int32 iItem, System.Drawing.Color cValue)
		{ x_chart.Series[iItem].Color = cValue; }

		/// <summary>
		/// Reads raw stored values by point index. When XValues.DateTime is set these are OLE
		/// automation dates, as ShowStandardAnnotation assumes.
		/// </summary>
		public System.Double SeriesItemXValuesGetValue(System.Int32 iItem, System.Int32 iValue)
		{ return x_chart.Series[iItem].XValues.Value[iValue]; }

		public System.Double SeriesItemYValuesGetValue(System.Int32 iItem, System.Int32 iValue)
		{ return x_chart.Series[iItem].YValues.Value[iValue]; }

		public System.Int32 SeriesItemXValuesGetCount(System.Int32 iItem)
		{ return x_chart.Series[iItem].XValues.Count; }

		public System.Int32 SeriesItemYValuesGetCount(System.Int32 iItem)
		{ return x_chart.Series[iItem].YValues.Count; }

		/// <summary>
		/// Unknown codes leave the list unordered (None). The Y setter below works the same way.
		/// </summary>
		public void SeriesItemXValuesSetOrder(System.Int32 iItem, System.Int32 iValue)
		{
			switch (iValue)
			{
				case (int)CValuesOrder.None: 
					x_chart.Series[iItem].XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
					break;
				case (int)CValuesOrder.Ascending: 
					x_chart.Series[iItem].XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
					break;
				case (int)CValuesOrder.Descending: 
					x_chart.Series[iItem].XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Descending;
					break;
				default: 
					x_chart.Series[iItem].XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
					break;
			}

		}

		public void SeriesItemYValuesSetOrder(System.Int32 iItem, System.Int32 iValue)
		{
			switch (iValue)
			{
				case (int)CValuesOrder.None: 
					x_chart.Series[iItem].YValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
					break;
				case (int)CValuesOrder.Ascending: 
					x_chart.Series[iItem].YValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
					break;
				case (int)CValuesOrder.Descending: 
					x_chart.Series[iItem].YValues.Order = Steema.TeeChart.Styles.ValueListOrder.Descending;
					break;
				default: 
					x_chart.Series[iItem].YValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
					break;
			}

		}

		public void SeriesItemXValuesSetDateTime(System.Int32 iItem, System.Boolean bValue)
		{ x_chart.Series[iItem].XValues.DateTime = bValue; }

		public void SeriesItemYValuesSetDateTime(System.Int32 iItem, System.Boolean bValue)
		{ x_chart.Series[iItem].YValues.DateTime = bValue; }

		public void SeriesItemXValuesSetValue(System.Int32 iItem, System.Int32 iIndex, double dNewValue)
		{ x_chart.Series[iItem].XValues.Value[iIndex] = dNewValue; }

		public void SeriesItemYValuesSetValue(System.Int32 iItem, System.Int32 iIndex, double dNewValue)
		{ x_chart.Series[iItem].YValues.Value[iIndex] = dNewValue; }

		/// <summary>
		/// Any vertical axis other than Left reads back as Right. In the setter, any code other
		/// than AxisLeft selects Right.
		/// </summary>
		public Int32 SeriesItemGetVerticalAxis(Int32 iItem)
		{
			if (x_chart.Series[iItem].VertAxis == VerticalAxis.Left)
				return (int)CAxes.AxisLeft;
			return (int)CAxes.AxisRight;
		}

		public double SeriesItemXScreenToValue(Int32 iItem, Int32 iValue)
		{ return x_chart.Series[iItem].XScreenToValue(iValue); }

		public double SeriesItemYScreenToValue(Int32 iItem, Int32 iValue)
		{ return x_chart.Series[iItem].YScreenToValue(iValue); }

		public void SeriesItemSetVerticalAxis(System.Int32 iItem, System.Int32 iValue)
		{
			if (iValue == (int)CAxes.AxisLeft)
				x_chart.Series[iItem].VertAxis = Steema.TeeChart.Styles.VerticalAxis.Left;
			else
				x_chart.Series[iItem].VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
		}

		/// <summary>
		/// Same two-way mapping for Top and Bottom. Any code other than AxisTop selects Bottom.
		/// </summary>
		public Int32 SeriesItemGetHorizontalAxis(Int32 iItem)
		{
			if (x_chart.Series[iItem].HorizAxis == HorizontalAxis.Top)
				return (int)CAxes.AxisTop;
			return (int)CAxes.AxisBottom;
		}

		public void SeriesItemSetHorizontalAxis(System.Int32 iItem, System.Int32 iValue)
		{
			if (iValue == (int)CAxes.AxisTop)
				x_chart.Series[iItem].HorizAxis = Steema.TeeChart.Styles.HorizontalAxis.Top;
			else
				x_chart.Series[iItem].HorizAxis = Steema.TeeChart.Styles.HorizontalAxis.Bottom;
		}

		public void SeriesItemClear(Int32 iItem)
		{ x_chart.Series[iItem].Clear(); }

		/// <summary>
		/// Adds the point, then colours it through SeriesItemSetPointColor, which acts only on
		/// Points series. For other types cValue has no effect. Returns the new point's index.
		/// </summary>
		public System.Int32 SeriesItemAddXY(System.Int32 iItem, double AX, double AY, System.String ALabel, System.Drawing.Color cValue)
		{
			Int32 result = x_chart.Series[iItem].Add(AX, AY, ALabel);
			SeriesItemSetPointColor(iItem, result, cValue);
			return result;
		}

		public System.Int32 SeriesItemAdd(System.Int32 iItem, System.Double AValue, System.String sALabel, System.Drawing.Color cValue)
		{ return x_chart.Series[iItem].Add(AValue, sALabel, cValue); }

		/// <summary>
		/// Adds a real x,y slot and then marks it null with SetNull. The returned index can be used
		/// for later value edits.
		/// </summary>
		public System.Int32 SeriesItemAddNullXY(System.Int32 iItem, double X, double Y, System.String sALabel)
		{
			int Index = x_chart.Series[iItem].Add(X, Y, sALabel);
			x_chart.Series[iItem].SetNull(Index);
			return Index;
		}

		/// <summary>
		/// Types are tested in order and the first match wins. An unmatched series reports Line,
		/// and an IsoSurface reports the Surface code.
		/// </summary>
		public Int32 SeriesItemGetSeriesType(Int32 iItem)
		{ 
			if( x_chart.Series[iItem] is Steema.TeeChart.Styles.Line ) return (int)SeriesClasses.Line;
			if( x_chart.Series[iItem] is Steema.TeeChart.Styles.Bar ) return (int)SeriesClasses.Bar;
			if( x_chart.Series[iItem] is Steema.TeeChart.Styles.HorizBar ) return (int)SeriesClasses.Horizontal_Bar;
			if( x_chart.Series[iItem] is Steema.TeeChart.Styles.Area ) return (int)SeriesClasses.Area;
			if( x_chart.Series[iItem] is Steema.TeeChart.Styles.Points ) return (int)SeriesClasses.Point;
			if( x_chart.Series[iItem] is Steema.TeeChart.Styles.Pie ) return (int)SeriesClasses.Pie;
			if( x_chart.Series[iItem] is Steema.TeeChart.Styles.IsoSurface ) return (int)SeriesClasses.Surface;
			if( x_chart.Series[iItem] is Steema.TeeChart.Styles.Points3D ) return (int)SeriesClasses.Points3D;

			return (int)SeriesClasses.Line;
		}

		/// <summary>
		/// The series at iItem must be a Line. For any other type the as-cast yields null and the
		/// property access throws. Each cast-based setter below has the same rule for its own type.
		/// </summary>
		public void SeriesItemLineSetStairs(System.Int32 iItem, System.Boolean bValue)
		{ (x_chart.Series[iItem] as Steema.TeeChart.Styles.Line).Stairs = bValue; }

		public void SeriesItemLinePenWidth(Int32 iItem, Int32 iValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Line).LinePen.Width = iValue; }

		public void SeriesItemLinePointerBrushSetColor(Int32 iItem, System.Drawing.Color cValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Line).Color = cValue; }

		public void SeriesItemLinePointerSetVisible(System.Int32 iItem, System.Boolean bValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Line).Pointer.Visible = bValue; }

		public void SeriesItemLinePointerSetHorizontalSize(System.Int32 iItem, System.Int32 iValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Line).Pointer.HorizSize = iValue; }

		public void SeriesItemLinePointerSetVerticalSize(System.Int32 iItem, System.Int32 iValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Line).Pointer.VertSize = iValue; }

		/// <summary>
		/// Codes 0 to 12 pick a pointer shape. Any other code leaves the current shape unchanged.
		/// </summary>
		public void SeriesItemLinePointerSetStyle(System.Int32 iSeriesItem, System.Int32 nNewValue)
		{ 
			Steema.TeeChart.Styles.Line ChartSeriesLine = x_chart.Series[iSeriesItem] as Steema.TeeChart.Styles.Line;
			switch (nNewValue)
			{
				#region Switch Statement
				case 0: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
					break;
				case 1: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Circle;
					break;
				case 2: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Triangle;
					break;
				case 3: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.DownTriangle;
					break;
				case 4: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Cross;
					break;
				case 5: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.DiagCross;
					break;
				case 6: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Star;
					break;
				case 7: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Diamond;
					break;
				case 8: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.SmallDot;
					break;
				case 9: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Nothing;
					break;
				case 10: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.LeftTriangle;
					break;
				case 11: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.RightTriangle;
					break;
				case 12: 
					ChartSeriesLine.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Hexagon;
					break;
				#endregion
			}
		}

		#endregion

		#region Points Series

		public void SeriesItemPointPointerSetVisible(Int32 iItem, bool bValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Points).Pointer.Visible = bValue; }

		/// <summary>
		/// Needs a Line series at iItem, like the Line setters above.
		/// </summary>
		public void SeriesItemLinePointerSetTransparency( Int32 iItem, Int32 nNewValue )
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Line).Pointer.Transparency = nNewValue; }

		/// <summary>
		/// These two setters need a Points series at iItem.
		/// </summary>
		public void SeriesItemPointPointerSetHorizontalSize(Int32 iItem, Int32 iValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Points).Pointer.HorizSize = iValue; }

		public void SeriesItemPointPointerSetVerticalSize(Int32 iItem, Int32 iValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Points).Pointer.VertSize = iValue; }
		#endregion

		#region Pie Series

		/// <summary>
		/// The Pie setters need a Pie series at iItem.
		/// </summary>
		public void SeriesItemPieSetCircled(Int32 iItem, System.Boolean bValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Pie).Circled = bValue; }

		public void SeriesItemPieSetXRadius(Int32 iItem, Int32 iValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Pie).CustomXRadius = iValue; }

		public void SeriesItemPieSetYRadius(Int32 iItem, Int32 iValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Pie).CustomYRadius = iValue; }

		#endregion

		#region Marks

		public void SeriesItemMarksCalloutSetDistance(Int32 iItem, Int32 iValue)
		{ x_chart.Series[iItem].Marks.Callout.Distance = iValue; }

		public void SeriesItemMarksSetTransparent(Int32 iItem, System.Boolean bNewValue)
		{ x_chart.Series[iItem].Marks.Transparent = bNewValue; }

		/// <summary>
		/// The Int64 is narrowed to int with C#'s default unchecked cast, so values outside the int
		/// range wrap.
		/// </summary>
		public void SeriesItemMarksSetTransparency(Int32 iItem, System.Int64 nNewValue)
		{ x_chart.Series[iItem].Marks.Transparency = (int)nNewValue; }

		/// <summary>
		/// Codes 0 to 11 select a marks style, each tested separately. Other codes change nothing.
		/// </summary>
		public void SeriesItemMarksSetStyle(Int32 iItem, System.Int32 nNewValue)
		{
			if (nNewValue == 0)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.Value; }

			if (nNewValue == 1)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.Percent; }

			if (nNewValue == 2)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.Label; }

			if (nNewValue == 3)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.LabelPercent; }

			if (nNewValue == 4)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.LabelValue; }

			if (nNewValue == 5)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.Legend; }

			if (nNewValue == 6)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.PercentTotal; }

			if (nNewValue == 7)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.LabelPercentTotal; }

			if (nNewValue == 8)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.XValue; }

			if (nNewValue == 9)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.XY; }

			if (nNewValue == 10)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.SeriesTitle; }

			if (nNewValue == 11)
			{ x_chart.Series[iItem].Marks.Style = Steema.TeeChart.Styles.MarksStyles.PointIndex; }
		}

		public void SeriesItemMarksSetVisible(Int32 iItem, System.Boolean bNewValue)
		{ x_chart.Series[iItem].Marks.Visible = bNewValue; }

		public void SeriesItemMarksSetMultiline(Int32 iItem, System.Boolean bNewValue)
		{ x_chart.Series[iItem].Marks.MultiLine = bNewValue; }

		public void SeriesItemSetNull(Int32 iItem, Int32 iValue)
		{ x_chart.Series[iItem].SetNull(iValue); }

		public Int32 SeriesItemGetCount(Int32 iItem)
		{ 
			return x_chart.Series[iItem].Count; 
		}

		/// <summary>
		/// Does nothing unless the series is a Points series. Index must be a valid point of that
		/// series.
		/// </summary>
		public void SeriesItemSetPointColor( Int32 iItem, Int32 Index, Color iNewValue)
		{
			Steema.TeeChart.Styles.Points ChartSeriesPoints = x_chart.Series[iItem] as Steema.TeeChart.Styles.Points;
			if( ChartSeriesPoints != null )
				ChartSeriesPoints[Index].Color = iNewValue;
		}

		/// <summary>
		/// nNewValue is a zero-based index into Axes.Custom, one less than the count AxisAddCustom
		/// returned.
		/// </summary>
		public void SeriesItemSetVerticalAxisCustom(System.Int32 iItem, System.Int32 nNewValue)
		{ x_chart.Series[iItem].CustomVertAxis = x_chart.Axes.Custom[nNewValue]; }

		#endregion

		#region 3D Series


		public void SeriesItemPoint3DPenSetVisible(Int32 iItem, Boolean bValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Points3D).LinePen.Visible = bValue; }

		/// <summary>
		/// Needs a Points3D series at iItem. Returns the index that Add gives the new point.
		/// </summary>
		public Int32 SeriesItemPoint3DAddXYZ(Int32 iItem, double AX, double AY, double AZ, System.String AXLabel, System.Drawing.Color cValue)
		{ return (x_chart.Series[iItem ] as Steema.TeeChart.Styles.Points3D).Add(AX, AY, AZ, AXLabel, cValue); }

		/// <summary>
		/// Needs an IsoSurface series at iItem.
		/// </summary>
		public Int32 SeriesItemSurface3DAddXYZ(Int32 iItem, double AX, double AY, double AZ, System.String AXLabel, System.Drawing.Color cValue)
		{ return (x_chart.Series[iItem ] as Steema.TeeChart.Styles.IsoSurface).Add(AX, AY, AZ); }

		public void SeriesSetIrregularGridSurface(Int32 iItem, bool bValue)
		{ (x_chart.Series[iItem ] as Steema.TeeChart.Styles.IsoSurface).IrregularGrid = bValue; }

		#endregion

		public void SetSeriesVisible(int iSeries, bool bVisible)
		{
			x_chart.Series[iSeries].Visible = bVisible;

		}


		#region ToggleRotationTool

		/// <summary>
		/// True while a rotate tool is meant to be active. x_chart_MouseMove skips the zoom box
		/// while it is set, and x_chart_DoubleClick uses it to pause rotation around its event.
		/// </summary>
		private bool m_ActiveRotateTool=false;

		/// <summary>
		/// false deactivates every Rotate tool in x_chart.Tools. true activates all of them and
		/// adds one only when none exists, so repeated calls do not stack tools.
		/// </summary>
		public void ToggleRotationTool(bool bRotateTool)
		{
			int i;
			// true: Activate 3D ping pong ball rotation tool for 3D series 
			// false: Deactivate 3D ping pong ball rotation tool for 3D series 

			if (!bRotateTool)
			{
				for (i=0;i<x_chart.Tools.Count;i++)
				{
					Steema.TeeChart.Tools.Rotate RotateTool = x_chart.Tools[i] as Steema.TeeChart.Tools.Rotate;
					if (RotateTool != null)
					{
						RotateTool.Active = false;
					}
				}
				m_ActiveRotateTool = false;
			}
			else
			{
				int rotateToolFound=0;
				for (i=0;i<x_chart.Tools.Count;i++)
				{
					Steema.TeeChart.Tools.Rotate RotateTool = x_chart.Tools[i] as Steema.TeeChart.Tools.Rotate;
					if (RotateTool != null)
					{
						rotateToolFound = 1;
						RotateTool.Active = true;
					}
				}
				if (rotateToolFound == 0)
				{
					Steema.TeeChart.Tools.Rotate RotateToolNew = new Steema.TeeChart.Tools.Rotate();
					x_chart.Tools.Add(RotateToolNew);
				}
				m_ActiveRotateTool = true;
			}
		}

		#endregion


		#region 3D series
		/// <summary>
		/// Sets up the IsoSurface at iItem for the 3D view and creates the two text annotations
		/// that the mouse handlers update. This is the only place that sets m_Transient3DPlot,
		/// which switches MouseDown, MouseMove, KeyDown and DoubleClick to their 3D paths. Those
		/// paths use m_IsoAnnotation2, which is created here in the same call.
		/// </summary>
		public void SeriesItemSurface3DColourRange(Int32 iItem, bool bValue)
		{
			Steema.TeeChart.Styles.IsoSurface IsoSurfaceSeries;
			IsoSurfaceSeries = (x_chart.Series[iItem ] as Steema.TeeChart.Styles.IsoSurface);
			m_Transient3DPlot = true;

			// Set default palette
			IsoSurfaceSeries.UsePalette = true;
			// 20 palette steps split the value range into 20 colour bands.
			IsoSurfaceSeries.PaletteSteps = 20;
			IsoSurfaceSeries.PaletteStyle = PaletteStyles.Pale;
			IsoSurfaceSeries.SideLines.Visible = false;
			
			x_chart.Legend.Symbol.Continous = true;
			x_chart.Legend.Transparent = true;
			
			x_chart.Axes.Bottom.Grid.Visible = false;
			x_chart.Axes.Left.Grid.Visible = false;
			x_chart.Axes.Right.Grid.Visible = false;
			x_chart.Axes.Top.Grid.Visible = false;
			x_chart.Axes.Depth.Grid.Visible = false;
			x_chart.Axes.Bottom.MinorGrid.Visible = false;
			x_chart.Axes.Top.MinorGrid.Visible = false;
			x_chart.Axes.Left.MinorGrid.Visible = false;
			x_chart.Axes.Right.MinorGrid.Visible = false;
			x_chart.Axes.Depth.MinorGrid.Visible = false;
			
			x_chart.Walls.Bottom.Transparent = true;
			x_chart.Walls.Back.Transparent = true;
			x_chart.Walls.Left.Transparent = true;
			
			IsoSurfaceSeries.BandPen.Transparency = 50;	// Note: 100 transparent; 0 opaque
			IsoSurfaceSeries.BandPen.Color = System.Drawing.Color.DarkGray;
			IsoSurfaceSeries.BandPen.Visible = true;
			
			// Plot title
			
			m_IsoAnnotation = new Annotation(x_chart.Chart);
			// m_IsoAnnotation shows the x, y and z under the mouse and is filled by
			// x_chart_MouseMove.
			m_IsoAnnotation.Shape.CustomPosition = true;
			m_IsoAnnotation.Shape.Shadow.Visible = true;
			m_IsoAnnotation.Shape.Pen.Width = 2;
			m_IsoAnnotation.Top = 1000;
			m_IsoAnnotation.Left = 1000;
			m_IsoAnnotation.Shape.Transparent = true;
			m_IsoAnnotation.Active = true;
			m_IsoAnnotation.Shape.Font.Name = "Arial Black";
			m_IsoAnnotation.Shape.Font.Size = 16;
			m_IsoAnnotation.Shape.Font.Color = System.Drawing.Color.Black;
			
			// Annotation for data coordinates
			m_IsoAnnotation2 = new Annotation(x_chart.Chart);
			// m_IsoAnnotation2 holds the key instructions or the selected list. It sits 5 pixels
			// right of the right axis position plus the legend width, and that spot is recomputed
			// each time its text changes.
			m_IsoAnnotation2.Shape.CustomPosition = true;
			m_IsoAnnotation2.Shape.Shadow.Visible = true;
			m_IsoAnnotation2.Shape.Pen.Width = 2;
			m_IsoAnnotation2.Top = x_chart.Top;
			m_IsoAnnotation2.Left = x_chart.Axes.Right.Position + x_chart.Legend.Width + 5;
			m_IsoAnnotation2.Shape.Transparent = true;
			m_IsoAnnotation2.Active = true;
			m_IsoAnnotation2.Shape.Font.Name = "Arial";
			m_IsoAnnotation2.Shape.Font.Size = 12;
			m_IsoAnnotation2.Shape.Font.Color = System.Drawing.Color.Red;
		}

		/// <summary>
		/// Acts only when iSeries is 0, and that series must be an IsoSurface. Modes 0 to 4 pick
		/// Pale, Rainbow, Strong, GrayScale or InvGray; other modes re-enable the palette but keep
		/// the current style.
		/// </summary>
		public void SetContourPallete(Int32 iSeries, Int32 iMode)
		{
			
			if (iSeries == 0)
			{
				Steema.TeeChart.Styles.IsoSurface ChartSeriesIsoSurface = (x_chart.Series[iSeries] as Steema.TeeChart.Styles.IsoSurface);
				// Set default palette
				ChartSeriesIsoSurface.UsePalette = true;
				ChartSeriesIsoSurface.PaletteSteps = 20;
				ChartSeriesIsoSurface.SideLines.Visible = false;
				
				if (iMode == 0)
				{
					ChartSeriesIsoSurface.PaletteStyle = PaletteStyles.Pale;
				}
				
				if (iMode == 1)
				{
					ChartSeriesIsoSurface.PaletteStyle = PaletteStyles.Rainbow;
				}
				
				if (iMode == 2)
				{
					ChartSeriesIsoSurface.PaletteStyle = PaletteStyles.Strong;
				}
				
				if (iMode == 3)
				{
					ChartSeriesIsoSurface.PaletteStyle = PaletteStyles.GrayScale;
				}
				if (iMode == 4)
				{
					ChartSeriesIsoSurface.PaletteStyle = PaletteStyles.InvGray;
					
				}
				
			}
		}

		/// <summary>
		/// Mode 1 gives a flat view and turns rotation off: Perspective 0, rotation and elevation
		/// 270, left axis and bottom and depth labels hidden. Any other mode restores a tilted 3D
		/// view with rotation on, adding a rotate tool if none exists. Series 0 is assumed to be
		/// the IsoSurface.
		/// </summary>
		public void SwitchIsoSurfaceContour(Int32 iMode)
		{
			
			Object sChartSeries = (x_chart.Series[0] as Steema.TeeChart.Styles.IsoSurface);
			
			if (iMode == 1)
			{
				x_chart.Aspect.Perspective = 0;
				x_chart.Aspect.Rotation = 270;
				x_chart.Aspect.Zoom = 80;
				x_chart.Aspect.Elevation = 270;
				
				x_chart.Axes.Left.Visible = false;
				x_chart.Axes.Bottom.ZPosition = -0.5;
				x_chart.Axes.Bottom.Title.Angle = 90;
				x_chart.Aspect.ZoomText = false;
				x_chart.Axes.Bottom.Labels.Visible = false;
				x_chart.Axes.Depth.Labels.Visible = false;
				
				ToggleRotationTool(false);
			}
			else
			{
				x_chart.Aspect.Perspective = 15;
				x_chart.Aspect.Rotation = 345;
				x_chart.Aspect.Zoom = 100;
				x_chart.Aspect.Elevation = 345;
				x_chart.Axes.Left.Visible = true;
				x_chart.Axes.Bottom.Labels.Angle = 0;
				x_chart.Aspect.ZoomText = true;
				x_chart.Axes.Bottom.ZPosition = 0;
				ToggleRotationTool(true);
				x_chart.Axes.Bottom.Labels.Visible = true;
				x_chart.Axes.Depth.Labels.Visible = true;
				
			}
		}

		/// <summary>
		/// Returns the value Tools.Add gives for the new tool. Unrecognised codes add nothing and
		/// return 0.
		/// </summary>
		public Int32 ToolsAdd(Int32 iValue)
		{ 
			Int32 toolIndex;
			
			switch (iValue)
			{
				case (int)ToolsType.Rotate:
					Steema.TeeChart.Tools.Rotate RotateTool = new Steema.TeeChart.Tools.Rotate();
					toolIndex = x_chart.Tools.Add(RotateTool);
					m_ActiveRotateTool = true;
					return toolIndex;
				case (int)ToolsType.Rectangle:
					RectangleTool RectangleTool1 = new RectangleTool();
					toolIndex = x_chart.Tools.Add(RectangleTool1);	// Add a rectangle annotation tool
					// These handlers set and clear draggingRectangle, so dragging the rectangle
					// does not also draw a zoom box in x_chart_MouseMove.
					RectangleTool1.Dragging+=new RectangleToolDraggingEventHandler(rectangleDragging);
					RectangleTool1.Dragged+=new RectangleToolDraggedEventHandler(rectangleDragged);
					return toolIndex;
				default:
					return 0;
			}
		}

		/// <summary>
		/// iTool must index a RectangleTool, such as one returned by ToolsAdd. Other tool types
		/// make the cast null and the call throws.
		/// </summary>
		public void ToolsRectangleSetText(Int32 iTool, System.String sValue)
		{ (x_chart.Tools[iTool ] as Steema.TeeChart.Tools.RectangleTool).Text = sValue; }

		public void ToolsRectangleSetAutoSize(Int32 iTool, System.Boolean bValue)
		{ (x_chart.Tools[iTool ] as Steema.TeeChart.Tools.RectangleTool).AutoSize = bValue; }

		public void ToolsRectangleShapeSetCustomPosition(Int32 iTool, System.Boolean bValue)
		{ (x_chart.Tools[iTool ] as Steema.TeeChart.Tools.RectangleTool).Shape.CustomPosition = bValue; }

		public void ToolsRectangleShapeSetLeft(Int32 iTool, Int32 iValue)
		{ (x_chart.Tools[iTool ] as Steema.TeeChart.Tools.RectangleTool).Shape.Left = iValue; }

		public void ToolsRectangleShapeSetTop(Int32 iTool, Int32 iValue)
		{ (x_chart.Tools[iTool ] as Steema.TeeChart.Tools.RectangleTool).Shape.Top = iValue; }

		public void ToolsRectangleShapeSetTranparency(Int32 iTool, Int32 iValue)
		{ (x_chart.Tools[iTool ] as Steema.TeeChart.Tools.RectangleTool).Shape.Transparency = iValue; }

		public void ToolsRectangleShapeFontSetName(Int32 iTool, System.String sValue)
		{ (x_chart.Tools[iTool ] as Steema.TeeChart.Tools.RectangleTool).Shape.Font.Name = sValue; }
		
		public void ToolsRectangleShapeFontSetSize(Int32 iTool, Int32 iValue)
		{ (x_chart.Tools[iTool ] as Steema.TeeChart.Tools.RectangleTool).Shape.Font.Size = iValue; }

		public void ToolsRectangleSetWidth(Int32 iTool, Int32 iValue)
		{ (x_chart.Tools[iTool ] as Steema.TeeChart.Tools.RectangleTool).Width = iValue; }

		public void ToolsRectangleSetHeight(Int32 iTool, Int32 iValue)
		{ (x_chart.Tools[iTool ] as Steema.TeeChart.Tools.RectangleTool).Height = iValue; }
		#endregion

		public void WallsSetVisible(bool bValue)
		{ x_chart.Walls.Visible = bValue; }

		#region Zoom
		public void ZoomSetAnimated(System.Boolean bValue)
		{ x_chart.Zoom.Animated = bValue; }

		public void ZoomSetUpLeftZooms(System.Boolean bValue)
		{ x_chart.Zoom.MouseButton = MouseButtons.Left; }

		public void ZoomUndo()
		{ x_chart.Zoom.Undo(); }

		public void ZoomPenSetColor(System.Drawing.Color cValue)
		{ x_chart.Zoom.Pen.Color = cValue; }

		#endregion

		#region Register ActiveX control

		/// <summary>
		/// COM registration passes the class key path including the HKEY_CLASSES_ROOT prefix. The
		/// prefix is stripped so the rest can be opened under Registry.ClassesRoot.
		/// </summary>
		[ComRegisterFunction]
		public static void RegisterClass(string i_Key)
		{
			StringBuilder sb = new StringBuilder(i_Key);
			sb.Replace(@"HKEY_CLASSES_ROOT\", "");
			RegistryKey key=Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);
			// An empty Control subkey marks the class as an ActiveX control for containers.
			RegistryKey ctrl=key.CreateSubKey("Control");
			ctrl.Close();
			RegistryKey inprocServer32 = key.OpenSubKey("InprocServer32", true);
			// CodeBase lets COM locate the assembly file by path, taken from the running assembly.
			inprocServer32.SetValue("CodeBase", Assembly.GetExecutingAssembly().CodeBase);
			
			inprocServer32.Close();
			key.Close();
		}
		
		/// <summary>
		/// Removes the Control subkey. The false argument means a missing key is not an error.
		/// </summary>
		[ComUnregisterFunction]
		public static void UnregisterClass(string i_Key)
		{
			StringBuilder sb = new StringBuilder(i_Key);
			sb.Replace(@"HKEY_CLASSES_ROOT\", "");
			RegistryKey key = Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);
			key.DeleteSubKey("Control", false);
			key.OpenSubKey("InprocServer32", true).DeleteSubKey("CodeBase", false);
			key.Close();
		}

		#endregion

		#region Mouse Event Code

		/// <summary>
		/// Sends one hover report to the host. It fills a CHARTDATASTRUCT, copies it to unmanaged
		/// memory and sends WM_COPYDATA with dwData CHARTDATA and wParam FROMCHART. Returns what
		/// SendMessage returns, or 0 when no handle is set.
		/// </summary>
		private int sendCopyDataMessage(double mouseXaxis, double mouseYaxis, int closestPoint, int seriesIndex, System.Drawing.Color pointColour )
		{
			int  result = 0;
			// targetWindow only gates the send. A non-zero 32-bit handle wins this test, but the
			// send below still prefers the 64-bit handle when both are set.
			long targetWindow = m_CallerHandleLongPtr;
			
			if ( m_CallerHandlePtr != 0)  
				targetWindow = m_CallerHandlePtr; 

			CHARTCOPYDATASTRUCT chartCopyData = new CHARTCOPYDATASTRUCT(); 				
			// With a zero or negative handle nothing is allocated or sent.
			if (targetWindow > 0)	
			{
				//Intialize 'chartCopyData'
				
				//  typedef struct {
				//	DWORD dwData; - data value to be passed to the receiving application 
				//	DWORD cbData; - the size, in bytes, of the data pointed to by the lpData member 
				//	PVOID lpData; - pointer to data to be passed to the receiving application (may be NULL) 
				//  } COPYDATASTRUCT, *PCOPYDATASTRUCT; 

				chartCopyData.dwData = (IntPtr)CHARTDATA;
				// cbData is 32, the marshalled size of CHARTDATASTRUCT.
				chartCopyData.cbData = Marshal.SizeOf( typeof( CHARTDATASTRUCT ) );
				
				// Prepare the values to be passed through to VB
				CHARTDATASTRUCT chartData;
				chartData = new CHARTDATASTRUCT(); 
					
					chartData.MouseXaxis =  mouseXaxis;
					chartData.MouseYaxis =  mouseYaxis;
					chartData.ClosestPoint =  closestPoint;
					chartData.SeriesIndex =  seriesIndex;
					chartData.PointColour =  ColorTranslator.ToWin32(pointColour);	// For VB	
				
				// The block lives only for the synchronous SendMessage call and is freed right
				// after it on both send paths.
				chartCopyData.lpData = Marshal.AllocHGlobal( chartCopyData.cbData );
				Marshal.StructureToPtr( chartData, chartCopyData.lpData, true );
				
				if (m_CallerHandleLongPtr != 0)
				{
					result = SendMessage64(m_CallerHandleLongPtr, WM_COPYDATA, FROMCHART, ref chartCopyData);
				}
				else if (m_CallerHandlePtr != 0)
				{
					result = SendMessage(m_CallerHandlePtr, WM_COPYDATA, FROMCHART, ref chartCopyData);
				}
				Marshal.FreeHGlobal( chartCopyData.lpData );

			}

			return result;
		}

		/// <summary>
		/// Sends a 20-double EVENTDATASTRUCT under message id Event, with dwData EVENTDATA and
		/// wParam FROMCHART. EVENT1 and EVENT2 copy all 20 slots of their array, including empty
		/// slots as 3.4e+35. Any other id, here EVENT3, puts xValue and yValue in the first two
		/// fields and leaves the other 18 at 0.
		/// </summary>
		private int sendEventDataMessage(UInt32 Event, double xValue, double yValue)
		{
			int result = 0;

			long targetWindow = m_CallerHandleLongPtr;
			
			if (m_CallerHandlePtr != 0)
				targetWindow = m_CallerHandlePtr; 

			CHARTCOPYDATASTRUCT chartCopyData = new CHARTCOPYDATASTRUCT(); 
			if (targetWindow > 0)	
			{
				//Intialize 'chartCopyData'
				
				//  typedef struct {
				//	DWORD dwData; - data value to be passed to the receiving application 
				//	DWORD cbData; - the size, in bytes, of the data pointed to by the lpData member 
				//	PVOID lpData; - pointer to data to be passed to the receiving application (may be NULL) 
				//  } COPYDATASTRUCT, *PCOPYDATASTRUCT; 

				chartCopyData.dwData = (IntPtr)EVENTDATA;
				// cbData is 160 bytes, twenty doubles.
				chartCopyData.cbData = Marshal.SizeOf( typeof( EVENTDATASTRUCT ) );
				
				// Prepare the values to be passed through to VB
				EVENTDATASTRUCT eventData;
				eventData = new EVENTDATASTRUCT(); 
				
				if (Event == EVENT1)
				{
					eventData.Event1 = Event1Array[0];
					eventData.Event2 = Event1Array[1];
					eventData.Event3 = Event1Array[2];
					eventData.Event4 = Event1Array[3];
					eventData.Event5 = Event1Array[4];
					eventData.Event6 = Event1Array[5];
					eventData.Event7 = Event1Array[6];
					eventData.Event8 = Event1Array[7];
					eventData.Event9 = Event1Array[8];
					eventData.Event10 = Event1Array[9];
					eventData.Event11 = Event1Array[10];
					eventData.Event12 = Event1Array[11];
					eventData.Event13 = Event1Array[12];
					eventData.Event14 = Event1Array[13];
					eventData.Event15 = Event1Array[14];
					eventData.Event16 = Event1Array[15];
					eventData.Event17 = Event1Array[16];
					eventData.Event18 = Event1Array[17];
					eventData.Event19 = Event1Array[18];
					eventData.Event20 = Event1Array[19];
				}
				else if (Event == EVENT2)
				{
					eventData.Event1 = Event2Array[0];
					eventData.Event2 = Event2Array[1];
					eventData.Event3 = Event2Array[2];
					eventData.Event4 = Event2Array[3];
					eventData.Event5 = Event2Array[4];
					eventData.Event6 = Event2Array[5];
					eventData.Event7 = Event2Array[6];
					eventData.Event8 = Event2Array[7];
					eventData.Event9 = Event2Array[8];
					eventData.Event10 = Event2Array[9];
					eventData.Event11 = Event2Array[10];
					eventData.Event12 = Event2Array[11];
					eventData.Event13 = Event2Array[12];
					eventData.Event14 = Event2Array[13];
					eventData.Event15 = Event2Array[14];
					eventData.Event16 = Event2Array[15];
					eventData.Event17 = Event2Array[16];
					eventData.Event18 = Event2Array[17];
					eventData.Event19 = Event2Array[18];
					eventData.Event20 = Event2Array[19];
				}
				else
				{
					eventData.Event1 = xValue;
					eventData.Event2 = yValue;
				}

				
				chartCopyData.lpData = Marshal.AllocHGlobal( chartCopyData.cbData );
				Marshal.StructureToPtr( eventData, chartCopyData.lpData, true );
				
				if (m_CallerHandleLongPtr != 0)
				{
					result = SendMessage64(m_CallerHandleLongPtr, Event, FROMCHART, ref chartCopyData);
				}
				else if (m_CallerHandlePtr != 0)
				{
					result = SendMessage(m_CallerHandlePtr, Event, FROMCHART, ref chartCopyData);
				}
				Marshal.FreeHGlobal( chartCopyData.lpData );

			}

			return result;
		}

		/// <summary>
		/// Marks the start of a rectangle tool drag. While it is true, left-button moves are not
		/// treated as a zoom drag.
		/// </summary>
		private void rectangleDragging(Object sender, EventArgs e)
		{
			draggingRectangle = true;
		}
		private void rectangleDragged(Object sender, EventArgs e)
		{
			draggingRectangle = false;
		}

		/// <summary>
		/// In 3D mode a press records the position for x_chart_DoubleClick, whose EventArgs carries
		/// no coordinates. With L or T held it also adds the x or z under the mouse to the
		/// selection lists. Otherwise a left press starts a zoom rectangle.
		/// </summary>
		private void x_chart_MouseDown(object sender, MouseEventArgs e)
		{
			// If iso-surface show coordinates
			if (m_Transient3DPlot == true)
			{
				MouseX = e.X;
				MouseY = e.Y;
				TChart chart = sender as TChart;
				// Default instruction text, shown when no key flag is set.
				String selRes = " Hold T and click to select times" + "\n" + " Hold L and click to select lengths" + "\n" + " Double click to launch 3D View";
				String spaceChar = " ";
				String crChar = "\n";
				// Each IsoSurface series repeats the hit test and the list update, so with several
				// surfaces one press can add several values.
				foreach (object item in x_chart.Series)
				{
					Steema.TeeChart.Styles.IsoSurface ChartSeries3D = (item as Steema.TeeChart.Styles.IsoSurface);
						if (ChartSeries3D != null)
						{
							double xValue = 0;
							double zValue = 0;
							// Clicked returns -1 when no cell is under the mouse. x and z then
							// stay 0, and 0 is what gets accumulated.
							int index = ChartSeries3D.Clicked(e.X, e.Y);
							if ((ChartSeries3D.Visible == true) && (index != -1))
							{

								// Calculate z value
								ChartSeries3D.CalcZPos(index);
								ChartSeries3D.CalcXPos(index);
								ChartSeries3D.CalcYPos(index);
								xValue = ChartSeries3D.XValues[index];
								// Values are rounded to 2 decimals before they are stored, e.g.
								// 12.3456 becomes 12.35, so picks of the same cell compare equal
								// in the duplicate check.
								xValue = Math.Round(xValue, 2);
								double y_value = Math.Round(ChartSeries3D.YValues[index], 2);
								zValue = ChartSeries3D.ZValues[index];
								zValue = Math.Round(zValue, 2);

							}

							if (iKeyEvent1 == 1) //data selection for L only
							{
								// Accumulate 20 lengths
								double[] tempEvent = new double[20];
								// Shifts the list right by one slot with the new value at 0, so
								// the value in slot 19 falls off. Any older copy equal to the new
								// value is then blanked. E.g. [5, 3, empty…] plus 3 gives [3, 5,
								// 3, …] and then [3, 5, empty, …].
								for ( int c=0; c<20; c++)
								{
									tempEvent[c] = Event1Array[c];
								}
								Event1Array[0] = xValue;
								for ( int i=1; i<20; i++)
								{
									Event1Array[i] = tempEvent[i-1];
								}
								for ( int c=1; c<20; c++)
								{
									if ( Event1Array[c] == Event1Array[0])
										Event1Array[c] = 3.4E+35;
								}

								// The second space-separated word of the bottom axis title is
								// printed after each value. The title needs at least two words, or
								// indexing [1] throws.
								String[] vAxisBottomTitle = x_chart.Axes.Bottom.Title.Text.Split(' ');

								selRes = "Selected Lengths:";
								for ( int i=0; i<20; i++)
								{
									// 3.2e+35 sits below the 3.4e+35 empty marker, so only real
									// picks are listed, newest first.
									if (Event1Array[i] < 3.2E+35)
									{
										selRes = selRes + crChar + Event1Array[i] + spaceChar + vAxisBottomTitle[1];
									}
								}

							}
							
							if (iKeyEvent2 == 1) //data selection for T
							{
								// Accumulate 20 times
								double[] tempEvent = new double[20];
								for ( int c=0; c<20; c++)
								{
									tempEvent[c] = Event2Array[c];
								}
								// Same shift-and-dedupe as the length list, using zValue and the
								// second word of the depth axis title.
								Event2Array[0] = zValue;
								for ( int i=1; i<20; i++)
								{
									Event2Array[i] = tempEvent[i-1];
								}
								for ( int c=1; c<20; c++)
								{
									if ( Event2Array[c] == Event2Array[0])
										Event2Array[c] = 3.4E+35;
								}

								selRes = "Selected Times: ";
								String[] vAxisDepthTitle = x_chart.Axes.Depth.Title.Text.Split(' ');
								for ( int i=0; i<20; i++)
								{
									if (Event2Array[i] < 3.2E+35)
									{
										selRes = selRes + crChar + Event2Array[i] + spaceChar + vAxisDepthTitle[1];
									}
								}
							}

							// If both keys are held, the T list overwrites the L list in selRes,
							// so only times are shown.
							m_IsoAnnotation2.Text = selRes;
							m_IsoAnnotation2.Shape.CustomPosition = true;
							m_IsoAnnotation2.Top = x_chart.Top;
							m_IsoAnnotation2.Left = x_chart.Axes.Right.Position + x_chart.Legend.Width + 5;
						}
					}
			}
			else if (e.Button == MouseButtons.Left)
			{
				// ZoomRect starts with zero size at the press point. x and y keep the origin for
				// normalising the box in MouseMove.
				ZoomRect = new Rectangle(e.X, e.Y, 0, 0);
				x = e.X;
				y = e.Y;
			}
		}

		/// <summary>
		/// Does one of two jobs. While left-dragging outside 3D, rotate and rectangle-drag modes it
		/// draws the zoom box. Otherwise it hit-tests each series in order to show or hide point
		/// information.
		/// </summary>
		private void x_chart_MouseMove(object sender, MouseEventArgs e)
		{
			if ((e.Button == MouseButtons.Left) && !(draggingRectangle) && !(m_ActiveRotateTool) && !(m_Transient3DPlot))
			{
				// If defining area to zoom then draw zoom box
				if ((ZoomRect.X != 0) && (ZoomRect.Y != 0))
				{
					// A ZoomRect with X or Y at zero is the idle state left by the constructor and
					// MouseUp, so it is not stretched. A press exactly on column 0 or row 0
					// therefore never grows a box.
					ZoomRect.Width = e.X - ZoomRect.Left;
					ZoomRect.Height = e.Y - ZoomRect.Top;
				}

				// boxRect is ZoomRect turned positive for drawing. E.g. a press at x=200 and a
				// move to x=150 give Width -50, so boxRect.X becomes 150 and Width 200-150 = 50.
				boxRect = ZoomRect;

				if (boxRect.Width < 0)
				{
					boxRect.X = ZoomRect.X - Math.Abs(ZoomRect.Width);
					boxRect.Width = x - boxRect.X;
				}

				if (ZoomRect.Height < 0)
				{
					boxRect.Y = ZoomRect.Y - Math.Abs(ZoomRect.Height);
					boxRect.Height = y - boxRect.Y;
				}


				x_chart.Graphics3D.Brush.Transparency = 100;	// 100 transparent; 0 opaque
				x_chart.Graphics3D.Pen.Style = DashStyle.Custom;
				x_chart.Graphics3D.Pen.DashPattern = new Single[ ] { 2f, 4f };
				// The box is drawn now and again in x_chart_AfterDraw after each repaint, so it
				// survives the Invalidate.
				x_chart.Graphics3D.Rectangle(boxRect);
				x_chart.Graphics3D.Invalidate();

				// Returning here keeps the hover logic from running during a zoom drag.
				return;
			}

			TChart chart = sender as TChart;
			// csCount tracks the series position and is sent to the host as the series index.
			int csCount = 0;

			foreach (Steema.TeeChart.Styles.Series ChartSeries in x_chart.Series)
			{
				int index = -1;

				Steema.TeeChart.Styles.Line csLine = (ChartSeries as Steema.TeeChart.Styles.Line);
				Steema.TeeChart.Styles.Points csPoints = (ChartSeries as Steema.TeeChart.Styles.Points);
				Steema.TeeChart.Styles.IsoSurface cs3D = (ChartSeries as Steema.TeeChart.Styles.IsoSurface);

				if (csLine != null)
				{
					// Clicked gives the index of a point or segment under the mouse, or -1.
					index = csLine.Clicked(e.X, e.Y);

					if ((ChartSeries.Visible == true) && (index != -1))
					{
						// Clicked's index can sit on the start of a segment, so the neighbouring
						// points are compared to pick the nearest drawn point.
						int closest = FindClosestPoint(e, index, csLine);

						// 'Standard' annotation type
						if (m_StandardAnnotation == true)
							ShowStandardAnnotation(e, closest, ChartSeries, csLine, csPoints);
						else
							sendCopyDataMessage(csLine[closest].X, csLine[closest].Y, closest, csCount, ChartSeries.Color);
						// Stops at the first series hit, so later series are not tested and no
						// hide request is sent for them.
						return;
					}
					else
					{
						// When this series is not hit, standard mode hides the shared annotation.
						// Custom mode asks the host to hide it by sending message FROMCHART with
						// wParam HIDEANNOTATION and lParam the series index.
						if (m_StandardAnnotation == true)
							m_pointAnnotation.Active = false;
						else if (m_CallerHandleLongPtr != 0)
							SendMessage64(m_CallerHandleLongPtr, FROMCHART, HIDEANNOTATION, csCount);
						else if (m_CallerHandlePtr != 0)
							SendMessage(m_CallerHandlePtr, FROMCHART, HIDEANNOTATION, csCount);
					}
				}
				else if (csPoints != null)
				{
					// Works like the Line branch, but custom mode reports the point's own colour
					// instead of the series colour.
					index = csPoints.Clicked(e.X, e.Y);

					if ((ChartSeries.Visible == true) && (index != -1))
					{
						int closest = FindClosestPoint(e, index, csPoints);
						// 'Standard' annotation type
						if (m_StandardAnnotation == true)
							ShowStandardAnnotation(e, closest, ChartSeries, csLine, csPoints);
						else
							sendCopyDataMessage(csPoints[closest].X, csPoints[closest].Y, closest, csCount, csPoints[closest].Color);
						return;
					}
					else
					{
						if (m_StandardAnnotation == true)
							m_pointAnnotation.Active = false;
						else if (m_CallerHandleLongPtr != 0)
							SendMessage64(m_CallerHandleLongPtr, FROMCHART, HIDEANNOTATION, csCount);
						else if (m_CallerHandlePtr != 0)
							SendMessage(m_CallerHandlePtr, FROMCHART, HIDEANNOTATION, csCount);
					}
				}
				else
				{
					// IsoSurface series only update the 3D annotations in 3D mode. Other series
					// types fall through to the hide branch below.
					if ((cs3D != null) && (cs3D.Visible == true) && (m_Transient3DPlot == true))
					{
						String selRes = "";
						String spaceChar = " ";
						String crChar = "\n";
						
						double xvalue = 0;
						double yvalue = 0;
						double zvalue = 0;

						String labelText = "";

						index = cs3D.Clicked(e.X, e.Y);

						if ((cs3D.Visible == true) && (index != -1))
						{
							// Calculate z value
							cs3D.CalcZPos(index);
							cs3D.CalcXPos(index);
							cs3D.CalcYPos(index);
							xvalue = cs3D.XValues[index];
							xvalue = Math.Round(xvalue, 2);
							yvalue = cs3D.YValues[index];
							yvalue = Math.Round(yvalue, 2);
							zvalue = cs3D.ZValues[index];
							zvalue = Math.Round(zvalue, 2);


							// Each axis title is split into words, and the label prints word 0,
							// the value, then word 1. E.g. a title "Length m" with x 12.35 gives
							// "Length 12.35 m". Titles with fewer than two words make the indexing
							// throw.
							String[] vAxisDepthTitle = x_chart.Axes.Depth.Title.Text.Split(' ');	// Array of words in annotation

							String[] vAxisBottomTitle = x_chart.Axes.Bottom.Title.Text.Split(' ');
							selRes = x_chart.Axes.Left.Title.Text;
							String[] vAxisLeftTitle = selRes.Split(' ');

							// label text showing formatted axes, z and t values.  
							labelText = vAxisLeftTitle[0] + spaceChar + yvalue + spaceChar + vAxisLeftTitle[1] + crChar +
								vAxisBottomTitle[0] + spaceChar + xvalue +	spaceChar + vAxisBottomTitle[1] + crChar + 
								vAxisDepthTitle[0] + spaceChar + zvalue + spaceChar + vAxisDepthTitle[1];
						}
						else
						{
							labelText = "";
						}

						m_IsoAnnotation.Text = labelText;


						// The instruction text is rebuilt on every move and replaced by the
						// current list while L or T is held. Values are only added in MouseDown;
						// here they are just shown.
						selRes = " Hold T and click to select times" + "\n" + " Hold L and click to select lengths" + "\n" + " Double click to launch 3D View";

						if (iKeyEvent1 == 1) //data selection for L only
						{
							String[] vAxisBottomTitle = x_chart.Axes.Bottom.Title.Text.Split(' ');

							selRes = "Selected Lengths:";
							for ( int i=0; i<20; i++)
							{
								if (Event1Array[i] < 3.2E+35)
								{
									selRes = selRes + crChar + Event1Array[i] + spaceChar + vAxisBottomTitle[1];
								}
							}
						}
						
						if (iKeyEvent2 == 1) //data selection for T 
						{
							selRes = "Selected Times: ";
							String[] vAxisDepthTitle = x_chart.Axes.Depth.Title.Text.Split(' ');
							for ( int i=0; i<20; i++)
							{
								if (Event2Array[i] < 3.2E+35)
								{
									selRes = selRes + crChar + Event2Array[i] + spaceChar + vAxisDepthTitle[1];
								}
							}
						}

						m_IsoAnnotation2.Text = selRes;
						m_IsoAnnotation2.Shape.CustomPosition = true;
						m_IsoAnnotation2.Top = x_chart.Top;
						m_IsoAnnotation2.Left = x_chart.Axes.Right.Position + x_chart.Legend.Width + 5;
					}
					else
					{
						if (m_StandardAnnotation == true)
							m_pointAnnotation.Active = false;
						else if (m_CallerHandleLongPtr != 0)
							SendMessage64(m_CallerHandleLongPtr, FROMCHART, HIDEANNOTATION, csCount);
						else if (m_CallerHandlePtr != 0)
							SendMessage(m_CallerHandlePtr, FROMCHART, HIDEANNOTATION, csCount);
					}
				}
				// Only reached when no series ended the loop with a return.
				csCount++;
			}
		}


		/// <summary>
		/// Runs after each repaint. It redraws the zoom box, which is an empty rectangle when idle.
		/// When the cursor and its marker are both on, it also draws a circle on each visible
		/// Custom series at the cursor's x.
		/// </summary>
		private void x_chart_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
		{

			x_chart.Graphics3D.Brush.Transparency = 100;	// 100 transparent; 0 opaque
			x_chart.Graphics3D.Pen.Style = DashStyle.Custom;
			x_chart.Graphics3D.Pen.DashPattern = new Single[ ] { 2f, 4f };
			x_chart.Graphics3D.Rectangle(boxRect);

			if ((m_CursorTool.Active) && (m_ShowCursorMarker == true))
			{
				// xVal, set by m_CursorTool_Change, is turned back into a pixel x for the current
				// axis scale.
				int ScreenX = x_chart.Axes.Bottom.CalcXPosValue(xVal);
				g.Brush.Visible = true;
				g.Brush.Solid = true;
				g.Pen.Color = Color.Black;
				g.Pen.Style = DashStyle.Solid;

				int ScreenY = 0;
				for (int i = 0; i < x_chart.Series.Count; i++)
				{
					if ((x_chart.Series[i] is Steema.TeeChart.Styles.Custom) & (x_chart.Series[i].Visible == true))
					{
						// Only series whose first and last points lie on either side of the cursor
						// get a marker. The y is linearly interpolated, then converted to pixels
						// on the series' own vertical axis.
						if ((ScreenX > x_chart.Series[i].CalcXPos(0)) & (ScreenX < x_chart.Series[i].CalcXPos(x_chart.Series[i].Count - 1)))
						{
							ScreenY = x_chart.Series[i].GetVertAxis.CalcYPosValue(
								InterpolateLineSeries(
								(x_chart.Series[i] as Steema.TeeChart.Styles.Custom), xVal) );
							g.Brush.Color = x_chart.Series[i].Color;
							// An 8 by 8 circle centred on the point, reaching 4 pixels each way.
							g.Ellipse(new System.Drawing.Rectangle(ScreenX - 4, ScreenY - 4, 8, 8));
						}
					}
				}
			}
		}

		/// <summary>
		/// Zooms only after a drag whose normalised box exceeds 10 pixels in both directions, so
		/// clicks and small jitters do not zoom.
		/// </summary>
		private void x_chart_MouseUp(object sender, MouseEventArgs e)
		{
			if ((e.Button == MouseButtons.Left) && (ZoomRect.Width != 0) && (ZoomRect.Height != 0) && (boxRect.Width > 10) &&
				(boxRect.Height > 10))
			{
				// Width and height are recomputed from the release point before the rectangle goes
				// to TeeChart's zoom.
				ZoomRect.Width = e.X - ZoomRect.Left;
				ZoomRect.Height = e.Y - ZoomRect.Top;
				x_chart.Zoom.ZoomRect(ZoomRect);
				// Returns both rectangles to the all-zero idle state that MouseMove and AfterDraw
				// check.
				ZoomRect = new Rectangle(0, 0, 0, 0);
				boxRect = new Rectangle(0, 0, 0, 0);
			}
		}

		/// <summary>
		/// For an IsoSurface series in 3D mode, L sets iKeyEvent1 and T sets iKeyEvent2. Any other
		/// series, or 3D mode off, clears both flags. MouseDown and MouseMove read these flags to
		/// add to and show the lists.
		/// </summary>
		private void x_chart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TChart chart = sender as TChart;

			foreach (Steema.TeeChart.Styles.Series ChartSeries in x_chart.Series)
			{
				Steema.TeeChart.Styles.IsoSurface cs3D = (ChartSeries as Steema.TeeChart.Styles.IsoSurface);

					if ((cs3D != null) && (m_Transient3DPlot == true))
					{
						// L
						if (e.KeyCode == System.Windows.Forms.Keys.L)
						{
							iKeyEvent1 = 1;
						}
						// T
						if (e.KeyCode == System.Windows.Forms.Keys.T)
						{
							iKeyEvent2 = 1;
						}
					}
					else
					{
						iKeyEvent1 = 0;
						iKeyEvent2 = 0;
					}
			}
		}

		/// <summary>
		/// Releasing a key sends the held selection: EVENT1 with the lengths or EVENT2 with the
		/// times. The flag and both arrays are then cleared. The flag is cleared at the first
		/// IsoSurface, so each event is sent only once.
		/// </summary>
		private void x_chart_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TChart chart = sender as TChart;

			foreach (Steema.TeeChart.Styles.Series ChartSeries in x_chart.Series)
			{
				Steema.TeeChart.Styles.IsoSurface cs3D = (ChartSeries as Steema.TeeChart.Styles.IsoSurface);

				if (cs3D != null)
				{
					if (iKeyEvent1 == 1)
					{
						sendEventDataMessage(EVENT1, 0, 0);
						iKeyEvent1 = 0;
						ResetEventArrays();
					}	
					if (iKeyEvent2 == 1)
					{
						iKeyEvent2 = 0;
						sendEventDataMessage(EVENT2, 0, 0);
						ResetEventArrays();
					}														 
				}
			}
		}
		/// <summary>
		/// In 3D mode, uses the position stored by MouseDown to find the cell and sends EVENT3 with
		/// its x and z. Outside 3D mode a double click undoes the last zoom.
		/// </summary>
		private void x_chart_DoubleClick(object sender, System.EventArgs e)
		{
			// Active for iso-surface if necessary
			if (m_Transient3DPlot == true)
			{
				TChart chart = sender as TChart;

				foreach (Steema.TeeChart.Styles.Series ChartSeries in x_chart.Series)
				{
					Steema.TeeChart.Styles.IsoSurface iso = (ChartSeries as Steema.TeeChart.Styles.IsoSurface);

					if (iso != null)
					{
						int index = iso.Clicked(MouseX, MouseY);

						if (index != -1)
						{
							// Calculate z value
							iso.CalcZPos(index);
							iso.CalcXPos(index);
							double xValue = iso.XValues[index];
							double zValue = iso.ZValues[index];
							// Remembers whether rotation was on, so it is switched back on after
							// the send only in that case.
							int RotationToolActive = 0;
							if (m_ActiveRotateTool == true)
								RotationToolActive = 1;
							// Turn off active rotation tool
							if (RotationToolActive == 1)
							{
								ToggleRotationTool(false);
							}
							// Send double click event so that other program sections can respond
							sendEventDataMessage(EVENT3, xValue, zValue);
							// Reset the rotation tool
							if (RotationToolActive == 1)
							{
								ToggleRotationTool(true);
							}
						}
					}
				}
			}
			else
			{
				x_chart.Zoom.Undo();
			}
		}
		#endregion

		#region Standard Annotation

		/// <summary>
		/// Builds the title line, then "[index]:  x,  y", and optionally the point label, into
		/// m_pointAnnotation. The border takes the point or series colour, and the box is placed
		/// below the mouse.
		/// </summary>
		void ShowStandardAnnotation(MouseEventArgs e, int closestPoint, Steema.TeeChart.Styles.Series ChartSeries, Steema.TeeChart.Styles.Line csLine, Steema.TeeChart.Styles.Points csPoints)
		{


			String annotationText = "";

			// Cuts the title at the first CR LF, dropping any cursor readout m_CursorTool_Change
			// appended. The pos > 0 test leaves a title that starts with CR LF whole.
			int pos = ChartSeries.Title.IndexOf( "\r\n" );
			String myTitle;
			if (pos > 0)
				myTitle = ChartSeries.Title.Remove(pos);

			else
				myTitle = ChartSeries.Title;

			if (csLine != null)
			{
				// On a date axis x is shown as a short date converted from its OLE automation
				// value. Otherwise x and y use G8, e.g. 3.14159265 prints as 3.1415927.
				if (x_chart.Axes.Bottom.IsDateTime == true)
				{

					annotationText = myTitle + "\n[" + closestPoint + "]:  " + 

						System.DateTime.FromOADate( csLine[closestPoint].X ).ToShortDateString() 
						+ ",  " + System.String.Format( "{0:G8}", csLine[closestPoint].Y );
				}
				else
				{
					annotationText = myTitle + "\n[" + closestPoint + "]:  " + 
						System.String.Format( "{0:G8}", csLine[closestPoint].X ) 
						+ ",  " + System.String.Format( "{0:G8}", csLine[closestPoint].Y );
				}

				// For lines the label line is added only when the label is non-empty.
				if ( m_AnnotationShowLabel == true && csLine[closestPoint].Label.Length > 0 )
					annotationText = annotationText + "\n" + csLine[closestPoint].Label;

			}
			else if (csPoints != null)
			{
				if (x_chart.Axes.Bottom.IsDateTime == true)
				{

					annotationText = myTitle + "\n[" + closestPoint + "]:  " + 

						System.DateTime.FromOADate( csPoints[closestPoint].X ).ToShortDateString() 
						+ ",  " + System.String.Format( "{0:G8}", csPoints[closestPoint].Y );
				}
				else
				{
					annotationText = myTitle + "\n[" + closestPoint + "]:  " + 
						System.String.Format( "{0:G8}", csPoints[closestPoint].X ) 
						+ ",  " + System.String.Format( "{0:G8}", csPoints[closestPoint].Y );
				}

				// For points the label line is added whenever the flag is set, even for an empty
				// label.
				if ( m_AnnotationShowLabel == true )
					annotationText = annotationText + "\n" + csPoints[closestPoint].Label;
			}

			// Update annotation and its placing

			m_pointAnnotation.Text = annotationText;

			if (csPoints != null)
			{
				// point color
				m_pointAnnotation.Shape.Pen.Color = csPoints[closestPoint].Color;
			}
			else
			{
				// series color
				m_pointAnnotation.Shape.Pen.Color = ChartSeries.Color;
			}
			// Places the box 23 pixels below the cursor.
			m_pointAnnotation.Shape.Top = e.Y + 23;
			// ratio is the mouse's fraction across the chart width, and the box shifts left by
			// that fraction of its own width. E.g. a chart from 0 to 400, mouse at 300 and a box
			// 100 wide give ratio 0.75 and Left 225, keeping the box within the chart near either
			// edge.
			double ratio = ((double)(e.X - x_chart.Bounds.Left)) / ((double)(x_chart.Bounds.Right - x_chart.Bounds.Left));

			m_pointAnnotation.Shape.Left = (int)(e.X - ratio * m_pointAnnotation.Shape.Width);
			m_pointAnnotation.Active = true;
		}


		/// <summary>
		/// Compares the hit point with its neighbours in pixel space and returns the nearest.
		/// Neighbour indexes are clamped to 0 and Count-1, so at either end a point is compared
		/// with itself. On a tie between the hit and the next point, the choice goes to next or
		/// previous; e.g. distances 5, 5, 7 for hit, next, previous return next.
		/// </summary>
		int FindClosestPoint(MouseEventArgs e, int iPoint, Steema.TeeChart.Styles.Line cLine)
		{
			int nextPoint = Math.Min(iPoint + 1, cLine.Count - 1);
			int prevPoint = Math.Max(0, iPoint - 1);
			int closestPoint = iPoint;

			System.Drawing.Point mousePoint = new Point(e.X, e.Y);
			System.Drawing.Point closePoint = new Point(cLine.CalcXPosValue( cLine[iPoint].X), cLine.CalcYPosValue( cLine[iPoint].Y));
			System.Drawing.Point nextPoint2 = new Point(cLine.CalcXPosValue( cLine[nextPoint].X),  cLine.CalcYPosValue( cLine[nextPoint].Y));
			System.Drawing.Point prevPoint2 = new Point(cLine.CalcXPosValue( cLine[prevPoint].X),  cLine.CalcYPosValue( cLine[prevPoint].Y));

			double distClose = GetDistanceBetweenPoints(mousePoint, closePoint);
			double distNext = GetDistanceBetweenPoints(mousePoint, nextPoint2);
			double distPrev = GetDistanceBetweenPoints(mousePoint, prevPoint2);

			if (distClose < distNext)
			{
				if (distClose < distPrev)
					closestPoint = iPoint;
				else
					closestPoint = prevPoint;
			}
			else
			{
				if (distNext < distPrev)
					closestPoint = nextPoint;
				else
					closestPoint = prevPoint;
			}
			return closestPoint;
		}

		/// <summary>
		/// Same nearest-point selection for Points series.
		/// </summary>
		int FindClosestPoint(MouseEventArgs e, int iPoint, Steema.TeeChart.Styles.Points cPoints)
		{
			int nextPoint = Math.Min(iPoint + 1, cPoints.Count - 1);
			int prevPoint = Math.Max(0, iPoint - 1);
			int closestPoint = iPoint;

			System.Drawing.Point mousePoint = new Point(e.X, e.Y);
			System.Drawing.Point closePoint = new Point(cPoints.CalcXPosValue( cPoints[iPoint].X),  cPoints.CalcYPosValue( cPoints[iPoint].Y));
			System.Drawing.Point nextPoint2 = new Point(cPoints.CalcXPosValue( cPoints[nextPoint].X),  cPoints.CalcYPosValue( cPoints[nextPoint].Y));
			System.Drawing.Point prevPoint2 = new Point(cPoints.CalcXPosValue( cPoints[prevPoint].X),  cPoints.CalcYPosValue( cPoints[prevPoint].Y));

			double distClose = GetDistanceBetweenPoints(mousePoint, closePoint);
			double distNext = GetDistanceBetweenPoints(mousePoint, nextPoint2);
			double distPrev = GetDistanceBetweenPoints(mousePoint, prevPoint2);

			if (distClose < distNext)
			{
				if (distClose < distPrev)
					closestPoint = iPoint;
				else
					closestPoint = prevPoint;
			}
			else
			{
				if (distNext < distPrev)
					closestPoint = nextPoint;
				else
					closestPoint = prevPoint;
			}
			return closestPoint;
		}

		/// <summary>
		/// Euclidean pixel distance, e.g. (0,0) to (3,4) is 5.
		/// </summary>
		static double GetDistanceBetweenPoints(System.Drawing.Point p, System.Drawing.Point q)
		{
			double a = p.X - q.X;
			double b = p.Y - q.Y;
			return System.Math.Sqrt(a * a + b * b);
		}

		#endregion	// Standard Annotation

		#region CursorToolMain

		/// <summary>
		/// While the cursor is active, stores its x for AfterDraw and rewrites each visible Custom
		/// series title. Any old readout after CR LF is removed. When the cursor is strictly
		/// between the series' first and last points, a second line "(x,  y)" is appended with y
		/// interpolated.
		/// </summary>
		private void m_CursorTool_Change(object sender, CursorChangeEventArgs e)
		{
			if (m_CursorTool.Active == true)
			{
				xVal = e.XValue;
				double yValue = 0;	// y value to show in tool
				for (int i = 0; i < x_chart.Series.Count; i++)
				{
					if ((x_chart.Series[i] is Steema.TeeChart.Styles.Custom) & (x_chart.Series[i].Visible == true))
					{
						// Remove added marker line
						int pos = x_chart.Series[i].Title.IndexOf( "\r\n" );
						if (pos > 0)
							x_chart.Series[i].Title = x_chart.Series[i].Title.Remove(pos);

						if ((e.x > x_chart.Series[i].CalcXPos(0)) & (e.x < x_chart.Series[i].CalcXPos(x_chart.Series[i].Count - 1)))
						{

							// Show marker
							if (x_chart.Axes.Bottom.IsDateTime == true)
							{
								x_chart.Series[i].Title = x_chart.Series[i].Title + "\r\n(" + System.DateTime.FromOADate(e.XValue).ToShortDateString() + ",  ";
							}
							else
							{
								// Format 0.0##E+0 keeps 1 to 3 decimals in scientific form, e.g.
								// 12345.6 gives 1.235E+4.
								x_chart.Series[i].Title = x_chart.Series[i].Title + "\r\n(" + e.XValue.ToString("0.0##E+0") + ",  ";
							}


							yValue = InterpolateLineSeries(
								(x_chart.Series[i] as Steema.TeeChart.Styles.Custom) , e.XValue);

							x_chart.Series[i].Title = x_chart.Series[i].Title + yValue.ToString("0.0##E+0") + ")";
						}
					}

				}
			}
		}

		/// <summary>
		/// Strips the cursor readout from every title when the mouse leaves, so the legend and
		/// annotations show plain titles.
		/// </summary>
		private void x_chart_MouseLeave(object sender, EventArgs e)
		{
			foreach (Steema.TeeChart.Styles.Series ChartSeries in x_chart.Series)
			{
				// Remove added marker line
				int pos = ChartSeries.Title.IndexOf( "\r\n" );
				if (pos > 0)
					ChartSeries.Title = ChartSeries.Title.Remove(pos);
			}
		}

		/// <summary>
		/// Finds the first index in [firstindex, lastindex] whose x exceeds xvalue, clamps it to
		/// between 1 and Count-1, and interpolates linearly between points i-1 and i. E.g. with X
		/// 0, 10, 20 and Y 0, 100, 50 at x 15, i is 2 and the result is 100 + (-50)(5)/10 = 75.
		/// Past the last point the final segment is extended, and a segment with equal x values
		/// gives 0.
		/// </summary>
		private double InterpolateLineSeries(Steema.TeeChart.Styles.Custom series,
			int firstindex, int lastindex, double xvalue)
		{
			int i = firstindex;

			for (i = firstindex; i <= lastindex; i++)
			{
				// firstindex is -1 when no point is visible.
				if (i == -1)
					break;

				if (series.XValues.Value[i] > xvalue)
					break;
			}

			if (i < 1)
				i = 1;
			else if (i >= series.Count)
				i = series.Count - 1;

			double x0 = series.XValues[i] - series.XValues[i - 1];
			double y0 = series.YValues[i] - series.YValues[i - 1];

			if (x0 != 0)
				return y0 * (xvalue - series.XValues[i - 1]) / x0 + series.YValues[i - 1];
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Limits the search to the points currently visible.
		/// </summary>
		double InterpolateLineSeries(
					Steema.TeeChart.Styles.Custom series, double xvalue)
		{
			return InterpolateLineSeries(series
						, series.FirstVisibleIndex, series.LastVisibleIndex, xvalue);
		}

		/// <summary>
		/// With the cursor on, legend line spacing grows to 1.4 times the font height, e.g. 13
		/// becomes 18, so the two-line titles with readouts fit. Turning it off resets the spacing
		/// to 0.
		/// </summary>
		public void CursorSetActive(System.Boolean bValue)
		{
			m_CursorTool.Active = bValue;
			if (m_CursorTool.Active == true)
			{
				x_chart.Legend.VertSpacing = (int)(x_chart.Legend.Font.DrawingFont.Height * 1.4);
			}
			else
			{
				x_chart.Legend.VertSpacing = 0;
			}
		}


		#region Cursor

		/// <summary>
		/// Turns the interpolated-point circles in x_chart_AfterDraw on or off. They only appear
		/// while the cursor is active.
		/// </summary>
		public void CursorSetMarker(System.Boolean bValue)
		{ m_ShowCursorMarker = bValue; }

		/// <summary>
		/// Shows or hides the dashed vertical line. The cursor still tracks the mouse and updates
		/// titles while the line is hidden.
		/// </summary>
		public void CursorSetCursor(bool bValue)
		{ m_CursorTool.Pen.Visible = bValue; }

		public System.Int32 CursorGetActive()
		{
			if (m_CursorTool.Active == true)
				return (int)CYesNo.Yes;
			else
				return (int)CYesNo.No;
		}

		public System.Int32 CursorGetMarker()
		{
			if (m_ShowCursorMarker == true)
				return (int)CYesNo.Yes;
			else
				return (int)CYesNo.No;
		}

		public System.Int32 CursorGetCursor()
		{
			if (m_CursorTool.Pen.Visible == true)
				return (int)CYesNo.Yes;
			else
				return (int)CYesNo.No;
		}

		#endregion
		#endregion



	}
}
