/*
 * Finds imported documents that may be the missing documents of workflow items. Each document of
 * an import batch is scored against every missing-document placeholder of the open workflow items
 * by the rules of MatchingRules.xml: a rule that holds adds its MatchingPoints, and a mandatory rule
 * that fails rules the pair out. A pair whose points reach the probable-match threshold, or whose
 * mandatory rules all hold when the file says that is enough, is a match, and the document is
 * proposed to the workflow item as a possible match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Platform.Core.Server;
using Platform.Core.SQL;

namespace Platform.Core.Objects
{
    public class ItemMatching : IItemMatching
    {
        #region members

        private int m_intMissingDocuments;
        private int m_intPossibleMatchesFound;

        #endregion

        public ItemMatching()
        {
        }

        #region IItemMatching Members

        /// <summary> Number of missing documents that the last run compared against </summary>
        public int MissingDocuments
        {
            get { return m_intMissingDocuments; }
        }

        /// <summary> Number of possible matches that the runs proposed </summary>
        public int PossibleMatchesFound
        {
            get { return m_intPossibleMatchesFound; }
        }

        public void RunMatches(IDBInfo dbinfo, List<int> batchIDs)
        {
            foreach (int intBatchID in batchIDs)
                RunMatches(dbinfo, intBatchID);
        }

        /// <summary> Matches every document of the batch against the missing documents </summary>
        public void RunMatches(IDBInfo dbinfo, int batchID)
        {
            using (SqlConnection connection = new SqlConnection(dbinfo.ConnectionString))
                RunMatches(connection, null, batchID);
        }

        /// <summary> Matches one document against the missing documents; true when it matched any </summary>
        public bool RunMatch(IDBInfo dbinfo, IDocument documentToMatch)
        {
            using (SqlConnection connection = new SqlConnection(dbinfo.ConnectionString))
                return RunMatch(connection, null, documentToMatch);
        }

        #endregion

        /// <summary>
        /// Scores the document against the missing document. A failed mandatory rule means no
        /// match; otherwise the points must reach the probable-match threshold, unless all
        /// mandatory rules held and the rules accept that as a match.
        /// </summary>
        public static bool MatchDocuments(IDocument doc, Document missingDoc, MatchingRules rules)
        {
            int intPoints = 0;
            bool blnAnyMandatory = false;

            foreach (MatchingRule rule in rules)
            {
                blnAnyMandatory |= rule.Mandatory;
                if (RuleHolds(rule, doc, missingDoc))
                    intPoints += rule.MatchingPoints;
                else if (rule.Mandatory)
                    return false;
            }

            if (rules.ValidIfAllMandatory && blnAnyMandatory)
                return true;
            return rules.Count > 0 && intPoints >= rules.ProbableMatchThreshold;
        }

        #region private

        private void RunMatches(SqlConnection connection, SqlTransaction transaction, int batchID)
        {
            bool blnTransactionBegunHere;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out blnTransactionBegunHere);

            DataTable dtDocuments = ServerSide.GetDocumentsByBatchID(connection, transaction, batchID);
            List<Document> lstMissingDocuments = GetMissingDocuments(connection, transaction);
            MatchingRules objRules = new MatchingRules();

            foreach (DataRow row in dtDocuments.Rows)
                MatchDocument(connection, transaction, ServerSide.CreateDocumentsFromDataRow(connection, transaction, row), lstMissingDocuments, objRules);

            if (blnTransactionBegunHere)
                transaction.Commit();
        }

        private bool RunMatch(SqlConnection connection, SqlTransaction transaction, IDocument documentToMatch)
        {
            bool blnTransactionBegunHere;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out blnTransactionBegunHere);

            bool blnMatched = MatchDocument(connection, transaction, documentToMatch, GetMissingDocuments(connection, transaction), new MatchingRules());

            if (blnTransactionBegunHere)
                transaction.Commit();
            return blnMatched;
        }

        /// <summary> The missing documents, each with the workflow item it belongs to </summary>
        private static List<Document> GetMissingDocuments(SqlConnection connection, SqlTransaction transaction)
        {
            List<Document> lstMissingDocuments = ServerSide.GetMissingDocuments(connection, transaction);
            foreach (Document missingDoc in lstMissingDocuments)
                missingDoc.ParentWFItems = new List<WFItem> { ServerSide.GetWFItemByMissingDocumentID(connection, transaction, missingDoc.ID) };
            return lstMissingDocuments;
        }

        private bool MatchDocument(SqlConnection connection, SqlTransaction transaction, IDocument doc, List<Document> missingDocuments, MatchingRules rules)
        {
            m_intMissingDocuments = missingDocuments.Count;
            List<int> lstProposedWFItemIDs = new List<int>();

            foreach (Document missingDoc in missingDocuments)
            {
                WFItem wfItem = missingDoc.ParentWFItems[0];
                if (lstProposedWFItemIDs.Contains(wfItem.ID) || !MatchDocuments(doc, missingDoc, rules))
                    continue;

                ServerSide.AddPossibleMatchedDocumentToWFItem(connection, transaction, wfItem.ID, doc.ID);
                lstProposedWFItemIDs.Add(wfItem.ID);
                m_intPossibleMatchesFound++;
            }
            return lstProposedWFItemIDs.Count > 0;
        }

        private static bool RuleHolds(MatchingRule rule, IDocument doc, Document missingDoc)
        {
            switch (rule.RuleType)
            {
                case RuleTypes.CustomDataEX:
                    return SameText(GetCustomDataEXValue(doc, rule.CustomDataEXID), GetCustomDataEXValue(missingDoc, rule.CustomDataEXID));
                case RuleTypes.DocumentTitle:
                    return SameText(doc.DocumentTitle, missingDoc.DocumentTitle);
                case RuleTypes.WFItemID:
                    // The document names the workflow item in its custom data column.
                    string strWFItemID = GetCustomDataEXValue(doc, rule.CustomDataEXID);
                    if (missingDoc.ParentWFItems != null)
                        foreach (WFItem wfItem in missingDoc.ParentWFItems)
                            if (wfItem != null && SameText(strWFItemID, wfItem.ID.ToString()))
                                return true;
                    return false;
                default:
                    return false;
            }
        }

        private static string GetCustomDataEXValue(IDocument doc, int columnID)
        {
            if (doc.CustomDataEXs != null)
                foreach (CustomDataEX customData in doc.CustomDataEXs)
                    if (customData.ColumnID == columnID)
                        return customData.Value;
            return null;
        }

        /// <summary> Equal texts, ignoring case and surrounding blanks; empty texts never match </summary>
        private static bool SameText(string first, string second)
        {
            if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                return false;
            return string.Equals(first.Trim(), second.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
