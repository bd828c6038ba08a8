/*
 * Gathers static helpers that work on native structures through raw pointers: Win32 error to
 * HRESULT conversion, overflow-checked arithmetic, critical section, BSTR, VARIANT and handle
 * wrappers, GCHandle-backed object array slots, typed allocators, and fixed per-type answers for
 * workflow variables and data-flow entities. Many wrappers treat the first 8 bytes of the
 * pointed-to struct as its one relevant field and read or write it through long pointers, so
 * callers must pass structs whose leading member is a 64-bit pointer or value. Failures surface
 * either as integer status codes, where negative means failure, or as exceptions raised through
 * the Afx and _com_issue_error paths. Ownership moves explicitly: AssignHandle and DetachHandle
 * clear the word they take from, AllocHandle and FreeHandle bracket a GCHandle's life, and each
 * allocate call pairs with a release call of the same element size.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Placement form: no memory is obtained and _Size is ignored, so the caller's buffer at _Where
    /// is returned unchanged and must already be large enough.
    /// </summary>
    internal unsafe static void* @new(ulong _Size, void* _Where)
    {
        return _Where;
    }

    internal unsafe static void delete(void* pointer, void* where)
    {
    }

    /// <summary>
    /// Maps a Win32 error number to an HRESULT: values that are zero or already negative as an int
    /// pass through, and others keep their low 16 bits under the 0x8007 failure prefix. Example: x
    /// = 5 gives 0x80070005, which is negative as an int; x = 0 stays 0 and means success.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint hresult;
        // The signed view makes values with the top bit set count as already-formed HRESULTs, so
        // they are not wrapped a second time.
        if ((int)x <= 0)
        {
            hresult = x;
        }
        else
        {
            // Bits above the low 16 are dropped, so 0x12345 and 0x2345 map to the same code,
            // 0x80072345.
            hresult = (x & 0xFFFF) | 0x80070000;
        }
        return (int)hresult;
    }

    /// <summary>
    /// Multiplies two 32-bit values and writes the result only when it fits in 32 bits; on overflow
    /// it returns a negative failure code and leaves *piResult untouched, so callers must check the
    /// return before reading the result.
    /// </summary>
    internal unsafe static int CheckedMultiply(uint* piResult, uint iLeft, uint iRight)
    {
        // Widening both operands to 64 bits first means the product itself cannot wrap: the
        // largest possible product, 4294967295 × 4294967295, still fits in a ulong.
        ulong product = (ulong)iLeft * (ulong)iRight;
        // Example: 65536 × 65536 = 4294967296 exceeds uint.MaxValue and fails, while 65535 × 65537
        // = 4294967295 is exactly uint.MaxValue and succeeds.
        if (product > uint.MaxValue)
        {
            return -2147024362;
        }

        *piResult = (uint)product;
        return 0;
    }

    /// <summary>
    /// Raises a structured exception with the given code and flags and no arguments, passing 0 as
    /// the argument count together with a null argument array.
    /// </summary>
    internal unsafe static void RaiseAtlException(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
    }

    /// <summary>
    /// Turns an HRESULT into an MFC-style exception: the one code tested below becomes a memory
    /// exception, and every other value, zero and positive ones included, goes to
    /// AfxThrowOleException, so this should only be called once hr is known to be a failure.
    /// </summary>
    internal static void ThrowForHResult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    internal unsafe static void ConstructCriticalSection(ATL.CComCriticalSection* self)
    {
    }

    /// <summary>
    /// Initialises the critical section stored at the start of self and returns 0 on success; when
    /// vgl reports zero, the thread's last Win32 error is converted with the same rule as
    /// HRESULT_FROM_WIN32.
    /// </summary>
    internal unsafe static int InitCriticalSection(ATL.CComCriticalSection* self)
    {
        int hr = 0;
        // GetLastError must be read straight after the failing call, before anything else can
        // overwrite the thread's error value.
        if (vgl((_RTL_CRITICAL_SECTION*)self, 0u, 0u) == 0)
        {
            uint error = GetLastError();
            uint code;
            // Same conversion as HRESULT_FROM_WIN32. A last error of 0 yields hr 0, so in that
            // case a failed initialisation is reported as success.
            if ((int)error <= 0)
            {
                code = error;
            }
            else
            {
                code = (error & 0xFFFF) | 0x80070000;
            }
            hr = (int)code;
        }
        return hr;
    }

    /// <summary>
    /// Deletes the critical section at the start of self and always returns 0; it must run only on
    /// a section that InitCriticalSection set up successfully, and only once.
    /// </summary>
    internal unsafe static int TermCriticalSection(ATL.CComCriticalSection* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }

    /// <summary>
    /// Returns a fresh copy of the BSTR held in the first word of self, or null when none is held.
    /// The caller owns the copy and must free it; self keeps its own string.
    /// </summary>
    internal unsafe static char* CopyBstr(ATL.CComBSTR* self)
    {
        // The BSTR pointer is the wrapper's first 8-byte field.
        ulong bstr = (ulong)(*(long*)self);
        if (bstr == 0)
        {
            return null;
        }

        if (bstr != 0)
        {
            // Copying by byte length, not up to the first null character, keeps embedded nulls and
            // odd byte counts intact.
            return SysAllocStringByteLen((sbyte*)(*(long*)self), SysStringByteLen((char*)bstr));
        }
        return SysAllocStringByteLen(null, 0u);
    }

    /// <summary>
    /// True when the wrapper's first word, its BSTR pointer, is zero. An allocated empty string
    /// counts as not null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool BstrIsNull(ATL.CComBSTR* self)
    {
        return *(long*)self == 0;
    }

    /// <summary>
    /// self is treated as a live VARIANT, so VariantCopy first releases whatever self held before
    /// copying pSrc in; the returned HRESULT is passed straight back to the caller.
    /// </summary>
    internal unsafe static int CopyComVariant(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)self, pSrc);
    }

    /// <summary>
    /// The string manager pointer occupies the first field of the nil string data.
    /// </summary>
    internal unsafe static void InitNilStringData(ATL.CNilStringData* self, ATL.IAtlStringMgr* pMgr)
    {
        *(long*)self = (long)pMgr;
    }

    /// <summary>
    /// Copies the 8-byte span value from span into self and returns self so assignments can be
    /// chained.
    /// </summary>
    [SpecialName]
    internal unsafe static ATL.CFileTimeSpan* AssignFileTimeSpan(
        ATL.CFileTimeSpan* self,
        ATL.CFileTimeSpan* span
    )
    {
        *(long*)self = *(long*)span;
        return self;
    }

    /// <summary>
    /// Calls vhd with start 0 and count -1 on the array; ClearPtrArray follows the same pattern
    /// through vhi.
    /// </summary>
    internal unsafe static void ClearUIntArray(CUIntArray* self)
    {
        vhd(self, 0L, -1L);
    }

    internal unsafe static void ClearPtrArray(CPtrArray* self)
    {
        vhi(self, 0L, -1L);
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    internal unsafe static CObject* ConstructObject(CObject* self)
    {
        return self;
    }

    internal unsafe static void DestructObject(CObject* self)
    {
    }

    internal unsafe static void SerializeObject(CObject* self, CArchive* ar)
    {
    }

    /// <summary>
    /// Frees the block through the single-argument delete overload, unlike the two-argument
    /// placement form defined above.
    /// </summary>
    internal unsafe static void FreeObject(void* p)
    {
        delete(p);
    }

    internal unsafe static void AssertObjectValid(CObject* self)
    {
    }

    internal unsafe static void DumpObject(CObject* self, CDumpContext* dc)
    {
    }

    /// <summary>
    /// Reads exactly nCount bytes into lpBuf: a short read raises an archive exception with cause 3
    /// and a null file name, so callers never see a partial buffer.
    /// </summary>
    internal unsafe static void ReadArchiveExact(CArchive* self, void* lpBuf, uint nCount)
    {
        // Any count other than nCount triggers the exception, including a zero-byte read at end of
        // data.
        if (vhq(self, lpBuf, nCount) != nCount)
        {
            AfxThrowArchiveException(3, null);
        }
    }

    [SpecialName]
    internal unsafe static CDumpContext* AssignDumpContext(
        CDumpContext* self,
        CDumpContext* dcSrc
    )
    {
        return self;
    }

    /// <summary>
    /// Moves ownership of the handle from h into self and leaves h empty; any handle self held
    /// before is overwritten without being closed.
    /// </summary>
    [SpecialName]
    internal unsafe static ATL.CHandle* AssignHandle(ATL.CHandle* self, ATL.CHandle* h)
    {
        // The value is read before h is cleared so that self-assignment still works: with self ==
        // h, the handle is saved, the word is zeroed, then the saved value is written back.
        void* handle = *(long**)h;
        *(long*)h = 0L;
        *(long*)self = (long)handle;
        return self;
    }

    internal unsafe static void AttachHandle(ATL.CHandle* self, void* h)
    {
        *(long*)self = (long)h;
    }

    /// <summary>
    /// Hands the stored handle to the caller and clears the wrapper, so the wrapper will not close
    /// it later; on an empty wrapper this returns null.
    /// </summary>
    internal unsafe static void* DetachHandle(ATL.CHandle* self)
    {
        long handle = *(long*)self;
        *(long*)self = 0L;
        return (void*)handle;
    }

    internal unsafe static ATL.CAtlReleaseManagedClassFactories* ConstructReleaseFactories(
        ATL.CAtlReleaseManagedClassFactories* self
    )
    {
        return self;
    }

    /// <summary>
    /// Registers nfi to run at process exit by passing its address as an unmanaged function pointer
    /// to _atexit_m.
    /// </summary>
    internal unsafe static void RegisterAtExitCleanup()
    {
        _atexit_m((delegate*<void>)(&nfi));
    }

    internal unsafe static ATL.IAtlStringMgr* GetStringManager(ATL.CAtlStringMgr* self)
    {
        return (ATL.IAtlStringMgr*)self;
    }

    /// <summary>
    /// Runs nfq and always reports true; callers cannot detect a failure through the return value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool EnsureInitialized()
    {
        nfq();
        return true;
    }

    /// <summary>
    /// Runs the same nfq step, then records completion in the shared cbc flag; the flag is set only
    /// after nfq returns.
    /// </summary>
    internal unsafe static void MarkInitialized()
    {
        nfq();
        cbc = true;
    }

    /// <summary>
    /// Only negative HRESULTs raise an error; zero and positive success codes return silently.
    /// </summary>
    internal static void CheckComError(int hr)
    {
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// Copy-constructs self from varSrc; if VariantCopy fails, the error is raised through
    /// _com_issue_error after self has been initialised to an empty VARIANT.
    /// </summary>
    [SpecialName]
    internal unsafe static _variant_t* CopyVariantT(_variant_t* self, _variant_t* varSrc)
    {
        // VariantCopy releases its destination before copying, so self must first be made a valid
        // empty VARIANT; otherwise whatever bytes it held would be treated as a value to free.
        VariantInit((tagVARIANT*)self);
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }

        return self;
    }

    /// <summary>
    /// Releases whatever exception the exception_ptr refers to; it must not be used again
    /// afterwards unless re-assigned.
    /// </summary>
    internal unsafe static void DestroyExceptionPtr(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy(self);
    }

    [SpecialName]
    internal unsafe static std.exception_ptr* AssignExceptionPtr(
        std.exception_ptr* self,
        std.exception_ptr* _Rhs
    )
    {
        // The copy is delegated to __ExceptionPtrCopy, so reference handling for the previous and
        // new exception stays with that routine.
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    /// <summary>
    /// Moves _Count bytes from _First2 to _First1 and returns _First1; memmove allows the two
    /// ranges to overlap.
    /// </summary>
    internal unsafe static sbyte* MoveChars(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        sbyte* result;
        // A zero count skips the memmove call and still returns the destination, so null pointers
        // are acceptable when nothing is moved.
        if (_Count == 0)
        {
            result = _First1;
        }
        else
        {
            result = (sbyte*)memmove(_First1, _First2, _Count);
        }
        return result;
    }

    internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal unsafe static void ConstructContainerBase0(std._Container_base0* self)
    {
    }

    internal unsafe static void AdoptIterator0(std._Iterator_base0* self, void* parent)
    {
    }

    /// <summary>
    /// Assignment deliberately does not take over the other container's first word: it is reset to
    /// zero, so self stops referring to whatever it pointed at and other is left untouched.
    /// </summary>
    [SpecialName]
    internal unsafe static std._Container_base12* AssignContainerBase12(
        std._Container_base12* self,
        std._Container_base12* other
    )
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Points the iterator at its parent by copying the parent's first word into the iterator's
    /// first word.
    /// </summary>
    internal unsafe static void AdoptIterator12(
        std._Iterator_base12* self,
        std._Container_base12* _Parent
    )
    {
        // With a null parent, the iterator keeps whatever first word it already had.
        if (_Parent != null)
        {
            *(long*)self = *(long*)_Parent;
        }
    }

    [SpecialName]
    internal unsafe static std.fg* AssignEmpty(std.fg* self, std.fg* other)
    {
        return self;
    }

    [SpecialName]
    internal unsafe static std.NativeTrivialCopy* PassThroughStdNode(std.NativeTrivialCopy* self, std.NativeTrivialCopy* other)
    {
        return self;
    }

    /// <summary>
    /// Reinterprets the string stream as a native library handle and passes it to vgu;
    /// GetStringStreamText uses the same reinterpretation with vgv to obtain the text pointer.
    /// </summary>
    internal unsafe static void ReleaseStringStream(CUtlStringStream* self)
    {
        vgu((ATL.NativeLibraryHandle*)self);
    }

    internal unsafe static sbyte* GetStringStreamText(CUtlStringStream* self)
    {
        return vgv((ATL.NativeLibraryHandle*)self);
    }

    internal unsafe static void CopyDataServerObject(
        CExtDataServerObject* self,
        CExtDataServerObject* other
    )
    {
    }

    /// <summary>
    /// Reports every pair of data server objects as equal, whatever they contain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsDataServerEqual(
        CExtDataServerObject* self,
        CExtDataServerObject* other
    )
    {
        return true;
    }

    internal unsafe static int SerializeDataServerObject(
        CExtDataServerObject* self,
        CExtFileIOString* pfs,
        int iVer
    )
    {
        return 0;
    }

    internal unsafe static void DestroyDataServerObject(CExtDataServerObject* self)
    {
    }

    /// <summary>
    /// Both collection serialisers, the file and the stream forms, return 0 without touching p, for
    /// reading and writing alike.
    /// </summary>
    internal unsafe static int SerializeCollectionObject(
        CWrkCollectionObject* self,
        CFile* p,
        [MarshalAs(UnmanagedType.U1)] bool bRead,
        int iVer
    )
    {
        return 0;
    }

    internal unsafe static int SerializeCollectionObject(
        CWrkCollectionObject* self,
        CWrkStream* p,
        [MarshalAs(UnmanagedType.U1)] bool bRead,
        int iVer
    )
    {
        return 0;
    }

    /// <summary>
    /// Adopts an existing native path pointer by storing it as the wrapper's first field; no copy
    /// of the path is made.
    /// </summary>
    internal unsafe static void InitGraphicsPath(Gdiplus.GraphicsPath* self, Gdiplus.GpPath* nativePath)
    {
        *(long*)self = (long)nativePath;
    }

    /// <summary>
    /// Runs niq and then nir in that order, and always reports true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InitializeModule()
    {
        niq();
        nir();
        return true;
    }

    /// <summary>
    /// Destroys the string array by treating it as a container and passing it to nup, the same
    /// routine DestroyContainer uses.
    /// </summary>
    internal unsafe static void DestroyStringArray(CWrkStringArray* self)
    {
        nup((std.ContainerBase*)self);
    }

    /// <summary>
    /// Copies other into self through nrq, which receives self first and the source second, and
    /// returns self for chaining.
    /// </summary>
    [SpecialName]
    internal unsafe static CWrkStringArray* AssignStringArray(
        CWrkStringArray* self,
        CWrkStringArray* other
    )
    {
        nrq((std.ContainerBase*)self, (std.ContainerBase*)other);
        return self;
    }

    /// <summary>
    /// Arguments are swapped on purpose: ohf receives the destination p first and self as the
    /// source, so this copies self into p.
    /// </summary>
    internal unsafe static void CopyVariableTo(CWrkVariable* self, CWrkVariable* p)
    {
        ohf(p, self);
    }

    internal unsafe static void InitialiseVariable(CWrkVariable* self, enuInitialisationCall enuInitType)
    {
    }

    /// <summary>
    /// The variable queries below return fixed answers whatever the variable holds: ready and valid
    /// are always true, the numbered flags are always false, group and initialisation are 0, and
    /// matching always fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableReady(CWrkVariable* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ValidateVariable(CWrkVariable* self, ATL.NativeCopyHandle* sErr)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableFlag1(CWrkVariable* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableFlag2(CWrkVariable* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableFlag3(CWrkVariable* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableFlag4(CWrkVariable* self)
    {
        return false;
    }

    internal unsafe static wrkVarGroup GetVariableGroup(CWrkVariable* self)
    {
        return (wrkVarGroup)0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableFlag5(CWrkVariable* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableFlag6(CWrkVariable* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableFlag7(CWrkVariable* self)
    {
        return false;
    }

    internal unsafe static enuVarInitialisation GetVariableInitialisation(CWrkVariable* self)
    {
        return (enuVarInitialisation)0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableFlag8(CWrkVariable* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableMatches(
        CWrkVariable* self,
        CWrkVariable* pOther,
        CWrkVariableEntityData* data
    )
    {
        return false;
    }

    internal unsafe static void SetVariableUnits(CWrkVariable* self, CWrkUnits* units)
    {
    }

    internal unsafe static int ProcessVariableDirectory(CWrkVariable* self, ATL.NativeCopyHandle* sDir, ATL.NativeCopyHandle* sErr)
    {
        return 0;
    }

    /// <summary>
    /// Static variables differ from the plain variable answers: group 1 instead of 0, and their own
    /// flag is true.
    /// </summary>
    internal unsafe static wrkVarGroup GetVariableGroup(CWrkStaticVariable* self)
    {
        return (wrkVarGroup)1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StaticVariableFlag(CWrkStaticVariable* self)
    {
        return true;
    }

    /// <summary>
    /// Object-typed static variables report variable type 3.
    /// </summary>
    internal unsafe static wrkVarType GetVariableType(CWrkStaticObjectVariable* self)
    {
        return (wrkVarType)3;
    }

    /// <summary>
    /// Base entity answers: object type 0 and id -1. Every subtype that overrides the id has its
    /// own non-negative value: 0, 1, 2, 4, 5, 6, 7, 9 and 14.
    /// </summary>
    internal unsafe static enuObjType GetObjectType(CWrkDataFlowEntity* self)
    {
        return (enuObjType)0;
    }

    internal unsafe static enuObjID GetObjectId(CWrkDataFlowEntity* self)
    {
        return (enuObjID)(-1);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool EntityFlagDefault(CWrkDataFlowEntity* self)
    {
        return false;
    }

    /// <summary>
    /// Base entities allow 1 output; subtypes override this with 0, 2, 100 or 5000, as shown below.
    /// </summary>
    internal unsafe static int GetOutputLimit(CWrkDataFlowEntity* self)
    {
        return 1;
    }

    /// <summary>
    /// The base input limit is -1, a value the end point repeats; unlike every output limit shown,
    /// it is negative.
    /// </summary>
    internal unsafe static int GetInputLimit(CWrkDataFlowEntity* self)
    {
        return -1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool DrawEntity(
        CWrkDataFlowEntity* self,
        void* dc,
        CRect* r,
        [MarshalAs(UnmanagedType.U1)] bool selected
    )
    {
        return false;
    }

    internal unsafe static void InitialiseEntity(
        CWrkDataFlowEntity* self,
        enuInitialisationCall enuInitCall,
        CWrkDataFlow* pTopLevel
    )
    {
    }

    internal unsafe static void ResetEntity(CWrkDataFlowEntity* self)
    {
    }

    internal unsafe static void AttachEntityToFlow(CWrkDataFlowEntity* self, CWrkDataFlow* pTopLevel)
    {
    }

    internal unsafe static void RenameEntityLabel(
        CWrkDataFlowEntity* self,
        ATL.NativeCopyHandle* sOldLabel,
        ATL.NativeCopyHandle* sNewLabel
    )
    {
    }

    internal unsafe static void NotifyConnectionChanged(
        CWrkDataFlowEntity* self,
        [MarshalAs(UnmanagedType.U1)] bool bConnected,
        CWrkDataFlowEntity* pDownstream
    )
    {
    }

    internal unsafe static int FindOperationReferences(
        CWrkDataFlowEntity* self,
        ATL.NativeCopyHandle* sOldMethodName,
        CStringArray* clOldParameterTypes,
        CWrkOperations* pclFoundOperations
    )
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 without running anything and leaves *dNextEvent unchanged, so callers must not
    /// rely on it being written.
    /// </summary>
    internal unsafe static int ExecuteEntity(
        CWrkDataFlowEntity* self,
        CWrkVariableCollection* pclVariables,
        double dCurrentTime,
        double* dNextEvent
    )
    {
        return 1;
    }

    internal unsafe static int CheckEntity(
        CWrkDataFlowEntity* self,
        CWrkDataFlow* pTopLevel,
        CWrkDataFlow* pCurrent,
        [MarshalAs(UnmanagedType.U1)] bool bRecurse,
        CStringArray* clErrors
    )
    {
        return 0;
    }

    /// <summary>
    /// The base capacity is a fixed 1024 for every entity.
    /// </summary>
    internal unsafe static int GetEntityCapacity(CWrkDataFlowEntity* self)
    {
        return 1024;
    }

    internal unsafe static int GetEntityDependencies(CWrkDataFlowEntity* self, CStringArray* clDependencies)
    {
        return 0;
    }

    internal unsafe static int ResolveEntitySearchPath(CWrkDataFlowEntity* self, CWrkStringArray* clSearchPath)
    {
        return 0;
    }

    internal unsafe static void SetDefaultAssembly(CWrkDataFlowEntity* self, CWrkclDefaultAssembly* assembly)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool EntityEnabledDefault(CWrkDataFlowEntity* self)
    {
        return true;
    }

    /// <summary>
    /// Start points allow up to 5000 outputs, the largest output limit among these entity types.
    /// </summary>
    internal unsafe static int GetOutputLimit(CWrkStartPoint* self)
    {
        return 5000;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StartPointFlagDefault(CWrkStartPoint* self)
    {
        return true;
    }

    internal unsafe static enuObjType GetObjectType(CWrkStartPoint* self)
    {
        return (enuObjType)3;
    }

    internal unsafe static enuObjID GetObjectId(CWrkStartPoint* self)
    {
        return (enuObjID)0;
    }

    internal unsafe static int ReplaceVariable(
        CWrkStartPoint* self,
        ATL.NativeCopyHandle* sVar,
        ATL.NativeCopyHandle* psReplacement,
        CStringArray* clDescriptions
    )
    {
        return 0;
    }

    internal unsafe static int FindAndReplace(
        CWrkStartPoint* self,
        ATL.NativeCopyHandle* sFind,
        [MarshalAs(UnmanagedType.U1)] bool bCaseInsensitiveFind,
        ATL.NativeCopyHandle* psReplacement,
        CStringArray* clDescriptions
    )
    {
        return 0;
    }

    /// <summary>
    /// Start and end points are torn down by casting to the base entity type and calling nlg, so
    /// both rely on the base part sitting at the start of their layout.
    /// </summary>
    internal unsafe static void DestroyEntity(CWrkStartPoint* self)
    {
        nlg((CWrkDataFlowEntity*)self);
    }

    /// <summary>
    /// End points allow no outputs at all.
    /// </summary>
    internal unsafe static int GetOutputLimit(CWrkEndPoint* self)
    {
        return 0;
    }

    internal unsafe static enuObjType GetObjectType(CWrkEndPoint* self)
    {
        return (enuObjType)3;
    }

    internal unsafe static enuObjID GetObjectId(CWrkEndPoint* self)
    {
        return (enuObjID)1;
    }

    internal unsafe static int GetInputLimit(CWrkEndPoint* self)
    {
        return -1;
    }

    internal unsafe static int ReplaceVariable(
        CWrkEndPoint* self,
        ATL.NativeCopyHandle* sVar,
        ATL.NativeCopyHandle* psReplacement,
        CStringArray* clDescriptions
    )
    {
        return 0;
    }

    internal unsafe static int FindAndReplace(
        CWrkEndPoint* self,
        ATL.NativeCopyHandle* sFind,
        [MarshalAs(UnmanagedType.U1)] bool bCaseInsensitiveFind,
        ATL.NativeCopyHandle* psReplacement,
        CStringArray* clDescriptions
    )
    {
        return 0;
    }

    internal unsafe static void DestroyEntity(CWrkEndPoint* self)
    {
        nlg((CWrkDataFlowEntity*)self);
    }

    internal unsafe static enuObjID GetObjectId(CWrkVariableAssignment* self)
    {
        return (enuObjID)2;
    }

    /// <summary>
    /// Logical conditions and loops each allow 2 outputs; if-then and if-else-if keep 1.
    /// </summary>
    internal unsafe static int GetOutputLimit(CWrkLogicalCondition* self)
    {
        return 2;
    }

    internal unsafe static enuObjType GetObjectType(CWrkLogicalCondition* self)
    {
        return (enuObjType)1;
    }

    internal unsafe static enuObjID GetObjectId(CWrkLogicalCondition* self)
    {
        return (enuObjID)4;
    }

    internal unsafe static int GetOutputLimit(CWrkLoop* self)
    {
        return 2;
    }

    internal unsafe static enuObjType GetObjectType(CWrkLoop* self)
    {
        return (enuObjType)6;
    }

    internal unsafe static enuObjID GetObjectId(CWrkLoop* self)
    {
        return (enuObjID)9;
    }

    internal unsafe static int GetOutputLimit(CWrkIfThen* self)
    {
        return 1;
    }

    internal unsafe static enuObjType GetObjectType(CWrkIfThen* self)
    {
        return (enuObjType)2;
    }

    internal unsafe static enuObjID GetObjectId(CWrkIfThen* self)
    {
        return (enuObjID)6;
    }

    internal unsafe static int GetOutputLimit(CWrkIfElseIf* self)
    {
        return 1;
    }

    internal unsafe static enuObjType GetObjectType(CWrkIfElseIf* self)
    {
        return (enuObjType)2;
    }

    internal unsafe static enuObjID GetObjectId(CWrkIfElseIf* self)
    {
        return (enuObjID)14;
    }

    /// <summary>
    /// Switch conditions and sub-flowsheets each allow up to 100 outputs. Object types group
    /// entities: logical and switch conditions share 1, the two if forms share 2, start and end
    /// points share 3.
    /// </summary>
    internal unsafe static int GetOutputLimit(CWrkSwitchCondition* self)
    {
        return 100;
    }

    internal unsafe static enuObjType GetObjectType(CWrkSwitchCondition* self)
    {
        return (enuObjType)1;
    }

    internal unsafe static enuObjID GetObjectId(CWrkSwitchCondition* self)
    {
        return (enuObjID)5;
    }

    internal unsafe static int GetOutputLimit(CWrkSubFlowsheet* self)
    {
        return 100;
    }

    internal unsafe static enuObjType GetObjectType(CWrkSubFlowsheet* self)
    {
        return (enuObjType)4;
    }

    internal unsafe static enuObjID GetObjectId(CWrkSubFlowsheet* self)
    {
        return (enuObjID)7;
    }


    /// <summary>
    /// Replaces the object array referenced by self's GCHandle with the array held by source. self
    /// must already hold a handle from AllocHandle; only the handle's target changes, not the
    /// handle.
    /// </summary>
    internal unsafe static HandleWordP* SetObjectArrayInHandle(HandleWordP* self, HandleWordP* source)
    {
        nint handle;
        // Both slots then refer to the same array instance; the array is shared, not duplicated.
        object[] array = GetObjectArrayFromHandle(source);
        handle = new IntPtr(*(long*)self);
        // The first word of self is read back as a GCHandle; a zero word here, for example after
        // FreeHandle, cannot be converted to a usable handle.
        GCHandle gcHandle = (GCHandle)handle;
        gcHandle.Target = array;
        return self;
    }

    /// <summary>
    /// Ends the GCHandle's life and zeroes the slot, so the array it referenced can be collected
    /// once nothing else holds it.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeHandle(HandleWordP* self)
    {
        nint handle = new IntPtr(*(long*)self);
        GCHandle gcHandle = (GCHandle)handle;
        // Free must be called exactly once per handle from AllocHandle.
        gcHandle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Pins nothing: GCHandle.Alloc with no type makes a normal handle that only keeps t alive, and
    /// the handle value is stored in self's first word until FreeHandle.
    /// </summary>
    internal unsafe static HandleWordP* AllocHandle(HandleWordP* self, object[] t)
    {
        // Each call creates a new handle; calling this again on a live slot overwrites the old
        // value without freeing it.
        IntPtr handle = (IntPtr)GCHandle.Alloc(t);
        *(long*)self = (long)handle.ToPointer();
        return self;
    }

    internal unsafe static void ReleaseWords(std.BitVectorBase* self)
    {
        nwh((std.WordPointer*)self);
    }

    /// <summary>
    /// Copies the container's first word into the iterator, so the iterator starts at the same
    /// position the container refers to.
    /// </summary>
    internal unsafe static std.ContainerIterator* CopyIteratorBase(std.ContainerBase* self, std.ContainerIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal unsafe static void DestroyContainer(std.ContainerBase* self)
    {
        nup(self);
    }

    /// <summary>
    /// True only when vgp returns 0 for the two strings.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringEqualsAnsi(ATL.NativeCopyHandle* str1, sbyte* psz2)
    {
        return vgp(str1, psz2) == 0;
    }

    /// <summary>
    /// Each typed pointer array overload casts to CPtrArray and hands the object to vhj, so all of
    /// these types must begin with a CPtrArray layout.
    /// </summary>
    internal unsafe static void DestroyTypedPtrArray(mc* self)
    {
        vhj((CPtrArray*)self);
    }

    internal unsafe static void DestroyTypedPtrArray(md* self)
    {
        vhj((CPtrArray*)self);
    }

    internal unsafe static void DestroyTypedPtrArray(me* self)
    {
        vhj((CPtrArray*)self);
    }

    /// <summary>
    /// Runs ntl on the command first; bit 0 of flags then decides whether the 48-byte block is also
    /// released. With flags 0 only ntl runs and the memory stays allocated. self is returned either
    /// way.
    /// </summary>
    internal unsafe static void* DeleteCommand(CWrkCmd* self, uint flags)
    {
        ntl(self);
        // Only the lowest bit is tested, so flags 2 behaves like 0 and flags 3 like 1.
        if ((flags & 1u) != 0)
        {
            delete(self, 48uL);
        }
        return self;
    }

    internal unsafe static void DestroyTypedPtrArray(mf* self)
    {
        vhj((CPtrArray*)self);
    }

    internal unsafe static void DestroyTypedPtrArray(mg* self)
    {
        vhj((CPtrArray*)self);
    }

    /// <summary>
    /// Same pattern as DeleteCommand, with nto as the first step and the same 48-byte release when
    /// bit 0 is set.
    /// </summary>
    internal unsafe static void* DeleteVarSet(CWrkVarSet* self, uint flags)
    {
        nto(self);
        if ((flags & 1u) != 0)
        {
            delete(self, 48uL);
        }
        return self;
    }

    internal unsafe static void DestroyTypedPtrArray(mh* self)
    {
        vhj((CPtrArray*)self);
    }

    internal unsafe static void DestroyTypedPtrArray(gz* self)
    {
        vhj((CPtrArray*)self);
    }

    internal unsafe static void DestroyTypedPtrArray(mx* self)
    {
        vhj((CPtrArray*)self);
    }

    internal unsafe static void DestructTrivial(std.ns* self)
    {
    }

    internal unsafe static void DestructTrivial(std.nw* self)
    {
    }

    internal unsafe static void DestructTrivial(std.oa* self)
    {
    }

    internal unsafe static void ReleaseWords(std.oe* self)
    {
        nwh((std.WordPointer*)self);
    }

    /// <summary>
    /// Stores the element pointer as the iterator's only word; _Pvector is accepted but not
    /// recorded.
    /// </summary>
    internal unsafe static std.ContainerIterator* ConstructContainerIterator(std.ContainerIterator* self, ATL.NativeCopyHandle* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Releases storage through nhb with an element size of 8; it must match the size
    /// AllocateHandles used for the same block.
    /// </summary>
    internal unsafe static void DeallocateHandles(std.IteratorBase* self, ATL.NativeCopyHandle* _Ptr, ulong _Count)
    {
        nhb(_Ptr, _Count, 8uL);
    }

    internal unsafe static std.IteratorBase* SelectAllocator(std.IteratorBase* self, std.IteratorBase* result, std.NilTag tag)
    {
        return result;
    }

    /// <summary>
    /// These accessors return self reinterpreted as the type wanted, which holds only because each
    /// requested member sits at offset 0 of the struct.
    /// </summary>
    internal unsafe static ATL.NativeCopyHandle** GetFirstHandle(std.ok* self)
    {
        return (ATL.NativeCopyHandle**)self;
    }

    internal unsafe static ATL.NativeCopyHandle** GetFirstHandleConst(std.ok* self)
    {
        return (ATL.NativeCopyHandle**)self;
    }

    internal unsafe static std.ol* GetVectorValue(std.ok* self)
    {
        return (std.ol*)self;
    }

    internal unsafe static std.ol* GetVectorValueConst(std.ok* self)
    {
        return (std.ol*)self;
    }

    internal unsafe static std.IteratorBase* GetAllocator(std.ok* self)
    {
        return (std.IteratorBase*)self;
    }

    internal unsafe static std.IteratorBase* GetAllocatorConst(std.ok* self)
    {
        return (std.IteratorBase*)self;
    }

    internal unsafe static void DestructTrivial(std.ok* self)
    {
    }

    internal unsafe static void ConstructPair(std.ok* self, std.IteratorBase* _Al)
    {
    }

    internal unsafe static void DestructTrivial(std.oa.BoolTypeHolder* self)
    {
    }

    internal unsafe static std.ValuePointer* SelectAllocator(std.ValuePointer* self, std.ValuePointer* result, std.NilTag tag)
    {
        return result;
    }

    internal unsafe static std.ValuePointer* GetValueAllocator(std.ns* self)
    {
        return (std.ValuePointer*)self;
    }

    internal unsafe static std.ValuePointer* GetValueAllocatorConst(std.ns* self)
    {
        return (std.ValuePointer*)self;
    }

    internal unsafe static ATL.IAtlStringMgr* GetAfxStringManager()
    {
        return AfxGetStringManager();
    }

    internal unsafe static void ReleaseWords(std.WordPointer* self)
    {
        nwh(self);
    }

    internal unsafe static void ConstructTrivial(std.oe* self)
    {
    }

    internal unsafe static void DestructTrivial(std.oe* self)
    {
    }

    internal unsafe static std.ol* GetVectorValue(std.pf* self)
    {
        return (std.ol*)self;
    }

    internal unsafe static std.ol* GetVectorValueConst(std.pf* self)
    {
        return (std.ol*)self;
    }

    internal unsafe static std.IteratorBase* GetAllocator(std.pf* self)
    {
        return (std.IteratorBase*)self;
    }

    internal unsafe static std.IteratorBase* GetAllocatorConst(std.pf* self)
    {
        return (std.IteratorBase*)self;
    }

    internal unsafe static std.AllocatorBase* CopyAllocator(std.AllocatorBase* self, std.AllocatorBase* _Al)
    {
        return self;
    }

    /// <summary>
    /// Gets _Count elements of 8 bytes each through nha. The resulting byte count cannot wrap as
    /// long as _Count stays within GetMaxSize below.
    /// </summary>
    internal unsafe static ATL.NativeCopyHandle* AllocateHandles(std.IteratorBase* self, ulong _Count)
    {
        return (ATL.NativeCopyHandle*)nha(_Count, 8uL, true);
    }

    /// <summary>
    /// Returns 2305843009213693951, which is ulong.MaxValue divided by 8 and rounded down, so
    /// _Count × 8 always fits in 64 bits.
    /// </summary>
    internal unsafe static ulong GetMaxSize(std.ContainerBase* self)
    {
        return 2305843009213693951uL;
    }

    internal unsafe static void DeallocateHandles(std.AllocatorBase* self, ATL.NativeCopyHandle* _Ptr, ulong _Count)
    {
        nhb(_Ptr, _Count, 8uL);
    }

    internal unsafe static std.ValuePointer* GetValueAllocator(std.nw* self)
    {
        return (std.ValuePointer*)self;
    }

    internal unsafe static std.ValuePointer* GetValueAllocatorConst(std.nw* self)
    {
        return (std.ValuePointer*)self;
    }

    internal unsafe static std.AllocatorRef* CopyAllocator(std.AllocatorRef* self, std.AllocatorRef* _Al)
    {
        return self;
    }

    /// <summary>
    /// Byte storage is released with element size 1, matching AllocateBytes.
    /// </summary>
    internal unsafe static void DeallocateBytes(std.ValuePointer* self, sbyte* _Ptr, ulong _Count)
    {
        nhb(_Ptr, _Count, 1uL);
    }

    internal unsafe static std.oa.BoolTypeHolder* GetBoolTypeHolder(std.ns* self)
    {
        return (std.oa.BoolTypeHolder*)self;
    }

    internal unsafe static std.oa* GetStringValue(std.ns* self)
    {
        return (std.oa*)self;
    }

    internal unsafe static std.oa* GetStringValueConst(std.ns* self)
    {
        return (std.oa*)self;
    }

    internal unsafe static std.UIntPointer* SelectAllocator(std.UIntPointer* self, std.UIntPointer* result, std.NilTag tag)
    {
        return result;
    }

    internal unsafe static uint** GetFirstUInt(std.pz* self)
    {
        return (uint**)self;
    }

    internal unsafe static std.UIntPointer* GetUIntAllocator(std.pz* self)
    {
        return (std.UIntPointer*)self;
    }

    internal unsafe static std.SizeTCounter* CopyWordPointer(std.WordPointer* self, std.SizeTCounter* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal unsafe static ulong GetMaxSize(std.IteratorBase* self, std.NilTag tag)
    {
        return 2305843009213693951uL;
    }

    internal unsafe static ATL.NativeCopyHandle* AllocateHandles(std.AllocatorBase* self, ulong _Count)
    {
        return (ATL.NativeCopyHandle*)nha(_Count, 8uL, true);
    }

    [SpecialName]
    internal unsafe static std.AllocatorBase* ReturnAllocatorBaseCopy(std.AllocatorBase* self, std.AllocatorBase* other)
    {
        return self;
    }

    internal unsafe static std.oa* GetStringValue(std.nw* self)
    {
        return (std.oa*)self;
    }

    internal unsafe static std.oa* GetStringValueConst(std.nw* self)
    {
        return (std.oa*)self;
    }

    /// <summary>
    /// Returns ulong.MaxValue - 1 (18446744073709551614), one less than the byte allocators' limit.
    /// </summary>
    internal unsafe static ulong GetMaxSize(std.fh* self)
    {
        return 18446744073709551614uL;
    }

    [SpecialName]
    internal unsafe static std.ps* AssignEmpty(std.ps* self, std.ps* other)
    {
        return self;
    }

    internal unsafe static void DeallocateBytes(std.AllocatorRef* self, sbyte* _Ptr, ulong _Count)
    {
        nhb(_Ptr, _Count, 1uL);
    }

    [SpecialName]
    internal unsafe static std.AllocatorRef* ForwardPointerRange(std.AllocatorRef* self, std.AllocatorRef* other)
    {
        return self;
    }

    internal unsafe static std.UIntPointer* GetUIntAllocator(std.qi* self)
    {
        return (std.UIntPointer*)self;
    }

    internal unsafe static std.SizeTCounter* ConstructUIntIterator(std.SizeTCounter* self, uint* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static std.IntPointer* CopyAllocator(std.IntPointer* self, std.IntPointer* _Al)
    {
        return self;
    }

    /// <summary>
    /// uint storage uses element size 4 for both release and allocation, so a block from
    /// AllocateUInts must come back through a DeallocateUInts overload.
    /// </summary>
    internal unsafe static void DeallocateUInts(std.UIntPointer* self, uint* _Ptr, ulong _Count)
    {
        nhb(_Ptr, _Count, 4uL);
    }

    internal unsafe static uint* AllocateUInts(std.UIntPointer* self, ulong _Count)
    {
        return (uint*)nha(_Count, 4uL, true);
    }

    internal unsafe static uint** GetFirstUIntConst(std.pz* self)
    {
        return (uint**)self;
    }

    internal unsafe static std.ql* GetUIntVectorValue(std.pz* self)
    {
        return (std.ql*)self;
    }

    internal unsafe static std.ql* GetUIntVectorValueConst(std.pz* self)
    {
        return (std.ql*)self;
    }

    internal unsafe static std.UIntPointer* GetUIntAllocatorConst(std.pz* self)
    {
        return (std.UIntPointer*)self;
    }

    internal unsafe static void DestructTrivial(std.pz* self)
    {
    }

    internal unsafe static void DestroyUIntRange(std.WordPointer* self, uint* _First, uint* _Last)
    {
    }

    /// <summary>
    /// Returns 4611686018427387903, which is ulong.MaxValue divided by 4 and rounded down, so a
    /// count of 4-byte elements cannot overflow its byte size.
    /// </summary>
    internal unsafe static ulong GetMaxSize(std.WordPointer* self)
    {
        return 4611686018427387903uL;
    }

    internal unsafe static ulong GetAllocatorMaxSize(std.AllocatorBase* _Al)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Single-byte elements can use the full ulong range, since _Count × 1 never overflows.
    /// </summary>
    internal unsafe static ulong GetMaxSize(std.ValuePointer* self, std.NilTag tag)
    {
        return ulong.MaxValue;
    }

    internal unsafe static sbyte* AllocateBytes(std.ValuePointer* self, ulong _Count)
    {
        return (sbyte*)nha(_Count, 1uL, true);
    }

    internal unsafe static std.ql* GetUIntVectorValue(std.qi* self)
    {
        return (std.ql*)self;
    }

    internal unsafe static std.ql* GetUIntVectorValueConst(std.qi* self)
    {
        return (std.ql*)self;
    }

    internal unsafe static std.UIntPointer* GetUIntAllocatorConst(std.qi* self)
    {
        return (std.UIntPointer*)self;
    }

    internal unsafe static ulong GetMaxSize(std.UIntPointer* self, std.NilTag tag)
    {
        return 4611686018427387903uL;
    }

    internal unsafe static uint* AllocateUInts(std.IntPointer* self, ulong _Count)
    {
        return (uint*)nha(_Count, 4uL, true);
    }

    internal unsafe static void DeallocateUInts(std.IntPointer* self, uint* _Ptr, ulong _Count)
    {
        nhb(_Ptr, _Count, 4uL);
    }

    [SpecialName]
    internal unsafe static std.IntPointer* ReturnQkPointer(std.IntPointer* self, std.IntPointer* other)
    {
        return self;
    }

    internal unsafe static ulong GetMaxSize(std.AllocatorBase* self)
    {
        return 2305843009213693951uL;
    }

    internal unsafe static ulong GetAllocatorMaxSize(std.AllocatorRef* _Al)
    {
        return ulong.MaxValue;
    }

    internal unsafe static sbyte* AllocateBytes(std.AllocatorRef* self, ulong _Count)
    {
        return (sbyte*)nha(_Count, 1uL, true);
    }

    internal unsafe static ulong GetAllocatorMaxSize(std.IntPointer* _Al)
    {
        return 4611686018427387903uL;
    }

    internal unsafe static ulong GetMaxSize(std.AllocatorRef* self)
    {
        return ulong.MaxValue;
    }

    internal unsafe static ulong GetMaxSize(std.IntPointer* self)
    {
        return 4611686018427387903uL;
    }

    internal static void EmptyHook()
    {
    }

    /// <summary>
    /// Adds two 64-bit values and writes the sum only when it fits; on overflow it returns a
    /// negative failure code and leaves *ptResult unchanged.
    /// </summary>
    internal unsafe static int CheckedAdd(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        // Checking the remaining headroom before adding avoids computing a wrapped sum. Example:
        // tLeft = ulong.MaxValue - 1 leaves a headroom of 1, so tRight = 2 fails while tRight = 1
        // gives exactly ulong.MaxValue.
        if (ulong.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *(long*)ptResult = (long)(tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Returns self without recording pszCategoryName; the category name is not stored anywhere.
    /// </summary>
    internal unsafe static ATL.qs* ConstructTraceCategory(ATL.qs* self, sbyte* pszCategoryName)
    {
        return self;
    }
}
