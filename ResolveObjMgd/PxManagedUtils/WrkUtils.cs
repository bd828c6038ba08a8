using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Win32;

namespace PxManagedUtils
{
    /// <summary>The data argument a workflow hands to methods that ask for it (type name "PxManagedUtils.WrkData").</summary>
    public class WrkData
    {
    }

    /// <summary>The directories where the suite's assemblies are looked for.</summary>
    public class WrkBeldevelDirectories
    {
        public List<string> AllDirectories
        {
            get
            {
                List<string> dirs = new List<string>();
                Add(dirs, Path.GetDirectoryName(typeof(WrkBeldevelDirectories).Assembly.Location));
                Assembly entry = Assembly.GetEntryAssembly();
                if (entry != null) Add(dirs, Path.GetDirectoryName(entry.Location));
                Add(dirs, AppDomain.CurrentDomain.BaseDirectory);
                return dirs;
            }
        }

        private static void Add(List<string> dirs, string dir)
        {
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return;
            string full = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            foreach (string d in dirs)
                if (string.Equals(d, full, StringComparison.OrdinalIgnoreCase)) return;
            dirs.Add(full);
        }
    }

    /// <summary>Reads string values under BaseRegistryKey\SubKey.</summary>
    public class WrkRegistry
    {
        private RegistryKey baseRegistryKey = Registry.CurrentUser;
        private string subKey = string.Empty;

        public RegistryKey BaseRegistryKey
        {
            get { return baseRegistryKey; }
            set { baseRegistryKey = value; }
        }

        public string SubKey
        {
            get { return subKey; }
            set { subKey = value; }
        }

        /// <summary>Number of values under the key; 0 when the key is absent.</summary>
        public int ValueCount()
        {
            using (RegistryKey key = Open())
                return key == null ? 0 : key.ValueCount;
        }

        /// <summary>The value as a string; null when the key or value is absent.</summary>
        public string Read(string keyName)
        {
            using (RegistryKey key = Open())
            {
                if (key == null) return null;
                object value = key.GetValue(keyName);
                return value == null ? null : value.ToString();
            }
        }

        private RegistryKey Open()
        {
            if (baseRegistryKey == null) return null;
            return string.IsNullOrEmpty(subKey) ? baseRegistryKey.OpenSubKey(string.Empty) : baseRegistryKey.OpenSubKey(subKey);
        }
    }

    /// <summary>Byte array to hexadecimal text.</summary>
    public static class BytesToHex
    {
        /// <summary>The first <paramref name="length"/> bytes as two lower-case hex digits each.</summary>
        public static string ByteArrayToHexString(byte[] bytes, int length)
        {
            if (bytes == null) return string.Empty;
            StringBuilder sb = new StringBuilder(length * 2);
            for (int i = 0; i < length && i < bytes.Length; i++)
                sb.Append(bytes[i].ToString("x2"));
            return sb.ToString();
        }
    }
}

namespace PxManagedUtils.WrkInterfaces
{
    /// <summary>An object the workflow can copy into: DeepCopy copies objFrom's state into this object.</summary>
    public interface IWrkAutoCopy
    {
        void DeepCopy(object objFrom);
    }
}

namespace PxManagedUtils.Units
{
    /// <summary>A unit system the workflow engine holds (PxUnits implements it).</summary>
    public interface IWrkUnitSys
    {
    }
}

namespace PxManagedUtils.WrkHelpers
{
    // Imported by the workflow parts; nothing is taken from it.
    internal static class WrkHelpersNamespace { }
}

namespace PxManagedUtils.ExtensionCore.AttrSchema
{
    // Imported by the workflow parts; nothing is taken from it.
    internal static class AttrSchemaNamespace { }
}
