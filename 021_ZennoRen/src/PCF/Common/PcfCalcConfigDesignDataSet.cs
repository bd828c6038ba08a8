using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	/// <summary>
	/// Object to hold fluid property data and design point (flow & head) data for pump calculation
	/// </summary>
	internal class PcfCalcConfigDesignDataSet : PcfBase, IXmlIO
	{
		private PcfCalcConfigDesignPoint	m_CalcConfigDesignPoint;
		private PcfFluidProperties				m_FluidProperties;
		/// <summary>
		/// Empty until set; it is persisted, while the design point and fluid data are written as
		/// child elements.
		/// </summary>
		private string										m_CurveSetGuid = "";			//Used to find the curveSet which was used last or current when config. saved
		//----------------------------------------------------------------------------------------------
    /// <summary>
    /// Creator of the Fluid properties with all initialized default values.
    /// And add a new DesignPoint for subsequent usage.
		/// Note:	The presence of a DesignPoint in PcfProductSeriesItem is NOT allowed, since all PSeries-Items
		///				of one medium class share one object, but have different design data sets now.
    /// </summary>
		public PcfCalcConfigDesignDataSet()
		{
			// Both parts are created here so the pass-through properties below never hit a null
			// reference on a new instance.
			m_CalcConfigDesignPoint = new PcfCalcConfigDesignPoint();
			m_FluidProperties = new PcfFluidProperties();
			// Defaults come from the IAPWS initialization, so a new data set starts with those
			// fluid values until FromXml or the setters change them.
			m_FluidProperties.InitDefaultsIAPWS();
		}
		/// <summary>
		/// Curve Set Guid of the pump performance curve set used to calculate this configuration (never empty but may be invalid)
		/// </summary>
		[Persist]
		public string CurveSetGuid
		{
			get { return m_CurveSetGuid; }
			set { m_CurveSetGuid = value; }
		}
		/// <summary>
		///  Calculation Design Point with flow, head, hours run, pump speed and stage number input and calculated from NPSHD.
		/// </summary>
		public PcfCalcConfigDesignPoint CalcConfigDesignPoint
		{
			get { return m_CalcConfigDesignPoint; }
			set { m_CalcConfigDesignPoint = value; }
		}
		/// <summary>
		/// Here all physical conditions are maintained such as pressure, temperature, medium identification, and type and density and viscosity.
		/// </summary>
		public PcfFluidProperties FluidProperties
		{
			get { return m_FluidProperties; }
			set { m_FluidProperties = value; }
		}
		//----------------------------------------------------------------------------------------------
		#region Design Point Properties

		/// <summary>
		/// Title of the design point
		/// </summary>
		public string DisplayTitle
		{
			get { return m_CalcConfigDesignPoint.DisplayTitle; }
			set { m_CalcConfigDesignPoint.DisplayTitle = value; }
		}
		/// <summary>
		/// [unit:"OperFlowSys"]
		/// </summary>
		public double FlowPumpOutlet
		{
			get { return m_CalcConfigDesignPoint.FlowPumpOutlet; }
			set { m_CalcConfigDesignPoint.FlowPumpOutlet = value; }
		}
		/// <summary>
		/// [unit:"PressureSys"]
		/// </summary>
		public double HeadPumpOutlet
		{
			get { return m_CalcConfigDesignPoint.HeadPumpOutlet; }
			set { m_CalcConfigDesignPoint.HeadPumpOutlet = value; }
		}
		/// <summary>
		/// [unit:"PressureSys"] (Zero: calculation uses vaporPressure as npshAvInlet, else: negativ!)
		/// </summary>
		public double NpshAvInlet
		{
			get { return m_CalcConfigDesignPoint.NpshAvInlet; }
			set { m_CalcConfigDesignPoint.NpshAvInlet = value; }
		}
		/// <summary>
		/// [unit:"Speed"]
		/// </summary>
		public double PumpSpeed
		{
			get { return m_CalcConfigDesignPoint.PumpSpeed; }
			set { m_CalcConfigDesignPoint.PumpSpeed = value; }
		}
		/// <summary>
		/// Passes through to the design point; when true, StageNumber is expected to be set by the
		/// calculation rather than by input.
		/// </summary>
		public bool StageNumberAutoCalc
		{
			get { return m_CalcConfigDesignPoint.StageNumberAutoCalc; }
			set { m_CalcConfigDesignPoint.StageNumberAutoCalc = value; }
		}
		public int StageNumber
		{
			get { return m_CalcConfigDesignPoint.StageNumber; }
			set { m_CalcConfigDesignPoint.StageNumber = value; }
		}

		#endregion

		#region Fluid Properties

		/// <summary>
		/// Returns the type of the identifying medium class for the FluidProperties like "water"...
		/// </summary>
		public PcfFluidType FluidType
		{
			get { return m_FluidProperties.FluidType; }
			set { m_FluidProperties.FluidType = value; }
		}
		/// <summary>
		/// Name of the fluid, regardless of type (displayed in list)
		/// </summary>
		public string FluidNameAny
		{
			get { return m_FluidProperties.FluidNameAny; }
			set { m_FluidProperties.FluidNameAny = value; }
		}
		/// <summary>
		/// Identifies the type and hardness...
		/// </summary>
		public string FluidName
		{
			// Read-only here; it can only change through FluidProperties.
			get { return m_FluidProperties.FluidName; }
		}
		public bool	FluidPropertiesAutoCalc
		{
			get { return m_FluidProperties.AutoCalc; }
			set { m_FluidProperties.AutoCalc = value; }
		}
		/// <summary>
		/// [unit:"PressureSys"]
		/// </summary>
		public double Pressure
		{
			get { return m_FluidProperties.Pressure; }
			set { m_FluidProperties.Pressure = value; }
		}
		/// <summary>
		/// [unit:"TempSys"]
		/// </summary>
		public double Temperature
		{
			get { return m_FluidProperties.Temperature; }
			set { m_FluidProperties.Temperature = value; }
		}
		/// <summary>
		/// [unit:"Density"]
		/// </summary>
		public double Density
		{
			get { return m_FluidProperties.Density; }
			set { m_FluidProperties.Density = value; }
		}
		public bool KinViscosityGiven
		{
			get { return m_FluidProperties.KinViscosityGiven; }
			set { m_FluidProperties.KinViscosityGiven = value; }
		}
		/// <summary>
		/// [unit:"ViscosityKin"]
		/// </summary>
		public double KinViscosity
		{
			get { return m_FluidProperties.KinViscosity; }
			set { m_FluidProperties.KinViscosity = value; }
		}
		/// <summary>
		/// Returns the dynamic viscosity value using kinematic viscosity for calc
		/// [unit:"ViscosityDyn"]
		/// </summary>
		public double DynViscosity
		{
			get { return m_FluidProperties.DynViscosity; }
			set { m_FluidProperties.DynViscosity = value; }
		}
		/// <summary>
		/// [unit:"PressureSys"]
		/// </summary>
		public double VaporPressure
		{
			get { return m_FluidProperties.VaporPressure; }
			set { m_FluidProperties.VaporPressure = value; }
		}
		/// <summary>
		/// [unit:"Accel"]
		/// </summary>
		public double Gravity
		{
			get { return m_FluidProperties.Gravity; }
			set { m_FluidProperties.Gravity = value; }
		}
		/// <summary>
		/// Returns NPSH AV calculated for the pump design/operating data from the input data
		/// [unit:"PressureSys"]
		/// </summary>
		public double NpshAvCalc
		{
			// Derived by the fluid properties object; there is no setter, so it can only change
			// through the inputs it is computed from.
			get { return m_FluidProperties.NpshAvCalc; }
		}

		#endregion

		#region External Xml Serialization

		/// <summary>
		/// Provides a string description for the object instance.
		/// </summary>
		public override string ToString()
		{
			// The display text is that of the design point only; fluid data does not appear.
			return this.m_CalcConfigDesignPoint.ToString();
		}
		public override string ObjectName { get { return "Design Data Set"; } }
		//----------------------------------------------------------------------------------------------
		/// <summary>
		/// Serializes the DesignDataSet as CalcConfigDesignPoint- and FluidProperties-child element to XMl (see xIface for description)
		/// </summary>
		/// <param name="xElement">Description see IXmlIO Interface</param>
		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Persisted members of this object go first, then the two child elements; FromXml
				// reads the children by name, so their order does not matter, but the names must
				// match.
				XmlLib.WriteObjectToXmlElement(this, xElement);
				m_CalcConfigDesignPoint.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigDesignPoint"));
				m_FluidProperties.ToXml(XmlLib.AddChildElement(xElement, "FluidProperties"));
			}
			catch (PcfSystemException) { throw; }
			catch (System.Exception ex) { throw new PcfSystemException(ex); }
		}
		//----------------------------------------------------------------------------------------------
		/// <summary>
		/// Serializes the DesignDataSet with its CalcConfigDesignPoint- and FluidProperties-child element from XMl (see xIface for description)
		/// </summary>
		/// <param name="xElement">Description see IXmlIO Interface</param>
		public void FromXml(XmlElement xElement)
		{
			// A null element leaves the current values, including the constructor defaults,
			// unchanged.
			if (xElement == null)
				return;

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				// The child elements are read into the existing objects, so the references handed
				// out earlier stay valid.
				m_CalcConfigDesignPoint.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigDesignPoint"));
				m_FluidProperties.FromXml(XmlLib.GetChildElement(xElement, "FluidProperties"));
			}
			catch (PcfSystemException) { throw; }
			catch (System.Exception ex) { throw new PcfSystemException(ex); }
		}
		#endregion
	}
}//end namespace
