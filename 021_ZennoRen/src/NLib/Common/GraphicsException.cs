#region Using directives

using System;
using System.Runtime.Serialization;

#endregion

namespace ZennoRen.NLib.Common
{
   /// <summary>
   /// GraphicsException class.
   /// </summary>
   [Serializable()]
   internal class GraphicsException : CustomBaseException
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      public GraphicsException()
         : base("GraphicsException created without exception message.")
      {
      }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="message">Message.</param>
      public GraphicsException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="message">Message.</param>
      /// <param name="innerException">Inner exception.</param>
      public GraphicsException(string message, Exception innerException)
         : base(message, innerException)
      {
      }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="innerException">Inner exception.</param>
      public GraphicsException(Exception innerException)
         : base("Wrapped Exception", innerException)
      {
      }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="message">Message.</param>
      /// <param name="detailInfo">Detail info.</param>
      public GraphicsException(string message, string detailInfo)
         : base(message, detailInfo)
      {
      }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="message">Message.</param>
      /// <param name="detailInfo">Detail info.</param>
      /// <param name="innerException">Inner exception.</param>
      public GraphicsException(string message, string detailInfo, Exception innerException)
         : base(message, detailInfo, innerException)
      {
      }

      /// <summary>
      /// SerializeEnvironment constructor called during the deserialization process when an exception of this type is being remoted.
      /// </summary>
      /// <param name="info">SerializationInfo.</param>
      /// <param name="context">StreamingContext.</param>
      protected GraphicsException(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }
   }
}
