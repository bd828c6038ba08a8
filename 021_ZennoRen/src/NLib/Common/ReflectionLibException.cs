using System;
//
using System.Runtime.Serialization;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Class for exceptions of the reflection library.
	/// </summary>
	[Serializable]
	internal class ReflectionLibException:CustomBaseException
	{
		#region Constructors
		//=====================================================
		/// <summary>
		/// Constructor for ReflectionLibException class.
		/// </summary>
		public ReflectionLibException():
			base("ReflectionLibException created without exception message.")
		{
		}
		/// <summary>
		/// Constructor for ReflectionLibException class
		/// with a user message.
		/// </summary>
		/// <param name="message"></param>
		public ReflectionLibException(string message):
			base(message)
		{
		}
		/// <summary>
		/// Constructor for ReflectionLibException class
		/// with a user message and an inner exception.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public ReflectionLibException(string message, System.Exception innerException):
			base(message, innerException)
		{
		}
		/// <summary>
		/// Constructor for ReflectionLibException class
		/// with an inner exceptione.
		/// </summary>
		/// <param name="innerException"></param>
		public ReflectionLibException(System.Exception innerException):
			base("Wrapped Exception", innerException)
		{
		}
		/// <summary>
		/// Constructor for ReflectionLibException class
		/// with a user message and an additional detail information message.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="detailInfo"></param>
		public ReflectionLibException(string message, string detailInfo):
			base(message, detailInfo)
		{
		}
		/// <summary>
		/// Constructor for ReflectionLibException class
		/// with a user message, an additional detail information message
		/// and an inner exception.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="detailInfo"></param>
		/// <param name="innerException"></param>
		public ReflectionLibException(string message, string detailInfo,
			System.Exception innerException):
			base(message, detailInfo, innerException)
		{
		}
		/// <summary>
		/// Constructor for ReflectionLibException class used
		/// for serialization purposes.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ReflectionLibException(SerializationInfo info, StreamingContext context):base(info, context)
		{
		}
		#endregion
	}
}
