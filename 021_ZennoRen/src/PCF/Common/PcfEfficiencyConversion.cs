/*
 * Converts a reference pump efficiency into a target efficiency from ratios of diameter, speed and
 * viscosity, using the method and coefficients held here. InitDefaultParams sets the method and
 * loads its preset coefficients, and the persisted properties let users override them. ToXml and
 * FromXml store these values as XML. GetEtaConverted reads them on each call and does not change
 * them.
 */
using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	// #####################################################################
	// User's definitions for Convertion of efficiency source to target specification.

	class PcfEfficiencyConversion : PcfBase, IXmlIO
	{
		#region private data members
		private PcfEfficiencyConversionMethod m_EfficiencyConversionMethod;
		/// <summary>
		/// The defaults A = 0, B = 1 and all exponents 1 make the Garvilin factor 1 when every
		/// ratio is 1, so the efficiency passes through unchanged.
		/// </summary>
		private double m_AConst = 0;
		private double m_BFactor = 1;
		private double m_DFullPow = 1;
		private double m_SpeedPow = 1;
		private double m_NuePow = 1;
		#endregion private data members

		#region public properties

		[Persist(IsXmlAttribute=true)]
		public PcfEfficiencyConversionMethod EfficiencyConversionMethod
		{
			get { return m_EfficiencyConversionMethod; }
			set { m_EfficiencyConversionMethod = value; }
		}

		[Persist]
		public double AConst
		{
			get { return m_AConst; }
			set { m_AConst = value; }
		}

		[Persist]
		public double BFactor
		{
			get { return m_BFactor; }
			set { m_BFactor = value; }
		}

		[Persist]
		public double DFullPow
		{
			get { return m_DFullPow; }
			set { m_DFullPow = value; }
		}

		[Persist]
		public double SpeedPow
		{
			get { return m_SpeedPow; }
			set { m_SpeedPow = value; }
		}

		[Persist]
		public double NuePow
		{
			get { return m_NuePow; }
			set { m_NuePow = value; }
		}


		#endregion public properties

		#region constructor
		//*******************************************************************************************
		//
		// Constructor                             
		public PcfEfficiencyConversion()
		{
		}
		#endregion

		#region public methods

		public double GetEtaConverted(double refEta, double RefDiamToDiam, double RefSpeedToSpeed, double NueToRefNue, bool ignoreViscosityFactor, ErrorInfo errInfo)
		{
			// Any zero among these inputs returns refEta unchanged; an error is recorded only when
			// errInfo is given.
			if (RefSpeedToSpeed == 0 || NueToRefNue == 0 || refEta == 0) {
				if (errInfo != null) { errInfo.AddError("EfficiencyConversionMethod = {0}: invalid parameters (RefSpeedToSpeed == 0.0) or (NueToRefNue == 0.0) or (refEta == 0.0).", this.EfficiencyConversionMethod); }
				return refEta;
			}
			// Values above 1 are treated as percent with a ceiling of 100, all others as a
			// fraction with a ceiling of 1, so the loss term is measured against the matching
			// maximum.
			double etaQ100 = (refEta > 1.0) ? 100 : 1;

			switch (this.EfficiencyConversionMethod) {
				case PcfEfficiencyConversionMethod.Garvilin1:
				case PcfEfficiencyConversionMethod.Garvilin2: {
					if (this.BFactor == 0) {
						if (errInfo != null) { errInfo.AddError("EfficiencyConversionMethod = {0}: invalid parameter BFactor == 0.0.", this.EfficiencyConversionMethod); }
						return refEta;
					}
					if (RefDiamToDiam == 0) {
						if (errInfo != null) { errInfo.AddError("EfficiencyConversionMethod = {0}: invalid parameter RefDiamToDiam == 0.0.", this.EfficiencyConversionMethod); }
						return refEta;
					}
					double fViscosityFactor = (ignoreViscosityFactor) ? 1.0 : Math.Pow(NueToRefNue, this.NuePow);

					// Garvilin result: eta = ceiling - (ceiling - refEta) * (B * D^DFullPow *
					// S^SpeedPow * V^NuePow + A). Example: refEta 0.80, B 1, A 0, DFullPow 0.225,
					// diameter ratio 2 and other ratios 1 give a factor of about 1.169, so the
					// result is 1 - 0.20 * 1.169 ≈ 0.766.
					double computedFactor = this.BFactor * Math.Pow(RefDiamToDiam, this.DFullPow) * Math.Pow(RefSpeedToSpeed, this.SpeedPow) * fViscosityFactor;
					
					computedFactor += this.AConst;
					return etaQ100 - (etaQ100 - refEta) * computedFactor;
				}
				case PcfEfficiencyConversionMethod.Karassik: {
					// Karassik uses the fixed exponents 0.17 and 0.07 and ignores AConst, BFactor,
					// DFullPow and the stored exponents. RefDiamToDiam is not used in this branch
					// and is not checked.
					double fViscosityFactor = (ignoreViscosityFactor) ? 1.0 : System.Math.Pow(NueToRefNue, 0.07);
					double dummyX = (etaQ100 - refEta) * System.Math.Pow(RefSpeedToSpeed, 0.17) * fViscosityFactor;
					// With all ratios 1 and refEta 0.80: dummyX = 0.20, and the result is 0.80 /
					// 1.00 * 1 = 0.80, so nothing changes.
					return refEta / (refEta + dummyX) * etaQ100;
				}
				// None, and any method without a case above, returns refEta as it is.
				default: {
					return refEta;
				}
			}
		}

		public void InitDefaultParams(PcfEfficiencyConversionMethod efficiencyConversionMethod)
		{
			this.EfficiencyConversionMethod = efficiencyConversionMethod;
			// A method not handled below keeps its current coefficients, although the method
			// property has already been changed.
			switch (efficiencyConversionMethod) {
				// None receives the Garvilin1 parameters, so switching the method later has usable
				// defaults.
				case PcfEfficiencyConversionMethod.None:
				case PcfEfficiencyConversionMethod.Garvilin1: {
					this.AConst = 0.0;
					this.BFactor = 1.0;
					this.DFullPow = 0.225;
					this.SpeedPow = 0.071;
					this.NuePow = 0.071;
					break;
				}
				case PcfEfficiencyConversionMethod.Garvilin2: {
					this.AConst = 0.0;
					this.BFactor = 1.0;
					this.DFullPow = 0.40;
					this.SpeedPow = 0.200;
					this.NuePow = 0.071;
					break;
				}
				case PcfEfficiencyConversionMethod.Karassik: {
					this.AConst = 0.0;
					this.BFactor = 1.0;
					this.DFullPow = 0.00;
					this.SpeedPow = 0.17;
					this.NuePow = 0.07;
					break;
				}
			}
		}

		#endregion public methods

		#region XML I/O
		//***************************************************************************************
		//
		// public methods                        

		#region IXmlIO Members
		public void ToXml(XmlElement xElement)
		{
			try {
				XmlLib.WriteObjectToXmlElement(this, xElement);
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
			if (xElement == null) {
				// Objektstruktur higelangt..
				return;
			}

			try {
				// Instanz-Eigenschaftig.
				XmlLib.InitObjectFromXmlElement(this, xElement);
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
