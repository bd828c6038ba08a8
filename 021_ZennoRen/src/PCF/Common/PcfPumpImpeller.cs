/*
 * Describes one pump impeller: diameters, width, vane data, design kind and flow kind. All of
 * these are kept as [Persist] properties and loaded or saved through XmlLib. Lengths are stored in
 * the unit named by DimensionUnitSign. The *BU properties divide them by that unit's base-unit
 * factor, which pGetBaseUnitFact looks up and caches. Ratios, trim values, areas, circumferential
 * speeds and the scaled Get*_Scaled diameters are built on these values, and most fall back to 1
 * or 0 when a reference diameter is zero. Clones receive a new Key, and ChangeDimensions scales
 * the stored lengths in place.
 */
namespace ZennoRen.PCF.Common {
    using System;
    using System.Xml;
    using System.ComponentModel;

    using ZennoRen.NLib.Common;
    

    internal class PcfPumpImpeller : PcfBase, IXmlIO {

    #region Construktor
        /// <summary>
        /// The unit sign decides how the BU properties convert lengths. Every geometry value starts
        /// at zero.
        /// </summary>
        public PcfPumpImpeller(UnitSign dimensionUnitSign) {
            DimensionUnitSign = dimensionUnitSign;
        }
    #endregion Construktor

    #region Members

        UnitSign m_DimensionUnitSign = UnitSign.None;

        /// <summary>
        /// Empty means DisplayTitle falls back to ObjectName.
        /// </summary>
        string m_DisplayTitle        = "";

        double m_D2Full;
        /// <summary>
        /// A zero here means "not set", and the D2Nominal getter then returns D2Full.
        /// </summary>
        double m_D2Nominal;
        double m_D2Exec;
        /// <summary>
        /// Zero here, and in m_D2iExec, makes the matching getter fall back to D2Exec.
        /// </summary>
        double m_D2aExec;
        double m_D2iExec;
        double m_B2;

        double m_D1;
        double m_D0; 
                       
        double m_VaneAngleOutlet;

        PcfPumpVaneProfileShape m_VaneProfileShapeOutlet;
        double                  m_VaneProfileLengthPercentOutlet;

        double m_DaAxial;
        double m_DiAxial;  

        double m_BladePitchAngle;
        bool   m_IsHeadImpeller, m_IsNpshImpeller;
        int    m_VaneNumber;

        PcfPumpImpellerDesign m_ImpellerDesign;
        PcfPumpImpellerStream m_ImpellerStream = PcfPumpImpellerStream.Single;

        bool   m_HasBalancingHoles, m_IsOpen;
        string m_Description        = ""; 
        double m_HydraulicLength;

        double m_MaxStagePressRiseAllowed;
        double m_MaxStagePressRiseAllowedApplied;

        /// <summary>
        /// Caches the unit found by pGetBaseUnitFact so the unit system is not queried on every BU
        /// read.
        /// </summary>
        Unit   m_DimensionUnit;
    #endregion Members

    #region Properties

        [Persist(IsXmlAttribute = true)]
        public UnitSign DimensionUnitSign {
            get { return m_DimensionUnitSign; }
            set { m_DimensionUnitSign = value;}
        }

        [Persist]
        public string DisplayTitle {
            get {return m_DisplayTitle.Length == 0 ? ObjectName : m_DisplayTitle; }
            set {m_DisplayTitle = value;}
        }

        [Persist]
        public double D2Full {
            get { return m_D2Full; }
            set { m_D2Full = value;}
        }

        [Persist]
        public double D2Nominal {
            // For example, with no nominal value set and D2Full = 300, this returns 300.
            get { return m_D2Nominal == 0 ? D2Full : m_D2Nominal; }
            set { m_D2Nominal = value;}
        }

        [Persist]
        public double D2Exec {
            get { return m_D2Exec; }
            set { m_D2Exec = value;}
        }

        [Persist]
        public double D2aExec {
            get { return m_D2aExec == 0 ? D2Exec : m_D2aExec;}
            set { m_D2aExec = value;}
        }

        [Persist]
        public double D2iExec {
            get { return m_D2iExec == 0 ? D2Exec : m_D2iExec; }
            set { m_D2iExec = value;}
        }

        [Persist]
        public double B2 {
            get { return m_B2; }
            set { m_B2 = value;}
        }

        [Persist]
        public double D1 {
            get { return m_D1; }
            set { m_D1 = value;}
        }

        [Persist]
        public double D0 {
            get { return m_D0; }
            set { m_D0 = value;}
        }

        [Persist]
        public double VaneAngleOutlet {
            get { return m_VaneAngleOutlet; }
            set { m_VaneAngleOutlet = value;}
        }

        [Persist]
        public PcfPumpVaneProfileShape VaneProfileShapeOutlet {
            get { return m_VaneProfileShapeOutlet; }
            set { m_VaneProfileShapeOutlet = value;}
        }

        [Persist]
        public double VaneProfileLengthPercentOutlet {
            get { return m_VaneProfileLengthPercentOutlet; }
            set { m_VaneProfileLengthPercentOutlet = value;}
        }

        [Persist]
        public double DaAxial {
            get { return m_DaAxial; }
            set { m_DaAxial = value;}
        }

        [Persist]
        public double DiAxial {
            get { return m_DiAxial; }
            set { m_DiAxial = value;}
        }

        [Persist]
        public double BladePitchAngle {
            get { return m_BladePitchAngle; }
            set { m_BladePitchAngle = value;}
        }

        [Persist]
        public bool IsHeadImpeller {
            get { return m_IsHeadImpeller; }
            set { m_IsHeadImpeller = value;}
        }

        [Persist]
        public bool IsNpshImpeller {
            get { return m_IsNpshImpeller; }
            set { m_IsNpshImpeller = value;}
        }

        [Persist]
        public int VaneNumber {
            get { return m_VaneNumber; }
            set { m_VaneNumber = value;}
        }

        [Persist]
        public PcfPumpImpellerDesign ImpellerDesign {
            get { return m_ImpellerDesign; }
            set { m_ImpellerDesign = value;}
        }

        [Persist]
        public PcfPumpImpellerStream ImpellerStream {
            get { return m_ImpellerStream; }
            set { m_ImpellerStream = value;}
        }

        [Persist]
        public bool HasBalancingHoles {
            get { return m_HasBalancingHoles; }
            set { m_HasBalancingHoles = value;}
        }

        [Persist]
        public bool IsOpen {
            get { return m_IsOpen; }
            set { m_IsOpen = value;}
        }

        [Persist]
        public string Description {
            get { return m_Description; }
            set { m_Description = value;}
        }

        [Persist]
        public double HydraulicLength {
            get { return m_HydraulicLength; }
            set { m_HydraulicLength = value;}
        }

        [Persist]
        public double MaxStagePressRiseAllowed {
            get { return m_MaxStagePressRiseAllowed; }
            set { m_MaxStagePressRiseAllowed = value;}
        }

        /// <summary>
        /// Unlike MaxStagePressRiseAllowed, this property carries no [Persist] attribute.
        /// </summary>
        public double MaxStagePressRiseAllowedApplied {
            get { return m_MaxStagePressRiseAllowedApplied; }
            set { m_MaxStagePressRiseAllowedApplied = value;}
        }

        public bool IsRadialImpeller {
            get { return ImpellerDesign == PcfPumpImpellerDesign.Radial; }
        }

        public bool IsSemiAxialImpeller {
        get { return ImpellerDesign == PcfPumpImpellerDesign.SemiAxial; }
        }
        
        public bool IsRadialOrSemiAxialImpeller {
            get { return ImpellerDesign == PcfPumpImpellerDesign.Radial || ImpellerDesign == PcfPumpImpellerDesign.SemiAxial; }
        }

        public bool IsAxialImpeller {
            get { return ImpellerDesign == PcfPumpImpellerDesign.Axial; }
        }

        /// <summary>
        /// Requires the strict order D2aExec &gt; D2Exec &gt; D2iExec &gt; 0. Because an unset
        /// outer or inner value reads back as D2Exec, equality makes the check false. For example,
        /// 210/200/190 is true, but 210/200 with no inner value is false.
        /// </summary>
        public bool IsSlantImpellerTrim {
            get {return IsRadialOrSemiAxialImpeller && D2Exec > 0 && D2aExec > 0 && D2iExec > 0 
                                                    && D2aExec > D2iExec && D2aExec > D2Exec && D2Exec > D2iExec;}
        }

    #endregion Properties

    #region BaseUnit
        /// <summary>
        /// For example, a D2Full of 300 with a base-unit factor of 1000 gives 0.3.
        /// </summary>
        public double D2FullBU {
            get { return D2Full / pGetBaseUnitFact(); }
        }

        public double D2ExecBU {
            get { return D2Exec / pGetBaseUnitFact(); }
        }

        public double D2aExecBU {
            get { return D2aExec / pGetBaseUnitFact(); }
        }

        public double D2iExecBU {
            get { return D2iExec / pGetBaseUnitFact(); }
        }

        public double D1BU {
            get { return D1 / pGetBaseUnitFact(); }
        }

        public double D0BU {
            get { return D0 / pGetBaseUnitFact(); }
        }

        public double B2BU {
            get { return B2 / pGetBaseUnitFact(); }
        }

        public double DaAxialBU {
            get { return DaAxial / pGetBaseUnitFact(); }
        }

        public double DiAxialBU {
            get { return DiAxial / pGetBaseUnitFact(); }
        }
    #endregion BaseUnit

    #region Calculated-Properties
        public double TrimFactorD2Full {
            get {
                // For example, D2Exec = 270 and D2Full = 300 give 0.9. Axial impellers, or a zero
                // D2Full, give 1.
                return IsAxialImpeller ? 1 : D2Full > 0 ? D2Exec / D2Full : 1;
            }
        }

        public double TrimD2FullPercent {
            get {
                // The same example gives (1 - 0.9) * 100 = 10, rounded to five decimals. Axial
                // impellers, or a zero D2Full, give 0.
                return IsAxialImpeller ? 0 : D2Full > 0 ? Math.Round( (1-D2Exec / D2Full) *100,5) : 0;
            }
        }

        public int StreamCount {
            get { return ImpellerStream == PcfPumpImpellerStream.Double ? 2 : 1; }
        }
    #endregion Calculated-Properties

    #region Overrides
        public override string ObjectName {
            // Builds the name from the design enum, for example "Radial Impeller". DisplayTitle
            // uses it when no title is set.
            get { return "" + ImpellerDesign + " Impeller"; }
        }
    #endregion Overrides

    #region Ratios

        public double D1DivD2Full {
            // Each ratio in this region returns 1 instead of dividing when a diameter it depends
            // on is zero or unset.
            get { return D2Full > 0 ? D1 / D2Full : 1; }
        }

        public double D2iExecDivD2Exec {
            get {return D2iExec > 0 && D2Exec > 0  ? D2iExec / D2Exec : 1;}
        }

        public double D2aExecDivD2Exec {
            get {return D2aExec > 0 && D2Exec > 0  ? D2aExec / D2Exec : 1;}
        }

        public double D2iExecDivD2aExec {
            get {return D2iExec > 0 && D2aExec > 0  ? D2iExec / D2aExec : 1;}
        }


        public double DiAxialDivDaAxial {
            get {return DaAxial > 0 ? DiAxial / DaAxial : 1;}
        }

    #endregion Ratios

    #region Private
        /// <summary>
        /// Reloads the unit when nothing is cached or when DimensionUnitSign has changed since the
        /// last lookup. If the unit system returns no unit, the factor 1.0 leaves values
        /// unconverted.
        /// </summary>
        private double pGetBaseUnitFact() {
            if ( m_DimensionUnit == null || !UnitSign.IsEqual(m_DimensionUnit.UnitSign, DimensionUnitSign))
                    m_DimensionUnit = UnitSystem.UnitSys.GetUnit(UnitGroupName.Dimension, UnitClassName.Length, DimensionUnitSign);
            return m_DimensionUnit == null ? 1.0 : m_DimensionUnit.BaseUnitFact;
        }

    #endregion Private

    #region General-Methods

        /// <summary>
        /// The reference diameter is DaAxial for axial impellers and D2Full for others, converted
        /// to base units. For example, 300 with factor 1000 gives 0.3, and a target of 0.36 gives
        /// 1.2. A zero reference gives 1.
        /// </summary>
        public double GetScaleFactorDFull(double dFullScaledBU) {
            double d0 = IsAxialImpeller ? DaAxial : D2Full;
            return d0 > 0  ? dFullScaledBU / (d0/pGetBaseUnitFact()) : 1;
        }

        /// <summary>
        /// The NPSH performance of smaller impellers of the same design deteriorates in principle.
        /// Therefore, for comparable NPSH performance, a smaller impeller requires a higher NPSH value.
        /// </summary>
        public double GetNpshSizeFactor(double d2FullBU_Exec) {
            // Applies only to radial and semi-axial designs, and only when the target is below
            // both 0.325 and the full diameter. The base is the smaller of D2FullBU and 0.325. For
            // example, a full size of 0.3 and a target of 0.2 give 1.5^0.32 ≈ 1.138. Every other
            // case returns 1.0.
            if (IsRadialImpeller || IsSemiAxialImpeller) {
                double d0 = D2FullBU;
                if (d2FullBU_Exec > 0 && d0 > 0 && d2FullBU_Exec < 325.0/1000.0 && d2FullBU_Exec < d0) {

                    if (d0 < 325.0 / 1000.0)
                        return Math.Pow(d0 / d2FullBU_Exec, 0.32);

                    return Math.Pow((0.325) / d2FullBU_Exec, 0.32);
                }
            }
            return 1.0;
        }

        /// <summary>
        /// MemberwiseClone copies every field, and the cached unit is shared by reference. A fresh
        /// GUID Key keeps the clone distinct from the source.
        /// </summary>
        public PcfPumpImpeller CloneShallow() {
            var retValue = (PcfPumpImpeller)MemberwiseClone();
            retValue.Key = Guid.NewGuid().ToString();
            return retValue;
        }

        /// <summary>
        /// The scaling changes only the clone's copied double fields, so the source impeller keeps
        /// its dimensions.
        /// </summary>
        public PcfPumpImpeller CloneShallow(double scaleFact) {
            var retValue = (PcfPumpImpeller)MemberwiseClone();
            retValue.Key = Guid.NewGuid().ToString();
            retValue.ChangeDimensions(scaleFact); // Erfolgt nach MemberWise, damit die scaleFact nicht erneut auf das aktuelle... muliptiloiziert wird

            return retValue;
        }

        /// <summary>
        /// Writes through the raw fields for the three fallback diameters so that a zero "unset"
        /// value stays zero and keeps tracking D2Full or D2Exec. Scaling through the getters would
        /// store the fallback values. Angles, vane number and HydraulicLength are not scaled.
        /// </summary>
        public void ChangeDimensions(double factor) {
            D2Full  *= factor;
            m_D2Nominal *= factor;
            D2Exec  *= factor;
            m_D2aExec *= factor;
            m_D2iExec *= factor;
            B2      *= factor;
            D1      *= factor;
            D0      *= factor;
            DaAxial *= factor;
            DiAxial *= factor;
        }

        /// <summary>
        /// Passes its argument to each Get*_Scaled method as the scaled full diameter. It
        /// multiplies the results by 1000 for the text and adds the vane number and description.
        /// </summary>
        public string MkInfoText_UnitMM(double d2ExecBU) {

            return String.Format( @"D2a={0}; D2i={1}; D1={2}; D0={3}; ZLa={4}; Description: {5}",
                                              ConvLib.MkString(GetD2aExecBU_Scaled(d2ExecBU) * 1000.0, -1),
                                              ConvLib.MkString(GetD2iExecBU_Scaled(d2ExecBU) * 1000.0, -1), 
                                              ConvLib.MkString(GetD1BU_Scaled(d2ExecBU)      * 1000.0, -1), 
                                              ConvLib.MkString(GetD0BU_Scaled(d2ExecBU)      * 1000.0, -1),
                                              VaneNumber,
                                              Description);
        }


        public double S2FullBU {
            get {
                // This is the circumference at D2Full times the width B2.
                return D2FullBU * B2BU * Math.PI;
            }
        }

        public double S0BU {
            get {
                // This is the annulus between D1 and D0. For example, D1 = 0.1 and D0 = 0.04 give
                // (0.01 - 0.0016) * π/4 ≈ 0.0066.
                return (Math.Pow(D1BU, 2.0) - Math.Pow(D0BU, 2.0)) * Math.PI / 4.0;
            }
        }

        public double GetU1BU(double pumpSpeedBU) {
            // The division by 60 turns a per-minute speed into a per-second result. For example,
            // D1 = 0.1 at 1500 gives 0.1 * π * 25 ≈ 7.85.
            return D1BU * Math.PI * pumpSpeedBU / 60.0;
        }

        public double GetU2FullBU(double pumpSpeedBU) {
            return D2FullBU * Math.PI * pumpSpeedBU / 60.0;
        }

        /// <summary>
        /// Multiplies the area by the circumferential speed at the chosen reference diameter, D1 or
        /// D2. Any other reference value throws a PcfPumpException.
        /// </summary>
        public double GetPhiFactorBU(double pumpSpeedBU, PcfNonDimReference nonDimReference) {

            if (nonDimReference == PcfNonDimReference.D1)
                return S0BU * GetU1BU(pumpSpeedBU);

            if (nonDimReference == PcfNonDimReference.D2)
                return S2FullBU * GetU2FullBU(pumpSpeedBU);

            throw new PcfPumpException(
                      ReflectionLib.GetMethodFullName(1, "Parameter nonDimReference = '{0}' not supported.",
                                                                                          nonDimReference));
        }

        public double GetPhiFactorBU_Scaled(double pumpSpeedBU, PcfNonDimReference nonDimReference, double d2FullScaledBU) {

            // Scales by the cube of the diameter ratio, so a ratio of 1.2 gives 1.728.
            var scaleFact = Math.Pow(d2FullScaledBU / D2FullBU, 3);

            return  GetPhiFactorBU(pumpSpeedBU, nonDimReference) * scaleFact;
        }


        /// <summary>
        /// Each scaled getter multiplies the base-unit value by scaled/full. For example, D0BU =
        /// 0.05, D2FullBU = 0.3 and a target of 0.36 give 0.06. A zero D2Full returns 0.
        /// </summary>
        public double GetD0BU_Scaled(double d2FullScaledBU) {
            var d0 = D2FullBU;
            return d0 > 0 ? D0BU * (d2FullScaledBU / d0) : 0;
        }

        public double GetD1BU_Scaled(double d2FullScaledBU) {
            var d0 = D2FullBU;
            return d0 > 0 ? D1BU * (d2FullScaledBU / d0) : 0;
        }

        public double GetD2ExecBU_Scaled(double d2FullScaledBU) {
            var d0 = D2FullBU;
            return d0 > 0 ? D2ExecBU * (d2FullScaledBU / d0) : 0;
        }

        public double GetD2aExecBU_Scaled(double d2FullScaledBU) {
            var d0 = D2FullBU;
            return d0 > 0 ? D2aExecBU * (d2FullScaledBU / d0) : 0;
        }

        public double GetD2iExecBU_Scaled(double d2FullScaledBU) {
            var d0 = D2FullBU;
            return d0 > 0 ? D2iExecBU * (d2FullScaledBU / d0) : 0;
        }

        public double GetB2BU_Scaled(double d2FullScaledBU) {
            var d0 = D2FullBU;
            return d0 > 0 ? B2BU * (d2FullScaledBU / d0) : 0;
        }

        #region IXmlIO-Impl
        public void ToXml(XmlElement xElement) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (PcfPumpException) {throw;}
            catch (Exception ex){
                throw new PcfPumpException(ex);
            }
        }

        public void FromXml(XmlElement xElement) {
            // A missing element leaves every current value unchanged.
            if (xElement == null) return;
            try {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (PcfPumpException) {throw;}
            catch (Exception ex){
                throw new PcfPumpException(ex);
            }
        }
        #endregion IXmlIO-Impl

    #endregion General-Methods
    }
}
