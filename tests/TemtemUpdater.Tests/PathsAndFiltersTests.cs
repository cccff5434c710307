/*
 * Tests the dialog filter strings that FileSelector builds, ExtensionFilter's parsing of
 * name:extensions lines, and EkPath's folder helpers. Each test works inside a TempFolder disposed
 * by its using block.
 */
using System;
using System.IO;
using DortaVo.IO;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class PathsAndFiltersTests
    {
        /// <summary>
        /// A selector of the library's callers' kind, to reach the protected filter builders.
        /// </summary>
        private class FilterSelector : FileSelector
        {
            /// <summary>
            /// Show does nothing, since only the filter builders are exercised.
            /// </summary>
            public override void Show(FileType fileType = FileType.All) { }
            public string Build(IExtensionfilter filter, bool addAll) => GetFilter(filter, addAll);
            public string Build(FileType fileType, bool addAll) => GetFilter(fileType, addAll);
        }

        [Fact]
        public void Filters_FromAFileAndFromTypes()
        {
            using (var folder = new TempFolder())
            {
                var path = folder.File("filters.txt");
                File.WriteAllLines(path, new[] { "Texts:txt;md", "Data:csv" });
                var filter = ExtensionFilter.FromFile(path);
                var selector = new FilterSelector();

                // Each name:extensions line becomes Name|*.ext;*.ext in file order, and addAll
                // appends the catch-all entry.
                Assert.Equal("Texts|*.txt;*.md|Data|*.csv|All Files (*.*)|*.*", selector.Build(filter, true));
                Assert.Equal("Texts|*.txt;*.md|Data|*.csv", selector.Build(filter, false));
                // Built-in types put a space after the name, unlike filters read from a file.
                Assert.Equal("Sounds |*.mp3;*.wma;*.flac;*.ogg;*.wav;*.aac", selector.Build(FileType.Sound, false));
                // FileType.All with addAll yields just the catch-all entry.
                Assert.Equal("All Files (*.*)|*.*", selector.Build(FileType.All, true));
                // ArrayToFilter appends the catch-all entry unless its third argument is false.
                Assert.Equal("Logs |*.log|All Files (*.*)|*.*", FileSelector.ArrayToFilter("Logs", new[] { "log" }));
                Assert.Equal("Logs |*.log", FileSelector.ArrayToFilter("Logs", new[] { "log" }, false));
                // EkPath.From joins the special folder's path with the given parts, as
                // Path.Combine does.
                Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CRT", "ttu.ver"),
                    EkPath.From(Environment.SpecialFolder.ApplicationData, "CRT", "ttu.ver"));
            }
        }

        [Fact]
        public void Paths_CleanDirectoryAndFilterFileErrors()
        {
            using (var folder = new TempFolder())
            {
                var root = folder.File("root");
                // The intermediate folders, root included, are created along the way.
                EkPath.CreateDirectoryIfNotExists(Path.Combine(root, "sub", "deeper"));
                File.WriteAllText(Path.Combine(root, "a.txt"), "a");
                File.WriteAllText(Path.Combine(root, "sub", "deeper", "b.txt"), "b");

                // CleanDirectory empties the folder, nested folders included, but keeps the folder
                // itself. DirectoryCompleteDelete then removes it.
                EkPath.CleanDirectory(root);
                Assert.True(Directory.Exists(root));
                Assert.Empty(Directory.GetFileSystemEntries(root));
                EkPath.DirectoryCompleteDelete(root);
                Assert.False(Directory.Exists(root));
                // A missing folder throws DirectoryNotFoundException, and a blank path throws
                // ArgumentException.
                Assert.Throws<DirectoryNotFoundException>(() => EkPath.CleanDirectory(root));
                Assert.Throws<ArgumentException>(() => EkPath.CleanDirectory(" "));

                var noColon = folder.File("bad.txt");
                File.WriteAllLines(noColon, new[] { "Texts:txt", "" });
                // The empty second line has no colon, and reading it throws
                // IndexOutOfRangeException.
                Assert.Throws<IndexOutOfRangeException>(() => ExtensionFilter.FromFile(noColon));
                var repeated = folder.File("repeated.txt");
                File.WriteAllLines(repeated, new[] { "Texts:txt", "Texts:md" });
                // A name repeated on two lines throws ArgumentException instead of merging the
                // extensions.
                Assert.Throws<ArgumentException>(() => ExtensionFilter.FromFile(repeated));
            }
        }
    }
}
