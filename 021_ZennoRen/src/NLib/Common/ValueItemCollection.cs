/*
 * Turns the items of a keyed collection into parallel string arrays. Values, DisplayTexts and
 * ItemTexts each allocate a new array of Count length and fill it by index, so index i in every
 * array refers to the same item.
 */
using System.Linq;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Collection for ValueItem type.
	/// </summary>
	internal class ValueItemCollection:CollectionBaseT<string, ValueItem>
	{
		public ValueItemCollection()
		{
		}
		public string[] Values
		{
			get
			{
				string[] retVal = new string[Count];
				for (int i = 0; i < Count; i++)
				{
					retVal[i] = this[i].Value;
				}
				return retVal;
			}
		}
		public string[] DisplayTexts
		{
			get
			{
				string[] retVal = new string[Count];
				for (int i = 0; i < Count; i++)
				{
					retVal[i] = this[i].DisplayText;
				}
				return retVal;
			}
		}
		public string[] ItemTexts
		{
			get
			{
				string[] retVal = new string[Count];
				for (int i = 0; i < Count; i++)
				{
					retVal[i] = this[i].ItemText;
				}
				return retVal;
			}
		}
		public ValueItem[] ToArray()
		{
			return base.ToArray();
		}
	}
}
