/*
 * Passes or fails a property by the sign of CompareTo between its value and one fixed value. The
 * two-argument base constructor leaves ValueRequired true, so a null value reaches DoIsValid and
 * fails.
 */
using System;
using System.Globalization;
using System.Reflection;
using Platform.Core.Validation.Resources;

namespace Platform.Core.Validation.Validators
{
    /// <summary>
    /// Validates the property against a fixed value with a comparison operator. The value is
    /// converted to the property value's type before it is compared.
    /// </summary>
    public class CompareValidator : Validator
    {
        #region Fields
        readonly ComparisonOperator m_enmComparisonOperator;
        readonly object m_objValueToCompare;
        #endregion Fields

        public CompareValidator(string errorMessage, PropertyInfo propertyInfo, ComparisonOperator comparisonOperator, object valueToCompare)
            : base(errorMessage, propertyInfo)
        {
            m_enmComparisonOperator = comparisonOperator;
            m_objValueToCompare = valueToCompare;
            // Only when no message is given, the base's generic default is replaced by the compare
            // text, filled with the property name and the fixed value as a string.
            if (string.IsNullOrEmpty(errorMessage))
                ErrorMessage = DefaultErrorMessages.Compare.Replace("{PropertyName}", propertyInfo.Name)
                    .Replace("{ComparisonValue}", Convert.ToString(valueToCompare));
        }

        protected override Type[] ValidPropertyTypes
        {
            // The base IsValid unwraps Nullable first, so an int? property is accepted as int.
            get { return new Type[] { typeof(IComparable) }; }
        }

        protected override bool DoIsValid(object instance, object value)
        {
            if (value == null)
                return false;
            // Example: value 5 (int) and fixed value "10" give ChangeType 10 and a negative
            // result, so LessThan holds; an unconvertible fixed value throws here.
            int intResult = ((IComparable)value).CompareTo(Convert.ChangeType(m_objValueToCompare, value.GetType(), CultureInfo.InvariantCulture));
            switch (m_enmComparisonOperator)
            {
                case ComparisonOperator.Equal: return intResult == 0;
                case ComparisonOperator.GreaterThan: return intResult > 0;
                case ComparisonOperator.GreaterThanOrEqual: return intResult >= 0;
                case ComparisonOperator.LessThan: return intResult < 0;
                case ComparisonOperator.LessThanOrEqual: return intResult <= 0;
                // Any other operator value tests for inequality.
                default: return intResult != 0;
            }
        }
    }
}
