/*
 * A list of workflows with a name lookup.
 */
using System.Collections.Generic;

public class WrkWorkflowList : List<IWrkWorkflow> 
{
    internal IWrkWorkflow FindByName(string tagName)
    {
        // Returns the first workflow whose name compares equal, or null if none does.
        // string.Compare is case-sensitive and culture-sensitive here.
        foreach(IWrkWorkflow wkflow in this)
        {
            if(string.Compare(wkflow.GetWorkflowName(),tagName) == 0)
                return wkflow;
        }

        return null;
    }
}
