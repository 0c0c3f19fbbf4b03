/*
 * Reads and writes the XML manifest for an application update, holding the main assembly's name,
 * version and date plus one AssemblyFile entry per listed file. An instance is filled either from
 * the main assembly on disk or by parsing manifest XML from a string, stream or document. The
 * string and stream loaders clear the list, parse the text into an XmlDocument and hand it to the
 * node loader, which reads the root attributes and every File element. SaveUpdateFile writes the
 * same element and attribute names back, so a saved file can be loaded again, and AssemblyVersion
 * turns the four-part version string into one comparable number.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Diagnostics;

using Platform.Core;

namespace Platform.Core.ApplicationUpdater
{
    public class UpdateFile : List<AssemblyFile>
    {
        /// <summary>
        /// Format used for both dates when saving; reading goes through
        /// Converters.DateTimeConverter.Parse instead.
        /// </summary>
        private const string STR_SWEDISH_DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// XPath that selects every File element anywhere in the document, not only the direct
        /// children of the root.
        /// </summary>
        private const string STR_XMLNODE_FILES = "//File";
        private const string STR_XMLELEM_ApplicationUpdate = "ApplicationUpdate";
        private const string STR_XMLELEM_File = "File";
        private const string STR_XMLATTR_AssemblyName = "assemblyname";
        private const string STR_XMLATTR_AssemblyVersion = "assemblyversion";
        private const string STR_XMLATTR_AssemblyDate = "assemblydate";
        private const string STR_XMLATTR_FileName = "filename";
        private const string STR_XMLATTR_FileDirectory = "filedirectory";
        private const string STR_XMLATTR_FileVersion = "fileversion";
        private const string STR_XMLATTR_FileDate = "filedate";
        private const string STR_XMLATTR_FileProcess = "process";
        private const string STR_XMLATTR_FileComment = "comment";

        /// <summary>
        /// The main assembly fields keep these defaults when the file-based constructor finds no
        /// file.
        /// </summary>
        DateTime m_datMainAssemblyDate = DateTime.MinValue;
        string m_strMainAssemblyName = string.Empty;
        string m_strMainAssemblyVersionString = string.Empty;



        /// <summary>
        /// Takes the name and last write time from the file and builds the version from its file
        /// version resource; the file list starts empty.
        /// </summary>
        public UpdateFile(FileInfo mainAssemblyFileInfo)
        {
            // A missing file leaves the defaults, so AssemblyVersion then returns 0 and
            // AssemblyDate is DateTime.MinValue.
            if (!mainAssemblyFileInfo.Exists) return;

            m_strMainAssemblyName = mainAssemblyFileInfo.Name;
            m_datMainAssemblyDate = mainAssemblyFileInfo.LastWriteTime;

            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(mainAssemblyFileInfo.FullName);
            m_strMainAssemblyVersionString = fvi.FileMajorPart + "." + fvi.FileMinorPart + "." + fvi.FileBuildPart + "." + fvi.FilePrivatePart;
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="xmlFileContent"></param>
        public UpdateFile(string xmlFileContent)
        {
            // Malformed XML text surfaces here as an XmlException from the loader.
            LoadUpdateFile(xmlFileContent);
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="xmlDoc"></param>
        public UpdateFile(XmlDocument xmlDoc)
        {
            LoadUpdateFile(xmlDoc);
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="xmlStream"></param>
        public UpdateFile(Stream xmlStream)
        {
            LoadUpdateFile(xmlStream);
        }



        public string MainAssemblyName
        {
            get { return m_strMainAssemblyName; }
            set { m_strMainAssemblyName = value; }
        }
        /// <summary>
        /// Gets or sets the main assembly version string
        /// </summary>
        public string MainAssemblyVersionString
        {
            get { return m_strMainAssemblyVersionString; }
            set { m_strMainAssemblyVersionString = value; }
        }
        /// <summary>
        /// Read-only numeric form of the version string via GetVersion; a null or empty string
        /// gives 0, and a malformed one throws from GetVersion.
        /// </summary>
        public long AssemblyVersion
        {
            get
            {
                if (!string.IsNullOrEmpty(m_strMainAssemblyVersionString))
                    return GetVersion(m_strMainAssemblyVersionString);
                return 0;
            }
        }
        /// <summary>
        /// Only the file-based constructor and the loaders set this value, since there is no
        /// setter.
        /// </summary>
        public DateTime AssemblyDate
        {
            get { return m_datMainAssemblyDate; }
        }



        /// <summary>
        /// Save the update file content to the specified fileName
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveUpdateFile(string fileName)
        {
            SaveFile(fileName);
        }



        #region Construction
        #region Load
        /// <summary>
        /// Loads the update file content from the specified stream
        /// </summary>
        /// <param name="xmlFileContent"></param>
        private void LoadUpdateFile(Stream xmlFileContent)
        {
            // Clear drops any entries already in the list, so a load replaces the contents rather
            // than appending to them.
            Clear();

            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver the document does not fetch external DTDs or entities while it
                // loads.
                xDoc.XmlResolver = null;
                xDoc.Load(xmlFileContent);

                LoadUpdateFile(xDoc);
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the update file content from the specified string
        /// </summary>
        /// <param name="xmlFileContent"></param>
        private void LoadUpdateFile(string xmlFileContent)
        {
            Clear();

            try
            {
                // The reader wraps the string so that its own resolver can also be switched off
                // before the document parses.
                StringReader stringReader = new StringReader(xmlFileContent);
                XmlTextReader xReader = new XmlTextReader(stringReader);
                xReader.XmlResolver = null;
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(xReader);

                LoadUpdateFile(xDoc);
            }
            catch (Exception Ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Loads the update file content from the specified xml node
        /// </summary>
        /// <param name="xDoc"></param>
        private void LoadUpdateFile(XmlNode xDoc)
        {
            // SelectSingleNode on the document node with a bare name matches only a root element
            // named ApplicationUpdate; if that element or any of its three attributes is missing,
            // the chained access throws NullReferenceException.
            m_strMainAssemblyName = xDoc.SelectSingleNode(STR_XMLELEM_ApplicationUpdate).Attributes[STR_XMLATTR_AssemblyName].Value;
            m_strMainAssemblyVersionString = xDoc.SelectSingleNode(STR_XMLELEM_ApplicationUpdate).Attributes[STR_XMLATTR_AssemblyVersion].Value;
            m_datMainAssemblyDate = Converters.DateTimeConverter.Parse(xDoc.SelectSingleNode(STR_XMLELEM_ApplicationUpdate).Attributes[STR_XMLATTR_AssemblyDate].Value);

            XmlNodeList nl = xDoc.SelectNodes(STR_XMLNODE_FILES);
            if (nl != null)
            {
                for (int i = 0; i < nl.Count; i++)
                {
                    // Every File attribute is optional and a missing one keeps these defaults: no
                    // process attribute means UpdateProcess.Unchanged, and no filedate means
                    // DateTime.MinValue.
                    string _Filename = string.Empty;
                    string _FileDirecory = string.Empty;
                    string _VersionString = string.Empty;
                    DateTime _FileDate = DateTime.MinValue;
                    UpdateProcess _updateprocess = UpdateProcess.Unchanged;
                    string _Comment = string.Empty;


                    if (nl[i].Attributes[STR_XMLATTR_FileName] != null)
                        _Filename = nl[i].Attributes[STR_XMLATTR_FileName].Value;

                    if (nl[i].Attributes[STR_XMLATTR_FileDirectory] != null)
                        _FileDirecory = nl[i].Attributes[STR_XMLATTR_FileDirectory].Value;

                    if (nl[i].Attributes[STR_XMLATTR_FileVersion] != null)
                        _VersionString = nl[i].Attributes[STR_XMLATTR_FileVersion].Value;

                    if (nl[i].Attributes[STR_XMLATTR_FileDate] != null)
                        _FileDate = Converters.DateTimeConverter.Parse(nl[i].Attributes[STR_XMLATTR_FileDate].Value);

                    if (nl[i].Attributes[STR_XMLATTR_FileComment] != null)
                        _Comment = nl[i].Attributes[STR_XMLATTR_FileComment].Value;

                    if (nl[i].Attributes[STR_XMLATTR_FileProcess] != null)
                        _updateprocess = (UpdateProcess)Convert.ToInt32(nl[i].Attributes[STR_XMLATTR_FileProcess].Value);

                    AssemblyFile file = new AssemblyFile(_Filename, _FileDirecory, _VersionString, _FileDate, _updateprocess, _Comment);
                    // Entries are added in document order, and SaveFile writes them back in that
                    // order.
                    Add(file);
                }
            }
        }
        #endregion
        #region Save
        /// <summary>
        /// Saves the file to the file system
        /// </summary>
        /// <param name="fileName"></param>
        private void SaveFile(string fileName)
        {
            // Builds the document from scratch: the declaration, then the root with the main
            // assembly attributes, then one File element per entry in list order.
            XmlDocument xDoc = new XmlDocument();
            XmlNode node = xDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xDoc.AppendChild(node);

            XmlNode root = xDoc.CreateElement(STR_XMLELEM_ApplicationUpdate);
            XmlAttribute attr = xDoc.CreateAttribute(STR_XMLATTR_AssemblyName);
            attr.Value = m_strMainAssemblyName;
            root.Attributes.Append(attr);
            attr = xDoc.CreateAttribute(STR_XMLATTR_AssemblyVersion);
            attr.Value = m_strMainAssemblyVersionString;
            root.Attributes.Append(attr);
            attr = xDoc.CreateAttribute(STR_XMLATTR_AssemblyDate);
            // Dates are written in the yyyy-MM-dd HH:mm:ss shape, so seconds are kept but
            // fractions of a second are dropped.
            attr.Value = m_datMainAssemblyDate.ToString(STR_SWEDISH_DATE_FORMAT);
            root.Attributes.Append(attr);

            xDoc.AppendChild(root);

            foreach (AssemblyFile f in this)
            {
                XmlNode fileElem = xDoc.CreateElement(STR_XMLELEM_File);

                attr = xDoc.CreateAttribute(STR_XMLATTR_FileName);
                attr.Value = f.Filename;
                fileElem.Attributes.Append(attr);

                attr = xDoc.CreateAttribute(STR_XMLATTR_FileDirectory);
                attr.Value = f.FileDirectory;
                fileElem.Attributes.Append(attr);

                attr = xDoc.CreateAttribute(STR_XMLATTR_FileVersion);
                attr.Value = f.VersionString;
                fileElem.Attributes.Append(attr);

                attr = xDoc.CreateAttribute(STR_XMLATTR_FileDate);
                attr.Value = f.FileDate.ToString(STR_SWEDISH_DATE_FORMAT);
                fileElem.Attributes.Append(attr);

                attr = xDoc.CreateAttribute(STR_XMLATTR_FileProcess);
                // Stored as the enum's integer value, so the loader's Convert.ToInt32 cast reads
                // it back to the same member.
                attr.Value = ((int)f.HowToUpdate).ToString();
                fileElem.Attributes.Append(attr);

                attr = xDoc.CreateAttribute(STR_XMLATTR_FileComment);
                attr.Value = f.Comment;
                fileElem.Attributes.Append(attr);

                // The root was appended above, so DocumentElement is that root and every File
                // element goes under it.
                if (xDoc.DocumentElement != null)
                    xDoc.DocumentElement.AppendChild(fileElem);
            }
            // Save replaces any existing file at that path.
            xDoc.Save(fileName);
        }
        #endregion
        #endregion
        #region Logic
        /// <summary>
        /// Converts a four part version string to a comparable number
        /// </summary>
        /// <param name="versionString"></param>
        /// <returns></returns>
        private static long GetVersion(string versionString)
        {
            string[] versions = versionString.Split('.');
            string tmp = string.Format("{0:00000}{1:00000}{2:00000}{3:00000}", int.Parse(versions[0]), int.Parse(versions[1]), int.Parse(versions[2]), int.Parse(versions[3]));
            return long.Parse(tmp);
        }
        #endregion

    }
}
