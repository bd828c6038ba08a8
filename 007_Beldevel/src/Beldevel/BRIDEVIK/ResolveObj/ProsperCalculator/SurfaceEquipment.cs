/*
 * Registers nine unit variables for surface equipment with a PxUnits manager and holds a
 * NativeHandle49 pointer.
 */
using System.Text;
using Beldevel.BRIDEVIK.ResolveObj.Controls;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
	public unsafe class SurfaceEquipment
	{
		public SurfaceEquipment(NativeHandle49* p)
		{
			this.m_wellOpt = p;
		}

		public static void CreateUnits(PxUnits peUnitsMgr)
		{
			int[] nameIds = new int[]
			{
				27988, 28094, 28066, 28042, 17895, 28158, 28142, 28127, 28111
			};
			int[] unitTypes = new int[]
			{
				42, 6, 22, 22, 22, 17, 24, 0, 42
			};
			// Ids run 15643 to 15651, the highest ids among these calculator classes.
			for (int i = 0; i < nameIds.Length; i++)
			{
				string text = ResourceStrings.GetString(nameIds[i]);
				peUnitsMgr.CreateNewVar((uint)(15643 + i), unitTypes[i], text, text, 15501u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			}
		}

		private unsafe NativeHandle49* m_wellOpt;
	}
}
