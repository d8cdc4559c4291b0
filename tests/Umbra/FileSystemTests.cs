/*
 * Tests the file-system plugin: a factory that opens only existing folders, folder entities that
 * list subfolders before files or show an error entity, and file entities that write and read
 * text.
 */
using System;
using System.IO;
using System.Linq;
using WelmeTra.Umbra;
using WelmeTra.Umbra.Plugins.Default.FileSystem;
using Xunit;

namespace WelmeTra.Tests.Umbra
{
    public class FileSystemTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own temporary folder, which Dispose deletes recursively.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void FactoryOpensFoldersOnly()
        {
            var file = Path.Combine(this.folder, "a.txt");
            File.WriteAllText(file, "a");
            var factory = new FileSystemProjectFactory(new UmbraCore());

            Assert.True(factory.CanOpen(this.folder));
            Assert.False(factory.CanOpen(file));
            // CanOpen is true only for a folder that exists, not for a file or a missing path.
            Assert.False(factory.CanOpen(Path.Combine(this.folder, "missing")));
        }

        [Fact]
        public void FolderListsSubfoldersThenFiles()
        {
            Directory.CreateDirectory(Path.Combine(this.folder, "sub"));
            File.WriteAllText(Path.Combine(this.folder, "a.txt"), "a");

            // ShowFileSize set on the folder is passed on to the file entities it creates.
            var children = new FolderEntity(this.folder) { ShowFileSize = true }.Children;

            Assert.Equal(new[] { "sub", "a.txt" }, children.Select(x => x.Title));
            Assert.IsType<FolderEntity>(children[0]);
            Assert.True(Assert.IsType<FileEntity>(children[1]).ShowFileSize);
        }

        [Fact]
        public void MissingFolderShowsAnErrorEntity()
        {
            var children = new FolderEntity(Path.Combine(this.folder, "missing")).Children;

            // A missing folder yields exactly one ErrorEntity as its child instead of throwing.
            Assert.IsType<ErrorEntity>(Assert.Single(children));
        }

        [Fact]
        public void FileEntityReadsAndStoresText()
        {
            var entity = new FileEntity(Path.Combine(this.folder, "b.txt"));
            // The file does not exist yet, so StoreContent creates it. GetContent then reads the
            // same text back.
            entity.StoreContent("Hallo");

            Assert.Equal("b.txt", entity.Title);
            Assert.Equal("Hallo", entity.GetContent());
        }
    }
}
