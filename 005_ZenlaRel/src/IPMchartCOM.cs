/*===============================================
  File: IPMchartCOM.cs

  Summary:
  	Declares the IPMchartCOM interface.
	Methods which are going to be exported by
	interop interface are declared here.
===============================================*/
using System;
using System.Runtime.InteropServices;

namespace ZenlaRel
{
	/// <summary>
	/// InterfaceIsDual exposes these members both to late-bound IDispatch callers and to
	/// early-bound callers that use the vtable. On the vtable side, each method's slot follows its
	/// declaration order in this interface. Inserting, removing or reordering members therefore
	/// shifts the slots that already-built clients call through. Only members appended at the end
	/// keep the existing layout intact.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("501D83BF-BA0F-4d93-AB63-D681926B008B")]
	public interface IPMchartCOM
	{
		#region Public Methods

		#region PointerHandle
		/// <summary>
		/// The int parameter crosses the COM boundary as a 32-bit integer, so a value wider than 32
		/// bits cannot be passed through this member.
		/// </summary>
		void SetCallerHandlePtr(int i_CallerHandlePtr);
		/// <summary>
		/// C# long is marshaled as a 64-bit integer, so this overload carries values that do not
		/// fit the 32-bit form above. Both overloads occupy their own vtable slots, and their order
		/// matters as noted on the interface.
		/// </summary>
		void SetCallerHandleLongPtr(long l_CallerHandlePtr);
		#endregion

		#region Annotation
		void UseStandardAnnotation();
		void UseCustomAnnotation();
		void ShowLabelInAnnotation();

		void HideLabelInAnnotation();
		#endregion

		#region Series
		/// <summary>
		/// The series kind arrives as a plain int. The interface publishes no enumeration for it,
		/// so the meaning of each number is fixed only by the implementing class.
		/// </summary>
		void AddSeries(int SeriesClass);
		void ClearChart();
		int GetSeriesCount();
		void RemoveAllSeries();
		void RemoveSeries(int iIndex);
		void ResizeChart(int iWidth, int iHeight);
		#endregion

		#region TeeEditor
		void TeeEditorShowEditor();
		#endregion

		#region Aspect
		/// <summary>
		/// By default, bool parameters on a COM interface are marshaled as VARIANT_BOOL. Native
		/// early-bound callers therefore pass -1 for true and 0 for false, not a C-style 1.
		/// </summary>
		void AspectSetView3D(bool bValue);
		void AspectSetChart3DPercent(int iValue);
		void AspectSetOrthogonal(bool bValue);
		void AspectZoomPercent(double zValue);
		void AspectSetPerspective(int zValue);
		#endregion

		#region Axis
		/// <summary>
		/// The four position getters differ only in which axis they read. Each is a separate member
		/// with its own slot, so adding a further axis means appending new members rather than
		/// adding a parameter here.
		/// </summary>
		int AxisLeftGetPosition();

		int AxisRightGetPosition();

		int AxisBottomGetPosition();

		int AxisTopGetPosition();

		/// <summary>
		/// String parameters on a COM interface are marshaled as BSTR by default. Native callers
		/// must allocate a BSTR, and a null BSTR arrives here as a null string.
		/// </summary>
		void AxisLeftLabelSetDateTimeFormat(String sNewValue);

		void AxisRightLabelSetDateTimeFormat(String sNewValue);

		void AxisBottomLabelSetDateTimeFormat(String sNewValue);

		void AxisTopLabelSetDateTimeFormat(String sNewValue);

		void AxisLeftLabelSetSeparation(int nNewValue);

		void AxisRightLabelSetSeparation(int nNewValue);

		void AxisBottomLabelSetSeparation(int nNewValue);

		void AxisTopLabelSetSeparation(int nNewValue);

		void AxisLeftLabelSetValueFormat(String sNewValue);

		void AxisRightLabelSetValueFormat(String sNewValue);

		void AxisBottomLabelSetValueFormat(String sNewValue);

		void AxisTopLabelSetValueFormat(String sNewValue);

		void AxisLeftLabelSetStyle(int nNewValue);

		void AxisRightLabelSetStyle(int nNewValue);

		void AxisBottomLabelSetStyle(int nNewValue);

		void AxisTopLabelSetStyle(int nNewValue);

		void AxisLeftGridPenSetColor(System.Drawing.Color cNewValue);

		void AxisRightGridPenSetColor(System.Drawing.Color cNewValue);

		void AxisBottomGridPenSetColor(System.Drawing.Color cNewValue);

		void AxisTopGridPenSetColor(System.Drawing.Color cNewValue);

		void AxisLeftGridSetDrawEvery(int iNewValue);

		void AxisRightGridSetDrawEvery(int iNewValue);

		void AxisBottomGridSetDrawEvery(int iNewValue);

		void AxisTopGridSetDrawEvery(int iNewValue);

		void AxisLeftTitleSetCaption(String sValue);

		void AxisRightTitleSetCaption(String sValue);

		void AxisBottomTitleSetCaption(String sValue);

		void AxisTopTitleSetCaption(String sValue);

		String AxisLeftTitleGetCaption();

		String AxisRightTitleGetCaption();

		String AxisBottomTitleGetCaption();

		String AxisTopTitleGetCaption();

		void AxisLeftAdjustMaxMin();

		void AxisRightAdjustMaxMin();
		void AxisBottomAdjustMaxMin();

		void AxisTopAdjustMaxMin();

		double AxisLeftGetMaximum();

		double AxisRightGetMaximum();

		double AxisBottomGetMaximum();

		double AxisTopGetMaximum();

		double AxisLeftGetMinimum();

		double AxisRightGetMinimum();

		double AxisBottomGetMinimum();

		double AxisTopGetMinimum();

		/// <summary>
		/// These IsDateTime queries, like the Get*Automatic and Get*Visible members further down,
		/// return int, while the matching setters take bool. A value read from one cannot be handed
		/// straight back to the setter by an early-bound caller without converting between int and
		/// VARIANT_BOOL.
		/// </summary>
		int AxisLeftIsDateTime();

		int AxisRightIsDateTime();

		int AxisBottomIsDateTime();

		int AxisTopIsDateTime();

		int AxisLeftGetAutomatic();

		int AxisRightGetAutomatic();

		int AxisBottomGetAutomatic();

		int AxisTopGetAutomatic();

		void AxisLeftSetAutomatic(bool bNewValue);

		void AxisRightSetAutomatic(bool bNewValue);

		void AxisBottomSetAutomatic(bool bNewValue);

		void AxisTopSetAutomatic(bool bNewValue);

		/// <summary>
		/// Because each axis limit is set by its own call, a caller that changes both maximum and
		/// minimum makes two separate cross-boundary calls. The interface gives no single call that
		/// applies both together.
		/// </summary>
		void AxisLeftSetMaximum(double dValue);

		void AxisRightSetMaximum(double dValue);

		void AxisBottomSetMaximum(double dValue);

		void AxisTopSetMaximum(double dValue);

		void AxisLeftSetMinimum(double dValue);

		void AxisRightSetMinimum(double dValue);

		void AxisBottomSetMinimum(double dValue);

		void AxisTopSetMinimum(double dValue);

		void AxisLeftSetInverted(bool bNewValue);

		void AxisRightSetInverted(bool bNewValue);

		void AxisBottomSetInverted(bool bNewValue);

		void AxisTopSetInverted(bool bNewValue);

		int AxisAddCustom(bool bValue);

		void AxisCustomSetVisible(int iCustomAxis, bool bValue);

		void AxisCustomTitleSetCaption(int iCustomAxis, string sValue);

		void AxisCustomTitleSetAngle(int iCustomAxis, int iValue);

		void AxisCustomSetPositionUnits(int iCustomAxis, int iValue);

		/// <summary>
		/// The position percent is a double, so fractional percentages can be passed.
		/// AxisCustomSetPositionUnits just above takes only whole int values.
		/// </summary>
		void AxisCustomSetPositionPercent(int iCustomAxis, double iValue);

		void AxisDepthTitleSetCaption(String sValue);

		void AxisDepthSetVisible(bool bValue);
		#endregion

		#region ExportNative

		void ExportNativeSaveToFile(string sNewValue, bool bNewValue);

		#endregion
	
		#region Import
		void Import();
		#endregion

		#region Header
		/// <summary>
		/// HeaderGetVisible returns int, but HeaderSetVisible takes bool. The same int-versus-bool
		/// mismatch applies to HeaderGetTransparent and HeaderSetTransparent.
		/// </summary>
		int HeaderGetVisible();

		void HeaderSetVisible(bool bNewValue);

		void HeaderTextClear();

		void HeaderClear();

		void HeaderTextAdd(String sNewValue);

		String HeaderTextGetItem(int iValue);

		void HeaderFontSetColor(System.Drawing.Color cNewValue);

		int HeaderGetTransparent();

		void HeaderSetTransparent(bool bNewValue);

		/// <summary>
		/// Header transparency is passed as a 32-bit int, while SeriesItemMarksSetTransparency
		/// below takes a 64-bit long. Early-bound callers must match each width exactly.
		/// </summary>
		void HeaderSetTransparency(int nNewValue);
		#endregion

		#region Legend
		void LegendFontSetColor(System.Drawing.Color cNewValue);

		void LegendFontSetSize(int iNewValue);

		int LegendGetVisible();

		void LegendSetVisible(bool bNewValue);

		void LegendSetCheckBoxes(bool bValue);

		void LegendSetShapeStyle(int iValue);

		void LegendSetRoundSize(int nNewValue);

		void LegendSetLegendStyle(int nNewValue);

		void LegendSetResizeChart(bool bNewValue);

		/// <summary>
		/// The alignment is read back and written as int, so the get and set pair can exchange
		/// values directly with no conversion.
		/// </summary>
		int LegendGetAlignment();

		void LegendSetAlignment(int iNewValue);

		void LegendSetVerticalMargin(int iValue);
		#endregion

		#region Panel
		void PanelSetColor(System.Drawing.Color cValue);

		void PanelSetMarginLeft(int nNewValue);

		void PanelSetMarginTop(int nNewValue);

		void PanelSetMarginRight(int nNewValue);

		void PanelSetMarginBottom(int nNewValue);
		#endregion

		#region Printer
		void PrinterSetMarginBottom(int iValue);

		void PrinterSetMarginLeft(int iValue);

		void PrinterSetMarginRight(int iValue);

		void PrinterSetMarginTop(int iValue);

		void PrinterSetJobTitle(string sValue);

		void PrinterShowPreview();
		#endregion

		#region Scroll
		void ScrollSetEnable(int iValue);
		#endregion

		#region Series

		String SeriesItemGetTitle(int iItem);

		void SeriesItemSetTitle(int iItem, String sValue);

		System.Drawing.Color SeriesItemGetColor(int iItem);

		void SeriesItemSetColor(int iItem, System.Drawing.Color cValue);

		/// <summary>
		/// In the value getters and setters, the first int names the series item. The second int is
		/// an element position within that item, even where it is called iValue.
		/// </summary>
		double SeriesItemXValuesGetValue(int iItem, int iValue);

		double SeriesItemYValuesGetValue(int iItem, int iValue);

		int SeriesItemXValuesGetCount(int iItem);

		int SeriesItemYValuesGetCount(int iItem);

		void SeriesItemXValuesSetOrder(int iItem, int iValue);

		void SeriesItemYValuesSetOrder(int iItem, int iValue);

		void SeriesItemXValuesSetDateTime(int iItem, bool bValue);

		void SeriesItemYValuesSetDateTime(int iItem, bool bValue);

		void SeriesItemXValuesSetValue(int iItem, int iIndex, double dNewValue);

		void SeriesItemYValuesSetValue(int iItem, int iIndex, double dNewValue);

		int SeriesItemGetVerticalAxis(int iItem);

		/// <summary>
		/// These two members map an integer screen coordinate to a double value for the given
		/// series item. The interface has no member for the reverse direction.
		/// </summary>
		double SeriesItemXScreenToValue(int iItem,int iValue);

		double SeriesItemYScreenToValue(int iItem, int iValue);

		void SeriesItemSetVerticalAxis(int iItem,int iValue);

		int SeriesItemGetHorizontalAxis(int iItem);

		void SeriesItemSetHorizontalAxis(int iItem, int iValue);

		void SeriesItemClear(int iItem);

		/// <summary>
		/// The Add members return an int result from the implementation. The two 3D add members
		/// below take the same parameter list but sit in separate slots.
		/// </summary>
		int SeriesItemAddXY(int iItem, double AX, double AY, String ALabel, System.Drawing.Color cValue);

		int SeriesItemAdd(int iItem, double AValue, String sALabel, System.Drawing.Color cValue);

		int SeriesItemAddNullXY(int iItem, double X, double Y, String sALabel);

		int SeriesItemGetSeriesType(int iItem);

		void SeriesItemLineSetStairs(int iItem, bool bValue);

		void SeriesItemLinePenWidth(int iItem, int iValue);

		void SeriesItemLinePointerBrushSetColor(int iItem, System.Drawing.Color cValue);

		void SeriesItemLinePointerSetVisible(int iItem, bool bValue);

		void SeriesItemLinePointerSetHorizontalSize(int iItem, int iValue);

		void SeriesItemLinePointerSetVerticalSize(int iItem, int iValue);

		void SeriesItemLinePointerSetStyle(int iSeriesItem, int nNewValue);

		void SeriesItemLinePointerSetTransparency(int iItem, int nNewValue);

		void SeriesItemPointPointerSetVisible(int iItem, bool bValue);

		void SeriesItemPointPointerSetHorizontalSize(int iItem, int iValue);

		void SeriesItemPointPointerSetVerticalSize(int iItem, int iValue);

		void SeriesItemPieSetXRadius(int iItem, int iValue);

		void SeriesItemPieSetYRadius(int iItem, int iValue);

		void SeriesItemPieSetCircled(int iItem, bool bValue);

		void SeriesItemMarksCalloutSetDistance(int iItem, int iValue);

		void SeriesItemMarksSetTransparent(int iItem, bool bNewValue);

		/// <summary>
		/// This is the only transparency setter here that takes long. A 32-bit caller value must be
		/// widened to 64 bits before an early-bound call.
		/// </summary>
		void SeriesItemMarksSetTransparency(int iItem, long nNewValue);

		void SeriesItemMarksSetStyle(int iItem, int nNewValue);

		void SeriesItemMarksSetVisible(int iItem, bool bNewValue);

		void SeriesItemMarksSetMultiline(int iItem, bool bNewValue);

		void SeriesItemSetNull(int iItem, int iValue);

		int SeriesItemGetCount(int iItem);

		/// <summary>
		/// This member is the only color setter that takes an extra Index argument. That argument
		/// lets it target a single element, whereas SeriesItemSetColor takes only the series item.
		/// </summary>
		void SeriesItemSetPointColor(int iItem, int Index, System.Drawing.Color iNewValue);

		void SeriesItemSetVerticalAxisCustom(int iItem, int nNewValue);

		void SeriesItemPoint3DPenSetVisible(int iItem, bool bValue);

		/// <summary>
		/// The AX, AY, AZ and label parameters span several source lines, but they form one
		/// ordinary signature. Their order is part of the binary contract for early-bound callers.
		/// </summary>
		int SeriesItemPoint3DAddXYZ(int iItem, double AX,
						   double AY,
						   double AZ,
						   String AXLabel,
						   System.Drawing.Color cValue);

		int SeriesItemSurface3DAddXYZ(int iItem, double AX,
						   double AY,
						   double AZ,
						   String AXLabel,
						   System.Drawing.Color cValue);
		void SeriesSetIrregularGridSurface(int iItem, bool bValue);
		void SeriesItemSurface3DColourRange(int iItem, bool bValue);
		void SetSeriesVisible(int iSeries, bool bVisible);
		void SetContourPallete(int iSeries, int iMode);
		void SwitchIsoSurfaceContour(int iMode);
		#endregion
 
		#region Tools
		/// <summary>
		/// ToolsAdd returns an int. The ToolsRectangle members identify what they act on through an
		/// int iTool parameter of the same type.
		/// </summary>
		int ToolsAdd(int iValue);

		void ToolsRectangleSetText(int iTool, string sValue);

		void ToolsRectangleSetAutoSize(int iTool, bool bValue);

		void ToolsRectangleShapeSetCustomPosition(int iTool, bool bValue);

		void ToolsRectangleShapeSetLeft(int iTool, int iValue);

		void ToolsRectangleShapeSetTop(int iTool, int iValue);

		/// <summary>
		/// The misspelled member name is what both late-bound callers and the implementing class
		/// bind to. Renaming it breaks callers that resolve members by name through IDispatch.
		/// </summary>
		void ToolsRectangleShapeSetTranparency(int iTool, int iValue);

		void ToolsRectangleShapeFontSetName(int iTool, string sValue);

		void ToolsRectangleShapeFontSetSize(int iTool, int iValue);

		void ToolsRectangleSetWidth(int iTool, int iValue);

		void ToolsRectangleSetHeight(int iTool, int iValue);
		#endregion

		#region Zoom
		void ZoomSetAnimated(bool bValue);

		void ZoomSetUpLeftZooms(bool bValue);

		void ZoomUndo();

		void ZoomPenSetColor(System.Drawing.Color cValue);
		#endregion

		#region Walls
		void WallsSetVisible(bool bValue);
		#endregion

		#region Cursor
		void CursorSetActive(bool bValue);
		void CursorSetMarker(bool bValue);
		void CursorSetCursor(bool bValue);
		/// <summary>
		/// The cursor getters return int while the cursor setters above take bool. This follows the
		/// same read-as-int, write-as-bool pattern used by the header, legend and axis flags.
		/// </summary>
		int CursorGetActive();
		int CursorGetMarker();
		int CursorGetCursor();
		#endregion

		#endregion Public Methods
	}
}
