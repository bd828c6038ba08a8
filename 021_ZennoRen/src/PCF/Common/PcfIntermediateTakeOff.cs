using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	// Defines take-off on entry- or exit-side of pump. This defines a modifier for NPSHRequired in MPP.

	class PcfIntermediateTakeOff : PcfBase, IXmlIO
	{
		#region private data members
		private double	m_Flow;
		/// <summary>
		/// Defaults to 0 so that files without this attribute still load.
		/// </summary>
		private double  m_HeadMin = 0;		// has been missing in earlier file versions
		/// <summary>
		/// The stage number is stored without the total stage count, so it cannot be checked
		/// against it here.
		/// </summary>
		private int		m_StageNumber;	// we do not know the total stage number (pump library or MPP)
		private double	m_HeadDrop;

		#endregion private data members

		#region public properties

		/// <summary>
		/// All members are stored as attributes of a single element.
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public double Flow
		{
			get { return m_Flow; }
			set { m_Flow = value; }
		}

		[Persist(IsXmlAttribute=true)]
		public double HeadMin
		{
			get { return m_HeadMin; }
			set { m_HeadMin = value; }
		}

		[Persist(IsXmlAttribute=true)]
		public int StageNumber
		{
			get { return m_StageNumber; }
			set { m_StageNumber = value; }
		}

		[Persist(IsXmlAttribute=true)]
		public double HeadDrop
		{
			get { return m_HeadDrop; }
			set { m_HeadDrop = value; }
		}

		#endregion public properties

		#region constructor
		//*******************************************************************************************
		//
		// Constructor                             
		public PcfIntermediateTakeOff()
		{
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
			// A missing element leaves the current values unchanged.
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
