using System;
using System.Runtime.InteropServices;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Win32 window messages used by SingleInstance to signal the first program instance.
    /// </summary>
    internal static class InstanceWinApi
    {
        public const int HWND_BROADCAST = 0xffff;

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int RegisterWindowMessage(string message);

        /// <summary>
        /// Registers the message named by the formatted text.
        /// </summary>
        public static int RegisterWindowMessage(string format, params object[] args)
        {
            return RegisterWindowMessage(string.Format(format, args));
        }
    }
}
