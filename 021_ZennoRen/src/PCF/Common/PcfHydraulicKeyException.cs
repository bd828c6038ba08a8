/*
 * Declares an exception type that adds nothing of its own. Each constructor passes its arguments
 * straight to CustomBaseException, covering message, inner exception and detail-info combinations.
 * The protected serialization constructor lets a serialized instance be rebuilt.
 */
namespace ZennoRen.PCF.Common {
    using System;
    using System.Runtime.Serialization;

    using ZennoRen.NLib.Common;
       
    [Serializable]
    class PcfHydraulicKeyException : CustomBaseException {
    #region Constructors
        
        /// <summary>
        /// Substitutes a fixed placeholder text so the exception never carries an empty message.
        /// </summary>
        public PcfHydraulicKeyException()
            : base("PcfHydraulicKeyException created without exception message.") {} 

        public PcfHydraulicKeyException(string message)
            : base(message) {} 

        public PcfHydraulicKeyException(string message, Exception innerException)
            : base(message, innerException) {} 

        /// <summary>
        /// Uses the generic text "Wrapped Exception", so the real cause is found only in the inner
        /// exception.
        /// </summary>
        public PcfHydraulicKeyException(Exception innerException)
            : base("Wrapped Exception", innerException) {}

        public PcfHydraulicKeyException(string message, string detailInfo)
            : base(message, detailInfo) {}

        public PcfHydraulicKeyException(string message, string detailInfo, Exception innerException)
            : base(message, detailInfo, innerException) {}

        protected PcfHydraulicKeyException(SerializationInfo info, StreamingContext context) 
            : base(info, context) {}
        
        #endregion Constructors
    }
}
