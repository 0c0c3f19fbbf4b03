/*
 * Marks a class as a plug-in and records its plug-in kind, which is fixed when the attribute is
 * built and read back through Type.
 */
using System;


namespace Platform.Core.Plugins
{
    /// <summary>
    /// Custom Attribute for use by plug-in classes. Used to set static information about
    /// plug-ins.
    /// </summary>

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginAttribute : Attribute
    {
        #region Constructor, Fields, and Properties
        /// <summary>
        /// The field is readonly, so the kind cannot change after construction; AttributeUsage
        /// limits the attribute to classes, one per class.
        /// </summary>
        private readonly PluginType m_PluginType;


        /// <summary>
        /// Constructs a new instance of the Plugin Attribute. 
        /// </summary>
        public PluginAttribute()
        {
            // The parameterless form lets a class be tagged without naming a kind, and it then
            // reports PluginType.Unknown.
            m_PluginType = PluginType.Unknown;
        }


        /// <summary>
        /// Constructs a new instance of the Plugin Attribute. 
        /// </summary>
        /// <param name="pluginType">The type of plug-in.</param>
        public PluginAttribute(PluginType pluginType)
        {
            m_PluginType = pluginType;
        }


        /// <summary>
        /// Returns the type of plug-in.
        /// </summary>
        public PluginType Type
        {
            get { return m_PluginType; }
        }

        #endregion

    }
}
