/*
 * Carries one file entry of an import file: the file name and whether the file is to be stored in
 * the database, which only the exact text "1" turns on.
 */
using System;

namespace Platform.Core.ImportExport
{
    public class FileItemEventArgs : EventArgs
    {
        private readonly bool m_blnStoreFileInDB;
        private readonly string m_strFilename;

        public FileItemEventArgs(string storeInDB, string fileName)
        {
            m_blnStoreFileInDB = storeInDB == "1";
            m_strFilename = fileName;
        }

        public string Filename
        {
            get { return m_strFilename; }
        }

        public bool StoreFileInDB
        {
            get { return m_blnStoreFileInDB; }
        }
    }
}
