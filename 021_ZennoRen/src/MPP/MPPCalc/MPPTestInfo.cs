using System;
using ZennoRen.PCF.Common;
using System.Diagnostics;
using ZennoRen.NLib.Common;
using System.Xml;

namespace ZennoRen.MPP.MPPCalc
{
	/// <summary>
	/// These are free-text test details saved as XML; empty strings are the default, so writing a
	/// new object never writes null.
	/// </summary>
	internal class MPPTestInfo : IXmlIO
	{
		#region class implementation

		private string m_TestType = "";
		private string m_TestSite = "";
		private string m_TestFileName = "";
		private string m_TestNumber = "";
		private string m_TestEngineer = "";
		/// <summary>
		/// The date is kept as free text and is never parsed.
		/// </summary>
		private string m_TestDate = "";

		#endregion // class implementation

		#region constructor

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public MPPTestInfo()
			: base()
		{
		} //MPPTestInfo()

		#endregion // constructor

		#region public properties

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		[Persist]
		public string TestType
		{
			set { m_TestType = value; }

			get { return m_TestType; }
		}

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		[Persist]
		public string TestSite
		{
			set { m_TestSite = value; }

			get { return m_TestSite; }
		}

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		[Persist]
		public string TestFileName
		{
			set { m_TestFileName = value; }

			get { return m_TestFileName; }
		}

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		[Persist]
		public string TestNumber
		{
			set { m_TestNumber = value; }

			get { return m_TestNumber; }
		}

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		[Persist]
		public string TestEngineer
		{
			set { m_TestEngineer = value; }

			get { return m_TestEngineer; }
		}

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		[Persist]
		public string TestDate
		{
			set { m_TestDate = value; }
			get { return m_TestDate; }
		}

		#endregion // public properties

		#region IXmlIO implementation

		/// <summary>
		/// Parses all module relevant data into child nodes of the specified XmlElement.
		/// </summary>
		/// <param name="xElement">Reference of a XmlElement object that defines the parent node for module relevant data</param>
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public void ToXml(System.Xml.XmlElement xElement)
		{
			// Unlike the MPPCalc classes, errors here are wrapped in PcfPumpException, so callers
			// need to catch that type.
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new PcfPumpException(ex);
			} //try
		}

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
			// In debug builds a null element stops at the assert; in release builds it returns and
			// leaves the values as they are.
			Debug.Assert(xElement != null);
			if (xElement == null) return;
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
			} //try
		}

		#endregion // IXmlIO implementation
	} //class MPPTestInfo
} //namespace ZennoRen.MPP.MPPCalc
