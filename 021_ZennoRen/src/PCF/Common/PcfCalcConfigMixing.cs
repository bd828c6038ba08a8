/*
 * Holds the settings of a mixing performance calculation: the chosen calculation case and the
 * per-pump-class curve sets whose source curve sets feed the mix. CheckData walks those sets to
 * confirm that each source file exists and that every source shares its fluid properties with the
 * first source found. Problems come back as text joined with <NL> markers. ToXml and FromXml
 * persist the case through XmlLib's attribute copy and the curve sets under a CalcConfigCurveSets
 * child element.
 */
using ZennoRen.NLib.Common;

#region [PROTECTED]... NameSpaces
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
#endregion

namespace ZennoRen.PCF.Common
{	
	class PcfCalcConfigMixing : IXmlIO
	{
		#region private data members

		// the mixing calculation we want to apply
		private PcfCalculationCase m_SelectedCalculationCase;

		// the source-curves per pump-class for MIXING-old, mixing, and stacked performance
		private PcfCalcConfigCurveSetCollection	m_CalcConfigCurveSets = new PcfCalcConfigCurveSetCollection();

		#endregion private data members

		#region public properties

		/// <summary>
		/// Fixed to Mixing; the SelectedCalculationCase setter checks every new case against this
		/// mode.
		/// </summary>
		public PcfCalculationMode CalculationMode
		{
			get { return PcfCalculationMode.Mixing; }
		}

		[Persist(IsXmlAttribute = true)]
		public PcfCalculationCase SelectedCalculationCase
		{
			get { return m_SelectedCalculationCase; }
			set {
				// The check against the Mixing mode runs before the value is stored in the field.
				PcfCalcConfig.VerifyCalculationCase(value, this.CalculationMode);
				m_SelectedCalculationCase = value;
			}
		}

		/// <summary>
		/// Getter only: callers fill this same collection instance, and FromXml loads into it in
		/// place.
		/// </summary>
		public PcfCalcConfigCurveSetCollection CalcConfigCurveSets
		{
			get { return m_CalcConfigCurveSets; }
		}
		#endregion public properties

		

		#region check
		#region public methods

		// Verifies that required input data is provided. Check source files, density and gravity.
		public bool CheckData(ref string dataInfo)
		{
			StringBuilder infoBuilder = new StringBuilder(80);

			// The first source found in any curve set is the fluid reference. Null means no curve
			// set has any source; only then is a message added without running the file checks.
			PcfSourceCurveSetInfo firstSourceCurveSetInfo = pGetFirstSourceCurveSetInfo();

			if (firstSourceCurveSetInfo == null) {
				infoBuilder.AppendFormat("No Mixed CurveSets defined.<NL>");
			}
			else {
				foreach (PcfCalcConfigCurveSet calcConfigCurveSet in this.CalcConfigCurveSets) {
					foreach (PcfSourceCurveSetInfo sourceCurveSetInfo in calcConfigCurveSet.SourceCurveSetInfos) {
						// An empty or blank DataProviderName is reported as "no file name defined"
						// rather than as a path.
						if (File.Exists(sourceCurveSetInfo.DataProviderName) == false) {
							infoBuilder.AppendFormat("Cannot find Performance Calculation File to be used for mixing:<NL>");
							if (sourceCurveSetInfo.DataProviderName.Trim().Length > 0) {
								infoBuilder.AppendFormat("   {0}<NL>", sourceCurveSetInfo.DataProviderName);
							}
							else {
								infoBuilder.AppendFormat("   no file name defined<NL>");
							}
						}
					}
				}

				// hydraulic fluid properties (density and gravity) must match
				// ...see PcfPumpcurveSetCalcParams.CopyFluidPropsFrom()
				{
					// One-based number of the mixed curve set, used in the message; a mismatch in
					// the second set reports 2.
					int cCalcGroupCounter = 0;
					foreach (PcfCalcConfigCurveSet calcConfigCurveSet in this.CalcConfigCurveSets) {
						cCalcGroupCounter++;
						foreach (PcfSourceCurveSetInfo sourceCurveSetInfo in calcConfigCurveSet.SourceCurveSetInfos) {

							// Every source, including the reference itself, is compared with the
							// first source. Each mismatch appends two lines quoting both densities
							// (three decimals) and both gravities (two decimals).
							if (firstSourceCurveSetInfo.HasCompatibleFluidProperties(sourceCurveSetInfo) == false) {
								infoBuilder.AppendFormat("Values of Density={0} and / or Gravity={1} of the used Source CurveSet of Mixed CurveSet {2} do not match<NL>",
									sourceCurveSetInfo.Density.ToString("#0.000"), sourceCurveSetInfo.Gravity.ToString("#0.00"), cCalcGroupCounter);

								infoBuilder.AppendFormat("values of Density={0} and / or Gravity={1} of the 1st used Source CurveSet of the 1st Mixed CurveSet.<NL><NL>",
									firstSourceCurveSetInfo.Density.ToString("#0.000"), firstSourceCurveSetInfo.Gravity.ToString("#0.00"));
							}
						}
					}
				}
			}

			dataInfo = infoBuilder.ToString();
			// True only when no message was appended; dataInfo is overwritten in both cases.
			return (dataInfo.Length == 0);
		}

		#endregion public methods

		/// <summary>
		/// Scans the curve sets in order and returns element 0 of the first non-empty
		/// SourceCurveSetInfos. Returns null when every set is empty or there are no sets.
		/// </summary>
		private PcfSourceCurveSetInfo pGetFirstSourceCurveSetInfo()
		{
			foreach (PcfCalcConfigCurveSet pcfCalcConfigCurveSet in this.CalcConfigCurveSets) {
				if (pcfCalcConfigCurveSet.SourceCurveSetInfos.Count > 0) {
					return pcfCalcConfigCurveSet.SourceCurveSetInfos[0];
				}
			}
			return null;
		}

	#endregion check
		#region XML I/O
		//***************************************************************************************
		//
		// public methods                        

		#region IXmlIO Members
		public void ToXml(XmlElement xElement)
		{
			try {
				XmlLib.WriteObjectToXmlElement(this, xElement);
				// The child element names written here must match those that FromXml reads.
				this.CalcConfigCurveSets.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigCurveSets"), "CalcConfigCurveSet");
			}
			catch (PcfSystemException) {
				// Exceptions already of this type pass through unchanged; any other is wrapped, so
				// callers see a single exception type.
				throw;
			}
			catch (System.Exception x) {
				throw new PcfSystemException(x);
			}
		}

		
		public void FromXml(XmlElement xElement)
		{
			// A missing element leaves the case and the curve sets as they were.
			if (xElement == null) {
				return;
			}

			try {
				XmlLib.InitObjectFromXmlElement(this, xElement);
				this.CalcConfigCurveSets.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigCurveSets"), "CalcConfigCurveSet");
			}
			catch (PcfSystemException) {
				throw;
			}
			catch (System.Exception x) {
				throw new PcfSystemException(x);
			}
		}


		#endregion Public Methods

		#endregion XML I/O

	}

}
