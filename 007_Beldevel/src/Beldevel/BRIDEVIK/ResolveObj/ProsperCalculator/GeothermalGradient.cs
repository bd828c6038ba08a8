/*
 * Registers four unit variables for the geothermal gradient with a PxUnits manager and holds a
 * NativeHandle46 pointer.
 */
using System.Text;
using Beldevel.BRIDEVIK.ResolveObj.Controls;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
	public unsafe class GeothermalGradient
	{
		public GeothermalGradient(NativeHandle46* p)
		{
			this.m_wellOpt = p;
		}

		public static void CreateUnits(PxUnits peUnitsMgr)
		{
			int[] nameIds = new int[]
			{
				27335, 27937, 27910, 28015
			};
			int[] unitTypes = new int[]
			{
				22, 6, 42, 22
			};
			// Ids 15639 to 15642 follow the Environment block ending at 15638, so a fifth name
			// here would reuse SurfaceEquipment's id 15643.
			for (int i = 0; i < nameIds.Length; i++)
			{
				string text = ResourceStrings.GetString(nameIds[i]);
				peUnitsMgr.CreateNewVar((uint)(15639 + i), unitTypes[i], text, text, 15501u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			}
		}

		private unsafe NativeHandle46* m_wellOpt;
	}
}
