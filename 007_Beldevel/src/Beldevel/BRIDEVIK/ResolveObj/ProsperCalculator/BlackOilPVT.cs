/*
 * Registers this object's unit variables with a PxUnits manager and keeps a native Tether pointer.
 * CreateUnits is static and needs no instance.
 */
using System.Text;
using Beldevel.BRIDEVIK.ResolveObj.Controls;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
	public unsafe class BlackOilPvt
	{
		public BlackOilPvt(Tether* p)
		{
			this.m_wellOpt = p;
		}

		public static void CreateUnits(PxUnits peUnitsMgr)
		{
			int[] nameIds = new int[]
			{
				27033, 27016, 27008, 27120, 27101, 27089, 26686, 26656, 26642, 26740, 26731, 26710,
				26702, 26694, 26801, 26784, 26768, 26878, 26848, 26825, 27426, 27511, 27487
			};
			int[] unitTypes = new int[]
			{
				2, 1, 62, 4, 2, 5, 6, 2, 62, 2, 62, 26,
				26, 11, 11, 11, 5, 6, 5, 0, 62, 5, 6
			};
			// Index i pairs nameIds[i] with unitTypes[i] under id 15600 + i, giving ids 15600 to
			// 15622. unitTypes must be at least as long as nameIds.
			for (int i = 0; i < nameIds.Length; i++)
			{
				string text = ResourceStrings.GetString(nameIds[i]);
				peUnitsMgr.CreateNewVar((uint)(15600 + i), unitTypes[i], text, text, 15501u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			}
		}

		private unsafe Tether* m_wellOpt;
	}
}
