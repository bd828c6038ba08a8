/*
 * Searches the blend entries in order and returns the first match, or null if none matches.
 * GetByConnectionObj compares the stored connection object with ==, and GetByConnectionName
 * compares conName with culture-sensitive CompareTo.
 */
namespace Beldevel.BRIDEVIK.ResolveObj
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	[DefaultMember("Item")]
	public class BlendDataList : RslvOpenServerList<BlendData>
	{
		public BlendData GetByConnectionObj(RslvDataObj obj)
		{
			List<BlendData>.Enumerator enumerator = base.GetEnumerator();
			while (enumerator.MoveNext())
			{
				BlendData current = enumerator.Current;
				if (current.obj == obj)
				{
					return current;
				}
			}
			return null;
		}

		public BlendData GetByConnectionName(string name)
		{
			List<BlendData>.Enumerator enumerator = base.GetEnumerator();
			while (enumerator.MoveNext())
			{
				BlendData current = enumerator.Current;
				if (current.conName.CompareTo(name) == 0)
				{
					return current;
				}
			}
			return null;
		}
	}
}
