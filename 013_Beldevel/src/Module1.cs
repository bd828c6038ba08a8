/*
 * Bridges native records and managed objects through static helpers that mostly follow a few
 * patterns. Many helpers recast a typed pointer and forward it to a shared routine, such as jmm
 * for disposal or ghk for closing. Others report a fixed size, CursorKind or ColumnKind for a
 * native descriptor. The GCHandle helpers store a handle's IntPtr as a 64-bit value in a slot's
 * first eight bytes, so native memory can refer to a managed object. Such a slot goes through
 * Alloc, then Set and Get, then Free, in that order.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Sends one specific negative result code to jmh first, then passes every result, that one
    /// included, on to jmi. Whatever jmi does with that code therefore happens only if jmh returns
    /// normally.
    /// </summary>
    internal static void ThrowIfFailed(int result)
    {
        if (result == ((-2147024882)))
        {
            jmh();
        }
        jmi(result);
    }

    internal static int GetNullHandle()
    {
        return (0);
    }

    internal static void ReleaseNativeBuffer(NativeBuffer* buffer)
    {
    }

    internal static void ReleasePointer(void* pointer)
    {

        jmq(pointer);
    }

    internal static void RegisterCallback()
    {

        // Hands jlh the address of fxj rather than its value, so jlh works on that storage
        // directly.
        jlh(&fxj);
    }

    internal static void ReleaseRecord(NativeRecord* record)
    {
    }

    internal static void ReleaseNestedRecord(dl.NativeNestedRecord* record)
    {
    }

    internal static void CopyPointer(void* source, void* target)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSessionOpen(NativeSession* session)
    {
        return (false);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSessionClosed(NativeSession* session)
    {
        return (false);
    }

    internal static int OpenSession(NativeSession* session, NativeBlock* name, AqRecord* record, [MarshalAs(UnmanagedType.U1)] bool flag)
    {
        return (0);
    }

    internal static void CloseCursor(NativeCursor* cursor)
    {

        // The cast only changes the pointer type, so the cursor's address reaches ghk, the same
        // routine used by CloseControl and CloseYx.
        ghk(((NativeControl*)(cursor)));
    }

    internal static int GetDataSourceTimeout(NativeDataSource* source)
    {
        return (5000);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDataSourceReady(NativeDataSource* source)
    {
        return true;
    }

    internal static CursorKind GetDataSourceKind(NativeDataSource* source)
    {
        return (CursorKind.Table);
    }

    internal static ColumnKind GetDataSourceColumnKind(NativeDataSource* source)
    {
        return (ColumnKind.Source);
    }

    internal static int ReadDataSourceValue(NativeDataSource* source, NativeBlock* key, NativeBlock* value, BjArg* arg)
    {
        return (0);
    }

    internal static int WriteDataSourceValue(NativeDataSource* source, NativeBlock* key, [MarshalAs(UnmanagedType.U1)] bool flag, NativeBlock* value, BjArg* arg)
    {
        return (0);
    }

    internal static void ResetDataSource(NativeDataSource* source)
    {

        // ResetAltSource follows the same path, reinterpreting its source as nc* and calling fzu.
        fzu(((nc*)(source)));
    }

    internal static int GetAltSourceStatus(NativeDataSourceAlt* source)
    {
        return (0);
    }

    internal static CursorKind GetAltSourceKind(NativeDataSourceAlt* source)
    {
        return (CursorKind.Table);
    }

    internal static ColumnKind GetAltSourceColumnKind(NativeDataSourceAlt* source)
    {
        return (ColumnKind.AltSource);
    }

    internal static int GetAltSourcePosition(NativeDataSourceAlt* source)
    {
        return ((-1));
    }

    internal static int ReadAltSourceValue(NativeDataSourceAlt* source, NativeBlock* key, NativeBlock* value, BjArg* arg)
    {
        return (0);
    }

    internal static int WriteAltSourceValue(NativeDataSourceAlt* source, NativeBlock* key, [MarshalAs(UnmanagedType.U1)] bool flag, NativeBlock* value, BjArg* arg)
    {
        return (0);
    }

    internal static void ResetAltSource(NativeDataSourceAlt* source)
    {

        fzu(((nc*)(source)));
    }

    internal static ColumnKind GetAltSourceIndexKind(ni* source)
    {
        return (ColumnKind.AltIndex);
    }

    internal static int GetNumericFieldSize(NativeNumericField* field)
    {
        return (2);
    }

    internal static CursorKind GetNumericFieldKind(NativeNumericField* field)
    {
        return (CursorKind.Scalar);
    }

    internal static ColumnKind GetNumericFieldType(NativeNumericField* field)
    {
        return (ColumnKind.Numeric);
    }

    internal static int GetNumericFieldAltSize(NativeNumericFieldAlt* field)
    {
        return (2);
    }

    internal static CursorKind GetNumericFieldAltKind(NativeNumericFieldAlt* field)
    {
        return (CursorKind.Pair);
    }

    internal static ColumnKind GetNumericFieldAltType(NativeNumericFieldAlt* field)
    {
        return (ColumnKind.NumericPair);
    }

    internal static int GetCountFieldSize(NativeCountField* field)
    {
        return (1);
    }

    internal static CursorKind GetCountFieldKind(NativeCountField* field)
    {
        return (CursorKind.Counter);
    }

    internal static ColumnKind GetCountFieldType(NativeCountField* field)
    {
        return (ColumnKind.Count);
    }

    internal static int GetCountFieldAltSize(NativeCountFieldAlt* field)
    {
        return (1);
    }

    internal static CursorKind GetCountFieldAltKind(NativeCountFieldAlt* field)
    {
        return (CursorKind.Counter);
    }

    internal static ColumnKind GetCountFieldAltType(NativeCountFieldAlt* field)
    {
        return (ColumnKind.CountPair);
    }

    internal static int GetLabelWidth(NativeLabel* label)
    {
        return (100);
    }

    internal static CursorKind GetLabelKind(NativeLabel* label)
    {
        return (CursorKind.Scalar);
    }

    internal static ColumnKind GetLabelType(NativeLabel* label)
    {
        return (ColumnKind.Label);
    }

    internal static int GetLabelAltWidth(NativeLabelAlt* label)
    {
        return (100);
    }

    internal static CursorKind GetLabelAltKind(NativeLabelAlt* label)
    {
        return (CursorKind.LongText);
    }

    internal static ColumnKind GetLabelAltType(NativeLabelAlt* label)
    {
        return (ColumnKind.LongLabel);
    }

    /// <summary>
    /// Returns null when joo yields no memory. Otherwise it returns what gcu produced from the new
    /// block, retyped as NativeSession*. Ownership of the 16 bytes passes to the caller only on
    /// success.
    /// </summary>
    internal static NativeSession* AllocateHandleRef(NativeHandleRef* source)
    {

        // The 16 requested here must match the 16 given to jmp in the finally block, which
        // releases the same block.
        NativeHandleRef* memory = ((NativeHandleRef*)(joo(((ulong)(16)))));
        // Stays 0 only if gcu throws. The finally block then releases the block, so a failed
        // construction does not leak it.
        byte constructed = ((byte)(0));
        try
        {
            if (memory != null)
            {
                // The caller receives gcu's return value, not memory itself.
                NativeHandleRef* created = gcu(memory);
                constructed = ((byte)(1));
                return (((NativeSession*)(created)));

            }
            else
            {
                // Set on the null path as well, so the finally block never passes a null block to
                // jmp.
                constructed = ((byte)(1));
                NativeHandleRef* empty = ((NativeHandleRef*)(0));
                return (((NativeSession*)(empty)));

            }

        }
        finally
        {
            // Reached with 0 only when an exception left gcu before the flag was set, because both
            // return paths set it first.
            if (constructed == 0)
            {
                jmp(((void*)(memory)), ((ulong)(16)));
            }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHandleRefValid(NativeHandleRef* handleRef)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBoolFlagSet(NativeBool* flag)
    {
        return true;
    }

    [System.Security.SecuritySafeCritical()]
    internal static ObjectHolder GetManagedObject(NativeGcHandleRef* slot)
    {
        // The slot's first eight bytes hold the IntPtr that AllocGcHandle stored. Reading a slot
        // that FreeGcHandle has zeroed makes GCHandle.FromIntPtr throw InvalidOperationException.
        long handle = ((long)(*((long*)(slot))));
        // Yields null if the handle was allocated but never set. Throws InvalidCastException if
        // the target is not an ObjectHolder.
        return (((ObjectHolder)(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static NativeGcHandleRef* SetManagedObject(NativeGcHandleRef* slot, ObjectHolder value)
    {

        // Retargets the handle already in the slot rather than allocating a new one. The slot's
        // stored value stays the same, and any other holder of that IntPtr sees the new object.
        // The slot must already have been filled by AllocGcHandle.
        long handle = ((long)(*((long*)(slot))));
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(handle));
        gcHandle.Target = ((global::System.Object)(value));
        // Returns the slot unchanged so calls can be chained.
        return slot;

    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static void FreeGcHandle(NativeGcHandleRef* slot)
    {

        // Frees the handle first so the target can be collected, then zeroes the slot. A second
        // free on the zeroed slot makes FromIntPtr throw instead of freeing twice.
        long handle = ((long)(*((long*)(slot))));
        GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        *((long*)(slot)) = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical()]
    internal static NativeGcHandleRef* AllocGcHandle(NativeGcHandleRef* slot)
    {
        // Allocates a normal handle whose target is null, so the slot is usable by
        // SetManagedObject straight away. The handle keeps any later target alive until
        // FreeGcHandle runs. Whatever the slot held before is overwritten, so pair each call with
        // one FreeGcHandle.
        global::System.IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(((global::System.Object)(null))));
        *((long*)(slot)) = ((long)(handle.ToPointer()));
        return slot;

    }

    internal static void ResetControlState(qf* control)
    {

        ghu(((NativeRefCell*)(control)));
    }

    internal static void CloseControl(NativeControl* control)
    {

        ghk(control);
    }

    internal static void DisposeNativeRecord(pc* record)
    {

        // This helper and the other Dispose helpers that call jmm differ only in the declared
        // pointer type. Each passes the same address to jmm as a ResourceBase*.
        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeRecordRc(rc* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeRecordRd(rd* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeRecordRf(rf* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeRecordRh(rh* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeRecordRi(ri* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeRecordRk(rk* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativePs(ps* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativePu(pu* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeRp(rp* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeQg(qg* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeQj(qj* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeRt(rt* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeNativeRu(ru* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    [System.Security.SecuritySafeCritical()]
    internal static global::PxManagedUtils.Units.IWrkUnitSys GetUnitSystem(NativeUnitHandle* slot)
    {
        // Same slot reading as GetManagedObject, with the target cast to IWrkUnitSys. The cast
        // throws if the target has another type.
        long handle = ((long)(*((long*)(slot))));
        return (((global::PxManagedUtils.Units.IWrkUnitSys)(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static void FreeUnitSystemHandle(NativeUnitHandle* slot)
    {

        long handle = ((long)(*((long*)(slot))));
        GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        *((long*)(slot)) = 0L;
    }

    /// <summary>
    /// Copies only the first eight bytes of control into target, a plain value copy that calls no
    /// other routine. CopyRefCellTo, CopyBlobTo, CopyControlToRow and CopyRefCellToRect do the same
    /// for other pointer types.
    /// </summary>
    internal static NativeCopyTarget* CopyControlTo(NativeControl* control, NativeCopyTarget* target)
    {
        *((long*)(target)) = ((long)(*((long*)(control))));

        return target;

    }

    /// <summary>
    /// Replaces the unit system held in the slot and disposes the old one first if it implements
    /// IDisposable. For example, if the slot holds A and B is passed, A is disposed and the slot
    /// then holds B. If A is passed again, nothing happens, so the object being stored is never
    /// disposed. An empty slot skips disposal and simply takes the new value.
    /// </summary>
    internal static void SetUnitSlot(NativeUnitSlot* slot, global::PxManagedUtils.Units.IWrkUnitSys unitSystem)
    {

        // The slot is read as a NativeUnitHandle. It must already hold an allocated handle, or
        // FromIntPtr throws.
        global::PxManagedUtils.Units.IWrkUnitSys current = GetUnitSystem(((NativeUnitHandle*)(slot)));
        global::PxManagedUtils.Units.IWrkUnitSys replacement = unitSystem;
        // Both sides are cast to object, so this is a reference comparison and any overloaded
        // equality on the unit type is not used.
        if (((global::System.Object)(current)) != (global::System.Object)(replacement))
        {
            global::PxManagedUtils.Units.IWrkUnitSys existing = GetUnitSystem(((NativeUnitHandle*)(slot)));
            if ((global::System.Object)(existing) != null)
            {
                global::System.IDisposable disposable = (((global::System.Object)(GetUnitSystem(((NativeUnitHandle*)(slot))))) as global::System.IDisposable);
                if (disposable != null)
                {
                    disposable.Dispose();

                }
            }
            // Retargets the existing handle instead of allocating one, so the slot's stored value
            // does not change.
            SetUnitSystem(((NativeUnitHandle*)(slot)), unitSystem);

        }

    }

    internal static void ResetRefCell(NativeRefCell* cell)
    {

        ghu(cell);
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static NativeUnitHandle* SetUnitSystem(NativeUnitHandle* slot, global::PxManagedUtils.Units.IWrkUnitSys value)
    {

        long handle = ((long)(*((long*)(slot))));
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(handle));
        gcHandle.Target = ((global::System.Object)(value));
        return slot;

    }

    internal static lr* CopyRefCellTo(NativeRefCell* cell, lr* target)
    {
        *((long*)(target)) = ((long)(*((long*)(cell))));

        return target;

    }

    internal static void ResetStateMachine(it* machine)
    {

        jqt();
    }

    internal static XdKind GetMjKind(mj* item)
    {
        return (XdKind.Standard);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsMjEnabled(mj* item)
    {
        return true;
    }

    internal static XdMode GetMkState(mk* item)
    {
        return (XdMode.ReadWrite);
    }

    internal static int ProcessMoEntry(mo* entry, NativeBlock* first, NativeBlock* second, NativeBlock* third, lb* context)
    {
        return (1);
    }

    internal static XdMode GetUaState(ua* item)
    {
        return (XdMode.Read);
    }

    internal static void ResetUa(ua* item)
    {

        gno(((uk*)(item)));
    }

    internal static XdMode GetUcState(uc* item)
    {
        return (XdMode.Write);
    }

    internal static void ResetUc(uc* item)
    {

        gnc(((ui*)(item)));
    }

    internal static void SetLiSession(NativeWorkflow* workflow, AqRecord* record, [MarshalAs(UnmanagedType.U1)] bool enabled)
    {

        // A null record makes this a no-op. Otherwise the flag reaches jrk as 1 or 0, together
        // with jri's result for the record.
        if (record != null)
        {
            jrk(jri(record), (int)(enabled ? 1 : 0));
        }

    }

    internal static void ClearLiSession(NativeWorkflow* workflow, AqRecord* record)
    {
        // As in SetLiSession, a null record is skipped. jri's result is reinterpreted as ms*
        // before gwb receives it with true.
        if (record != null)
        {
            gwb(((ms*)(jri(record))), true);
        }
    }

    [System.Security.SecuritySafeCritical()]
    internal static object[] GetArrayHandle(NativeArrayHandle* slot)
    {
        // Same slot pattern as GetManagedObject. The target must be an object[] or the cast
        // throws. GetArrayHandleValues reads the slot the same way.
        long handle = ((long)(*((long*)(slot))));
        return (((object[])(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static void FreeArrayHandle(NativeArrayHandle* slot)
    {

        // Frees and zeroes the array slot. It follows the same rules as FreeGcHandle.
        long handle = ((long)(*((long*)(slot))));
        GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        *((long*)(slot)) = 0L;
    }

    internal static void SetUiValue(ui* item, int value)
    {

        gpt(item, value);
    }

    internal static XdMode GetUiState(ui* item)
    {
        return (XdMode.None);
    }

    internal static void SetUkValue(uk* item, int value)
    {

        gpv(item, value);
    }

    internal static XdMode GetUkState(uk* item)
    {
        return (XdMode.None);
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static WorkflowListHandleSlot* SetWorkflowList(WorkflowListHandleSlot* slot, global::WrkWorkflowList value)
    {

        // Retargets the workflow-list handle in place. AllocWorkflowListHandle must have filled
        // the slot first.
        long handle = ((long)(*((long*)(slot))));
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(handle));
        gcHandle.Target = ((global::System.Object)(value));
        return slot;

    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static void FreeWorkflowListHandle(WorkflowListHandleSlot* slot)
    {

        // Frees the handle and zeroes the slot, so a later Get or Set on it throws in FromIntPtr.
        long handle = ((long)(*((long*)(slot))));
        GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        *((long*)(slot)) = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical()]
    internal static WorkflowListHandleSlot* AllocWorkflowListHandle(WorkflowListHandleSlot* slot)
    {
        // Stores a fresh handle to null in the slot, in the same way as AllocGcHandle. Pair it
        // with FreeWorkflowListHandle.
        global::System.IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(((global::System.Object)(null))));
        *((long*)(slot)) = ((long)(handle.ToPointer()));
        return slot;

    }

    [System.Security.SecuritySafeCritical()]
    internal static kj GetPfItem(pf* slot)
    {
        // Reads the slot's handle and returns its target as kj. GetPfItemAlt below performs the
        // identical steps.
        long handle = ((long)(*((long*)(slot))));
        return (((kj)(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Security.SecuritySafeCritical()]
    internal static kj GetPfItemAlt(pf* slot)
    {
        long handle = ((long)(*((long*)(slot))));
        return (((kj)(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static pf* SetPfItem(pf* slot, kj value)
    {

        // Retargets the existing handle. The slot's stored value stays the same.
        long handle = ((long)(*((long*)(slot))));
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(handle));
        gcHandle.Target = ((global::System.Object)(value));
        return slot;

    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static void FreePfHandle(pf* slot)
    {

        // Frees and zeroes the slot under the same rules as FreeGcHandle.
        long handle = ((long)(*((long*)(slot))));
        GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        *((long*)(slot)) = 0L;
    }

    internal static void DisposeQx(qx* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeUm(um* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeRm(rm* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeRn(rn* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeRs(rs* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeQo(qo* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeRv(rv* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static cd* GetBvCell(bv* source)
    {
        // source is passed untyped to jsh, and jsh's result is reinterpreted as a cd*.
        return (((cd*)(jsh(((void*)(source))))));
    }

    internal static int ReadCdValue(cd* cell, uint index)
    {
        // Only the low 16 bits of index survive, because the uint is truncated to ushort before
        // widening to long. For example, index 65537 becomes position 1 and index 3 stays 3.
        long position = ((long)(((ulong)(((ushort)(index))))));
        // The position and 2 go to jun. That result and the position then go to jwd, whose value
        // is handed to jsi as a pointer together with the cell viewed as bx*.
        return (jsi(((bx*)(cell)), ((void*)(jwd(jun(position, ((long)(2))), position)))));
    }

    internal static void ApplyCursorPosition(NativeCursor* cursor, NativeBlock* position, [MarshalAs(UnmanagedType.U1)] bool forward)
    {

        // The direction picks the probe: gqx when moving forward, gqy otherwise. In both
        // directions a negative result sends the same position to gfc with the cursor viewed as a
        // control. A zero or positive result leaves the cursor untouched.
        bool isForward = forward;
        if (!isForward)
        {
            if (gqy(cursor, position) < 0)
            {
                gfc(((NativeControl*)(cursor)), position);
            }

        }
        else
        {
            if (gqx(cursor, position) < 0)
            {
                gfc(((NativeControl*)(cursor)), position);
            }
        }


    }

    internal static int GetCvStatus(cv* item, int index, int* status)
    {
        return (1);
    }

    internal static void ResetGn(gn* item)
    {

        jwk(item);
    }

    internal static CursorKind GetVdKind(vd* item)
    {
        return (CursorKind.SourceV);
    }

    internal static ColumnKind GetVdColumnKind(vd* item)
    {
        return (ColumnKind.SourceV);
    }

    internal static CursorKind GetVeKind(VeContext* item)
    {
        return (CursorKind.Context);
    }

    internal static ColumnKind GetVeColumnKind(VeContext* item)
    {
        return (ColumnKind.Context);
    }

    internal static int GetVpWidth(vp* item)
    {
        return (2);
    }

    internal static CursorKind GetVpKind(vp* item)
    {
        return (CursorKind.Pair);
    }

    internal static ColumnKind GetVpType(vp* item)
    {
        return (ColumnKind.Pair);
    }

    internal static int GetVqWidth(vq* item)
    {
        return (2);
    }

    internal static CursorKind GetVqKind(vq* item)
    {
        return (CursorKind.Blob);
    }

    internal static ColumnKind GetVqType(vq* item)
    {
        return (ColumnKind.Blob);
    }

    internal static int GetVqBufferSize(vq* item)
    {
        return (102400);
    }

    internal static EsRecord* GetTlEntry(tl* item)
    {
        return (gtp());
    }

    internal static EsRecord* GetMsEntry(ms* entry)
    {
        return (gun());
    }

    internal static void ResetMsEntry(ms* entry)
    {

        gwp(entry);
    }

    internal static void ClearMsEntry(ms* entry)
    {

        gww(entry);
    }

    internal static void CommitMsEntry(ms* entry)
    {

        gwt(entry);
    }

    internal static void SetMsTimestamp(ms* entry, ulong timestamp)
    {

        gvz(entry, kz.All, true);
    }

    internal static void FlushMsEntry(ms* entry)
    {
        // guu may yield null. gvc runs only when there is a pending item to hand over.
        sh* pending = guu(entry);
        if (pending != null)
        {
            gvc(entry, pending);
        }
    }

    internal static void CloseMsEntry(ms* entry)
    {

        gxt(entry);
    }

    internal static void DisposeTb(tb* record)
    {

        // Unlike the jmm-based helpers, this one releases through jma with the record viewed as a
        // NativeBlock.
        jma(((NativeBlock*)(record)));
    }

    internal static void SetMsRange(ms* entry, uint start, int length, int flags)
    {
    }

    internal static void ResetMsRange(ms* entry)
    {
    }

    internal static void DisposeWi(wi* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeQz(qz* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposePi(pi* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeRa(ra* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeUg(ug* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    [System.Security.SecuritySafeCritical()]
    internal static global::FormDesigner.UserTemplate GetUserTemplate(WnSlot* slot)
    {
        long handle = ((long)(*((long*)(slot))));
        // Same slot pattern as GetManagedObject, with the target cast to UserTemplate.
        return (((global::FormDesigner.UserTemplate)(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static void FreeUserTemplateHandle(WnSlot* slot)
    {

        long handle = ((long)(*((long*)(slot))));
        // Frees the template handle and zeroes the slot, so it cannot be freed again through
        // FromIntPtr.
        GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        *((long*)(slot)) = 0L;
    }

    [System.Security.SecuritySafeCritical()]
    internal static global::Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes.WrkWorkflowEntity GetWorkflowEntity(WqSlot* slot)
    {
        long handle = ((long)(*((long*)(slot))));
        // Reads the slot's handle and casts its target to WrkWorkflowEntity. A target of another
        // type throws.
        return (((global::Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes.WrkWorkflowEntity)(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static void FreeWorkflowEntityHandle(WqSlot* slot)
    {

        long handle = ((long)(*((long*)(slot))));
        // Frees and zeroes the entity slot under the same rules as FreeGcHandle.
        GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        *((long*)(slot)) = 0L;
    }

    [System.Security.SecuritySafeCritical()]
    internal static global::CWrkCustomItemDelegates GetCustomItemDelegates(WrSlot* slot)
    {
        long handle = ((long)(*((long*)(slot))));
        // Reads the slot's handle and casts its target to CWrkCustomItemDelegates.
        return (((global::CWrkCustomItemDelegates)(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static void FreeCustomItemDelegatesHandle(WrSlot* slot)
    {

        long handle = ((long)(*((long*)(slot))));
        // Frees and zeroes the delegates slot. The slot must not be read afterwards.
        GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        *((long*)(slot)) = 0L;
    }

    internal static void SetNdValue(NativeDataFlow* flow, ct* value)
    {

        // A null value is skipped. Otherwise hdq receives the flow, the value and 0L.
        if (value != null)
        {
            hdq(flow, value, 0L);

        }
    }

    internal static void SetNdText(NativeDataFlow* flow, sbyte* text)
    {

        hcj(flow, text);
    }

    internal static int CompareNativeStrings(NativeBlock* left, mz* comparer, NativeBlock* right)
    {
        // The arguments are reordered for ixn, comparer first, so left and right stay in the order
        // the caller gave them.
        return (ixn(comparer, left, right));
    }

    internal static void CloseYx(yx* item)
    {

        ghk(((NativeControl*)(item)));
    }

    internal static void SetNameRef(NativeNameRef* nameRef, NativeBlock* name)
    {

        // Looks the name up through hll, using jnl's view of the name and 0L. When nothing is
        // found the name ref is left unchanged, and only a found item is passed to hlm with true.
        NativeItemRef* found = hll(((pl*)(nameRef)), jnl(((NativeKeyRef*)(name))), 0L);
        if (found != null)
        {
            hlm(((pl*)(nameRef)), found, true);
        }
    }

    internal static int ComputeDataSource(NativeDataSource* source, NativeDataFlow* input, NativeDataFlow* output, ms* entry)
    {
        return (0);
    }

    internal static int ReadLabelAltValue(NativeLabelAlt* label, NativeBlock* key, NativeBlock* value, BjArg* arg)
    {
        return (0);
    }

    internal static int WriteLabelAltValue(NativeLabelAlt* label, NativeBlock* key, [MarshalAs(UnmanagedType.U1)] bool flag, NativeBlock* value, BjArg* arg)
    {
        return (0);
    }

    internal static NativeBlobRef* CopyBlobTo(NativeBlob* blob, NativeBlobRef* target)
    {
        *((long*)(target)) = ((long)(*((long*)(blob))));

        return target;

    }

    internal static void ResetBlob(NativeBlob* blob)
    {

        hno(blob);
    }

    internal static NativeRowRef* CopyControlToRow(NativeControl* control, NativeRowRef* target)
    {
        *((long*)(target)) = ((long)(*((long*)(control))));

        return target;

    }

    internal static void DisposeRb(rb* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeRl(rl* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposePy(py* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeRr(rr* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void SortThreeNativeStrings(NativeBlock* first, NativeBlock* second, NativeBlock* third, LsContext* context)
    {
        // first is viewed through jnl as a key ref. jqh below zero means the second block orders
        // before the first.
        byte secondBeforeFirst = ((byte)((jqh(second, jnl(((NativeKeyRef*)(first)))) < 0) ? 1 : 0));
        // The three checks act as a three-element sorting network on (second, first), (third,
        // second), then (second, first) again. The last check runs only when the middle one
        // triggered. If hnx exchanges its two blocks, inputs 3,1,2 become 1,3,2 after the first
        // check and 1,2,3 after the second, and the final check then finds nothing to do.
        if (secondBeforeFirst != 0)
        {
            hnx(second, first);
        }

        if ((byte)((jqh(third, jnl(((NativeKeyRef*)(second)))) < 0) ? 1 : 0) != 0)
        {
            hnx(third, second);
            // Needed because the middle exchange can move a value smaller than first into second's
            // place.
            if ((byte)((jqh(second, jnl(((NativeKeyRef*)(first)))) < 0) ? 1 : 0) != 0)
            {
                hnx(second, first);

            }

        }


    }

    internal static XdMode GetHandleBState(NativeHandleB* handle)
    {
        return (XdMode.Handle);
    }

    internal static void ResetHandleB(NativeHandleB* handle)
    {

        // The handle is viewed as a NativeMoveTarget, the same pointer type that MoveTargetTo
        // hands to hro.
        hrd(((NativeMoveTarget*)(handle)));
    }

    internal static void MoveTargetTo(NativeMoveTarget* target, int position)
    {

        hro(target, position);
    }

    internal static XdMode GetMoveTargetState(NativeMoveTarget* target)
    {
        return (XdMode.None);
    }

    internal static NativeRectRef* CopyRefCellToRect(NativeRefCell* cell, NativeRectRef* target)
    {
        *((long*)(target)) = ((long)(*((long*)(cell))));

        return target;

    }

    internal static void DisposeQr(qr* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeQs(qs* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeOw(NativeRecordOwner* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeQv(qv* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    internal static void DisposeQw(qw* record)
    {

        jmm(((ResourceBase*)(record)));
    }

    [System.Security.SecuritySafeCritical()]
    internal static object[] GetArrayHandleValues(NativeArrayHandle* slot)
    {
        long handle = ((long)(*((long*)(slot))));
        // Identical to GetArrayHandle. It reads the slot's handle and casts the target to
        // object[].
        return (((object[])(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static NativeArrayHandle* SetArrayHandleValues(NativeArrayHandle* slot, object[] values)
    {

        // Retargets the array handle in place. The slot must already hold an allocated handle.
        long handle = ((long)(*((long*)(slot))));
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(handle));
        gcHandle.Target = ((global::System.Object)(values));
        return slot;

    }

    internal static int ExecuteWithContext(NativeExecutor* executor, NativeContext* context, [MarshalAs(UnmanagedType.U1)] bool releaseContext)
    {
        // hvu's result steers the rest. A non-negative result is reported to jrd with the executor
        // viewed as ResourceBase and 1L, while a negative one skips jrd. The result is returned
        // unchanged either way.
        int result = hvu(executor, context);
        if (result >= 0)
        {
            jrd(((ResourceBase*)(executor)), result, 1L);
        }
        // The context is released whenever requested and non-null, even when hvu failed. gpo runs
        // on it before jmp frees it with a size of 80, so the caller must not touch context after
        // passing true.
        if (releaseContext && context != null)
        {
            gpo(context);
            jmp(((void*)(context)), ((ulong)(80)));
        }
        return (result);
    }

    internal static ItemValueKind GetSourceLinkKind(NativeSourceLink* link)
    {
        return (ItemValueKind.Link);
    }

    internal static int BindSourceLinkCursor(NativeSourceLink* link, NativeCursor* cursor)
    {
        return (0);
    }

    internal static int UnbindSourceLinkCursor(NativeSourceLink* link, NativeCursor* cursor)
    {
        return (0);
    }

    internal static void SetSourceLinkValue(NativeSourceLink* link, KvArg arg, NativeDataFlow* flow)
    {
    }

    internal static int CompareSourceLinkValues(NativeSourceLink* link, NativeDataFlow* left, NativeDataFlow* right, NativeBlock* first, NativeBlock* second)
    {
        return (0);
    }

    internal static int CompareSourceLinkAlt(NativeSourceLink* link, NativeDataFlow* left, NativeDataFlow* right, NativeBlock* key, BjArg* arg)
    {
        return (0);
    }

    internal static int ApplySourceLinkFilter(NativeSourceLink* link, ly* filter, [MarshalAs(UnmanagedType.U1)] bool flag, lf* options, int count)
    {
        return (0);
    }

    internal static void SetSourceLinkOptions(NativeSourceLink* link, mq* options)
    {
    }

    internal static NativeCursor* GetSourceLinkCursor(NativeSourceLink* link)
    {
        return (((NativeCursor*)(0L)));
    }

    internal static int ProcessSourceLinkRow(NativeSourceLink* link, NativeBlock* first, NativeBlock* second, NativeBlock* third, BjArg* firstArg, BjArg* secondArg, NativeBlock* result)
    {
        return (0);
    }

    internal static ItemValueKind GetSourceXKind(NativeSourceX* source)
    {
        return (ItemValueKind.Extended);
    }

    internal static ItemValueKind GetSourceFKind(NativeSourceF* source)
    {
        return (ItemValueKind.Link);
    }

    internal static ItemValueKind GetSourceVKind(NativeSourceV* source)
    {
        return (ItemValueKind.Variable);
    }

    internal static void SetSourceXValue(NativeSourceX* source, KvArg arg, NativeDataFlow* flow)
    {
    }

    internal static void SetSourceVValue(NativeSourceV* source, KvArg arg, NativeDataFlow* flow)
    {
    }

    [System.Security.SecuritySafeCritical()]
    internal static global::IWrkWorkflow GetWorkflow(GcHandleSlotWd* slot)
    {
        // Reads the slot's handle and casts its target to IWrkWorkflow. GetWorkflowAlt below
        // performs the identical steps.
        long handle = ((long)(*((long*)(slot))));
        return (((global::IWrkWorkflow)(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Security.SecuritySafeCritical()]
    internal static global::IWrkWorkflow GetWorkflowAlt(GcHandleSlotWd* slot)
    {
        long handle = ((long)(*((long*)(slot))));
        return (((global::IWrkWorkflow)(GCHandle.FromIntPtr(new IntPtr(handle)).Target)));
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static GcHandleSlotWd* SetWorkflow(GcHandleSlotWd* slot, global::IWrkWorkflow workflow)
    {

        // Retargets the workflow handle in place and returns the slot for chaining. The slot must
        // already hold an allocated handle, or FromIntPtr throws.
        long handle = ((long)(*((long*)(slot))));
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(handle));
        gcHandle.Target = ((global::System.Object)(workflow));
        return slot;

    }
}
