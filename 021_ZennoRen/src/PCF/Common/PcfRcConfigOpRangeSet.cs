/*
 * Groups the configured operating ranges of one speed set, with nominal, minimum and maximum
 * speed, frequency and pole count, and persists these values as XML attributes. The child ranges
 * live in an owned collection that is written to and read from an "RcConfigOpRanges" child
 * element. Ranges can be looked up by data provider name. The identifier is created lazily, so a
 * set that has been written carries one.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  internal class PcfRcConfigOpRangeSet : PcfBase, IXmlIO
	{
		#region fields
	  private PcfOpRangeSetType m_RangeGroupType;

    private string m_DisplayTitle = "";

    private double m_PumpSpeedNominal;
    private double m_PumpSpeedMax;
    private double m_PumpSpeedMin;
    private double m_FrequencyHz;
    private int m_PoleNumber;

    private string m_ObjectGuid = "";
    
    private PcfRcConfigOpRangeCollection m_RcConfigOpRanges;
    #endregion fields

    #region constructor
    public PcfRcConfigOpRangeSet(PcfOpRangeSetType rangeGroupType)
    {
      m_RangeGroupType = rangeGroupType;
      // The collection is created with this set as its owner when the set is built, so
      // RcConfigOpRanges is never null and has no setter.
      m_RcConfigOpRanges = new PcfRcConfigOpRangeCollection(this);
    }
    #endregion constructor

    #region properties

    [Persist(IsXmlAttribute=true)]
    public PcfOpRangeSetType RangeGroupType
    {
      get { return m_RangeGroupType; }
			set	{ m_RangeGroupType = value; }
		}

    [Persist(IsXmlAttribute=true)]
    public string DisplayTitle
    {
      get { return m_DisplayTitle; }
			set	{ m_DisplayTitle = value; }
		}

    [Persist(IsXmlAttribute=true)]
    public double PumpSpeedNominal
    {
      get { return m_PumpSpeedNominal; }
			set	{ m_PumpSpeedNominal = value; }
		}

    [Persist(IsXmlAttribute=true)]
    public double PumpSpeedMax
    {
      get { return m_PumpSpeedMax; }
			set	{ m_PumpSpeedMax = value; }
		}

    [Persist(IsXmlAttribute=true)]
    public double PumpSpeedMin
    {
      get { return m_PumpSpeedMin; }
			set	{ m_PumpSpeedMin = value; }
		}

    [Persist(IsXmlAttribute=true)]
    public double FrequencyHz
    {
      get { return m_FrequencyHz; }
			set	{ m_FrequencyHz = value; }
		}
    
    [Persist(IsXmlAttribute=true)]
    public int PoleNumber
    {
      get { return m_PoleNumber; }
			set { m_PoleNumber = value; }
		}

    [Persist]
    public string ObjectGuid
    {
      get 
      { 
        // An empty identifier, as on a new object or on one loaded without it, gets a fresh GUID
        // on the first read. Serialization reads the property too, so writing a set fixes its
        // identifier until it is set again.
        if (m_ObjectGuid.Length == 0)
        {
          m_ObjectGuid = Guid.NewGuid().ToString();
        }
        return m_ObjectGuid; 
      }
      set { m_ObjectGuid = value; }
    }

    // no interface specific, as it is used by save/open external only
    public PcfRcConfigOpRangeCollection RcConfigOpRanges
    {
      get { return m_RcConfigOpRanges; }
		}
    #endregion properties

    #region methods
    public PcfRcConfigOpRange FindRcConfigOpRange(string dataProviderName)
    {
      foreach (PcfRcConfigOpRange rcConfigOpRange in RcConfigOpRanges)
      {
        // The ignore-case flag makes "PumpA" and "pumpa" match; the first match in collection
        // order wins.
        if (String.Compare(rcConfigOpRange.DataProviderName, dataProviderName, true) == 0)
        {
          return rcConfigOpRange;
        }
      }
      return null;  // if not already exist
    }
    #endregion methods

    #region public overrite
    public override String ObjectName
    {
      get
      {
        // A fixed label, the same for every set whatever its RangeGroupType or DisplayTitle.
        return "Range Set";
      }
    }
    #endregion public overrite

    #region IXmlIO
    public void ToXml(XmlElement xElement)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        // children
        RcConfigOpRanges.ToXml(XmlLib.AddChildElement(xElement, "RcConfigOpRanges"), "RcConfigOpRange");
      }
      catch (PcfPumpException) { throw; }
      catch (Exception e) { throw new PcfPumpException(e); }
    }

    public void FromXml(XmlElement xElement)
    {
      // A null element returns before anything is read, so the set and its child ranges stay as
      // they are.
      if (xElement == null) return;

      try
      {
        XmlLib.InitObjectFromXmlElement(this, xElement);

        RcConfigOpRanges.FromXml(XmlLib.GetChildElement(xElement, "RcConfigOpRanges"), "RcConfigOpRange");
      }
      catch (PcfPumpException) { throw; }
      catch (Exception e) { throw new PcfPumpException(e); }
		}
    #endregion IXmlIO
  }
}
