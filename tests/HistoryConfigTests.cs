/*
 * Checks HistoryConfig's files in its MyClipboardHistory folder: favorites saved by one instance
 * read back in the same order from another, and ClearConfig deletes history.dat and history.num,
 * resets the counter to 1 and leaves favo.dat.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Clipboard_History;
using Xunit;

namespace Clipboard_History.Tests
{
    // HistoryConfig works under the Personal folder: the test command gives the process a
    // temporary HOME, which Mono takes it from.
    public class HistoryConfigTests
    {
        /// <summary>
        /// The same folder HistoryConfig writes to, so the test can seed and inspect its files.
        /// </summary>
        private static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MyClipboardHistory");

        [Fact]
        public void SavedFavoritesReadBackInOrder()
        {
            new HistoryConfig().SaveFavorite(new List<string> { "first", "second" });

            Assert.Equal(new[] { "first", "second" }, new HistoryConfig().ReadFavorite());
        }

        [Fact]
        public void ClearConfigDeletesHistoryAndCounterButKeepsFavorites()
        {
            Directory.CreateDirectory(Folder);
            // All three files are seeded so the asserts show exactly which ones ClearConfig
            // removes.
            foreach (var name in new[] { "history.dat", "history.num", "favo.dat" })
                File.WriteAllText(Path.Combine(Folder, name), "7");
            int num = 7;

            new HistoryConfig().ClearConfig(ref num);

            Assert.Equal(1, num);
            Assert.False(File.Exists(Path.Combine(Folder, "history.dat")));
            Assert.False(File.Exists(Path.Combine(Folder, "history.num")));
            Assert.True(File.Exists(Path.Combine(Folder, "favo.dat")));
        }
    }
}
