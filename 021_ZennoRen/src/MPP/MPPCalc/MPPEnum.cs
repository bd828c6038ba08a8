/*
 * Declares the software mode, operating-point, display status, characteristic, compression,
 * tolerance, power-loss and iso-parameter enumerations used by the pump calculation.
 */
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
  internal enum MPPSoftwareOperationMode
  {
    None = 0,
        /// <summary>
        /// Undefined is an alias of None, so the two compare equal.
        /// </summary>
        Undefined = None,
    Layout = 1,
    Monitoring = 2,
    CharViewer = 3
  }

  internal enum MPPOpPointType
  {
    None = 0,
    LiquidFlowGLR = 2,
    PowerPressRise = 3,
    Weighted = 4,
    Secondary = 10,
    CurveOpPoint = 20
  }

  internal enum MPPOpPointDisplayStatus
  {
    None = 0,
    OFF_RANGE = 1,
    CRITICAL = 2,
    OK = 3,
    Layout = 4
  }

  internal enum MPPCharacteristicType
  {
    None = 0,
    BPC = 2,
    IsoGLR = 100,
    IsoSpeed = 101,
    IsoInletPress = 102
  }

  /// <summary>
  /// No member is 0, so default(MPPCompressionType) is an unnamed value and not Auto.
  /// </summary>
  internal enum MPPCompressionType
  {
    Auto = 1,
    Isothermal = 2,
    Polytropic = 3
  }

  internal enum MPPStatusToleranceType
  {
    None = 0,
    QtQtr = 1,
    Envelope = 2
  }

  internal enum MPPPowerLossCalcType
  {
    /// <summary>
    /// The EnumAttr text gives each member a readable label.
    /// </summary>
    [EnumAttr("No Mechanical Power Losses")]
    None = 0,
    [EnumAttr("Apply Mechanical Pump Efficiency")]
    MechanicalEfficiency = 10,
    [EnumAttr("Apply Power Losses = f(Pump Speed)")]
    MechanicalPumpSpeed = 20
  }

  internal enum MPPIsoParamType
  {
    None = 0,
    Speed = 1,
    QTQTRMin = 2,
    QTQTRMax = 3,
    GLR = 4,
    InletPress = 5
  }
}
