/*
 * What the engine knows about one task type: its interaction points keyed by view name, the
 * trigger-to-view pairs of each, and the view infos of the views assembly.
 */
using System;
using System.Collections.Generic;
using Platform.Core.MVP.Core.Configuration.Views;

namespace Platform.Core.MVP.Core.Configuration.Tasks
{
	public class TaskInfo
	{
		private ViewInfoCollection m_viewInfos;
		private readonly Dictionary<string, InteractionPointAttribute> m_dicInteractionPoints = new Dictionary<string, InteractionPointAttribute>();
		private readonly Dictionary<string, string> m_dicNavTargets = new Dictionary<string, string>();

		public ViewInfoCollection ViewInfos
		{
			get { return m_viewInfos; }
			set { m_viewInfos = value; }
		}

		public void AddInteractionPoint(string viewName, InteractionPointAttribute interactionPoint, NavTargetAttribute[] navTargets)
		{
			m_dicInteractionPoints[viewName] = interactionPoint;
			foreach (NavTargetAttribute navTarget in navTargets)
				m_dicNavTargets[viewName + "|" + navTarget.TriggerName] = navTarget.ViewName;
		}

		/// <summary>
		/// The interaction point of a view name; a numbered name ("Viewer3") falls back to its
		/// multi-view interaction point ("Viewer"). Null if there is none.
		/// </summary>
		public InteractionPointAttribute GetInteractionPoint(string viewName)
		{
			string strName = GetInteractionPointName(viewName);
			return strName == null ? null : m_dicInteractionPoints[strName];
		}

		public string GetNavTarget(string fromViewName, string triggerName)
		{
			string strViewName;
			m_dicNavTargets.TryGetValue(GetInteractionPointName(fromViewName) + "|" + triggerName, out strViewName);
			return strViewName;
		}

		private string GetInteractionPointName(string viewName)
		{
			InteractionPointAttribute interactionPoint;
			if (string.IsNullOrEmpty(viewName))
				return null;
			if (m_dicInteractionPoints.ContainsKey(viewName))
				return viewName;
			string strName = viewName.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
			if (m_dicInteractionPoints.TryGetValue(strName, out interactionPoint) && interactionPoint.IsMultiViewIPoint)
				return strName;
			return null;
		}

		public bool CanNavigate(string fromViewName, string toViewName)
		{
			InteractionPointAttribute to = GetInteractionPoint(toViewName);
			InteractionPointAttribute from = GetInteractionPoint(fromViewName);
			return to != null && (to.IsCommonTarget || (from != null && Array.IndexOf(from.NavTargets, toViewName) >= 0));
		}
	}
}
