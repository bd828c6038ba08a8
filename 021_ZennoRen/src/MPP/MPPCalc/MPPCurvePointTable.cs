/*
 * Holds a table of curve points with a non-dimensional flag, a value separator and a unit setting
 * list, and reads and writes it as XML. The flagged properties go on the given element itself, and
 * the rows go into a child element named "CurvePointTableRows".
 */
using System;
using System.Xml;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;
using ZennoRen.MPP.MPPCalc;

namespace ZennoRen.MPP.MPPCalc
{
	internal class MPPCurvePointTable : PcfBase, IXmlIO
	{
		private bool m_IsNonDimData = false;
		private string m_ValueSeparator = ";";
		private string m_UnitSettingList = "";

		private MPPCurvePointTableRowCollection m_CurvePointTableRows = new MPPCurvePointTableRowCollection();

		public MPPCurvePointTable()
		{}

		#region Public properties

		[Persist(IsXmlAttribute=true)]
		public bool IsNonDimData
		{
			get { return m_IsNonDimData; }
			set { m_IsNonDimData = value; }
		}
		[Persist(IsXmlAttribute = true)]
		public string ValueSeparator
		{
			get { return m_ValueSeparator; }
			set { m_ValueSeparator = value; }
		}
		[Persist]
		public string UnitSettingList
		{
			get { return m_UnitSettingList; }
			set { m_UnitSettingList = value; }
		}
		public MPPCurvePointTableRowCollection CurvePointTableRows
		{
			get { return m_CurvePointTableRows; }
		}

		#endregion



		#region Implementation of IXmlIO

		/// <summary>
		/// Writes the table's own members first, then the rows under a new child element. Any
		/// failure other than PcfPumpException is wrapped in one, so callers see a single exception
		/// type.
		/// </summary>
		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
				CurvePointTableRows.ToXml(XmlLib.AddChildElement(xElement, "CurvePointTableRows"), "CurvePointTableRow");
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new PcfPumpException(exc);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A null element leaves the table unchanged, rows included, rather than clearing it.
			if (xElement == null) return;

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				CurvePointTableRows.FromXml(XmlLib.GetChildElement(xElement, "CurvePointTableRows"), "CurvePointTableRow");
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new PcfPumpException(exc);
			}
		}

		#endregion
	}
}
