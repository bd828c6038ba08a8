using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
	//===========================================================================================
	/// <summary>
	/// Klasse für Konfigurationsparameter für die Darstellung einer bestimmten Performance-Charakteristik-Kurve.
	/// Kann bei den Darstellungseigenschaften von bestimmten Iso-Parametern überschrieben werden.
	/// 
	/// PropertyGrid.SelectedObject = MPPCfgCurveDisplayBase hat ein spezielles Editor-Type-Attibute,
	/// mit dem im PropertyGrid ein XML-Child-Element named ="CfgCurveDisplay" gezeigt wird.
	/// </summary>
	internal sealed class MPPCfgPreviousCurveSet : MPPCfgCurveDisplayBase, IXmlIO
	{
		//-------------------------------------------------------------------------------------
		#region MPPCfgPreviousCurveSet members

		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Writes the display settings inherited from MPPCfgCurveDisplayBase;
				// non-MPPCalcException errors are wrapped.
				XmlLib.WriteObjectToXmlElement(this, xElement);
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new MPPCalcException(e);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A null element leaves all inherited display settings unchanged.
			if (xElement == null)
			{
				return;
			}

			try
			{
				// Any failure during the load is rethrown as MPPCalcException, so callers only
				// need to catch that one type.
				XmlLib.InitObjectFromXmlElement(this, xElement);
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new MPPCalcException(e);
			}
		}

		#endregion // MPPCfgPreviousCurveSet members
		//-------------------------------------------------------------------------------------
	}
}
