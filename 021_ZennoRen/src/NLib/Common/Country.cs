namespace ZennoRen.NLib.Common
{
    /// <summary>
	/// Instances of Country represent the most commonly needed properties of countries for supporting internation applications
	/// </summary>
	internal class Country : ICollectionBaseTKey<string>
	{
		string m_Key = "";
		string m_CountryName = "";
		string m_CurrencyCode = "";
		/// <summary>
		/// Constructs a Country object to represent commonly needed country properties
		/// </summary>
		/// <param name="countryCode"></param>
		/// <param name="countryName"></param>
		public Country(string countryCode, string countryName)
		{
			// The code is stored as Key, so the collection indexes countries by it.
			CountryCode = countryCode;
			CountryName = countryName;
		}

		/// <summary>
		/// The unique key for CollectionBase-derived lists of Country
		/// </summary>
		public string Key
		{
			get
			{
				return m_Key;
			}
			set
			{
				m_Key = value;
			}
		}

		/// <summary>
		/// The country code of the country
		/// </summary>
		public string CountryCode
		{
			get
			{
				return Key;
			}
			set
			{
				Key = value;
			}
		}

		/// <summary>
		/// The full name of the country
		/// </summary>
		public string CountryName
		{
			get
			{
				return m_CountryName;
			}
			set
			{
				m_CountryName = value;
			}
		}

		/// <summary>
		/// The most commonly used currency code of the country
		/// </summary>
		public string CurrencyCode
		{
			get
			{
				return m_CurrencyCode;
			}
			set
			{
				m_CurrencyCode = value;
			}
		}
	}
}
