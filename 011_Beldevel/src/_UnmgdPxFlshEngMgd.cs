/*
 * Each struct here reserves a fixed block of bytes whose size is set by the StructLayout Size
 * value, not by its fields, and is marked NativeCppClass. Every opaque struct declares one private
 * Int64 that no code here reads, so the managed size matches the declared native size whatever the
 * field holds. The variants differ only in byte count, in whether they carry UnsafeValueType, and
 * in whether they nest a second fixed-size struct. IndexPair is the one type whose fields are
 * public and meant to be read.
 */
using System;
using System.Runtime.InteropServices;

// The following types are so opaque to managed code that they should not be used as anything
//  other than a pointer to native memory representing the associated class type.  Using them as
//  any other type could cause garbage collection problems.  They need to appear in managed
//  function prototypes to avoid overhead of pointer casting and use checking everywhere they
//  appear.

[StructLayout(LayoutKind.Sequential, Size=0x10)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout16A
{
    /// <summary>
    /// This lone 8-byte field just gives the struct a member, and Size 0x10 pads it to 16 bytes, so
    /// the other 8 bytes have no managed name.
    /// </summary>
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x18)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout24
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x38)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout56
{
    System.Int64 opaque;
}

/// <summary>
/// 0x8EC0 is 36544 bytes (32768 + 3584 + 192), the largest block in the file, and the struct name
/// gives the same figure in decimal.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x8EC0)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct LargeLayout36544
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x08)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout8A
{
    /// <summary>
    /// In the 8-byte types the Int64 fills the whole declared size, so Size adds no padding.
    /// </summary>
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x08)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout8B
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x08)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout8C
{
    System.Int64 opaque;
}

/// <summary>
/// UnsafeValueType makes the runtime treat the value as a buffer that gets overrun checks, and
/// every 32-byte type from here through FixedLayout32H carries it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x20)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout32A
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x20)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout32B
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x20)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout32C
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x20)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout32D
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x20)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout32E
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x20)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout32F
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x20)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout32G
{
    System.Int64 opaque;
    
    /// <summary>
    /// Explicit layout with the field fixed at offset 0 gives a 16-byte nested block that is public
    /// and not CLS compliant, while its enclosing struct has no access modifier.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size=0x10)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType][System.CLSCompliant(false)]
    public struct ExplicitLayout16A
    {
        [FieldOffset(0x00)]
        System.Int64 opaque;
    }
}

[StructLayout(LayoutKind.Sequential, Size=0x20)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout32H
{
    System.Int64 opaque;

    /// <summary>
    /// Same shape as the nested type in FixedLayout32G: 16 bytes, with one field at offset 0.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size=0x10)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType][System.CLSCompliant(false)]
    public struct ExplicitLayout16B
    {
        [FieldOffset(0x00)]
        System.Int64 opaque;
    }
}

[StructLayout(LayoutKind.Sequential, Size=0x80)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout128
{
    System.Int64 opaque;
}

/// <summary>
/// 0x28 is 40 bytes, and this type has no UnsafeValueType, unlike the 32-byte group above it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x28)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout40
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x10)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout16B
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x10)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout16C
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x10)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout16D
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x08)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout8D
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x08)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout8E
{
    System.Int64 opaque;
}

/// <summary>
/// FixedLayout16E and FixedLayout16F carry UnsafeValueType and the other 16-byte types do not, but
/// all of them have the same size and field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x10)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout16E
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x08)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout8F
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x10)][System.Runtime.CompilerServices.NativeCppClass][System.Runtime.CompilerServices.UnsafeValueType]
struct FixedLayout16F
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x08)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout8G
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x10)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout16G
{
    System.Int64 opaque;
}

[StructLayout(LayoutKind.Sequential, Size=0x40)][System.Runtime.CompilerServices.NativeCppClass]
struct FixedLayout64
{
    System.Int64 opaque;

    /// <summary>
    /// This nested type uses sequential layout with Size 0x20, exactly half of the enclosing 0x40
    /// block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x20)][System.Runtime.CompilerServices.NativeCppClass][System.CLSCompliant(false)]
    public struct ExplicitLayout32
    {
        System.Int64 opaque;
    }
}

// Types recognized in the Managed interface but which are not treated as opaque

struct IndexPair
{
    /// <summary>
    /// With C#'s default sequential struct layout and no padding between two ints, the struct is 8
    /// bytes: FirstIndex at offset 0 and SecondIndex at offset 4.
    /// </summary>
    public System.Int32 FirstIndex;
    public System.Int32 SecondIndex;
}
