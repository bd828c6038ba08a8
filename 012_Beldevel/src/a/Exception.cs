/*
 * A general exception type that adds nothing to System.Exception beyond its message,
 * inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace a {
    [Serializable]
    internal class Exception : System.Exception {
        protected Exception(SerializationInfo _info, StreamingContext _context) : base(_info, _context) {
        }

        public Exception(string _msg, System.Exception _e) : base(_msg, _e) {
        }

        public Exception(string _msg) : base(_msg) {
        }
    }
}
