/*
 * Keeps a collection of engine operating points, each tagged with an MPPOpPointType. It offers
 * lookup, removal and replacement by that type, sorting by pressure rise, per-stage extraction,
 * and style properties that apply to every point at once. Lookups scan in order and act on the
 * first point of the matching type. Writing XML puts the collection's own members on the element
 * plus one child per point. Reading clears the collection first and rebuilds one point per
 * matching child.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq.Expressions;

using ZennoRen.NLib.Common;
using ZennoRen.MPP.MPPCalc;

namespace ZennoRen.MPP.MPPCalc
{
	internal sealed class MPPEngineOpPointCollection : CollectionBaseT<string, MPPEngineOpPoint>, IXmlIOCollection
	{
		public MPPEngineOpPointCollection()
		{}

		/// <summary>
		/// Creates a point of the given type with the default plotting style, enabled and visible,
		/// adds it, and returns it so the caller can adjust it further.
		/// </summary>
		public MPPEngineOpPoint AddDefaultOpPoint(MPPOpPointType opPointType)
		{
			MPPEngineOpPoint engineOpPoint = new MPPEngineOpPoint(opPointType);

			engineOpPoint.Enabled = true;
			engineOpPoint.Visible = true;

			engineOpPoint.SymbolShape = SymbolShape.CircleCrossFill;
			engineOpPoint.Size = 10;

			engineOpPoint.PenWidth = 0.5F;
			engineOpPoint.DashStyle = DashStyle.Solid;

			engineOpPoint.Color = Color.Black;
			engineOpPoint.FillColor = Color.LightGreen;

			this.Add(engineOpPoint);
			return engineOpPoint;
		}

		public void Sort_ByPressRise(bool ascending)
		{
			this.Sort(LinqLib.GetName<MPPEngineOpPoint>(p=>p.PressRise), ascending);
		}

		/// <summary>
		/// Returns the first point of that type, or null if none exists.
		/// </summary>
		public MPPEngineOpPoint Find(MPPOpPointType opPointType)
		{
			foreach (MPPEngineOpPoint engineOpPoint in this)
			{
				if (engineOpPoint.OpPointType == opPointType) return engineOpPoint;
			}
			return null;
		}

		/// <summary>
		/// Removes at most the first point of the type, then appends the new point at the end; if
		/// none matched, this is a plain add.
		/// </summary>
		public void Replace(MPPOpPointType opPointType, MPPEngineOpPoint newEngineOpPoint)
		{
			Remove(opPointType);
			this.Add(newEngineOpPoint);
		}

		/// <summary>
		/// Stops after the first match, so at most one point is removed per call and the loop does
		/// not go on over the changed collection.
		/// </summary>
		public void Remove(MPPOpPointType opPointType)
		{
			foreach (MPPEngineOpPoint engineOpPoint in this)
			{
				if (engineOpPoint.OpPointType == opPointType)
				{
					Remove(engineOpPoint);
					return;
				}
			}
		}

		/// <summary>
		/// Gathers, in collection order, each engine point's stage point with that sequence number.
		/// Points without one are skipped, so the list can be shorter than Count or empty.
		/// </summary>
		public List<MPPStageOpPoint> GetStageOpPointList(int stageSequenceNo)
		{
			List<MPPStageOpPoint> stageOpPointList = new List<MPPStageOpPoint>();

			foreach (MPPEngineOpPoint engineOpPoint in this)
			{
				MPPStageOpPoint stageOpPoint = engineOpPoint.StageOpPoints.Find(stageSequenceNo);

				if (stageOpPoint != null)
				{
					stageOpPointList.Add(stageOpPoint);
				}
			}

			return stageOpPointList;
		}

		/// <summary>
		/// Each "All" getter reports the first point's value as representative of the whole set,
		/// with a fixed fallback when the collection is empty; each setter writes to every point.
		/// The fallbacks (light gray fill, 0.3 pen width, size 8) differ from AddDefaultOpPoint's
		/// styles.
		/// </summary>
		public bool VisibleAll
		{
			get { return (Count > 0) ? this[0].Visible : true;  }
			set { foreach (MPPEngineOpPoint engineOpPoint in this){ engineOpPoint.Visible = value;}}
		}

		public Color BorderColorAll
		{
			get { return (Count > 0) ? this[0].Color : Color.Black;  }
			set { foreach (MPPEngineOpPoint engineOpPoint in this){ engineOpPoint.Color = value;}}
		}

		public Color FillColorAll
		{
			get { return (Count > 0) ? this[0].FillColor : Color.LightGray;  }
			set { foreach (MPPEngineOpPoint engineOpPoint in this){ engineOpPoint.FillColor = value;}}
		}

		public float BorderPenWidthAll
		{
			get { return (Count > 0) ? this[0].PenWidth : 0.3f;  }
			set { foreach (MPPEngineOpPoint engineOpPoint in this){ engineOpPoint.PenWidth = value;}}
		}

		public DashStyle  BorderDashStyleAll
		{
			get { return (Count > 0) ? this[0].DashStyle : DashStyle.Solid;  }
			set { foreach (MPPEngineOpPoint engineOpPoint in this){ engineOpPoint.DashStyle = value;}}
		}

		public SymbolShape  SymbolShapeAll
		{
			get { return (Count > 0) ? this[0].SymbolShape : SymbolShape.CircleCrossFill;  }
			set { foreach (MPPEngineOpPoint engineOpPoint in this){ engineOpPoint.SymbolShape = value;}}
		}

		public float SymbolSizeAll
		{
			get { return (Count > 0) ? this[0].Size : 8f;  }
			set { foreach (MPPEngineOpPoint engineOpPoint in this){ engineOpPoint.Size = value;}}
		}
 
		#region Implementation of IXmlIO

		public void ToXml(XmlElement xElement, string childElementName)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);

				foreach (MPPEngineOpPoint engineOpPoint in this)
				{
					engineOpPoint.ToXml(XmlLib.AddChildElement(xElement, childElementName));
				}
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new MPPCalcException(exc);
			}
		}

		public void FromXml(XmlElement xElement, string childElementName)
		{
			try
			{
				// Clearing comes before the null check, so a null element yields an empty
				// collection.
				Clear();
				if (xElement == null) return;

				XmlLib.InitObjectFromXmlElement(this, xElement);

				// The relative path matches direct children with the given name only.
				foreach (XmlElement childElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
				{
					// Starts with type None before the child element's values are read into it.
					MPPEngineOpPoint engineOpPoint = new MPPEngineOpPoint(MPPOpPointType.None);
					engineOpPoint.FromXml(childElement);

					this.Add(engineOpPoint);
				}
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new MPPCalcException(exc);
			}
		}

		#endregion
	}
}
