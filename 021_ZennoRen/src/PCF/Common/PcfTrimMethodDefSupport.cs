/*
 * Gets the full-diameter head curve of a curve set through the default curve trimming of its
 * parent pump characteristic. This works only when that trimming has a trim method definition and
 * its TrimMethod equals the one requested. Every failure, including a caught exception, returns
 * null and is recorded in errInfo when one is passed.
 */
using System;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	internal static class PcfTrimMethodDefSupport
	{
		public static XYCurve GetHeadD2FullXYCurve(PcfPumpCurveSet curveSet, PcfTrimMethod trimMethodRequired, ErrorInfo errInfo)
		{
			if (curveSet.IsParentPumpChar == false)
			{
				if (errInfo != null)
				{
					errInfo.AddError("Using this method not supported without valid curveSet.ParentPumpChar.");
				}
				return null;
			}

			try
			{
				PcfPumpCurveTrimming curveTrimming = curveSet.ParentPumpChar.CalculationRules.DefaultCurveTrimming;
				if (curveTrimming.ITrimMethodDef == null)
				{
					if (errInfo != null)
					{
						errInfo.AddError("The passed CurveSet has no TrimMethodDef via its Parent PumpCharacteristic attached.");
					}
					return null;
				}
				if (curveTrimming.TrimMethod != trimMethodRequired)
				{
					if (errInfo != null)
					{
						errInfo.AddError("The passed CurveSet has TrimMethod = {0} defined which is different from the passed trimMethodRequired = {1}.", curveTrimming.TrimMethod, trimMethodRequired);
					}
					return null;
				}
				return curveSet.GetHeadD2FullXYCurve(curveTrimming.ITrimMethodDef, errInfo);
			}
			catch (Exception ex)
			{
				if (errInfo != null)
				{
					errInfo.AddException(ex);
				}
			}
			return null;
		}

	}
}
