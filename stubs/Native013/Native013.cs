// Stands in for the native side of 013's mixed-mode workflow library (native types and the engine's native functions): opaque types, extern functions bound to Native013.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PxVisualWorkflow { }
namespace PxVisualWorkflow.WrkExecutionLogic { }
[NativeCppClass] internal unsafe struct AaiArg { }
[NativeCppClass] internal unsafe struct AajCell { }
[NativeCppClass] internal unsafe struct AanPointer { }
[NativeCppClass] internal unsafe struct AapTarget { }
[NativeCppClass] internal unsafe struct AaqTarget { }
[NativeCppClass] internal unsafe struct AatTarget { }
[NativeCppClass] internal unsafe struct AbeTarget { }
[NativeCppClass] internal unsafe struct AbgSource { }
[NativeCppClass] internal unsafe struct AbhTarget { }
[NativeCppClass] internal unsafe struct AbjSource { }
[NativeCppClass] internal unsafe struct AblSource { }
[NativeCppClass] internal unsafe struct AqRecord { }
[NativeCppClass] internal unsafe struct ArBuffer { }
[NativeCppClass] internal unsafe struct AssembliesHandleSlot { }
[NativeCppClass] internal unsafe struct BjArg { }
[NativeCppClass] internal unsafe struct CjRecord { }
[NativeCppClass] internal unsafe struct ClContext { }
[NativeCppClass] internal unsafe struct CodeDefinitionHandleSlot { }
internal enum ColumnKind { Source, AltSource, AltIndex, Numeric, NumericPair, Count, CountPair, Label, LongLabel, SourceV, Context, Pair, Blob }
[NativeCppClass] internal unsafe struct CqHandle { }
internal enum CursorKind { Table, Scalar, Pair, Counter, LongText, SourceV, Context, Blob }
[NativeCppClass] internal unsafe struct DnRecord { }
[NativeCppClass] internal unsafe struct EsRecord { }
[NativeCppClass] internal unsafe struct FqRecord { }
[NativeCppClass] internal unsafe struct GcHandleSlotWd { }
internal enum ItemValueKind { Link, Extended, Variable }
[NativeCppClass] internal unsafe struct KvArg { }
[NativeCppClass] internal unsafe struct LsContext { }
[NativeCppClass] internal unsafe struct MethodInfoHandleSlot { }
[NativeCppClass] internal unsafe struct NativeArrayHandle { }
[NativeCppClass] internal unsafe struct NativeBlob { }
[NativeCppClass] internal unsafe struct NativeBlobRef { }
[NativeCppClass] internal unsafe struct NativeBlock1312 { }
[NativeCppClass] internal unsafe struct NativeBlock16A { }
[NativeCppClass] internal unsafe struct NativeBlock16B { }
[NativeCppClass] internal unsafe struct NativeBlock16C { }
[NativeCppClass] internal unsafe struct NativeBlock16D { }
[NativeCppClass] internal unsafe struct NativeBlock16E { }
[NativeCppClass] internal unsafe struct NativeBlock24A { }
[NativeCppClass] internal unsafe struct NativeBlock264 { }
[NativeCppClass] internal unsafe struct NativeBlock3104 { }
[NativeCppClass] internal unsafe struct NativeBlock40 { }
[NativeCppClass] internal unsafe struct NativeBlock416 { }
[NativeCppClass] internal unsafe struct NativeBlock536A { }
[NativeCppClass] internal unsafe struct NativeBlock536B { }
[NativeCppClass] internal unsafe struct NativeBlock560 { }
[NativeCppClass] internal unsafe struct NativeBlock640 { }
[NativeCppClass] internal unsafe struct NativeBlock752 { }
[NativeCppClass] internal unsafe struct NativeBlock792 { }
[NativeCppClass] internal unsafe struct NativeBlock8A { }
[NativeCppClass] internal unsafe struct NativeBlock8B { }
[NativeCppClass] internal unsafe struct NativeBlock8C { }
[NativeCppClass] internal unsafe struct NativeBlock8D { }
[NativeCppClass] internal unsafe struct NativeBlock8I { }
[NativeCppClass] internal unsafe struct NativeBlock8K { }
[NativeCppClass] internal unsafe struct NativeBlock8M { }
[NativeCppClass] internal unsafe struct NativeBool { }
[NativeCppClass] internal unsafe struct NativeBuffer { }
[NativeCppClass] internal unsafe struct NativeContext { }
[NativeCppClass] internal unsafe struct NativeControl { }
[NativeCppClass] internal unsafe struct NativeCopyTarget { }
[NativeCppClass] internal unsafe struct NativeCountField { }
[NativeCppClass] internal unsafe struct NativeCountFieldAlt { }
[NativeCppClass] internal unsafe struct NativeCursor { }
[NativeCppClass] internal unsafe struct NativeDataFlow { }
[NativeCppClass] internal unsafe struct NativeDataSource { }
[NativeCppClass] internal unsafe struct NativeDataSourceAlt { }
[NativeCppClass] internal unsafe struct NativeExecutor { }
[NativeCppClass] internal unsafe struct NativeGcHandleRef { }
[NativeCppClass] internal unsafe struct NativeHandleB { }
[NativeCppClass] internal unsafe struct NativeHandleRef { }
[NativeCppClass] internal unsafe struct NativeItemRef { }
[NativeCppClass] internal unsafe struct NativeKeyRef { }
[NativeCppClass] internal unsafe struct NativeLabel { }
[NativeCppClass] internal unsafe struct NativeLabelAlt { }
[NativeCppClass] internal unsafe struct NativeMoveTarget { }
[NativeCppClass] internal unsafe struct NativeNameRef { }
[NativeCppClass] internal unsafe struct NativeNumericField { }
[NativeCppClass] internal unsafe struct NativeNumericFieldAlt { }
[NativeCppClass] internal unsafe struct NativeRecord { }
[NativeCppClass] internal unsafe struct NativeRecordOwner { }
[NativeCppClass] internal unsafe struct NativeRectRef { }
[NativeCppClass] internal unsafe struct NativeRefCell { }
[NativeCppClass] internal unsafe struct NativeRowRef { }
[NativeCppClass] internal unsafe struct NativeSession { }
[NativeCppClass] internal unsafe struct NativeSourceF { }
[NativeCppClass] internal unsafe struct NativeSourceLink { }
[NativeCppClass] internal unsafe struct NativeSourceV { }
[NativeCppClass] internal unsafe struct NativeSourceX { }
[NativeCppClass] internal unsafe struct NativeUnitHandle { }
[NativeCppClass] internal unsafe struct NativeUnitSlot { }
[NativeCppClass] public unsafe struct NativeWorkflow { }
[NativeCppClass] internal unsafe struct ObjectHandleSlot { }
[NativeCppClass] internal unsafe struct ResourceBase { }
[NativeCppClass] internal unsafe struct RoResource { }
[NativeCppClass] internal unsafe struct SystemTypeHandleSlot { }
[NativeCppClass] internal unsafe struct TypeArrayHandleSlot { }
[NativeCppClass] internal unsafe struct VeContext { }
[NativeCppClass] internal unsafe struct VlRecord { }
[NativeCppClass] internal unsafe struct VoResource { }
[NativeCppClass] internal unsafe struct VtRecord { }
[NativeCppClass] internal unsafe struct VvSlot { }
[NativeCppClass] internal unsafe struct VwSource { }
[NativeCppClass] internal unsafe struct VxSource { }
[NativeCppClass] internal unsafe struct VySource { }
[NativeCppClass] internal unsafe struct WbSlot { }
[NativeCppClass] internal unsafe struct WcSlot { }
[NativeCppClass] internal unsafe struct WeResource { }
[NativeCppClass] internal unsafe struct WkResource { }
[NativeCppClass] internal unsafe struct WmResource { }
[NativeCppClass] internal unsafe struct WnSlot { }
[NativeCppClass] internal unsafe struct WoTriple { }
[NativeCppClass] internal unsafe struct WorkflowListHandleSlot { }
[NativeCppClass] internal unsafe struct WqSlot { }
[NativeCppClass] internal unsafe struct WrSlot { }
[NativeCppClass] internal unsafe struct WrkAssemblyVarHandleSlot { }
[NativeCppClass] internal unsafe struct WrkDataHandleSlot { }
[NativeCppClass] internal unsafe struct WyRecord { }
internal enum XdKind { Standard, One }
internal enum XdMode { ReadWrite, Read, Write, None, Handle, Four }
[NativeCppClass] internal unsafe struct XdRecord { }
[NativeCppClass] internal unsafe struct XmRecord { }
[NativeCppClass] internal unsafe struct ZzResource { }
[NativeCppClass] internal unsafe struct bv { }
[NativeCppClass] internal unsafe struct bx { }
[NativeCppClass] internal unsafe struct cd { }
[NativeCppClass] internal unsafe struct ct { }
[NativeCppClass] internal unsafe struct cv { }
[NativeCppClass] internal unsafe struct da { }
[NativeCppClass] internal unsafe struct dl
{
    [NativeCppClass] internal unsafe struct NativeNestedRecord { }
}
[NativeCppClass] internal unsafe struct ey { }
[NativeCppClass] internal unsafe struct gn { }
[NativeCppClass] internal unsafe struct it { }
[NativeCppClass] internal unsafe struct kj { }
internal enum kz { All }
[NativeCppClass] internal unsafe struct lb { }
[NativeCppClass] internal unsafe struct lf { }
[NativeCppClass] internal unsafe struct lr { }
[NativeCppClass] internal unsafe struct ly { }
[NativeCppClass] internal unsafe struct mj { }
[NativeCppClass] internal unsafe struct mk { }
[NativeCppClass] internal unsafe struct mo { }
[NativeCppClass] internal unsafe struct mq { }
[NativeCppClass] internal unsafe struct ms { }
[NativeCppClass] internal unsafe struct mz { }
[NativeCppClass] internal unsafe struct nc { }
[NativeCppClass] internal unsafe struct ni { }
[NativeCppClass] internal unsafe struct pc { }
[NativeCppClass] internal unsafe struct pf { }
[NativeCppClass] internal unsafe struct pi { }
[NativeCppClass] internal unsafe struct pl { }
[NativeCppClass] internal unsafe struct ps { }
[NativeCppClass] internal unsafe struct pu { }
[NativeCppClass] internal unsafe struct py { }
[NativeCppClass] internal unsafe struct qf { }
[NativeCppClass] internal unsafe struct qg { }
[NativeCppClass] internal unsafe struct qj { }
[NativeCppClass] internal unsafe struct qo { }
[NativeCppClass] internal unsafe struct qr { }
[NativeCppClass] internal unsafe struct qs { }
[NativeCppClass] internal unsafe struct qt { }
[NativeCppClass] internal unsafe struct qu { }
[NativeCppClass] internal unsafe struct qv { }
[NativeCppClass] internal unsafe struct qw { }
[NativeCppClass] internal unsafe struct qx { }
[NativeCppClass] internal unsafe struct qz { }
[NativeCppClass] internal unsafe struct ra { }
[NativeCppClass] internal unsafe struct rb { }
[NativeCppClass] internal unsafe struct rc { }
[NativeCppClass] internal unsafe struct rd { }
[NativeCppClass] internal unsafe struct rf { }
[NativeCppClass] internal unsafe struct rh { }
[NativeCppClass] internal unsafe struct ri { }
[NativeCppClass] internal unsafe struct rk { }
[NativeCppClass] internal unsafe struct rl { }
[NativeCppClass] internal unsafe struct rm { }
[NativeCppClass] internal unsafe struct rn { }
[NativeCppClass] internal unsafe struct rp { }
[NativeCppClass] internal unsafe struct rr { }
[NativeCppClass] internal unsafe struct rs { }
[NativeCppClass] internal unsafe struct rt { }
[NativeCppClass] internal unsafe struct ru { }
[NativeCppClass] internal unsafe struct rv { }
[NativeCppClass] internal unsafe struct sh { }
[NativeCppClass] internal unsafe struct tb { }
[NativeCppClass] internal unsafe struct tl { }
[NativeCppClass] internal unsafe struct ua { }
[NativeCppClass] internal unsafe struct uc { }
[NativeCppClass] internal unsafe struct ug { }
[NativeCppClass] internal unsafe struct ui { }
[NativeCppClass] internal unsafe struct uk { }
[NativeCppClass] internal unsafe struct um { }
[NativeCppClass] internal unsafe struct vd { }
[NativeCppClass] internal unsafe struct vg { }
[NativeCppClass] internal unsafe struct vh { }
[NativeCppClass] internal unsafe struct vk { }
[NativeCppClass] internal unsafe struct vp { }
[NativeCppClass] internal unsafe struct vq { }
[NativeCppClass] internal unsafe struct wi { }
[NativeCppClass] internal unsafe struct yw { }
[NativeCppClass] internal unsafe struct yx { }

internal unsafe partial class Module1
{
    [DllImport("Native013", EntryPoint = "fxj")] internal static extern void fxj();
    [DllImport("Native013", EntryPoint = "fxr")] internal static extern void fxr(long p0, ulong p1, ulong p2);
    [DllImport("Native013", EntryPoint = "fzu")] internal static extern void fzu(nc* p0);
    [DllImport("Native013", EntryPoint = "gcu")] internal static extern NativeHandleRef* gcu(NativeHandleRef* p0);
    [DllImport("Native013", EntryPoint = "gfc")] internal static extern void gfc(NativeControl* p0, global::NativeBlock* p1);
    [DllImport("Native013", EntryPoint = "ghk")] internal static extern void ghk(NativeControl* p0);
    [DllImport("Native013", EntryPoint = "ghu")] internal static extern void ghu(NativeRefCell* p0);
    [DllImport("Native013", EntryPoint = "gnc")] internal static extern void gnc(ui* p0);
    [DllImport("Native013", EntryPoint = "gno")] internal static extern void gno(uk* p0);
    [DllImport("Native013", EntryPoint = "gpo")] internal static extern void gpo(NativeContext* p0);
    [DllImport("Native013", EntryPoint = "gpt")] internal static extern void gpt(ui* p0, int p1);
    [DllImport("Native013", EntryPoint = "gpv")] internal static extern void gpv(uk* p0, int p1);
    [DllImport("Native013", EntryPoint = "gqx")] internal static extern int gqx(NativeCursor* p0, global::NativeBlock* p1);
    [DllImport("Native013", EntryPoint = "gqy")] internal static extern int gqy(NativeCursor* p0, global::NativeBlock* p1);
    [DllImport("Native013", EntryPoint = "gtp")] internal static extern EsRecord* gtp();
    [DllImport("Native013", EntryPoint = "gun")] internal static extern EsRecord* gun();
    [DllImport("Native013", EntryPoint = "guu")] internal static extern sh* guu(ms* p0);
    [DllImport("Native013", EntryPoint = "gvc")] internal static extern void gvc(ms* p0, sh* p1);
    [DllImport("Native013", EntryPoint = "gvz")] internal static extern void gvz(global::ms* p0, global::kz p1, bool p2);
    [DllImport("Native013", EntryPoint = "gwb")] internal static extern void gwb(ms* p0, bool p1);
    [DllImport("Native013", EntryPoint = "gwp")] internal static extern void gwp(ms* p0);
    [DllImport("Native013", EntryPoint = "gwt")] internal static extern void gwt(ms* p0);
    [DllImport("Native013", EntryPoint = "gww")] internal static extern void gww(ms* p0);
    [DllImport("Native013", EntryPoint = "gxt")] internal static extern void gxt(ms* p0);
    [DllImport("Native013", EntryPoint = "hcj")] internal static extern void hcj(NativeDataFlow* p0, sbyte* p1);
    [DllImport("Native013", EntryPoint = "hdq")] internal static extern void hdq(NativeDataFlow* p0, ct* p1, long p2);
    [DllImport("Native013", EntryPoint = "hll")] internal static extern global::NativeItemRef* hll(global::pl* p0, int p1, long p2);
    [DllImport("Native013", EntryPoint = "hlm")] internal static extern void hlm(pl* p0, NativeItemRef* p1, bool p2);
    [DllImport("Native013", EntryPoint = "hno")] internal static extern void hno(NativeBlob* p0);
    [DllImport("Native013", EntryPoint = "hnx")] internal static extern void hnx(global::NativeBlock* p0, global::NativeBlock* p1);
    [DllImport("Native013", EntryPoint = "hrd")] internal static extern void hrd(NativeMoveTarget* p0);
    [DllImport("Native013", EntryPoint = "hro")] internal static extern void hro(NativeMoveTarget* p0, int p1);
    [DllImport("Native013", EntryPoint = "hvu")] internal static extern int hvu(NativeExecutor* p0, NativeContext* p1);
    [DllImport("Native013", EntryPoint = "icl")] internal static extern void icl(WyRecord* p0);
    [DllImport("Native013", EntryPoint = "icr")] internal static extern EsRecord* icr();
    [DllImport("Native013", EntryPoint = "ics")] internal static extern void ics(WyRecord* p0);
    [DllImport("Native013", EntryPoint = "icu")] internal static extern void icu(WyRecord* p0, bool p1);
    [DllImport("Native013", EntryPoint = "idf")] internal static extern void idf(WyRecord* p0);
    [DllImport("Native013", EntryPoint = "idk")] internal static extern EsRecord* idk();
    [DllImport("Native013", EntryPoint = "iem")] internal static extern bool iem(WoTriple* p0, WoTriple* p1);
    [DllImport("Native013", EntryPoint = "ifo")] internal static extern EsRecord* ifo();
    [DllImport("Native013", EntryPoint = "ijm")] internal static extern void ijm(VwSource* p0);
    [DllImport("Native013", EntryPoint = "ijs")] internal static extern void ijs(VxSource* p0);
    [DllImport("Native013", EntryPoint = "ijw")] internal static extern void ijw(VySource* p0);
    [DllImport("Native013", EntryPoint = "inv")] internal static extern void inv(WoTriple* p0, WoTriple* p1);
    [DllImport("Native013", EntryPoint = "ios")] internal static extern EsRecord* ios();
    [DllImport("Native013", EntryPoint = "iov")] internal static extern void iov(VlRecord* p0);
    [DllImport("Native013", EntryPoint = "iqs")] internal static extern void iqs(NativeBlock24A* p0);
    [DllImport("Native013", EntryPoint = "isd")] internal static extern EsRecord* isd();
    [DllImport("Native013", EntryPoint = "iss")] internal static extern void iss(NativeBlock792* p0);
    [DllImport("Native013", EntryPoint = "itj")] internal static extern int itj(NativeBlock792* p0);
    [DllImport("Native013", EntryPoint = "ivt")] internal static extern EsRecord* ivt();
    [DllImport("Native013", EntryPoint = "ixn")] internal static extern int ixn(mz* p0, global::NativeBlock* p1, global::NativeBlock* p2);
    [DllImport("Native013", EntryPoint = "iyv")] internal static extern EsRecord* iyv();
    [DllImport("Native013", EntryPoint = "izw")] internal static extern void izw(qt* p0);
    [DllImport("Native013", EntryPoint = "jcl")] internal static extern void jcl(vk* p0);
    [DllImport("Native013", EntryPoint = "jdc")] internal static extern EsRecord* jdc();
    [DllImport("Native013", EntryPoint = "jfc")] internal static extern EsRecord* jfc();
    [DllImport("Native013", EntryPoint = "jgd")] internal static extern EsRecord* jgd();
    [DllImport("Native013", EntryPoint = "jhg")] internal static extern EsRecord* jhg();
    [DllImport("Native013", EntryPoint = "jif")] internal static extern EsRecord* jif();
    [DllImport("Native013", EntryPoint = "jlh")] internal static extern void jlh(delegate*<void> p0);
    [DllImport("Native013", EntryPoint = "jma")] internal static extern void jma(global::NativeBlock* p0);
    [DllImport("Native013", EntryPoint = "jmb")] internal static extern void jmb(global::NativeBlock* p0, global::NativeBlock* p1);
    [DllImport("Native013", EntryPoint = "jmh")] internal static extern void jmh();
    [DllImport("Native013", EntryPoint = "jmi")] internal static extern void jmi(int p0);
    [DllImport("Native013", EntryPoint = "jmm")] internal static extern void jmm(ResourceBase* p0);
    [DllImport("Native013", EntryPoint = "jmp")] internal static extern void jmp(void* p0, ulong p1);
    [DllImport("Native013", EntryPoint = "jmq")] internal static extern void jmq(void* p0);
    [DllImport("Native013", EntryPoint = "jnk")] internal static extern void jnk(global::NativeBlock* p0, sbyte* p1);
    [DllImport("Native013", EntryPoint = "jnl")] internal static extern int jnl(NativeKeyRef* p0);
    [DllImport("Native013", EntryPoint = "jnl")] internal static extern int jnl(long p0);
    [DllImport("Native013", EntryPoint = "joo")] internal static extern NativeHandleRef* joo(ulong p0);
    [DllImport("Native013", EntryPoint = "jqh")] internal static extern int jqh(global::NativeBlock* p0, int p1);
    [DllImport("Native013", EntryPoint = "jqh")] internal static extern int jqh(long p0, int p1);
    [DllImport("Native013", EntryPoint = "jqt")] internal static extern void jqt();
    [DllImport("Native013", EntryPoint = "jrd")] internal static extern void jrd(ResourceBase* p0, int p1, long p2);
    [DllImport("Native013", EntryPoint = "jri")] internal static extern ms* jri(AqRecord* p0);
    [DllImport("Native013", EntryPoint = "jrk")] internal static extern void jrk(global::ms* p0, int p1);
    [DllImport("Native013", EntryPoint = "jsh")] internal static extern cd* jsh(void* p0);
    [DllImport("Native013", EntryPoint = "jsi")] internal static extern int jsi(bx* p0, void* p1);
    [DllImport("Native013", EntryPoint = "jun")] internal static extern int jun(long p0, long p1);
    [DllImport("Native013", EntryPoint = "jwd")] internal static extern void* jwd(int p0, long p1);
    [DllImport("Native013", EntryPoint = "jwk")] internal static extern void jwk(gn* p0);
    [DllImport("Native013", EntryPoint = "jxj")] internal static extern void jxj(CjRecord* p0);
    [DllImport("Native013", EntryPoint = "jza")] internal static extern void jza(AqRecord* p0, int p1);
    [DllImport("Native013", EntryPoint = "kds")] internal static extern DnRecord* kds();
    [DllImport("Native013", EntryPoint = "kdt")] internal static extern void kdt(CqHandle* p0);
    [DllImport("Native013", EntryPoint = "kee")] internal static extern DnRecord* kee();
    [DllImport("Native013", EntryPoint = "kej")] internal static extern void kej(AanPointer* p0, uint p1, ArBuffer* p2);
    [DllImport("Native013", EntryPoint = "kfr")] internal static extern void kfr(CjRecord* p0);
    [DllImport("Native013", EntryPoint = "kfy")] internal static extern DnRecord* kfy();
    [DllImport("Native013", EntryPoint = "kgd")] internal static extern void kgd(CjRecord* p0, FqRecord* p1, int p2);
    [DllImport("Native013", EntryPoint = "khb")] internal static extern void khb(vg* p0);
    [DllImport("Native013", EntryPoint = "kij")] internal static extern DnRecord* kij();
}
