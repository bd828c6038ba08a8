/*
 * Copies a managed string into temporary unmanaged ANSI memory and passes it with the target to
 * Module1.jnk. The memory is freed as soon as jnk returns.
 */
using System;
using System.Runtime.InteropServices;

internal class StringMarshaller
{
	public unsafe static void WriteAnsiString(string text, NativeBlock* target)
	{
		IntPtr handle = Marshal.StringToHGlobalAnsi(text);
		sbyte* ansiText = (sbyte*)handle.ToPointer();
		Module1.jnk(target, ansiText);
		Marshal.FreeHGlobal(new IntPtr((void*)ansiText));
	}

	public StringMarshaller()
	{
	}
}
