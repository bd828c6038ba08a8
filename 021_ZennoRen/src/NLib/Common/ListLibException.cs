/*
 * Exception for list-library errors that adds no state or behaviour to CustomBaseException. Each
 * constructor hands its arguments straight to the base, so the stack lookup records the code that
 * wrote new.
 */
using System;
using System.Runtime.Serialization;

namespace ZennoRen.NLib.Common
{
	[Serializable()]
	class ListLibException : CustomBaseException
	{
		public ListLibException() : base("ListLibException created without exception message.")
		{
		}

		public ListLibException(string message) : base (message) 
		{
		}

		public ListLibException(string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// This fixed message does not reach MkMsg's report, which shows the inner exception's
		/// message instead.
		/// </summary>
		public ListLibException(Exception innerException) : base ("Wrapped Exception", innerException)
		{
		}

		public ListLibException(string message, string detailInfo) : base (message, detailInfo)
		{
		}

		public ListLibException(string message, string detailInfo, Exception innerException) : base (message, detailInfo, innerException)
		{
		}

		/// <summary>
		/// Lets deserialization restore the base's five recorded strings.
		/// </summary>
		protected ListLibException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
