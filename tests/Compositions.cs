/*
 * Builds flash compositions for the tests from a fixed table of seven components. Each requested
 * name is looked up in the table, and its critical temperature and pressure, acentric factor,
 * molecular weight and specific gravity are copied into that component slot along with the given
 * mole amount.
 */
using System;
using Beldevel.BRIDEVIK.ResolveObj;

namespace Scientific.Tests
{
    /// <summary>Compositions (011 PxFlashCom) built from a small component library, for the tests.</summary>
    internal static class Compositions
    {
        // name, Tc degF, Pc psia, acentric, MW, SG
        static readonly object[][] Lib =
        {
            new object[] { "N2", -232.4, 493.1, 0.0372, 28.014, 0.8094 },
            new object[] { "C1", -116.63, 667.8, 0.0115, 16.043, 0.30 },
            new object[] { "C2", 90.09, 707.8, 0.0908, 30.07, 0.3562 },
            new object[] { "C3", 206.0, 616.3, 0.1524, 44.097, 0.5077 },
            new object[] { "nC7", 512.7, 396.8, 0.3494, 100.204, 0.6882 },
            new object[] { "nC10", 652.1, 304.0, 0.4923, 142.285, 0.7342 },
            new object[] { "C20", 890.0, 160.0, 0.90, 282.0, 0.85 },
        };

        public static PxFlashCom Comp(params (string name, double z)[] parts)
        {
            var c = new PxFlashCom();
            c.NumComponents = parts.Length;
            for (int i = 0; i < parts.Length; i++)
            {
                // A name missing from the table leaves d null, so the casts below throw; names
                // must match the table exactly, case included.
                object[] d = Array.Find(Lib, l => (string)l[0] == parts[i].name);
                c.set_CompName(i, parts[i].name);
                c.set_Composition(i, parts[i].z);
                c.set_TCrit(i, (double)d[1]);
                c.set_PCrit(i, (double)d[2]);
                c.set_Acentric(i, (double)d[3]);
                c.set_MW(i, (double)d[4]);
                c.set_SpGrav(i, (double)d[5]);
            }
            return c;
        }
    }
}
