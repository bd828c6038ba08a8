/*
 * Holds a pump test evaluation whose mode decides which of two sub-objects exists. Setting
 * TestEvaluationMode creates a fresh PUMPTEST or CATS object and drops the other one, and tree
 * node building and XML both delegate to whichever sub-object is present. The class also carries
 * three static helpers. The first formats a value as a string, with optional unit conversion and
 * rounding. The second fits every IsoNpsh curve of a curve set, temporarily adding that set to a
 * pump characteristic. The third rewrites unit suffixes inside variable tags.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfTestEvaluation : PcfBase, IXmlIO
    {
        /// <summary>
        /// The setter keeps these fields consistent: at most one sub-object is non-null, and it
        /// matches the mode.
        /// </summary>
        PcfTestEvaluationMode m_TestEvaluationMode;
        PcfTestEvaluationPUMPTEST m_TestEvaluationPUMPTEST;
        PcfTestEvaluationCATS m_TestEvaluationCATS;

        // --------------------------------------------------------------------
        // --------------------------------------------------------------------

        public PcfTestEvaluation(PcfTestEvaluationMode testEvaluationMode)
        {
            // The constructor goes through the setter, so the sub-object for the chosen mode
            // exists from the start.
            TestEvaluationMode = testEvaluationMode;
        }

        // --------------------------------------------------------------------

        [Persist(IsXmlAttribute = true)]
        public PcfTestEvaluationMode TestEvaluationMode
        {
            get { return m_TestEvaluationMode; }
            set
            {
                // Every assignment replaces the sub-object with a new empty one, even when the
                // mode is unchanged, so any data it held is discarded.
                m_TestEvaluationMode = value;

                switch (m_TestEvaluationMode)
                {
                    case PcfTestEvaluationMode.PUMPTEST:
                        m_TestEvaluationPUMPTEST = new PcfTestEvaluationPUMPTEST();
                        m_TestEvaluationCATS = null;
                        break;

                    case PcfTestEvaluationMode.CATS:
                        m_TestEvaluationPUMPTEST = null;
                        m_TestEvaluationCATS = new PcfTestEvaluationCATS();
                        break;

                    // None, or any value not listed, leaves no sub-object at all.
                    default:
                        m_TestEvaluationPUMPTEST = null;
                        m_TestEvaluationCATS = null;
                        break;
                }
            }
        }

        // --------------------------------------------------------------------

        public PcfTestEvaluationPUMPTEST TestEvaluationPUMPTEST
        {
            get { return m_TestEvaluationPUMPTEST; }
        }

        // --------------------------------------------------------------------

        public PcfTestEvaluationCATS TestEvaluationCATS
        {
            get { return m_TestEvaluationCATS; }
        }

        // --------------------------------------------------------------------

        public void Clear()
        {
            // Clearing means switching to None, which drops both sub-objects.
            TestEvaluationMode = PcfTestEvaluationMode.None;
        }

        // --------------------------------------------------------------------
        // --------------------------------------------------------------------

        public override string ObjectName
        {
            get { return "Test Evaluation"; }
        }

        // --------------------------------------------------------------------

        public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
        {
            // When a sub-object exists, that object's own node is returned under its ObjectName,
            // and treeNodeName is not used. Otherwise the result is a bare node that carries only
            // this object's identity.
            if (this.TestEvaluationMode == PcfTestEvaluationMode.PUMPTEST && this.TestEvaluationPUMPTEST != null)
            {
                return this.TestEvaluationPUMPTEST.CreateDataTreeNode(this.TestEvaluationPUMPTEST.ObjectName, includeDataItems);
            }
            else if (this.TestEvaluationMode == PcfTestEvaluationMode.CATS && this.TestEvaluationCATS != null)
            {
                return this.TestEvaluationCATS.CreateDataTreeNode(this.TestEvaluationCATS.ObjectName, includeDataItems);
            }
            else
            {
                PcfDataTreeNode objTreeNode = new PcfDataTreeNode(treeNodeName);
                objTreeNode.ObjectKey = this.Key;
                objTreeNode.ObjectCategory = this.ObjectCategory;
                objTreeNode.ObjectIdentity = this.GetObjectIdentity();

                return objTreeNode;
            }
        }

        #region IXmlIO


        // --------------------------------------------------------------------

        public void ToXml(XmlElement xElement)
        {
            try
            {
                // The mode is written as an attribute, followed by at most one child named after
                // the sub-object that exists.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                if (TestEvaluationPUMPTEST != null)
                {
                    TestEvaluationPUMPTEST.ToXml(XmlLib.AddChildElement(xElement, "TestEvaluationPUMPTEST"));
                }
                else if (TestEvaluationCATS != null)
                {
                    TestEvaluationCATS.ToXml(XmlLib.AddChildElement(xElement, "TestEvaluationCATS"));
                }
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

        // --------------------------------------------------------------------

        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
                return;

            try
            {
                // Which branch runs depends on the sub-object that exists once
                // InitObjectFromXmlElement returns. Sub-objects are only created through the
                // TestEvaluationMode setter. If the matching child element is missing, the
                // sub-object stays empty.
                XmlLib.InitObjectFromXmlElement(this, xElement);

                if (TestEvaluationPUMPTEST != null)
                {
                    XmlElement xChildElement = XmlLib.GetChildElement(xElement, "TestEvaluationPUMPTEST");
                    if (xChildElement != null)
                    {
                        this.TestEvaluationPUMPTEST.FromXml(xChildElement);
                    }
                }
                else if (TestEvaluationCATS != null)
                {
                    XmlElement xChildElement = XmlLib.GetChildElement(xElement, "TestEvaluationCATS");
                    if (xChildElement != null)
                    {
                        this.TestEvaluationCATS.FromXml(xChildElement);
                    }
                }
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

        #endregion

        // --------------------------------------------------------------------
        // --------------------------------------------------------------------

        public static string MkObjectValueString(object objectValue, UnitConfig unitConfig,
            UnitSetting testUnitSetting, bool allowUnitChange, bool allowUnitRound, int fixRoundingByVariable)
        {
            // A null value gives an empty string. Any value that is not a float goes through
            // ConvLib.ObjectToString, and no unit handling is applied.
            if (objectValue == null)
                return "";

            // A float value is re-parsed from its string form. Unit conversion and rounding apply
            // only when unitConfig supports testUnitSetting; otherwise the invariant text of the
            // value is returned.
            if (ConvLib.IsObjectFloatValue(objectValue))
            {
                double doubleValue = ConvLib.StringToDouble(objectValue.ToString());
                if (unitConfig.IsUnitSettingSupported(testUnitSetting))
                {
                    if (allowUnitChange)
                        doubleValue = testUnitSetting.ConvertValueToActiveUnit(testUnitSetting.UnitSign, doubleValue);

                    // Int32.MinValue means no fixed rounding. Any other value is negated and takes
                    // precedence over UnitRound; for example, 2 becomes MkString(value, -2).
                    // Without either, the invariant text is returned.
                    if (fixRoundingByVariable != Int32.MinValue)
                        return ConvLib.MkString(doubleValue, -fixRoundingByVariable);
                    else if (allowUnitRound)
                        return ConvLib.MkString(doubleValue, testUnitSetting.UnitRound);
                    else
                        return ConvLib.DoubleToStringInvariant(doubleValue);
                }
                else
                {
                    return ConvLib.DoubleToStringInvariant(doubleValue);
                }
            }

            return ConvLib.ObjectToString(objectValue);
        }

        // --------------------------------------------------------------------

        public static bool InitIsoNpshCurveFitting(PcfPumpCharacteristic pumpChar, 
            PcfPumpCurveSet isoNpshCurveSet, ErrorInfo errInfo)
        {
            // Only the first curve's type is checked. An empty set, or a first curve that is not
            // IsoNpsh, fails before pumpChar is changed.
            if (isoNpshCurveSet.PumpCurves.Count == 0 ||
                isoNpshCurveSet.PumpCurves[0].CurveType != PcfPumpCurveType.IsoNpsh)
            {
                if (errInfo != null)
                {
                    errInfo.AddError("isoNpshCurveSet.PumpCurves.Count == 0 or " +
                        "isoNpshCurveSet.PumpCurves[0].CurveType != PcfPumpCurveType.IsoNpsh");
                }

                return false;
            }

            // Records whether the set was added here, so it can be removed again on every exit
            // below. A set that was already present stays in CharCurveSets.
            bool curveSetAdded = false;

            if (!pumpChar.CharCurveSets.Contains(isoNpshCurveSet))
            {
                pumpChar.CharCurveSets.Add(isoNpshCurveSet);
                curveSetAdded = true;
            }

            // Ranges are verified, and the chart is built, only after the set has become part of
            // pumpChar.CharCurveSets.
            pumpChar.VerifyCurveDataRanges(1.2);
            PcfPumpCurveChart pumpChart = new PcfPumpCurveChart(pumpChar);
            pumpChart.PumpCurve = isoNpshCurveSet.PumpCurves[0];

            foreach (PcfPumpCurve isoNpshCurve in isoNpshCurveSet.PumpCurves)
            {
                // Each curve's fitting is cleared and then refreshed. The second refresh runs only
                // if the first one succeeded. Any failure stops the loop: the curves already
                // fitted keep their fits, and the remaining ones stay cleared or unfitted.
                isoNpshCurve.CurveFitting.Clear();

                bool fitOK = isoNpshCurve.CurveFitting.RefreshFromPumpCurve(
                    PcfPumpCurveFitMethod.IsoNpsh, errInfo);

                if (fitOK == true)
                {
                    fitOK = isoNpshCurve.CurveFitting.RefreshFromPumpCurve(
                        PcfPumpCurveFitMethod.IsoNpsh, errInfo);
                }

                if (fitOK == false)
                {
                    if (curveSetAdded == true)
                        pumpChar.CharCurveSets.Remove(isoNpshCurveSet);
                    return false;
                }
            }

            // On success the temporarily added set is removed too, so CharCurveSets ends as it
            // began while the fits stay on the curves.
            if (curveSetAdded == true)
                pumpChar.CharCurveSets.Remove(isoNpshCurveSet);

            return true;
        }

        // --------------------------------------------------------------------

        public static string CorrectVarNameUnitExtension(string oldVarText)
        {
            // Expects a non-null string, because Length is read first. An empty string returns at
            // once.
            if (oldVarText.Length == 0)
                return "";

            string newVarText = oldVarText;
            // ".SignNB>" is handled before ".Sign>". For example, "<X.SignNB>" becomes "<X." +
            // USign + ">", and "<X.Sign>" becomes "<X." + USignB + ">".
            if (newVarText.Contains(".SignNB>"))
            {
                newVarText = newVarText.Replace(".SignNB>", 
                    string.Format(".{0}>", PcfDataItemGroup.USign));
            }

            if (newVarText.Contains(".Sign>"))
            {
                newVarText = newVarText.Replace(".Sign>", 
                    string.Format(".{0}>", PcfDataItemGroup.USignB));
            }

            return newVarText;
        }
    }
}
