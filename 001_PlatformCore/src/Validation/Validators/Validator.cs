/*
 * Base of every validator: knows the property it checks, whether a null value is checked at all,
 * and the messages to show. IsValid reads the property from the instance, refuses property types
 * the validator cannot handle, skips a null value that is not required and leaves the rest to
 * DoIsValid. Default texts come from DefaultErrorMessages, whose {PropertyName} placeholders are
 * filled in here and in the validators.
 */
using System;
using System.Reflection;
using Platform.Core.Validation.Resources;

namespace Platform.Core.Validation.Validators
{
    public abstract class Validator
    {
        #region Fields
        readonly PropertyInfo m_objPropertyInfo;
        readonly bool m_blnValueRequired;
        string m_strErrorMessage;
        string m_strDetailedErrorMessage;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// A validator for which a null value is checked too.
        /// </summary>
        protected Validator(string errorMessage, PropertyInfo propertyInfo)
            : this(errorMessage, propertyInfo, true)
        {
        }

        protected Validator(string errorMessage, PropertyInfo propertyInfo, bool valueRequired)
        {
            m_objPropertyInfo = propertyInfo;
            m_blnValueRequired = valueRequired;
            m_strErrorMessage = string.IsNullOrEmpty(errorMessage) ? DefaultErrorMessages.Default.Replace("{PropertyName}", propertyInfo.Name) : errorMessage;
        }
        #endregion Constructors

        #region Properties
        public PropertyInfo PropertyInfo
        {
            get { return m_objPropertyInfo; }
        }

        /// <summary>
        /// False: a null value is valid without further checks.
        /// </summary>
        public bool ValueRequired
        {
            get { return m_blnValueRequired; }
        }

        public string ErrorMessage
        {
            get { return m_strErrorMessage; }
            set { m_strErrorMessage = value; }
        }

        public string DetailedErrorMessage
        {
            get { return m_strDetailedErrorMessage; }
            set { m_strDetailedErrorMessage = value; }
        }

        /// <summary>
        /// The property types (or their bases and interfaces) the validator handles; null for any.
        /// </summary>
        protected abstract Type[] ValidPropertyTypes { get; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Validates the property of the given instance.
        /// </summary>
        /// <exception cref="InvalidValidatorException">The property's type is not one the validator handles.</exception>
        public bool IsValid(object instance)
        {
            Type typProperty = Nullable.GetUnderlyingType(m_objPropertyInfo.PropertyType) ?? m_objPropertyInfo.PropertyType;
            if (ValidPropertyTypes != null && !Array.Exists(ValidPropertyTypes, typValid => typValid.IsAssignableFrom(typProperty)))
                throw new InvalidValidatorException(GetType(), m_objPropertyInfo.PropertyType);

            object objValue = m_objPropertyInfo.GetValue(instance, null);
            if (objValue == null && !m_blnValueRequired)
                return true;
            return DoIsValid(instance, objValue);
        }

        protected abstract bool DoIsValid(object instance, object value);

        protected static PropertyInfo GetPropertyInfo(Type type, string propertyName)
        {
            return type.GetProperty(propertyName);
        }
        #endregion Methods
    }
}
