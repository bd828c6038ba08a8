/*
 * Defines the enumerations that classify pump hydraulics, design, style, impeller, diffuser and
 * vane geometry, calculation parameters, curve types, data origins and special points for pump
 * selection. Most members carry an EnumAttr text used as a display label. The curve types also
 * carry a PcfPumpCurveTypeAttribute that assigns each one a curve group and a data scope, and most
 * of them carry a PcfObjectCategory. Several enums give one numeric value more than one name, so
 * comparisons and switches on these values treat such aliases as a single member. Values are laid
 * out in numeric blocks per topic, for example by hundreds for the curve groups.
 */
using System;
using ZennoRen.NLib.Common;
//
// ##################################################################################
//
//    Pump selection specific declarations for PC-Pump
//
// ##################################################################################

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Hydraulic curve category. The values 0 to 3 are explicit, so they stay stable if members are
    /// reordered, and None at 0 is what a default-initialised field holds.
    /// </summary>
    internal enum PcfPumpHydraulicCategory
    {
        [EnumAttr("None")] None = 0,
        [EnumAttr("Basic Performance Curve")] BPC = 1,
        [EnumAttr("Sales Performance Curve")] SPC = 2,
        [EnumAttr("Test Performance Curve")]  TPC = 3
    }

    /// <summary>
    /// Pump design family, with values in steps of hundreds. The radial styles in PcfPumpStyle are
    /// numbered 101 to 109, inside the hundred that starts at Radial = 100, and no styles are
    /// declared in the 300 or 400 ranges.
    /// </summary>
    internal enum PcfPumpDesign
    {
        [EnumAttr("None")] None = 0, 
        [EnumAttr("Radial Pump Design")]       Radial       = 100, 
        [EnumAttr("Axial Pump Design")]        Axial        = 300, 
        [EnumAttr("Multiphase Pump Design")]   Multiphase   = 400
    }

    /// <summary>
    /// Each display text codes the stage count (1, 2, 3 or n) and the flow (s for single, d for
    /// double), with + joining two sections. For example,
    /// Radial_OneStageDoubleFlow_MultiStageSingleFlowBB reads 1d + ns: a one-stage double-flow
    /// section plus a back-to-back multi-stage single-flow section.
    /// </summary>
    internal enum PcfPumpStyle
    {
       [EnumAttr("None")] None = 0,
       [EnumAttr("1s (OneStage SingleFlow)")]
	    Radial_OneStageSingleFlow = 101,
       [EnumAttr("ns (MultiStage SingleFlow)")]
	    Radial_MultiStageSingleFlow = 102,
       [EnumAttr("1d (OneStage DoubleFlow)")]
	    Radial_OneStageDoubleFlow = 103,
       [EnumAttr("ns + ms (MultiStage SingleFlow + Back-To-Back MultiStage SingleFlow)")]
	    Radial_MultiStageSingleFlow_MultiStageSingleFlowBB = 104,
       [EnumAttr("1d + ns (OneStage DoubleFlow + Back-To-Back MultiStage SingleFlow)")]
	    Radial_OneStageDoubleFlow_MultiStageSingleFlowBB = 105,
       [EnumAttr("1dns (OneStage DoubleFlow + MultiStage SingleFlow)")]
	    Radial_OneStageDoubleFlow_MultiStageSingleFlow = 106,
       [EnumAttr("2d (TwoStage DoubleFlow)")]
	    Radial_TwoStageDoubleFlow = 107,
       [EnumAttr("3d (ThreeStage DoubleFlow)")]
	    Radial_ThreeStageDoubleFlow = 108,
       [EnumAttr("1d + 1d (OneStage DoubleFlow + OneStage DoubleFlow)")]
	    Radial_OneStageDoubleFlow_OneStageDoubleFlow = 109,
    }

    /// <summary>
    /// Impeller design, with no display texts. HelicoAxial jumps to 20, while the other base
    /// designs take 1 to 3.
    /// </summary>
    internal enum PcfPumpImpellerDesign
    {
        None = 0,
        Radial = 1,
        SemiAxial = 2,
        Axial = 3, 
        HelicoAxial = 20,
        /// <summary>
        /// PaxialBlade and Partialcircular are aliases that compile to the same values as Axial (3)
        /// and Radial (1). They compare equal to those members, and Enum.GetName or ToString on
        /// such a value may return either name.
        /// </summary>
        PaxialBlade = Axial,
        Partialcircular = Radial
    }

    /// <summary>
    /// Impeller flow kind, with only two real values besides None: 1 for single flow and 2 for
    /// double flow.
    /// </summary>
    internal enum PcfPumpImpellerStream
    {
        [EnumAttr("None")]        None = 0,
        [EnumAttr("Single Flow")] Single = 1,
        [EnumAttr("Double Flow")] Double = 2,
        /// <summary>
        /// Each alias below repeats the display text of the member it equals, so the label is the
        /// same whichever name a value is read through; SingleStream, for example, is 1 and shows
        /// Single Flow.
        /// </summary>
        [EnumAttr("Single Flow")] SingleFlow = Single,
        [EnumAttr("Double Flow")] DoubleFlow = Double,
        [EnumAttr("Single Flow")] SingleStream = Single,
        [EnumAttr("Double Flow")] DoubleStream = Double
    }

    /// <summary>
    /// Diffuser design, where the tens digit groups related types: Type1A to Type1C are 20 to 22,
    /// and Type2A and Type2B are 30 and 31. Volute takes 10, and HelicoAxial sits apart at 100.
    /// </summary>
    internal enum PcfPumpDiffuserDesign
    {
        [EnumAttr("None")]       None = 0,  
        [EnumAttr("Volute")]     Volute   = 10,
        [EnumAttr("Type 1a")]    Type1A   = 20, 
        [EnumAttr("Type 1b")]    Type1B   = 21, 
        [EnumAttr("Type 1c")]    Type1C   = 22, 
        [EnumAttr("Type 2a")]    Type2A   = 30, 
        [EnumAttr("Type 2b")]    Type2B   = 31, 
        [EnumAttr("Type 3")]     Type3 = 40, 
        [EnumAttr("Type 4")]     Type4 = 50, 
        [EnumAttr("Type 5")]     Type5 = 60, 
        [EnumAttr("Crossover")]  Crossover = 70,
        [EnumAttr("Helico Axial")] HelicoAxial = 100
    }

    /// <summary>
    /// Vane profile shape. None is labelled No Profile, and the two asymmetric shapes differ only
    /// by the side, suction or pressure, named in their labels.
    /// </summary>
    internal enum PcfPumpVaneProfileShape
    {
        [EnumAttr("No Profile")]      None = 0,
        [EnumAttr("Symmetric")]       Symmetric = 1,
        [EnumAttr("Asym.Suct.Side")]  AsymmetricSuctionSide = 2,
        [EnumAttr("Asym.Press.Side")] AsymmetricPressureSide = 3
    }

    /// <summary>
    /// Keys for pump calculation parameters, with no display texts. Each topic has its own range,
    /// such as the 140s for NPSH settings, 150 to 174 for IsoNpsh, the 200s for IsoEta, the 300s
    /// for take-off, and 1000 upward for inlet conditions and limits. Some members are derived from
    /// a base by an offset.
    /// </summary>
    internal enum PcfPumpParamType
    {
        None = 0,
        PumpSpeed = 10,                       
        PowerRequiredHydraulic = 20,
        PowerRequiredTotal = PowerRequiredHydraulic+1,
        /// <summary>
        /// PowerRequiredTheoretical is set to PowerRequiredTotal, which is PowerRequiredHydraulic +
        /// 1. Both names therefore hold the value 21 and cannot be told apart at run time.
        /// </summary>
        PowerRequiredTheoretical = PowerRequiredTotal,
        //
        StageSequenceNo = 90,
        //
        ParallelPumpNumber = 110,
        SystemCurveSequenceNo = 111,
        //
        NpshCustomHeadDropPercent = 140,
        /// <summary>
        /// Defined as NpshCustomHeadDropPercent + 1, which gives 141.
        /// </summary>
        NpshCavityLengthMM = NpshCustomHeadDropPercent + 1,
        //
        IsoNpsh_IsoFlow = 150,
        /// <summary>
        /// A unit-setting key one above its value key. The IsoEta and TakeOff blocks follow the
        /// same pattern: 200 and 201, and 300 and 301.
        /// </summary>
        IsoNpsh_IsoFlowUnitSettingString = 151,
        /// <summary>
        /// Inside the IsoNpsh block, the head entries use 160 to 162 and the NPSH entries use 170
        /// to 174.
        /// </summary>
        IsoNpsh_IsoHead = 160,
        IsoNpsh_HeadFc = 161,
        IsoNpsh_HeadMin = 162,
        IsoNpsh_NpshMax = 170,
        IsoNpsh_Npsh0 = 171,
        IsoNpsh_Npsh1 = 172,
        IsoNpsh_Npsh3 = 173,
        IsoNpsh_NpshFc = 174,
        //
        IsoEta_Value = 200,
        IsoEta_UnitSettingString = 201,
        IsoEta_ApproximationMode = 202,
        //
        TakeOff_Flow = 300,
        TakeOff_FlowUnitSettingString = 301,
        TakeOff_StageNumber = 302,
        //
        VolFlowLiquidPumpInlet = 1000,
        /// <summary>
        /// The oil and water inlet flows are offsets 1 and 2 from VolFlowLiquidPumpInlet, giving
        /// 1001 and 1002.
        /// </summary>
        VolFlowOilPumpInlet = VolFlowLiquidPumpInlet + 1,
        VolFlowWaterPumpInlet = VolFlowLiquidPumpInlet + 2,
        //
        VolFlowMultiPhasePumpInlet = 1010,
        /// <summary>
        /// The GLR keys and PressPumpInlet are offsets from VolFlowMultiPhasePumpInlet, giving
        /// 1020, 1021 and 1030.
        /// </summary>
        GLRPumpInlet = VolFlowMultiPhasePumpInlet + 10, 
        GLRPumpOutlet = VolFlowMultiPhasePumpInlet + 11, 
        PressPumpInlet = VolFlowMultiPhasePumpInlet + 20, 
        //
        TempPumpInlet = 1032,
        /// <summary>
        /// TempRise is TempPumpInlet + 2, that is 1034, one below MaxPumpPressAllowed at 1035. A
        /// new key between TempPumpInlet and MaxPumpPressAllowed therefore has only 1033 left.
        /// </summary>
        TempRise = TempPumpInlet + 2,
        //
        MaxPumpPressAllowed = 1035,
        //
        QtQtrMin = 1040,
        QtQtrMax = 1050,
        //
        OpPointCalc = 1200
    }



    /// <summary>
    /// Curve types. The hundreds digit follows the group: the 100s for head, 200s for efficiency,
    /// 300s for NPSH and 400s for power, 700s for IsoEta, 1000 for system curves, 1500 for free
    /// curves, and 2000 upward for multiphase curves. Within the head, efficiency and power groups,
    /// the TakeOff variant is the base + 3 and the tolerance curve is the base + 50, as with Head
    /// 100, Head_TakeOff 103 and Head_Tolerance 150.
    /// </summary>
    internal enum PcfPumpCurveType
    {
        // None
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.None, PcfPumpCurveDataScope.None)]
        [EnumAttr("")] None = 0,

        // Head
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.CurveSet)]
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
        [EnumAttrAttribute("Head")] Head = 100,
        /// <summary>
        /// EnumAttrAttribute and EnumAttr name the same attribute class, because C# lets the
        /// Attribute suffix be left out. The two spellings used in this file therefore make no
        /// difference.
        /// </summary>
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.CurveSet)]
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
        [EnumAttrAttribute("Head TakeOff")] Head_TakeOff = 103,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head D2 min")] Head_D2Min = 105,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head D2 max")] Head_D2Max = 106,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head Speed min")] Head_SpeedMin = 107,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head Speed max")] Head_SpeedMax = 108,
		/// <summary>
		/// From here to Head_LORMax, the scope is Characteristic rather than CurveSet, though the
		/// group stays HeadCurves. Each pair takes consecutive values, min then max, from 110 to
		/// 115.
		/// </summary>
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.Characteristic)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head POR min")] Head_PORMin = 110,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.Characteristic)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head POR max")] Head_PORMax = 111,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.Characteristic)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head AOR min")] Head_AORMin = 112,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.Characteristic)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head AOR max")] Head_AORMax = 113,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.Characteristic)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head LOR min")] Head_LORMin = 114,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.Characteristic)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head LOR max")] Head_LORMax = 115,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.HeadCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Head Tol")]
		Head_Tolerance = 150,

		// Eta
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.EtaCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Eta")]               Eta               = 200,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.EtaCurves, PcfPumpCurveDataScope.CurveSet)]
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
        [EnumAttrAttribute("Eta TakeOff")]       Eta_TakeOff       = 203,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.EtaCurves, PcfPumpCurveDataScope.CurveSet)]
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
        [EnumAttrAttribute("Eta Tol")]           Eta_Tolerance     = 250,

        // NPSH
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH 0%")] 	         Npsh0              = 300,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH 1%")]           Npsh1              = 301,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH 3%")]           Npsh3              = 303,
		/// <summary>
		/// The NPSH curves use 300, 301 and 303 for the fixed levels labelled 0%, 1% and 3%, with
		/// 302 unused. The custom, Fc, Ic, Lc and Rec variants take 310 upward.
		/// </summary>
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH ...%")]         NpshCustomHeadDrop = 310,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH Fc")]           NpshFc             = 311,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH IcS")]          NpshIcS            = 320,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH IcP")]          NpshIcP            = 321,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH LcS ...mm")]    NpshLcS            = 325,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH LcP ...mm")]    NpshLcP            = 326,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH Rec")]          Npsh_Rec            = 330,
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("NPSH Tol")] 
		Npsh_Tolerance = 350,

        // Power
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.PowerCurves, PcfPumpCurveDataScope.CurveSet)]
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
        [EnumAttrAttribute("Power")] Power              = 400,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.PowerCurves, PcfPumpCurveDataScope.CurveSet)]
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
        [EnumAttrAttribute("Power TakeOff")] Power_TakeOff      = 403,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.PowerCurves, PcfPumpCurveDataScope.CurveSet)]
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
        [EnumAttrAttribute("Power 1000")] Power_1000      = 410,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.PowerCurves, PcfPumpCurveDataScope.CurveSet)]
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
        [EnumAttrAttribute("Power Out")] Power_Out            = 420,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.PowerCurves, PcfPumpCurveDataScope.CurveSet)]
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
        [EnumAttrAttribute("Power Tol")] Power_Tolerance      = 450,

        // IsoNpsh
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.IsoNpshCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("IsoNPSH")]           IsoNpsh           = 500,
		/// <summary>
		/// Nq appears under the IsoNpsh heading but is tagged with the NqCurves group at 600, so a
		/// group lookup goes by the attribute and not by the position in the source.
		/// </summary>
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.NqCurves, PcfPumpCurveDataScope.CurveSet)]
		[PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
		[EnumAttrAttribute("Spec. Speed")]       Nq                = 600,

        // IsoEta
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.IsoEtaCurves, PcfPumpCurveDataScope.Characteristic)]
        [PcfObjectCategory(PcfObjectCategory.IsoEtaCurve)]
        [EnumAttrAttribute("IsoEta")]                 IsoEta                  = 700,
        /// <summary>
        /// Like IsoEta, the interpolation variants use the IsoEtaCurve category and Characteristic
        /// scope, unlike the efficiency curves in the 200s, which use CharPumpCurve and CurveSet.
        /// </summary>
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.IsoEtaCurves, PcfPumpCurveDataScope.Characteristic)]
        [PcfObjectCategory(PcfObjectCategory.IsoEtaCurve)]
        [EnumAttrAttribute("IsoEta HeadInterpolation")]           IsoEta_HeadInterpolation  = 710,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.IsoEtaCurves, PcfPumpCurveDataScope.Characteristic)]
        [PcfObjectCategory(PcfObjectCategory.IsoEtaCurve)]
        [EnumAttrAttribute("IsoEta EtaInterpolation")]            IsoEta_EtaInterpolation   = 711,

        /// <summary>
        /// BalancingFlow at 800 has its own group. Unlike the Characteristic-scoped IsoEta entries
        /// before it and the system curve after it, it has CurveSet scope and the CharPumpCurve
        /// category.
        /// </summary>
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.BalancingFlowCurves, PcfPumpCurveDataScope.CurveSet)]
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurve)]
        [EnumAttrAttribute("Bal Flow")]
        BalancingFlow = 800,

        // System Curve
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.SystemCurves, PcfPumpCurveDataScope.Characteristic)]
		[PcfObjectCategory(PcfObjectCategory.SystemCurve)]
		[EnumAttrAttribute("System Curve")]      SystemCurve        = 1000,
		// Free Curves
		[PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.FreeCurves, PcfPumpCurveDataScope.Characteristic)]
		[PcfObjectCategory(PcfObjectCategory.FreeCurve)]
		[EnumAttrAttribute("Free Curve")]         FreeCurve           = 1500,

        // Multiphase pump vendor independent data (MPP: MultiPhasePump)
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPIsoSpeed                                                   = 2000,
        /// <summary>
        /// The multiphase entries carry only the group attribute, with no PcfObjectCategory or
        /// EnumAttr label. They are offsets from MPPIsoSpeed = 2000: power at 2010 and 2011, GLR at
        /// 2020, inlet pressure at 2030, the QTQTR limits at 2040 and 2041, inlet flow at 2050, and
        /// the allowed maxima from 2060 to 2062.
        /// </summary>
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPIsoPowerHydraulic                                          = MPPIsoSpeed + 10,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPIsoPowerTotal                                              = MPPIsoSpeed + 11,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPIsoGLR                                                     = MPPIsoSpeed + 20,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPIsoInletPress                                              = MPPIsoSpeed + 30,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPIsoQTQTRMin                                                = MPPIsoSpeed + 40,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPIsoQTQTRMax                                                = MPPIsoSpeed + 41,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPTotalVolFlowPumpInlet                                      = MPPIsoSpeed + 50,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPMaxPumpPressAllowed                                        = MPPIsoSpeed + 60,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPMaxPowerAllowed                                            = MPPIsoSpeed + 61,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        MPPMaxStagePressRiseAllowed                                   = MPPIsoSpeed + 62,
        /// <summary>
        /// IsoPowerHydraulic and IsoPowerMixture are aliases equal to 2010 and 2011, the same
        /// values as MPPIsoPowerHydraulic and MPPIsoPowerTotal. Reading attributes through the
        /// value's name may reach either declaration, but both declare the same group and scope, so
        /// the result is the same.
        /// </summary>
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        IsoPowerHydraulic = MPPIsoPowerHydraulic,
        [PcfPumpCurveTypeAttribute(PcfPumpCurveGroup.MPPCurves, PcfPumpCurveDataScope.Characteristic)]
        IsoPowerMixture = MPPIsoPowerTotal,
    }

    /// <summary>
    /// Where curve or point data came from. Values are numbered in tens, with Freehand at 100 and
    /// TemporaryData at 999, and the members have no display labels.
    /// </summary>
    internal enum PcfPumpDataOrigin
    {
        None = 0,
        BasePoints = 10,
        Calculated = 20,
        Calculated_Dependent = 30,
        Freehand = 100,
        TemporaryData = 999
    };

    /// <summary>
    /// Special point types. The PcfObjectCategory on each member places the point among
    /// curve-specific, system-curve or characteristic points.
    /// </summary>
    internal enum PcfPumpPointType
    {
        None = 0,

        /// <summary>
        /// Best efficiency point
        /// </summary>
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurveSpecificPoint)]
        BEP = 10,

        /// <summary>
        /// Design point, if defined separately
        /// </summary>
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurveSpecificPoint)]
        Design = 20,

        /// <summary>
        /// Operating point
        /// </summary>
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurveSpecificPoint)]
        Operating = 30,

        /// <summary>
        /// Performance tolerance point
        /// </summary>
        [PcfObjectCategory(PcfObjectCategory.CharPumpCurveSpecificPoint)]
        Tolerance = 40,

        /// <summary>
        /// Operating point on System Curve
        /// </summary>
        [PcfObjectCategory(PcfObjectCategory.SystemCurveSpecificPoint)]
        SystemCurvePt = 100,

        /// <summary>
        /// The five IsoNpsh point types, 200 to 204, carry no PcfObjectCategory attribute, unlike
        /// every other member of this enum except None.
        /// </summary>
        IsoNpsh_Ic = 200,
        IsoNpsh_0 = 201,
        IsoNpsh_1 = 202,
        IsoNpsh_3 = 203,
        IsoNpsh_Fc = 204,

        /// <summary>
        /// The Char_ points use the CharSpecificPoint category, whereas BEP through Tolerance use
        /// CharPumpCurveSpecificPoint.
        /// </summary>
        [PcfObjectCategory(PcfObjectCategory.CharSpecificPoint)]
        Char_Operating = 500,

        [PcfObjectCategory(PcfObjectCategory.CharSpecificPoint)]
        Char_SecondaryOperating = 510
    }

}
