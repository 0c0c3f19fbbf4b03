/*
 * Accepts any property type, because ValidPropertyTypes is null, and fails only a missing value.
 */
using System;
using System.Reflection;
using Platform.Core.Validation.Resources;

namespace Platform.Core.Validation.Validators
{
    /// <summary>
    /// Validates that the property has been set: not null and not an empty string.
    /// </summary>
    public class RequiredValidator : Validator
    {
        /// <summary>
        /// With valueRequired false, the base IsValid returns true for null before DoIsValid runs,
        /// so only an empty string can fail.
        /// </summary>
        public RequiredValidator(string errorMessage, PropertyInfo propertyInfo, bool valueRequired)
            : base(errorMessage, propertyInfo, valueRequired)
        {
            if (string.IsNullOrEmpty(errorMessage))
                ErrorMessage = DefaultErrorMessages.Required.Replace("{PropertyName}", propertyInfo.Name);
        }

        protected override Type[] ValidPropertyTypes
        {
            get { return null; }
        }

        protected override bool DoIsValid(object instance, object value)
        {
            // Whitespace such as " " passes; only the exact empty string fails.
            return value != null && !string.Empty.Equals(value);
        }
    }
}
