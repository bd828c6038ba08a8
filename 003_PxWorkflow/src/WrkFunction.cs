/*
 * A list of workflows searchable by name, and an exception type that takes no message.
 */
using System;
using System.Collections.Generic;
using Beldevel.BRIDEVIK.Object;
using Beldevel.BRIDEVIK.WrkFactors;
using WrapperToCpp;
using BeldevelResolveObject;

[System.Reflection.DefaultMember("Item")]
public class WrkWorkflowList : List<IWrkWorkflow>
{
	/// <summary>
	/// Scans in list order and returns the first workflow whose name equals the argument under
	/// case-sensitive, culture-aware comparison, or null if none matches.
	/// </summary>
	internal IWrkWorkflow GetWorkflowByName(string name)
	{
		foreach(var n in this)
		{
			if (string.Compare(n.GetWorkflowName(),name) == 0)
			{
				return(n);
			}
		}
		return (null);
	}
}

public class WrkMethodLoadException: System.Exception 
{
	public WrkMethodLoadException()
	{
	}
}
