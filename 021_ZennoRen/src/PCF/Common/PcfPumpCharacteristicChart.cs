/*
 * Holds chart options for a pump characteristic: whether a specific-speed range is created and its
 * minimum and maximum percentages (40 and 100 by default). It also holds a performance-calculation
 * object that the constructor creates with a back-reference to this chart. ToXml writes the
 * persisted properties first and then the calculation object as child element
 * "PumpCharChartPerfCalc"; FromXml reads them in the same order.
 */
#region Using directives
using System;
using System.Drawing.Drawing2D;
using System.Xml;
using ZennoRen.NLib.Common;
#endregion

namespace ZennoRen.PCF.Common
{
	internal class PcfPumpCharacteristicChart : PcfBase, IXmlIO
	{
		private	PcfPumpCharacteristic				m_ParentPumpChar;
		private PcfPumpCharacteristicChartPerfCalc  m_PumpCharChartPerfCalc;

		private Boolean								m_CreateSpecificSpeed			= true;
		private Double								m_SpecificSpeedMinPercent = 40; // [%]
		private Double								m_SpecificSpeedMaxPercent = 100; // [%]


		public PcfPumpCharacteristicChart(PcfPumpCharacteristic parentPumpChar)
		{
			m_ParentPumpChar = parentPumpChar;
			// Created here with this chart as its owner and exposed read-only, so FromXml loads
			// saved data into this same instance.
			m_PumpCharChartPerfCalc = new PcfPumpCharacteristicChartPerfCalc(this);
		}

		#region Properties
		[Persist]
		public Boolean	CreateSpecificSpeed { get { return m_CreateSpecificSpeed; } set { m_CreateSpecificSpeed = value; } }
		[Persist]
		public Double	SpecificSpeedMinPercent { get { return m_SpecificSpeedMinPercent; } set { m_SpecificSpeedMinPercent = value; } }
		[Persist]
		public Double	SpecificSpeedMaxPercent { get { return m_SpecificSpeedMaxPercent; } set { m_SpecificSpeedMaxPercent = value; } }

		public PcfPumpCharacteristic ParentPumpChar { get { return m_ParentPumpChar; } }

		/// <summary>
		/// Left out of the data tree through this attribute; it still reaches XML through the child
		/// element in ToXml.
		/// </summary>
		[PcfDataTreeNodeAttribute(IgnoreAsDataTreeMember = true)]
		public PcfPumpCharacteristicChartPerfCalc PumpCharChartPerfCalc { get { return m_PumpCharChartPerfCalc; } }
		#endregion

		#region IXmlIO Members
		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
				this.PumpCharChartPerfCalc.ToXml(XmlLib.AddChildElement(xElement, "PumpCharChartPerfCalc"));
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
			// A null element keeps the current option values.
			if (xElement == null)
				return;

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				this.PumpCharChartPerfCalc.FromXml(XmlLib.GetChildElement(xElement, "PumpCharChartPerfCalc"));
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
