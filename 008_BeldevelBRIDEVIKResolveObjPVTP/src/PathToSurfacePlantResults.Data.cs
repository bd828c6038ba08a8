// The data half of PathToSurfacePlantResults: its values read from and written to the block its pointer names
// (filled by the PVT engine stand-in, stubs/PvtpEngine).
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    unsafe public partial class PathToSurfacePlantResults
    {
        internal unsafe PvtpRecord R { get { return (PvtpRecord)PvtpFluids.Get(_ptrNative_clj) ?? Empty; } }
        private static readonly PvtpRecord Empty = new PvtpRecord();
        public double UnitTemperature { get { return R.Get("UnitTemperature"); } }
        public double UnitPressure { get { return R.Get("UnitPressure"); } }
    }
}
