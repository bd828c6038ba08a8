/*
 * Marks a calculation case with the conditions under which it applies. The calculation mode is
 * required and fixed by the constructor. The curve-set relation type and the limited-design flag
 * are optional named arguments; when they are left out, they keep the enum's zero value and false.
 */
using System;

namespace ZennoRen.PCF.Common
{
  /// <summary>
  /// Spezifiert die Anwendungsbedingungen zum Calculation-Case
  /// </summary>
  internal sealed class PcfCalculationCaseAttribute : Attribute
  {
    #region Members

    private PcfCalculationMode m_CalculationMode;
    private PcfCurveSetRelationType m_CurveSetRelationType;
    private bool m_ApplyLimitedDesignCalc;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="calculationMode"></param>
    public PcfCalculationCaseAttribute(PcfCalculationMode calculationMode)
    {
      m_CalculationMode = calculationMode;
    }

    #endregion

    #region Properties

    public PcfCalculationMode CalculationMode
    {
      get { return m_CalculationMode; }
    }

    public PcfCurveSetRelationType CurveSetRelationType
    {
      get { return m_CurveSetRelationType; }
      set { m_CurveSetRelationType = value; }
    }

    public bool ApplyLimitedDesignCalc
    {
      get { return m_ApplyLimitedDesignCalc; }
      set { m_ApplyLimitedDesignCalc = value; }
    }

    #endregion
  }
}
