/*
 * Holds one system-curve calculation setting: a curve progression choice, a comma-separated list
 * of parallel pump numbers, an operating-point display flag and an XYCurve of points. The X1..Y4
 * properties map onto the first four curve points. Their getters read 0.0 for points the curve
 * does not have, and their setters pad the curve with (0,0) points up to the addressed index.
 * CreateDataTreeNode publishes these values as data items named after the curve sequence number.
 * ToXml and FromXml store the persisted properties, then the curve as a child element named
 * "XYCurve".
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;

using ZennoRen.NLib.Common;
#endregion

namespace ZennoRen.PCF.Common
{
	internal class PcfCalcConfigSystemCurve : PcfBase, IXmlIO
	{
		private PcfSystemCurveProgression		m_SystemCurveProgression;
		/// <summary>
		/// Starts empty, so ParallelPumpNumbers yields an empty array until a list is assigned.
		/// </summary>
		private string							m_ParallelPumpNumberList = String.Empty;
		/// <summary>
		/// Created once and exposed read-only; FromXml and the point setters change this instance
		/// in place rather than replacing it.
		/// </summary>
		private XYCurve							m_XYCurve				= new XYCurve();

		private bool							m_ShowOpPoints;


		public PcfCalcConfigSystemCurve()
		{
		}

		#region Properties

		[Persist(IsXmlAttribute = true)]
		public PcfSystemCurveProgression SystemCurveProgression { get { return m_SystemCurveProgression; } set { m_SystemCurveProgression = value; } }

		[Persist(IsXmlAttribute = true)]
		public string ParallelPumpNumberList { get { return m_ParallelPumpNumberList; } set { m_ParallelPumpNumberList = value; } }

		[Persist(IsXmlAttribute = true)]
		public bool ShowOpPoints { get { return m_ShowOpPoints; } set { m_ShowOpPoints = value; } }

		/// <summary>
		/// Carries no Persist attribute; the curve is written and read separately as the "XYCurve"
		/// child element in ToXml/FromXml.
		/// </summary>
		public XYCurve XYCurve { get { return m_XYCurve; } }
		/// <summary>
		/// Parsed again on every get, so edits to ParallelPumpNumberList show up at once. Example:
		/// ",3,1,x,-2,,3," gives the pieces "3","1","x","-2","3", keeps 3, 1 and 3, and returns
		/// [1,3,3]; duplicates are kept.
		/// </summary>
		public int[] ParallelPumpNumbers
		{ 
			get
			{
				//remove leading and trailing commas:
				string	list = ParallelPumpNumberList.Trim(new char[] { ',' });

				string[] parallelPumpNumberStrings = list.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

				List<Int32>	pumpNumberList = new List<Int32>();

				Int32		pumpNo = 0;
				
				//transform list of stings into a sorted list of numbers:
				for(Int32 i=0; i<parallelPumpNumberStrings.Length; i++)
				{
					// Non-numeric, zero and negative entries are dropped silently instead of
					// raising an error.
					if (Int32.TryParse(parallelPumpNumberStrings[i], out pumpNo) && pumpNo > 0)
						pumpNumberList.Add(pumpNo);
				}

				// Sorting is ascending, so callers receive pump numbers in increasing order
				// whatever order they were typed in.
				if(pumpNumberList.Count > 1)
					pumpNumberList.Sort();

				return pumpNumberList.ToArray();
			}
		}

		//--- quick access to curve points:
		public double X1 { get { return pGetXVal(0); } set { pSetXVal(0, value); } }
		public double Y1 { get { return pGetYVal(0); } set { pSetYVal(0, value); } }

		public double X2 { get { return pGetXVal(1); } set { pSetXVal(1, value); } }
		public double Y2 { get { return pGetYVal(1); } set { pSetYVal(1, value); } }

		public double X3 { get { return pGetXVal(2); } set { pSetXVal(2, value); } }
		public double Y3 { get { return pGetYVal(2); } set { pSetYVal(2, value); } }

		public double X4 { get { return pGetXVal(3); } set { pSetXVal(3, value); } }
		public double Y4 { get { return pGetYVal(3); } set { pSetYVal(3, value); } }


		//----------------------------
		private double pGetXVal(Int32 index)
		{
			// A point beyond the current count reads as 0.0, so asking for X3 on a two-point curve
			// does not index past the end.
			if(index >= XYCurve.PtNo)
				return 0.0;

			return XYCurve.CurvePoints[index].X;
		}

		//----------------------------
		private double pGetYVal(Int32 index)
		{
			if(index >= XYCurve.PtNo)
				return 0.0;
			
			return XYCurve.CurvePoints[index].Y;
		}

		//----------------------------
		private void pSetXVal(Int32 index, double value)
		{
			if(index >= XYCurve.PtNo)
			{
				// Pads with (0,0) points up to the target index. Example: with one point, setting
				// X3 (index 2) adds points 1 and 2, and Y3 remains 0.0 until set.
				for(Int32 i=XYCurve.PtNo; i<=index; i++)
					XYCurve.AddCurvePoint(0.0, 0.0);
			}

			XYCurve.CurvePoints[index].X = value;
		}

		//----------------------------
		private void pSetYVal(Int32 index, double value)
		{
			if(index >= XYCurve.PtNo)
			{
				// Same padding as pSetXVal, so setting X and Y of a point in either order works on
				// a short curve.
				for(Int32 i=XYCurve.PtNo; i<=index; i++)
					XYCurve.AddCurvePoint(0.0, 0.0);
			}

			XYCurve.CurvePoints[index].Y = value;
		}
		#endregion

		public override string ObjectName { get { return "System Curve Calculation Setting"; } }

		/// <summary>
		/// The sequence number is inserted into every value name, e.g. 2 gives "Crv2_X1". Without
		/// includeDataItems the node carries only key, category and identity.
		/// </summary>
		public PcfDataTreeNode CreateDataTreeNode(String treeNodeName, Boolean includeDataItems, Int32 curveSequenceNo)
		{
			PcfDataTreeNode	dataTreeNode = new PcfDataTreeNode(treeNodeName);

			dataTreeNode.ObjectKey		= Key;
			dataTreeNode.ObjectCategory	= this.ObjectCategory;
			dataTreeNode.ObjectIdentity	= GetObjectIdentity();

			if(includeDataItems)
			{
				PcfDataItemAttribute	dataItemAttribute	= null;
				PcfDataItem				dataItem			= null;

				// This item's value is the node name passed in, not a property of this object.
				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_SettingName", curveSequenceNo));
				dataItem			= new PcfDataItem(treeNodeName, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);

				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_SystemCurveProgression", curveSequenceNo),    "Progression of curve through system curve points.");
				dataItem			= new PcfDataItem(this.SystemCurveProgression, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);

				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_ParallelPumpNumberList", curveSequenceNo),    "List of parallel pump numbers to calculate.");
				dataItem			= new PcfDataItem(this.ParallelPumpNumberList, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);
			
				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_X1", curveSequenceNo), "X-value of System Curve Point 1.");
				// Values come through the X/Y getters, so missing points appear as 0.0 and
				// building the node does not pad the curve.
				dataItem			= new PcfDataItem(this.X1, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);

				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_Y1", curveSequenceNo), "Y-value of System Curve Point 1.");
				dataItem			= new PcfDataItem(this.Y1, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);

				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_X2", curveSequenceNo),    "X-value of System Curve Point 2.");
				dataItem			= new PcfDataItem(this.X2, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);

				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_Y2", curveSequenceNo),    "Y-value of System Curve Point 2.");
				dataItem			= new PcfDataItem(this.Y2, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);

				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_X3", curveSequenceNo),    "X-value of System Curve Point 3.");
				dataItem			= new PcfDataItem(this.X3, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);

				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_Y3", curveSequenceNo),    "Y-value of System Curve Point 3.");
				dataItem			= new PcfDataItem(this.Y3, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);

				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_X4", curveSequenceNo),    "X-value of System Curve Point 4.");
				dataItem			= new PcfDataItem(this.X4, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);

				dataItemAttribute	= new PcfDataItemAttribute(PcfDataItemGroup.CC_System, String.Format("Crv{0}_Y4", curveSequenceNo),    "Y-value of System Curve Point 4.");
				dataItem			= new PcfDataItem(this.Y4, dataItemAttribute.ValueName, dataItemAttribute);
				dataTreeNode.DataItems.Add(dataItem);
			}

			return dataTreeNode;
		}

		#region IXmlIO Members

		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Attributed properties are written before the curve child element is added.
				XmlLib.WriteObjectToXmlElement(this, xElement);
				this.XYCurve.ToXml(XmlLib.AddChildElement(xElement, "XYCurve"));
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (System.Exception ex)
			{
				throw new PcfPumpException(ex);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A null element leaves every current value untouched.
			if (xElement == null)
				return;

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				// The curve is read after the attributes, from the child element written by ToXml.
				this.XYCurve.FromXml(XmlLib.GetChildElement(xElement, "XYCurve"));
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (System.Exception ex)
			{
				throw new PcfPumpException(ex);
			}
		}
		#endregion
	}
}
