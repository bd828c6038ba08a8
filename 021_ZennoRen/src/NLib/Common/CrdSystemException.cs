/*
 * Serializable exception whose constructors all forward to CustomBaseException, with a fixed
 * default message when the caller gives none.
 */
#region Using directives

using System;
using System.Runtime.Serialization;

#endregion

namespace ZennoRen.NLib.Common
{
    [Serializable]
    internal class CrdSystemException : CustomBaseException
    {
        #region Constructors
        public CrdSystemException()
            : base("CrdSystemException created without exception message.") { }
        public CrdSystemException(string message) : base(message) { }

        public CrdSystemException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// When no message is given, the fixed text "Wrapped Exception" is used and the wrapped
        /// exception holds the detail.
        /// </summary>
        public CrdSystemException(Exception innerException)
            : base("Wrapped Exception", innerException) { }

        public CrdSystemException(string message, string detailInfo)
            : base(message, detailInfo) { }

        public CrdSystemException(string message, string detailInfo, Exception innerException)
            : base(message, detailInfo, innerException) { }

        /// <summary>
        /// Used by runtime serialization to rebuild the exception, with state restoration left to
        /// the base class.
        /// </summary>
        protected CrdSystemException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
        #endregion 
    }
} // namespace ZennoRen.NLib.Common
