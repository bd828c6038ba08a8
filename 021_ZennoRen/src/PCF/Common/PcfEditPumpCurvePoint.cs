/*
 * Wraps one curve point of a pump curve for interactive editing and takes its Key from that point,
 * so the wrapper can be looked up like the point itself. Moves are converted through the parent
 * curve's coordinate area and are ignored while the point is locked. Drawing uses the point's own
 * symbol if it has one, and otherwise the supplied default.
 */
using System.Drawing;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  internal class PcfEditPumpCurvePoint : PcfBase
  {
    private XYCurvePoint m_XYCurvePoint;
    private PcfPumpCurve m_ParentPumpCurve;
    private SymbolF m_DefaultPointSymbol;
    private bool m_IsPositionLocked;
    
    public PcfEditPumpCurvePoint(XYCurvePoint xyCurvePoint, PcfPumpCurve parentPumpCurve, SymbolF defaultPointSymbol, bool isPositionLocked)
    {
      Key = xyCurvePoint.Key;
      m_XYCurvePoint = xyCurvePoint;
      m_ParentPumpCurve = parentPumpCurve;
      m_DefaultPointSymbol = defaultPointSymbol;      
      m_IsPositionLocked = isPositionLocked;
    }

    public XYCurvePoint XYCurvePoint { get { return m_XYCurvePoint; } }
    
    public PcfPumpCurve ParentPumpCurve { get { return m_ParentPumpCurve; } }
    
    public SymbolF DefaultPointSymbol { get { return m_DefaultPointSymbol; } }
    
    public bool IsPositionLocked { get { return m_IsPositionLocked; } }

    public void ShiftBaseUnitVal_ByWorldVal(float worldShiftX, float worldShiftY)
    {
      // A locked point ignores the shift without any signal to the caller, so callers cannot tell
      // that nothing moved.
      if (IsPositionLocked) return;
      XYCurvePoint.ShiftBaseUnitVal_ByWorldVal(ParentPumpCurve.CrdArea, worldShiftX, worldShiftY);
    }


    public void Draw(Graphics gfx, Color swapColor)
    {
      // Without a coordinate area there is no mapping from values to the screen, so nothing is
      // drawn.
      if (ParentPumpCurve.CrdArea == null) { return; }

      if (XYCurvePoint.PointSymbol != null)
      {
        XYCurvePoint.Draw(gfx, ParentPumpCurve.CrdArea, XYCurvePoint.PointSymbol, swapColor);
        return;
      }

      XYCurvePoint.Draw(gfx, ParentPumpCurve.CrdArea, DefaultPointSymbol, swapColor);
    }

  }
}
