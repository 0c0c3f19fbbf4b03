/*
 * Checks a property value by calling a method, chosen by name, on the object being validated. Each
 * constructor builds the closed Predicate<T> type for the property's type. On every check,
 * DoIsValid binds that delegate type to the instance's named method and invokes it with the value.
 */
#region Using Directives

using System;
using System.Reflection;

#endregion

namespace Platform.Core.Validation.Validators
{
	public class CustomValidator : Validator
	{
		private readonly string m_strMethodName;
		/// <summary>
		/// Predicate&lt;PropertyType&gt;, so the named method must take one argument of exactly the
		/// property's type and return bool: for an int property, bool Check(int value).
		/// </summary>
		private readonly global::System.Type m_TypMethodType;

		public CustomValidator(string errorMessage, PropertyInfo propertyInfo, string methodName)
			: base(errorMessage, propertyInfo)
		{
			m_strMethodName = methodName;
			global::System.Type t = typeof (Predicate<>);
			m_TypMethodType = t.MakeGenericType(PropertyInfo.PropertyType);
		}

		public CustomValidator(string errorMessage, PropertyInfo propertyInfo, string methodName, bool valueRequired)
			: base(errorMessage, propertyInfo, valueRequired)
		{
			m_strMethodName = methodName;
			global::System.Type t = typeof (Predicate<>);
			m_TypMethodType = t.MakeGenericType(PropertyInfo.PropertyType);
		}

		#region "Properties"

		public string MethodName
		{
			get { return m_strMethodName; }
		}

		protected override global::System.Type[] ValidPropertyTypes
		{
			get
			{
				return null;
			}
		}

		#endregion

		protected override bool DoIsValid(object instance, object value)
		{
			// A null value with ValueRequired false passes without calling the method; with
			// ValueRequired true, null is handed to the method.
			if ((value == null && !ValueRequired))
				return true;

			// Binding is redone on every call against the instance passed in, so the named method
			// is an instance method of the validated object, looked up by name and delegate
			// signature.
			Delegate dlgCustomValidate = Delegate.CreateDelegate(m_TypMethodType, instance, m_strMethodName);
			if (dlgCustomValidate != null)
				return (bool) dlgCustomValidate.DynamicInvoke(new object[] { value });

			return false;
		}

		public static CustomValidator CreateValidator<T>(string errorMessage, string propertyName, string methodName)
		{
			return CreateValidator(typeof (T), errorMessage, propertyName, methodName);
		}

		/// <summary>
		/// Resolves the property through GetPropertyInfo and uses the constructor without
		/// valueRequired.
		/// </summary>
		public static CustomValidator CreateValidator(global::System.Type type, string errorMessage, string propertyName, string methodName)
		{
			return new CustomValidator(errorMessage, GetPropertyInfo(type, propertyName), methodName);
		}
	}
}
