/*
 * Builds calculated pump curve sets for three kinds of iso family: fixed pump speed, fixed inlet
 * pressure or fixed GLR. Each family is made by sweeping inlet flow, running
 * MPPOpPointCalculator.CalcCurveOpPointEngine on clones of the reference engine op point and
 * keeping the points that converge. From each family it derives QT/QTR min and max curves by
 * finding, on every iso curve, the flow where the configured value is reached and recalculating an
 * op point there. Those points are merged back into their source iso curves, and optional power,
 * flow, limit and per-stage curves are then derived from the merged data. Errors go to the
 * supplied ErrorInfo, and failure returns null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using ZennoRen.NLib.Common;
using static ZennoRen.MPP.MPPCalc.MPPSystem;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// An instance is bound to one MPPPerformanceCalculation. Between calls it keeps only the three
    /// curve collections, which each calculation rebuilds and the special-curve builders read.
    /// </summary>
    internal sealed class MPPCurveSetCalc : PcfBase
    {
        /// <summary>
        /// Supplies the calc configuration, the reference engine op point, the pump engine stages
        /// and the SpecificCurveOpPoints list that merged QT/QTR points are appended to.
        /// </summary>
        private MPPPerformanceCalculation perfCalc;
        private PcfPumpCharacteristic pumpChar;
        /// <summary>
        /// Holds the iso parameter lists for every family, the trimming switches and the visibility
        /// and line style of each optional overlay curve.
        /// </summary>
        private MPPCfgCharacteristic cfgChar;
        /// <summary>
        /// Only its virtual-curve color and dash style are read, in pSetLineProperties.
        /// </summary>
        private MPPCfgVirtualCalc cfgVirtCalc;

        /// <summary>
        /// Holds one entry per QT/QTR min curve that got at least two points, in configured order.
        /// Each point carries a TempXYCurve link to its source iso curve until pMergeXYCurves
        /// clears it.
        /// </summary>
        private XYCurveCollection m_QtQtrMinXYCurves = new XYCurveCollection();
        private XYCurveCollection m_QtQtrMaxXYCurves = new XYCurveCollection();
        /// <summary>
        /// Holds one entry per iso curve, in configured order. pCreateAndAddPumpCurve appends to
        /// it, so index j here also indexes the QT/QTR lookup curves built from it.
        /// </summary>
        private XYCurveCollection m_IsoXYCurves = new XYCurveCollection();

        /// <summary>
        /// Reads the pump characteristic, the characteristic config and the virtual-calc config
        /// from refPerfCalc once and keeps those references for every later calculation.
        /// </summary>
        public MPPCurveSetCalc(MPPPerformanceCalculation refPerfCalc)
        {
            perfCalc = refPerfCalc;
            pumpChar = refPerfCalc.Ppc.PumpCharacteristic;
            cfgChar = refPerfCalc.CalcConfig.CfgCharacteristic;
            cfgVirtCalc = refPerfCalc.CalcConfig.CfgVirtualCalc;
        }

        /// <summary>
        /// Returns the live collection held by the instance, so its contents change on the next
        /// calculation call.
        /// </summary>
        public XYCurveCollection QtQtrMinXYCurves
        {
            get { return m_QtQtrMinXYCurves; }
        }

        public XYCurveCollection QtQtrMaxXYCurves
        {
            get { return m_QtQtrMaxXYCurves; }
        }
        
        public XYCurveCollection IsoXYCurves
        {
            get { return m_IsoXYCurves;}
        }

        /// <summary>
        /// A virtual curve takes its color and dash style from the virtual-curve settings with pen
        /// width 0.0. A real curve uses the iso parameter's own color, width and dash style.
        /// </summary>
        private void pSetLineProperties(PcfPumpCurve pumpCurve, MPPIsoParam isoParam)
        {
            if (pumpCurve.IsVirtual)
            {
                pumpCurve.XYCurve.DisplayProp.SetLineProperties(cfgVirtCalc.VirtualCurvesColor, 0.0f, cfgVirtCalc.VirtualCurvesDashStyle);
            }
            else
            {
                pumpCurve.XYCurve.DisplayProp.SetLineProperties(isoParam.Color, isoParam.PenWidth, isoParam.DashStyle);                
            }
        }

        /// <summary>
        /// Runs in three phases. First it builds one pressure-rise curve per configured pump speed.
        /// Next it builds the QT/QTR min and max curves across those speeds. Last it merges the
        /// QT/QTR points into the speed curves and adds the special curves. It returns null, with
        /// the reason in errInfo, if any speed yields fewer than two converged points, if a curve
        /// type is rejected or if an exception is thrown.
        /// </summary>
        public PcfPumpCurveSet CalcPumpCurveSet_IsoSpeed(ErrorInfo errInfo)
        {
            try
            {
                // The curve set is local, so the caller sees nothing unless every step succeeds.
                PcfPumpCurveSet curveSet = new PcfPumpCurveSet(PcfPumpCurveSetType.CalculatedPumpCurveSet, pumpChar);

                // It is cleared first so that the appends made by pCreateAndAddPumpCurve start a
                // fresh index sequence, which the QT/QTR loops rely on when they pair
                // IsoXYCurves[j] with lookup curve j.
                IsoXYCurves.Clear();

                for (int i = 0; i < cfgChar.IsoParamsSpeed.Count; i++)
                {
                    MPPIsoParam isoParam = cfgChar.IsoParamsSpeed[i];
                    double pumpSpeed = isoParam.IsoValue;
                    XYCurve isoXYCurve = new XYCurve();

                    // The flow interval limits depend on the speed of this curve, so they are
                    // recomputed for every iso value.
                    MPPFlowIntervalDef intDef = new MPPFlowIntervalDef(perfCalc, pumpSpeed);

                    // Each dimensionless step x becomes an inlet multiphase volume flow of x *
                    // PhiFactor. For example, PhiMin 0.1, DeltaPhi 0.1 and PhiFactor 50 give flows
                    // 5, 10, 15 and so on up to PhiMax * 50.
                    for (double x = intDef.PhiMin; x <= intDef.PhiMax; x += intDef.DeltaPhi)
                    {
                        // Each sample starts from CloneWithOpData of the reference op point with
                        // type CurveOpPoint. Only the speed and the flow are then overridden, and
                        // the reference GLR is kept.
                        MPPEngineOpPoint pointEngine = perfCalc.CalcConfig.ReferenceEngineOpPoint.CloneWithOpData(MPPOpPointType.CurveOpPoint);
                        pointEngine.PumpSpeed = pumpSpeed;

                        double curVolFlowInlet = x * intDef.PhiFactor;
                        pointEngine.InletOpData.Init_ByVolFlowMultiPhase(pointEngine.InletOpData.GLR, curVolFlowInlet);

                        // Samples that fail to calculate are dropped silently, so a curve can have
                        // gaps or fewer points than steps.
                        bool ok = MPPOpPointCalculator.CalcCurveOpPointEngine(pointEngine, perfCalc);

                        if (ok)
                        {
                            // X is the liquid inlet flow and Y is the pressure rise. The whole op
                            // point is attached as OpPointCalc, because the QT/QTR lookups and the
                            // later merges read their values from it.
                            isoXYCurve.AddCurvePoint(pointEngine.VolFlowLiquidInlet, pointEngine.PressRise, PcfPumpParamType.OpPointCalc, pointEngine);
                        }
                    }

                    // Any speed with fewer than two converged points aborts the whole set.
                    // IsoXYCurves still holds the curves appended so far until the next call
                    // clears it.
                    if (isoXYCurve.PtNo < 2)
                    {
                        errInfo.AddError("Cannot calculate PumpCurve for PumpSpeed = {0}", pumpSpeed);
                        return null;
                    }

                    // Besides adding the pump curve, this appends isoXYCurve to IsoXYCurves and
                    // tags it with the PumpSpeed parameter that the QT/QTR loops read back. Here
                    // PtNo is at least 2, so the append always happens.
                    if (!pCreateAndAddPumpCurve(curveSet, PcfPumpCurveType.MPPIsoSpeed, isoXYCurve, isoParam, 0.0, errInfo))
                    {
                        return null;
                    }
                }

                // This can be reached only when IsoParamsSpeed is empty, because every pass of the
                // loop above either adds a curve or returns.
                if (curveSet.PumpCurves.Count == 0)
                {
                    errInfo.AddError("No PumpCurves created.");
                    return null;                    
                }

                // For each iso curve it builds a lookup curve of QtQtrMin, and one of QtQtrMax,
                // against inlet multiphase flow, sorted by flow. Lookup index j matches
                // IsoXYCurves[j] because both follow the same order.
                XYCurveCollection qtQtrMinLiquidXYCurves = new XYCurveCollection();
                XYCurveCollection qtQtrMaxLiquidXYCurves = new XYCurveCollection();

                foreach (XYCurve isoCurve in IsoXYCurves)
                {
                    qtQtrMinLiquidXYCurves.Add(pCreateXYCurveFromParam(isoCurve, PcfPumpParamType.VolFlowMultiPhasePumpInlet, PcfPumpParamType.QtQtrMin));
                    qtQtrMaxLiquidXYCurves.Add(pCreateXYCurveFromParam(isoCurve, PcfPumpParamType.VolFlowMultiPhasePumpInlet, PcfPumpParamType.QtQtrMax));
                }

                // These are cleared only now, because pCreateAndAddPumpCurve refills them for the
                // QT/QTR types below. After an early null return above they still hold the
                // previous run's curves.
                QtQtrMinXYCurves.Clear();
                QtQtrMaxXYCurves.Clear();

                for (int i = 0; i < cfgChar.IsoParamsQTQTRMin.Count; i++)
                {
                    MPPIsoParam isoParam = cfgChar.IsoParamsQTQTRMin[i];
                    double qtQtrMinVal = isoParam.IsoValue;

                    // There is one curve per configured QT/QTR min value, and it takes at most one
                    // point from each iso curve, in iso order.
                    XYCurve qtQtrMinMinXYCurve = new XYCurve();

                    for (int j = 0; j < IsoXYCurves.Count; j++)
                    {
                        double lQtQtrDesQDblPmpSinlet = 0.0;

                        // IntPolXVal returns the inlet multiphase flow at which this iso curve's
                        // QtQtrMin equals the configured value. When it returns false, this speed
                        // simply contributes no point.
                        if (qtQtrMinLiquidXYCurves[j].IntPolXVal(qtQtrMinVal, ref lQtQtrDesQDblPmpSinlet))
                        {
                            // This reads back the PumpSpeed tag that pCreateAndAddPumpCurve put on
                            // the iso curve; 0.0 is only the fallback for a missing tag.
                            double pumpSpeed = IsoXYCurves[j].GetParamVal(PcfPumpParamType.PumpSpeed, 0.0);
                            MPPEngineOpPoint pointEngine = perfCalc.CalcConfig.ReferenceEngineOpPoint.CloneWithOpData(MPPOpPointType.CurveOpPoint);
                            pointEngine.PumpSpeed = pumpSpeed;           
                        
                            // The interpolated flow is used as a real operating input at the
                            // reference GLR, so the point's pressure comes from a full
                            // recalculation rather than from interpolation.
                            pointEngine.InletOpData.Init_ByVolFlowMultiPhase(pointEngine.InletOpData.GLR, lQtQtrDesQDblPmpSinlet);
                            
                            if (MPPOpPointCalculator.CalcCurveOpPointEngine(pointEngine, perfCalc))
                            {
                                // For example, a value of 0.5 at 3000 rpm gives the title "QT/QTR
                                // Min=0.50 / Speed=3000 rpm".
                                pointEngine.DisplayTitle = string.Format("QT/QTR Min={0} / Speed={1}", qtQtrMinVal.ToString("#0.00"), pointEngine.PumpSpeed.ToString("#0 rpm"));
                                // TempXYCurve remembers which iso curve produced this point.
                                // pMergeXYCurves uses it to insert the same op point into that iso
                                // curve and then sets it to null.
                                qtQtrMinMinXYCurve.AddCurvePoint(pointEngine.VolFlowLiquidInlet, pointEngine.PressRise, PcfPumpParamType.OpPointCalc, pointEngine).TempXYCurve = IsoXYCurves[j];
                            }                            
                        }
                    }

                    // A QT/QTR curve with fewer than two points is skipped with a message and does
                    // not fail the set. Only a rejected curve type leads to the null return.
                    if (!pCreateAndAddPumpCurve(curveSet, PcfPumpCurveType.MPPIsoQTQTRMin, qtQtrMinMinXYCurve, isoParam, 0.0, errInfo))
                    {
                        return null;
                    }                    
                }

                // This mirrors the min loop, but uses the QtQtrMax lookup curves and the QTQTRMax
                // iso parameters.
                for (int i = 0; i < cfgChar.IsoParamsQTQTRMax.Count; i++)
                {
                    MPPIsoParam isoParam = cfgChar.IsoParamsQTQTRMax[i];
                    double qtQtrMaxVal = isoParam.IsoValue;

                    XYCurve qtQtrMaxMaxXYCurve = new XYCurve();

                    for (int j = 0; j < IsoXYCurves.Count; j++)
                    {
                        double lQtQtrDesQDblPmpSinlet = 0.0;

                        if (qtQtrMaxLiquidXYCurves[j].IntPolXVal(qtQtrMaxVal, ref lQtQtrDesQDblPmpSinlet))
                        {
                            double pumpSpeed = IsoXYCurves[j].GetParamVal(PcfPumpParamType.PumpSpeed, 0.0);
                            MPPEngineOpPoint pointEngine = perfCalc.CalcConfig.ReferenceEngineOpPoint.CloneWithOpData(MPPOpPointType.CurveOpPoint);
                            pointEngine.PumpSpeed = pumpSpeed;

                            pointEngine.InletOpData.Init_ByVolFlowMultiPhase(pointEngine.InletOpData.GLR, lQtQtrDesQDblPmpSinlet);

                            if (MPPOpPointCalculator.CalcCurveOpPointEngine(pointEngine, perfCalc))
                            {
                                pointEngine.DisplayTitle = string.Format("QT/QTR Max={0} / Speed={1}", qtQtrMaxVal.ToString("#0.00"), pointEngine.PumpSpeed.ToString("#0 rpm"));
                                // The point is linked to its source iso curve in the same way as
                                // the min points, for the merge below.
                                XYCurvePoint addedPoint = qtQtrMaxMaxXYCurve.AddCurvePoint(pointEngine.VolFlowLiquidInlet, pointEngine.PressRise, PcfPumpParamType.OpPointCalc, pointEngine);
                                addedPoint.TempXYCurve = IsoXYCurves[j];
                            }
                        }
                    }

                    if (!pCreateAndAddPumpCurve(curveSet, PcfPumpCurveType.MPPIsoQTQTRMax, qtQtrMaxMaxXYCurve, isoParam, 0.0, errInfo))
                    {
                        return null;
                    }
                }

                // This must run after both QT/QTR loops, because it consumes every TempXYCurve
                // link. The false argument selects pressure rise as the y value, matching this
                // family's iso curves.
                pMergeXYCurves(IsoXYCurves, QtQtrMinXYCurves, QtQtrMaxXYCurves, false);
                // This must follow the merge, because the special curves are derived from iso
                // curves that now include the QT/QTR intersection points.
                pAddSpecialCurves(curveSet);

                return curveSet;
            }
            catch (Exception e)
            {
                // Any exception thrown by this method or its helpers is recorded in errInfo and
                // turned into a null result.
                errInfo.AddException(e);
                return null;
            }
        }

        /// <summary>
        /// Uses the same three-phase scheme as CalcPumpCurveSet_IsoSpeed, but each iso curve fixes
        /// the inlet pressure and runs at the reference pump speed. Points are plotted as liquid
        /// inlet flow against outlet pressure rather than pressure rise. The GLR and the gas
        /// density are rescaled from the reference op point for every pressure, both in the sweep
        /// and in the QT/QTR recalculations.
        /// </summary>
        public PcfPumpCurveSet CalcPumpCurveSet_IsoInletPress(ErrorInfo errInfo)
        {
            try
            {
                PcfPumpCurveSet curveSet = new PcfPumpCurveSet(PcfPumpCurveSetType.CalculatedPumpCurveSet, pumpChar);

                // These reference values are read once. Every per-pressure GLR and gas density
                // below is scaled from them.
                double refGLR = perfCalc.CalcConfig.ReferenceEngineOpPoint.InletOpData.GLR;
                double refPressInlet = perfCalc.CalcConfig.ReferenceEngineOpPoint.PressInlet;
                double refDensGas = perfCalc.CalcConfig.ReferenceEngineOpPoint.InletOpData.FluidProperties.DensityGas;

                IsoXYCurves.Clear();

                for (int i = 0; i < cfgChar.IsoParamsInletPress.Count; i++)
                {
                    MPPIsoParam isoParam = cfgChar.IsoParamsInletPress[i];
                    double curInletPress = isoParam.IsoValue;
                    // GLR scales inversely with inlet pressure and gas density scales directly
                    // with it. For example, with a reference GLR of 0.6 at 20 bar, an inlet
                    // pressure of 40 bar gives a GLR of 0.3 and doubles the gas density.
                    double curInletGLR = refGLR * refPressInlet / curInletPress;
                    double curInletDensGas = refDensGas * curInletPress / refPressInlet;

                    XYCurve isoXYCurve = new XYCurve();

                    // Speed is not varied in this family, so the flow interval is computed once
                    // per curve at the reference speed.
                    MPPFlowIntervalDef intDef = new MPPFlowIntervalDef(perfCalc, perfCalc.CalcConfig.ReferenceEngineOpPoint.PumpSpeed);

                    for (double x = intDef.PhiMin; x <= intDef.PhiMax; x += intDef.DeltaPhi)
                    {
                        MPPEngineOpPoint pointEngine = perfCalc.CalcConfig.ReferenceEngineOpPoint.CloneWithOpData(MPPOpPointType.CurveOpPoint);

                        // Inlet pressure and gas density are set on the clone before
                        // Init_ByVolFlowMultiPhase is called. The QT/QTR loops below keep this
                        // same order.
                        pointEngine.PressInlet = curInletPress;
                        pointEngine.InletOpData.FluidProperties.RefreshDependencies_CalcData(curInletDensGas);    
    
                        double curVolFlowInlet = x * intDef.PhiFactor;
                        pointEngine.InletOpData.Init_ByVolFlowMultiPhase(curInletGLR, curVolFlowInlet);

                        bool ok = MPPOpPointCalculator.CalcCurveOpPointEngine(pointEngine, perfCalc);

                        if (ok)
                        {
                            // Y is the outlet pressure here, because each curve has a different
                            // inlet pressure. pMergeXYCurves is later called with true to match.
                            isoXYCurve.AddCurvePoint(pointEngine.VolFlowLiquidInlet, pointEngine.PressOutlet, PcfPumpParamType.OpPointCalc, pointEngine);
                        }
                    }

                    if (isoXYCurve.PtNo < 2)
                    {
                        errInfo.AddError("Cannot calculate PumpCurve for InletPressure = {0}", curInletPress);
                        return null;
                    }

                    // curInletGLR is passed along so that the pump curve also records the GLR that
                    // applies at its inlet pressure.
                    if (!pCreateAndAddPumpCurve(curveSet, PcfPumpCurveType.MPPIsoInletPress, isoXYCurve, isoParam, curInletGLR, errInfo))
                    {
                        return null;
                    }
                }

                if (curveSet.PumpCurves.Count == 0)
                {
                    errInfo.AddError("No PumpCurves created.");
                    return null;
                }

                XYCurveCollection qtQtrMinLiquidXYCurves = new XYCurveCollection();
                XYCurveCollection qtQtrMaxLiquidXYCurves = new XYCurveCollection();

                foreach (XYCurve isoCurve in IsoXYCurves)
                {
                    qtQtrMinLiquidXYCurves.Add(pCreateXYCurveFromParam(isoCurve, PcfPumpParamType.VolFlowMultiPhasePumpInlet, PcfPumpParamType.QtQtrMin));
                    qtQtrMaxLiquidXYCurves.Add(pCreateXYCurveFromParam(isoCurve, PcfPumpParamType.VolFlowMultiPhasePumpInlet, PcfPumpParamType.QtQtrMax));
                }

                QtQtrMinXYCurves.Clear();
                QtQtrMaxXYCurves.Clear();

                for (int i = 0; i < cfgChar.IsoParamsQTQTRMin.Count; i++)
                {
                    MPPIsoParam isoParam = cfgChar.IsoParamsQTQTRMin[i];
                    double qtQtrMinVal = isoParam.IsoValue;

                    XYCurve qtQtrMinMinXYCurve = new XYCurve();

                    for (int j = 0; j < IsoXYCurves.Count; j++)
                    {
                        double lQtQtrDesQDblPmpSinlet = 0.0;

                        if (qtQtrMinLiquidXYCurves[j].IntPolXVal(qtQtrMinVal, ref lQtQtrDesQDblPmpSinlet))
                        {
                            // The pressure comes from the iso curve's PressPumpInlet tag rather
                            // than from the config list. The GLR and gas density are then
                            // recomputed with the same formulas as in the sweep.
                            double curInletPress = IsoXYCurves[j].GetParamVal(PcfPumpParamType.PressPumpInlet, 0.0);
                            MPPEngineOpPoint pointEngine = perfCalc.CalcConfig.ReferenceEngineOpPoint.CloneWithOpData(MPPOpPointType.CurveOpPoint);

                            pointEngine.PressInlet = curInletPress;
                            double curInletDensGas = refDensGas * pointEngine.PressInlet / refPressInlet;
                            pointEngine.InletOpData.FluidProperties.RefreshDependencies_CalcData(curInletDensGas);

                            double curInletGLR = refGLR * refPressInlet / pointEngine.PressInlet;
                            pointEngine.InletOpData.Init_ByVolFlowMultiPhase(curInletGLR, lQtQtrDesQDblPmpSinlet);

                            if (MPPOpPointCalculator.CalcCurveOpPointEngine(pointEngine, perfCalc))
                            {
                                // For example, 0.5 at 30 bar with a GLR of 0.4 gives the title
                                // "QT/QTR Min=0.50 / (Inlet.Press.=30.00 bar, GLR=0.40)".
                                pointEngine.DisplayTitle = string.Format("QT/QTR Min={0} / (Inlet.Press.={1}, GLR={2})", qtQtrMinVal.ToString("#0.00"),
                                                                                                                         curInletPress.ToString("#0.00 bar"),
                                                                                                                         curInletGLR.ToString("#0.00"));
                // The point is plotted against outlet pressure, like its source iso curve, and
                // linked to that curve for the merge.
                qtQtrMinMinXYCurve.AddCurvePoint(pointEngine.VolFlowLiquidInlet, pointEngine.PressOutlet, PcfPumpParamType.OpPointCalc, pointEngine).TempXYCurve = IsoXYCurves[j];                                
                            }
                        }
                    }

                    if (!pCreateAndAddPumpCurve(curveSet, PcfPumpCurveType.MPPIsoQTQTRMin, qtQtrMinMinXYCurve, isoParam, 0.0, errInfo))
                    {
                        return null;
                    }
                }

                for (int i = 0; i < cfgChar.IsoParamsQTQTRMax.Count; i++)
                {
                    MPPIsoParam isoParam = cfgChar.IsoParamsQTQTRMax[i];
                    double qtQtrMaxVal = isoParam.IsoValue;

                    XYCurve qtQtrMaxMaxXYCurve = new XYCurve();

                    for (int j = 0; j < IsoXYCurves.Count; j++)
                    {
                        double lQtQtrDesQDblPmpSinlet = 0.0;

                        if (qtQtrMaxLiquidXYCurves[j].IntPolXVal(qtQtrMaxVal, ref lQtQtrDesQDblPmpSinlet))
                        {
                            // This mirrors the min loop: the tagged inlet pressure drives the gas
                            // density and GLR recomputation before the op point is calculated.
                            double curInletPress = IsoXYCurves[j].GetParamVal(PcfPumpParamType.PressPumpInlet, 0.0);
                            MPPEngineOpPoint pointEngine = perfCalc.CalcConfig.ReferenceEngineOpPoint.CloneWithOpData(MPPOpPointType.CurveOpPoint);

                            pointEngine.PressInlet = curInletPress;
                            double curInletDensGas = refDensGas * pointEngine.PressInlet / refPressInlet;
                            pointEngine.InletOpData.FluidProperties.RefreshDependencies_CalcData(curInletDensGas);
                            
                            double curInletGLR = refGLR * refPressInlet / pointEngine.PressInlet;
                            pointEngine.InletOpData.Init_ByVolFlowMultiPhase(curInletGLR, lQtQtrDesQDblPmpSinlet);

                            if (MPPOpPointCalculator.CalcCurveOpPointEngine(pointEngine, perfCalc))
                            {
                                pointEngine.DisplayTitle = string.Format("QT/QTR Max={0} / (Inlet.Press.={1}, GLR={2})", qtQtrMaxVal.ToString("#0.00"),
                                                                                                                         curInletPress.ToString("#0.00 bar"),
                                                                                                                         curInletGLR.ToString("#0.00"));
                                XYCurvePoint addedPoint = qtQtrMaxMaxXYCurve.AddCurvePoint(pointEngine.VolFlowLiquidInlet, pointEngine.PressOutlet, PcfPumpParamType.OpPointCalc, pointEngine);
                                addedPoint.TempXYCurve = IsoXYCurves[j];
                            }
                        }
                    }

                    if (!pCreateAndAddPumpCurve(curveSet, PcfPumpCurveType.MPPIsoQTQTRMax, qtQtrMaxMaxXYCurve, isoParam, 0.0, errInfo))
                    {
                        return null;
                    }
                }

                // True makes the merged points use the outlet pressure, which is the y axis of
                // these iso curves.
                pMergeXYCurves(IsoXYCurves, QtQtrMinXYCurves, QtQtrMaxXYCurves, true);
                
                pAddSpecialCurves(curveSet);

                return curveSet;
            }
            catch (Exception e)
            {
                errInfo.AddException(e);
                return null;
            }
        }

        /// <summary>
        /// Uses the same scheme with each iso curve at a fixed GLR, at the reference speed and the
        /// reference inlet pressure, and with pressure rise as y. The iso value replaces the
        /// reference GLR in Init_ByVolFlowMultiPhase, and no fluid properties are adjusted.
        /// </summary>
        public PcfPumpCurveSet CalcPumpCurveSet_IsoGLR(ErrorInfo errInfo)
        {
            try
            {
                PcfPumpCurveSet curveSet = new PcfPumpCurveSet(PcfPumpCurveSetType.CalculatedPumpCurveSet, pumpChar);

                IsoXYCurves.Clear();

                for (int i = 0; i < cfgChar.IsoParamsGLR.Count; i++)
                {
                    MPPIsoParam isoParam = cfgChar.IsoParamsGLR[i];
                    double gasLiquidRatio = isoParam.IsoValue;
                    XYCurve isoXYCurve = new XYCurve();

                    // Only the GLR changes between curves, so every curve uses the flow interval
                    // for the reference speed.
                    MPPFlowIntervalDef intDef = new MPPFlowIntervalDef(perfCalc, perfCalc.CalcConfig.ReferenceEngineOpPoint.PumpSpeed);

                    for (double x = intDef.PhiMin; x <= intDef.PhiMax; x += intDef.DeltaPhi)
                    {
                        MPPEngineOpPoint pointEngine = perfCalc.CalcConfig.ReferenceEngineOpPoint.CloneWithOpData(MPPOpPointType.CurveOpPoint);

                        double curVolFlowInlet = x * intDef.PhiFactor;
                        // The configured GLR goes straight into the flow initialisation of each
                        // clone, in place of the reference GLR.
                        pointEngine.InletOpData.Init_ByVolFlowMultiPhase(gasLiquidRatio, curVolFlowInlet);

                        bool ok = MPPOpPointCalculator.CalcCurveOpPointEngine(pointEngine, perfCalc);

                        if (ok)
                        {
                            isoXYCurve.AddCurvePoint(pointEngine.VolFlowLiquidInlet, pointEngine.PressRise, PcfPumpParamType.OpPointCalc, pointEngine);
                        }
                    }

                    if (isoXYCurve.PtNo < 2)
                    {
                        errInfo.AddError("Cannot calculate PumpCurve for GLR = {0}", gasLiquidRatio);
                        return null;
                    }

                    if (!pCreateAndAddPumpCurve(curveSet, PcfPumpCurveType.MPPIsoGLR, isoXYCurve, isoParam, 0.0, errInfo))
                    {
                        return null;
                    }
                }

                if (curveSet.PumpCurves.Count == 0)
                {
                    errInfo.AddError("No PumpCurves created.");
                    return null;
                }

                XYCurveCollection qtQtrMinLiquidXYCurves = new XYCurveCollection();
                XYCurveCollection qtQtrMaxLiquidXYCurves = new XYCurveCollection();

                foreach (XYCurve isoCurve in IsoXYCurves)
                {
                    qtQtrMinLiquidXYCurves.Add(pCreateXYCurveFromParam(isoCurve, PcfPumpParamType.VolFlowMultiPhasePumpInlet, PcfPumpParamType.QtQtrMin));
                    qtQtrMaxLiquidXYCurves.Add(pCreateXYCurveFromParam(isoCurve, PcfPumpParamType.VolFlowMultiPhasePumpInlet, PcfPumpParamType.QtQtrMax));
                }

                QtQtrMinXYCurves.Clear();
                QtQtrMaxXYCurves.Clear();

                for (int i = 0; i < cfgChar.IsoParamsQTQTRMin.Count; i++)
                {
                    MPPIsoParam isoParam = cfgChar.IsoParamsQTQTRMin[i];
                    double qtQtrMinVal = isoParam.IsoValue;

                    XYCurve qtQtrMinMinXYCurve = new XYCurve();

                    for (int j = 0; j < IsoXYCurves.Count; j++)
                    {
                        double lQtQtrDesQDblPmpSinlet = 0.0;

                        if (qtQtrMinLiquidXYCurves[j].IntPolXVal(qtQtrMinVal, ref lQtQtrDesQDblPmpSinlet))
                        {
                            // The GLR is read back from the GLRPumpInlet tag that
                            // pCreateAndAddPumpCurve added to the iso curve.
                            double gasLiquidRatio  = IsoXYCurves[j].GetParamVal(PcfPumpParamType.GLRPumpInlet, 0.0);
                            MPPEngineOpPoint pointEngine = perfCalc.CalcConfig.ReferenceEngineOpPoint.CloneWithOpData(MPPOpPointType.CurveOpPoint);
                            pointEngine.InletOpData.Init_ByVolFlowMultiPhase(gasLiquidRatio, lQtQtrDesQDblPmpSinlet);

                            if (MPPOpPointCalculator.CalcCurveOpPointEngine(pointEngine, perfCalc))
                            {
                                // For example, 0.5 at a GLR of 0.40 gives the title "QT/QTR
                                // Min=0.50 / GLR=0.40".
                                pointEngine.DisplayTitle = string.Format("QT/QTR Min={0} / GLR={1}", qtQtrMinVal.ToString("#0.00"), gasLiquidRatio.ToString("#0.00"));
                                qtQtrMinMinXYCurve.AddCurvePoint(pointEngine.VolFlowLiquidInlet, pointEngine.PressRise, PcfPumpParamType.OpPointCalc, pointEngine).TempXYCurve = IsoXYCurves[j];
                            }
                        }
                    }

                    if (!pCreateAndAddPumpCurve(curveSet, PcfPumpCurveType.MPPIsoQTQTRMin, qtQtrMinMinXYCurve, isoParam, 0.0, errInfo))
                    {
                        return null;
                    }
                }

                for (int i = 0; i < cfgChar.IsoParamsQTQTRMax.Count; i++)
                {
                    MPPIsoParam isoParam = cfgChar.IsoParamsQTQTRMax[i];
                    double qtQtrMaxVal = isoParam.IsoValue;

                    XYCurve qtQtrMaxMaxXYCurve = new XYCurve();

                    for (int j = 0; j < IsoXYCurves.Count; j++)
                    {
                        double lQtQtrDesQDblPmpSinlet = 0.0;

                        if (qtQtrMaxLiquidXYCurves[j].IntPolXVal(qtQtrMaxVal, ref lQtQtrDesQDblPmpSinlet))
                        {
                            // This mirrors the min loop, using the QtQtrMax lookup curves and the
                            // GLR tag of iso curve j.
                            double gasLiquidRatio = IsoXYCurves[j].GetParamVal(PcfPumpParamType.GLRPumpInlet, 0.0);
                            MPPEngineOpPoint pointEngine = perfCalc.CalcConfig.ReferenceEngineOpPoint.CloneWithOpData(MPPOpPointType.CurveOpPoint);

                            pointEngine.InletOpData.Init_ByVolFlowMultiPhase(gasLiquidRatio, lQtQtrDesQDblPmpSinlet);

                            if (MPPOpPointCalculator.CalcCurveOpPointEngine(pointEngine, perfCalc))
                            {
                                pointEngine.DisplayTitle = string.Format("QT/QTR Max={0} / GLR={1}", qtQtrMaxVal.ToString("#0.00"), gasLiquidRatio.ToString("#0.00"));
                                XYCurvePoint addedPoint = qtQtrMaxMaxXYCurve.AddCurvePoint(pointEngine.VolFlowLiquidInlet, pointEngine.PressRise, PcfPumpParamType.OpPointCalc, pointEngine);
                                addedPoint.TempXYCurve = IsoXYCurves[j];
                            }
                        }
                    }

                    pCreateAndAddPumpCurve(curveSet, PcfPumpCurveType.MPPIsoQTQTRMax, qtQtrMaxMaxXYCurve, isoParam, 0.0, errInfo);
                }

                pMergeXYCurves(IsoXYCurves, QtQtrMinXYCurves, QtQtrMaxXYCurves, false);
                pAddSpecialCurves(curveSet);

                return curveSet;
            }
            catch (Exception e)
            {
                errInfo.AddException(e);
                return null;
            }
        }

        /// <summary>
        /// Inserts every QT/QTR point back into the iso curve it was computed on. The x value is
        /// the op point's InletOpData.VolFlowLiquid, and the y value is the outlet pressure or the
        /// pressure rise, chosen by usePressOutlet. Each point's TempXYCurve link is read and then
        /// cleared, so the method depends on the links set by the calc methods just before it.
        /// </summary>
        private void pMergeXYCurves(XYCurveCollection isoXYCurves, XYCurveCollection qtQtrMinXYCurves, XYCurveCollection qtQtrMaxXYCurves, bool usePressOutlet)
        {
            for (int i = 0; i < qtQtrMinXYCurves.Count; i++)
            {
                foreach (XYCurvePoint qtQtrMinMinPnt in qtQtrMinXYCurves[i].CurvePoints)
                {
                    MPPEngineOpPoint qtQtrMinMinPntEngine = (MPPEngineOpPoint)qtQtrMinMinPnt.GetParam(PcfPumpParamType.OpPointCalc);
                    // The y value is taken again from the op point itself rather than from the
                    // QT/QTR curve, so it matches the axis of the target iso curve.
                    double qtQtrMinMinPntPress = usePressOutlet ? qtQtrMinMinPntEngine.PressOutlet : qtQtrMinMinPntEngine.PressRise;
                    XYCurve refQtQtrMinIsoCurveEngine = qtQtrMinMinPnt.TempXYCurve;
                    qtQtrMinMinPnt.TempXYCurve = null;

                    // Trimming applies only to the first configured min curve (index 0), whose
                    // points go in through AddCurvePoint_ByXMin. Every other point is inserted in
                    // ascending x order.
                    if (cfgChar.CfgCharParams.TrimIsoCurvesToQtrMin && i == 0)
                    {
                        refQtQtrMinIsoCurveEngine.AddCurvePoint_ByXMin(qtQtrMinMinPntEngine.InletOpData.VolFlowLiquid, qtQtrMinMinPntPress, PcfPumpParamType.OpPointCalc, qtQtrMinMinPntEngine);
                    }
                    else
                    {
                        refQtQtrMinIsoCurveEngine.AddCurvePoint_SortXAsc(qtQtrMinMinPntEngine.InletOpData.VolFlowLiquid, qtQtrMinMinPntPress, PcfPumpParamType.OpPointCalc, qtQtrMinMinPntEngine);
                    }

                    // Only points for which neither the iso curve nor the QT/QTR curve is virtual
                    // are published to perfCalc.SpecificCurveOpPoints.
                    if (!refQtQtrMinIsoCurveEngine.IsVirtual && !qtQtrMinXYCurves[i].IsVirtual)
                    {
                        perfCalc.SpecificCurveOpPoints.Add(qtQtrMinMinPntEngine);
                    }
                }
            }

            for (int i = 0; i < qtQtrMaxXYCurves.Count; i++)
            {
                foreach (XYCurvePoint qtQtrMaxMaxPnt in qtQtrMaxXYCurves[i].CurvePoints)
                {
                    MPPEngineOpPoint qtQtrMaxMaxPntEngine = (MPPEngineOpPoint)qtQtrMaxMaxPnt.GetParam(PcfPumpParamType.OpPointCalc);
                    double qtQtrMaxMaxPntPress = usePressOutlet ? qtQtrMaxMaxPntEngine.PressOutlet : qtQtrMaxMaxPntEngine.PressRise;
                    
                    XYCurve refQtQtrMaxIsoCurveEngine = qtQtrMaxMaxPnt.TempXYCurve;
                    qtQtrMaxMaxPnt.TempXYCurve = null;

                    // For the max curves, trimming applies to the last configured curve instead of
                    // the first.
                    if (cfgChar.CfgCharParams.TrimIsoCurvesToQtrMax && i == (qtQtrMaxXYCurves.Count - 1))
                    {
                        refQtQtrMaxIsoCurveEngine.AddCurvePoint_ByXMax(qtQtrMaxMaxPntEngine.InletOpData.VolFlowLiquid, qtQtrMaxMaxPntPress, PcfPumpParamType.OpPointCalc, qtQtrMaxMaxPntEngine);
                    }
                    else
                    {
                        refQtQtrMaxIsoCurveEngine.AddCurvePoint_SortXAsc(qtQtrMaxMaxPntEngine.InletOpData.VolFlowLiquid, qtQtrMaxMaxPntPress, PcfPumpParamType.OpPointCalc, qtQtrMaxMaxPntEngine);
                    }

                    if (!refQtQtrMaxIsoCurveEngine.IsVirtual && !qtQtrMaxXYCurves[i].IsVirtual)
                    {
                        perfCalc.SpecificCurveOpPoints.Add(qtQtrMaxMaxPntEngine);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes points of the inner QT/QTR curves that fall outside a closed polygon. The
        /// polygon is outlined by the first min curve, the last max curve and the end points of the
        /// inner curves. The two boundary curves themselves are never trimmed. The method needs
        /// both collections to be non-empty and the boundary curves to have points.
        /// </summary>
        private void pTrimQtQtrCurves(XYCurveCollection qtQtrMinXYCurves, XYCurveCollection qtQtrMaxXYCurves)
        {
            //-> trim curves for minimum and maximum continuous flow boundary

            //>min QT/QTR
            XYCurve qtQtrMinCurve = qtQtrMinXYCurves[0];

            // The first and last points of the boundary min curve, and below them those of the
            // boundary max curve, serve as the reference corners for the slopes and for the chain
            // filters.
            double lad1stPtXVal = qtQtrMinCurve.FirstCurvePoint.X;
            double lad1stPtYVal = qtQtrMinCurve.FirstCurvePoint.Y;
            double laLstPtXVal = qtQtrMinCurve.LastCurvePoint.X;
            double laLstPtYVal = qtQtrMinCurve.LastCurvePoint.Y;


            //>max QT/QTR
            XYCurve qtQtrMaxCurve = qtQtrMaxXYCurves[qtQtrMaxXYCurves.Count - 1]; 

            double lbd1stPtXVal = qtQtrMaxCurve.FirstCurvePoint.X;
            double lbd1stPtYVal = qtQtrMaxCurve.FirstCurvePoint.Y;
            double lbdLstPtXVal = qtQtrMaxCurve.LastCurvePoint.X;
            double lbdLstPtYVal = qtQtrMaxCurve.LastCurvePoint.Y;

            // Each corner's y/x ratio is taken, with 0 used for x <= 0 to avoid dividing by zero.
            // For example, corners (10,40), (20,60), (15,45) and (30,60) give 4, 3, 3 and 2, which
            // average to 3.0.
            double l1stPunSlope = lad1stPtXVal > 0.0 ? lad1stPtYVal / lad1stPtXVal : 0.0;
            double lLstPunSlope = laLstPtXVal > 0.0 ? laLstPtYVal / laLstPtXVal : 0.0;
            double l1stPSuSlope = lbd1stPtXVal > 0.0 ? lbd1stPtYVal / lbd1stPtXVal : 0.0;
            double lLstPSuSlope = lbdLstPtXVal > 0.0 ? lbdLstPtYVal / lbdLstPtXVal : 0.0;

            // Every polygon x value and every tested x value is multiplied by this same average,
            // so the polygon and the points stay on one scale.
            double lAvgSlope = (l1stPunSlope + lLstPunSlope + l1stPSuSlope + lLstPSuSlope) / 4.0;

            int k=0;

            XYCurve pnUpCurve = new XYCurve();
            XYCurve pnLoCurve = new XYCurve();

            // The upper chain takes the first points of inner min curves that lie right of the
            // boundary min curve's first x. The lower chain takes their last points that lie left
            // of the boundary max curve's last x and above its y.
            for (int i = 1; i < qtQtrMinXYCurves.Count; i++)
            {
                var leftCurve = qtQtrMinXYCurves[i];

                if (leftCurve.PtNo > 0)
                {
                    if (leftCurve.FirstCurvePoint.X > lad1stPtXVal)
                    {
                        pnUpCurve.AddCurvePoint(leftCurve.FirstCurvePoint.X, leftCurve.FirstCurvePoint.Y);
                    }

                    if (leftCurve.LastCurvePoint.X < lbdLstPtXVal && leftCurve.LastCurvePoint.Y > lbdLstPtYVal)
                    {
                        pnLoCurve.AddCurvePoint(leftCurve.LastCurvePoint.X, leftCurve.LastCurvePoint.Y);
                    }
                }

            }



            // Inner max curves feed both chains in the same way, except that their last points
            // only need to lie left of the boundary max curve's last x.
            for (int i = 0; i < qtQtrMaxXYCurves.Count-1; i++)
            {
                var rightCurve = qtQtrMaxXYCurves[i];

                if (rightCurve.PtNo > 0)
                {
                    if (rightCurve.FirstCurvePoint.X > lad1stPtXVal)
                    {
                        pnUpCurve.AddCurvePoint(rightCurve.FirstCurvePoint.X, rightCurve.FirstCurvePoint.Y);
                    }

                    if (rightCurve.LastCurvePoint.X < lbdLstPtXVal)
                    {
                        pnLoCurve.AddCurvePoint(rightCurve.LastCurvePoint.X, rightCurve.LastCurvePoint.Y);
                    }
                }

            }

            // Both chains are sorted by x so the outline can go forward along the upper side and
            // back along the lower side.
            pnLoCurve.CurvePoints.SortByX();
            pnUpCurve.CurvePoints.SortByX();

            // The polygon runs along the upper chain ascending, then the boundary max curve
            // forward, then the lower chain descending, then the boundary min curve descending. It
            // is closed by repeating the first upper point.
            List<double> lPntListX = new List<double>();
            List<double> lPntListY = new List<double>();

            for (int l = 0; l < pnUpCurve.PtNo; l++)
            {
                lPntListX.Add(pnUpCurve.CurvePoints[l].X * lAvgSlope);
                lPntListY.Add(pnUpCurve.CurvePoints[l].Y);
            }

            for (int l = 0; l < qtQtrMaxCurve.PtNo; l++)
            {
                lPntListX.Add(qtQtrMaxCurve.CurvePoints[l].X * lAvgSlope);
                lPntListY.Add(qtQtrMaxCurve.CurvePoints[l].Y);
            }

            for (int l = pnLoCurve.PtNo - 1; l >= 0; l--)
            {
                lPntListX.Add(pnLoCurve.CurvePoints[l].X * lAvgSlope);
                lPntListY.Add(pnLoCurve.CurvePoints[l].Y);
            }

            for (int l = qtQtrMinCurve.PtNo - 1; l >= 0; l--)
            {
                lPntListX.Add(qtQtrMinCurve.CurvePoints[l].X * lAvgSlope);
                lPntListY.Add(qtQtrMinCurve.CurvePoints[l].Y);
            }

            lPntListX.Add(pnUpCurve.CurvePoints[0].X * lAvgSlope);
            lPntListY.Add(pnUpCurve.CurvePoints[0].Y);

            double[] lQlpArrX = lPntListX.ToArray();
            double[] lQlpArrY = lPntListY.ToArray();

            // k advances only when a point is kept. Deleting at k shifts the next point into
            // position k, so no point is skipped.
            for (int i = 1; i < qtQtrMinXYCurves.Count; i++)
            {
                var leftCurve = qtQtrMinXYCurves[i];
                k = 0;

                while (k < leftCurve.PtNo)
                {
                    if (MathLib.IsPointInPolygon(lQlpArrX, lQlpArrY, leftCurve.CurvePoints[k].X * lAvgSlope, leftCurve.CurvePoints[k].Y))
                    {
                        k++;
                    }
                    else
                    {
                        leftCurve.DeleteCurvePointAt(k);
                    }
                }
            }

            // The inner max curves exclude the last entry, which is the boundary curve that helped
            // form the polygon.
            for (int i = 0; i < qtQtrMaxXYCurves.Count-1; i++)
            {
                var rightCurve = qtQtrMaxXYCurves[i];
                k = 0;

                while (k < rightCurve.PtNo)
                {
                    if (MathLib.IsPointInPolygon(lQlpArrX, lQlpArrY, rightCurve.CurvePoints[k].X * lAvgSlope, rightCurve.CurvePoints[k].Y))
                    {
                        k++;
                    }
                    else
                    {
                        rightCurve.DeleteCurvePointAt(k);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the optional overlay curves: iso power, iso total inlet flow, maximum shaft power,
        /// maximum outlet pressure and maximum stage pressure rise. Each is gated by its config
        /// Visible flag, and the interval and limit curves also need a positive value. It reads
        /// IsoXYCurves[0] and the last iso curve, so it needs at least one iso curve, which every
        /// calc method ensures before calling it.
        /// </summary>
        private void pAddSpecialCurves(PcfPumpCurveSet curveSet)
        {
            // Power curves show hydraulic power when power loss is applied to them, and
            // theoretical power otherwise.
            PcfPumpParamType powerLhsParamType = perfCalc.CalcConfig.PowerLossCalc.ApplyPowerLossToPowerCurves ? PcfPumpParamType.PowerRequiredHydraulic : PcfPumpParamType.PowerRequiredTheoretical;

            //--> Power
            if (cfgChar.CfgIsoPower.Visible)
            {
                double isoPowerInterval = cfgChar.CfgIsoPower.IsoPowerInterval_KW * UnitConfigMPP.GetActiveUnit(UnitGroupName.PumpPower).BaseUnitFact;

                // A zero or negative interval draws no iso power curves.
                if (isoPowerInterval > 0.0)
                {
                    isoPowerInterval = isoPowerInterval / UnitConfigMPP.GetActiveUnit(UnitGroupName.PumpPower).BaseUnitFact;
                    pAddIsoPowerCurves(isoPowerInterval, curveSet, powerLhsParamType, IsoXYCurves, QtQtrMinXYCurves, QtQtrMaxXYCurves);
                }
            }

            if (cfgChar.CfgIsoTotVolFlow.Visible)
            {
                double isoTotVolFlowInterval = cfgChar.CfgIsoTotVolFlow.IsoTotVolFlow_M3_S * UnitConfigMPP.UnitSettingVolumeFlow.BaseUnitFact;
                
                if (isoTotVolFlowInterval > 0.0)
                {
                    // The interval is replaced by CrdSystem.GetNextScaleStepUnitVal of its value
                    // in the active volume-flow unit and then converted back, so the stepping loop
                    // works in base units.
                    isoTotVolFlowInterval = CrdSystem.GetNextScaleStepUnitVal(isoTotVolFlowInterval) / UnitConfigMPP.UnitSettingVolumeFlow.BaseUnitFact;
                    pAddIsoTotVolFlowPumpInletCurves(isoTotVolFlowInterval, curveSet, IsoXYCurves, QtQtrMinXYCurves, QtQtrMaxXYCurves);
                }
            }

            // A limit of 0 or less disables the maximum-power curve whatever its visibility
            // setting.
            double maxPowerPumpShaft = perfCalc.CalcConfig.CalcLimitations.MaxPowerPumpShaft;
            if (maxPowerPumpShaft > 0 && cfgChar.CfgMaxPowerPumpShaft.Visible)
            {
                pAddMaxPowerCurve(maxPowerPumpShaft, curveSet, powerLhsParamType, IsoXYCurves, QtQtrMinXYCurves, QtQtrMaxXYCurves);
            }

            // The outlet-pressure limit becomes a pressure-rise limit by subtracting the reference
            // inlet pressure. Example: a 150 bar limit at 20 bar inlet gives 130. Inlet-pressure
            // curves plot outlet pressure, so there the limit is used as it is.
            bool plotsPressOutlet = IsoXYCurves[0].GetParamVal(PcfPumpParamType.PressPumpInlet, 0.0) > 0.0;
            double maxPumpPressure = perfCalc.CalcConfig.CalcLimitations.MaxPressPumpOutlet - (plotsPressOutlet ? 0.0 : perfCalc.CalcConfig.ReferenceEngineOpPoint.PressInlet);
            if (maxPumpPressure > 0 && cfgChar.CfgMaxPressPumpOutlet.Visible)
            {
                // Draws a horizontal line from the first iso curve's XMin to the last iso curve's
                // XMax. Trimming of the other curves is not requested here.
                pAddMaxPressureCurve(maxPumpPressure, curveSet, IsoXYCurves[0].XMin, IsoXYCurves[IsoXYCurves.Count - 1].XMax, false);
            }

            // Adds one maximum pressure-rise curve per pump stage, built from the merged iso
            // curves and the QT/QTR curves.
            if (cfgChar.CfgMaxStagePressRise.Visible)
            {
                pAddMaxPressRisePerStage(perfCalc, curveSet, IsoXYCurves, QtQtrMinXYCurves, QtQtrMaxXYCurves);
            }
        }

        /// <summary>
        /// Wraps xyCurve in a calculated PcfPumpCurve, copies the virtual flag, applies the line
        /// style and tags both objects with the iso parameter. It then registers xyCurve in the
        /// matching instance collection and adds the pump curve to curveSet. It returns false only
        /// for a curve type it does not handle, and callers turn that into a null curve set.
        /// </summary>
        private bool pCreateAndAddPumpCurve(PcfPumpCurveSet curveSet, PcfPumpCurveType pumpCurveType, XYCurve xyCurve, MPPIsoParam isoParam, double inletGLR, ErrorInfo errInfo)
        {
            // Fewer than two points is not an error. Nothing is added, a non-virtual parameter
            // leaves a message, and true lets the caller continue. Such a curve is then also left
            // out of IsoXYCurves and the QT/QTR collections.
            if (xyCurve.PtNo < 2)
            {
                if (!isoParam.IsVirtual)
                {
                    errInfo.AddMessage("Cannot create curve for {0}", isoParam.MkText());
                }
                return true;
            }

            PcfPumpCurve pumpCurve = new PcfPumpCurve(pumpCurveType, PcfPumpDataOrigin.Calculated, 
                                                      ZennoRen.NLib.Common.UnitGroupName.VolumeFlow,
                                                      ZennoRen.NLib.Common.UnitGroupName.Pressure,
                                                      ZennoRen.NLib.Common.UnitClassName.VolumeFlow,
                                                      ZennoRen.NLib.Common.UnitClassName.Pressure,
                                                      ZennoRen.NLib.Common.UnitSign.None,
                                                      ZennoRen.NLib.Common.UnitSign.None);                  
            
            // The virtual state goes on both objects: pSetLineProperties reads it from the pump
            // curve, and pMergeXYCurves reads it from the XYCurve.
            pumpCurve.IsVirtual = isoParam.IsVirtual;
            xyCurve.IsVirtual = isoParam.IsVirtual;
            pumpCurve.SetMainXYCurve(xyCurve);

            pSetLineProperties(pumpCurve, isoParam);

            // The AddParam tags on xyCurve are what the QT/QTR loops later read back with
            // GetParamVal. pAddSpecialCurves also uses them to recognise inlet-pressure curves.
            if (pumpCurveType == PcfPumpCurveType.MPPIsoSpeed)
            {
                pumpCurve.PumpParams.SetVal(PcfPumpParamType.PumpSpeed, isoParam.IsoValue);
                xyCurve.AddParam(PcfPumpParamType.PumpSpeed, isoParam.IsoValue);
                IsoXYCurves.Add(xyCurve);
            }
            else if (pumpCurveType == PcfPumpCurveType.MPPIsoInletPress)
            {
                pumpCurve.PumpParams.SetVal(PcfPumpParamType.PressPumpInlet, isoParam.IsoValue);
                // inletGLR matters only for inlet-pressure curves; every other caller passes 0.0.
                pumpCurve.PumpParams.SetVal(PcfPumpParamType.GLRPumpInlet, inletGLR);
                xyCurve.AddParam(PcfPumpParamType.PressPumpInlet, isoParam.IsoValue);
                IsoXYCurves.Add(xyCurve);
            }
            else if (pumpCurveType == PcfPumpCurveType.MPPIsoGLR)
            {
                pumpCurve.PumpParams.SetVal(PcfPumpParamType.GLRPumpInlet, isoParam.IsoValue);
                xyCurve.AddParam(PcfPumpParamType.GLRPumpInlet, isoParam.IsoValue);
                IsoXYCurves.Add(xyCurve);
            }
            else if (pumpCurveType == PcfPumpCurveType.MPPIsoQTQTRMin)
            {
                pumpCurve.PumpParams.SetVal(PcfPumpParamType.QtQtrMin, isoParam.IsoValue);
                xyCurve.AddParam(PcfPumpParamType.QtQtrMin, isoParam.IsoValue);
                QtQtrMinXYCurves.Add(xyCurve);
            }
            else if (pumpCurveType == PcfPumpCurveType.MPPIsoQTQTRMax)
            {
                pumpCurve.PumpParams.SetVal(PcfPumpParamType.QtQtrMax, isoParam.IsoValue);
                xyCurve.AddParam(PcfPumpParamType.QtQtrMax, isoParam.IsoValue);
                QtQtrMaxXYCurves.Add(xyCurve);
            }
            else
            {
                // Any other curve type is reported, and the curve is neither registered nor added.
                errInfo.AddError("Unexpected pumpCurveType = {0}.", pumpCurveType);
                return false;
            }

            // The pump curve joins the set only after its XYCurve has been registered in the
            // instance collections.
            curveSet.PumpCurves.Add(pumpCurve);

            return true;
        }

        /// <summary>
        /// Creates one empty calculated pump curve for each configured QT/QTR min and max
        /// parameter, including virtual ones, and adds each to curveSet. The pump curves' XYCurve
        /// objects are returned through the ref arrays, with array index i matching the config list
        /// index.
        /// </summary>
        private void pInitQtQtrPumpCurves(PcfPumpCurveSet curveSet, ref XYCurve[] qtQtrMinXYCurves, ref XYCurve[] qtQtrMaxXYCurves)
        {
            qtQtrMinXYCurves = new XYCurve[cfgChar.IsoParamsQTQTRMin.Count];

            for (int i = 0; i < cfgChar.IsoParamsQTQTRMin.Count; i++)
            {
                MPPIsoParam isoParam = cfgChar.IsoParamsQTQTRMin[i];
                double isoValue = isoParam.IsoValue;

                PcfPumpCurve pumpCurve = new PcfPumpCurve(PcfPumpCurveType.MPPIsoQTQTRMin, PcfPumpDataOrigin.Calculated, 
                                                          ZennoRen.NLib.Common.UnitGroupName.VolumeFlow,
                                                          ZennoRen.NLib.Common.UnitGroupName.Pressure,
                                                          ZennoRen.NLib.Common.UnitClassName.VolumeFlow,
                                                          ZennoRen.NLib.Common.UnitClassName.Pressure,
                                                          ZennoRen.NLib.Common.UnitSign.None,
                                                          ZennoRen.NLib.Common.UnitSign.None);                    
                pumpCurve.IsVirtual = isoParam.IsVirtual;
                pumpCurve.PumpParams.SetVal(PcfPumpParamType.QtQtrMin, isoValue);

                pSetLineProperties(pumpCurve, isoParam);

                // The array slot and the curve-set entry refer to the same pump curve's XYCurve,
                // and the slot receives the virtual flag and the QT/QTR tag.
                qtQtrMinXYCurves[i] = pumpCurve.XYCurve;
                qtQtrMinXYCurves[i].IsVirtual = isoParam.IsVirtual;
                qtQtrMinXYCurves[i].AddParam(PcfPumpParamType.QtQtrMin, isoValue);
                curveSet.PumpCurves.Add(pumpCurve);
            }

            qtQtrMaxXYCurves = new XYCurve[cfgChar.IsoParamsQTQTRMax.Count];
            for (int i = 0; i < cfgChar.IsoParamsQTQTRMax.Count; i++)
            {
                MPPIsoParam isoParam = cfgChar.IsoParamsQTQTRMax[i];
                double isoValue = isoParam.IsoValue;

                PcfPumpCurve pumpCurve = new PcfPumpCurve(PcfPumpCurveType.MPPIsoQTQTRMax, PcfPumpDataOrigin.Calculated,
                                                          ZennoRen.NLib.Common.UnitGroupName.VolumeFlow,
                                                          ZennoRen.NLib.Common.UnitGroupName.Pressure,
                                                          ZennoRen.NLib.Common.UnitClassName.VolumeFlow,
                                                          ZennoRen.NLib.Common.UnitClassName.Pressure,
                                                          ZennoRen.NLib.Common.UnitSign.None,
                                                          ZennoRen.NLib.Common.UnitSign.None);                    
                pumpCurve.IsVirtual = isoParam.IsVirtual;
                pumpCurve.PumpParams.SetVal(PcfPumpParamType.QtQtrMax, isoValue);
                
                pSetLineProperties(pumpCurve, isoParam);
                
                qtQtrMaxXYCurves[i] = pumpCurve.XYCurve;
                qtQtrMaxXYCurves[i].IsVirtual = isoParam.IsVirtual;
                qtQtrMaxXYCurves[i].AddParam(PcfPumpParamType.QtQtrMax, isoValue);
                curveSet.PumpCurves.Add(pumpCurve);
            }
        }

        /// <summary>
        /// Re-plots a curve using two values read from each point's stored op point. For example,
        /// it turns an iso curve of liquid flow against pressure into QtQtrMin against inlet
        /// multiphase flow. Points without an op point are skipped, and the result is sorted by the
        /// new x, so it can have fewer points than refCrv.
        /// </summary>
        private XYCurve pCreateXYCurveFromParam(XYCurve refCrv, PcfPumpParamType xppt, PcfPumpParamType yppt)
        {
            XYCurvePoint[] pntsEngine = refCrv.CurvePoints.ToArray();
            XYCurve xyCurve = new XYCurve();

            for (int i = 0; i < pntsEngine.Length; i++)
            {
                MPPEngineOpPoint pointEngine = (MPPEngineOpPoint)pntsEngine[i].GetParam(PcfPumpParamType.OpPointCalc);

                if(pointEngine != null)
                {
                    double x = pointEngine.GetValue(xppt);
                    double y = pointEngine.GetValue(yppt);
                    xyCurve.AddCurvePoint(x, y);                    
                }                
            }

            // Sorting by the new x matters because interpolation by x assumes ascending order, and
            // the new x need not follow the order of the source points.
            xyCurve.CurvePoints.SortByX();

            return xyCurve;
        }

        /// <summary>
        /// Lists each point's x and y and its op point DebugString, or a null marker, on separate
        /// lines.
        /// </summary>
        private string pToDebugStringWithOpPointData(XYCurve xyCurve)
        {
            StringBuilder sb = new StringBuilder(80);

            for (int i = 0; i < xyCurve.PtNo; i++)
            {
                sb.AppendFormat("i={0}: x = {1}; y = {2}\n", i, xyCurve.CurvePoints[i].X, xyCurve.CurvePoints[i].Y);
                MPPEngineOpPoint pOpPnt = (MPPEngineOpPoint)xyCurve.CurvePoints[i].GetParam(PcfPumpParamType.OpPointCalc);

                if (pOpPnt != null)
                {
                    sb.AppendFormat("{0}\n", pOpPnt.DebugString);
                }
                else
                {
                    sb.AppendFormat("OpPoint: null\n");
                }
            }

            // Only the trailing newline characters are removed, so a single-point curve yields two
            // lines with no final break.
            return sb.ToString().Trim(new char[] { '\n' });
        }
        
        /// <summary>
        /// Adds an iso power curve at each multiple of isoPowerInterval that lies strictly above
        /// the lowest power on the first iso curve and below the highest power on the last iso
        /// curve.
        /// </summary>
        private void pAddIsoPowerCurves(double isoPowerInterval, PcfPumpCurveSet curveSet, PcfPumpParamType powerParamType, XYCurveCollection isoCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
        {
            XYCurve xyIsoCurveMin = pCreateXYCurveFromParam(isoCurves[0], PcfPumpParamType.VolFlowLiquidPumpInlet, powerParamType);
            XYCurve xyIsoCurveMax = pCreateXYCurveFromParam(isoCurves[isoCurves.Count - 1], PcfPumpParamType.VolFlowLiquidPumpInlet, powerParamType);
            // For example, a lowest power of 37 with an interval of 10 gives floor(3.7) + 1 = 4,
            // so the first level is 40. A lowest power of exactly 40 would start at 50.
            double powerMin = (Math.Floor(xyIsoCurveMin.YMin / isoPowerInterval) + 1.0) * isoPowerInterval;
            // The range ends come from the first and last iso curves only, so the order of the
            // collection sets the span.
            double powerMax = xyIsoCurveMax.YMax;

            for (double power = powerMin; power < powerMax; power += isoPowerInterval)
            {
                // The helper returns null for a level it cannot build, and that level is skipped.
                PcfPumpCurve pumpCurve = MPPCurveSetCalcHelper.CreateIsoPowerCurve(power, powerParamType, isoCurves, qtqtrMinCurves, qtqtrMaxCurves);

                if (pumpCurve != null)
                {
                    curveSet.PumpCurves.Add(pumpCurve);
                    pumpCurve.XYCurve.DisplayProp.SetLineProperties(cfgChar.CfgIsoPower.Color, cfgChar.CfgIsoPower.PenWidth, cfgChar.CfgIsoPower.DashStyle);
                }
            }
        }

        /// <summary>
        /// Uses the same stepping as pAddIsoPowerCurves, with total inlet multiphase flow in place
        /// of power and the helper that builds total-flow curves.
        /// </summary>
        private void pAddIsoTotVolFlowPumpInletCurves(double isoTotVolFlowInterval, PcfPumpCurveSet curveSet, XYCurveCollection isoCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
        {
            XYCurve xyIsoCurveMin = pCreateXYCurveFromParam(isoCurves[0], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowMultiPhasePumpInlet);
            XYCurve xyIsoCurveMax = pCreateXYCurveFromParam(isoCurves[isoCurves.Count - 1], PcfPumpParamType.VolFlowLiquidPumpInlet, PcfPumpParamType.VolFlowMultiPhasePumpInlet);
            // The first level is the first multiple of the interval strictly above the smallest
            // total flow on the first iso curve.
            double totalFlowMin = (Math.Floor(xyIsoCurveMin.YMin / isoTotVolFlowInterval) + 1.0) * isoTotVolFlowInterval;
            double totalFlowMax = xyIsoCurveMax.YMax;

            for (double volFlow = totalFlowMin; volFlow < totalFlowMax; volFlow += isoTotVolFlowInterval)
            {
                PcfPumpCurve pumpCurve = MPPCurveSetCalcHelper.CreateTotalVolFlowPumpInletCurve(volFlow, isoCurves, qtqtrMinCurves, qtqtrMaxCurves);

                if (pumpCurve != null)
                {
                    curveSet.PumpCurves.Add(pumpCurve);
                    pumpCurve.XYCurve.DisplayProp.SetLineProperties(cfgChar.CfgIsoTotVolFlow.Color, cfgChar.CfgIsoTotVolFlow.PenWidth, cfgChar.CfgIsoTotVolFlow.DashStyle);
                }
            }
        }

        /// <summary>
        /// Builds the maximum-power curve as a single iso power curve at maxPower and then retypes
        /// it. The value is stored as PowerRequiredHydraulic even when powerParamType selects
        /// theoretical power.
        /// </summary>
        private void pAddMaxPowerCurve(double maxPower, PcfPumpCurveSet curveSet, PcfPumpParamType powerParamType, XYCurveCollection isoCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
        {
            PcfPumpCurve pumpCurve = MPPCurveSetCalcHelper.CreateIsoPowerCurve(maxPower, powerParamType, isoCurves, qtqtrMinCurves, qtqtrMaxCurves);

            if (pumpCurve != null)
            {
                pumpCurve.CurveType = PcfPumpCurveType.MPPMaxPowerAllowed;
                pumpCurve.PumpParams.SetVal(PcfPumpParamType.PowerRequiredHydraulic, maxPower);
                pumpCurve.XYCurve.DisplayProp.SetLineProperties(cfgChar.CfgMaxPowerPumpShaft.Color, cfgChar.CfgMaxPowerPumpShaft.PenWidth, cfgChar.CfgMaxPowerPumpShaft.DashStyle);
                
                curveSet.PumpCurves.Add(pumpCurve);
            }
        }

        /// <summary>
        /// Adds a horizontal limit line at maxPressure between xMin and xMax. When
        /// trimToMaxPressure is set, every curve in the set is cut at that y by
        /// TrimCurvePoints_ByYMax, and any curve left without points is removed by its key.
        /// </summary>
        private void pAddMaxPressureCurve(double maxPressure, PcfPumpCurveSet curveSet, double xMin, double xMax, bool trimToMaxPressure)
        {
            PcfPumpCurve pumpCurve = new PcfPumpCurve(PcfPumpCurveType.MPPMaxPumpPressAllowed, PcfPumpDataOrigin.Calculated,
                                                      ZennoRen.NLib.Common.UnitGroupName.VolumeFlow,
                                                      ZennoRen.NLib.Common.UnitGroupName.Pressure,
                                                      ZennoRen.NLib.Common.UnitClassName.VolumeFlow,
                                                      ZennoRen.NLib.Common.UnitClassName.Pressure,
                                                      ZennoRen.NLib.Common.UnitSign.None,
                                                      ZennoRen.NLib.Common.UnitSign.None);            
            pumpCurve.PumpParams.SetVal(PcfPumpParamType.MaxPumpPressAllowed, maxPressure);

            pumpCurve.XYCurve.DisplayProp.SetLineProperties(cfgChar.CfgMaxPressPumpOutlet.Color, cfgChar.CfgMaxPressPumpOutlet.PenWidth, cfgChar.CfgMaxPressPumpOutlet.DashStyle);
            
            pumpCurve.XYCurve.AddCurvePoint(xMin, maxPressure);
            pumpCurve.XYCurve.AddCurvePoint(xMax, maxPressure);
            
            curveSet.PumpCurves.Add(pumpCurve);

            if (trimToMaxPressure)
            {
                foreach(PcfPumpCurve pCurve in curveSet.PumpCurves)
                {
                    pCurve.XYCurve.TrimCurvePoints_ByYMax(maxPressure);
                    if(pCurve.XYCurve.PtNo == 0)
                    {
                        curveSet.PumpCurves.Remove(pCurve.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a single limit curve through one point per iso curve, QT/QTR min curve and QT/QTR
        /// max curve. Each point lies at the flow returned by GetCriticalFlowMaxPressure, with that
        /// curve's interpolated y. The second argument is false for iso curves and true for QT/QTR
        /// curves.
        /// </summary>
        private void pAddMaxStagePressRiseCurve(MPPPerformanceCalculation perfCalc, PcfPumpCurveSet curveSet, XYCurveCollection isoCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
        {
            double qCrtVal = 0.0;
            double pCrtVal = 0.0;
            PcfPumpCurve maxStageXYCurves = new PcfPumpCurve(PcfPumpCurveType.MPPMaxStagePressRiseAllowed, PcfPumpDataOrigin.Calculated,
                                                             ZennoRen.NLib.Common.UnitGroupName.VolumeFlow,
                                                             ZennoRen.NLib.Common.UnitGroupName.Pressure,
                                                             ZennoRen.NLib.Common.UnitClassName.VolumeFlow,
                                                             ZennoRen.NLib.Common.UnitClassName.Pressure,
                                                             ZennoRen.NLib.Common.UnitSign.None,
                                                             ZennoRen.NLib.Common.UnitSign.None);
           maxStageXYCurves.XYCurve.DisplayProp.SetLineProperties(cfgChar.CfgMaxStagePressRise.Color, cfgChar.CfgMaxStagePressRise.PenWidth, cfgChar.CfgMaxStagePressRise.DashStyle);
            maxStageXYCurves.PumpParams.SetVal(PcfPumpParamType.None, 0.0);

            for (int i = 0; i < isoCurves.Count; i++)
            {
                qCrtVal = MPPCurveSetCalcHelper.GetCriticalFlowMaxPressure(isoCurves[i], false);

                // A NaN flow or a failed interpolation contributes no point, and pCrtVal is only
                // used after a successful lookup.
                if (!double.IsNaN(qCrtVal) && isoCurves[i].IntPolYVal(qCrtVal, ref pCrtVal))
                {
                    maxStageXYCurves.XYCurve.AddCurvePoint(qCrtVal, pCrtVal);
                }
            }

            for (int i = 0; i < qtqtrMinCurves.Count; i++)
            {
                qCrtVal = MPPCurveSetCalcHelper.GetCriticalFlowMaxPressure(qtqtrMinCurves[i], true);
                
                if (!double.IsNaN(qCrtVal) && qtqtrMinCurves[i].IntPolYVal(qCrtVal, ref pCrtVal))
                {
                    maxStageXYCurves.XYCurve.AddCurvePoint(qCrtVal, pCrtVal);
                }
            }
            
            for (int i = 0; i < qtqtrMaxCurves.Count; i++)
            {
                qCrtVal = MPPCurveSetCalcHelper.GetCriticalFlowMaxPressure(qtqtrMaxCurves[i], true);
                
                if (!double.IsNaN(qCrtVal) && qtqtrMaxCurves[i].IntPolYVal(qCrtVal, ref pCrtVal))
                {
                    maxStageXYCurves.XYCurve.AddCurvePoint(qCrtVal, pCrtVal);
                }
            }

            // The points arrive grouped by curve family, so they are sorted by x before the curve
            // is used.
            maxStageXYCurves.XYCurve.CurvePoints.SortByX();

            // The curve is added only if it has at least two points.
            if (maxStageXYCurves.XYCurve.PtNo > 1)
            {
                curveSet.PumpCurves.Add(maxStageXYCurves);
            }
        }

        /// <summary>
        /// Builds one maximum pressure-rise curve per pump stage. InitStageMaxPressRiseCurves is
        /// fed every iso curve, QT/QTR min curve and QT/QTR max curve in turn, and fills the shared
        /// array of per-stage curves.
        /// </summary>
        private void pAddMaxPressRisePerStage(MPPPerformanceCalculation perfCalc, PcfPumpCurveSet curveSet, XYCurveCollection isoCurves, XYCurveCollection qtqtrMinCurves, XYCurveCollection qtqtrMaxCurves)
        {
            int stageCount = perfCalc.PumpEngine.PumpStages.Count;
            // Index i holds the curve for stage i. The array length comes from the pump engine's
            // stage list, and the helper receives the same count as stageCount.
            XYCurve[] maxStageXYCurves = new XYCurve[stageCount];

            for (int i = 0; i < stageCount; i++)
            {
                maxStageXYCurves[i] = new XYCurve();
            }
            
            for (int i = 0; i < isoCurves.Count; i++)
            {
                MPPCurveSetCalcHelper.InitStageMaxPressRiseCurves(stageCount, isoCurves[i], maxStageXYCurves);
            }

            for (int i = 0; i < qtqtrMinCurves.Count; i++)
            {
                MPPCurveSetCalcHelper.InitStageMaxPressRiseCurves(stageCount, qtqtrMinCurves[i], maxStageXYCurves);
            }

            for (int i = 0; i < qtqtrMaxCurves.Count; i++)
            {
                MPPCurveSetCalcHelper.InitStageMaxPressRiseCurves(stageCount, qtqtrMaxCurves[i], maxStageXYCurves);
            }

            for (int i = 0; i < stageCount; i++)
            {
                // A stage curve is kept only if it has at least two points, and it is sorted by x
                // before it is wrapped in a pump curve.
                if (maxStageXYCurves[i].PtNo > 1)
                {
                    maxStageXYCurves[i].CurvePoints.SortByX();
                    PcfPumpCurve pumpCurve = new PcfPumpCurve(PcfPumpCurveType.MPPMaxStagePressRiseAllowed, PcfPumpDataOrigin.Calculated,
                                                              ZennoRen.NLib.Common.UnitGroupName.VolumeFlow, 
                                                              ZennoRen.NLib.Common.UnitGroupName.Pressure,
                                                              ZennoRen.NLib.Common.UnitClassName.VolumeFlow,
                                                              ZennoRen.NLib.Common.UnitClassName.Pressure, 
                                                              ZennoRen.NLib.Common.UnitSign.None, 
                                                              ZennoRen.NLib.Common.UnitSign.None);                    
                    pumpCurve.SetMainXYCurve(maxStageXYCurves[i]);
                    pumpCurve.XYCurve.DisplayProp.SetLineProperties(cfgChar.CfgMaxStagePressRise.Color, cfgChar.CfgMaxStagePressRise.PenWidth, cfgChar.CfgMaxStagePressRise.DashStyle);
                    
                    // StageSequenceNo is 1-based, so array index 0 is stored as stage 1.
                    pumpCurve.PumpParams.SetVal(PcfPumpParamType.StageSequenceNo, i + 1);

                    curveSet.PumpCurves.Add(pumpCurve);
                }
            }
        }
    }
}
