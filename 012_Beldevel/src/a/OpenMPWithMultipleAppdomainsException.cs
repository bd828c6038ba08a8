/*
 * Has only a parameterless constructor and a serialization constructor, so it carries the default
 * message unless it is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace a {
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : System.Exception {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo _info, StreamingContext _context) : base(_info,
            _context) {
        }

        public OpenMPWithMultipleAppdomainsException() {
        }
    }
}
