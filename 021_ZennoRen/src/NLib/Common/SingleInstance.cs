/*
 * Limits a program to one running instance per session by using a named mutex in the Local
 * namespace, with the name built from the entry assembly's GUID. A later instance can write its
 * command-line arguments to a temp file and broadcast a registered window message. ReceiveArgs
 * then reads that file back line by line. Start decides whether this process is the first
 * instance, and Stop releases the mutex only in the process that created it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;

namespace ZennoRen.NLib.Common
    {
    internal static class SingleInstance
        {
        private static class ProgramInfo
            {
            public static string AssemblyTitle
                {
                get
                    {
                    // Get all Title attributes on this assembly
                    object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

                    // If there is at least one Title attribute
                    if (attributes.Length > 0)
                        {
                        // Select the first one
                        AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];

                        // If it is not an empty string, return it
                        if (titleAttribute.Title != "")
                            {
                            return titleAttribute.Title;
                            }
                        }
                    // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                    return Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase);
                    }
                }

            /// <summary>
            /// Every name this class builds comes from this value: the mutex name, both window
            /// messages and the temp file name. Processes of a program with the same GUID therefore
            /// coordinate with each other.
            /// </summary>
            public static string AssemblyGuid
                {
                get
                    {
                    // Get all GUID attributes on this assembly
                    object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false);

                    // If there is at least one GUID attribute
                    if (attributes.Length == 0)
                        {
                        return String.Empty;
                        }
                    // Select the first one
                    return ((GuidAttribute)attributes[0]).Value;
                    }
                }
            }

        /// <summary>
        /// Each message is registered once, in the static initialiser. Every process that registers
        /// the same name gets the same message id, which lets the broadcast reach the first
        /// instance.
        /// </summary>
        public static readonly int WM_SHOWFIRSTINSTANCE = InstanceWinApi.RegisterWindowMessage("WM_SHOWFIRSTINSTANCE|{0}", ProgramInfo.AssemblyGuid);
        public static readonly int WM_READARGS = InstanceWinApi.RegisterWindowMessage("WM_READARGS|{0}", ProgramInfo.AssemblyGuid);
        static Mutex mutexInstance = null;
        /// <summary>
        /// Both SendArgs and ReceiveArgs resolve this name through GenLib.TempPath, so the sender
        /// and the receiver use the same file.
        /// </summary>
        static string argsFileName = String.Format("{0}.tmp", ProgramInfo.AssemblyGuid);

        /// <summary>
        /// Requests initial ownership of the named mutex, and the out flag is true only when this
        /// call created it. A false result means another instance already holds the mutex, so this
        /// process drops its reference and Stop does nothing here. The mutex is owned by the thread
        /// that created it, so ReleaseMutex in Stop succeeds only on that thread.
        /// </summary>
        public static bool Start()
            {
            bool MutexCreatedNew = true;
            bool StartingFirstInstance = false;
            string mutexName = String.Format("Local\\{0}", ProgramInfo.AssemblyGuid);
            mutexInstance = new Mutex(MutexCreatedNew, mutexName, out StartingFirstInstance);
            if (!StartingFirstInstance)
                {
                mutexInstance = null;
                }
            return StartingFirstInstance;
            }

        public static void ShowFirstInstance()
            {
            InstanceWinApi.PostMessage((IntPtr)InstanceWinApi.HWND_BROADCAST, SingleInstance.WM_SHOWFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);
            }

        public static void Stop()
            {
            if (mutexInstance != null)
                {
                mutexInstance.ReleaseMutex();
                }
            }

        /// <summary>
        /// Any leftover file is deleted first, so with no arguments the receiver finds no file and
        /// nothing is broadcast. Write errors are swallowed and the message is still posted, so the
        /// receiver may find a partial file or none. Arguments are written one per line, so an
        /// argument that contains a line break is read back as several.
        /// </summary>
        public static void SendArgs(string[] args)
            {
            string FileSpec = GenLib.TempPath(argsFileName);
            if (File.Exists(FileSpec))
                {
                File.Delete(FileSpec);
                }
            if (args == null || args.Length == 0)
                {
                return;
                }
            try
                {
                using (StreamWriter sw = File.CreateText(FileSpec))
                    {
                    for (int i = 0; i < args.Length; i++)
                        {
                        sw.WriteLine(args[i]);
                        }
                    }
                }
            catch
                {
                }
            InstanceWinApi.PostMessage((IntPtr)InstanceWinApi.HWND_BROADCAST, SingleInstance.WM_READARGS, IntPtr.Zero, IntPtr.Zero);
            }

        /// <summary>
        /// Returns null when the file is missing and otherwise returns one entry per line. A read
        /// error yields the lines read before it. The file is not deleted here; the next SendArgs
        /// removes it.
        /// </summary>
        public static string[] ReceiveArgs()
            {
            string FileSpec = GenLib.TempPath(argsFileName);
            if (!File.Exists(FileSpec))
                {
                return null;
                }
            List<string> argsList = new List<string>();

            try
                {
                using (StreamReader sr = File.OpenText(FileSpec))
                    {
                    string line = null;
                    do
                        {
                        line = sr.ReadLine();
                        if (line != null)
                            {
                            argsList.Add(line);
                            }
                        }
                    while (line != null);
                    }
                }
            catch
                {
                }
            return argsList.ToArray();
            }
        }
    }
