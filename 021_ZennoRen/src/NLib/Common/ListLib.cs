/*
 * Keeps small settings strings made of Name=Value items. A read scans the items for the first one
 * whose name matches and converts its text to the caller's type, falling back to the default when
 * the name is absent. A write rebuilds the whole string and drops blank items. The
 * separator-specific methods only fix the separator and forward to the core methods.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Reads and writes values in "Name=Value" lists: the ...P methods use '|' as item separator,
    /// the ...S methods ';'. Names are matched case-insensitively, surrounding blanks ignored;
    /// values are written invariantly (ConvLib.ObjectToString) and read with GenLib.ConvertFromString.
    /// </summary>
    internal static class ListLib
    {
        public const char SepP = '|';
        public const char SepS = ';';

        #region core

        /// <summary>
        /// The value text of valueName, or null when the list holds no such name.
        /// </summary>
        public static string GetValText(string list, string valueName, char separator)
        {
            // A null or empty list and a null name both count as not found, so GetVal returns its
            // default.
            if (string.IsNullOrEmpty(list) || valueName == null) return null;
            foreach (string item in list.Split(separator))
            {
                // Only the first '=' splits name from value, so a value may itself contain '='.
                // For example, in "A=1|b = x=y" the name "B" yields "x=y". Items without any '='
                // are skipped.
                int eq = item.IndexOf('=');
                if (eq < 0) continue;
                if (string.Compare(item.Substring(0, eq).Trim(), valueName.Trim(), StringComparison.OrdinalIgnoreCase) == 0)
                    return item.Substring(eq + 1).Trim();
            }
            return null;
        }

        public static T GetVal<T>(string list, string valueName, char separator, T defaultValue)
        {
            string text = GetValText(list, valueName, separator);
            // An absent name gives defaultValue without any conversion. A name that is present
            // with an empty value still goes through ConvertFromString.
            if (text == null) return defaultValue;
            return GenLib.ConvertFromString(text, defaultValue);
        }

        /// <summary>
        /// Sets valueName to value: replaces an existing item in place, else appends one.
        /// </summary>
        public static void SetVal(ref string list, string valueName, object value, char separator)
        {
            // A null value is stored as empty text, giving an item of the form "Name=".
            string text = value == null ? "" : ConvLib.ObjectToString(value);
            List<string> items = new List<string>(string.IsNullOrEmpty(list) ? new string[0] : list.Split(separator));
            // Blank items are dropped on every write. For example, setting "B" in "a=1||b=2"
            // leaves two items, with the second rewritten as "B=" plus the new text.
            items.RemoveAll(i => i.Trim().Length == 0);
            bool done = false;
            // Only the first matching item is replaced, and later duplicates stay. valueName must
            // not be null, and it is written exactly as passed, keeping its case and blanks.
            for (int i = 0; i < items.Count; i++)
            {
                int eq = items[i].IndexOf('=');
                if (eq >= 0 && string.Compare(items[i].Substring(0, eq).Trim(), valueName.Trim(), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    items[i] = valueName + "=" + text;
                    done = true;
                    break;
                }
            }
            if (!done) items.Add(valueName + "=" + text);
            list = string.Join(separator.ToString(), items.ToArray());
        }

        public static void RemoveValueName(ref string list, string valueName, char separator)
        {
            if (string.IsNullOrEmpty(list)) return;
            List<string> items = new List<string>(list.Split(separator));
            // Unlike SetVal, this removes every item with a matching name, together with all blank
            // items.
            items.RemoveAll(i =>
            {
                int eq = i.IndexOf('=');
                return i.Trim().Length == 0 || (eq >= 0 && string.Compare(i.Substring(0, eq).Trim(), valueName.Trim(), StringComparison.OrdinalIgnoreCase) == 0);
            });
            list = string.Join(separator.ToString(), items.ToArray());
        }

        #endregion
        #region '|' lists

        public static T GetValP<T>(string list, string valueName, T defaultValue)
        {
            return GetVal(list, valueName, SepP, defaultValue);
        }

        public static void SetValP<T>(ref string list, string valueName, T value)
        {
            SetVal(ref list, valueName, value, SepP);
        }

        public static TEnum GetValPEnum<TEnum>(string list, string valueName, TEnum defaultValue)
        {
            return GetVal(list, valueName, SepP, defaultValue);
        }

        public static void SetValPEnum<TEnum>(ref string list, string valueName, TEnum value)
        {
            // The enum is passed on as its ToString text, not as the enum value itself.
            SetVal(ref list, valueName, value.ToString(), SepP);
        }

        #endregion
        #region ';' lists

        public static T GetValS<T>(string list, string valueName, T defaultValue)
        {
            return GetVal(list, valueName, SepS, defaultValue);
        }

        public static void SetValS<T>(ref string list, string valueName, T value)
        {
            SetVal(ref list, valueName, value, SepS);
        }

        public static void RemoveValueNameS(ref string list, string valueName)
        {
            RemoveValueName(ref list, valueName, SepS);
        }

        #endregion

        /// <summary>
        /// Enum value of valueName in a list with the given separator.
        /// </summary>
        public static TEnum GetValEnum<TEnum>(string list, string valueName, char separator, TEnum defaultValue)
        {
            return GetVal(list, valueName, separator, defaultValue);
        }
    }
}
