/*
 * The application's images. Each one is a small file embedded beside the UI texts and read from
 * the assembly's manifest on every access, so each caller gets its own copy.
 */
using System.Drawing;

namespace Platform.Core.UIResources
{
    public static class UIImageResources
    {
        #region Properties

        /// <summary>
        /// The main application icon (login window and main window).
        /// </summary>
        public static Icon SmartFlow
        {
            get
            {
                using (var stream = typeof(UIImageResources).Assembly.GetManifestResourceStream("Platform.Core.UIResources.SmartFlow.ico"))
                {
                    return new Icon(stream);
                }
            }
        }

        #endregion
    }
}
