/*
 * Gathers the native entry points this assembly calls and the managed helpers built on them. Most
 * members are thin wrappers over Win32 or RDOLinkNative calls, checked integer arithmetic, and a
 * day-serial calendar whose year 0 is 1900. Managed objects (string lists, RDOCandidates,
 * RDOCaseDetails, the module error text) are kept reachable from native structs by storing a
 * GCHandle in each struct's first eight bytes; the holder's handle must be allocated before any
 * read, set or replace. Module load raises ModuleRefCount and records a stage message so a failure
 * reports where it stopped, and OnAppDomainExit undoes that once. The remaining static fields
 * share state between these load, unload and exit-table steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using b;

internal unsafe partial class Module1
{
    /// <summary>
    /// Unload guard. OnAppDomainExit swaps in 1 with Interlocked.Exchange and proceeds only if the
    /// old value was 0, so the unload steps run at most once until ResetExitGuard puts it back to
    /// 0. FixedAddressValueType keeps this static at one address so native code can hold a pointer
    /// to it.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitGuardFlag;

    /// <summary>
    /// Progress marker kept with the other Progress statics; ResetProgressOne returns it to
    /// Progress.NotStarted, and the other three fields follow the same pattern with their own reset
    /// methods.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress ProgressOne;

    [FixedAddressValueType]
    internal static Progress ProgressTwo;

    /// <summary>
    /// OnAppDomainExit does nothing while this is 0, so the unload work is skipped for a module
    /// whose startup never raised the depth. ResetStartupDepth sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int StartupDepth;

    /// <summary>
    /// Cleared only by ResetShutdownRequested in this class; it starts false like any static bool.
    /// </summary>
    [FixedAddressValueType]
    internal static bool ShutdownRequested;

    /// <summary>
    /// Reset to Progress.NotStarted by ResetProgressThree; ProgressFour below is reset the same way
    /// by ResetProgressFour.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress ProgressThree;

    [FixedAddressValueType]
    internal static Progress ProgressFour;

    /// <summary>
    /// End of the per-appdomain exit list. _initatexit_app_domain sets it equal to the begin
    /// pointer, so a freshly set up list holds no entries.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw pointer form of a GCHandle. Null means no handle; GetManagedValue turns a non-null value
    /// back into a GCHandle, and SetManagedValue clears it before handing the new object on.
    /// </summary>
    [FixedAddressValueType]
    internal static void* ManagedValueHandle;

    /// <summary>
    /// Counts outstanding IncrementManagedRef calls. It is reset to 0 whenever a new lock object is
    /// created, and DecrementManagedRef releases the slot when it drops back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int InitRefCount;

    /// <summary>
    /// Entry capacity of the per-appdomain exit list, set to 32 because the list buffer is 256
    /// bytes and each entry is an eight-byte function pointer (256 / 8 = 32).
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the per-appdomain exit list, stored in the encoded form returned by EncodePointer,
    /// so it has to go through DecodePointer before it can be dereferenced.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Reverses EncodePointer; the exit-list pointers above are stored encoded and must be decoded
    /// before use.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Security.SecurityCritical]
    public static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Used by _initatexit_m and _initatexit_app_domain to encode the freshly allocated exit-list
    /// buffers before storing them in the static fields.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    public static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Takes the section plus two uint arguments and returns an int; GetCriticalSectionError treats
    /// a 0 return as failure and then reads the thread's last error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int EnterCriticalSectionNative(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    /// <summary>
    /// Construct, leave and terminate entry points for the ATL COM module object; construction
    /// hands back the same pointer it was given so calls can be chained.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.CAtlComModule* ConstructAtlComModule(ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void LeaveCriticalSectionNative(ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void TermAtlComModule(ATL.CAtlComModule* p0);

    /// <summary>
    /// Pair for ConstructString below: every NativeBlock8 built by a ConstructString overload has
    /// to go through DestroyString once to release its native storage.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyString(ATL.NativeBlock8* p0);

    /// <summary>
    /// Builds an empty native string in caller-supplied memory p0; the overloads at 344 and 349
    /// build it from a char pointer or from another NativeBlock8.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* ConstructString(ATL.NativeBlock8* p0);

    /// <summary>
    /// Returns the writable character buffer of a native string. The Release… calls at 496 and 506
    /// end such an edit.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetStringBufferNative(ATL.ej* p0);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern short GetKeyState(int p0);

    /// <summary>
    /// Returns the current module state; AfxGetStaticModuleState at 477 gives the module's own
    /// state, and ConstructMaintainState switches to one for the life of its AFX_MAINTAIN_STATE2.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern AFX_MODULE_STATE* AfxGetModuleState();

    /// <summary>
    /// Returns the process heap handle that HeapAlloc, HeapReAlloc, HeapSize and HeapFree take as
    /// their first argument.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* GetProcessHeap();

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeMemory(void* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _stricmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Destroys a private heap created by HeapCreate; the process heap from GetProcessHeap is not
    /// meant to be passed here.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int HeapDestroy(void* p0);

    /// <summary>
    /// Joins drive, directory, name and extension into one path in p0; _splitpath at 187 does the
    /// reverse, filling caller buffers from a full path.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _makepath(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern HWND__* GetActiveWindow();

    /// <summary>
    /// Allocates p2 bytes from heap p0 with flags p1 and returns null on failure unless the flags
    /// ask for an exception instead.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* HeapAlloc(void* p0, uint p1, ulong p2);

    /// <summary>
    /// RaiseNativeException always passes 0 arguments and a null argument array to this call.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void RaiseException(uint p0, uint p1, uint p2, ulong* p3);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* HeapReAlloc(void* p0, uint p1, void* p2, ulong p3);

    /// <summary>
    /// Length of a BSTR in bytes, not characters; CopyBstr passes it to SysAllocStringByteLen so
    /// the copy has exactly the same byte count.
    /// </summary>
    [DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint SysStringByteLen(char* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    /// <summary>
    /// Allocates a new BSTR holding p1 bytes copied from p0; the caller owns the result and frees
    /// it with SysFreeString.
    /// </summary>
    [DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    /// <summary>
    /// Returns a negative HRESULT on failure; CopyVariant passes that result through unchanged,
    /// while CopyVariantWrapper turns it into a thrown error.
    /// </summary>
    [DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    /// <summary>
    /// Sized delete overload; the unsized one at 261 is what DeleteObjectMemory calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void delete(void* p0, ulong p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _splitpath(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong HeapSize(void* p0, uint p1, void* p2);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* _strdup(sbyte* p0);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetEnvironmentVariableA(sbyte* p0, sbyte* p1, uint p2);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int UnregisterClassA(sbyte* p0, HINSTANCE__* p1);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int HeapFree(void* p0, uint p1, void* p2);

    /// <summary>
    /// Sized array delete; the unsized DeleteArray at 468 is what FreeArrayPointer calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteArraySized(void* p0, ulong p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Native C++ throw. Like the other __Cxx exception helpers in this group, it takes opaque
    /// pointers to native exception objects and throw information.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxDetectRethrow(void* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// Exception filter helper for native C++ exceptions; returns an int the caller feeds to its
    /// filter decision.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __ExceptionPtrDestroy(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void delete(void* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint _clearfp();

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowNativeError(sbyte* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowNativeErrorMessage(sbyte* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CleanupNativeState();

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __ExceptionPtrCopy(void* p0, void* p1);

    /// <summary>
    /// Native operator new; the @ lets the C# keyword serve as the name. AllocateBstrData and
    /// AllocateMemory both forward their sizes here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* @new(ulong p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Copies p2 bytes from p1 to p0 and is defined for overlapping ranges, unlike a plain copy.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* memmove(void* p0, void* p1, ulong p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _isnan(double p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// Reads a value from the user's profile settings into buffer p3 of size p4, using p2 when the
    /// key is absent.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetProfileStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, uint p4);

    /// <summary>
    /// ParseLong, ParseDouble at 419 and ParseInt at 424 each take a zero-terminated char pointer
    /// and return the parsed number.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ParseLong(sbyte* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long _time64(long* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int tolower(int p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong strftime(sbyte* p0, ulong p1, sbyte* p2, tm* p3);

    /// <summary>
    /// Builds a native string from a zero-terminated char pointer.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* ConstructString(ATL.NativeBlock8* p0, sbyte* p1);

    /// <summary>
    /// Builds a native string as a copy of another NativeBlock8.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* ConstructString(ATL.NativeBlock8* p0, ATL.NativeBlock8* p1);

    [DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void VariantInit(tagVARIANT* p0);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* LocalFree(void* p0);

    /// <summary>
    /// Builds a native pointer array in caller memory; FreePtrArray at 369 tears it down, and
    /// ClearPtrArray empties it without destroying it.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CPtrArray* CreatePtrArray(CPtrArray* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreePtrArray(CPtrArray* p0);

    /// <summary>
    /// Destroy and copy routines for style pointer arrays and for lists of them; each Copy takes
    /// the target first and the source second and returns the target.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyStyleArray(CGXStylePtrArray* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CGXStylePtrArray* CopyStyleArray(CGXStylePtrArray* p0, CGXStylePtrArray* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyStyleArrayList(CGXStylePtrArrayPtrArray* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CGXStylePtrArrayPtrArray* CopyStyleArrayList(CGXStylePtrArrayPtrArray* p0, CGXStylePtrArrayPtrArray* p1);

    /// <summary>
    /// Called by CheckHResult and CopyVariantWrapper only after they have seen a negative HRESULT,
    /// so the call is expected to throw rather than return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);

    /// <summary>
    /// Allocates a BSTR from a native string; the caller owns the result and releases it with
    /// SysFreeString.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern char* AllocSysStringFromString(ATL.NativeBlock8* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* AssignString(ATL.NativeBlock8* p0, sbyte* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetAtlLength(ATL.ej* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int isdigit(int p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* FindChar(sbyte* p0, int p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double ParseDouble(sbyte* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ParseInt(sbyte* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* AllocateRaw(ulong p0);

    [DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SysFreeString(char* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* strncpy(sbyte* p0, sbyte* p1, ulong p2);

    /// <summary>
    /// Sets the array size to p1 with growth p2; ClearPtrArray passes 0 and -1 so the array is
    /// emptied.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitPtrArrayRange(CPtrArray* p0, long p1, long p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetPtrArrayItem(CPtrArray* p0, long p1, void* p2);

    [DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern char* SysAllocString(char* p0);

    /// <summary>
    /// Converts a BSTR into a newly allocated ANSI string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* ConvertBstrToAnsi(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteArray(void* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* AssignString(ATL.NativeBlock8* p0, ATL.NativeBlock8* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern AFX_MODULE_STATE* AfxGetStaticModuleState();

    /// <summary>
    /// Switches to module state p1 for the lifetime of p0; DestroyMaintainState at 486 restores the
    /// previous state and must pair with it.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern AFX_MAINTAIN_STATE2* ConstructMaintainState(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyMaintainState(AFX_MAINTAIN_STATE2* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int WindowMessageBoxNative(CWnd* p0, sbyte* p1, sbyte* p2, uint p3);

    /// <summary>
    /// Ends an edit started with GetStringBufferLength or GetStringBufferNative, setting the length
    /// to p1; ReleaseStringBuffer at 506 instead recomputes the length from the terminator.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseStringBufferLength(ATL.ej* p0, int p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetStringBufferLength(ATL.ej* p0, int p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseStringBuffer(ATL.ej* p0);

    /// <summary>
    /// Compares a native string with a char pointer and returns 0 on a match;
    /// StringsEqualInsensitive relies on that 0.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CompareAtlStrings(ATL.NativeBlock8* p0, sbyte* p1);

    [DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint SysStringLen(char* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CException* ConstructException(CException* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* AppendString(ATL.NativeBlock8* p0, sbyte p1);

    /// <summary>
    /// U1 marshals the native one-byte bool, so only the low byte of the native result is read.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsStringEmpty(ATL.ej* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte GetCharAt(ATL.ej* p0, int p1);

    /// <summary>
    /// Registry calls return 0 on success and a Win32 error code otherwise; they do not set the
    /// thread error, so callers test the return value.
    /// </summary>
    [DllImport("advapi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegCloseKey(HKEY__* p0);

    [DllImport("advapi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    /// <summary>
    /// Creates or opens subkey p1 under p0 and writes the resulting handle to p7; that handle must
    /// later be closed with RegCloseKey.
    /// </summary>
    [DllImport("advapi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegCreateKeyExA(HKEY__* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

    [DllImport("advapi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegSetValueExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, byte* p4, uint p5);

    [DllImport("advapi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

    [DllImport("advapi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegDeleteValueA(HKEY__* p0, sbyte* p1);

    /// <summary>
    /// Sets the brush origin on device context p0 and writes the previous origin to p3 when p3 is
    /// not null.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int SetBrushOrgEx(HDC__* p0, int p1, int p2, tagPOINT* p3);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AttachGdiObject(CGdiObject* p0, void* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int DeleteGdiObject(CGdiObject* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxTryCleanup();

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetWindowRect(HWND__* p0, tagRECT* p1);

    [DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern HDC__* CreateCompatibleDC(HDC__* p0);

    /// <summary>
    /// Copies a source rectangle into a destination rectangle on another device context, scaling as
    /// needed; p10 is the raster operation.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int StretchBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, int p8, int p9, uint p10);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxMessageBox(sbyte* p0, uint p1, uint p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AttachDc(CDC* p0, HDC__* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CDC* ConstructDc(CDC* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RestoreDcState(CDC* p0, int p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CGdiObject* SelectGdiObjectNative(HDC__* p0, void* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern HINSTANCE__* AfxFindResourceHandle(sbyte* p0, sbyte* p1);

    /// <summary>
    /// LoadBitmapResource passes an integer resource id cast to a pointer here instead of a real
    /// string.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern HBITMAP__* LoadBitmapW(HINSTANCE__* p0, char* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern AFX_EXCEPTION_LINK* ConstructExceptionLink(AFX_EXCEPTION_LINK* p0);

    [DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetObjectA(void* p0, int p1, void* p2);

    /// <summary>
    /// Builds p0 as p1 followed by the zero-terminated text p2 and returns p0.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* ConcatStrings(ATL.NativeBlock8* p0, ATL.NativeBlock8* p1, sbyte* p2);

    /// <summary>
    /// GetLeftPart and GetRightPart at 662 fill p0 with the first or last p2 characters of p1.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* GetLeftPart(ATL.NativeBlock8* p0, ATL.NativeBlock8* p1, int p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* GetRightPart(ATL.NativeBlock8* p0, ATL.NativeBlock8* p1, int p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int FindCharInString(ATL.NativeBlock8* p0, sbyte* p1, int p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RemoveCharFromString(ATL.NativeBlock8* p0, sbyte p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* AppendString(ATL.NativeBlock8* p0, sbyte* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.NativeBlock8* AppendString(ATL.NativeBlock8* p0, ATL.ej* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte GetCharAtChecked(ATL.ej* p0, int p1);

    /// <summary>
    /// OpenFileHandle, ReadFileBytes, WriteFileBytes and CloseFileHandle work on one native file
    /// object; ReadFileBytes returns the number of bytes actually read.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CFile* OpenFileHandle(CFile* p0, sbyte* p1, uint p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetFileStatus(sbyte* p0, CFileStatus* p1, ATL.CAtlTransactionManager* p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint ReadFileBytes(CFile* p0, void* p1, uint p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void WriteFileBytes(CFile* p0, void* p1, uint p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CloseFileHandle(CFile* p0);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long DispatchMessageA(tagMSG* p0);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetTempFileNameA(sbyte* p0, sbyte* p1, uint p2, sbyte* p3);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ispunct(int p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong SpanCharacters(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Waits on p0 handles from p1 or for input matching mask p4, with timeout p3 in milliseconds;
    /// the return value tells which one ended the wait.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint MsgWaitForMultipleObjects(uint p0, void** p1, int p2, uint p3, uint p4);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetVersionExA(_OSVERSIONINFOA* p0);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetTempPathA(uint p0, sbyte* p1);

    /// <summary>
    /// CreateStringArray and FreeStringArray pair up; ClearStringArray empties the array through
    /// InitStringArrayRange without freeing it.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CStringArray* CreateStringArray(CStringArray* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitStringArrayRange(CStringArray* p0, long p1, long p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetStringArrayItem(CStringArray* p0, long p1, ATL.NativeBlock8* p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetStringArrayItem(CStringArray* p0, long p1, sbyte* p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeStringArray(CStringArray* p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int isalpha(int p0);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int TranslateMessage(tagMSG* p0);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint WaitForSingleObject(void* p0, uint p1);

    /// <summary>
    /// Takes one message if available without blocking; p4 controls whether it is removed from the
    /// queue.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int PeekMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Initializes the application object in p0 with the name p1 and returns p0.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CWinApp* InitWinApp(CWinApp* p0, sbyte* p1);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();

    /// <summary>
    /// Both DLL entry routines take an instance handle, a reason code and a reserved pointer;
    /// InvokeRawDllMainAttach and InvokeRawDllMainDetach call RawDllMain with reason 1 and 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern HINSTANCE__* AfxGetInstanceHandleHelper();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* _getFiberPtrId();

    /// <summary>
    /// Runs native exit processing without ending the process; RunNativeExitCallback calls it only
    /// while NativeStartupOwned is set.
    /// </summary>
    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Thread-safe static initialization helpers; _Init_thread_wait returns a one-byte bool and is
    /// used between the lock and unlock calls below.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool _Init_thread_wait(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    [DllImport("RDOLinkNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// ANSI form only: names and buffer are single-byte strings, and nSize counts bytes including
    /// the terminator.
    /// </summary>
    internal static uint GetEnvironmentVariable(sbyte* lpName, sbyte* lpBuffer, uint nSize)
    {
        return GetEnvironmentVariableA(lpName, lpBuffer, nSize);
    }

    /// <summary>
    /// Maps a Win32 error to an HRESULT. Values that are 0 or have the top bit set when read as int
    /// pass through unchanged; the rest keep their low 16 bits and take the 0x80070000 prefix.
    /// Example: 5 becomes 0x80070005, returned as -2147024891.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint result;
        if ((int)x <= 0)
            result = x;
        else
            result = (x & 65535u) | 2147942400u;
        return (int)result;
    }

    internal static int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
    {
        return MessageBoxA(hWnd, lpText, lpCaption, uType);
    }

    /// <summary>
    /// Multiplies in 64 bits so the true product can be tested. Example: 70000 × 70000 =
    /// 4,900,000,000, which is above uint.MaxValue, so the fixed negative code comes back and
    /// *piResult is left as it was.
    /// </summary>
    internal static int MultiplyUIntChecked(uint* piResult, uint iLeft, uint iRight)
    {
        ulong product = (ulong)iLeft * (ulong)iRight;
        if (product > uint.MaxValue)
            return -2147024362;
        *piResult = (uint)product;
        return 0;
    }

    /// <summary>
    /// Raises a native exception with no arguments; whether execution continues afterwards depends
    /// on dwExceptionFlags and on any handler.
    /// </summary>
    internal static void RaiseNativeException(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
    }

    /// <summary>
    /// The one negative code tested here goes to AfxThrowMemoryException; every other hr, including
    /// a non-negative one, goes to AfxThrowOleException.
    /// </summary>
    internal static void ThrowHResultException(int hr)
    {
        if (hr == -2147024882)
            AfxThrowMemoryException();
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Empty body: nothing is set up on the section here.
    /// </summary>
    internal static void InitCriticalSectionObject(ATL.CComCriticalSection* section)
    {
    }

    /// <summary>
    /// Returns 0 when the native call succeeds; on a 0 return, GetLastError is turned into an
    /// HRESULT through HRESULT_FROM_WIN32, so a failing call gives a negative value.
    /// </summary>
    internal static int GetCriticalSectionError(ATL.CComCriticalSection* section)
    {
        int result = 0;
        if (EnterCriticalSectionNative((_RTL_CRITICAL_SECTION*)section, 0u, 0u) == 0)
            result = HRESULT_FROM_WIN32(GetLastError());
        return result;
    }

    /// <summary>
    /// Always returns 0; DeleteCriticalSection itself reports nothing.
    /// </summary>
    internal static int DeleteCriticalSectionSafe(ATL.CComCriticalSection* section)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        return 0;
    }

    /// <summary>
    /// The CComBSTR's first field is read as the BSTR pointer. A null BSTR gives null back without
    /// allocating; otherwise a new BSTR of the same byte length is returned, and the caller owns
    /// and must free it.
    /// </summary>
    internal static char* CopyBstr(ATL.CComBSTR* bstr)
    {
        char* value = *(char**)bstr;
        if (value == null)
            return null;
        return SysAllocStringByteLen((sbyte*)value, SysStringByteLen(value));
    }

    /// <summary>
    /// Tests only the pointer, so a non-null BSTR of length 0 counts as not empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBstrEmpty(ATL.CComBSTR* bstr)
    {
        return *(char**)bstr == null;
    }

    /// <summary>
    /// Copies pSrc into the wrapper's own VARIANT and passes VariantCopy's HRESULT through without
    /// throwing.
    /// </summary>
    internal static int CopyVariant(ATL.CComVariant* variant, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)variant, pSrc);
    }

    /// <summary>
    /// Writes the manager pointer into the first field of the nil string data, overwriting whatever
    /// pointer was there.
    /// </summary>
    internal static void SetStringManager(ATL.CNilStringData* data, ATL.IAtlStringMgr* pMgr)
    {
        *(ATL.IAtlStringMgr**)data = pMgr;
    }

    /// <summary>
    /// Copies the 64-bit span value and returns target so assignments can be chained.
    /// </summary>
    internal static ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* target, ATL.CFileTimeSpan* span)
    {
        *(long*)target = *(long*)span;
        return target;
    }

    /// <summary>
    /// Always returns 0 and does nothing else.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Source is ignored; target comes back unchanged.
    /// </summary>
    internal static CDumpContext* AssignDumpContext(CDumpContext* target, CDumpContext* dcSrc)
    {
        return target;
    }

    /// <summary>
    /// Reads the source value first, then nulls the source, then writes the target. If target and h
    /// are the same object, the handle survives, because the final write puts back the value read
    /// at the start.
    /// </summary>
    internal static ATL.CHandle* MoveHandle(ATL.CHandle* target, ATL.CHandle* h)
    {
        void* value = *(void**)h;
        *(void**)h = null;
        *(void**)target = value;
        return target;
    }

    /// <summary>
    /// Overwrites the stored handle; any handle already in target is replaced without being closed,
    /// so DetachHandle or close it first if it is still open.
    /// </summary>
    internal static void AttachHandle(ATL.CHandle* target, void* h)
    {
        *(void**)target = h;
    }

    /// <summary>
    /// Hands the handle to the caller and leaves target null, so target no longer refers to it.
    /// </summary>
    internal static void* DetachHandle(ATL.CHandle* target)
    {
        void* value = *(void**)target;
        *(void**)target = null;
        return value;
    }

    internal static ATL.CAtlReleaseManagedClassFactories* ConstructReleaseFactories(ATL.CAtlReleaseManagedClassFactories* factories)
    {
        return factories;
    }

    internal static ATL.IAtlStringMgr* GetStringManager(ATL.CAtlStringMgr* manager)
    {
        return (ATL.IAtlStringMgr*)manager;
    }

    /// <summary>
    /// Passes command 1 to HtmlHelpA with no extra data and reports 1 no matter what HtmlHelpA
    /// returned.
    /// </summary>
    internal static int HelpContents(HWND__* h, sbyte* sHelp)
    {
        HtmlHelpA(h, sHelp, 1u, 0ul);
        return 1;
    }

    /// <summary>
    /// Empty body; bFlag is ignored.
    /// </summary>
    internal static void HelpInit(int bFlag)
    {
    }

    /// <summary>
    /// Passes command 18 with null window and null file, so it is not tied to any window or help
    /// file.
    /// </summary>
    internal static void HelpClose()
    {
        HtmlHelpA(null, null, 18u, 0ul);
    }

    /// <summary>
    /// Opens help through HelpContents first, then sends command 15 with the context id, so two
    /// HtmlHelpA calls are made; the result is always 1.
    /// </summary>
    internal static int HelpContext(HWND__* h, sbyte* sHelp, uint context)
    {
        HelpContents(h, sHelp);
        HtmlHelpA(h, sHelp, 15u, context);
        return 1;
    }

    /// <summary>
    /// Sends command 2 to HtmlHelpA and always reports 1.
    /// </summary>
    internal static int HelpIndex(HWND__* h, sbyte* sHelp)
    {
        HtmlHelpA(h, sHelp, 2u, 0ul);
        return 1;
    }

    /// <summary>
    /// Checks the headroom before adding so the sum can never wrap. Example: tLeft = ulong.MaxValue
    /// - 5 and tRight = 6 leaves headroom 5 &lt; 6, so the error code returns and *ptResult is
    /// untouched.
    /// </summary>
    internal static int AddSizeChecked(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        if (ulong.MaxValue - tLeft < tRight)
            return -2147024362;
        *ptResult = tLeft + tRight;
        return 0;
    }

    /// <summary>
    /// Multiplication by zero is answered straight away, which also keeps the division below from
    /// ever dividing by 0.
    /// </summary>
    internal static int MultiplySizeChecked(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        if (tLeft == 0ul)
        {
            *ptResult = 0ul;
            return 0;
        }
        // Division finds the largest allowed right operand. Example: tLeft = 2 allows up to
        // ulong.MaxValue / 2; any larger tRight returns the error code and *ptResult is left as it
        // was.
        if (ulong.MaxValue / tLeft < tRight)
            return -2147024362;
        *ptResult = tLeft * tRight;
        return 0;
    }

    /// <summary>
    /// Tests the room below int.MaxValue before adding. Example: tLeft = int.MaxValue - 1 and
    /// tRight = 2 leaves room 1 &lt; 2, so the error code returns and *ptResult is unchanged.
    /// </summary>
    internal static int AddIntChecked(int* ptResult, int tLeft, int tRight)
    {
        if (int.MaxValue - tLeft < tRight)
            return -2147024362;
        *ptResult = tLeft + tRight;
        return 0;
    }

    /// <summary>
    /// Rounds n up to a multiple of nAlign by adding nAlign - 1 and masking off the low bits;
    /// nAlign has to be a power of two. Example: n = 13, nAlign = 8 gives (13 + 7) &amp; ~7 = 16.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign)
    {
        return (n + (int)nAlign - 1) & ~((int)nAlign - 1);
    }

    /// <summary>
    /// Same headroom test as AddSizeChecked, on 32-bit unsigned values: any sum above uint.MaxValue
    /// returns the error code and writes nothing.
    /// </summary>
    internal static int AddUIntChecked(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
            return -2147024362;
        *ptResult = tLeft + tRight;
        return 0;
    }

    /// <summary>
    /// Returns seconds from _time64 and also stores them in *_Time when _Time is not null.
    /// </summary>
    internal static long GetTime(long* _Time)
    {
        return _time64(_Time);
    }

    /// <summary>
    /// Loads the date settings first, then the time settings.
    /// </summary>
    internal static void GetDateTimeIniSettings()
    {
        GetDateIniSettings();
        GetTimeIniSettings();
    }

    /// <summary>
    /// Years under 1000 are read as offsets from 1900, so 0 means 1900 and 100 means 2000. The 400
    /// rule is tested before the 100 rule: 100 → 2000 is leap, 0 → 1900 is not, 4 → 1904 is leap.
    /// </summary>
    internal static int isLeapYear(int AiYear)
    {
        int year = AiYear;
        if (AiYear < 1000)
            year = AiYear + 1900;
        if (year % 400 == 0)
            return 1;
        if (year % 100 == 0)
            return 0;
        return year % 4 == 0 ? 1 : 0;
    }

    /// <summary>
    /// Follows isLeapYear, so it accepts both offset years and full years: 0 and 1900 both give
    /// 365, 100 and 2000 both give 366.
    /// </summary>
    internal static int DaysInYear(int AiYear)
    {
        return isLeapYear(AiYear) == 0 ? 365 : 366;
    }

    /// <summary>
    /// Turns the time of day into a fraction of one day. Example: 12:00:00 gives 43200 / 86400 =
    /// 0.5 and 06:00:00 gives 0.25. Always returns 0; values beyond 24 hours give a fraction above
    /// 1.
    /// </summary>
    internal static int HMSToDecimalDays(int AiHour, int AiMin, int AiSec, double* AdTime)
    {
        *AdTime = (AiHour * 60d * 60d + AiMin * 60d + AiSec) / 86400d;
        return 0;
    }

    /// <summary>
    /// Builds a day serial where day 1 is 1 January of year offset 0 (1900). Returns 0 on success
    /// and 1 on rejected input; *AlDate is zeroed first, so a rejected date leaves 0.
    /// </summary>
    internal static int DMYToDate(int AiDay, int AiMonth, int AiYear, int* AlDate)
    {
        *AlDate = 0;
        // Full years above 1000 become offsets, so 1901 and 1 mean the same year; a year of
        // exactly 1000 stays as offset 1000.
        if (AiYear > 1000)
            AiYear -= 1900;
        // Month must be 1–12, offset 0–1000, and day within DaysInMonth for that month and year;
        // anything else skips to the failure return.
        if (AiMonth >= 1 && AiMonth <= 12 && AiYear >= 0 && AiYear <= 1000 && AiDay >= 1 && AiDay <= DaysInMonth(AiMonth, AiYear))
        {
            *AlDate = 0;
            // Adds the length of each whole year before the target one. Example: DMYToDate(15, 1,
            // 1901) adds DaysInYear(0) = 365 here, then 15 for the day, giving 380.
            for (int year = 0; year < AiYear; year++)
                *AlDate += DaysInYear(year);
            // Decrements before adding, so only months before the target month are counted and the
            // target month's days come from AiDay.
            while (AiMonth > 1)
            {
                AiMonth--;
                *AlDate += DaysInMonth(AiMonth, AiYear);
            }
            *AlDate += AiDay;
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// The cast drops the fraction (the time of day), so 380.75 is handled as day 380.
    /// </summary>
    internal static void DateToDMY(double AdDate, int* AiDay, int* AiMonth, int* AiYear)
    {
        DateToDMY((int)AdDate, AiDay, AiMonth, AiYear);
    }

    /// <summary>
    /// Inverse of DMYToDate: splits a day serial into day, month and year offset. All three outputs
    /// are zeroed first, so serial 0 comes back as 0/0/0.
    /// </summary>
    internal static void DateToDMY(int AlDate, int* AiDay, int* AiMonth, int* AiYear)
    {
        *AiDay = 0;
        *AiMonth = 0;
        *AiYear = 0;
        if (AlDate == 0)
            return;
        // Serials above 365251 are capped to 365251 before the split.
        if (AlDate >= 365251)
            AlDate = 365251;
        *AiYear = 0;
        // Removes whole years while more days remain than the current year holds. Example: 380
        // goes past DaysInYear(0) = 365, leaving year 1 with 15; 15 ≤ 366 ends the loop.
        while (true)
        {
            int days = DaysInYear(*AiYear);
            if (AlDate <= days)
                break;
            *AiYear += 1;
            AlDate -= days;
        }
        *AiMonth = 1;
        // Removes whole months in turn; with 15 days left and DaysInMonth(1, 1) at least 15, the
        // loop never runs and the result is day 15, month 1, year 1.
        while (AlDate > DaysInMonth(*AiMonth, *AiYear))
        {
            AlDate -= DaysInMonth(*AiMonth, *AiYear);
            *AiMonth += 1;
            // Moving past month 12 rolls into month 1 of the next year.
            if (*AiMonth > 12)
            {
                *AiYear += 1;
                *AiMonth -= 12;
            }
        }
        *AiDay = AlDate;
    }

    /// <summary>
    /// Both fOldDateOffset and fNAt are read from fields of this class. The value is moved only
    /// when the offset is below fNAt and the value itself is below fNAt; otherwise *Af is left
    /// unchanged.
    /// </summary>
    internal static void FixOldDate(double* Af)
    {
        if (fOldDateOffset < fNAt)
        {
            double value = *Af;
            if (value < fNAt)
                *Af = value + fOldDateOffset;
        }
    }

    /// <summary>
    /// Base object hooks: construction returns its argument, and destroy, serialize, validity and
    /// dump all have empty bodies.
    /// </summary>
    internal static CObject* ConstructObject(CObject* obj)
    {
        return obj;
    }

    internal static void DestroyObject(CObject* obj)
    {
    }

    internal static void SerializeObject(CObject* obj, CArchive* ar)
    {
    }

    /// <summary>
    /// Frees with the unsized native delete, so p must come from the matching native new.
    /// </summary>
    internal static void DeleteObjectMemory(void* p)
    {
        delete(p);
    }

    internal static void AssertObjectValid(CObject* obj)
    {
    }

    internal static void DumpObject(CObject* obj, CDumpContext* dc)
    {
    }

    /// <summary>
    /// Only a negative hr is reported; 0 and positive success codes return quietly.
    /// </summary>
    internal static void CheckHResult(int hr)
    {
        if (hr < 0)
            _com_issue_error(hr);
    }

    /// <summary>
    /// VariantInit runs first so target holds a valid empty VARIANT before VariantCopy writes to
    /// it; if the copy fails, target stays initialized and the error is raised through
    /// _com_issue_error.
    /// </summary>
    internal static _variant_t* CopyVariantWrapper(_variant_t* target, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*)target);
        int hr = VariantCopy((tagVARIANT*)target, (tagVARIANT*)varSrc);
        if (hr < 0)
            _com_issue_error(hr);
        return target;
    }

    /// <summary>
    /// Copy, destroy and serialize do nothing; serialize always returns 0 and ignores the stream
    /// and version.
    /// </summary>
    internal static void CopyDataServerObject(CExtDataServerObject* target, CExtDataServerObject* source)
    {
    }

    /// <summary>
    /// Reports every pair as equal, whatever they contain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualsDataServerObject(CExtDataServerObject* target, CExtDataServerObject* other)
    {
        return true;
    }

    internal static int SerializeDataServerObject(CExtDataServerObject* target, CExtFileIOString* pfs, int iVer)
    {
        return 0;
    }

    internal static void DestroyDataServerObject(CExtDataServerObject* target)
    {
    }

    /// <summary>
    /// Size 0 with growth -1 empties the array and keeps the array object itself.
    /// </summary>
    internal static void ClearPtrArray(CPtrArray* array)
    {
        InitPtrArrayRange(array, 0L, -1L);
    }

    /// <summary>
    /// Releases the shared data through eyv only when present, then nulls the wrapper's pointer so
    /// a second call finds null and does nothing.
    /// </summary>
    internal static void ReleaseBstrWrapper(_bstr_t* bstr)
    {
        _bstr_t.Data_t* data = *(_bstr_t.Data_t**)bstr;
        if (data != null)
        {
            eyv(data);
            *(void**)bstr = null;
        }
    }

    /// <summary>
    /// The BSTR pointer is the data block's first field, so the block address doubles as the
    /// pointer to it.
    /// </summary>
    internal static char** GetBstrDataPointer(_bstr_t.Data_t* data)
    {
        return (char**)data;
    }

    /// <summary>
    /// Allocates the data block with native new; DestroyBstrData hands it to ezb.
    /// </summary>
    internal static void* AllocateBstrData(ulong sz)
    {
        return @new(sz);
    }

    internal static void DestroyBstrData(_bstr_t.Data_t* data)
    {
        ezb(data);
    }

    /// <summary>
    /// Passes its arguments straight to the native window message box and returns that result.
    /// </summary>
    internal static int WindowMessageBox(CWnd* wnd, sbyte* lpszText, sbyte* lpszCaption, uint nType)
    {
        return WindowMessageBoxNative(wnd, lpszText, lpszCaption, nType);
    }

    /// <summary>
    /// Each getter treats the holder as a GCHandle slot and returns the object it points to; they
    /// all need a handle already allocated in the holder.
    /// </summary>
    internal static List<bool> GetBoolList(msclr.zx* holder)
    {
        return ReadBoolListHandle((abc*)holder);
    }

    internal static List<object> GetObjectList(msclr.zy* holder)
    {
        return ReadObjectListHandle((abd*)holder);
    }

    internal static List<string> GetStringList(msclr.zz* holder)
    {
        return ReadStringListHandle((abe*)holder);
    }

    internal static List<string> AccessStringList(msclr.zz* holder)
    {
        return ReadStringListHandle((abe*)holder);
    }

    internal static RDOCandidates GetCandidates(msclr.aaa* holder)
    {
        return ReadCandidatesHandle((abf*)holder);
    }

    /// <summary>
    /// Rebuilds the GCHandle from the 64-bit value at handle and casts its target. A zero slot has
    /// no handle to rebuild, and a target of another type fails the cast.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static List<bool> ReadBoolListHandle(abc* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (List<bool>)gCHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static List<object> ReadObjectListHandle(abd* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (List<object>)gCHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static List<string> ReadStringListHandle(abe* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (List<string>)gCHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static RDOCandidates ReadCandidatesHandle(abf* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (RDOCandidates)gCHandle.Target;
    }

    internal static void* AllocateMemory(ulong nSize)
    {
        return @new(nSize);
    }

    internal static void DestroyException(CException* exception)
    {
    }

    /// <summary>
    /// Length in characters, not bytes; a null BSTR counts as length 0 without calling into
    /// oleaut32.
    /// </summary>
    internal static uint GetBstrDataLength(_bstr_t.Data_t* data)
    {
        char* value = *(char**)data;
        return value != null ? SysStringLen(value) : 0u;
    }

    internal static void DestroyFileIOString(CExtFileIOString* stream)
    {
    }

    /// <summary>
    /// Each ReadValue overload forwards to its reader with the arguments swapped to value first,
    /// stream second, and returns that reader's result.
    /// </summary>
    internal static int ReadValue(CExtFileIOString* stream, double* value)
    {
        return fgk(value, stream);
    }

    internal static int ReadValue(CExtFileIOString* stream, sbyte* value)
    {
        return fgl(value, stream);
    }

    internal static int ReadValue(CExtFileIOString* stream, int* value)
    {
        return fgm(value, stream);
    }

    internal static int ReadValue(CExtFileIOString* stream, uint* value)
    {
        return fgn(value, stream);
    }

    /// <summary>
    /// ReadDword and ReadLong are separate names for uint and int, so they reach fgo and fgr
    /// instead of the ReadValue readers for the same types.
    /// </summary>
    internal static int ReadDword(CExtFileIOString* stream, uint* value)
    {
        return fgo(value, stream);
    }

    internal static int ReadValue(CExtFileIOString* stream, short* value)
    {
        return fgp(value, stream);
    }

    internal static int ReadValue(CExtFileIOString* stream, bool* value)
    {
        return fgq(value, stream);
    }

    internal static int ReadLong(CExtFileIOString* stream, int* value)
    {
        return fgr(value, stream);
    }

    /// <summary>
    /// True exactly when CompareAtlStrings returns 0; any other result counts as a mismatch.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool StringsEqualInsensitive(ATL.NativeBlock8* str1, sbyte* psz2)
    {
        return CompareAtlStrings(str1, psz2) == 0;
    }

    /// <summary>
    /// Opens the key through fif with mode 1 and returns 1 when no key comes back. After that it
    /// returns 0 whatever RegDeleteValueA reported, including a missing value.
    /// </summary>
    internal static int DeleteRegistryValue(sbyte* sSubKey, sbyte* szValueString, HKEY__* hRoot)
    {
        HKEY__* key = fif(1, sSubKey, hRoot);
        if (key == null)
            return 1;
        RegDeleteValueA(key, szValueString);
        return 0;
    }

    internal static int GetObject(void* h, int c, void* pv)
    {
        return GetObjectA(h, c, pv);
    }

    internal static void CleanupExceptionLink(AFX_EXCEPTION_LINK* link)
    {
        AfxTryCleanup();
    }

    /// <summary>
    /// The id is cut to 16 bits and used as a pointer, so 0x10001 loads resource 1. The same
    /// integer pointer is used for both the resource-handle lookup and LoadBitmapW, and the type
    /// argument is the pointer value 2.
    /// </summary>
    internal static int LoadBitmapResource(CBitmap* bitmap, uint nIDResource)
    {
        sbyte* resourceName = (sbyte*)(ushort)nIDResource;
        return AttachGdiObject((CGdiObject*)bitmap, LoadBitmapW(AfxFindResourceHandle(resourceName, (sbyte*)2), (char*)resourceName));
    }

    /// <summary>
    /// Extension hooks: each ignores all of its arguments and returns a fixed value without writing
    /// to any output struct or to pstError; most return 0.
    /// </summary>
    internal static int LoadCase(CExtInterface* ext, _tLoadCase* pstLoadCase, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ResolveDate(CExtInterface* ext, _tResolveDate* pstResolveDate, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int PaintWindow(CExtInterface* ext, HWND__* hWnd, CPaintDC* pDC)
    {
        return 0;
    }

    /// <summary>
    /// GetVariable, SetVariable, ExecuteCommand and GetDispatch return -1 instead of 0, and
    /// GetDispatch does not write through ppIDisp.
    /// </summary>
    internal static int GetVariable(CExtInterface* ext, _tGetVar2* pVar, _tErrorReturn* pstError)
    {
        return -1;
    }

    internal static int SetVariable(CExtInterface* ext, _tSetVar* pVar, _tErrorReturn* pstError)
    {
        return -1;
    }

    internal static int ExecuteCommand(CExtInterface* ext, sbyte* pCmd, _tErrorReturn* pstError)
    {
        return -1;
    }

    internal static int GetDispatch(CExtInterface* ext, IDispatch** ppIDisp, _tErrorReturn* pstError)
    {
        return -1;
    }

    internal static int GetResults(CExtInterface* ext, _tExtResults* pstExtRes, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int GetNodeResults(CExtInterface* ext, _tExtNodeResults* pstExtRes, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int AttachWindow(CExtInterface* ext, HWND__* hWnd, uint dwHandle, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ExtensionHook1(CExtInterface* ext, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int StringHook1(CExtInterface* ext, sbyte* szString, int iLen, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int StringHook2(CExtInterface* ext, sbyte* szString, int iLen, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int EnableFeature(CExtInterface* ext, int iEnable, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int SetPath(CExtInterface* ext, sbyte* szNewPath, _tErrorReturn* pstError)
    {
        return 0;
    }

    /// <summary>
    /// ResolveDateFirst and ResolveDateSecond return 1 instead of 0, so callers that branch on the
    /// value see them differently from the other hooks.
    /// </summary>
    internal static int ResolveDateFirst(CExtInterface* ext, _tResolveDate* pstResolveDate, _tErrorReturn* pstError)
    {
        return 1;
    }

    internal static int ResolveDateSecond(CExtInterface* ext, _tResolveDate* pstResolveDate, _tErrorReturn* pstError)
    {
        return 1;
    }

    internal static int DoTimestep(CExtInterface* ext, _tTimestep* pstTimestep, int iTimestepMode, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ExtensionHook2(CExtInterface* ext, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ExtensionHook3(CExtInterface* ext, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ExtensionHook4(CExtInterface* ext, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ExtensionHook5(CExtInterface* ext, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ExtensionHook6(CExtInterface* ext, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ExtensionHook7(CExtInterface* ext, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ExtensionHook8(CExtInterface* ext, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ApplyComposition(CExtInterface* ext, _tComposition* pstCompositionData, uint dwHandle, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int NotifyFilePath(CExtInterface* ext, sbyte* szPath, [MarshalAs(UnmanagedType.U1)] bool bIsLoading, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int SetConnection(CExtInterface* ext, _tSetConnection* pstConnection, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int QueryVersion(CExtInterface* ext, _tQueryVer* pstQueryVer, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int EnableExtension(CExtInterface* ext, [MarshalAs(UnmanagedType.U1)] bool bEnable, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int GetMessageText(CExtInterface* ext, sbyte* szMsg, int iBufLen, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int GetSetData(CExtInterface* ext, HWND__* hWnd, _tGetSetData* pstData, [MarshalAs(UnmanagedType.U1)] bool bIncludeWater, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int GetNextModule(CExtInterface* ext, sbyte* szNextMod, int iLen)
    {
        return 0;
    }

    internal static int FillBuffer(CExtInterface* ext, sbyte* szBuffer, int iBufferLength, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int SetApplication(CExtInterface* ext, uint dwApp, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int DefaultResult(CExtInterface* ext)
    {
        return 0;
    }

    /// <summary>
    /// Neither the equipment XML nor equipList is touched; the result is always 0.
    /// </summary>
    internal static int LoadEquipment(CExtInterface* ext, CEquipXml* pEquipXml, [MarshalAs(UnmanagedType.U1)] bool equipOnly, CUtlStringArray* equipList)
    {
        return 0;
    }

    internal static int LoadHistory(CExtInterface* ext, CHistoryXml* pHistoryXml)
    {
        return 0;
    }

    internal static int LoadHistoricalData(CExtInterface* ext, CHistoricalDataTableXml* pHistoricalDataTableXml)
    {
        return 0;
    }

    /// <summary>
    /// No inputs are read and none of the output arrays, status pointers or sErr are written; the
    /// result is 0 regardless of the counts passed.
    /// </summary>
    internal static int RunHistory(CExtInterface* ext, CHistoryRunXml* pHistoryRunXml, sbyte** AszInputVars, double* AdInputValues, int iNumControls, sbyte** AszOutputVars, int iNumOutputVars, sbyte** AszSimVars, int** AiStatus, double** AdSimData, int iNumSimVars, int iNumSimData, ATL.NativeBlock8* sErr)
    {
        return 0;
    }

    /// <summary>
    /// Controls are not applied and sErr is left unchanged; the result is always 0.
    /// </summary>
    internal static int ApplyControls(CExtInterface* ext, sbyte** AszInputVars, double* AdInputValues, int iNumControls, ATL.NativeBlock8* sErr)
    {
        return 0;
    }

    /// <summary>
    /// *app is not written, so a caller's variable keeps whatever it held before.
    /// </summary>
    internal static int GetApplication(CExtInterface* ext, uint* app)
    {
        return 0;
    }

    internal static int LoopHook1(CExtInterface* ext, _tLoop* pstLoop, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int LoopHook2(CExtInterface* ext, _tLoop* pstLoop, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int Optimise(CExtInterface* ext, _tOptimiser* pstOptimiser, int iFlag, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int OptVarHook1(CExtInterface* ext, _tOptVar* pstPreOpt, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int OptVarHook2(CExtInterface* ext, _tOptVar* pstPreOpt, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int EvaluateHook1(CExtInterface* ext, _tOptGetSet* pstEval, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int EvaluateHook2(CExtInterface* ext, _tOptGetSet* pstEval, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int OptValueHook1(CExtInterface* ext, _tOptGetSet* pstVal, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int OptValueHook2(CExtInterface* ext, _tOptGetSet* pstVal, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int OptValueHook3(CExtInterface* ext, _tOptGetSet* pstVal, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int OptValueHook4(CExtInterface* ext, _tOptGetSet* pstVal, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int SetMask(CExtInterface* ext, uint dwMask, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int SetVoidageVariables(CExtInterface* ext, _tVoidageVariables* pstVoidageVars, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int WagHook1(CExtInterface* ext, _tWAG* pWAG, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int WagHook2(CExtInterface* ext, _tWAG* pWAG, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ResolveTagData(CExtInterface* ext, _tResolveTagData* pTagData, [MarshalAs(UnmanagedType.U1)] bool bGet, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int PaintTagData(CExtInterface* ext, HWND__* hWnd, _tTagDataPaint* data, int iSrcSnk)
    {
        return 0;
    }

    internal static int WindowHook(CExtInterface* ext, HWND__* hWnd, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int PublishedVariable(CExtInterface* ext, _tPublishedVariable* pVar, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int EvaluatePublishedVariable(CExtInterface* ext, _tPubVarEval* pstPubVarEval, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int EvaluatePublishedVariable(CExtInterface* ext, _tPubVarEval2* pstPubVarEval, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int SetEquipment(CExtInterface* ext, _tEquip* pEquip, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int PublishedVariableForEquipment(CExtInterface* ext, _tPublishedVariable* pVar, int iEquipHandle, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int AddVariable(CExtInterface* ext, _tAddVar* pVar, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int SetFiles(CExtInterface* ext, _tFileInOut* pFiles, [MarshalAs(UnmanagedType.U1)] bool bResetAll, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int LoadFile(CExtInterface* ext, sbyte* szFile, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int SelectHandle(CExtInterface* ext, int iHandle, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int TransferVariable(CExtInterface* ext, _tTransferVar* pTrans, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int GetFileList(CExtInterface* ext, _tGetFileList* pstFileEntry, int iResolveOnly, _tErrorReturn* pstError)
    {
        return 0;
    }

    /// <summary>
    /// Model hooks: like the extension hooks, each returns a fixed value and leaves every argument
    /// alone.
    /// </summary>
    internal static int ModelDataHook1(CRDOModel* model, _tGetSetData* pstGetSetData, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelDataHook2(CRDOModel* model, _tGetSetData* pstGetSetData, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelOptimise(CRDOModel* model, int iOptimise, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelHook1(CRDOModel* model, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelNodeResults(CRDOModel* model, _tExtNodeResults* pstExtRes, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int SaveModel(CRDOModel* model, int iOpenServer, sbyte* szSaveAsFile, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelLoadCase(CRDOModel* model, _tLoadCase* pstLoadCase, _tErrorReturn* pstError)
    {
        return 0;
    }

    /// <summary>
    /// Returns -999 rather than 0, so any caller that checks the result sees the server as not
    /// opened.
    /// </summary>
    internal static int OpenModelServer(CRDOModel* model, int iOpenServer, _tErrorReturn* pstError)
    {
        return -999;
    }

    internal static int ModelTimestep(CRDOModel* model, _tTimestep* pstTimestep, int iTimestepMode, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelTimestep(CRDOModel* model, _tTimestep* pstTimestep, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelHook2(CRDOModel* model, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelDefault(CRDOModel* model)
    {
        return 0;
    }

    internal static int ModelStringHook1(CRDOModel* model, sbyte* szString, int iLen, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelStringHook2(CRDOModel* model, sbyte* szString, int iLen, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelGetVariable(CRDOModel* model, _tGetVar* pVar, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelSetVariable(CRDOModel* model, _tSetVar* pVar, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelExecuteCommand(CRDOModel* model, sbyte* pCmd, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelSetFileList(CRDOModel* model, _tSetFileList* fileList, _tErrorReturn* pstError)
    {
        return 0;
    }

    /// <summary>
    /// Returns -1, unlike the extension GetFileList, which returns 0.
    /// </summary>
    internal static int ModelGetFileList(CRDOModel* model, _tGetFileList* pstFileEntry, int iResolveOnly, _tErrorReturn* pstError)
    {
        return -1;
    }

    internal static int ModelWindowHook(CRDOModel* model, HWND__* hWnd, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelPublishedVariable(CRDOModel* model, _tPublishedVariable* pVar, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelEvaluatePublishedVariable(CRDOModel* model, _tPubVarEval* pstPubVarEval, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelSelectHandle(CRDOModel* model, int iHandle, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelHook3(CRDOModel* model, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelHook4(CRDOModel* model, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelComposition(CRDOModel* model, _tComposition* pstCompositionData, _tErrorReturn* pstError)
    {
        return 0;
    }

    internal static int ModelGetSetData(CRDOModel* model, HWND__* hWnd, _tGetSetData* pstData, [MarshalAs(UnmanagedType.U1)] bool bIncludeWater, _tErrorReturn* pstError)
    {
        return 0;
    }

    /// <summary>
    /// GetCaseDetails and AccessCaseDetails do the same thing: read the holder's handle target
    /// through ReadCaseDetailsHandle.
    /// </summary>
    internal static RDOCaseDetails GetCaseDetails(msclr.agb* holder)
    {
        return ReadCaseDetailsHandle((agc*)holder);
    }

    internal static RDOCaseDetails AccessCaseDetails(msclr.agb* holder)
    {
        return ReadCaseDetailsHandle((agc*)holder);
    }

    /// <summary>
    /// Goes through ReplaceCaseDetails, so the old object may be disposed and the existing handle
    /// is retargeted rather than a new one allocated.
    /// </summary>
    internal static msclr.agb* AssignCaseDetails(msclr.agb* holder, RDOCaseDetails _right)
    {
        ReplaceCaseDetails(holder, _right);
        return holder;
    }

    /// <summary>
    /// Allocates a new normal GCHandle and stores it in the holder's first field. The holder must
    /// not already own a handle, or that one is lost without being freed.
    /// </summary>
    internal static msclr.agb* ConstructCaseDetailsHolder(msclr.agb* holder, RDOCaseDetails _ptr)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(_ptr);
        *(void**)holder = handle.ToPointer();
        return holder;
    }

    /// <summary>
    /// Same retarget-and-dispose path as AssignCaseDetails, for string lists.
    /// </summary>
    internal static msclr.zz* AssignStringList(msclr.zz* holder, List<string> _right)
    {
        ReplaceStringList(holder, _right);
        return holder;
    }

    /// <summary>
    /// Allocates a fresh handle for the list, exactly as ConstructCaseDetailsHolder does for case
    /// details.
    /// </summary>
    internal static msclr.zz* ConstructStringListHolder(msclr.zz* holder, List<string> _ptr)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(_ptr);
        *(void**)holder = handle.ToPointer();
        return holder;
    }

    internal static msclr.aaa* AssignCandidates(msclr.aaa* holder, RDOCandidates _right)
    {
        ReplaceCandidates(holder, _right);
        return holder;
    }

    /// <summary>
    /// Allocates a fresh handle for the candidates object; it must be freed later with
    /// FreeCandidatesHandle.
    /// </summary>
    internal static msclr.aaa* ConstructCandidatesHolder(msclr.aaa* holder, RDOCandidates _ptr)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(_ptr);
        *(void**)holder = handle.ToPointer();
        return holder;
    }

    /// <summary>
    /// A zero slot cannot be rebuilt into a GCHandle, so this must only be called after
    /// AllocCaseDetailsHandle or ConstructCaseDetailsHolder.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static RDOCaseDetails ReadCaseDetailsHandle(agc* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (RDOCaseDetails)gCHandle.Target;
    }

    /// <summary>
    /// Frees the handle and then zeroes the slot, which marks it as holding no handle for later
    /// checks.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeCaseDetailsHandle(agc* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// The same allocation as ConstructCaseDetailsHolder, but on the inner handle type.
    /// </summary>
    internal static agc* AllocCaseDetailsHandle(agc* handle, RDOCaseDetails value)
    {
        IntPtr allocated = (IntPtr)GCHandle.Alloc(value);
        *(void**)handle = allocated.ToPointer();
        return handle;
    }

    /// <summary>
    /// Tests the target, not the slot: an allocated handle whose target is null gives false, but a
    /// zeroed slot cannot be read at all.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasCaseDetailsHandle(msclr.agb* holder)
    {
        return ReadCaseDetailsHandle((agc*)holder) != null;
    }

    internal static msclr.agb* ResetCaseDetails(msclr.agb* holder, RDOCaseDetails _right)
    {
        ReplaceCaseDetails(holder, _right);
        return holder;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeStringListHandle(abe* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    internal static abe* AllocStringListHandle(abe* handle, List<string> value)
    {
        IntPtr allocated = (IntPtr)GCHandle.Alloc(value);
        *(void**)handle = allocated.ToPointer();
        return handle;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasStringListHandle(msclr.zz* holder)
    {
        return ReadStringListHandle((abe*)holder) != null;
    }

    internal static msclr.zz* ResetStringList(msclr.zz* holder, List<string> _right)
    {
        ReplaceStringList(holder, _right);
        return holder;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeCandidatesHandle(abf* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    internal static abf* AllocCandidatesHandle(abf* handle, RDOCandidates value)
    {
        IntPtr allocated = (IntPtr)GCHandle.Alloc(value);
        *(void**)handle = allocated.ToPointer();
        return handle;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasCandidatesHandle(msclr.aaa* holder)
    {
        return ReadCandidatesHandle((abf*)holder) != null;
    }

    internal static msclr.aaa* ResetCandidates(msclr.aaa* holder, RDOCandidates _right)
    {
        ReplaceCandidates(holder, _right);
        return holder;
    }

    /// <summary>
    /// Replaces the held case details. Nothing changes when the same object is passed again;
    /// otherwise the old object, if any, is disposed and the same handle is retargeted, so no
    /// handle is allocated or freed here.
    /// </summary>
    internal static void ReplaceCaseDetails(msclr.agb* holder, RDOCaseDetails _new_ptr)
    {
        // The object casts make this a reference comparison, so a different but equal instance
        // still counts as a change.
        if ((object)ReadCaseDetailsHandle((agc*)holder) != (object)_new_ptr)
        {
            if (ReadCaseDetailsHandle((agc*)holder) != null)
            {
                IDisposable disposable = ReadCaseDetailsHandle((agc*)holder);
                if (disposable != null)
                    disposable.Dispose();
            }
            // Disposal comes before retargeting, so the old object is finished with before the
            // holder points to the new one; passing null leaves the holder with a null target.
            SetCaseDetailsTarget((agc*)holder, _new_ptr);
        }
    }

    /// <summary>
    /// Same steps as ReplaceCaseDetails; a List&lt;string&gt; is not IDisposable, so the as-cast
    /// gives null and nothing is disposed.
    /// </summary>
    internal static void ReplaceStringList(msclr.zz* holder, List<string> _new_ptr)
    {
        if ((object)ReadStringListHandle((abe*)holder) != (object)_new_ptr)
        {
            if (ReadStringListHandle((abe*)holder) != null)
            {
                IDisposable disposable = (object)ReadStringListHandle((abe*)holder) as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            SetStringListTarget((abe*)holder, _new_ptr);
        }
    }

    /// <summary>
    /// Same steps again; RDOCandidates is disposed only when the as-cast to IDisposable succeeds.
    /// </summary>
    internal static void ReplaceCandidates(msclr.aaa* holder, RDOCandidates _new_ptr)
    {
        if ((object)ReadCandidatesHandle((abf*)holder) != (object)_new_ptr)
        {
            if (ReadCandidatesHandle((abf*)holder) != null)
            {
                IDisposable disposable = (object)ReadCandidatesHandle((abf*)holder) as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            SetCandidatesTarget((abf*)holder, _new_ptr);
        }
    }

    /// <summary>
    /// Changing Target keeps the same handle value, so the slot's contents stay the same and native
    /// copies of it stay valid.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static agc* SetCaseDetailsTarget(agc* handle, RDOCaseDetails value)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Target = value;
        return handle;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static abe* SetStringListTarget(abe* handle, List<string> value)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Target = value;
        return handle;
    }

    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static abf* SetCandidatesTarget(abf* handle, RDOCandidates value)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Target = value;
        return handle;
    }

    /// <summary>
    /// ANSI wrapper; the result buffer must hold the longest path the call can write.
    /// </summary>
    internal static uint GetTempFileName(sbyte* lpPathName, sbyte* lpPrefixString, uint uUnique, sbyte* lpTempFileName)
    {
        return GetTempFileNameA(lpPathName, lpPrefixString, uUnique, lpTempFileName);
    }

    internal static long DispatchMessage(tagMSG* lpMsg)
    {
        return DispatchMessageA(lpMsg);
    }

    /// <summary>
    /// Sets the stored 64-bit time to 0 and returns the same pointer.
    /// </summary>
    internal static ATL.CTime* ConstructTime(ATL.CTime* time)
    {
        *(long*)time = 0L;
        return time;
    }

    /// <summary>
    /// Size 0 with growth -1 empties the array while keeping the array object itself.
    /// </summary>
    internal static void ClearStringArray(CStringArray* array)
    {
        InitStringArrayRange(array, 0L, -1L);
    }

    internal static void RemoveChar(ATL.NativeBlock8* sString, sbyte c)
    {
        RemoveCharFromString(sString, c);
    }

    /// <summary>
    /// Removes only the space character (code 32); tabs and line breaks stay.
    /// </summary>
    internal static void RemoveWhitespace(ATL.NativeBlock8* sString)
    {
        RemoveChar(sString, 32);
    }

    /// <summary>
    /// The stream is handled as a native string at its start, so appending text extends that string
    /// and the same stream comes back for chaining.
    /// </summary>
    internal static CUtlStringStream* AppendToStream(CUtlStringStream* stream, sbyte* s)
    {
        AppendString((ATL.NativeBlock8*)stream, s);
        return stream;
    }

    internal static CUtlStringStream* AppendToStream(CUtlStringStream* stream, ATL.NativeBlock8* s)
    {
        AppendString((ATL.NativeBlock8*)stream, (ATL.ej*)s);
        return stream;
    }

    /// <summary>
    /// Copies from cl into target by passing both to fcd as the same inner type.
    /// </summary>
    internal static void CopyStringArray(CUtlStringArray* target, CUtlStringArray* cl)
    {
        fcd((std.aah*)target, (std.aah*)cl);
    }

    /// <summary>
    /// Returns the raw data pointer stored first in the array object, without copying it.
    /// </summary>
    internal static double* GetArrayPointer(ahi* array)
    {
        return *(double**)array;
    }

    /// <summary>
    /// A null data pointer is skipped; otherwise the block is freed with array delete, so it must
    /// have come from native array new.
    /// </summary>
    internal static void FreeArrayPointer(ahi* array)
    {
        double* data = *(double**)array;
        if (data != null)
            DeleteArray(data);
    }

    /// <summary>
    /// Fixed application defaults: no idle flags, no wait handle, and a 5000 timeout.
    /// </summary>
    internal static uint GetAppIdleFlags(CWinApp* app)
    {
        return 0u;
    }

    internal static void* GetAppWaitHandle(CWinApp* app)
    {
        return null;
    }

    internal static uint GetAppTimeout(CWinApp* app)
    {
        return 5000u;
    }

    /// <summary>
    /// Looks up the window wrapper for the handle returned by GetActiveWindow, which can be null
    /// when no window of this thread is active.
    /// </summary>
    internal static CWnd* GetActiveMainWindow()
    {
        return GetWindowFromHandle(GetActiveWindow());
    }

    /// <summary>
    /// Returns whatever gct gives; app is ignored.
    /// </summary>
    internal static AFX_MSGMAP* GetMessageMap(CRDOLinkApp* app)
    {
        return gct();
    }

    /// <summary>
    /// Registry loading happens only for a nonzero flag; LoadConfigurationFromRegistry has an empty
    /// body, so the config is returned unchanged either way.
    /// </summary>
    internal static CConfiguration* InitConfiguration(CConfiguration* config, int bReadFromRegistry)
    {
        if (bReadFromRegistry != 0)
            LoadConfigurationFromRegistry(config);
        return config;
    }

    /// <summary>
    /// Every configuration is reported valid.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsConfigurationValid(CConfiguration* config)
    {
        return true;
    }

    internal static void LoadConfigurationFromRegistry(CConfiguration* config)
    {
    }

    internal static void DestroyConfiguration(CConfiguration* config)
    {
    }

    internal static void CopyConfiguration(CConfiguration* config, CConfiguration* source)
    {
    }

    internal static void ExitRdoLinkApp(CRDOLinkApp* app)
    {
        ExitWinApp((CWinApp*)app);
    }

    /// <summary>
    /// If user32 or GetActiveWindow cannot be found, active stays null and help opens without an
    /// owner window; dwData is cut to 32 bits before MFCWinHelp.
    /// </summary>
    internal static void ShowRdoHelp(CRDOLinkApp* app, ulong dwData, uint nCmd)
    {
        HWND__* active = null;
        try { active = GetActiveWindow(); } catch (EntryPointNotFoundException) { } catch (DllNotFoundException) { }
        MFCWinHelp(GetWindowFromHandle(active), (uint)dwData, nCmd, null);
    }

    /// <summary>
    /// Calls RawDllMain with a null instance and reason 1 and returns post unchanged; the detach
    /// form uses reason 0.
    /// </summary>
    internal static PostRawDllMain* InvokeRawDllMainAttach(PostRawDllMain* post)
    {
        RawDllMain(null, 1u, null);
        return post;
    }

    internal static void InvokeRawDllMainDetach(PostRawDllMain* post)
    {
        RawDllMain(null, 0u, null);
    }

    private static void InvokeRawDllMainNoReason()
    {
        RawDllMain((HINSTANCE__*)null, 0u, null);
    }

    /// <summary>
    /// Wraps both the first load failure and the one raised while cleaning up, so neither is lost.
    /// </summary>
    private static void ThrowNestedLoadError(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException($"A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Both overloads always throw; the second keeps the original cause as the inner exception.
    /// </summary>
    private static void ThrowModuleLoadError(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    private static void ThrowModuleLoadError(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to the uninitializer list; RegisterUnloadEvents uses this for
    /// OnAppDomainExit.
    /// </summary>
    private static void RegisterUninitializer(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// True only when __scrt_native_dllmain_reason is above 1; reasons 0 and 1 give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool __scrt_is_safe_for_managed_code()
    {
        if (__scrt_native_dllmain_reason > 1u)
            return true;
        return false;
    }

    /// <summary>
    /// Keeps a boxed int alive and returns 0; cookie is ignored.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    private static int KeepManagedAlive(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when gik() holds and native startup is not done, or when gil() holds, managed startup
    /// is not done and the native state is still uninitialized.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool IsManagedStartupSafe()
    {
        if ((gik() && !NativeStartupDone) || (gil() && !ManagedStartupDone && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized))
            return true;
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private static bool IsStartupComplete()
    {
        // Reports StartupFlag as it is, with no side effect.
        return StartupFlag;
    }

    /// <summary>
    /// The Reset methods put each startup field back to its initial value: 0, false or
    /// Progress.NotStarted.
    /// </summary>
    private static void ResetStartupDepth()
    {
        StartupDepth = 0;
    }

    private static void ResetExitGuard()
    {
        ExitGuardFlag = 0;
    }

    private static void ResetShutdownRequested()
    {
        ShutdownRequested = false;
    }

    private static void ResetProgressThree()
    {
        ProgressThree = Progress.NotStarted;
    }

    private static void ResetProgressOne()
    {
        ProgressOne = Progress.NotStarted;
    }

    private static void ResetProgressFour()
    {
        ProgressFour = Progress.NotStarted;
    }

    private static void ResetProgressTwo()
    {
        ProgressTwo = Progress.NotStarted;
    }

    /// <summary>
    /// Records the stage message before calling gio, so a failure there reports this stage.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    private static void InitializeDefaultDomain(LanguageSupport* handle)
    {
        SetModuleErrorMessage((ano*)handle, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        gio();
    }

    /// <summary>
    /// Sets the stage message, then registers OnAppDomainExit; if registration throws, the message
    /// explains where loading stopped.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    private static void RegisterUnloadEvents(LanguageSupport* handle)
    {
        SetModuleErrorMessage((ano*)handle, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializer(OnAppDomainExit);
    }

    /// <summary>
    /// Runs the application exit callback; OnAppDomainExit and CleanupAfterLoadFailure both call
    /// this after lowering ModuleRefCount.
    /// </summary>
    [System.Security.SecurityCritical]
    private static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callback, then clears the startup flags. Native exit runs only when this
    /// module owns native startup, and in that case the native state is set back to uninitialized
    /// and ownership is dropped.
    /// </summary>
    [System.Security.SecurityCritical]
    private static int RunNativeExitCallback(void* cookie)
    {
        _exit_callback();
        NativeStartupDone = false;
        if (NativeStartupOwned)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            NativeStartupOwned = false;
        }
        ManagedStartupDone = false;
        return 0;
    }

    /// <summary>
    /// Runs the module's unload work at most once per load, and only after startup has raised
    /// StartupDepth.
    /// </summary>
    [System.Security.SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    private static void OnAppDomainExit(object sender, EventArgs e)
    {
        // StartupDepth is tested first, so a module that never started does not consume the guard;
        // the Exchange then lets only the first caller through.
        if (StartupDepth != 0 && Interlocked.Exchange(ref ExitGuardFlag, 1) == 0)
        {
            // The decrement result is kept before the callback runs, so gjf is called only by
            // whoever dropped the count to 0.
            bool lastReference = Interlocked.Decrement(ref ModuleRefCount) == 0;
            RunAppExitCallback();
            if (lastReference)
                gjf();
        }
    }

    /// <summary>
    /// Undoes the reference a failed load added, using the same steps as OnAppDomainExit. Any error
    /// during this cleanup is rethrown together with the original failure.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    private static void CleanupAfterLoadFailure(LanguageSupport* handle, Exception innerException)
    {
        // Failures here are caught so that the nested error carries innerException instead of
        // hiding it.
        try
        {
            bool lastReference = Interlocked.Decrement(ref ModuleRefCount) == 0;
            RunAppExitCallback();
            if (lastReference)
                gjf();
        }
        catch (Exception cleanupException)
        {
            ThrowNestedLoadError(innerException, cleanupException);
        }
        catch
        {
            ThrowNestedLoadError(innerException, null);
        }
    }

    /// <summary>
    /// Allocates the handle that will hold the error message; it must be freed later with
    /// ReleaseLanguageSupportHandle.
    /// </summary>
    [System.Security.SecurityCritical]
    private static LanguageSupport* ConstructLanguageSupport(LanguageSupport* handle)
    {
        AllocateLanguageHandle((ano*)handle);
        return handle;
    }

    [System.Security.SecurityCritical]
    private static void ReleaseLanguageSupportHandle(LanguageSupport* handle)
    {
        FreeHandleNative((ano*)handle);
    }

    /// <summary>
    /// Loads the module. Each failure path undoes the reference count only when it was raised, then
    /// throws a load error carrying the latest stage message.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    private static void InitializeLanguageSupport(LanguageSupport* handle)
    {
        bool countRaised = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        // The increment sits in a finally block inside a constrained region so it cannot be
        // interrupted part way. countRaised records whether the decrement in cleanup is owed.
        try
        {
            SetModuleErrorMessage((ano*)handle, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref ModuleRefCount);
                countRaised = true;
            }
            // Work after the increment; any failure here lands in the catch blocks with
            // countRaised set to true.
            gjc(handle);
        }
        catch (Exception ex)
        {
            // The message is read after cleanup, so it names the last stage reached before the
            // failure.
            if (countRaised)
                CleanupAfterLoadFailure(handle, ex);
            ThrowModuleLoadError(GetModuleErrorMessage((ano*)handle), ex);
        }
        catch
        {
            if (countRaised)
                CleanupAfterLoadFailure(handle, null);
            ThrowModuleLoadError(GetModuleErrorMessage((ano*)handle), null);
        }
    }

    /// <summary>
    /// Reads the message text from the handle stored in the first eight bytes; that handle must
    /// already exist.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    private static string GetModuleErrorMessage(ano* obj)
    {
        IntPtr intPtr = new IntPtr(*(long*)obj);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (string)gCHandle.Target;
    }

    /// <summary>
    /// Retargets the existing handle to the new text, so no handle is allocated here.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    private static ano* SetModuleErrorMessage(ano* obj, string value)
    {
        IntPtr intPtr = new IntPtr(*(long*)obj);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = value;
        return obj;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot so later reads can see that it is gone.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    private static void FreeHandleNative(ano* obj)
    {
        IntPtr intPtr = new IntPtr(*(long*)obj);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)obj = 0L;
    }

    /// <summary>
    /// Allocates a handle with a null target, ready for SetModuleErrorMessage.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [DebuggerStepThrough]
    private static ano* AllocateLanguageHandle(ano* obj)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(void**)obj = handle.ToPointer();
        return obj;
    }

    /// <summary>
    /// Returns the GCHandle itself boxed as a ValueType, not the object it points to; a null
    /// pointer gives null.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static System.ValueType GetManagedValue()
    {
        if (ManagedValueHandle != null)
        {
            return GCHandle.FromIntPtr(new IntPtr(ManagedValueHandle));
        }

        return null;
    }

    /// <summary>
    /// The pointer is cleared before gjr runs, so a failure inside gjr leaves no stale handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void SetManagedValue(object value)
    {
        ManagedValueHandle = null;
        gjr(value);
    }

    /// <summary>
    /// True when gjs returns a non-null object.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool HasManagedValue()
    {
        if (!(gjs() == null))
            return true;
        return false;
    }

    /// <summary>
    /// Creates a lock object when there is none and restarts the count from 0, then counts this
    /// call. Example: the first call creates the object and leaves the count at 1.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void IncrementManagedRef()
    {
        if (!HasManagedValue())
        {
            SetManagedValue(new object());
            InitRefCount = 0;
        }
        InitRefCount++;
    }

    /// <summary>
    /// The count at 0 releases the slot. Calling this more often than the increment makes the count
    /// negative and releases nothing.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void DecrementManagedRef()
    {
        InitRefCount--;
        if (InitRefCount == 0)
            ReleaseManagedValueSlot();
    }

    /// <summary>
    /// Enter and Exit lock on the object from gjs, so they must be called in pairs on the same
    /// thread.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterManagedLock()
    {
        Monitor.Enter(gjs());
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitManagedLock()
    {
        Monitor.Exit(gjs());
    }

    /// <summary>
    /// Locks only when a lock object exists and reports whether it did; TryUnlockManagedValue
    /// unlocks under the same test.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryLockManagedValue()
    {
        if (HasManagedValue())
        {
            EnterManagedLock();
            return true;
        }
        return false;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryUnlockManagedValue()
    {
        if (HasManagedValue())
        {
            ExitManagedLock();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Always counts a reference, then reports whether the lock object now exists.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryAcquireManagedRef()
    {
        IncrementManagedRef();
        return HasManagedValue();
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseManagedRef()
    {
        DecrementManagedRef();
    }

    /// <summary>
    /// Takes a reference, allocates 256 bytes (32 entries of eight bytes) and stores the encoded
    /// pointer as both head and begin, so the list starts empty. Returns 1 only when the reference
    /// step reports success.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        int result = 0;
        if (TryAcquireManagedRef())
        {
            // AllocHGlobal throws on failure rather than returning null, so the encode step always
            // gets a real block.
            void* ptr = Marshal.AllocHGlobal(256).ToPointer();
            ExitTableHead = (delegate*<void>*)EncodePointer(ptr);
            ExitBeginMarker = ExitTableHead;
            ExitTableSize = 32uL;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Same setup for the per-appdomain list, but it returns 1 even when the reference step reports
    /// failure.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        if (TryAcquireManagedRef())
        {
            void* ptr = Marshal.AllocHGlobal(256).ToPointer();
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(ptr);
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }

        return 1;
    }

    /// <summary>
    /// Widens count to ulong and passes the call on to the overload that takes that type.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Security.SecurityCritical]
    internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    /// <summary>
    /// Handle of the module that defines ThisModule, used to resolve tokens within it.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }


    /// <summary>
    /// Reads the pointer's value as a metadata token, resolves it to a method in this module and
    /// returns that method's native function pointer.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle mh = GetThisModuleHandle();
        return (delegate*<void*>)mh.ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
    }
}
