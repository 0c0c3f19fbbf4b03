/*
 * Holds the caller's own list, not a copy, and returns it from ScannedImages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Platform.Core.Imaging.Twain
{
    /// <summary>
    /// Event argument carrying the pages of one scan.
    /// </summary>
    public class ImagesScannedEventArgs : EventArgs
    {
        private readonly List<Image> m_lstScannedImages;

        public ImagesScannedEventArgs(List<Image> scannedImages)
        {
            m_lstScannedImages = scannedImages;
        }

        public List<Image> ScannedImages
        {
            get { return m_lstScannedImages; }
        }
    }
}
