using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.WorkflowCollectionAndDictionary
{
    /// <summary>
    /// An ordered collection a workflow fills and reads back, e.g. the file names PathUtilities lists.
    /// </summary>
    public class WorkflowCollection : List<object>
    {
    }
}
