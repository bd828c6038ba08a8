using System;
using System.Text;
using System.Diagnostics;

namespace ZennoRen.NLib.Common
    {
	/// <summary>
	/// Library für Mail-Programmfunktionen
	/// </summary>
    internal static class MailLib
		{
        public static string SendMailSimple(
            string mailAddress, string mailAddressCc, 
            string subject, string message, 
            IntPtr parentHandle)
            {
            // The subject and the message are percent-encoded, so &, # and % stay text; "<NL>"
            // markers and line breaks become %0A. The addresses enter the URI unchanged.
            string strTextX = message.Replace("<NL>", "\n");
            strTextX = Uri.EscapeDataString(strTextX.Replace(Environment.NewLine, "\n"));
            Process proc = new Process();
            StringBuilder sb = new StringBuilder(80);
            sb.AppendFormat("mailto:{0}?subject={1}", mailAddress, Uri.EscapeDataString(subject));
            if (mailAddressCc.Length > 0)
                {
                sb.AppendFormat("&CC={0}", mailAddressCc);
                }
            if (strTextX.Length > 0)
                {
                sb.AppendFormat("&Body={0}", strTextX);
                }
            // The mailto URI is started as a file name, so the shell hands it to the default mail
            // program.
            proc.StartInfo.FileName = sb.ToString();
            try
                {
                proc.Start();
                }
            catch (Exception ex)
                {
                // Returns the exception message on failure and an empty string on success.
                return (ex.Message);
                }
            return ("");
            }
		}
	}
