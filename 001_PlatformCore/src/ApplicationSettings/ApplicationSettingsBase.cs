/*
 * Uses reflection to find the derived class's public instance properties marked with
 * ApplicationSettingAttribute and turns each into a text line on save and back into its typed
 * value on load. LoadSettings first reads the whole file into a dictionary keyed by section and
 * key, then sets every marked property, falling back to the attribute's default. SaveSettings
 * groups the current values by section and rewrites the file. ToText and FromText are a shared
 * pair, so any property type must round-trip through both. Until LoadSettings runs, the properties
 * hold their type defaults, not the attribute defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Platform.Core.ApplicationSettings
{
    /// <summary>
    /// Base of an application's user settings: the public properties marked with
    /// ApplicationSettingAttribute are saved to and loaded from a per-user file named after the
    /// application, written as [Section] blocks of Key=Value lines. Values may be string, bool,
    /// int, DateTime or Color.
    /// </summary>
    public class ApplicationSettingsBase
    {
        #region Private Fields
        private const string STR_DATEFORMAT = "yyyy-MM-dd HH:mm:ss";
        private readonly string m_strSettingsFile;
        #endregion

        #region Constructors
        public ApplicationSettingsBase(string appName)
        {
            // For appName "Viewer" this is the user's ApplicationData folder plus "Viewer.ini", so
            // each Windows user has a separate file.
            m_strSettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName + ".ini");
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets every setting from the file, or to its default where the file has no value.
        /// </summary>
        public void LoadSettings()
        {
            Dictionary<string, string> dicValues = new Dictionary<string, string>();
            string strSection = string.Empty;
            if (File.Exists(m_strSettingsFile))
            {
                foreach (string strLine in File.ReadAllLines(m_strSettingsFile))
                {
                    // The header test comes first, so "[a=b]" is a section, not a key. Lines
                    // before any header are filed under the empty section, and a line starting
                    // with '=' is skipped.
                    int intEquals = strLine.IndexOf('=');
                    if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                        strSection = strLine.Substring(1, strLine.Length - 2);
                    else if (intEquals > 0)
                        dicValues[strSection + "|" + strLine.Substring(0, intEquals)] = strLine.Substring(intEquals + 1);
                }
            }

            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                ApplicationSettingAttribute setting = GetSetting(property);
                if (setting == null)
                    continue;
                string strValue;
                if (!dicValues.TryGetValue(setting.Section + "|" + setting.Key, out strValue))
                    strValue = setting.DefaultValue as string ?? ToText(setting.DefaultValue);
                // FromText throws on text that does not parse, such as "abc" for an int. That
                // stops the load and leaves the remaining properties unset.
                property.SetValue(this, FromText(strValue, property.PropertyType), null);
            }
        }

        /// <summary>
        /// Writes every setting to the file.
        /// </summary>
        public void SaveSettings()
        {
            Dictionary<string, List<string>> dicSections = new Dictionary<string, List<string>>();
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                ApplicationSettingAttribute setting = GetSetting(property);
                if (setting == null)
                    continue;
                // Lines are gathered per section, so properties of one section need not be
                // declared next to each other.
                if (!dicSections.ContainsKey(setting.Section))
                    dicSections[setting.Section] = new List<string>();
                dicSections[setting.Section].Add(setting.Key + "=" + ToText(property.GetValue(this, null)));
            }

            List<string> lstLines = new List<string>();
            foreach (KeyValuePair<string, List<string>> section in dicSections)
            {
                lstLines.Add("[" + section.Key + "]");
                lstLines.AddRange(section.Value);
            }
            // The whole file is replaced, so any key in it that no property marks is lost.
            File.WriteAllLines(m_strSettingsFile, lstLines.ToArray());
        }
        #endregion

        #region Private Methods
        private static ApplicationSettingAttribute GetSetting(PropertyInfo property)
        {
            return (ApplicationSettingAttribute)Attribute.GetCustomAttribute(property, typeof(ApplicationSettingAttribute));
        }

        private static string ToText(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString(STR_DATEFORMAT, CultureInfo.InvariantCulture);
            if (value is Color)
            {
                Color color = (Color)value;
                // Red becomes "255:0:0:255" (R:G:B:A). An empty colour becomes "", which FromText
                // maps back to Color.Empty.
                return color.IsEmpty ? string.Empty : string.Format("{0}:{1}:{2}:{3}", color.R, color.G, color.B, color.A);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(string text, Type type)
        {
            if (type == typeof(DateTime))
                return DateTime.ParseExact(text, STR_DATEFORMAT, CultureInfo.InvariantCulture);
            if (type == typeof(Color))
            {
                if (text.Length == 0)
                    return Color.Empty;
                string[] arrParts = text.Split(':');
                // The text is stored as R:G:B:A, but FromArgb takes alpha first, so the fourth
                // part goes first. "255:0:0:255" gives FromArgb(255, 255, 0, 0).
                return Color.FromArgb(int.Parse(arrParts[3]), int.Parse(arrParts[0]), int.Parse(arrParts[1]), int.Parse(arrParts[2]));
            }
            // Strings come back unchanged. A bool reads "True"/"False", as ToText wrote it, and an
            // int is parsed with the invariant culture.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
