using System.ComponentModel;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Controls
{
    /// <summary>
    /// The platform's text box.
    /// </summary>
    public class TextBoxCore : TextBox
    {
        public TextBoxCore()
        {
        }

        public TextBoxCore(IContainer container)
        {
            container.Add(this);
        }
    }

    /// <summary>
    /// The platform's label.
    /// </summary>
    public class LabelCore : Label
    {
        public LabelCore()
        {
        }

        public LabelCore(IContainer container)
        {
            container.Add(this);
        }
    }

    /// <summary>
    /// The platform's check box.
    /// </summary>
    public class CheckBoxCore : CheckBox
    {
        public CheckBoxCore(IContainer container)
        {
            container.Add(this);
        }
    }

    /// <summary>
    /// The platform's combo box.
    /// </summary>
    public class ComboBoxCore : ComboBox
    {
        public ComboBoxCore(IContainer container)
        {
            container.Add(this);
        }
    }

    /// <summary>
    /// The platform's data grid.
    /// </summary>
    public class DataGridViewEX : DataGridView
    {
    }
}
