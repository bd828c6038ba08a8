/*
 * Holds the display format of one operating range, identified by format set number, object
 * category and range type, so it can be stored apart from the range and rebuilt later. MapFormat
 * copies these values from a live range. ToXml and FromXml persist them, writing the two display
 * property sets as child elements. GetDefaultFormat builds a preset whose fill color depends on
 * the format set number.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	// during import of standard/reference we want persistence of Format specific information 
	// to persist the operation range display properties from wich the format can be built from
	internal class PcfFormatOpRange : PcfBase, IXmlIO
  {
    private int m_FormatSetNo;
    private PcfObjectCategory m_FormatObjectCategory; 
    private PcfOpRangeType m_OpRangeType;
    private int m_CollectionIndex = -1;

    private string   m_FormatSettings     = "";
    private DisplayProperties m_DisplayPropOpRange = new DisplayProperties();
    private DisplayProperties m_DisplayPropSegment = new DisplayProperties();

    public PcfFormatOpRange()
		{
    }


    [Persist(IsXmlAttribute=true)]
    public int FormatSetNo
    {
      get { return m_FormatSetNo; }
      set { m_FormatSetNo = value; }
    }

    [Persist(IsXmlAttribute=true)]
    public PcfObjectCategory FormatObjectCategory
    {
      get { return m_FormatObjectCategory; }
      set { m_FormatObjectCategory = value; }
    }


    [Persist(IsXmlAttribute=true)]
    public PcfOpRangeType OpRangeType
    {
      get { return m_OpRangeType; }
      set { m_OpRangeType = value; }
    }
    
    [Persist(IsXmlAttribute=true)]
    public int CollectionIndex
    {
      get { return m_CollectionIndex; }
      set { m_CollectionIndex = value; }
    }

    /// <summary>
    /// Redeclared with Persist so the inherited ZOrder takes part in XML persistence; reads and
    /// writes go straight to the base value.
    /// </summary>
    [Persist]
    public new int ZOrder
    {
      get { return base.ZOrder; }
      set { base.ZOrder = value; }
    }

    [Persist]
    public string FormatSettings
    {
      get { return m_FormatSettings; }
      set { m_FormatSettings = value; }
    }

    public DisplayProperties DisplayPropOpRange
    {
      get { return m_DisplayPropOpRange; }
      set { m_DisplayPropOpRange = value; }
    }

    public DisplayProperties DisplayPropSegment
    {
      get { return m_DisplayPropSegment; }
      set { m_DisplayPropSegment = value; }
    }

    public void MapFormat(int formatSetNo, PcfOpRange opRange)
    {
      FormatSetNo = formatSetNo;
      FormatObjectCategory = opRange.ObjectCategory;
      OpRangeType = opRange.OpRangeType;
      CollectionIndex = opRange.CollectionIndex;

      ZOrder = opRange.ZOrder;
      FormatSettings = opRange.FormatSettings;
      // Shallow clones give this format its own DisplayProperties instances, so setting a property
      // here does not change the range's objects.
      DisplayPropOpRange = opRange.DisplayPropOpRange.CloneShallow();
      DisplayPropSegment = opRange.DisplayPropSegment.CloneShallow();
    }

    public override string ToString()
    {
      return String.Format("{0}, {1}, {2}", FormatSetNo, FormatObjectCategory, OpRangeType); 
    }
    
    #region IXmlIO
    public void ToXml(XmlElement xElement)
    {
      // Pump exceptions pass through unchanged and any other exception is wrapped in one, so
      // callers only have to catch a single exception type.
      try
      {
        // Properties marked with Persist go onto xElement; the two display property sets are not
        // marked and go into named child elements instead.
        XmlLib.WriteObjectToXmlElement(this, xElement);

        DisplayPropOpRange.ToXml(XmlLib.AddChildElement(xElement, "DisplayPropOpRange"));

        DisplayPropSegment.ToXml(XmlLib.AddChildElement(xElement, "DisplayPropSegment"));
      }
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
		}

    public void FromXml(XmlElement xElement)
    {

      // A null element leaves every current value untouched, unlike the collections' FromXml,
      // which clear first.
      if (xElement == null) return;

      try
      {
        XmlLib.InitObjectFromXmlElement(this, xElement);

        DisplayPropOpRange.FromXml(XmlLib.GetChildElement(xElement, "DisplayPropOpRange"));

        DisplayPropSegment.FromXml(XmlLib.GetChildElement(xElement, "DisplayPropSegment"));

        // A persisted Undefined range type is replaced by MultiStage_MultiSegment, so a loaded
        // format carries a concrete type.
        if (OpRangeType == PcfOpRangeType.Undefined) // init default for old data
        {
          OpRangeType = PcfOpRangeType.MultiStage_MultiSegment;
        }
      }
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
    }
    #endregion IXmlIO

    // a function to create the default format
    public static PcfFormatOpRange GetDefaultFormat(int formatSetNo, PcfObjectCategory objectCategory, PcfOpRangeType opRangeType)
    {
      PcfFormatOpRange newPcfFormatOpRange = new PcfFormatOpRange();

      newPcfFormatOpRange.FormatSetNo = formatSetNo;
      newPcfFormatOpRange.FormatObjectCategory = objectCategory;
      newPcfFormatOpRange.OpRangeType = opRangeType;
      
      DisplayProperties dispPropOpRange = newPcfFormatOpRange.DisplayPropOpRange;
      
      // These settings land on the object the constructor created. They reach the result only by
      // being cloned into the segment below, because DisplayPropOpRange is replaced at the end.
      dispPropOpRange.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; // default (not need to serialize this)if Visible = false
      dispPropOpRange.PenWidthMM = 1f;
      dispPropOpRange.Color = Color.FromArgb(127, 127, 127);

      // Set 1 gets the darkest blue and sets 2 and 3 progressively lighter ones; 4 and any other
      // number, including 0 or negatives, fall to the lightest.
      switch (formatSetNo)
      {
        case 1:
        {
          dispPropOpRange.FillColor = Color.FromArgb(0, 0, 153);
          break;
        }
        case 2:
        {
          dispPropOpRange.FillColor = Color.FromArgb(102, 102, 194);
          break;
        }
        case 3:
        {
          dispPropOpRange.FillColor = Color.FromArgb(153, 153, 214);
          break;
        }
        default: // and 4
        {
          dispPropOpRange.FillColor = Color.FromArgb(204, 204, 235);
          break;
        }
      }

      dispPropOpRange.GradientFillMode = GradientFillMode.Vertical;
      dispPropOpRange.GradientFillColor = Color.White;
      dispPropOpRange.FillOpacity = 100;


      dispPropOpRange.SymbolDashStyle = System.Drawing.Drawing2D.DashStyle.Solid; // default (not need to serialize this)if Visible = false
      dispPropOpRange.SymbolPenWidthMM = 0f;
      dispPropOpRange.SymbolColor = Color.FromArgb(127, 127, 127);
      // The symbol fill follows whichever fill color the switch chose.
      dispPropOpRange.SymbolFillColor = dispPropOpRange.FillColor; ;
      dispPropOpRange.SymbolFillOpacity = 50;
      dispPropOpRange.SymbolShape = SymbolShape.CircleFill;
      dispPropOpRange.SymbolSizeMM = 2;


      // segment
      DisplayProperties dispPropSegment = dispPropOpRange.CloneShallow();

      // Visible is forced on for the segment, and its pen is thinned to 0.1 mm while the outline
      // stays grey.
      dispPropSegment.Visible = true;
      dispPropSegment.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
      dispPropSegment.PenWidthMM = 0.1f;
      dispPropSegment.Color = Color.FromArgb(127, 127, 127);
      // The segment object is assigned before its gradient is set. Because the property holds the
      // same reference, the gradient changes below still appear in DisplayPropSegment.
      newPcfFormatOpRange.DisplayPropSegment = dispPropSegment;

      // finaly draw the operating range with white frame
      dispPropSegment.GradientFillColor = Color.FromArgb(255, 255, 255);
      dispPropSegment.GradientFillMode = GradientFillMode.Vertical;

      // The operating range becomes a copy of the finished segment that differs only by a 1 mm
      // pen, so both share fill, gradient, symbol and Visible settings.
      newPcfFormatOpRange.DisplayPropOpRange = dispPropSegment.CloneShallow();
      newPcfFormatOpRange.DisplayPropOpRange.PenWidthMM = 1.0f;

      return newPcfFormatOpRange;
    }
  }
}
