/*
 * Holds the user's calculation rules for pump characteristics: a multi-stage factor, the NPSH
 * method and a default curve trimming. The two scalar settings are persisted through XmlLib's
 * attribute-driven copy. The trimming object carries no Persist mark, so it is written and read
 * explicitly under a DefaultCurveTrimming child element.
 */
using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	// ######################################################################
	// User's PCF Calculation Rules: environment to PcfPerformanceCalculation

	class PcfPumpCharacteristicCalculationRules : PcfBase, IXmlIO
	{
		#region private data members
		/// <summary>
		/// The defaults are a factor of 1.0 and the Standard NPSH method.
		/// </summary>
		private double m_MultiStageFactor = 1.0;
		private PcfNpshRecCalcMethod m_NpshRecCalcMethod = PcfNpshRecCalcMethod.Standard;

		// default curve trimming
		private PcfPumpCurveTrimming m_DefaultCurveTrimming = new PcfPumpCurveTrimming();

		#endregion private data members

		#region public properties

		[Persist]
		public double MultiStageFactor
		{
			get { return m_MultiStageFactor; }
			set { m_MultiStageFactor = value; }
		}

		[Persist]
		public PcfNpshRecCalcMethod NpshRecCalcMethod
		{
			get { return m_NpshRecCalcMethod; }
			set { m_NpshRecCalcMethod = value; }
		}


		/// <summary>
		/// Read-only reference: one trimming object lasts as long as these rules, and FromXml loads
		/// into it in place rather than replacing it.
		/// </summary>
		public PcfPumpCurveTrimming DefaultCurveTrimming
		{
			get {
				return m_DefaultCurveTrimming; 
			}
		}

		#endregion public properties

		#region constructor
		//*******************************************************************************************
		//
		// Constructor                             
		public PcfPumpCharacteristicCalculationRules()
		{
		}
		#endregion

		#region override base members
		/// <summary>
		/// Fixed display name that overrides the base class value.
		/// </summary>
		public override string ObjectName
		{
			get
			{
				return "Calculation Rules";
			}
		}
		#endregion

		#region XML I/O
		//***************************************************************************************
		//
		// public methods                        

		#region IXmlIO Members
		public void ToXml(XmlElement xElement)
		{
			try {
				XmlLib.WriteObjectToXmlElement(this, xElement);
				// reuse objects...
				this.DefaultCurveTrimming.ToXml(XmlLib.AddChildElement(xElement, "DefaultCurveTrimming"));
			}
			catch (PcfPumpException) {
				throw;
			}
			catch (System.Exception x) {
				throw new PcfPumpException(x);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A null element makes the method return early, leaving both settings and the trimming
			// untouched.
			if (xElement == null) {
				// Objektstruktur higelangt..
				return;
			}

			try {
				// Instanz-Eigenschaftig.
				XmlLib.InitObjectFromXmlElement(this, xElement);
				// Objekt-Eigenschaftig.
				// BEWARE: the calling object must prepare the child object (e.g. source pump or PcfCustomer)
				this.DefaultCurveTrimming.FromXml(XmlLib.GetChildElement(xElement, "DefaultCurveTrimming"));
			}
			catch (PcfPumpException)	{
				throw;
			}
			catch (System.Exception x) {
				throw new PcfPumpException(x);
			}
		}
		#endregion Public Methods

		#endregion XML I/O

	}

}
