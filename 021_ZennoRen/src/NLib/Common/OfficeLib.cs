/*
 * Finds where Office programs are installed by reading the Windows App Paths registry entries,
 * first under the local machine hive and then under the current user. It then reads the file's
 * major version to decide whether Access is present. On a 64-bit system the Access checks tell a
 * 32-bit install from a 64-bit one by whether its folder path contains "(x86)". A separate helper
 * turns a COM ProgID into the file registered as its in-process server. The lookup helpers catch
 * failures and return an empty string or 0.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZennoRen.NLib.Common
{
	internal static class OfficeLib
	{
        #region Methods

        private const string OfficeAppPathKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths";
		static public bool IsMSAccess32Installed()
		{
			string fileSpec = pGetOfficeAppFileSpec(OfficeApp.Access);
            int exeMajorVersion = pGetMajorVersion( fileSpec );
			// A 64-bit process or OS places 32-bit programs under a "(x86)" folder, so only such a
			// path counts here; on a 32-bit system any version found counts.
			if (IntPtr.Size == 8 || GenLib.Is64BitOS())
			{
				return exeMajorVersion > 0 && fileSpec.Contains(@"(x86)");
			}
			else
			{
				return exeMajorVersion > 0;
			}
		}
        static public bool IsMSAccess64Installed()
        {
            string fileSpec = pGetOfficeAppFileSpec(OfficeApp.Access);
            int exeMajorVersion = pGetMajorVersion(fileSpec);
            return exeMajorVersion > 0 && GenLib.Is64BitOS() && !fileSpec.Contains(@"(x86)");
        }



   		static private string pGetOfficeAppFileSpec(OfficeApp officeApp)
        {

            string appExeFileName = "";
            string appFileSpec = "";
            RegistryKey officeKey = null;
            switch (officeApp)
            {
                case OfficeApp.Word:
                    appExeFileName = @"winword.exe";
                    break;
                case OfficeApp.Excel:
                    appExeFileName = @"excel.exe";
                    break;
                case OfficeApp.PowerPoint:
                    appExeFileName = @"powerpnt.exe";
                    break;
                case OfficeApp.Outlook:
                    appExeFileName = @"outlook.exe";
                    break;
                case OfficeApp.Access:
                    appExeFileName = @"msaccess.exe";
                    break;
            }

            try
            {
                // The App Paths key is named after the exe, for example App Paths\msaccess.exe,
                // and its Path value holds the folder, which is joined with the exe name.
                officeKey = Registry.LocalMachine.OpenSubKey(string.Format(@"{0}\{1}", OfficeAppPathKey, appExeFileName), false);
                if (officeKey != null)
                {
                    try
                    {
                        appFileSpec = Path.Combine(officeKey.GetValue("Path").ToString(), appExeFileName);
                    }
                    catch
                    {
                        // A missing or unreadable Path value leaves the spec empty, which sends
                        // the search on to the current-user hive below.
                        appFileSpec = "";
                    }
                }
                if (appFileSpec.Length == 0)
                {
                    officeKey = Registry.CurrentUser.OpenSubKey(string.Format(@"{0}\{1}", OfficeAppPathKey, appExeFileName), false);
                    if (officeKey != null)
                    {
                        appFileSpec = Path.Combine(officeKey.GetValue("Path").ToString(), appExeFileName);
                    }
                }
            }
            catch
            {
                appFileSpec = "";
            }
            if (officeKey != null)
                officeKey.Close();
            return appFileSpec;
        }
        static private int pGetMajorVersion(string fileSpec)
        {
            // 0 means not found: an empty spec, a missing file or an unreadable version all give
            // 0, which the Access checks test with > 0.
            if (fileSpec.Length > 0 && File.Exists(fileSpec))
            {
                try
                {
                    FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(fileSpec);
                    return fileVersionInfo.FileMajorPart;
                }
                catch
                {
                }
            }
            return 0;
        }
        static public string GetInprocServerFileSpec(string progID)
        {
            string result = "";
            RegistryKey key = null;
            try
            {
                // The ProgID's CLSID subkey holds the class id as its default value. That id then
                // selects CLSID\{id}\InprocServer32, whose default value is the server file path,
                // and the Wow6432Node copy is tried when the native view has no such key.
                key = Registry.ClassesRoot.OpenSubKey(string.Format(@"{0}\CLSID", progID), false);
                if (key != null)
                {
                    string clsid = key.GetValue("").ToString();
                    key = Registry.ClassesRoot.OpenSubKey(string.Format(@"CLSID\{0}\InprocServer32", clsid), false);
                    if (key != null)
                    {
                        result = key.GetValue("").ToString();
                    }
                    else
                    {
                        key = Registry.ClassesRoot.OpenSubKey(string.Format(@"Wow6432Node\CLSID\{0}\InprocServer32", clsid), false);
                        if (key != null)
                        {
                            result = key.GetValue("").ToString();
                        }
                    }
                }
            }
            catch
            {
                result = "";
            }
            if (key != null)
                key.Close();
            return result;
        }
	}

    #endregion Methods
}
