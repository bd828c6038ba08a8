/*
 * Defines a string-keyed flow calculator that is prepared from an engine operating point through
 * InitCalc, exposes liquid volume flow and GLR at the pump inlet, and writes or reads itself
 * through an XML element.
 */
using System.Xml;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
  internal interface IMPPFlowCalculator : ICollectionBaseTKey<string>
  {
    double VolFlowLiquidPumpInlet { get; }
    double GLRPumpInlet { get; }
    void ToXml(XmlElement xFlowCalculator);
    void FromXml(XmlElement xFlowCalculator);
    void InitCalc(MPPEngineOpPoint engineOpPoint);
  }
}
