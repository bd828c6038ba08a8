/*
 * Logs either to a daily text file or to a Windows Forms TextBox, depending on which constructor
 * is used. The file constructor sets the executable name and folder that LogFileSpec needs. The
 * TextBox constructor leaves them empty, so WriteFile then throws. The TextBox methods need the
 * box and fail on a logger built for file output.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common {
    internal class PcfLogger : IErrorLog {
        private TextBox m_LogTextBox;
        private string m_ExeName = "";
        private string m_LogPath = "";
        private string m_LastMethodName = "";
        private string m_LastLogText = "";

        public PcfLogger(string exeName, string logPath) {
            m_ExeName = exeName;
            m_LogPath = logPath;
        }

        public PcfLogger(TextBox logTextBox) {
            m_LogTextBox = logTextBox;
        }

        public string ExeName {
            get { return m_ExeName; }
        }

        public string LogPath {
            get { return m_LogPath; }
        }

        /// <summary>
        /// Uses one file per day, named &lt;LogPath&gt;\&lt;ExeName&gt;_yyyy_MM_dd.log from the
        /// local date. An empty path or name throws PcfLoggerException.
        /// </summary>
        public string LogFileSpec {
            get {
                if (LogPath.Length > 0 && ExeName.Length > 0) {
                    DateTime now = DateTime.Now;
                    return string.Format("{0}\\{1}_{2}_{3}_{4}.log", LogPath, ExeName,
                        now.Year.ToString("0000"), now.Month.ToString("00"), now.Day.ToString("00"));
                }
                throw new PcfLoggerException(ReflectionLib.GetMethodFullName(1, "Invalid LogPath='{0}' or ExeName='{1}'", new object[] { LogPath, ExeName }));
            }
        }

        public string LastMethodName {
            get { return m_LastMethodName; }
        }

        public string LastLogText {
            get { return m_LastLogText; }
        }

        /// <summary>
        /// The last method and text are stored before the file is opened, so they reflect the
        /// latest call even when writing fails. Each entry has a date and time line, a Method line,
        /// the text and a === separator, with &lt;NL&gt; markers turned into real line breaks. Any
        /// write error becomes a PcfLoggerException naming the file, and the writer is closed in
        /// every case.
        /// </summary>
        public void WriteFile(string methodName, string logText) {
            m_LastMethodName = methodName;
            m_LastLogText = logText;
            string logFileSpec = LogFileSpec;
            StreamWriter writer = null;
            try {
                try {
                    if (File.Exists(logFileSpec)) {
                        writer = File.AppendText(logFileSpec);
                    } else {
                        writer = File.CreateText(logFileSpec);
                    }
                    string entry = string.Format("{0} {1}<NL>Method: {2}<NL>{3}<NL>===",
                        DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), methodName, logText);
                    writer.WriteLine(entry.Replace("<NL>", Environment.NewLine));
                    writer.Flush();
                } catch {
                    throw new PcfLoggerException(string.Format("\n\n===\nCannot write to log file\n{0}\n===\n", logFileSpec));
                }
            } finally {
                if (writer != null) {
                    writer.Close();
                }
            }
        }

        public bool IsLogTextBoxText {
            get {
                if (m_LogTextBox == null) {
                    return false;
                }
                return m_LogTextBox.Text.Length > 0;
            }
        }

        public void WriteTextBox(string logText) {
            m_LogTextBox.Text = logText;
        }

        /// <summary>
        /// With a separator, the text is framed by it above and below. The caret is then moved to
        /// the end and scrolled into view, and Update repaints the box at once.
        /// </summary>
        public void AppendTextBox(string logText, string separatorLine) {
            if (separatorLine != null) {
                m_LogTextBox.Text = m_LogTextBox.Text + string.Format("{0}\r\n{1}\r\n{0}\r\n\r\n", separatorLine, logText);
            } else {
                m_LogTextBox.Text = m_LogTextBox.Text + logText + "\r\n\r\n";
            }
            m_LogTextBox.SelectionStart = m_LogTextBox.Text.Length;
            m_LogTextBox.ScrollToCaret();
            m_LogTextBox.Update();
        }
    }
}
