using System;
using System.Runtime.Serialization;

namespace ZennoRen.NLib.Common {
    /// <summary>The class GenLibException. For the GenLib exception handling.</summary>
    [Serializable]
    class GenLibException : CustomBaseException {
        /// <summary>Contructor.</summary>
        public GenLibException() : base("GenLibException created without exception message.") {
        }
        /// <summary>Contructor. Uses a message.</summary>
        /// <param name="message">exception message</param>
        public GenLibException(string message) : base(message) {
        }
        /// <summary>Contructor. Uses a message and inner Exception.</summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception</param>
        public GenLibException(string message, Exception innerException) : base(message, innerException) {
        }
        /// <summary>Contructor. Uses a message and inner Exception.</summary>
        /// <param name="innerException">inner exception</param>
        public GenLibException(Exception innerException) : base("Wrapped Exception", innerException) {
        }

        // detailed info
        public GenLibException(string message, string detailInfo) : base(message, detailInfo) {
        }
        /// <summary>
        /// Passes the detail text and the inner exception through to the base exception unchanged.
        /// </summary>
        public GenLibException(string message, string detailInfo, Exception innerException) : base(message, detailInfo, innerException) {
        }

        /// <summary>Deserialization contructor.</summary>
        protected GenLibException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
