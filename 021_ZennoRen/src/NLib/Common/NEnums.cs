/*
 * Declares shared enumerations for drawing, charting, printing, units and polygon clipping.
 * Several give one value more than one name, and some carry EnumAttr labels or string values. Many
 * members have explicit, non-contiguous numbers, so any cast to or from int depends on those exact
 * values.
 */
using System;
using System.Windows.Forms;

namespace ZennoRen.NLib.Common
{
  internal enum OfficeApp
  {
    Word = 1,
    Excel = 2,
    PowerPoint = 3,
    Outlook = 4,
    Access = 5
  }

  /// <summary>
  /// None, NoSymbolCurve and PlainText are all 0, so they compare equal, and Enum.ToString on 0 may
  /// return any of the three names.
  /// </summary>
  internal enum FormatStyle
  {
    None = 0,
    NoSymbolCurve = None,
    PlainText = None,
    PointSymbolCurve = 10,

    GrayBox = 100,
    GrayBoxSemiTransparent = 110,
    ImportantBox = 120,
    ImportantBoxSemiTransparent = 130,
    TransparentText = 140
  }

  internal enum CurveFitApproximationMode
  {
    None = 0,
    Loose = 10
  }

  /// <summary>
  /// Logarithmic is 100, not 2, so the values cannot serve as a dense index.
  /// </summary>
  internal enum ScalingPatternType
  {
    None = 0,
    [EnumAttr("Linear")]
    Linear = 1,
    [EnumAttr("Logarithmic")]
    Logarithmic = 100
  }

  internal enum DataSort
  {
    None = 0,
    XValueAsc = 10,
    XValueDesc = 11,
    YValueAsc = 20,
    YValueDesc = 21
  }

  internal enum ErrInfoType
  {
    Message = 10,
    Error = 30,
    Exception = 50
  }

  internal enum DrawingDeviceType
  {
    None = 0,
    Screen = 10,
    Printer = 20,
    Image = 30
  }

  internal enum VerticalTextAlignment
  {
    Top = 1,
    Middle = 2,
    Bottom = 3
  }

  internal enum ShapeAlignment
  {
    None = 0,
    Left = 1,
    Top = 2,
    Right = 3,
    Bottom = 4,
    Middle = 5
  }

  internal enum ShapeOrientation
  {
    None = 0,
    Vertical = 10,
    Horizontal = 20
  }

  internal enum TickLineType
  {
    None = 0,
    MajorTickLine = 10,
    MinorTickLine = 20,
    MajorGridLine = 50,
    SemiMajorGridLine = 60,
    MinorGridLine = 70,
    AxLabels = 80
  }

  /// <summary>
  /// There is no zero member, so default(EdgeSide) matches no name. esLeft | esRight is 3.
  /// </summary>
  [Flags]
  internal enum EdgeSide
  {
    esLeft = 0x1,
    esRight = 0x2
  }

  //
  //  Bit flags that can be used to build bit field masks
  //
  [Flags]
  internal enum Protects
  {
    ipNone = 0,
    ipLeft = (1 << 0),
    ipRight = (1 << 1),
    ipBoth = (ipLeft | ipRight)
  }

  internal enum FluidDependencyType
  {
    None = 0,
    Pressure = 10,
    DifferentialPressure = 20,
    MassFlow = 30
  }

  //
  // Vatti fill types of overlapping contours
  //
  internal enum PolyFillType
  {
    pftEvenOdd,
    pftNonZero,
    pftPositive,
    pftNegative
  }

  internal enum AxScalingMode
  {
    None = 0,
    AutoScaleToContent = 1,
    FixScale = 100
  }

  /// <summary>
  /// The combined names 5 to 8 are plain values, not sums of 1 to 4, because the enum is not
  /// [Flags].
  /// </summary>
  internal enum AxConfiguration
  {
    None = 0,
    FixScale = 1,
    AutoScale = 2,
    Linear = 3,
    Logarithmic = 4,
    LinearAutoScale = 5,
    LinearFixScale = 6,
    LogarithmicAutoScale = 7,
    LogarithmicFixScale = 8
  }

  internal enum ClipType
  {
    ctIntersection,
    ctUnion,
    ctDifference,
    ctXor
  };

  internal enum PolyType
  {
    ptSubject,
    ptClip
  };

  internal enum FrameItemType
  {
    None = 0,
    Line = 1,
    Lines = 2,
    Rectangle = 10,
    Emf = 30,
    PlaceableWmf = 40,
    Bmp = 50,
    Gif = 60,
    Jpg = 70,
    Png = 80,
    Tif = 90
  }

  internal enum JoinType
  {
    jtSquare,
    jtRound,
    jtMiter
  }

  internal enum Direction
  {
    dRightToLeft,
    dLeftToRight
  }

  /// <summary>
  /// The numbers follow neither the listing order nor a sequence (A2 is 66, Letter is 1). EnumAttr
  /// holds each label with the sheet size.
  /// </summary>
  internal enum PaperFormat
  {
    [EnumAttr("Custom Format")]
    Custom = 0,
    [EnumAttr("A2 420 x 594 mm")]
    A2 = 66,
    [EnumAttr("A3 297 x 420 mm")]
    A3 = 8,
    [EnumAttr("A4 210 x 297 mm")]
    A4 = 9,
    [EnumAttr("A5 148 x 210 mm")]
    A5 = 11,
    [EnumAttr("Tabloid 11 x 17 in")]
    Tabloid = 3,
    [EnumAttr("Letter 8 1/2 x 11 in")]
    Letter = 1,
    [EnumAttr("Legal 8 1/2 x 14 in")]
    Legal = 5,
    [EnumAttr("Ledger 8 1/2 x 14 in")]
    Ledger = 4,
    [EnumAttr("Statement 5 1/2 x 8 1/2 in")]
    Statement = 6
  }

  internal enum PaperOrientation
  {
    None = 0,
    Portrait = 10,
    Landscape = 20
  }

  internal enum ObjectSelectionMode
  {
    None = 0,
    ToggleCancelOther = 1,
    ToggleKeepOther = 2,
    NoToggleKeepOther = 3
  }

  internal enum UnitConfigType
  {
    None = 0,
    PumpCharacteristic = 10,
    PerformanceCalculation = 20,
    CalculatedData = 30,
    MPP = 40,
    RangeCalculation = 50,
    CrdSystem = 100,
    Any = 999
  }

  /// <summary>
  /// SolidFilling is an alias of None, 0.
  /// </summary>
  internal enum GradientFillMode
  {
    None = 0,
    SolidFilling = None,
    Horizontal = 10,
    Vertical = 20,
    SouthWest = 30,
    SouthEast = 40
  }

  // ----------------------------------------------------------------------
  // FrameItem RubberBand modes
  // ----------------------------------------------------------------------
  internal enum RubberMode
  {
    None = 0,
    Selecting = 1,
    SizingNorth = 5,
    SizingSouth = 6,
    SizingWest = 7,
    SizingEast = 8,
    SizingNW = 9,
    SizingNE = 10,
    SizingSW = 11,
    SizingSE = 12
  }

  /// <summary>
  /// Each StringValue lists, separated by semicolons, the steps from 1 to 10 within one decade.
  /// </summary>
  internal enum LogScalingPattern
  {
    None = 0,
    [EnumAttr("L0: 1-10", IsStringValue = true, StringValue = "1; 10")]
    L0 = 10,
    [EnumAttr("L1: 1-2-5-10", IsStringValue = true, StringValue = "1; 2; 5; 10")]
    L1 = 20,
    [EnumAttr("L2: 1-2-4-6-10", IsStringValue = true, StringValue = "1; 2; 4; 6; 10")]
    L2 = 30,
    [EnumAttr("L3: 1-1.5-2-3-4-6-8-10", IsStringValue = true, StringValue = "1; 1.5; 2; 3; 4; 6; 8; 10")]
    L3 = 40
  }

  /// <summary>
  /// Values are grouped in tens by shape family, with fill and cross variants close by, for example
  /// Rhomb 70, RhombFill 71 and RhombCross 73.
  /// </summary>
  internal enum SymbolShape
  {
    None = 0,
    Circle = 1,
    CircleFill = 2,
    CircleCross = 3,
    CircleCrossFill = 4,

    ClosedCornerLeft = 10,
    ClosedCornerRight = 20,

    CornerLeft = 30,
    CornerLeftFill = 31,
    CornerRight = 40,
    CornerRightFill = 41,

    Cross = 50,
    MiddleTick = 60,

    Rhomb = 70,
    RhombFill = 71,
    RhombCross = 73,
    RhombCrossFill = 74,

    RoundSquare = 80,

    Square = 90,
    SquareFill = 91,
    SquareCross = 92,
    SquareCrossFill = 93,

    Tolerance = 100,

    Triangle = 110,
    TriangleFill = 111,

    XCross = 120
  }
}
