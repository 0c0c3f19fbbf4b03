/*
 * Whole-file reads and writes for attachments.
 */
using System.IO;

namespace Platform.Core
{
    public static class FileFunctions
    {
        /// <summary>
        /// Reads the whole file.
        /// </summary>
        public static byte[] ReadFile(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Writes the bytes to the file; an existing file is replaced only if overwrite is set.
        /// </summary>
        public static void SaveFile(byte[] fileBytes, string path, bool overwrite)
        {
            using (FileStream objStream = new FileStream(path, overwrite ? FileMode.Create : FileMode.CreateNew))
                objStream.Write(fileBytes, 0, fileBytes.Length);
        }
    }
}
