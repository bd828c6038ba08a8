using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	/// <summary>
	/// Class representing a conversion or comparison set of an evaluated pump test.
	/// </summary>
	internal class PcfCalcConfigConversion : IXmlIO
	{
		private PcfCalculationCase m_SelectedCalculationCase;
		private bool m_IsD2ExecInput;
		private PcfCalcConfigCurveSetCollection m_CalcConfigCurveSets = new PcfCalcConfigCurveSetCollection();

		public PcfCalcConfigConversion()
		{
		}

		#region Properties

		public PcfCalculationMode CalculationMode
		{
			get { return PcfCalculationMode.Conversion; }
		}

		/// <summary>
		/// Gets and sets the Selected Calculation Case
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public PcfCalculationCase SelectedCalculationCase
		{
			get { return m_SelectedCalculationCase; }
			set
			{
				// The value is validated against the fixed Conversion mode before it is stored. An
				// invalid case therefore leaves the previous value in place.
				PcfCalcConfig.VerifyCalculationCase(value, this.CalculationMode);
				m_SelectedCalculationCase = value;
			}
		}

		/// <summary>
		/// Gets and sets whether D2 is used as execution input.
		/// </summary>
		[Persist(IsXmlAttribute = true)]
		public bool IsD2ExecInput
		{
			get { return m_IsD2ExecInput; }
			set { m_IsD2ExecInput = value; }
		}

		/// <summary>
		/// Gets and sets whether the full trim D2 is used as execution input.
		/// </summary>
		public bool IsTrimD2FullInput
		{
			// This is the inverse view of the same field, not separate state. Setting either
			// property changes both, and only IsD2ExecInput is persisted.
			get { return !m_IsD2ExecInput; }
			set	{ m_IsD2ExecInput = !value;	}
		}

		/// <summary>
		/// Gets the list of calculation curve sets
		/// </summary>
		public PcfCalcConfigCurveSetCollection CalcConfigCurveSets
		{
			get
			{
				return m_CalcConfigCurveSets;
			}
			set
			{
				// Null is accepted here. ToXml and FromXml would then fail when they dereference
				// the collection.
				m_CalcConfigCurveSets = value;
			}
		}

		#endregion

		#region IXmlIO Members

		public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
				// Attributes are written first and the curve sets follow as a child element.
				// FromXml reads them back in the same order.
				this.CalcConfigCurveSets.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigCurveSets"), "CalcConfigCurveSet");
			}
			catch (PcfSystemException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new PcfSystemException(exc);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A null element leaves every member at its current value, which allows optional
			// sections.
			if (xElement == null)
				return;

			try
			{
				// Transfer attributes of current element to its member variables
				XmlLib.InitObjectFromXmlElement(this, xElement);
				this.CalcConfigCurveSets.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigCurveSets"), "CalcConfigCurveSet");
			}
			catch (PcfSystemException)
			{
				// Exceptions that are already PcfSystemException are rethrown unchanged so they
				// are not wrapped twice. Any other exception is wrapped.
				throw;
			}
			catch (Exception exc)
			{
				throw new PcfSystemException(exc);
			}
		}
		#endregion

	}	// End of class
}
