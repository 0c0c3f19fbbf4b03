/*
 * Declares one matching rule with its RuleTypes kind, points, Mandatory flag and a custom-data ID.
 * RuleTypes numbers its three kinds starting from 1.
 */
namespace Platform.Core.Objects
{
    public enum RuleTypes
    {
        CustomDataEX = 1,
        DocumentTitle = 2,
        WFItemID = 3
    }
    public interface IMatchingRule
    {
        bool Mandatory { get; set; }
        int CustomDataEXID { get;}
        int MatchingPoints { get; set; }
        RuleTypes RuleType { get; }
    }
}
