// Stands in for the native C++ types of the well/pipe calculator engine that the part's native glue (the Module1 files
// of part 007) and its managed classes only point at. They are opaque here: no fields, the size where the code
// states it (the sized frees in the glue). The data blocks the managed classes read are in CalculatorBlocks007.cs.
using System.Runtime.InteropServices;

internal struct Anchor { }
internal struct AnchorRef { }
internal struct Basin { }
internal struct BasinHeader { }
internal struct Beacon { }
internal struct BeaconRef { }
internal struct Bucket { }
internal struct Canvas { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct CanvasSegment { }
internal struct CollectionA { }
internal struct CollectionB { }
internal struct CollectionC { }
internal struct CollectionD { }
internal struct CollectionE { }
internal struct CollectionF { }
internal struct Compass { }
internal struct CompassSegment { }
internal struct Crest { }
internal struct Cursor { }
internal struct CursorKindA { }
internal struct CursorKindB { }
internal struct CursorKindC { }
internal struct CursorKindD { }
internal struct CursorKindE { }
internal struct CursorKindF { }
internal struct Descriptor { }
internal struct DescriptorSource { }
internal struct DeviceContextRef { }
internal struct Ember { }
internal struct EmberTrailer { }
internal struct EmptyState { }
internal struct EmptyStateSource { }
internal struct Extent { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Facet { }
internal struct Fern { }
internal struct Flint { }
internal struct FlintTrailer { }
internal struct Forge { }
internal struct Gallery { }
internal struct Garden { }
internal struct Glyph { }
internal struct Grid { }
internal struct Handle { }
internal struct HandleKindA { }
internal struct HandleKindB { }
internal struct HandleKindC { }
internal struct HandleKindD { }
internal struct HandleKindE { }
internal struct HandleKindF { }
internal struct Harbor { }
internal struct HarborSegment { }
internal struct Hinge { }
internal struct HingeHeader { }
internal struct HingeSlot { }
internal struct Hollowed { }
internal struct ItemU { }
internal struct ItemW { }
internal struct ItemX { }
internal struct ItemY { }
internal struct ItemZ { }
internal struct Journal { }
internal struct KindOne { }
internal struct KindOneAlt { }
internal struct KindThree { }
internal struct KindTwo { }
internal struct LabelA { }
internal struct LabelB { }
internal struct LabelC { }
internal struct LabelD { }
internal struct LabelE { }
internal struct LabelF { }
internal struct LabelG { }
internal struct LabelH { }
internal struct LabelI { }
internal struct LabelJ { }
internal struct LabelK { }
internal struct LabelL { }
internal struct LabelM { }
internal struct LabelN { }
internal struct LabelO { }
internal struct LabelP { }
internal struct LabelQ { }
internal struct LabelR { }
internal struct LabelS { }
internal struct LabelT { }
internal struct LabelU { }
internal struct LabelV { }
internal struct LabelW { }
internal struct Lantern { }
internal struct LanternRef { }
internal struct Latch { }
internal struct Lattice { }
internal struct LayoutNode { }
internal struct Ledger { }
internal struct Lens { }
internal struct Limit { }
internal struct ListT { }
internal struct ListU { }
internal struct ListW { }
internal struct ListX { }
internal struct ListY { }
internal struct ListZ { }
internal struct Mantle { }
internal struct Marker { }
internal struct Meadow { }
internal struct MeadowSegment { }
internal struct Mosaic { }
internal struct NativeArgs { }
internal struct NativeBlock { }
public struct NativeBuffer { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeCompareBase { }
internal struct NativeEntry { }
internal struct NativeEntryList { }
[StructLayout(LayoutKind.Sequential, Size = 2856)] internal struct NativeHandle01 { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct NativeHandle02 { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeHandle03 { }
[StructLayout(LayoutKind.Sequential, Size = 6264)] internal struct NativeHandle04 { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeHandle05 { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct NativeHandle06 { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct NativeHandle07 { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeHandle08 { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeHandle09 { }
internal struct NativeHandle10 { }
[StructLayout(LayoutKind.Sequential, Size = 128)] internal struct NativeHandle11 { }
[StructLayout(LayoutKind.Sequential, Size = 120)] internal struct NativeHandle12 { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeHandle13 { }
[StructLayout(LayoutKind.Sequential, Size = 472)] internal struct NativeHandle14 { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeHandle15 { }
internal struct NativeHandle16 { }
[StructLayout(LayoutKind.Sequential, Size = 280)] internal struct NativeHandle17 { }
[StructLayout(LayoutKind.Sequential, Size = 272)] internal struct NativeHandle18 { }
internal struct NativeHandle19 { }
[StructLayout(LayoutKind.Sequential, Size = 296)] internal struct NativeHandle20 { }
[StructLayout(LayoutKind.Sequential, Size = 3816)] internal struct NativeHandle21 { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeHandle22 { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeHandle23 { }
[StructLayout(LayoutKind.Sequential, Size = 11488)] internal struct NativeHandle24 { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct NativeHandle25 { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct NativeHandle26 { }
[StructLayout(LayoutKind.Sequential, Size = 200)] internal struct NativeHandle27 { }
internal struct NativeHandle28 { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct NativeHandle29 { }
[StructLayout(LayoutKind.Sequential, Size = 120)] internal struct NativeHandle30 { }
[StructLayout(LayoutKind.Sequential, Size = 128)] internal struct NativeHandle31 { }
[StructLayout(LayoutKind.Sequential, Size = 304)] internal struct NativeHandle32 { }
[StructLayout(LayoutKind.Sequential, Size = 376)] internal struct NativeHandle33 { }
internal struct NativeHandle34 { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeHandle35 { }
internal struct NativeHandle36 { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeHandle37 { }
[StructLayout(LayoutKind.Sequential, Size = 1160)] internal struct NativeHandle39 { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeHandle40 { }
[StructLayout(LayoutKind.Sequential, Size = 344)] internal struct NativeHandle41 { }
[StructLayout(LayoutKind.Sequential, Size = 1656)] internal struct NativeHandle42 { }
internal struct NativeHandle43 { }
internal struct NativeHandle44 { }
internal struct NativeHandle45 { }
public struct NativeHandle46 { }
internal struct NativeHandle47 { }
internal struct NativeHandle48 { }
public struct NativeHandle49 { }
internal struct NativeHandle50 { }
public struct NativeHandle51 { }
internal struct NativeHandle52 { }
internal struct NativeHandle53 { }
internal struct NativeHandle54 { }
internal struct NativeHandle55 { }
[StructLayout(LayoutKind.Sequential, Size = 24)] public struct NativeHandle56 { }
internal struct NativeHandle57 { }
public struct NativeHandle58 { }
[StructLayout(LayoutKind.Sequential, Size = 504)] public struct NativeHandle59 { }
internal struct NativeHandle60 { }
[StructLayout(LayoutKind.Sequential, Size = 496)] internal struct NativeHandle61 { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeHandle62 { }
internal struct NativeHandle63 { }
internal struct NativeHandle64 { }
internal struct NativeHandle65 { }
internal struct NativeHandle66 { }
internal struct NativeHandle67 { }
internal struct NativeHandle68 { }
[StructLayout(LayoutKind.Sequential, Size = 304)] internal struct NativeHandle69 { }
internal struct NativeHandle70 { }
internal struct NativeHandle71 { }
internal struct NativeHandle72 { }
[StructLayout(LayoutKind.Sequential, Size = 2944)] internal struct NativeHandle73 { }
internal struct NativeHandle74 { }
internal struct NativeHandle75 { }
[StructLayout(LayoutKind.Sequential, Size = 688)] internal struct NativeHandle76 { }
[StructLayout(LayoutKind.Sequential, Size = 1840)] internal struct NativeHandle77 { }
public struct NativeInsulationData { }
internal struct NativeItemAA { }
internal struct NativeItemAB { }
internal struct NativeItemAC { }
internal struct NativeItemAE { }
internal struct NativeItemK { }
internal struct NativeItemL { }
internal struct NativeItemM { }
internal struct NativeItemN { }
internal struct NativeItemO { }
internal struct NativeItemP { }
internal struct NativeItemQ { }
internal struct NativeItemR { }
internal struct NativeItemU { }
internal struct NativeKeyEntry { }
internal struct NativeKeyList { }
internal struct NativeKeyV { }
internal struct NativeKeyW { }
internal struct NativeKeyZ { }
internal struct NativeLayoutRoot { }
internal struct NativeRecordA { }
[StructLayout(LayoutKind.Sequential, Size = 632)] internal struct NativeRecordAA { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeRecordAB { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeRecordAC { }
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct NativeRecordAD { }
[StructLayout(LayoutKind.Sequential, Size = 256)] internal struct NativeRecordAE { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct NativeRecordAF { }
[StructLayout(LayoutKind.Sequential, Size = 144)] internal struct NativeRecordAG { }
[StructLayout(LayoutKind.Sequential, Size = 53080)] internal struct NativeRecordAH { }
internal struct NativeRecordAI { }
internal struct NativeRecordAJ { }
internal struct NativeRecordAK { }
internal struct NativeRecordAL { }
internal struct NativeRecordAM { }
internal struct NativeRecordAN { }
internal struct NativeRecordAO { }
internal struct NativeRecordAP { }
[StructLayout(LayoutKind.Sequential, Size = 880)] internal struct NativeRecordAQ { }
[StructLayout(LayoutKind.Sequential, Size = 328)] internal struct NativeRecordAR { }
internal struct NativeRecordAS { }
[StructLayout(LayoutKind.Sequential, Size = 936)] internal struct NativeRecordAT { }
internal struct NativeRecordAU { }
internal struct NativeRecordAV { }
internal struct NativeRecordAW { }
[StructLayout(LayoutKind.Sequential, Size = 400)] internal struct NativeRecordAX { }
[StructLayout(LayoutKind.Sequential, Size = 520)] internal struct NativeRecordAY { }
[StructLayout(LayoutKind.Sequential, Size = 656)] internal struct NativeRecordAZ { }
internal struct NativeRecordB { }
internal struct NativeRecordB2 { }
[StructLayout(LayoutKind.Sequential, Size = 896)] internal struct NativeRecordBA { }
internal struct NativeRecordBB { }
[StructLayout(LayoutKind.Sequential, Size = 328)] internal struct NativeRecordBC { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeRecordBD { }
internal struct NativeRecordBE { }
[StructLayout(LayoutKind.Sequential, Size = 336)] internal struct NativeRecordBF { }
[StructLayout(LayoutKind.Sequential, Size = 336)] internal struct NativeRecordBG { }
[StructLayout(LayoutKind.Sequential, Size = 264)] internal struct NativeRecordBH { }
[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct NativeRecordBI { }
internal struct NativeRecordBJ { }
[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct NativeRecordBK { }
[StructLayout(LayoutKind.Sequential, Size = 144)] internal struct NativeRecordBL { }
internal struct NativeRecordBM { }
[StructLayout(LayoutKind.Sequential, Size = 880)] internal struct NativeRecordBN { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeRecordBO { }
internal struct NativeRecordBP { }
internal struct NativeRecordBQ { }
internal struct NativeRecordBR { }
[StructLayout(LayoutKind.Sequential, Size = 3680)] internal struct NativeRecordC { }
internal struct NativeRecordC2 { }
internal struct NativeRecordD { }
internal struct NativeRecordD2 { }
[StructLayout(LayoutKind.Sequential, Size = 13208)] internal struct NativeRecordE { }
internal struct NativeRecordE2 { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeRecordF { }
internal struct NativeRecordF2 { }
[StructLayout(LayoutKind.Sequential, Size = 1848)] internal struct NativeRecordG { }
internal struct NativeRecordG2 { }
[StructLayout(LayoutKind.Sequential, Size = 2688)] internal struct NativeRecordH { }
internal struct NativeRecordH2 { }
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct NativeRecordI { }
[StructLayout(LayoutKind.Sequential, Size = 2184)] internal struct NativeRecordJ { }
[StructLayout(LayoutKind.Sequential, Size = 1016)] internal struct NativeRecordK { }
internal struct NativeRecordK2 { }
internal struct NativeRecordL { }
internal struct NativeRecordL2 { }
[StructLayout(LayoutKind.Sequential, Size = 5080)] internal struct NativeRecordM { }
internal struct NativeRecordM2 { }
[StructLayout(LayoutKind.Sequential, Size = 5696)] internal struct NativeRecordN { }
internal struct NativeRecordN2 { }
[StructLayout(LayoutKind.Sequential, Size = 136)] internal struct NativeRecordO { }
internal struct NativeRecordO2 { }
[StructLayout(LayoutKind.Sequential, Size = 384)] internal struct NativeRecordP { }
internal struct NativeRecordP2 { }
internal struct NativeRecordQ { }
[StructLayout(LayoutKind.Sequential, Size = 112)] internal struct NativeRecordR { }
[StructLayout(LayoutKind.Sequential, Size = 6632)] internal struct NativeRecordS { }
internal struct NativeRecordState { }
[StructLayout(LayoutKind.Sequential, Size = 7008)] internal struct NativeRecordT { }
[StructLayout(LayoutKind.Sequential, Size = 392)] internal struct NativeRecordU { }
internal struct NativeRecordV { }
[StructLayout(LayoutKind.Sequential, Size = 152)] internal struct NativeRecordW { }
internal struct NativeRecordX { }
[StructLayout(LayoutKind.Sequential, Size = 560)] internal struct NativeRecordY { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeRecordZ { }
internal struct NativeTag { }
internal struct NativeValueAD { }
internal struct NativeValueX { }
internal struct NativeValueY { }
public struct NativeWellOptions { }
internal struct NativeWindow { }
internal struct NullableRef { }
internal struct Orbit { }
internal struct OwnedPointer { }
internal struct Pillar { }
internal struct Placeholder { }
internal struct Plume { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Pocket { }
internal struct PointerCell { }
internal struct PointerSlot { }
internal struct Prism { }
internal struct Probe { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct Pylon { }
internal struct Quarry { }
internal struct Reader { }
internal struct RefHolder { }
internal struct RefMarker { }
internal struct Relay { }
internal struct ResettableState { }
internal struct ResourceEntry { }
internal struct Ring { }
internal struct ScopeGuard { }
internal struct Session { }
internal struct SessionState { }
internal struct Signal { }
internal struct SignalBlockPool { }
internal struct SignalCore { }
internal struct SignalTag { }
internal struct Sprite { }
internal struct Stencil { }
internal struct Stream2 { }
internal struct StreamWrapper { }
internal struct Tally { }
internal struct Target { }
[StructLayout(LayoutKind.Sequential, Size = 272)] public struct Tether { }
internal struct TextHandle { }
internal struct Thicket { }
internal struct Token { }
internal struct Track { }
internal struct TrackBlockPool { }
internal struct TrackCore { }
internal struct TrackTag { }
internal struct Tunnel { }
internal struct TunnelSegment { }
internal struct Vault { }
internal struct Vessel { }
internal struct Weave { }
internal struct Wharf { }
internal struct drl { }
internal struct drp { }
internal struct dsb { }
internal struct Hollow { internal struct HollowSlot { } }
internal struct Span { }
internal struct NativeUnits { }
internal struct NativeAssignable { }
internal struct ItemT { }
internal struct StreamCore { }
