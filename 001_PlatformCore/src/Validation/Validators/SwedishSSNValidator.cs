/*
 * Checks a Swedish personal identity number in three steps (shape, date and Luhn checksum) and
 * keeps the input text along with the form it was found in. Parse, TryParse and
 * TryReturnFullFormatSSN all go through the private Parse. There the first step that fails marks
 * the number Invalid, and only the throwing variant raises FormatException. Short means a
 * six-digit YYMMDD date and Long an eight-digit YYYYMMDD date, each followed by four digits with
 * or without a hyphen.
 */
using System;
using System.Text.RegularExpressions;

namespace Platform.Core.Validation.Validators
{
	/// <summary>
	/// A swedish PNumber/SSN (Social security number) validator/value container class.
	/// </summary>
    public struct SwedishSSNValidator
	{
		readonly string secNumber;
		readonly NumberTypes numberType;

		/// <summary>
		/// Attempts to parse a social security number
		/// </summary>
		/// <param name="Number">The value to attempt to parse</param>
		/// <returns></returns>
		public static SwedishSSNValidator TryParse(string Number)
		{
			return Parse(Number, false);
		}
		/// <summary>
		/// Parses a social security number
		/// </summary>
		/// <param name="Number"></param>
		/// <returns></returns>
		public static SwedishSSNValidator Parse(string Number)
		{
			return Parse(Number, true);
		}


		public static string TryReturnFullFormatSSN(string Number)
		{
			return TryReturnFullFormatSSN(Number, true);
		}

		/// <summary>
		/// Attempts to parse a social security number and return a full format string YYYYMMDD-NNNN
		/// </summary>
		/// <param name="Number"></param>
		/// <param name="withHyphen"></param>
		/// <returns></returns>
		public static string TryReturnFullFormatSSN(string Number, bool withHyphen)
		{
            // Validation here never throws; an invalid number, or a date that fails to parse
            // below, returns the input unchanged.
            SwedishSSNValidator ssnnumber = Parse(Number, false);
			if (ssnnumber.IsValid)
			{
				bool shortForm = ssnnumber.numberType == NumberTypes.Short;
				int SepIndex = shortForm ? 6 : 8;
				string datestr = Number.Substring(0, SepIndex);
				// Everything after the date with the hyphen removed, which is the four final
				// digits.
				string last4 = Number.Substring(SepIndex).Replace("-", "");

				try
				{
					DateTime dt = DateTime.ParseExact(datestr, shortForm ? "yyMMdd" : "yyyyMMdd", null);
					if (withHyphen)
					{
						// The date text is written as yyyyMMdd. A short number's 850709
						// becomes 19850709, with the century taken from the calendar's
						// two-digit-year rule.
						return dt.ToString("yyyyMMdd") + "-" + last4;
					}
					else
					{
						return dt.ToString("yyyyMMdd") + last4;
					}
					
				}
				catch
				{
				}
			}

			return Number;

		}

		public bool IsValid
		{
			get
			{
				return !(numberType == NumberTypes.Invalid);
			}
		}


		static bool IsExactMatch(string value, string pattern)
		{
			Match m = Regex.Match(value, pattern);
			// Regex.Match returns the first match anywhere in the text, so the index and length
			// checks force the pattern to cover the whole string, rejecting for example a number
			// with a leading letter.
			return m.Success && m.Index == 0 && m.Length == value.Length;
		}
        private static NumberTypes CheckFormat(string number)
		{
			// Each input matches at most one of these patterns, so the order only decides between
			// Short and Long.
			if (IsExactMatch(number, @"\d{8}-\d{4}"))
				return NumberTypes.Long;

			if (IsExactMatch(number, @"\d{6}-\d{4}"))
				return NumberTypes.Short;

			if (IsExactMatch(number, @"\d{12}"))
				return NumberTypes.Long;

			if (IsExactMatch(number, @"\d{10}"))
				return NumberTypes.Short;

			return NumberTypes.Invalid;
		}
        private static void CheckDate(string number, ref NumberTypes numberType)
		{
			// Validate the date.
			bool shortForm = numberType == NumberTypes.Short;
			int SepIndex = shortForm ? 6 : 8;
			// The date is the first six or eight digits; ParseExact with a null provider uses the
			// current culture and rejects impossible dates such as February 30.
			string datestr = number.Substring(0, SepIndex);

			try
			{
				DateTime.ParseExact(datestr, shortForm ? "yyMMdd" : "yyyyMMdd", null);
			}
			catch
			{
				// Invalid datestring.
				numberType = NumberTypes.Invalid;
			}
		}
        private static void ValidateCheckSum(string number, ref NumberTypes numberType)
		{
			/* The validator here is Luhn's algorithm. */

			// Strip off the century.
			if (numberType == NumberTypes.Long) number = number.Substring(2);
			// A Long number loses its two century digits first, so both forms reach the loop as
			// the same ten digits.
			number = number.Replace("-", string.Empty);

			int sum = 0;

			// Use false to skip doubling (inverse luhn)
			bool dbl_this = true;

			// Doubles the 1st, 3rd, 5th and later odd-position digits and subtracts 9 from any
			// result over 9, so 7 gives 14 and then 5; the number passes when the sum of all ten
			// digits is a multiple of 10.
			foreach (char c in number)
			{
				// Get the current number.
				int cur = int.Parse(c.ToString());
				
				// Double it if true.
				cur *= dbl_this ? 2 : 1;

				// Digit overflow.
				if (cur > 9)
					cur -= 9;

				// Add current calulation to sum.
				sum += cur;

				// Toggle doubling on every second digit.
				dbl_this = !dbl_this;
			}

			// Check if we have a multiple of ten. This indicates a valid number.
			if (sum % 10 != 0)
			{
				// Invalid checksum
				numberType = NumberTypes.Invalid;
			}
		}

		private enum NumberTypes
		{
			Short,
			Long,
			Invalid
		}

        private static SwedishSSNValidator Parse(string Number, bool throwOnError)
		{
			NumberTypes numberType;

			// Each later step runs only if the earlier ones passed, so CheckDate and
			// ValidateCheckSum always see one of the four accepted shapes.
			if ((numberType = CheckFormat(Number)) == NumberTypes.Invalid)
			{
				if (throwOnError)
				{
					throw new FormatException("String is not a correctly formatted social security number");
				}

			}
			else
			{
				CheckDate(Number, ref numberType);

				if (numberType == NumberTypes.Invalid)
				{
					if (throwOnError)
					{
						throw new FormatException("Social security number doesn't contain a valid date");
					}
				}
				else
				{
					ValidateCheckSum(Number, ref numberType);
					if (numberType == NumberTypes.Invalid)
						if (throwOnError)
						{
							throw new FormatException("String is not a valid social security number");
						}

				}

			}


            // The value is built even when invalid, so TryParse callers check IsValid instead of
            // catching an exception.
            return new SwedishSSNValidator(Number, numberType);
		}

		private SwedishSSNValidator(string number, NumberTypes numberType)
		{
			secNumber = number;
			this.numberType = numberType;
		}

		public override string ToString()
		{
			return secNumber;
		}
    }
}
