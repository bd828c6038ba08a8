/*
 * Defines interfaces for pump-characteristic objects. They cover objects that supply an object
 * link and a legend-box symbol, stage hydraulics built on a base curve set, tree objects that
 * report a category and identity and build data tree nodes, and trim and viscosity correction
 * definitions that also support XML IO.
 */
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    // *************************************************************************
    // *************************************************************************
    interface IPcfObjectLinkTarget
    {
        PcfObjectLink GetObjectLink();
        DisplayPropertiesSymbol GetLegendBoxItemDisplayPropSymbol();
    }

    // *************************************************************************
    // *************************************************************************
    interface IPcfPumpStageHydraulic
    {
        PcfPumpCurveSet BaseCurveSet { get; }
    }

    // *************************************************************************
    // *************************************************************************
    interface IPcfTreeObject : ITreeObject
    {
        PcfObjectCategory ObjectCategory { get; }
        PcfObjectIdentity GetObjectIdentity();
        PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems);
    }

    // *************************************************************************
    // *************************************************************************
    interface IPcfTrimMethodDef : IXmlIO
    {
        PcfTrimMethod TrimMethod { get; }
        /// <summary>
        /// Takes the backup source curve set and fills the given calculation parameters for a fixed
        /// trimming. It returns false on failure, with details in errInfo.
        /// </summary>
        bool InitFixedCurveSetCalcParamsTrimming(PcfPumpCurveSet sourceCurveSetBU, PcfPumpCurveSetCalcParams curveSetCalcParams, ErrorInfo errInfo);
        /// <summary>
        /// Reports the trim needed to meet the design point through the ref parameter trimPercent.
        /// The bool result signals success, and errInfo carries any error.
        /// </summary>
        bool GetRequiredTrimDesignPoint(PcfPumpCurveSet sourceCurveSetBU, double refFlowDesignPoint, double refHeadDesignPoint, double d2Full, ref double trimPercent, ErrorInfo errInfo);
    }

    // *************************************************************************
    // *************************************************************************
    interface IPcfViscosityCorrectionDef : IXmlIO
    {
        PcfViscosityCorrectionMethod ViscosityCorrectionMethod { get; }
        double FlowFactor { get; }
        double EtaFactor { get; }
        /// <summary>
        /// The head factor depends on the flow rate given as a percentage of BEP flow. The flow and
        /// efficiency factors are fixed properties.
        /// </summary>
        double GetHeadFactor(double flowRateBEPPercent);
    }
}
