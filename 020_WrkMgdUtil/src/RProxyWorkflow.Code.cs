/*
 * Connects native window, dialog and workflow objects to the managed objects they wrap, through
 * static helpers that native code calls with pointers to its own structures. Many native handle
 * structs store the 64-bit value of a GCHandle, and each managed type has a family of helpers over
 * that slot: Alloc creates a handle with no target, Set swaps its target in place, Get reads the
 * target back with a cast, and Free releases the handle and zeroes the slot, so calls must follow
 * that order. Assign helpers put a new object into an existing handle, disposing the previous
 * object first when it is a different object and is IDisposable. Reflection helpers classify types
 * and collect properties, indexer element types and Execute methods. The rest are thin entry
 * points for controls, dialogs, calls and variables that return fixed values or forward to other
 * functions, many of them over MFC arrays, message maps and runtime classes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using PxManagedUtils;

internal partial class Module1{
	// Functions used by managed code to get the C++ Object

	[System.Security.SecuritySafeCritical]
	unsafe internal static object[] GetHandleObjectArray(GCHandle_params * aHandle)
	{
		// Reads the 64-bit value at the native slot, turns it back into the GCHandle it came from
		// and returns the target as an object array. A zero slot throws when converted to a
		// GCHandle, a target of another type throws on the cast, and a null target comes back as
		// null.
		IntPtr iPtr = new IntPtr(*(long*)aHandle);
		GCHandle gch = (GCHandle)iPtr;
		return (object[])gch.Target;
	}



	// Pointer Functions :-

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough()]
	unsafe internal static void FreeHandleObjectArray(GCHandle_params * aHandle)
	{
		// Releases the handle and then writes zero into the slot, so the slot no longer holds the
		// value of a released handle. A later Get or Free on that slot throws on the zero value.
		IntPtr iPtr = new IntPtr(*(long*)aHandle);
		GCHandle gch = (GCHandle)iPtr;
		gch.Free();
		*(long*)aHandle = 0;
	}


	/// <summary>
	/// Passes the dimension group to Set_Target_oWrkCidIteratorDocDataDimGroup. The keyword and
	/// parameter-list versions below do the same for their own iterator types.
	/// </summary>
	unsafe internal static void SetDocDataDimGroup(CWrkCidIteratorDocData * pIteratorDocData, int dim)
	{
		Set_Target_oWrkCidIteratorDocDataDimGroup(pIteratorDocData,dim);
	}
	/// <summary>
	/// Returns the value -1 cast to wrkVarType, as do the keyword and parameter-list variants.
	/// </summary>
	unsafe internal static wrkVarType GetDocDataVarType(CWrkCidIteratorDocData * pIteratorDocData)
	{
		return (wrkVarType)(-1);
	}
	unsafe internal static void SetKeywordDimGroup(CWrkCidIteratorKeyword * pIteratorKeyword, int dim)
	{
		Set_Target_oWrkCidIteratorKeywordDimGroup(pIteratorKeyword,dim);
	}
	unsafe internal static wrkVarType GetKeywordVarType(CWrkCidIteratorKeyword * pIteratorKeyword)
	{
		return (wrkVarType)(-1);
	}
	unsafe internal static void SetParameterListDimGroup(CWrkCidIteratorParameterList * pIteratorParameterList, int dim)
	{
		Set_Target_oWrkCidIteratorParameterListDimGroup(pIteratorParameterList,dim);
	}
	unsafe internal static wrkVarType GetParameterListVarType(CWrkCidIteratorParameterList * pIteratorParameterList)
	{
		return (wrkVarType)(-1);
	}




	/// <summary>
	/// Returns the first element whose runtime type equals t exactly, so an attribute of a subclass
	/// of t does not match. A null array, a null t or no match gives null.
	/// </summary>
	internal static object FindAttributeOfType(object[] attributes, Type t)
	{
		if (attributes != null && t != null)
		{
			int iLoop = 0;
			while (iLoop < attributes.Length)
			{
				if (attributes[iLoop].GetType() == t)
					return attributes[iLoop];
				iLoop++;
			}
			return null;
		}
		else
			return null;
	}

	/// <summary>
	/// Reflects the properties of the specified type, including those declared on base classes while the type is marked with WrkReflectBaseClass
	/// </summary>
	/// <param name="t"></param>
	/// <param name="propList"></param>
	internal static void CollectReflectedProperties(Type t,System.Collections.Generic.List<System.Reflection.PropertyInfo> propList)
	{
		// A null list leaves nothing to do. Otherwise the list is always cleared first, so a null
		// type yields an empty list rather than keeping stale entries.
		if (propList != null)
		{
			propList.Clear();
            if (t != null)
            {
                // Start with just the declared properties
                Dictionary<string, System.Reflection.PropertyInfo> dictPropList=new Dictionary<string,PropertyInfo>();
                // DeclaredOnly limits this to the public instance properties of t itself. Keying
                // them by name lets the base-class pass below tell which names are already taken.
                System.Reflection.PropertyInfo[] properties=t.GetProperties(System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.DeclaredOnly);
                for (int iLoop=0;iLoop<properties.Length;iLoop++)
                {
                    System.Reflection.PropertyInfo info=properties[iLoop];
                    dictPropList[info.Name]=info;
                }

                // Walk up the base classes (iteratively) while they are marked with WrkReflectBaseClass,
                //   keeping the first property found for each name.
                Type tRootParent=t;
                // The walk up the hierarchy starts only if t carries exactly one
                // WrkReflectBaseClass attribute, looked up with inherit set to false. An unmarked
                // t gets only its own declared properties.
                if (t.GetCustomAttributes(typeof(WrkReflectBaseClass),false).Length == 1)
                {
                    do
                    {
                        // Each pass moves up one level and takes that base's properties before the
                        // loop checks whether that base is itself marked, so the first unmarked
                        // base is still included. For C marked, its base B marked and B's base A
                        // unmarked, properties come from C, B and A, and the walk stops before A's
                        // base. A null base type, reached above object, ends the walk at once.
                        tRootParent=tRootParent.BaseType;
                        if (null == tRootParent)
                            break;
                        properties=tRootParent.GetProperties(System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.DeclaredOnly);
                        for (int iLoop=0;iLoop<properties.Length;iLoop++)
                        {
                            System.Reflection.PropertyInfo info=properties[iLoop];
                            // A name already present from a more derived type wins, so a property
                            // redeclared lower in the hierarchy hides the base declaration of the
                            // same name.
                            if (!dictPropList.ContainsKey(info.Name))
                                dictPropList[info.Name]=info;
                        }
                    } while (tRootParent.GetCustomAttributes(typeof(WrkReflectBaseClass),false).Length == 1);
                }
                // Properties are appended in the dictionary's enumeration order, which Dictionary
                // does not define, so callers should not rely on declaration order.
                propList.AddRange(dictPropList.Values);
            }
		}
	}

    /// <summary>
    /// Sets the out type to null first and changes it only when an Item indexer is found, so every
    /// false result and the fallback path leave it null. A null property gives false.
    /// </summary>
    internal static bool GetIndexedItemType(System.Reflection.PropertyInfo rootInfo,bool bIsSimpleType, out System.Type pItemElementType)
    {
        pItemElementType = null;
        if (rootInfo == null)
            return false;
        if (bIsSimpleType == false)
        {
            // For a non-simple property, looks on the property's own type for an Item indexer
            // taking an int, then for one taking a string, and the first found supplies the
            // element type. For example, a property of type List<string> has Item(int) returning
            // string, so the out type becomes string and the result is true.
            System.Reflection.PropertyInfo pItemInfo = rootInfo.PropertyType.GetProperty("Item", new Type[] { typeof(int) });
            if (pItemInfo != null)
            {
                pItemElementType = pItemInfo.PropertyType;
                return true;
            }
            pItemInfo = rootInfo.PropertyType.GetProperty("Item", new Type[] { typeof(string) });
            if (pItemInfo != null)
            {
                pItemElementType = pItemInfo.PropertyType;
                return true;
            }
        }
        // With no such indexer, or when bIsSimpleType is true, the answer is whether the property
        // itself takes index parameters, and the out type stays null.
        return rootInfo.GetIndexParameters().Length > 0;
    }




    /// <summary>
    /// Returns false for a null type, for a type whose direct base has the full name tested below,
    /// and whenever reflection throws. Otherwise it returns true if any public method, static or
    /// instance, declared or inherited, is named Execute.
    /// </summary>
    internal static bool HasExecuteMethod(Type t)
    {
        if (t == null)
            return false;
        else
        {
            try
            {
                if (t.BaseType != null)
                {
                    // Only the immediate base is compared by its full name, so a type that derives
                    // from that base through an intermediate class is not excluded here.
                    if (t.BaseType.FullName == "Beldevel.BRIDEVIK.ResolveObj.RslvDataObj")
                        return false;
                }
                MethodInfo[] methodInfoList = t.GetMethods();
                for (int iLoop = 0; iLoop < methodInfoList.Length; iLoop++)
                {
                    // string.Compare with two arguments is case-sensitive, so a method named
                    // execute in lower case does not count.
                    if (0 == string.Compare(methodInfoList[iLoop].Name, "Execute"))
                        return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
	/// <summary>
	/// Returns true for null, primitive types, enums, string and object, and false for every other
	/// type, for example a class, or a struct such as DateTime or decimal that is not primitive.
	/// </summary>
	internal static bool IsComplexType(Type t)
	{
		if (t == null || t.IsPrimitive == true || t.IsEnum == true || t == typeof(string) || t == typeof(object))
			return true;
		else
			return false;
	}
	/// <summary>
	/// True only for an array whose element type passes IsComplexType. int[] and string[] give
	/// true, while string[][] gives false because its element type string[] is an array and not one
	/// of the listed types. Null and non-array types give false.
	/// </summary>
	internal static bool IsComplexArrayType(Type t)
	{
		if (t != null && t.IsArray == true)
		{
			if (IsComplexType(t.GetElementType()) == true)
				return true;
			else
				return false;
		}
		else
			return false;
	}


    /// <summary>
    /// Keeps only the low 16 bits of the id, so 0x10065 becomes 0x0065 (101). That number is used
    /// as an integer resource name both to find the module holding the bitmap resource and to load
    /// the bitmap from that module.
    /// </summary>
    unsafe internal static int LoadBitmapResource(CBitmap* pBitmap, uint nIDResource)
    {
        long resourceId = (ushort)nIDResource;
        // The loaded bitmap handle is attached to the CBitmap seen as its CGdiObject base, and the
        // attach result is returned. Win32 LoadBitmap returns null when loading fails, and that
        // null is still passed to the attach call.
        return CGdiObject_Attach((CGdiObject*)pBitmap, (void*)LoadBitmapW(AfxFindResourceHandle(resourceId, 2L/*RT_BITMAP*/), resourceId));
    }

    /// <summary>
    /// Message-map getters like this one ignore the object pointer and return the class-level map
    /// from the matching GetThisMessageMap function.
    /// </summary>
    unsafe internal static AFX_MSGMAP* GetToolBarMessageMap(CWrkToolBar* self)
	{
		return GetToolBarThisMessageMap();
	}
    /// <summary>
    /// Resets the shared static flag gbd, which other code in this class can read.
    /// </summary>
    internal static void ClearGbdFlag()
    {
		gbd=false;
	}

    unsafe internal static AFX_MSGMAP* GetCtrlMessageMap(CWrkCtrl* self)
    {
        return GetCtrlThisMessageMap();
    }

    unsafe internal static void DisposeCtrlState(CWrkCtrl* self)
    {
        // Each of these control entry points forwards the same control pointer to one other
        // function and adds no logic of its own.
        GraphUpdateData(self);
    }
    unsafe internal static void ResetCtrlState(CWrkCtrl* self)
    {
        Graph_DblClkFlowWorkflow(self);
    }
    unsafe internal static void ClearCtrlState(CWrkCtrl* self)
    {
        OnRButtonDown(self);
    }
    unsafe internal static void ClearCtrlSelection(CWrkCtrl* self, ulong uID)
    {
        // Passes -1 cast to enuPaletteSelect together with true to OnObjectSelected for this
        // control.
        OnObjectSelected(self,(enuPaletteSelect)(-1),true);
    }
    unsafe internal static void RefreshCtrlRect(CWrkCtrl* self)
    {
        // A null bounding box leaves the scroll settings as they were. Otherwise the device scroll
        // size is set from the box that covers all shapes.
        CWrkRect *IslandBoundingBoxPTR = GetAllShapesBoundingBox(self);

        if (IslandBoundingBoxPTR!= null)
        {
            //Create the new size
            SetDeviceScroll(self,IslandBoundingBoxPTR);
        }
    }
    unsafe internal static void UpdateCtrl(CWrkCtrl* self)
    {
        ResetScrollRangeFromRect(self);
    }
    unsafe internal static void OnCtrlResize(CWrkCtrl* self, uint nType, int cx, int cy)
    {
    }
    unsafe internal static void OnCtrlIdle(CWrkCtrl* self)
    {
    }

    /// <summary>
    /// MFC CPtrArray::RemoveAll empties the pointer array without deleting the objects the pointers
    /// refer to, so those objects stay owned by whoever allocated them. The other Clear methods
    /// that cast their vectors to CPtrArray behave the same way.
    /// </summary>
    unsafe internal static void ClearOperationSelects(VectorOfCWrkOperationSelects* pVector)
    {
        CPtrArray__RemoveAll((CPtrArray*)pVector);
    }
    unsafe internal static void ClearIslands(VectorOfIslands* pVector)
    {
        CPtrArray__RemoveAll((CPtrArray*)pVector);
    }
    unsafe internal static void ClearModItems(VectorOfModItems* pVector)
    {
        CPtrArray__RemoveAll((CPtrArray*)pVector);
    }

    /// <summary>
    /// Converts the DLL name and tries LoadCodeFileInternal first. Only when that returns null does
    /// it fall back to bool__LoadCodeFile with the original arguments and return that result. A
    /// non-null first result makes the method return 0.
    /// </summary>
    unsafe internal static int TryLoadDefaultAssembly(CWrkclDefaultAssembly* self, ATL.NativeCString* sDLL, bool loadGraphics, ATL.NativeCString* sErr)
    {
        if (LoadCodeFileInternal((CWrkclAssemblyBase*)self,CString__ConvertFrom((ATL.CSimpleString*)sDLL),0L) == null)
            return bool__LoadCodeFile(self, sDLL,loadGraphics,sErr);
        else
            return 0;
    }

    /// <summary>
    /// Each call kind reports a fixed enuCallType: this base and the assembly call give wrkCallDLL,
    /// the object-method call gives wrkCallObjectMethod, and the workflow call gives
    /// wrkCallWorkflow.
    /// </summary>
    unsafe internal static enuCallType GetCallType(CWrkCallBase* self)
    {
        return enuCallType.wrkCallDLL;
    }

    /// <summary>
    /// This entry point and the CWrkCallBase ones after it return fixed results (0 or null) or
    /// return at once, and they leave their arguments unchanged.
    /// </summary>
    unsafe internal static int GetCallFiles(CWrkCallBase* self, CWrkStringArray* clFiles)
    {
        return 0;
    }

    unsafe internal static int GetCallSearchPath(CWrkCallBase* self, CWrkStringArray* clSearchPath)
    {
        return 0;
    }

    unsafe internal static void InitializeCall(CWrkCallBase* self, enuInitialisationCall enuInitCall, CWrkDataFlow* pTopLevel)
    {
    }

    unsafe internal static int ValidateCallLabel(CWrkCallBase* self, CWrkDataFlow* pTopLevel, CWrkDataFlow* pCurrent, ATL.NativeCString* sLabel, ATL.NativeCString* sErr)
    {
        return 0;
    }

    unsafe internal static int CollectCallErrors(CWrkCallBase* self, CWrkDataFlow* pTopLevel, CWrkDataFlow* pCurrent, ATL.NativeCString* sLabel, CStringArray* clErrors)
    {
        return 0;
    }

    unsafe internal static int SerializeCall(CWrkCallBase* self, CWrkStream* p, bool bRead, CWrkTypeMap* pTypeMapping, int iVer)
    {
        return 0;
    }

    unsafe internal static void SetCallAssembly(CWrkCallBase* self, CWrkclDefaultAssembly* pAssembly)
    {
    }

    unsafe internal static CWrkStringArray* GetCallParameters(CWrkCallBase* self)
    {
        return null;
    }

    unsafe internal static int ChangeCallTarget(CWrkCallBase* self, ATL.NativeCString* newAssemblyName, ATL.NativeCString* newTypeName, ATL.NativeCString* newMethodName, CStringArray* newParameterTypes, CStringArray* clParams, ATL.NativeCString* sNewReturnVar)
    {
        return 0;
    }
    unsafe internal static enuCallType GetObjMethodCallType(CWrkObjMethodCall* self)
    {
        return enuCallType.wrkCallObjectMethod;
    }
    unsafe internal static enuCallType GetAssemblyCallType(CWrkAssemblyCall* self)
    {
        return enuCallType.wrkCallDLL;
    }
    unsafe internal static enuCallType GetWorkflowCallType(CWrkWorkflowCall* self)
    {
        return enuCallType.wrkCallWorkflow;
    }
    unsafe internal static void InitializeObjMethodCall(CWrkObjMethodCall* self, enuInitialisationCall enuInitCall, CWrkDataFlow* pTopLevel)
    {
    }
    unsafe internal static void InitializeWorkflowCall(CWrkWorkflowCall* self, enuInitialisationCall enuInitCall, CWrkDataFlow* pTopLevel)
    {
    }

    /// <summary>
    /// The first eight bytes of the native struct hold a GCHandle value, which this reads back and
    /// casts to IWrkWorkflow. The slot must have gone through AllocWorkflowHandle, and it must not
    /// have been freed, or the conversion throws.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    unsafe internal static IWrkWorkflow GetWorkflowHandle(WrkWorkflow_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (IWrkWorkflow)gch.Target;
    }

    /// <summary>
    /// Reads the same slot and returns the same target reference as GetWorkflowHandle, so no new
    /// object is created.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    unsafe internal static IWrkWorkflow GetWorkflowHandleCopy(WrkWorkflow_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (IWrkWorkflow)gch.Target;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static WrkWorkflow_GCHandle* SetWorkflowHandle(WrkWorkflow_GCHandle* ptrMain, IWrkWorkflow newHandle)
    {
        // Changes the target of the existing handle in place, so the value stored in the slot
        // stays the same and every reader of that slot sees the new object. The same struct
        // pointer is returned.
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = newHandle;
        return ptrMain;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static void FreeWorkflowHandle(WrkWorkflow_GCHandle* ptrMain)
    {
        // Releases the workflow handle and zeroes the slot. After this, a Get, Set or Free on the
        // slot throws until Alloc stores a new handle.
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Free();
        *(long*)ptrMain = 0;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical]
    unsafe internal static WrkWorkflow_GCHandle* AllocWorkflowHandle(WrkWorkflow_GCHandle* ptrMain)
    {
        // GCHandle.Alloc(null) creates a Normal handle with no target, and its value overwrites
        // whatever the slot held without freeing it, so free a previously allocated slot before
        // allocating into it again.
        IntPtr iPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)ptrMain = iPtr.ToInt64();
        return ptrMain;
    }

    /// <summary>
    /// Uses the same slot layout and call order as the workflow family, but the target is cast to
    /// Assemblies, and a target of another type makes the cast throw.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    unsafe internal static Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies GetAssembliesHandle(AssemblyList_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies)gch.Target;
    }

    [System.Security.SecuritySafeCritical]
    unsafe internal static Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies GetAssembliesHandleCopy(AssemblyList_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies)gch.Target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough()]
    unsafe internal static AssemblyList_GCHandle* SetAssembliesHandle(AssemblyList_GCHandle* ptrMain, Beldevel.BRIDEVIK.PxSimpleScripting.Assemblies newHandle)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = newHandle;
        return ptrMain;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static void FreeAssembliesHandle(AssemblyList_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Free();
        *(long*)ptrMain = 0;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical]
    unsafe internal static AssemblyList_GCHandle* AllocAssembliesHandle(AssemblyList_GCHandle* ptrMain)
    {
        IntPtr iPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)ptrMain = iPtr.ToInt64();
        return ptrMain;
    }

    /// <summary>
    /// Same slot pattern, with the target typed as CodeDefinition. Set keeps the handle and swaps
    /// only its target.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    unsafe internal static Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition GetCodeDefinitionHandle(CodeDefinition_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition)gch.Target;
    }

    [System.Security.SecuritySafeCritical]
    unsafe internal static Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition GetCodeDefinitionHandleCopy(CodeDefinition_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition)gch.Target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough()]
    unsafe internal static CodeDefinition_GCHandle* SetCodeDefinitionHandle(CodeDefinition_GCHandle* ptrMain, Beldevel.BRIDEVIK.PxSimpleScripting.CodeDefinition newHandle)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = newHandle;
        return ptrMain;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static void FreeCodeDefinitionHandle(CodeDefinition_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Free();
        *(long*)ptrMain = 0;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical]
    unsafe internal static CodeDefinition_GCHandle* AllocCodeDefinitionHandle(CodeDefinition_GCHandle* ptrMain)
    {
        IntPtr iPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)ptrMain = iPtr.ToInt64();
        return ptrMain;
    }

    /// <summary>
    /// Same slot pattern for CWrkAssemblyVar. The Copy variant returns the identical reference.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    unsafe internal static WrkAssembly.CWrkAssemblyVar GetAssemblyVarHandle(VarTypeAssembly_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (WrkAssembly.CWrkAssemblyVar)gch.Target;
    }

    [System.Security.SecuritySafeCritical]
    unsafe internal static WrkAssembly.CWrkAssemblyVar GetAssemblyVarHandleCopy(VarTypeAssembly_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (WrkAssembly.CWrkAssemblyVar)gch.Target;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static VarTypeAssembly_GCHandle* SetAssemblyVarHandle(VarTypeAssembly_GCHandle* ptrMain, WrkAssembly.CWrkAssemblyVar newHandle)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = newHandle;
        return ptrMain;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static void FreeAssemblyVarHandle(VarTypeAssembly_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Free();
        *(long*)ptrMain = 0;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical]
    unsafe internal static VarTypeAssembly_GCHandle* AllocAssemblyVarHandle(VarTypeAssembly_GCHandle* ptrMain)
    {
        IntPtr iPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)ptrMain = iPtr.ToInt64();
        return ptrMain;
    }

    /// <summary>
    /// Same slot pattern for WrkData, stored behind the custom variable-type handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    unsafe internal static PxManagedUtils.WrkData GetWrkDataHandle(VarTypeCustom_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (PxManagedUtils.WrkData)gch.Target;
    }

    [System.Security.SecuritySafeCritical]
    unsafe internal static PxManagedUtils.WrkData GetWrkDataHandleCopy(VarTypeCustom_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (PxManagedUtils.WrkData)gch.Target;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static VarTypeCustom_GCHandle* SetWrkDataHandle(VarTypeCustom_GCHandle* ptrMain, PxManagedUtils.WrkData newHandle)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = newHandle;
        return ptrMain;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static void FreeWrkDataHandle(VarTypeCustom_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Free();
        *(long*)ptrMain = 0;
    }

    /// <summary>
    /// Same slot pattern for an array of System.Type. The array is returned by reference, so
    /// changes to its elements are seen through the handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    unsafe internal static System.Type[] GetTypeArrayHandle(SupportedDataTypesArray_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (System.Type[])gch.Target;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static SupportedDataTypesArray_GCHandle* SetTypeArrayHandle(SupportedDataTypesArray_GCHandle* ptrMain, System.Type[] newHandle)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = newHandle;
        return ptrMain;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static void FreeTypeArrayHandle(SupportedDataTypesArray_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Free();
        *(long*)ptrMain = 0;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical]
    unsafe internal static SupportedDataTypesArray_GCHandle* AllocTypeArrayHandle(SupportedDataTypesArray_GCHandle* ptrMain)
    {
        IntPtr iPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)ptrMain = iPtr.ToInt64();
        return ptrMain;
    }

    /// <summary>
    /// Same slot pattern for a reflected MethodInfo.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    unsafe internal static System.Reflection.MethodInfo GetMethodInfoHandle(MethodInfo_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (System.Reflection.MethodInfo)gch.Target;
    }

    [System.Security.SecuritySafeCritical]
    unsafe internal static System.Reflection.MethodInfo GetMethodInfoHandleCopy(MethodInfo_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (System.Reflection.MethodInfo)gch.Target;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static MethodInfo_GCHandle* SetMethodInfoHandle(MethodInfo_GCHandle* ptrMain, System.Reflection.MethodInfo newHandle)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = newHandle;
        return ptrMain;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static void FreeMethodInfoHandle(MethodInfo_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Free();
        *(long*)ptrMain = 0;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical]
    unsafe internal static MethodInfo_GCHandle* AllocMethodInfoHandle(MethodInfo_GCHandle* ptrMain)
    {
        IntPtr iPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)ptrMain = iPtr.ToInt64();
        return ptrMain;
    }

    /// <summary>
    /// Reads the workflow list from its slot with the same conversion and cast as the other Get
    /// helpers.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    unsafe internal static WrkWorkflowList GetWorkflowListHandle(WrkWorkflowList_GCHandle* ptrMain)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        return (WrkWorkflowList)gch.Target;
    }

    unsafe internal static void ClearReportItemArrays(VectorOfCWrkReportItemArrayPTR* pVector)
    {
        CPtrArray__RemoveAll((CPtrArray*)pVector);
    }
    unsafe internal static void ClearWorkflowItems(VectorOfWorkflowItems* pVector)
    {
        CPtrArray__RemoveAll((CPtrArray*)pVector);
    }

    /// <summary>
    /// Reads the same slot layout as GetHandleObjectArray and returns the object array held there.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    unsafe internal static object[] GetObjectArrayHandle(GCHandle_params* aHandle)
    {
        IntPtr iPtr = new IntPtr(*(long*)aHandle);
        GCHandle gch = (GCHandle)iPtr;
        return (object[])gch.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough()]
    unsafe internal static GCHandle_params* SetObjectArrayHandle(GCHandle_params* aHandle, object[] aNKData)
    {
        // Swaps the array held by the existing handle in place and returns the same struct
        // pointer.
        IntPtr iPtr = new IntPtr(*(long*)aHandle);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = aNKData;
        return aHandle;
    }
    unsafe internal static wrkVarType GetManagedEnumVarType(CWrkManagedEnumVariable* pActiveNodeDef)
    {
        return (wrkVarType)(-1);
    }
    /// <summary>
    /// Must always return True as we always are in a node
    /// </summary>
    /// <param name="pActiveNodeDef"></param>
    /// <returns></returns>
    unsafe internal static bool IsManagedEnumVarA(CWrkManagedEnumVariable* pActiveNodeDef)
    {
        // Both managed-enum queries return true whatever the pointer, and the serializer below
        // returns 0 without using the stream.
        return true;
    }

    unsafe internal static bool IsManagedEnumVarB(CWrkManagedEnumVariable* self)
    {
        return true;
    }
    unsafe internal static int SerializeManagedEnumVar(CWrkManagedEnumVariable* pActiveNodeDef, CWrkStream* p, bool bRead, int iVer)
    {
        return 0;
    }

    /// <summary>
    /// Runtime-class getters like this one return the class-level CRuntimeClass from the matching
    /// GetThisClass function.
    /// </summary>
    unsafe internal static CRuntimeClass* GetManagedEnumRuntimeClass()
    {
        return GetThisClass();
    }

    unsafe internal static AFX_MSGMAP* GetOperationListMessageMap(CWrkOperationListDlg* self)
    {
        return GetOperationListThisMessageMap();
    }
    unsafe internal static int EnableWindowCallback(HWND__ * hWnd,long lParam)
    {
        // A nonzero second argument to Win32 EnableWindow enables the window, and the callback
        // then returns 1.
        EnableWindow(hWnd,1);
        return 1; //visible
    }

    unsafe internal static long HandleOperationListCommand(CWrkOperationListDlg* pthis,ulong wParam, long lParam)
    {
        // With 0 for the disable-if-no-handler flag, MFC UpdateDialogControls updates the dialog's
        // controls through command-UI handlers routed to the dialog itself, but leaves controls
        // without a handler enabled. The method then returns 0.
        CWnd_UpdateDialogControls((CWnd*)pthis, (CCmdTarget*)pthis, 0);
        return 0;
    }

    unsafe internal static void UpdateOperationList(CWrkOperationListDlg* self)
    {
        OnOperationlistdlgCopy(self);
    }
    unsafe internal static void RefreshOperationListIfChanged(CWrkOperationListDlg* thisX)
    {
        // Closes the dialog only when OnOperationlistdlgCopy returns 0, and any other result
        // leaves it open.
        if (OnOperationlistdlgCopy(thisX) == 0)
        {
            OnOperationlistdlgClose(thisX);
        }
    }

    unsafe internal static int FindAndReplaceInItem(CWrkCustomItem* self, ATL.NativeCString* sFind, bool bCaseInsensitiveFind, ATL.NativeCString* psReplacement, CStringArray* clDescriptions)
    {
        return 0;
    }

	/// <summary>
	/// Attaches a managed Entity to a class wrapper
	/// </summary>

	unsafe internal static void AssignWorkflowEntity(msclr.WrkWorkflowEntity_MSclrHandle* pHandle, Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes.WrkWorkflowEntity pEntity)
	{
		//Delete any existing attached entity, and set it to the new entity.
		if((object)Get_Target_oWrkWorkflowEntity((WrkWorkflowEntity_GCHandle*)pHandle)!=(object)pEntity)
		{
			// Nothing is disposed when the same entity is assigned again, because the outer test
			// compares references through object casts and skips the swap. A different previous
			// target is disposed only if it implements IDisposable. Passing null disposes the old
			// target and leaves the handle empty.
			if((object)Get_Target_oWrkWorkflowEntity((WrkWorkflowEntity_GCHandle*)pHandle)!=null)
			{
                IDisposable disposable = (object)Get_Target_oWrkWorkflowEntity((WrkWorkflowEntity_GCHandle*)pHandle) as IDisposable;
                if (disposable != null) disposable.Dispose();

            }
            // The new entity goes into the existing GCHandle only after the old one has been
            // disposed.
            SetWorkflowEntityHandle((WrkWorkflowEntity_GCHandle*)pHandle,pEntity);
		}
	}

	/// <summary>
	/// Attaches a managed Delegate to a class wrapper
	/// </summary>

	unsafe internal static void AssignCustomItemDelegates(msclr.CustomItemDelegate_MSclrHandle* pHandle, CWrkCustomItemDelegates pDelegate)
	{
        //Delete any existing attached entity, and set it to the new entity.
        if ((object)Get_Target_cCustomItemDelegatesGroup((CustomItemDelegate_GCHandle*)pHandle)!=(object)pDelegate)
        {
            // Follows the same rule as AssignWorkflowEntity: assigning the current delegates again
            // does nothing, and a different previous target is disposed if it is IDisposable
            // before the new one is stored.
            if (Get_Target_cCustomItemDelegatesGroup((CustomItemDelegate_GCHandle*)pHandle)!=null)
            {
                IDisposable disposable = (object)Get_Target_cCustomItemDelegatesGroup((CustomItemDelegate_GCHandle*)pHandle) as IDisposable;
                if (disposable != null) disposable.Dispose();

            }
            SetCustomItemDelegatesHandle((CustomItemDelegate_GCHandle*)pHandle,pDelegate);
        }
	}

    /// <summary>
    /// Swaps the entity held by the existing handle in place and returns the same struct pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static WrkWorkflowEntity_GCHandle* SetWorkflowEntityHandle(WrkWorkflowEntity_GCHandle* ptrMain, Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes.WrkWorkflowEntity newHandle)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = newHandle;
        return ptrMain;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static CustomItemDelegate_GCHandle* SetCustomItemDelegatesHandle(CustomItemDelegate_GCHandle* ptrMain, CWrkCustomItemDelegates newHandle)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = newHandle;
        return ptrMain;
    }

    unsafe internal static wrkVarGroup GetIteratorVarGroup(CWrkIteratorVar* self)
    {
        // Iterator variables report fixed answers: the wrkvarIterator group, type wrkString, false
        // from both FalseA and FalseB, and true from IsIteratorVarTrue.
        return wrkVarGroup.wrkvarIterator;
    }
    unsafe internal static bool IsIteratorVarFalseA(CWrkIteratorVar* self)
    {
        return false;
    }
    unsafe internal static bool IsIteratorVarTrue(CWrkIteratorVar* self)
    {
        return true;
    }
    unsafe internal static bool IsIteratorVarFalseB(CWrkIteratorVar* self)
    {
        return false; //Iterators do not have a parent
    }
    unsafe internal static wrkVarType GetIteratorVarType(CWrkIteratorVar* self)
    {
        return wrkVarType.wrkString;
    }
    unsafe internal static void InitializeIteratorVar(CWrkIteratorVar* self, enuInitialisationCall enuInitCall)
    {
    }

    unsafe internal static void ClearIteratorItems(VectorOfIteratorItems* pVector)
    {
        CPtrArray__RemoveAll((CPtrArray*)pVector);
    }

    unsafe internal static void AssignTypeHandle(msclr.Type_MSclrHandle* pHandle, System.Type newType)
    {
        // Uses the same assign-and-dispose rule, but compares through System.Type's != operator,
        // not through object casts.
        if (Get_Target_Type((Type_GCHandle*)pHandle) != newType)
        {
            if (Get_Target_Type((Type_GCHandle*)pHandle) != null)
            {
                IDisposable disposable = (object)Get_Target_Type((Type_GCHandle*)pHandle) as IDisposable;
                if (disposable != null) disposable.Dispose();
            }
            Set_Target_Type((Type_GCHandle*)pHandle, newType);
        }
    }

    unsafe internal static CRuntimeClass* GetDialogRuntimeClass()
    {
        return GetThisClass();
    }

    unsafe internal static AFX_MSGMAP* GetIteratorDlgMessageMap(CWrkIteratorDlg* self)
    {
        return GetIteratorDlgThisMessageMap();
    }

    unsafe internal static void ClearLoopItems(VectorOfLoopItems* pVector)
    {
        CPtrArray__RemoveAll((CPtrArray*)pVector);
    }
    unsafe internal static void ClearWatchItems(VectorOfWatchItems* pVector)
    {
        CPtrArray__RemoveAll((CPtrArray*)pVector);
    }

    unsafe internal static string GetHandleStateString(msclr.UserTemplate_MSclrHandle* pHandle)
    {
        // Returns msclr's _safe_true string when the handle holds a template and _safe_false when
        // it holds null.
        if ((object)Get_Target_UserTemplate((UserTemplate_GCHandle*)pHandle) != null)
            return msclr._detail_class._safe_true;
        else
            return msclr._detail_class._safe_false;
    }

    unsafe internal static void AssignUserTemplate(msclr.UserTemplate_MSclrHandle* pHandle, FormDesigner.UserTemplate pTemplate)
    {
        //Delete any existing attached template, and set it to the new template.
        if ((object)Get_Target_UserTemplate((UserTemplate_GCHandle*)pHandle) != (object)pTemplate)
        {
            // As with the other Assign helpers, a different previous template is disposed if it
            // implements IDisposable, then SetUserTemplateHandle swaps the target in place.
            if ((object)Get_Target_UserTemplate((UserTemplate_GCHandle*)pHandle) != null)
            {
                IDisposable disposable = (object)Get_Target_UserTemplate((UserTemplate_GCHandle*)pHandle) as IDisposable;
                if (disposable != null) disposable.Dispose();
            }
            SetUserTemplateHandle((UserTemplate_GCHandle*)pHandle, pTemplate);
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical]
    unsafe internal static UserTemplate_GCHandle* SetUserTemplateHandle(UserTemplate_GCHandle* ptrMain, FormDesigner.UserTemplate newHandle)
    {
        IntPtr iPtr = new IntPtr(*(long*)ptrMain);
        GCHandle gch = (GCHandle)iPtr;
        gch.Target = newHandle;
        return ptrMain;
    }

    unsafe internal static CRuntimeClass* GetRuntimeClassB()
    {
        return GetThisClass();
    }

    unsafe internal static AFX_MSGMAP* GetLoopDlgMessageMap(CWrkLoopDlg* self)
    {
        return GetLoopDlgThisMessageMap();
    }

    unsafe internal static CRuntimeClass* GetBaseDialogRuntimeClass()
    {
        // Unlike the other runtime-class getters, this one returns the base dialog's class through
        // GetBaseDialogThisClass.
        return GetBaseDialogThisClass();
    }

    unsafe internal static void DoWatchDataExchange(CWrkWatch* self, CDataExchange* pDX)
    {
    }

    unsafe internal static AFX_MSGMAP* GetWatchMessageMap(CWrkWatch* self)
    {
        return GetWatchThisMessageMap();
    }

    unsafe internal static void OnWatchNotifyOff(CWrkWatch* self, tagNMHDR* pNMHDR, long* pResult)
    {
        *pResult = 0;
        // Sets the notification result to 0 before turning the watch off. The On handler below
        // does the same and then turns it on.
        SetWatchEnabled(self, false);
    }

    unsafe internal static void OnWatchNotifyOn(CWrkWatch* self, tagNMHDR* pNMHDR, long* pResult)
    {
        *pResult = 0;
        SetWatchEnabled(self, true);
    }

    unsafe internal static void OnWatchNotifyRefresh(CWrkWatch* self, tagNMHDR* pNMHDR, long* pResult)
    {
        // Refreshes the watch first and then sets the notification result to 0.
        RefreshWatch(self);
        *pResult = 0;
    }

    unsafe internal static void OnWatchResize(CWrkWatch* self, uint fwSide, tagRECT* pRect)
    {
        // Lets the resizable base dialog process the sizing rectangle first, then calls
        // ArrangeWatchControls to lay out the watch's controls.
        CWrkResizableDlg_OnSizing((CWrkResizableDlg*)self, fwSide, pRect);
        ArrangeWatchControls(self);
    }
}
