/*
 * Static helpers in Module1 that work on raw native object pointers. Many of them reinterpret a
 * typed pointer as a base or container type and pass it to another helper. A large group returns
 * fixed per-kind constants for flowsheet and data objects. Another group keeps managed objects in
 * GCHandle values stored in the first 8 bytes of a native slot: alloc stores a handle with no
 * target, set swaps the target, get reads it, and free releases the handle and zeroes the slot.
 * The allocate-and-construct helpers release their block if construction throws, and the only
 * static state used here is the irb flag and the dbb context.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using Beldevel.BRIDEVIK.PxServerGeneric;
using Beldevel.BRIDEVIK.ResolveObj;

internal partial class Module1 {
	/// <summary>
	/// Placement-style delete overload with an empty body, so nothing is released through this
	/// signature.
	/// </summary>
	internal static unsafe void delete(void* p, void* place) {}

	/// <summary>
	/// Turns a result code into an exception. The one value tested goes to the memory-exception
	/// thrower, and every other value, including zero, goes to AfxThrowOleException.
	/// </summary>
	internal static void irl(int hr) {
		if (hr == -2147024882) {
			AfxThrowMemoryException();
		}

		AfxThrowOleException(hr);
	}

	/// <summary>
	/// Hit test that views the CRect as the tagRECT it derives from and returns PtInRect's result,
	/// nonzero when the point lies inside.
	/// </summary>
	internal static unsafe int iss(CRect* b, tagPOINT point) {
		return PtInRect((tagRECT*) b, point);
	}

	/// <summary>
	/// Initialisation hook that does no work and always returns 0.
	/// </summary>
	internal static int _AfxInitManaged() {
		return 0;
	}

	internal static unsafe void ist(CObject* b) {}

	/// <summary>
	/// Releases a block through the single-argument delete; jov passes this helper as its unwind
	/// deleter.
	/// </summary>
	internal static unsafe void isu(void* p) {
		delete(p);
	}

	internal static unsafe void* isv(ulong nSize) {
		return @new(nSize);
	}

	internal static unsafe void isw() {
		// Registers isx with _atexit_m so it runs at exit.
		_atexit_m(&isx);
	}

	internal static unsafe int itf(CMenu* b, uint nIDResource) {
		// Only the low 16 bits of the ID are kept; for example, 0x10065 becomes 0x65 (101).
		long resourceId = (ushort) nIDResource;
		// The same identifier is used to find the module that holds the resource (resource type
		// value 4 is passed) and to load the menu; the menu handle and the CMenu then go to nrp.
		return nrp(b, LoadMenuW(AfxFindResourceHandle(resourceId, 4L), resourceId));
	}

	/// <summary>
	/// Forwards to jdg after reinterpreting the pointer; a C# pointer cast adds no offset, so jdg
	/// receives the same address.
	/// </summary>
	internal static unsafe void ito(cf* b) {
		jdg((ik*) b);
	}

	internal static unsafe void itp(cg* b) {
		jdh((il*) b);
	}

	/// <summary>
	/// Treats the string array as std.go and hands it to jcp, the same routine jbf uses.
	/// </summary>
	internal static unsafe void iue(CWrkStringArray* b) {
		jcp((std.go*) b);
	}

	/// <summary>
	/// Fixed per-kind value: 5000 for start points, compared with 0 for end points, 2 for
	/// conditions and loops, 1 for branches and 100 for switches and sub-flowsheets.
	/// </summary>
	internal static unsafe int ium(CWrkStartPoint* b) {
		return 5000;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool iun(CWrkStartPoint* b) {
		return true;
	}

	/// <summary>
	/// Start and end points both classify as Terminal; only their object IDs tell them apart.
	/// </summary>
	internal static unsafe enuObjType iuo(CWrkStartPoint* b) {
		return enuObjType.Terminal;
	}

	internal static unsafe enuObjID iup(CWrkStartPoint* b) {
		return enuObjID.StartPoint;
	}

	/// <summary>
	/// Variable-replacement hook that leaves the output string and description list untouched and
	/// returns 0.
	/// </summary>
	internal static unsafe int iuq(CWrkStartPoint* b, ATL.ay* sVar, ATL.ay* psReplacement, CStringArray* clDescriptions) {
		return 0;
	}

	/// <summary>
	/// The find variant likewise ignores the case flag and all outputs, and returns 0.
	/// </summary>
	internal static unsafe int iur(CWrkStartPoint* b, ATL.ay* sFind, [MarshalAs(UnmanagedType.U1)] bool bCaseInsensitiveFind, ATL.ay* psReplacement, CStringArray* clDescriptions) {
		return 0;
	}

	/// <summary>
	/// Start points forward to the shared data-flow entity routine iuj, as end points do in ive.
	/// </summary>
	internal static unsafe void iut(CWrkStartPoint* b) {
		iuj((CWrkDataFlowEntity*) b);
	}

	internal static unsafe int iuw(CWrkEndPoint* b) {
		return 0;
	}

	internal static unsafe enuObjType iuy(CWrkEndPoint* b) {
		return enuObjType.Terminal;
	}

	internal static unsafe enuObjID iuz(CWrkEndPoint* b) {
		return enuObjID.EndPoint;
	}

	/// <summary>
	/// End points return -1 here, unlike the 0 from iuw.
	/// </summary>
	internal static unsafe int iva(CWrkEndPoint* b) {
		return -1;
	}

	internal static unsafe int ivb(CWrkEndPoint* b, ATL.ay* sVar, ATL.ay* psReplacement, CStringArray* clDescriptions) {
		return 0;
	}

	internal static unsafe int ivc(CWrkEndPoint* b, ATL.ay* sFind, [MarshalAs(UnmanagedType.U1)] bool bCaseInsensitiveFind, ATL.ay* psReplacement, CStringArray* clDescriptions) {
		return 0;
	}

	internal static unsafe void ive(CWrkEndPoint* b) {
		iuj((CWrkDataFlowEntity*) b);
	}

	/// <summary>
	/// Only the object ID is defined for variable assignments.
	/// </summary>
	internal static unsafe enuObjID ivg(CWrkVariableAssignment* b) {
		return enuObjID.VariableAssignment;
	}

	/// <summary>
	/// Logical conditions share the value 2 with loops and share the Condition type with switch
	/// conditions.
	/// </summary>
	internal static unsafe int ivs(CWrkLogicalCondition* b) {
		return 2;
	}

	internal static unsafe enuObjType ivt(CWrkLogicalCondition* b) {
		return enuObjType.Condition;
	}

	internal static unsafe enuObjID ivu(CWrkLogicalCondition* b) {
		return enuObjID.LogicalCondition;
	}

	internal static unsafe int ivy(CWrkLoop* b) {
		return 2;
	}

	internal static unsafe enuObjType ivz(CWrkLoop* b) {
		return enuObjType.Loop;
	}

	internal static unsafe enuObjID iwa(CWrkLoop* b) {
		return enuObjID.Loop;
	}

	/// <summary>
	/// IfThen and IfElseIf return the same value and the same type; only their object IDs differ.
	/// </summary>
	internal static unsafe int iwe(CWrkIfThen* b) {
		return 1;
	}

	internal static unsafe enuObjType iwf(CWrkIfThen* b) {
		return enuObjType.Branch;
	}

	internal static unsafe enuObjID iwg(CWrkIfThen* b) {
		return enuObjID.IfThen;
	}

	internal static unsafe int iwk(CWrkIfElseIf* b) {
		return 1;
	}

	internal static unsafe enuObjType iwl(CWrkIfElseIf* b) {
		return enuObjType.Branch;
	}

	internal static unsafe enuObjID iwm(CWrkIfElseIf* b) {
		return enuObjID.IfElseIf;
	}

	/// <summary>
	/// Switch conditions and sub-flowsheets both return 100.
	/// </summary>
	internal static unsafe int iww(CWrkSwitchCondition* b) {
		return 100;
	}

	internal static unsafe enuObjType iwx(CWrkSwitchCondition* b) {
		return enuObjType.Condition;
	}

	internal static unsafe enuObjID iwy(CWrkSwitchCondition* b) {
		return enuObjID.SwitchCondition;
	}

	internal static unsafe int ixf(CWrkSubFlowsheet* b) {
		return 100;
	}

	internal static unsafe enuObjType ixg(CWrkSubFlowsheet* b) {
		return enuObjType.SubFlowsheet;
	}

	internal static unsafe enuObjID ixh(CWrkSubFlowsheet* b) {
		return enuObjID.SubFlowsheet;
	}

	internal static unsafe void ixj(cm* b) {
		ixk((cn*) b);
	}

	/// <summary>
	/// The tObject argument is never read, and 0 is always returned; the matching data-object,
	/// instance and store helpers below behave the same way.
	/// </summary>
	internal static unsafe int ixq(CRVSModuleMessage* b, tObject* AObject) {
		return 0;
	}

	internal static unsafe int ixz(CRVSDataObject* b) {
		return 0;
	}

	/// <summary>
	/// Base data objects report Generic, while the instance, module-instance and tag helpers return
	/// their own kinds.
	/// </summary>
	internal static unsafe enuDataObjType iya(CRVSDataObject* b) {
		return enuDataObjType.Generic;
	}

	internal static unsafe int iyc(CRVSDataObject* b, tObject* AObject) {
		return 0;
	}

	internal static unsafe CRuntimeClass* iys() {
		return nss();
	}

	internal static unsafe void iyx(CRVSDataIcon* b) {}

	internal static unsafe AFX_MSGMAP* iyy(CRVSDataIcon* b) {
		return iyz();
	}

	/// <summary>
	/// Mouse handler that ignores the flags and the point and calls izl with the icon alone.
	/// </summary>
	internal static unsafe void izc(CRVSDataIcon* b, uint nFlags, CPoint point) {
		izl(b);
	}

	internal static unsafe int izh(CRVSDataIcon* b, ulong wParam, long lParam) {
		// Passes wParam and lParam unchanged to nsx on the icon viewed as a CWnd and returns nsx's
		// result.
		return nsx((CWnd*) b, wParam, lParam);
	}

	internal static unsafe void izi(CRVSDataIcon* b, uint nFlags, CPoint point) {}

	internal static unsafe void izm(CRVSDataIcon* b) {}

	internal static unsafe void izn(CRVSDataIcon* b) {}

	internal static unsafe void izo(CRVSDataIcon* b) {
		// irb is one static flag for all icons: izo sets it and izp clears it, so whichever call
		// ran last decides its value, whatever the icon.
		irb = true;
	}

	internal static unsafe void izp(CRVSDataIcon* b) {
		irb = false;
	}

	/// <summary>
	/// Collection helpers for es reinterpret it as tObjectCollection or tCollection and delegate;
	/// the set from jlu to jmc does the same for ex.
	/// </summary>
	internal static unsafe void* jad(es* b, sbyte* LszObj, tPXDataServer* ApServerData) {
		return nqq((tObjectCollection*) b, LszObj, ApServerData);
	}

	internal static unsafe es* jae(es* b, es* Src) {
		// Copies Src into b through nqp and returns b so that calls can be chained.
		nqp((tObjectCollection*) b, (tObjectCollection*) Src);
		return b;
	}

	internal static unsafe void jaf(es* b, int index, CRVSModuleMessage* item) {
		// Index and item are passed unchanged to nqy, so range handling is whatever nqy does.
		nqy((tCollection*) b, index, item);
	}

	internal static unsafe int jag(es* b, CRVSModuleMessage* item) {
		return nqx((tCollection*) b, item);
	}

	internal static unsafe int jal(es* b, tObject* AObject) {
		// The tObject argument is reinterpreted as a collection before it is handed to nqo.
		return nqo((tObjectCollection*) b, (tObjectCollection*) AObject);
	}

	internal static unsafe void jbd(std.gl* b) {
		jdb((std.ii*) b);
	}

	internal static unsafe void jbf(std.go* b) {
		jcp(b);
	}

	internal static unsafe void jbp(hh* b) {
		// These array wrappers share one cleanup path: each is reinterpreted as CPtrArray and
		// passed to nry.
		nry((CPtrArray*) b);
	}

	internal static unsafe void jbr(hi* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jbu(hj* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jbw(hk* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jby(hl* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jca(hm* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jcc(ga* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jce(std.hw* b) {}

	internal static unsafe std.au* jcs(std.go* b, std.au* d) {
		*(long*) d = *(long*) b;
		return d;
	}

	internal static unsafe void jct(std.hx._Bxty* b) {}

	internal static unsafe void jcy(std.ii* b) {
		jdb(b);
	}

	internal static unsafe std.ca* jde(std.ii* b, std.ca* d) {
		*(long*) d = *(long*) b;
		return d;
	}

	internal static unsafe void jds(tDoubleBag* b) {
		// tDoubleBag and ci both end up in jdu through the cj view.
		jdu((cj*) b);
	}

	internal static unsafe void jdt(ci* b) {
		jdu((cj*) b);
	}

	internal static unsafe void jea(ct* b) {
		jeb((cu*) b);
	}

	internal static unsafe void jem(CRVSclWellResultFolder* b) {
		jgq((ek*) b);
	}

	internal static unsafe enuDataObjType jep(CRVSDataInstance* b) {
		return enuDataObjType.DataInstance;
	}

	internal static unsafe int jes(CRVSDataInstance* b, tObject* AObject) {
		return 0;
	}

	internal static unsafe int jgm(CRVSclDataInstance* b, tPXDataServer* AsServerData, sbyte* AzName, tPXServerDataValidation* ApValid, [MarshalAs(UnmanagedType.U1)] bool bSubClass) {
		return nui((tObjectCollection*) b, AsServerData, AzName, ApValid, bSubClass);
	}

	internal static unsafe CBitmap* jhi(HBITMAP__* hBitmap) {
		// Wraps a bitmap handle by calling nvr and reinterpreting the result as CBitmap.
		return (CBitmap*) nvr(hBitmap);
	}

	/// <summary>
	/// Command handler that leaves the error number and text untouched and returns 0, as jim does.
	/// </summary>
	internal static unsafe int jik(CRVSolveDoc* LpRvDoc, dd* clArgs, int* iErrorNumber, sbyte* szError) {
		return 0;
	}

	internal static unsafe int jim(CRVSolveDoc* LpRvDoc, dd* clArgs, int* iErrorNumber, sbyte* szError) {
		return 0;
	}

	internal static unsafe int jiq(CRVSLibraryModule* b, tObject* AObject) {
		return 0;
	}

	internal static unsafe int jiw(CRVSDataSourceObject* b, tObject* AObject) {
		return 0;
	}

	internal static unsafe void jjb(CRVSclDataSourceObject* b) {
		jlk((ev*) b);
	}

	internal static unsafe void jlo(std.ew* b) {
		jnb(b);
	}

	internal static unsafe void* jlu(ex* b, sbyte* LszObj, tPXDataServer* ApServerData) {
		return nqq((tObjectCollection*) b, LszObj, ApServerData);
	}

	internal static unsafe ex* jlv(ex* b, ex* Src) {
		nqp((tObjectCollection*) b, (tObjectCollection*) Src);
		return b;
	}

	internal static unsafe void jlw(ex* b, int index, CRVSLibraryModule* item) {
		nqy((tCollection*) b, index, item);
	}

	internal static unsafe int jlx(ex* b, CRVSLibraryModule* item) {
		return nqx((tCollection*) b, item);
	}

	internal static unsafe int jmc(ex* b, tObject* AObject) {
		return nqo((tObjectCollection*) b, (tObjectCollection*) AObject);
	}

	internal static unsafe void jmf(gy* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jmh(gz* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jmj(dj* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jmm(hb* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jmo(hc* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe void jmq(hv* b) {
		nry((CPtrArray*) b);
	}

	[SecuritySafeCritical]
	internal static unsafe Beldevel.BRIDEVIK.ResolveObj.PxUnits GetPxUnitsHandle(hy* b) { return ((Beldevel.BRIDEVIK.ResolveObj.PxUnits) ((GCHandle) (IntPtr) (long) *(long*) b).Target); }

	internal static unsafe std.ce* jnh(std.ce* b, std.ce* _Right) {
		// Assigning an object to itself is skipped; otherwise jcw gets offset 0 and count
		// ulong.MaxValue, the full range of _Right.
		if (b != _Right) {
			jcw(b, _Right, 0ul, ulong.MaxValue);
		}

		return b;
	}

	internal static unsafe void jof(CRVSclGraphicIconList* b) {
		// CObArray-based lists share the nyd cleanup path.
		nyd((CObArray*) b);
	}

	internal static unsafe void joh(da* b) {
		nyd((CObArray*) b);
	}

	internal static unsafe void jol(db* b) {
		nyd((CObArray*) b);
	}

	internal static unsafe void jop(de* b) {
		nyd((CObArray*) b);
	}

	internal static unsafe void jot(df* b) {
		nyd((CObArray*) b);
	}

	internal static unsafe CObject* jov() {
		// Allocates 736 bytes and constructs the view there with jpb; if the allocation returns
		// null, null is returned without construction.
		var view = (CRVSGraphicView*) @new(736ul);
		var constructed = false;
		CRVSGraphicView* result;
		try {
			// If jpb throws, constructed stays false and the finally block frees the block through
			// isu before the exception propagates; on success the caller owns the object.
			result = view != null ? jpb(view) : null;
			constructed = true;
		} finally {
			if (!constructed) {
				___CxxCallUnwindDelDtor(&isu, view);
			}
		}

		return (CObject*) result;
	}

	internal static unsafe CRuntimeClass* jow() {
		return nxl();
	}

	internal static unsafe AFX_MSGMAP* joz(CRVSGraphicView* b) {
		return jpa();
	}

	internal static unsafe void jpd(CRVSclIconList* b) {
		nyd((CObArray*) b);
	}

	internal static unsafe void jpf(dq* b) {
		nyd((CObArray*) b);
	}

	internal static unsafe int jpi(CRVSGraphicView* b, tagCREATESTRUCTA* cs) {
		// Forwards creation handling to the CView-level routine; jpj does the same with nxs.
		return nxr((CView*) b, cs);
	}

	internal static unsafe int jpj(CRVSGraphicView* b, tagCREATESTRUCTA* lpCreateStruct) {
		return nxs((CView*) b, lpCreateStruct);
	}

	internal static unsafe void jpm(CRVSGraphicView* b, int bRedraw) {}

	internal static unsafe void jpn(CRVSGraphicView* b, uint nType, int cx, int cy) {
		// The resize handler ignores the type and size and calls jpm with 0, whose body is empty.
		jpm(b, 0);
	}

	internal static unsafe int jpp(CRVSGraphicView* b, CPrintInfo* pInfo) {
		return nxn((CView*) b, pInfo);
	}

	internal static unsafe void jpq(CRVSGraphicView* b, CDC* pDC, CPrintInfo* pInfo) {}

	internal static unsafe void jpr(CRVSGraphicView* b, CDC* pDC, CPrintInfo* pInfo) {}

	internal static unsafe void jqm(CRVSGraphicView* b) {}

	internal static unsafe void jrc(CRVSGraphicView* b, CRVSIcon* pStart, CPoint pt) {}

	internal static unsafe void jrd(CRVSGraphicView* b, CRVSIcon* pEnd) {}

	internal static unsafe void jrv(CRVSIconSize* b) {
		nxv((CDialog*) b);
	}

	internal static unsafe void jsh(CRVSGraphicView* b) {
		// jsh and jsi differ only in the bool passed to jsj.
		jsj(b, false);
	}

	internal static unsafe void jsi(CRVSGraphicView* b) {
		jsj(b, true);
	}

	internal static unsafe void jsx(oj* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe CRuntimeClass* jtb() {
		return nyx();
	}

	internal static unsafe AFX_MSGMAP* jtd(CRVSMainFrame* b) {
		return jte();
	}

	internal static unsafe void jtj(CMDIFrameWnd* b) {
		nzc((CFrameWnd*) b);
	}

	internal static unsafe void jtn(CRVSMainFrame* b, ulong dwData, uint nCmd) {
		// dwData is narrowed to 32 bits; for example, 0x1_0000_0005 arrives as 5.
		MFCWinHelp((CWnd*) b, (uint) dwData, nCmd, 0L);
	}

	internal static unsafe long jtw(CRVSMainFrame* b, ulong wParam, long lParam) {
		// Calls nzl on the application object and returns 0, ignoring both message parameters.
		nzl(GetApp());
		return 0L;
	}

	internal static unsafe long jtx(CRVSMainFrame* b, ulong wParam, long lParam) {
		// Posts a quit message with exit code 0 to the calling thread's queue and returns 0.
		PostQuitMessage(0);
		return 0L;
	}

	internal static unsafe void jty(CRVSMainFrame* b, uint nHitTest, CPoint point) {}

	internal static unsafe void jtz(CRVSMainFrame* b) {}

	internal static unsafe void jua(CRVSMainFrame* b) {}

	internal static unsafe void jue(CSingleLock* b) {
		nzv(b);
	}

	internal static unsafe CWrkGetSetObject* jux(CWrkGetSetManaged* b) {
		// Same allocate-then-construct pattern as jov but with a 16-byte block; a failed juw frees
		// it with the sized delete, and b is never read.
		var getSet = (CWrkGetSetManaged*) @new(16ul);
		var constructed = false;
		CWrkGetSetManaged* result;
		try {
			result = getSet != null ? juw(getSet) : null;
			constructed = true;
		} finally {
			if (!constructed) {
				delete(getSet, 16ul);
			}
		}

		return (CWrkGetSetObject*) result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool juy(CWrkGetSetManaged* b) {
		return true;
	}

	internal static unsafe object[] jvl(CRVSMgdDataSource* b, object[] attributes, Type t) {
		// Keeps only elements whose runtime type is exactly t, so subclasses are dropped: with t =
		// typeof(A), an instance of B deriving from A is excluded. A null element would throw on
		// GetType.
		var count = ((int) 0);
		var collection = new List<object>();
		count = 0;
		// This guard skips the do-while for an empty array, because the loop body runs before its
		// condition; an empty input gives an empty result.
		if (((int) 0) < attributes.Length) {
			do {
				if (attributes[count].GetType() == t) {
					collection.Add(attributes[count]);
				}

				count = count + ((int) 1);
			}		 while ((int) count < attributes.Length);
		}

		return collection.ToArray();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool jws(CRVSMgdDataSource* b) {
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool jww(CRVSMgdDataSource* b) {
		return true;
	}

	[SecuritySafeCritical]
	internal static unsafe CWrkManagedObject jxi(pc* b) { return ((CWrkManagedObject) ((GCHandle) (IntPtr) (long) *(long*) b).Target); }

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe pc* jxj(pc* b, CWrkManagedObject t) {
		// Replaces the target of the existing handle in place, so the slot must already hold a
		// handle from jxl.
		var handle = (GCHandle) (IntPtr) (long) *(long*) b;
		handle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void jxk(pc* b) {
		// Frees the handle and then zeroes the slot, so the target can be collected unless it is
		// referenced elsewhere.
		var handle = (GCHandle) (IntPtr) (long) *(long*) b;
		handle.Free();
		*(long*) b = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe pc* jxl(pc* b) {
		*(long*) b = (long) (IntPtr) GCHandle.Alloc(null);
		return b;
	}

	[SecuritySafeCritical]
	internal static unsafe WrkResolveContext jxm(pd* b) { return ((WrkResolveContext) ((GCHandle) (IntPtr) (long) *(long*) b).Target); }

	[SecuritySafeCritical]
	internal static unsafe WrkResolveContext jxn(pd* b) { return ((WrkResolveContext) ((GCHandle) (IntPtr) (long) *(long*) b).Target); }

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe pd* jxo(pd* b, Beldevel.BRIDEVIK.ResolveObj.WrkResolveContext t) {
		// Setter for WrkResolveContext slots; it follows the same rule as jxj.
		var handle = (GCHandle) (IntPtr) (long) *(long*) b;
		handle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void jxp(pd* b) {
		// Frees a WrkResolveContext handle and zeroes its slot.
		var handle = (GCHandle) (IntPtr) (long) *(long*) b;
		handle.Free();
		*(long*) b = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe pd* jxq(pd* b) {
		*(long*) b = (long) (IntPtr) GCHandle.Alloc(null);
		return b;
	}

	[SecuritySafeCritical]
	internal static unsafe object jxr(pe* b) { return ((GCHandle) (IntPtr) (long) *(long*) b).Target; }

	[SecuritySafeCritical]
	internal static unsafe object jxs(pe* b) { return ((GCHandle) (IntPtr) (long) *(long*) b).Target; }

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe pe* jxt(pe* b, object t) {
		// The object slot follows the same alloc, set and free sequence as the other typed slots.
		var handle = (GCHandle) (IntPtr) (long) *(long*) b;
		handle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void jxu(pe* b) {
		var handle = (GCHandle) (IntPtr) (long) *(long*) b;
		handle.Free();
		*(long*) b = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe pe* jxv(pe* b) {
		*(long*) b = (long) (IntPtr) GCHandle.Alloc(null);
		return b;
	}

	[SecuritySafeCritical]
	internal static unsafe PropertyInfo jxw(pf* b) { return ((PropertyInfo) ((GCHandle) (IntPtr) (long) *(long*) b).Target); }

	[SecuritySafeCritical]
	internal static unsafe PropertyInfo jxx(pf* b) { return ((PropertyInfo) ((GCHandle) (IntPtr) (long) *(long*) b).Target); }

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe pf* jxy(pf* b, PropertyInfo t) {
		var handle = (GCHandle) (IntPtr) (long) *(long*) b;
		handle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void jxz(pf* b) {
		var handle = (GCHandle) (IntPtr) (long) *(long*) b;
		handle.Free();
		*(long*) b = 0L;
	}

	[SecuritySafeCritical]
	internal static unsafe Type jyd(hz* b) { return ((Type) ((GCHandle) (IntPtr) (long) *(long*) b).Target); }

	[SecuritySafeCritical]
	internal static unsafe Type jye(hz* b) { return ((Type) ((GCHandle) (IntPtr) (long) *(long*) b).Target); }

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe hz* jyf(hz* b, Type t) {
		var handle = (GCHandle) (IntPtr) (long) *(long*) b;
		handle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void jyg(hz* b) {
		var handle = (GCHandle) (IntPtr) (long) *(long*) b;
		handle.Free();
		*(long*) b = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe hz* jyh(hz* b) {
		*(long*) b = (long) (IntPtr) GCHandle.Alloc(null);
		return b;
	}

	[SecuritySafeCritical]
	internal static unsafe PxServerGenericBinderList jyi(pg* b) { return ((PxServerGenericBinderList) ((GCHandle) (IntPtr) (long) *(long*) b).Target); }

	internal static unsafe int jyk(gk* b, CWrkSubVarObject* targ, [MarshalAs(UnmanagedType.U1)] bool free) {
		var index = ((int) 0);
		// jyx gives the position of targ; a negative result leaves the array unchanged.
		index = jyx(b, targ);
		if (index >= ((int) 0)) {
			// Removes exactly one element at the found index.
			nzp((CPtrArray*) b, index, 1L);
		}

		// When free is set and targ is non-null, the object is destroyed through jxf and its
		// 80-byte block released, even if it was not found in the array; the index or negative
		// result is returned either way.
		if (free && targ != null) {
			jxf(targ);
			delete(targ, 80ul);
		}

		return index;
	}

	/// <summary>
	/// Deleting-destructor shape: the destructor always runs, and bit 0 of flags decides whether the
	/// 56-byte block is also released. For example, flags 1 frees the block and flags 0 leaves the
	/// memory to the caller.
	/// </summary>
	internal static unsafe void* jyr(CWrkParameter* b, uint flags) {
		jyv(b);
		if ((flags & 1u) != 0) {
			delete(b, 56ul);
		}

		return b;
	}

	internal static unsafe void jyt(ha* b) {
		nry((CPtrArray*) b);
	}

	internal static unsafe std.pj* jde(std.ii* b, std.pj* d) {
		*(long*) d = *(long*) b;
		return d;
	}

	internal static unsafe void jzu(CRVSclSourceSinkData* b) {
		kbe((er*) b);
	}

	internal static unsafe void jzz(CRVSclConnection* b) {
		kbc((eo*) b);
	}

	internal static unsafe void kab(CRVSclDataItemConnection* b) {
		kba((dr*) b);
	}

	internal static unsafe void kaf(CRVSModuleIcon* b) {}

	internal static unsafe AFX_MSGMAP* kag(CRVSModuleIcon* b) {
		return kah();
	}

	internal static unsafe void kat(CRVSModuleIcon* b) {}

	internal static unsafe void kau(CRVSModuleIcon* b) {}

	internal static unsafe void kaz(CRVSModuleIcon* b, uint nFlags, CPoint point) {}

	internal static unsafe void kbj(AFX_EXCEPTION_LINK* b) {
		// Cleanup for an exception link calls AfxTryCleanup without reading the link.
		AfxTryCleanup();
	}

	internal static unsafe void kbo(CRVSComposition* b) {
		kmb((fl*) b);
	}

	internal static unsafe void kbq(CRVSOptimiserEntity* b) {
		// Optimiser entities are torn down as tObject through nrt.
		nrt((tObject*) b);
	}

	internal static unsafe void kbx(CRVSclOptimiserVariable* b) {
		kly((fj*) b);
	}

	internal static unsafe void kca(CRVSclOptimiserIntegerVariable* b) {
		klw((fi*) b);
	}

	internal static unsafe void kcf(CRVSOptimiserObjFn* b) {
		// Objective functions and constraint equations share the kcd routine through the
		// CRVSOptimiserEqn view.
		kcd((CRVSOptimiserEqn*) b);
	}

	internal static unsafe void kch(CRVSOptimiserConstEqn* b) {
		kcd((CRVSOptimiserEqn*) b);
	}

	internal static unsafe void kck(CRVSclOptimiserConstEqn* b) {
		klu((fh*) b);
	}

	internal static unsafe int kcn(CRVSPublishedEquipmentVar* b, tObject* AObject) {
		return 0;
	}

	internal static unsafe int kct(CRVSclPublishedEquipmentVar* b, tObject* AObject) {
		// Published equipment collections compare through nqo, as the es and ex helpers do.
		return nqo((tObjectCollection*) b, (tObjectCollection*) AObject);
	}

	internal static unsafe void kcx(CRVSclPublishedEquipmentVar* b) {
		klt((fa*) b);
	}

	internal static unsafe int kda(CRVSPublishedEquipment* b, tObject* AObject) {
		return 0;
	}

	internal static unsafe int kdh(CRVSclPublishedEquipment* b, tObject* AObject) {
		return nqo((tObjectCollection*) b, (tObjectCollection*) AObject);
	}

	internal static unsafe void kdl(CRVSclPublishedEquipment* b) {
		kld((ez*) b);
	}

	internal static unsafe void keb(CRVSclComponentNameMap* b) {
		kkm((eu*) b);
	}

	internal static unsafe int keh(CRVSConnectionStore* b, tObject* AObject) {
		return 0;
	}

	internal static unsafe enuDataObjType ken(CRVSAssocRDOTag* b) {
		return enuDataObjType.AssocRDOTag;
	}

	internal static unsafe enuDataObjType keu(CRVSSourceSinkData* b) {
		return enuDataObjType.Generic;
	}

	internal static unsafe int kev(CRVSSourceSinkData* b, tObject* AObject) {
		return 0;
	}

	internal static unsafe enuDataObjType kez(CRVSModuleInstance* b) {
		return enuDataObjType.ModuleInstance;
	}

	internal static unsafe int kfc(CRVSModuleInstance* b, tObject* AObject) {
		return 0;
	}

	internal static unsafe void kgp(CRVSclModuleInstance* b, int index) {
		// Removes the item at index through oci, then notifies the static context dbb with
		// StorageItemRemoved after the removal.
		oci((tCollection*) b, index);
		kok(dbb, ContextChange.StorageItemRemoved);
	}

	internal static unsafe void kii(CRVSclAssocRDOTag* b) {
		kkk((eq*) b);
	}

	internal static unsafe CRVSAssocRDOTag* kim(CRVSSourceSinkData* b, ATL.ay* sTag) {
		var tag = ((CRVSAssocRDOTag*) null);
		// kik is tried first; only when it returns null is kil called with the same tag, and a tag
		// that kik finds is returned as it is.
		tag = kik(b, sTag);
		if (tag == null) {
			return kil(b, sTag);
		}

		return tag;
	}

	internal static unsafe int kjd(CRVSclSourceSinkData* b, tPXDataServer* AsServerData, sbyte* AzName, tPXServerDataValidation* ApValid, [MarshalAs(UnmanagedType.U1)] bool bSubClass) {
		// Same nui delegation as jgm, with every argument passed unchanged.
		return nui((tObjectCollection*) b, AsServerData, AzName, ApValid, bSubClass);
	}

	/// <summary>
	/// Debug-dump hook with an empty body; the stream is never written, and kjk and kjl are the
	/// same.
	/// </summary>
	internal static unsafe void kjj(ps* b, CRVSAsciiStream* pobDbgStream) {}

	internal static unsafe void kjk(pu* b, CRVSAsciiStream* pobDbgStream) {}

	internal static unsafe void kjl(pv* b, CRVSAsciiStream* pobDbgStream) {}
}
