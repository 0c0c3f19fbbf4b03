/*
 * Holds one serializable matching rule. Its point value and mandatory flag can be changed after
 * construction, while the rule type and custom data ID are fixed when the rule is created.
 */
using System;

namespace Platform.Core.Objects
{
    [Serializable]
    public class MatchingRule : IMatchingRule
    {
        private readonly int m_intCustmDataEXID;
        /// <summary>
        /// The parameterless constructor leaves this default in place, so such a rule reports
        /// CustomDataEX as its type and zero as its CustomDataEXID.
        /// </summary>
        private readonly RuleTypes m_enmRuleType = RuleTypes.CustomDataEX;

        public MatchingRule()
        {

        }

        public MatchingRule(bool isMandatory, int customDataExID, int matchingPoints, RuleTypes ruleType)
        {
            Mandatory = isMandatory;
            m_intCustmDataEXID = customDataExID;
            m_enmRuleType = ruleType;
            MatchingPoints = matchingPoints;
        }

        public int MatchingPoints {get ; set;}

        public RuleTypes RuleType
        {
            get
            {
                return m_enmRuleType;
            }
        }
        
        public bool Mandatory { get; set; }

        public int CustomDataEXID
        {
            get
            {
                return m_intCustmDataEXID;
            }
           
        }


    }
}
