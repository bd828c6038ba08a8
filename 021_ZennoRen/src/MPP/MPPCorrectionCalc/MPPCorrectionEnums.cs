/*
 * Lists the correction methods and the parameter-set kinds that correction definitions look up.
 */
namespace ZennoRen.MPP.MPPCorrectionCalc
{
  internal enum MPPCorrectionMethod
  {
    None = 0,
    HelicoAxial_LA1 = 101,
    HelicoAxial_LA2 = 102,
    HelicoAxial_LA3 = 103,
    HelicoAxial_LA4 = 104,
    HelicoAxial_LA5 = 105,
    HelicoAxial_LA6 = 106,
    HelicoAxial_ONC4LA4 = 1000,
    Radial = 2000
  }

  /// <summary>
  /// Used together with a set name such as FlowSTAR_GT1.0 to select coefficients.
  /// </summary>
  internal enum MPPParamSetType
  {
    None = 0,
    EcFactor = 10,
    EcFactorCorrection = 11,
    EetaFactor = 20,
    EetaFactorCorrection = 21
  }
}
