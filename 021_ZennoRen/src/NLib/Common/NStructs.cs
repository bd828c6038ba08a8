/*
 * Defines fixed memory layouts for metafile headers and rectangles so they can be marshalled to
 * and from native structures. Sequential and explicit layouts with a set packing fix each field's
 * byte offset.
 */
using System;
using System.Runtime.InteropServices;

namespace ZennoRen.NLib.Common
{
  //
  //  Metafile header structures
  //
  [StructLayout(LayoutKind.Sequential)]
  internal struct METAFILEPICT
  {
    public int mm;
    public int xExt;
    public int yExt;
    public IntPtr hMF;
  }

  /// <summary>
  /// Pack = 2 puts the int fields on 2-byte boundaries. The offsets are 0, 2, 4, 6 (mtSize), 10, 12
  /// (mtMaxRecord) and 16, for 18 bytes in all.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal struct METAHEADER
  {
    public short mtType;
    public short mtHeaderSize;
    public short mtVersion;
    public int mtSize;
    public short mtNoObjects;
    public int mtMaxRecord;
    public short mtNoParameters;
  }

  //
  //  Placeable metafile structures
  //

  [StructLayout(LayoutKind.Explicit, Size = 22)]
  internal struct PLACEABLEMETAFILEHEADER
  {
    [FieldOffset(0)]
    public UInt32 Key;
    [FieldOffset(4)]
    public short hMF;
    [FieldOffset(6)]
    public RECTS bbox;
    [FieldOffset(14)]
    public short inch;
    [FieldOffset(16)]
    public int reserved;
    [FieldOffset(20)]
    public short checksum;
  }

  [StructLayout(LayoutKind.Explicit, Size = 8)]
  internal struct RECTS
  {
    [FieldOffset(0)]
    public short Left;
    [FieldOffset(2)]
    public short Top;
    [FieldOffset(4)]
    public short Right;
    [FieldOffset(6)]
    public short Bottom;
  }

  /// <summary>
  /// Uses int fields, unlike the 16-bit RECTS.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal struct RECT
  {
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
  }
}
