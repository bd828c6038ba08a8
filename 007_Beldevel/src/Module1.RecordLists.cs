internal unsafe partial class Module1
{
    /// <summary>
    /// Both pointers are cast before the call: the record to Reader* and the item to void*.
    /// InsertAtRaw therefore works on the item without knowing its type. The index is passed
    /// through unchanged, so any range check happens inside InsertAtRaw, not here.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordK2 *self, int index, NativeItemK *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Adds the item through the same Reader* view of the record that InsertAt uses. Where the item
    /// ends up in the record is decided by AppendRaw, not by this wrapper.
    /// </summary>
    internal static unsafe void Append(NativeRecordK2 *self, NativeItemK *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Removal is keyed by the item pointer, not by a position. Which entry counts as a match, and
    /// what happens when none does, is decided inside RemoveRaw.
    /// </summary>
    internal static unsafe void RemoveItem(NativeRecordK2 *self, NativeItemK *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Returns IndexOfRaw's result as it is. Whatever value IndexOfRaw uses for an absent item
    /// reaches the caller unchanged.
    /// </summary>
    internal static unsafe int IndexOfItem(NativeRecordK2 *self, NativeItemK *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Turns CompareRaw's three-way result into a 0/1 flag. A CompareRaw result of 0 becomes 1. Any
    /// other result, such as -1 or 1, becomes 0. Callers that need the ordering should use
    /// CompareItems instead.
    /// </summary>
    internal static unsafe int ItemsEqual(NativeRecordK2 *self, NativeRecordK2 *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    /// <summary>
    /// The other record is typed as Handle* here, not NativeRecordK2*. Both pointers are still read
    /// through the Cursor* view, and CompareRaw's signed result is returned without change.
    /// </summary>
    internal static unsafe int CompareItems(NativeRecordK2 *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Lookup, copy and comparison read a record through the Cursor* view. Element edits such as
    /// insert, set, append and remove go through the Reader* view. The name and extent pointers are
    /// forwarded untouched, and the caller gets LocateRaw's void* result.
    /// </summary>
    internal static unsafe void *Locate(NativeRecordL2 *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    /// <summary>
    /// Copies other into self with CopyRaw, then returns self. Returning self lets the call be
    /// chained or used as the result of an assignment.
    /// </summary>
    internal static unsafe NativeRecordL2 *CopyFrom(NativeRecordL2 *self, NativeRecordL2 *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// Follows the same insert path as the NativeRecordK2 overload. Only the compile-time types of
    /// the record and item pointers differ, and both are cast away before InsertAtRaw runs.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordL2 *self, int index, NativeItemL *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// SetAt and InsertAt both take an index and an item, but they forward to different raw
    /// routines. SetAt calls SetAtRaw and InsertAt calls InsertAtRaw, so replacing one call with
    /// the other changes which routine runs on the record.
    /// </summary>
    internal static unsafe void SetAt(NativeRecordL2 *self, int index, NativeItemL *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Reaches AppendRaw through the Reader* view. The item pointer is passed as void*, so a
    /// pointer of the wrong item type would still compile if it were cast first.
    /// </summary>
    internal static unsafe void Append(NativeRecordL2 *self, NativeItemL *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Forwards to RemoveRaw with the item as void*. This overload is chosen by the NativeItemL*
    /// parameter type.
    /// </summary>
    internal static unsafe void RemoveItem(NativeRecordL2 *self, NativeItemL *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Returns IndexOfRaw's value unmodified for a NativeItemL item.
    /// </summary>
    internal static unsafe int IndexOfItem(NativeRecordL2 *self, NativeItemL *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Maps a CompareRaw result of 0 to 1 and every other result to 0. For example, a result of 1
    /// yields 0.
    /// </summary>
    internal static unsafe int ItemsEqual(NativeRecordL2 *self, NativeRecordL2 *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    /// <summary>
    /// Returns the signed CompareRaw result, so callers can order two records, not just test them
    /// for equality.
    /// </summary>
    internal static unsafe int CompareItems(NativeRecordL2 *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Uses the same Cursor* lookup as every other Locate overload here. Only the record's declared
    /// type selects this overload.
    /// </summary>
    internal static unsafe void *Locate(NativeRecordM2 *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    /// <summary>
    /// CopyRaw runs before self is returned, so the pointer the caller receives already holds
    /// other's copied state.
    /// </summary>
    internal static unsafe NativeRecordM2 *CopyFrom(NativeRecordM2 *self, NativeRecordM2 *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// Inserts a NativeItemM at index through InsertAtRaw. The item's type is not checked beyond
    /// the overload choice.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordM2 *self, int index, NativeItemM *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Replaces through SetAtRaw using the same Reader* cast as the insert and append calls for
    /// this record.
    /// </summary>
    internal static unsafe void SetAt(NativeRecordM2 *self, int index, NativeItemM *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Appends a NativeItemM through AppendRaw.
    /// </summary>
    internal static unsafe void Append(NativeRecordM2 *self, NativeItemM *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Removes by pointer through RemoveRaw.
    /// </summary>
    internal static unsafe void RemoveItem(NativeRecordM2 *self, NativeItemM *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Looks the item up through IndexOfRaw and hands back its result.
    /// </summary>
    internal static unsafe int IndexOfItem(NativeRecordM2 *self, NativeItemM *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Only an exact CompareRaw result of 0 produces 1. Any nonzero result produces 0.
    /// </summary>
    internal static unsafe int ItemsEqual(NativeRecordM2 *self, NativeRecordM2 *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    /// <summary>
    /// Reads both sides as Cursor* and returns CompareRaw's result as it is.
    /// </summary>
    internal static unsafe int CompareItems(NativeRecordM2 *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Locate for NativeRecordN2 forwards the record, name and extent to LocateRaw.
    /// </summary>
    internal static unsafe void *Locate(NativeRecordN2 *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    /// <summary>
    /// Copies from other into self, then returns self for chaining.
    /// </summary>
    internal static unsafe NativeRecordN2 *CopyFrom(NativeRecordN2 *self, NativeRecordN2 *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// The index goes to InsertAtRaw unchecked. Callers rely on InsertAtRaw's own handling of
    /// indexes outside the record's range.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordN2 *self, int index, NativeItemN *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// SetAtRaw receives the same untyped item pointer that InsertAtRaw would receive.
    /// </summary>
    internal static unsafe void SetAt(NativeRecordN2 *self, int index, NativeItemN *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Append for NativeItemN items.
    /// </summary>
    internal static unsafe void Append(NativeRecordN2 *self, NativeItemN *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Remove for NativeItemN items, keyed by pointer.
    /// </summary>
    internal static unsafe void RemoveItem(NativeRecordN2 *self, NativeItemN *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// IndexOf for NativeItemN items, returning IndexOfRaw's value.
    /// </summary>
    internal static unsafe int IndexOfItem(NativeRecordN2 *self, NativeItemN *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Collapses the three-way comparison into 1 for equal and 0 otherwise.
    /// </summary>
    internal static unsafe int ItemsEqual(NativeRecordN2 *self, NativeRecordN2 *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    /// <summary>
    /// Ordering comparison against a Handle*, passing CompareRaw's sign straight through.
    /// </summary>
    internal static unsafe int CompareItems(NativeRecordN2 *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// The NativeRecordO2 lookup shares LocateRaw with all the other record types.
    /// </summary>
    internal static unsafe void *Locate(NativeRecordO2 *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    /// <summary>
    /// CopyRaw copies other into self, and self is returned.
    /// </summary>
    internal static unsafe NativeRecordO2 *CopyFrom(NativeRecordO2 *self, NativeRecordO2 *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// Inserts a NativeItemO at the given index through the Reader* view.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordO2 *self, int index, NativeItemO *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Overwrites the entry at index through SetAtRaw.
    /// </summary>
    internal static unsafe void SetAt(NativeRecordO2 *self, int index, NativeItemO *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Adds a NativeItemO through AppendRaw.
    /// </summary>
    internal static unsafe void Append(NativeRecordO2 *self, NativeItemO *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Removes a NativeItemO by pointer.
    /// </summary>
    internal static unsafe void RemoveItem(NativeRecordO2 *self, NativeItemO *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Finds a NativeItemO through IndexOfRaw.
    /// </summary>
    internal static unsafe int IndexOfItem(NativeRecordO2 *self, NativeItemO *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Returns 1 when CompareRaw gives 0, and 0 for any other result.
    /// </summary>
    internal static unsafe int ItemsEqual(NativeRecordO2 *self, NativeRecordO2 *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    /// <summary>
    /// Passes CompareRaw's ordering result straight back.
    /// </summary>
    internal static unsafe int CompareItems(NativeRecordO2 *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Locate for NativeRecordP2 through the Cursor* view.
    /// </summary>
    internal static unsafe void *Locate(NativeRecordP2 *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    /// <summary>
    /// Copy for NativeRecordP2 that returns the destination pointer.
    /// </summary>
    internal static unsafe NativeRecordP2 *CopyFrom(NativeRecordP2 *self, NativeRecordP2 *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// The item pointer becomes void* before InsertAtRaw, so the raw routine handles NativeItemP by
    /// its storage alone.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordP2 *self, int index, NativeItemP *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// SetAt for NativeRecordP2.
    /// </summary>
    internal static unsafe void SetAt(NativeRecordP2 *self, int index, NativeItemP *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Append for NativeRecordP2.
    /// </summary>
    internal static unsafe void Append(NativeRecordP2 *self, NativeItemP *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Remove for NativeRecordP2, keyed by item pointer.
    /// </summary>
    internal static unsafe void RemoveItem(NativeRecordP2 *self, NativeItemP *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Lookup by item for NativeRecordP2.
    /// </summary>
    internal static unsafe int IndexOfItem(NativeRecordP2 *self, NativeItemP *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Equality flag derived from CompareRaw, with 0 mapping to 1.
    /// </summary>
    internal static unsafe int ItemsEqual(NativeRecordP2 *self, NativeRecordP2 *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    /// <summary>
    /// Signed comparison for NativeRecordP2.
    /// </summary>
    internal static unsafe int CompareItems(NativeRecordP2 *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// NativeRecordQ drops the numeric suffix the earlier record types carry, but it uses the same
    /// LocateRaw path.
    /// </summary>
    internal static unsafe void *Locate(NativeRecordQ *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    /// <summary>
    /// CopyFrom for NativeRecordQ returns self after CopyRaw.
    /// </summary>
    internal static unsafe NativeRecordQ *CopyFrom(NativeRecordQ *self, NativeRecordQ *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// InsertAt for NativeItemQ.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordQ *self, int index, NativeItemQ *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// SetAt for NativeItemQ.
    /// </summary>
    internal static unsafe void SetAt(NativeRecordQ *self, int index, NativeItemQ *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Append for NativeItemQ.
    /// </summary>
    internal static unsafe void Append(NativeRecordQ *self, NativeItemQ *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// RemoveItem for NativeItemQ.
    /// </summary>
    internal static unsafe void RemoveItem(NativeRecordQ *self, NativeItemQ *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// IndexOfItem for NativeItemQ.
    /// </summary>
    internal static unsafe int IndexOfItem(NativeRecordQ *self, NativeItemQ *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Equality flag for NativeRecordQ.
    /// </summary>
    internal static unsafe int ItemsEqual(NativeRecordQ *self, NativeRecordQ *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    /// <summary>
    /// Ordering comparison for NativeRecordQ.
    /// </summary>
    internal static unsafe int CompareItems(NativeRecordQ *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// The copy runs between target and source, both cast to Cursor*, not between self and another
    /// record. Both pointers must therefore address objects that CopyRaw can read and write through
    /// that view.
    /// </summary>
    internal static unsafe void CopyState(NativeRecordR *self, void *target, void *source)
    {
        CopyRaw((Cursor*)target, (Cursor*)source);
    }

    /// <summary>
    /// Locate for NativeRecordR.
    /// </summary>
    internal static unsafe void *Locate(NativeRecordR *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    /// <summary>
    /// CopyFrom for NativeRecordR, chained through the returned self.
    /// </summary>
    internal static unsafe NativeRecordR *CopyFrom(NativeRecordR *self, NativeRecordR *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// Inserts a NativeItemR through the Reader* view.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordR *self, int index, NativeItemR *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// SetAt for NativeItemR.
    /// </summary>
    internal static unsafe void SetAt(NativeRecordR *self, int index, NativeItemR *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Append for NativeItemR.
    /// </summary>
    internal static unsafe void Append(NativeRecordR *self, NativeItemR *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// RemoveItem for NativeItemR.
    /// </summary>
    internal static unsafe void RemoveItem(NativeRecordR *self, NativeItemR *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// IndexOfItem for NativeItemR.
    /// </summary>
    internal static unsafe int IndexOfItem(NativeRecordR *self, NativeItemR *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Equality flag for NativeRecordR: 1 only when CompareRaw gives 0.
    /// </summary>
    internal static unsafe int ItemsEqual(NativeRecordR *self, NativeRecordR *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    /// <summary>
    /// Signed comparison for NativeRecordR.
    /// </summary>
    internal static unsafe int CompareItems(NativeRecordR *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Despite its name, this method appends nothing. It calls CopyHandle30 to copy one
    /// NativeHandle30 from source into target, with both void* arguments cast to NativeHandle30*.
    /// </summary>
    internal static unsafe void AppendNative(NativeRecordS *self, void *target, void *source)
    {
        CopyHandle30((NativeHandle30*)target, (NativeHandle30*)source);
    }

    /// <summary>
    /// Locate for NativeRecordS.
    /// </summary>
    internal static unsafe void *Locate(NativeRecordS *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    /// <summary>
    /// CopyFrom for NativeRecordS.
    /// </summary>
    internal static unsafe NativeRecordS *CopyFrom(NativeRecordS *self, NativeRecordS *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// The elements of NativeRecordS are typed NativeHandle30, the same type that AppendNative
    /// copies. Here they are inserted through InsertAtRaw.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordS *self, int index, NativeHandle30 *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// SetAt with a NativeHandle30 item.
    /// </summary>
    internal static unsafe void SetAt(NativeRecordS *self, int index, NativeHandle30 *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    /// <summary>
    /// Append with a NativeHandle30 item.
    /// </summary>
    internal static unsafe void Append(NativeRecordS *self, NativeHandle30 *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Removal of a NativeHandle30 by pointer.
    /// </summary>
    internal static unsafe void RemoveItem(NativeRecordS *self, NativeHandle30 *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Lookup of a NativeHandle30 by pointer.
    /// </summary>
    internal static unsafe int IndexOfItem(NativeRecordS *self, NativeHandle30 *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    /// <summary>
    /// Equality flag for NativeRecordS.
    /// </summary>
    internal static unsafe int ItemsEqual(NativeRecordS *self, NativeRecordS *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    /// <summary>
    /// Signed comparison for NativeRecordS.
    /// </summary>
    internal static unsafe int CompareItems(NativeRecordS *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies source into target through CopyRaw using Cursor* casts, the same way as the
    /// NativeRecordR overload.
    /// </summary>
    internal static unsafe void CopyState(NativeRecordT *self, void *target, void *source)
    {
        CopyRaw((Cursor*)target, (Cursor*)source);
    }

    internal static unsafe void *Locate(NativeRecordT *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordT *CopyFrom(NativeRecordT *self, NativeRecordT *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// NativeRecordT holds NativeHandle22 items. The raw calls treat them only as void*.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordT *self, int index, NativeHandle22 *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordT *self, int index, NativeHandle22 *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordT *self, NativeHandle22 *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordT *self, NativeHandle22 *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordT *self, NativeHandle22 *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordT *self, NativeRecordT *other)
    {
        // The equality test reduces CompareRaw's result to 1 or 0.
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordT *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    internal static unsafe void *Locate(NativeRecordU *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordU *CopyFrom(NativeRecordU *self, NativeRecordU *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// InsertAt for NativeItemU, using the same InsertAtRaw path as the other records.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordU *self, int index, NativeItemU *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordU *self, int index, NativeItemU *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordU *self, NativeItemU *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordU *self, NativeItemU *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordU *self, NativeItemU *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordU *self, NativeRecordU *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordU *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies one NativeKeyV from source to target with CopyKeyV, casting both void* arguments
    /// first.
    /// </summary>
    internal static unsafe void CopyKeys(NativeRecordV *self, void *target, void *source)
    {
        CopyKeyV((NativeKeyV*)target, (NativeKeyV*)source);
    }

    internal static unsafe void *Locate(NativeRecordV *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordV *CopyFrom(NativeRecordV *self, NativeRecordV *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// NativeRecordV holds NativeKeyV items, the type that CopyKeys copies. The item is inserted
    /// through InsertAtRaw.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordV *self, int index, NativeKeyV *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordV *self, int index, NativeKeyV *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordV *self, NativeKeyV *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordV *self, NativeKeyV *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordV *self, NativeKeyV *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordV *self, NativeRecordV *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordV *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies one NativeKeyW from source to target with CopyKeyW.
    /// </summary>
    internal static unsafe void CopyKeysNative(NativeRecordW *self, void *target, void *source)
    {
        CopyKeyW((NativeKeyW*)target, (NativeKeyW*)source);
    }

    internal static unsafe void *Locate(NativeRecordW *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordW *CopyFrom(NativeRecordW *self, NativeRecordW *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    internal static unsafe void InsertAt(NativeRecordW *self, int index, NativeKeyW *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordW *self, int index, NativeKeyW *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordW *self, NativeKeyW *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordW *self, NativeKeyW *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordW *self, NativeKeyW *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordW *self, NativeRecordW *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordW *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies one NativeValueX from source to target with CopyValueX.
    /// </summary>
    internal static unsafe void CopyValuesNative(NativeRecordX *self, void *target, void *source)
    {
        CopyValueX((NativeValueX*)target, (NativeValueX*)source);
    }

    internal static unsafe void *Locate(NativeRecordX *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordX *CopyFrom(NativeRecordX *self, NativeRecordX *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    internal static unsafe void InsertAt(NativeRecordX *self, int index, NativeValueX *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordX *self, int index, NativeValueX *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordX *self, NativeValueX *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordX *self, NativeValueX *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordX *self, NativeValueX *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordX *self, NativeRecordX *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordX *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies one NativeValueY from source to target with CopyValueY.
    /// </summary>
    internal static unsafe void CopyValuesNative(NativeRecordY *self, void *target, void *source)
    {
        CopyValueY((NativeValueY*)target, (NativeValueY*)source);
    }

    internal static unsafe void *Locate(NativeRecordY *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordY *CopyFrom(NativeRecordY *self, NativeRecordY *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    internal static unsafe void InsertAt(NativeRecordY *self, int index, NativeValueY *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordY *self, int index, NativeValueY *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordY *self, NativeValueY *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordY *self, NativeValueY *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordY *self, NativeValueY *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordY *self, NativeRecordY *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordY *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies one NativeKeyZ from source to target with CopyKeyZ.
    /// </summary>
    internal static unsafe void CopyKeysNative(NativeRecordZ *self, void *target, void *source)
    {
        CopyKeyZ((NativeKeyZ*)target, (NativeKeyZ*)source);
    }

    internal static unsafe void *Locate(NativeRecordZ *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordZ *CopyFrom(NativeRecordZ *self, NativeRecordZ *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    internal static unsafe void InsertAt(NativeRecordZ *self, int index, NativeKeyZ *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordZ *self, int index, NativeKeyZ *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordZ *self, NativeKeyZ *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordZ *self, NativeKeyZ *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordZ *self, NativeKeyZ *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordZ *self, NativeRecordZ *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordZ *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies one NativeKeyEntry from source to target with CopyKeyEntry.
    /// </summary>
    internal static unsafe void CopyKeysNative(NativeKeyList *self, void *target, void *source)
    {
        CopyKeyEntry((NativeKeyEntry*)target, (NativeKeyEntry*)source);
    }

    internal static unsafe void *Locate(NativeKeyList *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeKeyList *CopyFrom(NativeKeyList *self, NativeKeyList *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// NativeKeyList offers SetAt, IndexOfItem, Locate, CopyFrom and CompareItems here. Items can
    /// only be replaced in place by index, through SetAtRaw.
    /// </summary>
    internal static unsafe void SetAt(NativeKeyList *self, int index, NativeKeyEntry *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeKeyList *self, NativeKeyEntry *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int CompareItems(NativeKeyList *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    internal static unsafe void *Locate(NativeEntryList *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeEntryList *CopyFrom(NativeEntryList *self, NativeEntryList *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// Replaces the NativeEntry at index through SetAtRaw.
    /// </summary>
    internal static unsafe void SetAt(NativeEntryList *self, int index, NativeEntry *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeEntryList *self, NativeEntry *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int CompareItems(NativeEntryList *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    internal static unsafe void *Locate(NativeRecordAA *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordAA *CopyFrom(NativeRecordAA *self, NativeRecordAA *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// InsertAt for NativeItemAA.
    /// </summary>
    internal static unsafe void InsertAt(NativeRecordAA *self, int index, NativeItemAA *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordAA *self, int index, NativeItemAA *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordAA *self, NativeItemAA *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordAA *self, NativeItemAA *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordAA *self, NativeItemAA *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordAA *self, NativeRecordAA *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordAA *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies source into target through CopyRaw, the same way as the NativeRecordR and
    /// NativeRecordT versions.
    /// </summary>
    internal static unsafe void CopyState(NativeRecordAB *self, void *target, void *source)
    {
        CopyRaw((Cursor*)target, (Cursor*)source);
    }

    internal static unsafe void *Locate(NativeRecordAB *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordAB *CopyFrom(NativeRecordAB *self, NativeRecordAB *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    internal static unsafe void InsertAt(NativeRecordAB *self, int index, NativeItemAB *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordAB *self, int index, NativeItemAB *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordAB *self, NativeItemAB *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordAB *self, NativeItemAB *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordAB *self, NativeItemAB *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordAB *self, NativeRecordAB *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordAB *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies source into target through CopyRaw for NativeRecordAC.
    /// </summary>
    internal static unsafe void CopyState(NativeRecordAC *self, void *target, void *source)
    {
        CopyRaw((Cursor*)target, (Cursor*)source);
    }

    internal static unsafe void *Locate(NativeRecordAC *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordAC *CopyFrom(NativeRecordAC *self, NativeRecordAC *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    internal static unsafe void InsertAt(NativeRecordAC *self, int index, NativeItemAC *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordAC *self, int index, NativeItemAC *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordAC *self, NativeItemAC *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordAC *self, NativeItemAC *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordAC *self, NativeItemAC *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordAC *self, NativeRecordAC *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordAC *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies one NativeValueAD from source to target with CopyValueAD.
    /// </summary>
    internal static unsafe void CopyValuesNative(NativeRecordAD *self, void *target, void *source)
    {
        CopyValueAD((NativeValueAD*)target, (NativeValueAD*)source);
    }

    internal static unsafe void *Locate(NativeRecordAD *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordAD *CopyFrom(NativeRecordAD *self, NativeRecordAD *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    internal static unsafe void InsertAt(NativeRecordAD *self, int index, NativeValueAD *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordAD *self, int index, NativeValueAD *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordAD *self, NativeValueAD *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordAD *self, NativeValueAD *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordAD *self, NativeValueAD *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordAD *self, NativeRecordAD *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordAD *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Copies source into target through CopyRaw for NativeRecordAE.
    /// </summary>
    internal static unsafe void CopyState(NativeRecordAE *self, void *target, void *source)
    {
        CopyRaw((Cursor*)target, (Cursor*)source);
    }

    internal static unsafe void *Locate(NativeRecordAE *self, sbyte *name, Extent *extent)
    {
        return LocateRaw((Cursor*)self, name, extent);
    }

    internal static unsafe NativeRecordAE *CopyFrom(NativeRecordAE *self, NativeRecordAE *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    internal static unsafe void InsertAt(NativeRecordAE *self, int index, NativeItemAE *item)
    {
        InsertAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void SetAt(NativeRecordAE *self, int index, NativeItemAE *item)
    {
        SetAtRaw((Reader*)self, index, (void*)item);
    }

    internal static unsafe void Append(NativeRecordAE *self, NativeItemAE *item)
    {
        AppendRaw((Reader*)self, (void*)item);
    }

    internal static unsafe void RemoveItem(NativeRecordAE *self, NativeItemAE *item)
    {
        RemoveRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int IndexOfItem(NativeRecordAE *self, NativeItemAE *item)
    {
        return IndexOfRaw((Reader*)self, (void*)item);
    }

    internal static unsafe int ItemsEqual(NativeRecordAE *self, NativeRecordAE *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other) is 0 ? 1 : 0;
    }

    internal static unsafe int CompareItems(NativeRecordAE *self, Handle *other)
    {
        return CompareRaw((Cursor*)self, (Cursor*)other);
    }

    /// <summary>
    /// Releases the block with FreeSized and a fixed size of 256. The TrackBlockPool version passes
    /// 128, so each pool must release its blocks through its own overload.
    /// </summary>
    internal static unsafe void FreeBlock(SignalBlockPool *self, void *block)
    {
        FreeSized(block, 256);
    }

    /// <summary>
    /// Merges other into self with MergeRaw through the Reader* view, then returns self so the call
    /// can be chained.
    /// </summary>
    internal static unsafe SignalBlockPool *MergeFrom(SignalBlockPool *self, SignalBlockPool *other)
    {
        MergeRaw((Reader*)self, (Reader*)other);
        return self;
    }

    /// <summary>
    /// Always returns 0, whatever other points to. Every comparison of a SignalBlockPool therefore
    /// reports equal.
    /// </summary>
    internal static unsafe int CompareStub(SignalBlockPool *self, Handle *other)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any extent, count and stream. None of the arguments are read.
    /// </summary>
    internal static unsafe int ReturnZero(SignalCore *self, Extent *extent, int count, Stream2 *stream)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 regardless of the state of the SignalCore.
    /// </summary>
    internal static unsafe int ReturnZero(SignalCore *self)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any probe and count.
    /// </summary>
    internal static unsafe int ReturnZero(SignalCore *self, Probe *probe, int count)
    {
        return 0;
    }

    /// <summary>
    /// Three-way comparison of two doubles read through the void* arguments. For example, left 1.5
    /// and right 2.0 give -1, and 3.0 against 3.0 gives 0. If either value is NaN, both &lt; and
    /// &gt; are false, so the result is 0.
    /// </summary>
    internal static unsafe int CompareDoubles(SignalCore *self, void *left, void *right, int flags)
    {
        var leftValue = *(double*)left;
        var rightValue = *(double*)right;

        return leftValue < rightValue ? -1 : leftValue > rightValue ? 1 : 0;
    }

    /// <summary>
    /// Reinterprets GetSlot's result as double*. Any read through it treats the slot's bytes as a
    /// double.
    /// </summary>
    internal static unsafe double *GetDoubleSlot(SignalCore *self, int index)
    {
        return (double*)GetSlot((Grid*)self, index);
    }

    /// <summary>
    /// Compares two SignalCore objects through the Grid* view and returns CompareGrid's result
    /// unchanged.
    /// </summary>
    internal static unsafe int CompareSlots(SignalCore *self, Handle *other)
    {
        return CompareGrid((Grid*)self, (Grid*)other);
    }

    /// <summary>
    /// Compares two SignalTag objects through the same Grid* view as SignalCore, returning
    /// CompareGrid's result.
    /// </summary>
    internal static unsafe int CompareSlots(SignalTag *self, Handle *other)
    {
        return CompareGrid((Grid*)self, (Grid*)other);
    }

    /// <summary>
    /// Releases the block with FreeSized and a fixed size of 128, half the size used by
    /// SignalBlockPool.
    /// </summary>
    internal static unsafe void FreeBlock(TrackBlockPool *self, void *block)
    {
        FreeSized(block, 128);
    }

    /// <summary>
    /// Merges other into self through MergeRaw and returns self, as in the SignalBlockPool version.
    /// </summary>
    internal static unsafe TrackBlockPool *MergeFrom(TrackBlockPool *self, TrackBlockPool *other)
    {
        MergeRaw((Reader*)self, (Reader*)other);
        return self;
    }

    /// <summary>
    /// Returns 0 for every other handle, so all comparisons report equal.
    /// </summary>
    internal static unsafe int CompareStub(TrackBlockPool *self, Handle *other)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 without reading the extent, count or stream.
    /// </summary>
    internal static unsafe int ReturnZero(TrackCore *self, Extent *extent, int count, Stream2 *stream)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any TrackCore.
    /// </summary>
    internal static unsafe int ReturnZero(TrackCore *self)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any probe and count.
    /// </summary>
    internal static unsafe int ReturnZero(TrackCore *self, Probe *probe, int count)
    {
        return 0;
    }

    /// <summary>
    /// Float version of the three-way comparison. For example, 2.5f against 2.5f gives 0, and 4.0f
    /// against 1.0f gives 1. A NaN on either side yields 0.
    /// </summary>
    internal static unsafe int CompareFloats(TrackCore *self, void *left, void *right, int flags)
    {
        var leftValue = *(float*)left;
        var rightValue = *(float*)right;

        return leftValue < rightValue ? -1 : leftValue > rightValue ? 1 : 0;
    }

    /// <summary>
    /// Reinterprets GetSlot's result as float*. The slots are read as 4-byte floats, not as the
    /// 8-byte doubles used by SignalCore.
    /// </summary>
    internal static unsafe float *GetFloatSlot(TrackCore *self, int index)
    {
        return (float*)GetSlot((Grid*)self, index);
    }

    /// <summary>
    /// Compares two TrackCore objects through CompareGrid.
    /// </summary>
    internal static unsafe int CompareSlots(TrackCore *self, Handle *other)
    {
        return CompareGrid((Grid*)self, (Grid*)other);
    }

    /// <summary>
    /// Compares two TrackTag objects through CompareGrid.
    /// </summary>
    internal static unsafe int CompareSlots(TrackTag *self, Handle *other)
    {
        return CompareGrid((Grid*)self, (Grid*)other);
    }

    /// <summary>
    /// Compares two NativeTag objects through CompareGrid.
    /// </summary>
    internal static unsafe int CompareSlots(NativeTag *self, Handle *other)
    {
        return CompareGrid((Grid*)self, (Grid*)other);
    }

    /// <summary>
    /// Destroys the record first, then releases its memory only if flag bit 1 is set. For flags 0
    /// or 4, nothing is freed. For flags 1, FreeObject is called. For flags 5, FreeSized is called
    /// with a size of 72. The pointer is returned in every case.
    /// </summary>
    internal static unsafe void* ReleaseNative(NativeRecordA *self, uint flags)
    {
        // Runs before any release, so the record's contents are torn down while its memory is
        // still allocated.
        DestroyRecordA(self);
        if ((flags & 1) != 0)
        {
            // Bit 4 only matters when bit 1 is set. It chooses between FreeObject and FreeSized
            // with the fixed size 72.
            if ((flags & 4) == 0) FreeObject(self);
            else FreeSized(self, 72);
        }
        return self;
    }

    /// <summary>
    /// Same release pattern for NativeRecordB2: DestroyRecordB first, then the flag-driven free.
    /// </summary>
    internal static unsafe void* ReleaseNative(NativeRecordB2 *self, uint flags)
    {
        DestroyRecordB(self);
        if ((flags & 1) != 0)
        {
            if ((flags & 4) == 0) FreeObject(self);
            else FreeSized(self, 72);
        }
        return self;
    }

    /// <summary>
    /// Resets the state by casting it to NativeRecordAL* and calling ResetRecordAL.
    /// </summary>
    internal static unsafe void ResetState(NativeRecordState *self)
    {
        ResetRecordAL((NativeRecordAL*)self);
    }

    internal static unsafe NativeRecordState *CopyFrom(NativeRecordState *self, NativeRecordState *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// Makes the same CopyRaw call as CopyFrom and also returns self, so the two methods give the
    /// same result.
    /// </summary>
    internal static unsafe NativeRecordState *CopyFrom2(NativeRecordState *self, NativeRecordState *other)
    {
        CopyRaw((Cursor*)self, (Cursor*)other);
        return self;
    }

    /// <summary>
    /// Unlike the other ReleaseNative overloads, this one tears the record down with ResetRecordAL,
    /// the call ResetState uses, not with a DestroyRecord routine. The flag handling that follows
    /// is the same.
    /// </summary>
    internal static unsafe void* ReleaseNative(NativeRecordState *self, uint flags)
    {
        ResetRecordAL((NativeRecordAL*)self);
        if ((flags & 1) != 0)
        {
            if ((flags & 4) == 0) FreeObject(self);
            else FreeSized(self, 72);
        }
        return self;
    }

    /// <summary>
    /// Release for NativeRecordC2: DestroyRecordC first, then the free chosen by flags.
    /// </summary>
    internal static unsafe void* ReleaseNative(NativeRecordC2 *self, uint flags)
    {
        DestroyRecordC(self);
        if ((flags & 1) != 0)
        {
            if ((flags & 4) == 0) FreeObject(self);
            else FreeSized(self, 72);
        }
        return self;
    }

    /// <summary>
    /// Release for NativeRecordD2: DestroyRecordD first, then the free chosen by flags.
    /// </summary>
    internal static unsafe void* ReleaseNative(NativeRecordD2 *self, uint flags)
    {
        DestroyRecordD(self);
        if ((flags & 1) != 0)
        {
            if ((flags & 4) == 0) FreeObject(self);
            else FreeSized(self, 72);
        }
        return self;
    }

    /// <summary>
    /// Release for NativeRecordE2: DestroyRecordE first, then the free chosen by flags.
    /// </summary>
    internal static unsafe void* ReleaseNative(NativeRecordE2 *self, uint flags)
    {
        DestroyRecordE(self);
        if ((flags & 1) != 0)
        {
            if ((flags & 4) == 0) FreeObject(self);
            else FreeSized(self, 72);
        }
        return self;
    }

    /// <summary>
    /// Release for NativeRecordF2: DestroyRecordF first, then the free chosen by flags.
    /// </summary>
    internal static unsafe void* ReleaseNative(NativeRecordF2 *self, uint flags)
    {
        DestroyRecordF(self);
        if ((flags & 1) != 0)
        {
            if ((flags & 4) == 0) FreeObject(self);
            else FreeSized(self, 72);
        }
        return self;
    }

    /// <summary>
    /// Release for NativeRecordG2: DestroyRecordG first, then the free chosen by flags.
    /// </summary>
    internal static unsafe void* ReleaseNative(NativeRecordG2 *self, uint flags)
    {
        DestroyRecordG(self);
        if ((flags & 1) != 0)
        {
            if ((flags & 4) == 0) FreeObject(self);
            else FreeSized(self, 72);
        }
        return self;
    }

    /// <summary>
    /// Assigns other to self through AssignRaw on the NativeAssignable view, not through CopyRaw,
    /// and returns self for chaining.
    /// </summary>
    internal static unsafe NativeRecordJ *Assign(NativeRecordJ *self, NativeRecordJ *other)
    {
        AssignRaw((NativeAssignable*)self, (NativeAssignable*)other);
        return self;
    }

    /// <summary>
    /// Release for NativeRecordH2: DestroyRecordH first, then the free chosen by flags.
    /// </summary>
    internal static unsafe void* ReleaseNative(NativeRecordH2 *self, uint flags)
    {
        DestroyRecordH(self);
        if ((flags & 1) != 0)
        {
            if ((flags & 4) == 0) FreeObject(self);
            else FreeSized(self, 72);
        }
        return self;
    }

    /// <summary>
    /// Clears the record by casting it to NativeRecordAK* and calling ClearRecordAK.
    /// </summary>
    internal static unsafe void Clear(NativeRecordI *self)
    {
        ClearRecordAK((NativeRecordAK*)self);
    }

}
