/*
 * Pairs a unit class name with a unit sign, and turns the pair into one separator-joined string
 * and back. Each instance also carries a random GUID key so it can sit in a keyed collection.
 */
using System;

namespace ZennoRen.NLib.Common
{
	internal class UnitItemDef : ICollectionBaseTKey<string>
	{
		public const Char UnitItemDefSeparator = ';';

		/// <summary>
		/// A fresh GUID string per instance means two defs with the same class and sign still have
		/// different keys, unless Key is assigned.
		/// </summary>
		private string m_Key = Guid.NewGuid().ToString();
		private UnitClassName m_UnitClassName = UnitClassName.None;
		private UnitSign m_UnitSign = UnitSign.None;
		
		public UnitItemDef(UnitClassName unitClassName, UnitSign unitSign)
		{
			UnitClassName = unitClassName;
			UnitSign = unitSign;
		}
		
		public UnitItemDef(string unitItemDefString)
		{
			UnitItemDefString = unitItemDefString;
		}

		#region ICollectionBaseTKey<string> 멤버

		public string Key
		{
			get { return m_Key; }
			set { m_Key = value; }
		}
		#endregion

		public string UnitItemDefString
		{
			// Joins the two keys as class;sign. When the class key is empty, the leading separator
			// is trimmed, leaving only the sign text, which the setter's one-part branch reads
			// back as a sign with no class.
			get { return String.Format("{0}{1}{2}", UnitClassName.Key, UnitItemDefSeparator, UnitSign.Key).TrimStart(new char[] { UnitItemDefSeparator }); }
			set
			{
				// Both parts are reset before parsing, so any string the branches below don't
				// accept leaves None/None rather than stale values.
				UnitClassName = UnitClassName.None;
				UnitSign = UnitSign.None;
				string[] valueAry = value.Split(UnitItemDefSeparator);
				if (valueAry.Length == 1)
				{
					if (valueAry[0].Length > 0)
					{
						UnitSign = UnitSign.FromString(valueAry[0]);
					}
				}
				else if (valueAry.Length == 2)
				{
					// A two-part string with an empty class side is ignored and keeps the None/None
					// reset; an empty sign side keeps the sign None; three or more parts are ignored too.
					if (valueAry[0].Length > 0)
					{
						UnitClassName = UnitClassName.FromString(valueAry[0]);
						if (valueAry[1].Length > 0)
						{
							UnitSign = UnitSign.FromString(valueAry[1]);
						}
					}
				}
			}
		}

		public UnitClassName UnitClassName
		{
			get { return m_UnitClassName; }
			set { m_UnitClassName = value; }
		}
		
		public UnitSign UnitSign
		{
			get { return m_UnitSign; }
			set { m_UnitSign = value; }
		}
	}
}
