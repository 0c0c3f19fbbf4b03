/*
 * Describes the plugin classes PluginUtilities found in one assembly file.
 */
using System.Collections.Generic;

namespace Platform.Core.Plugins
{
    /// <summary>
    /// A plugin found in a file: its classes, file, name and kind.
    /// </summary>
    public class PluginInfo
    {
        #region Fields
        readonly List<string> m_lstPluginClasses = new List<string>();
        string m_strPluginDLLFile = string.Empty;
        string m_strPluginName = string.Empty;
        PluginType m_enmPluginType = PluginType.Unknown;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Full names of the plugin classes; starts empty.
        /// </summary>
        public List<string> PluginClasses
        {
            get { return m_lstPluginClasses; }
        }

        public string PluginDLLFile
        {
            get { return m_strPluginDLLFile; }
            set { m_strPluginDLLFile = value; }
        }

        public string PluginName
        {
            get { return m_strPluginName; }
            set { m_strPluginName = value; }
        }

        public PluginType PluginType
        {
            get { return m_enmPluginType; }
            set { m_enmPluginType = value; }
        }
        #endregion Properties
    }
}
