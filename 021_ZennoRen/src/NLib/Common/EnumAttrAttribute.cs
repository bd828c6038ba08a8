using System;
using System.Data;
using System.Globalization;

namespace ZennoRen.NLib.Common
{
  // ###################  EnumAttr Class #########################

  /// <summary>
  /// A property for defining default EnumAttr informations
  /// </summary>
  /// <remarks>
  /// EnumAttrAttr AttributesRemarks
  /// Can be assigned to Enum values for defining UI relevant <see cref="EnumAttr"/> informations.
  /// * DisplayText: A default field text for displaying an Enum value
  /// * InfoText: A default info/description field text to be displayed in other explanaitionfields
  /// * GroupNameFilter: A default list of group names separated by '|' e.g. gnFilter1|gnFilter2 used for filtering an EnumValue for a <see cref="EnumAttrCollection"/>.
  /// <example>
  /// The following code defines an Enum Type <see cref="Alignment"/>:
  /// <code>
  ///   public enum Alignment
  ///   {
  ///     [EnumAttr(displayText: "Horizontal", infoText: "Horizontal alignment", groupNameFilter: "All")]
  ///     [EnumAttrDefVal(stringValue: "h")]
  ///     Horizontal,
  ///     [EnumAttr(displayText: "Vertical", infoText: "Vertical alignment", groupNameFilter: "All")]
  ///     [EnumAttrDefVal(stringValue: "v")]
  ///     Vertical,
  ///     [EnumAttr(displayText: "Miscellaneous", infoText: "Miscellaneous alignment", groupNameFilter: "All")]
  ///     [EnumAttrDefVal(stringValue: "m")]
  ///     Miscellaneous
  ///   }
  /// </code>
  /// </example>
  /// </remarks>
  [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]   // Must be fields
  internal sealed class EnumAttrAttribute : System.Attribute  // In VB.NET: AttributeUsage(AttributeTargets.Field, AllowMultiple:=False, Inherited:=False)
  {
    /// <summary>
    /// Fields start as empty strings, false or 0.0, so unset properties never read as null.
    /// </summary>
    private string m_DisplayText = "";  // Default display text
    private string m_InfoText = "";
    private string m_GroupNameFilter = "";
    private string m_SortKey = "";

    /// <summary>
    /// Each flag is set independently of its value; nothing in this class ties IsStringValue to
    /// StringValue or IsDoubleValue to DoubleValue.
    /// </summary>
    private bool   m_IsStringValue = false;
    private string m_StringValue = "";
    
    private bool   m_IsDoubleValue = false;
    private double m_DoubleValue = 0.0;

    /// <summary>
    /// Info text and group filter stay empty when only a display text is given.
    /// </summary>
    public EnumAttrAttribute(string displayText)
      : this(displayText, "", "")
    {
    }

    public EnumAttrAttribute(string displayText, string infoText, string groupNameFilter)
    {
      DisplayText = displayText;
      InfoText = infoText;
      GroupNameFilter = groupNameFilter;
    }

    public string DisplayText
    {
      get { return m_DisplayText; }
      set { m_DisplayText = value; }
    }

    public string InfoText
    {
      get { return m_InfoText; }
      set { m_InfoText = value; }
    }

    public string GroupNameFilter
    {
      get { return m_GroupNameFilter; }
      set { m_GroupNameFilter = value; }
    }
    
    public string SortKey
    {
      get { return m_SortKey; }
      set { m_SortKey = value; }
    }

    public bool IsStringValue
    {
      get { return m_IsStringValue; }
      set { m_IsStringValue = value; }
    }

    public string StringValue
    {
      get { return m_StringValue; }
      set { m_StringValue = value; }
    }

    public bool IsDoubleValue
    {
      get { return m_IsDoubleValue; }
      set { m_IsDoubleValue = value; }
    }

    public double DoubleValue
    {
      get { return m_DoubleValue; }
      set { m_DoubleValue = value; }
    }
  }
  // ################ End EnumAttr Class #########################

}
