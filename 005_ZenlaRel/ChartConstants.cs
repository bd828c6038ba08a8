// The integer constants a COM host passes to IPMchart (series classes, yes/no answers, legend, axis,
// order, scroll, tool and position codes). Values run in declaration order, except CYesNo (Yes = 1,
// No = 2).
namespace ZenlaRel
{
	public enum SeriesClasses { Line, Bar, Horizontal_Bar, Area, Point, Pie, Points3D, IsoSurface, Surface = IsoSurface }
	public enum CYesNo { Yes = 1, No = 2 }
	public enum CLegendShape { Rectangle, Circle }
	public enum CLegendStyle { Automatic, Series, Values, Last, Pie }
	public enum CLegendAlignment { Left, Right, Top, Bottom }
	public enum CScrollBounds { None, HorizontalOnly, VerticalOnly, Both }
	public enum CValuesOrder { None, Ascending, Descending }
	public enum CAxes { AxisLeft, AxisRight, AxisTop, AxisBottom }
	public enum ToolsType { Rotate, Rectangle }
	public enum PositionUnits { Percent, Coordinates }
}
