namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using Platform.Core.Objects;

    /// <summary>
    /// Query results view interface
    /// </summary>
    public interface IQueryResultsView
    {
        #region Properties

        #region Text
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Gets or sets the parent control text.
        /// </summary>
        /// <value>The parent control text.</value>
        string ParentControlText { set;}

        /// <summary>
        /// Sets the text of the button add.
        /// </summary>
        /// <value>The text of the button add.</value>
        string ButtonAddText { set;}

        /// <summary>
        /// Sets the text of the button delete.
        /// </summary>
        /// <value>The text of the button delete.</value>
        string ButtonDeleteText { set;}
        
        /// <summary>
        /// Sets the text of the button clear query results.
        /// </summary>
        /// <value>The text of the button clear query results.</value>
        string ButtonClearQueryResultsText { set;}

        /// <summary>
        /// Sets the text of the button show query results tree.
        /// </summary>
        /// <value>The text of the button show query results tree.</value>
        string ButtonShowQueryResultsTreeText { set;}

        /// <summary>
        /// Sets the open active WF item for document caption.
        /// </summary>
        /// <value>The open active WF item for document caption.</value>
        string OpenActiveWFItemForDocumentCaption { set;}

        /// <summary>
        /// Sets the add document to WF item caption.
        /// </summary>
        /// <value>The add document to WF item caption.</value>
        string AddDocumentToWFItemCaption { set;}
        #endregion

        /// <summary>
        /// Sets the current results.
        /// </summary>
        /// <value>The current results.</value>
        IQueryResult CurrentResults { set;}


        /// <summary>
        /// Sets the current results dataset.
        /// </summary>
        /// <value>The current results dataset.</value>
        DataSet CurrentResultsDataset { set;}
        
        /// <summary>
        /// Gets the selected items custom data.
        /// </summary>
        /// <value>The selected items custom data.</value>
        List<CustomDataEX> SelectedItemsCustomData { get;}
        /// <summary>
        /// Gets the drag drop filenames.
        /// </summary>
        /// <value>The drag drop filenames.</value>
        List<string> DragDropFilenames { get;}
        /// <summary>
        /// Sets the expand tree nodes to this level.
        /// </summary>
        /// <value>The expand tree.</value>
        int ExpandTreeNodes { set;}

        /// <summary>
        /// Sets the query results header.
        /// </summary>
        /// <value>The query results header.</value>
        string QueryResultsHeader { set;}

        /// <summary>
        /// Sets the color of the documents panel1.
        /// </summary>
        /// <value>The color of the documents panel1.</value>
        Color DocumentsPanelColor1 { set;}

        /// <summary>
        /// Sets the color of the documents panel2.
        /// </summary>
        /// <value>The color of the documents panel2.</value>
        Color DocumentsPanelColor2 { set;}

        /// <summary>
        /// Sets the color of the documents panel3.
        /// </summary>
        /// <value>The color of the documents panel3.</value>
        Color DocumentsPanelColor3 { set;}

        /// <summary>
        /// Sets the color of the WF item panel1.
        /// </summary>
        /// <value>The color of the WF item panel1.</value>
        Color WFItemPanelColor1 { set;}

        /// <summary>
        /// Sets the color of the WF item panel2.
        /// </summary>
        /// <value>The color of the WF item panel2.</value>
        Color WFItemPanelColor2 { set;}

        /// <summary>
        /// Sets the color of the WF item panel3.
        /// </summary>
        /// <value>The color of the WF item panel3.</value>
        Color WFItemPanelColor3 { set;}

        /// <summary>
        /// Sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        ApplicationModules ApplicationMode { set;}
        #endregion

        #region Methods
        /// <summary>
        /// Removes the selected node.
        /// </summary>
        void RemoveSelectedNode();
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [add item].
        /// </summary>
        event EventHandler AddNew;

        /// <summary>
        /// Occurs when [selected item changed].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> SelectedItemChanged;

        /// <summary>
        /// Occurs when [view selected item].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> ViewSelectedItem;

        /// <summary>
        /// Occurs when [delete selected item].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> DeleteSelectedItem;


        /// <summary>
        /// Occurs when [view active WF item for document].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> ViewWFItemForSelectedDocument;

        /// <summary>
        /// Occurs when [WF item set owner].
        /// </summary>
        event EventHandler WFItemSetOwner;

        /// <summary>
        /// Occurs when [move document].
        /// </summary>
        event EventHandler MoveDocument;

        /// <summary>
        /// Occurs when [clear results].
        /// </summary>
        event EventHandler ClearResults;
        #endregion
    }
}
