// Stand-in for the native blocks of the compositional PVT engine that parts 008/009 point to.
using System.Runtime.InteropServices;
public unsafe struct cle { public int Id; }
public unsafe struct clf { public int Id; }
public unsafe struct clg { public int Id; }
public unsafe struct clh { public int Id; }
public unsafe struct cli { public int Id; }
public unsafe struct clj { public int Id; }
public unsafe struct clk { public int Id; }
public unsafe struct cll { public int Id; }
public unsafe struct CLM { public int Id; }
public unsafe struct FluidHandle { public int Id; }
public unsafe partial struct NativeFluidHandle { public int Id; }
public unsafe struct CalcFluidHandle { public int Id; }
public unsafe struct LngPlantHandle { public int Id; }
public unsafe struct doi { public int Id; }
public unsafe struct dpa { public int Id; }
public unsafe struct dmj { public int Id; }
public unsafe struct dmk { public int Id; }
public unsafe struct Calculator { public int Id; }
public unsafe partial struct NativeWaxCalculator { public int Id; }
public unsafe struct NativeHydrateCalculator { public int Id; }
public unsafe struct NativeSaltMap { public int Id; }
public unsafe struct NativeDataHandle { public int Id; }
public unsafe struct NativeResultLine { public int Id; }
public unsafe struct NativeResultBlock { public int Id; }
public unsafe struct StreamHandle { public int Id; }
public unsafe struct PathToSurfaceHandle { public int Id; }
public unsafe struct PathToSurfaceCalcVars { public int Id; }
public unsafe struct EquilibriumFluidHandle { public int Id; }
public unsafe struct NativeRecord025 { public int Id; }
public unsafe struct MoleculeVesselHandle { public int Id; }
public unsafe struct CalcObjectHandle { public int Id; }
public unsafe struct PvtCalculatorHandle { public int Id; }
public unsafe struct CCECalcHandle { public int Id; }
public unsafe partial struct CPVTExec { public int Id; }
public unsafe struct SurfaceResultsBlock { public int Id; }
