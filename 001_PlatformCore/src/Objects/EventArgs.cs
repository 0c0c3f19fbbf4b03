using System;

namespace Platform.Core.Objects
{
	/// <summary>
	/// EventArgs to be used when moving assign an item to another item
	/// </summary>
	public class MoveItemEventArgs : EventArgs
	{
		private readonly object			m_objSourceObject;
		private readonly object			m_objDestinationObject;
		private readonly int			m_intViewerNumber;
		private bool					m_Handled;

		private readonly ItemType		m_sourceItemType			= ItemType.Nothing;
		private readonly ItemType		m_destinationItemType		= ItemType.Nothing;
		private readonly int			m_intSourceItemID			= -1;
		private readonly int			m_intDestinationItemID		= -1;
		private readonly string			m_strDestinationItemTitle	= string.Empty;

		/// <summary>
		/// Constructor for MoveItemArgs
		/// </summary>
		/// <param name="sourceItemType">Provides the type of item selected that wants
		/// to be moved to another item</param>
		/// <param name="sourceID">Provides the ID of the item that wants to be moved
		/// to another item</param>
		/// <param name="sourceObject">Provides the object that wants to be moved to
		/// another item</param>
		/// <param name="destinationItemType">Provides the type of item that sourceItem is
		/// being moved to</param>
		/// <param name="destinationID">Provides the ID of the item that sourceItem is
		/// being moved to</param>
		/// <param name="destinationObject">Provides the object that wants to be moved
		/// to another item</param>
		public MoveItemEventArgs(ItemType sourceItemType, int sourceID, object sourceObject, 
								ItemType	destinationItemType, int destinationID, object destinationObject)
		{
			m_sourceItemType = sourceItemType;
			m_intSourceItemID = sourceID;
			m_objSourceObject = sourceObject;
			m_destinationItemType = destinationItemType;
			m_intDestinationItemID = destinationID;
			m_objDestinationObject = destinationObject;

			m_strDestinationItemTitle = destinationObject.ToString();
		}

		/// <summary>
		/// Constructor for MoveItemArgs
		/// </summary>
		/// <param name="sourceItemType">Provides the type of item selected that wants
		/// to be moved to another item</param>
		/// <param name="sourceID">Provides the ID of the item that wants to be moved
		/// to another item</param>
		/// <param name="sourceObject">Provides the object that wants to be moved to
		/// another item</param>
		/// <param name="destinationItemType">Provides the type of item that sourceItem is
		/// being moved to</param>
		/// <param name="destinationID">Provides the ID of the item that sourceItem is
		/// being moved to</param>
		/// <param name="destinationObject">Provides the object of the item that sourceItem
		/// is being moved to</param>
		/// <param name="viewerNumber">Provides the ordered number of the viewer that the
		/// events originated from</param>
		public MoveItemEventArgs(ItemType sourceItemType, int sourceID, object sourceObject, 
								 ItemType destinationItemType, int destinationID, object destinationObject,
								 int viewerNumber)
		{
			m_sourceItemType = sourceItemType;
			m_intSourceItemID = sourceID;
			m_objSourceObject = sourceObject;
			m_destinationItemType = destinationItemType;
			m_intDestinationItemID = destinationID;
			m_objDestinationObject = destinationObject;

			m_strDestinationItemTitle = destinationObject.ToString();
			m_intViewerNumber = viewerNumber;
		}

		/// <summary>
		/// Constructor for MoveItemArgs
		/// </summary>
		/// <param name="sourceItemType">Provides the type of item selected that wants to be
		/// moved to a implied workflow item</param>
		/// <param name="sourceID">Provides the ID of the item that wants to be moved to a
		/// implied workflow item</param>
		/// <param name="sourceObject">Provides the object that wants to be moved to a implied
		/// workflow item</param>
		/// <param name="destinationItemType">Provides the type of implied workflow item
		/// that sourceItem will be implied to after the move</param>
		/// <param name="destinationWFItemTitle">Provides text for the implied workflow item
		/// that sourceItem will be implied to after the move</param>
		public MoveItemEventArgs(ItemType sourceItemType, int sourceID, object sourceObject, 
			ItemType destinationItemType, string destinationWFItemTitle)
		{
			m_sourceItemType = sourceItemType;
			m_intSourceItemID = sourceID;
			m_objSourceObject = sourceObject;
			m_destinationItemType = destinationItemType;
			m_strDestinationItemTitle = destinationWFItemTitle;
		}

		/// <summary>
		/// Constructor for MoveItemArgs
		/// </summary>
		/// <param name="sourceItemType">Provides the type of item selected that wants to be
		/// moved to a implied workflow item</param>
		/// <param name="sourceID">Provides the ID of the item that wants to be moved to a
		/// implied workflow item</param>
		/// <param name="sourceObject">Provides the object that wants to be moved to a implied
		/// workflow item</param>
		/// <param name="destinationItemType">Provides the type of implied workflow item
		/// that sourceItem will be implied to after the move</param>
		/// <param name="destinationWFItemTitle">Provides text for the implied workflow item
		/// that sourceItem will be implied to after the move</param>
		/// <param name="viewerNumber">Provides an implied ID number for the viewer that
		/// is being tracked</param>
		public MoveItemEventArgs(ItemType sourceItemType, int sourceID, object sourceObject, 
			ItemType destinationItemType, string destinationWFItemTitle, int viewerNumber)
		{
			m_sourceItemType = sourceItemType;
			m_intSourceItemID = sourceID;
			m_objSourceObject = sourceObject;
			m_destinationItemType = destinationItemType;
			m_strDestinationItemTitle = destinationWFItemTitle;
			m_intViewerNumber = viewerNumber;
		}

		public int SourceItemID
		{
			get { return m_intSourceItemID; }
		}

		public object SourceObject
		{
			get { return m_objSourceObject; }
		}

		/// <summary>
		/// Provides enum for type of item that was selected that wants to be moved to another item
		/// </summary>
		public ItemType SourceItemType
		{
			get { return m_sourceItemType; }
		}

		public ItemType DestinationItemType
		{
			get { return m_destinationItemType; }
		}

		public int DestinationItemID
		{
			get { return m_intDestinationItemID; }
		}

		public string DestinationItemTitle
		{
			get { return m_strDestinationItemTitle; }
		}

		public object DestinationObject
		{
			get { return m_objDestinationObject; }
		}

		public int ViewerNumber
		{
			get { return m_intViewerNumber; }
		}

		public bool EventHandled
		{
			get { return m_Handled; }
			set { m_Handled = value; }
		}

	}

	/// <summary>
	/// EventArgs to be used when printing a document
	/// </summary>
	public class DocumentPrintEventArgs : System.Drawing.Printing.PrintPageEventArgs
	{
		private readonly	object			m_objSelectedObject;
		private readonly	int				m_intViewerNumber;
		private bool					m_Handled;
		private readonly	int				m_intCurrentPageNumber;
		private readonly	int				m_intTotalPages;

		private readonly	ItemType		m_itemType			= ItemType.Nothing;
		private readonly	int				m_intItemID			= -1;

		/// <summary>
		/// Constructor for DocumentPrintEventArgs not tied to any object
		/// </summary>
		public DocumentPrintEventArgs(System.Drawing.Graphics pageGraphics, 
			System.Drawing.Rectangle marginBounds, System.Drawing.Rectangle pageBounds, 
			System.Drawing.Printing.PageSettings pageSettings) : 
			base(pageGraphics, marginBounds, pageBounds, pageSettings)
		{
		}

		/// <summary>
		/// Constructor for DocumentPrintEventArgs not tied to any object
		/// </summary>
		public DocumentPrintEventArgs(System.Drawing.Graphics pageGraphics, 
			System.Drawing.Rectangle marginBounds, System.Drawing.Rectangle pageBounds, 
			System.Drawing.Printing.PageSettings pageSettings, int m_intCurrentPageNumber, int m_intTotalPages) : 
			base(pageGraphics, marginBounds, pageBounds, pageSettings)
		{
			this.m_intCurrentPageNumber = m_intCurrentPageNumber;
			this.m_intTotalPages = m_intTotalPages;
		}

		/// <summary>
		/// Constructor for DocumentPrintEventArgs
		/// </summary>
		public DocumentPrintEventArgs(ItemType itemType, int ID,
			System.Drawing.Graphics pageGraphics, System.Drawing.Rectangle marginBounds, 
			System.Drawing.Rectangle pageBounds, System.Drawing.Printing.PageSettings pageSettings) : 
			base (pageGraphics, marginBounds, pageBounds, pageSettings)
		{
			m_itemType = itemType;
			m_intItemID = ID;
			m_objSelectedObject = null;
		}

		/// <summary>
		/// Constructor for DocumentPrintEventArgs
		/// </summary>
		/// <param name="selectedItemType">Provides the type of item selected for the print</param>
		/// <param name="ID">Provides ID for the item selected for the print</param>
		public DocumentPrintEventArgs(ItemType selectedItemType, int ID, object selectedObject,
			System.Drawing.Graphics pageGraphics, System.Drawing.Rectangle marginBounds, 
			System.Drawing.Rectangle pageBounds, System.Drawing.Printing.PageSettings pageSettings) : 
			base (pageGraphics, marginBounds, pageBounds, pageSettings)
		{
			m_itemType = selectedItemType;
			m_intItemID = ID;
			m_objSelectedObject = selectedObject;
		}

		/// <summary>
		/// Constructor for DocumentPrintEventArgs
		/// </summary>
		/// <param name="viewerNumber">Provides an implied ID for the viewer raising the event</param>
		public DocumentPrintEventArgs(ItemType selectedItemType, int ID, object selectedObject,
			int viewerNumber, System.Drawing.Graphics pageGraphics, System.Drawing.Rectangle marginBounds, 
			System.Drawing.Rectangle pageBounds, System.Drawing.Printing.PageSettings pageSettings, 
			int m_intCurrentPageNumber, int m_intTotalPages) : 
			base(pageGraphics, marginBounds, pageBounds, pageSettings)
		{
			this.m_intCurrentPageNumber = m_intCurrentPageNumber;
			this.m_intTotalPages = m_intTotalPages;
			m_itemType = selectedItemType;
			m_intItemID = ID;
			m_objSelectedObject = selectedObject;
			m_intViewerNumber = viewerNumber;
		}

		public int ItemID
		{
			get { return m_intItemID; }
		}

		public object SelectedObject
		{
			get { return m_objSelectedObject; }
		}

		public ItemType SelectedItemType
		{
			get { return m_itemType; }
		}

		public int ViewerNumber
		{
			get { return m_intViewerNumber; }
		}

		public bool EventHandled
		{
			get { return m_Handled; }
			set { m_Handled = value; }
		}

		public int CurrentPageNumber
		{
			get { return m_intCurrentPageNumber; }
		}

		public int TotalPages
		{
			get { return m_intTotalPages; }
		}
	}
}
