/*
 * Holds the item kinds to search and the operand joining the parameters, with calls to make values
 * SQL-safe, validate the parameters and clear them.
 */
using Platform.Core.Exceptions;

namespace Platform.Core.Objects
{
    public interface IQueryParameterCollection
    {
        ItemType ItemsToQuery { get; set; }
        QueryOperand OperandBetweenParameters { get; set; }
        void MakeValuesSQLSafe();
        bool ParametersAreValid();
        void Clear();
    }
}
