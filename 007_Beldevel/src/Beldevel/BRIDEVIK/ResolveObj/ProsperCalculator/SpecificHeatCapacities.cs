/*
 * Registers three unit variables, all of unit type 66, and holds a NativeHandle56 pointer.
 */
using System.Text;
using Beldevel.BRIDEVIK.ResolveObj.Controls;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
	public unsafe class SpecificHeatCapacities
	{
		public SpecificHeatCapacities(NativeHandle56* p)
		{
			this.m_wellOpt = p;
		}

		public static void CreateUnits(PxUnits peUnitsMgr)
		{
			int[] nameIds = new int[]
			{
				27456, 27558, 27524
			};
			// Ids 15623 to 15625 sit between the black-oil block ending at 15622 and the Gauges id
			// 15626.
			for (int i = 0; i < nameIds.Length; i++)
			{
				string text = ResourceStrings.GetString(nameIds[i]);
				peUnitsMgr.CreateNewVar((uint)(15623 + i), 66, text, text, 15501u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			}
		}

		private unsafe NativeHandle56* m_wellOpt;
	}
}
