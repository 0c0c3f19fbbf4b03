namespace Platform.Core.Presenter.ViewInterfaces
{
    using System.Windows.Forms;
    using Platform.Core.MVP.WinForms;

    public interface INotificationView
    {
        /// <summary>
        /// Sets the text of the message.
        /// </summary>
        /// <value>The message text.</value>
        string MessageText { set;}
        /// <summary>
        /// Sets the form text.
        /// </summary>
        /// <value>The form text.</value>
        string FormText { set;}
        
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        string Text { get; set; }
        
        /// <summary>
        /// Gets or sets the opacity of the form.
        /// </summary>
        /// <value>The form opacity.</value>
        double FormOpacity { get; set; }
        
        /// <summary>
        /// Sets the button OK text.
        /// </summary>
        /// <value>The button OK text.</value>
        string ButtonOKText { set;}
        /// <summary>
        /// Sets the button cancel text.
        /// </summary>
        /// <value>The button cancel text.</value>
        string ButtonCancelText { set;}

        /// <summary>
        /// Sets the buttons.
        /// </summary>
        /// <value>The buttons.</value>
        MessageBoxButtons Buttons { set;}
        
        /// <summary>
        /// Gets or sets the window result.
        /// </summary>
        /// <value>The window result.</value>
        DialogWindowResultTypes WindowResult { get; set; }
    }
}
