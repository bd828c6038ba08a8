// The data half of FlashComposition: its values read from and written to the block its pointer names
// (filled by the PVT engine stand-in, stubs/PvtpEngine).
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public partial class FlashComposition
    {
        internal unsafe PvtpRecord R { get { return (PvtpRecord)PvtpFluids.Get(m_ptr) ?? Empty; } }
        private static readonly PvtpRecord Empty = new PvtpRecord();
        public double AverageMolecularWeight { get { return R.Get("AverageMolecularWeight"); } }
        public double ResidualAmount { get { return R.Get("ResidualAmount"); } }
        public double ResidualWeight { get { return R.Get("ResidualWeight"); } }
        public double StartCalcWeight { get { return R.Get("StartCalcWeight"); } }
        public double this[int i] { get { return R.Get("MoleFraction", i); } set { R.Set("MoleFraction", i, value); } }
        public int NumComponents { get { return R.Count("MoleFraction"); } }
    }
}
