using System;
//
using System.Runtime.Serialization;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Class for exceptions of XY curves and points.
	/// </summary>
	[Serializable]
	internal class XYCurveException:CustomBaseException
	{
		#region Constructors
		//=====================================================
		/// <summary>
		/// Constructor for XYCurveException class.
		/// </summary>
		public XYCurveException(): base("XYCurveException created without exception message.")
		{
		}
		/// <summary>
		/// Constructor for XYCurveException class
		/// with a user message.
		/// </summary>
		/// <param name="message"></param>
		public XYCurveException(string message): base(message)
		{
		}
		/// <summary>
		/// Constructor for XYCurveException class
		/// with a user message and an inner exception.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public XYCurveException(string message, System.Exception innerException):
			base(message, innerException)
		{
		}
		/// <summary>
		/// Constructor for XYCurveException class
		/// with an inner exceptione.
		/// </summary>
		/// <param name="innerException"></param>
		public XYCurveException(System.Exception innerException):
			base("Wrapped Exception", innerException)
		{
		}
		/// <summary>
		/// Constructor for XYCurveException class
		/// with a user message and an additional detail information message.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="detailInfo"></param>
		public XYCurveException(string message, string detailInfo): base(message, detailInfo)
		{
		}
		/// <summary>
		/// Constructor for XYCurveException class
		/// with a user message, an additional detail information message
		/// and an inner exception.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="detailInfo"></param>
		/// <param name="innerException"></param>
		public XYCurveException(string message, string detailInfo,
			System.Exception innerException):
			base(message, detailInfo, innerException)
		{
		}
		/// <summary>
		/// Constructor for XYCurveException class used
		/// for serialization purposes.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected XYCurveException(SerializationInfo info, StreamingContext context):base(info, context)
		{
		}
		#endregion
	}
}
