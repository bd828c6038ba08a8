/*
 * Exposes three double result values to the open-server data interface and writes them to a byte
 * stream after a version chunk. DataServer exchanges them with the server through ds in a fixed
 * order. Dispose routes through Dispose(bool), and both of its branches end in ReleaseUnmanaged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using PxManagedUtils;
using Beldevel.BRIDEVIK.ResolveObj.PxMathLib;

namespace Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator;

public partial class CorrosionOutput : RslvOpenServerObj, IDisposable
{
	private unsafe CorrosionNativeHandle* nativeCorrosion;

	internal DataSet Results;

	internal static int ExportVersion = 1;

	public unsafe CorrosionOutput(CorrosionNativeHandle* pCro)
	{
		nativeCorrosion = pCro;
	}

	/// <summary>
	/// Delegating here means the explicit Dispose path releases unmanaged state too.
	/// </summary>
	private void CleanUp()
	{
		ReleaseUnmanaged();
	}

	private void ReleaseUnmanaged()
	{
	}

	/// <summary>
	/// Unlike the input class, each value is stored back right after its own ds call. A nonzero
	/// status skips the later calls, so the values after the failing one are neither exchanged nor
	/// reassigned.
	/// </summary>
	public override int DataServer(RslvOpenServerData osData)
	{
		RslvOpenServerData.subStringData subStringData = osData.IsName(GetDataServerLabel(), true);
		if (subStringData == null)
		{
			return 0;
		}
		// Values are copied into locals because ds takes them by ref. A value ds writes into a
		// local is stored back on the object right after its call.
		double uninhibitedRate = UNHRATE;
		int status = osData.ds(ResourceStrings.GetString(19201), ref uninhibitedRate, new RslvOpenServerVarID(ContextId, 15587));
		UNHRATE = uninhibitedRate;
		if (status == 0)
		{
			double corrosionRate = CRSRATE;
			status = osData.ds(ResourceStrings.GetString(19321), ref corrosionRate, new RslvOpenServerVarID(ContextId, 15588));
			CRSRATE = corrosionRate;
			if (status == 0)
			{
				double corrosionLevel = CRSLVL;
				status = osData.ds(ResourceStrings.GetString(19313), ref corrosionLevel, new RslvOpenServerVarID(ContextId, 15589));
				CRSLVL = corrosionLevel;
			}
		}
		if (status > 0 && osData.FunctionType == RslvFuncType.List)
		{
			osData.AppendString(GetDataServerLabel());
		}
		return status;
	}

	public override string GetDataServerLabel()
	{
		return ResourceStrings.GetString(19310);
	}

	/// <summary>
	/// Writes ExportVersion followed by the three doubles as separate chunks. An exception returns
	/// 1, possibly after some chunks were already written, and success returns 0.
	/// </summary>
	public int GetStream(WrkByteStreamer str)
	{
		try
		{
			str.Write(BitConverter.GetBytes(ExportVersion));
			str.Write(BitConverter.GetBytes(UNHRATE));
			str.Write(BitConverter.GetBytes(CRSRATE));
			str.Write(BitConverter.GetBytes(CRSLVL));
		}
		catch (Exception)
		{
			return 1;
		}
		return 0;
	}

	public sealed override void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// disposing true means an explicit Dispose. False means finalizer-style cleanup, which only releases
	/// unmanaged state.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			CleanUp();
			return;
		}
		ReleaseUnmanaged();
	}
}
