using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace Platform.Core.Imaging
{
    /// <summary>
    /// Multi-page TIFF helpers.
    /// </summary>
    public static class TiffManager
    {
        /// <summary>
        /// Writes the images as the pages of one TIFF file with the given compression.
        /// </summary>
        public static void JoinTiffImages(List<Image> images, string fileName, EncoderValue compression)
        {
            ImageCodecInfo tiffCodec = null;
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.MimeType == "image/tiff")
                    tiffCodec = codec;
            }

            EncoderParameters encoderParameters = new EncoderParameters(2);
            encoderParameters.Param[0] = new EncoderParameter(Encoder.Compression, (long)compression);
            encoderParameters.Param[1] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.MultiFrame);

            Image firstPage = images[0];
            firstPage.Save(fileName, tiffCodec, encoderParameters);
            encoderParameters.Param[1] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
            for (int i = 1; i < images.Count; i++)
                firstPage.SaveAdd(images[i], encoderParameters);

            encoderParameters.Param[1] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.Flush);
            firstPage.SaveAdd(encoderParameters);
        }
    }
}
