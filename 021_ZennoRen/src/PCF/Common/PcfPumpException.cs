namespace ZennoRen.PCF.Common
{
   using System;

   using ZennoRen.NLib.Common;

   /// <summary>
   /// Exception for all PCF library common (pump project) related exceptions.
   /// </summary>
   [Serializable()]
   internal class PcfPumpException : CustomBaseException
   {
      #region Constructors  -----------------------------------------------------------------

      /// <summary>Constructor.</summary>
      public PcfPumpException () : base("PcfPumpException created without exception message.")
      {
      }


      /// <summary>Constructor.</summary>
      public PcfPumpException (string message) : base(message)
      {
      }


      /// <summary>Constructor.</summary>
      public PcfPumpException (string message, Exception innerException) : base(message, innerException)
      {
      }

      /// <summary>Constructor.</summary>
      public PcfPumpException (Exception innerException) : base("Wrapped Exception", innerException)
      {
      }



      /// <summary>Constructor with detailInfo.</summary>
      public PcfPumpException (string message, string detailInfo) : base(message, detailInfo)
      {
      }


      /// <summary>Constructor with innerexception and detailInfo.</summary>
      public PcfPumpException (string message, string detailInfo, Exception innerException) :
             base(message, detailInfo, innerException)
      {
      }


      /// <summary>Constructor for serialization.</summary>
      protected PcfPumpException (System.Runtime.Serialization.SerializationInfo info, 
                                  System.Runtime.Serialization.StreamingContext context) : base(info, context)
      {
      }

      #endregion
   }
}
