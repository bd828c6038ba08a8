/*
 * Holds the display settings of a curve drawn in a diagram: visibility, pen color, dash style and
 * pen width, starting as visible, black, solid and 0.1. Each setting is a plain get/set property
 * marked Persist with IsXmlAttribute, so derived classes that write themselves through XmlLib
 * carry these values. The class is abstract and its constructor is protected, so it is only used
 * through derived classes.
 */
using ZennoRen.NLib.Common;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace ZennoRen.MPP.MPPCalc
{
  /// <summary>
  /// Basisklasse für Objkete, die eine Kennlinie im Diagramm darstellen (visible, color, dashstyle, width)
  /// </summary>
  internal abstract class MPPCfgCurveDisplayBase
  {
    #region Members

    private bool m_Visible = true;

    private Color m_Color = Color.Black;
    private DashStyle m_DashStyle = DashStyle.Solid;
    /// <summary>
    /// Default pen width; MPPIsoParamCollection.PenWidthAll returns the same 0.1 when the
    /// collection is empty.
    /// </summary>
    private float m_PenWidth = 0.1f;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    protected MPPCfgCurveDisplayBase()
    {}

    #endregion

    #region Properties

    [Persist(IsXmlAttribute = true)]
    public bool Visible
    {
      get { return m_Visible; }
      set { m_Visible = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public Color Color
    {
      get { return m_Color; }
      set { m_Color = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public DashStyle DashStyle
    {
      get { return m_DashStyle; }
      set { m_DashStyle = value; }
    }

    [Persist(IsXmlAttribute = true)]
    public float PenWidth
    {
      get { return m_PenWidth; }
      set { m_PenWidth = value; }
    }

    #endregion
  }
}
