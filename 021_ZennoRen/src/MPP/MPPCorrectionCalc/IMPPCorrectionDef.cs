/*
 * Defines a string-keyed, XML-serializable correction definition. It computes Ec and Eeta factors
 * into ref parameters and returns a bool, with an ErrorInfo for problems.
 */
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCorrectionCalc
{
  internal interface IMPPCorrectionDef : IXmlIO, ICollectionBaseTKey<string>
  {
    MPPCorrectionMethod CorrectionMethod { get; set; }
    void Init();
    bool GetEcFactor(double flowSTAR, double rhoSTAR, double alpha, double rhoRef, ref double EcFactor,
      ErrorInfo errInfo);

    bool GetEetaFactor(double flowSTAR, double rhoSTAR, double alpha, double rhoRef, ref double EetaFactor,
      ErrorInfo errInfo);

    /// <summary>
    /// The range check is a separate call, not part of the factor methods.
    /// </summary>
    bool VerifyValueRanges(double alpha, double flowSTAR, double rhoSTAR, ErrorInfo errInfo);
  }
}
