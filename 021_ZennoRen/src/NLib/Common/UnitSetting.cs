using System;
using System.Text;
using System.Xml;

namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// The UnitSetting Class defines an application specific setting consisting of UnitGroupName, UnitClassName, UnitSign,
  /// CaptionText, UnitSignText and secondary Unit UnitSettingSecondaryAxUnitSignList for single unit axis secondary unit display, e.g. m³/h in combination with m³/min.
  /// It also provides conversion definitions to convert actual unit valuesf from and to base units (e.g. mm to m)
  /// and fluid dependent base unit values (e.g. bar / vacum to [N/m²]).
  /// </summary>
  /// <remarks>
  /// <para>
  /// For applications that need fluid density / gravity ans suction pressure dependent conversions the <see cref="SetFluidConversionProperties(double, double, double)">SetFluidConversionProperties</see> must be called with the actual density, gravity and suction pressure values in base units.
  /// </para>
  /// <para>
  /// <b>Note on conversion algorithm</b>:<br/>
  /// The conversion from actual (unit) values into fluid dependent base unit values works like this:
  /// <b>actual unit value => base unit value => fluid dependent base unit value)</b>,
  /// while conversion of fluid dependent base unit values works like this:
  /// <b>fluid dependent base unit value => base unit value => actual (unit) value)</b>.<br/>
  /// E.g.<br/>a) <b>[actual unit value (eg in WC) => base unit value (N/m²)] => fluid dependent base unit value (eg N/m²) => value before flowing through pump]</b> or<br/>
  /// b) <b> value before flowing through pump => fluid dependent base unit value (N/m²) => base unit value (eg (N/m²) => actual unit value (eg in WC)</b>
  /// </para>
  /// </remarks>
  /// <example>
  /// <code>
  /// UnitSetting unitSetting = new UnitSetting("Flow", "FContinuous", "m³/min");
  /// unitSetting.UnitSignText = "m³/h";     // > 60 m3/h => secondary axis no longer necessary => must be reset to empty, because it ist only limited supported
  /// m_UnitFmtFlowAsuPlLeak = unitSetting;  // Set format
  /// GChartAx flowAsuPlLeakAx = m_Diag.GCtrl.ChartArea1.AxisX;  // Set chart axis caption
  /// flowAsuPlLeakAx.CaptionText = m_UnitFmtFlowAsuPlLeak.ToStringUnitSignText();
  /// </code>
  /// </example>
  internal class UnitSetting : ICollectionBaseTKey<string>, IXmlIO
  {
    #region ---------------- Auto Persisted Property Members --------------
    private UnitGroupName m_UnitGroupName = UnitGroupName.None;
    private UnitClassName m_UnitClassName = UnitClassName.None;
    private UnitSign m_UnitSign = UnitSign.None;
    private string m_SecondaryAxUnitSignList = "";
    #endregion

    public UnitSetting(UnitGroupName unitGroupName, UnitClassName unitClassName, UnitSign unitSign)
    {
      UnitGroupName = unitGroupName;
      UnitClassName = unitClassName;
      UnitSign      = unitSign;
    }

    /// <summary>
    /// Initialize new instance with UnitSettingString format <see cref="UnitSetting.UnitSettingString">UnitSettingString</see> 
    /// </summary>
    /// <param name="unitSettingString">For valid format see <see cref="UnitSetting.UnitSettingString">UnitSettingString</see> </param>
    /// <exception cref="UnitSystemException">Thrown if the passed unitSettingString does not have a valid format for the UnitSettingString property </exception>
    public UnitSetting(string unitSettingString)
    {
      UnitGroupName unitGroupName;
      UnitClassName unitClassName;
      UnitSign      unitSign;
      if (!UnitSystem.SplitUnitSettingString(unitSettingString, out unitGroupName, out unitClassName, out unitSign))
        throw new UnitSystemException(ReflectionLib.GetMethodFullName(1, @"Passed unitSettingString '{0}' does not have a supported format.", unitSettingString));

      UnitGroupName = unitGroupName;
      UnitClassName = unitClassName;
      UnitSign      = unitSign;
    }

    public string Key
    {
      get { return m_UnitGroupName.ToString(); }
      // Setting Key changes only the group name. Class name and sign are left as they were.
      set { m_UnitGroupName = UnitGroupName.FromString(value); }
    }

    [Persist(IsXmlAttribute = true)]
    public UnitGroupName UnitGroupName
    {
      get { return m_UnitGroupName; }
      set { m_UnitGroupName = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public UnitClassName UnitClassName
    {
      get 
      {
        // The class name is resolved from group and sign on first read and cached. If no class is
        // found it stays None, so the lookup repeats on every read.
        if (m_UnitClassName.IsEmpty && !this.UnitGroupName.IsEmpty && !this.UnitSign.IsEmpty)
        {
          UnitClass uc = UnitSystem.UnitSys.GetUnitClass(UnitGroupName, UnitClassName.None, UnitSign);   // On demand search unitClassName for unitSign if passed unitClassName.isEmpty
          m_UnitClassName = uc != null ? uc.UnitClassName : UnitClassName.None;
        }
        return m_UnitClassName; 
      }
      set { m_UnitClassName = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public UnitSign UnitSign
    {
      get { return m_UnitSign; }
      set { m_UnitSign = value; }
    }

    /// <summary>
    /// Secondary Unit (separated by '|') for single unit axis display, e.g. m³/h displayed in m³/min axis
    /// </summary>
    [Persist(IsXmlAttribute = true)]
    public string SecondaryAxUnitSignList
    {
      get { return m_SecondaryAxUnitSignList; }
      set { m_SecondaryAxUnitSignList = value; }
    }

    /// <summary>
    /// Array list of secondary unit signs for single unit axis display, e.g. m³/h displayed in m³/min axis
    /// </summary>
    public UnitItemDefCollection SecondaryAxUnitItemDefs
    {
      get
      {
        if (m_SecondaryAxUnitSignList.Length > 0)
        {
          string[] unitDefArray = m_SecondaryAxUnitSignList.Split('|');
          UnitItemDefCollection retVal = new UnitItemDefCollection();
          foreach (string s in unitDefArray)
            retVal.Add(new UnitItemDef(s));
          return retVal;
        }
        else
          return new UnitItemDefCollection();
      }
      set
      {
        if (value.Count > 0)
        {
          StringBuilder sb = new StringBuilder(80);
          foreach (UnitItemDef u in value)
            sb.AppendFormat("{0}{1}", u.UnitItemDefString, '|');
          // Each item is followed by '|' and the trailing one is trimmed. For example "a" and "b"
          // give "a|b|", then "a|b".
          m_SecondaryAxUnitSignList = sb.ToString().Trim('|');
        }
        else
          m_SecondaryAxUnitSignList = "";
      }
    }

    /// <summary>
    /// UnitGroup with invariant GroupName that is valid for entire run-time of application.
    /// </summary>
    public UnitGroup UnitGroup
    {
      get { return UnitSystem.UnitSys.GetUnitGroup(UnitGroupName); }
    }

    /// <summary> Indicates if BaseUnit is used for passed unit key </summary>
    public bool IsBaseUnit
    {
      get { return Unit.IsBaseUnit; }
    }

    /// <summary> Indicates if <see cref="UnitSign.NonDim"/> unit is supported by unit group <see cref="UnitGroup"/></summary>
    public bool IsNonDimUnitSupported
    {
      get { return this.UnitGroup.IsNonDimUnitSupported; }
    }

    /// <summary> Indicates if UnitSign is <see cref="UnitSign.NonDim"/> </summary>
    public bool IsNonDim
    {
      get { return UnitSign != null && UnitSign.IsEqual(UnitSign, UnitSign.NonDim); }
    }

    /// <summary> Unit class and sign are empty </summary>
    public bool IsEmpty
    {
      get { return UnitClassName.IsEmpty && UnitSign.IsEmpty; }
    }

    public bool IsEqualUnitKeys(UnitSetting unitSetting)
    {
      if (unitSetting == null)
        return false;
      return UnitGroupName.IsEqual(unitSetting.UnitGroupName, this.UnitGroupName) && UnitClassName.IsEqual(unitSetting.UnitClassName, this.UnitClassName) && UnitSign.IsEqual(unitSetting.UnitSign, this.UnitSign);
    }
    
    /// <summary>
    /// UnitSetting string containing los pipe separated unitClassName and unitSign format <see cref="UnitGroupName"/>|<see cref="UnitClassName"/>|<see cref="UnitSign"/>, e.g. Temperature|Temperature|degC to specify unit for diagnostics temperture class
    /// </summary>
    public string UnitSettingString
    {
      get { return string.Format("{0}{1}{2}{3}{4}", UnitGroupName, '|', UnitClassName, '|', UnitSign); }
      set
      {
        UnitGroupName unitGroupName;
        UnitClassName unitClassName;
        UnitSign      unitSign;
        if (!UnitSystem.SplitUnitSettingString(value, out unitGroupName, out unitClassName, out unitSign))
          throw new UnitSystemException(ReflectionLib.GetMethodFullName(1, @"Value '{0}' does not have a supported format.", value));

        // Strings for another unit group, or for a unit that does not exist, are ignored without
        // an error. Only class and sign ever change here, never the group.
        if (UnitGroupName.IsEqual(UnitGroupName, unitGroupName) && UnitSystem.UnitSys.UnitExists(unitGroupName, unitClassName, unitSign))  // Valid UnitSetting
        {
          UnitClassName = unitClassName;
          UnitSign      = unitSign;
        }
      }
    }

    public UnitItemDef UnitItemDef
    {
      get { return new UnitItemDef(UnitClassName, UnitSign); }
    }
    /// <summary> Factor for converting from unit to BaseUnit Using the following formula: baseUnitValue = value * BaseUnitFact + UnitValShift </summary>
    public double BaseUnitFact
    {
      get { return this.Unit.BaseUnitFact; }
    }
    
    /// <summary> Unit value shift from unit to BaseUnit Using the following formula: &lt;baseUnitValue&gt; = &lt;value&gt; * BaseUnitFact + UnitValShift </summary>
    public double UnitValShift
    {
      get { return this.Unit.UnitValShift; }
    }

    /// <summary>
    /// Unit text for axis, header and status displays for current unit
    /// </summary>
    public string UnitSignText
    {
      // "???" is shown when group, class and sign have no unit definition.
      get { if (!UnitDefinitionExists) return "???"; else return this.Unit.UnitSignText; }
    }

    /// <summary>
    /// Unit text for axis, header and status displays for current unit without '/' for use in data tables etc.
    /// </summary>
    /// <remarks>
    /// In this replacement string a tilde delta ∂ stands for '/' and
    /// a colon ¢ for '•' or '*' or '⋅', because members of this UnitGroup class shall be allowed to be used as names.
    /// </remarks>
    public string UnitSignTextB
    {
      get { if (!UnitDefinitionExists) return "???"; else return this.Unit.UnitSignTextB; }
    }

    /// <summary> Unit description of corresponding UnitClass </summary>
    public string UnitClassCaptionText
    {
      get { if (!UnitDefinitionExists) return "???"; else return this.UnitClass.CaptionText; }
    }

    /// <summary> The current <see cref="ZennoRen.NLib.Common.Unit">Unit</see>. Falls back to the base unit of the unit class if the unit is not found; null if the unit class is not found either. </summary>
    /// <returns> The current unit or the base unit of the current unit class. </returns>
    /// <exception cref="UnitSystemException">
    /// Thrown if the actual unit cannot be returned. 
    /// This is the case if an initialization has not been done before, the unit key is not valid or the passed unit does not exist.
    /// </exception>
    public Unit Unit
    {
      get
      {
        Unit u = this.UnitGroup.GetUnit(this.UnitClassName, this.UnitSign);
        // Falls back to the class's base unit. Members that use Unit directly (BaseUnitFact,
        // UnitRound, conversions) fail if the class is unknown too.
        if (u == null)               // Not found, return base unit
        {
          UnitClass unitClass = this.UnitGroup.UnitClasses.FindUnitClass(this.UnitClassName);
          u = unitClass == null ? null : unitClass.BaseUnit;
        }
        return u;
      }
    }
    
    /// <summary> The current <see cref="ZennoRen.NLib.Common.UnitClass">UnitClass</see>. Never null </summary>
    /// <returns> If initialization has succeded a valid UnitClass othwerwise throws an UnitSystemException. </returns>
    /// <exception cref="UnitSystemException">
    /// Thrown if the actual unit class cannot be returned. 
    /// This is the case if an initialization has not been done before, the unit key is not valid or the passed unit does not exist.
    /// </exception>
    public UnitClass UnitClass
    {
      get { return this.UnitGroup.GetUnitClass(this.UnitClassName, this.UnitSign); }
    }

    /// <summary> Indicates if passed unit key has a valid unitDefinition </summary>
    public bool UnitDefinitionExists
    {
      get { return UnitSystem.UnitSys.UnitExists(this.UnitGroupName, this.UnitClassName, this.UnitSign); }
    }

    public bool HasUnitGroupFilterNames(string[] unitGroupFilterNames)
    {
      if (unitGroupFilterNames == null || unitGroupFilterNames.Length == 0)
        return false;

      foreach (string filterName in unitGroupFilterNames)
      {
        if (this.UnitGroup.HasFilterName(filterName))
          return true;
      }
      return false;
    }

    #region ToString

    public override string ToString()
    {
      return UnitSettingString;
    }

    /// <summary>
    /// Convert passed base unit value into actual unit value.
    /// </summary>
    /// <param name="valueInBaseUnit"> Value in base unit to format to string. </param>
    /// <returns> Unit value converted from base unit value into actual unit with actual unit signature. </returns>
    public string ToString(double valueInBaseUnit)
    {
      return ToString(valueInBaseUnit, UnitRound);
    }

    /// <summary>
    /// Convert passed base unit value into actual unit value and round it to <paramref name="appliedValueRound"/>
    /// </summary>
    /// <param name="valueInBaseUnit">Base unit value to be converted into appliedValue</param>
    /// <param name="appliedValueRound">Round value to be applied to appliedValue</param>
    /// <returns> Formatted string value </returns>
    public string ToString(double valueInBaseUnit, int appliedValueRound)
    {
      return ConvLib.MkString(this.ToUnitValue(valueInBaseUnit), appliedValueRound);
    }

    /// <summary>
    /// Convert passed base unit value into a unit signature value string of current unit in format: '{value} {unit.unitSignText}'
    /// </summary>
    /// <param name="valueInBaseUnit">Base unit value to be converted into appliedValue</param>
    /// <returns> Formatted string value with default appliedValueRound</returns>
    public string ToStringUnitSignText(double valueInBaseUnit)
    {
      return ToStringUnitSignText("", valueInBaseUnit);
    }

    /// <summary>
    /// Convert passed base unit value into a unit signature value string of current unit in format: '{value} {unit.unitSignText}' and apply format string formatString if it is passed.
    /// </summary>
    /// <param name="formatString">Format to use if not empty, otherwise default will be used. That default ist "{0}" </param>
    /// <param name="valueInBaseUnit"> Base unit value to be converted into appliedValue </param>
    /// <returns> Formatted string value with default appliedValueRound</returns>
    public string ToStringUnitSignText(string formatString, double valueInBaseUnit)
    {
      // A formatString without "{0}" is ignored and the default "{value} {unit}" is returned.
      if (formatString.Length > 0 && formatString.Contains("{0}"))
        return string.Format(formatString, string.Format("{0} {1}", ToString(valueInBaseUnit), UnitSignText));
      else
        return string.Format("{0} {1}", ToString(valueInBaseUnit), UnitSignText);
    }

    /// <summary>
    /// Convert passed base unit value into a unit signatureB value string of current unit in format: '{value, custom NumberFormat} {unit.UnitSignTextB}'
    /// </summary>
    /// <param name="valueInBaseUnit"> Base unit value to be converted into appliedValue </param>
    /// <returns>Formatted string value </returns>
    public string ToStringUnitSignTextB(double valueInBaseUnit)
    {
      return ToStringUnitSignTextB("", valueInBaseUnit);
    }

    /// <summary>
    /// Convert passed base unit value into a unit signatureB value string of current unit in format: '{value, custom NumberFormat} {unit.UnitSignTextB}' and apply <paramref name="formatString"/>
    /// </summary>
    /// <param name="formatString"> Format to use if not empty, otherwise default will be used. That default ist "{0}". </param>
    /// <param name="valueInBaseUnit"> Base unit value to be converted into appliedValue </param>
    /// <returns>Formatted string value </returns>
    public string ToStringUnitSignTextB(string formatString, double valueInBaseUnit)
    {
      if (formatString.Length > 0 && formatString.Contains("{0}"))
        return string.Format(formatString, string.Format("{0} {1}", ToString(valueInBaseUnit), UnitSignTextB));
      else
        return string.Format("{0} {1}", ToString(valueInBaseUnit), UnitSignTextB);
    }

    public double ConvertValueToActiveUnit(UnitSign unitSignToConvertFrom, double valueInUnitsToConvertFrom)
    {
      Unit unitToConvertFrom = UnitSystem.UnitSys.GetUnit(this.UnitGroupName, this.UnitClassName, unitSignToConvertFrom);
      Unit unitToConvertTo = this.Unit;
      if (unitToConvertFrom != null && unitToConvertTo != null)
      {
        // Converts through the base unit. If either unit is unknown, the value is returned
        // unchanged.
        double valueInBaseUnit = unitToConvertFrom.GetBaseUnitValue(valueInUnitsToConvertFrom);
        return unitToConvertTo.GetUnitValue(valueInBaseUnit);
      }
      else
        return valueInUnitsToConvertFrom;
    }

    /// <summary>
    /// Format passed result value from base unit to actual unit using active unit. <see cref="UnitSetting.Unit"/>.
    /// </summary>
    /// <param name="formatText">
    /// Format string containing placeholder {0} for first formattedValue , {1} for second formattedValue etc. and optional {USign} or {USignB} for unit text.
    /// For example:
    /// "Values are {0} and {1} [{USign}]"
    /// Values are 0.65 and 0.99 [°]
    /// </param>
    /// <param name="valuesInBaseUnit">values in base units. Either one value for a one value format string or two for a "min. to "max format</param>
    /// <returns> Returns format string with placeholders {0}, .. {n} replaced by the correspinding unit value as formatted string and optional {USign} replaced by actual unit sign. </returns>
    /// <example>
    /// <code>
    /// UnitSetting unit = new UnitSetting("Length", "LLinear", "m");
    /// double valueInBaseUnit = 8.99342312;
    /// string result = unit.Format("formatted value = '{0}'", valueInBaseUnit);
    /// ==> result = "formatted value = '9.00 mm'"
    /// </code>
    /// </example>
    public string Format(string formatText, params double[] valuesInBaseUnit)
    {
      return pFormat(formatText, false, valuesInBaseUnit);
    }

    /// <summary>
    /// Format passed result value from base unit to actual unit using active unit. <see cref="UnitSetting.Unit"/>.
    /// </summary>
    /// <param name="formatText">
    /// Format string containing placeholder {0} for first formattedValue , {1} for second formattedValue etc. and optional {USign} or {USignB} for unit text.
    /// For example:
    /// "Values are {0} and {1} [{USign}]"
    /// Values are 0.65 and 0.99 [°]
    /// </param>
    /// <param name="valuesInBaseUnit">values in base units. Either one value for a one value format string or two for a "min. to "max format</param>
    /// <returns> Returns format string with placeholders {0}, .. {n} replaced by the correspinding unit value as formatted string and optional {USign} replaced by actual unit sign. </returns>
    /// <example>
    /// <code>
    /// UnitSetting unit = new UnitSetting("Length", "LLinear", "m");
    /// double valueInBaseUnit = 8.99342312;
    /// string result = unit.FormatWithUSign("formatted value = '{0}'", valueInBaseUnit);
    /// ==> result = "formatted value = '9.00 mm'"
    /// </code>
    /// </example>
    public string FormatWithUSign(string formatText, params double[] valuesInBaseUnit)
    {
      return pFormat(formatText, true, valuesInBaseUnit);
    }

    private string pFormat(string formatText, bool appendUnitSign, params double[] valuesInBaseUnit)
    {
      string[] stValues = new string[valuesInBaseUnit.Length];
      for (int i = 0; i < stValues.Length; i++)
      {
        // Every passed value needs its {i} placeholder or this throws. Placeholders beyond the
        // passed values make string.Format throw a FormatException.
        if (formatText.IndexOf(string.Format("{{{0}}}", i)) < 0)
          throw new UnitSystemException("Missing placeholder {" + i.ToString() + "} in formatText " + formatText);

        if (appendUnitSign)
          stValues[i] = ToStringUnitSignText(valuesInBaseUnit[i]);
        else
          stValues[i] = ToString(valuesInBaseUnit[i]);
      }

      // Only one of {USign} and {USignB} is replaced, {USign} taking precedence. A formatText
      // holding both leaves {USignB}, which string.Format rejects as an invalid format item.
      if (formatText.IndexOf("{USign}") >= 0)
        return string.Format(formatText.Replace("{USign}", this.UnitSignText), stValues);
      else if (formatText.IndexOf("{USignB}") >= 0)
        return string.Format(formatText.Replace("{USignB}", this.UnitSignTextB), stValues);
      else
        return string.Format(formatText, stValues);
    }

    #endregion

    #region ------------ Unit conversion ---------------

    private bool m_IgnoreUnitConversion = false;
    
    /// <summary>
    /// Set ignoreUnitConversion parameter to true to indicate display in coordinate or data generating system unit which must not be converted into GUI unit system. 
    /// </summary>
    /// <example>
    /// <code>
    /// UnitSetting unitSetting = new UnitSetting("Length", "LLinear", "m");
    /// unitSetting.SetIgnoreUnitConversion(true);   // Flag to not apply unit conversions e.g. in AmkMsgLib.ToUnitFmtString
    /// </code>
    /// </example>
    public void SetIgnoreUnitConversion(bool value)
    {
       m_IgnoreUnitConversion = value;
    }

    public int UnitRound
    {
      get { return Unit.Round; }
    }

    /// <summary>
    /// Convert passed value from option unit to base unit according to current unit and current fluid conversion properties, e.g. value * currentOperatingPoint.FluidDensityInUnit / currentOperatingPoint.FluidDensity
    /// </summary>
    /// <param name="valueInUnit"> Value in unit </param>
    /// <returns> Value in base unit </returns>
    public double ToBaseUnitValue(double valueInUnit)
    {
      // Get base unit parameters
      if (ApplyFluidConversion)
      {
        double valueInBaseUnit = Unit.GetBaseUnitValue(valueInUnit);
        // Order matters: unit to base unit first, then the fluid dependency is removed.
        // ToUnitValue does the same steps in reverse order.
        return FromFluidDependentValueInBaseUnit(valueInBaseUnit, UnitClass.FluidDependencyType);
      }
      else
        return Unit.GetBaseUnitValue(valueInUnit);
    }
    
    /// <summary>
    /// If member m_ignoreUnitConversion is true the passed valueInUnit will be returned unconverted. Otherwise
    /// convert passed valueInUnit from unit to base unit according to current unit and current fluid conversion properties, e.g. (valueInUnit - CrdSys.InletPress) * currentOperatingPoint.FluidDensityInUnit / currentOperatingPoint.FluidDensity
    /// </summary>
    /// <param name="valueInUnit"> Value in unit </param>
    /// <returns> Value in base unit </returns>
    public double ToBaseUnitValue_CrdSystem(double valueInUnit)
    {
      // With the ignore flag set, the value stays in the coordinate or data system unit and is
      // returned as is.
      if (m_IgnoreUnitConversion)
        return valueInUnit;
      else
        return ToBaseUnitValue(valueInUnit);
    }

    /// <summary>
    /// Convert passed value from base unit to unit value according to current unit and current fluid conversion properties, e.g. value * currentOperatingPoint.FluidDensity / currentOperatingPoint.FluidDensityInUnit
    /// </summary>
    /// <param name="valueInBaseUnit"> Value in base unit </param>
    /// <returns> Value in unit </returns>
    public double ToUnitValue(double valueInBaseUnit)
    {
      // Get base unit parameters
      if (ApplyFluidConversion)
      {
        // Adds the fluid dependency before converting to the display unit, the reverse of
        // ToBaseUnitValue.
        valueInBaseUnit = ToFluidDependentValueInBaseUnit(valueInBaseUnit, UnitClass.FluidDependencyType);
        return Unit.GetUnitValue(valueInBaseUnit);
      }
      else
        return Unit.GetUnitValue(valueInBaseUnit);
    }

    /// <summary>
    /// If member m_ignoreUnitConversion is true the passed valueInBaseUnit will be returned unconverted . Otherwise
    /// convert passed value from base unit to unit value according to current unit and current fluid conversion properties, e.g. valueInBaseUnit * currentOperatingPoint.FluidDensity / currentOperatingPoint.FluidDensityInUnit + currentOperatingPoint.InletPress
    /// </summary>
    /// <param name="valueInBaseUnit"> Value in base unit </param>
    /// <returns> Value in unit </returns>
    public double ToUnitValue_CrdSystem(double valueInBaseUnit)
    {
      if (m_IgnoreUnitConversion)
        return valueInBaseUnit;
      else
        return ToUnitValue(valueInBaseUnit);
    }

    #region ---------- fluid dependent base unit handling ----------
    
    /// <summary>
    /// Until SetFluidConversionProperties is called, GetFluidBaseUnitParameters returns factor 1.0
    /// and shift 0.0.
    /// </summary>
    private bool m_IsFluidConversionProperties = false;  // Set if SetFluidConversionProperties has been called at least once
    private double m_DensityBU;
    private double m_GravityBU;
    private double m_InletPressBU = 0.0;

    /// <summary>
    /// Set conversion parameters for automatically converting f.ex. pressure by using fluid density and gravity.
    /// </summary>
    /// <param name="densityBU">Fluid density in base unit</param>
    /// <param name="gravityBU">Gravity in base unit</param>
    /// <param name="inletPressBU">Inlet pressure in base unit</param>
    /// <remarks>
    /// This method sets fluid dependent base unit factor resp. value shift in order that pressures may be converted according its basic quantity [length][density].
    /// The conversion from actual (unit) values into fluid dependent base unit values works like this:
    /// <b>actual (unit) value => base unit value => fluid dependent base unit value)</b>,
    /// while conversion of fluid dependent base unit values works like this:
    /// <b>fluid dependent base unit value => base unit value => actual (unit) value)</b>.<br/>
    /// E.g.<br/>a) <b>[actual (unit) value (eg in WC) => base unit value (N/m²)] => fluid dependent base unit value (eg N/m²) => value before flowing through pump]</b> or<br/>
    /// b) <b>[value before flowing through pump => fluid dependent base unit value (N/m²) => base unit value (eg (N/m²) => actual (unit) value (eg in WC)]</b><br/>
    /// Note that the conversion from actual (unit) values into fluid dependent base unit values adds the inlet pressure due to the definition of the base unit [density]*[gravity] for pressures!
    /// </remarks>
    public void SetFluidConversionProperties(double densityBU, double gravityBU, double inletPressBU)
    {
      m_IsFluidConversionProperties = true;
      m_DensityBU   = densityBU;
      m_GravityBU   = gravityBU;
      m_InletPressBU = inletPressBU;
    }

    /// <summary> Fluid density in base unit </summary>
    public double DensityBU
    {
      get { return m_DensityBU; }
    }

    /// <summary> Gravity in base unit. </summary>
    public double GravityBU
    {
      get { return m_GravityBU; }
    }

    /// <summary> Inlet pressure in base unit </summary>
    public double InletPressBU
    {
      get { return m_InletPressBU; }
   }    

    /// <summary> Property flag to apply fluid conversion if true. True in case fluid conversion properties have been set, the unit group supports fluid conversion and the current unit class has a fluid dependency </summary>
    public bool ApplyFluidConversion
    {
      // All three must hold. Setting fluid properties has no effect on groups or classes without
      // fluid dependency.
      get { return m_IsFluidConversionProperties && this.UnitGroup.IsFluidConversion && !(UnitClass.FluidDependencyType == FluidDependencyType.None); }
    }

    private double ToFluidDependentValueInBaseUnit(double valueInBaseUnit, FluidDependencyType fluidDependencyType)
    {
      double fluidBaseUnitFact, fluidBaseUnitShift;
      GetFluidBaseUnitParameters(fluidDependencyType, out fluidBaseUnitFact, out fluidBaseUnitShift);
      return (valueInBaseUnit * fluidBaseUnitFact) + fluidBaseUnitShift;
    }

    private double FromFluidDependentValueInBaseUnit(double fluidDependentValueInBaseUnit, FluidDependencyType fluidDependencyType)
    {
      double fluidBaseUnitFact, fluidBaseUnitShift;
      GetFluidBaseUnitParameters(fluidDependencyType, out fluidBaseUnitFact, out fluidBaseUnitShift);
      // Inverse of ToFluidDependentValueInBaseUnit. A zero density or gravity gives a zero factor,
      // so this division yields infinity or NaN.
      return (fluidDependentValueInBaseUnit - fluidBaseUnitShift) / fluidBaseUnitFact;
    }

    /// <summary>
    /// Get the current fluid dependent conversion factor. The conversion factors are set and updated automatically, whenever a new base unit value are computed.
    /// </summary>
    /// <param name="fluidDependencyType">Indicated FluidDependencyType set for current reference </param>
    /// <param name="fluidBaseUnitFact">fluidBaseUnitFact Returns fact to multiply unit value with to convert into fluid dependent base unit value. Fact is 1.0 the passed fluidDependencyType is None</param>
    /// <param name="fluidBaseUnitShift">fluidBaseUnitShift Returns shift of unit value after conversion into fluid dependent base unit value. Shiftis 0.0 the passed fluidDependencyType is None</param>
    public void GetFluidBaseUnitParameters(FluidDependencyType fluidDependencyType, out double fluidBaseUnitFact, out double fluidBaseUnitShift)
    {
      if (m_IsFluidConversionProperties)
        if (fluidDependencyType == FluidDependencyType.Pressure)
        {
          // For example density 1000 and gravity 9.81 give 1000 * 9.81 / 100000 = 0.0981. A base
          // value of 10 then becomes 0.981 + InletPressBU for Pressure, or 0.981 for
          // DifferentialPressure.
          fluidBaseUnitFact = (DensityBU * GravityBU) / 100000.0;
          fluidBaseUnitShift = InletPressBU;
        }
        else if (fluidDependencyType == FluidDependencyType.DifferentialPressure)
        {
          fluidBaseUnitFact = (DensityBU * GravityBU) / 100000.0;
          fluidBaseUnitShift = 0.0;
        }
        else if (fluidDependencyType == FluidDependencyType.MassFlow)
        {
          // Mass flow scales by density only, with no shift.
          fluidBaseUnitFact = DensityBU;
          fluidBaseUnitShift = 0.0;
        }
        else
        {
          fluidBaseUnitFact = 1.0;
          fluidBaseUnitShift = 0.0;
        }
      else
      {
        fluidBaseUnitFact = 1.0;
        fluidBaseUnitShift = 0.0;
      }
    }

    /// <summary>
    /// Make a shallow copy of current instance
    /// </summary>
    /// <returns></returns>
    /// <remarks>See http://msdn.microsoft.com/en-us/library/system.object.memberwiseclone.aspx</remarks>
    public UnitSetting CloneShallow()
    {
      // MemberwiseClone copies all fields, including the ignore flag and fluid properties, so the
      // clone converts exactly as this instance does.
      UnitSetting retVal = (UnitSetting)MemberwiseClone();
      return retVal;
    }

    #endregion

    public UnitValueConverter CreateUnitValueConverter()
    {
      Unit u = Unit;
      UnitValueConverter retVal = null;

      // The ignore flag gives an identity converter (factor 1, shift 0) with no fluid conversion,
      // but keeps the unit's rounding.
      if (m_IgnoreUnitConversion)
        retVal = new UnitValueConverter(UnitGroupName, 1.0, 0.0, u.Round);         // Force to skip unit conversions
      else
      {
        retVal = new UnitValueConverter(UnitGroupName, u.BaseUnitFact, u.UnitValShift, u.Round);
        if (ApplyFluidConversion)                              // Set also fluid conversion properties
        {
          retVal.ApplyFluidConversion = true;                 // Set ApplyFluidConversion to true in order to activate that algortihm only if desired
          // The out arguments write straight into the converter's fields.
          GetFluidBaseUnitParameters(UnitClass.FluidDependencyType, out retVal.FluidBaseUnitFact, out retVal.FluidBaseUnitShift);
        }
      }
      // Set on both paths, so even an identity converter carries the unit text.
      retVal.UnitSignTextB = Unit.UnitSignTextB;  // Set unitSignTextB
      return retVal;
    }

    #endregion

    #region ---------------- IXmlIO Members --------------

    /// <summary>
    /// Write content of current unit setting instance to passed Xml element
    /// </summary>
    /// <param name="xElement"></param>
    public void ToXml(XmlElement xElement)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);
      }
      catch (UnitSystemException) // Do not wrap existing UnitSystemExceptions
      {
        // Rethrown as is, so an existing UnitSystemException is not wrapped a second time.
        throw;
      }
      catch (Exception e)
      {
        throw new UnitSystemException(e);
      }
    }

    /// <summary>
    /// Initialize current unit setting instance from passed Xml element
    /// </summary>
    /// <param name="xElement"></param>
    public void FromXml(XmlElement xElement)
    {
      // A null element leaves the instance unchanged.
      if (xElement == null)
        return;

      try
      {
        XmlLib.InitObjectFromXmlElement(this, xElement);
      }
      catch (UnitSystemException) // Do not wrap existing UnitSystemExceptions
      {
        throw;
      }
      catch (Exception e)
      {
        throw new UnitSystemException(e);
      }
    }

    #endregion

  } // UnitSetting Class

}
