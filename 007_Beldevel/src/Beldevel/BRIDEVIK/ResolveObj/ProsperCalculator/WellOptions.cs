/*
 * Wraps a NativeWellOptions pointer; CreateUnits registers nothing, so it adds no unit variables.
 */
using Beldevel.BRIDEVIK.ResolveObj.Controls;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
	public unsafe class WellOptions
	{
		public WellOptions(NativeWellOptions* p)
		{
			this.m_wellOpt = p;
		}

		public static void CreateUnits(PxUnits peUnitsMgr)
		{
		}

		private unsafe NativeWellOptions* m_wellOpt;
	}
}
