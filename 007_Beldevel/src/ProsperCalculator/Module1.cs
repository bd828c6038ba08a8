/*
 * Gives many native record types one shared set of pointer-level helpers, with one fixed shape for
 * each kind of operation. Compare reads a Handle* as the record's own type and returns what
 * CompareRecords reports; a few types instead view both sides as NativeCompareBase*. IsEqual turns
 * that result into an int flag. Destroy runs a destructor first and then, depending on bits in its
 * flag argument, passes the memory to one of two OperatorDelete overloads. Destruct, Assign and
 * MoveAssign forward to helpers on another pointer type, and the GetInterface overloads just
 * return 0. None of these methods keeps state of its own.
 */
namespace ProsperCalculator
{
    static partial class Module1
    {

        /// <summary>
        /// The result is an int flag rather than a bool. A CompareRecords result of 0 yields 1, and
        /// any other value, negative or positive, yields 0, so callers should test for nonzero
        /// instead of for a particular value.
        /// </summary>
        internal static unsafe int IsEqual(NativeHandle77* d, NativeHandle77* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Bit value 1 of g decides whether memory is released at all; bit value 4 matters only
        /// when bit 1 is set, and then picks the two-argument OperatorDelete with 1840. For
        /// example, g=0 or g=4 runs only Destruct, g=1 adds OperatorDelete(d), and g=5 adds
        /// OperatorDelete(d, 1840). Other bits such as 2 are ignored. The destructor always runs
        /// before any release, and d is returned unchanged either way.
        /// </summary>
        internal static unsafe void* Destroy(NativeHandle77* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 1840UL); } } return d; }

        /// <summary>
        /// The second operand arrives as Handle* and is reinterpreted as NativeRecordB* with no
        /// check. The caller must therefore pass a pointer that really addresses a NativeRecordB.
        /// The int returned is CompareRecords' value, unchanged.
        /// </summary>
        internal static unsafe int Compare(NativeRecordB* d, Handle* g) { return CompareRecords(d, (NativeRecordB*)g); }

        /// <summary>
        /// Both operands are already typed here, so no cast is needed. Equality means
        /// CompareRecords returned exactly 0, which maps to 1.
        /// </summary>
        internal static unsafe int IsEqual(NativeRecordB* d, NativeRecordB* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Same pattern as the other Compare overloads. The Handle* is trusted to address a
        /// NativeRecordC, and the raw CompareRecords value is passed straight through.
        /// </summary>
        internal static unsafe int Compare(NativeRecordC* d, Handle* g) { return CompareRecords(d, (NativeRecordC*)g); }

        internal static unsafe int IsEqual(NativeRecordC* d, NativeRecordC* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// With g=3 (bits 1 and 2) only bit 1 counts, so this calls OperatorDelete(d). With g=7 bit
        /// 4 is also set, so the call becomes OperatorDelete(d, 3680).
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordC* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 3680UL); } } return d; }

        /// <summary>
        /// The cast from Handle* to NativeRecordD* is unchecked, so a mismatched argument type
        /// leads CompareRecords to read the wrong layout.
        /// </summary>
        internal static unsafe int Compare(NativeRecordD* d, Handle* g) { return CompareRecords(d, (NativeRecordD*)g); }

        /// <summary>
        /// This IsEqual builds on CompareRecords, so two D records count as equal exactly when
        /// their Compare result would be 0.
        /// </summary>
        internal static unsafe int IsEqual(NativeRecordD* d, NativeRecordD* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// The E record is compared through the same unchecked reinterpretation of the Handle*
        /// argument.
        /// </summary>
        internal static unsafe int Compare(NativeRecordE* d, Handle* g) { return CompareRecords(d, (NativeRecordE*)g); }

        internal static unsafe int IsEqual(NativeRecordE* d, NativeRecordE* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// F has no teardown of its own here. The pointer is reinterpreted as NativeRecordQ and Q's
        /// destructor runs on the same address, so F has to begin with a layout that Q's destructor
        /// can work on.
        /// </summary>
        internal static unsafe void Destruct(NativeRecordF* d) { Destruct((NativeRecordQ*)d); }

        /// <summary>
        /// The copy is done at Cursor level by reinterpreting both pointers. Returning d lets a
        /// caller use the result of the assignment, for example in a chained assignment.
        /// </summary>
        internal static unsafe NativeRecordF* Assign(NativeRecordF* d, NativeRecordF* g) { Assign((Cursor*)d, (Cursor*)g); return d; }

        /// <summary>
        /// This makes exactly the same Cursor Assign call as the copy version above. At this
        /// wrapper's level, moving and copying an F are the same operation.
        /// </summary>
        internal static unsafe NativeRecordF* MoveAssign(NativeRecordF* d, NativeRecordF* g) { Assign((Cursor*)d, (Cursor*)g); return d; }

        /// <summary>
        /// This calls Q's destructor directly instead of going through Destruct(NativeRecordF*), so
        /// the two teardown paths must be kept in step by hand. With g=5 the extra argument is 72.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordF* d, uint g) { Destruct((NativeRecordQ*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 72UL); } } return d; }

        /// <summary>
        /// This Destroy for E follows the shared flag rules. The two-argument release, chosen by
        /// g=5, passes 13208, and g=1 calls OperatorDelete(d) alone.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordE* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 13208UL); } } return d; }

        /// <summary>
        /// G records are compared after reinterpreting the Handle* argument as NativeRecordG*.
        /// </summary>
        internal static unsafe int Compare(NativeRecordG* d, Handle* g) { return CompareRecords(d, (NativeRecordG*)g); }

        internal static unsafe int IsEqual(NativeRecordG* d, NativeRecordG* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// This always returns 0 and never writes through h, so *h keeps whatever the caller stored
        /// there. Callers cannot rely on it being filled in.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordG* d, void* g, void** h) { return 0; }

        /// <summary>
        /// The destructor runs whatever g is. Memory goes to OperatorDelete only when bit 1 is set,
        /// and with 1848 as well when bit 4 is also set.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordG* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 1848UL); } } return d; }

        /// <summary>
        /// The Handle* is reinterpreted as NativeRecordH* before the call to CompareRecords.
        /// </summary>
        internal static unsafe int Compare(NativeRecordH* d, Handle* g) { return CompareRecords(d, (NativeRecordH*)g); }

        internal static unsafe int IsEqual(NativeRecordH* d, NativeRecordH* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// This is a stub like the other GetInterface overloads: the result is always 0 and both g
        /// and h are left unused.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordH* d, void* g, void** h) { return 0; }

        /// <summary>
        /// g=1 releases with OperatorDelete(d), and g=5 with OperatorDelete(d, 2688). A g of 0
        /// leaves the memory allocated after its teardown.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordH* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 2688UL); } } return d; }

        internal static unsafe int Compare(NativeRecordI* d, Handle* g) { return CompareRecords(d, (NativeRecordI*)g); }

        internal static unsafe int IsEqual(NativeRecordI* d, NativeRecordI* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 without reading g or writing to h.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordI* d, void* g, void** h) { return 0; }

        /// <summary>
        /// The two-argument release passes 176 here. Bit 2 of g has no effect, so g=6 behaves like
        /// g=4 and only destructs.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordI* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 176UL); } } return d; }

        /// <summary>
        /// The J comparison uses the same unchecked reinterpretation of the Handle* argument.
        /// </summary>
        internal static unsafe int Compare(NativeRecordJ* d, Handle* g) { return CompareRecords(d, (NativeRecordJ*)g); }

        internal static unsafe int IsEqual(NativeRecordJ* d, NativeRecordJ* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// g=5 leads to OperatorDelete(d, 2184) after Destruct(d), while g=1 uses the
        /// single-argument overload.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordJ* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 2184UL); } } return d; }

        internal static unsafe int Compare(NativeRecordK* d, Handle* g) { return CompareRecords(d, (NativeRecordK*)g); }

        internal static unsafe int IsEqual(NativeRecordK* d, NativeRecordK* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// This GetInterface for K returns 0 in every case.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordK* d, void* g, void** h) { return 0; }

        /// <summary>
        /// The flag handling matches the other Destroy overloads. For K the two-argument form
        /// passes 1016.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordK* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 1016UL); } } return d; }

        /// <summary>
        /// L has Compare, IsEqual and GetInterface in this part but no Destroy.
        /// </summary>
        internal static unsafe int Compare(NativeRecordL* d, Handle* g) { return CompareRecords(d, (NativeRecordL*)g); }

        internal static unsafe int IsEqual(NativeRecordL* d, NativeRecordL* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int GetInterface(NativeRecordL* d, void* g, void** h) { return 0; }

        /// <summary>
        /// The M comparison reinterprets the Handle* argument as NativeRecordM* without checking
        /// it.
        /// </summary>
        internal static unsafe int Compare(NativeRecordM* d, Handle* g) { return CompareRecords(d, (NativeRecordM*)g); }

        internal static unsafe int IsEqual(NativeRecordM* d, NativeRecordM* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Bit 4 alone (g=4) does nothing extra; with bit 1 as well (g=5) the call is
        /// OperatorDelete(d, 5080).
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordM* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 5080UL); } } return d; }

        internal static unsafe int Compare(NativeRecordN* d, Handle* g) { return CompareRecords(d, (NativeRecordN*)g); }

        internal static unsafe int IsEqual(NativeRecordN* d, NativeRecordN* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// For N, g=5 yields OperatorDelete(d, 5696), and any g with bit 1 clear only runs
        /// Destruct.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordN* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 5696UL); } } return d; }

        internal static unsafe int Compare(NativeRecordO* d, Handle* g) { return CompareRecords(d, (NativeRecordO*)g); }

        internal static unsafe int IsEqual(NativeRecordO* d, NativeRecordO* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Always reports 0 for O and never assigns to *h.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordO* d, void* g, void** h) { return 0; }

        /// <summary>
        /// The two-argument release for O passes 136 when g has both bit 1 and bit 4.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordO* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 136UL); } } return d; }

        internal static unsafe int Compare(NativeRecordP* d, Handle* g) { return CompareRecords(d, (NativeRecordP*)g); }

        internal static unsafe int IsEqual(NativeRecordP* d, NativeRecordP* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// P follows the same order: teardown, then an optional release of the memory, with 384
        /// passed when bit 4 is set.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordP* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 384UL); } } return d; }

        internal static unsafe int Compare(NativeRecordR* d, Handle* g) { return CompareRecords(d, (NativeRecordR*)g); }

        internal static unsafe int IsEqual(NativeRecordR* d, NativeRecordR* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for R without looking at the requested value g.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordR* d, void* g, void** h) { return 0; }

        /// <summary>
        /// For R, g=1 uses OperatorDelete(d) and g=5 uses OperatorDelete(d, 112).
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordR* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 112UL); } } return d; }

        internal static unsafe int Compare(NativeRecordS* d, Handle* g) { return CompareRecords(d, (NativeRecordS*)g); }

        internal static unsafe int IsEqual(NativeRecordS* d, NativeRecordS* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// A stub GetInterface for S that returns 0 and leaves *h alone.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordS* d, void* g, void** h) { return 0; }

        /// <summary>
        /// The S release passes 6632 when bits 1 and 4 are both set.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordS* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 6632UL); } } return d; }

        internal static unsafe int Compare(NativeRecordT* d, Handle* g) { return CompareRecords(d, (NativeRecordT*)g); }

        internal static unsafe int IsEqual(NativeRecordT* d, NativeRecordT* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// For T, g=5 gives OperatorDelete(d, 7008). The same pointer is returned even after the
        /// memory has been handed to OperatorDelete.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordT* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 7008UL); } } return d; }

        internal static unsafe int Compare(NativeRecordU* d, Handle* g) { return CompareRecords(d, (NativeRecordU*)g); }

        internal static unsafe int IsEqual(NativeRecordU* d, NativeRecordU* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Always returns 0 for U.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordU* d, void* g, void** h) { return 0; }

        /// <summary>
        /// The U two-argument release passes 392.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordU* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 392UL); } } return d; }

        /// <summary>
        /// V has Compare and IsEqual in this part but no Destroy or GetInterface.
        /// </summary>
        internal static unsafe int Compare(NativeRecordV* d, Handle* g) { return CompareRecords(d, (NativeRecordV*)g); }

        internal static unsafe int IsEqual(NativeRecordV* d, NativeRecordV* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int Compare(NativeRecordW* d, Handle* g) { return CompareRecords(d, (NativeRecordW*)g); }

        internal static unsafe int IsEqual(NativeRecordW* d, NativeRecordW* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// A stub GetInterface for W: it returns 0 and writes nothing.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordW* d, void* g, void** h) { return 0; }

        /// <summary>
        /// For W, g=5 passes 152 to OperatorDelete after the teardown.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordW* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 152UL); } } return d; }

        internal static unsafe int Compare(NativeRecordX* d, Handle* g) { return CompareRecords(d, (NativeRecordX*)g); }

        internal static unsafe int IsEqual(NativeRecordX* d, NativeRecordX* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for X without using either pointer argument.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordX* d, void* g, void** h) { return 0; }

        internal static unsafe int Compare(NativeRecordY* d, Handle* g) { return CompareRecords(d, (NativeRecordY*)g); }

        internal static unsafe int IsEqual(NativeRecordY* d, NativeRecordY* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Z's teardown is delegated to the NativeRecordP2 destructor on the same address. Z
        /// therefore relies on P2's layout starting at offset zero.
        /// </summary>
        internal static unsafe void Destruct(NativeRecordZ* d) { Destruct((NativeRecordP2*)d); }

        /// <summary>
        /// The copy goes through Cursor-level Assign on both reinterpreted pointers, and the
        /// destination is returned.
        /// </summary>
        internal static unsafe NativeRecordZ* Assign(NativeRecordZ* d, NativeRecordZ* g) { Assign((Cursor*)d, (Cursor*)g); return d; }

        /// <summary>
        /// This is the same single Cursor Assign call as the copy version, so the move behaves
        /// exactly like the copy for Z.
        /// </summary>
        internal static unsafe NativeRecordZ* MoveAssign(NativeRecordZ* d, NativeRecordZ* g) { Assign((Cursor*)d, (Cursor*)g); return d; }

        /// <summary>
        /// Like F, this calls the P2 destructor directly rather than through
        /// Destruct(NativeRecordZ*). It also shares the extra release argument 72.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordZ* d, uint g) { Destruct((NativeRecordP2*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 72UL); } } return d; }

        /// <summary>
        /// This Destroy for Y appears after the Z helpers, but it follows the same flag rules; g=5
        /// passes 560.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordY* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 560UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAA* d, Handle* g) { return CompareRecords(d, (NativeRecordAA*)g); }

        internal static unsafe int IsEqual(NativeRecordAA* d, NativeRecordAA* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// AB is torn down by running the NativeRecordO2 destructor on the same pointer.
        /// </summary>
        internal static unsafe void Destruct(NativeRecordAB* d) { Destruct((NativeRecordO2*)d); }

        /// <summary>
        /// AB is copied through Cursor Assign, and the destination pointer is returned for
        /// chaining.
        /// </summary>
        internal static unsafe NativeRecordAB* Assign(NativeRecordAB* d, NativeRecordAB* g) { Assign((Cursor*)d, (Cursor*)g); return d; }

        /// <summary>
        /// This is identical to the AB copy: one Cursor Assign call, then d is returned.
        /// </summary>
        internal static unsafe NativeRecordAB* MoveAssign(NativeRecordAB* d, NativeRecordAB* g) { Assign((Cursor*)d, (Cursor*)g); return d; }

        /// <summary>
        /// This calls the O2 destructor directly. With g=5 the release passes 72, the same value
        /// the F and Z releases use.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAB* d, uint g) { Destruct((NativeRecordO2*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 72UL); } } return d; }

        /// <summary>
        /// AC is torn down through the NativeRecordN2 destructor on a reinterpreted pointer.
        /// </summary>
        internal static unsafe void Destruct(NativeRecordAC* d) { Destruct((NativeRecordN2*)d); }

        internal static unsafe NativeRecordAC* Assign(NativeRecordAC* d, NativeRecordAC* g) { Assign((Cursor*)d, (Cursor*)g); return d; }

        /// <summary>
        /// The AC move runs the same Cursor Assign as its copy.
        /// </summary>
        internal static unsafe NativeRecordAC* MoveAssign(NativeRecordAC* d, NativeRecordAC* g) { Assign((Cursor*)d, (Cursor*)g); return d; }

        /// <summary>
        /// This calls the N2 destructor directly and then applies the usual bit 1 and bit 4 release
        /// rules, with 72 for the two-argument form.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAC* d, uint g) { Destruct((NativeRecordN2*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 72UL); } } return d; }

        /// <summary>
        /// For AA, g=5 gives OperatorDelete(d, 632), and g=1 the single-argument call.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAA* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 632UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAD* d, Handle* g) { return CompareRecords(d, (NativeRecordAD*)g); }

        internal static unsafe int IsEqual(NativeRecordAD* d, NativeRecordAD* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// For AD, the two-argument release passes 176.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAD* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 176UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAE* d, Handle* g) { return CompareRecords(d, (NativeRecordAE*)g); }

        internal static unsafe int IsEqual(NativeRecordAE* d, NativeRecordAE* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Always returns 0 for AE.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordAE* d, void* g, void** h) { return 0; }

        /// <summary>
        /// The AE release passes 256 when g has bit 4 along with bit 1.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAE* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 256UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAF* d, Handle* g) { return CompareRecords(d, (NativeRecordAF*)g); }

        internal static unsafe int IsEqual(NativeRecordAF* d, NativeRecordAF* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// AF's teardown is the Handle destructor run on the same address.
        /// </summary>
        internal static unsafe void Destruct(NativeRecordAF* d) { Destruct((Handle*)d); }

        /// <summary>
        /// This calls the Handle destructor directly and then releases under the usual flag bits;
        /// g=5 passes 40.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAF* d, uint g) { Destruct((Handle*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 40UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAG* d, Handle* g) { return CompareRecords(d, (NativeRecordAG*)g); }

        internal static unsafe int IsEqual(NativeRecordAG* d, NativeRecordAG* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// AG is likewise torn down as a plain Handle.
        /// </summary>
        internal static unsafe void Destruct(NativeRecordAG* d) { Destruct((Handle*)d); }

        /// <summary>
        /// This runs the Handle destructor and then, for g=5, calls OperatorDelete(d, 144).
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAG* d, uint g) { Destruct((Handle*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 144UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAH* d, Handle* g) { return CompareRecords(d, (NativeRecordAH*)g); }

        internal static unsafe int IsEqual(NativeRecordAH* d, NativeRecordAH* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// For AH, g=5 passes 53080 to the two-argument release.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAH* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 53080UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAI* d, Handle* g) { return CompareRecords(d, (NativeRecordAI*)g); }

        internal static unsafe int IsEqual(NativeRecordAI* d, NativeRecordAI* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for AI without reading g.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordAI* d, void* g, void** h) { return 0; }

        internal static unsafe int Compare(NativeRecordAJ* d, Handle* g) { return CompareRecords(d, (NativeRecordAJ*)g); }

        internal static unsafe int IsEqual(NativeRecordAJ* d, NativeRecordAJ* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for AJ.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordAJ* d, void* g, void** h) { return 0; }

        internal static unsafe int Compare(NativeRecordAK* d, Handle* g) { return CompareRecords(d, (NativeRecordAK*)g); }

        internal static unsafe int IsEqual(NativeRecordAK* d, NativeRecordAK* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for AK and leaves *h unwritten.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordAK* d, void* g, void** h) { return 0; }

        internal static unsafe int Compare(NativeRecordAL* d, Handle* g) { return CompareRecords(d, (NativeRecordAL*)g); }

        internal static unsafe int IsEqual(NativeRecordAL* d, NativeRecordAL* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int Compare(NativeRecordAM* d, Handle* g) { return CompareRecords(d, (NativeRecordAM*)g); }

        internal static unsafe int IsEqual(NativeRecordAM* d, NativeRecordAM* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int Compare(NativeRecordAN* d, Handle* g) { return CompareRecords(d, (NativeRecordAN*)g); }

        internal static unsafe int IsEqual(NativeRecordAN* d, NativeRecordAN* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int Compare(NativeRecordAO* d, Handle* g) { return CompareRecords(d, (NativeRecordAO*)g); }

        internal static unsafe int IsEqual(NativeRecordAO* d, NativeRecordAO* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int Compare(NativeRecordAP* d, Handle* g) { return CompareRecords(d, (NativeRecordAP*)g); }

        internal static unsafe int IsEqual(NativeRecordAP* d, NativeRecordAP* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int Compare(NativeRecordAQ* d, Handle* g) { return CompareRecords(d, (NativeRecordAQ*)g); }

        internal static unsafe int IsEqual(NativeRecordAQ* d, NativeRecordAQ* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int GetInterface(NativeRecordAQ* d, void* g, void** h) { return 0; }

        /// <summary>
        /// For AQ, g=5 passes 880. A g without bit 1 only destructs.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAQ* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 880UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAR* d, Handle* g) { return CompareRecords(d, (NativeRecordAR*)g); }

        internal static unsafe int IsEqual(NativeRecordAR* d, NativeRecordAR* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// The AR release passes 328 when both flag bits are present.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAR* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 328UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAS* d, Handle* g) { return CompareRecords(d, (NativeRecordAS*)g); }

        internal static unsafe int IsEqual(NativeRecordAS* d, NativeRecordAS* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Unlike most overloads, both operands are reinterpreted as NativeCompareBase*. The
        /// comparison therefore runs on the shared base view rather than on an AT-specific
        /// overload.
        /// </summary>
        internal static unsafe int Compare(NativeRecordAT* d, Handle* g) { return CompareRecords((NativeCompareBase*)d, (NativeCompareBase*)g); }

        /// <summary>
        /// Equality goes through the same NativeCompareBase view, so two AT records are equal when
        /// that base-level comparison returns 0.
        /// </summary>
        internal static unsafe int IsEqual(NativeRecordAT* d, NativeRecordAT* g) { return CompareRecords((NativeCompareBase*)d, (NativeCompareBase*)g) == 0 ? 1 : 0; }

        /// <summary>
        /// For AT, g=5 calls OperatorDelete(d, 936).
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAT* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 936UL); } } return d; }

        /// <summary>
        /// AU is also compared through NativeCompareBase on both sides.
        /// </summary>
        internal static unsafe int Compare(NativeRecordAU* d, Handle* g) { return CompareRecords((NativeCompareBase*)d, (NativeCompareBase*)g); }

        internal static unsafe int IsEqual(NativeRecordAU* d, NativeRecordAU* g) { return CompareRecords((NativeCompareBase*)d, (NativeCompareBase*)g) == 0 ? 1 : 0; }

        /// <summary>
        /// AV uses the NativeCompareBase view in the same way as AT and AU.
        /// </summary>
        internal static unsafe int Compare(NativeRecordAV* d, Handle* g) { return CompareRecords((NativeCompareBase*)d, (NativeCompareBase*)g); }

        internal static unsafe int IsEqual(NativeRecordAV* d, NativeRecordAV* g) { return CompareRecords((NativeCompareBase*)d, (NativeCompareBase*)g) == 0 ? 1 : 0; }

        internal static unsafe int Compare(NativeRecordAW* d, Handle* g) { return CompareRecords(d, (NativeRecordAW*)g); }

        internal static unsafe int IsEqual(NativeRecordAW* d, NativeRecordAW* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int Compare(NativeRecordAX* d, Handle* g) { return CompareRecords(d, (NativeRecordAX*)g); }

        internal static unsafe int IsEqual(NativeRecordAX* d, NativeRecordAX* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// For AX, g=5 passes 400 to OperatorDelete.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAX* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 400UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAY* d, Handle* g) { return CompareRecords(d, (NativeRecordAY*)g); }

        internal static unsafe int IsEqual(NativeRecordAY* d, NativeRecordAY* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// For AY, the two-argument release passes 520.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAY* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 520UL); } } return d; }

        internal static unsafe int Compare(NativeRecordAZ* d, Handle* g) { return CompareRecords(d, (NativeRecordAZ*)g); }

        internal static unsafe int IsEqual(NativeRecordAZ* d, NativeRecordAZ* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// For AZ, g=5 calls OperatorDelete(d, 656).
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordAZ* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 656UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBA* d, Handle* g) { return CompareRecords(d, (NativeRecordBA*)g); }

        internal static unsafe int IsEqual(NativeRecordBA* d, NativeRecordBA* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// For BA, the two-argument release passes 896.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBA* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 896UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBB* d, Handle* g) { return CompareRecords(d, (NativeRecordBB*)g); }

        internal static unsafe int IsEqual(NativeRecordBB* d, NativeRecordBB* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for BB.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordBB* d, void* g, void** h) { return 0; }

        internal static unsafe int Compare(NativeRecordBC* d, Handle* g) { return CompareRecords(d, (NativeRecordBC*)g); }

        internal static unsafe int IsEqual(NativeRecordBC* d, NativeRecordBC* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// BD is torn down through the NativeRecordM2 destructor on the same address.
        /// </summary>
        internal static unsafe void Destruct(NativeRecordBD* d) { Destruct((NativeRecordM2*)d); }

        internal static unsafe NativeRecordBD* Assign(NativeRecordBD* d, NativeRecordBD* g) { Assign((Cursor*)d, (Cursor*)g); return d; }

        /// <summary>
        /// The BD move runs the same Cursor Assign call as its copy.
        /// </summary>
        internal static unsafe NativeRecordBD* MoveAssign(NativeRecordBD* d, NativeRecordBD* g) { Assign((Cursor*)d, (Cursor*)g); return d; }

        /// <summary>
        /// This calls the M2 destructor directly, and g=5 passes 72.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBD* d, uint g) { Destruct((NativeRecordM2*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 72UL); } } return d; }

        /// <summary>
        /// For BC, g=5 passes 328, the same value the AR release uses.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBC* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 328UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBE* d, Handle* g) { return CompareRecords(d, (NativeRecordBE*)g); }

        internal static unsafe int IsEqual(NativeRecordBE* d, NativeRecordBE* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for BE and leaves *h as it was.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordBE* d, void* g, void** h) { return 0; }

        internal static unsafe int Compare(NativeRecordBF* d, Handle* g) { return CompareRecords(d, (NativeRecordBF*)g); }

        internal static unsafe int IsEqual(NativeRecordBF* d, NativeRecordBF* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// For BF, the two-argument release passes 336.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBF* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 336UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBG* d, Handle* g) { return CompareRecords(d, (NativeRecordBG*)g); }

        internal static unsafe int IsEqual(NativeRecordBG* d, NativeRecordBG* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// BG is torn down as a Handle.
        /// </summary>
        internal static unsafe void Destruct(NativeRecordBG* d) { Destruct((Handle*)d); }

        /// <summary>
        /// This runs the Handle destructor, and g=5 then calls OperatorDelete(d, 336).
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBG* d, uint g) { Destruct((Handle*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 336UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBH* d, Handle* g) { return CompareRecords(d, (NativeRecordBH*)g); }

        internal static unsafe int IsEqual(NativeRecordBH* d, NativeRecordBH* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// BH is also torn down as a Handle.
        /// </summary>
        internal static unsafe void Destruct(NativeRecordBH* d) { Destruct((Handle*)d); }

        /// <summary>
        /// For BH, g=5 passes 264 after the Handle destructor runs.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBH* d, uint g) { Destruct((Handle*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 264UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBI* d, Handle* g) { return CompareRecords(d, (NativeRecordBI*)g); }

        internal static unsafe int IsEqual(NativeRecordBI* d, NativeRecordBI* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for BI.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordBI* d, void* g, void** h) { return 0; }

        internal static unsafe void Destruct(NativeRecordBI* d) { Destruct((Handle*)d); }

        /// <summary>
        /// For BI, g=5 passes 104 after the Handle destructor runs.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBI* d, uint g) { Destruct((Handle*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 104UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBJ* d, Handle* g) { return CompareRecords(d, (NativeRecordBJ*)g); }

        internal static unsafe int IsEqual(NativeRecordBJ* d, NativeRecordBJ* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int Compare(NativeRecordBK* d, Handle* g) { return CompareRecords(d, (NativeRecordBK*)g); }

        internal static unsafe int IsEqual(NativeRecordBK* d, NativeRecordBK* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for BK.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordBK* d, void* g, void** h) { return 0; }

        internal static unsafe void Destruct(NativeRecordBK* d) { Destruct((Handle*)d); }

        /// <summary>
        /// For BK, the release after the Handle teardown passes 104, the same value as for BI.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBK* d, uint g) { Destruct((Handle*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 104UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBL* d, Handle* g) { return CompareRecords(d, (NativeRecordBL*)g); }

        internal static unsafe int IsEqual(NativeRecordBL* d, NativeRecordBL* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe void Destruct(NativeRecordBL* d) { Destruct((Handle*)d); }

        /// <summary>
        /// For BL, g=5 calls OperatorDelete(d, 144).
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBL* d, uint g) { Destruct((Handle*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 144UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBM* d, Handle* g) { return CompareRecords(d, (NativeRecordBM*)g); }

        internal static unsafe int IsEqual(NativeRecordBM* d, NativeRecordBM* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for BM.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordBM* d, void* g, void** h) { return 0; }

        internal static unsafe int Compare(NativeRecordBN* d, Handle* g) { return CompareRecords(d, (NativeRecordBN*)g); }

        internal static unsafe int IsEqual(NativeRecordBN* d, NativeRecordBN* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// For BN, g=5 passes 880.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBN* d, uint g) { Destruct(d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 880UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBO* d, Handle* g) { return CompareRecords(d, (NativeRecordBO*)g); }

        internal static unsafe int IsEqual(NativeRecordBO* d, NativeRecordBO* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// Returns 0 for BO without using g.
        /// </summary>
        internal static unsafe int GetInterface(NativeRecordBO* d, void* g, void** h) { return 0; }

        internal static unsafe void Destruct(NativeRecordBO* d) { Destruct((Handle*)d); }

        /// <summary>
        /// For BO, g=5 passes 24 after the Handle destructor runs.
        /// </summary>
        internal static unsafe void* Destroy(NativeRecordBO* d, uint g) { Destruct((Handle*)d); if ((g & 1u) != 0u) { if ((g & 4u) == 0u) { OperatorDelete(d); } else { OperatorDelete(d, 24UL); } } return d; }

        internal static unsafe int Compare(NativeRecordBP* d, Handle* g) { return CompareRecords(d, (NativeRecordBP*)g); }

        internal static unsafe int IsEqual(NativeRecordBP* d, NativeRecordBP* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        internal static unsafe int Compare(NativeRecordBQ* d, Handle* g) { return CompareRecords(d, (NativeRecordBQ*)g); }

        internal static unsafe int IsEqual(NativeRecordBQ* d, NativeRecordBQ* g) { return CompareRecords(d, g) == 0 ? 1 : 0; }

        /// <summary>
        /// BR is compared through the NativeCompareBase view on both sides, like AT, AU and AV.
        /// </summary>
        internal static unsafe int Compare(NativeRecordBR* d, Handle* g) { return CompareRecords((NativeCompareBase*)d, (NativeCompareBase*)g); }

        internal static unsafe int IsEqual(NativeRecordBR* d, NativeRecordBR* g) { return CompareRecords((NativeCompareBase*)d, (NativeCompareBase*)g) == 0 ? 1 : 0; }
    }
}
