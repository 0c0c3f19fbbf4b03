/*
 * Checks that ObjectComparison.Compare returns an empty string for objects with equal property
 * values, including list contents, and otherwise describes the first differing value and names the
 * property.
 */
using System.Collections.Generic;
using Xunit;

namespace Platform.Core.Tests
{
    public class ObjectComparisonTests
    {
        public class Case
        {
            public string Title { get; set; }
            public List<string> Tags { get; set; }
        }

        [Fact]
        public void DiffNamesTheFirstDifferentValue()
        {
            Case original = new Case { Title = "Claim", Tags = new List<string> { "car", "glass" } };
            Case same = new Case { Title = "Claim", Tags = new List<string> { "car", "glass" } };
            Case changed = new Case { Title = "Claim", Tags = new List<string> { "car", "tyre" } };

            Assert.Equal(string.Empty, ObjectComparison.Compare(original, same));
            string diff = ObjectComparison.Compare(original, changed);
            // Only the second tag differs, so the report starts with that pair of values and ends
            // with the property name.
            Assert.StartsWith("initialObj value :{glass}, currentObj value : { tyre}", diff);
            Assert.EndsWith(" Tags", diff);
        }
    }
}
