/*
 * Holds the small static helpers that native containers and dialogs in Module1 call through raw
 * pointers. They cover element construction and destruction for tree and vector containers, node
 * release, size caps, iterator steps, comparators, list-sort callbacks, and the GCHandle-backed
 * slots that hold managed objects for native code. Most helpers either return their argument
 * unchanged, write a pointer into the first word of a struct, or pass the pointer on to another
 * Module1 routine, so they rely on each struct keeping its pointer or handle at offset zero.
 * Delete helpers pair a cleanup call with a free chosen by the low flag bit. The Reset helpers
 * dispose the old managed object before storing its replacement.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security;
using Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes;

internal unsafe partial class Module1 {
    /// <summary>
    /// The allocator holds no state, so initialising it writes nothing and returns the same
    /// pointer.
    /// </summary>
    internal static PropertyAllocatorAlt* InitPropertyAllocatorAlt(PropertyAllocatorAlt* self){
        return self;

 }
    /// <summary>
    /// Treats the node address as the key address, so the key handle must sit at offset zero of the
    /// node; nothing is read, and _Val comes back retyped.
    /// </summary>
    internal static NativeCopyHandle* GetPropertyKey(StdVectorHeaderH* self, HeadNode* _Val){
        return (NativeCopyHandle*)(_Val);

 }
    internal static BrowsingAllocatorAlt* InitBrowsingAllocatorAlt(BrowsingAllocatorAlt* self){
        return self;

 }
    /// <summary>
    /// Returns true for every pair, so any two of these allocators count as interchangeable. The U1
    /// marshalling hands the result to native callers as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool EnumNameAllocatorsEqual(EnumNameAllocatorAlt* self, EnumNameAllocatorAlt* other){
        return (true);

 }
    /// <summary>
    /// The tuple's first word receives the value pointer itself, so the tuple refers to the
    /// caller's object and must not outlive it.
    /// </summary>
    internal static std.StringRefTuple* InitStringRefTuple(std.StringRefTuple* self, NativeCopyHandle* value){
        *(NativeCopyHandle**)(self) = value;
        return self;

 }
    internal static NativeTrivialCopy* InitTrivialCopy(NativeTrivialCopy* self){
        return self;

 }
    /// <summary>
    /// Pass-through used where a value is forwarded into construction; the same address comes back.
    /// </summary>
    internal static CWrkEnumNameAndValue* ForwardEnumNameAndValue(CWrkEnumNameAndValue* _Src){
        return _Src;

 }
    /// <summary>
    /// Writes _Src into the slot _Dest points at and returns _Dest, so _Dest must be writable
    /// pointer storage; a null _Dest is not checked.
    /// </summary>
    internal static CWrkEnumNameAndValue** StoreEnumNameAndValue(CWrkEnumNameAndValue** _Dest, CWrkEnumNameAndValue* _Src){
        *(CWrkEnumNameAndValue**)(_Dest) = _Src;
        return _Dest;

 }
    /// <summary>
    /// Builds a browsing node in place at _Ptr from value, guarded so that a throw from rvb frees
    /// the storage before the exception leaves.
    /// </summary>
    internal static void ConstructBrowsingNode(BrowsingAllocatorPtr* self, CWrkBrowsingNode* _Ptr, CWrkBrowsingNode* value){
        // Keeps the original address so the finally block can hand it to delete even if the
        // construction step fails.
        CWrkBrowsingNode* node = _Ptr;
        bool constructed = false;
        try
        {
            // A null target is treated as success: the flag is set before returning so the finally
            // block frees nothing.
            if((_Ptr == null)){
                constructed = true;
                return;
            }
            // The flag is set only after rvb returns, so if rvb throws the flag stays false and
            // cleanup runs.
            rvb(_Ptr, value);
            constructed = true;
        }
        finally
        {
            // Runs only on the failure path; on success or a null target the storage stays with
            // the caller.
            if(!constructed){
                delete((void*)node, (void*)(_Ptr));
            }
        }
   }
    /// <summary>
    /// Same guarded construction as ConstructBrowsingNode: a null _Ptr returns with nothing done,
    /// and a throw from rvb sends the node to delete.
    /// </summary>
    internal static void ConstructBrowsingNodeFromConst(BrowsingAllocatorPtr* self, CWrkBrowsingNode* _Ptr, CWrkBrowsingNode* value){
        CWrkBrowsingNode* node = _Ptr;
        bool constructed = false;
        try
        {
            if((_Ptr == null)){
                constructed = true;
                return;
            }
            rvb(_Ptr, value);
            constructed = true;
        }
        finally
        {
            if(!constructed){
                delete((void*)node, (void*)(_Ptr));
            }
        }
   }
    /// <summary>
    /// Third copy of the guarded construction pattern with identical behaviour; changes to one of
    /// the three usually belong in all of them.
    /// </summary>
    internal static void ConstructBrowsingNodeFromValue(BrowsingAllocatorPtr* self, CWrkBrowsingNode* _Ptr, CWrkBrowsingNode* value){
        CWrkBrowsingNode* node = _Ptr;
        bool constructed = false;
        try
        {
            if((_Ptr == null)){
                constructed = true;
                return;
            }
            rvb(_Ptr, value);
            constructed = true;
        }
        finally
        {
            if(!constructed){
                delete((void*)node, (void*)(_Ptr));
            }
        }
   }
    /// <summary>
    /// Runs only the element cleanup through vgr and leaves the storage in place; the allocator
    /// frees memory separately.
    /// </summary>
    internal static void DestroyEnumTreeValue(EnumNodeAllocatorAlt* self, StdTreeValueRefA* _Ptr){
        vgr((NativeCopyHandle*)(_Ptr));
        return;
 }
    internal static void DestroyKeyValue(EnumNodeListAlt* self, KeyValueHandle* _Ptr){
        vgr((NativeCopyHandle*)(_Ptr));
        return;
 }
    /// <summary>
    /// Element cleanup for head nodes goes through szj; no memory is released here.
    /// </summary>
    internal static void DestroyHeadNode(PropertyAllocatorAlt* self, HeadNode* _Ptr){
        szj(_Ptr);
        return;
 }
    internal static void DestroyKeyValueAlt(BrowsingAllocatorAlt* self, KeyValueHandleAlt* _Ptr){
        szk(_Ptr);
        return;
 }
    internal static void DestroyEnumNameAndValue(EnumNameAllocator* self, CWrkEnumNameAndValue* _Ptr){
        vgr((NativeCopyHandle*)(_Ptr));
        return;
 }
    /// <summary>
    /// Browsing nodes are torn down with tdb and a zero second argument; no delete follows in this
    /// helper.
    /// </summary>
    internal static void DestroyBrowsingNode(BrowsingNodeAllocator* self, CWrkBrowsingNode* _Ptr){
        tdb(_Ptr, 0u);
        return;
 }
    /// <summary>
    /// The element is only a raw pointer, so destroying it does nothing, and the node it points at
    /// is left untouched.
    /// </summary>
    internal static void DestroyEnumNodePointer(EnumNodeAllocatorAlt* self, EnumNodeAllocatorPtr** _Ptr){
        return;
 }
    internal static void DestroyTreeNodePointer(EnumNodeListAlt* self, StdTreeNodePtrX** _Ptr){
        return;
 }
    internal static void DestroyPropertyNodePointer(PropertyAllocatorAlt* self, PropertyNode** _Ptr){
        return;
 }
    internal static void DestroyBrowsingNodePointer(BrowsingAllocatorAlt* self, BrowsingNode** _Ptr){
        return;
 }
    internal static CWrkPropertiesDescription* ForwardPropertiesDescription(CWrkPropertiesDescription* _Src){
        return _Src;

 }
    internal static CWrkPropertiesDescription** StorePropertiesDescription(CWrkPropertiesDescription** _Dest, CWrkPropertiesDescription* _Src){
        *(CWrkPropertiesDescription**)(_Dest) = _Src;
        return _Dest;

 }
    internal static CWrkBrowsingNode* ForwardBrowsingNode(CWrkBrowsingNode* _Src){
        return _Src;

 }
    internal static CWrkBrowsingNode** StoreBrowsingNode(CWrkBrowsingNode** _Dest, CWrkBrowsingNode* _Src){
        *(CWrkBrowsingNode**)(_Dest) = _Src;
        return _Dest;

 }
    /// <summary>
    /// A null destination skips the write; otherwise the pointer held in value is copied into the
    /// slot, and value must be non-null.
    /// </summary>
    internal static void ConstructEnumNodePointer(EnumNodeAllocatorAlt* self, EnumNodeAllocatorPtr** _Ptr, EnumNodeAllocatorPtr** value){
        if((_Ptr != null)){
            *(EnumNodeAllocatorPtr**)(_Ptr) = *value;
        }
        return;
 }
    internal static void ConstructTreeNodePointer(EnumNodeListAlt* self, StdTreeNodePtrX** _Ptr, StdTreeNodePtrX** value){
        if((_Ptr != null)){
            *(StdTreeNodePtrX**)(_Ptr) = *value;
        }
        return;
 }
    internal static void ConstructPropertyNodePointer(PropertyAllocatorAlt* self, PropertyNode** _Ptr, PropertyNode** value){
        if((_Ptr != null)){
            *(PropertyNode**)(_Ptr) = *value;
        }
        return;
 }
    internal static void ConstructBrowsingNodePointer(BrowsingAllocatorAlt* self, BrowsingNode** _Ptr, BrowsingNode** value){
        if((_Ptr != null)){
            *(BrowsingNode**)(_Ptr) = *value;
        }
        return;
 }
    /// <summary>
    /// Same offset-zero reinterpretation as GetPropertyKey, without the container argument.
    /// </summary>
    internal static NativeCopyHandle* GetHeadNodeKey(HeadNode* _Val){
        return (NativeCopyHandle*)(_Val);

 }
    /// <summary>
    /// Runs cleanup through vgr, then frees the 16-byte block only when bit 0 of flags is set. For
    /// example, flags 1 cleans up and frees, while flags 0 or 2 only clean up.
    /// </summary>
    internal static void* DeleteEnumTreeValue(StdTreeValueRefA* self, uint flags){
        vgr((NativeCopyHandle*)(self));
        if(((flags & 1u) != 0u)){
            delete((void*)self, 16ul);
        }
        // The address is returned even after a free, so callers may compare it but must not
        // dereference it when bit 0 was set.
        return (self);

 }
    internal static void* DeleteKeyValue(KeyValueHandle* self, uint flags){
        vgr((NativeCopyHandle*)(self));
        if(((flags & 1u) != 0u)){
            delete((void*)self, 16ul);
        }
        return (self);

 }
    /// <summary>
    /// Same flag rule as DeleteEnumTreeValue, but cleanup goes through szj and the freed block size
    /// is 56.
    /// </summary>
    internal static void* DeleteHeadNode(HeadNode* self, uint flags){
        szj(self);
        if(((flags & 1u) != 0u)){
            delete((void*)self, 56ul);
        }
        return (self);

 }
    /// <summary>
    /// Cleanup goes through szk, and when bit 0 is set the 64-byte block is freed.
    /// </summary>
    internal static void* DeleteKeyValueAlt(KeyValueHandleAlt* self, uint flags){
        szk(self);
        if(((flags & 1u) != 0u)){
            delete((void*)self, 64ul);
        }
        return (self);

 }
    /// <summary>
    /// Cleanup without freeing, matching DeleteEnumTreeValue called with flags 0.
    /// </summary>
    internal static void DisposeEnumTreeValue(StdTreeValueRefA* self){
        vgr((NativeCopyHandle*)(self));
        return;
 }
    internal static void DisposeKeyValue(KeyValueHandle* self){
        vgr((NativeCopyHandle*)(self));
        return;
 }
    /// <summary>
    /// Orders keys by the sign of vgp: left is less exactly when vgp returns a negative value, so
    /// any zero or positive result, including equal keys, gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool KeyIsLess(StdVectorHeaderH* self, NativeCopyHandle* _Left, NativeCopyHandle* _Right){
        return (((vgp(_Left, (vgv((NativeLibraryHandle*)(_Right))))) < 0));

 }
    /// <summary>
    /// An iterator here is just a pointer to the current element, so dereferencing reads its first
    /// word.
    /// </summary>
    internal static CWrkPropertiesDescription* DereferencePropertiesIterator(StdVectorIteratorYl* self){
        return *(CWrkPropertiesDescription**)(self);
    }
    internal static CWrkBrowsingNode* DereferenceBrowsingIterator(BrowsingIteratorStride* self){
        return *(CWrkBrowsingNode**)(self);
    }
    /// <summary>
    /// Reinterprets the allocator reference as the iterator base with no adjustment, which depends
    /// on both layouts starting at the same address.
    /// </summary>
    internal static NodeIteratorBase* PropertyAllocatorAsIteratorBase(PropertyAllocatorRef* self){
        return (NodeIteratorBase*)(self);
    }
    internal static NodeIteratorBase* EnumListAsIteratorBase(EnumNodeListRef* self){
        return (NodeIteratorBase*)(self);

 }
    /// <summary>
    /// Same as InitStringRefTuple: the argument pointer is stored in the first word.
    /// </summary>
    internal static std.StringRefTuple* InitStringRefTupleFromArg(std.StringRefTuple* self, NativeCopyHandle* _This_arg){
        *(NativeCopyHandle**)(self) = _This_arg;
        return self;

 }
    /// <summary>
    /// The Forward and Move helpers below all return their argument unchanged, since these pointer
    /// types need no conversion when passed on.
    /// </summary>
    internal static std.piecewise_construct_t* ForwardPiecewiseConstruct(std.piecewise_construct_t* _Arg){
        return _Arg;

 }
    internal static std.StringRefTuple* ForwardStringRefTuple(std.StringRefTuple* _Arg){
        return _Arg;

 }
    internal static NativeTrivialCopy* ForwardTrivialCopy(NativeTrivialCopy* _Arg){
        return _Arg;

 }
    internal static StdTreeIteratorA* ForwardTreeIteratorA(StdTreeIteratorA* _Arg){
        return _Arg;

 }
    internal static bool* ForwardBool(bool* _Arg){
        return _Arg;

 }
    internal static StdTreeIteratorA* MoveTreeIteratorA(StdTreeIteratorA* _Arg){
        return _Arg;

 }
    internal static StdTreeIteratorC* ForwardTreeIteratorC(StdTreeIteratorC* _Arg){
        return _Arg;

 }
    internal static StdTreeIteratorC* MoveTreeIteratorC(StdTreeIteratorC* _Arg){
        return _Arg;

 }
    internal static StdVectorHeaderBai* ForwardVectorHeaderBai(StdVectorHeaderBai* _Arg){
        return _Arg;

 }
    internal static StdVectorHeaderBai* MoveVectorHeaderBai(StdVectorHeaderBai* _Arg){
        return _Arg;

 }
    internal static StdVectorIteratorI* ForwardVectorIteratorI(StdVectorIteratorI* _Arg){
        return _Arg;

 }
    internal static StdVectorIteratorI* MoveVectorIteratorI(StdVectorIteratorI* _Arg){
        return _Arg;
    }
    /// <summary>
    /// Allocator-free variant of element destruction, with the same vgr cleanup as
    /// DestroyEnumNameAndValue.
    /// </summary>
    internal static void DestroyEnumNameAndValueAlt(EnumNameAllocatorAlt* _Al, CWrkEnumNameAndValue* _Ptr){
        vgr((NativeCopyHandle*)(_Ptr));
        return;
 }
    internal static void DestroyBrowsingNodeAlt(BrowsingAllocatorPtr* _Al, CWrkBrowsingNode* _Ptr){
        tdb(_Ptr, 0u);
        return;
 }
    /// <summary>
    /// Releases whatever the iterator's first word owns through tbs, then returns the same pointer
    /// for chaining.
    /// </summary>
    internal static StdTreeIteratorAym* ReleaseTreeIteratorAym(StdTreeIteratorAym* self){
        tbs((EnumNodeRef*)(self));
        return self;
    }
    /// <summary>
    /// Marks the holder empty by nulling its first word; release helpers such as
    /// ReleaseTreeIteratorAym then see a null pointer.
    /// </summary>
    internal static StdTreeIteratorAym* StdTreeInitAym(StdTreeIteratorAym* self){
        *(void**)(self) = null;
        return self;

 }
    /// <summary>
    /// Hands the node to nhb with a count of 1 and a per-node size of 48; the size passed must
    /// match the node layout used when it was allocated.
    /// </summary>
    internal static void FreeEnumNode(EnumNodeAllocatorOwner* self, EnumNodeAllocatorPtr* _Pnode){
        nhb((void*)(_Pnode), 1ul, 48ul);
        return;
 }
    /// <summary>
    /// Same release pattern as ReleaseTreeIteratorAym, through tbp on the base-node view.
    /// </summary>
    internal static StdTreeIteratorD* ReleaseTreeIteratorD(StdTreeIteratorD* self){
        tbp((StdTreeBaseW*)(self));
        return self;
    }
    internal static StdTreeIteratorD* SetHeadNode(StdTreeIteratorD* self){
        *(void**)(self) = null;
        return self;

 }
    /// <summary>
    /// Tree nodes use the same 48 size as enum nodes.
    /// </summary>
    internal static void FreeTreeNode(NodeAllocatorRef* self, StdTreeNodePtrX* _Pnode){
        nhb((void*)(_Pnode), 1ul, 48ul);
        return;
 }
    internal static StdVectorIteratorA* ReleaseVectorIteratorA(StdVectorIteratorA* self){
        tbq((NodeRef*)(self));
        return self;
    }
    internal static StdVectorIteratorA* SetPropertyHead(StdVectorIteratorA* self){
        *(void**)(self) = null;
        return self;

 }
    /// <summary>
    /// Property nodes are freed with a per-node size of 88.
    /// </summary>
    internal static void FreePropertyNode(PropertyAllocatorRef* self, PropertyNode* _Pnode){
        nhb((void*)(_Pnode), 1ul, 88ul);
        return;
 }
    internal static PropertyTreeIterator* ReleasePropertyTreeIterator(PropertyTreeIterator* self){
        tbr((PropertyNodeRef*)(self));
        return self;
    }
    internal static PropertyTreeIterator* SetBrowsingHead(PropertyTreeIterator* self){
        *(void**)(self) = null;
        return self;

 }
    /// <summary>
    /// Browsing nodes are freed with a per-node size of 96.
    /// </summary>
    internal static void FreeBrowsingNode(BrowsingAllocatorRef* self, BrowsingNode* _Pnode){
        nhb((void*)(_Pnode), 1ul, 96ul);
        return;
 }
    /// <summary>
    /// The Init*Ref helpers below all start a node reference as null in its first word.
    /// </summary>
    internal static StdTreeBaseW* InitTreeNodeRef(StdTreeBaseW* self){
        *(void**)(self) = null;
        return self;

 }
    internal static NodeRef* InitNodeRef(NodeRef* self){
        *(void**)(self) = null;
        return self;

 }
    internal static PropertyNodeRef* InitPropertyNodeRef(PropertyNodeRef* self){
        *(void**)(self) = null;
        return self;

 }
    internal static EnumNodeRef* InitEnumNodeRef(EnumNodeRef* self){
        *(void**)(self) = null;
        return self;

 }
    internal static CWrkEnumNameAndValue* PassEnumNameAndValue(CWrkEnumNameAndValue* _Arg){
        return _Arg;

 }
    internal static CWrkPropertiesDescription* PassPropertiesDescription(CWrkPropertiesDescription* _Arg){
        return _Arg;

 }
    internal static CWrkBrowsingNode* PassBrowsingNode(CWrkBrowsingNode* _Arg){
        return _Arg;

 }
    /// <summary>
    /// This copy type carries no data, so the exact-args construction writes nothing.
    /// </summary>
    internal static NativeTrivialCopy* InitTrivialCopyExact(NativeTrivialCopy* self, std._Exact_args_t tag){
        return self;

 }
    /// <summary>
    /// Stores the argument pointer in the first word, like the other tuple initialisers.
    /// </summary>
    internal static std.StringRefTupleValue* InitStringRefTupleValue(std.StringRefTupleValue* self, NativeCopyHandle* _Arg){
        *(NativeCopyHandle**)(self) = _Arg;
        return self;

 }
    internal static StdTreeValueRefA* ForwardEnumTreeValue(StdTreeValueRefA* _Arg){
        return _Arg;

 }
    internal static KeyValueHandle* ForwardKeyValue(KeyValueHandle* _Arg){
        return _Arg;

 }
    internal static HeadNode* ForwardHeadNode(HeadNode* _Arg){
        return _Arg;

 }
    internal static KeyValueHandleAlt* ForwardKeyValueAlt(KeyValueHandleAlt* _Arg){
        return _Arg;

 }
    /// <summary>
    /// Third entry point with the same vgr cleanup for enum name/value elements.
    /// </summary>
    internal static void DestroyEnumNameAndValueViaAllocator(EnumNameAllocatorAlt* self, CWrkEnumNameAndValue* _Ptr){
        vgr((NativeCopyHandle*)(_Ptr));
        return;
 }
    internal static void DestroyBrowsingNodeViaAllocator(BrowsingAllocatorPtr* self, CWrkBrowsingNode* _Ptr){
        tdb(_Ptr, 0u);
        return;
 }
    /// <summary>
    /// Delete pattern for enum name/value elements: cleanup through vgr, then a 16-byte free only
    /// when bit 0 of flags is set.
    /// </summary>
    internal static void* DeleteEnumNameAndValue(CWrkEnumNameAndValue* self, uint flags){
        vgr((NativeCopyHandle*)(self));
        if(((flags & 1u) != 0u)){
            delete((void*)self, 16ul);
        }
        return (self);

 }
    /// <summary>
    /// Same tbs release as ReleaseTreeIteratorAym for another iterator type.
    /// </summary>
    internal static StdTreeIteratorA* ReleaseTreeIteratorA(StdTreeIteratorA* self){
        tbs((EnumNodeRef*)(self));
        return self;
    }
    /// <summary>
    /// Returns a fixed cap on element count. The enum-tree, key-value and enum-node caps below
    /// share this value, so they stay in step only if all are changed together.
    /// </summary>
    internal static ulong MaxEnumTreeSize(KeyLessComparer* self){
        return 384307168202282325;
    }
    internal static StdTreeIteratorC* ReleaseTreeIteratorC(StdTreeIteratorC* self){
        tbp((StdTreeBaseW*)(self));
        return self;
    }
    internal static ulong MaxKeyValueSize(KeyValueAllocator* self){
        return 384307168202282325;
    }
    internal static StdVectorHeaderBai* ReleaseVectorHeaderBai(StdVectorHeaderBai* self){
        tbq((NodeRef*)(self));
        return self;
    }
    /// <summary>
    /// Property containers use their own fixed cap, repeated in MaxPropertyNodeCount and the
    /// PropertyAllocatorAlt helpers.
    /// </summary>
    internal static ulong MaxPropertySize(StdVectorHeaderH* self){
        return 209622091746699450;
    }
    internal static StdVectorIteratorI* ReleaseVectorIteratorI(StdVectorIteratorI* self){
        tbr((PropertyNodeRef*)(self));
        return self;
    }
    /// <summary>
    /// Browsing containers use a third fixed cap, repeated in the browsing count and size helpers.
    /// </summary>
    internal static ulong MaxKeyValueAltSize(KeyValueAllocatorAlt* self){
        return 192153584101141162;
    }
    internal static ulong MaxEnumNodeCount(EnumNodeAllocator* self, NilTag tag){
        return 384307168202282325;
    }
    /// <summary>
    /// The Get*Allocator helpers below retype the pointer with no offset, so the allocator must sit
    /// at the start of the owning struct.
    /// </summary>
    internal static EnumNodeAllocator* GetEnumNodeAllocator(EnumNodeAllocatorOwner* self){
        return (EnumNodeAllocator*)(self);

 }
    internal static ulong MaxNodeCount(NodeAllocator* self, NilTag tag){
        return 384307168202282325;
    }
    internal static NodeAllocator* GetNodeAllocator(NodeAllocatorRef* self){
        return (NodeAllocator*)(self);

 }
    internal static ulong MaxPropertyNodeCount(PropertyAllocator* self, NilTag tag){
        return 209622091746699450;
    }
    internal static PropertyAllocator* GetPropertyAllocator(PropertyAllocatorRef* self){
        return (PropertyAllocator*)(self);

 }
    internal static ulong MaxBrowsingNodeCount(BrowsingAllocator* self, NilTag tag){
        return 192153584101141162;
    }
    internal static BrowsingAllocator* GetBrowsingAllocator(BrowsingAllocatorRef* self){
        return (BrowsingAllocator*)(self);

 }
    internal static EnumNodeAllocator* GetEnumNodeAllocatorFromRef(EnumNodeAllocatorRef* self){
        return (EnumNodeAllocator*)(self);

 }
    internal static ulong MaxEnumNodeAllocatorAltSize(EnumNodeAllocatorAlt* _Al){
        return 384307168202282325;
    }
    internal static NodeAllocator* GetNodeAllocatorFromList(ListIteratorWrapper* self){
        return (NodeAllocator*)(self);

 }
    internal static ulong MaxEnumNodeListAltSize(EnumNodeListAlt* _Al){
        return 384307168202282325;
    }
    internal static PropertyAllocator* GetPropertyAllocatorFromOwner(EnumNodeListOwner* self){
        return (PropertyAllocator*)(self);

 }
    internal static ulong MaxPropertyAllocatorAltSize(PropertyAllocatorAlt* _Al){
        return 209622091746699450;
    }
    internal static BrowsingAllocator* GetBrowsingAllocatorFromIterator(BrowsingIteratorBase* self){
        return (BrowsingAllocator*)(self);

 }
    internal static ulong MaxBrowsingAllocatorAltSize(BrowsingAllocatorAlt* _Al){
        return 192153584101141162;
    }
    internal static ulong MaxEnumNodeAllocatorAltCount(EnumNodeAllocatorAlt* self){
        return 384307168202282325;
    }
    internal static ulong MaxEnumNodeListAltCount(EnumNodeListAlt* self){
        return 384307168202282325;
    }
    internal static ulong MaxPropertyAllocatorAltCount(PropertyAllocatorAlt* self){
        return 209622091746699450;
    }
    internal static ulong MaxBrowsingAllocatorAltCount(BrowsingAllocatorAlt* self){
        return 192153584101141162;
    }
    /// <summary>
    /// Swaps two browsing nodes in place through tex.
    /// </summary>
    internal static void SwapBrowsingNodes(CWrkBrowsingNode* _Left, CWrkBrowsingNode* _Right){
        tex(_Left, _Right);
        return;
 }
    /// <summary>
    /// Strict ordering for properties descriptions supplied by rvv; both the sort helper and the
    /// comparator object rely on it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool PropertiesDescriptionLess(StringLess* self, CWrkPropertiesDescription* _Left, CWrkPropertiesDescription* _Right){
        return (rvv(_Left, _Right));

 }
    /// <summary>
    /// Swaps two properties descriptions in place through tfd.
    /// </summary>
    internal static void SwapPropertiesDescriptions(CWrkPropertiesDescription* _Left, CWrkPropertiesDescription* _Right){
        tfd(_Left, _Right);
        return;
 }
    /// <summary>
    /// Returns the node unchanged; value plays no part in the result.
    /// </summary>
    internal static EnumNodeAllocatorPtr* PassEnumNode(KeyLessComparer* self, EnumNodeAllocatorPtr* _Node, StdTreeValueRefA* value){
        return _Node;

 }
    internal static StdTreeNodePtrX* PassTreeNode(KeyValueAllocator* self, StdTreeNodePtrX* _Node, KeyValueHandle* value){
        return _Node;

 }
    internal static PropertyNode* PassPropertyNode(StdVectorHeaderH* self, PropertyNode* _Node, HeadNode* value){
        return _Node;

 }
    internal static BrowsingNode* PassBrowsingTreeNode(KeyValueAllocatorAlt* self, BrowsingNode* _Node, KeyValueHandleAlt* value){
        return _Node;

 }
    internal static CWrkEnumNameAndValue* UnwrapEnumNameAndValue(CWrkEnumNameAndValue* _Arg){
        return _Arg;

 }
    internal static CWrkPropertiesDescription* UnwrapPropertiesDescription(CWrkPropertiesDescription* _Arg){
        return _Arg;

 }
    internal static CWrkBrowsingNode** UnwrapBrowsingNodePointer(CWrkBrowsingNode** _Arg){
        return _Arg;

 }
    /// <summary>
    /// Puts three elements into ascending order under rvv with at most three swaps through tfd. For
    /// example, ranks (3,1,2) become (1,3,2) after the first test, then (1,2,3) after the second,
    /// and the inner test finds no further swap.
    /// </summary>
    internal static void SortThreePropertiesDescriptions(CWrkPropertiesDescription* _First, CWrkPropertiesDescription* _Mid, CWrkPropertiesDescription* _Last, StringLess* _Pred){
        // First step: order the first two elements.
        if((rvv(_Mid, _First))){
            tfd(_Mid, _First);
        }
        // Second step: if the last element is below the middle one, swap them; the new middle may
        // now be below the first.
        if((rvv(_Last, _Mid))){
            tfd(_Last, _Mid);
            // Re-check needed only after the second swap, since only then can a small value reach
            // the middle.
            if((rvv(_Mid, _First))){
                tfd(_Mid, _First);
            }
        }
        return;
 }
    internal static CWrkPropertiesDescription** UnwrapPropertiesDescriptionPointer(CWrkPropertiesDescription** _Arg){
        return _Arg;

 }
    internal static std.StringRefTuple* MoveStringRefTuple(std.StringRefTuple* _Arg){
        return _Arg;
    }
    /// <summary>
    /// Reads the string pointer back from the tuple's first word, the inverse of
    /// InitStringRefTuple.
    /// </summary>
    internal static NativeCopyHandle* GetTupleString(std.StringRefTuple* _Tuple){
        return *(NativeCopyHandle**)(_Tuple);
    }
    /// <summary>
    /// Passes the address of thl to _atexit_m, so thl is called at exit; the three later Register
    /// helpers do the same for tjr, tpz and tsn.
    /// </summary>
    internal static void RegisterFirstCleanup(){
        _atexit_m((delegate*<void>)(&thl));
    }
    /// <summary>
    /// Runs nfq and then sets cbc, so cbc is true only if nfq returned without throwing; the later
    /// Initialize helpers repeat the same two steps.
    /// </summary>
    internal static void InitializeFirstStatic(){
        nfq();
        cbc = true;
    }
    /// <summary>
    /// Calls vuh with 0 and -1 as its two numeric arguments.
    /// </summary>
    internal static void ClearStringArray(CStringArray* self){
        vuh(self, 0L, (-1L));
        return;
 }
    internal static void RegisterSecondCleanup(){
        _atexit_m((delegate*<void>)(&tjr));
    }
    internal static void InitializeSecondStatic(){
        nfq();
        cbc = true;
    }
    /// <summary>
    /// Passes the window straight to vnh.
    /// </summary>
    internal static void ReleaseWindow(CWnd* self){
        vnh(self);
        return;
 }
    /// <summary>
    /// The dialog performs no data exchange, so pDX is not consulted.
    /// </summary>
    internal static void VariableDlgDoDataExchange(CWrkVariableDlg* self, CDataExchange* pDX){
        return;
 }
    /// <summary>
    /// The message map comes from tkq.
    /// </summary>
    internal static AFX_MSGMAP* VariableDlgGetMessageMap(CWrkVariableDlg* self){
        return tkq();
    }
    /// <summary>
    /// List-sort callback. lParam1 and lParam2 are item addresses, and lParamSort picks which field
    /// offset is compared with vgp, with the offset-8 field serving as both column 0 and the
    /// tie-breaker.
    /// </summary>
    internal static int CompareVarListItems(long lParam1, long lParam2, long lParamSort){
        // Column 0 compares the offset-8 fields and returns directly, with no tie-break.
        if((lParamSort == 0)){
            return vgp((NativeCopyHandle*)(lParam1 + 8), (vgv((NativeLibraryHandle*)(lParam2 + 8))));
        }
        else {
            int columnResult;
            // Columns 1 to 3 map to offsets 16, 24 and 32. Column 4 maps to offset 48 and column 5
            // to offset 40.
            if((lParamSort == 1)){
                columnResult = vgp((NativeCopyHandle*)(lParam1 + 16), (vgv((NativeLibraryHandle*)(lParam2 + 16))));
            }
            else {
                if((lParamSort == 2)){
                    columnResult = vgp((NativeCopyHandle*)(lParam1 + 24), (vgv((NativeLibraryHandle*)(lParam2 + 24))));
                }
                else {
                    if((lParamSort == 3)){
                        columnResult = vgp((NativeCopyHandle*)(lParam1 + 32), (vgv((NativeLibraryHandle*)(lParam2 + 32))));
                    }
                    else {
                        if((lParamSort == 4)){
                            columnResult = vgp((NativeCopyHandle*)(lParam1 + 48), (vgv((NativeLibraryHandle*)(lParam2 + 48))));
                        }
                        else {
                            if((lParamSort == 5)){
                                columnResult = vgp((NativeCopyHandle*)(lParam1 + 40), (vgv((NativeLibraryHandle*)(lParam2 + 40))));
                            }
                            else {
                                // Any other column value compares nothing, so the result comes
                                // entirely from the offset-8 tie-break below.
                                columnResult = 0;
                            }
                        }
                    }
                }
            }
            int result;
            // A non-zero column result decides. For example, with lParamSort 2 the offset-24
            // fields decide unless they compare equal.
            if((columnResult != 0)){
                result = columnResult;
            }
            else {
                // Equal column values fall back to comparing the offset-8 fields, giving a stable
                // secondary order.
                result = vgp((NativeCopyHandle*)(lParam1 + 8), (vgv((NativeLibraryHandle*)(lParam2 + 8))));
            }
            return result;
        }

 }
    /// <summary>
    /// Reverses the order by negating the ascending result; ties stay zero.
    /// </summary>
    internal static int CompareVarListItemsDescending(long lParam1, long lParam2, long lParamSort){
        return -CompareVarListItems(lParam1, lParam2, lParamSort);
    }
    internal static void VariableDlgDefaultHandler(CWrkVariableDlg* self){
        return;
 }
    /// <summary>
    /// Calls vuk on the window view, then tkt on the dialog.
    /// </summary>
    internal static void VariableDlgRelease(CWrkVariableDlg* self){
        vuk((CWnd*)(self));
        tkt(self);
        return;
 }
    /// <summary>
    /// Runs in the opposite order from VariableDlgRelease: tkt first, then vnh on the window view.
    /// </summary>
    internal static void VariableDlgDestruct(CWrkVariableDlg* self){
        tkt(self);
        vnh((CWnd*)(self));
        return;
 }
    /// <summary>
    /// Iterators differ when their stored element pointers differ; the containers they came from
    /// are not compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool VarListIteratorsDiffer(std.VarListConstIterator* self, std.VarListConstIterator* _Right){
        return (!((*(CWrkVariableDlg.CWrkVarListItem***)(self) == *(CWrkVariableDlg.CWrkVarListItem***)(_Right))));

 }
    /// <summary>
    /// Advances by one element, which is one pointer slot because the iterator is a plain
    /// CWrkVarListItem** held in the first word.
    /// </summary>
    internal static std.VarListIterator* IncrementVarListIterator(std.VarListIterator* self){
        *(CWrkVariableDlg.CWrkVarListItem***)(self) = *(CWrkVariableDlg.CWrkVarListItem***)(self) + 1;
        return self;
    }
    internal static CWrkVariableDlg.CWrkVarListItem** DereferenceVarListIterator(std.VarListIterator* self){
        return *(CWrkVariableDlg.CWrkVarListItem***)(self);
    }
    /// <summary>
    /// Begin copies the vector's first word, its first-element pointer, into result and returns
    /// result.
    /// </summary>
    internal static std.VarListIterator* VarListBegin(std.VarListVector* self, std.VarListIterator* result){
        *(CWrkVariableDlg.CWrkVarListItem***)(result) = *(CWrkVariableDlg.CWrkVarListItem***)(self);
        return result;
    }
    /// <summary>
    /// Teardown of the vector is delegated to tmu.
    /// </summary>
    internal static void DestroyVarList(std.VarListVector* self){
        tmu(self);
        return;
 }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool VarListIteratorsEqual(std.VarListConstIterator* self, std.VarListConstIterator* _Right){
        return ((*(CWrkVariableDlg.CWrkVarListItem***)(self) == *(CWrkVariableDlg.CWrkVarListItem***)(_Right)));

 }
    internal static std.VarListConstIterator* IncrementVarListConstIterator(std.VarListConstIterator* self){
        *(CWrkVariableDlg.CWrkVarListItem***)(self) = *(CWrkVariableDlg.CWrkVarListItem***)(self) + 1;
        return self;
    }
    internal static CWrkVariableDlg.CWrkVarListItem** DereferenceVarListConstIterator(std.VarListConstIterator* self){
        return *(CWrkVariableDlg.CWrkVarListItem***)(self);
    }
    /// <summary>
    /// Stores _Parg as the position; _Pvector is not recorded, so the iterator cannot find its
    /// vector again.
    /// </summary>
    internal static std.VarListIterator* InitVarListIterator(std.VarListIterator* self, CWrkVariableDlg.CWrkVarListItem** _Parg, std._Container_base0* _Pvector){
        *(CWrkVariableDlg.CWrkVarListItem***)(self) = _Parg;
        return self;

 }
    /// <summary>
    /// Retypes the storage so its first word reads as the first-element pointer.
    /// </summary>
    internal static CWrkVariableDlg.CWrkVarListItem*** GetVarListFirst(std.VarListStorage* self){
        return (CWrkVariableDlg.CWrkVarListItem***)(self);

 }
    internal static std.VarListValue* GetVarListValue(std.VarListStorage* self){
        return (std.VarListValue*)(self);

 }
    internal static std.VarListAllocator* GetVarListAllocator(std.VarListStorage* self){
        return (std.VarListAllocator*)(self);

 }
    /// <summary>
    /// No iterator bookkeeping exists here, so there is nothing to orphan.
    /// </summary>
    internal static void OrphanVarListIterators(std.VarListStorage* self){
        return;
 }
    /// <summary>
    /// Elements are raw item pointers with no teardown, so destroying a range does nothing and the
    /// items stay allocated.
    /// </summary>
    internal static void DestroyVarListRange(std.VarListVector* self, CWrkVariableDlg.CWrkVarListItem** first, CWrkVariableDlg.CWrkVarListItem** last){
        return;
 }
    internal static void DestroyVarListElements(std.VarListVector* self, CWrkVariableDlg.CWrkVarListItem** _First, CWrkVariableDlg.CWrkVarListItem** _Last){
        return;
 }
    internal static std.VarListValue* GetVarListValueAlt(std.VarListStorageAlt* self){
        return (std.VarListValue*)(self);

 }
    internal static std.VarListAllocator* GetVarListAllocatorAlt(std.VarListStorageAlt* self){
        return (std.VarListAllocator*)(self);

 }
    internal static void VerifyVarListIterators(std.VarListConstIterator* self, std.VarListConstIterator* other){
        return;
 }
    internal static std.VarListConstIterator* InitVarListConstIterator(std.VarListConstIterator* self, CWrkVariableDlg.CWrkVarListItem** _Parg, std._Container_base0* _Pvector){
        *(CWrkVariableDlg.CWrkVarListItem***)(self) = _Parg;
        return self;

 }
    /// <summary>
    /// Returns the block to nhb with the element count and an 8-byte element size, matching
    /// AllocateVarListItems.
    /// </summary>
    internal static void FreeVarListItems(std.VarListAllocator* self, CWrkVariableDlg.CWrkVarListItem** _Ptr, ulong _Count){
        nhb((void*)(_Ptr), _Count, 8ul);
        return;
 }
    internal static CWrkVariableDlg.CWrkVarListItem*** VarListStorageFirst(std.VarListStorage* self){
        return (CWrkVariableDlg.CWrkVarListItem***)(self);

 }
    /// <summary>
    /// Fixed cap on vector length, shared by every VarList max helper below.
    /// </summary>
    internal static ulong MaxVarListSize(std.VarListVector* self){
        return 2305843009213693951;
    }
    internal static ulong MaxVarListAllocation(std.VarListAllocator* self, NilTag tag){
        return 2305843009213693951;
    }
    /// <summary>
    /// Requests _Count slots of 8 bytes each from nha; the true flag is passed as given.
    /// </summary>
    internal static CWrkVariableDlg.CWrkVarListItem** AllocateVarListItems(std.VarListAllocator* self, ulong _Count){
        return (CWrkVariableDlg.CWrkVarListItem**)(nha(_Count, 8ul, true));
    }
    internal static std.VarListValue* VarListStorageValue(std.VarListStorage* self){
        return (std.VarListValue*)(self);

 }
    internal static std.VarListAllocator* VarListStorageAllocator(std.VarListStorage* self){
        return (std.VarListAllocator*)(self);

 }
    internal static void FreeVarListItemsAlt(std.VarListAllocatorAlt* self, CWrkVariableDlg.CWrkVarListItem** _Ptr, ulong _Count){
        nhb((void*)(_Ptr), _Count, 8ul);
        return;
 }
    internal static std.VarListValue* VarListStorageAltValue(std.VarListStorageAlt* self){
        return (std.VarListValue*)(self);

 }
    internal static std.VarListAllocator* VarListStorageAltAllocator(std.VarListStorageAlt* self){
        return (std.VarListAllocator*)(self);

 }
    internal static ulong MaxVarListAllocationAlt(std.VarListAllocatorAlt* _Al){
        return 2305843009213693951;
    }
    internal static CWrkVariableDlg.CWrkVarListItem** AllocateVarListItemsAlt(std.VarListAllocatorAlt* self, ulong _Count){
        return (CWrkVariableDlg.CWrkVarListItem**)(nha(_Count, 8ul, true));
    }
    internal static ulong MaxVarListCountAlt(std.VarListAllocatorAlt* self){
        return 2305843009213693951;
    }
    internal static CWrkVariableDlg.CWrkVarListItem** ForwardVarListItem(CWrkVariableDlg.CWrkVarListItem** _Val){
        return _Val;

 }
    internal static CWrkVariableDlg.CWrkVarListItem** UnwrapVarListItem(CWrkVariableDlg.CWrkVarListItem** _Ptr){
        return _Ptr;

 }
    /// <summary>
    /// Copies the item pointer held in value into the slot at _Ptr; a null _Ptr skips the write.
    /// </summary>
    internal static void ConstructVarListItem(std.VarListAllocator* self, CWrkVariableDlg.CWrkVarListItem** _Ptr, CWrkVariableDlg.CWrkVarListItem** value){
        if((_Ptr != null)){
            *(CWrkVariableDlg.CWrkVarListItem***)(_Ptr) = *(CWrkVariableDlg.CWrkVarListItem***)(value);
        }
        return;
 }
    internal static void ConstructVarListItemCopy(std.VarListAllocator* self, CWrkVariableDlg.CWrkVarListItem** _Ptr, CWrkVariableDlg.CWrkVarListItem** value){
        if((_Ptr != null)){
            *(CWrkVariableDlg.CWrkVarListItem***)(_Ptr) = *(CWrkVariableDlg.CWrkVarListItem***)(value);
        }
        return;
 }
    /// <summary>
    /// No per-element teardown for pointer elements, so the range and allocator are ignored.
    /// </summary>
    internal static void DestroyVarListItemRange(CWrkVariableDlg.CWrkVarListItem** _First, CWrkVariableDlg.CWrkVarListItem** _Last, std.VarListAllocator* _Al){
        return;
 }
    internal static std.VarListAllocator* ForwardVarListAllocator(std.VarListAllocator* self){
        return self;

 }
    internal static std.VarListAllocatorAlt* ForwardVarListAllocatorAlt(std.VarListAllocatorAlt* self){
        return self;

 }
    internal static CWrkVariableDlg.CWrkVarListItem** MoveVarListItem(CWrkVariableDlg.CWrkVarListItem** _Arg){
        return _Arg;
    }
    internal static void ConstructVarListItemAlt(std.VarListAllocatorAlt* _Al, CWrkVariableDlg.CWrkVarListItem** _Ptr, CWrkVariableDlg.CWrkVarListItem** value){
        if((_Ptr != null)){
            *(CWrkVariableDlg.CWrkVarListItem***)(_Ptr) = *(CWrkVariableDlg.CWrkVarListItem***)(value);
        }
        return;
 }
    internal static CWrkVariableDlg.CWrkVarListItem** CopyVarListItem(CWrkVariableDlg.CWrkVarListItem** _Arg){
        return _Arg;
    }
    internal static void ConstructVarListItemAltCopy(std.VarListAllocatorAlt* _Al, CWrkVariableDlg.CWrkVarListItem** _Ptr, CWrkVariableDlg.CWrkVarListItem** value){
        if((_Ptr != null)){
            *(CWrkVariableDlg.CWrkVarListItem***)(_Ptr) = *(CWrkVariableDlg.CWrkVarListItem***)(value);
        }
        return;
 }
    internal static void DestroyVarListItemRangeTagged(CWrkVariableDlg.CWrkVarListItem** first, CWrkVariableDlg.CWrkVarListItem** last, std.VarListAllocator* allocator, IteratorTag tag){
        return;
 }
    internal static void ConstructVarListItemAltMove(std.VarListAllocatorAlt* self, CWrkVariableDlg.CWrkVarListItem** _Ptr, CWrkVariableDlg.CWrkVarListItem** value){
        if((_Ptr != null)){
            *(CWrkVariableDlg.CWrkVarListItem***)(_Ptr) = *(CWrkVariableDlg.CWrkVarListItem***)(value);
        }
        return;
 }
    internal static void ConstructVarListItemAltConst(std.VarListAllocatorAlt* self, CWrkVariableDlg.CWrkVarListItem** _Ptr, CWrkVariableDlg.CWrkVarListItem** value){
        if((_Ptr != null)){
            *(CWrkVariableDlg.CWrkVarListItem***)(_Ptr) = *(CWrkVariableDlg.CWrkVarListItem***)(value);
        }
        return;
 }
    internal static CWrkVariableDlg.CWrkVarListItem** PassVarListItem(CWrkVariableDlg.CWrkVarListItem** _Src){
        return _Src;

 }
    /// <summary>
    /// Writes _Src into the slot at _Dest and returns _Dest for chaining.
    /// </summary>
    internal static CWrkVariableDlg.CWrkVarListItem*** StoreVarListItem(CWrkVariableDlg.CWrkVarListItem*** _Dest, CWrkVariableDlg.CWrkVarListItem** _Src){
        *(CWrkVariableDlg.CWrkVarListItem***)(_Dest) = _Src;
        return _Dest;

 }
    /// <summary>
    /// Returns the tag object unchanged; the range arguments do not affect it.
    /// </summary>
    internal static std._Really_trivial_ptr_iterator_tag* GetVarListCopyCategory(std._Really_trivial_ptr_iterator_tag* self, CWrkVariableDlg.CWrkVarListItem*** first, CWrkVariableDlg.CWrkVarListItem*** last){
        return self;
    }
    internal static void RegisterThirdCleanup(){
        _atexit_m((delegate*<void>)(&tpz));
    }
    internal static void InitializeThirdStatic(){
        nfq();
        cbc = true;
    }
    /// <summary>
    /// Returns 0 for any input and changes none of the arguments.
    /// </summary>
    internal static int CustomItemCheckReplace(CWrkCustomItem* self, NativeCopyHandle* sFind, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bCaseInsensitiveFind, NativeCopyHandle* psReplacement, CStringArray* clDescriptions){
        return 0;

 }
    /// <summary>
    /// Reads the managed entity out of the GCHandle whose value sits in the root's first word.
    /// </summary>
    internal static WrkWorkflowEntity GetWorkflowEntity(msclr.WorkflowEntityRoot* self){
        return GetWorkflowEntityFromHandle((HandleWordG*)(self));
    }
    /// <summary>
    /// Assignment goes through ResetWorkflowEntity, so the previous entity may be disposed before
    /// the new one is stored.
    /// </summary>
    internal static msclr.WorkflowEntityRoot* AssignWorkflowEntity(msclr.WorkflowEntityRoot* self, WrkWorkflowEntity _right){
        ResetWorkflowEntity(self, _right);
        return (self);
    }
    internal static CWrkCustomItemDelegates GetCustomItemDelegates(msclr.CustomItemDelegatesRoot* self){
        return GetCustomItemDelegatesFromHandle((HandleWordA*)(self));
    }
    internal static msclr.CustomItemDelegatesRoot* AssignCustomItemDelegates(msclr.CustomItemDelegatesRoot* self, CWrkCustomItemDelegates _right){
        ResetCustomItemDelegates(self, _right);
        return (self);
    }
    /// <summary>
    /// Even initialisation goes through Reset, so the handle word must already hold a valid
    /// allocated GCHandle before this is called.
    /// </summary>
    internal static msclr.WorkflowEntityRoot* InitWorkflowEntityRoot(msclr.WorkflowEntityRoot* self, WrkWorkflowEntity _right){
        ResetWorkflowEntity(self, _right);
        return self;
    }
    internal static msclr.CustomItemDelegatesRoot* InitCustomItemDelegatesRoot(msclr.CustomItemDelegatesRoot* self, CWrkCustomItemDelegates _right){
        ResetCustomItemDelegates(self, _right);
        return self;
    }
    /// <summary>
    /// Replaces the managed object behind the handle. Nothing happens when the new object is the
    /// same reference; otherwise a non-null old object is disposed if it implements IDisposable,
    /// and then the new one is stored.
    /// </summary>
    internal static void ResetWorkflowEntity(msclr.WorkflowEntityRoot* self, WrkWorkflowEntity _new_ptr){
        // Reference comparison. Assigning the current object again must not dispose the very
        // object being kept.
        if(!((object)(GetWorkflowEntityFromHandle((HandleWordG*)(self))) == (object)_new_ptr)){
            bool hasCurrent;
            if((object)(GetWorkflowEntityFromHandle((HandleWordG*)(self))) == null){
                hasCurrent = false;
            }
            else {
                hasCurrent = true;
            }
            if((hasCurrent)){
                // Objects that do not implement IDisposable are simply dropped from the handle
                // without any call.
                IDisposable disposable = ((GetWorkflowEntityFromHandle((HandleWordG*)(self))) as IDisposable);
                if(disposable != (null)){
                    disposable.Dispose();
                }
            }
            // Stored only after the dispose, so at no point does the handle point at an object
            // that has already been replaced. Passing null disposes the old object and clears the
            // target.
            SetWorkflowEntityHandle((HandleWordG*)(self), _new_ptr);
        }
        return;
 }
    /// <summary>
    /// Same replace-and-dispose rule as ResetWorkflowEntity, applied to the custom item delegates
    /// slot.
    /// </summary>
    internal static void ResetCustomItemDelegates(msclr.CustomItemDelegatesRoot* self, CWrkCustomItemDelegates _new_ptr){
        if(!((object)(GetCustomItemDelegatesFromHandle((HandleWordA*)(self))) == (object)_new_ptr)){
            bool hasCurrent;
            if((object)(GetCustomItemDelegatesFromHandle((HandleWordA*)(self))) == null){
                hasCurrent = false;
            }
            else {
                hasCurrent = true;
            }
            if((hasCurrent)){
                IDisposable disposable = ((object)(GetCustomItemDelegatesFromHandle((HandleWordA*)(self))) as IDisposable);
                if(disposable != (null)){
                    disposable.Dispose();
                }
            }
            SetCustomItemDelegatesHandle((HandleWordA*)(self), _new_ptr);
        }
        return;
 }
    /// <summary>
    /// Treats the first word of self as a GCHandle value and points that handle at t. GCHandle's
    /// conversion from IntPtr throws InvalidOperationException when the word is zero, so the handle
    /// must be allocated first.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static HandleWordG* SetWorkflowEntityHandle(HandleWordG* self, WrkWorkflowEntity t){
        System.IntPtr _h = new System.IntPtr(*(void**)(self));
        // The conversion rebuilds a handle struct from its raw value; setting Target on it changes
        // the shared handle, not a copy.
        System.Runtime.InteropServices.GCHandle _gch = (System.Runtime.InteropServices.GCHandle)(_h);
        _gch.Target = t;
        return self;
    }
    /// <summary>
    /// Same handle update as SetWorkflowEntityHandle for the delegates slot; a zero word fails in
    /// the same way.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static HandleWordA* SetCustomItemDelegatesHandle(HandleWordA* self, CWrkCustomItemDelegates t){
        System.IntPtr _h = new System.IntPtr(*(void**)(self));
        System.Runtime.InteropServices.GCHandle _gch = (System.Runtime.InteropServices.GCHandle)(_h);
        _gch.Target = t;
        return self;
    }
    internal static void RegisterFourthCleanup(){
        _atexit_m((delegate*<void>)(&tsn));
    }
    internal static void InitializeFourthStatic(){
        nfq();
        cbc = true;
    }
    /// <summary>
    /// Forwards to rpk with 1 as the first flag argument, the caller's index and text, and zeros
    /// for the remaining arguments, returning rpk's result unchanged.
    /// </summary>
    internal static int InsertListItem(CListCtrl* self, int nItem, sbyte* lpszItem){
        return rpk(self, 1u, nItem, lpszItem, 0u, 0u, 0, 0L);
    }
}
