/*
 * Connects native structures to managed objects and wraps native containers, MFC controls and C
 * stdio in small helpers. The handle helpers store a GCHandle as a 64-bit integer in a native
 * handle word. The Alloc... helpers create a handle with a null target and write its IntPtr into
 * the word. The Set... and Get... helpers open the word with GCHandle.FromIntPtr to replace or
 * read the target, and the Free... helpers release the handle and zero the word, so the order for
 * one word is Alloc, any number of Set/Get calls, then one Free. Most of the remaining members
 * either forward to other methods of this class or read, copy and offset the first 8-byte word of
 * a native structure as a pointer, using fixed byte offsets such as 32 for a node value and
 * strides of 16 or 72 for elements.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
  /// <summary>
  /// Reads the word at handle as a GCHandle IntPtr and returns its target cast to Type[]. A null
  /// target gives null, and a target of another type throws InvalidCastException. The word must
  /// hold a live handle from AllocTypeArrayHandle, because GCHandle.FromIntPtr throws
  /// InvalidOperationException on a zeroed word, such as one already passed to FreeTypeArrayHandle.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe Type[] GetTypeArray(HandleWordQ* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    return (Type[]) gcHandle.Target;
  }

  /// <summary>
  /// Retargets the existing handle in place instead of allocating a new one, so the stored word
  /// keeps its value and the array stays reachable until the handle is retargeted or freed. Returns
  /// the same pointer so calls can be chained.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe HandleWordQ* SetTypeArray(HandleWordQ* handle, Type[] types)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    gcHandle.Target = (object) types;
    return handle;
  }

  /// <summary>
  /// The handle value is read out of the word before the word is cleared, so Free still has it.
  /// After the word is zeroed, any Get, Set or second Free on it fails inside GCHandle.FromIntPtr.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeTypeArrayHandle(HandleWordQ* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    gcHandle.Free();
    *(long*) handle = 0L;
  }

  /// <summary>
  /// Allocates a normal (strong) GCHandle with a null target and overwrites the word with its
  /// IntPtr. A live handle already stored in the word is not freed here. GetTypeArray returns null
  /// until SetTypeArray assigns an array.
  /// </summary>
  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe HandleWordQ* AllocTypeArrayHandle(HandleWordQ* handle)
  {
    *(long*) handle = (long) GCHandle.ToIntPtr(GCHandle.Alloc((object) null));
    return handle;
  }

  /// <summary>
  /// Does the same lookup as GetTypeArray for a MethodInfo held in a HandleWordK word. An unset
  /// handle gives null, and a non-MethodInfo target throws InvalidCastException.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe MethodInfo GetMethodInfo(HandleWordK* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    return (MethodInfo) gcHandle.Target;
  }

  /// <summary>
  /// Its body is identical to GetMethodInfo, so both return the same object for the same word.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe MethodInfo ReadMethodInfo(HandleWordK* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    return (MethodInfo) gcHandle.Target;
  }

  /// <summary>
  /// Passing null clears the reference but keeps the handle allocated, so the word stays valid for
  /// a later SetMethodInfo.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe HandleWordK* SetMethodInfo(HandleWordK* handle, MethodInfo method)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    gcHandle.Target = (object) method;
    return handle;
  }

  /// <summary>
  /// Frees the handle first and then writes 0 into the word. The zero makes any later FromIntPtr on
  /// this word throw instead of reaching a released handle.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeMethodInfoHandle(HandleWordK* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    gcHandle.Free();
    *(long*) handle = 0L;
  }

  /// <summary>
  /// Starts a MethodInfo slot with a null target. The word is overwritten without looking at its
  /// previous contents.
  /// </summary>
  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe HandleWordK* AllocMethodInfoHandle(HandleWordK* handle)
  {
    *(long*) handle = (long) GCHandle.ToIntPtr(GCHandle.Alloc((object) null));
    return handle;
  }

  /// <summary>
  /// Returns the target without a cast, so it can be any object or null.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe object GetObjectTarget(HandleWordJ* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    return gcHandle.Target;
  }

  /// <summary>
  /// Accepts any object, including null, as the new target of the handle already stored in the
  /// word.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe HandleWordJ* SetObjectTarget(HandleWordJ* handle, object target)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    gcHandle.Target = target;
    return handle;
  }

  /// <summary>
  /// Same free-then-zero sequence as the other Free helpers, applied to a HandleWordJ word.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeObjectHandle(HandleWordJ* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    gcHandle.Free();
    *(long*) handle = 0L;
  }

  /// <summary>
  /// Starts an object slot with a null target, for use with SetObjectTarget and GetObjectTarget.
  /// </summary>
  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe HandleWordJ* AllocObjectHandle(HandleWordJ* handle)
  {
    *(long*) handle = (long) GCHandle.ToIntPtr(GCHandle.Alloc((object) null));
    return handle;
  }

  /// <summary>
  /// A target that is not a WrkWorkflowList throws InvalidCastException, and a null target returns
  /// null.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe WrkWorkflowList GetWorkflowList(HandleWordO* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    return (WrkWorkflowList) gcHandle.Target;
  }

  /// <summary>
  /// Cast to Type: null for an unset handle, InvalidCastException for any other object.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe Type GetTypeTarget(HandleWordM* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    return (Type) gcHandle.Target;
  }

  /// <summary>
  /// Creates the slot that SetTypeTarget later fills.
  /// </summary>
  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe HandleWordM* AllocTypeHandle(HandleWordM* handle)
  {
    *(long*) handle = (long) GCHandle.ToIntPtr(GCHandle.Alloc((object) null));
    return handle;
  }

  /// <summary>
  /// Calls vgp with the handle first and the C string second. Only a result of exactly zero counts
  /// as equal; any positive or negative result gives false.
  /// </summary>
  internal static unsafe bool AreStringsEqual(sbyte* text, ATL.NativeCopyHandle* str) => vgp(str, text) == 0;

  /// <summary>
  /// Each ReleasePtrArray helper casts its typed slot to CPtrArray and passes it to vhj. The cast
  /// changes only the static type, and the address is passed on unchanged.
  /// </summary>
  internal static unsafe void ReleasePtrArrayAvp(TypeArraySlotAvp* array) => vhj((CPtrArray*) array);

  internal static unsafe void ReleasePtrArrayAjp(PtrArraySlotAjp* array) => vhj((CPtrArray*) array);

  internal static unsafe void ReleasePtrArrayLr(PtrArraySlotLr* array) => vhj((CPtrArray*) array);

  /// <summary>
  /// Runs rgw on the object, then frees its 168-byte block only when bit 0 of flags is set. For
  /// example, flags 1 or 3 free the block and flags 0 or 2 leave it allocated. The pointer is
  /// returned in every case, and after a freeing call it no longer refers to allocated memory.
  /// </summary>
  internal static unsafe void* DestroyManagedType(CWrkManagedType* type, uint flags)
  {
    rgw(type);
    if ((flags & 1U) != 0U)
      delete((void*) type, 168UL);
    return (void*) type;
  }

  internal static unsafe void ReleasePtrArrayLs(PtrArraySlotLs* array) => vhj((CPtrArray*) array);

  internal static unsafe void ReleasePtrArrayGb(PtrArraySlotGb* array) => vhj((CPtrArray*) array);

  /// <summary>
  /// Follows the same pattern as DestroyManagedType: rmq runs first, and only when bit 0 of flags
  /// is set is the 80-byte block deleted.
  /// </summary>
  internal static unsafe void* DestroyEnumType(CWrkEnumType* type, uint flags)
  {
    rmq(type);
    if ((flags & 1U) != 0U)
      delete((void*) type, 80UL);
    return (void*) type;
  }

  internal static unsafe void ReleasePtrArrayLu(PtrArraySlotLu* array) => vhj((CPtrArray*) array);

  internal static unsafe void ReleasePtrArrayLv(PtrArraySlotLv* array) => vhj((CPtrArray*) array);

  /// <summary>
  /// Resolves the Type from source through GetSystemType before the target handle is opened, then
  /// stores it as the target of handle. source is only read. handle must already hold a live
  /// handle, for example one from AllocTypeHandle.
  /// </summary>
  internal static unsafe HandleWordM* SetTypeTarget(HandleWordM* handle, HandleWordM* source)
  {
    Type type = GetSystemType(source);
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) handle));
    gcHandle.Target = (object) type;
    return handle;
  }

  /// <summary>
  /// Passes the address of roq to _atexit_m as an unmanaged function pointer.
  /// </summary>
  internal static unsafe void RegisterExitHandler3() => _atexit_m((delegate*<void>) (&roq));


  /// <summary>
  /// Drops the command id and lParam and forwards only the window to vnh.
  /// </summary>
  internal static unsafe void OnCommandHandled(CWnd* window, uint id, long lParam) => vnh(window);

  /// <summary>
  /// Ignores the character, repeat count and flags and forwards only the window to vnh, like
  /// OnCommandHandled.
  /// </summary>
  internal static unsafe void OnKeyHandled(CWnd* window, uint character, uint repeatCount, uint flags) => vnh(window);

  /// <summary>
  /// Calls rpi with the item index, the constant 4, zeros for the other arguments and the data
  /// value as the last argument, and returns rpi's result. The ulong is reinterpreted as long, so
  /// 0xFFFFFFFFFFFFFFFF is passed as -1.
  /// </summary>
  internal static unsafe int ListInsertItemData(CListCtrl* list, int item, ulong data)
  {
    return rpi(list, item, 0, 4U, 0L, 0, 0U, 0U, (long) data);
  }

  internal static unsafe _TREEITEM* TreeInsertItem(
    CTreeCtrl* tree,
    sbyte* text,
    int image,
    int selectedImage,
    _TREEITEM* parent,
    _TREEITEM* insertAfter)
  {
    // Only text, both image indices, parent and insertAfter come from the caller; the constant 35
    // and zeros fill the other arguments of pxd.
    return pxd(tree, 35U, text, image, selectedImage, 0U, 0U, 0L, parent, insertAfter);
  }

  internal static unsafe int TreeSetItemState(CTreeCtrl* tree, _TREEITEM* item, uint state, uint stateMask)
  {
    // Passes the constant 8 plus the caller's state and stateMask to vqm, with zeros elsewhere,
    // and returns vqm's int result.
    return vqm(tree, item, 8U, 0L, 0, 0, state, stateMask, 0L);
  }

  /// <summary>
  /// Returns the same vsh() result as GetRuntimeClassOperationBrowser.
  /// </summary>
  internal static unsafe CRuntimeClass* GetRuntimeClass2() => vsh();

  /// <summary>
  /// Has an empty body, so no dialog fields are exchanged and exchange is never read.
  /// </summary>
  internal static unsafe void DoDataExchange(CWrkWatch* watch, CDataExchange* exchange)
  {
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(CWrkWatch* watch) => rqy();

  /// <summary>
  /// Writes 0 to the notification result before calling rrb with false. The header is not read.
  /// </summary>
  internal static unsafe void OnNotifyUpdateOff(CWrkWatch* watch, tagNMHDR* header, long* result)
  {
    *result = 0L;
    rrb(watch, false);
  }

  /// <summary>
  /// Mirror of OnNotifyUpdateOff: the result is set to 0 and then rrb is called with true.
  /// </summary>
  internal static unsafe void OnNotifyUpdateOn(CWrkWatch* watch, tagNMHDR* header, long* result)
  {
    *result = 0L;
    rrb(watch, true);
  }

  internal static unsafe void OnNotifyRefresh(CWrkWatch* watch, tagNMHDR* header, long* result)
  {
    // Here rqz runs before the result is written, so the result becomes 0 only once rqz has
    // returned.
    rqz(watch);
    *result = 0L;
  }

  internal static unsafe void OnSizeChanged(CWrkWatch* watch, uint side, tagRECT* rect)
  {
    // Hands side and rect to vrt with the watch viewed as a CWrkResizableDlg, then calls rqs. rqs
    // therefore runs after vrt has processed the new rectangle.
    vrt((CWrkResizableDlg*) watch, side, rect);
    rqs(watch);
  }

  /// <summary>
  /// Forwards directly to rrm with no other work.
  /// </summary>
  internal static unsafe void OnRefreshRequest(CWrkWatch* watch) => rrm(watch);

  internal static unsafe CRuntimeClass* GetRuntimeClassImmediateEdit() => vsd();

  /// <summary>
  /// The edit pointer is ignored; the map comes from rrs alone.
  /// </summary>
  internal static unsafe AFX_MSGMAP* GetMessageMapImmediateEdit(CWrkImmediateEdit* edit)
  {
    return rrs();
  }

  /// <summary>
  /// Casts the editor to CEdit and passes it to vse.
  /// </summary>
  internal static unsafe void ClearImmediateEditFocus(CWrkImmediateEdit* edit) => vse((CEdit*) edit);

  /// <summary>
  /// Registers rtl with _atexit_m in the same way RegisterExitHandler3 registers roq.
  /// </summary>
  internal static unsafe void RegisterExitHandlerAlt2() => _atexit_m((delegate*<void>) (&rtl));

  internal static unsafe void MarkInitializedAlt()
  {
    // cbc is set only after nfq returns, so if nfq throws, the flag keeps its earlier value.
    nfq();
    cbc = true;
  }

  /// <summary>
  /// Keeps only the low 8 bits and reads them as signed. For example, 65 stays 65, 200 becomes -56
  /// and 0x1FF becomes -1.
  /// </summary>
  internal static unsafe sbyte ReadMetaAsSByte(int* meta) => unchecked ((sbyte) *meta);

  /// <summary>
  /// Zero-extends the byte, so a stored 0xFF (-1 as sbyte) gives 255 rather than -1. A real byte
  /// value therefore never equals the -1 that the stdio helpers treat as end of file.
  /// </summary>
  internal static unsafe int ReadCharAsInt(sbyte* character) => unchecked ((byte) *character);

  internal static unsafe int ReadMetaOrZero(int* meta)
  {
    int value = *meta;
    // -1 is mapped to 0 and every other value is returned unchanged, so stored values 0 and -1
    // both come back as 0.
    return value == -1 ? 0 : value;
  }

  /// <summary>
  /// Returns node unchanged; it only keeps the std.NativeTrivialCopy pointer type.
  /// </summary>
  internal static unsafe std.NativeTrivialCopy* PassThroughStdNode(std.NativeTrivialCopy* node) => node;

  internal static unsafe CWrkBrowsingNode* GetBrowsingNodeValue(CWrkBrowsingNode* node)
  {
    // Reads the first 8 bytes at node as a pointer and returns it.
    return (CWrkBrowsingNode*) *(long*) node;
  }

  internal static unsafe bool ReadByteFromFile(sbyte* value, _iobuf* file)
  {
    // fgetc returns -1 at end of file or on a read error. In that case value is left untouched and
    // false is returned. Otherwise the result, in the range 0 to 255, is narrowed to sbyte, so 233
    // is stored as -23.
    int character = fgetc(file);
    if (character == -1)
      return false;
    *value = unchecked ((sbyte) character);
    return true;
  }

  internal static unsafe bool WriteByteToFile(sbyte value, _iobuf* file)
  {
    // Returns false only when fputc reports -1. Any other return counts as a successful write.
    return fputc(value, file) != -1;
  }

  internal static unsafe bool UngetByteFromFile(sbyte* value, _iobuf* file)
  {
    // Casts to byte before ungetc so that a stored -1 (0xFF) is pushed back as 255. Passed as -1,
    // it would be taken as end of file and rejected. Returns false when ungetc reports -1.
    return ungetc(unchecked ((byte) *value), file) != -1;
  }

  /// <summary>
  /// Reinterprets the entry as an ATL.NativeCopyHandle and passes it to vgr.
  /// </summary>
  internal static unsafe void ReleaseEnumNameAndValue(CWrkEnumNameAndValue* value) => vgr((ATL.NativeCopyHandle*) value);

  internal static unsafe CRuntimeClass* GetRuntimeClassOperationBrowser() => vsh();

  internal static unsafe AFX_MSGMAP* GetMessageMapOperationBrowser(CWrkOperationBrowser* browser)
  {
    return rxg();
  }

  /// <summary>
  /// Returns value unchanged; other is never read.
  /// </summary>
  internal static unsafe CWrkGetTypeBaseClass* ReturnSameGetTypeBaseClass(
    CWrkGetTypeBaseClass* value,
    CWrkGetTypeBaseClass* other)
  {
    return value;
  }

  /// <summary>
  /// Has an empty body, so no fields of the operation browser are exchanged.
  /// </summary>
  internal static unsafe void DoDataExchangeOperationBrowser(CWrkOperationBrowser* browser, CDataExchange* exchange)
  {
  }

  internal static unsafe std.StdTreeIteratorA* StdTreeResetHead(std.StdTreeIteratorA* iterator)
  {
    // Passes the iterator, viewed as a std.EnumNodeRef, to sje and returns the same pointer.
    sje((std.EnumNodeRef*) iterator);
    return iterator;
  }

  internal static unsafe std.StdTreeValueRefA* StdTreeHeadValue(std.StdTreeIteratorA* iterator)
  {
    // The iterator's first word is a node address, and the value sits 32 bytes into that node; for
    // example, node 0x1000 gives 0x1020. A null node gives address 32.
    return (std.StdTreeValueRefA*) (*(long*) iterator + 32L);
  }

  internal static unsafe bool StdTreeIteratorsEqualA(std.StdTreeIteratorAym* iterator, std.StdTreeIteratorAym* other)
  {
    // Despite its name, this returns true when the two node addresses differ.
    // StdTreeIteratorsEqualAym on the same type returns true when they match.
    return *(long*) iterator != *(long*) other;
  }

  /// <summary>
  /// Copies only the first 8-byte word of source into target, so target then refers to the same
  /// node as source.
  /// </summary>
  internal static unsafe std.StdTreeIteratorA* StdTreeCopyHeaderA(std.KeyLessComparer* source, std.StdTreeIteratorA* target)
  {
    *(long*) target = *(long*) source;
    return target;
  }

  internal static unsafe std.KeyValueHandle* StdTreeHeadValueC(std.StdTreeIteratorC* iterator)
  {
    // Uses the same 32-byte value offset as StdTreeHeadValue, for the C iterator type.
    return (std.KeyValueHandle*) (*(long*) iterator + 32L);
  }

  internal static unsafe bool StdTreeIteratorsEqualD(std.StdTreeIteratorD* iterator, std.StdTreeIteratorD* other)
  {
    // Returns true when the words differ, like StdTreeIteratorsEqualA. StdTreeIteratorsEqualD2 is
    // the matching test.
    return *(long*) iterator != *(long*) other;
  }

  internal static unsafe std.StdTreeIteratorC* StdTreeCopyHeaderC(std.KeyValueAllocator* source, std.StdTreeIteratorC* target)
  {
    *(long*) target = *(long*) source;
    return target;
  }

  internal static unsafe bool StdVectorIteratorsEqualO(std.StdVectorIteratorA* iterator, std.StdVectorIteratorA* other)
  {
    // Returns true for different node addresses; StdVectorIteratorsEqualOAlt returns true for
    // equal ones.
    return *(long*) iterator != *(long*) other;
  }

  internal static unsafe std.StdVectorIteratorA* StdVectorResetO(std.StdVectorIteratorA* iterator)
  {
    // Passes the iterator, viewed as a std.NodeRef, to sds and returns the iterator.
    sds((std.NodeRef*) iterator);
    return iterator;
  }

  internal static unsafe std.HeadNode* StdVectorValueO(std.StdVectorIteratorA* iterator)
  {
    // Returns the address 32 bytes past the node the iterator refers to.
    return (std.HeadNode*) (*(long*) iterator + 32L);
  }

  internal static unsafe std.StdVectorIteratorA* StdVectorAssignFromH(std.StdVectorHeaderH* source, std.StdVectorIteratorA* target)
  {
    // Delegates to StdVectorCopyFromH, which copies the first word of source into target.
    StdVectorCopyFromH(source, target);
    return target;
  }

  internal static unsafe std.StdVectorIteratorA* StdVectorAssignFromHAlt(std.StdVectorHeaderH* source, std.StdVectorIteratorA* target)
  {
    // Same signature as StdVectorAssignFromH, but this version delegates to sfs instead of
    // StdVectorCopyFromH.
    sfs(source, target);
    return target;
  }

  internal static unsafe std.StdVectorIteratorI* StdVectorResetI(std.StdVectorIteratorI* iterator)
  {
    // Passes the iterator to sjd, viewed as a std.PropertyNodeRef.
    sjd((std.PropertyNodeRef*) iterator);
    return iterator;
  }

  internal static unsafe std.KeyValueHandleAlt* StdVectorValueI(std.StdVectorIteratorI* iterator)
  {
    // Returns the value field 32 bytes into the current node, like StdVectorValueI2.
    return (std.KeyValueHandleAlt*) (*(long*) iterator + 32L);
  }

  internal static unsafe bool StdVectorIteratorsEqualP(std.PropertyTreeIterator* iterator, std.PropertyTreeIterator* other)
  {
    // Returns true when the words differ; StdVectorIteratorsEqualPAlt returns true when they
    // match.
    return *(long*) iterator != *(long*) other;
  }

  internal static unsafe std.StdVectorIteratorI* StdVectorCopyFromK(std.KeyValueAllocatorAlt* source, std.StdVectorIteratorI* target)
  {
    *(long*) target = *(long*) source;
    return target;
  }

  internal static unsafe bool StdVectorIteratorsEqualL(std.EnumNameIterator* iterator, std.EnumNameIterator* other)
  {
    // Tests for differing element addresses; StdVectorIteratorsEqualL2 tests for equal ones.
    return *(long*) iterator != *(long*) other;
  }

  internal static unsafe std.EnumNameIterator* StdVectorAdvanceL(std.EnumNameIterator* iterator)
  {
    *(long*) iterator += 16L;
    return iterator;
  }

  internal static unsafe CWrkEnumNameAndValue* StdVectorDerefL(std.EnumNameIterator* iterator)
  {
    // Returns the element address the iterator holds; StdVectorDerefLAlt has the same body.
    return (CWrkEnumNameAndValue*) *(long*) iterator;
  }

  internal static unsafe CWrkEnumNameAndValue* StdVectorDerefLAlt(std.EnumNameIterator* iterator)
  {
    return (CWrkEnumNameAndValue*) *(long*) iterator;
  }

  internal static unsafe std.EnumNameIterator* StdVectorAssignFromF(std.EnumNameTraits* source, std.EnumNameIterator* target)
  {
    // Forwards to she; the Alt variant below copies the first word directly through
    // StdVectorCopyFromJf.
    she(source, target);
    return target;
  }

  internal static unsafe std.EnumNameIterator* StdVectorAssignFromFAlt(std.EnumNameTraits* source, std.EnumNameIterator* target)
  {
    StdVectorCopyFromJf(source, target);
    return target;
  }

  /// <summary>
  /// Passes the vector straight to sgy.
  /// </summary>
  internal static unsafe void StdVectorResetF(std.EnumNameTraits* vector) => sgy(vector);

  internal static unsafe bool StdVectorIteratorsEqualM(std.PropertiesIterator* iterator, std.PropertiesIterator* other)
  {
    // Returns true when the words differ; StdVectorIteratorsEqualMAlt returns true when they
    // match.
    return *(long*) iterator != *(long*) other;
  }

  internal static unsafe std.PropertiesIterator* StdVectorAdvanceM(std.PropertiesIterator* iterator)
  {
    *(long*) iterator += 16L;
    return iterator;
  }

  internal static unsafe CWrkPropertiesDescription* StdVectorDerefM(std.PropertiesIterator* iterator)
  {
    // Returns the held element address; StdVectorDerefMAlt is identical.
    return (CWrkPropertiesDescription*) *(long*) iterator;
  }

  internal static unsafe CWrkPropertiesDescription* StdVectorDerefMAlt(std.PropertiesIterator* iterator)
  {
    return (CWrkPropertiesDescription*) *(long*) iterator;
  }

  internal static unsafe CWrkPropertiesDescription* StdVectorAtPos(
    std.PropertiesTraits* vector,
    ulong position)
  {
    // Computes the first word of vector plus position times 16, using unchecked arithmetic. For
    // example, position 3 on a block starting at 0x4000 gives 0x4030. position is never compared
    // with a size, so callers must keep it within the vector.
    return (CWrkPropertiesDescription*) (unchecked ((long) (position * 16UL)) + *(long*) vector);
  }

  internal static unsafe std.PropertiesIterator* StdVectorAssignFromG(std.PropertiesTraits* source, std.PropertiesIterator* target)
  {
    // Forwards to sbw, whereas the Alt variant copies the first word through StdVectorCopyFromG.
    sbw(source, target);
    return target;
  }

  internal static unsafe std.PropertiesIterator* StdVectorAssignFromGAlt(std.PropertiesTraits* source, std.PropertiesIterator* target)
  {
    StdVectorCopyFromG(source, target);
    return target;
  }

  internal static unsafe std.StdVectorIteratorYl* StdVectorCopyFromGYl(std.PropertiesTraits* source, std.StdVectorIteratorYl* target)
  {
    *(long*) target = *(long*) source;
    return target;
  }

  /// <summary>
  /// Passes the vector straight to shr.
  /// </summary>
  internal static unsafe void StdVectorTrimG(std.PropertiesTraits* vector) => shr(vector);

  internal static unsafe bool StdTreeIteratorsEqualN(std.BrowsingIterator* iterator, std.BrowsingIterator* other)
  {
    // Returns true when the two element addresses differ; StdVectorIteratorsEqualNAlt is the
    // equality test.
    return *(long*) iterator != *(long*) other;
  }

  internal static unsafe std.BrowsingIterator* StdTreeAdvanceN(std.BrowsingIterator* iterator)
  {
    *(long*) iterator += 72L;
    return iterator;
  }

  internal static unsafe CWrkBrowsingNode* StdTreeDerefN(std.BrowsingIterator* iterator)
  {
    // Returns the held node address; StdTreeDerefNAlt has the same body.
    return (CWrkBrowsingNode*) *(long*) iterator;
  }

  internal static unsafe CWrkBrowsingNode* StdTreeDerefNAlt(std.BrowsingIterator* iterator)
  {
    return (CWrkBrowsingNode*) *(long*) iterator;
  }

  internal static unsafe std.BrowsingIteratorStride* StdTreeAdvanceK(std.BrowsingIteratorStride* iterator)
  {
    *(long*) iterator += 72L;
    return iterator;
  }

  internal static unsafe CWrkBrowsingNode* StdTreeDerefK(std.BrowsingIteratorStride* iterator)
  {
    // Returns the held node address; StdTreeDerefKAlt is identical.
    return (CWrkBrowsingNode*) *(long*) iterator;
  }

  internal static unsafe CWrkBrowsingNode* StdTreeDerefKAlt(std.BrowsingIteratorStride* iterator)
  {
    return (CWrkBrowsingNode*) *(long*) iterator;
  }

  internal static unsafe std.BrowsingIterator* StdTreeAssignFromJh(std.BrowsingTraits* source, std.BrowsingIterator* target)
  {
    // Forwards to scn, while the Alt variant copies the first word through StdTreeCopyFromJh.
    scn(source, target);
    return target;
  }

  internal static unsafe std.BrowsingIterator* StdTreeAssignFromJhAlt(std.BrowsingTraits* source, std.BrowsingIterator* target)
  {
    StdTreeCopyFromJh(source, target);
    return target;
  }

  internal static unsafe std.BrowsingIteratorStride* StdTreeCopyFromJhK(std.BrowsingTraits* source, std.BrowsingIteratorStride* target)
  {
    *(long*) target = *(long*) source;
    return target;
  }

  /// <summary>
  /// Passes the vector straight to sih.
  /// </summary>
  internal static unsafe void StdTreeResetJh(std.BrowsingTraits* vector) => sih(vector);

  /// <summary>
  /// Each of these identity helpers returns its argument unchanged; they exist only to keep or
  /// change the static pointer type.
  /// </summary>
  internal static unsafe CWrkBrowsingNode* IdentityBrowsingNode(CWrkBrowsingNode* value) => value;

  internal static unsafe CWrkBrowsingNode* IdentityBrowsingNodeAlt(CWrkBrowsingNode* value) => value;

  internal static unsafe CWrkPropertiesDescription* IdentityPropertiesDescription(
    CWrkPropertiesDescription* value)
  {
    return value;
  }

  internal static unsafe CWrkEnumNameAndValue* IdentityEnumNameAndValue(CWrkEnumNameAndValue* value) => value;

  internal static unsafe std.KeyValueHandleAlt* IdentityStdVectorValueJ(std.KeyValueHandleAlt* value) => value;

  internal static unsafe std.HeadNode* IdentityStdVectorValueG(std.HeadNode* value) => value;

  internal static unsafe std.KeyValueHandle* IdentityStdVectorValueE(std.KeyValueHandle* value) => value;

  internal static unsafe std.StdTreeValueRefA* IdentityStdVectorValueB(std.StdTreeValueRefA* value) => value;

  internal static unsafe std.StdTreeNodePtrX* StdTreeRootW(std.StdTreeBaseW* tree)
  {
    // Returns the first word of the tree structure as a node pointer.
    return (std.StdTreeNodePtrX*) *(long*) tree;
  }

  internal static unsafe std.BrowsingNode* StdTreeRootZ(std.PropertyNodeRef* tree)
  {
    // Returns the tree's first word, cast to std.BrowsingNode*.
    return (std.BrowsingNode*) *(long*) tree;
  }

  internal static unsafe std.EnumNodeAllocatorPtr* StdTreeRootBab(std.EnumNodeRef* tree)
  {
    // Returns the tree's first word, cast to std.EnumNodeAllocatorPtr*.
    return (std.EnumNodeAllocatorPtr*) *(long*) tree;
  }

  internal static unsafe std.StdTreeValueRefA* StdTreeValueRefAlt(std.StdTreeIteratorA* iterator)
  {
    // Uses the same 32-byte value offset as StdTreeHeadValue.
    return (std.StdTreeValueRefA*) (*(long*) iterator + 32L);
  }

  /// <summary>
  /// Stores node as the iterator's only word; list is accepted but not used.
  /// </summary>
  internal static unsafe std.StdTreeIteratorA* StdTreeInitHeadA(std.StdTreeIteratorA* iterator, std.EnumNodeAllocatorPtr* node, std.EnumNodeListPtr* list)
  {
    *(long*) iterator = (long) node;
    return iterator;
  }

  internal static unsafe bool StdTreeIteratorsEqualAym(std.StdTreeIteratorAym* iterator, std.StdTreeIteratorAym* other)
  {
    // Returns true when both iterators hold the same node address, the opposite of
    // StdTreeIteratorsEqualA.
    return *(long*) iterator == *(long*) other;
  }

  internal static unsafe std.StdTreeIteratorAym* StdTreeResetAym(std.StdTreeIteratorAym* iterator)
  {
    // Passes the iterator to sje in the same way StdTreeResetHead does.
    sje((std.EnumNodeRef*) iterator);
    return iterator;
  }

  /// <summary>
  /// The three StdTreeHead...E views all return the owner's own address, typed as its first field.
  /// </summary>
  internal static unsafe std.EnumNodeAllocatorPtr** StdTreeHeadNodesE(std.EnumNodeAllocatorOwner* owner)
  {
    return (std.EnumNodeAllocatorPtr**) owner;
  }

  internal static unsafe std.EnumNodeListPtr* StdTreeHeadListE(std.EnumNodeAllocatorOwner* owner) => (std.EnumNodeListPtr*) owner;

  internal static unsafe std.NodeIteratorBase* StdTreeHeadCompareE(std.EnumNodeAllocatorOwner* owner) => (std.NodeIteratorBase*) owner;

  internal static unsafe void StdTreeFreeE(std.EnumNodeAllocatorOwner* owner)
  {
    // Passes the node address stored in the owner's first word to nhb with count 1 and size 48.
    // The owner still holds that address afterwards.
    nhb((void*) *(long*) owner, 1UL, 48UL);
  }

  internal static unsafe std.EnumNodeAllocatorPtr** StdTreeLeftC(std.KeyLessComparer* tree)
  {
    // Follows the tree's first word to a node and returns the address of the slot 8 bytes into it.
    // StdTreeRightC uses +16, and StdTreeRootC returns the slot at +0.
    return (std.EnumNodeAllocatorPtr**) (*(long*) tree + 8L);
  }

  internal static unsafe std.EnumNodeAllocatorPtr** StdTreeRightC(std.KeyLessComparer* tree)
  {
    return (std.EnumNodeAllocatorPtr**) (*(long*) tree + 16L);
  }

  internal static unsafe std.EnumNodeAllocatorPtr** StdTreeRootC(std.KeyLessComparer* tree)
  {
    return (std.EnumNodeAllocatorPtr**) *(long*) tree;
  }

  internal static unsafe std.StdTreeIteratorA* StdTreeFindC(std.KeyLessComparer* tree, std.StdTreeIteratorA* result, ATL.NativeCopyHandle* key)
  {
    *(long*) result = (long) ssp(tree, key);
    return result;
  }

  /// <summary>
  /// Reads the reference's first word as the key handle address.
  /// </summary>
  internal static unsafe ATL.NativeCopyHandle* StdKeyValueCa(std.PointerRef* reference) => (ATL.NativeCopyHandle*) *(long*) reference;

  internal static unsafe std.KeyValueHandle* StdTreeValueRefCAlt(std.StdTreeIteratorC* iterator)
  {
    return (std.KeyValueHandle*) (*(long*) iterator + 32L);
  }

  /// <summary>
  /// Stores node as the iterator's word and ignores list.
  /// </summary>
  internal static unsafe std.StdTreeIteratorC* StdTreeInitHeadC(std.StdTreeIteratorC* iterator, std.StdTreeNodePtrX* node, std.NodeListPtr* list)
  {
    *(long*) iterator = (long) node;
    return iterator;
  }

  internal static unsafe bool StdTreeIteratorsEqualD2(std.StdTreeIteratorD* iterator, std.StdTreeIteratorD* other)
  {
    // Tests for equal node addresses, the opposite of StdTreeIteratorsEqualD.
    return *(long*) iterator == *(long*) other;
  }

  internal static unsafe std.StdTreeNodePtrX** StdTreeHeadNodesH(std.NodeAllocatorRef* owner)
  {
    // Returns the owner's own address, typed as its first field.
    return (std.StdTreeNodePtrX**) owner;
  }

  internal static unsafe std.NodeListPtr* StdTreeHeadListH(std.NodeAllocatorRef* owner) => (std.NodeListPtr*) owner;

  internal static unsafe std.NodeIteratorBase* StdTreeHeadCompareH(std.NodeAllocatorRef* owner) => (std.NodeIteratorBase*) owner;

  internal static unsafe void StdTreeFreeH(std.NodeAllocatorRef* owner)
  {
    // Releases one 48-byte node from the owner's first word through nhb.
    nhb((void*) *(long*) owner, 1UL, 48UL);
  }

  internal static unsafe std.StdTreeNodePtrX** StdTreeLeftF(std.KeyValueAllocator* tree)
  {
    // Left slot at +8 of the node named by the first word; StdTreeRightF uses +16 and StdTreeRootF
    // uses +0.
    return (std.StdTreeNodePtrX**) (*(long*) tree + 8L);
  }

  internal static unsafe std.StdTreeNodePtrX** StdTreeRightF(std.KeyValueAllocator* tree)
  {
    return (std.StdTreeNodePtrX**) (*(long*) tree + 16L);
  }

  internal static unsafe std.StdTreeNodePtrX** StdTreeRootF(std.KeyValueAllocator* tree)
  {
    return (std.StdTreeNodePtrX**) *(long*) tree;
  }

  internal static unsafe std.StdTreeIteratorC* StdTreeFindF(std.KeyValueAllocator* tree, std.StdTreeIteratorC* result, ATL.NativeCopyHandle* key)
  {
    *(long*) result = (long) ssr(tree, key);
    return result;
  }

  internal static unsafe std.HeadNode* StdVectorValueBai(std.StdVectorHeaderBai* header)
  {
    // Returns the address 32 bytes into the node named by the header's first word.
    return (std.HeadNode*) (*(long*) header + 32L);
  }

  internal static unsafe bool StdVectorIteratorsEqualOAlt(std.StdVectorIteratorA* iterator, std.StdVectorIteratorA* other)
  {
    // Equality counterpart of StdVectorIteratorsEqualO.
    return *(long*) iterator == *(long*) other;
  }

  internal static unsafe std.HeadNode* StdVectorValueOAlt(std.StdVectorIteratorA* iterator)
  {
    return (std.HeadNode*) (*(long*) iterator + 32L);
  }

  internal static unsafe std.PropertyNode** StdVectorHeadBaj(std.PropertyAllocatorRef* owner)
  {
    // Returns the owner's own address, typed as its first field.
    return (std.PropertyNode**) owner;
  }

  internal static unsafe void StdVectorFreeBaj(std.PropertyAllocatorRef* owner)
  {
    // Frees one 88-byte node through nhb, taking its address from the owner's first word.
    nhb((void*) *(long*) owner, 1UL, 88UL);
  }

  internal static unsafe std.PropertyNode** StdVectorLeftH(std.StdVectorHeaderH* header)
  {
    // Slot at +8 of the node named by the header's first word; StdVectorRightH uses +16 and
    // StdVectorRootH uses +0.
    return (std.PropertyNode**) (*(long*) header + 8L);
  }

  internal static unsafe std.PropertyNode** StdVectorRightH(std.StdVectorHeaderH* header)
  {
    return (std.PropertyNode**) (*(long*) header + 16L);
  }

  internal static unsafe std.PropertyNode** StdVectorRootH(std.StdVectorHeaderH* header)
  {
    return (std.PropertyNode**) *(long*) header;
  }

  internal static unsafe std.StdVectorIteratorA* StdVectorCopyFromH(std.StdVectorHeaderH* source, std.StdVectorIteratorA* target)
  {
    *(long*) target = *(long*) source;
    return target;
  }

  internal static unsafe std.KeyValueHandleAlt* StdVectorValueI2(std.StdVectorIteratorI* iterator)
  {
    // Has the same body as StdVectorValueI.
    return (std.KeyValueHandleAlt*) (*(long*) iterator + 32L);
  }

  /// <summary>
  /// Stores node as the iterator's word and ignores list.
  /// </summary>
  internal static unsafe std.StdVectorIteratorI* StdVectorInitI(std.StdVectorIteratorI* iterator, std.BrowsingNode* node, std.BrowsingListPtr* list)
  {
    *(long*) iterator = (long) node;
    return iterator;
  }

  internal static unsafe bool StdVectorIteratorsEqualPAlt(std.PropertyTreeIterator* iterator, std.PropertyTreeIterator* other)
  {
    // Equality counterpart of StdVectorIteratorsEqualP.
    return *(long*) iterator == *(long*) other;
  }

  internal static unsafe std.PropertyTreeIterator* StdVectorResetP(std.PropertyTreeIterator* iterator)
  {
    // Passes the iterator to sjd, like StdVectorResetI.
    sjd((std.PropertyNodeRef*) iterator);
    return iterator;
  }

  internal static unsafe std.BrowsingNode** StdVectorHeadBam(std.BrowsingAllocatorRef* owner)
  {
    // The three Bam views return the owner's own address with different static types.
    return (std.BrowsingNode**) owner;
  }

  internal static unsafe std.BrowsingListPtr* StdVectorNodeBamAlt(std.BrowsingAllocatorRef* owner) => (std.BrowsingListPtr*) owner;

  internal static unsafe std.NodeIteratorBase* StdVectorAllocBam(std.BrowsingAllocatorRef* owner) => (std.NodeIteratorBase*) owner;

  internal static unsafe void StdVectorFreeBam(std.BrowsingAllocatorRef* owner)
  {
    // Frees one 96-byte node through nhb, taking its address from the owner's first word.
    nhb((void*) *(long*) owner, 1UL, 96UL);
  }

  internal static unsafe std.BrowsingNode** StdVectorLeftK(std.KeyValueAllocatorAlt* tree)
  {
    // Slot at +8 of the node named by the tree's first word; StdVectorRightK uses +16 and
    // StdVectorRootK uses +0.
    return (std.BrowsingNode**) (*(long*) tree + 8L);
  }

  internal static unsafe std.BrowsingNode** StdVectorRightK(std.KeyValueAllocatorAlt* tree)
  {
    return (std.BrowsingNode**) (*(long*) tree + 16L);
  }

  internal static unsafe std.BrowsingNode** StdVectorRootK(std.KeyValueAllocatorAlt* tree)
  {
    return (std.BrowsingNode**) *(long*) tree;
  }

  internal static unsafe std.StdVectorIteratorI* StdVectorFindK(std.KeyValueAllocatorAlt* tree, std.StdVectorIteratorI* result, ATL.NativeCopyHandle* key)
  {
    *(long*) result = (long) ssv(tree, key);
    return result;
  }

  internal static unsafe bool StdKeyLessBaf(std.NodeIteratorBase* comparer, ATL.NativeCopyHandle* left, ATL.NativeCopyHandle* right)
  {
    // Calls vgv on right, then vgp with left and that result, and reports left as less only when
    // vgp returns a negative number. When vgp returns 0, the result is false. The comparer
    // argument is not used.
    return vgp(left, vgv((ATL.NativeLibraryHandle*) right)) < 0;
  }

  internal static unsafe bool StdVectorIteratorsEqualL2(std.EnumNameIterator* iterator, std.EnumNameIterator* other)
  {
    // Equality counterpart of StdVectorIteratorsEqualL.
    return *(long*) iterator == *(long*) other;
  }

  internal static unsafe CWrkEnumNameAndValue* StdVectorDerefBan(std.EnumNameIteratorOffset* iterator)
  {
    // Reads the iterator's first word as an element address.
    return (CWrkEnumNameAndValue*) *(long*) iterator;
  }

  internal static unsafe void StdAllocDeallocateAld(std.EnumNameAllocator* allocator, CWrkEnumNameAndValue* pointer, ulong count)
  {
    // Passes pointer, count and the 16-byte element size to nhb; the allocator is ignored. A count
    // of 5 therefore covers 80 bytes.
    nhb((void*) pointer, count, 16UL);
  }

  internal static unsafe CWrkEnumNameAndValue** StdVectorPtrAko(std.EnumNameListRef* list)
  {
    // These Ako helpers return the list's own address with different static types.
    return (CWrkEnumNameAndValue**) list;
  }

  internal static unsafe CWrkEnumNameAndValue** StdVectorPtrAkoAlt(std.EnumNameListRef* list)
  {
    return (CWrkEnumNameAndValue**) list;
  }

  internal static unsafe std.EnumNameAllocator* StdAllocCastAko(std.EnumNameListRef* list) => (std.EnumNameAllocator*) list;

  internal static unsafe std.EnumNameAllocator* StdAllocCastAkoAlt(std.EnumNameListRef* list) => (std.EnumNameAllocator*) list;

  /// <summary>
  /// Has an empty body and ignores list.
  /// </summary>
  internal static unsafe void StdVectorTidyAko(std.EnumNameListRef* list)
  {
  }

  /// <summary>
  /// Has an empty body, so the allocator is not recorded anywhere.
  /// </summary>
  internal static unsafe void StdVectorSetAllocAko(std.EnumNameListRef* list, std.EnumNameAllocator* allocator)
  {
  }

  /// <summary>
  /// Has an empty body; the range first to last is left as it is.
  /// </summary>
  internal static unsafe void StdVectorSwapAjf(std.EnumNameTraits* vector, CWrkEnumNameAndValue* first, CWrkEnumNameAndValue* last)
  {
  }

  /// <summary>
  /// Copies the first word of source into target.
  /// </summary>
  internal static unsafe std.EnumNameIterator* StdVectorCopyFromJf(std.EnumNameTraits* source, std.EnumNameIterator* target)
  {
    *(long*) target = *(long*) source;
    return target;
  }

  internal static unsafe bool StdVectorIteratorsEqualMAlt(std.PropertiesIterator* iterator, std.PropertiesIterator* other)
  {
    // Equality counterpart of StdVectorIteratorsEqualM.
    return *(long*) iterator == *(long*) other;
  }

  /// <summary>
  /// Stores pointer as the iterator's word and ignores vector.
  /// </summary>
  internal static unsafe std.StdVectorIteratorYl* StdVectorInitYl(std.StdVectorIteratorYl* iterator, CWrkPropertiesDescription* pointer, std._Container_base0* vector)
  {
    *(long*) iterator = (long) pointer;
    return iterator;
  }

  /// <summary>
  /// These Akp helpers return the list's own address with different static types.
  /// </summary>
  internal static unsafe CWrkPropertiesDescription** StdVectorPtrAkp(std.PropertiesListRef* list)
  {
    return (CWrkPropertiesDescription**) list;
  }

  internal static unsafe CWrkPropertiesDescription** StdVectorPtrAkpAlt(std.PropertiesListRef* list)
  {
    return (CWrkPropertiesDescription**) list;
  }

  internal static unsafe std.PropertiesListPtr* StdVectorAllocAlfCast(std.PropertiesListRef* list) => (std.PropertiesListPtr*) list;

  internal static unsafe std.PropertiesAllocator* StdVectorAllocAlgCast(std.PropertiesListRef* list) => (std.PropertiesAllocator*) list;

  /// <summary>
  /// Has an empty body and ignores list.
  /// </summary>
  internal static unsafe void StdVectorTidyAkp(std.PropertiesListRef* list)
  {
  }

  /// <summary>
  /// Has an empty body; no elements are exchanged.
  /// </summary>
  internal static unsafe void StdVectorSwapJg(std.PropertiesTraits* vector, CWrkPropertiesDescription* first, CWrkPropertiesDescription* last)
  {
  }

  /// <summary>
  /// Has an empty body; the range first to last is not erased.
  /// </summary>
  internal static unsafe void StdVectorEraseJg(std.PropertiesTraits* vector, CWrkPropertiesDescription* first, CWrkPropertiesDescription* last)
  {
  }

  /// <summary>
  /// Copies the first word of source; StdVectorAssignFromGAlt relies on this.
  /// </summary>
  internal static unsafe std.PropertiesIterator* StdVectorCopyFromG(std.PropertiesTraits* source, std.PropertiesIterator* target)
  {
    *(long*) target = *(long*) source;
    return target;
  }

  internal static unsafe bool StdVectorIteratorsEqualNAlt(std.BrowsingIterator* iterator, std.BrowsingIterator* other)
  {
    // Equality counterpart of StdTreeIteratorsEqualN.
    return *(long*) iterator == *(long*) other;
  }

  /// <summary>
  /// Stores pointer as the iterator's word and ignores vector.
  /// </summary>
  internal static unsafe std.BrowsingIteratorStride* StdTreeInitK(std.BrowsingIteratorStride* iterator, CWrkBrowsingNode* pointer, std._Container_base0* vector)
  {
    *(long*) iterator = (long) pointer;
    return iterator;
  }

  /// <summary>
  /// These Akq helpers return the list's own address with different static types.
  /// </summary>
  internal static unsafe CWrkBrowsingNode** StdTreeNodesAkq(std.BrowsingListRef* list)
  {
    return (CWrkBrowsingNode**) list;
  }

  internal static unsafe CWrkBrowsingNode** StdTreeNodesAkqAlt(std.BrowsingListRef* list)
  {
    return (CWrkBrowsingNode**) list;
  }

  internal static unsafe std.BrowsingListPtrAlt* StdTreeAllocAli(std.BrowsingListRef* list) => (std.BrowsingListPtrAlt*) list;

  internal static unsafe std.BrowsingNodeAllocator* StdTreeAllocBao(std.BrowsingListRef* list) => (std.BrowsingNodeAllocator*) list;

  /// <summary>
  /// Has an empty body and ignores list.
  /// </summary>
  internal static unsafe void StdTreeTidyAkq(std.BrowsingListRef* list)
  {
  }

  /// <summary>
  /// Has an empty body; the range first to last is left as it is.
  /// </summary>
  internal static unsafe void StdTreeSwapJh(std.BrowsingTraits* vector, CWrkBrowsingNode* first, CWrkBrowsingNode* last)
  {
  }

  /// <summary>
  /// Copies the first word of source; StdTreeAssignFromJhAlt relies on this.
  /// </summary>
  internal static unsafe std.BrowsingIterator* StdTreeCopyFromJh(std.BrowsingTraits* source, std.BrowsingIterator* target)
  {
    *(long*) target = *(long*) source;
    return target;
  }

  internal static unsafe sbyte* CharPtrFromOm(std.StdCharPtrHolder* holder)
  {
    // Returns the holder's first word as a C string pointer.
    return (sbyte*) *(long*) holder;
  }

  internal static unsafe std.HeadNode* IdentityStdVectorValueGAlt(std.HeadNode* value) => value;

  /// <summary>
  /// These casts return the same address with a different static type.
  /// </summary>
  internal static unsafe std.EnumNodeAllocatorRef* StdListCastBar(std.NodeRefWrapper* wrapper) => (std.EnumNodeAllocatorRef*) wrapper;

  internal static unsafe std.NodeIteratorBase* StdListAllocBar(std.NodeRefWrapper* wrapper) => (std.NodeIteratorBase*) wrapper;

  internal static unsafe std.EnumNodeListPtr* StdListHeadBas(std.EnumNodeAllocatorRef* reference) => (std.EnumNodeListPtr*) reference;

  internal static unsafe std.StdTreeValueRefA* StdTreeValueRefAym(std.StdTreeIteratorAym* iterator)
  {
    // Uses the same 32-byte value offset, for the Aym iterator type.
    return (std.StdTreeValueRefA*) (*(long*) iterator + 32L);
  }

  /// <summary>
  /// Stores node as the iterator's word and ignores list.
  /// </summary>
  internal static unsafe std.StdTreeIteratorAym* StdTreeInitAym(std.StdTreeIteratorAym* iterator, std.EnumNodeAllocatorPtr* node, std.EnumNodeListPtr* list)
  {
    *(long*) iterator = (long) node;
    return iterator;
  }

  internal static unsafe void StdListFreeBat(std.EnumNodeAllocator* allocator, std.EnumNodeAllocatorPtr* pointer, ulong count)
  {
    // Frees count nodes of 48 bytes each, starting at pointer; the allocator is ignored.
    nhb((void*) pointer, count, 48UL);
  }

  /// <summary>
  /// Returns the owner's own address, typed as its first field.
  /// </summary>
  internal static unsafe std.EnumNodeAllocatorPtr** StdTreeNodesBae(std.EnumNodeAllocatorOwner* owner)
  {
    return (std.EnumNodeAllocatorPtr**) owner;
  }

  internal static unsafe std.EnumNodeAllocator* StdListCastBae(std.EnumNodeAllocatorOwner* owner) => (std.EnumNodeAllocator*) owner;

  /// <summary>
  /// Frees the given node, one 48-byte element; owner is not used.
  /// </summary>
  internal static unsafe void StdTreeFreeBae(std.EnumNodeAllocatorOwner* owner, std.EnumNodeAllocatorPtr* node)
  {
    nhb((void*) node, 1UL, 48UL);
  }

  /// <summary>
  /// Returns the node's own address, typed as its first field.
  /// </summary>
  internal static unsafe std.EnumNodeAllocatorPtr** StdTreeNodesFromNode(std.EnumNodeAllocatorPtr* node) => (std.EnumNodeAllocatorPtr**) node;

  /// <summary>
  /// Returns the value's address as the key, so the key starts at the beginning of the stored
  /// value; the comparer is not used.
  /// </summary>
  internal static unsafe ATL.NativeCopyHandle* ComparableKeyFromValue(std.KeyLessComparer* comparer, std.StdTreeValueRefA* value) => (ATL.NativeCopyHandle*) value;

  /// <summary>
  /// Reads the holder's first word as a key handle address.
  /// </summary>
  internal static unsafe ATL.NativeCopyHandle* StdPtrHolderValue(std.ContainerIterator* holder)
  {
    return (ATL.NativeCopyHandle*) *(long*) holder;
  }

  internal static unsafe std.PointerRef* StdPtrAdjustOffset(std.PointerRef* reference, long offset)
  {
    *(long*) reference += offset * -8L;
    return reference;
  }

  /// <summary>
  /// Returns the wrapper's address, typed as std.ListIteratorWrapper*.
  /// </summary>
  internal static unsafe std.ListIteratorWrapper* StdIteratorCastBau(std.IteratorWrapper* wrapper) => (std.ListIteratorWrapper*) wrapper;
}
