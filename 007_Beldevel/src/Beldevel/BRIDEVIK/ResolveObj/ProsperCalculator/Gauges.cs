/*
 * Registers a single unit variable, id 15626 with unit type 22, whose two name texts both come
 * from resource string 27620, and stores a NativeHandle58 pointer.
 */
using System.Text;
using Beldevel.BRIDEVIK.ResolveObj.Controls;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
	public unsafe class Gauges
	{
		public Gauges(NativeHandle58* p)
		{
			this.m_wellOpt = p;
		}

		public static void CreateUnits(PxUnits peUnitsMgr)
		{
			string text = ResourceStrings.GetString(27620);
			peUnitsMgr.CreateNewVar(15626u, 22, text, text, 15501u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		}

		private unsafe NativeHandle58* m_wellOpt;
	}
}
