using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  /// <summary>Use class to manage a pump curve which is a member of the PcfPumpCurveSet collection. Generating XML is supported by the
  /// Persist attributes of the NLib.Common library.</summary>
  internal class PcfPumpCurve : PcfBase, IPcfObjectLinkTarget, ICrdAreaObject, IXmlIO
  {
    /// <summary>
    /// Factor used to derive the full-cavitation curve from the iso head.
    /// </summary>
    public const double IsoNpsh_FcFact = 0.96;   // factor to calculate Fc-Npsh-curve from given Iso-Head value
    public const double IsoNpsh_HeadFact = 0.995;   // maximum head percentage to correct IsoNpsh_IsoHead value if needed

    private double m_SafetyFactor = 1.0;
    private PcfPumpCurveSet m_ParentCurveSet;
    private PcfPumpCurveType m_CurveType;
    private PcfPumpDataOrigin m_DataOrigin;
    private string m_ObjectGuid = "";
    private DataSort m_DataSort;
    private PcfPumpCurveFitting m_CurveFitting;
    private XYCurveCollection m_XYCurves = new XYCurveCollection();
    private PcfPumpParamCollection m_PumpParams = new PcfPumpParamCollection();
    private PcfPumpCurveCalcParams m_CurveCalcParams;
    private PcfPumpSpecificPointCollection m_SpecificPoints;
    /// <summary>
    /// New curves start locked, so they cannot be moved until explicitly unlocked.
    /// </summary>
    private bool m_IsPositionLocked = true;
    private bool m_IsVirtual = false;
    private UnitGroupName m_XUnitGroupName = UnitGroupName.None;
    private UnitGroupName m_YUnitGroupName = UnitGroupName.None;
    private UnitClassName m_XUnitClassName = UnitClassName.None;
    private UnitClassName m_YUnitClassName = UnitClassName.None;
    private UnitSign m_XUnitSign = UnitSign.None;
    private UnitSign m_YUnitSign = UnitSign.None;
    private CrdArea m_CrdArea = null;
    private string m_AreaName = "";

    internal PcfPumpCurve()
      : this(PcfPumpCurveType.None, PcfPumpDataOrigin.None, UnitGroupName.None, UnitGroupName.None,
             UnitClassName.None, UnitClassName.None, UnitSign.None, UnitSign.None)
    { }

    public PcfPumpCurve(PcfPumpCurveType curveType, PcfPumpDataOrigin dataOrigin, UnitSetting xUnitSetting, UnitSetting yUnitSetting)
      : this(curveType, dataOrigin, (xUnitSetting != null ? xUnitSetting.UnitGroupName : UnitGroupName.None),
             (yUnitSetting != null ? yUnitSetting.UnitGroupName : UnitGroupName.None),
             (xUnitSetting != null ? xUnitSetting.UnitClassName : UnitClassName.None),
             (yUnitSetting != null ? yUnitSetting.UnitClassName : UnitClassName.None),
             (xUnitSetting != null ? xUnitSetting.UnitSign : UnitSign.None),
             (yUnitSetting != null ? yUnitSetting.UnitSign : UnitSign.None))
    { }

    public PcfPumpCurve(PcfPumpCurveType curveType, PcfPumpDataOrigin dataOrigin, UnitGroupName xUnitGroupName, UnitGroupName yUnitGroupName,
                        UnitClassName xUnitClassName, UnitClassName yUnitClassName)
      : this(curveType, dataOrigin, xUnitGroupName, yUnitGroupName, xUnitClassName, yUnitClassName, UnitSign.None, UnitSign.None)
    { }

    public PcfPumpCurve(PcfPumpCurveType curveType, PcfPumpDataOrigin dataOrigin, UnitGroupName xUnitGroupName, UnitGroupName yUnitGroupName,
                        UnitClassName xUnitClassName, UnitClassName yUnitClassName, UnitSign xUnitSign, UnitSign yUnitSign)
    {
      // The specific points and the fitting are created before any property is set, because both
      // receive this instance.
      m_SpecificPoints = new PcfPumpSpecificPointCollection(this);
      m_XYCurves.Add(new XYCurve());
      m_CurveFitting = new PcfPumpCurveFitting(this);

      CurveType = curveType;
      DataOrigin = dataOrigin;
      XUnitGroupName = xUnitGroupName;
      YUnitGroupName = yUnitGroupName;
      XUnitClassName = xUnitClassName;
      YUnitClassName = yUnitClassName;
      XUnitSign = xUnitSign;
      YUnitSign = yUnitSign;
    }


    #region ========== Basic Curve Properties ==========================================

    public PcfPumpCurveSet ParentCurveSet
    {
      get { return m_ParentCurveSet; }
      set
      {
        // A parent can only be replaced, never set to null here. ClearParent is the way to detach
        // a curve.
        if (value == null) {
          throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Setting parent PumpCurveSet to null not allowed for PumpCurve = {0}.", ObjectName));
        }
        // Reassigning the same parent returns early, so the curve is not removed from that set.
        if (object.ReferenceEquals(m_ParentCurveSet, value)) { return; }

        if (m_ParentCurveSet != null) {
          // The curve removes itself from the old set's list. Adding it to the new set's list is
          // left to the caller.
          m_ParentCurveSet.PumpCurves.Remove(this);  // consistency is assumed here
        }

        m_ParentCurveSet = value;
      }
    }
    public Boolean IsParentCurveSet  // consistency is assumed here
    {
      get { return (m_ParentCurveSet != null); }
    }
    public void ClearParent()
    {
      // Only the back reference is cleared. The curve stays in its set's PumpCurves list if it is
      // still there.
      m_ParentCurveSet = null;
    }

    public PcfPumpCharacteristic ParentPumpChar
    {
      get
      {
        if (!IsParentCurveSet) { return null; }
        else { return ParentCurveSet.ParentPumpChar; }
      }
    }

    /// <summary>Work speed of impeller [1/min].</summary>
    public Double PumpSpeed
    {
      get
      {
        if (!IsParentCurveSet) { return 0.0; }
        else { return ParentCurveSet.PumpSpeed; }
      }
    }

    /// <summary>Stage number as defined in parent pump characteristic; should begin with 1: first-stage impeller.</summary>
    public Int32 StageNumber
    {
      get
      {
        if (!IsParentCurveSet) { return 0; }
        else { return ParentCurveSet.StageNumber; }
      }
    }

    /// <summary>Zero-based index of this pump curve inside PumpCurves-collection of parent PumpCurveSet-object; Return -1 if not found.</summary>
    public Int32 CollectionIndex
    {
      // IndexOf is searched on each call, so the value follows any reordering of the parent's
      // collection.
      get { return (IsParentCurveSet ? ParentCurveSet.PumpCurves.IndexOf(this) : -1); }
    }

    /// <summary>One-based index of this pump curve inside PumpCurves-collection of parent PumpCurveSet-object; Return value CollectionIndex + 1.</summary>
    public Int32 SequenceNo
    {
      get { return this.CollectionIndex + 1; }
    }

    /// <summary>Return ObjectName, usefull for debugging.</summary>
    public override string ToString()
    {
      return this.ObjectName;
    }

    /// <summary>Return only the curve name (without data origin information) usefull to identify parent curve in a curve group.</summary>
    [PcfDataItem(PcfDataItemGroup.PumpCurve, "", "Name of curve.", OldVarNameVB = "CrvC.Name")]
    public string CurveName
    {
      get { return pGetCurveName(false); }
    }
    private string pGetCurveName(Boolean appendDataOrigin)
    {
      StringBuilder theName = new StringBuilder(PcfPumpCurve.GetDisplayText(CurveType));
      switch (CurveType) {
        case PcfPumpCurveType.Head_TakeOff:
          // The unit lookup is called with true here, while the base-unit getters use false and
          // allow a null unit.
          Unit theUnit_Head = UnitSystem.UnitSys.GetUnit_ByUnitSettingString(TakeOff_FlowUnitSettingString, true);
          theName.AppendFormat(" {0} {1}", ConvLib.MkString(TakeOff_Flow, theUnit_Head.Round), theUnit_Head.UnitSignTextB);
          break;
        case PcfPumpCurveType.NpshCustomHeadDrop:
          theName.Replace("...", NpshCustomHeadDropPercent.ToString("#0.0"));
          break;
        case PcfPumpCurveType.NpshLcS:
        case PcfPumpCurveType.NpshLcP:
          theName.Replace("...", NpshCavityLengthMM.ToString("#0"));
          break;
        case PcfPumpCurveType.IsoEta:
          Unit theUnit_Eta = UnitSystem.UnitSys.GetUnit_ByUnitSettingString(IsoEta_UnitSettingString, true);
          theName.AppendFormat(" {0} {1}", ConvLib.MkString(IsoEta_Value, theUnit_Eta.Round), theUnit_Eta.UnitSignTextB);
          break;
        case PcfPumpCurveType.IsoNpsh:
          Unit theUnit_IsoFlow = UnitSystem.UnitSys.GetUnit_ByUnitSettingString(IsoNpsh_IsoFlowUnitSettingString, true);
          theName.AppendFormat(" {0} {1}", ConvLib.MkString(IsoNpsh_IsoFlow, theUnit_IsoFlow.Round), theUnit_IsoFlow.UnitSignTextB);
          break;
        case PcfPumpCurveType.SystemCurve:
        case PcfPumpCurveType.FreeCurve:
          // System and free curves are told apart by their one-based position in the parent
          // collection. Moving a curve therefore changes its name.
          theName.AppendFormat(" {0}", this.SequenceNo);
          break;
      }
      // Only Calculated and Calculated_Dependent origins add a suffix. All other origins give the
      // plain curve name.
      if (appendDataOrigin) { // trying to append data origing extension
        if (DataOrigin == PcfPumpDataOrigin.Calculated) { theName.Append("/c"); }
        else if (DataOrigin == PcfPumpDataOrigin.Calculated_Dependent) { theName.Append("/dep"); }
      }
      return theName.ToString();
    }

    /// <summary>Return object name,for example for Head-curve of dependent curve set: 'Head/dep'.</summary>
    [PcfDataItem(PcfDataItemGroup.PumpCurve, "", "Name of object.(name of curve without '/c', '/dep', etc.)")]
    public override string ObjectName
    {
      get { return pGetCurveName(true); }
    }

    public override PcfObjectCategory ObjectCategory
    {
      get { return GetObjectCategory(CurveType); }
    }

    public override PcfObjectIdentity GetObjectIdentity()
    {
      if (IsParentCurveSet) {
        // The identity depends on the collection indexes, so it changes when curves or sets are
        // reordered.
        return new PcfObjectIdentity(ObjectCategory, ParentCurveSet.CurveSetType, ParentCurveSet.CollectionIndex, CurveType, CollectionIndex);
      }
      else {
        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Using this method not supported without valid ParentCurveSet."));
      }
    }

    public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, Boolean includeDataItems)
    {
      PcfDataTreeNode theNode = new PcfDataTreeNode(treeNodeName);
      theNode.ObjectKey = this.Key;
      theNode.ObjectCategory = ObjectCategory;
      theNode.ObjectIdentity = GetObjectIdentity();

      // Adding PcfDataItems of this object
      PropertyInfo[] thePis = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
      foreach (PropertyInfo pi in thePis) {

        if (includeDataItems) {
          if (Attribute.IsDefined(pi, typeof(PcfDataItemAttribute))) {
            Object[] theCustomAttributes = pi.GetCustomAttributes(typeof(PcfDataItemAttribute), false);
            PcfDataItemAttribute theAttr = (PcfDataItemAttribute)theCustomAttributes[0];
            if (theAttr.DataItemGroup == PcfDataItemGroup.PumpCurve) {
              PcfDataItem theDataItem = new PcfDataItem(ReflectionLib.GetMemberValue(this, pi), pi.Name, theAttr);
              theDataItem.ObjectIdentity = theNode.ObjectIdentity;  // identity same as in parent node
              theNode.DataItems.Add(theDataItem);
            }
            else if (theAttr.DataItemGroup == PcfDataItemGroup.IsoEta && this.CurveGroup == PcfPumpCurveGroup.IsoEtaCurves) {
              PcfDataItem theDataItem = new PcfDataItem(ReflectionLib.GetMemberValue(this, pi), pi.Name, theAttr);
              theDataItem.ObjectIdentity = theNode.ObjectIdentity;  // identity same as in parent node
              theNode.DataItems.Add(theDataItem);
            }
            else if (theAttr.DataItemGroup == PcfDataItemGroup.IsoNpsh && this.CurveGroup == PcfPumpCurveGroup.IsoNpshCurves) {
              PcfDataItem theDataItem = new PcfDataItem(ReflectionLib.GetMemberValue(this, pi), pi.Name, theAttr);
              theDataItem.ObjectIdentity = theNode.ObjectIdentity;  // identity same as in parent node
              theNode.DataItems.Add(theDataItem);
            }
            else if (theAttr.DataItemGroup == PcfDataItemGroup.TakeOff &&
                    this.CurveGroup == PcfPumpCurveGroup.HeadCurves && TakeOff_StageNumber > 0) {
              PcfDataItem theDataItem = new PcfDataItem(ReflectionLib.GetMemberValue(this, pi), pi.Name, theAttr);
              theDataItem.ObjectIdentity = theNode.ObjectIdentity;  // identity same as in parent node
              theNode.DataItems.Add(theDataItem);
            }

          }
        }

        if (Attribute.IsDefined(pi, typeof(PcfDataTreeNodeAttribute))) {
          // call overridable method in derived class
          ProcessChildDataTreeNode(pi, theNode, includeDataItems);
        }
      } // foreach (PropertyInfo pi in thePis) {

      // Add system curve intersections to node
      if (this.CurveType == PcfPumpCurveType.SystemCurve) {
        if (includeDataItems) {
          List<PcfSystemCurveIntersection> theIntersections = PcfSystemCurveIntersection.GetSystemCurveIntersections(this);
          for (Int32 k = 0; k < theIntersections.Count; k++) {
            // Intersection nodes are added only for system curves and only when data items are
            // requested.
            String theName = String.Format("Intersection with {0}", theIntersections[k].IntersectCurveSetName);
            theNode.DataTreeNodes.Add(theIntersections[k].CreateDataTreeNode(theName, this.CurveName, true, this.SequenceNo));
          }
        }
      }

      return theNode;
    }

    /// <summary>Create object link for this pump curve.</summary>
    public PcfObjectLink GetObjectLink()
    {
      // Only calculated, iso-eta and system curve sets give a link. All other set types return
      // null.
      if (IsParentCurveSet) {
        switch (ParentCurveSet.CurveSetType) {
          case PcfPumpCurveSetType.CalculatedPumpCurveSet:
          case PcfPumpCurveSetType.IsoEtaCurveSet:
          case PcfPumpCurveSetType.SystemCurveSet:
            return new PcfObjectLink(PcfObjectLinkType.PumpCurve, GetObjectIdentity());
          default:
            return null;
        }
      }
      else {
        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Using this method not supported without valid ParentCurveSet."));
      }
    }

    /// <summary>Create DisplayPropertiesSymbol object for used in legend box symbol item.</summary>
    public DisplayPropertiesSymbol GetLegendBoxItemDisplayPropSymbol()
    {
      DisplayPropertiesSymbol props = new DisplayPropertiesSymbol();
      // 1. Symbol settings
      XYCurve theCurve = PointSymbolCurve;
      // Symbol settings come from the symbol piece if there is one. Line settings always come from
      // the first piece.
      if (theCurve == null) {
        theCurve = XYCurve;
      }
      props.SymbolShape = theCurve.DisplayProp.SymbolShape;
      props.SymbolSizeMM = theCurve.DisplayProp.SymbolSizeMM;
      props.FillColor = theCurve.DisplayProp.SymbolFillColor;
      props.Color = theCurve.DisplayProp.SymbolColor;
      props.PenWidthMM = theCurve.DisplayProp.SymbolPenWidthMM;
      props.DashStyle = theCurve.DisplayProp.SymbolDashStyle;
      // 2. Line segment settings
      props.LineSegVisible = true;
      props.LineSegColor = XYCurve.DisplayProp.Color;
      props.LineSegPenWidthMM = XYCurve.DisplayProp.PenWidthMM;
      props.LineSegLengthMM = 8f;
      props.LineSegDashStyle = XYCurve.DisplayProp.DashStyle;
      return props;
    }
    #endregion ========== Basic Curve Properties ==========================================




    #region ========== Properties ======================================================

    /// <summary>Type of the curve.</summary>
    [Persist(IsXmlAttribute = true)]
    public PcfPumpCurveType CurveType
    {
      get { return m_CurveType; }
      set { m_CurveType = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public PcfPumpDataOrigin DataOrigin
    {
      get { return m_DataOrigin; }
      set { m_DataOrigin = value; }
    }

    /// <summary>Safety factor. Default is 1.0.</summary>
    [Persist(IsXmlAttribute = true)]
    public Double SafetyFactor
    {
      get { return m_SafetyFactor; }
      set { m_SafetyFactor = value; }
    }

    /// <summary>Return or set the DataSort value of this pump curve.</summary>
    [Persist(IsXmlAttribute = true)]
    public DataSort DataSort
    {
      get { return m_DataSort; }
      set { m_DataSort = value; }
    }

    #region --- Guid ---------------------------------------------------------------
    [Persist]
    public string ObjectGuid
    {
      get
      {
        // A GUID is created lazily on first read. A curve whose ObjectGuid is never read or
        // persisted keeps an empty value.
        if (m_ObjectGuid.Length == 0) {
          m_ObjectGuid = Guid.NewGuid().ToString();
        }
        return m_ObjectGuid;
      }
      set { m_ObjectGuid = value; }
    }
    #endregion --- Guid ------------------------------------------------------------


    public PcfPumpCurveGroup CurveGroup
    {
      get { return PcfPumpCurve.GetPumpCurveGroup(this.CurveType); }
    }
    public PcfPumpCurveDataScope CurveDataScope
    {
      get { return PcfPumpCurve.GetPumpCurveDataScope(this.CurveType); }
    }

    #region --- XYCurve-Object properties ------------------------------------------
    /// <summary>Collection of XYCurve objects (for most cases collections contains one XYCurve object, but method support
    /// working with multiple curve pieces.</summary>
    public XYCurveCollection XYCurves
    {
      get { return m_XYCurves; }
    }

    /// <summary>Return the first XYCurve-object.</summary>
    public XYCurve XYCurve
    {
      get
      {
        // The getter re-creates an empty first curve if the collection was emptied, so XYCurve
        // never returns null.
        if (m_XYCurves.Count == 0) { m_XYCurves.Add(new XYCurve()); }
        return m_XYCurves[0];
      }
    }

    /// <summary>Return first XYCurve object with FormatStyle = FormatStyle.PointSymbolCurve; return null if no XYCurve object with 
    /// FormatStyle = FormatStyle.PointSymbolCurve exits.</summary>
    public XYCurve PointSymbolCurve
    {
      get
      {
        foreach (XYCurve theCurve in m_XYCurves) {
          if (theCurve.FormatStyle == FormatStyle.PointSymbolCurve) return theCurve;
        }
        return null;
      }
    }

    /// <summary>Replace already existing main first XYCurve of the this Pump Curve with given xyCurve.</summary>
    /// <param name="xyCurve">XYCurve object to replace the already existing main first XYCurve of the this Pump Curve. If this.XYCurves-collection
    /// is empty the given xyCurve is just added to this.XYCurves-collection. Setting xyCurve to null is not possible
    /// and causes exception throwing.</param>
    public void SetMainXYCurve(XYCurve xyCurve)
    {
      if (xyCurve == null) {
        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Setting first XYCurve to null is not allowed by software design."));
      }
      // The curve at index 0 is replaced in place, so the other pieces keep their positions.
      if (m_XYCurves.Count > 0) {
        m_XYCurves.RemoveAt(0);
        m_XYCurves.Insert(0, xyCurve);
      }
      else {
        m_XYCurves.Add(xyCurve);
      }
    }

    /// <summary>Return minimum x-value calculated as min x-value taken from all XYCurve-objects in XYCurves-collection.</summary>
    public Double XMin
    {
      get
      {
        // XMin takes the smallest of the per-piece minima, and likewise YMin below. With no pieces
        // all four bounds return 0.0.
        Double xMin = (XYCurves.Count > 0 ? XYCurves[0].XMin : 0.0);
        for (Int32 k = 1; k < XYCurves.Count; k++) { xMin = Math.Min(xMin, XYCurves[k].XMin); }
        return xMin;
      }
    }
    /// <summary>Return maximum x-value calculated as max x-value taken from all XYCurve-objects in XYCurves-collection.</summary>
    public Double XMax
    {
      get
      {
        Double xMax = (XYCurves.Count > 0 ? XYCurves[0].XMax : 0.0);
        for (Int32 k = 1; k < XYCurves.Count; k++) { xMax = Math.Max(xMax, XYCurves[k].XMax); }
        return xMax;
      }
    }
    /// <summary>Return minimum y-value calculated as min y-value taken from all XYCurve-objects in XYCurves-collection.</summary>
    public Double YMin
    {
      get
      {
        Double yMin = (XYCurves.Count > 0 ? XYCurves[0].YMin : 0.0);
        for (Int32 k = 1; k < XYCurves.Count; k++) { yMin = Math.Min(yMin, XYCurves[k].YMin); }
        return yMin;
      }
    }
    /// <summary>Return maximum y-value calculated as max y-value taken from all XYCurve-objects in XYCurves-collection.</summary>
    public Double YMax
    {
      get
      {
        Double yMax = (XYCurves.Count > 0 ? XYCurves[0].YMax : 0.0);
        for (Int32 k = 1; k < XYCurves.Count; k++) { yMax = Math.Max(yMax, XYCurves[k].YMax); }
        return yMax;
      }
    }


    #endregion --- XYCurve-Object properties ---------------------------------------

    #region --- Curve fitting ------------------------------------------------------
    public PcfPumpCurveFitting CurveFitting
    {
      get { return m_CurveFitting; }
    }
    #endregion --- Curve fitting ---------------------------------------------------

    #region --- General Parameters -------------------------------------------------
    public PcfPumpParamCollection PumpParams
    {
      get { return m_PumpParams; }
    }
    #endregion --- General Parameters ----------------------------------------------

    #region --- Handling curve calculation parameters ------------------------------
    /// <summary>Return or set curve calculation parameters. CurveCalcParams-property setter setting to null is
    /// always possible, but setting to non-null only allowed for DataOrigin = PcfPumpDataOrigin.Calculated.</summary>
    public PcfPumpCurveCalcParams CurveCalcParams
    {
      get { return m_CurveCalcParams; }
      set
      {
        // A non-null value is accepted only for DataOrigin Calculated, so set DataOrigin first
        // when building a calculated curve.
        if (value != null) {
          if (this.DataOrigin == PcfPumpDataOrigin.Calculated) {
            m_CurveCalcParams = value;
          }
          else {
            throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Setting CurveCalcParams not allowed for DataOrigin = {0}", this.DataOrigin));
          }
        }
        else {
          m_CurveCalcParams = null;
        }
      }
    }
    #endregion --- Handling curve calculation parameters ---------------------------

    #region --- Handling specific points -------------------------------------------
    /// <summary>Return instance of PcfPumpSpecificPointCollection which may contain several PcfPumpSpecificPoint-objects.</summary>
    [PcfDataTreeNode]
    public PcfPumpSpecificPointCollection SpecificPoints
    {
      get { return m_SpecificPoints; }
    }
    /// <summary>Create new PcfPumpSpecificPoint-object and return it. XUnitGroupName, YUnitGroupName, XUnitClassName, YUnitClassName,
    /// XUnitSign and YUnitSign members of created PcfPumpSpecificPoint object get initialization from the this.XUnitGroupName,
    /// this.YUnitGroupName members, etc. of this parent PcfPumpCurve.</summary>
    public PcfPumpSpecificPoint CreateSpecificPoint(PcfPumpPointType pointType, PcfPumpDataOrigin dataOrigin)
    {
      PcfPumpSpecificPoint thePoint = new PcfPumpSpecificPoint(pointType, dataOrigin, XUnitGroupName, YUnitGroupName, 
                                                               XUnitClassName, YUnitClassName, XUnitSign, YUnitSign);
      return thePoint;
    }

    public PcfPumpSpecificPoint CreateAndAddSpecificPoint(PcfPumpPointType pointType, Double flow, Boolean useFitCurve)
    {
      Double y = 0.0;
      // With useFitCurve the Y value is taken from the fitted curve, not from the raw points.
      XYCurve theCurve = (useFitCurve ? CurveFitting.XYFitCurve : this.XYCurve);
      // No point is created or added when the curve cannot give a Y value at this flow. The caller
      // receives null in that case.
      if (theCurve.CalcYVal(flow, true, ref y)) {
        PcfPumpSpecificPoint thePoint = CreateSpecificPoint(pointType, this.DataOrigin);
        thePoint.SinglePoint.X = flow;
        thePoint.SinglePoint.Y = y;
        thePoint.SetDefaultPointSymbol();
        SpecificPoints.Add(thePoint);
        return thePoint;
      }
      else {
        return null;
      }
    }

    /// <summary>Delete all PcfPumpSpecificPoint objects in SpecificPoints-collection.</summary>
    public void DeleteAllSpecificPoints()
    {
      m_SpecificPoints.Clear();
    }

    /// <summary>Delete all PcfPumpSpecificPoint objects with given PointType in SpecificPoints-collection.</summary>
    public void DeleteSpecificPoints_ByPointType(PcfPumpPointType pointType)
    {
      m_SpecificPoints.Delete_ByPointType(pointType);
    }

    /// <summary>Find and return first PcfPumpSpecificPoint-object with given PointType value in SpecificPoints-collection.
    /// Return null if not found.</summary>
    public PcfPumpSpecificPoint FindSpecificPoint(PcfPumpPointType pointType)
    {
      return m_SpecificPoints.Find_ByPointType(pointType);
    }

    /// <summary>Function checks if SpecificPoints-collection contains an PcfPumpSpecificPoint-object with given PointType value.</summary>
    public Boolean ContainsSpecificPoint(PcfPumpPointType pointType)
    {
      return (this.FindSpecificPoint(pointType) != null);
    }

    /// <summary>Find a specific system curve point PcfPumpSpecificPoint-object for the given parallel pump number (Number of parallel pumps) and 
    /// the given system curve number in SpecificPoints-collection. Return null if no match found.</summary>
    public PcfPumpSpecificPoint FindSystemCurvePoint(Int32 parallelPumpNumber, Int32 systemCurveSequenceNo)
    {
      foreach (PcfPumpSpecificPoint thePoint in SpecificPoints) {
        if (thePoint.PointType == PcfPumpPointType.SystemCurvePt && 
            thePoint.ParallelPumpNumber == parallelPumpNumber && thePoint.SystemCurveSequenceNo == systemCurveSequenceNo) {
          return thePoint;
        }
      }
      return null;
    }
    #endregion --- Handling specific points ----------------------------------------
    #endregion ========== Properties ===================================================





    #region ========== XYFitCurve-Handling =============================================
    /// <summary>Return true if a CurveFitting.ICurveFitDef mathematical function is available; return
    /// false if only XYCurve coordinates exist.</summary>
    public Boolean IsCurveFitDef
    {
      get { return (CurveFitting.ICurveFitDef != null); }
    }

    public DisplayProperties CreateFitCurveDisplayPropFromXYCurve()
    {
      // The line is forced visible and symbols are turned off on a shallow copy, so the fit curve
      // draws as a plain line. Nested objects may still be shared with the source.
      DisplayProperties theDispProp = this.XYCurve.DisplayProp.CloneShallow();
      theDispProp.HideCurveLine = false;
      theDispProp.SymbolShape = SymbolShape.None;
    return theDispProp;
    }
    #endregion ========== XYFitCurve-Handling =========================================





    #region ========== Easy-to-use conditions ==========================================
    public Boolean IsCalculatedDependent
    {
      get { return (DataOrigin == PcfPumpDataOrigin.Calculated_Dependent); }
    }
    public Boolean IsDataOriginBasePoints
    {
      get { return (DataOrigin == PcfPumpDataOrigin.BasePoints); }
    }
    public Boolean IsUsedForDependentPumpCurves
    {
      get
      {
        switch (CurveGroup) {
          case PcfPumpCurveGroup.HeadCurves:
          case PcfPumpCurveGroup.EtaCurves:
          case PcfPumpCurveGroup.PowerCurves:
            // Only Head, Eta and Power curves with origin BasePoints feed dependent curves.
            return IsDataOriginBasePoints;
          default:
            return false;
        }
      }
    }
    #endregion ========== Easy-to-use conditions =======================================


    #region ========== TextLabelCollection ==========================================
    /// <summary>Return TextLabelCollection object containing all point labels used by this object.</summary>
    public TextLabelCollection GetAllPointLabels()
    {
      TextLabelCollection labelCollection = new TextLabelCollection();
      // 1. XYCurve objects
      foreach (XYCurvePoint thePoint in XYCurve.CurvePoints) {
        labelCollection.AddRange(thePoint.PointLabels);
      }
      // 2. PumpCurveSpecificPoint objects
      foreach (PcfPumpSpecificPoint thePoint in m_SpecificPoints) {
        labelCollection.AddRange(thePoint.SinglePoint.PointLabels);
      }
      return labelCollection;
    }
    #endregion ========== TextLabelCollection ==========================================


    #region ========== Handling XYCurve-points =========================================
    /// <summary>Return true if this PumpCurve object contains points in at least one XYCurve object.</summary>
    public Boolean HasXYCurvePoints
    {
      get
      {
        foreach (XYCurve theCurve in XYCurves) {
          if (theCurve.PtNo > 0) { return true; }
        }
        return false;
      }
    }

    /// <summary>Change all XYCurvePoint in all XYCurve-objects in XYCurves-collection by given factors and shifting values
    /// in terms of base units. Using factor = 1.0 and shift = 0.0 let values unchanged.</summary>
    public void ChangeAllXYCurvePoints(Double xFactor, Double yFactor, Double xShift, Double yShift)
    {
      foreach (XYCurve theCurve in XYCurves) {
        theCurve.ChangePoints(xFactor, yFactor, xShift, yShift);
      }
    }
    #endregion ========== Handling XYCurve-points ======================================


    #region ========== User interface support =========================================

    /// <summary>Return or set whether this curve is virtual.</summary>
    public Boolean IsVirtual
    {
      get { return m_IsVirtual; }
      set { m_IsVirtual = value; }
    }
    public Boolean IsPositionLocked
    {
      get { return m_IsPositionLocked; }
      set { m_IsPositionLocked = value; }
    }

    /// <summary>Trim all XYCurve-object points in XYCurves-collection to lie within given XMin and XMax.</summary>
    public void TrimXMinXMax(Double xMin, Double xMax)
    {
      foreach (XYCurve theCurve in XYCurves) {
        theCurve.TrimCurvePoints_ByXMin(xMin);
        theCurve.TrimCurvePoints_ByXMax(xMax);
      }
      // The fit curve is trimmed as well, so it does not extend past the raw points after
      // trimming.
      CurveFitting.XYFitCurve.TrimCurvePoints_ByXMin(xMin);
      CurveFitting.XYFitCurve.TrimCurvePoints_ByXMax(xMax);
    }

    #endregion ========== User interface support =======================================


    #region ========== Handling 'NPSH available "Custom Head-Drop'-Curves' =============
    /// <summary>Return or set head drop percentage of 'Custom Head-Drop'-NPSH curves.</summary>
    public Double NpshCustomHeadDropPercent
    {
      get { return PumpParams.GetVal(PcfPumpParamType.NpshCustomHeadDropPercent, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.NpshCustomHeadDropPercent, value); }
    }
    /// <summary>Return or set cavity length [mm] of 'Npsh-LcP & Npsh-LcS'-Curves.</summary>
    public Double NpshCavityLengthMM
    {
      get { return PumpParams.GetVal(PcfPumpParamType.NpshCavityLengthMM, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.NpshCavityLengthMM, value); }
    }
    #endregion ========== Handling 'NPSH available "Custom Head-Drop'-Curves' ==========


    #region ========== Handling Iso-Npsh parameters ====================================
    public void IsoNpsh_ClearCurveMetrics()
    {
      IsoNpsh_IsoHead = 0;
      IsoNpsh_HeadFc = 0;
      IsoNpsh_HeadMin = 0;
      IsoNpsh_NpshMax = 0;
      IsoNpsh_Npsh0 = 0;
      IsoNpsh_Npsh1 = 0;
      IsoNpsh_Npsh3 = 0;
      IsoNpsh_NpshFc = 0;

    }

    /// <summary>Get the Head-value from the XYCurve object. If givenNpsh0 is not positive, the iso head is taken as mean value
    /// from the first point reaching headFact times the last head value; otherwise from the first point whose x-value
    /// reaches givenNpsh0. The found point index is returned in isoHeadIndex.</summary>
    public Double IsoNpsh_GetIsoHeadFromXYCurve(Double headFact, Double givenNpsh0, ref Int32 isoHeadIndex)
    {
      Double isoHead = 0.0;
      XYCurve theCurvePrim = this.XYCurve;

      // A non-positive givenNpsh0 selects the head factor method. The last point's head is the
      // reference, and the first point reaching headFact times it starts the mean up to the last
      // point. Example: last head 50 with headFact 0.995 gives a threshold of 49.75.
      if (givenNpsh0 <= 0.0) { // head factor method used
        // This reads the point at PtNo - 1, so the method needs at least one curve point.
        isoHead = theCurvePrim.CurvePoints[theCurvePrim.PtNo - 1].Y;
        // If no point reaches the threshold, the last head value is returned unaveraged and
        // isoHeadIndex is left untouched.
        for (Int32 k = 0; k < theCurvePrim.PtNo; k++) {
          if (theCurvePrim.CurvePoints[k].Y >= headFact * isoHead) {
            isoHeadIndex = k;
            isoHead = theCurvePrim.MeanValue(isoHeadIndex, theCurvePrim.PtNo - 1, 2);
            break;
          }
        }
      }
      else { // head value method using given givenNpsh0 parameter
        // Here the search compares X, not Y, against givenNpsh0. If no point reaches it, 0.0 is
        // returned and isoHeadIndex keeps the caller's value.
        for (Int32 k = 0; k < theCurvePrim.PtNo; k++) {
          if (theCurvePrim.CurvePoints[k].X >= givenNpsh0) {
            isoHeadIndex = k;
            isoHead = theCurvePrim.MeanValue(isoHeadIndex, theCurvePrim.PtNo - 1, 2);
            break;
          }
        }
      }
      return isoHead;
    }
    /// <summary>Return or set constant fluid flow of Iso-Flow NPSH curves.</summary>
    public Double IsoNpsh_IsoFlow
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoNpsh_IsoFlow, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoNpsh_IsoFlow, value); }
    }
    /// <summary>Return constant fluid flow of Iso-Flow NPSH curves as base unit value.</summary>
    [PcfDataItem(PcfDataItemGroup.IsoNpsh, "IsoFlow", "Constant fluid flow of Iso-Flow NPSH curves.", UnitGroupNameKey = "PumpFlow", OldVarNameVB = "IsoNpsh.Flow")]
    public Double IsoNpsh_IsoFlowBU
    {
      get
      {
        Unit theUnit = UnitSystem.UnitSys.GetUnit_ByUnitSettingString(IsoNpsh_IsoFlowUnitSettingString, false);
        if (theUnit == null) { return 0.0; }
        // A missing or unknown unit gives 0.0. Otherwise the stored value is divided by the unit's
        // BaseUnitFact to get the base-unit value.
        return IsoNpsh_IsoFlow / theUnit.BaseUnitFact;
      }
    }
    /// <summary>Return or set UnitSettingString used for interpret IsoNpsh_IsoFlow-value.</summary>
    public String IsoNpsh_IsoFlowUnitSettingString
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoNpsh_IsoFlowUnitSettingString, ""); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoNpsh_IsoFlowUnitSettingString, value); }
    }

    /// <summary>Return or set constant head of Iso-Flow NPSH curves.</summary>
    [PcfDataItem(PcfDataItemGroup.IsoNpsh, "IsoHead", "Constant non-drop head of Iso-Flow NPSH curves.", UnitGroupNameKey = "PumpHead", OldVarNameVB = "IsoNpsh.Head")]
    public Double IsoNpsh_IsoHead
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoNpsh_IsoHead, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoNpsh_IsoHead, value); }
    }
    /// <summary>Return or set full cavitation head of Iso-Flow NPSH curves.</summary>
    public Double IsoNpsh_HeadFc
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoNpsh_HeadFc, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoNpsh_HeadFc, value); }
    }
    /// <summary>Return or set minimum head of Iso-Flow NPSH curves.</summary>
    public Double IsoNpsh_HeadMin
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoNpsh_HeadMin, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoNpsh_HeadMin, value); }
    }
    /// <summary>Return or set maximum npsh of Iso-Flow NPSH curves.</summary>
    public Double IsoNpsh_NpshMax
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoNpsh_NpshMax, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoNpsh_NpshMax, value); }
    }
    /// <summary>Return or set 0% npsh value of Iso-Flow NPSH curves.</summary>
    [PcfDataItem(PcfDataItemGroup.IsoNpsh, "Npsh0", "0% npsh value of Iso-Flow NPSH curves.", UnitGroupNameKey = "PumpNpsh", OldVarNameVB = "IsoNpsh.0%")]
    public Double IsoNpsh_Npsh0
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoNpsh_Npsh0, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoNpsh_Npsh0, value); }
    }
    /// <summary>Return or set 1% npsh value of Iso-Flow NPSH curves.</summary>
    [PcfDataItem(PcfDataItemGroup.IsoNpsh, "Npsh1", "1% npsh value of Iso-Flow NPSH curves.", UnitGroupNameKey = "PumpNpsh", OldVarNameVB = "IsoNpsh.1%")]
    public Double IsoNpsh_Npsh1
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoNpsh_Npsh1, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoNpsh_Npsh1, value); }
    }
    /// <summary>Return or set 3% npsh value of Iso-Flow NPSH curves.</summary>
    [PcfDataItem(PcfDataItemGroup.IsoNpsh, "Npsh3", "3% npsh value of Iso-Flow NPSH curves.", UnitGroupNameKey = "PumpNpsh", OldVarNameVB = "IsoNpsh.3%")]
    public Double IsoNpsh_Npsh3
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoNpsh_Npsh3, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoNpsh_Npsh3, value); }
    }
    /// <summary>Return or set full cavitation npsh value of Iso-Flow NPSH curves.</summary>
    [PcfDataItem(PcfDataItemGroup.IsoNpsh, "NpshFc", "Full cavitation npsh value of Iso-Flow NPSH curves.", UnitGroupNameKey = "PumpNpsh", OldVarNameVB = "IsoNpsh.Fc")]
    public Double IsoNpsh_NpshFc
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoNpsh_NpshFc, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoNpsh_NpshFc, value); }
    }
    public void IsoNpsh_ChangeParams(Double npshFact, Double headFact, Double isoFlowFact)
    {
      IsoNpsh_ChangeParams(npshFact, headFact, isoFlowFact, IsoNpsh_IsoFlowUnitSettingString);
    }
    public void IsoNpsh_ChangeParams(Double npshFact, Double headFact, Double isoFlowFact, String isoFlowUnitSettingString)
    {
      // Each parameter is scaled only if it already exists, so scaling never creates a parameter
      // that was never set.
      if (PumpParams.IsParam(PcfPumpParamType.IsoNpsh_Npsh0)) { IsoNpsh_Npsh0 *= npshFact; }
      if (PumpParams.IsParam(PcfPumpParamType.IsoNpsh_Npsh1)) { IsoNpsh_Npsh1 *= npshFact; }
      if (PumpParams.IsParam(PcfPumpParamType.IsoNpsh_Npsh3)) { IsoNpsh_Npsh3 *= npshFact; }
      if (PumpParams.IsParam(PcfPumpParamType.IsoNpsh_NpshFc)) { IsoNpsh_NpshFc *= npshFact; }
      if (PumpParams.IsParam(PcfPumpParamType.IsoNpsh_NpshMax)) { IsoNpsh_NpshMax *= npshFact; }
      if (PumpParams.IsParam(PcfPumpParamType.IsoNpsh_IsoHead)) { IsoNpsh_IsoHead *= headFact; }
      if (PumpParams.IsParam(PcfPumpParamType.IsoNpsh_HeadFc)) { IsoNpsh_HeadFc *= headFact; }
      if (PumpParams.IsParam(PcfPumpParamType.IsoNpsh_HeadMin)) { IsoNpsh_HeadMin *= headFact; }
      if (PumpParams.IsParam(PcfPumpParamType.IsoNpsh_IsoFlow)) { IsoNpsh_IsoFlow *= isoFlowFact; }
      // The unit setting string is replaced, not scaled, and only if one was stored.
      if (PumpParams.IsParam(PcfPumpParamType.IsoNpsh_IsoFlowUnitSettingString)) { IsoNpsh_IsoFlowUnitSettingString = isoFlowUnitSettingString; }
    }

    /// <summary>Draw a marker with label at the iso head for the key parameters 0%-npsh, 1%-npsh, 3%-npsh and Fc-(full cavitation)-npsh.
    /// Markers are drawn only for positive npsh values.</summary>
    private void IsoNpsh_DrawMarkers(System.Drawing.Graphics gfx, System.Drawing.Color foreColor)
    {
      if (this.CrdArea == null) { return; }
      Double isoHead = this.IsoNpsh_IsoHead;
      // Markers need a positive iso head for their vertical position. Each npsh marker is drawn
      // only for a positive value.
      if (isoHead <= 0.0) { return; }  // Head-marker skipped

      if (!this.XYCurve.DisplayProp.IsDisplayable) { return; }  // display of this curve suppressed
      SymbolF marker = new SymbolF(SymbolShape.MiddleTick, 2f, this.XYCurve.DisplayProp.PenWidthMM, foreColor);
      TextLabel theLabel = new TextLabel("", 0, 0, System.Drawing.ContentAlignment.BottomCenter, "Arial", 3.0f, false, 0);
      theLabel.DisplayPropText.TextColor = foreColor;
      theLabel.DisplayPropText.BackColor = System.Drawing.Color.Transparent;

      System.Drawing.PointF theLoc = System.Drawing.PointF.Empty;

      Double[] npshs = { this.IsoNpsh_Npsh0, this.IsoNpsh_Npsh1, this.IsoNpsh_Npsh3, this.IsoNpsh_NpshFc };
      String[] labels = { "0%", "1%", "3%", "Fc" };

      for (Int32 k = 0; k < npshs.Length; k++) {
        if (npshs[k] > 0.0) {
          theLoc = this.CrdArea.GetWorldLocation(npshs[k], isoHead);
          marker.Draw(gfx, theLoc);
          theLabel.Text = labels[k];
          theLabel.WorldPosX = theLoc.X;
          // The label sits 2 mm above the marker in world coordinates.
          theLabel.WorldPosY = theLoc.Y + 2f;    // 2.0 mm distance
          theLabel.Draw(gfx);
        }
      }

    }

    #endregion ========== Handling Iso-Npsh parameters =================================


    #region ========== Handling 'Iso-Eta' parameters ===================================
    public Double IsoEta_Value
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoEta_Value, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoEta_Value, value); }
    }
    /// <summary>Return or set UnitSettingString used for interpret IsoEta_Value.</summary>
    public String IsoEta_UnitSettingString
    {
      get { return PumpParams.GetVal(PcfPumpParamType.IsoEta_UnitSettingString, ""); }
      set { PumpParams.SetVal(PcfPumpParamType.IsoEta_UnitSettingString, value); }
    }
    /// <summary>Return constant efficiency value of Iso-Efficiency curve as base unit value taking the appropriate 
    /// unit from the IsoEta-UnitSetting.</summary>
    [PcfDataItem(PcfDataItemGroup.IsoEta, "IsoEta", "Constant efficiency value of Iso-Efficiency curve.",
      UnitGroupNameKey = "PumpEfficiency", OldVarNameVB = "IsoC.IsoEta")]
    public Double IsoEta_ValueBU
    {
      get
      {
        Unit theUnit = UnitSystem.UnitSys.GetUnit_ByUnitSettingString(IsoEta_UnitSettingString, false);
        if (theUnit == null) { return 0.0; }
        // The stored value is held in the unit named by IsoEta_UnitSettingString. An unknown unit
        // gives 0.0.
        return IsoEta_Value / theUnit.BaseUnitFact;
      }
    }
    public CurveFitApproximationMode IsoEta_ApproximationMode
    {
      get
      {
        // The mode is stored as its enum name string, and a missing parameter reads back as None.
        return EnumLib.GetEnumVal<CurveFitApproximationMode>(PumpParams.GetVal(PcfPumpParamType.IsoEta_ApproximationMode, CurveFitApproximationMode.None.ToString()));
      }
      set
      {
        PumpParams.SetVal(PcfPumpParamType.IsoEta_ApproximationMode, value.ToString());
      }
    }
    /// <summary>Change parameter with given factors and UnitSettingString respecting the current
    /// stored parameters. For example IsoEta_ChangeParams(isoEtaFact, ...) will multiply
    /// existing IsoEta_Value with isoEtaFact.</summary>
    public void IsoEta_ChangeParams(Double isoEtaFact, String isoEtaUnitSettingString)
    {
      if (PumpParams.IsParam(PcfPumpParamType.IsoEta_Value)) { IsoEta_Value *= isoEtaFact; }
      if (PumpParams.IsParam(PcfPumpParamType.IsoEta_UnitSettingString)) { IsoEta_UnitSettingString = isoEtaUnitSettingString; }
    }

    #endregion ========== Handling 'Iso-Efficiency' parameters =========================


    #region ========== Handling 'TakeOff' parameters ===================================
    public Double TakeOff_Flow
    {
      get { return PumpParams.GetVal(PcfPumpParamType.TakeOff_Flow, 0.0); }
      set { PumpParams.SetVal(PcfPumpParamType.TakeOff_Flow, value); }
    }
    /// <summary>Return flow of take off position as base unit value.</summary>
    [PcfDataItem(PcfDataItemGroup.TakeOff, "TakeOffFlow", "Fluid flow at take off position.", UnitGroupNameKey = "PumpFlow",
                 OldVarNameVB = "CrvC.TakeOffFlow")]
    public Double TakeOff_FlowBU
    {
      get
      {
        Unit theUnit = UnitSystem.UnitSys.GetUnit_ByUnitSettingString(TakeOff_FlowUnitSettingString, false);
        if (theUnit == null) { return 0.0; }
        return TakeOff_Flow / theUnit.BaseUnitFact;
      }
    }
    /// <summary>Return or set UnitSettingString used for interpret TakeOff_Flow.</summary>
    public String TakeOff_FlowUnitSettingString
    {
      get { return PumpParams.GetVal(PcfPumpParamType.TakeOff_FlowUnitSettingString, ""); }
      set { PumpParams.SetVal(PcfPumpParamType.TakeOff_FlowUnitSettingString, value); }
    }

    [PcfDataItem(PcfDataItemGroup.TakeOff, "TakeOffStageNumber", "Stage number of take off position.", OldVarNameVB = "CrvC.TakeOffZst")]
    public Int32 TakeOff_StageNumber
    {
      // The stage number is stored as a double parameter and rounded back with Convert.ToInt32. A
      // missing parameter gives 0, which hides the TakeOff data items in CreateDataTreeNode.
      get { return Convert.ToInt32(PumpParams.GetVal(PcfPumpParamType.TakeOff_StageNumber, 0.0)); }
      set { PumpParams.SetVal(PcfPumpParamType.TakeOff_StageNumber, value); }
    }
    #endregion ========== Handling 'TakeOff' parameters ================================





    #region ========== OrderNo =========================================================
    /// <summary>Return order number. Order number is used for sorting pump curves in various collections, 
    /// for example curves of a PcfPumpCurveSet.</summary>
    public Double OrderNo
    {
      get
      {
        // The base order number comes from the curve type and is then refined by the curve's
        // parameter, so curves of the same type sort among themselves. IsoEta subtracts its value,
        // so higher efficiencies sort first. Example: an IsoEta curve with a base-unit value of
        // 0.8 gets 10000 - 0.8 = 9999.2.
        Double theOrderNo = GetOrderNo(this.CurveType);
        switch (CurveType) {
          case PcfPumpCurveType.NpshCustomHeadDrop:
            // The percentage is added unscaled. Example: a 5.0 % head drop gives 309.0, which
            // sorts after Npsh3 (303).
            theOrderNo += NpshCustomHeadDropPercent; break;
          case PcfPumpCurveType.NpshLcS:
            // Dividing by 1000 keeps the offset below the gap to the next type for cavity lengths
            // under 1000 mm. Example: 20 mm gives 500.02.
            theOrderNo += NpshCavityLengthMM / 1000.0; break;
          case PcfPumpCurveType.NpshLcP:
            theOrderNo += NpshCavityLengthMM / 1000.0; break;
          case PcfPumpCurveType.IsoNpsh:
            theOrderNo += this.IsoNpsh_IsoFlowBU; break;
          case PcfPumpCurveType.IsoEta:
            theOrderNo -= this.IsoEta_ValueBU; break;
        }
        return theOrderNo;
      }
    }
    #endregion ========== OrderNo ======================================================


    #region ========== PcfAnchorPosition-handling =======================================
    /// <summary>Return calculated XYValue for given object anchor position.</summary>
    public XYValue GetAnchorPointInBaseUnit(PcfAnchorPosition objectAnchorPos)
    {
      // Any anchor other than CurveCenter or CurveEnd is treated as the curve start (0.0).
      Single theRelPos = 0.0f;
      if (objectAnchorPos == PcfAnchorPosition.CurveCenter) { theRelPos = 0.5f; }
      else if (objectAnchorPos == PcfAnchorPosition.CurveEnd) { theRelPos = 1.0f; }

      // XYValue(s) defined by XYCurve list?
      if (XYCurves.Count == 1) {
        return XYCurve.GetRelativeXYValue(theRelPos);
      }

      // XYValue(s) defined by XYCurve list?
      if (XYCurves.Count > 1) {
        // making a copy of XYCurves list
        List<XYCurve> theCurvesCopy = new List<XYCurve>();
        foreach (XYCurve theXYCurve in this.XYCurves) {
          // Only line pieces (NoSymbolCurve) are used for anchoring, so a separate point-symbol
          // piece does not shift the anchor.
          if (theXYCurve.FormatStyle == FormatStyle.NoSymbolCurve) {
            theCurvesCopy.Add(theXYCurve);
          }
        }
        // If no piece has FormatStyle NoSymbolCurve, every piece takes part, so the list is never
        // empty here.
        if (theCurvesCopy.Count == 0) {
          theCurvesCopy = this.XYCurves.ToListCopy();
        }

        // finding the right XYCurve-object depending on relative position
        if (theRelPos <= 0.0f) { return theCurvesCopy[0].GetRelativeXYValue(theRelPos); }
        if (theRelPos >= 1.0f) { return theCurvesCopy[theCurvesCopy.Count - 1].GetRelativeXYValue(theRelPos); }

        // The relative position is scaled across the pieces. The integer part picks the piece and
        // the remainder is the offset inside it. Example: 3 pieces and theRelPos 0.5 give f = 1.5,
        // so piece index 1 at offset 0.5.
        Single f = (Single)(theRelPos * theCurvesCopy.Count);
        Int32 theCurveIndx = (Int32)Math.Floor(f);   // new xyCurve-index within XYCurves-collection
        Single theRelOffset = f - theCurveIndx;
        if (theCurveIndx >= 0 && theCurveIndx < theCurvesCopy.Count) {
          return theCurvesCopy[theCurveIndx].GetRelativeXYValue(theRelOffset);
        }
      }
      // No XYCurve pieces, or an index that falls outside the list, gives null.
      return null;
    }

    public PcfAnchorPosition GetAnchorPosition(Single xWorld, Single yWorld)
    {
      PcfAnchorPosition anchPos = PcfAnchorPosition.None;

      if (this.CrdArea == null) { return anchPos; }

      if (XYCurves.Count == 1) {
        // Only one XCurve object is used in XYCurves-collection !
        Int32 theIndex = 0;
        Single theRelPos = 0f;
        if (XYCurve.GetRelativePosition(CrdArea, xWorld, yWorld, ref theIndex, ref theRelPos)) {
          anchPos = PcfPumpCurve.GetPumpCurveAnchorPos(theRelPos);
        }
      }
      else if (XYCurves.Count > 1) {
        // making a copy of XYCurves list
        List<XYCurve> theCurvesCopy = new List<XYCurve>();
        foreach (XYCurve theXYCurve in this.XYCurves) {
          if (theXYCurve.FormatStyle == FormatStyle.NoSymbolCurve) {
            theCurvesCopy.Add(theXYCurve);
          }
        }
        if (theCurvesCopy.Count == 0) {
          theCurvesCopy = this.XYCurves.ToListCopy();
        }

        // finding the right XYCurve-object depending on relative position
        Int32 theIndex = 0;
        Single theRelPosSum = 0f;
        foreach (XYCurve theXYCurve in theCurvesCopy) {
          Single theRelPos = 0f;
          theXYCurve.GetRelativePosition(CrdArea, xWorld, yWorld, ref theIndex, ref theRelPos);
          theRelPosSum += theRelPos;
        }
        // 0.0 <= theRelPosSum <= theCurvesCopy.Count
        Single p = (theRelPosSum >= theCurvesCopy.Count ? 1.0f : (Single)Math.Round(theRelPosSum - (Single)Math.Floor(theRelPosSum), 2));
        anchPos = PcfPumpCurve.GetPumpCurveAnchorPos(p);
      }

      return anchPos;
    }
    #endregion ========== PcfAnchorPosition-handling ====================================


    #region ========== Curve Visibility and DisplayProperties ===========================
    /// <summary>Return Visible-property of the first XYCurve; set Visible-property of DisplayProp-object for all XYCurve objects
    /// in XYCurves-collection, for the XYFitCurve-object and for all specific points.</summary>
    public Boolean Visible
    {
      get { return XYCurve.DisplayProp.Visible; }
      set
      {
        foreach (XYCurve theCurve in XYCurves) { theCurve.DisplayProp.Visible = value; }
        // Visibility also covers the fit curve and the specific points, but the getter reads only
        // the first piece.
        CurveFitting.XYFitCurve.DisplayProp.Visible = value;
        foreach (PcfPumpSpecificPoint theCurvePoint in SpecificPoints) { theCurvePoint.Visible = value; }
      }
    }

    /// <summary>Return ShowHidden-property of the first XYCurve; set ShowHidden-property of DisplayProp-object for all XYCurve objects
    /// in XYCurves-collection, for the XYFitCurve-object and for all specific points.</summary>
    public Boolean ShowHidden
    {
      get { return XYCurve.DisplayProp.ShowHidden; }
      set
      {
        foreach (XYCurve theCurve in XYCurves) { theCurve.DisplayProp.ShowHidden = value; }
        CurveFitting.XYFitCurve.DisplayProp.ShowHidden = value;
        SpecificPoints.ShowHiddenObjects(value);
      }
    }

    /// <summary>Color of the curve line of the first XYCurve.</summary>
    public Color Color
    {
      get { return this.XYCurve.DisplayProp.Color; }
    }
    public System.Drawing.Drawing2D.DashStyle DashStyle
    {
      get { return this.XYCurve.DisplayProp.DashStyle; }
    }
    public Single PenWidthMM
    {
      get { return this.XYCurve.DisplayProp.PenWidthMM; }
    }

    public SymbolShape SymbolShape
    {
      get
      {
        XYCurve theCurve = this.PointSymbolCurve;
        if (theCurve == null) { return this.XYCurve.DisplayProp.SymbolShape; }
        else { return theCurve.DisplayProp.SymbolShape; }
      }
    }
    public Single SymbolSizeMM
    {
      get
      {
        XYCurve theCurve = this.PointSymbolCurve;
        if (theCurve == null) { return this.XYCurve.DisplayProp.SymbolSizeMM; }
        else { return theCurve.DisplayProp.SymbolSizeMM; }
      }
    }
    public Single SymbolPenWidthMM
    {
      get { return this.XYCurve.DisplayProp.SymbolPenWidthMM; }
    }
    public System.Drawing.Drawing2D.DashStyle SymbolDashStyle
    {
      get { return this.XYCurve.DisplayProp.SymbolDashStyle; }
    }
    public Color SymbolColor
    {
      get { return this.XYCurve.DisplayProp.SymbolColor; }
    }

    /// <summary>Set line properties of all XYCurve-objects and of the XYFitCurve-object.</summary>
    public void SetLineProperties(System.Drawing.Color color, Single penWidthMM, System.Drawing.Drawing2D.DashStyle dashStyle)
    {
      // XYCurve-objects
      foreach (XYCurve theCurve in XYCurves) {
        theCurve.DisplayProp.SetLineProperties(color, penWidthMM, dashStyle);
      }

      // theXYFitCurve-objects
      CurveFitting.XYFitCurve.DisplayProp.SetLineProperties(color, penWidthMM, dashStyle);
    }
    /// <summary>Set point symbol properties of Xy-curve flagged with XYCurve.FormatStyle = FormatStyle.PointSymbolCurve.
    /// Without having such a XYCurve-object all XYCurve-objects in XYCurves-collection gets its display properties set.
    /// The XYFitCurve gets the same point symbol properties.</summary>
    public void SetPointSymbolProperties(SymbolShape symbolShape, Single symbolSizeMM, 
                                         Single symbolPenWidthMM, System.Drawing.Drawing2D.DashStyle symbolDashStyle, 
                                         Color symbolColor, Color symbolFillColor)
    {
      XYCurve theCurve = this.PointSymbolCurve;
      // When a dedicated symbol piece exists, only that piece gets the symbol properties.
      if (theCurve != null) {  // ordinary case
        theCurve.DisplayProp.SetPointSymbolProperties(symbolShape, symbolSizeMM, symbolPenWidthMM, symbolDashStyle, symbolColor, symbolFillColor);
      }
      else {   // unusual case for compatibility reason
        foreach (XYCurve theXCurve in XYCurves) {  // XYCurve-objects
          theXCurve.DisplayProp.SetPointSymbolProperties(symbolShape, symbolSizeMM, symbolPenWidthMM, symbolDashStyle, symbolColor, symbolFillColor);
        }
      }

      // XYFit-curve
      CurveFitting.XYFitCurve.DisplayProp.SetPointSymbolProperties(symbolShape, symbolSizeMM, symbolPenWidthMM, symbolDashStyle, 
                                                                   symbolColor, symbolFillColor);
    }

    public void SetDisplayProperties(PcfPumpCurve sourcePumpCurve)
    {
      SetDisplayProperties(sourcePumpCurve.XYCurve.DisplayProp);
    }
    public void SetDisplayProperties(DisplayProperties displayProp)
    {
      foreach (XYCurve theCurve in this.XYCurves) {// XYCurve-objects
        // All pieces get the same DisplayProperties reference, so changing one changes them all.
        // The fit curve is not touched.
        theCurve.DisplayProp = displayProp;
      }
    }
    #endregion ========== Curve Visibility and DisplayProperties ========================






    #region ========== Object Converting ================================================
    public Unit XUnit
    {
      get { return UnitSystem.UnitSys.GetUnit(XUnitGroupName, XUnitClassName, XUnitSign); }
    }

    public Unit YUnit
    {
      get { return UnitSystem.UnitSys.GetUnit(YUnitGroupName, YUnitClassName, YUnitSign); }
    }

    /// <summary>Convert this object's XY-coordinates and related parameters from the given oldUnitConfig to the given newUnitConfig.
    /// Return true if conversion was successfull.</summary>
    public Boolean ConvertHydraulicUnits(PcfPumpCurveSet refCurveSet, UnitConfig oldUnitConfig, UnitConfig newUnitConfig, ErrorInfo errInfo)
    {
      UnitSetting oldXUnitSetting = oldUnitConfig.GetNewUnitSetting(this.XUnitGroupName, this.XUnitClassName, this.XUnitSign);
      UnitSetting oldYUnitSetting = oldUnitConfig.GetNewUnitSetting(this.YUnitGroupName, this.YUnitClassName, this.YUnitSign);
      UnitSetting newXUnitSetting = newUnitConfig.GetActiveUnitSetting(this.XUnitGroupName);
      UnitSetting newYUnitSetting = newUnitConfig.GetActiveUnitSetting(this.YUnitGroupName);

      // Every missing setting is reported before the method returns false, and nothing has been
      // changed up to this point.
      if (oldXUnitSetting == null || oldYUnitSetting == null || newXUnitSetting == null || newYUnitSetting == null) {
        if (errInfo != null) {
          if (oldXUnitSetting == null) {
            errInfo.AddError("Cannot find old unit settings for XUnitGroupName = {0}, XUnitClassName = {1}, XUnitSign = {2}.",
                             this.XUnitGroupName, this.XUnitClassName, this.XUnitSign);
          }
          if (oldYUnitSetting == null) {
            errInfo.AddError("Cannot find old unit settings for YUnitGroupName = {0}, YUnitClassName = {1}, YUnitSign = {2}.",
                             this.YUnitGroupName, this.YUnitClassName, this.YUnitSign);
          }
          if (newXUnitSetting == null) {
            errInfo.AddError("Cannot find new active unit settings for XUnitGroupName = {0}.", this.XUnitGroupName);
          }
          if (newYUnitSetting == null) {
            errInfo.AddError("Cannot find new active unit settings for YUnitGroupName = {0}.", this.YUnitGroupName);
          }
        }
        return false;
      }
      // Conversion is only allowed within the same unit group. On a mismatch the method returns
      // false with the object unchanged.
      if (!UnitGroupName.IsEqual(oldXUnitSetting.UnitGroupName, newXUnitSetting.UnitGroupName)) {
        if (errInfo != null) {
          errInfo.AddError("oldXUnitSetting.UnitGroupName = '{0} does not match newXUnitSetting.UnitGroupName = '{1}'.",
                           oldXUnitSetting.UnitGroupName, newXUnitSetting.UnitGroupName);
        }
        return false;
      }
      if (!UnitGroupName.IsEqual(oldYUnitSetting.UnitGroupName, newYUnitSetting.UnitGroupName)) {
        if (errInfo != null) {
          errInfo.AddError("oldYUnitSetting.UnitGroupName = '{0} does not match newYUnitSetting.UnitGroupName = '{1}'.",
                           oldYUnitSetting.UnitGroupName, newYUnitSetting.UnitGroupName);
        }
        return false;
      }
      // The X and Y factors come from the reference curve set, so the same conversion is applied
      // to the points, the fit definition, the iso parameters and the specific points.
      Double xFact = refCurveSet.GetHydraulicUnitConversionFactor(oldXUnitSetting, newXUnitSetting);
      Double yFact = refCurveSet.GetHydraulicUnitConversionFactor(oldYUnitSetting, newYUnitSetting);
      // Changing all XYCurve-objects
      foreach (XYCurve theCurve in XYCurves) { theCurve.ChangePoints(xFact, yFact, 0, 0); }
      // Trying to adapt XYFitCurve
      CurveFitting.ChangeFitDef(xFact, yFact);
      // Changing related parameters
      if (this.CurveType == PcfPumpCurveType.IsoNpsh) {
        UnitSetting oldIsoFlowUnitSetting = oldUnitConfig.GetNewUnitSetting_ByUnitSettingString(this.IsoNpsh_IsoFlowUnitSettingString);
        UnitSetting newIsoFlowUnitSetting = newUnitConfig.UnitSettingPumpFlow;
        Double isoFlowFact = refCurveSet.GetHydraulicUnitConversionFactor(oldIsoFlowUnitSetting, newIsoFlowUnitSetting);
        // For IsoNpsh curves, the npsh values scale with the X factor and the head values with the
        // Y factor. Iso flow gets its own factor, taken from the curve's stored unit setting
        // string.
        IsoNpsh_ChangeParams(xFact, yFact, isoFlowFact, newIsoFlowUnitSetting.UnitSettingString);
      }
      if (this.CurveType == PcfPumpCurveType.IsoEta) {
        UnitSetting oldIsoEtaUnitSetting = oldUnitConfig.GetNewUnitSetting_ByUnitSettingString(this.IsoEta_UnitSettingString);
        UnitSetting newIsoEtaUnitSetting = newUnitConfig.UnitSettingPumpEfficiency;
        Double newIsoEtaFactor = refCurveSet.GetHydraulicUnitConversionFactor(oldIsoEtaUnitSetting, newIsoEtaUnitSetting);
        this.IsoEta_ChangeParams(newIsoEtaFactor, newIsoEtaUnitSetting.UnitSettingString);
      }
      // Refreshing calculated CurveFitting-object
      if (!CurveFitting.RefreshFromPumpCurve(this.CurveFitting.FitMethod, errInfo)) { return false; }
      // Adapting curve description unit signs
      XUnitSign = newXUnitSetting.UnitSign;
      YUnitSign = newYUnitSetting.UnitSign;
      // Adapting unit settings of specific points
      foreach (PcfPumpSpecificPoint thePoint in SpecificPoints) {
        thePoint.SinglePoint.ChangePoint(xFact, yFact, 0, 0);    // changing XYCurvePoint
        thePoint.XUnitSign = XUnitSign;                          // adapting specific point XYValue unitsign to its new parent pump curve setting
        thePoint.YUnitSign = YUnitSign;
      }
      return true;
    }

    /// <summary>Return a copy of this PcfPumpCurve made by serializing it to an XML string and reading it into
    /// a new instance. IsPositionLocked and CrdArea are taken over; ParentCurveSet is not copied.</summary>
    public PcfPumpCurve CloneObjectGraph()
    {
      // Copying goes through an XML round trip, so only Persist members and the children written
      // by ToXml reach the copy. IsPositionLocked and CrdArea are not persisted, which is why they
      // are set by hand afterwards. The parent curve set is not carried over.
      String s = XmlLib.ToSerializedXmlString(this, "PumpCurve", "UTF-16", "0");
      // The parameterless constructor already adds one XYCurve, and FromXml then fills the
      // XYCurves collection.
      PcfPumpCurve theNewPumpCurve = new PcfPumpCurve();
      XmlLib.FromSerializedXmlString(theNewPumpCurve, s);
      theNewPumpCurve.IsPositionLocked = IsPositionLocked;
      theNewPumpCurve.SetCrdArea(CrdArea);
      return theNewPumpCurve;
    }
    #endregion ========= Object Converting ===========================================





    #region ========== Find ============================================================
    /// <summary>Find XYCurve-objects of XYCurves-collection (or the XYFitCurve of a free curve) at the given world
    /// coordinates. Return true if found, return false if not found.</summary>
    public Boolean FindFromXY(Single worldPosX, Single worldPosY)
    {
      // XYCurve-objects in this XYCurves-collection
      foreach (XYCurve theXYCurve in this.XYCurves) {
        if (theXYCurve.FindFromXY(this.CrdArea, worldPosX, worldPosY)) { return true; }
      }
      // instance of XYFitCurve-object in this PcfPumpCurve-object
      if (this.CurveType == PcfPumpCurveType.FreeCurve && CurveFitting.XYFitCurve.FindFromXY(this.CrdArea, worldPosX, worldPosY)) {
        return true;
      }
      return false;
    }

    /// <summary>Search for XYCurve objects (or the XYFitCurve of a free curve) inside rectWorld and return the result.</summary>
    public Boolean FindFromBox(RectangleWorld rectWorld)
    {
      // XYCurve-objects in this XYCurves-collection
      foreach (XYCurve theXYCurve in this.XYCurves) {
        if (theXYCurve.FindFromBox(this.CrdArea, rectWorld)) { return true; }
      }
      // instance of XYFitCurve-object in this PcfPumpCurve-object
      if (this.CurveType == PcfPumpCurveType.FreeCurve && CurveFitting.XYFitCurve.FindFromBox(this.CrdArea, rectWorld)) {
        return true;
      }
      return false;
    }

    /// <summary>Find and return PcfEditPumpCurvePoint instance which is located at the given world position.
    /// This method uses FindXYCurvePointFromXY method of XYCurve-objects, not searching into PcfPumpSpecificPoint-objects of 
    /// SpecificPoints-collection; return null if not found.</summary>
    public PcfEditPumpCurvePoint FindEditPumpCurvePointFromXY(Single worldPosX, Single worldPosY)
    {
      XYCurvePoint theCurvePoint = null;
      foreach (XYCurve theXYCurve in this.XYCurves) {
        theCurvePoint = theXYCurve.FindXYCurvePointFromXY(this.CrdArea, worldPosX, worldPosY);
        if (theCurvePoint != null) {
          // A point is editable only if its piece or the point itself has a symbol. Plain line
          // points are skipped.
          if (theXYCurve.DisplayProp.GetPointSymbol() != null || theCurvePoint.PointSymbol != null) {
            return (new PcfEditPumpCurvePoint(theCurvePoint, this, theXYCurve.DisplayProp.GetPointSymbol(), this.IsPositionLocked));
          }
        }
      }
      return null;
    }

    /// <summary>Find and return List of PcfEditPumpCurvePoint instance(s) which are located inside the given world rectangle
    /// rectWorld. This method uses FindXYCurvePointsFromBox method of XYCurve-objects, not searching into PcfPumpSpecificPoint-objects of 
    /// SpecificPoints-collection; return null if not found.</summary>
    public List<PcfEditPumpCurvePoint> FindEditPumpCurvePointsFromBox(RectangleWorld rectWorld)
    {
      List<XYCurvePoint> theCurvePoints = null;
      foreach (XYCurve theXYCurve in this.XYCurves) {
        theCurvePoints = theXYCurve.FindXYCurvePointsFromBox(this.CrdArea, rectWorld);
        if (theCurvePoints != null) {
          List<PcfEditPumpCurvePoint> theEditPoints = new List<PcfEditPumpCurvePoint>();
          foreach (XYCurvePoint thePoint in theCurvePoints) {
            if (theXYCurve.DisplayProp.GetPointSymbol() != null || thePoint.PointSymbol != null) {
              theEditPoints.Add(new PcfEditPumpCurvePoint(thePoint, this, theXYCurve.DisplayProp.GetPointSymbol(), this.IsPositionLocked));
            }
          }
          // The search stops at the first piece that returns a list, even if none of its points
          // had a symbol.
          return (theEditPoints.Count > 0 ? theEditPoints : null);
        }
      }
      return null;
    }

    #endregion ========== Find =========================================================






    #region ========== Editing ==========================================================

    /// <summary>Shift the Pump Curve, its specific points and the fit curve by the given world shifting values.
    /// Nothing is shifted while IsPositionLocked is true.</summary>
    public void ShiftBaseUnitVal_ByWorldVal(Single worldShiftX, Single worldShiftY)
    {
      // While locked, no shift is applied to the curves, the specific points or the fit curve.
      if (m_IsPositionLocked) { return; }   // no shifting
      foreach (XYCurve theCurve in this.XYCurves) {
        theCurve.ShiftBaseUnitVal_ByWorldVal(this.CrdArea, worldShiftX, worldShiftY);
      }
      // also shift PcfPumpPointSpecific-objects
      foreach (PcfPumpSpecificPoint theSpecPoint in SpecificPoints) {
        theSpecPoint.ShiftBaseUnitVal_ByWorldVal(worldShiftX, worldShiftY);
      }
      // also shift XYFitCurve-objects
      CurveFitting.ShiftBaseUnitVal_ByWorldVal(worldShiftX, worldShiftY);
    }

    /// <summary>Ensure that the XYCurve object of this PcfPumpCurve-object is visible inside the given world space rectangle
    /// visibleAreaWorld. If not then the curve gets shifted into the visibleAreaWorld. This method leaves IsPositionLocked set to true. 
    /// Return true if all curve points in this.XYCurve-object were already visible.</summary>
    public Boolean EnsureVisible(RectangleWorld visibleAreaWorld)
    {
      // curve points to shift down or to left?
      float worldShiftX, worldShiftY;
      if (!visibleAreaWorld.ContainsAllPoints(XYCurve.GetWorldLocations(this.CrdArea), out worldShiftX, out worldShiftY)) {
        // The lock has to be lifted first, because ShiftBaseUnitVal_ByWorldVal returns without
        // doing anything while IsPositionLocked is true.
        this.IsPositionLocked = false;  // otherwise ShiftBaseUnitVal_ByWorldVal will not work
        ShiftBaseUnitVal_ByWorldVal(worldShiftX, worldShiftY);
        // The lock is always left true afterwards, whatever its value was before this call.
        // Callers that had unlocked the curve must unlock it again.
        this.IsPositionLocked = true;   // the initial IsPositionLock value gets overwritten by true
        return false;
      }
      return true;   // all curve points are visible
    }
    #endregion ========== Editing =====================================================


    #region ========== Drawing =========================================================

    /// <summary>Draw graphical object (XYCurve, XYFitCurve, PumpCurveSpecificPoint) depending on it's current
    /// CrdArea-object and DisplayProp-object.</summary>
    public void Draw(Graphics gfx)
    {
      Draw(gfx, Color.Empty);
    }

    /// <summary>Draw graphical object (XYCurve, XYFitCurve, PumpCurveSpecificPoint) depending on it's current
    /// CrdArea-object and DisplayProp-object. If swapColor is given (not Color.Empty) then it is passed on
    /// to the drawing of all parts.</summary>
    public void Draw(Graphics gfx, Color swapColor)
    {
      // Nothing is drawn without a coordinate area, including the specific points.
      if (this.CrdArea == null) { return; }   // can't draw anything without having a valid CrdArea-object
      // drawing all XYCurve objects
      foreach (XYCurve theXYCurve in this.XYCurves) {
        theXYCurve.Draw(gfx, this.CrdArea, swapColor);
      }
      // drawing theXYFitCurve-object, so it gets visible above the original XYCurve-object
      CurveFitting.XYFitCurve.Draw(gfx, this.CrdArea, swapColor);
      // drawing the curve fit definition
      if (CurveFitting.ICurveFitDef != null) {
        CurveFitting.ICurveFitDef.Draw(gfx, this.CrdArea, swapColor);
      }
      // drawing markers inside Iso-Npsh curve
      if (this.CurveType == PcfPumpCurveType.IsoNpsh) {
        // An empty swapColor means the markers use the curve's own line color.
        Color theForeColor = (swapColor == Color.Empty ? XYCurve.DisplayProp.Color : swapColor);
        IsoNpsh_DrawMarkers(gfx, theForeColor);
      }
      // drawing specific points
      foreach (PcfPumpSpecificPoint theSpecificPoint in this.SpecificPoints) {
        theSpecificPoint.Draw(gfx, swapColor);
      }
    }
    #endregion ========== Drawing =======================================================





    #region ========== Cloning =========================================================
    /// <summary>Create copy of this PcfPumpCurve-object converted to a FreeCurve-object.</summary>
    public PcfPumpCurve CreateFreeCurveCopy()
    {
      PcfPumpCurve theCopy = CloneObjectGraph();
      if (theCopy.CurveType != PcfPumpCurveType.FreeCurve) {
        XYCurve theCurveSymbol = theCopy.PointSymbolCurve;
        // The point-symbol piece is removed only when other pieces remain, so the copy still has a
        // first XYCurve.
        if (theCopy.XYCurves.Count > 1 && theCurveSymbol != null) {
          theCopy.XYCurves.Remove(theCurveSymbol);
        }
        theCopy.CurveType = PcfPumpCurveType.FreeCurve;
        theCopy.DataOrigin = PcfPumpDataOrigin.Freehand;
        // CurveCalcParams must be nulled before or along with changing DataOrigin away from
        // Calculated. Null is always accepted by the setter.
        theCopy.CurveCalcParams = null;
        theCopy.PumpParams.Clear();
        theCopy.DeleteAllSpecificPoints();
        theCopy.CurveFitting.Clear();
        // The curve line is forced visible, because a freehand copy of a symbol-only curve would
        // otherwise draw nothing.
        theCopy.XYCurve.DisplayProp.HideCurveLine = false;
        theCopy.IsPositionLocked = true;
      }
      return theCopy;
    }
    #endregion ========= Cloning =======================================================

      #region ========== Linking to CrdArea ===============================================
      /// <summary>Link members to coordinate system objects if possible.</summary>
      public void LinkToCrdArea(CrdSystem crdSys)
      {
        m_CrdArea = crdSys.FindMatchingCrdArea(this);
        foreach (PcfPumpSpecificPoint theSpecificPoint in SpecificPoints) {
          theSpecificPoint.LinkToCrdArea(crdSys);
        }
      }
      #endregion ========== Linking to CrdArea===========================================

      #region ========== MapAllXYDataRange/FinalizeMapping ================================
      /// <summary>Map the data range of all curve points and specific points to the CrdArea.</summary>
      public void MapToCrdAreaXYDataRange()
      {
        // Specific points are mapped even without an area for this curve, because each one handles
        // its own area.
        if (m_CrdArea != null) {
          // map XYCurve
          foreach (XYCurve theCurve in XYCurves) {
            m_CrdArea.MapXYDataRange(theCurve.CurvePoints);
          }
          // map FitCurve
          m_CrdArea.MapXYDataRange(this.CurveFitting.XYFitCurve.CurvePoints);
        }
        // map SpecificPoint
        foreach (PcfPumpSpecificPoint theSpecificPoint in SpecificPoints) {
          theSpecificPoint.MapToCrdAreaXYDataRange();
        }
      }
      #endregion ========== MapAllXYDataRange/FinalizeMapping =============================

    #region ========== Persist-Properties ==============================================
    /// <summary>Return or set XUnitGroupName for XYValue-objects. Setting null is not supported, use UnitGroupName.None instead.</summary>
    [Persist(IsXmlAttribute = true)]
    public UnitGroupName XUnitGroupName
    {
      get { return m_XUnitGroupName; }
      set { m_XUnitGroupName = value; }
    }

    /// <summary>Return or set YUnitGroupName for XYValue-objects. Setting null is not supported, use UnitGroupName.None instead.</summary>
    [Persist(IsXmlAttribute = true)]
    public UnitGroupName YUnitGroupName
    {
      get { return m_YUnitGroupName; }
      set { m_YUnitGroupName = value; }
    }

    /// <summary>Return or set XUnitClassName for XYValue-objects. Setting null is not supported, use UnitClassName.None instead.</summary>
    [Persist(IsXmlAttribute = true)]
    public UnitClassName XUnitClassName
    {
      get { return m_XUnitClassName; }
      set { m_XUnitClassName = value; }
    }

    /// <summary>Return or set YUnitClassName for XYValue-objects. Setting null is not supported, use UnitClassName.None instead.</summary>
    [Persist(IsXmlAttribute = true)]
    public UnitClassName YUnitClassName
    {
      get { return m_YUnitClassName; }
      set { m_YUnitClassName = value; }
    }

    /// <summary>Return or set XUnitSign for XYValue-objects. Setting null is not supported, use UnitSign.None instead.</summary>
    [Persist(IsXmlAttribute = true)]
    public UnitSign XUnitSign
    {
      get { return m_XUnitSign; }
      set { m_XUnitSign = value; }
    }

    /// <summary>Return or set YUnitSign for XYValue-objects. Setting null is not supported, use UnitSign.None instead.</summary>
    [Persist(IsXmlAttribute = true)]
    public UnitSign YUnitSign
    {
      get { return m_YUnitSign; }
      set { m_YUnitSign = value; }
    }

    /// <summary>Return or set name of CoordinateArea.</summary>
    [Persist(IsXmlAttribute = true)]
    public String AreaName
    {
      get { return m_AreaName; }
      set { m_AreaName = value; }
    }

    /// <summary>Reference to CrdArea object the display system of this PcfPumpCurve-object is based on.</summary>
    public CrdArea CrdArea
    {
      get { return m_CrdArea; }
    }

    /// <summary>Set the display system this object will be based on.</summary>
    public void SetCrdArea(CrdArea crdArea)
    {
      m_CrdArea = crdArea;
    }
    #endregion ========== Persist-Properties ===========================================




    #region --- IXmlIO members -----------------------------------------------------------
    /// <summary>Serialize all properties and children defined with Persist into the given XmlElement.
    /// Throw PcfPumpException in case of error.</summary>
    public void ToXml(XmlElement xElement)
    {
      try {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        // Child element names must match the names FromXml reads back.
        XYCurves.ToXml(XmlLib.AddChildElement(xElement, "XYCurves"), "XYCurve");
        CurveFitting.ToXml(XmlLib.AddChildElement(xElement, "CurveFitting"));
        PumpParams.ToXml(XmlLib.AddChildElement(xElement, "PumpParams"), "PumpParam");
        SpecificPoints.ToXml(XmlLib.AddChildElement(xElement, "SpecificPoints"), "PumpPoint");
        if (this.CurveCalcParams != null) {
          CurveCalcParams.ToXml(XmlLib.AddChildElement(xElement, "CurveCalcParams"));
        }
      }
      catch (PcfPumpException) {
        throw;
      }
      catch (Exception e) {
        throw new PcfPumpException(e);
      }
    }

    /// <summary>Read XmlElement content filling corresponding members. Throw PcfPumpException in case of error.</summary>
    public void FromXml(XmlElement xElement)
    {
      // A null element leaves the object unchanged. Missing child elements are passed on to each
      // FromXml as null.
      if (xElement == null) { return; }
      try {
        XmlLib.InitObjectFromXmlElement(this, xElement);

        XYCurves.FromXml(XmlLib.GetChildElement(xElement, "XYCurves"), "XYCurve");
        CurveFitting.FromXml(XmlLib.GetChildElement(xElement, "CurveFitting"));
        PumpParams.FromXml(XmlLib.GetChildElement(xElement, "PumpParams"), "PumpParam");
        SpecificPoints.FromXml(XmlLib.GetChildElement(xElement, "SpecificPoints"), "PumpPoint");
        // Curve calculation parameters
        XmlElement xElCurveCalcParams = XmlLib.GetChildElement(xElement, "CurveCalcParams");
        if (xElCurveCalcParams != null) {
          // The field is set directly, bypassing the CurveCalcParams setter and its DataOrigin
          // check.
          m_CurveCalcParams = new PcfPumpCurveCalcParams();
          m_CurveCalcParams.FromXml(xElCurveCalcParams);
        }
      }
      catch (PcfPumpException) {
        throw;
      }
      catch (Exception e) {
        throw new PcfPumpException(e);
      }
    }
    #endregion --- IXmlIO members --------------------------------------------------------



    #region ========== Static methods ==================================================
    public static PcfPumpCurveGroup GetPumpCurveGroup(PcfPumpCurveType curveType)
    {
      System.Type theType = typeof(PcfPumpCurveType);
      System.Reflection.FieldInfo theFi = theType.GetField(curveType.ToString());
      Object[] theCustomAttributes = theFi.GetCustomAttributes(typeof(PcfPumpCurveTypeAttribute), false);
      if (theCustomAttributes.Length > 0) {
        return ((PcfPumpCurveTypeAttribute)theCustomAttributes[0]).PumpCurveGroup;
      }
      else {
        // Every curve type used with this method must carry a PcfPumpCurveTypeAttribute, otherwise
        // the method throws.
        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Mapping of PcfPumpCurveType = {0} to PcfPumpCurveGroup is not " +
                                   "possible because the Enum value for {0} has no attached PcfPumpCurveTypeAttribute.", curveType));
      }
    }

    public static PcfPumpCurveDataScope GetPumpCurveDataScope(PcfPumpCurveType curveType)
    {
      Type theType = typeof(PcfPumpCurveType);
      System.Reflection.FieldInfo theFi = theType.GetField(curveType.ToString());
      Object[] theCustomAttributes = theFi.GetCustomAttributes(typeof(PcfPumpCurveTypeAttribute), false);
      if (theCustomAttributes.Length > 0) {
        return ((PcfPumpCurveTypeAttribute)theCustomAttributes[0]).PumpCurveDataScope;
      }
      else {
        throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Mapping of PcfPumpCurveType = {0} to PcfPumpCurveDataScope is not " +
                                   "possible because the Enum value for {0} has no attached PcfPumpCurveTypeAttribute.", curveType));
      }
    }

    public static PcfObjectCategory GetObjectCategory(PcfPumpCurveType curveType)
    {
      Type theType = typeof(PcfPumpCurveType);
      System.Reflection.FieldInfo theFi = theType.GetField(curveType.ToString());
      Object[] theCustomAttributes = theFi.GetCustomAttributes(typeof(PcfObjectCategoryAttribute), false);
      if (theCustomAttributes.Length > 0) {
        return ((PcfObjectCategoryAttribute)theCustomAttributes[0]).ObjectCategory;
      }
      else {
        // PcfPumpCurveType.None fall back
        return PcfObjectCategory.None;
      }
    }

    /// <summary>Return the display text of the given PcfPumpCurveType value.</summary>
    public static string GetDisplayText(PcfPumpCurveType curveType)
    {
      return EnumLib.GetDisplayText<PcfPumpCurveType>(curveType);
    }

    /// <summary>Return an order number related to the curveType-value.</summary>
    public static Double GetOrderNo(PcfPumpCurveType curveType)
    {
      switch (curveType) {
        case PcfPumpCurveType.None: return 999999.0;
        case PcfPumpCurveType.Head: return 10.0;
        case PcfPumpCurveType.Head_TakeOff: return 20.0;
        case PcfPumpCurveType.Head_D2Min: return 30.0;
        case PcfPumpCurveType.Head_D2Max: return 40.0;
        case PcfPumpCurveType.Head_Tolerance: return 50.0;
        case PcfPumpCurveType.Eta: return 100.0;
        case PcfPumpCurveType.Eta_TakeOff: return 110.0;
        case PcfPumpCurveType.Eta_Tolerance: return 120.0;
        case PcfPumpCurveType.Power: return 200.0;
        case PcfPumpCurveType.Power_TakeOff: return 210.0;
        case PcfPumpCurveType.Power_1000: return 220.0;
        case PcfPumpCurveType.Power_Out: return 230.0;
        case PcfPumpCurveType.Power_Tolerance: return 240.0;
        case PcfPumpCurveType.Npsh0: return 300.0;
        case PcfPumpCurveType.Npsh1: return 301.0;
        case PcfPumpCurveType.Npsh3: return 303.0;
        case PcfPumpCurveType.NpshCustomHeadDrop: return 304.0;
        case PcfPumpCurveType.NpshFc: return 400.0;
        case PcfPumpCurveType.NpshIcS: return 410.0;
        case PcfPumpCurveType.NpshIcP: return 420.0;
        case PcfPumpCurveType.NpshLcS: return 500.0;
        case PcfPumpCurveType.NpshLcP: return 600.0;
        case PcfPumpCurveType.Npsh_Rec: return 700.0;
        case PcfPumpCurveType.Npsh_Tolerance: return 710.0;
        case PcfPumpCurveType.Nq: return 1000.0;
        case PcfPumpCurveType.IsoNpsh: return 2000.0;
        case PcfPumpCurveType.IsoEta: return 10000.0;
        case PcfPumpCurveType.BalancingFlow: return 20000.0;
      }
      // Unlisted types sort last, like None.
      return 999999;
    }

    #region ========== Instantiation helpers ============================================
    public static PcfPumpCurve CreateNewFreeCurve(Boolean makeNonDimHydraulicUnitSettings, CrdArea crdArea)
    {
      // Automatically set XUnit and YUnit  according to passed crdArea instance.
      UnitGroup xUnitGroup = UnitSystem.UnitSys.GetUnitGroup(crdArea.XAx.UnitGroupName);
      UnitGroup yUnitGroup = UnitSystem.UnitSys.GetUnitGroup(crdArea.YAx.UnitGroupName);
      // NonDim is used only when it is requested and the group's base unit class supports it.
      // Otherwise the base unit sign is used.
      UnitSign xUnitSign = (makeNonDimHydraulicUnitSettings && xUnitGroup.BaseUnitClass.IsNonDimUnitSupported ?
                            UnitSign.NonDim : xUnitGroup.BaseUnitClass.BaseUnit.UnitSign);
      UnitSign yUnitSign = (makeNonDimHydraulicUnitSettings && yUnitGroup.BaseUnitClass.IsNonDimUnitSupported ?
                            UnitSign.NonDim : yUnitGroup.BaseUnitClass.BaseUnit.UnitSign);
      PcfPumpCurve theNewPumpCurve = new PcfPumpCurve(PcfPumpCurveType.FreeCurve, PcfPumpDataOrigin.Freehand,
                                                      xUnitGroup.UnitGroupName, yUnitGroup.UnitGroupName,
                                                      xUnitGroup.BaseUnitClass.UnitClassName, yUnitGroup.BaseUnitClass.UnitClassName,
                                                      xUnitSign, yUnitSign);
      theNewPumpCurve.DataSort = DataSort.XValueAsc;
      theNewPumpCurve.SetCrdArea(crdArea);
      theNewPumpCurve.XYCurve.DisplayProp = PcfSystem.GetDefaultDisplayProp_PumpCurve(PcfPumpCurveType.FreeCurve);
      return theNewPumpCurve;
    }
    #endregion ========== Instantiation helpers =========================================


    /// <summary>Evaluate relative position returned by XYCurve.GetRelativePosition-method and return corresponding
    /// PcfAnchorPosition-value.</summary>
    public static PcfAnchorPosition GetPumpCurveAnchorPos(Single relativePosition)
    {
      PcfAnchorPosition pos = PcfAnchorPosition.CurveStart;
      // Thresholds are strict at 0.25 and inclusive at 0.75. Example: 0.25 gives CurveStart and
      // 0.75 gives CurveEnd.
      if (relativePosition > 0.25f && relativePosition < 0.75f) { // between 1/4 and 3/4 relative
        pos = PcfAnchorPosition.CurveCenter;
      }
      else if (relativePosition >= 0.75f) {
        pos = PcfAnchorPosition.CurveEnd;
      }
      return pos;
    }
    #endregion ========== Static methods ==============================================
  }
}
