/*
 * Declares native-layout structs in namespace std. exception_ptr is 16 bytes and is copied and
 * destroyed through Module1's exception-pointer helpers. NativeTrivialCopy has an empty copy
 * constructor, so copying it calls nothing.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct exception_ptr
	{
		/// <summary>
		/// Only one long is declared, while the layout reserves 16 bytes.
		/// </summary>
		private long data;

		public unsafe static void CopyConstruct(exception_ptr* target, exception_ptr* source)
		{
			Module1.__ExceptionPtrCopy(target, source);
		}

		public unsafe static void Destroy(exception_ptr* target)
		{
			Module1.__ExceptionPtrDestroy(target);
		}
	}

	[NativeCppClass]
	internal struct NativeTrivialCopy
	{
		public unsafe static void CopyConstruct(NativeTrivialCopy* target, NativeTrivialCopy* source)
		{
		}
	}
}
