using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Controls.ListControls
{
    /// <summary>Gives the value a column shows for a row object.</summary>
    public delegate object AspectGetterDelegate(object rowObject);

    /// <summary>Gives the colours of a row object: [0] fore colour, [1] back colour.</summary>
    public delegate List<Color> ColorGetterDelegate(object rowObject);

    /// <summary>
    /// A column of an ObjectListView: how a row object is shown in it.
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        #region Members
        private string m_strAspectName = null;
        private AspectGetterDelegate m_dlgAspectGetter = null;
        private ColorGetterDelegate m_dlgColorGetter = null;
        private BaseRenderer m_objRenderer = null;
        private bool m_blnFillsFreeSpace = false;
        private bool m_blnIsVisible = true;
        private int m_intMinimumWidth = -1;
        private int m_intMaximumWidth = -1;
        #endregion

        #region Properties
        /// <summary>
        /// The name of the row object's property shown, when there is no AspectGetter.
        /// </summary>
        public string AspectName
        {
            get { return m_strAspectName; }
            set { m_strAspectName = value; }
        }

        public AspectGetterDelegate AspectGetter
        {
            get { return m_dlgAspectGetter; }
            set { m_dlgAspectGetter = value; }
        }

        /// <summary>
        /// Gives the colours of the row (fore, back).
        /// </summary>
        public ColorGetterDelegate ColorGetter
        {
            get { return m_dlgColorGetter; }
            set { m_dlgColorGetter = value; }
        }

        public BaseRenderer Renderer
        {
            get { return m_objRenderer; }
            set { m_objRenderer = value; }
        }

        /// <summary>
        /// Whether the column takes the width the other columns leave free.
        /// </summary>
        public bool FillsFreeSpace
        {
            get { return m_blnFillsFreeSpace; }
            set { m_blnFillsFreeSpace = value; }
        }

        public bool IsVisible
        {
            get { return m_blnIsVisible; }
            set { m_blnIsVisible = value; }
        }

        public int MinimumWidth
        {
            get { return m_intMinimumWidth; }
            set { m_intMinimumWidth = value; }
        }

        public int MaximumWidth
        {
            get { return m_intMaximumWidth; }
            set { m_intMaximumWidth = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The value this column shows for a row object.
        /// </summary>
        internal object GetValue(object rowObject)
        {
            if (rowObject == null)
                return null;
            if (m_dlgAspectGetter != null)
                return m_dlgAspectGetter(rowObject);
            if (string.IsNullOrEmpty(m_strAspectName))
                return null;
            System.Reflection.PropertyInfo objProperty = rowObject.GetType().GetProperty(m_strAspectName);
            return objProperty == null ? null : objProperty.GetValue(rowObject, null);
        }

        internal string GetStringValue(object rowObject)
        {
            object objValue = GetValue(rowObject);
            return objValue == null ? string.Empty : objValue.ToString();
        }
        #endregion
    }
}
