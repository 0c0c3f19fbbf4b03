/*
 * Validates one object through the ValidatorAttributes on its properties. The validators are built
 * once, in the order the attributes give (properties in declaration order where equal), and each
 * property keeps the message of its first failing validator.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Platform.Core.Validation.Validators;

namespace Platform.Core.Validation
{
    public class ValidationManager
    {
        #region Fields
        readonly object m_objInstance;
        readonly List<Validator> m_lstValidators;
        readonly Dictionary<string, string> m_dicValidationErrors = new Dictionary<string, string>();
        #endregion Fields

        public ValidationManager(object instance)
        {
            m_objInstance = instance;
            m_lstValidators = instance.GetType().GetProperties()
                .SelectMany(objProperty => objProperty.GetCustomAttributes(typeof(ValidatorAttribute), true).Cast<ValidatorAttribute>()
                    .Select(objAttribute => new { objAttribute.Order, Validator = objAttribute.GetValidator(objProperty) }))
                .OrderBy(objEntry => objEntry.Order).Select(objEntry => objEntry.Validator).ToList();
        }

        /// <summary>
        /// The error message of each invalid property, by property name, from the last validation.
        /// </summary>
        public IDictionary<string, string> ValidationErrors
        {
            get { return m_dicValidationErrors; }
        }

        /// <summary>
        /// Validates every property.
        /// </summary>
        public bool IsValid()
        {
            m_dicValidationErrors.Clear();
            Validate(null);
            return m_dicValidationErrors.Count == 0;
        }

        /// <summary>
        /// Validates one property; the errors of the others stay as they are.
        /// </summary>
        public bool IsPropertyValid(string propertyName)
        {
            m_dicValidationErrors.Remove(propertyName);
            Validate(propertyName);
            return !m_dicValidationErrors.ContainsKey(propertyName);
        }

        /// <summary>
        /// Runs the validators of the named property, or of all when the name is null.
        /// </summary>
        void Validate(string strPropertyName)
        {
            foreach (Validator objValidator in m_lstValidators)
            {
                string strName = objValidator.PropertyInfo.Name;
                if ((strPropertyName == null || strName == strPropertyName) && !m_dicValidationErrors.ContainsKey(strName) && !objValidator.IsValid(m_objInstance))
                    m_dicValidationErrors[strName] = objValidator.ErrorMessage;
            }
        }
    }
}
