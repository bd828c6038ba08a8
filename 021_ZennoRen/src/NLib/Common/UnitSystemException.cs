/*
 * Exception type that adds no state to CustomBaseException: each constructor hands message, detail
 * text and inner exception straight to the base, and the parameterless and wrap-only forms supply
 * a fixed message.
 */
using System;

namespace ZennoRen.NLib.Common
{
    [Serializable]
    internal class UnitSystemException : CustomBaseException
    {
        #region Constructor/Destructor

        public UnitSystemException()
            : base("UnitSystemException created without exception message.")
        {
        }

        public UnitSystemException(string message)
            : base(message)
        {
        }

        public UnitSystemException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// This constructor can be used to wrap a general exception into a UnitSystemException.
        /// </summary>
        /// <param name="innerException"></param>
        public UnitSystemException(Exception innerException)
            : base("Wrapped Exception", innerException)
        {
        }

        public UnitSystemException(string message, string detailInfo)
            : base(message, detailInfo)
        {
        }

        public UnitSystemException(string message, string detailInfo, Exception innerException)
            : base(message, detailInfo, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor; together with the Serializable attribute it lets instances
        /// be rebuilt from SerializationInfo.
        /// </summary>
        protected UnitSystemException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
