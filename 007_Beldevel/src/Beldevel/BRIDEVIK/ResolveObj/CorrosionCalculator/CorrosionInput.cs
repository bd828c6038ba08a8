/*
 * Exposes fifteen double values to the open-server data interface and serialises them, plus
 * CALCTYPE and PHMODE, to a byte stream. DataServer matches a request against this object's label,
 * then exchanges each value with the server through ds in a fixed order, stopping at the first
 * nonzero status. GetStream and SetStream write and read one chunk per value, so the field order
 * in both must stay identical. Dispose funnels into Dispose(bool), which chooses between CleanUp
 * and ReleaseUnmanaged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator;

public partial class CorrosionInput : RslvOpenServerObj, IDisposable
{
	/// <summary>
	/// Native handle passed to the constructor, stored as given with no null check.
	/// </summary>
	private unsafe CorrosionNativeHandle* nativeCorrosion;

	/// <summary>
	/// Written as the first chunk of every stream GetStream produces.
	/// </summary>
	internal static int ExportVersion = 1;

	public unsafe CorrosionInput(CorrosionNativeHandle* pCro)
	{
		nativeCorrosion = pCro;
	}

	private void CleanUp()
	{
	}

	private void ReleaseUnmanaged()
	{
	}

	/// <summary>
	/// Returns 0 without touching any value when the request does not match this object's label.
	/// Otherwise the ds calls run in order, and the first nonzero status skips the rest; skipped
	/// locals keep their starting values, so the write-back leaves those properties unchanged.
	/// Example: if the call for allowableMetalLoss returns 2, then life and availability may have
	/// changed, the other thirteen properties get their own values back, a List request gets the
	/// label appended, and 2 is returned.
	/// </summary>
	public override int DataServer(RslvOpenServerData osData)
	{
		RslvOpenServerData.subStringData subStringData = osData.IsName(GetDataServerLabel(), true);
		if (subStringData == null)
		{
			return 0;
		}
		// These are copies taken because ds needs a ref. A value ds writes into a local is
		// assigned back to its property after the calls.
		double life = LIFE;
		double availability = AVAIL;
		double allowableMetalLoss = ALLOW;
		double pH = PH;
		double pipeDiameter = DIAM;
		double liquidVelocity = VSL;
		double gasVelocity = VSG;
		double liquidDensity = RHOL;
		double gasDensity = RHOG;
		double liquidViscosity = MUL;
		double gasViscosity = MUG;
		double systemPressure = PRS;
		double temperature = TMP;
		double co2 = CO2;
		double inhibitorRate = INHRATE;
		// Each call pairs a resource-string name with a variable ID in this object's context, and
		// the IDs run consecutively from 15572 to 15586 in the same order as the values.
		int status = osData.ds(ResourceStrings.GetString(19293), ref life, new RslvOpenServerVarID(ContextId, 15572));
		if (status == 0)
		{
			status = osData.ds(ResourceStrings.GetString(19288), ref availability, new RslvOpenServerVarID(ContextId, 15573));
			if (status == 0)
			{
				status = osData.ds(ResourceStrings.GetString(19286), ref allowableMetalLoss, new RslvOpenServerVarID(ContextId, 15574));
				if (status == 0)
				{
					status = osData.ds(ResourceStrings.GetString(19276), ref pH, new RslvOpenServerVarID(ContextId, 15575));
					if (status == 0)
					{
						status = osData.ds(ResourceStrings.GetString(19273), ref pipeDiameter, new RslvOpenServerVarID(ContextId, 15576));
						if (status == 0)
						{
							status = osData.ds(ResourceStrings.GetString(19268), ref liquidVelocity, new RslvOpenServerVarID(ContextId, 15577));
							if (status == 0)
							{
								status = osData.ds(ResourceStrings.GetString(19264), ref gasVelocity, new RslvOpenServerVarID(ContextId, 15578));
								if (status == 0)
								{
									status = osData.ds(ResourceStrings.GetString(19388), ref liquidDensity, new RslvOpenServerVarID(ContextId, 15579));
									if (status == 0)
									{
										status = osData.ds(ResourceStrings.GetString(19387), ref gasDensity, new RslvOpenServerVarID(ContextId, 15580));
										if (status == 0)
										{
											status = osData.ds(ResourceStrings.GetString(19382), ref liquidViscosity, new RslvOpenServerVarID(ContextId, 15581));
											if (status == 0)
											{
												status = osData.ds(ResourceStrings.GetString(19378), ref gasViscosity, new RslvOpenServerVarID(ContextId, 15582));
												if (status == 0)
												{
													status = osData.ds(ResourceStrings.GetString(19374), ref systemPressure, new RslvOpenServerVarID(ContextId, 15583));
													if (status == 0)
													{
														status = osData.ds(ResourceStrings.GetString(19370), ref temperature, new RslvOpenServerVarID(ContextId, 15584));
														if (status == 0)
														{
															status = osData.ds(ResourceStrings.GetString(19366), ref co2, new RslvOpenServerVarID(ContextId, 15585));
															if (status == 0)
															{
																status = osData.ds(ResourceStrings.GetString(19362), ref inhibitorRate, new RslvOpenServerVarID(ContextId, 15586));
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Runs whatever the status, so a call that fails still stores whatever ds left in its
		// local.
		LIFE = life; AVAIL = availability; ALLOW = allowableMetalLoss; PH = pH; DIAM = pipeDiameter;
		VSL = liquidVelocity; VSG = gasVelocity; RHOL = liquidDensity; RHOG = gasDensity; MUL = liquidViscosity;
		MUG = gasViscosity; PRS = systemPressure; TMP = temperature; CO2 = co2; INHRATE = inhibitorRate;
		// A positive status on a List request also adds this object's label to the output.
		if (status > 0 && osData.FunctionType == RslvFuncType.List)
		{
			osData.AppendString(GetDataServerLabel());
		}
		return status;
	}

	public override string GetDataServerLabel()
	{
		return ResourceStrings.GetString(19354);
	}

	/// <summary>
	/// Writes ExportVersion, then CALCTYPE and PHMODE, then the fifteen doubles, each as its own
	/// chunk in the machine's byte order. SetStream must read them back in exactly this order. Any
	/// exception returns 1 and leaves the chunks already written in the stream, and success returns
	/// 0.
	/// </summary>
	public int GetStream(WrkByteStreamer str)
	{
		try
		{
			str.Write(BitConverter.GetBytes(ExportVersion));
			str.Write(BitConverter.GetBytes(CALCTYPE));
			str.Write(BitConverter.GetBytes(PHMODE));
			str.Write(BitConverter.GetBytes(LIFE));
			str.Write(BitConverter.GetBytes(AVAIL));
			str.Write(BitConverter.GetBytes(ALLOW));
			str.Write(BitConverter.GetBytes(PH));
			str.Write(BitConverter.GetBytes(DIAM));
			str.Write(BitConverter.GetBytes(VSL));
			str.Write(BitConverter.GetBytes(VSG));
			str.Write(BitConverter.GetBytes(RHOL));
			str.Write(BitConverter.GetBytes(RHOG));
			str.Write(BitConverter.GetBytes(MUL));
			str.Write(BitConverter.GetBytes(MUG));
			str.Write(BitConverter.GetBytes(PRS));
			str.Write(BitConverter.GetBytes(TMP));
			str.Write(BitConverter.GetBytes(CO2));
			str.Write(BitConverter.GetBytes(INHRATE));
		}
		catch (Exception)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Reads chunks in the order GetStream writes them, with CALCTYPE and PHMODE read as Int32 and
	/// the rest as Double. An exception returns 1, and the fields read before it stay overwritten,
	/// so the object can be left partly updated.
	/// </summary>
	public int SetStream(WrkByteStreamer str)
	{
		try
		{
			// The version chunk is consumed first so that each later read lines up with the field
			// GetStream wrote in that position.
			int version = BitConverter.ToInt32(str.Read(), 0);
			CALCTYPE = BitConverter.ToInt32(str.Read(), 0);
			PHMODE = BitConverter.ToInt32(str.Read(), 0);
			LIFE = BitConverter.ToDouble(str.Read(), 0);
			AVAIL = BitConverter.ToDouble(str.Read(), 0);
			ALLOW = BitConverter.ToDouble(str.Read(), 0);
			PH = BitConverter.ToDouble(str.Read(), 0);
			DIAM = BitConverter.ToDouble(str.Read(), 0);
			VSL = BitConverter.ToDouble(str.Read(), 0);
			VSG = BitConverter.ToDouble(str.Read(), 0);
			RHOL = BitConverter.ToDouble(str.Read(), 0);
			RHOG = BitConverter.ToDouble(str.Read(), 0);
			MUL = BitConverter.ToDouble(str.Read(), 0);
			MUG = BitConverter.ToDouble(str.Read(), 0);
			PRS = BitConverter.ToDouble(str.Read(), 0);
			TMP = BitConverter.ToDouble(str.Read(), 0);
			CO2 = BitConverter.ToDouble(str.Read(), 0);
			INHRATE = BitConverter.ToDouble(str.Read(), 0);
		}
		catch (Exception)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Suppressing finalization afterwards means the disposing=false branch is not reached through
	/// this object's finalizer once Dispose has run.
	/// </summary>
	public sealed override void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// disposing is true from the public Dispose and runs full cleanup; otherwise only unmanaged state is
	/// released.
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
