using System;

namespace Platform.Core.Plugins
{
    /// <summary>
    /// What kind of plugin this is.
    /// PluginType.Executable means this plugin is one that should be run by the server userinterface
    /// PluginType.SQL means this plugin is a SQL SUp
    /// Import means that this is a Import SUp.
    /// </summary>
    [Flags]
    public enum PluginType
    {
        Import = 1,
        Executable = 2,
        SQL = 4,
        Server = 8,
        Client = 16,
        Unknown = 32

    }
}
