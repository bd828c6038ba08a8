using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
//

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Base class for XYPointText and XYSinglePoint.
	/// </summary>
	internal abstract class XYPointBase:GraphicsBase
	{
		private double m_X;
		private double m_Y;
		private TextLabelCollection m_PointLabels = null;
		private Hashtable m_Params = null;
		#region Constructor
		//=====================================================
		/// <summary>
		/// Constructor for class XYPointBase.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public XYPointBase(double x, double y)
		{
			X = x; Y = y;
		}
		#endregion
		#region Properties with underlying fields
		//=====================================================
		/// <summary>
		/// Gets or sets X,Y for this instance.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public double X
		{
			get { return m_X; }
			set { m_X = value; }
		}
		[Persist(IsXmlAttribute = true)]
		public double Y
		{
			get { return m_Y; }
			set { m_Y = value; }
		}
		#endregion
		#region Point labels
		//=====================================================
		/// <summary>
		/// Gets or sets point labels for this instance.
		/// </summary>
		public TextLabelCollection PointLabels
		{
			get { return m_PointLabels; }
			internal set { m_PointLabels = value; }
		}
		public TextLabel AddPointLabel(string text, FormatStyle formatStyle,
				float fontSize, Color fontColor,
				float textAngle, ContentAlignment worldPosAlignment, float parentOffsetX, float parentOffsetY)
		{
			return AddPointLabel(text, formatStyle, "Arial", fontSize, fontColor, false,
				textAngle, worldPosAlignment, parentOffsetX, parentOffsetY);
		}
		public TextLabel AddPointLabel(string text, FormatStyle formatStyle,
				float fontSizeMM, Color fontColor,
				float textAngle, ContentAlignment worldPosAlignment)
		{
			return AddPointLabel(text, formatStyle, "Arial", fontSizeMM, fontColor, false,
				textAngle, worldPosAlignment, 0, 0);
		}
		public TextLabel AddPointLabel(string text, FormatStyle formatStyle,
				string fontName, float fontSizeMM, Color fontColor, bool fontBold,
				float textAngle, ContentAlignment worldPosAlignment, float offsetPosX, float offsetPosY)
		{
			// The label collection is created on first use, so PointLabels stays null until a
			// label is added or loaded from XML.
			if (m_PointLabels == null) m_PointLabels = new TextLabelCollection();
			// The label is created at world position 0,0 with top-left alignment; Draw in
			// XYSinglePoint later moves it to the point's world location plus the offsets, and
			// WorldPosAlignment is then set from the argument.
			TextLabel textLabel = new TextLabel(text, 0, 0, ContentAlignment.TopLeft,
				fontName, fontSizeMM, fontBold, textAngle);
			//
			textLabel.IsPointLabel = true;
			textLabel.FormatStyle = formatStyle;
			textLabel.WorldPosAlignment = worldPosAlignment;
			textLabel.OffsetPosX = offsetPosX; textLabel.OffsetPosY = offsetPosY;

			// The boxed styles set border, back color, opacity and centered text; opacity is 100
			// for the plain boxes and 60 for the semi-transparent ones.
			switch (formatStyle)
			{
			case FormatStyle.GrayBox:
				textLabel.DisplayPropText.TextColor = fontColor;
				textLabel.DisplayPropText.BorderColor = Color.Gray;
				textLabel.DisplayPropText.BackColor = Color.White;
				textLabel.DisplayPropText.BackOpacity = 100;
				textLabel.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleCenter;
				break;
			case FormatStyle.GrayBoxSemiTransparent:
				textLabel.DisplayPropText.TextColor = fontColor;
				textLabel.DisplayPropText.BorderColor = Color.Gray;
				textLabel.DisplayPropText.BackColor = Color.White;
				textLabel.DisplayPropText.BackOpacity = 60;
				textLabel.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleCenter;
				break;
			case FormatStyle.ImportantBox:
				textLabel.DisplayPropText.TextColor = fontColor;
				textLabel.DisplayPropText.BorderColor = Color.Red;
				textLabel.DisplayPropText.BackColor = Color.White;
				textLabel.DisplayPropText.BackOpacity = 100;
				textLabel.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleCenter;
				break;
			case FormatStyle.ImportantBoxSemiTransparent:
				textLabel.DisplayPropText.TextColor = fontColor;
				textLabel.DisplayPropText.BorderColor = Color.Red;
				textLabel.DisplayPropText.BackColor = Color.White;
				textLabel.DisplayPropText.BackOpacity = 60;
				textLabel.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleCenter;
				break;
			case FormatStyle.TransparentText:
				textLabel.DisplayPropText.TextColor = fontColor;
				textLabel.DisplayPropText.BorderColor = Color.Transparent;
				textLabel.DisplayPropText.BackColor = Color.Transparent;
				textLabel.DisplayPropText.BackOpacity = 100;
				textLabel.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleCenter;
				break;
			// Plain text and any unknown style keep the default border and back colors and only
			// set the text color and a left-middle text block alignment.
			case FormatStyle.PlainText:
			default:
				textLabel.DisplayPropText.TextColor = fontColor;
				textLabel.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleLeft;
				break;
			}

			PointLabels.Add(textLabel);
			return textLabel;
		}
		#endregion
		#region Change for scaling and snapping
		//=====================================================
		/// <summary>
		/// Applies desired scaling factors (1=factor 100%) and
		/// additional shifting to this instance.
		/// </summary>
		/// <param name="xFact"></param>
		/// <param name="yFact"></param>
		/// <param name="xShift"></param>
		/// <param name="yShift"></param>
		public void ChangePoint(double xFact, double yFact, double xShift, double yShift)
		{
			// A zero factor is treated as 1, so a zero can never collapse a coordinate onto the
			// shift value. Example: X=4, xFact=0, xShift=2 gives 6, not 2.
			if (xFact == 0) xFact = 1.0;
			if (yFact == 0) yFact = 1.0;
			X = X * xFact + xShift; Y = Y * yFact + yShift;
		}
		#endregion
		#region Method
		//=====================================================
		/// <summary>
		/// Gets gfx world location of this instance.
		/// </summary>
		/// <param name="crdArea"></param>
		/// <returns></returns>
		public PointF GetWorldLocation(CrdArea crdArea)
		{
			// Without a CrdArea the logical values are used directly as world units, cast to
			// float.
			if (crdArea != null) return crdArea.GetWorldLocation(X, Y);
			return new PointF((float) X, (float) Y);
		}
		/// <summary>
		/// Adds named param.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		public void AddParam(object key, object value)
		{
			if (m_Params == null) m_Params = new Hashtable();
			m_Params.Add(key,value);
		}
		/// <summary>
		/// Removes named param.
		/// </summary>
		/// <param name="key"></param>
		public void RemoveParam(object key)
		{
			if (m_Params != null) m_Params.Remove(key);
		}
		/// <summary>
		/// Gets named param.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public object GetParam(object key)
		{
			if (m_Params == null) return null;
			return m_Params[key];
		}
		/// <summary>
		/// Gets named param as double value.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public double GetParamVal(object key, double defaultValue)
		{
			if (m_Params == null) return defaultValue;
			object oValue = m_Params[key];
			if (oValue != null) return Convert.ToDouble(oValue);
			return defaultValue;
		}
		/// <summary>
		/// Finds this instance from a world position on the screen.
		/// Used to identify instances from mouse coordinates.
		/// </summary>
		/// <param name="crdArea"></param>
		/// <param name="worldPosX"></param>
		/// <param name="worldPosY"></param>
		/// <param name="pointSymbol"></param>
		/// <returns>True if the central world position of this instance was found,
		/// false if not.</returns>
		public virtual bool FindFromXY(CrdArea crdArea, float worldPosX, float worldPosY,
				SymbolF pointSymbol)
		{
			// With a symbol the hit test is delegated to the symbol; without one a fixed box of
			// plus or minus 1 world unit is used. Example: a point at world 10,10 is hit for a
			// mouse position from 9 to 11 on both axes, edges included.
			PointF worldLocation = GetWorldLocation(crdArea);
			if (pointSymbol == null)
			{
				//	This point is not displayed by a symbol,
				// check approx. 1 mm x 1 mm around the point.
				if (worldPosX >= worldLocation.X - 1.0F
						&& worldPosX <= worldLocation.X + 1.0F
						&& worldPosY >= worldLocation.Y - 1.0F
						&& worldPosY <= worldLocation.Y + 1.0F) return true;
				return false;
			}
			return pointSymbol.FindFromXY(worldLocation, worldPosX, worldPosY);
		}
		/// <summary>
		/// Finds this instance from a box defined by world coordinates.
		/// </summary>
		/// <param name="crdArea"></param>
		/// <param name="rectWorld"></param>
		/// <returns>True if the central location of this instance is inside
		/// the defined box, false if not.</returns>
		public virtual bool FindFromBox(CrdArea crdArea, RectangleWorld rectWorld)
		{
			// Only the point's central location is tested; labels and symbol extent do not count.
			return rectWorld.Contains(GetWorldLocation(crdArea));
		}
		/// <summary>
		/// Shifts this instance in logical units.
		/// </summary>
		/// <param name="shiftX"></param>
		/// <param name="shiftY"></param>
		public virtual void Shift(double shiftX, double shiftY)
		{
			X += shiftX; Y += shiftY;
		}
		/// <summary>
		/// Shifts this instance in the base units of the corresponding axes
		/// by a shift value in world units.
		/// </summary>
		/// <param name="crdArea">
		/// CrdArea instance containing coordinate transformation methods.</param>
		/// <param name="worldShiftX">World shift in x direction.</param>
		/// <param name="worldShiftY">World shift in y direction.</param>
		/// <remarks>
		/// In case of a single logical x axis, the shift is converted to
		/// fundamental units (e.g. millimeters).
		/// </remarks>
		public virtual void ShiftBaseUnitVal_ByWorldVal(CrdArea crdArea,
				float worldShiftX, float worldShiftY)
		{
			// The new position is computed in world units and converted back per axis, so the
			// shift follows the axis scale (linear or log) rather than being added to the logical
			// value. crdArea must not be null here, because its axes are used directly.
			PointF worldLocation = GetWorldLocation(crdArea);
			X = crdArea.XAx.WorldToBaseUnit(worldLocation.X + worldShiftX);
			Y = crdArea.YAx.WorldToBaseUnit(worldLocation.Y + worldShiftY);
		}
		/// <summary>
		/// Gets a XYValue instance from this instance.
		/// </summary>
		/// <returns></returns>
		public XYValue GetXYValue()
		{
			return new XYValue(X, Y);
		}
		/// <summary>
		/// Dumps values of this instance into string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("x={0};y={1}", X, Y);
		}
		/// <summary>
		/// Gets the slope in world units in line between left and right point
		/// as defined by the CrdArea instance.
		/// </summary>
		/// <param name="pointLeft"></param>
		/// <param name="pointRight"></param>
		/// <param name="crdArea"></param>
		/// <returns></returns>
		public static float GetSlopeWorld(XYPointBase pointLeft, XYPointBase pointRight, CrdArea crdArea)
		{
			// Without a CrdArea the slope is NaN.
			if (crdArea != null)
			{
				PointF leftWorldLocation = pointLeft.GetWorldLocation(crdArea);
				PointF rightWorldLocation = pointRight.GetWorldLocation(crdArea);
				// Only a right point that lies further right gives a finite slope. Example: left
				// 0,0 and right 2,1 give 0.5.
				if (rightWorldLocation.X > leftWorldLocation.X)
				{
					return (rightWorldLocation.Y - leftWorldLocation.Y) /
						(rightWorldLocation.X - leftWorldLocation.X);
				}
				// Equal world X gives a vertical line: +infinity when the right point is at or
				// above the left one, otherwise -infinity. A right point that lies left of the
				// left point falls through to NaN.
				if (rightWorldLocation.X == leftWorldLocation.X)
				{
					if (rightWorldLocation.Y >= leftWorldLocation.Y)
						return float.PositiveInfinity;
					return float.NegativeInfinity;
				}
			}
			return float.NaN;
		}
		/// <summary>
		/// Gets the angle in world units (in degrees, 90 degrees upwards on the
		/// paper, -90 degrees downwards on the paper)
		/// in line between left and right point as defined by the CrdArea instance.
		/// </summary>
		/// <param name="pointLeft"></param>
		/// <param name="pointRight"></param>
		/// <param name="crdArea"></param>
		/// <returns></returns>
		public static float GetAngleWorld(XYPointBase pointLeft, XYPointBase pointRight, CrdArea crdArea)
		{
			float slope = GetSlopeWorld(pointLeft, pointRight, crdArea);
			// NaN (no CrdArea or points out of order) maps to 0 degrees, and the infinities map to
			// plus or minus 90.
			if (float.IsNaN(slope)) return 0;
			if (float.IsNegativeInfinity(slope)) return -90F;
			if (float.IsPositiveInfinity(slope)) return 90F;
			// Converts the arctangent from radians to degrees. Example: slope 1 gives 45 degrees.
			return (float) (System.Math.Atan(slope)/System.Math.PI*180.0);
		}
		#endregion
	}
}
