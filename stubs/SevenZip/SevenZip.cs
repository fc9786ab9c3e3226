// Stand-in for the 7z library the updater calls (SevenZipSharp's names: SevenZipBase,
// SevenZipCompressor, SevenZipExtractor, ProgressEventArgs). It hands the work on to the managed
// SharpCompress package, so no native 7z.dll is needed: the library path is only kept.
using System;
using System.IO;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Readers;

namespace SevenZip
{
    public abstract class SevenZipBase
    {
        /// <summary>The native library the real package would load; the managed reader needs none.</summary>
        public static string LibraryPath { get; private set; }

        public static void SetLibraryPath(string libraryPath)
        {
            LibraryPath = libraryPath;
        }
    }

    public class SevenZipCompressor : SevenZipBase
    {
    }

    public class PercentDoneEventArgs : EventArgs
    {
        public PercentDoneEventArgs(byte percentDone)
        {
            PercentDone = percentDone;
        }

        /// <summary>Share of the archive's bytes unpacked so far, 0 to 100.</summary>
        public byte PercentDone { get; }
    }

    public sealed class ProgressEventArgs : PercentDoneEventArgs
    {
        public ProgressEventArgs(byte percentDone) : base(percentDone)
        {
        }
    }

    public sealed class SevenZipExtractor : SevenZipBase, IDisposable
    {
        private readonly IArchive _archive;

        public SevenZipExtractor(string archiveFullName)
        {
            _archive = ArchiveFactory.Open(archiveFullName);
        }

        /// <summary>Raised after each file is written.</summary>
        public event EventHandler<ProgressEventArgs> Extracting;

        /// <summary>Unpacks every entry below the folder, keeping the archive's folders.</summary>
        public void ExtractArchive(string directory)
        {
            Directory.CreateDirectory(directory);
            long total = Math.Max(1, _archive.Entries.Where(e => !e.IsDirectory).Sum(e => e.Size));
            long done = 0;
            var options = new ExtractionOptions { ExtractFullPath = true, Overwrite = true };
            using (IReader reader = _archive.ExtractAllEntries())
            {
                while (reader.MoveToNextEntry())
                {
                    if (reader.Entry.IsDirectory)
                    {
                        Directory.CreateDirectory(Path.Combine(directory, reader.Entry.Key));
                        continue;
                    }
                    reader.WriteEntryToDirectory(directory, options);
                    done += reader.Entry.Size;
                    Extracting?.Invoke(this, new ProgressEventArgs((byte)(done * 100 / total)));
                }
            }
        }

        public void Dispose()
        {
            _archive.Dispose();
        }
    }
}
