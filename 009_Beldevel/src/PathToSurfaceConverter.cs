using System;
using System.ComponentModel;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

/// <summary>
/// This class is needed to offer the expandable dialog for path to surface results.
/// </summary>
internal class PathToSurfaceConverter : System.ComponentModel.ExpandableObjectConverter
{
  public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
  {
    if (destinationType == typeof(PathToSurface))
      return true;
    return base.CanConvertTo(context, destinationType);
  }

  /// <summary>
  /// Returns sample of data for display.
  /// </summary>
  /// <param name="context"></param>
  /// <param name="culture"></param>
  /// <param name="value"></param>
  /// <param name="destinationType"></param>
  /// <returns></returns>
  public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
  {
    PathToSurface pathToSurface = (PathToSurface)value;
    // A non-null path is shown as an empty string, so the property grid row shows only the expand
    // control. Null values fall through to the base conversion.
    if (destinationType == typeof(string) && pathToSurface != null)
    {
      return "";
    }
    return base.ConvertTo(context, culture, value, destinationType);
  }
}
