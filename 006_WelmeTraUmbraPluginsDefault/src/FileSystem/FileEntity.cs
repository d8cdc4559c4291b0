using WelmeTra.Extensions;
using System.IO;
using System.ComponentModel;

namespace WelmeTra.Umbra.Plugins.Default.FileSystem
{
    /// <summary>
    /// A generic entity for files
    /// </summary>
    public abstract class GenericFileEntity : WelmeTra.Umbra.Common.TextContentEntity
    {
        /// <summary>
        /// Gets or sets the path of file
        /// </summary>
        [Browsable(false)]
        public abstract string Path
        {
            // Path is hidden from property grids through Browsable(false).
            get;
            set;
        }
    }

    /// <summary>
    /// An entity for file handling
    /// </summary>
    public class FileEntity : GenericFileEntity
    {
        /// <summary>
        /// A single icon is shared by all file entities.
        /// </summary>
        static System.Windows.Media.Imaging.BitmapImage fileIcon;
        string path;

        /// <summary>
        /// Gets or sets, if file size should be displayed
        /// </summary>
        public bool ShowFileSize
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the file icon
        /// </summary>
        public static System.Windows.Media.Imaging.BitmapImage FileIcon
        {
            get { return FileEntity.fileIcon; }
            set { FileEntity.fileIcon = value; }
        }

        /// <summary>
        /// Gets or sets the path
        /// </summary>
        public override string Path
        {
            get { return this.path; }
            set { this.path = value; }
        }

        /// <summary>
        /// Instantiates an entity
        /// </summary>
        /// <param name="path">Path of file</param>
        public FileEntity(string path)
        {
            // The title is the file name without its folder, for example "a.txt" for C:\p\a.txt.
            this.Path = path;
            this.Title = System.IO.Path.GetFileName(this.Path);
        }

        /// <summary>
        /// Gets the content of file
        /// </summary>
        /// <returns>Content of text editor</returns>
        public override string GetContent()
        {
            // The whole file is read on every call, using the encoding File.ReadAllText detects.
            return File.ReadAllText(this.Path);
        }

        /// <summary>
        /// Stores the content in the underlying medium
        /// </summary>
        /// <param name="content">The content, which should be stored</param>
        public override void StoreContent(string content)
        {
            // WriteAllText replaces the file entirely and creates it if it is missing.
            File.WriteAllText(this.Path, content);
        }

        /// <summary>
        /// Converts the FileEntity to string
        /// </summary>
        /// <returns>FileEntity as string</returns>
        public override string ToString()
        {
            // The full path is returned, not the title.
            return this.Path;
        }
    }
}
