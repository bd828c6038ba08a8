using System;
using System.Reflection;
using System.Collections.Generic;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Methods for manipulation of enum values and generic collection of lists of value items based on enums or subsets of enums
    /// </summary>
    internal static class EnumLib
    {
        /// <summary>
        /// Returns an array of strings of the form "iValue, x" for each enum constant "x" where iValue is the integer value for x
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string[] GetEnumItemList(Type enumType, string separator)
        {
            // The cast requires an enum whose underlying type is int. Other underlying types throw
            // InvalidCastException.
            int[] enumValues = (int[])System.Enum.GetValues(enumType);
            if (enumValues.Length == 0)
            {
                return new string[0];
            }
            string[] enumItems = new string[enumValues.Length];
            for (int i = 0; i < enumValues.Length; i++)
            {
                // Example: with separator ", " a member Red = 2 gives "2, Red". Aliases with the
                // same value all show the first name GetName returns.
                enumItems[i] = string.Format("{0}{1}{2}", enumValues[i], separator, Enum.GetName(enumType, enumValues[i]));
            }
            return enumItems;
        }

        /// <summary>
        /// Returns a list of TEnumType whose members comprise all of <type>TEnumType</type> except the listed enumMembers
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="excludeMembers"></param>
        /// <returns></returns>
        public static List<TEnumType> EnumToList<TEnumType>(params TEnumType[] excludeMembers)
        {
            Type enumType = typeof(TEnumType);
            // Checking the direct base type rejects every non-enum type at run time, because the
            // generic parameter is unconstrained.
            if (enumType.BaseType != typeof(Enum))
            {
                throw new ArgumentException("TEnumType must be of type System.Enum");
            }
            // Remove drops only the first matching value, so one alias entry is still left for
            // each value that is duplicated.
            List<TEnumType> enumList = new List<TEnumType>(Enum.GetValues(enumType) as IEnumerable<TEnumType>);
            if (excludeMembers.Length > 0)
            {
                for (int i = 0; i < excludeMembers.Length; i++)
                {
                    enumList.Remove(excludeMembers[i]);
                }
            }
            return enumList;
        }

        /// <summary>
        /// Creates a list of ValueItems for all of enum type <= TEnumType >
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="excludeMembers"></param>
        /// <returns></returns>
        public static ValueItemCollection GetValueItems<TEnumType>(params TEnumType[] excludeMembers)
        {
            return pGetValueItems<TEnumType>('=', excludeMembers, null, false);
        }

        /// <summary>
        /// Creates a list of ValueItems for all of enum type <= TEnumType > with ShowValue set to true
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <returns></returns>
        public static ValueItemCollection GetValueItems_ShowValue<TEnumType>(params TEnumType[] excludeMembers)
        {
            return pGetValueItems<TEnumType>('=', excludeMembers, null, true);
        }

        /// <summary>
        /// Creates a list of ValueItems for all of enum type <= TEnumType > that have a GroupNameFilter equal to one of the 
        /// group name filters in the given array
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="groupNameFilters"></param>
        /// <returns></returns>
        public static ValueItemCollection GetValueItems_ByGroupNameFilters<TEnumType>(string[] groupNameFilters)
        {
            return pGetValueItems<TEnumType>('=', null, groupNameFilters, false);
        }

        /// <summary>
        /// Private convenience creates an item list consisting of an item for each enum member except the excludeMembers array.
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="valueSep"></param>
        /// <param name="excludeMembers"></param>
        /// <param name="showValue"></param>
        /// <returns></returns>
        private static ValueItemCollection pGetValueItems<TEnumType>(char valueSep, TEnumType[] excludeMembers, string[] groupNameFilters, bool showValue)
        {
            ValueItemCollection newValueItems = new ValueItemCollection();
            Type attrType = typeof(EnumAttrAttribute);
            Type enumType = typeof(TEnumType);
            string descrText = "";
            EnumAttrAttribute enumAttr = null;
            bool groupNameMatch = false;
            // Reflection reads every public static field, which are the enum members themselves.
            // The item value is the member name and not the number.
            foreach (FieldInfo fieldInfo in enumType.GetFields(BindingFlags.GetField | BindingFlags.Static | BindingFlags.Public))
            {
                if (excludeMembers == null ||
                    excludeMembers.Length == 0 ||
                    Array.IndexOf(excludeMembers, (TEnumType)Enum.Parse(enumType, fieldInfo.Name)) < 0)
                {
                    groupNameMatch = false;
                    object[] attrs = fieldInfo.GetCustomAttributes(attrType, false);
                    enumAttr = attrs.Length > 0 ? (EnumAttrAttribute)attrs[0] : null;
                    // With filters given, members without an attribute or with an empty
                    // GroupNameFilter are always left out. With no filters, every member is
                    // included.
                    if (groupNameFilters != null && groupNameFilters.Length > 0)
                    {
                        if (enumAttr != null && enumAttr.GroupNameFilter.Length > 0 &&
                            Array.IndexOf(groupNameFilters, enumAttr.GroupNameFilter) >= 0)
                        {
                            groupNameMatch = true;
                        }
                    }
                    else
                    {
                        groupNameMatch = true;
                    }

                    if (groupNameMatch)
                    {
                        if (enumAttr != null)
                        {
                            // An empty DisplayText falls back to the member name, so the list
                            // never shows a blank entry.
                            descrText = enumAttr.DisplayText.Length > 0 ? enumAttr.DisplayText : fieldInfo.Name;
                        }
                        else
                        {
                            descrText = fieldInfo.Name;
                        }
                        newValueItems.Add(new ValueItem(fieldInfo.Name, descrText, valueSep, false, showValue));
                    }
                }
            }
            return newValueItems;
        }

        /// <summary>
        /// Convenience method that clears the display text of the "None" item and hides its value
        /// </summary>
        /// <param name="valueItems"></param>
        /// <returns></returns>
        public static ValueItemCollection SetNonetoEmpty(ValueItemCollection valueItems)
        {
            foreach (ValueItem vitem in valueItems)
            {
                if (String.Compare(vitem.Value, "None", true) == 0)
                {
                    vitem.DisplayText = "";
                    vitem.ShowValue = false;
                    break;
                }
            }
            return valueItems;
        }

        /// <summary>
        /// Creates a list of value items from the specified enum values
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="enumValues"></param>
        /// <returns></returns>
        public static ValueItemCollection GetValueItems_ByEnumList<TEnumType>(params TEnumType[] enumValues)
        {
            return pGetValueItems_ByEnumList<TEnumType>(false, enumValues);
        }

        /// <summary>
        /// Creates a list of value items from the specified enum values with the ShowValues flag set to true
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="enumValues"></param>
        /// <returns></returns>
        public static ValueItemCollection GetValueItems_ByEnumList_ShowValues<TEnumType>(params TEnumType[] enumValues)
        {
            return pGetValueItems_ByEnumList<TEnumType>(true, enumValues);
        }

        /// <summary>
        /// Creates a list of ValueItems from the given list of enum values.
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="showValues"></param>
        /// <param name="enumValues"></param>
        /// <returns></returns>
        private static ValueItemCollection pGetValueItems_ByEnumList<TEnumType>(bool showValues, params TEnumType[] enumValues)
        {
            ValueItemCollection newValueItems = new ValueItemCollection();
            Type attrType = typeof(EnumAttrAttribute);
            Type enumType = typeof(TEnumType);
            string descrText = "";
            foreach (TEnumType val in enumValues)
            {
                object checkVal = val;
                // Values that are not defined are skipped without any error. For example, combined
                // flag values will not appear.
                if (System.Enum.IsDefined(enumType, checkVal))
                {
                    // Get the value of the description attribute if there is one.
                    FieldInfo fieldInfo = enumType.GetField(System.Enum.GetName(enumType, checkVal));
                    EnumAttrAttribute enumAttr = null;
                    object[] attrs = fieldInfo.GetCustomAttributes(attrType, false);
                    if (attrs.Length > 0)
                    {
                        enumAttr = (EnumAttrAttribute)attrs[0];
                        descrText = enumAttr.DisplayText.Length > 0 ? enumAttr.DisplayText : fieldInfo.Name;
                    }
                    else
                    {
                        descrText = fieldInfo.Name;
                    }
                    newValueItems.Add(new ValueItem(fieldInfo.Name, descrText, '=', false, showValues));
                }
            }
            return newValueItems;
        }

        /// <summary>
        /// Returns a text string used for display in list boxes and combo boxes corresponding to the given enum value.
        /// </summary>
        /// <typeparam name="TEnumType">
        /// Of type enum corresponding to the list from which the specified value is drawn
        /// </typeparam>
        /// <param name="enumValue">
        /// The enum value from which the display text will be returned
        /// </param>
        /// <returns></returns>
        public static string GetDisplayText<TEnumType>(TEnumType enumValue)
        {
            Type enumType = typeof(TEnumType);
            // Get the type of the description attribute
            EnumAttrAttribute enumAttr = null;
            // Throws NullReferenceException for values that are not defined, because ToString then
            // gives a number and GetField returns null.
            FieldInfo fieldInfo = enumType.GetField(enumValue.ToString());
            object[] attrs = fieldInfo.GetCustomAttributes(typeof(EnumAttrAttribute), false);
            if (attrs.Length > 0)
            {
                // Return the description attribute's DisplayText
                enumAttr = (EnumAttrAttribute)attrs[0];
                // Unlike the list builders, an empty DisplayText is returned as it is, without
                // falling back to the name.
                return enumAttr.DisplayText;
            }
            else
            {
                return fieldInfo.Name;
            }
        }

        /// <summary>
        /// Returns a string that is the Info text corresponding to the specified enum value
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static string GetInfoText<TEnumType>(TEnumType enumValue)
        {
            Type enumType = typeof(TEnumType);
            // Get the type of the description attribute
            EnumAttrAttribute enumAttr = null;
            FieldInfo fieldInfo = enumType.GetField(enumValue.ToString());
            object[] attrs = fieldInfo.GetCustomAttributes(typeof(EnumAttrAttribute), false);
            if (attrs.Length > 0)
            {
                // Return the description attribute's InfoText
                enumAttr = (EnumAttrAttribute)attrs[0];
                return enumAttr.InfoText;
            }
            else
            {
                // With no attribute, the info text falls back to the member name rather than being
                // empty.
                return fieldInfo.Name;
            }
        }

        /// <summary>
        /// Returns the sort key string of the specified enum value, or an empty string if none is specified
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static string GetSortKey<TEnumType>(TEnumType enumValue)
        {
            Type enumType = typeof(TEnumType);
            // Get the type of the description attribute
            EnumAttrAttribute enumAttr = null;
            FieldInfo fieldInfo = enumType.GetField(enumValue.ToString());
            object[] attrs = fieldInfo.GetCustomAttributes(typeof(EnumAttrAttribute), false);
            if (attrs.Length > 0)
            {
                // Return the description attribute's SortKey
                enumAttr = (EnumAttrAttribute)attrs[0];
                return enumAttr.SortKey;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the additional string value for the specified enum constant, or an empty string if none is specified along with the enum constant
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static string GetStringValue<TEnumType>(TEnumType enumValue)
        {
            Type enumType = typeof(TEnumType);
            // Get the type of the description attribute
            EnumAttrAttribute enumAttr = null;
            FieldInfo fieldInfo = enumType.GetField(enumValue.ToString());
            object[] attrs = fieldInfo.GetCustomAttributes(typeof(EnumAttrAttribute), false);
            if (attrs.Length > 0)
            {
                // Return the description attribute's StringValue
                enumAttr = (EnumAttrAttribute)attrs[0];
                // The Is*Value flags tell an unset StringValue apart from one deliberately set to
                // empty.
                if (!enumAttr.IsStringValue)
                {
                    return "";
                }
                return enumAttr.StringValue;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the additional double value for the specified enum constant, or NaN if none is specified along with the enum constant
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static double GetDoubleValue<TEnumType>(TEnumType enumValue)
        {
            Type enumType = typeof(TEnumType);
            // Get the type of the description attribute
            EnumAttrAttribute enumAttr = null;
            FieldInfo fieldInfo = enumType.GetField(enumValue.ToString());
            object[] attrs = fieldInfo.GetCustomAttributes(typeof(EnumAttrAttribute), false);
            if (attrs.Length > 0)
            {
                // Return the description attribute's DoubleValue
                enumAttr = (EnumAttrAttribute)attrs[0];
                if (!enumAttr.IsDoubleValue)
                {
                    return double.NaN;
                }
                return enumAttr.DoubleValue;
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Convenience methods for parsing text from the form/control gui into the correct enum value. 
        /// If there is no match then the zero value for the enum class is returned.
        /// </summary>
        /// <typeparam name="TEnumType">Enum class for which member name is to be determined</typeparam>
        /// <param name="enumMemberName">a string representation of the enum member whose value is to be returned</param>
        /// <returns>The enum value whose name corresponds to the specified string or the zero enum value is no member is found with the match</returns>
        public static TEnumType GetEnumVal<TEnumType>(string enumMemberName)
        {
            Type enumType = typeof(TEnumType);
            // IsDefined matches names case-sensitively, so the ignoreCase in Parse never has any
            // effect. A null name makes IsDefined throw.
            if (Enum.IsDefined(enumType, enumMemberName))
            {
                return ((TEnumType)Enum.Parse(enumType, enumMemberName, true));
            }
            else
            {
                // GetValues is sorted by unsigned magnitude, so this is the smallest value, which
                // is not always the member equal to zero. An enum with no members throws
                // IndexOutOfRangeException.
                return ((TEnumType)Enum.GetValues(enumType).GetValue(0));
            }
        }

        /// <summary>
        /// Convenience methods for parsing text from the form/control gui into the correct enum value.
        /// If there is no match then the defaultEnumValue is returned.
        /// </summary>
        /// <typeparam name="TEnumType"></typeparam>
        /// <param name="enumMemberName"></param>
        /// <param name="defaultEnumValue"></param>
        /// <returns></returns>
        public static TEnumType GetEnumVal<TEnumType>(string enumMemberName, TEnumType defaultEnumValue)
        {
            Type enumType = typeof(TEnumType);
            if (Enum.IsDefined(enumType, enumMemberName))
            {
                return ((TEnumType)Enum.Parse(enumType, enumMemberName, true));
            }
            else
            {
                return defaultEnumValue;
            }
        }

        /// <summary>
        /// Returns a string of the form {enumType}.{enumValue} as a string representation for using an enum value independent of
        /// its enum type.
        /// </summary>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static string GetEnumFullName(Enum enumValue)
        {
            // Uses the short type name, so two enums with the same name in different namespaces
            // give the same string.
            return string.Format("{0}.{1}", enumValue.GetType().Name, enumValue.ToString());
        }
    }
}
