// The data half of FlashComponentProperties: its values read from and written to the block its pointer names
// (filled by the PVT engine stand-in, stubs/PvtpEngine).
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    unsafe public partial class FlashComponentProperties
    {
        /// <summary>
        /// Every access looks up the record by gme, and the shared Empty record is used when the
        /// lookup yields null.
        /// </summary>
        internal unsafe PvtpRecord R { get { return (PvtpRecord)PvtpFluids.Get(gme) ?? Empty; } }
        private static readonly PvtpRecord Empty = new PvtpRecord();
        /// <summary>
        /// Per-component values: i selects the component. Each get_/set_ pair uses one key, such as
        /// "TCrit" here.
        /// </summary>
        public double get_TCrit(int i) { return R.Get("TCrit", i); }
        public void set_TCrit(int i, double v) { R.Set("TCrit", i, v); }
        public double get_PCrit(int i) { return R.Get("PCrit", i); }
        public void set_PCrit(int i, double v) { R.Set("PCrit", i, v); }
        public double get_VCrit(int i) { return R.Get("VCrit", i); }
        public void set_VCrit(int i, double v) { R.Set("VCrit", i, v); }
        public double get_Acentric(int i) { return R.Get("Acentric", i); }
        public void set_Acentric(int i, double v) { R.Set("Acentric", i, v); }
        public double get_MW(int i) { return R.Get("MW", i); }
        public void set_MW(int i, double v) { R.Set("MW", i, v); }
        public double get_SpGrav(int i) { return R.Get("SpGrav", i); }
        public void set_SpGrav(int i, double v) { R.Set("SpGrav", i, v); }
        public double get_Vs(int i) { return R.Get("Vs", i); }
        public void set_Vs(int i, double v) { R.Set("Vs", i, v); }
        public double get_TBoil(int i) { return R.Get("TBoil", i); }
        public void set_TBoil(int i, double v) { R.Set("TBoil", i, v); }
        public double get_Parachor(int i) { return R.Get("Parachor", i); }
        public void set_Parachor(int i, double v) { R.Set("Parachor", i, v); }
        public double get_OmegaA(int i) { return R.Get("OmegaA", i); }
        public void set_OmegaA(int i, double v) { R.Set("OmegaA", i, v); }
        public double get_OmegaB(int i) { return R.Get("OmegaB", i); }
        public void set_OmegaB(int i, double v) { R.Set("OmegaB", i, v); }
        /// <summary>
        /// The component count is taken from the length of the "MW" entry alone. Loops from 0 to
        /// NumComponents-1 are bounded by that list, and the other keys are not checked against it.
        /// </summary>
        public int NumComponents { get { return R.Count("MW"); } }
    }
}
