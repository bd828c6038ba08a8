using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  /// <summary>
  /// Balance piston design data for friction loss and leakage calculation; persisted members are
  /// written and read by reflection over the Persist attribute.
  /// </summary>
  internal class PcfBalancePiston : PcfBase, IXmlIO
  {
    #region Members

    private PcfLeakageCalculation m_LeakageCalculation;
    private double m_GasLeakagePercent;
    private bool m_ApplyRelativeLeakage = true;
    private double m_PistonDiameter;
    private double m_PistonHubDiameter;
    private double m_PistonLength;
    private double m_RadialClearance;
    private PcfLabyrinthShape m_LabyrinthShape;
    private PcfLabyrinthSurface m_LabyrinthSurface;
    private double m_SurfaceRoughness;
    private PcfSurfaceRoughnessClass m_SurfaceRoughnessClass;
    private int m_NumberOfCombs;
    /// <summary>
    /// Not marked Persist, so it is lost on save and load; callers set it before each calculation.
    /// </summary>
    private int m_StageSequenceNo; //<<< not persisted, only used for calculation!

    private bool m_FrictCoeffConstAGiven;
    private double m_FrictCoeffConstA;
    /// <summary>
    /// Defaults to the A1..A3 coefficient set being given, with constant A off.
    /// </summary>
    private bool m_FrictCoeffConstA1_3Given = true;
    private double m_FrictCoeffConstA1 = 6.5;
    private double m_FrictCoeffConstA2 = 0.31;
    private double m_FrictCoeffConstA3 = 0.19;

    private bool m_ApplyImpellerShroudLeakage;
    private string m_ImpellerShroudSettings = "";
    private PcfImpellerShroud m_ImpellerShroud;

    /// <summary>
    /// Defaults to 1.0 and is not persisted; SumZetaK returns it directly for a continuous
    /// labyrinth.
    /// </summary>
    private double m_ZetaEA = 1.0;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public PcfBalancePiston()
    {
    }

    #endregion

    #region Properties

    [Persist]
    public PcfLeakageCalculation LeakageCalculation
    {
      get { return m_LeakageCalculation; }
      set 
      { 
        m_LeakageCalculation = value; 
        // The cached shroud object depends on LeakageCalculation, so it is dropped and rebuilt on
        // next access.
        m_ImpellerShroud = null;
      }
    }

    [Persist]
    public double GasLeakagePercent
    {
      get { return m_GasLeakagePercent; }
      set { m_GasLeakagePercent = value; }
    }

    [Persist]
    public bool ApplyRelativeLeakage
    {
      get { return m_ApplyRelativeLeakage; }
      set { m_ApplyRelativeLeakage = value; }
    }

    [Persist]
    public double PistonDiameter
    {
      get { return m_PistonDiameter; }
      set { m_PistonDiameter = value; }
    }

    [Persist]
    public double PistonHubDiameter
    {
      get { return m_PistonHubDiameter; }
      set { m_PistonHubDiameter = value; }
    }

    [Persist]
    public double PistonLength
    {
      get { return m_PistonLength; }
      set { m_PistonLength = value; }
    }

    [Persist]
    public double RadialClearance
    {
      get { return m_RadialClearance; }
      set { m_RadialClearance = value; }
    }

    [Persist]
    public PcfLabyrinthShape LabyrinthShape
    {
      get { return m_LabyrinthShape; }
      set { m_LabyrinthShape = value; }
    }

    [Persist]
    public PcfLabyrinthSurface LabyrinthSurface
    {
      get { return m_LabyrinthSurface; }
      set { m_LabyrinthSurface = value; }
    }

    [Persist]
    public double SurfaceRoughness
    {
      get { return m_SurfaceRoughness; }
      set 
      { 
        m_SurfaceRoughness = value; 
        // Keeps the roughness class in step with the value; a value matching no class within 0.1
        // percent becomes Custom, zero or negative becomes None.
        m_SurfaceRoughnessClass = GetSurfaceRoughnessClass(m_SurfaceRoughness);
      }
    }

    [Persist]
    public PcfSurfaceRoughnessClass SurfaceRoughnessClass
    {
      get { return m_SurfaceRoughnessClass; }
      set
      {
        m_SurfaceRoughnessClass = value;
        //<<< Änderung von SurfaceRoughnessClass setzt auch den entsprechenden SurfaceRoughness-Wert.
        if (m_SurfaceRoughnessClass == PcfSurfaceRoughnessClass.None)
        {
          // Class None forces roughness to zero, which GetSurfaceRoughnessClass maps back to None.
          m_SurfaceRoughness = 0.0;
          return;
        }
        double sr = EnumLib.GetDoubleValue<PcfSurfaceRoughnessClass>(m_SurfaceRoughnessClass);
        if (!double.IsNaN(sr))  //<<< Bei "Custom" ist sr = NaN, dann SurfaceRoughness NICHT ändern!
        {
          m_SurfaceRoughness = sr;
        }
      }
    }

    [Persist]
    public int NumberOfCombs
    {
      get { return m_NumberOfCombs; }
      set { m_NumberOfCombs = value; }
    }

    /// <summary>
    /// für Berechnungsgang: zugeordnete Stage 
    /// </summary>
    public int StageSequenceNo
    {
      get { return m_StageSequenceNo; }
      set { m_StageSequenceNo = value; }
    }

    #endregion

    #region Properties for Friction Losses

    [Persist]
    public bool FrictCoeffConstAGiven
    {
      get { return m_FrictCoeffConstAGiven; }
      set { m_FrictCoeffConstAGiven = value; }
    }

    [Persist]
    public double FrictCoeffConstA
    {
      get { return m_FrictCoeffConstA; }
      set { m_FrictCoeffConstA = value; }
    }

    [Persist]
    public bool FrictCoeffConstA1_3Given
    {
      get { return m_FrictCoeffConstA1_3Given; }
      set { m_FrictCoeffConstA1_3Given = value; }
    }

    [Persist]
    public double FrictCoeffConstA1
    {
      get { return m_FrictCoeffConstA1; }
      set { m_FrictCoeffConstA1 = value; }
    }

    [Persist]
    public double FrictCoeffConstA2
    {
      get { return m_FrictCoeffConstA2; }
      set { m_FrictCoeffConstA2 = value; }
    }

    [Persist]
    public double FrictCoeffConstA3
    {
      get { return m_FrictCoeffConstA3; }
      set { m_FrictCoeffConstA3 = value; }
    }

    #endregion

    #region Properties for Impeller Shroud Leakage

    [Persist]
    public bool ApplyImpellerShroudLeakage
    {
      get { return m_ApplyImpellerShroudLeakage; }
      set { m_ApplyImpellerShroudLeakage = value; }
    }

    [Persist]
    public string ImpellerShroudSettings
    {
      get { return m_ImpellerShroudSettings; }
      set 
      { 
        m_ImpellerShroudSettings = value;
        // Settings text changed, so the parsed shroud object is discarded and reparsed lazily.
        m_ImpellerShroud = null;
      }
    }

    public bool IsImpellerShroudLeakageDefined
    {
      get 
      { 
        //<<< Impeller Shroud nur wirksam wenn LeakageCalculation = MultiPhase_Incompressible_7_010_002!
        return (ApplyImpellerShroudLeakage 
                && ImpellerShroudSettings.Length > 0
                && LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible);
      }
    }

    public PcfImpellerShroud ImpellerShroud
    {
      get 
      {
        // The shroud only applies for the incompressible multiphase leakage method with non-empty
        // settings and the flag set.
        if (IsImpellerShroudLeakageDefined)
        {
          if (m_ImpellerShroud == null)
          {
            m_ImpellerShroud = new PcfImpellerShroud(ImpellerShroudSettings);
          }
        }
        else
        {
          // Clearing here means the cache never outlives a change that makes the shroud undefined.
          m_ImpellerShroud = null; //<<< Setting gelöscht -> Objekt löschen!
        }
        return m_ImpellerShroud;
      }
    }

    /// <summary>
    /// Ausgabe: aus ImpellerShroud-Settings die Daten für den BalancePiston, der von ImpellerShroud-Leakage verwendet wird.
    /// </summary>
    public PcfBalancePiston ImpellerShroudBalancePiston
    {
      get 
      {
        if (ImpellerShroud != null)
        {
          // Shallow copy keeps leakage method, coefficients and ZetaEA of this piston; only seal
          // geometry is replaced below.
          var impShroudBP = this.CloneShallow();
          impShroudBP.StageSequenceNo = ImpellerShroud.StageSequenceNo;

          impShroudBP.PistonDiameter = ImpellerShroud.SealDiameter;
          impShroudBP.PistonHubDiameter = 0.0; // <<< der Impeller Shroud ist diese Angabe nicht bekannt => immer 0!
          impShroudBP.PistonLength = ImpellerShroud.SealLength;
          impShroudBP.RadialClearance = ImpellerShroud.RadialClearance;
          // Going through the setter also recomputes the roughness class of the copy.
          impShroudBP.SurfaceRoughness = ImpellerShroud.SurfaceRoughness;
          // Continuous shape makes SumZetaK of the copy equal ZetaEA.
          impShroudBP.LabyrinthShape = PcfLabyrinthShape.Continuous;

          return impShroudBP;
        }
        else
        {
          return null;
        }
      }
    }

    #endregion

    #region Properties for Gas Leakage Calculation

    public double ZetaEA
    {
      get { return m_ZetaEA; }
      set { m_ZetaEA = value; }
    }

    /// <summary>
    /// Gesamter druckquadratischer Widerstand vom Balance Piston (Summe der Einzelwiderstände), siehe 1.007.010;
    /// aus den Labyrinth-Daten ermittelt.
    /// </summary>
    public double SumZetaK
    {
      get
      {
        double sumZetaK_Dig = 0.0;
        if (LabyrinthShape == PcfLabyrinthShape.Continuous)
        {
          sumZetaK_Dig = ZetaEA; //<<< bei Continuous: ZetaEA/Eintritt ist direkt zu erfassen -> siehe 1.007.010.
        }
        else if (LabyrinthShape == PcfLabyrinthShape.Combs)
        {
          // Zero or one comb gives no resistance; otherwise one unit per comb, e.g. 5 combs give
          // 5.0.
          if (NumberOfCombs <= 1)
          {
            sumZetaK_Dig = 0.0;
          }
          else
          {
            sumZetaK_Dig = NumberOfCombs * 1.0;
          }
        }
        // Shapes other than Continuous and Combs give 0.0.
        return sumZetaK_Dig;
      }
    }

    #endregion

    #region Method CalcFrictionLosses(

    /// <summary>
    /// Reibungsverluste eines Balance Pistons in Tragrichtung/Verdrängungsrichtung (bzgl. EK = erste Stufe) berechnen;
    /// nach Vereinfachung der Summengleichung aus dem Berechnungsgang (1.007.011).
    /// </summary>
    /// <param name="pistonSpeed">[1/min] zugeordnete Drehzahl (der EK/1.Stage)</param>
    /// <param name="kinViscosityAverage">[m2/s]</param>
    /// <param name="densityAverage">[kg/m3]</param>
    /// <param name="pRRD">[kW]: Verluste in Tragrichtung (Richtung += RRD = der EK/erste Stufe)</param>
    /// <param name="pREK">[kW]: Verluste in Verdrängungsrichtung (Richtung - REK der EK/erste Stufe)</param>
    public bool CalcFrictionLosses_1_007_011(double pistonSpeed, double kinViscosityAverage, double densityAverage, out double pRRD, out double pREK, ErrorInfo errInfo)
    {
      // Ein- und Austrittsverluste (<=> Eintrittsbedingungen) entfallen bei Balance Piston 
      //  (In der Summengleichung daher in der Formel enthalten );
      // Summengleichung nach der Vereinfachung:

      // Designdaten des balance pistons einlesen:
      double DBo = PistonDiameter; // diameter balance piston
      double DBa = PistonHubDiameter; // diameter shaft
      double LWi = PistonLength;
      double w_o_i = RadialClearance;

      // Missing diameter, length or clearance means no balance piston; both losses are zero and
      // the call still succeeds.
      if (DBo <= 0 || LWi <= 0 || w_o_i <= 0)
      {
        pRRD = 0.0;
        pREK = 0.0;
        return true; //<<< no Balance Piston
      }
      
      // Designdaten des balance pistons einlesen:
      //------------------------------------------
      double sr = SurfaceRoughness;

      // Example: 3000 1/min gives 3000 * 2 * pi / 60 = 314.16 rad/s.
      double n = pistonSpeed * 2.0 * Math.PI / 60.0; // Drehzahl Radian
      // Zero viscosity makes Nj infinite; zero speed makes it zero, and the checks below catch
      // both infinities and NaN.
      double Nj = n * DBo * DBo / (4.0 * kinViscosityAverage); // Drehzahl Jänecke
      double b = 0.02 * DBo;
      double Rj = Math.Pow(Math.Log10(12.5 / Nj) /
                    (Math.Log10((0.4 * sr / DBo + 12.5 / Nj))), 2.15); //<<< PRandtl korr=RAC

      // Friction coefficient for the side faces, using gap width b = 2 percent of the piston
      // diameter.
      double UIRRD = Math.PI * DBo / (4 * Nj * b) + 0.02 * (DBo + 2 * b) * Rj / (Math.Pow(Nj, 0.2) * (DBo + b));

      // Face losses need a hub smaller than the piston; otherwise the annular face area would
      // vanish or be negative.
      if (DBa > 0 && DBa < DBo)
      {
        // Reibungsverluste bei Gegenströmung (nur aktiv wenn 0 < DBa < DBo)

        // Vereinfachung:
        // ------------
        // Formel zusammengezogen (Rundungsfehler)

        pRRD = (UIRRD * densityAverage * Math.Pow(n, 3) * Math.Pow(DBo * 0.5, 5) * (1.0 - Math.Pow(DBa / DBo, 5)))
                     / 1000.0;
      }
      else
      {
        pRRD = 0.0;
      }

      Double UIREK = Math.PI * DBo / (Nj * w_o_i) + 0.075 * (DBo + 2 * w_o_i) * Rj / (Math.Pow(Nj, 0.2) * (DBo + w_o_i));
      // Cylindrical gap loss uses D^4 times length instead of the face term (D/2)^5 (1 -
      // (DBa/DBo)^5); result in kW.
      pREK = (UIREK * densityAverage * Math.Pow(n, 3) * Math.Pow(DBo, 4) * LWi / 16.0) / 1000.0; // unterschiedlich zu RRD


      // On infinite or NaN results the out values keep those values and false is returned; errInfo may
      // be null.
      if (Double.IsInfinity(pRRD) || Double.IsInfinity(pREK) || Double.IsNaN(pRRD) || Double.IsNaN(pREK))
      {
        if (errInfo != null)
        {
          errInfo.AddError("Calculation of balance piston friction losses acc.to 1.007.011:<NL>Cannot calculate friction losses.<NL>Please check input data of balance piston.");
        }
        return false;
      }

      return true;
    }

    #endregion Method CalcFrictionLosses(

    #region CloneShallow

    public PcfBalancePiston CloneShallow()
    {
      // MemberwiseClone shares the cached m_ImpellerShroud reference with the copy.
      return (PcfBalancePiston)this.MemberwiseClone();
    }

    #endregion

    #region IXmlIO Members

    public void ToXml(XmlElement xElement)
    {
      try
      {
        // Persisted properties are written through their setters on load, so SurfaceRoughness and
        // SurfaceRoughnessClass can overwrite each other depending on read order.
        XmlLib.WriteObjectToXmlElement(this, xElement);
      }
      catch (PcfSystemException)
      {
        throw;
      }
      catch (Exception ex)
      {
        throw new PcfSystemException(ex);
      }
    }

    public void FromXml(XmlElement xElement)
    {
      if (xElement == null)
      {
        return; //<<< Defaultwerte der Klasse verwenden!
      }

      try
      {
        XmlLib.InitObjectFromXmlElement(this, xElement);

        // Anpassung für Daten mit älterer Version:
        if (SurfaceRoughnessClass == PcfSurfaceRoughnessClass.None)
        {
          // The field is set directly so the None setter path does not zero the roughness.
          m_SurfaceRoughnessClass = GetSurfaceRoughnessClass(SurfaceRoughness);
        }

        // Anpassung Flag ApplyRelativeLeakage für alte Daten:
        if (ApplyRelativeLeakage)
        {
          ApplyRelativeLeakage = IsRelativeLeakageAllowed(LeakageCalculation);
        }
      }
      catch (PcfSystemException)
      {
        throw;
      }
      catch (Exception ex)
      {
        throw new PcfSystemException(ex);
      }
    }

    #endregion

    #region Common

    public static bool IsRelativeLeakageAllowed(PcfLeakageCalculation leakageCalculation)
    {
      switch (leakageCalculation)
      {
        case PcfLeakageCalculation.MultiPhase_Leakage_7_010_002:
        case PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible:
        case PcfLeakageCalculation.PureGas_Leakage_7_010_003:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Zum gegebeben Wert für Surface Roughness wird die passende Auswahlliste ermittelt.
    /// </summary>
    public static PcfSurfaceRoughnessClass GetSurfaceRoughnessClass(double surfaceRoughness)
    {
      // The relative comparison divides by the value, so only positive roughness is matched
      // against classes.
      if (surfaceRoughness > 0.0)
      {
        var rougnessClassList = EnumLib.EnumToList<PcfSurfaceRoughnessClass>();
        foreach (var rougnessClass in rougnessClassList)
        {
          double roughness = EnumLib.GetDoubleValue<PcfSurfaceRoughnessClass>(rougnessClass);
          // Classes without a numeric value (NaN) are skipped, so Custom is only returned as the
          // fallback.
          if (!double.IsNaN(roughness) && Math.Abs((surfaceRoughness - roughness) / surfaceRoughness) < 1e-3)
          {
            return rougnessClass;
          }
        }
        return PcfSurfaceRoughnessClass.Custom;
      }
      else
      {
        return PcfSurfaceRoughnessClass.None;
      }
    }

    #endregion

  } // Class PcfBalancePiston

} // Namespace ZennoRen.PCF.Common
