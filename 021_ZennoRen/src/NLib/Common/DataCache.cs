using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Provides utilities to manage a collection of DataCacheItem objects, where each item contain an ItemKey and an ItemValue.
	/// A data item list can be created with GetDataItemList(), and the data item list can specified with SetDataItemList().
	/// The data item list contains a collection of data items key=value pairs, where each key=value pair is delimited with the data item separated (DataItemSep).
	/// </summary>
	internal class DataCache : ICollectionBaseTKey<string>, IXmlIO
	{
		#region constants

		/// <summary>
		/// Separates one key=value item from the next in the item list; SetVal rejects it in keys
		/// and values so a list written by GetDataItemList splits back into the same items.
		/// </summary>
		public const char DefaultDataItemSep = '¦';
		/// <summary>
		/// Separates key from value inside one item; only the first occurrence splits, so values
		/// may contain it but keys may not.
		/// </summary>
		public const char DefaultValueSep = '=';

		#endregion

		#region private variables

		bool m_ItemKeyIsValue;
		bool m_ShowItemKey;
		private DataCacheItemCollection m_DataCacheItems;
		private bool m_Changed;

		#endregion

		#region constructors

		/// <summary>Constructor</summary>
		public DataCache(IEqualityComparer<string> comparer)
			: this("", DefaultDataItemSep, DefaultValueSep, comparer)
		{
		}

		/// <summary>Constructor</summary>
		public DataCache(char dataItemSep, char valueSep, IEqualityComparer<string> comparer)
			: this("", dataItemSep, valueSep, comparer)
		{
		}

		/// <summary>Constructor</summary>
		public DataCache(string cacheKey, IEqualityComparer<string> comparer)
			: this(cacheKey, DefaultDataItemSep, DefaultValueSep, comparer)
		{
		}

		/// <summary>
		/// When false, SetVal silently drops an item whose key or value holds a separator instead
		/// of throwing DataCacheException.
		/// </summary>
		public bool ThrowFormatExcpetion = true;
		private string m_Key = "";
		private char m_DataItemSep = DefaultDataItemSep;
		private char m_ValueSep = DefaultValueSep;
		/// <summary>
		/// Also decides whether SetDataItemList clears existing items first; when false, a list can
		/// only update keys already present.
		/// </summary>
		private bool m_AddNewKeyIfMissing = true;

		/// <summary>Constructor</summary>
		public DataCache(string cacheKey, char dataItemSep, char valueSep, IEqualityComparer<string> comparer)
		{
			// Key and CacheKey share one field, so a subclass overriding Key also changes what
			// CacheKey persists to XML.
			CacheKey = cacheKey;
			DataItemSep = dataItemSep;
			ValueSep = valueSep;
			// The item collection gets the value separator once here; setting ValueSep later does
			// not reach this collection, though new items created by SetVal take the current
			// value.
			m_DataCacheItems = new DataCacheItemCollection(valueSep, comparer);
		}

		#endregion

		#region properties

		/// <summary>Property Key</summary>
		public virtual string Key
		{
			get { return m_Key; }
			set { m_Key = value; }
		}

		/// <summary>Property CacheKey</summary>
		[Persist(IsXmlAttribute = true)]
		public string CacheKey
		{
			get { return Key; }
			set { Key = value; }
		}

		/// <summary>Property DataItemSep as Char</summary>
		[Persist(IsXmlAttribute = true)]
		public char DataItemSep
		{
			get { return m_DataItemSep; }
			set { m_DataItemSep = value; }
		}

		/// <summary>Property ValueSep as Char</summary>
		[Persist(IsXmlAttribute = true)]
		public char ValueSep
		{
			get { return m_ValueSep; }
			set { m_ValueSep = value; }
		}

		/// <summary>Property ItemKeyIsValue as Boolean</summary>
		[Persist(IsXmlAttribute = true)]
		public bool ItemKeyIsValue
		{
			get { return m_ItemKeyIsValue; }
			set { m_ItemKeyIsValue = value; }
		}

		/// <summary>Property ShowItemKey as Boolean</summary>
		[Persist(IsXmlAttribute = true)]
		public bool ShowItemKey
		{
			get { return m_ShowItemKey; }
			set { m_ShowItemKey = value; }
		}

		/// <summary>Property AddNewKeyIfMissing as Boolean</summary>
		/// <remarks>If True then add new keys if they are missing (default), else do not add missing keys.</remarks>
		[Persist(IsXmlAttribute = true)]
		public bool AddNewKeyIfMissing
		{
			get { return m_AddNewKeyIfMissing; }
			set { m_AddNewKeyIfMissing = value; }
		}

		/// <summary>Property DataCacheItems</summary>
		public DataCacheItemCollection DataCacheItems
		{
			get { return m_DataCacheItems; }
		}

		/// <summary>Property IsEmpty</summary>
		public bool IsEmpty
		{
			get { return DataCacheItems.Count == 0; }
		}

		#endregion

		#region Public methods ==============================================

		/// <summary>
		/// Builds display items; with ItemKeyIsValue the key is used as both value and text, and
		/// ShowItemKey is ignored.
		/// </summary>
		public ValueItemCollection GetValueItems()
		{
			ValueItemCollection li = new ValueItemCollection();
			foreach (DataCacheItem item in DataCacheItems)
			{
				if (ItemKeyIsValue)
					li.Add(new ValueItem(item.ItemKey, item.ItemKey, ValueSep, false, false));
				else
					li.Add(new ValueItem(item.ItemKey, item.ItemValue, ValueSep, false, ShowItemKey));
			}

			return li;
		}

		#region Get item string

		/// <summary>Function GetDataItemList</summary>
		public string GetDataItemList()
		{
			// Every item is followed by the separator and the trailing one is trimmed, e.g. items
			// a=1 and b=2 give "a=1¦b=2"; an empty cache gives "".
			StringBuilder buffer = new StringBuilder(80);
			foreach (DataCacheItem item in DataCacheItems)
				buffer.AppendFormat("{0}{1}", item.GetDataItemString(ItemKeyIsValue, ShowItemKey), DataItemSep);
			// Trim also strips separators at the start, so an item whose text begins with the
			// separator would lose it.
			return buffer.ToString().Trim(DataItemSep);
		}

		/// <summary>Function SetDataItemList</summary>
		public void SetDataItemList(string dataItemList)
		{
			// With AddNewKeyIfMissing the list replaces the whole content; otherwise it only
			// overwrites values of existing keys and unknown keys are dropped by SetVal.
			if (AddNewKeyIfMissing)
				DataCacheItems.Clear();
			var pa = dataItemList.Split(DataItemSep);
			foreach (string str in pa)
			{
				// p >= 1 skips entries with no separator and entries with an empty key, e.g. "=5"
				// or "", so empty list parts from doubled separators are ignored.
				int p = str.IndexOf(ValueSep);
				// Stored items take TypeCode.String regardless of their text, so typed codes from
				// earlier SetVal calls are lost for keys added here.
				if (p >= 1)
					SetVal(str.Substring(0, p), str.Substring(p + 1));
			}
		}

		/// <summary>Function GetItemValueList</summary>
		public string GetItemValueList()
		{
			// Values only, in collection order; keys are not written, so the result cannot be read
			// back by SetDataItemList.
			StringBuilder buffer = new StringBuilder(80);
			foreach (DataCacheItem item in DataCacheItems)
				buffer.AppendFormat("{0}{1}", item.ItemValue, DataItemSep);
			return buffer.ToString().Trim(DataItemSep);
		}
		#endregion

		#region Get item keys value pairs

		/// <summary>Property ItemKeys</summary>
		public string[] ItemKeys
		{
			get
			{
				string[] values;
				values = new string[this.DataCacheItems.Count];
				for (int i = 0, loopTo = this.DataCacheItems.Count - 1; i <= loopTo; i++)
					values[i] = DataCacheItems[i].ItemKey;
				return values;
			}
		}

		/// <summary>Property ItemValues</summary>
		public string[] ItemValues
		{
			get
			{
				string[] values;
				values = new string[DataCacheItems.Count];
				for (int i = 0, loopTo = DataCacheItems.Count - 1; i <= loopTo; i++)
					values[i] = DataCacheItems[i].ItemValue;
				return values;
			}
		}
		#endregion
		#region Get item value as double

		/// <summary>Get item value from case insensitive key as double</summary>
		public double GetVal(string itemKey, double defaultValue)
		{
			// The default goes through ToString and back through StringToDouble, so a missing key
			// yields the default after a culture-dependent text round trip.
			return ConvLib.StringToDouble(this.GetVal(itemKey, defaultValue.ToString()));
		}

		/// <summary>Get item value from case insensitive key as double</summary>
		public double GetVal<TEnumItemKey>(TEnumItemKey enumItemKey, double defaultValue)
		{
			// Enum keys are looked up by their name, so renaming an enum member orphans the stored
			// value.
			return GetVal(enumItemKey.ToString(), defaultValue);
		}

		/// <summary>Get item value from case insensitive key as single</summary>
		public float GetVal(string itemKey, float defaultValue)
		{
			return ConvLib.StringToSingle(this.GetVal(itemKey, defaultValue.ToString()));
		}

		/// <summary>Get item value from case insensitive key as single</summary>
		public float GetVal<TEnumItemKey>(TEnumItemKey enumItemKey, float defaultValue)
		{
			return GetVal(enumItemKey.ToString(), defaultValue);
		}

		/// <summary>Get item value from case insensitive key as integer</summary>
		public int GetVal(string itemKey, int defaultValue)
		{
			return ConvLib.StringToInt32(this.GetVal(itemKey, defaultValue.ToString()));
		}

		/// <summary>Get item value from case insensitive key as integer</summary>
		public int GetVal<TEnumItemKey>(TEnumItemKey enumItemKey, int defaultValue)
		{
			return GetVal(enumItemKey.ToString(), defaultValue);
		}

		#endregion
		#region get item value as Boolean

		/// <summary>Get item value from case insensitive key as boolean</summary>
		public bool GetVal(string itemKey, bool defaultValue)
		{
			// Any text that is not "True" or "False" (case insensitive) makes Convert.ToBoolean
			// throw; the catch turns that into the default.
			try
			{
				return Convert.ToBoolean(this.GetVal(itemKey, defaultValue.ToString()));
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>Get item value from case insensitive key as boolean</summary>
		public bool GetVal<TEnumItemKey>(TEnumItemKey enumItemKey, bool defaultValue)
		{
			return GetVal(enumItemKey.ToString(), defaultValue);
		}

		#endregion
		#region Get item value as Color

		/// <summary>Get item value from case insensitive key as Color. The item value must be in the form: 'r, g, b'.</summary>
		public Color GetVal(string itemKey, KnownColor defaultValue)
		{
			// A missing key yields the KnownColor name, which StringToColor is expected to reject
			// in favour of the default colour.
			string str = this.GetVal(itemKey, defaultValue.ToString());
			return ConvLib.StringToColor(str, Color.FromKnownColor(defaultValue));
		}

		/// <summary>Get item value from case insensitive key as Color. The item value must be in the form: 'r, g, b'.</summary>
		public Color GetVal<TEnumItemKey>(TEnumItemKey enumItemKey, KnownColor defaultValue)
		{
			string str = this.GetVal(enumItemKey.ToString(), defaultValue.ToString());
			return ConvLib.StringToColor(str, Color.FromKnownColor(defaultValue));
		}

		#endregion

		#region Get item value as type T

		/// <summary>Get item value from case insensitive key as enum value</summary>
		/// <remarks>Return the default value if the key is missing, or the enum name value cannot be mapped to an enum value.</remarks>
		public TEnumType GetVal<TEnumType>(string itemKey, TEnumType defaultEnumValue)
		{
			// A name that does not map to a member returns the default.
			string str = this.GetVal(itemKey, defaultEnumValue.ToString());
			return EnumLib.GetEnumVal<TEnumType>(str, defaultEnumValue);
		}

		/// <summary>Get item value from case insensitive key as enum value</summary>
		/// <remarks>Return the default value if the key is missing, or the enum name value cannot be mapped to an enum value.</remarks>
		public TEnumType GetVal<TEnumItemKey, TEnumType>(TEnumItemKey enumItemKey, TEnumType defaultEnumValue)
		{
			string str = this.GetVal(enumItemKey.ToString(), defaultEnumValue.ToString());
			return EnumLib.GetEnumVal<TEnumType>(str, defaultEnumValue);
		}

		/// <summary> Get item value from case insensitive key as string</summary>
		/// <remarks>Return the default value if the key is missing.</remarks>
		public string GetVal(string itemKey, string defaultValue)
		{
			// Lookup uses the comparer passed to the constructor; the summaries assume it ignores
			// case.
			if (!DataCacheItems.Contains(itemKey))
				return defaultValue;
			return DataCacheItems[itemKey].ItemValue;
		}

		/// <summary> Get item value from case insensitive key as string</summary>
		/// <remarks>Return the default value if the key is missing.</remarks>
		public string GetVal<TEnumItemKey>(TEnumItemKey enumItemKey, string defaultValue)
		{
			return GetVal(enumItemKey.ToString(), defaultValue);
		}

		/// <summary>Get item value from case insensitive key as object</summary>
		/// <remarks>Return null if the key is missing.</remarks>
		public object GetValue(string itemKey)
		{
			if (!DataCacheItems.Contains(itemKey))
				return null;
			return DataCacheItems[itemKey].GetValue();
		}

		/// <summary>Get TypeCode from case insensitive key as TypeCode</summary>
		public TypeCode GetTypeCode(string itemKey)
		{
			// TypeCode.Empty marks a missing key, distinct from any code SetVal stores.
			if (!DataCacheItems.Contains(itemKey))
				return TypeCode.Empty;
			return DataCacheItems[itemKey].TypeCode;
		}

		#endregion
		#endregion

		#region Set item value

		/// <summary>Set the double item value from case insensitive key</summary>
		public void SetVal(string itemKey, double itemValue)
		{
			// Numbers are stored with the current culture's ToString, so a cache written under a
			// comma-decimal culture may not parse under another.
			SetVal(itemKey, itemValue.ToString(), TypeCode.Double);
		}

		/// <summary>Set the single item value from case insensitive key</summary>
		public void SetVal(string itemKey, float itemValue)
		{
			SetVal(itemKey, itemValue.ToString(), TypeCode.Single);
		}

		/// <summary>Set the integer item value from case insensitive key</summary>
		public void SetVal(string itemKey, int itemValue)
		{
			SetVal(itemKey, itemValue.ToString(), TypeCode.Int32);
		}

		/// <summary>Set the boolean item value from case insensitive key</summary>
		public void SetVal(string itemKey, bool itemValue)
		{
			SetVal(itemKey, itemValue.ToString(), TypeCode.Boolean);
		}

		/// <summary>Set the Color item value from case insensitive key. The item value is stored in the form: 'r, g, b'.</summary>
		public void SetVal(string itemKey, Color itemValue)
		{
			// Colours are stored as String, not a colour code; GetTypeCode cannot tell them from
			// plain text.
			SetVal(itemKey, ConvLib.ColorToString(itemValue), TypeCode.String);
		}

		/// <summary>Set the Color item value from case insensitive key. The item value is stored in the form: 'r, g, b'.</summary>
		public void SetVal<TEnumItemKey>(TEnumItemKey enumItemKey, Color itemValue)
		{
			SetVal(enumItemKey.ToString(), ConvLib.ColorToString(itemValue), TypeCode.String);
		}

		/// <summary>Set the string item value from case insensitive key</summary>
		public void SetVal(string itemKey, string itemValue)
		{
			SetVal(itemKey, itemValue, TypeCode.String);
		}

		/// <summary>Set the string item value from case insensitive key</summary>
		public void SetVal<TEnumItemKey>(TEnumItemKey enumItemKey, string itemValue)
		{
			SetVal(enumItemKey.ToString(), itemValue, TypeCode.String);
		}

		/// <summary>Set the enum item key/value as strings</summary>
		public void SetVal<TEnumItemKey, TEnum>(TEnumItemKey enumItemKey, TEnum enumItemValue)
		{
			SetVal(enumItemKey.ToString(), enumItemValue.ToString(), TypeCode.String);
		}

		/// <summary>Set the string item value from case insensitive key</summary>
		public void SetVal(string itemKey, string itemValue, TypeCode typeCode)
		{
			// Keys are checked for both separators, values only for the item separator, because
			// the value separator splits at its first occurrence only.
			if (itemKey.IndexOf(DataItemSep) >= 0)
			{
				if (ThrowFormatExcpetion)
					throw new DataCacheException(ReflectionLib.GetMethodFullName(1, "Item separator '{0}' is not allowed in valueKey '{1}'.", DataItemSep, itemKey));
				else
					return;
			}
			if (itemKey.IndexOf(ValueSep) >= 0)
			{
				if (ThrowFormatExcpetion)
					throw new DataCacheException(ReflectionLib.GetMethodFullName(1, "Value separator '{0}' is not allowed in valueKey '{1}'.", ValueSep, itemKey));
				else
					return;
			}
			if (itemValue.IndexOf(DataItemSep) >= 0)
			{
				if (ThrowFormatExcpetion)
					throw new DataCacheException(ReflectionLib.GetMethodFullName(1, "Item separator '{0}' is not allowed in itemValue '{1}'.", DataItemSep, itemValue));
				else
					return;
			}
			// Changed is set before the add decision, so it becomes true even when
			// AddNewKeyIfMissing drops a new key or the value is unchanged.
			Changed = true;
			// An existing item keeps its original TypeCode; only the text is replaced.
			if (DataCacheItems.Contains(itemKey))
				DataCacheItems[itemKey].ItemValue = itemValue;
			else if (AddNewKeyIfMissing)
				DataCacheItems.Add(new DataCacheItem(itemKey, itemValue, typeCode, ValueSep));
		}

		#endregion

		#region Public properties

		public bool Changed
		{
			get { return m_Changed; }
			set { m_Changed = value; }
		}

		#endregion
		#region Xml

		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Writes the Persist-marked properties as attributes, then the items as a
				// DataCacheItems child element.
				XmlLib.WriteObjectToXmlElement(this, xElement);
				DataCacheItems.ToXml(XmlLib.AddChildElement(xElement, "DataCacheItems"), "DataCacheItem");
			}
			catch (DataCacheException)
			{
				// Rethrown as is so callers never see a DataCacheException wrapped in another one.
				throw;
			}
			catch (Exception ex)
			{
				throw new DataCacheException(ex);
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A missing element leaves the cache as it is instead of clearing it.
			if (xElement is null)
				return;
			try
			{
				// Attributes are read first so the separators are in place before the items are
				// loaded.
				XmlLib.InitObjectFromXmlElement(this, xElement);
				DataCacheItems.FromXml(XmlLib.GetChildElement(xElement, "DataCacheItems"), "DataCacheItem");
			}
			catch (DataCacheException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new DataCacheException(ex);
			}
		}

		#endregion
	}
}
