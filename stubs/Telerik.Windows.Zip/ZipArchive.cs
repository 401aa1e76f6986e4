// Stand-in for Telerik.Windows.Zip (Telerik's zip library), not available here: the archive is
// written through the framework's System.IO.Compression.
using System;
using System.IO;
using System.Text;

namespace Telerik.Windows.Zip
{
    public enum ZipArchiveMode
    {
        Create
    }

    public class ZipArchive : IDisposable
    {
        private readonly System.IO.Compression.ZipArchive archive;

        public ZipArchive(Stream stream, ZipArchiveMode mode, bool leaveOpen, Encoding entryNameEncoding)
        {
            // The mode argument is ignored and the archive is always created, although Telerik's
            // zip library also offers Read and Update modes.
            archive = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Create, leaveOpen, entryNameEncoding);
        }

        public ZipArchiveEntry CreateEntry(string entryName)
        {
            return new ZipArchiveEntry(archive.CreateEntry(entryName));
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }

    public class ZipArchiveEntry : IDisposable
    {
        private readonly System.IO.Compression.ZipArchiveEntry entry;

        internal ZipArchiveEntry(System.IO.Compression.ZipArchiveEntry entry)
        {
            this.entry = entry;
        }

        public Stream Open()
        {
            return entry.Open();
        }

        public void Dispose()
        {
        }
    }
}
