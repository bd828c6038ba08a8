/*
 * Holds one selectable value with a display text, keyed by the value so it can be stored in a
 * keyed collection. It is built either from separate parts or by parsing one string split at a
 * separator character. ItemText, which ToString also returns, shows either the display text alone
 * or value and text joined by " - ".
 */
using System;

namespace ZennoRen.NLib.Common
{
    #region ValueItem

    internal class ValueItem : ICollectionBaseTKey<string>
    {
        #region Constants

        /// <summary>
        /// Default separator for functioning as a key-value-pair.
        /// </summary>
        public const char DefaultValueSep = '=';

        #endregion

        #region Member Variables

        bool m_IsNumericValue;

        bool m_ShowValue;

        /// <summary>
        /// For interface ICollectionBaseTKey
        /// </summary>
        string m_Key = "";

        string m_DisplayText = "";

        char m_ValueSep = DefaultValueSep;

        #endregion

        #region Constructor/Destructor

        public ValueItem(string value, string displayText, char valueSep, 
            bool isNumericValue, bool showValue)
        {
            this.Value = value;
            this.DisplayText = displayText;
            this.ShowValue = showValue;
            this.ValueSep = valueSep;
            this.IsNumericValue = isNumericValue;
        }

        public ValueItem(string itemString, char valueSep, bool isNumericValue, bool showValue)
        {
            // Only the first separator splits the string, so "10=a=b" with '=' gives value "10"
            // and text "a=b".
            int a = itemString.IndexOf(valueSep);

            // a > 0 requires a non-empty value part: a string with no separator, or one starting
            // with it, becomes both value and text, and ShowValue is forced off, which keeps
            // ItemText from showing it as "x - x".
            if (a > 0)
            {
                this.Value = itemString.Substring(0, a);
                this.DisplayText = itemString.Substring(a + 1);
                this.ShowValue = showValue;
            }
            else
            {
                // Use itemString as value.
                this.Value = itemString;
                this.DisplayText = itemString;
                this.ShowValue = false;
            }

            this.ValueSep = valueSep;
            this.IsNumericValue = isNumericValue;
        }
        #endregion

        #region Properties

        public string Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }

        /// <summary>
        /// Value is only another name for Key, so changing it changes the item's collection key.
        /// </summary>
        public string Value
        {
            get { return this.Key; }
            set { this.Key = value; }
        }

        public string DisplayText
        {
            get { return m_DisplayText; }
            set { m_DisplayText = value; }
        }

        public char ValueSep
        {
            get { return m_ValueSep; }
            set { m_ValueSep = value; }
        }

        public bool IsNumericValue
        {
            get { return m_IsNumericValue; }
            set { m_IsNumericValue = value; }
        }

        public bool ShowValue
        {
            get { return m_ShowValue; }
            set { m_ShowValue = value; }
        }

        public string ItemText
        {
            get
            {
                if (this.ShowValue)
                {
                    // Example: value "10" and text "Ten" give "10 - Ten".
                    return string.Format("{0} - {1}", this.Value, this.DisplayText);
                }
                else
                {
                    return this.DisplayText;
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return this.ItemText;
        }
        #endregion

    }

    #endregion
}
