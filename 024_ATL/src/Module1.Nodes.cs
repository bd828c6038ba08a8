/*
 * Lets native workflow objects hold managed objects and native containers, and reach them again. A
 * managed reference is kept as a GCHandle whose IntPtr sits in the first 64-bit word of a holder.
 * Assign, Store and Create methods allocate a handle and write that word. Get methods read it back
 * and cast Target, Has methods test Target for null, and Free methods release the handle and zero
 * the word, so a holder must be assigned before it is read or freed. The node helpers mostly work
 * on the pointer in the first word of a list, tree, cursor or iterator, and pass allocation and
 * release to AllocateNodes and DeallocateNodes with element sizes of 48, 56 or 72 bytes.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes;

internal partial class Module1
{
	/// <summary>
	/// Allocates a 16-byte block and constructs it in place with ConstructGetSetManaged, then
	/// returns it under the CWrkGetSetObject view of the same address.
	/// </summary>
	internal static unsafe CWrkGetSetObject* CreateGetSetObject(CWrkGetSetManaged* self)
	{
		CWrkGetSetManaged* memory = (CWrkGetSetManaged*)@new(16ul);
		bool constructed = false;
		CWrkGetSetManaged* result;
		try
		{
			// A null allocation is never constructed: result becomes null and is returned as is,
			// so callers must check the returned pointer.
			if (memory != null)
			{
				result = ConstructGetSetManaged(memory);
			}
			else
			{
				result = null;
			}
			// The flag is set only after construction returns normally. If ConstructGetSetManaged
			// throws, the flag stays false and the finally block frees the 16 bytes before the
			// exception propagates, so a half-built block is not kept.
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory, 16ul);
			}
		}
		return (CWrkGetSetObject*)result;
	}

	/// <summary>
	/// Readiness is a constant true for every instance; this method never reports a not-ready
	/// state.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGetSetReady(CWrkGetSetManaged* self)
	{
		return true;
	}

	/// <summary>
	/// Each item kind answers its type and ID with fixed enum values that do not depend on self.
	/// The custom item, annotation and form item pairs below follow the same pattern.
	/// </summary>
	internal static unsafe enuObjType GetAssemblyItemType(CWrkAssemblyItem* self)
	{
		return enuObjType.AssemblyItem;
	}

	internal static unsafe enuObjID GetAssemblyItemId(CWrkAssemblyItem* self)
	{
		return enuObjID.AssemblyItem;
	}

	internal static unsafe enuObjType GetCustomItemType(CWrkCustomItem* self)
	{
		return enuObjType.CustomItem;
	}

	internal static unsafe enuObjID GetCustomItemId(CWrkCustomItem* self)
	{
		return enuObjID.CustomItem;
	}

	/// <summary>
	/// This limit is fixed and shared by every annotation, whatever self holds, so changing it
	/// changes it for all instances.
	/// </summary>
	internal static unsafe int GetAnnotationMaxLength(CWrkAnnotation* self)
	{
		return 5000;
	}

	internal static unsafe int GetAnnotationDefaultValue(CWrkAnnotation* self)
	{
		return 0;
	}

	/// <summary>
	/// Every annotation reports itself as not visible here, and IsAnnotationLocked likewise reports
	/// every annotation as unlocked.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnnotationVisible(CWrkAnnotation* self)
	{
		return false;
	}

	internal static unsafe enuObjType GetAnnotationType(CWrkAnnotation* self)
	{
		return enuObjType.Annotation;
	}

	internal static unsafe enuObjID GetAnnotationId(CWrkAnnotation* self)
	{
		return enuObjID.Annotation;
	}

	/// <summary>
	/// No argument is read and the result is always zero, so callers see no substitutions from this
	/// method.
	/// </summary>
	internal static unsafe int ReplaceAnnotationText(CWrkAnnotation* self, ATL.NativeCopyHandle* sVar, ATL.NativeCopyHandle* psReplacement, CStringArray* clDescriptions)
	{
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAnnotationLocked(CWrkAnnotation* self)
	{
		return false;
	}

	/// <summary>
	/// Zeroes only the first 64-bit word of the object and returns self for chaining; any bytes
	/// after the first eight are left untouched.
	/// </summary>
	internal static unsafe CWrkFormLoaderGetSet* ClearFormLoaderGetSet(CWrkFormLoaderGetSet* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe int GetFormItemVersion(CWrkFormItem* self)
	{
		return 2;
	}

	internal static unsafe enuObjType GetFormItemType(CWrkFormItem* self)
	{
		return enuObjType.FormItem;
	}

	internal static unsafe enuObjID GetFormItemId(CWrkFormItem* self)
	{
		return enuObjID.FormItem;
	}

	/// <summary>
	/// A fixed buffer size that is the same for every form item.
	/// </summary>
	internal static unsafe int GetFormItemBufferSize(CWrkFormItem* self)
	{
		return 102400;
	}

	/// <summary>
	/// Both message-map getters return their base class map, so tool bars and workflow controls add
	/// no entries of their own at this point.
	/// </summary>
	internal static unsafe AFX_MSGMAP* GetToolBarMessageMap(CWrkToolBar* self)
	{
		return GetToolBarBaseMessageMap();
	}

	/// <summary>
	/// Resets the module-wide static flag shared by every caller of Module1.
	/// </summary>
	internal static void ResetEzbFlag()
	{
		ezbFlag = false;
	}

	internal static unsafe AFX_MSGMAP* GetControlMessageMap(WorkflowControl* self)
	{
		return GetControlBaseMessageMap();
	}

	internal static unsafe void InitializeControl(WorkflowControl* self)
	{
		InitializeControlCore(self);
	}

	internal static unsafe void ShutdownControl(WorkflowControl* self)
	{
		ShutdownControlCore(self);
	}

	internal static unsafe void PrepareControl(WorkflowControl* self)
	{
		PrepareControlCore(self);
	}

	/// <summary>
	/// The uID argument is not read. Any call clears the palette selection to None and passes true
	/// through to SetPaletteSelection.
	/// </summary>
	internal static unsafe void ClearControlSelection(WorkflowControl* self, ulong uID)
	{
		SetPaletteSelection(self, enuPaletteSelect.None, true);
	}

	internal static unsafe void RefreshControlRect(WorkflowControl* self)
	{
		// GetControlRect may yield null; in that case the update is skipped rather than handing
		// null to UpdateControlRect.
		CWrkRect* rect = GetControlRect(self);
		if (rect != null)
		{
			UpdateControlRect(self, rect);
		}
	}

	internal static unsafe void NotifyControlChanged(WorkflowControl* self)
	{
		NotifyControlChangedCore(self);
	}

	/// <summary>
	/// Copies other's command-definition table into self and returns self, so assignments can chain
	/// as in a = b = c.
	/// </summary>
	internal static unsafe CWrkCommandDefCollection* AssignCommandDefs(CWrkCommandDefCollection* self, CWrkCommandDefCollection* other)
	{
		CopyCommandDefTable((CommandDefTable*)self, (CommandDefTable*)other);
		return self;
	}

	/// <summary>
	/// The stream is reinterpreted as a native string handle, so the string it empties must sit at
	/// the start of the stream object.
	/// </summary>
	internal static unsafe void ClearStringStream(CWrkStringStream* self)
	{
		EmptyNativeString((ATL.NativeCopyHandle*)self);
	}

	/// <summary>
	/// Size and idle notifications are accepted and ignored.
	/// </summary>
	internal static unsafe void OnControlSized(WorkflowControl* self, uint nType, int cx, int cy)
	{
	}

	internal static unsafe void OnControlIdle(WorkflowControl* self)
	{
	}

	/// <summary>
	/// GCHandle.Alloc creates a normal handle that keeps _ptr alive until the handle is freed, and
	/// its IntPtr is written into the holder's first word. Each call allocates a new handle over
	/// whatever was stored, so the holder should be empty or already freed.
	/// </summary>
	internal static unsafe msclr.ManagedHandleHolder* CreateUserTemplateHandle(msclr.ManagedHandleHolder* self, FormDesigner.UserTemplate _ptr)
	{
		IntPtr pointer = GCHandle.ToIntPtr(GCHandle.Alloc(_ptr));
		*(void**)self = pointer.ToPointer();
		return self;
	}

	/// <summary>
	/// Reads the stored handle back through the HandleWordG view of the same holder word.
	/// </summary>
	internal static unsafe WrkWorkflowEntity LoadWorkflowEntity(msclr.WorkflowEntityHandle* self)
	{
		return GetWorkflowEntityFromHandle((HandleWordG*)self);
	}

	internal static unsafe msclr.WorkflowEntityHandle* StoreWorkflowEntityHandle(msclr.WorkflowEntityHandle* self, WrkWorkflowEntity _ptr)
	{
		IntPtr pointer = GCHandle.ToIntPtr(GCHandle.Alloc(_ptr));
		*(void**)self = pointer.ToPointer();
		return self;
	}

	internal static unsafe msclr.CustomItemDelegatesHandle* StoreCustomItemDelegatesHandle(msclr.CustomItemDelegatesHandle* self, CWrkCustomItemDelegates _ptr)
	{
		IntPtr pointer = GCHandle.ToIntPtr(GCHandle.Alloc(_ptr));
		*(void**)self = pointer.ToPointer();
		return self;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the IntPtr in the first word and casts its Target.
	/// GCHandle.FromIntPtr throws InvalidOperationException on a zero word, so the holder must be
	/// assigned first. A null Target yields null.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe CWrkManagedObject GetManagedObjectFromHandle(HandleWordB* self)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
		return (CWrkManagedObject)gcHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe HandleWordB* SetManagedObjectHandleTarget(HandleWordB* self, CWrkManagedObject t)
	{
		// The handle and the stored word stay the same and only the referenced object changes, so
		// the previous target is no longer kept alive by this handle.
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
		gcHandle.Target = t;
		return self;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeManagedObjectHandle(HandleWordB* self)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
		// Free lets the target be collected. Zeroing the word afterwards marks the holder as
		// empty, and a second free on that zero word would make FromIntPtr throw.
		gcHandle.Free();
		*(long*)self = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe HandleWordB* AllocEmptyHandle(HandleWordB* self)
	{
		// Allocates a handle whose Target is null, so the holder owns a live handle before any
		// object exists. SetManagedObjectHandleTarget can fill it later, and
		// GetManagedObjectFromHandle returns null until then.
		IntPtr pointer = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(void**)self = pointer.ToPointer();
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEqual(std.Node48Iterator* self, std.Node48Iterator* _Right)
	{
		// Only the first word, the node address, is compared; any later fields of the iterator
		// play no part in equality.
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// Copies the cursor's node pointer into result and returns result, so the const iterator
	/// refers to the same node as the cursor.
	/// </summary>
	internal static unsafe std.Node48ConstIterator* CopyIteratorValue(std.Node48Cursor* self, std.Node48ConstIterator* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNodeIteratorNotEqual(std.Node56Iterator* self, std.Node56Iterator* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal static unsafe std.Node56ConstIterator* CopyNodeHandle(std.Node56Cursor* self, std.Node56ConstIterator* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringsEqual(ATL.NativeCopyHandle* str1, ATL.NativeCopyHandle* str2)
	{
		// Compares str1 with the raw character pointer of str2. CompareNativeString returns zero
		// on a match, and that zero maps to true.
		return CompareNativeString(str1, GetNativeStringPointer((ATL.NativeLibraryHandle*)str2)) == 0;
	}

	/// <summary>
	/// Always runs DestroyFormLoader first. Bit 0 of flags then decides whether the 40-byte block
	/// is also freed: flags 0 only destroys the object, and flags 1 destroys and releases it. The
	/// returned pointer is self in both cases and must not be dereferenced after freeing.
	/// </summary>
	internal static unsafe void* DeleteFormLoader(CWrkFormLoader* self, uint flags)
	{
		DestroyFormLoader(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self, 40ul);
		}
		return (void*)self;
	}

	/// <summary>
	/// The eight ClearPtrArray methods differ only in their typed view. Each treats its array as a
	/// CPtrArray and calls RemoveAllPointers on it.
	/// </summary>
	internal static unsafe void ClearPtrArrayA(ObjectPtrArrayA* self)
	{
		RemoveAllPointers((CPtrArray*)self);
	}

	internal static unsafe void ClearPtrArrayB(ObjectPtrArrayB* self)
	{
		RemoveAllPointers((CPtrArray*)self);
	}

	internal static unsafe void ClearPtrArrayC(ObjectPtrArrayC* self)
	{
		RemoveAllPointers((CPtrArray*)self);
	}

	internal static unsafe void ClearPtrArrayD(ObjectPtrArrayD* self)
	{
		RemoveAllPointers((CPtrArray*)self);
	}

	internal static unsafe void ClearPtrArrayE(ObjectPtrArrayE* self)
	{
		RemoveAllPointers((CPtrArray*)self);
	}

	internal static unsafe void ClearPtrArrayF(ObjectPtrArrayF* self)
	{
		RemoveAllPointers((CPtrArray*)self);
	}

	internal static unsafe void ClearPtrArrayG(ObjectPtrArrayG* self)
	{
		RemoveAllPointers((CPtrArray*)self);
	}

	internal static unsafe void ClearPtrArrayH(ObjectPtrArrayH* self)
	{
		RemoveAllPointers((CPtrArray*)self);
	}

	[SecuritySafeCritical]
	internal static unsafe FormDesigner.UserTemplate GetUserTemplateFromHandle(HandleWordC* self)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
		return (FormDesigner.UserTemplate)gcHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeUserTemplateHandle(HandleWordC* self)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
		gcHandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Overwrites the word without freeing any handle already stored there; call
	/// FreeUserTemplateHandle first when reassigning.
	/// </summary>
	internal static unsafe HandleWordC* AssignUserTemplateHandle(HandleWordC* self, FormDesigner.UserTemplate t)
	{
		IntPtr pointer = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		*(void**)self = pointer.ToPointer();
		return self;
	}

	/// <summary>
	/// Reads the same first word through the HandleWordC view. The result is true only when a
	/// handle exists and its Target is non-null, so a holder whose handle targets null returns
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasUserTemplateHandle(msclr.ManagedHandleHolder* self)
	{
		return (object)GetUserTemplateFromHandle((HandleWordC*)self) != null;
	}

	[SecuritySafeCritical]
	internal static unsafe WrkWorkflowEntity GetWorkflowEntityFromHandle(HandleWordG* self)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
		return (WrkWorkflowEntity)gcHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeWorkflowEntityHandle(HandleWordG* self)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
		gcHandle.Free();
		*(long*)self = 0L;
	}

	internal static unsafe HandleWordG* AssignWorkflowEntityHandle(HandleWordG* self, WrkWorkflowEntity t)
	{
		IntPtr pointer = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		*(void**)self = pointer.ToPointer();
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasWorkflowEntityHandle(msclr.WorkflowEntityHandle* self)
	{
		return (object)GetWorkflowEntityFromHandle((HandleWordG*)self) != null;
	}

	[SecuritySafeCritical]
	internal static unsafe CWrkCustomItemDelegates GetCustomItemDelegatesFromHandle(HandleWordA* self)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
		return (CWrkCustomItemDelegates)gcHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeCustomItemDelegatesHandle(HandleWordA* self)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
		gcHandle.Free();
		*(long*)self = 0L;
	}

	internal static unsafe HandleWordA* AssignCustomItemDelegatesHandle(HandleWordA* self, CWrkCustomItemDelegates t)
	{
		IntPtr pointer = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		*(void**)self = pointer.ToPointer();
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasCustomItemDelegatesHandle(msclr.CustomItemDelegatesHandle* self)
	{
		return GetCustomItemDelegatesFromHandle((HandleWordA*)self) != null;
	}

	/// <summary>
	/// Stores only the node address in the iterator's first word; _Plist is not recorded, so the
	/// iterator holds no link back to its list.
	/// </summary>
	internal static unsafe std.Node48ConstIterator* InitIteratorFromNode(std.Node48ConstIterator* self, std.Node48* _Pnode, std.Node48Val* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEquals(std.Node48Iterator* self, std.Node48Iterator* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal static unsafe std.Node48Iterator* ClearIteratorList(std.Node48Iterator* self)
	{
		// ReleaseNode48IteratorBase sees the iterator through its base view at the same address;
		// self is returned for chaining.
		ReleaseNode48IteratorBase((std.Node48IteratorBase*)self);
		return self;
	}

	/// <summary>
	/// The tree's first word holds its node pointer, so the tree address itself serves as the slot.
	/// The casts that follow only reinterpret the same address under other container views and read
	/// or write nothing.
	/// </summary>
	internal static unsafe std.Node48** GetNodeHeadPointer(std.Node48Tree* self)
	{
		return (std.Node48**)self;
	}

	internal static unsafe std.Node48Val* CastToListBase(std.Node48Tree* self)
	{
		return (std.Node48Val*)self;
	}

	internal static unsafe std.Node48** GetNextNodeSlot(std.Node48Cursor* self)
	{
		// Adds 8 to the node address held by the cursor, giving the slot at byte offset 8 of that
		// node; GetPrevNodeSlot uses offset 16. For example, a node at 0x1000 gives slots at
		// 0x1008 and 0x1010. The cursor must hold a valid node address.
		return (std.Node48**)(*(long*)self + 8L);
	}

	internal static unsafe std.Node48** GetPrevNodeSlot(std.Node48Cursor* self)
	{
		return (std.Node48**)(*(long*)self + 16L);
	}

	internal static unsafe std.Node48** GetHeadNodeSlot(std.Node48Cursor* self)
	{
		// Offset 0: the node address is returned as a slot, so this addresses the node's own first
		// word.
		return (std.Node48**)*(long*)self;
	}

	internal static unsafe void FreeNodeBuffer72(std.Node72Tree* self)
	{
		// Frees the single 72-byte node whose address is in the tree's first word; that word is
		// not cleared, so it keeps the old address until AssignNodeBufferHead or other code
		// overwrites it.
		DeallocateNodes((void*)*(long*)self, 1ul, 72ul);
	}

	internal static unsafe std.Node56ConstIterator* InitNodeIterator(std.Node56ConstIterator* self, std.Node56* _Pnode, std.Node56Val* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NodeIteratorsDiffer(std.Node56Iterator* self, std.Node56Iterator* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal static unsafe std.Node56Iterator* ClearNodeIterator(std.Node56Iterator* self)
	{
		ReleaseNode56IteratorBase((std.Node56IteratorBase*)self);
		return self;
	}

	internal static unsafe std.Node56** GetNodeSlotPointer(std.Node56Tree* self)
	{
		return (std.Node56**)self;
	}

	internal static unsafe std.Node56Val* CastToNodeList(std.Node56Tree* self)
	{
		return (std.Node56Val*)self;
	}

	internal static unsafe void FreeNodeBuffer56(std.Node56Tree* self)
	{
		DeallocateNodes((void*)*(long*)self, 1ul, 56ul);
	}

	internal static unsafe std.Node56** GetNodeChainHead(std.Node56Cursor* self)
	{
		return (std.Node56**)*(long*)self;
	}

	internal static unsafe std.Node48Pair* CastToSentinelList(std.Node48Storage* self)
	{
		return (std.Node48Pair*)self;
	}

	internal static unsafe std.Node48Val* CastToListHeader(std.Node48Pair* self)
	{
		return (std.Node48Val*)self;
	}

	internal static unsafe std.Node48Iterator* InitIteratorFromNodeB(std.Node48Iterator* self, std.Node48* _Pnode, std.Node48Val* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe void FreeNodeArray48(std.Node48Alloc* self, std.Node48* _Ptr, ulong _Count)
	{
		// Frees _Count elements of 48 bytes each starting at _Ptr; for example, _Count 3 releases
		// 144 bytes. The count should match the one the block was allocated with.
		DeallocateNodes((void*)_Ptr, _Count, 48ul);
	}

	internal static unsafe std.Node48** GetNodeSlotPointerAlt(std.Node48Tree* self)
	{
		return (std.Node48**)self;
	}

	internal static unsafe std.Node48Alloc* CastToNodeHeader(std.Node48Tree* self)
	{
		return (std.Node48Alloc*)self;
	}

	internal static unsafe std.Node48** CastNodeToSlot(std.Node48* _Pnode)
	{
		return (std.Node48**)_Pnode;
	}

	internal static unsafe std.Node72** GetNodeBufferSlot(std.Node72Tree* self)
	{
		return (std.Node72**)self;
	}

	internal static unsafe void FreeNodeBuffer72B(std.Node72Tree* self, std.Node72* _Pnode)
	{
		DeallocateNodes((void*)_Pnode, 1ul, 72ul);
	}

	internal static unsafe std.Node72ConstIterator* CopyIteratorState(std.Node72Cursor* self, std.Node72ConstIterator* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe std.Node56Pair* CastToListNode(std.Node56Storage* self)
	{
		return (std.Node56Pair*)self;
	}

	internal static unsafe std.Node56Val* CastToNodeAlt(std.Node56Pair* self)
	{
		return (std.Node56Val*)self;
	}

	internal static unsafe std.Node56Iterator* InitNodeIteratorB(std.Node56Iterator* self, std.Node56* _Pnode, std.Node56Val* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe std.Node56** GetNodeSlotPointerB(std.Node56Tree* self)
	{
		return (std.Node56**)self;
	}

	internal static unsafe void FreeNodeBuffer56B(std.Node56Tree* self, std.Node56* _Pnode)
	{
		DeallocateNodes((void*)_Pnode, 1ul, 56ul);
	}

	internal static unsafe std.Node56** CastNodeToSlotB(std.Node56* _Pnode)
	{
		return (std.Node56**)_Pnode;
	}

	internal static unsafe std.Node56IteratorBase* InitIteratorFromNodeC(std.Node56IteratorBase* self, std.Node56* _Pnode, std.Node56Val* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe std.Node48IteratorBase* InitIteratorFromNodeD(std.Node48IteratorBase* self, std.Node48* _Pnode, std.Node48Val* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe std.Node48Alloc* CastToListNodeHeader(std.Node48Pair* self)
	{
		return (std.Node48Alloc*)self;
	}

	internal static unsafe std.Node48** CastNodeToSlotC(std.Node48* _Pnode)
	{
		return (std.Node48**)_Pnode;
	}

	internal static unsafe void FreeNodeArray48B(std.Node48AllocB* self, std.Node48* _Ptr, ulong _Count)
	{
		DeallocateNodes((void*)_Ptr, _Count, 48ul);
	}

	internal static unsafe std.Node48Val* CastToListBaseB(std.Node48Tree* self)
	{
		return (std.Node48Val*)self;
	}

	internal static unsafe std.Node72ConstIterator* InitIteratorFromNodeE(std.Node72ConstIterator* self, std.Node72* _Pnode, std.Node72Val* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsDiffer(std.Node72Iterator* self, std.Node72Iterator* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsEqual(std.Node72Iterator* self, std.Node72Iterator* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal static unsafe void FreeNodeArray72(std.Node72Alloc* self, std.Node72* _Ptr, ulong _Count)
	{
		DeallocateNodes((void*)_Ptr, _Count, 72ul);
	}

	internal static unsafe std.Node72Val* CastToListBuffer(std.Node72Tree* self)
	{
		return (std.Node72Val*)self;
	}

	internal static unsafe std.Node72Alloc* CastToListBufferB(std.Node72Tree* self)
	{
		return (std.Node72Alloc*)self;
	}

	/// <summary>
	/// Gets a fresh node from BuyNodeBufferHead and stores its address in the tree's first word,
	/// replacing whatever address was there.
	/// </summary>
	internal static unsafe void AssignNodeBufferHead(std.Node72Tree* self)
	{
		*(long*)self = (long)BuyNodeBufferHead(self);
	}

	internal static unsafe std.Node72** CastNodeToSlotD(std.Node72* _Pnode)
	{
		return (std.Node72**)_Pnode;
	}

	internal static unsafe std.Node72** GetNodeHeadSlotB(std.Node72Cursor* self)
	{
		return (std.Node72**)*(long*)self;
	}

	internal static unsafe std.Node56** CastNodeToSlotE(std.Node56* _Pnode)
	{
		return (std.Node56**)_Pnode;
	}

	internal static unsafe void FreeNodeArray56(std.Node56Alloc* self, std.Node56* _Ptr, ulong _Count)
	{
		DeallocateNodes((void*)_Ptr, _Count, 56ul);
	}

	internal static unsafe std.Node56Val* CastToNodeListB(std.Node56Tree* self)
	{
		return (std.Node56Val*)self;
	}

	internal static unsafe std.Node56Alloc* CastToNodeBufferList(std.Node56Tree* self)
	{
		return (std.Node56Alloc*)self;
	}

	internal static unsafe void AssignNodeListHead(std.Node56Tree* self)
	{
		*(long*)self = (long)BuyNodeListHead(self);
	}

	internal static unsafe std.Node72* GetNodeSlotValue(std.Node72IteratorBase* self)
	{
		return (std.Node72*)*(long*)self;
	}

	internal static unsafe std.Node56* GetNodeSlotValueB(std.Node56IteratorBase* self)
	{
		return (std.Node56*)*(long*)self;
	}

	internal static unsafe std.Node48Pair* CastToSentinelListB(std.Node48Storage* self)
	{
		return (std.Node48Pair*)self;
	}

	internal static unsafe std.Node48Val* CastToListHeaderB(std.Node48Pair* self)
	{
		return (std.Node48Val*)self;
	}

	internal static unsafe std.Node72Pair* CastToListMarker(std.Node72Storage* self)
	{
		return (std.Node72Pair*)self;
	}

	internal static unsafe std.Node72Val* CastToListAltA(std.Node72Pair* self)
	{
		return (std.Node72Val*)self;
	}

	internal static unsafe std.Node72Alloc* CastToListAltB(std.Node72Pair* self)
	{
		return (std.Node72Alloc*)self;
	}

	internal static unsafe std.Node72Iterator* ClearIteratorNodes(std.Node72Iterator* self)
	{
		ReleaseNode72IteratorBase((std.Node72IteratorBase*)self);
		return self;
	}

	internal static unsafe std.Node72Iterator* InitIteratorFromNodeF(std.Node72Iterator* self, std.Node72* _Pnode, std.Node72Val* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe std.Node72** CastNodeToSlotF(std.Node72* _Pnode)
	{
		return (std.Node72**)_Pnode;
	}

	internal static unsafe void FreeNodeArray72B(std.Node72AllocB* self, std.Node72* _Ptr, ulong _Count)
	{
		DeallocateNodes((void*)_Ptr, _Count, 72ul);
	}

	internal static unsafe std.Node72** CastToNodeSlotB(std.Node72Tree* self)
	{
		return (std.Node72**)self;
	}

	internal static unsafe std.Node72** GetNextNodeSlotB(std.Node72Cursor* self)
	{
		return (std.Node72**)(*(long*)self + 8L);
	}

	internal static unsafe std.Node72** GetPrevNodeSlotB(std.Node72Cursor* self)
	{
		return (std.Node72**)(*(long*)self + 16L);
	}

	internal static unsafe std.Node56Pair* CastToListNodeB(std.Node56Storage* self)
	{
		return (std.Node56Pair*)self;
	}

	internal static unsafe std.Node56Val* CastToNodeAltB(std.Node56Pair* self)
	{
		return (std.Node56Val*)self;
	}

	internal static unsafe std.Node56Alloc* CastToNodeBufferB(std.Node56Pair* self)
	{
		return (std.Node56Alloc*)self;
	}

	internal static unsafe void FreeNodeArray56B(std.Node56AllocB* self, std.Node56* _Ptr, ulong _Count)
	{
		DeallocateNodes((void*)_Ptr, _Count, 56ul);
	}

	internal static unsafe std.Node56** GetNextNodeSlotC(std.Node56Cursor* self)
	{
		return (std.Node56**)(*(long*)self + 8L);
	}

	internal static unsafe std.Node56** GetPrevNodeSlotC(std.Node56Cursor* self)
	{
		return (std.Node56**)(*(long*)self + 16L);
	}

	internal static unsafe std.Node72IteratorBase* InitIteratorFromNodeG(std.Node72IteratorBase* self, std.Node72* _Pnode, std.Node72Val* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe std.Node72* AllocNodeArray72(std.Node72Alloc* self, ulong _Count)
	{
		// Requests room for _Count nodes of 72 bytes each, so 4 nodes ask for 288 bytes; the true
		// argument is passed through to AllocateNodes unchanged.
		return (std.Node72*)AllocateNodes(_Count, 72ul, true);
	}

	internal static unsafe std.Node72Val* CastToListBufferC(std.Node72Tree* self)
	{
		return (std.Node72Val*)self;
	}

	internal static unsafe std.Node56* AllocNodeArray56(std.Node56Alloc* self, ulong _Count)
	{
		return (std.Node56*)AllocateNodes(_Count, 56ul, true);
	}

	internal static unsafe std.Node72Pair* CastToListMarkerB(std.Node72Storage* self)
	{
		return (std.Node72Pair*)self;
	}

	internal static unsafe std.Node72Val* CastToListAltC(std.Node72Pair* self)
	{
		return (std.Node72Val*)self;
	}

	internal static unsafe std.Node72* AllocNodeArray72B(std.Node72AllocB* self, ulong _Count)
	{
		return (std.Node72*)AllocateNodes(_Count, 72ul, true);
	}

	internal static unsafe std.Node56* AllocNodeArray56B(std.Node56AllocB* self, ulong _Count)
	{
		return (std.Node56*)AllocateNodes(_Count, 56ul, true);
	}

	/// <summary>
	/// GetMapValueSlot returns the slot for key. The rect pointer held in newValue, not the
	/// pointer-to-pointer itself, is written into that slot.
	/// </summary>
	internal static unsafe void SetMapValue(DataFlowMap* self, CWrkDataFlow** key, CWrkRect** newValue)
	{
		*(long*)GetMapValueSlot(self, key) = *(long*)newValue;
	}

	/// <summary>
	/// The forwarding helpers return their argument unchanged; the pointed-to value is neither
	/// copied nor moved.
	/// </summary>
	internal static unsafe std.Node56Value* ForwardValueA(std.Node56Value* _Val)
	{
		return _Val;
	}

	internal static unsafe std.Node48Value* ForwardValueB(std.Node48Value* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Destroy hooks for elements with nothing to clean up do nothing, whereas the Node56 value
	/// hooks call DestroyNodeValue.
	/// </summary>
	internal static unsafe void NoOpDestroyB(std.Node48Alloc* self, std.Node48Value* _Ptr)
	{
	}

	internal static unsafe std.Node72** ForwardSlotPtr(std.Node72** _Val)
	{
		return _Val;
	}

	internal static unsafe void NoOpDestroySlot(std.Node72Alloc* self, std.Node72** _Ptr)
	{
	}

	internal static unsafe std.Node56** ForwardSlotPtrB(std.Node56** _Val)
	{
		return _Val;
	}

	internal static unsafe void NoOpDestroySlotB(std.Node56Alloc* self, std.Node56** _Ptr)
	{
	}

	/// <summary>
	/// Exchanges two single bytes through a temporary; when both pointers name the same address the
	/// byte is unchanged.
	/// </summary>
	internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
	{
		sbyte temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe std.Node72Value* ForwardValueC(std.Node72Value* _Val)
	{
		return _Val;
	}

	internal static unsafe void NoOpDestroyC(std.Node72Alloc* self, std.Node72Value* _Ptr)
	{
	}

	/// <summary>
	/// Unlike the empty hooks, Node56 values are destroyed through DestroyNodeValue with flags 0.
	/// </summary>
	internal static unsafe void DeallocValueA(std.Node56Alloc* self, std.Node56Value* _Ptr)
	{
		DestroyNodeValue(_Ptr, 0u);
	}

	/// <summary>
	/// Copies the 64-bit pointer from source into _Ptr only when _Ptr is non-null, so source is
	/// read only when the destination exists; a null destination makes the call do nothing.
	/// </summary>
	internal static unsafe void CopySlotIfNotNull(std.Node72Alloc* self, std.Node72** _Ptr, std.Node72** source)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)source;
		}
	}

	internal static unsafe void CopySlotIfNotNullB(std.Node56Alloc* self, std.Node56** _Ptr, std.Node56** source)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)source;
		}
	}

	internal static unsafe void NoOpDestroyD(std.Node48AllocB* _Al, std.Node48Value* _Ptr)
	{
	}

	internal static unsafe void NoOpDestroySlotC(std.Node72AllocB* _Al, std.Node72** _Ptr)
	{
	}

	internal static unsafe std.EmplaceArg* ForwardValueD(std.EmplaceArg* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std._Zero_then_variadic_args_t* ForwardZeroTag(std._Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void NoOpDestroySlotD(std.Node56AllocB* _Al, std.Node56** _Ptr)
	{
	}

	internal static unsafe sbyte* ForwardBytePtr(sbyte* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void NoOpDestroyE(std.Node72AllocB* _Al, std.Node72Value* _Ptr)
	{
	}

	internal static unsafe void DeallocValueB(std.Node56AllocB* _Al, std.Node56Value* _Ptr)
	{
		DestroyNodeValue(_Ptr, 0u);
	}

	internal static unsafe std.Node72** ForwardSlotPtrC(std.Node72** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void CopySlotIfNotNullC(std.Node72AllocB* _Al, std.Node72** _Ptr, std.Node72** source)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)source;
		}
	}

	internal static unsafe std.Node56** ForwardSlotPtrD(std.Node56** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void CopySlotIfNotNullD(std.Node56AllocB* _Al, std.Node56** _Ptr, std.Node56** source)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)source;
		}
	}

	internal static unsafe std.Node72Alloc* ForwardListPtrA(std.Node72Alloc* self)
	{
		return self;
	}

	internal static unsafe std.Node56Alloc* ForwardListPtrB(std.Node56Alloc* self)
	{
		return self;
	}

	internal static unsafe std.Node72AllocB* ForwardListPtrC(std.Node72AllocB* self)
	{
		return self;
	}

	internal static unsafe std.Node56AllocB* ForwardListPtrD(std.Node56AllocB* self)
	{
		return self;
	}

	/// <summary>
	/// Both arguments are checked before either is dereferenced, and a null raises through
	/// AfxThrowInvalidArgException.
	/// </summary>
	internal static unsafe int ComparePointerKeys(CWrkDataFlow** pElement1, CWrkDataFlow** pElement2)
	{
		if (pElement1 == null || pElement2 == null)
		{
			AfxThrowInvalidArgException();
		}
		// The result is an equality flag, not an ordering: 1 when the two stored pointers match
		// and 0 otherwise, so the same CWrkDataFlow address in both slots gives 1.
		return *(long*)pElement1 == *(long*)pElement2 ? 1 : 0;
	}

	internal static unsafe void NoOpDestroyF(std.Node48AllocB* self, std.Node48Value* _Ptr)
	{
	}

	internal static unsafe void NoOpDestroySlotE(std.Node72AllocB* self, std.Node72** _Ptr)
	{
	}

	internal static unsafe void NoOpDestroySlotF(std.Node56AllocB* self, std.Node56** _Ptr)
	{
	}

	internal static unsafe void NoOpDestroyG(std.Node72AllocB* self, std.Node72Value* _Ptr)
	{
	}

	internal static unsafe void DeallocValueC(std.Node56AllocB* self, std.Node56Value* _Ptr)
	{
		DestroyNodeValue(_Ptr, 0u);
	}

	internal static unsafe void CopySlotIfNotNullE(std.Node72AllocB* self, std.Node72** _Ptr, std.Node72** source)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)source;
		}
	}

	internal static unsafe void CopySlotIfNotNullF(std.Node56AllocB* self, std.Node56** _Ptr, std.Node56** source)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)source;
		}
	}

	/// <summary>
	/// Copies the key pointer into the association's first word; its other fields are not set here,
	/// and InitPairFromKey does the same for a pair.
	/// </summary>
	internal static unsafe DataFlowMap.CAssoc* InitAssocFromKey(DataFlowMap.CAssoc* self, CWrkDataFlow** key)
	{
		*(long*)self = *(long*)key;
		return self;
	}

	internal static unsafe void FreeNodeBuffer48(std.Node48Tree* self)
	{
		DeallocateNodes((void*)*(long*)self, 1ul, 48ul);
	}

	internal static unsafe DataFlowMap.CPair* InitPairFromKey(DataFlowMap.CPair* self, CWrkDataFlow** keyval)
	{
		*(long*)self = *(long*)keyval;
		return self;
	}

	internal static unsafe void FreeNodeBuffer48B(std.Node48Tree* self, std.Node48* _Pnode)
	{
		DeallocateNodes((void*)_Pnode, 1ul, 48ul);
	}

	internal static unsafe std.Node48* GetNodeFirstSlot(std.Node48IteratorBase* self)
	{
		return (std.Node48*)*(long*)self;
	}

	internal static unsafe std.Node48** ForwardSlotPtrE(std.Node48** _Val)
	{
		return _Val;
	}

	internal static unsafe void NoOpDestroySlotG(std.Node48Alloc* self, std.Node48** _Ptr)
	{
	}

	internal static unsafe void NoOpDestroySlotH(std.Node48AllocB* _Al, std.Node48** _Ptr)
	{
	}

	internal static unsafe void NoOpDestroySlotI(std.Node48AllocB* self, std.Node48** _Ptr)
	{
	}

	/// <summary>
	/// Forwards to the ANSI CreateDirectoryA, so lpPathName is a narrow-character path. The Win32
	/// result is nonzero on success and zero on failure.
	/// </summary>
	internal static unsafe int CreateDirectory(sbyte* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
	{
		return CreateDirectoryA(lpPathName, lpSecurityAttributes);
	}

	internal static unsafe ATL.CTime* ClearTimeValue(ATL.CTime* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// _atexit_m registers ExitHandler2 to run when the module shuts down.
	/// </summary>
	internal static unsafe void RegisterExitHandler2()
	{
		_atexit_m((delegate*<void>)&ExitHandler2);
	}

	internal static void MarkCleanupDone()
	{
		// The flag is set only after RunModuleCleanup returns, so if the cleanup throws,
		// cleanupDone stays false.
		RunModuleCleanup();
		cleanupDone = true;
	}

	internal static unsafe _TREEITEM* InsertTreeItemByText(CTreeCtrl* self, sbyte* lpszItem, _TREEITEM* hParent, _TREEITEM* hInsertAfter)
	{
		// Passes a fixed mask of 1 and zeros for every other field, supplying only the item text,
		// the parent and the insert-after position.
		return InsertTreeItemFull(self, 1u, lpszItem, 0, 0, 0u, 0u, 0L, hParent, hInsertAfter);
	}

	internal static unsafe int SetTreeItemData(CTreeCtrl* self, _TREEITEM* hItem, ulong dwData)
	{
		// Updates an existing item with mask 4 and passes dwData as the final signed 64-bit
		// argument. In an unchecked context, a value above long.MaxValue becomes negative in the
		// cast but keeps its bit pattern.
		return SetTreeItem(self, hItem, 4u, null, 0, 0, 0u, 0u, (long)dwData);
	}

	internal static unsafe void ResetProfilerController(CWrkProfilerController* self)
	{
	}

	/// <summary>
	/// Profiling is on only when the controller's first byte is nonzero, and form items are always
	/// excluded. With the flag at 1, Annotation gives true and FormItem gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsProfilingEnabledFor(CWrkProfilerController* self, enuObjID enuID)
	{
		return *(byte*)self != 0 && enuID != enuObjID.FormItem;
	}

	/// <summary>
	/// Writes the first byte that IsProfilingEnabledFor reads; IsObjectIdTracked does not look at
	/// this byte.
	/// </summary>
	internal static unsafe void SetProfilingEnabled(CWrkProfilerController* self, [MarshalAs(UnmanagedType.U1)] bool bIsEnabled)
	{
		*(bool*)self = bIsEnabled;
	}

	/// <summary>
	/// Ignores the enabled flag, so every ID except FormItem counts as tracked.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsObjectIdTracked(CWrkProfilerController* self, enuObjID enuID)
	{
		return enuID != enuObjID.FormItem;
	}

	/// <summary>
	/// Sets only the first byte to 1 and leaves the rest of the object as it was.
	/// </summary>
	internal static unsafe CWrkContextInformation* InitContextInformation(CWrkContextInformation* self)
	{
		*(sbyte*)self = 1;
		return self;
	}

	/// <summary>
	/// The object is handled as a single 8-byte GC-handle word, so destruction just frees that
	/// handle. Bit 0 of flags then decides whether the 8 bytes themselves are also released.
	/// </summary>
	internal static unsafe void* DeleteManagedWorkflows(CWrkManagedWorkflows* self, uint flags)
	{
		FreeGcHandle((HandleWordO*)self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self, 8ul);
		}
		return (void*)self;
	}

	/// <summary>
	/// Performs the same handle release as DeleteManagedWorkflows but never frees the object's
	/// memory.
	/// </summary>
	internal static unsafe void ClearManagedWorkflows(CWrkManagedWorkflows* self)
	{
		FreeGcHandle((HandleWordO*)self);
	}

	/// <summary>
	/// There is no destruction work here; bit 0 of flags only controls whether the 16-byte block is
	/// freed.
	/// </summary>
	internal static unsafe void* DeleteProfilerController(CWrkProfilerController* self, uint flags)
	{
		if ((flags & 1u) != 0u)
		{
			delete((void*)self, 16ul);
		}
		return (void*)self;
	}

	/// <summary>
	/// Copies other's native string into self and returns self for chaining; each stream is handled
	/// as the string at its start.
	/// </summary>
	[SpecialName]
	internal static unsafe CWrkStringStream* AssignStringStream(CWrkStringStream* self, CWrkStringStream* other)
	{
		AssignNativeString((ATL.NativeCopyHandle*)self, (ATL.NativeCopyHandle*)other);
		return self;
	}

	internal static unsafe void AttachDataFlowTree(CWrkDataFlow* self, CTreeCtrl* pTreeCtrl)
	{
		// A null tree control is ignored; otherwise AttachDataFlowTreeCore runs with null as its
		// third argument.
		if (pTreeCtrl != null)
		{
			AttachDataFlowTreeCore(self, pTreeCtrl, null);
		}
	}
}
