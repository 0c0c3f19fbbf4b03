/*
 * One File entry of an update manifest.
 */
using System;

namespace Platform.Core.ApplicationUpdater
{
    /// <summary>
    /// Read-only record of one manifest entry. Every value is fixed in the constructor and only
    /// exposed through getters, so an entry cannot change after it is read.
    /// </summary>
    public class AssemblyFile
    {
        #region Fields
        readonly string m_strFilename;
        readonly string m_strFileDirectory;
        readonly string m_strVersionString;
        readonly DateTime m_datFileDate;
        /// <summary>
        /// Says what the update does with this file, using the values UpdateProcess defines.
        /// </summary>
        readonly UpdateProcess m_enmHowToUpdate;
        readonly string m_strComment;
        #endregion Fields

        /// <summary>
        /// Values are stored exactly as given, with no checks. A null filename or directory is kept
        /// and surfaces only where a caller uses it.
        /// </summary>
        public AssemblyFile(string filename, string fileDirectory, string versionString, DateTime fileDate, UpdateProcess howToUpdate, string comment)
        {
            m_strFilename = filename;
            m_strFileDirectory = fileDirectory;
            m_strVersionString = versionString;
            m_datFileDate = fileDate;
            m_enmHowToUpdate = howToUpdate;
            m_strComment = comment;
        }

        #region Properties
        public string Filename
        {
            get { return m_strFilename; }
        }

        public string FileDirectory
        {
            get { return m_strFileDirectory; }
        }

        public string VersionString
        {
            get { return m_strVersionString; }
        }

        public DateTime FileDate
        {
            get { return m_datFileDate; }
        }

        public UpdateProcess HowToUpdate
        {
            get { return m_enmHowToUpdate; }
        }

        public string Comment
        {
            get { return m_strComment; }
        }
        #endregion Properties
    }
}
