/*
 * GZip packing of the binary form that every PlatformCoreObject travels in.
 */
using System.IO;
using System.IO.Compression;

namespace Platform.Core.Compression
{
    /// <summary>
    /// Gzip compression and decompression of whole byte arrays held in memory.
    /// </summary>
    public static class ByteArrayCompression
    {
        public static byte[] CompressByteArray(byte[] data)
        {
            using (MemoryStream objOutput = new MemoryStream())
            {
                // Disposing the GZipStream before ToArray writes out its final block and footer.
                // Without that, the returned bytes would be incomplete.
                using (GZipStream objZip = new GZipStream(objOutput, CompressionMode.Compress))
                    objZip.Write(data, 0, data.Length);
                return objOutput.ToArray();
            }
        }

        public static byte[] DecompressByteArray(byte[] data)
        {
            using (GZipStream objZip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream objOutput = new MemoryStream())
            {
                // CopyTo reads until the gzip data ends, so the unpacked size need not be known
                // beforehand.
                objZip.CopyTo(objOutput);
                return objOutput.ToArray();
            }
        }
    }
}
