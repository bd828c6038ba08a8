/*
 * Holds one row of the curve point table as a single string, ValueList, which starts empty and is
 * marked with IsXmlAttribute in its Persist attribute. ToXml and FromXml pass the object to
 * XmlLib. A PcfPumpException is rethrown as is and any other exception is wrapped in one. FromXml
 * ignores a null element.
 */
using System;
using System.Xml;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
	//===========================================================================================

	/// <summary>
	/// Klasse für Daten einer Performance-Charakteristik-Kurvenpunkt-Tabellen-Zeile.
	/// Enthält die Spalten GLR, Press, PowerLoss, Efficiency.
	/// Enthält zusätzlich eine ColorMap für die Spaltenkoordinaten, die Flächen und die Isolinien.
	/// </summary>
	internal class MPPCurvePointTableRow : PcfBase, IXmlIO
	{
		//-------------------------------------------------------------------------------------

		string m_ValueList = "";

		//-------------------------------------------------------------------------------------

		public MPPCurvePointTableRow()
		{
		}

		//-------------------------------------------------------------------------------------

		[Persist(IsXmlAttribute = true)]
		public string ValueList
		{
			get
			{
				return m_ValueList;
			}
			set
			{
				m_ValueList = value;
			}
		}

		//-------------------------------------------------------------------------------------

		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Unlike the MPPCalc classes next to it, this class reports errors as
				// PcfPumpException rather than MPPCalcException.
				XmlLib.WriteObjectToXmlElement(this, xElement);
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new PcfPumpException(e);
			}
		}
		
		public void FromXml(XmlElement xElement)
		{
			if (xElement == null)
			{
				// A null element leaves ValueList as it was.
				return;
			}

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new PcfPumpException(e);
			}
		}

		//-------------------------------------------------------------------------------------
	}
}
