/*
 * Shows document results and workflow-item results in two collapsible sections, with the document
 * section starting expanded; InitializeComponent builds the whole layout.
 */
using System.Windows.Forms;

namespace Thorium.Panels {
    public partial class QueryResultsPanel : UserControl {
        public QueryResultsPanel() {
            InitializeComponent();
        }
    }
}
