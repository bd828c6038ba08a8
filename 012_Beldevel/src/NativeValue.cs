/*
 * A 16-byte native value whose copy and destroy operations are forwarded to Module1 routines
 * taking untyped pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue
{
	/// <summary>
	/// Only 8 bytes are declared; the StructLayout Size pads the struct to 16.
	/// </summary>
	private long data;

	[SpecialName]
	public unsafe static void Copy(NativeValue* destination, NativeValue* source)
	{
		Module1.CopyNativeValue((void*)destination, (void*)source);
	}

	[SpecialName]
	public unsafe static void Destroy(NativeValue* value)
	{
		Module1.DestroyNativeValue((void*)value);
	}
}
