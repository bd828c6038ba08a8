/*
 * Holds the impeller trim settings of a curve set: the selected trim method, an object
 * implementing that method, and three NPSH trim parameters. Setting TrimMethod creates the
 * matching method object, while SetTrimMethodDef installs a given object and copies its method.
 * GetTrimBEP and GetRequiredTrimDesignPoint rely on that object and throw when none is set. ToXml
 * writes the persisted properties plus a TrimMethodDef child. FromXml reads the properties first,
 * so the child is read only into a method object that exists once they are loaded.
 * CloneObjectGraph builds a deep copy through XML serialization.
 */
using System;
using ZennoRen.NLib.Common;
using System.Xml;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Pump curve trimming calculation parameters.
    /// </summary>
    internal class PcfPumpCurveTrimming : PcfBase, IXmlIO
    {

        #region Private member variables

        /// <summary>
        /// m_ITrimMethodDef follows m_TrimMethod. The setter replaces it with a fresh object for
        /// each listed method, and with null for any other value.
        /// </summary>
        private PcfTrimMethod m_TrimMethod;
        private IPcfTrimMethodDef m_ITrimMethodDef;

        double m_NpshTrimParamX;
        double m_NpshTrimParamY;
        double m_NpshTrimParamZ;
        /// <summary>
        /// Auto-calculation of the NPSH parameters is on by default. X, Y and Z start at 0.0 until
        /// InitNpshTrimParams or their setters fill them.
        /// </summary>
        bool m_NpshTrimParamAutoCalc = true;

        #endregion Private member variables


        /// <summary>
        /// Initializes a new instance of the <see cref="PcfPumpCurveTrimming"/> class.
        /// </summary>
        public PcfPumpCurveTrimming()
        {

        }

        /// <summary>
        /// Method that would apply to all trimmed impellers. 
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public PcfTrimMethod TrimMethod
        {
            get { return m_TrimMethod; }
            // Every assignment creates a new definition object, even when the same method is set
            // again, so any state held by the previous definition is discarded.
            set
            {
                m_TrimMethod = value;
                switch (m_TrimMethod)
                {
                    case PcfTrimMethod.PUHQ: m_ITrimMethodDef = new PcfTrimMethodDefPUHQ(); break;
                    case PcfTrimMethod.VELDARIX: m_ITrimMethodDef = new PcfTrimMethodDefVELDARIX(); break;
                    case PcfTrimMethod.PumpSpecific: m_ITrimMethodDef = new PcfTrimMethodDefPumpSpecific(); break;
                    case PcfTrimMethod.PumpSpecificAdvanced: m_ITrimMethodDef = new PcfTrimMethodDefPumpSpecificAdvanced(); break;
                    case PcfTrimMethod.ISO9906: m_ITrimMethodDef = new PcfTrimMethodDefISO9906(); break;
                    case PcfTrimMethod.SPHO: m_ITrimMethodDef = new PcfTrimMethodDefSPHO(); break;
                    // None and any unlisted value leave no definition, which makes GetTrimBEP and
                    // GetRequiredTrimDesignPoint throw.
                    default: m_ITrimMethodDef = null; break;

                }
            }
        }


        public IPcfTrimMethodDef ITrimMethodDef { get { return m_ITrimMethodDef; } }


        /// <summary>
        /// Directly sets both TrimMethod and ITrimMethodDef, so TrimMethod property is by-passed.
        /// </summary>
        public void SetTrimMethodDef(IPcfTrimMethodDef iTrimMethodDef)
        {
            // Bypasses the TrimMethod setter, so the given instance is kept instead of being
            // replaced by a fresh one. The argument must not be null, since its TrimMethod is read
            // first.
            m_TrimMethod = iTrimMethodDef.TrimMethod;
            m_ITrimMethodDef = iTrimMethodDef;
        }


        [Persist]
        public bool NpshTrimParamAutoCalc
        {
            get { return m_NpshTrimParamAutoCalc; }
            set { m_NpshTrimParamAutoCalc = value; }
        }


        [Persist]
        public double NpshTrimParamX
        {
            get { return m_NpshTrimParamX; }
            set { m_NpshTrimParamX = value; }
        }


        [Persist]
        public double NpshTrimParamY
        {
            get { return m_NpshTrimParamY; }
            set { m_NpshTrimParamY = value; }
        }


        [Persist]
        public double NpshTrimParamZ
        {
            get { return m_NpshTrimParamZ; }
            set { m_NpshTrimParamZ = value; }
        }


        public void InitNpshTrimParams(double nqBEP)
        {
            // Overwrites all three NPSH fields in place through ref parameters computed from
            // nqBEP; NpshTrimParamAutoCalc is not consulted here.
            PcfCalc_Trimming_1004004.GetNpshTrimParams(nqBEP, ref m_NpshTrimParamX,
                ref m_NpshTrimParamY, ref m_NpshTrimParamZ);
        }



        /// <summary>
        /// Get source BEP based trim results.
        /// </summary>
        public bool GetTrimBEP(PcfPumpCurveSet sourceCurveSet, double appliedTrimD2FullPercent,
            ref double trimFlowBEP, ref double trimHeadBEP,
            ErrorInfo errInfo)
        {

            // A missing definition raises an exception rather than an errInfo entry, unlike the
            // data problems below, which return false.
            if (this.ITrimMethodDef == null)
            {
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1,
                    "No trimming method definition available for TrimMethod = {0} (ITrimMethodDef == null).",
                    this.TrimMethod));
            }

            // A temporary calc-params object is set up with this trimming's definition to obtain
            // the trim factors. It also holds the trim relative to the source set; for example, an
            // applied 90 % on a source at 95 % gives -5.
            PcfPumpCurveSetCalcParams curveSetCalcParams = new PcfPumpCurveSetCalcParams();
            curveSetCalcParams.AppliedTrimD2FullPercent = appliedTrimD2FullPercent;
            curveSetCalcParams.AppliedTrimSourceCurveSetPercent =
                appliedTrimD2FullPercent - sourceCurveSet.TrimD2FullPercent;
            curveSetCalcParams.AppliedCurveTrimming.SetTrimMethodDef(this.ITrimMethodDef);

            if (!curveSetCalcParams.InitAppliedFixedTrimmingCalcParams(sourceCurveSet, errInfo)) { return false; }

            double flowBEP = sourceCurveSet.FlowBEPBU;
            double headBEP = sourceCurveSet.HeadBEPBU;

            // A zero BEP flow or head is rejected because the results are plain products of these
            // values and would be zero.
            if ((flowBEP == 0.0) || (headBEP == 0.0))
            {
                if (errInfo != null) { errInfo.AddError(
                    "(flowBEP == 0.0) || (headBEP == 0.0)"); }
                return false;
            }


            // BEP flow is scaled with TrimFactorEtaX and BEP head with TrimFactorHeadY; for
            // example, flow 100 with factor 0.95 gives 95. The ref outputs are written only on
            // this success path.
            trimFlowBEP = flowBEP * curveSetCalcParams.TrimFactorEtaX;
            trimHeadBEP = headBEP * curveSetCalcParams.TrimFactorHeadY;

            return true;
        }




        /// <summary>
        /// Get trim based on a required design flow and design head.
        /// </summary>
        public bool GetRequiredTrimDesignPoint(
            PcfPumpCurveSet sourceCurveSet,
            double refFlowDesignPoint, double refHeadDesignPoint, double d2Full,
            ref double trimPercent,
            ErrorInfo errInfo)
        {

            if (this.ITrimMethodDef == null)
            {
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1,
                    "No trimming method definition available for TrimMethod = {0} (ITrimMethodDef == null).",
                    this.TrimMethod));
            }

            if (this.ITrimMethodDef.GetRequiredTrimDesignPoint(sourceCurveSet, refFlowDesignPoint, refHeadDesignPoint, d2Full, ref trimPercent, errInfo))
            {
                // Results within 0.01 of zero are snapped to exactly 0.0; for example, 0.004
                // becomes 0, so a near-zero trim reads as no trim.
                if (Math.Abs(trimPercent) < 0.01)
                {
                    trimPercent = 0.0;
                }
                return true;
            }

            return false;
        }





        /// <summary>
        /// Deep copy through an XML string: only state that survives this serialization reaches the
        /// clone.
        /// </summary>
        public PcfPumpCurveTrimming CloneObjectGraph()
        {
            // create clone with XML serialization technique

            string xmlString = XmlLib.ToSerializedXmlString(this, "CurveTrimming", "UTF-16", "0");

            PcfPumpCurveTrimming newCurveTrimmimng = new PcfPumpCurveTrimming();
            XmlLib.FromSerializedXmlString(newCurveTrimmimng, xmlString);

            return newCurveTrimmimng;
        }



        #region IXmlIO Members

        public void ToXml(XmlElement xElement)
        {
            // Exceptions other than PcfPumpException are wrapped in one, so callers need to catch
            // only that type.
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // The definition is written as a child element only when one is present.
                if (this.ITrimMethodDef != null)
                {
                    XmlElement xChild = XmlLib.AddChildElement(xElement, "TrimMethodDef");
                    this.ITrimMethodDef.ToXml(xChild);
                }

            }
            catch (PcfPumpException) { throw; }
            catch (Exception x) { throw new PcfPumpException(x); }
        }

        

        public void FromXml(XmlElement xElement)
        {
            // A null element leaves the object unchanged instead of throwing.
            if (xElement == null) { return; }

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                if (this.ITrimMethodDef != null)
                {
                    XmlElement xChild = XmlLib.GetChildElement(xElement, "TrimMethodDef");
                    this.ITrimMethodDef.FromXml(xChild);
                }

            }
            catch (PcfPumpException) { throw; }
            catch (Exception x) { throw new PcfPumpException(x); }
        }

        #endregion IXmlIO Members
    }
}
