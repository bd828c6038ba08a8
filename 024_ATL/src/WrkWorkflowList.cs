// Includes the workflow list class/object
using System.Reflection;


/// <summary>
/// A list of workflows whose lookup returns the first workflow whose name compares equal to name,
/// case-sensitively under the current culture, or null.
/// </summary>
[DefaultMember("Item")]
public class WrkWorkflowList : System.Collections.Generic.List<IWrkWorkflow>
{
	internal IWrkWorkflow GetWorkflowByName(string name)
	{
		foreach (IWrkWorkflow obj in this)
		{
			if (string.Compare(obj.GetWorkflowName(), name) == 0)
				return obj;
		}
		return null;
	}
}
