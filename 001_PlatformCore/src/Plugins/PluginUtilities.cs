/*
 * Finds and loads plugin assemblies. Two lookup families exist, one matching a plugin interface
 * Type and one matching a PluginType value. The folder scans call FileContainsPlugins, which calls
 * GetPlugins, and GetPlugins loads the file with Assembly.LoadFile and inspects each type for a
 * PluginAttribute. GetPluginInfo and GetPluginInfos build PluginInfo records from the same
 * inspection, and GetPlugin creates an instance through Activator.CreateInstanceFrom. A file that
 * is not a valid assembly is skipped by catching BadImageFormatException, while other load errors
 * reach the caller. Every assembly loaded this way stays loaded in the current AppDomain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Remoting;

namespace Platform.Core.Plugins
{
	/// <summary>
	/// Utility class for interacting with plugins
	/// </summary>
	public static class PluginUtilities
	{
		/// <summary>
		/// <para>Gets a list of the dlls in the <paramref name="folder"/> that match <paramref name="SearchPattern"/> and have plugin classes that implement <paramref name="pluginInterFaceType"/>.</para>
		/// </summary>
		/// <param name="folder">The folder which will be searched.</param>
		/// <param name="SearchPattern">The search pattern which will be used. For example: "*.dll".</param>
		/// <param name="pluginInterFaceType">The plugin interface type which must be implemented by a class for it to be considered a plugin.</param>
		/// <returns>A list of the valid plugin files.</returns>
		public static List<FileInfo> GetPluginFileList(string folder, string SearchPattern, Type pluginInterFaceType)
		{
			List<FileInfo> files = new List<FileInfo>();
			// A missing folder gives an empty list, not null.
			if (!Directory.Exists(folder)) return files;
			string fileName;
			// Subfolders are searched too, and only files matching SearchPattern are examined.
			foreach (string file in Directory.GetFiles(folder, SearchPattern, SearchOption.AllDirectories))
			{
				fileName = file;
				if (FileContainsPlugins(fileName, pluginInterFaceType)) files.Add(new FileInfo(fileName));
			}
			return files;
		}

        /// <summary>
        /// <para>Gets a list of the dlls that match the <paramref name="pluginType"/> and have plugin classes that implement the interface specified in the <paramref name="pluginType"/>.</para>
        /// </summary>
        /// <param name="folder">The folder which will be searched.</param>
        /// <param name="pluginType">The type of the plugin that will be searched for.</param>
        /// <returns>A list of the valid plugin files.</returns>
        public static List<FileInfo> GetPluginFileList(string folder, PluginType pluginType)
        {
            List<FileInfo> files = new List<FileInfo>();
            if (!Directory.Exists(folder)) return files;
            string fileName;
            // Unlike the other overload, only the top folder is read and every file is tried
            // regardless of extension. Files that are not assemblies are dropped through the
            // BadImageFormatException catch in GetPlugins.
            foreach (string file in Directory.GetFiles(folder))
            {
                fileName = file;
                if (FileContainsPlugins(fileName, pluginType)) files.Add(new FileInfo(fileName));
            }
            return files;
        }

        /// <summary>
        /// Checks if the specified filename has plugin classes that are of the specific PluginInterfaceType.
        /// </summary>
        /// <param name="filename">The file which will be searched.</param>
        /// <param name="pluginInterFaceType">The plugin interface type which must be implemented by a class for it to be considered a plugin.</param>
        /// <returns>True if contains specified plugin type.</returns>
		public static bool FileContainsPlugins(string filename, Type pluginInterFaceType)
		{
			// Existence is checked here even though GetPlugins checks again, so a missing file
			// returns false without building a list.
			if (!File.Exists(filename)) return false;
			List<string> aPlugins = GetPlugins(filename, pluginInterFaceType);
			return (aPlugins.Count != 0);
		}

        /// <summary>
        /// Checks if the specified filename has plugin classes that are of the specific PluginType.
        /// </summary>
        /// <param name="filename">The file which will be searched.</param>
        /// <param name="pluginType">The plugin type.</param>
        /// <returns>True if contains specified plugin type.</returns>
        public static bool FileContainsPlugins(string filename, PluginType pluginType)
        {
            if (!File.Exists(filename)) return false;
            List<string> aPlugins = GetPlugins(filename, pluginType);
            return (aPlugins.Count != 0);
        }

        /// <summary>
        /// Returns a list of the plugins in a file that are of the specific PluginType
        /// </summary>
        /// <param name="filename">The file to search for the plugins in.</param>
        /// <param name="pluginInterFaceType">Type of the plugin inter face.</param>
        /// <returns>A list of plugin classes</returns>
		public static List<string> GetPlugins(string filename, Type pluginInterFaceType)
		{

			List<string> aPlugins = new List<string>();
			if (!File.Exists(filename)) return aPlugins;
			try
			{
				// Only BadImageFormatException is caught, so failures from GetTypes or dependency
				// loading propagate to the caller.
				Assembly aSemblance = Assembly.LoadFile(filename);
				foreach(System.Type uneType in aSemblance.GetTypes())
				{
					System.Type[] unInterface = uneType.GetInterfaces();
					foreach(System.Type uneInterface in unInterface)
					{
						// inherit is true, so a PluginAttribute declared on a base class also
						// qualifies the derived type.
						object[] oAttribs = uneType.GetCustomAttributes(typeof(PluginAttribute),true);
						if (oAttribs.Length > 0)
						{						
							// Interfaces match on the simple Name only. If a type implements
							// IPlugin from two namespaces, it is listed twice.
							if (uneInterface.Name == pluginInterFaceType.Name)
							{
								aPlugins.Add(uneType.FullName);
							}
						}
					}
				}
			}
			catch (BadImageFormatException) {}
			return aPlugins;
		}


        /// <summary>
        /// Returns a list of the plugins in a file that are of the specific PluginType
        /// </summary>
        /// <param name="filename">The file to search for the plugins in.</param>
        /// <param name="pluginType">Type of the plugin.</param>
        /// <returns>A list of plugin classes</returns>
        public static List<string> GetPlugins(string filename, PluginType pluginType)
        {
            List<string> aPlugins = new List<string>();
            if (!File.Exists(filename)) return aPlugins;
            try
            {
                Assembly aSemblance = Assembly.LoadFile(filename);
                foreach (System.Type uneType in aSemblance.GetTypes())
                {
                    System.Type[] unInterface = uneType.GetInterfaces();
                    foreach (System.Type uneInterface in unInterface)
                    {
                        // A plugin class implements its plugin interface; the first one lists the type once.
                        if (uneInterface == unInterface[0])
                        {
                            object[] oAttribs = uneType.GetCustomAttributes(typeof(PluginAttribute), true);
                            if (oAttribs.Length > 0)
                            {
                                // Every PluginAttribute on the type is compared, so a type
                                // carrying two attributes that both equal pluginType is listed
                                // twice.
                                foreach (PluginAttribute attrib in oAttribs)
                                {
                                    if (attrib.Type == pluginType)
                                        aPlugins.Add(uneType.FullName);
                                }
                            }
                        }
                    }
                }
            }
            catch (BadImageFormatException) { }
            return aPlugins;
        }

        /// <summary>
        /// Returns the PluginInfo object for the plugin type from the specified file.
        /// </summary>
        /// <param name="filename">The file to search for the plugins in.</param>
        /// <param name="pluginInterFaceType">Type of the plugin inter face.</param>
        /// <returns>The PluginInfo object if the file exists, else null</returns>
		public static PluginInfo GetPluginInfo(string filename, Type pluginInterFaceType)
		{
			if (!File.Exists(filename)) return null;
			// An existing file with no matches, or one that is not an assembly, returns this empty
			// PluginInfo rather than null.
			PluginInfo objReturn = new PluginInfo();
			try
			{
				Assembly aSemblance = Assembly.LoadFile(filename);
				foreach(System.Type uneType in aSemblance.GetTypes())
				{
					// inherit is false here, unlike GetPlugins, so a class whose PluginAttribute
					// sits only on a base class is listed by GetPlugins but not here; only the
					// first attribute is read.
					Attribute[] oAttribs = Attribute.GetCustomAttributes(uneType, typeof(PluginAttribute), false);
					if (oAttribs.Length > 0)
					{
						PluginAttribute objAttrib = (PluginAttribute)oAttribs[0];
						System.Type[] unInterface = uneType.GetInterfaces();
						foreach(System.Type uneInterface in unInterface)
						{
							if (uneInterface.Name == pluginInterFaceType.Name)
							{
								// Every match adds its class name, but PluginName, PluginType and
								// PluginDLLFile are overwritten each time. With classes A then B
								// matching, PluginClasses holds both names while PluginName is
								// "B".
								objReturn.PluginClasses.Add(uneType.FullName);
								objReturn.PluginDLLFile = filename;
								objReturn.PluginName = uneType.Name;
								objReturn.PluginType = objAttrib.Type;
							}
						}
					}
				}
			}
			catch (BadImageFormatException) {}
			return objReturn;
		}

        /// <summary>
        /// Retrieves a list of the PluginInfo objects of the plugins of specific type in the specified file.
        /// </summary>
        /// <param name="filename">The file to search for the plugins in.</param>
        /// <param name="pluginInterFaceType">Type of the plugin inter face.</param>
        /// <returns>A list of the PluginInfo objects of the matching plugins in the file, or null if the file does not exist</returns>
		public static List<PluginInfo> GetPluginInfos(string filename, Type pluginInterFaceType)
		{
			// Null means the file is missing, while an empty list means it exists but has no
			// matching plugins or is not an assembly.
			if (!File.Exists(filename)) return null;
			List<PluginInfo> aReturn = new List<PluginInfo>();
			try
			{
				Assembly aSemblance = Assembly.LoadFile(filename);
				foreach(System.Type uneType in aSemblance.GetTypes())
				{
					Attribute[] oAttribs = Attribute.GetCustomAttributes(uneType, typeof(PluginAttribute), false);
					if (oAttribs.Length > 0)
					{
						PluginAttribute objAttrib = (PluginAttribute)oAttribs[0];
						System.Type[] unInterface = uneType.GetInterfaces();
						foreach(System.Type uneInterface in unInterface)
						{
							if (uneInterface.Name == pluginInterFaceType.Name)
							{
								// One PluginInfo is built per matching type and interface pair, so
								// each record lists a single class.
								PluginInfo objReturn = new PluginInfo();
								objReturn.PluginClasses.Add(uneType.FullName);
								objReturn.PluginDLLFile = filename;
								objReturn.PluginName = uneType.Name;
								objReturn.PluginType = objAttrib.Type;
								aReturn.Add(objReturn);
							}
						}
					}
				}
			}
			catch (BadImageFormatException) {}
			return aReturn;
		}

        /// <summary>
        /// Gets an instance of the plugin from the specified file, and invokes that class to create an instance of that class.
        /// </summary>
        /// <typeparam name="T">The plugin that is to be retrieved.</typeparam>
        /// <param name="filename">The file to search for the plugins in.</param>
        /// <param name="className">Name of the class.</param>
        /// <param name="pluginType">Type of the plugin.</param>
        /// <returns></returns>
		public static T GetPlugin<T>(string filename, string className, T pluginType)
		{

			// The pluginType argument serves as the fallback result. It is returned when the file
			// is missing, when CreateInstanceFrom returns null, or when the image is invalid.
			if (!File.Exists(filename)) return pluginType;
			try
			{
				// className must be a full type name that can be created from the file. A cast to
				// a type that is not T throws InvalidCastException, which is not caught.
				ObjectHandle aHandle = Activator.CreateInstanceFrom(filename, className);
				if (aHandle != null) return (T)aHandle.Unwrap();
			}
			catch (BadImageFormatException) {}
			return pluginType;
		}

        /// <summary>
        /// Gets the plugin folder.
        /// </summary>
        /// <param name="folderName">Name of the folder.</param>
        /// <returns></returns>
		public static string GetPluginFolder(string folderName)
		{
			// The name is tried first as given, relative to the working directory, then under the
			// application base directory. Example: with no "Plugins" folder in the working
			// directory, BaseDirectory\Plugins is returned, and it is created if it is absent.
			if (Directory.Exists(folderName)) return Path.GetFullPath(folderName);
			// Then try:
			string fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folderName);
			if (Directory.Exists(fullPath)) return fullPath;
			// Then attempt to create:
			try
			{
				Directory.CreateDirectory(fullPath);
				return fullPath;
			}
			catch
			{
				// Any failure to create the folder is swallowed and gives null, so callers must
				// check before using the path.
				return null;
			}
		}
	}
}
