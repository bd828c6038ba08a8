/*
 * Builds iso-efficiency curves for a pump characteristic from its curve sets, and checks
 * beforehand whether the data allows it. VerifyIsoEtaCalculation collects every problem it finds
 * into one message and returns false if there is any; it also re-sorts the characteristic's curve
 * sets. CalcIsoEtaCurves replaces the contents of the characteristic's IsoEtaCurveSet. It saves
 * and clears the previous curves, then intersects each configured efficiency value with the
 * virtual curves of a PcfIsoEtaInterpolation, smooths and possibly closes the result, and clips it
 * against the head curve end points in pTrimIsoEtaPumpCurves. The static TestMode flag is shared
 * state that changes the styling of one calculation's curves.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZennoRen.NLib.Common;
using System.Drawing.Drawing2D;

namespace ZennoRen.PCF.Common
{
    internal static class PcfIsoEtaCurveCalculator
    {



        static PcfIsoEtaCurveCalculator()
        {
            TestMode = false;
        }


        /// <summary>
        /// Public mutable flag read by CalcIsoEtaCurves. When true, the new curves are shown
        /// visible in a fixed debug style and the previous curves are appended for comparison.
        /// CalcIsoEtaCurves clears it only at its successful end, so an early return leaves it set.
        /// </summary>
        public static bool TestMode;


        #region Private methods



        /// <summary>
        /// Check whether requirements for calculation of IsoEta curves are fullfil.
        /// </summary>
        public static bool VerifyIsoEtaCalculation(PcfPumpPerformanceCalculation perfCalc,
            ref string checkResults)
        {
            // Every failure is appended to one builder. checkResults is written only when
            // something was found, so on success the caller's string keeps its value.
            StringBuilder errorInfo = new StringBuilder(80);
            PcfPumpCharacteristic pumpChar = perfCalc.Ppc.PumpCharacteristic;
            // The relation type derived from the selected calculation case decides whether iso-eta
            // curves are possible at all. It also decides whether the impeller-extension check
            // below applies.
            PcfCurveSetRelationType curveSetRelationType = PcfCalcConfig.GetCurveSetRelationType(perfCalc.CalcConfig.SelectedCalculationCase);


            // Check if curveSetRelationType is supported for this calculation
            if (curveSetRelationType == PcfCurveSetRelationType.None)
            {
                // The three top-level branches are exclusive. An unsupported case, or fewer than
                // two curve sets, stops all further checks.
                errorInfo.AppendFormat("Calculation of Iso-Efficiency curves is not supported for Calculation Case = {0}.",
                    perfCalc.CalcConfig.SelectedCalculationCase);
            }
            else if (pumpChar.CharCurveSets.Count < 2)
            {
                errorInfo.AppendFormat("Actual number of CurveSets = {0} is too small. Required number of CurveSets >= 2.<NL>",
                    pumpChar.CharCurveSets.Count);
            }
            else
            {
                //sort 'same' curve sets to top 
                pumpChar.Sort_CurveSets_ByCalculationCase(perfCalc.CalcConfig.SelectedCalculationCase);

                // The sort is done before these checks, so FirstCurveSet and index 0 below refer
                // to the sorted order.
                PcfPumpCurveSet curveSet;
                // checkFailed gates the later structural checks: once one fails, the rest are
                // skipped and only that first structural problem is reported.
                bool checkFailed = false;

                // Next test: Impeller extension: check if target curve set is available for an iso-eta
                // calculation on an operating point lying on an extended impeller diameter.
                
                if (curveSetRelationType == PcfCurveSetRelationType.ImpellerTrim)
                {
                    // For trim cases only the first curve set after sorting is examined, and only
                    // if its trim factor relative to D2Full exceeds 1.0.
                    curveSet = pumpChar.CharCurveSets.FirstCurveSet;
                    if (curveSet.TrimFactorD2Full > 1.0)
                    {
                        // The check passes only if a curve set is found and its TrimD2FullPercent
                        // is at most 2.0, matching the maximum of 2% stated in the message.
                        PcfPumpCurveSet c = pumpChar.CharCurveSets.Find_ByTrimFactorD2Full(1.0, -2);
                        if (c == null || c.TrimD2FullPercent > 2.0)
                        {
                            // Example: if the found set has TrimD2FullPercent 3.5, the check fails
                            // and both percentages are printed with two decimals, 3.50 for the
                            // found set.
                            errorInfo.AppendFormat("This trim calculation has a CurveSet with an extended impeller of {0} %.<NL>",
                            curveSet.TrimD2FullPercent.ToString("#0.00"));
                            if (c != null)
                            {
                                errorInfo.AppendFormat("The next available CurveSet with a trimmed impeller has a trim of {0} %.<NL>",
                                    c.TrimD2FullPercent.ToString("#0.00"));
                            }
                            errorInfo.AppendFormat("<NL>");
                            errorInfo.AppendFormat("In order to do a realistic Iso-Efficiency curve calculation, there should<NL>");
                            errorInfo.AppendFormat("either be a CurveSet available without a trimmed impeller (the best case)<NL>");
                            errorInfo.AppendFormat("or a CurveSet with an impeller trim of maximum 2% (second best case).<NL>");
                            errorInfo.AppendFormat("<NL>");
                            errorInfo.AppendFormat("Please review your calculation settings.<NL>");
                            checkFailed = true;
                        }
                    }
                }

                // Check several requirements ...
                if (!checkFailed)
                {
                    // Next test: All curveSets should have same trimMethod
                    PcfTrimMethod trimMethod = PcfTrimMethod.None;
                    // The trim method of set 0 is the reference. The loop stops at the first set
                    // that lacks calc params or uses a different method, so at most one such error
                    // is reported.
                    for (int i = 0; i < pumpChar.CharCurveSets.Count; i++)
                    {
                        curveSet = pumpChar.CharCurveSets[i];

                        // CurveSetCalcParams is mandatory for all curveSets
                        if (curveSet.CurveSetCalcParams == null)
                        {
                            // The loop must stop here because the trim-method comparison below
                            // dereferences CurveSetCalcParams.
                            errorInfo.AppendFormat("Implementation violation: CurveSet[{0}].CurveSetCalcParams == null.<NL>", i);
                            checkFailed = true;
                            break;
                        }

                        // assert all CurveSets to have same trim method
                        if (i == 0)
                        {
                            // take first TrimMethod as reference
                            trimMethod = curveSet.CurveSetCalcParams.AppliedCurveTrimming.TrimMethod;
                        }
                        else
                        {
                            if (curveSet.CurveSetCalcParams.AppliedCurveTrimming.TrimMethod != trimMethod)
                            {
                                errorInfo.AppendFormat("Implementation violation: TrimMethod = {0} of CurveSet[{1}] is different than expected TrimMethod = {2}.<NL>",
                                    curveSet.CurveSetCalcParams.AppliedCurveTrimming.TrimMethod, i, trimMethod);
                                checkFailed = true;
                                break;
                            }
                        }
                    }


                    // Next test: Check if current TrimMethod allows to be used with extended impeller diameters
                    if (!checkFailed &&
                        pumpChar.CharCurveSets[0].CurveSetCalcParams.AppliedCurveTrimming.TrimMethod == PcfTrimMethod.PumpSpecificAdvanced &&
                        pumpChar.CharCurveSets[0].TrimFactorD2Full > 1.0)
                    {
                        // Reached only when all sets share one trim method, so testing set 0
                        // stands for all of them. PumpSpecificAdvanced combined with a first set
                        // above full diameter is rejected.
                        errorInfo.AppendFormat("Cannot calculate Iso-Efficiency curves for TrimMethod = {0}<NL>",
                            pumpChar.CharCurveSets[0].CurveSetCalcParams.AppliedCurveTrimming.TrimMethod);
                        errorInfo.AppendFormat("if there are CurveSets with impeller extenstions related to D2Full.");
                        checkFailed = true;
                    }



                    // Next tests: Check for incomplete CurveSets
                    if (!checkFailed)
                    {
                        // These completeness checks neither set checkFailed nor break. Every
                        // incomplete set adds its own lines; for example, two sets without a head
                        // curve give two messages.
                        foreach (PcfPumpCurveSet item in pumpChar.CharCurveSets)
                        {
                            if (item.HeadPumpCurve == null)
                            {
                                errorInfo.AppendFormat("CurveSet {0}: No Head curve.<NL>", item.CurveSetNo);
                            }
                            else
                            {
                                // A head curve without a BEP point is reported separately from a
                                // missing head curve. The efficiency checks below still run for
                                // the same set.
                                if (item.HeadPumpCurve.FindSpecificPoint(PcfPumpPointType.BEP) == null)
                                {
                                    errorInfo.AppendFormat("CurveSet {0}: No BEP for Head curve.<NL>", item.CurveSetNo);
                                }
                            }


                            if (item.EtaPumpCurve == null)
                            {
                                errorInfo.AppendFormat("CurveSet {0}: No Efficiency curve.<NL>", item.CurveSetNo);
                            }
                            else if (item.EtaPumpCurve.FindSpecificPoint(PcfPumpPointType.BEP) == null)
                            {
                                errorInfo.AppendFormat("CurveSet {0}: No BEP for Efficiency curve.<NL>", item.CurveSetNo);
                            }
                            else
                            {
                                // BEP flow and efficiency are tested only once the efficiency BEP
                                // point exists. Zero or negative values count as missing.
                                if (item.FlowBEPBU <= 0.0)
                                {
                                    errorInfo.AppendFormat("CurveSet {0}: No flow value for BEP of Efficiency curve.<NL>", item.CurveSetNo);
                                }
                                if (item.EtaBEPBU <= 0.0)
                                {
                                    errorInfo.AppendFormat("CurveSet {0}: No efficiency value for BEP of Efficiency curve.<NL>", item.CurveSetNo);
                                }
                            }
                        }
                    }

                }

            }

            // Any appended text, from any branch, makes the whole check fail.
            if (errorInfo.Length > 0)
            {
                // The heading is inserted at the front only when errors exist. The <NL> markers in
                // the combined text are then converted by GenLib.ReplaceControlStrings.
                errorInfo.Insert(0, "Checking Pump Characteristic Data for Iso-Efficiency calculation failed:<NL><NL>");

                checkResults = GenLib.ReplaceControlStrings(errorInfo);

                return false;
            }
            
            return true;
        }





        /// <summary>
        /// Calculates the iso efficiency curves of the pump characteristic.
        /// </summary>
        public static bool CalcIsoEtaCurves(PcfPumpPerformanceCalculation perfCalc,
            ErrorInfo errInfo)
        {
            PcfPumpCharacteristic pumpChar = perfCalc.Ppc.PumpCharacteristic;


            // Delete actual iso eta pump curves 
            // store them temporarily for re-calculation purposes
            List<PcfPumpCurve> curvesForReCalcSerialization = new List<PcfPumpCurve>();
            // The previous curves are copied into a local list before ClearAll. This lets them
            // still supply display properties, or be appended again in TestMode, after the set has
            // been emptied.
            for(int i = 0; i < pumpChar.IsoEtaCurveSet.PumpCurves.Count; i++)
            {
                curvesForReCalcSerialization.Add(pumpChar.IsoEtaCurveSet.PumpCurves[i]);
            }
            // Clearing happens before any validation. An unsupported case or a failed
            // interpolation Init therefore also leaves the iso-eta set empty.
            pumpChar.IsoEtaCurveSet.ClearAll();

            perfCalc.InvalidateDataTree();


            PcfCalcConfigIsoEtaCurveCollection calcConfigIsoEtaCurves = 
                perfCalc.CalcConfig.CalcConfigIsoEtaCurveCalculation.CalcConfigIsoEtaCurves;
 
            // With no configured iso-eta values the set stays empty and the call still succeeds;
            // this early return also leaves TestMode unchanged.
            if (calcConfigIsoEtaCurves.Count == 0) { return true; }


            // Prepare interpolation

            PcfCurveSetRelationType curveSetRelationType = 
                PcfCalcConfig.GetCurveSetRelationType(perfCalc.CalcConfig.SelectedCalculationCase);

            // The same relation-type rule as in VerifyIsoEtaCalculation. Here it is reported
            // through errInfo, which may be null, and the method returns false.
            if (curveSetRelationType == PcfCurveSetRelationType.None)
            {
                if (errInfo != null) { errInfo.AddError(
                    "Iso-Efficiency calculation for Calculation Case = {0} not supported. " +
                    "(curveSetRelationType == PcfCurveSetRelationType.None)",
                    perfCalc.CalcConfig.SelectedCalculationCase); }
                return false;
            }


            // delegate to new interpol method ...
            PcfIsoEtaInterpolation interpol = new PcfIsoEtaInterpolation(
                    curveSetRelationType
                );
            // Init must succeed before VirtEtaXYCurves and VirtHeadXYCurves are read below. On
            // failure the calculation stops with the iso-eta set already cleared.
            if (!interpol.Init(pumpChar, errInfo)) { return false; }

            List<XYCurvePoint> inters = null;
  
            // Prepare result curves
            foreach (PcfCalcConfigIsoEtaCurve calcConfigIsoEtaCurve in calcConfigIsoEtaCurves)
            {
                // Each configured value yields exactly one PcfPumpCurve. Values are in base units,
                // which matches the base-unit setting string stored on the curve further down.
                double isoEta = calcConfigIsoEtaCurve.IsoEtaValueBU;
                // A value at or above EtaBEPMinBU is treated as a closable loop. For example, with
                // EtaBEPMinBU = 0.80, an iso-eta of 0.82 is closable and 0.75 stays open.
                bool willBeClosedXYCurve = (isoEta >= pumpChar.EtaBEPMinBU);
                XYCurve mainCurve = new XYCurve();
                XYCurve reverseCurve = new XYCurve();
                // Double.MinValue marks that no virtual curve produced an intersection. It is
                // replaced by the parameter of the last virtual curve that did.
                double lastParVal = Double.MinValue;
                for (int vIx = 0; vIx < interpol.VirtEtaXYCurves.Count; vIx++)
                {
                    // Each virtual efficiency curve is paired by index with the head curve at the
                    // same index. The first intersection goes to the main branch, a second one
                    // goes to the reverse branch, and any further ones are dropped.
                    inters = interpol.GetIsoEtaCurvePoints(
                        interpol.VirtEtaXYCurves[vIx], interpol.VirtHeadXYCurves[vIx], isoEta);
                    if (inters.Count > 0)
                    {
                        mainCurve.CurvePoints.Add(inters[0]);
                        if (inters.Count > 1)
                        {
                            reverseCurve.CurvePoints.Add(inters[1]);
                        }
                        // Only the parameter of the last intersecting virtual curve is kept, and
                        // it is the value passed to CreateClosedXYCurve.
                        lastParVal =
                            interpol.VirtEtaXYCurves[vIx].GetParamVal("ParamValue", Double.MinValue);
                    }
                }



                // Branches with more than 10 points are replaced by a smoothed curve built with
                // argument 10; shorter branches are kept as computed.
                if (mainCurve.PtNo > 10) { mainCurve = mainCurve.CreateSmoothedXYCurve(10); }
                if (reverseCurve.PtNo > 10) { reverseCurve = reverseCurve.CreateSmoothedXYCurve(10); }


                // Closing is attempted only if at least one intersection was found. If
                // CreateClosedXYCurve returns null, the value falls back to an open curve with
                // both branches kept.
                if (willBeClosedXYCurve && lastParVal > Double.MinValue)
                {
                    XYCurve closedCurve = interpol.CreateClosedXYCurve(lastParVal, isoEta, mainCurve, reverseCurve);
                    if (closedCurve != null)
                    {
                        // The closed curve replaces the main branch and the reverse branch is
                        // emptied. As a result, the !willBeClosedXYCurve block below adds nothing
                        // extra.
                        mainCurve = closedCurve;
                        reverseCurve.ClearPoints();
                    }
                    else
                    {
                        willBeClosedXYCurve = false;
                    }
                }


                // Flow and head units come from the characteristic's unit configuration, so the
                // new curve uses the same units as its curve sets.
                PcfPumpCurve newPumpCurve = new PcfPumpCurve(PcfPumpCurveType.IsoEta, PcfPumpDataOrigin.Calculated,
                        pumpChar.UnitConfigPumpChar.UnitSettingPumpFlow,
                        pumpChar.UnitConfigPumpChar.UnitSettingPumpHead);

                newPumpCurve.IsoEta_UnitSettingString = UnitConfig.GetBaseUnitSetting(UnitGroupName.PumpEfficiency).UnitSettingString;
                newPumpCurve.IsoEta_Value = isoEta;
                newPumpCurve.IsoEta_ApproximationMode = CurveFitApproximationMode.None;
                newPumpCurve.SetMainXYCurve(mainCurve);

                if (!willBeClosedXYCurve)
                {
                    // A reverse branch of zero or one point is not added, so an open curve can end
                    // up with only its main XY curve.
                    if (reverseCurve.PtNo > 1) // add only if curve is not collapsed to a single curve point
                    {
                        // change point order, otherwise causes isCCW <--> isCW
                        // problem. If curve winding is wrong the curve creation in drawing's IsoEta DP is imprecise. 
                        reverseCurve.ReverseCurvePointOrder();
                        newPumpCurve.XYCurves.Add(reverseCurve);
                    }
                }

                pumpChar.IsoEtaCurveSet.PumpCurves.Add(newPumpCurve);

            }


            // Trimming runs over every curve currently in the set. In TestMode the old curves are
            // appended only afterwards, so they are not trimmed again.
            pTrimIsoEtaPumpCurves(pumpChar);


            if (TestMode)
            {
                // easy tracing and debugging: iso eta curves are displayed all visible 
                // and in different line plot representation
                foreach (PcfPumpCurve item in pumpChar.IsoEtaCurveSet.PumpCurves)
                {
                    item.Visible = true;
                    item.SetLineProperties(System.Drawing.Color.BlueViolet, 0.5F, DashStyle.Solid);
                    item.SetPointSymbolProperties(SymbolShape.Circle, 1.0F, 0.1F, DashStyle.Solid,
                         System.Drawing.Color.Black, System.Drawing.Color.BlueViolet);
                }

                // add the previous iso eta curves after the new ones for comparison
                foreach (PcfPumpCurve item in curvesForReCalcSerialization)
                {
                    pumpChar.IsoEtaCurveSet.PumpCurves.Add(item);
                }
            }
            else
            {
                // Takes same display properties as the previous iso eta curves.
                DisplayProperties dp;
                // Outside TestMode, new curve i takes the display properties of old curve i.
                // Curves beyond the old count each get a shallow clone of a template: the first
                // old curve's properties, or the system default when there were no old curves. For
                // example, with three old and five new curves, new 0 to 2 copy old 0 to 2, and new
                // 3 and 4 get clones of old 0's properties.
                if (curvesForReCalcSerialization.Count > 0)
                {
                    dp = curvesForReCalcSerialization[0].XYCurve.DisplayProp;
                }
                else
                {
                    dp = PcfSystem.GetDefaultDisplayProp_PumpCurve(PcfPumpCurveType.IsoEta);
                }
                for (int i = 0; i < pumpChar.IsoEtaCurveSet.PumpCurves.Count; i++ )
                {
                    PcfPumpCurve pc = pumpChar.IsoEtaCurveSet.PumpCurves[i];
                    if (i < curvesForReCalcSerialization.Count)
                    {
                        pc.SetDisplayProperties(curvesForReCalcSerialization[i]);
                    }
                    else
                    {
                        pc.SetDisplayProperties(dp.CloneShallow());
                    }
                }
            }

            // Reached only on success, and resets the debug flag so it affects a single
            // calculation.
            TestMode = false;
            
            return true;
        }




        /// <summary>
        /// Trims the iso eta curves at the last points of the head curves; no negative flows.
        /// </summary>
        /// <param name="pumpChar"></param>
        private static void pTrimIsoEtaPumpCurves(PcfPumpCharacteristic pumpChar)
        {

            // prepare help point array as chip damper model
            XYArray chipDamperArray = new XYArray(pumpChar.CharCurveSets.Count);
            // Collects one point per curve set: the last point of its head curve. Every curve set
            // must therefore have a head curve here, which VerifyIsoEtaCalculation checks.
            for (int i = 0; i < pumpChar.CharCurveSets.Count; i++)
            {
                XYCurve miqCurve = pumpChar.CharCurveSets[i].HeadPumpCurve.XYCurve;
                chipDamperArray.AddXYPair(miqCurve.LastCurvePoint.X, miqCurve.LastCurvePoint.Y);
            }
            // After sorting by ascending Y, FirstX and FirstY below belong to the point with the
            // lowest Y, and LastX and LastY to the point with the highest Y.
            chipDamperArray.SortYAsc();

            // These values are passed by ref to every intersection call below, and each successful
            // call overwrites them.
            int ixHelp = 0;
            double helpX = 0.0, helpY = 0.0;
            foreach (PcfPumpCurve pumpCurve in pumpChar.IsoEtaCurveSet.PumpCurves)
            {
                // For the main curve, a crossing cuts the tail and appends the crossing as the new
                // last point. For example, if ixHelp is 4, points from index 5 on are trimmed and
                // then the crossing is added.
                if (pumpCurve.XYCurve.IntersectXYArray(chipDamperArray,
                    ref helpX, ref helpY, ref ixHelp))
                {
                    // isoEta CurvePoints are same order independent from Cw/Ccw sense:
                    //  get copy of index range cause following operations modify indexed pump curve points
                    pumpCurve.XYCurve.TrimCurvePoints_FromIndex(ixHelp + 1);

                    // add new intersected curve point (last point)
                    pumpCurve.XYCurve.AddCurvePoint(helpX, helpY);
                }
                // additional curves only
                if (pumpCurve.XYCurves.Count > 1)
                {
                    // j starts at 1, so only the additional branches are examined here.
                    for (int j = 1; j < pumpCurve.XYCurves.Count; j++)
                    {
                        XYCurve cntrEtaCurve = pumpCurve.XYCurves[j];
                        // Branches with at most one point are removed outright.
                        if (cntrEtaCurve.PtNo <= 1)
                        {
                            pumpCurve.XYCurves.Remove(cntrEtaCurve.Key);
                        }
                        else
                        {
                            if (cntrEtaCurve.IntersectXYArray(chipDamperArray,
                                ref helpX, ref helpY, ref ixHelp))
                            {
                                // Which end is cut depends on position. If the branch's first
                                // point lies at or left of and at or above the polyline's first
                                // point, the tail after the crossing is cut. If its last point is
                                // placed that way against the polyline's last point, the part
                                // before the crossing is cut and the crossing becomes point 0.
                                // Otherwise the branch is removed.
                                try
                                {
                                    // isoEta CurvePoints are same order independ from Cw/Ccw sense:
                                    if (cntrEtaCurve.FirstCurvePoint.X <= chipDamperArray.FirstX &&
                                        cntrEtaCurve.FirstCurvePoint.Y >= chipDamperArray.FirstY)
                                    {
                                        cntrEtaCurve.TrimCurvePoints_FromIndex(ixHelp + 1);
                                        cntrEtaCurve.AddCurvePoint(helpX, helpY);
                                    }
                                    else if (cntrEtaCurve.LastCurvePoint.X <= chipDamperArray.LastX &&
                                        cntrEtaCurve.LastCurvePoint.Y >= chipDamperArray.LastY)
                                    {
                                        cntrEtaCurve.TrimCurvePoints_ToIndex(ixHelp);
                                        cntrEtaCurve.InsertCurvePointAt(helpX, helpY, 0);
                                    }
                                    else
                                    {
                                        // Remove invalid curves with negative flows and not closing the 
                                        // point number range from the iso eta curve
                                        pumpCurve.XYCurves.Remove(cntrEtaCurve.Key);
                                    }
                                    continue;
                                }
                                catch
                                {
                                    // remove quietly.
                                    pumpCurve.XYCurves.Remove(cntrEtaCurve.Key);
                                    // Any exception while trimming removes the branch instead of
                                    // failing the whole calculation.
                                    continue;
                                }
                            }
                            else if (cntrEtaCurve.FirstCurvePoint.X <= chipDamperArray.FirstX &&
                                     cntrEtaCurve.FirstCurvePoint.Y >= chipDamperArray.FirstY &&
                                     cntrEtaCurve.LastCurvePoint.X <= chipDamperArray.LastX &&
                                     cntrEtaCurve.LastCurvePoint.Y >= chipDamperArray.LastY)
                            {
                                // A branch that has no crossing but has both ends at or left of
                                // and at or above the polyline's ends is kept unchanged.
                                continue;
                            }
                            else
                            {
                                // Remove invalid curves with negative flows and not closing the 
                                // point number range from the iso eta curve
                                pumpCurve.XYCurves.Remove(cntrEtaCurve.Key);
                            }
                        }
                    }
                }
            }
        }
        #endregion Private methods

    }
}
