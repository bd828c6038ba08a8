/*
 * Implements the PUHQ trim method, keeping its settings: a fixed or automatic head trim exponent
 * mRed, efficiency drop parameters and an efficiency X offset. GetTrimMRed yields mRed for a trim
 * percentage, taken over all curve sets or, beyond the source set's own trim, extrapolated from
 * the D2Full head curve. InitFixedCurveSetCalcParamsTrimming turns that exponent into head trim
 * factors and then hands the efficiency setup to PcfCalc_Trimming_1004004.
 * GetRequiredTrimDesignPoint solves the other way, finding the trim whose head curve meets a
 * design point. Most failures go to ErrorInfo with a false return.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;
namespace ZennoRen.PCF.Common
{
	//=========================================================================================================
	internal class PcfTrimMethodDefPUHQ :
		IPcfTrimMethodDef, IXmlIO
	{
		private PcfTrimMethod m_TrimMethod;
		/// <summary>
		/// Defaults to automatic calculation; when switched off, FixTrimMRed is used as the head
		/// trim exponent throughout this class.
		/// </summary>
		private bool m_TrimMRedAutoCalc = true;
		private double m_FixTrimMRed;

		private PcfTrimMethodEtaDrop m_TrimMethodEtaDrop;
		private double m_RefEtaTrimDropPercent;
		private double m_RefEtaTrimDropDiamRedPercent;

		/// <summary>
		/// Also defaults to automatic; this setting and FixEtaTrimXOffset are only passed on to
		/// PcfCalc_Trimming_1004004 for the efficiency trimming.
		/// </summary>
		private bool m_EtaTrimXOffsetAutoCalc = true;
		private double m_FixEtaTrimXOffset;
		//---------------------------------------------------------------------------------------------------------
		public PcfTrimMethodDefPUHQ()
		{
		}
		//---------------------------------------------------------------------------------------------------------
		public PcfTrimMethod TrimMethod
		{
			// Always PUHQ, so InitFixedCurveSetCalcParamsTrimming rejects parameters whose applied
			// trimming names another method.
			get { return PcfTrimMethod.PUHQ; }
		}
		[Persist]
		public bool TrimMRedAutoCalc
		{
			get { return m_TrimMRedAutoCalc; }
			set { m_TrimMRedAutoCalc = value; }
		}
		[Persist]
		public double FixTrimMRed
		{
			get { return m_FixTrimMRed; }
			set { m_FixTrimMRed = value; }
		}

		[Persist]
		public PcfTrimMethodEtaDrop TrimMethodEtaDrop
		{
			get { return m_TrimMethodEtaDrop; }
			set { m_TrimMethodEtaDrop = value; }
		}
		[Persist]
		public double RefEtaTrimDropPercent
		{
			get { return m_RefEtaTrimDropPercent; }
			set { m_RefEtaTrimDropPercent = value; }
		}
		[Persist]
		public double RefEtaTrimDropDiamRedPercent
		{
			get { return m_RefEtaTrimDropDiamRedPercent; }
			set { m_RefEtaTrimDropDiamRedPercent = value; }
		}
		[Persist]
		public bool EtaTrimXOffsetAutoCalc
		{
			get { return m_EtaTrimXOffsetAutoCalc; }
			set { m_EtaTrimXOffsetAutoCalc = value; }
		}
		[Persist]
		public double FixEtaTrimXOffset
		{
			get { return m_FixEtaTrimXOffset; }
			set { m_FixEtaTrimXOffset = value; }
		}
		//---------------------------------------------------------------------------------------------------------
		#region IPcfTrimMethodDef interface
		//-----------------------------------------------------------------------------------------------------
		public bool GetTrimMRed(double appliedTrimD2FullPercent,
			PcfPumpCurveSet sourceCurveSet, ref double trimMRed, ErrorInfo errInfo)
		{
			// With automatic calculation off, the fixed exponent is returned whatever the trim or
			// curve set.
			if (!TrimMRedAutoCalc)
			{
				trimMRed = FixTrimMRed;
				return true;
			}

			double mRed = 0.0;
			// A source trim of zero or less means the exponent comes straight from all curve sets
			// (else branch). With a trimmed source, trims up to the source trim do the same, and
			// only larger trims are extrapolated.
			if (sourceCurveSet.TrimD2FullPercent > 0.0)
			{
				if (appliedTrimD2FullPercent < sourceCurveSet.TrimD2FullPercent)
				{
					// Trimming to be applied is smaller than the last test trim
					if (!PcfCalc_Trimming_1004004.GetTrimMRed_ByAllCurveSets(
						appliedTrimD2FullPercent, sourceCurveSet, ref mRed, errInfo))
					{
						return false;
					}
				}
				else if (appliedTrimD2FullPercent == sourceCurveSet.TrimD2FullPercent)
				{
					// Applied trim is exactly the same as given source trim data (TrimD2FullPercent)
					if (!PcfCalc_Trimming_1004004.GetTrimMRed_ByAllCurveSets(
						appliedTrimD2FullPercent, sourceCurveSet, ref mRed, errInfo))
					{
						return false;
					}
				}
				else
				{
					// Trimming to be applied is larger than the last test trim: Do extrapolation
					double refFlow = 0.0;
					double refHead = 0.0;
					// Extrapolation starts from the trim reference point on the source head curve;
					// if none is found, this path throws instead of returning false.
					if (!PcfCalc_Trimming_1004004.GetTrimReferencePoint(sourceCurveSet.HeadPumpCurve, ref refFlow, ref refHead))
					{
						throw new PcfPumpException(ReflectionLib.GetMethodFullName(1,
							"Cannot get trim reference point on Head pump curve in sourceCurveSet = {0}.",
							sourceCurveSet.ObjectName));
					}

					XYCurve xyD2Full = sourceCurveSet.GetHeadD2FullXYCurve(this, errInfo);
					if (xyD2Full == null)
					{
						if (errInfo != null)
						{
							errInfo.AddError("Cannot create XYCurve for D2Full from Head pump curve in sourceCurveSet = {0}.",
								sourceCurveSet.ObjectName);
						}
					}

					double refFlowD2Full = 0.0;
					double mD2Full_AtIntersection = 0.0;
					// The reference head-to-flow ratio is passed to IntersectEquation on the
					// D2Full curve, and its second out value is the head basis scaled by the trim
					// below.
					double refFlowDivRefHeadD2Full = refHead / refFlow;
					if (!xyD2Full.IntersectEquation(refFlowDivRefHeadD2Full, 0.0, 1.0,
						ref refFlowD2Full, ref mD2Full_AtIntersection))
					{
						if (errInfo != null)
						{
							errInfo.AddError("Cannot get intersection point for extended exponent m line on created XYCurve for D2Full.");
						}
						return false;
					}

					// Get/Calc mRed for the given trimming
					double mRedAllCurveSets = 0.0;
					if (!PcfCalc_Trimming_1004004.GetTrimMRed_ByAllCurveSets(
						appliedTrimD2FullPercent, sourceCurveSet, ref mRedAllCurveSets, errInfo))
					{
						return false;
					}

					double trimmedHead = mD2Full_AtIntersection *
						Math.Pow(1.0 - appliedTrimD2FullPercent / 100.0, mRedAllCurveSets);
					// Example: applied trim 20, mRedAllCurveSets 2, intersection value 50, refHead
					// 40 and TrimFactorD2Full 0.9 give trimmedHead = 50 * 0.8^2 = 32, so mRed =
					// ln(0.8) / ln(0.8 + 0.1) ≈ -0.2231 / -0.1054 ≈ 2.12.
					mRed = Math.Log(trimmedHead / refHead) /
						Math.Log(1.0 - appliedTrimD2FullPercent / 100.0 + (1.0 - sourceCurveSet.TrimFactorD2Full));
				}
			}
			else
			{
				if (!PcfCalc_Trimming_1004004.GetTrimMRed_ByAllCurveSets(
					appliedTrimD2FullPercent, sourceCurveSet, ref mRed, errInfo))
				{
					return false;
				}
			}
			trimMRed = mRed;
			return true;
		}
		//-------------------------------------------------------------------------------------------------
		public bool InitFixedCurveSetCalcParamsTrimming(PcfPumpCurveSet sourceCurveSet,
			PcfPumpCurveSetCalcParams curveSetCalcParams, ErrorInfo errInfo)
		{
			// A method mismatch is reported and leaves the parameters unchanged.
			if (TrimMethod != curveSetCalcParams.AppliedCurveTrimming.TrimMethod)
			{
				if (errInfo != null)
				{
					errInfo.AddError("TrimMethod = {0} and required curveSetCalcParams.AppliedCurveTrimming.TrimMethod = {1} do not match.",
						TrimMethod, curveSetCalcParams.AppliedCurveTrimming.TrimMethod);
				}
				return false;
			}

			double appliedTrimSourceCurveSetPercent = curveSetCalcParams.AppliedTrimSourceCurveSetPercent;

			// Trims within ±0.01 percent count as none: the parameters are reset to untrimmed and
			// no exponent is looked up.
			if (Math.Abs(appliedTrimSourceCurveSetPercent) <= 0.01)
			{
				curveSetCalcParams.InitTrimParametersUntrimmed();
				return true;
			}

			try
			{
				// Calculate m and TF (= appliedTrimSourceCurveSetPercent < 0.0 => TF > 1.0) for this trimming
				double trimFactor = 1.0 - Math.Abs(appliedTrimSourceCurveSetPercent) / 100.0;

				double usedMRed = 0.0;
				if (!GetTrimMRed(appliedTrimSourceCurveSetPercent, sourceCurveSet, ref usedMRed, errInfo))
				{
					return false;
				}

				curveSetCalcParams.AppliedTrimMRed = usedMRed;
				if (curveSetCalcParams.AppliedTrimMRed != 0.0)
				{
					// Example: trim 10 and mRed 2 give 0.9^2 = 0.81, which is used for both the X
					// and Y head factors.
					curveSetCalcParams.TrimFactorHeadX =
						Math.Pow(trimFactor, curveSetCalcParams.AppliedTrimMRed);
				}
				else
				{
					curveSetCalcParams.TrimFactorHeadX = 1.0; // = exponent 0
				}
				curveSetCalcParams.TrimFactorHeadY = curveSetCalcParams.TrimFactorHeadX;

				// A negative trim inverts both factors, so -10 with mRed 2 gives 1 / 0.81 ≈ 1.235,
				// above 1.
				if (appliedTrimSourceCurveSetPercent < 0.0)
				{
					// Positive std trimming
					curveSetCalcParams.TrimFactorHeadX = 1.0 / curveSetCalcParams.TrimFactorHeadX;
					curveSetCalcParams.TrimFactorHeadY = 1.0 / curveSetCalcParams.TrimFactorHeadY;
				}

				// Init etaTrimX0Point and etaSecndDropFlowXFactor from sourceCurveSet...
				return PcfCalc_Trimming_1004004.InitCurveSetCalcParamsTrimmingEta(
					TrimMethodEtaDrop, RefEtaTrimDropPercent, RefEtaTrimDropDiamRedPercent,
					EtaTrimXOffsetAutoCalc, FixEtaTrimXOffset, sourceCurveSet, curveSetCalcParams, errInfo);
			}
			catch (Exception ex)
			{
				// Exceptions from the exponent lookup or the efficiency setup are recorded in
				// errInfo and end in false.
				if (errInfo != null)
				{
					errInfo.AddException(ex);
				}
				return false;
			}
		}
		//-------------------------------------------------------------------------------------------------
		public bool GetRequiredTrimDesignPoint(PcfPumpCurveSet sourceCurveSet,
			double refFlowDesignPoint, double refHeadDesignPoint, double d2Full, ref double trimPercent, ErrorInfo errInfo)
		{
			XYCurve xyD2Full = null;
			try
			{
				// The design point is related to the full-diameter head curve at the point where
				// that curve meets the design head-to-flow ratio.
				xyD2Full = PcfTrimMethodDefSupport.GetHeadD2FullXYCurve(sourceCurveSet, TrimMethod, errInfo);
				if (xyD2Full == null)
				{
					return false;
				}

				double refFlowD2FullDivRefHeadD2FullListed = refHeadDesignPoint / refFlowDesignPoint;
				double refFlowD2Full = 0.0;
				double refHeadD2Full_AtRefFlow = 0.0;
				if (!xyD2Full.IntersectEquation(refFlowD2FullDivRefHeadD2FullListed, 0.0, 1.0,
					ref refFlowD2Full, ref refHeadD2Full_AtRefFlow))
				{
					if (errInfo != null)
					{
						errInfo.AddError("Cannot get intersection point with Head curve.");
					}
					return false;
				}

				double mHead;
				// A design head above the full-diameter curve needs a larger diameter. The fixed
				// exponent 2 then yields a negative percentage: curve head 40 and design head 50
				// give (sqrt(0.8) - 1) * 100 ≈ -10.6.
				if (refHeadDesignPoint > refHeadD2Full_AtRefFlow)
				{
					// Design point lies above the D2Full head curve
					mHead = 2.0;
					trimPercent =
						(Math.Pow(refHeadD2Full_AtRefFlow / refHeadDesignPoint, 1.0 / mHead) - 1.0) * 100.0;
					return true;
				}

                // With a fixed exponent the diameter follows directly: d2Full 300, design head 32,
                // curve head 50 and mRed 2 give 300 * 0.8 = 240, a 20 percent trim.
                if (!TrimMRedAutoCalc)
                {
                    // Fixed mRed
                    mHead = FixTrimMRed;

                    // Forward calculation of the real D2ExecBU
                    double exactD2ExecBU = d2Full * Math.Pow(refHeadDesignPoint / refHeadD2Full_AtRefFlow, 1.0 / mHead);
                    trimPercent = (d2Full - exactD2ExecBU) / d2Full * 100.0;
                    return true;
                }

				double refFlow = 0.0;
				double refHead = 0.0;
				// If no trim reference point exists on the head curve, the automatic solve stops
				// with an error.
				if (!PcfCalc_Trimming_1004004.GetTrimReferencePoint(sourceCurveSet.HeadPumpCurve, ref refFlow, ref refHead))
				{
					if (errInfo != null)
					{
						errInfo.AddError("Cannot get trim reference point on Head pump curve in sourceCurveSet = {0}.",
							sourceCurveSet.ObjectName);
					}
					return false;
				}

                // The solve starts from exponent 3. Each pass derives a trial diameter from the
                // current exponent, looks up the exponent for the resulting trim over all curve
                // sets, and recomputes the diameter with it.
                double startMHead = 1.0 + 2.0;
                double trialExecD2 = 0.0;
                double trialExecD2Check = 0.0;
                double trialTrimPercent = 0.0;
                int iterationIndex = 0;
                do
                {
                    // Forward calc of trialExecD2
                    trialExecD2 =
                        d2Full * Math.Pow(refHeadDesignPoint / refHeadD2Full_AtRefFlow, 1.0 / startMHead);
                    trialTrimPercent = (d2Full - trialExecD2) / d2Full * 100.0;

                    // Backward Calc of checking point mHead via trialTrimPercent:
                    if (!PcfCalc_Trimming_1004004.GetTrimMRed_ByAllCurveSets(
                        trialTrimPercent, sourceCurveSet, ref startMHead, errInfo))
					{
						return false;
					}

                    // Forward re-calc (return) of checking trialExecD2
                    trialExecD2Check =
                        d2Full * Math.Pow(refHeadDesignPoint / refHeadD2Full_AtRefFlow, 1.0 / startMHead);

                    // The loop has converged once both diameters differ by at most 1e-6. For
                    // example, head ratio 0.729 with exponent 3 gives 270 of 300, a 10 percent
                    // trim; if the lookup returns 3 again, the check diameter is also 270.
                    if (Math.Abs(trialExecD2 - trialExecD2Check) <= 1e-6)
                    {
                        // Solution: match between trialExecD2 = trialExecD2Check
                        trimPercent = trialTrimPercent;
                        break;
                    }

                    ++iterationIndex;
                } while (iterationIndex <= 50);

                // At most 51 passes run. A break leaves the counter at 50 or less, so only an
                // exhausted loop reaches 51 and reports failure.
                if (iterationIndex > 50)
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("Cannot get trimPercent via iteration (iterationCount = {0}).",
                            iterationIndex);
                    }
                    return false;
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
		#endregion // IPcfTrimMethodDef interface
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
