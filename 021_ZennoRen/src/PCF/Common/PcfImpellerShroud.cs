/*
 * Builds one impeller shroud record from a settings string of name=value pairs. Each value is
 * looked up under the property's own name, and every length is divided by 1000 so millimetre input
 * is stored in metres.
 */
using System;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	/// <summary>
	/// This class is used for the ImpellerShrouds for multistage pumps.
	/// This data is used to calculate the Internal Recirculation flow for each stage. 
	/// </summary>
	/// sample: StageSequenceNo=1;SealDiameter=34.5;SealLength=1.5;RadialClearance=0.075;SurfaceRoughness=0.0005;
	internal class PcfImpellerShroud : PcfBase
	{
		private Int32 m_StageSequenceNo; // [-]
		private Double m_SealDiameter;  // [m]
		private Double m_SealLength;	// [m]
		private Double m_RadialClearance;	// [m]
		private Double m_SurfaceRoughness;	// [m]

		public PcfImpellerShroud(string impellerShroudSettings)
		{
			// The settings string must not be null, because Replace is called on it directly. Line
			// breaks are removed and outer semicolons are trimmed, so a string made only of those
			// leaves every value at zero.
			string settings = impellerShroudSettings.Replace("\r\n", "").Trim (new Char[]{';'});

			if(settings.Length > 0)
			{	
				// Keys are taken from the property names via LinqLib.GetName, so renaming a
				// property changes the key expected in the input; the last argument is the value
				// used when a key is absent.
				this.StageSequenceNo = ListLib.GetValS(settings, LinqLib.GetName<PcfImpellerShroud>(p => p.StageSequenceNo), 0);
				// Example: SealDiameter=34.5 is stored as 0.0345.
				this.SealDiameter = ListLib.GetValS(settings, LinqLib.GetName<PcfImpellerShroud>(p => p.SealDiameter), 0.0) / 1000.0;//mmToM
				this.SealLength = ListLib.GetValS(settings, LinqLib.GetName<PcfImpellerShroud>(p => p.SealLength), 0.0) / 1000.0;//mmToM
				this.RadialClearance = ListLib.GetValS(settings, LinqLib.GetName<PcfImpellerShroud>(p => p.RadialClearance), 0.0) / 1000.0;//mmToM
				this.SurfaceRoughness = ListLib.GetValS(settings, LinqLib.GetName<PcfImpellerShroud>(p => p.SurfaceRoughness), 0.0) / 1000;//mmToM
			}
		}

		public Int32 StageSequenceNo { get { return m_StageSequenceNo; } set { m_StageSequenceNo = value; } }
		public Double SealDiameter { get { return m_SealDiameter; } set { m_SealDiameter = value; } }
		public Double SealLength { get { return m_SealLength; } set { m_SealLength = value; } }
		public Double RadialClearance { get { return m_RadialClearance; } set { m_RadialClearance = value; } }
		public Double SurfaceRoughness { get { return m_SurfaceRoughness; } set { m_SurfaceRoughness = value; } }
	}
}
