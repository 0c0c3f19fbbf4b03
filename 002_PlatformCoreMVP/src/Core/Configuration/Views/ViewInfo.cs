/*
 * One view a task can show: its name, the class that implements it and, for an instance of a
 * multi-instance view, its number.
 */
using System;

namespace Platform.Core.MVP.Core.Configuration.Views
{
	public class ViewInfo
	{
		private string m_strViewName;
		private readonly Type m_viewType;
		private int m_intViewNumber;

		public ViewInfo(string viewName, Type viewType)
		{
			m_strViewName = viewName;
			m_viewType = viewType;
		}

		public ViewInfo(string viewName, Type viewType, int viewNumber) : this(viewName, viewType)
		{
			m_intViewNumber = viewNumber;
		}

		public string ViewName
		{
			get { return m_strViewName; }
			set { m_strViewName = value; }
		}

		public Type ViewType
		{
			get { return m_viewType; }
		}

		public int ViewNumber
		{
			get { return m_intViewNumber; }
			set { m_intViewNumber = value; }
		}
	}
}
