/*
 * Builds a list of record-matching rules, plus three match-wide settings, from a MatchingRules.xml
 * file kept beside the assembly. All loading happens in the constructor, so each new instance
 * reads the file once, and its list and thresholds reflect the file as it was then. The root
 * element supplies the full-match and probable-match thresholds and the all-mandatory flag. Every
 * Rule element becomes one MatchingRule, added in document order. A missing file leaves an empty
 * list, thresholds of zero and the flag false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;

namespace Platform.Core.Objects
{
    [Serializable()]
    public class MatchingRules : List<MatchingRule>, IMatchingRules, IXmlSerializable
    {
        #region Fields

        // XML element names
        private const string STR_XMLELEM_MatchingRules = "MatchingRules";
        private const string STR_MATCHFILE_RULENODES = @"//Rule";
        private const string STR_MatchingRulesxml = @"MatchingRules.xml";

        // XML attribute names
        private const string STR_XMLATTR_Ismandatory = "ismandatory";
        private const string STR_XMLATTR_Customdataid = "customdataid";
        private const string STR_XMLATTR_MatchingPoints = "matchingpoints";
        private const string STR_XMLATTR_FullMatchThreshold = "fullmatchthreshold";
        private const string STR_XMLATTR_ProbableMatchThreshold = "probablematchthreshold";
        private const string STR_XMLATTR_AllMandatoryValid = "allmandatoryvalidation";
        private const string STR_XMLATTR_Ruletype = "ruletype";

        // Match threshold information
        private int m_intFullMatchThreshold = 0;
        private bool m_blnValidIfAllMandatory = false;
        private int m_intProbableMatchThreshold = 0;
        #endregion

        #region Constructors, Finalizers

        public MatchingRules()
        {            
            LoadXMLMatchingFile();
        }        
                
        #endregion

        #region Properties

        public int FullMatchThreshold
        {
            get { return m_intFullMatchThreshold; }
        }
        public int ProbableMatchThreshold
        {
            get { return m_intProbableMatchThreshold; }
        }

        public bool ValidIfAllMandatory
        {
            get { return m_blnValidIfAllMandatory; }
        }

        #endregion

        #region Methods

        private void LoadXMLMatchingFile()
        {
            XmlDocument doc = null;           
            string strMatchingFilePath = string.Empty;

            // The file is looked for in the directory of the assembly returned by
            // GetCallingAssembly.
            string strAssemblyLocation = Assembly.GetCallingAssembly().Location;

            if (strAssemblyLocation != null)
            {
                FileInfo finfAssemblyLocation = new FileInfo(strAssemblyLocation);

                if (finfAssemblyLocation.Directory != null)
                    strMatchingFilePath = finfAssemblyLocation.Directory.FullName;
            }
            else
            {
                return;
            }

            string fullPath = Path.Combine(strMatchingFilePath, STR_MatchingRulesxml);

            // The list is cleared before the existence check, so a missing file leaves the list
            // empty.
            this.Clear();
            
            if (File.Exists(fullPath) == false)
            {
                return;
            }

            doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(fullPath);

            // Unlike the per-rule attributes, these three are required. A missing root element or
            // attribute throws NullReferenceException, and a value Convert cannot parse (for
            // example "yes" for the flag or "abc" for a threshold) throws FormatException; both
            // escape the constructor.
            m_blnValidIfAllMandatory = Convert.ToBoolean(doc.SelectSingleNode(STR_XMLELEM_MatchingRules).Attributes[STR_XMLATTR_AllMandatoryValid].Value);
            m_intFullMatchThreshold = Convert.ToInt32(doc.SelectSingleNode(STR_XMLELEM_MatchingRules).Attributes[STR_XMLATTR_FullMatchThreshold].Value);
            m_intProbableMatchThreshold = Convert.ToInt32(doc.SelectSingleNode(STR_XMLELEM_MatchingRules).Attributes[STR_XMLATTR_ProbableMatchThreshold].Value);
          
            // The leading // selects Rule elements at any depth, not only children of the root.
            XmlNodeList ruleNodes = doc.SelectNodes(STR_MATCHFILE_RULENODES);
           
           
            if (ruleNodes != null)
            {
                for (int i = 0; i < ruleNodes.Count; i++)
                {
                    bool isMandatory = false;
                    int customDataID = 0;
                    int documentMatchingPoints = 0;
                    string rulrType = string.Empty;
                    RuleTypes sRuleTypes = RuleTypes.CustomDataEX;

                    // Each rule attribute is optional, and an absent one keeps the default set
                    // above: not mandatory, custom data ID 0, zero points and rule type
                    // CustomDataEX.
                    if (ruleNodes[i].Attributes[STR_XMLATTR_Ismandatory] != null)
                        isMandatory = Convert.ToBoolean(ruleNodes[i].Attributes[STR_XMLATTR_Ismandatory].Value);

                    if(ruleNodes[i].Attributes[STR_XMLATTR_Customdataid] != null)
                        customDataID = Convert.ToInt32(ruleNodes[i].Attributes[STR_XMLATTR_Customdataid].Value);

                    if (ruleNodes[i].Attributes[STR_XMLATTR_MatchingPoints] != null)
                        documentMatchingPoints = Convert.ToInt32(ruleNodes[i].Attributes[STR_XMLATTR_MatchingPoints].Value);

                    if (ruleNodes[i].Attributes[STR_XMLATTR_Ruletype] != null)
                        rulrType = ruleNodes[i].Attributes[STR_XMLATTR_Ruletype].Value;

                    // These are substring checks run in sequence, so the last one that matches
                    // wins: "wfitem" beats "document", which beats "data". For example,
                    // "DocumentData" lowercases to a string containing both "data" and "document"
                    // and ends as DocumentTitle, while unrecognised text stays CustomDataEX.
                    if (rulrType.ToLower().Contains("data"))
                        sRuleTypes = RuleTypes.CustomDataEX;

                    if (rulrType.ToLower().Contains("document"))
                        sRuleTypes = RuleTypes.DocumentTitle;

                    if (rulrType.ToLower().Contains("wfitem"))
                        sRuleTypes = RuleTypes.WFItemID;

                    MatchingRule matchRule = new MatchingRule(isMandatory, customDataID, documentMatchingPoints,sRuleTypes);
                    Add(matchRule);
                }
            }
            
        }
        #endregion

        #region IXmlSerializable Members

        // Over a service the rules travel whole, as PlatformCoreObject's do, in place of a list whose
        // deserializer adds the sender's rules to those that the receiver's constructor has read.
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void WriteXml(XmlWriter writer)
        {
            MemoryStream objStream = new MemoryStream();
            new BinaryFormatter().Serialize(objStream, this);
            byte[] arrData = Compression.ByteArrayCompression.CompressByteArray(objStream.ToArray());
            writer.WriteBase64(arrData, 0, arrData.Length);
        }

        public void ReadXml(XmlReader reader)
        {
            byte[] arrData = Convert.FromBase64String(reader.ReadElementContentAsString());
            MatchingRules objRules = (MatchingRules)new BinaryFormatter().Deserialize(new MemoryStream(Compression.ByteArrayCompression.DecompressByteArray(arrData)));
            Clear();
            AddRange(objRules);
            m_intFullMatchThreshold = objRules.m_intFullMatchThreshold;
            m_intProbableMatchThreshold = objRules.m_intProbableMatchThreshold;
            m_blnValidIfAllMandatory = objRules.m_blnValidIfAllMandatory;
        }
        #endregion

       
    }
}
