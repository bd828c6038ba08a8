/*
 * Collects messages, errors and exceptions in the order they are added and renders them as text,
 * newest first. Every Add method funnels into pAddInfo. pAddInfo turns the <NL> marker into
 * Environment.NewLine, applies any format arguments and stores the text together with its type and
 * a method description from ReflectionLib. The Has properties scan the stored items. The Get
 * methods build output strings through GenLib.ReplaceControlStrings and differ in which items they
 * include and whether type and method lines are shown.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoRen.NLib.Common
{
    internal class ErrorInfo
    {
        public ErrorInfo()
        {
        }

        #region Properties

        private bool m_IsCancelInfo;
        public bool IsCancelInfo
        {
            get { return m_IsCancelInfo; }
            set { m_IsCancelInfo = value; }
        }

        #endregion Properties

        #region AddMessage(), AddError(), AddException()

        // Add entry into error info list
        public void AddMessage(string message, params object[] formatArgs)
        {
            // message is a composite format string; if its braces do not match formatArgs,
            // pAddInfo keeps the text unformatted instead of throwing.
            pAddInfo(ErrInfoType.Message, message, formatArgs);
        }

        public void AddError(string message, params object[] formatArgs)
        {
            pAddInfo(ErrInfoType.Error, message, formatArgs);
        }
        public void AddException(Exception ex)
        {
            // Holds message: ExceptionType: ExceptionMessage
            string message = string.Format("{0}:<NL>{1}", pGetSourceException(ex).GetType().Name, pGetSourceException(ex).Message);
            // No format arguments are passed, so an exception message containing a placeholder
            // such as "{0}" makes string.Format throw inside pAddInfo, which then stores the raw
            // text.
            pAddInfo(ErrInfoType.Exception, message);
        }
        /// <summary>
        /// preceedingMessage must not be null; an empty string skips the heading. The heading is
        /// formatted here with formatArgs and followed by a blank line, and the assembled text is
        /// formatted again in pAddInfo with no arguments.
        /// </summary>
        public void AddException(Exception ex, string preceedingMessage, params object[] formatArgs)
        {
            StringBuilder message = new StringBuilder(80);
            if (preceedingMessage.Length > 0)
            {
                message.AppendFormat("{0}<NL>", string.Format(preceedingMessage, formatArgs));
                message.AppendFormat("<NL>");
            }
            message.AppendFormat("{0}:<NL>{1}", pGetSourceException(ex).GetType().Name, pGetSourceException(ex).Message);
            pAddInfo(ErrInfoType.Exception, message.ToString());
        }

        /// <summary>
        /// Follows the InnerException chain to its end, so a wrapper around a FileNotFoundException
        /// is reported by the inner type and message; ex must not be null.
        /// </summary>
        private Exception pGetSourceException(Exception ex)
        {
            if (ex.InnerException != null)
                return pGetSourceException(ex.InnerException);

            return ex;
        }

        #endregion AddMessage(), AddError(), AddException()

        #region pAddInfo()

        private void pAddInfo(ErrInfoType infoType, string message, params object[] formatArgs)
        {
            string currentMsg = "";

            try
            {
                // The marker is replaced in the format string before formatting, so "File
                // {0}<NL>missing" with "a.txt" becomes "File a.txt", a line break, "missing"; a
                // <NL> inside an argument is left as it is here.
                currentMsg = string.Format(message.IndexOf("<NL>") >= 0 ? message.Replace("<NL>", Environment.NewLine) : message, formatArgs);
            }
            catch (FormatException)
            {
                // Fallback when the placeholders do not match the arguments: the newline
                // replacement is still applied, but the arguments are dropped.
                currentMsg = message.IndexOf("<NL>") >= 0 ? message.Replace("<NL>", Environment.NewLine) : message;
            }

            ErrInfoItem errInfoItem = new ErrInfoItem(ReflectionLib.GetMethodFullName(3), currentMsg, infoType);
            m_ErrInfoItems.Add(errInfoItem);
        }
        #endregion

        #region Information methods

        public bool HasAnyInfos
        {
            get { return m_ErrInfoItems.Count > 0; }
        }

        public bool HasMessages
        {
            get
            {
                foreach (ErrInfoItem errInfoItem in m_ErrInfoItems)
                {
                    if (errInfoItem.InfoType == ErrInfoType.Message)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True only when at least one Message exists and no Error or Exception does; an empty list
        /// gives false.
        /// </summary>
        public bool HasMessagesOnly
        {
            get
            {
                return !HasErrors && HasMessages;
            }
        }

        /// <summary>
        /// Exception entries count as errors here, alongside Error entries.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                foreach (ErrInfoItem errInfoItem in m_ErrInfoItems)
                {
                    if (errInfoItem.InfoType == ErrInfoType.Error || errInfoItem.InfoType == ErrInfoType.Exception)
                        return true;
                }
                return false;
            }
        }

        public void Clear()
        {
            m_ErrInfoItems.Clear();
        }

        #endregion

        #region Public Methods

        public string GetInfoList()
        {
            return GetInfoList("");
        }

        /// <summary>
        /// infoListTitle must not be null and is formatted with formatArgs. The reverse loop puts
        /// the newest entry first, and each entry is followed by a line with its type and method
        /// info and a blank line; for example entries A then B print B first, then A.
        /// </summary>
        public string GetInfoList(string infoListTitle, params object[] formatArgs)
        {
            var messages = new StringBuilder(80);
            if (infoListTitle.Length > 0)
            {
                messages.AppendFormat("{0}<NL>", string.Format(infoListTitle, formatArgs));
                messages.AppendFormat("<NL>");
            }

            // The ordering note appears only when two or more entries exist.
            if (m_ErrInfoItems.Count > 1)
                messages.AppendFormat("(Problems listed in reverse order of occurrence)<NL><NL>");

            for (int i = m_ErrInfoItems.Count - 1; i >= 0; i--)
            {
                messages.AppendFormat("{0}<NL>", m_ErrInfoItems[i].Message);
                messages.AppendFormat("({0}: {1})<NL>", m_ErrInfoItems[i].InfoType, m_ErrInfoItems[i].MethodInfo);
                messages.AppendFormat("<NL>");
            }

            // TrimEnd strips the trailing line-break characters left by the last entry's blank
            // line.
            return GenLib.ReplaceControlStrings(messages).TrimEnd(Environment.NewLine.ToCharArray());
        }

        public string GetText()
        {
            return GetText("");
        }

        /// <summary>
        /// Same layout as GetInfoList but without the ordering note and without the type and method
        /// lines, so only the message texts remain, newest first.
        /// </summary>
        public string GetText(string textTitle, params object[] formatArgs)
        {
            var messages = new StringBuilder(80);
            if (textTitle.Length > 0)
            {
                messages.AppendFormat("{0}<NL>", string.Format(textTitle, formatArgs));
                messages.AppendFormat("<NL>");
            }

            for (int i = m_ErrInfoItems.Count - 1; i >= 0; i--)
            {
                messages.AppendFormat("{0}<NL>", m_ErrInfoItems[i].Message);
                messages.AppendFormat("<NL>");
            }

            return GenLib.ReplaceControlStrings(messages).TrimEnd(Environment.NewLine.ToCharArray());
        }

        public string GetMessageList()
        {
            return GetMessageList("");
        }

        /// <summary>
        /// Only Message entries are included; errors and exceptions are skipped, so with none the
        /// result is just the title, or "" without one.
        /// </summary>
        public string GetMessageList(string infoListTitle, params object[] formatArgs)
        {
            var messages = new StringBuilder(80);
            if (infoListTitle.Length > 0)
            {
                messages.AppendFormat("{0}<NL>", string.Format(infoListTitle, formatArgs));
                messages.AppendFormat("<NL>");
            }

            for (int i = m_ErrInfoItems.Count - 1; i >= 0; i--)
            {
                ErrInfoType infoType = m_ErrInfoItems[i].InfoType;
                if (infoType == ErrInfoType.Message)
                {
                    // The stored message is appended as plain text, so braces inside it are
                    // kept as they are.
                    messages.Append(m_ErrInfoItems[i].Message);
                    messages.Append("<NL><NL>");
                }
            }

            return GenLib.ReplaceControlStrings(messages).TrimEnd(Environment.NewLine.ToCharArray());
        }

        #endregion Public Methods

        #region Members

        /// <summary>
        /// One stored entry: already formatted text, its kind, and the method description recorded
        /// when it was added.
        /// </summary>
        private class ErrInfoItem
        {
            public ErrInfoItem(string methodInfo, string message, ErrInfoType infoType)
            {
                m_MethodInfo = methodInfo;
                m_Message = message;
                m_InfoType = infoType;
            }

            public string MethodInfo
            {
                get { return m_MethodInfo; }
                set { m_MethodInfo = value; }
            }

            public string Message
            {
                get { return m_Message; }
                set { m_Message = value; }
            }

            public ErrInfoType InfoType
            {
                get { return m_InfoType; }
                set { m_InfoType = value; }
            }

            private string m_MethodInfo = "";
            private string m_Message = "";
            private ErrInfoType m_InfoType = ErrInfoType.Error;

        } // class ErrInfoItem

        /// <summary>
        /// Kept in insertion order; every Get method walks it backwards to show the newest entry
        /// first.
        /// </summary>
        private List<ErrInfoItem> m_ErrInfoItems = new List<ErrInfoItem>();

        #endregion Members
    }
}
