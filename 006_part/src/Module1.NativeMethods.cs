/*
 * Thin native helpers used by Module1 for C++ objects, containers, strings, files, the registry
 * and dates. The Delete* routines run a cleanup call and then free the object only when bit 0 of
 * their flags is set. Most other helpers are reinterpreting casts, identity returns, size limits,
 * or allocate/release pairs that pass fee and fef a fixed per-element byte size: 8 for doubles,
 * 16, 32, 40 or 96. Placement-construction helpers build values in caller-supplied storage and
 * release it if construction throws. The only shared state is the flag bae, which several startup
 * routines set after calling fid.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Runs gdy on the object, then frees its 120 bytes only if bit 0 of flags is set, so flags 0
	/// cleans up without freeing. It returns self either way, so after a freeing call the result
	/// must not be used.
	/// </summary>
	internal static unsafe void* DeleteXmlModuleData(CXmlModuleData* self, uint flags)
	{
		gdy(self);
		if ((flags & 1u) != 0u)
		{
			delete(self, 120uL);
		}
		return self;
	}

	/// <summary>
	/// Same pattern as DeleteXmlModuleData, for an 80-byte object: gea cleans up, and bit 0 of
	/// flags decides whether the memory is freed.
	/// </summary>
	internal static unsafe void* DeleteXmlEquipmentVariable(CXmlEquipmentVariable* self, uint flags)
	{
		gea(self);
		if ((flags & 1u) != 0u)
		{
			delete(self, 80uL);
		}
		return self;
	}

	/// <summary>
	/// Same pattern for a 176-byte object: gec runs first, then the block is freed only when (flags
	/// &amp; 1) is nonzero.
	/// </summary>
	internal static unsafe void* DeleteXmlEquipmentItem(CXmlEquipmentItem* self, uint flags)
	{
		gec(self);
		if ((flags & 1u) != 0u)
		{
			delete(self, 176uL);
		}
		return self;
	}

	/// <summary>
	/// Reinterprets the pointer as another allocator view. No data moves, so both types must start
	/// at the same address.
	/// </summary>
	internal static unsafe std.adr* gef(std.adu* _Al)
	{
		return (std.adr*)_Al;
	}

	internal static unsafe std.ads* geg(std.adu* _Al)
	{
		return (std.ads*)_Al;
	}

	/// <summary>
	/// Takes no action; the arguments are ignored.
	/// </summary>
	internal static unsafe void geh(std.abq* _Al, std.abq* _Right)
	{
	}

	/// <summary>
	/// Reads the VarXmlDef pointer stored in the first 8 bytes of the iterator.
	/// </summary>
	internal static unsafe MBALXML.VarXmlDef* gei(std.abq* self)
	{
		return *(MBALXML.VarXmlDef**)self;
	}

	/// <summary>
	/// Stores _Parg as the iterator's only state. The container pointer is ignored, so this
	/// iterator has no link back to its container.
	/// </summary>
	internal static unsafe std.abq* gej(std.abq* self, MBALXML.VarXmlDef* _Parg, std._Container_base0* _Pvector)
	{
		*(MBALXML.VarXmlDef**)self = _Parg;
		return self;
	}

	/// <summary>
	/// Frees _Count VarXmlDef elements with a 32-byte element size, the same size gfb and gff use
	/// when allocating.
	/// </summary>
	internal static unsafe void gek(std.ads* _Al, MBALXML.VarXmlDef* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 32uL);
	}

	internal static unsafe MBALXML.VarXmlDef** lix(std.adq* self)
	{
		return (MBALXML.VarXmlDef**)self;
	}

	/// <summary>
	/// 576460752303423487 is (2^64−1)/32 rounded down, the largest count whose size at 32 bytes
	/// each still fits in an unsigned 64-bit value.
	/// </summary>
	internal static unsafe ulong geo(std.abp* _Al)
	{
		return 576460752303423487uL;
	}

	internal static unsafe ulong gfa(std.ads* _Al, std._Nil _Hint)
	{
		return 576460752303423487uL;
	}

	/// <summary>
	/// Allocates room for _Count VarXmlDef elements of 32 bytes each through fee, with _Adjust set
	/// to true.
	/// </summary>
	internal static unsafe MBALXML.VarXmlDef* gfb(std.ads* _Al, ulong _Count)
	{
		return (MBALXML.VarXmlDef*)fee(_Count, 32uL, _Adjust: true);
	}

	internal static unsafe std.adr* liy(std.adq* self)
	{
		return (std.adr*)self;
	}

	internal static unsafe std.ads* liz(std.adq* self)
	{
		return (std.ads*)self;
	}

	/// <summary>
	/// Mirrors gek for the std.adv allocator type, using the same 32-byte element size.
	/// </summary>
	internal static unsafe void gfd(std.adv* _Al, MBALXML.VarXmlDef* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 32uL);
	}

	internal static unsafe std.adr* lja(std.adu* self)
	{
		return (std.adr*)self;
	}

	internal static unsafe std.ads* ljb(std.adu* self)
	{
		return (std.ads*)self;
	}

	internal static unsafe ulong gfe(std.adv* _Al)
	{
		return 576460752303423487uL;
	}

	/// <summary>
	/// Same allocation as gfb, but for the std.adv allocator type.
	/// </summary>
	internal static unsafe MBALXML.VarXmlDef* gff(std.adv* _Al, ulong _Count)
	{
		return (MBALXML.VarXmlDef*)fee(_Count, 32uL, _Adjust: true);
	}

	internal static unsafe ulong gfg(std.adv* _Al)
	{
		return 576460752303423487uL;
	}

	/// <summary>
	/// Identity helpers: each returns its argument unchanged.
	/// </summary>
	internal static unsafe MBALXML.VarXmlDef* gfh(MBALXML.VarXmlDef* _Val)
	{
		return _Val;
	}

	internal static unsafe MBALXML.VarXmlDef* gfi(MBALXML.VarXmlDef* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe MBALXML.VarXmlDef* gfj(MBALXML.VarXmlDef* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Constructs a VarXmlDef at _Ptr from _Val through fys. A null _Ptr returns at once with
	/// nothing built. If fys throws, flag is still false, so the finally block releases the storage
	/// before the exception continues.
	/// </summary>
	internal static unsafe void gfk(std.ads* _Al, MBALXML.VarXmlDef* _Ptr, MBALXML.VarXmlDef* _Val)
	{
		MBALXML.VarXmlDef* result = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			fys(_Ptr, _Val);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(result, _Ptr);
			}
		}
	}

	/// <summary>
	/// Returns the ATL.dn pointer unchanged.
	/// </summary>
	internal static unsafe ATL.dn* gfl(ATL.dn* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Same guarded construction as gfk, but for ATL.dn, copied through iaz. Storage is released
	/// only when iaz throws.
	/// </summary>
	internal static unsafe void gfm(std.wk* _Al, ATL.dn* _Ptr, ATL.dn* _Val)
	{
		ATL.dn* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			iaz(_Ptr, _Val);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// Forwards the range [_First, _Last) and destination _Ptr to gfz, with the allocator
	/// reinterpreted as std.wk. It returns whatever gfz returns.
	/// </summary>
	internal static unsafe ATL.dn* gfp(std.uv* _Al, ATL.dn* _First, ATL.dn* _Last, ATL.dn* _Ptr)
	{
		return gfz(_First, _Last, _Ptr, (std.wk*)_Al);
	}

	/// <summary>
	/// Forwards a VarXmlDef range to gga with the allocator cast to std.ads, and returns its
	/// result.
	/// </summary>
	internal static unsafe MBALXML.VarXmlDef* gfq(std.abp* _Al, MBALXML.VarXmlDef* _First, MBALXML.VarXmlDef* _Last, MBALXML.VarXmlDef* _Ptr)
	{
		return gga(_First, _Last, _Ptr, (std.ads*)_Al);
	}

	internal static unsafe std.ads* gfs(std.ads* _Al)
	{
		return _Al;
	}

	internal static unsafe std.adv* gft(std.adv* _Right)
	{
		return _Right;
	}

	/// <summary>
	/// Same as gfk but with the std.adv allocator type. A null _Ptr is a no-op, and a throwing fys
	/// leads to the release in finally.
	/// </summary>
	internal static unsafe void gfu(std.adv* _Al, MBALXML.VarXmlDef* _Ptr, MBALXML.VarXmlDef* _Val)
	{
		MBALXML.VarXmlDef* result = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			fys(_Ptr, _Val);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(result, _Ptr);
			}
		}
	}

	internal static unsafe ATL.dn* gfw(ATL.dn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Guarded construction of an ATL.dn at _Ptr, the same as gfm but with the std.wv allocator
	/// type.
	/// </summary>
	internal static unsafe void gfx(std.wv* _Al, ATL.dn* _Ptr, ATL.dn* _Val)
	{
		ATL.dn* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			iaz(_Ptr, _Val);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// A third copy of the guarded VarXmlDef construction, for std.adv. The flag is set only after
	/// fys returns.
	/// </summary>
	internal static unsafe void ggb(std.adv* _Al, MBALXML.VarXmlDef* _Ptr, MBALXML.VarXmlDef* _Val)
	{
		MBALXML.VarXmlDef* result = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			fys(_Ptr, _Val);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(result, _Ptr);
			}
		}
	}

	internal static unsafe ATL.dn* ggc(ATL.dn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Guarded ATL.dn construction through iaz; null _Ptr returns early.
	/// </summary>
	internal static unsafe void ggd(std.wv* _Al, ATL.dn* _Ptr, ATL.dn* _Val)
	{
		ATL.dn* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			iaz(_Ptr, _Val);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// Passes the element to ggq with 0 as the second argument. The allocator parameter is unused.
	/// </summary>
	internal static unsafe void gge(std.ads* _Al, MBALXML.VarXmlDef* _Ptr)
	{
		ggq(_Ptr, 0u);
	}

	internal static unsafe MBALXML.VarXmlDef* ggg(MBALXML.VarXmlDef* _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Writes _Src into *_Dest and returns _Dest, so the call can be chained.
	/// </summary>
	internal static unsafe MBALXML.VarXmlDef** ggi(MBALXML.VarXmlDef** _Dest, MBALXML.VarXmlDef* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal static unsafe void ggj(std.adv* _Al, MBALXML.VarXmlDef* _Ptr)
	{
		ggq(_Ptr, 0u);
	}

	internal static unsafe MBALXML.VarXmlDef* ggn(MBALXML.VarXmlDef* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ggo(std.adv* _Al, MBALXML.VarXmlDef* _Ptr)
	{
		ggq(_Ptr, 0u);
	}

	/// <summary>
	/// Guarded ATL.dn construction again, here with the std.wk allocator type.
	/// </summary>
	internal static unsafe void ggp(std.wk* _Al, ATL.dn* _Ptr, ATL.dn* _Val)
	{
		ATL.dn* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			iaz(_Ptr, _Val);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	internal static unsafe ATL.dn* ggr(ATL.dn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Guarded ATL.dn construction, identical in behaviour to ggd.
	/// </summary>
	internal static unsafe void ggs(std.wv* _Al, ATL.dn* _Ptr, ATL.dn* _Val)
	{
		ATL.dn* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			iaz(_Ptr, _Val);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// Identical to ggs.
	/// </summary>
	internal static unsafe void ggt(std.wv* _Al, ATL.dn* _Ptr, ATL.dn* _Val)
	{
		ATL.dn* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			iaz(_Ptr, _Val);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	internal static unsafe void* gia(ulong nSize)
	{
		return @new(nSize);
	}

	internal static unsafe void gib(CException* self)
	{
	}

	/// <summary>
	/// Registers gik to run at process exit through _atexit_m.
	/// </summary>
	internal static unsafe void gij()
	{
		_atexit_m(&gik);
	}

	/// <summary>
	/// Calls fid and then sets the shared flag bae. The same pair appears in gkp, gos, gqo, guw and
	/// gwr.
	/// </summary>
	internal static unsafe void gil()
	{
		fid();
		bae = true;
	}

	/// <summary>
	/// Treats the first 8 bytes of the data block as the BSTR pointer. A zero pointer gives length
	/// 0 without calling SysStringLen; otherwise the length is whatever SysStringLen reports.
	/// </summary>
	internal static unsafe uint BstrLength(_bstr_t.Data_t* self)
	{
		ulong num = (ulong)(*(long*)self);
		uint result = ((num == 0L) ? 0u : SysStringLen(num));
		return result;
	}

	internal static unsafe void giq(CExtFileIOString* self)
	{
	}

	/// <summary>
	/// Each gis overload forwards to its own reader, with the value pointer moved to the first
	/// argument. The overload is chosen by the value's type.
	/// </summary>
	internal static unsafe int gis(CExtFileIOString* self, double* value)
	{
		return giu(value, self);
	}

	internal static unsafe int gis(CExtFileIOString* self, sbyte* value)
	{
		return giv(value, self);
	}

	internal static unsafe int gis(CExtFileIOString* self, int* value)
	{
		return giw(value, self);
	}

	internal static unsafe int gis(CExtFileIOString* self, uint* value)
	{
		return gix(value, self);
	}

	/// <summary>
	/// Kept apart from gis(uint*): it forwards to giy rather than gix, so the two uint readers are
	/// not interchangeable.
	/// </summary>
	internal static unsafe int ljd(CExtFileIOString* self, uint* value)
	{
		return giy(value, self);
	}

	internal static unsafe int gis(CExtFileIOString* self, short* value)
	{
		return giz(value, self);
	}

	internal static unsafe int gis(CExtFileIOString* self, bool* value)
	{
		return gja(value, self);
	}

	/// <summary>
	/// Like ljd, a separately named int reader that forwards to gjb instead of giw.
	/// </summary>
	internal static unsafe int ljc(CExtFileIOString* self, int* value)
	{
		return gjb(value, self);
	}

	/// <summary>
	/// True only when icg returns 0 for the two strings.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool git(ATL.dn* str1, sbyte* psz2)
	{
		return icg(str1, psz2) == 0;
	}

	/// <summary>
	/// Calls the ANSI variant of the Win32 API, so both paths are narrow-character strings.
	/// </summary>
	internal static unsafe uint GetTempFileName(sbyte* lpPathName, sbyte* lpPrefixString, uint uUnique, sbyte* lpTempFileName)
	{
		return GetTempFileNameA(lpPathName, lpPrefixString, uUnique, lpTempFileName);
	}

	internal static unsafe int DeleteFile(sbyte* lpFileName)
	{
		return DeleteFileA(lpFileName);
	}

	/// <summary>
	/// Registers gko as an exit routine.
	/// </summary>
	internal static unsafe void gkn()
	{
		_atexit_m(&gko);
	}

	internal static unsafe void gkp()
	{
		fid();
		bae = true;
	}

	/// <summary>
	/// Truncates the int to its low 8 bits, so 0x141 becomes 0x41.
	/// </summary>
	internal static unsafe sbyte gkq(int* _Meta)
	{
		return (sbyte)(*_Meta);
	}

	/// <summary>
	/// Zero-extends the char through byte, so the sbyte value -1 becomes 255 rather than -1. This
	/// keeps valid characters apart from the -1 marker.
	/// </summary>
	internal static unsafe int gkr(sbyte* _Ch)
	{
		return (byte)(*_Ch);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool gks(int* _Left, int* _Right)
	{
		return *_Left == *_Right;
	}

	/// <summary>
	/// Maps -1 to 0 and passes every other value through. For example, 65 stays 65 and -1 becomes
	/// 0.
	/// </summary>
	internal static unsafe int NotEof(int* _Meta)
	{
		int num = *_Meta;
		int result = ((num != -1) ? num : 0);
		return result;
	}

	/// <summary>
	/// The -1 value used here as end of file, matching the check in ReadByte.
	/// </summary>
	internal static int gku()
	{
		return -1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadByte(sbyte* _Byte, _iobuf* _File)
	{
		int num = fgetc(_File);
		if (num == -1)
		{
			return false;
		}
		*_Byte = (sbyte)num;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WriteByte(sbyte _Byte, _iobuf* _File)
	{
		return fputc(_Byte, _File) != -1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool UnreadByte(sbyte* _Byte, _iobuf* _File)
	{
		return ungetc((byte)(*_Byte), _File) != -1;
	}

	/// <summary>
	/// Reads the character pointer held in the first 8 bytes of the iterator.
	/// </summary>
	internal static unsafe sbyte* gme(std.agk* self)
	{
		return *(sbyte**)self;
	}

	internal static unsafe sbyte* gmw(std.agl* self)
	{
		return *(sbyte**)self;
	}

	/// <summary>
	/// Stores _Parg as the iterator position and ignores the string pointer.
	/// </summary>
	internal static unsafe std.agk* gmx(std.agk* self, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(sbyte**)self = _Parg;
		return self;
	}

	internal static unsafe sbyte* gmy(std.hm* _Al, sbyte* _Val)
	{
		return _Val;
	}

	internal static unsafe sbyte* gna(sbyte* _Val)
	{
		return _Val;
	}

	internal static unsafe std.agl* gnb(std.agl* self, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(sbyte**)self = _Parg;
		return self;
	}

	internal static unsafe sbyte* gne(sbyte* _Val)
	{
		return _Val;
	}

	internal static unsafe std.hm* fmm(std.hm* _Another)
	{
		return _Another;
	}

	internal static unsafe std.hy* fkm(std.hy* _Another)
	{
		return _Another;
	}

	/// <summary>
	/// Registers gor with _atexit_m.
	/// </summary>
	internal static unsafe void goq()
	{
		_atexit_m(&gor);
	}

	internal static unsafe void gos()
	{
		fid();
		bae = true;
	}

	/// <summary>
	/// Calls got with 1 as its first argument. A null key returns 1 and skips the deletion.
	/// Otherwise it returns 0 whatever RegDeleteValueA reports, so 0 does not prove the value was
	/// removed.
	/// </summary>
	internal static unsafe int DeleteRegistryValue(sbyte* sSubKey, sbyte* szValueString, HKEY__* hRoot)
	{
		HKEY__* hkey = got(1u, sSubKey, hRoot);
		if (hkey == null)
		{
			return 1;
		}
		RegDeleteValueA(hkey, szValueString);
		return 0;
	}

	/// <summary>
	/// Registers gqn as an exit routine.
	/// </summary>
	internal static unsafe void gqm()
	{
		_atexit_m(&gqn);
	}

	internal static unsafe void gqo()
	{
		fid();
		bae = true;
	}

	/// <summary>
	/// Hands the SYSTEMTIME to gpb, with the date object reinterpreted as the double it holds at
	/// its start.
	/// </summary>
	internal static unsafe int gqy(ATL.COleDateTime* self, _SYSTEMTIME* systimeSrc)
	{
		return gpb(systimeSrc, (double*)self);
	}

	/// <summary>
	/// Values above the small negative threshold pass through unchanged. Below it, the fractional
	/// part is mirrored about the ceiling. Example: -1.25 has ceiling -1, so the result is -1 -
	/// (-1.25 - -1) = -0.75, and -2.0 stays -2.0.
	/// </summary>
	internal static double DoubleFromDate(double date)
	{
		if (date > 0.0 - 5.787037037037037E-06)
		{
			return date;
		}
		double num = System.Math.Ceiling(date);
		return num - (date - num);
	}

	/// <summary>
	/// These four return fixed constants per structure type (1, 1, 3, 2) and never read self.
	/// </summary>
	internal static unsafe int grc(PVTEOSLUMPRULE_COMPONENT_ADDITION* self)
	{
		return 1;
	}

	internal static unsafe int grd(PVTEOSLUMPRULE_COMPONENT* self)
	{
		return 1;
	}

	internal static unsafe int gre(PVTEOSLUMPRULE* self)
	{
		return 3;
	}

	internal static unsafe int grf(PVTEOSLUMPRULEFOLDER* self)
	{
		return 2;
	}

	internal static unsafe void gro(std.ail* self)
	{
		grt(self);
	}

	internal static unsafe void grq(std.aim* self)
	{
		grv(self);
	}

	/// <summary>
	/// Frees _Count 16-byte elements.
	/// </summary>
	internal static unsafe void grw(std.aip* _Al, std.air* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 16uL);
	}

	/// <summary>
	/// Exposes the first field of the container as a pointer to its element pointer.
	/// </summary>
	internal static unsafe std.air** grz(std.ain* self)
	{
		return (std.air**)self;
	}

	internal static unsafe std.aip* gsa(std.ain* self)
	{
		return (std.aip*)self;
	}

	/// <summary>
	/// Takes no action.
	/// </summary>
	internal static unsafe void gsb(std.ain* self)
	{
	}

	internal static unsafe void gsc(std.ail* self, std.air* _First, std.air* _Last)
	{
	}

	/// <summary>
	/// Frees _Count elements of 40 bytes each; gsp does the same for another allocator type.
	/// </summary>
	internal static unsafe void gsd(std.ais* _Al, std.aiu* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 40uL);
	}

	internal static unsafe std.aiu** gsg(std.aio* self)
	{
		return (std.aiu**)self;
	}

	internal static unsafe std.ais* gsh(std.aio* self)
	{
		return (std.ais*)self;
	}

	internal static unsafe void gsi(std.aio* self)
	{
	}

	internal static unsafe std.aip* gsk(std.aiv* self)
	{
		return (std.aip*)self;
	}

	internal static unsafe std.aiw* gsl(std.ain* self)
	{
		return (std.aiw*)self;
	}

	/// <summary>
	/// Same 16-byte release as grw, for the std.aix allocator.
	/// </summary>
	internal static unsafe void gsm(std.aix* _Al, std.air* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 16uL);
	}

	internal static unsafe std.ais* gsn(std.aiy* self)
	{
		return (std.ais*)self;
	}

	internal static unsafe std.aiz* gso(std.aio* self)
	{
		return (std.aiz*)self;
	}

	internal static unsafe void gsp(std.aja* _Al, std.aiu* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 40uL);
	}

	internal static unsafe std.aiw* gsq(std.aiv* self)
	{
		return (std.aiw*)self;
	}

	internal static unsafe std.aiz* gsr(std.aiy* self)
	{
		return (std.aiz*)self;
	}

	/// <summary>
	/// Takes no action; the range is not touched.
	/// </summary>
	internal static unsafe void gsu(std.air* _First, std.air* _Last, std.aip* _Al)
	{
	}

	internal static unsafe std.aip* gsx(std.aip* _Right)
	{
		return _Right;
	}

	internal static unsafe std.ais* gsz(std.ais* _Right)
	{
		return _Right;
	}

	internal static unsafe std.aix* gta(std.aix* _Right)
	{
		return _Right;
	}

	internal static unsafe std.aja* gtb(std.aja* _Right)
	{
		return _Right;
	}

	/// <summary>
	/// Takes no action; all four arguments are ignored.
	/// </summary>
	internal static unsafe void gtc(std.air* A_0, std.air* A_1, std.aip* A_2, std.uj A_3)
	{
	}

	internal static unsafe std.aiu* gte(std.aiu* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Registers guv with _atexit_m.
	/// </summary>
	internal static unsafe void guu()
	{
		_atexit_m(&guv);
	}

	internal static unsafe void guw()
	{
		fid();
		bae = true;
	}

	/// <summary>
	/// Forwards to DispatchMessageA, the ANSI variant.
	/// </summary>
	internal static unsafe long DispatchMessage(tagMSG* lpMsg)
	{
		return DispatchMessageA(lpMsg);
	}

	/// <summary>
	/// Forwards to MessageBoxA and returns the button result it reports.
	/// </summary>
	internal static unsafe int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
	{
		return MessageBoxA(hWnd, lpText, lpCaption, uType);
	}

	/// <summary>
	/// Calls AfxTryCleanup for this exception link; self is not read.
	/// </summary>
	internal static unsafe void gwd(AFX_EXCEPTION_LINK* self)
	{
		AfxTryCleanup();
	}

	/// <summary>
	/// Zeroes the 8-byte time value and returns self.
	/// </summary>
	internal static unsafe ATL.CTime* gwe(ATL.CTime* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Calls iea with 0 and -1 as its range arguments.
	/// </summary>
	internal static unsafe void RemoveAllStrings(CStringArray* self)
	{
		iea(self, 0L, -1L);
	}

	/// <summary>
	/// Registers gwq as an exit routine.
	/// </summary>
	internal static unsafe void gwp()
	{
		_atexit_m(&gwq);
	}

	internal static unsafe void gwr()
	{
		fid();
		bae = true;
	}

	/// <summary>
	/// Forwards to ids with the character to remove.
	/// </summary>
	internal static unsafe void RemoveChar(ATL.dn* sString, sbyte c)
	{
		ids(sString, c);
	}

	/// <summary>
	/// Passes only character 32, a space, so tabs and line breaks are kept.
	/// </summary>
	internal static unsafe void RemoveWhitespace(ATL.dn* sString)
	{
		RemoveChar(sString, 32);
	}

	/// <summary>
	/// Passes the string to idm, treating the stream as its ATL.dn string, and returns self so
	/// calls can be chained.
	/// </summary>
	internal static unsafe CUtlStringStream* gwz(CUtlStringStream* self, sbyte* s)
	{
		idm((ATL.dn*)self, s);
		return self;
	}

	/// <summary>
	/// Same as the sbyte* overload, with the source string reinterpreted as ATL.fy.
	/// </summary>
	internal static unsafe CUtlStringStream* gwz(CUtlStringStream* self, ATL.dn* s)
	{
		idm((ATL.dn*)self, (ATL.fy*)s);
		return self;
	}

	/// <summary>
	/// Passes both arrays to fqm as std.uv containers; self is the first argument and cl the
	/// second.
	/// </summary>
	internal static unsafe void gxi(CUtlStringArray* self, CUtlStringArray* cl)
	{
		fqm((std.uv*)self, (std.uv*)cl);
	}

	internal static unsafe double* gxl(ald* self)
	{
		return *(double**)self;
	}

	/// <summary>
	/// Reads the pointer in the first 8 bytes and passes it to ibe only when it is nonzero.
	/// </summary>
	internal static unsafe void gxm(ald* self)
	{
		ulong num = (ulong)(*(long*)self);
		if (num != 0L)
		{
			ibe(num);
		}
	}

	/// <summary>
	/// Indexes the double array whose base pointer is in the first 8 bytes, with no bounds check.
	/// For example, _Pos 3 gives base + 24.
	/// </summary>
	internal static unsafe double* lip(std.ut* self, ulong _Pos)
	{
		return (double*)(*(long*)self + (long)(_Pos * 8));
	}

	internal static unsafe std.alf** gxu(std.ale* self)
	{
		return (std.alf**)self;
	}

	/// <summary>
	/// Follows the stored node pointer and returns the address 8 bytes into that node. gxw does the
	/// same at 16 bytes, and gxx returns the pointer itself.
	/// </summary>
	internal static unsafe std.alf** gxv(std.alc* self)
	{
		return (std.alf**)(*(long*)self + 8L);
	}

	internal static unsafe std.alf** gxw(std.alc* self)
	{
		return (std.alf**)(*(long*)self + 16L);
	}

	internal static unsafe std.alf** gxx(std.alc* self)
	{
		return *(std.alf***)self;
	}

	internal static unsafe std.ct** gyb(std.wh* self)
	{
		return (std.ct**)self;
	}

	internal static unsafe std.wo* gyc(std.wh* self)
	{
		return (std.wo*)self;
	}

	/// <summary>
	/// Takes no action.
	/// </summary>
	internal static unsafe void gyd(std.wh* self)
	{
	}

	internal static unsafe void gye(std.ur* _Al, std.ct* A_0, std.ct* A_1)
	{
	}

	internal static unsafe std.xk* gyj(std.wi* self)
	{
		return (std.xk*)self;
	}

	internal static unsafe void gyk(std.wi* self)
	{
	}

	/// <summary>
	/// Takes no action; both pointer arguments are ignored.
	/// </summary>
	internal static unsafe void gyl(std.ut* self, double* A_0, double* A_1)
	{
	}

	internal static unsafe void gyo(std.ut* self, double* _First, double* _Last)
	{
	}

	/// <summary>
	/// Frees _Count 96-byte nodes, the size hcs and hcv allocate.
	/// </summary>
	internal static unsafe void gyr(std.alg* _Al, std.alf* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 96uL);
	}

	internal static unsafe std.alf** ljf(std.ale* self)
	{
		return (std.alf**)self;
	}

	internal static unsafe std.alh* gys(std.ale* self)
	{
		return (std.alh*)self;
	}

	internal static unsafe std.alg* gyt(std.ale* self)
	{
		return (std.alg*)self;
	}

	/// <summary>
	/// Reinterprets the node's first field as a pointer to its link pointer.
	/// </summary>
	internal static unsafe std.alf** gyx(std.alf* _Pnode)
	{
		return (std.alf**)_Pnode;
	}

	internal static unsafe std.wo* gyz(std.xc* self)
	{
		return (std.wo*)self;
	}

	internal static unsafe std.ct** lji(std.wh* self)
	{
		return (std.ct**)self;
	}

	internal static unsafe std.xd* gza(std.wh* self)
	{
		return (std.xd*)self;
	}

	/// <summary>
	/// Largest count for 32-byte elements, computed as in geo.
	/// </summary>
	internal static unsafe ulong gze(std.ur* _Al)
	{
		return 576460752303423487uL;
	}

	internal static unsafe std.xk* gzh(std.xf* self)
	{
		return (std.xk*)self;
	}

	/// <summary>
	/// 2305843009213693951 is (2^64−1)/8 rounded down, the largest count of 8-byte doubles whose
	/// byte size fits in 64 bits.
	/// </summary>
	internal static unsafe ulong gzl(std.ut* self)
	{
		return 2305843009213693951uL;
	}

	internal static unsafe std.alk* gzn(std.alj* self)
	{
		return (std.alk*)self;
	}

	internal static unsafe std.alh* gzo(std.alk* self)
	{
		return (std.alh*)self;
	}

	internal static unsafe std.alg* gzp(std.alk* self)
	{
		return (std.alg*)self;
	}

	internal static unsafe std.alf** gzt(std.alf* _Pnode)
	{
		return (std.alf**)_Pnode;
	}

	/// <summary>
	/// Frees _Count 96-byte nodes with the std.all allocator type.
	/// </summary>
	internal static unsafe void gzv(std.all* _Al, std.alf* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 96uL);
	}

	internal static unsafe std.alh* ljm(std.ale* self)
	{
		return (std.alh*)self;
	}

	internal static unsafe std.xd* gzw(std.xc* self)
	{
		return (std.xd*)self;
	}

	internal static unsafe ulong gzx(std.wo* self, std._Nil _Hint)
	{
		return 576460752303423487uL;
	}

	/// <summary>
	/// Frees _Count 32-byte elements, matching the allocation in gzz.
	/// </summary>
	internal static unsafe void gzy(std.wo* _Al, std.ct* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 32uL);
	}

	/// <summary>
	/// Allocates _Count elements of 32 bytes through fee.
	/// </summary>
	internal static unsafe std.ct* gzz(std.wo* _Al, ulong _Count)
	{
		return (std.ct*)fee(_Count, 32uL, _Adjust: true);
	}

	internal static unsafe std.xd* ljp(std.wh* self)
	{
		return (std.xd*)self;
	}

	internal static unsafe std.wo* ljj(std.wh* self)
	{
		return (std.wo*)self;
	}

	internal static unsafe ulong hab(std.xk* _Al, std._Nil _Hint)
	{
		return 2305843009213693951uL;
	}

	/// <summary>
	/// Frees _Count doubles at 8 bytes each, matching had.
	/// </summary>
	internal static unsafe void hac(std.xk* _Al, double* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 8uL);
	}

	/// <summary>
	/// Allocates _Count doubles at 8 bytes each.
	/// </summary>
	internal static unsafe double* had(std.xk* _Al, ulong _Count)
	{
		return (double*)fee(_Count, 8uL, _Adjust: true);
	}

	internal static unsafe std.xk* ljl(std.wi* self)
	{
		return (std.xk*)self;
	}

	internal static unsafe std.alk* ljr(std.alj* self)
	{
		return (std.alk*)self;
	}

	internal static unsafe std.alh* ljs(std.alk* self)
	{
		return (std.alh*)self;
	}

	internal static unsafe std.xd* lju(std.xc* self)
	{
		return (std.xd*)self;
	}

	internal static unsafe std.wo* ljo(std.xc* self)
	{
		return (std.wo*)self;
	}

	internal static unsafe ulong haf(std.xe* _Al)
	{
		return 576460752303423487uL;
	}

	/// <summary>
	/// Allocates 32-byte elements for the std.xe allocator; hah releases them with the same size.
	/// </summary>
	internal static unsafe std.ct* hag(std.xe* _Al, ulong _Count)
	{
		return (std.ct*)fee(_Count, 32uL, _Adjust: true);
	}

	internal static unsafe void hah(std.xe* _Al, std.ct* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 32uL);
	}

	internal static unsafe std.xk* ljq(std.xf* self)
	{
		return (std.xk*)self;
	}

	internal static unsafe ulong hai(std.xn* _Al)
	{
		return 2305843009213693951uL;
	}

	/// <summary>
	/// Allocates 8-byte doubles for the std.xn allocator; hak releases them.
	/// </summary>
	internal static unsafe double* haj(std.xn* _Al, ulong _Count)
	{
		return (double*)fee(_Count, 8uL, _Adjust: true);
	}

	internal static unsafe void hak(std.xn* _Al, double* _Ptr, ulong _Count)
	{
		fef(_Ptr, _Count, 8uL);
	}

	internal static unsafe ulong hal(std.xe* self)
	{
		return 576460752303423487uL;
	}

	internal static unsafe ulong ham(std.xn* self)
	{
		return 2305843009213693951uL;
	}

	internal static unsafe std.ct* hap(std.ct* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ct* haq(std.ct* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe std.ct* har(std.ct* _Arg)
	{
		return _Arg;
	}

	internal static unsafe double* hat(double* _Val)
	{
		return _Val;
	}

	internal static unsafe double* hau(double* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe double* hav(double* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the double only when _Ptr is non-null; a null destination is a no-op.
	/// </summary>
	internal static unsafe void haw(std.xk* _Al, double* _Ptr, double* _Val)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}

	internal static unsafe std.ali* hax(std.ali* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Passes the node value to hbz with 0 as the second argument.
	/// </summary>
	internal static unsafe void hay(std.alg* _Al, std.ali* _Ptr)
	{
		hbz(_Ptr, 0u);
	}

	internal static unsafe void hba(double* _First, double* _Last, std.xk* _Al)
	{
	}

	/// <summary>
	/// Forwards the range and destination to hbl, with the allocator cast to std.wo.
	/// </summary>
	internal static unsafe std.ct* hbb(std.ur* _Al, std.ct* _First, std.ct* _Last, std.ct* _Ptr)
	{
		return hbl(_First, _Last, _Ptr, (std.wo*)_Al);
	}

	internal static unsafe std.ct* hbd(std.ct* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.alb* hbe(std.alb* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same null-guarded double copy as haw.
	/// </summary>
	internal static unsafe void hbh(std.xn* _Al, double* _Ptr, double* _Val)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}

	internal static unsafe void hbi(std.all* _Al, std.ali* _Ptr)
	{
		hbz(_Ptr, 0u);
	}

	internal static unsafe void hbk(double* A_0, double* A_1, std.xk* A_2, std.uj A_3)
	{
	}

	internal static unsafe void hbq(std.xn* _Al, double* _Ptr, double* _Val)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}

	internal static unsafe void hbr(std.all* _Al, std.ali* _Ptr)
	{
		hbz(_Ptr, 0u);
	}

	internal static unsafe std.ct* hbt(std.ct* _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Writes _Src into *_Dest and returns _Dest.
	/// </summary>
	internal static unsafe std.ct** hbv(std.ct** _Dest, std.ct* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal static unsafe double* hbw(double* _Src)
	{
		return _Src;
	}

	internal static unsafe double** hby(double** _Dest, double* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	/// <summary>
	/// Reads the node pointer in the iterator's first 8 bytes.
	/// </summary>
	internal static unsafe std.alf* hcb(std.alp* self)
	{
		return *(std.alf**)self;
	}

	/// <summary>
	/// Calls hct on the iterator viewed as its base type, then returns self.
	/// </summary>
	internal static unsafe std.alq* hcc(std.alq* self)
	{
		hct((std.alp*)self);
		return self;
	}

	/// <summary>
	/// Stores _Pnode as the iterator position; the list pointer is ignored.
	/// </summary>
	internal static unsafe std.alq* hcd(std.alq* self, std.alf* _Pnode, std.alh* _Plist)
	{
		*(std.alf**)self = _Pnode;
		return self;
	}

	/// <summary>
	/// Equal when both iterators hold the same node pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool hce(std.alr* self, std.alr* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal static unsafe std.als* hcf(std.ale* self)
	{
		return (std.als*)self;
	}

	/// <summary>
	/// Frees one 96-byte node.
	/// </summary>
	internal static unsafe void hcg(std.ale* _Al, std.alf* _Pnode)
	{
		fef(_Pnode, 1uL, 96uL);
	}

	/// <summary>
	/// Reinterprets the stored value as std.ct; both start at the same address.
	/// </summary>
	internal static unsafe std.ct* hck(std.alc* self, std.ali* _Val)
	{
		return (std.ct*)_Val;
	}

	/// <summary>
	/// Less-than test: true only when gxs returns a negative result for left against right.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool hcn(std.als* _Pr, std.ct* _Left, std.ct* _Right)
	{
		return gxs(_Left, _Right) < 0;
	}

	internal static unsafe std.als* hco(std.alj* self)
	{
		return (std.als*)self;
	}

	internal static unsafe std.alr* hcp(std.alr* self)
	{
		hct((std.alp*)self);
		return self;
	}

	internal static unsafe std.alr* hcq(std.alr* self, std.alf* _Pnode, std.alh* _Plist)
	{
		*(std.alf**)self = _Pnode;
		return self;
	}

	/// <summary>
	/// Allocates _Count 96-byte nodes.
	/// </summary>
	internal static unsafe std.alf* hcs(std.alg* _Al, ulong _Count)
	{
		return (std.alf*)fee(_Count, 96uL, _Adjust: true);
	}

	internal static unsafe std.alp* hcu(std.alp* self, std.alf* _Pnode, std.alh* _Plist)
	{
		*(std.alf**)self = _Pnode;
		return self;
	}

	internal static unsafe std.alf* hcv(std.all* _Al, ulong _Count)
	{
		return (std.alf*)fee(_Count, 96uL, _Adjust: true);
	}

	/// <summary>
	/// Constructs the value through heh only when _Ptr is non-null.
	/// </summary>
	internal static unsafe void hcx(std.alg* _Al, std.ali* _Ptr, std.alb* _Val)
	{
		if (_Ptr != null)
		{
			heh(_Ptr, _Val);
		}
	}

	internal static unsafe std.ali* hcy(std.ali* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns self; the two pointer arguments are ignored.
	/// </summary>
	internal static unsafe std._Really_trivial_ptr_iterator_tag* hdf(std._Really_trivial_ptr_iterator_tag* self, double** A_0, double** A_1)
	{
		return self;
	}

	internal static unsafe std.alf** hdh(std.alf** _Val)
	{
		return _Val;
	}

	internal static unsafe void hdi(std.alg* _Al, std.alf** _Ptr)
	{
	}

	/// <summary>
	/// Copies the 8-byte link pointer into *_Ptr only when _Ptr is non-null.
	/// </summary>
	internal static unsafe void hdj(std.alg* _Al, std.alf** _Ptr, std.alf** _Val)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)_Val;
		}
	}

	/// <summary>
	/// Reinterprets the stored value as std.ct without moving data.
	/// </summary>
	internal static unsafe std.ct* hdk(std.ali* _Val)
	{
		return (std.ct*)_Val;
	}
}
