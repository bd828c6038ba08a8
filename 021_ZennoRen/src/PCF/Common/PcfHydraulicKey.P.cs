/*
 * Holds reflection handles for eight PcfHydraulicKey properties. The handles are looked up once,
 * by name, when the nested class P is first used, so identity code can read property names and
 * values through them. GetProperty returns null when no public property has the given name, so a
 * renamed property leaves its field null rather than failing here.
 */
using System.Reflection;

namespace ZennoRen.PCF.Common
{
    internal partial class PcfHydraulicKey
    {
        /// <summary>
        /// The key's properties, so that names used in identity strings follow the property names.
        /// </summary>
        private static class P
        {
            public static readonly PropertyInfo HydraulicCategory = typeof(PcfHydraulicKey).GetProperty("HydraulicCategory");
            public static readonly PropertyInfo HydraulicId = typeof(PcfHydraulicKey).GetProperty("HydraulicId");
            public static readonly PropertyInfo HydraulicVersionNumber = typeof(PcfHydraulicKey).GetProperty("HydraulicVersionNumber");
            public static readonly PropertyInfo TestNumber = typeof(PcfHydraulicKey).GetProperty("TestNumber");
            public static readonly PropertyInfo TestType = typeof(PcfHydraulicKey).GetProperty("TestType");
            public static readonly PropertyInfo PumpTypeName = typeof(PcfHydraulicKey).GetProperty("PumpTypeName");
            public static readonly PropertyInfo PumpConfiguration = typeof(PcfHydraulicKey).GetProperty("PumpConfiguration");
            public static readonly PropertyInfo DataAuthority = typeof(PcfHydraulicKey).GetProperty("DataAuthority");
        }
    }
}
