using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	/// <summary>
	/// Contains description/interpretation of the type of one specific pump curve point, and its parameter list
	/// </summary>
	internal class PcfPumpSpecificPoint : PcfBase, IPcfObjectLinkTarget, ICrdAreaObject, IXmlIO
	{
		/// <summary>
		/// Holds either a PcfPumpCurve or a PcfPumpCharacteristic, or null; the Parent setter
		/// rejects other types.
		/// </summary>
		private object																	m_Parent;
		private PcfPumpPointType												m_PointType;
		private PcfPumpDataOrigin												m_DataOrigin;
		private double                                  m_PumpSpeed;
		private int                                     m_StageNumber;
		private XYSinglePoint                           m_SinglePoint;					//Main coordinate point of pumpCurve string; 1 coordinate system
		private PcfPumpParamCollection								  m_PumpParams;
		private CrdArea																	m_CrdArea;
		//------------------
		//Tmp. (rev.239):
		private UnitGroupName														m_XUnitGroupName;
		private UnitGroupName														m_YUnitGroupName;
		private UnitClassName														m_XUnitClassName;
		private UnitClassName														m_YUnitClassName;
		private UnitSign																m_XUnitSign;
		private UnitSign																m_YUnitSign;
		private string																	m_AreaName = "";
		//------------------
		//To provide defaults for deserialization:
		internal PcfPumpSpecificPoint()
			: this(PcfPumpPointType.None, PcfPumpDataOrigin.None, 
			UnitGroupName.None, UnitGroupName.None, UnitClassName.None, UnitClassName.None, UnitSign.None, UnitSign.None)
		{ }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pointType">Type/interpretation of spec. point in performance curve set.</param>
		/// <param name="dataOrigin">Source of the values</param>
		/// <param name="xUnitSetting">Initial unit for  ref.values and X-data point values (METRIC or US)</param>
		/// <param name="yUnitSetting">Initial unit for Y-data point values (METRIC or US)</param>
		public PcfPumpSpecificPoint(PcfPumpPointType pointType, PcfPumpDataOrigin dataOrigin,
			UnitSetting xUnitSetting, UnitSetting yUnitSetting)
			: this(pointType, dataOrigin,
				((xUnitSetting != null) ? xUnitSetting.UnitGroupName : UnitGroupName.None),
				((yUnitSetting != null) ? yUnitSetting.UnitGroupName : UnitGroupName.None),
				((xUnitSetting != null) ? xUnitSetting.UnitClassName : UnitClassName.None),
				((yUnitSetting != null) ? yUnitSetting.UnitClassName : UnitClassName.None),
				((xUnitSetting != null) ? xUnitSetting.UnitSign : UnitSign.None),
				((yUnitSetting != null) ? yUnitSetting.UnitSign : UnitSign.None))
		{ }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pointType">Type/interpretation of spec. point in performance curve set.</param>
		/// <param name="dataOrigin">Source of the values</param>
		/// <param name="xUnitGroupName">Initial unit for ref.values and X-data point values, e.g. UnitGroupName.HeadMetr</param>
		/// <param name="yUnitGroupName">Initialunit for Y-data point values, e.g. UnitGroupName.FlowMetrErr</param>
		/// <param name="xUnitClassName">Initial calculation base unit for ref.values and X-data point values, e.g. UnitClassName.HeadMetrErr</param>
		/// <param name="yUnitClassName">Initial calculation base unit for Y-data point values, e.g. UnitClassName.FlowMetr</param>
		/// <param name="xUnitSign">Initial input unit (sign) for ref.values and X-data point values, e.g. UnitSign.M</param>
		/// <param name="yUnitSign">Initial input unit (sign) for Y-data point values, e.g. UnitSign.USgpm</param>
		public PcfPumpSpecificPoint(PcfPumpPointType pointType, PcfPumpDataOrigin dataOrigin, 
			UnitGroupName xUnitGroupName, UnitGroupName yUnitGroupName, UnitClassName xUnitClassName, UnitClassName yUnitClassName,
			UnitSign xUnitSign, UnitSign yUnitSign)
		{
			// Starts at the origin; the real position comes from the caller or from FromXml.
			m_SinglePoint = new XYSinglePoint(0, 0);
			m_PumpParams = new PcfPumpParamCollection();

			this.PointType = pointType;
			this.DataOrigin = dataOrigin;
			//Unit settings are now independent from performance set/curves:
			m_XUnitGroupName = xUnitGroupName;
			m_YUnitGroupName = yUnitGroupName;
			m_XUnitClassName = xUnitClassName;
			m_YUnitClassName = yUnitClassName;
			m_XUnitSign = xUnitSign;
			m_YUnitSign = yUnitSign;
		}
		//----------------------------------------------------------------------------------------------
		/// <summary>
		/// Sets the owner-parent, which may be a PcfPumpCurve or a PcfPumpCharacteristic; other types are rejected.
		/// </summary>
		public object Parent
		{
			set
			{
				// allow to set parent of spec.points from PcfPumpCurve
				if (value is PcfPumpCurve)
        {
          // Reassigning the same curve returns early, so the point is not removed from its own
          // list.
          PcfPumpCurve parentPumpCurve = (PcfPumpCurve)value;
          if (object.ReferenceEquals(this.ParentPumpCurve, parentPumpCurve))
            return;
          // The point is removed from the old curve's list, but is not added to the new one here;
          // the caller must add it.
          if (this.ParentPumpCurve != null)
            this.ParentPumpCurve.SpecificPoints.Remove(this);
          m_Parent = parentPumpCurve;
        }
        // allow to set parent of spec.points from PcfPumpCharacteristic
        else if (value is PcfPumpCharacteristic)
        {
          // Same handling as for a curve: a same-parent assignment is ignored, and the point is
          // detached from the old characteristic.
          PcfPumpCharacteristic parentPumpCharacteristic = (PcfPumpCharacteristic)value;
          if (object.ReferenceEquals(this.ParentPumpChar, parentPumpCharacteristic))
            return;
          if (this.ParentPumpChar != null)
            this.ParentPumpChar.CharSpecificPoints.Remove(this);
          m_Parent = parentPumpCharacteristic;
        }
        // no other assignment allowed
				else if (value != null)
					throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, 
						"Cannot set object of type {0} as parent for PumpSpecificPoint = {1}.",
						value.GetType().Name, this.ObjectName));
        else
        {
          // Detach from the old parent's collection as well, so no stale entry remains.
          PcfPumpCurve oldPumpCurve = this.ParentPumpCurve;
          PcfPumpCharacteristic oldPumpChar = this.ParentPumpChar;
          m_Parent = null;
          if (oldPumpCurve != null)
            oldPumpCurve.SpecificPoints.Remove(this);
          if (oldPumpChar != null)
            oldPumpChar.CharSpecificPoints.Remove(this);
        }
      }
		}
		/// <summary>
		/// Unlike setting Parent to null through the setter, this only drops the reference; the
		/// point stays in any parent collection.
		/// </summary>
		public void ClearParent()
		{
			m_Parent = null;
		}
		/// <summary>
		/// Returns parent cast as PcfPumpCurve or null if there is no parent as PumpCurve.
		/// </summary>
		public PcfPumpCurve ParentPumpCurve
		{
			get { return m_Parent as PcfPumpCurve; }
		}
		/// <summary>
		/// Returns parent of PumpCurve associated with this SpecificPoint casted as PcfPumpCurveSet or null if there is no PumpCurve or PumpCurveSet parent.
		/// </summary>
		public PcfPumpCurveSet ParentCurveSet
		{
			get
			{
				if (this.ParentPumpCurve == null)
					return null;
				return this.ParentPumpCurve.ParentCurveSet;
			}
		}
		/// <summary>
		/// Returns parent cast as PcfPumpCharacteristic or null if there is no parent as PumpChara.
		/// </summary>
		public PcfPumpCharacteristic ParentPumpChar
		{
			get { return m_Parent as PcfPumpCharacteristic; }
		}
		/// <summary>
		/// Returns CollectionIndex of this PcfPumpSpecificPoint in owner SpecificPoints collection.
		/// </summary>
		public int CollectionIndex
		{
			get
			{
				if (this.ParentPumpCurve != null)
					return ParentPumpCurve.SpecificPoints.IndexOf(this);
				if (this.ParentPumpChar != null)
					return ParentPumpChar.CharSpecificPoints.IndexOf(this);
				// -1 when there is no parent, so SequenceNo is then 0.
				return -1;
			}
		}
		/// <summary>
		/// Returns counter for this PumpSpecificPoint = collection index + 1 
		/// </summary>
		public int SequenceNo
		{
			get { return (this.CollectionIndex + 1); }
		}
		/// <summary>
		/// IGuidObject interface implementation
		/// </summary>
		public override string ObjectName
		{
			get { return string.Format("PumpPoint - {0}", this.PointType.ToString()); }
		}
		/// <summary>
		/// Returns object category matching to PumpPointType from FieldInfo-Attribute
		/// </summary>
		public override PcfObjectCategory ObjectCategory
		{
			get { return PcfPumpSpecificPoint.GetObjectCategory(this.PointType); }
		}
		/// <summary>
		/// From IPcfObjectLinkTarget interface implementation:
		/// Returns full object identification of this PcfPumpSpecificPoint.
		/// </summary>
		/// <returns>PcfObjectIdentity object</returns>
		public override PcfObjectIdentity GetObjectIdentity()
		{
			if (this.ParentCurveSet != null)
			{
				// The point's own parent curve is not used for the identity; the curve set is
				// searched for the curve whose list holds the point. If no curve holds it, an
				// exception is thrown.
				foreach (PcfPumpCurve pumpCurve in this.ParentCurveSet.PumpCurves)
				{
					if (pumpCurve.SpecificPoints.Contains(this))
						return new PcfObjectIdentity(this.ObjectCategory,
							this.ParentCurveSet.CurveSetType, this.ParentCurveSet.CollectionIndex,
							pumpCurve.CurveType, pumpCurve.CollectionIndex,			//changed: not ParentCurve is owner!
							this.PointType, this.CollectionIndex);
				}
				throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, 
						"Cannot find PumpPoint = {0} in ParentCurveSet = {1}.", 
						this.ObjectName, this.ParentCurveSet.ObjectName));
			}
			else if (this.ParentPumpChar != null)
			{
				if (this.ParentPumpChar.CharSpecificPoints.Contains(this))
					return new PcfObjectIdentity(this.ObjectCategory,
						PcfPumpCurveSetType.None, -1, PcfPumpCurveType.None, -1,
						this.PointType, this.CollectionIndex);
				throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, 
						"Cannot find PumpPoint = {0} in ParentPumpChar = {1}.", 
						this.ObjectName, this.ParentPumpChar.ObjectName));
			}
			else
				throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, 
						"Using this method not supported for parent type = {0}.", 
						(m_Parent != null) ? m_Parent.GetType().Name : "null"));
		}
		/// <summary>
		/// From IPcfObjectLinkTarget interface implementation:
		/// Returns a modified object link for this SpecificPoint, since this parent is not directly linkable!
		/// </summary>
		/// <returns>PcfObjectLink object</returns>
		public PcfObjectLink GetObjectLink()
		{
			if (this.ParentCurveSet != null)
			{
				switch (this.ParentCurveSet.CurveSetType)
				{
					// Only these curve set types give a linkable point; any other type throws.
					case PcfPumpCurveSetType.CalculatedPumpCurveSet:
					case PcfPumpCurveSetType.IsoEtaCurveSet:
					case PcfPumpCurveSetType.SystemCurveSet:
						foreach (PcfPumpCurve pumpCurve in this.ParentCurveSet.PumpCurves)
						{
							if (pumpCurve.SpecificPoints.Contains(this))
								return new PcfObjectLink(PcfObjectLinkType.PumpCurveSpecificPoint, GetObjectIdentity());
						}
						throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, 
							"Cannot find PumpPoint = {0} in ParentCurveSet = {1}.", 
							this.ObjectName, this.ParentCurveSet.ObjectName));
					default:
						throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, 
							"ParentCurveSet.CurveSetType = {0} not supported.", 
							this.ParentCurveSet.CurveSetType));
				}
			}
			else if (this.ParentPumpChar != null)
			{
				if (this.ParentPumpChar.CharSpecificPoints.Contains(this))
					//Different ObjectLinkObjectType on Stage/Lorenz block:
					return new PcfObjectLink(PcfObjectLinkType.CharSpecificPoint, GetObjectIdentity());
				throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, 
					"Cannot find PumpPoint = {0} in ParentPumpChar = {1}.", 
					this.ObjectName, this.ParentPumpChar.ObjectName));
			}
			else
				throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, 
					"Using this method not supported for parent type = {0}.", 
					(m_Parent != null) ? m_Parent.GetType().Name : "null"));
		}
		/// <summary>
		/// From IPcfObjectLinkTarget interface implementation:
		/// Returns a display properties symbol which is based on the PumpSpecificPoints display symbol, but scaled to half size.
		/// </summary>
		/// <returns>DisplayPropertiesSymbol object</returns>
		public DisplayPropertiesSymbol GetLegendBoxItemDisplayPropSymbol() 
		{
			DisplayPropertiesSymbol symbol = new DisplayPropertiesSymbol();

			symbol.SymbolShape = this.SinglePoint.DisplayPropSymbol.SymbolShape;
			// Legend symbols are half the plotted size, e.g. a 5 mm design point symbol becomes
			// 2.5 mm; the pen is always fixed at 0.1 mm.
			symbol.SymbolSizeMM = this.SinglePoint.DisplayPropSymbol.SymbolSizeMM / 2;
			symbol.FillColor = this.SinglePoint.DisplayPropSymbol.FillColor;
			symbol.Color = this.SinglePoint.DisplayPropSymbol.Color;
			symbol.PenWidthMM = 0.1F;
			symbol.DashStyle = this.SinglePoint.DisplayPropSymbol.DashStyle;
			symbol.LineSegVisible = false;	//Never draw "cross-line"-segment below "L"

			return symbol;
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// [PERSISTED]
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public PcfPumpPointType PointType
		{
			get { return m_PointType; }
			set { m_PointType = value; }
		}
		/// <summary>
		/// [PERSISTED]
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public PcfPumpDataOrigin DataOrigin
		{
			get { return m_DataOrigin; }
			set { m_DataOrigin = value; }
		}
		[Persist(IsXmlAttribute=true)]
		public double PumpSpeed
		{
			get { return m_PumpSpeed; }
			set { m_PumpSpeed = value; }
		}
		[Persist(IsXmlAttribute=true)]
		public int StageNumber
		{
			get { return m_StageNumber; }
			set { m_StageNumber = value; }
		}
    public XYSinglePoint SinglePoint
    {
			get { return m_SinglePoint; }
      set { m_SinglePoint = value; }
    }
    public PcfPumpParamCollection PumpParams
    {
			get { return m_PumpParams; }
      set { m_PumpParams = value; }
    }
		//-----------------------------------------------------------------
		/// <summary>
		/// Handles identification and selection of this PumpSpecificPoint by mouse device
		/// </summary>
		/// <param name="worldPosX">World X coordinate of point to check for match with this line</param>
		/// <param name="worldPosY">World Y coordinate of point to check for match with this line</param>
		/// <returns>True if the current data point of this curve is found</returns>
		public bool FindFromXY(float worldPosX, float worldPosY)
		{
			// Hit testing needs the linked CrdArea to map world coordinates; it is only set by
			// LinkToCrdArea, SetCrdArea or cloning.
			return this.SinglePoint.FindFromXY(m_CrdArea, worldPosX, worldPosY, 
				this.SinglePoint.DisplayPropSymbol.GetPointSymbol());
		}
		//-----------------------------------------------------------------------------------------
		/// <summary>
		/// Handles identification and selection of this PumpSpecificPoint by mouse device
		/// </summary>
		/// <param name="rectWorld">World rectangle to check for match with this point</param>
		/// <returns>True if the current data point of this curve is found</returns>
		public bool FindFromBox(RectangleWorld rectWorld)
		{
			return this.SinglePoint.FindFromBox(m_CrdArea, rectWorld);
		}
		//-----------------------------------------------------------------------------------------
		/// <summary>
		/// ICrdAreaObject interface implementation:
		/// Shifts the positions of the base unit data of points in the data collection by the world values between 0...1
		/// </summary>
		/// <param name="worldShiftX">Effective difference/shift needed for a move of the point in horizontal direction</param>
		/// <param name="worldShiftY">Effective difference/shift needed for a move of the point in vertical direction</param>
		public void ShiftBaseUnitVal_ByWorldVal(float worldShiftX, float worldShiftY)
		{
			this.SinglePoint.ShiftBaseUnitVal_ByWorldVal(m_CrdArea, worldShiftX, worldShiftY);
		}
		/// <summary>
		/// ICrdAreaObject interface implementation:
		/// Returns the X precision adjusted/converted base-unit data point value of the SinglePoint = Position in 
		/// Crd. system, i.e. the precision used for screen positioning instead of the raw data value.
		/// </summary>
		public double X
		{
			get { return this.SinglePoint.X; }
      set { this.SinglePoint.X = value; }
		}
		/// <summary>
		/// ICrdAreaObject interface implementation:
		/// Returns the Y precision adjusted/converted base-unit data point value of the SinglePoint = Position in 
		/// Crd. system, i.e. the precision used for screen positioning instead of the raw data value.
		/// </summary>
		public double Y
		{
			get { return this.SinglePoint.Y; }
			set { this.SinglePoint.Y = value; }
		}
		/// <summary>
		/// ICrdAreaObject interface implementation:
		/// Draws one pumpCurveSpecificPoint with symbol/line-style and current SinglePoint.X|Y-position in active 
		/// coordinate area using unit- and pos-converters, not precision values
		/// </summary>
		/// <param name="gfx">Reference to graphics object.</param>
		public void Draw(Graphics gfx)
		{
			Draw(gfx, Color.Empty);
		}
		/// <summary>
		/// ICrdAreaObject interface implementation:
		/// for legendbox dialog drawing swapping colors with empty parameter will not swap the colors!
		/// Draws one pumpCurveSpecificPoint with symbol/line-style and current SinglePoint.X|Y-position in active coordinate area using unit- and pos-converters, not precision values
		/// </summary>
		/// <param name="gfx">Reference to graphics object.</param>
		/// <param name="swapColor">if set swaps standard color to that color for legendbox dialoge drawing.</param>
		public void Draw(Graphics gfx, Color swapColor)
		{
			// A point not yet linked to a coordinate area is silently not drawn.
			if (m_CrdArea == null)
				return;

			SinglePoint.Draw(gfx, m_CrdArea, swapColor);
		}
		public bool Visible
		{
			get { return SinglePoint.DisplayPropSymbol.Visible; }
			set { SinglePoint.DisplayPropSymbol.Visible = value; }
		}
		public bool ShowHidden 
		{
			get { return SinglePoint.DisplayPropSymbol.ShowHidden; }
			set { SinglePoint.DisplayPropSymbol.ShowHidden = value; }
		}
		public SymbolShape SymbolShape
		{
			get { return this.SinglePoint.DisplayPropSymbol.SymbolShape; }
		}
		public float SymbolSizeMM
		{
			get { return this.SinglePoint.DisplayPropSymbol.SymbolSizeMM; }
		}
		public float SymbolPenWidthMM
		{
			get { return this.SinglePoint.DisplayPropSymbol.PenWidthMM; }
		}
		public DashStyle SymbolDashStyle
		{
			get { return this.SinglePoint.DisplayPropSymbol.DashStyle; }
		}
		public Color SymbolColor
		{
			get { return this.SinglePoint.DisplayPropSymbol.Color; }
		}
		public Color SymbolColorOrig
		{
			get { return this.SinglePoint.DisplayPropSymbol.ColorOrig; }
		}
		public void SetPointSymbolProperties(SymbolShape symbolShape, float symbolSizeMM, float symbolPenWidthMM,
			DashStyle symbolDashStyle, Color symbolColor, Color symbolFillColor)
		{
			SinglePoint.DisplayPropSymbol.SetProperties(symbolShape, symbolSizeMM, symbolPenWidthMM, 
				symbolDashStyle, symbolColor, symbolFillColor);
		}
		/// <summary>
		/// ICrdAreaObject interface implementation:
		/// Returns the current used Unit for associated UnitClass = calculation base Unit.
		/// </summary>
		public Unit XUnit
		{ 
			get { return UnitSystem.UnitSys.GetUnit(this.XUnitGroupName, this.XUnitClassName, this.XUnitSign); }
		}
		public Unit YUnit
		{ 
			get { return UnitSystem.UnitSys.GetUnit(this.YUnitGroupName, this.YUnitClassName, this.YUnitSign); }
		}
		/// <summary>
		/// (Re-) Sets default values for graphic display of pump point.
		/// </summary>
		public void SetDefaultPointSymbol()
		{
			// Pen, dash and colours are reset for every type; only shape and size depend on
			// PointType.
			this.SinglePoint.DisplayPropSymbol.PenWidthMM = 0.3F;
			this.SinglePoint.DisplayPropSymbol.DashStyle = DashStyle.Solid;
			this.SinglePoint.DisplayPropSymbol.Color = System.Drawing.Color.Black;
			this.SinglePoint.DisplayPropSymbol.FillColor = System.Drawing.Color.Black;
			this.SinglePoint.DisplayPropSymbol.Opacity = 100;

			switch (this.PointType)
			{
				case PcfPumpPointType.BEP:
				case PcfPumpPointType.IsoNpsh_Ic:
				case PcfPumpPointType.IsoNpsh_Fc:
					this.SinglePoint.DisplayPropSymbol.SymbolShape = SymbolShape.MiddleTick;
					this.SinglePoint.DisplayPropSymbol.SymbolSizeMM = 5F;
					break;
				case PcfPumpPointType.Design:
				case PcfPumpPointType.Operating:
				case PcfPumpPointType.Char_Operating:
					this.SinglePoint.DisplayPropSymbol.SymbolShape = SymbolShape.ClosedCornerLeft;
					this.SinglePoint.DisplayPropSymbol.SymbolSizeMM = 5F;
					break;
				case PcfPumpPointType.SystemCurvePt:
					this.SinglePoint.DisplayPropSymbol.SymbolShape = SymbolShape.XCross;
					this.SinglePoint.DisplayPropSymbol.SymbolSizeMM = 2F;
					break;
				case PcfPumpPointType.Tolerance:
					this.SinglePoint.DisplayPropSymbol.SymbolShape = SymbolShape.Tolerance;
					// The tolerance symbol is much smaller (0.6 mm) than the 2 mm or 5 mm of the
					// other shapes.
					this.SinglePoint.DisplayPropSymbol.SymbolSizeMM = 0.6F;
					break;
				default:
					this.SinglePoint.DisplayPropSymbol.SymbolShape = SymbolShape.XCross;
					this.SinglePoint.DisplayPropSymbol.SymbolSizeMM = 2F;
					break;
			}
		}
		/// <summary>
		/// Returns a cloned copy of this PumpSpecificPoint, i.e. a duplicate PumpSpecificPoint with copies of all 
		/// (wanted) sub-objects. Any object linkages to target objects in this imported points collection are 
		/// NOT added in the duplicate.
		/// </summary>
		/// <returns>Cloned copy of this specific pump curve point</returns>
		public PcfPumpSpecificPoint CloneObjectGraph()
		{
			// The XML round trip drops the parent and the CrdArea; the area is put back by
			// reference, and the clone has no parent.
			string serializedString = XmlLib.ToSerializedXmlString(this, "PumpPoint", "UTF-16", "0");
			PcfPumpSpecificPoint cloneSpecificPoint = new PcfPumpSpecificPoint();
			XmlLib.FromSerializedXmlString(cloneSpecificPoint, serializedString);
			cloneSpecificPoint.SetCrdArea(this.CrdArea);
			return cloneSpecificPoint;
		}
		/// <summary>
		/// Associates current CrdArea to this PumpSpecificPoint by finding the matching entry in CrdSystem.
		/// Note CrdArea.XYDataRange of the CrdSystem is NOT extended!
		/// </summary>
		/// <param name="crdSys">Reference to coordinate system collection</param>
    public void LinkToCrdArea(CrdSystem crdSys)
    {
      // The result may be null if no area matches; drawing then does nothing.
      m_CrdArea = crdSys.FindMatchingCrdArea(this);
    }
		/// <summary>
		/// Check the current crdArea.XYDataRange for matching with the this PumpSpecificPoint coordinate data
		/// and update CrdArea.XYDataRange accordingly
		/// </summary>
		public void MapToCrdAreaXYDataRange()
		{
			if (m_CrdArea != null)
				m_CrdArea.MapXYDataRange(X, X, Y, Y);
		}
		//----------------------------------------
		/// <summary>
		/// [PERSISTED]
		/// Returns the UnitGroupName of the X-Unit-Group
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public UnitGroupName XUnitGroupName
		{
			get { return m_XUnitGroupName; }
			set { m_XUnitGroupName = value; }
		}
		/// <summary>
		/// [PERSISTED]
		/// Returns the UnitGroupName of the Y-Unit-Group
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public UnitGroupName YUnitGroupName
		{
			get { return m_YUnitGroupName; }
			set { m_YUnitGroupName = value; }
		}
		/// <summary>
		/// [PERSISTED]
		/// Returns X Unit Class Name (could be modified by CrdArea in crdSystem!)
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public UnitClassName XUnitClassName
		{
			get { return m_XUnitClassName; }
			set { m_XUnitClassName = value; }
		}
		/// <summary>
		/// [PERSISTED]
		/// Returns Y Unit Class Name (could be modified by CrdArea in crdSystem!)
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public UnitClassName YUnitClassName
		{
			get { return m_YUnitClassName; }
			set { m_YUnitClassName = value; }
		}
		/// <summary>
		/// [PERSISTED]
		/// Returns the Unit Sign  for X Unit Class
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public UnitSign XUnitSign
		{
			get { return m_XUnitSign; }
			set { m_XUnitSign = value; }
		}
		/// <summary>
		/// [PERSISTED]
		/// Returns the Unit Sign for Y Unit Class
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public UnitSign YUnitSign
		{
			get { return m_YUnitSign; }
			set { m_YUnitSign = value; }
		}
		/// <summary>
		/// [PERSISTED]
		/// Must be retained when saving, since CrdArea is needed to calc XY from measured values when the files is read in very first time...
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public string AreaName
		{
			get { return m_AreaName; }
			set { m_AreaName = value; }
		}
		/// <summary>
		/// ICrdAreaObject interface implementation:
		/// Returns the coordinate area this PumpSpecificPoint is linked to.
		/// </summary>
		public CrdArea CrdArea
    {
      get { return m_CrdArea; }
    }

    public void SetCrdArea( CrdArea crdArea ) 
    {
      m_CrdArea = crdArea;
    }

    //--------------------------------------------------------
		/// <summary>
		///  Number of pumps running in parallel, kept as pump parameter (default 1).
		/// </summary>
		public int ParallelPumpNumber
		{
			// Stored as a generic pump parameter value and truncated to int; 1 is returned when
			// the parameter is missing.
			get { return (int)this.PumpParams.GetVal(PcfPumpParamType.ParallelPumpNumber, 1); }
			set { this.PumpParams.SetVal(PcfPumpParamType.ParallelPumpNumber, value); }
		}
		public int SystemCurveSequenceNo
		{
			get { return (int)this.PumpParams.GetVal(PcfPumpParamType.SystemCurveSequenceNo, 0); }
			set { this.PumpParams.SetVal(PcfPumpParamType.SystemCurveSequenceNo, value); }
		}
		//----------------------------------------------------------------------------------------------
		/// <summary>
		/// Serializes the PumpSpecificPoint to XMl (see xIface for description)
		/// </summary>
		/// <param name="xElement">Description see IXmlIO Interface</param>
		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Persisted attributes go first, then the SinglePoint and PumpParams children;
				// FromXml reads them back by those names.
				XmlLib.WriteObjectToXmlElement(this, xElement);
				SinglePoint.ToXml(XmlLib.AddChildElement(xElement, "SinglePoint"));
				PumpParams.ToXml(XmlLib.AddChildElement(xElement, "PumpParams"), "PumpParam");
			}
			catch (PcfPumpException) { throw; }
			catch (System.Exception ex) { throw new PcfPumpException(ex); }
		}
		//----------------------------------------------------------------------------------------------
		/// <summary>
		/// Serializes the PumpSpecificPoint from XMl (see xIface for description)
		/// </summary>
		/// <param name="xElement">Description see IXmlIO Interface</param>
		public void FromXml(XmlElement xElement)
		{
			if (xElement == null)
				return;

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				SinglePoint.FromXml(XmlLib.GetChildElement(xElement, "SinglePoint"));
				// The parameter collection must use the same item element name that ToXml writes.
				PumpParams.FromXml(XmlLib.GetChildElement(xElement, "PumpParams"), "PumpParam");
			}
			catch (PcfPumpException) { throw; }
			catch (System.Exception ex) { throw new PcfPumpException(ex); }
		}
		//----------------------------------------------------------------------------------------------
		/// <summary>
		/// Returns the PcfObjectCategory from custom attribute in PcfPumpPointType field.
		/// </summary>
		/// <param name="pointType">Type of pump point</param>
		/// <returns>Object category</returns>
		public static PcfObjectCategory GetObjectCategory(PcfPumpPointType pointType)
		{
			// This relies on the enum member name; a value with no named field gives a null
			// FieldInfo here.
			FieldInfo fieldInfo = typeof(PcfPumpPointType).GetField(pointType.ToString());
			object[] attributes = fieldInfo.GetCustomAttributes(typeof(PcfObjectCategoryAttribute), false);
			if (attributes.Length > 0)
				return ((PcfObjectCategoryAttribute)attributes[0]).ObjectCategory;
			// Point types without the attribute map to None.
			return PcfObjectCategory.None;
		}
		/// <summary>
		/// Returns the display text for the given PCF PumpPointType parameter.
		/// </summary>
		/// <param name="pointType">Type of pump point</param>
		/// <returns>displaytext</returns>
		public static string GetDisplayText(PcfPumpPointType pointType)
		{
			return EnumLib.GetDisplayText(pointType);
		}
	}
}//end namespace
