/*
 * Describes a source pump curve set and the conditions it was measured under: its index in the
 * data source, pump speed, impeller diameters, stage count, fluid density and gravity, and display
 * titles. The trim percentage is not stored; it is derived from the full and executed D2
 * diameters, and setting it writes back the executed diameter. HasCompatibleFluidProperties
 * compares the fluid data with another instance within a relative tolerance. Cloning assigns a new
 * key, and XML read/write goes through XmlLib with failures raised as PcfPumpException.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	//=========================================================================================================
	internal class PcfSourceCurveSetInfo :
		PcfBase, IXmlIO
	{
		/// <summary>
		/// Starts at -1, which is no valid collection index, until a data source assigns one.
		/// </summary>
		private int m_CurveSetCollectionIndex = -1;
		// Allow "re-ensembling" PcfSourceCurveSetInfo:
		// different pumpSpeeds are allowed and Y-axis can be checked via SpeedRatio calc:
		private double m_PumpSpeed; // Used only for the source curve set data - not for output curve set data!
		private double m_D2FullBU; // Reference D2
		private double m_D2ExecBU; // Reference D2
		private double m_D1BU; // Important for min volume calculation => possible different D1BU => D1ExecBU ....
		/// <summary>
		/// Defaults to a single stage.
		/// </summary>
		private int m_StageNumber = 1; // Multi stage pumps (e.g. Desalination pumps) 
		private double m_Density; // Kg/m3
		private double m_Gravity; // m/s2
		private string m_DataProviderName = "";
		private string m_PumpChar_DisplayTitle = "";
		private string m_CurveSet_DisplayTitle = "";
		//-------------------------------------------------------------------------------------------------
		public PcfSourceCurveSetInfo()
		{
		}
		//-------------------------------------------------------------------------------------------------
		[Persist(IsXmlAttribute = true)]
		public int CurveSetCollectionIndex // Internal identifier: array/collection index in data source...
		{
			get { return m_CurveSetCollectionIndex; }
			set { m_CurveSetCollectionIndex = value; }
		}
		[Persist(IsXmlAttribute = true)]
		public double PumpSpeed
		{
			get { return m_PumpSpeed; }
			set { m_PumpSpeed = value; }
		}
		[Persist(IsXmlAttribute = true)]
		public double D2FullBU
		{
			get { return m_D2FullBU; }
			set { m_D2FullBU = value; }
		}
		[Persist(IsXmlAttribute = true)]
		public double D2ExecBU
		{
			get { return m_D2ExecBU; }
			set { m_D2ExecBU = value; }
		}
		[Persist(IsXmlAttribute = true)]
		public double D1BU
		{
			get { return m_D1BU; }
			set { m_D1BU = value; }
		}
		[Persist(IsXmlAttribute = true)]
		public int StageNumber
		{
			get { return m_StageNumber; }
			set { m_StageNumber = value; }
		}
		[Persist(IsXmlAttribute = true)]
		public double Density
		{
			get { return m_Density; }
			set { m_Density = value; }
		}
		[Persist(IsXmlAttribute = true)]
		public double Gravity
		{
			get { return m_Gravity; }
			set { m_Gravity = value; }
		}
		/// <summary>
		/// Derived from the diameters and carrying no Persist marking. For example, D2FullBU 300
		/// and D2ExecBU 270 give (1 - 0.9) * 100 = 10 percent; if either diameter is zero or
		/// negative the getter returns 0.
		/// </summary>
		public double AppliedTrimD2FullPercent
		{
			get
			{
				if (D2FullBU > 0.0 && D2ExecBU > 0.0)
				{
					return (1.0 - D2ExecBU / D2FullBU) * 100.0;
				}
				return 0.0;
			}
			set
			{
				// Inverse of the getter: setting 10 with D2FullBU 300 stores D2ExecBU = 0.9 * 300
				// = 270, while with D2FullBU still 0 the stored diameter is 0.
				D2ExecBU = (1.0 - (value / 100.0)) * D2FullBU;
			}
		} 
		[Persist]
		public string DataProviderName
		{
			get { return m_DataProviderName; }
			set { m_DataProviderName = value; }
		}
		/// <summary>
		/// Pump characteristic name
		/// </summary>
		[Persist]
		public string PumpChar_DisplayTitle
		{
			get { return m_PumpChar_DisplayTitle; }
			set { m_PumpChar_DisplayTitle = value; }
		}
		/// <summary>
		/// Curve set display title
		/// </summary>
		[Persist]
		public string CurveSet_DisplayTitle
		{
			get { return m_CurveSet_DisplayTitle; }
			set { m_CurveSet_DisplayTitle = value; }
		}
		//-------------------------------------------------------------------------------------------------
		public bool HasCompatibleFluidProperties(PcfSourceCurveSetInfo compareSourceCurveSetInfo)
		{
			// Density and gravity must both match within 0.1 percent, measured against this
			// instance's value. A zero on this side is not used as a divisor; it only matches an
			// exact zero on the other side.
			bool match = false;
			if (this.Density == 0.0)
			{
				match = (compareSourceCurveSetInfo.Density == 0.0);
			}
			else
			{
				// Example: 1000 against 1000.8 gives 0.0008 and matches, while 1000 against 1002
				// gives 0.002 and fails. Because the divisor is this side's value,
				// a.HasCompatibleFluidProperties(b) and b.HasCompatibleFluidProperties(a) can
				// differ near the limit.
				match = (Math.Abs(this.Density - compareSourceCurveSetInfo.Density) / this.Density <= 0.001);
			}
			if (!match)
			{
				return false;
			}

			if (this.Gravity == 0.0)
			{
				match = (compareSourceCurveSetInfo.Gravity == 0.0);
			}
			else
			{
				match = (Math.Abs(this.Gravity - compareSourceCurveSetInfo.Gravity) / this.Gravity <= 0.001);
			}
			return match;
		}
		//-------------------------------------------------------------------------------------------------
		public PcfSourceCurveSetInfo CloneShallow()
		{
			// Every field is copied, then the clone gets a fresh GUID key.
			PcfSourceCurveSetInfo objClone = (PcfSourceCurveSetInfo)MemberwiseClone();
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
				throw;
			}
			catch (Exception ex)
			{
				throw new PcfPumpException(ex);
			}
		}
		public void FromXml(XmlElement xElement)
		{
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
