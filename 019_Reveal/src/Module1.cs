internal unsafe partial class Module1 {
    /// <summary>
    /// Starts at 0. OnDomainUnload swaps in 1 atomically and acts only when it read 0, so the
    /// unload callbacks run once until ResetExitCallbackGuard stores 0 again. FixedAddressValueType
    /// keeps each static in this group at one fixed address for its whole lifetime.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int exitCallbackGuard;

    /// <summary>
    /// Progress marker for the first startup stage. The only writer here is ResetInitialProgress,
    /// which sets it back to NotStarted.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress initialProgress;

    /// <summary>
    /// Progress marker for the registration stage, set back to NotStarted by
    /// ResetRegistrationProgress.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress registrationProgress;

    /// <summary>
    /// Gate for OnDomainUnload: while it is 0 that handler does nothing, not even touching
    /// exitCallbackGuard. ResetExitRegistered clears it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int exitRegistered;

    /// <summary>
    /// ResetManagedStartupDone sets it back to false. None of the methods here reads it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool managedStartupDone;

    /// <summary>
    /// Load-stage progress marker, set back to NotStarted by ResetLoadProgress.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress loadProgressState;

    /// <summary>
    /// Unload-stage progress marker, set back to NotStarted by ResetUnloadProgress.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress unloadProgressState;

    /// <summary>
    /// Start of the per-domain exit list. _initatexit_app_domain stores it only in EncodePointer
    /// form, so DecodePointer must be applied before it is dereferenced.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Raw GCHandle value. GetStoredHandle turns it back into a handle only while it is non-null,
    /// and StoreLockObject clears it before passing a new object to bnv.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static void* storedGcHandle;

    /// <summary>
    /// The number of references held on the lock object, kept with plain reads and writes rather
    /// than Interlocked. AddLockReference resets it to 0 whenever it creates a new object, and
    /// ReleaseLockReference calls bnx when it reaches 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockRefCount;

    /// <summary>
    /// Capacity of the per-domain exit list in slots, not bytes: 32 slots of 8-byte function
    /// pointers, the 256 bytes allocated in _initatexit_app_domain.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// End of the used part of the per-domain exit list, also held encoded. It starts equal to the
    /// begin pointer, so an untouched list has begin equal to end.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Reverses EncodePointer. Both calls must run in the same process, because the encoding
    /// depends on a per-process value. The exit-list pointers in this class are stored encoded, so
    /// they must go through this call before they are used as addresses.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll")]
    public static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Scrambles a pointer with a per-process secret, so a stored value cannot be used directly as
    /// an address. _initatexit_m and _initatexit_app_domain pass each new exit-list buffer through
    /// this before storing it, and the same buffer must later come back through DecodePointer.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll")]
    public static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Bound by name to the native library. SetLastError=true makes the marshaller save the
    /// thread's Win32 last error right after the call, so Marshal.GetLastWin32Error can read it.
    /// Every import in this class that sets the flag behaves this way.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int CollectionGetCount(tCollection* p0);

    /// <summary>
    /// The sbyte* return is handed back as a raw address. The marshaller neither copies nor frees
    /// pointer returns, so the text is only usable while the native string passed in stays alive
    /// and unchanged.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern sbyte* StringGetBuffer(tString* p0);

    /// <summary>
    /// The ulong return is 64 bits wide. It lines up with a native size_t only in a 64-bit process.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern ulong StringGetLength(tString* p0);

    /// <summary>
    /// MarshalAs U1 reads the native result as a single byte. Zero becomes false and any other byte
    /// value becomes true.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool StringIsEmpty(tString* p0);

    /// <summary>
    /// The new size is a 32-bit int here, while StringGetLength reports a 64-bit ulong. A length
    /// above int.MaxValue cannot be passed back through this declaration unchanged.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void StringResize(tString* p0, int p1);

    /// <summary>
    /// Takes the address of a Win32 critical-section structure plus two 32-bit values. Under Win32
    /// rules a critical section must not be moved or copied while in use, so the structure has to
    /// live in native or otherwise fixed memory.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int InitCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void AtlComModuleTerm(ATL.CAtlComModule* p0);

    /// <summary>
    /// Takes caller-supplied storage and returns a pointer of the same type.
    /// ServerDataItemColDestruct below takes that same pointer type for the reverse step, so the
    /// two calls form a pair on one block of storage.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tPXServerDataItemCol* ServerDataItemColConstruct(tPXServerDataItemCol* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void ServerDataItemColDestruct(tPXServerDataItemCol* p0);

    /// <summary>
    /// Takes a pointer and a 32-bit int and returns a native item pointer. As with every pointer
    /// return here, the marshaller passes the address through untouched.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tPXServerDataItem* GetServerDataItemAt(aq* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PXFlashSetOriginalCompositionEmpty(tagPXFLASHPROPERTIES* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint PXFlashSerialize(void* p0, tagPXFLASHPROPERTIES* p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Declared in the C runtime's shape for isdigit. The character goes in widened to int, and the
    /// int result is tested for zero or nonzero rather than compared with 1.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int isdigit(int p0);

    /// <summary>
    /// Win32 builds a name from a directory (p0), a prefix of up to three characters (p1) and a
    /// unique number (p2). With 0 as the number, Windows also creates the empty file. The output
    /// buffer p3 must hold MAX_PATH (260) characters, and a return of 0 means failure.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint GetTempFileNameA(sbyte* p0, sbyte* p1, uint p2, sbyte* p3);

    /// <summary>
    /// Declared in the C strnlen shape: a pointer and a 64-bit maximum count. The C function stops
    /// at the first zero byte or at that maximum, whichever comes first, so it never reads past p1
    /// bytes.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern ulong strnlen(sbyte* p0, ulong p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void CollectionFreeAll(tCollection* p0);

    /// <summary>
    /// Declared in the C strchr shape. The result points into the same buffer rather than to a
    /// copy, and it is null when the character is absent.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern sbyte* strchr(sbyte* p0, int p1);

    /// <summary>
    /// Passing 0 as the output size (p5) makes Win32 return the number of bytes needed instead of
    /// converting. An input length (p3) of -1 means the source is null-terminated, and the
    /// terminator is then converted and counted too.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// Returns the process's default heap handle. That heap belongs to the process and must never
    /// be passed to HeapDestroy below.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* GetProcessHeap();

    /// <summary>
    /// Declared in the C atoi shape. In C, text with no leading digits yields 0, so a 0 result
    /// cannot tell "0" apart from unreadable input.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int atoi(sbyte* p0);

    /// <summary>
    /// Memory passed here must come from the matching native allocator, such as malloc below.
    /// Blocks from delete, LocalFree or the managed heap follow other rules.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void free(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int __CxxQueryExceptionSize();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Declared in the C _stricmp shape. It compares ignoring case: 0 means equal, and the sign of
    /// any other result gives the order.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int _stricmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Under Win32 this frees a private heap and every block in it, and returns nonzero on success.
    /// Only heaps the code created itself may be passed in.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int HeapDestroy(void* p0);

    /// <summary>
    /// Name (p1) and type (p2) can be integer IDs cast to pointers, which is how
    /// GetStringResourceImage passes its block number and type 6. The result is null when the
    /// module has no matching resource.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);

    /// <summary>
    /// The result is not a data pointer until it goes through LockResource. Under Win32 resource
    /// memory lives as long as the module and is not freed by the caller.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

    /// <summary>
    /// The same lookup with an explicit language ID in the last argument. Win32 orders these
    /// parameters module, type, name, language, whereas FindResourceW uses module, name, type.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern HRSRC__* FindResourceExW(HINSTANCE__* p0, char* p1, char* p2, ushort p3);

    /// <summary>
    /// Each bool is marshalled as a single byte, so the native side must take one-byte flags. A
    /// file path is passed as a narrow null-terminated string.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int PXCompExportCompositionToPrpFile(tagPXFLASHPROPERTIES* p0, sbyte* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int __CxxDetectRethrow(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// Win32 returns nonzero on success and 0 on failure. _PXlclose converts that into 0 and -1.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int CloseHandle(void* p0);

    /// <summary>
    /// Returns the address of the calling thread's errno. MemcpySafe writes 22 or 34 through it
    /// before reporting a rejected call.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int* _errno();

    /// <summary>
    /// Win32 returns nonzero on success. It fails on read-only files and on directories.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int DeleteFileA(sbyte* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Returns a read-only pointer to the first byte of a loaded resource. Its length comes from
    /// SizeofResource, not from a terminator.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* LockResource(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void GetPxFlashPTS(tagPXFLASHOPTIONS* p0);

    /// <summary>
    /// On failure Win32 returns INVALID_HANDLE_VALUE, which is -1 as a pointer rather than null.
    /// _PXlcreat and _PXlopen return that value unchanged to their callers.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    /// <summary>
    /// Reads the calling thread's last Win32 error code. The value only has meaning right after a
    /// failing call on the same thread.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint GetLastError();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern PVTEOSLUMPRULEFOLDER* LumpRuleFolderConstruct(PVTEOSLUMPRULEFOLDER* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void LumpRuleFolderDestruct(PVTEOSLUMPRULEFOLDER* p0);

    /// <summary>
    /// Under Win32 this returns the number of characters copied, not counting the terminator. If
    /// the buffer of p0 characters is too small, it returns the size needed including the
    /// terminator. The path it writes ends with a backslash.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint GetTempPathA(uint p0, sbyte* p1);
    /// <summary>
    /// FreeObjectMemory forwards to this single-argument form.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void delete(void* p0);

    /// <summary>
    /// MemcpySafe calls this after setting errno for each rejected argument, and then still returns
    /// the error code to its own caller.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void _invalid_parameter_noinfo();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int PXFlashGetErrorString(int p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// Two overloads share this name and differ only by arguments. One takes an item collection and
    /// an int; the other, below, takes an int, two doubles and an int.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tPXServerDataValidation* ServerDataValidationConstruct(tPXServerDataValidation* p0, tPXServerDataItemCol* p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tPXServerDataValidation* ServerDataValidationConstruct(tPXServerDataValidation* p0, int p1, double p2, double p3, int p4);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ds1(sbyte* p0, int p1, sbyte* p2, tPXDataServer* p3, tPXServerDataValidation* p4, int p5, int p6, int p7, int p8, int p9);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern HINSTANCE__* AtlBaseModuleGetHInstanceAt(ATL.CAtlBaseModule* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void ServerDataItemSet(tPXServerDataItem* p0, sbyte* p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void DataServerAddTag(sbyte* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void DataServerRemoveTag(sbyte* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void DataServerClearTags();

    /// <summary>
    /// Win32 returns the low 32 bits of the new position. With p2 null, a move cannot exceed about
    /// 2 GB either way. The failure value 0xFFFFFFFF is also a valid low part for large files, so
    /// it means failure only when GetLastError is nonzero as well.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint SetFilePointer(void* p0, int p1, int* p2, uint p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int DataServerRegisterItems(tPXDataServer* p0, tPXServerDataItemCol* p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int DataServerFindCommand(tPXDataServer* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int DataServerExecute(tPXDataServer* p0, sbyte* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void DataServerSetError(tPXDataServer* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int DataServerGetString(tPXDataServer* p0, sbyte** p1, sbyte* p2, int p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool DataServerIsReading(tPXDataServer* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool DataServerIsWriting(tPXDataServer* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int CompareTagNames(sbyte* p0, sbyte* p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern sbyte* SplitTag(sbyte* p0, sbyte* p1, sbyte p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int DataServerParseCommand(tPXDataServer* p0, int* p1, sbyte* p2, tPXServerDataItemCol* p3, tPXServerDataItemCol* p4);

    /// <summary>
    /// The @ prefix lets the keyword new serve as a method name. The size is a 64-bit byte count.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void* @new(ulong p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int PXCompImportCompositionFromPrpFile(tagPXFLASHPROPERTIES* p0, sbyte* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    /// <summary>
    /// The ds overloads differ only by argument types. The first argument is a double, int, tString
    /// or sbyte destination, with or without the trailing int arguments. Overload resolution, not
    /// the name, decides which native entry runs.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ds(double* p0, sbyte* p1, tPXDataServer* p2, tPXServerDataValidation* p3, int p4, int p5, int p6, int p7, int p8);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ds(int* p0, sbyte* p1, tPXDataServer* p2, tPXServerDataValidation* p3, int p4, int p5, int p6, int p7, int p8);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ds(tString* p0, sbyte* p1, tPXDataServer* p2, tPXServerDataValidation* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ds(double* p0, sbyte* p1, tPXDataServer* p2, tPXServerDataValidation* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ds(int* p0, sbyte* p1, tPXDataServer* p2, tPXServerDataValidation* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ds(sbyte* p0, int p1, sbyte* p2, tPXDataServer* p3, tPXServerDataValidation* p4, int p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Unlike memcpy, memmove copies correctly when source and destination overlap. MemcpySafe
    /// relies on it for the copy itself once its checks pass.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* memmove(void* p0, void* p1, ulong p2);

    /// <summary>
    /// Two overloads: one copies from another native string, the other from a null-terminated
    /// narrow string. Both return a tString pointer.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tString* StringAssign(tString* p0, tString* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tString* StringAssign(tString* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void StringDestruct(tString* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int StringCompare(tString* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int StringFindChar(tString* p0, sbyte p1);

    /// <summary>
    /// The requested length is a 64-bit ulong, matching StringGetLength rather than the int taken
    /// by StringResize.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern sbyte* StringGetBufferSetLength(tString* p0, ulong p1);

    /// <summary>
    /// Declared in the C _isnan shape: nonzero for a NaN input, 0 otherwise.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int _isnan(double p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PXFlashInitialiseProperties(tagPXFLASHPROPERTIES* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PXFlashCalcCompositionMoleWeight(tagPXFLASHPROPERTIES* p0, double* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, int* p3);

    /// <summary>
    /// Returns the resource's size in bytes, or 0 on failure. It is the only way to learn the
    /// length of the block that LockResource exposes.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

    /// <summary>
    /// Two ArrayDelete overloads exist: this one also takes a 64-bit size, while the one further
    /// down takes only the pointer.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void ArrayDelete(void* p0, ulong p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// Declared in the C malloc shape. Under C the result is null on failure and the bytes start
    /// uninitialised, and a block obtained here is released with free above.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* malloc(ulong p0);

    /// <summary>
    /// Win32 returns nonzero on success. It creates only the last path component, so parent
    /// directories must already exist. An existing directory makes it fail with
    /// ERROR_ALREADY_EXISTS (183).
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int CreateDirectoryA(sbyte* p0, _SECURITY_ATTRIBUTES* p1);

    /// <summary>
    /// Registry calls return their error code directly: 0 means success, and GetLastError is not
    /// involved. This holds for RegOpenKeyExA and RegQueryValueExA below too.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("advapi32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int RegCloseKey(HKEY__* p0);

    /// <summary>
    /// Win32 returns null on success and the original handle on failure, the opposite of most calls
    /// here.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* LocalFree(void* p0);

    /// <summary>
    /// p5 is in/out: it holds the buffer size in bytes going in and the data size coming out. With
    /// a null data pointer (p4), only the size is returned. Win32 does not promise a terminator on
    /// stored string data.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("advapi32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    /// <summary>
    /// Win32 returns the ID of the pressed button, or 0 on failure. XLIBMessageBox routes its calls
    /// here unless boxes are suppressed.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

    /// <summary>
    /// p3 is the access mask. The key opened through p4 must later be released with RegCloseKey.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("advapi32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

    /// <summary>
    /// p3 receives the number of bytes actually written, which can be less than p2. Passing null
    /// for p4 makes the write synchronous.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    /// <summary>
    /// Win32 replaces the whole section with the block in p1, a list of key=value strings each
    /// ending in a zero and the whole list ending in two zeros. A file name without a path resolves
    /// in the Windows directory.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WritePrivateProfileSectionA(sbyte* p0, sbyte* p1, sbyte* p2);

    /// <summary>
    /// Affects only this process and child processes started later. A null value (p1) deletes the
    /// variable.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int SetEnvironmentVariableA(sbyte* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void* ArrayNew(ulong p0);

    /// <summary>
    /// Under Win32, a null key (p1) deletes the whole section and a null value (p2) deletes one
    /// key.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WritePrivateProfileStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    /// <summary>
    /// Fills the buffer with key=value strings separated by zeros and ended by two zeros. The
    /// return excludes the final zero. When the buffer is too small, Win32 returns its size minus
    /// 2.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint GetPrivateProfileSectionA(sbyte* p0, sbyte* p1, uint p2, sbyte* p3);

    /// <summary>
    /// Returns the length without the terminator on success. If p2 is too small, it returns the
    /// size needed including the terminator. It returns 0 when the variable is not set.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint GetEnvironmentVariableA(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Replaces %NAME% references in p0. The return includes the terminator, and a value larger
    /// than p2 means the buffer was too small.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint ExpandEnvironmentStringsA(sbyte* p0, sbyte* p1, uint p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void ArrayDelete(void* p0);

    /// <summary>
    /// A null module means the executable. When the path is cut short, Win32 returns p2 and sets
    /// ERROR_INSUFFICIENT_BUFFER.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Arguments are section, key, default, buffer, size and file. The default is copied when the
    /// key is missing, and the return counts characters without the terminator.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint GetPrivateProfileStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5);

    /// <summary>
    /// Fills a buffer whose size came from GetFileVersionInfoSizeA. VerQueryValueA then reads
    /// pieces out of that same buffer.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("version.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int GetFileVersionInfoA(sbyte* p0, uint p1, uint p2, void* p3);

    /// <summary>
    /// The pointer returned through p2 points inside the block passed as p0, so it is valid only
    /// while that block is alive. p3 receives the length of the piece.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("version.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int VerQueryValueA(void* p0, sbyte* p1, void** p2, uint* p3);

    /// <summary>
    /// Win32 does not raise the module's reference count here, so the handle must not be freed. A
    /// null name returns the executable's handle.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern HINSTANCE__* GetModuleHandleA(sbyte* p0);

    /// <summary>
    /// Converts text from the OEM code page to the ANSI one. Source and destination may be the same
    /// buffer.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int OemToCharA(sbyte* p0, sbyte* p1);

    /// <summary>
    /// The first step of the version-info sequence: it returns the size to allocate, or 0 when the
    /// file has no version resource. p1 is set to zero.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("version.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint GetFileVersionInfoSizeA(sbyte* p0, uint* p1);

    /// <summary>
    /// For a popup window Win32 may return its owner instead of a parent. It returns null when
    /// there is neither.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern HWND__* GetParent(HWND__* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void longjmp(_SETJMP_FLOAT128* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint _clearfp();

    /// <summary>
    /// Declared in the C _time64 shape: seconds since 1970 UTC. The argument may be null.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern long _time64(long* p0);

    /// <summary>
    /// Returns the active window attached to the calling thread's message queue, or null when there
    /// is none.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern HWND__* GetActiveWindow();

    /// <summary>
    /// Returns a pseudo-handle that refers to the calling thread only when used by that thread. It
    /// needs no CloseHandle, and passing it to SuspendThread suspends the caller itself.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* GetCurrentThread();

    /// <summary>
    /// The text reaches an attached debugger. With none attached, the call has no visible effect.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void OutputDebugStringA(sbyte* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ObjectCompare(tObject* p0, tObject* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ObjectCompareField(tObject* p0, tObject* p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tObject* ObjectAssign(tObject* p0, tObject* p1);

    /// <summary>
    /// Winsock must be started before this call. The returned structure sits in per-thread storage
    /// that the next such lookup overwrites, so fields should be copied out first.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("ws2_32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern hostent* gethostbyname(sbyte* p0);

    /// <summary>
    /// Declared in the C strcat_s shape: p1 is the whole buffer size, counting the existing text
    /// and the terminator. A 0 result means success.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int strcat_s(sbyte* p0, ulong p1, sbyte* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int PxLmGetProductName(ushort p0, sbyte* p1, int p2);

    /// <summary>
    /// p1 is in/out: the buffer size going in, and the characters copied including the terminator
    /// coming out.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("advapi32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int GetUserNameA(sbyte* p0, uint* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tObject* ObjectConstruct(tObject* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void ObjectDestruct(tObject* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* ObjectAllocate(ulong p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void ObjectFree(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern ushort PxLmGetLicenseNumber(int p0);

    /// <summary>
    /// Declared in the C rand shape. The sequence is fully set by the last srand seed, so the same
    /// seed repeats the same numbers.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int rand();

    /// <summary>
    /// The address is passed by value, and the dotted-decimal text comes back in a per-thread
    /// buffer that the next call overwrites.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("ws2_32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern sbyte* inet_ntoa(in_addr p0);

    /// <summary>
    /// Returns 0 on success. On failure it returns -1, and the reason comes from WSAGetLastError,
    /// not GetLastError.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("ws2_32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int gethostname(sbyte* p0, int p1);

    /// <summary>
    /// Declared in the C srand shape: it sets the seed that every later rand result depends on.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void srand(uint p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool PxLmIsBeldevelDomain();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int PxLmListFindEntry(ushort p0, ushort p1);

    /// <summary>
    /// Winsock reports errors through this call rather than through GetLastError.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("ws2_32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WSAGetLastError();

    /// <summary>
    /// Two FileConstruct overloads: one takes only storage, the other also a handle-sized pointer,
    /// a uint and an int.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tFile* FileConstruct(tFile* p0, void* p1, uint p2, int p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tFile* FileConstruct(tFile* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void FileDestruct(tFile* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileOpen(tFile* p0, sbyte* p1, uint p2, int p3, int p4, int p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileClose(tFile* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileWrite(tFile* p0, void* p1, int p2);

    /// <summary>
    /// The FileReadField overloads differ by destination type (text buffer, long, uint, ushort or
    /// int) and by whether a uint comes before the two trailing ints.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileReadField(tFile* p0, sbyte* p1, uint p2, sbyte* p3, int p4, int p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileReadField(tFile* p0, sbyte* p1, long* p2, uint p3, int p4, int p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileReadField(tFile* p0, sbyte* p1, uint* p2, uint p3, int p4, int p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileReadField(tFile* p0, sbyte* p1, ushort* p2, uint p3, int p4, int p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileReadField(tFile* p0, sbyte* p1, long* p2, int p3, int p4);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileReadField(tFile* p0, sbyte* p1, uint* p2, int p3, int p4);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileReadField(tFile* p0, sbyte* p1, int* p2, int p3, int p4);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileReadField(tFile* p0, sbyte* p1, ushort* p2, int p3, int p4);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int FileSeek(tFile* p0, uint p1, int* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tObjectCollection* ObjectCollectionConstruct(tObjectCollection* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void ObjectCollectionDestruct(tObjectCollection* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void AtlNativeHandleDestruct(ATL.NativeHandle* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern ATL.NativeHandle* AtlNativeHandleConstruct(ATL.NativeHandle* p0, ATL.NativeHandle* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern ATL.NativeHandle* AtlNativeHandleConstruct(ATL.NativeHandle* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ObjectCollectionCompare(tObjectCollection* p0, tObjectCollection* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tObjectCollection* ObjectCollectionAssign(tObjectCollection* p0, tObjectCollection* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void CollectionRemoveAll(tCollection* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int CollectionAdd(tCollection* p0, void* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void CollectionInsertAt(tCollection* p0, int p1, void* p2);

    /// <summary>
    /// In MFC, the AfxThrow functions raise a native exception and do not return normally.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void AfxThrowArchiveException(int p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tPXEqualizer* EqualizerConstruct(tPXEqualizer* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void AfxThrowMemoryException();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CRchCharAttr* RchCharAttrAssign(CRchCharAttr* p0, CRchCharAttr* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void AfxThrowOleException(int p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void AfxThrowInvalidArgException();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tPXQuabetro* QuabetroConstruct(tPXQuabetro* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CPtrArray* PtrArrayConstruct(CPtrArray* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PtrArrayDestruct(CPtrArray* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void StylePtrArrayDestruct(CGXStylePtrArray* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CGXStylePtrArray* StylePtrArrayAssign(CGXStylePtrArray* p0, CGXStylePtrArray* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern ALPkCompressor* PkCompressorConstruct(ALPkCompressor* p0, int p1, int p2, int p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint ArchiveRead(CArchive* p0, void* p1, uint p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void ArchiveWrite(CArchive* p0, void* p1, uint p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern ulong ArchiveReadCount(CArchive* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void ArchiveWriteCount(CArchive* p0, ulong p1);

    /// <summary>
    /// Win32 sends the message synchronously and waits for the window procedure. WPARAM and LPARAM
    /// are declared 64 bits wide, as is the result, matching 64-bit Windows.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern long SendMessageA(HWND__* p0, uint p1, ulong p2, long p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void StylePtrArrayPtrArrayDestruct(CGXStylePtrArrayPtrArray* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CGXStylePtrArrayPtrArray* StylePtrArrayPtrArrayAssign(CGXStylePtrArrayPtrArray* p0, CGXStylePtrArrayPtrArray* p1);

    /// <summary>
    /// PXDialogGetBaseClass returns this result unchanged.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CRuntimeClass* DialogGetRuntimeClass();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CDialog* DialogConstruct(CDialog* p0, uint p1, CWnd* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CDialog* DialogConstruct(CDialog* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int DialogCreate(CDialog* p0, sbyte* p1, CWnd* p2);

    /// <summary>
    /// PXDialogOnInitDialog calls this and then discards its result.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int DialogOnInitDialog(CDialog* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void DialogOnOK(CDialog* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void DialogOnCancel(CDialog* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void DialogDestruct(CDialog* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint WndGetStyle(CWnd* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CWnd* WndFromHandle(HWND__* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CWnd* WndGetDlgItem(CWnd* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndShowWindow(CWnd* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndEnableWindow(CWnd* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CWnd* WndGetParent(CWnd* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void _com_issue_error(int p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CPlex* PlexCreate(CPlex** p0, ulong p1, ulong p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PlexFreeDataChain(CPlex* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern ALWinMemory* WinMemoryConstruct(ALWinMemory* p0, sbyte* p1, sbyte* p2, uint p3, ALCase p4);

    /// <summary>
    /// Win32 sends WM_PAINT at once if the window has an invalid region. It pairs with
    /// InvalidateRect, which only marks that region.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int UpdateWindow(HWND__* p0);

    /// <summary>
    /// A null rectangle (p1) marks the whole client area. A nonzero p2 also erases the background.
    /// Nothing is drawn until the next paint.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int AtlNativeHandleLoadString(ATL.NativeHandle* p0, uint p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern ATL.NativeHandle* AtlNativeHandleAssign(ATL.NativeHandle* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern sbyte* SimpleStringGetBuffer(ATL.ey* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int StrDateTime(sbyte* p0, double* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern sbyte* GetTempString(sbyte* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern AFX_MODULE_STATE* AfxGetModuleState();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern _AFX_THREAD_STATE* AfxGetThreadState();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    /// <summary>
    /// The time is in milliseconds. A value of 0 gives up the rest of the current time slice.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void Sleep(uint p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void WndSetWindowText(CWnd* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void WndGetWindowText(CWnd* p0, ATL.NativeHandle* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndMessageBox(CWnd* p0, sbyte* p1, sbyte* p2, uint p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern sbyte* DateTimeStr(double p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern sbyte* MakeReal(double p0, sbyte* p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CBrush* BrushConstruct(CBrush* p0, uint p1);

    /// <summary>
    /// PXEditGetBaseClass returns this result unchanged.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CRuntimeClass* EditGetRuntimeClass();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void EditDestruct(CEdit* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int ObjectIsKindOf(CObject* p0, CRuntimeClass* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CWnd* WndSetFocus(CWnd* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndSubclassDlgItem(CWnd* p0, uint p1, CWnd* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndDestroyWindow(CWnd* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern HBRUSH__* WndOnCtlColor(CWnd* p0, CDC* p1, CWnd* p2, uint p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void WndDestruct(CWnd* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CPtrList* PtrListConstruct(CPtrList* p0, long p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern __POSITION* PtrListAddTail(CPtrList* p0, void* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PtrListDestruct(CPtrList* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PtrArraySetSize(CPtrArray* p0, long p1, long p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int GdiObjectAttach(CGdiObject* p0, void* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int GdiObjectDeleteObject(CGdiObject* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void AfxTryCleanup();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern NativeMap* MapPtrToWordConstruct(NativeMap* p0, long p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void MapPtrToWordDestruct(NativeMap* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CGXDrawingAndFormatting* GXDaFTools();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CObject* RuntimeClassCreateObject(CRuntimeClass* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int AfxMessageBox(sbyte* p0, uint p1, uint p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CFont* DcSelectFont(CDC* p0, CFont* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern HINSTANCE__* AfxFindResourceHandle(sbyte* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern GX_SYS_DATA* GxSysDataConstruct(GX_SYS_DATA* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void GxSysDataDestruct(GX_SYS_DATA* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CPaintDC* PaintDcConstruct(CPaintDC* p0, CWnd* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PaintDcDestruct(CPaintDC* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CWinThread* AfxGetThread();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CRuntimeClass* WndGetRuntimeClass();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CRuntimeClass* FrameWndGetRuntimeClass();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tagMSG* GetCurrentMessage();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndOnCreate(CWnd* p0, tagCREATESTRUCTA* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CFrameWnd* WndGetParentFrame(CWnd* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void WndMoveWindow(CWnd* p0, int p1, int p2, int p3, int p4, int p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void WndGetClientRect(CWnd* p0, tagRECT* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndSetScrollInfo(CWnd* p0, int p1, tagSCROLLINFO* p2, int p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndGetScrollInfo(CWnd* p0, int p1, tagSCROLLINFO* p2, uint p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void WndOnSetFocus(CWnd* p0, CWnd* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern long WndDefault(CWnd* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void AfxThrowResourceException();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CClientDC* ClientDcConstruct(CClientDC* p0, CWnd* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void ClientDcDestruct(CClientDC* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern AFX_EXCEPTION_LINK* ExceptionLinkDestruct(AFX_EXCEPTION_LINK* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void* MemoryAllocate(ulong p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void MemoryFree(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CGXBrush* GxBrushConstruct(CGXBrush* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CGXRange* GxRangeConstruct(CGXRange* p0, uint p1, uint p2, uint p3, uint p4);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void DialogEndDialog(CDialog* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void GxStyleConstruct(CGXStyle* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void GxStyleDestruct(CGXStyle* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void StyleBitsConstruct(CGXStyle.STYLEBITS* p0, uint p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CFile* MfcFileConstruct(CFile* p0, sbyte* p1, uint p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CFile* MfcFileConstruct(CFile* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int MfcFileOpen(CFile* p0, sbyte* p1, uint p2, CFileException* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void MfcFileClose(CFile* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void MfcFileDestruct(CFile* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern AFX_MODULE_STATE* AfxGetAppModuleState();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tPXUnitsDefinition* UnitsDefinitionConstruct(tPXUnitsDefinition* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void UnitsDefinitionSetName(tPXUnitsDefinition* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int UnitsDefinitionGetCount(tPXUnitsDefinition* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int UnitsDefinitionLoad(tPXUnitsDefinition* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int UnitsDefinitionSerialize(tPXUnitsDefinition* p0, void* p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int UnitsDefinitionSetUnit(tPXUnitsDefinition* p0, int p1, int p2, int p3);

    /// <summary>
    /// Twenty-one arguments, most of them typed pointers. Each pointer must address storage of
    /// exactly its declared type, and the sbyte** slots carry pointers to native text rather than
    /// copied strings.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int UnitsDefinitionGetVariableInfo(tPXUnitsDefinition* p0, int p1, int* p2, int* p3, sbyte** p4, uint* p5, uint* p6, uint* p7, double* p8, double* p9, sbyte** p10, sbyte** p11, sbyte** p12, sbyte** p13, int* p14, int p15, sbyte p16, int p17, a.ga* p18, ushort* p19, ushort* p20);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int UnitsDefinitionSetVariableUnit(tPXUnitsDefinition* p0, int p1, int p2, int p3, sbyte p4, int p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int UnitsDefinitionSetVariableMinMax(tPXUnitsDefinition* p0, int p1, double p2, double p3, sbyte p4, int p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int UnitsDefinitionGetVariableUnit(tPXUnitsDefinition* p0, int p1, int p2, int p3, sbyte p4, int p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void UnitsDefinitionSetInputUnit(tPXUnitsDefinition* p0, int p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void UnitsDefinitionSetOutputUnit(tPXUnitsDefinition* p0, int p1, int p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void UnitsDefinitionDestruct(tPXUnitsDefinition* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void UnitsDefinitionReset(tPXUnitsDefinition* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int UnitsDefinitionGetUnitIndex(tPXUnitsDefinition* p0, int p1, int* p2, sbyte p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int RVAddControlVariables();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int PVTLoadUnits(tPXUnitsDefinition* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern AFX_MAINTAIN_STATE2* MaintainStateConstruct(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void MaintainStateDestruct(AFX_MAINTAIN_STATE2* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int PXUnitsInitialise(HTASK__* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern sbyte* S(sbyte* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int PVTSetUnitsSystem(tPXUnitsDefinition* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndGetDlgItemText(CWnd* p0, int p1, ATL.NativeHandle* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CGdiObject* GdiObjectFromHandle(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int MenuDestroyMenu(CMenu* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CMenu* MenuFromHandle(HMENU__* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int MenuAttach(CMenu* p0, HMENU__* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int MenuTrackPopupMenu(CMenu* p0, uint p1, int p2, int p3, CWnd* p4, tagRECT* p5);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void StaticDestruct(CStatic* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern long DialogHandleInitDialog(CDialog* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndUpdateData(CWnd* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WndOnCommand(CWnd* p0, ulong p1, long p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void FileDescDestruct(tFileDesc* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tFileDesc* FileDescConstruct(tFileDesc* p0);

    /// <summary>
    /// All thirteen doubles and the final int are passed by address, so each argument must point at
    /// its own writable storage.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void DLLSTEAM(double* p0, double* p1, double* p2, double* p3, double* p4, double* p5, double* p6, double* p7, double* p8, double* p9, double* p10, double* p11, double* p12, int* p13);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void InstanceConstruct(CRVInstance* p0, HINSTANCE__* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void InstanceDestruct(CRVInstance* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CRVSimData1* SimData1Construct(CRVSimData1* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void SimData1Destruct(CRVSimData1* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CRVDocData* DocDataConstruct(CRVDocData* p0);
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern CWinApp* WinAppConstruct(CWinApp* p0, sbyte* p1);

    /// <summary>
    /// AppInitInstance calls this and discards its result.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int WinAppInitInstance(CWinApp* p0);

    /// <summary>
    /// AppDestruct forwards here.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void WinAppDestruct(CWinApp* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern HHNAMEDITEMINFO* NamedItemInfoAssign(HHNAMEDITEMINFO* p0, HHNAMEDITEMINFO* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void NamedItemInfoDestruct(HHNAMEDITEMINFO* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern ATL.NativeHandle* AtlNativeHandleConstruct(ATL.NativeHandle* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void SimDataModelDestruct(CRVSimDataModel* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void RunDestruct(CRVRun* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern sbyte* RunTimeDllsGetName(CRVRunTimeDLLs* p0, int p1);

    /// <summary>
    /// Win32 returns the previous suspend count, or 0xFFFFFFFF on failure. A thread runs only when
    /// its count drops to 0, so each SuspendThread needs a matching resume.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint ResumeThread(void* p0);

    /// <summary>
    /// Increments the thread's suspend count and returns its previous value, or 0xFFFFFFFF on
    /// failure.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern uint SuspendThread(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int DocDataLoad(CRVDocData* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int DocDataSave(CRVDocData* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void DocDataGetTitle(CRVDocData* p0, ATL.NativeHandle* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int DocDataRun(CRVDocData* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int DocDataValidate(CRVDocData* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void DocDataReset(CRVDocData* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tBag* BagConstruct(tBag* p0, void* p1, int p2, uint p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void BagDestruct(tBag* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int PhreeqDataGetSpeciesCount(CRVPhreeqData* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int PhreeqDataGetPhaseCount(CRVPhreeqData* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int PhreeqDataGetSurfaceCount(CRVPhreeqData* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int PhreeqDataGetExchangeCount(CRVPhreeqData* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tCollection* CollectionConstruct(tCollection* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void CollectionDestruct(tCollection* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern tCollection* CollectionAssign(tCollection* p0, tCollection* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void WellTrajectoryDataInit(CRVclWellTrajectoryData* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void WellTrajectoryDataDestruct(CRVclWellTrajectoryData* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CRVclWellTrajectoryLink* WellTrajectoryLinkConstruct(CRVclWellTrajectoryLink* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void WellTrajectoryLinkDestruct(CRVclWellTrajectoryLink* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CRVRestartArcFile* RestartArcFileConstruct(CRVRestartArcFile* p0, CObArray* p1, CRVRestartArcFile* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int RVIsDataServerCommand();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void WellTrajectoryNodeCopy(CRVWellTrajectoryNode* p0, CRVWellTrajectoryNode* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern CRVArcFile* ArcFileConstruct(CRVArcFile* p0, sbyte* p1, sbyte* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void ArcFileDestruct(CRVArcFile* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void ArcFileSetName(CRVArcFile* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void ObArraySetAtGrow(CObArray* p0, long p1, CObject* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int WellDataLoad(CRVclWellData* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PathParserDestruct(std.au* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PathParserSplit(std.au* p0, sbyte* p1, sbyte* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern sbyte* PathParserGetDrive(std.au* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void PathParserMake(std.au* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern sbyte* PathParserGetDirectory(std.au* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern sbyte* PathParserGetFileName(std.au* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern sbyte* PathParserGetExtension(std.au* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool GlobalDataIsLoaded(CRVGlobalData* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void* _getFiberPtrId();

    /// <summary>
    /// NativeDllExitCallback calls this only when nativeStartedByModule is set. In the C runtime,
    /// _cexit runs exit-time cleanup without ending the process.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void _cexit();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void abort();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void __security_init_cookie();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool _Init_thread_wait(uint p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_notify();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_unlock();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_lock();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern void terminate();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern int AfxIsModuleDll();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.InteropServices.DllImport("RevealNative", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    internal static extern HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// PostRawDllMainConstruct and PostRawDllMainDestruct call this with a null module, a reason of
    /// 1 or 0, and a null third argument.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    /// <summary>
    /// A checked copy that returns 0 after copying. For a rejected call it returns an errno code,
    /// after setting errno and calling _invalid_parameter_noinfo. The order of the checks decides
    /// which code wins when several arguments are bad: zero length first, then null destination,
    /// then null source, then size.
    /// </summary>
    internal static int MemcpySafe(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        // A zero-length request succeeds even with null pointers, because this test comes first.
        // For example, (null, 0, null, 0) returns 0 and touches nothing.
        if (_SourceSize == 0ul)
        {
            return 0;
        }

        // 22 is the C errno value EINVAL. It is stored in the thread's errno and also returned, so
        // callers can read either one.
        if (_Destination == null)
        {
            *(int*)_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }

        // This is checked after the destination, so a call with both pointers null reports the
        // destination case. The code is 22 either way.
        if (_Source == null)
        {
            *(int*)_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }

        // 34 is ERANGE. Sizes are in bytes. Example: a destination size of 8 with a source size of
        // 16 returns 34 and copies nothing, while equal sizes pass.
        if (_DestinationSize < _SourceSize)
        {
            *(int*)_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }

        // memmove keeps the result correct when the two ranges overlap. Its return value is not
        // used.
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    /// <summary>
    /// Finds the string-table block that holds string id in the given module and passes it, with
    /// the module and the full id, to bbj. It returns null when the module has no such block.
    /// </summary>
    internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* hInstance, uint id)
    {
        HRSRC__* resource;
        // Win32 stores table strings in blocks of 16, named by id / 16 + 1, and resource type 6 is
        // RT_STRING. Both are passed as integer IDs cast to pointers. Example: id 37 gives 37 >> 4
        // = 2, so block 3, which holds ids 32 to 47.
        resource = FindResourceW(hInstance, (char*)(ushort)((id >> 4) + 1u), (char*)6);
        if (resource == null)
        {
            return null;
        }

        // bbj receives the original id, not just the block number.
        return bbj(hInstance, resource, id);
    }

    /// <summary>
    /// Registers bct through _atexit_m. Taking the address of the static method gives a managed
    /// function pointer, so no delegate object is created.
    /// </summary>
    internal static void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)&bct);
    }

    /// <summary>
    /// Copies the first 8 bytes of source into result, treating both as one 64-bit word, and
    /// returns result. No bytes beyond the first eight are copied.
    /// </summary>
    internal static unsafe std.ao* CopyIteratorValue(std.ap* source, std.ao* result)
    {
        *(long*)result = *(long*)source;
        return result;
    }

    /// <summary>
    /// Reinterprets the pointer as ATL.at with no address adjustment and forwards it to beq, so
    /// both types must start at the same address.
    /// </summary>
    internal static void ReleaseAtlObject(ATL.ar* self)
    {
        beq((ATL.at*)self);
    }

    /// <summary>
    /// An assignment that returns its destination. When both pointers are equal nothing runs, so
    /// assigning an object to itself leaves it unchanged.
    /// </summary>
    internal static unsafe std.am* AssignContainer(std.am* _Result, std.am* _Right)
    {
        if (_Result != _Right)
        {
            // bet runs on the destination before bew reads _Right. The equality check above stops
            // these two calls from working on one object, where bew would read what bet had
            // already acted on.
            bet(_Result, true, 0ul);
            bew(_Result, _Right);
        }

        return _Result;
    }

    /// <summary>
    /// Empty body, so calling it has no effect on the object.
    /// </summary>
    internal static void IteratorDestruct(std.av* self)
    {
    }

    /// <summary>
    /// Also empty; nothing is released for this buffer type.
    /// </summary>
    internal static void StringBoxDestruct(std.aw._Bxty* self)
    {
    }

    /// <summary>
    /// Passes -2147024882 to bbi. In hex this is 0x8007000E, the standard HRESULT E_OUTOFMEMORY.
    /// </summary>
    internal static void ThrowOutOfMemory()
    {
        bbi(-2147024882);
    }

    /// <summary>
    /// Creates a file, or empties an existing one, and returns its raw Win32 handle. The low four
    /// bits of iReadWrite choose the access, and the low three bits of iAttribute choose
    /// attributes. Sharing is 0 (exclusive) and the disposition is CREATE_ALWAYS (2), so an
    /// existing file's contents are discarded.
    /// </summary>
    internal static unsafe void* _PXlcreat(sbyte* lpPathName, int iAttribute, int iReadWrite)
    {
        uint dwFlagsAndAttributes;
        uint dwDesiredAccess;
        // GENERIC_WRITE (0x40000000) is the default. A mode nibble other than 0, 1 or 2 therefore
        // still opens the file for writing.
        dwDesiredAccess = 1073741824u;
        // Only the low four bits are examined. Example: iReadWrite 0x12 masks to 2, which gives
        // GENERIC_READ | GENERIC_WRITE (0xC0000000). A value of 0 gives read-only GENERIC_READ
        // (0x80000000).
        switch (iReadWrite & 15)
        {
            case 0:
                dwDesiredAccess = 2147483648u;
                break;
            case 1:
                dwDesiredAccess = 1073741824u;
                break;
            case 2:
                dwDesiredAccess = 3221225472u;
                break;
        }

        // Bit 0 adds READONLY (1) to NORMAL (128), giving 129; without it the value is plain 128.
        // Example: iAttribute 5 gives 129 here, and bit 2 below then adds 4 for 133.
        dwFlagsAndAttributes = ((iAttribute & 1) != 0 ? 129u : 128u);
        // Bit 1 adds FILE_ATTRIBUTE_HIDDEN (2).
        if ((iAttribute & 0x2) != 0)
        {
            dwFlagsAndAttributes = dwFlagsAndAttributes | 2u;
        }

        // Bit 2 adds FILE_ATTRIBUTE_SYSTEM (4). Bits above 2 are ignored.
        if ((iAttribute & 4) != 0)
        {
            dwFlagsAndAttributes = dwFlagsAndAttributes | 4u;
        }

        // Failure returns INVALID_HANDLE_VALUE (-1 as a pointer), not null, so callers must
        // compare with -1. The reason is left in the thread's last error.
        return CreateFileA(lpPathName, dwDesiredAccess, 0u, null, 2u, dwFlagsAndAttributes, null);
    }

    /// <summary>
    /// Opens an existing file and returns its handle. OPEN_EXISTING (3) makes the call fail when
    /// the file is missing instead of creating it. The one mode value carries access in bits 0–3
    /// and sharing in bits 4–6.
    /// </summary>
    internal static unsafe void* _PXlopen(sbyte* lpPathName, int iReadWrite)
    {
        uint dwShareMode;
        uint dwDesiredAccess;
        // Unlike _PXlcreat, the default access here is 0. An unknown mode nibble opens the file
        // for neither reading nor writing, which allows only attribute queries.
        dwDesiredAccess = 0u;
        switch (iReadWrite & 15)
        {
            case 0:
                dwDesiredAccess = 2147483648u;
                break;
            case 1:
                dwDesiredAccess = 1073741824u;
                break;
            case 2:
                dwDesiredAccess = 3221225472u;
                break;
        }

        // Sharing starts exclusive. The three tests below run in order, each overwriting the last,
        // so the last one that matches decides.
        dwShareMode = 0u;
        // Bit 6 (64) shares both reading and writing: FILE_SHARE_READ | FILE_SHARE_WRITE = 3.
        if ((iReadWrite & 64) != 0)
        {
            dwShareMode = 3u;
        }

        // 48 is bits 4 and 5 together, so either bit sets FILE_SHARE_WRITE (2). Example: mode 0x10
        // stops here with 2, and so does 0x50, because the write-share value replaces the 3 from
        // bit 6.
        if ((iReadWrite & 48) != 0)
        {
            dwShareMode = 2u;
        }

        // Bit 5 (32) narrows sharing to FILE_SHARE_READ (1). Bit 5 also matched the test above, so
        // any mode with bit 5 set ends at 1: 0x20, 0x30 and 0x60 all give 1.
        if ((iReadWrite & 32) != 0)
        {
            dwShareMode = 1u;
        }

        // Attributes are plain NORMAL (128). As with _PXlcreat, failure comes back as -1, not
        // null.
        return CreateFileA(lpPathName, dwDesiredAccess, dwShareMode, null, 3u, 128u, null);
    }

    /// <summary>
    /// Turns CloseHandle's nonzero success into 0 and its failure into -1, returned as a pointer
    /// value. The same handle must not be closed twice.
    /// </summary>
    internal static unsafe void* _PXlclose(void* hFile)
    {
        return (void*)(CloseHandle(hFile) != 0 ? 0L : -1L);
    }

    /// <summary>
    /// Returns the same fixed 64-bit constant on every call and reads no state.
    /// </summary>
    internal static unsafe ulong PxBRIDEVIKVersion64()
    {
        return 3096224743817318ul;
    }

    /// <summary>
    /// Scales the mask down in step with the index and never returns 0. self is not read.
    /// </summary>
    internal static unsafe ushort BridevikDataScaleMask(CIPMData* self, int AiMask, int AiIndex)
    {
        uint vl;
        // Only the low 16 bits of AiMask take part. For example, 70000 becomes 4464.
        vl = (ushort)AiMask;
        ushort scaled;
        // 0.03125 is 1/32, so the factor is (32 − AiIndex) / 32, and the product is cut toward
        // zero. Example: mask 100 with index 16 gives 50; index 0 gives the full 100; index 31
        // gives 3.125, which becomes 3.
        scaled = (ushort)(int)((32 - AiIndex) * 0.03125 * vl);
        ushort fallback;
        // A zero product is replaced by the mask itself; for example, mask 20 with index 31 gives
        // 0.625, which falls back to 20. Index 32 always takes this path. A zero mask yields the
        // fixed 1234 instead.
        if (scaled == 0)
        {
            scaled = (ushort)AiMask;
            fallback = ((scaled != 0) ? scaled : ((ushort)1234));
            scaled = fallback;
        }

        return scaled;
    }

    /// <summary>
    /// Always reports 0 and does nothing else.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Empty body; nothing is released.
    /// </summary>
    internal static unsafe void CObjectDestructor(CObject* self)
    {
    }

    /// <summary>
    /// Passes p to the native single-argument delete. p must come from that allocator.
    /// </summary>
    internal static unsafe void FreeObjectMemory(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// Always returns 1, whatever self holds; self is not read.
    /// </summary>
    internal static unsafe int BarGraphCheck(ALBarGraph* self)
    {
        return 1;
    }

    /// <summary>
    /// Copies only the first byte of other into self and returns self, so assignments can chain.
    /// Any later bytes of the type keep their old values.
    /// </summary>
    internal static unsafe ALBarGraph._ALTag_ALBarGraphTag* BarGraphTagAssign(ALBarGraph._ALTag_ALBarGraphTag* self, ALBarGraph._ALTag_ALBarGraphTag* other)
    {
        *(byte*)self = *(byte*)other;
        return self;
    }

    /// <summary>
    /// Always returns 1, the same fixed result as BarGraphCheck.
    /// </summary>
    internal static unsafe int SpinnerCheck(ALSpinner* self)
    {
        return 1;
    }

    /// <summary>
    /// The same single-byte copy as BarGraphTagAssign, returning self.
    /// </summary>
    internal static unsafe ALSpinner._ALTag_ALSpinnerTag* SpinnerTagAssign(ALSpinner._ALTag_ALSpinnerTag* self, ALSpinner._ALTag_ALSpinnerTag* other)
    {
        *(byte*)self = *(byte*)other;
        return self;
    }

    /// <summary>
    /// Returns DialogGetRuntimeClass's result, with nothing from the derived type added.
    /// </summary>
    internal static unsafe CRuntimeClass* PXDialogGetBaseClass()
    {
        return DialogGetRuntimeClass();
    }

    /// <summary>
    /// Runs the base dialog setup and then returns 1 regardless of its result. Under Win32, a
    /// nonzero result from dialog initialisation lets the system give focus to the first control.
    /// </summary>
    internal static unsafe int PXDialogOnInitDialog(CPXDialog* self)
    {
        DialogOnInitDialog((CDialog*)self);
        return 1;
    }

    /// <summary>
    /// Returns bhp's result unchanged; self is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* PXDialogGetMessageMap(CPXDialog* self)
    {
        return bhp();
    }

    /// <summary>
    /// Returns EditGetRuntimeClass's result unchanged.
    /// </summary>
    internal static unsafe CRuntimeClass* PXEditGetBaseClass()
    {
        return EditGetRuntimeClass();
    }

    /// <summary>
    /// Returns bii's result unchanged; self is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* PXEditGetMessageMap(CPXEdit* self)
    {
        return bii();
    }

    /// <summary>
    /// Passes all four arguments to bij and returns its brush handle unchanged.
    /// </summary>
    internal static unsafe HBRUSH__* PXEditOnCtlColor(CPXEdit* self, CDC* ApDC, CWnd* ApWnd, uint AnCtlColor)
    {
        return bij(self, ApDC, ApWnd, AnCtlColor);
    }

    /// <summary>
    /// Uses the key's address as its hash. The cast keeps only the low 32 bits, so keys that differ
    /// only above bit 31 hash alike: 0x1_0000_0010 and 0x2_0000_0010 both give 16. Equal keys
    /// always hash alike.
    /// </summary>
    internal static unsafe int HashKey(void* keydat)
    {
        return (int)(nint)keydat;
    }

    /// <summary>
    /// Converts a user value into a field value through GpNewUnits. It returns 1 only when the old
    /// id maps to a new one, a units definition is loaded and the converter reports 0. A result of
    /// 0 covers both the copied-through fallback and a converter failure.
    /// </summary>
    internal static unsafe int RVUserToField(int iID, double lfValue, double* lfConvert, int bInput, int AiUnitIndex)
    {
        int iNewID;
        // OldToNewUnitID returns -1 for an id with no counterpart. That case and a null GpNewUnits
        // both skip conversion.
        iNewID = OldToNewUnitID(iID);
        if (iNewID != -1 && GpNewUnits != null)
        {
            // The converter reports 0 on success, which is turned into 1 here. AiUnitIndex is
            // passed before bInput, the reverse of this method's own parameter order, and the
            // trailing 5 is passed as given.
            return (UnitsDefinitionUserToField(GpNewUnits, lfValue, lfConvert, iNewID, AiUnitIndex, bInput, 5) == 0) ? 1 : 0;
        }

        *lfConvert = lfValue;
        // Fallback: the input is copied through unchanged, so *lfConvert is always set on this
        // path. Example: an unmapped id with 12.5 yields 12.5 and returns 0.
        return 0;
    }

    /// <summary>
    /// The reverse direction of RVUserToField, with the same gating, argument order and 1/0 result.
    /// </summary>
    internal static unsafe int RVFieldToUser(int iID, double lfValue, double* lfConvert, int bInput, int AiUnitIndex)
    {
        int iNewID;
        iNewID = OldToNewUnitID(iID);
        if (iNewID != -1 && GpNewUnits != null)
        {
            return (UnitsDefinitionFieldToUser(GpNewUnits, lfValue, lfConvert, iNewID, AiUnitIndex, bInput, 5) == 0) ? 1 : 0;
        }

        *lfConvert = lfValue;
        // The same pass-through fallback as RVUserToField: the output equals the input and the
        // result is 0.
        return 0;
    }

    /// <summary>
    /// Chains GetUnitName into the single-argument GetPaddedUnitNameEx overload. This overload adds
    /// no work of its own.
    /// </summary>
    internal static unsafe sbyte* GetPaddedUnitNameEx(int iUnit, int iInputUnit)
    {
        return GetPaddedUnitNameEx(GetUnitName(iUnit, iInputUnit));
    }

    /// <summary>
    /// Fills AdMin and AdMax for a variable. When the id has no new mapping or GpNewUnits is null,
    /// it returns 0 and writes neither output, so callers must preset them or check the result.
    /// </summary>
    internal static unsafe int GetVariableMinMax(uint uID, double* AdMin, double* AdMax)
    {
        int iNewID;
        iNewID = OldToNewUnitID((int)uID);
        // The uint id is cast to int before mapping, so values above int.MaxValue turn negative.
        // The 5 and 6 are passed as given.
        return (iNewID != -1 && GpNewUnits != null) ? UnitsDefinitionGetVariableMinMax(GpNewUnits, iNewID, AdMin, AdMax, 5, 6) : 0;
    }

    /// <summary>
    /// Empty body; nothing is released.
    /// </summary>
    internal static unsafe void HashableObjectDestruct(CPXHashableObject* self)
    {
    }

    /// <summary>
    /// Reads the first 8 bytes of self as a 64-bit value and passes it, with iUnitType widened to
    /// long, to biw. The result is reinterpreted as a CPXUnit pointer without checks.
    /// </summary>
    internal static unsafe CPXUnit* UnitSystemGetUnit(CPXUnitSystem* self, int iUnitType)
    {
        return (CPXUnit*)biw(*(long*)self, (long)iUnitType);
    }

    /// <summary>
    /// A MessageBoxA wrapper that one global flag can silence.
    /// </summary>
    internal static unsafe int XLIBMessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
    {
        // While GbSupressMessageBoxes is nonzero, no box appears and 7 (IDNO) comes back. A Yes/No
        // question is thus answered No, and code that waits for IDOK or IDYES takes its other
        // branch.
        if (GbSupressMessageBoxes != 0)
        {
            return 7;
        }

        return MessageBoxA(hWnd, lpText, lpCaption, uType);
    }

    /// <summary>
    /// Forwards to WinAppDestruct with the pointer reinterpreted as CWinApp, so the two types must
    /// share a start address.
    /// </summary>
    internal static unsafe void AppDestruct(Creveal_dllApp* self)
    {
        WinAppDestruct((CWinApp*)self);
    }

    /// <summary>
    /// Runs the base InitInstance and returns 1 regardless of its result. In MFC, a nonzero result
    /// here lets the application keep running.
    /// </summary>
    internal static unsafe int AppInitInstance(Creveal_dllApp* self)
    {
        WinAppInitInstance((CWinApp*)self);
        return 1;
    }

    /// <summary>
    /// Destroys and frees a document data object; a null pointer is ignored.
    /// </summary>
    internal static unsafe void InterfaceDeleteDocData(Beldevel.Reveal.CRVInterface* self, CRVDocData* pDocData)
    {
        if (pDocData != null)
        {
            DocDataDestruct(pDocData);
            // The destructor must run before the memory is released, since afterwards the object
            // no longer exists to be torn down. The size 13136 is passed along with the pointer.
            delete(pDocData, 13136ul);
        }
    }

    /// <summary>
    /// Returns the shared interfaceActive flag. self is not read, so every instance reports the
    /// same value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool InterfaceIsActive(Beldevel.Reveal.CRVInterface* self)
    {
        return interfaceActive;
    }

    /// <summary>
    /// Reinterprets self as ep and forwards it to bli.
    /// </summary>
    internal static unsafe void XmlElementDestruct(eo* self)
    {
        bli((ep*)self);
    }

    /// <summary>
    /// Returns self unchanged; construction does no work.
    /// </summary>
    internal static unsafe CRVxml* XmlConstruct(CRVxml* self)
    {
        return self;
    }

    /// <summary>
    /// Empty body.
    /// </summary>
    internal static unsafe void XmlDestruct(CRVxml* self)
    {
    }

    /// <summary>
    /// Always throws. innerException is the first failure, and nestedException is the one raised
    /// while cleaning up after it.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Always throws a load exception carrying errorMessage, so code after a call to it never runs.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new b.ModuleLoadException(errorMessage);
    }

    /// <summary>
    /// Like the one-argument form, but keeps innerException as the cause.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds handler to the _ModuleUninitializer list. RegisterUnloadEvents passes OnDomainUnload
    /// through here.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Returns false when __scrt_native_dllmain_reason is 0 or 1, and true for any larger value.
    /// The comparison is unsigned, so no value counts as below 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        int fSafeForManagedCode;
        fSafeForManagedCode = (__scrt_native_dllmain_reason <= 1u) ? 0 : 1;
        return (byte)fSafeForManagedCode != 0;
    }

    /// <summary>
    /// Ignores cookie and always returns 0. GC.KeepAlive on a freshly boxed int.MaxValue keeps that
    /// box alive up to this point and has no other effect.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int DefaultDomainCallback(void* cookie)
    {
        System.GC.KeepAlive((System.Object)System.Int32.MaxValue);
        return 0;
    }

    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsManagedInitialization()
    {
        int fRetValue;
        // Initialisation is needed when the first state (bmo) holds and perProcessInitialized is not
        // yet set. It is also needed when bmp holds, nativeInitialized is not set, and native startup
        // has not begun (state 0).
        fRetValue = (bmo() && !perProcessInitialized || bmp() && !nativeInitialized && (int)__scrt_current_native_startup_state == 0) ? 1 : 0;
        return (byte)fRetValue != 0;
    }

    /// <summary>
    /// Returns the defaultDomainInitialized flag.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDefaultDomainInitialized()
    {
        return defaultDomainInitialized;
    }

    /// <summary>
    /// Makes OnDomainUnload a no-op again, since it acts only while exitRegistered is nonzero.
    /// </summary>
    internal static unsafe void ResetExitRegistered()
    {
        exitRegistered = 0;
    }

    /// <summary>
    /// Reopens the guard, so the next OnDomainUnload call with exitRegistered set can run the exit
    /// callbacks once more.
    /// </summary>
    internal static unsafe void ResetExitCallbackGuard()
    {
        exitCallbackGuard = 0;
    }

    internal static void ResetManagedStartupDone()
    {
        managedStartupDone = false;
    }

    /// <summary>
    /// This method and the other Reset methods beside it each write one field back to its start
    /// value and touch nothing else.
    /// </summary>
    internal static void ResetLoadProgress()
    {
        loadProgressState = b.Progress.NotStarted;
    }

    internal static void ResetInitialProgress()
    {
        initialProgress = b.Progress.NotStarted;
    }

    internal static void ResetUnloadProgress()
    {
        unloadProgressState = b.Progress.NotStarted;
    }

    internal static void ResetRegistrationProgress()
    {
        registrationProgress = b.Progress.NotStarted;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe void InitializeDefaultDomainStep(b.LanguageSupport* self)
    {
        // The message is stored before bms runs. If bms throws, InitializeModule's catch reads
        // this text through GetHandleString and reports this stage.
        SetHandleString((gj*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        bms();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void RegisterUnloadEvents(b.LanguageSupport* self)
    {
        SetHandleString((gj*)self, "The C++ module failed to load during registration for the unload events.\n");
        // The same pattern: the message for this stage is set first, then OnDomainUnload is
        // registered to run when the domain unloads.
        RegisterModuleUninitializer(new System.EventHandler(OnDomainUnload));
    }

    /// <summary>
    /// A thin wrapper over _app_exit_callback. OnDomainUnload and CleanupModule both reach the
    /// callbacks through here.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the native exit callbacks and clears the startup flags. _cexit runs only if
    /// nativeStartedByModule shows the CRT was started by this module. The startup state is then
    /// reset to 0 so a later load can start again.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int NativeDllExitCallback(void* cookie)
    {
        // Exit callbacks run before any flag changes, so they still see the module as started.
        _exit_callback();
        // Once this is cleared, the first condition of NeedsManagedInitialization can hold again
        // on a later load.
        perProcessInitialized = false;
        if (nativeStartedByModule)
        {
            _cexit();
            // Returning to state 0, together with clearing nativeInitialized below, lets the
            // second condition of NeedsManagedInitialization hold again.
            __scrt_current_native_startup_state = (__scrt_native_startup_state)0;
            nativeStartedByModule = false;
        }

        // Cleared whether or not the runtime was started here. cookie is not read, and the result
        // is always 0.
        nativeInitialized = false;
        return 0;
    }

    /// <summary>
    /// May be called more than once. exitRegistered must be set, and the interlocked exchange on
    /// exitCallbackGuard lets only the first call through. The app exit callbacks run on every such
    /// call. bnj runs only when this decrement takes the module count (moduleRefCount) to zero.
    /// </summary>
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    internal static void OnDomainUnload(object sender, System.EventArgs e)
    {
        bool decremented;
        // exitRegistered is tested before the guard. While it is 0, the guard stays 0, so a later
        // call can still run once registration happens.
        if (exitRegistered != 0 && System.Threading.Interlocked.Exchange(ref exitCallbackGuard, 1) == 0)
        {
            // The count is taken before the callbacks run, so the zero test reflects this unload
            // alone. Example: a moduleRefCount of 2 drops to 1 and bnj is skipped; 1 drops to 0
            // and bnj runs.
            decremented = System.Threading.Interlocked.Decrement(ref moduleRefCount) == 0;
            RunAppExitCallback();
            if (decremented)
            {
                bnj();
            }
        }
    }

    /// <summary>
    /// Rolls back one raised module count after a failed load. It performs the same decrement, exit
    /// callbacks and last-reference bnj as OnDomainUnload, but without exitRegistered or the guard.
    /// self is not read.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void CleanupModule(b.LanguageSupport* self, System.Exception innerException)
    {
        bool decremented;
        try
        {
            // As in OnDomainUnload, the decrement comes before the callbacks.
            decremented = System.Threading.Interlocked.Decrement(ref moduleRefCount) == 0;
            RunAppExitCallback();
            if (decremented)
            {
                bnj();
            }
        }
        catch (System.Exception ex)
        {
            // Any failure during cleanup becomes a nested load exception that keeps both the
            // original failure and this one. ThrowNestedModuleLoadException never returns, so the
            // return after it is not reached.
            ThrowNestedModuleLoadException(innerException, ex);
            return;
        }
    }

    /// <summary>
    /// Gives the object a fresh GCHandle in its first 8 bytes. It must run before SetHandleString
    /// or GetHandleString, which both read that slot.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe b.LanguageSupport* LanguageSupportConstruct(b.LanguageSupport* self)
    {
        AllocHandle((gj*)self);
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. Call it once for each construct.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe void LanguageSupportDestruct(b.LanguageSupport* self)
    {
        FreeHandle((gj*)self);
    }

    /// <summary>
    /// Loads the module under a constrained region. The count (moduleRefCount) is raised before bng runs, so a
    /// failure inside bng can be rolled back by CleanupModule.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void InitializeModule(b.LanguageSupport* cleanupData)
    {
        bool cleanupWillRun;
        cleanupWillRun = false;
        // PrepareConstrainedRegions marks the next try as a constrained execution region, so the
        // runtime prepares its catch and finally code before the try begins.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // A general message. Later stages such as InitializeDefaultDomainStep replace it with
            // a stage-specific one before the work that can fail.
            SetHandleString((gj*)cleanupData, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // Putting these in the finally of an empty try keeps a thread abort from landing
                // between them, since such finally blocks are not interrupted that way. The
                // increment and the flag happen together or not at all.
                System.Threading.Interlocked.Increment(ref moduleRefCount);
                cleanupWillRun = true;
            }

            // bng does the load work, and any exception from it reaches the catch below.
            bng(cleanupData);
        }
        catch (System.Exception ex)
        {
            // Cleanup runs only if the count was actually raised. Otherwise moduleRefCount would be
            // decremented below its true value.
            if (cleanupWillRun)
            {
                CleanupModule(cleanupData, ex);
            }

            // Reads whatever message the failing stage last stored. If CleanupModule threw, its
            // nested exception has already left this method and this line does not run.
            ThrowModuleLoadException(GetHandleString((gj*)cleanupData), ex);
            return;
        }
    }

    /// <summary>
    /// Turns the 64-bit value in self's first 8 bytes back into a GCHandle and returns its target
    /// as a string. A null target gives null, and a target that is not a string makes the cast
    /// throw.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.String GetHandleString(gj* self)
    {
        System.IntPtr v;
        // The slot must hold a value from AllocHandle. GCHandle.FromIntPtr throws
        // InvalidOperationException for 0, which is what FreeHandle leaves behind.
        v = (System.IntPtr)(*(long*)self);
        System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(v);
        return (System.String)gCHandle.Target;
    }

    /// <summary>
    /// Points the existing handle at value without allocating a new handle, so each call replaces
    /// the previous message. Returns self.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe gj* SetHandleString(gj* self, string value)
    {
        System.IntPtr v;
        v = (System.IntPtr)(*(long*)self);
        System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(v);
        // gCHandle is a local struct copy, but setting Target changes the shared handle-table
        // entry. Every later FromIntPtr on the same value sees the new string.
        gCHandle.Target = value;
        return self;
    }

    /// <summary>
    /// Frees the handle, then zeroes the slot, so a later read fails at FromIntPtr instead of using
    /// a freed handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeHandle(gj* self)
    {
        System.IntPtr v;
        v = (System.IntPtr)(*(long*)self);
        System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(v);
        // A second FreeHandle on the same object reads 0 and throws at FromIntPtr before reaching
        // Free.
        gCHandle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Allocates a normal, unpinned handle whose target starts null, and stores its 64-bit value in
    /// the first 8 bytes of self, overwriting any value already there.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe gj* AllocHandle(gj* self)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)self = intPtr.ToInt64();
        return self;
    }

    /// <summary>
    /// Returns the stored GCHandle boxed as a ValueType, or null when no handle value is stored.
    /// Callers unbox it before use.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe System.ValueType GetStoredHandle()
    {
        if (storedGcHandle != null)
        {
            System.IntPtr intPtr = new System.IntPtr(storedGcHandle);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
        }

        return null;
    }

    /// <summary>
    /// storedGcHandle is cleared before bnv runs, so GetStoredHandle returns null until something
    /// stores a new value.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void StoreLockObject(System.Object value)
    {
        storedGcHandle = null;
        bnv(value);
    }

    /// <summary>
    /// True exactly when bnw returns non-null. The byte round trip does not change the value.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLockAvailable()
    {
        int fGotLock;
        fGotLock = (bnw() == null) ? 0 : 1;
        return (byte)fGotLock != 0;
    }

    /// <summary>
    /// Takes one reference to the lock object, creating the object first when none exists. Example:
    /// the first call creates it and leaves lockRefCount at 1; a second call makes it 2.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void AddLockReference()
    {
        if (!IsLockAvailable())
        {
            StoreLockObject(new System.Object());
            // Reset to 0 just after creation, so an old count cannot carry over to the new object.
            // The increment below then makes it 1.
            lockRefCount = 0;
        }

        lockRefCount = lockRefCount + 1;
    }

    /// <summary>
    /// Drops one reference and calls bnx only on the step that reaches 0. Example: 2 goes to 1 with
    /// nothing else; 1 goes to 0 and calls bnx. A call made at 0 leaves −1 and does not call bnx.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLockReference()
    {
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            bnx();
        }
    }

    /// <summary>
    /// Monitor.Enter throws ArgumentNullException when bnw returns null. Callers therefore check
    /// IsLockAvailable first, as TryEnterLock does.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterLock()
    {
        System.Threading.Monitor.Enter(bnw());
    }

    /// <summary>
    /// Monitor.Exit throws SynchronizationLockException unless the calling thread holds the lock,
    /// so each ExitLock must pair with an EnterLock on the same thread.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ExitLock()
    {
        System.Threading.Monitor.Exit(bnw());
    }

    /// <summary>
    /// Enters only when the lock object exists and reports whether it did. A caller should later
    /// exit only if this returned true.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool lockAcquired;
        lockAcquired = false;
        if (IsLockAvailable())
        {
            EnterLock();
            lockAcquired = true;
        }

        return lockAcquired;
    }

    /// <summary>
    /// Exits only when the lock object exists. True means Monitor.Exit was called, not that this
    /// thread had entered; if it had not, Monitor.Exit throws.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool lockAcquired;
        lockAcquired = false;
        if (IsLockAvailable())
        {
            ExitLock();
            lockAcquired = true;
        }

        return lockAcquired;
    }

    /// <summary>
    /// Adds a reference, then reports whether a lock object is now available. _initatexit_m and
    /// _initatexit_app_domain allocate their lists only on true.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AcquireLockReference()
    {
        AddLockReference();
        return IsLockAvailable();
    }

    /// <summary>
    /// Forwards directly to ReleaseLockReference.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ReleaseLock()
    {
        ReleaseLockReference();
    }

    /// <summary>
    /// Creates the process exit list: 32 empty function-pointer slots with begin and end stored
    /// encoded. It returns 1 only when the lock step reported a lock object; otherwise it returns 0
    /// with nothing allocated.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        bool isUnderLock;
        int status;
        isUnderLock = true;
        status = 0;
        // isUnderLock is always true here, so this only tests whether AcquireLockReference
        // returned true.
        if (AcquireLockReference() == isUnderLock)
        {
            // 32 × 8 = 256 bytes, one 8-byte function pointer per slot. AllocHGlobal throws
            // OutOfMemoryException rather than returning zero, so no null check follows.
            System.IntPtr unmanagedPointer = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(32 * 8);
            exitListBegin = (delegate*<void>*)EncodePointer((void*)unmanagedPointer);
            // begin equal to end marks an empty list. end is copied from the already encoded
            // begin, so both hold the same encoded value.
            exitListEnd = exitListBegin;
            // Capacity is counted in slots, not bytes.
            exitListCapacity = 32ul;
            status = 1;
        }

        return status;
    }

    /// <summary>
    /// The same setup for the per-domain exit list. It returns 1 even when the lock step failed and
    /// nothing was allocated, so its result does not tell those two cases apart.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        bool isUnderLock;
        isUnderLock = true;
        if (AcquireLockReference() == isUnderLock)
        {
            System.IntPtr unmanagedPointer = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(32 * 8);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer((void*)unmanagedPointer);
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }

        return 1;
    }

    /// <summary>
    /// The module handle of the module that defines b.ThisModule, used by ResolveMethodPointer to
    /// resolve tokens.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(global::b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer's numeric value as a metadata token. It is cast to Int32, resolved as a
    /// method in this module, and replaced by that method's native entry address. Bits above 32 are
    /// dropped, and a value that is not a method token makes ResolveMethodHandle throw.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((System.Int32)(nint)methodToken).GetFunctionPointer().ToPointer();
    }

    /// <summary>
    /// Calls RawDllMain with reason 1 (DLL_PROCESS_ATTACH in DllMain terms) and null module and
    /// reserved arguments, then returns self unchanged.
    /// </summary>
    internal static unsafe PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* self)
    {
        RawDllMain(null, 1u, null);
        return self;
    }

    /// <summary>
    /// The counterpart of the constructor: reason 0 (DLL_PROCESS_DETACH) with the same null
    /// arguments.
    /// </summary>
    internal static unsafe void PostRawDllMainDestruct()
    {
        RawDllMain(null, 0u, null);
    }
}
