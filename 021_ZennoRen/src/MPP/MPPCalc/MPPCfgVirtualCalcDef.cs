using System;
using ZennoRen.PCF.Common;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// Definition of the polynomial and interval no for virtual interpolation calculations.
    /// </summary>
    /// <remarks>
	/// <para>This class and all its members are for internal use only.</para>
	/// <para>(no further explanations)</para>
	/// </remarks>
    internal class MPPCfgVirtualCalcDef : PcfBase, ICollectionBaseTKey<string>,IXmlIO
	{
		/// <summary>
		/// This type is fixed in the constructor; the property has no setter, so the value is never
		/// changed after construction.
		/// </summary>
		private MPPIsoParamType m_IsoParamType;
        private int m_IntervalNo;
        private double m_ValueStepB;
        private double m_ValueStepM;

        #region constructor

		///<summary>
		/// Constructor
		///</summary>
		///<remarks>
		/// <para>This class and all its members are for internal use only.</para>
		///</remarks>
        public MPPCfgVirtualCalcDef(MPPIsoParamType isoParamType)
		{
			m_IsoParamType = isoParamType;
			// Each type gets its own step rule, step = M * iso + B. Only GLR grows with the value,
			// so its steps get larger as the GLR increases.
			switch (isoParamType)
			{
                case MPPIsoParamType.Speed:
                    m_IntervalNo = 50;
                    // Speed uses a constant step of 50 in the base speed unit.
                    m_ValueStepM = 0;
                    m_ValueStepB = 50;
                    break;
                case MPPIsoParamType.GLR:
                    m_IntervalNo = 50;
                    m_ValueStepM = 0.025;
                    // For GLR at 0 the first step is 0.05; at 10 it is 0.025 * 10 + 0.05 = 0.3.
                    m_ValueStepB = 0.50 * 0.10;
                    break;
                case MPPIsoParamType.InletPress:
                    m_IntervalNo = 50;
                    m_ValueStepM = 0;
                    m_ValueStepB = 0.5;
                    break;
                case MPPIsoParamType.QTQTRMin:
                case MPPIsoParamType.QTQTRMax:
                    // The two flow ratio types share settings: 10 intervals with a fixed step of
                    // 0.05.
                    m_IntervalNo = 10;
                    m_ValueStepM = 0;
                    m_ValueStepB = 0.05;
                    // An iso type not listed here keeps M = B = 0, which gives a step of 0.
                    break;
            } // switch (isoParamType)
        }

        #endregion

        #region public properties

        /// <summary>
        /// Iso type for this configuration data object.
        /// </summary>
        /// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
        [Persist(IsXmlAttribute = true)]
        public MPPIsoParamType IsoParamType
        {
            get { return m_IsoParamType; }
        } //IsoParamType

        /// <summary>
        /// Defines the interval for the virtual iso values.
        /// </summary>
        /// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
        [Persist(IsXmlAttribute = true)]
        public int IntervalNo
        {
            get { return m_IntervalNo; }
            set { m_IntervalNo = value; }
        } //IntervalNo

        /// <summary>
        /// Definition of parameter B for the berechnung of the iso step area.
        /// </summary>
        /// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
        [Persist(IsXmlAttribute = true)]
        public double ValueStepB
        {
            get { return m_ValueStepB; }
            set { m_ValueStepB = value; }
        } //ValueStepB
        

        /// <summary>
        /// Definition of parameter M for the berechnung of the iso step area.
        /// </summary>
        /// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
        [Persist(IsXmlAttribute = true)]
        public double ValueStepM
        {
            get { return m_ValueStepM; }
            set { m_ValueStepM = value; }
        } //ValueStepM

        #endregion // public properties

        #region public methods
        /// <summary>
        /// Calculates the distance your virtual iso should have.
        /// </summary>
        /// <param name="isoValue">Actual iso value</param>
        /// <returns>Returns the step area</returns>
        /// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
        public double GetValueStep(double isoValue)
        {
            // This is a linear step: with M = 0.025 and B = 0.05, an iso value of 2 gives 0.1.
            return ValueStepM * isoValue + ValueStepB;
        } //GetValueStep()

        /// <summary>
        /// Adds for a given MPPIsoParamCollection your virtual iso list based on the 
        /// config object and the given start and end values.
        /// The given iso values are not changed. The given collection will ber modified.
        /// </summary>
        /// <param name="isoParams">Iso param collection on which to add virtual iso list</param>
        /// <param name="minValue">min value</param>
        /// <param name="maxValue">max value</param>
        /// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
        public void AddVirtualParams(MPPIsoParamCollection isoParams, double minValue, double maxValue)
        {
            // The step must be positive. With a step of 0 or less, for example from an unlisted
            // type or a bad XML value, the loop below stops and adds no further values.
            double step = GetValueStep(minValue);
            // minValue itself is never added; the first virtual value lies one step above it.
            double iso = minValue + step;
            while (step > 0 && iso <= maxValue)
            {
                // A real value within 10 % of the step counts as already present, so no virtual
                // value is placed right next to it.
                if (isoParams.FindValue(iso, step * 0.1) == false)
                {//If iso not already in list add the virtual speed value
                    MPPIsoParam p = new MPPIsoParam(iso);
                    // Add can return an existing instance, so IsVirtual is set on the returned
                    // object.
                    p = isoParams.Add(p);
                    p.IsVirtual = true;
                }
                // The step is worked out again at each new value, so when M is greater than 0 the
                // spacing grows along the range.
                step = GetValueStep(iso);
                iso += step;
            } //while
            // Virtual values are added out of order among the real ones, so the collection is
            // sorted at the end.
            isoParams.Sort();
        }
        #endregion //public methods

        #region IXmlIO implementation

        /// <summary>
        /// Parses all module relevant data into child nodes of the specified XmlElement.
        /// </summary>
        /// <param name="xSecondaryOpPoint">Reference of a XmlElement object that defines the parent node for module relevant data</param>
        /// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
        public void ToXml(System.Xml.XmlElement xSecondaryOpPoint)
        {
            // Persist attributes write the values as XML attributes, so this object does not write
            // any child elements.
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xSecondaryOpPoint);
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
        /// <param name="xSecondaryOpPoint">Reference of a XmlElement object that defines the parent node for module relevant data</param>
        /// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
        public void FromXml(XmlElement xSecondaryOpPoint)
        {
            try
            {
                // Unlike the other classes, there is no null check here; a null element reaches
                // the library call and comes back out as an MPPCalcException.
                XmlLib.InitObjectFromXmlElement(this, xSecondaryOpPoint);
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
    } //class MPPCfgVirtualCalcDef : PcfBase
} //namespace ZennoRen.MPP.MPPCalc
