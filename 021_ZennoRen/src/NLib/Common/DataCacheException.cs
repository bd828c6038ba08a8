using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZennoRen.NLib.Common
{
	#region DataCacheException

	/// <summary>
	/// Represents a CustomBaseException for a DataCache.
	/// </summary>
	[Serializable]
	internal class DataCacheException : CustomBaseException
	{
		/// <inheritdoc/>
		public DataCacheException() : base("DataCacheException created without exception message.") {}
		///<inheritdoc/>
		public DataCacheException(string message) : base(message) {}
		///<inheritdoc/>
		public DataCacheException(string message, Exception innerException) : base(message, innerException) {}
		///<inheritdoc/>
		public DataCacheException(Exception innerException) : base("Wrapped Exception", innerException) {}
		///<inheritdoc/>
		public DataCacheException(string message, string detailInfo) : base(message, detailInfo) {}
		///<inheritdoc/>
		public DataCacheException(string message, string detailInfo, Exception innerException) : base(message, detailInfo, innerException) {}
		///<inheritdoc/>
		protected DataCacheException(SerializationInfo info, StreamingContext context) : base(info, context){}
	}
	#endregion


}
