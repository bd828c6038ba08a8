/*
 * Signals that a module failed to load. The public constant supplies message text for the case
 * where a second exception occurs after the one that stopped the load.
 */
using System;
using System.Runtime.Serialization;

namespace a {
    [Serializable]
    internal class ModuleLoadException : System.Exception {
        public const string NestedExceptionMessage =
            "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo _info, StreamingContext _context) : base(_info, _context) {
        }

        public ModuleLoadException(string _msg, System.Exception _e) : base(_msg, _e) {
        }

        public ModuleLoadException(string _msg) : base(_msg) {
        }
    }
}
