/*
 * Holds a reusable format for a pump performance chart: a title, a description, an option string,
 * a frame system, a coordinate system and collections of formats for pump curves, specific points,
 * operating ranges, text boxes and legend boxes. CreateFormatDef captures such a format from an
 * existing calculation by copying its systems and mapping each curve, point and range into an
 * entry keyed by set number, object category, curve type and style or point type. The ApplyFormat
 * methods work in the opposite direction: they look up a matching entry and copy its display
 * properties onto chart objects, falling back to more general entries or a static default.
 * ToXml/FromXml and the clipboard methods serialize the whole graph as XML under a FormatDef root,
 * and CloneObjectGraph makes a copy by round-tripping through that XML. Two static builders create
 * default coordinate systems on A4 portrait paper.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Serialization;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  /// <summary>
  /// Class PcfFormatDef.
  /// </summary>
  internal class PcfFormatDef : PcfBase, IXmlIO, IClipboardObject
  {
    #region members

    string m_DisplayTitle = "";
    string m_Description = "";
    /// <summary>
    /// Backing text for every Exclude, Include and Append flag property below; the flags live only
    /// inside this string.
    /// </summary>
    string m_OptionSettings = "";

    /// <summary>
    /// Has no initializer; the constructor sets it.
    /// </summary>
    PcfCalculationCase m_CalculationCase;
    /// <summary>
    /// These members start as empty instances, so they are non-null unless a setter replaces them.
    /// CreateFormatDef sets FrameSystem and CrdSystem to null when they are excluded.
    /// </summary>
    FrameSystem m_FrameSystem = new FrameSystem();
    CrdSystem m_CrdSystem = new CrdSystem();
    PcfFormatPumpCurveCollection m_FormatPumpCurves = new PcfFormatPumpCurveCollection();
    PcfFormatSpecificPointCollection m_FormatSpecificPoints = new PcfFormatSpecificPointCollection();
    PcfFormatOpRangeCollection m_FormatOpRanges = new PcfFormatOpRangeCollection();

    bool m_IsDefault = false;
    PcfTextBoxCollection m_FormatTextBoxes = new PcfTextBoxCollection();
    PcfLegendBoxCollection m_FormatLegendBoxes = new PcfLegendBoxCollection();
    #endregion

    #region Constructors
    public PcfFormatDef(PcfCalculationCase calculationCase)
    {
      this.CalculationCase = calculationCase;
    }
 
    #endregion

    #region Persistant Properties

    /// <summary>
    /// Marked to be persisted as an XML attribute, unlike DisplayTitle, Description and
    /// OptionSettings, which use plain Persist.
    /// </summary>
    [Persist(IsXmlAttribute = true)]
    public PcfCalculationCase CalculationCase
    {
      get { return m_CalculationCase; }
      set { m_CalculationCase = value; }
    }
    [Persist(IsXmlAttribute = true)]
    public bool IsDefault
    {
      get { return m_IsDefault; }
      set { m_IsDefault = value; }
    }

    [Persist]
    public string DisplayTitle
    {
      get { return m_DisplayTitle; }
      set { m_DisplayTitle = value; }
    }
    [Persist]
    public string Description
    {
      get { return m_Description; }
      set { m_Description = value; }
    }
    [Persist]
    public string OptionSettings
    {
      get { return m_OptionSettings; }
      set { m_OptionSettings = value; }
    }

    /// <summary>
    /// The flag properties carry no Persist attribute. They reach XML only through OptionSettings:
    /// the getter reads the named key from that string with false as the default argument, and the
    /// setter rewrites the string by ref.
    /// </summary>
    public bool ExcludeFormatPumpCurves
    {
      get { return ListLib.GetValP(m_OptionSettings, "ExcludeFormatPumpCurves", false); }
      set { ListLib.SetValP(ref m_OptionSettings, "ExcludeFormatPumpCurves", value); }
    }
    public bool ExcludeFormatSpecificPoints
    {
      get { return ListLib.GetValP(m_OptionSettings, "ExcludeFormatSpecificPoints", false); }
      set { ListLib.SetValP(ref m_OptionSettings, "ExcludeFormatSpecificPoints", value); }
    }
    public bool ExcludeFormatOpRanges
    {
      get { return ListLib.GetValP(m_OptionSettings, "ExcludeFormatOpRanges", false); }
      set { ListLib.SetValP(ref m_OptionSettings, "ExcludeFormatOpRanges", value); }
    }
    public bool ExcludeFormatTextBoxes
    {
      get { return ListLib.GetValP(m_OptionSettings, "ExcludeFormatTextBoxes", false); }
      set { ListLib.SetValP(ref m_OptionSettings, "ExcludeFormatTextBoxes", value); }
    }
    public bool IncludeUnLinkedTextBoxes
    {
      get { return ListLib.GetValP(m_OptionSettings, "IncludeUnLinkedTextBoxes", false); }
      set { ListLib.SetValP(ref m_OptionSettings, "IncludeUnLinkedTextBoxes", value); }
    }
    public bool AppendTextBoxes
    {
      get { return ListLib.GetValP(m_OptionSettings, "AppendTextBoxes", false); }
      set { ListLib.SetValP(ref m_OptionSettings, "AppendTextBoxes", value); }
    }
    public bool ExcludeFormatLegendBoxes
    {
      get { return ListLib.GetValP(m_OptionSettings, "ExcludeFormatLegendBoxes", false); }
      set { ListLib.SetValP(ref m_OptionSettings, "ExcludeFormatLegendBoxes", value); }
    }
    public bool IncludeUnLinkedLegendBoxes
    {
      get { return ListLib.GetValP(m_OptionSettings, "IncludeUnLinkedLegendBoxes", false); }
      set { ListLib.SetValP(ref m_OptionSettings, "IncludeUnLinkedLegendBoxes", value); }
    }
    public bool AppendLegendBoxes
    {
      get { return ListLib.GetValP(m_OptionSettings, "AppendLegendBoxes", false); }
      set { ListLib.SetValP(ref m_OptionSettings, "AppendLegendBoxes", value); }
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Accepts null. ToXml skips the FrameSystem and CrdSystem elements when these are null, and
    /// FromXml replaces them only when the matching child element exists.
    /// </summary>
    public FrameSystem FrameSystem
    {
      get { return m_FrameSystem; }
      set { m_FrameSystem = value; }
    }
    public CrdSystem CrdSystem
    {
      get { return m_CrdSystem; }
      set { m_CrdSystem = value; }
    }
    /// <summary>
    /// CreateFormatDef fills this collection and the two that follow in place, but it replaces the
    /// text box and legend box collections through their setters.
    /// </summary>
    public PcfFormatPumpCurveCollection FormatPumpCurves
    {
      get { return m_FormatPumpCurves; }
      set { m_FormatPumpCurves = value; }
    }
    public PcfFormatSpecificPointCollection FormatSpecificPoints
    {
      get { return m_FormatSpecificPoints; }
      set { m_FormatSpecificPoints = value; }
    }
    public PcfFormatOpRangeCollection FormatOpRanges
    {
      get { return m_FormatOpRanges; }
      set { m_FormatOpRanges = value; }
    }
    public PcfTextBoxCollection FormatTextBoxes
    {
      get { return m_FormatTextBoxes; }
      set { m_FormatTextBoxes = value; }
    }
    public PcfLegendBoxCollection FormatLegendBoxes
    {
      get { return m_FormatLegendBoxes; }
      set { m_FormatLegendBoxes = value; }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Gives every XYCurve of the pump curve a copy of its matching format's display properties,
    /// then formats the curve's specific points. The lookup tries three levels in order: an exact
    /// match, the Head curve type for the same category and style, then a static default.
    /// </summary>
    public void ApplyFormat_PumpCurve(PcfPumpCurve pumpCurve, int formatSetNo)
    {
      PcfFormatPumpCurve formatPumpCurve = null;

      foreach (XYCurve xyCurve in pumpCurve.XYCurves)
      {
        // Exact key: format set number, the pump curve's category and curve type, and the
        // XYCurve's own FormatStyle.
        formatPumpCurve = this.FormatPumpCurves.FindFormatPumpCurve(formatSetNo, pumpCurve.ObjectCategory, pumpCurve.CurveType, xyCurve.FormatStyle);
        if (formatPumpCurve == null)
        {
          // For example, a curve of another type whose style has no entry of its own borrows the
          // Head entry for the same set, category and style.
          formatPumpCurve = this.FormatPumpCurves.FindFormatPumpCurve(formatSetNo, pumpCurve.ObjectCategory, PcfPumpCurveType.Head, xyCurve.FormatStyle);
          if (formatPumpCurve == null)
          {
            // Last resort, so formatPumpCurve is non-null past this point as long as
            // GetDefaultFormat returns an object.
            formatPumpCurve = PcfFormatPumpCurve.GetDefaultFormat(formatSetNo, pumpCurve.ObjectCategory, pumpCurve.CurveType, xyCurve.FormatStyle);
          }
        }
        // A shallow clone gives the curve its own DisplayProp object, so later edits to it do not
        // change the stored format entry; nested references may still be shared.
        xyCurve.DisplayProp = formatPumpCurve.DisplayProp.CloneShallow();
      }

      foreach (PcfPumpSpecificPoint ppcp in pumpCurve.SpecificPoints)
      {
        // Points are looked up by the owning curve's CurveType, matching how pAddCurveSetFormats
        // stored them.
        this.ApplyFormat_SpecificPoint(ppcp, formatSetNo, pumpCurve.CurveType);
      }
    }

    /// <summary>
    /// Looks up a format entry by set number, category, the given curve type and the point type. If
    /// none is found it uses the static default, then assigns a shallow clone of its symbol display
    /// properties to the point.
    /// </summary>
    public void ApplyFormat_SpecificPoint(PcfPumpSpecificPoint pumpPoint, int formatSetNo, PcfPumpCurveType curveType)
    {
      PcfFormatSpecificPoint formatPoint = this.FormatSpecificPoints.FindFormatSpecificPoint(formatSetNo, pumpPoint.ObjectCategory, curveType, pumpPoint.PointType);
      if (formatPoint == null)
      {
        formatPoint = PcfFormatSpecificPoint.GetDefaultFormat(formatSetNo, pumpPoint.ObjectCategory, curveType, pumpPoint.PointType);
      }
      pumpPoint.SinglePoint.DisplayPropSymbol = formatPoint.DisplayPropSymbol.CloneShallow();
    }

    /// <summary>
    /// Copies z-order, format settings and the two display props from the best matching operating
    /// range format. The lookup tries the range's own CollectionIndex first, then the index
    /// Int32.MinValue, then a static default.
    /// </summary>
    public void ApplyFormat_OpRange(PcfOpRange opRange, int formatSetNo)
    {
      PcfFormatOpRange formatOpRange = this.FormatOpRanges.FindFormatOpRange(formatSetNo, opRange.ObjectCategory, opRange.OpRangeType, opRange.CollectionIndex);
      if (formatOpRange == null)
      {
        // This second attempt matches an entry stored under the index Int32.MinValue for the same
        // set, category and range type.
        formatOpRange = this.FormatOpRanges.FindFormatOpRange(formatSetNo, opRange.ObjectCategory, opRange.OpRangeType, Int32.MinValue);
        if (formatOpRange == null)
        {
          formatOpRange = PcfFormatOpRange.GetDefaultFormat(formatSetNo, opRange.ObjectCategory, opRange.OpRangeType);
        }
      }
      opRange.ZOrder = formatOpRange.ZOrder;
      // FormatSettings is assigned as is, while the two display props below are shallow-cloned.
      opRange.FormatSettings = formatOpRange.FormatSettings;
      opRange.DisplayPropOpRange = formatOpRange.DisplayPropOpRange.CloneShallow();
      opRange.DisplayPropSegment = formatOpRange.DisplayPropSegment.CloneShallow();
    }
    #endregion

    #region Public Methods - IXmlIO

    /// <summary>
    /// Writes the persisted properties of this object, then one child element per part. The element
    /// names used here must match the names FromXml reads back.
    /// </summary>
    public void ToXml(XmlElement xElement)
    {
      try
      {
        // Writes the Persist-marked properties, including OptionSettings and therefore every flag
        // stored in it.
        XmlLib.WriteObjectToXmlElement(this, xElement);
        if (this.FrameSystem != null)
        {
          this.FrameSystem.ToXml(XmlLib.AddChildElement(xElement, "FrameSystem"));
        }

        if (this.CrdSystem != null)
        {
          this.CrdSystem.ToXml(XmlLib.AddChildElement(xElement, "CrdSystem"));
        }

        // The collections are not null-checked, unlike the two systems above, so a collection set
        // to null through its setter would fail here and surface as PcfPumpException.
        this.FormatPumpCurves.ToXml(XmlLib.AddChildElement(xElement, "FormatPumpCurves"), "FormatPumpCurve");

        this.FormatSpecificPoints.ToXml(XmlLib.AddChildElement(xElement, "FormatSpecificPoints"), "FormatSpecificPoint");

        this.FormatOpRanges.ToXml(XmlLib.AddChildElement(xElement, "FormatOpRanges"), "FormatOpRange");

        this.FormatTextBoxes.ToXml(XmlLib.AddChildElement(xElement, "FormatTextBoxes"), "TextBox");

        this.FormatLegendBoxes.ToXml(XmlLib.AddChildElement(xElement, "FormatLegendBoxes"), "LegendBox");
      }
      catch (PcfPumpException)
      {
        // A PcfPumpException is rethrown unchanged; any other exception is wrapped into one, so
        // callers see a single exception type.
        throw;
      }
      catch (Exception err)
      {
        throw new PcfPumpException(err);
      }
    }

    /// <summary>
    /// Reverse of ToXml; it reads the same child element names.
    /// </summary>
    public void FromXml(XmlElement xElement)
    {
      // A null element leaves the object unchanged without error.
      if (xElement == null) { return; }
      try
      {
        // Restores the persisted properties, including CalculationCase, IsDefault and
        // OptionSettings.
        XmlLib.InitObjectFromXmlElement(this, xElement);

        XmlElement child = XmlLib.GetChildElement(xElement, "FrameSystem");
        // When the child is absent, the current FrameSystem, for example the constructor's empty
        // instance, is kept rather than set to null.
        if (child != null)
        {
          this.FrameSystem = new FrameSystem();
          this.FrameSystem.FromXml(child);
        }
        child = XmlLib.GetChildElement(xElement, "CrdSystem");
        if (child != null)
        {
          this.CrdSystem = new CrdSystem();
          this.CrdSystem.FromXml(child);
        }
        // GetChildElement may return null here; the collection's FromXml receives whatever it
        // returns.
        this.FormatPumpCurves.FromXml(XmlLib.GetChildElement(xElement, "FormatPumpCurves"), "FormatPumpCurve");

        this.FormatSpecificPoints.FromXml(XmlLib.GetChildElement(xElement, "FormatSpecificPoints"), "FormatSpecificPoint");

        this.FormatOpRanges.FromXml(XmlLib.GetChildElement(xElement, "FormatOpRanges"), "FormatOpRange");

        this.FormatTextBoxes.FromXml(XmlLib.GetChildElement(xElement, "FormatTextBoxes"), "TextBox");

        this.FormatLegendBoxes.FromXml(XmlLib.GetChildElement(xElement, "FormatLegendBoxes"), "LegendBox");
      }
      catch (PcfPumpException)
      {
        throw;
      }
      catch (Exception err)
      {
        throw new PcfPumpException(err);
      }
    }

    #endregion

    #region Public Methods - IClipboardObject

    /// <summary>
    /// Serializes the whole object through XmlLib with root name FormatDef and UTF-16 encoding; the
    /// trailing "0" is the same argument that FromClipboardString passes back.
    /// </summary>
    public string ToClipboardString(ErrorInfo errInfo)
    {
      return XmlLib.ToXmlString(this, "FormatDef", "UTF-16", "0", errInfo);
    }

    public bool FromClipboardString(string serializedXmlString, ErrorInfo errInfo)
    {
      // A null or empty string fails early. An error is recorded only when an ErrorInfo was
      // supplied.
      if (string.IsNullOrEmpty(serializedXmlString))
      {
        if (errInfo != null) { errInfo.AddError("serializedXmlString is null or empty."); }
        return false;
      }
      return XmlLib.FromXmlString(this, serializedXmlString, "FormatDef", "0", errInfo);
    }

    /// <summary>
    /// Deep copy by serializing to XML and reading it back into a fresh instance. Anything not
    /// written by the XML path is therefore not carried into the clone.
    /// </summary>
    public IClipboardObject CloneObjectGraph()
    {
      string serializedXmlString = XmlLib.ToSerializedXmlString(this, "FormatDef", "UTF-16", "0");
      // None is only the starting value; CalculationCase is marked Persist and so travels in the
      // serialized string.
      PcfFormatDef clone = new PcfFormatDef(PcfCalculationCase.None);
      XmlLib.FromSerializedXmlString(clone, serializedXmlString);
      return clone;
    }
    #endregion

    #region Static Methods

    /// <summary>
    /// Captures the current chart appearance of a calculation as a new format tagged with the
    /// calculation's selected calculation case. Pass true for either exclude flag to leave that
    /// system null, so it is not written to XML.
    /// </summary>
    public static PcfFormatDef CreateFormatDef(PcfPumpPerformanceCalculation perfCalc, bool excludeFrameSystem, bool excludeCrdSystem)
    {
      PcfFormatDef formatDef = new PcfFormatDef(perfCalc.CalcConfig.SelectedCalculationCase);
      // Cloned so the format does not share the live chart's frame and coordinate objects.
      formatDef.FrameSystem = excludeFrameSystem ? null : perfCalc.Ppc.FrameSystem.CloneObjectGraph();
      formatDef.CrdSystem = excludeCrdSystem ? null : perfCalc.Ppc.CrdSystem.CloneObjectGraph();
      // Fills the three collections of the new object in place.
      pCreateFormatPumpChar(perfCalc.Ppc, formatDef.FormatPumpCurves, formatDef.FormatSpecificPoints, formatDef.FormatOpRanges);
      // Passing false keeps only text boxes and legend boxes that are linked to a node found in
      // the calculation's data tree.
      formatDef.FormatTextBoxes = pCreateFormatTextBoxes(perfCalc, false);
      formatDef.FormatLegendBoxes = pCreateFormatLegendBoxes(perfCalc, false);
      return formatDef;
    }

    /// <summary>
    /// Rebuilds the curve, point and range formats from a chart's pump characteristic. The targets
    /// are cleared first, so entries from an earlier fill never mix with the new ones.
    /// </summary>
    private static void pCreateFormatPumpChar(PcfPumpPerformanceChart ppc, PcfFormatPumpCurveCollection formatPumpCurves, PcfFormatSpecificPointCollection formatSpecificPoints, PcfFormatOpRangeCollection formatOpRanges)
    {
      formatPumpCurves.Clear();
      formatSpecificPoints.Clear();
      formatOpRanges.Clear();

      // CharSpecificPoints
      foreach (PcfPumpSpecificPoint pumpPoint in ppc.PumpCharacteristic.CharSpecificPoints)
      {
        PcfFormatSpecificPoint formatSpecificPoint = new PcfFormatSpecificPoint();
        // Characteristic-level points are stored under set number 0 with curve type None. They are
        // added without a duplicate check, unlike points that belong to curves.
        formatSpecificPoint.MapFormat(0, pumpPoint.ObjectCategory, PcfPumpCurveType.None, pumpPoint.PointType, pumpPoint.SinglePoint);
        formatSpecificPoints.Add(formatSpecificPoint);
      }

      // CharCurveSets
      foreach (PcfPumpCurveSet curveSet in ppc.PumpCharacteristic.CharCurveSets)
      {
        // Each curve set's formats are keyed by its own CurveSetNo; the iso-efficiency and system
        // curve sets below are added the same way.
        pAddCurveSetFormats(curveSet, formatPumpCurves, formatSpecificPoints);
      }

      // IsoEtaCurveSet
      pAddCurveSetFormats(ppc.PumpCharacteristic.IsoEtaCurveSet, formatPumpCurves, formatSpecificPoints);

      // SystemCurveSet
      pAddCurveSetFormats(ppc.PumpCharacteristic.SystemCurveSet, formatPumpCurves, formatSpecificPoints);

      // CharOpRangeSets
      foreach (PcfOpRangeSet opRangeSet in ppc.PumpCharacteristic.CharOpRangeSets)
      {
        // Operating ranges are added per range set with no duplicate check.
        pAddOpRangeSetFormats(opRangeSet, formatOpRanges);
      }
    }


    /// <summary>
    /// Walks each curve of the set and records one format per distinct key for its XYCurves and
    /// specific points. The points use the curve's type, so ApplyFormat_PumpCurve later finds them
    /// under that type.
    /// </summary>
    private static void pAddCurveSetFormats(PcfPumpCurveSet curveSet, PcfFormatPumpCurveCollection formatPumpCurves, PcfFormatSpecificPointCollection formatSpecificPoints)
    {
      foreach (PcfPumpCurve curve in curveSet.PumpCurves)
      {
        foreach (XYCurve xyCurve in curve.XYCurves)
        {
          // The curve set number serves as the format set number that ApplyFormat_PumpCurve later
          // looks up.
          pAddFormatPumpCurve_XYCurve(formatPumpCurves, curveSet.CurveSetNo, curve.ObjectCategory, curve.CurveType, xyCurve);
        }
        foreach (PcfPumpSpecificPoint pumpPoint in curve.SpecificPoints)
        {
          pAddFormatSpecificPoint_SinglePoint(formatSpecificPoints, curveSet.CurveSetNo, pumpPoint.ObjectCategory, curve.CurveType, pumpPoint.PointType, pumpPoint.SinglePoint);
        }
      }
    }

    private static void pAddFormatPumpCurve_XYCurve(PcfFormatPumpCurveCollection formatPumpCurves, int formatSetNo, PcfObjectCategory objectCategory, PcfPumpCurveType curveType, XYCurve xyCurve)
    {
      // The first XYCurve seen for a given set, category, type and style wins. For example, if two
      // curves in set 1 share the Head type and the same style, only the first one's appearance is
      // stored.
      PcfFormatPumpCurve pumpCurveFormat = formatPumpCurves.FindFormatPumpCurve(formatSetNo, objectCategory, curveType, xyCurve.FormatStyle);
      if (pumpCurveFormat == null)
      {
        pumpCurveFormat = new PcfFormatPumpCurve();
        pumpCurveFormat.MapFormat(formatSetNo, objectCategory, curveType, xyCurve);
        formatPumpCurves.Add(pumpCurveFormat);
      }
    }

    private static void pAddFormatSpecificPoint_SinglePoint(PcfFormatSpecificPointCollection formatSpecificPoints, int formatSetNo, PcfObjectCategory objectCategory, PcfPumpCurveType curveType, PcfPumpPointType pointType, XYSinglePoint singlePoint)
    {
      // Same first-one-wins rule as for curves, keyed by set, category, curve type and point type.
      PcfFormatSpecificPoint formatSpecificPoint = formatSpecificPoints.FindFormatSpecificPoint(formatSetNo, objectCategory, curveType, pointType);
      if (formatSpecificPoint == null)
      {
        formatSpecificPoint = new PcfFormatSpecificPoint();
        formatSpecificPoint.MapFormat(formatSetNo, objectCategory, curveType, pointType, singlePoint);
        formatSpecificPoints.Add(formatSpecificPoint);
      }
    }

    private static void pAddOpRangeSetFormats(PcfOpRangeSet opRangeSet, PcfFormatOpRangeCollection formatOpRanges)
    {
      foreach (PcfOpRange opRange in opRangeSet.OpRanges)
      {
        // Each range is mapped with its set's OpRangeSetNo; MapFormat receives the whole range, so
        // its category, type and index come from there.
        PcfFormatOpRange formatOpRange = new PcfFormatOpRange();
        formatOpRange.MapFormat(opRangeSet.OpRangeSetNo, opRange);
        formatOpRanges.Add(formatOpRange);
      }
    }

    /// <summary>
    /// Returns deep copies of the chart's text boxes. With the flag true every box is copied;
    /// otherwise a box is copied only when it is an object link and that link resolves to a data
    /// tree node.
    /// </summary>
    private static PcfTextBoxCollection pCreateFormatTextBoxes(PcfPumpPerformanceCalculation perfCalc, bool includeUnLinkedTextBoxes)
    {
      PcfTextBoxCollection formatTextBoxes = new PcfTextBoxCollection();
      foreach (PcfTextBox textBox in perfCalc.Ppc.TextBoxSet.TextBoxes)
      {
        if (includeUnLinkedTextBoxes)
        {
          formatTextBoxes.Add(textBox.CloneObjectGraph());
        }
        else
        {
          // Boxes that are not object links get null here and are skipped, just like links whose
          // node no longer exists.
          PcfDataTreeNode dtNode = textBox.IsObjectLink ? perfCalc.DataTree.FindDataTreeNode(textBox.ObjectLink) : null;
          if (dtNode != null)
          {
            formatTextBoxes.Add(textBox.CloneObjectGraph());
          }
        }
      }
      return formatTextBoxes;
    }

    /// <summary>
    /// Same filtering as pCreateFormatTextBoxes, applied to legend boxes.
    /// </summary>
    private static PcfLegendBoxCollection pCreateFormatLegendBoxes(PcfPumpPerformanceCalculation perfCalc, bool includeUnLinkedLegendBoxes)
    {
      PcfLegendBoxCollection formatLegendBoxes = new PcfLegendBoxCollection();
      foreach (PcfLegendBox legendBox in perfCalc.Ppc.LegendBoxSet.LegendBoxes)
      {
        if (includeUnLinkedLegendBoxes)
        {
          formatLegendBoxes.Add(legendBox.CloneObjectGraph());
        }
        else
        {
          PcfDataTreeNode dtNode = legendBox.IsObjectLink ? perfCalc.DataTree.FindDataTreeNode(legendBox.ObjectLink) : null;
          if (dtNode != null)
          {
            formatLegendBoxes.Add(legendBox.CloneObjectGraph());
          }
        }
      }
      return formatLegendBoxes;
    }
    #endregion

    #region DefaultCrdSystem

    /// <summary>
    /// Builds a default auto-scaled coordinate system from parallel arrays in which index 0
    /// describes the common X axis and each later index describes a Y axis in its own CrdArea. Only
    /// three calculation cases are supported; any other case throws.
    /// </summary>
    public static CrdSystem CreateDefaultCrdSystem(PcfCalculationCase calculationCase)
    {
      CrdSystem crdSystem = new CrdSystem();
      // Auto-scaling to content with stretching, and the origin offset 30 mm from the bottom left
      // of an A4 portrait page.
      crdSystem.AxScalingMode = AxScalingMode.AutoScaleToContent;
      crdSystem.StretchAutoScale = true;
      crdSystem.OriginOffsetBottomLeftMM = new System.Drawing.PointF(30f, 30f);

      crdSystem.PaperFormat = PaperFormat.A4;
      crdSystem.PaperOrientation = PaperOrientation.Portrait;
      crdSystem.PaperSizeMM = GraphicsSupport.GetPaperSizeMM(PaperFormat.A4, PaperOrientation.Portrait);

      crdSystem.MajorGridColor = GdiLib.GetNamedColorInfoColor(127, 127, 127);
      crdSystem.MajorGridDashStyle = DashStyle.Solid;
      crdSystem.MajorGridPenWidthMM = 0.3f;
      crdSystem.MinorGridColor = GdiLib.GetNamedColorInfoColor(127, 127, 127);
      crdSystem.MinorGridDashStyle = DashStyle.Solid;
      crdSystem.MinorGridPenWidthMM = 0.1f;

      // These arrays are indexed together by axis number, so every branch must give them all the
      // same length as posOffset.
      PointF[] posOffset = null;
      float[] ctrOffset = null;
      UnitGroupName[] unitGroupName = null;
      bool[] zeroMinLabel = null;
      ShapeAlignment[] tickAlignment = null;
      ShapeAlignment[] labelAlignment = null;
      ShapeAlignment[] captionAlignment = null;
      int[] zOrder = null;

      // Two axes: a horizontal NPSH axis and one vertical head axis, both passed 150 as their
      // third constructor argument.
      if (calculationCase == PcfCalculationCase.View_SuctionTest_IsoNpsh)
      {
        posOffset = new PointF[] { new System.Drawing.PointF(0f, 0f), new System.Drawing.PointF(0f, 0f) };
        ctrOffset = new float[] { 150f, 150f };
        unitGroupName = new UnitGroupName[] { UnitGroupName.PumpNpsh, UnitGroupName.PumpHead };
        zeroMinLabel = new bool[] { true, false };
        tickAlignment = new ShapeAlignment[] { ShapeAlignment.Top, ShapeAlignment.Right };
        labelAlignment = new ShapeAlignment[] { ShapeAlignment.Bottom, ShapeAlignment.Left };
        captionAlignment = new ShapeAlignment[] { ShapeAlignment.Bottom, ShapeAlignment.Left };
        zOrder = new int[] { 0, 0 };
      }
      else if (calculationCase == PcfCalculationCase.View_SuctionTest_Npsh)
      {
        posOffset = new PointF[] { new System.Drawing.PointF(0f, 0f), new System.Drawing.PointF(0f, 0f) };
        ctrOffset = new float[] { 150f, 150f };
        unitGroupName = new UnitGroupName[] { UnitGroupName.PumpFlow, UnitGroupName.PumpNpsh };
        zeroMinLabel = new bool[] { true, true };
        tickAlignment = new ShapeAlignment[] { ShapeAlignment.Top, ShapeAlignment.Right };
        labelAlignment = new ShapeAlignment[] { ShapeAlignment.Bottom, ShapeAlignment.Left };
        captionAlignment = new ShapeAlignment[] { ShapeAlignment.Bottom, ShapeAlignment.Left };
        zOrder = new int[] { 0, 0 };
      }
      else if (calculationCase == PcfCalculationCase.View_DefaultFormat)
      {
        // Six axes. Index 0 is horizontal flow. Indexes 1 to 5 are head, efficiency, NPSH, power
        // and specific speed, each with its own position offset, for example head at (0,160) and
        // NPSH at (150,0).
        posOffset = new PointF[] { new System.Drawing.PointF(0f, 0f), new System.Drawing.PointF(0f, 160f), new System.Drawing.PointF(0f, 0f), new System.Drawing.PointF(150f, 0f), new System.Drawing.PointF(0f, 105f), new System.Drawing.PointF(150f, 160f) };
        ctrOffset = new float[] { 150f, 50f, 95f, 60f, 45f, 30f };
        unitGroupName = new UnitGroupName[] { UnitGroupName.PumpFlow, UnitGroupName.PumpHead, UnitGroupName.PumpEfficiency, UnitGroupName.PumpNpsh, UnitGroupName.PumpPower, UnitGroupName.PumpSpecificSpeed };
        zeroMinLabel = new bool[] { true, false, true, true, false, true };
        tickAlignment = new ShapeAlignment[] { ShapeAlignment.Top, ShapeAlignment.Right, ShapeAlignment.Right, ShapeAlignment.Left, ShapeAlignment.Right, ShapeAlignment.Left };
        labelAlignment = new ShapeAlignment[] { ShapeAlignment.Bottom, ShapeAlignment.Left, ShapeAlignment.Left, ShapeAlignment.Right, ShapeAlignment.Left, ShapeAlignment.Right };
        captionAlignment = new ShapeAlignment[] { ShapeAlignment.Bottom, ShapeAlignment.Left, ShapeAlignment.Left, ShapeAlignment.Right, ShapeAlignment.Left, ShapeAlignment.Right };
        // The NPSH and specific speed areas get ZOrder 1; all the others get 0.
        zOrder = new int[] { 0, 0, 0, 1, 0, 1 };

      }
      // A case with no branch leaves posOffset null and ends here. The Length check also requires
      // at least one Y axis besides the X axis.
      if (posOffset == null || posOffset.Length <= 1)
      {
        throw new PcfSystemException(ReflectionLib.GetMethodFullName(1, "Creating default Auto Coordinate System not supported for calculationCase = {0}.", calculationCase));
      }

      // The X axis takes entry 0 of each array, with no unit class or sign.
      CrdAx xAx = new CrdAx(posOffset[0].X, posOffset[0].Y, ctrOffset[0], ShapeOrientation.Horizontal, unitGroupName[0], UnitClassName.None, UnitSign.None);
      xAx.DisplayProp.Color = System.Drawing.Color.DarkGray;

      xAx.ZeroMinLabel = zeroMinLabel[0];

      xAx.LabelStepMM = 10f;
      xAx.LabelStepUnitVal = 0d;
      xAx.SetLabelTextSettings("Arial", 4f, false, 0f, labelAlignment[0]);
      xAx.MajorTickStepMM = 10f;
      xAx.MajorTickStepUnitVal = 0d;
      xAx.MajorTickLengthMM = 3.0f;
      xAx.MajorTickPenWidthMM = 0.2f;
      xAx.MajorTickAlignmentToAx = tickAlignment[0];
      xAx.MinorTickStepMM = 5f;
      xAx.MinorTickStepUnitVal = 0d;
      xAx.MinorTickLengthMM = 1.0f;
      xAx.MinorTickPenWidthMM = 0.1f;
      xAx.MinorTickAlignmentToAx = tickAlignment[0];

      xAx.MajorGridStepMM = 10f;
      xAx.MajorGridStepUnitVal = 0d;
      xAx.MinorGridStepMM = 5f;
      xAx.MinorGridStepUnitVal = 0d;
      xAx.Color = GdiLib.GetNamedColorInfoColor(127, 127, 127);

      xAx.SetCaptionTextSettings("Arial", 4f, false, 0f, captionAlignment[0]);

      // Starts at 1 because entry 0 was used for the X axis. For View_DefaultFormat this creates
      // five CrdAreas.
      for (int i = 1; i < posOffset.Length; i++)
      {
        CrdArea crdArea = new CrdArea();
        // Each Y axis gets the same tick, grid and label step sizes as the X axis; only its
        // position, unit group, alignments and zero-label flag vary with i.
        crdArea.YAx = new CrdAx(posOffset[i].X, posOffset[i].Y, ctrOffset[i], ShapeOrientation.Vertical, unitGroupName[i], UnitClassName.None, UnitSign.None);
        crdArea.YAx.DisplayProp.Color = System.Drawing.Color.DarkGray;

        crdArea.YAx.ZeroMinLabel = zeroMinLabel[i];

        crdArea.ZOrder = zOrder[i];

        crdArea.YAx.LabelStepMM = 10f;
        crdArea.YAx.LabelStepUnitVal = 0d;
        crdArea.YAx.SetLabelTextSettings("Arial", 4f, false, 0f, labelAlignment[i]);
        crdArea.YAx.MajorTickStepMM = 10f;
        crdArea.YAx.MajorTickStepUnitVal = 0d;
        crdArea.YAx.MajorTickLengthMM = 3.0f;
        crdArea.YAx.MajorTickPenWidthMM = 0.2f;
        crdArea.YAx.MajorTickAlignmentToAx = tickAlignment[i];
        crdArea.YAx.MinorTickStepMM = 5f;
        crdArea.YAx.MinorTickStepUnitVal = 0d;
        crdArea.YAx.MinorTickLengthMM = 1.0f;
        crdArea.YAx.MinorTickPenWidthMM = 0.1f;
        crdArea.YAx.MinorTickAlignmentToAx = tickAlignment[i];
        crdArea.YAx.MajorGridStepMM = 10f;
        crdArea.YAx.MajorGridStepUnitVal = 0d;
        crdArea.YAx.MinorGridStepMM = 5f;
        crdArea.YAx.MinorGridStepUnitVal = 0d;
        crdArea.YAx.Color = GdiLib.GetNamedColorInfoColor(127, 127, 127);

        crdArea.YAx.SetCaptionTextSettings("Arial", 4f, false, 0f, captionAlignment[i]);

        crdSystem.CrdAreas.Add(crdArea);
      }

      // The X axis is attached only after all areas have been added.
      crdSystem.SetAxAsCommonXAx(xAx);

      return crdSystem;
    }


    /// <summary>
    /// Builds a fixed-scale range chart with one horizontal flow axis and one vertical head axis,
    /// both logarithmic, plus secondary axes in other units placed 5 mm beyond the far end of each
    /// primary axis.
    /// </summary>
    public static CrdSystem CreateDefaultCrdSystem_RangeChart(PcfCalculationCase calculationCase)
    {
      CrdSystem crdSystem = new CrdSystem();
      // Fixed scale means the axes use the min and max values set below rather than scaling to
      // content.
      crdSystem.AxScalingMode = AxScalingMode.FixScale;
      crdSystem.StretchAutoScale = true;
      crdSystem.OriginOffsetBottomLeftMM = new System.Drawing.PointF(45f, 40f);

      crdSystem.PaperFormat = PaperFormat.A4;
      crdSystem.PaperOrientation = PaperOrientation.Portrait;
      crdSystem.PaperSizeMM = GraphicsSupport.GetPaperSizeMM(PaperFormat.A4, PaperOrientation.Portrait);

      crdSystem.MajorGridColor = System.Drawing.Color.DarkGray;
      crdSystem.MajorGridDashStyle = DashStyle.Solid;
      crdSystem.MajorGridPenWidthMM = 0.3f;
      crdSystem.MinorGridColor = System.Drawing.Color.DarkGray;
      crdSystem.MinorGridDashStyle = DashStyle.Solid;
      crdSystem.MinorGridPenWidthMM = 0.1f;


      // Index 0 is the horizontal X axis and index 1 the vertical Y axis; all of the arrays below
      // are read by the same index.
      PointF[] posOffset = new PointF[] { new System.Drawing.PointF(0f, 0f), new System.Drawing.PointF(0f, 0f) };
      float[] ctrOffset = new float[] { 120f, 200f };
      UnitGroupName[] unitGroupName = new UnitGroupName[] { UnitGroupName.PumpFlow, UnitGroupName.PumpHead };
      UnitClassName[] unitClassName = new UnitClassName[] { UnitClassName.VolumeFlow, UnitClassName.Head };
      UnitSign[] unitSign = new UnitSign[] { UnitSign.m3_h, UnitSign.head_m };
      // Left at their defaults, which are false and 0.
      bool[] zeroMinLabel = new bool[2];
      ShapeAlignment[] tickAlignment = new ShapeAlignment[] { ShapeAlignment.Bottom, ShapeAlignment.Left };
      ShapeAlignment[] labelAlignment = new ShapeAlignment[] { ShapeAlignment.Bottom, ShapeAlignment.Left };
      ShapeAlignment[] captionAlignment = new ShapeAlignment[] { ShapeAlignment.Bottom, ShapeAlignment.Left };
      int[] zOrder = new int[2];
      ScalingPatternType[] scalingPatternType = new ScalingPatternType[] { ScalingPatternType.Logarithmic, ScalingPatternType.Logarithmic };
      // Axis ranges: flow from 10 to 500 in m3_h, and head from 300 to 3000 in head_m.
      double[] minUnitVal = new double[] { 10.0, 300.0 };
      double[] maxUnitVal = new double[] { 500.0, 3000.0 };
      double[] labelStepUnitVal = new double[] { 100.0, 100.0 };
      double[] majorTickStepUnitVal = new double[] { 100.0, 100.0 };

      CrdAx xAx = null;
      CrdAx commonXAx = null;
      CrdAx yAx = null;

      // The variable xAx holds whichever axis is being built. After the loop, commonXAx holds the
      // entry-0 axis and yAx holds the last vertical axis, which here is entry 1.
      for (int i = 0; i < posOffset.Length; i++)
      {
        ShapeOrientation shapeOrientation = ShapeOrientation.Vertical;
        if (i == 0) { shapeOrientation = ShapeOrientation.Horizontal; }
        xAx = new CrdAx(posOffset[i].X, posOffset[i].Y, ctrOffset[i], shapeOrientation, unitGroupName[i], unitClassName[i], unitSign[i]);
        xAx.DisplayProp.Color = System.Drawing.Color.DarkGray;

        xAx.ZeroMinLabel = zeroMinLabel[i];
        xAx.ScalingPatternType = scalingPatternType[i];
        xAx.MinUnitVal = minUnitVal[i];
        xAx.MaxUnitVal = maxUnitVal[i];

        xAx.LabelStepMM = 10f;
        xAx.LabelStepUnitVal = labelStepUnitVal[i];
        xAx.LabelLogScalingPattern = ZennoRen.NLib.Common.LogScalingPattern.L2;
        xAx.SetLabelTextSettings("Arial", 4f, false, 0f, labelAlignment[i]);
        xAx.MajorTickStepMM = 10f;
        xAx.MajorTickStepUnitVal = majorTickStepUnitVal[i];
        xAx.MajorTickLogScalingPattern = ZennoRen.NLib.Common.LogScalingPattern.L2;
        xAx.MajorTickLengthMM = 3.0f;
        xAx.MajorTickPenWidthMM = 0.3f;
        xAx.MajorTickAlignmentToAx = tickAlignment[i];

        xAx.SetCaptionTextSettings("Arial", 4f, false, 0f, captionAlignment[i]);

        // Only entry 0 becomes the common X axis; each later entry gets its own CrdArea.
        if (i == 0)
        {
          commonXAx = xAx;
        }
        else
        {
          yAx = xAx;
          CrdArea crdArea = new CrdArea();
          crdArea.YAx = yAx;
          crdArea.ZOrder = zOrder[i];

          crdSystem.CrdAreas.Add(crdArea);
        }
      }
      // The secondary axes below read StartPosX, StartPosY and Length from the primary axes, which
      // must exist by this point.
      crdSystem.SetAxAsCommonXAx(commonXAx);


      // Places a USGPM copy of the X axis above the plot, at the X axis start Y plus the Y axis
      // length plus 5 mm, with ticks, labels and caption aligned to the top.
      CrdAx commonXAxSecondary = commonXAx.AddSecondaryAx(commonXAx.StartPosX, commonXAx.StartPosY + yAx.Length + 5.0f,
        ShapeAlignment.Top, ShapeAlignment.Top, ShapeAlignment.Top, true, commonXAx.UnitClassName, ZennoRen.NLib.Common.UnitSign.USGPM);

      commonXAxSecondary.MinorTickLengthMM = 2f;
      commonXAxSecondary.MinorTickAlignmentToAx = ShapeAlignment.Top;

      // Places a ft copy of the Y axis to the right of the plot, at the Y axis start X plus the X
      // axis length plus 5 mm, aligned to the right.
      CrdAx yAxSecondary = yAx.AddSecondaryAx(yAx.StartPosX + commonXAx.Length + 5.0f, yAx.StartPosY,
        ShapeAlignment.Right, ShapeAlignment.Right, ShapeAlignment.Right, true, yAx.UnitClassName, ZennoRen.NLib.Common.UnitSign.ft);

      yAxSecondary.MinorTickLengthMM = 2f;
      yAxSecondary.MinorTickAlignmentToAx = ShapeAlignment.Right;

      return crdSystem;
    }

    #endregion
  }
}
