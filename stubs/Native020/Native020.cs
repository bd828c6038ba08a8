// Stands in for the native side of 020's mixed-mode workflow library (MFC/ATL/STL types and the engine's native functions): opaque types, extern functions bound to Native020. Known Win32/CRT functions are bound to their real libraries.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass] internal unsafe struct AFX_EXCEPTION_LINK { }
[NativeCppClass] internal unsafe struct AFX_MSGMAP { }
[NativeCppClass] internal unsafe struct AssemblyList_GCHandle { }
[NativeCppClass] internal unsafe struct CBitmap { }
[NativeCppClass] internal unsafe struct CCmdTarget { }
[NativeCppClass] internal unsafe struct CDC { }
[NativeCppClass] internal unsafe struct CDataExchange { }
[NativeCppClass] internal unsafe struct CDialog { }
[NativeCppClass] internal unsafe struct CDrvGridBase { }
[NativeCppClass] internal unsafe struct CEdit { }
[NativeCppClass] internal unsafe struct CFrameWnd { }
[NativeCppClass] internal unsafe struct CGXBrush { }
[NativeCppClass] internal unsafe struct CGdiObject { }
[NativeCppClass] internal unsafe struct CMDIFrameWnd { }
[NativeCppClass] internal unsafe struct CMenu { }
[NativeCppClass] internal unsafe struct CObArray { }
[NativeCppClass] internal unsafe struct CObject { }
/// <summary>
/// MFC's CPoint derives from POINT and carries x and y, but this stub declares it with no fields.
/// </summary>
[NativeCppClass] internal unsafe struct CPoint { }
[NativeCppClass] internal unsafe struct CPrintInfo { }
[NativeCppClass] internal unsafe struct CPtrArray { }
[NativeCppClass] internal unsafe struct CRVSActionSubclass { }
[NativeCppClass] internal unsafe struct CRVSAsciiStream { }
[NativeCppClass] internal unsafe struct CRVSAssocRDOTag { }
[NativeCppClass] internal unsafe struct CRVSComposition { }
[NativeCppClass] internal unsafe struct CRVSConnectionStore { }
[NativeCppClass] internal unsafe struct CRVSDataIcon { }
[NativeCppClass] internal unsafe struct CRVSDataInstance { }
[NativeCppClass] internal unsafe struct CRVSDataObject { }
[NativeCppClass] internal unsafe struct CRVSDataSourceObject { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 736)] internal unsafe struct CRVSGraphicView { }
[NativeCppClass] internal unsafe struct CRVSIcon { }
[NativeCppClass] internal unsafe struct CRVSIconSize { }
[NativeCppClass] internal unsafe struct CRVSInitialState { }
[NativeCppClass] internal unsafe struct CRVSLibraryModule { }
[NativeCppClass] internal unsafe struct CRVSMainFrame { }
[NativeCppClass] internal unsafe struct CRVSMgdDataSource { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CRVSMgdDataSourceUnits { }
[NativeCppClass] internal unsafe struct CRVSModuleIcon { }
[NativeCppClass] internal unsafe struct CRVSModuleInstance { }
[NativeCppClass] internal unsafe struct CRVSModuleMessage { }
[NativeCppClass] internal unsafe struct CRVSOptimiserConstEqn { }
[NativeCppClass] internal unsafe struct CRVSOptimiserEntity { }
[NativeCppClass] internal unsafe struct CRVSOptimiserEqn { }
[NativeCppClass] internal unsafe struct CRVSOptimiserObjFn { }
[NativeCppClass] internal unsafe struct CRVSPublishedEquipment { }
[NativeCppClass] internal unsafe struct CRVSPublishedEquipmentVar { }
[NativeCppClass] internal unsafe struct CRVSScenario { }
[NativeCppClass] internal unsafe struct CRVSSourceSinkData { }
[NativeCppClass] internal unsafe struct CRVSVariableLinkList { }
[NativeCppClass] internal unsafe struct CRVSWrkUnits { }
[NativeCppClass] internal unsafe struct CRVSWrkVariableCurrentDate { }
[NativeCppClass] internal unsafe struct CRVSWrkVariableDate { }
[NativeCppClass] internal unsafe struct CRVSWrkVariableDynamic { }
[NativeCppClass] internal unsafe struct CRVSclAggregateCondition { }
[NativeCppClass] internal unsafe struct CRVSclAssocRDOTag { }
[NativeCppClass] internal unsafe struct CRVSclComponentNameMap { }
[NativeCppClass] internal unsafe struct CRVSclConnection { }
[NativeCppClass] internal unsafe struct CRVSclDataInstance { }
[NativeCppClass] internal unsafe struct CRVSclDataItemConnection { }
[NativeCppClass] internal unsafe struct CRVSclDataSourceObject { }
[NativeCppClass] internal unsafe struct CRVSclGraphicIconList { }
[NativeCppClass] internal unsafe struct CRVSclIconList { }
[NativeCppClass] internal unsafe struct CRVSclModuleInstance { }
[NativeCppClass] internal unsafe struct CRVSclOptimiserConstEqn { }
[NativeCppClass] internal unsafe struct CRVSclOptimiserIntegerVariable { }
[NativeCppClass] internal unsafe struct CRVSclOptimiserVariable { }
[NativeCppClass] internal unsafe struct CRVSclPublishedEquipment { }
[NativeCppClass] internal unsafe struct CRVSclPublishedEquipmentVar { }
[NativeCppClass] internal unsafe struct CRVSclPublishedVariable { }
[NativeCppClass] internal unsafe struct CRVSclRankedAction { }
[NativeCppClass] internal unsafe struct CRVSclRecord { }
[NativeCppClass] internal unsafe struct CRVSclRecordedEvent { }
[NativeCppClass] internal unsafe struct CRVSclScenario { }
[NativeCppClass] internal unsafe struct CRVSclSourceSinkData { }
[NativeCppClass] internal unsafe struct CRVSclVariableArray { }
[NativeCppClass] internal unsafe struct CRVSclWellResultFolder { }
[NativeCppClass] internal unsafe struct CRVSolveDoc { }
/// <summary>
/// MFC's CRect derives from RECT and carries its four edge coordinates, but here it is an empty
/// struct.
/// </summary>
[NativeCppClass] internal unsafe struct CRect { }
[NativeCppClass] internal unsafe struct CRuntimeClass { }
[NativeCppClass] internal unsafe struct CSingleLock { }
[NativeCppClass] internal unsafe struct CStringArray { }
[NativeCppClass] internal unsafe struct CTreeCtrl { }
[NativeCppClass] internal unsafe struct CView { }
[NativeCppClass] internal unsafe struct CWnd { }
[NativeCppClass] internal unsafe struct CWrkAddVariable { }
[NativeCppClass] internal unsafe struct CWrkAssemblyCall { }
[NativeCppClass] internal unsafe struct CWrkAssemblyItem { }
[NativeCppClass] internal unsafe struct CWrkCallBase { }
[NativeCppClass] internal unsafe struct CWrkCategoryList { }
[NativeCppClass] internal unsafe struct CWrkCidIteratorDocData { }
[NativeCppClass] internal unsafe struct CWrkCidIteratorKeyword { }
[NativeCppClass] internal unsafe struct CWrkCidIteratorParameterList { }
[NativeCppClass] internal unsafe struct CWrkCtrl { }
[NativeCppClass] internal unsafe struct CWrkCustomItem { }
[NativeCppClass] internal unsafe struct CWrkDataFlowEntity { }
[NativeCppClass] internal unsafe struct CWrkDependencyStorage { }
[NativeCppClass] internal unsafe struct CWrkDoubleVariable { }
[NativeCppClass] internal unsafe struct CWrkEditObjMethod { }
[NativeCppClass] internal unsafe struct CWrkEditOperation { }
[NativeCppClass] internal unsafe struct CWrkEditWorkflow { }
[NativeCppClass] internal unsafe struct CWrkEndPoint { }
[NativeCppClass] internal unsafe struct CWrkEnumNameAndValue { }
[NativeCppClass] internal unsafe struct CWrkFormDlg { }
[NativeCppClass] internal unsafe struct CWrkFormItem { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct CWrkGetSetManaged { }
[NativeCppClass] internal unsafe struct CWrkGetSetObject { }
[NativeCppClass] internal unsafe struct CWrkGetSetVarArray { }
[NativeCppClass] internal unsafe struct CWrkGrid { }
[NativeCppClass] internal unsafe struct CWrkIfElseIf { }
[NativeCppClass] internal unsafe struct CWrkIfThen { }
[NativeCppClass] internal unsafe struct CWrkImmediateEdit { }
[NativeCppClass] internal unsafe struct CWrkInputsGrid { }
[NativeCppClass] internal unsafe struct CWrkIntVariable { }
[NativeCppClass] internal unsafe struct CWrkIterator { }
[NativeCppClass] internal unsafe struct CWrkIteratorDlg { }
[NativeCppClass] internal unsafe struct CWrkIteratorVar { }
[NativeCppClass] internal unsafe struct CWrkLoggingData { }
[NativeCppClass] internal unsafe struct CWrkLoggingDataSources { }
[NativeCppClass] internal unsafe struct CWrkLogicalCondition { }
[NativeCppClass] internal unsafe struct CWrkLoop { }
[NativeCppClass] internal unsafe struct CWrkLoopDlg { }
[NativeCppClass] internal unsafe struct CWrkManagedEnumVariable { }
[NativeCppClass] internal unsafe struct CWrkObjMethodCall { }
[NativeCppClass] internal unsafe struct CWrkOperationBrowser { }
[NativeCppClass] internal unsafe struct CWrkOperationListDlg { }
[NativeCppClass] internal unsafe struct CWrkParameter { }
[NativeCppClass] internal unsafe struct CWrkPropertiesDescription { }
[NativeCppClass] internal unsafe struct CWrkRect { }
[NativeCppClass] internal unsafe struct CWrkResizableDlg { }
[NativeCppClass] internal unsafe struct CWrkStartPoint { }
[NativeCppClass] internal unsafe struct CWrkStaticObjectVariable { }
[NativeCppClass] internal unsafe struct CWrkStaticVariable { }
[NativeCppClass] internal unsafe struct CWrkStream { }
[NativeCppClass] internal unsafe struct CWrkStringArray { }
[NativeCppClass] internal unsafe struct CWrkStringVariable { }
[NativeCppClass] internal unsafe struct CWrkSubFlowsheet { }
[NativeCppClass] internal unsafe struct CWrkSubVarObject { }
[NativeCppClass] internal unsafe struct CWrkSubVars { }
[NativeCppClass] internal unsafe struct CWrkSwitchCondition { }
[NativeCppClass] internal unsafe struct CWrkToolBar { }
[NativeCppClass] internal unsafe struct CWrkTypeMap { }
[NativeCppClass] internal unsafe struct CWrkUnits { }
[NativeCppClass] public unsafe struct CWrkVarProperties { }
[NativeCppClass] internal unsafe struct CWrkVariable { }
[NativeCppClass] internal unsafe struct CWrkVariableAssignment { }
[NativeCppClass] internal unsafe struct CWrkVariableDlg { }
[NativeCppClass] internal unsafe struct CWrkVariableGrid { }
[NativeCppClass] internal unsafe struct CWrkWatch { }
[NativeCppClass] internal unsafe struct CWrkWorkflowCall { }
[NativeCppClass] internal unsafe struct CWrkclAssemblyBase { }
[NativeCppClass] internal unsafe struct CWrkclDefaultAssembly { }
[NativeCppClass] internal unsafe struct CodeDefinition_GCHandle { }
internal enum ContextChange { StorageItemRemoved }
[NativeCppClass] internal unsafe struct CustomItemDelegate_GCHandle { }
[NativeCppClass] internal unsafe struct GCHandle_params { }
[NativeCppClass] internal unsafe struct HBITMAP__ { }
[NativeCppClass] internal unsafe struct HWND__ { }
[NativeCppClass] internal unsafe struct MethodInfo_GCHandle { }
[NativeCppClass] internal unsafe struct SupportedDataTypesArray_GCHandle { }
[NativeCppClass] internal unsafe struct Type_GCHandle { }
[NativeCppClass] internal unsafe struct UserTemplate_GCHandle { }
[NativeCppClass] internal unsafe struct VarTypeAssembly_GCHandle { }
[NativeCppClass] internal unsafe struct VarTypeCustom_GCHandle { }
[NativeCppClass] internal unsafe struct VectorOfCWrkOperationSelects { }
[NativeCppClass] internal unsafe struct VectorOfCWrkReportItemArrayPTR { }
[NativeCppClass] internal unsafe struct VectorOfIslands { }
[NativeCppClass] internal unsafe struct VectorOfIteratorItems { }
[NativeCppClass] internal unsafe struct VectorOfLoopItems { }
[NativeCppClass] internal unsafe struct VectorOfModItems { }
[NativeCppClass] internal unsafe struct VectorOfWatchItems { }
[NativeCppClass] internal unsafe struct VectorOfWorkflowItems { }
[NativeCppClass] internal unsafe struct WrkWorkflowEntity_GCHandle { }
[NativeCppClass] internal unsafe struct WrkWorkflowList_GCHandle { }
[NativeCppClass] internal unsafe struct WrkWorkflow_GCHandle { }
[NativeCppClass] internal unsafe struct cf { }
[NativeCppClass] internal unsafe struct cg { }
[NativeCppClass] internal unsafe struct ci { }
[NativeCppClass] internal unsafe struct cj { }
[NativeCppClass] internal unsafe struct cm { }
[NativeCppClass] internal unsafe struct cn { }
[NativeCppClass] internal unsafe struct co { }
[NativeCppClass] internal unsafe struct cp { }
[NativeCppClass] internal unsafe struct ct { }
[NativeCppClass] internal unsafe struct cu { }
[NativeCppClass] internal unsafe struct cw { }
[NativeCppClass] internal unsafe struct cz { }
[NativeCppClass] internal unsafe struct da { }
[NativeCppClass] internal unsafe struct db { }
[NativeCppClass] internal unsafe struct dd { }
[NativeCppClass] internal unsafe struct de { }
[NativeCppClass] internal unsafe struct df { }
[NativeCppClass] internal unsafe struct dj { }
[NativeCppClass] internal unsafe struct dq { }
[NativeCppClass] internal unsafe struct dr { }
[NativeCppClass] internal unsafe struct dw { }
[NativeCppClass] internal unsafe struct ec { }
[NativeCppClass] internal unsafe struct ed { }
[NativeCppClass] internal unsafe struct ee { }
[NativeCppClass] internal unsafe struct ef { }
[NativeCppClass] internal unsafe struct eg { }
[NativeCppClass] internal unsafe struct ek { }
internal enum enuCallType { wrkCallDLL, wrkCallObjectMethod, wrkCallWorkflow }
internal enum enuDataObjType { Generic, DataInstance, AssocRDOTag, ModuleInstance }
[NativeCppClass] internal unsafe struct enuInitialisationCall { }
internal enum enuObjID { StartPoint, EndPoint, VariableAssignment, LogicalCondition, Loop, IfThen, IfElseIf, SwitchCondition, SubFlowsheet, AssemblyItem, CustomItem, Iterator, FormItem }
internal enum enuObjType { Terminal, Condition, Loop, Branch, SubFlowsheet, AssemblyItem, CustomItem, Iterator, FormItem }
internal enum enuPaletteSelect {  }
[NativeCppClass] internal unsafe struct eo { }
[NativeCppClass] internal unsafe struct eq { }
[NativeCppClass] internal unsafe struct er { }
[NativeCppClass] internal unsafe struct es { }
[NativeCppClass] internal unsafe struct eu { }
[NativeCppClass] internal unsafe struct ev { }
[NativeCppClass] internal unsafe struct ex { }
[NativeCppClass] internal unsafe struct ez { }
[NativeCppClass] internal unsafe struct fa { }
[NativeCppClass] internal unsafe struct fh { }
[NativeCppClass] internal unsafe struct fi { }
[NativeCppClass] internal unsafe struct fj { }
[NativeCppClass] internal unsafe struct fl { }
[NativeCppClass] internal unsafe struct ft { }
[NativeCppClass] internal unsafe struct ga { }
[NativeCppClass] internal unsafe struct ge { }
[NativeCppClass] internal unsafe struct gk { }
[NativeCppClass] internal unsafe struct gp { }
[NativeCppClass] internal unsafe struct gy { }
[NativeCppClass] internal unsafe struct gz { }
[NativeCppClass] internal unsafe struct ha { }
[NativeCppClass] internal unsafe struct hb { }
[NativeCppClass] internal unsafe struct hc { }
[NativeCppClass] internal unsafe struct hg { }
[NativeCppClass] internal unsafe struct hh { }
[NativeCppClass] internal unsafe struct hi { }
[NativeCppClass] internal unsafe struct hj { }
[NativeCppClass] internal unsafe struct hk { }
[NativeCppClass] internal unsafe struct hl { }
[NativeCppClass] internal unsafe struct hm { }
[NativeCppClass] internal unsafe struct hn { }
[NativeCppClass] internal unsafe struct ho { }
[NativeCppClass] internal unsafe struct hp { }
[NativeCppClass] internal unsafe struct hs { }
[NativeCppClass] internal unsafe struct ht { }
[NativeCppClass] internal unsafe struct hu { }
[NativeCppClass] internal unsafe struct hv { }
[NativeCppClass] internal unsafe struct hy { }
[NativeCppClass] internal unsafe struct hz { }
[NativeCppClass] internal unsafe struct ik { }
[NativeCppClass] internal unsafe struct il { }
[NativeCppClass] internal unsafe struct oi { }
[NativeCppClass] internal unsafe struct oj { }
[NativeCppClass] internal unsafe struct pc { }
[NativeCppClass] internal unsafe struct pd { }
[NativeCppClass] internal unsafe struct pe { }
[NativeCppClass] internal unsafe struct pf { }
[NativeCppClass] internal unsafe struct pg { }
[NativeCppClass] internal unsafe struct ps { }
[NativeCppClass] internal unsafe struct pu { }
[NativeCppClass] internal unsafe struct pv { }
[NativeCppClass] internal unsafe struct pw { }
[NativeCppClass] internal unsafe struct px { }
[NativeCppClass] internal unsafe struct py { }
[NativeCppClass] internal unsafe struct qa { }
[NativeCppClass] internal unsafe struct qb { }
[NativeCppClass] internal unsafe struct qc { }
[NativeCppClass] internal unsafe struct qd { }
[NativeCppClass] internal unsafe struct qi { }
[NativeCppClass] internal unsafe struct qj { }
[NativeCppClass] internal unsafe struct qk { }
[NativeCppClass] internal unsafe struct ql { }
[NativeCppClass] internal unsafe struct qo { }
[NativeCppClass] internal unsafe struct qy { }
[NativeCppClass] internal unsafe struct rr { }
[NativeCppClass] internal unsafe struct sc { }
[NativeCppClass] internal unsafe struct se { }
[NativeCppClass] internal unsafe struct sf { }
[NativeCppClass] internal unsafe struct sh { }
[NativeCppClass] internal unsafe struct si { }
[NativeCppClass] internal unsafe struct sj { }
[NativeCppClass] internal unsafe struct sk { }
[NativeCppClass] internal unsafe struct sp { }
[NativeCppClass] internal unsafe struct sq { }
[NativeCppClass] internal unsafe struct sr { }
[NativeCppClass] internal unsafe struct tCollection { }
[NativeCppClass] internal unsafe struct tDoubleBag { }
[NativeCppClass] internal unsafe struct tFile { }
[NativeCppClass] internal unsafe struct tObject { }
[NativeCppClass] internal unsafe struct tObjectCollection { }
[NativeCppClass] internal unsafe struct tPXDataServer { }
[NativeCppClass] internal unsafe struct tPXServerDataValidation { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 904)] internal unsafe struct tPXUnitsDefinition { }
/// <summary>
/// Win32's COMPAREITEMSTRUCT carries the control type, control id, window handle, two item ids with
/// their item data, and a locale id, but none of these exist in this empty struct.
/// </summary>
[NativeCppClass] internal unsafe struct tagCOMPAREITEMSTRUCT { }
/// <summary>
/// Win32's CREATESTRUCTA carries the creation parameters, instance, menu, parent, size, position,
/// style, name, class and extended style of a window being created, but this stub struct has no
/// fields.
/// </summary>
[NativeCppClass] internal unsafe struct tagCREATESTRUCTA { }
[NativeCppClass] internal unsafe struct tagNMHDR { }
/// <summary>
/// Win32's POINT holds two LONG coordinates, x and y, but this tagPOINT is empty, so a value passed
/// by it carries no coordinates.
/// </summary>
[NativeCppClass] internal unsafe struct tagPOINT { }
/// <summary>
/// Win32's RECT holds four LONG edges (left, top, right, bottom), 16 bytes in all, but this tagRECT
/// is empty, so the pointers that PtInRect and CWrkResizableDlg_OnSizing receive point at no edge
/// values.
/// </summary>
[NativeCppClass] internal unsafe struct tagRECT { }
[NativeCppClass] internal unsafe struct tw { }
internal enum wrkVarGroup { Dynamic, Static, wrkvarIterator }
internal enum wrkVarType { String, Object, Double, Int, wrkString }
namespace ATL
{
    /// <summary>
    /// ATL's CSimpleString holds a pointer to its character data, but this stub is an empty struct,
    /// so nothing can be read from it here.
    /// </summary>
    [NativeCppClass] internal unsafe struct CSimpleString { }
    [NativeCppClass] internal unsafe struct ay { }
    [NativeCppClass] internal unsafe struct gx { }
}
namespace msclr
{
    [NativeCppClass] internal unsafe struct CustomItemDelegate_MSclrHandle { }
    [NativeCppClass] internal unsafe struct Type_MSclrHandle { }
    [NativeCppClass] internal unsafe struct UserTemplate_MSclrHandle { }
    [NativeCppClass] internal unsafe struct WrkWorkflowEntity_MSclrHandle { }
    [NativeCppClass] internal unsafe struct dg { }
    [NativeCppClass] internal unsafe struct qe { }
    [NativeCppClass] internal unsafe struct qf { }
    [NativeCppClass] internal unsafe struct qg { }
    [NativeCppClass] internal unsafe struct qh { }
}
namespace std
{
    [NativeCppClass] internal unsafe struct au { }
    [NativeCppClass] internal unsafe struct av { }
    [NativeCppClass] internal unsafe struct ca { }
    [NativeCppClass] internal unsafe struct cb { }
    [NativeCppClass] internal unsafe struct ce { }
    [NativeCppClass] internal unsafe struct ew { }
    [NativeCppClass] internal unsafe struct gl { }
    [NativeCppClass] internal unsafe struct go { }
    [NativeCppClass] internal unsafe struct hw { }
    [NativeCppClass] internal unsafe struct hx
    {
        [NativeCppClass] internal unsafe struct _Bxty { }
    }
    [NativeCppClass] internal unsafe struct ii { }
    [NativeCppClass] internal unsafe struct pj { }
    [NativeCppClass] internal unsafe struct qt { }
    [NativeCppClass] internal unsafe struct qv { }
    [NativeCppClass] internal unsafe struct rg { }
    [NativeCppClass] internal unsafe struct rp { }
    [NativeCppClass] internal unsafe struct rq { }
    [NativeCppClass] internal unsafe struct sx { }
    [NativeCppClass] internal unsafe struct sy { }
    [NativeCppClass] internal unsafe struct ta { }
    [NativeCppClass] internal unsafe struct ue { }
    [NativeCppClass] internal unsafe struct uf { }
    [NativeCppClass] internal unsafe struct ui { }
    [NativeCppClass] internal unsafe struct uo { }
    [NativeCppClass] internal unsafe struct uq { }
    [NativeCppClass] internal unsafe struct ur { }
    [NativeCppClass] internal unsafe struct ut { }
    [NativeCppClass] internal unsafe struct uv { }
    [NativeCppClass] internal unsafe struct uw { }
    [NativeCppClass] internal unsafe struct uy { }
    [NativeCppClass] internal unsafe struct uz { }
    [NativeCppClass] internal unsafe struct vb { }
    [NativeCppClass] internal unsafe struct vc { }
    [NativeCppClass] internal unsafe struct vk { }
    [NativeCppClass] internal unsafe struct vl { }
    [NativeCppClass] internal unsafe struct vm { }
    [NativeCppClass] internal unsafe struct vn { }
    [NativeCppClass] internal unsafe struct vp { }
    [NativeCppClass] internal unsafe struct wa { }
    [NativeCppClass] internal unsafe struct wb { }
}

internal unsafe partial class Module1
{
    [DllImport("Native020", EntryPoint = "AfxFindResourceHandle")] internal static extern int AfxFindResourceHandle(long p0, long p1);
    [DllImport("Native020", EntryPoint = "AfxThrowMemoryException")] internal static extern void AfxThrowMemoryException();
    [DllImport("Native020", EntryPoint = "AfxThrowOleException")] internal static extern void AfxThrowOleException(int p0);
    [DllImport("Native020", EntryPoint = "AfxTryCleanup")] internal static extern void AfxTryCleanup();
    [DllImport("Native020", EntryPoint = "ArrangeWatchControls")] internal static extern void ArrangeWatchControls(CWrkWatch* p0);
    [DllImport("Native020", EntryPoint = "CGdiObject_Attach")] internal static extern int CGdiObject_Attach(CGdiObject* p0, void* p1);
    [DllImport("Native020", EntryPoint = "CPtrArray__RemoveAll")] internal static extern void CPtrArray__RemoveAll(CPtrArray* p0);
    [DllImport("Native020", EntryPoint = "CString__ConvertFrom")] internal static extern int CString__ConvertFrom(global::ATL.CSimpleString* p0);
    [DllImport("Native020", EntryPoint = "CWnd_UpdateDialogControls")] internal static extern void CWnd_UpdateDialogControls(CWnd* p0, CCmdTarget* p1, int p2);
    [DllImport("Native020", EntryPoint = "CWrkResizableDlg_OnSizing")] internal static extern void CWrkResizableDlg_OnSizing(CWrkResizableDlg* p0, uint p1, tagRECT* p2);
    /// <summary>
    /// Win32 EnableWindow returns a BOOL that is nonzero when the window was disabled before the
    /// call, but this declaration returns void, so that result never reaches callers.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "EnableWindow")] internal static extern void EnableWindow(HWND__* p0, int p1);
    [DllImport("Native020", EntryPoint = "GetAllShapesBoundingBox")] internal static extern CWrkRect* GetAllShapesBoundingBox(CWrkCtrl* p0);
    [DllImport("Native020", EntryPoint = "GetApp")] internal static extern int GetApp();
    [DllImport("Native020", EntryPoint = "GetBaseDialogThisClass")] internal static extern CRuntimeClass* GetBaseDialogThisClass();
    [DllImport("Native020", EntryPoint = "GetCtrlThisMessageMap")] internal static extern AFX_MSGMAP* GetCtrlThisMessageMap();
    [DllImport("Native020", EntryPoint = "GetIteratorDlgThisMessageMap")] internal static extern AFX_MSGMAP* GetIteratorDlgThisMessageMap();
    [DllImport("Native020", EntryPoint = "GetLoopDlgThisMessageMap")] internal static extern AFX_MSGMAP* GetLoopDlgThisMessageMap();
    [DllImport("Native020", EntryPoint = "GetOperationListThisMessageMap")] internal static extern AFX_MSGMAP* GetOperationListThisMessageMap();
    [DllImport("Native020", EntryPoint = "GetThisClass")] internal static extern CRuntimeClass* GetThisClass();
    [DllImport("Native020", EntryPoint = "GetToolBarThisMessageMap")] internal static extern AFX_MSGMAP* GetToolBarThisMessageMap();
    [DllImport("Native020", EntryPoint = "GetWatchThisMessageMap")] internal static extern AFX_MSGMAP* GetWatchThisMessageMap();
    [DllImport("Native020", EntryPoint = "Get_Target_Type")] internal static extern global::System.Type Get_Target_Type(Type_GCHandle* p0);
    [DllImport("Native020", EntryPoint = "Get_Target_UserTemplate")] internal static extern object Get_Target_UserTemplate(UserTemplate_GCHandle* p0);
    [DllImport("Native020", EntryPoint = "Get_Target_cCustomItemDelegatesGroup")] internal static extern object Get_Target_cCustomItemDelegatesGroup(CustomItemDelegate_GCHandle* p0);
    [DllImport("Native020", EntryPoint = "Get_Target_oWrkWorkflowEntity")] internal static extern object Get_Target_oWrkWorkflowEntity(WrkWorkflowEntity_GCHandle* p0);
    internal static global::tPXUnitsDefinition* GpNewUnits;
    [DllImport("Native020", EntryPoint = "GraphUpdateData")] internal static extern void GraphUpdateData(CWrkCtrl* p0);
    [DllImport("Native020", EntryPoint = "Graph_DblClkFlowWorkflow")] internal static extern void Graph_DblClkFlowWorkflow(CWrkCtrl* p0);
    [DllImport("user32.dll", EntryPoint = "LoadBitmapW")] internal static extern void* LoadBitmapW(int p0, long p1);
    [DllImport("Native020", EntryPoint = "LoadCodeFileInternal")] internal static extern void* LoadCodeFileInternal(global::CWrkclAssemblyBase* p0, int p1, long p2);
    [DllImport("user32.dll", EntryPoint = "LoadMenuW")] internal static extern int LoadMenuW(int p0, long p1);
    [DllImport("Native020", EntryPoint = "MFCWinHelp")] internal static extern void MFCWinHelp(CWnd* p0, uint p1, uint p2, long p3);
    [DllImport("Native020", EntryPoint = "OnObjectSelected")] internal static extern void OnObjectSelected(CWrkCtrl* p0, global::enuPaletteSelect p1, bool p2);
    [DllImport("Native020", EntryPoint = "OnOperationlistdlgClose")] internal static extern void OnOperationlistdlgClose(CWrkOperationListDlg* p0);
    [DllImport("Native020", EntryPoint = "OnOperationlistdlgCopy")] internal static extern int OnOperationlistdlgCopy(CWrkOperationListDlg* p0);
    [DllImport("Native020", EntryPoint = "OnRButtonDown")] internal static extern void OnRButtonDown(CWrkCtrl* p0);
    [DllImport("user32.dll", EntryPoint = "PostQuitMessage")] internal static extern void PostQuitMessage(int p0);
    /// <summary>
    /// Win32 PtInRect returns nonzero when the point lies inside the rectangle, counting the left
    /// and top edges but not the right and bottom ones. With the empty tagPOINT and tagRECT of this
    /// stub, no coordinates are passed in.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PtInRect")] internal static extern int PtInRect(tagRECT* p0, global::tagPOINT p1);
    [DllImport("Native020", EntryPoint = "RefreshWatch")] internal static extern void RefreshWatch(CWrkWatch* p0);
    [DllImport("Native020", EntryPoint = "ResetScrollRangeFromRect")] internal static extern void ResetScrollRangeFromRect(CWrkCtrl* p0);
    [DllImport("Native020", EntryPoint = "SetDeviceScroll")] internal static extern void SetDeviceScroll(CWrkCtrl* p0, CWrkRect* p1);
    [DllImport("Native020", EntryPoint = "SetWatchEnabled")] internal static extern void SetWatchEnabled(CWrkWatch* p0, bool p1);
    [DllImport("Native020", EntryPoint = "Set_Target_Type")] internal static extern void Set_Target_Type(Type_GCHandle* p0, global::System.Type p1);
    [DllImport("Native020", EntryPoint = "Set_Target_oWrkCidIteratorDocDataDimGroup")] internal static extern void Set_Target_oWrkCidIteratorDocDataDimGroup(CWrkCidIteratorDocData* p0, int p1);
    [DllImport("Native020", EntryPoint = "Set_Target_oWrkCidIteratorKeywordDimGroup")] internal static extern void Set_Target_oWrkCidIteratorKeywordDimGroup(CWrkCidIteratorKeyword* p0, int p1);
    [DllImport("Native020", EntryPoint = "Set_Target_oWrkCidIteratorParameterListDimGroup")] internal static extern void Set_Target_oWrkCidIteratorParameterListDimGroup(CWrkCidIteratorParameterList* p0, int p1);
    [DllImport("Native020", EntryPoint = "___CxxCallUnwindDelDtor")] internal static extern void ___CxxCallUnwindDelDtor(delegate*<void*, void> p0, CRVSGraphicView* p1);
    [DllImport("Native020", EntryPoint = "_atexit_m")] internal static extern void _atexit_m(delegate*<void> p0);
    [DllImport("Native020", EntryPoint = "bool__LoadCodeFile")] internal static extern int bool__LoadCodeFile(CWrkclDefaultAssembly* p0, global::ATL.NativeCString* p1, bool p2, global::ATL.NativeCString* p3);
    internal static CRVSMgdDataSourceUnits* chq;
    internal static void* dbb;
    [DllImport("Native020", EntryPoint = "delete")] internal static extern void delete(void* p0);
    [DllImport("Native020", EntryPoint = "delete")] internal static extern void delete(CWrkGetSetManaged* p0, ulong p1);
    [DllImport("Native020", EntryPoint = "delete")] internal static extern void delete(CWrkSubVarObject* p0, ulong p1);
    [DllImport("Native020", EntryPoint = "delete")] internal static extern void delete(CWrkParameter* p0, ulong p1);
    [DllImport("Native020", EntryPoint = "delete")] internal static extern void delete(void* p0, ulong p1);
    internal static bool gbd;
    internal static bool irb;
    [DllImport("Native020", EntryPoint = "isx")] internal static extern void isx();
    [DllImport("Native020", EntryPoint = "itn")] internal static extern void itn(long p0, ulong p1, ulong p2);
    [DllImport("Native020", EntryPoint = "iuj")] internal static extern void iuj(CWrkDataFlowEntity* p0);
    [DllImport("Native020", EntryPoint = "ixk")] internal static extern void ixk(cn* p0);
    [DllImport("Native020", EntryPoint = "iyz")] internal static extern AFX_MSGMAP* iyz();
    [DllImport("Native020", EntryPoint = "izl")] internal static extern void izl(CRVSDataIcon* p0);
    [DllImport("Native020", EntryPoint = "jcp")] internal static extern void jcp(global::std.go* p0);
    [DllImport("Native020", EntryPoint = "jcw")] internal static extern void jcw(global::std.ce* p0, global::std.ce* p1, ulong p2, ulong p3);
    [DllImport("Native020", EntryPoint = "jdb")] internal static extern void jdb(global::std.ii* p0);
    [DllImport("Native020", EntryPoint = "jdg")] internal static extern void jdg(ik* p0);
    [DllImport("Native020", EntryPoint = "jdh")] internal static extern void jdh(il* p0);
    [DllImport("Native020", EntryPoint = "jdu")] internal static extern void jdu(cj* p0);
    [DllImport("Native020", EntryPoint = "jeb")] internal static extern void jeb(cu* p0);
    [DllImport("Native020", EntryPoint = "jft")] internal static extern void jft(CRVSclDataInstance* p0, global::CWrkDataFlow* p1, CRVSclModuleInstance* p2);
    [DllImport("Native020", EntryPoint = "jgq")] internal static extern void jgq(ek* p0);
    [DllImport("Native020", EntryPoint = "jlk")] internal static extern void jlk(ev* p0);
    [DllImport("Native020", EntryPoint = "jnb")] internal static extern void jnb(global::std.ew* p0);
    [DllImport("Native020", EntryPoint = "jpa")] internal static extern AFX_MSGMAP* jpa();
    [DllImport("Native020", EntryPoint = "jpb")] internal static extern CRVSGraphicView* jpb(CRVSGraphicView* p0);
    [DllImport("Native020", EntryPoint = "jsj")] internal static extern void jsj(CRVSGraphicView* p0, bool p1);
    [DllImport("Native020", EntryPoint = "jte")] internal static extern AFX_MSGMAP* jte();
    [DllImport("Native020", EntryPoint = "juw")] internal static extern CWrkGetSetManaged* juw(CWrkGetSetManaged* p0);
    [DllImport("Native020", EntryPoint = "jxf")] internal static extern void jxf(CWrkSubVarObject* p0);
    [DllImport("Native020", EntryPoint = "jyp")] internal static extern void jyp(global::std.go* p0, global::ATL.ay* p1);
    [DllImport("Native020", EntryPoint = "jyv")] internal static extern void jyv(CWrkParameter* p0);
    [DllImport("Native020", EntryPoint = "jyx")] internal static extern int jyx(gk* p0, CWrkSubVarObject* p1);
    [DllImport("Native020", EntryPoint = "kah")] internal static extern AFX_MSGMAP* kah();
    [DllImport("Native020", EntryPoint = "kba")] internal static extern void kba(dr* p0);
    [DllImport("Native020", EntryPoint = "kbc")] internal static extern void kbc(eo* p0);
    [DllImport("Native020", EntryPoint = "kbe")] internal static extern void kbe(er* p0);
    [DllImport("Native020", EntryPoint = "kcd")] internal static extern void kcd(CRVSOptimiserEqn* p0);
    [DllImport("Native020", EntryPoint = "kcs")] internal static extern void kcs(CRVSPublishedEquipmentVar* p0, CRVSPublishedEquipmentVar* p1);
    [DllImport("Native020", EntryPoint = "kdf")] internal static extern void kdf(CRVSPublishedEquipment* p0, CRVSPublishedEquipment* p1);
    [DllImport("Native020", EntryPoint = "khz")] internal static extern void khz(CRVSAssocRDOTag* p0, CRVSAssocRDOTag* p1);
    [DllImport("Native020", EntryPoint = "kik")] internal static extern CRVSAssocRDOTag* kik(CRVSSourceSinkData* p0, global::ATL.ay* p1);
    [DllImport("Native020", EntryPoint = "kil")] internal static extern CRVSAssocRDOTag* kil(CRVSSourceSinkData* p0, global::ATL.ay* p1);
    [DllImport("Native020", EntryPoint = "kkk")] internal static extern void kkk(eq* p0);
    [DllImport("Native020", EntryPoint = "kkm")] internal static extern void kkm(eu* p0);
    [DllImport("Native020", EntryPoint = "kld")] internal static extern void kld(ez* p0);
    [DllImport("Native020", EntryPoint = "klt")] internal static extern void klt(fa* p0);
    [DllImport("Native020", EntryPoint = "klu")] internal static extern void klu(fh* p0);
    [DllImport("Native020", EntryPoint = "klw")] internal static extern void klw(fi* p0);
    [DllImport("Native020", EntryPoint = "kly")] internal static extern void kly(fj* p0);
    [DllImport("Native020", EntryPoint = "kmb")] internal static extern void kmb(fl* p0);
    [DllImport("Native020", EntryPoint = "kok")] internal static extern void kok(void* p0, global::ContextChange p1);
    [DllImport("Native020", EntryPoint = "koy")] internal static extern void koy(CWrkVariable* p0);
    [DllImport("Native020", EntryPoint = "kpk")] internal static extern void kpk(cp* p0);
    [DllImport("Native020", EntryPoint = "kry")] internal static extern void kry(dw* p0);
    [DllImport("Native020", EntryPoint = "kse")] internal static extern void kse(ec* p0);
    [DllImport("Native020", EntryPoint = "ksf")] internal static extern void ksf(ed* p0);
    [DllImport("Native020", EntryPoint = "ksg")] internal static extern void ksg(ee* p0);
    [DllImport("Native020", EntryPoint = "ksh")] internal static extern void ksh(ef* p0);
    [DllImport("Native020", EntryPoint = "ksj")] internal static extern void ksj(eg* p0);
    [DllImport("Native020", EntryPoint = "kxg")] internal static extern void kxg();
    [DllImport("Native020", EntryPoint = "kxt")] internal static extern void kxt(global::msclr.dg* p0);
    [DllImport("Native020", EntryPoint = "kxy")] internal static extern int kxy(CWrkStringArray* p0, global::ATL.ay* p1);
    [DllImport("Native020", EntryPoint = "laq")] internal static extern void laq(global::CWrkDataFlow* p0, CWrkclDefaultAssembly* p1);
    [DllImport("Native020", EntryPoint = "lbp")] internal static extern void lbp(global::CWrkDataFlow* p0, CTreeCtrl* p1, void* p2);
    [DllImport("Native020", EntryPoint = "ljk")] internal static extern global::CWrkLoggingData* ljk(global::ft* p0, int p1, void* p2);
    [DllImport("Native020", EntryPoint = "ljl")] internal static extern void ljl(ft* p0, CWrkLoggingData* p1, bool p2);
    [DllImport("Native020", EntryPoint = "lmk")] internal static extern void lmk(global::std.rq* p0);
    [DllImport("Native020", EntryPoint = "lnb")] internal static extern void lnb(global::ATL.ay* p0, global::ATL.ay* p1);
    [DllImport("Native020", EntryPoint = "lno")] internal static extern int lno(CWrkStringArray* p0, global::ATL.ay* p1);
    [DllImport("Native020", EntryPoint = "lpr")] internal static extern int lpr(global::ATL.ay* p0, oi* p1, global::ATL.ay* p2);
    [DllImport("Native020", EntryPoint = "lqj")] internal static extern void lqj(sp* p0);
    [DllImport("Native020", EntryPoint = "lqu")] internal static extern void lqu(sq* p0);
    [DllImport("Native020", EntryPoint = "lrf")] internal static extern void lrf(sr* p0);
    [DllImport("Native020", EntryPoint = "mtu")] internal static extern void mtu(CWrkWatch* p0);
    [DllImport("Native020", EntryPoint = "mtz")] internal static extern AFX_MSGMAP* mtz();
    [DllImport("Native020", EntryPoint = "muv")] internal static extern bool muv(CWrkPropertiesDescription* p0, CWrkPropertiesDescription* p1);
    [DllImport("Native020", EntryPoint = "mvx")] internal static extern AFX_MSGMAP* mvx();
    [DllImport("Native020", EntryPoint = "mzv")] internal static extern void mzv(global::std.sx* p0);
    [DllImport("Native020", EntryPoint = "naa")] internal static extern void naa(global::std.sy* p0);
    [DllImport("Native020", EntryPoint = "nac")] internal static extern void nac(global::std.ta* p0);
    [DllImport("Native020", EntryPoint = "ndz")] internal static extern void ndz(CWrkPropertiesDescription* p0, CWrkPropertiesDescription* p1);
    [DllImport("Native020", EntryPoint = "neq")] internal static extern AFX_MSGMAP* neq();
    [DllImport("Native020", EntryPoint = "net")] internal static extern void net(CWrkVariableDlg* p0);
    [DllImport("Native020", EntryPoint = "new")] internal static extern void* @new(ulong p0);
    [DllImport("Native020", EntryPoint = "ngd")] internal static extern void ngd(global::std.wb* p0);
    [DllImport("Native020", EntryPoint = "ngt")] internal static extern AFX_MSGMAP* ngt();
    [DllImport("Native020", EntryPoint = "nhz")] internal static extern void nhz(CWrkVariableGrid* p0);
    [DllImport("Native020", EntryPoint = "niq")] internal static extern AFX_MSGMAP* niq();
    [DllImport("Native020", EntryPoint = "nkq")] internal static extern AFX_MSGMAP* nkq();
    [DllImport("Native020", EntryPoint = "nlr")] internal static extern AFX_MSGMAP* nlr();
    [DllImport("Native020", EntryPoint = "nmu")] internal static extern AFX_MSGMAP* nmu();
    [DllImport("Native020", EntryPoint = "npr")] internal static extern void npr(global::ATL.NativeCString* p0, sbyte* p1);
    [DllImport("Native020", EntryPoint = "nps")] internal static extern void nps(global::ATL.NativeCString* p0);
    [DllImport("Native020", EntryPoint = "nps")] internal static extern void nps(global::ATL.ay* p0);
    [DllImport("Native020", EntryPoint = "npt")] internal static extern void npt(global::ATL.NativeCString* p0, global::ATL.NativeCString* p1);
    [DllImport("Native020", EntryPoint = "npx")] internal static extern int npx(long p0);
    [DllImport("Native020", EntryPoint = "npx")] internal static extern int npx(global::ATL.gx* p0);
    [DllImport("Native020", EntryPoint = "nqo")] internal static extern int nqo(tObjectCollection* p0, tObjectCollection* p1);
    [DllImport("Native020", EntryPoint = "nqp")] internal static extern void nqp(tObjectCollection* p0, tObjectCollection* p1);
    [DllImport("Native020", EntryPoint = "nqq")] internal static extern void* nqq(tObjectCollection* p0, sbyte* p1, tPXDataServer* p2);
    [DllImport("Native020", EntryPoint = "nqx")] internal static extern int nqx(tCollection* p0, CRVSModuleMessage* p1);
    [DllImport("Native020", EntryPoint = "nqx")] internal static extern int nqx(tCollection* p0, CRVSLibraryModule* p1);
    [DllImport("Native020", EntryPoint = "nqx")] internal static extern int nqx(tCollection* p0, void* p1);
    [DllImport("Native020", EntryPoint = "nqy")] internal static extern void nqy(tCollection* p0, int p1, CRVSModuleMessage* p2);
    [DllImport("Native020", EntryPoint = "nqy")] internal static extern void nqy(tCollection* p0, int p1, CRVSLibraryModule* p2);
    [DllImport("Native020", EntryPoint = "nqy")] internal static extern void nqy(tCollection* p0, int p1, void* p2);
    [DllImport("Native020", EntryPoint = "nrp")] internal static extern int nrp(global::CMenu* p0, int p1);
    [DllImport("Native020", EntryPoint = "nrt")] internal static extern void nrt(tObject* p0);
    [DllImport("Native020", EntryPoint = "nry")] internal static extern void nry(CPtrArray* p0);
    [DllImport("Native020", EntryPoint = "nss")] internal static extern CRuntimeClass* nss();
    [DllImport("Native020", EntryPoint = "nsx")] internal static extern int nsx(CWnd* p0, ulong p1, long p2);
    [DllImport("Native020", EntryPoint = "nsy")] internal static extern void nsy(CWnd* p0);
    [DllImport("Native020", EntryPoint = "nti")] internal static extern void nti(global::HHNAMEDITEMINFO* p0, global::HHNAMEDITEMINFO* p1);
    [DllImport("Native020", EntryPoint = "ntj")] internal static extern void ntj(global::HHNAMEDITEMINFO* p0);
    [DllImport("Native020", EntryPoint = "ntn")] internal static extern void ntn(global::tString* p0, global::tString* p1);
    [DllImport("Native020", EntryPoint = "nto")] internal static extern void nto(global::tString* p0);
    [DllImport("Native020", EntryPoint = "ntz")] internal static extern int ntz(long p0, int p1);
    [DllImport("Native020", EntryPoint = "ntz")] internal static extern int ntz(global::ATL.ay* p0, int p1);
    [DllImport("Native020", EntryPoint = "nuh")] internal static extern int nuh(tObjectCollection* p0, tFile* p1);
    [DllImport("Native020", EntryPoint = "nui")] internal static extern int nui(tObjectCollection* p0, tPXDataServer* p1, sbyte* p2, tPXServerDataValidation* p3, bool p4);
    [DllImport("Native020", EntryPoint = "nvr")] internal static extern CBitmap* nvr(HBITMAP__* p0);
    [DllImport("Native020", EntryPoint = "nxl")] internal static extern CRuntimeClass* nxl();
    [DllImport("Native020", EntryPoint = "nxn")] internal static extern int nxn(CView* p0, CPrintInfo* p1);
    [DllImport("Native020", EntryPoint = "nxr")] internal static extern int nxr(CView* p0, tagCREATESTRUCTA* p1);
    [DllImport("Native020", EntryPoint = "nxs")] internal static extern int nxs(CView* p0, tagCREATESTRUCTA* p1);
    [DllImport("Native020", EntryPoint = "nxv")] internal static extern void nxv(CDialog* p0);
    [DllImport("Native020", EntryPoint = "nyd")] internal static extern void nyd(CObArray* p0);
    [DllImport("Native020", EntryPoint = "nyx")] internal static extern CRuntimeClass* nyx();
    [DllImport("Native020", EntryPoint = "nzc")] internal static extern void nzc(CFrameWnd* p0);
    [DllImport("Native020", EntryPoint = "nzl")] internal static extern void nzl(int p0);
    [DllImport("Native020", EntryPoint = "nzp")] internal static extern void nzp(CPtrArray* p0, int p1, long p2);
    [DllImport("Native020", EntryPoint = "nzv")] internal static extern void nzv(CSingleLock* p0);
    [DllImport("Native020", EntryPoint = "oci")] internal static extern void oci(tCollection* p0, int p1);
    [DllImport("Native020", EntryPoint = "ofi")] internal static extern void ofi(CRVSclPublishedVariable* p0, global::CWrkDataFlow* p1);
    [DllImport("Native020", EntryPoint = "ofx")] internal static extern void ofx(global::CWrkDataFlow* p0, CRVSclPublishedVariable* p1, CRVSclVariableArray* p2);
    [DllImport("Native020", EntryPoint = "ogc")] internal static extern void ogc(CRVSclVariableArray* p0, CRVSclPublishedVariable* p1, global::CWrkDataFlow* p2);
    [DllImport("Native020", EntryPoint = "ogs")] internal static extern void ogs(void* p0);
    [DllImport("Native020", EntryPoint = "ogy")] internal static extern int ogy(void* p0, double p1, double* p2, int p3, int p4, int p5, int p6);
    [DllImport("Native020", EntryPoint = "ogz")] internal static extern int ogz(void* p0, double p1, double* p2, int p3, int p4, int p5, int p6);
    [DllImport("Native020", EntryPoint = "ohc")] internal static extern int ohc(void* p0, int p1, double p2, double p3, int p4, int p5);
    [DllImport("Native020", EntryPoint = "ohd")] internal static extern int ohd(void* p0, int p1, double* p2, double* p3, int p4, int p5);
    [DllImport("Native020", EntryPoint = "ohe")] internal static extern int ohe(void* p0, int p1, int p2, int p3, int p4, int p5);
    [DllImport("Native020", EntryPoint = "ohf")] internal static extern int ohf(void* p0, int p1, int* p2, int p3, int p4, int p5);
    [DllImport("Native020", EntryPoint = "ohi")] internal static extern int ohi(void* p0, int p1, sbyte* p2, int p3, int p4, int p5, int p6);
    [DllImport("Native020", EntryPoint = "ooi")] internal static extern CRuntimeClass* ooi();
    [DllImport("Native020", EntryPoint = "opk")] internal static extern CRuntimeClass* opk();
    [DllImport("Native020", EntryPoint = "opl")] internal static extern void opl(CEdit* p0);
    [DllImport("Native020", EntryPoint = "opo")] internal static extern CRuntimeClass* opo();
    [DllImport("Native020", EntryPoint = "orb")] internal static extern void orb(CWnd* p0);
    [DllImport("Native020", EntryPoint = "orj")] internal static extern void orj(CDrvGridBase* p0);
    [DllImport("Native020", EntryPoint = "osi")] internal static extern CRuntimeClass* osi();
}
