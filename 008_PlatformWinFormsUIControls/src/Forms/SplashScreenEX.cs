/*
 * A single splash window shared through static fields. BeginDisplay builds and shows a borderless,
 * topmost form once, and EndDisplay closes and disposes it and clears both references, so a later
 * BeginDisplay builds a new one. SetCommentaryString may be called at any time: the text is kept
 * in m_strCommentary and applied to the label whenever one exists. Refresh paints at once, so
 * updates show even while the calling thread is busy.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Forms
{
    /// <summary>
    /// A splash window shown while the application works, with a line telling what it does.
    /// </summary>
    public static class SplashScreenEX
    {
        #region Members
        /// <summary>
        /// Both controls are null whenever no splash is shown.
        /// </summary>
        private static Form m_frmSplash = null;
        private static Label m_lblCommentary = null;
        private static string m_strCommentary = string.Empty;
        #endregion

        #region Methods
        /// <summary>
        /// Sets the line that tells what the application does (shown now or at the next display).
        /// </summary>
        public static void SetCommentaryString(string commentary)
        {
            m_strCommentary = commentary;
            if (m_lblCommentary != null)
            {
                m_lblCommentary.Text = commentary;
                m_lblCommentary.Refresh();
            }
        }

        /// <summary>
        /// Shows the splash window.
        /// </summary>
        public static void BeginDisplay()
        {
            // A second BeginDisplay while the splash is up does nothing, so the window is never
            // duplicated.
            if (m_frmSplash != null)
                return;
            m_frmSplash = new Form();
            m_frmSplash.FormBorderStyle = FormBorderStyle.None;
            m_frmSplash.StartPosition = FormStartPosition.CenterScreen;
            m_frmSplash.ShowInTaskbar = false;
            m_frmSplash.TopMost = true;
            m_frmSplash.Size = new Size(360, 120);
            m_frmSplash.BackColor = Color.RoyalBlue;
            Label lblTitle = new Label();
            lblTitle.Text = Application.ProductName;
            lblTitle.Font = new Font("Verdana", 16F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            m_lblCommentary = new Label();
            // Text set before the window was built appears as soon as it opens.
            m_lblCommentary.Text = m_strCommentary;
            m_lblCommentary.ForeColor = Color.White;
            m_lblCommentary.Dock = DockStyle.Bottom;
            m_lblCommentary.Height = 30;
            m_lblCommentary.TextAlign = ContentAlignment.MiddleCenter;
            m_frmSplash.Controls.Add(lblTitle);
            m_frmSplash.Controls.Add(m_lblCommentary);
            m_frmSplash.Show();
            m_frmSplash.Refresh();
        }

        /// <summary>
        /// Closes the splash window.
        /// </summary>
        public static void EndDisplay()
        {
            // EndDisplay without a shown splash does nothing.
            if (m_frmSplash == null)
                return;
            m_frmSplash.Close();
            m_frmSplash.Dispose();
            m_frmSplash = null;
            // With the label cleared, SetCommentaryString only stores text until the next
            // BeginDisplay.
            m_lblCommentary = null;
        }
        #endregion
    }
}
