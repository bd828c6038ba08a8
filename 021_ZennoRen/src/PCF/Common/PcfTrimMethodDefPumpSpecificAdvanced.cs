/*
 * Implements the pump-specific advanced trim method, in which head coefficients A and B and
 * efficiency coefficients CQ, DQ, PE and QE turn a trim percent into scaling factors.
 * InitFixedCurveSetCalcParamsTrimming stores head and efficiency factors in a
 * PcfPumpCurveSetCalcParams. GetRequiredTrimDesignPoint inverts the head formula to find the trim
 * that puts a design point on the curve. ChangeEtaXYCurve_ByVariableFactors rescales an efficiency
 * curve point by point, and the two private helpers supply the efficiency X and Y factors used by
 * these methods.
 */
using ZennoRen.NLib.Common;
#region [PROTECTED]... NameSpaces
using System;
using System.Xml;
#endregion

namespace ZennoRen.PCF.Common
{
	// Pump specific Advanced trim method.

	class PcfTrimMethodDefPumpSpecificAdvanced : IPcfTrimMethodDef, IXmlIO
	{
		#region private data members
		
		private double m_HeadTrimParamA;
		private double m_HeadTrimParamB;

		private double m_EtaTrimParamCQ; 
		private double m_EtaTrimParamDQ; 
		private double m_EtaTrimParamPE; 
		private double m_EtaTrimParamQE; 


		#endregion private data members

		#region public properties

		#region IPcfTrimMethodDef Members

		public PcfTrimMethod TrimMethod
		{
			get { return PcfTrimMethod.PumpSpecificAdvanced; }
		}
		#endregion
	
		[Persist]
		public double HeadTrimParamA
		{
			get { return m_HeadTrimParamA; }
			set { m_HeadTrimParamA = value; }
		}

		[Persist]
		public double HeadTrimParamB
		{
			get { return m_HeadTrimParamB; }
			set { m_HeadTrimParamB = value; }
		}

		[Persist]
		public double EtaTrimParamCQ
		{
			get { return m_EtaTrimParamCQ; }
			set { m_EtaTrimParamCQ = value; }
		}

		[Persist]
		public double EtaTrimParamDQ
		{
			get { return m_EtaTrimParamDQ; }
			set { m_EtaTrimParamDQ = value; }
		}

		[Persist]
		public double EtaTrimParamPE
		{
			get { return m_EtaTrimParamPE; }
			set { m_EtaTrimParamPE = value; }
		}

		[Persist]
		public double EtaTrimParamQE
		{
			get { return m_EtaTrimParamQE; }
			set { m_EtaTrimParamQE = value; }
		}
		#endregion public properties

		#region constructor
		//*******************************************************************************************
		//
		// Constructor                             
		public PcfTrimMethodDefPumpSpecificAdvanced()
		{
		}
		#endregion

		public bool InitFixedCurveSetCalcParamsTrimming(PcfPumpCurveSet sourceCurveSet, PcfPumpCurveSetCalcParams curveSetCalcParams, ErrorInfo errInfo)
		{
			// The params object must already carry this trim method; otherwise nothing is changed
			// and the method returns false.
			if (TrimMethod != curveSetCalcParams.AppliedCurveTrimming.TrimMethod) {
				if (errInfo != null) { errInfo.AddError("TrimMethod = {0} and required curveSetCalcParams.AppliedCurveTrimming.TrimMethod = {1} do not match.", TrimMethod, curveSetCalcParams.AppliedCurveTrimming.TrimMethod); }
				return false;
			}

			double tmp_AppliedTrimSourceCurveSetPercent = curveSetCalcParams.AppliedTrimSourceCurveSetPercent;
			// A trim within ±0.01 percent counts as none and resets the params to untrimmed
			// values.
			if (Math.Abs(tmp_AppliedTrimSourceCurveSetPercent) <= 0.01) {
				curveSetCalcParams.InitTrimParametersUntrimmed();
				return true;
			}

			try {
				double trimFactorBaseD2Full = 1 - Math.Abs(tmp_AppliedTrimSourceCurveSetPercent) / 100.0;

				// Head factors from base = 1 - |p|/100: X = (1+A)*base - A and Y = ((1+B)*base -
				// B)^2. Example: p = 10 with A = B = 0 gives X = 0.9 and Y = 0.81; for p = -10
				// both become reciprocals, about 1.111 and 1.235.
				curveSetCalcParams.TrimFactorHeadX = (1.0 + HeadTrimParamA) * trimFactorBaseD2Full - HeadTrimParamA;
				curveSetCalcParams.TrimFactorHeadY = Math.Pow((1.0 + HeadTrimParamB) * trimFactorBaseD2Full - HeadTrimParamB, 2.0);
				if (tmp_AppliedTrimSourceCurveSetPercent < 0) {
					// trimming negative
					curveSetCalcParams.TrimFactorHeadX = 1 / curveSetCalcParams.TrimFactorHeadX;
					curveSetCalcParams.TrimFactorHeadY = 1 / curveSetCalcParams.TrimFactorHeadY;
				}

				// compute eta trimming factor
				tmp_AppliedTrimSourceCurveSetPercent = (curveSetCalcParams.AppliedTrimD2FullPercent < 0) ? (sourceCurveSet.TrimFactorD2Full - 1.0) * 100.0 : curveSetCalcParams.AppliedTrimSourceCurveSetPercent;
				// eta X = Q -> mutable
				curveSetCalcParams.TrimFactorEtaX = pGetVariableTrimFactorEtaX(tmp_AppliedTrimSourceCurveSetPercent, 1.0);
				// The efficiency factors use a percent that, when AppliedTrimD2FullPercent is
				// negative, is taken from the source curve set's TrimFactorD2Full instead; for
				// example 1.05 gives 5. EtaX is evaluated at the best-efficiency flow, where
				// flowStar is 1.
				curveSetCalcParams.TrimFactorEtaY = pGetFixedTrimFactorEtaY(tmp_AppliedTrimSourceCurveSetPercent);
				double etaBEPSource = sourceCurveSet.EtaBEPBU;
				// Efficiency drop at the best-efficiency point in percent points. Example: EtaY
				// 0.98 and a source best-efficiency value of 0.80 give (1 - 0.98) * 0.80 * 100 =
				// 1.6.
				curveSetCalcParams.EtaTrimDropPercent = (1.0 - curveSetCalcParams.TrimFactorEtaY) * etaBEPSource * 100.0;
				curveSetCalcParams.EtaTrimXOffset = 0;

				return true;
			}
			catch (System.Exception x) {
				// Exceptions end here as false, including the one pGetVariableTrimFactorEtaX
				// raises. Factors already set before the failure stay in the params.
				if (errInfo != null) { errInfo.AddException(x); }
				return false;
			}
		}

		public bool GetRequiredTrimDesignPoint(PcfPumpCurveSet sourceCurveSet, double refFlowDesignPoint, double refHeadDesignPoint, double d2Full, ref double trimPercent, ErrorInfo errInfo)
		{
			try {
				XYCurve refHeadD2FullXYCurve = PcfTrimMethodDefSupport.GetHeadD2FullXYCurve(sourceCurveSet, TrimMethod, errInfo);
				if (refHeadD2FullXYCurve == null) {
					return false;
				}

				// 1. define flow array
				double trimFactorD2Full = 0;
				double trimFactorHeadY = 0;
				// Takes 100 flows across the flow range of the full-diameter head curve. For each
				// flow, the loop computes which full-diameter head would scale onto the design
				// point.
				double[] flowArray = MathLib.GetIntervalArray(refHeadD2FullXYCurve.XMin, refHeadD2FullXYCurve.XMax, 100);
				// 2. compute head array
				XYArray calcHeadXYArray = new XYArray(100);
				for (int i = 0; i < flowArray.Length; i++) {
					// for a given flow: is there an active trimming?
					if (flowArray[i] > 0) {
						// Inverts the head X formula to get the diameter factor f that maps flow q
						// onto the design flow. Hd / ((1+B)*f - B)^2 then gives the matching
						// full-diameter head. Non-positive flows get (0,0) so that nothing is
						// divided by zero.
						trimFactorD2Full = (refFlowDesignPoint / flowArray[i] + HeadTrimParamA) / (1.0 + HeadTrimParamA);
						trimFactorHeadY = refHeadDesignPoint / Math.Pow((1.0 + HeadTrimParamB) * trimFactorD2Full - HeadTrimParamB, 2.0);
						calcHeadXYArray.AddXYPair(flowArray[i], trimFactorHeadY);
					}
					else {
						calcHeadXYArray.AddXYPair(0, 0);
					}
				}

				// get interection points
				double iX = 0, iY = 0; // point that defines the required d2Full
				// The crossing with the real full-diameter curve is the point consistent with both
				// that curve and the design point. When there is no crossing, trimPercent is left
				// unchanged.
				if (refHeadD2FullXYCurve.IntersectXYArray(calcHeadXYArray, ref iX, ref iY) == false) {
					if (errInfo != null) { errInfo.AddError("Cannot get intersection point on refHeadD2FullXYCurve."); }
					return false;
				}

				// Converts the head ratio back to a diameter. Example: B = 0, design head 81 and
				// crossing head 100 give sqrt(0.81) = 0.9, so refD2 = 0.9 * d2Full and trimPercent
				// = 10.
				double refD2 = d2Full * ((Math.Sqrt(refHeadDesignPoint / iY) + HeadTrimParamB) / (1 + HeadTrimParamB));

				trimPercent = (d2Full - refD2) / d2Full * 100;
				return true;
			}
			catch (System.Exception x) {
				if (errInfo != null) { errInfo.AddException(x); }
				return false;
			}
		}

		/// <summary>
		/// With base f = 1 - |p|/100, c = -CQ*f*ln(1.000000001 - f) and k = 1 + DQ*(1 - f), the
		/// result is c * asinh(flowStar * sinh(k / c)). At flowStar 1 this reduces to k; for
		/// example DQ = -1 and p = 10 give 0.9.
		/// </summary>
		private double pGetVariableTrimFactorEtaX(double trimD2FullPercent, double flowStar)
		{

			if (Math.Abs(trimD2FullPercent) <= 0.01) {
				return 1.0;
			}

			double trimFactorD2Full = 1 - Math.Abs(trimD2FullPercent) / 100.0;

			double dummy = -EtaTrimParamCQ * trimFactorD2Full * Math.Log(1.000000001 - trimFactorD2Full);

			double cStar = Math.Sinh((1.0 + EtaTrimParamDQ * (1 - trimFactorD2Full)) / dummy);
			double trimFactorEtaX = dummy * MathLib.Asinh(flowStar * cStar);

			if (trimD2FullPercent > 0) {
				return trimFactorEtaX; // right side
			}

			// A negative trim is defined only at the best-efficiency flow, where the reciprocal is
			// returned. Any other flowStar, or a non-positive factor, throws.
			if (flowStar == 1.0 && trimFactorEtaX > 0) {
				return 1 / trimFactorEtaX; // left side
			}

			throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Cannot get trimFactorEtaX for negative trimming at Q/Qoo <> 1.0."));
		}

		/// <summary>
		/// Only positive trims lower efficiency: Y = 1 - PE * (p/100)^QE, so p = 10, PE = 0.1 and
		/// QE = 1 give 0.99. Negative and near-zero trims return 1.
		/// </summary>
		private double pGetFixedTrimFactorEtaY(double trimD2FullPercent)
		{
			if (Math.Abs(trimD2FullPercent) <= 0.01) {
				return 1.0;
			}
			if (trimD2FullPercent > 0) {
				double trimFactorD2Full = 1 - trimD2FullPercent / 100.0;
				return 1.0 - EtaTrimParamPE * Math.Pow(1 - trimFactorD2Full, EtaTrimParamQE);
			}
			return 1.0;
		}

		public bool ChangeEtaXYCurve_ByVariableFactors(XYCurve etaXYCurve, double trimD2FullPercent, double corrFactorX, double corrFactorY, ErrorInfo errInfo)
		{
			// preserve original curve
			XYCurve xyCurveClone = etaXYCurve.CloneObjectGraph();
			// The passed curve is overwritten in place, while the clone keeps the unchanged source
			// points that each step reads.
			XYCurve xyCurveNew = etaXYCurve;	// via pointer (NON-Clone)

			// get flow BEP
			double flowBEPUntrimmed = 0;
			double etaBEPUntrimmed = 0;
			if (xyCurveClone.GetPeak(ref flowBEPUntrimmed, ref etaBEPUntrimmed) == false) {
				if (errInfo != null) {
					errInfo.AddError("Cannot get flow at BEP for untrimmed efficiency PumpCurve.");
				}
				return false;
			}
			// The best-efficiency flow divides every point's flow below, so it must be positive.
			if (flowBEPUntrimmed <= 0.0) {
				if (errInfo != null) {
					errInfo.AddError("Flow BEP for untrimmed efficiency PumpCurve <= 0.0.");
				}
				return false;
			}

			double trimFactorEtaY = pGetFixedTrimFactorEtaY(trimD2FullPercent);
			double flowStar = 0;
			double trimFactorEtaX = 1;
			for (int i = 0; i < xyCurveClone.PtNo; i++) {
				flowStar = xyCurveClone.CurvePoints[i].X / flowBEPUntrimmed;
				trimFactorEtaX = pGetVariableTrimFactorEtaX(trimD2FullPercent, flowStar);

				// Each new flow is the best-efficiency flow times the variable factor for that
				// point's relative flow, so a point at the best-efficiency flow moves to flowBEP *
				// (1 + DQ*(1 - f)) * corrFactorX. For a negative trim, any point away from that
				// flow makes the helper throw, and the exception is not caught in this method.
				xyCurveNew.CurvePoints[i].X = (flowBEPUntrimmed * trimFactorEtaX) * corrFactorX;
				// Every point's efficiency is scaled by the same fixed Y factor and then by
				// corrFactorY.
				xyCurveNew.CurvePoints[i].Y = xyCurveClone.CurvePoints[i].Y * trimFactorEtaY * corrFactorY;
			}
	
			return true;
		}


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
