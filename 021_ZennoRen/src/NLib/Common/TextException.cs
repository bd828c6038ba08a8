using System;
//
using System.Runtime.Serialization;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Class for exceptions of text labels.
	/// </summary>
	[Serializable]
	internal class TextException:CustomBaseException
	{
		#region Constructors
		//=====================================================
		/// <summary>
		/// Constructor for TextException class.
		/// </summary>
		public TextException():
			base("TextException created without exception message.")
		{
		}
		/// <summary>
		/// Constructor for TextException class
		/// with a user message.
		/// </summary>
		/// <param name="message"></param>
		public TextException(string message):
			base(message)
		{
		}
		/// <summary>
		/// Constructor for TextException class
		/// with a user message and an inner exception.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public TextException(string message, System.Exception innerException):
			base(message, innerException)
		{
		}
		/// <summary>
		/// Constructor for TextException class
		/// with an inner exceptione.
		/// </summary>
		/// <param name="innerException"></param>
		public TextException(System.Exception innerException):
			base("Wrapped Exception", innerException)
		{
		}
		/// <summary>
		/// Constructor for TextException class
		/// with a user message and an additional detail information message.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="detailInfo"></param>
		public TextException(string message, string detailInfo):
			base(message, detailInfo)
		{
		}
		/// <summary>
		/// Constructor for TextException class
		/// with a user message, an additional detail information message
		/// and an inner exception.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="detailInfo"></param>
		/// <param name="innerException"></param>
		public TextException(string message, string detailInfo,
			System.Exception innerException):
			base(message, detailInfo, innerException)
		{
		}
		/// <summary>
		/// Constructor for TextException class used
		/// for serialization purposes.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected TextException(SerializationInfo info, StreamingContext context):base(info, context)
		{
		}
		#endregion
	}
}
