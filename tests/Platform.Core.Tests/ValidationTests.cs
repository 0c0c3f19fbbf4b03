/*
 * Checks attribute-driven validation on a small Customer model. It covers a fully valid instance,
 * one failing every attributed property with its per-property message, and a Mod97 check digit
 * validator built for a single property. It also covers a validator that throws when applied to a
 * property type it does not handle.
 */
using System.ComponentModel;
using Platform.Core.Validation;
using Platform.Core.Validation.Validators;
using Xunit;

namespace Platform.Core.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// IsValid checks each attributed property; PaymentReference has no attribute and is used
        /// only by the Mod97 test.
        /// </summary>
        public class Customer : ValidatableBase
        {
            [RequiredValidator]
            public string Name { get; set; }
            [RangeValidator(18, 120)]
            public int Age { get; set; }
            /// <summary>
            /// The validator finds IsPersonalNumber by this string, so renaming the method breaks
            /// the check.
            /// </summary>
            [CustomValidator("Not a personal identity number.", "IsPersonalNumber")]
            public string PersonalNumber { get; set; }
            [CompareValidator(ComparisonOperator.NotEqual, "blocked")]
            public string Status { get; set; }
            public string PaymentReference { get; set; }

            public bool IsPersonalNumber(string value)
            {
                return SwedishSSNValidator.TryParse(value).IsValid;
            }
        }

        [Fact]
        public void ValidCustomerPassesEveryAttribute()
        {
            Customer customer = new Customer { Name = "Anna", Age = 40, PersonalNumber = "811218-9876", Status = "active" };

            Assert.True(customer.IsValid);
            // Through IDataErrorInfo a valid property gives an empty string, not null.
            Assert.Equal(string.Empty, ((IDataErrorInfo)customer)["Name"]);
        }

        [Fact]
        public void InvalidCustomerGetsOneMessagePerProperty()
        {
            // The personal number differs from the valid one only in its last digit.
            Customer customer = new Customer { Name = "", Age = 12, PersonalNumber = "811218-9875", Status = "blocked" };

            Assert.False(customer.IsValid);
            Assert.Equal("'Name' is required.", customer.ValidationErrors["Name"]);
            Assert.Equal("'Age' must be between 18 and 120.", ((IDataErrorInfo)customer)["Age"]);
            Assert.Equal("Not a personal identity number.", customer.ValidationErrors["PersonalNumber"]);
            Assert.True(customer.ValidationErrors.ContainsKey("Status"));
        }

        [Fact]
        public void Mod97ChecksTheLastTwoDigits()
        {
            Mod97Validator validator = Mod97Validator.CreateValidator<Customer>("PaymentReference");

            Assert.True(validator.IsValid(new Customer { PaymentReference = "12371" }));
            // The two references differ only in the last digit, so only one check value is
            // accepted after 123.
            Assert.False(validator.IsValid(new Customer { PaymentReference = "12372" }));
            Assert.Equal("'PaymentReference' has an invalid check digit.", validator.ErrorMessage);
        }

        [Fact]
        public void ValidatorOnAPropertyTypeItCannotCheckThrows()
        {
            NotEmptyValidator validator = NotEmptyValidator.CreateValidator<Customer>("Age");

            // Creating the validator for the int Age succeeds; the exception comes only when
            // IsValid runs.
            Assert.Throws<InvalidValidatorException>(() => validator.IsValid(new Customer()));
        }
    }
}
