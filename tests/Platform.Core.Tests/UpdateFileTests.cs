/*
 * Round-trips an update manifest: builds one from the Platform.Core assembly file with a single
 * entry, saves it to a temporary file, reads it back from a stream and compares every field.
 */
using System;
using System.IO;
using Platform.Core.ApplicationUpdater;
using Xunit;

namespace Platform.Core.Tests
{
    public class UpdateFileTests
    {
        [Fact]
        public void ManifestIsWrittenAndReadBack()
        {
            // The manifest takes its main assembly name, version and date from the given file,
            // here Platform.Core.dll itself.
            UpdateFile manifest = new UpdateFile(new FileInfo(typeof(UpdateFile).Assembly.Location));
            DateTime fileDate = new DateTime(2024, 5, 6, 7, 8, 9);
            manifest.Add(new AssemblyFile("Thorium.exe", "bin", "1.2.3.4", fileDate, UpdateProcess.Unchanged, "client"));
            string path = Path.GetTempFileName();

            manifest.SaveUpdateFile(path);
            UpdateFile read;
            using (Stream stream = File.OpenRead(path))
                read = new UpdateFile(stream);

            Assert.Equal("Platform.Core.dll", read.MainAssemblyName);
            Assert.Equal(manifest.AssemblyVersion, read.AssemblyVersion);
            // Dates are compared by formatting down to the second, so only the date and time to
            // whole seconds must survive the round trip.
            Assert.Equal(manifest.AssemblyDate.ToString("yyyyMMddHHmmss"), read.AssemblyDate.ToString("yyyyMMddHHmmss"));
            AssemblyFile file = Assert.Single(read);
            Assert.Equal("Thorium.exe", file.Filename);
            Assert.Equal("bin", file.FileDirectory);
            Assert.Equal("1.2.3.4", file.VersionString);
            Assert.Equal(fileDate, file.FileDate);
            Assert.Equal(UpdateProcess.Unchanged, file.HowToUpdate);
            Assert.Equal("client", file.Comment);
        }
    }
}
