/*
 * Carries both the exception that stopped a module from loading and a second exception raised
 * after it. The first travels as InnerException and the second as NestedException. NestedException
 * is written to and read back from serialization data under the same key, so both survive
 * serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace a {
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
        private const string NestedExceptionFormat =
            "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        protected ModuleLoadExceptionHandlerException(SerializationInfo _info, StreamingContext _context) : base(_info,
            _context) {
            NestedException = (System.Exception) _info.GetValue("_nestedException", typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(string _msg, System.Exception _e, System.Exception _nestedException) : base(
            _msg, _e) {
            NestedException = _nestedException;
        }

        public System.Exception NestedException { get; set; }

        /// <summary>
        /// Builds the type name, the message, and the primary and nested exceptions, each framed by
        /// start and end markers. A missing message or exception prints as empty text.
        /// </summary>
        public override string ToString() {
            var message = NestedExceptionFormat;
            var arr = new object[4];
            arr[0] = GetType();
            arr[1] = Message ?? string.Empty;
            var arg = InnerException?.ToString() ?? string.Empty;
            var arg2 = NestedException?.ToString() ?? string.Empty;
            arr[2] = arg;
            arr[3] = arg2;
            return string.Format(message, arr);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context) {
            base.GetObjectData(_info, _context);
            _info.AddValue("_nestedException", NestedException, typeof(System.Exception));
        }
    }
}
