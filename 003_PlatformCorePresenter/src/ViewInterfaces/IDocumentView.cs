namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using Platform.WinFormsUIControls.Controls;

    public interface IDocumentView
    {
        #region Properties
        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set; }

        /// <summary>
        /// Sets a value indicating whether [document has notes].
        /// </summary>
        /// <value><c>true</c> if [document has notes]; otherwise, <c>false</c>.</value>
        bool DocumentHasNotes { set; }

        /// <summary>
        /// Sets the parent control text.
        /// </summary>
        /// <value>The parent control text.</value>
        string ParentControlText { set; }

        #region Buttons text
        string PageOfPageText { set; }
        string NextPageText { set; }
        string PreviousPageText { set; }
        string FirstPageText { set; }
        string LastPageText { set; }
        string ZoomInText { set; }
        string ZoomOutText { set; }
        string ZoomSpecialText { set; }
        string FitPageText { set; }
        string FitHeightText { set; }
        string FitWidthText { set; }
        string FitFullPageText { set; }
        string RotateText { set; }
        string RotateLeftText { set; }
        string RotateRightText { set; }
        string FlipPageText { set; }
        string MirrorPageText { set; }
        string PrintText { set; }
        string PrintPageText { set; }
        string PrintDocumentText { set; }
        string PrintPreviewText { set; }
        string PrintPageSetupText { set; }
        string SaveDocumentText { set; }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Views the document.
        /// </summary>
        /// <param name="documentFile">The document file.</param>
        void ViewDocument(string documentFile);

        /// <summary>
        /// Views the document.
        /// </summary>
        /// <param name="documentBytes">The document bytes.</param>
        /// <param name="fileName">Name of the file.</param>
        void ViewDocument(byte[] documentBytes, string fileName);

        /// <summary>
        /// Prints the document.
        /// </summary>
        void PrintDocument();

        /// <summary>
        /// Prints the page.
        /// </summary>
        void PrintPage();

        /// <summary>
        /// Prints the page setup.
        /// </summary>
        void PrintPageSetup();

        /// <summary>
        /// Prints the preview document.
        /// </summary>
        void PrintPreviewDocument();

        #endregion

        #region Events
        /// <summary>
        /// Occurs when [document loaded].
        /// </summary>
        event EventHandler<ImageChangedEventArgs> ImageLoaded;

        /// <summary>
        /// Occurs when [document printing].
        /// </summary>
        event EventHandler<PagePrintEventArgs> PagePrinting;

        /// <summary>
        /// Occurs when [document printed].
        /// </summary>
        event EventHandler<PagePrintEventArgs> PagePrinted;
        #endregion
    }
}
