/*
 * Holds one persisted setting, a volume flow that defaults to 0.02, and moves it to and from an
 * XML element through XmlLib, wrapping any failure other than MPPCalcException in an
 * MPPCalcException.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using ZennoRen.NLib.Common;
using System.Runtime.CompilerServices;

namespace ZennoRen.MPP.MPPCalc
{
  internal sealed class MPPCfgIsoTotVolFlow : MPPCfgCurveDisplayBase, IXmlIO
  {
		private double m_IsoTotVolFlow_M3_S = 0.02;

    [Persist(IsXmlAttribute = true)]
    public double IsoTotVolFlow_M3_S { get { return m_IsoTotVolFlow_M3_S; } set { m_IsoTotVolFlow_M3_S = value; } }

		#region IXMLIO
		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
			}
			catch (MPPCalcException) { throw; }
			catch (Exception e) { throw new MPPCalcException(e); }
		}
		public void FromXml(XmlElement xElement)
		{
			// A missing element leaves the current value, such as the 0.02 default, unchanged.
			if (xElement == null) return;
			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
			}
			catch (MPPCalcException) { throw; }
			catch (Exception e) { throw new MPPCalcException(e); }
		}
		#endregion
	}
}
