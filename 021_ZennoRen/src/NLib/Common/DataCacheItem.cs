/*
 * Holds one key, a text value and a TypeCode, and turns the stored text back into a typed value on
 * demand. It formats the pair around a fixed separator character and reads or writes its persisted
 * properties through XmlLib. Key and ItemKey are two names for the same stored field.
 */
using System;
using System.Xml;
namespace ZennoRen.NLib.Common {
	/// <summary>
	/// Stores a key-value pair inside <see cref="DataCache"/> instances.
	/// </summary>
	internal class DataCacheItem: ICollectionBaseTKey<string>, IXmlIO {
		#region Field, Constructor
		private char m_ValueSep      = '=';
		private string m_Key         = "";
		private string m_ItemValue   = "";
		private TypeCode m_TypeCode;
		#endregion Field, Constructor

		#region
		/// <summary>
		/// Empty key and value with TypeCode.Empty, so GetValue returns the empty string unchanged.
		/// </summary>
		public DataCacheItem( char valueSep ) : this( "", "", TypeCode.Empty, valueSep ) { }

		public DataCacheItem(string itemKey, string itemValue, TypeCode typeCode, char valueSep )
		{
			this.m_ValueSep = valueSep;
			// ItemKey writes through Key, so both properties always read and write one field.
			this.ItemKey  = itemKey;
			this.ItemValue= itemValue;
			this.TypeCode = typeCode;
		}
		#endregion Field, Constructor

		#region Properties

		public char ValueSep {
			get { return this.m_ValueSep; }
		}

		// PROPERTIES

		public string Key {
			get { return this.m_Key; }
			set { this.m_Key = value; }
		}
		/// <summary>
		/// Only ItemKey carries the persistence attribute, not Key, so the shared key is persisted
		/// once.
		/// </summary>
		[Persist(IsXmlAttribute=true)]
		public string ItemKey {
			get { return this.Key; }
			set { this.Key = value; }
		}
		[Persist(IsXmlAttribute=true)]
		public string ItemValue {
			get { return this.m_ItemValue; }
			set { this.m_ItemValue = value; }
		}
		[Persist(IsXmlAttribute=true)]
		public TypeCode TypeCode {
			get { return this.m_TypeCode; }
			set { this.m_TypeCode = value; }
		}
		#endregion Properties

		#region Methods

		// METHODS

		public object GetValue()
		{
			// String and Empty return the raw text; other codes are parsed, and any parse failure
			// falls back to the raw string, so callers must check the runtime type of the result.
			if ( this.TypeCode == TypeCode.String || this.TypeCode == TypeCode.Empty ) {
				return this.ItemValue;
			} else {
				try {
					switch (this.TypeCode) {
					case TypeCode.Decimal: return ConvLib.StringToDecimal(this.ItemValue);
					case TypeCode.Single: return ConvLib.StringToSingle(this.ItemValue);
					case TypeCode.Double: return ConvLib.StringToDouble(this.ItemValue);
					case TypeCode.Int32:  return ConvLib.StringToInt32(this.ItemValue);
					// Any other TypeCode goes through Convert.ChangeType; if it throws, the catch
					// below returns the text itself.
					default:              return Convert.ChangeType( this.ItemValue, this.TypeCode );
					}
				} catch {
					return this.ItemValue;
				}
			}
		}

		public string GetDataItemString( bool itemKeyIsValue, bool showItemKey )
		{
			// itemKeyIsValue wins over showItemKey. With key "A", value "5" and separator '=', the
			// three forms give "A=A", "A=A - 5" and "A=5".
			if ( itemKeyIsValue )
				return String.Format("{1}{0}{1}", this.ValueSep, this.ItemKey);
			else if ( showItemKey )
				return String.Format("{1}{0}{1} - {2}", this.ValueSep, this.ItemKey, this.ItemValue);
			else
				return String.Format("{1}{0}{2}", this.ValueSep, this.ItemKey, this.ItemValue);
		}

		public override string ToString()
		{
			return String.Format("{1}{0}{2}", this.ValueSep, this.ItemKey, this.ItemValue);
		}
		#endregion Methods

		#region IXmlIO Members

		public void ToXml(XmlElement xElement)
		{
			try {
				// A DataCacheException passes through unchanged; any other exception is wrapped
				// once in a DataCacheException.
				XmlLib.WriteObjectToXmlElement( this, xElement );
			}
			catch( DataCacheException ) {
				throw;
			}
			catch( Exception ex ) {
				throw new DataCacheException( ex );
			}
		}

		public void FromXml(XmlElement xElement)
		{
			// A null element leaves the item as it was and throws nothing.
			if ( xElement == null )
				return;
			try {
				XmlLib.InitObjectFromXmlElement( this, xElement );
			}
			catch( DataCacheException ) {
				throw;
			}
			catch( Exception ex ) {
				throw new DataCacheException( ex );
			}
		}
		#endregion IXmlIO Members

	}
}
