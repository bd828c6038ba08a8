/*
 * Represents one unit class: a set of units keyed by their unit sign's key, with one unit flagged
 * as the base unit and one as the current unit. SetCurUnit rewrites the current flags and then
 * raises Changed, while CurUnit falls back to the base unit when no unit is flagged. Persisted
 * attributes go through XmlLib, and the Units child element is written and read only when
 * RefUnitClassName is empty, so a class that refers to another class carries no units of its own
 * in XML.
 */
using System;

namespace ZennoRen.NLib.Common
{
  internal class UnitClass : ICollectionBaseTKey<string>, IXmlIO
  {
    public event UnitClassChangedEventHandler Changed;
    
    /// <summary>
    /// The Units collection is created before the name is set and is given this instance as its
    /// owner.
    /// </summary>
    public UnitClass(UnitClassName unitClassName)
    {
      m_Units = new UnitCollection(this);
      this.UnitClassName = unitClassName;
    }


    /// <summary>
    /// The key round-trips through UnitClassName: the getter returns the name's Key and the setter
    /// parses the string with UnitClassName.FromString, replacing the current name.
    /// </summary>
    public string Key
    {
      get
      {
        return m_UnitClassName.Key;
      }
      set
      {
        m_UnitClassName = UnitClassName.FromString(value);
      }
    }



    // Properties
    private UnitClassName m_UnitClassName = UnitClassName.None;

    [Persist(IsXmlAttribute = true)]
    public UnitClassName UnitClassName
    {
      get
      { return m_UnitClassName; }
      set
      { m_UnitClassName = value; }
    }



    private string m_RefUnitClassName = "";

    [Persist(IsXmlAttribute = true)]
    public string RefUnitClassName
    {
      get
      { return m_RefUnitClassName; }
      set
      { m_RefUnitClassName = value; }
    }



    private FluidDependencyType m_FluidDependencyType;

    [Persist(IsXmlAttribute = true)]
    public FluidDependencyType FluidDependencyType
    {
      get
      { return m_FluidDependencyType; }
      set
      { m_FluidDependencyType = value; }
    }



    private string m_Description = "";

    [Persist(IsXmlAttribute = true)]
    public string Description
    {
      get
      {
        // An empty stored description falls back to the class name's text.
        if (m_Description.Length > 0)
        {
          return m_Description;
        }
        else
        {
          return UnitClassName.ToString();
        }
      }
      set
      { m_Description = value; }
    }


    private string m_SpecificCaption = "";

    [Persist(IsXmlAttribute = true)]
    public string SpecificCaption
    {
      get
      { return m_SpecificCaption; }
      set
      { m_SpecificCaption = value; }
    }


    private bool m_IsCurrency;

    [Persist(IsXmlAttribute = true)]
    public bool IsCurrency
    {
      get
      { return m_IsCurrency; }
      set
      { m_IsCurrency = value; }
    }



    private UnitCollection m_Units;

    public UnitCollection Units
    {
      get
      { return m_Units; }
    }

    public string CaptionText
    {
      get
      {
        // Like Description, an empty SpecificCaption falls back to the class name's text; this
        // property has no setter and is not persisted.
        if (SpecificCaption.Length > 0)
        {
          return SpecificCaption;
        }
        else
        {
          return UnitClassName.ToString();
        }
      }
    }




    //------------------------------------------------------------------------
    // metódus
    private void SetUnits(UnitCollection units)
    {
      m_Units = units;
    }



    //------------------------------------------------------------------------
    // metódus
    public Unit GetUnit(UnitSign unitSign)
    {
      // UnitExists covers both a null sign and an unknown key, so GetUnit throws
      // UnitSystemException in either case instead of returning null.
      if (UnitExists(unitSign))
      {
        return Units[unitSign.Key];
      }
      else
      {
        throw new UnitSystemException(String.Format("Cannot find Unit for UnitSign = '{0}' in UnitClass '{1}'.", unitSign, UnitClassName));
      }
    }




    //------------------------------------------------------------------------
    // metódus
    public bool UnitExists(UnitSign unitSign)
    {
      // A null sign counts as not existing, which keeps GetUnit from reading its Key.
      if (unitSign == null)
      {
        return false;
      }

      return Units.Contains(unitSign.Key);
    }



    //------------------------------------------------------------------------
    //metódus
    public Unit BaseUnit
    {
      get
      {
        // Returns the first unit flagged as base in collection order; with none flagged it throws
        // instead of returning null.
        foreach (Unit unit in Units)
        {
          if (unit.IsBaseUnit)
          {
            return unit;
          }
        }

        throw new UnitSystemException(String.Format("Cannot find base-unit for UnitClass '{0}'.", UnitClassName));
      }
    }


    //------------------------------------------------------------------------
    // methode
    public void SetCurUnit(UnitSign unitSign)
    {
      SetCurUnit(GetUnit(unitSign));
    }



    //------------------------------------------------------------------------
    // metódus
    public void SetCurUnit(Unit refUnit)
    {
      // Membership is checked before any flag changes, so an unknown unit leaves the current flags
      // as they were.
      if (!Units.Contains(refUnit))
      {
        throw new UnitSystemException(String.Format("Cannot find Unit '{0}' in UniClass '{1}'.", refUnit, UnitClassName));
      }

      foreach (Unit unit in Units)
      {
        // Every unit's flag is rewritten, so afterwards only units equal to refUnit are marked
        // current.
        unit.IsCurUnit = object.Equals(unit, refUnit);
      }

      //UnitClass changed
      if (Changed != null)
      {
        // Changed is raised after the flags are updated, so handlers already see the new current
        // unit.
        Changed(this, new UnitClassChangedEventArgs(this, false));
      }     
    }


    //------------------------------------------------------------------------
    //metódus
    public Unit CurUnit
    {
      get
      {
        // Returns the first unit flagged current in collection order.
        foreach (Unit unit in Units)
        {
          if (unit.IsCurUnit)
          {
            return unit;
          }
        }

        // With no unit flagged, the base unit is marked current so later reads find it in the loop
        // above; BaseUnit throws if no base unit exists.
        Unit baseUnit = BaseUnit;
        if (baseUnit != null)
        {
          baseUnit.IsCurUnit = true;
        }
        return baseUnit;
      }
    }




    //------------------------------------------------------------------------
    // methode
    public void ClearChangedEvent()
    {
      Changed = null;
    }
    
    
    
    
    
    //------------------------------------------------------------------------
    // metódus
    public bool IsNonDimUnitSupported
    {
      get
      {
        // Support for non-dimensional values is detected only by a unit stored under the literal
        // key "non-dim".
        return Units.Contains("non-dim");
      }
    }
    

    
    //------------------------------------------------------------------------
    // metódus
    public ValueItemCollection GetUnitSignValueItems(string[] filterNamesToExclude)
    {
      bool skipUnit = false;
      ValueItemCollection valueItems = new ValueItemCollection();

      foreach (Unit unit in Units)
      {
        skipUnit = false;
        // A null or empty filter array excludes nothing; otherwise a unit is skipped as soon as it
        // carries any one of the filter names.
        if (filterNamesToExclude != null && filterNamesToExclude.Length > 0)
        {
          foreach (string filterToExclude in filterNamesToExclude)
          {
            if (unit.HasFilterName(filterToExclude))
            {
              skipUnit = true;
              break;
            }
          }
        }

        if (!skipUnit)
        {
          // Each item uses the unit sign key as its value and the sign text for display, in
          // collection order.
          valueItems.Add(new ValueItem(unit.UnitSign.Key, unit.UnitSignText, '=', false, false));
        }
      }

      return valueItems;
    }

    
    
    
    
    //------------------------------------------------------------------------
    // metódus
    public override string ToString()
    {
      return UnitClassName.ToString();
    }




    



   

    #region IXmlIO Members

    //======================================================================
    // metódus
    public void ToXml(System.Xml.XmlElement xElement)
    {
      try
      {
           XmlLib.WriteObjectToXmlElement(this, xElement);

        // Units are written only for a class without a reference name; a referencing class stores
        // its attributes only.
        if (RefUnitClassName.Length == 0)
        {
          Units.ToXml(XmlLib.AddChildElement(xElement, "Units"), "Unit");
        }
      }
      catch (UnitSystemException)
      {
        // A UnitSystemException passes through unchanged, while any other exception is wrapped, so
        // callers see a single exception type.
        throw;
      }
      catch (Exception ex)
      {
        throw new UnitSystemException(ex);
      }
    }



    //======================================================================
    // metódus
    public void FromXml(System.Xml.XmlElement xElement)
    {
      // A null element leaves the object unchanged.
      if (xElement == null) return;

      try
      {
        XmlLib.InitObjectFromXmlElement(this, xElement);

        //try to read Units element; only if local Units are defined, RefUnitClass must be empty in this case
        if (RefUnitClassName.Length == 0)
        {
          // This depends on InitObjectFromXmlElement having read RefUnitClassName first; the
          // attributes must be loaded before this check.
          Units.FromXml(XmlLib.GetChildElement(xElement, "Units"), "Unit");
        }
      }
      catch (UnitSystemException)
      {
        throw;
      }
      catch (Exception ex)
      {
        throw new UnitSystemException(ex);
      }
    }




    #endregion
  }//class UnitClass

}
