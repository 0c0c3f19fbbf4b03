/*
 * Six comparison kinds with implicit values 0 through 5 in declared order, so reordering them
 * changes their numbers.
 */
namespace Platform.Core.Validation
{
    public enum ComparisonOperator
    {
        Equal,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        NotEqual
    }
}
