/*
 * Holds the results of an equation-of-state flash in three forms: a full P,T flash
 * (PxFlashResults), a flash with phase fugacities (PxFlashResultsShort), and stock-tank ratios
 * from a separator train (PxFlashResultsStd). Each class has a Fill method that takes raw solver
 * numbers and turns them into properties and arrays. Each also has a Copy method that makes a
 * separate copy and its own native block, and a WriteXml/ReadXml pair that writes one element and
 * reads it back. Both use FlashXml, which stores numbers and space-separated arrays in a form that
 * does not depend on culture.
 */
using System;
using System.ComponentModel;
using System.Xml;
using PxFlashEngine;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj
{
    /// <summary>Results of a P,T flash: phase split, phase compositions (compArray holds the
    /// liquid mole fractions followed by the vapour ones) and phase properties.</summary>
    public partial class PxFlashResults
    {
        /// <summary>
        /// Turns kg/m3 into lb/ft3; Fill applies it after it works out the density from molar mass
        /// and molar volume.
        /// </summary>
        const double LbPerFt3 = 0.06242796; // per kg/m3

        [WrkUnit(12070), Description("Flash pressure")] public double Pressure { get; set; }
        [WrkUnit(12071), Description("Flash temperature")] public double Temperature { get; set; }
        [Description("Vapour mole fraction")] public double VapourFraction { get; set; }
        [Description("Number of phases")] public int PhaseCount { get; set; }
        [Description("Liquid molecular weight")] public double LiquidMW { get; set; }
        [Description("Vapour molecular weight")] public double VapourMW { get; set; }
        [Description("Liquid Z factor")] public double LiquidZ { get; set; }
        [Description("Vapour Z factor")] public double VapourZ { get; set; }
        [Description("Liquid density (lb/ft3)")] public double LiquidDensity { get; set; }
        [Description("Vapour density (lb/ft3)")] public double VapourDensity { get; set; }

        /// <summary>
        /// compArray holds the liquid half and then the vapour half, so Count is half its length: a
        /// length of 6 gives 3 components, and get_VapourComposition(1) reads index 4.
        /// </summary>
        int Count { get { return compArray == null ? 0 : compArray.Length / 2; } }
        /// <summary>
        /// Does no bounds check against Count, so an index of Count or more reads into the vapour
        /// half.
        /// </summary>
        public double get_LiquidComposition(int i) { return compArray[i]; }
        public double get_VapourComposition(int i) { return compArray[Count + i]; }
        /// <summary>
        /// Each call returns a fresh array from Slice, so changing the result leaves compArray as
        /// it was.
        /// </summary>
        public double[] LiquidComposition { get { return compArray == null ? null : Slice(0); } }
        public double[] VapourComposition { get { return compArray == null ? null : Slice(Count); } }
        double[] Slice(int from) { double[] a = new double[Count]; Array.Copy(compArray, from, a, 0, Count); return a; }

        internal void Fill(double p, double t, EosFlashResult r)
        {
            Pressure = p; Temperature = t;
            VapourFraction = r.VapourFraction;
            PhaseCount = r.PhaseCount;
            LiquidMW = r.MwL; VapourMW = r.MwV;
            LiquidZ = r.ZL; VapourZ = r.ZV;
            // Molar mass divided by 1000 and then by molar volume, then scaled to lb/ft3: MwL 100
            // and VmL 0.0001 give 1000, times 0.06242796, which is about 62.43.
            LiquidDensity = r.MwL / 1000.0 / r.VmL * LbPerFt3;
            VapourDensity = r.MwV / 1000.0 / r.VmV * LbPerFt3;
            // Takes the component count from r.X, so r.Y must be at least as long for the vapour
            // copy.
            int n = r.X.Length;
            compArray = new double[2 * n];
            Array.Copy(r.X, 0, compArray, 0, n);
            Array.Copy(r.Y, 0, compArray, n, n);
        }

        internal PxFlashResults Copy(object owner)
        {
            // MemberwiseClone copies every field by reference, so the lines below replace the
            // fields that must not be shared: the owner, the composition array and the native
            // pointer.
            var c = (PxFlashResults)MemberwiseClone();
            c.flashObject = owner;
            c.compArray = compArray == null ? null : (double[])compArray.Clone();
            // Gives the copy its own pointer from Module1.AllocateNative, not the one
            // MemberwiseClone copied from this object.
            unsafe { c.m_pFlashResults = (bkh*)Module1.AllocateNative(10064uL); }
            return c;
        }

        public virtual void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("FlashResults");
            w.WriteAttributeString("P", XmlConvert.ToString(Pressure));
            w.WriteAttributeString("T", XmlConvert.ToString(Temperature));
            w.WriteAttributeString("V", XmlConvert.ToString(VapourFraction));
            w.WriteAttributeString("MWL", XmlConvert.ToString(LiquidMW));
            w.WriteAttributeString("MWV", XmlConvert.ToString(VapourMW));
            w.WriteAttributeString("ZL", XmlConvert.ToString(LiquidZ));
            w.WriteAttributeString("ZV", XmlConvert.ToString(VapourZ));
            w.WriteAttributeString("RhoL", XmlConvert.ToString(LiquidDensity));
            w.WriteAttributeString("RhoV", XmlConvert.ToString(VapourDensity));
            w.WriteAttributeString("Phases", XmlConvert.ToString(PhaseCount));
            // A null compArray is written as an empty string, and ReadXml turns that back into
            // null.
            w.WriteAttributeString("Comp", FlashXml.Join(compArray));
            w.WriteEndElement();
        }

        public virtual void ReadXml(XmlReader r)
        {
            // If the reader is not on an element, nothing is read and every property keeps its
            // value.
            if (r.MoveToContent() != XmlNodeType.Element) return;
            // FlashXml.D returns 0 for a missing attribute, so an element written without some
            // values reads them back as zero.
            Pressure = FlashXml.D(r, "P"); Temperature = FlashXml.D(r, "T");
            VapourFraction = FlashXml.D(r, "V");
            LiquidMW = FlashXml.D(r, "MWL"); VapourMW = FlashXml.D(r, "MWV");
            LiquidZ = FlashXml.D(r, "ZL"); VapourZ = FlashXml.D(r, "ZV");
            LiquidDensity = FlashXml.D(r, "RhoL"); VapourDensity = FlashXml.D(r, "RhoV");
            // D parses the phase count as a double, and the cast drops any fraction.
            PhaseCount = (int)FlashXml.D(r, "Phases");
            compArray = FlashXml.Split(r.GetAttribute("Comp"));
            // Moves the reader past this element, which carries only attributes, so the caller
            // continues at the next node.
            r.Read();
        }
    }

    /// <summary>Results of a flash with the phase fugacities (fugaArray[0] liquid, [1] vapour, psia).</summary>
    public partial class PxFlashResultsShort
    {
        public unsafe PxFlashResultsShort(object flash)
        {
            flashObject = flash;
            // Each instance, including every Copy, gets its own native block here.
            m_pFlashResults = (dks*)Module1.AllocateNative(9616uL);
        }

        public PxFlashResultsShort() : this(null) { }

        [Description("Vapour mole fraction")] public double VapourFraction { get; set; }
        [WrkUnit(12070), Description("Flash pressure")] public double Pressure { get; set; }
        [WrkUnit(12071), Description("Flash temperature")] public double Temperature { get; set; }
        public double get_LiquidFugacity(int i) { return fugaArray[0][i]; }
        public double get_VapourFugacity(int i) { return fugaArray[1][i]; }

        internal void Fill(double p, double t, EosFlashResult r)
        {
            Pressure = p; Temperature = t;
            VapourFraction = r.VapourFraction;
            int n = r.X.Length;
            compArray = new double[2 * n];
            Array.Copy(r.X, 0, compArray, 0, n);
            Array.Copy(r.Y, 0, compArray, n, n);
            fugaArray = new double[2][] { new double[n], new double[n] };
            for (int i = 0; i < n; i++)
            {
                // The fugacity is mole fraction × pressure × exp(ln φ): x = 0.5, p = 100 and ln φ
                // = 0 give 50, in the units of p.
                fugaArray[0][i] = r.X[i] * p * Math.Exp(r.LnPhiL[i]);
                fugaArray[1][i] = r.Y[i] * p * Math.Exp(r.LnPhiV[i]);
            }
        }

        internal PxFlashResultsShort Copy(object owner)
        {
            // Goes through the constructor, not MemberwiseClone, so the copy gets a fresh native
            // block and the new owner.
            var c = new PxFlashResultsShort(owner) { VapourFraction = VapourFraction, Pressure = Pressure, Temperature = Temperature };
            c.compArray = compArray == null ? null : (double[])compArray.Clone();
            // Clones each phase row on its own, so later edits to either object's fugacities do
            // not reach the other.
            c.fugaArray = fugaArray == null ? null : new double[][] { (double[])fugaArray[0].Clone(), (double[])fugaArray[1].Clone() };
            return c;
        }

        public virtual void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("FlashResultsShort");
            w.WriteAttributeString("P", XmlConvert.ToString(Pressure));
            w.WriteAttributeString("T", XmlConvert.ToString(Temperature));
            w.WriteAttributeString("V", XmlConvert.ToString(VapourFraction));
            w.WriteAttributeString("Comp", FlashXml.Join(compArray));
            // Writes each phase row as its own attribute, and an empty string when there are no
            // fugacities.
            w.WriteAttributeString("FugL", FlashXml.Join(fugaArray == null ? null : fugaArray[0]));
            w.WriteAttributeString("FugV", FlashXml.Join(fugaArray == null ? null : fugaArray[1]));
            w.WriteEndElement();
        }

        public virtual void ReadXml(XmlReader r)
        {
            if (r.MoveToContent() != XmlNodeType.Element) return;
            Pressure = FlashXml.D(r, "P"); Temperature = FlashXml.D(r, "T");
            VapourFraction = FlashXml.D(r, "V");
            compArray = FlashXml.Split(r.GetAttribute("Comp"));
            double[] l = FlashXml.Split(r.GetAttribute("FugL")), v = FlashXml.Split(r.GetAttribute("FugV"));
            // Whether fugaArray is rebuilt depends only on FugL being present and not empty.
            fugaArray = l == null ? null : new double[][] { l, v };
            r.Read();
        }
    }

    /// <summary>Results of a flash to stock-tank conditions through the separator train.</summary>
    public partial class PxFlashResultsStd
    {
        /// <summary>
        /// Standard cubic feet per lbmol of gas, used to turn gas moles into scf.
        /// </summary>
        const double ScfPerLbmol = 379.482;

        public unsafe PxFlashResultsStd()
        {
            m_pFlashResults = (cxh*)Module1.AllocateNative(3352uL);
        }

        [WrkUnit(12035), Description("Gas-oil ratio")] public double GOR { get; set; }
        [WrkUnit(12036), Description("Condensate-gas ratio")] public double CGR { get; set; }
        [Description("Stock-tank oil gravity (API)")] public double OilAPI { get; set; }
        [Description("Separator gas gravity (air = 1)")] public double GasGravity { get; set; }
        [Description("Gas moles per mole of feed")] public double GasMoleFraction { get; set; }
        [Description("Stock-tank oil volume per lbmol of feed (bbl)")] public double OilVolumePerMole { get; set; }

        internal void Fill(double gasLbmol, double oilLbmol, double oilBbl, double oilMW, double gasMW)
        {
            // Example: gasLbmol 1 and oilBbl 0.001 give 379.482 scf, a GOR of 379482 scf/bbl and a
            // CGR of about 2.635 bbl per million scf.
            double scf = gasLbmol * ScfPerLbmol;
            // With no oil volume the ratio is set to positive infinity instead of dividing by
            // zero; CGR below does the same when there is no gas.
            GOR = oilBbl > 0 ? scf / oilBbl : double.PositiveInfinity;
            CGR = scf > 0 ? oilBbl / (scf / 1e6) : double.PositiveInfinity;
            // Oil mass in lb divided by the oil volume in ft3 times the density of water in
            // lb/ft3, which gives the specific gravity; it is 0 when there is no oil.
            double sg = oilBbl > 0 ? oilLbmol * oilMW / (oilBbl * 5.614583 * 62.366) : 0;
            // A specific gravity of 1 gives 10 °API, and an sg of 0 leaves OilAPI at 0 instead of
            // dividing by zero.
            OilAPI = sg > 0 ? 141.5 / sg - 131.5 : 0;
            // The gas molar mass divided by the molar mass of air, and 0 when there is no gas.
            GasGravity = gasLbmol > 0 ? gasMW / 28.9647 : 0;
            GasMoleFraction = gasLbmol;
            OilVolumePerMole = oilBbl;
        }

        internal PxFlashResultsStd Copy()
        {
            // Copies only the six ratios; the constructor gives the copy its own native block.
            return new PxFlashResultsStd { GOR = GOR, CGR = CGR, OilAPI = OilAPI, GasGravity = GasGravity, GasMoleFraction = GasMoleFraction, OilVolumePerMole = OilVolumePerMole };
        }

        public virtual void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("FlashResultsStd");
            w.WriteAttributeString("GOR", XmlConvert.ToString(GOR));
            w.WriteAttributeString("CGR", XmlConvert.ToString(CGR));
            w.WriteAttributeString("API", XmlConvert.ToString(OilAPI));
            w.WriteAttributeString("GasGrav", XmlConvert.ToString(GasGravity));
            w.WriteAttributeString("Vgas", XmlConvert.ToString(GasMoleFraction));
            w.WriteAttributeString("Voil", XmlConvert.ToString(OilVolumePerMole));
            w.WriteEndElement();
        }

        public virtual void ReadXml(XmlReader r)
        {
            if (r.MoveToContent() != XmlNodeType.Element) return;
            GOR = FlashXml.D(r, "GOR"); CGR = FlashXml.D(r, "CGR"); OilAPI = FlashXml.D(r, "API");
            GasGravity = FlashXml.D(r, "GasGrav"); GasMoleFraction = FlashXml.D(r, "Vgas"); OilVolumePerMole = FlashXml.D(r, "Voil");
            // Like the other ReadXml methods, it reads the attributes first and only then moves
            // past the element.
            r.Read();
        }
    }

    internal static class FlashXml
    {
        internal static double D(XmlReader r, string name)
        {
            string v = r.GetAttribute(name);
            // An absent attribute gives 0, not an exception, while a present but malformed value
            // still throws from XmlConvert.
            return v == null ? 0 : XmlConvert.ToDouble(v);
        }

        internal static string Join(double[] a)
        {
            // Joins the values with single spaces, which is the separator Split uses, so the two
            // are inverses. An empty array also becomes "", so it reads back as null.
            return a == null ? "" : string.Join(" ", Array.ConvertAll(a, XmlConvert.ToString));
        }

        internal static double[] Split(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            return Array.ConvertAll(s.Split(' '), XmlConvert.ToDouble);
        }
    }
}
