/*
 * Builds one multi-page TIFF from a list of images. Each page is first redrawn into a 24-bit RGB
 * bitmap and tagged on the open Tiff. WritePage then writes its rows, and WriteDirectory closes
 * the page before the next one starts. The tags must be set before any scanline is written. The
 * requested compression decides whether every page is stored as 1-bit black and white or as 8-bit
 * RGB.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using BitMiracle.LibTiff.Classic;
using TiffCompression = BitMiracle.LibTiff.Classic.Compression;

namespace Platform.Core.Imaging
{
    /// <summary>
    /// Multi-page TIFF helpers (written with LibTiff.NET, as libgdiplus cannot add pages to a TIFF).
    /// </summary>
    public static class TiffManager
    {
        /// <summary>
        /// Writes the images as the pages of one TIFF file with the given compression. The CCITT
        /// compressions store black and white pages; the others store RGB pages.
        /// </summary>
        public static void JoinTiffImages(List<Image> images, string fileName, EncoderValue compression)
        {
            // The CCITT codecs that these three values map to accept only 1 bit per sample. LZW
            // and every other value keep RGB, and any value not listed falls through to no
            // compression.
            bool blnBilevel = compression == EncoderValue.CompressionCCITT4 || compression == EncoderValue.CompressionCCITT3 || compression == EncoderValue.CompressionRle;
            TiffCompression enuCompression;
            switch (compression)
            {
                case EncoderValue.CompressionCCITT4: enuCompression = TiffCompression.CCITTFAX4; break;
                case EncoderValue.CompressionCCITT3: enuCompression = TiffCompression.CCITTFAX3; break;
                case EncoderValue.CompressionRle: enuCompression = TiffCompression.CCITTRLE; break;
                case EncoderValue.CompressionLZW: enuCompression = TiffCompression.LZW; break;
                default: enuCompression = TiffCompression.NONE; break;
            }

            // Opening with "w" creates or overwrites the file; disposing the Tiff finishes and
            // closes it.
            using (Tiff objTiff = Tiff.Open(fileName, "w"))
            {
                for (int intPage = 0; intPage < images.Count; intPage++)
                {
                    // Redrawing into 24bpp gives WritePage the B,G,R byte layout it reads,
                    // whatever the source's pixel format. Passing the width and height explicitly
                    // stops DrawImage from rescaling the source by its resolution.
                    using (Bitmap bmpPage = new Bitmap(images[intPage].Width, images[intPage].Height, PixelFormat.Format24bppRgb))
                    {
                        using (Graphics g = Graphics.FromImage(bmpPage))
                            g.DrawImage(images[intPage], 0, 0, bmpPage.Width, bmpPage.Height);

                        objTiff.SetField(TiffTag.IMAGEWIDTH, bmpPage.Width);
                        objTiff.SetField(TiffTag.IMAGELENGTH, bmpPage.Height);
                        objTiff.SetField(TiffTag.COMPRESSION, enuCompression);
                        objTiff.SetField(TiffTag.BITSPERSAMPLE, blnBilevel ? 1 : 8);
                        objTiff.SetField(TiffTag.SAMPLESPERPIXEL, blnBilevel ? 1 : 3);
                        // With MINISWHITE a set bit is black, which matches WritePage setting bits
                        // for dark pixels.
                        objTiff.SetField(TiffTag.PHOTOMETRIC, blnBilevel ? Photometric.MINISWHITE : Photometric.RGB);
                        objTiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                        // Setting RowsPerStrip to the full height stores each page as a single
                        // strip.
                        objTiff.SetField(TiffTag.ROWSPERSTRIP, bmpPage.Height);
                        // The resolution comes from the source image because the redrawn bitmap
                        // has its own default resolution.
                        objTiff.SetField(TiffTag.XRESOLUTION, images[intPage].HorizontalResolution);
                        objTiff.SetField(TiffTag.YRESOLUTION, images[intPage].VerticalResolution);
                        objTiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                        objTiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
                        // PageNumber takes a zero-based index and the page count; three images are
                        // tagged 0/3, 1/3 and 2/3.
                        objTiff.SetField(TiffTag.PAGENUMBER, intPage, images.Count);

                        WritePage(objTiff, bmpPage, blnBilevel);
                        objTiff.WriteDirectory();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the rows of a 24-bit page: as RGB, or as bits set for the dark pixels.
        /// </summary>
        private static void WritePage(Tiff tiff, Bitmap page, bool bilevel)
        {
            BitmapData objData = page.LockBits(new Rectangle(0, 0, page.Width, page.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                // A row is copied at its full stride because GDI+ pads each row to a multiple of 4
                // bytes. For example, width 5 gives 15 bytes of pixels in a 16-byte stride.
                byte[] arrPixels = new byte[objData.Stride];
                // A 1-bit row packs 8 pixels per byte, rounded up, so width 10 needs 2 bytes.
                byte[] arrRow = new byte[bilevel ? (page.Width + 7) / 8 : page.Width * 3];
                for (int intRow = 0; intRow < page.Height; intRow++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(objData.Scan0 + intRow * objData.Stride, arrPixels, 0, objData.Stride);
                    // The clear is needed because the bilevel path only ORs bits in; without it,
                    // the previous row's black pixels would carry over.
                    System.Array.Clear(arrRow, 0, arrRow.Length);
                    for (int x = 0; x < page.Width; x++)
                    {
                        // GDI+ stores 24bpp pixels as B,G,R, so they are reordered to R,G,B for
                        // the RGB photometric.
                        byte b = arrPixels[x * 3], gr = arrPixels[x * 3 + 1], r = arrPixels[x * 3 + 2];
                        if (!bilevel)
                        {
                            arrRow[x * 3] = r;
                            arrRow[x * 3 + 1] = gr;
                            arrRow[x * 3 + 2] = b;
                        }
                        else if (r * 299 + gr * 587 + b * 114 < 128000)
                            arrRow[x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                    tiff.WriteScanline(arrRow, intRow);
                }
            }
            finally
            {
                // Unlocking in finally releases the bitmap even when a scanline write throws.
                page.UnlockBits(objData);
            }
        }
    }
}
