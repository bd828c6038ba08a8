using System;
using System.Linq;
using System.Xml;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// A group of unit classes that share the same physical quantity.
	/// </summary>
	internal class UnitGroup : ICollectionBaseTKey<string>, IXmlIO
	{
		#region private variables

		private bool m_IsFluidConversion;
		private UnitGroupName m_UnitGroupName = UnitGroupName.None;
		private string m_UnitClassNameList = "";
		private string m_FilterNameList = "";
		private string m_SpecificCaption = "";
		private UnitClassCollection m_UnitClasses = new UnitClassCollection();

		#endregion

		#region constructors

		/// <summary>Constructor</summary>
		public UnitGroup(UnitGroupName unitGroupName)
		{
			this.UnitGroupName = unitGroupName;
		}

		#endregion

		#region properties

		/// <summary>Property Key</summary>
		public string Key
		{
			get { return m_UnitGroupName.Key; }
			// Setting Key replaces the group name by parsing the string, so Key and UnitGroupName
			// always describe the same value.
			set { m_UnitGroupName = UnitGroupName.FromString(value); }
		}

		/// <summary>Property UnitGroupName</summary>
		[Persist(IsXmlAttribute = true)]
		public UnitGroupName UnitGroupName
		{
			get { return m_UnitGroupName; }
			set { m_UnitGroupName = value; }
		}

		/// <summary>Property UnitClassNameList</summary>
		[Persist(IsXmlAttribute = true)]
		public string UnitClassNameList
		{
			get { return m_UnitClassNameList; }
			set { m_UnitClassNameList = value; }
		}

		/// <summary>Property IsFluidConversion</summary>
		[Persist(IsXmlAttribute = true)]
		public bool IsFluidConversion
		{
			get { return m_IsFluidConversion; }
			set { m_IsFluidConversion = value; }
		}

		/// <summary>Property FilterNameList, a list of filter names separated by ';'.</summary>
		[Persist(IsXmlAttribute = true)]
		public string FilterNameList
		{
			get { return m_FilterNameList; }
			set { m_FilterNameList = value; }
		}

		/// <summary>Returns True if the filter name is in the filter name list (case insensitive).</summary>
		public bool HasFilterName(string filterName)
		{
			// An empty list matches no name, not even an empty one; splitting "" would yield one
			// empty entry.
			if (m_FilterNameList.Length > 0)
				return m_FilterNameList.Split(';').Contains(filterName, StringComparer.OrdinalIgnoreCase);
			return false;
		}

		/// <summary>Property SpecificCaption</summary>
		[Persist(IsXmlAttribute = true)]
		public string SpecificCaption
		{
			get { return m_SpecificCaption; }
			set { m_SpecificCaption = value; }
		}

		/// <summary>Property UnitClasses</summary>
		public UnitClassCollection UnitClasses
		{
			get { return m_UnitClasses; }
		}

		/// <summary>The specific caption if set, else the unit group name.</summary>
		public string CaptionText
		{
			get
			{
				// Falls back to the group name when no caption is set, so CaptionText is never
				// empty unless the name is.
				if (SpecificCaption.Length <= 0)
					return this.UnitGroupName.ToString();
				return SpecificCaption;
			}
		}

		/// <summary>The first "non-dim" unit found in the unit classes, or null.</summary>
		public Unit FirstNonDimUnit
		{
			get
			{
				foreach (UnitClass unitClass in UnitClasses)
				{
					// Classes are searched in collection order; the first class holding "non-dim"
					// wins.
					if (unitClass.Units.Contains("non-dim"))
						return unitClass.Units["non-dim"];
				}
				return null;
			}
		}

		#endregion

		#region Public methods

		/// <summary>Returns True if the unit exists in the given unit class, or in any unit class if no class name is given.</summary>
		public bool UnitExists(UnitClassName unitClassName, UnitSign unitSign)
		{
			// With a class name only that class is searched; a missing class gives false without
			// checking others.
			if (!UnitClassName.IsNullOrEmpty(unitClassName))
			{
				UnitClass unitClass = UnitClasses.FindUnitClass(unitClassName);
				if (unitClass == null)
					return false;
				return unitClass.Units.UnitExists(unitSign);
			}
			// Without a class name the first class holding the sign decides, so duplicate signs
			// across classes resolve by order.
			foreach (UnitClass unitClass in UnitClasses)
			{
				if (unitClass.Units.UnitExists(unitSign))
					return true;
			}
			return false;
		}

		/// <summary>Returns True if the unit of the unit item definition exists.</summary>
		public bool UnitItemDefExists(UnitItemDef unitItemDef)
		{
			return UnitExists(unitItemDef.UnitClassName, unitItemDef.UnitSign);
		}

		/// <summary>Get the unit from the given unit class, or from any unit class if no class name is given.</summary>
		public Unit GetUnit(UnitClassName unitClassName, UnitSign unitSign)
		{
			if (!UnitClassName.IsNullOrEmpty(unitClassName))
			{
				UnitClass unitClass = UnitClasses.FindUnitClass(unitClassName);
				if (unitClass == null)
					return null;
				return unitClass.Units.FindUnit(unitSign);
			}
			foreach (UnitClass unitClass in UnitClasses)
			{
				Unit unit = unitClass.Units.FindUnit(unitSign);
				if (unit != null)
					return unit;
			}
			return null;
		}

		/// <summary>Get the unit class by name, or the first unit class containing the unit if no class name is given.</summary>
		public UnitClass GetUnitClass(UnitClassName unitClassName, UnitSign unitSign)
		{
			if (!UnitClassName.IsNullOrEmpty(unitClassName))
			{
				// Lookup here uses the class name key, unlike UnitExists and GetUnit which use
				// FindUnitClass.
				if (UnitClasses.Contains(unitClassName.Key))
					return UnitClasses[unitClassName.Key];
			}
			else
			{
				foreach (UnitClass unitClass in UnitClasses)
				{
					if (unitClass.UnitExists(unitSign))
						return unitClass;
				}
			}
			return null;
		}

		/// <summary>The first unit class.</summary>
		public UnitClass BaseUnitClass
		{
			// Assumes at least one unit class; on an empty group the indexer fails.
			get { return UnitClasses[0]; }
		}

		/// <summary>True if the first unit class supports non-dim units.</summary>
		public bool IsNonDimUnitSupported
		{
			// Only the first class is consulted, not every class in the group.
			get { return UnitClasses[0].IsNonDimUnitSupported; }
		}

		/// <summary>Get the unit class names and captions as value items.</summary>
		public ValueItemCollection GetUnitClassNameValueItems()
		{
			ValueItemCollection li = new ValueItemCollection();
			foreach (UnitClass unitClass in UnitClasses)
				li.Add(new ValueItem(unitClass.UnitClassName.Key, unitClass.CaptionText, '=', false, false));
			return li;
		}

		public override string ToString()
		{
			return this.UnitGroupName.Key;
		}

		#endregion

		#region Xml

		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Only attributes are written; UnitClasses is not persisted by this method.
				XmlLib.WriteObjectToXmlElement(this, xElement);
			}
			catch (UnitSystemException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new UnitSystemException(ex);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			if (xElement == null)
				return;
			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
			}
			catch (UnitSystemException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new UnitSystemException(ex);
			}
		}

		#endregion
	}
}
