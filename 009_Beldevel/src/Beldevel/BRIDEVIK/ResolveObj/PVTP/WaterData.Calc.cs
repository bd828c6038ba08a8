using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The data half of SaltsData: each salt's mass percent, and the salinity (ppm) they make.</summary>
    public partial class SaltsData
    {
        private readonly List<double> saltMassPercents = new List<double>();

        /// <summary>Mass percent of salt i.</summary>
        public double this[int i]
        {
            get { return i >= 0 && i < saltMassPercents.Count ? Math.Max(0, saltMassPercents[i]) : 0; }
        }

        /// <summary>Adds (or updates) a supported salt; 0 = success, 1 when unknown or full.</summary>
        public virtual int addSalt(string salt, double massPercent, bool recalculateSalinity)
        {
            if (supportedSaltNames != null && !supportedSaltNames.Contains(salt)) return 1;
            int i = saltNames.IndexOf(salt);
            if (i >= 0) { saltMassPercents[i] = massPercent; return 0; }
            if (saltNames.Count >= maxSaltsCount()) return 1;
            saltNames.Add(salt);
            saltMassPercents.Add(massPercent);
            return 0;
        }

        public virtual void removeAllSalts()
        {
            saltNames.Clear();
            saltMassPercents.Clear();
        }

        internal void RemoveZeroSalts()
        {
            for (int i = saltNames.Count - 1; i >= 0; i--)
                if (saltMassPercents[i] <= 0) { saltNames.RemoveAt(i); saltMassPercents.RemoveAt(i); }
        }

        /// <summary>Salinity in ppm by mass: the total salt mass percent times 10,000.</summary>
        protected double getSalinity()
        {
            return TotalSaltMassPercent * 1e4;
        }

        /// <summary>Scales the salts to the salinity (ppm); adds the first supported salt (NaCl) when there are none.</summary>
        protected void setSalinity(double ppm)
        {
            double total = TotalSaltMassPercent;
            if (SaltsCount == 0 || total <= 0)
            {
                removeAllSalts();
                addSalt(supportedSaltNames[0], ppm / 1e4, true);
                return;
            }
            for (int i = 0; i < saltMassPercents.Count; i++) saltMassPercents[i] = Math.Max(0, saltMassPercents[i]) * (ppm / 1e4) / total;
        }
    }

    /// <summary>The data half of InhibitorsData: each inhibitor's mole percent.</summary>
    public partial class InhibitorsData
    {
        private readonly List<double> inhibitorMolePercents = new List<double>();

        public double this[int i]
        {
            get { return i >= 0 && i < inhibitorMolePercents.Count ? Math.Max(0, inhibitorMolePercents[i]) : 0; }
        }

        /// <summary>The inhibitors the water composition supports (tokens of the string table).</summary>
        protected List<string> getSupportedInhibitorNames()
        {
            var items = new List<string>();
            for (int id = 24150; id < 24150 + maxInhibitorsCount(); id++) items.Add(StringTable.aior(id));
            return items;
        }

        public virtual int addInhibitor(string inhibitor, double molePercent)
        {
            if (supportedInhibitorNames != null && !supportedInhibitorNames.Contains(inhibitor)) return 1;
            int i = inhibitorNames.IndexOf(inhibitor);
            if (i >= 0) { inhibitorMolePercents[i] = molePercent; return 0; }
            if (inhibitorNames.Count >= maxInhibitorsCount()) return 1;
            inhibitorNames.Add(inhibitor);
            inhibitorMolePercents.Add(molePercent);
            return 0;
        }

        public virtual void removeAllInhibitors()
        {
            inhibitorNames.Clear();
            inhibitorMolePercents.Clear();
        }

        internal void RemoveZeroInhibitors()
        {
            for (int i = inhibitorNames.Count - 1; i >= 0; i--)
                if (inhibitorMolePercents[i] <= 0) { inhibitorNames.RemoveAt(i); inhibitorMolePercents.RemoveAt(i); }
        }
    }

    /// <summary>Hydrate warning levels of an appearance test.</summary>
    public partial class HydrateResult
    {
        public const int HydrateNoRisk = 0;
        public const int HydrateFormed_NoRisk_HIGH = 1;
        public const int HydrateRisk_RPHFormation_HIGH = 2;
        public const int HydrateLimitBeforeZero = 3;
    }
}
