/*
 * Reflection helpers that read and write public properties and fields by name, with string
 * conversion, and build caller names for exception messages. Setting or reading by name resolves a
 * MemberInfo through GetMemberInfo, preferring a property over a field. The value then passes
 * through TypeDescriptor converters, except that double and float get culture-invariant handling
 * via ConvLib. Members that are neither properties nor fields, and indexed properties, are
 * rejected with exceptions built from GetMethodFullName, so messages name the calling method.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Collections;

namespace ZennoRen.NLib.Common {
    static class ReflectionLib {
        // make a method name from the stack frame
        public static string GetMethodName(int stackFrameIndex, string infoAppended) {
            // Adding 1 skips this overload's own frame, so the same index names the same caller as
            // the one-argument overload.
            return string.Format("{0}: {1}", GetMethodName(stackFrameIndex + 1), infoAppended);
        }

        public static string GetMethodName(int stackFrameIndex) {
            try {
                // Frame 0 of a fresh StackTrace is this method itself, so index 1 is its direct
                // caller. Any failure, such as an index past the stack depth returning no frame,
                // yields the placeholder text.
                StackTrace stackTrace = new StackTrace();
                StackFrame sf = stackTrace.GetFrame(stackFrameIndex);
                MethodBase mb = sf.GetMethod();
                return mb.Name;
            } catch {
                return "[StackInfo error]";
            }
        }

        // make a method full name from the stack frame
        public static string GetMethodFullName(int stackFrameIndex, string infoAppended, params object[] formatArgs) {
            // "<NL>" markers become real line breaks before formatting. infoAppended is then used
            // as a format string, so any literal braces in it make string.Format throw.
            if (infoAppended.IndexOf("<NL>") >= 0) {
                infoAppended = infoAppended.Replace("<NL>", Environment.NewLine);
            }
            return string.Format("{0}: {1}", GetMethodFullName(stackFrameIndex + 1), string.Format(infoAppended, formatArgs));
        }

        public static string GetMethodFullName(int stackFrameIndex) {
            try {
                StackTrace stackTrace = new StackTrace();
                StackFrame sf = stackTrace.GetFrame(stackFrameIndex);
                MethodBase mb = sf.GetMethod();
                // The result is assembly name, type name without namespace, and method name, for
                // example "Asm.ReflectionLib.GetMemberType".
                string asmName = mb.DeclaringType.Assembly.GetName().Name;
                string typeName = mb.DeclaringType.Name;
                string mbName = mb.Name;
                return string.Format("{0}.{1}.{2}", asmName, typeName, mbName);
            } catch {
                return "???.???.[StackInfo error]";
            }
        }


        // get attribute set in member (property or field)
        public static TAttribute GetMemberAttribute<TAttribute>(Type objectType, string propertyOrFieldName) {
            object atr = null; 
            // Only the first public member with this name is inspected, and inherited attributes
            // are ignored. If the member or the attribute is missing, the result is null.
            MemberInfo[] mis = objectType.GetMember(propertyOrFieldName);
            if (mis != null && mis.Length > 0) {
                object[] atts = mis[0].GetCustomAttributes(typeof(TAttribute), false);
                if (atts.Length > 0) {
                    atr = atts[0];
                }
            }
            return (TAttribute)atr;
        }

        // selection of object members (property or field) by an attribute
        public static string[] GetObjectMemberNamesByAttribute(Type objectType, Type attributeType) {
            ArrayList members = new ArrayList();
            MemberInfo[] mis = objectType.GetMembers();
            foreach (MemberInfo mi in mis) {
                if (mi.MemberType == MemberTypes.Property || mi.MemberType == MemberTypes.Field) {
                    object[] atts = mi.GetCustomAttributes(attributeType, false);
                    // A name is added once, even when several members share it.
                    if (atts.Length > 0 && !members.Contains(mi.Name)) {
                        members.Add(mi.Name);
                    }
                }
            }
            return (string[])members.ToArray(typeof(string));
        }

        // selection of all object members (property or field)
        public static string[] GetObjectMemberNames(Type objectType) {
            ArrayList members = new ArrayList();
            // Unlike GetObjectMemberNamesByAttribute, names are not de-duplicated here.
            MemberInfo[] mis = objectType.GetMembers();
            foreach (MemberInfo mi in mis) {
                if (mi.MemberType == MemberTypes.Property || mi.MemberType == MemberTypes.Field) {
                    members.Add(mi.Name);
                }
            }
            return (string[])members.ToArray(typeof(string));
        }

        // get member info by its name
        public static MemberInfo GetMemberInfo(Type objectType, string memberName, bool onErrorThrowException) {
            // Only public members are found. A property wins over a field of the same name. When
            // neither exists, the method throws or returns null depending on
            // onErrorThrowException.
            PropertyInfo miProp = objectType.GetProperty(memberName);
            if (miProp != null) {
                return miProp;
            }
            else {
                FieldInfo miFld = objectType.GetField(memberName);
                if (miFld != null) {
                    return miFld;
                }
                else {
                    if (onErrorThrowException) {
                        throw new ReflectionLibException(GetMethodFullName(1, 
                            string.Format("Member {0} is not a property or field.", memberName)));
                    }
                    else {
                        return null;
                    }
                }
            }
        }

        // set member value from string (string is converted according to member type)
        public static void SetMemberValueByString(object obj, string memberName, string value) {
            // Passing true means an unknown name throws, and the bool result of the inner overload
            // is dropped.
            MemberInfo mi = GetMemberInfo(obj.GetType(), memberName, true);
            if (mi != null) {
                SetMemberValueByString(obj, mi, value);
            }
        }
        public static bool SetMemberValueByString(object obj, MemberInfo mi, string value) {
            Type valueType = GetMemberType(mi);
            if (valueType == null) return false;

            // The TypeConverter below parses with the current culture. Double and float are
            // therefore parsed invariantly first, then re-rendered in the current culture so that
            // the converter reads them back correctly.
            if (valueType == typeof(double)) {
                double valDouble = ConvLib.StringToDouble(value); // for correct conversion of invariant strings like "1234.56"
                value = valDouble.ToString(); // string will be again converted to correct decimal sign
            }
            else if (valueType == typeof(float)) {
                float valFloat = ConvLib.StringToSingle(value); // for correct conversion of invariant strings like "1234.56"
                value = valFloat.ToString(); // string will be again converted to correct decimal sign
            }   
            else if (valueType.IsEnum) { // e.g. error when string starts with space
                // Enum.IsDefined needs an exact, case-sensitive member name. Anything else falls
                // back to the first value returned by Enum.GetValues.
                if (!Enum.IsDefined(valueType, value)) {
                    value = Enum.GetValues(valueType).GetValue(0).ToString();
                }
            }
        
            // get type converter
            TypeConverter tc = TypeDescriptor.GetConverter(valueType);
            // Returns false, leaving the member unchanged, when the type has no converter from
            // string.
            if (tc.CanConvertFrom(typeof(string))) {
                SetMemberValueByObject(obj, mi, tc.ConvertFrom(value));
                return true;
            }
            return false;
        }

        // set member value from object
        public static void SetMemberValueByObject(object obj, string memberName, object value) {
            MemberInfo mi = GetMemberInfo(obj.GetType(), memberName, true);
            if (mi != null) {
                SetMemberValueByObject(obj, mi, value);
            }
        }
        public static void SetMemberValueByObject(object obj, MemberInfo mi, object value) {
            // Read-only properties are skipped silently. A null MemberInfo fails both type tests
            // and reaches the null branch.
            if (mi is PropertyInfo) {
                PropertyInfo pi = (PropertyInfo)mi;
                if (pi.CanWrite) {
                    pi.SetValue(obj, value, null);
                }
            }
            else if (mi is FieldInfo) {
                FieldInfo fi = (FieldInfo)mi;
                fi.SetValue(obj, value);
            }
            else if (mi == null) {
                throw new ReflectionLibException(GetMethodFullName(1, "MemberInfo == null"));
            }
            else {
                throw new ReflectionLibException(GetMethodFullName(1, string.Format("Members of type {0} not supported.", mi.MemberType)));
            }
        }

        // get member value as a string
        public static string GetMemberValue(object obj, string memberName, string defaultValue) {
            // GetMemberInfo is called with throwing disabled, so an unknown name returns
            // defaultValue.
            MemberInfo mi = GetMemberInfo(obj.GetType(), memberName, false);
            if (mi != null) {
                return GetMemberValueString(obj, mi);
            }
            else {
                return defaultValue;
            }
        }

        public static object GetMemberValue(object obj, string memberName, object defaultValue) {
            MemberInfo mi = GetMemberInfo(obj.GetType(), memberName, false);
            if (mi != null) {
                return GetMemberValue(obj, mi);
            }
            else {
                return defaultValue;
            }
        }

        public static string GetMemberValueString(object obj, MemberInfo mi) {
            Type valueType = GetMemberType(mi);
            if (valueType == null) return "";

            // Double and float are written invariantly so that SetMemberValueByString can read
            // them back in any culture. Other types go through the converter, which uses the
            // current culture, and yield "" when no converter to string exists.
            if (valueType == typeof(double)) {
                return ConvLib.DoubleToStringInvariant((double)GetMemberValue(obj, mi)); // if double, set invariant string, e.g. "0.5" instead of "0,5" in cs-CZ
            }
            else if (valueType == typeof(float)) {
                return ConvLib.SingleToStringInvariant((float)GetMemberValue(obj, mi)); // if float, set invariant string, e.g. "0.5" instead of "0,5" in cs-CZ
            }

            // get type converter
            TypeConverter tc = TypeDescriptor.GetConverter(valueType);
            if (tc.CanConvertTo(typeof(string))) {
                return tc.ConvertToString(GetMemberValue(obj, mi));
            }
            return "";
        }

        // get member value as an object
        public static object GetMemberValue(object obj, MemberInfo mi) {
            if (mi is PropertyInfo) {
                PropertyInfo pi = mi as PropertyInfo;
                // Index parameters are checked rather than the name, so any indexer is rejected
                // with NotSupportedException.
                if (pi.GetIndexParameters().Length == 0) { // Not possible to use memberName.Equals("Item") because of indexed property with arguments.
                    return pi.GetValue(obj, null);
                }
                else {
                    throw new NotSupportedException(GetMethodFullName(1, "Property '{0}' expects parameters. Property parameters are not supported.", pi.Name));
                }
            }
            else if (mi is FieldInfo) {
                return (mi as FieldInfo).GetValue(obj);
            }
            else if (mi == null) {
                throw new ReflectionLibException(GetMethodFullName(1, "MemberInfo == null"));
            }
            else {
                throw new ReflectionLibException(GetMethodFullName(1, string.Format("Members of type {0} not supported.", mi.MemberType)));
            }
        }

        // check if given property is enum
        public static bool IsEnumMember(MemberInfo mi) {
            if (mi is PropertyInfo) {
                return ((PropertyInfo)mi).PropertyType.IsEnum;
            }
            else if (mi is FieldInfo) {
                return ((FieldInfo)mi).FieldType.IsEnum;
            }
            else {
                return false;
            }
        }

        // retrieve member type
        public static Type GetMemberType(MemberInfo mi) {
            if (mi is PropertyInfo) {
                return ((PropertyInfo)mi).PropertyType;
            }
            else if (mi is FieldInfo) {
                return ((FieldInfo)mi).FieldType;
            }
            else {
                // Only properties and fields have a value type here. Events, methods and other
                // members throw.
                throw new ReflectionLibException(GetMethodFullName(1, string.Format("Member {0} is not a property or field.", mi.Name)));
            }
        }

        // check if member is writable
        public static bool CanWrite(MemberInfo mi) {
            if (mi == null) return false;
            if (mi is PropertyInfo) {
                return (mi as PropertyInfo).CanWrite;
            }
            if (mi is FieldInfo) {
                // Fields always count as writable here, whatever their modifiers.
                return true;
            }
            return false;
        }

        // check if member is an indexed property
        public static bool IsIndexed(MemberInfo mi) {
            if (mi == null) return false;
            if (mi is PropertyInfo) {
                // A property with one or more index parameters is reported as indexed.
                return (mi as PropertyInfo).GetIndexParameters().GetLength(0) > 0;
            }
            return false;
        }
    }
}
