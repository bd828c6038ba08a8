using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZennoRen.NLib.Common
{
	#region FrameSystemException

	/// <summary>
	/// Represents a CustomBaseException for DataPresentation Frame Reference Systems.
	/// </summary>
	[Serializable]
	internal class FrameSystemException : CustomBaseException
	{
		/// <inheritdoc/>
		public FrameSystemException() : base("FrameSystemException created without exception message.") {}
		///<inheritdoc/>
		public FrameSystemException(string message) : base(message) {}
		///<inheritdoc/>
		public FrameSystemException(string message, Exception innerException) : base(message, innerException) {}
		///<inheritdoc/>
		public FrameSystemException(Exception innerException) : base("Wrapped Exception", innerException) {}
		///<inheritdoc/>
		public FrameSystemException(string message, string detailInfo) : base(message, detailInfo) {}
		///<inheritdoc/>
		public FrameSystemException(string message, string detailInfo, Exception innerException) : base(message, detailInfo, innerException) {}
		///<inheritdoc/>
		protected FrameSystemException(SerializationInfo info, StreamingContext context) : base(info, context){}

	}
	#endregion
}
