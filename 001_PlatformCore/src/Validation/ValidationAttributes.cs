/*
 * Property attributes declare validation rules, and each attribute builds the matching Validator
 * for the property it decorates from its ErrorMessage, the PropertyInfo and any rule values.
 * Because the base attribute allows multiple uses, one property can carry several rules, each with
 * its own Order.
 */
using System;
using Platform.Core.Validation.Validators;
using System.Reflection;

namespace Platform.Core.Validation
{
	/// <summary>
	/// Base class for all validator attributes
	/// </summary>
	[Serializable()]
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public abstract class ValidatorAttribute : Attribute
	{
		/// <summary>
		/// Returns a validator that can validate the attribute type
		/// </summary>
		/// <param name="propertyInfo">The PropertyInfo: required to validate nullables</param>
		/// <returns>A validator</returns>
		public abstract Validator GetValidator(PropertyInfo propertyInfo);

		/// <summary>
		/// Null by default, so a validator gets no message unless ErrorMessage is set as a named
		/// argument on the attribute.
		/// </summary>
		private string m_strErrorMessage = null;

		/// <summary>
		/// The error message to display if a Validator fails to validate
		/// </summary>
		public string ErrorMessage
		{
			get { return m_strErrorMessage; }
			set { m_strErrorMessage = value; }
		}

		/// <summary>
		/// Defaults to 0 for every attribute, so rules without an explicit Order share the same
		/// position.
		/// </summary>
		private uint m_uintOrder = 0;

		/// <summary>
		/// The order that the validator should be performed
		/// </summary>
		public uint Order
		{
			get { return m_uintOrder; }
			set { m_uintOrder = value; }
		}

		/// <summary>
		/// Flag to determine if whether validation on this property should continue if it is null;
		/// </summary>
		public bool ValueRequired
		{
			get { return m_IsRequired; }
			set { m_IsRequired = value; }
		}
		/// <summary>
		/// Defaults to true; of these attributes, only RequiredValidatorAttribute passes it on to
		/// its validator.
		/// </summary>
		private bool m_IsRequired = true;
	}

	/// <summary>
	/// Validates that the property has been set
	/// </summary>
	public class RequiredValidatorAttribute : ValidatorAttribute
	{
		public override Validator GetValidator(PropertyInfo propertyInfo)
		{
			return new RequiredValidator(ErrorMessage, propertyInfo, ValueRequired);
		}
	}

	/// <summary>
	/// Validates that the property has not been set to an empty value
	/// </summary>
	public class NotEmptyValidatorAttribute : ValidatorAttribute
	{
		public override Validator GetValidator(PropertyInfo propertyInfo)
		{
			return new NotEmptyValidator(ErrorMessage, propertyInfo);
		}
	}

	public class CompareValidatorAttribute : ValidatorAttribute
	{
		private ComparisonOperator comparisonOperator;
		private object valueToCompare;

		public ComparisonOperator ComparisonOperator
		{
			get { return this.comparisonOperator; }
		}

		public object ValueToCompare
		{
			get { return this.valueToCompare; }
		}

		/// <summary>
		/// The operator and comparison value are fixed at construction and exposed read-only, so
		/// the rule stays exactly as it was written where the attribute is applied.
		/// </summary>
		public CompareValidatorAttribute(ComparisonOperator comparisonOperator, object valueToCompare)
		{
			this.comparisonOperator = comparisonOperator;
			this.valueToCompare = valueToCompare;
		}

		public override Validator GetValidator(PropertyInfo propertyInfo)
		{
			return new CompareValidator(ErrorMessage, propertyInfo, comparisonOperator, valueToCompare);
		}
	}
}
