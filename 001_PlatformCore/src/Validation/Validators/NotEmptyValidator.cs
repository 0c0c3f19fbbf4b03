/*
 * Judges a property value valid when it is an enumerable with at least one element. A null value
 * passes only when ValueRequired is false, and any other non-enumerable value fails. When no
 * message is given, the constructors fill in a default message that names the property. The static
 * CreateValidator helpers resolve the PropertyInfo from a type and a property name before
 * constructing the validator.
 */
using System;
using System.Collections;
using System.Reflection;
using Platform.Core.Validation.Resources;


namespace Platform.Core.Validation.Validators
{

    /// <summary>
    /// Validates if a property of the given instance has a empty value
    /// </summary>
    public class NotEmptyValidator : Validator
    {
        #region Properties

        #region ValidPropertyTypes

        /// <summary>
        /// Gets the valid property types for this validator
        /// </summary>
        protected override Type[] ValidPropertyTypes
        {
            get
            {
                Type[] types = new Type[1];
                types[0] = typeof(IEnumerable);
                return types;
            }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Passing a null message makes the chained constructor substitute the default text.
        /// </summary>
        public NotEmptyValidator(PropertyInfo propertyInfo)
            : this(null, propertyInfo)
        {
        }

        /// <summary>
        /// The initialization constructor for the validator class
        /// </summary>
        public NotEmptyValidator(string errorMessage, PropertyInfo propertyInfo)
            : base(errorMessage, propertyInfo)
        {
            // Runs after the base constructor, so a null or empty message becomes the NotEmpty
            // template with {PropertyName} replaced by the property's name.
            if (string.IsNullOrEmpty(errorMessage))
                ErrorMessage = DefaultErrorMessages.NotEmpty.Replace("{PropertyName}", propertyInfo.Name);
        }

        public NotEmptyValidator(string errorMessage, PropertyInfo propertyInfo, bool valueRequired)
            : base(errorMessage, propertyInfo, valueRequired)
        {
            if (string.IsNullOrEmpty(errorMessage))
                ErrorMessage = DefaultErrorMessages.NotEmpty.Replace("{PropertyName}", propertyInfo.Name);
        }

        #endregion

        #region Methods

        protected override bool DoIsValid(object instance, object value)
        {
            if (value == null)
            {
                //If not required, well we don't have a value but it still is valid....
                return !ValueRequired;
            }

            IEnumerable collection = value as IEnumerable;
            // One MoveNext call shows whether a first element exists without walking the rest; a
            // string is enumerable, so "" fails and "a" passes.
            if (collection != null)
                return collection.GetEnumerator().MoveNext();

            // Reached for non-null values that are not enumerable, such as an int, and these
            // always fail.
            return false;
        }

        #endregion

        public static NotEmptyValidator CreateValidator<T>(string propertyName)
        {
            return CreateValidator(typeof(T), propertyName);
        }

        public static NotEmptyValidator CreateValidator(Type type, string propertyName)
        {
            return new NotEmptyValidator(GetPropertyInfo(type, propertyName));
        }

        public static NotEmptyValidator CreateValidator<T>(string errorMessage, string propertyName)
        {
            return CreateValidator(typeof(T), errorMessage, propertyName);
        }

        public static NotEmptyValidator CreateValidator(Type type, string errorMessage, string propertyName)
        {
            return new NotEmptyValidator(errorMessage, GetPropertyInfo(type, propertyName));
        }
    }
}
