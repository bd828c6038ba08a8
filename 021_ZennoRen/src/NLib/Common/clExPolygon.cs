/*
 * Pairs one outer contour of 64-bit integer points with a list of hole contours.
 */
using System.Collections.Generic;

namespace ZennoRen.NLib.Common
{
  internal struct clExPolygon
  {
    public List<Int64Point> outer;
    public List<List<Int64Point>> holes;
  }
}
