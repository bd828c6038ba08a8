using System;

namespace Beldevel.BRIDEVIK.WaterChemistryWrapper
{
    public partial class PhreeqCP
    {
        // Sets up the engine pool: one engine entry and one lock per processor, handed out
        // round-robin by getNextDLLIndex.
        static unsafe PhreeqCP()
        {
            processors = Math.Max(1, Environment.ProcessorCount);
            nextDllIndex = 0;
            phreeqcEntry = (phreeqcDLLEntry**)Module1.phreeqc_malloc(processors * sizeof(phreeqcDLLEntry*));
            dllEntryLocks = new object[processors];
            for (int i = 0; i < processors; i++)
            {
                phreeqcEntry[i] = (phreeqcDLLEntry*)Module1.phreeqc_malloc(sizeof(phreeqcDLLEntry));
                dllEntryLocks[i] = new object();
            }
        }
    }
}
