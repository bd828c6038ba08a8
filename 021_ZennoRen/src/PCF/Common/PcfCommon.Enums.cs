/*
 * Declares common enumerations for test evaluation, trimming and its efficiency drop, source data,
 * revision control, viscosity correction, surface roughness, wear-ring clearance and system
 * curves. Most members carry an EnumAttr display label, and the roughness classes also carry a
 * numeric value in that attribute.
 */
using ZennoRen.NLib.Common;
//
// ##################################################################################
//
//    Common declarations for PC-Pump
//
// ##################################################################################

namespace ZennoRen.PCF.Common
{
    internal enum PcfTestEvaluationMode
    {
        None    = 0,
        PUMPTEST = 1,
        CATS     = 2
    }

    internal enum PcfTestType
    {
        [EnumAttr("None")]                  None = 0,
        [EnumAttrAttribute("Characteristic Test")] CharacteristicTest = 1,
        [EnumAttrAttribute("Suction Test")] SuctionTest = 2
    }

    /// <summary>
    /// Trimming methods numbered in hundreds. PumpSpecificAdvanced at 310 sits inside the 300 block
    /// beside PumpSpecific, and each label names the reference it follows.
    /// </summary>
    internal enum PcfTrimMethod
    {
        [EnumAttr("None")] None = 0,
        [EnumAttr("Trimming Method PUHQ acc.to 1.004.004")]           PUHQ                = 100, 
        [EnumAttr("Trimming Method VELDARIX acc.to 1.004.005")]           VELDARIX                = 200,
        [EnumAttr("Pump Specific Trimming acc.to 1.004.006")]         PumpSpecific        = 300,
        [EnumAttr("Advanced Pump Specific Trimming acc.to 1.004.010")] PumpSpecificAdvanced = 310,
        [EnumAttr("ISO 9906:2012 Trimming Method acc.to 1.004.003")]  ISO9906             = 400, 
        [EnumAttr("Trimming Method SPHO acc.to 1.004.009")]				SPHO = 500,
    }

    internal enum PcfTrimMethodEtaDrop
    {
        [EnumAttr("None")]                  None = 0,
        [EnumAttr("Custom Definition of Efficiency Drop")]                     CustomDefinition = 1,
        [EnumAttr("Efficiency Drop for VOLUTES acc.to 1.004.004")]             Volutes_1_004_004 = 2, 
        [EnumAttr("Efficiency Drop for DIFFUSERS acc.to 1.004.004")]           Diffusers_1_004_004 = 3
    }

    internal enum PcfSourceDataDefType
    {
        None = 0,
        PumpCharacteristic = 10, 
        PerformanceCalculation = 20
    }

    internal enum PcfRevisionControlMode
    {
        None = 0,
        Enabled = 10,
        Disabled = 20
    }

    internal enum PcfViscosityCorrectionMethod
    {
        [EnumAttr("No viscosity corrections")] None = 0,
        /// <summary>
        /// HIS has no explicit value, so it takes 1, one more than None.
        /// </summary>
        [EnumAttr("Viscosity corrections acc.to ANSI/Hydraulic Institute Standard 9.6.7-2010")] HIS
    }

    /// <summary>
    /// Roughness classes in steps of 10. Each DoubleValue is the labelled roughness converted from
    /// millimetres to metres and doubles from class to class, so N5 at 0.001 mm is 0.000001 and N13
    /// at 0.256 mm is 0.000256. Custom leaves IsDoubleValue and DoubleValue unset.
    /// </summary>
    internal enum PcfSurfaceRoughnessClass
    {
        [EnumAttr("None")] 
        None = 0,
        [EnumAttr("N5 - Sand Roughness 0.001 mm", IsDoubleValue = true, DoubleValue = 0.000001)] 
        N5 = 10, 
        [EnumAttr("N6 - Sand Roughness 0.002 mm", IsDoubleValue = true, DoubleValue = 0.000002)] 
        N6 = 20, 
        [EnumAttr("N7 - Sand Roughness 0.004 mm", IsDoubleValue = true, DoubleValue = 0.000004)] 
        N7 = 30, 
        [EnumAttr("N8 - Sand Roughness 0.008 mm", IsDoubleValue = true, DoubleValue = 0.000008)] 
        N8 = 40, 
        [EnumAttr("N9 - Sand Roughness 0.016 mm", IsDoubleValue = true, DoubleValue = 0.000016)] 
        N9 = 50, 
        [EnumAttr("N10 - Sand Roughness 0.032 mm", IsDoubleValue = true, DoubleValue = 0.000032)] 
        N10 = 60, 
        [EnumAttr("N11 - Sand Roughness 0.064 mm", IsDoubleValue = true, DoubleValue = 0.000064)] 
        N11 = 70, 
        [EnumAttr("N12 - Sand Roughness 0.128 mm", IsDoubleValue = true, DoubleValue = 0.000128)] 
        N12 = 80, 
        [EnumAttr("N13 - Sand Roughness 0.256 mm", IsDoubleValue = true, DoubleValue = 0.000256)] 
        N13 = 90,
        [EnumAttr("Custom Value for Surface Roughness")] 
        Custom = 999
    }

    /// <summary>
    /// There is no member at 0, so a field of this type left at its default holds a value that
    /// matches none of these names. API and APIhot share the 20s.
    /// </summary>
    internal enum PcfWearRingClearance
    {
        [EnumAttr("Standard")]                Standard = 10, 
        [EnumAttr("API")]                         API = 20, 
        [EnumAttr("API hot")]                 APIhot = 21,
        [EnumAttr("Peek fitted Impeller")] PeekFittedImpeller = 30,
        [EnumAttr("Special")]                 Special = 99
    }

    internal enum PcfSystemCurveCalculationMode
    {
        [EnumAttr("None")] None = 0,
        /// <summary>
        /// The two modes differ in which side is repeated: one system curve against several head
        /// curves, or several system curves against one head curve.
        /// </summary>
        [EnumAttr("One System Curve with multiple Head Curves")] OneSysCurve_MultiHeadCurves = 10,
        [EnumAttr("Multiple System Curves with one Head Curve")] MultiSysCurve_OneHeadCurve = 20
    }

    /// <summary>
    /// System-curve shape, with members numbered 10 and 20 and None at 0 as the default.
    /// </summary>
    internal enum PcfSystemCurveProgression
    {
        [EnumAttr("None")] None = 0,
        [EnumAttr("Square Flow")] SquareFlow = 10,
        [EnumAttr("Polygon")] Polygon = 20
    }

}
