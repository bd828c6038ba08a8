/*
 * Serializable exception with no message; the protected constructor rebuilds it during
 * deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace b
{
    [Serializable]
    class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }

        public OpenMPWithMultipleAppdomainsException()
        { }
    }
}
