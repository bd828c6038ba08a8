namespace ZennoRen.PCF.Common
{
   using System;

   using ZennoRen.NLib.Common;

   /// <summary>
   /// Place for static trimming calculation methods acc. to trimming definition 1_004_004 version 3.
   /// </summary>
   internal static class PcfCalc_Trimming_1004004
   {
      #region Trim Reference Point Methods --------------------------------------------------

      /// <summary>
      /// Gets the BEP, or if not available the last point in idicated pump curve.
      /// </summary>
      public static bool GetTrimReferencePoint (PcfPumpCurve headPumpCurve, ref double refFlow, ref double refHead)
      {
         // BEP takes priority over the last curve point; with no curve at all there is no
         // reference and the result is false.
         PcfPumpSpecificPoint bepSpotPoint = (headPumpCurve != null ? headPumpCurve.FindSpecificPoint(PcfPumpPointType.BEP) : null);
         if (bepSpotPoint != null)
         {
            refFlow = bepSpotPoint.X;
            refHead = bepSpotPoint.Y;

            return true;
         }

         // If BEP not available, use the last pump curve point as reference.
         if (headPumpCurve != null && headPumpCurve.XYCurve.PtNo > 2)
         {
            // The fallback needs more than two points. refFlow and refHead are left unchanged
            // whenever the method returns false.
            refFlow = headPumpCurve.XYCurve.LastCurvePoint.X;
            refHead = headPumpCurve.XYCurve.LastCurvePoint.Y;

            return true;
         }

         return false;
      } // GetTrimReferencePoint

      #endregion


      #region Trim Curve Factor Methods (MRed, MBlock) --------------------------------------

      /// <summary>
      /// Returns the trimming factor Mred, considering all other (parental) curve sets.
      /// </summary>
      public static bool GetTrimMRed_ByAllCurveSets (double appliedTrimD2FullPercent, PcfPumpCurveSet sourceCurveSet,
                                                     ref double trimMRed, ErrorInfo errInfo)
      {
         if (!sourceCurveSet.IsParentPumpChar)
         {
            if (errInfo != null)
               errInfo.AddError("Using this method not supported without valid sourceCurveSet.ParentPumpChar."
                                );
            // Every curve set below is taken from the parent characteristic, so there is nothing
            // to compare against without one.
            return false;
         }

         // If we have only 0.0 trim, we have 0.0 MRed.
         if (Math.Abs(appliedTrimD2FullPercent) <= 0.01)
         {
            trimMRed = 0.0;
            return true;
         }


         // First, get the ordinate of current curve set at the flow BEP.
         double refFlow = 0.0;
         double refHead = 0.0;
         if (!GetTrimReferencePoint(sourceCurveSet.HeadPumpCurve, ref refFlow, ref refHead))
         {
            if (errInfo != null)
               errInfo.AddError("Cannot get trim reference point on Head pump curve in sourceCurveSet = {0}.",
                                sourceCurveSet.ObjectName);
            return false;
         }
         // This is the slope H/Q through the origin. Intersecting it with a smaller trim curve
         // finds the point that scales with the trim, because trimming moves flow and head by the
         // same factor.
         double specFlow = refHead / refFlow;

         // Second, collect all curves with smaller trim factors and calculate other MRed values (MRedTemp).
         // Do not calculate MRedTemp values below 2.
         double ordinate = 0.0;
         double trimY = 0.0;
         PcfPumpCurveSetCollection possibleCurveSets = new PcfPumpCurveSetCollection (sourceCurveSet.ParentPumpChar.CharCurveSets.CurveSetCollectionType, sourceCurveSet.ParentPumpChar);
         foreach (PcfPumpCurveSet curveSet in sourceCurveSet.ParentPumpChar.CharCurveSets)
         {
            if (curveSet.TrimFactorD2Full < sourceCurveSet.TrimFactorD2Full &&
                curveSet.HeadPumpCurve.XYCurve.IntersectEquation (specFlow, 0.0, 1.0, ref ordinate, ref trimY))
            {
               // Note! Head curve trimming is x and y symmetric (Hring -> HTrim can be applied to Qring -> QTrim too).
               // For that reason we calculate the intersection and compare its head to reference.
               curveSet.MRedTemp = Math.Log (trimY / refHead) / Math.Log (curveSet.TrimFactorD2Full / sourceCurveSet.TrimFactorD2Full);
               // With a trim ratio below 1, for example 0.95, a head ratio of 0.90 gives
               // ln(0.90)/ln(0.95) ≈ 2.05. Results under 2 are raised to 2.
               if (curveSet.MRedTemp < 2.0) // Cut off possible results with MRed < 2.0
                  curveSet.MRedTemp = 2.0;

               possibleCurveSets.Add (curveSet);
            }
         }
         // After this sort, index 0 is the least trimmed candidate and the last index is the most
         // trimmed one.
         possibleCurveSets.Sort_ByTrimFactorD2Full(false);  // Largest curves first.


         // Third, verify the collection needed for calculation (trim limits) and finally determine MRed.
         //   (ref. 1_004_004_017_RelPerfTrimmed.doc, chapter 3: MRed is needed to
         //    guarantee a smooth transition at todefined TrimLimit)


         double mRedOut = 0.0;

         // The chart is used only when no smaller trim curve intersects the reference line.
         if (possibleCurveSets.Count == 0)
         {
            // We trim out of possible range, take the trim chart!
            mRedOut = GetMRed_FromChart1 (appliedTrimD2FullPercent);
         }
         else if (possibleCurveSets.Count == 1)
         {
            // This can only happen when user defines only two trim levels and trims out of the 'middle' curve set (3 curve sets).
            double mergeTrimLimitPercent = sourceCurveSet.ParentPumpChar.CharCurveSets.Find_ByMaxTrimFactorD2Full().HeadImpeller.VaneProfileLengthPercentOutlet;

            // At or beyond the merge limit, MRed is held at 2, the value the power curve reaches
            // at that limit.
            if (appliedTrimD2FullPercent >= mergeTrimLimitPercent)
            {
               mRedOut = 2.0;
            }
            else
            {
               // For the only possible trim we use the MRedTemp value already calculated by intersection.
               double aConst = GetAconst (possibleCurveSets[0].MRedTemp,
                                          possibleCurveSets[0].TrimD2FullPercent, mergeTrimLimitPercent);
               // At the known point this gives MRedTemp back, and at the merge limit it gives 2,
               // so MRed changes smoothly between them.
               mRedOut = aConst * Math.Pow (mergeTrimLimitPercent - appliedTrimD2FullPercent, 1.7) + 2.0;
            }
         }
         else
         {
            // Here we (have to) use all possible curve sets.
            PcfPumpCurveSet topCurveSet = possibleCurveSets[0];
            PcfPumpCurveSet lastCurveSet = possibleCurveSets[possibleCurveSets.Count - 1];
            double mergeTrimLimitPercent = sourceCurveSet.ParentPumpChar.CharCurveSets.Find_ByMaxTrimFactorD2Full().HeadImpeller.VaneProfileLengthPercentOutlet;


            // Trims no deeper than the top candidate use the same power curve that is anchored at
            // the top candidate.
            if (appliedTrimD2FullPercent <= topCurveSet.TrimD2FullPercent) // topCurveSet.TrimD2FullPercent is 0.0 if having single child curve set
            {
               double aConst = GetAconst (topCurveSet.MRedTemp, topCurveSet.TrimD2FullPercent, mergeTrimLimitPercent);
               mRedOut = aConst * Math.Pow (mergeTrimLimitPercent - appliedTrimD2FullPercent, 1.7) + 2.0;
            }
            else if (appliedTrimD2FullPercent < lastCurveSet.TrimD2FullPercent)
            {
               XYArray tmpXYArray = new XYArray (possibleCurveSets.Count);
               for (int i = 0; i < possibleCurveSets.Count; i++)
               {
                  tmpXYArray.AddXYPair (possibleCurveSets[i].TrimD2FullPercent,
                                        possibleCurveSets[i].MRedTemp);
               }
               double interpolatedMRed = 0.0;
               // If interpolation fails, a straight line between the top and last candidates is
               // used instead.
               if (tmpXYArray.IntPolYVal(appliedTrimD2FullPercent, out interpolatedMRed))
               {
                  mRedOut = interpolatedMRed;
               }
               else
                  mRedOut = topCurveSet.MRedTemp - (appliedTrimD2FullPercent - topCurveSet.TrimD2FullPercent) *
                            (topCurveSet.MRedTemp - lastCurveSet.MRedTemp) /
                            (lastCurveSet.TrimD2FullPercent - topCurveSet.TrimD2FullPercent);
            }
            else if (appliedTrimD2FullPercent == lastCurveSet.TrimD2FullPercent)
            {
               mRedOut = lastCurveSet.MRedTemp;
            }
            else if (appliedTrimD2FullPercent > lastCurveSet.TrimD2FullPercent)
            {
               // A last candidate beyond the merge limit keeps its own MRed rather than a taper
               // toward 2.
               if (lastCurveSet.TrimD2FullPercent > mergeTrimLimitPercent)
               {
                  mRedOut = lastCurveSet.MRedTemp;
               }
               else
               {
                  // Falls linearly from the last candidate's MRed to 2 at the merge limit; beyond
                  // that it is clamped at 2.
                  mRedOut = lastCurveSet.MRedTemp - (appliedTrimD2FullPercent - lastCurveSet.TrimD2FullPercent) *
                            (lastCurveSet.MRedTemp - 2.0) / (mergeTrimLimitPercent - lastCurveSet.TrimD2FullPercent);
                  if (mRedOut < 2.0) // Cut off possible results < 2.0
                     mRedOut = 2.0;
               }
            }
         }

         trimMRed = mRedOut;
         return true;
      } // GetTrimMRed_ByAllCurveSets


      /// <summary>
      /// Returns correction constant a for power function y = a * (x - x0)^1,7 + 2 
      /// using Mred, trim_D2Full and trimLimit.
      /// </summary>
      public static double GetAconst (double knownMRed, double knownTrimD2FullPercent, double trimLimitPercent)
      {
         // Returning 0 makes the power term vanish, so callers get MRed = 2. This also avoids a
         // zero or negative base in Pow.
         if (knownTrimD2FullPercent >= trimLimitPercent)
            return 0.0;

         return (knownMRed - 2.0) / Math.Pow (trimLimitPercent - knownTrimD2FullPercent, 1.7);
      } // GetAconst


      /// <summary>
      /// Returns MRed as a function of trimming diameter reduction, according to 
      /// "Chart 1: Diameter reduction M_red versus diameter trimming % (Trim D2)"
      /// </summary>
      private static double GetMRed_FromChart1 (double trimPercent)
      {
         // poly3 : 3.013	-0.22x	0.012x2
         if (trimPercent == 0.0)
            return 0.0;

         // Outside 0 to about 9 % the chart fit is not used and 2 is returned; for example, 5 %
         // gives 3.013 - 1.1 + 0.3 = 2.213.
         if (trimPercent < 0.0 || trimPercent > 8.999)
            return 2.0;

         return 3.013 - 0.22 * trimPercent + 0.012 * trimPercent * trimPercent;
      } // GetMRed_FromChart1

      #endregion


      #region Trim Efficiency Methods (EtaDrop, EtaXOffset) ----------------------------------

      /// <summary>
      /// Returns the delta EtaBEP_dBEP[%] as a function of the trimming (trim_D2Full[%]),
      /// from Chart 2.
      /// </summary>
      public static double GetTrimEtaDropBEPPercent_FromChart2 (double trimPercent, bool isVolute)
      {
         // For example, a 5 % trim gives a drop of 0.98 % for volutes and 2.23 % for diffusers.
         if (isVolute)
            return trimPercent * 0.196;

         return trimPercent * 0.446;
      } // GetTrimEtaDropBEPPercent_FromChart2


      /// <summary>
      /// Parameter x to determine how much the EtaBEP trim-factor is shifted
      /// on the GHQ axis in function of Nq, from Chart 3.
      /// </summary>
      public static double GetEtaTrimXOffset_FromChart3 (double nqBEP)
      {
         if (nqBEP >= 100.0)
            return 0.93;

         // Between 0 and 100 the value is spline-interpolated over the table; if the spline call
         // fails, 0 is returned.
         if (nqBEP < 0.0)
            return 0.0;

         double[] cDataX = {0.0, 20.0, 40.0, 60.0, 80.0, 100.0};
         double[] cDataY = {0.0, 0.23, 0.44, 0.63, 0.79, 0.93};
         double retVal = 0.0;

         int iRet = MathLib.CalcSingleSplinePt (cDataX.Length, cDataX, cDataY, nqBEP, ref retVal);
         if (iRet == 0)
         {
            return retVal;
         }
         else return 0.0;
      } // GetEtaTrimXOffset_FromChart3

      #endregion


      #region Trim Methods ------------------------------------------------------------------

      /// <summary>
      /// Initializes pump curve set parameters used for trimming efficiency.
      /// </summary>
      public static bool InitCurveSetCalcParamsTrimmingEta (PcfTrimMethodEtaDrop trimMethodEtaDrop,
                                                            double refEtaTrimDropPercent, double refEtaTrimDropDiamRedPercent,
                                                            bool etaTrimXOffsetAutoCalc, double fixEtaTrimXOffset,
                                                            PcfPumpCurveSet sourceCurveSet, PcfPumpCurveSetCalcParams curveSetCalcParams,
                                                            ErrorInfo errInfo)
      {
         // A negative applied trim means none was given, so the source set's own trim relative to
         // full diameter is used; for example, a factor of 0.95 gives -5 %.
         double trimExecutedPercent = (curveSetCalcParams.AppliedTrimD2FullPercent < 0.0 ? 
                                       (sourceCurveSet.TrimFactorD2Full - 1.0) * 100.0 :
                                       curveSetCalcParams.AppliedTrimSourceCurveSetPercent);

         // EtaTrimXOffset
         curveSetCalcParams.EtaTrimXOffset = (etaTrimXOffsetAutoCalc ? GetEtaTrimXOffset_FromChart3 (sourceCurveSet.NqBEP) : fixEtaTrimXOffset);
         
         // EtaTrimDropPercent.
         double etaTrimDropPercent = 0.0;
         // On failure the X offset has already been stored, but the drop percent has not.
         if (!GetEtaTrimDropPercent (trimMethodEtaDrop, refEtaTrimDropPercent, refEtaTrimDropDiamRedPercent, trimExecutedPercent, out etaTrimDropPercent, errInfo))
         {
            return false;
         }
         curveSetCalcParams.EtaTrimDropPercent = etaTrimDropPercent;


         // We need Trim BEP result in case we have enough data for calc eta factors BefTrimmingEqEta
         double efficiencyBEP = sourceCurveSet.EtaBEPBU;
         // Without a positive BEP efficiency, both eta trim factors are left untouched.
         if (efficiencyBEP > 0.0)
         {
            double trimBEPFlow = 0.0;
            double trimBEPHead = 0.0;
            if (GetTrimBEP (sourceCurveSet,
                            curveSetCalcParams.TrimFactorHeadX, curveSetCalcParams.TrimFactorHeadY, curveSetCalcParams.EtaTrimXOffset,
                            ref trimBEPFlow, ref trimBEPHead))
            {
               // TrimFactorEtaX stays unchanged if the trimmed BEP cannot be found.
               curveSetCalcParams.TrimFactorEtaX = trimBEPFlow / sourceCurveSet.FlowBEPBU;
            }

            // TrimFactorEtaY
            if (efficiencyBEP <= 1.0)
            {
               // Efficiency at or below 1 is treated as a fraction; for example, a 2 % drop at
               // 0.80 gives 1 - 0.02/0.80 = 0.975. Values above 1 are treated as percent.
               curveSetCalcParams.TrimFactorEtaY = 1.0 - (curveSetCalcParams.EtaTrimDropPercent / 100.0) / efficiencyBEP;
            }
            else
            {
               curveSetCalcParams.TrimFactorEtaY = 1.0 - (curveSetCalcParams.EtaTrimDropPercent / efficiencyBEP);
            }
         }

         return true;
      } // InitCurveSetCalcParamsTrimmingEta


      /// <summary>
      /// Gets approximated trim BEP point.
      /// </summary>
      public static bool GetTrimBEP (PcfPumpCurveSet sourceCurveSet,
                                     double trimFactorHeadX, double trimFactorHeadY, double etaTrimXOffset,
                                     ref double trimFlowBEP, ref double trimHeadBEP)
      {
         double flowBEP = sourceCurveSet.FlowBEPBU;
         double headBEP = sourceCurveSet.HeadBEPBU;

         if (flowBEP <= 0.0 || headBEP <= 0.0)
            return false;

         // The 'approximated trim curve'
         PcfPumpCurve headPumpCurve = sourceCurveSet.HeadPumpCurve;
         if (headPumpCurve == null)
            return false;


         XYCurve trimHeadPumpCurve = headPumpCurve.XYCurve.CreateDataCopy(trimFactorHeadX, trimFactorHeadY);
         // The copy is extended to the source curve's maximum X so the line below can still
         // intersect it after a shrinking trim.
         trimHeadPumpCurve.ExtendRight_ByX(headPumpCurve.XMax);


         // The straight line with origin ('efficiency') BEP with special slope
         double headStraightPt1X = etaTrimXOffset * flowBEP;
         double headStraightPt1Y = 0.0;
         // The line runs from (offset·Q, 0) to ((2 - offset)·Q, 2H), so it always passes through
         // the source BEP (Q, H).
         double headStraightPt2X = flowBEP + (1.0 - etaTrimXOffset) * flowBEP;
         double headStraightPt2Y = 2.0 * headBEP;


         int iret = 0;
         double[] retX = null;
         double[] retY = null;
         if (trimHeadPumpCurve.IntersectStraightLine(headStraightPt1X, headStraightPt1Y, headStraightPt2X, headStraightPt2Y,
                                                     ref iret, ref retX, ref retY))
         {
            // Only the first intersection is used when there are several.
            trimFlowBEP = retX[0];
            trimHeadBEP = retY[0];
            return true;
         }

         return false;
      } // GetTrimBEP


      /// <summary>
      /// Determines ETA_Trim_Drop%.
      /// </summary>
      public static bool GetEtaTrimDropPercent (PcfTrimMethodEtaDrop trimMethodEtaDrop,
                                                double refEtaTrimDropPercent, double refEtaTrimDropDiamRedPercent, double trimExecutedPercent,
                                                out double etaTrimDropPercent, ErrorInfo errInfo)
      {
         etaTrimDropPercent = 0.0;


         // Direct calculation by user input.
         if (trimMethodEtaDrop == PcfTrimMethodEtaDrop.CustomDefinition)
         {
            // Both reference values must be positive, because the diameter reduction is used as
            // the divisor below.
            if (refEtaTrimDropPercent <= 0.0 || refEtaTrimDropDiamRedPercent <= 0.0)
            {
               if (errInfo != null)
                  errInfo.AddError("{0}: required reference values are invalid (= 0)", EnumLib.GetDisplayText (PcfTrimMethodEtaDrop.CustomDefinition));
               return false;
            }

            // Linear scaling; for example, a reference drop of 2 % at 10 % reduction gives 1 % at
            // 5 %.
            etaTrimDropPercent = refEtaTrimDropPercent * trimExecutedPercent / refEtaTrimDropDiamRedPercent;
            return true;
         }


         // Chart2 related.
         if (trimMethodEtaDrop == PcfTrimMethodEtaDrop.Volutes_1_004_004)
         {
            etaTrimDropPercent = GetTrimEtaDropBEPPercent_FromChart2 (trimExecutedPercent, true);
            return true;
         }
         if (trimMethodEtaDrop == PcfTrimMethodEtaDrop.Diffusers_1_004_004)
         {
            etaTrimDropPercent = GetTrimEtaDropBEPPercent_FromChart2 (trimExecutedPercent, false);
            return true;
         }

         if (errInfo != null)
            errInfo.AddError("{0}: unsupported method to calculate efficiency drop.", trimMethodEtaDrop);

         return false;
      } // GetEtaTrimDropPercent

      #endregion


      #region NPSH related --------------------------------------------------------------

      /// <summary>
      /// X is always 1. Y rises from 3 to 7 and Z falls from 1 to 0.45 between Nq 40 and 90; for
      /// example, Nq 65 gives Y 5, Z 0.725.
      /// </summary>
      public static void GetNpshTrimParams (double nqBEP, 
                                            ref double npshTrimParamX, ref double npshTrimParamY, ref double npshTrimParamZ)
      {
         // X = 1
         npshTrimParamX = 1.0;

         // Y = f(Nq) = 3 for Nq<=40
         if (nqBEP <= 40.0)
         {
            npshTrimParamY = 3.0;
            npshTrimParamZ = 1.0;
            return;
         }

         // Y = f(Nq) = 0.08*(Nq - 40.0) + 3 for Nq>40 and Nq<=90
         if (nqBEP > 40.0 && nqBEP <= 90.0)
         {
            npshTrimParamY = 0.08 * (nqBEP - 40.0) + 3.0;
            npshTrimParamZ = 1.0 - 0.011 * (nqBEP - 40.0);
            return;
         }

         // Y = f(Nq) = 7 for Nq>90
         npshTrimParamY = 7.0;
         // At Nq 90 the middle branch gives Z 0.45 and Y 7, so this branch continues those values
         // without a jump.
         npshTrimParamZ = 0.450;
      } // GetNpshTrimParams

      #endregion

   } // Class PcfCalc_Trimming_1004004
}
