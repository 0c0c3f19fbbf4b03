/*
 * Event data raised when an item is to be opened in a viewer, or when items are selected in a
 * list. Both classes fix the item's identity at construction. Only a few flags stay writable, so
 * handlers can report back to the raiser or change how the item is opened. Selection data comes in
 * two shapes: one object with its ID, or a copied list flagged as a multiple selection.
 */
#region using directives

using System;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace Platform.Core.Objects
{
	public class ViewerEventArgs : EventArgs
	{
		private readonly ItemType m_itemType = ItemType.Nothing;
		private readonly int m_intItemID = -1;
		private readonly object m_objItemObject;
		private readonly int m_intViewerNumber;
		private readonly string m_strViewName;
		private bool m_blnHandled;
		private bool m_ForceOpen;
		private ViewerType m_viewerType = ViewerType.ViewerTypeUnknown;

		/// <summary>
		/// For when no loaded object is at hand: ItemObject is null, ViewerType stays
		/// ViewerTypeUnknown and ForceOpen starts false.
		/// </summary>
		public ViewerEventArgs(ItemType itemType, int itemID, int viewerNumber, string viewName)
		{
			m_itemType = itemType;
			m_intItemID = itemID;
			m_intViewerNumber = viewerNumber;
			m_objItemObject = null;
			m_strViewName = viewName;
		}

		public ViewerEventArgs(ItemType itemType, int itemID, object itemObject, int viewerNumber, string viewName)
		{
			m_itemType = itemType;
			m_intItemID = itemID;
			m_objItemObject = itemObject;
			m_intViewerNumber = viewerNumber;
			m_strViewName = viewName;
		}

		public ViewerEventArgs(ItemType itemType, int itemID, object itemObject, int viewerNumber, string viewName, ViewerType viewerType)
		{
			m_itemType = itemType;
			m_intItemID = itemID;
			m_objItemObject = itemObject;
			m_intViewerNumber = viewerNumber;
			m_strViewName = viewName;
			m_viewerType = viewerType;
		}

		public int ItemID
		{
			get { return m_intItemID; }
		}

		public object ItemObject
		{
			get { return m_objItemObject; }
		}

		public ItemType ItemType
		{
			get { return m_itemType; }
		}

		public int ViewerNumber
		{
			get { return m_intViewerNumber; }
		}

		public string ViewName
		{
			get { return m_strViewName; }
		}

		/// <summary>
		/// Writable, unlike the identity fields, so a handler can tell the raiser it took care of
		/// the request.
		/// </summary>
		public bool Handled
		{
			get { return m_blnHandled; }
			set { m_blnHandled = value; }
		}

		public ViewerType ViewerType
		{
			get { return m_viewerType; }
			set { m_viewerType = value; }
		}

		public bool ForceOpen
		{
			get { return m_ForceOpen; }
			set { m_ForceOpen = value; }
		}
	}

	public class SelectedItemEventArgs : EventArgs
	{
		private readonly ItemType m_itemType = ItemType.Nothing;
		/// <summary>
		/// Stays -1 when the list constructor gets a type other than WFItem.
		/// </summary>
		private readonly int m_intItemID = -1;
		private readonly object m_objSelectedObject;
		private readonly int m_intViewerNumber;
		private bool m_Handled;
		private readonly bool m_MultipleSelected;

		/// <summary>
		/// Set only by the list constructor; it is null after the single-item constructors, while
		/// SelectedObject is null after the list one.
		/// </summary>
		private readonly List<object> m_selectedObjects;

	    /// <summary>
	    /// Only the type and ID are set; SelectedObject is null and ViewerNumber is 0.
	    /// </summary>
	    public SelectedItemEventArgs(ItemType itemType, int ID)
		{
			m_itemType = itemType;
			m_intItemID = ID;
			m_objSelectedObject = null;
			m_MultipleSelected = false;
		}

		public SelectedItemEventArgs(ItemType selectedItemType, int ID, object selectedObject)
		{
			m_itemType = selectedItemType;
			m_intItemID = ID;
			m_objSelectedObject = selectedObject;
			m_MultipleSelected = false;
		}

		public SelectedItemEventArgs(ItemType selectedItemType, int ID, object selectedObject, int viewerNumber)
		{
			m_itemType = selectedItemType;
			m_intItemID = ID;
			m_objSelectedObject = selectedObject;
			m_intViewerNumber = viewerNumber;
			m_MultipleSelected = false;
		}
		/// <summary>
		/// Copies the element references into a new list, so later changes to items are not seen
		/// here. ViewerNumber stays 0.
		/// </summary>
		public SelectedItemEventArgs(ItemType selectedItemType, ArrayList items)
		{
            // For a WFItem selection, ItemID is taken from the first element, so items must hold
            // at least one element and it must implement IWFItem.
            if (selectedItemType == Objects.ItemType.WFItem)
			    m_intItemID = ((IWFItem) items[0]).ID;
			m_itemType = selectedItemType;
			m_selectedObjects = new List<object>(items.ToArray());
			m_MultipleSelected = true;
		}

		public int ItemID
		{
			get { return m_intItemID; }
		}

		public bool MultipleSelected
		{
			get { return m_MultipleSelected; }
		}

		public object SelectedObject
		{
			get { return m_objSelectedObject; }
		}

		/// <summary>
		/// Null unless MultipleSelected is true.
		/// </summary>
		public List<object> SelectedObjects
		{
			get { return m_selectedObjects; }
		}

		public ItemType SelectedItemType
		{
			get { return m_itemType; }
		}

		public int ViewerNumber
		{
			get { return m_intViewerNumber; }
		}

		/// <summary>
		/// Starts false; set by a handler to tell the raiser the selection was dealt with.
		/// </summary>
		public bool EventHandled
		{
			get { return m_Handled; }
			set { m_Handled = value; }
		}
	}
}
