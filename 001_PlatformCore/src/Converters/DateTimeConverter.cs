/*
 * Reads the dates of update manifests and import files, written as "yyyy-MM-dd HH:mm:ss",
 * the same way whatever the machine's culture.
 */
using System;
using System.Globalization;

namespace Platform.Core.Converters
{
    public static class DateTimeConverter
    {
        /// <summary>
        /// Parses the date; throws FormatException if it is not one.
        /// </summary>
        public static DateTime Parse(string value)
        {
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses the date; false, with DateTime.MinValue, if it is not one.
        /// </summary>
        public static bool Parse(string value, out DateTime date)
        {
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }
    }
}
