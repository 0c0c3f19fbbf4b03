using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Platform.WinFormsUIControls.Controls
{
    /// <summary>
    /// The page being printed by a viewer, with its number and the number of pages.
    /// </summary>
    public class PagePrintEventArgs : PrintPageEventArgs
    {
        #region Members
        private readonly int m_intCurrentPageNumber;
        private readonly int m_intTotalPages;
        #endregion

        #region Constructor
        public PagePrintEventArgs(Graphics graphics, Rectangle marginBounds, Rectangle pageBounds, PageSettings pageSettings, int currentPageNumber, int totalPages)
            : base(graphics, marginBounds, pageBounds, pageSettings)
        {
            m_intCurrentPageNumber = currentPageNumber;
            m_intTotalPages = totalPages;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The number of the page printed, from 1.
        /// </summary>
        public int CurrentPageNumber
        {
            get { return m_intCurrentPageNumber; }
        }

        public int TotalPages
        {
            get { return m_intTotalPages; }
        }
        #endregion
    }

    /// <summary>
    /// Tells that a viewer's image changed.
    /// </summary>
    public class ImageChangedEventArgs : EventArgs
    {
    }
}
