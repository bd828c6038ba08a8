/*
 * Builds a family of virtual head–flow and efficiency–flow curves that fill the gap between a
 * pump's first and last measured curve sets, driven by one parameter: the trim percent of the full
 * impeller diameter for impeller trimming, or the speed drop from the first curve set for speed
 * variation. Init must succeed before anything else is used. It samples the scaling factors of the
 * reference curve set as splines over that parameter, fits correction-factor splines so the scaled
 * reference curve meets each measured curve, and then fills VirtHeadXYCurves and VirtEtaXYCurves.
 * GetIsoEtaCurvePoints and CreateClosedXYCurve rebuild virtual curves from those same splines to
 * trace lines of constant efficiency.
 */
namespace ZennoRen.PCF.Common
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using ZennoRen.NLib.Common;

    /// <summary>
    /// This class is used for iso-eta interpolation of all pump curve sets of a given pump characteristic.
    /// </summary>
    /// <remarks>
    /// Supports curve sets of the same test with impeller trimming and with speed variation.
    /// </remarks>
    internal class PcfIsoEtaInterpolation : PcfBase
    {
        /// <summary>
        /// String constant to be used for passing parameter value like impeller trim or speed variation value to get iso-eta values.
        /// </summary>
        public const string ParamValueKey = "ParamValue";

        /// <summary>
        /// String constant to pass peak efficiency values.
        /// </summary>
        public const string EtaPeakValueKey = "EtaPeakValue";

        #region Fields

        /// <summary>
        /// The number or curve cuts, which is used for interpolation between the 2 reference curve sets with minimum and maximum parameter value.
        /// </summary>
        public int FactorInterpolationStep = 20;

        /// <summary>
        /// Minimum count of iso eta curves to be used for interpolation.
        /// </summary>
        public int MinVirtCurveCount = 30;

        /// <summary>
        /// BEP flow, head and efficiency of the reference curve set. Every factor in this class
        /// scales these three values, so factors of 1 reproduce the reference BEP.
        /// </summary>
        private double m_RefFlowBEPBU = 0.0;
        private double m_RefHeadBEPBU = 0.0;
        private double m_RefEtaBEPBU = 0.0;

        /// <summary>
        /// First and last BEP values, read once in Init. Of these, the speed-variation efficiency
        /// factor is based on m_FirstEtaBEPBU.
        /// </summary>
        private double m_FirstFlowBEPBU = 0.0;
        private double m_FirstHeadBEPBU = 0.0;
        private double m_FirstEtaBEPBU = 0.0;

        private double m_LastFlowBEPBU = 0.0;
        private double m_LastHeadBEPBU = 0.0;
        private double m_LastEtaBEPBU = 0.0;

        /// <summary>
        /// Fixed at construction. It decides what paramValue means everywhere in the class: trim
        /// percent for ImpellerTrim, or the first curve set's speed minus a curve's speed for
        /// SpeedVariation.
        /// </summary>
        private PcfCurveSetRelationType m_CurveSetRelationType = PcfCurveSetRelationType.ImpellerTrim;
        /// <summary>
        /// Parameter range covered by the measured curve sets. Both the Init sampling range and the
        /// virtual curve grid are derived from it.
        /// </summary>
        private double m_MinParamValue = 0.0;
        private double m_MaxParamValue = 0.0;
        private PcfPumpCurveSet m_RefCurveSet = null;
        /// <summary>
        /// Only set for ImpellerTrim. Under SpeedVariation it stays null, which is why
        /// pCreateVirtEtaXYCurve tests the relation type first.
        /// </summary>
        private PcfPumpCurveTrimming m_AppliedCurveTrimming = null;

        /// <summary>
        /// The reference curves are the templates that every virtual curve is scaled from. The
        /// first curves' XMax is the right end that scaled curves are extended to. The last head
        /// curve is the target that the factor paths in Init must cross.
        /// </summary>
        private PcfPumpCurve m_RefHeadPumpCurve = null;
        private PcfPumpCurve m_FirstHeadPumpCurve = null;
        private PcfPumpCurve m_LastHeadPumpCurve = null;

        private PcfPumpCurve m_RefEtaPumpCurve = null;
        private PcfPumpCurve m_FirstEtaPumpCurve = null;
        private PcfPumpCurve m_LastEtaPumpCurve = null;

        /// <summary>
        /// Paths of the scaled reference BEP, one point per sampling step in Init. The head path
        /// uses the head-curve factors and the head BEP path uses the BEP factors. Measured head
        /// curves are intersected with these paths.
        /// </summary>
        private XYCurve m_FactorPathHead = new XYCurve();
        private XYCurve m_FactorPathHeadBEP = new XYCurve();
        private XYCurve m_FactorPathEtaBEP = new XYCurve();

        /// <summary>
        /// Map paramValue to each uncorrected scaling factor. Init adds one point per sampled
        /// paramValue and builds the splines only after the sampling loop ends.
        /// </summary>
        private XYCurve m_Param_FactorHeadX = new XYCurve();
        private XYCurve m_Param_FactorHeadY = new XYCurve();
        private XYCurve m_Param_FactorHeadBEPX = new XYCurve();
        private XYCurve m_Param_FactorHeadBEPY = new XYCurve();
        private XYCurve m_Param_FactorEtaBEPX = new XYCurve();
        private XYCurve m_Param_FactorEtaBEPY = new XYCurve();

        /// <summary>
        /// Map paramValue to the correction factors and the end slopes. They get one point per
        /// measured curve set and are built in pInitCurveSetCorrFactors.
        /// </summary>
        private XYCurve m_Param_CorrFactorHeadX = new XYCurve();
        private XYCurve m_Param_CorrFactorHeadY = new XYCurve();
        private XYCurve m_Param_CorrFactorHeadBEPX = new XYCurve();
        private XYCurve m_Param_CorrFactorHeadBEPY = new XYCurve();
        private XYCurve m_Param_CorrEndSlopeHead = new XYCurve();
        private XYCurve m_Param_CorrFactorEtaBEPX = new XYCurve();
        private XYCurve m_Param_CorrFactorEtaBEPY = new XYCurve();
        private XYCurve m_Param_CorrEndSlopeEta = new XYCurve();

        /// <summary>
        /// Output of pCreateVirtXYCurves. The curves run from the first curve set's parameter to
        /// the last one's, and each is tagged under ParamValueKey.
        /// </summary>
        private List<XYCurve> m_VirtHeadXYCurves = new List<XYCurve>();
        private List<XYCurve> m_VirtEtaXYCurves = new List<XYCurve>();
        
        #endregion


        #region Constructors

        /// <summary>
        /// Only stores the relation type. The virtual curve lists stay empty until Init succeeds.
        /// </summary>
        public PcfIsoEtaInterpolation(PcfCurveSetRelationType curveSetRelationType)
        {
            this.m_CurveSetRelationType = curveSetRelationType;
        }
        #endregion


        #region Properties

        public PcfCurveSetRelationType CurveSetRelationType
        {
            // Set only by the constructor, so one instance serves one relation type.
            get { return this.m_CurveSetRelationType; }
        }

        /// <summary>
        /// List of virtual head-flow XYCurves for the interpolation range.
        /// </summary>
        public List<XYCurve> VirtHeadXYCurves
        {
            // Returns the field itself rather than a copy, so callers see the list that
            // pCreateVirtXYCurves clears and refills.
            get { return m_VirtHeadXYCurves; }
        }

        /// <summary>
        /// List of virtual eta-flow XYCurves for the interpolation range.
        /// </summary>
        public List<XYCurve> VirtEtaXYCurves
        {
            get { return m_VirtEtaXYCurves; }
        }

        #endregion


        #region methods

        /// <summary>
        /// Initializes this instance using the specified PumpCharacteristic instance.
        /// </summary>
        /// <param name="pumpChar"></param>
        /// <param name="errInfo"></param>
        /// <returns></returns>
        public bool Init(PcfPumpCharacteristic pumpChar, ErrorInfo errInfo)
        {
            // Any exception from the curve helpers below becomes an error entry and a false
            // result.
            try
            {
                PcfPumpCurveSet firstCurveSet = pumpChar.CharCurveSets.FirstCurveSet;
                PcfPumpCurveSet lastCurveSet = pumpChar.CharCurveSets.LastCurveSet;
                double outerwardParamValueFactor = 0;

                // This section prepares type dependend parameters.
                if (CurveSetRelationType == PcfCurveSetRelationType.ImpellerTrim)
                {
                    // Every sampled trim is derived from this reference curve set and reuses its
                    // trimming definition.
                    m_RefCurveSet = pumpChar.CharCurveSets.Find_ByTrimFactorD2Full(1, -2);
                    m_AppliedCurveTrimming = m_RefCurveSet.CurveSetCalcParams.AppliedCurveTrimming;
                    m_MinParamValue = firstCurveSet.TrimD2FullPercent;
                    m_MaxParamValue = lastCurveSet.TrimD2FullPercent;

                    // The sampling loop may run up to twice the measured range past the minimum.
                    // Example: trims from 80 to 100 allow sampling up to 120.
                    outerwardParamValueFactor = m_MinParamValue + 2 * (m_MaxParamValue - m_MinParamValue);
                }
                else if (CurveSetRelationType == PcfCurveSetRelationType.SpeedVariation)
                {
                    // The first curve set is the reference, so paramValue 0 means its speed.
                    // Example: speeds 2900 and 1450 give a range of 0 to 1450 and a sampling limit
                    // of 2900, where the speed factor reaches 0.
                    m_RefCurveSet = firstCurveSet;
                    m_MinParamValue = 0;
                    m_MaxParamValue = firstCurveSet.PumpSpeed - lastCurveSet.PumpSpeed;

                    outerwardParamValueFactor = 2 * m_MaxParamValue;
                }
                else
                {
                    // Only the two relation types above have a parameter definition, so any other
                    // type fails at once.
                    if (errInfo != null)
                    {
                        errInfo.AddError("CurveSetRelationType = {0} not supported.", this.CurveSetRelationType);
                    }

                    return false;
                }

                // Pump curves and BEP values are cached once here because all the later steps read
                // them repeatedly.
                m_RefHeadPumpCurve = m_RefCurveSet.HeadPumpCurve;
                m_FirstHeadPumpCurve = firstCurveSet.HeadPumpCurve;
                m_LastHeadPumpCurve = lastCurveSet.HeadPumpCurve;

                m_RefEtaPumpCurve = m_RefCurveSet.EtaPumpCurve;
                m_FirstEtaPumpCurve = firstCurveSet.EtaPumpCurve;
                m_LastEtaPumpCurve = lastCurveSet.EtaPumpCurve;

                m_RefFlowBEPBU = m_RefCurveSet.FlowBEPBU;
                m_RefHeadBEPBU = m_RefCurveSet.HeadBEPBU;
                m_RefEtaBEPBU = m_RefCurveSet.EtaBEPBU;

                m_FirstFlowBEPBU = firstCurveSet.FlowBEPBU;
                m_FirstHeadBEPBU = firstCurveSet.HeadBEPBU;
                m_FirstEtaBEPBU = firstCurveSet.EtaBEPBU;

                m_LastFlowBEPBU = lastCurveSet.FlowBEPBU;
                m_LastHeadBEPBU = lastCurveSet.HeadBEPBU;
                m_LastEtaBEPBU = lastCurveSet.EtaBEPBU;

                double highLimitX = 0;
                double highLimitY = 0;
                bool intersectionOK = false;
                double isoEtaFactorX = 0, isoEtaFactorY = 0;
                double isoEtaFactorBEPX = 0, isoEtaFactorBEPY = 0;
                double factorEtaBEPX = 0, factorEtaBEPY = 0;
                // Step width of the factor sampling. Example: trims from 80 to 100 with 20 steps
                // give a step of 1.
                double paramValueIncrement = (m_MaxParamValue - m_MinParamValue) / FactorInterpolationStep;

                // The parameter increment from shall be adapted to the right number of digits. In this way round errors will be largely avoided.
                int factorBitsArr = BitConverter.GetBytes(Decimal.GetBits((decimal)paramValueIncrement)[3])[2];
                // Decimal.GetBits(...)[3] is the flags word. Bits 16–23 hold the decimal scale,
                // and byte 2 of its little-endian bytes is that scale. Sums are rounded to two
                // more digits than that. Example: a step of 0.25 has scale 2, so each paramValue
                // is rounded to 4 digits, which removes accumulated drift such as 80.7500000001.
                int roundDigitCnt = factorBitsArr + 2;

                // Sampling starts one step below the minimum, so the factor splines also hold a
                // point below the first curve set's parameter.
                double paramValue = Math.Round(m_MinParamValue - paramValueIncrement, roundDigitCnt);
                double refSpeedBU = firstCurveSet.PumpSpeed;
                // Change of BEP efficiency per unit of parameter, taken as linear between the
                // first and last curve sets. Example: BEP efficiencies of 0.80 and 0.70 over a
                // speed range of 1000 give 0.0001.
                double factorBEP_EtaBU = (firstCurveSet.EtaBEPBU - lastCurveSet.EtaBEPBU) / (m_MaxParamValue - m_MinParamValue);

                // Each pass computes the factors for one paramValue, appends them to the factor
                // splines and paths, and stops once both head paths have crossed the last head
                // curve.
                do
                {
                    if (CurveSetRelationType == PcfCurveSetRelationType.ImpellerTrim)
                    {
                        // A fresh calc-params object is used for each step. It gets the trim as an
                        // absolute percent and as an offset from the reference trim, and is then
                        // initialised from the reference curve set to yield the trim factors.
                        PcfPumpCurveSetCalcParams appliedCurveSetCalcParams = new PcfPumpCurveSetCalcParams();
                        appliedCurveSetCalcParams.AppliedTrimD2FullPercent = paramValue;
                        appliedCurveSetCalcParams.AppliedTrimSourceCurveSetPercent = paramValue - m_RefCurveSet.TrimD2FullPercent;
                        appliedCurveSetCalcParams.AppliedCurveTrimming.SetTrimMethodDef(m_AppliedCurveTrimming.ITrimMethodDef);

                        if (!appliedCurveSetCalcParams.InitAppliedFixedTrimmingCalcParams(m_RefCurveSet, errInfo))
                        {
                            return false;
                        }

                        isoEtaFactorX = appliedCurveSetCalcParams.TrimFactorHeadX;
                        isoEtaFactorY = appliedCurveSetCalcParams.TrimFactorHeadY;
                        factorEtaBEPX = appliedCurveSetCalcParams.TrimFactorEtaX;
                        factorEtaBEPY = appliedCurveSetCalcParams.TrimFactorEtaY;
                    }
                    else if (CurveSetRelationType == PcfCurveSetRelationType.SpeedVariation)
                    {
                        double curveSpeed = paramValue;
                        // Example: a reference speed of 3000 and paramValue 500 give (3000 - 500)
                        // / 3000 = 0.8333.
                        double speedFactor = (refSpeedBU - curveSpeed) / refSpeedBU;
                        double efficiency = 1; // When ParamValue = 0, then Factor for constant efficiency shall always be 1
                        double efficiencyMPP = factorBEP_EtaBU * paramValue;

                        // Example, using the numbers above: paramValue 500 gives 0.05, so (0.80 -
                        // 0.05) / 0.80 = 0.9375. At paramValue 0 this formula also yields 1, and
                        // at the maximum it yields the last BEP efficiency over the first.
                        efficiency = (m_FirstEtaBEPBU - efficiencyMPP) / m_FirstEtaBEPBU;
                        
                        // Affinity laws: flow scales with the speed ratio and head with its
                        // square. Example: 0.8333 gives a head factor of 0.6944.
                        isoEtaFactorX = speedFactor;
                        isoEtaFactorY = speedFactor * speedFactor;

                        factorEtaBEPX = speedFactor;
                        factorEtaBEPY = efficiency;
                    }

                    // Each point stores one factor as a function of paramValue. The splines built
                    // after the loop interpolate between these points.
                    m_Param_FactorHeadX.AddCurvePoint(paramValue, isoEtaFactorX);
                    m_Param_FactorHeadY.AddCurvePoint(paramValue, isoEtaFactorY);
                    m_Param_FactorEtaBEPX.AddCurvePoint(paramValue, factorEtaBEPX);
                    m_Param_FactorEtaBEPY.AddCurvePoint(paramValue, factorEtaBEPY);

                    // The reference curve is cloned so that it is never altered. Extending the
                    // scaled copy to the reference XMax lets the IntPolYVal call below look up
                    // flows up to that value, even where the scaling shortened the curve.
                    XYCurve virtRefHeadXYCurve = m_RefCurveSet.HeadPumpCurve.XYCurve.CloneObjectGraph();
                    virtRefHeadXYCurve.ChangePoints(isoEtaFactorX, isoEtaFactorY, 0, 0);
                    virtRefHeadXYCurve.ExtendRight_ByX(m_RefCurveSet.HeadPumpCurve.XMax);

                    // Calculate the virtual BEP head value, which corresponds to the current ParamValue.
                    double constBepFlowBU = m_RefFlowBEPBU * factorEtaBEPX;
                    double constBepHeadBU = 0;

                    // The BEP head factor comes from the scaled curve itself: the head at the
                    // scaled BEP flow divided by the reference BEP head. Example: if the scaled
                    // curve gives 40.5 where the reference BEP head is 50, the factor is 0.81.
                    if (virtRefHeadXYCurve.IntPolYVal(constBepFlowBU, ref constBepHeadBU, null))
                    {
                        isoEtaFactorBEPX = factorEtaBEPX;
                        isoEtaFactorBEPY = constBepHeadBU / m_RefHeadBEPBU;

                        m_Param_FactorHeadBEPX.AddCurvePoint(paramValue, isoEtaFactorBEPX);
                        m_Param_FactorHeadBEPY.AddCurvePoint(paramValue, isoEtaFactorBEPY);
                    }
                    else
                    {
                        if (errInfo != null)
                        {
                            errInfo.AddError("Cannot calculate BEP head value for paramValue = {0} and BEP flow value = {1}.", paramValue, constBepFlowBU);
                        }

                        return false;
                    }

                    // Each path point is the reference BEP moved by this step's factors. The paths
                    // are the targets for the curve intersections in this method and in
                    // pInitCurveSetCorrFactors.
                    m_FactorPathHead.AddCurvePoint(m_RefFlowBEPBU * isoEtaFactorX, m_RefHeadBEPBU * isoEtaFactorY);
                    m_FactorPathHeadBEP.AddCurvePoint(m_RefFlowBEPBU * isoEtaFactorBEPX, m_RefHeadBEPBU * isoEtaFactorBEPY);
                    m_FactorPathEtaBEP.AddCurvePoint(m_RefFlowBEPBU * factorEtaBEPX, m_RefEtaBEPBU * factorEtaBEPY);

                    // Sampling ends only when both head paths reach the last curve set. This
                    // guarantees that the splines cover its parameter for both kinds of factor.
                    if (m_LastHeadPumpCurve.XYCurve.IntersectXYCurve(m_FactorPathHead, ref highLimitX, ref highLimitY) && m_LastHeadPumpCurve.XYCurve.IntersectXYCurve(m_FactorPathHeadBEP, ref highLimitX, ref highLimitY))
                    {
                        intersectionOK = true;
                        break;
                    }

                    // Adding the step and rounding again keeps paramValues on the grid fixed by
                    // roundDigitCnt.
                    paramValue = Math.Round(paramValue + paramValueIncrement, roundDigitCnt);
                }
                while (paramValue < outerwardParamValueFactor);

                // Reached when the sampling limit passes before the paths cross the last head
                // curve.
                if (!intersectionOK)
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("Cannot find intersections of XYCurves m_FactorPathHead and m_FactorPathHeadBEP with m_LastHeadPumpCurve.");
                    }

                    return false;
                }

                // The splines are built in sequence, and the first failure skips the rest.
                bool result = m_Param_FactorHeadX.InitSpline();

                if (result) { result = m_Param_FactorHeadY.InitSpline(); }
                if (result) { result = m_Param_FactorHeadBEPX.InitSpline(); }
                if (result) { result = m_Param_FactorHeadBEPY.InitSpline(); }
                if (result) { result = m_Param_FactorEtaBEPX.InitSpline(); }
                if (result) { result = m_Param_FactorEtaBEPY.InitSpline(); }

                if (!result)
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("Cannot initialize splines of factor interpolation curves.");
                    }

                    return false;
                }

                // The order matters: the correction step evaluates the uncorrected splines, and
                // the virtual curves need both the uncorrected and the correction splines.
                if (!pInitCurveSetCorrFactors(pumpChar, errInfo))
                {
                    return false;
                }

                if(!pCreateVirtXYCurves(pumpChar, errInfo))
                {
                    return false; 
                }

                // In test mode the factor paths and virtual curves are attached to the first curve
                // set's pump curves. The same XYCurve objects are added, not copies.
                if (PcfIsoEtaCurveCalculator.TestMode)
                {
                    pMakeFactorPathVisible(m_FirstHeadPumpCurve, m_FirstEtaPumpCurve);
                    pMakeVirtXYCurvesVisible(m_FirstHeadPumpCurve, m_FirstEtaPumpCurve);
                }

                return true;
            }
            catch (Exception ex)
            {
                if (errInfo != null)
                {
                    errInfo.AddException(ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Calculates the correction factors for the pump curve sets of the pump characteristic.
        /// </summary>
        /// <param name="pumpChar"></param>
        /// <param name="errInfo"></param>
        /// <returns></returns>
        private bool pInitCurveSetCorrFactors(PcfPumpCharacteristic pumpChar, ErrorInfo errInfo)
        {
            // For each measured curve set, this compares where its head curve actually crosses the
            // factor path with where the uncorrected factors put the reference BEP. The ratios
            // become spline points over paramValue, which pGetIsoEtaInterpolationFactors later
            // applies.
            PcfIsoEtaInterpolationFactors etaIntPolFactors = null;
            double flowKnotBU = 0;
            double headKnotBU = 0;
            double paramValue = 0;

            PcfPumpCurveSet firstCurveSet = pumpChar.CharCurveSets.FirstCurveSet;
            PcfPumpCurveSet lastCurveSet = pumpChar.CharCurveSets.LastCurveSet;

            // Creates the curve set correction factors.
            for (int i = 0; i < pumpChar.CharCurveSets.Count; i++)
            {
                // Curve sets are visited in collection order, and each one adds one point to every
                // correction spline.
                PcfPumpCurveSet actCurveSet = pumpChar.CharCurveSets[i];

                // Get paramValue depending on CurveSetRelationType of PumpChar
                if (CurveSetRelationType == PcfCurveSetRelationType.ImpellerTrim)
                {
                    // These parameter definitions must match the ones used in Init, or the factor
                    // splines would be evaluated at the wrong place.
                    paramValue = actCurveSet.TrimD2FullPercent;
                }
                else if (CurveSetRelationType == PcfCurveSetRelationType.SpeedVariation)
                {
                    paramValue = firstCurveSet.PumpSpeed - actCurveSet.PumpSpeed;
                }

                // Get Iso-Eta-Interpolation Factors for this ParameterValue.
                // Do not include correction factors by now, because these shall be calculated here.
                etaIntPolFactors = pGetIsoEtaInterpolationFactors(paramValue, false);

                // Null means at least one factor spline could not be evaluated at this paramValue.
                if (etaIntPolFactors == null)
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("CurveSet {0}: Cannot get isoEtaIntPolFactors for paramValue = {1}.", actCurveSet.CurveSetNo, paramValue);
                    }

                    return false;
                }

                // Find the intersection of the head curve of this curve set with the FactorPathHead XYCurve of this instance.
                if (!actCurveSet.HeadPumpCurve.XYCurve.IntersectXYCurve(m_FactorPathHead, ref flowKnotBU, ref headKnotBU))
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("CurveSet {0}: Cannot get intersection of headPumpCurve with m_FactorPathHead XYCurve.", actCurveSet.CurveSetNo);
                    }

                    return false;
                }

                // The correction factor is the knot point deviation relative to the isoEta-interpoltion factor.
                // The factor is rounded with 5 digits, not to get numerical problems in iso-eta intersection calculation.
                etaIntPolFactors.CorrFactorHeadX = Math.Round(flowKnotBU / (etaIntPolFactors.FactorHeadX * m_RefFlowBEPBU), 5);
                // Example for both knot ratios: a knot at (95, 42) with FactorHeadX 0.9 and
                // reference BEP flow 100 gives 95 / 90 = 1.05556. FactorHeadY 0.81 and reference
                // BEP head 50 give 42 / 40.5 = 1.03704. Multiplying the factors by these values
                // puts the scaled reference knot on this measured curve.
                etaIntPolFactors.CorrFactorHeadY = Math.Round(headKnotBU / (etaIntPolFactors.FactorHeadY * m_RefHeadBEPBU), 5);

                // Find corr factors for Head or Eta values in the peak efficiency point #Testcase 2379.
                etaIntPolFactors.CorrFactorHeadBEPX = Math.Round(actCurveSet.FlowBEPBU / (etaIntPolFactors.FactorHeadBEPX * m_RefFlowBEPBU), 5);
                // Same ratio as above, but using the curve set's own BEP instead of the path
                // intersection.
                etaIntPolFactors.CorrFactorHeadBEPY = Math.Round(actCurveSet.HeadBEPBU / (etaIntPolFactors.FactorHeadBEPY * m_RefHeadBEPBU), 5);

                // End slopes are stored as raw values, not as ratios, and are interpolated over
                // paramValue like the factors.
                etaIntPolFactors.CorrEndSlopeHead = actCurveSet.HeadPumpCurve.XYCurve.GetEndSlope();

                etaIntPolFactors.CorrFactorEtaBEPX = Math.Round(actCurveSet.FlowBEPBU / (etaIntPolFactors.FactorEtaBEPX * m_RefFlowBEPBU), 5);
                // The efficiency ratio uses the reference BEP efficiency, so a correction factor
                // of 1 means the linear efficiency model matches this curve set exactly.
                etaIntPolFactors.CorrFactorEtaBEPY = Math.Round(actCurveSet.EtaBEPBU / (etaIntPolFactors.FactorEtaBEPY * m_RefEtaBEPBU), 5);

                etaIntPolFactors.CorrEndSlopeEta = actCurveSet.EtaPumpCurve.XYCurve.GetEndSlope();

                // This should be checked for that actual pumpChar. Check it now to be sure, that HeadPumpCurve and EtaPumpCurve are not empty.
                if (Double.IsNaN(etaIntPolFactors.CorrEndSlopeHead) || Double.IsNaN(etaIntPolFactors.CorrEndSlopeEta))
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("CurveSet {0}: Cannot get end slope of either HeadPumpCurve or EtaPumpCurve.", actCurveSet.CurveSetNo);
                    }

                    return false;
                }

                // Add the current correction factors as function of paramValue into the XYCurves for correction factor interpolation.
                m_Param_CorrFactorHeadX.AddCurvePoint(paramValue, etaIntPolFactors.CorrFactorHeadX);
                m_Param_CorrFactorHeadY.AddCurvePoint(paramValue, etaIntPolFactors.CorrFactorHeadY);

                m_Param_CorrFactorHeadBEPX.AddCurvePoint(paramValue, etaIntPolFactors.CorrFactorHeadBEPX);
                m_Param_CorrFactorHeadBEPY.AddCurvePoint(paramValue, etaIntPolFactors.CorrFactorHeadBEPY);
                m_Param_CorrEndSlopeHead.AddCurvePoint(paramValue, etaIntPolFactors.CorrEndSlopeHead);

                m_Param_CorrFactorEtaBEPX.AddCurvePoint(paramValue, etaIntPolFactors.CorrFactorEtaBEPX);
                m_Param_CorrFactorEtaBEPY.AddCurvePoint(paramValue, etaIntPolFactors.CorrFactorEtaBEPY);
                m_Param_CorrEndSlopeEta.AddCurvePoint(paramValue, etaIntPolFactors.CorrEndSlopeEta);
            }

            // Initialize the XYs of the correction factor interpolation factors.
            bool result = m_Param_CorrFactorHeadX.InitSpline();

            if (result) { result = m_Param_CorrFactorHeadY.InitSpline(); }

            if (result) { result = m_Param_CorrFactorHeadBEPX.InitSpline(); }
            if (result) { result = m_Param_CorrFactorHeadBEPY.InitSpline(); }
            if (result) { result = m_Param_CorrEndSlopeHead.InitSpline(); }

            if (result) { result = m_Param_CorrFactorEtaBEPX.InitSpline(); }
            if (result) { result = m_Param_CorrFactorEtaBEPY.InitSpline(); }
            if (result) { result = m_Param_CorrEndSlopeEta.InitSpline(); }

            if (!result)
            {
                if (errInfo != null)
                {
                    errInfo.AddError("Cannot initialize splines for correction interpolation curves.");
                }

                return false;
            }

            return true;
        }


        /// <summary>
        /// Gets the IsoEta-Interpolation-Factors for a given paramValue. Paramvalue may be a 
        /// TrimpercentOfD2A as percent value or
        /// SpeedVariation as speed delta value.
        /// </summary>
        /// <param name="paramValue"></param>
        /// <param name="includeCorrFactors"></param>
        /// <returns></returns>
        private PcfIsoEtaInterpolationFactors pGetIsoEtaInterpolationFactors(double paramValue, bool includeCorrFactors)
        {
            // Evaluates each paramValue spline at the given value into a fresh factors object. The
            // first failed evaluation skips the rest and makes the method return null.
            PcfIsoEtaInterpolationFactors etaIntPolFactors = new PcfIsoEtaInterpolationFactors(paramValue, includeCorrFactors);
            bool result = m_Param_FactorHeadX.CalcYVal(paramValue, false, ref etaIntPolFactors.FactorHeadX);

            if (result) { result = m_Param_FactorHeadY.CalcYVal(paramValue, false, ref etaIntPolFactors.FactorHeadY); }

            if (result) { result = m_Param_FactorHeadBEPX.CalcYVal(paramValue, false, ref etaIntPolFactors.FactorHeadBEPX); }
            if (result) { result = m_Param_FactorHeadBEPY.CalcYVal(paramValue, false, ref etaIntPolFactors.FactorHeadBEPY); }

            if (result) { result = m_Param_FactorEtaBEPX.CalcYVal(paramValue, false, ref etaIntPolFactors.FactorEtaBEPX); }
            if (result) { result = m_Param_FactorEtaBEPY.CalcYVal(paramValue, false, ref etaIntPolFactors.FactorEtaBEPY); }

            // The correction splines are read only when asked for. pInitCurveSetCorrFactors must
            // ask without them, because it is still filling those splines.
            if (etaIntPolFactors.IncludeCorrFactors)
            {
                if (result)
                {
                    if (result) { result = m_Param_CorrFactorHeadX.CalcYVal(paramValue, false, ref etaIntPolFactors.CorrFactorHeadX); }
                    if (result) { result = m_Param_CorrFactorHeadY.CalcYVal(paramValue, false, ref etaIntPolFactors.CorrFactorHeadY); }

                    if (result) { result = m_Param_CorrFactorHeadBEPX.CalcYVal(paramValue, false, ref etaIntPolFactors.CorrFactorHeadBEPX); }
                    if (result) { result = m_Param_CorrFactorHeadBEPY.CalcYVal(paramValue, false, ref etaIntPolFactors.CorrFactorHeadBEPY); }
                    if (result) { result = m_Param_CorrEndSlopeHead.CalcYVal(paramValue, false, ref etaIntPolFactors.CorrEndSlopeHead); }

                    if (result) { result = m_Param_CorrFactorEtaBEPX.CalcYVal(paramValue, false, ref etaIntPolFactors.CorrFactorEtaBEPX); }
                    if (result) { result = m_Param_CorrFactorEtaBEPY.CalcYVal(paramValue, false, ref etaIntPolFactors.CorrFactorEtaBEPY); }
                    if (result) { result = m_Param_CorrEndSlopeEta.CalcYVal(paramValue, false, ref etaIntPolFactors.CorrEndSlopeEta); }
                }
            }

            // Callers treat null differently. Init's correction step fails, pCreateVirtXYCurves
            // skips that parameter, and CreateClosedXYCurve stops stepping.
            if (!result)
            {
                return null;
            }

            return etaIntPolFactors;
        }


        /// <summary>
        /// Creates additional virtual headXYCurves and etaXYCurves for iso-eta calculation and paramValue interpolation.
        /// </summary>
        /// <param name="pumpChar"></param>
        /// <param name="errInfo"></param>
        /// <returns></returns>
        private bool pCreateVirtXYCurves(PcfPumpCharacteristic pumpChar, ErrorInfo errInfo)
        {
            PcfIsoEtaInterpolationFactors isoEtaIntPolFactors = null;
            // The lists are cleared first, so a repeated call replaces the curves instead of
            // appending to them.
            VirtHeadXYCurves.Clear();
            VirtEtaXYCurves.Clear();

            try
            {
                // Insert the first variant of XYCurve into output XYCurve list.
                XYCurve actXYCurve = m_FirstHeadPumpCurve.XYCurve.CloneObjectGraph();
                // The low end uses the measured first curves unchanged rather than scaled copies,
                // tagged with the minimum parameter.
                actXYCurve.AddParam(PcfIsoEtaInterpolation.ParamValueKey, m_MinParamValue);
                VirtHeadXYCurves.Add(actXYCurve);

                actXYCurve = m_FirstEtaPumpCurve.XYCurve.CloneObjectGraph();
                actXYCurve.AddParam(PcfIsoEtaInterpolation.ParamValueKey, m_MinParamValue);
                VirtEtaXYCurves.Add(actXYCurve);

                // Add the intermediate variants into output XYCurve list.
                double paramValue = (m_MaxParamValue - m_MinParamValue) / MinVirtCurveCount;
                // Example: a range from 80 to 95 with 30 curves gives a step of 0.5. Intermediate
                // curves start at 80.5, and the loop leaves once the value reaches 94.75, so the
                // last intermediate one is 94.5 and the measured last curve supplies 95.
                double inwardParamValueMax = m_MinParamValue + paramValue;

                do
                {
                    isoEtaIntPolFactors = pGetIsoEtaInterpolationFactors(inwardParamValueMax, true);

                    // When the factors cannot be evaluated, this parameter gets no curve and no
                    // error is reported.
                    if (isoEtaIntPolFactors != null)
                    {
                        XYCurve actHeadXYCurve = this.pCreateVirtHeadXYCurve(isoEtaIntPolFactors, errInfo);

                        if (actHeadXYCurve == null)
                        {
                            return false;
                        }

                        VirtHeadXYCurves.Add(actHeadXYCurve);

                        XYCurve actEtaXYCurve = this.pCreateVirtEtaXYCurve(isoEtaIntPolFactors, errInfo);

                        if (actEtaXYCurve == null)
                        {
                            return false;
                        }

                        VirtEtaXYCurves.Add(actEtaXYCurve);
                    }

                    // The value is accumulated without rounding. The half-step margin in the loop
                    // condition keeps drift from adding an extra curve at the maximum.
                    inwardParamValueMax += paramValue;
                }
                while (inwardParamValueMax < m_MaxParamValue - (paramValue / 2));

                // Insert the last variant of XYCurve into output XYCurve list.
                actXYCurve = m_LastHeadPumpCurve.XYCurve.CloneObjectGraph();
                // The measured last curves are extended to the first curve's XMax, like the scaled
                // curves, but the first curves are not.
                actXYCurve.ExtendRight_ByX(m_FirstHeadPumpCurve.XMax);
                actXYCurve.AddParam(PcfIsoEtaInterpolation.ParamValueKey, m_MaxParamValue);
                VirtHeadXYCurves.Add(actXYCurve);

                actXYCurve = m_LastEtaPumpCurve.XYCurve.CloneObjectGraph();
                actXYCurve.ExtendRight_ByX(m_FirstEtaPumpCurve.XMax);
                actXYCurve.AddParam(PcfIsoEtaInterpolation.ParamValueKey, m_MaxParamValue);
                VirtEtaXYCurves.Add(actXYCurve);

                return true;
            }
            catch (Exception ex)
            {
                if (errInfo != null)
                {
                    errInfo.AddException(ex);
                }

                return false;
            }
        }


        /// <summary>
        /// Creates a virtually trimmed head XYCurve according to isoEtaIntPolFactors.
        /// </summary>
        /// <param name="isoEtaIntPolFactors"></param>
        /// <param name="errInfo"></param>
        /// <returns>Returns the virtual head XYCurve.</returns>
        private XYCurve pCreateVirtHeadXYCurve(PcfIsoEtaInterpolationFactors isoEtaIntPolFactors, ErrorInfo errInfo)
        {
            // The reference head curve is scaled by each factor times its correction. At a
            // measured curve set's parameter, this puts the reference knot onto that set's
            // crossing with the factor path.
            XYCurve actXYCurve = m_RefHeadPumpCurve.XYCurve.CloneObjectGraph();
            actXYCurve.ChangePoints(isoEtaIntPolFactors.FactorHeadX * isoEtaIntPolFactors.CorrFactorHeadX, isoEtaIntPolFactors.FactorHeadY * isoEtaIntPolFactors.CorrFactorHeadY, 0, 0);
            actXYCurve.ExtendRight_ByX(m_FirstHeadPumpCurve.XMax);
            // The ParamValueKey entry records which parameter the curve was built for.
            actXYCurve.AddParam(PcfIsoEtaInterpolation.ParamValueKey, isoEtaIntPolFactors.ParamValue);

            return actXYCurve;
        }


        /// <summary>
        /// Creates a virtually trimmed eta XYCurve according to isoEtaIntPolFactors.
        /// </summary>
        /// <param name="isoEtaIntPolFactors"></param>
        /// <param name="errInfo"></param>
        /// <returns>Returns the virtual eta XYCurve or null on error.</returns>
        private XYCurve pCreateVirtEtaXYCurve(PcfIsoEtaInterpolationFactors isoEtaIntPolFactors, ErrorInfo errInfo)
        {
            // The relation type is tested first, so m_AppliedCurveTrimming is only read under
            // ImpellerTrim, where Init has set it. With the advanced pump-specific trim method and
            // a positive parameter, the trim definition reshapes the curve using the parameter and
            // the BEP correction factors. Otherwise the curve is plainly scaled.
            XYCurve actXYCurve = m_RefEtaPumpCurve.XYCurve.CloneObjectGraph();

            if (this.CurveSetRelationType == PcfCurveSetRelationType.ImpellerTrim && m_AppliedCurveTrimming.TrimMethod == PcfTrimMethod.PumpSpecificAdvanced && isoEtaIntPolFactors.ParamValue > 0)
            {
                PcfTrimMethodDefPumpSpecificAdvanced pumpSpecAdv = m_AppliedCurveTrimming.ITrimMethodDef as PcfTrimMethodDefPumpSpecificAdvanced;

                // Returns null when reshaping fails. CreateClosedXYCurve ends its search on that
                // null.
                if (!pumpSpecAdv.ChangeEtaXYCurve_ByVariableFactors(actXYCurve, isoEtaIntPolFactors.ParamValue, isoEtaIntPolFactors.CorrFactorEtaBEPX, isoEtaIntPolFactors.CorrFactorEtaBEPY, errInfo))
                {
                    return null;
                }

                actXYCurve.ExtendRight_ByX(m_FirstEtaPumpCurve.XMax);
            }
            else
            {
                // Scales the reference efficiency curve by the BEP factors times their
                // corrections, so the scaled BEP is (refFlow·FX·CX, refEta·FY·CY).
                actXYCurve.ChangePoints(isoEtaIntPolFactors.FactorEtaBEPX * isoEtaIntPolFactors.CorrFactorEtaBEPX, isoEtaIntPolFactors.FactorEtaBEPY * isoEtaIntPolFactors.CorrFactorEtaBEPY, 0, 0);
                actXYCurve.ExtendRight_ByX(m_FirstEtaPumpCurve.XMax);
            }

            actXYCurve.AddParam(PcfIsoEtaInterpolation.ParamValueKey, isoEtaIntPolFactors.ParamValue);

            return actXYCurve;
        }


        /// <summary>
        /// Makes the iso-eta interpolation factors visible in both headPumpCurve and etaPumpCurve.
        /// </summary>
        /// <param name="headPumpCurve"></param>
        /// <param name="etaPumpCurve"></param>
        private void pMakeFactorPathVisible(PcfPumpCurve headPumpCurve, PcfPumpCurve etaPumpCurve)
        {
            // Styling only. The three factor paths are drawn in magenta, with circle markers for
            // the head-curve path and rhomb markers for the BEP paths.
            m_FactorPathHead.DisplayProp.SetLineProperties(System.Drawing.Color.Magenta, 0.5f, System.Drawing.Drawing2D.DashStyle.Solid);
            m_FactorPathHead.DisplayProp.SetPointSymbolProperties(SymbolShape.CircleFill, 1, 0.1f, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.Magenta, System.Drawing.Color.White);
            // The field curve objects themselves are added, so later changes to them show up in
            // the display.
            headPumpCurve.XYCurves.Add(m_FactorPathHead);

            m_FactorPathHeadBEP.DisplayProp.SetLineProperties(System.Drawing.Color.Magenta, 0.5f, System.Drawing.Drawing2D.DashStyle.Solid);
            m_FactorPathHeadBEP.DisplayProp.SetPointSymbolProperties(SymbolShape.RhombFill, 1, 0.1f, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.Magenta, System.Drawing.Color.White);
            headPumpCurve.XYCurves.Add(m_FactorPathHeadBEP);

            m_FactorPathEtaBEP.DisplayProp.SetLineProperties(System.Drawing.Color.Magenta, 0.5f, System.Drawing.Drawing2D.DashStyle.Solid);
            m_FactorPathEtaBEP.DisplayProp.SetPointSymbolProperties(SymbolShape.RhombFill, 1, 0.1f, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.Magenta, System.Drawing.Color.White);
            etaPumpCurve.XYCurves.Add(m_FactorPathEtaBEP);
        }


        /// <summary>
        /// Makes the virtual curves visible in both headPumpCurve and etaPumpCurve.
        /// </summary>
        /// <param name="headPumpCurve"></param>
        /// <param name="etaPumpCurve"></param>
        private void pMakeVirtXYCurvesVisible(PcfPumpCurve headPumpCurve, PcfPumpCurve etaPumpCurve)
        {
            // Make the list of virtual head XYCurves visible.
            foreach (XYCurve actVirtHeadXYCurve in this.VirtHeadXYCurves)
            {
                // Each virtual head curve is styled and attached to the given head pump curve.
                actVirtHeadXYCurve.DisplayProp.SetLineProperties(System.Drawing.Color.DarkRed, 0.1f, System.Drawing.Drawing2D.DashStyle.Solid);
                actVirtHeadXYCurve.DisplayProp.SetPointSymbolProperties(SymbolShape.CircleFill, 0.5f, 0.1f, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.DarkRed, System.Drawing.Color.White);
                headPumpCurve.XYCurves.Add(actVirtHeadXYCurve);
            }

            // Make the list of virtual eta XYCurves visible.
            foreach(XYCurve actVirtEtaXYCurve in this.VirtEtaXYCurves)
            {
                // Same as above for the virtual efficiency curves, attached to the given
                // efficiency pump curve.
                actVirtEtaXYCurve.DisplayProp.SetLineProperties(System.Drawing.Color.DarkRed, 0.1f, System.Drawing.Drawing2D.DashStyle.Solid);
                actVirtEtaXYCurve.DisplayProp.SetPointSymbolProperties(SymbolShape.CircleFill, 0.5f, 0.1f, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.DarkRed, System.Drawing.Color.White);
                etaPumpCurve.XYCurves.Add(actVirtEtaXYCurve);
            }
        }



        /// <summary>
        /// Makes intersection of a virtual iso-eta curve with the reference eta-flw-curve.
        /// </summary>
        /// <param name="etaXYCurve"></param>
        /// <param name="headXYCurve"></param>
        /// <param name="isoEtaValueBU"></param>
        /// <returns></returns>
        public List<XYCurvePoint> GetIsoEtaCurvePoints(XYCurve etaXYCurve, XYCurve headXYCurve, double isoEtaValueBU)
        {
            // Finds the flows at which the efficiency curve equals isoEtaValueBU and reads the
            // head at those flows from the head curve. The result holds zero, one or two points.
            double headY = 0;
            List<XYCurvePoint> isoCurvePointList = new List<XYCurvePoint>();
            List<double> etaXVals = etaXYCurve.IntPolXVals_HighPrecision(isoEtaValueBU, null);

            // At most the first two crossings are used. If the head lookup at the first crossing
            // fails, no point is returned even when a second crossing exists. Example: an
            // efficiency curve peaking at 0.82 meets 0.78 at flows 60 and 110, giving two (flow,
            // head) points.
            if (etaXVals.Count > 0)
            {
                if (headXYCurve.IntPolYVal(etaXVals[0], ref headY))
                {
                    isoCurvePointList.Add(new XYCurvePoint(etaXVals[0], headY));

                    if (etaXVals.Count > 1)
                    {
                        if (headXYCurve.IntPolYVal(etaXVals[1], ref headY))
                        {
                            isoCurvePointList.Add(new XYCurvePoint(etaXVals[1], headY));
                        }
                    }
                }
            }

            return isoCurvePointList;
        }



        /// <summary>
        /// Creates closed curve from current output ParamValues and isoEtaValueBU near the bounded memberCurveSetList and the peakEtaCurveSet ranges.
        /// </summary>
        /// <param name="lastUsedParamValue"></param>
        /// <param name="isoEtaValueBU"></param>
        /// <param name="isoEtaXYCurveLeft"></param>
        /// <param name="isoEtaXYCurveRight"></param>
        public XYCurve CreateClosedXYCurve(double lastUsedParamValue, double isoEtaValueBU, XYCurve isoEtaXYCurveLeft, XYCurve isoEtaXYCurveRight)
        {
            // An eta_valueBU equal to 0 or less means that no point of this eta XYCurve coincides with isoEtaValueBU.
            // If this is the case, the current calculation methodology doesn't make any sense, because approximate results may be achieved.
            if (isoEtaValueBU <= 0)
            {
                // Without a positive target efficiency there is nothing to trace, so no curve is
                // built.
                return null;
            }

            // The search grid is one virtual curve interval, split into 20 sub-steps. Example: a
            // range from 80 to 95 gives an interval of 0.5 and a sub-step of 0.025, so parameters
            // from lastUsed+0.025 up to just below lastUsed+0.5 are tried.
            int maxInnerSplCount = 20;
            double gridIncrement = (m_MaxParamValue - m_MinParamValue) / MinVirtCurveCount;
            double innerIncrement = gridIncrement / maxInnerSplCount;
            // The search starts one sub-step past the last parameter whose curve still reached the
            // target.
            double virtParamValue = lastUsedParamValue + innerIncrement;
            bool isoEtaPeakKnotOK = false;
            PcfIsoEtaInterpolationFactors isoEtaIntPolFactors = null;
            XYCurvePoint actIsoEtaCurvePoint = null;
            List<XYCurvePoint> isoEtaCurvePointList = null;

            // Builds virtual curves at ever larger parameters and keeps the first iso point of the
            // last one that still reaches the target. It stops at the first failure, so the kept
            // point sits near where the curve's peak drops below isoEtaValueBU.
            do
            {
                isoEtaIntPolFactors = pGetIsoEtaInterpolationFactors(virtParamValue, true);

                if (isoEtaIntPolFactors == null)
                {
                    break;
                }

                XYCurve actVirtEtaXYCurve = this.pCreateVirtEtaXYCurve(isoEtaIntPolFactors, null);

                if (actVirtEtaXYCurve == null)
                {
                    break;
                }

                XYCurve actVirtHeadXYCurve = this.pCreateVirtHeadXYCurve(isoEtaIntPolFactors, null);

                if (actVirtHeadXYCurve == null)
                {
                    break;
                }

                isoEtaCurvePointList = this.GetIsoEtaCurvePoints(actVirtEtaXYCurve, actVirtHeadXYCurve, isoEtaValueBU);

                if (isoEtaCurvePointList.Count <= 0)
                {
                    break;
                }

                actIsoEtaCurvePoint = isoEtaCurvePointList[0];

                isoEtaPeakKnotOK = true;
                virtParamValue += innerIncrement;
            }
            while(virtParamValue < (lastUsedParamValue + gridIncrement));

            // Index where each reference curve's last three points begin, or 0 when it has fewer
            // than three points.
            int ptNoIsoEtaXYCurveLeft = (isoEtaXYCurveLeft.PtNo >= 3) ? isoEtaXYCurveLeft.PtNo - 3 : 0;
            int ptNoIsoEtaXYCurveRight = (isoEtaXYCurveRight.PtNo >= 3) ? isoEtaXYCurveRight.PtNo - 3 : 0;
            XYCurve actXYCurveClosed = new XYCurve();

            // For safety THREE last points of left reference XYCurve are added into actXYCurveClosed
            for (int i = ptNoIsoEtaXYCurveLeft; i < isoEtaXYCurveLeft.PtNo; i++)
            {
                // Example: a left curve with 10 points gives a start index of 7, so points 7, 8
                // and 9 go into the closing section.
                actXYCurveClosed.CurvePoints.Add(isoEtaXYCurveLeft.CurvePoints[i]);
            }

            // Add the BEP points of virt iso-eta curves.
            if (isoEtaPeakKnotOK)
            {
                // The peak point is added only when at least one sub-step reached the target.
                // Otherwise the closing section links the two curve ends directly.
                actXYCurveClosed.CurvePoints.Add(actIsoEtaCurvePoint);
            }

            // For safety THREE last points of right reference XYCurve are added into actXYCurveClosed (normally the region is not overlapping!)
            for (int i = isoEtaXYCurveRight.PtNo - 1; i >= ptNoIsoEtaXYCurveRight; i--)
            {
                // The right curve's points are added in reverse, so the closing section runs from
                // the left curve's end to the right curve's end.
                actXYCurveClosed.CurvePoints.Add(isoEtaXYCurveRight.CurvePoints[i]);
            }

            int ptNoActXYCurveClosed = actXYCurveClosed.PtNo;
            // Resamples the few closing points into a smooth parametrized curve with 20 inner
            // steps.
            XYCurve parametrizedXYC = actXYCurveClosed.CreateParametrizedXYCurve(maxInnerSplCount);

            if (parametrizedXYC != null)
            {
                XYCurve isoEtaXYCurveClosed = new XYCurve();

                // The left curve's points before the closing section come first, in their own
                // order.
                for (int i = 0; i < ptNoIsoEtaXYCurveLeft; i++)
                {
                    isoEtaXYCurveClosed.CurvePoints.Add(isoEtaXYCurveLeft.CurvePoints[i]);
                }

                for (int i = 0; i < parametrizedXYC.PtNo; i++)
                {
                    // Next comes the smoothed section, which replaces the raw closing points.
                    isoEtaXYCurveClosed.CurvePoints.Add(parametrizedXYC.CurvePoints[i]);
                }

                // Last come the right curve's points before the closing section, in reverse order.
                // The result runs from the left curve's start through the peak and back to the
                // right curve's start.
                for (int i = ptNoIsoEtaXYCurveRight - 1; i >= 0; i--)
                {
                    isoEtaXYCurveClosed.CurvePoints.Add(isoEtaXYCurveRight.CurvePoints[i]);
                }

                return isoEtaXYCurveClosed;
            }

            // Null when the parametrization fails.
            return null;
        }

        #endregion

    }
}
