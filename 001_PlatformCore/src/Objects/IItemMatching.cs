/*
 * Declares item-matching runs over one batch ID, a list of batch IDs or a single document, each
 * against an IDBInfo. MissingDocuments and PossibleMatchesFound are counters, and only the
 * single-document call returns a bool.
 */
using System.Collections.Generic;
using Platform.Core.Data;
using Platform.Core.Exceptions;

namespace Platform.Core.Objects
{
    public interface IItemMatching
    {
        int MissingDocuments { get; }
        int PossibleMatchesFound { get; }
        void RunMatches(IDBInfo dbinfo, List<int> batchIDs);
        void RunMatches(IDBInfo dbinfo, int batchID);
        bool RunMatch(IDBInfo dbinfo, IDocument documentToMatch);
    }
}
