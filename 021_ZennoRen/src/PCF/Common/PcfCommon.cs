/*
 * Declares the enumerations shared across the PCF code, including calculation cases and modes,
 * data sources and item groups, chart object categories, operating ranges, pump curves and curve
 * sets, and fluid, leakage and loss settings. Most members carry an EnumAttr with descriptive
 * text, sometimes with a group filter or sort key. Calculation cases also carry a
 * PcfCalculationCase attribute that names their mode and, for some, a curve-set relation and a
 * limited-design flag. Curve-set and operating-range types carry a PcfObjectCategory attribute
 * that ties them to a chart object category. Every value is explicit, so reordering members keeps
 * their numbers, but renumbering a member changes what any stored integer maps to.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    #region *** Enumerations ***

    // *************************************************************************
    /// <summary>
    /// Defines the type of Point to be calculated at a certain Pump Stage 
    /// (see <see cref="T:ZennoRen.Data.PcfPumpStage"/>)
    /// </summary>
    // *************************************************************************
    internal enum PcfAnchorPosition
    {
        /// <summary>
        /// None (0) is the value of an unset field. The curve anchors are spaced by ten (10, 20,
        /// 30), and the range anchors start at 100 under a separate group filter.
        /// </summary>
        None = 0,
        // "CurveAnchor"-Group
        [EnumAttr("Start of Curve", GroupNameFilter = "CurveAnchor")]
        CurveStart = 10,
        [EnumAttr("approx. Center of Curve", GroupNameFilter = "CurveAnchor")]
        CurveCenter = 20,
        [EnumAttr("End of Curve", GroupNameFilter = "CurveAnchor")]
        CurveEnd = 30,
        // "RangeAnchor"-Group
        [EnumAttr("At max. BEP", GroupNameFilter = "RangeAnchor")]
        RangeBEPMax = 100, 
        /// <summary>
        /// The BEP anchors use 100 and 110. The border anchors put the horizontal position in the
        /// tens digit (12x left, 13x center, 14x right) and the vertical level in the units digit
        /// (0 top, 1 middle, 2 bottom). For example, RangeCenterBottom is 130 + 2 = 132.
        /// </summary>
        [EnumAttr("At min. BEP", GroupNameFilter = "RangeAnchor")]
        RangeBEPMin = 110, 
        [EnumAttr("Left range-border top", GroupNameFilter = "RangeAnchor")]
        RangeLeftBorderTop = 120, 
        [EnumAttr("Left range-border middle", GroupNameFilter = "RangeAnchor")]
        RangeLeftBorderMiddle = 121, 
        [EnumAttr("Left range-border bottom", GroupNameFilter = "RangeAnchor")]
        RangeLeftBorderBottom = 122, 
        [EnumAttr("Range-center top", GroupNameFilter = "RangeAnchor")]
        RangeCenterTop = 130, 
        [EnumAttr("Range-center middle", GroupNameFilter = "RangeAnchor")]
        RangeCenterMiddle = 131, 
        [EnumAttr("Range-center bottom", GroupNameFilter = "RangeAnchor")]
        RangeCenterBottom = 132, 
        [EnumAttr("Right range-border top", GroupNameFilter = "RangeAnchor")]
        RangeRightBorderTop = 140, 
        [EnumAttr("Right range-border middle", GroupNameFilter = "RangeAnchor")]
        RangeRightBorderMiddle = 141, 
        [EnumAttr("Right range-border bottom", GroupNameFilter = "RangeAnchor")]
        RangeRightBorderBottom = 142, 
    }

    /// <summary>
    /// Curve-set types cluster by purpose: the design-point variants take 10 to 40, the conversion
    /// variants 60 to 80, and mixing 100. This leaves gaps of ten between neighbours.
    /// </summary>
    internal enum PcfCalcConfigCurveSetType
    {
        None = 0,
        DesignPoint = 10,
        DesignPoint_D2Full = 20,
        DesignPoint_TakeOffStage = 30,
        DesignPoint_AllStages_NoTakeOff = 40,
        Conversion = 60,
        Conversion_Source_CurveSet = 70,
        Conversion_View = 80,
        Mixing = 100,
    }

    internal enum PcfCalcConfigDataType
    {
        None = 0,
        TrimD2FullPercent = 10,
        D2Exec = 20,
        BladePitchAngle = 30,
    }

    // *************************************************************************
    /// <summary>
    /// Defines the possible runs of calculation
    /// </summary>
    // *************************************************************************
    internal enum PcfCalculationCase
    {
        // Design Point Calc
        [PcfCalculationCase(PcfCalculationMode.None)]
        [EnumAttr("None")]
        None = 0,
        /// <summary>
        /// Case numbers group by hundreds: 1xx for design point (150 is the multiple-design-point
        /// case), 2xx for conversion, 3xx for viewing, 4xx for mixing and 5xx for range chart. The
        /// mode itself comes from the PcfCalculationCase attribute, so the hundreds grouping is
        /// only a numbering convention.
        /// </summary>
        [PcfCalculationCase(PcfCalculationMode.DesignPoint)]
        [EnumAttr("Run with fixed Pump Speed", "Calculate required impeller diameter D2-Full to meet the Design Point with a fixed Pump Speed", "")]
        Design_FixSpeed_CalcDFull = 110,
        [PcfCalculationCase(PcfCalculationMode.DesignPoint)]
        [EnumAttr("Run at best efficiency point", "Calculate required impeller diameter D2-Full and required Pump Speed to meet the Design Point at the Best Efficiency Point (BEP). Note: requires number of stages.", "")]
        Design_Bep_CalcDFullSpeed = 120,
        /// <summary>
        /// ApplyLimitedDesignCalc is set on 130, 140 and 150 only. The ImpellerTrim relation is set
        /// on 130, 140, 230, 240, 310 and 510, and SpeedVariation on 150 and 210. The other cases
        /// leave both unset.
        /// </summary>
        [PcfCalculationCase(PcfCalculationMode.DesignPoint, CurveSetRelationType = PcfCurveSetRelationType.ImpellerTrim, ApplyLimitedDesignCalc = true)]
        [EnumAttr("Run with fixed Pump Speed + fixed D2-Full", "Calculate trimmed impeller diameter D2-Exec to meet the Design Point with a fixed Pump Speed and a fixed impeller diameter D2-Full", "")]
        Design_FixDFullSpeed_CalcDTrim = 130,
        [PcfCalculationCase(PcfCalculationMode.DesignPoint, CurveSetRelationType = PcfCurveSetRelationType.ImpellerTrim, ApplyLimitedDesignCalc = true)]
        [EnumAttr("Run with fixed D2-Full + fixed trimming of D2-Full", "Calculate required Pump Speed to meet the Design Point with a fixed impeller diameter D2-Full and a fixed trimming of D2-Full (=fixed D2-Exec). Note: requires number of stages.", "")]
        Design_FixDFullDTrim_CalcSpeed = 140,

        // MultiDesign Point Calc
        [PcfCalculationCase(PcfCalculationMode.MultipleDesignPoints, CurveSetRelationType = PcfCurveSetRelationType.SpeedVariation, ApplyLimitedDesignCalc = true)]
        [EnumAttr("Run with fixed D2-Exec to meet multiple Design Points", "Calculate all required Pump Speeds to meet multiple Design Points with a fixed impeller diameter D2-Exec. Note: requires number of stages.", "")]
        MultipleDesign_FixDFullDTrim_CalcMultipleSpeeds = 150,

        // Conversion Calc
        [PcfCalculationCase(PcfCalculationMode.Conversion, CurveSetRelationType = PcfCurveSetRelationType.SpeedVariation)]
        [EnumAttr("Multiple Pump Speeds + one D2-Full with optional Trim")]
        Conv_nSpeed_1D2Full_1D2Trim = 210,
        /// <summary>
        /// The two attributes appear in either order across members. C# attaches both regardless,
        /// so their order has no effect.
        /// </summary>
        [EnumAttr("One Pump Speed + multiple D2-Full")]
        [PcfCalculationCase(PcfCalculationMode.Conversion)]
        Conv_1Speed_nD2Full = 220,
        [PcfCalculationCase(PcfCalculationMode.Conversion, CurveSetRelationType = PcfCurveSetRelationType.ImpellerTrim)]
        [EnumAttr("One Pump Speed + one D2-Full with multiple optional Trims")]
        Conv_1Speed_1D2Full_nD2Trim = 230,
        [EnumAttr("One Pump Speed + one D2 for all available CurveSets")]
        [PcfCalculationCase(PcfCalculationMode.Conversion, CurveSetRelationType = PcfCurveSetRelationType.ImpellerTrim)]
        Conv_1Speed_1D2Full_AllCurveSets = 240,

        // Viewing
        [EnumAttr("View PPC of Open Source Pump Characteristic")]
        [PcfCalculationCase(PcfCalculationMode.Viewing, CurveSetRelationType = PcfCurveSetRelationType.ImpellerTrim)]
        View_SourceCharacteristic = 310,
        [PcfCalculationCase(PcfCalculationMode.Viewing)]
        [EnumAttr("View PPC of Pump Characteristic Test")]
        View_CharacteristicTest = 320,
        [PcfCalculationCase(PcfCalculationMode.Viewing)]
        [EnumAttr("View Iso-Flow NPSH Curves (Suction Test)")]
        View_SuctionTest_IsoNpsh = 330,
        [EnumAttr("View NPSH Curves (Suction Test)")]
        [PcfCalculationCase(PcfCalculationMode.Viewing)]
        View_SuctionTest_Npsh = 340,
        [PcfCalculationCase(PcfCalculationMode.Viewing)]
        [EnumAttr("View PPC in Default Format")]
        View_DefaultFormat = 350,

        // Mixing
        [EnumAttr("Mix CurveSets from PPC-Files")]
        [PcfCalculationCase(PcfCalculationMode.Mixing)]
        Mix_InDirect = 410,

        // RangeChart
        [PcfCalculationCase(PcfCalculationMode.RangeChart, CurveSetRelationType = PcfCurveSetRelationType.ImpellerTrim)]
        [EnumAttr("One Pump Speed + multiple D2-Trim")]
        RangeCalc_1Speed_nD2Trim = 510,
    }

    /// <summary>
    /// MultipleDesignPoints sits at 11, directly after DesignPoint (10), so no value is free
    /// between them. The other modes step by ten, with RangeChart set apart at 100.
    /// </summary>
    internal enum PcfCalculationMode
    {
        [EnumAttr("None")]
        None = 0,
        [EnumAttr("Design Point Calculation")]
        DesignPoint = 10,
        [EnumAttr("Multiple Design Points Calculation")]
        MultipleDesignPoints = 11,
        [EnumAttr("Conversion Calculation")]
        Conversion = 20,
        [EnumAttr("Mixing Calculation")]
        Mixing = 30,
        [EnumAttr("View from Pump Characteristic Editor")]
        Viewing = 40,
        [EnumAttr("Range Chart Calculation")]
        RangeChart = 100,
    }

    internal enum PcfCurveSetRelationType
    {
        None = 0,
        ImpellerTrim = 10,
        SpeedVariation = 20,
    }

    internal enum PcfDFullOrigin
    {
        None = 0,
        UserInput = 10,
        CurveSetImpeller = 30,
    }

    internal enum PcfDataAuthority
    {
        [EnumAttr("None")]
        None = 0,
        /// <summary>
        /// Each authority carries a description and a zero-padded two-digit SortKey, so ordinal
        /// string order matches numeric order ("09" before "10"). Global's "99" sorts after all the
        /// others, and its value 999 lies outside the 10-to-160 sequence.
        /// </summary>
        [EnumAttr("ZennoRen Ltd., Headquarters (Switzerland)", SortKey = "01")]
        SPU = 10,
        [EnumAttr("Garvilin Brasil S.A.", SortKey = "02")]
        SBR = 20,
        [EnumAttr("ZennoRen (Canada) Inc.", SortKey = "03")]
        SPCAN = 30,
        [EnumAttr("Garvilin Dalian Pumps and Compressors Ltd.", SortKey = "04")]
        SPCN = 40,
        [EnumAttr("Garvilin Pumpen (Deutschland) GmbH", SortKey = "05")]
        SPDE = 50,
        [EnumAttr("Garvilin Pompes France SASU", SortKey = "06")]
        SPF = 60,
        [EnumAttr("ZennoRen Finland", SortKey = "07")]
        SPFIN = 70,
        [EnumAttr("ZennoRen Houston Inc.", SortKey = "08")]
        SPHO = 80,
        [EnumAttr("ZennoRen India Ltd.", SortKey = "09")]
        SPI = 90,
        [EnumAttr("Garvilin Mexico S.A. de C.V.", SortKey = "10")]
        SPMX = 100,
        [EnumAttr("ZennoRen (UK) Ltd.", SortKey = "11")]
        SPUK = 110,
        [EnumAttr("ZennoRen (US) Inc.", SortKey = "12")]
        SPUSA = 120,
        [EnumAttr("ZennoRen (South Africa) (Pty) Ltd.", SortKey = "13")]
        SPZA = 130,
        [EnumAttr("ZennoRen Spain S.A.", SortKey = "14")]
        SPSPA = 140,
        [EnumAttr("ZennoRen Suzhou Ltd.", SortKey = "15")]
        SPSZH = 150,
        [EnumAttr("Garvilin Tech India Pvt. Ltd.", SortKey = "16")]
        SPSTI = 160,
        [EnumAttr("Global ZennoRen", SortKey = "99")]
        Global = 999,
    }

    internal enum PcfDataItemGroup
    {
        None = 0,
        RangeChart = 10,
        PerfCalc = 20,

        /// <summary>
        /// The CC-prefixed groups and FluidProp occupy 100 to 160, and the chart data groups 200 to
        /// 700. PT and TD use the 800s, Pumpe and Test the 900s, and USign and USignB are adjacent
        /// at 1000 and 1001.
        /// </summary>
        CC = 100,
        FluidProp = 110,
        CC_DataSource = 120,
        CC_DesignPoint = 130,
        CC_Corrections = 140,
        CC_NpshRecCalc = 150,
        CC_System = 160,

        Ppc = 200,
        Char = 300,
        HydrKey = 310,
        CurveSet = 400,
        PumpCurve = 410,
        OpRangeSet = 450,
        OpRange = 460,
        IsoNpsh = 500,
        IsoEta = 600,
        TakeOff = 610,
        System = 620,
        FreeCurve = 700,

        PT = 800,
        TD = 810,

        Pumpe = 900,
        Test = 910,

        USign = 1000,
        USignB = 1001,
    }

    internal enum PcfDataProviderType
    {
        None = 0,
        NewData = 10,
        IniFile = 20,
        XmlFile = 30,
        Database = 40,
        Stream = 50,
        ImportFromPpcFile = 100,
        ImportFromCharAccessDb = 110,
        ImportFromCompAccessDb = 120,
        ImportFromPjtFile = 130,
    }

    internal enum PcfDependentPumpCurveStatus
    {
        None = 0,
        Unchanged = 1,
        Added = 2,
        Deleted = 3,
    }

	internal enum PcfEfficiencyConversionMethod
	{
		/// <summary>
		/// The values run 0 to 3 consecutively rather than in steps of ten. None means the source
		/// efficiencies stay unchanged, according to its text.
		/// </summary>
		[EnumAttr("Unchanged efficiencies from Source Pump Characteristic")]
		None = 0,
		[EnumAttr("Equation GARVILIN for radial & semi axial hydraulics")]
		Garvilin1 = 1,
		[EnumAttr("Equation GARVILIN for axial hydraulics")]
		Garvilin2 = 2,
		[EnumAttr("Equation KARASSIK")]
		Karassik = 3,
	}

    internal enum PcfFluidType
    {
        [EnumAttr("None")]
        None = 0,
        [EnumAttr("Water")]
        Water = 10,
        [EnumAttr("Sea Water")]
        SeaWater = 20,
        [EnumAttr("Oil")]
        Oil = 30,
        /// <summary>
        /// Any (999) is set apart from the named fluids at 10 to 30. Its text says it stands for a
        /// custom fluid name.
        /// </summary>
        [EnumAttr("Any (custom fluid name)")]
        Any = 999,
    }

    internal enum PcfLabyrinthShape
    {
        None = 0,
        Continuous = 1,
        Combs = 2,
    }

    internal enum PcfLabyrinthSurface
    {
        None = 0,
        Plain = 1,
        Holes = 2,
        Serration_WithGrooves_Generation2 = 3,
        Serration_WithGrooves_Standard = 4,
    }

    internal enum PcfLeakageCalculation
    {
        [EnumAttr("No leakage calculation")]
        None = 0,
        [EnumAttr("Pure Gas Leakage as a Percentage of Gas Vol.Flow at Inlet")]
        PureGas_LeakageRatio_Percent = 10,
        [EnumAttr("Multi Phase Leakage (Water+Oil+Gas) 7_010_002")]
        MultiPhase_Leakage_7_010_002 = 20,
        /// <summary>
        /// Value 21 is the variant of 20 that, according to its text, uses an incompressible
        /// average density. The pure-gas method sits at 33, not on a multiple of ten.
        /// </summary>
        [EnumAttr("Multi Phase Leakage (Water+Oil+Gas) 7_010_002, with incompressible avg. density")]
        MultiPhase_Leakage_7_010_002_incompressible = 21,
        [EnumAttr("Pure Gas Leakage (Gas only) 7_010_003")]
        PureGas_Leakage_7_010_003 = 33,
        [EnumAttr("Single Phase Leakage (Water+Oil) 1_010_002")]
        SinglePhase_Leakage_1_010_002 = 40,
    }

    internal enum PcfLeakageDeviceType
    {
        None = 0,
        Piston = 10,
        ImpellerShroud = 20,
    }

    internal enum PcfLossCalculation
    {
        None = 0,
        PressLossPercent = 1,
        RefPressLossMultiPhase = 2,
    }

    internal enum PcfNonDimReference
    {
        [EnumAttr("None")]
        None = 0,
        [EnumAttr("D1 Impeller Inlet Diameter")]
        D1 = 1,
        [EnumAttr("D2 Impeller Outlet Diameter")]
        D2 = 2,
    }

    internal enum PcfNpshRecCalcMethod
    {
        [EnumAttr("None")]
        None = 0,
        [EnumAttr("Standard Method to calculate NPSH Recommended")]
        Standard = 10,
        [EnumAttr("Semi-Axial / Axial Method to calculate NPSH Recommended")]
        VerticalPumps = 20,
    }

    internal enum PcfNpshTrimMethod
    {
        [EnumAttr("No NPSH curve trimming correction")]
        None = 0,
        [EnumAttr("NPSH curve trimming correction acc.to 1.004.007")]
        TrimNpsh_1_004_007 = 1,
    }

    // Definition of the available graphical data objects
    internal enum PcfObjectCategory
    {
        /// <summary>
        /// Each point-like category sits one above the object that owns it: Char 20 and
        /// CharSpecificPoint 21, CharPumpCurve 40 and 41, IsoEtaCurve 60 and 61, SystemCurve 80 and
        /// 81, FreeCurve 110 and FreeCurvePoint 111. The operating range set and range sit at 25
        /// and 26.
        /// </summary>
        None = 0,
        Ppc = 10,
        Char = 20,
        CharSpecificPoint = 21,
        CharOpRangeSet = 25,
        CharOpRange = 26,
        CharCurveSet = 30,
        CharPumpCurve = 40,
        CharPumpCurveSpecificPoint = 41,
        IsoEtaCurveSet = 50,
        IsoEtaCurve = 60,
        IsoEtaCurveSpecificPoint = 61,
        SystemCurveSet = 70,
        SystemCurve = 80,
        SystemCurveSpecificPoint = 81,
        FreeCurveSet = 100,
        FreeCurve = 110,
        FreeCurvePoint = 111,
        PointLabel = 200,
        TextBox = 220,
        FrameItem = 300,
        LegendBox = 310,
        LegendBoxItem = 320,
        BSplineKnot = 400,
        SplinePoint = 410,
        SplinePointIsoNpsh = 420,
        TestDataSet = 1000,
    }

    // Definition of the available graphical data objects for pointing on real data objects
    internal enum PcfObjectLinkType
    {
        /// <summary>
        /// These numbers line up with PcfObjectCategory only for Ppc (10) and
        /// PumpCurve/CharPumpCurve (40). Casting CharSpecificPoint (20) to PcfObjectCategory gives
        /// Char, and casting OpRange (60) gives IsoEtaCurve. Converting between the two enums
        /// therefore has to go by member, not by integer.
        /// </summary>
        None = 0,
        Ppc = 10,
        CharSpecificPoint = 20,
        PumpCurve = 40,
        PumpCurveSpecificPoint = 50,
        OpRange = 60,
    }

    internal enum PcfOpLimitType
    {
        None = 0,
        AllowedD2Exec = 10,
        AllowedPumpSpeed = 20,
        AllowedOperatingRange = 30,
        LimitedOperatingRange = 40,
        PreferredOperatingRange = 50,
    }

    internal enum PcfOpRangeSetType
    {
        None = 0,
        /// <summary>
        /// All three set types carry the CharOpRangeSet category, while the individual ranges in
        /// PcfOpRangeType carry CharOpRange.
        /// </summary>
        [EnumAttr("Speed Range Set")]
        [PcfObjectCategory(PcfObjectCategory.CharOpRangeSet)]
        Speed = 10,
        [PcfObjectCategory(PcfObjectCategory.CharOpRangeSet)]
        [EnumAttr("Trim Variation Range Set")]
        TrimVariation = 20,
        [EnumAttr("Speed Variation Range Set")]
        [PcfObjectCategory(PcfObjectCategory.CharOpRangeSet)]
        SpeedVariation = 30,
    }

    internal enum PcfOpRangeShape
    {
        None = 0,
        /// <summary>
        /// The tens digit selects the range kind (1 POR, 2 AOR, 3 LOR) and the units digit selects
        /// trim (0) or speed (1). For example, LOR_Speed is 30 + 1 = 31.
        /// </summary>
        POR_Trim = 10,
        POR_Speed = 11,
        AOR_Trim = 20,
        AOR_Speed = 21,
        LOR_Trim = 30,
        LOR_Speed = 31,
    }

    internal enum PcfOpRangeType
    {
        None = 0,
        /// <summary>
        /// Undefined is an alias of None, and both are 0. Enum.ToString on 0 may return either
        /// name, so compare values rather than names.
        /// </summary>
        Undefined = None,
        [PcfObjectCategory(PcfObjectCategory.CharOpRange)]
        SingleStage = 10,
        [PcfObjectCategory(PcfObjectCategory.CharOpRange)]
        MultiStage_SingleSegment = 20,
        [PcfObjectCategory(PcfObjectCategory.CharOpRange)]
        MultiStage_MultiSegment = 30,
    }

    internal enum PcfPowerCompleteMethod
    {
        /// <summary>
        /// There is no None member, and Independent is 0. A default or uninitialised field
        /// therefore selects independent completion.
        /// </summary>
        [EnumAttr("Complete Power Curves independently from each other")]
        Independent = 0,
        [EnumAttr("Complete Power Curves proportional to Power Curve of 1st CurveSet")]
        ProportionalToFirstCurveSet = 10,
    }

    internal enum PcfPumpCasingType
    {
        None = 0,
        Inlet = 1,
        Outlet = 2,
    }

    internal enum PcfPumpCharacteristicType
    {
        None = 0,
        /// <summary>
        /// Each view variant is one above its base type: 10 and 11, 100 and 101, 110 and 111. The
        /// BU source characteristic uses 20.
        /// </summary>
        [EnumAttr("Source Characteristic")]
        SourceCharacteristic = 10,
        [EnumAttr("Source Characteristic View")]
        SourceCharacteristic_View = 11,
        [EnumAttr("Source Characteristic BU")]
        SourceCharacteristicBU = 20,
        [EnumAttr("Calculated Characteristic")]
        CalculatedCharacteristic = 30,
        [EnumAttr("Mixed Characteristic")]
        MixedCalculation = 40,
        [EnumAttr("Characteristic Test")]
        CharacteristicTest = 100,
        [EnumAttr("Characteristic Test View")]
        CharacteristicTest_View = 101,
        [EnumAttr("Suction Test")]
        SuctionTest = 110,
        [EnumAttr("Suction Test View")]
        SuctionTest_View = 111,
    }

    internal enum PcfPumpCurveDataScope
    {
        None = 0,
        CurveSet = 10,
        Characteristic = 20,
    }

    internal enum PcfPumpCurveFitMethod
    {
        None = 0,
        /// <summary>
        /// Values 1 to 5 are fitting methods. The calculated curves EtaCalc and PowerCalc sit apart
        /// at 20 and 21.
        /// </summary>
        BSpline = 1,
        Polynom = 2,
        Spline = 3,
        ParSpline = 4,
        IsoNpsh = 5,
        EtaCalc = 20,
        PowerCalc = 21,
    }

    internal enum PcfPumpCurveGroup
    {
        None = 0,
        /// <summary>
        /// The pump-derived curve groups step by a hundred from 100 to 800. System, free and MPP
        /// curves sit further out at 1000, 1500 and 2000.
        /// </summary>
        HeadCurves = 100,
        EtaCurves = 200,
        NpshCurves = 300,
        PowerCurves = 400,
        IsoNpshCurves = 500,
        NqCurves = 600,
        IsoEtaCurves = 700,
        BalancingFlowCurves = 800,
        SystemCurves = 1000,
        FreeCurves = 1500,
        MPPCurves = 2000,
    }

    internal enum PcfPumpCurveSetCollectionType
    {
        None = 0,
        CharCurveSets = 10,
        IsoEtaCurveSets = 20,
        SystemCurveSets = 30,
        FreeCurveSets = 40,
        AllCurveSets = 50,
    }

    internal enum PcfPumpCurveSetType
    {
        None = 0,
        /// <summary>
        /// SourcePumpCurveSet and TestDataSetPUMPTEST carry no attributes. The other four set types
        /// each map to the object category of the same kind.
        /// </summary>
        SourcePumpCurveSet = 100,
        [PcfObjectCategory(PcfObjectCategory.CharCurveSet)]
        [EnumAttr("Curve Set")]
        CalculatedPumpCurveSet = 200,
        [PcfObjectCategory(PcfObjectCategory.IsoEtaCurveSet)]
        [EnumAttr("Iso Efficiency Curve Set")]
        IsoEtaCurveSet = 300,
        [EnumAttr("System Curve Set")]
        [PcfObjectCategory(PcfObjectCategory.SystemCurveSet)]
        SystemCurveSet = 400,
        [PcfObjectCategory(PcfObjectCategory.FreeCurveSet)]
        [EnumAttr("Free Curve Set")]
        FreeCurveSet = 500,
        TestDataSetPUMPTEST = 1000,
    }

    #endregion
}
