// Stands in for the native functions that LedaFlowLink110's Module1 (part 006) calls: the C runtime, MFC/ATL/STL
// helpers and the Win32 API. srand/rand are managed and follow the C runtime's generator exactly (PXScrambleInt replays
// its sequence); every other function is an extern bound to its Win32 library or to the stand-in library
// "LedaFlowLinkNative". No job of the part calls one of those.
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    private const string Lib = "LedaFlowLinkNative";

    // ---- C runtime random numbers: per thread, seed 1 until srand is called ----
    [System.ThreadStatic] private static uint? holdrand;

    internal static void srand(uint seed) => holdrand = seed;

    internal static int rand()
    {
        uint seed = (holdrand ?? 1u) * 214013u + 2531011u;
        holdrand = seed;
        return (int)((seed >> 16) & 0x7fff);
    }

    // ---- Win32 ----
    [DllImport("kernel32.dll")] internal static extern int DeleteFileA(sbyte* lpFileName);
    [DllImport("kernel32.dll")] internal static extern uint GetTempFileNameA(sbyte* lpPathName, sbyte* lpPrefixString, uint uUnique, sbyte* lpTempFileName);
    [DllImport("user32.dll")] internal static extern long DispatchMessageA(tagMSG* lpMsg);
    [DllImport("user32.dll")] internal static extern int MessageBoxA(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType);
    [DllImport("advapi32.dll")] internal static extern int RegDeleteValueA(HKEY__* hKey, sbyte* lpValueName);
    [DllImport("oleaut32.dll")] internal static extern uint SysStringLen(ulong bstr);

    // ---- C runtime ----
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void* @new(ulong size);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void delete(void* p, ulong size);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void delete(void* p, void* place);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int fgetc(_iobuf* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int fputc(sbyte c, _iobuf* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int ungetc(byte c, _iobuf* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int _atexit_m(delegate*<void> func);

    // ---- MFC / ATL / STL helpers ----
    internal static bool bae;
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void AfxTryCleanup();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void* fee(ulong _Count, ulong _Sz, bool _Adjust);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void fef(void* _Ptr, ulong _Count, ulong _Sz);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void fid();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void fqm(void* self, void* other);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void fys(void* ptr, void* val);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void gdy(void* self);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void gea(void* self);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void gec(void* self);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern ATL.dn* gfz(ATL.dn* first, ATL.dn* last, ATL.dn* dest, std.wk* al);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern MBALXML.VarXmlDef* gga(MBALXML.VarXmlDef* first, MBALXML.VarXmlDef* last, MBALXML.VarXmlDef* dest, std.ads* al);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void ggq(void* ptr, uint flags);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void gik();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int giu(double* value, CExtFileIOString* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int giv(sbyte* value, CExtFileIOString* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int giw(int* value, CExtFileIOString* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int gix(uint* value, CExtFileIOString* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int giy(uint* value, CExtFileIOString* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int giz(short* value, CExtFileIOString* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int gja(bool* value, CExtFileIOString* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int gjb(int* value, CExtFileIOString* file);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void gko();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void gor();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern HKEY__* got(uint access, sbyte* subKey, HKEY__* root);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int gpb(_SYSTEMTIME* time, double* date);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void gqn();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void grt(void* self);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void grv(void* self);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void guv();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void gwq();
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int gxs(void* left, void* right);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern std.ct* hbl(std.ct* first, std.ct* last, std.ct* dest, std.wo* al);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void hbz(void* ptr, uint flags);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void hct(void* self);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void heh(void* ptr, void* val);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void iaz(void* ptr, void* val);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void ibe(ulong p);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern int icg(ATL.dn* str, sbyte* psz);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void idm(void* self, void* s);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void ids(ATL.dn* s, sbyte c);
    [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] internal static extern void iea(void* self, long index, long count);
}
