/*
 * Marks a property with an error message and the name of a method that checks it; GetValidator
 * turns the attribute into a CustomValidator bound to that property's PropertyInfo.
 */
using Platform.Core.Validation.Validators;
using System.Reflection;

namespace Platform.Core.Validation
{
    public class CustomValidatorAttribute : ValidatorAttribute
    {
        private string methodName;

        public string MethodName
        {
          get 
          { 
            return methodName; 
          }
          set 
          { 
            methodName = value; 
          }
        }

        public CustomValidatorAttribute(string errorMessage, string methodName)
        {
            ErrorMessage = errorMessage;
            this.methodName = methodName;
        }

        public override Validator GetValidator(PropertyInfo propertyInfo) 
        {
            // Builds a new validator on every call, with the method name as it is set at that
            // moment.
            return new CustomValidator(ErrorMessage, propertyInfo, methodName);
        }
    }
}
