/*
 * Tags a property or field with a PcfObjectCategory and a selectable flag, which place it in the
 * property browser. It may appear once per member and is not inherited.
 */
using System;

namespace ZennoRen.PCF.Common
{
	/// <summary>Specifies the category in the Property browser in <b>GUI Editor Mode</b>.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
	AllowMultiple = false, Inherited = false)]
	sealed class PcfObjectCategoryAttribute : Attribute
	{
		private PcfObjectCategory m_ObjectCategory;
		private bool	m_IsSelectable;

		/// <summary>
		/// Leaves the category at the enum's default value and IsSelectable false.
		/// </summary>
		public PcfObjectCategoryAttribute()
		{
		}

		public PcfObjectCategoryAttribute(PcfObjectCategory objectCategory)
		{
			m_ObjectCategory = objectCategory;
		}

		public PcfObjectCategoryAttribute(PcfObjectCategory objectCategory, bool isSelectable)
		{
			m_ObjectCategory = objectCategory;
			m_IsSelectable = isSelectable;
		}


		/// <summary>
		/// Can only be set through a constructor, while IsSelectable can also be set as a named
		/// argument.
		/// </summary>
		public PcfObjectCategory ObjectCategory
		{
			get { return m_ObjectCategory; }
		}
		public bool IsSelectable
		{
			get { return m_IsSelectable; }
			set { m_IsSelectable = value; }
		}
	}
}
