/*
 * Shows a fixed header label beside a count label in a flow layout, all built by
 * InitializeComponent.
 */
using System.Windows.Forms;

namespace Thorium.Controls
{
    public partial class TotalWFItemsCountControl : UserControl
    {
        public TotalWFItemsCountControl()
        {
            InitializeComponent();
        }
    }
}
