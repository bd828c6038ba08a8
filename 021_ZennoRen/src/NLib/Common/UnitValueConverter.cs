/*
 * Converts values between a unit and its base unit with a linear mapping: unit value = base value
 * × BaseUnitFact + UnitValShift, and the inverse in the other direction. When ApplyFluidConversion
 * is set, a second linear step using FluidBaseUnitFact and FluidBaseUnitShift is applied on the
 * base-unit side. The constructors differ only in which of group name, factor, shift and rounding
 * they take, and the rest default to factor 1, shift 0 and rounding -1.
 */
namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// Class to hold the unit-base and shift-specification and to
  /// convert value between these two.
  /// </summary>
  internal class UnitValueConverter
  {
    private double m_UnitValShift;
    public bool ApplyFluidConversion;
    public double FluidBaseUnitFact = 1.0;
    public double FluidBaseUnitShift;

    //------------------------------------------------------------------------
    //constructor
    // Do use only for serialization (ClassDescription).
    public UnitValueConverter()
    {
      m_UnitGroupName = UnitGroupName.None;
      m_BaseUnitFact = 1.0;
      m_UnitValShift = 0.0;
      m_UnitRound = -1;
    }

    //------------------------------------------------------------------------
    //constructor
    public UnitValueConverter(UnitGroupName unitGroupName)
    {
      m_UnitGroupName = unitGroupName;
      m_BaseUnitFact = 1.0;
      m_UnitValShift = 0.0;
      m_UnitRound = -1;
    }


    //------------------------------------------------------------------------
    //constructor
    public UnitValueConverter(int unitRound)
    {
      m_UnitGroupName = UnitGroupName.None;
      m_BaseUnitFact = 1.0;
      m_UnitValShift = 0.0;
      m_UnitRound = unitRound;
    }

    //------------------------------------------------------------------------
    //constructor
    public UnitValueConverter(UnitGroupName unitGroupName,
                              double baseUnitFact, double unitValShift,
                              int unitRound)
    {
      m_UnitGroupName = unitGroupName;
      m_BaseUnitFact = baseUnitFact;
      m_UnitValShift = unitValShift;
      m_UnitRound = unitRound;
    }


    //========================================================================
    //metódus
    public double BaseUnitFact
    {
      get
      {
        // A zero or negative factor is replaced by 1 and stored, so ToBaseUnitValue cannot divide
        // by zero through this property.
        if (m_BaseUnitFact <= 0.0) m_BaseUnitFact = 1.0;
        return m_BaseUnitFact;
      }
    }



    //========================================================================
    //metódus
    public double UnitValShift
    {
      get
      { return m_UnitValShift; }
    }


    //========================================================================
    //metódus
    public int UnitRound
    {
      get
      { return m_UnitRound; }
    }


    //========================================================================
    //metódus
    public UnitGroupName UnitGroupName
    {
      get
      { return m_UnitGroupName; }
    }



    //========================================================================
    //metódus
    public string UnitSignTextB
    {
      get
      { return m_UnitSignTextB; }
      set
      { m_UnitSignTextB = value; }
    }


    private UnitGroupName m_UnitGroupName = UnitGroupName.None;
    private double m_BaseUnitFact = 1.0;
    private int m_UnitRound = -1;
    private string m_UnitSignTextB = "";



    /// <summary>
    /// Example: with FluidBaseUnitFact 3 and FluidBaseUnitShift 4, a base value of 5 becomes 19.
    /// </summary>
    private double ToFluidDependentValueInBaseUnit(double valueInBaseUnit)
    {
      return valueInBaseUnit * FluidBaseUnitFact + FluidBaseUnitShift;
    }

    /// <summary>
    /// Exact inverse of ToFluidDependentValueInBaseUnit: (19 - 4) / 3 gives back 5.
    /// </summary>
    private double FromFluidDependentValueInBaseUnit(double fluidDependentValueInBaseUnit)
    {
      return (fluidDependentValueInBaseUnit - FluidBaseUnitShift) / FluidBaseUnitFact;
    }


    public double ToBaseUnitValue(double valueInUnit)
    {
      // The steps run in reverse order to ToUnitValue: unit factor and shift are removed first,
      // then the fluid step, so the two methods invert each other.
      if (ApplyFluidConversion)
      {
        //Calculate without fluid conversion factor and shift -> value in base unit
        double fluidIndependentValueInBaseUnit = (valueInUnit - UnitValShift) / BaseUnitFact;

        //Apply fluid conversion in base unit
        return FromFluidDependentValueInBaseUnit(fluidIndependentValueInBaseUnit);
      }
      else
      {
        // Example: factor 1000 and shift 0 turn 2500 in the unit into 2.5 in the base unit.
        return (valueInUnit - UnitValShift) / BaseUnitFact;
      }
    }



    public double ToUnitValue(double valueInBaseUnit)
    {
      //Apply fluid conversion in base unit
      if (ApplyFluidConversion)
      { 
        // Example with factor 2, shift 1, fluid factor 3 and fluid shift 4: base 5 becomes 19 here
        // and then 19 × 2 + 1 = 39; ToBaseUnitValue maps 39 back to 5.
        valueInBaseUnit = ToFluidDependentValueInBaseUnit(valueInBaseUnit);
      }

      return valueInBaseUnit * BaseUnitFact + UnitValShift;
    }


  }
}
