// Stands in for the native side of 024's mixed-mode workflow library (MFC/ATL/STL types and the engine's native functions): opaque types, extern functions bound to Native024. Known Win32/CRT functions are bound to their real libraries.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PxVisualWorkflowTypes { }
[NativeCppClass] internal unsafe struct AFX_EXCEPTION_LINK { }
[NativeCppClass] internal unsafe struct AFX_MSGMAP { }
[NativeCppClass] internal unsafe struct BrowsingAllocator { }
[NativeCppClass] internal unsafe struct BrowsingAllocatorAlt { }
[NativeCppClass] internal unsafe struct BrowsingAllocatorPtr { }
[NativeCppClass] internal unsafe struct BrowsingAllocatorRef { }
[NativeCppClass] internal unsafe struct BrowsingIteratorBase { }
[NativeCppClass] internal unsafe struct BrowsingIteratorStride { }
[NativeCppClass] internal unsafe struct BrowsingNode { }
[NativeCppClass] internal unsafe struct BrowsingNodeAllocator { }
[NativeCppClass] internal unsafe struct CArchive { }
[NativeCppClass] internal unsafe struct CBitmap { }
[NativeCppClass] internal unsafe struct CBrush { }
[NativeCppClass] internal unsafe struct CCmdTarget { }
[NativeCppClass] internal unsafe struct CDC { }
[NativeCppClass] internal unsafe struct CDataExchange { }
[NativeCppClass] internal unsafe struct CDialog { }
[NativeCppClass] internal unsafe struct CDrvGridBase { }
[NativeCppClass] internal unsafe struct CDumpContext { }
[NativeCppClass] internal unsafe struct CEdit { }
[NativeCppClass] internal unsafe struct CExtDataServerObject { }
[NativeCppClass] internal unsafe struct CExtFileIOString { }
[NativeCppClass] internal unsafe struct CFile { }
[NativeCppClass] internal unsafe struct CFont { }
[NativeCppClass] internal unsafe struct CGXBrush { }
[NativeCppClass] internal unsafe struct CGXRange { }
[NativeCppClass] internal unsafe struct CGXStyle
{
    [NativeCppClass] internal unsafe struct STYLEBITS { }
}
[NativeCppClass] internal unsafe struct CGdiObject { }
[NativeCppClass] internal unsafe struct CListCtrl { }
[NativeCppClass] internal unsafe struct CMapStringToString { }
[NativeCppClass] internal unsafe struct CMenu { }
[NativeCppClass] internal unsafe struct CObject { }
/// <summary>
/// MFC CPoint adds no fields to Win32 POINT, so it is two 32-bit LONGs, 8 bytes. This empty stub is
/// 1 byte in C#, so sizes and pointer arithmetic on CPoint differ from MFC.
/// </summary>
[NativeCppClass] internal unsafe struct CPoint { }
[NativeCppClass] internal unsafe struct CPtrArray { }
/// <summary>
/// MFC CRect adds no fields to Win32 RECT, so it holds four 32-bit LONGs, 16 bytes. This empty stub
/// is 1 byte in C#.
/// </summary>
[NativeCppClass] internal unsafe struct CRect { }
[NativeCppClass] internal unsafe struct CRuntimeClass { }
[NativeCppClass] internal unsafe struct CSingleLock { }
[NativeCppClass] internal unsafe struct CStringArray { }
[NativeCppClass] internal unsafe struct CSyncObject { }
[NativeCppClass] internal unsafe struct CToolBar { }
[NativeCppClass] internal unsafe struct CToolBarCtrl { }
[NativeCppClass] internal unsafe struct CTreeCtrl { }
[NativeCppClass] internal unsafe struct CUIntArray { }
[NativeCppClass] internal unsafe struct CUtlStringStream { }
[NativeCppClass] internal unsafe struct CWinApp { }
[NativeCppClass] internal unsafe struct CWnd { }
[NativeCppClass] internal unsafe struct CWrkAddVariable { }
[NativeCppClass] internal unsafe struct CWrkAnnotation { }
[NativeCppClass] internal unsafe struct CWrkAssemblyCall { }
[NativeCppClass] internal unsafe struct CWrkAssemblyItem { }
[NativeCppClass] internal unsafe struct CWrkBrowsingNode { }
[NativeCppClass] internal unsafe struct CWrkCallBase { }
[NativeCppClass] internal unsafe struct CWrkCategoryList { }
[NativeCppClass] internal unsafe struct CWrkCmd { }
[NativeCppClass] internal unsafe struct CWrkCmdCollection { }
[NativeCppClass] internal unsafe struct CWrkCollectionObject { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 40)] internal unsafe struct CWrkComboBoxTreeFolder { }
[NativeCppClass] internal unsafe struct CWrkCommandDefCollection { }
[NativeCppClass] internal unsafe struct CWrkConditionCollectionSet { }
[NativeCppClass] internal unsafe struct CWrkContextInformation { }
[NativeCppClass] internal unsafe struct CWrkCtrlAnnotation { }
[NativeCppClass] internal unsafe struct CWrkCtrlAnnotationLine { }
[NativeCppClass] internal unsafe struct CWrkCtrlAnnotationRectangle { }
[NativeCppClass] internal unsafe struct CWrkCtrlAnnotationTextBox { }
[NativeCppClass] internal unsafe struct CWrkCustomItem { }
[NativeCppClass] public unsafe struct CWrkDataFlow { }
[NativeCppClass] internal unsafe struct CWrkDataFlowEntity { }
[NativeCppClass] internal unsafe struct CWrkDependencyStorage { }
[NativeCppClass] internal unsafe struct CWrkDoubleVariable { }
[NativeCppClass] internal unsafe struct CWrkEditObjMethod { }
[NativeCppClass] internal unsafe struct CWrkEditOperation { }
[NativeCppClass] internal unsafe struct CWrkEditWorkflow { }
[NativeCppClass] internal unsafe struct CWrkElementDlg { }
[NativeCppClass] internal unsafe struct CWrkEndPoint { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct CWrkEnumNameAndValue { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 80)] internal unsafe struct CWrkEnumType { }
[NativeCppClass] internal unsafe struct CWrkFormDlg { }
[NativeCppClass] internal unsafe struct CWrkFormItem { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 40)] internal unsafe struct CWrkFormLoader { }
[NativeCppClass] internal unsafe struct CWrkFormLoaderGetSet { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct CWrkGetSetManaged { }
[NativeCppClass] internal unsafe struct CWrkGetSetObject { }
[NativeCppClass] internal unsafe struct CWrkGetTypeBaseClass { }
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
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 168)] internal unsafe struct CWrkManagedType { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CWrkManagedWorkflows { }
[NativeCppClass] internal unsafe struct CWrkObjMethodCall { }
[NativeCppClass] internal unsafe struct CWrkOperationBrowser { }
[NativeCppClass] internal unsafe struct CWrkOperationListDlg { }
[NativeCppClass] internal unsafe struct CWrkOperations { }
[NativeCppClass] internal unsafe struct CWrkParameterList { }
[NativeCppClass] internal unsafe struct CWrkProfileData { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct CWrkProfilerController { }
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
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 80)] internal unsafe struct CWrkSubVarObject { }
[NativeCppClass] internal unsafe struct CWrkSwitchCondition { }
[NativeCppClass] internal unsafe struct CWrkSwitchRouteCollection { }
[NativeCppClass] internal unsafe struct CWrkTagVariable { }
[NativeCppClass] internal unsafe struct CWrkToolBar { }
[NativeCppClass] internal unsafe struct CWrkTypeMap { }
[NativeCppClass] internal unsafe struct CWrkUnits { }
[NativeCppClass] internal unsafe struct CWrkVarProperties { }
[NativeCppClass] internal unsafe struct CWrkVarSet { }
[NativeCppClass] internal unsafe struct CWrkVarSetCollection { }
[NativeCppClass] internal unsafe struct CWrkVarSetCollectionSet { }
[NativeCppClass] internal unsafe struct CWrkVariable { }
[NativeCppClass] internal unsafe struct CWrkVariableAssignment { }
[NativeCppClass] public unsafe struct CWrkVariableCollection { }
[NativeCppClass] public unsafe struct CWrkVariableCollectionEncapsulated { }
[NativeCppClass] internal unsafe struct CWrkVariableDlg
{
    [NativeCppClass] internal unsafe struct CWrkVarListItem { }
}
[NativeCppClass] internal unsafe struct CWrkVariableEntityData { }
[NativeCppClass] internal unsafe struct CWrkVariableGrid { }
[NativeCppClass] internal unsafe struct CWrkVariablePairList { }
[NativeCppClass] internal unsafe struct CWrkWatch { }
[NativeCppClass] internal unsafe struct CWrkWorkflowCall { }
[NativeCppClass] internal unsafe struct CWrkWorkflowDump { }
[NativeCppClass] internal unsafe struct CWrkclDefaultAssembly { }
[NativeCppClass] internal unsafe struct CategoryObjList { }
[NativeCppClass] internal unsafe struct CommandDefTable { }
[NativeCppClass] internal unsafe struct DataFlowMap
{
    [NativeCppClass] internal unsafe struct CAssoc { }
    [NativeCppClass] internal unsafe struct CPair { }
}
[NativeCppClass] internal unsafe struct EnumNameAllocator { }
[NativeCppClass] internal unsafe struct EnumNameAllocatorAlt { }
[NativeCppClass] internal unsafe struct EnumNodeAllocator { }
[NativeCppClass] internal unsafe struct EnumNodeAllocatorAlt { }
[NativeCppClass] internal unsafe struct EnumNodeAllocatorOwner { }
[NativeCppClass] internal unsafe struct EnumNodeAllocatorPtr { }
[NativeCppClass] internal unsafe struct EnumNodeAllocatorRef { }
[NativeCppClass] internal unsafe struct EnumNodeListAlt { }
[NativeCppClass] internal unsafe struct EnumNodeListOwner { }
[NativeCppClass] internal unsafe struct EnumNodeListRef { }
[NativeCppClass] internal unsafe struct EnumNodeRef { }
[NativeCppClass] internal unsafe struct Gdiplus
{
    [NativeCppClass] internal unsafe struct GpPath { }
    [NativeCppClass] internal unsafe struct GraphicsPath { }
}
[NativeCppClass] internal unsafe struct HBITMAP__ { }
[NativeCppClass] internal unsafe struct HBRUSH__ { }
[NativeCppClass] internal unsafe struct HDC__ { }
[NativeCppClass] internal unsafe struct HICON__ { }
[NativeCppClass] internal unsafe struct HWND__ { }
[NativeCppClass] internal unsafe struct HandleWordA { }
[NativeCppClass] internal unsafe struct HandleWordB { }
[NativeCppClass] internal unsafe struct HandleWordC { }
[NativeCppClass] internal unsafe struct HandleWordD { }
[NativeCppClass] internal unsafe struct HandleWordE { }
[NativeCppClass] internal unsafe struct HandleWordF { }
[NativeCppClass] internal unsafe struct HandleWordG { }
[NativeCppClass] internal unsafe struct HandleWordH { }
[NativeCppClass] internal unsafe struct HandleWordI { }
[NativeCppClass] internal unsafe struct HandleWordJ { }
[NativeCppClass] internal unsafe struct HandleWordK { }
[NativeCppClass] internal unsafe struct HandleWordM { }
[NativeCppClass] internal unsafe struct HandleWordN { }
[NativeCppClass] internal unsafe struct HandleWordO { }
[NativeCppClass] internal unsafe struct HandleWordP { }
[NativeCppClass] internal unsafe struct HandleWordQ { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 56)] internal unsafe struct HeadNode { }
[NativeCppClass] internal unsafe struct IteratorTag { }
[NativeCppClass] internal unsafe struct KeyLessComparer { }
[NativeCppClass] internal unsafe struct KeyValueAllocator { }
[NativeCppClass] internal unsafe struct KeyValueAllocatorAlt { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct KeyValueHandle { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64)] internal unsafe struct KeyValueHandleAlt { }
[NativeCppClass] internal unsafe struct ListIteratorWrapper { }
[NativeCppClass] internal unsafe struct NativeCopyHandle { }
[NativeCppClass] internal unsafe struct NativeDialogHandle { }
[NativeCppClass] internal unsafe struct NativeLibraryHandle { }
[NativeCppClass] internal unsafe struct NativeTrivialCopy { }
[NativeCppClass] internal unsafe struct NilTag { }
[NativeCppClass] internal unsafe struct NodeAllocator { }
[NativeCppClass] internal unsafe struct NodeAllocatorRef { }
[NativeCppClass] internal unsafe struct NodeIteratorBase { }
[NativeCppClass] internal unsafe struct NodeRef { }
[NativeCppClass] internal unsafe struct ObjPtrList { }
[NativeCppClass] internal unsafe struct ObjectPtrArrayA { }
[NativeCppClass] internal unsafe struct ObjectPtrArrayB { }
[NativeCppClass] internal unsafe struct ObjectPtrArrayC { }
[NativeCppClass] internal unsafe struct ObjectPtrArrayD { }
[NativeCppClass] internal unsafe struct ObjectPtrArrayE { }
[NativeCppClass] internal unsafe struct ObjectPtrArrayF { }
[NativeCppClass] internal unsafe struct ObjectPtrArrayG { }
[NativeCppClass] internal unsafe struct ObjectPtrArrayH { }
[NativeCppClass] internal unsafe struct ObjectStorage { }
[NativeCppClass] internal unsafe struct PropertyAllocator { }
[NativeCppClass] internal unsafe struct PropertyAllocatorAlt { }
[NativeCppClass] internal unsafe struct PropertyAllocatorRef { }
[NativeCppClass] internal unsafe struct PropertyNode { }
[NativeCppClass] internal unsafe struct PropertyNodeRef { }
[NativeCppClass] internal unsafe struct PropertyTreeIterator { }
[NativeCppClass] internal unsafe struct PtrArraySlotAjp { }
[NativeCppClass] internal unsafe struct PtrArraySlotGb { }
[NativeCppClass] internal unsafe struct PtrArraySlotLr { }
[NativeCppClass] internal unsafe struct PtrArraySlotLs { }
[NativeCppClass] internal unsafe struct PtrArraySlotLu { }
[NativeCppClass] internal unsafe struct PtrArraySlotLv { }
[NativeCppClass] internal unsafe struct StdTreeBaseW { }
[NativeCppClass] internal unsafe struct StdTreeIteratorA { }
[NativeCppClass] internal unsafe struct StdTreeIteratorAym { }
[NativeCppClass] internal unsafe struct StdTreeIteratorC { }
[NativeCppClass] internal unsafe struct StdTreeIteratorD { }
[NativeCppClass] internal unsafe struct StdTreeNodePtrX { }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct StdTreeValueRefA { }
[NativeCppClass] internal unsafe struct StdVectorHeaderBai { }
[NativeCppClass] internal unsafe struct StdVectorHeaderH { }
[NativeCppClass] internal unsafe struct StdVectorIteratorA { }
[NativeCppClass] internal unsafe struct StdVectorIteratorI { }
[NativeCppClass] internal unsafe struct StdVectorIteratorYl { }
[NativeCppClass] internal unsafe struct StringLess { }
[NativeCppClass] internal unsafe struct TypeArraySlotAvp { }
[NativeCppClass] internal unsafe struct WorkflowControl { }
[NativeCppClass] internal unsafe struct _RTL_CRITICAL_SECTION { }
[NativeCppClass] internal unsafe struct _SECURITY_ATTRIBUTES { }
[NativeCppClass] internal unsafe struct _TREEITEM { }
[NativeCppClass] internal unsafe struct _iobuf { }
[NativeCppClass] internal unsafe struct _variant_t { }
[NativeCppClass] internal unsafe struct aha { }
[NativeCppClass] internal unsafe struct ahb { }
[NativeCppClass] internal unsafe struct ahc { }
[NativeCppClass] internal unsafe struct ajq { }
[NativeCppClass] internal unsafe struct akf { }
[NativeCppClass] internal unsafe struct akg { }
internal enum enuCallType { wrkExternalCall, wrkMethodCall, wrkWorkflowCall }
[NativeCppClass] internal unsafe struct enuInitialisationCall { }
internal enum enuObjID { AssemblyItem, CustomItem, Annotation, FormItem, objIdIterator }
internal enum enuObjType { AssemblyItem, CustomItem, Annotation, FormItem, objTypeIterator }
internal enum enuPaletteSelect { None }
internal enum enuVarInitialisation {  }
[NativeCppClass] internal unsafe struct gd { }
[NativeCppClass] internal unsafe struct gs { }
[NativeCppClass] internal unsafe struct gt { }
[NativeCppClass] internal unsafe struct gu { }
[NativeCppClass] internal unsafe struct gw { }
[NativeCppClass] internal unsafe struct gx { }
[NativeCppClass] internal unsafe struct gy { }
[NativeCppClass] internal unsafe struct gz { }
[NativeCppClass] internal unsafe struct he { }
[NativeCppClass] internal unsafe struct hn { }
[NativeCppClass] internal unsafe struct hu { }
[NativeCppClass] internal unsafe struct hw { }
[NativeCppClass] internal unsafe struct mb { }
[NativeCppClass] internal unsafe struct mc { }
[NativeCppClass] internal unsafe struct md { }
[NativeCppClass] internal unsafe struct me { }
[NativeCppClass] internal unsafe struct mf { }
[NativeCppClass] internal unsafe struct mg { }
[NativeCppClass] internal unsafe struct mh { }
[NativeCppClass] internal unsafe struct mj { }
[NativeCppClass] internal unsafe struct mk { }
[NativeCppClass] internal unsafe struct mo { }
[NativeCppClass] internal unsafe struct mp { }
[NativeCppClass] internal unsafe struct mq { }
[NativeCppClass] internal unsafe struct mr { }
[NativeCppClass] internal unsafe struct msclr
{
    [NativeCppClass] internal unsafe struct CustomItemDelegatesHandle { }
    [NativeCppClass] internal unsafe struct CustomItemDelegatesRoot { }
    [NativeCppClass] internal unsafe struct ManagedHandleHolder { }
    [NativeCppClass] internal unsafe struct WorkflowEntityHandle { }
    [NativeCppClass] internal unsafe struct WorkflowEntityRoot { }
    [NativeCppClass] internal unsafe struct agy { }
    [NativeCppClass] internal unsafe struct agz { }
}
[NativeCppClass] internal unsafe struct mx { }
[NativeCppClass] internal unsafe struct tagCOMPAREITEMSTRUCT { }
[NativeCppClass] internal unsafe struct tagLOGFONTA { }
[NativeCppClass] internal unsafe struct tagMSG { }
[NativeCppClass] internal unsafe struct tagNMHDR { }
/// <summary>
/// Win32 RECT is four 32-bit LONG fields, 16 bytes in all. This stub is an empty struct, which C#
/// sizes at 1 byte. A tagRECT declared through this type therefore has no room for what
/// IntersectRect writes, and pointer steps over tagRECT values do not match the Win32 layout.
/// </summary>
[NativeCppClass] internal unsafe struct tagRECT { }
[NativeCppClass] internal unsafe struct tagTEXTMETRICA { }
/// <summary>
/// A Win32 VARIANT takes 16 bytes in a 32-bit process and 24 in a 64-bit one. This stub is an empty
/// struct of 1 byte. A tagVARIANT declared through this type gives VariantInit and VariantCopy none
/// of the space the real structure has.
/// </summary>
[NativeCppClass] internal unsafe struct tagVARIANT { }
internal enum wrkVarGroup { wrkVarGroupInternal, wrkVarGroupTag }
internal enum wrkVarType { wrkDoubleType, wrkVarTypeDouble, wrkVarTypeInt, wrkVarTypeString, wrkVarTypeNone }
namespace ATL
{
    [NativeCppClass] internal unsafe struct CAtlReleaseManagedClassFactories { }
    [NativeCppClass] internal unsafe struct CAtlStringMgr { }
    [NativeCppClass] internal unsafe struct CComBSTR { }
    [NativeCppClass] internal unsafe struct CComCriticalSection { }
    [NativeCppClass] internal unsafe struct CComVariant { }
    [NativeCppClass] internal unsafe struct CFileTimeSpan { }
    [NativeCppClass] internal unsafe struct CHandle { }
    [NativeCppClass] internal unsafe struct CNilStringData { }
    [NativeCppClass] internal unsafe struct CTime { }
    [NativeCppClass] internal unsafe struct CategoryHandleQu { }
    [NativeCppClass] internal unsafe struct CategoryHandleQw { }
    [NativeCppClass] internal unsafe struct CategoryHandleQy { }
    [NativeCppClass] internal unsafe struct CategoryHandleRa { }
    [NativeCppClass] internal unsafe struct CategoryHandleRd { }
    [NativeCppClass] internal unsafe struct CategoryHandleRf { }
    [NativeCppClass] internal unsafe struct CategoryHandleRh { }
    [NativeCppClass] internal unsafe struct CategoryHandleRj { }
    [NativeCppClass] internal unsafe struct CategoryHandleRl { }
    [NativeCppClass] internal unsafe struct CategoryHandleRn { }
    [NativeCppClass] internal unsafe struct CategoryHandleRp { }
    [NativeCppClass] internal unsafe struct CategoryHandleRr { }
    [NativeCppClass] internal unsafe struct CategoryHandleRt { }
    [NativeCppClass] internal unsafe struct CategoryHandleRv { }
    [NativeCppClass] internal unsafe struct CategoryHandleRx { }
    [NativeCppClass] internal unsafe struct CategoryHandleRz { }
    [NativeCppClass] internal unsafe struct CategoryHandleSb { }
    [NativeCppClass] internal unsafe struct CategoryHandleSd { }
    [NativeCppClass] internal unsafe struct CategoryHandleSf { }
    [NativeCppClass] internal unsafe struct CategoryHandleSh { }
    [NativeCppClass] internal unsafe struct CategoryHandleSj { }
    [NativeCppClass] internal unsafe struct CategoryHandleSl { }
    [NativeCppClass] internal unsafe struct IAtlStringMgr { }
    [NativeCppClass] internal unsafe struct ListNode { }
    [NativeCppClass] internal unsafe struct NativeLibraryHandle { }
    [NativeCppClass] internal unsafe struct qs { }
}
namespace std
{
    [NativeCppClass] internal unsafe struct AllocTag { }
    [NativeCppClass] internal unsafe struct AllocatorBase { }
    [NativeCppClass] internal unsafe struct AllocatorRef { }
    [NativeCppClass] internal unsafe struct BitHolder { }
    [NativeCppClass] internal unsafe struct BitIterator { }
    [NativeCppClass] internal unsafe struct BitReference { }
    [NativeCppClass] internal unsafe struct BitVectorBase { }
    [NativeCppClass] internal unsafe struct BitVectorIterator { }
    [NativeCppClass] internal unsafe struct BrowsingAllocatorRef { }
    [NativeCppClass] internal unsafe struct BrowsingIterator { }
    [NativeCppClass] internal unsafe struct BrowsingIteratorStride { }
    [NativeCppClass] internal unsafe struct BrowsingListPtr { }
    [NativeCppClass] internal unsafe struct BrowsingListPtrAlt { }
    [NativeCppClass] internal unsafe struct BrowsingListRef { }
    [NativeCppClass] internal unsafe struct BrowsingNode { }
    [NativeCppClass] internal unsafe struct BrowsingNodeAllocator { }
    [NativeCppClass] internal unsafe struct BrowsingTraits { }
    [NativeCppClass] internal unsafe struct ContainerBase { }
    [NativeCppClass] internal unsafe struct ContainerIterator { }
    [NativeCppClass] internal unsafe struct EmplaceArg { }
    [NativeCppClass] internal unsafe struct EnumNameAllocator { }
    [NativeCppClass] internal unsafe struct EnumNameIterator { }
    [NativeCppClass] internal unsafe struct EnumNameIteratorOffset { }
    [NativeCppClass] internal unsafe struct EnumNameListRef { }
    [NativeCppClass] internal unsafe struct EnumNameTraits { }
    [NativeCppClass] internal unsafe struct EnumNodeAllocator { }
    [NativeCppClass] internal unsafe struct EnumNodeAllocatorOwner { }
    [NativeCppClass] internal unsafe struct EnumNodeAllocatorPtr { }
    [NativeCppClass] internal unsafe struct EnumNodeAllocatorRef { }
    [NativeCppClass] internal unsafe struct EnumNodeListPtr { }
    [NativeCppClass] internal unsafe struct EnumNodeRef { }
    [NativeCppClass] internal unsafe struct HeadNode { }
    [NativeCppClass] internal unsafe struct IntPointer { }
    [NativeCppClass] internal unsafe struct IteratorBase { }
    [NativeCppClass] internal unsafe struct IteratorTag { }
    [NativeCppClass] internal unsafe struct IteratorWrapper { }
    [NativeCppClass] internal unsafe struct KeyLessComparer { }
    [NativeCppClass] internal unsafe struct KeyValueAllocator { }
    [NativeCppClass] internal unsafe struct KeyValueAllocatorAlt { }
    [NativeCppClass] internal unsafe struct KeyValueHandle { }
    [NativeCppClass] internal unsafe struct KeyValueHandleAlt { }
    [NativeCppClass] internal unsafe struct ListIteratorWrapper { }
    [NativeCppClass] internal unsafe struct NilTag { }
    [NativeCppClass] internal unsafe struct Node48 { }
    [NativeCppClass] internal unsafe struct Node48Alloc { }
    [NativeCppClass] internal unsafe struct Node48AllocB { }
    [NativeCppClass] internal unsafe struct Node48ConstIterator { }
    [NativeCppClass] internal unsafe struct Node48Cursor { }
    [NativeCppClass] internal unsafe struct Node48Iterator { }
    [NativeCppClass] internal unsafe struct Node48IteratorBase { }
    [NativeCppClass] internal unsafe struct Node48Pair { }
    [NativeCppClass] internal unsafe struct Node48Storage { }
    [NativeCppClass] internal unsafe struct Node48Tree { }
    [NativeCppClass] internal unsafe struct Node48Val { }
    [NativeCppClass] internal unsafe struct Node48Value { }
    [NativeCppClass] internal unsafe struct Node56 { }
    [NativeCppClass] internal unsafe struct Node56Alloc { }
    [NativeCppClass] internal unsafe struct Node56AllocB { }
    [NativeCppClass] internal unsafe struct Node56ConstIterator { }
    [NativeCppClass] internal unsafe struct Node56Cursor { }
    [NativeCppClass] internal unsafe struct Node56Iterator { }
    [NativeCppClass] internal unsafe struct Node56IteratorBase { }
    [NativeCppClass] internal unsafe struct Node56Pair { }
    [NativeCppClass] internal unsafe struct Node56Storage { }
    [NativeCppClass] internal unsafe struct Node56Tree { }
    [NativeCppClass] internal unsafe struct Node56Val { }
    [NativeCppClass] internal unsafe struct Node56Value { }
    [NativeCppClass] internal unsafe struct Node72 { }
    [NativeCppClass] internal unsafe struct Node72Alloc { }
    [NativeCppClass] internal unsafe struct Node72AllocB { }
    [NativeCppClass] internal unsafe struct Node72ConstIterator { }
    [NativeCppClass] internal unsafe struct Node72Cursor { }
    [NativeCppClass] internal unsafe struct Node72Iterator { }
    [NativeCppClass] internal unsafe struct Node72IteratorBase { }
    [NativeCppClass] internal unsafe struct Node72Pair { }
    [NativeCppClass] internal unsafe struct Node72Storage { }
    [NativeCppClass] internal unsafe struct Node72Tree { }
    [NativeCppClass] internal unsafe struct Node72Val { }
    [NativeCppClass] internal unsafe struct Node72Value { }
    [NativeCppClass] internal unsafe struct NodeAllocatorRef { }
    [NativeCppClass] internal unsafe struct NodeIteratorBase { }
    [NativeCppClass] internal unsafe struct NodeListPtr { }
    [NativeCppClass] internal unsafe struct NodeRef { }
    [NativeCppClass] internal unsafe struct NodeRefWrapper { }
    [NativeCppClass] internal unsafe struct PointerRef { }
    [NativeCppClass] internal unsafe struct PropertiesAllocator { }
    [NativeCppClass] internal unsafe struct PropertiesIterator { }
    [NativeCppClass] internal unsafe struct PropertiesListPtr { }
    [NativeCppClass] internal unsafe struct PropertiesListRef { }
    [NativeCppClass] internal unsafe struct PropertiesTraits { }
    [NativeCppClass] internal unsafe struct PropertyAllocatorRef { }
    [NativeCppClass] internal unsafe struct PropertyNode { }
    [NativeCppClass] internal unsafe struct PropertyNodeRef { }
    [NativeCppClass] internal unsafe struct PropertyTreeIterator { }
    [NativeCppClass] internal unsafe struct SizeTCounter { }
    [NativeCppClass] internal unsafe struct StdCharPtrHolder { }
    [NativeCppClass] internal unsafe struct StdTreeBaseW { }
    [NativeCppClass] internal unsafe struct StdTreeIteratorA { }
    [NativeCppClass] internal unsafe struct StdTreeIteratorAym { }
    [NativeCppClass] internal unsafe struct StdTreeIteratorC { }
    [NativeCppClass] internal unsafe struct StdTreeIteratorD { }
    [NativeCppClass] internal unsafe struct StdTreeNodePtrX { }
    [NativeCppClass] internal unsafe struct StdTreeValueRefA { }
    [NativeCppClass] internal unsafe struct StdVectorHeaderBai { }
    [NativeCppClass] internal unsafe struct StdVectorHeaderH { }
    [NativeCppClass] internal unsafe struct StdVectorIteratorA { }
    [NativeCppClass] internal unsafe struct StdVectorIteratorI { }
    [NativeCppClass] internal unsafe struct StdVectorIteratorYl { }
    [NativeCppClass] internal unsafe struct StringLess { }
    [NativeCppClass] internal unsafe struct StringRefTuple { }
    [NativeCppClass] internal unsafe struct StringRefTupleValue { }
    [NativeCppClass] internal unsafe struct UIntPointer { }
    [NativeCppClass] internal unsafe struct ValuePointer { }
    [NativeCppClass] internal unsafe struct VarListAllocator { }
    [NativeCppClass] internal unsafe struct VarListAllocatorAlt { }
    [NativeCppClass] internal unsafe struct VarListConstIterator { }
    [NativeCppClass] internal unsafe struct VarListIterator { }
    [NativeCppClass] internal unsafe struct VarListStorage { }
    [NativeCppClass] internal unsafe struct VarListStorageAlt { }
    [NativeCppClass] internal unsafe struct VarListValue { }
    [NativeCppClass] internal unsafe struct VarListVector { }
    [NativeCppClass] internal unsafe struct WordPointer { }
    [NativeCppClass] internal unsafe struct _Any_tag { }
    [NativeCppClass] internal unsafe struct _Container_base0 { }
    [NativeCppClass] internal unsafe struct _Container_base12 { }
    [NativeCppClass] internal unsafe struct _Exact_args_t { }
    [NativeCppClass] internal unsafe struct _Iterator_base0 { }
    [NativeCppClass] internal unsafe struct _Iterator_base12 { }
    [NativeCppClass] internal unsafe struct _Nil { }
    [NativeCppClass] internal unsafe struct _Really_trivial_ptr_iterator_tag { }
    [NativeCppClass] internal unsafe struct _Zero_then_variadic_args_t { }
    [NativeCppClass] internal unsafe struct apa { }
    [NativeCppClass] internal unsafe struct apb { }
    [NativeCppClass] internal unsafe struct apc { }
    [NativeCppClass] internal unsafe struct apd { }
    [NativeCppClass] internal unsafe struct ape { }
    [NativeCppClass] internal unsafe struct apf { }
    [NativeCppClass] internal unsafe struct aph { }
    [NativeCppClass] internal unsafe struct api { }
    [NativeCppClass] internal unsafe struct fg { }
    [NativeCppClass] internal unsafe struct fh { }
    [NativeCppClass] internal unsafe struct ns { }
    [NativeCppClass] internal unsafe struct nw { }
    [NativeCppClass] internal unsafe struct oa
    {
        [NativeCppClass] internal unsafe struct BoolTypeHolder { }
    }
    [NativeCppClass] internal unsafe struct oe { }
    [NativeCppClass] internal unsafe struct ok { }
    [NativeCppClass] internal unsafe struct ol { }
    [NativeCppClass] internal unsafe struct pf { }
    [NativeCppClass] internal unsafe struct piecewise_construct_t { }
    [NativeCppClass] internal unsafe struct ps { }
    [NativeCppClass] internal unsafe struct pz { }
    [NativeCppClass] internal unsafe struct qi { }
    [NativeCppClass] internal unsafe struct ql { }
}

internal unsafe partial class Module1
{
    [DllImport("Native024", EntryPoint = "AfxFindResourceHandle")] internal static extern int AfxFindResourceHandle(sbyte* p0, sbyte* p1);
    [DllImport("Native024", EntryPoint = "AfxGetStringManager")] internal static extern global::ATL.IAtlStringMgr* AfxGetStringManager();
    [DllImport("Native024", EntryPoint = "AfxThrowArchiveException")] internal static extern void AfxThrowArchiveException(int p0, void* p1);
    [DllImport("Native024", EntryPoint = "AfxThrowInvalidArgException")] internal static extern void AfxThrowInvalidArgException();
    [DllImport("Native024", EntryPoint = "AfxThrowMemoryException")] internal static extern void AfxThrowMemoryException();
    [DllImport("Native024", EntryPoint = "AfxThrowOleException")] internal static extern void AfxThrowOleException(int p0);
    [DllImport("Native024", EntryPoint = "AfxTryCleanup")] internal static extern void AfxTryCleanup();
    [DllImport("Native024", EntryPoint = "AllocateNodes")] internal static extern global::std.Node72* AllocateNodes(ulong p0, ulong p1, bool p2);
    [DllImport("Native024", EntryPoint = "AssignNativeString")] internal static extern void AssignNativeString(global::ATL.NativeCopyHandle* p0, global::ATL.NativeCopyHandle* p1);
    [DllImport("Native024", EntryPoint = "AttachDataFlowTreeCore")] internal static extern void AttachDataFlowTreeCore(CWrkDataFlow* p0, CTreeCtrl* p1, void* p2);
    [DllImport("Native024", EntryPoint = "BuyNodeBufferHead")] internal static extern long BuyNodeBufferHead(global::std.Node72Tree* p0);
    [DllImport("Native024", EntryPoint = "BuyNodeListHead")] internal static extern long BuyNodeListHead(global::std.Node56Tree* p0);
    [DllImport("Native024", EntryPoint = "CallDefaultHandler")] internal static extern void CallDefaultHandler(CWrkOperationListDlg* p0);
    [DllImport("Native024", EntryPoint = "CompareNativeString")] internal static extern int CompareNativeString(global::ATL.NativeCopyHandle* p0, int p1);
    [DllImport("Native024", EntryPoint = "ConstructGetSetManaged")] internal static extern CWrkGetSetManaged* ConstructGetSetManaged(CWrkGetSetManaged* p0);
    [DllImport("Native024", EntryPoint = "CopyCommandDefTable")] internal static extern void CopyCommandDefTable(CommandDefTable* p0, CommandDefTable* p1);
    [DllImport("kernel32.dll", EntryPoint = "CreateDirectoryA")] internal static extern int CreateDirectoryA(sbyte* p0, _SECURITY_ATTRIBUTES* p1);
    [DllImport("gdi32.dll", EntryPoint = "CreateFontIndirectA")] internal static extern void* CreateFontIndirectA(tagLOGFONTA* p0);
    /// <summary>
    /// Win32 CreateMenu returns an HMENU, a pointer-sized handle. This binding reads the result as
    /// a 32-bit int, which is narrower than a handle in a 64-bit process.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "CreateMenu")] internal static extern int CreateMenu();
    /// <summary>
    /// Win32 CreatePopupMenu returns a pointer-sized HMENU, the same as CreateMenu. This binding
    /// reads it as a 32-bit int.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "CreatePopupMenu")] internal static extern int CreatePopupMenu();
    [DllImport("Native024", EntryPoint = "DeallocateNodes")] internal static extern void DeallocateNodes(void* p0, ulong p1, ulong p2);
    [DllImport("kernel32.dll", EntryPoint = "DeleteCriticalSection")] internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);
    [DllImport("Native024", EntryPoint = "DestroyFormLoader")] internal static extern void DestroyFormLoader(CWrkFormLoader* p0);
    [DllImport("Native024", EntryPoint = "DestroyNodeValue")] internal static extern void DestroyNodeValue(global::std.Node56Value* p0, uint p1);
    [DllImport("Native024", EntryPoint = "DispatchCommandToBase")] internal static extern void DispatchCommandToBase(CWnd* p0, CCmdTarget* p1, int p2);
    [DllImport("user32.dll", EntryPoint = "DispatchMessageA")] internal static extern long DispatchMessageA(tagMSG* p0);
    [DllImport("Native024", EntryPoint = "EmptyNativeString")] internal static extern void EmptyNativeString(global::ATL.NativeCopyHandle* p0);
    /// <summary>
    /// Win32 EnableWindow returns a BOOL that tells whether the window was disabled before the
    /// call. This binding is declared void, so callers never see that value.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "EnableWindow")] internal static extern void EnableWindow(HWND__* p0, int p1);
    [DllImport("Native024", EntryPoint = "ExitHandler2")] internal static extern void ExitHandler2();
    [DllImport("Native024", EntryPoint = "FindLoadedAssembly")] internal static extern void* FindLoadedAssembly(global::NativeDialogHandle* p0, int p1, long p2);
    [DllImport("Native024", EntryPoint = "GetAddVariableBaseMessageMap")] internal static extern AFX_MSGMAP* GetAddVariableBaseMessageMap();
    [DllImport("user32.dll", EntryPoint = "GetClassNameA")] internal static extern int GetClassNameA(HWND__* p0, sbyte* p1, int p2);
    [DllImport("Native024", EntryPoint = "GetControlBaseMessageMap")] internal static extern AFX_MSGMAP* GetControlBaseMessageMap();
    [DllImport("Native024", EntryPoint = "GetControlRect")] internal static extern CWrkRect* GetControlRect(WorkflowControl* p0);
    [DllImport("Native024", EntryPoint = "GetDialogBaseRuntimeClass")] internal static extern CRuntimeClass* GetDialogBaseRuntimeClass();
    [DllImport("Native024", EntryPoint = "GetEditObjBaseMessageMap")] internal static extern AFX_MSGMAP* GetEditObjBaseMessageMap();
    [DllImport("Native024", EntryPoint = "GetEditOperationBaseMessageMap")] internal static extern AFX_MSGMAP* GetEditOperationBaseMessageMap();
    [DllImport("Native024", EntryPoint = "GetFormBaseMessageMap")] internal static extern AFX_MSGMAP* GetFormBaseMessageMap();
    [DllImport("kernel32.dll", EntryPoint = "GetLastError")] internal static extern uint GetLastError();
    [DllImport("Native024", EntryPoint = "GetLoopBaseMessageMap")] internal static extern AFX_MSGMAP* GetLoopBaseMessageMap();
    [DllImport("Native024", EntryPoint = "GetMapValueSlot")] internal static extern long* GetMapValueSlot(DataFlowMap* p0, CWrkDataFlow** p1);
    [DllImport("Native024", EntryPoint = "GetNativeStringPointer")] internal static extern int GetNativeStringPointer(global::ATL.NativeLibraryHandle* p0);
    [DllImport("gdi32.dll", EntryPoint = "GetObjectA")] internal static extern int GetObjectA(void* p0, int p1, void* p2);
    [DllImport("Native024", EntryPoint = "GetOperationListBaseMessageMap")] internal static extern AFX_MSGMAP* GetOperationListBaseMessageMap();
    [DllImport("Native024", EntryPoint = "GetSecondaryBaseRuntimeClass")] internal static extern CRuntimeClass* GetSecondaryBaseRuntimeClass();
    [DllImport("Native024", EntryPoint = "GetStringBuffer")] internal static extern int GetStringBuffer(global::ATL.NativeLibraryHandle* p0);
    [DllImport("gdi32.dll", EntryPoint = "GetTextMetricsA")] internal static extern int GetTextMetricsA(HDC__* p0, tagTEXTMETRICA* p1);
    [DllImport("Native024", EntryPoint = "GetToolBarBaseMessageMap")] internal static extern AFX_MSGMAP* GetToolBarBaseMessageMap();
    [DllImport("Native024", EntryPoint = "GetWorkflowBaseMessageMap")] internal static extern AFX_MSGMAP* GetWorkflowBaseMessageMap();
    [DllImport("Native024", EntryPoint = "GetWorkflowBaseRuntimeClass")] internal static extern CRuntimeClass* GetWorkflowBaseRuntimeClass();
    [DllImport("Native024", EntryPoint = "HandleWindowSizing")] internal static extern void HandleWindowSizing(CWnd* p0);
    [DllImport("Native024", EntryPoint = "InitializeControlCore")] internal static extern void InitializeControlCore(WorkflowControl* p0);
    [DllImport("Native024", EntryPoint = "InitializeRange")] internal static extern void InitializeRange(CGXRange* p0, uint p1, uint p2, uint p3, uint p4);
    [DllImport("Native024", EntryPoint = "InitializeStyle")] internal static extern void InitializeStyle(CGXStyle* p0, sbyte* p1);
    [DllImport("Native024", EntryPoint = "InsertTreeItemFull")] internal static extern _TREEITEM* InsertTreeItemFull(CTreeCtrl* p0, uint p1, sbyte* p2, int p3, int p4, uint p5, uint p6, long p7, _TREEITEM* p8, _TREEITEM* p9);
    [DllImport("user32.dll", EntryPoint = "IntersectRect")] internal static extern int IntersectRect(tagRECT* p0, tagRECT* p1, tagRECT* p2);
    [DllImport("user32.dll", EntryPoint = "IsRectEmpty")] internal static extern int IsRectEmpty(tagRECT* p0);
    [DllImport("Native024", EntryPoint = "LoadAssemblyCore")] internal static extern int LoadAssemblyCore(CWrkclDefaultAssembly* p0, global::ATL.NativeCopyHandle* p1, bool p2, global::ATL.NativeCopyHandle* p3);
    /// <summary>
    /// Win32 LoadBitmapW takes a pointer-sized HINSTANCE and a UTF-16 name or resource id. This
    /// binding passes the instance as a 32-bit int and the name as an sbyte pointer.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "LoadBitmapW")] internal static extern void* LoadBitmapW(int p0, sbyte* p1);
    [DllImport("user32.dll", EntryPoint = "LoadCursorA")] internal static extern HICON__* LoadCursorA(void* p0, sbyte* p1);
    /// <summary>
    /// Win32 LoadCursorW takes a pointer-sized HINSTANCE and a UTF-16 name or resource id. This
    /// binding passes the instance as a 32-bit int and the name as an sbyte pointer. The
    /// LoadCursorA binding above passes the instance as void*.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "LoadCursorW")] internal static extern global::HICON__* LoadCursorW(int p0, sbyte* p1);
    [DllImport("user32.dll", EntryPoint = "MessageBoxA")] internal static extern int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);
    [DllImport("Native024", EntryPoint = "NotifyControlChangedCore")] internal static extern void NotifyControlChangedCore(WorkflowControl* p0);
    [DllImport("Native024", EntryPoint = "NotifyGridChangedCore")] internal static extern void NotifyGridChangedCore(CDrvGridBase* p0);
    [DllImport("Native024", EntryPoint = "PrepareControlCore")] internal static extern void PrepareControlCore(WorkflowControl* p0);
    [DllImport("kernel32.dll", EntryPoint = "RaiseException")] internal static extern void RaiseException(uint p0, uint p1, uint p2, void* p3);
    [DllImport("Native024", EntryPoint = "RefreshVariableGrid")] internal static extern void RefreshVariableGrid(CWrkVariableGrid* p0);
    [DllImport("Native024", EntryPoint = "ReleaseNode48IteratorBase")] internal static extern void ReleaseNode48IteratorBase(global::std.Node48IteratorBase* p0);
    [DllImport("Native024", EntryPoint = "ReleaseNode56IteratorBase")] internal static extern void ReleaseNode56IteratorBase(global::std.Node56IteratorBase* p0);
    [DllImport("Native024", EntryPoint = "ReleaseNode72IteratorBase")] internal static extern void ReleaseNode72IteratorBase(global::std.Node72IteratorBase* p0);
    [DllImport("Native024", EntryPoint = "RemoveAllPointers")] internal static extern void RemoveAllPointers(CPtrArray* p0);
    [DllImport("Native024", EntryPoint = "ResetGridViewCore")] internal static extern void ResetGridViewCore(CDrvGridBase* p0);
    [DllImport("Native024", EntryPoint = "RunModuleCleanup")] internal static extern void RunModuleCleanup();
    [DllImport("user32.dll", EntryPoint = "SendMessageA")] internal static extern long SendMessageA(HWND__* p0, uint p1, ulong p2, long p3);
    [DllImport("Native024", EntryPoint = "SetCellTextCore")] internal static extern bool SetCellTextCore(CDrvGridBase* p0, int p1, int p2, sbyte* p3, void* p4);
    [DllImport("Native024", EntryPoint = "SetPaletteSelection")] internal static extern void SetPaletteSelection(global::WorkflowControl* p0, global::enuPaletteSelect p1, bool p2);
    [DllImport("Native024", EntryPoint = "SetStyleBitsValue")] internal static extern void SetStyleBitsValue(CGXStyle.STYLEBITS* p0, uint p1);
    [DllImport("Native024", EntryPoint = "SetTreeItem")] internal static extern int SetTreeItem(CTreeCtrl* p0, _TREEITEM* p1, uint p2, void* p3, int p4, int p5, uint p6, uint p7, long p8);
    [DllImport("Native024", EntryPoint = "ShutdownControlCore")] internal static extern void ShutdownControlCore(WorkflowControl* p0);
    [DllImport("oleaut32.dll", EntryPoint = "SysAllocStringByteLen")] internal static extern char* SysAllocStringByteLen(void* p0, uint p1);
    [DllImport("oleaut32.dll", EntryPoint = "SysAllocStringByteLen")] internal static extern char* SysAllocStringByteLen(sbyte* p0, int p1);
    [DllImport("oleaut32.dll", EntryPoint = "SysStringByteLen")] internal static extern int SysStringByteLen(char* p0);
    [DllImport("Native024", EntryPoint = "UpdateControlRect")] internal static extern void UpdateControlRect(WorkflowControl* p0, CWrkRect* p1);
    [DllImport("Native024", EntryPoint = "UpdateDialogData")] internal static extern int UpdateDialogData(CWrkOperationListDlg* p0);
    [DllImport("Native024", EntryPoint = "UpdateGridViewCore")] internal static extern void UpdateGridViewCore(CDrvGridBase* p0);
    [DllImport("oleaut32.dll", EntryPoint = "VariantCopy")] internal static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);
    [DllImport("oleaut32.dll", EntryPoint = "VariantInit")] internal static extern void VariantInit(tagVARIANT* p0);
    [DllImport("Native024", EntryPoint = "__ExceptionPtrCopy")] internal static extern void __ExceptionPtrCopy(global::std.exception_ptr* p0, global::std.exception_ptr* p1);
    [DllImport("Native024", EntryPoint = "__ExceptionPtrDestroy")] internal static extern void __ExceptionPtrDestroy(global::std.exception_ptr* p0);
    [DllImport("Native024", EntryPoint = "_atexit_m")] internal static extern void _atexit_m(delegate*<void> p0);
    [DllImport("Native024", EntryPoint = "_com_issue_error")] internal static extern void _com_issue_error(int p0);
    internal static bool cbc;
    internal static bool cleanupDone;
    [DllImport("Native024", EntryPoint = "delete")] internal static extern void delete(void* p0, ulong p1);
    [DllImport("Native024", EntryPoint = "delete")] internal static extern void delete(void* p0, int p1);
    [DllImport("Native024", EntryPoint = "delete")] internal static extern void delete(void* p0);
    [DllImport("Native024", EntryPoint = "delete")] internal static extern void delete(CWrkCmd* p0, ulong p1);
    [DllImport("Native024", EntryPoint = "delete")] internal static extern void delete(CWrkVarSet* p0, ulong p1);
    internal static bool ezbFlag;
    [DllImport("msvcrt.dll", EntryPoint = "fgetc")] internal static extern int fgetc(_iobuf* p0);
    /// <summary>
    /// The C runtime fputc takes its character as an int and converts it to unsigned char before
    /// writing. This binding declares the character as sbyte.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "fputc")] internal static extern int fputc(sbyte p0, _iobuf* p1);
    [DllImport("msvcrt.dll", EntryPoint = "memmove")] internal static extern sbyte* memmove(sbyte* p0, sbyte* p1, ulong p2);
    [DllImport("Native024", EntryPoint = "new")] internal static extern CWrkGetSetManaged* @new(ulong p0);
    [DllImport("Native024", EntryPoint = "nfi")] internal static extern void nfi();
    [DllImport("Native024", EntryPoint = "nfq")] internal static extern void nfq();
    [DllImport("Native024", EntryPoint = "nha")] internal static extern CWrkVariableDlg.CWrkVarListItem** nha(ulong p0, ulong p1, bool p2);
    [DllImport("Native024", EntryPoint = "nha")] internal static extern CWrkDataFlowEntity** nha(ulong p0, int p1, bool p2);
    [DllImport("Native024", EntryPoint = "nhb")] internal static extern void nhb(void* p0, ulong p1, ulong p2);
    [DllImport("Native024", EntryPoint = "nhb")] internal static extern void nhb(void* p0, ulong p1, int p2);
    [DllImport("Native024", EntryPoint = "nhb")] internal static extern void nhb(global::ATL.NativeCopyHandle* p0, ulong p1, ulong p2);
    [DllImport("Native024", EntryPoint = "nhb")] internal static extern void nhb(sbyte* p0, ulong p1, ulong p2);
    [DllImport("Native024", EntryPoint = "nhb")] internal static extern void nhb(uint* p0, ulong p1, ulong p2);
    [DllImport("Native024", EntryPoint = "niq")] internal static extern void niq();
    [DllImport("Native024", EntryPoint = "nir")] internal static extern void nir();
    [DllImport("Native024", EntryPoint = "nlg")] internal static extern void nlg(CWrkDataFlowEntity* p0);
    [DllImport("Native024", EntryPoint = "nrk")] internal static extern void nrk(global::std.ContainerBase* p0);
    [DllImport("Native024", EntryPoint = "nrq")] internal static extern void nrq(global::std.ContainerBase* p0, global::std.ContainerBase* p1);
    [DllImport("Native024", EntryPoint = "nrv")] internal static extern void nrv(global::ATL.ListNode* p0);
    [DllImport("Native024", EntryPoint = "ntl")] internal static extern void ntl(CWrkCmd* p0);
    [DllImport("Native024", EntryPoint = "nto")] internal static extern void nto(CWrkVarSet* p0);
    [DllImport("Native024", EntryPoint = "nup")] internal static extern void nup(global::std.ContainerBase* p0);
    [DllImport("Native024", EntryPoint = "nwh")] internal static extern void nwh(global::std.WordPointer* p0);
    [DllImport("Native024", EntryPoint = "oaf")] internal static extern void oaf(global::CMFCRestoredTabInfo* p0, global::CMFCRestoredTabInfo* p1);
    [DllImport("Native024", EntryPoint = "oaw")] internal static extern global::ATL.NativeCopyHandle* oaw(global::ATL.NativeCopyHandle* p0, global::ATL.NativeCopyHandle* p1, global::ATL.NativeCopyHandle* p2, global::std.IteratorBase* p3);
    [DllImport("Native024", EntryPoint = "oaz")] internal static extern global::ATL.NativeCopyHandle* oaz(global::std.ContainerIterator p0, global::std.ContainerIterator p1, global::ATL.NativeCopyHandle* p2, global::std.IteratorBase* p3);
    [DllImport("Native024", EntryPoint = "oek")] internal static extern void oek();
    [DllImport("Native024", EntryPoint = "ofc")] internal static extern int ofc(CWrkStringArray* p0, global::ATL.NativeCopyHandle* p1);
    [DllImport("Native024", EntryPoint = "ofd")] internal static extern int ofd(CWrkStringArray* p0, global::ATL.NativeCopyHandle* p1);
    [DllImport("Native024", EntryPoint = "ohf")] internal static extern void ohf(CWrkVariable* p0, CWrkVariable* p1);
    [DllImport("Native024", EntryPoint = "ohq")] internal static extern int ohq(global::ATL.NativeCopyHandle* p0, ObjectStorage* p1, global::ATL.NativeCopyHandle* p2);
    [DllImport("Native024", EntryPoint = "ohv")] internal static extern void ohv(CWrkStaticVariable* p0, CWrkStaticVariable* p1);
    [DllImport("Native024", EntryPoint = "oii")] internal static extern void oii(aha* p0);
    [DllImport("Native024", EntryPoint = "oit")] internal static extern void oit(ahb* p0);
    [DllImport("Native024", EntryPoint = "oje")] internal static extern void oje(ahc* p0);
    [DllImport("Native024", EntryPoint = "oke")] internal static extern void oke(global::std.ContainerBase* p0, global::ATL.NativeCopyHandle* p1);
    [DllImport("Native024", EntryPoint = "okl")] internal static extern void okl(hw* p0, hw* p1);
    [DllImport("Native024", EntryPoint = "olg")] internal static extern void olg(CWrkSubVarObject* p0);
    [DllImport("Native024", EntryPoint = "olm")] internal static extern void olm(aha* p0, int p1);
    [DllImport("Native024", EntryPoint = "olq")] internal static extern void olq(ahb* p0, int p1);
    [DllImport("Native024", EntryPoint = "olu")] internal static extern void olu(ahc* p0, int p1);
    [DllImport("Native024", EntryPoint = "omu")] internal static extern void omu(global::std.BitVectorBase* p0, global::std.BitReference* p1, global::std.BitVectorIterator p2, ulong p3, bool* p4);
    [DllImport("Native024", EntryPoint = "onc")] internal static extern void onc(global::std.BitVectorIterator* p0, long p1);
    [DllImport("Native024", EntryPoint = "opg")] internal static extern void opg(global::std.BitReference* p0, global::std.BitReference p1, global::std.BitReference p2, global::std.BitReference p3);
    [DllImport("Native024", EntryPoint = "oph")] internal static extern global::ATL.NativeCopyHandle* oph(global::ATL.NativeCopyHandle* p0, global::ATL.NativeCopyHandle* p1, global::ATL.NativeCopyHandle* p2, global::std.IteratorBase* p3);
    [DllImport("Native024", EntryPoint = "opk")] internal static extern void opk(global::std.BitReference p0, global::std.BitReference p1, bool* p2);
    [DllImport("Native024", EntryPoint = "opo")] internal static extern void opo(uint* p0, ulong p1, uint* p2, global::std.UIntPointer* p3, global::std.AllocTag p4);
    [DllImport("Native024", EntryPoint = "oqp")] internal static extern void oqp(global::ATL.NativeCopyHandle* p0, global::ATL.NativeCopyHandle* p1);
    [DllImport("Native024", EntryPoint = "otr")] internal static extern void otr();
    [DllImport("Native024", EntryPoint = "owf")] internal static extern int owf(CToolBar* p0, ulong p1);
    [DllImport("Native024", EntryPoint = "pxd")] internal static extern _TREEITEM* pxd(CTreeCtrl* p0, uint p1, sbyte* p2, int p3, int p4, uint p5, uint p6, long p7, _TREEITEM* p8, _TREEITEM* p9);
    [DllImport("Native024", EntryPoint = "pzr")] internal static extern void pzr(CWrkDataFlow* p0, sbyte* p1);
    [DllImport("Native024", EntryPoint = "qdi")] internal static extern void qdi(CWrkProfileData* p0, CWrkProfileData* p1);
    [DllImport("Native024", EntryPoint = "qee")] internal static extern void qee(CWrkDataFlowEntity* p0, CWrkDataFlowEntity* p1);
    [DllImport("Native024", EntryPoint = "qke")] internal static extern global::CWrkLoggingData* qke(global::gs* p0, int p1, long p2);
    [DllImport("Native024", EntryPoint = "qke")] internal static extern global::CWrkLoggingData* qke(global::gs* p0, sbyte* p1, long p2);
    [DllImport("Native024", EntryPoint = "qkf")] internal static extern void qkf(gs* p0, CWrkLoggingData* p1, bool p2);
    [DllImport("Native024", EntryPoint = "qkm")] internal static extern void qkm(gt* p0, gt* p1);
    [DllImport("Native024", EntryPoint = "qkr")] internal static extern void qkr(gu* p0, gu* p1);
    [DllImport("Native024", EntryPoint = "qkx")] internal static extern void qkx(gw* p0, gw* p1);
    [DllImport("Native024", EntryPoint = "qla")] internal static extern void qla(gx* p0, gx* p1);
    [DllImport("Native024", EntryPoint = "qld")] internal static extern void qld(gy* p0, gy* p1);
    [DllImport("Native024", EntryPoint = "qnb")] internal static extern void qnb(global::std.apc* p0);
    [DllImport("Native024", EntryPoint = "qrd")] internal static extern void qrd();
    [DllImport("Native024", EntryPoint = "qso")] internal static extern int qso(hn* p0, CWrkSubVarObject* p1);
    [DllImport("Native024", EntryPoint = "quc")] internal static extern void quc();
    [DllImport("Native024", EntryPoint = "qvy")] internal static extern void qvy();
    [DllImport("Native024", EntryPoint = "qzw")] internal static extern void qzw();
    [DllImport("Native024", EntryPoint = "raa")] internal static extern int raa(CDialog* p0, ulong p1, CWnd* p2);
    [DllImport("Native024", EntryPoint = "rbj")] internal static extern AFX_MSGMAP* rbj();
    [DllImport("Native024", EntryPoint = "red")] internal static extern void red();
    [DllImport("Native024", EntryPoint = "rgw")] internal static extern void rgw(CWrkManagedType* p0);
    [DllImport("Native024", EntryPoint = "riw")] internal static extern void riw(ajq* p0, ajq* p1);
    [DllImport("Native024", EntryPoint = "rkz")] internal static extern void rkz(gd* p0, gd* p1);
    [DllImport("Native024", EntryPoint = "rmq")] internal static extern void rmq(CWrkEnumType* p0);
    [DllImport("Native024", EntryPoint = "roq")] internal static extern void roq();
    [DllImport("Native024", EntryPoint = "rpi")] internal static extern int rpi(CListCtrl* p0, int p1, int p2, uint p3, long p4, int p5, uint p6, uint p7, long p8);
    [DllImport("Native024", EntryPoint = "rpk")] internal static extern int rpk(CListCtrl* p0, uint p1, int p2, sbyte* p3, uint p4, uint p5, int p6, long p7);
    [DllImport("Native024", EntryPoint = "rqs")] internal static extern void rqs(CWrkWatch* p0);
    [DllImport("Native024", EntryPoint = "rqy")] internal static extern AFX_MSGMAP* rqy();
    [DllImport("Native024", EntryPoint = "rqz")] internal static extern void rqz(CWrkWatch* p0);
    [DllImport("Native024", EntryPoint = "rrb")] internal static extern void rrb(CWrkWatch* p0, bool p1);
    [DllImport("Native024", EntryPoint = "rrm")] internal static extern void rrm(CWrkWatch* p0);
    [DllImport("Native024", EntryPoint = "rrs")] internal static extern AFX_MSGMAP* rrs();
    [DllImport("Native024", EntryPoint = "rtl")] internal static extern void rtl();
    [DllImport("Native024", EntryPoint = "rvb")] internal static extern void rvb(CWrkBrowsingNode* p0, CWrkBrowsingNode* p1);
    [DllImport("Native024", EntryPoint = "rvv")] internal static extern bool rvv(CWrkPropertiesDescription* p0, CWrkPropertiesDescription* p1);
    [DllImport("Native024", EntryPoint = "rxg")] internal static extern AFX_MSGMAP* rxg();
    [DllImport("Native024", EntryPoint = "sbw")] internal static extern void sbw(global::std.PropertiesTraits* p0, global::std.PropertiesIterator* p1);
    [DllImport("Native024", EntryPoint = "scn")] internal static extern void scn(global::std.BrowsingTraits* p0, global::std.BrowsingIterator* p1);
    [DllImport("Native024", EntryPoint = "sds")] internal static extern void sds(global::std.NodeRef* p0);
    [DllImport("Native024", EntryPoint = "sfs")] internal static extern void sfs(global::std.StdVectorHeaderH* p0, global::std.StdVectorIteratorA* p1);
    [DllImport("Native024", EntryPoint = "sgy")] internal static extern void sgy(global::std.EnumNameTraits* p0);
    [DllImport("Native024", EntryPoint = "she")] internal static extern void she(global::std.EnumNameTraits* p0, global::std.EnumNameIterator* p1);
    [DllImport("Native024", EntryPoint = "shr")] internal static extern void shr(global::std.PropertiesTraits* p0);
    [DllImport("Native024", EntryPoint = "sih")] internal static extern void sih(global::std.BrowsingTraits* p0);
    [DllImport("Native024", EntryPoint = "sjd")] internal static extern void sjd(global::std.PropertyNodeRef* p0);
    [DllImport("Native024", EntryPoint = "sje")] internal static extern void sje(global::std.EnumNodeRef* p0);
    [DllImport("Native024", EntryPoint = "ssp")] internal static extern long ssp(global::std.KeyLessComparer* p0, global::ATL.NativeCopyHandle* p1);
    [DllImport("Native024", EntryPoint = "ssr")] internal static extern long ssr(global::std.KeyValueAllocator* p0, global::ATL.NativeCopyHandle* p1);
    [DllImport("Native024", EntryPoint = "ssv")] internal static extern long ssv(global::std.KeyValueAllocatorAlt* p0, global::ATL.NativeCopyHandle* p1);
    [DllImport("Native024", EntryPoint = "szj")] internal static extern void szj(HeadNode* p0);
    [DllImport("Native024", EntryPoint = "szk")] internal static extern void szk(KeyValueHandleAlt* p0);
    [DllImport("Native024", EntryPoint = "tbp")] internal static extern void tbp(StdTreeBaseW* p0);
    [DllImport("Native024", EntryPoint = "tbq")] internal static extern void tbq(NodeRef* p0);
    [DllImport("Native024", EntryPoint = "tbr")] internal static extern void tbr(PropertyNodeRef* p0);
    [DllImport("Native024", EntryPoint = "tbs")] internal static extern void tbs(EnumNodeRef* p0);
    [DllImport("Native024", EntryPoint = "tdb")] internal static extern void tdb(CWrkBrowsingNode* p0, uint p1);
    [DllImport("Native024", EntryPoint = "tex")] internal static extern void tex(CWrkBrowsingNode* p0, CWrkBrowsingNode* p1);
    [DllImport("Native024", EntryPoint = "tfd")] internal static extern void tfd(CWrkPropertiesDescription* p0, CWrkPropertiesDescription* p1);
    [DllImport("Native024", EntryPoint = "thl")] internal static extern void thl();
    [DllImport("Native024", EntryPoint = "tjr")] internal static extern void tjr();
    [DllImport("Native024", EntryPoint = "tkq")] internal static extern AFX_MSGMAP* tkq();
    [DllImport("Native024", EntryPoint = "tkt")] internal static extern void tkt(CWrkVariableDlg* p0);
    [DllImport("Native024", EntryPoint = "tmu")] internal static extern void tmu(global::std.VarListVector* p0);
    [DllImport("Native024", EntryPoint = "tpz")] internal static extern void tpz();
    [DllImport("Native024", EntryPoint = "tsn")] internal static extern void tsn();
    [DllImport("Native024", EntryPoint = "tzs")] internal static extern int tzs(CWrkWorkflowDump* p0, global::ATL.NativeCopyHandle* p1, global::ATL.NativeCopyHandle* p2);
    /// <summary>
    /// The C runtime ungetc takes an int, so it can be passed EOF (-1), in which case it pushes
    /// nothing back. This binding declares the value as byte, which cannot hold -1.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "ungetc")] internal static extern int ungetc(byte p0, _iobuf* p1);
    [DllImport("Native024", EntryPoint = "vgl")] internal static extern int vgl(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);
    [DllImport("Native024", EntryPoint = "vgp")] internal static extern int vgp(global::ATL.NativeCopyHandle* p0, sbyte* p1);
    [DllImport("Native024", EntryPoint = "vgp")] internal static extern int vgp(global::NativeCopyHandle* p0, int p1);
    [DllImport("Native024", EntryPoint = "vgp")] internal static extern int vgp(global::ATL.NativeCopyHandle* p0, int p1);
    [DllImport("Native024", EntryPoint = "vgq")] internal static extern void vgq(int p0, sbyte* p1);
    [DllImport("Native024", EntryPoint = "vgr")] internal static extern void vgr(global::ATL.NativeCopyHandle* p0);
    [DllImport("Native024", EntryPoint = "vgr")] internal static extern void vgr(NativeCopyHandle* p0);
    [DllImport("Native024", EntryPoint = "vgs")] internal static extern void vgs(global::ATL.NativeCopyHandle* p0, global::ATL.NativeCopyHandle* p1);
    [DllImport("Native024", EntryPoint = "vgu")] internal static extern void vgu(global::ATL.NativeLibraryHandle* p0);
    [DllImport("Native024", EntryPoint = "vgv")] internal static extern int vgv(NativeLibraryHandle* p0);
    [DllImport("Native024", EntryPoint = "vgv")] internal static extern sbyte* vgv(global::ATL.NativeLibraryHandle* p0);
    [DllImport("Native024", EntryPoint = "vhd")] internal static extern void vhd(CUIntArray* p0, long p1, long p2);
    [DllImport("Native024", EntryPoint = "vhi")] internal static extern void vhi(CPtrArray* p0, long p1, long p2);
    [DllImport("Native024", EntryPoint = "vhj")] internal static extern void vhj(CPtrArray* p0);
    [DllImport("Native024", EntryPoint = "vhq")] internal static extern uint vhq(CArchive* p0, void* p1, uint p2);
    [DllImport("Native024", EntryPoint = "vki")] internal static extern CBrush* vki(void* p0);
    [DllImport("Native024", EntryPoint = "vkj")] internal static extern int vkj(CGdiObject* p0, void* p1);
    [DllImport("Native024", EntryPoint = "vlm")] internal static extern int vlm(global::CMenu* p0, int p1);
    [DllImport("Native024", EntryPoint = "vlw")] internal static extern void vlw(CPtrArray* p0, int p1, int p2);
    [DllImport("Native024", EntryPoint = "vmk")] internal static extern int vmk(global::CMapStringToString* p0, sbyte* p1);
    [DllImport("Native024", EntryPoint = "vmr")] internal static extern void vmr(CSingleLock* p0);
    [DllImport("Native024", EntryPoint = "vne")] internal static extern int vne(CWnd* p0, sbyte* p1, sbyte* p2, uint p3);
    [DllImport("Native024", EntryPoint = "vnh")] internal static extern int vnh(CWnd* p0);
    [DllImport("Native024", EntryPoint = "vqm")] internal static extern int vqm(CTreeCtrl* p0, _TREEITEM* p1, uint p2, long p3, int p4, int p5, uint p6, uint p7, long p8);
    [DllImport("Native024", EntryPoint = "vrd")] internal static extern CRuntimeClass* vrd();
    [DllImport("Native024", EntryPoint = "vrl")] internal static extern void vrl(CWrkComboBoxTreeFolder* p0);
    [DllImport("Native024", EntryPoint = "vrt")] internal static extern void vrt(CWrkResizableDlg* p0, uint p1, tagRECT* p2);
    [DllImport("Native024", EntryPoint = "vsd")] internal static extern CRuntimeClass* vsd();
    [DllImport("Native024", EntryPoint = "vse")] internal static extern void vse(CEdit* p0);
    [DllImport("Native024", EntryPoint = "vsh")] internal static extern CRuntimeClass* vsh();
    [DllImport("Native024", EntryPoint = "vuh")] internal static extern void vuh(CStringArray* p0, long p1, long p2);
    [DllImport("Native024", EntryPoint = "vuk")] internal static extern void vuk(CWnd* p0);
}
