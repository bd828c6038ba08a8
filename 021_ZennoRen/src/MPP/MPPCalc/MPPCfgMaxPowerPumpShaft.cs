using System;
using ZennoRen.NLib.Common;
using System.Xml;

namespace ZennoRen.MPP.MPPCalc
{
	/// <summary>
	/// This class stores configuration data for Max Power Pump Characteristic output.
	/// </summary>
	/// <remarks>
	/// <para>This class and all its members are for internal use only.</para>
	/// <para>(no further explanations)</para>
	/// </remarks>
	internal sealed class MPPCfgMaxPowerPumpShaft : MPPCfgCurveDisplayBase, IXmlIO
	{
		#region public methods

		/// <summary>
		/// Parses all module relevant data into child nodes of the specified XmlElement.
		/// </summary>
		/// <param name="xElement">Reference of a XmlElement object that defines the parent node for module relevant data</param>
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public void ToXml(XmlElement xElement)
		{
			// Any exception from the XML writer leaves this method as an MPPCalcException, so
			// callers need to catch only that one type.
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
			}
			catch (MPPCalcException)
			{
				// An MPPCalcException is rethrown as it is, so it is never wrapped a second time
				// and keeps its own stack trace.
				throw;
			}
			catch (Exception ex)
			{
				throw new MPPCalcException(ex);
			} //try
		} //ToXml()

		/// <summary>
		/// Initializes the own members with module relevant data read from the specified XmlElement.
		/// </summary>
		/// <param name="xElement">Reference of a XmlElement object that defines the parent node for module relevant data</param>
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public void FromXml(XmlElement xElement)
		{
			// A missing element is not an error: the object keeps the values it already had, which
			// lets older files that lack this node still load.
			if (xElement == null) return;
			try
			{
				// Members are filled through the Persist attributes of the base class; the base
				// type is not shown here, so which values get read depends on it.
				XmlLib.InitObjectFromXmlElement(this, xElement);
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new MPPCalcException(ex);
			} //try
		} //FromXml()

		#endregion
	} //class MPPCfgMaxPowerPumpShaft
} //namespace ZennoRen.MPP.MPPCalc
