/*
 * Stores a minimum and a maximum and passes them, with the inherited ErrorMessage and the target
 * property, to a new RangeValidator. Nothing here checks that min is below max or that the values
 * suit the property's type.
 */
using Platform.Core.Validation.Validators;
using System.Reflection;

namespace Platform.Core.Validation
{
	/// <summary>
	/// Validator attribute that restricts a property to a range of values.
	/// </summary>
	public class RangeValidatorAttribute : ValidatorAttribute
	{
		#region CLASS_VARIABLES

		/// <summary>
		/// The bounds are typed as object so any constant type allowed in attribute arguments can
		/// be used.
		/// </summary>
		private object maxValue;
		private object minValue;

		#endregion //CLASS_VARIABLES

		/// <summary>
		/// Initializes a new instance of the <see cref="RangeValidatorAttribute"/> class.
		/// </summary>
		/// <param name="minValue">The min value.</param>
		/// <param name="maxValue">The max value.</param>
        public RangeValidatorAttribute(object minValue, object maxValue)
        {
			this.maxValue = maxValue;
			this.minValue = minValue;
        }

		#region PROPERTIES

		/// <summary>
		/// Gets the max value.
		/// </summary>
		/// <value></value>
		public object MaxValue
		{
			get
			{
				return maxValue;
			}
		}

		/// <summary>
		/// Gets the min value.
		/// </summary>
		/// <value></value>
		public object MinValue
		{
			get
			{
				return minValue;
			}
		}

		#endregion //PROPERTIES

		#region FUNCTIONS

		/// <summary>
		/// Gets the validator.
		/// </summary>
		/// <param name="propertyInfo">The property info.</param>
		/// <returns></returns>
		public override Validator GetValidator(PropertyInfo propertyInfo)
		{
			// Each call creates a new RangeValidator, so validators are not shared between calls.
			return new RangeValidator(ErrorMessage, propertyInfo, minValue, maxValue);
		}

		#endregion FUNCTIONS
    }
}
