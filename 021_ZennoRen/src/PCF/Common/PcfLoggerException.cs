using System;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	/// <summary>
	/// The exception that is thrown for Cvs Data Logger layer related exceptions that have not been previously captured
    /// and need to be wrapped before getting propagated up the stack, hence the encapsulation with "internal".
	/// </summary>
	[Serializable()]
    internal class PcfLoggerException : CustomBaseException
	{
        /// <summary>
        /// Wraps logger-layer failures; the parameterless form supplies a default message so the
        /// message is never empty.
        /// </summary>
        public PcfLoggerException() : base("PcfLoggerException created without exception message.") 
		{
		}
		public PcfLoggerException(string message) 
			: base(message) 
		{
		}
		public PcfLoggerException(string message, Exception innerException) 
			: base(message, innerException) 
		{
		}
		public PcfLoggerException(Exception innerException) 
            : base("Wrapped Exception", innerException) 
		{
		}
		public PcfLoggerException(string message, string detailInfo) 
			: base(message, detailInfo) 
		{
		}
        public PcfLoggerException(string message, string detailInfo, Exception innerException)
            : base(message, detailInfo, innerException)
		{
		}
        /// <summary>
        /// Needed so the [Serializable] exception can be rebuilt when deserialized.
        /// </summary>
        protected PcfLoggerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
		{
		}
	}
}
