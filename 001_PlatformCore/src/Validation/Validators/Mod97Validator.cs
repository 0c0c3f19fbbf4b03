/*
 * Checks that a numeric string ends in two mod-97 check digits computed from the digits before
 * them. DoIsValid splits off the last two characters, recomputes the full number with
 * AddMod97Checksum and compares it with the whole string parsed as an integer. The constructors
 * fill in the default error text from the property name. The static CreateValidator helpers look
 * up the property info on a type and call the matching constructor.
 */
using System;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using Platform.Core.Validation.Resources;

namespace Platform.Core.Validation.Validators
{
    /// <summary>
    /// This Validator takes a numeric string and checks to make sure that
    /// the last two digits in the string conform to the MOD97 check.
    /// </summary>
    internal class Mod97Validator : Validator
    {
        /// <summary>
        /// No restriction on the property type is applied, so this returns null.
        /// </summary>
        protected override Type[] ValidPropertyTypes
        {
            get { return null; }
        }

        /// <summary>
        /// Constructs a new Mod97 validator for the given property.
        /// </summary>
        /// <param name="propertyInfo">The property info of the property being validated 
        /// by the constructed validator.</param>
        public Mod97Validator(PropertyInfo propertyInfo)
            : this(null, propertyInfo) { }
        
        /// <summary>
        /// Constructs a new Mod97 validator for the given property and sets the error
        /// message to the one given.
        /// </summary>
        /// <param name="errorMessage">The error message to return when validation fails.</param>
        /// <param name="propertyInfo">The property info of the property being validated.</param>
        public Mod97Validator(string errorMessage, PropertyInfo propertyInfo)
            : base(errorMessage, propertyInfo)
        {
            // A caller-supplied message wins for ErrorMessage, but DetailedErrorMessage always
            // gets the default text with the property name filled in. propertyInfo must not be
            // null, since its Name is read here.
            if (String.IsNullOrEmpty(errorMessage))
                ErrorMessage = DefaultErrorMessages.Mod97.Replace("{PropertyName}", propertyInfo.Name);
            DetailedErrorMessage = DefaultErrorMessages.Mod97.Replace("{PropertyName}", propertyInfo.Name);
        }
        
        /// <summary>
        /// Constructs a new Mod97 validator for the given property and specifies whether
        /// or not a value is required.
        /// </summary>
        /// <param name="errorMessage">The error message to return when validation fails.</param>
        /// <param name="propertyInfo">The property info of the property being validated.</param>
        /// <param name="valueRequired">Whether a value is required.</param>
        public Mod97Validator(string errorMessage, PropertyInfo propertyInfo, bool valueRequired)
            : base(errorMessage, propertyInfo, valueRequired)
        {
            // Follows the same message rules as the two-argument constructor; valueRequired is
            // only handed on to the base class.
            if (String.IsNullOrEmpty(errorMessage))
                ErrorMessage = DefaultErrorMessages.Mod97.Replace("{PropertyName}", propertyInfo.Name);
            DetailedErrorMessage = DefaultErrorMessages.Mod97.Replace("{PropertyName}", propertyInfo.Name);
        }

        /// <summary>
        /// Performs the validation by checking that the number contained in the last two characters
        /// of the string matches the mod97 calculation
        /// </summary>
        /// <param name="instance">The instance passed to the IsValid method.</param>
        /// <param name="value">The value (or child) of the instance property being validated.</param>
        /// <returns>A flag representing whether the validation passed.</returns>
        protected override bool DoIsValid(object instance, object value)
        {
            if (value == null)
                return false;
            // A non-string value, such as an int, gives null here and fails validation.
            string s = value as string;
            if (string.IsNullOrEmpty(s))
                return false;
            // A string of exactly two characters also fails, because the empty prefix below cannot
            // be parsed.
            if (s.Length < 2)
                return false;
            // The prefix and the whole string must each parse as an Int32. Int32.TryParse's
            // default style also accepts a leading sign, leading zeros and surrounding white
            // space.
            int firstNumber = 0;
            //Parse the string without its last two check digits
            if (!Int32.TryParse(s.Substring(0, s.Length - 2), out firstNumber))
                return false;
            //Calculate what the number is supposed to be
            int correctNumber = AddMod97Checksum(firstNumber);

            //Parse the whole string and make sure they are the same
            if (Int32.TryParse(s, out firstNumber))
            {
                // For "12371", the prefix 123 gives 123 % 97 = 26 and 97 - 26 = 71, so the
                // expected number is 12371, which matches the parsed string; "12372" fails.
                // Because parsing ignores leading zeros, "012371" also passes.
                if (correctNumber == firstNumber)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }


        /// <summary>
        /// Appends the mod97 check digits to the given number.
        /// </summary>
        /// <param name="input">The number to calculate the check digits for.</param>
        /// <returns>The number followed by its two mod97 check digits.</returns>
        public static int AddMod97Checksum(int input)
        {
            // For non-negative input the remainder is 0 to 96, so the appended value runs from 97
            // down to 1 and fills the last two digits. A multiple of 97 such as 194 gets 97,
            // giving 19497.
            int checkNumber = input % 97;
            int moduleNumber = (97) - checkNumber;
            // Multiplying by 100 shifts the input two decimal places to make room for the check
            // digits. Inputs of 21474837 or more push the result past Int32.MaxValue.
            return input * 100 + moduleNumber;
        }


        #region "Static Methods"

        /// <summary>
        /// Helper method that creates a new Mod97Validator for the specified static property using the specified 
        /// type.
        /// </summary>
        /// <typeparam name="T">The type containing the property to validate.</typeparam>
        /// <param name="propertyName">The name of the property to validate.</param>
        /// <returns>A new Mod97Validator.</returns>
        public static Mod97Validator CreateValidator<T>(string propertyName)
        {
            // The generic overloads only pass typeof(T) on to the Type-based ones, so both forms
            // build identical validators.
            return CreateValidator(typeof(T), propertyName);
        }

        /// <summary>
        /// Helper method that creates a new Mod97Validator for the specified static property using the specified
        /// type.
        /// </summary>
        /// <param name="type">The type containing the property to validate.</param>
        /// <param name="propertyName">The name of the property to validate.</param>
        /// <returns>A new Mod97Validator.</returns>
        public static Mod97Validator CreateValidator(Type type, string propertyName)
        {
            // GetPropertyInfo comes from the base class, and the property it returns is both the
            // one validated and the one named in the default message.
            return new Mod97Validator(GetPropertyInfo(type, propertyName));
        }

        /// <summary>
        /// Helper method that creates a new Mod97Validator for the specified static property using the specified
        /// type. It also allows the caller to provide a custom error message to be returned if the validator
        /// fails.
        /// </summary>
        /// <typeparam name="T">The type containing the property to validate.</typeparam>
        /// <param name="errorMessage">The error message to return when validation fails.</param>
        /// <param name="propertyName">The name of the property to validate.</param>
        /// <returns>A new Mod97Validator.</returns>
        public static Mod97Validator CreateValidator<T>(string errorMessage, string propertyName)
        {
            return CreateValidator(typeof(T), errorMessage, propertyName);
        }

        /// <summary>
        /// Helper method that creates a new Mod97Validator for the specified static property using the specified
        /// type. It also allows the caller to provide a custom error message to be returned if the validator
        /// fails.
        /// </summary>
        /// <param name="type">The type containing the property to validate.</param>
        /// <param name="errorMessage">The error message to return when validation fails.</param>
        /// <param name="propertyName">The name of the property to validate.</param>
        /// <returns>A new Mod97Validator.</returns>
        public static Mod97Validator CreateValidator(Type type, string errorMessage, string propertyName)
        {
            // A null or empty errorMessage here still yields the default message, through the
            // constructor.
            return new Mod97Validator(errorMessage, GetPropertyInfo(type, propertyName));
        }
        #endregion
    }
}
