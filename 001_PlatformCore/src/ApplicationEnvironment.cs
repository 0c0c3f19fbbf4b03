/*
 * Facts about the running program that the client and the server both need.
 */
using System.IO;
using System.Reflection;

namespace Platform.Core
{
    public static class ApplicationEnvironment
    {
        /// <summary>
        /// The folder that holds Platform.Core.dll, where the plugins are looked for.
        /// </summary>
        public static string GetExecutingAssemblyPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }
}
