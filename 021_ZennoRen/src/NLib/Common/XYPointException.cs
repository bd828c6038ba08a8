/*
 * Point-related exception that only forwards every constructor to CustomBaseException. It inherits
 * source capture, serialization and report formatting unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace ZennoRen.NLib.Common
{
	[Serializable()]
	class XYPointException : CustomBaseException
	{
		public XYPointException() : base("XYPointException created without exception message.")
		{
		}

		public XYPointException(string message) : base (message) 
		{
		}

		public XYPointException(string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// MkMsg reports the inner exception's message, not this fixed text.
		/// </summary>
		public XYPointException(Exception innerException) : base ("Wrapped Exception", innerException)
		{
		}

		public XYPointException(string message, string detailInfo) : base (message, detailInfo)
		{
		}

		public XYPointException(string message, string detailInfo, Exception innerException) : base (message, detailInfo, innerException)
		{
		}

		/// <summary>
		/// Needed so a deserialized instance gets its recorded strings back from the base.
		/// </summary>
		protected XYPointException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
