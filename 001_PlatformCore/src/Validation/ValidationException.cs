using System;
using System.Runtime.Serialization;

namespace Platform.Core.Validation
{
    /// <summary>
    /// Represents errors that occur during data validation and input.
    /// </summary>
    [Serializable]
    public class ValidationException : InvalidOperationException
    {
        /// <summary>
        /// Initializes a new instance of the ValidationException class with the specified error message.
        /// </summary>
        /// <param name="message">The Exception message.</param>
        public ValidationException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the ValidationException class with the specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The Exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ValidationException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the ValidationException class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected ValidationException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Initializes a new instance of the ValidationException class.
        /// </summary>
        public ValidationException() : base() { }
    }
}
