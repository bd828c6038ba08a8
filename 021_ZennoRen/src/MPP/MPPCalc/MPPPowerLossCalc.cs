using System;
using ZennoRen.NLib.Common;
using System.Xml;
using System.Drawing;

namespace ZennoRen.MPP.MPPCalc
{
	/// <summary>
	/// This class stores configuration data for power loss calculations like
	/// Mechanical Efficiency or Mechanical Pump Speed.
	/// </summary>
	/// <remarks>
	/// <para>This class and all its members are for internal use only.</para>
	/// <para>(no further explanations)</para>
	/// </remarks>
	internal sealed class MPPPowerLossCalc : IXmlIO
	{
		/// <summary>
		/// The default is the first value of the enum, which is not shown here; GetPowerLoss throws
		/// for any value other than the three it handles.
		/// </summary>
		private MPPPowerLossCalcType m_PowerLossCalcType;
		private bool m_ApplyPowerLossToPowerCurves;
		/// <summary>
		/// The default 1.0 means no loss: with MechanicalEfficiency, (1 - 1.0) * P = 0.
		/// </summary>
		private double m_EtaMechPump = 1.0;
		/// <summary>
		/// Created once and only read through the property, so FromXml fills this same instance and
		/// never replaces it.
		/// </summary>
		private MPPPowerLossItemCollection m_PowerLossItems =
			new MPPPowerLossItemCollection();

		#region constructor

		///<summary>
		/// Constructor
		///</summary>
		///<remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		///</remarks>
		public MPPPowerLossCalc()
		{
		}

		#endregion // constructor

		#region public properties

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		[Persist(IsXmlAttribute=true)]
		public MPPPowerLossCalcType PowerLossCalcType
		{
			set { m_PowerLossCalcType = value; }
			get { return m_PowerLossCalcType; }
		} //PowerLossCalcType

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		[Persist]
		public bool ApplyPowerLossToPowerCurves
		{
			set { m_ApplyPowerLossToPowerCurves = value; }
			get { return m_ApplyPowerLossToPowerCurves; }
		} //ApplyPowerLossToPowerCurves

		/// <summary>
		/// Mechanical pump efficiency used to calculate the power loss
		/// from the required power.
		/// </summary>
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		[Persist]
		public double EtaMechPump
		{
			set { m_EtaMechPump = value; }
			get { return m_EtaMechPump; }
		} //EtaMechPump


		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public MPPPowerLossItemCollection  PowerLossItems
		{
			get { return m_PowerLossItems; }
		}

		#endregion // public properties

		#region public methods

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public XYCurveChart CreateXYCurveChart(UnitSetting xUnitSetting,
			UnitSetting yUnitSetting)
		{
			// The chart needs at least one power loss item, because index 0 and Count - 1 are read
			// below; an empty list throws here even though the power loss calculation itself
			// returns 0.
			XYCurveChart displayChart = new XYCurveChart(xUnitSetting, yUnitSetting);
			XYCurve curve = new XYCurve();
			curve.FormatStyle = FormatStyle.PointSymbolCurve;
			curve.DisplayProp.SetPointSymbolProperties(SymbolShape.Cross, 1.5f, 0.0f, Color.Red);
			curve.DisplayProp.HideCurveLine = true;
			displayChart.XYCurves.Add(curve);
			foreach (MPPPowerLossItem lossItem in this.PowerLossItems)
			{
				// The first curve shows the measured points as red crosses only, with no line, so
				// the user can compare them against the fitted line.
				curve.AddCurvePoint(lossItem.PumpSpeed, lossItem.PowerLoss);
			} //foreach

			curve = new XYCurve();
			curve.DisplayProp.SetLineProperties(Color.Blue, 0.5f, System.Drawing.Drawing2D.DashStyle.Solid);
			displayChart.XYCurves.Add(curve);
			MPPPowerLossItem powLossItemMin = this.PowerLossItems[0];
			MPPPowerLossItem powLossItemMax = this.PowerLossItems[this.PowerLossItems.Count - 1];
			// The fitted line runs 20 % past the last measured speed to show the flat
			// extrapolation. For example, a last speed of 3000 gives xMax = 3600 and a step of
			// 180.
			double xMax = powLossItemMax.PumpSpeed * 1.2;
			double xStep = xMax/ 20.0;

			// The line starts at the origin, which matches the proportional part that
			// pGetPowerLossPumpSpeed uses below the first item.
			curve.AddCurvePoint(0, 0);
			double x = powLossItemMin.PumpSpeed;
			while (x < powLossItemMax.PumpSpeed)
			{
				curve.AddCurvePoint(x, this.pGetPowerLossPumpSpeed(x));
				x += xStep;
			} //while
			// last extrapolated segment
			x = powLossItemMax.PumpSpeed;
			curve.AddCurvePoint(x, this.pGetPowerLossPumpSpeed(x));
			curve.AddCurvePoint(xMax, this.pGetPowerLossPumpSpeed(xMax));

			// The coordinate mapping is refreshed after all points are added, so the axis ranges
			// cover every point.
			displayChart.RefreshCrdMapping(null);
			return displayChart;
		} //CreateXYCurveChart()

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public double GetPowerLoss(double  powerRequired, double pumpSpeed)
		{
			// The result is the loss in the same unit as powerRequired, or whatever unit the items
			// use when it is based on pump speed.
			if (this.PowerLossCalcType == MPPPowerLossCalcType.None)
			{
				return 0;
			}
			else if (this.PowerLossCalcType == MPPPowerLossCalcType.MechanicalEfficiency)
			{
				// With an efficiency of 0.95 and a required power of 200, the loss is 0.05 * 200 =
				// 10.
				return (1 - this.EtaMechPump) * powerRequired;
			}
			else if (this.PowerLossCalcType == MPPPowerLossCalcType.MechanicalPumpSpeed)
			{
				return this.pGetPowerLossPumpSpeed(pumpSpeed);
			}
			else
			{
				// An enum value that is added later must be handled here, or this throws at run
				// time.
				throw new MPPCalcException(ReflectionLib.GetMethodFullName(1,
					 "PowerLossCalcType = {0} not supported.", this, this.PowerLossCalcType));
			} //if
		} //GetPowerLoss()

		/// <summary>
		/// The items are assumed to be sorted by ascending PumpSpeed; the first and last items are
		/// treated as the minimum and maximum.
		/// </summary>
		private double pGetPowerLossPumpSpeed(double  pumpSpeed)
		{
			// An empty list or a speed that is not positive gives no loss and no exception.
			if (this.PowerLossItems.Count == 0 ||
				pumpSpeed <= 0)
			{
				return 0;
			}

			MPPPowerLossItem powLossItemMin = this.PowerLossItems[0];
			MPPPowerLossItem powLossItemMax = this.PowerLossItems[this.PowerLossItems.Count - 1];

			if (pumpSpeed <= powLossItemMin.PumpSpeed)
			{
				// for pumpSpeed = 0 (intercept) interpolation is not possible, therefore...
				// for speeds below we fix the power loss curve to pass 0 pumpSpeed with PowerLossMin.
				if (!(powLossItemMin.PumpSpeed > 0))
				{
					return 0;
				}
				else
				{
					// Below the first item the loss is scaled in proportion to speed, for example
					// 1000 / 2000 * 8 = 4.
					return (pumpSpeed / powLossItemMin.PumpSpeed) * powLossItemMin.PowerLoss;
				} //if
			}
			if (pumpSpeed >= powLossItemMax.PumpSpeed)
			{
				// for speeds above we keep the power loss of the last item.
				return powLossItemMax.PowerLoss;
			} //if
			// Arrays are built on every call; the spline only sees the points that lie between the
			// first and last item.
			double[] X = new double[this.PowerLossItems.Count];
			double[] Y = new double[this.PowerLossItems.Count];
			int i = 0;
			for (i = 0; i < this.PowerLossItems.Count; i++)
			{
				X[i] = this.PowerLossItems[i].PumpSpeed;
				Y[i] = this.PowerLossItems[i].PowerLoss;
			} //for
			double powerResult = 0.0;
			int rv = MathLib.CalcSingleSplinePt(this.PowerLossItems.Count,
				X, Y, pumpSpeed, ref powerResult);
			// When the spline reports an error, the loss is 0 and no exception is raised, so a bad
			// item table goes unnoticed here.
			if (rv != 0)
			{
				return 0;
			}
			return powerResult;
		} //pGetPowerLossPumpSpeed()

		#endregion // public methods

		#region IXmlIO implementation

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
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
				// The items are written as their own child element, because
				// WriteObjectToXmlElement only handles the Persist properties.
				m_PowerLossItems.ToXml(XmlLib.AddChildElement(xElement, "PowerLossItems"), "PowerLossItem");
			}
			catch (MPPCalcException)
			{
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
			if (xElement == null) return;
			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				// Reading must use the same element names as ToXml, "PowerLossItems" and
				// "PowerLossItem", or the items will not load from saved files.
				m_PowerLossItems.FromXml(XmlLib.GetChildElement(xElement, "PowerLossItems"), "PowerLossItem");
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

		#endregion // IXmlIO implementation
	} //class MPPPowerLossCalc
} //namespace ZennoRen.MPP.MPPCalc
