/*
 * Gives native structures access to managed objects and shared routines. Native memory holds
 * GCHandle values as 64-bit slots, and each slot kind has Get, Set, Assign and Free helpers; the
 * binder slots also have Alloc. Alloc puts a null-target handle in a slot, Set and Assign retarget
 * that same handle, and Free releases it and zeroes the slot. Many small methods reinterpret a
 * typed pointer as a base type and pass it on, or return a fixed type, group or id. The
 * unit-conversion entry points all work on the shared GpNewUnits definition, which ExitNewUnits
 * releases.
 */
#pragma warning disable 1691

using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{

    internal static unsafe void kjm(pw* b, CRVSAsciiStream* pobDbgStream)
    {
    }

    internal static unsafe void kjn(px* b, CRVSAsciiStream* pobDbgStream)
    {
    }

    internal static unsafe void kjo(py* b, CRVSAsciiStream* pobDbgStream)
    {
    }

    internal static unsafe void kjp(qa* b, CRVSAsciiStream* pobDbgStream)
    {
    }

    internal static unsafe void kjq(qb* b, CRVSAsciiStream* pobDbgStream)
    {
    }

    internal static unsafe void kjr(qc* b, CRVSAsciiStream* pobDbgStream)
    {
    }

    internal static unsafe void kjs(qd* b, CRVSAsciiStream* pobDbgStream)
    {
    }

    /// <summary>
    /// Casts both untyped element pointers to CRVSAssocRDOTag and hands them to khz; the collection
    /// pointer b is not read, so the outcome depends only on A and B.
    /// </summary>
    internal static unsafe void kjz(eq* b, void* A, void* B)
    {
        khz((CRVSAssocRDOTag*)A, (CRVSAssocRDOTag*)B);
    }

    /// <summary>
    /// Reinterprets the collection as tObjectCollection so the shared lookup routine nqq serves it;
    /// this relies on eq starting with that base layout.
    /// </summary>
    internal static unsafe void* kkb(eq* b, sbyte* LszObj, tPXDataServer* ApServerData)
    {
        return nqq((tObjectCollection*)b, LszObj, ApServerData);
    }

    /// <summary>
    /// Returns b itself after nqp has run, so the call can be chained like an assignment operator.
    /// </summary>
    internal static unsafe eq* kkc(eq* b, eq* Src)
    {
        nqp((tObjectCollection*)b, (tObjectCollection*)Src);
        return b;
    }

    /// <summary>
    /// Insertion at index goes through the untyped tCollection routine nqy, so the item is passed
    /// as void*.
    /// </summary>
    internal static unsafe void kkd(eq* b, int index, CRVSAssocRDOTag* item)
    {
        nqy((tCollection*)b, index, (void*)item);
    }

    internal static unsafe int kke(eq* b, CRVSAssocRDOTag* item)
    {
        return nqx((tCollection*)b, (void*)item);
    }

    /// <summary>
    /// AObject is reinterpreted as tObjectCollection before nqo compares or combines it with b;
    /// callers must pass an object that really has that layout.
    /// </summary>
    internal static unsafe int kkj(eq* b, tObject* AObject)
    {
        return nqo((tObjectCollection*)b, (tObjectCollection*)AObject);
    }

    /// <summary>
    /// Same element-pair forwarding as kjz, here for CRVSPublishedEquipment and kdf.
    /// </summary>
    internal static unsafe void kkt(ez* b, void* A, void* B)
    {
        kdf((CRVSPublishedEquipment*)A, (CRVSPublishedEquipment*)B);
    }

    internal static unsafe void* kkv(ez* b, sbyte* LszObj, tPXDataServer* ApServerData)
    {
        return nqq((tObjectCollection*)b, LszObj, ApServerData);
    }

    internal static unsafe void kkw(ez* b, int index, CRVSPublishedEquipment* item)
    {
        nqy((tCollection*)b, index, (void*)item);
    }

    internal static unsafe int kkx(ez* b, CRVSPublishedEquipment* item)
    {
        return nqx((tCollection*)b, (void*)item);
    }

    internal static unsafe int klc(ez* b, tObject* AObject)
    {
        return nqo((tObjectCollection*)b, (tObjectCollection*)AObject);
    }

    /// <summary>
    /// Same element-pair forwarding as kjz, here for CRVSPublishedEquipmentVar and kcs.
    /// </summary>
    internal static unsafe void kli(fa* b, void* A, void* B)
    {
        kcs((CRVSPublishedEquipmentVar*)A, (CRVSPublishedEquipmentVar*)B);
    }

    internal static unsafe void* klk(fa* b, sbyte* LszObj, tPXDataServer* ApServerData)
    {
        return nqq((tObjectCollection*)b, LszObj, ApServerData);
    }

    internal static unsafe fa* kll(fa* b, fa* Src)
    {
        nqp((tObjectCollection*)b, (tObjectCollection*)Src);
        return b;
    }

    internal static unsafe void klm(fa* b, int index, CRVSPublishedEquipmentVar* item)
    {
        nqy((tCollection*)b, index, (void*)item);
    }

    internal static unsafe int kln(fa* b, CRVSPublishedEquipmentVar* item)
    {
        return nqx((tCollection*)b, (void*)item);
    }

    internal static unsafe int kls(fa* b, tObject* AObject)
    {
        return nqo((tObjectCollection*)b, (tObjectCollection*)AObject);
    }

    [SecuritySafeCritical()]
    internal static unsafe System.Collections.Generic.List<bool> GetBoolListHandle(qj* b)
    {
        // Rebuilds the GCHandle from the 64-bit slot and casts its target. A zero slot makes
        // FromIntPtr throw InvalidOperationException. A null target returns null, and a target of
        // another type throws InvalidCastException.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        return (System.Collections.Generic.List<bool>)handle.Target;
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe void FreeBoolListHandle(qj* b)
    {
        // Frees the handle, then zeroes the slot. A later Get or Free then fails at FromIntPtr on
        // zero instead of reaching a released handle.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    [SecuritySafeCritical()]
    internal static unsafe System.Collections.Generic.List<object> GetObjectListHandle(qk* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        return (System.Collections.Generic.List<object>)handle.Target;
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe void FreeObjectListHandle(qk* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    [SecuritySafeCritical()]
    internal static unsafe global::System.Collections.Generic.List<string> GetStringListHandle(ql* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        return (global::System.Collections.Generic.List<string>)handle.Target;
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe void FreeStringListHandle(ql* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    internal static unsafe void AssignBoolList(msclr.qf* b, System.Collections.Generic.List<bool> _new_ptr)
    {
        // Compares by reference, so assigning the list already held does nothing, including no
        // dispose.
        if ((object)GetBoolListHandle((qj*)b) != (object)_new_ptr)
        {
            // A null current target skips the dispose step; a null _new_ptr still disposes the old
            // target and leaves the handle allocated with a null target.
            if (GetBoolListHandle((qj*)b) != null)
            {
                // List<bool> does not implement IDisposable, so this branch finds nothing to
                // dispose and only the retarget below takes effect.
                IDisposable disposable = (object)GetBoolListHandle((qj*)b) as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            // Retargets the existing handle, so the slot's stored value is unchanged.
            SetBoolListHandle((qj*)b, _new_ptr);
        }
    }

    internal static unsafe void AssignObjectList(msclr.qg* b, global::System.Collections.Generic.List<object> _new_ptr)
    {
        // Same reference check, dispose step and retarget as AssignBoolList, over the object-list
        // slot.
        if ((object)GetObjectListHandle((qk*)b) != (object)_new_ptr)
        {
            if (GetObjectListHandle((qk*)b) != null)
            {
                IDisposable disposable = (object)GetObjectListHandle((qk*)b) as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            SetObjectListHandle((qk*)b, _new_ptr);
        }
    }

    internal static unsafe void AssignStringList(msclr.qh* b, global::System.Collections.Generic.List<string> _new_ptr)
    {
        // Same reference check, dispose step and retarget as AssignBoolList, over the string-list
        // slot.
        if ((object)GetStringListHandle((ql*)b) != (object)_new_ptr)
        {
            if (GetStringListHandle((ql*)b) != null)
            {
                IDisposable disposable = (object)GetStringListHandle((ql*)b) as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            SetStringListHandle((ql*)b, _new_ptr);
        }
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe qj* SetBoolListHandle(qj* b, System.Collections.Generic.List<bool> t)
    {
        // The handle must already have been allocated, for example by AllocBinderListHandle or
        // AllocBinderHandle; otherwise FromIntPtr on a zero slot throws.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        // Setting Target swaps the referenced object in place. Every native holder of this slot
        // value sees the new list without being updated.
        handle.Target = t;
        return b;
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe qk* SetObjectListHandle(qk* b, System.Collections.Generic.List<object> t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Target = t;
        return b;
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe ql* SetStringListHandle(ql* b, global::System.Collections.Generic.List<string> t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Target = t;
        return b;
    }

    [SecuritySafeCritical()]
    internal static unsafe Beldevel.BRIDEVIK.PxServerGeneric.PxServerGenericBinderList GetBinderListHandle(pg* b)
    {
        // Same slot read as GetBoolListHandle, cast to PxServerGenericBinderList.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        return (Beldevel.BRIDEVIK.PxServerGeneric.PxServerGenericBinderList)handle.Target;
    }

    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static unsafe pg* SetBinderListHandle(pg* b, Beldevel.BRIDEVIK.PxServerGeneric.PxServerGenericBinderList t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Target = t;
        return b;
    }

    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static unsafe void FreeBinderListHandle(pg* b)
    {
        // Releases the binder-list handle and zeroes the slot, as the other Free helpers do.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    [DebuggerStepThrough()]
    [SecuritySafeCritical()]
    internal static unsafe pg* AllocBinderListHandle(pg* b)
    {
        // Allocates a normal handle with a null target and stores it in the slot. Targets are
        // assigned later, through SetBinderListHandle or SetBinderHandle.
        IntPtr handlePtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)b = (long)handlePtr;
        // Returns the same slot pointer so allocation can be chained with a Set call.
        return b;
    }

    [SecuritySafeCritical()]
    internal static unsafe Beldevel.BRIDEVIK.PxServerGeneric.PxServerGenericBinder GetBinderHandle(qo* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        // Reads the binder slot; an empty slot throws and a null target returns null.
        return (Beldevel.BRIDEVIK.PxServerGeneric.PxServerGenericBinder)handle.Target;
    }

    [SecuritySafeCritical()]
    internal static unsafe Beldevel.BRIDEVIK.PxServerGeneric.PxServerGenericBinder GetBinderHandleCopy(qo* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        // Reads the slot exactly as GetBinderHandle does; the value returned is the same object
        // reference the handle holds, not a separate object.
        return (Beldevel.BRIDEVIK.PxServerGeneric.PxServerGenericBinder)handle.Target;
    }

    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static unsafe qo* SetBinderHandle(qo* b, Beldevel.BRIDEVIK.PxServerGeneric.PxServerGenericBinder t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Target = t;
        return b;
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe void FreeBinderHandle(qo* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    [DebuggerStepThrough()]
    [SecuritySafeCritical()]
    internal static unsafe qo* AllocBinderHandle(qo* b)
    {
        // The slot's previous contents are overwritten without being read, so a live handle
        // already in it must be freed first for it to be released.
        IntPtr handlePtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)b = (long)handlePtr;
        return b;
    }

    internal static unsafe void kop(ho* b)
    {
        // Clearing goes through the shared CPtrArray routine nry; the other wrappers in this file
        // that cast to CPtrArray use the same call for their own array types.
        nry((CPtrArray*)b);
    }

    internal static unsafe void kpj(co* b)
    {
        kpk((cp*)b);
    }

    internal static unsafe void kpo(CRVSWrkVariableDate* b)
    {
        // Both date variable kinds forward to the common CWrkVariable routine koy; kpq below does
        // the same.
        koy((CWrkVariable*)b);
    }

    internal static unsafe void kpq(CRVSWrkVariableCurrentDate* b)
    {
        koy((CWrkVariable*)b);
    }

    internal static unsafe void kpu(CRVSclRecordedEvent* b)
    {
        ksj((eg*)b);
    }

    internal static unsafe void kpw(CRVSActionSubclass* b)
    {
        nrt((tObject*)b);
    }

    internal static unsafe void kqe(CRVSclRankedAction* b)
    {
        ksg((ee*)b);
    }

    internal static unsafe void kqh(cw* b)
    {
        ksf((ed*)b);
    }

    internal static unsafe void kqi(cz* b)
    {
        kse((ec*)b);
    }

    internal static unsafe int kqo(CRVSclAggregateCondition* b, tObject* AObject)
    {
        return nqo((tObjectCollection*)b, (tObjectCollection*)AObject);
    }

    internal static unsafe void kqt(CRVSclRecord* b)
    {
        ksh((ef*)b);
    }

    internal static unsafe void kre(CRVSInitialState* b)
    {
        kry((dw*)b);
    }

    internal static unsafe void kro(CRVSScenario* b, CWrkDataFlow* pDataFlow, CRVSclPublishedVariable* pclVars, CRVSclVariableArray* pclArray, CRVSclDataInstance* pclDataInstance, CRVSclModuleInstance* pclModInstance, CWrkclDefaultAssembly* pclDefaultAssemblies)
    {
        // Runs in a fixed sequence: pclVars goes to ofi first, then with pclArray to ogc and krp,
        // before data instances, module instances and default assemblies are handled by jft and
        // laq.
        ofi(pclVars, pDataFlow);
        ogc(pclArray, pclVars, pDataFlow);
        krp(b, pDataFlow, pclVars, pclArray);
        jft(pclDataInstance, pDataFlow, pclModInstance);
        laq(pDataFlow, pclDefaultAssemblies);
    }

    internal static unsafe void krp(CRVSScenario* b, CWrkDataFlow* pDataFlow, CRVSclPublishedVariable* pclVars, CRVSclVariableArray* pclArray)
    {
        // The scenario pointer b is not passed on; only the data flow, variables and array reach
        // ofx.
        ofx(pDataFlow, pclVars, pclArray);
    }

    internal static unsafe int krr(CRVSclScenario* b, tPXDataServer* AsServerData, sbyte* AzName, tPXServerDataValidation* ApValid, [MarshalAs(UnmanagedType.U1)] bool bSubClass)
    {
        // Validation for the scenario collection is delegated to nui, with bSubClass marshalled as
        // a one-byte bool.
        return nui((tObjectCollection*)b, AsServerData, AzName, ApValid, bSubClass);
    }

    internal static unsafe int ktt(CRVSVariableLinkList* b, tFile* file)
    {
        return nuh((tObjectCollection*)b, file);
    }

    internal static unsafe int ktu(CRVSVariableLinkList* b, CRVSVariableLinkList* other)
    {
        // Normalises nqo's result to a flag: 0 stays 0, and any other value, for example -1 or 5,
        // becomes 1.
        return nqo((tObjectCollection*)b, (tObjectCollection*)other) == 0 ? 0 : 1;
    }

    internal static unsafe void kuj(gp* b)
    {
        nry((CPtrArray*)b);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kus(CRVSWrkVariableDynamic* b)
    {
        // These fixed answers describe every CRVSWrkVariableDynamic regardless of its state: false
        // here, true for kut and kuv, the Dynamic group and the String type.
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kut(CRVSWrkVariableDynamic* b)
    {
        return true;
    }

    internal static unsafe wrkVarGroup kuu(CRVSWrkVariableDynamic* b)
    {
        return wrkVarGroup.Dynamic;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kuv(CRVSWrkVariableDynamic* b)
    {
        return true;
    }

    internal static unsafe int kuw(CRVSWrkVariableDynamic* b, CWrkGetSetVarArray* var, int iIndex, CWrkSubVars* clParams, ATL.ay* sErr)
    {
        // Returns 0 without reading or writing any argument, so sErr and the output array are left
        // as the caller supplied them.
        return 0;
    }

    internal static unsafe wrkVarType kuy(CRVSWrkVariableDynamic* b)
    {
        return wrkVarType.String;
    }

    internal static unsafe std.qt* kvk(std.qv* b, std.qt* d)
    {
        *(long*)d = *(long*)b;
        return d;
    }

    internal static unsafe void kvw(qy* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe void kvy(hs* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe void kwa(ht* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe std.rg* kwi(std.rg* b, ATL.ay* d)
    {
        *(long*)b = (long)d;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kwx(CWrkUnits* b)
    {
        return true;
    }

    internal static unsafe void kxf()
    {
        // Registers kxg to run at process exit through _atexit_m.
        _atexit_m((delegate*<void>)&kxg);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kxj(CRVSWrkUnits* b)
    {
        // Returns the shared static flag irb, so every CRVSWrkUnits instance gives the same
        // answer.
        return irb;
    }

    [SecuritySafeCritical()]
    internal static unsafe PxManagedUtils.Units.IWrkUnitSys GetUnitSysHandle(qi* b)
    {
        // Reads the unit-system slot and casts the target to IWrkUnitSys; an empty slot throws.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        return (PxManagedUtils.Units.IWrkUnitSys)handle.Target;
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe void FreeUnitSysHandle(qi* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    internal static unsafe void AssignUnitSys(msclr.qe* b, PxManagedUtils.Units.IWrkUnitSys _new_ptr)
    {
        if ((object)GetUnitSysHandle((qi*)b) != (object)_new_ptr)
        {
            // Whether the old unit system is disposed depends on its runtime class implementing
            // IDisposable; the interface type alone does not decide it.
            if ((object)GetUnitSysHandle((qi*)b) != null)
            {
                IDisposable disposable = (object)GetUnitSysHandle((qi*)b) as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            // Retargets the existing handle after the old object has been disposed.
            SetUnitSysHandle((qi*)b, _new_ptr);
        }
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe qi* SetUnitSysHandle(qi* b, PxManagedUtils.Units.IWrkUnitSys t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Target = t;
        return b;
    }

    internal static unsafe int RVGetUnitIndexFromUnitName(int AiMeasurement, sbyte* AszUnitName, int AbInput, int AbIgnoreCase)
    {
        // Looks the unit name up in GpNewUnits and passes AbIgnoreCase through; the four-argument
        // converters below always pass 1 here.
        return ohi(GpNewUnits, AiMeasurement, AszUnitName, AbInput, 6, 6, AbIgnoreCase);
    }

    internal static unsafe int RVUserToField(int iID, double lfValue, double* lfConvert, int AbInput, sbyte* AszUnit, int* AiIndex)
    {
        // The looked-up index is written to AiIndex before conversion, so the caller gets it
        // whichever branch follows.
        int uIndex = RVGetUnitIndexFromUnitName(iID, AszUnit, AbInput, 1);
        *AiIndex = uIndex;

        // A nonzero result from ogz copies the input into the output and returns 0. For example,
        // lfValue 12.5 gives *lfConvert 12.5 and 0. A zero result keeps what ogz wrote and returns
        // 1.
        if (ogz(GpNewUnits, lfValue, lfConvert, iID, uIndex, AbInput, 6) != 0)
        {
            *lfConvert = lfValue;
            return 0;
        }

        return 1;
    }

    internal static unsafe int RVFieldToUser(int iID, double lfValue, double* lfConvert, int AbInput, sbyte* AszUnit, int* AiIndex)
    {
        int uIndex = RVGetUnitIndexFromUnitName(iID, AszUnit, AbInput, 1);
        *AiIndex = uIndex;

        // Mirrors RVUserToField in the other direction, using ogy with the same pass-through rule.
        if (ogy(GpNewUnits, lfValue, lfConvert, iID, uIndex, AbInput, 6) != 0)
        {
            *lfConvert = lfValue;
            return 0;
        }

        return 1;
    }

    internal static unsafe int RVUserToField(int iID, double lfValue, double* lfConvert, int bInput)
    {
        // Passes -1 as the unit index instead of looking up a unit name, and reports no index
        // back.
        if (ogz(GpNewUnits, lfValue, lfConvert, iID, -1, bInput, 6) != 0)
        {
            *lfConvert = lfValue;
            return 0;
        }

        return 1;
    }

    internal static unsafe int RVFieldToUser(int iID, double lfValue, double* lfConvert, int bInput)
    {
        // Same pass-through rule as the overload above, using ogy with unit index -1.
        if (ogy(GpNewUnits, lfValue, lfConvert, iID, -1, bInput, 6) != 0)
        {
            *lfConvert = lfValue;
            return 0;
        }

        return 1;
    }

    internal static unsafe int ChangeValidationRange(uint uID, double lfMin, double lfMax)
    {
        // The uint id is cast to int, so ids above int.MaxValue wrap; 3000000000 reaches ohc as
        // -1294967296.
        return ohc(GpNewUnits, (int)uID, lfMin, lfMax, 6, 2);
    }

    internal static unsafe int ChangeVariableUnit(uint uID, int uIndex, int bInput)
    {
        return ohe(GpNewUnits, (int)uID, uIndex, bInput, 6, 2);
    }

    internal static unsafe int ExitNewUnits()
    {
        // The whole teardown runs only while GpNewUnits is set, so chq is released only on that
        // path.
        if (GpNewUnits != null)
        {
            CRVSMgdDataSourceUnits* ptr = chq;
            if (ptr != null)
            {
                // kxt receives chq reinterpreted as msclr.dg, the same slot type AssignPxUnits
                // works on, before the memory is deleted.
                kxt((msclr.dg*)ptr);
                delete((void*)ptr, 8UL);
            }
            tPXUnitsDefinition* ptr2 = GpNewUnits;
            if (GpNewUnits != null)
            {
                // ogs runs on the definition before its storage is deleted.
                ogs(GpNewUnits);
                delete((void*)ptr2, 904UL);
            }
            // Clearing the pointer makes a second call skip all steps.
            GpNewUnits = null;
        }
        // Returns 0 on every path.
        return 0;
    }

    internal static unsafe int GetVariableMinMax(uint uID, double* AdMin, double* AdMax)
    {
        // ohd writes the range through AdMin and AdMax; the pointers must be valid.
        return ohd(GpNewUnits, (int)uID, AdMin, AdMax, 6, 6);
    }

    internal static unsafe int GetVariableCurrentUnit(uint uID, int* uIndex, int bInput)
    {
        // Inverts ohf's result: 0 becomes 1 and any other value becomes 0, so a return of 1 here
        // corresponds to ohf returning 0.
        return (ohf(GpNewUnits, (int)uID, uIndex, bInput, 6, 2) == 0) ? 1 : 0;
    }

    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static unsafe void FreePxUnitsHandle(hy* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    /// <summary>
    /// Swap for the PxUnits held in the handle read by GetPxUnitsHandle. The old value is disposed
    /// through IDisposable before the handle is retargeted.
    /// </summary>
    internal static unsafe void AssignPxUnits(msclr.dg* b, Beldevel.BRIDEVIK.ResolveObj.PxUnits _new_ptr)
    {
        if ((object)GetPxUnitsHandle((hy*)b) != (object)_new_ptr)
        {
            if ((object)GetPxUnitsHandle((hy*)b) != null)
            {
                // PxUnits converts to IDisposable at compile time, so no as-cast is needed, unlike
                // the other Assign helpers.
                IDisposable disposable = GetPxUnitsHandle((hy*)b);
                if (disposable != null)
                    disposable.Dispose();
            }
            SetPxUnitsHandle((hy*)b, _new_ptr);
        }
    }

    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static unsafe hy* SetPxUnitsHandle(hy* b, Beldevel.BRIDEVIK.ResolveObj.PxUnits t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Target = t;
        return b;
    }

    internal static unsafe enuObjType kyv(CWrkAssemblyItem* b)
    {
        return enuObjType.AssemblyItem;
    }

    internal static unsafe enuObjID kyw(CWrkAssemblyItem* b)
    {
        return enuObjID.AssemblyItem;
    }

    internal static unsafe enuObjType kza(CWrkCustomItem* b)
    {
        return enuObjType.CustomItem;
    }

    internal static unsafe enuObjID kzb(CWrkCustomItem* b)
    {
        return enuObjID.CustomItem;
    }

    /// <summary>
    /// Fixed answer for every iterator; kzl gives the same value for form items.
    /// </summary>
    internal static unsafe int kzg(CWrkIterator* b)
    {
        return 2;
    }

    internal static unsafe enuObjType kzh(CWrkIterator* b)
    {
        return enuObjType.Iterator;
    }

    internal static unsafe enuObjID kzi(CWrkIterator* b)
    {
        return enuObjID.Iterator;
    }

    internal static unsafe int kzl(CWrkFormItem* b)
    {
        return 2;
    }

    internal static unsafe enuObjType kzm(CWrkFormItem* b)
    {
        return enuObjType.FormItem;
    }

    internal static unsafe enuObjID kzn(CWrkFormItem* b)
    {
        return enuObjID.FormItem;
    }

    internal static unsafe int kzo(CWrkFormItem* b)
    {
        return 102400;
    }

    internal static unsafe void lbl(CWrkStringStream* b)
    {
        // Forwards to nps on the stream reinterpreted as ATL.ay.
        nps((ATL.ay*)b);
    }

    internal static unsafe void lbo(CWrkDataFlow* b, CTreeCtrl* pTreeCtrl)
    {
        // A null tree control does nothing; otherwise lbp is called with null as its third
        // argument.
        if (pTreeCtrl != null)
            lbp(b, pTreeCtrl, null);
    }

    internal static unsafe int lcd(CWrkDataFlow* b, ATL.ay* sFile, oi* storage, ATL.ay* sErr)
    {
        // The data-flow pointer b is not used; file, storage and error text go straight to lpr.
        return lpr(sFile, storage, sErr);
    }

    internal static unsafe void lcf(CWrkDependencyStorage* b)
    {
        jcp((std.go*)b);
    }

    internal static unsafe void lcr(CWrkLoggingDataSources* b, ATL.ay* sLabel)
    {
        // Looks the label up after npx converts it; when ljk returns null nothing else happens,
        // and a match goes to ljl with true.
        CWrkLoggingData* ptr = ljk((ft*)b, npx((ATL.gx*)sLabel), null);
        if (ptr != null)
            ljl((ft*)b, ptr, true);
    }

    internal static unsafe int lec(CWrkStartPoint* b, CWrkDataFlow* pContaining, CWrkDataFlow* pTopLevel, CWrkCtrl* pParent)
    {
        // Returns 0 with no work; lhz and lia below do the same for sub-flowsheets.
        return 0;
    }

    internal static unsafe int lhz(CWrkSubFlowsheet* b, ATL.ay* sVar, ATL.ay* psReplacement, CStringArray* clDescriptions)
    {
        return 0;
    }

    internal static unsafe int lia(CWrkSubFlowsheet* b, ATL.ay* sFind, [MarshalAs(UnmanagedType.U1)] bool bCaseInsensitiveFind, ATL.ay* psReplacement, CStringArray* clDescriptions)
    {
        return 0;
    }

    internal static unsafe std.rp* lix(std.rq* b, std.rp* d)
    {
        *(long*)d = *(long*)b;
        return d;
    }

    internal static unsafe void liy(std.rq* b)
    {
        lmk(b);
    }

    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static unsafe void ljh(sc* b)
    {
        // Frees the sc slot and zeroes it, as the named Free helpers do.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    internal static unsafe std.av* jcs(std.go* b, std.av* d)
    {
        *(long*)d = *(long*)b;
        return d;
    }

    internal static unsafe void lla(se* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe void llc(sf* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe void llf(rr* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe void llh(hg* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe void llo(hn* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe void llr(ge* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe void llu(hp* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe void llw(sh* b)
    {
        nry((CPtrArray*)b);
    }

    internal static unsafe void llz(hu* b)
    {
        nry((CPtrArray*)b);
    }

    [SecuritySafeCritical()]
    internal static unsafe FormDesigner.UserTemplate GetUserTemplateHandle(si* b)
    {
        // Reads the user-template slot; an empty slot throws and a null target returns null.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        return (FormDesigner.UserTemplate)handle.Target;
    }

    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static unsafe void FreeUserTemplateHandle(si* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    [SecuritySafeCritical()]
    internal static unsafe global::Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes.WrkWorkflowEntity GetWorkflowEntityHandle(sj* b)
    {
        // Reads the workflow-entity slot and casts its target.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        return (global::Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes.WrkWorkflowEntity)handle.Target;
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe void FreeWorkflowEntityHandle(sj* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    [SecuritySafeCritical()]
    internal static unsafe CWrkCustomItemDelegates GetCustomItemDelegatesHandle(sk* b)
    {
        // Reads the custom-item-delegates slot and casts its target.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        return (CWrkCustomItemDelegates)handle.Target;
    }

    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal static unsafe void FreeCustomItemDelegatesHandle(sk* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
        handle.Free();
        *(long*)b = 0L;
    }

    internal static unsafe void lnk(ATL.ay* _First, ATL.ay* _Mid, ATL.ay* _Last, std.cb* _Pred)
    {
        // The three checks follow the median-of-three pattern. First and Mid are compared, then
        // Mid and Last. Only if that second pair was exchanged are First and Mid compared again,
        // because the element moved into Mid may now come before First.
        if (ntz(_Mid, npx((ATL.gx*)_First)) < 0)
        {
            lnb(_Mid, _First);
        }
        if (ntz(_Last, npx((ATL.gx*)_Mid)) < 0)
        {
            lnb(_Last, _Mid);
            if (ntz(_Mid, npx((ATL.gx*)_First)) < 0)
            {
                lnb(_Mid, _First);
            }
        }
    }

    internal static unsafe void lnn(CWrkStringArray* b, ATL.ay* s, [MarshalAs(UnmanagedType.U1)] bool checkCase)
    {
        // Appends s through jyp only when the lookup returns a negative index, so duplicates are
        // not added. checkCase chooses between the kxy and lno lookups.
        if (checkCase)
        {
            if (kxy(b, s) < 0)
            {
                jyp((std.go*)b, s);
            }
        }
        else if (lno(b, s) < 0)
        {
            jyp((std.go*)b, s);
        }
    }

    internal static unsafe wrkVarGroup lnu(CWrkStaticVariable* b)
    {
        // Fixed answers for static variables: the Static group here and true from lnx.
        return wrkVarGroup.Static;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lnx(CWrkStaticVariable* b)
    {
        return true;
    }

    internal static unsafe wrkVarType lob(CWrkStaticObjectVariable* b)
    {
        return wrkVarType.Object;
    }

    internal static unsafe wrkVarType loi(CWrkDoubleVariable* b)
    {
        return wrkVarType.Double;
    }

    internal static unsafe void lok(CWrkDoubleVariable* b)
    {
        // Forwards to the double-specific routine lrf; lon and loq below forward int and string
        // variables to lqu and lqj the same way.
        lrf((sr*)b);
    }

    internal static unsafe wrkVarType lol(CWrkIntVariable* b)
    {
        return wrkVarType.Int;
    }

    internal static unsafe void lon(CWrkIntVariable* b)
    {
        lqu((sq*)b);
    }

    internal static unsafe wrkVarType loo(CWrkStringVariable* b)
    {
        return wrkVarType.String;
    }

    internal static unsafe void loq(CWrkStringVariable* b)
    {
        lqj((sp*)b);
    }
}
