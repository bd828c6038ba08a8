using System;
using System.Linq;
using System.Drawing;
using System.Xml;
//

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Class for a single point. A single point can have scalar x and y coordinates or
	/// logarithmic x and y coordiantes.
	/// </summary>
	internal class XYSinglePoint: XYPointBase, IXmlIO
	{
		private DisplayPropertiesSymbol m_DisplayPropSymbol = new DisplayPropertiesSymbol();
		#region Constructor
		//=====================================================
		/// <summary>
		/// Constructor for XYSinglePoint class.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public XYSinglePoint(double x, double y):base(x, y)
		{
			X = x;  Y = y;
		}
		#endregion
		#region Property with underlying fields
		//=====================================================
		/// <summary>
		/// Gets or sets symbol for this instance.
		/// </summary>
		public DisplayPropertiesSymbol DisplayPropSymbol
		{
			get { return m_DisplayPropSymbol; }
			set { m_DisplayPropSymbol = value; }
		}
		#endregion
		#region Methods Draw, FindFromXY and FindFromBox
		//=====================================================
		/// <summary>
		/// Draws this instance for preview. Does not consider hidden state
		/// of this instance.
		/// </summary>
		/// <param name="gfx"></param>
		/// <param name="crdArea"></param>
		/// <param name="swapColor"></param>
		public void Draw(Graphics gfx, CrdArea crdArea, Color swapColor)
		{
			// Uses the cached symbol from the display properties, which may be null when no symbol
			// or line segment is defined; then only the labels are drawn.
			Draw(gfx, crdArea, DisplayPropSymbol.GetPointSymbol(), swapColor);
		}
		/// <summary>
		/// Draws this instane for preview with a swap symbol.
		/// This overload is useful for highlighted, selected instances.
		/// </summary>
		/// <param name="gfx"></param>
		/// <param name="crdArea"></param>
		/// <param name="swapPointSymbol"></param>
		public void Draw(Graphics gfx, CrdArea crdArea, SymbolF swapPointSymbol)
		{
			// Color.Empty as swap color means no swap color is applied.
			Draw(gfx, crdArea, swapPointSymbol, Color.Empty);
		}
		/// <summary>
		/// Draws this instane for preview with a swap symbol and a swap color.
		/// This ooverload is useful for highlighted, selected instances.
		/// </summary>
		/// <param name="gfx"></param>
		/// <param name="crdArea"></param>
		/// <param name="pointSymbol"></param>
		/// <param name="swapColor"></param>
		public void Draw(Graphics gfx, CrdArea crdArea, SymbolF pointSymbol, Color swapColor)
		{
			// crdArea is required here, unlike in GetWorldLocation, and a null value is rejected
			// with an XYCurveException.
			if (crdArea == null)
				throw new XYCurveException
					(ReflectionLib.GetMethodFullName(1, "crdArea == null"));
			// Neither visible nor shown hidden means nothing is drawn, including the labels.
			if (!DisplayPropSymbol.IsDisplayable) return;
			PointF worldLocation = GetWorldLocation(crdArea);
			if (pointSymbol != null) pointSymbol.Draw(gfx, worldLocation, swapColor);
			if (PointLabels != null)
			{
				foreach (TextLabel textLabel in PointLabels)
				{
					// Label world positions are overwritten on every draw, so stored world
					// positions of point labels do not matter; only the offsets are kept.
					textLabel.WorldPosX = worldLocation.X + textLabel.OffsetPosX;
					textLabel.WorldPosY = worldLocation.Y + textLabel.OffsetPosY;
					textLabel.Draw(gfx, swapColor);
				}
			}
		}
		/// <summary>
		/// Finds this instance from a world position on the screen.
		/// Used to identify instances from mouse coordinates.
		/// The center of this instance must be within the circle
		/// defined by the given precision (in mm).
		/// </summary>
		/// <param name="crdArea"></param>
		/// <param name="worldPosX"></param>
		/// <param name="worldPosY"></param>
		/// <param name="pointSymbol"></param>
		/// <returns>True if the central world position of this instance was found,
		/// false if not.</returns>
		public override bool FindFromXY(CrdArea crdArea, float worldPosX, float worldPosY,
				SymbolF pointSymbol)
		{
			// A point that is not displayable can never be hit, so invisible points cannot be
			// selected.
			if (!DisplayPropSymbol.IsDisplayable) return false;
			return base.FindFromXY(crdArea, worldPosX, worldPosY, pointSymbol);
		}
		/// <summary>
		/// Finds this instance from a box defined by world coordinates.
		/// </summary>
		/// <param name="crdArea"></param>
		/// <param name="rectWorld"></param>
		/// <returns>True if the central location of this instance is inside
		/// the defined box, false if not.</returns>
		public override bool FindFromBox(CrdArea crdArea, RectangleWorld rectWorld)
		{
			if (!DisplayPropSymbol.IsDisplayable) return false;
			return base.FindFromBox(crdArea, rectWorld);
		}
		#endregion
		#region IXmlIOCollection Member
		//=====================================================
		/// <summary>
		/// Stores this instance into an existing XmlElement.
		/// </summary>
		/// <param name="xElement"></param>
		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
				// The symbol settings and the labels go into the child elements DisplayPropSymbol
				// and PointLabels; FromXml reads the same names.
				DisplayPropSymbol.ToXml(XmlLib.AddChildElement(xElement, "DisplayPropSymbol"));
				if (PointLabels != null)
				{
					PointLabels.ToXml(XmlLib.AddChildElement(xElement, "PointLabels"),
						"PointLabel");
				}
			}
			catch (XYCurveException)
			{
				// An XYCurveException is rethrown unchanged, and any other exception is wrapped
				// once in an XYCurveException.
				throw;
			}
			catch (Exception x)
			{
				throw new XYCurveException(x);
			}
		}
		/// <summary>
		/// Recovers this instance from an existing XmlElement instance.
		/// </summary>
		/// <param name="xElement"></param>
		public void FromXml(XmlElement xElement)
		{
			if (xElement == null) return;
			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				DisplayPropSymbol.FromXml(XmlLib.GetChildElement(xElement, "DisplayPropSymbol"));
				XmlElement xmlPointLabels = XmlLib.GetChildElement(xElement, "PointLabels");
				// When there is no PointLabels element, the existing labels are kept rather than
				// cleared.
				if (xmlPointLabels != null)
				{
					// A new collection replaces the current labels, so loading does not append to
					// labels already present.
					PointLabels = new TextLabelCollection();
					PointLabels.FromXml(xmlPointLabels, "PointLabel");
				}
			}
			catch (XYCurveException)
			{
				throw;
			}
			catch (Exception x)
			{
				throw new XYCurveException(x);
			}
		}
		#endregion
	}
}
