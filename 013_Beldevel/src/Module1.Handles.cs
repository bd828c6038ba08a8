/*
 * Stores managed objects behind raw pointer-sized slots so unmanaged records can hold them, and
 * adds thin adapters that forward to other routines. Each slot kind follows one cycle: Alloc
 * writes a fresh GCHandle with no target into the slot, Write swaps the handle's target, Read
 * casts the target back, and Free releases the handle and zeroes the slot. Write and Read
 * therefore need a prior Alloc and no Free in between. The other methods copy the first 8 bytes
 * between blocks, order three elements, compare records by a chosen field, swap a slot's object
 * while disposing the old one, or return fixed status values.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes;

internal unsafe partial class Module1
{
	/// <summary>
	/// Frees the handle and zeroes the slot, so a second Free or a later Read fails when the zero
	/// pointer is converted to a GCHandle (InvalidOperationException) instead of reaching a
	/// released handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseWdHandle(GcHandleSlotWd* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(IntPtr*)slot = IntPtr.Zero;
	}

	/// <summary>
	/// GCHandle.Alloc(null) makes a Normal handle with no target; only its IntPtr is kept in the
	/// slot, and the same slot pointer is returned so calls can be chained.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static GcHandleSlotWd* AllocWdHandle(GcHandleSlotWd* slot)
	{
		var pointer = (IntPtr)GCHandle.Alloc(null);
		*(IntPtr*)slot = pointer;
		return slot;
	}

	/// <summary>
	/// Converts the stored IntPtr back into a GCHandle and casts its Target; an empty handle yields
	/// null, and an object of another type throws InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal static Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies ReadAssemblies(AssembliesHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies)handle.Target;
	}

	/// <summary>
	/// Body is the same as ReadAssemblies.
	/// </summary>
	[SecuritySafeCritical]
	internal static Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies ReadAssembliesRef(AssembliesHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies)handle.Target;
	}

	/// <summary>
	/// Only the target of the existing handle changes, so the IntPtr in the slot stays the same and
	/// other holders of it see the new object; the previous target is dropped without being
	/// disposed.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static AssembliesHandleSlot* WriteAssemblies(AssembliesHandleSlot* slot, Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies item)
	{
		long value = *(long*)slot;
		var pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)item;
		return slot;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeAssemblies(AssembliesHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(IntPtr*)slot = IntPtr.Zero;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static AssembliesHandleSlot* AllocAssemblies(AssembliesHandleSlot* slot)
	{
		var pointer = (IntPtr)GCHandle.Alloc(null);
		*(IntPtr*)slot = pointer;
		return slot;
	}

	/// <summary>
	/// CodeDefinition, WrkAssemblyVar, WrkData, TypeArray, MethodInfo, Object and SystemType slots
	/// below repeat the Read, Write, Free and Alloc pattern shown for Assemblies.
	/// </summary>
	[SecuritySafeCritical]
	internal static Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition ReadCodeDefinition(CodeDefinitionHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition)handle.Target;
	}

	[SecuritySafeCritical]
	internal static Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition ReadCodeDefinitionRef(CodeDefinitionHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static CodeDefinitionHandleSlot* WriteCodeDefinition(CodeDefinitionHandleSlot* slot, Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition item)
	{
		long value = *(long*)slot;
		var pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)item;
		return slot;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeCodeDefinition(CodeDefinitionHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(IntPtr*)slot = IntPtr.Zero;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static CodeDefinitionHandleSlot* AllocCodeDefinition(CodeDefinitionHandleSlot* slot)
	{
		var pointer = (IntPtr)GCHandle.Alloc(null);
		*(IntPtr*)slot = pointer;
		return slot;
	}

	[SecuritySafeCritical]
	internal static WrkAssembly.CWrkAssemblyVar ReadWrkAssemblyVar(WrkAssemblyVarHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (WrkAssembly.CWrkAssemblyVar)handle.Target;
	}

	[SecuritySafeCritical]
	internal static WrkAssembly.CWrkAssemblyVar ReadWrkAssemblyVarRef(WrkAssemblyVarHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (WrkAssembly.CWrkAssemblyVar)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static WrkAssemblyVarHandleSlot* WriteWrkAssemblyVar(WrkAssemblyVarHandleSlot* slot, WrkAssembly.CWrkAssemblyVar item)
	{
		long value = *(long*)slot;
		var pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)item;
		return slot;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeWrkAssemblyVar(WrkAssemblyVarHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(IntPtr*)slot = IntPtr.Zero;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static WrkAssemblyVarHandleSlot* AllocWrkAssemblyVar(WrkAssemblyVarHandleSlot* slot)
	{
		var pointer = (IntPtr)GCHandle.Alloc(null);
		*(IntPtr*)slot = pointer;
		return slot;
	}

	[SecuritySafeCritical]
	internal static PxManagedUtils.WrkData ReadWrkData(WrkDataHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (PxManagedUtils.WrkData)handle.Target;
	}

	[SecuritySafeCritical]
	internal static PxManagedUtils.WrkData ReadWrkDataRef(WrkDataHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (PxManagedUtils.WrkData)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static WrkDataHandleSlot* WriteWrkData(WrkDataHandleSlot* slot, PxManagedUtils.WrkData item)
	{
		long value = *(long*)slot;
		var pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)item;
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeWrkData(WrkDataHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(IntPtr*)slot = IntPtr.Zero;
	}

	/// <summary>
	/// TypeArray has no Ref reader, and WrkData has no Alloc here.
	/// </summary>
	[SecuritySafeCritical]
	internal static Type[] ReadTypeArray(TypeArrayHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (Type[])handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static TypeArrayHandleSlot* WriteTypeArray(TypeArrayHandleSlot* slot, Type[] item)
	{
		long value = *(long*)slot;
		var pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)item;
		return slot;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeTypeArray(TypeArrayHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(IntPtr*)slot = IntPtr.Zero;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static TypeArrayHandleSlot* AllocTypeArray(TypeArrayHandleSlot* slot)
	{
		var pointer = (IntPtr)GCHandle.Alloc(null);
		*(IntPtr*)slot = pointer;
		return slot;
	}

	[SecuritySafeCritical]
	internal static MethodInfo ReadMethodInfo(MethodInfoHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (MethodInfo)handle.Target;
	}

	[SecuritySafeCritical]
	internal static MethodInfo ReadMethodInfoRef(MethodInfoHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (MethodInfo)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static MethodInfoHandleSlot* WriteMethodInfo(MethodInfoHandleSlot* slot, MethodInfo item)
	{
		long value = *(long*)slot;
		var pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)item;
		return slot;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeMethodInfo(MethodInfoHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(IntPtr*)slot = IntPtr.Zero;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static MethodInfoHandleSlot* AllocMethodInfo(MethodInfoHandleSlot* slot)
	{
		var pointer = (IntPtr)GCHandle.Alloc(null);
		*(IntPtr*)slot = pointer;
		return slot;
	}

	/// <summary>
	/// Returns Target without a cast, so any object stored in the slot comes back.
	/// </summary>
	[SecuritySafeCritical]
	internal static object ReadObject(ObjectHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static ObjectHandleSlot* WriteObject(ObjectHandleSlot* slot, object item)
	{
		long value = *(long*)slot;
		var pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = item;
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeObject(ObjectHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(IntPtr*)slot = IntPtr.Zero;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static ObjectHandleSlot* AllocObject(ObjectHandleSlot* slot)
	{
		var pointer = (IntPtr)GCHandle.Alloc(null);
		*(IntPtr*)slot = pointer;
		return slot;
	}

	/// <summary>
	/// WorkflowList slots are only read in this file.
	/// </summary>
	[SecuritySafeCritical]
	internal static WrkWorkflowList ReadWorkflowList(WorkflowListHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (WrkWorkflowList)handle.Target;
	}

	[SecuritySafeCritical]
	internal static Type ReadSystemType(SystemTypeHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (Type)handle.Target;
	}

	[SecuritySafeCritical]
	internal static Type ReadSystemTypeRef(SystemTypeHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		return (Type)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static SystemTypeHandleSlot* WriteSystemType(SystemTypeHandleSlot* slot, Type item)
	{
		long value = *(long*)slot;
		var pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)item;
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeSystemType(SystemTypeHandleSlot* slot)
	{
		IntPtr pointer = *(IntPtr*)slot;
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(IntPtr*)slot = IntPtr.Zero;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static SystemTypeHandleSlot* AllocSystemType(SystemTypeHandleSlot* slot)
	{
		var pointer = (IntPtr)GCHandle.Alloc(null);
		*(IntPtr*)slot = pointer;
		return slot;
	}

	internal static void ReleaseZzResources(ZzResource* resource)
	{
		// The resource is reinterpreted as ResourceBase and handed to jmm; the We, Ro, Wk and Wm
		// releases below do the same.
		jmm((ResourceBase*)resource);
	}

	internal static void ReleaseWeResources(WeResource* resource)
	{
		jmm((ResourceBase*)resource);
	}

	internal static DnRecord* CreateDn()
	{
		// Returns kee's result as is; CreateDnDefault and CreateDnFresh do the same.
		return kee();
	}

	/// <summary>
	/// Does nothing; the record and context are left untouched, as in InitializeXm, InitializeVl
	/// and InitializeXd.
	/// </summary>
	internal static void InitializeWy(WyRecord* record, ClContext* context)
	{
	}

	internal static EsRecord* CreateEsForWy(WyRecord* record)
	{
		// The record argument is ignored; the record comes from icr alone.
		return icr();
	}

	internal static void ResetWyUnset(WyRecord* record, AaiArg* argument, long* result)
	{
		*result = 0L;
		// The result is zeroed before icu runs; this variant passes false and ResetWySet passes
		// true.
		icu(record, false);
	}

	internal static void ResetWySet(WyRecord* record, AaiArg* argument, long* result)
	{
		*result = 0L;
		icu(record, true);
	}

	internal static void FinishWy(WyRecord* record, AaiArg* argument, long* result)
	{
		// Unlike the reset pair, ics runs before the result is zeroed.
		ics(record);
		*result = 0L;
	}

	internal static void ProcessWy(WyRecord* record, uint value, ArBuffer* buffer)
	{
		// kej receives the record reinterpreted as AanPointer, then icl gets the original pointer,
		// in that order.
		kej((AanPointer*)record, value, buffer);
		icl(record);
	}

	internal static void ShutdownWy(WyRecord* record)
	{
		idf(record);
	}

	internal static DnRecord* CreateDnFromDs()
	{
		return kds();
	}

	internal static EsRecord* CreateEsFromAaj(AajCell* cell)
	{
		// The cell is ignored.
		return idk();
	}

	internal static void ReleaseAaj(AajCell* cell)
	{
		// The cell is reinterpreted as CqHandle for kdt.
		kdt((CqHandle*)cell);
	}

	internal static void ReleaseRo(RoResource* resource)
	{
		jmm((ResourceBase*)resource);
	}

	internal static void ReleaseVo(VoResource* resource)
	{
		// Unlike the other releases, this one goes to jma with the resource viewed as NativeBlock.
		jma((NativeBlock*)resource);
	}

	internal static DnRecord* CreateDnDefault()
	{
		return kee();
	}

	internal static EsRecord* CreateEsForXm(XmRecord* record)
	{
		return ifo();
	}

	internal static void InitializeXm(XmRecord* record, ClContext* context)
	{
	}

	/// <summary>
	/// Copies exactly the first 8 bytes and returns the target; the other Copy methods below do the
	/// same for their pointer types.
	/// </summary>
	internal static AbeTarget* CopyAbgToAbe(AbgSource* source, AbeTarget* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static AbhTarget* CopyAbjToAbh(AbjSource* source, AbhTarget* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	/// <summary>
	/// The source is viewed as a 16-byte block, but only its first 8 bytes reach the target.
	/// </summary>
	internal static NativeBlock8A* CopyAboToAbm(NativeBlock16A* source, NativeBlock8A* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static void ReleaseVw(VwSource* source)
	{
		// ReleaseVw, ReleaseVx and ReleaseVy each pass the source unchanged to a different
		// routine.
		ijm(source);
	}

	internal static AaqTarget* CopyVxToAaq(VxSource* source, AaqTarget* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static void ReleaseVx(VxSource* source)
	{
		ijs(source);
	}

	internal static AapTarget* CopyVyToAap(VySource* source, AapTarget* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static void ReleaseVy(VySource* source)
	{
		ijw(source);
	}

	internal static void ReleaseAbz(NativeBlock16B* block)
	{
		// The first 8 bytes are read as a long and passed with the constants 1 and 48; ReleaseAcc
		// uses the same pair, ReleaseAcf passes 88 and ReleaseAci passes 96.
		fxr(*(long*)block, 1uL, 48uL);
	}

	internal static void ReleaseAcc(NativeBlock16C* block)
	{
		fxr(*(long*)block, 1uL, 48uL);
	}

	internal static void ReleaseAcf(NativeBlock16D* block)
	{
		fxr(*(long*)block, 1uL, 88uL);
	}

	internal static AatTarget* CopyAblToAat(AblSource* source, AatTarget* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static void ReleaseAci(NativeBlock16E* block)
	{
		fxr(*(long*)block, 1uL, 96uL);
	}

	internal static NativeBlock8B* CopyVwToAbp(VwSource* source, NativeBlock8B* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static NativeBlock8C* CopyVxToAbq(VxSource* source, NativeBlock8C* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static NativeBlock8D* CopyVyToAbr(VySource* source, NativeBlock8D* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static NativeBlock8I* CopyAblToAce(AblSource* source, NativeBlock8I* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	/// <summary>
	/// Stores the address of the block itself, not its contents, in the target's first 8 bytes.
	/// </summary>
	internal static NativeBlock8K* WriteAcrPointer(NativeBlock8K* target, NativeBlock* block)
	{
		*(long*)target = (long)block;
		return target;
	}

	/// <summary>
	/// Makes at most three calls to inv, driven by iem on the pairs (middle, first), (last, middle)
	/// and again (middle, first); the context is not used.
	/// </summary>
	internal static void OrderWoTriple(WoTriple* first, WoTriple* middle, WoTriple* last, LsContext* context)
	{
		bool swapFirst = iem(middle, first);
		if (swapFirst)
		{
			inv(middle, first);
		}
		// The second pair is tested regardless of whether the first pair was exchanged.
		if (iem(last, middle))
		{
			inv(last, middle);
			// The first pair is tested again only when the second pair was exchanged, because that
			// is the only step after the first test that passes middle to inv.
			if (iem(middle, first))
			{
				inv(middle, first);
			}
		}
	}

	internal static DnRecord* CreateDnFresh()
	{
		return kee();
	}

	internal static void InitializeVl(VlRecord* record, ClContext* context)
	{
	}

	internal static EsRecord* CreateEsForVl(VlRecord* record)
	{
		return ios();
	}

	/// <summary>
	/// Maps index to a field offset, calls jqh on the left address with jnl of the right address at
	/// that offset, and falls back to offset 8 on a zero result. For example, index 4 compares at
	/// +48, and a zero there leads to a second compare at +8.
	/// </summary>
	internal static int CompareFieldsByIndex(long left, long right, long index)
	{
		// Index 0 already uses offset 8, so it returns directly and skips the fallback.
		if (index == 0L)
		{
			return jqh(left + 8L, jnl(right + 8L));
		}
		int result;
		switch (index)
		{
			case 1L:
				result = jqh(left + 16L, jnl(right + 16L));
				break;
			case 2L:
				result = jqh(left + 24L, jnl(right + 24L));
				break;
			case 3L:
				result = jqh(left + 32L, jnl(right + 32L));
				break;
			case 4L:
				// Index 4 maps to offset 48 and index 5 to offset 40, so offsets do not rise with
				// the index.
				result = jqh(left + 48L, jnl(right + 48L));
				break;
			case 5L:
				result = jqh(left + 40L, jnl(right + 40L));
				break;
			default:
				// Any index outside 0 to 5 also compares at offset 8 and returns at once.
				return jqh(left + 8L, jnl(right + 8L));
		}
		// A nonzero result stands, and a zero result is resolved by the offset-8 field.
		return (result != 0) ? result : jqh(left + 8L, jnl(right + 8L));
	}

	internal static int CompareFieldsDescending(long left, long right, long index)
	{
		// Negates the result, so the tie-break at offset 8 is reversed as well.
		return -CompareFieldsByIndex(left, right, index);
	}

	/// <summary>
	/// Does nothing.
	/// </summary>
	internal static void ResetVl(VlRecord* record)
	{
	}

	internal static void ReleaseVlWithCj(VlRecord* record)
	{
		// kfr runs on the record viewed as CjRecord before iov; ReleaseVlAndCj calls iov first and
		// then jxj.
		kfr((CjRecord*)record);
		iov(record);
	}

	internal static void ReleaseVlAndCj(VlRecord* record)
	{
		iov(record);
		jxj((CjRecord*)record);
	}

	/// <summary>
	/// Only the first 8 bytes of the 24-byte source are copied.
	/// </summary>
	internal static NativeBlock8M* CopyAcyToAcx(NativeBlock24A* source, NativeBlock8M* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static void ReleaseAcy(NativeBlock24A* block)
	{
		iqs(block);
	}

	internal static void ReleaseWk(WkResource* resource)
	{
		jmm((ResourceBase*)resource);
	}

	internal static void ReleaseWm(WmResource* resource)
	{
		jmm((ResourceBase*)resource);
	}

	/// <summary>
	/// Always returns 0 and reads none of its arguments; the flag crosses to native code as a
	/// single byte (U1).
	/// </summary>
	internal static int QueryVeStatus(VeContext* context, NativeBlock* block, [MarshalAs(UnmanagedType.U1)] bool flag, NativeBlock* other, BjArg* argument)
	{
		return 0;
	}

	internal static void AssignWorkflowEntity(WbSlot* slot, WrkWorkflowEntity entity)
	{
		// Replaces the entity in the slot, disposing the previous one first when that object
		// implements IDisposable.
		WrkWorkflowEntity current = GetWorkflowEntity((WqSlot*)slot);
		// Compares references through object casts. When the same entity is assigned again, the
		// method returns so that an object which stays in the slot is not disposed.
		if ((object)current == (object)entity)
		{
			return;
		}
		if ((object)GetWorkflowEntity((WqSlot*)slot) != null)
		{
			// Objects that do not implement IDisposable are just replaced. Passing null disposes
			// the old entity and leaves the slot empty.
			IDisposable disposable = (object)GetWorkflowEntity((WqSlot*)slot) as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		// Needs a slot already set up by an Alloc-style call, because WriteWorkflowEntity converts
		// the stored pointer to a handle.
		WriteWorkflowEntity((WqSlot*)slot, entity);
	}

	internal static void AssignCustomItemDelegates(WcSlot* slot, CWrkCustomItemDelegates delegates)
	{
		// Same replace-and-dispose rule as AssignWorkflowEntity, applied to the delegates slot.
		CWrkCustomItemDelegates current = GetCustomItemDelegates((WrSlot*)slot);
		if ((object)current == (object)delegates)
		{
			return;
		}
		if ((object)GetCustomItemDelegates((WrSlot*)slot) != null)
		{
			IDisposable disposable = (object)GetCustomItemDelegates((WrSlot*)slot) as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		WriteCustomItemDelegates((WrSlot*)slot, delegates);
	}

	/// <summary>
	/// Follows the same write pattern as the other slot writers: only the handle's target changes.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static WqSlot* WriteWorkflowEntity(WqSlot* slot, WrkWorkflowEntity item)
	{
		long value = *(long*)slot;
		var pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)item;
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static WrSlot* WriteCustomItemDelegates(WrSlot* slot, CWrkCustomItemDelegates item)
	{
		long value = *(long*)slot;
		var pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)item;
		return slot;
	}

	internal static DnRecord* CreateDnFromFy()
	{
		return kfy();
	}

	/// <summary>
	/// The block is ignored; the record comes from isd.
	/// </summary>
	internal static EsRecord* CreateEsForAde(NativeBlock792* block)
	{
		return isd();
	}

	internal static int EnableAq(AqRecord* record, long value)
	{
		// The value argument is ignored, jza always receives 1, and the method always returns 1.
		jza(record, 1);
		return 1;
	}

	internal static long ProcessAde(NativeBlock792* block, ulong value, long size)
	{
		// The same block is passed twice, viewed as CjRecord and as FqRecord, with 0; the value
		// and size arguments are ignored, and the result is always 0.
		kgd((CjRecord*)block, (FqRecord*)block, 0);
		return 0L;
	}

	internal static void FlushAde(NativeBlock792* block)
	{
		// The return value of itj is discarded.
		itj(block);
	}

	internal static void FlushAdeIfIdle(NativeBlock792* block)
	{
		// iss runs only when itj returns 0.
		if (itj(block) == 0)
		{
			iss(block);
		}
	}

	/// <summary>
	/// This and the next four methods ignore the record and return fixed values: kind One,
	/// unavailable false, available true, closed false, and mode Four.
	/// </summary>
	internal static XdKind GetXdKindOne(XdRecord* record)
	{
		return XdKind.One;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsXdUnavailable(XdRecord* record)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsXdAvailable(XdRecord* record)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsXdClosed(XdRecord* record)
	{
		return false;
	}

	internal static XdMode GetXdMode(XdRecord* record)
	{
		return XdMode.Four;
	}

	internal static void InitializeXd(XdRecord* record, KvArg argument)
	{
	}

	/// <summary>
	/// Same replace-and-dispose rule as AssignWorkflowEntity, but the check uses Type's !=
	/// operator. A slot already holding the same Type is left untouched.
	/// </summary>
	internal static void AssignSystemType(VvSlot* slot, Type type)
	{
		if (ReadSystemTypeRef((SystemTypeHandleSlot*)slot) != type)
		{
			if (ReadSystemTypeRef((SystemTypeHandleSlot*)slot) != (Type)null)
			{
				// The old Type is disposed only if it implements IDisposable; WriteSystemType then
				// stores the new one, or null.
				IDisposable disposable = (object)ReadSystemTypeRef((SystemTypeHandleSlot*)slot) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			WriteSystemType((SystemTypeHandleSlot*)slot, type);
		}
	}

	internal static DnRecord* CreateDnFromFyAlt()
	{
		return kfy();
	}

	internal static EsRecord* CreateEsForAdo(NativeBlock640* block)
	{
		return ivt();
	}

	internal static string GetUserTemplateLabel(VtRecord* record)
	{
		// The record is viewed as a WnSlot. A non-null template gives TemplateLabels.Success, and
		// a null one gives TemplateLabels.Failure.
		var template = GetUserTemplate((WnSlot*)record);
		if ((object)template != null)
		{
			return TemplateLabels.Success;
		}
		return TemplateLabels.Failure;
	}
}
