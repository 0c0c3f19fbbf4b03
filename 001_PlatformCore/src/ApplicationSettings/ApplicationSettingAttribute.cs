using System;

namespace Platform.Core.ApplicationSettings
{
    /// <summary>
    /// Marks a property of an ApplicationSettingsBase class as a setting stored under a section
    /// and key, with the value it has until one is saved. DateTime defaults are given as
    /// "yyyy-MM-dd HH:mm:ss" and Color defaults as "R:G:B:A" ("" for no colour).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ApplicationSettingAttribute : Attribute
    {
        #region Private Fields
        private readonly string m_strSection;
        private readonly string m_strKey;
        private readonly object m_objDefaultValue;
        #endregion

        #region Constructors
        public ApplicationSettingAttribute(string section, string key, object defaultValue)
        {
            m_strSection = section;
            m_strKey = key;
            m_objDefaultValue = defaultValue;
        }
        #endregion

        #region Public Properties
        public string Section
        {
            get { return m_strSection; }
        }

        public string Key
        {
            get { return m_strKey; }
        }

        public object DefaultValue
        {
            get { return m_objDefaultValue; }
        }
        #endregion
    }
}
