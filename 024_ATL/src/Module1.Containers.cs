/*
 * Collects small static helpers that the rest of Module1 calls through raw pointers: checked
 * integer arithmetic that reports overflow through a negative status code, element-construction
 * routines that pass a half-built slot to delete if the copy call throws, and address arithmetic
 * over contiguous arrays of 8-byte string slots and 4-byte bit-vector words. Iterators, counters
 * and arrays here are handled as blocks whose first 8 bytes hold a pointer, so copying, comparing
 * or advancing one means reading or writing that single field. Many members only return an
 * argument, return a constant or do nothing, so callers can chain them without side effects. The
 * rest forward to other Module1 routines, to ANSI Win32 calls or to MFC helpers, and two
 * exit-handler pairs register a callback with _atexit_m and later run nfq before setting the
 * shared flag cbc.
 */
using System.Runtime.InteropServices;

internal partial class Module1
    {
        /// <summary>
        /// Returns self unchanged and never reads pszCategoryName, so the category name has no
        /// effect on the result; the same shape repeats for every CategoryHandle variant below,
        /// each typed to its own struct so callers get the pointer back with its type kept.
        /// </summary>
        internal static unsafe ATL.CategoryHandleQu* ReturnCategoryHandleQu(ATL.CategoryHandleQu* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleQw* ReturnCategoryHandleQw(ATL.CategoryHandleQw* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleQy* ReturnCategoryHandleQy(ATL.CategoryHandleQy* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRa* ReturnCategoryHandleRa(ATL.CategoryHandleRa* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRd* ReturnCategoryHandleRd(ATL.CategoryHandleRd* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRf* ReturnCategoryHandleRf(ATL.CategoryHandleRf* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRh* ReturnCategoryHandleRh(ATL.CategoryHandleRh* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRj* ReturnCategoryHandleRj(ATL.CategoryHandleRj* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRl* ReturnCategoryHandleRl(ATL.CategoryHandleRl* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRn* ReturnCategoryHandleRn(ATL.CategoryHandleRn* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRp* ReturnCategoryHandleRp(ATL.CategoryHandleRp* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRr* ReturnCategoryHandleRr(ATL.CategoryHandleRr* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRt* ReturnCategoryHandleRt(ATL.CategoryHandleRt* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRv* ReturnCategoryHandleRv(ATL.CategoryHandleRv* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRx* ReturnCategoryHandleRx(ATL.CategoryHandleRx* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleRz* ReturnCategoryHandleRz(ATL.CategoryHandleRz* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleSb* ReturnCategoryHandleSb(ATL.CategoryHandleSb* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleSd* ReturnCategoryHandleSd(ATL.CategoryHandleSd* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleSf* ReturnCategoryHandleSf(ATL.CategoryHandleSf* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleSh* ReturnCategoryHandleSh(ATL.CategoryHandleSh* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleSj* ReturnCategoryHandleSj(ATL.CategoryHandleSj* self, sbyte* pszCategoryName)
        {
             return self;
        }

        internal static unsafe ATL.CategoryHandleSl* ReturnCategoryHandleSl(ATL.CategoryHandleSl* self, sbyte* pszCategoryName)
        {
             return self;
        }

        /// <summary>
        /// Multiplies two unsigned 64-bit values into *ptResult and returns 0, or returns
        /// -2147024362 and leaves *ptResult untouched when the product does not fit. A zero left
        /// operand is handled first, both because the product is then 0 and because the overflow
        /// test divides by tLeft. The test compares the largest ulong divided by tLeft with tRight:
        /// for tLeft = 2^32 and tRight = 2^32 the quotient is 2^32 - 1, which is below tRight, so
        /// the call fails; for tLeft = 3 and tRight = 5 it stores 15.
        /// </summary>
        internal static unsafe int TryMultiplyUInt64(ulong* ptResult, ulong tLeft, ulong tRight)
        {
            if (0u == tLeft) {
                *((long*)ptResult) = 0;
                return 0;
            }
            if (0xFFFFFFFFFFFFFFFFul / tLeft < tRight)
                return -2147024362;
            *((long*)ptResult) = (long)(tLeft * tRight);
            return 0;
        }

        /// <summary>
        /// Adds two ints into *ptResult and returns 0, or returns -2147024362 without writing when
        /// the sum would exceed int.MaxValue. The test subtracts tLeft from the maximum instead of
        /// adding first, so the comparison itself does not overflow for non-negative tLeft: with
        /// tLeft = 0x7FFFFFF0 and tRight = 0x20 the headroom is 0xF, which is less than 0x20, so
        /// the call fails; with 5 and 10 it stores 15.
        /// </summary>
        internal static unsafe int TryAddInt32(int* ptResult, int tLeft, int tRight)
        {
            if (0x7FFFFFFF - tLeft < tRight)
                return -2147024362;
            *ptResult = tLeft + tRight;
            return 0;
        }

        /// <summary>
        /// Releases a list node by passing it straight to nrv; nothing else is touched here.
        /// </summary>
        internal static unsafe void ReleaseListNode(ATL.ListNode* self)
        {
            nrv(self);
        }

        /// <summary>
        /// Rounds n up to the next multiple of nAlign by adding nAlign - 1 and clearing the low
        /// bits with the mask ~(nAlign - 1). The mask trick only gives a multiple when nAlign is a
        /// power of two. Example: n = 13, nAlign = 8 gives 20 &amp; ~7 = 16; n = 16 gives 23 &amp;
        /// ~7 = 16, so values already aligned stay unchanged.
        /// </summary>
        internal static int AlignSize(int n, uint nAlign)
        {
             return n + (int)nAlign - 1 & ~((int)nAlign - 1);
        }

        /// <summary>
        /// Unsigned 32-bit counterpart of TryAddInt32: the headroom 0xFFFFFFFF - tLeft is compared
        /// with tRight before adding, so for tLeft = 0xFFFFFFF0 and tRight = 0x20 the headroom 0xF
        /// is too small and -2147024362 is returned with *ptResult untouched; otherwise the sum is
        /// stored and 0 returned.
        /// </summary>
        internal static unsafe int TryAddUInt32(uint* ptResult, uint tLeft, uint tRight)
        {
            if (0xFFFFFFFFu - tLeft < tRight)
                return -2147024362;
            *((int*)ptResult) = (int)(tLeft + tRight);
            return 0;
        }

        /// <summary>
        /// Identity helper: returns its pointer argument unchanged. The many Return... members
        /// below with a single argument follow the same pattern for other pointer types.
        /// </summary>
        internal static unsafe ATL.NativeCopyHandle* ReturnCharPointer(ATL.NativeCopyHandle* _Ptr)
        {
             return _Ptr;
        }

        /// <summary>
        /// Copy-constructs one element in the slot at _Ptr from source by calling vgs. The
        /// constructed flag is set only after vgs returns, so if vgs throws, the finally block sees
        /// false and hands the slot to delete before the exception keeps propagating. A null _Ptr
        /// skips vgs entirely, still sets the flag, and so never reaches delete. The self argument
        /// is not used by the body.
        /// </summary>
        internal static unsafe void ConstructRangeChecked(std.IteratorBase* self, ATL.NativeCopyHandle* _Ptr, ATL.NativeCopyHandle* source)
        {
            ATL.NativeCopyHandle* target = _Ptr;
            bool constructed = false;
            try
            {
                if (_Ptr != null)
                    vgs(_Ptr, source);
                constructed = true;
            }
            finally
            {
                // Runs only on the exceptional path; target was captured before the try and equals
                // _Ptr, so both arguments to delete name the same slot.
                if (!constructed)
                    delete((void*)target, (void*)_Ptr);
            }
        }

        /// <summary>
        /// Same construct-or-delete sequence as ConstructRangeChecked: vgs fills the slot at _Ptr
        /// from source, a null _Ptr does nothing, and a throw from vgs leads to delete on that
        /// slot.
        /// </summary>
        internal static unsafe void ConstructRangeCheckedCopy(std.IteratorBase* self, ATL.NativeCopyHandle* _Ptr, ATL.NativeCopyHandle* source)
        {
            ATL.NativeCopyHandle* target = _Ptr;
            bool constructed = false;
            try
            {
                if (_Ptr != null)
                    vgs(_Ptr, source);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)target, (void*)_Ptr);
            }
        }

        /// <summary>
        /// Always reports the two iterators as not equal; neither pointer is dereferenced, so null
        /// arguments are accepted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsIteratorEqual(std.IteratorBase* _Left, std.IteratorBase* _Right)
        {
             return false;
        }

        /// <summary>
        /// Forwards the half-open range _First.._Last and the extra pointer _Ptr to oaw, passing
        /// self reinterpreted as an iterator base; the returned slot pointer comes from oaw
        /// unchanged.
        /// </summary>
        internal static unsafe ATL.NativeCopyHandle* FindInRange(std.ContainerBase* self, ATL.NativeCopyHandle* _First, ATL.NativeCopyHandle* _Last, ATL.NativeCopyHandle* _Ptr)
        {
             return oaw(_First, _Last, _Ptr, (std.IteratorBase*)self);
        }

        /// <summary>
        /// Iterator-typed variant of FindInRange: the two ContainerIterator values are passed by
        /// value to oaz together with _Ptr and self recast as an iterator base.
        /// </summary>
        internal static unsafe ATL.NativeCopyHandle* FindInRangeIterator(std.ContainerBase* self, std.ContainerIterator _First, std.ContainerIterator _Last, ATL.NativeCopyHandle* _Ptr)
        {
             return oaz(_First, _Last, _Ptr, (std.IteratorBase*)self);
        }

        internal static unsafe std.ValuePointer* ReturnValuePointer(std.ValuePointer* _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// Returns self and ignores _Right, so assigning or constructing from another allocator has
        /// no effect on the object.
        /// </summary>
        internal static unsafe std.IteratorBase* ReturnIteratorBase(std.IteratorBase* self, std.AllocatorBase* _Right)
        {
             return self;
        }

        /// <summary>
        /// Intentionally empty; takes two iterator pointers and changes neither.
        /// </summary>
        internal static unsafe void NoOpIteratorPair(std.IteratorBase* _Left, std.IteratorBase* _Right)
        {
        }

        internal static unsafe std.ValuePointer* ReturnAllocatorBase(std.ValuePointer* self, std.AllocatorRef* _Right)
        {
             return self;
        }

        internal static unsafe sbyte** ReturnCharPointerRef(sbyte** _Val)
        {
             return _Val;
        }

        /// <summary>
        /// Does nothing with the pointer it receives; no memory is released here.
        /// </summary>
        internal static unsafe void DeallocateCharRange(std.ValuePointer* self, sbyte** _Ptr)
        {
        }

        internal static unsafe sbyte* ReturnCharStar(sbyte* _Ptr)
        {
             return _Ptr;
        }

        /// <summary>
        /// Stores the 8-byte value found at value into the slot at _Ptr when _Ptr is non-null; a
        /// null destination makes the call a no-op. value must point to readable memory whenever
        /// _Ptr is non-null, because it is dereferenced without a check.
        /// </summary>
        internal static unsafe void CopyPointerValue(std.ValuePointer* self, sbyte** _Ptr, sbyte** value)
        {
            if (_Ptr != null)
            {
                *((long*)_Ptr) = *((long*)value);
            }
        }

        internal static unsafe std.UIntPointer* ReturnUIntPointer(std.UIntPointer* self, std.IntPointer* _Right)
        {
             return self;
        }

        /// <summary>
        /// Empty body: the range first..last and the allocator are ignored, so no element is
        /// cleared or destroyed.
        /// </summary>
        internal static unsafe void ClearUIntRange(uint* _First, uint* _Last, std.UIntPointer* _Al)
        {
        }

        /// <summary>
        /// Releases the object by calling vgr on self reinterpreted as a NativeCopyHandle, the same
        /// release call ReleaseCharPointer uses.
        /// </summary>
        internal static unsafe void ReleaseWrkTagInfo(CMFCRestoredTabInfo* self)
        {
            vgr((ATL.NativeCopyHandle*)self);
        }

        internal static unsafe std.IteratorBase* ReturnIteratorBaseSelf(std.IteratorBase* self)
        {
            return self;
        }

        internal static unsafe std.AllocatorBase* ReturnAllocatorBaseCopy(std.AllocatorBase* self)
        {
            return self;
        }

        internal static unsafe std.oa.BoolTypeHolder* ReturnBoolTypeHolder(std.oa.BoolTypeHolder* self)
        {
            return self;
        }

        internal static unsafe ATL.NativeCopyHandle* ReturnCharPointerCopy(ATL.NativeCopyHandle* _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// Allocator-taking twin of ConstructRangeChecked: identical vgs call, null check and
        /// delete-on-throw path; _Al is never read.
        /// </summary>
        internal static unsafe void ConstructRangeCheckedAlloc(std.AllocatorBase* _Al, ATL.NativeCopyHandle* _Ptr, ATL.NativeCopyHandle* source)
        {
            ATL.NativeCopyHandle* target = _Ptr;
            bool constructed = false;
            try
            {
                if (_Ptr != null)
                    vgs(_Ptr, source);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)target, (void*)_Ptr);
            }
        }

        internal static unsafe ATL.NativeCopyHandle* ReturnCharPointerAlt(ATL.NativeCopyHandle* _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// Same construct-or-delete sequence again, with the allocator argument unused.
        /// </summary>
        internal static unsafe void ConstructRangeCheckedAllocAlt(std.AllocatorBase* _Al, ATL.NativeCopyHandle* _Ptr, ATL.NativeCopyHandle* source)
        {
            ATL.NativeCopyHandle* target = _Ptr;
            bool constructed = false;
            try
            {
                if (_Ptr != null)
                    vgs(_Ptr, source);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)target, (void*)_Ptr);
            }
        }

        /// <summary>
        /// Always reports equality, the opposite constant to IsIteratorEqual; neither argument is
        /// read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsIteratorEqualTrue(std.IteratorBase* _Left, std.IteratorBase* _Right)
        {
             return true;
        }

        internal static unsafe std.IteratorBase* ReturnIteratorBaseArg(std.IteratorBase* _Arg)
        {
             return _Arg;
        }

        internal static unsafe std.ValuePointer* ReturnValuePointerArg(std.ValuePointer* _Arg)
        {
             return _Arg;
        }

        internal static unsafe std.AllocatorBase* ReturnAllocatorBaseArg(std.AllocatorBase* _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// No-op taking two iterators and an allocation tag; the tag value has no effect.
        /// </summary>
        internal static unsafe void NoOpIteratorPairTagged(std.IteratorBase* left, std.IteratorBase* right, std.AllocTag tag)
        {
        }

        internal static unsafe ATL.NativeCopyHandle* ReturnCharPointerSrc(ATL.NativeCopyHandle* _Src)
        {
             return _Src;
        }

        internal static unsafe std.AllocatorRef* ReturnAllocatorRefArg(std.AllocatorRef* _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// Empty: the allocator and slot pointer are accepted and left as they are.
        /// </summary>
        internal static unsafe void ClearAllocatorRef(std.AllocatorRef* _Al, sbyte** _Ptr)
        {
        }

        internal static unsafe sbyte** ReturnCharPointerRefArg(sbyte** _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// Allocator-reference variant of CopyPointerValue: an 8-byte copy from value into _Ptr,
        /// skipped when _Ptr is null.
        /// </summary>
        internal static unsafe void CopyAllocatorRefValue(std.AllocatorRef* _Al, sbyte** _Ptr, sbyte** value)
        {
            if (_Ptr != null)
            {
                *((long*)_Ptr) = *((long*)value);
            }
        }

        internal static unsafe std.UIntPointer* ReturnUIntPointerArg(std.UIntPointer* _Arg)
        {
             return _Arg;
        }

        internal static unsafe std.IntPointer* ReturnIntPointerArg(std.IntPointer* _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// Empty tag-dispatched clear; neither the uint range nor the allocator is touched.
        /// </summary>
        internal static unsafe void ClearUIntRangeTagged(uint* first, uint* last, std.UIntPointer* allocator, std.IteratorTag tag)
        {
        }

        /// <summary>
        /// Returns self without reading _Right, so a copy from another pointer object changes
        /// nothing.
        /// </summary>
        internal static unsafe std.UIntPointer* CopyUIntPointerSelf(std.UIntPointer* self, std.UIntPointer* _Right)
        {
             return self;
        }

        internal static unsafe std.IteratorBase* CopyIteratorBaseSelf(std.IteratorBase* self, std.IteratorBase* _Right)
        {
             return self;
        }

        internal static unsafe std.ValuePointer* ReturnValuePointerPair(std.ValuePointer* self, std.ValuePointer* _Right)
        {
             return self;
        }

        /// <summary>
        /// Always reports two allocators as equal, which lets callers treat their storage as
        /// interchangeable; neither pointer is read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsAllocatorEqualTrue(std.AllocatorBase* left, std.AllocatorBase* right)
        {
             return true;
        }

        /// <summary>
        /// Buffer-flavoured copy of the construct-or-delete routine: vgs fills _Ptr from source,
        /// null _Ptr is skipped, a throw from vgs sends the slot to delete.
        /// </summary>
        internal static unsafe void ConstructRangeCheckedBuf(std.AllocatorBase* self, ATL.NativeCopyHandle* _Ptr, ATL.NativeCopyHandle* source)
        {
            ATL.NativeCopyHandle* target = _Ptr;
            bool constructed = false;
            try
            {
                if (_Ptr != null)
                    vgs(_Ptr, source);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)target, (void*)_Ptr);
            }
        }

        /// <summary>
        /// Identical construct-or-delete body; self is not consulted.
        /// </summary>
        internal static unsafe void ConstructRangeCheckedBufAlt(std.AllocatorBase* self, ATL.NativeCopyHandle* _Ptr, ATL.NativeCopyHandle* source)
        {
            ATL.NativeCopyHandle* target = _Ptr;
            bool constructed = false;
            try
            {
                if (_Ptr != null)
                    vgs(_Ptr, source);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)target, (void*)_Ptr);
            }
        }

        /// <summary>
        /// Writes _Src into the pointer slot at _Dest and returns _Dest so the call can be chained;
        /// _Dest must be non-null.
        /// </summary>
        internal static unsafe ATL.NativeCopyHandle** AssignCharPointer(ATL.NativeCopyHandle** _Dest, ATL.NativeCopyHandle* _Src)
        {
            *_Dest = _Src;
            return _Dest;
        }

        /// <summary>
        /// Releases the element at _Ptr through vgr; the iterator argument is ignored.
        /// </summary>
        internal static unsafe void ReleaseCharPointer(std.IteratorBase* self, ATL.NativeCopyHandle* _Ptr)
        {
            vgr(_Ptr);
        }

        /// <summary>
        /// Empty: nothing is cleared at _Ptr.
        /// </summary>
        internal static unsafe void ClearAllocatorRefRange(std.AllocatorRef* self, sbyte** _Ptr)
        {
        }

        /// <summary>
        /// Same guarded 8-byte copy as CopyPointerValue: skipped for a null _Ptr, otherwise *value
        /// is copied into *_Ptr.
        /// </summary>
        internal static unsafe void CopyAllocatorRefRange(std.AllocatorRef* self, sbyte** _Ptr, sbyte** value)
        {
            if (_Ptr != null)
            {
                *((long*)_Ptr) = *((long*)value);
            }
        }

        internal static unsafe uint* ReturnUIntSrc(uint* _Src)
        {
             return _Src;
        }

        /// <summary>
        /// Stores _Src into *_Dest and returns _Dest, the uint-pointer twin of AssignCharPointer.
        /// </summary>
        internal static unsafe uint** AssignUIntPointer(uint** _Dest, uint* _Src)
        {
            *_Dest = _Src;
            return _Dest;
        }

        internal static unsafe std.UIntPointer* ReturnUIntPointerCopy(std.UIntPointer* _Arg)
        {
             return _Arg;
        }

        internal static unsafe std.IteratorBase* ReturnIteratorBaseAlt(std.IteratorBase* _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// Reads the first 8 bytes of the counter object and returns them as a uint pointer; the
        /// object must hold that pointer at offset 0.
        /// </summary>
        internal static unsafe uint* DereferenceUIntHolder(std.SizeTCounter* self)
        {
             return *((uint**)self);
        }

        /// <summary>
        /// Returns the element pointer held in the first field of the iterator, the same offset-0
        /// convention DereferenceUIntHolder uses.
        /// </summary>
        internal static unsafe ATL.NativeCopyHandle* DereferenceCharHolder(std.ContainerIterator* self)
        {
             return *((ATL.NativeCopyHandle**)self);
        }

        /// <summary>
        /// Returns self and ignores the tag argument.
        /// </summary>
        internal static unsafe std._Any_tag* ReturnAnyTag(std._Any_tag* self, std.IteratorTag* tag)
        {
             return self;
        }

        /// <summary>
        /// Releases _Ptr via vgr; the allocator is not used.
        /// </summary>
        internal static unsafe void ReleaseCharPointerAlloc(std.AllocatorBase* _Al, ATL.NativeCopyHandle* _Ptr)
        {
            vgr(_Ptr);
        }

        /// <summary>
        /// Returns self and never reads the first/last range it receives.
        /// </summary>
        internal static unsafe std._Really_trivial_ptr_iterator_tag* ReturnTrivialIteratorTag(std._Really_trivial_ptr_iterator_tag* self, uint** first, uint** last)
        {
             return self;
        }

        internal static unsafe void ReleaseCharPointerAlt(std.AllocatorBase* self, ATL.NativeCopyHandle* _Ptr)
        {
            vgr(_Ptr);
        }

        /// <summary>
        /// Releases the handle with vgr, then frees its 8 bytes with delete only when bit 0 of
        /// flags is set: flags 1 or 3 free the storage, flags 0 or 2 leave it allocated. The
        /// pointer is returned in both cases, even after the memory behind it has been handed to
        /// delete.
        /// </summary>
        internal static unsafe void* DeleteCharPointer(ATL.NativeCopyHandle* self, uint flags)
        {
            vgr(self);
            if (1u == (flags & 1))
                delete((void*)self, (ulong)8);
            return (void*)self;
        }

        /// <summary>
        /// Ignores the link object and calls AfxTryCleanup.
        /// </summary>
        internal static unsafe void CleanupExceptionLink(AFX_EXCEPTION_LINK* self)
        {
            AfxTryCleanup();
        }

        /// <summary>
        /// Registers oek with _atexit_m so it is called during process exit; calling this more than
        /// once registers it more than once.
        /// </summary>
        internal static unsafe void RegisterExitHandler()
        {
            _atexit_m((delegate*<void>)(&oek));
        }

        /// <summary>
        /// Runs nfq and only then sets the shared flag cbc to true, so any code reading cbc sees it
        /// set only after nfq has returned.
        /// </summary>
        internal static unsafe void RunExitCleanup()
        {
            nfq();
            cbc = true;
        }

        /// <summary>
        /// Compares the two ints the pointers refer to; both must be non-null because each is
        /// dereferenced.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsInt32Equal(int* _Left, int* _Right)
        {
             return *_Left == *_Right;
        }

        internal static int ReturnMinusOne()
        {
             return -1;
        }

        /// <summary>
        /// Always returns null; the iterator argument is not read.
        /// </summary>
        internal static unsafe std._Container_base0* ReturnContainerBaseNull(std._Iterator_base0* self)
        {
             return null;
        }

        /// <summary>
        /// Reads the array's base address from its first 8 bytes and returns the address of slot i,
        /// each slot being 8 bytes wide: base 0x1000 and i = 3 give 0x1018. The index is not
        /// checked, so callers must keep i within the stored element count.
        /// </summary>
        internal static unsafe ATL.NativeCopyHandle* GetWrkStringAt(CWrkStringArray* self, int i)
        {
             return (ATL.NativeCopyHandle*)(8L * i + *((long*)self));
        }

        /// <summary>
        /// Appends s to the array by passing it to oke with the array recast as a container base.
        /// </summary>
        internal static unsafe void AddWrkString(CWrkStringArray* self, ATL.NativeCopyHandle* s)
        {
            oke((std.ContainerBase*)self, s);
        }

        /// <summary>
        /// Adds s only when it is not already present: the lookup is ofc when checkCase is true and
        /// ofd otherwise, and a negative result from either is treated as not found and leads to
        /// oke appending s. A non-negative result leaves the array unchanged, so repeated calls
        /// with the same string add it once.
        /// </summary>
        internal static unsafe void AddWrkStringChecked(CWrkStringArray* self, ATL.NativeCopyHandle* s, [MarshalAs(UnmanagedType.U1)] bool checkCase)
        {
            if (checkCase) {
                if (ofc(self, s) < 0)
                    oke((std.ContainerBase*)self, s);
            } else {
                if (ofd(self, s) < 0)
                    oke((std.ContainerBase*)self, s);
            }
        }

        /// <summary>
        /// Clears the array by passing it to nrk as a container base.
        /// </summary>
        internal static unsafe void ClearWrkStringArray(CWrkStringArray* self)
        {
            nrk((std.ContainerBase*)self);
        }

        /// <summary>
        /// Every tag variable reports the tag group; the object itself is not read.
        /// </summary>
        internal static unsafe wrkVarGroup GetWrkVarGroup(CWrkTagVariable* self)
        {
             return wrkVarGroup.wrkVarGroupTag;
        }

        /// <summary>
        /// Fixed type tag for double variables; the matching int and string getters below return
        /// their own constants.
        /// </summary>
        internal static unsafe wrkVarType GetWrkDoubleVarType(CWrkDoubleVariable* self)
        {
             return wrkVarType.wrkVarTypeDouble;
        }

        /// <summary>
        /// Releases the double variable through oje after recasting self to the ahc layout; the int
        /// and string variants below use oit and oii on their own layouts.
        /// </summary>
        internal static unsafe void ReleaseWrkDoubleVariable(CWrkDoubleVariable* self)
        {
            oje((ahc*)self);
        }

        internal static unsafe wrkVarType GetWrkIntVarType(CWrkIntVariable* self)
        {
             return wrkVarType.wrkVarTypeInt;
        }

        internal static unsafe void ReleaseWrkIntVariable(CWrkIntVariable* self)
        {
            oit((ahb*)self);
        }

        internal static unsafe wrkVarType GetWrkStringVarType(CWrkStringVariable* self)
        {
             return wrkVarType.wrkVarTypeString;
        }

        internal static unsafe void ReleaseWrkStringVariable(CWrkStringVariable* self)
        {
            oii((aha*)self);
        }

        /// <summary>
        /// Always returns 2, independent of the iterator's contents.
        /// </summary>
        internal static unsafe int GetWrkIteratorCount(CWrkIterator* self)
        {
             return 2;
        }

        /// <summary>
        /// Constant object type and, below, constant object id for every iterator instance.
        /// </summary>
        internal static unsafe enuObjType GetWrkIteratorObjType(CWrkIterator* self)
        {
             return enuObjType.objTypeIterator;
        }

        internal static unsafe enuObjID GetWrkIteratorObjId(CWrkIterator* self)
        {
             return enuObjID.objIdIterator;
        }

        /// <summary>
        /// Copies other into self with okl on the hw layout and returns self so assignments can be
        /// chained.
        /// </summary>
        internal static unsafe CWrkVarProperties* AssignWrkVarProperties(CWrkVarProperties* self, CWrkVarProperties* other)
        {
            okl((hw*)self, (hw*)other);
            return self;
        }

        /// <summary>
        /// Forwards the value arr to olm; the int and double setters below forward to olq and olu
        /// in the same way.
        /// </summary>
        internal static unsafe void SetWrkStringVarValue(aha* self, int arr)
        {
            olm(self, arr);
        }

        /// <summary>
        /// Reports no type for this base layout; the derived Get...VarType helpers above return the
        /// concrete types.
        /// </summary>
        internal static unsafe wrkVarType GetWrkStringVarState(aha* self)
        {
             return wrkVarType.wrkVarTypeNone;
        }

        internal static unsafe void SetWrkIntVarValue(ahb* self, int arr)
        {
            olq(self, arr);
        }

        internal static unsafe wrkVarType GetWrkIntVarState(ahb* self)
        {
             return wrkVarType.wrkVarTypeNone;
        }

        internal static unsafe void SetWrkDoubleVarValue(ahc* self, int arr)
        {
            olu(self, arr);
        }

        internal static unsafe wrkVarType GetWrkDoubleVarState(ahc* self)
        {
             return wrkVarType.wrkVarTypeNone;
        }

        /// <summary>
        /// Same 8-byte slot arithmetic as GetWrkStringAt, but with an unsigned position: 8 * _Pos
        /// is computed as a ulong and then reinterpreted as long before adding it to the base read
        /// from the container's first field.
        /// </summary>
        internal static unsafe ATL.NativeCopyHandle* GetStringAtPosition(std.ContainerBase* self, ulong _Pos)
        {
             return (ATL.NativeCopyHandle*)((long)(8ul * _Pos) + *((long*)self));
        }

        /// <summary>
        /// Byte-for-byte duplicate of GetStringAtPosition.
        /// </summary>
        internal static unsafe ATL.NativeCopyHandle* GetStringAtPositionAlt(std.ContainerBase* self, ulong _Pos)
        {
             return (ATL.NativeCopyHandle*)((long)(8ul * _Pos) + *((long*)self));
        }

        /// <summary>
        /// Copies the container's first 8 bytes, its base pointer, into result and returns result.
        /// </summary>
        internal static unsafe std.PointerRef* CopyIteratorBase(std.ContainerBase* self, std.PointerRef* result)
        {
            *((long*)result) = *((long*)self);
            return result;
        }

        /// <summary>
        /// Releases the object by passing it to vhj as a CPtrArray; the three functions that follow
        /// do the same for their own layouts.
        /// </summary>
        internal static unsafe void ReleasePtrArray(mp* self)
        {
            vhj((CPtrArray*)self);
        }

        internal static unsafe void ReleasePtrArrayAlt(mq* self)
        {
            vhj((CPtrArray*)self);
        }

        /// <summary>
        /// Runs olg on the object, then frees its 80 bytes with delete only when bit 0 of flags is
        /// set, mirroring DeleteCharPointer; self is returned either way.
        /// </summary>
        internal static unsafe void* DeleteWrkSubVarObject(CWrkSubVarObject* self, uint flags)
        {
            olg(self);
            if (1u == (flags & 1))
                delete((void*)self, (ulong)80);
            return (void*)self;
        }

        internal static unsafe void ReleasePtrArrayThird(mr* self)
        {
            vhj((CPtrArray*)self);
        }

        internal static unsafe void ReleasePtrArrayFourth(hu* self)
        {
            vhj((CPtrArray*)self);
        }

        /// <summary>
        /// Passes the position, a count of 1 and the value to omu, which writes into result; result
        /// is returned for chaining.
        /// </summary>
        internal static unsafe std.BitReference* FillBitVectorRange(std.BitVectorBase* self, std.BitReference* result, std.BitVectorIterator _Where, bool* _Val)
        {
            omu(self, result, _Where, 1ul, _Val);
            return result;
        }

        /// <summary>
        /// Stores _Parg into the reference's first field and returns it; the container pointer
        /// _Pvector is not stored.
        /// </summary>
        internal static unsafe std.PointerRef* AssignBitPointerRef(std.PointerRef* self, ATL.NativeCopyHandle* _Parg, std._Container_base0* _Pvector)
        {
            *((ATL.NativeCopyHandle**)self) = _Parg;
            return self;
        }

        internal static unsafe void NoOpRangeMarker(std.ContainerBase* self, ATL.NativeCopyHandle* first, ATL.NativeCopyHandle* last)
        {
        }

        /// <summary>
        /// Advances the reference by _Off through onc, treating it as a bit-vector iterator, and
        /// returns it.
        /// </summary>
        internal static unsafe std.BitReference* AdvanceBitReference(std.BitReference* self, long _Off)
        {
            onc((std.BitVectorIterator*)self, _Off);
            return self;
        }

        internal static unsafe uint* DereferenceWordPointer(std.WordPointer* self)
        {
             return *((uint**)self);
        }

        /// <summary>
        /// Number of 32-bit words needed to hold _Count bits, rounding up by adding 31 before
        /// shifting right by 5: 0 bits need 0 words, 1 to 32 bits need 1, and 33 bits need 2.
        /// </summary>
        internal static ulong WordCountForBits(ulong _Count)
        {
             return _Count + 31 >> 5;
        }

        /// <summary>
        /// Returns the address of word _Pos: the base pointer from the first field plus 4 bytes per
        /// position, so base 0x2000 and _Pos = 5 give 0x2014.
        /// </summary>
        internal static unsafe uint* GetWordAtPosition(std.WordPointer* self, ulong _Pos)
        {
             return (uint*)((long)(4ul * _Pos) + *((long*)self));
        }

        /// <summary>
        /// Copies the stored word pointer into result and returns result.
        /// </summary>
        internal static unsafe std.BitIterator* CopyWordPointer(std.WordPointer* self, std.BitIterator* result)
        {
            *((long*)result) = *((long*)self);
            return result;
        }

        /// <summary>
        /// Constant upper bound equal to the largest ulong; the vector is not inspected.
        /// </summary>
        internal static unsafe ulong GetMaxBitVectorSize(std.BitVectorBase* self)
        {
             return 0xFFFFFFFFFFFFFFFFul;
        }

        internal static unsafe void NoOpBitVectorMarker(std.BitVectorIterator* self, std.BitVectorIterator* other)
        {
        }

        /// <summary>
        /// Compares the two counters by their 8-byte first fields; IsSizeEqual below is its exact
        /// negation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsSizeNotEqual(std.SizeTCounter* self, std.SizeTCounter* _Right)
        {
             return *((long*)self) != *((long*)_Right);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsSizeEqual(std.SizeTCounter* self, std.SizeTCounter* _Right)
        {
             return *((long*)self) == *((long*)_Right);
        }

        /// <summary>
        /// Moves the stored word pointer by _Off 4-byte words: an offset of 3 adds 12 bytes, and -2
        /// moves back 8 bytes. The updated iterator is returned for chaining.
        /// </summary>
        internal static unsafe std.BitIterator* AdvanceBitIterator(std.BitIterator* self, long _Off)
        {
            *((long*)self) = 4 * _Off + *((long*)self);
            return self;
        }

        /// <summary>
        /// Points the iterator at _Parg; _Pvector is ignored.
        /// </summary>
        internal static unsafe std.BitIterator* AssignBitIteratorPointer(std.BitIterator* self, uint* _Parg, std._Container_base0* _Pvector)
        {
            *((uint**)self) = _Parg;
            return self;
        }

        internal static unsafe void NoOpSizeMarker(std.SizeTCounter* self, std.SizeTCounter* other)
        {
        }

        /// <summary>
        /// Same 4-bytes-per-step advance as AdvanceBitIterator, applied to a counter object.
        /// </summary>
        internal static unsafe std.SizeTCounter* AdvanceSizeCounter(std.SizeTCounter* self, long _Off)
        {
            *((long*)self) = 4 * _Off + *((long*)self);
            return self;
        }

        internal static unsafe ATL.NativeCopyHandle* ReturnCharPointerVal(ATL.NativeCopyHandle* _Val)
        {
             return _Val;
        }

        /// <summary>
        /// Hands the source range _First.._Last and the destination _Dest to opg, which writes
        /// through self; self is then returned.
        /// </summary>
        internal static unsafe std.BitReference* CopyBitRange(std.BitReference* self, std.BitReference _First, std.BitReference _Last, std.BitReference _Dest)
        {
            opg(self, _First, _Last, _Dest);
            return self;
        }

        internal static void NoOpIteratorTag(std.IteratorTag tag)
        {
        }

        /// <summary>
        /// Third range-search forwarder, this time to oph, with the same argument order as
        /// FindInRange.
        /// </summary>
        internal static unsafe ATL.NativeCopyHandle* FindInRangeAlt(std.ContainerBase* self, ATL.NativeCopyHandle* _First, ATL.NativeCopyHandle* _Last, ATL.NativeCopyHandle* _Ptr)
        {
             return oph(_First, _Last, _Ptr, (std.IteratorBase*)self);
        }

        internal static unsafe uint* ReturnUIntPtr(uint* _Ptr)
        {
             return _Ptr;
        }

        internal static unsafe uint* ReturnUIntVal(uint* _Val)
        {
             return _Val;
        }

        /// <summary>
        /// Copies _Last into a local before handing both ends and the value pointer to opk.
        /// </summary>
        internal static unsafe void FillBoolRange(std.BitReference _First, std.BitReference _Last, bool* _Val)
        {
            std.BitReference last = _Last;
            opk(_First, last, _Val);
        }

        internal static void NoOpIteratorTagAlt(std.IteratorTag tag)
        {
        }

        /// <summary>
        /// Creates a default allocation tag and forwards the fill of _Count words at _First with
        /// *_Pval to opo together with the allocator.
        /// </summary>
        internal static unsafe void FillUIntRangeAlloc(uint* _First, ulong _Count, uint* _Pval, std.UIntPointer* _Al)
        {
            std.AllocTag tag = default(std.AllocTag);
            opo(_First, _Count, _Pval, _Al, tag);
        }

        internal static unsafe std.UIntPointer* ReturnUIntPointerSelf(std.UIntPointer* self)
        {
             return self;
        }

        internal static unsafe std.IntPointer* ReturnQkPointer(std.IntPointer* self)
        {
             return self;
        }

        internal static unsafe std._Really_trivial_ptr_iterator_tag* ReturnTrivialIteratorTagAlt(std._Really_trivial_ptr_iterator_tag* self, uint** first, uint** last)
        {
             return self;
        }

        /// <summary>
        /// Returns the element pointer stored in the reference's first field.
        /// </summary>
        internal static unsafe ATL.NativeCopyHandle* DereferenceCharRef(std.PointerRef* self)
        {
             return *((ATL.NativeCopyHandle**)self);
        }

        /// <summary>
        /// Passes both element pointers to oqp; SortThreeCharPointers below relies on the same
        /// call.
        /// </summary>
        internal static unsafe void SwapCharPointers(ATL.NativeCopyHandle* _Left, ATL.NativeCopyHandle* _Right)
        {
            oqp(_Left, _Right);
        }

        internal static unsafe ATL.NativeCopyHandle* ReturnCharPointerArg(ATL.NativeCopyHandle* _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// Guarded 4-byte copy: *value is stored into *_Ptr when _Ptr is non-null, otherwise
        /// nothing happens. The two Alloc and Qk variants below behave the same.
        /// </summary>
        internal static unsafe void CopyIntPointerValue(std.UIntPointer* self, uint* _Ptr, uint* value)
        {
            if (_Ptr != null)
            {
                *((int*)_Ptr) = *((int*)value);
            }
        }

        internal static unsafe uint* DereferenceAhdHolder(std.BitHolder* self)
        {
             return *((uint**)self);
        }

        internal static unsafe uint* ReturnUIntArg(uint* _Arg)
        {
             return _Arg;
        }

        internal static unsafe void CopyIntPointerValueAlloc(std.IntPointer* _Al, uint* _Ptr, uint* value)
        {
            if (_Ptr != null)
            {
                *((int*)_Ptr) = *((int*)value);
            }
        }

        /// <summary>
        /// Another copy of the construct-or-delete routine: vgs on non-null _Ptr, delete of the
        /// slot if vgs throws.
        /// </summary>
        internal static unsafe void ConstructRangeCheckedOrh(std.IteratorBase* self, ATL.NativeCopyHandle* _Ptr, ATL.NativeCopyHandle* source)
        {
            ATL.NativeCopyHandle* target = _Ptr;
            bool constructed = false;
            try
            {
                if (_Ptr != null)
                    vgs(_Ptr, source);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)target, (void*)_Ptr);
            }
        }

        internal static unsafe void CopyIntPointerValueQk(std.IntPointer* self, uint* _Ptr, uint* value)
        {
            if (_Ptr != null)
            {
                *((int*)_Ptr) = *((int*)value);
            }
        }

        /// <summary>
        /// Orders two strings by comparing _Left with the text vgv obtains from _Right through vgp;
        /// a negative comparison result means _Left sorts first. The predicate object self is not
        /// read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsCharLessByCompare(std.StringLess* self, ATL.NativeCopyHandle* _Left, ATL.NativeCopyHandle* _Right)
        {
             return vgp(_Left, vgv((ATL.NativeLibraryHandle*)_Right)) < 0;
        }

        internal static unsafe ATL.NativeCopyHandle* ReturnCharPointerRo(ATL.NativeCopyHandle* _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// Construct-or-delete routine again, with the allocator argument unused.
        /// </summary>
        internal static unsafe void ConstructRangeCheckedOrp(std.AllocatorBase* _Al, ATL.NativeCopyHandle* _Ptr, ATL.NativeCopyHandle* source)
        {
            ATL.NativeCopyHandle* target = _Ptr;
            bool constructed = false;
            try
            {
                if (_Ptr != null)
                    vgs(_Ptr, source);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)target, (void*)_Ptr);
            }
        }

        /// <summary>
        /// Free-function form of IsCharLessByCompare with the same vgp-below-zero test.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsStringLess(ATL.NativeCopyHandle* str1, ATL.NativeCopyHandle* str2)
        {
             return vgp(str1, vgv((ATL.NativeLibraryHandle*)str2)) < 0;
        }

        /// <summary>
        /// Orders three elements with at most three compare-and-oqp steps, each using the
        /// vgp-below-zero test from IsStringLess. If oqp exchanges its arguments, the result is
        /// First ≤ Mid ≤ Last: starting from 2, 3, 1 the first test does nothing, the second
        /// exchanges Last and Mid giving 2, 1, 3, and the inner test exchanges Mid and First giving
        /// 1, 2, 3. The inner test is needed because a value moved into Mid can be smaller than
        /// First.
        /// </summary>
        internal static unsafe void SortThreeCharPointers(ATL.NativeCopyHandle* _First, ATL.NativeCopyHandle* _Mid, ATL.NativeCopyHandle* _Last, std.StringLess* _Pred)
        {
            if (vgp(_Mid, vgv((ATL.NativeLibraryHandle*)_First)) < 0)
                oqp(_Mid, _First);
            if (vgp(_Last, vgv((ATL.NativeLibraryHandle*)_Mid)) < 0)
            {
                oqp(_Last, _Mid);
                if (vgp(_Mid, vgv((ATL.NativeLibraryHandle*)_First)) < 0)
                    oqp(_Mid, _First);
            }
        }

        internal static unsafe ATL.NativeCopyHandle** ReturnCharPointerRef(ATL.NativeCopyHandle** _Arg)
        {
             return _Arg;
        }

        /// <summary>
        /// Final copy of the construct-or-delete routine, identical in behaviour to
        /// ConstructRangeChecked.
        /// </summary>
        internal static unsafe void ConstructRangeCheckedOrv(std.AllocatorBase* self, ATL.NativeCopyHandle* _Ptr, ATL.NativeCopyHandle* source)
        {
            ATL.NativeCopyHandle* target = _Ptr;
            bool constructed = false;
            try
            {
                if (_Ptr != null)
                    vgs(_Ptr, source);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)target, (void*)_Ptr);
            }
        }

        /// <summary>
        /// Thin wrappers around the ANSI Win32 entry points: arguments and return values pass
        /// through unchanged.
        /// </summary>
        internal static unsafe long DispatchMessage(tagMSG* lpMsg)
        {
            return DispatchMessageA(lpMsg);
        }

        internal static unsafe long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
        {
            return SendMessageA(hWnd, Msg, wParam, lParam);
        }

        internal static unsafe int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
        {
            return MessageBoxA(hWnd, lpText, lpCaption, uType);
        }

        internal static unsafe int GetClassName(HWND__* hWnd, sbyte* lpClassName, int nMaxCount)
        {
            return GetClassNameA(hWnd, lpClassName, nMaxCount);
        }

        /// <summary>
        /// Reinterprets the CRect as a plain RECT pointer, relying on CRect starting with the RECT
        /// fields.
        /// </summary>
        internal static unsafe tagRECT* ReturnRectPointer(CRect* self)
        {
             return (tagRECT *)self;
        }

        internal static unsafe int IsRectEmpty2(CRect* self)
        {
             return IsRectEmpty((tagRECT *)self);
        }

        /// <summary>
        /// Writes the intersection of the two rectangles into self through IntersectRect and
        /// returns its result, nonzero when they overlap.
        /// </summary>
        internal static unsafe int IntersectRects(CRect* self, tagRECT * lpRect1, tagRECT * lpRect2)
        {
             return IntersectRect((tagRECT *)self, lpRect1, lpRect2);
        }

        /// <summary>
        /// Looks up or creates the map entry for key with vmk and then writes newValue into it with
        /// vgq.
        /// </summary>
        internal static unsafe void SetMapStringValue(CMapStringToString* self, sbyte* key, sbyte* newValue)
        {
            vgq(vmk(self, key), newValue);
        }

        /// <summary>
        /// Allocates nSize bytes through the native new operator; the memory is not initialised
        /// here.
        /// </summary>
        internal static unsafe void* AllocateBytes(ulong nSize)
        {
             return @new(nSize);
        }

        /// <summary>
        /// Second exit-handler pair: registers otr instead of oek, and the cleanup that follows
        /// repeats nfq and then sets cbc.
        /// </summary>
        internal static unsafe void RegisterExitHandlerAlt()
        {
            _atexit_m((delegate*<void>)(&otr));
        }

        internal static unsafe void RunExitCleanupAlt()
        {
            nfq();
            cbc = true;
        }

        /// <summary>
        /// Wraps a raw brush handle via vki and reinterprets the returned pointer as a CBrush; the
        /// same happens for bitmaps below.
        /// </summary>
        internal static unsafe CBrush* WrapBrushHandle(HBRUSH__* hBrush)
        {
             return (CBrush*)vki((void*)hBrush);
        }

        /// <summary>
        /// Creates a GDI font from the LOGFONT with CreateFontIndirectA and hands the new handle to
        /// vkj together with self.
        /// </summary>
        internal static unsafe int CreateFontFromLogFont(CFont* self, tagLOGFONTA* lpLogFont)
        {
             return vkj((CGdiObject *)self, (void*)CreateFontIndirectA(lpLogFont));
        }

        internal static unsafe CBitmap* WrapBitmapHandle(HBITMAP__* hBitmap)
        {
             return (CBitmap*)vki((void*)hBitmap);
        }

        /// <summary>
        /// Keeps only the low 16 bits of the resource id, so 0x10065 becomes 0x0065, and passes
        /// that number as a pointer value. AfxFindResourceHandle locates the module holding the
        /// resource for type value 2, and LoadBitmapW loads it from there; vkj then receives the
        /// resulting handle along with self.
        /// </summary>
        internal static unsafe int LoadBitmapResource(CBitmap* self, uint nIDResource)
        {
            long resourceId = (ushort)nIDResource;
             return vkj((CGdiObject *)self, (void*)LoadBitmapW(AfxFindResourceHandle((sbyte*)resourceId, (sbyte*)2), (sbyte*)resourceId));
        }

        /// <summary>
        /// Creates an empty menu with the Win32 call and passes the handle to vlm with self; the
        /// popup variant below does the same with CreatePopupMenu.
        /// </summary>
        internal static unsafe int CreateMenuHandle(CMenu* self)
        {
             return vlm(self, CreateMenu());
        }

        internal static unsafe int CreatePopupMenuHandle(CMenu* self)
        {
             return vlm(self, CreatePopupMenu());
        }

        /// <summary>
        /// Forwards the text, caption and style flags to vne for this window.
        /// </summary>
        internal static unsafe int ShowMessageBox(CWnd* self, sbyte* lpszText, sbyte* lpszCaption, uint nType)
        {
             return vne(self, lpszText, lpszCaption, nType);
        }

        /// <summary>
        /// Ignores the window, hit-test code and message and returns whatever vnh reports for self,
        /// cast to int.
        /// </summary>
        internal static unsafe int HandleHitTest(CWnd* self, CWnd* pWnd, uint nHitTest, uint message)
        {
             return (int)vnh(self);
        }

        /// <summary>
        /// The five mouse handlers here ignore the flags and point and only call vnh on self.
        /// </summary>
        internal static unsafe void OnLeftButtonDownAction(CWnd* self, uint nFlags, CPoint point)
        {
            vnh(self);
        }

        internal static unsafe void OnLeftButtonUpAction(CWnd* self, uint nFlags, CPoint point)
        {
            vnh(self);
        }

        internal static unsafe void OnRightButtonDownAction(CWnd* self, uint nFlags, CPoint point)
        {
            vnh(self);
        }

        internal static unsafe void OnRightButtonUpAction(CWnd* self, uint nFlags, CPoint point)
        {
            vnh(self);
        }

        internal static unsafe void OnMouseMoveAction(CWnd* self, uint nFlags, CPoint point)
        {
            vnh(self);
        }

        /// <summary>
        /// Empty: no data is exchanged with the dialog controls.
        /// </summary>
        internal static unsafe void ExchangeDataDefault(CWnd* self, CDataExchange* pDX)
        {
        }

        /// <summary>
        /// Loads a cursor resource by 16-bit id, first locating the module that holds the id for
        /// resource type value 12, as in LoadBitmapResource.
        /// </summary>
        internal static unsafe HICON__* LoadCursorResource(CWinApp* self, uint nIDResource)
        {
            long resourceId = (ushort)nIDResource;
             return LoadCursorW(AfxFindResourceHandle((sbyte*)resourceId, (sbyte*)12), (sbyte*)resourceId);
        }

        /// <summary>
        /// Passes a null module handle to LoadCursorA, so lpszCursorName is looked up among the
        /// system's predefined cursors.
        /// </summary>
        internal static unsafe HICON__* LoadCursorByName(CWinApp* self, sbyte* lpszCursorName)
        {
             return LoadCursorA(null, lpszCursorName);
        }

        /// <summary>
        /// Passes the id truncated to 16 bits to owf with the toolbar.
        /// </summary>
        internal static unsafe int LoadToolBarResource(CToolBar* self, uint nIDResource)
        {
             return owf(self, (ulong)(ushort)nIDResource);
        }

        /// <summary>
        /// Reinterprets the toolbar pointer as its control pointer without any offset adjustment.
        /// </summary>
        internal static unsafe CToolBarCtrl* ReturnToolBarCtrl(CToolBar* self)
        {
             return (CToolBarCtrl*)self;
        }

        /// <summary>
        /// Get/set objects report themselves as neither read-only nor hidden, and SetLabelAndView
        /// below returns 0 without using any of its arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsGetSetObjectReadOnly(CWrkGetSetObject* self)
        {
             return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsGetSetObjectHidden(CWrkGetSetObject* self)
        {
             return false;
        }

        internal static unsafe int SetLabelAndView(CWrkGetSetObject* self, ATL.NativeCopyHandle* varLabel, HWND__* hWnd, [MarshalAs(UnmanagedType.U1)] bool forceStdView)
        {
             return 0;
        }

        /// <summary>
        /// Returns the text pointer vgv obtains from the stream object.
        /// </summary>
        internal static unsafe sbyte* GetStreamText(CWrkStringStream* self)
        {
             return vgv((ATL.NativeLibraryHandle*)self);
        }

        /// <summary>
        /// Returns 1 without waiting and without writing *result, regardless of timeout.
        /// </summary>
        internal static unsafe int WaitForSyncObject(CSyncObject* self, int timeout, int* result)
        {
             return 1;
        }

        /// <summary>
        /// Unlocks by passing the lock to vmr.
        /// </summary>
        internal static unsafe void UnlockSingleLock(CSingleLock* self)
        {
            vmr(self);
        }

        /// <summary>
        /// The annotation base reports no hit, containment or intersection and has empty drawing
        /// and border methods; its state and hit code are 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool AnnotationHitTest(CWrkCtrlAnnotation* self, CWnd* pParent)
        {
             return false;
        }

        internal static unsafe void DrawAnnotation(CWrkCtrlAnnotation* self, CDC* pDC, WorkflowControl* pView)
        {
        }

        internal static unsafe void SetAnnotationBorder(CWrkCtrlAnnotation* self, int border, WorkflowControl* pView)
        {
        }

        internal static unsafe void DrawAnnotationDrag(CWrkCtrlAnnotation* self, CDC* pDC, CRect* pDrag, WorkflowControl* pView)
        {
        }

        internal static unsafe void DrawAnnotationRect(CWrkCtrlAnnotation* self, CRect* pDrag, WorkflowControl* pView)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ContainsPoint(CWrkCtrlAnnotation* self, double x, double y)
        {
             return false;
        }

        internal static unsafe int GetAnnotationHit(CWrkCtrlAnnotation* self, double x, double y)
        {
             return 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ContainsRect(CWrkCtrlAnnotation* self, double x, double y, double w, double h)
        {
             return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IntersectsRect(CWrkCtrlAnnotation* self, double x, double y, double w, double h)
        {
             return false;
        }

        internal static unsafe int GetAnnotationState(CWrkCtrlAnnotation* self)
        {
             return 0;
        }

        /// <summary>
        /// Each concrete annotation reports its own constant kind: 2 for lines, 0 for rectangles
        /// and 1 for text boxes.
        /// </summary>
        internal static unsafe int GetLineAnnotationKind(CWrkCtrlAnnotationLine* self)
        {
             return 2;
        }

        internal static unsafe int GetRectangleAnnotationKind(CWrkCtrlAnnotationRectangle* self)
        {
             return 0;
        }

        internal static unsafe int GetTextBoxAnnotationKind(CWrkCtrlAnnotationTextBox* self)
        {
             return 1;
        }
    }
