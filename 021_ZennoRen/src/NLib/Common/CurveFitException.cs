using System;
//
using System.Runtime.Serialization;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Class for exceptions of curve fitting.
	/// </summary>
	[Serializable]
	internal class CurveFitException:CustomBaseException
	{
		#region Constructors
		//=====================================================
		/// <summary>
		/// Constructor for CurveFitException class.
		/// </summary>
		public CurveFitException():
			base("CurveFitException created without exception message.")
		{
		}
		/// <summary>
		/// Constructor for CurveFitException class
		/// with a user message.
		/// </summary>
		/// <param name="message"></param>
		public CurveFitException(string message):
			base(message)
		{
		}
		/// <summary>
		/// Constructor for CurveFitException class
		/// with a user message and an inner exception.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public CurveFitException(string message, System.Exception innerException):
			base(message, innerException)
		{
		}
		/// <summary>
		/// Constructor for CurveFitException class
		/// with an inner exceptione.
		/// </summary>
		/// <param name="innerException"></param>
		public CurveFitException(System.Exception innerException):
			base("Wrapped Exception", innerException)
		{
		}
		/// <summary>
		/// Constructor for CurveFitException class
		/// with a user message and an additional detail information message.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="detailInfo"></param>
		public CurveFitException(string message, string detailInfo):
			base(message, detailInfo)
		{
		}
		/// <summary>
		/// Constructor for CurveFitException class
		/// with a user message, an additional detail information message
		/// and an inner exception.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="detailInfo"></param>
		/// <param name="innerException"></param>
		public CurveFitException(string message, string detailInfo,
			System.Exception innerException):
			base(message, detailInfo, innerException)
		{
		}
		/// <summary>
		/// Constructor for CurveFitException class used
		/// for serialization purposes.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected CurveFitException(SerializationInfo info, StreamingContext context):base(info, context)
		{
		}
		#endregion
	}
}
