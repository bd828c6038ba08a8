#region Using directives
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
#endregion

namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// Methods and properties useful for dealing with SI and English units.
  /// </summary>
  internal class UnitConfig : IXmlIO
  {
    private UnitConfigType m_UnitConfigType;
    private double m_DensityBU;
    private double m_GravityBU;
    private double m_InletPressBU;
    private bool m_IgnoreUnitConversion;
    private string m_Key = "";
    private UnitSettingCollection m_UnitSettings = new UnitSettingCollection();
    private List<UnitGroupName> m_SelectableAxUnitGroupNames = new List<UnitGroupName>();

    #region Construction and Destruction


    /// <summary>
    /// Creates a new UnitConfig object with the passed <see cref="UnitConfigType"/>.
    /// </summary>
    /// <remarks>
    /// Adding of UnitSettings is done with the AddUnitSetting Method by
    /// higher software levels. This is required because the UnitConfig class is
    /// defined at a lower software level than the UnitGroup and Unit class.
    /// Be sure that the primary UnitGroupName units for the Unit Class
    /// are added ('UnitSettings.AddUnitSetting(UnitGroup.PumpFlow, CrdConfig.Inst.UnitConfigFlowAx);').
    /// </remarks>
    /// <param name="unitConfigType">See <see cref="UnitConfigType"/>.</param>
    public UnitConfig(UnitConfigType unitConfigType)
    {
      // object identifyer to handle updates
      Key = Guid.NewGuid().ToString();
      // Key stays empty until this point; every new instance gets a fresh GUID. CloneObjectGraph
      // creates a new instance and then copies the source Key over this GUID.
      this.UnitConfigType = unitConfigType;
    }


    #endregion Construction and Destruction



    #region Key property

    /// <summary>
    /// Key property as unique identifier.
    /// </summary>
    public string Key
    {
      get { return m_Key; }
      set { m_Key = value; }
    }

    #endregion Key property



    #region UnitConfigType property

    /// <summary>
    /// Assigned <see cref="UnitConfigType"/> of this UnitConfig object.
    /// </summary>
    [Persist(IsXmlAttribute = true)]
    public UnitConfigType UnitConfigType
    {
      get { return m_UnitConfigType; }
      set { m_UnitConfigType = value; }
    }

    #endregion UnitConfigType property



    #region UnitSettings property

    /// <summary>
    /// Returns a collection of <see cref="UnitSetting"/> objects.
    /// </summary>
    public UnitSettingCollection UnitSettings
    {
      get { return m_UnitSettings; }
    }

    #endregion UnitSettings property



    #region SelectableAxUnitGroupNames property

    /// <summary>
    /// <see cref="UnitGroupName"/> objects which are user configurable.
    /// </summary>
    public List<UnitGroupName> SelectableAxUnitGroupNames
    {
      get { return m_SelectableAxUnitGroupNames; }
    }

    #endregion SelectableAxUnitGroupNames property


    #region SetFluidConversionProperties Method


    /// <summary>
    /// Sets settings for <see cref="FluidVapPressUnit"/>-Unit equations.
    /// </summary>
    /// <param name="densityBU">Density in base units.</param>
    /// <param name="gravityBU">Gravity in base units.</param>
    /// <param name="inletPressBU">Signed inlet pressure head (downstream) in base units.</param>
    public void SetFluidConversionProperties(double densityBU, double gravityBU, double inletPressBU)
    {
      // Stored so clones can copy them. Each current setting also receives the values, but
      // settings added later do not get them automatically.
      m_DensityBU = densityBU;
      m_GravityBU = gravityBU;
      m_InletPressBU = inletPressBU;

      foreach (UnitSetting unitSetting in UnitSettings)
      {
        unitSetting.SetFluidConversionProperties(densityBU, gravityBU, inletPressBU);
      }
    }

    /// <summary>
    /// Returns density in base units.
    /// </summary>
    public double DensityBU
    {
      get { return m_DensityBU; }
    }

    /// <summary>
    /// Returns gravity in base units.
    /// </summary>
    public double GravityBU
    {
      get { return m_GravityBU; }
    }

    /// <summary>
    /// Returns inlet pressure head in base units.
    /// </summary>
    public double InletPressBU
    {
      get { return m_InletPressBU; }
    }

    #endregion SetFluidConversionProperties Method



    #region IgnoreUnitConversion Property

    /// <summary>
    /// True, if unit conversion is disabled, false otherwise.
    /// </summary>
    /// <remarks>
    /// This property is used to bypass the conversion of internal
    /// variables if the user interface of SPM is directly connected to a server
    /// via stub objects. If this property is true all output variables
    /// will return base unit values. Input variables expects base unit inputs
    /// in the same way.
    /// </remarks>
    public bool IgnoreUnitConversion
    {
      get { return m_IgnoreUnitConversion; }
      set
      {
        m_IgnoreUnitConversion = value;
        // Pushed only to settings present now. Settings added later keep their own default.
        foreach (UnitSetting unitSetting in UnitSettings)
        {
          unitSetting.SetIgnoreUnitConversion(value);
        }
      }
    }

    #endregion IgnoreUnitConversion Property



    #region Unit related Methods, properties, indexer


    #region SetActiveUnit Method

    /// <summary>
    /// Sets one of the currently supported units by passing a <see cref="UnitSetting"/>
    /// object from which <see cref="UnitItemDef"/> is copied.
    /// </summary>
    /// <param name="unitSetting"><see cref="UnitSetting"/> for UnitGroupName and UnitItemDef to set.</param>
    public void SetActiveUnit(UnitSetting unitSetting)
    {
      SetActiveUnit(unitSetting.UnitGroupName, unitSetting.UnitClassName, unitSetting.UnitSign);
    }

    /// <summary>
    /// Sets one of the currently supported units using a 
    /// <see cref="UnitGroupName"/> and a valid <see cref="Unit"/> object.
    /// </summary>
    /// <param name="unitGroupName">Unit group to set.</param>
    /// <param name="unit"><see cref="Unit"/> object to set.</param>
    public void SetActiveUnit(UnitGroupName unitGroupName, Unit unit)
    {
      SetActiveUnit(unitGroupName, unit.ParentUnitClassName, unit.UnitSign);
    }


    /// <summary>
    /// Sets one of the currently supported units by passing a
    /// <see cref="UnitGroupName"/> and <see cref="UnitClassName"/> and <see cref="UnitSign"/>.
    /// This method throws a <see cref="UnitSystemException"/> in case of wrong parameters.
    /// </summary>
    /// <param name="unitGroupName"><see cref="UnitGroupName"/> to set.</param>
    /// <param name="unitClassName"><see cref="UnitClassName"/> to set.</param>
    /// <param name="unitSign"><see cref="UnitSign"/> to set.</param>
    /// <exception cref="UnitSystemException">Throws a <see cref="UnitSystemException"/> in case of wrong parameters.</exception>
    public void SetActiveUnit(UnitGroupName unitGroupName,
                              UnitClassName unitClassName,
                              UnitSign unitSign)
    {
      UnitSetting unitSettingToSet;
      unitSettingToSet = UnitSettings.FindUnitSetting(unitGroupName);

      // Both checks must pass. The group must already have a setting in this config, and the unit
      // must exist in the global unit system. Otherwise nothing is changed and an exception is
      // thrown.
      if (unitSettingToSet != null && UnitSystem.UnitSys.UnitExists(unitGroupName, unitClassName, unitSign))
      {
        // property of unitSettingToSet will only be set if changed
        // the same is also true for higher software levels (CrdSystem,...)
        unitSettingToSet.UnitSign = unitSign;
        // Sign is assigned before class name. The setting's own setters only react when a value
        // changes, so the same order is kept wherever sign and class are set together.
        unitSettingToSet.UnitClassName = unitClassName;
      }
      else
      {
        throw new UnitSystemException(
          ReflectionLib.GetMethodFullName(1,
        "No unit setting defined for UnitGroupName = {0} " +
        "and UnitSign = {1} by this UnitConfig object.",
        unitGroupName, unitSign));
      }
    }

    #endregion SetActiveUnit Method



    #region AddUnitSetting Method

    /// <summary>
    /// Use this method to add a new <see cref="UnitItemDef"/> of a <see cref="UnitGroup"/>
    /// which treats all establishing <see cref="Unit"/> objects as base units.
    /// Because no unit settings are specified the base unit with its unit sign will be used.
    /// </summary>
    /// <param name="unitGroupName">The <see cref="UnitGroupName"/> to use.</param>
    /// <returns>New instance of <see cref="UnitSetting"/> that was added to the collection.</returns>
    /// <exception cref="UnitSystemException">Throws a <see cref="UnitSystemException"/> in case of invalid parameters.</exception>
    /// <returns>The added unit setting object</returns>
    public UnitSetting AddUnitSetting(
      UnitGroupName unitGroupName)
    {
      return AddUnitSetting(unitGroupName, UnitClassName.None, UnitSign.None);
    }

    /// <summary>
    /// Use this method to add a new <see cref="UnitItemDef"/> of a <see cref="UnitGroup"/>.
    /// If no unit settings are specified, the base unit with its unit sign and its 
    /// parent class will be used.
    /// </summary>
    /// <param name="unitGroupName">The <see cref="UnitGroupName"/> to use.</param>
    /// <param name="unitClassName">The <see cref="UnitClassName"/> to use or <see cref="UnitSign.None"/>.</param>
    /// <param name="unitSign">The <see cref="UnitSign"/> to use or <see cref="UnitSign.None"/>.</param>
    /// <returns>Reference to the newly created unit setting.</returns>
    /// <exception cref="UnitSystemException">Throws a <see cref="UnitSystemException"/> in case of invalid parameters.</exception>
    public UnitSetting AddUnitSetting(
      UnitGroupName unitGroupName,
      UnitClassName unitClassName,
      UnitSign unitSign)
    {
      if (UnitGroupName.IsNullOrEmpty(unitGroupName))
      {
        throw new UnitSystemException(
          ReflectionLib.GetMethodFullName(1,
          "Adding null or empty unitGroupName is not allowed."));
      }

      // A group may hold at most one setting. Adding it a second time throws, so callers that can
      // meet a group twice have to check first, as CreateUnitConfigCrdSystem does.
      if (GetActiveUnitSetting(unitGroupName) != null)
      {
        throw new UnitSystemException(
          ReflectionLib.GetMethodFullName(1,
          "UnitSetting for unitGroupName = {0} is already added.",
          unitGroupName));
      }

      // Fills in whatever is missing. If both are missing, the base class and its base unit are
      // used. If only the sign is missing, the base unit of the given class is used. If only the
      // class is missing, the class that owns the given sign is used.
      if (UnitClassName.IsNullOrEmpty(unitClassName) && UnitSign.IsNullOrEmpty(unitSign))
      {
        unitClassName = UnitSystem.UnitSys.GetUnitGroup(unitGroupName).BaseUnitClass.UnitClassName;
        unitSign = UnitSystem.UnitSys.GetUnitGroup(unitGroupName).BaseUnitClass.BaseUnit.UnitSign;
      }
      else if (UnitSign.IsNullOrEmpty(unitSign))
      {
        unitSign = UnitSystem.UnitSys.GetUnitGroup(unitGroupName)
          .GetUnitClass(unitClassName, UnitSign.None).BaseUnit.UnitSign;
      }
      else if (UnitClassName.IsNullOrEmpty(unitClassName))
      {
        unitClassName = UnitSystem.UnitSys.GetUnitGroup(unitGroupName)
          .GetUnitClass(UnitClassName.None, unitSign).UnitClassName;
      }

      // Reached when the lookups above could not produce a value, or when a null was passed
      // together with a non-empty partner.
      if (unitClassName == null)
      {
        throw new UnitSystemException(
          ReflectionLib.GetMethodFullName(1,
          "Cannot get default value for passed unitClassName == null."));
      }
      if (unitSign == null)
      {
        throw new UnitSystemException(
          ReflectionLib.GetMethodFullName(1,
          "Cannot get default value for passed unitSign == null."));
      }

      UnitSetting unitSettingAdded = new UnitSetting(unitGroupName, unitClassName, unitSign);

      UnitSettings.Add(unitSettingAdded);
      return unitSettingAdded;
    }

    #endregion AddUnitSetting Method



    #region IsUnitGroupNonDim Method

    /// <summary>
    /// Returns true if the assigned <see cref="UnitSign"/> of the
    /// <see cref="UnitSetting"/> object that is assigned with the holding
    /// <see cref="UnitGroupName"/> is un-dimensional.
    /// </summary>
    /// <param name="unitGroupName">The <see cref="UnitGroupName"/> to use.</param>
    /// <returns>True if UnitSettings are non-dimensional in case of hydraulic values.</returns>
    /// <remarks>
    /// Some pump engineers like to display performance values
    /// in non-dimensional format. Therefore several GuiParts provide
    /// a method on their property pages to allow selection of SI or English
    /// units. This method checks if the newly selected units are
    /// non-dimensional in case of hydraulic units.
    /// </remarks>
    public bool IsUnitGroupNonDim(UnitGroupName unitGroupName)
    {
      return UnitSettings.Contains(unitGroupName.Key) && UnitSettings[unitGroupName.Key].IsNonDim;
    }

    #endregion IsUnitGroupNonDim Method

    /// <summary>
    /// Returns true if assigned to <see cref="UnitItemDefSign"/> <see cref="UnitGroup.NonDim1"/>
    /// otherwise false.
    /// </summary>
    /// <returns>True/False result.</returns>
    public bool IsNonDimHydraulicUnitSettings
    {
      get
      {
        return IsUnitGroupNonDim(UnitGroupName.PumpFlow);
      }
    }

    /// <summary>
    /// Returns true if <see cref="UnitSetting"/> is assigned to a <see cref="UnitGroup"/>
    /// which has enabled <see cref="UnitGroup.NonDim1"/>
    /// otherwise false.
    /// </summary>
    /// <returns>True/False result.</returns>
    /// <param name="unitSetting">Unit setting to be checked.</param>
    public bool IsNonDimHydraulicUnitSupported(UnitSetting unitSetting)
    {
      // Both conditions are required: the group is tagged "HydraulicUnit" and it supports
      // non-dimensional units.
      return unitSetting.UnitGroup.HasFilterName("HydraulicUnit") && unitSetting.UnitGroup.IsNonDimUnitSupported;
    }

    /// <summary>
    /// Returns true if the <see cref="Unit"/> behind 
    /// <see cref="UnitGroupName"/>, <see cref="UnitClassName"/> and <see cref="UnitSign"/>
    /// is defined in this unit config object.
    /// </summary>
    /// <param name="unitGroupName"><see cref="UnitGroupName"/> to check if defined.</param>
    /// <param name="unitClassName"><see cref="UnitClassName"/> to check if defined.</param>
    /// <param name="unitSign"><see cref="UnitSign"/> to check if defined.</param>
    /// <returns>Return true if definition exists, false otherwise.</returns>
    public bool UnitDefinitionExists(UnitGroupName unitGroupName, UnitClassName unitClassName, UnitSign unitSign)
    {
      if (!UnitSettings.UnitSettingExists(unitGroupName))
      {
        return false;
      }

      return UnitSystem.UnitSys.UnitExists(unitGroupName, unitClassName, unitSign);
    }

    /// <summary>
    /// Returns true if the <see cref="Unit"/> behind 
    /// <see cref="UnitSetting.UnitGroupName"/>, <see cref="UnitSetting.UnitClassName"/>
    /// and <see cref="UnitSetting.UnitSign"/> of the passed unit setting object
    /// is defined in this unit config object.
    /// </summary>
    /// <param name="unitSettingToCheck">Unit settings to check.</param>
    /// <returns>See description above.</returns>
    public bool IsUnitSettingSupported(UnitSetting unitSettingToCheck)
    {
      if (unitSettingToCheck == null)
      {
        return false;
      }
      return UnitDefinitionExists(
        unitSettingToCheck.UnitGroupName,
        unitSettingToCheck.UnitClassName,
        unitSettingToCheck.UnitSign);
    }


    #endregion Unit related Methods, properties




    #region GetAxUnitGroupNameValueItems Method


    /// <summary>
    /// Returns names of the assigned axes UnitGroups as a <see cref="ValueItemCollection"/>
    /// if any exists, otherwise returns an empty <see cref="ValueItemCollection"/>.
    /// </summary>
    /// <returns>See description above.</returns>
    public ValueItemCollection GetAxUnitGroupNameValueItems()
    {
      // An empty list is treated as a configuration error and throws, not returned as an empty
      // collection.
      if (SelectableAxUnitGroupNames.Count == 0)
      {
        throw new UnitSystemException(
          ReflectionLib.GetMethodFullName(1,
          "SelectableAxUnitGroupNames not defined for UnitConfigType = {0}.",
          UnitConfigType));
      }

      ValueItemCollection valueItemsUnitGroupText = new ValueItemCollection();

      foreach (UnitGroupName unitGroupName in SelectableAxUnitGroupNames)
      {
        if (!UnitSettings.Contains(unitGroupName.Key))
        {
          throw new UnitSystemException(
            ReflectionLib.GetMethodFullName(1,
            "UnitGroupName = {0} of SelectableAxUnitGroupNames not available for UnitConfigType = {1}.",
            unitGroupName, UnitConfigType));
        }
        else
        {
          UnitSetting axUnitSetting = UnitSettings[unitGroupName.Key];
          valueItemsUnitGroupText.Add(
            new ValueItem(axUnitSetting.UnitGroup.UnitGroupName.Key, axUnitSetting.UnitGroup.CaptionText, '=', false, false));
        }
      }

      return valueItemsUnitGroupText;
    }

    #endregion GetAxUnitGroupNameValueItems Method


    #region MapUnitConfig Method

    /// <summary>
    /// Maps the UnitSettings of this UnitConfig object to the UnitSettings of the passed unitConfig. Only the UnitSettings
    /// of this UnitConfig that can be found (and mapped) in unitConfigToMapFrom are mapped and the UnitSystem.UnitSys must be initialized correctly.
    /// </summary>
    /// <remarks>
    /// If any of the unitGroupFilterNamesToExclude are contained in a UnitSetting that belongs to this UnitConfig, 
    /// its UnitSign, UnitClassName and SecondaryAxUnitSignList properties are NOT modified.
    /// </remarks>
    /// <param name="unitConfigToMapFrom">UnitConfig to use for mapping.</param>
    /// <param name="unitGroupFilterNamesToExclude">Filter names of UnitGroups that must not be modified; can be null or zero length.</param>
    public void MapUnitConfig(UnitConfig unitConfigToMapFrom, string[] unitGroupFilterNamesToExclude)
    {
      UnitSetting unitSettingToMapTo = null;
      foreach (UnitSetting unitSettingToMapFrom in unitConfigToMapFrom.UnitSettings)
      {
        unitSettingToMapTo = GetActiveUnitSetting(unitSettingToMapFrom.UnitGroupName);
        // Groups missing here, or marked by any excluded filter name, are left unchanged. Only
        // sign, class and secondary list are copied.
        if (unitSettingToMapTo != null && !unitSettingToMapTo.HasUnitGroupFilterNames(unitGroupFilterNamesToExclude))
        {
          unitSettingToMapTo.UnitSign = unitSettingToMapFrom.UnitSign;
          unitSettingToMapTo.UnitClassName = unitSettingToMapFrom.UnitClassName;
          unitSettingToMapTo.SecondaryAxUnitSignList = unitSettingToMapFrom.SecondaryAxUnitSignList;
        }
      }
    }

    #endregion MapUnitConfig Method


    #region ApplyUnitSettingsToCrdSystem Method

    /// <summary>
    /// Applies changed <see cref="UnitSetting"/> for <see cref="CrdSystem.AllPrimaryAxes"/>
    /// and its <see cref="CrdAx.SecondaryAxes"/> of the passed <see cref="CrdSystem"/>.
    /// This method throws a <see cref="UnitSystemException"/> in case of wrong parameters.
    /// </summary>
    /// <param name="crdSys">Coordinate system which units are applied.</param>
    /// <exception cref="UnitSystemException">Throws a <see cref="UnitSystemException"/> in case of wrong parameters.</exception>
    /// <remarks>
    /// First, this method applies applied unit settings stored in this UnitConfig object
    /// to the primary axes. In a second step this method applies the unit settings of the
    /// primary axes unit settings to secondary axes.
    /// </remarks>
    public void ApplyUnitSettingsToCrdSystem(CrdSystem crdSys)
    {
      // current UnitSetting
      UnitSetting unitSettingNew = null;

      CrdAxCollection primAxes = crdSys.AllPrimaryAxes;

      // loop trough all configured primary axes
      foreach (CrdAx primAx in primAxes)
      {
        // With auto scale on, the axis follows this config's active setting. Otherwise a fresh
        // setting is built from the unit the axis itself holds, and the axis keeps its secondary
        // definitions.
        if (crdSys.IsAutoScale)
        {
          unitSettingNew = GetActiveUnitSetting(primAx.UnitGroupName);
          if (unitSettingNew == null)
          {
            throw new UnitSystemException(
              ReflectionLib.GetMethodFullName(1,
              "Cannot find ActiveUnitSetting for UnitGroupName = {0}.",
              primAx.UnitGroupName));
          }
        }
        else
        {
          unitSettingNew =
            GetNewUnitSetting(primAx.UnitGroupName, primAx.UnitClassName, primAx.UnitSign);

          if (unitSettingNew == null)
          {
            throw new UnitSystemException(
              ReflectionLib.GetMethodFullName(1,
              "Cannot find UnitSetting for UnitGroupName = {0} and UnitSign = {1}.",
              primAx.UnitGroupName, primAx.UnitSign));
          }

          // Must be set before the secondary loop below, which reads SecondaryAxUnitItemDefs from
          // unitSettingNew.
          unitSettingNew.SecondaryAxUnitItemDefs = primAx.SecondaryAxUnitItemDefs;
        }

        // call internal 'update code'
        primAx.SetUnitSetting(unitSettingNew);

        // ok, primary axis applied, now apply secondary axes using the secondaryAxOption
        if (primAx.SecondaryAxes.Count > 0)
        {
          UnitItemDefCollection secondaryUnitSigns = unitSettingNew.SecondaryAxUnitItemDefs;

          for (int i = 0; i < primAx.SecondaryAxes.Count; i++)
          {
            // Secondary axes are paired with unit definitions by index. Extra axes, or definitions
            // the group doesn't know, fall back to the primary axis unit.
            if (i < secondaryUnitSigns.Count &&
              unitSettingNew.UnitGroup.UnitItemDefExists(secondaryUnitSigns[i]))
            {
              primAx.SecondaryAxes[i].SetUnitSetting(
                GetNewUnitSetting(unitSettingNew.UnitGroupName,
                  secondaryUnitSigns[i].UnitClassName,
                  secondaryUnitSigns[i].UnitSign));
            }
            else // mapping failed, so apply parent axis unit
            {
              primAx.SecondaryAxes[i].SetUnitSetting(unitSettingNew);
            }
          }
        }
      }
    }

    #endregion ApplyUnitSettingsToCrdSystem Method



    #region ConvertValueToOtherUnitConfig Method

    /// <summary>
    /// Converts the passed value using unitGroupName to find the relevant unitSetting in both UnitConfig (this
    /// and otherUnitConfig) objects.
    /// </summary>
    /// <param name="unitGroupName">UnitGroupName to use for conversion.</param>
    /// <param name="otherUnitConfig">UnitConfig to convert to.</param>
    /// <param name="valueToBeConverted">Value to convert.</param>
    /// <returns>Converted value.</returns>
    public double ConvertValueToOtherUnitConfig(UnitGroupName unitGroupName, UnitConfig otherUnitConfig, double valueToBeConverted)
    {
      UnitSetting unitSettingThis = GetActiveUnitSetting(unitGroupName);
      UnitSetting unitSettingOther = otherUnitConfig.GetActiveUnitSetting(unitGroupName);

      //Converting value to other UnitConfig:
      double valueInBase = unitSettingThis.ToBaseUnitValue(valueToBeConverted);
      return unitSettingOther.ToUnitValue(valueInBase);
    }

    #endregion ConvertValueToOtherUnitConfig Method



    #region SetHydraulicUnitSettingsToNonDimUnits and SetHydraulicUnitSettingsToBaseUnits Methods

    /// <summary>
    /// This method only changes unit settings if <see cref="UnitConfig.IsNonDimHydraulicUnitSupported"/> is true.
    /// </summary>
    public void SetHydraulicUnitSettingsToNonDimUnits()
    {
      foreach (UnitSetting unitSetting in UnitSettings)
      {
        if (IsNonDimHydraulicUnitSupported(unitSetting))
        {
          unitSetting.UnitSign = UnitSign.NonDim;
        }
      }
    }

    /// <summary>
    /// This method only changes unit settings if <see cref="UnitConfig.IsNonDimHydraulicUnitSupported"/> is true.
    /// </summary>
    public void SetHydraulicUnitSettingsToBaseUnits()
    {
      foreach (UnitSetting unitSetting in UnitSettings)
      {
        if (IsNonDimHydraulicUnitSupported(unitSetting))
        {
          // Sets only the sign; the class name is not reset along with it.
          unitSetting.UnitSign = unitSetting.UnitGroup.BaseUnitClass.BaseUnit.UnitSign;
        }
      }
    }

    /// <summary>
    /// Calls UnitSetting.UnitSign = UnitGroup.BaseUnitClass.BaseUnit.UnitSign for all
    /// UnitSetting objects in UnitSettings collection.
    /// </summary>
    public void SetAllUnitSettingsToBaseUnits()
    {
      foreach (UnitSetting unitSetting in UnitSettings)
      {
        unitSetting.UnitSign = unitSetting.UnitGroup.BaseUnitClass.BaseUnit.UnitSign;
      }
    }

    #endregion SetHydraulicUnitSettingsToNonDimUnits and SetHydraulicUnitSettingsToBaseUnits Methods


    #region CloneObjectGraph Method


    /// <summary>
    /// Creates a new object with the same unique identifier but using new instances
    /// for its properties.
    /// </summary>
    /// <returns>New UnitConfig object as deep clone of this object.</returns>
    /// <exception cref="System.Exception">Throws regular xml-exceptions.</exception>
    public UnitConfig CloneObjectGraph()
    {
      // The deep copy is made by an XML round trip. IgnoreUnitConversion and the fluid values are
      // not part of the XML, so they are copied by hand after loading.
      string unitConfigSerialized = XmlLib.ToSerializedXmlString(this, "UnitConfig", "UTF-16", "0");

      UnitConfig unitConfigClone = new UnitConfig(this.UnitConfigType);
      XmlLib.FromSerializedXmlString(unitConfigClone, unitConfigSerialized);
      unitConfigClone.Key = Key;

      // These setters are applied after deserialization. They pass their values on to every
      // setting, including the ones the XML load created.
      unitConfigClone.IgnoreUnitConversion = IgnoreUnitConversion;
      unitConfigClone.SetFluidConversionProperties(DensityBU, GravityBU, InletPressBU);

      return unitConfigClone;
    }

    #endregion CloneObjectGraph Method


    #region CreateBaseUnitConfig

    /// <summary>
    /// Create a base unit config object using this unit config.
    /// </summary>
    /// <returns>A unit config object containing the same unit groups but with base unit settings assigned.</returns>
    public UnitConfig CreateBaseUnitConfig()
    {
      UnitConfig unitConfigBase = CloneObjectGraph();
      unitConfigBase.SetAllUnitSettingsToBaseUnits();
      return unitConfigBase;
    }

    #endregion CreateBaseUnitConfig

    #region GetActiveUnitSetting, GetNewUnitSetting_ByUnitSettingString and GetNewUnitSetting Methods


    /// <summary>
    /// Returns the currently assigned <see cref="UnitSetting"/> for the passed <see cref="UnitGroupName"/>
    /// by checking its key. If <see cref="UnitGroupName"/> or coresponding <see cref="UnitSetting"/>
    /// object not found, null is returned.
    /// </summary>
    /// <param name="unitGroupName"><see cref="UnitGroupName"/> to check.</param>
    /// <returns>See description above.</returns>
    public UnitSetting GetActiveUnitSetting(UnitGroupName unitGroupName)
    {
      if (UnitGroupName.IsNullOrEmpty(unitGroupName) || !UnitSettings.Contains(unitGroupName.Key))
      {
        return null;
      }
      else
      {
        return UnitSettings[unitGroupName.Key];
      }
    }

    /// <summary>
    /// Returns a new <see cref="UnitSetting"/> object based on parsing the passed
    /// unitSettingString.
    /// If unitSettingString cannot be parsed, null is returned.
    /// If the UnitGroup, UnitClass or UnitSign of the string is not found, null is returned as well.
    /// </summary>
    /// <param name="unitSettingString">String of the form 'UnitGroupName=UnitSign'. In this case the default UnitClass setting will be retrieved.</param>
    /// <returns>See description above.</returns>
    public UnitSetting GetNewUnitSetting_ByUnitSettingString(string unitSettingString)
    {
      UnitGroupName unitGroupName;
      UnitClassName unitClassName;
      UnitSign unitSign;

      if (!UnitSystem.SplitUnitSettingString(unitSettingString, out unitGroupName, out unitClassName, out unitSign))
      {
        return null;
      }

      if (UnitSystem.UnitSys.UnitExists(unitGroupName, unitClassName, unitSign))
      {
        return GetNewUnitSetting(unitGroupName, unitClassName, unitSign);
      }

      return null; // unit or group not found or unitSettingString invalid to convert 
    }


    /// <summary>
    /// Returns a new <see cref="UnitSetting"/> object based on already defined ones
    /// using this object by passing a new valid unit sign.
    /// If unit sign not valid, null is returned.
    /// </summary>
    /// <param name="unitGroupName">The <see cref="UnitGroupName"/> to use.</param>
    /// <param name="unitClassName">The <see cref="UnitClassName"/> to use.</param>
    /// <param name="unitSign">The <see cref="UnitSign"/> to use.</param>
    /// <returns>See description above.</returns>
    public UnitSetting GetNewUnitSetting(
      UnitGroupName unitGroupName,
      UnitClassName unitClassName,
      UnitSign unitSign)
    {
      // check if unitGroupName valid
      if (UnitSettings.FindUnitSetting(unitGroupName) == null)
      {
        return null;
      }

      // check if unit sign valid
      if (!UnitSystem.UnitSys.UnitExists(unitGroupName, unitClassName, unitSign))
      {
        return null;
      }

      // Copies the existing setting shallowly and changes only the class and sign, so the stored
      // setting itself is left untouched.
      UnitSetting unitSettingNew = UnitSettings.
        FindUnitSetting(unitGroupName).CloneShallow();
      unitSettingNew.UnitClassName = unitClassName;
      unitSettingNew.UnitSign = unitSign;

      return unitSettingNew;
    }

    #endregion GetActiveUnitSetting and GetNewUnitSetting Methods



    #region GetActiveUnit Method


    /// <summary>
    /// Returns the currently assigned <see cref="Unit"/> for the passed <see cref="UnitGroupName"/>
    /// by checking its key. If <see cref="UnitGroupName"/> or coresponding <see cref="Unit"/>
    /// object not found, null is returned.
    /// </summary>
    /// <param name="unitGroupName"><see cref="UnitGroupName"/> to check.</param>
    /// <returns><see cref="Unit"/> object.</returns>
    public Unit GetActiveUnit(UnitGroupName unitGroupName)
    {
      // unitGroupName must not be null here, because .Key is read without the null check that
      // GetActiveUnitSetting does.
      if (!UnitSettings.Contains(unitGroupName.Key))
      {
        return null;
      }
      return UnitSettings[unitGroupName.Key].Unit;
    }

    #endregion GetActiveUnit Method



    #region Web manager units

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set pump flow values.
    /// </summary>
    public UnitSetting UnitSettingPumpFlow
    {
      get { return GetActiveUnitSetting(UnitGroupName.PumpFlow); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set pump head values.
    /// </summary>
    public UnitSetting UnitSettingPumpHead
    {
      get { return GetActiveUnitSetting(UnitGroupName.PumpHead); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set efficiency values.
    /// </summary>
    public UnitSetting UnitSettingPumpEfficiency
    {
      get { return GetActiveUnitSetting(UnitGroupName.PumpEfficiency); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set NPSH values.
    /// </summary>
    public UnitSetting UnitSettingPumpNpsh
    {
      get { return GetActiveUnitSetting(UnitGroupName.PumpNpsh); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set pump power values.
    /// </summary>
    public UnitSetting UnitSettingPumpPower
    {
      get { return GetActiveUnitSetting(UnitGroupName.PumpPower); }
    }
    
    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set pump specific speed values.
    /// </summary>
    public UnitSetting UnitSettingPumpSpecificSpeed
    {
      get { return GetActiveUnitSetting(UnitGroupName.PumpSpecificSpeed); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set pump specific speed values (US units).
    /// </summary>
    public UnitSetting UnitSettingPumpSpecificSpeedUS
    {
      get { return GetActiveUnitSetting(UnitGroupName.PumpSpecificSpeedUS); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set pump speed values.
    /// </summary>
    public UnitSetting UnitSettingPumpSpeed
    {
      get { return GetActiveUnitSetting(UnitGroupName.PumpSpeed); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set suction specific speed values.
    /// </summary>
    public UnitSetting UnitSettingSuctionSpecificSpeed
    {
      get { return GetActiveUnitSetting(UnitGroupName.SuctionSpecificSpeed); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set fluid density.
    /// </summary>
    public UnitSetting UnitSettingFluidDensity
    {
      get { return GetActiveUnitSetting(UnitGroupName.FluidDensity); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set fluid pressure.
    /// </summary>
    public UnitSetting UnitSettingFluidPressure
    {
      get { return GetActiveUnitSetting(UnitGroupName.FluidPressure); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set fluid temperature.
    /// </summary>
    public UnitSetting UnitSettingFluidTemperature
    {
      get { return GetActiveUnitSetting(UnitGroupName.FluidTemperature); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set fluid kinematic viscosity.
    /// </summary>
    public UnitSetting UnitSettingFluidKinViscosity
    {
      get { return GetActiveUnitSetting(UnitGroupName.FluidKinViscosity); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set fluid dynamic viscosity.
    /// </summary>
    public UnitSetting UnitSettingFluidDynViscosity
    {
      get { return GetActiveUnitSetting(UnitGroupName.FluidDynViscosity); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set gravity.
    /// </summary>
    public UnitSetting UnitSettingGravity
    {
      get { return GetActiveUnitSetting(UnitGroupName.Gravity); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set general pressure values.
    /// </summary>
    public UnitSetting UnitSettingPressure
    {
      get { return GetActiveUnitSetting(UnitGroupName.Pressure); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set general volume flow values.
    /// </summary>
    public UnitSetting UnitSettingVolumeFlow
    {
      get { return GetActiveUnitSetting(UnitGroupName.VolumeFlow); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set dimensions.
    /// </summary>
    public UnitSetting UnitSettingDimension
    {
      get { return GetActiveUnitSetting(UnitGroupName.Dimension); }
    }

    /// <summary>
    /// Defines what unit setting object is used for web manager to display/set specific heat.
    /// </summary>
    public UnitSetting UnitSettingSpecificHeat
    {
      get { return GetActiveUnitSetting(UnitGroupName.SpecificHeat); }
    }

    #endregion Web manager units



    #region SaveToIniFile method

    /// <summary>
    /// Saves the active <see cref="UnitItemDef"/> to an ini-file.
    /// </summary>
    /// <param name="iniFileSpec">Name of the ini-file.</param>
    /// <param name="unitSettingSectionName">Section in the ini-file where the settings shall be saved.</param>
    public void SaveToIniFile(string iniFileSpec, string unitSettingSectionName)
    {
      foreach (UnitSetting unitSetting in UnitSettings)
      {
        GenLib.WriteIniEntry(iniFileSpec,
          unitSettingSectionName, unitSetting.UnitGroupName.Key, unitSetting.UnitItemDef.UnitItemDefString);
        // The secondary list is written only when it is non-empty. On reading, a missing key falls
        // back to the current list, so an empty list is never saved explicitly.
        if (unitSetting.SecondaryAxUnitSignList.Length > 0)
        {
          GenLib.WriteIniEntry(iniFileSpec,
            unitSettingSectionName,
            String.Format("{0}_SecondaryAxUnitSignList", unitSetting.UnitGroupName),
            unitSetting.SecondaryAxUnitSignList);
        }
      }
    }

    #endregion SaveToFile
    #region InitFromIniFile method

    /// <summary>
    /// Initializes the file specific to <see cref="UnitItemDef"/> and 
    /// <see cref="UnitSetting.SecondaryAxUnitSignList"/> from an ini-file.
    /// </summary>
    /// <param name="iniFileSpec">Name of the ini-file.</param>
    /// <param name="unitSettingSectionName">Section in the ini-file from where the settings shall be read.</param>
    /// <param name="allowNonDimHydraulicUnitSettings">If false, non-dimensional units are ignored
    /// otherwise they are used. E.g. this parameter must be set to false if SAT is performing.</param>
    public void InitFromIniFile(string iniFileSpec, string unitSettingSectionName, bool allowNonDimHydraulicUnitSettings)
    {
      foreach (UnitSetting unitSetting in UnitSettings)
      {
        string itemString = GenLib.ReadIniEntry(iniFileSpec,
          unitSettingSectionName, unitSetting.UnitGroupName.Key, "");

        // An empty result means the key is absent. The setting then keeps its current unit.
        if (itemString.Length != 0) // entry found
        {
          UnitItemDef unitItemDef = new UnitItemDef(itemString);

          if (!unitItemDef.UnitSign.IsEmpty)
          {

            // An entry may hold only a sign. In that case the class is derived from the sign, but
            // only after checking that the sign exists in this group; entries that don't exist are
            // skipped.
            if (unitItemDef.UnitClassName.IsEmpty)
            {
              if (!UnitSystem.UnitSys.UnitExists(unitSetting.UnitGroupName, unitItemDef))
              {
                continue;
              }
              unitItemDef.UnitClassName =
                UnitSystem.UnitSys.GetUnitClass(unitSetting.UnitGroupName, UnitClassName.None, unitItemDef.UnitSign).UnitClassName;
            }

            if (UnitSystem.UnitSys.UnitExists(unitSetting.UnitGroupName, unitItemDef))
            {
              // use base-unit in case of fan applications
              if (UnitSign.IsEqual(unitItemDef.UnitSign, UnitSign.NonDim) &&
                          IsNonDimHydraulicUnitSupported(unitSetting) &&
                          !allowNonDimHydraulicUnitSettings)
              {
                unitItemDef.UnitSign = unitSetting.UnitGroup.BaseUnitClass.BaseUnit.UnitSign;
              }

              // first apply primary axis unit which depends configured AxDef-objects
              unitSetting.UnitSign = unitItemDef.UnitSign;
              unitSetting.UnitClassName = unitItemDef.UnitClassName;

              // backup currently set axUnitGroup
              string axUnitGroupSecUnits = unitSetting.SecondaryAxUnitSignList;
              // first retrieve secondary axis unit list
              unitSetting.SecondaryAxUnitSignList =
                GenLib.ReadIniEntry(iniFileSpec,
                unitSettingSectionName,
                String.Format("{0}_SecondaryAxUnitSignList", unitSetting.UnitGroupName), axUnitGroupSecUnits);
            }
          } // unit sign empty
        }
      } // loop trough all specified UnitGroup
    }

    #endregion InitFromIniFile
    #region SaveDefaultUnitSettings method


    /// <summary>
    /// Stores the passed unitConfigType to default units.
    /// </summary>
    /// <param name="unitConfigType"><see cref="UnitConfigType"/> to store.</param>
    /// <exception cref="System.Exception">Throws a regular <see cref="System.IO.IOException"/> in case of writing problems.</exception>
    public void SaveDefaultUnitSettings(UnitConfigType unitConfigType)
    {
      SaveToIniFile(GenLib.GetAppIniSpec(), String.Format("DefaultUnitConfig_{0}", unitConfigType));
    }

    #endregion SaveDefaultUnitSettings method
    #region ApplyDefaultUnitSettings method


    /// <summary>
    /// Applies the default config <see cref="UnitSetting"/> for the relevant 
    /// passed <see cref="UnitConfigType"/> to this object.
    /// </summary>
    /// <param name="unitConfigType"><see cref="UnitConfigType"/> to apply as default.</param>
    /// <param name="allowNonDimHydraulicUnitSettings">If false, non-dimensional units are ignored
    /// otherwise they are used. E.g. this parameter must be set to false if SAT is performing.</param>
    /// <exception cref="System.Exception">Throws a regular <see cref="System.IO.IOException"/> in case of reading problems.</exception>
    public void ApplyDefaultUnitSettings(UnitConfigType unitConfigType, bool allowNonDimHydraulicUnitSettings)
    {
      InitFromIniFile(GenLib.GetAppIniSpec(), String.Format("DefaultUnitConfig_{0}", unitConfigType), allowNonDimHydraulicUnitSettings);
    }

    #endregion ApplyDefaultUnitSettings method
    #region DefaultUnitSettingExists method

    /// <summary>
    /// Returns true if the passed unitConfigType can be found in the related
    /// Ini-file (persistence store). False if none of the unitConfigType entries could
    /// be found.
    /// </summary>
    /// <param name="unitConfigType"><see cref="UnitConfigType"/> to check if exists.</param>
    /// <returns>See method description.</returns>
    public bool DefaultUnitSettingExists(UnitConfigType unitConfigType)
    {
      string[] unitSettingNames =
        GenLib.ReadIniEntryList(GenLib.GetAppIniSpec(), String.Format("DefaultUnitConfig_{0}", unitConfigType));

      // True as soon as the section has at least one entry. It does not check whether every group
      // is covered.
      return unitSettingNames.Length > 0;
    }

    #endregion DefaultUnitSettingExists method


    #region FormatWithUSign Method


    /// <summary>
    /// Returns the formatted text with the unit sign of the unit setting belonging to the specifed
    /// unit group.
    /// If no unit group or no unit setting is available, the formatted text is returned without a unit sign.
    /// </summary>
    /// <param name="unitGroupName">UnitGroupName to specify the unit group.</param>
    /// <param name="formatText">Text to format.</param>
    /// <param name="valuesInBaseUnit">Values to use as parameters for the format string.</param>
    /// <returns>See description above.</returns>
    public string FormatWithUSign(UnitGroupName unitGroupName, string formatText, params double[] valuesInBaseUnit)
    {
      // A group that isn't found gives the text without a unit sign. The values are not inserted
      // in that case.
      if (UnitSettings.Contains(unitGroupName.Key))
      {
        return UnitSettings[unitGroupName.Key].FormatWithUSign(formatText, valuesInBaseUnit);
      }
      else
      {
        return formatText;
      }
    }

    #endregion FormatWithUSign Method
    #region ToString methods

    /// <summary>
    /// Returns "???" if none of the units could be found.
    /// Converts input value from base unit value to the specifed unit
    /// and returns formatted string (incl. rounding).
    /// </summary>
    /// <param name="unitGroupName"><see cref="UnitGroupName"/> to use for conversion</param>
    /// <param name="unitClassName"><see cref="UnitClassName"/> to use for conversion.</param>
    /// <param name="unitSign"><see cref="UnitSign"/> to use for conversion.</param>
    /// <param name="valueInBaseUnit">Base unit value to convert.</param>
    /// <returns>Formatted value string.</returns>
    public string ToString(UnitGroupName unitGroupName, UnitClassName unitClassName, UnitSign unitSign, double valueInBaseUnit)
    {
      // Requires the group to have a setting in this config as well as the unit to exist globally.
      // Otherwise "???" is returned.
      if (UnitDefinitionExists(unitGroupName, unitClassName, unitSign))
      {
        Unit unit = UnitSystem.UnitSys.GetUnit(unitGroupName, unitClassName, unitSign);
        return ConvLib.MkString(unit.GetUnitValue(valueInBaseUnit), unit.Round);
      }

      // default return value to indicate an error
      return "???";
    }

    /// <summary>
    /// Returns "???" if none of the units could be found.
    /// Converts input value from base unit value to formatted string (incl. rounding).
    /// </summary>
    /// <param name="unitGroupName"><see cref="UnitGroupName"/> that defines what unit is used in the currently active unit setting.</param>
    /// <param name="valueInBaseUnit">Base unit value to convert.</param>
    /// <returns>Formatted value string.</returns>
    public string ToString(UnitGroupName unitGroupName, double valueInBaseUnit)
    {
      UnitSetting unitSetting = UnitSettings.FindUnitSetting(unitGroupName);
      if (unitSetting == null)
      {
        return "???";
      }
      return unitSetting.ToString(valueInBaseUnit);
    }

    /// <summary>
    /// Returns "???" if none of the units could be found.
    /// Converts input value from base unit value and returns value string and unit sign.
    /// </summary>
    /// <param name="unitGroupName"><see cref="UnitGroupName"/> that defines what unit is used in the currently active unit setting.</param>
    /// <param name="valueInBaseUnit">Base unit value to convert.</param>
    /// <returns>See description above.</returns>
    public string ToStringUnitSignText(UnitGroupName unitGroupName, double valueInBaseUnit)
    {
      UnitSetting unitSetting = UnitSettings.FindUnitSetting(unitGroupName);
      if (unitSetting == null)
      {
        return "???";
      }
      return unitSetting.ToStringUnitSignText(valueInBaseUnit);
    }

    /// <summary>
    /// Returns "???" if none of the units could be found.
    /// Converts input value from base unit value and returns value string, unit sign and unit long name.
    /// </summary>
    /// <param name="unitGroupName"><see cref="UnitGroupName"/> that defines what unit is used in the currently active unit setting.</param>
    /// <param name="valueInBaseUnit">Base unit value to convert.</param>
    /// <returns>See description above.</returns>
    public string ToStringUnitSignTextB(UnitGroupName unitGroupName, double valueInBaseUnit)
    {
      UnitSetting unitSetting = UnitSettings.FindUnitSetting(unitGroupName);
      if (unitSetting == null)
      {
        return "???";
      }
      return unitSetting.ToStringUnitSignTextB(valueInBaseUnit);
    }

    #endregion ToString methods

    #region GetActiveUnitSignText methods

    /// <summary>
    /// Returns "???" if no unit setting could be found.
    /// </summary>
    /// <param name="unitGroupName">Name of the unit group.</param>
    /// <returns>See description above.</returns>
    /// <remarks>Use UnitGroup.BaseUnitClass.BaseUnit.UnitSignText as method to retrieve base signs</remarks>
    public string GetActiveUnitSignText(UnitGroupName unitGroupName)
    {
      UnitSetting unitSetting = UnitSettings.FindUnitSetting(unitGroupName);
      if (unitSetting == null)
      {
        return "???";
      }
      return unitSetting.UnitSignText;
    }


    /// <summary>
    /// Returns "[???]" if no unit setting could be found.
    /// </summary>
    /// <param name="unitGroupName">Name of the unit group.</param>
    /// <returns>See description above.</returns>
    /// <remarks>Use UnitGroup.BaseUnitClass.BaseUnit.UnitSignTextB as method to retrieve base signs</remarks>
    public string GetActiveUnitSignTextB(UnitGroupName unitGroupName)
    {
      UnitSetting unitSetting = UnitSettings.FindUnitSetting(unitGroupName);
      if (unitSetting == null)
      {
        return "[???]";
      }
      return unitSetting.UnitSignTextB;
    }

    #endregion GetActiveUnitSignText methods


    #region ApplyUnitSettings Method

    /// <summary>
    /// Applies units if unit system control supports Unit, Group or Custom.
    /// </summary>
    /// <param name="unitSystemControl">Unit system that holds an unit system object.</param>
    public void ApplyUnitSettings(IUnitSystemControl unitSystemControl)
    {
      // Controls without a group name are ignored. A named group that is missing throws.
      if (!UnitGroupName.IsNullOrEmpty(unitSystemControl.UnitGroupName))
      {
        UnitSetting unitSetting = GetActiveUnitSetting(unitSystemControl.UnitGroupName);
        if (unitSetting != null)
        {
          unitSystemControl.SetUnitValueConverter(unitSetting.CreateUnitValueConverter());
        }
        else
        {
          throw new UnitSystemException(
            ReflectionLib.GetMethodFullName(1,
            "Cannot find UnitGroupName '{0}'.", unitSystemControl.UnitGroupName));
        }
      }
    }

    #endregion ApplyUnitSettings Method


    #region ToXml/FromXml Methods

    /// <summary>
    /// Represents this object as xml element.
    /// </summary>
    /// <param name="xElement">XmlElement to write to.</param>
    public void ToXml(System.Xml.XmlElement xElement)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);
        UnitSettings.ToXml(XmlLib.AddChildElement(xElement, "UnitSettings"), "UnitSetting");
      }
      catch (UnitSystemException)
      {
        throw;
      }
      catch (System.Exception ex)
      {
        throw new UnitSystemException(ex);
      }
    }

    /// <summary>
    /// Initializes this object from the passed xml element.
    /// </summary>
    /// <param name="xElement">XmlElement to init from.</param>
    /// <exception cref="UnitSystemException">Throws a <see cref="UnitSystemException"/> in case of reading errors or inconsistencies in the
    /// passed xElement.</exception>
    /// <exception cref="System.Exception">Throws other exepctions in case of errors.</exception>
    public void FromXml(System.Xml.XmlElement xElement)
    {
      // A null element leaves the object as it is, without throwing.
      if (xElement == null) { return; }
      try
      {
        XmlLib.InitObjectFromXmlElement(this, xElement);
        UnitSettings.FromXml(XmlLib.GetChildElement(xElement, "UnitSettings"), "UnitSetting");
      }
      catch (UnitSystemException)
      {
        throw;
      }
      catch (System.Exception ex)
      {
        throw new UnitSystemException(ex);
      }
    }

    #endregion ToXml/FromXml Methods


    #region Static creation methods

    /// <summary>
    /// Returns a <see cref="UnitConfig"/> object based on configured <see cref="Unit"/>'s that 
    /// are declared in <see cref="UnitSystem.Unit.LoadUnitGroup"/> of the passed <see cref="UnitConfigType"/>.
    /// </summary>
    /// <param name="unitConfigType">See description above.</param>
    /// <returns>See description above.</returns>
    public static UnitConfig GetUnitConfigMappingSI(UnitConfigType unitConfigType)
    {
      UnitConfig unitConfig = new UnitConfig(unitConfigType);

      Object[] typesMapping = pGetUnitConfigMappingTypes();

      // Steps over one triple at a time; offset 1 selects the SI sign of the row.
      for (int i = 0; i < typesMapping.Length; i = i + 3)
      {
        // Passing a null class name together with a sign makes AddUnitSetting look the unit class
        // up from the sign alone.
        unitConfig.AddUnitSetting((UnitGroupName)typesMapping[i], (UnitClassName)null, (UnitSign)typesMapping[i + 1]);
      }

      return unitConfig;
    }

    /// <summary>
    /// Returns a <see cref="UnitConfig"/> object based on configured <see cref="Unit"/>'s that 
    /// are declared in <see cref="UnitSystem.Unit.LoadUnitGroup"/> of the passed <see cref="UnitConfigType"/>.
    /// </summary>
    /// <param name="unitConfigType">See description above.</param>
    /// <returns>See description above.</returns>
    public static UnitConfig GetUnitConfigMappingUS(UnitConfigType unitConfigType)
    {
      UnitConfig unitConfig = new UnitConfig(unitConfigType);

      Object[] typesMapping = pGetUnitConfigMappingTypes();

      for (int i = 0; i < typesMapping.Length; i = i + 3)
      {
        // Offset 2 selects the US sign. Rows where both signs are equal (percent, rpm, NonDim)
        // give the same unit in both configs.
        unitConfig.AddUnitSetting((UnitGroupName)typesMapping[i], (UnitClassName)null, (UnitSign)typesMapping[i + 2]);
      }

      return unitConfig;
    }

    /// <summary>
    /// Flat table read in triples: [group, SI sign, US sign]. Callers step by 3 and pick offset 1
    /// for SI or offset 2 for US, so every row must keep exactly three entries. A missing or extra
    /// entry shifts every later group and breaks the casts. Example: PumpFlow sits at index 0, m3_h
    /// at 1, USGPM at 2, and PumpHead starts at 3.
    /// </summary>
    private static Object[] pGetUnitConfigMappingTypes()
    {
      //user defined value mapping between unit item defs and values (e.g. used in xml-init files)
      return new object[]{
      UnitGroupName.PumpFlow, UnitSign.m3_h, UnitSign.USGPM,
      UnitGroupName.PumpHead, UnitSign.head_m, UnitSign.head_ft,
      UnitGroupName.PumpEfficiency, UnitSign.percent, UnitSign.percent,
      UnitGroupName.PumpNpsh, UnitSign.head_m, UnitSign.head_ft,
      UnitGroupName.PumpPower, UnitSign.kWatt, UnitSign.BHP,
      UnitGroupName.PumpSpecificSpeed, UnitSign.nq, UnitSign.nq,
      UnitGroupName.PumpSpecificSpeedUS, UnitSign.NsUS, UnitSign.NsUS,
      UnitGroupName.PumpSpeed, UnitSign.rpm, UnitSign.rpm,
      UnitGroupName.SuctionSpecificSpeed, UnitSign.Nss, UnitSign.NssUS,
      UnitGroupName.VolumeFlow, UnitSign.m3_h, UnitSign.USGPM,
      UnitGroupName.MassFlow, UnitSign.kg_s, UnitSign.lb_s,
      UnitGroupName.FluidDensity, UnitSign.kg_m3, UnitSign.lb_in3,
      UnitGroupName.FluidPressure, UnitSign.bar, UnitSign.lb_sqin,
      UnitGroupName.FluidTemperature, UnitSign.Celsius, UnitSign.Farenheit,
      UnitGroupName.FluidKinViscosity, UnitSign.mm2_s, UnitSign.cStokes,
      UnitGroupName.FluidDynViscosity, UnitSign.kg_ms, UnitSign.lb_fts,
      UnitGroupName.Gravity, UnitSign.m_s2, UnitSign.ft_s2,
      UnitGroupName.Dimension, UnitSign.mm, UnitSign.inch,
      UnitGroupName.Area, UnitSign.m2, UnitSign.sqin,
      UnitGroupName.Volume, UnitSign.m3, UnitSign.cuin,
      UnitGroupName.Mass, UnitSign.kg, UnitSign.lb,
      UnitGroupName.Force, UnitSign.Newton, UnitSign.lbf,
      UnitGroupName.Pressure, UnitSign.bar, UnitSign.lb_sqin,
      UnitGroupName.SuctionPressure, UnitSign.bar, UnitSign.lb_sqin,
      UnitGroupName.DischargePressure, UnitSign.bar, UnitSign.lb_sqin,
      UnitGroupName.Energy, UnitSign.Joule, UnitSign.BTU,
      UnitGroupName.SpecificHeat, UnitSign.J_kgK, UnitSign.BTU_lbF,
      UnitGroupName.ElectricVoltage, UnitSign.Volt, UnitSign.Volt,
      UnitGroupName.ElectricCurrent, UnitSign.Ampere, UnitSign.Ampere,
      UnitGroupName.NoiseLevel, UnitSign.NonDim, UnitSign.NonDim,
      UnitGroupName.SolidBorne, UnitSign.NonDim, UnitSign.NonDim,
      UnitGroupName.MechStress, UnitSign.mech_N_mm2, UnitSign.mech_psi,
      UnitGroupName.MechTorque, UnitSign.mech_Nm, UnitSign.mech_ftlb };
    }

    /// <summary>
    /// Returns a <see cref="UnitConfig"/> object using the unit settings of the passed crd system.
    /// </summary>
    /// <param name="crdSys"><see cref="CrdSystem"/> that defines the units.</param>
    /// <returns>See description above.</returns>
    public static UnitConfig CreateUnitConfigCrdSystem(CrdSystem crdSys)
    {
      // init unit property (GraphControl will be refreshed after this has been done)
      UnitConfig crdSysUnitConfig = new UnitConfig(UnitConfigType.CrdSystem);
      foreach (CrdAx crdAx in crdSys.AllPrimaryAxes)
      {
        // check if unit group not already added (e.g. TimeSpentInCavitations and MdiEsaSuctionPressure use the same unit group)
        UnitSetting unitSetting = crdSysUnitConfig.GetActiveUnitSetting(crdAx.UnitGroupName);
        // Several axes can share one group. Only the first axis of a group sets its unit and
        // secondary definitions; later ones are skipped, which also avoids the duplicate exception
        // in AddUnitSetting.
        if (unitSetting == null)
        {
          // AddUnitSetting in UnitConfig will format the Axis texts
          unitSetting = crdSysUnitConfig.AddUnitSetting(crdAx.UnitGroupName, crdAx.UnitClassName, crdAx.UnitSign);
          unitSetting.SecondaryAxUnitItemDefs = crdAx.SecondaryAxUnitItemDefs;
        }
      }
      return crdSysUnitConfig;
    }


    /// <summary>
    /// Returns the <see cref="UnitSetting"/> of the base unit for given <see cref="UnitGroupName"/>.
    /// </summary>
    /// <param name="unitGroupName"><see cref="UnitGroupName"/> to be used.</param>
    /// <returns>Unit setting of the base unit.</returns>
    public static UnitSetting GetBaseUnitSetting(UnitGroupName unitGroupName)
    {
      Unit baseUnit = UnitSystem.UnitSys.GetUnitGroup(unitGroupName).BaseUnitClass.BaseUnit;
      UnitSetting unitSetting = new UnitSetting(unitGroupName, baseUnit.ParentUnitClassName, baseUnit.UnitSign);
      return unitSetting;
    }

    #endregion Static creation methods


    #region CompareUnitSettings Method

    /// <summary>
    /// Compares the <see cref="UnitSetting"/> objects of the two passed <see cref="UnitConfig"/> objects.
    /// Returns true if the UnitSettings are equal, false otherwise. 
    /// For all uncommon UnitSettings, UnitSettingRef and UnitSettingsToCompare are added to the passed
    /// unitSettingsRef and unitSettingsToCompare containers.
    /// </summary>
    /// <param name="unitConfigRef"><see cref="UnitConfig"/> object as reference for comparison.</param>
    /// <param name="unitConfigToCompare"><see cref="UnitConfig"/> object that should be compared.</param>
    /// <param name="unitSettingsRef"><see cref="UnitSettingCollection"/> that should be filled with uncommon entries from unitConfigRef.</param>
    /// <param name="unitSettingsToCompare"><see cref="UnitSettingCollection"/> that should be filled with uncommon entries from unitConfigToCompare.</param>
    /// <returns>True if the UnitSettings are equal (same units), false otherwise.</returns>
    /// <remarks>
    /// A UnitSetting is uncommon if the units within UnitSettingRef and UnitSettingToCompare are different. If within unitConfigToCompare
    /// a unit setting is defined for the unit group of a UnitSettingRef but the unit definition behind the unit setting is not supported within
    /// unitSettingRef, then UnitSettingToCompare is added with an empty unit (UnitItemDef is None = passed as empty UnitItemDef).
    /// </remarks>
    public static bool CompareUnitSettings(
      UnitConfig unitConfigRef,
      UnitConfig unitConfigToCompare,
      UnitSettingCollection unitSettingsRef,
      UnitSettingCollection unitSettingsToCompare)
    {
      unitSettingsRef.Clear();
      unitSettingsToCompare.Clear();

      // Only groups of the reference config are walked. Groups that exist only in
      // unitConfigToCompare are never reported.
      foreach (UnitSetting unitSetting in unitConfigRef.UnitSettings)
      {
        // if unit group found in unit config to compare
        if (unitConfigToCompare.IsUnitSettingSupported(unitSetting))
        {
          // IsUnitSettingSupported returned true, so a setting for this group exists in
          // unitConfigToCompare and indexing by key cannot miss.
          UnitSetting unitSettingToCompare = unitConfigToCompare.UnitSettings[unitSetting.Key];

          // if unit keys in unit setting are unequal add to uncommon compare collections
          if (!unitSetting.IsEqualUnitKeys(unitSettingToCompare))
          {
            unitSettingsRef.Add(unitSetting);
            unitSettingsToCompare.Add(unitSettingToCompare);
          }
        }
        else
        {
          unitSettingsRef.Add(unitSetting);
          // A placeholder with None class and sign marks a group the other config lacks or cannot
          // express. The formatter detects it through IsEmpty and prints "not available".
          unitSettingsToCompare.Add(new UnitSetting(unitSetting.UnitGroupName, UnitClassName.None, UnitSign.None));
        }
      }

      // An empty reference collection means no pair differed, so the configs count as equal. Two
      // configs with no settings at all also compare equal.
      return unitSettingsRef.Count == 0; // returns true if no differences found
    }


    /// <summary>
    /// Compares the <see cref="UnitSetting"/> objects of the two passed <see cref="UnitConfig"/> objects.
    /// Returns true if all UnitSettings are equal, false otherwise. 
    /// For all uncommon UnitSettings a string identifying differences between both unit configs is returned
    /// to be displayed e.g. in a fault dialog. The string is ended with NewLine char for each line and is formatted as table.
    /// </summary>
    /// <param name="unitConfigRef"><see cref="UnitConfig"/> object as reference for comparison.</param>
    /// <param name="unitConfigToCompare"><see cref="UnitConfig"/> object that should be compared.</param>
    /// <param name="comparisonUnitTable">If equal returns empty string, otherwise a formatted table for user output.</param>
    /// <returns>True if the UnitSettings are equal (same units), false otherwise.</returns>
    /// <remarks>
    /// A UnitSetting is uncommon if the units within UnitSettingRef and UnitSettingToCompare are different. If within unitConfigToCompare
    /// a unit setting is defined for the unit group of a UnitSettingRef but the unit definition behind the unit setting is not supported within
    /// unitSettingRef, an appropriate text is set in the returned comparisonUnitTable string.
    /// </remarks>
    public static bool CompareUnitSettings(
      UnitConfig unitConfigRef,
      UnitConfig unitConfigToCompare,
      ref String comparisonUnitTable)
    {
      UnitSettingCollection unitSettingsRef = new UnitSettingCollection();
      UnitSettingCollection unitSettingsToCompare = new UnitSettingCollection();

      if (CompareUnitSettings(unitConfigRef, unitConfigToCompare, unitSettingsRef, unitSettingsToCompare))
      {
        return true;
      }

      // Columns are left-aligned to 25 and 20 characters. <NL> is a placeholder that
      // ReplaceControlStrings turns into a real line break afterwards.
      string tableFormat = "{0,-25}{1,-20}{2}<NL>";

      // init result string
      StringBuilder rs = new StringBuilder(80);
      rs.AppendFormat(tableFormat, "UnitGroup", "Required Unit", "Deviating Unit");
      rs.AppendFormat("<NL>");

      // add uncommon unit settings of both unit configs
      for (int i = 0; i < unitSettingsRef.Count; i++)
      {
        if (unitSettingsToCompare[i].IsEmpty)
        {
          rs.AppendFormat(tableFormat, unitSettingsRef[i].UnitGroupName, unitSettingsRef[i].UnitSign, "not available");
        }
        else
        {
          rs.AppendFormat(tableFormat, unitSettingsRef[i].UnitGroupName, unitSettingsRef[i].UnitSign, unitSettingsToCompare[i].UnitSign);
        }
      }

      // Trailing newline characters are cut off so the table does not end with an empty line.
      comparisonUnitTable = GenLib.ReplaceControlStrings(rs).TrimEnd(Environment.NewLine.ToCharArray());

      return false;
    }

    #endregion CompareUnitSettings Method



  }//end UnitConfig
}//end namespace ZennoRen.NLib.Common
