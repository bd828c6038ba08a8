namespace ZennoRen.PCF.Common
{
  using System;
  using System.Collections.ObjectModel;
  using System.Text;
  using System.Xml;
  using ZennoRen.NLib.Common;

  //------------------------------------------------
  // PcfCalcConfigDesignPoint
  //------------------------------------------------

  /// <summary>
  /// Calculation configuration of operation point.
  /// This class contains all information, which uniquely defines the calculated
  /// pump operation point.
  /// An instance of this class contains all prerequisites to calculate all pump performance curves.
  /// </summary>
  internal class PcfCalcConfigDesignPoint : PcfBase, IXmlIO
  {
    /// <summary>
    /// Only values accepted by PcfCalcConfig.VerifyCalculationCase for CalculationMode can be
    /// stored here; the setter is the only write path.
    /// </summary>
    private PcfCalculationCase m_SelectedCalculationCase;
    private string m_DisplayTitle = "";
    private double m_FlowPumpOutlet;
    private double m_HeadPumpOutlet;
    private double m_NpshAvInlet;
    private double m_PumpSpeed;
    private double m_PumpSpeedCalc;
    private bool m_StageNumberAutoCalc;
    /// <summary>
    /// Starts at 1 so a freshly constructed point formats as "1 Stage" and never divides head by
    /// zero stages.
    /// </summary>
    private int m_StageNumber = 1;
    private bool m_AllowExtendedD2;

    // Second Op Point
    private bool m_IsSecondaryOpPoint;
    private double m_SecondaryOpPointFlowPumpOutlet;

    // Take-Off Point
    private bool m_IsTakeOff;
    private PcfIntermediateTakeOffCollection m_IntermediateTakeOffs = new PcfIntermediateTakeOffCollection();

    // CalcConfigCurveSets
    private PcfCalcConfigCurveSetCollection m_CalcConfigCurveSets = new PcfCalcConfigCurveSetCollection();

    // From Performance Database
    private PcfObjectIdentity m_ObjectIdentity;
    /// <summary>
    /// Empty until SetObjectIdentity is called; it is set together with m_ObjectIdentity.
    /// </summary>
    private string m_ObjectIdentityObjectName = "";

    // Original values
    private bool m_IsOrigSaved = false;
    /// <summary>
    /// These two hold meaningful values only while m_IsOrigSaved is true; until then the Orig
    /// getters and RestoreOrigFlowAndHead throw.
    /// </summary>
    private double m_origFlowPumpOutlet;
    private double m_origHeadPumpOutlet;

    //-------------------------------------------
    // Constructor
    //-------------------------------------------
    /// <summary>
    /// Constructors an unitialized PcfCalcConfigDesignPoint.
    /// </summary>
    public PcfCalcConfigDesignPoint()
    {
    }

    //-------------------------------------------
    // Public Properties
    //-------------------------------------------
    /// <summary>
    /// Initializes the default calculation case for Design Point Calculation
    /// </summary>
    public PcfCalculationMode CalculationMode
    {
      // Fixed mode; SelectedCalculationCase is validated against it, so this class only accepts
      // design point cases.
      get { return PcfCalculationMode.DesignPoint; }
    }

    /// <summary>
    /// Current SelectedCalculationCase.
    /// </summary>
    [Persist( IsXmlAttribute = true )]
    public PcfCalculationCase SelectedCalculationCase
    {
      get { return this.m_SelectedCalculationCase; }
      set
      {
        // Validate before assigning so an unsupported case never reaches
        // CreateCalcConfigCurveSets, whose switch would throw.
        PcfCalcConfig.VerifyCalculationCase( value, CalculationMode );
        this.m_SelectedCalculationCase = value;
      }
    }

    [Persist]
    [PcfDataItem( PcfDataItemGroup.CC_DesignPoint, "", "Design Point Display Title" )]
    public string DisplayTitle
    {
      get { return this.m_DisplayTitle; }
      set
      {
        this.m_DisplayTitle = value;
      }
    }

    //--------------------------------------
    // Operating Point 
    //--------------------------------------
    /// <summary>
    /// Flow at pump outlet (in m^3/s). Transport power of a pump.
    /// </summary>
    [Persist]
    [PcfDataItem( PcfDataItemGroup.CC_DesignPoint, "", "Design Point Flow (volume flow, mass flow)", OldVarNameVB = "CD.Design.Flow", UnitGroupNameKey="PumpFlow" )]
    public double FlowPumpOutlet
    {
      get { return this.m_FlowPumpOutlet; }
      set 
      {
        this.m_FlowPumpOutlet = value; 
      }
    }
    /// <summary>
    /// Pump head up to pump outlet  (in m). Energy of 1N pumped liquid.
    /// </summary>
    [Persist]
    [PcfDataItem( PcfDataItemGroup.CC_DesignPoint, "", "Design Point Pump Head", OldVarNameVB = "CD.Design.Head", UnitGroupNameKey="PumpHead" )]
    public double HeadPumpOutlet
    {
      get { return this.m_HeadPumpOutlet; }
      set 
      {
        this.m_HeadPumpOutlet = value;
      }
    }
    /// <summary>
    /// NPSH Avail  (in m). Available suction head referred to the pump inlet.
    /// </summary>
    [PcfDataItem( PcfDataItemGroup.CC_DesignPoint, "", "Design Point NPSH Avail.", OldVarNameVB = "CD.Design.NpshAv", UnitGroupNameKey="PumpNpsh" )]
    [Persist]
    public double NpshAvInlet
    {
      get { return this.m_NpshAvInlet; }
      set 
      {
        this.m_NpshAvInlet = value; 
      }
    }
    /// <summary>
    /// Desired pump speed in rpm, which is used
    /// for the Design Point operating case Fix Speed/Calc. Impeller Diameter.
    /// </summary>
    [PcfDataItem( PcfDataItemGroup.CC_DesignPoint, "", "Design Point Pump Speed", OldVarNameVB = "CD.Design.Speed", UnitGroupNameKey="PumpSpeed" )]
    [Persist]
    public double PumpSpeed
    {
      get { return this.m_PumpSpeed; }
      set 
      { 
        // PumpSpeed and PumpSpeedCalc are kept equal: setting either one overwrites the other, so
        // the last write wins for both.
        this.m_PumpSpeed = value;
        this.m_PumpSpeedCalc = value;
      }
    }

    /// <summary>
    /// Calculated pump speed in rpm.
    /// </summary>
    public double PumpSpeedCalc
    {
      get { return this.m_PumpSpeedCalc; }
      set
      {
        // Mirrors the PumpSpeed setter; a calculated speed also replaces the entered speed and is
        // persisted through PumpSpeed.
        this.m_PumpSpeedCalc = value;
        this.m_PumpSpeed = value;
      }
    }

    [Persist]
    public bool StageNumberAutoCalc
    {
      get { return this.m_StageNumberAutoCalc; }
      set { this.m_StageNumberAutoCalc = value; }
    }
    /// <summary>
    /// Displayed stage number.
    /// This property uses not the StageHeadLimit to calculate the stage number of the pump.
    /// If the head value of the pump exceeds the stage head limit by more than 0.5 percent,
    /// the stage number will get incremented and the calculated head divided by the new stage
    /// number. The result will be rounded to the next integer (default precision is 0.5 percent,
    /// may be set to another value by the caller).
    /// Head limits: Default, Extended, NoLimit.
    /// </summary>
    [PcfDataItem( PcfDataItemGroup.CC_DesignPoint, "", "Design Point Stage Number", OldVarNameVB = "CD.Design.Zst" )]
    [Persist]
    public int StageNumber
    {
      get { return this.m_StageNumber; }
      set
      {
        this.m_StageNumber = value;
      }
    }
    [Persist]
    public bool AllowExtendedD2
    {
      get { return this.m_AllowExtendedD2; }
      set
      {
        this.m_AllowExtendedD2 = value;
      }
    }

    //--------------------------------------
    // Operating Point 
    //--------------------------------------
    [Persist]
    public bool IsSecondaryOpPoint
    {
      get { return this.m_IsSecondaryOpPoint; }
      set { this.m_IsSecondaryOpPoint = value; }
    }
    /// <summary>
    /// Flow at pump outlet (in m^3/s). Transport power of a pump.
    /// </summary>
    [PcfDataItem( PcfDataItemGroup.CC_DesignPoint, "SecOpFlow", "Secondary operating Point Flow (volume flow, mass flow)", UnitGroupNameKey="PumpFlow" )]
    [Persist]
    public double SecondaryOpPointFlowPumpOutlet
    {
      get { return this.m_SecondaryOpPointFlowPumpOutlet; }
      set { this.m_SecondaryOpPointFlowPumpOutlet = value; }
    }

    //--------------------------------------
    // Take-Off Point 
    //--------------------------------------
    [Persist]
    public bool IsTakeOff
    {
      get { return this.m_IsTakeOff; }
      set { this.m_IsTakeOff = value; }
    }

    /// <summary>
    /// Calculation related settings of intermediate take off.
    /// </summary>
    public PcfIntermediateTakeOff IntermediateTakeOff
    {
      get 
      {
        // Lazily creates the single take-off, so this getter never returns null and only ever uses
        // element 0, even when more take-offs are loaded from XML.
        if (m_IntermediateTakeOffs.Count == 0)
        {
          m_IntermediateTakeOffs.Add(new PcfIntermediateTakeOff());
        }
        return m_IntermediateTakeOffs[0];
      }
    }

    /// <summary>
    /// Collection of intermediate take offs in currently selected PcfPump.
    /// </summary>
    public PcfIntermediateTakeOffCollection IntermediateTakeOffs
    {
      get
      {
        return this.m_IntermediateTakeOffs;
      }
    }

    //--------------------------------------
    // PcfCalcConfigCurveSet Collection (in parent, because it depends on SelectedCalculationCase) 
    //--------------------------------------
    public PcfCalcConfigCurveSetCollection CalcConfigCurveSets
    {
      get { return this.m_CalcConfigCurveSets; }
    }

    //--------------------------------------
    // Take off properties
    //--------------------------------------
    /// <summary>
    /// Intermediate take off flow at BEF.
    /// </summary>
    [PcfDataItem( PcfDataItemGroup.CC_DesignPoint, "", "Take Off flow at Design Point", OldVarNameVB = "CD.Design.Takeoffflow", UnitGroupNameKey="PumpFlow" )]
    public double TakeOffFlow
    {
      get 
      {
        // With IsTakeOff off this reads 0.0, but the setter still writes the stored take-off, so a
        // value set while disabled reappears once IsTakeOff is turned on.
        if (!this.IsTakeOff)
        {
          return 0.0;
        }
        return this.IntermediateTakeOff.Flow;
      }
      set
      { 
        this.IntermediateTakeOff.Flow = value; 
      }
    }
    /// <summary>
    /// Intermediate take off minimal head requirement at BEF.
    /// </summary>
    [PcfDataItem( PcfDataItemGroup.CC_DesignPoint, "", "Take Off minimum pump head for Take Off flow at Design Point", OldVarNameVB = "CD.Design.Takeoffhead", UnitGroupNameKey="PumpHead" )]
    public double TakeOffHeadMin
    {
      get 
      {
        if (!this.IsTakeOff)
        {
          return 0.0;
        }
        return this.IntermediateTakeOff.HeadMin; 
      }
      set
      { 
        this.IntermediateTakeOff.HeadMin = value;
      }
    }

    /// <summary>
    /// Intermediate take off stage number.
    /// </summary>
    [PcfDataItem( PcfDataItemGroup.CC_DesignPoint, "", "Take Off stage number at Design Point", OldVarNameVB = "CD.Design.TakeoffZst" )]
    public int TakeOffStageNumber
    {
      // Unlike TakeOffFlow and TakeOffHeadMin, this is not gated by IsTakeOff and returns the
      // stored stage number either way.
      get { return this.IntermediateTakeOff.StageNumber; }
      set { this.IntermediateTakeOff.StageNumber = value; }
    }

    /// <summary>
    /// Extra head for Take-Off Flow (for conversion between Est. Take Off Head and Take Off Head Drop).
    /// </summary>
    public double TakeOffHeadDrop
    {
      get { return this.IntermediateTakeOff.HeadDrop; }
      set { this.IntermediateTakeOff.HeadDrop = value; }
    }

    //-----------------------------
    // Unit Support
    //-----------------------------

    /// <summary>
    /// Returns the current operating point in flow and head with units 
    /// (e.g. '1200 m^3/h; 300 m; 4 stage(s)')
    /// </summary>
    /// <param name="unitConfig"></param>
    /// <returns></returns>
    public string MkUnitText_FlowHeadStage(UnitConfig unitConfig)
    {
      string retVal = string.Format("{0}; {1}; {2}",
                      unitConfig.UnitSettingPumpFlow.ToStringUnitSignText(this.FlowPumpOutlet),
                      unitConfig.UnitSettingPumpHead.ToStringUnitSignText(this.HeadPumpOutlet),
                      this.StageNumber == 1 ? "1 Stage" : string.Format("{0} Stages", this.StageNumber));
      return retVal;
    }

    /// <summary>
    /// Returns the current operating point in flow and head with units 
    /// (e.g. '1200 m^3/h; 300 m; 1750 rpm; 4 stage(s)')./
    /// Speed displayed is the calculation output value (pump speed editable in Backup File only)
    /// </summary>
    /// <param name="unitConfig"></param>
    /// <returns></returns>
    public string MkUnitText_FlowHeadSpeedStage(UnitConfig unitConfig)
    {
      string retVal = string.Format("{0}; {1}; {2}; {3}",
                                    unitConfig.UnitSettingPumpFlow.ToStringUnitSignText(this.FlowPumpOutlet),
                                    unitConfig.UnitSettingPumpHead.ToStringUnitSignText(this.HeadPumpOutlet),
                                    unitConfig.UnitSettingPumpSpeed.ToStringUnitSignText(this.PumpSpeedCalc),
                                    this.StageNumber == 1 ? "1 Stage" : string.Format("{0} Stages", this.StageNumber));
      return retVal;
    }

    //-----------------------------
    // ToString
    //-----------------------------
    public override string ToString()
    {
      return string.Format("Flow={0}m3/s, Head={1}m, Speed={2}rpm, StageNumber={3}",
                           FlowPumpOutlet.ToString("#0.00000"),
                           HeadPumpOutlet.ToString("#0.00"),
                           PumpSpeed.ToString("#0"),
                           this.StageNumber);
    }

    #region IPcfObjectIdentity Members

    /// <summary>
    /// Gets the name of the object class.
    /// </summary>
    /// <value></value>
    public override string ObjectName
    {
      get { return "Design Point Calculation Settings"; }
    }

    public override  PcfObjectIdentity GetObjectIdentity()
    {
      // Without an identity, a fresh None-category identity is returned on each call instead of
      // null, so callers need no null check.
      if (m_ObjectIdentity == null)
      {
        return new PcfObjectIdentity( PcfObjectCategory.None );
      }
      return m_ObjectIdentity;
    }
    internal void SetObjectIdentity( PcfObjectIdentity objectIdentity, string objectName )
    {
      m_ObjectIdentity = objectIdentity;
      m_ObjectIdentityObjectName = objectName;
    }
    internal string ObjectIdentityObjectName
    {
      get { return m_ObjectIdentityObjectName; }
    }

    #endregion

    #region Original data

    /// <summary>
    /// Gets the original operation point flow, which will be restored by method RestoreOrigFlowHead().
    /// </summary>
    public double OrigFlowPumpOutlet
    {
      get
      {
        // Reading before SaveOrigFlowAndHead throws rather than returning 0, so a missed save
        // cannot silently restore a zero design point.
        if (m_IsOrigSaved)
        {
          return this.m_origFlowPumpOutlet;
        }
        throw new PcfSystemException( ReflectionLib.GetMethodFullName( 1,
          "Internal buffers not initialized by method SaveOrigFlowHead().") );
      }
    }
    /// <summary>
    /// Gets the original operation point head, which will be restored by method RestoreOrigFlowHead().
    /// </summary>
    public double OrigHeadPumpOutlet
    {
      get
      {
        if (m_IsOrigSaved)
        {
          return this.m_origHeadPumpOutlet;
        }
        throw new PcfSystemException( ReflectionLib.GetMethodFullName( 1,
          "Internal buffers not initialized by method SaveOrigFlowHead().") );
      }
    }

    /// <summary>
    /// Saves all values, which change during the calculation process, but should be restored before a
    /// new pump calculation continues with this PcfCalcConfigDesignPoint.
    /// After updating a property of PcfCalcConfigDesignPoint, which does not need to be restored,
    /// PcfSecondaryPumpCurveSets need to be refreshed (e.g.flow and head of SecondaryOpPoint).
    /// </summary>
    public void SaveOrigFlowAndHead()
    {
      // Only flow and head are saved; speed, stage number and take-off values are not restored by
      // RestoreOrigFlowAndHead.
      m_origFlowPumpOutlet = this.m_FlowPumpOutlet;
      m_origHeadPumpOutlet = this.m_HeadPumpOutlet;
      m_IsOrigSaved = true;
    }

    /// <summary>
    /// Restore operation point flow and head to exactly the same value as when method SaveOrigFlowHead() was called last time.
    /// </summary>
    public void RestoreOrigFlowAndHead()
    {
      if (m_IsOrigSaved)
      {
        // Writes the fields directly; the property setters do nothing more, so this matches
        // assigning through them.
        this.m_FlowPumpOutlet = m_origFlowPumpOutlet;
        this.m_HeadPumpOutlet = m_origHeadPumpOutlet;
      }
      else
      {
        throw new PcfSystemException( ReflectionLib.GetMethodFullName( 1,
          "Internal buffers not initialized by method SaveOrigFlowHead().") );
      }
    }

    #endregion // Original data

    #region Methods

    /// <summary>
    /// Initializes the collection of this calcConfig with default 
    /// calcConfigCurveSets for Design Point Calcuations.
    /// The calcConfig.SelectedCalculatationCase must be set before 
    /// calling this method.
    /// </summary>
    /// <param name="previousCalculationCase"></param>
    public void CreateCalcConfigCurveSets( PcfCalculationCase previousCalculationCase )
    {
      // Rebuild only when the case changed or the set is empty; otherwise existing curve sets and
      // their settings stay untouched and only the take-off sets are adjusted.
      if (this.SelectedCalculationCase != previousCalculationCase || CalcConfigCurveSets.Count == 0)
      {
        // Save member variables, which should not be overwritten by creation of new curveSets.
        PcfCalcConfigCurveSet oldCcs = CalcConfigCurveSets.Find( PcfCalcConfigCurveSetType.DesignPoint );

        // Create new curveSets
        CalcConfigCurveSets.Clear();
        PcfCalcConfigCurveSet designPoint = null;
        switch (this.SelectedCalculationCase)
        {
          // These cases need only the DesignPoint curve set.
          case PcfCalculationCase.Design_FixSpeed_CalcDFull:
          case PcfCalculationCase.Design_Bep_CalcDFullSpeed:
            designPoint = new PcfCalcConfigCurveSet( PcfCalcConfigCurveSetType.DesignPoint );
            CalcConfigCurveSets.Add( designPoint );
            break;
          // Trim or speed cases need a D2Full curve set added ahead of DesignPoint, so it comes
          // first in the collection.
          case PcfCalculationCase.Design_FixDFullSpeed_CalcDTrim:
          case PcfCalculationCase.Design_FixDFullDTrim_CalcSpeed:
            // Extra need for TrimSettings
            PcfCalcConfigCurveSet d2FullCurveSet = new PcfCalcConfigCurveSet( PcfCalcConfigCurveSetType.DesignPoint_D2Full );
            CalcConfigCurveSets.Add( d2FullCurveSet );
            designPoint = new PcfCalcConfigCurveSet( PcfCalcConfigCurveSetType.DesignPoint );
            CalcConfigCurveSets.Add( designPoint );
            break;
          default:
            // Throws after Clear, so on an unsupported case the collection is left empty.
            throw new PcfSystemException( ReflectionLib.GetMethodFullName( 1, "CalculationCase = {0} for DesignPoint calculations not supported.", this.SelectedCalculationCase ) );
        }
        if (oldCcs != null && designPoint != null)
        {
          designPoint.D2FullBU = oldCcs.D2FullBU;
          designPoint.TrimD2FullPercent = oldCcs.TrimD2FullPercent;
        }
      }
      // Runs on every call, even without a rebuild, so toggling IsTakeOff alone adds or removes
      // the two take-off curve sets; the Exists checks prevent duplicates.
      if (this.IsTakeOff)
      {
        // create new PcfCalcConfigCurveSet for take off
        if (!CalcConfigCurveSets.Exists( PcfCalcConfigCurveSetType.DesignPoint_TakeOffStage ))
        {
          PcfCalcConfigCurveSet toCurveSet = new PcfCalcConfigCurveSet( PcfCalcConfigCurveSetType.DesignPoint_TakeOffStage );
          CalcConfigCurveSets.Add( toCurveSet );
        }
        // create new PcfCalcConfigCurveSet for allStages minus noTakeoff
        if (!CalcConfigCurveSets.Exists( PcfCalcConfigCurveSetType.DesignPoint_AllStages_NoTakeOff ))
        {
          PcfCalcConfigCurveSet allCurveSet = new PcfCalcConfigCurveSet( PcfCalcConfigCurveSetType.DesignPoint_AllStages_NoTakeOff );
          CalcConfigCurveSets.Add( allCurveSet );
        }
      }
      else
      {
        // Delete is called without checking existence, so it runs even when the sets are already
        // absent.
        CalcConfigCurveSets.Delete( PcfCalcConfigCurveSetType.DesignPoint_TakeOffStage );
        CalcConfigCurveSets.Delete( PcfCalcConfigCurveSetType.DesignPoint_AllStages_NoTakeOff );
      }
    }

    /// <summary>
    /// Checks the variables of calcConfigDesignPoint.
    /// </summary>
    /// <param name="dataInfo">
    /// Returns an info message string if some problems were found.
    /// </param>
    /// <returns>
    /// Returns false if some variables were found, which do not fit to each other.
    /// This method does not check for invalid data ranges (Flow &lt; min. flow etc.).
    /// </returns>
    public bool CheckData( ref string dataInfo )
    {
      StringBuilder sb = new StringBuilder(80);
      // Operating Point
      if (this.FlowPumpOutlet <= 0.0)
      {
        sb.AppendFormat("Discharge Flow <= 0<NL>");
      }
      if (this.HeadPumpOutlet <= 0.0)
      {
        sb.AppendFormat("Pump Head <= 0<NL>");
      }

      // Design Point
      PcfCalculationCase cc = SelectedCalculationCase;
      // Speed is an input only for the fixed-speed cases; in the other cases speed is calculated,
      // so zero is allowed there.
      if (cc == PcfCalculationCase.Design_FixSpeed_CalcDFull ||
          cc == PcfCalculationCase.Design_FixDFullSpeed_CalcDTrim)
      {
        if (this.PumpSpeed <= 0.0)
        {
          sb.AppendFormat("Pump Speed <= 0<NL>");
        }
      }

      // Take Off
      if (this.IsTakeOff)
      {
        // Evaluated only with IsTakeOff on, so the gated getters return the stored values here
        // rather than 0.0.
        if (this.TakeOffFlow <= 0.0)
        {
          sb.AppendFormat("Take Off Flow <= 0<NL>");
        }
        if (this.TakeOffHeadMin <= 0.0)
        {
          sb.AppendFormat("Min. Take Off Head <= 0<NL>");
        }
      }
      dataInfo = sb.ToString();
      // True only when no message was appended, so an empty dataInfo means consistent data.
      return (dataInfo.Length == 0);
    }

    #endregion // Methods

    #region IXmlIO Members

    public void ToXml( XmlElement xElement )
    {
      try
      {
        XmlLib.WriteObjectToXmlElement( this, xElement );
        // The child element names must match those FromXml reads, or saved take-offs and curve
        // sets are not read back.
        IntermediateTakeOffs.ToXml( XmlLib.AddChildElement( xElement, "IntermediateTakeOffs" ), "IntermediateTakeOff" );
        CalcConfigCurveSets.ToXml( XmlLib.AddChildElement( xElement, "CalcConfigCurveSets" ), "CalcConfigCurveSet" );
      }
      catch (PcfSystemException)
      {
        // Rethrown unchanged so an existing PcfSystemException is not wrapped a second time.
        throw;
      }
      catch (Exception e)
      {
        throw new PcfSystemException( e );
      }
    }

    public void FromXml( XmlElement xElement )
    {
      if (xElement == null)
      {
        // A missing element leaves all current values as they are instead of resetting them.
        return;
      }
      try
      {
        // Properties are read first, then the collections; the collections are filled from their
        // child elements, not replaced.
        XmlLib.InitObjectFromXmlElement( this, xElement );
        IntermediateTakeOffs.FromXml( XmlLib.GetChildElement( xElement, "IntermediateTakeOffs" ), "IntermediateTakeOff" );
        CalcConfigCurveSets.FromXml( XmlLib.GetChildElement( xElement, "CalcConfigCurveSets" ), "CalcConfigCurveSet" );
      }
      catch (PcfSystemException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new PcfSystemException( e );
      }
    }
    #endregion IXmlIO Members

  }
}
