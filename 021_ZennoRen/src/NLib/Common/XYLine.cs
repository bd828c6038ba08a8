/*
 * Describes a vertical or horizontal line at one position in data units. It maps that position to
 * world coordinates through the X or Y axis of a CrdArea and spans the full length of the other
 * axis. It hit-tests points and rectangles against that span, draws itself with a GDI+ pen, and
 * persists Orientation and LinePos to XML. SortXYLineVerticalHelper orders lines by LinePos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
namespace ZennoRen.NLib.Common {
	// CLASS THAT DESCRIBES VERTICAL INTERVAL LINES

	/// <summary>
	/// Straight line that can be vertical or horizontal.
	/// </summary>
	internal class XYLine: GraphicsBase, IXmlIO {
		#region Members, Constructor

		private double m_LinePos;
		/// <summary>
		/// The constructor always overwrites this default.
		/// </summary>
		private ShapeOrientation m_Orientation = ShapeOrientation.Vertical;

		public XYLine( ShapeOrientation orientation, double linePos)
		{
			this.Orientation = orientation;
			this.LinePos     = linePos;
		}
		#endregion Members, Constructor

		#region Properties

		// PROPERTIES THAT SHOW THE ATTRIBUTES THAT CAN BE ACCESSED EITHER WITH XML OR REFLECTION OR BOTH
		/// <summary>
		/// Line can be vertical or horizontal
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public ShapeOrientation Orientation {
			get { return this.m_Orientation; }
			set { this.m_Orientation = value; }
		}

		/// <summary>
		/// Getter x - y value of vertical or horizontal line
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public double LinePos {
			get { return this.m_LinePos; }
			set { this.m_LinePos = value; }
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Coordinates of the line x or y
		/// </summary>
		public float GetWorldLinePos( CrdArea crdArea )
		{
			// A vertical line converts LinePos with the X axis and a horizontal one with the Y
			// axis. Without a CrdArea, LinePos is only cast to float, with no unit conversion.
			if ( crdArea != null && Orientation == ShapeOrientation.Vertical ) {
				return crdArea.XAx.BaseUnitToWorld(LinePos);
			} else if ( crdArea != null ) {
				return crdArea.YAx.BaseUnitToWorld(LinePos);
			} else {
				return (float)LinePos;
			}
		}

		/// <summary>
		/// Minimum of the line x or y
		/// </summary>
		public float GetWorldMin( CrdArea crdArea )
		{
			// The line runs along the other axis. With a null CrdArea both GetWorldMin and
			// GetWorldMax return 0, so the line has zero extent.
			if ( Orientation == ShapeOrientation.Vertical ) {
				if( crdArea == null )
					return 0;
				else
					return crdArea.YAx.StartPosY;
			} else {
				if( crdArea == null )
					return 0;
				else
					return crdArea.XAx.StartPosX;
			}
		}

		/// <summary>
		/// Maximal value ot the line x or y
		/// </summary>
		public float GetWorldMax( CrdArea crdArea )
		{
			// The end of the span is the axis start plus the axis length, in world units.
			if ( Orientation == ShapeOrientation.Vertical ) {
				if ( crdArea == null )
					return 0;
				else
					return crdArea.YAx.StartPosY + crdArea.YAx.Length;
			} else {
				if ( crdArea == null )
					return 0;
				else
					return crdArea.XAx.StartPosX + crdArea.XAx.Length;
			}
		}

		/// <summary>
		/// Find is point close to the line or not
		/// </summary>
		public bool FindFromXY( CrdArea crdArea, float worldPosX, float worldPosY )
		{
			float worldLinePos;
			if ( Orientation == ShapeOrientation.Vertical ) {
				worldLinePos = this.GetWorldLinePos(crdArea);
				// The hit zone is 1.0 world unit on each side, bounds included. Example: a
				// vertical line at world x 100 matches any x from 99 to 101 whose y lies between
				// GetWorldMin and GetWorldMax.
				if ( worldPosX >= worldLinePos-1.0
				     && worldPosX <= worldLinePos+1.0
				     && worldPosY >= this.GetWorldMin(crdArea) && worldPosY <= this.GetWorldMax(crdArea)) {
					return true;
				} else {
					return false;
				}
			} else {
				worldLinePos = this.GetWorldLinePos(crdArea);
				if ( worldPosY >= worldLinePos-1.0
				     && worldPosY <= worldLinePos+1.0
				     && worldPosX >= this.GetWorldMin(crdArea) && worldPosX <= this.GetWorldMax(crdArea) ) {
					return true;
				} else {
					return false;
				}
			}
		}

		/// <summary>
		/// Find is rectangle close to the line or not
		/// </summary>
		public bool FindFromBox( CrdArea crdArea, RectangleWorld rectWorld )
		{
			float worldLinePos;
			if ( Orientation == ShapeOrientation.Vertical ) {
				worldLinePos = this.GetWorldLinePos(crdArea);
				// All comparisons are strict, so a line lying exactly on a rectangle edge does not
				// count. The rectangle only has to overlap the span along the line, not contain
				// it.
				if ( worldLinePos > rectWorld.Left && worldLinePos < rectWorld.Right 
				     && rectWorld.Top > this.GetWorldMin(crdArea) && rectWorld.Bottom < this.GetWorldMax(crdArea) ) {
					return true;
				}else {
					return false;
				}
			} else {
				worldLinePos = GetWorldLinePos(crdArea);
				// The Bottom < pos < Top check expects Top to be the larger y value in world
				// coordinates.
				if ( worldLinePos > rectWorld.Bottom && worldLinePos < rectWorld.Top 
				     && rectWorld.Right > this.GetWorldMin(crdArea) && rectWorld.Left < this.GetWorldMax(crdArea) ) {
					return true;
				} else {
					return false;
				}
			}
		}

		public void Draw( Graphics gfx, CrdArea crdArea, DisplayProperties displayProp, Color swapColor )
		{
			// Unlike the position helpers, drawing rejects a null CrdArea and throws
			// XYCurveException.
			if ( crdArea == null ) 
				throw new XYCurveException( ReflectionLib.GetMethodFullName(1, "crdArea == null") );

			// A null displayProp draws nothing.
			if ( displayProp != null ) {
				// Any swapColor other than Color.Empty replaces the configured display color.
				Color color = (swapColor == Color.Empty) ? displayProp.Color : swapColor;

				Pen pen = GdiLib.CreatePen(color, displayProp.PenWidthMM, displayProp.DashStyle);

				if ( this.Orientation == ShapeOrientation.Vertical ) {
					float x1 = this.GetWorldLinePos(crdArea);
					float y1 = this.GetWorldMin(crdArea);
					float y2 = this.GetWorldMax(crdArea);
					// x stays the same, so the segment runs from the axis start to its end at the
					// line's world x.
					gfx.DrawLine( pen, x1, y1, x1, y2 );
				} else {
					float y1 = this.GetWorldLinePos(crdArea);
					float x1 = this.GetWorldMin(crdArea);
					float x2 = this.GetWorldMax(crdArea);
					gfx.DrawLine( pen, x1, y1, x2, y1 );
				}
				pen.Dispose();
			}
		}
		#endregion Methods

		#region IXmlIO Members

		public void ToXml( XmlElement xElement )
		{
			try {
				XmlLib.WriteObjectToXmlElement( this, xElement );
			} catch( XYPointException ) {
				throw;
			} catch( Exception ex ) {
				// Non-XYPointException errors are wrapped in XYPointException; the same scheme is
				// used in FromXml.
				throw new XYPointException( ex );
			}
		}

		public void FromXml( XmlElement xElement )
		{
			// A null element is ignored and the line stays unchanged.
			if ( xElement == null )
				return;
			try {
				XmlLib.InitObjectFromXmlElement( this, xElement );
			} catch( XYPointException ) {
				throw;
			} catch( Exception ex ) {
				throw new XYPointException( ex );
			}
		}
		#endregion IXmlIO Members
	}

	internal class SortXYLineVerticalHelper : System.Collections.Generic.IComparer<XYLine> {
		#region Fields
		// SORT XYLINE VERTICAL HELPER

		private bool m_sortAscending = true;
		#endregion Fields

		#region Constructors

		/// <summary>
		/// true gives increasing LinePos order; false reverses it.
		/// </summary>
		public SortXYLineVerticalHelper (bool sortAscending) {
			m_sortAscending = sortAscending;
		}
		#endregion Constructors

		#region Methods
		public int Compare(XYLine obj1, XYLine obj2)
		{
			// Equal positions return 0 in both modes. Example: 1.0 vs 2.0 gives -1 when ascending
			// and 1 when descending.
			if ( obj1.LinePos == obj2.LinePos )
				return 0;

			if (m_sortAscending == true) {
				if ( obj1.LinePos < obj2.LinePos )
					return -1;
				else
					return 1;
			} else {
				if ( obj1.LinePos < obj2.LinePos )
					return 1;
				else
					return -1;
			}
		}
		#endregion Methods
	};
}
