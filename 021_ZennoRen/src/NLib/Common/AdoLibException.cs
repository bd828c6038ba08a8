using System;
using System.Runtime.Serialization;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Inherited from CustomBaseException class for specific exceptions of the AdoLib
    /// </summary>
    [Serializable]
    class AdoLibException : CustomBaseException
    {
        #region *** Construction ***

        /// <summary>
        /// Constructor
        /// </summary>
        public AdoLibException() :
            base("AdoLibException created without exception message.")
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AdoLibException(string message) :
            base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AdoLibException(string message, Exception innerException) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AdoLibException(Exception innerException) :
            base("Wrapped Exception", innerException)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AdoLibException(string message, string detailInfo) :
            base(message, detailInfo)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AdoLibException(string message, string detailInfo, Exception innerException) :
            base(message, detailInfo, innerException)
        {
        }

        /// <summary>
        /// .ctor needed because ISerializable is implemented. Default implementation is enough.
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        protected AdoLibException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        #endregion
    }
}
