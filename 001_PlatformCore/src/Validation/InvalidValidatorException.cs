/*
 * Reports a validator that cannot be used on a property's type, and carries both types for the
 * catcher to inspect. The message names both types by their FullName.
 */
using System;

namespace Platform.Core.Validation
{
    /// <summary>
    /// This exception is thrown when the validator cannot be applied to a property. For example, if you try to assign an ExpressionValidator to a bool, it can never work so this exception is thrown.
    /// </summary>
    [Serializable]
    public class InvalidValidatorException : InvalidOperationException
    {
        readonly Type m_typPropertyType;
        readonly Type m_typValidatorType;

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value></value>
        public Type PropertyType
        {
            get { return m_typPropertyType; }
        }

        /// <summary>
        /// Gets the type of the validator.
        /// </summary>
        /// <value></value>
        public Type ValidatorType
        {
            get { return m_typValidatorType; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidValidatorException"/> class.
        /// </summary>
        /// <param name="validatorType">Type of the validator.</param>
        /// <param name="propertyType">Type of the property.</param>
        public InvalidValidatorException(Type validatorType, Type propertyType)
            : base(string.Format("{0} cannot be applied to a(n) {1}.", validatorType.FullName, propertyType.FullName))
        {
            // The message is built from both FullName values before this body runs. A null type
            // therefore throws NullReferenceException during construction. Example message: "X
            // cannot be applied to a(n) System.Boolean."
            m_typPropertyType = propertyType;
            m_typValidatorType = validatorType;
        }
	}
}
