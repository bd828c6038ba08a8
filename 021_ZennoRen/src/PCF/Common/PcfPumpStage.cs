/*
 * Models one pump stage, holding its sequence number, hydraulic description, impeller and
 * diffuser, all passed in through the constructor. Only the diffuser can be replaced afterwards.
 * HydraulicLength adds the impeller and diffuser lengths.
 */
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfPumpStage : PcfBase
    {
        private int m_StageSequenceNo;
        private IPcfPumpStageHydraulic m_IPumpStageHydraulic;
        private PcfPumpImpeller m_StageImpeller;
        private PcfPumpDiffuser m_StageDiffuser;

        public PcfPumpStage(int stageSequenceNo,
            IPcfPumpStageHydraulic IpumpStageHydraulic, PcfPumpImpeller stageImpeller, PcfPumpDiffuser stageDiffuser)
        {
            m_StageSequenceNo = stageSequenceNo;
            m_IPumpStageHydraulic = IpumpStageHydraulic;
            m_StageImpeller = stageImpeller;
            m_StageDiffuser = stageDiffuser;
        }
        public int StageSequenceNo { get { return m_StageSequenceNo; } }
        public IPcfPumpStageHydraulic IPumpStageHydraulic { get { return m_IPumpStageHydraulic; } }
        public PcfPumpImpeller StageImpeller { get { return m_StageImpeller; } }
        public PcfPumpDiffuser StageDiffuser 
        { 
            get { return m_StageDiffuser; }
            set { m_StageDiffuser = value; }
        }

        /// <summary>
        /// Returns the total hydraulic length of the stage pump.
        /// </summary>
        public double HydraulicLength
        {
            get
            {
                // Both parts are needed. For example, impeller 0.12 plus diffuser 0.08 gives 0.20,
                // but a missing diffuser gives 0 even when an impeller is present.
                if ((StageImpeller == null) || (StageDiffuser == null))
                {
                    return 0;
                }
                return StageImpeller.HydraulicLength + StageDiffuser.HydraulicLength;
            }
        }
    }
}
