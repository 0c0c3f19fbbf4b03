/*
 * Defines the advanced query panel: the presenter supplies captions and column definitions, reacts
 * to the three request events, and reads the entered parameters through Queries.
 */
using System;
using System.Collections.Generic;
using Platform.Core.MVP.Core.Configuration;
using Platform.Core.Objects;

namespace Platform.Core.Presenter.ViewInterfaces
{
    public interface IAdvancedQueryView
    {
        string Title { set; }
        string ParentControlText { set; }

        string QueryButtonText { set; }
        string ClearQueryButtonText { set; }
        string CancelQueryButtonText { set; }

        List<CustomDataEXInfo> QueryColumnInfos { set; }

        //Returns all queries specified in the query
        QueryParameterCollection Queries { get; }

        /// <summary>
        /// The presenter calls these to move the view between its running, finished and cleared
        /// states.
        /// </summary>
        void QueryStarted();
        void QueryCompleted();
        void QueryCleared();

        event EventHandler PerformQuery;
        event EventHandler ClearResults;
        event EventHandler CancelQuery;
    }
}
