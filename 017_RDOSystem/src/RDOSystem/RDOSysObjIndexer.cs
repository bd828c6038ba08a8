using Beldevel.BRIDEVIK.RDOManager;

namespace Beldevel.BRIDEVIK.ResolveObj.RDOSystem
{
	/// <summary>
	/// Access to the system objects of an RDO model.
	/// </summary>
	public class RDOSysObjIndexer
	{
		private readonly RDOManagement parent;

		internal RDOSysObjIndexer(RDOManagement p)
		{
			parent = p;
		}
	}
}
