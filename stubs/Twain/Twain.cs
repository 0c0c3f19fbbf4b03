/*
 * Stands in for the TWAIN scanner device, which needs a Windows TWAIN source manager: a scan
 * reads the image files of the folder named in appSettings "ScannerImageFolder" (environment
 * variables such as %PLATFORM_DATA% expanded), in name order, as the scanned pages.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;

namespace Platform.Core.Imaging.Twain
{
    public class Twain
    {
        private const string STR_IMAGEFOLDERKEY = "ScannerImageFolder";

        /// <summary>
        /// Raised when a scan has delivered its pages.
        /// </summary>
        public event EventHandler<ImagesScannedEventArgs> ImagesScanned;

        /// <summary>
        /// Lets the user choose the scanner; there is only the one folder source.
        /// </summary>
        public void SelectScanner()
        {
        }

        /// <summary>
        /// Scans up to count pages (-1 for all) and raises ImagesScanned; showUI asks for the
        /// device's own dialog, which the folder source does not have.
        /// </summary>
        public void ScanImages(int count, bool showUI)
        {
            string strFolder = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings[STR_IMAGEFOLDERKEY] ?? string.Empty);
            List<Image> lstImages = new List<Image>();
            if (!string.IsNullOrEmpty(strFolder) && Directory.Exists(strFolder))
            {
                string[] arrFiles = Directory.GetFiles(strFolder);
                Array.Sort(arrFiles, StringComparer.Ordinal);
                foreach (string strFile in arrFiles)
                {
                    if (count >= 0 && lstImages.Count >= count)
                        break;
                    lstImages.Add(Image.FromStream(new MemoryStream(File.ReadAllBytes(strFile))));
                }
            }

            if (ImagesScanned != null)
                ImagesScanned(this, new ImagesScannedEventArgs(lstImages));
        }
    }
}
