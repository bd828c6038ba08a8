using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Owns a native buffer that is released through Module1.FreeNative whenever Dispose runs.
/// </summary>
internal class NativeBufferHolder : FlagHolder, IDisposable
{
	private unsafe sbyte* buffer;

	private unsafe void ReleaseBuffer()
	{
		if (this.buffer != null)
		{
			Module1.FreeNative((void*)this.buffer);
			this.buffer = null;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Runs whatever the value of disposing; the pointer is cleared once released.
		this.ReleaseBuffer();
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
