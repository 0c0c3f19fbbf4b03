using System;
using System.IO;

namespace Platform.Core.ExtendedIO
{
    /// <summary>
    /// File-system helpers beyond System.IO.
    /// </summary>
    public static class ExtendedFileSystemInfo
    {
        /// <summary>
        /// A path in the temporary folder for a new file named after the current date and time,
        /// with the given extension (for example "TIF").
        /// </summary>
        public static string GetTemporaryFileDate(string extension)
        {
            return Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("yyyyMMddHHmmssfff") + "." + extension);
        }
    }
}
