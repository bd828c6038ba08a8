// Stands in for the native MFC, ATL, C runtime, STL and simulator-link structures that LedaFlowLink110 (part 006)
// handles only through pointers. Each is opaque; a size is given where the code states one (the deleting destructors
// and allocator calls of Module1.NativeMethods.cs).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass] internal struct AFX_EXCEPTION_LINK { }
[NativeCppClass] internal struct CEquipXml { }
[NativeCppClass] internal struct CException { }
[NativeCppClass] internal struct CExtFileIOString { }
[NativeCppClass] internal struct CHistoricalDataTableXml { }
[NativeCppClass] internal struct CHistoryRunXml { }
[NativeCppClass] internal struct CHistoryXml { }
[NativeCppClass] internal struct CPaintDC { }
/// <summary>
/// Empty here, so sizeof gives 1 byte; the MFC CString holds a single pointer to its character
/// data, 8 bytes in a 64-bit process.
/// </summary>
[NativeCppClass] internal struct CString { }
[NativeCppClass] internal struct CStringArray { }
[NativeCppClass] internal struct CUtlStringArray { }
[NativeCppClass] internal struct CUtlStringStream { }
[StructLayout(LayoutKind.Sequential, Size = 176)] [NativeCppClass] internal struct CXmlEquipmentItem { private long m_value; }
[StructLayout(LayoutKind.Sequential, Size = 80)] [NativeCppClass] internal struct CXmlEquipmentVariable { private long m_value; }
[StructLayout(LayoutKind.Sequential, Size = 120)] [NativeCppClass] internal struct CXmlModuleData { private long m_value; }
/// <summary>
/// Empty here (sizeof 1); windows.h with STRICT declares handle types such as HKEY__ as a struct of
/// one int, 4 bytes.
/// </summary>
[NativeCppClass] internal struct HKEY__ { }
[NativeCppClass] internal struct HWND__ { }
[NativeCppClass] internal struct IDispatch { }
[NativeCppClass] internal struct PVTEOSLUMPRULE { }
[NativeCppClass] internal struct PVTEOSLUMPRULEFOLDER { }
[NativeCppClass] internal struct PVTEOSLUMPRULE_COMPONENT { }
[NativeCppClass] internal struct PVTEOSLUMPRULE_COMPONENT_ADDITION { }
/// <summary>
/// Empty here (sizeof 1), unlike the Win32 SYSTEMTIME, which holds eight WORD fields, 16 bytes.
/// </summary>
[NativeCppClass] internal struct _SYSTEMTIME { }
/// <summary>
/// Empty here (sizeof 1); the COM support class _bstr_t holds a single pointer to its Data_t, so it
/// is pointer-sized.
/// </summary>
[NativeCppClass] internal struct _bstr_t { [NativeCppClass] internal struct Data_t { } }
[NativeCppClass] internal struct _iobuf { }
[NativeCppClass] internal struct _tAddVar { }
[NativeCppClass] internal struct _tComposition { }
[NativeCppClass] internal struct _tEquip { }
[NativeCppClass] internal struct _tErrorReturn { }
[NativeCppClass] internal struct _tExtNodeResults { }
[NativeCppClass] internal struct _tExtResults { }
[NativeCppClass] internal struct _tFileInOut { }
[NativeCppClass] internal struct _tGetFileList { }
[NativeCppClass] internal struct _tGetSetData { }
[NativeCppClass] internal struct _tGetVar2 { }
[NativeCppClass] internal struct _tLoadCase { }
[NativeCppClass] internal struct _tLoop { }
[NativeCppClass] internal struct _tOptGetSet { }
[NativeCppClass] internal struct _tOptVar { }
[NativeCppClass] internal struct _tOptimiser { }
[NativeCppClass] internal struct _tPubVarEval { }
[NativeCppClass] internal struct _tPubVarEval2 { }
[NativeCppClass] internal struct _tPublishedVariable { }
[NativeCppClass] internal struct _tQueryVer { }
[NativeCppClass] internal struct _tResolveDate { }
[NativeCppClass] internal struct _tResolveTagData { }
[NativeCppClass] internal struct _tSetConnection { }
[NativeCppClass] internal struct _tSetVar { }
[NativeCppClass] internal struct _tTagDataPaint { }
[NativeCppClass] internal struct _tTimestep { }
[NativeCppClass] internal struct _tTransferVar { }
[NativeCppClass] internal struct _tVoidageVariables { }
[NativeCppClass] internal struct _tWAG { }
[NativeCppClass] internal struct ald { }
/// <summary>
/// Empty here (sizeof 1), while the Win32 MSG takes 48 bytes in a 64-bit process.
/// </summary>
[NativeCppClass] internal struct tagMSG { }

namespace std
{
    [NativeCppClass] internal struct _Container_base0 { }
    [NativeCppClass] internal struct _Nil { }
    [NativeCppClass] internal struct _Really_trivial_ptr_iterator_tag { }
    [NativeCppClass] internal struct abp { }
    [NativeCppClass] internal struct abq { }
    [NativeCppClass] internal struct adq { }
    [NativeCppClass] internal struct adr { }
    [NativeCppClass] internal struct ads { }
    [NativeCppClass] internal struct adu { }
    [NativeCppClass] internal struct adv { }
    [NativeCppClass] internal struct agk { }
    [NativeCppClass] internal struct agl { }
    [NativeCppClass] internal struct ail { }
    [NativeCppClass] internal struct aim { }
    [NativeCppClass] internal struct ain { }
    [NativeCppClass] internal struct aio { }
    [NativeCppClass] internal struct aip { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct air { private long m_value; }
    [NativeCppClass] internal struct ais { }
    [StructLayout(LayoutKind.Sequential, Size = 40)] [NativeCppClass] internal struct aiu { private long m_value; }
    [NativeCppClass] internal struct aiv { }
    [NativeCppClass] internal struct aiw { }
    [NativeCppClass] internal struct aix { }
    [NativeCppClass] internal struct aiy { }
    [NativeCppClass] internal struct aiz { }
    [NativeCppClass] internal struct aja { }
    [NativeCppClass] internal struct alb { }
    [NativeCppClass] internal struct alc { }
    [NativeCppClass] internal struct ale { }
    [StructLayout(LayoutKind.Sequential, Size = 96)] [NativeCppClass] internal struct alf { private long m_value; }
    [NativeCppClass] internal struct alg { }
    [NativeCppClass] internal struct alh { }
    [NativeCppClass] internal struct ali { }
    [NativeCppClass] internal struct alj { }
    [NativeCppClass] internal struct alk { }
    [NativeCppClass] internal struct all { }
    [NativeCppClass] internal struct alp { }
    [NativeCppClass] internal struct alq { }
    [NativeCppClass] internal struct alr { }
    [NativeCppClass] internal struct als { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ct { private long m_value; }
    [NativeCppClass] internal struct hm { }
    [NativeCppClass] internal struct hy { }
    [NativeCppClass] internal struct uj { }
    [NativeCppClass] internal struct ur { }
    [NativeCppClass] internal struct ut { }
    [NativeCppClass] internal struct uv { }
    [NativeCppClass] internal struct wh { }
    [NativeCppClass] internal struct wi { }
    [NativeCppClass] internal struct wk { }
    [NativeCppClass] internal struct wo { }
    [NativeCppClass] internal struct wv { }
    [NativeCppClass] internal struct xc { }
    [NativeCppClass] internal struct xd { }
    [NativeCppClass] internal struct xe { }
    [NativeCppClass] internal struct xf { }
    [NativeCppClass] internal struct xk { }
    [NativeCppClass] internal struct xn { }
}
namespace ATL
{
    /// <summary>
    /// Empty here (sizeof 1); the ATL COleDateTime holds a DATE (a double) and a status, 16 bytes
    /// in all.
    /// </summary>
    [NativeCppClass] internal struct COleDateTime { }
    /// <summary>
    /// Empty here (sizeof 1); the ATL CTime holds a single 64-bit time value, 8 bytes.
    /// </summary>
    [NativeCppClass] internal struct CTime { }
    [NativeCppClass] internal struct dn { }
    [NativeCppClass] internal struct fy { }
}
namespace MBALXML
{
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct VarXmlDef { private long m_value; }
}
