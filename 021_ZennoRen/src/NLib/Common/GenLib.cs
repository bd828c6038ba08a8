using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// General helpers of the NLib: ini files, paths, text markers, sorting, compression and the
    /// password-based stream encryption of the XML documents.
    /// </summary>
    internal static class GenLib
    {
        #region Ini files (plain managed reader/writer of "[Section]" and "Key=Value" lines)

        static readonly object m_IniLock = new object();

        static List<string> pReadIniLines(string iniFileSpec)
        {
            if (string.IsNullOrEmpty(iniFileSpec) || !File.Exists(iniFileSpec)) return new List<string>();
            return File.ReadAllLines(iniFileSpec).ToList();
        }

        static int pFindSection(List<string> lines, string sectionName)
        {
            string head = "[" + sectionName + "]";
            for (int i = 0; i < lines.Count; i++)
                if (string.Compare(lines[i].Trim(), head, true, CultureInfo.InvariantCulture) == 0) return i;
            return -1;
        }

        static bool pIsSectionHead(string line)
        {
            string t = line.Trim();
            return t.StartsWith("[") && t.EndsWith("]");
        }

        /// <summary>
        /// Returns the entry's text, or defaultValue when the file, section or key is missing.
        /// </summary>
        public static string ReadIniEntry(string iniFileSpec, string sectionName, string keyName, string defaultValue)
        {
            lock (m_IniLock)
            {
                List<string> lines = pReadIniLines(iniFileSpec);
                int s = pFindSection(lines, sectionName);
                if (s < 0) return defaultValue;
                for (int i = s + 1; i < lines.Count && !pIsSectionHead(lines[i]); i++)
                {
                    int eq = lines[i].IndexOf('=');
                    if (eq > 0 && string.Compare(lines[i].Substring(0, eq).Trim(), keyName, true, CultureInfo.InvariantCulture) == 0)
                        return lines[i].Substring(eq + 1).Trim();
                }
                return defaultValue;
            }
        }

        /// <summary>
        /// Entry as text, the default written through ConvLib.ObjectToString.
        /// </summary>
        public static string ReadIniEntry(string iniFileSpec, string sectionName, string keyName, object defaultValue)
        {
            return ReadIniEntry(iniFileSpec, sectionName, keyName, defaultValue == null ? "" : ConvLib.ObjectToString(defaultValue));
        }

        /// <summary>
        /// Entry converted to T (invariant culture); defaultValue when missing or not convertible.
        /// </summary>
        public static T ReadIniEntry<T>(string iniFileSpec, string sectionName, string keyName, T defaultValue)
        {
            string text = ReadIniEntry(iniFileSpec, sectionName, keyName, (string)null);
            if (text == null) return defaultValue;
            return ConvertFromString(text, defaultValue);
        }

        /// <summary>
        /// Colour entry; the default given as a known colour.
        /// </summary>
        public static System.Drawing.Color ReadIniEntry(string iniFileSpec, string sectionName, string keyName, System.Drawing.KnownColor defaultValue)
        {
            return ReadIniEntry(iniFileSpec, sectionName, keyName, System.Drawing.Color.FromKnownColor(defaultValue));
        }

        /// <summary>
        /// Writes (or replaces) one entry; the file and section are created when missing.
        /// </summary>
        public static void WriteIniEntry(string iniFileSpec, string sectionName, string keyName, object value)
        {
            lock (m_IniLock)
            {
                string text = value == null ? "" : ConvLib.ObjectToString(value);
                List<string> lines = pReadIniLines(iniFileSpec);
                int s = pFindSection(lines, sectionName);
                if (s < 0)
                {
                    if (lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0) lines.Add("");
                    lines.Add("[" + sectionName + "]");
                    lines.Add(keyName + "=" + text);
                }
                else
                {
                    int insertAt = s + 1;
                    bool done = false;
                    for (int i = s + 1; i < lines.Count && !pIsSectionHead(lines[i]); i++)
                    {
                        int eq = lines[i].IndexOf('=');
                        if (eq > 0 && string.Compare(lines[i].Substring(0, eq).Trim(), keyName, true, CultureInfo.InvariantCulture) == 0)
                        {
                            lines[i] = keyName + "=" + text;
                            done = true;
                            break;
                        }
                        if (lines[i].Trim().Length > 0) insertAt = i + 1;
                    }
                    if (!done) lines.Insert(insertAt, keyName + "=" + text);
                }
                string dir = Path.GetDirectoryName(Path.GetFullPath(iniFileSpec));
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                File.WriteAllLines(iniFileSpec, lines.ToArray());
            }
        }

        /// <summary>
        /// The key names of one section (empty when the section is missing).
        /// </summary>
        public static string[] ReadIniEntryList(string iniFileSpec, string sectionName)
        {
            lock (m_IniLock)
            {
                List<string> lines = pReadIniLines(iniFileSpec);
                List<string> keys = new List<string>();
                int s = pFindSection(lines, sectionName);
                if (s < 0) return keys.ToArray();
                for (int i = s + 1; i < lines.Count && !pIsSectionHead(lines[i]); i++)
                {
                    int eq = lines[i].IndexOf('=');
                    if (eq > 0) keys.Add(lines[i].Substring(0, eq).Trim());
                }
                return keys.ToArray();
            }
        }

        /// <summary>
        /// The application's ini file: the entry assembly's name with ".ini" in the user's
        /// application data folder.
        /// </summary>
        public static string GetAppIniSpec()
        {
            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), asm.GetName().Name);
            return Path.Combine(folder, asm.GetName().Name + ".ini");
        }

        /// <summary>
        /// Converts invariant text to T (enums by name, Color/others by their TypeConverter).
        /// </summary>
        internal static T ConvertFromString<T>(string text, T defaultValue)
        {
            try
            {
                Type t = typeof(T);
                if (t == typeof(string) || t == typeof(object)) return (T)(object)text;
                if (t.IsEnum) return Enum.IsDefined(t, text) ? (T)Enum.Parse(t, text) : defaultValue;
                if (t == typeof(double)) return (T)(object)ConvLib.StringToDouble(text);
                if (t == typeof(float)) return (T)(object)ConvLib.StringToSingle(text);
                if (t == typeof(decimal)) return (T)(object)ConvLib.StringToDecimal(text);
                if (t == typeof(int)) return (T)(object)int.Parse(text.Trim(), CultureInfo.InvariantCulture);
                if (t == typeof(long)) return (T)(object)long.Parse(text.Trim(), CultureInfo.InvariantCulture);
                if (t == typeof(bool)) return (T)(object)bool.Parse(text.Trim());
                if (t == typeof(System.Drawing.PointF)) return (T)(object)ConvLib.StringToPointF(text, (System.Drawing.PointF)(object)defaultValue);
                if (t == typeof(System.Drawing.SizeF)) return (T)(object)ConvLib.StringToSizeF(text, (System.Drawing.SizeF)(object)defaultValue);
                TypeConverter tc = TypeDescriptor.GetConverter(t);
                if (tc.CanConvertFrom(typeof(string))) return (T)tc.ConvertFromString(text);
            }
            catch (Exception)
            {
            }
            return defaultValue;
        }

        #endregion
        #region Paths and files

        /// <summary>
        /// Full spec of fileName in the folder of the running program.
        /// </summary>
        public static string ExePath(string fileName)
        {
            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return Path.Combine(Path.GetDirectoryName(asm.Location), fileName);
        }

        /// <summary>
        /// Full spec of fileName in the user's temp folder.
        /// </summary>
        public static string TempPath(string fileName)
        {
            return Path.Combine(Path.GetTempPath(), fileName);
        }

        /// <summary>
        /// Replaces %VAR% environment variables and the markers &lt;ExePath&gt; and &lt;TempPath&gt;.
        /// </summary>
        public static string ReplaceFileSpecVar(string fileSpec)
        {
            if (string.IsNullOrEmpty(fileSpec)) return fileSpec ?? "";
            string result = Environment.ExpandEnvironmentVariables(fileSpec);
            result = result.Replace("<ExePath>", ExePath("").TrimEnd(Path.DirectorySeparatorChar));
            result = result.Replace("<TempPath>", Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar));
            return result;
        }

        /// <summary>
        /// Shortens a file spec to maxLength characters by replacing the middle with "...";
        /// keepFileName keeps the whole file name at the end.
        /// </summary>
        public static string TruncateFileSpec(string fileSpec, int maxLength, bool keepFileName)
        {
            if (fileSpec == null || fileSpec.Length <= maxLength || maxLength < 5) return fileSpec ?? "";
            string fileName = Path.GetFileName(fileSpec);
            if (keepFileName && fileName.Length + 4 < maxLength)
            {
                string head = fileSpec.Substring(0, maxLength - fileName.Length - 4);
                return head + "...\\" + fileName;
            }
            int headLen = (maxLength - 3) / 2;
            int tailLen = maxLength - 3 - headLen;
            return fileSpec.Substring(0, headLen) + "..." + fileSpec.Substring(fileSpec.Length - tailLen);
        }

        /// <summary>
        /// Replaces the characters a file name cannot hold with '_'.
        /// </summary>
        public static string MkValidFileName(string fileName)
        {
            if (fileName == null) return "";
            char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            StringBuilder sb = new StringBuilder(fileName.Length);
            foreach (char c in fileName) sb.Append(invalid.Contains(c) ? '_' : c);
            return sb.ToString();
        }

        #endregion
        #region Text

        /// <summary>
        /// Turns the text markers &lt;NL&gt; (line break) and &lt;TAB&gt; (tab) into control characters.
        /// </summary>
        public static string ReplaceControlStrings(string text)
        {
            if (text == null) return "";
            return text.Replace("<NL>", Environment.NewLine).Replace("<nl>", Environment.NewLine)
                       .Replace("<TAB>", "\t").Replace("<tab>", "\t");
        }

        public static string ReplaceControlStrings(StringBuilder text)
        {
            return ReplaceControlStrings(text == null ? "" : text.ToString());
        }

        /// <summary>
        /// Marks the first letter as keyboard shortcut ("&amp;Title"), unless the text has one.
        /// </summary>
        public static string MkHotkeyText(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Contains("&")) return text ?? "";
            return "&" + text;
        }

        /// <summary>
        /// Power of ten of the leading digit (floor(log10|value|)); 0 for 0.
        /// Examples: 123 gives 2, 0.05 gives -2.
        /// </summary>
        public static int GetDecimalPosition(double value)
        {
            if (value == 0.0 || double.IsNaN(value) || double.IsInfinity(value)) return 0;
            return (int)Math.Floor(Math.Log10(Math.Abs(value)));
        }

        /// <summary>
        /// Removes startText from the start of text (ordinal), if present.
        /// </summary>
        public static string TrimStringStart(string text, params string[] startTexts)
        {
            if (text == null) return "";
            foreach (string s in startTexts)
                if (!string.IsNullOrEmpty(s) && text.StartsWith(s, StringComparison.Ordinal))
                    return text.Substring(s.Length);
            return text;
        }

        /// <summary>
        /// Removes the first of endTexts that ends text (ordinal), if any.
        /// </summary>
        public static string TrimStringEnd(string text, params string[] endTexts)
        {
            if (text == null) return "";
            foreach (string s in endTexts)
                if (!string.IsNullOrEmpty(s) && text.EndsWith(s, StringComparison.Ordinal))
                    return text.Substring(0, text.Length - s.Length);
            return text;
        }

        #endregion
        #region Arrays

        public static void Swap<T>(ref T a, ref T b)
        {
            T tmp = a;
            a = b;
            b = tmp;
        }

        /// <summary>
        /// Sorts keys[first..last] ascending and keeps values[] in step.
        /// </summary>
        public static void SortDoubleArrayPair(double[] keys, double[] values, int first, int last)
        {
            if (keys == null || values == null || last <= first) return;
            Array.Sort(keys, values, first, last - first + 1);
        }

        #endregion
        #region Application and system

        /// <summary>
        /// An appSettings value of the program's config file, or defaultValue.
        /// </summary>
        public static string ReadAppSetting(string key, string defaultValue)
        {
            try
            {
                string value = ConfigurationManager.AppSettings[key];
                return value ?? defaultValue;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static bool Is64BitOS()
        {
            return Environment.Is64BitOperatingSystem;
        }

        [DllImport("user32.dll")]
        static extern IntPtr GetOpenClipboardWindow();

        [DllImport("user32.dll")]
        static extern int GetWindowThreadProcessId(IntPtr hWnd, out int processId);

        /// <summary>
        /// True when some window holds the clipboard open; lockHolder names its process.
        /// </summary>
        public static bool IsClipboardOpen(out string lockHolder)
        {
            lockHolder = "";
            try
            {
                IntPtr hWnd = GetOpenClipboardWindow();
                if (hWnd == IntPtr.Zero) return false;
                int pid;
                GetWindowThreadProcessId(hWnd, out pid);
                lockHolder = Process.GetProcessById(pid).ProcessName;
                return true;
            }
            catch (Exception)   // no user32 (Mono on Linux): nobody holds a Windows clipboard
            {
                return false;
            }
        }

        /// <summary>
        /// "DisplayName=..|DisplayVersion=..|InstallLocation=.." of the first installed application
        /// (Uninstall registry keys) whose DisplayName starts with appName; "" when none.
        /// </summary>
        public static string GetInstalledAppInfo(string appName, bool searchBothRegistryViews)
        {
            string[] roots = searchBothRegistryViews
                ? new[] { @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall" }
                : new[] { @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall" };
            try
            {
                foreach (string root in roots)
                {
                    using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(root))
                    {
                        if (rk == null) continue;
                        foreach (string sub in rk.GetSubKeyNames())
                        {
                            using (RegistryKey app = rk.OpenSubKey(sub))
                            {
                                string name = app == null ? null : app.GetValue("DisplayName") as string;
                                if (name != null && name.StartsWith(appName, StringComparison.OrdinalIgnoreCase))
                                    return string.Format("DisplayName={0}|DisplayVersion={1}|InstallLocation={2}", name,
                                        app.GetValue("DisplayVersion") as string ?? "", app.GetValue("InstallLocation") as string ?? "");
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        #endregion
        #region Compression

        public static byte[] CompressByteArray(byte[] data, ErrorInfo errInfo)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress, true))
                        gz.Write(data, 0, data.Length);
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                if (errInfo != null) errInfo.AddException(ex);
                return null;
            }
        }

        public static byte[] DecompressByteArray(byte[] data, ErrorInfo errInfo)
        {
            try
            {
                using (MemoryStream src = new MemoryStream(data))
                using (GZipStream gz = new GZipStream(src, CompressionMode.Decompress))
                using (MemoryStream dst = new MemoryStream())
                {
                    gz.CopyTo(dst);
                    return dst.ToArray();
                }
            }
            catch (Exception ex)
            {
                if (errInfo != null) errInfo.AddException(ex);
                return null;
            }
        }

        /// <summary>
        /// GZIP-compresses (compress=true) or decompresses sourceStream from its current position into targetStream.
        /// </summary>
        public static bool CompressOrDecompressStream_GZIP(Stream sourceStream, Stream targetStream, bool compress, ErrorInfo errInfo)
        {
            try
            {
                if (compress)
                {
                    using (GZipStream gz = new GZipStream(targetStream, CompressionMode.Compress, true))
                        sourceStream.CopyTo(gz);
                }
                else
                {
                    using (GZipStream gz = new GZipStream(sourceStream, CompressionMode.Decompress, true))
                        gz.CopyTo(targetStream);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (errInfo != null) errInfo.AddException(ex);
                return false;
            }
        }

        /// <summary>
        /// True when the stream starts with the given header bytes (hex text "1F-8B-08" = GZIP).
        /// The stream position is restored.
        /// </summary>
        public static bool IsStreamCompressed(Stream stream, string headerHex)
        {
            if (stream == null || !stream.CanSeek) return false;
            long pos = stream.Position;
            byte[] header = headerHex.Split('-').Select(h => Convert.ToByte(h, 16)).ToArray();
            byte[] buf = new byte[header.Length];
            int n = stream.Read(buf, 0, buf.Length);
            stream.Position = pos;
            return n == header.Length && buf.SequenceEqual(header);
        }

        #endregion
        #region Encryption (AES-256-CBC, key and IV from the password through PBKDF2)

        static readonly byte[] m_CryptSalt = Encoding.ASCII.GetBytes("NLib.XmlLib.Salt");
        const int CryptIterations = 10000;

        static SymmetricAlgorithm pCreateCipher(string password)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password ?? "", m_CryptSalt, CryptIterations))
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
            }
            return aes;
        }

        /// <summary>
        /// A stream that reads the plain text of encryptedStream, which was written by GetEncryptingStream with the same password.
        /// </summary>
        public static CryptoStream GetDecryptingStream(Stream encryptedStream, string password)
        {
            using (SymmetricAlgorithm cipher = pCreateCipher(password))
                return new CryptoStream(encryptedStream, cipher.CreateDecryptor(), CryptoStreamMode.Read);
        }

        /// <summary>
        /// A stream that encrypts everything written to it into targetStream (close it to flush the last block).
        /// </summary>
        public static CryptoStream GetEncryptingStream(Stream targetStream, string password)
        {
            using (SymmetricAlgorithm cipher = pCreateCipher(password))
                return new CryptoStream(targetStream, cipher.CreateEncryptor(), CryptoStreamMode.Write);
        }

        #endregion
    }
}
