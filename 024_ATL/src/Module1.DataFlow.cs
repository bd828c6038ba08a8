/*
 * Connects native workflow structures to managed .NET objects, with each member taking raw
 * pointers and either forwarding to another helper, returning a fixed answer, or rewriting a
 * 64-bit word directly. One large group treats a pointer-sized word as a stored GCHandle. Allocate
 * puts a new handle in the word, Get and Resolve read its Target, Set replaces the Target in
 * place, and Free releases the handle and zeroes the word. The required order is therefore
 * allocate, then any gets or sets, then a single free. Another group walks contiguous arrays of
 * 8-byte entity pointers, moving by multiples of 8 bytes and reporting a maximum count small
 * enough that byte sizes cannot overflow. The rest register exit callbacks, set the shared cbc
 * flag when finalizing, and report fixed call and iterator-variable types.
 */
using System;
using System.Runtime.InteropServices;
using PxManagedUtils.Units;
using PxVisualWorkflowTypes;
using PxManagedUtils;

internal partial class Module1
{
    /// <summary>
    /// Passes both arguments straight to pzr and returns nothing, so any outcome is visible only
    /// through the native object that self points to.
    /// </summary>
    internal static unsafe void InitializeDataFlow(CWrkDataFlow* self, sbyte* szFileRoot)
    {
        pzr(self, szFileRoot);
    }

    /// <summary>
    /// Forwards to ohq and returns its integer result unchanged; self is accepted but not passed
    /// on, so the loaded data depends only on sFile, storage and sErr.
    /// </summary>
    internal static unsafe int LoadDataFlowFile(CWrkDataFlow* self, ATL.NativeCopyHandle* sFile, ObjectStorage* storage, ATL.NativeCopyHandle* sErr)
    {
        return ohq(sFile, storage, sErr);
    }

    /// <summary>
    /// The argument order differs from the call: the dump object goes first and the directory
    /// second when calling tzs, whose integer result is returned unchanged.
    /// </summary>
    internal static unsafe int DumpWorkflowToDirectory(ATL.NativeCopyHandle* sDir, CWrkWorkflowDump* workflowDump, ATL.NativeCopyHandle* sErr)
    {
        return tzs(workflowDump, sDir, sErr);
    }

    /// <summary>
    /// Reinterprets the dependency storage as a container base before calling nup, so its layout
    /// must begin with that base.
    /// </summary>
    internal static unsafe void ResetDependencyStorage(CWrkDependencyStorage* self)
    {
        nup((std.ContainerBase*)self);
    }

    /// <summary>
    /// A missing label is a no-op: qke returns null and nothing is removed. The label is converted
    /// with vgv before lookup, and 0L is passed as qke's third argument.
    /// </summary>
    internal static unsafe void RemoveLoggingDataSource(CWrkLoggingDataSources* self, ATL.NativeCopyHandle* sLabel)
    {
        CWrkLoggingData* loggingData = qke((gs*)self, vgv((ATL.NativeLibraryHandle*)sLabel), 0L);
        if (loggingData != null)
        {
            // The true flag is passed along with the found entry; what it controls lives in qkf.
            qkf((gs*)self, loggingData, true);
        }
    }

    /// <summary>
    /// The argument order is swapped on purpose: qdi receives target first and self second, so a
    /// caller swapping them here would copy in the opposite direction.
    /// </summary>
    internal static unsafe void CopyProfileData(CWrkProfileData* self, CWrkProfileData* target)
    {
        qdi(target, self);
    }
    /// <summary>
    /// Returns self and ignores other entirely, so calling it never changes either object.
    /// </summary>
    internal static unsafe CWrkCollectionObject* PassThroughCollectionObject(CWrkCollectionObject* self, CWrkCollectionObject* other)
    {
        return self;
    }
    internal static unsafe void CopyStartPointEntity(CWrkStartPoint* self, CWrkStartPoint* ob)
    {
        // Both start points are viewed through their data-flow entity base, so only that shared
        // part is handled by qee.
        qee((CWrkDataFlowEntity*)self, (CWrkDataFlowEntity*)ob);
    }
    /// <summary>
    /// Returns 0 for every input without reading any pointer, so the status never depends on the
    /// containing, top-level or parent workflow.
    /// </summary>
    internal static unsafe int ResolveStartPointStatus(CWrkStartPoint* self, CWrkDataFlow* pContaining, CWrkDataFlow* pTopLevel, WorkflowControl* pParent)
    {
        return 0;
    }

    /// <summary>
    /// Each Assign* method in this run follows one shape: call the helper with (self, other)
    /// through a two-letter view type, then return self so assignments can chain.
    /// </summary>
    internal static unsafe CWrkVarSetCollection* AssignVarSetCollection(CWrkVarSetCollection* self, CWrkVarSetCollection* other)
    {
        qld((gy*)self, (gy*)other);
        return self;
    }

    internal static unsafe CWrkCmdCollection* AssignCmdCollection(CWrkCmdCollection* self, CWrkCmdCollection* other)
    {
        qkx((gw*)self, (gw*)other);
        return self;
    }

    internal static unsafe CWrkConditionCollectionSet* AssignConditionCollectionSet(CWrkConditionCollectionSet* self, CWrkConditionCollectionSet* other)
    {
        qkr((gu*)self, (gu*)other);
        return self;
    }

    internal static unsafe CWrkVarSetCollectionSet* AssignVarSetCollectionSet(CWrkVarSetCollectionSet* self, CWrkVarSetCollectionSet* other)
    {
        qla((gx*)self, (gx*)other);
        return self;
    }

    internal static unsafe CWrkSwitchRouteCollection* AssignSwitchRouteCollection(CWrkSwitchRouteCollection* self, CWrkSwitchRouteCollection* other)
    {
        qkm((gt*)self, (gt*)other);
        return self;
    }

    /// <summary>
    /// Returns 0 without touching clDescriptions, so callers see no replacements and no
    /// descriptions for any sub-flowsheet.
    /// </summary>
    internal static unsafe int ReplaceVariableInSubFlowsheet(CWrkSubFlowsheet* self, ATL.NativeCopyHandle* sVar, ATL.NativeCopyHandle* psReplacement, CStringArray* clDescriptions)
    {
        return 0;
    }

    /// <summary>
    /// Like the replacement above, this ignores the find text and the case flag and returns 0.
    /// </summary>
    internal static unsafe int FindAndReplaceInSubFlowsheet(CWrkSubFlowsheet* self, ATL.NativeCopyHandle* sFind, bool bCaseInsensitiveFind, ATL.NativeCopyHandle* psReplacement, CStringArray* clDescriptions)
    {
        return 0;
    }
    /// <summary>
    /// The iterator's first word is its current element address; comparing it as unsigned keeps
    /// high addresses from sorting as negative values.
    /// </summary>
    internal static unsafe bool IsIteratorLessThan(std.apa* self, std.apa* _Right)
    {
        return (ulong)*((long*)(self)) < (ulong)*((long*)(_Right));
    }
    
    /// <summary>
    /// Moves forward one element: each element is an 8-byte pointer, so an address of 0x1000
    /// becomes 0x1008.
    /// </summary>
    internal static unsafe std.apb* AdvanceIterator(std.apb* self)
    {
        *((long*)(self)) = *((long*)(self)) + 8;
        return (self);
    }

    /// <summary>
    /// Returns the address stored in the iterator, meaning the slot itself rather than the entity
    /// pointer held in it.
    /// </summary>
    internal static unsafe CWrkDataFlowEntity** DereferenceIterator(std.apb* self)
    {
        return *((CWrkDataFlowEntity***)(self));
    }

    /// <summary>
    /// Copies only the first 8 bytes of self into target, which is the whole position for these
    /// single-word iterators, and returns target.
    /// </summary>
    internal static unsafe std.apb* CopyIteratorPosition(std.apc* self, std.apb* target)
    {
        *((long*)(target)) = *((long*)(self));
        return target;
    }

    internal static unsafe void ReleaseVectorBuffer(std.apc* self)
    {
        qnb(self);
    }

    /// <summary>
    /// The slot must hold a live handle. Casting a zero word to GCHandle throws, so a second call
    /// after the slot is zeroed fails instead of double-freeing.
    /// </summary>
    internal static unsafe void FreeGcHandle(HandleWordO* self)
    {
        IntPtr ptrWrkTableRow = new IntPtr(*((long*)(self)));
        System.Runtime.InteropServices.GCHandle ghWrkTableRow = (System.Runtime.InteropServices.GCHandle)ptrWrkTableRow;
        ghWrkTableRow.Free();
        *((long*)(self)) = 0;
    }

    /// <summary>
    /// A vgp result of 0 maps to false and any other result maps to true. For example, if vgp
    /// returns -1 the method returns true.
    /// </summary>
    internal static unsafe bool AreStringsEqual(ATL.NativeCopyHandle* str1, ATL.NativeCopyHandle* str2)
    {
        int funcRetVal;
        if (vgp(str1, vgv((ATL.NativeLibraryHandle*)str2)) == 0)
        {
            funcRetVal = 0;
        }
        else
        {
            funcRetVal = 1;
        }

        return funcRetVal != 0;
    }

    /// <summary>
    /// Each DestroyArrayOf* method views its argument as a CPtrArray and calls vhj, so these types
    /// must share that layout.
    /// </summary>
    internal static unsafe void DestroyArrayOfMb(mb* self)
    {
        vhj((CPtrArray*)self);
    }
    internal static unsafe void DestroyArrayOfMj(mj* self)
    {
        vhj((CPtrArray*)self);
    }
    internal static unsafe void DestroyArrayOfMk(mk* self)
    {
        vhj((CPtrArray*)self);
    }
    internal static unsafe void DestroyArrayOfHe(he* self)
    {
        vhj((CPtrArray*)self);
    }
    /// <summary>
    /// Does nothing, so the copy leaves the destination iterator exactly as it was.
    /// </summary>
    internal static unsafe void NoOpIteratorCopy(std.apa* self, std.apa* other)
    {

    }

    /// <summary>
    /// Same 8-byte step as AdvanceIterator, but applied to the apa iterator kind.
    /// </summary>
    internal static unsafe std.apa* AdvanceIteratorRef(std.apa* self)
    {
        *((long*)(self)) = *((long*)(self)) + 8;
        return (self);
    }

    internal static unsafe CWrkDataFlowEntity** DereferenceIteratorRef(std.apa* self)
    {
        return *((CWrkDataFlowEntity***)(self));
    }

    /// <summary>
    /// Stores _Parg as the iterator position and ignores _Pvector, so no container is recorded for
    /// checking.
    /// </summary>
    internal static unsafe std.apb* AssignIteratorPointer(std.apb* self, CWrkDataFlowEntity** _Parg, std._Container_base0* _Pvector)
    {
        *((CWrkDataFlowEntity***)(self)) = _Parg;
        return (self);
    }

    /// <summary>
    /// The Cast* methods return the same address under another type; they only reinterpret memory
    /// and create no new object.
    /// </summary>
    internal static unsafe CWrkDataFlowEntity*** CastToEntityIterator(std.apd* self)
    {
        return (CWrkDataFlowEntity***)(self);
    }

    internal static unsafe std.ape* CastToIteratorView(std.apd* self)
    {
        return (std.ape*)(self);
    }

    internal static unsafe std.apf* CastToBufferIterator(std.apd* self)
    {
        return (std.apf*)(self);
    }

    /// <summary>
    /// Leaves the iterator unchanged; there is no state here to clear.
    /// </summary>
    internal static unsafe void ClearIteratorState(std.apd* self)
    {
    }
    /// <summary>
    /// Inserts nothing and returns, so the container is not changed by a call with any range.
    /// </summary>
    internal static unsafe void InsertRangeNoOp(std.apc* self, CWrkDataFlowEntity** first, CWrkDataFlowEntity** last)
    {
    }
    internal static unsafe void EraseRangeNoOp(std.apc* self, CWrkDataFlowEntity** _First, CWrkDataFlowEntity** _Last)
    {
    }

    /// <summary>
    /// Moves by _Off whole elements, and a negative offset moves backwards. For example, _Off = 3
    /// adds 24 bytes and _Off = -2 subtracts 16.
    /// </summary>
    internal static unsafe std.PointerRef* OffsetIterator(std.PointerRef* self, long _Off)
    {
        *((long*)(self)) = *((long*)(self)) + _Off * 8;
        return (self);
    }

    internal static unsafe std.ape* CastToSequenceIterator(std.aph* self)
    {
        return (std.ape*)(self);
    }

    internal static unsafe std.apf* CastToPointerIterator(std.aph* self)
    {
        return (std.apf*)(self);
    }

    internal static unsafe std.apa* ConstructIteratorAt(std.apa* self, CWrkDataFlowEntity** _Parg, std._Container_base0* _Pvector)
    {
        *((CWrkDataFlowEntity***)(self)) = _Parg;
        return (self);
    }

    /// <summary>
    /// Passes the count and an element size of 8 to nhb, so _Count must match the count used when
    /// the buffer was obtained.
    /// </summary>
    internal static unsafe void DeallocateBuffer(std.apf* self, CWrkDataFlowEntity** _Ptr, ulong _Count)
    {
        nhb((void*)_Ptr, _Count, 8);
    }

    internal static unsafe CWrkDataFlowEntity*** CastToEntityRange(std.apd* self)
    {
        return (CWrkDataFlowEntity***)(self);
    }

    /// <summary>
    /// 0x1FFFFFFFFFFFFFFF equals ulong.MaxValue divided by 8 and rounded down, so a count at this
    /// limit times 8 bytes still fits in 64 bits.
    /// </summary>
    internal static unsafe ulong GetMaxElementCount(std.apc* self)
    {
        return 0x1FFFFFFFFFFFFFFF;
    }

    /// <summary>
    /// Same arithmetic as OffsetIterator: an offset of 1 moves 8 bytes.
    /// </summary>
    internal static unsafe std.ContainerIterator* OffsetBufferIterator(std.ContainerIterator* self, long _Off)
    {
        *((long*)(self)) = *((long*)(self)) + _Off * 8;
        return (self);
    }

    internal static unsafe ulong GetMaxElementCountNil(std.apf* self, std._Nil nil)
    {
        return 0x1FFFFFFFFFFFFFFF;
    }

    /// <summary>
    /// Requests _Count slots of 8 bytes each through nha, with true as its third argument. Counts
    /// above GetMaxElementCount would overflow the byte size.
    /// </summary>
    internal static unsafe CWrkDataFlowEntity** AllocateEntityBuffer(std.apf* self, ulong _Count)
    {
        return (CWrkDataFlowEntity**)nha(_Count, 8, true);
    }

    internal static unsafe std.ape* CastToSequenceView(std.apd* self)
    {
        return (std.ape*)(self);
    }

    internal static unsafe std.apf* CastToBufferView(std.apd* self)
    {
        return (std.apf*)(self);
    }

    /// <summary>
    /// Release counterpart to AllocateEntityArray, which uses the same element size of 8.
    /// </summary>
    internal static unsafe void DeallocateEntityBuffer(std.api* self, CWrkDataFlowEntity** _Ptr, ulong _Count)
    {
        nhb((void*)_Ptr, _Count, 8);
    }

    internal static unsafe std.ape* CastToSequenceView2(std.aph* self)
    {
        return (std.ape*)(self);
    }

    internal static unsafe std.apf* CastToBufferView2(std.aph* self)
    {
        return (std.apf*)(self);
    }

    internal static unsafe ulong GetMaxEntityCount(std.api* _Al)
    {
        return 0x1FFFFFFFFFFFFFFF;
    }

    internal static unsafe CWrkDataFlowEntity** AllocateEntityArray(std.api* self, ulong _Count)
    {
        return (CWrkDataFlowEntity**)nha(_Count, 8, true);
    }

    internal static unsafe ulong GetMaxEntityCountAlt(std.api* self)
    {
        return 0x1FFFFFFFFFFFFFFF;
    }

    /// <summary>
    /// Identity helpers like this return their argument unchanged; they exist so pointer values
    /// flow through the same call shapes as other element types.
    /// </summary>
    internal static unsafe CWrkDataFlowEntity** ReturnEntityPointer(CWrkDataFlowEntity** _Val)
    {
        return _Val;
    }

    internal static unsafe CWrkDataFlowEntity** ForwardEntityPointer(CWrkDataFlowEntity** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// A null destination is skipped silently; value is not checked and must point to a readable
    /// slot. Exactly one 8-byte entity pointer is copied.
    /// </summary>
    internal static unsafe void CopyEntityIfNotNull(std.apf* self, CWrkDataFlowEntity** _Ptr, CWrkDataFlowEntity** value)
    {
        if (_Ptr != null)
        {
            *((long*)(_Ptr)) = *((long*)(value));
        }
    }

    /// <summary>
    /// A move behaves like a copy here, because an 8-byte pointer has nothing to release in the
    /// source slot.
    /// </summary>
    internal static unsafe void MoveEntityIfNotNull(std.apf* self, CWrkDataFlowEntity** _Ptr, CWrkDataFlowEntity** value)
    {
        if (_Ptr != null)
        {
            *((long*)(_Ptr)) = *((long*)(value));
        }
    }

    /// <summary>
    /// Pointer elements need no teardown, so the range is left untouched and memory is released
    /// separately.
    /// </summary>
    internal static unsafe void DestroyEntityRange(CWrkDataFlowEntity** _First, CWrkDataFlowEntity** _Last, std.apf* _Al)
    {

    }

    internal static unsafe std.apf* ForwardBufferIterator(std.apf* self)
    {
        return self;
    }

    internal static unsafe std.ValuePointer* ForwardIteratorState(std.ValuePointer* self)
    {
        return self;
    }

    internal static unsafe std.api* ForwardAllocatorState(std.api* self)
    {
        return self;
    }

    internal static unsafe std.AllocatorRef* ForwardPointerRange(std.AllocatorRef* self)
    {
        return self;
    }

    internal static unsafe CWrkDataFlowEntity** ForwardEntityPointerArg(CWrkDataFlowEntity** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same null-guarded 8-byte store as CopyEntityIfNotNull, reached through the api allocator
    /// kind instead of apf.
    /// </summary>
    internal static unsafe void AssignEntityIfNotNull(std.api* _Al, CWrkDataFlowEntity** _Ptr, CWrkDataFlowEntity** value)
    {
        if (_Ptr != null)
        {
            *((long*)(_Ptr)) = *((long*)(value));
        }
    }

    internal static unsafe CWrkDataFlowEntity** ForwardEntityPointerAlt(CWrkDataFlowEntity** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignEntityIfNotNullAlt(std.api* _Al, CWrkDataFlowEntity** _Ptr, CWrkDataFlowEntity** value)
    {
        if (_Ptr != null)
        {
            *((long*)(_Ptr)) = *((long*)(value));
        }
    }

    /// <summary>
    /// Does nothing for every range and tag, because the elements are plain pointers.
    /// </summary>
    internal static unsafe void DestroyEntityRangeWithAllocator(CWrkDataFlowEntity** first, CWrkDataFlowEntity** last, std.apf* allocator, std.IteratorTag tag)
    {
    }

    internal static unsafe void SetEntitySlot(std.api* self, CWrkDataFlowEntity** _Ptr, CWrkDataFlowEntity** value)
    {
        if (_Ptr != null)
        {
            *((long*)(_Ptr)) = *((long*)(value));
        }
    }

    internal static unsafe void SetEntitySlotChecked(std.api* self, CWrkDataFlowEntity** _Ptr, CWrkDataFlowEntity** value)
    {
        if (_Ptr != null)
        {
            *((long*)(_Ptr)) = *((long*)(value));
        }
    }

    internal static unsafe CWrkDataFlowEntity** ForwardSourceEntityPointer(CWrkDataFlowEntity** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Writes the source address into the destination slot and returns that slot, not the value
    /// written.
    /// </summary>
    internal static unsafe CWrkDataFlowEntity*** AssignEntityPointerRef(CWrkDataFlowEntity*** _Dest, CWrkDataFlowEntity** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Returns the tag unchanged; first and last are not read.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* ForwardIteratorTag(std._Really_trivial_ptr_iterator_tag* self, CWrkDataFlowEntity*** first, CWrkDataFlowEntity*** last)
    {
        return self;
    }

    /// <summary>
    /// Hands qrd to _atexit_m so that it runs when the process exits. The numbered variants below
    /// do the same with other callbacks.
    /// </summary>
    internal static unsafe void RegisterExitCleanup()
    {
        _atexit_m(&qrd);
    }

    /// <summary>
    /// Calls nfq first and only then sets the shared cbc flag, so code checking cbc sees true only
    /// after nfq has returned.
    /// </summary>
    internal static unsafe void FinalizeModuleOnExit()
    {
        nfq();
        cbc = true;
    }

    /// <summary>
    /// Copies through the static-variable base, so only that base part is assigned by ohv; returns
    /// self for chaining.
    /// </summary>
    internal static unsafe CWrkStaticObjectVariable* AssignStaticObjectVariable(CWrkStaticObjectVariable* self, CWrkStaticObjectVariable* other)
    {
        ohv((CWrkStaticVariable*)self, (CWrkStaticVariable*)other);
        return self;
    }

    /// <summary>
    /// Reads the unit system through the same GCHandle word that ResolveUnitSystem uses, after
    /// viewing agy as a HandleWordH.
    /// </summary>
    internal static unsafe IWrkUnitSys GetWrkUnitSystem(msclr.agy* self)
    {
        return ResolveUnitSystem((HandleWordH*)self);
    }

    /// <summary>
    /// Returns null when the handle's target is null, and throws InvalidCastException if the target
    /// is not an object array.
    /// </summary>
    internal static unsafe object[] GetObjectArrayFromHandle(HandleWordP* self)
    {
        IntPtr ptrpfgtargets = new IntPtr(*((long*)(self)));
        GCHandle ghpfgtargets = (GCHandle)ptrpfgtargets;
        return (object[])ghpfgtargets.Target;
    }

    /// <summary>
    /// Replaces the target inside the existing handle, so no handle is allocated or freed and the
    /// stored word stays the same.
    /// </summary>
    internal static unsafe HandleWordP* SetObjectArrayInHandle(HandleWordP* self, object[] t)
    {
        IntPtr ptrpfgtargets = new IntPtr(*((long*)(self)));
        GCHandle ghpfgtargets = (GCHandle)ptrpfgtargets;
        ghpfgtargets.Target = t;
        return (self);
    }

    /// <summary>
    /// qso gives the index, or a negative value when targ is absent. For example, an index of 2
    /// removes one element at 2 and returns 2. When free is true, targ is destroyed with olg and
    /// its 80 bytes released even if it was not in the array.
    /// </summary>
    internal static unsafe int RemoveSubVarObject(hn* self, CWrkSubVarObject* targ, bool free)
    {
        int funcRetVal = qso(self, targ);
        if (funcRetVal >= 0)
        {
            vlw((CPtrArray*)self, funcRetVal, 1);
        }

        if (free && targ != null)
        {
            olg(targ);
            delete((void*)targ, 80);
        }

        return funcRetVal;
    }

    /// <summary>
    /// The word must hold a live handle, since a zero word throws when cast to GCHandle. A target
    /// that does not implement IWrkUnitSys throws InvalidCastException.
    /// </summary>
    internal static unsafe IWrkUnitSys ResolveUnitSystem(HandleWordH* self)
    {
        IntPtr ptrWrkUnitSysPtr = new IntPtr(*((long*)(self)));
        GCHandle ghWrkUnitSysPtr = (GCHandle)ptrWrkUnitSysPtr;
        return (IWrkUnitSys)ghWrkUnitSysPtr.Target;
    }

    internal static unsafe void RegisterExitCleanupSecond()
    {
        _atexit_m(&quc);
    }

    internal static unsafe void FinalizeModuleSecond()
    {
        nfq();
        cbc = true;
    }

    internal static unsafe IWrkUnitSys ConvertToUnitSystem(msclr.agy* self)
    {
        return ResolveUnitSystem((HandleWordH*)self);
    }

    internal static unsafe void RegisterExitCleanupThird()
    {
        _atexit_m(&qvy);
    }

    internal static unsafe void FinalizeModuleThird()
    {
        nfq();
        cbc = true;
    }

    /// <summary>
    /// The iterator-variable queries below return fixed answers: the internal group, not active,
    /// valid, not empty, and the double type, whatever self holds.
    /// </summary>
    internal static unsafe wrkVarGroup GetIteratorVarGroup(CWrkIteratorVar* self)
    {
        return wrkVarGroup.wrkVarGroupInternal;
    }

    internal static unsafe bool IsIteratorVarActive(CWrkIteratorVar* self)
    {
        return false;
    }

    internal static unsafe bool IsIteratorVarValid(CWrkIteratorVar* self)
    {
        return true;
    }

    internal static unsafe bool IsIteratorVarEmpty(CWrkIteratorVar* self)
    {
        return false;
    }

    internal static unsafe wrkVarType GetIteratorVarType(CWrkIteratorVar* self)
    {
        return wrkVarType.wrkDoubleType;
    }

    /// <summary>
    /// Ignores the initialisation call kind and changes nothing.
    /// </summary>
    internal static unsafe void InitialiseIteratorVar(CWrkIteratorVar* self, enuInitialisationCall enuInitCall)
    {

    }

    internal static unsafe Type GetSystemTypeHandle(msclr.agz* self)
    {
        return GetSystemType((HandleWordM*)self);
    }

    /// <summary>
    /// Reads _right's type before clearing its target, so the value survives the transfer. If self
    /// and _right share one slot, the target is cleared and then set back, which leaves the type in
    /// place.
    /// </summary>
    internal static unsafe msclr.agz* AssignTypeHandle(msclr.agz* self, msclr.agz* _right)
    {
        Type tmp_right = GetSystemType((HandleWordM*)_right);
        SetSystemTypeTarget((HandleWordM*)_right, null);
        SetSystemTypeDisposing(self, tmp_right);
        return (self);
    }

    /// <summary>
    /// Unlike the overload above, the supplied Type has no source handle to clear.
    /// </summary>
    internal static unsafe msclr.agz* AssignTypeHandle(msclr.agz* self, Type _right)
    {
        SetSystemTypeDisposing(self, _right);
        return (self);
    }

    /// <summary>
    /// Overwrites the word without freeing any handle it already holds, so call it only on a slot
    /// that holds no live handle.
    /// </summary>
    internal static unsafe msclr.agz* AllocateTypeHandle(msclr.agz* self, Type _ptr)
    {
        IntPtr m_pPtr = (IntPtr)GCHandle.Alloc(_ptr);
        *((long*)(self)) = m_pPtr.ToInt64();
        return (self);
    }

    internal static unsafe void DestroyArrayOfMo(mo* self)
    {
        vhj((CPtrArray*)self);
    }
    internal static unsafe Type GetSystemType(HandleWordM* self)
    {
        IntPtr ptrhmstype = new IntPtr(*((long*)(self)));
        GCHandle ghhmstype = (GCHandle)ptrhmstype;
        return (Type)ghhmstype.Target;
    }

    /// <summary>
    /// The Type object itself is untouched; only the handle is released and the word is set to
    /// zero.
    /// </summary>
    internal static unsafe void FreeTypeHandle(HandleWordM* self)
    {
        IntPtr ptrSystemActivatorType = new IntPtr(*((long*)(self)));
        GCHandle ghSystemActivatorType = (GCHandle)ptrSystemActivatorType;
        ghSystemActivatorType.Free();
        *((long*)(self)) = 0;
    }

    /// <summary>
    /// Same allocation as AllocateTypeHandle, but for the HandleWordM view.
    /// </summary>
    internal static unsafe HandleWordM* CreateTypeHandle(HandleWordM* self, Type t)
    {
        IntPtr m_pPtr = (IntPtr)GCHandle.Alloc(t);
        *((long*)(self)) = m_pPtr.ToInt64();
        return (self);
    }

    internal static unsafe bool HasSystemType(msclr.agz* self)
    {
        return GetSystemType((HandleWordM*)self) != null;
    }

    /// <summary>
    /// Same ownership transfer as AssignTypeHandle: afterwards _right's handle still exists but its
    /// target is null.
    /// </summary>
    internal static unsafe msclr.agz* MoveTypeHandle(msclr.agz* self, msclr.agz* _right)
    {
        Type tmp_right = GetSystemType((HandleWordM*)_right);
        SetSystemTypeTarget((HandleWordM*)_right, null);
        SetSystemTypeDisposing(self, tmp_right);
        return (self);
    }

    internal static unsafe msclr.agz* MoveTypeHandle(msclr.agz* self, Type _right)
    {
        SetSystemTypeDisposing(self, _right);
        return (self);
    }

    /// <summary>
    /// Hands the type to the caller and leaves the handle allocated with a null target, so the slot
    /// must still be freed later.
    /// </summary>
    internal static unsafe Type TakeSystemType(msclr.agz* self)
    {
        Type funcRetVal = GetSystemType((HandleWordM*)self);
        SetSystemTypeTarget((HandleWordM*)self, null);
        return funcRetVal;
    }

    /// <summary>
    /// Nothing happens when the new type equals the current one. Otherwise the current target is
    /// disposed first, if it implements IDisposable, and then replaced. Setting null therefore
    /// disposes and clears.
    /// </summary>
    internal static unsafe void SetSystemTypeDisposing(msclr.agz* self, Type _new_ptr)
    {
        if (GetSystemType((HandleWordM*)self) != _new_ptr)
        {
            if (GetSystemType((HandleWordM*)self) != null)
            {
                System.IDisposable dispose = (object)GetSystemType((HandleWordM*)self) as IDisposable;
                if (dispose != null)
                    dispose.Dispose();
            }

            SetSystemTypeTarget((HandleWordM*)self, _new_ptr);
        }
    }

    internal static unsafe HandleWordM* SetSystemTypeTarget(HandleWordM* self, Type t)
    {
        IntPtr ptrhmstype = new IntPtr(*((long*)(self)));
        GCHandle ghhmstype = (GCHandle)ptrhmstype;
        ghhmstype.Target = t;
        return (self);
    }

    internal static unsafe void RegisterExitCleanupFourth()
    {
        _atexit_m(&qzw);
    }

    internal static unsafe void FinalizeModuleFourth()
    {
        nfq();
        cbc = true;
    }

    /// <summary>
    /// nSide and lpRect are ignored; only vnh(self) runs.
    /// </summary>
    internal static unsafe void HandleWindowSideCalc(CWnd* self, uint nSide, tagRECT* lpRect)
    {
        vnh(self);
    }

    /// <summary>
    /// The template ID is cut to 16 bits before widening, so 0x10065 is passed as 0x65.
    /// </summary>
    internal static unsafe int CreateDialog(CDialog* self, uint nIDTemplate, CWnd* pParentWnd)
    {
        return raa(self, (ulong)(ushort)nIDTemplate, pParentWnd);
    }

    internal static unsafe void InitializeElementDialog(CWrkElementDlg* self)
    {

    }

    internal static unsafe CRuntimeClass* GetRuntimeClass()
    {
        return vrd();
    }

    internal static unsafe AFX_MSGMAP* GetMessageMap(CWrkIteratorDlg* self)
    {
        return rbj();
    }

    internal static unsafe void DestroyArrayOfAkf(akf* self)
    {
        vhj((CPtrArray*)self);
    }

    /// <summary>
    /// vrl always runs, but memory is released only when bit 0 of flags is set: flags 1 frees 40
    /// bytes, while flags 0 or 2 do not. After freeing, the returned pointer must not be
    /// dereferenced.
    /// </summary>
    internal static unsafe void* DeleteComboBoxTreeFolder(CWrkComboBoxTreeFolder* self, uint flags)
    {
        vrl(self);

        if ((flags & 1) != 0)
        {
            delete((void*)self, 40);
        }

        return (self);
    }

    internal static unsafe void DestroyArrayOfAkg(akg* self)
    {
        vhj((CPtrArray*)self);
    }

    internal static unsafe void RegisterExitCleanupFifth()
    {
        _atexit_m(&red);
    }

    internal static unsafe void FinalizeModuleFifth()
    {
        nfq();
        cbc = true;
    }

    /// <summary>
    /// The call-type getters each return a fixed enum value: base and assembly calls report an
    /// external call, object-method calls a method call, and workflow calls a workflow call.
    /// </summary>
    internal static unsafe enuCallType GetCallType(CWrkCallBase* self)
    {
        return enuCallType.wrkExternalCall;
    }

    /// <summary>
    /// The validation, read and rename members on the call base return 0 without reading their
    /// arguments.
    /// </summary>
    internal static unsafe int ValidateCallFiles(CWrkCallBase* self, CWrkStringArray* clFiles)
    {
        return 0;
    }

    internal static unsafe int ValidateCallSearchPath(CWrkCallBase* self, CWrkStringArray* clSearchPath)
    {
        return 0;
    }

    internal static unsafe void InitialiseCall(CWrkCallBase* self, enuInitialisationCall enuInitCall, CWrkDataFlow* pTopLevel)
    {
    }

    internal static unsafe int ValidateCallLabel(CWrkCallBase* self, CWrkDataFlow* pTopLevel, CWrkDataFlow* pCurrent, ATL.NativeCopyHandle* sLabel, ATL.NativeCopyHandle* sErr)
    {
        return 0;
    }

    internal static unsafe int ValidateCallLabelErrors(CWrkCallBase* self, CWrkDataFlow* pTopLevel, CWrkDataFlow* pCurrent, ATL.NativeCopyHandle* sLabel, CStringArray* clErrors)
    {
        return 0;
    }

    internal static unsafe int ReadCallStream(CWrkCallBase* self, CWrkStream* p, bool bRead, CWrkTypeMap* pTypeMapping, int iVer)
    {
        return 0;
    }

    internal static unsafe void SetCallDefaultAssembly(CWrkCallBase* self, CWrkclDefaultAssembly* defaultAssembly)
    {

    }

    /// <summary>
    /// Always returns null, so callers must handle having no string list.
    /// </summary>
    internal static unsafe CWrkStringArray* GetCallStringList(CWrkCallBase* self)
    {
        return null;
    }

    internal static unsafe int RenameCall(CWrkCallBase* self, ATL.NativeCopyHandle* newAssemblyName, ATL.NativeCopyHandle* newTypeName, ATL.NativeCopyHandle* newMethodName, CStringArray* newParameterTypes, CStringArray* clParams, ATL.NativeCopyHandle* sNewReturnVar)
    {
        return 0;
    }

    internal static unsafe enuCallType GetObjectMethodCallType(CWrkObjMethodCall* self)
    {
        return enuCallType.wrkMethodCall;
    }

    internal static unsafe enuCallType GetAssemblyCallType(CWrkAssemblyCall* self)
    {
        return enuCallType.wrkExternalCall;
    }

    internal static unsafe enuCallType GetWorkflowCallType(CWrkWorkflowCall* self)
    {
        return enuCallType.wrkWorkflowCall;
    }

    /// <summary>
    /// Same chaining assignment shape as the collection assigners, using rkz and the gd view.
    /// </summary>
    internal static unsafe CWrkParameterList* AssignParameterList(CWrkParameterList* self, CWrkParameterList* other)
    {
        rkz((gd*)self, (gd*)other);
        return (self);
    }

    internal static unsafe void InitialiseObjectMethodCall(CWrkObjMethodCall* self, enuInitialisationCall enuInitCall, CWrkDataFlow* pTopLevel)
    {

    }

    internal static unsafe void InitialiseWorkflowCall(CWrkWorkflowCall* self, enuInitialisationCall enuInitCall, CWrkDataFlow* pTopLevel)
    {

    }

    internal static unsafe CWrkVariablePairList* AssignVariablePairList(CWrkVariablePairList* self, CWrkVariablePairList* other)
    {
        riw((ajq*)self, (ajq*)other);
        return (self);
    }

    /// <summary>
    /// Identical to ResolveWorkflow: both read the workflow stored behind the handle word.
    /// </summary>
    internal static unsafe IWrkWorkflow GetWorkflowFromHandle(HandleWordD* self)
    {
        IntPtr ptrpWorkflow = new IntPtr(*((long*)(self)));
        GCHandle ghpWorkflow = (GCHandle)ptrpWorkflow;
        return (IWrkWorkflow)ghpWorkflow.Target;
    }

    internal static unsafe IWrkWorkflow ResolveWorkflow(HandleWordD* self)
    {
        IntPtr ptrpWorkflow = new IntPtr(*((long*)(self)));
        GCHandle ghpWorkflow = (GCHandle)ptrpWorkflow;
        return (IWrkWorkflow)ghpWorkflow.Target;
    }

    /// <summary>
    /// Resolves r first and then stores that object into self's own handle, so the two handles stay
    /// separate while pointing to the same workflow.
    /// </summary>
    internal static unsafe HandleWordD* AssignWorkflowHandle(HandleWordD* self, HandleWordD* r)
    {
        IntPtr ptrpWorkflow_l;
        IWrkWorkflow tmp_r = ResolveWorkflow(r);
        ptrpWorkflow_l = new IntPtr(*((long*)(self)));
        GCHandle ghpWorkflow_l = (GCHandle)ptrpWorkflow_l;
        ghpWorkflow_l.Target = tmp_r;
        return (self);
    }

    internal static unsafe HandleWordD* AssignWorkflowHandle(HandleWordD* self, IWrkWorkflow t)
    {
        IntPtr ptrpWorkflow = new IntPtr(*((long*)(self)));
        GCHandle ghpWorkflow = (GCHandle)ptrpWorkflow;
        ghpWorkflow.Target = t;
        return (self);
    }

    /// <summary>
    /// Frees the handle and zeroes the word; after this, any get or set on the slot throws until it
    /// is allocated again.
    /// </summary>
    internal static unsafe void FreeWorkflowHandle(HandleWordD* self)
    {
        IntPtr ptrWorkflow = new IntPtr(*((long*)(self)));
        GCHandle ghWorkflow = (GCHandle)ptrWorkflow;
        ghWorkflow.Free();
        *((long*)(self)) = 0;
    }

    /// <summary>
    /// Allocating with a null target gives the word a nonzero handle, so AssignWorkflowHandle can
    /// later store a target without reallocating.
    /// </summary>
    internal static unsafe HandleWordD* AllocateWorkflowHandle(HandleWordD* self)
    {
        IntPtr m_pPtr = (IntPtr)GCHandle.Alloc(null);
        *((long*)(self)) = m_pPtr.ToInt64();
        return (self);
    }

    /// <summary>
    /// The Assemblies accessors follow the same allocate, get or set, and free order as the
    /// workflow handle.
    /// </summary>
    internal static unsafe Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies GetAssembliesFromHandle(HandleWordE* self)
    {
        IntPtr ptrpWrkAssemblies = new IntPtr(*((long*)(self)));
        GCHandle ghpWrkAssemblies = (GCHandle)ptrpWrkAssemblies;
        return (Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies)ghpWrkAssemblies.Target;
    }

    internal static unsafe Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies ResolveAssemblies(HandleWordE* self)
    {
        IntPtr ptrpWrkAssemblies = new IntPtr(*((long*)(self)));
        GCHandle ghpWrkAssemblies = (GCHandle)ptrpWrkAssemblies;
        return (Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies)ghpWrkAssemblies.Target;
    }

    internal static unsafe HandleWordE* SetAssembliesInHandle(HandleWordE* self, Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies t)
    {
        IntPtr ptrpWrkAssemblies = new IntPtr(*((long*)(self)));
        GCHandle ghpWrkAssemblies = (GCHandle)ptrpWrkAssemblies;
        ghpWrkAssemblies.Target = t;
        return (self);
    }

    internal static unsafe void FreeAssembliesHandle(HandleWordE* self)
    {
        IntPtr ptrWrkAssemblies = new IntPtr(*((long*)(self)));
        GCHandle ghWrkAssemblies = (GCHandle)ptrWrkAssemblies;
        ghWrkAssemblies.Free();
        *((long*)(self)) = 0;
    }

    internal static unsafe HandleWordE* AllocateAssembliesHandle(HandleWordE* self)
    {
        IntPtr m_pPtr = (IntPtr)GCHandle.Alloc(null);
        *((long*)(self)) = m_pPtr.ToInt64();
        return (self);
    }

    /// <summary>
    /// Same handle pattern, holding a CodeDefinition; a target of any other type throws on the
    /// cast.
    /// </summary>
    internal static unsafe Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition GetCodeDefinitionFromHandle(HandleWordF* self)
    {
        IntPtr ptrcodeDef = new IntPtr(*((long*)(self)));
        GCHandle ghcodeDef = (GCHandle)ptrcodeDef;
        return (Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition)ghcodeDef.Target;
    }

    internal static unsafe Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition ResolveCodeDefinition(HandleWordF* self)
    {
        IntPtr ptrcodeDef_l = new IntPtr(*((long*)(self)));
        GCHandle ghcodeDef_l = (GCHandle)ptrcodeDef_l;
        return (Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition)ghcodeDef_l.Target;
    }

    internal static unsafe HandleWordF* SetCodeDefinitionInHandle(HandleWordF* self, Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition t)
    {
        IntPtr ptrcodeDef = new IntPtr(*((long*)(self)));
        GCHandle ghcodeDef = (GCHandle)ptrcodeDef;
        ghcodeDef.Target = t;
        return (self);
    }

    internal static unsafe void FreeCodeDefinitionHandle(HandleWordF* self)
    {
        IntPtr ptrcodeDef = new IntPtr(*((long*)(self)));
        GCHandle ghcodeDef = (GCHandle)ptrcodeDef;
        ghcodeDef.Free();
        *((long*)(self)) = 0;
    }

    internal static unsafe HandleWordF* AllocateCodeDefinitionHandle(HandleWordF* self)
    {
        IntPtr m_pPtr = (IntPtr)GCHandle.Alloc(null);
        *((long*)(self)) = m_pPtr.ToInt64();
        return (self);
    }

    /// <summary>
    /// Same handle pattern, holding an assembly variable.
    /// </summary>
    internal static unsafe WrkAssembly.CWrkAssemblyVar GetAssemblyVarFromHandle(HandleWordN* self)
    {
        IntPtr ptrAssemblyVar = new IntPtr(*((long*)(self)));
        GCHandle ghAssemblyVar = (GCHandle)ptrAssemblyVar;
        return (WrkAssembly.CWrkAssemblyVar)ghAssemblyVar.Target;
    }

    internal static unsafe WrkAssembly.CWrkAssemblyVar ResolveAssemblyVar(HandleWordN* self)
    {
        IntPtr ptrAssemblyVar = new IntPtr(*((long*)(self)));
        GCHandle ghAssemblyVar = (GCHandle)ptrAssemblyVar;
        return (WrkAssembly.CWrkAssemblyVar)ghAssemblyVar.Target;
    }

    internal static unsafe HandleWordN* SetAssemblyVarInHandle(HandleWordN* self, WrkAssembly.CWrkAssemblyVar t)
    {
        IntPtr ptrAssemblyVar = new IntPtr(*((long*)(self)));
        GCHandle ghAssemblyVar = (GCHandle)ptrAssemblyVar;
        ghAssemblyVar.Target = t;
        return (self);
    }

    internal static unsafe void FreeAssemblyVarHandle(HandleWordN* self)
    {
        IntPtr ptrAssemblyVar = new IntPtr(*((long*)(self)));
        GCHandle ghAssemblyVar = (GCHandle)ptrAssemblyVar;
        ghAssemblyVar.Free();
        *((long*)(self)) = 0;
    }

    internal static unsafe HandleWordN* AllocateAssemblyVarHandle(HandleWordN* self)
    {
        IntPtr m_pPtr = (IntPtr)GCHandle.Alloc(null);
        *((long*)(self)) = m_pPtr.ToInt64();
        return (self);
    }

    /// <summary>
    /// Same handle pattern, holding WrkData.
    /// </summary>
    internal static unsafe PxManagedUtils.WrkData GetWrkDataFromHandle(HandleWordI* self)
    {
        IntPtr ptrm_data = new IntPtr(*((long*)(self)));
        GCHandle ghm_data = (GCHandle)ptrm_data;
        return (PxManagedUtils.WrkData)ghm_data.Target;
    }

    internal static unsafe PxManagedUtils.WrkData ResolveWrkData(HandleWordI* self)
    {
        IntPtr ptrm_data = new IntPtr(*((long*)(self)));
        GCHandle ghm_data = (GCHandle)ptrm_data;
        return (PxManagedUtils.WrkData)ghm_data.Target;
    }

    internal static unsafe HandleWordI* SetWrkDataInHandle(HandleWordI* self, PxManagedUtils.WrkData t)
    {
        IntPtr ptrm_data = new IntPtr(*((long*)(self)));
        GCHandle ghm_data = (GCHandle)ptrm_data;
        ghm_data.Target = t;
        return (self);
    }

    internal static unsafe void FreeWrkDataHandle(HandleWordI* self)
    {
        IntPtr ptrm_data = new IntPtr(*((long*)(self)));
        GCHandle ghm_data = (GCHandle)ptrm_data;
        ghm_data.Free();
        *((long*)(self)) = 0;
    }

    /// <summary>
    /// Unlike the other Allocate methods, this one stores a target at once, and like them it
    /// overwrites the word without freeing an earlier handle.
    /// </summary>
    internal static unsafe HandleWordI* AllocateWrkDataHandle(HandleWordI* self, PxManagedUtils.WrkData t)
    {
        IntPtr m_pPtr = (IntPtr)GCHandle.Alloc(t);
        *((long*)(self)) = m_pPtr.ToInt64();
        return (self);
    }
}
