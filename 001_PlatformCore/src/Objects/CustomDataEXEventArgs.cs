/*
 * Packages a custom data item and an optional new value for event handlers; both are fixed at
 * construction, and only the handled flag can change afterwards.
 */
using System;


namespace Platform.Core.Objects
{
	public class CustomDataEXEventArgs : EventArgs
	{
		private readonly CustomDataEX m_objCustomDataEX;
		private readonly object       m_objNewValue;
		/// <summary>
		/// Starts false and is set only through EventHandled.
		/// </summary>
		private bool                  m_EventHandled;

		public CustomDataEXEventArgs(CustomDataEX customDataEX, object newValue)
		{
			m_objCustomDataEX = customDataEX;
			m_objNewValue     = newValue;
		}

		/// <summary>
		/// Leaves NewValue null, the same as passing null to the other constructor.
		/// </summary>
		public CustomDataEXEventArgs(CustomDataEX customDataEX)
		{
			m_objCustomDataEX = customDataEX;
			m_objNewValue     = null;
		}

		public CustomDataEX CustomData
		{
			get { return m_objCustomDataEX; }
		}

		public Object NewValue
		{
			get { return m_objNewValue; }
		}

		public bool EventHandled
		{
			get { return m_EventHandled; }
			set { m_EventHandled = value; }
		}
	}

}
