/*
 * Declares two exception types, one for the leakage calculator and one for MPP calculation. Both
 * pass every constructor straight to CustomBaseException and only add fixed default messages.
 * MPPCalcException(Exception) is the constructor the XML read and write methods use to wrap
 * foreign failures, and those methods rethrow an existing MPPCalcException untouched.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// Exceptions in leakage calculator
    /// </summary>
    [Serializable]
    internal class MPPLeakageCalculatorException : CustomBaseException
    {
        /// <summary>
        /// The fixed text keeps the message from being empty when no details are given.
        /// </summary>
        public MPPLeakageCalculatorException()
            : base("MPPLeakageCalculatorException created without exception message.")
        { }

        public MPPLeakageCalculatorException(string message)
            : base(message)
        { }

        public MPPLeakageCalculatorException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// The wrapper's message is always "Wrapped Exception", so the real cause is found only
        /// through the inner exception.
        /// </summary>
        public MPPLeakageCalculatorException(Exception innerException)
            : base("Wrapped Exception", innerException)
        { }

        public MPPLeakageCalculatorException(string message, string detailInfo)
            : base(message, detailInfo)
        { }

        public MPPLeakageCalculatorException(string message, string detailInfo, Exception innerException)
            : base(message, detailInfo, innerException)
        { }

        /// <summary>
        /// Being [Serializable], the type needs this protected constructor so it can be
        /// deserialized.
        /// </summary>
        protected MPPLeakageCalculatorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Exceptions in MPP Calculation
    /// </summary>
    [Serializable]
    internal class MPPCalcException : CustomBaseException
    {
        public MPPCalcException()
            : base("MPPCalcException created without exception message.")
        { }

        public MPPCalcException(string message)
            : base(message)
        { }

        public MPPCalcException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// The XML IO methods call this constructor, so their errors show "Wrapped Exception" and
        /// keep the original as the inner exception.
        /// </summary>
        public MPPCalcException(Exception innerException)
            : base("Wrapped Exception", innerException)
        { }

        public MPPCalcException(string message, string detailInfo)
            : base(message, detailInfo)
        { }

        public MPPCalcException(string message, string detailInfo, Exception innerException)
            : base(message, detailInfo, innerException)
        { }

        protected MPPCalcException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
