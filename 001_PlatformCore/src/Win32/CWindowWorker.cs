/*
 * Moves and sizes one window as one step of a deferred window-position batch that CWindowsWorker
 * begins and ends (user32, Windows only).
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Platform.Core.Win32
{
    public class CWindowWorker
    {
        #region Fields

        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_NOACTIVATE = 0x0010;

        [DllImport("user32.dll")]
        static extern IntPtr DeferWindowPos(IntPtr hWinPosInfo, IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);

        private readonly IntPtr m_ptrWindow;

        #endregion

        #region Constructors

        public CWindowWorker(Windows window)
        {
            m_ptrWindow = (IntPtr)window;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Where the window goes when the batch runs.
        /// </summary>
        public Rectangle Bounds { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds this window's move to the batch; returns the batch handle to pass on, or zero on failure.
        /// </summary>
        public IntPtr InsertReposition(IntPtr hdwp)
        {
            return DeferWindowPos(hdwp, m_ptrWindow, IntPtr.Zero, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height, SWP_NOZORDER | SWP_NOACTIVATE);
        }

        #endregion
    }
}
