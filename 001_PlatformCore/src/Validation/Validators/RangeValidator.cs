/*
 * Fails a null value, because the two-argument base constructor keeps ValueRequired true and
 * IsValid passes null on to DoIsValid.
 */
using System;
using System.Globalization;
using System.Reflection;
using Platform.Core.Validation.Resources;

namespace Platform.Core.Validation.Validators
{
    /// <summary>
    /// Validates that the property lies between a minimum and a maximum, both included. The bounds
    /// are converted to the value's type before they are compared.
    /// </summary>
    public class RangeValidator : Validator
    {
        #region Fields
        readonly object m_objMinValue;
        readonly object m_objMaxValue;
        #endregion Fields

        public RangeValidator(string errorMessage, PropertyInfo propertyInfo, object minValue, object maxValue)
            : base(errorMessage, propertyInfo)
        {
            m_objMinValue = minValue;
            m_objMaxValue = maxValue;
            // With no message given, the base's generic text is replaced by the range text with
            // the property name and both bounds.
            if (string.IsNullOrEmpty(errorMessage))
                ErrorMessage = DefaultErrorMessages.Range.Replace("{PropertyName}", propertyInfo.Name)
                    .Replace("{From}", Convert.ToString(minValue)).Replace("{To}", Convert.ToString(maxValue));
        }

        protected override Type[] ValidPropertyTypes
        {
            get { return new Type[] { typeof(IComparable) }; }
        }

        protected override bool DoIsValid(object instance, object value)
        {
            if (value == null)
                return false;
            IComparable objValue = (IComparable)value;
            // Example: value 7.5 (double) with bounds 1 and 10 converts them to 1.0 and 10.0, and
            // 7.5 passes; 10.0 also passes because both bounds are included. A minimum above the
            // maximum makes every value fail.
            return objValue.CompareTo(Convert.ChangeType(m_objMinValue, value.GetType(), CultureInfo.InvariantCulture)) >= 0
                && objValue.CompareTo(Convert.ChangeType(m_objMaxValue, value.GetType(), CultureInfo.InvariantCulture)) <= 0;
        }
    }
}
