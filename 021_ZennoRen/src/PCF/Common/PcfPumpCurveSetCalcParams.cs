/*
 * Holds the factors applied when deriving a calculated pump curve set: scale, speed, stage and
 * NPSH factors, per-curve trim factors on X and Y, an efficiency drop, a dynamic loss and a
 * parallel pump count. It also owns an applied trimming and an applied viscosity correction. Most
 * members are plain persisted properties whose factors start at 1.0 and whose offsets and
 * percentages start at 0. Trim factors are filled by InitAppliedFixedTrimmingCalcParams, which
 * passes this object to the trimming method of AppliedCurveTrimming, or are reset by
 * InitTrimParametersUntrimmed. XML round-trips the persisted properties first, then the two child
 * objects.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfPumpCurveSetCalcParams : PcfBase, IXmlIO
    {
        private double m_ScaleFactorD2Full = 1.0;
        private double m_SpeedFactor = 1.0;
        private double m_StageFactor = 1.0;
        private double m_NpshFactor = 1.0;
        private double m_NpshMargin;
        private double m_NpshSizeFactor = 1.0;

        /// <summary>
        /// Trim given as a percentage of the full impeller diameter. AppliedTrimFactorD2Full
        /// derives a ratio from it.
        /// </summary>
        private double m_AppliedTrimD2FullPercent;

        /// <summary>
        /// Trim percentage relative to the source curve set. The pump-specific trim method treats
        /// an absolute value of 0.01 or less as untrimmed, and a negative value as an untrim.
        /// </summary>
        private double m_AppliedTrimSourceCurveSetPercent;
        private double m_TrimFactorHeadX = 1.0;
        private double m_TrimFactorHeadY = 1.0;
        private double m_TrimFactorEtaX = 1.0;
        private double m_TrimFactorEtaY = 1.0;
        /// <summary>
        /// Efficiency drop and X offset that accompany the efficiency trim factors. The
        /// pump-specific method sets the offset to 0.
        /// </summary>
        private double m_EtaTrimDropPercent;
        private double m_EtaTrimXOffset;
        private double m_TrimFactorNpshX = 1.0;
        private double m_TrimFactorNpshY = 1.0;
        private double m_TrimFactorPowerX = 1.0;
        private double m_TrimFactorPowerY = 1.0;

        private double m_AppliedTrimMRed;

        /// <summary>
        /// Dynamic loss is used only when it is enabled and both reference values are positive; see
        /// GetDynLoss.
        /// </summary>
        private bool m_ApplyDynLoss;
        private double m_DynLossFlow;
        private double m_DynLossHead;

        /// <summary>
        /// Starts at 1.
        /// </summary>
        private int m_ParallelPumpNumber = 1;

        /// <summary>
        /// Both child objects are created with the instance. Their Set methods store the given
        /// reference as is, without a copy or null check.
        /// </summary>
        private PcfPumpCurveTrimming m_AppliedCurveTrimming = new PcfPumpCurveTrimming();

        private PcfViscosityCorrection m_AppliedViscosityCorrection = new PcfViscosityCorrection();

        public PcfPumpCurveSetCalcParams()
        {
        }

        [Persist]
        public double ScaleFactorD2Full
        {
            get { return m_ScaleFactorD2Full; }
            set { m_ScaleFactorD2Full = value; }
        }

        [Persist]
        public double SpeedFactor
        {
            get { return m_SpeedFactor; }
            set { m_SpeedFactor = value; }
        }

        [Persist]
        public double StageFactor
        {
            get { return m_StageFactor; }
            set { m_StageFactor = value; }
        }

        [Persist]
        public double NpshFactor
        {
            get { return m_NpshFactor; }
            set { m_NpshFactor = value; }
        }

        [Persist]
        public double NpshMargin
        {
            get { return m_NpshMargin;  }
            set { m_NpshMargin = value; }
        }

        [Persist]
        public double NpshSizeFactor
        {
            get { return m_NpshSizeFactor; }
            set { m_NpshSizeFactor = value; }
        }

        [Persist]
        public double AppliedTrimD2FullPercent
        {
            get { return m_AppliedTrimD2FullPercent; }
            set { m_AppliedTrimD2FullPercent = value; }
        }

        /// <summary>
        /// For example, 5 percent gives 0.95, 0 gives 1.0, and -3 (an untrim) gives 1.03.
        /// </summary>
        public double AppliedTrimFactorD2Full
        {
            get { return 1.0 - this.AppliedTrimD2FullPercent/100.0; }
        }

        [Persist]
        public double AppliedTrimSourceCurveSetPercent
        {
            get { return m_AppliedTrimSourceCurveSetPercent; }
            set { m_AppliedTrimSourceCurveSetPercent = value; }
        }

        [Persist]
        public double TrimFactorHeadX
        {
            get { return m_TrimFactorHeadX; }
            set { m_TrimFactorHeadX = value; }
        }

        [Persist]
        public double TrimFactorHeadY
        {
            get { return m_TrimFactorHeadY; }
            set { m_TrimFactorHeadY = value; }
        }

        [Persist]
        public double TrimFactorEtaX
        {
            get { return m_TrimFactorEtaX; }
            set { m_TrimFactorEtaX = value; }
        }

        [Persist]
        public double TrimFactorEtaY
        {
            get { return m_TrimFactorEtaY; }
            set { m_TrimFactorEtaY = value; }
        }

        [Persist]
        public double EtaTrimDropPercent
        {
            get { return m_EtaTrimDropPercent; }
            set { m_EtaTrimDropPercent = value; }
        }

        [Persist]
        public double EtaTrimXOffset
        {
            get { return m_EtaTrimXOffset; }
            set { m_EtaTrimXOffset = value; }
        }

        [Persist]
        public double TrimFactorNpshX
        {
            get { return m_TrimFactorNpshX; }
            set { m_TrimFactorNpshX = value; }
        }

        [Persist]
        public double TrimFactorNpshY
        {
            get { return m_TrimFactorNpshY; }
            set { m_TrimFactorNpshY = value; }
        }

        [Persist]
        public double TrimFactorPowerX
        {
            get { return m_TrimFactorPowerX; }
            set { m_TrimFactorPowerX = value; }
        }

        [Persist]
        public double TrimFactorPowerY
        {
            get { return m_TrimFactorPowerY; }
            set { m_TrimFactorPowerY = value; }
        }

        [Persist]
        public double AppliedTrimMRed
        {
            get { return m_AppliedTrimMRed; }
            set { m_AppliedTrimMRed = value; }
        }

        [Persist]
        public bool ApplyDynLoss
        {
            get { return m_ApplyDynLoss; }
            set { m_ApplyDynLoss = value; }
        }

        [Persist]
        public double DynLossFlow
        {
            get { return m_DynLossFlow; }
            set { m_DynLossFlow = value; }
        }

        [Persist]
        public double DynLossHead
        {
            get { return m_DynLossHead; }
            set { m_DynLossHead = value; }
        }

        /// <summary>
        /// Quadratic loss scaled from a reference point: DynLossHead*(flow/DynLossFlow)^2. With a
        /// head of 2 at a flow of 50, a flow of 100 gives 8. Because the ratio is squared, a
        /// negative flow also gives a positive loss. The loss is 0 unless it is enabled and both
        /// reference values are positive.
        /// </summary>
        public double GetDynLoss(double flow)
        {
            if (this.ApplyDynLoss && this.DynLossFlow > 0 && this.DynLossHead > 0)
            {
                return this.DynLossHead * Math.Pow((flow/this.DynLossFlow), 2.0);
            }

            return 0;
        }

        [Persist]
        public int ParallelPumpNumber
        {
            get { return m_ParallelPumpNumber; }
            set { m_ParallelPumpNumber = value; }
        }

        public PcfPumpCurveTrimming AppliedCurveTrimming
        {
            get { return m_AppliedCurveTrimming; }
        }

        public void SetAppliedCurveTrimming(PcfPumpCurveTrimming appliedCurveTrimming)
        {
            m_AppliedCurveTrimming = appliedCurveTrimming;
        }

        /// <summary>
        /// Fails with an error message when AppliedCurveTrimming has no method definition.
        /// Otherwise it delegates, passing this object, and the method writes the trim factors into
        /// it and reports success through its return value.
        /// </summary>
        public bool InitAppliedFixedTrimmingCalcParams(PcfPumpCurveSet sourceCurveSetBU, ErrorInfo errInfo)
        {
            if (this.AppliedCurveTrimming.ITrimMethodDef == null)
            {
                if (errInfo != null)
                {
                    errInfo.AddError("No defined trimming method in AppliedCurveTrimming.(this.AppliedCurveTrimming.ITrimMethodDef == null).");
                }

                return false;
            }

            // The source curve set is passed through unchanged; the method reads the source set's
            // diameter factor and BEP efficiency from it.
            return this.AppliedCurveTrimming.ITrimMethodDef.InitFixedCurveSetCalcParamsTrimming(sourceCurveSetBU, this, errInfo);
        }

        public PcfViscosityCorrection AppliedViscosityCorrection
        {
            get { return m_AppliedViscosityCorrection; }
        }

        public void SetAppliedViscosityCorrection(PcfViscosityCorrection appliedViscosityCorrection)
        {
            m_AppliedViscosityCorrection = appliedViscosityCorrection;
        }

        /// <summary>
        /// Resets only the head and efficiency factors to 1 and the efficiency drop and offset to
        /// 0. The NPSH and power trim factors and the applied percentages keep their values.
        /// </summary>
        public void InitTrimParametersUntrimmed()
        {
            this.TrimFactorHeadX = 1.0;
            this.TrimFactorHeadY = 1.0;
            this.TrimFactorEtaX = 1.0;
            this.TrimFactorEtaY = 1.0;
            this.EtaTrimDropPercent = 0;
            this.EtaTrimXOffset = 0;
        }

        #region IXmlIO implementation

        /// <summary>
        /// Writes the persisted properties first, then the trimming and viscosity objects as
        /// "AppliedCurveTrimming" and "AppliedViscosityCorrection" children. Other exceptions are
        /// wrapped in PcfPumpException.
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                this.AppliedCurveTrimming.ToXml(XmlLib.AddChildElement(xElement, "AppliedCurveTrimming"));
                this.AppliedViscosityCorrection.ToXml(XmlLib.AddChildElement(xElement, "AppliedViscosityCorrection"));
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

        /// <summary>
        /// A null element is ignored. Otherwise the persisted properties are loaded and then the
        /// two child objects read their own elements into the existing instances.
        /// </summary>
        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
            {
                return;
            }

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                this.AppliedCurveTrimming.FromXml(XmlLib.GetChildElement(xElement, "AppliedCurveTrimming"));
                this.AppliedViscosityCorrection.FromXml(XmlLib.GetChildElement(xElement, "AppliedViscosityCorrection"));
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
    }
}
