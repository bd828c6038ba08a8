/*
 * Holds a water's salts and its inhibitors, each in its own data object built on one native
 * composition block, and tells whether the water is pure or contains only the first supported
 * salt. The file stream holds the salts' data followed by the inhibitors' data and is read back in
 * that order.
 */
using System;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The data half of WaterComposition: its salts and inhibitors and their state.</summary>
    public partial class WaterComposition
    {
        public unsafe WaterComposition()
        {
            _nativeComposition = (global::NativeComposition*)PvtpFluids.Alloc(280UL, null);
            _saltsData = new SaltsData(_nativeComposition);
            _inhibitorsData = new InhibitorsData(_nativeComposition);
        }

        protected virtual bool isPureWater()
        {
            // Pure means no positive total salt mass and no positive total inhibitor mole percent.
            return _saltsData.TotalSaltMassPercent <= 0 && _inhibitorsData.TotalInhibitorMolePercent <= 0;
        }

        /// <summary>True when NaCl (the first supported salt) is the only non-zero component.</summary>
        protected virtual bool isSaline()
        {
            if (_inhibitorsData.TotalInhibitorMolePercent > 0) return false;
            bool any = false;
            for (int i = 0; i < _saltsData.SaltsCount; i++)
            {
                // Salts at zero are skipped, so the first supported salt at 3% plus another salt
                // at 0 gives true; with no positive salt at all the result is false.
                if (_saltsData[i] <= 0) continue;
                if (_saltsData.SaltNames[i] != _saltsData.SupportedSaltNames[0]) return false;
                any = true;
            }
            return any;
        }

        public virtual void RemoveZeroQuantityComponents()
        {
            _saltsData.RemoveZeroSalts();
            _inhibitorsData.RemoveZeroInhibitors();
        }

        /// <summary>The stand-in composition holds no water description: nothing to write; 0 = success.</summary>
        public int WriteToComposition(PxFlashCom eosComposition)
        {
            return eosComposition == null ? 1 : 0;
        }

        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
            using (WrkByteStreamer s = new WrkByteStreamer())
            {
                _saltsData.GetFileStream(s);
                _inhibitorsData.GetFileStream(s);
                s.ToByteArray(ref byteArray);
            }
            // Returns 0 in every case and never sets err.
            return 0;
        }

        public override int SetFileStream(byte[] byteArray, ref string err)
        {
            // Null or empty input leaves the current salts and inhibitors unchanged and still
            // returns 0.
            if (byteArray == null || byteArray.Length == 0) return 0;
            using (WrkByteStreamer s = new WrkByteStreamer(byteArray))
            {
                _saltsData.SetFileStream(s);
                _inhibitorsData.SetFileStream(s);
            }
            return 0;
        }
    }
}
