/*
 * Holds the settings of one iso-efficiency curve: a value in BU and the curve-fit approximation
 * mode. The object can be shallow-cloned under a fresh key and written to or read from an XML
 * element through XmlLib, with any failure raised as PcfPumpException.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	//=========================================================================================================
	internal class PcfCalcConfigIsoEtaCurve :
		PcfBase, IXmlIO
	{
		private double m_IsoEtaValueBU;
		private CurveFitApproximationMode m_ApproximationMode;
		//-------------------------------------------------------------------------------------------------
		public PcfCalcConfigIsoEtaCurve()
		{
		}
		//-------------------------------------------------------------------------------------------------
		[Persist(IsXmlAttribute = true)]
		public double IsoEtaValueBU
		{
			get { return m_IsoEtaValueBU; }
			set { m_IsoEtaValueBU = value; }
		}
		[Persist(IsXmlAttribute = true)]
		public CurveFitApproximationMode ApproximationMode
		{
			get { return m_ApproximationMode; }
			set { m_ApproximationMode = value; }
		}
		//-------------------------------------------------------------------------------------------------
		public PcfCalcConfigIsoEtaCurve CloneShallow()
		{
			// MemberwiseClone copies both settings, and the clone then gets a new GUID string as
			// Key so it does not share the original's Key.
			PcfCalcConfigIsoEtaCurve objClone = (PcfCalcConfigIsoEtaCurve) MemberwiseClone();
			objClone.Key = Guid.NewGuid().ToString();
			return objClone;
		}
		//---------------------------------------------------------------------------------------------------------
		#region IXmlIO interface 
		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
			}
			catch (PcfPumpException)
			{
				// A PcfPumpException passes through unchanged so it is not wrapped twice; any
				// other exception is wrapped below.
				throw;
			}
			catch (Exception ex)
			{
				throw new PcfPumpException(ex);
			}
		}
		public void FromXml(XmlElement xElement)
		{
			// A null element leaves the current values as they are instead of failing.
			if (xElement == null)
			{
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
			catch (Exception ex)
			{
				throw new PcfPumpException(ex);
			}
		}
		#endregion // IXmlIO interface 
	}
}
