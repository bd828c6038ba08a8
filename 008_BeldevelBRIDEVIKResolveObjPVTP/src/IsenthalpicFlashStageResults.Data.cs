// The data half of IsenthalpicFlashStageResults: its values read from and written to the block its pointer names
// (filled by the PVT engine stand-in, stubs/PvtpEngine).
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public partial class IsenthalpicFlashStageResults
    {
        internal unsafe PvtpRecord R { get { return (PvtpRecord)PvtpFluids.Get(m_ptr) ?? Empty; } }
        private static readonly PvtpRecord Empty = new PvtpRecord();
        public double EndPressure { get { return R.Get("EndPressure"); } }
        public double EndTemperature { get { return R.Get("EndTemperature"); } }
        public double VapourEnthalpy { get { return R.Get("VapourEnthalpy"); } }
        public double LiquidEnthalpy { get { return R.Get("LiquidEnthalpy"); } }
        public double TotalEnthalpy { get { return R.Get("TotalEnthalpy"); } }
        public double LiquidDropout { get { return R.Get("LiquidDropout"); } }
    }
}
