/*
 * Wraps one CATS test data set for evaluation. It exposes the set's test type and unit
 * configuration, builds a data tree node for it, and writes and reads the set as a
 * "TestDataSetCATS" child element. The static helpers prepare a pump characteristic for viewing:
 * they take its first curve set and add a power curve converted to density 1000 plus head curves
 * for the min and max D2 limits. Each helper clones an existing calculated curve and rescales its
 * points, so the source curves are left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    //==================================================================================================================
    internal class PcfTestEvaluationCATS : PcfBase, IXmlIO
    {
        //--------------------
        // Private Fields
        //
        private PcfTestDataSetCATS m_TestDataSetCATS = new PcfTestDataSetCATS();


        //--------------------
        // Constructors
        //
        //
        // Default
        //
        public PcfTestEvaluationCATS()
        {

        }


        //--------------------
        // Public Properties
        //
        //
        // TestDataSetCATS
        //
        public PcfTestDataSetCATS TestDataSetCATS
        {
            get { return m_TestDataSetCATS; }
        }

        //
        // Read-only
        //
        public PcfTestType TestType
        {
            // The test type is not stored here; it is read from the wrapped data set each time.
            get { return TestDataSetCATS.TestType; }
        }


        //--------------------
        // Public Methods
        //
        //
        // GetUnitConfigTestEvaluation() 
        //
        public UnitConfig GetUnitConfigTestEvaluation()
        {
            // The field is created with the object and has no setter, but the call is guarded
            // anyway. A missing set raises PcfSystemException rather than PcfPumpException.
            if (TestDataSetCATS == null)
            {
                throw new PcfSystemException(ReflectionLib.GetMethodFullName(1, "Invalid call: no TestDataSetCATS defined."));
            }

            return TestDataSetCATS.GetUnitConfigFromTestData();
        }


        //--------------------
        // Overriden Methods from PcfBase
        //
        //
        // IBase implementation
        //
        public override string ObjectName
        {
            get { return "CATS Test Evaluation"; }
        }

        /// <summary>
        /// The node takes this object's key, category and identity. The CATS data set adds its
        /// child nodes only when includeDataItems is true, so passing false gives a bare node.
        /// </summary>
        public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
        {
            //
            // Create the data tree node
            //
            PcfDataTreeNode dataTreeNode = new PcfDataTreeNode(treeNodeName);

            dataTreeNode.ObjectKey = Key;
            dataTreeNode.ObjectCategory = ObjectCategory;
            dataTreeNode.ObjectIdentity = GetObjectIdentity();


            if (includeDataItems)
            {
                //
                // Test data set CATS
                //
                TestDataSetCATS.CreateAndAddChildDataTreeNodes(dataTreeNode);
            }


            return dataTreeNode;
        }


        //--------------------
        // Implementation of IXmlIO 
        //
        //
        // ToXml()
        //
        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // The child element name must match the one read back in FromXml below.
                TestDataSetCATS.ToXml(XmlLib.AddChildElement(xElement, "TestDataSetCATS"));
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

        //
        // FromXml()
        //
        public void FromXml(XmlElement xElement)
        {
            // A null element returns before anything is read, leaving the current data set as it
            // is.
            if (xElement == null)
            {
                return;
            }

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // The existing data set object is filled in place; no new one is created here.
                TestDataSetCATS.FromXml(XmlLib.GetChildElement(xElement, "TestDataSetCATS"));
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


        //----------------------------------------------------------------------------------------------------------------------------
        // Create additional view pump curves required for performance check
        //
        public static void CreateAdditionalViewPumpCurves(PcfPumpCharacteristic viewPumpChar)
        {
            // Only the curve set at collection index 0 gets the viewing curves; any other sets are
            // ignored.
            PcfPumpCurveSet curveSet = viewPumpChar.CharCurveSets.Find_ByCollectionIndex(0);

            //
            // Check if curve set is defined
            //
            if (curveSet == null)
            {
                return;
            }

            //
            // Create power at density 1000 pump curve for viewing.
            //
            if (curveSet.FluidDensityBU != 1000)
            {
                // This branch runs only when the density is not already 1000, since a converted
                // curve would otherwise repeat the existing power curve. A null result, for
                // example when no calculated power curve exists, adds nothing.
                PcfPumpCurve power1000PumpCurve = CreatePower1000PumpCurve(curveSet);

                if (power1000PumpCurve != null)
                {
                    curveSet.PumpCurves.Add(power1000PumpCurve);
                }
            }

            //
            // Create head min/max D2 pump curve for viewing.
            //
            if (viewPumpChar.OperatingLimits.MinD2ExecPercentLimit > 0)
            {
                // Determine the min D2 exec
                double d2Exec = curveSet.D2ExecBU * viewPumpChar.OperatingLimits.MinD2ExecPercentLimit / 100;

                // With D2ExecBU 250 and a min limit of 90, d2Exec is 250 × 90 / 100 = 225. A limit
                // of 0 or less skips this curve.
                PcfPumpCurve headD2MinPump = CreateHeadD2MinMaxPumpCurve(curveSet, PcfPumpCurveType.Head_D2Min, d2Exec);

                if (headD2MinPump != null)
                {
                    curveSet.PumpCurves.Add(headD2MinPump);
                }
            }

            // The max limit works the same way: a limit of 110 on D2ExecBU 250 gives 275.
            if (viewPumpChar.OperatingLimits.MaxD2ExecPercentLimit > 0)
            {
                // Determine the max D2 exec
                double d2Exec = curveSet.D2ExecBU * viewPumpChar.OperatingLimits.MaxD2ExecPercentLimit / 100;

                PcfPumpCurve headD2MaxPump = CreateHeadD2MinMaxPumpCurve(curveSet, PcfPumpCurveType.Head_D2Max, d2Exec);

                if (headD2MaxPump != null)
                {
                    curveSet.PumpCurves.Add(headD2MaxPump);
                }
            }
        }

        //
        // Create the power pump curve at density 1000
        //
        public static PcfPumpCurve CreatePower1000PumpCurve(PcfPumpCurveSet refCurveSet)
        {
            // Only a power curve of origin Calculated or Calculated_Dependent is used as the
            // source; without one no curve is created.
            PcfPumpCurve refPcfPumpCurve = refCurveSet.FindPumpCurve(PcfPumpCurveType.Power, new PcfPumpDataOrigin[] { PcfPumpDataOrigin.Calculated,
                                                                                                                        PcfPumpDataOrigin.Calculated_Dependent });

            if (refPcfPumpCurve == null)
            {
                return null;
            }

            //
            // Determine the density
            //
            if (refCurveSet.ParentPumpChar == null || refCurveSet.FluidDensityBU <= 0)
            {
                // A positive density is needed because it is the divisor of the factor below, and
                // the curve set must have a parent characteristic.
                return null;
            }


            // The clone is edited, so the reference curve keeps its own points and type.
            PcfPumpCurve powerPumpCurve = refPcfPumpCurve.CloneObjectGraph();

            powerPumpCurve.CurveType   = PcfPumpCurveType.Power_1000;
            powerPumpCurve.DataOrigin  = PcfPumpDataOrigin.Calculated;

            foreach (XYCurve xyCurve in powerPumpCurve.XYCurves)
            {
                //
                // Make this curve a line curve...
                //
                if (xyCurve.FormatStyle == FormatStyle.PointSymbolCurve)
                {
                    // Only the first point-symbol curve is removed. The break ends the loop
                    // straight after the removal, so enumeration does not continue over the
                    // changed collection.
                    powerPumpCurve.XYCurves.Remove(xyCurve);
                    break;
                }
            }


            // For density 850 the factor is 1000 / 850 ≈ 1.176, so a power point of 100 becomes
            // about 117.6.
            double factor = 1000 / refCurveSet.FluidDensityBU;

            //
            // Convert from density (used in calculation) to 1000 BU.
            //
            foreach (XYCurve xyCurve in powerPumpCurve.XYCurves)
            {
                // X is kept (factor 1) and only Y is scaled by the density factor, with both
                // offsets at 0.
                xyCurve.ChangePoints(1, factor, 0, 0);
            }


            return powerPumpCurve;
        }


        //
        // Create the head D2 min/max pump curve
        //
        public static PcfPumpCurve CreateHeadD2MinMaxPumpCurve(PcfPumpCurveSet refCurveSet, PcfPumpCurveType headCurveType, double d2ExecBU)
        {
            // Any curve type other than Head_D2Min or Head_D2Max returns null, so the caller adds
            // nothing.
            switch (headCurveType)
            {
                case PcfPumpCurveType.Head_D2Min:
                case PcfPumpCurveType.Head_D2Max:
                    break;

                default:
                    return null;
            }

            // All three diameters must be positive, because D2FullBU is the divisor in the trim
            // percent below.
            if (d2ExecBU <= 0 || refCurveSet.D2ExecBU <= 0 || refCurveSet.D2FullBU <= 0)
            {
                return null;
            }

            // Only a head curve of origin Calculated is accepted, which is narrower than the
            // origins the power helper allows.
            PcfPumpCurve refPcfPumpCurve = refCurveSet.FindPumpCurve(PcfPumpCurveType.Head, new PcfPumpDataOrigin[] { PcfPumpDataOrigin.Calculated });

            if (refPcfPumpCurve == null)
            {
                return null;
            }


            PcfPumpCurve headD2MinMaxPumpCurve = refPcfPumpCurve.CloneObjectGraph();

            //
            // Make this a Head_D2Min/Max curve...
            //
            headD2MinMaxPumpCurve.CurveType   = headCurveType;
            // The cloned head curve is labelled Calculated, and its point-symbol curve is removed
            // next.
            headD2MinMaxPumpCurve.DataOrigin  = PcfPumpDataOrigin.Calculated;

            foreach (XYCurve xyCurve in headD2MinMaxPumpCurve.XYCurves)
            {
                //
                // Delete flow BEP point curve...
                //
                if (xyCurve.FormatStyle == FormatStyle.PointSymbolCurve)
                {
                    headD2MinMaxPumpCurve.XYCurves.Remove(xyCurve);
                    break;
                }
            }


            //
            // Determine the trim factor of X and Y
            //
            double trimPercent = (1 - d2ExecBU / refCurveSet.D2FullBU) * 100;

            // Continuing the example, d2Exec 225 and D2FullBU 250 give trimPercent (1 − 225/250) ×
            // 100 = 10. If the reference set is already trimmed by 4 percent, the extra trim
            // applied to it is 10 − 4 = 6.
            PcfPumpCurveSetCalcParams pumpCurveSetCalcParams = new PcfPumpCurveSetCalcParams();

            pumpCurveSetCalcParams.AppliedTrimD2FullPercent                 = trimPercent;
            pumpCurveSetCalcParams.AppliedTrimSourceCurveSetPercent = trimPercent - refCurveSet.TrimD2FullPercent;

            // The trim method comes from the parent characteristic's default rules, so
            // refCurveSet.ParentPumpChar must be set before this call.
            pumpCurveSetCalcParams.AppliedCurveTrimming.SetTrimMethodDef(refCurveSet.ParentPumpChar.CalculationRules.DefaultCurveTrimming.ITrimMethodDef);

            // Calculate trim factors based on current trim percent
            if (!pumpCurveSetCalcParams.InitAppliedFixedTrimmingCalcParams(refCurveSet, null))
            {
                // If the trim factors cannot be set up for this curve set, no curve is returned.
                return null;
            }

            //
            // Apply the trim factor to the Head_D2Min/Max curve...
            //
            double trimFactorHeadX = pumpCurveSetCalcParams.TrimFactorHeadX;
            double trimFactorHeadY = pumpCurveSetCalcParams.TrimFactorHeadY;

            foreach (XYCurve xyCurve in headD2MinMaxPumpCurve.XYCurves)
            {
                // Each X and Y value of the cloned head curve is scaled by its trim factor, with
                // both offsets at 0.
                xyCurve.ChangePoints(trimFactorHeadX, trimFactorHeadY, 0, 0);
            }


            return headD2MinMaxPumpCurve;
        }
    }
}
