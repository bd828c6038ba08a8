/*
 * Holds pump stages; Add returns the stage it added, and Find returns the first stage with a given
 * sequence number, or null.
 */
namespace ZennoRen.PCF.Common {
    internal class PcfPumpStageCollection : PcfBaseCollection<PcfPumpStage> {
        public PcfPumpStageCollection() {
        }

        public new PcfPumpStage Add(PcfPumpStage ps) {
            base.Add(ps);
            return ps;
        }

        public PcfPumpStage Find(int stageSequenceNo) {
            foreach (PcfPumpStage stage in this) {
                if (stage.StageSequenceNo == stageSequenceNo) {
                    return stage;
                }
            }
            return null;
        }
    }
}
