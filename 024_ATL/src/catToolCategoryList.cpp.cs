/*
 * Module1 gathers static helpers for a native dialog and grid layer and for managed reflection.
 * Most native helpers pass a call through to one base routine. Some return a fixed value, and some
 * are empty hooks. Two of them write a variable-collection pointer straight into the first 8 bytes
 * of a form-loader object. The managed helpers collect public instance properties across base
 * classes marked with WrkReflectBaseClass, work out indexer element types, and sort types into
 * executable, complex, or arrays of complex.
 */
using System.Collections.Generic;

internal partial class Module1 {
    internal unsafe static CRuntimeClass* GetOperationListRuntimeClass(
      )
    {
        return GetDialogBaseRuntimeClass();
    }
    
    internal unsafe static AFX_MSGMAP* GetOperationListMessageMap(
      CWrkOperationListDlg* b)
    {
        return GetOperationListBaseMessageMap();
    }
    
    /// <summary>
    /// Calls EnableWindow with 1 on the given handle and returns 1 whatever EnableWindow reports. A
    /// window-enumeration callback returning nonzero keeps the enumeration going. The lParam value
    /// is not read.
    /// </summary>
    internal unsafe static int EnableWindowCallback(HWND__* hwnd,
      long lParam)
    {
        EnableWindow(hwnd,
          1);
        return 1;
    }
    
    /// <summary>
    /// The incoming wParam and lParam are not passed on: the dispatch gets 0 as its last argument,
    /// and the method returns 0 regardless of the dispatch result.
    /// </summary>
    internal unsafe static long ForwardCommandToBase(
      CWrkOperationListDlg* b,
      ulong wParam,
      long lParam)
    {
        DispatchCommandToBase((CWnd*)b,
          (CCmdTarget*)b,
          0);
        return 0;
    }
    
    internal unsafe static void InitializeDialog(
      CWrkOperationListDlg* b)
    {
        UpdateDialogData(b);
    }
    
    internal unsafe static void InitializeDialogIfNeeded(
      CWrkOperationListDlg* b)
    {
        // The default handler runs only when UpdateDialogData returns 0; any nonzero result skips
        // it.
        if (UpdateDialogData(b)==0)
        {
            CallDefaultHandler(b);
        }
    }
    
    /// <summary>
    /// Stores pclVars as a raw 64-bit value in the object's first field and returns the same
    /// pointer so the call can be chained; AssignVariableCollection below does the same store
    /// without returning.
    /// </summary>
    internal unsafe static CWrkFormLoaderGetSet* BindVariableCollection(
      CWrkFormLoaderGetSet* b,
      CWrkVariableCollection* pclVars)
    {
        *(long*)b = (long)pclVars;
        return b;
    }
    
    internal unsafe static void AssignVariableCollection(
      CWrkFormLoaderGetSet* b,
      CWrkVariableCollection* pclVars)
    {
        *(long*)b = (long)pclVars;
    }
    
    /// <summary>
    /// Loading happens only when no assembly is already registered under the DLL's string buffer.
    /// If one is found, the method returns 0 at once, and loadGraphics and sErr are left unused.
    /// </summary>
    internal unsafe static int LoadDefaultAssembly(
      CWrkclDefaultAssembly* b,
      ATL.NativeCopyHandle* sDLL,
      bool loadGraphics,
      ATL.NativeCopyHandle* sErr)
    {
        if (FindLoadedAssembly((NativeDialogHandle*)(b),
          GetStringBuffer(
            (ATL.NativeLibraryHandle*)(sDLL)),
          0L) == null)
        {
            return LoadAssemblyCore(
              b,
              sDLL,
              loadGraphics,
              sErr);
        }
        return 0;
    }
    
    internal unsafe static wrkVarType GetInvalidVariableType(
      CWrkManagedEnumVariable* b)
    {
        // Casts -1 to wrkVarType, so the result matches no enum value that starts at zero.
        return (wrkVarType)(-1);
    }
    
    internal unsafe static bool IsEnumVariableSupported(
      CWrkManagedEnumVariable* b)
    {
        return true;
    }
    
    internal unsafe static bool IsEnumVariableAllowed(
      CWrkManagedEnumVariable* b)
    {
        return true;
    }
    
    internal unsafe static int ReadEnumVariable(
      CWrkManagedEnumVariable* b,
      CWrkStream* p,
      bool bRead,
      int iVer)
    {
        return 0;
    }
    
    /// <summary>
    /// Forwards to the ANSI entry point GetObjectA with the arguments unchanged.
    /// </summary>
    internal unsafe static int GetObject(void* h,
      int c,
      void* pv)
    {
        return GetObjectA(h,
          c,
          pv);
    }
    
    internal unsafe static ATL.NativeCopyHandle* GetStringStreamPointer(
      CWrkStringStream* b)
    {
        // Reinterprets the stream pointer itself, so the stream object's start is read as a
        // NativeCopyHandle and no copy is made.
        return (ATL.NativeCopyHandle*)b;
    }
    
    /// <summary>
    /// Matches by exact runtime type, so subclasses of t do not count. Returns the first match in
    /// array order. Returns null when either argument is null or nothing matches; a null element
    /// inside the array would throw on GetType.
    /// </summary>
    internal static object FindAttributeOfType(
      object[] attributes,
      System.Type t)
    {
        if ((attributes!=null)&&(t!=null)) {
            for (int i = 0; i<attributes.Length; i++) {
                if (attributes[i].GetType()==t) {
                    return attributes[i];
                }
            }
            return (object)null;
        }
        return (object)null;
    }
    
    /// <summary>
    /// Clears propList before doing anything else. A null list is ignored, and a null t leaves the
    /// list empty. Keys are property names, and a name found on a more derived class is kept over
    /// the same name on a base.
    /// </summary>
    internal static void GetPropertyInfoList(
      System.Type t,
      List<System.Reflection.PropertyInfo> propList)
    {
        if (propList!=null) {
            propList.Clear();
            if (t!=null) {
                System.Type current;
                
                Dictionary<string, System.Reflection.PropertyInfo> propNames = new Dictionary<string, System.Reflection.PropertyInfo>();
                System.Reflection.PropertyInfo[] props = (System.Reflection.PropertyInfo[])t.GetProperties(((System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance) | System.Reflection.BindingFlags.Public));
                for (int i = 0; i<props.Length; i++) {
                    System.Reflection.PropertyInfo prop = props[i];
                    propNames[prop.Name] = prop;
                }
                current = t;
                // The base walk starts only if t itself carries WrkReflectBaseClass exactly once,
                // declared directly on t (inherit is false).
                if (t.GetCustomAttributes(typeof(PxManagedUtils.WrkReflectBaseClass), false).Length==1) {
                    while (true) {
                        current = (System.Type)current.BaseType;
                        if (current==null) {
                            break;
                        }
                        System.Reflection.PropertyInfo[] baseProps = (System.Reflection.PropertyInfo[])current.GetProperties(((System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance) | System.Reflection.BindingFlags.Public));
                        for (int i = 0; i<baseProps.Length; i++) {
                            System.Reflection.PropertyInfo prop = baseProps[i];
                            if (!(propNames.ContainsKey(
                                  prop.Name)))
                            {
                                propNames[prop.Name] = prop;
                            }
                        }
                        // The class just read is included before its marker is checked, so the
                        // walk stops one level above the last marked class. For example, with C :
                        // B : A where C and B are marked and A is not, the list gets the
                        // properties of C, B and A, and the walk stops at A.
                        if (current.GetCustomAttributes(typeof(PxManagedUtils.WrkReflectBaseClass), false).Length!=1) {
                            break;
                        }
                    }
                }
                propList.AddRange(
                  propNames.Values);
            }
        }
    }
    
    /// <summary>
    /// pItemElementType is reset to null first, so every return path that does not set it leaves it
    /// null.
    /// </summary>
    internal unsafe static bool GetItemElementType(
      System.Reflection.PropertyInfo rootInfo,
      bool bIsSimpleType,
      ref System.Type pItemElementType)
    {
        pItemElementType = null;
        if (rootInfo==null) {
            return false;
        }
        // For simple types, only asks whether rootInfo is itself an indexed property; no element
        // type is reported.
        if (bIsSimpleType) {
            return (rootInfo.GetIndexParameters().Length>0);
        }
        // Tries an Item indexer taking int first, then one taking string. The element type is that
        // indexer's property type, so an int indexer wins when both exist.
        System.Reflection.PropertyInfo item = rootInfo.PropertyType.GetProperty(
          "Item",
          new System.Type[] {
            typeof(int)
          });
        if (item!=null) {
            pItemElementType = item.PropertyType;
            return true;
        }
        item = rootInfo.PropertyType.GetProperty(
          "Item",
          new System.Type[] {
            typeof(string)
          });
        if (item!=null) {
            pItemElementType = item.PropertyType;
            return true;
        }
        // Falls back to whether rootInfo is indexed, returning true with a null element type in
        // that case.
        return (rootInfo.GetIndexParameters().Length>0);
    }
    
    internal static bool IsExecutableType(
      System.Type t)
    {
        // Returns false for null, for a type whose direct base has the excluded full name, and for
        // any exception thrown while reflecting.
        if (t==null) {
            return false;
        }
        try {
            System.Type baseType = t.BaseType;
            if ((baseType!=null)&&(baseType.FullName=="Beldevel.BRIDEVIK.ResolveObj.RslvDataObj")) {
                return false;
            }
            // GetMethods() lists public instance and static methods, inherited ones included. The
            // case-sensitive name check means any public method named Execute, with any signature,
            // makes the type executable.
            System.Reflection.MethodInfo[] methods = (System.Reflection.MethodInfo[])t.GetMethods();
            for (int i = 0; i<methods.Length; i++) {
                if (string.Compare(
                      methods[i].Name,
                      "Execute")==0)
                {
                    return true;
                }
            }
            return false;
        }catch (System.Exception) {
            return false;
        }
    }
    
    internal static bool IsComplexType(
      System.Type t)
    {
        // Returns true for null and for anything that is not primitive, not an enum, not string
        // and not object. For example, int and string give false, and decimal gives true because
        // it is not primitive.
        return !((t!=null)&&!t.IsPrimitive&&!t.IsEnum
          &&(t!=typeof(string))
          &&(t!=typeof(object)));
    }
    
    internal static bool IsArrayOfComplexType(
      System.Type t)
    {
        // Requires an array whose element type is complex. For example, string[] gives false,
        // while int[][] gives true because its element int[] is not primitive.
        return (t!=null)&&t.IsArray
          &&IsComplexType(
              t.GetElementType());
    }
    
    internal unsafe static void ReleasePtrArray(
      ObjPtrList* b)
    {
        ClearPtrArray((CPtrArray*)(b));
    }
    
    internal unsafe static CRuntimeClass* GetBaseRuntimeClass(
      )
    {
        return GetDialogBaseRuntimeClass();
    }
    
    internal unsafe static AFX_MSGMAP* GetLoopMessageMap(
      CWrkLoopDlg* b)
    {
        return GetLoopBaseMessageMap();
    }
    
    internal unsafe static int GetTextMetrics(HDC__* hdc,
      tagTEXTMETRICA* lptm)
    {
        return GetTextMetricsA(hdc,
          lptm);
    }
    
    /// <summary>
    /// Reads the top byte of color as opacity. A value from 65 to 254 selects pattern 3 and stores
    /// 254 minus the opacity in the colour field. Any other value uses its own low two bits as the
    /// pattern and stores the low 24 RGB bits. For example, 0x80112233 stores pattern 3 and 126,
    /// and 0x00112233 stores pattern 0 and 0x112233.
    /// </summary>
    internal unsafe static CGXBrush* SetBrushColor(
      CGXBrush* b,
      uint color)
    {
        byte opacity = (byte)(color>>24);
        uint colorBits;
        uint previous;
        int pattern;
        if ((opacity>64)&&(opacity<=254)) {
            pattern = 3;
        }else {
            pattern = opacity;
        }
        *(int*)b = *(int*)b&~0x18;
        *(int*)b = *(int*)b|((pattern&3)<<3);
        previous = (uint)(*(int*)b);
        if ((opacity>64)&&(opacity<=254)) {
            colorBits = 254u-opacity;
        }else {
            colorBits = color&0xFFFFFF;
        }
        *(int*)b = (((int)colorBits<<7)^(int)previous)&0x7FFFFF80^(int)previous;
        return b;
    }
    
    internal unsafe static CGXStyle.STYLEBITS* SetStyleBits(
      CGXStyle.STYLEBITS* b,
      uint dw)
    {
        SetStyleBitsValue(b,
          dw);
        return b;
    }
    
    internal unsafe static CGXStyle* SetStyleText(
      CGXStyle* b,
      sbyte* s)
    {
        InitializeStyle(b, s);
        return b;
    }
    
    internal unsafe static CGXRange* SetRangeCells(
      CGXRange* b,
      uint nRow,
      uint nCol)
    {
        // Passes the same row and column as both corners, so the range covers exactly one cell.
        InitializeRange(b,
          nRow,
          nCol,
          nRow,
          nCol);
        return b;
    }
    
    internal unsafe static bool SetCellText(
      CDrvGridBase* b,
      int iRow,
      int iCol,
      sbyte* szText)
    {
        // szText is passed twice: once as the text and once as an untyped pointer argument.
        return SetCellTextCore(b,
          iRow,
          iCol,
          szText,
          (void*)szText);
    }
    
    internal unsafe static void OnBeginEdit(
      CDrvGridBase* b)
    {
    }
    
    internal unsafe static void OnEndEdit(
      CDrvGridBase* b)
    {
    }
    
    internal unsafe static void OnGridPopupMenu(
      CDrvGridBase* b,
      CMenu* pxFloatMenu)
    {
    }
    
    internal unsafe static void UpdateGridView(
      CDrvGridBase* b)
    {
        UpdateGridViewCore(b);
    }
    
    internal unsafe static void ResetGridView(
      CDrvGridBase* b)
    {
        ResetGridViewCore(b);
    }
    
    internal unsafe static void OnGridIdle(
      CDrvGridBase* b)
    {
    }
    
    internal unsafe static int CanGridEdit(
      CDrvGridBase* b)
    {
        // Returns 1 with no check of grid state.
        return 1;
    }
    
    internal unsafe static void NotifyGridChanged(
      CWrkGrid* b)
    {
        NotifyGridChangedCore((CDrvGridBase*)(b));
    }
    
    internal unsafe static bool IsVariableGridEditable(
      CWrkVariableGrid* b)
    {
        return false;
    }
    
    internal unsafe static CRuntimeClass* GetVariableGridRuntimeClass(
      )
    {
        return GetSecondaryBaseRuntimeClass();
    }
    
    internal unsafe static AFX_MSGMAP* GetEditOperationMessageMap(
      CWrkEditOperation* b)
    {
        return GetEditOperationBaseMessageMap();
    }
    
    internal unsafe static int CompareCategoryItems(
      CWrkCategoryList* b,
      tagCOMPAREITEMSTRUCT* lpCompareItemStruct)
    {
        return 0;
    }
    
    internal unsafe static void ReleaseBheArray(
      CategoryObjList* b)
    {
        ClearPtrArray((CPtrArray*)(b));
    }
    
    internal unsafe static CRuntimeClass* GetSecondaryRuntimeClass(
      )
    {
        return GetSecondaryBaseRuntimeClass();
    }
    
    internal unsafe static AFX_MSGMAP* GetEditObjMessageMap(
      CWrkEditObjMethod* b)
    {
        return GetEditObjBaseMessageMap();
    }
    
    /// <summary>
    /// nSide and lpRect are not passed on; HandleWindowSizing receives only the window.
    /// </summary>
    internal unsafe static void OnWindowSizing(
      CWnd* b,
      uint nSide,
      tagRECT* lpRect)
    {
        HandleWindowSizing(b);
    }
    
    internal unsafe static void RefreshInputsGrid(
      CWrkInputsGrid* b)
    {
        // Treats the inputs grid as a variable grid by a pointer cast, so the refresh uses the
        // variable-grid routine.
        RefreshVariableGrid((CWrkVariableGrid*)(b));
    }
    
    internal unsafe static CRuntimeClass* GetWorkflowRuntimeClass(
      )
    {
        return GetWorkflowBaseRuntimeClass();
    }
    
    internal unsafe static AFX_MSGMAP* GetWorkflowMessageMap(
      CWrkEditWorkflow* b)
    {
        return GetWorkflowBaseMessageMap();
    }
    
    internal unsafe static CRuntimeClass* GetFormRuntimeClass(
      )
    {
        return GetDialogBaseRuntimeClass();
    }
    
    internal unsafe static AFX_MSGMAP* GetFormMessageMap(
      CWrkFormDlg* b)
    {
        return GetFormBaseMessageMap();
    }
    
    internal unsafe static CRuntimeClass* GetAddVariableRuntimeClass(
      )
    {
        return GetSecondaryBaseRuntimeClass();
    }
    
    internal unsafe static void OnAddVariableDataExchange(
      CWrkAddVariable* b,
      CDataExchange* pDX)
    {
    }
    
    internal unsafe static AFX_MSGMAP* GetAddVariableMessageMap(
      CWrkAddVariable* b)
    {
        return GetAddVariableBaseMessageMap();
    }
}
