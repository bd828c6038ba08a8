// The data half of PathToSurfaceCalcResults: its values read from and written to the block its pointer names
// (filled by the PVT engine stand-in, stubs/PvtpEngine).
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    unsafe public partial class PathToSurfaceCalcResults
    {
        internal unsafe PvtpRecord R { get { return (PvtpRecord)PvtpFluids.Get(_ptrNative_clk) ?? Empty; } }
        private static readonly PvtpRecord Empty = new PvtpRecord();
        public int SeparatorCount { get { return R.ChildCount("Separator"); } }
        public int ChillerCount { get { return R.ChildCount("Chiller"); } }
        public int JointCount { get { return R.ChildCount("Joint"); } }
        public int HasResults { get { return R.Get("HasResults") == 1 ? 1 : 0; } }
        public PathToSurfacePlantResults get_SeparatorResults(int i) { return new PathToSurfacePlantResults(R.Child("Separator", i)); }
        public PathToSurfacePlantResults get_ChillerResults(int i) { return new PathToSurfacePlantResults(R.Child("Chiller", i)); }
        public PathToSurfaceJointResults this[int i] { get { return new PathToSurfaceJointResults(R.Child("Joint", i)); } }
    }
}
