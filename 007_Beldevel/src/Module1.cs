/*
 * Thin static helpers on the partial Module1 class; nearly all of them forward to a shared
 * routine, reinterpret a pointer as another type, or return a fixed value. Each container family
 * (Ledger, Journal, Vault, Ring and the others) gets the same five helpers: Reserve, Chain and
 * Compare cast self to Cursor*, while Store and Find cast it to Reader*, so auud, auuc, auub, auul
 * and auuk handle every family through one pointer type. The Register*Handler methods pass static
 * function pointers to aupm, and the On*Signaled methods call agyj before setting the shared flag
 * eiw. SetErosionMaterialConstants fills three shared static fields from a material code, and the
 * session lock keeps a static count so that auwq and auwr run only at the outermost acquire and
 * release. The Dispose*Flags helpers always call auva, then use two flag bits to choose between
 * auvc and aurf with a per-type number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// The cast changes only the pointer's static type, not its address, so auud reads the same
	/// memory as a Cursor; tag and extent pass through untouched and auud's result is returned as
	/// is. Every Reserve*Memory helper below follows this shape, so a change here belongs in all of
	/// them.
	/// </summary>
	internal static unsafe void* ReserveLedgerMemory(Ledger* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	/// <summary>
	/// Both operands reach auuc as Cursor*, and any value auuc might produce is not used.
	/// </summary>
	internal static unsafe Ledger* ChainLedger(Ledger* self, Ledger* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		// The method returns self, never other, so the left operand is the one the caller keeps
		// chaining on.
		return self;
	}

	/// <summary>
	/// Store and Find cast to Reader* instead of Cursor*, so they reach a different shared routine
	/// (auul) than Reserve, Chain and Compare; index is handed on without any range check in this
	/// method.
	/// </summary>
	internal static unsafe void StoreLedgerSlot(Ledger* self, int index, Tunnel* item) { auul((Reader*)self, index, item); }

	/// <summary>
	/// auuk's int is returned unchanged, so its meaning (position, sentinel for not found) is
	/// whatever auuk defines.
	/// </summary>
	internal static unsafe int FindLedgerSlot(Ledger* self, Tunnel* item) { return auuk((Reader*)self, item); }

	/// <summary>
	/// other is typed Handle* but cast to Cursor* before auub runs, so any Handle pointer is
	/// accepted at compile time, and the comparison result passes through unchanged.
	/// </summary>
	internal static unsafe int CompareLedgerWith(Ledger* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Journal repeats the Ledger forwarding exactly; only the slot item type changes, to Harbor*.
	/// </summary>
	internal static unsafe void* ReserveJournalMemory(Journal* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Journal* ChainJournal(Journal* self, Journal* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreJournalSlot(Journal* self, int index, Harbor* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindJournalSlot(Journal* self, Harbor* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareJournalWith(Journal* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Vault helpers follow the same forwarding, with Meadow* as the slot item type.
	/// </summary>
	internal static unsafe void* ReserveVaultMemory(Vault* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Vault* ChainVault(Vault* self, Vault* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreVaultSlot(Vault* self, int index, Meadow* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindVaultSlot(Vault* self, Meadow* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareVaultWith(Vault* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Ring helpers follow the same forwarding, with Compass* items.
	/// </summary>
	internal static unsafe void* ReserveRingMemory(Ring* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Ring* ChainRing(Ring* self, Ring* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreRingSlot(Ring* self, int index, Compass* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindRingSlot(Ring* self, Compass* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareRingWith(Ring* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Bucket helpers follow the same forwarding, with Pillar* items.
	/// </summary>
	internal static unsafe void* ReserveBucketMemory(Bucket* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Bucket* ChainBucket(Bucket* self, Bucket* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreBucketSlot(Bucket* self, int index, Pillar* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindBucketSlot(Bucket* self, Pillar* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareBucketWith(Bucket* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Gallery helpers follow the same forwarding, with drl* items.
	/// </summary>
	internal static unsafe void* ReserveGalleryMemory(Gallery* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Gallery* ChainGallery(Gallery* self, Gallery* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreGallerySlot(Gallery* self, int index, drl* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindGallerySlot(Gallery* self, drl* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareGalleryWith(Gallery* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Mosaic helpers follow the same forwarding, with drp* items.
	/// </summary>
	internal static unsafe void* ReserveMosaicMemory(Mosaic* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Mosaic* ChainMosaic(Mosaic* self, Mosaic* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreMosaicSlot(Mosaic* self, int index, drp* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindMosaicSlot(Mosaic* self, drp* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareMosaicWith(Mosaic* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Orbit helpers follow the same forwarding, with Quarry* items.
	/// </summary>
	internal static unsafe void* ReserveOrbitMemory(Orbit* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Orbit* ChainOrbit(Orbit* self, Orbit* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreOrbitSlot(Orbit* self, int index, Quarry* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindOrbitSlot(Orbit* self, Quarry* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareOrbitWith(Orbit* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Relay helpers follow the same forwarding, with dsb* items.
	/// </summary>
	internal static unsafe void* ReserveRelayMemory(Relay* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Relay* ChainRelay(Relay* self, Relay* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreRelaySlot(Relay* self, int index, dsb* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindRelaySlot(Relay* self, dsb* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareRelayWith(Relay* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// self is never read: only first and last reach anuo, each cast to NativeHandle40*, which is
	/// also the slot item type that StoreSpriteSlot accepts.
	/// </summary>
	internal static unsafe void JoinSpriteSegments(Sprite* self, void* first, void* last) { anuo((NativeHandle40*)first, (NativeHandle40*)last); }

	internal static unsafe void* ReserveSpriteMemory(Sprite* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Sprite* ChainSprite(Sprite* self, Sprite* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreSpriteSlot(Sprite* self, int index, NativeHandle40* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindSpriteSlot(Sprite* self, NativeHandle40* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareSpriteWith(Sprite* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// As with sprites, self is ignored and the two bounds go to ants as CanvasSegment*, the same
	/// type that Canvas slots hold.
	/// </summary>
	internal static unsafe void JoinCanvasSegments(Canvas* self, void* first, void* last) { ants((CanvasSegment*)first, (CanvasSegment*)last); }

	internal static unsafe void* ReserveCanvasMemory(Canvas* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Canvas* ChainCanvas(Canvas* self, Canvas* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreCanvasSlot(Canvas* self, int index, CanvasSegment* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindCanvasSlot(Canvas* self, CanvasSegment* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareCanvasWith(Canvas* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Stencil bounds go to anla as NativeHandle17*, matching the Stencil slot item type; self is
	/// not used.
	/// </summary>
	internal static unsafe void JoinStencilSegments(Stencil* self, void* first, void* last) { anla((NativeHandle17*)first, (NativeHandle17*)last); }

	internal static unsafe void* ReserveStencilMemory(Stencil* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Stencil* ChainStencil(Stencil* self, Stencil* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreStencilSlot(Stencil* self, int index, NativeHandle17* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindStencilSlot(Stencil* self, NativeHandle17* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareStencilWith(Stencil* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Anchor, Beacon and Lantern all compare through the same routine autu after a cast to Grid*,
	/// so all three types share one ordering.
	/// </summary>
	internal static unsafe int CompareAnchor(Anchor* self, Anchor* other) { return autu((Grid*)self, (Grid*)other); }

	internal static unsafe int CompareBeacon(Beacon* self, Beacon* other) { return autu((Grid*)self, (Grid*)other); }

	internal static unsafe int CompareLantern(Lantern* self, Lantern* other) { return autu((Grid*)self, (Grid*)other); }

	/// <summary>
	/// The body is empty, so releasing a HollowSlot has no effect here.
	/// </summary>
	internal static unsafe void ReleaseHollowSlot(Hollow.HollowSlot* self)
	{
	}

	/// <summary>
	/// The result is always other; self and marker are ignored.
	/// </summary>
	internal static unsafe Span* SelectTrailingSpan(Span* self, Span* other, Marker marker) { return other; }

	/// <summary>
	/// ViewAsSpan and ViewAsRegion return the same address under the same type, so the two are
	/// interchangeable.
	/// </summary>
	internal static unsafe Span* ViewAsSpan(Lens* self) { return (Span*)self; }

	internal static unsafe Span* ViewAsRegion(Lens* self) { return (Span*)self; }

	/// <summary>
	/// Tunnel bounds go to aqxy as TunnelSegment*, the Tunnel slot item type; self is not read.
	/// </summary>
	internal static unsafe void JoinTunnelSegments(Tunnel* self, void* first, void* last) { aqxy((TunnelSegment*)first, (TunnelSegment*)last); }

	internal static unsafe void* ReserveTunnelMemory(Tunnel* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Tunnel* ChainTunnel(Tunnel* self, Tunnel* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreTunnelSlot(Tunnel* self, int index, TunnelSegment* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindTunnelSlot(Tunnel* self, TunnelSegment* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareTunnelWith(Tunnel* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Harbor bounds go to aqxa as HarborSegment*; self is not read.
	/// </summary>
	internal static unsafe void JoinHarborSegments(Harbor* self, void* first, void* last) { aqxa((HarborSegment*)first, (HarborSegment*)last); }

	internal static unsafe void* ReserveHarborMemory(Harbor* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Harbor* ChainHarbor(Harbor* self, Harbor* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreHarborSlot(Harbor* self, int index, HarborSegment* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindHarborSlot(Harbor* self, HarborSegment* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareHarborWith(Harbor* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Meadow bounds go to aqwc as MeadowSegment*; self is not read.
	/// </summary>
	internal static unsafe void JoinMeadowSegments(Meadow* self, void* first, void* last) { aqwc((MeadowSegment*)first, (MeadowSegment*)last); }

	internal static unsafe void* ReserveMeadowMemory(Meadow* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Meadow* ChainMeadow(Meadow* self, Meadow* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreMeadowSlot(Meadow* self, int index, MeadowSegment* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindMeadowSlot(Meadow* self, MeadowSegment* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareMeadowWith(Meadow* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Compass bounds go to aqve as CompassSegment*; self is not read.
	/// </summary>
	internal static unsafe void JoinCompassSegments(Compass* self, void* first, void* last) { aqve((CompassSegment*)first, (CompassSegment*)last); }

	internal static unsafe void* ReserveCompassMemory(Compass* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Compass* ChainCompass(Compass* self, Compass* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreCompassSlot(Compass* self, int index, CompassSegment* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindCompassSlot(Compass* self, CompassSegment* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareCompassWith(Compass* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// From Pillar onward the container helpers carry on with the same forwarding, with Lattice*
	/// items here and Prism* items for Quarry.
	/// </summary>
	internal static unsafe void* ReservePillarMemory(Pillar* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Pillar* ChainPillar(Pillar* self, Pillar* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StorePillarSlot(Pillar* self, int index, Lattice* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindPillarSlot(Pillar* self, Lattice* item) { return auuk((Reader*)self, item); }

	internal static unsafe int ComparePillarWith(Pillar* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	internal static unsafe void* ReserveQuarryMemory(Quarry* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Quarry* ChainQuarry(Quarry* self, Quarry* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreQuarrySlot(Quarry* self, int index, Prism* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindQuarrySlot(Quarry* self, Prism* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareQuarryWith(Quarry* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// self is ignored; ahkz receives the buffer, the count and the constant 16, the same constant
	/// InitCrestBuffer passes for Glyph buffers, while the HingeSlot initializers pass 40 and the
	/// byte initializers pass 1.
	/// </summary>
	internal static unsafe void InitGlyphBuffer(BasinHeader* self, Glyph* buffer, ulong count) { ahkz(buffer, count, 16ul); }

	/// <summary>
	/// ViewBasinSlots and ViewBasinHeader both return the Basin's own address under different
	/// types, so the slot array pointer and the header share one starting location.
	/// </summary>
	internal static unsafe Glyph** ViewBasinSlots(Basin* self) { return (Glyph**)self; }

	internal static unsafe BasinHeader* ViewBasinHeader(Basin* self) { return (BasinHeader*)self; }

	/// <summary>
	/// ResetBasin, ResetWeaveGlyphs and ResetHinge have empty bodies; calling them changes nothing.
	/// </summary>
	internal static unsafe void ResetBasin(Basin* self) { }

	internal static unsafe void ResetWeaveGlyphs(Weave* self, Glyph* first, Glyph* last) { }

	/// <summary>
	/// HingeSlot buffers get 40 as ahkz's third argument, matching InitFernBlock below.
	/// </summary>
	internal static unsafe void InitHingeBlock(HingeHeader* self, HingeSlot* buffer, ulong count) { ahkz(buffer, count, 40ul); }

	/// <summary>
	/// As with Basin, the slots and header views of a Hinge are the same address.
	/// </summary>
	internal static unsafe HingeSlot** ViewHingeSlots(Hinge* self) { return (HingeSlot**)self; }

	internal static unsafe HingeHeader* ViewHingeHeader(Hinge* self) { return (HingeHeader*)self; }

	internal static unsafe void ResetHinge(Hinge* self) { }

	/// <summary>
	/// Both Hollowed views return self unchanged as a Span*.
	/// </summary>
	internal static unsafe Span* ViewHollowAsSpan(Hollowed* self) { return (Span*)self; }

	internal static unsafe Span* ViewHollowAsRegion(Hollowed* self) { return (Span*)self; }

	/// <summary>
	/// other is ignored and self comes back unchanged.
	/// </summary>
	internal static unsafe Garden* KeepGardenFirst(Garden* self, Garden* other) { return self; }

	/// <summary>
	/// Byte buffers pass 1 to ahkz; InitGardenBytes does the same.
	/// </summary>
	internal static unsafe void InitSpanBytes(Span* self, sbyte* buffer, ulong count) { ahkz(buffer, count, 1ul); }

	/// <summary>
	/// The Lens address is returned unchanged as a HollowSlot*, the same address ViewAsCoreRecord
	/// and ViewAsNodeRecord return as a Hollow*.
	/// </summary>
	internal static unsafe Hollow.HollowSlot* ViewAsDyaRecord(Lens* self)
	{
		return (Hollow.HollowSlot*)self;
	}

	internal static unsafe Hollow* ViewAsCoreRecord(Lens* self) { return (Hollow*)self; }

	internal static unsafe Hollow* ViewAsNodeRecord(Lens* self) { return (Hollow*)self; }

	/// <summary>
	/// Lattice helpers repeat the container forwarding, with Latch* items.
	/// </summary>
	internal static unsafe void* ReserveLatticeMemory(Lattice* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Lattice* ChainLattice(Lattice* self, Lattice* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreLatticeSlot(Lattice* self, int index, Latch* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindLatticeSlot(Lattice* self, Latch* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareLatticeWith(Lattice* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Prism helpers repeat the container forwarding, with Thicket* items.
	/// </summary>
	internal static unsafe void* ReservePrismMemory(Prism* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Prism* ChainPrism(Prism* self, Prism* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StorePrismSlot(Prism* self, int index, Thicket* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindPrismSlot(Prism* self, Thicket* item) { return auuk((Reader*)self, item); }

	internal static unsafe int ComparePrismWith(Prism* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// The Flint header view and the Basin trailer view both return the starting address with no
	/// offset added, so trailer and header views of one object point to the same place.
	/// </summary>
	internal static unsafe BasinHeader* ViewFlintHeader(Flint* self) { return (BasinHeader*)self; }

	internal static unsafe FlintTrailer* ViewBasinTrailer(Basin* self) { return (FlintTrailer*)self; }

	/// <summary>
	/// Crest buffers take the same constant 16 as InitGlyphBuffer, since both initialize Glyph
	/// buffers.
	/// </summary>
	internal static unsafe void InitCrestBuffer(Crest* self, Glyph* buffer, ulong count) { ahkz(buffer, count, 16ul); }

	/// <summary>
	/// As with Flint and Basin, these Ember and Hinge views return the unshifted address.
	/// </summary>
	internal static unsafe HingeHeader* ViewEmberHeader(Ember* self) { return (HingeHeader*)self; }

	internal static unsafe EmberTrailer* ViewHingeTrailer(Hinge* self) { return (EmberTrailer*)self; }

	/// <summary>
	/// Fern blocks pass 40, in step with InitHingeBlock.
	/// </summary>
	internal static unsafe void InitFernBlock(Fern* self, HingeSlot* buffer, ulong count) { ahkz(buffer, count, 40ul); }

	internal static unsafe Hollow* ViewHollowCore(Hollowed* self) { return (Hollow*)self; }

	internal static unsafe Hollow* ViewHollowIndex(Hollowed* self) { return (Hollow*)self; }

	/// <summary>
	/// The limit is fixed at ulong.MaxValue - 1 = 18446744073709551614, one below the values
	/// GetSpanMaxLength and the Garden limits return; self is ignored.
	/// </summary>
	internal static unsafe ulong GetMaxIndexLimit(Limit* self) { return ulong.MaxValue - 1uL; }

	/// <summary>
	/// source is never read and self is returned unchanged, so this clone copies no data.
	/// </summary>
	[SpecialName]
	internal static unsafe Forge* CloneForge(Forge* self, Forge* source) { return self; }

	/// <summary>
	/// Same byte initialization as InitSpanBytes, with 1 passed as the third argument.
	/// </summary>
	internal static unsafe void InitGardenBytes(Garden* self, sbyte* buffer, ulong count) { ahkz(buffer, count, 1ul); }

	/// <summary>
	/// Like CloneForge, the source is ignored and self is returned as is.
	/// </summary>
	[SpecialName]
	internal static unsafe Garden* CloneGarden(Garden* self, Garden* source) { return self; }

	/// <summary>
	/// The Summit helpers work on Latch* pointers and store Vessel* items, with the usual container
	/// forwarding.
	/// </summary>
	internal static unsafe void* ReserveSummitMemory(Latch* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Latch* ChainSummit(Latch* self, Latch* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreSummitSlot(Latch* self, int index, Vessel* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindSummitSlot(Latch* self, Vessel* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareSummitWith(Latch* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Thicket helpers store Wharf* items through the usual forwarding.
	/// </summary>
	internal static unsafe void* ReserveThicketMemory(Thicket* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Thicket* ChainThicket(Thicket* self, Thicket* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreThicketSlot(Thicket* self, int index, Wharf* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindThicketSlot(Thicket* self, Wharf* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareThicketWith(Thicket* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	internal static unsafe FlintTrailer* ViewFlintTrailer(Flint* self) { return (FlintTrailer*)self; }

	internal static unsafe EmberTrailer* ViewEmberTrailer(Ember* self) { return (EmberTrailer*)self; }

	/// <summary>
	/// Always ulong.MaxValue, whatever span or marker is passed.
	/// </summary>
	internal static unsafe ulong GetSpanMaxLength(Span* self, Marker marker) { return ulong.MaxValue; }

	/// <summary>
	/// Allocation goes through ahky with the count, the constant 1 and true, and the result is cast
	/// to sbyte*; self is not used. AllocateGardenBytes makes the identical call.
	/// </summary>
	internal static unsafe sbyte* AllocateSpanBytes(Span* self, ulong count) { return (sbyte*)ahky(count, 1ul, true); }

	/// <summary>
	/// Vessel helpers store Plume* items through the usual forwarding.
	/// </summary>
	internal static unsafe void* ReserveVesselMemory(Vessel* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Vessel* ChainVessel(Vessel* self, Vessel* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreVesselSlot(Vessel* self, int index, Plume* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindVesselSlot(Vessel* self, Plume* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareVesselWith(Vessel* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Wharf helpers store Tally* items through the usual forwarding.
	/// </summary>
	internal static unsafe void* ReserveWharfMemory(Wharf* self, sbyte* tag, Extent* extent) { return auud((Cursor*)self, tag, extent); }

	internal static unsafe Wharf* ChainWharf(Wharf* self, Wharf* other)
	{
		auuc((Cursor*)self, (Cursor*)other);
		return self;
	}

	internal static unsafe void StoreWharfSlot(Wharf* self, int index, Tally* item) { auul((Reader*)self, index, item); }

	internal static unsafe int FindWharfSlot(Wharf* self, Tally* item) { return auuk((Reader*)self, item); }

	internal static unsafe int CompareWharfWith(Wharf* self, Handle* other) { return auub((Cursor*)self, (Cursor*)other); }

	/// <summary>
	/// Both Garden limits are ulong.MaxValue regardless of the Garden passed.
	/// </summary>
	internal static unsafe ulong GetGardenMaxLength(Garden* self) { return ulong.MaxValue; }

	internal static unsafe sbyte* AllocateGardenBytes(Garden* self, ulong count) { return (sbyte*)ahky(count, 1ul, true); }

	internal static unsafe ulong GetGardenCapacityLimit(Garden* self) { return ulong.MaxValue; }

	/// <summary>
	/// TrimSpan and TrimSpanTo return self unchanged; target is ignored.
	/// </summary>
	internal static unsafe Span* TrimSpan(Span* self) { return self; }

	internal static unsafe Span* TrimSpanTo(Span* self, Garden* target) { return self; }

	/// <summary>
	/// These Keep* helpers return their argument untouched.
	/// </summary>
	internal static unsafe sbyte** KeepByteSlots(sbyte** slots) { return slots; }

	/// <summary>
	/// Empty body; the slots are left as they are.
	/// </summary>
	internal static unsafe void ResetSpanSlots(Span* self, sbyte** slots) { }

	internal static unsafe sbyte* KeepByteRef(sbyte* value) { return value; }

	/// <summary>
	/// When target is null nothing happens and source is not read; otherwise the 8-byte value
	/// stored at *source is copied into *target as a long.
	/// </summary>
	internal static unsafe void CopySpanSlot(Span* self, sbyte** target, sbyte** source)
	{
		if (target != null)
		{
			*(long*)target = *(long*)source;
		}
	}

	/// <summary>
	/// Empty body; none of the three arguments is read.
	/// </summary>
	internal static unsafe void ResetGlyphPair(Glyph* first, Glyph* last, BasinHeader* header) { }

	internal static unsafe BasinHeader* KeepBasinHeader(BasinHeader* self) { return self; }

	internal static unsafe HingeHeader* KeepHingeHeader(HingeHeader* self) { return self; }

	internal static unsafe Crest* KeepCrestHeader(Crest* self) { return self; }

	internal static unsafe Fern* KeepFernHeader(Fern* self) { return self; }

	/// <summary>
	/// Identity helpers: each returns the pointer it was given.
	/// </summary>
	internal static unsafe Hollow.HollowSlot* KeepHollowSlot(Hollow.HollowSlot* self) { return self; }

	internal static unsafe Span* KeepSpanHandle(Span* self) { return self; }

	internal static unsafe Garden* KeepGardenHandle(Garden* self) { return self; }

	/// <summary>
	/// Empty body, like ResetSpanSlots.
	/// </summary>
	internal static unsafe void ResetGardenSlots(Garden* self, sbyte** slots) { }

	internal static unsafe sbyte** KeepBytePointerSlots(sbyte** slots) { return slots; }

	/// <summary>
	/// Same guarded 8-byte copy as CopySpanSlot: a null target means no write and no read of
	/// source.
	/// </summary>
	internal static unsafe void CopyGardenSlot(Garden* self, sbyte** target, sbyte** source)
	{
		if (target != null)
		{
			*(long*)target = *(long*)source;
		}
	}

	/// <summary>
	/// Empty body; the token parameter is accepted but unused.
	/// </summary>
	internal static unsafe void ResetGlyphTriple(Glyph* first, Glyph* last, BasinHeader* header, Token token) { }

	internal static unsafe Span* KeepSpanPair(Span* self, Span* other) { return self; }

	/// <summary>
	/// Empty body, like ResetGardenSlots.
	/// </summary>
	internal static unsafe void ResetGardenPointers(Garden* self, sbyte** slots) { }

	/// <summary>
	/// Identical behaviour to CopyGardenSlot.
	/// </summary>
	internal static unsafe void CopyGardenPointer(Garden* self, sbyte** target, sbyte** source)
	{
		if (target != null)
		{
			*(long*)target = *(long*)source;
		}
	}

	internal static unsafe HingeSlot* KeepHingeSlots(HingeSlot* self) { return self; }

	/// <summary>
	/// The address of the static method alli is cast to a parameterless void function pointer and
	/// handed to aupm; for the cast to compile, alli must take no arguments and return void.
	/// </summary>
	internal static unsafe void RegisterAlphaHandler()
	{
		aupm((delegate*<void>)(&alli));
	}

	internal static unsafe void OnAlphaSignaled()
	{
		// agyj runs before the flag is set, so eiw becomes true only once agyj has returned
		// normally; if agyj throws, eiw keeps its previous value. All seven On*Signaled methods
		// share this order.
		agyj();
		eiw = true;
	}

	internal static unsafe void RegisterBetaHandler()
	{
		// Same registration pattern, passing almv.
		aupm((delegate*<void>)(&almv));
	}

	internal static unsafe void OnBetaSignaled()
	{
		agyj();
		eiw = true;
	}

	internal static unsafe void RegisterGammaHandler()
	{
		// Same registration pattern, passing aloi.
		aupm((delegate*<void>)(&aloi));
	}

	internal static unsafe void OnGammaSignaled()
	{
		agyj();
		eiw = true;
	}

	internal static unsafe void RegisterDeltaHandler()
	{
		// Same registration pattern, passing alpx.
		aupm((delegate*<void>)(&alpx));
	}

	internal static unsafe void OnDeltaSignaled()
	{
		agyj();
		eiw = true;
	}

	/// <summary>
	/// Sets the target material's erosion constants from the material code: density
	/// erosionMaterialDensity (g/cm3), erosion constant erosionMaterialK and velocity exponent
	/// erosionVelocityExponent. The option argument is never read. Any material outside 0..3,
	/// including negative values, gets the same values as material 0.
	/// </summary>
	internal static void SetErosionMaterialConstants(int material, int option)
	{
		// Every branch writes all three fields, so nothing left by an earlier call survives
		// whichever case runs; for example, calling with 3 and then with 9 leaves density 7.8, K
		// 2E-09 and exponent 2.6.
		switch (material)
		{
			case 0:
				erosionMaterialDensity = 7.8;
				erosionMaterialK = 2E-09;
				erosionVelocityExponent = 2.6;
				break;
			// Material 1 differs from material 0 only in erosionMaterialDensity, 4.5 instead of 7.8.
			case 1:
				erosionMaterialDensity = 4.5;
				erosionMaterialK = 2E-09;
				erosionVelocityExponent = 2.6;
				break;
			// Materials 2 and 3 share erosionMaterialDensity = 1.8 and erosionVelocityExponent = 3.6
			// and differ only in erosionMaterialK: 3E-10 for material 2 and 6E-10 for material 3.
			case 2:
				erosionMaterialDensity = 1.8;
				erosionMaterialK = 3E-10;
				erosionVelocityExponent = 3.6;
				break;
			// Material 3's K of 6E-10 is exactly twice material 2's 3E-10; the other two values
			// match material 2.
			case 3:
				erosionMaterialDensity = 1.8;
				erosionMaterialK = 6E-10;
				erosionVelocityExponent = 3.6;
				break;
			// Keep this branch in step with case 0. Unknown codes are meant to behave exactly like
			// material 0.
			default:
				erosionMaterialDensity = 7.8;
				erosionMaterialK = 2E-09;
				erosionVelocityExponent = 2.6;
				break;
		}
	}

	internal static unsafe void RegisterEpsilonHandler()
	{
		// Same registration pattern, passing alrl.
		aupm((delegate*<void>)(&alrl));
	}

	internal static unsafe void OnEpsilonSignaled()
	{
		agyj();
		eiw = true;
	}

	internal static unsafe void RegisterZetaHandler()
	{
		// Same registration pattern, passing alsy.
		aupm((delegate*<void>)(&alsy));
	}

	internal static unsafe void OnZetaSignaled()
	{
		agyj();
		eiw = true;
	}

	/// <summary>
	/// GetDefaultUShort, GetDefaultInt and GetDefaultMatch always return 0; GetDefaultMatch reads
	/// none of its arguments.
	/// </summary>
	internal static ushort GetDefaultUShort()
	{
		return 0;
	}

	internal static int GetDefaultInt()
	{
		return 0;
	}

	internal static unsafe int GetDefaultMatch(int index, Probe* probe, int flags)
	{
		return 0;
	}

	/// <summary>
	/// NoOpInitialize and NoOpFinalize have empty bodies.
	/// </summary>
	internal static void NoOpInitialize()
	{
	}

	internal static void NoOpFinalize()
	{
	}

	internal static unsafe void RegisterEtaHandler()
	{
		// Same registration pattern, passing aluy.
		aupm((delegate*<void>)(&aluy));
	}

	internal static unsafe void OnEtaSignaled()
	{
		agyj();
		eiw = true;
	}

	/// <summary>
	/// The session is never read; the count is always 0 and GetNullPointer always returns null.
	/// </summary>
	internal static unsafe uint GetZeroCount(Session* session)
	{
		return 0;
	}

	internal static unsafe void* GetNullPointer(Session* session)
	{
		return null;
	}

	/// <summary>
	/// Returns the fixed value 5000 whatever session is passed.
	/// </summary>
	internal static unsafe uint GetDefaultTimeoutMs(Session* session)
	{
		return 5000;
	}

	internal static unsafe void CloseSessionHandle(SessionState* state)
	{
		// The state pointer is reinterpreted as Session* and passed to auwv without a null check
		// here.
		auwv((Session*)state);
	}

	/// <summary>
	/// Reference-counted lock. Only the first acquirer, when sessionLockCount is 0, calls auwq(6, 1, 0, 0). If
	/// that call returns 0, the method returns false and leaves sessionLockCount unchanged, so the caller must
	/// not call ReleaseSessionLock. Nested acquirers skip auwq and only raise the count, so two
	/// nested calls leave sessionLockCount at 2.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryAcquireSessionLock(SessionState* state)
	{
		// state is never read: the count lives in one static field, so every SessionState shares a
		// single lock, and the && means auwq runs only when sessionLockCount is 0.
		if (sessionLockCount == 0 && auwq(6, 1, 0, 0) == 0)
		{
			return false;
		}
		// The count is raised only after the outer acquisition has succeeded, or when it was
		// already held. A failed first attempt therefore leaves sessionLockCount at 0, and the next caller
		// retries auwq.
		sessionLockCount++;
		return true;
	}

	internal static unsafe void ReleaseSessionLock(SessionState* state)
	{
		// Must be paired with a TryAcquireSessionLock that returned true. The decrement comes
		// before the test, so the call that takes the count from 1 to 0 is the one that frees the
		// lock.
		sessionLockCount = sessionLockCount - 1;
		// auwr runs only when the count drops back to 0. With sessionLockCount at 2, the first release only
		// brings it to 1, and the second release frees the resource.
		if (sessionLockCount == 0)
		{
			// The first argument 6 matches the one passed to auwq in TryAcquireSessionLock; if one
			// changes, the other must change with it.
			auwr(6, 0);
		}
	}

	internal static unsafe void RegisterThetaHandler()
	{
		// Same registration pattern, passing alxf.
		aupm((delegate*<void>)(&alxf));
	}

	internal static unsafe void OnThetaSignaled()
	{
		agyj();
		eiw = true;
	}

	internal static unsafe void RegisterIotaHandler()
	{
		// Same registration pattern, passing alyt.
		aupm((delegate*<void>)(&alyt));
	}

	internal static unsafe void OnIotaSignaled()
	{
		agyj();
		eiw = true;
	}

	/// <summary>
	/// These Handle status helpers ignore every argument and return fixed values: GetStatusCode,
	/// ValidateStatusRange and GetStatusFlags give 0, and SetStatusFlag stores nothing.
	/// </summary>
	internal static unsafe int GetStatusCode(Handle* self) { return 0; }

	internal static unsafe int ValidateStatusRange(Handle* self, int low, int high) { return 0; }

	internal static unsafe void SetStatusFlag(Handle* self, int flag) { }

	internal static unsafe int GetStatusFlags(Handle* self) { return 0; }

	/// <summary>
	/// Reports 1 for any bit, even though SetStatusFlag never records one.
	/// </summary>
	internal static unsafe int HasStatusBit(Handle* self, int bit) { return 1; }

	/// <summary>
	/// Ordering always returns -2, and CompareHandleWindow does the same for any window, while
	/// CompareHandleEquality always returns 0.
	/// </summary>
	internal static unsafe int CompareHandleOrder(Handle* self, Handle* other) { return -2; }

	internal static unsafe int CompareHandleEquality(Handle* self, Handle* other) { return 0; }

	internal static unsafe int CompareHandleWindow(Handle* self, Handle* other, int window) { return -2; }

	/// <summary>
	/// Fixed results: 0 for any range, null for any buffer request, and 0 for the count.
	/// </summary>
	internal static unsafe int ProbeHandleRange(Handle* self, uint start, uint end) { return 0; }

	internal static unsafe sbyte* LocateHandleBuffer(Handle* self, uint offset, int length) { return null; }

	internal static unsafe int GetHandleCount(Handle* self) { return 0; }

	/// <summary>
	/// Returns 0 without touching stream, name or extent; append is not read.
	/// </summary>
	internal static unsafe int OpenHandleStream(Handle* self, Extent* extent, sbyte* name, Stream2* stream, [MarshalAs(UnmanagedType.U1)] bool append) { return 0; }

	/// <summary>
	/// BindHandleTarget and GetHandleVersion both return 0 and leave target unchanged.
	/// </summary>
	internal static unsafe int BindHandleTarget(Handle* self, Target* target) { return 0; }

	internal static unsafe uint GetHandleVersion(Handle* self) { return 0; }

	/// <summary>
	/// Reader helpers return constants: ready is 1, the buffer and peek results are null, the
	/// position is 0, and seeking returns 0 without moving anything.
	/// </summary>
	internal static unsafe int IsReaderReady(Reader* self) { return 1; }

	internal static unsafe void* GetReaderBuffer(Reader* self) { return null; }

	internal static unsafe void ResetReaderRange(Reader* self, void* first, void* last) { }

	internal static unsafe void* PeekReaderBuffer(Reader* self, void* position) { return null; }

	internal static unsafe uint GetReaderPosition(Reader* self) { return 0; }

	internal static unsafe int SeekReader(Reader* self, int offset, int origin) { return 0; }

	/// <summary>
	/// Unlike the other Handle stubs, this forwards to auub, the same routine the container
	/// Compare*With helpers use.
	/// </summary>
	internal static unsafe int CompareCursorWith(Cursor* self, Handle* other) { return auub(self, (Cursor*)other); }

	internal static unsafe int ProbeCursorMatch(Cursor* self, Probe* probe, int flags) { return 0; }

	/// <summary>
	/// IsCursorOpen always returns 1, and CloseCursor has an empty body, so a cursor still reports
	/// open after it is closed.
	/// </summary>
	internal static unsafe int IsCursorOpen(Cursor* self) { return 1; }

	internal static unsafe void CloseCursor(Cursor* self) { }

	/// <summary>
	/// Grid helpers return constants: 0 for range probes, kind 2, count 0 and 0 for the empty test.
	/// </summary>
	internal static unsafe int ProbeGridRange(Grid* self, uint start, uint end) { return 0; }

	internal static unsafe int GetGridKind(Grid* self) { return 2; }

	internal static unsafe uint GetGridCount(Grid* self) { return 0; }

	internal static unsafe int IsGridEmpty(Grid* self) { return 0; }

	/// <summary>
	/// Track and TrackTag both release through amax after a cast to TrackCore*, so the two types
	/// share one release path.
	/// </summary>
	internal static unsafe void ReleaseTrackHandle(Track* self) { amax((TrackCore*)self); }

	internal static unsafe void ReleaseTrackTag(TrackTag* self) { amax((TrackCore*)self); }

	/// <summary>
	/// Signal and SignalTag likewise share ambc through SignalCore*.
	/// </summary>
	internal static unsafe void ReleaseSignalHandle(Signal* self) { ambc((SignalCore*)self); }

	internal static unsafe void ReleaseSignalTag(SignalTag* self) { ambc((SignalCore*)self); }

	/// <summary>
	/// other is ignored and self is returned.
	/// </summary>
	internal static unsafe Handle* KeepHandleRef(Handle* self, Handle* other) { return self; }

	/// <summary>
	/// other arrives as Handle* and is cast to NativeCompareBase* before avcx compares it; the
	/// result passes through unchanged.
	/// </summary>
	internal static unsafe int CompareSeamWith(NativeCompareBase* self, Handle* other) { return avcx(self, (NativeCompareBase*)other); }

	/// <summary>
	/// Equality maps avcx's result to 1 only when it is 0; any other value, such as -1 or 3, gives
	/// 0. The Facet, Pocket, Tether, Pylon and Mantle Equals helpers follow the same rule with
	/// their own compare routine.
	/// </summary>
	internal static unsafe int SeamEquals(NativeCompareBase* self, NativeCompareBase* other) { return avcx(self, other) == 0 ? 1 : 0; }

	/// <summary>
	/// Returns 0 for any range; neither bound is read.
	/// </summary>
	internal static unsafe int ProbeSeamRange(NativeCompareBase* self, void* first, void* last) { return 0; }

	/// <summary>
	/// Release casts to Handle* and calls auva, the same first step every Dispose*Flags method
	/// takes.
	/// </summary>
	internal static unsafe void ReleaseSeam(NativeCompareBase* self) { auva((Handle*)self); }

	internal static unsafe NativeCompareBase* KeepSeamRef(NativeCompareBase* self, NativeCompareBase* other) { return self; }

	/// <summary>
	/// auva always runs first, whatever the flags. Bit 1 decides whether anything follows, and bit
	/// 4 then picks aurf with 8 over auvc. Traced: flags 0 or 4 run only auva; flags 1 adds
	/// auvc(self); flags 5 adds aurf(self, 8) instead.
	/// </summary>
	internal static unsafe void* DisposeSeamFlags(NativeCompareBase* self, uint flags)
	{
		auva((Handle*)self);
		if ((flags & 1u) != 0u)
		{
			if ((flags & 4u) == 0u)
			{
				auvc(self);
			}
			else
			{
				aurf(self, 8ul);
			}
		}
		// self is returned as a plain pointer value after the calls; it is not dereferenced here.
		return self;
	}

	/// <summary>
	/// Facet comparison and equality both use avdq.
	/// </summary>
	internal static unsafe int CompareFacetWith(Facet* self, Handle* other) { return avdq(self, (Facet*)other); }

	internal static unsafe int FacetEquals(Facet* self, Facet* other) { return avdq(self, other) == 0 ? 1 : 0; }

	internal static unsafe void ReleaseFacet(Facet* self) { auva((Handle*)self); }

	/// <summary>
	/// Same flag logic as DisposeSeamFlags; when bits 1 and 4 are both set, aurf receives 24.
	/// </summary>
	internal static unsafe void* DisposeFacetFlags(Facet* self, uint flags)
	{
		auva((Handle*)self);
		if ((flags & 1u) != 0u)
		{
			if ((flags & 4u) == 0u)
			{
				auvc(self);
			}
			else
			{
				aurf(self, 24ul);
			}
		}
		return self;
	}

	/// <summary>
	/// Pocket comparison and equality both use auzw.
	/// </summary>
	internal static unsafe int ComparePocketWith(Pocket* self, Handle* other) { return auzw(self, (Pocket*)other); }

	internal static unsafe int PocketEquals(Pocket* self, Pocket* other) { return auzw(self, other) == 0 ? 1 : 0; }

	internal static unsafe void ReleasePocket(Pocket* self) { auva((Handle*)self); }

	/// <summary>
	/// Same flag logic; the aurf branch passes 24, the same number Facet uses.
	/// </summary>
	internal static unsafe void* DisposePocketFlags(Pocket* self, uint flags)
	{
		auva((Handle*)self);
		if ((flags & 1u) != 0u)
		{
			if ((flags & 4u) == 0u)
			{
				auvc(self);
			}
			else
			{
				aurf(self, 24ul);
			}
		}
		return self;
	}

	/// <summary>
	/// Tether comparison and equality both use avih.
	/// </summary>
	internal static unsafe int CompareTetherWith(Tether* self, Handle* other) { return avih(self, (Tether*)other); }

	internal static unsafe int TetherEquals(Tether* self, Tether* other) { return avih(self, other) == 0 ? 1 : 0; }

	internal static unsafe void ReleaseTether(Tether* self) { auva((Handle*)self); }

	/// <summary>
	/// Same flag logic; the aurf branch passes 272.
	/// </summary>
	internal static unsafe void* DisposeTetherFlags(Tether* self, uint flags)
	{
		auva((Handle*)self);
		if ((flags & 1u) != 0u)
		{
			if ((flags & 4u) == 0u)
			{
				auvc(self);
			}
			else
			{
				aurf(self, 272ul);
			}
		}
		return self;
	}

	/// <summary>
	/// Pylon comparison and equality both use avdv.
	/// </summary>
	internal static unsafe int ComparePylonWith(Pylon* self, Handle* other) { return avdv(self, (Pylon*)other); }

	internal static unsafe int PylonEquals(Pylon* self, Pylon* other) { return avdv(self, other) == 0 ? 1 : 0; }

	internal static unsafe void ReleasePylon(Pylon* self) { auva((Handle*)self); }

	/// <summary>
	/// Same flag logic; the aurf branch passes 56.
	/// </summary>
	internal static unsafe void* DisposePylonFlags(Pylon* self, uint flags)
	{
		auva((Handle*)self);
		if ((flags & 1u) != 0u)
		{
			if ((flags & 4u) == 0u)
			{
				auvc(self);
			}
			else
			{
				aurf(self, 56ul);
			}
		}
		return self;
	}

	/// <summary>
	/// Mantle comparison and equality both use avfw, with the usual Handle* to Mantle* cast on
	/// other.
	/// </summary>
	internal static unsafe int CompareMantleWith(Mantle* self, Handle* other) { return avfw(self, (Mantle*)other); }

	internal static unsafe int MantleEquals(Mantle* self, Mantle* other) { return avfw(self, other) == 0 ? 1 : 0; }
}
