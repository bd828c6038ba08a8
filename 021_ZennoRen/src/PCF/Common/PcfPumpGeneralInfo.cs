/*
 * Holds a pump project's descriptive text fields and its casing volume and pressure-rise limits,
 * and writes or reads them through XmlLib. Seven of the eight text getters return a bracketed
 * placeholder while their stored value is empty; Comment does not. ToXml and FromXml pass a
 * PcfPumpException through unchanged and wrap any other exception in one, so callers only need to
 * catch that type.
 */
namespace ZennoRen.PCF.Common
{
  using System;
  using System.Xml;
  using ZennoRen.NLib.Common;

  internal class PcfPumpGeneralInfo : PcfBase, IXmlIO
  {
    public PcfPumpGeneralInfo()
    {
    }

    /// <summary>
    /// Each text field starts as an empty string, so until a value is assigned its getter takes the
    /// placeholder branch.
    /// </summary>
    private string m_ProjectName = "";
    private string m_SiteName = "";
    private string m_PumpType = "";
    private string m_PumpDesignation = "";
    private string m_CurveNumber = "";
    private string m_CreatedBy = "";
    private string m_CreationDate = "";
    private string m_Comment = "";

    [Persist( WriteEmptyValue = true )]
    public string ProjectName
    {
      get 
      {
        // Length <= 0 only holds for an empty string. For example, an unset name reads as
        // "[ProjectName]", while a name set to "Plant A" reads back as "Plant A".
        if (this.m_ProjectName.Length <= 0)
        {
          return "[ProjectName]";
        }
        return this.m_ProjectName; 
      }
      set { this.m_ProjectName = value; }
    }

    [Persist( WriteEmptyValue = true )]
    public string SiteName
    {
      get 
      {
        if (this.m_SiteName.Length <= 0)
        {
          return "[SiteName]"; 
        }
        return this.m_SiteName;
      }
      set { this.m_SiteName = value; }
    }

    [Persist( WriteEmptyValue = true )]
    public string PumpType
    {
      get 
      {
        if (this.m_PumpType.Length <= 0)
        {
          return "[PumpType]"; 
        }
        return this.m_PumpType;
      }
      set { this.m_PumpType = value; }
    }

    [Persist( WriteEmptyValue = true )]
    public string PumpDesignation
    {
      get 
      {
        if (this.m_PumpDesignation.Length <= 0)
        {
          return "[PumpDesignation]";
        }
        return this.m_PumpDesignation;
      }
      set { this.m_PumpDesignation = value; }
    }

    [Persist( WriteEmptyValue = true )]
    public string CurveNumber
    {
      get 
      {
        if (this.m_CurveNumber.Length <= 0)
        {
          return "[CurveNumber]";
        }
        return this.m_CurveNumber; 
      }
      set { this.m_CurveNumber = value; }
    }

    [Persist( WriteEmptyValue = true )]
    public string CreatedBy
    {
      get 
      {
        if (this.m_CreatedBy.Length <= 0)
        {
          return "[CreatedBy]";
        }
        return this.m_CreatedBy;
      }
      set { this.m_CreatedBy = value; }
    }

    [Persist( WriteEmptyValue = true )]
    public string CreationDate
    {
      get 
      {
        if (this.m_CreationDate.Length <= 0)
        {
          return "[CreationDate]";
        }
        return this.m_CreationDate; 
      }
      set { this.m_CreationDate = value; }
    }
    [Persist( WriteEmptyValue = true )]
    public string Comment
    {
      // Unlike the other text properties, an empty Comment is returned as is, with no placeholder.
      get { return this.m_Comment; }
      set { this.m_Comment = value; }
    }

    /// <summary>
    /// Total maximum volume of the pump casing. CASING ONLY, this value does not contain pump suction or
    /// pump discharge volume.
    /// </summary>
    [Persist]
    public double MaxVolFlowTotal;

    /// <summary>
    /// Maximum pressure rise for GVF00
    /// </summary>
    [Persist]
    public double MaxPressRiseGVF00;

    /// <summary>
    /// Maximum pressure rise for GVF50
    /// </summary>
    [Persist]
    public double MaxPressRiseGVF50;

    /// <summary>
    /// Maximum pressure rise for GVF75
    /// </summary>
    [Persist]
    public double MaxPressRiseGVF75;

    #region IXmlIO Members

    public void ToXml( System.Xml.XmlElement xElement )
    {
      try
      {
        // XmlLib writes the members of this object that carry the Persist attribute, including the
        // public double fields below.
        XmlLib.WriteObjectToXmlElement( this, xElement );
      }
      catch (PcfPumpException)
      {
        // Rethrowing here keeps an existing PcfPumpException from being wrapped a second time by
        // the general handler below.
        throw;
      }
      catch (Exception e)
      {
        // Wraps the original exception so callers still get its details.
        throw new PcfPumpException( e );
      }
    }

    public void FromXml( System.Xml.XmlElement xElement )
    {
      if (xElement == null)
      {
        // A missing element leaves every current value untouched, including earlier assignments.
        return;
      }
      try
      {
        // Fills the Persist members of this object from the element's content.
        XmlLib.InitObjectFromXmlElement( this, xElement );
      }
      catch (PcfPumpException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new PcfPumpException( e );
      }
    }

    #endregion // IXmlIO Members

  }
}
