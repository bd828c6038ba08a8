/*
 * Calculates a pump characteristic for a performance calculation and fills the chart content: the
 * curve set, operating points and their status, labels, point symbols and axis captions.
 * CalcPumpCharacteristic is the only public method. It checks the calculation conditions,
 * optionally rebuilds the pump stages and recalculates the QT/QTR operating point. It then builds
 * one curve set for the characteristic type through MPPCurveSetCalc and passes that calculator's
 * iso and QT/QTR min/max curve collections to the private helpers. The helpers interpolate further
 * operating points, rate their display status and attach chart points, labels and symbols.
 * Exceptions in the main calculation are recorded in the ErrorInfo argument, and any recorded
 * error resets the characteristic, linked text boxes and axis ranges.
 */
namespace ZennoRen.MPP.MPPCalc
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using ZennoRen.NLib.Common;
    using ZennoRen.PCF.Common;

    /// <summary>
    /// Has no fields of its own. Its only shared state is the static ReferenceLeakCalculator it
    /// resets on MPPOpPointCalculator, and every helper works on the MPPPerformanceCalculation it
    /// is passed.
    /// </summary>
    internal static class MPPCharCalc
    {
        #region Methods (public)

        /// <summary>
        /// Returns true only when the try block runs to its end. Any failure leaves it false and
        /// jumps to the Finally label. The cleanup there depends on errInfo.HasErrors, not on the
        /// return value, so a false result with no recorded error skips the reset of the
        /// characteristic.
        /// </summary>
        public static bool CalcPumpCharacteristic(
            MPPPerformanceCalculation perfCalc, 
            bool refreshPumpStages, 
            ErrorInfo errInfo)
        {
            bool bRetVal = false;

            // If the condition check fails, control skips the try block and reaches the Finally
            // label directly, so the error cleanup and the virtual-grid clearing still run.
            if (perfCalc.CheckCalculationConditions(errInfo))
            {
                try
                {
                    //calculate stage data if necessary
                    if (refreshPumpStages)
                    {
                        // Stages are rebuilt with the configured material factor only on request.
                        // A failed rebuild aborts before this method captures the previous curve
                        // set or clears the characteristic.
                        if (! MPPSupport.CreatePumpStages(perfCalc.PumpEngine,
                                                        perfCalc.CalcConfig.CalcLimitations.MaterialFactor, 
                                                        errInfo))
                        {
                            goto Finally;
                        }
                    }

                    //Clear()
                    perfCalc.SpecificCurveOpPoints.Clear();
                    PcfPumpCurveSet csPrev = null;
                    // When previous curves are to be shown and a curve set exists, the current
                    // first curve set is marked as shadowed in the configured colour. It becomes
                    // the only entry of PreviousCharCurveSets, which is emptied first. This
                    // capture must happen before ClearForCalculation below, which works on the
                    // same characteristic.
                    if (perfCalc.CalcConfig.CfgCharacteristic.CfgPreviousCurveSet.Visible &&
                        perfCalc.Ppc.PumpCharacteristic.CharCurveSets.Count > 0)
                    {
                        perfCalc.Ppc.PumpCharacteristic.PreviousCharCurveSets.Clear();
                        csPrev = perfCalc.Ppc.PumpCharacteristic.CharCurveSets[0];
                        csPrev.IsShadowed = true;
                        csPrev.ShadowColor = perfCalc.CalcConfig.CfgCharacteristic.CfgPreviousCurveSet.Color;
                        perfCalc.Ppc.PumpCharacteristic.PreviousCharCurveSets.Add(csPrev);
                    }

                    // This is a static member of MPPOpPointCalculator, so it outlives a single
                    // call. It is cleared here before any operating point of this run is
                    // calculated.
                    MPPOpPointCalculator.ReferenceLeakCalculator = null;
                    // The argument is true whenever previous curves are hidden and false when they
                    // are shown, matching the capture above.
                    perfCalc.Ppc.PumpCharacteristic.ClearForCalculation(!perfCalc.CalcConfig.CfgCharacteristic.CfgPreviousCurveSet.Visible);
                    perfCalc.Ppc.TextBoxSet.DeleteAllLinkedTextBoxes();

                    //Extra Config-Check
                    perfCalc.CalcConfig.CalcParams.CompressionTypeGLR = perfCalc.CalcConfig.DesignPoint.GLRPumpInlet;

                    //re-calc additional opPoint(s) (e.g. QT/QTR)
                    MPPEngineOpPoint engineOpPoint_QT_QTR = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.LiquidFlowGLR);
                    // The QT/QTR point (type LiquidFlowGLR) is recalculated on a clone. The stored
                    // point is swapped for the clone only after a successful calculation. A
                    // failure leaves the old object in EngineOpPoints with its stage points
                    // cleared.
                    MPPEngineOpPoint engineOpPoint_QT_QTR_New = null;
                    if (engineOpPoint_QT_QTR != null)
                    {
                        engineOpPoint_QT_QTR.IsCalculationError = false;
                        engineOpPoint_QT_QTR_New = engineOpPoint_QT_QTR.CloneWithOpData(MPPOpPointType.LiquidFlowGLR);
                        MPPOpPointCalculator.CalcEngineOpPoint(engineOpPoint_QT_QTR_New, perfCalc.PumpEngine, perfCalc.CalcConfig, errInfo);
                        // Errors are detected through errInfo, not through a return value. On
                        // failure the clone is flagged and the run aborts to the cleanup without
                        // calling Replace.
                        if (errInfo.HasErrors)
                        {
                            engineOpPoint_QT_QTR_New.IsCalculationError = true;
                            engineOpPoint_QT_QTR.StageOpPoints.Clear();
                            goto Finally;
                        }

                        // The chart point is created on the clone before Replace, so the object
                        // that ends up in EngineOpPoints carries its PumpCharacteristicPoint link.
                        pCreatePumpCharacteristicPoint(perfCalc, engineOpPoint_QT_QTR_New);
                        perfCalc.CalcConfig.EngineOpPoints.Replace(MPPOpPointType.LiquidFlowGLR, engineOpPoint_QT_QTR_New);
                    }

                    // The virtual grid exists only for the curve calculation that follows. It is
                    // cleared again at the end of the method whether or not the calculation
                    // succeeded.
                    if (perfCalc.CalcConfig.CfgVirtualCalc.IsVirtualCalcActive)
                    {
                        perfCalc.CalcConfig.CreateVirtualGrid();
                    }

                    //calculation of char-curves
                    MPPCurveSetCalc csc = new MPPCurveSetCalc(perfCalc);
                    // The curve-set calculator keeps the iso and QT/QTR min/max XY curve
                    // collections it built. The helpers below read them from csc, so in each
                    // branch they must run after that branch's CalcPumpCurveSet_ call.
                    PcfPumpCurveSet curveSet = null;

                    // IsoGLR is the only type that also computes the PowerPressRise point, and
                    // only in Monitoring mode. That happens before the secondary points, which can
                    // fall back to the PowerPressRise point as their reference.
                    if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoGLR)
                    {
                        curveSet = csc.CalcPumpCurveSet_IsoGLR(errInfo);
                        if (errInfo.HasErrors)
                        {
                            goto Finally;
                        }

                        if (engineOpPoint_QT_QTR != null)
                        {
                            // The status is rated on the new point object, which is the one
                            // that Replace just stored in EngineOpPoints.
                            pSetOpPointStatus(perfCalc, engineOpPoint_QT_QTR_New,
                                              csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);
                        }

                        if (MPPSystem.SoftwareOperationMode == MPPSoftwareOperationMode.Monitoring)
                        {
                            pCalcOpPointPowerPressRiseAndWeighted(perfCalc, csc, curveSet, errInfo);
                        }

                        pCalcSecondaryOpPoints(perfCalc, csc, curveSet, errInfo);
                    }
                    else if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoSpeed)
                    {
                        // IsoSpeed rates the QT/QTR point and computes secondary points, but it
                        // computes no PowerPressRise point.
                        curveSet = csc.CalcPumpCurveSet_IsoSpeed(errInfo);
                        if (errInfo.HasErrors)
                        {
                            goto Finally;
                        }

                        if (engineOpPoint_QT_QTR != null)
                        {
                            pSetOpPointStatus(perfCalc, engineOpPoint_QT_QTR_New,
                                              csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);
                        }

                        pCalcSecondaryOpPoints(perfCalc, csc, curveSet, errInfo);
                    }
                    else if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoInletPress)
                    {
                        // IsoInletPress only rates the QT/QTR point; no secondary points are
                        // computed for it here.
                        curveSet = csc.CalcPumpCurveSet_IsoInletPress(errInfo);
                        if (errInfo.HasErrors)
                        {
                            goto Finally;
                        }

                        if (engineOpPoint_QT_QTR != null)
                        {
                            pSetOpPointStatus(perfCalc, engineOpPoint_QT_QTR_New,
                                              csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);
                        }
                    }

                    // Virtual curves are removed only after all interpolation on csc's collections
                    // has finished, because those calculations ran with the virtual grid active.
                    if (!perfCalc.CalcConfig.CfgVirtualCalc.VirtualCurvesVisible)
                    {
                        curveSet.DeleteVirtualPumpCurves();
                    }

                    // Axis captions and the secondary total-flow axis are adjusted only in Layout
                    // mode.
                    if (MPPSystem.SoftwareOperationMode == MPPSoftwareOperationMode.Layout)
                    {
                        pCustomizeCrdSystem(perfCalc);
                    }

                    // Labels and symbols are applied after virtual curves may have been deleted,
                    // so they work on the remaining curves. pCreateCurveLabels also skips any
                    // virtual curve that is still present.
                    if (perfCalc.CalcConfig.CfgCharacteristic.CfgCharParams.CurveLabelsVisible)
                    {
                        pCreateCurveLabels(curveSet, perfCalc.CalcConfig.CfgCharacteristic);
                    }

                    if (perfCalc.CalcConfig.CfgCharacteristic.CfgCharParams.CalculationPointsVisible)
                    {
                        pCreatePointSymbols(curveSet, 1f);
                    }

                    //add curve set to object content
                    perfCalc.Ppc.PumpCharacteristic.CharCurveSets.Add(curveSet);

                    perfCalc.ApplicationInfo = PcfSystem.ApplicationInfo;

                    // Runs last, once the curve set and all operating points are in place.
                    MPPTextSupportPpc.CreatePumpCharTextBoxes(perfCalc);

                    bRetVal = true;
                }
                catch (Exception ex)
                {
                    // Any exception from the calculation is recorded in errInfo, which then
                    // triggers the cleanup below; bRetVal stays false.
                    errInfo.AddException(ex);
                }
            }
            
            //Finally
            Finally:
            if (errInfo.HasErrors)
            {
                // On error the characteristic is cleared with true, linked text boxes are removed
                // and axis ranges are invalidated. This reset uses the same calls as the
                // preparation above, but it does not keep previous curve sets.
                perfCalc.Ppc.PumpCharacteristic.ClearForCalculation(true);
                perfCalc.Ppc.TextBoxSet.DeleteAllLinkedTextBoxes();
                perfCalc.Ppc.CrdSystem.InvalidateAxMinMax();
            }
            if (perfCalc.CalcConfig.CfgVirtualCalc.IsVirtualCalcActive)
            {
                perfCalc.CalcConfig.ClearVirtualGrid();
            }

            return bRetVal;
        }

        #endregion

        #region Methods (private)

        /// <summary>
        /// Sets the captions of the pressure and flow axes and configures the secondary total-flow
        /// axis in every coordinate area. The pressure caption follows the characteristic type:
        /// pressure rise for IsoGLR and IsoSpeed, discharge pressure for IsoInletPress. This
        /// matches the Y value pCreatePumpCharacteristicPoint plots for each type.
        /// </summary>
        private static void pCustomizeCrdSystem(MPPPerformanceCalculation perfCalc)
        {
            //depending on charestyp modify axis texts
            switch (perfCalc.CharacteristicType)
            {
                case MPPCharacteristicType.IsoGLR:
                case MPPCharacteristicType.IsoSpeed:
                    perfCalc.Ppc.CrdSystem.SetAxCaptionFixText(UnitGroupName.Pressure,
                        "pressure rise {USignB}");
                    break;
                case MPPCharacteristicType.IsoInletPress:
                    perfCalc.Ppc.CrdSystem.SetAxCaptionFixText(UnitGroupName.Pressure,
                        "discharge pessure {USignB}");
                    break;
            }

            // The flow caption mentions the pump suction branch only when curves are mapped to
            // useful flow.
            if (perfCalc.CalcConfig.CfgCharacteristic.CfgCharParams.MapCurvesToUsefulFlow)
            {
                perfCalc.Ppc.CrdSystem.SetAxCaptionFixText(UnitGroupName.VolumeFlow,
                    "liquid flow {USignB} (at pump suction branch)");
            }
            else
            {
                perfCalc.Ppc.CrdSystem.SetAxCaptionFixText(UnitGroupName.VolumeFlow,
                    "liquid flow {USignB}");
            }

            // The Layout condition is tested again here although the caller checks it first, so in
            // practice the secondary axis is shown only for IsoSpeed.
            bool lowerSecondaryAxVisible = MPPSystem.SoftwareOperationMode == MPPSoftwareOperationMode.Layout
                && perfCalc.CharacteristicType == MPPCharacteristicType.IsoSpeed;

            // The GLR for the secondary axis defaults to the design point's inlet GLR. When curves
            // are not mapped to useful flow, it is replaced by the inlet GLR of stage 1 of the
            // QT/QTR point, which CalcPumpCharacteristic has just recalculated and stored. If the
            // point or stage 1 is missing, the design value stays.
            double glrPumpInlet = perfCalc.CalcConfig.DesignPoint.GLRPumpInlet;

            if (! perfCalc.CalcConfig.CfgCharacteristic.CfgCharParams.MapCurvesToUsefulFlow)
            {
                MPPEngineOpPoint opPoint_QT_QTR = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.LiquidFlowGLR);
                if (opPoint_QT_QTR != null)
                {
                    MPPStageOpPoint stageOpPoint = opPoint_QT_QTR.StageOpPoints.Find(1);
                    if (stageOpPoint != null)
                    {
                        glrPumpInlet = stageOpPoint.GLRInlet;
                    }
                }
            }

            foreach (CrdArea crdArea in perfCalc.Ppc.CrdSystem.CrdAreas)
            {
                foreach (CrdAx crdAx in crdArea.XAx.SecondaryAxes)
                {
                    // Axes are matched by their tag text, ignoring case. Axes with a null tag or
                    // any other tag are left as they are.
                    if (crdAx.Tag != null && string.Compare(crdAx.Tag.ToString(), "TotalFlowSuctionBranch", true) == 0)
                    {
                        if (lowerSecondaryAxVisible)
                        {
                            // The factor is the GLR plus one; for example, an inlet GLR of 0.5
                            // gives 1.5.
                            crdAx.CustomCorrectionFactor = glrPumpInlet + 1;
                            crdAx.CaptionFixText = "total flow (liquid + gas) at pump suction branch";
                            crdAx.Active = true;
                        }
                        else
                        {
                            crdAx.Active = false;
                        }
                    }
                }

                // Each area's layout is switched together with the axis visibility: one fixed set
                // of margins is used when the secondary axis is shown and another when it is
                // hidden.
                if (lowerSecondaryAxVisible)
                {
                    crdArea.ChangeLayout(20, 90, 140, 110);
                }
                else
                {
                    crdArea.ChangeLayout(20, 70, 140, 130);
                }
            }
        }

        /// <summary>
        /// Finds the PowerPressRise operating point and uses its hydraulic power and pressure rise
        /// to locate its liquid flow on an iso-power curve. It then fills the point's inlet and
        /// outlet data and its QT/QTR bounds by interpolation over csc's curves. If no such point
        /// is configured, it returns without changing anything.
        /// </summary>
        private static void pCalcOpPointPowerPressRiseAndWeighted(MPPPerformanceCalculation perfCalc, MPPCurveSetCalc csc,
                                                                    PcfPumpCurveSet curveSet,
                                                                    ErrorInfo errInfo)
        {
            MPPEngineOpPoint engineOpPoint_PowerPressRise = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.PowerPressRise);
            if (engineOpPoint_PowerPressRise == null)
            {
                return;
            }

            bool pointOk = false;

            // All three inputs must be positive; otherwise no curve is built and the point is
            // flagged as a calculation error.
            if (engineOpPoint_PowerPressRise.PumpSpeed > 0 &&
                engineOpPoint_PowerPressRise.PowerRequiredHydraulic > 0 &&
                engineOpPoint_PowerPressRise.PressRise > 0)
            {
                double pressRise = engineOpPoint_PowerPressRise.PressRise;
                double powerHydraulic = engineOpPoint_PowerPressRise.PowerRequiredHydraulic;
                
                // The iso-power curve is interpolated across the iso and QT/QTR min/max
                // collections for the given hydraulic power. A null result counts as failure.
                PcfPumpCurve isoPowerHydraulicCurve =
                    MPPCurveSetCalcHelper.CreateIsoPowerCurve(powerHydraulic, PcfPumpParamType.PowerRequiredHydraulic,
                                                                csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);

                if (isoPowerHydraulicCurve != null)
                {
                    // The curve is added to the set before the flow lookup, so the blue curve is
                    // drawn even if that lookup fails.
                    curveSet.PumpCurves.Add(isoPowerHydraulicCurve);
                    
                    XYCurve xyCurve = isoPowerHydraulicCurve.XYCurve;
                    xyCurve.DisplayProp.Color = Color.Blue;
                    
                    // When the target pressure rise lies outside the curve's Y range, the curve is
                    // extended 1% past it. For example, pressure rise 50 with YMax 48 extends left
                    // to Y 50.5, and with YMin 55 it extends right to Y 49.5, so the lookup below
                    // can reach the target.
                    if (xyCurve.YMax < pressRise)
                    {
                        xyCurve.ExtendLeft_ByY(1.01 * pressRise);
                    }
                    else if (xyCurve.YMin > pressRise)
                    {
                        xyCurve.ExtendRight_ByY(0.99 * pressRise);
                    }

                    double xValue = 0;
                    // This finds the liquid flow at the given pressure rise. If the interpolation
                    // fails, the point stays unfilled and is flagged below.
                    if (xyCurve.IntPolXVal(pressRise, ref xValue))
                    {
                        // Inlet and outlet GLR are interpolated at the same flow and pressure-rise
                        // position, and both op data objects are initialised with that same liquid
                        // flow.
                        double glrInlet = MPPCurveSetCalcHelper.InterpolateGLR(
                                                xValue, pressRise, PcfPumpParamType.GLRPumpInlet,
                                                csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);
                        
                        engineOpPoint_PowerPressRise.InletOpData.Init_ByVolFlowLiquid(glrInlet, xValue);

                        double glrOutlet = MPPCurveSetCalcHelper.InterpolateGLR(
                                                xValue, pressRise, PcfPumpParamType.GLRPumpOutlet,
                                                csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);
                        
                        engineOpPoint_PowerPressRise.OutletOpData.Init_ByVolFlowLiquid(glrOutlet, xValue);
                        
                        // The QT/QTR bounds use the IsoGLR interpolations, matching the only
                        // caller, which is the IsoGLR branch.
                        engineOpPoint_PowerPressRise.QtQtrMin = MPPCurveSetCalcHelper.InterpolateQtQtrMin_IsoGLR(
                                                    xValue, pressRise, csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);

                        engineOpPoint_PowerPressRise.QtQtrMax = MPPCurveSetCalcHelper.InterpolateQtQtrMax_IsoGLR(
                                                    xValue, pressRise, csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);

                        pCreatePumpCharacteristicPoint(perfCalc, engineOpPoint_PowerPressRise);

                        pointOk = true;
                    }
                }
            }

            // The status is set in both cases. For a flagged point, pSetOpPointStatus returns
            // None.
            if (!pointOk)
            {
                engineOpPoint_PowerPressRise.IsCalculationError = true;
            }

            pSetOpPointStatus(perfCalc, engineOpPoint_PowerPressRise, 
                csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);
        }

        /// <summary>
        /// Fills the missing values of each configured secondary operating point by interpolating
        /// on csc's curves. The reference for the value that the characteristic type holds constant
        /// is the QT/QTR point, or the PowerPressRise point if there is no QT/QTR point. It returns
        /// early when there are no secondary points or no reference point.
        /// </summary>
        private static void pCalcSecondaryOpPoints(MPPPerformanceCalculation perfCalc,
                                                    MPPCurveSetCalc csc,
                                                    PcfPumpCurveSet curveSet,
                                                    ErrorInfo errInfo)
        {
            if (perfCalc.CalcConfig.SecondaryOpPoints.Count == 0)
            {
                return;
            }

            MPPEngineOpPoint engineOpPoint = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.LiquidFlowGLR);
            
            if (engineOpPoint == null)
            {
                engineOpPoint = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.PowerPressRise);
            }

            if (engineOpPoint == null)
            {
                return;
            }

            foreach (MPPSecondaryOpPoint secOp in perfCalc.CalcConfig.SecondaryOpPoints)
            {
                if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoGLR ||
                    perfCalc.CharacteristicType == MPPCharacteristicType.IsoInletPress)
                {
                    // For IsoGLR and IsoInletPress the speed comes from the reference. Whichever
                    // of pressure rise and inlet GLR was not given is interpolated from the other
                    // together with the liquid flow.
                    secOp.PumpSpeed = engineOpPoint.PumpSpeed;

                    if (secOp.PressRiseGiven)
                    {
                        secOp.GLRPumpInlet = MPPCurveSetCalcHelper.InterpolateGLR(
                                            secOp.VolFlowLiquid, secOp.PressRise, PcfPumpParamType.GLRPumpInlet,
                                            csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);
                    }
                    else
                    {
                        secOp.PressRise = MPPCurveSetCalcHelper.InterpolatePressRise_IsoGLR(
                            secOp.VolFlowLiquid, secOp.GLRPumpInlet,
                            csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);
                    }

                    // Both powers are interpolated after the pressure rise is final, because they
                    // read it.
                    secOp.PowerRequiredHydraulic = MPPCurveSetCalcHelper.InterpolatePowerRequired(
                                secOp.VolFlowLiquid, secOp.PressRise, PcfPumpParamType.PowerRequiredHydraulic,
                                csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);

                    secOp.PowerRequiredTotal = MPPCurveSetCalcHelper.InterpolatePowerRequired(
                                secOp.VolFlowLiquid, secOp.PressRise, PcfPumpParamType.PowerRequiredTotal,
                                csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);

                    pCreatePumpCharacteristicPoint(perfCalc, secOp);
                }
                else if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoSpeed)
                {
                    // For IsoSpeed the inlet GLR comes from the reference, and the missing one of
                    // pump speed and pressure rise is interpolated from the other. This branch
                    // computes no power values.
                    secOp.GLRPumpInlet = engineOpPoint.InletOpData.GLR;

                    if (secOp.PressRiseGiven)
                    {
                        secOp.PumpSpeed = MPPCurveSetCalcHelper.InterpolatePumpSpeed_IsoSpeed(
                            secOp.VolFlowLiquid, secOp.PressRise,
                            csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);
                    }
                    else
                    {
                        secOp.PressRise = MPPCurveSetCalcHelper.InterpolatePressRise_IsoSpeed(
                            secOp.VolFlowLiquid, secOp.PumpSpeed,
                            csc.IsoXYCurves, csc.QtQtrMinXYCurves, csc.QtQtrMaxXYCurves);
                    }

                    pCreatePumpCharacteristicPoint(perfCalc, secOp);
                }
            }
        }

        /// <summary>
        /// Rates an operating point as None, Layout, OK, CRITICAL or OFF_RANGE. A calculation error
        /// gives None and Layout mode gives Layout, both before any tolerance is checked. Otherwise
        /// the configured tolerance type chooses between the QT/QTR thresholds and an envelope
        /// test, and any other type gives None.
        /// </summary>
        private static void pSetOpPointStatus(MPPPerformanceCalculation perfCalc, 
            MPPEngineOpPoint engineOpPoint, 
            XYCurveCollection isoCurves, 
            XYCurveCollection qtQtrMinCurves, 
            XYCurveCollection qtQtrMaxCurves)
        {
            if (engineOpPoint.IsCalculationError)
            {
                engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.None;
                return;
            }

            if (MPPSystem.SoftwareOperationMode == MPPSoftwareOperationMode.Layout)
            {
                engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.Layout;
                return;
            }

            MPPCfgCharParams cfgCharParams = perfCalc.CalcConfig.CfgCharacteristic.CfgCharParams;

            // QtQtrMin is checked first, and the max side is checked only while the status is
            // still OK, so the max side never raises a CRITICAL to OFF_RANGE. For example, with
            // min thresholds 0.2 (off range) and 0.3 (critical), QtQtrMin 0.25 gives CRITICAL. A
            // value of exactly 0.2 also gives CRITICAL, while 0.35 goes on to the max check.
            if (cfgCharParams.StatusToleranceType == MPPStatusToleranceType.QtQtr)
            {
                if (engineOpPoint.QtQtrMin < cfgCharParams.QtQtrMinOffRange)
                {
                    engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.OFF_RANGE;
                }
                else if (engineOpPoint.QtQtrMin <= cfgCharParams.QtQtrMinCritical)
                {
                    engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.CRITICAL;
                }
                else
                {
                    engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.OK;
                }

                if (engineOpPoint.DisplayStatus == MPPOpPointDisplayStatus.OK)
                {
                    // The max side mirrors the min side: a value above the off-range limit gives
                    // OFF_RANGE, and a value at or above the critical limit gives CRITICAL.
                    if (engineOpPoint.QtQtrMax > cfgCharParams.QtQtrMaxOffRange)
                    {
                        engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.OFF_RANGE;
                    }
                    else if (engineOpPoint.QtQtrMax >= cfgCharParams.QtQtrMaxCritical)
                    {
                        engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.CRITICAL;
                    }
                }
            }
            else if (cfgCharParams.StatusToleranceType == MPPStatusToleranceType.Envelope)
            {
                // xFact maps the point's flow onto its pressure rise; for example, flow 100 and
                // pressure rise 40 give 0.4, and 100 × 0.4 = 40. The same factor is passed on for
                // the test points, so the region and the points share one X scale.
                double xFact = engineOpPoint.PressRise / engineOpPoint.InletOpData.VolFlowLiquid;
              
                // The four boundary curves are joined in this order into one figure and then
                // closed, so the region is the area enclosed by the outer iso curves and the
                // QT/QTR limits.
                GraphicsPath gp = new GraphicsPath();
                gp.AddLines(isoCurves[0].GetPointFArray(xFact, 1));
                gp.AddLines(qtQtrMaxCurves[qtQtrMaxCurves.Count - 1].GetPointFArray(xFact, 1));
                gp.AddLines(isoCurves[isoCurves.Count - 1].GetPointFArray(xFact, 1, true));
                gp.AddLines(qtQtrMinCurves[0].GetPointFArray(xFact, 1, true));
                gp.CloseFigure();
                Region rgn = new Region(gp);
                
                pSetEnvelopeStatusFromRegion(rgn, engineOpPoint, cfgCharParams, xFact);
            }
            else
            {
                engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.None;
            }
        }

        /// <summary>
        /// Tests twelve points every 30 degrees on an ellipse around the operating point and counts
        /// how many lie inside the region. The radii are percentages of its liquid flow and
        /// pressure rise; for example, flow 100 at 5% gives radX 5, and pressure rise 40 at 10%
        /// gives radY 4. Only X is multiplied by XFact, matching how the region's X was scaled. The
        /// centre point itself is not tested.
        /// </summary>
        private static void pSetEnvelopeStatusFromRegion(Region rgnChar, MPPEngineOpPoint engineOpPoint, 
            MPPCfgCharParams cfg, double XFact)
        {
            double volFlowLiquid = engineOpPoint.InletOpData.VolFlowLiquid;
            double pressRise = engineOpPoint.PressRise;
            
            double radX = volFlowLiquid * cfg.EnvelopeFlowLiquidTolerancePercent / 100;
            double radY = pressRise * cfg.EnvelopePressRiseTolerancePercent / 100;
            float x = 0;
            float y = 0;

            int visibleCount = 0;
            for (int i = 0; i < 12; i++)
            {
                double angle = i * 30 * Math.PI / 180;
                x = (float)((volFlowLiquid + radX * Math.Cos(angle)) * XFact);
                y = (float)(pressRise + radY * Math.Sin(angle));
                if (rgnChar.IsVisible(x, y))
                {
                    visibleCount += 1;
                }
            }

            // All 12 points inside gives OK, 7 to 11 gives CRITICAL, and 6 or fewer gives
            // OFF_RANGE.
            if (visibleCount < 7)
            {
                engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.OFF_RANGE;
            }
            else if (visibleCount < 12)
            {
                engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.CRITICAL;
            }
            else
            {
                engineOpPoint.DisplayStatus = MPPOpPointDisplayStatus.OK;
            }
        }

        /// <summary>
        /// Creates the chart point for an engine operating point and links it back through
        /// PumpCharacteristicPoint. An invisible point gets null, so it keeps no link to a chart
        /// point from an earlier run.
        /// </summary>
        private static void pCreatePumpCharacteristicPoint(MPPPerformanceCalculation perfCalc,
                                    MPPEngineOpPoint engineOpPoint)
        {
            if (!engineOpPoint.Visible)
            {
                engineOpPoint.PumpCharacteristicPoint = null;
                return;
            }

            PcfPumpSpecificPoint pumpCharacteristicPoint =
                new PcfPumpSpecificPoint(PcfPumpPointType.Char_Operating,
                                         PcfPumpDataOrigin.Calculated,
                                         UnitGroupName.VolumeFlow, UnitGroupName.Pressure,
                                         UnitClassName.VolumeFlow, UnitClassName.Pressure,
                                         UnitSign.None, UnitSign.None);

            // X is the inlet liquid flow. Y follows the pressure axis for the type: outlet
            // pressure for IsoInletPress and pressure rise for all other types.
            pumpCharacteristicPoint.SinglePoint.X = engineOpPoint.InletOpData.VolFlowLiquid;
            
            switch (perfCalc.CharacteristicType)
            {
                case MPPCharacteristicType.IsoInletPress:
                    pumpCharacteristicPoint.SinglePoint.Y = engineOpPoint.PressOutlet;
                    break;
                default:
                    pumpCharacteristicPoint.SinglePoint.Y = engineOpPoint.PressRise; 
                    break;
            }

            pumpCharacteristicPoint.SinglePoint.DisplayPropSymbol.SetProperties(
                engineOpPoint.SymbolShape,
                engineOpPoint.Size,
                engineOpPoint.PenWidth,
                engineOpPoint.DashStyle,
                engineOpPoint.Color,
                engineOpPoint.FillColor, 50);

            perfCalc.Ppc.PumpCharacteristic.CharSpecificPoints.Add(pumpCharacteristicPoint);
            
            engineOpPoint.PumpCharacteristicPoint = pumpCharacteristicPoint;
        }

        /// <summary>
        /// Works like the engine overload, but the point is typed as a secondary operating point
        /// and is always plotted at its pressure rise. No link is stored back on the secondary
        /// point, and invisible points are simply skipped.
        /// </summary>
        private static void pCreatePumpCharacteristicPoint(MPPPerformanceCalculation perfCalc,
                                    MPPSecondaryOpPoint secondaryOpPoint)
        {
            if (!secondaryOpPoint.Visible)
            {
                return;
            }

            PcfPumpSpecificPoint pumpCharacteristicPoint =
                new PcfPumpSpecificPoint(PcfPumpPointType.Char_SecondaryOperating,
                                         PcfPumpDataOrigin.Calculated,
                                         UnitGroupName.VolumeFlow, UnitGroupName.Pressure,
                                         UnitClassName.VolumeFlow, UnitClassName.Pressure,
                                         UnitSign.None, UnitSign.None);

            pumpCharacteristicPoint.SinglePoint.X = secondaryOpPoint.VolFlowLiquid;
            pumpCharacteristicPoint.SinglePoint.Y = secondaryOpPoint.PressRise; 
          
            pumpCharacteristicPoint.SinglePoint.DisplayPropSymbol.SetProperties(
                secondaryOpPoint.SymbolShape,
                secondaryOpPoint.Size,
                secondaryOpPoint.PenWidth,
                secondaryOpPoint.DashStyle,
                secondaryOpPoint.Color,
                secondaryOpPoint.FillColor, 50);

            perfCalc.Ppc.PumpCharacteristic.CharSpecificPoints.Add(pumpCharacteristicPoint);
        }

        /// <summary>
        /// Adds one label to each non-virtual curve of a listed type, reading the value from the
        /// curve's parameters with 0 as the fallback. Iso GLR, speed and inlet-pressure curves and
        /// the maximum pressure curve are labelled at their first point. QT/QTR, power and
        /// total-flow curves are labelled at their last point. Curves with no point at the checked
        /// end, and unlisted curve types, get no label.
        /// </summary>
        private static void pCreateCurveLabels(PcfPumpCurveSet curveSet, MPPCfgCharacteristic cfgChar)
        {
            UnitConfig ucfg = MPPSystem.UnitConfigMPP;

            TextLabel textLabel = null;
            string s = "";

            foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
            {
                if (pumpCurve.IsVirtual)
                {
                    continue;
                }

                PcfPumpParamCollection pcfPumpParams = pumpCurve.PumpParams;
                
                if (pumpCurve.CurveType == PcfPumpCurveType.MPPIsoGLR)
                {
                    if (pumpCurve.XYCurve.FirstCurvePoint != null)
                    {
                        double glr = pcfPumpParams.GetVal(PcfPumpParamType.GLRPumpInlet, 0);
                        // The literal letters in the custom format are kept, so for example 1.234
                        // becomes "GLR 1.23".
                        s = glr.ToString("GLR #0.00");

                        pumpCurve.XYCurve.FirstCurvePoint.AddPointLabel(s, FormatStyle.GrayBoxSemiTransparent,
                                 2, pumpCurve.Color, 0, ContentAlignment.BottomRight);
                    }
                }
                else if (pumpCurve.CurveType == PcfPumpCurveType.MPPIsoSpeed)
                {
                    if (pumpCurve.XYCurve.FirstCurvePoint != null)
                    {
                        double pumpSpeed = pcfPumpParams.GetVal(PcfPumpParamType.PumpSpeed, 0);
                        // For example, 2950.4 becomes "2950 rpm".
                        s = pumpSpeed.ToString("#0 rpm");

                        pumpCurve.XYCurve.FirstCurvePoint.AddPointLabel(s, FormatStyle.GrayBoxSemiTransparent,
                                 2, pumpCurve.Color, 0, ContentAlignment.BottomRight);
                    }
                }
                else if (pumpCurve.CurveType == PcfPumpCurveType.MPPIsoInletPress)
                {
                    if (pumpCurve.XYCurve.FirstCurvePoint != null)
                    {
                        double inletPress = pcfPumpParams.GetVal(PcfPumpParamType.PressPumpInlet, 0);
                        double glr = pcfPumpParams.GetVal(PcfPumpParamType.GLRPumpInlet, 0);
                        // Shows the inlet pressure in the configured pressure unit, then the GLR,
                        // separated by a slash.
                        s = string.Format("{0} / {1}", ucfg.UnitSettingPressure.ToStringUnitSignText(inletPress),
                            glr.ToString("GLR #0.00"));

                        pumpCurve.XYCurve.FirstCurvePoint.AddPointLabel(s, FormatStyle.GrayBoxSemiTransparent,
                                 2, pumpCurve.Color, 0, ContentAlignment.BottomRight);
                    }
                }
                else if (pumpCurve.CurveType == PcfPumpCurveType.MPPIsoQTQTRMin)
                {
                    if (pumpCurve.XYCurve.LastCurvePoint != null)
                    {
                        double qtQtr = pcfPumpParams.GetVal(PcfPumpParamType.QtQtrMin, 0);
                        s = qtQtr.ToString("QT/QTR Min #0.00");

                        pumpCurve.XYCurve.LastCurvePoint.AddPointLabel(s, FormatStyle.GrayBoxSemiTransparent,
                                    2, pumpCurve.Color, 0, ContentAlignment.BottomLeft);
                    }
                }
                else if (pumpCurve.CurveType == PcfPumpCurveType.MPPIsoQTQTRMax)
                {
                    if (pumpCurve.XYCurve.LastCurvePoint != null)
                    {
                        double qtQtr = pcfPumpParams.GetVal(PcfPumpParamType.QtQtrMax, 0);
                        s = qtQtr.ToString("QT/QTR Max #0.00");

                        pumpCurve.XYCurve.LastCurvePoint.AddPointLabel(s, FormatStyle.GrayBoxSemiTransparent,
                                    2, pumpCurve.Color, 0, ContentAlignment.BottomLeft);
                    }
                }
                else if (pumpCurve.CurveType == PcfPumpCurveType.MPPIsoPowerHydraulic)
                {
                    if (pumpCurve.XYCurve.LastCurvePoint != null)
                    {
                        s = ucfg.UnitSettingPumpPower.ToStringUnitSignText(pcfPumpParams.GetVal(PcfPumpParamType.PowerRequiredHydraulic, 0));

                        pumpCurve.XYCurve.LastCurvePoint.AddPointLabel(s, FormatStyle.GrayBoxSemiTransparent,
                                    2, pumpCurve.Color, -45, ContentAlignment.TopLeft);
                    }

                }
                else if (pumpCurve.CurveType == PcfPumpCurveType.MPPIsoPowerTotal)
                {
                    if (pumpCurve.XYCurve.LastCurvePoint != null)
                    {
                        s = ucfg.UnitSettingPumpPower.ToStringUnitSignText(pcfPumpParams.GetVal(PcfPumpParamType.PowerRequiredTotal, 0));

                        pumpCurve.XYCurve.LastCurvePoint.AddPointLabel(s, FormatStyle.GrayBoxSemiTransparent,
                                    2, pumpCurve.Color, -45, ContentAlignment.TopLeft);
                    }
                }
                else if (pumpCurve.CurveType == PcfPumpCurveType.MPPTotalVolFlowPumpInlet)
                {
                    if (pumpCurve.XYCurve.LastCurvePoint != null)
                    {
                        s = ucfg.UnitSettingVolumeFlow.ToStringUnitSignText(pcfPumpParams.GetVal(PcfPumpParamType.VolFlowMultiPhasePumpInlet, 0));

                        pumpCurve.XYCurve.LastCurvePoint.AddPointLabel(s, FormatStyle.GrayBoxSemiTransparent,
                                    2, pumpCurve.Color, 0, ContentAlignment.TopLeft);
                    }
                }
                else if (pumpCurve.CurveType == PcfPumpCurveType.MPPMaxPumpPressAllowed)
                {
                    if (pumpCurve.XYCurve.FirstCurvePoint != null)
                    {
                        // The \n splits the label into two lines.
                        s = string.Format("max.design pressure\nrise={0}", ucfg.UnitSettingPressure.ToStringUnitSignText(pcfPumpParams.GetVal(PcfPumpParamType.MaxPumpPressAllowed, 0)));

                        textLabel = pumpCurve.XYCurve.FirstCurvePoint.AddPointLabel(s, FormatStyle.ImportantBoxSemiTransparent,
                                    2, pumpCurve.Color, 0, ContentAlignment.BottomLeft, 
                                    1, 1);
                        textLabel.DisplayPropText.BackOpacity = 70;
                    }
                }
                else if (pumpCurve.CurveType == PcfPumpCurveType.MPPMaxPowerAllowed)
                {
                    if (pumpCurve.XYCurve.LastCurvePoint != null)
                    {
                        // The value shown is the curve's PowerRequiredHydraulic parameter.
                        s = string.Format("max.design\npower={0}", ucfg.UnitSettingPumpPower.ToStringUnitSignText(pcfPumpParams.GetVal(PcfPumpParamType.PowerRequiredHydraulic, 0)));

                        textLabel = pumpCurve.XYCurve.LastCurvePoint.AddPointLabel(s,
                                                FormatStyle.ImportantBoxSemiTransparent, 2, 
                                                pumpCurve.Color, -30, ContentAlignment.BottomLeft);
                        textLabel.DisplayPropText.BackOpacity = 70;
                    }
                }
                else if (pumpCurve.CurveType == PcfPumpCurveType.MPPMaxStagePressRiseAllowed)
                {
                    if (pumpCurve.XYCurve.LastCurvePoint != null)
                    {
                        // With a stage number, for example 3, the text reads "Stage 3:
                        // max.pressure reached."; without one, a generic text is used.
                        if (pcfPumpParams.IsParam(PcfPumpParamType.StageSequenceNo))
                        {
                            s = string.Format("Stage {0}: max.pressure reached.",
                                   pcfPumpParams.GetVal(PcfPumpParamType.StageSequenceNo, 0).ToString("#0"));
                        }
                        else
                        {
                            s = "max.stage pressure reached";
                        }

                        textLabel = pumpCurve.XYCurve.FirstCurvePoint.AddPointLabel(s,
                            FormatStyle.GrayBoxSemiTransparent,
                            2, pumpCurve.Color, 0,
                            ContentAlignment.BottomRight);

                        textLabel.DisplayPropText.BackOpacity = 70;
                    }
                }
            }
        }

        /// <summary>
        /// Gives each curve family its own point-symbol shape: circles for iso curves, a cross for
        /// hydraulic power, rhombs for QT/QTR min/max and a square for total inlet flow. Other
        /// types keep their symbols. After that, every curve point that carries an OpPointCalc
        /// parameter is marked with a filled green circle.
        /// </summary>
        private static void pCreatePointSymbols(PcfPumpCurveSet curveSet, float symbolSizeMM)
        {
            const float angleSym = 0;

            foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
            {
                switch (pumpCurve.CurveType)
                {
                    case PcfPumpCurveType.MPPIsoSpeed:
                    case PcfPumpCurveType.MPPIsoInletPress:
                    case PcfPumpCurveType.MPPIsoGLR:
                        pumpCurve.XYCurve.DisplayProp.SetPointSymbolProperties(
                            SymbolShape.Circle, symbolSizeMM, angleSym, pumpCurve.Color);
                        break;
                    case PcfPumpCurveType.MPPIsoPowerHydraulic:
                        pumpCurve.XYCurve.DisplayProp.SetPointSymbolProperties(
                            SymbolShape.Cross, symbolSizeMM, angleSym, pumpCurve.Color);
                        break;
                    case PcfPumpCurveType.MPPIsoQTQTRMin:
                    case PcfPumpCurveType.MPPIsoQTQTRMax:
                        pumpCurve.XYCurve.DisplayProp.SetPointSymbolProperties(
                            SymbolShape.Rhomb, symbolSizeMM, angleSym, pumpCurve.Color);
                        break;
                    case PcfPumpCurveType.MPPTotalVolFlowPumpInlet:
                        pumpCurve.XYCurve.DisplayProp.SetPointSymbolProperties(
                            SymbolShape.Square, symbolSizeMM, angleSym, pumpCurve.Color);
                        break;
                }
                
                //important opPoints
                SymbolF symbolF = new SymbolF(SymbolShape.CircleFill, symbolSizeMM, angleSym, 
                    DashStyle.Solid, Color.Black,
                    Color.Green, 100);
                // One SymbolF instance is created per curve and shared by all marked points of
                // that curve.
                foreach (XYCurvePoint xyCurvePt in pumpCurve.XYCurve.CurvePoints)
                {
                    MPPEngineOpPoint engineOpPoint = (MPPEngineOpPoint) xyCurvePt.GetParam(PcfPumpParamType.OpPointCalc);
                    if (engineOpPoint != null)
                    {
                        xyCurvePt.PointSymbol = symbolF;
                    }
                }
            }
        }

        #endregion
    }
}
