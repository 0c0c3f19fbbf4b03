/*
 * Marks a task's view-name constant as an interaction point: the presenter that serves the view
 * and the views that can be reached from it.
 */
using System;

namespace Platform.Core.MVP.Core.Configuration.Tasks
{
	[AttributeUsage(AttributeTargets.Field)]
	public class InteractionPointAttribute : Attribute
	{
		private readonly Type m_presenterType;
		private readonly string[] m_arrNavTargets;
		private bool m_blnIsCommonTarget;
		private bool m_blnIsMultiViewIPoint;
		private int m_intNumberOfViewsToCreate;

		public InteractionPointAttribute(Type presenterType, string[] navTargets)
		{
			m_presenterType = presenterType;
			m_arrNavTargets = navTargets ?? new string[0];
		}

		public Type PresenterType
		{
			get { return m_presenterType; }
		}

		public string[] NavTargets
		{
			get { return m_arrNavTargets; }
		}

		/// <summary>
		/// A common target can be reached from every view of the task.
		/// </summary>
		public bool IsCommonTarget
		{
			get { return m_blnIsCommonTarget; }
			set { m_blnIsCommonTarget = value; }
		}

		/// <summary>
		/// The view exists in numbered instances (name plus number), each with its own presenter.
		/// </summary>
		public bool IsMultiViewIPoint
		{
			get { return m_blnIsMultiViewIPoint; }
			set { m_blnIsMultiViewIPoint = value; }
		}

		public int NumberOfViewsToCreate
		{
			get { return m_intNumberOfViewsToCreate; }
			set { m_intNumberOfViewsToCreate = value; }
		}
	}
}
