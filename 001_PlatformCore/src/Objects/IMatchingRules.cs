/*
 * Exposes the full-match and probable-match thresholds plus the ValidIfAllMandatory flag.
 */
using Platform.Core.Data;

namespace Platform.Core.Objects
{
    public interface IMatchingRules
       
    {
        int FullMatchThreshold { get;}
        int ProbableMatchThreshold { get; }
        bool ValidIfAllMandatory { get; }
        
    }
}
