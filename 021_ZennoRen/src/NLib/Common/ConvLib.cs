using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Library of methods to convert string - numbers - math objects
    /// </summary>
    class ConvLib
    {
        #region *** Fields ***

        /// <summary>
        /// Separator used when a list of lists needs to be encoded into a single string value.
        /// Important: Must be unique and not the same as in ObjectToString
        /// </summary>
        public const string NumListSeparator = ";";

        #endregion

        #region *** String - Numbers ***

        /// <summary>
        /// Returns True if provided value is numeric / can be converted into a numeric double value  otherwise returns False
        /// </summary>
        public static bool IsStringNumeric(string expression)
        {
            // A null expression throws here instead of returning false, and an empty string is not
            // numeric.
            if (expression.Length == 0)
                return false;

            double value;
            // NumberStyles.Any with the current culture accepts thousands separators, currency
            // signs and parentheses, so true does not mean StringToDouble returns the same value.
            return (double.TryParse(expression, NumberStyles.Any, CultureInfo.CurrentCulture, out value));
        }

        /// <summary>
        /// Returns True if provided object is of type double, float, decimal
        /// </summary>
        public static bool IsObjectFloatValue(object objectValue)
        {
            if (objectValue == null)
                return false;

            Type type = objectValue.GetType();
            return (type == typeof(double) || type == typeof(float) || type == typeof(decimal));
        }

        /// <summary>
        /// Returns True if provided object is of type DateTime
        /// </summary>
        public static bool IsObjectDateTime(object objectValue)
        {
            return (objectValue != null && objectValue.GetType() == typeof(DateTime));
        }

        /// <summary>
        /// String to double conversion<br></br>
        /// Drawback: CDbl must be culture(current thread) neutral (e.g. '42.5' is returned as 425 in Germany)
        /// </summary>
        public static double StringToDouble(string numString)
        {
            // Both comma and point input are normalised to the current culture first, and text
            // that cannot be read silently becomes 0 instead of throwing.
            return Convert.ToDouble(CStr_FloatString(numString));
        }

        /// <summary>
        /// String to single conversion<br></br>
        /// Drawback: Convert must be culture(current thread) neutral (e.g. '42.5' is returned as 425 in Germany)
        /// </summary>
        public static float StringToSingle(string numString)
        {
            return Convert.ToSingle(CStr_FloatString(numString));
        }

        /// <summary>
        /// String to Decimal conversion<br></br>
        /// Drawback: Convert must be culture(current thread) neutral (e.g. '42.5' is returned as 425 in Germany)
        /// </summary>
        public static decimal StringToDecimal(string numString)
        {
            return Convert.ToDecimal(CStr_FloatString(numString));
        }

        /// <summary>
        /// String to integer conversion<br></br>
        /// Drawback: CInt must be culture(current thread) neutral (e.g. '42.5' is returned as 425 in Germany)
        /// </summary>
        public static int StringToInt32(string numString)
        {
            // Text that is not a plain integer, including "42.5", silently yields 0.
            return Convert.ToInt32(CStr_Int32String(numString));
        }

        /// <summary>
        /// Double to string conversion independent from decimal separator of CurrentCulture
        /// </summary>
        public static string DoubleToStringInvariant(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Double To String conversion
        /// </summary>
        public static string DoubleToStringMaxDecimal(double value, int maxDecimalPosition)
        {
            // Zero short-circuits, which also keeps zero out of the magnitude test below.
            if (value == 0.0)
                return "0";

            // Any zero or positive limit falls back to the default ToString, so only negative
            // limits are formatted further.
            if (maxDecimalPosition >= 0)
                return value.ToString();

            // With a negative limit the threshold is 100^(limit+4); for limit -2 that is 100^2 =
            // 10000, so values of 10000 or more take fixed-point format and smaller ones take
            // scientific format.
            if (Math.Abs(value) >= Math.Pow(100, maxDecimalPosition + 4))
            {
                string valueString = value.ToString();

                // ensure that all digits are converted if position is not orveflowing
                if ((valueString.Length - valueString.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) + 1) > -maxDecimalPosition)
                    return value.ToString("0." + new string('0', -maxDecimalPosition));
                else
                    return valueString;
            }

            // The mantissa gets limit+4 zero digits (none below -4); for limit -2 that gives "#0.00E+00", so
            // 1234.5 becomes "12.35E+02".
            return value.ToString("#0." + new string('0', Math.Max(0, maxDecimalPosition + 4)) + "E+00");
        }

        /// <summary>
        /// Single to string conversion independent from decimal separator of CurrentCulture
        /// </summary>
        public static string SingleToStringInvariant(Single value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts a string into a PointF structure<br></br>
        /// Drawback: Same as in StringToDouble
        /// </summary>
        public static PointF StringToPointF(string valueString, PointF defaultPointF)
        {
            if (valueString.Length == 0)
                return defaultPointF;

            string[] arrayOfString = valueString.Split(new string[] { NumListSeparator }, StringSplitOptions.None);
            // Exactly one separator is required, so "1;2;3" and "1" both throw while an empty
            // string returns the default.
            if (arrayOfString.Length <= 1 || arrayOfString.Length > 2)
                throw new GenLibException(
                    string.Format("StringToPointF: Invalid format of provided value string '{0}'", valueString));

            return new PointF(ConvLib.StringToSingle(arrayOfString[0]), ConvLib.StringToSingle(arrayOfString[1]));
        }

        /// <summary>
        /// Converts a PointF into a string<br></br>
        /// Drawback: Same as in DoubleToString
        /// </summary>
        public static string PointFToString(PointF pointF)
        {
            // The output is "X; Y" with a space after the separator; StringToSingle trims that
            // space through double parsing, so the text reads back correctly.
            return string.Format("{0}{1} {2}", pointF.X.ToString().Replace(',', '.'), NumListSeparator,
                                                pointF.Y.ToString().Replace(',', '.'));
        }

        /// <summary>
        /// Converts a string into a SizeF structure<br></br>
        /// Drawback: Same as in StringToDouble
        /// </summary>
        public static SizeF StringToSizeF(string valueString, SizeF defaultSizeF)
        {
            if (valueString.Length == 0)
                return defaultSizeF;

            string[] arrayOfString = valueString.Split(new string[] { NumListSeparator }, StringSplitOptions.None);
            if (arrayOfString.Length <= 1 || arrayOfString.Length > 2)
                throw new GenLibException(
                    string.Format("StringToSizeF: Invalid format of provided value string '{0}'", valueString));

            return new SizeF(ConvLib.StringToSingle(arrayOfString[0]), ConvLib.StringToSingle(arrayOfString[1]));
        }

        /// <summary>
        /// Converts a SizeF into a string
        /// Drawback: Same as in DoubleToString
        /// </summary>
        public static string SizeFToString(SizeF sizeF)
        {
            return string.Format("{0}{1} {2}", sizeF.Width.ToString().Replace(',', '.'), NumListSeparator,
                                                sizeF.Height.ToString().Replace(',', '.'));
        }

        /// <summary>
        /// Converts any of the commonly used objects (i.e. double, float, PointF, SizeF) into a string value 
        /// </summary>
        public static string ObjectToString(object obj)
        {
            Type objType = obj.GetType();

            // Arrays and structs are tested before the general TypeConverter, because its output
            // would not round-trip through ConvLib's own parsers.
            if (objType == typeof(DateTime))
            {
                return ConvLib.DateTimeToANSIString((DateTime)obj);
            }
            else if (objType == typeof(double[]) || objType == typeof(float[]) || objType == typeof(string[]))
            {
                return ConvLib.ArrayToString((Array)obj);
            }
            else if (objType == typeof(PointF))
            {
                return ConvLib.PointFToString((PointF)obj);
            }
            else if (objType == typeof(SizeF))
            {
                return ConvLib.SizeFToString((SizeF)obj);
            }
            else if (objType == typeof(double))
            {
                return ConvLib.DoubleToStringInvariant((double)obj);
            }
            else if (objType == typeof(float))
            {
                return ConvLib.SingleToStringInvariant((float)obj);
            }
            else
            {
                // Any other type goes through its TypeConverter, which uses the current culture,
                // and the result is an empty string when no string conversion exists.
                TypeConverter converter = TypeDescriptor.GetConverter(objType);
                if (converter.CanConvertTo(typeof(string)))
                {
                    return converter.ConvertToString(obj);
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Convert a string with a integer or float value into a valid decimal string value of the current culture. Supports decimal separators , and .
        /// </summary>
        public static string CStr_FloatString(string numString)
        {
            // An empty string counts as zero; a null string throws here before the try block.
            if (numString.Length == 0)
                return "0";

            try
            {
                if (string.Compare(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, ".") == 0)
                {
                    // some Locales (i.e. Italy) are using a comma "," instead of a decimal point "."
                    // this prevents correct reading of given values
                    int cPos = numString.LastIndexOf(',');
                    if (cPos >= 0)
                    {
                        // point separator => remove decimal comma if positioned at the end
                        if (cPos == numString.Length - 1)
                            numString = numString.TrimEnd(',');
                        else
                            numString = string.Format("{0}.{1}",
                                numString.Substring(0, cPos), numString.Substring(cPos + 1));
                    }
                }
                else if (string.Compare(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, ",") == 0)
                {
                    // values may be provided with a decimal point "." instead of the comma ","
                    // this prevents correct reading of given values
                    int cPos = numString.LastIndexOf('.');
                    if (cPos >= 0)
                    {
                        // comma separator => remove decimal point if positioned at the end
                        if (cPos == numString.Length - 1)
                            numString = numString.TrimEnd('.');
                        else
                            numString = string.Format("{0},{1}",
                                numString.Substring(0, cPos), numString.Substring(cPos + 1));
                    }
                }
            }
            catch
            { }  // just ignore unexpected error conditions

            // convert to double and back to a string in the current culture

            try
            {
                double d = System.Convert.ToDouble(numString);
                return d.ToString();
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Convert a string with a integer into a valid integer string value.
        /// </summary>
        public static string CStr_Int32String(string numString)
        {
            int i;
            if (!Int32.TryParse(numString, out i))
            {
                // something wrong
                return "0";
            }

            return i.ToString();
        }

        /// <summary>
        /// Value rounded to the digits the format names (None: general format).
        /// </summary>
        public static string MkString(double value, StringConvDigitFormat digitFormat)
        {
            if (digitFormat == StringConvDigitFormat.None) return value.ToString();
            return MkString(value, -((int)digitFormat - (int)StringConvDigitFormat.Round0digits));
        }

        /// <summary>
        /// Make a string with valid number of decimal positions
        /// </summary>
        public static string MkString(double value, int decimalPositions)
        {
            // In this method a negative value means digits after the point and a positive value
            // means rounding to a power of ten; for 2, the value 1234 becomes "1200".
            if (decimalPositions < 0)
                return value.ToString("0." + new string('0', -decimalPositions));
            else if (decimalPositions == 0)
                return value.ToString("0");
            else
            {
                double factor = Math.Pow(10, decimalPositions);
                // Adding 0.5 before Floor rounds halves upward, also for negative values; for 2,
                // the value -150 becomes -100.
                return ((double)(Math.Floor(value / factor + 0.5) * factor)).ToString("0");
            }
        }

        #endregion
        #region *** Array - String ***

        /// <summary>
        /// Converts numeric arrays, string arrays to list<br></br>
        /// Important: Do not change, is used to save data /configs
        /// </summary>
        public static string ArrayToString(Array value)
        {
            return ArrayToString(value, ConvLib.NumListSeparator);
        }

        /// <summary>
        /// Converts numeric arrays, string arrays to list<br></br>
        /// Important: Do not change, is used to save data /configs
        /// </summary>
        public static string ArrayToString(Array value, string valueSeparator)
        {
            // just ignore NULL entries (there is no possibility to differentiate later)
            if (value == null || value.Length == 0)
                return "";

            if (value is Double[])
            {
                string[] strList = Array.ConvertAll<double, string>((double[])value, n => n.ToString(CultureInfo.InvariantCulture));
                // The separator passed in is ignored and NumListSeparator is always used, so
                // StringToArray can split the result again.
                return string.Join(ConvLib.NumListSeparator, strList);
            }
            if (value is float[])
            {
                string[] strList = Array.ConvertAll<float, string>((float[])value, n => n.ToString(CultureInfo.InvariantCulture));
                return string.Join(ConvLib.NumListSeparator, strList);
            }
            if (value is int[])
            {
                // Integers use the current culture, unlike doubles and floats; StringToArray also
                // cannot read int arrays back and throws for them.
                string[] strList = Array.ConvertAll<int, string>((int[])value, n => n.ToString());
                return string.Join(ConvLib.NumListSeparator, strList);
            }
            if (value is string[])
            {
                // A string element that contains ";" is split into extra entries when read back.
                return value.Length > 0 ? string.Join(ConvLib.NumListSeparator, (string[])value) : "";
            }
            throw new GenLibException(
                string.Format("Conversion of array to string not supported for array element type {0}.", value.GetType().GetElementType().Name));
        }

        /// <summary>
        ///  converts string to a numeric array or string array<br></br>
        ///  Important: Do not change, is used to save data /configs
        /// </summary>
        public static Array StringToArray(string valueString, Type arrayElementType, Array defaultArray)
        {
            if (valueString.Length == 0)
                return defaultArray;

            string[] strList = valueString.Split(new string[] { ConvLib.NumListSeparator }, StringSplitOptions.None);
            // Split without RemoveEmptyEntries always returns at least one item, so the default is
            // only returned for an empty string; "1;;2" yields a middle 0 for numeric types.
            if (strList.Length == 0)
                return defaultArray;

            if (arrayElementType.Equals(typeof(double)))
            {
                double[] v = Array.ConvertAll<string, double>(strList, n => ConvLib.StringToDouble(n));
                return v;
            }
            else if (arrayElementType.Equals(typeof(float)))
            {
                float[] v = Array.ConvertAll<string, float>(strList, n => ConvLib.StringToSingle(n));
                return v;
            }
            else if (arrayElementType.Equals(typeof(string)))
            {
                return strList;
            }

            throw new GenLibException(
                string.Format("Conversion of string to array not supported for array element type {0}.", arrayElementType.Name));
        }

        public static Array ConvertArray(Array array, Type type)
        {
            // Array.Copy widens primitive types, such as float to double, and throws for
            // conversions that narrow or are not supported.
            Array newArray = Array.CreateInstance(type, array.Length);
            Array.Copy(array, 0, newArray, 0, array.Length);
            return newArray;
        }
        #endregion

        #region *** DateTime - String ***

        /// <summary>
        /// Converts the provided datetime string in the format "YYYY-MM-DD HH-MM-SS" into datetime value. Only the date part is used if no time was provided
        /// </summary>
        public static DateTime ANSIStringToDateTime(string ansiString)
        {
            if (ansiString.Length == 0)
                return DateTime.MinValue;

            DateTime dt;
            // TryParse uses the current culture and leaves DateTime.MinValue on failure, which
            // matches the empty-string result.
            DateTime.TryParse(ansiString, out dt);
            return dt;
        }

        /// <summary>
        /// Converts the provided datetime string into a ANSI datetime string ("YYYY-MM-DD HH-MM-SS")
        /// </summary>
        public static string DateTimeToANSIString(DateTime value)
        {
            // MinValue stands for "no date" and is written as an empty string, which
            // ANSIStringToDateTime reads back as MinValue.
            if (value == DateTime.MinValue)
                return String.Empty;

            // The time is left out at exact midnight, so a midnight timestamp reads back as a date
            // only.
            if (value.TimeOfDay.Equals(TimeSpan.Zero))
                return value.ToString("yyyy-MM-dd");
            else
                return value.ToString("yyyy-MM-dd HH:mm:ss");
        }

        #endregion

        #region *** Color ***

        public static string ColorToString(Color colorValue)
        {
            if (colorValue.IsNamedColor)
                return colorValue.Name;

            // The "00" format only pads to two digits, so the parts are plain decimal numbers from
            // 0 to 255, such as "05,128,255".
            return string.Format("{0},{1},{2}",
                colorValue.R.ToString("00"), colorValue.G.ToString("00"), colorValue.B.ToString("00"));
        }

        public static Color StringToColor(string colorString, Color defaultColor)
        {
            if (colorString.Length == 0)
                return defaultColor;

            // Enum.IsDefined is case-sensitive, so "red" is not treated as a known colour and
            // falls back to the default.
            if (Enum.IsDefined(typeof(KnownColor), colorString))
            {
                return Color.FromName(colorString);
            }
            else
            {
                try
                {
                    // The check needs the separator at index above 0; the comma form is tried
                    // first and the semicolon form is also accepted. Exactly three parts are
                    // required.
                    if (colorString.IndexOf(',') > 0)
                    {
                        int[] rgb = Array.ConvertAll<string, int>(colorString.Split(new char[] { ',' },
                                    StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32);
                        // Parts outside 0 to 255 make FromArgb throw, and the catch below returns
                        // the default colour instead.
                        return (rgb.Length == 3 ? Color.FromArgb(rgb[0], rgb[1], rgb[2]) : defaultColor);
                    }
                    else if (colorString.IndexOf(';') > 0)
                    {
                        int[] rgb = Array.ConvertAll<string, int>(colorString.Split(new char[] { ';' },
                                    StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32);
                        return (rgb.Length == 3 ? Color.FromArgb(rgb[0], rgb[1], rgb[2]) : defaultColor);
                    }
                }
                catch
                {
                    // ignore error and use default color
                }

                return defaultColor;
            }
        }

        #endregion

        #region *** Lists ***

        /// <summary>
        /// Converts a string with a list of numbers into a list of double values.
        /// </summary>
        /// <param name="numericList">List as string e.g. 60,50,40,30,20,10,0</param>
        /// <param name="valueSeparator">separator char to use. e.g. ','</param>
        /// <returns>Returns a list of double values</returns>
        public static List<double> ParseNumericList(string numericList, char valueSeparator, bool sortAscending,
                                                    bool allowZeroValue)
        {
            List<double> numList = new List<double>();

            // check whether there are numbers or anything else than separators in it.
            if (numericList.Trim().Length == 0)
                return numList;

            // The space is always treated as a separator too, so "1 2,3" gives three values.
            string[] strList = numericList.Split(new char[] { valueSeparator, ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string vs in strList)
            {
                double v = StringToDouble(vs.Trim());
                // Zero values are dropped unless allowed, and duplicates are dropped by exact
                // double equality.
                if (v != 0 || allowZeroValue)
                {
                    if (!numList.Contains(v))
                        numList.Add(v);
                }
            }

            // sort the list
            if (numList.Count > 1)
                numList.Sort(new SortComparer<double>(sortAscending));

            return numList;
        }

        #endregion
    }
}
