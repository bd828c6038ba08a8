/*
 * Registers twelve unit variables for the environment object with a PxUnits manager, and holds a
 * NativeHandle59 pointer given at construction.
 */
using System;
using System.Text;
using Beldevel.BRIDEVIK.ResolveObj.Controls;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
	public unsafe class Environment
	{
		public Environment(NativeHandle59* p)
		{
			this.m_wellOpt = p;
		}

		public static void CreateUnits(PxUnits peUnitsMgr)
		{
			int[] nameIds = new int[]
			{
				27608, 27592, 27199, 27183, 27164, 27155, 27142, 27254, 27213, 27314, 27276, 27371
			};
			int[] unitTypes = new int[]
			{
				6, 0, 6, 22, 22, 22, 43, 6, 22, 43, 42, 22
			};
			// Ids run 15627 to 15638, directly after the Gauges id 15626. Each variable passes the
			// same resource text for both name arguments.
			for (int i = 0; i < nameIds.Length; i++)
			{
				string text = ResourceStrings.GetString(nameIds[i]);
				peUnitsMgr.CreateNewVar((uint)(15627 + i), unitTypes[i], text, text, 15501u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			}
		}

		private unsafe NativeHandle59* m_wellOpt;
	}
}
