namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using Platform.Core.Presenter.ViewInterfaces;

    public interface IScanDocumentButtonView
    {
        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Sets the button scan text.
        /// </summary>
        /// <value>The button scan text.</value>
        string ButtonScanText { set;}

        /// <summary>
        /// Occurs when [scan document].
        /// </summary>
        event EventHandler ScanDocument;
    }
}
