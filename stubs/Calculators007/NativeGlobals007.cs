// Stands in for the native globals and start-up handlers of the calculator engine that the part's native glue
// (the Module1 files of part 007) sets or registers. Plain static fields here; the handlers are declared only,
// bound to the stand-in library name of this part, as the glue only takes their address.
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static bool eiw;
    internal static double erosionMaterialDensity, erosionMaterialK, erosionVelocityExponent;
    internal static int sessionLockCount;
    internal static bool nativeInitialized;
    internal static int databaseOptionChecked;
    internal static char* databaseDialogText;
    [DllImport("Calculators007Native")] internal static extern void alli();
    [DllImport("Calculators007Native")] internal static extern void almv();
    [DllImport("Calculators007Native")] internal static extern void aloi();
    [DllImport("Calculators007Native")] internal static extern void alpx();
    [DllImport("Calculators007Native")] internal static extern void alrl();
    [DllImport("Calculators007Native")] internal static extern void alsy();
    [DllImport("Calculators007Native")] internal static extern void aluy();
    [DllImport("Calculators007Native")] internal static extern void alxf();
    [DllImport("Calculators007Native")] internal static extern void alyt();
}
