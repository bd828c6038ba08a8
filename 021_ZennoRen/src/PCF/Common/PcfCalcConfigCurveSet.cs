/*
 * Holds the speed, impeller diameters, trim, blade angle and stage count that configure one
 * calculated curve set, together with the source curve set infos it draws on.
 * MapConvPropertiesInput derives the stored diameters from the conversion inputs ConvDFullInput
 * and ConvTrimD2FullPercentInput, using the source curve set's geometry. ContainsValidData then
 * checks that the values the calculation case needs are positive. The trim is stored as a
 * percentage of D2FullBU, and D2ExecBU and TrimFactorD2Full are computed from it. IsEqualData
 * compares the numeric settings, CloneObjectGraph deep-copies through XML, and ToXml/FromXml
 * persist the attributes along with SourceCurveSetInfos.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common {
    internal class PcfCalcConfigCurveSet : PcfBase, IXmlIO {
        private PcfCalcConfigCurveSetType m_CalcConfigCurveSetType;
        private double m_PumpSpeed;
        private double m_ConvDFullInput;
        private double m_ConvTrimD2FullPercentInput;
        private double m_D2FullBU;
        private double m_TrimD2FullPercent;
        private double m_D1BU;
        private double m_DaAxialBU;
        private double m_DiAxialBU;
        private double m_BladePitchAngle;
        /// <summary>
        /// Starts at 1 so that a fresh set passes the StageNumber check in ContainsValidData.
        /// </summary>
        private int m_StageNumber = 1;
        private PcfSourceCurveSetInfoCollection m_SourceCurveSetInfos = new PcfSourceCurveSetInfoCollection();

        public PcfCalcConfigCurveSet(PcfCalcConfigCurveSetType calcConfigCurveSetType) {
            CalcConfigCurveSetType = calcConfigCurveSetType;
        }

        [Persist(IsXmlAttribute = true)]
        public PcfCalcConfigCurveSetType CalcConfigCurveSetType {
            get { return m_CalcConfigCurveSetType; }
            set { m_CalcConfigCurveSetType = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public double PumpSpeed {
            get { return m_PumpSpeed; }
            set { m_PumpSpeed = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public double ConvDFullInput {
            get { return m_ConvDFullInput; }
            set { m_ConvDFullInput = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public double ConvTrimD2FullPercentInput {
            get { return m_ConvTrimD2FullPercentInput; }
            set { m_ConvTrimD2FullPercentInput = value; }
        }

        /// <summary>
        /// Returns the trimmed outer diameter implied by the conversion inputs. When the input is
        /// already the full D2, it is only trimmed: 300 with 10 percent gives 270. Otherwise the
        /// input is D1 and is first divided by d1DivD2Full: 150 with a ratio of 0.5 gives 300, then
        /// 270. A ratio of zero or less falls back to treating the input as D2.
        /// </summary>
        public double GetConvD2ExecInput(bool isDFullReferenceD2, double d1DivD2Full) {
            if (isDFullReferenceD2) {
                return ConvDFullInput * (1d - ConvTrimD2FullPercentInput / 100d);
            }
            if (d1DivD2Full > 0d) {
                return ConvDFullInput / d1DivD2Full * (1d - ConvTrimD2FullPercentInput / 100d);
            }
            return ConvDFullInput * (1d - ConvTrimD2FullPercentInput / 100d);
        }

        [Persist(IsXmlAttribute = true)]
        public double D2FullBU {
            get { return m_D2FullBU; }
            set { m_D2FullBU = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public double TrimD2FullPercent {
            get { return m_TrimD2FullPercent; }
            set { m_TrimD2FullPercent = value; }
        }

        /// <summary>
        /// Computed from D2FullBU and the trim rather than stored: 300 with 10 percent gives 270.
        /// Setting it stores the trim instead: 270 on 300 gives 1 - 0.9 = 0.1, rounded to 10 places
        /// to drop floating noise, times 100 = 10. D2FullBU must be set first, and when it is 0 or
        /// less the trim becomes 0.
        /// </summary>
        public double D2ExecBU {
            get { return D2FullBU * (1d - m_TrimD2FullPercent / 100d); }
            set { m_TrimD2FullPercent = D2FullBU > 0d ? Math.Round(1d - value / D2FullBU, 10) * 100d : 0d; }
        }

        [Persist(IsXmlAttribute = true)]
        public double D1BU {
            get { return m_D1BU; }
            set { m_D1BU = value; }
        }

        /// <summary>
        /// The fraction of the full diameter kept after trimming, for example 0.9 for 10 percent.
        /// </summary>
        public double TrimFactorD2Full {
            get { return 1d - TrimD2FullPercent / 100d; }
        }

        [Persist(IsXmlAttribute = true)]
        public double DaAxialBU {
            get { return m_DaAxialBU; }
            set { m_DaAxialBU = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public double DiAxialBU {
            get { return m_DiAxialBU; }
            set { m_DiAxialBU = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public double BladePitchAngle {
            get { return m_BladePitchAngle; }
            set { m_BladePitchAngle = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public int StageNumber {
            get { return m_StageNumber; }
            set { m_StageNumber = value; }
        }

        /// <summary>
        /// Copies the conversion inputs into the stored geometry. Axial impellers take
        /// ConvDFullInput as the outer diameter and derive the inner one from the source ratio.
        /// Radial impellers take it as D2 or D1, depending on the source reference, and derive the
        /// other through D1DivD2Full. D2FullBU is assigned before D2ExecBU because that setter
        /// reads it.
        /// </summary>
        public void MapConvPropertiesInput(PcfPumpCurveSet sourceCurveSet, PcfCalculationCase calculationCase, bool isD2ExecInput) {
            if (sourceCurveSet.IsAxialImpeller) {
                DaAxialBU = ConvDFullInput;
                BladePitchAngle = sourceCurveSet.BladePitchAngle;
                DiAxialBU = DaAxialBU * sourceCurveSet.DiAxialDivDaAxial;
            } else {
                if (sourceCurveSet.IsDFullReferenceD2) {
                    D2FullBU = ConvDFullInput;
                    D1BU = D2FullBU * sourceCurveSet.D1DivD2Full;
                } else {
                    D1BU = ConvDFullInput;
                    D2FullBU = D1BU / sourceCurveSet.D1DivD2Full;
                }
                // isD2ExecInput chooses whether the trim comes from an executed diameter or
                // directly from the percentage input.
                if (isD2ExecInput) {
                    D2ExecBU = GetConvD2ExecInput(sourceCurveSet.IsDFullReferenceD2, sourceCurveSet.D1DivD2Full);
                } else {
                    TrimD2FullPercent = ConvTrimD2FullPercentInput;
                }
            }
            // The calculation case can override the trim just set: Conv_1Speed_nD2Full always uses
            // untrimmed impellers.
            if (calculationCase == PcfCalculationCase.Conv_1Speed_nD2Full) {
                TrimD2FullPercent = 0d;
                return;
            }
            // Keeps the source trim ratio: a source of 270 on 300 with a new D2FullBU of 400 gives
            // 360, which is 10 percent again.
            if (calculationCase == PcfCalculationCase.Conv_1Speed_1D2Full_AllCurveSets) {
                D2ExecBU = sourceCurveSet.D2ExecBU * D2FullBU / sourceCurveSet.D2FullBU;
            }
        }

        public PcfSourceCurveSetInfoCollection SourceCurveSetInfos {
            get { return m_SourceCurveSetInfos; }
        }

        /// <summary>
        /// Compares speed, diameters, trim, blade angle and stage number by exact floating-point
        /// equality, stopping at the first difference. The set type, the conversion inputs and
        /// SourceCurveSetInfos are not compared. A null argument gives false.
        /// </summary>
        public bool IsEqualData(PcfCalcConfigCurveSet calcConfigCurveSet) {
            if (calcConfigCurveSet == null) {
                return false;
            }
            bool isEqual = PumpSpeed == calcConfigCurveSet.PumpSpeed;
            if (isEqual) {
                isEqual = D2FullBU == calcConfigCurveSet.D2FullBU;
            }
            if (isEqual) {
                isEqual = TrimD2FullPercent == calcConfigCurveSet.TrimD2FullPercent;
            }
            if (isEqual) {
                isEqual = D1BU == calcConfigCurveSet.D1BU;
            }
            if (isEqual) {
                isEqual = DaAxialBU == calcConfigCurveSet.DaAxialBU;
            }
            if (isEqual) {
                isEqual = DiAxialBU == calcConfigCurveSet.DiAxialBU;
            }
            if (isEqual) {
                isEqual = BladePitchAngle == calcConfigCurveSet.BladePitchAngle;
            }
            if (isEqual) {
                isEqual = StageNumber == calcConfigCurveSet.StageNumber;
            }
            return isEqual;
        }

        /// <summary>
        /// A non-positive stage number fails in every case. The values that must be positive depend
        /// on geometry: axial needs PumpSpeed and DaAxialBU, a D2 reference needs PumpSpeed and
        /// D2FullBU, and otherwise PumpSpeed and D1BU are needed. For radial impellers the nD2Trim
        /// case also needs a positive D2ExecBU. Calculation cases other than the four listed throw
        /// PcfPumpException.
        /// </summary>
        public bool ContainsValidData(PcfCalculationCase calculationCase, bool isAxialHydraulic, bool isDFullReferenceD2) {
            if (StageNumber <= 0) {
                return false;
            }
            if (isAxialHydraulic) {
                switch (calculationCase) {
                case PcfCalculationCase.Conv_nSpeed_1D2Full_1D2Trim:
                case PcfCalculationCase.Conv_1Speed_nD2Full:
                case PcfCalculationCase.Conv_1Speed_1D2Full_nD2Trim:
                case PcfCalculationCase.Conv_1Speed_1D2Full_AllCurveSets:
                    return PumpSpeed > 0d && DaAxialBU > 0d;
                default:
                    throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "calculationCase = {0} bot supported.", new object[0]));
                }
            }
            if (isDFullReferenceD2) {
                switch (calculationCase) {
                case PcfCalculationCase.Conv_nSpeed_1D2Full_1D2Trim:
                    return PumpSpeed > 0d && D2FullBU > 0d;
                case PcfCalculationCase.Conv_1Speed_nD2Full:
                    return PumpSpeed > 0d && D2FullBU > 0d;
                case PcfCalculationCase.Conv_1Speed_1D2Full_nD2Trim:
                    return PumpSpeed > 0d && D2FullBU > 0d && D2ExecBU > 0d;
                case PcfCalculationCase.Conv_1Speed_1D2Full_AllCurveSets:
                    return PumpSpeed > 0d && D2FullBU > 0d;
                default:
                    throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "calculationCase = {0} bot supported.", new object[0]));
                }
            }
            switch (calculationCase) {
            case PcfCalculationCase.Conv_nSpeed_1D2Full_1D2Trim:
                return PumpSpeed > 0d && D1BU > 0d;
            case PcfCalculationCase.Conv_1Speed_nD2Full:
                return PumpSpeed > 0d && D1BU > 0d;
            case PcfCalculationCase.Conv_1Speed_1D2Full_nD2Trim:
                return PumpSpeed > 0d && D1BU > 0d && D2ExecBU > 0d;
            case PcfCalculationCase.Conv_1Speed_1D2Full_AllCurveSets:
                return PumpSpeed > 0d && D1BU > 0d;
            default:
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "calculationCase = {0} bot supported.", new object[0]));
            }
        }

        /// <summary>
        /// Makes a deep copy through an XML round trip, so the result holds whatever the persisted
        /// attributes and SourceCurveSetInfos restore.
        /// </summary>
        public PcfCalcConfigCurveSet CloneObjectGraph() {
            string xml = XmlLib.ToSerializedXmlString(this, "CalcConfigCurveSet", "UTF-16", "0");
            PcfCalcConfigCurveSet clone = new PcfCalcConfigCurveSet(PcfCalcConfigCurveSetType.None);
            XmlLib.FromSerializedXmlString(clone, xml);
            return clone;
        }

        public override string ToString() {
            return CalcConfigCurveSetType.ToString();
        }

        /// <summary>
        /// Writes the persisted properties, then the source infos under a SourceCurveSetInfos child
        /// element. Exceptions other than PcfPumpException are wrapped in one.
        /// </summary>
        public void ToXml(XmlElement xElement) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                SourceCurveSetInfos.ToXml(XmlLib.AddChildElement(xElement, "SourceCurveSetInfos"), "SourceCurveSetInfo");
            } catch (PcfPumpException) {
                throw;
            } catch (Exception ex) {
                throw new PcfPumpException(ex);
            }
        }

        /// <summary>
        /// A null element leaves the set unchanged.
        /// </summary>
        public void FromXml(XmlElement xElement) {
            if (xElement == null) {
                return;
            }
            try {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                SourceCurveSetInfos.FromXml(XmlLib.GetChildElement(xElement, "SourceCurveSetInfos"), "SourceCurveSetInfo");
            } catch (PcfPumpException) {
                throw;
            } catch (Exception ex) {
                throw new PcfPumpException(ex);
            }
        }
    }
}
