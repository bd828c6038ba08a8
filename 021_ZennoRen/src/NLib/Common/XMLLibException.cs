/*
 * Exception type for the XML library; every constructor forwards its message, detail text and
 * inner exception to CustomBaseException.
 */
using System;
using System.Runtime.Serialization;

namespace ZennoRen.NLib.Common
{ 
  [Serializable]
  internal class XmlLibException : CustomBaseException
  {
    /// <summary>
    /// Supplies a fixed message so the exception is never created without text.
    /// </summary>
    public XmlLibException() :
      base("XmlLibException created without exception message.")
    {
    }

    public XmlLibException(string message)
      : base(message)
    {
    }

    public XmlLibException(string message, Exception innerException)
      : base(message, innerException)
    {
    }


    /// <summary>
    /// Uses a generic message, and the wrapped exception remains available as the inner exception.
    /// </summary>
    public XmlLibException(Exception innerException)
      : base("Wrapped Exception", innerException)
    {
    }

    public XmlLibException(string message, 
                           string detailInfo) 
                           : base(message, detailInfo)
    {
    }

    public XmlLibException(string message, 
                            string detailInfo, 
                            Exception innerException) 
                            : base(message, detailInfo, innerException)
    {
    }
  
    /// <summary>
    /// Needed so a [Serializable] exception can be rebuilt from serialized data.
    /// </summary>
    protected XmlLibException(SerializationInfo info, StreamingContext context) 
                              : base(info, context)
    { 
    }
  }//class XmlLibException

}
