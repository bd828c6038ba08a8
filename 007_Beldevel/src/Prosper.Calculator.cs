internal partial class Module1
{
    private const int IntsafeArithmeticOverflow = unchecked((int)0x80070216);

    /// <summary>
    /// Passes both buffers and the count straight through to NativeForward and returns its result
    /// as is; this wrapper does no checking of its own.
    /// </summary>
    internal static unsafe uint ForwardNativeCall(sbyte* input, sbyte* output, uint count)
    {
        return NativeForward(input, output, count);
    }

    /// <summary>
    /// Converts a Win32 error number into an HRESULT-style int so it can travel the same path as
    /// the status codes used elsewhere in this class.
    /// </summary>
    internal static int Win32ToHResult(uint error)
    {
        uint result;
        // Casting to int sends zero and any value with the top bit set (already in failure form)
        // down this branch unchanged, so 0 stays 0.
        if ((int)error <= 0)
        {
            result = error;
        }
        else
        {
            // Keeps the low 16 bits and adds 0x80070000: error 5 becomes 0x80070005, and error
            // 0x12345 becomes 0x80072345 because the bits above 16 are dropped.
            result = (error & 0xFFFFu) | 0x80070000u;
        }
        return (int)result;
    }

    internal static unsafe int InvokeWithBuffers(NativeWindow* window, sbyte* first, sbyte* second, uint length)
    {
        return NativeInvokeWithBuffers(window, first, second, length);
    }

    /// <summary>
    /// Returns 0 on success or IntsafeArithmeticOverflow; like every checked helper here, it leaves
    /// *puOut untouched when the product does not fit.
    /// </summary>
    internal static unsafe int MultiplyUInt32Checked(uint* puOut, uint u1, uint u2)
    {
        int rethr = 0;
        // Both operands are widened first, so the 64-bit product of two 32-bit values is always
        // exact and cannot wrap.
        ulong uTmp = (ulong)u1 * (ulong)u2;
        // Example: 0x10000 * 0x10000 = 0x100000000 exceeds the bound, so the overflow code comes
        // back and nothing is written; 0xFFFF * 0x10001 = 0xFFFFFFFF fits exactly.
        if (uTmp > 0xFFFFFFFF)
        {
            rethr = IntsafeArithmeticOverflow;
            return rethr;
        }
        else
        {
            *puOut = (uint)(uTmp);
        }
        return rethr;
    }

    internal static unsafe void InvokeNativeInit(uint first, uint second)
    {
        // Only the first two arguments vary; the last two are fixed at zero.
        NativeInitialize(first, second, 0u, 0L);
    }

    internal static void ThrowIfFailed(int hr)
    {
        // This one code gets its own throw path; every other value, zero included, goes straight
        // to ThrowHResult, so any special handling of success codes happens there.
        if (hr == unchecked((int)0x8007000E))
        {
            ThrowOutOfMemory();
        }
        // If ThrowOutOfMemory returns instead of throwing, execution falls through and
        // ThrowHResult still runs with the same code.
        ThrowHResult(hr);
    }

    internal static unsafe void DisposeNoop(StreamWrapper* stream)
    {
    }

    internal static unsafe int ReadStatusCode(StreamWrapper* stream)
    {
        int status = NativeQueryStatus((StreamCore*)stream, 0u, 0u);
        // A nonzero native result counts as success and yields 0; only a zero result leads to
        // reading the thread's last error.
        if (status != 0)
        {
            return 0;
        }
        // The last error is read right after NativeQueryStatus, with no native call in between, so
        // the error still belongs to that query; Win32ToHResult then gives it the failure form.
        return Win32ToHResult(GetLastErrorNative());
    }

    internal static unsafe int CloseNative(StreamWrapper* stream)
    {
        // Whatever NativeClose reports is discarded; the method returns 0 in every case.
        NativeClose((StreamCore*)stream);
        return 0;
    }

    internal static unsafe char* GetPointerValue(TextHandle* handle)
    {
        // The first 8 bytes of the handle act as the key; zero means there is no text, and null
        // comes back without any lookup.
        long value = *(long*)handle;
        if (value == 0L)
        {
            return null;
        }
        // The key is used twice: as a ulong it picks the table through LookupTable, and as the raw
        // long it goes to LookupText with that table. The handle is read a second time here, so
        // the two reads agree only if the handle does not change in between.
        return LookupText(*(long*)handle, LookupTable((ulong)value));
    }

    /// <summary>
    /// The result is marshalled as a single byte holding 1 or 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(TextHandle* handle)
    {
        // Uses the same zero test that GetPointerValue makes before it looks anything up.
        return *(long*)handle == 0L;
    }

    internal static unsafe int CompareNativeValues(LayoutNode* node, NativeLayoutRoot* root)
    {
        // The node pointer is reinterpreted as a layout root, so both arguments reach
        // CompareLayout as the same type; the node must therefore begin with a root's layout.
        return CompareLayout((NativeLayoutRoot*)node, root);
    }

    /// <summary>
    /// Writes the descriptor's address into the slot's first 8 bytes; whatever was stored there
    /// before is overwritten without being released.
    /// </summary>
    internal static unsafe void AssignPointer(PointerSlot* slot, Descriptor* value)
    {
        *(long*)slot = (long)value;
    }

    /// <summary>
    /// Copies only the first 8 bytes, so both cells end up holding the same pointer; unlike
    /// MoveFrom, source keeps its value.
    /// </summary>
    internal static unsafe PointerCell* CopyFrom(PointerCell* target, PointerCell* source)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static int GetZero()
    {
        return 0;
    }

    /// <summary>
    /// Returns target without reading or writing either argument.
    /// </summary>
    internal static unsafe DeviceContextRef* ReturnSameBai(DeviceContextRef* target, DeviceContextRef* source)
    {
        return target;
    }

    /// <summary>
    /// Moves the 8-byte pointer: source is cleared to zero and target receives the old value, so
    /// afterwards only target holds it.
    /// </summary>
    internal static unsafe OwnedPointer* MoveFrom(OwnedPointer* target, OwnedPointer* source)
    {
        // Reading into a local first keeps the move correct when target and source are the same
        // cell: the value is zeroed and then written back.
        long value = *(long*)source;
        *(long*)source = 0L;
        *(long*)target = value;
        return target;
    }

    /// <summary>
    /// Overwrites the stored pointer; the previous value is lost unless the caller first takes it
    /// out, for example through ReleaseOwnership.
    /// </summary>
    internal static unsafe void SetHandle(OwnedPointer* target, void* value)
    {
        *(long*)target = (long)value;
    }

    /// <summary>
    /// Hands the stored pointer to the caller and leaves zero behind, so the holder no longer
    /// refers to it; a holder that already held zero yields null.
    /// </summary>
    internal static unsafe void* ReleaseOwnership(OwnedPointer* target)
    {
        long value = *(long*)target;
        *(long*)target = 0L;
        return (void*)value;
    }

    internal static unsafe ScopeGuard* ReturnSameBbh(ScopeGuard* guard)
    {
        // Returns guard itself; nothing is constructed or changed.
        return guard;
    }

    internal static unsafe Descriptor* CastToDescriptor(DescriptorSource* source)
    {
        // A plain reinterpretation of the pointer; no data is read or converted.
        return (Descriptor*)source;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryInitialize()
    {
        // The result is true whenever EnsureInitialized returns normally; nothing from that call
        // feeds into the value returned.
        EnsureInitialized();
        return true;
    }

    /// <summary>
    /// Sets nativeInitialized only after EnsureInitialized returns, so the flag stays false if that
    /// call throws; InitializeFlaggedB, C, D and E have the same body.
    /// </summary>
    internal static unsafe void InitializeFlagged()
    {
        EnsureInitialized();
        nativeInitialized = true;
    }

    internal static unsafe int OpenWithFlagOne(NativeWindow* window, sbyte* name)
    {
        // Sends command 1 with a zero argument and reports 1 whatever SendNativeCommand did.
        SendNativeCommand(window, name, 1u, 0ul);
        return 1;
    }

    internal static void NoOpLog(int value)
    {
    }

    internal static unsafe void ShutdownNative()
    {
        // Command 18 is sent with a null window and a null name, so it refers to neither.
        SendNativeCommand(null, null, 18u, 0ul);
    }

    internal static unsafe int OpenWithSize(NativeWindow* window, sbyte* name, uint size)
    {
        // Both commands target the same window and name, in the order 1 then 15; only the second
        // carries size, widened to ulong.
        SendNativeCommand(window, name, 1u, 0ul);
        SendNativeCommand(window, name, 15u, size);
        return 1;
    }

    internal static unsafe int OpenWithFlagTwo(NativeWindow* window, sbyte* name)
    {
        // Differs from OpenWithFlagOne only in sending command 2; it also always returns 1.
        SendNativeCommand(window, name, 2u, 0ul);
        return 1;
    }

    internal static unsafe int AddUInt64Checked(ulong* result, ulong left, ulong right)
    {
        // Checks the headroom before adding, so the sum never wraps: with left = ulong.MaxValue -
        // 5, right 5 fits exactly, while right 6 returns the overflow code and leaves *result as
        // it was.
        if (ulong.MaxValue - left >= right)
        {
            *result = left + right;
            return 0;
        }
        return IntsafeArithmeticOverflow;
    }

    /// <summary>
    /// Returns target unchanged and never reads text; each ReturnSame method for LabelB through
    /// LabelW below does exactly the same for its own type.
    /// </summary>
    internal static unsafe LabelA* ReturnSameBjx(LabelA* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelB* ReturnSameBjz(LabelB* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelC* ReturnSameBkb(LabelC* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelD* ReturnSameBkd(LabelD* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelE* ReturnSameBkf(LabelE* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelF* ReturnSameBkh(LabelF* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelG* ReturnSameBkj(LabelG* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelH* ReturnSameBkl(LabelH* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelI* ReturnSameBkn(LabelI* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelJ* ReturnSameBkp(LabelJ* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelK* ReturnSameBkr(LabelK* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelL* ReturnSameBkt(LabelL* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelM* ReturnSameBkv(LabelM* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelN* ReturnSameBkx(LabelN* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelO* ReturnSameBkz(LabelO* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelP* ReturnSameBlb(LabelP* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelQ* ReturnSameBld(LabelQ* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelR* ReturnSameBlf(LabelR* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelS* ReturnSameBlh(LabelS* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelT* ReturnSameBlj(LabelT* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelU* ReturnSameBll(LabelU* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelV* ReturnSameBln(LabelV* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe LabelW* ReturnSameBlp(LabelW* target, sbyte* text)
    {
        return target;
    }

    internal static unsafe int MultiplyUInt64Checked(ulong* result, ulong left, ulong right)
    {
        // Zero is handled first, both because the product is plainly 0 and because the division
        // test below would otherwise divide by zero.
        if (left == 0ul)
        {
            *result = 0ul;
            return 0;
        }
        // MaxValue divided by left is the largest right that still fits: for left 2 that is
        // 0x7FFFFFFFFFFFFFFF, so right 0x8000000000000000 is rejected, while 2 *
        // 0x7FFFFFFFFFFFFFFF = 0xFFFFFFFFFFFFFFFE fits.
        if (ulong.MaxValue / left < right)
        {
            return IntsafeArithmeticOverflow;
        }
        *result = left * right;
        return 0;
    }

    internal static unsafe int AddInt32Checked(int* result, int left, int right)
    {
        // Widening to long makes the sum exact, so both bounds can be tested directly:
        // int.MaxValue + 1 gives 2147483648 and is rejected, while -5 + 3 = -2 passes.
        if ((long)left + right <= int.MaxValue && (long)left + right >= int.MinValue)
        {
            *result = left + right;
            return 0;
        }
        return IntsafeArithmeticOverflow;
    }

    internal static unsafe void ReleaseBje(ResourceEntry* entry)
    {
        ReleaseResourceEntry(entry);
    }

    internal static int AlignToBoundary(int value, uint alignment)
    {
        // Rounds value up to a multiple of alignment; the mask works only when alignment is a
        // power of two. For value 13 and alignment 8: (13 + 7) & ~7 = 16, and 16 stays 16.
        // Alignment 0 makes the mask 0, so the result is 0.
        return (value + (int)alignment - 1) & ~((int)alignment - 1);
    }

    internal static unsafe int AddUInt32Checked(uint* result, uint left, uint right)
    {
        // Uses the same headroom test as AddUInt64Checked: 0xFFFFFFF0 + 0x0F fits, while + 0x10
        // returns the overflow code.
        if (uint.MaxValue - left >= right)
        {
            *result = left + right;
            return 0;
        }
        return IntsafeArithmeticOverflow;
    }

    internal static unsafe uint InvokeNativeSeven(uint first, void* buffer, uint second, uint third, sbyte* text, uint fourth, sbyte** output)
    {
        // All seven arguments, the pointer-to-pointer output included, pass through unchanged, and
        // the native result comes back as is.
        return NativeCallSeven(first, buffer, second, third, text, fourth, output);
    }

    internal static unsafe int InvokeNativeTwo(sbyte* text, NativeArgs* args)
    {
        return NativeCallTwo(text, args);
    }

    internal static unsafe int InvokeNativeOne(sbyte* text)
    {
        return NativeCallOne(text);
    }

    internal static unsafe void InitializeFlaggedB()
    {
        EnsureInitialized();
        nativeInitialized = true;
    }

    internal static unsafe void* AllocateWithFlags(sbyte* path, int attributes, int mode)
    {
        // Any low-nibble value other than 0, 1 or 2 keeps this default, which is the same value
        // that 1 selects.
        uint access = 0x40000000u;
        // The base attribute value 128 is used when none of the three attribute bits is set.
        uint fileAttributes = 128u;
        // Only the low four bits of mode choose the access; higher bits are ignored in this
        // method.
        int accessMode = mode & 15;
        if (accessMode == 0)
        {
            // Value 0 selects 0x80000000; value 2 below selects 0xC0000000, which is the two
            // single-bit values OR-ed together.
            access = 0x80000000u;
        }
        if (accessMode == 2)
        {
            access = 0xC0000000u;
        }
        if (accessMode == 1)
        {
            access = 0x40000000u;
        }
        if ((attributes & 1) != 0)
        {
            // Bit 1 replaces the base with 129 rather than OR-ing in 1, which gives the same
            // number because 128 | 1 is 129; bits 2 and 4 are then OR-ed on, so attributes 7 gives
            // 135.
            fileAttributes = 129u;
        }
        if ((attributes & 2) != 0)
        {
            fileAttributes |= 2u;
        }
        if ((attributes & 4) != 0)
        {
            fileAttributes |= 4u;
        }
        // The share argument is always 0 here and the creation argument is 2, whereas
        // AllocateWithMode passes 3.
        return CreateFileNative(path, access, 0u, null, 2u, fileAttributes, null);
    }

    internal static unsafe void* AllocateWithMode(sbyte* path, int mode)
    {
        // Access stays 0 when the low nibble is anything other than 0, 1 or 2, unlike
        // AllocateWithFlags, which falls back to 0x40000000.
        uint access = 0u;
        uint share = 0u;
        int accessMode = mode & 15;
        if (accessMode == 0)
        {
            access = 0x80000000u;
        }
        if (accessMode == 2)
        {
            access = 0xC0000000u;
        }
        if (accessMode == 1)
        {
            access = 0x40000000u;
        }
        // Bits 16 to 64 hold one share value, compared whole: 16 denies all (no sharing), 32
        // denies write (read sharing), 48 denies read (write sharing), 64 denies none (read and
        // write sharing). Any other value leaves no sharing.
        if ((mode & 112) == 16)
        {
            share = 0u;
        }
        if ((mode & 112) == 64)
        {
            share = 3u;
        }
        if ((mode & 112) == 48)
        {
            share = 2u;
        }
        if ((mode & 112) == 32)
        {
            share = 1u;
        }
        // The creation argument 3 and attributes 128 are fixed here; only access and share come
        // from mode.
        return CreateFileNative(path, access, share, null, 3u, 128u, null);
    }

    internal static unsafe int ReadLengthResult(void* file, int distance, int origin)
    {
        // The high-part pointer is null, so only the low 32 bits of the new position come back;
        // casting to int makes positions with the top bit set appear negative.
        uint position = SetFilePointerNative(file, distance, null, (uint)origin);
        return (int)position;
    }

    internal static unsafe void* GetHandleOrNegOne(void* handle)
    {
        // A nonzero result from CloseHandleNative yields null, and zero yields the pointer value
        // -1.
        return CloseHandleNative(handle) != 0 ? null : (void*)(-1L);
    }

    internal static void NoOpInit()
    {
    }

    internal static unsafe void InitializeFlaggedC()
    {
        EnsureInitialized();
        nativeInitialized = true;
    }

    internal static unsafe void ReleaseCto(NativeBlock* block)
    {
        ReleaseBlock((void*)block);
    }

    internal static unsafe NativeBlock* CopyAssignCto(NativeBlock* target, NativeBlock* source)
    {
        // Delegates the copy to AssignBlock and returns target, so the call can be used as the
        // result of an assignment.
        AssignBlock((void*)target, (void*)source);
        return target;
    }

    internal static byte ToByte(uint value)
    {
        // Keeps only the low 8 bits: 300 becomes 44.
        return (byte)value;
    }

    internal static int ParseDigit(sbyte digit)
    {
        // Subtracting '0' puts '0'..'9' at 0..9, and 'A'..'F' at 17..22, since 'A' is 65 and '0'
        // is 48; subtracting 7 then gives 10..15.
        int value = digit - '0';
        if (value >= 0 && value <= 9)
        {
            return value;
        }
        if (value >= 17 && value <= 22)
        {
            return value - 7;
        }
        // Lowercase letters and every other character land here, giving 0, the same result as a
        // real '0'.
        return 0;
    }

    internal static int DoubleOffset(int value, int unused)
    {
        // The second argument is never used; value 4 gives (4 + 16) * 2 = 40.
        return (value + 16) * 2;
    }

    internal static unsafe uint InvokeNativeSix(sbyte* first, sbyte* second, sbyte* third, sbyte* fourth, uint size, sbyte* fifth)
    {
        return NativeCallSix(first, second, third, fourth, size, fifth);
    }

    internal static unsafe long ApplyDatabaseSetting(NativeWindow* dialog, uint message, ulong wParam, long lParam)
    {
        // WM_INITDIALOG
        if (message == 272u)
        {
            // Initialization runs first, then control 1011 receives databaseDialogText; returning
            // 1 reports the message as handled.
            InitializeDatabaseDialog(dialog);
            SetWindowTextNative(GetDlgItemNative(dialog, 1011), databaseDialogText);
            return 1L;
        }
        // WM_COMMAND
        if (message != 273u)
        {
            // Any message other than these two returns 0 and is left to default dialog handling.
            return 0L;
        }
        // IDYES
        if (wParam == 6ul)
        {
            // Both buttons store the state of check box 1013 as 1 or 0 before closing; the only
            // difference is the dialog result, 0 for Yes and 1 for No.
            databaseOptionChecked = IsDlgButtonCheckedNative(dialog, 1013) == 1u ? 1 : 0;
            EndDialogNative(dialog, 0L);
            return 1L;
        }
        // IDNO
        if (wParam != 7ul)
        {
            // wParam is compared whole, so a WM_COMMAND whose high word is not zero matches
            // neither button and returns 0.
            return 0L;
        }
        databaseOptionChecked = IsDlgButtonCheckedNative(dialog, 1013) == 1u ? 1 : 0;
        EndDialogNative(dialog, 1L);
        return 1L;
    }

    internal static unsafe void InitializeFlaggedD()
    {
        EnsureInitialized();
        nativeInitialized = true;
    }

    internal static unsafe void* ReturnPointerArg(ulong size, void* pointer)
    {
        // Ignores size and returns the caller's pointer unchanged, so no memory is obtained here.
        return pointer;
    }

    internal static unsafe void NoOpCopy(EmptyState* target, EmptyStateSource* source)
    {
    }

    internal static unsafe void FreeNative(void* memory)
    {
        FreeMemory(memory);
    }

    internal static unsafe void NoOpDispose(EmptyState* target)
    {
    }

    internal static unsafe void NoOpBind(EmptyState* target, DeviceContextRef* context)
    {
    }

    internal static unsafe void InitializeFlaggedE()
    {
        EnsureInitialized();
        nativeInitialized = true;
    }

    internal static unsafe sbyte* CopyBytesPointer(sbyte* destination, sbyte* source, ulong count)
    {
        // A zero count returns destination without calling CopyMemoryNative, so neither pointer is
        // touched in that case.
        if (count == 0ul)
        {
            return destination;
        }
        // Returns whatever CopyMemoryNative returns, cast to sbyte*, rather than destination
        // itself.
        return (sbyte*)CopyMemoryNative((void*)destination, (void*)source, count);
    }

    internal static unsafe void CopyByte(sbyte* destination, sbyte* source)
    {
        *destination = *source;
    }

    internal static unsafe void NoOpCye(Placeholder* target)
    {
    }

    /// <summary>
    /// Ignores source, clears target's first 8 bytes to zero, and returns target.
    /// </summary>
    internal static unsafe NullableRef* ZeroAssignCyf(NullableRef* target, NullableRef* source)
    {
        *(long*)target = 0L;
        return target;
    }

    internal static unsafe void CopyIfNotNull(RefHolder* target, NullableRef* source)
    {
        // A null source leaves target's existing value in place rather than clearing it.
        if (source != null)
        {
            *(long*)target = *(long*)source;
        }
    }

    /// <summary>
    /// Returns target; source is never read.
    /// </summary>
    internal static unsafe RefMarker* ReturnSameCyh(RefMarker* target, RefMarker* source)
    {
        return target;
    }

    /// <summary>
    /// Each of these four ignores kind and returns a fixed value: 1 for KindOne and KindOneAlt, 3
    /// for KindThree and 2 for KindTwo.
    /// </summary>
    internal static unsafe int ReturnOne(KindOne* kind)
    {
        return 1;
    }

    internal static unsafe int ReturnOneK(KindOneAlt* kind)
    {
        return 1;
    }

    internal static unsafe int ReturnThree(KindThree* kind)
    {
        return 3;
    }

    internal static unsafe int ReturnTwo(KindTwo* kind)
    {
        return 2;
    }

    internal static unsafe void ReleaseDcf(LanternRef* target)
    {
        // The cast only reinterprets the reference as the Lantern type that ReleaseLantern takes.
        ReleaseLantern((Lantern*)target);
    }

    internal static unsafe void ReleaseDcg(BeaconRef* target)
    {
        ReleaseBeacon((Beacon*)target);
    }

    internal static unsafe LanternRef* CopyAssignDcf(LanternRef* target, LanternRef* source)
    {
        // Both casts only reinterpret the pointers for AssignLantern; target is returned for
        // chained use, as in the Beacon and Anchor versions below.
        AssignLantern((Lantern*)target, (Lantern*)source);
        return target;
    }

    internal static unsafe BeaconRef* CopyAssignDcg(BeaconRef* target, BeaconRef* source)
    {
        AssignBeacon((Beacon*)target, (Beacon*)source);
        return target;
    }

    internal static unsafe void ReleaseDec(AnchorRef* target)
    {
        ReleaseAnchor((Anchor*)target);
    }

    internal static unsafe AnchorRef* CopyAssignDec(AnchorRef* target, AnchorRef* source)
    {
        AssignAnchor((Anchor*)target, (Anchor*)source);
        return target;
    }

    internal static unsafe int ReturnOneA(Probe* probe, int index, int* result)
    {
        // Ignores every argument, writes nothing through result, and returns 1.
        return 1;
    }

    internal static unsafe void ResetDpb(ResettableState* state)
    {
        ResetState(state);
    }

    internal static unsafe int CompareDpi(HandleKindA* target, Handle* other)
    {
        // other is passed through as a Handle unchanged; only target needs casting.
        return CompareHandleEquality((Handle*)target, other);
    }

    internal static unsafe int EqualsDpi(HandleKindA* target, HandleKindA* other)
    {
        // Turns CompareHandleEquality's result into 1 when it is 0 and into 0 otherwise;
        // EqualsDpk, EqualsDpm, EqualsDpo, EqualsDpq and EqualsDps use the same rule.
        return CompareHandleEquality((Handle*)target, (Handle*)other) == 0 ? 1 : 0;
    }

    internal static unsafe void ReleaseDpi(HandleKindA* target)
    {
        ReleaseHandle((Handle*)target);
    }

    internal static unsafe int CompareDpj(CursorKindA* target, Handle* other)
    {
        // other is declared as a Handle but reinterpreted as a Cursor, so it has to point at
        // cursor-shaped data; the other CompareDp* cursor methods do the same.
        return CompareCursors((Cursor*)target, (Cursor*)other);
    }

    internal static unsafe CursorKindA* CopyAssignDpj(CursorKindA* target, CursorKindA* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe int CompareDpk(HandleKindB* target, Handle* other)
    {
        return CompareHandleEquality((Handle*)target, other);
    }

    internal static unsafe int EqualsDpk(HandleKindB* target, HandleKindB* other)
    {
        return CompareHandleEquality((Handle*)target, (Handle*)other) == 0 ? 1 : 0;
    }

    internal static unsafe void ReleaseDpk(HandleKindB* target)
    {
        ReleaseHandle((Handle*)target);
    }

    internal static unsafe int CompareDpl(CursorKindB* target, Handle* other)
    {
        return CompareCursors((Cursor*)target, (Cursor*)other);
    }

    internal static unsafe CursorKindB* CopyAssignDpl(CursorKindB* target, CursorKindB* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe int CompareDpm(HandleKindC* target, Handle* other)
    {
        return CompareHandleEquality((Handle*)target, other);
    }

    internal static unsafe int EqualsDpm(HandleKindC* target, HandleKindC* other)
    {
        return CompareHandleEquality((Handle*)target, (Handle*)other) == 0 ? 1 : 0;
    }

    internal static unsafe CursorKindB* CopyAssignDplB(CursorKindB* target, CursorKindB* source)
    {
        // Same body as CopyAssignDpl.
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe LanternRef* CopyAssignDcfB(LanternRef* target, LanternRef* source)
    {
        // Same shape as CopyAssignDcf, but the copy goes through AssignLanternAlt instead of
        // AssignLantern.
        AssignLanternAlt((Lantern*)target, (Lantern*)source);
        return target;
    }

    internal static unsafe int CompareDpn(CursorKindC* target, Handle* other)
    {
        return CompareCursors((Cursor*)target, (Cursor*)other);
    }

    internal static unsafe CursorKindC* CopyAssignDpn(CursorKindC* target, CursorKindC* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe int CompareDpo(HandleKindD* target, Handle* other)
    {
        return CompareHandleEquality((Handle*)target, other);
    }

    internal static unsafe int EqualsDpo(HandleKindD* target, HandleKindD* other)
    {
        return CompareHandleEquality((Handle*)target, (Handle*)other) == 0 ? 1 : 0;
    }

    internal static unsafe int CompareDpp(CursorKindD* target, Handle* other)
    {
        return CompareCursors((Cursor*)target, (Cursor*)other);
    }

    internal static unsafe CursorKindD* CopyAssignDpp(CursorKindD* target, CursorKindD* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe int CompareDpq(HandleKindE* target, Handle* other)
    {
        return CompareHandleEquality((Handle*)target, other);
    }

    internal static unsafe int EqualsDpq(HandleKindE* target, HandleKindE* other)
    {
        return CompareHandleEquality((Handle*)target, (Handle*)other) == 0 ? 1 : 0;
    }

    internal static unsafe void ReleaseDpq(HandleKindE* target)
    {
        ReleaseHandle((Handle*)target);
    }

    internal static unsafe int CompareDpr(CursorKindE* target, Handle* other)
    {
        return CompareCursors((Cursor*)target, (Cursor*)other);
    }

    internal static unsafe CursorKindE* CopyAssignDpr(CursorKindE* target, CursorKindE* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe int CompareDps(HandleKindF* target, Handle* other)
    {
        return CompareHandleEquality((Handle*)target, other);
    }

    internal static unsafe int EqualsDps(HandleKindF* target, HandleKindF* other)
    {
        return CompareHandleEquality((Handle*)target, (Handle*)other) == 0 ? 1 : 0;
    }

    internal static unsafe int CompareDpt(CursorKindF* target, Handle* other)
    {
        return CompareCursors((Cursor*)target, (Cursor*)other);
    }

    internal static unsafe CursorKindF* CopyAssignDpt(CursorKindF* target, CursorKindF* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe int ReturnZeroU(NativeUnits* units, CursorKindD* cursor)
    {
        // Both arguments are ignored; the result is always 0, as it also is in ReturnZeroUB.
        return 0;
    }

    internal static unsafe int ReturnZeroUB(NativeUnits* units, CursorKindF* cursor)
    {
        return 0;
    }

    internal static unsafe int ReturnHashCode(NativeUnits* units)
    {
        // Returns the same constant whatever units points to; the argument is never read.
        return 867398271;
    }

    internal static unsafe void ForwardDps(CollectionF* collection, void* target, void* source)
    {
        // collection is not read; the copy is between the two element slots, cast to HandleKindF.
        CopyHandleKindF((HandleKindF*)target, (HandleKindF*)source);
    }

    internal static unsafe void* GetValueDpv(CollectionF* collection, sbyte* name, Extent* extent)
    {
        // The collection is reinterpreted as a Cursor for the lookup; the GetValue methods for the
        // other collections and lists follow the same pattern.
        return GetCursorValue((Cursor*)collection, name, extent);
    }

    internal static unsafe CollectionF* CopyAssignDpv(CollectionF* target, CollectionF* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDpv(CollectionF* collection, int index, HandleKindF* item)
    {
        // The same collection is treated as a Reader here but as a Cursor in the getters and
        // comparisons, so its layout has to serve both views.
        SetReaderItem((Reader*)collection, index, (void*)item);
    }

    internal static unsafe int ContainsDpv(CollectionF* collection, HandleKindF* item)
    {
        // The item is passed untyped, and ReaderContains's int is returned as is.
        return ReaderContains((Reader*)collection, (void*)item);
    }

    internal static unsafe int CompareDpv(CollectionF* collection, Handle* other)
    {
        return CompareCursors((Cursor*)collection, (Cursor*)other);
    }

    internal static unsafe void ForwardDpq(CollectionE* collection, void* target, void* source)
    {
        // Copies HandleKindE elements; collection is never read.
        CopyHandleKindE((HandleKindE*)target, (HandleKindE*)source);
    }

    internal static unsafe void* GetValueDpw(CollectionE* collection, sbyte* name, Extent* extent)
    {
        return GetCursorValue((Cursor*)collection, name, extent);
    }

    internal static unsafe CollectionE* CopyAssignDpw(CollectionE* target, CollectionE* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDpw(CollectionE* collection, int index, HandleKindE* item)
    {
        SetReaderItem((Reader*)collection, index, (void*)item);
    }

    internal static unsafe int ContainsDpw(CollectionE* collection, HandleKindE* item)
    {
        return ReaderContains((Reader*)collection, (void*)item);
    }

    internal static unsafe int CompareDpw(CollectionE* collection, Handle* other)
    {
        return CompareCursors((Cursor*)collection, (Cursor*)other);
    }

    internal static unsafe void ForwardDpo(CollectionD* collection, void* target, void* source)
    {
        // Copies HandleKindD elements; collection is never read.
        CopyHandleKindD((HandleKindD*)target, (HandleKindD*)source);
    }

    internal static unsafe void* GetValueDpx(CollectionD* collection, sbyte* name, Extent* extent)
    {
        return GetCursorValue((Cursor*)collection, name, extent);
    }

    internal static unsafe CollectionD* CopyAssignDpx(CollectionD* target, CollectionD* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDpx(CollectionD* collection, int index, HandleKindD* item)
    {
        SetReaderItem((Reader*)collection, index, (void*)item);
    }

    internal static unsafe int ContainsDpx(CollectionD* collection, HandleKindD* item)
    {
        return ReaderContains((Reader*)collection, (void*)item);
    }

    internal static unsafe int CompareDpx(CollectionD* collection, Handle* other)
    {
        return CompareCursors((Cursor*)collection, (Cursor*)other);
    }

    internal static unsafe void ForwardDpm(CollectionC* collection, void* target, void* source)
    {
        // Copies HandleKindC elements; collection is never read.
        CopyHandleKindC((HandleKindC*)target, (HandleKindC*)source);
    }

    internal static unsafe void* GetValueDpy(CollectionC* collection, sbyte* name, Extent* extent)
    {
        return GetCursorValue((Cursor*)collection, name, extent);
    }

    internal static unsafe CollectionC* CopyAssignDpy(CollectionC* target, CollectionC* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDpy(CollectionC* collection, int index, HandleKindC* item)
    {
        SetReaderItem((Reader*)collection, index, (void*)item);
    }

    internal static unsafe int ContainsDpy(CollectionC* collection, HandleKindC* item)
    {
        return ReaderContains((Reader*)collection, (void*)item);
    }

    internal static unsafe int CompareDpy(CollectionC* collection, Handle* other)
    {
        return CompareCursors((Cursor*)collection, (Cursor*)other);
    }

    internal static unsafe void ForwardDpk(CollectionB* collection, void* target, void* source)
    {
        // Copies HandleKindB elements; collection is never read.
        CopyHandleKindB((HandleKindB*)target, (HandleKindB*)source);
    }

    internal static unsafe void* GetValueDpz(CollectionB* collection, sbyte* name, Extent* extent)
    {
        return GetCursorValue((Cursor*)collection, name, extent);
    }

    internal static unsafe CollectionB* CopyAssignDpz(CollectionB* target, CollectionB* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDpz(CollectionB* collection, int index, HandleKindB* item)
    {
        SetReaderItem((Reader*)collection, index, (void*)item);
    }

    internal static unsafe int ContainsDpz(CollectionB* collection, HandleKindB* item)
    {
        return ReaderContains((Reader*)collection, (void*)item);
    }

    internal static unsafe int CompareDpz(CollectionB* collection, Handle* other)
    {
        return CompareCursors((Cursor*)collection, (Cursor*)other);
    }

    internal static unsafe void* GetValueDqa(CollectionA* collection, sbyte* name, Extent* extent)
    {
        // CollectionA is reinterpreted as a Cursor, as in every other getter.
        return GetCursorValue((Cursor*)collection, name, extent);
    }

    internal static unsafe CollectionA* CopyAssignDqa(CollectionA* target, CollectionA* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDqa(CollectionA* collection, int index, HandleKindA* item)
    {
        SetReaderItem((Reader*)collection, index, (void*)item);
    }

    internal static unsafe int ContainsDqa(CollectionA* collection, HandleKindA* item)
    {
        return ReaderContains((Reader*)collection, (void*)item);
    }

    internal static unsafe int CompareDqa(CollectionA* collection, Handle* other)
    {
        return CompareCursors((Cursor*)collection, (Cursor*)other);
    }

    internal static unsafe void ForwardDnz(ListZ* list, void* target, void* source)
    {
        // Copies ItemZ elements; list is never read, and the forwarders for lists Y, X, W, U and T
        // differ only in item type.
        CopyItemZ((ItemZ*)target, (ItemZ*)source);
    }

    internal static unsafe void* GetValueDqi(ListZ* list, sbyte* name, Extent* extent)
    {
        return GetCursorValue((Cursor*)list, name, extent);
    }

    internal static unsafe ListZ* CopyAssignDqi(ListZ* target, ListZ* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDqi(ListZ* list, int index, ItemZ* item)
    {
        // List is reinterpreted as a Reader for the store, while the getter and comparison view it
        // as a Cursor.
        SetReaderItem((Reader*)list, index, (void*)item);
    }

    internal static unsafe int ContainsDqi(ListZ* list, ItemZ* item)
    {
        return ReaderContains((Reader*)list, (void*)item);
    }

    internal static unsafe int CompareDqi(ListZ* list, Handle* other)
    {
        return CompareCursors((Cursor*)list, (Cursor*)other);
    }

    internal static unsafe void ForwardDny(ListY* list, void* target, void* source)
    {
        // Copies ItemY elements; list is never read.
        CopyItemY((ItemY*)target, (ItemY*)source);
    }

    internal static unsafe void* GetValueDqj(ListY* list, sbyte* name, Extent* extent)
    {
        return GetCursorValue((Cursor*)list, name, extent);
    }

    internal static unsafe ListY* CopyAssignDqj(ListY* target, ListY* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDqj(ListY* list, int index, ItemY* item)
    {
        SetReaderItem((Reader*)list, index, (void*)item);
    }

    internal static unsafe int ContainsDqj(ListY* list, ItemY* item)
    {
        return ReaderContains((Reader*)list, (void*)item);
    }

    internal static unsafe int CompareDqj(ListY* list, Handle* other)
    {
        return CompareCursors((Cursor*)list, (Cursor*)other);
    }

    internal static unsafe void ForwardDnx(ListX* list, void* target, void* source)
    {
        // Copies ItemX elements; list is never read.
        CopyItemX((ItemX*)target, (ItemX*)source);
    }

    internal static unsafe void* GetValueDqk(ListX* list, sbyte* name, Extent* extent)
    {
        return GetCursorValue((Cursor*)list, name, extent);
    }

    internal static unsafe ListX* CopyAssignDqk(ListX* target, ListX* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDqk(ListX* list, int index, ItemX* item)
    {
        // Index and item reach SetReaderItem unchanged; any range checking is left to that call.
        SetReaderItem((Reader*)list, index, (void*)item);
    }

    internal static unsafe int ContainsDqk(ListX* list, ItemX* item)
    {
        return ReaderContains((Reader*)list, (void*)item);
    }

    internal static unsafe int CompareDqk(ListX* list, Handle* other)
    {
        return CompareCursors((Cursor*)list, (Cursor*)other);
    }

    internal static unsafe void ForwardDnw(ListW* list, void* target, void* source)
    {
        // Copies ItemW elements; list is never read.
        CopyItemW((ItemW*)target, (ItemW*)source);
    }

    internal static unsafe void* GetValueDql(ListW* list, sbyte* name, Extent* extent)
    {
        return GetCursorValue((Cursor*)list, name, extent);
    }

    internal static unsafe ListW* CopyAssignDql(ListW* target, ListW* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDql(ListW* list, int index, ItemW* item)
    {
        SetReaderItem((Reader*)list, index, (void*)item);
    }

    internal static unsafe int ContainsDql(ListW* list, ItemW* item)
    {
        return ReaderContains((Reader*)list, (void*)item);
    }

    internal static unsafe int CompareDql(ListW* list, Handle* other)
    {
        return CompareCursors((Cursor*)list, (Cursor*)other);
    }

    internal static unsafe void ForwardDnu(ListU* list, void* target, void* source)
    {
        // Copies ItemU elements; list is never read.
        CopyItemU((ItemU*)target, (ItemU*)source);
    }

    internal static unsafe void* GetValueDqm(ListU* list, sbyte* name, Extent* extent)
    {
        return GetCursorValue((Cursor*)list, name, extent);
    }

    internal static unsafe ListU* CopyAssignDqm(ListU* target, ListU* source)
    {
        AssignCursor((Cursor*)target, (Cursor*)source);
        return target;
    }

    internal static unsafe void SetItemDqm(ListU* list, int index, ItemU* item)
    {
        SetReaderItem((Reader*)list, index, (void*)item);
    }

    internal static unsafe int ContainsDqm(ListU* list, ItemU* item)
    {
        return ReaderContains((Reader*)list, (void*)item);
    }

    internal static unsafe int CompareDqm(ListU* list, Handle* other)
    {
        // other is reinterpreted as a Cursor, as in the other list comparisons.
        return CompareCursors((Cursor*)list, (Cursor*)other);
    }

    internal static unsafe void ForwardDnt(ListT* list, void* target, void* source)
    {
        // Copies ItemT elements; list is never read, as in the other forwarders.
        CopyItemT((ItemT*)target, (ItemT*)source);
    }
}
