/*
 * Adjusts the tick spacing of coordinate axes so that every tick line's step is a whole multiple
 * or divisor of the label tick step. The adjustment applies only when auto-scaling is on. It works
 * on the Y axis of each area that has a master area. The two helpers support this:
 * VerifySubInterval tests divisibility, and GetNextTickStepMM rounds a step up to the next
 * 0.1/0.2/0.5 × 10^k value.
 */
using System;

namespace ZennoRen.NLib.Common
{
    internal static class CrdSystemSupport
    {
        public static void CheckAndCorrectTickStepMM(CrdSystem crdSystem)
        {
            if (!crdSystem.IsAutoScale)
                return;

            foreach (CrdArea crdArea in crdSystem.CrdAreas)
            {
                // Only areas for which HasMasterArea holds are corrected; all other areas keep
                // their tick steps unchanged.
                bool masterExists = crdSystem.CrdAreas.HasMasterArea(crdArea);
                if (masterExists)
                {
                    CrdAx crdAx = crdArea.YAx;

                    CrdTickLine tickLine_Label = crdAx.GetTickLine_Label();
                    if (tickLine_Label != null && tickLine_Label.TickStepMM > 0)
                    {
                        bool conflict = false;
                        foreach (CrdTickLine tickLine in crdAx.TickLines)
                        {
                            if (tickLine.TickStepMM > 0 && tickLine.TickLineType != tickLine_Label.TickLineType)
                            {
                                if (!VerifySubInterval(tickLine.TickStepMM, tickLine_Label.TickStepMM))
                                {
                                    conflict = true;
                                    break;
                                }
                            }
                        }
                        // Example: with a label step of 2.7 and another step of 1, the residue is
                        // 0.7, so there is a conflict. The label becomes 5, and the other step
                        // becomes round(5 / round(2.7), 1) = 1.7.
                        if (conflict)
                        {
                            float nextTickStepMM = GetNextTickStepMM(tickLine_Label.TickStepMM);
                            foreach (CrdTickLine tickLine in crdAx.TickLines)
                            {
                                if (tickLine.TickStepMM > 0 && tickLine.TickLineType != tickLine_Label.TickLineType)
                                {
                                    if (tickLine_Label.TickStepMM >= tickLine.TickStepMM)
                                    {
                                        float n = (float)Math.Round(tickLine_Label.TickStepMM / tickLine.TickStepMM, 0);
                                        tickLine.TickStepMM = (float)Math.Round(nextTickStepMM / n, 1);
                                    }
                                    else
                                    {
                                        float n = (float)Math.Round(tickLine.TickStepMM / tickLine_Label.TickStepMM, 0);
                                        tickLine.TickStepMM = (float)Math.Round(nextTickStepMM * n, 1);
                                    }
                                }
                            }
                            // The label step is set after the loop because each ratio above is
                            // computed from the old label step.
                            tickLine_Label.TickStepMM = nextTickStepMM;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the smallest value in the series 0.1, 0.2, 0.5, 1, 2, 5, … that is at least the
        /// input, so an input of 0.3 gives 0.5. Any input of 0 or less skips the loop and returns
        /// 0.
        /// </summary>
        public static float GetNextTickStepMM(float minTickStepMM)
        {
            float[] tickSteps = { 0.1f, 0.2f, 0.5f };
            float value = 0;
            int index = -1;
            while (minTickStepMM > value)
            {
                index++;
                value = tickSteps[index];
                // Each entry is multiplied by ten once it is used, so the next pass through the
                // array covers the next decade.
                tickSteps[index] *= 10;
                if (index == tickSteps.Length - 1)
                    index = -1;
            }

            return (float)Math.Round(value, 1);
        }

        /// <summary>
        /// Returns true when the larger value is within a relative tolerance of 1e-4 of a whole
        /// multiple of the smaller one. For example, 1.5 and 0.5 give true, while 1 and 0.3 give a
        /// residue of 0.1 and return false.
        /// </summary>
        public static bool VerifySubInterval(double interval, double subInterval)
        {
            double residue = interval >= subInterval ?
                Math.Abs(interval - Math.Floor(interval / subInterval) * subInterval) :
                Math.Abs(subInterval - Math.Floor(subInterval / interval) * interval);
            double step = Math.Min(interval, subInterval);
            // The second test accepts a residue that falls just short of a full step, such as one
            // caused by floating-point error.
            return residue <= step * 1e-4 || step - residue <= step * 1e-4;
        }

        public static bool VerifySubInterval(float interval, float subInterval)
        {
            double residue = interval >= subInterval ?
                Math.Abs(interval - Math.Floor(interval / subInterval) * subInterval) :
                Math.Abs(subInterval - Math.Floor(subInterval / interval) * interval);
            double step = Math.Min(interval, subInterval);
            return residue <= step * 1e-4 || step - residue <= step * 1e-4;
        }

    }
}
