/*
 * Marks a Web Forms page class as a view of a task, adding the page address of the view to the
 * task type and name kept by the base attribute.
 */
using System;
using Platform.Core.MVP.Core.Configuration.Views;

namespace Platform.Core.MVP.WebForms.Configuration
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class WebFormsViewAttribute : ViewAttribute
    {
        /// <summary>
        /// Null when the parameterless constructor is used and no ViewUrl is named.
        /// </summary>
        private string m_viewUrl;

        public WebFormsViewAttribute(Type taskType, string viewName, string viewUrl) : base(taskType, viewName)
		{
            ViewUrl = viewUrl;
		}

        public WebFormsViewAttribute()
        {
        }

        public string ViewUrl
        {
            get { return m_viewUrl; }
            set { m_viewUrl = value; }
        }
    }
}
