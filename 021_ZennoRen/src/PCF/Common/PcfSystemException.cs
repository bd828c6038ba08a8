#region Using directives
using System;
using System.Runtime.Serialization;

using ZennoRen.NLib.Common;
#endregion

namespace ZennoRen.PCF.Common
{
	/// <summary>
	/// Immediately thrown Exception that should not be handled locally but reported to the user and
	/// that may cancel a command sequence.
	/// Use <see cref="ZennoRen.NLib.Common.CustomBaseException"/> constructors to create an instance.
	/// </summary>
	[Serializable()]
	class PcfSystemException : CustomBaseException
	{
		/// <summary>
		/// The parameterless form still carries a message so a report never shows an empty text.
		/// </summary>
		public PcfSystemException()
			:
			base("PcfSystemException created without exception message.")
		{
		}
		public PcfSystemException(String message)
			:
			base(message)
		{
		}
		public PcfSystemException(String message, Exception innerException)
			:
			base(message, innerException)
		{
		}
		/// <summary>
		/// Uses a fixed message; the real cause is held only in the inner exception.
		/// </summary>
		public PcfSystemException(Exception innerException)
			:
			base("Wrapped Exception", innerException)
		{
		}
		public PcfSystemException(String message, String detailInfo)
			:
			base(message, detailInfo)
		{
		}
		public PcfSystemException(String message, String detailInfo, Exception innerException)
			:
			base(message, detailInfo, innerException)
		{ 
		}
		/// <summary>
		/// Needed so the exception can be restored after serialization, as the class is marked
		/// Serializable.
		/// </summary>
		protected PcfSystemException(SerializationInfo info, StreamingContext context)
			:
			base(info, context)
		{ 
		}
	}
}
